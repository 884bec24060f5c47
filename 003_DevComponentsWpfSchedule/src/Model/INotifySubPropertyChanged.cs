namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Represents the method that will handle the SubPropertyChanged event of Appointment.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void SubPropertyChangedEventHandler(object sender, SubPropertyChangedEventArgs e);

    /// <summary>
    /// Represents the method that will handle the notify sub-property changed.
    /// </summary>
    public interface INotifySubPropertyChanged
    {
        /// <summary>
        /// Occurs when an object's bindable sub-property changes.
        /// </summary>
        event SubPropertyChangedEventHandler SubPropertyChanged;
    }
}
