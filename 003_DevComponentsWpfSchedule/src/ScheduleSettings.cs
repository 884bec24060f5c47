using System.Globalization;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Settings shared by all schedule controls.
    /// </summary>
    public static class ScheduleSettings
    {
        private static CultureInfo _CurrentCulture;
        /// <summary>
        /// Gets or sets the culture the schedule controls use. Null means the thread's current culture.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            get { return _CurrentCulture; }
            set { _CurrentCulture = value; }
        }

        /// <summary>
        /// Gets the culture in use: CurrentCulture when set, else the thread's current culture,
        /// read on each call.
        /// </summary>
        public static CultureInfo GetActiveCulture()
        {
            if (_CurrentCulture == null) return CultureInfo.CurrentCulture;
            return _CurrentCulture;
        }

        private static double _TimeSlotSliceHeight = 20;
        /// <summary>
        /// Gets or sets the height in pixels of one time slot in the day and week views.
        /// </summary>
        public static double TimeSlotSliceHeight
        {
            get { return _TimeSlotSliceHeight; }
            set { _TimeSlotSliceHeight = value; }
        }

        private static string _TimeRulerHourFormatString = "0";
        /// <summary>
        /// Gets or sets the format string of the hour shown on the time ruler.
        /// </summary>
        public static string TimeRulerHourFormatString
        {
            get { return _TimeRulerHourFormatString; }
            set { _TimeRulerHourFormatString = value; }
        }

        private static string _TimeRulerMinuteFormatString = "00";
        /// <summary>
        /// Gets or sets the format string of the minutes shown on the time ruler.
        /// </summary>
        public static string TimeRulerMinuteFormatString
        {
            get { return _TimeRulerMinuteFormatString; }
            set { _TimeRulerMinuteFormatString = value; }
        }
    }
}
