using System;
using System.Windows;

namespace RallaRex.Helpers
{
    /// <summary>
    /// Holds the device clock as last read from the device (or the PC clock while offline).
    /// </summary>
    public static class Helper_DateTimeHandler
    {
        public static DateTime dateTime_Firmware = DateTime.Now;

        /// <summary>
        /// Builds the device clock from the date and time held in the repository. A date the
        /// device reported out of range keeps the last value.
        /// </summary>
        public static void Helper_SynchroniseDateTimeRepository()
        {
            Repository.RepoConfig.Device_Rtc rtc = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc;
            try
            {
                dateTime_Firmware = new DateTime(rtc.date.year, rtc.date.month, rtc.date.day, rtc.time.hour, rtc.time.min, rtc.time.sec);
            }
            catch (ArgumentOutOfRangeException)
            {
                Console.WriteLine("Helper_SynchroniseDateTimeRepository: invalid device date/time");
            }
        }

        public static string Helper_GetFirmwareDate()
        {
            return dateTime_Firmware.ToString("dd MMM yyyy");
        }

        /// <summary>
        /// "12" gives the 12-hour clock with AM/PM, any other value the 24-hour clock.
        /// </summary>
        public static string Helper_GetFirmwareTime(string hourFormat)
        {
            return dateTime_Firmware.ToString(hourFormat == "12" ? "hh : mm : ss tt" : "HH : mm : ss");
        }

        public static long GetCurrentUnixTimeStamp_Seconds()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
