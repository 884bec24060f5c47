using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Ical.Net;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;

namespace DevComponents.WpfSchedule.Model.Serialization
{
    /// <summary>
    /// Reads the events of an iCalendar (.ics) file into a calendar as appointments, with their
    /// recurrence, skipped dates and, when IncludeComponent has Alarm, their alarms as reminders.
    /// The file is parsed by Ical.Net.
    /// </summary>
    public class IcsImporter
    {
        /// <summary>
        /// The parts of a file that are imported.
        /// </summary>
        [Flags]
        public enum IcsComponent
        {
            /// <summary>VEVENT components, as appointments.</summary>
            Event = 1,
            /// <summary>VALARM components of the events, as reminders.</summary>
            Alarm = 2
        }

        // Date-times the application wrote back in its own form (20240131t183000z) are local times.
        private static readonly Regex _LocalDateTime = new Regex(@"\b(\d{8})t(\d{6})z\b");

        private readonly CalendarModel _Model;
        private IcsComponent _IncludeComponent = IcsComponent.Event;

        /// <summary>
        /// Creates an importer into the model.
        /// </summary>
        public IcsImporter(CalendarModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");
            _Model = model;
        }

        /// <summary>
        /// Gets or sets the parts of the file that are imported; Event by default.
        /// </summary>
        public IcsComponent IncludeComponent
        {
            get { return _IncludeComponent; }
            set { _IncludeComponent = value; }
        }

        /// <summary>
        /// Adds the events of the file to the model's appointments. An event without a start is
        /// passed over. A file that is not iCalendar throws InvalidDataException and adds nothing.
        /// </summary>
        public void Import(string path)
        {
            string text = _LocalDateTime.Replace(File.ReadAllText(path), "$1T$2");
            Calendar calendar;
            try
            {
                calendar = Calendar.Load(text);
            }
            catch (SerializationException e)
            {
                throw new InvalidDataException("'" + path + "' is not an iCalendar file: " + e.Message, e);
            }
            if (calendar == null)
                throw new InvalidDataException("'" + path + "' holds no calendar.");
            if ((_IncludeComponent & IcsComponent.Event) == 0)
                return;

            List<CalendarEvent> events = new List<CalendarEvent>();
            List<Appointment> appointments = new List<Appointment>();
            foreach (CalendarEvent evt in calendar.Events)
            {
                if (evt.DtStart != null)
                {
                    events.Add(evt);
                    appointments.Add(CreateAppointment(evt));
                }
            }

            _Model.BeginUpdate();
            try
            {
                for (int i = 0; i < appointments.Count; i++)
                {
                    _Model.Appointments.Add(appointments[i]);
                    if ((_IncludeComponent & IcsComponent.Alarm) != 0)
                        AddReminders(events[i], appointments[i]);
                }
            }
            finally
            {
                _Model.EndUpdate();
            }
        }

        private static Appointment CreateAppointment(CalendarEvent evt)
        {
            Appointment app = new Appointment();
            app.Id = evt.Uid;
            app.StartTime = PersistCalendarView.FromIcs(evt.DtStart);
            app.EndTime = evt.End != null ? PersistCalendarView.FromIcs(evt.End) : app.StartTime;
            app.Subject = evt.Summary ?? "";
            app.Description = evt.Description ?? "";
            app.AlbeNoType = GetText(evt, PersistCalendarView.AlbeNoTypeProperty);
            app.AlbeNoTaskName = GetText(evt, PersistCalendarView.AlbeNoTaskNameProperty);
            app.AlbeNoTaskGroupName = GetText(evt, PersistCalendarView.AlbeNoTaskGroupNameProperty);
            app.AlbeNoDayName = GetText(evt, PersistCalendarView.AlbeNoDayNameProperty);
            app.ImageSource = GetText(evt, PersistCalendarView.ImageKeyProperty);
            ImageContentAlignment alignment;
            if (Enum.TryParse(GetText(evt, PersistCalendarView.ImageAlignmentProperty), out alignment))
                app.ImageAlignment = alignment;
            app.CategoryColor = GetText(evt, PersistCalendarView.CategoryColorProperty) ?? "";
            app.Locked = string.Equals(GetText(evt, PersistCalendarView.LockedProperty), "TRUE", StringComparison.OrdinalIgnoreCase);
            // The Tag comes back as the JSON text it was written as.
            app.Tag = GetText(evt, PersistCalendarView.TagProperty);

            if (evt.RecurrenceRule != null)
            {
                AppointmentRecurrence recurrence = CreateRecurrence(evt.RecurrenceRule, app.StartTime);
                if (recurrence != null)
                {
                    foreach (CalDateTime skipped in evt.ExceptionDates.GetAllDates())
                        recurrence.SkippedRecurrences.Add(PersistCalendarView.FromIcs(skipped));
                    app.Recurrence = recurrence;
                    // A skipped first occurrence hides the root only; the series stays.
                    foreach (DateTime skipped in recurrence.SkippedRecurrences)
                    {
                        if (skipped.Date == app.StartTime.Date)
                        {
                            app.Visible = false;
                            recurrence.IndependentVisibility = true;
                        }
                    }
                }
            }
            return app;
        }

