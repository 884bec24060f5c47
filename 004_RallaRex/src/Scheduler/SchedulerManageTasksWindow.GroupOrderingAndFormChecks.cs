/*
 * Backs the scheduler management window with handlers that reorder day groups and the tasks inside
 * them, keep task, task group and day group names valid, and copy live volume and mute values into
 * the task editor. Most handlers read or change the shared SchedulerRepo through the main window
 * and mark both the window's and SchedulerHelper's change flags, so other code can see that the
 * repository was edited. Name text boxes strip non-alphanumeric characters as the user types,
 * write the name into the selected repository item and then refresh the dependent lists. When a
 * box loses focus, a verify routine checks the name against the whole collection. On failure it
 * replaces the name with a generated one and switches tabs. Three lookup helpers scan the
 * calendar's appointments and use each one's tag data to return those linked to the selected task,
 * task group or day group.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevComponents.WpfSchedule.Model;
using RallaRex.Helpers;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;
using Microsoft.Win32;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Threading.Tasks;
using DevComponents.WpfSchedule;
using System.Windows.Threading;
using OxyPlot;
using DevComponents.WpfSchedule;
using System.Drawing;
using Image = System.Windows.Controls.Image;
using System.Windows.Interop;
using System.Xml.Serialization;
using DevComponents.WpfSchedule.Model;
using System.Windows.Threading;
using System.Windows.Resources;
using DevComponents.WpfEditors;
using RallaRex.Scheduler;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// Interaction logic for SchedulerManageTasksWindow.xaml
    /// </summary>
    public partial class SchedulerManageTasksWindow : Window
    {
        #region Day Group
        /// <summary>
        /// Moves the selected day group one place later in SchedulerRepo.DayGroup and keeps it
        /// selected, so repeated clicks keep pushing the same group down.
        /// </summary>
        private void Button_DayGroupMoveDown_Click(object sender, RoutedEventArgs e)
        {
            // Both change flags are set before the bounds check, so a click on the last group
            // still marks the day groups as changed even though nothing moves.
            dayGroup_HasChangedFlag = true;
            SchedulerHelper.dayGroup_HasChangedFlag = true;

            int index;
            int index2;

            try
            {
                // Moving needs a selection and a later slot: with 3 groups and index 2 selected, 2
                // + 1 < 3 is false and nothing is swapped.
                if (listView_DayGroup_GroupList.SelectedIndex != -1 && (listView_DayGroup_GroupList.SelectedIndex + 1) < ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup.Count)
                {
                    index = listView_DayGroup_GroupList.SelectedIndex;
                    // Swaps the repository items in place; the list view shows the same
                    // collection, so the displayed order follows the swap.
                    MainWindowHelper.Helper_Util_ListSwap(((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup, listView_DayGroup_GroupList.SelectedIndex, (listView_DayGroup_GroupList.SelectedIndex + 1));
                    index2 = index + 1;
                    // The selection is moved to the new index so the moved group stays highlighted
                    // instead of its former neighbour.
                    listView_DayGroup_GroupList.SelectedIndex = index2;
                    // The selection handler is called directly, with null event args, so the
                    // detail controls reload from the group now at the selected index.
                    this.ListView_DayGroup_GroupList_SelectionChanged(listView_DayGroup_GroupList, null);
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + ex.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);
            }
        }
        /// <summary>
        /// Mirror of the move-down handler: swaps the selected day group with the one before it and
        /// moves the selection with it.
        /// </summary>
        private void Button_DayGroupMoveUp_Click(object sender, RoutedEventArgs e)
        {
            dayGroup_HasChangedFlag = true;
            SchedulerHelper.dayGroup_HasChangedFlag = true;

            int index;
            int index2;

            try
            {
                // Index - 1 > -1 means the selected index must be at least 1; selecting index 0
                // leaves the list unchanged.
                if (listView_DayGroup_GroupList.SelectedIndex != -1 && (listView_DayGroup_GroupList.SelectedIndex - 1) > -1)
                {
                    index = listView_DayGroup_GroupList.SelectedIndex;
                    MainWindowHelper.Helper_Util_ListSwap(((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup, listView_DayGroup_GroupList.SelectedIndex, (listView_DayGroup_GroupList.SelectedIndex - 1));
                    index2 = index - 1;
                    listView_DayGroup_GroupList.SelectedIndex = index2;
                    this.ListView_DayGroup_GroupList_SelectionChanged(listView_DayGroup_GroupList, null);
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + ex.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);
            }
        }
        /// <summary>
        /// Moves the selected task one place later inside the Tasks list of the day group that is
        /// currently selected.
        /// </summary>
        private void Button_DayGroupTaskMoveDown_Click(object sender, RoutedEventArgs e)
        {
            dayGroup_HasChangedFlag = true;
            SchedulerHelper.dayGroup_HasChangedFlag = true;

            int index;
            int index2;

            try
            {
                // The upper bound is the Tasks count of the day group selected in the group list,
                // so this relies on a group still being selected; an index of -1 there throws and
                // ends in the alert popup.
                if (listView_DayGroup_TaskList.SelectedIndex != -1 && (listView_DayGroup_TaskList.SelectedIndex + 1) < ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks.Count)
                {
                    index = listView_DayGroup_TaskList.SelectedIndex;
                    MainWindowHelper.Helper_Util_ListSwap(((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks, listView_DayGroup_TaskList.SelectedIndex, (listView_DayGroup_TaskList.SelectedIndex + 1));
                    index2 = index + 1;
                    listView_DayGroup_TaskList.SelectedIndex = index2;
                    // Reruns the task selection handler so the detail view tracks the task at the
                    // new index.
                    this.ListView_DayGroup_TaskList_SelectionChanged(listView_DayGroup_TaskList, null);

                    // Refreshes the day group tab after the reorder; the group move handlers above
                    // do not make this call.
                    UpdateTabItem_DayGroup();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + ex.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);
            }
        }
        /// <summary>
        /// Moves the selected task one place earlier inside the selected day group's Tasks list; it
        /// applies the same index-at-least-1 rule as the group move-up.
        /// </summary>
        private void Button_DayGroupTaskMoveUp_Click(object sender, RoutedEventArgs e)
        {
            dayGroup_HasChangedFlag = true;
            SchedulerHelper.dayGroup_HasChangedFlag = true;

            int index;
            int index2;

            try
            {

                if (listView_DayGroup_TaskList.SelectedIndex != -1 && (listView_DayGroup_TaskList.SelectedIndex - 1) > -1)
                {
                    index = listView_DayGroup_TaskList.SelectedIndex;
                    MainWindowHelper.Helper_Util_ListSwap(((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks, listView_DayGroup_TaskList.SelectedIndex, (listView_DayGroup_TaskList.SelectedIndex - 1));
                    index2 = index - 1;
                    listView_DayGroup_TaskList.SelectedIndex = index2;
                    this.ListView_DayGroup_TaskList_SelectionChanged(listView_DayGroup_TaskList, null);

                    UpdateTabItem_DayGroup();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + ex.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);
            }
        }
        private void DatePicker_FormatTextInput(object sender, System.Windows.Input.KeyEventArgs e)
        {

        }
        /// <summary>
        /// Any change to a day group start time only marks the day groups as changed; the new value
        /// is not copied here.
        /// </summary>
        private void ListView_DayGroup_StartTime_TimePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            dayGroup_HasChangedFlag = true;
            SchedulerHelper.dayGroup_HasChangedFlag = true;
        }
        #endregion

        #region Helper Functions General
        /// <summary>
        /// Collects the calendar appointments whose tag marks them as a Task with the same Task_Id
        /// as the task selected in listView_TaskList.
        /// </summary>
        ObservableCollection<Appointment> Helper_RetrieveAppointmentsBasedOnSelectedTaskListItem()
        {
            ObservableCollection<Appointment> collection = new ObservableCollection<Appointment>();

            SchedulerRepo_Schedule_TagData tagData;

            try
            {
                // With no selection the loop is skipped and an empty collection is returned.
                if (listView_TaskList.SelectedIndex > -1)
                {
                    for (int i = 0; i < MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments.Count; i++)
                    {
                        // Each appointment's Tag is cast directly, so an appointment without
                        // SchedulerRepo_Schedule_TagData throws and goes to the catch below.
                        tagData = (SchedulerRepo_Schedule_TagData)MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments[i].Tag;

                        if (tagData.TaskActionType == SchedulerRepo_TaskTypes.Task &&
                            tagData.TaskAction_Id == MainWindowRef.SchedulerRepo.Task[listView_TaskList.SelectedIndex].Task_Id)
                        {

                            collection.Add(MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments[i]);

                        }
                    }
                }
            }
            catch (Exception e)
            {

                // On an error the alert is shown and the collection is returned as built so far,
                // which can hold the matches found before the failure.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + e.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);

            }

            return (collection);
        }
        /// <summary>
        /// Same scan as the task lookup, but it keeps appointments tagged as TaskGroup whose id
        /// matches the TaskGroup_Id of the selected task group.
        /// </summary>
        ObservableCollection<Appointment> Helper_RetrieveAppointmentsBasedOnSelectedTaskGroupItem()
        {
            ObservableCollection<Appointment> collection = new ObservableCollection<Appointment>();

            SchedulerRepo_Schedule_TagData tagData;

            try
            {
                if (listView_TaskGroup_GroupList.SelectedIndex > -1)
                {
                    for (int i = 0; i < MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments.Count; i++)
                    {
                        tagData = (SchedulerRepo_Schedule_TagData)MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments[i].Tag;

                        if (tagData.TaskActionType == SchedulerRepo_TaskTypes.TaskGroup &&
                            tagData.TaskAction_Id == MainWindowRef.SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].TaskGroup_Id)
                        {

                            collection.Add(MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments[i]);

                        }
                    }
                }
            }
            catch (Exception e)
            {

                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + e.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);
            
            }

            return (collection);
        }
        /// <summary>
        /// Returns the appointments tagged as DayGroup that belong to the day group selected in
        /// listView_DayGroup_GroupList.
        /// </summary>
        ObservableCollection<Appointment> Helper_RetrieveAppointmentsBasedOnSelectedDayGroupItem()
        {
            ObservableCollection<Appointment> collection = new ObservableCollection<Appointment>();

            SchedulerRepo_Schedule_TagData tagData;
            int dayGroupIndex;

            try
            {
                if (listView_DayGroup_GroupList.SelectedIndex > -1)
                {
                    for (int i = 0; i < MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments.Count; i++)
                    {
                        tagData = (SchedulerRepo_Schedule_TagData)MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments[i].Tag;

                        if (tagData.TaskActionType == SchedulerRepo_TaskTypes.DayGroup)
                        {
                            // Day group tags are first turned into a repository index by
                            // SchedulerHelper, and the match is then made on DayGroup_Id instead
                            // of on the tag id directly.
                            dayGroupIndex = SchedulerHelper.Helper_GetDayGroupIndexFromTag(tagData);

                            // Compares the Ids of the group the tag points at and the selected
                            // group, so the match is by Id; an index that is out of range throws
                            // and is handled by the catch.
                            if (MainWindowRef.SchedulerRepo.DayGroup[dayGroupIndex].DayGroup_Id == MainWindowRef.SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].DayGroup_Id)
                            {

                                collection.Add(MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments[i]);

                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + e.Message.ToString(), "Something went wrong..", PromptAlertWindowButtonEnum.Continue);
            
            }

            return (collection);
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs on every edit of the task name box; it filters the text, writes it to the selected
        /// task and spreads the new name.
        /// </summary>
        private void TextBox_TaskName_TextChanged(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("TextBox_TaskName_TextChanged");

            taskList_HasChangedFlag = true;
            SchedulerHelper.taskList_HasChangedFlag = true;

            TextBox textBox = sender as TextBox;
            // Setting Text moves the caret, so its position is stored first and restored after
            // filtering so typing continues where it was.
            int selectionStart = textBox.SelectionStart;
            // Removes every character outside 0-9, a-z and A-Z; for example "Task 1!" becomes
            // "Task1".
            textBox.Text = System.Text.RegularExpressions.Regex.Replace(textBox.Text, @"[^0-9a-zA-Z]", "");
            textBox.SelectionStart = selectionStart;

            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_Name = textbox_taskName.Text.ToString();
            // The same task objects appear in the task list, the task group task list and the day
            // group task list, so all three are refreshed to show the new name.
            listView_TaskList.Items.Refresh();
            listView_TaskGroup_TaskList.Items.Refresh();
            listView_DayGroup_TaskList.Items.Refresh();

            // Passes the selected task's Task_Id so the helper can update the copies of this
            // task's name kept elsewhere in the repository.
            Helper_RefreshAllTaskNamesInRepository(MainWindowRef.SchedulerRepo.Task[listView_TaskList.SelectedIndex].Task_Id);

            // Marks the task calendar appointments as needing an update; the flag is read
            // elsewhere in the class.
            updaterFlag_CalendarAppointment_Task = true;
        }
        /// <summary>
        /// Task group counterpart of the task name handler, with the same filter and caret restore.
        /// </summary>
        private void Textbox_TaskGroupName_TextChanged(object sender, TextChangedEventArgs e)
        {
            Console.WriteLine("Textbox_TaskGroupName_TextChanged");

            taskGroup_HasChangedFlag = true;
            SchedulerHelper.taskGroup_HasChangedFlag = true;

            TextBox textBox = sender as TextBox;
            int selectionStart = textBox.SelectionStart;
            textBox.Text = System.Text.RegularExpressions.Regex.Replace(textBox.Text, @"[^0-9a-zA-Z]", "");
            textBox.SelectionStart = selectionStart;

            ((SchedulerRepo_TaskGroup)listView_TaskGroup_GroupList.SelectedItem).TaskGroup_Name = textbox_TaskGroupName.Text;

            // The task group tab is refreshed before the names are spread through the repository,
            // and the day group tab after, so it shows the updated names.
            UpdateTabItem_TaskGroup();
            Helper_RefreshAllTaskGroupNamesInRepository(MainWindowRef.SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].TaskGroup_Id);
            UpdateTabItem_DayGroup();

            updaterFlag_CalendarAppointment_TaskGroup = true;
        }
        /// <summary>
        /// Day group counterpart: filters the text, stores it on the selected day group, refreshes
        /// its tab and flags the day group appointments.
        /// </summary>
        private void Textbox_DayGroupName_TextChanged(object sender, TextChangedEventArgs e)
        {
            Console.WriteLine("Textbox_DayGroupName_TextChanged");

            dayGroup_HasChangedFlag = true;
            SchedulerHelper.dayGroup_HasChangedFlag = true;

            TextBox textBox = sender as TextBox;
            int selectionStart = textBox.SelectionStart;
            textBox.Text = System.Text.RegularExpressions.Regex.Replace(textBox.Text, @"[^0-9a-zA-Z]", "");
            textBox.SelectionStart = selectionStart;

            ((SchedulerRepo_DayGroup)listView_DayGroup_GroupList.SelectedItem).DayGroup_Name = textbox_DayGroupName.Text;
            UpdateTabItem_DayGroup();

            updaterFlag_CalendarAppointment_DayGroup = true;
        }
        /// <summary>
        /// Fills the volume editors with the current active values of the output picked by the
        /// eight selector buttons.
        /// </summary>
        private void Button_Copy_Volumes(object sender, RoutedEventArgs e)
        {
            // Stays -1 when no selector has the active style; that value is passed on to the
            // getters unchanged.
            int mixOutX = -1;

            // A selector counts as picked when its Style is the same object as the
            // ButtonZoneEnableActiveStyle resource.
            if (button_AdjustVolume_Selector_Out1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"])
            {
                mixOutX = 0;
            }
            if (button_AdjustVolume_Selector_Out2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"])
            {
                mixOutX = 1;
            }
            if (button_AdjustVolume_Selector_Out3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"])
            {
                mixOutX = 2;
            }
            if (button_AdjustVolume_Selector_Out4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"])
            {
                mixOutX = 3;
            }
            if (button_AdjustVolume_Selector_Out5.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"])
            {
                mixOutX = 4;
            }
            if (button_AdjustVolume_Selector_Out6.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"])
            {
                mixOutX = 5;
            }
            if (button_AdjustVolume_Selector_Out7.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"])
            {
                mixOutX = 6;
            }
            // The checks run in order and each match overwrites mixOutX, so when several selectors
            // are active the highest numbered one wins (Out2 and Out5 active gives 4).
            if (button_AdjustVolume_Selector_Out8.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"])
            {
                mixOutX = 7;
            }

            // The output's own volume comes first, then the mix volume of each of the six inputs,
            // indexes 0 to 5, into that output.
            upDown_AdjustVolume_OutVol.Value = RepoHandler_Get.RepoGet_active_outX_vol(mixOutX);
            upDown_AdjustVolume_MixOutXIn1.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(mixOutX, 0);
            upDown_AdjustVolume_MixOutXIn2.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(mixOutX, 1);
            upDown_AdjustVolume_MixOutXIn3.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(mixOutX, 2);
            upDown_AdjustVolume_MixOutXIn4.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(mixOutX, 3);
            upDown_AdjustVolume_MixOutXIn5.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(mixOutX, 4);
            upDown_AdjustVolume_MixOutXIn6.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(mixOutX, 5);

            // The local input index is offset by the output: for Out3 mixOutX is 2, so input 12 is
            // read.
            upDown_AdjustVolume_MixOutXInLocal.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(mixOutX, 10 + mixOutX);
            // The message entry always uses input index 8, whichever output is picked.
            upDown_AdjustVolume_MixOutXInMessage.Value = RepoHandler_Get.RepoGet_active_mixoutXinY_vol(mixOutX, 8);
        }
        /// <summary>
        /// Copies the current active mute states into the mute toggles for the output chosen in the
        /// selected task's MuteUnmute settings.
        /// </summary>
        private void Button_Copy_Mutes(object sender, RoutedEventArgs e)
        {
            // Output_Selected is a flag set of outputs read from the selected task, so a task must
            // be selected here.
            int selection = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.Output_Selected;

            int mixOutX = -1;

            // Each set output flag overwrites mixOutX, so the highest flagged output wins; with
            // Output1 and Output3 set, mixOutX ends as 2.
            if (RallaRex.Helpers.Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)selection, ZoneSelectorEnumType.Output1))
            {
                mixOutX = 0;
            }
            if (RallaRex.Helpers.Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)selection, ZoneSelectorEnumType.Output2))
            {
                mixOutX = 1;
            }
            if (RallaRex.Helpers.Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)selection, ZoneSelectorEnumType.Output3))
            {
                mixOutX = 2;
            }
            if (RallaRex.Helpers.Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)selection, ZoneSelectorEnumType.Output4))
            {
                mixOutX = 3;
            }
            if (RallaRex.Helpers.Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)selection, ZoneSelectorEnumType.Output5))
            {
                mixOutX = 4;
            }
            if (RallaRex.Helpers.Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)selection, ZoneSelectorEnumType.Output6))
            {
                mixOutX = 5;
            }
            if (RallaRex.Helpers.Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)selection, ZoneSelectorEnumType.Output7))
            {
                mixOutX = 6;
            }
            if (RallaRex.Helpers.Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)selection, ZoneSelectorEnumType.Output8))
            {
                mixOutX = 7;
            }

            // The boolean mute states are copied straight into the toggles' IsChecked values.
            toggle_MuteUnmute_Out.IsChecked = RepoHandler_Get.RepoGet_active_outX_mute(mixOutX) ? true : false;
            toggle_MuteUnmute_MixOutXIn1.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(mixOutX, 0) ? true : false;
            toggle_MuteUnmute_MixOutXIn2.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(mixOutX, 1) ? true : false;
            toggle_MuteUnmute_MixOutXIn3.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(mixOutX, 2) ? true : false;
            toggle_MuteUnmute_MixOutXIn4.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(mixOutX, 3) ? true : false;
            toggle_MuteUnmute_MixOutXIn5.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(mixOutX, 4) ? true : false;
            toggle_MuteUnmute_MixOutXIn6.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(mixOutX, 5) ? true : false;

            // Uses the same input indexes as the volume copy: 10 + mixOutX for local and 8 for
            // message.
            toggle_MuteUnmute_MixOutXInLocal.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(mixOutX, 10 + mixOutX) ? true : false;
            toggle_MuteUnmute_MixOutXInMessage.IsChecked = RepoHandler_Get.RepoGet_active_mixoutXinY_mute(mixOutX, 8) ? true : false;

        }
        /// <summary>
        /// On leaving the task name box the text is trimmed and then the names of all tasks are
        /// checked.
        /// </summary>
        private void Textbox_TaskName_LostFocus(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("TaskName Lost focus");

            (sender as TextBox).Text = (sender as TextBox).Text.Trim();
            Helper_TaskList_VerifyForm();
        }
        /// <summary>
        /// Runs the same trim-then-verify step for the task group name.
        /// </summary>
        private void Textbox_TaskGroupName_LostFocus(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("TaskGroupName Lost focus");

            (sender as TextBox).Text = (sender as TextBox).Text.Trim();
            Helper_TaskGroup_VerifyForm();
        }
        /// <summary>
        /// Runs the same trim-then-verify step for the day group name.
        /// </summary>
        private void Textbox_DayGroupName_LostFocus(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("DayGroupName Lost focus");

            (sender as TextBox).Text = (sender as TextBox).Text.Trim();
            Helper_DayGroup_VerifyForm();
        }
        #endregion

        #region Helper
        /// <summary>
        /// Checks task names and, on the first problem found, replaces the selected task's name
        /// with a generated one; it returns false if any replacement was made.
        /// </summary>
        private bool Helper_TaskList_VerifyForm()
        {
            bool allOk = true;

            // Walks every task, but each replacement is written to the task at
            // listView_TaskList.SelectedIndex and to the text box.
            for (int i = 0; i < MainWindowRef.SchedulerRepo.Task.Count; i++)
            {
                // A name made only of whitespace counts as empty after Trim.
                if (MainWindowRef.SchedulerRepo.Task[i].Task_Name.Trim() == string.Empty || MainWindowRef.SchedulerRepo.Task[i].Task_Name.Trim() == "")
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("The task name cannot be empty.\n\nDefault task name will be used.", "Error", PromptAlertWindowButtonEnum.OK);
                    string taskName = SchedulerHelper.Helper_GenerateAvailableTaskName();
                    ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task[listView_TaskList.SelectedIndex].Task_Name = taskName;
                    textbox_taskName.Text = taskName;
                    // The break ends the scan at the first problem, so only one popup appears for
                    // the duplicate and empty checks.
                    allOk = false;
                    break;
                }
                // A duplicate is any other task whose name equals the text box exactly
                // (case-sensitive); the selected index is skipped so a task does not match itself.
                if (MainWindowRef.SchedulerRepo.Task[i].Task_Name == textbox_taskName.Text && i != listView_TaskList.SelectedIndex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("The task cannot have the same name as another task in the list.\n\nDefault task name will be used.", "Error", PromptAlertWindowButtonEnum.OK);
                    string taskName = SchedulerHelper.Helper_GenerateAvailableTaskName();
                    ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task[listView_TaskList.SelectedIndex].Task_Name = taskName;
                    textbox_taskName.Text = taskName;
                    allOk = false;
                    break;
                }
            }

            // The leading-digit check runs after the loop even when a name was already replaced,
            // and it tests the text box, which now holds the generated name in that case.
            if (textbox_taskName.Text.Length > 0 && Char.IsNumber(textbox_taskName.Text[0]))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("The task name cannot start with a number.\n\nDefault task name will be used.", "Error", PromptAlertWindowButtonEnum.OK);
                string taskName = SchedulerHelper.Helper_GenerateAvailableTaskName();
                ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task[listView_TaskList.SelectedIndex].Task_Name = taskName;
                textbox_taskName.Text = taskName;
                allOk = false;
            }

            // After any failed check the management tab control is switched to the tab at
            // tabControl_OverridesTabIndex.
            if (!allOk)
            {
                tabControl_ManagementTab.SelectedIndex = tabControl_OverridesTabIndex;
            }

            return (allOk);
        }
        /// <summary>
        /// Task group version of the name check: empty names, duplicates against the text box, and
        /// a leading digit each lead to a generated name on the selected group.
        /// </summary>
        private bool Helper_TaskGroup_VerifyForm()
        {
            bool allOk = true;

            for (int i = 0; i < MainWindowRef.SchedulerRepo.TaskGroup.Count; i++)
            {
                if (MainWindowRef.SchedulerRepo.TaskGroup[i].TaskGroup_Name.Trim() == string.Empty || MainWindowRef.SchedulerRepo.TaskGroup[i].TaskGroup_Name.Trim() == "")
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("The task group name cannot be empty.\n\nDefault task group name will be used.", "Error", PromptAlertWindowButtonEnum.OK);
                    string taskGoupName = SchedulerHelper.Helper_GenerateAvailableTaskGroupName();
                    ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].TaskGroup_Name = taskGoupName;
                    textbox_TaskGroupName.Text = taskGoupName;
                    allOk = false;
                    break;
                }
                // Skips the selected group's own index, so a group is never flagged as a duplicate
                // of itself.
                if (MainWindowRef.SchedulerRepo.TaskGroup[i].TaskGroup_Name == textbox_TaskGroupName.Text && i != listView_TaskGroup_GroupList.SelectedIndex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("The task cannot have the same name as another task in the list.\n\nDefault task group name will be used.", "Error", PromptAlertWindowButtonEnum.OK);
                    string taskName = SchedulerHelper.Helper_GenerateAvailableTaskGroupName();
                    ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].TaskGroup_Name = taskName;
                    textbox_TaskGroupName.Text = taskName;
                    allOk = false;
                    break;
                }
            }

            // This check is separate from the loop, so it can raise a second popup right after one
            // from the loop.
            if (textbox_TaskGroupName.Text.Length > 0 && Char.IsNumber(textbox_TaskGroupName.Text[0]))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("The task group name cannot start with a number.\n\nDefault task group name will be used.", "Error", PromptAlertWindowButtonEnum.OK);
                string taskName = SchedulerHelper.Helper_GenerateAvailableTaskGroupName();
                ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].TaskGroup_Name = taskName;
                textbox_TaskGroupName.Text = taskName;
                allOk = false;
            }

            if (!allOk)
            {
                tabControl_ManagementTab.SelectedIndex = tabControl_OverridesTabIndex;
            }

            return (allOk);
        }
        /// <summary>
        /// Day group version of the name check; its popups use the title "Warning" instead of
        /// "Error".
        /// </summary>
        private bool Helper_DayGroup_VerifyForm()
        {
            bool allOk = true;

            for (int i = 0; i < MainWindowRef.SchedulerRepo.DayGroup.Count; i++)
            {
                if (MainWindowRef.SchedulerRepo.DayGroup[i].DayGroup_Name.Trim() == string.Empty || MainWindowRef.SchedulerRepo.DayGroup[i].DayGroup_Name.Trim() == "")
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Empty Day group name is not supported.\nDefault day group name is used.", "Warning", PromptAlertWindowButtonEnum.OK);
                    string dayGroupName = SchedulerHelper.Helper_GenerateAvailableDayGroupName();
                    ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].DayGroup_Name = dayGroupName;
                    textbox_DayGroupName.Text = dayGroupName;
                    allOk = false;
                    break;
                }
                // A day group name equal to the text box at any other index counts as a duplicate,
                // and the selected group is renamed.
                if (MainWindowRef.SchedulerRepo.DayGroup[i].DayGroup_Name == textbox_DayGroupName.Text && i != listView_DayGroup_GroupList.SelectedIndex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Empty Day group name is not supported.\nDefault day group name is used.", "Warning", PromptAlertWindowButtonEnum.OK);
                    string dayGroupName = SchedulerHelper.Helper_GenerateAvailableDayGroupName();
                    ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].DayGroup_Name = dayGroupName;
                    textbox_DayGroupName.Text = dayGroupName;
                    allOk = false;
                    break;
                }
            }

            // Char.IsNumber tests the first character only, so "1Week" is rejected and "Week1" is
            // accepted.
            if (textbox_DayGroupName.Text.Length > 0 && Char.IsNumber(textbox_DayGroupName.Text[0]))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Day group name cannot start with number.\nDefault day group name is used.", "Warning", PromptAlertWindowButtonEnum.OK);
                string dayGroupName = SchedulerHelper.Helper_GenerateAvailableDayGroupName();
                ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].DayGroup_Name = dayGroupName;
                textbox_DayGroupName.Text = dayGroupName;
                allOk = false;
            }

            // Any replacement also switches the management tab control to the tab at
            // tabControl_OverridesTabIndex, the same as for tasks and task groups.
            if (!allOk)
            {
                tabControl_ManagementTab.SelectedIndex = tabControl_OverridesTabIndex;
            }

            return (allOk);
        }
        #endregion
    }
}
