using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Indicates the day of the week option on which the appointment occurs.
    /// </summary>
    [Flags]
    public enum eDayOfWeekRecurrence
    {
        /// <summary>
        /// No day is specified.
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates Monday.
        /// </summary>
        Monday = 1,
        /// <summary>
        /// Indicates Tuesday.
        /// </summary>
        Tuesday = 2,
        /// <summary>
        /// Indicates Wednesday.
        /// </summary>
        Wednesday = 4,
        /// <summary>
        /// Indicates Thursday.
        /// </summary>
        Thursday = 8,
        /// <summary>
        /// Indicates Friday.
        /// </summary>
        Friday = 16,
        /// <summary>
        /// Indicates Saturday.
        /// </summary>
        Saturday = 32,
        /// <summary>
        /// Indicates Sunday.
        /// </summary>
        Sunday = 64,
        /// <summary>
        /// Indicates Weekend days like Saturday and Sunday.
        /// </summary>
        WeekendDays = 96,
        /// <summary>
        /// Indicates week days such as Monday..Friday
        /// </summary>
        WeekDays = 31,
        /// <summary>
        /// Defines all days of week.
        /// </summary>
        All = 127
    }
}
