// Small stand-in written for this project for the EWSoftware.PDI library's calendar objects:
// a calendar's events with their start, recurrence rules, exception dates and the app's X- properties.
using System.Collections.Generic;
using System.Linq;
using EWSoftware.PDI.Properties;
using Ical.Net;
using Ical.Net.CalendarComponents;

namespace EWSoftware.PDI.Objects
{
    public class VCalendar
    {
        internal VCalendar(Calendar calendar)
        {
            Events = calendar.Events.Select(e => new VEvent(e)).ToList();
        }

        public List<VEvent> Events { get; }
    }

    public class VEvent
    {
        internal VEvent(CalendarEvent calendarEvent)
        {
            StartDateTime = new DateTimeProperty(calendarEvent.DtStart);
            RecurrenceRules = calendarEvent.RecurrenceRules.Select(r => new RRuleProperty(new Recurrence(calendarEvent.DtStart, r))).ToList();
            ExceptionDates = new ExDatePropertyCollection();
            ExceptionDates.AddRange(calendarEvent.ExceptionDates.GetAllDates().Select(d => new ExDateProperty(d)));
            // The X- names are the ones the scheduler's ICS export writes for Appointment.AlbeNo*.
            AusMonTypeProperty = new CustomProperty(calendarEvent, "X-ALBENO-TYPE");
            AusMonTaskName = new CustomProperty(calendarEvent, "X-ALBENO-TASKNAME");
            AusMonTaskGroupName = new CustomProperty(calendarEvent, "X-ALBENO-TASKGROUPNAME");
            AusMonDayName = new CustomProperty(calendarEvent, "X-ALBENO-DAYNAME");
        }

        public DateTimeProperty StartDateTime { get; }
        public List<RRuleProperty> RecurrenceRules { get; }
        public ExDatePropertyCollection ExceptionDates { get; }
        public CustomProperty AusMonTypeProperty { get; }
        public CustomProperty AusMonTaskName { get; }
        public CustomProperty AusMonTaskGroupName { get; }
        public CustomProperty AusMonDayName { get; }
    }
}
