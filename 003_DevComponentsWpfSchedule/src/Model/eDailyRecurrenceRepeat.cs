namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Defines the possible repeat options.
    /// </summary>
    public enum eDailyRecurrenceRepeat
    {
        /// <summary>
        /// Indicates that repeat option is set to all days.
        /// </summary>
        All = eDayOfWeekRecurrence.All,
        /// <summary>
        /// Indicates that repeat option is set to week days only.
        /// </summary>
        WeekDays = eDayOfWeekRecurrence.WeekDays,
        /// <summary>
        /// Indicates that repeat option is set to weekend days only.
        /// </summary>
        WeekendDays = eDayOfWeekRecurrence.WeekendDays
    }
}
