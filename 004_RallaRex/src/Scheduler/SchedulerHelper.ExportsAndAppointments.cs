/*
 * Saves the scheduler's task groups, day groups and day schedules from the main window's
 * SchedulerRepo as JSON files. It then bundles them with the scheduler configuration and task list
 * files into one zip archive, reporting the outcome as an empty string or an "ERROR:" text. The
 * other helpers work on the calendar appointments shown in SchedulerSubWindow, whose Tag is a
 * SchedulerRepo_Schedule_TagData that the parse helper builds from JSON. The update helpers use
 * the tag's TaskActionType and ids to find the matching task, task group or day group through the
 * index helpers, then copy its name (and for day groups its colour) onto the appointment. All
 * shared state is reached through Application.Current.MainWindow cast to MainWindow, so these
 * calls expect that window to exist and must run on the WPF UI thread.
 */
using DevComponents.WpfSchedule;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Scheduler
{
    static partial class SchedulerHelper
    {

        #region *** GENERIC HELPER ***


        /// <summary>
        /// Writes SchedulerRepo.TaskGroup to the task group list file, replacing any earlier copy.
        /// The list is serialised with Newtonsoft and wrapped as the value of a "TaskGroupList"
        /// key, so the file holds one object, e.g. {"TaskGroupList":[...]}. A failure while
        /// deleting the old file is logged to the console and returns false, which makes
        /// Export_SchedulerUIConfigurationToZipFile stop with its error text.
        /// </summary>
        private static Boolean Export_SchedulerTaskGroupListToJSONFile()
        {
            try
            {
                // Delete Setting JOSON File first.
                try
                {
                    if (File.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskGroupListFileName()))
                    {
                        File.Delete(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskGroupListFileName()); // Delete existing file first
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Something wrong during deleting the SchedulerTaskGroupList.json. Error was: " + e.Message.ToString());
                    return false;
                }

                // Create new JSON File 
                using (StreamWriter file = new StreamWriter(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskGroupListFileName()))
                {
                    // The collection is read from the live SchedulerRepo on the main window, so
                    // the file reflects whatever task groups are in memory at the moment of the
                    // call.
                    string formattedString = JsonConvert.SerializeObject(((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup);
                    // Only the array comes from the serialiser; the surrounding object and its key
                    // are added by hand here, so changing the key changes the layout of the saved
                    // file.
                    file.Write("{\"TaskGroupList\":" + formattedString + "}");
                    file.Close();
                }
            }
            catch (Exception e)
            {
                // Errors in opening the file, serialising or writing are shown to the user in a
                // popup rather than rethrown.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }

            return true;
        }

        /// <summary>
        /// Same steps as the task group export, for SchedulerRepo.DayGroup, with the array wrapped
        /// under a "DayGroupList" key, e.g. {"DayGroupList":[...]}.
        /// </summary>
        private static Boolean Export_SchedulerDayGroupListToJSONFile()
        {
            try
            {
                // Delete Setting JOSON File first.
                try
                {
                    if (File.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayGroupListFileName()))
                    {
                        File.Delete(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayGroupListFileName()); // Delete existing file first
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Something wrong during deleting the SchedulerDayGroupList.json. Error was: " + e.Message.ToString());
                    return false;
                }

                // Create new JSON File 
                using (StreamWriter file = new StreamWriter(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayGroupListFileName()))
                {
                    string formattedString = JsonConvert.SerializeObject(((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup);
                    file.Write("{\"DayGroupList\":" + formattedString + "}");
                    file.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }

            return true;
        }

        /// <summary>
        /// Same steps again for SchedulerRepo.DaySchedule, with the array wrapped under a
        /// "DayScheduleList" key.
        /// </summary>
        private static Boolean Export_SchedulerDayScheduleListToJSONFile()
        {
            try
            {
                // Delete Setting JOSON File first.
                try
                {
                    if (File.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayScheduleListFileName()))
                    {
                        File.Delete(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayScheduleListFileName()); // Delete existing file first
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Something wrong during deleting the SchedulerDayScheduleList.json. Error was: " + e.Message.ToString());
                    return false;
                }

                // Create new JSON File 
                using (StreamWriter file = new StreamWriter(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayScheduleListFileName()))
                {
                    string formattedString = JsonConvert.SerializeObject(((MainWindow)Application.Current.MainWindow).SchedulerRepo.DaySchedule);
                    file.Write("{\"DayScheduleList\":" + formattedString + "}");
                    file.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }

            return true;
        }

        /// <summary>
        /// Builds the scheduler configuration archive in five export steps, followed by checks and
        /// zipping. It returns string.Empty on success; every failure returns a text beginning with
        /// "ERROR:", and some of those paths also show a popup, so callers can test the result
        /// against an empty string.
        /// </summary>
        public static string Export_SchedulerUIConfigurationToZipFile()
        {
            try
            {
                // Export Scheduler setting to JSON
                if(!Export_SchedulerConfigurationToJSONFile())
                {
                    return "ERROR: Failed to export scheduler configuration file.";
                }

                // Export Scheduler task list to JSON
                if (!Export_SchedulerTaskListToJSONFile())
                {
                    return "ERROR: Failed to export scheduler task list configuration file.";
                }

                // Export Scheduler task group list to JSON
                if (!Export_SchedulerTaskGroupListToJSONFile())
                {
                    return "ERROR: Failed to export scheduler task group list configuration file.";
                }

                // Export Scheduler day group list to JSON
                if (!Export_SchedulerDayGroupListToJSONFile())
                {
                    return "ERROR: Failed to export scheduler day group list configuration file.";
                }

                // Export Scheduler day schedule list to JSON
                if (!Export_SchedulerDayScheduleListToJSONFile())
                {
                    return "ERROR: Failed to export scheduler day schedule list configuration file.";
                }

                // Ensure Scheduler UI configuration folder exists
                if (!Directory.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderName()))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Scheduler UI configuration directory could not be found. Please restart the application again if this happens.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Scheduler UI configuration directory does not exist.";
                }

                // All five JSON files must be present before zipping; any one missing ends with a
                // popup and an error text instead of an archive with entries left out.
                if (!File.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerConfigurationFileName()) ||
                    !File.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskListFileName()) ||
                    !File.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskGroupListFileName()) ||
                    !File.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayGroupListFileName()) ||
                    !File.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayScheduleListFileName()) )
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Scheduler UI configuration file could not be found. Please restart the application again if this happens.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Scheduler UI configuration files does not exist.";
                }

                // Ensure User file doesn't exist
                if (File.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName()))
                {
                    File.Delete(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName());
                }

                // Ensure directory is valid
                if (Directory.GetFiles(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderName()).Length != 0)
                {
                    // The archive takes every entry in the folder, not just the five files checked
                    // above, stored with names relative to that folder.
                    ZipFile.CreateFromDirectory(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderName(), Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName()); // This creates the zip file
                }
            }
            catch (Exception e)
            {
                // Exceptions from deleting the old archive or from zipping land here, show their
                // message in a popup and return an error text.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot ZIP the Scheduler configuration. Please try again.\nError is: " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                return "ERROR: Scheduler UI configuration directory does not exist.";
            }

            return string.Empty;
        }

        /// <summary>
        /// Joins firmware commands into one string separated by semicolons, with no trailing
        /// separator. For ["A","B","C"] the loop gives "A", then "A;B", then "A;B;C". A null or
        /// empty list gives an empty string, and a single item is returned unchanged. Items are not
        /// checked, so an empty item or one that already contains ';' passes through as is, e.g.
        /// ["A","","B"] gives "A;;B".
        /// </summary>
        public static string Helper_FormatCommandsForFirmware(List<String> commandList)
        {
            string formattedString = String.Empty;

            // This guard means neither branch runs for a null or empty list, leaving the
            // String.Empty set above as the result.
            if ((commandList != null) && (commandList.Count > 0))
            {
                if(commandList.Count == 1)
                {
                    formattedString = commandList[0];
                }
                else
                {
                    for(int i = 0; i < commandList.Count; i++)
                    {
                        if(i == 0)
                        {
                            formattedString = commandList[0];
                        }
                        else
                        {
                            formattedString = formattedString + ";" + commandList[i];
                        }
                    }
                }
            }

            // The joined string is logged to the console before it is returned, including when it
            // is empty.
            Console.WriteLine("Helper_FormatCommandsForFirmware: " + formattedString);

            return formattedString;
        }

        /// <summary>
        /// Builds a SchedulerRepo_Schedule_TagData from a JSON object string, reading eight
        /// properties by exact, case-sensitive name. Each property is optional: a missing one, or
        /// one whose value has the wrong JSON kind or does not fit the target type, is logged and
        /// leaves that field at the value the constructor gave it. If the text is not valid JSON,
        /// the remaining lookups are skipped and the object is returned with whatever fields were
        /// set so far.
        /// </summary>
        public static SchedulerRepo_Schedule_TagData Helper_ConvertScheduleTagDataStringToObject(string tagDataString)
        {
            SchedulerRepo_Schedule_TagData obj = new SchedulerRepo_Schedule_TagData();

            try
            {
                // JsonDocument.Parse throws JsonException on malformed text, which the outer catch
                // turns into a single log line.
                JsonDocument doc = JsonDocument.Parse(tagDataString);
                // One JsonElement is reused for every lookup; each TryGetProperty call overwrites
                // it.
                JsonElement prob;

                if (doc.RootElement.TryGetProperty("TaskAction_Id", out prob))
                {
                    try
                    {
                        // GetInt64 throws when the value is not a JSON number or not a whole
                        // number in range, e.g. "5" given as a string, or 1.5; that lands in the
                        // catch below.
                        obj.TaskAction_Id = prob.GetInt64();
                    }
                    catch
                    {
                        Console.WriteLine("Scheduler Tag Data Parse error, TaskAction_Id not found, use default value.");
                    }
                }
                else
                {
                    Console.WriteLine("Error in retrieving TaskAction_Id JSON element");
                }

                if (doc.RootElement.TryGetProperty("ColorHex", out prob))
                {
                    try
                    {
                        // GetString returns null for a JSON null and throws for numbers, booleans,
                        // objects or arrays.
                        obj.ColorHex = prob.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Scheduler Tag Data Parse error, ColorHex not found, use default value.");
                    }
                }
                else
                {
                    Console.WriteLine("Error in retrieving ColorHex JSON element");
                }

                if (doc.RootElement.TryGetProperty("ColorString", out prob))
                {
                    try
                    {
                        obj.ColorString = prob.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Scheduler Tag Data Parse error, ColorString not found, use default value.");
                    }
                }
                else
                {
                    Console.WriteLine("Error in retrieving ColorString JSON element");
                }

                if (doc.RootElement.TryGetProperty("DaySchedule_Id", out prob))
                {
                    try
                    {
                        obj.DaySchedule_Id = prob.GetInt64();
                    }
                    catch
                    {
                        Console.WriteLine("Scheduler Tag Data Parse error, DaySchedule_Id not found, use default value.");
                    }
                }
                else
                {
                    Console.WriteLine("Error in retrieving DaySchedule_Id JSON element");
                }

                if (doc.RootElement.TryGetProperty("DaySchedule_WeekNumber", out prob))
                {
                    try
                    {
                        // GetInt32 also rejects numbers outside the int range, such as 3000000000,
                        // leaving the default week number.
                        obj.DaySchedule_WeekNumber = prob.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Scheduler Tag Data Parse error, DaySchedule_WeekNumber not found, use default value.");
                    }
                }
                else
                {
                    Console.WriteLine("Error in retrieving DaySchedule_WeekNumber JSON element");
                }

                if (doc.RootElement.TryGetProperty("DaySchedule_Day", out prob))
                {
                    try
                    {
                        // The cast accepts any int, including values that name no DayEnum member,
                        // so for example 99 is stored as it is.
                        obj.DaySchedule_Day = (DayEnum)prob.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Scheduler Tag Data Parse error, DaySchedule_Day not found, use default value.");
                    }
                }
                else
                {
                    Console.WriteLine("Error in retrieving DaySchedule_Day JSON element");
                }

                if (doc.RootElement.TryGetProperty("TaskActionType", out prob))
                {
                    try
                    {
                        // As with the day, the cast does not check the number against the members
                        // of SchedulerRepo_TaskTypes.
                        obj.TaskActionType = (SchedulerRepo_TaskTypes)prob.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Scheduler Tag Data Parse error, TaskActionType not found, use default value.");
                    }
                }
                else
                {
                    Console.WriteLine("Error in retrieving TaskActionType JSON element");
                }

                if (doc.RootElement.TryGetProperty("Alternate_DayGroup_Id", out prob))
                {
                    try
                    {
                        // Helper_UpdateDayGroupsInTheAppointments treats a value of 0 in this
                        // field as the legacy case and looks the day group up another way.
                        obj.Alternate_DayGroup_Id = prob.GetInt64();
                    }
                    catch
                    {
                        Console.WriteLine("Scheduler Tag Data Parse error, Alternate_DayGroup_Id not found, use default value.");
                    }
                }
                else
                {
                    Console.WriteLine("Error in retrieving Alternate_DayGroup_Id JSON element");
                }
            }
            catch
            {
                Console.WriteLine("Cannot parse Tag data, string to be parsed is: " + tagDataString.ToString());
            }

            return obj;
        }

        /// <summary>
        /// Removes every calendar appointment whose tag carries the given DaySchedule_Id. After
        /// each removal the scan restarts from index 0, because RemoveAt shifts later items down
        /// and changes Count. With matches at indexes 2 and 5, the first pass removes index 2, the
        /// next pass finds the old item 5 at index 4, and a final pass with no match ends the loop.
        /// </summary>
        public static void Helper_DeleteAllAppointmentsByDayScheduleId(long daySchedule_ID)
        {
            try
            {
                bool removed = true;

                while (removed)
                {
                    removed = false;

                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments.Count; i++)
                    {
                        // The cast expects every appointment's Tag to be a
                        // SchedulerRepo_Schedule_TagData; any exception ends the deletion where it
                        // stands and shows the popup below, leaving earlier removals in place.
                        if (((SchedulerRepo_Schedule_TagData)((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].Tag).DaySchedule_Id == daySchedule_ID)
                        {
                            ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments.RemoveAt(i);
                            removed = true;
                            // Leaving the for loop right after a removal keeps i from stepping
                            // over the item that has just shifted into the removed slot.
                            break;
                        }
                    }
                }
            }
            catch
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to delete all appointments by day schedule ID", "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// Refreshes the display fields of appointments whose tag type is Task. The task is found
        /// by the tag's TaskAction_Id, the type text becomes "Task", the task name is copied, and
        /// the task group and day names are cleared. Appointments of other types are not touched.
        /// </summary>
        public static void Helper_UpdateTasksInTheAppointments()
        {
            // Update the tasks assigned to the appointments
            for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments.Count; i++)
            {
                SchedulerRepo_Schedule_TagData tag = (SchedulerRepo_Schedule_TagData)((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].Tag;

                if (tag.TaskActionType == SchedulerRepo_TaskTypes.Task)
                {
                    int taskIndex = Helper_GetTaskIndexFromTag(tag);

                    // The first appointment whose task id is no longer in SchedulerRepo.Task shows
                    // a popup naming its subject and start time and ends the whole pass, so
                    // appointments after it are not refreshed in this call.
                    if (taskIndex == -1)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot find assigned task index for appointment " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].Subject + " at " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].StartTime.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        return;
                    }
                    else
                    {
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoType = "Task";
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoTaskName = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task[taskIndex].Task_Name;
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoTaskGroupName = "";
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoDayName = "";
                        // Logged after the assignments, so the line shows the new type and task
                        // name.
                        Console.WriteLine("UPDATED: " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].Subject + " to Type: " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoType + " : " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoTaskName);
                    }
                }
            }
        }

        /// <summary>
        /// Same pass for TaskGroup-type appointments: here the tag's TaskAction_Id holds a task
        /// group id, and the task group name is copied while the task and day names are cleared.
        /// </summary>
        public static void Helper_UpdateTaskGroupsInTheAppointments()
        {
            // Update the task group assigned to the appointments
            for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments.Count; i++)
            {
                SchedulerRepo_Schedule_TagData tag = (SchedulerRepo_Schedule_TagData)((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].Tag;

                if (tag.TaskActionType == SchedulerRepo_TaskTypes.TaskGroup)
                {
                    int taskGroupIndex = Helper_GetTaskGroupIndexFromTag(tag);

                    if (taskGroupIndex == -1)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot find assigned task group index for appointment " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].Subject + " at " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].StartTime.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        // As with tasks, the first appointment whose task group is missing shows a
                        // popup and ends the pass.
                        return;
                    }
                    else
                    {
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoType = "TaskGroup";
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoTaskName = "";
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoTaskGroupName = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[taskGroupIndex].TaskGroup_Name;
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoDayName = "";
                        Console.WriteLine("UPDATED: " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].Subject + " to Type: " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoType + " : " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoTaskGroupName);
                    }
                }
            }
        }

        /// <summary>
        /// For DayGroup-type appointments this sets the display fields and also overwrites Subject
        /// with the day group's name and CategoryColor with its DayGroup_ColorHEX. Running it after
        /// a day group is renamed or recoloured therefore carries the change onto every appointment
        /// that refers to that group.
        /// </summary>
        public static void Helper_UpdateDayGroupsInTheAppointments()
        {
            // Update the day groups assigned to the appointments
            for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments.Count; i++)
            {
                SchedulerRepo_Schedule_TagData tag = (SchedulerRepo_Schedule_TagData)((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].Tag;

                if (tag.TaskActionType == SchedulerRepo_TaskTypes.DayGroup)
                {
                    int dayGroupIndex = 0;

                    // A zero Alternate_DayGroup_Id selects the lookup through
                    // Helper_GetDayGroupIndexFromTag; any other value is used directly as the day
                    // group id.
                    if(tag.Alternate_DayGroup_Id == 0)  // Legacy, retained for backward compatibility
                    {
                        dayGroupIndex = Helper_GetDayGroupIndexFromTag(tag);
                    }
                    else
                    {
                        dayGroupIndex = Helper_GetDayGroupIndexFromDayGroupId(tag.Alternate_DayGroup_Id);
                    }

                    if (dayGroupIndex == -1)
                    {
                        break;                        
                    }
                    else
                    {
                        // Both log lines run before the assignments below, so each shows the old
                        // subject or colour followed by the new one.
                        Console.WriteLine("UPDATED: " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].Subject + " -> " + ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[dayGroupIndex].DayGroup_Name);
                        Console.WriteLine("UPDATED: " + ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].CategoryColor + " -> " + ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[dayGroupIndex].DayGroup_ColorHEX);
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoType = "Day Schedule";
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoTaskName = "";
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoTaskGroupName = "";
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].AlbeNoDayName = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[dayGroupIndex].DayGroup_Name;
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].Subject = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[dayGroupIndex].DayGroup_Name;
                        ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments[i].CategoryColor = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[dayGroupIndex].DayGroup_ColorHEX;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search of SchedulerRepo.Task for the first entry whose Task_Id equals the tag's
        /// TaskAction_Id; returns its index or -1. When ids repeat, the first match wins. The tag's
        /// type is not checked here, so callers check TaskActionType before using the result.
        /// </summary>
        public static int Helper_GetTaskIndexFromTag(SchedulerRepo_Schedule_TagData tag)
        {
            for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task.Count; i++)
            {
                if (tag.TaskAction_Id == ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task[i].Task_Id)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Same search over SchedulerRepo.TaskGroup, comparing TaskGroup_Id with the same
        /// TaskAction_Id field, so what that id refers to depends on the tag's TaskActionType.
        /// </summary>
        public static int Helper_GetTaskGroupIndexFromTag(SchedulerRepo_Schedule_TagData tag)
        {
            for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count; i++)
            {
                if (tag.TaskAction_Id == ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[i].TaskGroup_Id)
                {
                    return i;
                }
            }

            return -1;
        }

        #endregion


    }
}
