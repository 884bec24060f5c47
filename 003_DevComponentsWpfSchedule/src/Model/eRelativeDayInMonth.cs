namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Specifies the relative date within the month.
    /// </summary>
    public enum eRelativeDayInMonth
    {
        /// <summary>
        /// No day is specified.
        /// </summary>
        None,
        /// <summary>
        /// Indicates first occurrence.
        /// </summary>
        First,
        /// <summary>
        /// Indicates second occurrence.
        /// </summary>
        Second,
        /// <summary>
        /// Indicates third occurrence.
        /// </summary>
        Third,
        /// <summary>
        /// Indicates fourth occurrence.
        /// </summary>
        Fourth,
        /// <summary>
        /// Indicates last occurrence.
        /// </summary>
        Last
    }
}
