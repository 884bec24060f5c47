/*
 * Turns the scheduler's tasks, task groups and day groups into device command files and queues
 * each file for transfer, choosing XMODEM when the comms mode is serial and HTTP POST otherwise.
 * AddTaskFromTaskList and AddTasksFromTaskGroup fill one AlmaTask with command text.
 * GetMaximumAlmaCommandLength measures the longest ';'-separated segment of that text, and each
 * AddAll... method returns the largest value it saw. The task pass first empties the local
 * app-data scheduler folder and then writes length.len there, so it has to run before the group
 * and day passes, or their freshly written .grp and .day files would be cleared.
 * Helper_DeleteWithStatusWildcard removes matching device files over the comms link and waits for
 * the device's status lines. The remaining helpers look up tasks and groups by id, compare
 * DayEntry objects, and import or export the calendar as ICS.
 */
namespace RallaRex {
    using RallaRex.Helpers;
    using static RallaRex.Repository.RepoConfig;
    using System.Windows.Markup;
    using System;
    using System.Globalization;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using DevComponents.WpfSchedule;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media.Animation;
    using DevComponents.WpfSchedule.Model;

    
    /// <summary>
    /// SchedulerWindow
    /// </summary>
    public partial class SchedulerWindow : System.Windows.Window {

        /// <summary>
        /// Sends a wildcard delete for every device file ending in the given extension, then polls
        /// replies until the device reports SUCCESS. Returns true only on SUCCESS. Any unexpected
        /// line, read exception or 60 seconds without progress shows an alert and returns false.
        /// The info popup is closed on every exit path.
        /// </summary>
        public bool Helper_DeleteWithStatusWildcard(string extension) {

            // Holds the most recent line read inside the loop, so the alert on the unexpected-line
            // path can show exactly what the device sent.
            string ComPortResponse = "";

            // Delete previous version of alm, sys, cfg files
            MainWindowRef.MainWindow_SendCommand_NoReadReply("fs del_swc *" + extension);

            // Show popup window
            MainWindowRef.InfoPopupSubWindow = new InfoPopupWindow();
            // The popup is created anew on each call and stored in
            // MainWindowRef.InfoPopupSubWindow, the same reference that every return path closes;
            // hiding its buttons leaves the user no way to dismiss it while the wait runs.
            MainWindowRef.InfoPopupSubWindow.InfoWindow_HideButtons();
            MainWindowRef.InfoPopupSubWindow.label_Title.Content = "Delete Previous Configurations";
            // Show is non-modal, so execution continues straight into the waits and the reply loop
            // while the popup stays visible.
            MainWindowRef.InfoPopupSubWindow.Show();
            // This first message is replaced by each "Deleting" line the device reports in the
            // loop below.
            MainWindowRef.InfoPopupSubWindow.InfoWindow_PrintMessage("Updating scheduler files....");

            // Stop the updater
            MainWindowRef.StopUpdater();
            // Both updaters are stopped before the reply loop, and nothing in this method starts
            // them again, so whatever called it decides when they resume.
            MainWindowRef.StopLocalUpdater();

            // Handle UI events
            MainWindowHelper.Helper_UI_AllowUIToUpdate();

            // Wait a second to give the embedded system time to update the SD card
            MainWindowHelper.Helper_WaitForXMilliSeconds(1000, true, "Processing...");

            // Handle UI events
            MainWindowHelper.Helper_UI_AllowUIToUpdate();

            // Wait a second to give the embedded system time to update the SD card
            MainWindowHelper.Helper_WaitForXMilliSeconds(1000, true, "Processing...");

            // Handle UI events
            MainWindowHelper.Helper_UI_AllowUIToUpdate();

            // The loop ends on a SUCCESS line, an unrecognised line or a read exception. Empty,
            // "not found" and "File(s) deleted" lines are waited on for at most 60 seconds after
            // the last "Deleting" line; after that they take the unrecognised-line path.
            DateTime lastDeleting = DateTime.Now;
            // Trace: lines "Deleting a.alm", "", "File(s) deleted", then "SUCCESS" return true. If
            // only empty lines arrive, the 60-second window counts from the moment just before the
            // loop, so the first empty line read after 60 seconds reaches the else branch and
            // returns false. Every pass sleeps 100 ms before reading.
            while (true) {
                // Wait for delete file status to respond, loop until all files have been deleted
                MainWindowHelper.Helper_WaitForXMilliSeconds(100, true, "Processing...");
                try {
                    // Any exception thrown by this read, or by the popup calls that follow it, is
                    // caught below and ends the wait with false.
                    ComPortResponse = MainWindowRef.MainWindow_ReadComms_ReadLine();
                    // Contains matches anywhere in the line, and SUCCESS is tested first, so a
                    // line holding both SUCCESS and Deleting counts as success.
                    if (ComPortResponse.Contains("SUCCESS")) {
                        MainWindowRef.InfoPopupSubWindow.Close();
                        return true;
                    } else if (ComPortResponse.Contains("Deleting")) {
                        // Keep showing deleting file
                        lastDeleting = DateTime.Now;
                        // Each Deleting line also resets lastDeleting, so a long run of deletions
                        // keeps renewing the 60-second allowance for the quiet lines after it.
                        MainWindowRef.InfoPopupSubWindow.InfoWindow_PrintMessage(ComPortResponse);

                        // Handle UI events
                        MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    }
                    else if ((ComPortResponse.Contains("File(s) deleted") || ComPortResponse.Contains("not found") || ComPortResponse == "") && (DateTime.Now - lastDeleting).TotalSeconds < 60)
                    {
                        // Wait until this line has been cleared
                    }
                    else {
                        // The progress popup is closed before the modal alert opens, so only the
                        // alert remains on screen.
                        MainWindowRef.InfoPopupSubWindow.Close();
                        // Handle UI events
                        MainWindowHelper.Helper_UI_AllowUIToUpdate();
                        // The raw device line goes into the alert's detail text; a line with any
                        // text other than the recognised markers lands here immediately, without
                        // waiting out the 60 seconds.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error. Unexpected response during \"fs del_swc *\" command", "Error", PromptAlertWindowButtonEnum.Continue, "Comport response is: " + ComPortResponse);
                        return false;
                    }
                    // Handle UI events
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                }
                catch (Exception ex) {
                    // The catch handles the same cleanup as the unexpected-line path, but the
                    // detail text carries the exception message instead of a device line.
                    MainWindowRef.InfoPopupSubWindow.Close();
                    // Handle UI events
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();

                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error. \"fs del_swc *\" command failed", "Error", PromptAlertWindowButtonEnum.Continue, "Comport response is: " + ex.Message);
                    return false;
                }
            }
        }

