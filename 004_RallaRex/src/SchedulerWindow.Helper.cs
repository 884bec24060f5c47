/*
 * Turns the calendar shown in the scheduler window into the files the device scheduler reads and,
 * when connected, uploads them. Helper_SaveScheduleToFirmware exports the calendar model to
 * calendar.ics, parses it back, expands recurring events into single dated SchedulerEvent items
 * and flattens them into text lines. The lines are grouped by date, identical days share one
 * numbered .day file, and schedule.txt maps each date to its day file. Files are written to the
 * local firmware configuration folder and added to the transfer queue of the current communication
 * mode. When online, the device scheduler is stopped before the upload and switched back on
 * afterwards only if it was on at the start. Every failure returns a string starting with ERROR,
 * and success returns an empty string.
 */
using EWSoftware.PDI;
using EWSoftware.PDI.Objects;
using EWSoftware.PDI.Parser;
using EWSoftware.PDI.Properties;
using System;
using System.Windows;
using System.IO;
using System.Collections.Generic;
using DevComponents.WpfSchedule.Model.Serialization;
using Newtonsoft.Json;
using System.Linq;
using System.Collections.ObjectModel;
using RallaRex;
using RallaRex.Repository;
using RallaRex.Helpers;
using System.Dynamic;
using System.Windows.Input;
using static RallaRex.Repository.RepoConfig;
using static RallaRex.Scheduler.SchedulerHelper;
using System.Windows.Documents;
using static DevComponents.WpfSchedule.Model.Serialization.PersistCalendarView;
using Microsoft.Win32;
using System.Windows.Automation.Peers;
using System.Windows.Documents.Serialization;
using NLog.Targets;
using System.Text;
using System.Globalization;
using System.Drawing;
using Cursors = System.Windows.Input.Cursors;
using DataFormats = System.Windows.Forms.DataFormats;
using DragEventArgs = System.Windows.DragEventArgs;
using DragDropEffects = System.Windows.DragDropEffects;
using MessageBox = System.Windows.MessageBox;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using Point = System.Windows.Point;

