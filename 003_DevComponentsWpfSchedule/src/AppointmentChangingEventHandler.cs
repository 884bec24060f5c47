using System.Windows;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents the method that will handle the AppointmentChanging event of Calendar.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void AppointmentChangingEventHandler(object sender, AppointmentChangingRoutedEventArgs e);
}
