using System;
using System.Collections.Generic;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Adds to a subset collection the instances a recurrence generates between startDate and endDate.
    /// The pattern is walked period by period (a day, a week, a month or a year) from the period that
    /// holds the root appointment. The root's own start is occurrence one and is never generated; the
    /// later pattern dates are. The range end, the skipped dates and the root's visibility are applied
    /// the same way for every pattern.
    /// </summary>
    internal class RecurrenceGenerator : IRecurrenceGenerator
    {
        public void GenerateDailyRecurrence(AppointmentSubsetCollection subsetCollection, AppointmentRecurrence recurrence, DateTime startDate, DateTime endDate)
        {
            DailyRecurrenceSettings daily = recurrence.Daily;
            DateTime rootDay = recurrence.Appointment.StartTime.Date;
            if (daily.RepeatOnDaysOfWeek == eDailyRecurrenceRepeat.All)
            {
                int interval = Math.Max(1, daily.RepeatInterval);
                Generate(subsetCollection, recurrence, startDate, endDate, (int)((startDate - rootDay).TotalDays / interval),
                    p => rootDay.AddDays((double)p * interval), day => new DateTime[] { day });
            }
            else
            {
                // Every week day or every weekend day; the interval does not apply.
                eDayOfWeekRecurrence days = (eDayOfWeekRecurrence)daily.RepeatOnDaysOfWeek;
                Generate(subsetCollection, recurrence, startDate, endDate, (int)(startDate - rootDay).TotalDays,
                    p => rootDay.AddDays(p), day => IsDayIncluded(days, day.DayOfWeek) ? new DateTime[] { day } : new DateTime[0]);
            }
        }

        public void GenerateWeeklyRecurrence(AppointmentSubsetCollection subsetCollection, AppointmentRecurrence recurrence, DateTime startDate, DateTime endDate)
        {
            WeeklyRecurrenceSettings weekly = recurrence.Weekly;
            int interval = Math.Max(1, weekly.RepeatInterval);
            DateTime firstWeek = DateHelper.GetDateForDayOfWeek(recurrence.Appointment.StartTime, DateHelper.GetFirstDayOfWeek());
            Generate(subsetCollection, recurrence, startDate, endDate, (int)((startDate - firstWeek).TotalDays / (7.0 * interval)),
                p => firstWeek.AddDays(7.0 * p * interval),
                week =>
                {
                    List<DateTime> dates = new List<DateTime>(7);
                    for (int i = 0; i < 7; i++)
                    {
                        if (IsDayIncluded(weekly.RepeatOnDaysOfWeek, week.AddDays(i).DayOfWeek))
                            dates.Add(week.AddDays(i));
                    }
                    return dates;
                });
        }

        public void GenerateMonthlyRecurrence(AppointmentSubsetCollection subsetCollection, AppointmentRecurrence recurrence, DateTime startDate, DateTime endDate)
        {
            MonthlyRecurrenceSettings monthly = recurrence.Monthly;
            int interval = Math.Max(1, monthly.RepeatInterval);
            DateTime firstMonth = new DateTime(recurrence.Appointment.StartTime.Year, recurrence.Appointment.StartTime.Month, 1);
            int months = (startDate.Year - firstMonth.Year) * 12 + startDate.Month - firstMonth.Month;
            Generate(subsetCollection, recurrence, startDate, endDate, months / interval,
                p => firstMonth.AddMonths(p * interval),
                month =>
                {
                    int daysInMonth = DateTime.DaysInMonth(month.Year, month.Month);
                    if (monthly.RepeatOnRelativeDayInMonth == eRelativeDayInMonth.None)
                    {
                        // A month without that day (the 31st in April) has no occurrence.
                        if (monthly.RepeatOnDayOfMonth < 1 || monthly.RepeatOnDayOfMonth > daysInMonth)
                            return new DateTime[0];
                        return new DateTime[] { month.AddDays(monthly.RepeatOnDayOfMonth - 1) };
                    }
                    DateTime day;
                    if (monthly.RepeatOnRelativeDayInMonth == eRelativeDayInMonth.Last)
                    {
                        day = month.AddDays(daysInMonth - 1);
                        day = day.AddDays(-(((int)day.DayOfWeek - (int)monthly.RelativeDayOfWeek + 7) % 7));
                    }
                    else
                    {
                        day = month.AddDays(((int)monthly.RelativeDayOfWeek - (int)month.DayOfWeek + 7) % 7);
                        day = day.AddDays(7 * ((int)monthly.RepeatOnRelativeDayInMonth - 1));
                    }
                    return new DateTime[] { day };
                });
        }

        public void GenerateYearlyRecurrence(AppointmentSubsetCollection subsetCollection, AppointmentRecurrence recurrence, DateTime startDate, DateTime endDate)
        {
            int interval = Math.Max(1, recurrence.Yearly.RepeatInterval);
            DateTime root = recurrence.Appointment.StartTime.Date;
            Generate(subsetCollection, recurrence, startDate, endDate, (startDate.Year - root.Year) / interval,
                p => new DateTime(root.Year + p * interval, 1, 1),
                year => root.Day > DateTime.DaysInMonth(year.Year, root.Month) ? new DateTime[0] : new DateTime[] { new DateTime(year.Year, root.Month, root.Day) });
        }

        internal static bool IsDayIncluded(eDayOfWeekRecurrence days, DayOfWeek day)
        {
            return (days & ToDayFlag(day)) != 0;
        }

        /// <summary>
        /// Gets the flag of a day: Monday = 1 ... Saturday = 32, Sunday = 64.
        /// </summary>
        internal static eDayOfWeekRecurrence ToDayFlag(DayOfWeek day)
        {
            return (eDayOfWeekRecurrence)(day == DayOfWeek.Sunday ? 64 : 1 << ((int)day - 1));
        }

        /// <summary>
        /// Walks the periods and adds the instances that overlap startDate to endDate. periodStart
        /// gives the first day of period p and datesInPeriod its pattern dates in order. Without a
        /// count limit the walk starts near firstPeriod, since earlier periods cannot reach the range.
        /// </summary>
        private static void Generate(AppointmentSubsetCollection subsetCollection, AppointmentRecurrence recurrence, DateTime startDate, DateTime endDate,
            int firstPeriod, Func<int, DateTime> periodStart, Func<DateTime, IEnumerable<DateTime>> datesInPeriod)
        {
            Appointment root = recurrence.Appointment;
            if (root == null || !root.Visible && !recurrence.IndependentVisibility)
                return;

            TimeSpan timeOfDay = root.StartTime.TimeOfDay;
            TimeSpan duration = root.EndTime - root.StartTime;
            bool countLimited = recurrence.RangeLimitType == eRecurrenceRangeLimitType.RangeNumberOfOccurrences;
            DateTime lastStart = recurrence.RangeLimitType == eRecurrenceRangeLimitType.RangeEndDate ? recurrence.RangeEndDate : DateTime.MaxValue;
            // Walking starts a few periods early so a long appointment that began before the range
            // is still found.
            int period = countLimited ? 0 : Math.Max(0, firstPeriod - 2 - (int)duration.TotalDays);
            int occurrences = 1;

            try
            {
                for (; ; period++)
                {
                    DateTime first = periodStart(period);
                    if (first >= endDate || first > lastStart)
                        return;
                    foreach (DateTime date in datesInPeriod(first))
                    {
                        DateTime start = date + timeOfDay;
                        if (start <= root.StartTime)
                            continue;
                        if (start > lastStart || start >= endDate)
                            return;
                        if (countLimited && ++occurrences > recurrence.RangeNumberOfOccurrences + 1)
                            return;
                        if ((start + duration > startDate || start >= startDate) && !IsSkipped(recurrence, start))
                            subsetCollection.Add(root.Calendar != null ? root.Calendar.GetRecurringInstance(root, start) : root.CreateRecurringInstance(start));
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // The walk ran past DateTime.MaxValue: the series has no more occurrences.
            }
        }

        private static bool IsSkipped(AppointmentRecurrence recurrence, DateTime start)
        {
            foreach (DateTime skipped in recurrence.SkippedRecurrences)
            {
                if (skipped.Date == start.Date)
                    return true;
            }
            return false;
        }
    }
}
