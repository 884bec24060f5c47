using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Week, slot and period arithmetic for the calendar views, and the licence check.
    /// </summary>
    public static class DateHelper
    {
        /// <summary>
        /// Gets the first day of the week of the schedule's culture.
        /// </summary>
        public static DayOfWeek GetFirstDayOfWeek()
        {
            return ScheduleSettings.GetActiveCulture().DateTimeFormat.FirstDayOfWeek;
        }

        /// <summary>
        /// Gets the last day of the week of the schedule's culture, the day before the first one.
        /// </summary>
        public static DayOfWeek GetLastDayOfWeek()
        {
            return (DayOfWeek)(((int)GetFirstDayOfWeek() + 6) % 7);
        }

        /// <summary>
        /// Gets the day after the given one, Saturday being followed by Sunday.
        /// </summary>
        public static DayOfWeek GetNextDay(DayOfWeek day)
        {
            return (DayOfWeek)(((int)day + 1) % 7);
        }

        /// <summary>
        /// Returns the start of the date's week, the closest dayOfWeek on or before the date, at midnight.
        /// </summary>
        public static DateTime GetDateForDayOfWeek(DateTime date, DayOfWeek dayOfWeek)
        {
            return date.Date.AddDays(-(((int)date.DayOfWeek - (int)dayOfWeek + 7) % 7));
        }

        /// <summary>
        /// Returns the end of the date's week, the closest lastDayOfWeek on or after the date, at midnight.
        /// </summary>
        public static DateTime GetEndOfWeek(DateTime date, DayOfWeek lastDayOfWeek)
        {
            return date.Date.AddDays(((int)lastDayOfWeek - (int)date.DayOfWeek + 7) % 7);
        }

        /// <summary>
        /// Returns the next slot boundary after the date (forward) or before it (backward). A date on a
        /// boundary moves one whole slot; any other date snaps to the boundary in that direction.
        /// </summary>
        public static DateTime GetNextPeriod(DateTime date, int slotMinutes, bool forward)
        {
            double minutes = date.TimeOfDay.TotalMinutes;
            double next = forward ? Math.Floor(minutes / slotMinutes) * slotMinutes + slotMinutes
                                  : Math.Ceiling(minutes / slotMinutes) * slotMinutes - slotMinutes;
            return date.Date.AddMinutes(next);
        }

        /// <summary>
        /// Gets whether both dates are in the same month of the same year.
        /// </summary>
        public static bool IsSameMonth(DateTime date1, DateTime date2)
        {
            return date1.Year == date2.Year && date1.Month == date2.Month;
        }

        /// <summary>
        /// Gets whether two periods share any time. Periods that only touch do not overlap.
        /// </summary>
        public static bool TimePeriodsOverlap(DateTime start1, DateTime end1, DateTime start2, DateTime end2)
        {
            return start1 < end2 && start2 < end1;
        }

        /// <summary>
        /// Gets whether a licence key was accepted. No key is accepted, so this stays false and the
        /// views keep drawing their 'License not found' text.
        /// </summary>
        public static bool KeyValidated
        {
            get { return false; }
        }

        /// <summary>
        /// Checks a licence key. No key is accepted: this always returns false and KeyValidated stays false.
        /// </summary>
        public static bool ValidateLicenseKey(string key)
        {
            return false;
        }
    }
}
