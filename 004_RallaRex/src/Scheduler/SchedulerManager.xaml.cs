/*
 * Edits the scheduler's task settings and task groups in the task-management window, and keeps
 * each task's stored data in step with its tab's controls. In the Messages, Presets and GPO tabs,
 * each control event reads the whole tab back into the task selected in listView_TaskList, so the
 * stored action always mirrors the controls. Selection state for output and preset buttons lives
 * only in which resource Style each button carries. The task-group handlers edit
 * SchedulerRepo.TaskGroup on the main window, set taskGroup_HasChangedFlag, and then call
 * UpdateTabItem_TaskGroup. That method fixes both list selections, using the saved previous-index
 * fields. Deleting a group first searches schedules, day groups, GPI settings and wallpanel
 * buttons for links to it, and refuses to delete while any link exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Media;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using RallaRex.Helpers;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Usercontrols;
using DevComponents.WpfSchedule;
using DevComponents.WpfSchedule.Model;
using Newtonsoft.Json;

namespace RallaRex.Scheduler
{
    public partial class SchedulerManageTasksWindow : Window
    {
        #region Messages Tab

        /// <summary>
        /// Checked disables all six duration controls together, and unchecked enables them, so the
        /// hour, minute and second inputs and their labels always share one enabled state.
        /// </summary>
        private void Helper_TaskList_Messages_UpdateFileDurationModeView()
        {
            if ((bool)toggle_Messages_Duration_Mode.IsChecked)
            {
                upDown_Messages_Duration_Hour.IsEnabled = false;
                upDown_Messages_Duration_Minute.IsEnabled = false;
                upDown_Messages_Duration_Second.IsEnabled = false;
                label_Messages_DurationMode_Hours.IsEnabled = false;
                label_Messages_DurationMode_Minutes.IsEnabled = false;
                label_Messages_DurationMode_Seconds.IsEnabled = false;
            }
            else
            {
                upDown_Messages_Duration_Hour.IsEnabled = true;
                upDown_Messages_Duration_Minute.IsEnabled = true;
                upDown_Messages_Duration_Second.IsEnabled = true;
                label_Messages_DurationMode_Hours.IsEnabled = true;
                label_Messages_DurationMode_Minutes.IsEnabled = true;
                label_Messages_DurationMode_Seconds.IsEnabled = true;
            }
        }

        /// <summary>
        /// The repeat count, the repeat delay and their three labels are enabled only while the
        /// repeat toggle is checked, and they switch as one set.
        /// </summary>
        private void Helper_TaskList_Messages_UpdateRepeatMessageView()
        {
            if ((bool)toggle_Messages_Repeat.IsChecked)
            {
                label_Messages_NumRepeats.IsEnabled = true;
                label_Messages_DelayBetweenRepeats.IsEnabled = true;
                label_Messages_delaySeconds.IsEnabled = true;
                upDown_Messages_NumberOfRepeats.IsEnabled = true;
                upDown_Messages_DelayBetweenRepeats_second.IsEnabled = true;
            }
            else
            {
                label_Messages_NumRepeats.IsEnabled = false;
                label_Messages_DelayBetweenRepeats.IsEnabled = false;
                label_Messages_delaySeconds.IsEnabled = false;
                upDown_Messages_NumberOfRepeats.IsEnabled = false;
                upDown_Messages_DelayBetweenRepeats_second.IsEnabled = false;
            }
        }

        /// <summary>
        /// Flips a zone output button between the active and inactive styles, but refuses to turn
        /// off the last active output. The selected task's message settings are then read back from
        /// the view, whether or not the style changed. For example, if only Out3 is active,
        /// clicking Out3 shows the warning, Out3 stays active, and the read still runs.
        /// </summary>
        private void Button_Messages_OutputSelector_Clicked(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // This compares references to the Style object from the window resources. The selected
            // state is therefore seen only when the button's style was set from this same resource
            // key.
            if (button.Style == this.Resources["ButtonZoneEnableActiveStyle"])
            {
                // A count above one means that at least one output stays active after this button
                // is turned off.
                if (Helper_Messages_GetNumberOfEnabledOutput() > 1)
                {
                    button.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("At least one zone output must be enabled. Please try again.", "Warning",
                    PromptAlertWindowButtonEnum.Continue);
                }
            }
            else
            {
                button.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
            }

            // Storing the freshly read message settings keeps the task's output list matched to
            // the button styles just set.
            SchedulerRepo_Task task = listView_TaskList.SelectedItem as SchedulerRepo_Task;
            task.Task_ActionType_Messages = TaskList_TaskDetails_ReadView_Messages();
        }

        /// <summary>
        /// Counts the output buttons whose style is the active resource, walking them in array
        /// order so that position 0 is output 1. For example, on ZONEMIX4 with Out1, Out2 and Out6
        /// active, the loop stops at index 4 and returns 2.
        /// </summary>
        private int Helper_Messages_GetNumberOfEnabledOutput()
        {
            int counter = 0;
            Button[] output_button = new Button[]
            {
                button_Messages_Selector_Out1,
                button_Messages_Selector_Out2,
                button_Messages_Selector_Out3,
                button_Messages_Selector_Out4,
                button_Messages_Selector_Out5,
                button_Messages_Selector_Out6,
                button_Messages_Selector_Out7,
                button_Messages_Selector_Out8
            };
            int index = 0;
            foreach (Button item in output_button)
            {
                // On the ZONEMIX4 model only the first four output buttons are counted, so
                // outputs 5 to 8 never affect the total, whatever their style.
                if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
                {
                    if (index == 4) break;
                }

                // Each button adds at most one to the count, and only the active style counts, so
                // a button with any other style is treated as off.
                if (item.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"]) counter++;
                index++;
            }
            return counter;
        }

        /// <summary>
        /// Refreshes which repeat controls are enabled, then stores the whole message view on the
        /// selected task.
        /// </summary>
        private void CheckBox_Messages_RepeatMessage_Checked(object sender, EventArgs e)
        {
            Helper_TaskList_Messages_UpdateRepeatMessageView();
            SchedulerRepo_Task task = listView_TaskList.SelectedItem as SchedulerRepo_Task;
            task.Task_ActionType_Messages = TaskList_TaskDetails_ReadView_Messages();
        }

        /// <summary>
        /// Shared by the message up-down controls. Any change re-reads every message setting, not
        /// just the value that changed.
        /// </summary>
        private void UpDown_Messages_X_ValueChanged(object sender, EventArgs e)
        {
            SchedulerRepo_Task task = listView_TaskList.SelectedItem as SchedulerRepo_Task;
            task.Task_ActionType_Messages = TaskList_TaskDetails_ReadView_Messages();
        }

        /// <summary>
        /// Stores the message view on the selected task. Unlike the repeat checkbox handler, it
        /// does not refresh which repeat controls are enabled.
        /// </summary>
        private void Toggle_Messages_Repeat_Checked(object sender, RoutedEventArgs e)
        {
            SchedulerRepo_Task task = listView_TaskList.SelectedItem as SchedulerRepo_Task;
            task.Task_ActionType_Messages = TaskList_TaskDetails_ReadView_Messages();
        }

        /// <summary>
        /// Refreshes the single or random view, then resets the file field before reading the view.
        /// Single-play mode gets the "No file selected" placeholder, and the other mode gets
        /// TASK_MESSAGE_PLAY_RANDOM_KEYWORD. Because the text is set first, the stored settings
        /// take the new value, and any file chosen before the switch is dropped.
        /// </summary>
        private void Toggle_Messages_Mode_Checked(object sender, RoutedEventArgs e)
        {
            UpdateMessageSingleRandomView();
            if ((bool)toggle_Messages_SinglePlayMode.IsChecked)
            {
                textBox_Messages_SelectedFile.Text = "No file selected";
            }
            else
            {
                textBox_Messages_SelectedFile.Text = TASK_MESSAGE_PLAY_RANDOM_KEYWORD;
            }
            SchedulerRepo_Task task = listView_TaskList.SelectedItem as SchedulerRepo_Task;
            task.Task_ActionType_Messages = TaskList_TaskDetails_ReadView_Messages();
        }
        #endregion


        #region Presets Tab

        /// <summary>
        /// Makes the ten preset buttons behave like radio buttons. All ten are reset to inactive,
        /// then only the button matching the clicked button's Tag is activated, and the selected
        /// task's recall-preset settings are read back from the view.
        /// </summary>
        private void Button_Presets_PresetSelector_Clicked(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // The reset runs before the switch, so at most one preset stays active. A Tag outside
            // "0" to "9" leaves all ten inactive.
            button_Presets_selector_Preset1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
            button_Presets_selector_Preset2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
            button_Presets_selector_Preset3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
            button_Presets_selector_Preset4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
            button_Presets_selector_Preset5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
            button_Presets_selector_Preset6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
            button_Presets_selector_Preset7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
            button_Presets_selector_Preset8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
            button_Presets_selector_Preset9.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
            button_Presets_selector_Preset10.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
            // Tags are zero-based while the button names are one-based. For example, Tag "3"
            // activates button_Presets_selector_Preset4.
            switch (button.Tag.ToString())
            {
                case "0":
                    button_Presets_selector_Preset1.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;

                case "1":
                    button_Presets_selector_Preset2.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;

                case "2":
                    button_Presets_selector_Preset3.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;

                case "3":
                    button_Presets_selector_Preset4.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;

                case "4":
                    button_Presets_selector_Preset5.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;

                case "5":
                    button_Presets_selector_Preset6.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;

                case "6":
                    button_Presets_selector_Preset7.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;

                case "7":
                    button_Presets_selector_Preset8.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;

                case "8":
                    button_Presets_selector_Preset9.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;

                case "9":
                    button_Presets_selector_Preset10.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;
            }

            // The view is read after the styles are set, so the stored preset matches the
            // highlighted button.
            SchedulerRepo_Task task = listView_TaskList.SelectedItem as SchedulerRepo_Task;
            task.Task_ActionType_RecallPresets = TaskList_TaskDetails_ReadView_RecallPresets();
        }



        #endregion


        #region GPO Tab

        /// <summary>
        /// Each GPO handler re-reads the whole GPO tab into the selected task, so a mode change, a
        /// selector click or a duration change all store the complete current settings.
        /// </summary>
        private void ComboBox_GPO_Mode_SelectionChanged(object sender, EventArgs e)
        {
            SchedulerRepo_Task task = listView_TaskList.SelectedItem as SchedulerRepo_Task;
            task.Task_ActionType_GPO = TaskList_TaskDetails_ReadView_GPO();

        }

        /// <summary>
        /// The buttons' selected state is read by the GPO read-view method rather than changed
        /// here.
        /// </summary>
        private void Button_GPO_Selector_Clicked(object sender, EventArgs e)
        {
            SchedulerRepo_Task task = listView_TaskList.SelectedItem as SchedulerRepo_Task;
            task.Task_ActionType_GPO = TaskList_TaskDetails_ReadView_GPO();

        }

        /// <summary>
        /// Any change to the duration value replaces the task's whole GPO action with a fresh read
        /// of the view.
        /// </summary>
        private void UpDown_GPO_Duration_ValueChanged(object sender, EventArgs e)
        {
            SchedulerRepo_Task task = listView_TaskList.SelectedItem as SchedulerRepo_Task;
            task.Task_ActionType_GPO = TaskList_TaskDetails_ReadView_GPO();
        }


        #endregion


        #region TASK GROUP

        /// <summary>
        /// Adds an empty task group at the end of the repository and selects it. The name uses the
        /// group count before the add, so with 3 groups the new one is "TaskGroup4". The id comes
        /// from Helper_Utils.GenerateIdFromCurrentMilliSeconds.
        /// </summary>
        private void Button_CreateTaskGroup_Click(object sender, RoutedEventArgs e)
        {
            taskGroup_HasChangedFlag = true;
            SchedulerRepo_TaskGroup taskGroup = new SchedulerRepo_TaskGroup();
            taskGroup.TaskGroup_Id = Helper_Utils.GenerateIdFromCurrentMilliSeconds();
            taskGroup.TaskGroup_Name = "TaskGroup" + ((((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count) + 1).ToString();
            taskGroup.Tasks = new List<SchedulerRepo_TaskGroup_TaskProperties>();
            ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Add(taskGroup);
            // Selecting the new last entry can raise the group list's SelectionChanged handler,
            // which refreshes the tab. The explicit call below then refreshes it again.
            listView_TaskGroup_GroupList.SelectedIndex = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count - 1;
            UpdateTabItem_TaskGroup();
        }


        /// <summary>
        /// Deletes the selected task group only when nothing refers to it. It collects one text
        /// block each for schedules, day groups, GPI inputs and wallpanel buttons. If all four are
        /// empty it removes the group, and otherwise it shows every link found. Any exception is
        /// shown as an error popup.
        /// </summary>
        private void Button_DeleteTaskGroup_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                #region Check if task group is not exist

                // Every lookup below indexes SchedulerRepo.TaskGroup by this selection, so the
                // method stops here when nothing is selected.
                if (listView_TaskGroup_GroupList.SelectedIndex == -1)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(
                        "Please select a task group from the list to be deleted.", "Error",
                        PromptAlertWindowButtonEnum.OK);
                    return;
                }

                #endregion

                string schedulePopupOutput = string.Empty;
                string dayGroupPopupOutput = string.Empty;
                string gpiPopupOutput = string.Empty;
                string wpPopupOutput = string.Empty;

                #region Schedule
                // Each appointment returned for the selected group adds one line with its subject,
                // long date and long time. For example: • Task Group Schedule: "Morning" on its
                // date and time.
                ObservableCollection<Appointment> appointmentCollection =
                    Helper_RetrieveAppointmentsBasedOnSelectedTaskGroupItem();

                for (int i = 0; i < appointmentCollection.Count; i++)
                {
                    SchedulerRepo_Schedule_TagData entity =
                        appointmentCollection[i].Tag as SchedulerRepo_Schedule_TagData;
                    // The switch only logs unknown action types. Every appointment adds a line
                    // below, whatever its type.
                    switch (entity.TaskActionType)
                    {
                        case SchedulerRepo_TaskTypes.Task:
                        case SchedulerRepo_TaskTypes.TaskGroup:
                            // do nothing
                            break;
                        case SchedulerRepo_TaskTypes.DayGroup:
                            // do nothing
                            break;
                        default:
                            Console.WriteLine("Unknown switch param. Param was: " + entity.TaskActionType.ToString());
                            break;
                    }

                    schedulePopupOutput += "• Task Group Schedule: " + "\"" + appointmentCollection[i].Subject.ToString() + "\"" +
                                           " on " + appointmentCollection[i].StartTime.ToLongDateString() + " " +
                                           appointmentCollection[i].StartTime.ToLongTimeString() + "\n";
                }

                #endregion

                #region Day Group
                // A day group is listed when any of its tasks is of type TaskGroup and carries the
                // selected group's TaskGroup_Id. The break stops at the first match, so a day
                // group that uses the group twice is listed once, numbered from 1.
                for (int i = 0; i < MainWindowRef.SchedulerRepo.DayGroup.Count; i++)
                {
                    for (int tasks = 0; tasks < MainWindowRef.SchedulerRepo.DayGroup[i].Tasks.Count; tasks++)
                    {
                        if (MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[tasks].Common_Type == SchedulerRepo_TaskTypes.TaskGroup
                            && MainWindowRef.SchedulerRepo.DayGroup[i].Tasks[tasks].TaskGroup_Id == MainWindowRef.SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].TaskGroup_Id)
                        {
                            // For example, the first day group, named "Weekdays", gives • Day
                            // Group 1: "Weekdays".
                            dayGroupPopupOutput += string.Format("• Day Group {0}: \"{1}\"\n", i + 1, MainWindowRef.SchedulerRepo.DayGroup[i].DayGroup_Name);
                            break;
                        }
                    }
                }

                #endregion

                #region GPI
                // The GPI count follows the model: 4 inputs on ZONEMIX4, otherwise 8.
                int noOfGPI = 0;
                if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
                {
                    noOfGPI = 4;
                }
                else
                {
                    noOfGPI = 8;
                }
                RepoManagement.GetDeviceGPIRepo();
                for (int i = 0; i < noOfGPI; i++)
                {
                    // An input counts when its active config is "rg" and its action, with ".tsk"
                    // and ".grp" removed, equals the group's name. For example, the action
                    // "Morning.grp" matches a group named "Morning". This check matches by name,
                    // unlike the day-group check, which matches by id.
                    if (RepoHandler_Get.RepoGet_device_gpi_activeconfigX(i) == "rg" &&
                        RepoHandler_Get.RepoGet_device_gpi_activeactionX(i).Replace(".tsk", "").Replace(".grp", "") == MainWindowRef.SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].TaskGroup_Name)
                    {
                        // GPI numbers in the message are one-based, so loop index 0 is shown as
                        // input 1.
                        gpiPopupOutput += string.Format("• General Purpose Input (GPI): {0}\n", i + 1);
                    }
                }

                #endregion

                #region Wallpanels (Button assigned to Task Group)
                //Open Remote Window (Off-Screen) to access the UI values
                if (MainWindowRef.remotesSubWindow == null
                    || !MainWindowRef.remotesSubWindow.IsLoaded)
                {
                    // A window is created only when none exists or it is not loaded. It is filled
                    // by UpdateFormValues, then shown and hidden at once, so its tab item controls
                    // exist and hold values for the scan below without staying on screen.
                    MainWindowRef.remotesSubWindow = new RemotesWindow();
                    MainWindowRef.remotesSubWindow.ShowInTaskbar = true;
                    MainWindowRef.remotesSubWindow.Owner = Application.Current.MainWindow;
                    MainWindowRef.remotesSubWindow.UpdateFormValues();
                    MainWindowRef.remotesSubWindow.Activate();
                    MainWindowRef.remotesSubWindow.Show();
                    MainWindowRef.remotesSubWindow.Hide();
                }

                //Scan all remotes configured
                RemoteWindow_TabItem[] tabitem = new RemoteWindow_TabItem[]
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

                for (int i = 0; i < tabitem.Length; i++)
                {
                    #region WP10
                    // For a WP10 panel, a button refers to the group when its combo box item's Tag
                    // is "rg" and its text box holds the group's name. The combo and text arrays
                    // are paired by position.
                    if (tabitem[i].ActiveRemoteControlType == RemoteControlEnumType.WP10)
                    {
                        ComboBox[] button_combobox = new ComboBox[]
                        {
                            tabitem[i].comboBox_remote_10Buttons_button1,
                            tabitem[i].comboBox_remote_10Buttons_button2,
                            tabitem[i].comboBox_remote_10Buttons_button3,
                            tabitem[i].comboBox_remote_10Buttons_button4,
                            tabitem[i].comboBox_remote_10Buttons_button5,
                            tabitem[i].comboBox_remote_10Buttons_button6,
                            tabitem[i].comboBox_remote_10Buttons_button7,
                            tabitem[i].comboBox_remote_10Buttons_button8,
                            tabitem[i].comboBox_remote_10Buttons_button9,
                            tabitem[i].comboBox_remote_10Buttons_button10
                        };

                        TextBox[] button_textBox = new TextBox[]
                        {
                            tabitem[i].textBox_remote_10Buttons_button1,
                            tabitem[i].textBox_remote_10Buttons_button2,
                            tabitem[i].textBox_remote_10Buttons_button3,
                            tabitem[i].textBox_remote_10Buttons_button4,
                            tabitem[i].textBox_remote_10Buttons_button5,
                            tabitem[i].textBox_remote_10Buttons_button6,
                            tabitem[i].textBox_remote_10Buttons_button7,
                            tabitem[i].textBox_remote_10Buttons_button8,
                            tabitem[i].textBox_remote_10Buttons_button9,
                            tabitem[i].textBox_remote_10Buttons_button10
                        };

                        for (int buttonIndex = 0; buttonIndex < button_combobox.Length; buttonIndex++)
                        {
                            // Each combo box's Tag is cast to RemoteWindow_TabItem.MenuItemData,
                            // so the check depends on every listed combo box carrying that type in
                            // its Tag.
                            if (((RemoteWindow_TabItem.MenuItemData)button_combobox[buttonIndex].Tag).Tag.ToString() ==
                                "rg"
                                && button_textBox[buttonIndex].Text ==
                                MainWindowRef.SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].TaskGroup_Name)
                            {
                                string temp = "• Wallpanel (WP10) Name: " +
                                              RepoHandler_Get.RepoGet_external_remoteX_name(i) + "\n";
                                // The Contains check lists a panel's name once, even when several
                                // of its buttons point at the same group.
                                if (!wpPopupOutput.Contains(temp))
                                {
                                    wpPopupOutput += temp;
                                }
                            }
                        }
                        // The continue skips the WP4R check once a WP10 tab has been handled. Tabs
                        // of any other remote type add nothing.
                        continue;
                    }
                    #endregion

                    #region WP4R
                    // WP4R panels use the same "rg" and name check, but over their four
                    // volume-panel buttons.
                    if (tabitem[i].ActiveRemoteControlType == RemoteControlEnumType.WP4R)
                    {
                        ComboBox[] button_combobox = new ComboBox[]
                        {
                            tabitem[i].comboBox_remote_4ButtonsWithVol_button1,
                            tabitem[i].comboBox_remote_4ButtonsWithVol_button2,
                            tabitem[i].comboBox_remote_4ButtonsWithVol_button3,
                            tabitem[i].comboBox_remote_4ButtonsWithVol_button4
                        };

                        TextBox[] button_textBox = new TextBox[]
                        {
                            tabitem[i].textBox_remote_4ButtonsWithVol_button1,
                            tabitem[i].textBox_remote_4ButtonsWithVol_button2,
                            tabitem[i].textBox_remote_4ButtonsWithVol_button3,
                            tabitem[i].textBox_remote_4ButtonsWithVol_button4
                        };

                        for (int buttonIndex = 0; buttonIndex < button_combobox.Length; buttonIndex++)
                        {
                            if (((RemoteWindow_TabItem.MenuItemData)button_combobox[buttonIndex].Tag).Tag.ToString() ==
                                "rg"
                                && button_textBox[buttonIndex].Text ==
                                MainWindowRef.SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].TaskGroup_Name)
                            {
                                string temp = "• Wallpanel (WP4R) Name: " +
                                              RepoHandler_Get.RepoGet_external_remoteX_name(i) + "\n";
                                if (!wpPopupOutput.Contains(temp))
                                {
                                    wpPopupOutput += temp;
                                }
                            }
                        }

                        continue;
                    }

                    #endregion
                }

                #endregion

                // The group is removed only when all four searches found nothing. Saving the index
                // before RemoveAt lets UpdateTabItem_TaskGroup choose a neighbouring group to
                // select afterwards.
                if (schedulePopupOutput == string.Empty && dayGroupPopupOutput == string.Empty &&
                    gpiPopupOutput == string.Empty && wpPopupOutput == string.Empty)
                {
                    taskGroup_HasChangedFlag = true;
                    if (listView_TaskGroup_GroupList.SelectedIndex > -1)
                    {
                        taskGroup_TaskGroup_PreviousSelectedIndex = listView_TaskGroup_GroupList.SelectedIndex;
                        ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.RemoveAt(listView_TaskGroup_GroupList.SelectedIndex);
                        UpdateTabItem_TaskGroup();
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(
                            "Please select a task group from the list to be deleted.", "Error",
                            PromptAlertWindowButtonEnum.OK);
                    }
                }
                else
                {
                    string output = string.Empty;
                    if (dayGroupPopupOutput != string.Empty || schedulePopupOutput != string.Empty ||
                        gpiPopupOutput != string.Empty || wpPopupOutput != string.Empty)
                    {
                        // The message lists day groups first, then schedules, then GPI inputs,
                        // then wallpanels, and asks the user to remove those links before
                        // deleting.
                        output =
                            "Cannot delete task group.\nThis task group is associated with:\n\n" +
                            dayGroupPopupOutput +
                            schedulePopupOutput +
                            gpiPopupOutput +
                            wpPopupOutput +
                            "\nPlease remove the assignment so that it can be deleted.";
                    }
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(
                        output, "Attention",
                        PromptAlertWindowButtonEnum.Continue);
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + ex.Message,
                    "Something went wrong..",
                    PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// Brings both task-group lists in line with the repository. Both SelectionChanged handlers
        /// are detached first, so the index changes made here do not call back into this method.
        /// They are reattached after the try/catch, because the catch handles every exception.
        /// </summary>
        private void UpdateTabItem_TaskGroup()
        {
            listView_TaskGroup_GroupList.SelectionChanged -= ListView_TaskGroup_GroupList_SelectionChanged;
            listView_TaskGroup_TaskList.SelectionChanged -= ListView_TaskGroup_TaskList_SelectionChanged;
            try
            {
                #region Select appropriate Task group index list
                // When no group is selected but groups exist, it selects the entry above the saved
                // previous index, or the first entry when that index was 0. For example, a saved
                // index of 2 selects 1, while a saved 0 is raised to 1 and selects 0.
                if (listView_TaskGroup_GroupList.SelectedIndex == -1 && ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count != 0)
                {
                    if (taskGroup_TaskGroup_PreviousSelectedIndex - 1 == -1)
                    {
                        taskGroup_TaskGroup_PreviousSelectedIndex = 1;
                    }
                    listView_TaskGroup_GroupList.SelectedIndex = taskGroup_TaskGroup_PreviousSelectedIndex - 1;
                }
                else if (((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count == 0)
                {
                    listView_TaskGroup_GroupList.SelectedIndex = -1;
                }
                #endregion

                #region Select appropriate Task list index 
                // Binds the task list to the selected group's Tasks and keeps its index in range.
                // An empty list gets -1. An index past the end moves to the last task, so with 3
                // tasks an index of 5 becomes 2. With no selection, the same previous-index rule
                // used for groups applies.
                if (listView_TaskGroup_GroupList.SelectedIndex > -1)
                {
                    listView_TaskGroup_TaskList.ItemsSource =
                        ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks;

                    if (((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks.Count == 0)
                    {
                        listView_TaskGroup_TaskList.SelectedIndex = -1;
                    }
                    else if (listView_TaskGroup_TaskList.SelectedIndex >=
                             ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks.Count)
                    {
                        listView_TaskGroup_TaskList.SelectedIndex =
                            ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks.Count - 1;
                    }
                    else if (listView_TaskGroup_TaskList.SelectedIndex == -1 && ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks.Count != 0)
                    {
                        if (taskGroup_TaskList_PreviousSelectedIndex - 1 == -1)
                        {
                            taskGroup_TaskList_PreviousSelectedIndex = 1;
                        }
                        listView_TaskGroup_TaskList.SelectedIndex = taskGroup_TaskList_PreviousSelectedIndex - 1;
                    }
                }
                #endregion

                // With no groups left, the task list loses its source, so it cannot keep showing a
                // deleted group's tasks.
                if (((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count == 0)
                {
                    listView_TaskGroup_TaskList.ItemsSource = null;
                }

                // The refreshes rebuild both views, so edits made directly to the underlying
                // collections appear.
                listView_TaskGroup_GroupList.Items.Refresh();
                listView_TaskGroup_TaskList.Items.Refresh();
            }
            catch (Exception)
            {
                // Any failure clears the task list instead of raising an error, leaving the group
                // list refreshed and the task list empty.
                listView_TaskGroup_GroupList.Items.Refresh();
                listView_TaskGroup_TaskList.ItemsSource = null;
                listView_TaskGroup_TaskList.Items.Refresh();
            }
            listView_TaskGroup_GroupList.SelectionChanged += ListView_TaskGroup_GroupList_SelectionChanged;
            listView_TaskGroup_TaskList.SelectionChanged += ListView_TaskGroup_TaskList_SelectionChanged;

            // These updates run after the handlers are reattached and see the final selections set
            // above.
            Helper_TaskGroup_UpdateCreateDeleteControlButton();
            Helper_TaskGroup_UpdateTaskGroupProperties();
        }
        /// <summary>
        /// Changing the selected group triggers a full refresh of the tab, including the task list
        /// and its selection.
        /// </summary>
        private void ListView_TaskGroup_GroupList_SelectionChanged(object sender, RoutedEventArgs e)
        {
            UpdateTabItem_TaskGroup();
        }

        /// <summary>
        /// Does nothing. The task move handlers still call it directly, then call
        /// UpdateTabItem_TaskGroup themselves.
        /// </summary>
        private void ListView_TaskGroup_TaskList_SelectionChanged(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Moves the selected group one place down by swapping it with the next entry, and the
        /// selection follows it. For example, index 1 of 3 swaps with 2 and selects 2. The changed
        /// flag is set before the guard, so it is raised even when the last group is selected and
        /// nothing moves.
        /// </summary>
        private void Button_TaskGroupMoveDown_Click(object sender, RoutedEventArgs e)
        {
            taskGroup_HasChangedFlag = true;
            try
            {
                if (listView_TaskGroup_GroupList.SelectedIndex != -1 &&
                    listView_TaskGroup_GroupList.SelectedIndex + 1 < ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count)
                {
                    //Saves current index for re-indexing after move (after we swap,
                    //the index swaps with the target as well
                    int selectedIndex = listView_TaskGroup_GroupList.SelectedIndex;

                    //Swap current index with down index (down array)
                    MainWindowHelper.Helper_Util_ListSwap(((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup,
                        listView_TaskGroup_GroupList.SelectedIndex,
                        listView_TaskGroup_GroupList.SelectedIndex + 1);

                    //Increment selected index by one (down)
                    listView_TaskGroup_GroupList.SelectedIndex = selectedIndex + 1;

                    // Runs the refresh directly, in addition to any refresh raised by the index
                    // change above.
                    ListView_TaskGroup_GroupList_SelectionChanged(listView_TaskGroup_GroupList, null);
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + ex.Message,
                    "Something went wrong..",
                    PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// Moves the selected group one place up. The guard needs an index of at least 1, so the
        /// first group stays where it is, although the changed flag is still set.
        /// </summary>
        private void Button_TaskGroupMoveUp_Click(object sender, RoutedEventArgs e)
        {
            taskGroup_HasChangedFlag = true;
            try
            {
                if (listView_TaskGroup_GroupList.SelectedIndex != -1 &&
                    listView_TaskGroup_GroupList.SelectedIndex - 1 > -1)
                {
                    //Saves current index for re-indexing after move (after we swap,
                    //the index swaps with the target as well
                    int selectedIndex = listView_TaskGroup_GroupList.SelectedIndex;

                    //Swap current index with up index (up array)
                    MainWindowHelper.Helper_Util_ListSwap(((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup,
                        listView_TaskGroup_GroupList.SelectedIndex,
                        listView_TaskGroup_GroupList.SelectedIndex - 1);

                    //Decrement selected index by one (up)
                    listView_TaskGroup_GroupList.SelectedIndex = selectedIndex - 1;

                    ListView_TaskGroup_GroupList_SelectionChanged(listView_TaskGroup_GroupList, null);
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + ex.Message,
                    "Something went wrong..",
                    PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// Swaps the selected task with the one below it inside the selected group, then selects
        /// the moved task. For example, task 0 of 2 swaps with 1 and selects 1.
        /// UpdateTabItem_TaskGroup is called because the task-list selection handler does nothing.
        /// </summary>
        private void Button_TaskGroupTaskMoveDown_Click(object sender, RoutedEventArgs e)
        {
            taskGroup_HasChangedFlag = true;
            try
            {
                if (listView_TaskGroup_TaskList.SelectedIndex != -1 &&
                listView_TaskGroup_TaskList.SelectedIndex + 1 <
                ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks.Count)
                {
                    int selectedIndex = listView_TaskGroup_TaskList.SelectedIndex;

                    MainWindowHelper.Helper_Util_ListSwap(((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks,
                        listView_TaskGroup_TaskList.SelectedIndex,
                        listView_TaskGroup_TaskList.SelectedIndex + 1);

                    listView_TaskGroup_TaskList.SelectedIndex = selectedIndex + 1;

                    ListView_TaskGroup_TaskList_SelectionChanged(listView_TaskGroup_TaskList, null);
                    UpdateTabItem_TaskGroup();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + ex.Message,
                    "Something went wrong..",
                    PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// Swaps the selected task with the one above it inside the selected group. The guard needs
        /// an index of at least 1, and the selection follows the task to its new position.
        /// </summary>
        private void Button_TaskGroupTaskMoveUp_Click(object sender, RoutedEventArgs e)
        {
            taskGroup_HasChangedFlag = true;
            try
            {
                if (listView_TaskGroup_TaskList.SelectedIndex != -1 &&
                    listView_TaskGroup_TaskList.SelectedIndex - 1 > -1)
                {
                    int selectedIndex = listView_TaskGroup_TaskList.SelectedIndex;

                    MainWindowHelper.Helper_Util_ListSwap(((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks,
                        listView_TaskGroup_TaskList.SelectedIndex,
                        listView_TaskGroup_TaskList.SelectedIndex - 1);

                    listView_TaskGroup_TaskList.SelectedIndex = selectedIndex - 1;

                    ListView_TaskGroup_TaskList_SelectionChanged(listView_TaskGroup_TaskList, null);
                    UpdateTabItem_TaskGroup();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: " + ex.Message,
                    "Something went wrong..",
                    PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// Only raises taskGroup_HasChangedFlag. The delay value itself is not written here.
        /// </summary>
        private void ListView_TaskGroup_Delay_UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            taskGroup_HasChangedFlag = true;
        }

        /// <summary>
        /// Only raises taskGroup_HasChangedFlag when a task's enable toggle is switched. The
        /// toggle's state is not stored here.
        /// </summary>
        private void ListView_TaskGroup_Enable_ToggleSwitched_Checked(object sender, RoutedEventArgs e)
        {
            taskGroup_HasChangedFlag = true;
        }
        #endregion

    }
}
