using System;
using Ical.Net.DataTypes;

namespace DevComponents.WpfSchedule.Model.Serialization
{
    /// <summary>
    /// What the iCalendar importer and exporter share: the file's product id and the names of the
    /// properties that keep the appointment data iCalendar has no property for, and the conversion
    /// of the file's date-times. Times are written as floating local times, so the file reads back
    /// the same wall-clock times whatever zone reads it.
    /// </summary>
    public static class PersistCalendarView
    {
        /// <summary>The PRODID written; its version is past the ones the application rewrites on load.</summary>
        public const string ProductId = "-//WpfSchedule//iCal 1.2//EN";

        /// <summary>Appointment.AlbeNoType: "Day Schedule", "Task" or "TaskGroup".</summary>
        public const string AlbeNoTypeProperty = "X-ALBENO-TYPE";
        /// <summary>Appointment.AlbeNoTaskName.</summary>
        public const string AlbeNoTaskNameProperty = "X-ALBENO-TASKNAME";
        /// <summary>Appointment.AlbeNoTaskGroupName.</summary>
        public const string AlbeNoTaskGroupNameProperty = "X-ALBENO-TASKGROUPNAME";
        /// <summary>Appointment.AlbeNoDayName.</summary>
        public const string AlbeNoDayNameProperty = "X-ALBENO-DAYNAME";
        /// <summary>Appointment.Tag, as JSON (a string Tag as it is).</summary>
        public const string TagProperty = "X-ALBENO-TAG";
        /// <summary>Appointment.ImageSource.</summary>
        public const string ImageKeyProperty = "X-DNB-IMAGEKEY";
        /// <summary>Appointment.ImageAlignment, by name.</summary>
        public const string ImageAlignmentProperty = "X-DNB-IMAGEALIGNMENT";
        /// <summary>Appointment.CategoryColor.</summary>
        public const string CategoryColorProperty = "X-DNB-CATEGORYCOLOR";
        /// <summary>Appointment.Locked, written only when true.</summary>
        public const string LockedProperty = "X-DNB-LOCKED";

        /// <summary>
        /// Makes a floating iCalendar date-time of a model time.
        /// </summary>
        internal static CalDateTime ToIcs(DateTime time)
        {
            return new CalDateTime(DateTime.SpecifyKind(time, DateTimeKind.Unspecified), true);
        }

        /// <summary>
        /// Makes a model (local) time of an iCalendar date-time: floating and date values are taken
        /// as they are, UTC and zoned values are converted to local time.
        /// </summary>
        internal static DateTime FromIcs(CalDateTime time)
        {
            if (time.IsFloating)
                return DateTime.SpecifyKind(time.Value, DateTimeKind.Unspecified);
            return DateTime.SpecifyKind(time.AsUtc.ToLocalTime(), DateTimeKind.Unspecified);
        }
    }
}
