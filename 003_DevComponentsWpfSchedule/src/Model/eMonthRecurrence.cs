using System;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Specifies month values for use in recurrence.
    /// </summary>
    [Flags]
    public enum eMonthRecurrence
    {
        /// <summary>
        /// Indicates month January.
        /// </summary>
        January = 1,
        /// <summary>
        /// Indicates month February..
        /// </summary>
        February = 2,
        /// <summary>
        /// Indicates month March.
        /// </summary>
        March = 4,
        /// <summary>
        /// Indicates month April.
        /// </summary>
        April = 8,
        /// <summary>
        /// Indicates month May.
        /// </summary>
        May = 16,
        /// <summary>
        /// Indicates month June.
        /// </summary>
        June = 32,
        /// <summary>
        /// Indicates month July.
        /// </summary>
        July = 64,
        /// <summary>
        /// Indicates month August.
        /// </summary>
        August = 128,
        /// <summary>
        /// Indicates month September.
        /// </summary>
        September = 256,
        /// <summary>
        /// Indicates month October.
        /// </summary>
        October = 512,
        /// <summary>
        /// Indicates month November.
        /// </summary>
        November = 1024,
        /// <summary>
        /// Indicates month December.
        /// </summary>
        December = 2048,
        /// <summary>
        /// Specifies all months.
        /// </summary>
        All = 4095
    }
}
