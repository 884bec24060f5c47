namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Daily pattern: every RepeatInterval days, or every week day, or every weekend day.
    /// </summary>
    public class DailyRecurrenceSettings : RecurrenceSettings
    {
        private eDailyRecurrenceRepeat _RepeatOnDaysOfWeek = eDailyRecurrenceRepeat.All;

        internal DailyRecurrenceSettings(AppointmentRecurrence recurrence)
            : base(recurrence)
        {
        }

        /// <summary>Gets or sets which days repeat. WeekDays and WeekendDays take every such day, whatever the interval.</summary>
        public eDailyRecurrenceRepeat RepeatOnDaysOfWeek
        {
            get { return _RepeatOnDaysOfWeek; }
            set { if (_RepeatOnDaysOfWeek != value) { _RepeatOnDaysOfWeek = value; OnChanged(); } }
        }
    }
}
