using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// The appointments of a calendar that overlap a time range, with the instances
    /// their recurrences generate in that range, ordered by start time and then by AutoId.
    /// </summary>
    public class AppointmentSubsetCollection : Collection<Appointment>
    {
        private static readonly IRecurrenceGenerator _Generator = new RecurrenceGenerator();

        /// <summary>
        /// Collects the appointments of the calendar that overlap startDate to endDate.
        /// </summary>
        public AppointmentSubsetCollection(CalendarModel calendar, DateTime startDate, DateTime endDate)
        {
            List<Appointment> found = new List<Appointment>();
            foreach (Appointment app in calendar.Appointments)
            {
                if (IsInRange(app, startDate, endDate))
                    found.Add(app);
                AppointmentRecurrence recurrence = app.Recurrence;
                if (recurrence == null)
                    continue;
                AppointmentSubsetCollection instances = new AppointmentSubsetCollection();
                switch (recurrence.RecurrenceType)
                {
                    case eRecurrencePatternType.Daily:
                        _Generator.GenerateDailyRecurrence(instances, recurrence, startDate, endDate);
                        break;
                    case eRecurrencePatternType.Weekly:
                        _Generator.GenerateWeeklyRecurrence(instances, recurrence, startDate, endDate);
                        break;
                    case eRecurrencePatternType.Monthly:
                        _Generator.GenerateMonthlyRecurrence(instances, recurrence, startDate, endDate);
                        break;
                    case eRecurrencePatternType.Yearly:
                        _Generator.GenerateYearlyRecurrence(instances, recurrence, startDate, endDate);
                        break;
                }
                foreach (Appointment instance in instances)
                {
                    if (IsInRange(instance, startDate, endDate))
                        found.Add(instance);
                }
            }
            found.Sort((x, y) => x.LocalStartTime != y.LocalStartTime ? x.LocalStartTime.CompareTo(y.LocalStartTime) : x.AutoId.CompareTo(y.AutoId));
            foreach (Appointment app in found)
                Add(app);
        }

        private AppointmentSubsetCollection()
        {
        }

        /// <summary>
        /// An appointment is in range when it overlaps it; one without duration when it starts in it.
        /// </summary>
        private static bool IsInRange(Appointment app, DateTime startDate, DateTime endDate)
        {
            DateTime start = app.LocalStartTime;
            return start < endDate && (app.LocalEndTime > startDate || start >= startDate);
        }
    }
}
