using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Names the reminder that has come due.
    /// </summary>
    public class ReminderEventArgs : EventArgs
    {
        /// <summary>Creates the event data.</summary>
        public ReminderEventArgs(Reminder reminder)
        {
            Reminder = reminder;
        }

        /// <summary>Gets the reminder.</summary>
        public Reminder Reminder { get; private set; }
    }
}
