/*
 * Builds one recurring root per pattern in a fresh CalendarModel. It then compares the dates of
 * the instances AppointmentSubsetCollection generates over a window with hand-worked 2024
 * calendars. AddRoot places each root at 09:00 on the given date, InstanceDates keeps only
 * generated instances and reduces them to dates, and D shortens 2024 dates. Because every instance
 * starts at 09:00, a window ending at midnight excludes that day.
 */
using System;
using System.Linq;
using DevComponents.WpfSchedule.Model;
using Xunit;

namespace Tests.Schedule
{
    /// <summary>
    /// The instances each recurrence pattern generates, each way a series ends, and skipped dates.
    /// </summary>
    public class RecurrenceTests
    {
        // A root appointment at 09:00 for an hour, in a fresh calendar.
        private static Appointment AddRoot(CalendarModel model, DateTime start, AppointmentRecurrence recurrence)
        {
            Appointment root = new Appointment();
            root.Recurrence = recurrence;
            root.StartTime = start.AddHours(9);
            root.EndTime = root.StartTime.AddHours(1);
            model.Appointments.Add(root);
            return root;
        }

        private static DateTime[] InstanceDates(CalendarModel model, DateTime from, DateTime to)
        {
            // Roots fail the IsRecurringInstance filter, so the root's own date never appears in
            // the result.
            return new AppointmentSubsetCollection(model, from, to).Where(a => a.IsRecurringInstance).Select(a => a.StartTime.Date).ToArray();
        }

        private static DateTime D(int month, int day)
        {
            return new DateTime(2024, month, day);
        }

        [Fact]
        public void DailyEveryNDaysEndsAfterCountAndDropsSkippedDates()
        {
            CalendarModel model = new CalendarModel();
            AppointmentRecurrence r = new AppointmentRecurrence();
            r.Daily.RepeatInterval = 2;
            r.RangeLimitType = eRecurrenceRangeLimitType.RangeNumberOfOccurrences;
            r.RangeNumberOfOccurrences = 3; // the root and three more
            r.SkippedRecurrences.Add(D(1, 5));
            AddRoot(model, D(1, 1), r);

            // Every second day from Jan 1 gives Jan 3, 5 and 7. The skipped Jan 5 is dropped but
            // still counts, so no Jan 9 replaces it.
            Assert.Equal(new[] { D(1, 3), D(1, 7) }, InstanceDates(model, D(1, 1), D(2, 1)));
        }

        [Fact]
        public void DailyWeekDaysAndWeekendDaysTakeOnlyThoseDays()
        {
            CalendarModel model = new CalendarModel();
            AppointmentRecurrence weekDays = new AppointmentRecurrence();
            weekDays.Daily.RepeatOnDaysOfWeek = eDailyRecurrenceRepeat.WeekDays;
            AppointmentRecurrence weekend = new AppointmentRecurrence();
            weekend.Daily.RepeatOnDaysOfWeek = eDailyRecurrenceRepeat.WeekendDays;
            AddRoot(model, D(1, 1), weekDays); // a Monday
            AddRoot(model, D(1, 6), weekend);  // a Saturday

            // The weekday root gives Jan 2 to 5 and Jan 8, and the weekend root gives Jan 7. The
            // window ends at Jan 9 midnight, before that day's 09:00. Instances of both roots come
            // back in date order.
            Assert.Equal(new[] { D(1, 2), D(1, 3), D(1, 4), D(1, 5), D(1, 7), D(1, 8) }, InstanceDates(model, D(1, 1), D(1, 9)));
        }

