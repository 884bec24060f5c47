/*
 * Builds an Ical.Net Calendar from a CalendarModel and writes it out. Export maps each appointment
 * to a CalendarEvent, and each recurrence becomes an RRULE whose BYDAY entries come from the
 * day-of-week flags. PersistCalendarView supplies the product id, the names of the custom
 * properties and the ToIcs conversion of every date written. Empty text fields are left out, so a
 * reader sees a missing property rather than an empty one.
 */
using System;
using System.IO;
using System.Text;
using System.Text.Json;
using Ical.Net;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using Ical.Net.Serialization;

namespace DevComponents.WpfSchedule.Model.Serialization
{
    /// <summary>
    /// Writes the appointments of a calendar to an iCalendar (.ics) file, one VEVENT each. A
    /// recurring appointment is written once, with its recurrence as RRULE and its skipped dates as
    /// EXDATE; its generated instances are not written. The file is laid out by Ical.Net.
    /// </summary>
    public class IcsExporter
    {
        private readonly CalendarModel _Model;

        /// <summary>
        /// Creates an exporter of the model's appointments.
        /// </summary>
        public IcsExporter(CalendarModel model)
        {
            // Failing here means Export and CreateEvent never have to check _Model.
            if (model == null)
                throw new ArgumentNullException("model");
            _Model = model;
        }

        /// <summary>
        /// Writes the appointments to the file, replacing it.
        /// </summary>
        public void Export(string path)
        {
            Calendar calendar = new Calendar();
            calendar.ProductId = PersistCalendarView.ProductId;
            foreach (Appointment app in _Model.Appointments)
                calendar.Events.Add(CreateEvent(app));
            // UTF8Encoding(false) writes the file without a byte order mark.
            File.WriteAllText(path, new CalendarSerializer().SerializeToString(calendar), new UTF8Encoding(false));
        }

        private static CalendarEvent CreateEvent(Appointment app)
        {
            CalendarEvent evt = new CalendarEvent();
            // With a null or empty Id, this code sets no Uid.
            if (!string.IsNullOrEmpty(app.Id))
                evt.Uid = app.Id;
            evt.DtStart = PersistCalendarView.ToIcs(app.StartTime);
            evt.DtEnd = PersistCalendarView.ToIcs(app.EndTime);
            evt.Summary = app.Subject;
            evt.Description = app.Description;
            AddText(evt, PersistCalendarView.AlbeNoTypeProperty, app.AlbeNoType);
            AddText(evt, PersistCalendarView.AlbeNoTaskNameProperty, app.AlbeNoTaskName);
            AddText(evt, PersistCalendarView.AlbeNoTaskGroupNameProperty, app.AlbeNoTaskGroupName);
            AddText(evt, PersistCalendarView.AlbeNoDayNameProperty, app.AlbeNoDayName);
            AddText(evt, PersistCalendarView.ImageKeyProperty, app.ImageSource);
            // An enum's ToString is never empty, so the alignment is always written, even at its
            // default value.
            AddText(evt, PersistCalendarView.ImageAlignmentProperty, app.ImageAlignment.ToString());
            AddText(evt, PersistCalendarView.CategoryColorProperty, app.CategoryColor);
            // Locked is written only when true, so a missing property means unlocked.
            if (app.Locked)
                AddText(evt, PersistCalendarView.LockedProperty, "TRUE");
            // A string Tag is written as it is. Any other object is turned into JSON with
            // System.Text.Json using its runtime type. For example, an int 5 becomes "5".
            if (app.Tag != null)
                AddText(evt, PersistCalendarView.TagProperty, app.Tag as string ?? JsonSerializer.Serialize(app.Tag, app.Tag.GetType()));

            AppointmentRecurrence recurrence = app.Recurrence;
            if (recurrence != null)
            {
                evt.RecurrenceRule = CreateRule(recurrence);
                // A skipped date removes the occurrence that starts at the root's time on that day.
                foreach (DateTime skipped in recurrence.SkippedRecurrences)
                    evt.ExceptionDates.Add(PersistCalendarView.ToIcs(skipped.Date + app.StartTime.TimeOfDay));
            }
            return evt;
        }

