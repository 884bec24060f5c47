#if NET35 || NET40 || NET45
using System;

namespace DevComponents.WpfSchedule.Model
{
    public class TimeZoneInfo
    {
        private static TimeZoneInfo m_Instance = new TimeZoneInfo();

        public static DateTime ConvertTimeFromUtc(DateTime dateTime, TimeZoneInfo destinationTimeZone)
        {
            return dateTime.ToLocalTime();
        }

        public static TimeZoneInfo Local
        {
            get
            {
                return m_Instance;
            }
        }
        

        public static DateTime ConvertTimeToUtc(DateTime dateTime)
        {
            return dateTime.ToUniversalTime();
        }

        public static DateTime ConvertTimeToUtc(DateTime dateTime, TimeZoneInfo sourceTimeZone)
        {
            return ConvertTimeToUtc(dateTime);
        }
    }
}
#endif
