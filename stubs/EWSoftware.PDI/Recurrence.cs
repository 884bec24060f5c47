// Small stand-in written for this project for the EWSoftware.PDI library's recurrence expansion:
// one recurrence rule of an event, expanded by Ical.Net.
using System;
using System.Collections.Generic;
using EWSoftware.PDI.Properties;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;

namespace EWSoftware.PDI
{
    public class DateTimeCollection : List<DateTime>
    {
    }

    public class Recurrence
    {
        private readonly CalDateTime start;
        private readonly RecurrencePattern pattern;

        internal Recurrence(CalDateTime start, RecurrencePattern pattern)
        {
            this.start = start;
            this.pattern = pattern;
        }

        /// <summary>The rule's instances from start to end (both included), in local time; exception dates are not applied.</summary>
        public DateTimeCollection InstancesBetween(DateTime fromDate, DateTime toDate)
        {
            CalendarEvent single = new CalendarEvent { DtStart = start };
            single.RecurrenceRules.Add(pattern);
            DateTimeCollection instances = new DateTimeCollection();
            foreach (Occurrence occurrence in single.GetOccurrences(start))
            {
                DateTime instance = DateTimeProperty.ToLocalTime(occurrence.Period.StartTime);
                if (instance > toDate)
                    break;
                if (instance >= fromDate)
                    instances.Add(instance);
            }
            return instances;
        }
    }
}
