namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Weekly pattern: the chosen days of every RepeatInterval-th week, counting from the week that
    /// holds the root appointment. Weeks start on DateHelper.GetFirstDayOfWeek().
    /// </summary>
    public class WeeklyRecurrenceSettings : RecurrenceSettings
    {
        private eDayOfWeekRecurrence _RepeatOnDaysOfWeek = eDayOfWeekRecurrence.None;

        internal WeeklyRecurrenceSettings(AppointmentRecurrence recurrence)
            : base(recurrence)
        {
        }

        /// <summary>Gets or sets the days of the week that repeat.</summary>
        public eDayOfWeekRecurrence RepeatOnDaysOfWeek
        {
            get { return _RepeatOnDaysOfWeek; }
            set { if (_RepeatOnDaysOfWeek != value) { _RepeatOnDaysOfWeek = value; OnChanged(); } }
        }
    }
}
