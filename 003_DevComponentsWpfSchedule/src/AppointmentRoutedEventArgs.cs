using System.Windows;
using DevComponents.WpfSchedule.Model;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Routed event arguments that carry an appointment.
    /// </summary>
    public class AppointmentRoutedEventArgs : RoutedEventArgs
    {
        public AppointmentRoutedEventArgs(RoutedEvent e, Appointment appointment) : base(e)
        {
            Appointment = appointment;
        }

        /// <summary>
        /// Gets the appointment the event is about.
        /// </summary>
        public Appointment Appointment { get; private set; }
    }
}
