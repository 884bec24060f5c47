using System;
using System.Collections.Generic;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// One calendar day and the appointments, recurring instances included, that overlap it.
    /// </summary>
    public class Day
    {
        internal Day(DateTime dayDate, IList<Appointment> appointments)
        {
            DayDate = dayDate;
            Appointments = appointments;
        }

        /// <summary>Gets the date of the day, at midnight.</summary>
        public DateTime DayDate { get; private set; }

        /// <summary>Gets the appointments that overlap the day, by start time.</summary>
        public IList<Appointment> Appointments { get; private set; }
    }
}
