using System.Windows;
using DevComponents.WpfSchedule.Model;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Routed event arguments that carry the reminder that has fired.
    /// </summary>
    public class AppointmentReminderRoutedEventArgs : RoutedEventArgs
    {
        public AppointmentReminderRoutedEventArgs(RoutedEvent e, Reminder reminder) : base(e)
        {
            Reminder = reminder;
        }

        /// <summary>
        /// Gets the reminder that has fired.
        /// </summary>
        public Reminder Reminder { get; private set; }
    }
}
