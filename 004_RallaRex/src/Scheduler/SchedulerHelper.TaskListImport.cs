/*
 * Loads the scheduler's task list from the JSON file in the application's roaming path and turns
 * it into an observable collection of SchedulerRepo_Task objects. The file is read whole, cleaned
 * of edge whitespace and NUL characters, and parsed. Each element of the root "TaskList" array
 * becomes one task: its top-level fields are filled first, then the six action-type sub-objects
 * (volume, mute, tones, messages, preset recall and GPO), one property at a time. A missing or
 * malformed scalar property is only logged to the console and keeps the task's existing value, and
 * a missing sub-object skips that block. Other exceptions, such as invalid JSON, a non-array list
 * or a non-string command entry, reach the single outer catch, which shows an alert popup and
 * returns whatever tasks were added so far.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using RallaRex.Helpers;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Scheduler
{
    internal static partial class SchedulerHelper
    {
        // Import the SchedulerTask List from the Scheduler Task List JSON file
        public static System.Collections.ObjectModel.ObservableCollection<SchedulerRepo_Task> Import_SchedulerTaskListFromJSONFile()
        {
            // The collection is created before the try so that the early missing-file return, the
            // normal return and the catch path all hand back this same object. If an exception
            // stops the loop, the collection still holds every task added before it.
            System.Collections.ObjectModel.ObservableCollection<SchedulerRepo_Task> TaskList_TEMP = new System.Collections.ObjectModel.ObservableCollection<SchedulerRepo_Task>();
            // Everything below runs under one catch, including the parse and every CommandList
            // loop. Only the scalar property reads have their own local guards, so any other
            // exception ends the whole import at the point where it is thrown.
            try
            {
                // Read the settings file
                if (!File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskListFileName()))
                {
                    // Return an empty list
                    return TaskList_TEMP;
                }

                // The path helper is called here a second time, after the existence check.
                // FileMode.Open with FileAccess.Read opens the existing file without creating or
                // truncating it.
                FileStream fs = new FileStream(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerTaskListFileName(), FileMode.Open, FileAccess.Read);
                // This StreamReader constructor still detects a byte order mark even though UTF-8
                // is passed, so a leading BOM is consumed and does not reach the JSON parser as
                // text.
                StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                // Trim removes leading and trailing whitespace but not NUL, because '\0' is not a
                // whitespace character, so the Replace is what deletes NULs, wherever they occur.
                // Example: text read as {"TaskList":[]} followed by two NULs survives Trim
                // unchanged, loses the NULs in Replace, and then parses to zero tasks.
                string JSONString = sr.ReadToEnd().Trim().Replace("\0", "");
                // Closing the reader also closes the FileStream it wraps, so the stream is already
                // closed when fs.Close runs next.
                sr.Close();
                // The text is parsed next. JsonDocument.Parse throws on invalid JSON, and
                // TryGetProperty throws if the root is not an object. A root without "TaskList",
                // or one whose TaskList is not an array, also ends in the outer catch through
                // GetArrayLength, so each of these cases shows the popup and returns an empty
                // collection.
                fs.Close();

                // Read all of the arrays
                if(!JsonDocument.Parse(JSONString).RootElement.TryGetProperty("TaskList", out JsonElement TaskList))
                {
                    // <TaskList> JSON element not found
                    Console.WriteLine("Error in retrieving TaskList JSON element");
                }

                // Get the Array length of the "TaskList" element
                int Length_TaskList = TaskList.GetArrayLength();
                // Get the enumerated "TaskList"
                List<JsonElement> TaskList_Enumerated = TaskList.EnumerateArray().ToList();
                // Loop through all of the tasks
                for (int i = 0; i < Length_TaskList; i++)
                {
                    // A new task is built for each array element, so any field absent from the
                    // JSON keeps whatever the SchedulerRepo_Task constructor gives it. Each
                    // element must be a JSON object, because TryGetProperty on a number, string or
                    // array throws and ends the import. "No" is read with GetInt32: 7 stores 7,
                    // while 7.5, "7" or 3000000000 fail inside the local try and leave the
                    // default.
                    SchedulerRepo_Task NewTask_TEMP = new SchedulerRepo_Task();

                    // Read SchedulerRepo_Task
                    if (TaskList_Enumerated[i].TryGetProperty("No", out JsonElement NO))
                        { try { NewTask_TEMP.No = NO.GetInt32(); } catch { Console.WriteLine("Task No Parse error, use default value."); } }
                    else { Console.WriteLine("Error in retrieving \"No\" JSON element"); }

                    // Task_Id uses GetInt64, so 3000000000 is accepted here even though it would
                    // fail GetInt32. A fractional number or a quoted string throws into the local
                    // catch, and the default id remains.
                    if (TaskList_Enumerated[i].TryGetProperty("Task_Id", out JsonElement Task_Id))
                        { try { NewTask_TEMP.Task_Id = Task_Id.GetInt64(); } catch { Console.WriteLine("Task_Id Parse error, use default value."); } }
                    else { Console.WriteLine("Error in retrieving \"Task_Id\" JSON element"); }

                    // GetString accepts a JSON string or a JSON null; null stores a null name. A
                    // number or boolean throws InvalidOperationException, which is caught locally,
                    // and the default stays. Property names are matched case-sensitively, so
                    // "task_name" counts as missing and is only logged.
                    if (TaskList_Enumerated[i].TryGetProperty("Task_Name", out JsonElement Task_Name))
                        { try { NewTask_TEMP.Task_Name = Task_Name.GetString(); } catch { Console.WriteLine("Task_Name Parse error, use default value."); } }
                    else { Console.WriteLine("Error in retrieving \"Task_Name\" JSON element"); }

                    // Task_Action is stored exactly as read. Nothing here compares it against
                    // known action names or uses it to decide which sub-objects below are read.
                    if (TaskList_Enumerated[i].TryGetProperty("Task_Action", out JsonElement Task_Action))
                        { try { NewTask_TEMP.Task_Action = Task_Action.GetString(); } catch { Console.WriteLine("Task_Action Parse error, use default value."); } }
                    else { Console.WriteLine("Error in retrieving \"Task_Action\" JSON element"); }

                    // Read SchedulerRepo_Task_ActionType_AdjustVolume
                    if (TaskList_Enumerated[i].TryGetProperty("Task_ActionType_AdjustVolume", out JsonElement Task_ActionType_AdjustVolume))
                    {
                        // Every action-type block is read whether or not Task_Action refers to it,
                        // so a task keeps the settings of every block present in its JSON.
                        // Output_Selected is an Int32: 3 is stored, while 3.5 or a value beyond
                        // Int32 range is logged and the default is kept.
                        if (Task_ActionType_AdjustVolume.TryGetProperty("Output_Selected", out JsonElement Output_Selected))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.Output_Selected = Output_Selected.GetInt32(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_Output_Selected Parse error, Output_Selected not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Output_Selected\" JSON element"); }

                        // Volumes are read as double and narrowed to float. Example: 0.75 becomes
                        // exactly 0.75f, and 1e40, beyond float range, becomes positive infinity
                        // instead of throwing. A quoted "0.75" throws InvalidOperationException,
                        // and the default is kept.
                        if (Task_ActionType_AdjustVolume.TryGetProperty("OutVol", out JsonElement OutVol))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.OutVol = (float)OutVol.GetDouble(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_OutVol Parse error, OutVol not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"OutVol\" JSON element"); }

                        // Each mix-in volume is an independent read with its own try, so one
                        // malformed value does not stop the properties after it in this block.
                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn1Vol", out JsonElement MixIn1Vol))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn1Vol = (float)MixIn1Vol.GetDouble(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn1Vol Parse error, MixIn1Vol not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn1Vol\" JSON element"); }

                        // No range check is applied to the volumes, so negative values such as
                        // -6.0 are stored as -6f, as written.
                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn2Vol", out JsonElement MixIn2Vol))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn2Vol = (float)MixIn2Vol.GetDouble(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn2Vol Parse error, MixIn2Vol not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn2Vol\" JSON element"); }

                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn3Vol", out JsonElement MixIn3Vol))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn3Vol = (float)MixIn3Vol.GetDouble(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn3Vol Parse error, MixIn3Vol not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn3Vol\" JSON element"); }

                        // The same float narrowing applies to every channel. A JSON null here
                        // throws inside GetDouble and is handled like any other bad value.
                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn4Vol", out JsonElement MixIn4Vol))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn4Vol = (float)MixIn4Vol.GetDouble(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn4Vol Parse error, MixIn4Vol not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn4Vol\" JSON element"); }

                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn5Vol", out JsonElement MixIn5Vol))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn5Vol = (float)MixIn5Vol.GetDouble(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn5Vol Parse error, MixIn5Vol not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn5Vol\" JSON element"); }

                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn6Vol", out JsonElement MixIn6Vol))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn6Vol = (float)MixIn6Vol.GetDouble(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn6Vol Parse error, MixIn6Vol not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn6Vol\" JSON element"); }

                        // MixInLocalVol and MixInMessageVol follow the numbered channels with the
                        // same double-to-float conversion and the same per-property fallback.
                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixInLocalVol", out JsonElement MixInLocalVol))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixInLocalVol = (float)MixInLocalVol.GetDouble(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixInLocalVol Parse error, MixInLocalVol not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixInLocalVol\" JSON element"); }

                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixInMessageVol", out JsonElement MixInMessageVol))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixInMessageVol = (float)MixInMessageVol.GetDouble(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixInMessageVol Parse error, MixInMessageVol not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixInMessageVol\" JSON element"); }

                        // Override flags use GetBoolean, which accepts only the JSON literals true
                        // and false. A quoted "true", the number 1 or null throws
                        // InvalidOperationException, so the flag keeps its default and one console
                        // line is written.
                        if (Task_ActionType_AdjustVolume.TryGetProperty("OutVolOvrd", out JsonElement OutVolOvrd))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.OutVolOvrd = OutVolOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_OutVolOvrd Parse error, OutVolOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"OutVolOvrd\" JSON element"); }

                        // Each per-channel override flag is read separately from the matching
                        // volume above, so a valid flag is stored even when that channel's volume
                        // was malformed, and the reverse also holds.
                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn1VolOvrd", out JsonElement MixIn1VolOvrd))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn1VolOvrd = MixIn1VolOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn1VolOvrd Parse error, MixIn1VolOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn1VolOvrd\" JSON element"); }

                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn2VolOvrd", out JsonElement MixIn2VolOvrd))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn2VolOvrd = MixIn2VolOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn2VolOvrd Parse error, MixIn2VolOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn2VolOvrd\" JSON element"); }

                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn3VolOvrd", out JsonElement MixIn3VolOvrd))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn3VolOvrd = MixIn3VolOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn3VolOvrd Parse error, MixIn3VolOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn3VolOvrd\" JSON element"); }

                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn4VolOvrd", out JsonElement MixIn4VolOvrd))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn4VolOvrd = MixIn4VolOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn4VolOvrd Parse error, MixIn4VolOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn4VolOvrd\" JSON element"); }

                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn5VolOvrd", out JsonElement MixIn5VolOvrd))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn5VolOvrd = MixIn5VolOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn5VolOvrd Parse error, MixIn5VolOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn5VolOvrd\" JSON element"); }

                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixIn6VolOvrd", out JsonElement MixIn6VolOvrd))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixIn6VolOvrd = MixIn6VolOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixIn6VolOvrd Parse error, MixIn6VolOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn6VolOvrd\" JSON element"); }

                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixInLocalVolOvrd", out JsonElement MixInLocalVolOvrd))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixInLocalVolOvrd = MixInLocalVolOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixInLocalVolOvrd Parse error, MixInLocalVolOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixInLocalVolOvrd\" JSON element"); }

                        if (Task_ActionType_AdjustVolume.TryGetProperty("MixInMessageVolOvrd", out JsonElement MixInMessageVolOvrd))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.MixInMessageVolOvrd = MixInMessageVolOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_MixInMessageVolOvrd Parse error, MixInMessageVolOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixInMessageVolOvrd\" JSON element"); }

                        // Commands is a single string read separately from the CommandList array
                        // below. Nothing here derives one from the other, so both are stored as
                        // found, even if they disagree.
                        if (Task_ActionType_AdjustVolume.TryGetProperty("Commands", out JsonElement Commands))
                            { try { NewTask_TEMP.Task_ActionType_AdjustVolume.Commands = Commands.GetString(); } catch { Console.WriteLine("TaskActionType_AdjustVolume_Commands Parse error, Commands not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Commands\" JSON element"); }
                        
                        // Unlike the scalar fields, this loop has no local try. A CommandList that
                        // is not an array makes GetArrayLength throw, and a numeric or boolean
                        // entry makes GetString throw. Either ends the whole import in the outer
                        // catch, which drops this task and every later one. A missing CommandList
                        // is only logged.
                        if (!Task_ActionType_AdjustVolume.TryGetProperty("CommandList", out JsonElement CommandList)) 
                            { Console.WriteLine("TaskActionType_AdjustVolume_Commands Parse error, Command not found, use default value."); }
                        else 
                        {
                            // Get the Array length of the "CommandList" element
                            int Length_CommandList = CommandList.GetArrayLength();
                            // Get the enumerated "CommandList"
                            List<JsonElement> CommandList_Enumerated = CommandList.EnumerateArray().ToList();
                            // Loop through the command list
                            for (int j = 0;  j < Length_CommandList; j++)
                            {
                                // GetString returns null for a JSON null entry, and that null is
                                // still added. String entries are copied as text.
                                string Command_TEMP = CommandList_Enumerated[j].GetString();
                                // Entries are added in array order, so ["A","B"] appends "A" and
                                // then "B".
                                NewTask_TEMP.Task_ActionType_AdjustVolume.CommandList.Add(Command_TEMP);
                            }
                        }
                        
                    } else { Console.WriteLine("Error in retrieving Task_ActionType_AdjustVolume JSON element"); }

                    // Read SchedulerRepo_Task_ActionType_MuteUnmute
                    if (TaskList_Enumerated[i].TryGetProperty("Task_ActionType_MuteUnmute", out JsonElement Task_ActionType_MuteUnmute))
                    {
                        // The mute block follows the volume block's structure: the same Int32 rule
                        // for Output_Selected, then booleans where the volume block had floats. A
                        // missing "Task_ActionType_MuteUnmute" object is logged, and all of its
                        // fields keep their defaults.
                        if (Task_ActionType_MuteUnmute.TryGetProperty("Output_Selected", out JsonElement Output_Selected))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.Output_Selected = Output_Selected.GetInt32(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_Output_Selected Parse error, Output_Selected not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Output_Selected\" JSON element"); }
                        
                        // Mute states accept only the true and false literals. 0, 1 and quoted
                        // strings are rejected into the local catch, so the mute state keeps its
                        // default.
                        if (Task_ActionType_MuteUnmute.TryGetProperty("OutMute", out JsonElement OutMute))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.OutMute = OutMute.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_OutMute Parse error, OutMute not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"OutMute\" JSON element"); }

                        // Each numbered mix-in mute is an independent boolean read, so one bad
                        // entry does not stop the reads after it.
                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn1Mute", out JsonElement MixIn1Mute))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn1Mute = MixIn1Mute.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn1Mute Parse error, MixIn1Mute not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn1Mute\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn2Mute", out JsonElement MixIn2Mute))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn2Mute = MixIn2Mute.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn2Mute Parse error, MixIn2Mute not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn2Mute\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn3Mute", out JsonElement MixIn3Mute))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn3Mute = MixIn3Mute.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn3Mute Parse error, MixIn3Mute not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn3Mute\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn4Mute", out JsonElement MixIn4Mute))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn4Mute = MixIn4Mute.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn4Mute Parse error, MixIn4Mute not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn4Mute\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn5Mute", out JsonElement MixIn5Mute))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn5Mute = MixIn5Mute.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn5Mute Parse error, MixIn5Mute not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn5Mute\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn6Mute", out JsonElement MixIn6Mute))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn6Mute = MixIn6Mute.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn6Mute Parse error, MixIn6Mute not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn6Mute\" JSON element"); }

                        // The local and message mix-in mutes use the same literal-only boolean
                        // rule as the numbered channels.
                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixInLocalMute", out JsonElement MixInLocalMute))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixInLocalMute = MixInLocalMute.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixInLocalMute Parse error, MixInLocalMute not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixInLocalMute\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixInMessageMute", out JsonElement MixInMessageMute))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixInMessageMute = MixInMessageMute.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixInMessageMute Parse error, MixInLocalMessage not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixInMessageMute\" JSON element"); }

                        // The mute override flags follow, one boolean read per channel. They are
                        // read separately from the mute states above them, so a flag and its mute
                        // state can be valid independently.
                        if (Task_ActionType_MuteUnmute.TryGetProperty("OutMuteOvrd", out JsonElement OutMuteOvrd))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.OutMuteOvrd = OutMuteOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_OutMuteOvrd Parse error, OutMuteOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"OutMuteOvrd\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn1MuteOvrd", out JsonElement MixIn1MuteOvrd))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn1MuteOvrd = MixIn1MuteOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn1MuteOvrd Parse error, MixIn1MuteOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn1MuteOvrd\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn2MuteOvrd", out JsonElement MixIn2MuteOvrd))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn2MuteOvrd = MixIn2MuteOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn2MuteOvrd Parse error, MixIn2MuteOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn2MuteOvrd\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn3MuteOvrd", out JsonElement MixIn3MuteOvrd))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn3MuteOvrd = MixIn3MuteOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn3MuteOvrd Parse error, MixIn3MuteOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn3MuteOvrd\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn4MuteOvrd", out JsonElement MixIn4MuteOvrd))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn4MuteOvrd = MixIn4MuteOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn4MuteOvrd Parse error, MixIn4MuteOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn4MuteOvrd\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn5MuteOvrd", out JsonElement MixIn5MuteOvrd))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn5MuteOvrd = MixIn5MuteOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn5MuteOvrd Parse error, MixIn5MuteOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn5MuteOvrd\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixIn6MuteOvrd", out JsonElement MixIn6MuteOvrd))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixIn6MuteOvrd = MixIn6MuteOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixIn6MuteOvrd Parse error, MixIn6MuteOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixIn6MuteOvrd\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixInLocalMuteOvrd", out JsonElement MixInLocalMuteOvrd))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixInLocalMuteOvrd = MixInLocalMuteOvrd.GetBoolean(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_MixInLocalMuteOvrd Parse error, MixInLocalMuteOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixInLocalMuteOvrd\" JSON element"); }

                        if (Task_ActionType_MuteUnmute.TryGetProperty("MixInMessageMuteOvrd", out JsonElement MixInMessageMuteOvrd))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.MixInMessageMuteOvrd = MixInMessageMuteOvrd.GetBoolean(); } catch { Console.WriteLine("je_TaskActionType_MuteUnmute_MixInMessageMuteOvrd Parse error, MixInMessageMuteOvrd not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"MixInMessageMuteOvrd\" JSON element"); }

                        // As in the volume block, Commands is a single string read separately from
                        // the array that follows.
                        if (Task_ActionType_MuteUnmute.TryGetProperty("Commands", out JsonElement Commands))
                            { try { NewTask_TEMP.Task_ActionType_MuteUnmute.Commands = Commands.GetString(); } catch { Console.WriteLine("TaskActionType_MuteUnmute_Commands Parse error, Commands not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Commands\" JSON element"); }
                        
                        // This is the same unguarded loop as in the volume block. A non-array
                        // value or a non-string entry aborts the import through the outer catch,
                        // and a missing CommandList only writes a console line.
                        if (!Task_ActionType_MuteUnmute.TryGetProperty("CommandList", out JsonElement CommandList)) 
                            { Console.WriteLine("TaskActionType_MuteUnmute_CommandList Parse error, Command not found, use default value."); }
                        else 
                        {
                            // Get the Array length of the "CommandList" element
                            int Length_CommandList = CommandList.GetArrayLength();
                            // Get the enumerated "CommandList"
                            List<JsonElement> CommandList_Enumerated = CommandList.EnumerateArray().ToList();
                            // Loop through the command list
                            for (int j = 0;  j < Length_CommandList; j++)
                            {
                                // Null entries become null strings, and entries keep their JSON
                                // order.
                                string Command_TEMP = CommandList_Enumerated[j].GetString();
                                NewTask_TEMP.Task_ActionType_MuteUnmute.CommandList.Add(Command_TEMP);
                            }
                        }
                    } else { Console.WriteLine("Error in retrieving Task_ActionType_MuteUnmute JSON element"); }

                    // Read SchedulerRepo_Task_ActionType_Tones
                    if (TaskList_Enumerated[i].TryGetProperty("Task_ActionType_Tones", out JsonElement Task_ActionType_Tones))
                    {
                        // The tone block begins with ToneName, which takes a string or null. Only
                        // the name is stored here; nothing resolves or checks it.
                        if (Task_ActionType_Tones.TryGetProperty("ToneName", out JsonElement ToneName))
                            { try { NewTask_TEMP.Task_ActionType_Tones.ToneName = ToneName.GetString(); } catch { Console.WriteLine("TaskActionType_Tones_ToneName Parse error, ToneName not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"ToneName\" JSON element"); }

                        // Output_Selected again uses GetInt32, so fractional or out-of-range
                        // numbers keep the default.
                        if (Task_ActionType_Tones.TryGetProperty("Output_Selected", out JsonElement Output_Selected))
                            { try { NewTask_TEMP.Task_ActionType_Tones.Output_Selected = Output_Selected.GetInt32(); } catch { Console.WriteLine("TaskActionType_Tones_Output_Selected Parse error, Output_Selected not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Output_Selected\" JSON element"); }

                        // Duration_Mode is a free-form string. No check against allowed modes is
                        // made here, so any text, including an empty string, is stored as given.
                        if (Task_ActionType_Tones.TryGetProperty("Duration_Mode", out JsonElement Duration_Mode))
                            { try { NewTask_TEMP.Task_ActionType_Tones.Duration_Mode = Duration_Mode.GetString(); } catch { Console.WriteLine("TaskActionType_Tones_Duration_Mode Parse error, Duration_Mode not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Duration_Mode\" JSON element"); }

                        // The second-valued fields are whole numbers read with GetInt32. Example:
                        // 10 stores 10, while 2.5 throws FormatException and keeps the default.
                        // Negative values such as -5 pass through unchanged because no range check
                        // is made.
                        if (Task_ActionType_Tones.TryGetProperty("Duration_Seconds", out JsonElement Duration_Seconds))
                            { try { NewTask_TEMP.Task_ActionType_Tones.Duration_Seconds = Duration_Seconds.GetInt32(); } catch { Console.WriteLine("TaskActionType_Tones_Duration_Seconds Parse error, Duration_Seconds not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Duration_Seconds\" JSON element"); }

                        // The pre-delay and post-delay are separate reads, so one can be stored
                        // while the other falls back to its default.
                        if (Task_ActionType_Tones.TryGetProperty("PreMessageDelay_Seconds", out JsonElement PreMessageDelay_Seconds))
                            { try { NewTask_TEMP.Task_ActionType_Tones.PreMessageDelay_Seconds = PreMessageDelay_Seconds.GetInt32(); } catch { Console.WriteLine("TaskActionType_Tones_PreMessageDelay_Seconds Parse error, PreMessageDelay_Seconds not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"PreMessageDelay_Seconds\" JSON element"); }

                        if (Task_ActionType_Tones.TryGetProperty("PostMessageDelay_Seconds", out JsonElement PostMessageDelay_Seconds))
                            { try { NewTask_TEMP.Task_ActionType_Tones.PostMessageDelay_Seconds = PostMessageDelay_Seconds.GetInt32(); } catch { Console.WriteLine("TaskActionType_Tones_PostMessageDelay_Seconds Parse error, PostMessageDelay_Seconds not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"PostMessageDelay_Seconds\" JSON element"); }

                        // RepeatMessage_Enable is read independently of the repeat count and the
                        // repeat delay, so those values are stored even when it is false.
                        if (Task_ActionType_Tones.TryGetProperty("RepeatMessage_Enable", out JsonElement RepeatMessage_Enable))
                            { try { NewTask_TEMP.Task_ActionType_Tones.RepeatMessage_Enable = RepeatMessage_Enable.GetBoolean(); } catch { Console.WriteLine("TaskActionType_Tones_RepeatMessage_Enable Parse error, RepeatMessage_Enable not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"RepeatMessage_Enable\" JSON element"); }

                        // A repeat count of 0 is accepted like any other Int32. Only non-integers,
                        // out-of-range numbers and non-numbers fall back to the default.
                        if (Task_ActionType_Tones.TryGetProperty("RepeatMessage_RepeatCount", out JsonElement RepeatMessage_RepeatCount))
                            { try { NewTask_TEMP.Task_ActionType_Tones.RepeatMessage_RepeatCount = RepeatMessage_RepeatCount.GetInt32(); } catch { Console.WriteLine("TaskActionType_Tones_RepeatMessage_RepeatCount Parse error, RepeatMessage_RepeatCount not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"RepeatMessage_RepeatCount\" JSON element"); }

                        // The delay between repeats follows the same Int32 rule. Example: 30
                        // stores 30, and "30" as a string is rejected into the local catch.
                        if (Task_ActionType_Tones.TryGetProperty("RepeatMessage_DelayBetweenRepeat_Seconds", out JsonElement RepeatMessage_DelayBetweenRepeat_Seconds))
                            { try { NewTask_TEMP.Task_ActionType_Tones.RepeatMessage_DelayBetweenRepeat_Seconds = RepeatMessage_DelayBetweenRepeat_Seconds.GetInt32(); } catch { Console.WriteLine("TaskActionType_Tones_RepeatMessage_DelayBetweenRepeat_Seconds Parse error, RepeatMessage_DelayBetweenRepeat_Seconds not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"RepeatMessage_DelayBetweenRepeat_Seconds\" JSON element"); }

                        // As in the earlier blocks, Commands is a single string read separately
                        // from the CommandList array.
                        if (Task_ActionType_Tones.TryGetProperty("Commands", out JsonElement Commands))
                            { try { NewTask_TEMP.Task_ActionType_Tones.Commands = Commands.GetString(); } catch { Console.WriteLine("TaskActionType_Tones_Commands Parse error, Commands not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Commands\" JSON element"); }
                        
                        // This loop has no local guard, so any non-string, non-null entry ends the
                        // import through the outer catch.
                        if (!Task_ActionType_Tones.TryGetProperty("CommandList", out JsonElement CommandList)) 
                            { Console.WriteLine("TaskActionType_Tones_Commands Parse error, Command not found, use default value."); }
                        else 
                        {
                            // Get the Array length of the "CommandList" element
                            int Length_CommandList = CommandList.GetArrayLength();
                            // Get the enumerated "CommandList"
                            List<JsonElement> CommandList_Enumerated = CommandList.EnumerateArray().ToList();
                            // Loop through the command list
                            for (int j = 0;  j < Length_CommandList; j++)
                            {
                                // A JSON null entry becomes a null string. Each string entry is
                                // taken as written.
                                string Command_TEMP = CommandList_Enumerated[j].GetString();
                                // Entries are appended in array order.
                                NewTask_TEMP.Task_ActionType_Tones.CommandList.Add(Command_TEMP);
                            }
                        }
                        
                    } else { Console.WriteLine("Error in retrieving TaskActionType_Tones JSON element"); }

                    // Read SchedulerRepo_Task_ActionType_Messages
                    if (TaskList_Enumerated[i].TryGetProperty("Task_ActionType_Messages", out JsonElement Task_ActionType_Messages))
                    {
                        // The message block reads FileName as a string or null. Nothing here
                        // checks the name against the file system; the value is only stored.
                        if (Task_ActionType_Messages.TryGetProperty("FileName", out JsonElement FileName))
                            { try { NewTask_TEMP.Task_ActionType_Messages.FileName = FileName.GetString(); } catch { Console.WriteLine("TaskActionType_Messages_FileName Parse error, FileName not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"FileName\" JSON element"); }

                        // The rest of the message block uses the same property names and
                        // conversion rules as the tone block, but writes to the
                        // Task_ActionType_Messages object instead.
                        if (Task_ActionType_Messages.TryGetProperty("Output_Selected", out JsonElement Output_Selected))
                            { try { NewTask_TEMP.Task_ActionType_Messages.Output_Selected = Output_Selected.GetInt32(); } catch { Console.WriteLine("TaskActionType_Messages_Output_Selected Parse error, Output_Selected not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Output_Selected\" JSON element"); }

                        // Duration_Mode is stored as any text, with no validation, just as in the
                        // tone block.
                        if (Task_ActionType_Messages.TryGetProperty("Duration_Mode", out JsonElement Duration_Mode))
                            { try { NewTask_TEMP.Task_ActionType_Messages.Duration_Mode = Duration_Mode.GetString(); } catch { Console.WriteLine("TaskActionType_Messages_Duration_Mode Parse error, Duration_Mode not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Duration_Mode\" JSON element"); }

                        // Durations are whole seconds read with GetInt32, so 2.5 falls back to the
                        // default and -1 is stored unchanged.
                        if (Task_ActionType_Messages.TryGetProperty("Duration_Seconds", out JsonElement Duration_Seconds))
                            { try { NewTask_TEMP.Task_ActionType_Messages.Duration_Seconds = Duration_Seconds.GetInt32(); } catch { Console.WriteLine("TaskActionType_Messages_Duration_Seconds Parse error, Duration_Seconds not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Duration_Seconds\" JSON element"); }

                        if (Task_ActionType_Messages.TryGetProperty("PreMessageDelay_Seconds", out JsonElement PreMessageDelay_Seconds))
                            { try { NewTask_TEMP.Task_ActionType_Messages.PreMessageDelay_Seconds = PreMessageDelay_Seconds.GetInt32(); } catch { Console.WriteLine("TaskActionType_Messages_PreMessageDelay_Seconds Parse error, PreMessageDelay_Seconds not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"PreMessageDelay_Seconds\" JSON element"); }

                        if (Task_ActionType_Messages.TryGetProperty("PostMessageDelay_Seconds", out JsonElement PostMessageDelay_Seconds))
                            { try { NewTask_TEMP.Task_ActionType_Messages.PostMessageDelay_Seconds = PostMessageDelay_Seconds.GetInt32(); } catch { Console.WriteLine("TaskActionType_Messages_PostMessageDelay_Seconds Parse error, PostMessageDelay_Seconds not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"PostMessageDelay_Seconds\" JSON element"); }

                        // The repeat flag accepts only boolean literals. The count and delay below
                        // are read regardless of its value.
                        if (Task_ActionType_Messages.TryGetProperty("RepeatMessage_Enable", out JsonElement RepeatMessage_Enable))
                            { try { NewTask_TEMP.Task_ActionType_Messages.RepeatMessage_Enable = RepeatMessage_Enable.GetBoolean(); } catch { Console.WriteLine("TaskActionType_Messages_RepeatMessage_Enable Parse error, RepeatMessage_Enable not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"RepeatMessage_Enable\" JSON element"); }

                        if (Task_ActionType_Messages.TryGetProperty("RepeatMessage_RepeatCount", out JsonElement RepeatMessage_RepeatCount))
                            { try { NewTask_TEMP.Task_ActionType_Messages.RepeatMessage_RepeatCount = RepeatMessage_RepeatCount.GetInt32(); } catch { Console.WriteLine("TaskActionType_Messages_RepeatMessage_RepeatCount Parse error, RepeatMessage_RepeatCount not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"RepeatMessage_RepeatCount\" JSON element"); }

                        if (Task_ActionType_Messages.TryGetProperty("RepeatMessage_DelayBetweenRepeat_Seconds", out JsonElement RepeatMessage_DelayBetweenRepeat_Seconds))
                            { try { NewTask_TEMP.Task_ActionType_Messages.RepeatMessage_DelayBetweenRepeat_Seconds = RepeatMessage_DelayBetweenRepeat_Seconds.GetInt32(); } catch { Console.WriteLine("TaskActionType_Messages_RepeatMessage_DelayBetweenRepeat_Seconds Parse error, RepeatMessage_DelayBetweenRepeat_Seconds not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"RepeatMessage_DelayBetweenRepeat_Seconds\" JSON element"); }

                        // Commands and CommandList are read separately here as well.
                        if (Task_ActionType_Messages.TryGetProperty("Commands", out JsonElement Commands))
                            { try { NewTask_TEMP.Task_ActionType_Messages.Commands = Commands.GetString(); } catch { Console.WriteLine("TaskActionType_Messages_Commands Parse error, Commands not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Commands\" JSON element"); }
                        
                        // A missing CommandList is only logged. A wrong-typed CommandList or entry
                        // aborts the import through the outer catch.
                        if (!Task_ActionType_Messages.TryGetProperty("CommandList", out JsonElement CommandList)) 
                            { Console.WriteLine("TaskActionType_Messages_Commands Parse error, Command not found, use default value."); }
                        else 
                        {
                            // Get the Array length of the "CommandList" element
                            int Length_CommandList = CommandList.GetArrayLength();
                            // Get the enumerated "CommandList"
                            List<JsonElement> CommandList_Enumerated = CommandList.EnumerateArray().ToList();
                            // Loop through the command list
                            for (int j = 0;  j < Length_CommandList; j++)
                            {
                                // Null entries are kept as null strings, and JSON order is
                                // preserved.
                                string Command_TEMP = CommandList_Enumerated[j].GetString();
                                NewTask_TEMP.Task_ActionType_Messages.CommandList.Add(Command_TEMP);
                            }
                        }
                    } else { Console.WriteLine("Error in retrieving TaskActionType_Messages JSON element"); }

                    // Read SchedulerRepo_RecallPresets
                    if (TaskList_Enumerated[i].TryGetProperty("Task_ActionType_RecallPresets", out JsonElement Task_ActionType_RecallPresets))
                    {
                        // Preset_Selected is an Int32. Example: 4 stores 4, while 4.5 or "4" keeps
                        // the default after one console line. No check against the number of
                        // available presets is made here.
                        if (Task_ActionType_RecallPresets.TryGetProperty("Preset_Selected", out JsonElement Preset_Selected))
                            { try { NewTask_TEMP.Task_ActionType_RecallPresets.Preset_Selected = Preset_Selected.GetInt32(); } catch { Console.WriteLine("je_TaskActionType_RecallPresets_Preset_Selected Parse error, Preset_Selected not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Preset_Selected\" JSON element"); }

                        // This block has only a preset number and its commands; Commands is a
                        // single string separate from the array below.
                        if (Task_ActionType_RecallPresets.TryGetProperty("Commands", out JsonElement Commands))
                            { try { NewTask_TEMP.Task_ActionType_RecallPresets.Commands = Commands.GetString(); } catch { Console.WriteLine("TaskActionType_RecallPresets_Commands Parse error, Commands not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Commands\" JSON element"); }

                        // Same unguarded CommandList loop: a bad type here ends the whole import.
                        if (!Task_ActionType_RecallPresets.TryGetProperty("CommandList", out JsonElement CommandList))
                            { Console.WriteLine("TaskActionType_RecallPresets_Commands Parse error, Command not found, use default value."); }
                        else
                        {
                            // Get the Array length of the "CommandList" element
                            int Length_CommandList = CommandList.GetArrayLength();
                            // Get the enumerated "CommandList"
                            List<JsonElement> CommandList_Enumerated = CommandList.EnumerateArray().ToList();
                            // Loop through the command list
                            for (int j = 0; j < Length_CommandList; j++)
                            {
                                // Entries are added in order, and a JSON null is added as a null
                                // string.
                                string Command_TEMP = CommandList_Enumerated[j].GetString();
                                NewTask_TEMP.Task_ActionType_RecallPresets.CommandList.Add(Command_TEMP);
                            }
                        }
                    } else { Console.WriteLine("Error in retrieving TaskActionType_RecallPresets_Preset_Selected JSON element"); }

                    // Read SchedulerRepo_GPO:
                    if (TaskList_Enumerated[i].TryGetProperty("Task_ActionType_GPO", out JsonElement Task_ActionType_GPO))
                    {
                        // GPO_Selected is read with GetInt32 and stored without a range check. A
                        // fractional value keeps the default.
                        if (Task_ActionType_GPO.TryGetProperty("GPO_Selected", out JsonElement GPO_Selected))
                            { try { NewTask_TEMP.Task_ActionType_GPO.GPO_Selected = GPO_Selected.GetInt32(); } catch { Console.WriteLine("TaskActionType_GPO_GPO_Selected Parse error, GPO_Selected not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"GPO_Selected\" JSON element"); }

                        // GPO_ModeActive is an integer, not a boolean. 1 stores 1, while true
                        // throws InvalidOperationException and the default is kept.
                        if (Task_ActionType_GPO.TryGetProperty("GPO_ModeActive", out JsonElement GPO_ModeActive))
                            { try { NewTask_TEMP.Task_ActionType_GPO.GPO_ModeActive = GPO_ModeActive.GetInt32(); } catch { Console.WriteLine("TaskActionType_GPO_GPO_ModeActive Parse error, GPO_ModeActive not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"GPO_ModeActive\" JSON element"); }

                        // The GPO block ends, like the others, with a Commands string and the
                        // CommandList array.
                        if (Task_ActionType_GPO.TryGetProperty("Commands", out JsonElement Commands))
                            { try { NewTask_TEMP.Task_ActionType_GPO.Commands = Commands.GetString(); } catch { Console.WriteLine("TaskActionType_GPO_Commands Parse error, Commands not found, use default value."); } }
                        else { Console.WriteLine("Error in retrieving \"Commands\" JSON element"); }

                        // A missing CommandList is only logged. A non-array value or a non-string
                        // entry aborts the import in the outer catch.
                        if (!Task_ActionType_GPO.TryGetProperty("CommandList", out JsonElement CommandList))
                            { Console.WriteLine("TaskActionType_GPO_Commands Parse error, Command not found, use default value."); }
                        else
                        {
                            // Get the Array length of the "CommandList" element
                            int Length_CommandList = CommandList.GetArrayLength();
                            // Get the enumerated "CommandList"
                            List<JsonElement> CommandList_Enumerated = CommandList.EnumerateArray().ToList();
                            // Loop through the command list
                            for (int j = 0; j < Length_CommandList; j++)
                            {
                                // Each string or null entry is added to the GPO command list.
                                string Command_TEMP = CommandList_Enumerated[j].GetString();
                                // JSON order is preserved in the stored list.
                                NewTask_TEMP.Task_ActionType_GPO.CommandList.Add(Command_TEMP);
                            }
                        }
                    }
                    else { Console.WriteLine("Error in retrieving TaskActionType_GPO JSON element"); }

                    // A task is added only after all six blocks are processed. An exception inside
                    // any CommandList loop therefore leaves this task out, while tasks added
                    // earlier stay in the collection.
                    TaskList_TEMP.Add(NewTask_TEMP);
                }
            }
            catch
            {
                // Load Error message
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue during parsing the Scheduler Task List JSON file. It has been defaulted successfully.", "Error", PromptAlertWindowButtonEnum.Continue);
            }
            // This return is reached both after a full read and after the catch has shown its
            // popup; in the second case the collection is whatever was filled before the failure.
            // Each call creates a new collection, so separate imports never share one.
            return TaskList_TEMP;
        }
    }
}
