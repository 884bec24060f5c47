using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Windows;
using RallaRex.Helpers;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Scheduler
{
    static internal partial class SchedulerHelper
    {

        /// <summary>
        /// Returns a new collection on every call, so callers replacing a bound collection must
        /// assign the result rather than expect the old instance to change. With no file the result
        /// is empty and no popup appears; with a structural error the result holds the groups fully
        /// read before it, and the group being read at that moment is left out.
        /// </summary>
        public static ObservableCollection<SchedulerRepo_TaskGroup> Import_SchedulerTaskGroupListFromJSONFile()
        {
            ObservableCollection<SchedulerRepo_TaskGroup> SchedulerTaskGroupList = new ObservableCollection<SchedulerRepo_TaskGroup>();

            try
            {
                // The existence check comes first so a first run with no saved file yields an
                // empty list silently; if the file vanishes between this check and the open below,
                // FileStream throws FileNotFoundException and the outer catch shows the popup
                // instead.
                if (!File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskGroupListFileName()))
                {
                    return SchedulerTaskGroupList;
                }

                // FileMode.Open with read access only; the reader and stream are closed right
                // after ReadToEnd, so the file is not held open while the text is parsed and
                // walked.
                FileStream fileStream = new FileStream(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskGroupListFileName(), FileMode.Open, FileAccess.Read);
                StreamReader r = new StreamReader(fileStream, Encoding.UTF8);
                // JsonDocument.Parse rejects NUL characters, and Trim does not remove them because
                // NUL is not whitespace, so the Replace is what makes a zero-padded file parse.
                // For example "{...}" followed by three NUL characters stays unchanged after Trim
                // and becomes "{...}" after Replace.
                string jsonFileContent = r.ReadToEnd().Trim().Replace("\0", "");
                r.Close();
                fileStream.Close();

                // Using JSON to parsing data
                JsonDocument document = JsonDocument.Parse(jsonFileContent);

                // TryGetProperty requires the root to be a JSON object; a file whose top level is
                // an array or a plain value throws InvalidOperationException here, which ends the
                // import through the outer catch with an empty list.
                JsonElement root = document.RootElement;
                if (!root.TryGetProperty("TaskGroupList", out JsonElement TaskGroupList))
                {
                    // Execution continues after this message with a default JsonElement, so the
                    // GetArrayLength call below throws and the outer catch shows the popup; a
                    // missing "TaskGroupList" therefore returns an empty list plus a popup, unlike
                    // a missing file.
                    Console.WriteLine("Error in retrieving TaskGroupList JSON element");
                }
                // GetArrayLength throws unless the element is an array, so "TaskGroupList": {} or
                // null also ends the import. The count and the materialized list come from the
                // same element, so every index from zero to count minus one is valid in the loop.
                int TaskGroupListCount = TaskGroupList.GetArrayLength();
                var TaskGroupListJSON = TaskGroupList.EnumerateArray().ToList();

                // Entries become groups in file order and are not checked against each other, so
                // two entries with the same TaskGroup_Id produce two separate groups in the
                // result.
                for (int i = 0; i < TaskGroupListCount; i++)
                {
                    // A fresh model per entry: any property absent from the entry, or present with
                    // the wrong kind, keeps whatever value this constructor gives it.
                    SchedulerRepo_TaskGroup tmpTaskGroup_Template = new SchedulerRepo_TaskGroup();
                    // A group without "Tasks" is still kept, with its Tasks collection as
                    // constructed. A "Tasks" value that exists but is not an array makes
                    // GetArrayLength throw outside any inner try, which abandons the whole import.
                    if (TaskGroupListJSON[i].TryGetProperty("Tasks", out JsonElement Tasks))
                    {
                        int TasksCount = Tasks.GetArrayLength();
                        var TasksJSON = Tasks.EnumerateArray().ToList();
                        for (int j = 0; j < TasksCount; j++)
                        {
                            // The placeholder is added before any field is read so every JSON task
                            // yields exactly one task object even when all its fields fail. The
                            // Tasks[j] lookups below rely on Tasks being empty when the group is
                            // constructed, so that the j-th added item sits at index j.
                            tmpTaskGroup_Template.Tasks.Add(new SchedulerRepo_TaskGroup_TaskProperties());

                            // Each field follows the same two-stage pattern: TryGetProperty
                            // handles absence and the inner try handles a wrong kind or range,
                            // both logging and keeping the default. TryGetProperty matches names
                            // case-sensitively, so "task_id" is not found, and it throws when
                            // TasksJSON[j] is not an object, which escapes to the outer catch.
                            if (TasksJSON[j].TryGetProperty("Task_Id", out JsonElement Task_Id))
                            {
                                try
                                {
                                    // GetInt64 throws for anything but an integral JSON number
                                    // within the Int64 range, so 12.5 or the string "12" both
                                    // leave Task_Id at its constructed value.
                                    tmpTaskGroup_Template.Tasks[j].Task_Id = Task_Id.GetInt64();
                                }
                                catch
                                {
                                    Console.WriteLine("Task Group Parse error, Task_Id not found, use default value.");
                                }

                            }
                            else
                            {
                                Console.WriteLine("Error in retrieving \"Task_Id\" JSON element");
                            }

                            
                            if (TasksJSON[j].TryGetProperty("Task_Name", out JsonElement Task_Name))
                            {
                                try
                                {
                                    // GetString returns null for a JSON null without throwing, so
                                    // "Task_Name": null stores null instead of keeping the
                                    // default; only non-string kinds such as a number reach the
                                    // catch.
                                    tmpTaskGroup_Template.Tasks[j].Task_Name = Task_Name.GetString();
                                }
                                catch
                                {
                                    Console.WriteLine("Task Group Parse error, Task_Name not found, use default value.");
                                }
                            }
                            else
                            {
                                Console.WriteLine("Error in retrieving \"Task_Name\" JSON element");
                            }

                            if (TasksJSON[j].TryGetProperty("Delay", out JsonElement Delay))
                            {
                                try
                                {
                                    // GetInt32 throws FormatException for 2.5 or for 3000000000,
                                    // which exceeds Int32.MaxValue (2147483647), so either value
                                    // leaves Delay unchanged.
                                    tmpTaskGroup_Template.Tasks[j].Delay = Delay.GetInt32();
                                }
                                catch
                                {
                                    Console.WriteLine("Task Group Parse error, Delay not found, use default value.");
                                }
                            }
                            else
                            {
                                Console.WriteLine("Error in retrieving \"Delay\" JSON element");
                            }

                            if (TasksJSON[j].TryGetProperty("Enabled", out JsonElement Enabled))
                            {
                                try
                                {
                                    // GetBoolean accepts only the true and false literals; the
                                    // string "true" or the number 1 throws and keeps the
                                    // constructed Enabled value.
                                    tmpTaskGroup_Template.Tasks[j].Enabled = Enabled.GetBoolean();
                                }
                                catch
                                {
                                    Console.WriteLine("Task Group Parse error, Enabled not found, use default value.");
                                }
                            }
                            else
                            {
                                Console.WriteLine("Error in retrieving \"Enabled\" JSON element");
                            }

                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving Task Group Task List JSON element");
                    }

                    // Group-level properties are read after the tasks; each writes a distinct
                    // property of the same model, so the order between them does not change the
                    // result.
                    if (TaskGroupListJSON[i].TryGetProperty("TaskGroup_Name", out JsonElement TaskGroup_Name))
                    {
                        try
                        {
                            tmpTaskGroup_Template.TaskGroup_Name = TaskGroup_Name.GetString();
                        }
                        catch
                        {
                            Console.WriteLine("Task Group Parse error, TaskGroup_Name not found, use default value.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving Task Group Name JSON element");
                    }

                    if (TaskGroupListJSON[i].TryGetProperty("TaskGroup_Id", out JsonElement TaskGroup_Id))
                    {
                        try
                        {
                            // The group id goes through the same GetInt64 rules as the task ids
                            // above, so a non-integral or string id keeps the constructed value.
                            tmpTaskGroup_Template.TaskGroup_Id = TaskGroup_Id.GetInt64();
                        }
                        catch
                        {
                            Console.WriteLine("Task Group Parse error, Task_Id not found, use default value.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving \"Task_Id\" JSON element");
                    }


                    // The group is added only after all its properties are processed, so any throw
                    // above leaves the partly built group out of the returned collection.
                    SchedulerTaskGroupList.Add(tmpTaskGroup_Template);

                }


            }
            catch
            {
                // Catches everything from the open, a JsonException from malformed text, and the
                // structural lookups above. After the popup the method falls through to return the
                // collection as filled so far, not a cleared one.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue during parsing the Scheduler Task Group List JSON file. It has been defaulted successfully.", "Error", PromptAlertWindowButtonEnum.Continue);
            }
            return SchedulerTaskGroupList;
        }

        /// <summary>
        /// Mirrors the task group import with a day-group shape: each entry carries a task array
        /// with type, name, start time and task-group references, plus its own id, name and two
        /// colour strings. The same rules apply for an absent file, per-field fallbacks and partial
        /// results after a structural error.
        /// </summary>
        public static ObservableCollection<SchedulerRepo_DayGroup> Import_SchedulerDayGroupListFromJSONFile()
        {
            ObservableCollection<SchedulerRepo_DayGroup> SchedulerDayGroupList = new ObservableCollection<SchedulerRepo_DayGroup>();

            try
            {
                // As with task groups, no file means an empty collection and no popup.
                if (!File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayGroupListFileName()))
                {
                    return SchedulerDayGroupList;
                }

                FileStream fileStream = new FileStream(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayGroupListFileName(), FileMode.Open, FileAccess.Read);
                StreamReader r = new StreamReader(fileStream, Encoding.UTF8);
                // Same NUL removal as the task group import, needed for the same parse reason.
                string jsonFileContent = r.ReadToEnd().Trim().Replace("\0", "");
                r.Close();
                fileStream.Close();

                // Using JSON to parsing data
                JsonDocument document = JsonDocument.Parse(jsonFileContent);

                JsonElement root = document.RootElement;
                if (!root.TryGetProperty("DayGroupList", out JsonElement DayGroupList))
                {
                    Console.WriteLine("Error in retrieving DayGroupList JSON element");
                }
                // A missing or non-array "DayGroupList" throws here and returns an empty list
                // through the outer catch.
                int DayGroupListCount = DayGroupList.GetArrayLength();
                var DayGroupListJSON = DayGroupList.EnumerateArray().ToList();

                for (int i = 0; i < DayGroupListCount; i++)
                {
                    SchedulerRepo_DayGroup tmpSchedulerDayGroup_Template = new SchedulerRepo_DayGroup();
                    if (DayGroupListJSON[i].TryGetProperty("Tasks", out JsonElement Tasks))
                    {
                        int TasksCount = Tasks.GetArrayLength();
                        var TasksJSON = Tasks.EnumerateArray().ToList();
                        for (int j = 0; j < TasksCount; j++)
                        {
                            // Same placeholder rule: one task object per JSON entry, found again
                            // at index j only while Tasks starts empty.
                            tmpSchedulerDayGroup_Template.Tasks.Add(new SchedulerRepo_DayGroup_TaskProperties());

                            if (TasksJSON[j].TryGetProperty("Common_Type", out JsonElement Common_Type))
                            {
                                try
                                {
                                    // An explicit enum cast accepts any int, so a number with no
                                    // matching member, such as 99, is stored as an unnamed enum
                                    // value instead of falling back to the default; only a
                                    // non-integer JSON value reaches the catch.
                                    tmpSchedulerDayGroup_Template.Tasks[j].Common_Type = (SchedulerRepo_TaskTypes)Common_Type.GetInt32();
                                }
                                catch
                                {
                                    Console.WriteLine("Day Group Parse error, CommonType not found, use default value.");
                                }
                            }
                            else
                            {
                                Console.WriteLine("Error in retrieving \"CommonType\" JSON element");
                            }

                            if (TasksJSON[j].TryGetProperty("Common_Name", out JsonElement Common_Name))
                            {
                                try
                                {
                                    tmpSchedulerDayGroup_Template.Tasks[j].Common_Name = Common_Name.GetString();
                                }
                                catch
                                {
                                    Console.WriteLine("Day Group Parse error, CommonName not found, use default value.");
                                }
                            }
                            else
                            {
                                Console.WriteLine("Error in retrieving \"CommonName\" JSON element");
                            }

                            if (TasksJSON[j].TryGetProperty("Common_StartTime", out JsonElement Common_StartTime))
                            {
                                try
                                {
                                    // GetDateTime accepts only JSON strings in ISO 8601 form; a
                                    // number or an unrecognised date text throws and leaves
                                    // Common_StartTime unchanged.
                                    tmpSchedulerDayGroup_Template.Tasks[j].Common_StartTime = Common_StartTime.GetDateTime();
                                }
                                catch
                                {
                                    Console.WriteLine("Day Group Parse error, Common_StartTime not found, use default value.");
                                }
                            }
                            else
                            {
                                Console.WriteLine("Error in retrieving \"Common_StartTime\" JSON element");
                            }



                            if (TasksJSON[j].TryGetProperty("Task_Id", out JsonElement Task_Id))
                            {
                                try
                                {
                                    // Task_Id is read with GetInt64 like the task group import, so
                                    // the same inputs succeed or fall back there and here.
                                    tmpSchedulerDayGroup_Template.Tasks[j].Task_Id = Task_Id.GetInt64();
                                }
                                catch
                                {
                                    Console.WriteLine("Day Group Parse error, Task_Id not found, use default value.");
                                }

                            }
                            else
                            {
                                Console.WriteLine("Error in retrieving \"Task_Id\" JSON element");
                            }


                            if (TasksJSON[j].TryGetProperty("Task_Name", out JsonElement Task_Name))
                            {
                                try
                                {
                                    tmpSchedulerDayGroup_Template.Tasks[j].Task_Name = Task_Name.GetString();
                                }
                                catch
                                {
                                    Console.WriteLine("Day Group Parse error, Task_Name not found, use default value.");
                                }
                            }
                            else
                            {
                                Console.WriteLine("Error in retrieving \"Task_Name\" JSON element");
                            }


                            // TaskGroup_Id and TaskGroup_Name are copied as stored values; nothing
                            // here checks that they match a group in the task group list, so a
                            // stale reference loads without any message.
                            if (TasksJSON[j].TryGetProperty("TaskGroup_Id", out JsonElement TaskGroup_Id))
                            {
                                try
                                {
                                    tmpSchedulerDayGroup_Template.Tasks[j].TaskGroup_Id = TaskGroup_Id.GetInt64();
                                }
                                catch
                                {
                                    Console.WriteLine("Day Group Parse error, TaskGroup_Id not found, use default value.");
                                }

                            }
                            else
                            {
                                Console.WriteLine("Error in retrieving \"TaskGroup_Id\" JSON element");
                            }


                            if (TasksJSON[j].TryGetProperty("TaskGroup_Name", out JsonElement TaskGroup_Name))
                            {
                                try
                                {
                                    tmpSchedulerDayGroup_Template.Tasks[j].TaskGroup_Name = TaskGroup_Name.GetString();
                                }
                                catch
                                {
                                    Console.WriteLine("Day Group Parse error, TaskGroup_Name not found, use default value.");
                                }
                            }
                            else
                            {
                                Console.WriteLine("Error in retrieving \"TaskGroup_Name\" JSON element");
                            }






                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving Task Group Task List JSON element");
                    }

                    // Day-group-level fields are read after the tasks, each with its own fallback,
                    // so a bad id does not stop the name or colours from loading.
                    if (DayGroupListJSON[i].TryGetProperty("DayGroup_Id", out JsonElement DayGroup_Id))
                    {
                        try
                        {
                            tmpSchedulerDayGroup_Template.DayGroup_Id = DayGroup_Id.GetInt64();
                        }
                        catch
                        {
                            Console.WriteLine("Day Group Parse error, DayGroup_Id not found, use default value.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving Day Group Id JSON element");
                    }

                    if (DayGroupListJSON[i].TryGetProperty("DayGroup_Name", out JsonElement DayGroup_Name))
                    {
                        try
                        {
                            tmpSchedulerDayGroup_Template.DayGroup_Name = DayGroup_Name.GetString();
                        }
                        catch
                        {
                            Console.WriteLine("Day Group Parse error, DayGroup_Name not found, use default value.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving Day Group Name JSON element");
                    }

                    // Both colour properties are taken as plain strings with no format check here,
                    // so any text, even one that names no colour, is stored as given.
                    if (DayGroupListJSON[i].TryGetProperty("DayGroup_ColorString", out JsonElement DayGroup_ColorString))
                    {
                        try
                        {
                            tmpSchedulerDayGroup_Template.DayGroup_ColorString = DayGroup_ColorString.GetString();
                        }
                        catch
                        {
                            Console.WriteLine("Day Group Parse error, DayGroup_ColorString not found, use default value.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving Day Group Color String JSON element");
                    }

                    if (DayGroupListJSON[i].TryGetProperty("DayGroup_ColorHEX", out JsonElement DayGroup_ColorHEX))
                    {
                        try
                        {
                            tmpSchedulerDayGroup_Template.DayGroup_ColorHEX = DayGroup_ColorHEX.GetString();
                        }
                        catch
                        {
                            Console.WriteLine("Day Group Parse error, DayGroup_ColorHEX not found, use default value.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving Day Group Color HEX JSON element");
                    }
                    // Added only after every property has been tried, so a throw inside this entry
                    // keeps it out of the result.
                    SchedulerDayGroupList.Add(tmpSchedulerDayGroup_Template);

                }


            }
            catch
            {
                // Same outer handling as the task group import: popup, then return of the day
                // groups completed before the error.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue during parsing the Scheduler Day Group List JSON file. It has been defaulted successfully.", "Error", PromptAlertWindowButtonEnum.Continue);
            }
            return SchedulerDayGroupList;
        }

        /// <summary>
        /// The most deeply nested import: each schedule entry holds scalar fields and four week
        /// objects, each week holds up to seven named days, and each day holds a list of skipped
        /// dates and a list of alternate appointments. Per-field errors fall back to constructed
        /// values, while a structural error at any depth drops the schedule being built and returns
        /// the ones completed earlier.
        /// </summary>
        public static ObservableCollection<SchedulerRepo_DaySchedule> Import_SchedulerDayScheduleListFromJSONFile()
        {
            ObservableCollection<SchedulerRepo_DaySchedule> SchedulerDayScheduleList = new ObservableCollection<SchedulerRepo_DaySchedule>();

            try
            {
                // As with the other imports, an absent file gives an empty collection with no
                // popup.
                if (!File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayScheduleListFileName()))
                {
                    return SchedulerDayScheduleList;
                }

                FileStream fileStream = new FileStream(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerDayScheduleListFileName(), FileMode.Open, FileAccess.Read);
                StreamReader r = new StreamReader(fileStream, Encoding.UTF8);
                string jsonFileContent = r.ReadToEnd().Trim().Replace("\0", "");
                r.Close();
                fileStream.Close();

                // Using JSON to parsing data
                JsonDocument document = JsonDocument.Parse(jsonFileContent);

                JsonElement root = document.RootElement;
                // A missing "DayScheduleList" is logged, and the GetArrayLength below then throws,
                // so the import ends with an empty list and a popup.
                if (!root.TryGetProperty("DayScheduleList", out JsonElement DayScheduleList))
                {
                    Console.WriteLine("Error in retrieving DayScheduleList JSON element");
                }
                int DayScheduleListCount = DayScheduleList.GetArrayLength();
                var DayScheduleListJSON = DayScheduleList.EnumerateArray().ToList();

                for (int i = 0; i < DayScheduleListCount; i++)
                {

                    // Fresh schedule per entry; its four week objects are replaced below only for
                    // the weeks present in the JSON.
                    SchedulerRepo_DaySchedule tmpSchedulerDaySchedule_Template = new SchedulerRepo_DaySchedule();
                    #region "DaySchedule Items"

                    if (DayScheduleListJSON[i].TryGetProperty("DaySchedule_Id", out JsonElement DaySchedule_Id))
                    {
                        try
                        {
                            // Ids are read as Int64, so a fractional or string id keeps the
                            // constructed value.
                            tmpSchedulerDaySchedule_Template.DaySchedule_Id = DaySchedule_Id.GetInt64();
                        }
                        catch
                        {
                            Console.WriteLine("Day Schedule Parse error, DaySchedule_Id not found, use default value.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving DaySchedule_Id JSON element");
                    }


                    if (DayScheduleListJSON[i].TryGetProperty("DaySchedule_Name", out JsonElement DaySchedule_Name))
                    {
                        try
                        {
                            tmpSchedulerDaySchedule_Template.DaySchedule_Name = DaySchedule_Name.GetString();
                        }
                        catch
                        {
                            Console.WriteLine("Day Schedule Parse error, DaySchedule_Name not found, use default value.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving DaySchedule_Name JSON element");
                    }

                    if (DayScheduleListJSON[i].TryGetProperty("DaySchedule_StartDateTime", out JsonElement DaySchedule_StartDateTime))
                    {
                        try
                        {
                            // Start and end times must be ISO 8601 strings for GetDateTime;
                            // anything else keeps the constructed value.
                            tmpSchedulerDaySchedule_Template.DaySchedule_StartDateTime = DaySchedule_StartDateTime.GetDateTime();
                        }
                        catch
                        {
                            Console.WriteLine("Day Group Parse error, DaySchedule_StartDateTime not found, use default value.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving DaySchedule_StartDateTime JSON element");
                    }

                    if (DayScheduleListJSON[i].TryGetProperty("DaySchedule_EndDateTime", out JsonElement DaySchedule_EndDateTime))
                    {
                        try
                        {
                            tmpSchedulerDaySchedule_Template.DaySchedule_EndDateTime = DaySchedule_EndDateTime.GetDateTime();
                        }
                        catch
                        {
                            Console.WriteLine("Day Group Parse error, DaySchedule_EndDateTime not found, use default value.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving DaySchedule_EndDateTime JSON element");
                    }

                    // The no-end flag is read on its own and not reconciled with
                    // DaySchedule_EndDateTime, so an entry can carry both an end time and a true
                    // flag.
                    if (DayScheduleListJSON[i].TryGetProperty("DaySchedule_NoEndDateTime", out JsonElement DaySchedule_NoEndDateTime))
                    {
                        try
                        {
                            tmpSchedulerDaySchedule_Template.DaySchedule_NoEndDateTime = DaySchedule_NoEndDateTime.GetBoolean();
                        }
                        catch
                        {
                            Console.WriteLine("Day Group Parse error, DaySchedule_NoEndDateTime not found, use default value.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving DaySchedule_NoEndDateTime JSON element");
                    }


                    #endregion
                    #region "Week X Items"

                    // These seven strings serve both as the JSON keys looked up for each week and
                    // as the labels of the day switch below, so a spelling change must be made in
                    // both places; lookups are case-sensitive, so "sunday" is not found.
                    string[] WeekNames = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
                    // Index order here must match the wkIndex switch below: position 0 is assigned
                    // to DaySchedule_Week1 through position 3 to DaySchedule_Week4.
                    string[] weekElementNames = { "DaySchedule_Week1", "DaySchedule_Week2", "DaySchedule_Week3", "DaySchedule_Week4" };
                    SchedulerRepo_DaySchedule_WeekX[] weekElementPointer = { tmpSchedulerDaySchedule_Template.DaySchedule_Week1, tmpSchedulerDaySchedule_Template.DaySchedule_Week2, tmpSchedulerDaySchedule_Template.DaySchedule_Week3, tmpSchedulerDaySchedule_Template.DaySchedule_Week4 };

                    // For each week key present, a new week object is built from scratch and
                    // replaces the template's week; a missing key logs a message and leaves the
                    // template's own week object in place.
                    for (int wkIndex = 0; wkIndex < weekElementNames.Length; wkIndex++)
                    {
                        // The value under a week key must be a JSON object, because the day
                        // lookups call TryGetProperty on it; "DaySchedule_Week1": null makes that
                        // call throw and ends the import.
                        if (DayScheduleListJSON[i].TryGetProperty(weekElementNames[wkIndex], out JsonElement WeekX))
                        {
                            // Built fresh per week, so a day missing from the JSON keeps whatever
                            // the week's constructor put there rather than anything carried over
                            // from the template.
                            SchedulerRepo_DaySchedule_WeekX TempSchedulerDaySchedule_WeekX = new SchedulerRepo_DaySchedule_WeekX();
                            for (int wkDayIndex = 0; wkDayIndex < WeekNames.Length; wkDayIndex++)
                            {
                                if (WeekX.TryGetProperty(WeekNames[wkDayIndex], out JsonElement WeekDaySchedule))
                                {
                                    // One day object per named day found; its fields are read
                                    // independently, so a bad DayName does not stop the group id
                                    // or lists from loading.
                                    SchedulerRepo_DaySchedule_WeekX_DayProperties TempSchedulerDaySchedule_WeekDaySchedule = new SchedulerRepo_DaySchedule_WeekX_DayProperties();
                                    #region "Iterate through each day in the week"

                                    if (WeekDaySchedule.TryGetProperty("DayName", out JsonElement DayName))
                                    {
                                        try
                                        {
                                            TempSchedulerDaySchedule_WeekDaySchedule.DayName = DayName.GetString();
                                        }
                                        catch
                                        {
                                            Console.WriteLine("Day Group Parse error, DayName not found, use default value.");
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine("Error in retrieving DayName JSON element");
                                    }

                                    if (WeekDaySchedule.TryGetProperty("WeekNumber", out JsonElement WeekNumber))
                                    {
                                        try
                                        {
                                            // WeekNumber is taken from the day entry itself, not
                                            // derived from wkIndex, so a day under
                                            // "DaySchedule_Week2" holding "WeekNumber": 1 keeps 1.
                                            TempSchedulerDaySchedule_WeekDaySchedule.WeekNumber = WeekNumber.GetInt32();
                                        }
                                        catch
                                        {
                                            Console.WriteLine("Day Group Parse error, WeekNumber not found, use default value.");
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine("Error in retrieving WeekNumber JSON element");
                                    }

                                    if (WeekDaySchedule.TryGetProperty("DayGroupId", out JsonElement DayGroupId))
                                    {
                                        try
                                        {
                                            // DayGroupId is stored as read; nothing here checks it
                                            // against the day group list, and DayGroupName is
                                            // stored separately, so the two can disagree.
                                            TempSchedulerDaySchedule_WeekDaySchedule.DayGroupId = DayGroupId.GetInt64();
                                        }
                                        catch
                                        {
                                            Console.WriteLine("Day Group Parse error, DayGroupId not found, use default value.");
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine("Error in retrieving DayGroupId JSON element");
                                    }

                                    if (WeekDaySchedule.TryGetProperty("DayGroupName", out JsonElement DayGroupName))
                                    {
                                        try
                                        {
                                            TempSchedulerDaySchedule_WeekDaySchedule.DayGroupName = DayGroupName.GetString();
                                        }
                                        catch
                                        {
                                            Console.WriteLine("Day Group Parse error, DayGroupName not found, use default value.");
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine("Error in retrieving DayGroupName JSON element");
                                    }

                                    // A missing list is only logged and the day keeps its
                                    // constructed list; a value that exists but is not an array
                                    // throws at GetArrayLength and ends the whole import.
                                    if (!WeekDaySchedule.TryGetProperty("SkippedRecurrences", out JsonElement SkippedRecurrences))
                                    {
                                        Console.WriteLine("Error in retrieving SkippedRecurrences JSON element");
                                    }
                                    else
                                    {
                                        int SkippedRecurrencesCount = SkippedRecurrences.GetArrayLength();
                                        var SkippedRecurrencesJSON = SkippedRecurrences.EnumerateArray().ToList();
                                        // Each date is converted separately, so one bad entry is
                                        // skipped without losing the others: for three entries
                                        // where the second is the number 5, the first and third
                                        // are added in order and one message is printed.
                                        for (int w = 0; w < SkippedRecurrencesCount; w++)
                                        {
                                            try
                                            {
                                                TempSchedulerDaySchedule_WeekDaySchedule.SkippedRecurrences.Add(SkippedRecurrencesJSON[w].GetDateTime());
                                            }
                                            catch
                                            {
                                                Console.WriteLine("Day Group Parse error, SkippedRecurrences not found, use default value.");
                                            }
                                        }

                                    }

                                    // Same missing-versus-wrong-kind split as the skipped dates:
                                    // absence is logged, a non-array value ends the import.
                                    if (!WeekDaySchedule.TryGetProperty("AlternateAppointments", out JsonElement AlternateAppointments))
                                    {
                                        Console.WriteLine("Error in retrieving AlternateAppointments JSON element");
                                    }
                                    else
                                    {
                                        int AlternateAppointmentsCount = AlternateAppointments.GetArrayLength();
                                        var AlternateAppointmentsJSON = AlternateAppointments.EnumerateArray().ToList();
                                        for (int z = 0; z < AlternateAppointmentsCount; z++)
                                        {
                                            // One appointment per JSON entry; every field below is
                                            // tried independently, but an entry that is not an
                                            // object throws at its first TryGetProperty and ends
                                            // the import.
                                            SchedulerRepo_AlternateAppointment TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment = new SchedulerRepo_AlternateAppointment();
                                            #region "Alternate Schedule"


                                            if (AlternateAppointmentsJSON[z].TryGetProperty("AlbeNoType", out JsonElement AusMonType))
                                            {
                                                try
                                                {
                                                    // AlbeNoType is read as a string; a number here
                                                    // throws inside the try and keeps the constructed
                                                    // value.
                                                    TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment.AlbeNoType = AusMonType.GetString();
                                                }
                                                catch
                                                {
                                                    Console.WriteLine("AlternateAppointment Parse error, AlbeNoType not found, use default value.");
                                                }
                                            }
                                            else
                                            {
                                                Console.WriteLine("Error in retrieving AlbeNoType JSON element");
                                            }


                                            if (AlternateAppointmentsJSON[z].TryGetProperty("AlbeNoTaskName", out JsonElement AusMonTaskName))
                                            {
                                                try
                                                {
                                                    TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment.AlbeNoTaskName = AusMonTaskName.GetString();
                                                }
                                                catch
                                                {
                                                    Console.WriteLine("AlternateAppointment Parse error, AlbeNoTaskName not found, use default value.");
                                                }
                                            }
                                            else
                                            {
                                                Console.WriteLine("Error in retrieving AlbeNoTaskName JSON element");
                                            }


                                            if (AlternateAppointmentsJSON[z].TryGetProperty("AlbeNoDayName", out JsonElement AusMonDayName))
                                            {
                                                try
                                                {
                                                    TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment.AlbeNoDayName = AusMonDayName.GetString();
                                                }
                                                catch
                                                {
                                                    Console.WriteLine("AlternateAppointment Parse error, AlbeNoDayName not found, use default value.");
                                                }
                                            }
                                            else
                                            {
                                                Console.WriteLine("Error in retrieving AlbeNoDayName JSON element");
                                            }


                                            if (AlternateAppointmentsJSON[z].TryGetProperty("Subject", out JsonElement Subject))
                                            {
                                                try
                                                {
                                                    TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment.Subject = Subject.GetString();
                                                }
                                                catch
                                                {
                                                    Console.WriteLine("AlternateAppointment Parse error, Subject not found, use default value.");
                                                }
                                            }
                                            else
                                            {
                                                Console.WriteLine("Error in retrieving Subject JSON element");
                                            }


                                            if (AlternateAppointmentsJSON[z].TryGetProperty("Description", out JsonElement Description))
                                            {
                                                try
                                                {
                                                    TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment.Description = Description.GetString();
                                                }
                                                catch
                                                {
                                                    Console.WriteLine("AlternateAppointment Parse error, Description not found, use default value.");
                                                }
                                            }
                                            else
                                            {
                                                Console.WriteLine("Error in retrieving Description JSON element");
                                            }


                                            if (AlternateAppointmentsJSON[z].TryGetProperty("CategoryColor", out JsonElement CategoryColor))
                                            {
                                                try
                                                {
                                                    TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment.CategoryColor = CategoryColor.GetString();
                                                }
                                                catch
                                                {
                                                    Console.WriteLine("AlternateAppointment Parse error, CategoryColor not found, use default value.");
                                                }
                                            }
                                            else
                                            {
                                                Console.WriteLine("Error in retrieving CategoryColor JSON element");
                                            }


                                            if (AlternateAppointmentsJSON[z].TryGetProperty("ImageSource", out JsonElement ImageSource))
                                            {
                                                try
                                                {
                                                    TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment.ImageSource = ImageSource.GetString();
                                                }
                                                catch
                                                {
                                                    Console.WriteLine("AlternateAppointment Parse error, ImageSource not found, use default value.");
                                                }
                                            }
                                            else
                                            {
                                                Console.WriteLine("Error in retrieving ImageSource JSON element");
                                            }


                                            if (AlternateAppointmentsJSON[z].TryGetProperty("StartTime", out JsonElement StartTime))
                                            {
                                                try
                                                {
                                                    // Start and end times follow the ISO 8601 rule of
                                                    // GetDateTime; they are read independently, so
                                                    // nothing here checks that the end comes after the
                                                    // start.
                                                    TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment.StartTime = StartTime.GetDateTime();
                                                }
                                                catch
                                                {
                                                    Console.WriteLine("AlternateAppointment Parse error, StartTime not found, use default value.");
                                                }
                                            }
                                            else
                                            {
                                                Console.WriteLine("Error in retrieving StartTime JSON element");
                                            }


                                            if (AlternateAppointmentsJSON[z].TryGetProperty("EndTime", out JsonElement EndTime))
                                            {
                                                try
                                                {
                                                    TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment.EndTime = EndTime.GetDateTime();
                                                }
                                                catch
                                                {
                                                    Console.WriteLine("AlternateAppointment Parse error, EndTime not found, use default value.");
                                                }
                                            }
                                            else
                                            {
                                                Console.WriteLine("Error in retrieving EndTime JSON element");
                                            }


                                            if (AlternateAppointmentsJSON[z].TryGetProperty("Tag", out JsonElement Tag))
                                            {
                                                try
                                                {

                                                    // GetRawText returns the element's JSON text
                                                    // unchanged, so an object tag reaches the converter
                                                    // as "{...}" and a string tag arrives with its
                                                    // surrounding quotes; any exception from the
                                                    // converter is caught here and leaves Tag at its
                                                    // constructed value.
                                                    var TagStringJSON = Tag.GetRawText();
                                                    TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment.Tag = Helper_ConvertScheduleTagDataStringToObject(TagStringJSON);
                                                }
                                                catch
                                                {
                                                    Console.WriteLine("AlternateAppointment Parse error, Tag not found, use default value.");
                                                }
                                            }
                                            else
                                            {
                                                Console.WriteLine("Error in retrieving Tag JSON element");
                                            }


                                            #endregion
                                            // Added even when every field failed, so the day's
                                            // appointment count equals the length of the JSON
                                            // array.
                                            TempSchedulerDaySchedule_WeekDaySchedule.AlternateAppointments.Add(TempSchedulerDaySchedule_Week1_Day1_AlternateAppointment);
                                        }
                                    }

                                    // The labels equal the WeekNames entries, so every day found
                                    // in the JSON lands on the property of the same name.
                                    switch (WeekNames[wkDayIndex])
                                    {
                                        case "Sunday":
                                            TempSchedulerDaySchedule_WeekX.Sunday = TempSchedulerDaySchedule_WeekDaySchedule;
                                            break;
                                        case "Monday":
                                            TempSchedulerDaySchedule_WeekX.Monday = TempSchedulerDaySchedule_WeekDaySchedule;
                                            break;
                                        case "Tuesday":
                                            TempSchedulerDaySchedule_WeekX.Tuesday = TempSchedulerDaySchedule_WeekDaySchedule;
                                            break;
                                        case "Wednesday":
                                            TempSchedulerDaySchedule_WeekX.Wednesday = TempSchedulerDaySchedule_WeekDaySchedule;
                                            break;
                                        case "Thursday":
                                            TempSchedulerDaySchedule_WeekX.Thursday = TempSchedulerDaySchedule_WeekDaySchedule;
                                            break;
                                        case "Friday":
                                            TempSchedulerDaySchedule_WeekX.Friday = TempSchedulerDaySchedule_WeekDaySchedule;
                                            break;
                                        case "Saturday":
                                            TempSchedulerDaySchedule_WeekX.Saturday = TempSchedulerDaySchedule_WeekDaySchedule;
                                            break;
                                    }
                                    #endregion

                                }
                                else
                                {
                                    // A missing day leaves the fresh week's constructed value for
                                    // that day.
                                    Console.WriteLine("Error in retrieving " + WeekNames[wkDayIndex] + " JSON element");
                                }


                            }

                            // Assigns the finished week back onto the schedule by position; cases
                            // 0 to 3 cover every index the loop produces.
                            switch (wkIndex)
                            {
                                case 0:
                                    tmpSchedulerDaySchedule_Template.DaySchedule_Week1 = TempSchedulerDaySchedule_WeekX;
                                    break;
                                case 1:
                                    tmpSchedulerDaySchedule_Template.DaySchedule_Week2 = TempSchedulerDaySchedule_WeekX;
                                    break;
                                case 2:
                                    tmpSchedulerDaySchedule_Template.DaySchedule_Week3 = TempSchedulerDaySchedule_WeekX;
                                    break;
                                case 3:
                                    tmpSchedulerDaySchedule_Template.DaySchedule_Week4 = TempSchedulerDaySchedule_WeekX;
                                    break;
                            }

                        }
                        else
                        {
                            // A missing week key keeps the template's week object untouched.
                            Console.WriteLine("Error in retrieving " + weekElementNames[wkIndex] + " JSON element");
                        }


                    }
                    // The schedule is added only after all four weeks are processed, so a
                    // structural error anywhere inside it keeps it out of the result.
                    SchedulerDayScheduleList.Add(tmpSchedulerDaySchedule_Template);
                    #endregion
                }


            }
            catch
            {
                // Returns the schedules completed before the error, after the popup.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue during parsing the Scheduler Day Group List JSON file. It has been defaulted successfully.", "Error", PromptAlertWindowButtonEnum.Continue);
            }
            return SchedulerDayScheduleList;
        }

        /// <summary>
        /// Rewrites the configuration file from the main window's scheduler repository. False is
        /// returned only when deleting the old file throws; an error while creating or writing the
        /// file is shown in a popup and the method then returns true.
        /// </summary>
        private static bool Export_SchedulerConfigurationToJSONFile()
        {
            try
            {
                try
                {
                    // The delete has its own try so a failure here, such as a locked file, is
                    // logged and stops the method before a new file is created.
                    if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerConfigurationFileName()))
                    {
                        File.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerConfigurationFileName());
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Something wrong during deleting the schedulerConfiguration.json. Error was: " + ex.Message.ToString());
                    return false;
                }

                // StreamWriter with a path creates the file and writes UTF-8 without a byte-order
                // mark; the imports read with Encoding.UTF8, which accepts that text.
                using (StreamWriter file = new StreamWriter(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerConfigurationFileName()))
                {

                    // Generate data
                    Helper_UpdateSchedulerConfigurationInformation();

                    // Convert to json
                    var jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(((MainWindow)Application.Current.MainWindow).SchedulerRepo.Configuration);

                    // Write to file
                    file.Write("{\"Configuration\":" + jsonData + "}");
                    // Closing here flushes the text before the using block ends, so the Dispose
                    // that follows has nothing left to do.
                    file.Close();
                }

            }
            catch (Exception ex)
            {
                // Also reached when the main window is not a MainWindow (InvalidCastException) or
                // when Application.Current.MainWindow is read from a thread other than the
                // application's, which WPF rejects with InvalidOperationException.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }


            return true;
        }

        /// <summary>
        /// Same delete-then-write sequence as the configuration export, without a refresh step: it
        /// serializes the repository's Task data as it stands and wraps it under a "TaskList" root
        /// property, following the same one-property root object shape the imports read.
        /// </summary>
        private static bool Export_SchedulerTaskListToJSONFile()
        {
            try
            {
                try
                {
                    // A failed delete is logged and returns false before any new file is created.
                    if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskListFileName()))
                    {
                        File.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskListFileName());
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Something wrong during deleting the SchedulerTaskList.json. Error was: " + ex.Message.ToString());
                    return false;
                }

                using (StreamWriter file = new StreamWriter(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskListFileName()))
                {


                    // Convert to json
                    var jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task);

                    // Write to file
                    file.Write("{\"TaskList\":" + jsonData + "}");
                    // Closing flushes the written text before the using block disposes the writer.
                    file.Close();
                }

            }
            catch (Exception ex)
            {
                // Errors from the cast, the serialization or the write land here; they are shown
                // in a popup and the method continues to return true.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }


            return true;
        }
    }

}
