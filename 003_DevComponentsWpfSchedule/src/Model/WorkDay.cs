using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Working hours of a day of the week.
    /// </summary>
    public class WorkDay : BaseWorkDay
    {
        /// <summary>Creates a work day for dayOfWeek.</summary>
        public WorkDay(DayOfWeek dayOfWeek, WorkTime workStartTime, WorkTime workEndTime)
            : base(workStartTime, workEndTime)
        {
            DayOfWeek = dayOfWeek;
        }

        /// <summary>Gets the day of the week.</summary>
        public DayOfWeek DayOfWeek { get; private set; }
    }
}