        /*
        * Purpose: This method is responsible for populating the lengths list (and the .len file for the slave device), and adding all the TASK files
        *          to the program stack.
        * Parameters:
        *     ObservableCollection<SchedulerRepo_Task> LocalTask => The Tasks read in from the schedule.json file.
        *     ref List<string> lengths => A list of ALM command file lengths, used primarily in the .len file and for serialization by Global.
        * Returns: int of the maximum command length string present in all the Task strings.
        */
        private int AddAllTaskFilesToFileTransferList(ObservableCollection<SchedulerRepo_Task> LocalTask, ref List<string> lengths) {

            // Despite its name, this holds the largest segment length found across single tasks;
            // it stays 0 for an empty collection, and if an exception occurs it is returned with
            // the maximum reached so far.
            int taskGroupCharCount = 0;
            try {
                System.IO.StreamWriter lengthFileWriter;

                // Save the length of each task file in this file, we can then read this into a dictionary for faster execution by the panel.
                // Each command length card is held in a <FILE_NAME>=<CHARACTER_LENGTH> on each newline.
                // This file is an SD card appdata filepath e.g. UserAppData/scheduler/length.len.
                // The schedule settings file is a global file and will NOT be UUT (Unit Under Test) specific.
                if (Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath())) {
                    // Directory Exists.
                    // Delete all files from the Directory (clean up), whilst exempting the Day Light Saving file
                    DirectoryInfo di = new DirectoryInfo(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath());
                    EmptyDirectory_ExceptDaylightSavingsFiles(di);
                }

                // The folder path is joined to the file name by plain concatenation, so that path
                // must already end in a separator. The StreamWriter(string) constructor creates
                // the file or overwrites it, so length.len is rebuilt from scratch on every call.
                lengthFileWriter = new System.IO.StreamWriter(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + "length.len");

                /////
                // Populates the lengths list
                foreach (SchedulerRepo_Task task in LocalTask) {
                    // Each task gets a fresh AlmaTask, so command text from the previous iteration
                    // cannot carry over.
                    AlmaTask generatedtask = new AlmaTask();

                    // Generate each individual task from its components
                    this.AddTaskFromTaskList(LocalTask, task.Task_Name, generatedtask, DateTime.Now, false);
                    // The task name is used verbatim as the file name on both the local side and
                    // the device side.
                    string taskFileName = task.Task_Name + ".tsk";
                    // Example: the command "a=1;volume=-20" splits into segments of length 3 and
                    // 10, so taskCharCount is 10.
                    int taskCharCount = this.GetMaximumAlmaCommandLength(generatedtask.almaComand);
                    // Determine if its a large task than previous tasks
                    if (taskCharCount > taskGroupCharCount) {
                        taskGroupCharCount = taskCharCount;
                    }
                    // A task with empty command text still takes part in the maximum, contributing
                    // 0, but produces no file, no queue entry and no lengths line.
                    if (generatedtask.almaComand.Length > 0) {
                        // Write Task file
                        System.IO.File.WriteAllText(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + taskFileName, generatedtask.almaComand + "\r\n");

                        // The two queue calls take their paths in opposite order: XMODEM takes
                        // (local, device) and the HTTP call takes (device, local).
                        if (MainWindowRef.COMMSMODE == CommsModeEnum.SERIAL)  // XMODEM Update
                        {
                            MainWindowRef.Helper_FileSystem_XMODEM_AddFileIntoQueue(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + taskFileName, Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + taskFileName);
                        }
                        else  // Web File Update
                        {
                            Helper_NetworkCommsHandler.NetworkComms_HttpPOST_AddFileToQueue(Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + taskFileName, Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + taskFileName); // Use HTTP POST
                        }
                        // Used to hold a file name and its ALMA command character length (This is also used for serialization on the slave device).
                        lengths.Add(taskFileName + "=" + taskCharCount.ToString() + "\r\n");
                        // WriteLine supplies the line ending, whereas the lengths list entries
                        // carry an explicit "\r\n". A task named Morning with a longest segment of
                        // 12 becomes the line "Morning.tsk=12".
                        lengthFileWriter.WriteLine(taskFileName + "=" + taskCharCount.ToString());
                    }
                }
                // Files already written and queued stay in place if this method fails partway
                // through.
                lengthFileWriter.Close();
            }
            catch (Exception ex) {
                // A failure in any task stops the rest of the loop; the alert is shown and the
                // maximum collected so far is returned to the caller.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: AddAllTaskGroupFilesToFileTransferList. \nSpecific error: " + ex.Message.ToString(), "ERROR", PromptAlertWindowButtonEnum.Continue);
            }
            return taskGroupCharCount;
        }


        /*
        * Purpose: This method is responsible for populating the lengths list, and adding all the TSG files
        *          in the LocalTaskGroup to the program stack.
        * Parameters:
        *     ObservableCollection<SchedulerRepo_Task> LocalTask => The Tasks read in from the schedule.json file.
        *     ObservableCollection<SchedulerRepo_TaskGroup> LocalTaskGroup =>  The Task Groups read in from the schedule.json file.
        *     ref List<string> lengths => A list of ALM command file lengths, used primarily in the .len file and for serialization by Global.
        * Returns: int of the maximum command length string present in all the Task strings.
        */
        private int AddAllTaskGroupFilesToFileTransferList(ObservableCollection<SchedulerRepo_Task> LocalTask, ObservableCollection<SchedulerRepo_TaskGroup> LocalTaskGroup, ref List<string> lengths)
        {

            // This is the largest segment length seen across all groups, and 0 when LocalTaskGroup
            // is empty.
            int taskGroupCharCount = 0;
            try {
                System.Text.StringBuilder importContent = null;

                foreach (SchedulerRepo_TaskGroup taskGroup in LocalTaskGroup) {
                    string taskGroupFileName = taskGroup.TaskGroup_Name + ".grp";
                    // The builder is replaced for each group, so every .grp file holds exactly one
                    // line: that group's joined command text plus "\r\n".
                    importContent = new System.Text.StringBuilder();

                    AlmaTask generatedtask = new AlmaTask();

                    /////
                    // Generate each individual tsk files into the file taskGroup_Name.grp, where taskGroup_Name corresponds to each name in the SchedulerRepo_TaskGroup.json
                    AddTasksFromTaskGroup(LocalTaskGroup, LocalTask, taskGroup.TaskGroup_Name, generatedtask, DateTime.Now, false);
                    // The measurement is taken over the whole joined group text, so the longest
                    // single member command, or delay segment, decides the value.
                    int taskGroupCount = this.GetMaximumAlmaCommandLength(generatedtask.almaComand);
                    if (taskGroupCount > taskGroupCharCount) {
                        taskGroupCharCount = taskGroupCount;
                    }
                    // A group with no enabled, non-empty members still has empty command text
                    // here, so no file is written and nothing is queued.
                    if (generatedtask.almaComand.Length > 0) {
                        importContent.Append(generatedtask.almaComand + "\r\n");

                        // WriteAllText overwrites any .grp file left from an earlier run that has
                        // the same group name.
                        System.IO.File.WriteAllText(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + taskGroupFileName, importContent.ToString());

                        if (MainWindowRef.COMMSMODE == CommsModeEnum.SERIAL)  // XMODEM Update
                        {
                            MainWindowRef.Helper_FileSystem_XMODEM_AddFileIntoQueue(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + taskGroupFileName, Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + taskGroupFileName);
                        }
                        else  // Web File Update
                        {
                            Helper_NetworkCommsHandler.NetworkComms_HttpPOST_AddFileToQueue(Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + taskGroupFileName, Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + taskGroupFileName); // Use HTTP POST
                        }

                        // Group lengths go only into the caller's list; length.len is written and
                        // closed by the task pass and is not touched here.
                        lengths.Add(taskGroupFileName + "=" + taskGroupCount.ToString() + "\r\n");
                    }
                }
            }
            catch (Exception ex) {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: AddAllTaskGroupFilesToFileTransferList. \nSpecific error: " + ex.Message.ToString(), "ERROR", PromptAlertWindowButtonEnum.Continue);
            }

            return taskGroupCharCount;
        }

        /*
        * Purpose: This method is responsible for adding all the DAY files
        *          in the LocalDayGroup to the program stack.
        * Parameters:
        *     ObservableCollection<SchedulerRepo_Task> LocalTask => The Tasks read in from the schedule.json file.
        *     ObservableCollection<SchedulerRepo_TaskGroup> LocalTaskGroup =>  The Task Groups read in from the schedule.json file.
        *     ObservableCollection<SchedulerRepo_DayGroup> LocalDayGroup => The Day Groups read in from the schedule.json file.
        *     ref List<string> lengths => A list of ALM command file lengths, used primarily in the .len file and for serialization by Global.
        * Returns: int of the maximum command length string present in all the Task strings.
        */
        private int AddAllDayGroupFilesToFileTransferList(ObservableCollection<SchedulerRepo_Task> LocalTask, ObservableCollection<SchedulerRepo_TaskGroup> LocalTaskGroup, ObservableCollection<SchedulerRepo_DayGroup> LocalDayGroup, ref List<string> lengths)
        {

            // This is the largest segment length seen across all day entries; it is returned even
            // when the catch block runs.
            int taskGroupCharCount = 0;
            try {

                foreach (SchedulerRepo_DayGroup dayGroup in LocalDayGroup) {
                    System.Text.StringBuilder importContent = new System.Text.StringBuilder();
     
                    // The day group's own Tasks list is sorted in place by its element type's
                    // comparison, so the repository data keeps this order after the call, and the
                    // .day lines are written in this order.
                    dayGroup.Tasks.Sort();

                    foreach (SchedulerRepo_DayGroup_TaskProperties taskProperties in dayGroup.Tasks) {
                        /////
                        // Generate each individual day files.
                        if (taskProperties.Task_Name != null && taskProperties.Task_Name != "") {
                            // An entry with a task name is treated as a single task even when it
                            // also carries a group name; an entry with both names empty or null
                            // adds no line.
                            AlmaTask generatedtask = new AlmaTask();
                            // Passing true marks the generated task as "day", and the entry's
                            // start time is copied onto it.
                            this.AddTaskFromTaskList(LocalTask, taskProperties.Task_Name, generatedtask, taskProperties.Common_StartTime, true);
                            int CharCount = this.GetMaximumAlmaCommandLength(generatedtask.almaComand);
                            if (CharCount > taskGroupCharCount) {
                                taskGroupCharCount = CharCount;
                            }
                            if (generatedtask.almaComand.Length > 0) {
                                // The line has the form "HH:mm:ss,day,<command>"; for a 07:30
                                // start and command "a=1" this gives "07:30:00,day,a=1". The
                                // invariant culture keeps the time separators as ':' whatever the
                                // PC's locale is.
                                string StringToImport = taskProperties.Common_StartTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + ",day," + generatedtask.almaComand.ToString() + "\r\n";
                                importContent.Append(StringToImport);
                            }
                        }
                        else if (taskProperties.TaskGroup_Name != "" && taskProperties.TaskGroup_Name != null) {
                            AlmaTask generatedtask = new AlmaTask();
                            // A group entry is flattened into one joined command string, so a
                            // whole group takes up a single line in the .day file.
                            this.AddTasksFromTaskGroup(LocalTaskGroup, LocalTask, taskProperties.TaskGroup_Name, generatedtask, taskProperties.Common_StartTime, true);
                            int CharCount = this.GetMaximumAlmaCommandLength(generatedtask.almaComand);
                            if (CharCount > taskGroupCharCount) {
                                taskGroupCharCount = CharCount;
                            }
                            if (generatedtask.almaComand.Length > 0) {
                                string StringToImport = taskProperties.Common_StartTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + ",day," + generatedtask.almaComand.ToString() + "\r\n";
                                importContent.Append(StringToImport);
                            }
                        }
                    }

                    // A day group whose entries all produced empty text writes no .day file, and
                    // any file left from a previous run is not queued.
                    if (importContent.ToString().Length > 0) {
                        // The file is named after DayGroup_Name plus ".day" and is overwritten if
                        // it already exists.
                        System.IO.File.WriteAllText(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + dayGroup.DayGroup_Name + ".day", importContent.ToString());

                        if (MainWindowRef.COMMSMODE == CommsModeEnum.SERIAL)  // XMODEM Update
                        {
                            MainWindowRef.Helper_FileSystem_XMODEM_AddFileIntoQueue(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + dayGroup.DayGroup_Name + ".day", Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + dayGroup.DayGroup_Name + ".day");
                        }
                        else  // Web File Update
                        {
                            Helper_NetworkCommsHandler.NetworkComms_HttpPOST_AddFileToQueue(Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + dayGroup.DayGroup_Name + ".day", Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + dayGroup.DayGroup_Name + ".day"); // Use HTTP POST
                        }
                    }
                }
            }
            catch (Exception ex) {
                // An exception in one day group skips the remaining groups; files and queue
                // entries already made are kept.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: AddAllDayGroupFilesToFileTransferList. \nSpecific error: " + ex.Message.ToString(), "ERROR", PromptAlertWindowButtonEnum.Continue);
            }

            return taskGroupCharCount;
        }

        /// <summary>
        /// Builds one AlmaTask for each entry of every day group whose name matches, choosing the
        /// task or task-group path by Common_Type and looking the target up by Common_Name. Entries
        /// of any other type are skipped. The new tasks are appended to the list the caller passed
        /// in, and that same list is then sorted and returned, so entries already in it are sorted
        /// along with them.
        /// </summary>
        private List<AlmaTask> AddTasksFromDayGroup(ObservableCollection<SchedulerRepo_DayGroup> LocalDayGroup, ObservableCollection<SchedulerRepo_TaskGroup> LocalTaskGroup, ObservableCollection<SchedulerRepo_Task> LocalTask, string dayGroupName, List<AlmaTask> tasks) {
            foreach (SchedulerRepo_DayGroup dayGroup in LocalDayGroup) {
                if (dayGroup.DayGroup_Name == dayGroupName) {
                    // Loop all tasks in this day group
                    foreach (SchedulerRepo_DayGroup_TaskProperties dayGroupProperties in dayGroup.Tasks) {
                        if (dayGroupProperties.Common_Type == SchedulerRepo_TaskTypes.Task) {
                            AlmaTask generatedtask = new AlmaTask();
                            this.AddTaskFromTaskList(LocalTask, dayGroupProperties.Common_Name, generatedtask, dayGroupProperties.Common_StartTime, true);

                            tasks.Add(generatedtask);
                        }
                        else if (dayGroupProperties.Common_Type == SchedulerRepo_TaskTypes.TaskGroup) {
                            AlmaTask generatedtask = new AlmaTask();
                            this.AddTasksFromTaskGroup(LocalTaskGroup, LocalTask, dayGroupProperties.Common_Name, generatedtask, dayGroupProperties.Common_StartTime, true);

                            tasks.Add(generatedtask);
                        }
                    }
                }
            }
            // List.Sort uses AlmaTask's own comparison; a type with none would make Sort throw
            // InvalidOperationException.
            tasks.Sort();
            return tasks;
        }

        /// <summary>
        /// Joins the command text of the enabled members of the named group, in list order, into
        /// the supplied AlmaTask and returns that same object. Example: member A has delay 3 and
        /// "x=1", member B has delay 5 and "y=2", and the result is "delay=3;x=1;delay=5;y=2". If
        /// no group matches, the task is returned unchanged. An empty group sets the time and
        /// leaves the command and type empty.
        /// </summary>
        private AlmaTask AddTasksFromTaskGroup(ObservableCollection<SchedulerRepo_TaskGroup> LocalTaskGroup, ObservableCollection<SchedulerRepo_Task> LocalTask, string taskGroupName, AlmaTask task, DateTime time, bool day) {
            // Stays true until a member actually contributes text; a disabled, unknown or empty
            // first member does not use up the "first" slot.
            bool flag = true;
            foreach (SchedulerRepo_TaskGroup taskGroup in LocalTaskGroup) {
                if (taskGroup.TaskGroup_Name == taskGroupName) {
                    // This return leaves at the first matching empty group, so any later group
                    // sharing that name is never examined.
                    if (taskGroup.Tasks.Count == 0) {
                        task.time = time;
                        task.taskType = "";
                        task.almaComand = "";
                        return task;
                    }
                    // Loop all tasks in a taskgroup
                    foreach (SchedulerRepo_TaskGroup_TaskProperties taskGroupProperty in taskGroup.Tasks) {
                        // A disabled member is skipped whole, and its delay is dropped along with
                        // it.
                        if (taskGroupProperty.Enabled == true) {
                            if (flag) {
                                // Members are resolved by Task_Id, whereas the task pass matches
                                // by Task_Name.
                                SchedulerRepo_Task schedulerRepo_Task = this.GetTaskFromId(LocalTask, taskGroupProperty.Task_Id);
                                // Task_Action must equal one of these exact strings; any other
                                // action adds nothing and leaves flag unchanged.
                                if (schedulerRepo_Task.Task_Action == "Recall Global Presets") {
                                    if (schedulerRepo_Task.Task_ActionType_RecallPresets.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            // On the first member the delay is a prefix ending in
                                            // ';', for example a delay of 3 gives "delay=3;"
                                            // followed by the command text.
                                            task.almaComand = string.Format("delay={0};", taskGroupProperty.Delay) + schedulerRepo_Task.Task_ActionType_RecallPresets.Commands;
                                        }
                                        else {
                                            task.almaComand = schedulerRepo_Task.Task_ActionType_RecallPresets.Commands;
                                        }
                                        // Time and type are set only by the first contributing
                                        // member; later members only extend almaComand.
                                        flag = false;
                                        task.time = time;
                                        // The day argument only chooses the taskType label, "day"
                                        // or "task"; the command text is the same either way.
                                        if (day) {
                                            task.taskType = "day";
                                        }
                                        else {
                                            task.taskType = "task";
                                        }
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "Adjust Volume Level") {
                                    if (schedulerRepo_Task.Task_ActionType_AdjustVolume.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = string.Format("delay={0};", taskGroupProperty.Delay) + schedulerRepo_Task.Task_ActionType_AdjustVolume.Commands;
                                        }
                                        else {
                                            task.almaComand = schedulerRepo_Task.Task_ActionType_AdjustVolume.Commands;
                                        }
                                        flag = false;
                                        task.time = time;
                                        if (day) {
                                            task.taskType = "day";
                                        }
                                        else {
                                            task.taskType = "task";
                                        }
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "Mute/Unmute") {
                                    if (schedulerRepo_Task.Task_ActionType_MuteUnmute.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = string.Format("delay={0};", taskGroupProperty.Delay) + schedulerRepo_Task.Task_ActionType_MuteUnmute.Commands;
                                        }
                                        else {
                                            task.almaComand = schedulerRepo_Task.Task_ActionType_MuteUnmute.Commands;
                                        }
                                        flag = false;
                                        task.time = time;
                                        if (day) {
                                            task.taskType = "day";
                                        }
                                        else {
                                            task.taskType = "task";
                                        }
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "Tones") {
                                    if (schedulerRepo_Task.Task_ActionType_Tones.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = string.Format("delay={0};", taskGroupProperty.Delay) + schedulerRepo_Task.Task_ActionType_Tones.Commands;
                                        }
                                        else {
                                            task.almaComand = schedulerRepo_Task.Task_ActionType_Tones.Commands;
                                        }
                                        flag = false;
                                        task.time = time;
                                        if (day) {
                                            task.taskType = "day";
                                        }
                                        else {
                                            task.taskType = "task";
                                        }
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "Messages") {
                                    if (schedulerRepo_Task.Task_ActionType_Messages.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = string.Format("delay={0};", taskGroupProperty.Delay) + schedulerRepo_Task.Task_ActionType_Messages.Commands;
                                        }
                                        else {
                                            task.almaComand = schedulerRepo_Task.Task_ActionType_Messages.Commands;
                                        }
                                        flag = false;
                                        task.time = time;
                                        if (day) {
                                            task.taskType = "day";
                                        }
                                        else {
                                            task.taskType = "task";
                                        }
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "General Purpose Output (GPO) Pin") {
                                    if (schedulerRepo_Task.Task_ActionType_GPO.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = string.Format("delay={0};", taskGroupProperty.Delay) + schedulerRepo_Task.Task_ActionType_GPO.Commands;
                                        }
                                        else {
                                            task.almaComand = schedulerRepo_Task.Task_ActionType_GPO.Commands;
                                        }
                                        flag = false;
                                        task.time = time;
                                        if (day) {
                                            task.taskType = "day";
                                        }
                                        else {
                                            task.taskType = "task";
                                        }
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "Daylight Saving") {
                                    if (schedulerRepo_Task.Task_ActionType_DayLightSaving.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = string.Format("delay={0};", taskGroupProperty.Delay) + schedulerRepo_Task.Task_ActionType_DayLightSaving.Commands;
                                        }
                                        else {
                                            task.almaComand = schedulerRepo_Task.Task_ActionType_DayLightSaving.Commands;
                                        }
                                        flag = false;
                                        task.time = time;
                                        if (day) {
                                            task.taskType = "day";
                                        }
                                        else {
                                            task.taskType = "task";
                                        }
                                    }
                                }
                            }
                            else {
                                // Later members are appended: an optional ";delay=N" comes first,
                                // then ";" and the member's command text.
                                SchedulerRepo_Task schedulerRepo_Task = this.GetTaskFromId(LocalTask, taskGroupProperty.Task_Id);
                                if (schedulerRepo_Task.Task_Action == "Recall Global Presets") {
                                    if (schedulerRepo_Task.Task_ActionType_RecallPresets.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            // Here the delay segment has no trailing ';', because
                                            // the append on the next line supplies the separator,
                                            // giving "...;delay=5;y=2".
                                            task.almaComand = task.almaComand + ";" + string.Format("delay={0}", taskGroupProperty.Delay);
                                        }
                                        // Appending with "+" makes a new string each time, and the
                                        // result replaces almaComand.
                                        task.almaComand = task.almaComand + ";" + schedulerRepo_Task.Task_ActionType_RecallPresets.Commands;
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "Adjust Volume Level") {
                                    if (schedulerRepo_Task.Task_ActionType_AdjustVolume.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = task.almaComand + ";" + string.Format("delay={0}", taskGroupProperty.Delay);
                                        }
                                        task.almaComand = task.almaComand + ";" + schedulerRepo_Task.Task_ActionType_AdjustVolume.Commands;
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "Mute/Unmute") {
                                    if (schedulerRepo_Task.Task_ActionType_MuteUnmute.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = task.almaComand + ";" + string.Format("delay={0}", taskGroupProperty.Delay);
                                        }
                                        task.almaComand = task.almaComand + ";" + schedulerRepo_Task.Task_ActionType_MuteUnmute.Commands;
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "Tones") {
                                    if (schedulerRepo_Task.Task_ActionType_Tones.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = task.almaComand + ";" + string.Format("delay={0}", taskGroupProperty.Delay);
                                        }
                                        task.almaComand = task.almaComand + ";" + schedulerRepo_Task.Task_ActionType_Tones.Commands;
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "Messages") {
                                    if (schedulerRepo_Task.Task_ActionType_Messages.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = task.almaComand + ";" + string.Format("delay={0}", taskGroupProperty.Delay);
                                        }
                                        task.almaComand = task.almaComand + ";" + schedulerRepo_Task.Task_ActionType_Messages.Commands;
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "General Purpose Output (GPO) Pin") {
                                    if (schedulerRepo_Task.Task_ActionType_GPO.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = task.almaComand + ";" + string.Format("delay={0}", taskGroupProperty.Delay);
                                        }
                                        task.almaComand = task.almaComand + ";" + schedulerRepo_Task.Task_ActionType_GPO.Commands;
                                    }
                                }
                                else if (schedulerRepo_Task.Task_Action == "Daylight Saving") {
                                    if (schedulerRepo_Task.Task_ActionType_DayLightSaving.Commands.Length > 0) {
                                        if (taskGroupProperty.Delay > 0) {
                                            task.almaComand = task.almaComand + ";" + string.Format("delay={0}", taskGroupProperty.Delay);
                                        }
                                        task.almaComand = task.almaComand + ";" + schedulerRepo_Task.Task_ActionType_DayLightSaving.Commands;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return task;
        }

        /// <summary>
        /// Copies the command text of the matching task's action into almaTask, then sets its time
        /// and its type label. Every task with that name is applied in turn, so the last one wins.
        /// A matching task with an unrecognised action still gets time and type but keeps its
        /// previous command. If nothing matches, the object comes back untouched.
        /// </summary>
        private AlmaTask AddTaskFromTaskList(ObservableCollection<SchedulerRepo_Task> LocalTask, string taskName, AlmaTask almaTask, DateTime time, bool day) {
            // Loop to find matching task
            foreach (SchedulerRepo_Task task in LocalTask) {
                if (task.Task_Name == taskName) {
                    if (task.Task_Action == "Recall Global Presets") {
                        almaTask.almaComand = task.Task_ActionType_RecallPresets.Commands;
                    }
                    else if (task.Task_Action == "Adjust Volume Level") {
                        almaTask.almaComand = task.Task_ActionType_AdjustVolume.Commands;
                    }
                    else if (task.Task_Action == "Mute/Unmute") {
                        almaTask.almaComand = task.Task_ActionType_MuteUnmute.Commands;
                    }
                    else if (task.Task_Action == "Tones") {
                        almaTask.almaComand = task.Task_ActionType_Tones.Commands;
                    }
                    else if (task.Task_Action == "Messages") {
                        almaTask.almaComand = task.Task_ActionType_Messages.Commands;
                    }
                    else if (task.Task_Action == "General Purpose Output (GPO) Pin") {
                        almaTask.almaComand = task.Task_ActionType_GPO.Commands;
                    }
                    else if (task.Task_Action == "Daylight Saving") {
                        almaTask.almaComand = task.Task_ActionType_DayLightSaving.Commands;
                    }
                    // The time is set for any task whose name matches, whether or not its action
                    // was recognised.
                    almaTask.time = time;
                    if (day) {
                        almaTask.taskType = "day";
                    }
                    else {
                        almaTask.taskType = "task";
                    }
                }
            }
            return almaTask;
        }

        /// <summary>
        /// Linear search that returns the first task with this id, or null when none has it.
        /// </summary>
        private SchedulerRepo_Task GetTaskFromId(ObservableCollection<SchedulerRepo_Task> tasks, long id) {
            foreach (SchedulerRepo_Task task in tasks) {
                if (task.Task_Id == id) {
                    return task;
                }
            }
            return null;
        }

        /// <summary>
        /// Same linear first-match search as GetTaskFromId, applied to task groups.
        /// </summary>
        private SchedulerRepo_TaskGroup GetTaskGroupFromId(ObservableCollection<SchedulerRepo_TaskGroup> groups, long id) {
            foreach (SchedulerRepo_TaskGroup group in groups) {
                if (group.TaskGroup_Id == id) {
                    return group;
                }
            }
            return null;
        }

        /// <summary>
        /// Two days count as equal only when they have the same number of entries and each pair at
        /// the same index matches in FileName, Type and time of day; the date part is ignored, so
        /// entries at 08:00 on different dates are equal. The same entries in a different order
        /// count as different.
        /// </summary>
        private bool AreDaysTheSame(DayEntry ud, DayEntry de) {
            if (de.LineEntries.Count != ud.LineEntries.Count) {
                return false;
            }
            int ComparisonCount = ud.LineEntries.Count;
            for (int i = 0; i < ComparisonCount; i++) {
                if (ud.LineEntries[i].FileName != de.LineEntries[i].FileName) {
                    return false;
                }
                if (ud.LineEntries[i].Type != de.LineEntries[i].Type) {
                    return false;
                }
                if (ud.LineEntries[i].StartTime.TimeOfDay != de.LineEntries[i].StartTime.TimeOfDay) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the first entry in list order whose DayNumber is 0, or null when every entry has
        /// a non-zero number or the list is empty.
        /// </summary>
        private DayEntry GetUnprocessedDay(List<DayEntry> days) {
            foreach (DayEntry day in days) {
                if (day.DayNumber == 0) {
                    return day;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the length of the longest ';'-separated segment. Example: "abc;de;" splits into
        /// "abc", "de" and "", so the result is 3. Null and empty input both give 0.
        /// </summary>
        private int GetMaximumAlmaCommandLength(string cmd) {
            if (cmd == null) { return 0; }
            if (cmd == "") { return 0; }
            // Without a ';' the whole string counts as one segment, which is what Split would also
            // give.
            if (cmd.Contains(";")) {
                string[] cmdSplit = cmd.Split(';');
                int max = 0;
                foreach (string x in cmdSplit)
                {
                    if (x.Length > max)
                    {
                        max = x.Length;
                    }
                }
                return max;
            }
            else {
                return cmd.Length;
            }
        }

        public void Button_ImportICS_Clicked(object sender, EventArgs e) {
            // The view is rebound to calendarModelBinding before the importer is created, so the
            // imported items land in that model.
            this.calendarView.CalendarModel = this.calendarModelBinding;
            DevComponents.WpfSchedule.Model.Serialization.IcsImporter ics = new DevComponents.WpfSchedule.Model.Serialization.IcsImporter(this.calendarView.CalendarModel);
            // The two flags are combined with OR so that both alarms and events are imported.
            ics.IncludeComponent = DevComponents.WpfSchedule.Model.Serialization.IcsImporter.IcsComponent.Alarm | DevComponents.WpfSchedule.Model.Serialization.IcsImporter.IcsComponent.Event;
            // The relative path "import.ics" is resolved against the process's current working
            // directory; no file dialog is shown.
            ics.Import("import.ics");
        }

        public void Button_ExportICS_Clicked(object sender, EventArgs e) {
            DevComponents.WpfSchedule.Model.Serialization.IcsExporter ics = new DevComponents.WpfSchedule.Model.Serialization.IcsExporter(this.calendarView.CalendarModel);
            // The export is always written to "calendar.ics" in the working directory before the
            // dialog opens, so cancelling still leaves that file behind.
            ics.Export("calendar.ics");
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.Filter = "iCalendar Files(*.ics)|*.ics|All(*.*)|*";
            // This only pre-fills the file name; the .ics extension comes from the selected
            // filter.
            dialog.FileName = "ZONEMIX_Scheduler";
            // ShowDialog returns a nullable bool, and GetValueOrDefault turns a null result into
            // false, the same as cancel.
            if (dialog.ShowDialog().GetValueOrDefault()) {
                // The third argument, true, lets the copy overwrite an existing file at the chosen
                // path.
                global::System.IO.File.Copy("calendar.ics", dialog.FileName, true);
            }
        }
    }
}