        [Fact]
        public void WeeklyEveryTwoWeeksOnChosenDaysEndsOnRangeEndDate()
        {
            CalendarModel model = new CalendarModel();
            AppointmentRecurrence r = new AppointmentRecurrence();
            r.RecurrenceType = eRecurrencePatternType.Weekly;
            r.Weekly.RepeatInterval = 2;
            r.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.Monday | eDayOfWeekRecurrence.Wednesday;
            r.RangeLimitType = eRecurrenceRangeLimitType.RangeEndDate;
            r.RangeEndDate = D(1, 29).AddHours(9); // an occurrence starting at the end still counts
            AddRoot(model, D(1, 1), r);

            // In the weeks starting Jan 1, 15 and 29 the days are Wed Jan 3, Mon Jan 15, Wed Jan
            // 17 and Mon Jan 29. Wed Jan 31 is past RangeEndDate.
            Assert.Equal(new[] { D(1, 3), D(1, 15), D(1, 17), D(1, 29) }, InstanceDates(model, D(1, 1), D(3, 1)));
        }

        [Fact]
        public void MonthlyOnDayOfMonthSkipsMonthsWithoutThatDay()
        {
            CalendarModel model = new CalendarModel();
            AppointmentRecurrence r = new AppointmentRecurrence();
            r.RecurrenceType = eRecurrencePatternType.Monthly;
            r.Monthly.RepeatOnDayOfMonth = 31;
            AddRoot(model, D(1, 31), r);

            // February, April and June have no 31st, so those months are skipped rather than moved
            // to their last day.
            Assert.Equal(new[] { D(3, 31), D(5, 31), D(7, 31) }, InstanceDates(model, D(1, 1), D(8, 1)));
        }

        [Fact]
        public void MonthlyOnRelativeWeekdayTakesNthOrLastOne()
        {
            CalendarModel model = new CalendarModel();
            AppointmentRecurrence second = new AppointmentRecurrence();
            second.RecurrenceType = eRecurrencePatternType.Monthly;
            second.Monthly.RepeatOnRelativeDayInMonth = eRelativeDayInMonth.Second;
            second.Monthly.RelativeDayOfWeek = DayOfWeek.Tuesday;
            AppointmentRecurrence last = new AppointmentRecurrence();
            last.RecurrenceType = eRecurrencePatternType.Monthly;
            last.Monthly.RepeatInterval = 2;
            last.Monthly.RepeatOnRelativeDayInMonth = eRelativeDayInMonth.Last;
            last.Monthly.RelativeDayOfWeek = DayOfWeek.Friday;
            AddRoot(model, D(1, 9), second);
            AddRoot(model, D(1, 26), last);

            // Second Tuesdays after Jan 9 are Feb 13, Mar 12 and Apr 9. Last Fridays every two
            // months after Jan 26 give Mar 29, and May 31 falls outside the window.
            Assert.Equal(new[] { D(2, 13), D(3, 12), D(3, 29), D(4, 9) }, InstanceDates(model, D(1, 1), D(5, 1)));
        }

        [Fact]
        public void YearlyWithoutEndRepeatsOnTheRootDate()
        {
            CalendarModel model = new CalendarModel();
            AppointmentRecurrence r = new AppointmentRecurrence();
            r.RecurrenceType = eRecurrencePatternType.Yearly;
            AddRoot(model, D(2, 29), r);

            // 2025 to 2027 have no Feb 29, so the next instances fall in 2028 and 2032.
            Assert.Equal(new[] { new DateTime(2028, 2, 29), new DateTime(2032, 2, 29) }, InstanceDates(model, D(1, 1), new DateTime(2033, 1, 1)));
        }

        [Fact]
        public void HiddenRootHidesSeriesUnlessVisibilityIsIndependent()
        {
            CalendarModel model = new CalendarModel();
            AppointmentRecurrence r = new AppointmentRecurrence();
            Appointment root = AddRoot(model, D(1, 1), r);
            root.Visible = false;
            // With its defaults the series is daily and would give Jan 2 and 3, but the hidden
            // root hides them.
            Assert.Empty(InstanceDates(model, D(1, 1), D(1, 4)));

            r.IndependentVisibility = true;
            // With IndependentVisibility set, the instances show although the root stays hidden,
            // and the new query picks up the change.
            Assert.Equal(new[] { D(1, 2), D(1, 3) }, InstanceDates(model, D(1, 1), D(1, 4)));
        }
    }
}