namespace RallaRex
{
    public partial class SchedulerWindow : Window
    {
        /// <summary>
        /// This function is in charge of saving the scheduler configuration to the Scheduler folder, start execution
        /// and (re)start the scheduler on the device
        /// </summary>
        /// <returns>returns an empty string if successful, else returns an error message</returns>
        public string Helper_SaveScheduleToFirmware()
        {
            // Everything runs inside one outer try, so any exception that no inner stage catches
            // (file writes, deletes, uploads) ends in the catch at the bottom with a generic ERROR
            // message.
            try
            {
                // define a list that collects the entries of the length.len file
                List<string> taskGroupItems = new List<string>();

                // define some variables
                string s = string.Empty;
                // dummyCount keeps the largest of the three counts returned by the
                // Add...FilesToFileTransferList calls and becomes the value of the scheduler= line
                // in length.len.
                int dummyCount = 0;
                int fileCount;

                // While recurrences are expanded, true means the current instance falls on an
                // exception date and must be skipped; it is reset to false after each instance is
                // checked.
                bool haveFoundDayEntry = true;

                // Read before anything is changed, because the device scheduler is switched off
                // further down and this value decides whether it is switched back on at the end.
                bool savedSchedulerStatus = RepoHandler_Get.RepoGet_device_scheduler_enable();

                // The exporter writes the live calendar model to an ICS file and the parser reads
                // that same file back, so both steps must use the same path.
                IcsExporter icsExporter = new IcsExporter(calendarView.CalendarModel);
                VCalendarParser calendarParser = new VCalendarParser();

                // These are the live repository collections; they are handed to the helper methods
                // that turn task, task group and day group names into commands and files.
                ObservableCollection<SchedulerRepo_Task> tasks = MainWindowRef.SchedulerRepo.Task;
                ObservableCollection<SchedulerRepo_TaskGroup> taskGroups = MainWindowRef.SchedulerRepo.TaskGroup;
                ObservableCollection<SchedulerRepo_DayGroup> dayGroups = MainWindowRef.SchedulerRepo.DayGroup;
                // Holds one entry per concrete occurrence: a single event gives one item, and a
                // recurring one gives one item per instance up to endDate.
                List<SchedulerEvent> schedulerEvents = new List<SchedulerEvent>();

                // adds a file to the transfer queue of the current communication mode
                void QueueSchedulerFile(string localFilePath, string firmwareFilePath)
                {
                    // The argument order differs between the two queues: the XMODEM queue takes
                    // the local path first, while the HTTP POST queue takes the firmware path
                    // first.
                    if (MainWindowRef.COMMSMODE == CommsModeEnum.SERIAL)
                        MainWindowRef.Helper_FileSystem_XMODEM_AddFileIntoQueue(localFilePath, firmwareFilePath);
                    else
                        Helper_NetworkCommsHandler.NetworkComms_HttpPOST_AddFileToQueue(firmwareFilePath, localFilePath);
                }

                // creates the scheduler event matching the type of the calendar event
                void AddSchedulerEvent(DateTime eventTime, VEvent calendarEvent)
                {
                    // The event type comes from a custom property stored in the ICS data. Only the
                    // matching name field is filled and the other two stay empty, which is how
                    // later stages tell the three kinds apart. An unknown type adds nothing.
                    string eventType = calendarEvent.AusMonTypeProperty.Value;

                    if (eventType == "Task")
                        schedulerEvents.Add(new SchedulerEvent(eventTime, calendarEvent.AusMonTaskName.Value.ToString(), "", ""));
                    else if (eventType == "TaskGroup")
                        schedulerEvents.Add(new SchedulerEvent(eventTime, "", calendarEvent.AusMonTaskGroupName.Value.ToString(), ""));
                    else if (eventType == "Day Schedule")
                        schedulerEvents.Add(new SchedulerEvent(eventTime, "", "", calendarEvent.AusMonDayName.Value.ToString()));
                }

                // make sure that the queue of files to be saved is empty
                if (MainWindowRef.COMMSMODE == CommsModeEnum.SERIAL)
                    MainWindowRef.Helper_FileSystem_XMODEM_InitialiseQueue();
                else
                    Helper_NetworkCommsHandler.NetworkComms_HttpPOST_InitialiseQueue();

                // this makes sure that the Scheduler folder has been created
                Helper_ApplicationPathHandler.Helper_CreateDirectories();

                // export the scheduler configuration file
                try
                {
                    // The folder getter's result is joined to the file name by plain
                    // concatenation, so it has to end with a path separator.
                    icsExporter.Export(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar.ics");
                }
                catch
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to export ICS file", "ERROR", PromptAlertWindowButtonEnum.Continue);
                    // This return happens before anything on the device is touched, because the
                    // scheduler is only stopped further down.
                    return "ERROR: Failed to export ICS file";
                }

                // parse the configuration file
                try
                {
                    // Parsing the exported file exposes the recurrence rules and exception dates
                    // in ICS form, and the expansion below walks them.
                    calendarParser.ParseFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar.ics");
                }
                catch
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to flatten calendar ics", "ERROR", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Failed to flatten calendar ics";
                }

                // The helper reports success with an empty string. Any other text counts as
                // failure, is written to the console only, and ends the save without an alert.
                if ((s = Scheduler.SchedulerHelper.Export_SchedulerUIConfigurationToZipFile()) != string.Empty)
                {
                    System.Console.WriteLine("Error in Export_SchedulerUIConfigurationToZipFile, error message is " + s);
                    return "ERROR: Failed to export scheduler UI configuration to zip file.";
                }

                // stop the scheduler on the device while the files are replaced
                if (MainWindowRef.OfflineModeFlag == false && RepoHandler_Save.RepoSave_device_scheduler_enable(false) == false)
                    return "ERROR: Failed to initiate stop to the scheduler.";

                // empty the firmware configuration folder, keeping the daylight savings files
                if (Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath()))
                {
                    // This runs after the queue was initialised, so the kept daylight savings
                    // files are queued again together with the new files of this save.
                    DirectoryInfo firmwareConfigurationFolder = new DirectoryInfo(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath());
                    EmptyDirectory_ExceptDaylightSavingsFiles(firmwareConfigurationFolder);
                    AddDaylightSavingsFilesToQueue(firmwareConfigurationFolder);
                }
                else
                {
                    // A missing folder is simply created, and there are then no daylight savings
                    // files to keep or queue.
                    Directory.CreateDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath());
                }

