using System;
using System.Collections.ObjectModel;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Work days for single dates.
    /// </summary>
    public class CalendarWorkDayCollection : Collection<CalendarWorkDay>
    {
        /// <summary>Gets the work day for the date, or null when the date has none of its own.</summary>
        public CalendarWorkDay this[DateTime date]
        {
            get
            {
                foreach (CalendarWorkDay day in this)
                {
                    if (day.Date == date.Date)
                        return day;
                }
                return null;
            }
        }
    }
}
