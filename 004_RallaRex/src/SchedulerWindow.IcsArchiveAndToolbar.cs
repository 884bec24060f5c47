using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfSchedule;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for SchedulerWindow.xaml
    /// </summary>
    public partial class SchedulerWindow : Window
    {

        /// <summary>
        /// Define Appointment Remove Type
        /// </summary>
        public enum AppointmentRemoveType : int
        {
            /// <summary>
            /// Remove Only Occurrence
            /// </summary>
            Occurrence = 0,
            /// <summary>
            /// Remove all Series
            /// </summary>
            Series = 1,
        }


        // Fix for DateTime Issue.  2.2.0.6
        // This code fixes the issue with DateTime conversions in recurring date/time entries. AND also exdate entries.
        private void Helper_FixBug_RRULEAndEXDATESetToLocalTime_Archive(string icsFilePath)
        {
            try
            {
                bool parsingevent = false;
                bool parsingdayschedule = false;
                bool parsingtaskschedule = false;
                bool parsingendtime = false;
                bool weHaveEndTimeFound = false;
                int scheduleindex = -1;


                ObservableCollection<string> strs = new ObservableCollection<string>();

                DateTime startdt = DateTime.Now;
                DateTime endtime = DateTime.Now;
                TimeSpan timeTimespanDifference = new TimeSpan();

                string line = string.Empty;

                StreamReader r = new StreamReader(new FileStream(icsFilePath, FileMode.Open, FileAccess.Read), System.Text.Encoding.UTF8);
                while ((line = r.ReadLine()) != null)
                {
                    //Debug print of all the lines in the ics.file (for debugging)
                    Console.WriteLine(line);

                    try
                    {
                        // Each event starts with the flags, the end time found flag, the shift and
                        // the schedule index reset, so nothing carries over from the previous event
                        // except the stored end time.
                        if (line.Contains("BEGIN:VEVENT"))
                        {
                            parsingevent = true;
                            parsingtaskschedule = false;
                            parsingdayschedule = false;
                            parsingendtime = false;
                            weHaveEndTimeFound = false;
                            timeTimespanDifference = new TimeSpan();
                            scheduleindex = -1;
                        }
                        else if (line.Contains("END:VEVENT"))
                        {
                            parsingevent = false;
                        }

                        if (parsingevent)
                        {
                            // Substring matches are used, so these markers count anywhere in the
                            // line.
                            if (line.Contains("X-ALBENO-TYPE:Day Schedule"))
                            {
                                //Set boolean that we are parsing a day schedule.
                                parsingdayschedule = true;
                                // The task flag is set as well, because the day schedule branch is
                                // only reached inside the task schedule check.
                                parsingtaskschedule = true;
                            }
                            else if (line.Contains("X-ALBENO-TYPE:Task") || line.Contains("X-ALBENO-TYPE:TaskGroup"))
                            {
                                parsingdayschedule = false;
                                parsingtaskschedule = true;
                            }
                            else if (line.Contains("X-DNB-IMAGEKEY:images/Day"))
                            {
                                // Handle bugged replace, will result in 0 on error
                                if (int.TryParse(line.Replace("X-DNB-IMAGEKEY:images/Day", "").Replace(".png", ""), out scheduleindex))
                                {
                                    // We need zero based repository indexes for above. 
                                    scheduleindex--;
                                    Console.WriteLine("Found day schedule index= " + scheduleindex.ToString());
                                }
                            }

                            // Lines outside a day or task schedule event are copied without
                            // change.
                            if (parsingtaskschedule)
                            {
                                if (parsingdayschedule)
                                {
                                    #region parsing day schedules

                                    if (line.Contains("RRULE"))
                                    {
                                        //first we need the day schedules end time.
                                        string oldDateString = line.Substring(line.LastIndexOf("UNTIL=") + 6);
                                        //    Even tho time is local teh "UTC" designator at end forces all to appear as UTC.

                                        //    Note: THats why the date time parse isn't working with CurrentCulture.
                                        DateTime dt = DateTime.Now;
                                        // Only the tail after the last "UNTIL=" is parsed, so
                                        // UNTIL must be the final RRULE part. The format wants a
                                        // literal 't' and 'z' in lower case. A missing index (-1)
                                        // leaves the line unchanged.
                                        if (DateTime.TryParseExact(oldDateString, "yyyyMMdd\\tHHmmss\\z", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
                                        && scheduleindex > -1)
                                        {
                                            // The day schedule in the repository tells us the end time to use.
                                            DateTime dayscheduleoldtouse = MainWindowRef.SchedulerRepo.DaySchedule[scheduleindex].DaySchedule_EndDateTime;

                                            // Stores the shift between the repository end time and
                                            // the file's UNTIL value. Later EXDATE lines of the
                                            // same event reuse it. Example: repository 22:00, file
                                            // 20:00 gives +2h.
                                            timeTimespanDifference = dayscheduleoldtouse - dt;

                                            // Work out the conversion backwards from UTC time to local time.
                                            DateTime dayscheduleconvertedback_time = dayscheduleoldtouse;

                                            //Line replace formula.
                                            line = line.Substring(0, line.LastIndexOf("UNTIL=") + 6) + dayscheduleconvertedback_time.ToString("yyyyMMdd\\tHHmmss\\z");
                                        }

                                    }
                                    else if (line.Contains("EXDATE") && scheduleindex > -1)
                                    {
                                        // Work out the conversion backwards from UTC time to local time.
                                        //we work  out the difference between the parent and day timespan.

                                        string extractedDateString = line.Replace("EXDATE:", "");
                                        DateTime extractedExDateToCheck;

                                        //now convert this to our new timespan
                                        // `20210526
                                        // 200000
                                        // (UTC time designator at end)

                                        if (DateTime.TryParseExact(extractedDateString, "yyyyMMdd\\tHHmmss\\z", CultureInfo.InvariantCulture, DateTimeStyles.None, out extractedExDateToCheck))
                                        {
                                            // Applies the stored shift to each excluded date.
                                            // Example: EXDATE 20:00 with a +2h shift becomes
                                            // 22:00. If no RRULE in this event set the shift, zero
                                            // is used.
                                            DateTime dayscheduleoldtouse = extractedExDateToCheck.AddMinutes(timeTimespanDifference.TotalMinutes);
                                            line = "EXDATE:" + dayscheduleoldtouse.ToString("yyyyMMdd\\tHHmmss\\z");
                                        }
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region parsing task schedules
                                    if (line.Contains("DTEND"))
                                    {
                                        //first we need the days schedules end time.
                                        string oldDateString = line.Replace("DTEND:","");

                                        // The parsed value is kept in endtime for the RRULE that
                                        // follows. DTEND must come before RRULE within the event,
                                        // or the RRULE is left as it is.
                                        if (DateTime.TryParseExact(oldDateString, "yyyyMMdd\\tHHmmss\\z", CultureInfo.InvariantCulture, DateTimeStyles.None, out endtime))
                                        {
                                            //NB DTEND: is ALWAYS the parent.  No need for supplementary checks here.
                                            // but note the condition for it being set in the case below.
                                            parsingendtime = true;
                                        }
                                    }
                                    else if (line.Contains("RRULE"))
                                    {
                                        //We don't parse an RRULE untill "UNTIL" is set.  (i.e. record has an end)
                                        if (parsingendtime && line.IndexOf("UNTIL") != -1)
                                        {
                                            //first we need the days schedules end time.
                                            string oldDateString = line.Substring(line.LastIndexOf("UNTIL=") + 6);
                                            //    Even tho time is local teh "UTC" designator at end forces all to appear as UTC.

                                            //    Note: THats why the date time parse isn't working with CurrentCulture.
                                            DateTime dt = DateTime.Now;
                                            // UNTIL is replaced by the task's own DTEND, and the
                                            // gap between them becomes the shift for this event's
                                            // EXDATE lines.
                                            if (DateTime.TryParseExact(oldDateString, "yyyyMMdd\\tHHmmss\\z", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                                            {
                                                // Positive when DTEND is later than UNTIL. Example:
                                                // DTEND 21:30 and UNTIL 19:30 give a shift of +2h.
                                                timeTimespanDifference = endtime - dt;

                                                // Convert back the time (while we know it is a known time.
                                                DateTime dayscheduleconvertedback_time = endtime;

                                                //Line replace formula - on the actual file itself
                                                line = line.Substring(0, line.LastIndexOf("UNTIL=") + 6) + dayscheduleconvertedback_time.ToString("yyyyMMdd\\tHHmmss\\z");

                                                // Now proceed with revised Readline = readline - actual revision still applies
                                                // as I have modified the actual line above.
                                                weHaveEndTimeFound = true;
                                            }

                                        }
                                    }
                                    else if (line.Contains("EXDATE"))
                                    {
                                        //Ammended code to go within loop
                                        if (weHaveEndTimeFound)
                                        {
                                            // Excluded dates are only shifted once this event's
                                            // RRULE has set the shift. Otherwise the line is
                                            // written back unchanged.
                                            string extractedDateString = line.Replace("EXDATE:", "");
                                            // Work out the conversion backwards from UTC time to local time.
                                            //we work  out the difference between the parent and day timespan.


                                            DateTime extractedExDateToCheck;

                                            //now convert this to our new timespan
                                            // `20210526
                                            // 200000
                                            // (UTC time designator at end)

                                            if (DateTime.TryParseExact(extractedDateString, "yyyyMMdd\\tHHmmss\\z", CultureInfo.InvariantCulture, DateTimeStyles.None, out extractedExDateToCheck))
                                            {

                                                // Whole minutes of the shift are added, so any
                                                // fractional minute in the shift is lost.
                                                DateTime taskscheduleoldtouse = extractedExDateToCheck.AddMinutes(timeTimespanDifference.TotalMinutes);
                                                line = "EXDATE:" + taskscheduleoldtouse.ToString("yyyyMMdd\\tHHmmss\\z");
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                    catch (Exception taskcatchparse)
                    {
                        Console.WriteLine("Error processing line: " + line);
                    }
                    // Every line is kept, including ones that failed to parse. The file is
                    // rewritten with the same number of lines, changed or not.
                    strs.Add(line);


                }
                // The reader must be closed before the same path is opened for writing below. On
                // an exception this point is skipped and the output file is not written.
                r.Close();

                //Write Array to and ICS outfile path.
                using (StreamWriter outputFile = new StreamWriter(icsFilePath))
                {
                    // The whole file is held in memory and then written over the source path. The
                    // StreamWriter uses its default encoding and line endings, not the UTF-8
                    // reader settings.
                    foreach (string outline in strs)
                    {
                        outputFile.WriteLine(outline);
                    }
                    outputFile.Close();
                }
            }
            catch (Exception ioe)
            {
                // Any read or write failure is only logged. The caller gets no sign that the file
                // was left unchanged or partly written.
                Console.WriteLine("Failed in Helper_FixBug_RRULEAndEXDATESetToLocalTime. Error is: " + ioe.Message.ToString());
            }

            Console.WriteLine("Done");
        }

        /// <summary>
        /// Processing Function within the WPF context menu built - used for creating, deleting and editing appointments 
        /// based on a right-click on the scheduler screen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalendarView_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The menu is rebuilt every time it opens, so its items match the current selection in
            // the calendar.
            Helper_RebuildContextMenu();
        }

        /// <summary>
        /// Today Clicked - will bring today's date into view in the Scheduler Window Calendar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_JumpToToday_Clicked(object sender, RoutedEventArgs e)
        {
            // This goes through MainWindowRef's sub window, not this instance. It only works when
            // that reference points to the open scheduler window.
            MainWindowRef.SchedulerSubWindow.calendarView.ShowDate(DateTime.Today);

        }

        /// <summary>
        /// Purpose: Opens the ZONEMIX System Scheduler Manual PDF with the default viewer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_ScheduleManual_Clicked(object sender, RoutedEventArgs e)
        {
            // This opens the manual's web address with the shell's default handler for links.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://docs.vendor.example/website/Zoning/ZONEMIX-Scheduler-Manual.pdf") { UseShellExecute = true });
        }


        /// <summary>
        /// Static, so the flag is shared by every scheduler window instance.
        /// </summary>
        public static bool runtimer = true;
        public void SetRunTimer(bool enable)
        {
            if (enable)
            {
                SchedulerWindow.runtimer = true;
            }
            else
            {
                SchedulerWindow.runtimer = false;

            }
        }


        private void Button_AboutZonemix_Clicked(object sender, RoutedEventArgs e)
        {
            MainWindowRef.Button_About_Click(sender, e);

        }

    }//End Class
}//End Namespace
