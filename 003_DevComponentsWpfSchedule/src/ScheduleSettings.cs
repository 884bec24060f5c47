using System.Globalization;
using DevComponents.WpfEditors;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Settings shared by all schedule controls.
    /// </summary>
    public static class ScheduleSettings
    {
        /// <summary>
        /// Gets the culture in use, the one the editor controls use.
        /// </summary>
        public static CultureInfo GetActiveCulture()
        {
            return EditorsSettings.GetActiveCulture();
        }

        /// <summary>
        /// Gets the height in pixels of one time slot in the day and week views.
        /// </summary>
        public static double TimeSlotSliceHeight
        {
            get { return 20; }
        }

        /// <summary>
        /// Gets the format string of the hour shown on the time ruler.
        /// </summary>
        public static string TimeRulerHourFormatString
        {
            get { return "0"; }
        }

        /// <summary>
        /// Gets the format string of the minutes shown on the time ruler.
        /// </summary>
        public static string TimeRulerMinuteFormatString
        {
            get { return "00"; }
        }
    }
}
