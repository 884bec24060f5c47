using System.Windows;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents the method that will handle the AppointmentReminder event of Calendar.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void AppointmentReminderEventHandler(object sender, AppointmentReminderRoutedEventArgs e);
}
