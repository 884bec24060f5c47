// Small stand-in written for this project for the EWSoftware.PDI library's calendar properties:
// date values (in local time), exception dates, recurrence rules and extension (X-) properties.
using System;
using System.Collections.Generic;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;

namespace EWSoftware.PDI.Properties
{
    public class DateTimeProperty
    {
        internal DateTimeProperty(CalDateTime value)
        {
            DateTimeValue = ToLocalTime(value);
        }

        public DateTime DateTimeValue { get; }

        /// <summary>UTC and zoned values in the computer's local time; floating values and dates as written.</summary>
        internal static DateTime ToLocalTime(CalDateTime value)
        {
            return value.IsFloating ? value.Value : value.AsUtc.ToLocalTime();
        }
    }

    public class ExDateProperty : DateTimeProperty
    {
        internal ExDateProperty(CalDateTime value) : base(value)
        {
        }
    }

    public class ExDatePropertyCollection : List<ExDateProperty>
    {
    }

    public class RRuleProperty
    {
        internal RRuleProperty(Recurrence recurrence)
        {
            Recurrence = recurrence;
        }

        public Recurrence Recurrence { get; }
    }

    public class CustomProperty
    {
        internal CustomProperty(CalendarEvent calendarEvent, string name)
        {
            Value = calendarEvent.Properties[name]?.Value?.ToString() ?? string.Empty;
        }

        /// <summary>The property's text, empty when the event does not have it.</summary>
        public string Value { get; }
    }
}
