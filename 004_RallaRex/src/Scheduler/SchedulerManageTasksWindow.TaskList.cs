/*
 * Manages the task-list tab of the scheduler's task window: it creates, saves, deletes and
 * test-runs tasks, and keeps the details pane in step with the selected row. Task data lives in
 * the main window's SchedulerRepo.Task and is shown through listView_TaskList.
 * Helper_TaskList_ReconstructRepository selects each row in turn so the pane loads it, then reads
 * the pane's controls back into that entry. Both the test and the selection paths run through it.
 * A task can be deleted only when no schedule appointment, task group, day group, GPI slot or
 * WP10/WP4R wallpanel button refers to it. The change flags and
 * listView_TaskList_selectedPreviousIndex are shared with the class's other partial files.
 */
using DevComponents.WpfSchedule.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Scheduler
{
    public partial class SchedulerManageTasksWindow : System.Windows.Window
    {
        /// <summary>
        /// Serves the test buttons of both the task-list and task-group tabs. The button's own text
        /// holds the state: while a test is running it reads "Cancel Test", and a click only
        /// cancels. Otherwise the handler cancels any running task and rebuilds the repository from
        /// the form. It then validates, saves to firmware if needed, and asks the device to run the
        /// selected task or group by filename.
        /// </summary>
        private void Button_TestTask_Click(object sender, System.EventArgs e)
        {
            // Stays -1 until the active tab's list has a selection. Every path that reaches the
            // filename step has set it, and it indexes Task or TaskGroup to match the tab.
            int selectedIndex_backup = -1;
            string filename = "";

            // dont allow trigger actions in offline mode
            if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag)
            {
                return;
            }

            // && binds tighter than ||, so each tab is paired with its own button. The cancel
            // branch is taken only when the visible tab's button is in its "Cancel Test" state.
            if ((tabItem_TaskList.IsSelected == true) && (button_testTask.Content.ToString() == "Cancel Test")
                || (tabItem_TaskGroup.IsSelected == true) && (button_testTaskGroup.Content.ToString() == "Cancel Test"))
            {
                // An unexpected reply only raises an alert. The local busy flag is still cleared
                // below, so the UI leaves its running state either way.
                if (RepoHandler_Save.RepoSave_device_task_wallpanel_cancel(true) == false)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unexpected comms response from Zonemix when cancelling task",
                        "Error", PromptAlertWindowButtonEnum.OK);
                }
                MainWindowRef.ActiveRepo.device_task.wallpanel.busy = false;
                return;
            }

            // Cancel any pending task before starting a new task
            RepoHandler_Save.RepoSave_device_task_wallpanel_cancel(true);
            // The cancel result is ignored here. Clearing the local busy flag before any
            // validation means the flag is already false on every early return below.
            MainWindowRef.ActiveRepo.device_task.wallpanel.busy = false;

            // Get the type of item to test, for message purposes
            if (tabItem_TaskList.IsSelected == true)
            {
                // The task-list tab needs a selected row, because its index names the task to run.
                if (listView_TaskList.SelectedIndex == -1)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("No Task is selected.\n\nPlease select a Task and try again.",
                        "Attention", PromptAlertWindowButtonEnum.OK);
                    return;
                }
                // The index is saved because the reconstruct call moves the list's selection
                // through its rows. Restoring it and refreshing returns the user to their row. For
                // example, with row 2 of 5 chosen, the loop may end on row 4, and row 2 is then
                // selected again.
                selectedIndex_backup = listView_TaskList.SelectedIndex;
                Helper_TaskList_ReconstructRepository();
                listView_TaskList.SelectedIndex = selectedIndex_backup;
                listView_TaskList.Items.Refresh();
            }
            else if (listView_TaskGroup_GroupList.SelectedIndex == -1)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("No Task Group is selected.\n\nPlease select a Task Group and try again.",
                    "Attention", PromptAlertWindowButtonEnum.OK);
                return;
            }
            else
            {
                // The task-group tab also rebuilds the task list from the form. The group list's
                // saved index is then restored and the list refreshed.
                selectedIndex_backup = listView_TaskGroup_GroupList.SelectedIndex;
                Helper_TaskList_ReconstructRepository();
                listView_TaskGroup_GroupList.SelectedIndex = selectedIndex_backup;
                listView_TaskGroup_GroupList.Items.Refresh();
            }
            // These four checks run in this order. The first one that returns false ends the
            // handler before anything is saved or sent to the device.
            if (Helper_TaskList_VerifyForm() == false)
                return;

            if (Helper_TaskGroup_VerifyForm() == false)
                return;

            if (Helper_DayGroup_VerifyForm() == false)
                return;

            // Refuses to go on while the task last left is a single-play message with no file
            // chosen. The check also moves the selection back to that row.
            if (Helper_TaskList_CanIProceedToAnotherView() == false)
                return;

            // A false result shows an alert and stops the test. When the scheduler window's
            // "repository changed" warning is visible, the schedule is written to firmware before
            // the test. Both updaters are stopped and runBusyStatus is set false for the duration
            // of that save.
            if (Helper_CheckIfTaskGroupAndDayGroupAreValid() == true)
            {
                if (
                    ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerSubWindow.textBox_RepositoryChangedWarning.Visibility
                    == System.Windows.Visibility.Visible)
                {
                    // tasks schedules exist, prompt user
                    // Prompt user if he would like to save repo and continue the test
                    MainWindowRef.StopUpdater();
                    MainWindowRef.StopLocalUpdater();
                    runBusyStatus = false;
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    MainWindowRef.SchedulerSubWindow.Helper_SaveScheduleToFirmware();
                    runBusyStatus = true;
                    MainWindowRef.StartUpdater();
                    MainWindowRef.StartLocalUpdater();
                }
                else
                {
                    // With no unsaved change shown, the three change flags are cleared and the
                    // warning stays hidden.
                    taskList_HasChangedFlag = false;
                    taskGroup_HasChangedFlag = false;
                    dayGroup_HasChangedFlag = false;
                    ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerSubWindow.Helper_ShowSaveWarningThatRepositoryHasChanged(false);
                }
            }
            else
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Unhandled exception during task validation before saving.",
                        "Attention", PromptAlertWindowButtonEnum.OK);
                return;
            }


            // Dont allow trigger actions if another trigger is already running
            if (RepoHandler_Get.RepoGet_device_task_wallpanel_busy() == true)
            {
                // Checked only after validation and any firmware save, so a refused test can still
                // have saved the schedule.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Another task is currently running.\n\nPlease wait and then try again.",
                    "Attention", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // Now I can continue

            // update form
            updateStatusTimer.Stop();
            // Stop followed by Start restarts the status timer's interval from zero.
            updateStatusTimer.Start();

            // Indicate Cancel Test button is active
            button_testTask.Content = "Cancel Test";
            // Both test buttons switch together, so the next click on either tab enters the cancel
            // branch at the top.
            button_testTask.Style = (System.Windows.Style)Resources["ButtonTestStyle"];
            button_testTaskGroup.Content = "Cancel Test";
            button_testTaskGroup.Style = (System.Windows.Style)Resources["ButtonTestStyle"];
            MainWindowHelper.Helper_UI_AllowUIToUpdate();


            // Find out what we are testing first.
            // If it is Group, append .grp. Otherwise, append .tsk at the end.
            // Fetch the file name
            // like: xxx_YYMMDD_HHmm.grp
            if (tabItem_TaskList.IsSelected == true)
            {
                // The filename is the item's name plus an extension. A task named "Task3" gives
                // "Task3.tsk", and a group named "Morning" gives "Morning.grp".
                filename = MainWindowRef.SchedulerRepo.Task[selectedIndex_backup].Task_Name + ".tsk";
            }
            else
            {
                filename = MainWindowRef.SchedulerRepo.TaskGroup[selectedIndex_backup].TaskGroup_Name + ".grp";
            }

            // Both updaters stay stopped while the execute command is sent and the window is
            // refreshed. They are restarted just after.
            MainWindowRef.StopUpdater();
            MainWindowRef.StopLocalUpdater();

            // Try to set the busy flag. If error, show error.
            if ((RepoHandler_Save.RepoSave_device_task_wallpanel_execute(filename)== false))
            {
                // After an unexpected reply the handler still goes on: busy is set true and the
                // buttons keep their "Cancel Test" state.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Unexpected comms response from Zonemix",
                    "Error", PromptAlertWindowButtonEnum.OK);
            }
            // Set flag on repo for UI update
            MainWindowRef.ActiveRepo.device_task.wallpanel.busy = true;

            // update UI
            UpdateWindow(null, null);


            MainWindowRef.StartUpdater();
            MainWindowRef.StartLocalUpdater();

            // A successful path ends with all three change flags cleared and the save warning
            // hidden.
            taskList_HasChangedFlag = false;
            taskGroup_HasChangedFlag = false;
            dayGroup_HasChangedFlag = false;
            ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerSubWindow.Helper_ShowSaveWarningThatRepositoryHasChanged(false);
        }
        /// <summary>
        /// Appends a task with default values and selects it. No is the count before the add, so
        /// with 3 existing tasks No becomes 3 and the name becomes "Task4". UpdateTabItem_TaskList
        /// later renumbers No from 1. Task_Id comes from the current milliseconds. The name is not
        /// checked against existing tasks here.
        /// </summary>
        private void Button_CreateTask_Click(object sender, System.EventArgs e)
        {
            SchedulerRepo_Task repoTaskItem = new SchedulerRepo_Task();
            repoTaskItem.No = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Count;
            repoTaskItem.Task_Id = RallaRex.Helpers.Helper_Utils.GenerateIdFromCurrentMilliSeconds();

            repoTaskItem.Task_Name = "Task" + (repoTaskItem.No + 1).ToString();
            repoTaskItem.Task_Action = "Adjust Volume Level";
            ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Add(repoTaskItem);
            // The new last row is selected before UpdateTabItem_TaskList runs, so the details pane
            // loads the new task.
            listView_TaskList.SelectedIndex = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Count - 1;
            UpdateTabItem_TaskList();
            listView_TaskList.ScrollIntoView(listView_TaskList.SelectedItem);
            // Both the window's flag and the SchedulerHelper flag are set, so either one reports
            // the unsaved change.
            taskList_HasChangedFlag = true;
            SchedulerHelper.taskList_HasChangedFlag = true;
            MainWindowHelper.Helper_UI_AllowUIToUpdate();
        }




        /// <summary>
        /// Gathers every reference to the selected task into five text lists. The task is removed
        /// only when all five lists are empty. Otherwise the lists are shown in one alert and
        /// nothing changes.
        /// </summary>
        private void Button_DeleteTask_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // return if nothing is selected
            if (listView_TaskList.SelectedIndex == -1)
                return;

            // get assignments
            string taskScheduleAssignmentList = string.Empty;
            string taskGroupAssignmentList = string.Empty;
            string dayGroupAssignmentList = string.Empty;
            string gpiAssignmentList = string.Empty;
            string wallpanelAssignmentList = string.Empty;

            // Each appointment returned for the selected task adds one line with its subject and
            // long start date and time. This happens whatever its tag type is.
            ObservableCollection<Appointment> appointments = Helper_RetrieveAppointmentsBasedOnSelectedTaskListItem();
            for (int nrow = 0; nrow < appointments.Count; nrow++)
            {
                SchedulerRepo_Schedule_TagData tagData = (SchedulerRepo_Schedule_TagData)appointments[nrow].Tag;

                switch (tagData.TaskActionType)
                {
                    case SchedulerRepo_TaskTypes.Task:
                        break;
                    case SchedulerRepo_TaskTypes.TaskGroup:
                        break;
                    case SchedulerRepo_TaskTypes.DayGroup:
                        break;
                    default:
                        Console.WriteLine("Unknown switch param. Param was: " + tagData.TaskActionType.ToString());
                        break;
                }

                taskScheduleAssignmentList += "• Task Schedule: " + appointments[nrow].Subject.ToString()
                    + " on: " + appointments[nrow].StartTime.ToLongDateString() + " " + appointments[nrow].StartTime.ToLongTimeString() + "\n";
            }
            // Task groups are matched by Task_Id. The break stops at the first match, so a group
            // that holds the task more than once is listed only once, using its 1-based position.
            for (int i = 0; i < MainWindowRef.SchedulerRepo.TaskGroup.Count; i++)
            {
                for (int j = 0; j < MainWindowRef.SchedulerRepo.TaskGroup[i].Tasks.Count; j++)
                {
                    if (MainWindowRef.SchedulerRepo.TaskGroup[i].Tasks[j].Task_Id ==
                        MainWindowRef.SchedulerRepo.Task[listView_TaskList.SelectedIndex].Task_Id)
                    {
                        taskGroupAssignmentList +=
                            string.Format("• Task Group {0}: {1}\n",
                                (i + 1).ToString(),
                                MainWindowRef.SchedulerRepo.TaskGroup[i].TaskGroup_Name
                            );
                        break;
                    }
                }

            }
            // In day groups, only entries whose Common_Type is Task are compared. An entry of
            // another type that shares the Task_Id is not reported.
            for (int i = 0; i < MainWindowRef.SchedulerRepo.DayGroup.Count; i++)
            {
                for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup[i].Tasks.Count; j++)
                {
                    if (MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[j].Common_Type == SchedulerRepo_TaskTypes.Task &&
                        MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[j].Task_Id ==
                        MainWindowRef.SchedulerRepo.Task[listView_TaskList.SelectedIndex].Task_Id)
                    {
                        dayGroupAssignmentList +=
                            string.Format("• Day Group {0}: {1}\n",
                                (i + 1).ToString(),
                                MainWindowRef.SchedulerRepo.DayGroup[i].DayGroup_Name
                            );
                        break;
                    }
                }

            }

            int _devTotalGPISlots = 0;
            // The ZONEMIX4 model has 4 GPI slots; every other model has 8.
            if(((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
            {
                _devTotalGPISlots = 4;
            }
            else
            {
                _devTotalGPISlots = 8;
            }
            // The GPI repo is fetched before its slots are read. A slot counts only when its
            // active config is "rt" and its action equals the task name with ".tsk" and ".grp"
            // removed. For example, "Task2.tsk" matches a task named "Task2".
            RepoManagement.GetDeviceGPIRepo();
            for (int index = 0; index < _devTotalGPISlots; index++)
            {
                if (RepoHandler_Get.RepoGet_device_gpi_activeconfigX(index) == "rt")
                {
                    if (RepoHandler_Get.RepoGet_device_gpi_activeactionX(index).Replace(".tsk","").Replace(".grp", "") ==
                        MainWindowRef.SchedulerRepo.Task[listView_TaskList.SelectedIndex].Task_Name)
                    {
                        gpiAssignmentList += string.Format("• General Purpose Input (GPI): {0}\n", (index + 1).ToString());
                    }
                }
            }

            // Get remote subwindow instance if it doesnt exist
            if (((MainWindow)System.Windows.Application.Current.MainWindow).remotesSubWindow == null || !((MainWindow)System.Windows.Application.Current.MainWindow).remotesSubWindow.IsLoaded)
            {
                // When the remotes window is missing or not loaded, one is created and given the
                // main window as owner. It is filled, then shown and hidden at once, so its tab
                // controls can be read below without staying on screen.
                MainWindowRef.remotesSubWindow = new RemotesWindow();
                MainWindowRef.remotesSubWindow.ShowInTaskbar = true;
                MainWindowRef.remotesSubWindow.Owner = System.Windows.Application.Current.MainWindow;

                // update win to be able to get access on controls
                MainWindowRef.remotesSubWindow.UpdateFormValues();

                MainWindowRef.remotesSubWindow.Activate();
                MainWindowRef.remotesSubWindow.Show();
                MainWindowRef.remotesSubWindow.Hide();
            }

            // Access all controls from wallpanel
            RallaRex.Usercontrols.RemoteWindow_TabItem[] wallpanelsList = new Usercontrols.RemoteWindow_TabItem[]
            {
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_1,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_2,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_3,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_4,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_5,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_6,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_7,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_8,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_9,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_10,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_11,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_12,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_13,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_14,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_15,
                MainWindowRef.remotesSubWindow.RemoteWindow_TabItem_16
            };

            // Check the wallpanels assignments
            for (int i = 0; i < wallpanelsList.Length; i++)
            {
                // Index i selects both the tab and the remote name passed to
                // RepoGet_external_remoteX_name. The tab order therefore has to match the remote
                // numbering. WP10 panels check ten buttons and WP4R panels check four; any other
                // type is skipped.
                if (wallpanelsList[i].ActiveRemoteControlType == Usercontrols.RemoteControlEnumType.WP10)
                {
                    System.Windows.Controls.ComboBox[] comboBox_arr = new System.Windows.Controls.ComboBox[] {
                        wallpanelsList[i].comboBox_remote_10Buttons_button1,
                        wallpanelsList[i].comboBox_remote_10Buttons_button2,
                        wallpanelsList[i].comboBox_remote_10Buttons_button3,
                        wallpanelsList[i].comboBox_remote_10Buttons_button4,
                        wallpanelsList[i].comboBox_remote_10Buttons_button5,
                        wallpanelsList[i].comboBox_remote_10Buttons_button6,
                        wallpanelsList[i].comboBox_remote_10Buttons_button7,
                        wallpanelsList[i].comboBox_remote_10Buttons_button8,
                        wallpanelsList[i].comboBox_remote_10Buttons_button9,
                        wallpanelsList[i].comboBox_remote_10Buttons_button10
                    };
                    System.Windows.Controls.TextBox[] textBox_arr = new System.Windows.Controls.TextBox[10] {
                        wallpanelsList[i].textBox_remote_10Buttons_button1,
                        wallpanelsList[i].textBox_remote_10Buttons_button2,
                        wallpanelsList[i].textBox_remote_10Buttons_button3,
                        wallpanelsList[i].textBox_remote_10Buttons_button4,
                        wallpanelsList[i].textBox_remote_10Buttons_button5,
                        wallpanelsList[i].textBox_remote_10Buttons_button6,
                        wallpanelsList[i].textBox_remote_10Buttons_button7,
                        wallpanelsList[i].textBox_remote_10Buttons_button8,
                        wallpanelsList[i].textBox_remote_10Buttons_button9,
                        wallpanelsList[i].textBox_remote_10Buttons_button10
                    };

                    for (int j = 0; j < comboBox_arr.Length; j++)
                    {
                        // A button counts when its combo box Tag holds MenuItemData tagged "rt"
                        // and its paired text box holds the exact task name. The Contains check
                        // adds each panel at most once, even when several of its buttons point to
                        // the task.
                        Usercontrols.RemoteWindow_TabItem.MenuItemData tagData = (Usercontrols.RemoteWindow_TabItem.MenuItemData)comboBox_arr[j].Tag;
                        if (tagData.Tag.ToString() == "rt") // if its activated as a remote trigger
                        {
                            // if the remote trigger points to a task
                            if (textBox_arr[j].Text == MainWindowRef.SchedulerRepo.Task[listView_TaskList.SelectedIndex].Task_Name)
                            {
                                string s = "• Wallpanel (WP10) Name: " + RepoHandler_Get.RepoGet_external_remoteX_name(i) + "\n";
                                if (wallpanelAssignmentList.Contains(s) == false)
                                    wallpanelAssignmentList += s;
                            }
                        }
                    }
                }
                else if (wallpanelsList[i].ActiveRemoteControlType == Usercontrols.RemoteControlEnumType.WP4R)
                {
                    System.Windows.Controls.ComboBox[] comboBox_arr = new System.Windows.Controls.ComboBox[4] {
                        wallpanelsList[i].comboBox_remote_4ButtonsWithVol_button1,
                        wallpanelsList[i].comboBox_remote_4ButtonsWithVol_button2,
                        wallpanelsList[i].comboBox_remote_4ButtonsWithVol_button3,
                        wallpanelsList[i].comboBox_remote_4ButtonsWithVol_button4,
                    };
                    System.Windows.Controls.TextBox[] textBox_arr = new System.Windows.Controls.TextBox[4] {
                        wallpanelsList[i].textBox_remote_4ButtonsWithVol_button1,
                        wallpanelsList[i].textBox_remote_4ButtonsWithVol_button2,
                        wallpanelsList[i].textBox_remote_4ButtonsWithVol_button3,
                        wallpanelsList[i].textBox_remote_4ButtonsWithVol_button4,
                    };

                    for (int j = 0; j < comboBox_arr.Length; j++)
                    {
                        // Same rule as the WP10 branch, applied to the four buttons that come with
                        // volume.
                        Usercontrols.RemoteWindow_TabItem.MenuItemData tagData = (Usercontrols.RemoteWindow_TabItem.MenuItemData)comboBox_arr[j].Tag;
                        if (tagData.Tag.ToString() == "rt") // if its activated as a remote trigger
                        {
                            // if the remote trigger points to a task
                            if (textBox_arr[j].Text == MainWindowRef.SchedulerRepo.Task[listView_TaskList.SelectedIndex].Task_Name)
                            {
                                string s = "• Wallpanel (WP4R) Name: " + RepoHandler_Get.RepoGet_external_remoteX_name(i) + "\n";
                                if (wallpanelAssignmentList.Contains(s) == false)
                                    wallpanelAssignmentList += s;
                            }
                        }
                    }
                }
            }

            // do deletion 
            if (taskScheduleAssignmentList == string.Empty
                && taskGroupAssignmentList == string.Empty
                && dayGroupAssignmentList == string.Empty
                && gpiAssignmentList == string.Empty
                && wallpanelAssignmentList == string.Empty)
            {
                // Task_Id is read before RemoveAt, while SelectedItem is still the task being
                // removed. The row above is then selected. For example, deleting index 3 selects
                // 2. Deleting index 0 gives -1, which the check below turns into 0 while any tasks
                // remain. An emptied list stays at -1.
                if ((listView_TaskList.SelectedIndex > -1) && (((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Count != 0))
                {
                    int index = listView_TaskList.SelectedIndex;
                    long task_Id = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_Id;

                    // Recording the removed index here also sets the row that
                    // Helper_TaskList_CanIProceedToAnotherView treats as the one last left.
                    listView_TaskList_selectedPreviousIndex = index;
                    ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.RemoveAt(index);
                    listView_TaskList.SelectedIndex = listView_TaskList_selectedPreviousIndex - 1;
                    if ((((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Count != 0) && (listView_TaskList.SelectedIndex < 1))
                    {
                        listView_TaskList.SelectedIndex = 0;
                    }
                    UpdateTabItem_TaskList();

                    // Remove it from the task group and day group if any
                    Helper_RemoveTaskFromTaskGroupsAndDayGroups(task_Id);

                    // The change flags are set only on an actual removal. The refused path leaves
                    // them unchanged.
                    taskList_HasChangedFlag = true;
                    SchedulerHelper.taskList_HasChangedFlag = true;
                    return;
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Please select a task from the list to be deleted.", "Error",
                        PromptAlertWindowButtonEnum.OK);
                }
            }
            else
            {
                string msg = string.Empty;
                if (taskScheduleAssignmentList != string.Empty
                    || taskGroupAssignmentList != string.Empty
                    || dayGroupAssignmentList != string.Empty
                    || gpiAssignmentList != string.Empty
                    || wallpanelAssignmentList != string.Empty)
                {
                    // Parts are joined in a fixed order: schedules, task groups, day groups, GPI
                    // slots, then wallpanels.
                    msg = "Cannot delete task.\nThis task is associated with:\n\n"
                        + taskScheduleAssignmentList
                        + taskGroupAssignmentList
                        + dayGroupAssignmentList
                        + gpiAssignmentList
                        + wallpanelAssignmentList
                        + "\nPlease remove the assignment so that it can be deleted.";
                }

                MainWindowHelper.Helper_Popup_ShowAlertMessage(msg, "Attention", PromptAlertWindowButtonEnum.Continue);
            }

        }

        /// <summary>
        /// Removes every entry with this Task_Id from all task groups, then from all day groups.
        /// Each pass removes one entry and restarts from the first group, since RemoveAt shifts
        /// later indexes. The loop ends after a pass that removes nothing. For example, a group
        /// holding ids [5, 7, 5] needs two removing passes and then one empty pass. Day-group
        /// entries are matched by Task_Id alone, without checking Common_Type.
        /// </summary>
        private void Helper_RemoveTaskFromTaskGroupsAndDayGroups(long task_Id)
        {
            // Iterate all taskgroup and daygroups
            bool removed;
            do
            {
                removed = false;
                for (int i = 0; i < ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count; i++)
                {
                    for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.TaskGroup[i].Tasks.Count; j++)
                    {
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.TaskGroup[i].Tasks[j].Task_Id == task_Id)
                        {
                            ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.TaskGroup[i].Tasks.RemoveAt(j);
                            Console.WriteLine("Removed: Taskgroup " + i.ToString() + " Task Number " + j.ToString());
                            removed = true;
                            break;
                        }
                    }
                    if (removed)
                        break;
                }
            } while (removed);

            do
            {
                removed = false;
                for (int i = 0; i < ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DayGroup.Count; i++)
                {
                    for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DayGroup[i].Tasks.Count; j++)
                    {
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DayGroup[i].Tasks[j].Task_Id == task_Id)
                        {
                            ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DayGroup[i].Tasks.RemoveAt(j);
                            Console.WriteLine("Removed: Daygroup " + i.ToString() + " Task Number " + j.ToString());
                            removed = true;
                            break;
                        }
                    }
                    if (removed)
                        break;
                }
            } while (removed);


            // update UI
            UpdateTabItem_TaskGroup();
            // Both group tabs are refreshed after the removals so their lists reflect the change.
            UpdateTabItem_DayGroup();
        }

        /// <summary>
        /// Adds a task from the name box and the action combo box. The name has to be non-empty,
        /// pass the ASCII-printable check, and differ from every existing name. The comparison is
        /// exact and case-sensitive, so "task1" and "Task1" can both exist. No is set to the count
        /// before the add.
        /// </summary>
        private void Button_SaveTask_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (textbox_taskName.Text.ToString() == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Task name cannot be empty.\nPlease fill in the task name.", "Error",
                    PromptAlertWindowButtonEnum.Continue);
                return;
            }

            // Check if any invalid character is present
            if (!RallaRex.Helpers.Helper_InputValidators.ValidateString_IsAsciiPrintable(textbox_taskName.Text.ToString()))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Task name contains invalid characters.\n"
                    + "Please fill in the task name with only alphanumeric characters.", "Error",
                    PromptAlertWindowButtonEnum.Continue);
                return;
            }

            // check if task name already exists, dont allow dupe at this time
            foreach (SchedulerRepo_Task item in ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task)
            {
                if (item.Task_Name == textbox_taskName.Text.ToString())
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(
                        "Task name " + item.Task_Name + " exists already\nPlease input another task name.",
                        "Error",
                        PromptAlertWindowButtonEnum.Continue);
                    return;
                }
            }


            SchedulerRepo_Task repoTaskItem = new SchedulerRepo_Task();
            repoTaskItem.No = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Count;
            repoTaskItem.Task_Name = textbox_taskName.Text.ToString();

            // comboBox_taskAction must have a selection here, because SelectedItem is read without
            // a null check.
            repoTaskItem.Task_Action = comboBox_taskAction.SelectedItem.ToString();

            ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Add(repoTaskItem);
            UpdateTabItem_TaskList();
        }


        /// <summary>
        /// Index 3 is the Messages action in Helper_TaskList_UpdateComboBoxTaskActionView. Picking
        /// it while the file box still reads "no file selected", in any case, opens the file
        /// browser at once.
        /// </summary>
        private void ComboBox_TaskAction_SelectionChanged(object sender, System.EventArgs e)
        {
            taskList_HasChangedFlag = true;
            System.Windows.Controls.ComboBox comboBox = sender as System.Windows.Controls.ComboBox;
            Helper_TaskList_UpdateComboBoxTaskActionView();
            if ((comboBox.SelectedIndex == 3) && (textBox_Messages_SelectedFile.Text.ToLower() == "no file selected"))
            {
                Button_Messages_BrowseFile_Click(null, null);
            }
        }


        /// <summary>
        /// Hides all six action grids, then shows only the one for the combo box index 0 to 5 and
        /// sets the group header. Any other index is only logged and leaves every grid hidden. The
        /// action text is then written into the selected row, so a row must be selected when this
        /// runs.
        /// </summary>
        private void Helper_TaskList_UpdateComboBoxTaskActionView()
        {
            // hide all
            grid_AdjustVolume.Visibility = System.Windows.Visibility.Hidden;
            grid_MuteUnmute.Visibility = System.Windows.Visibility.Hidden;
            grid_Tones.Visibility = System.Windows.Visibility.Hidden;
            grid_Messages.Visibility = System.Windows.Visibility.Hidden;
            grid_Presets.Visibility = System.Windows.Visibility.Hidden;
            grid_GPO.Visibility = System.Windows.Visibility.Hidden;

            // update header, update grid visibility

            int index = comboBox_taskAction.SelectedIndex;
            switch (index) // type of task
            {
                case 0:// Adjust Volume
                    groupBox_functionName.Header = "Adjust Volume Level";
                    grid_AdjustVolume.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 1:// Mute/Unmute
                    groupBox_functionName.Header = "Mute/Unmute";
                    grid_MuteUnmute.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 2:// Tones
                    groupBox_functionName.Header = "Tones";
                    grid_Tones.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 3:// Messages
                    groupBox_functionName.Header = "Messages";
                    grid_Messages.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 4:// Recall Global Presets
                    groupBox_functionName.Header = "Recall Global Presets";
                    grid_Presets.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 5:// General Purpose Output
                    groupBox_functionName.Header = "General Purpose Output (GPO) Pin";
                    grid_GPO.Visibility = System.Windows.Visibility.Visible;
                    break;
                default:
                    Console.WriteLine("ComboBox_taskAction_SelectionChanged switch param not found. Param was: " + comboBox_taskAction.SelectedIndex.ToString());
                    break;
            }

            // update list 
            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_Action = comboBox_taskAction.SelectedItem.ToString();
            listView_TaskList.Items.Refresh();
        }




        /// <summary>
        /// Stops before reloading when the message-file check fails. The details pane is refilled
        /// between Helper_RemoveAllEventHandlers and Helper_AddAllEventHandlers. Any new step that
        /// sets the pane's controls belongs inside that pair.
        /// </summary>
        private void ListView_TaskList_SelectionChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Helper_TaskList_CanIProceedToAnotherView() == false)
                return;

            // remove controls handler
            Helper_RemoveAllEventHandlers();

            UpdateTabItem_TaskList();

            // add controls handler
            Helper_AddAllEventHandlers();
        }

        /// <summary>
        /// Returns true at once when bypassFlag_CheckOnMessageFileSelection is set. Otherwise it
        /// checks the row last left, which is set by PreviewMouseDown or by deletion. It fails only
        /// if that index is in range, its action is "Messages", the single-play toggle is checked,
        /// and the filename is empty or reads "no file selected" in any case.
        /// </summary>
        private bool Helper_TaskList_CanIProceedToAnotherView()
        {
            if (bypassFlag_CheckOnMessageFileSelection == true)
                return true;

            Console.WriteLine("Helper_TaskList_CanIProceedToAnotherView");
            // if the previous task is valid, same as the current ongoing..
            if ((listView_TaskList_selectedPreviousIndex != -1)
                && (((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Count > 0)
                && (listView_TaskList_selectedPreviousIndex < ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Count)
                && (((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task[listView_TaskList_selectedPreviousIndex].Task_Action == "Messages")
                && (toggle_Messages_SinglePlayMode.IsChecked) == true)
            {
                // if the message task has no filename
                if ((((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task[listView_TaskList_selectedPreviousIndex].Task_ActionType_Messages.FileName == "")
                    || (((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task[listView_TaskList_selectedPreviousIndex].Task_ActionType_Messages.FileName.ToLower() == "no file selected"))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(
                        "Please select the message file to play before proceeding OR\ndelete the task.",
                        "Warning",
                        PromptAlertWindowButtonEnum.OK);

                    // return to the previous selected item
                    listView_TaskList.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(ListView_TaskList_SelectionChanged);
                    listView_TaskList.SelectedIndex = listView_TaskList_selectedPreviousIndex;
                    listView_TaskList.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(ListView_TaskList_SelectionChanged);

                    return false;
                }
            }

            return true;
        }

        private void ListView_TaskList_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Runs before the click changes the selection, so it records the row being left for
            // the message-file check.
            listView_TaskList_selectedPreviousIndex = listView_TaskList.SelectedIndex;
        }

        private void ListView_TaskList_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Fills the details pane from the selected task, and hides the pane when nothing is
        /// selected. The action is matched to task_actionList by exact string. The loop has no
        /// break, so the last match wins, and with no match the combo box keeps its previous index.
        /// All six action views are then loaded, whatever the task's action.
        /// </summary>
        private void TaskList_UpdateTaskDetailsPaneFromTaskList()
        {
            if (listView_TaskList.SelectedIndex == -1)
            {
                TaskList_ShowTaskDetailsPane(false);
                return;
            }

            textbox_taskName.Text = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_Name;

            for (int i = 0; i < task_actionList.Length; i++)
            {
                if (((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_Action.ToString() == task_actionList[i])
                {
                    comboBox_taskAction.SelectedIndex = i;
                }
            }

            Helper_TaskList_UpdateComboBoxTaskActionView();
            TaskList_TaskDetails_UpdateView_AdjustVolume();
            TaskList_TaskDetails_UpdateView_MuteUnmute();
            TaskList_TaskDetails_UpdateView_Tones();
            TaskList_TaskDetails_UpdateView_Messages();
            TaskList_TaskDetails_UpdateView_Presets();
            TaskList_TaskDetails_UpdateView_GPO();

        }

        /// <summary>
        /// Copies the form back into the repository. Each row is selected and the selection handler
        /// is called directly, so the pane holds that task. Then all six action values are read
        /// back into that entry, whatever its action. repoCount is taken once at the start. If the
        /// handler's check moves the selection away, SelectedIndex no longer equals nrow, and the
        /// loop stops with later rows unchanged.
        /// </summary>
        public void Helper_TaskList_ReconstructRepository()
        {
            int repoCount = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Count;
           for (int nrow = 0; nrow < repoCount; nrow++)
            {
                listView_TaskList.SelectedIndex = nrow;
                ListView_TaskList_SelectionChanged(listView_TaskList, new System.Windows.RoutedEventArgs());
                if (listView_TaskList.SelectedIndex != nrow)
                    break;
                ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task[nrow].Task_ActionType_AdjustVolume = TaskList_TaskDetails_ReadView_AdjustVolume();
                ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task[nrow].Task_ActionType_MuteUnmute = TaskList_TaskDetails_ReadView_MuteUnmute();
                ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task[nrow].Task_ActionType_Tones = TaskList_TaskDetails_ReadView_Tones();
                ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task[nrow].Task_ActionType_Messages = TaskList_TaskDetails_ReadView_Messages();
                ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task[nrow].Task_ActionType_RecallPresets = TaskList_TaskDetails_ReadView_RecallPresets();
                ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task[nrow].Task_ActionType_GPO = TaskList_TaskDetails_ReadView_GPO();
                 
            }

        }



        /// <summary>
        /// Refreshes the whole task tab: header, numbering, list, default selection, pane
        /// visibility, delete button and details. No is rewritten as 1-based position, so after a
        /// deletion the rows read 1, 2, 3 again. The first row is selected only when none is.
        /// comboBox_taskAction must have a selection for the header line.
        /// </summary>
        private void UpdateTabItem_TaskList()
        {
            // update accordingly
            groupBox_functionName.Header = comboBox_taskAction.SelectedItem.ToString();

            // sync index with internal repo
            for (int index = 0; index < ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Count; index++)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task[index].No = index + 1;
            }

            // update list
            listView_TaskList.Items.Refresh();

            // select first item on list if it is the first time to open this subpage
            if ((listView_TaskList.Items.Count > 0) && (listView_TaskList.SelectedIndex == -1))
            {
                listView_TaskList.SelectedIndex = 0;
            }

            // show/hide task details panel based if tasks exist in the list
            grid_taskDetailsPane.Visibility = (listView_TaskList.Items.Count == 0) ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;

            // enable / disable remove controls button if applicable
            Helper_TaskList_UpdateCreateDeleteControlButton();

            // Update the task controls based on the current task list
            TaskList_UpdateTaskDetailsPaneFromTaskList();
        }


        /// <summary>
        /// The delete button is enabled exactly when the repository holds at least one task.
        /// </summary>
        private void Helper_TaskList_UpdateCreateDeleteControlButton()
        {
            if (((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.Task.Count == 0)
            {
                button_deleteTask.IsEnabled = false;
            }
            else
            {
                button_deleteTask.IsEnabled = true;
            }
        }


    }
}
