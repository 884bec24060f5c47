using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Defines the action that should be perform when <see cref="DevComponents.WpfSchedule.Model.Appointment.StartTime">Appointment start time</see>
    /// expires. 
    /// </summary>
    [Flags]
    public enum eStartTimeAction
    {
        /// <summary>
        /// Indicates that no action will be performed.
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates that the <see cref="DevComponents.WpfSchedule.Model.Appointment.StartTimeReached">StartTimeReached</see> routed event will be raised as part of the notification process. 
        /// This event can be handled by using the
        /// <see cref="DevComponents.WpfSchedule.CalendarMonthView.AppointmentReminderEvent">AppointmentReminder</see> routed
        /// event of the <see cref="DevComponents.WpfSchedule.CalendarView">CalendarView</see>, <see cref="DevComponents.WpfSchedule.CalendarWeekView">CalendarWeekView</see>,
        /// <see cref="DevComponents.WpfSchedule.CalendarMonthView">CalendarMonthView</see>, or <see cref="DevComponents.WpfSchedule.CalendarTimelineView">CalendarTimelineView</see> controls.
        /// </summary>
        StartTimeReachedEvent = 1,
        /// <summary>
        /// Indicates that the <see cref="DevComponents.WpfSchedule.Model.Appointment.StartTimeCommand">StartTimeCommand</see> command will be executed as part of
        /// notification processing.
        /// </summary>
        Command = 2,
        /// <summary>
        /// Specifies that both <see cref="eStartTimeAction.StartTimeReachedEvent">StartTimeReachedEvent</see> and <see cref="eStartTimeAction.Command">Command</see> actions will be performed.
        /// </summary>
        StartTimeReachedEventAndCommand = 3
    }
}
