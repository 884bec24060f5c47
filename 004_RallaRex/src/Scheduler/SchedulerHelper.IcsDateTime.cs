/*
 * Captures local, UTC and device RTC clock readings into the main window's scheduler
 * configuration. It also migrates a stored calendar.ics whose PRODID marks iCal 1.0: every
 * timestamp is shifted by the gap between the file's last write time and its DTSTAMP, and the file
 * is restamped 1.1 so the shift runs only once. Two regex helpers find lowercase
 * yyyyMMdd't'HHmmss'z' stamps, one to parse them and one to shift them, and the migration uses
 * both. SchedulerManagementRepository reads per-day selections for a four-week grid, plus start
 * and end dates, from UI.json into a fixed list of thirty entries.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using DevComponents.WpfSchedule;
using RallaRex.Repository;
using RallaRex.Helpers;
using RallaRex.Scheduler;
using System.Windows.Media.Effects;
using System.Windows;

namespace RallaRex.Scheduler
{
    static partial class SchedulerHelper
    {
        // SessionID for each Scheduler UI generation
        public static string SessionID = "";

        // Flags for Customer Validation of database changed
        public static bool taskList_HasChangedFlag = false;
        public static bool taskGroup_HasChangedFlag = false;
        public static bool dayGroup_HasChangedFlag = false;


        /// <summary>
        /// Writes the current local and UTC ticks, a tick count built from six device RTC fields,
        /// and two daylight-saving flags into SchedulerRepo.Configuration, in that order.
        /// </summary>
        public static void Helper_UpdateSchedulerConfigurationInformation()
        {
            // The MainWindow cast throws if the main window is another type, and the DateTime
            // constructor throws on out-of-range RTC fields such as month 0. Either failure lands
            // in the catch, and assignments already made stay in place, so the local and UTC ticks
            // can be fresh while the firmware ticks and flags are stale.
            try
            {

                // Update Date & Time component

                    // DateTime
                    ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Configuration.DateTime_Ticks_Local = DateTime.Now.Ticks;

                    // DateTime UTC
                    ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Configuration.DateTime_Ticks_UTC = DateTime.UtcNow.Ticks;


                    // DateTime from Firmware
                    ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Configuration.DateTime_Ticks_Firmware = new DateTime(
                        Repository.RepoHandler_Get.RepoGet_device_rtc_date_year(),
                        Repository.RepoHandler_Get.RepoGet_device_rtc_date_month(),
                        Repository.RepoHandler_Get.RepoGet_device_rtc_date_day(),
                        Repository.RepoHandler_Get.RepoGet_device_rtc_time_hour(),
                        Repository.RepoHandler_Get.RepoGet_device_rtc_time_min(),
                        Repository.RepoHandler_Get.RepoGet_device_rtc_time_sec()).Ticks;



                    // DaylightSavingTime Local
                    ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Configuration.DateTime_IsDaylightSavingLocal = DateTime.Now.IsDaylightSavingTime();
                    
                    // DaylightSavingTime UTC
                    ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Configuration.DateTime_IsDaylightSavingUtc = DateTime.UtcNow.IsDaylightSavingTime();

            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR in Helper_UpdateSchedulerConfigurationInformation, Error is: " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Returns true on each path shown here, including failures, which are reported by popup or
        /// console instead.
        /// </summary>
        public static Boolean Helper_ReadjustCalendarICSDateTimeToCorrectDateTimeRegardlessOfTimezone()
        {
            Boolean retVal_Success = true;

            try
            {
                // The path is built by plain concatenation, so the folder path must already end
                // with a directory separator.
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar.ics"))
                {
                    FileInfo fileInfo = new FileInfo(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar.ics");

                    DateTime dateTimeOfInchCOrrectTimezone;

                    dateTimeOfInchCOrrectTimezone = default(DateTime);


                    try
                    {
                        DateTime dateTimeCreation = fileInfo.CreationTime;
                        // LastWriteTime is local time. Subtracting DateTime values ignores Kind,
                        // so later it is compared with the unconverted DTSTAMP as plain clock
                        // readings.
                        dateTimeOfInchCOrrectTimezone = fileInfo.LastWriteTime;
                    }
                    catch
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Unable to retrieve ics file creation date time,\nhence unable to define the initial timezone this file has created. \nPlease ensure to check if the time shown correct or else please reconfigure them manually.", "Unable to automatically detect time zone", PromptAlertWindowButtonEnum.Continue);
                        return true;
                    }

                    string filePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar.ics";
                    FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    StreamReader streamReader = new StreamReader(fileStream, Encoding.UTF8);
                    // Strips NUL characters as well as surrounding whitespace, so a zero-padded
                    // file still parses, and a file of only padding counts as empty below.
                    string fileContent = streamReader.ReadToEnd().Trim().Replace("\0", "");
                    streamReader.Close();
                    fileStream.Close();


                    // An empty file is left untouched.
                    if (fileContent.Trim().Length <= 0)
                    {
                        return true;
                    } 

                    // Splitting on newline leaves a trailing carriage return on CRLF lines. The
                    // loops trim it away, and the rewrite uses WriteLine, so line endings become
                    // the environment's newline.
                    String[] lineLists = fileContent.Split('\n');
                    int lineListsLength = lineLists.Length;
                    string lineList;
                    String existingICSVersion = String.Empty;


                    // Only the first PRODID line decides the version, because every path through
                    // the PRODID branch breaks out of the loop.
                    for (int iCount = 0; iCount < lineListsLength; iCount++)
                    {
                        lineList = lineLists[iCount].Trim();

                        if (lineList.StartsWith("PRODID"))
                        {
                            // "\\," in C# is a backslash followed by a comma, the iCal-escaped
                            // comma in the product text.
                            if (lineList.Contains("PRODID:-//DotNetBar\\, Inc//iCal 1.0//EN"))
                            {
                                existingICSVersion = "1.0";
                                // The edit is made in the line array that is written back, so the
                                // saved file says 1.1 and a later run takes the 1.1 branch instead
                                // of shifting the timestamps again.
                                lineLists[iCount] = "PRODID:-//DotNetBar\\, Inc//iCal 1.1//EN";  // Substitute its version to 1.1 in our memory

                                break;
                            }
                            else if (lineList.Contains("PRODID:-//DotNetBar\\, Inc//iCal 1.1//EN"))
                            {
                                existingICSVersion = "1.1";
                                break;

                            }

                            break;
                        }
                    }

                    // A missing or unrecognised PRODID leaves the file unchanged.
                    if (existingICSVersion == "")
                    {
                        return true;
                    } else if (existingICSVersion == "1.1")  // If already in version 1.1, clone whatever it is already in desired date & time.
                    {
                        return true;
                    } else if (existingICSVersion == "1.0") // if version is still 1.0, then we need to do readjust in timing to ensure the time shown in the timezone it was first created.
                    {
                        DateTime dateTime_DTSTAMP = default(DateTime);
                        for (int iCount = 0; iCount < lineListsLength; iCount++)
                        {
                            lineList = lineLists[iCount].Trim();

                            if (lineList.StartsWith("DTSTAMP"))
                            {
                                // The first DTSTAMP line is used. Its stamp is found by regex, so
                                // text left over around the value does not matter.
                                dateTime_DTSTAMP = Helper_GetDateTimeFormatFromICSDateTimeString(lineLists[iCount].Replace("DTSTAMP:", ""));
                                // MinValue is the default that
                                // Helper_GetDateTimeFormatFromICSDateTimeString returns when no
                                // stamp parses.
                                if (dateTime_DTSTAMP != DateTime.MinValue)
                                {
                                    break;
                                }
                                else
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to convert DTSTAMP to date time format.", "Error", PromptAlertWindowButtonEnum.Continue);
                                    return true;
                                }
                            }
                        }

                        // Calculates difference between the file's last write time and the DTSTAMP of the calendar
                        TimeSpan durationTimeDifferenceBetweenTSReadFromFirmware_And_MachineLocalTS = dateTimeOfInchCOrrectTimezone - dateTime_DTSTAMP;

                        // Rounded to one decimal place: a difference of 5 h 30 min 40 s is 5.511 h
                        // and becomes 5.5, so each stamp moves by exactly 5 h 30 min.
                        double hourTimeDifferenceBetweenTSReadFromFirmware_And_MachineLocalTS = Math.Round(durationTimeDifferenceBetweenTSReadFromFirmware_And_MachineLocalTS.TotalHours,1);

                        // Loop all items and readd hours difference into it
                        for (int iCount = 0; iCount < lineListsLength; iCount++)
                        {
                            lineList = lineLists[iCount].Trim();

                            // The prefix tests use the untrimmed line, so a line with leading
                            // whitespace is not shifted. DTEND;VALUE=DATE lines are excluded
                            // here and are handled by the all-day branch below.
                            if (lineLists[iCount].StartsWith("DTSTAMP")
                                || (lineLists[iCount].StartsWith("DTEND") && !lineLists[iCount].StartsWith("DTEND;VALUE=DATE:"))
                                || lineLists[iCount].StartsWith("EXDATE"))
                            {
                                // Everything after the first colon is the value: for
                                // "DTEND:<stamp>" it is <stamp>. A comma-separated EXDATE list is
                                // shifted stamp by stamp and joined again.
                                int positionOfColonToFindValue = lineList.IndexOf(":");

                                string propertyStringValue = lineList.Substring((positionOfColonToFindValue + 1), (lineList.Length - positionOfColonToFindValue - 1));

                                propertyStringValue = Helper_AddHoursToTheICSDateTime(propertyStringValue, hourTimeDifferenceBetweenTSReadFromFirmware_And_MachineLocalTS);

                                // The line is rebuilt from the trimmed text, so leading whitespace
                                // is dropped.
                                lineLists[iCount] = lineList.Substring(0, (positionOfColonToFindValue + 1)) + propertyStringValue;

                            }   // DTSTART;VALUE=DATE and DTEND;VALUE=DATE will be all day scheduler and should not be affected in readjust. This will format to 00:00:00.
                            else if (lineLists[iCount].StartsWith("DTSTART;VALUE=DATE:") || lineLists[iCount].StartsWith("DTEND;VALUE=DATE:"))
                            {
                                // do nothing if it is "all day" mode
                            } else if (lineLists[iCount].StartsWith("DTSTART"))
                            {
                                // This test comes after the all-day branch, so DTSTART;VALUE=DATE
                                // lines are never shifted here.
                                int positionOfColonToFindValue = lineList.IndexOf(":");
                                string propertyStringValue = lineList.Substring((positionOfColonToFindValue + 1), (lineList.Length - positionOfColonToFindValue - 1));

                                propertyStringValue = Helper_AddHoursToTheICSDateTime(propertyStringValue, hourTimeDifferenceBetweenTSReadFromFirmware_And_MachineLocalTS);

                                lineLists[iCount] = lineList.Substring(0, (positionOfColonToFindValue +1)) + propertyStringValue;

                            }
                            else if (lineLists[iCount].StartsWith("RRULE"))
                            {
                                if (lineLists[iCount].Contains(";UNTIL="))
                                {
                                    // Points just past ";UNTIL=". The rebuilt line is that prefix
                                    // plus the text returned by the shift helper, which contains
                                    // only the stamp.
                                    int positionOfColonToFindValue = lineLists[iCount].IndexOf(";UNTIL=") + (";UNTIL=").Length+ 0;

                                    string propertyStringValue = lineList.Substring(positionOfColonToFindValue);

                                    propertyStringValue = Helper_AddHoursToTheICSDateTime(propertyStringValue, hourTimeDifferenceBetweenTSReadFromFirmware_And_MachineLocalTS);
                                    lineLists[iCount] = lineList.Substring(0, positionOfColonToFindValue) + propertyStringValue;

                                }
                            }
                        }

                        // Try to delete old ics file before renaming
                        try
                        {
                            // Any earlier backup is deleted, the current calendar.ics is moved to
                            // calendar_old.ics, and then the shifted lines are written as a new
                            // calendar.ics.
                            string path_old_ics = Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar_old.ics";

                            string path_new_ics = Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar.ics";

                            if (File.Exists(path_old_ics))
                            {
                                File.Delete(path_old_ics);
                            }

                            if (File.Exists(path_new_ics))
                            {
                                File.Move(path_new_ics, path_old_ics);
                            }

                            // Write the string array to a new file named "calendar.ics".
                            try
                            {
                                // StreamWriter writes UTF-8 without a byte-order mark, one trimmed
                                // line per array entry.
                                using (StreamWriter outputFile = new StreamWriter(path_new_ics))
                                {
                                    foreach (string line in lineLists)
                                    {
                                        outputFile.WriteLine(line.Trim());
                                    }
                                    outputFile.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                // If writing fails, calendar_old.ics still holds the unshifted
                                // calendar, and calendar.ics may be missing or partial.
                                Console.WriteLine("Failed to writeline. Error is: " + ex.Message.ToString());
                                retVal_Success = true;
                            }

                        }
                        catch
                        {
                            Console.WriteLine("Error in renaming calendar ICS file.\nWe should have the existing calendar.ics file but just not updated.\nUnless this has issue with timezoning, this should be very corner case.");
                        }
                        
                    }

                    Console.WriteLine("Readjusted calendar ICS date time successfully.");
                }
                else
                {
                    Console.WriteLine("Calendar ICS does not exist. Bypassing readjustment function.");
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in readjusting calendar ICS date time. Error was: " + ex.Message.ToString(), "Failed to readjust ics file", PromptAlertWindowButtonEnum.Continue);
                retVal_Success = true;
            }

            return retVal_Success;
        }


        /// <summary>
        /// Adds hours to an ICS UTC timestamp of the form yyyyMMdd't'HHmmss'z'. The pattern is
        /// case-sensitive and matches only lowercase t and z. When several timestamps are present,
        /// each shifted timestamp is returned, separated by commas. When none matches, the default DateTime
        /// is formatted and the output is "00010101t000000z".
        /// </summary>
        public static String Helper_AddHoursToTheICSDateTime(string dateTime, Double hoursToAdd)
        {
            // \b needs a non-word character or an end of string on each side, so a stamp after a
            // colon or comma matches. Uppercase T or Z does not match.
            string datePattern = @"\b\d{8}t\d{6}z\b";
            System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(dateTime, datePattern);

            DateTime date;
            date = default(DateTime);
            List<string> shiftedDates = new List<string>();
            // Outputs the found date
            foreach (var match in matches)
            {
                // \t and \z in the format are escaped literals matching the letters t and z. A
                // stamp that fits the regex but not the calendar, such as month 13, fails to parse
                // and is skipped.
                if (DateTime.TryParseExact(match.ToString(), "yyyyMMdd\\tHHmmss\\z",  System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
                {
                    date = date.AddHours(hoursToAdd);
                    shiftedDates.Add(date.ToString("yyyyMMdd\\tHHmmss\\z"));
                }
            }

            // With two or more valid stamps, each is shifted and they are joined by commas; a
            // value ending t233000z shifted by 1.0 becomes t003000z on the next day.
            if (shiftedDates.Count > 1)
            {
                return String.Join(",", shiftedDates);
            }

            // date holds the result of the last TryParseExact call, and a failed parse resets it
            // to default, so one valid stamp returns its shifted form only if no failed match
            // follows it.
            return date.ToString("yyyyMMdd\\tHHmmss\\z");
        }


        /// <summary>
        /// Returns the first stamp in the text that parses, with no timezone conversion, or
        /// DateTime.MinValue when none does; the migration above checks for that value.
        /// </summary>
        public static DateTime Helper_GetDateTimeFormatFromICSDateTimeString(string dateTime)
        {
                string datePattern = @"\b\d{8}t\d{6}z\b";
                System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(dateTime, datePattern);

                DateTime date;
                date = default(DateTime);
                // Outputs the found date
                foreach (var match in matches)
                {
                    if (DateTime.TryParseExact(match.ToString(), "yyyyMMdd\\tHHmmss\\z", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
                    {
                        return date;
                    }
                }

                return date;
        }


        /// <summary>
        /// Manual parser for a single stamp: the text is split on 't' into an eight-digit date and
        /// seven time characters, six digits plus the trailing z.
        /// </summary>
        public static string Helper_AddHoursToTheICSDateTime_archive(string dateTime, double hoursToAdd)
        {

            int day = 1;
            int month = 1;
            int year = 1970;
            int hour = 0;
            int minute = 0;
            int second = 0;
            string dayStr = string.Empty;
            string monthStr = string.Empty;
            string yearStr = string.Empty;
            string hourStr = string.Empty;
            string minuteStr = string.Empty;
            string secondStr = string.Empty;

            DateTime dateTimeResult = default(DateTime);

            string[] pairTextStr = dateTime.Split('t');
            // Input of any other shape skips parsing and returns the default DateTime formatted as
            // 00010101t000000z.
            if ((pairTextStr.Length == 2) && (pairTextStr[0].Length == 8) && (pairTextStr[1].Length == 7))
            {
                string stringYear = string.Format("{0}{1}{2}{3}", pairTextStr[0][0], pairTextStr[0][1], pairTextStr[0][2], pairTextStr[0][3]);
                monthStr = string.Format("{0}{1}", pairTextStr[0][4], pairTextStr[0][5]);
                dayStr = string.Format("{0}{1}", pairTextStr[0][6], pairTextStr[0][7]);

                hourStr = string.Format("{0}{1}", pairTextStr[1][0], pairTextStr[1][1]);
                minuteStr = string.Format("{0}{1}", pairTextStr[1][2], pairTextStr[1][3]);
                secondStr = string.Format("{0}{1}", pairTextStr[1][4], pairTextStr[1][5]);

                // Returns "" as soon as any of the six fields is not numeric.
                if (!int.TryParse(stringYear, out year))
                {
                    return "";
                }
                if (!int.TryParse(monthStr, out month))
                {
                    return "";
                }
                if (!int.TryParse(dayStr, out day))
                {
                    return "";
                }

                if (!int.TryParse(hourStr, out hour))
                {
                    return "";
                }
                if (!int.TryParse(minuteStr, out minute))
                {
                    return "";
                }
                if (!int.TryParse(secondStr, out second))
                {
                    return "";
                }

                // Out-of-range fields, such as month 13 or hour 25, make this constructor throw,
                // and nothing here catches it.
                dateTimeResult = new DateTime(year, month, day, hour, minute, second);
                dateTimeResult = dateTimeResult.AddHours(hoursToAdd);


            }



            return dateTimeResult.ToString("yyyyMMdd\\tHHmmss\\z");
        }


        static long[] GPIX_AssignedDayGroupID_ActiveAction = new long[8];
        static long[] GPIX_AssignedDayGroupID_InactiveAction = new long[8];

    }

    public class SchedulerManagementRepository
    {
        public static List<string> dayScheduleComboBoxItems = new List<string>(new[] { "Disabled", "Normal Day", "Wet Day", "Sports Day", "Inservice Day" });


        /// <summary>
        /// Reads the first four weeks' day selections plus the start and end dates from UI.json
        /// into one list of thirty strings.
        /// </summary>
        public static List<string> dayScheduleComboBoxItemIndex()
        {
            // The relative path is resolved against the process's current working directory; a
            // missing file throws, and this method does not catch it.
            string jsonString = System.IO.File.ReadAllText("UI.json");


            List<string> jsonDayComboBoxItemStrValue = new List<string>();

            // Slots 0 to 27 are the week-day grid, 28 is startDate and 29 is endDate; a slot whose
            // key never appears stays null.
            string[] results = new string[30];
            JsonElement elementProperty;
            var options = new JsonDocumentOptions
            {
                AllowTrailingCommas = true
            };

            // Trailing commas are accepted, but comments in the file are still rejected.
            using (JsonDocument document = JsonDocument.Parse(jsonString, options))
            {
                // The root must be a JSON array, or EnumerateArray throws. Later elements
                // overwrite slots filled by earlier ones.
                foreach (JsonElement element in document.RootElement.EnumerateArray())
                {
                    // The slot is (week − 1) × 7 plus the day index counted from Sunday = 0, so
                    // wk3Friday lands at 14 + 5 = 19.
                    if (element.TryGetProperty("wk1Sunday", out elementProperty))
                    {
                        // ToString on a string element returns its text without quotes; numbers
                        // and other kinds return their raw JSON.
                        results[0] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk1Monday", out elementProperty))
                    {
                        results[1] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk1Tuesday", out elementProperty))
                    {
                        results[2] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk1Wednesday", out elementProperty))
                    {
                        results[3] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk1Thursday", out elementProperty))
                    {
                        results[4] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk1Friday", out elementProperty))
                    {
                        results[5] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk1Saturday", out elementProperty))
                    {
                        results[6] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk2Sunday", out elementProperty))
                    {
                        results[7] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk2Monday", out elementProperty))
                    {
                        results[8] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk2Tuesday", out elementProperty))
                    {
                        results[9] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk2Wednesday", out elementProperty))
                    {
                        results[10] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk2Thursday", out elementProperty))
                    {
                        results[11] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk2Friday", out elementProperty))
                    {
                        results[12] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk2Saturday", out elementProperty))
                    {
                        results[13] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk3Sunday", out elementProperty))
                    {
                        results[14] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk3Monday", out elementProperty))
                    {
                        results[15] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk3Tuesday", out elementProperty))
                    {
                        results[16] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk3Wednesday", out elementProperty))
                    {
                        results[17] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk3Thursday", out elementProperty))
                    {
                        results[18] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk3Friday", out elementProperty))
                    {
                        results[19] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk3Saturday", out elementProperty))
                    {
                        results[20] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk4Sunday", out elementProperty))
                    {
                        results[21] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk4Monday", out elementProperty))
                    {
                        results[22] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk4Tuesday", out elementProperty))
                    {
                        results[23] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk4Wednesday", out elementProperty))
                    {
                        results[24] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk4Thursday", out elementProperty))
                    {
                        results[25] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk4Friday", out elementProperty))
                    {
                        results[26] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("wk4Saturday", out elementProperty))
                    {
                        results[27] = elementProperty.ToString();
                    }

                    if (element.TryGetProperty("startDate", out elementProperty))
                    {
                        results[28] = elementProperty.ToString();
                    }
                    if (element.TryGetProperty("endDate", out elementProperty))
                    {
                        results[29] = elementProperty.ToString();
                    }

                }
                jsonDayComboBoxItemStrValue.Clear();
                // All thirty slots are copied, nulls included, so the returned list has a Count of
                // 30 whatever the file holds.
                foreach (var item in results)
                {
                    jsonDayComboBoxItemStrValue.Add(item);
                }

            }
            return jsonDayComboBoxItemStrValue;
        }

    }


}
