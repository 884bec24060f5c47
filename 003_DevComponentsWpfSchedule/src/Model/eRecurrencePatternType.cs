namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Defines recurrence pattern types.
    /// </summary>
    public enum eRecurrencePatternType
    {
        /// <summary>
        /// Specifies that pattern type is daily.
        /// </summary>
        Daily,
        /// <summary>
        /// Specifies pattern type weekly.
        /// </summary>
        Weekly,
        /// <summary>
        /// Specifies pattern type monthly.
        /// </summary>
        Monthly,
        /// <summary>
        /// Specifies pattern type yearly.
        /// </summary>
        Yearly
    }
}
