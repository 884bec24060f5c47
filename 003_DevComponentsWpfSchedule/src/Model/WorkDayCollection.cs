using System;
using System.Collections.ObjectModel;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Work days by day of the week. A day without an entry is not worked.
    /// </summary>
    public class WorkDayCollection : Collection<WorkDay>
    {
        /// <summary>Gets the work day for dayOfWeek, or null when that day is not worked.</summary>
        public WorkDay this[DayOfWeek dayOfWeek]
        {
            get
            {
                foreach (WorkDay day in this)
                {
                    if (day.DayOfWeek == dayOfWeek)
                        return day;
                }
                return null;
            }
        }
    }
}
