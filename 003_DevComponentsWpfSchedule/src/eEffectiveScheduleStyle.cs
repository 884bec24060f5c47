namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Defines the most common schedule controls visual style. The style is predefined to one of the available schedule styles.
    /// </summary>
    public enum eEffectiveScheduleStyle
    {
        /// <summary>
        /// Gets the predefined schedule style that is effectively used by the schedule control. Style is determined by using
        /// the customized <see cref="DevComponents.WpfSchedule.Calendar.ScheduleVisualStyle">ScheduleStyle</see> value.
        /// </summary>
        Office2007,
        /// <summary>
        /// Gets the predefined schedule style that is effectively used by the schedule control. Style is determined by using
        /// the customized <see cref="DevComponents.WpfSchedule.Calendar.ScheduleVisualStyle">ScheduleStyle</see> value.
        /// </summary>
        Office2010,
        /// <summary>
        /// Gets the predefined schedule style that is effectively used by the schedule control. Style is determined by using
        /// the customized <see cref="DevComponents.WpfSchedule.Calendar.ScheduleVisualStyle">ScheduleStyle</see> value.
        /// </summary>
        Office2013
    }
}