        private static string GetText(CalendarEvent evt, string name)
        {
            return evt.Properties.Get<string>(name);
        }

        /// <summary>
        /// Maps a rule to a recurrence; null for a frequency the model has no pattern for.
        /// </summary>
        private static AppointmentRecurrence CreateRecurrence(RecurrenceRule rule, DateTime start)
        {
            AppointmentRecurrence recurrence = new AppointmentRecurrence();
            eDayOfWeekRecurrence days = eDayOfWeekRecurrence.None;
            foreach (WeekDay day in rule.ByDay)
                days |= RecurrenceGenerator.ToDayFlag(day.DayOfWeek);
            int interval = Math.Max(1, rule.Interval);

            switch (rule.Frequency)
            {
                case FrequencyType.Daily:
                    recurrence.RecurrenceType = eRecurrencePatternType.Daily;
                    if (days == eDayOfWeekRecurrence.WeekDays || days == eDayOfWeekRecurrence.WeekendDays)
                        recurrence.Daily.RepeatOnDaysOfWeek = (eDailyRecurrenceRepeat)days;
                    else
                        recurrence.Daily.RepeatInterval = interval;
                    break;
                case FrequencyType.Weekly:
                    recurrence.RecurrenceType = eRecurrencePatternType.Weekly;
                    recurrence.Weekly.RepeatInterval = interval;
                    recurrence.Weekly.RepeatOnDaysOfWeek = days != eDayOfWeekRecurrence.None ? days : RecurrenceGenerator.ToDayFlag(start.DayOfWeek);
                    break;
                case FrequencyType.Monthly:
                    recurrence.RecurrenceType = eRecurrencePatternType.Monthly;
                    recurrence.Monthly.RepeatInterval = interval;
                    WeekDay relative = rule.ByDay.Count > 0 ? rule.ByDay[0] : null;
                    if (relative != null && relative.Offset.HasValue && (relative.Offset == -1 || relative.Offset >= 1 && relative.Offset <= 4))
                    {
                        recurrence.Monthly.RepeatOnRelativeDayInMonth = relative.Offset == -1 ? eRelativeDayInMonth.Last : (eRelativeDayInMonth)relative.Offset.Value;
                        recurrence.Monthly.RelativeDayOfWeek = relative.DayOfWeek;
                    }
                    else
                    {
                        recurrence.Monthly.RepeatOnDayOfMonth = rule.ByMonthDay.Count > 0 ? rule.ByMonthDay[0] : start.Day;
                    }
                    break;
                case FrequencyType.Yearly:
                    recurrence.RecurrenceType = eRecurrencePatternType.Yearly;
                    recurrence.Yearly.RepeatInterval = interval;
                    break;
                default:
                    return null;
            }

            if (rule.Count.HasValue)
            {
                recurrence.RangeLimitType = eRecurrenceRangeLimitType.RangeNumberOfOccurrences;
                recurrence.RangeNumberOfOccurrences = rule.Count.Value - 1; // the root's own occurrence is one of them
            }
            else if (rule.Until != null)
            {
                recurrence.RangeLimitType = eRecurrenceRangeLimitType.RangeEndDate;
                // An UNTIL date without a time ends at the end of that day.
                recurrence.RangeEndDate = rule.Until.HasTime ? PersistCalendarView.FromIcs(rule.Until) : rule.Until.Value.Date.EndOfDay();
            }
            return recurrence;
        }

        /// <summary>
        /// Makes a reminder of each alarm that is still to come.
        /// </summary>
        private static void AddReminders(CalendarEvent evt, Appointment app)
        {
            foreach (Alarm alarm in evt.Alarms)
            {
                Trigger trigger = alarm.Trigger;
                if (trigger == null)
                    continue;
                DateTime time;
                if (trigger.DateTime != null)
                    time = PersistCalendarView.FromIcs(trigger.DateTime);
                else if (trigger.Duration.HasValue)
                    time = (trigger.Related == "END" ? app.EndTime : app.StartTime) + trigger.Duration.Value.ToTimeSpanUnspecified();
                else
                    continue;
                if (time > CalendarModel.CurrentDateTime)
                    new Reminder(app, time);
            }
        }
    }
}
