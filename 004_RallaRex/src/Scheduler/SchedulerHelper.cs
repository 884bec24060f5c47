/*
 * Loads the scheduler configuration into the main window's SchedulerRepo and provides date and
 * calendar helpers used by the scheduler. Helper_InitialiseScheduler drives the load. When online
 * and the session has changed, it uses console commands to make sure D:\scheduler exists on the
 * device and looks for the zipped UI configuration there. It then downloads that zip into the
 * roaming application folder, over XMODEM in serial mode or HTTP otherwise.
 * Helper_RetrieveAndReadbackSchedulerConfigurations then replaces the extracted folder with the
 * zip's contents and imports the JSON lists from it. If the download fails and recovery is
 * requested, Helper_AttemptSchedulerRecoveryFromLocalCopy asks the user whether to load or delete
 * an existing local zip. SchedulerHelper.SessionID is the shared state that limits the device
 * download to once per session.
 */
using System;
using System.Windows;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Newtonsoft.Json;
using System.IO;
using DevComponents.WpfSchedule.Model;

using static RallaRex.Repository.RepoConfig;
using RallaRex.Helpers;
using System.Net.Http;

namespace RallaRex.Scheduler
{
    internal static partial class SchedulerHelper
    {
        /// <summary>
        /// Returns an "ERROR: ..." string only when the drive or directory console commands fail.
        /// Every other path returns string.Empty, including a failed download that falls through to
        /// recovery, so callers cannot tell a fresh download from a local fallback by the result.
        /// attemptRecoveryFlag only decides whether the recovery prompts run after a failed or
        /// missing download.
        /// </summary>
        public static string Helper_InitialiseScheduler(bool attemptRecoveryFlag)
        {
            if (!((MainWindow)(Application.Current.MainWindow)).OfflineModeFlag)
            {
                // A session ID that matches the stored one means the device copy was already
                // fetched in this session, so only the local copy is re-read (else branch).
                if (Helper_SessionHandler.SESSION_CURRENT.SessionID != SchedulerHelper.SessionID)
                {
                    // The ID is stored before any device command runs, so a later call in the same
                    // session takes the local re-read branch even if this download fails.
                    SchedulerHelper.SessionID = Helper_SessionHandler.SESSION_CURRENT.SessionID;
                    ((MainWindow)(Application.Current.MainWindow)).ProgressStart("Downloading Scheduler Files");
                    // The console helper's reply is treated as success whenever it is non-empty;
                    // an empty reply is the only failure signal checked.
                    if (((MainWindow)(Application.Current.MainWindow)).MainWindow_SendCommand_Console("fs D:") == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to change to D drive", "Attention", PromptAlertWindowButtonEnum.OK);
                        return "ERROR: Failed to change to D drive";
                    }
                    // If changing into the folder fails, the code tries to create it; the error is
                    // raised only when both the change and the create replies are empty.
                    if (((MainWindow)(Application.Current.MainWindow)).MainWindow_SendCommand_Console("fs cd D:\\scheduler") == string.Empty)
                    {
                        if (((MainWindow)(Application.Current.MainWindow)).MainWindow_SendCommand_Console("fs md D:\\scheduler") == string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create or move to the scheduler directory", "Attention", PromptAlertWindowButtonEnum.OK);
                            return "ERROR: Failed to create or move to the scheduler directory";
                        }
                    }

                    // The listing is lower-cased before the search, so the name match ignores
                    // case, and any .zip whose listing line contains "scheduleruiconfiguration"
                    // counts as present.
                    if (((MainWindow)(Application.Current.MainWindow)).MainWindow_SendCommand_Console("fs dir *.zip").ToString().ToLower().Contains("scheduleruiconfiguration") == true)
                    {
                        // The transport is chosen from COMMSMODE: serial uses XMODEM and any other
                        // mode uses the HTTP file GET. Both paths write the zip to the same
                        // roaming path.
                        if (((MainWindow)(Application.Current.MainWindow)).COMMSMODE == CommsModeEnum.SERIAL)
                        {

                            // The XMODEM helper reports success with true, whereas the HTTP helper
                            // below reports success with an empty string.
                            if (((MainWindow)(Application.Current.MainWindow)).Helper_FileSystem_XMODEM_RetrieveSingleFile(Helper_FirmwarePathHandler.GET_Path_SchedulerZippedUIConfigurationFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName(), true, true, false, true) == true)
                            {
                                //see if the json loaded and process it.
                                if (SchedulerHelper.Helper_RetrieveAndReadbackSchedulerConfigurations() != "")
                                {
                                    // A non-empty result from the readback means an exception
                                    // escaped its outer try; the alert is shown, but this method
                                    // still returns string.Empty.
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("The scheduler configuration cannot be read, using default configuration. ", "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                                }
                            }
                            else
                            {
                                ((MainWindow)(Application.Current.MainWindow)).ProgressStop();
                                // Progress is stopped first because recovery opens modal prompts.
                                if (attemptRecoveryFlag)
                                {
                                    Helper_AttemptSchedulerRecoveryFromLocalCopy();
                                }
                            }
                        }
                        else
                        {
                            // An empty string from the network GET means the file was retrieved;
                            // any other text is handled as a failure and leads to recovery.
                            if (Helper_NetworkCommsHandler.NetworkComms_HttpGET_GetASingleFileFromFwFileSystem(Helper_FirmwarePathHandler.GET_Path_SchedulerZippedUIConfigurationFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName()) == string.Empty)
                            {
                                //see if the json loaded and process it.
                                if (SchedulerHelper.Helper_RetrieveAndReadbackSchedulerConfigurations() != "")
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("The scheduler configuration cannot be read, using default configuration. ", "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                                }
                            }
                            else
                            {
                                ((MainWindow)(Application.Current.MainWindow)).ProgressStop();
                                if (attemptRecoveryFlag)
                                {
                                    Helper_AttemptSchedulerRecoveryFromLocalCopy();
                                }
                            }
                        }

                    }
                    else
                    {
                        ((MainWindow)(Application.Current.MainWindow)).ProgressStop();
                        // This branch handles the case where no configuration zip was found on the
                        // device, so the local backup is the only candidate.
                        if (attemptRecoveryFlag)
                        {
                            Helper_AttemptSchedulerRecoveryFromLocalCopy();
                        }

                    }

                }
                else
                {
                    //if local folder is present.
                    //if local folder is present and zip exist
                    //extract.
                    //use information in local folder
                    Helper_RetrieveAndReadbackSchedulerConfigurations();
                }
            }
            else
            {
                //offline, load default files
                Helper_RetrieveAndReadbackSchedulerConfigurations();

            }

            ((MainWindow)(Application.Current.MainWindow)).ProgressStop();
            // This line is reached by all paths except the two early "ERROR:" returns.
            return string.Empty;
        }
        /// <summary>
        /// Extracts the local zip, if present, into a fresh folder and imports the configuration,
        /// task, task group, day group and day schedule lists into the main window's SchedulerRepo.
        /// Delete and extract failures only show an alert and are not returned, so the imports
        /// still run against whatever the folder holds. The method returns "ERROR: &lt;message&gt;"
        /// only when an exception escapes, for example from an import. Assignments made before that
        /// exception remain in place.
        /// </summary>
        public static string Helper_RetrieveAndReadbackSchedulerConfigurations()
        {

            try
            {
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName()))
                {

                    // The old extracted folder is removed first because ExtractToDirectory without
                    // an overwrite option fails when a file it would write already exists.
                    if (Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderName()))
                    {
                        try
                        {
                            Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderName(), true);
                        }
                        catch (Exception ex)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with deleting the configuration folder. \nDefault configuration is used.\nIssue is: " + ex.Message.ToString(), "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                            // After a failed delete, the application directories are recreated so
                            // the folder structure exists before extraction is attempted.
                            Helper_ApplicationPathHandler.Helper_CreateDirectories();
                        }
                    }
                    try
                    {
                        // When no zip exists locally, this step is skipped and the imports read
                        // the folder as it already is, which is the offline and same-session path.
                        System.IO.Compression.ZipFile.ExtractToDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderName());
                    }
                    catch (Exception ex)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with extracting the zip file. \nDefault configuration is used.\nIssue is: " + ex.Message.ToString(), "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                    }

                }


                ((MainWindow)(Application.Current.MainWindow)).SchedulerRepo.Configuration = Import_SchedulerConfigurationFromJSONFile();
                ((MainWindow)(Application.Current.MainWindow)).SchedulerRepo.Task = Import_SchedulerTaskListFromJSONFile();
                ((MainWindow)(Application.Current.MainWindow)).SchedulerRepo.TaskGroup = Import_SchedulerTaskGroupListFromJSONFile();
                ((MainWindow)(Application.Current.MainWindow)).SchedulerRepo.DayGroup = Import_SchedulerDayGroupListFromJSONFile();
                ((MainWindow)(Application.Current.MainWindow)).SchedulerRepo.DaySchedule = new ObservableCollection<SchedulerRepo_DaySchedule>();
                ((MainWindow)(Application.Current.MainWindow)).SchedulerRepo.DaySchedule = Import_SchedulerDayScheduleListFromJSONFile();

            }
            catch (Exception ex)
            {
                // Callers test for a non-empty result rather than for this prefix.
                return "ERROR: " + ex.Message.ToString();
            }
            return string.Empty;

        }
        /// <summary>
        /// Always returns string.Empty; its effect lies in the prompts, the load and the folder
        /// deletion. It does nothing when no local zip exists. If the user answers Yes to the first
        /// prompt, the backup is loaded. If they answer No, a second prompt confirms deletion, and
        /// Yes empties the scheduler folder. Answering No to that opens a third prompt, where Yes
        /// loads the backup and No empties the folder.
        /// </summary>
        public static string Helper_AttemptSchedulerRecoveryFromLocalCopy()
        {
            string s = string.Empty;
            //see if local copy is available.
            if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName()) == true)
            {
                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Scheduler configuration in the Zonemix does not exist or is corrupted.\n However, there is an existing local backup for the scheduler configuration.\nDo you wish to load them? \n\n Note that the backup will be REMOVED if not loaded.", "Scheduler Configuration", PromptPopupWindowButtonEnum.YesNo))
                {

                    // An empty result means every import completed without an exception.
                    if (Helper_RetrieveAndReadbackSchedulerConfigurations() == "")
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully loaded!\n\n IMPORTANT! \n\nEnsure you SAVE the scheduler configuration to the Zonemix from the scheduler window.", "Scheduler Configuration", PromptAlertWindowButtonEnum.OK);
                        return s;
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to load the local backup. Default configuration is used instead.", "Scheduler Configuration", PromptAlertWindowButtonEnum.OK);
                        return s;
                    }
                }
                else
                {

                    // This prompt confirms the deletion the user implicitly chose by declining to
                    // load.
                    if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Note that this action will remove the backup configuration.\n Do you wish to proceed?", "Attention", PromptPopupWindowButtonEnum.YesNo))
                    {
                        Helper_DirectoryHandler.Helper_DirectoryHandler_EmptySchedulerFolder();

                        return s;
                    }
                    else
                    {
                        // Declining to delete gives the user a last choice between loading and
                        // deleting; there is no path that keeps the backup unloaded.
                        if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Do you wish to load the existing local backup for the scheduler configuration?\n\n IMPORTANT!\n\nSelecting NO will delete the local scheduler backup configuration", "Attention", PromptPopupWindowButtonEnum.YesNo))
                        {
                            if (Helper_RetrieveAndReadbackSchedulerConfigurations() == "")
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully loaded!\n\n IMPORTANT! \n\nEnsure you SAVE the scheduler configuration to the Zonemix from the scheduler window.", "Scheduler Configuration", PromptAlertWindowButtonEnum.OK);
                                return s;
                            }
                            else
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to load the local backup. Default configuration is used instead.", "Scheduler Configuration", PromptAlertWindowButtonEnum.OK);
                                return s;
                            }

                        }
                        else
                        {
                            // The scheduler folder is emptied through the directory helper, which
                            // is also used by the earlier delete branch.
                            Helper_DirectoryHandler.Helper_DirectoryHandler_EmptySchedulerFolder();
                        }

                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Returns true only if some line of the file contains the expected PRODID marker. A
        /// missing file, a read exception, or reaching the end of the file without a match all give
        /// false. Every line read up to the match is echoed to the console.
        /// </summary>
        public static bool Helper_GetVersion_IcsIsV1dot1(string icsFilePath)
        {
            try
            {
                if (!File.Exists(icsFilePath))
                {
                    Console.WriteLine("ICS file does not exist");
                    return false;
                }
                bool v = false;
                string sLine = string.Empty;

                FileStream fileStream = new FileStream(icsFilePath, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(fileStream, Encoding.UTF8);
                // The loop stops at the first matching line, so the rest of the file is not read.
                while ((sLine = reader.ReadLine()) != null)
                {
                    Console.WriteLine(sLine);
                    // The "\\," in the literal is a backslash followed by a comma, matching
                    // iCalendar's escaped comma in text values. Contains allows the marker to
                    // appear anywhere in a line.
                    if (sLine.Contains("PRODID:-//DotNetBar\\, Inc//iCal 1.1//EN"))
                    {
                        v = true;
                        break;
                    }
                }
                reader.Close();
                fileStream.Close();
                return v;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed in Helper_GetVersion_IcsIsV1dot1. Error is: " + ex.Message.ToString());
            }
            return false;
        }


        /// <summary>
        /// Uses the same delete-and-extract steps as
        /// Helper_RetrieveAndReadbackSchedulerConfigurations, but fills and returns a new
        /// SchedulerRepository and leaves the main window's repository untouched. It never returns
        /// null. If an import throws, the partly filled instance is returned with no error
        /// indication.
        /// </summary>
        public static SchedulerRepository Helper_RetrieveAndReturnSavedSchedulerConfigurations()
        {

            SchedulerRepository sr = new SchedulerRepository();
            try
            {
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName()))
                {

                    if (Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderName()))
                    {
                        try
                        {
                            Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderName(), true);
                        }
                        catch (Exception ex)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with deleting the configuration folder. \nDefault configuration is used.\nIssue is: " + ex.Message.ToString(), "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                            Helper_ApplicationPathHandler.Helper_CreateDirectories();
                        }
                    }
                    try
                    {
                        System.IO.Compression.ZipFile.ExtractToDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderName());
                    }
                    catch (Exception ex)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with extracting the zip file. \nDefault configuration is used.\nIssue is: " + ex.Message.ToString(), "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                    }

                }


                // The imports run in this order, so an exception in one leaves it and every later
                // field with the values the constructor gave them.
                sr.Configuration = Import_SchedulerConfigurationFromJSONFile();
                sr.Task = Import_SchedulerTaskListFromJSONFile();
                sr.TaskGroup = Import_SchedulerTaskGroupListFromJSONFile();
                sr.DayGroup = Import_SchedulerDayGroupListFromJSONFile();
                sr.DaySchedule = new ObservableCollection<SchedulerRepo_DaySchedule>();
                sr.DaySchedule = Import_SchedulerDayScheduleListFromJSONFile();

            }

            catch
            {
                return sr;
            }

            return sr;

        }

        //helper to compute the "Commsnd<x>" where a monday of <x>th occurance will fire
        public static DateTime NthOf(DateTime CurDate, int Occurrence, DayOfWeek Day)
        {
            //specify 1st of the current month
            DateTime GivenMonth = new DateTime(CurDate.Year, CurDate.Month, 1);

            //get the nearest Day equal or greater than the 1st
            DateTime FirstDay = (GivenMonth.DayOfWeek == Day) ? GivenMonth : GivenMonth.AddDays((int)Day - (int)GivenMonth.DayOfWeek);

            //update occurance as required, if within a week of previous month day
            if (FirstDay < GivenMonth)
                Occurrence++;

            //return the result
            return FirstDay.AddDays(7 * (Occurrence - 1));
        }

        //helper to return the absolute last monday of the month.  21/09/23.
        public static DateTime GetLastMondayInMonth(DateTime CurDate, DayOfWeek Day)
        {
            // Walks backward from the month's last day and returns the first date whose weekday
            // equals Day, so it works for any weekday, not only Monday. For example, in a 30-day
            // month ending on a Saturday with Day = Monday, it checks days 30, 29, 28, 27 and 26,
            // then returns the 25th. Every month has at least 28 days, so every weekday occurs,
            // and a match is found within the first seven steps.
            int daysInMonth = DateTime.DaysInMonth(CurDate.Year, CurDate.Month);
            DateTime a = CurDate;
            for (int i = daysInMonth; i > 0; i--)
            {
                a = new DateTime(CurDate.Year, CurDate.Month, i);
                if (a.DayOfWeek == Day)
                {
                    return a;
                }
            }
            return a;
        }


        //helper function to convert a dayofweek type to a recurrence type.  19/09/23.
        public static eDayOfWeekRecurrence Helper_ConvertDayOfWeekToeDayOfWeekRecurrence(DayOfWeek dow)
        {
            // The two enums are mapped by name rather than by cast. None is returned only for a
            // DayOfWeek value outside the seven defined days.
            if (dow == DayOfWeek.Sunday)
                return eDayOfWeekRecurrence.Sunday;
            else if (dow == DayOfWeek.Monday)
                return eDayOfWeekRecurrence.Monday;
            else if (dow == DayOfWeek.Tuesday)
                return eDayOfWeekRecurrence.Tuesday;
            else if (dow == DayOfWeek.Wednesday)
                return eDayOfWeekRecurrence.Wednesday;
            else if (dow == DayOfWeek.Thursday)
                return eDayOfWeekRecurrence.Thursday;
            else if (dow == DayOfWeek.Friday)
                return eDayOfWeekRecurrence.Friday;
            else if (dow == DayOfWeek.Saturday)
                return eDayOfWeekRecurrence.Saturday;
            else
                return eDayOfWeekRecurrence.None;
        }

    }

}
