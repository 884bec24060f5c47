/*
 * Keeps the task-group and day-group tabs of the scheduler task window in step with the shared
 * SchedulerRepo on the main window, and runs the window's periodic refresh. Button handlers add or
 * remove day groups and the tasks inside task groups and day groups. After each change they call a
 * tab refresh that reselects a nearby row, rebinds the task list and updates the buttons and
 * property panel. Each edit sets change flags both on this window and on SchedulerHelper.
 * UpdateWindow later reads those flags to show the unsaved-changes warning, and redraws calendar
 * appointments one kind per pass through a set of countdown counters.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using RallaRex.Helpers;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// Interaction logic for SchedulerManageTasksWindow.xaml
    /// </summary>

    #region Helper_TaskGroup
    public partial class SchedulerManageTasksWindow : Window
    {
        #region Helper - Tab 2: Task Group

        /// <summary>
        /// Turns on the task-group buttons according to the repository, not the ListView. With no
        /// groups, all three buttons are disabled and the method returns before any indexing.
        /// Otherwise the selected group's Tasks count decides whether the delete-task button is
        /// enabled. The group list must have a valid SelectedIndex whenever groups exist, because
        /// that index reads TaskGroup directly.
        /// </summary>
        private void Helper_TaskGroup_UpdateCreateDeleteControlButton()
        {
            // No task groups: nothing can be deleted or added to, so all three buttons are
            // disabled and the per-group check below is skipped.
            if (((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count == 0)
            {
                button_deleteTaskGroup.IsEnabled = false;
                button_addTaskGroupTask.IsEnabled = false;
                button_deleteTaskGroupTask.IsEnabled = false;
                return;
            }

            // An empty group can still be deleted and given tasks, but there is no task in it to
            // delete.
            if (((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks.Count == 0)
            {
                button_deleteTaskGroup.IsEnabled = true;
                button_addTaskGroupTask.IsEnabled = true;
                button_deleteTaskGroupTask.IsEnabled = false;
            }
            else
            {
                button_deleteTaskGroup.IsEnabled = true;
                button_addTaskGroupTask.IsEnabled = true;
                button_deleteTaskGroupTask.IsEnabled = true;
            }
        }
        #endregion

        #region Helper - Tab 3: Day Group

        /// <summary>
        /// Appends a new day group with an empty task list and selects it. Its Id comes from
        /// Helper_Utils.GenerateIdFromCurrentMilliSeconds. Its name uses the current count plus
        /// one, not the existing names, so two existing groups give "DayGroup3". The colour hex and
        /// its colour name are set together so the picker and the calendar see matching values.
        /// </summary>
        private void Button_CreateDayGroup_Click(object sender, RoutedEventArgs e)
        {
            SchedulerRepo_DayGroup newDayGroup = new SchedulerRepo_DayGroup();
            newDayGroup.DayGroup_Id = Helper_Utils.GenerateIdFromCurrentMilliSeconds();
            newDayGroup.DayGroup_Name = "DayGroup" + (((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup.Count + 1).ToString();
            newDayGroup.DayGroup_ColorHEX = "#FF00FFFF";
            newDayGroup.DayGroup_ColorString = "Aqua";

            // Tasks starts as an empty list, not null, so the task list binding and the
            // Tasks.Count checks in UpdateTabItem_DayGroup and the button helper work right away.
            newDayGroup.Tasks = new List<SchedulerRepo_DayGroup_TaskProperties>();
            ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup.Add(newDayGroup);
            // Count - 1 is the index of the group just added, so the new group becomes the
            // selection before the tab is rebuilt.
            listView_DayGroup_GroupList.SelectedIndex = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup.Count - 1;

            // Rebinds the task list to the new group's empty Tasks and refreshes the buttons and
            // property panel.
            UpdateTabItem_DayGroup();
        }

        /// <summary>
        /// Deletes the selected day group only when nothing refers to it. It collects one message
        /// line for each calendar appointment that uses the group as its day group and each one
        /// that names it as the alternate group. It adds one line for each GPI assigned to it. If
        /// any line was collected, a popup lists them and the group is kept. Any exception in the
        /// scan, including an appointment Tag that is not SchedulerRepo_Schedule_TagData, ends in
        /// the catch popup.
        /// </summary>
        private void Button_DeleteDayGroup_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when no row is selected. That case goes to the "please
                // select" popup instead.
                if (listView_DayGroup_GroupList.SelectedIndex > -1)
                {
                    // Each string builds one section of the refusal message. All of them being
                    // empty is the condition that allows deletion.
                    string tempMessage_StringWithDayScheduleAssociation = string.Empty;
                    string tempMessage_StringWithDayScheduleAlternateSwitch = string.Empty;
                    string tempMessage_StringWithGPIAssociation = string.Empty;
                    string tempMessage_StringWithUSERGPIAssociation = string.Empty;

                    //Test if day group is associated with a day schedule
                    for (int i = 0; i < MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments.Count; i++)
                    {
                        // Every appointment's Tag is cast to SchedulerRepo_Schedule_TagData. Only
                        // day-group appointments are checked further.
                        SchedulerRepo_Schedule_TagData temp = (SchedulerRepo_Schedule_TagData)MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments[i].Tag;
                        if (temp.TaskActionType == SchedulerRepo_TaskTypes.DayGroup)
                        {
                            // The tag is turned into an index into DayGroup. The comparison then
                            // uses DayGroup_Id on both sides, so the match rests on Ids, not on
                            // list positions.
                            int tempMessageID = SchedulerHelper.Helper_GetDayGroupIndexFromTag(temp);
                            if (MainWindowRef.SchedulerRepo.DayGroup[tempMessageID].DayGroup_Id == MainWindowRef.SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].DayGroup_Id)
                            {
                                // Finds the name of the day schedule that owns this appointment by
                                // matching DaySchedule_Id. If no schedule matches, the name stays
                                // empty but the line is still added.
                                string tempScheduleName = string.Empty;
                                for (int j = 0; j < MainWindowRef.SchedulerRepo.DaySchedule.Count; j++)
                                {
                                    if (MainWindowRef.SchedulerRepo.DaySchedule[j].DaySchedule_Id == temp.DaySchedule_Id)
                                    {
                                        tempScheduleName = MainWindowRef.SchedulerRepo.DaySchedule[j].DaySchedule_Name;
                                        break;
                                    }
                                }
                                // One bullet line per matching appointment, so a group used by
                                // three appointments produces three lines.
                                tempMessage_StringWithDayScheduleAssociation += "• Day Schedule Name: \"" + tempScheduleName + "\"\n";
                            }

                            // Checked on its own, not as an else, so one appointment can add a
                            // line to both sections when it uses this group both ways.
                            if (temp.Alternate_DayGroup_Id == MainWindowRef.SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].DayGroup_Id)
                            {
                                string tempScheduleName = string.Empty;
                                for (int j = 0; j < MainWindowRef.SchedulerRepo.DaySchedule.Count; j++)
                                {
                                    if (MainWindowRef.SchedulerRepo.DaySchedule[j].DaySchedule_Id == temp.DaySchedule_Id)
                                    {
                                        tempScheduleName = MainWindowRef.SchedulerRepo.DaySchedule[j].DaySchedule_Name;
                                        break;
                                    }
                                }
                                // The alternate-switch line also gives the appointment's start
                                // date and time in long format, so the user can find the exact
                                // entry.
                                tempMessage_StringWithDayScheduleAlternateSwitch += "• Switched Day Schedule Name: \"" + tempScheduleName + "\" on: " + MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments[i].StartTime.ToLongDateString() + " " + MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments[i].StartTime.ToLongTimeString() + "\n";
                            }
                        }
                    }



                    //Test if day group is associated with GPI
                    List<int> gpiListAssigned = SchedulerHelper.Helper_SyncGPI_GetAssignedGPIBasedOnDayGroup(listView_DayGroup_GroupList.SelectedIndex);
                    // The helper returns zero-based GPI indices assigned to the selected day
                    // group.
                    if (gpiListAssigned.Count > 0)
                    {
                        for (int i = 0; i < gpiListAssigned.Count; i++)
                        {
                            // Indices are shown one-based: index 0 is listed as "General Purpose
                            // Input (GPI): 1".
                            tempMessage_StringWithGPIAssociation += string.Format("• General Purpose Input (GPI): {0}\n", gpiListAssigned[i] + 1);
                        }
                    }



                    // Deletion goes ahead only when all four message strings are empty.
                    if (tempMessage_StringWithDayScheduleAssociation == string.Empty && tempMessage_StringWithDayScheduleAlternateSwitch == string.Empty && tempMessage_StringWithGPIAssociation == string.Empty && tempMessage_StringWithUSERGPIAssociation == string.Empty)
                    {
                        // The index is saved before RemoveAt. If the removal clears the selection,
                        // UpdateTabItem_DayGroup selects the row before it: deleting index 3
                        // selects 2, and deleting index 0 selects 0.
                        dayGroup_DayGroup_PreviousSelectedIndex = listView_DayGroup_GroupList.SelectedIndex;
                        ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup.RemoveAt(listView_DayGroup_GroupList.SelectedIndex);
                        // Rebuilds the tab so the group list, task list and buttons match the
                        // shortened repository.
                        UpdateTabItem_DayGroup();
                    }
                    else
                    {
                        string tempMessageToDisplay = string.Empty;
                        // The message text is only built from the first three sections. The fourth
                        // string is not part of this condition.
                        if (tempMessage_StringWithDayScheduleAssociation != string.Empty || tempMessage_StringWithDayScheduleAlternateSwitch != string.Empty || tempMessage_StringWithGPIAssociation != string.Empty)
                        {
                            tempMessageToDisplay = "Cannot delete day group.\nThis day group is associated with:\n\n" + tempMessage_StringWithDayScheduleAssociation + tempMessage_StringWithDayScheduleAlternateSwitch + tempMessage_StringWithGPIAssociation + "\nPlease remove the assignment so that it can be deleted.";
                        }
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(tempMessageToDisplay, "Attention", PromptAlertWindowButtonEnum.Continue);
                    }

                }
                else
                {
                    // No row is selected, so there is nothing to delete.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Please select a day group from the list to be deleted.", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            catch (Exception error)
            {
                // Any exception during the checks or the removal is reported to the user instead
                // of escaping the click handler.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + error.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// Rebuilds the day-group tab from the repository. It fixes the group and task selections,
        /// rebinds the task list to the selected group's Tasks and refreshes both lists. The
        /// SelectionChanged handlers are detached for the whole rebuild and reattached at the end,
        /// so the index changes made here do not call this method again. Buttons and the property
        /// panel are updated only after the selections are final.
        /// </summary>
        private void UpdateTabItem_DayGroup()
        {
            // Without this, setting listView_DayGroup_GroupList.SelectedIndex below would raise
            // SelectionChanged, whose handler calls this same method.
            listView_DayGroup_GroupList.SelectionChanged -= ListView_DayGroup_GroupList_SelectionChanged;
            listView_DayGroup_TaskList.SelectionChanged -= ListView_DayGroup_TaskList_SelectionChanged;


            try
            {
                #region Update the Command List (Command List 1)

                // Check first if the selected index of the Command List 1 is -1
                if (listView_DayGroup_GroupList.SelectedIndex == -1 && ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup.Count != 0)
                {
                    // A saved index of 0 would give -1. It is raised to 1 so the result is 0, the
                    // first row: saved 0 selects 0, and saved 4 selects 3.
                    if (dayGroup_DayGroup_PreviousSelectedIndex - 1 == -1)
                    {
                        dayGroup_DayGroup_PreviousSelectedIndex = 1;
                    }

                    listView_DayGroup_GroupList.SelectedIndex = dayGroup_DayGroup_PreviousSelectedIndex - 1;
                }
                else if (((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup.Count == 0)
                {
                    // With no day groups left, the selection is cleared so the code below skips
                    // binding a task list.
                    listView_DayGroup_GroupList.SelectedIndex = -1;
                }

                // Set new index as the selected index and add new bindingsource
                if (listView_DayGroup_GroupList.SelectedIndex > -1)
                {
                    // The task list always shows the Tasks of the group selected now, so a change
                    // of group swaps its contents.
                    listView_DayGroup_TaskList.ItemsSource = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks;

                    if (((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks.Count == 0)
                    {
                        // An empty task list has no valid row, so the selection is cleared.
                        listView_DayGroup_TaskList.SelectedIndex = -1;
                    }
                    else if (listView_DayGroup_TaskList.SelectedIndex >= ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks.Count)
                    {
                        // Clamps a selection that points past the end after tasks were removed. If
                        // Count is 2 and SelectedIndex is 5, it becomes 1.
                        listView_DayGroup_TaskList.SelectedIndex = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks.Count - 1;
                    }
                    else if (listView_DayGroup_TaskList.SelectedIndex == -1 && ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks.Count != 0)
                    {
                        // Same rule as for the group list: saved index 0 maps to row 0, and any
                        // other saved index n maps to n - 1.
                        if (dayGroup_TaskList_PreviousSelectedIndex - 1 == -1)
                        {
                            dayGroup_TaskList_PreviousSelectedIndex = 1;
                        }
                        listView_DayGroup_TaskList.SelectedIndex = dayGroup_TaskList_PreviousSelectedIndex - 1;
                    }
                }

                if (((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup.Count == 0)
                {
                    // No groups means no Tasks list to show, so the task list binding is dropped.
                    listView_DayGroup_TaskList.ItemsSource = null;
                }
                #endregion

                // Refresh makes both ListViews redraw items whose properties changed in place,
                // such as a renamed group.
                listView_DayGroup_GroupList.Items.Refresh();
                listView_DayGroup_TaskList.Items.Refresh();

            }
            catch
            {
                // On any failure the group list is still redrawn and the task list is emptied, so
                // the tab never shows tasks from a group it can no longer resolve.
                listView_DayGroup_GroupList.Items.Refresh();
                listView_DayGroup_TaskList.ItemsSource = null;
                listView_DayGroup_TaskList.Items.Refresh();

            }

            // Handlers are reattached after the try/catch, so they come back whether the rebuild
            // succeeded or failed.
            listView_DayGroup_GroupList.SelectionChanged += ListView_DayGroup_GroupList_SelectionChanged;
            listView_DayGroup_TaskList.SelectionChanged += ListView_DayGroup_TaskList_SelectionChanged;

            // These run after the selections are settled because both read the selected group.
            Helper_DayGroup_UpdateCreateDeleteControlButton();
            Helper_DayGroup_UpdateDayGroupProperties();
        }

        /// <summary>
        /// Hides the task-group property grid when the group list has no items. Otherwise it shows
        /// the grid and copies the selected group's name into the name box. When the list has
        /// items, SelectedItem must be a SchedulerRepo_TaskGroup, because the cast is not checked.
        /// </summary>
        private void Helper_TaskGroup_UpdateTaskGroupProperties()
        {
            if (listView_TaskGroup_GroupList.Items == null || listView_TaskGroup_GroupList.Items.Count == 0)
            {
                grid_taskGroupProperties.Visibility = Visibility.Hidden;
                return;
            }

            grid_taskGroupProperties.Visibility = Visibility.Visible;
            // The name box is filled from the selected row, not from an index into the repository.
            textbox_TaskGroupName.Text = ((SchedulerRepo_TaskGroup)listView_TaskGroup_GroupList.SelectedItem).TaskGroup_Name;


        }

        /// <summary>
        /// Same pattern as the task-group version, for the day-group grid. It also moves the colour
        /// picker to the selected group's stored hex colour.
        /// </summary>
        private void Helper_DayGroup_UpdateDayGroupProperties()
        {
            //Check if list is empty
            if (listView_DayGroup_GroupList.Items == null || listView_DayGroup_GroupList.Items.Count == 0)
            {
                grid_dayGroupProperties.Visibility = Visibility.Hidden;
                return;
            }

            grid_dayGroupProperties.Visibility = Visibility.Visible;
            textbox_DayGroupName.Text = ((SchedulerRepo_DayGroup)listView_DayGroup_GroupList.SelectedItem).DayGroup_Name;
            // The picker is set from DayGroup_ColorHEX, the value that
            // ComboBox_ColourPicker_SelectionChanged writes back.
            combobox_ColourPicker.UpdateComboBoxColorSelection(((SchedulerRepo_DayGroup)listView_DayGroup_GroupList.SelectedItem).DayGroup_ColorHEX);

        }

        /// <summary>
        /// A user change of group selection rebuilds the whole tab. UpdateTabItem_DayGroup detaches
        /// this handler while it runs, so the rebuild does not loop.
        /// </summary>
        private void ListView_DayGroup_GroupList_SelectionChanged(object sender, RoutedEventArgs e)
        {
            UpdateTabItem_DayGroup();
        }

        /// <summary>
        /// Takes no action. UpdateTabItem_DayGroup still detaches and reattaches it around its own
        /// index changes.
        /// </summary>
        private void ListView_DayGroup_TaskList_SelectionChanged(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Receives a hex colour string from the colour picker and stores it on the selected day
        /// group. A colour name derived from that hex by Helper_Utils is stored alongside it. A day
        /// group must be selected, because SelectedItem is cast without a check.
        /// </summary>
        public void ComboBox_ColourPicker_SelectionChanged(string color)
        {
            Console.WriteLine("color "+color);
            ((SchedulerRepo_DayGroup)listView_DayGroup_GroupList.SelectedItem).DayGroup_ColorHEX = color.ToString();
            ((SchedulerRepo_DayGroup)listView_DayGroup_GroupList.SelectedItem).DayGroup_ColorString = Helper_Utils.Color_GetColorStringFromHexColor(color);
            // Both the window flag and the SchedulerHelper flag are set. UpdateRepository reads
            // the window flag to raise the save warning.
            dayGroup_HasChangedFlag = true;
            SchedulerHelper.dayGroup_HasChangedFlag = true;
            // Rebuilding the tab redraws the group list, so the new colour shows right away.
            UpdateTabItem_DayGroup();
            // Set after the tab rebuild. UpdateCalendarViewWithRepo picks it up on a later pass
            // and redraws the day-group appointments in the new colour.
            updaterFlag_CalendarAppointment_DayGroup = true;
        }

        /// <summary>
        /// Day-group version of the button rule. With no groups, all three buttons are off.
        /// Otherwise the selected group's task count decides only the delete-task button. A valid
        /// SelectedIndex is needed whenever DayGroup is not empty.
        /// </summary>
        private void Helper_DayGroup_UpdateCreateDeleteControlButton()
        {
            if (((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup.Count == 0)
            {
                button_deleteDayGroup.IsEnabled = false;
                button_addDayGroupTask.IsEnabled = false;
                button_deleteDayGroupTask.IsEnabled = false;
                return;
            }

            if (((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks.Count == 0)
            {
                button_deleteDayGroup.IsEnabled = true;
                button_addDayGroupTask.IsEnabled = true;
                button_deleteDayGroupTask.IsEnabled = false;
            }
            else
            {
                button_deleteDayGroup.IsEnabled = true;
                button_addDayGroupTask.IsEnabled = true;
                button_deleteDayGroupTask.IsEnabled = true;
            }
        }
        #endregion


        #region Helper - Update

        /// <summary>
        /// One refresh pass of the window, with an event-handler signature. The steps run in this
        /// order: input and GPO labels, change-flag check, calendar redraw, message-mode layout,
        /// then the test buttons. The test buttons' text and style follow the repository's
        /// wall-panel busy state, so a running test offers "Cancel Test".
        /// </summary>
        private void UpdateWindow(object sender, EventArgs e)
        {
            UpdateNamingLabels();
            UpdateRepository();
            UpdateCalendarViewWithRepo();
            UpdateMessageSingleRandomView();

            if (Repository.RepoHandler_Get.RepoGet_device_task_wallpanel_busy())
            {
                // While busy, both test buttons switch to the ButtonTestStyle resource and offer
                // cancelling.
                button_testTask.Content = "Cancel Test";
                button_testTask.Style = (Style)Resources["ButtonTestStyle"];
                button_testTaskGroup.Content = "Cancel Test";
                button_testTaskGroup.Style = (Style)Resources["ButtonTestStyle"];
            }
            else
            {
                // When idle, both buttons go back to ButtonStyle and their normal captions.
                button_testTask.Content = "Test Task";
                button_testTask.Style = (Style)Resources["ButtonStyle"];
                button_testTaskGroup.Content = "Test Group";
                button_testTaskGroup.Style = (Style)Resources["ButtonStyle"];
            }
        }

        /// <summary>
        /// Decides whether the save warning should appear. While
        /// REPOSITORY_DISENGAGE_CALLBACK_TIMEOUT_SECOND (from RepoConfig) is positive, each call
        /// lowers it by one and clears every change flag, both here and in SchedulerHelper, so
        /// edits made during that window raise no warning. A value of 3 means the next three calls
        /// clear the flags and the fourth checks them.
        /// </summary>
        private void UpdateRepository()
        {
            if (REPOSITORY_DISENGAGE_CALLBACK_TIMEOUT_SECOND > 0)
            {
                REPOSITORY_DISENGAGE_CALLBACK_TIMEOUT_SECOND--;
                // Flags are cleared on this window and on SchedulerHelper alike, so neither side
                // carries an edit past the timeout window.
                taskList_HasChangedFlag = false;
                taskGroup_HasChangedFlag = false;
                dayGroup_HasChangedFlag = false;
                SchedulerHelper.taskList_HasChangedFlag = false;
                SchedulerHelper.taskGroup_HasChangedFlag = false;
                SchedulerHelper.dayGroup_HasChangedFlag = false;
                return;
            }

            // The flags are not reset after the warning is shown, so the call repeats on every
            // pass until something else clears them.
            if (taskList_HasChangedFlag || taskGroup_HasChangedFlag || dayGroup_HasChangedFlag)
            {
                ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.Helper_ShowSaveWarningThatRepositoryHasChanged(true);
            }
        }

        /// <summary>
        /// Copies the repository's active input names into the volume and mute text boxes, and the
        /// GPO friendly names into the GPO labels. The zero-based repository index maps to a
        /// one-based control: index 0 fills In1. The local input always gets the fixed text "Local
        /// Input".
        /// </summary>
        private void UpdateNamingLabels()
        {
            textBox_AdjustVolume_In1.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(0).ToString();
            textBox_AdjustVolume_In2.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(1).ToString();
            textBox_AdjustVolume_In3.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(2).ToString();
            textBox_AdjustVolume_In4.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(3).ToString();
            textBox_AdjustVolume_In5.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(4).ToString();
            textBox_AdjustVolume_In6.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(5).ToString();
            textBox_AdjustVolume_InLocal.Text = "Local Input";

            //Make sure the textbox will auto scale to 10 if the text expands into more than one line. Else keep the font size at 12
            textBox_AdjustVolume_In1.FontSize = 12;
            // The size is reset to 12 before the check, so a name that has become short grows
            // back. WPF reports LineCount as -1 before layout, and in that case the box stays at
            // 12.
            if (textBox_AdjustVolume_In1.LineCount > 1) { textBox_AdjustVolume_In1.FontSize = 10; }
            textBox_AdjustVolume_In2.FontSize = 12;
            if (textBox_AdjustVolume_In2.LineCount > 1) { textBox_AdjustVolume_In2.FontSize = 10; }
            textBox_AdjustVolume_In3.FontSize = 12;
            if (textBox_AdjustVolume_In3.LineCount > 1) { textBox_AdjustVolume_In3.FontSize = 10; }
            textBox_AdjustVolume_In4.FontSize = 12;
            if (textBox_AdjustVolume_In4.LineCount > 1) { textBox_AdjustVolume_In4.FontSize = 10; }
            textBox_AdjustVolume_In5.FontSize = 12;
            if (textBox_AdjustVolume_In5.LineCount > 1) { textBox_AdjustVolume_In5.FontSize = 10; }
            textBox_AdjustVolume_In6.FontSize = 12;
            if (textBox_AdjustVolume_In6.LineCount > 1) { textBox_AdjustVolume_In6.FontSize = 10; }
            textBox_AdjustVolume_InLocal.FontSize = 12;
            if (textBox_AdjustVolume_InLocal.LineCount > 1) { textBox_AdjustVolume_InLocal.FontSize = 10; }

            // The mute/unmute tab shows the same six names as the volume tab, read again from the
            // repository.
            textBox_MuteUnmute_In1.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(0).ToString();
            textBox_MuteUnmute_In2.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(1).ToString();
            textBox_MuteUnmute_In3.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(2).ToString();
            textBox_MuteUnmute_In4.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(3).ToString();
            textBox_MuteUnmute_In5.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(4).ToString();
            textBox_MuteUnmute_In6.Text = Repository.RepoHandler_Get.RepoGet_active_inX_name(5).ToString();
            textBox_MuteUnmute_InLocal.Text = "Local Input";

            //Make sure the textbox will auto scale to 10 if the text expands into more than one line. Else keep the font size at 12
            textBox_MuteUnmute_In1.FontSize = 12;
            if (textBox_MuteUnmute_In1.LineCount > 1) { textBox_MuteUnmute_In1.FontSize = 10; }
            textBox_MuteUnmute_In2.FontSize = 12;
            if (textBox_MuteUnmute_In2.LineCount > 1) { textBox_MuteUnmute_In2.FontSize = 10; }
            textBox_MuteUnmute_In3.FontSize = 12;
            if (textBox_MuteUnmute_In3.LineCount > 1) { textBox_MuteUnmute_In3.FontSize = 10; }
            textBox_MuteUnmute_In4.FontSize = 12;
            if (textBox_MuteUnmute_In4.LineCount > 1) { textBox_MuteUnmute_In4.FontSize = 10; }
            textBox_MuteUnmute_In5.FontSize = 12;
            if (textBox_MuteUnmute_In5.LineCount > 1) { textBox_MuteUnmute_In5.FontSize = 10; }
            textBox_MuteUnmute_In6.FontSize = 12;
            if (textBox_MuteUnmute_In6.LineCount > 1) { textBox_MuteUnmute_In6.FontSize = 10; }
            textBox_MuteUnmute_InLocal.FontSize = 12;
            if (textBox_MuteUnmute_InLocal.LineCount > 1) { textBox_MuteUnmute_InLocal.FontSize = 10; }

            // Each label gets a one-based prefix: index 0 is shown as "1 - " followed by its
            // friendly name.
            label_GPO1.Content = "1 - " + Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(0);
            label_GPO2.Content = "2 - " + Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(1);
            label_GPO3.Content = "3 - " + Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(2);
            label_GPO4.Content = "4 - " + Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(3);
            label_GPO5.Content = "5 - " + Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(4);
            label_GPO6.Content = "6 - " + Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(5);
            label_GPO7.Content = "7 - " + Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(6);
            label_GPO8.Content = "8 - " + Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(7);
        }

        /// <summary>
        /// Redraws calendar appointments for at most one kind per call: tasks first, then task
        /// groups, then day groups. Each kind has a request flag and a counter. A set flag resets
        /// its counter to 0, the redraw runs when the counter is 0, and the counter is then set to
        /// -1 so the redraw is not repeated. A positive group counter is counted down before its
        /// redraw runs. If task and day-group flags are set together, the first call redraws tasks
        /// and leaves the day-group flag untouched. The next call finds the task counter at -1,
        /// passes the task-group step and redraws day groups.
        /// </summary>
        private void UpdateCalendarViewWithRepo()
        {
            // A task edit requests a redraw by setting the flag. The flag is consumed here and
            // turned into a zero counter.
            if (updaterFlag_CalendarAppointment_Task)
            {
                updaterFlag_CalendarAppointment_Task = false;
                taskUpdater_Counter = 0;
            }

            if (taskUpdater_Counter == 0)
            {
                SchedulerHelper.Helper_UpdateTasksInTheAppointments();
                // After the redraw the counter goes to -1, so later calls take the else branch and
                // can reach the group checks.
                taskUpdater_Counter--;
            }
            else
            {
                if (taskGroupUpdater_Counter > 0)
                { 
                    taskGroupUpdater_Counter--;
                }

                // The task-group flag is only read when no task redraw happened on this call, so a
                // pending task redraw always takes precedence.
                if (updaterFlag_CalendarAppointment_TaskGroup)
                {
                    updaterFlag_CalendarAppointment_TaskGroup = false;
                    taskGroupUpdater_Counter = 0;
                }
                
                if (taskGroupUpdater_Counter == 0)
                {
                    SchedulerHelper.Helper_UpdateTaskGroupsInTheAppointments();
                    taskGroupUpdater_Counter--;
                }
                else
                {
                    if (taskGroupUpdater_Counter > 0)
                    { 
                        taskGroupUpdater_Counter--;
                    }

                    // Day groups are reached only when neither a task nor a task-group redraw ran
                    // on this call.
                    if (updaterFlag_CalendarAppointment_DayGroup)
                    {
                        updaterFlag_CalendarAppointment_DayGroup = false;
                        dayGroupUpdater_Counter = 0;
                    }

                    if (dayGroupUpdater_Counter == 0)
                    {
                        // This is the redraw requested by ComboBox_ColourPicker_SelectionChanged
                        // and other day-group edits through
                        // updaterFlag_CalendarAppointment_DayGroup.
                        SchedulerHelper.Helper_UpdateDayGroupsInTheAppointments();
                        dayGroupUpdater_Counter--;
                    }
                    else
                    {
                        if (dayGroupUpdater_Counter > 0)
                        { 
                            dayGroupUpdater_Counter--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches the messages panel between single-file and random-folder layouts from the
        /// single-play toggle. Single mode shows the file box and browse button. The other mode
        /// hides them, shows the random-folder label and renames the repeat labels to file counts.
        /// </summary>
        private void UpdateMessageSingleRandomView()
        {
            if ((bool)toggle_Messages_SinglePlayMode.IsChecked)
            {
                textBox_Messages_SelectedFile.Visibility = Visibility.Visible;
                button_Messages_BrowserFile.Visibility = Visibility.Visible;
                label_Messages_PlayFromRandomFolder.Visibility = Visibility.Hidden;


                // In single mode the repeat controls mean repeats of one file.
                label_Messages_EnableRepeats.Content = "Repeat Message";
                label_Messages_NumRepeats.Content = "Number of Repeats";
            }
            else
            {
                textBox_Messages_SelectedFile.Visibility = Visibility.Hidden;
                button_Messages_BrowserFile.Visibility = Visibility.Hidden;
                label_Messages_PlayFromRandomFolder.Visibility = Visibility.Visible;

                // The same controls mean how many files to play in random-folder mode.
                label_Messages_EnableRepeats.Content = "Play Multiple Files";
                label_Messages_NumRepeats.Content = "Number of Files to Play";
            }
        }
        #endregion

        #endregion


        #region Button Events - Tab 2: Task Group

        /// <summary>
        /// Opens the task selector limited to plain tasks and appends each chosen Task entry to the
        /// selected task group. Each new entry is enabled with zero delay. Entries of other types
        /// are skipped. The change flags are set after the dialog whether or not it was confirmed,
        /// so cancelling still marks task groups as changed.
        /// </summary>
        private void Button_AddTaskGroupTask_Click(object sender, RoutedEventArgs e)
        {
 
            SchedulerTaskSelector dlg = new SchedulerTaskSelector(TaskSelector_TaskDisplayEnum.Tasks);
            // The selector's form is filled before ShowDialog so the list is ready when the dialog
            // opens.
            dlg.UpdateFormValues();
            if (dlg.ShowDialog() == true)
            {
                //Add all the selected tasks
                foreach (TaskSelector_ViewProperties temp in dlg.selectedTasks)
                {
                    // Only Task entries are accepted, even though the loop would also pass other
                    // types through.
                    if (temp.Types == SchedulerRepo_TaskTypes.Task)
                    {
                        // Only the task's Id and Name are stored in the group. The group entry
                        // refers to the task and does not hold its full settings.
                        SchedulerRepo_TaskGroup_TaskProperties tempTask = new SchedulerRepo_TaskGroup_TaskProperties();
                        tempTask.Task_Id = temp.Id;
                        tempTask.Task_Name = temp.Name;
                        tempTask.Enabled = true;
                        tempTask.Delay = 0;
                        ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks.Add(tempTask);
                        taskGroup_HasChangedFlag = true;
                    }
                }
            }
            taskGroup_HasChangedFlag = true;
            SchedulerHelper.taskGroup_HasChangedFlag = true;
            // Rebuilds the task-group tab so the list shows the added entries.
            UpdateTabItem_TaskGroup();

        }

        /// <summary>
        /// Removes the selected task from the selected task group, then selects the row before it.
        /// Deleting index 2 selects 1. Deleting index 0 gives -1, which becomes 0 if tasks remain.
        /// With no task selected, a popup asks for one. Any exception, such as no group selected,
        /// is shown as a popup.
        /// </summary>
        private void Button_DeleteTaskGroupTask_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (listView_TaskGroup_TaskList.SelectedIndex > -1)
                {
                    // Saved before RemoveAt so the neighbour can still be computed after the list
                    // shrinks.
                    taskGroup_TaskList_PreviousSelectedIndex = listView_TaskGroup_TaskList.SelectedIndex;
                    ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks.RemoveAt(listView_TaskGroup_TaskList.SelectedIndex);
                    // The tab is rebuilt before the selection is set, so the explicit index below
                    // is applied last.
                    UpdateTabItem_TaskGroup();
                    listView_TaskGroup_TaskList.SelectedIndex = taskGroup_TaskList_PreviousSelectedIndex - 1;
                    // Covers deleting the first row: -1 would leave nothing selected while tasks
                    // still exist, so the first row is chosen instead.
                    if (listView_TaskGroup_TaskList.SelectedIndex == -1 && ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks.Count > 0)
                    {
                        listView_TaskGroup_TaskList.SelectedIndex = 0;
                    }
                    taskGroup_HasChangedFlag = true;
                    SchedulerHelper.taskGroup_HasChangedFlag = true;
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Please select a task from the task list to be deleted.", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            catch (Exception error)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + error.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);
            }
        }

        #endregion

        #region Button Events - Tab 3: Day Group
        /// <summary>
        /// Opens the selector with both tasks and task groups and appends each choice to the
        /// selected day group. A task fills Task_Id/Task_Name and a task group fills
        /// TaskGroup_Id/TaskGroup_Name. Both kinds fill the same Common_* fields, so the day-group
        /// list shows them alike. Both start at midnight on a fixed day. Entries of any other type
        /// are ignored.
        /// </summary>
        private void Button_AddDayGroupTask_Click(object sender, RoutedEventArgs e)
        {
            SchedulerTaskSelector dlg = new SchedulerTaskSelector(TaskSelector_TaskDisplayEnum.TasksAndTaskGroups);
            dlg.UpdateFormValues();
            if (dlg.ShowDialog() == true)
            {
                //Add all the selected tasks
                foreach (TaskSelector_ViewProperties temp in dlg.selectedTasks)
                {
                    if (temp.Types == SchedulerRepo_TaskTypes.Task)
                    {
                        SchedulerRepo_DayGroup_TaskProperties tempDayGroupTask = new SchedulerRepo_DayGroup_TaskProperties();
                        tempDayGroupTask.Task_Id = temp.Id;
                        tempDayGroupTask.Task_Name = temp.Name;
                        tempDayGroupTask.Common_StartTime = new DateTime(2024, 1, 1, 0, 0, 0);
                        // Common_Type records which of the two Id fields holds the entry's
                        // reference.
                        tempDayGroupTask.Common_Type = SchedulerRepo_TaskTypes.Task;
                        tempDayGroupTask.Common_Name = temp.Name;
                        ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks.Add(tempDayGroupTask);
                    }
                    else if (temp.Types == SchedulerRepo_TaskTypes.TaskGroup)
                    {
                        SchedulerRepo_DayGroup_TaskProperties tempDayGroupTask = new SchedulerRepo_DayGroup_TaskProperties();
                        // A task-group entry leaves Task_Id unset. Readers have to check
                        // Common_Type before using either Id field.
                        tempDayGroupTask.TaskGroup_Id = temp.Id;
                        tempDayGroupTask.TaskGroup_Name = temp.Name;
                        tempDayGroupTask.Common_StartTime = new DateTime(2024, 1, 1, 0, 0, 0);
                        tempDayGroupTask.Common_Type = SchedulerRepo_TaskTypes.TaskGroup;
                        tempDayGroupTask.Common_Name = temp.Name;
                        ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks.Add(tempDayGroupTask);
                    }
                }
            }
            // Flags are set and the tab is rebuilt even when the dialog was cancelled.
            dayGroup_HasChangedFlag = true;
            SchedulerHelper.dayGroup_HasChangedFlag = true;
            UpdateTabItem_DayGroup();
        }

        /// <summary>
        /// Day-group version of task deletion. It removes the selected entry, rebuilds the tab and
        /// selects the previous row. It falls back to row 0 when the first row was deleted and
        /// entries remain. A missing selection gives a popup, and exceptions are reported as
        /// popups.
        /// </summary>
        private void Button_DeleteDayGroupTask_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (listView_DayGroup_TaskList.SelectedIndex > -1)
                {
                    // The index is kept before removal because UpdateTabItem_DayGroup may clamp or
                    // clear the selection.
                    dayGroup_TaskList_PreviousSelectedIndex = listView_DayGroup_TaskList.SelectedIndex;
                    ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks.RemoveAt(listView_DayGroup_TaskList.SelectedIndex);
                    UpdateTabItem_DayGroup();
                    // Applied after the rebuild, so this neighbour choice overrides the clamping
                    // done inside UpdateTabItem_DayGroup. Deleting index 4 selects 3.
                    listView_DayGroup_TaskList.SelectedIndex = dayGroup_TaskList_PreviousSelectedIndex - 1;
                    if (listView_DayGroup_TaskList.SelectedIndex == -1 && ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks.Count > 0)
                    {
                        listView_DayGroup_TaskList.SelectedIndex = 0;
                    }
                    // Flags are set only after a successful removal. A failed removal leaves the
                    // change state as it was.
                    dayGroup_HasChangedFlag = true;
                    SchedulerHelper.dayGroup_HasChangedFlag = true;
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Please select a task from the task list to be deleted.", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            catch (Exception error)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + error.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);
            }
        }
        #endregion



    }
}
