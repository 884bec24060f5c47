using System.Windows;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents the method that will handle the AppointmentAdded or AppointmentRemoved events of Calendar.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void AppointmentEventHandler(object sender, AppointmentRoutedEventArgs e);
}
