using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Defines the action that should be perform when <see cref="DevComponents.WpfSchedule.Model.Appointment.StartTime">Appointment start time</see>
    /// expires. 
    /// </summary>
    [Flags]
    public enum eReminderAction
    {
        /// <summary>
        /// Indicates that no reminder action is to performed.
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates that the <see cref="DevComponents.WpfSchedule.Model.Appointment.Reminder">Reminder</see> routed event will be raised as part of the reminder processing. 
        /// This event can be handled by using the
        /// <see cref="DevComponents.WpfSchedule.CalendarMonthView.AppointmentReminderEvent">AppointmentReminder</see> routed
        /// event of the <see cref="DevComponents.WpfSchedule.CalendarView">CalendarView</see>, <see cref="DevComponents.WpfSchedule.CalendarWeekView">CalendarWeekView</see>,
        /// <see cref="DevComponents.WpfSchedule.CalendarMonthView">CalendarMonthView</see>, or <see cref="DevComponents.WpfSchedule.CalendarTimelineView">CalendarTimelineView</see> controls.
        /// </summary>
        Event = 1,
        /// <summary>
        /// Indicates that the <see cref="DevComponents.WpfSchedule.Model.Appointment.ReminderCommand">ReminderCommand</see> command will be executed as part of the
        /// reminder processing.
        /// </summary>
        Command = 2,
        /// <summary>
        /// Specifies that event AND command action should be performed during reminder processing.
        /// </summary>
        EventAndCommand = 3
    }
}