                // create the individual SchedulerEvent objects
                try
                {
                    // With no parsed calendar no events are created, so no .day files are made and
                    // schedule.txt is written empty and not queued.
                    if (calendarParser.VCalendar != null)
                    {
                        // The first pass stores the earliest start of all events in startDate.
                        // Index 0 seeds the value, so whatever the field held before does not
                        // matter.
                        for (int eventIndex = 0; eventIndex < calendarParser.VCalendar.Events.Count; eventIndex++)
                        {
                            DateTime eventStart = calendarParser.VCalendar.Events[eventIndex].StartDateTime.DateTimeValue;

                            if (eventIndex == 0 || eventStart < startDate)
                                startDate = eventStart;
                        }

                        for (int eventIndex = 0; eventIndex < calendarParser.VCalendar.Events.Count; eventIndex++)
                        {
                            VEvent calendarEvent = calendarParser.VCalendar.Events[eventIndex];

                            // An event without recurrence rules gives exactly one item, at its
                            // start time.
                            if (calendarEvent.RecurrenceRules.Count == 0)
                            {
                                AddSchedulerEvent(calendarEvent.StartDateTime.DateTimeValue, calendarEvent);
                            }
                            else
                            {
                                for (int ruleIndex = 0; ruleIndex < calendarEvent.RecurrenceRules.Count; ruleIndex++)
                                {
                                    DateTime eventStart = calendarEvent.StartDateTime.DateTimeValue;
                                    // Occurrences run from the event start up to endDate. An event
                                    // with several rules is expanded once per rule, so overlapping
                                    // rules can give the same time twice.
                                    DateTimeCollection instances = calendarEvent.RecurrenceRules[ruleIndex].Recurrence.InstancesBetween(eventStart, endDate);
                                    ExDatePropertyCollection exceptionDates = calendarEvent.ExceptionDates;

                                    if (exceptionDates != null)
                                        haveFoundDayEntry = false;

                                    foreach (DateTime instance in instances)
                                    {
                                        // The date comes from the recurrence instance and the
                                        // clock time from the event start. For example, an event
                                        // starting at 08:30:00 with a weekly rule gives an item at
                                        // 08:30:00 on each weekly date.
                                        DateTime instanceTime = new DateTime(instance.Year, instance.Month, instance.Day, eventStart.Hour, eventStart.Minute, eventStart.Second);

                                        if (exceptionDates.Count == 0)
                                        {
                                            AddSchedulerEvent(instanceTime, calendarEvent);
                                        }
                                        else
                                        {
                                            // skip the instances that fall on an exception date
                                            foreach (ExDateProperty exceptionDate in exceptionDates)
                                            {
                                                // Only the calendar date is compared, so an
                                                // exception with any time of day removes the whole
                                                // instance on that date.
                                                if (exceptionDate.DateTimeValue.Date == instance.Date)
                                                    haveFoundDayEntry = true;
                                            }

                                            // For example, a daily rule with one exception date
                                            // skips just that day and keeps all the others.
                                            if (!haveFoundDayEntry)
                                                AddSchedulerEvent(instanceTime, calendarEvent);

                                            haveFoundDayEntry = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The alert and the returned string carry the same text, so the user and the
                    // caller see the same error.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Populating the event list from the calendar flat file. \nSpecific error: " + ex.Message.ToString(), "ERROR", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Populating the event list from the calendar flat file. \nSpecific error: " + ex.Message.ToString();
                }

                // Sorting by start time puts the output lines in time order. List.Sort is not
                // stable, so events with equal start times may come out in any order.
                schedulerEvents.Sort((x, y) => x.StartTime.CompareTo(y.StartTime));

                // add the task, task group and day group files, keeping the largest count
                fileCount = AddAllTaskFilesToFileTransferList(tasks, ref taskGroupItems);
                // For example, counts of 3, 5 and 2 leave dummyCount at 5.
                if (fileCount > dummyCount)
                    dummyCount = fileCount;

                fileCount = AddAllTaskGroupFilesToFileTransferList(tasks, taskGroups, ref taskGroupItems);
                if (fileCount > dummyCount)
                    dummyCount = fileCount;

                fileCount = AddAllDayGroupFilesToFileTransferList(tasks, taskGroups, dayGroups, ref taskGroupItems);
                if (fileCount > dummyCount)
                    dummyCount = fileCount;

                // flatten the events into lines
                StringBuilder eventLines = new StringBuilder();
                // eventLines holds the compact date,time,type,name lines that are parsed again
                // below, while flatFile is a readable copy that also contains the resolved
                // commands.
                StringBuilder flatFile = new StringBuilder();
                try
                {
                    foreach (SchedulerEvent schedulerEvent in schedulerEvents)
                    {
                        // The format puts a comma between date and time, so after splitting, the
                        // date is field 0 and the time is field 1. The invariant culture keeps
                        // separators and digits fixed whatever the PC's regional settings.
                        string startTime = schedulerEvent.StartTime.ToString("dd/MM/yyyy,HH:mm:ss", CultureInfo.InvariantCulture);

                        // The first non-empty name decides the kind, matching how
                        // AddSchedulerEvent filled exactly one of the three.
                        if (schedulerEvent.Task_Name != "")
                        {
                            AlmaTask almaTask = new AlmaTask();
                            eventLines.Append(startTime + ",task," + schedulerEvent.Task_Name + "\r\n");
                            // Fills almaTask with the command for this task name at this start
                            // time, and that command is then written into the flat file line.
                            AddTaskFromTaskList(tasks, schedulerEvent.Task_Name, almaTask, schedulerEvent.StartTime, false);
                            flatFile.Append(startTime + ",task," + schedulerEvent.Task_Name + "," + almaTask.almaComand.ToString() + "\r\n");
                        }
                        else if (schedulerEvent.TaskGroup_Name != "")
                        {
                            AlmaTask almaTask = new AlmaTask();
                            eventLines.Append(startTime + ",taskgroup," + schedulerEvent.TaskGroup_Name + "\r\n");
                            // Same as for a task: the group name is resolved into a single
                            // AlmaTask whose command goes into the flat file line.
                            AddTasksFromTaskGroup(taskGroups, tasks, schedulerEvent.TaskGroup_Name, almaTask, schedulerEvent.StartTime, false);
                            flatFile.Append(startTime + ",taskgroup," + schedulerEvent.TaskGroup_Name + "," + almaTask.almaComand.ToString() + "\r\n");
                        }
                        else if (schedulerEvent.DayGroupName != "")
                        {
                            List<AlmaTask> dayTasks = new List<AlmaTask>();
                            eventLines.Append(startTime + ",day," + schedulerEvent.DayGroupName + "\r\n");
                            // A day group expands into several tasks, each with its own time, so
                            // the flat file gets one line per task using the event's date and the
                            // task's time.
                            AddTasksFromDayGroup(dayGroups, taskGroups, tasks, schedulerEvent.DayGroupName, dayTasks);

                            foreach (AlmaTask almaTask in dayTasks)
                                flatFile.Append(schedulerEvent.StartTime.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "," + almaTask.time.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + ",day," + schedulerEvent.DayGroupName + "," + almaTask.almaComand + "\r\n");
                        }
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Flattening individual event. \nSpecific error: " + ex.Message.ToString(), "ERROR", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Flattening individual event. \nSpecific error: " + ex.Message.ToString();
                }

                // This is the flat file we output to the configuration folder. This will let us verify the output by looking at a simple text file
                File.WriteAllText(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + "flatfile.txt", flatFile.ToString());

                // read the lines back into line entries
                List<LineEntry> lineEntries = new List<LineEntry>();
                List<DayEntry> dayEntries = new List<DayEntry>();
                // Reads eventLines back one line at a time. ReadLine returns null after the last
                // line, which ends the loop.
                StringReader reader = new StringReader(eventLines.ToString());
                string line = reader.ReadLine();
                try
                {
                    while (line != null)
                    {
                        string[] fields = line.Split(',');
                        LineEntry lineEntry = new LineEntry();
                        // StartTime keeps only the clock time, with the current date as its date
                        // part since the format has no date, and StartDate keeps only the date.
                        // ParseExact throws on a line that does not match, and the catch turns
                        // that into an error.
                        lineEntry.StartTime = DateTime.ParseExact(fields[1], "HH:mm:ss", CultureInfo.InvariantCulture);
                        lineEntry.StartDate = DateTime.ParseExact(fields[0], "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        // Any type text other than task or taskgroup (in practice day) is treated
                        // as a day group.
                        if (fields[2] == "task")
                            lineEntry.Type = TaskType.TASK;
                        else if (fields[2] == "taskgroup")
                            lineEntry.Type = TaskType.TASKGROUP;
                        else
                            lineEntry.Type = TaskType.DAY;

                        lineEntry.FileName = fields[3];
                        lineEntries.Add(lineEntry);
                        line = reader.ReadLine();
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Creating day objects. \nSpecific error: " + ex.Message.ToString(), "ERROR", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Creating day objects event. \nSpecific error: " + ex.Message.ToString();
                }

                // put the lines into their days
                try
                {
                    // Groups lines by date: a line joins the existing entry with the same date or
                    // else starts a new one, so each date appears only once in dayEntries.
                    foreach (LineEntry lineEntry in lineEntries)
                    {
                        bool dayFound = false;

                        foreach (DayEntry dayEntry in dayEntries)
                        {
                            // Because dates are unique in dayEntries, at most one entry matches
                            // and each line is added only once.
                            if (dayEntry.StartDate == lineEntry.StartDate)
                            {
                                dayEntry.LineEntries.Add(lineEntry);
                                dayFound = true;
                            }
                        }

                        if (!dayFound)
                        {
                            DayEntry dayEntry = new DayEntry();
                            // DayNumber 0 marks a day not yet numbered, and real numbers start at
                            // 1 below.
                            dayEntry.DayNumber = 0;
                            dayEntry.StartDate = lineEntry.StartDate;
                            dayEntry.LineEntries.Add(lineEntry);
                            dayEntries.Add(dayEntry);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Putting lines into the days. \nSpecific error: " + ex.Message.ToString(), "ERROR", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Putting lines into the days. \nSpecific error: " + ex.Message.ToString();
                }

                // Lines inside each day are sorted before AreDaysTheSame compares days, and the
                // days themselves before schedule.txt is written. Both sorts use the default
                // ordering of LineEntry and DayEntry.
                foreach (DayEntry dayEntry in dayEntries)
                    dayEntry.LineEntries.Sort();

                dayEntries.Sort();

                // number the days, identical days share the same number
                List<DayEntry> uniqueDayEntries = new List<DayEntry>();
                // Each distinct day content gets one number. The first day handed back by
                // GetUnprocessedDay gets 1, every day AreDaysTheSame matches with it shares that
                // number, and the next day handed back gets the next number.
                int dayNumber = 1;
                DayEntry unprocessedDay = GetUnprocessedDay(dayEntries);
                try
                {
                    // An empty list gives no unprocessed day, so nothing is numbered and no .day
                    // files are written.
                    if (unprocessedDay != null)
                    {
                        uniqueDayEntries.Add(unprocessedDay);
                        unprocessedDay.DayNumber = dayNumber;
                        bool allDaysProcessed = false;

                        // The loop ends only when GetUnprocessedDay returns null, so it depends on
                        // that call handing back a different day on each pass once the matching
                        // days have been numbered.
                        while (!allDaysProcessed)
                        {
                            foreach (DayEntry dayEntry in dayEntries)
                            {
                                // The comparison also hits the reference day itself, which simply
                                // keeps its own number.
                                if (AreDaysTheSame(unprocessedDay, dayEntry))
                                    dayEntry.DayNumber = unprocessedDay.DayNumber;
                            }

                            unprocessedDay = GetUnprocessedDay(dayEntries);

                            if (unprocessedDay == null)
                            {
                                allDaysProcessed = true;
                            }
                            else
                            {
                                // For example, with three dates where AreDaysTheSame matches the
                                // first and the third, those two share one number and the
                                // remaining date gets the next one, so three dates need only two
                                // .day files.
                                dayNumber++;
                                uniqueDayEntries.Add(unprocessedDay);
                                unprocessedDay.DayNumber = dayNumber;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Removing duplicate day entries.\nSpecific error: " + ex.Message.ToString(), "ERROR", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Removing duplicate day entries.\nSpecific error: " + ex.Message.ToString();
                }

                // create and queue the .day files
                List<AlmaTask> almaTasks = new List<AlmaTask>();
                try
                {
                    // Only unique days are written, one file per number, each named after that
                    // number.
                    foreach (DayEntry dayEntry in uniqueDayEntries)
                    {
                        // The list is reused for every unique day, so it is cleared first to keep
                        // the previous day's tasks out of this file.
                        almaTasks.Clear();
                        string dayFileName = dayEntry.DayNumber.ToString() + ".day";
                        StringBuilder dayFile = new StringBuilder();

                        foreach (LineEntry lineEntry in dayEntry.LineEntries)
                        {
                            // Uses the same helpers as the flat file: a day group adds all its
                            // tasks with their own times, while a task group or a single task adds
                            // one AlmaTask built at the line's start time.
                            if (lineEntry.Type == TaskType.DAY)
                            {
                                AddTasksFromDayGroup(dayGroups, taskGroups, tasks, lineEntry.FileName, almaTasks);
                            }
                            else if (lineEntry.Type == TaskType.TASKGROUP)
                            {
                                AlmaTask almaTask = new AlmaTask();
                                AddTasksFromTaskGroup(taskGroups, tasks, lineEntry.FileName, almaTask, lineEntry.StartTime, false);
                                almaTasks.Add(almaTask);
                            }
                            else if (lineEntry.Type == TaskType.TASK)
                            {
                                AlmaTask almaTask = new AlmaTask();
                                AddTaskFromTaskList(tasks, lineEntry.FileName, almaTask, lineEntry.StartTime, false);
                                almaTasks.Add(almaTask);
                            }
                        }

                        // Sorted with the default ordering of AlmaTask, and each task becomes one
                        // time,taskType,command line of the day file.
                        almaTasks.Sort();

                        foreach (AlmaTask almaTask in almaTasks)
                            dayFile.Append(almaTask.time.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + "," + almaTask.taskType + "," + almaTask.almaComand.ToString() + "\r\n");

                        // Written locally first, then queued under the same name in the device
                        // scheduler folder.
                        File.WriteAllText(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + dayFileName, dayFile.ToString());
                        QueueSchedulerFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + dayFileName, Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + dayFileName);
                    }
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Adding task entries.\nSpecific error: " + ex.Message.ToString(), "ERROR", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Adding task entries.\nSpecific error: " + ex.Message.ToString();
                }

                // Create the schedule file we save in the Firmware, one line per date with its day file
                StringBuilder total = new StringBuilder();
                try
                {
                    // One line per date rather than per unique day, so dates that share a day file
                    // repeat the same name; for example, two identical dates both map to 1.day.
                    foreach (DayEntry dayEntry in dayEntries)
                        total.Append(dayEntry.StartDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "," + dayEntry.DayNumber.ToString() + ".day\r\n");
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Creating schedule.txt.\nSpecific error: " + ex.Message.ToString(), "ERROR", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Creating schedule.txt\nSpecific error: " + ex.Message.ToString();
                }

                // Note, this file can be empty if there are no events
                File.WriteAllText(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + "schedule.txt", total.ToString());

                // Now queue the file
                if (total.Length != 0)
                    QueueSchedulerFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + "schedule.txt", Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + "schedule.txt");

                // only if it is in connected mode, then we are saving the scheduler to firmware
                if (MainWindowRef.OfflineModeFlag == false)
                {
                    // Change directory to Scheduler
                    if ((s = MainWindowRef.MainWindow_SendCommand_Console("fs D:")) == string.Empty)
                        return "ERROR: Failed to move to scheduler directory";

                    // Each console reply is checked only for being empty. An empty reply counts as
                    // failure and ends the save before any files are deleted or sent.
                    if ((s = MainWindowRef.MainWindow_SendCommand_Console("fs cd D:\\scheduler")) == string.Empty)
                        return "ERROR: Failed to move to scheduler directory";

                    // If Developer mode is selected, we only delete the changed file types. If not, then we delete all the files
                    if (MainWindowRef.DeveloperMode == true)
                    {
                        // delete all .tsk, .grp, .day files
                        if (Scheduler.SchedulerHelper.taskList_HasChangedFlag == true)
                            Helper_DeleteWithStatusWildcard(".tsk");
                        // In developer mode only the file types whose changed flag is set are
                        // deleted, and the other types stay on the device.
                        if (Scheduler.SchedulerHelper.taskGroup_HasChangedFlag == true)
                            Helper_DeleteWithStatusWildcard(".grp");
                        if (Scheduler.SchedulerHelper.dayGroup_HasChangedFlag == true)
                            Helper_DeleteWithStatusWildcard(".day");
                    }
                    else
                    {
                        // Outside developer mode the wildcard is left empty instead of naming a
                        // file type.
                        Helper_DeleteWithStatusWildcard("");
                    }

                    // The scheduler= line is added last, after the lines collected by the three
                    // Add...FilesToFileTransferList calls, and carries dummyCount, the largest of
                    // their counts.
                    taskGroupItems.Add("scheduler=" + dummyCount.ToString() + "\r\n");

                    // The collected lines, each already ending in CRLF, are joined into the
                    // content of length.len.
                    StringBuilder sb = new StringBuilder();

                    foreach (string str in taskGroupItems)
                        sb.Append(str);

                    if (sb.Length > 0)
                    {
                        // Save the length file to config folder
                        File.WriteAllText(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + "length.len", sb.ToString());
                        // Upload the length.len to the Firmware
                        QueueSchedulerFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + "length.len", Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + "length.len");
                    }
                    else
                    {
                        System.Console.WriteLine("The length.len file is going to be saved empty, this should not happen under normal conditions");
                        sb.Append("empty\r\n");
                        File.WriteAllText(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + "length.len", sb.ToString());
                        // Upload the length.len to the Firmware
                        QueueSchedulerFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + "length.len", Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + "length.len");
                    }

                    // this file contains the UI configuration so save it to the SD card too
                    QueueSchedulerFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName(), Helper_FirmwarePathHandler.GET_Path_SchedulerZippedUIConfigurationFilePathAndName());

                    // Everything queued so far is sent here in one batch, including the daylight
                    // savings files, .day files, schedule.txt, length.len and the zipped UI
                    // configuration.
                    if (MainWindowRef.OfflineModeFlag == false)
                    {
                        // now copy all files in queue to firmware's file system
                        if (MainWindowRef.COMMSMODE == CommsModeEnum.SERIAL)
                        {
                            // XMODEM reports failure by returning false, and the two true
                            // arguments are passed as they stand.
                            if (MainWindowRef.Helper_FileSystem_XMODEM_SendAllQueuedFiles(true, true) == false)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Encountered error when sending the scheduler configuration files.", "ERROR", PromptAlertWindowButtonEnum.Continue);
                                return "ERROR: Something wrong during sending the scheduler configuration files";
                            }
                        }
                        else
                        {
                            string sendErrors = "";
                            // The HTTP path returns the collected error text, which is empty when
                            // every file was sent.
                            if ((sendErrors = Helper_NetworkCommsHandler.NetworkComms_HttpPOST_SendAllQueuedFilesToFwFileSystemAsync()) != string.Empty)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Encountered error when sending the scheduler configuration files. Error(s) are: \n" + sendErrors, "ERROR", PromptAlertWindowButtonEnum.Continue);
                                return "ERROR: Something wrong during sending the scheduler configuration files";
                            }
                        }
                    }

                    // If the device Scheduler was previously enabled, then enable it again after files have pushed to firmware
                    if (savedSchedulerStatus == true)
                    {
                        // Re-enabling depends on the state read at the start, so a scheduler that
                        // was off before the save stays off.
                        if (RepoHandler_Save.RepoSave_device_scheduler_enable(true) == false)
                        {
                            return "ERROR: Failed to initiate restart the scheduler.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches anything the inner stages did not handle and still returns an
                // ERROR-prefixed message.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Encountered error when saving scheduler configuration files. Error(s) are: \n" + ex.Message.ToString(), "ERROR", PromptAlertWindowButtonEnum.Continue);
                return "ERROR: " + ex.Message.ToString();
            }

            // Reached on success in both connected and offline mode. Offline, the files have only
            // been written to the local folder and queued, not sent.
            return string.Empty;
        }
    }
}
