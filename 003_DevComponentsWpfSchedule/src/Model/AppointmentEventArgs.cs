using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Names the appointment an event is about.
    /// </summary>
    public class AppointmentEventArgs : EventArgs
    {
        /// <summary>Creates the event data.</summary>
        public AppointmentEventArgs(Appointment appointment)
        {
            Appointment = appointment;
        }

        /// <summary>Gets the appointment.</summary>
        public Appointment Appointment { get; private set; }
    }
}
