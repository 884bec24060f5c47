using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Monthly pattern, every RepeatInterval months: on day RepeatOnDayOfMonth when
    /// RepeatOnRelativeDayInMonth is None (months without that day are skipped), otherwise on the
    /// first to fourth or last RelativeDayOfWeek of the month.
    /// </summary>
    public class MonthlyRecurrenceSettings : RecurrenceSettings
    {
        private int _RepeatOnDayOfMonth = 1;
        private eRelativeDayInMonth _RepeatOnRelativeDayInMonth = eRelativeDayInMonth.None;
        private DayOfWeek _RelativeDayOfWeek = DayOfWeek.Monday;

        internal MonthlyRecurrenceSettings(AppointmentRecurrence recurrence)
            : base(recurrence)
        {
        }

        /// <summary>Gets or sets the day of the month, used when RepeatOnRelativeDayInMonth is None.</summary>
        public int RepeatOnDayOfMonth
        {
            get { return _RepeatOnDayOfMonth; }
            set { if (_RepeatOnDayOfMonth != value) { _RepeatOnDayOfMonth = value; OnChanged(); } }
        }

        /// <summary>Gets or sets which RelativeDayOfWeek of the month repeats; None uses RepeatOnDayOfMonth.</summary>
        public eRelativeDayInMonth RepeatOnRelativeDayInMonth
        {
            get { return _RepeatOnRelativeDayInMonth; }
            set { if (_RepeatOnRelativeDayInMonth != value) { _RepeatOnRelativeDayInMonth = value; OnChanged(); } }
        }

        /// <summary>Gets or sets the day of the week used with RepeatOnRelativeDayInMonth.</summary>
        public DayOfWeek RelativeDayOfWeek
        {
            get { return _RelativeDayOfWeek; }
            set { if (_RelativeDayOfWeek != value) { _RelativeDayOfWeek = value; OnChanged(); } }
        }
    }
}
