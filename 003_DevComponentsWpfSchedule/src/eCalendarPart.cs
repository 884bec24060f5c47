namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Identifies additional UI elements related to specific calendar view.
    /// </summary>
    public enum eCalendarPart
    {
        /// <summary>
        /// Specifies none.
        /// </summary>
        None,
        /// <summary>
        /// Indicates appointments panel.
        /// </summary>
        AppointmentsPanel,
        /// <summary>
        /// Indicates Day View time ruler.
        /// </summary>
        DayViewTimeRuler,
        /// <summary>
        /// Indicates Day View header.
        /// </summary>
        DayViewHeader,
        /// <summary>
        /// Indicates Day View all day appointment panel.
        /// </summary>
        DayViewAllDayAppointmentsPanel,
        /// <summary>
        /// Indicates Month View week ruler that shows week numbers.
        /// </summary>
        MonthViewWeekRuler,
        /// <summary>
        /// These members have no explicit values, so each one takes its position in the list.
        /// Inserting or reordering a member here renumbers OwnerTab and every later part, which
        /// matters wherever the numeric value is stored or compared.
        /// </summary>
        MonthViewHeader, 
        MonthViewDayHeader, 
        /// <summary>
        /// Indicates owner tab.
        /// </summary>
        OwnerTab,
        /// <summary>
        /// Indicates Timeline condensed view element. This element is overlapping regular view and indicates time portion not visible on the Timeline
        /// view. This element is optional and display only if eCondensedMode is not set to None.
        /// </summary>
        TimelineCondensedView,
        /// <summary>
        /// Indicates Timeline view header.
        /// </summary>
        TimelineHeader,
        /// <summary>
        /// Indicates an item (appointment or custom item) in the view.
        /// </summary>
        Item
    }
}
