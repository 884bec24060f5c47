using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// A reminder of an appointment. While active it comes due at its time, and the appointment's
    /// calendar raises ReminderNotification. Snoozing makes it come due again later.
    /// </summary>
    public class Reminder
    {
        private bool _IsActive = true;
        private NotificationRequest _Request;

        /// <summary>
        /// Creates an active reminder of the appointment that comes due at reminderTime.
        /// </summary>
        public Reminder(Appointment appointment, DateTime reminderTime)
        {
            Appointment = appointment;
            Snooze(reminderTime);
        }

        /// <summary>Gets the appointment the reminder is for.</summary>
        public Appointment Appointment { get; private set; }

        /// <summary>
        /// Gets or sets whether the reminder still comes due. Setting false dismisses it.
        /// </summary>
        public bool IsActive
        {
            get { return _IsActive; }
            set
            {
                _IsActive = value;
                if (!value && _Request != null)
                {
                    NotificationServer.Unregister(_Request);
                    _Request = null;
                }
            }
        }

        /// <summary>
        /// Makes the reminder active and due again at reminderTime.
        /// </summary>
        public void Snooze(DateTime reminderTime)
        {
            if (_Request != null)
                NotificationServer.Unregister(_Request);
            _IsActive = true;
            _Request = new NotificationRequest(reminderTime, OnReminderDue);
            NotificationServer.Register(_Request);
        }

        private void OnReminderDue(NotificationRequest sender, NotificationServerEventArgs e)
        {
            if (sender != _Request || !_IsActive)
                return;
            _Request = null;
            if (Appointment != null && Appointment.Calendar != null)
                Appointment.Calendar.OnReminderNotification(this);
        }
    }
}
