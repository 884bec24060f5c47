namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Defines recurrence range termination type.
    /// </summary>
    public enum eRecurrenceRangeLimitType
    {
        /// <summary>
        /// Specifies that recurrence does not have end date.
        /// </summary>
        NoEndDate,
        /// <summary>
        /// Specifies that recurrence terminates on range end date.
        /// </summary>
        RangeEndDate,
        /// <summary>
        /// Specifies that recurrence terminates after specified number of occurrences.
        /// </summary>
        RangeNumberOfOccurrences
    }
}
