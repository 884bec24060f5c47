using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Day comparisons for appointment times. An end at exactly midnight belongs to the day before it.
    /// </summary>
    public static class DateTimeHelper
    {
        /// <summary>
        /// Gets whether both times fall on one day, where a time at exactly midnight also counts as the
        /// end of the previous day. For example 10:00 on the 4th and 00:00 on the 5th are the same day.
        /// </summary>
        public static bool IsSameDay(DateTime date1, DateTime date2)
        {
            if (date1.Date == date2.Date)
                return true;
            DateTime earlier = date1 < date2 ? date1 : date2;
            DateTime later = date1 < date2 ? date2 : date1;
            return IsBeginningOfDay(later) && later.AddDays(-1).Date == earlier.Date;
        }

        /// <summary>
        /// Gets whether both times have the same calendar date.
        /// </summary>
        public static bool IsExactSameDay(DateTime date1, DateTime date2)
        {
            return date1.Date == date2.Date;
        }

        /// <summary>
        /// Gets whether the time is exactly midnight.
        /// </summary>
        public static bool IsBeginningOfDay(DateTime date)
        {
            return date.TimeOfDay == TimeSpan.Zero;
        }

        /// <summary>
        /// Returns midnight at the start of the date's day.
        /// </summary>
        public static DateTime BeginningOfDay(DateTime date)
        {
            return date.Date;
        }

        /// <summary>
        /// Returns the last tick of the date's day.
        /// </summary>
        public static DateTime EndOfDay(this DateTime date)
        {
            return date.Date.AddDays(1).AddTicks(-1);
        }
    }
}
