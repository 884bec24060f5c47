namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// A time of day on which work starts or ends.
    /// </summary>
    public struct WorkTime
    {
        /// <summary>Creates a work time.</summary>
        public WorkTime(int hour, int minute)
        {
            Hour = hour;
            Minute = minute;
        }

        /// <summary>Gets the hour, 0 to 23.</summary>
        public int Hour { get; private set; }
        /// <summary>Gets the minute, 0 to 59.</summary>
        public int Minute { get; private set; }
    }
}