        private static void AddText(CalendarEvent evt, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
                evt.AddProperty(name, value);
        }

        private static RecurrenceRule CreateRule(AppointmentRecurrence recurrence)
        {
            RecurrenceRule rule;
            switch (recurrence.RecurrenceType)
            {
                case eRecurrencePatternType.Daily:
                    if (recurrence.Daily.RepeatOnDaysOfWeek == eDailyRecurrenceRepeat.All)
                    {
                        rule = new RecurrenceRule(FrequencyType.Daily, recurrence.Daily.RepeatInterval);
                    }
                    else
                    {
                        // Week days or weekend days repeat every matching day whatever
                        // RepeatInterval holds, as in RecurrenceGenerator. So the rule is every
                        // day, narrowed by BYDAY, for example MO,TU,WE,TH,FR.
                        rule = new RecurrenceRule(FrequencyType.Daily, 1);
                        AddDays(rule, (eDayOfWeekRecurrence)recurrence.Daily.RepeatOnDaysOfWeek);
                    }
                    break;
                case eRecurrencePatternType.Weekly:
                    rule = new RecurrenceRule(FrequencyType.Weekly, recurrence.Weekly.RepeatInterval);
                    // WKST follows the culture's first day of the week, the same week start
                    // RecurrenceGenerator counts intervals from. With an interval of 2, both
                    // therefore agree on which weeks are skipped.
                    rule.FirstDayOfWeek = DateHelper.GetFirstDayOfWeek();
                    AddDays(rule, recurrence.Weekly.RepeatOnDaysOfWeek);
                    break;
                case eRecurrencePatternType.Monthly:
                    MonthlyRecurrenceSettings monthly = recurrence.Monthly;
                    rule = new RecurrenceRule(FrequencyType.Monthly, monthly.RepeatInterval);
                    // None means a fixed day, for example BYMONTHDAY=31. Otherwise Last becomes -1
                    // and First to Fourth use the enum's value as the ordinal, so the second
                    // Tuesday is written as 2TU. RecurrenceGenerator also reads that value minus
                    // one as the number of weeks after the first match.
                    if (monthly.RepeatOnRelativeDayInMonth == eRelativeDayInMonth.None)
                        rule.ByMonthDay.Add(monthly.RepeatOnDayOfMonth);
                    else
                        rule.ByDay.Add(new WeekDay(monthly.RelativeDayOfWeek, monthly.RepeatOnRelativeDayInMonth == eRelativeDayInMonth.Last ? -1 : (int)monthly.RepeatOnRelativeDayInMonth));
                    break;
                // Yearly, and any other type, writes no BYMONTH or BYMONTHDAY, so the month and
                // day are taken from DTSTART.
                default:
                    rule = new RecurrenceRule(FrequencyType.Yearly, recurrence.Yearly.RepeatInterval);
                    break;
            }

            // NoEndDate, or any other limit type, writes neither UNTIL nor COUNT. For a count
            // limit, RangeNumberOfOccurrences of 3 gives COUNT=4, because the generator also
            // starts counting at the root.
            if (recurrence.RangeLimitType == eRecurrenceRangeLimitType.RangeEndDate)
                rule.Until = PersistCalendarView.ToIcs(recurrence.RangeEndDate);
            else if (recurrence.RangeLimitType == eRecurrenceRangeLimitType.RangeNumberOfOccurrences)
                rule.Count = recurrence.RangeNumberOfOccurrences + 1; // the root's own occurrence counts too
            return rule;
        }

        private static void AddDays(RecurrenceRule rule, eDayOfWeekRecurrence days)
        {
            // Days are checked from Sunday to Saturday, so BYDAY lists them in that order, not in
            // the order of the flag bits.
            for (DayOfWeek day = DayOfWeek.Sunday; day <= DayOfWeek.Saturday; day++)
            {
                if (RecurrenceGenerator.IsDayIncluded(days, day))
                    rule.ByDay.Add(new WeekDay(day));
            }
        }
    }
}
