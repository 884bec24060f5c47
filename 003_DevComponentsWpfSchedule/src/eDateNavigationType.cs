namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Gets or sets the type of date navigation to perform.
    /// </summary>
    public enum eDateNavigationType
    {
        /// <summary>
        /// Indicates that day date navigation is used.
        /// </summary>
        Day,
        /// <summary>
        /// Indicates that week date navigation is used.
        /// </summary>
        Week,
        /// <summary>
        /// Indicates that month date navigation is used.
        /// </summary>
        Month
    }
}
