namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Defines calendar views.
    /// </summary>
    public enum eCalendarView
    {
        /// <summary>
        /// Shows day view.
        /// </summary>
        Day,
        /// <summary>
        /// Shows week view.
        /// </summary>
        Week,
        /// <summary>
        /// Shows month view.
        /// </summary>
        Month,
        /// <summary>
        /// Shows timeline view.
        /// </summary>
        Timeline,
        /// <summary>
        /// No view.
        /// </summary>
        None
    }
}
