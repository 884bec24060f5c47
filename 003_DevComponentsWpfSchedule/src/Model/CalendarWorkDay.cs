using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Working hours of one date, which take precedence over that day of the week's.
    /// </summary>
    public class CalendarWorkDay : BaseWorkDay
    {
        /// <summary>Creates a work day for date.</summary>
        public CalendarWorkDay(DateTime date, WorkTime workStartTime, WorkTime workEndTime)
            : base(workStartTime, workEndTime)
        {
            Date = date.Date;
        }

        /// <summary>Gets the date.</summary>
        public DateTime Date { get; private set; }
    }
}
