namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// What every recurrence pattern has: the number of periods (days, weeks, months or years)
    /// between repeats. A change is announced through the recurrence.
    /// </summary>
    public abstract class RecurrenceSettings
    {
        private readonly AppointmentRecurrence _Recurrence;
        private int _RepeatInterval = 1;

        internal RecurrenceSettings(AppointmentRecurrence recurrence)
        {
            _Recurrence = recurrence;
        }

        /// <summary>Gets or sets the number of periods between repeats.</summary>
        public int RepeatInterval
        {
            get { return _RepeatInterval; }
            set { if (_RepeatInterval != value) { _RepeatInterval = value; OnChanged(); } }
        }

        /// <summary>Announces a change of the settings.</summary>
        protected void OnChanged()
        {
            _Recurrence.OnChanged();
        }
    }
}
