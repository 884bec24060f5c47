/*
 * Copies a renamed task's or task group's name from its entry in the shared scheduler repository
 * into every copy of that name held inside task groups and day groups. It also checks that no task
 * group or day group is empty. Each refresh helper first finds the source entry by id, then walks
 * the nested group lists and overwrites the matching entries. Exceptions in the refresh helpers
 * are caught and shown as an alert popup instead of being rethrown. The validity check shows one
 * combined alert and returns false, so a caller can stop on that result.
 */
using System;
using System.Windows;
using RallaRex.Repository;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// Interaction logic for SchedulerManageTasksWindow.xaml
    /// </summary>
    public partial class SchedulerManageTasksWindow : Window
    {

        #region [ HELPER FUNCTIONS ]

        /// <summary>
        /// Pushes the current name of the task with this id from the Task list into the copies
        /// stored in task groups and day groups. A later rename is picked up only when this is
        /// called again.
        /// </summary>
        private void Helper_RefreshAllTaskNamesInRepository(long taskItemId)
        {
            try
            {
                // Stays 0 if no task has this id, so the first task's name is the one that gets
                // copied.
                int SchedulerRepo_TaskPosition = 0;


                for (int i = 0; i < MainWindowRef.SchedulerRepo.Task.Count; i++)
                {
                    if (MainWindowRef.SchedulerRepo.Task[i].Task_Id == taskItemId)
                    {
                        SchedulerRepo_TaskPosition = i;
                        break;
                    }
                }

                // Task group entries are matched by id alone, with no type check, and only
                // Task_Name is updated there.
                for (int i = 0; i < MainWindowRef.SchedulerRepo.TaskGroup.Count; i++)
                {
                    for (int o = 0; o < MainWindowRef.SchedulerRepo.TaskGroup[i].Tasks.Count; o++)
                    {
                        if (MainWindowRef.SchedulerRepo.TaskGroup[i].Tasks[o].Task_Id == taskItemId)
                        {
                            Console.WriteLine($"Changed TaskGroup[{i}].Name =\"{MainWindowRef.SchedulerRepo.TaskGroup[i].Tasks[o].Task_Name}\" TO \"{MainWindowRef.SchedulerRepo.Task[SchedulerRepo_TaskPosition].Task_Name}\"");

                            MainWindowRef.SchedulerRepo.TaskGroup[i].Tasks[o].Task_Name = MainWindowRef.SchedulerRepo.Task[SchedulerRepo_TaskPosition].Task_Name;
                        }
                    }
                }

                for (int i = 0; i < MainWindowRef.SchedulerRepo.DayGroup.Count; i++)
                {
                    for (int o = 0; o < MainWindowRef.SchedulerRepo.DayGroup[i].Tasks.Count; o++)
                    {
                        // Day groups hold mixed entries, so both the type and the id must match.
                        // Both Common_Name and Task_Name are set so the two fields stay the same.
                        if (MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[o].Common_Type == 0 && MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[o].Task_Id == taskItemId)
                        {
                            Console.WriteLine($"Changed TaskGroup[{i}].Name =\"{MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[o].Task_Name}\" TO \"{MainWindowRef.SchedulerRepo.Task[SchedulerRepo_TaskPosition].Task_Name}\"");
                            MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[o].Common_Name = MainWindowRef.SchedulerRepo.Task[SchedulerRepo_TaskPosition].Task_Name;
                            MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[o].Task_Name = MainWindowRef.SchedulerRepo.Task[SchedulerRepo_TaskPosition].Task_Name;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only shown to the user and the method returns normally, so the
                // caller cannot tell that the refresh stopped partway.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + ex.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);
            }
        }
        /// <summary>
        /// Only day groups are updated here. Task groups are searched just to find the source name,
        /// and a missing id falls back to position 0, as in the task refresh.
        /// </summary>
        private void Helper_RefreshAllTaskGroupNamesInRepository(long taskGroupId)
        {
            int positionInSchedulerRepoTaskGroup = 0;
            try
            {
                for (int i = 0; i < MainWindowRef.SchedulerRepo.TaskGroup.Count; i++)
                {
                    if (MainWindowRef.SchedulerRepo.TaskGroup[i].TaskGroup_Id == taskGroupId)
                    {
                        positionInSchedulerRepoTaskGroup = i;
                        break;
                    }
                }




                for (int i = 0; i < MainWindowRef.SchedulerRepo.DayGroup.Count; i++)
                {
                    for (int o = 0; o < MainWindowRef.SchedulerRepo.DayGroup[i].Tasks.Count; o++)
                    {
                        // Restricts the update to day group entries that refer to a task group,
                        // leaving task entries that share the same id value untouched.
                        if (MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[o].Common_Type == RepoConfig.SchedulerRepo_TaskTypes.TaskGroup && MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[o].TaskGroup_Id == taskGroupId)
                        {
                            Console.WriteLine($"Changed TaskGroup[{i}].Name =\"{MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[o].Task_Name}\" TO \"{MainWindowRef.SchedulerRepo.TaskGroup[positionInSchedulerRepoTaskGroup].TaskGroup_Name}\"");
                            MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[o].Common_Name = MainWindowRef.SchedulerRepo.TaskGroup[positionInSchedulerRepoTaskGroup].TaskGroup_Name;
                            MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[o].TaskGroup_Name = MainWindowRef.SchedulerRepo.TaskGroup[positionInSchedulerRepoTaskGroup].TaskGroup_Name;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + ex.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);
            }
        }
        private bool Helper_RefreshAllDayGroupNamesInRepository(int dayGroupId)
        {


            return true;
        }

        /// <summary>
        /// Returns true only when every task group and every day group holds at least one task.
        /// Otherwise it lists every empty group in a single alert.
        /// </summary>
        private bool Helper_CheckIfTaskGroupAndDayGroupAreValid()
        {
            string invalidTaskGroups = string.Empty;
            string invalidDayGroups = string.Empty;
            string finalResult = string.Empty;


            for (int i = 0; i < MainWindowRef.SchedulerRepo.TaskGroup.Count; i++)
            {
                if (MainWindowRef.SchedulerRepo.TaskGroup[i].Tasks.Count == 0)
                {
                    // Each name is a bulleted line ending in a newline, so the two lists can be
                    // joined directly after the heading.
                    invalidTaskGroups += "• " + MainWindowRef.SchedulerRepo.TaskGroup[i].TaskGroup_Name + "\n";
                }
            }

            for (int i = 0; i < MainWindowRef.SchedulerRepo.DayGroup.Count; i++)
            {
                if (MainWindowRef.SchedulerRepo.DayGroup[i].Tasks.Count == 0)
                {
                    invalidDayGroups += "• " + MainWindowRef.SchedulerRepo.DayGroup[i].DayGroup_Name + "\n";
                }
            }

            // The heading is chosen by which lists are non-empty. For example, one empty task
            // group "A" and no empty day groups leads to the second branch, and the message ends
            // with "• A\n".
            if (invalidTaskGroups != string.Empty && invalidDayGroups != string.Empty)
            {

                finalResult = $"Invalid Task Group(s) and Day Group(s) detected ! \n\nPlease ensure that the following Task Group(s) and Day Group(s) contains one or more task(s):\n\n";
                finalResult += invalidTaskGroups + invalidDayGroups;

            }
            else if (invalidTaskGroups != string.Empty)
            {

                finalResult = $"Invalid Task Group(s) detected !\n\nPlease ensure that the following Task Group(s) contains one or more task(s):\n\n";
                finalResult += invalidTaskGroups;

            }
            else if (invalidDayGroups != string.Empty)
            {

                finalResult = $"Invalid Day Group(s) detected !\n\nPlease ensure that the following Day Group(s) contains one or more task(s):\n\n";
                finalResult += invalidDayGroups;

            }


            // An empty result means no branch above ran, so every group is valid.
            if (finalResult != string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage(finalResult, "Attention", PromptAlertWindowButtonEnum.Continue);
                return false;
            }


            return true;
        }

        #endregion



        /// <summary>
        /// Forwards the click to the main window's handler, passing null for both the sender and
        /// the event arguments.
        /// </summary>
        private void Button_OpenLogicInputsOutputs_Click(object sender, RoutedEventArgs e)
        {
            MainWindowRef.Button_LogicInputsOutputs_Clicked(null, null);
        }
    }
}
