/*
 * Builds device command strings for scheduler task actions from the state of the task-details
 * controls, moves tasks up and down in the shared task list, and keeps the selected task in step
 * with edits made in its action panes. Zone, preset and output buttons carry their on/off state in
 * their Style, so the code reads and sets selection by comparing each button's Style with the
 * ButtonZoneEnableActiveStyle resource. Most handlers change control state first and then replace
 * the selected task's action object by reading the whole pane back through a ReadView method, so
 * they expect a task to be selected in listView_TaskList. The task list lives in the MainWindow's
 * SchedulerRepo, and that window's ZONEMIXMODEL decides how many outputs and GPOs count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using NLog;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using System.IO;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Usercontrols;
using DevComponents.WpfSchedule;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// Interaction logic for SchedulerManageTasksWindow.xaml
    /// </summary>
    public partial class SchedulerManageTasksWindow : Window
    {   private List<string> TaskList_TaskDetails_ReadView_Messages_GenerateAlmaCommands()
        {
            // Returns at most one play command, and an empty list when single-play mode has no
            // file chosen.
            List<string> cmds = new List<string>();

            // ZoneMixer Type
            string cmd = String.Empty;

            /// Zone Selector
            ZoneSelectorEnumType zoneSelected = ZoneSelectorEnumType.None;
            // Each active output button ORs in its own flag, so zoneSelected ends as the set of
            // all active outputs, or None when no button is active; the set is later cast to int
            // for the zones= argument.
            if( (Style)button_Messages_Selector_Out1.Style == (Style)Resources[ "ButtonZoneEnableActiveStyle" ] )
            {
                zoneSelected |= ZoneSelectorEnumType.Output1;
            }

            if((Style)button_Messages_Selector_Out2.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                zoneSelected |= ZoneSelectorEnumType.Output2;
            }

            if((Style)button_Messages_Selector_Out3.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {             
                zoneSelected |= ZoneSelectorEnumType.Output3;
            }

            if((Style)button_Messages_Selector_Out4.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                zoneSelected |= ZoneSelectorEnumType.Output4;
            }

            if((Style)button_Messages_Selector_Out5.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                zoneSelected |= ZoneSelectorEnumType.Output5;
            }

            if((Style)button_Messages_Selector_Out6.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                zoneSelected |= ZoneSelectorEnumType.Output6;
            }

            if((Style)button_Messages_Selector_Out7.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                zoneSelected |= ZoneSelectorEnumType.Output7;
            }

            if((Style)button_Messages_Selector_Out8.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                zoneSelected |= ZoneSelectorEnumType.Output8;
            }

            /// Message selection
            string filename = textBox_Messages_SelectedFile.Text.ToString();

            /// Message durartion
            string durationModeFull = toggle_Messages_Duration_Mode.IsChecked ? "full" : "custom";

            // Each part is turned into seconds. When an up-down is empty, that part comes from the
            // selected task's stored Duration_Seconds, so a task must then be selected. Example:
            // stored 3725 with all three empty gives 3725/3600=1 hour → 3600, 3725%3600/60=2
            // minutes → 120, 3725%60=5 seconds, total 3725.
            int durationHours = (int)((this.upDown_Messages_Duration_Hour.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Duration_Seconds / 3600) * 60 * 60);
            int durationMinutes = (int)((this.upDown_Messages_Duration_Minute.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Duration_Seconds % 3600 / 60) * 60);
            int durationSeconds = (int)(this.upDown_Messages_Duration_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Duration_Seconds % 60);
            int durationTotalSeconds = durationHours + durationMinutes + durationSeconds;

            // An empty up-down keeps the value the selected task already holds, as the duration
            // parts above do.
            int messagepredelay = (int)(upDown_Messages_PreMessageDelay_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.PreMessageDelay_Seconds);
            int messagepostdelay = (int)(upDown_Messages_PostMessageDelay_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.PostMessageDelay_Seconds);

            bool repeatMode = (bool)toggle_Messages_Repeat.IsChecked;
            // The repeat count and delay are read whether or not repeat mode is on; they reach the
            // command only when the repeat toggle is checked.
            int repeatNumInt = (int)(upDown_Messages_NumberOfRepeats.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.RepeatMessage_RepeatCount);
            int repeatDelay = (int)(upDown_Messages_DelayBetweenRepeats_second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.RepeatMessage_DelayBetweenRepeat_Seconds);

            /// Select Play mode
            // Singe file play
            if((bool)toggle_Messages_SinglePlayMode.IsChecked)
            {
                // Compared case-insensitively against the placeholder text that
                // Button_Messages_BrowseFile_CallbackHandler writes when no file was picked.
                if(filename.ToLower() == "no file selected")   // no more work to be done
                {
                    // The empty list means no play command is produced at all for this task.
                    return cmds;
                }
            }
            else       // Random Play Mode     
            {
                // Special filename keyword to ask for Random
                filename = TASK_MESSAGE_PLAY_RANDOM_KEYWORD;
            }

            // The file name is wrapped in quotes and the zone flags are sent as a single integer,
            // e.g. do play message file="chime.wav" zones=N.
            cmd = string.Format("do play message file=\"{0}\" zones={1}", filename, (int)zoneSelected);

            // Optional Parameters
            cmd += durationModeFull == "full"
                    ? "" 
                    : string.Format(" duration={0}:{1}:{2}", (int)(upDown_Messages_Duration_Hour.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Duration_Seconds / 3600), (int)(upDown_Messages_Duration_Minute.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Duration_Seconds % 3600 / 60), (int)(upDown_Messages_Duration_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Duration_Seconds % 60));

            // Duration is added just before this only in custom mode, as h:m:s without zero
            // padding and built again from the same fallbacks. Example: custom 0:1:30, predelay 2,
            // postdelay 0, repeat off gives do play message file="x.wav" zones=N duration=0:1:30
            // predelay=2 postdelay=0. Pre- and post-delay are always appended, even when 0.
            cmd += string.Format(" predelay={0}", messagepredelay);
            cmd += string.Format(" postdelay={0}", messagepostdelay);
            // With repeat on, e.g. 3 repeats 5 seconds apart, the command ends with repeats=3
            // repeatdelay=5; with repeat off both values are dropped.
            if(repeatMode)
            {
                cmd += string.Format(" repeats={0}", repeatNumInt);
                cmd += string.Format(" repeatdelay={0}", repeatDelay);
            }

            // Written only to the console; the caller receives the command through the returned
            // list.
            Console.WriteLine("Command is " + cmd);

            cmds.Add(cmd);

            return cmds;
        }

        /// <summary>
        /// Builds at most one preset-recall command. The else-if chain means only the first active
        /// button, from Preset1 upward, counts, even if several are styled active.
        /// </summary>
        private List<string> TaskList_TaskDetails_ReadView_RecallPresets_GenerateAlmaCommands()
        {
            List<string> cmds = new List<string>();
            int presetSelected = -1;

            if((Style)button_Presets_selector_Preset1.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                // Indices are 0-based here and turned into the 1-based preset number when the
                // command is built.
                presetSelected = 0;
            }
            else if((Style)button_Presets_selector_Preset2.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                presetSelected = 1;
            }
            else if((Style)button_Presets_selector_Preset3.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                presetSelected = 2;
            }
            else if((Style)button_Presets_selector_Preset4.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                presetSelected = 3;
            }
            else if((Style)button_Presets_selector_Preset5.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                presetSelected = 4;
            }
            else if((Style)button_Presets_selector_Preset6.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                presetSelected = 5;
            }
            else if((Style)button_Presets_selector_Preset7.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                presetSelected = 6;
            }
            else if((Style)button_Presets_selector_Preset8.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                presetSelected = 7;
            }
            else if((Style)button_Presets_selector_Preset9.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                presetSelected = 8;
            }
            else if((Style)button_Presets_selector_Preset10.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                presetSelected = 9;
            }

            // -1 stays when no preset button is active, and then the list is returned empty.
            // Example: Preset3 active → presetSelected 2 → "set device preset recall 3".
            if(presetSelected >= 0)
            {
                cmds.Add(string.Format("set device preset recall {0}", presetSelected + 1));
            }

            return cmds;
        }

        /// <summary>
        /// All GPO changes are joined into a single command string separated by ";". Buttons in the
        /// Grey state are left out entirely. If every button is inactive, the list still holds
        /// one empty string rather than being empty.
        /// </summary>
        private List<string> TaskList_TaskDetails_ReadView_GPO_GenerateAlmaCommands()
        {
            List<string> cmds = new List<string>();
            string cmd = string.Empty;

            // Green means active true; any other state that is not Grey means active false.
            // Example: GPO1 Green, GPO2 Grey, GPO3 in its other state gives "set device gpo state1
            // active true;set device gpo state3 active false".
            if(button_GPO_Selector_GPO1.GetButtonState() != Button_TristateEnum.Grey)
            {
                // A separator goes in only before a part when something is already there, so the
                // string never starts or ends with ";".
                if(cmd != String.Empty)
                    cmd += ";";

                if(button_GPO_Selector_GPO1.GetButtonState() == Button_TristateEnum.Green)
                    cmd += "set device gpo state1 active true";
                else
                    cmd += "set device gpo state1 active false";
            }

            if(button_GPO_Selector_GPO2.GetButtonState() != Button_TristateEnum.Grey)
            {
                if(cmd != String.Empty)
                    cmd += ";";

                if(button_GPO_Selector_GPO2.GetButtonState() == Button_TristateEnum.Green)
                    cmd += "set device gpo state2 active true";
                else
                    cmd += "set device gpo state2 active false";
            }

            if(button_GPO_Selector_GPO3.GetButtonState() != Button_TristateEnum.Grey)
            {
                if(cmd != String.Empty)
                    cmd += ";";

                if(button_GPO_Selector_GPO3.GetButtonState() == Button_TristateEnum.Green)
                    cmd += "set device gpo state3 active true";
                else
                    cmd += "set device gpo state3 active false";
            }

            if(button_GPO_Selector_GPO4.GetButtonState() != Button_TristateEnum.Grey)
            {
                if(cmd != String.Empty)
                    cmd += ";";

                if(button_GPO_Selector_GPO4.GetButtonState() == Button_TristateEnum.Green)
                    cmd += "set device gpo state4 active true";
                else
                    cmd += "set device gpo state4 active false";
            }

            // ZONEMIX8 -> Make sure GPO 5~8 are enabled too because ZoneMix800, by default, overwrites everything.
            if(((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
            {
                // GPO 5 to 8 are read only on the ZONEMIX8 model; on any other model these buttons
                // are ignored whatever state they show.
                if(button_GPO_Selector_GPO5.GetButtonState() != Button_TristateEnum.Grey)
                {
                    if(cmd != String.Empty)
                        cmd += ";";

                    if(button_GPO_Selector_GPO5.GetButtonState() == Button_TristateEnum.Green)
                        cmd += "set device gpo state5 active true";
                    else
                        cmd += "set device gpo state5 active false";
                }

                if(button_GPO_Selector_GPO6.GetButtonState() != Button_TristateEnum.Grey)
                {
                    if(cmd != String.Empty)
                        cmd += ";";

                    if(button_GPO_Selector_GPO6.GetButtonState() == Button_TristateEnum.Green)
                        cmd += "set device gpo state6 active true";
                    else
                        cmd += "set device gpo state6 active false";
                }

                if(button_GPO_Selector_GPO7.GetButtonState() != Button_TristateEnum.Grey)
                {
                    if(cmd != String.Empty)
                        cmd += ";";

                    if(button_GPO_Selector_GPO7.GetButtonState() == Button_TristateEnum.Green)
                        cmd += "set device gpo state7 active true";
                    else
                        cmd += "set device gpo state7 active false";
                }

                if(button_GPO_Selector_GPO8.GetButtonState() != Button_TristateEnum.Grey)
                {
                    if(cmd != String.Empty)
                        cmd += ";";

                    if(button_GPO_Selector_GPO8.GetButtonState() == Button_TristateEnum.Green)
                        cmd += "set device gpo state8 active true";
                    else
                        cmd += "set device gpo state8 active false";
                }
            }

            Console.WriteLine("Command is " + cmd);
            cmds.Add(cmd);

            return cmds;
        }

        /// <summary>
        /// Swaps the selected task with the next one in the MainWindow's SchedulerRepo.Task list,
        /// then selects it again at its new index and refreshes the task list tab.
        /// </summary>
        private void Button_TaskMoveDown_Click( object sender, RoutedEventArgs e )
        {
            // Check if empty selection
            if( listView_TaskList.SelectedIndex == -1 )
                return;

            // Check if the last schedule is selected, do nothing
            if( listView_TaskList.SelectedIndex + 1 >= ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task.Count )
                return;

            // The index is kept before the swap so the selection can follow the moved task to its
            // new slot.
            int oldIndex = listView_TaskList.SelectedIndex;
            MainWindowHelper.Helper_Util_ListSwap( ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task, listView_TaskList.SelectedIndex, listView_TaskList.SelectedIndex + 1 );

            listView_TaskList.SelectedIndex = oldIndex + 1;
            UpdateTabItem_TaskList();
        }

        /// <summary>
        /// Same as the move-down handler with the neighbour above. The check below returns early
        /// for index 0, the first task.
        /// </summary>
        private void Button_TaskMoveUp_Click( object sender, RoutedEventArgs e )
        {
            // Check if empty selection
            if( listView_TaskList.SelectedIndex == -1 )
                return;

            // Check if the first schedule is selected, do nothing
            if( listView_TaskList.SelectedIndex - 1 <= -1 )
                return;

            int oldIndex = listView_TaskList.SelectedIndex;
            MainWindowHelper.Helper_Util_ListSwap( ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task, listView_TaskList.SelectedIndex, listView_TaskList.SelectedIndex - 1 );

            listView_TaskList.SelectedIndex = oldIndex - 1;
            UpdateTabItem_TaskList();
        }

        /// <summary>
        /// Hidden, unlike Collapsed, keeps the pane's layout space when it is not shown.
        /// </summary>
        private void TaskList_ShowTaskDetailsPane( bool flag )
        {
            if( flag )
                grid_taskDetailsPane.Visibility = Visibility.Visible;
            else
                grid_taskDetailsPane.Visibility = Visibility.Hidden;
        }

        // TaskList_ActionType_AdjustVolume Event Callback -
        //   Update repo with the new change
        private void Button_AdjustVolume_OutputSelector_Clicked( object sender, EventArgs e )
        {
            // The AdjustVolume output selector allows a single output: all eight buttons are set
            // inactive, then only the one whose Tag matches is set active. Tags "0" to "7" map to
            // Out1 to Out8; any other tag leaves all eight inactive before the pane is saved to
            // the task.
            Button button_clicked = sender as Button;

            // Reset all the button
            button_AdjustVolume_Selector_Out1.Style = (Style)Resources[ "ButtonZoneEnableInactiveStyle" ];
            button_AdjustVolume_Selector_Out2.Style = (Style)Resources[ "ButtonZoneEnableInactiveStyle" ];
            button_AdjustVolume_Selector_Out3.Style = (Style)Resources[ "ButtonZoneEnableInactiveStyle" ];
            button_AdjustVolume_Selector_Out4.Style = (Style)Resources[ "ButtonZoneEnableInactiveStyle" ];
            button_AdjustVolume_Selector_Out5.Style = (Style)Resources[ "ButtonZoneEnableInactiveStyle" ];
            button_AdjustVolume_Selector_Out6.Style = (Style)Resources[ "ButtonZoneEnableInactiveStyle" ];
            button_AdjustVolume_Selector_Out7.Style = (Style)Resources[ "ButtonZoneEnableInactiveStyle" ];
            button_AdjustVolume_Selector_Out8.Style = (Style)Resources[ "ButtonZoneEnableInactiveStyle" ];

            switch( button_clicked.Tag.ToString() )
            {
                case "0": button_AdjustVolume_Selector_Out1.Style = (Style)Resources[ "ButtonZoneEnableActiveStyle" ]; break;
                case "1": button_AdjustVolume_Selector_Out2.Style = (Style)Resources[ "ButtonZoneEnableActiveStyle" ]; break;
                case "2": button_AdjustVolume_Selector_Out3.Style = (Style)Resources[ "ButtonZoneEnableActiveStyle" ]; break;
                case "3": button_AdjustVolume_Selector_Out4.Style = (Style)Resources[ "ButtonZoneEnableActiveStyle" ]; break;
                case "4": button_AdjustVolume_Selector_Out5.Style = (Style)Resources[ "ButtonZoneEnableActiveStyle" ]; break;
                case "5": button_AdjustVolume_Selector_Out6.Style = (Style)Resources[ "ButtonZoneEnableActiveStyle" ]; break;
                case "6": button_AdjustVolume_Selector_Out7.Style = (Style)Resources[ "ButtonZoneEnableActiveStyle" ]; break;
                case "7": button_AdjustVolume_Selector_Out8.Style = (Style)Resources[ "ButtonZoneEnableActiveStyle" ]; break;
            }

            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume = TaskList_TaskDetails_ReadView_AdjustVolume();
        }

        /// <summary>
        /// Enables or disables the mix-input up-down that matches the checkbox Tag: 0 to 5 for
        /// inputs 1 to 6, 6 for Local, 7 for Message. Other numbers are only logged, but the pane
        /// is still read back into the selected task.
        /// </summary>
        private void CheckBox_AdjustVolume_Override_MixOutXInY_Checked( object sender, EventArgs e )
        {
            CheckBox checkbox_clicked = sender as CheckBox;

            int outputControlIndex = -1;
            Int32.TryParse( checkbox_clicked.Tag.ToString(), out outputControlIndex );

            bool enableFlag = checkbox_clicked.IsChecked.Value;

            switch(outputControlIndex)
            {
                case 0: upDown_AdjustVolume_MixOutXIn1.IsEnabled = enableFlag; break;
                case 1: upDown_AdjustVolume_MixOutXIn2.IsEnabled = enableFlag; break;
                case 2: upDown_AdjustVolume_MixOutXIn3.IsEnabled = enableFlag; break;
                case 3: upDown_AdjustVolume_MixOutXIn4.IsEnabled = enableFlag; break;
                case 4: upDown_AdjustVolume_MixOutXIn5.IsEnabled = enableFlag; break;
                case 5: upDown_AdjustVolume_MixOutXIn6.IsEnabled = enableFlag; break;
                case 6: upDown_AdjustVolume_MixOutXInLocal.IsEnabled = enableFlag; break;
                case 7: upDown_AdjustVolume_MixOutXInMessage.IsEnabled = enableFlag; break;
                default:
                    Console.WriteLine("Switch Param of CheckBox_AdjustVol_Override_inX_Checked not found. Param was: " + outputControlIndex.ToString());
                    break;
            }

            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume = TaskList_TaskDetails_ReadView_AdjustVolume();
        }

        private void CheckBox_AdjustVolume_Override_Out_Checked( object sender, EventArgs e )
        {
            // This callback serves to update the new configuration to Repo
            CheckBox checkbox_clicked = sender as CheckBox;
            // The output volume up-down is usable only while its override checkbox is checked; the
            // task is then refreshed from the pane.
            upDown_AdjustVolume_OutVol.IsEnabled = checkbox_clicked.IsChecked.Value;

            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume = TaskList_TaskDetails_ReadView_AdjustVolume();
        }

        /// <summary>
        /// Every change to the output volume rebuilds the whole AdjustVolume object for the
        /// selected task, not just this one value.
        /// </summary>
        private void UpDown_AdjustVolume_Out_ValueChanged( object sender, EventArgs e )
        {
            // This callback serves to update the new configuration to Repo
            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume = TaskList_TaskDetails_ReadView_AdjustVolume();
        }

        private void UpDown_AdjustVolume_MixOutXInY_ValueChanged( object sender, EventArgs e )
        {

            // This callback serves to update the new configuration to Repo
            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume = TaskList_TaskDetails_ReadView_AdjustVolume();
        }

        // TaskList_ActionType_MuteUnmute Event Callback -
        //   Update repo with the new change
        private void Button_MuteUnmute_OutputSelector_Clicked( object sender, EventArgs e )
        {
            // MuteUnmute outputs work as independent toggles, with the rule that at least one
            // output stays active.
            Button button_clicked = sender as Button;
            
            // While there are more than one output is enabled, allowing the clicked button to be deactivated
            if((Style)button_clicked.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                // The clicked button is itself among those counted, so a count above 1 means
                // turning it off still leaves one active. Example: two active → count 2 → the
                // button turns off; one active → alert shown and the style stays as it was. The
                // task is read back in both cases.
                if(Helper_MuteUnmute_GetNumberOfEnabledOutput() > 1)
                    button_clicked.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                else
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("At least one zone output must be enabled. Please try again.", "Warning", PromptAlertWindowButtonEnum.Continue);
            }
            else
                button_clicked.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];

            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute = TaskList_TaskDetails_ReadView_MuteUnmute();
        }

        /// <summary>
        /// Counts the MuteUnmute output buttons styled active. On ZONEMIX4 the loop stops at index
        /// 4, so only Out1 to Out4 count. Example: ZONEMIX4 with Out1 and Out6 active returns 1.
        /// </summary>
        private int Helper_MuteUnmute_GetNumberOfEnabledOutput()
        {
            int numEnabledOutput = 0;
            Button[] buttons_List = new Button[ 8 ] { button_MuteUnmute_Selector_Out1, button_MuteUnmute_Selector_Out2, button_MuteUnmute_Selector_Out3, button_MuteUnmute_Selector_Out4,
                                                      button_MuteUnmute_Selector_Out5, button_MuteUnmute_Selector_Out6, button_MuteUnmute_Selector_Out7, button_MuteUnmute_Selector_Out8 };

            int buttonIndex = 0;
            foreach(Button button in buttons_List)
            {
                if(((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4
                    && buttonIndex == 4)
                    break;

                if((Style)button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                    numEnabledOutput++;

                buttonIndex++;
            }

            return numEnabledOutput;
        }

        /// <summary>
        /// Uses the same Tag mapping as the AdjustVolume override handler, but for the mute
        /// toggles: 0 to 5 for inputs 1 to 6, 6 for Local, 7 for Message; other numbers are only
        /// logged.
        /// </summary>
        private void CheckBox_MuteUnmute_Override_MixOutXInY_Checked( object sender, EventArgs e )
        {
            CheckBox checkbox_clicked = sender as CheckBox;

            int outputControlIndex = -1;
            Int32.TryParse( checkbox_clicked.Tag.ToString(), out outputControlIndex );

            bool enableFlag = checkbox_clicked.IsChecked.Value;

            switch(outputControlIndex)
            {
                case 0: toggle_MuteUnmute_MixOutXIn1.IsEnabled = enableFlag; break;
                case 1: toggle_MuteUnmute_MixOutXIn2.IsEnabled = enableFlag; break;
                case 2: toggle_MuteUnmute_MixOutXIn3.IsEnabled = enableFlag; break;
                case 3: toggle_MuteUnmute_MixOutXIn4.IsEnabled = enableFlag; break;
                case 4: toggle_MuteUnmute_MixOutXIn5.IsEnabled = enableFlag; break;
                case 5: toggle_MuteUnmute_MixOutXIn6.IsEnabled = enableFlag; break;
                case 6: toggle_MuteUnmute_MixOutXInLocal.IsEnabled = enableFlag; break;
                case 7: toggle_MuteUnmute_MixOutXInMessage.IsEnabled = enableFlag; break;
                default:
                    Console.WriteLine("Switch Param of CheckBox_MuteUnmute_Override_inX_Checked not found. Param was: " + outputControlIndex.ToString());
                    break;
            }

            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute = TaskList_TaskDetails_ReadView_MuteUnmute();
        }

        private void CheckBox_MuteUnmute_Override_Out_Checked( object sender, EventArgs e )
        {
            CheckBox checkbox_clicked = sender as CheckBox;
            // The output mute toggle can be used only while its override checkbox is checked.
            toggle_MuteUnmute_Out.IsEnabled = checkbox_clicked.IsChecked.Value;
            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute = TaskList_TaskDetails_ReadView_MuteUnmute();
        }

        /// <summary>
        /// Toggling a mix-input mute only rewrites the selected task's MuteUnmute object from the
        /// current pane.
        /// </summary>
        private void Toggle_MuteUnmute_MixOutXInY_Checked( object sender, RoutedEventArgs e )
        {
            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute = TaskList_TaskDetails_ReadView_MuteUnmute();
        }

        private void Toggle_MuteUnmute_Out_Checked( object sender, RoutedEventArgs e )
        {
            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute = TaskList_TaskDetails_ReadView_MuteUnmute();
        }

        /// <summary>
        /// Any tone choice change replaces the selected task's Tones object with one read from the
        /// whole pane.
        /// </summary>
        private void ComboBox_ToneSelect_SelectionChanged( object sender, EventArgs e )
        {
            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones = TaskList_TaskDetails_ReadView_Tones();
        }

        private void Toggle_Tones_DurationMode_Checked( object sender, RoutedEventArgs e )
        {
            // The duration controls are enabled or disabled to match the toggle before the Tones
            // pane is read back into the task.
            Helper_TaskList_Tones_UpdateFileDurationModeView();
           ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones = TaskList_TaskDetails_ReadView_Tones();
        }

        /// <summary>
        /// Checked means full-file duration, so the hour, minute and second controls and their
        /// labels are disabled. An unchecked or null IsChecked fails the == true test and counts as
        /// custom, which enables them.
        /// </summary>
        private void Helper_TaskList_Tones_UpdateFileDurationModeView()
        {
                // Full File Duration Mode
                if(toggle_Tones_Duration_Mode.IsChecked == true)
                {
                    upDown_Tones_Duration_Hour.IsEnabled = false;
                    upDown_Tones_Duration_Minute.IsEnabled = false;
                    upDown_Tones_Duration_Second.IsEnabled = false;
                    
                    label_Tones_DurationMode_Hours.IsEnabled = false;
                    label_Tones_DurationMode_Minutes.IsEnabled = false;
                    label_Tones_DurationMode_Seconds.IsEnabled = false;

                }
                else
                // Custom File Duration Mode
                {
                    upDown_Tones_Duration_Hour.IsEnabled = true;
                    upDown_Tones_Duration_Minute.IsEnabled = true;
                    upDown_Tones_Duration_Second.IsEnabled = true;

                    label_Tones_DurationMode_Hours.IsEnabled = true;
                    label_Tones_DurationMode_Minutes.IsEnabled = true;
                    label_Tones_DurationMode_Seconds.IsEnabled = true;
                }
        }

        /// <summary>
        /// Enables the repeat count, delay controls and their labels only when the repeat toggle is
        /// exactly true; a null IsChecked counts as no repeat.
        /// </summary>
        private void Helper_TaskList_Tones_UpdateRepeatMessageView()
        {
            // Repeat Message Mode
            if(toggle_Tones_Repeat.IsChecked == true)
            {
                label_Tones_NumRepeats.IsEnabled = true;
                label_Tones_DelayBetweenRepeats.IsEnabled = true;
                label_Tones_delaySeconds.IsEnabled = true;
                
                upDown_Tones_NumberOfRepeats.IsEnabled = true;
                upDown_Tones_DelayBetweenRepeats_second.IsEnabled = true;
            }
            // No Repeated Message Mode
            else
            {
                label_Tones_NumRepeats.IsEnabled = false;
                label_Tones_DelayBetweenRepeats.IsEnabled = false;
                label_Tones_delaySeconds.IsEnabled = false;

                upDown_Tones_NumberOfRepeats.IsEnabled = false;
                upDown_Tones_DelayBetweenRepeats_second.IsEnabled = false;
            }
        }

        // -- Tones -- Output Selector Btn Event Callbacks
        // Tones -- Button_Output1Selector_Clicked Event Callback. Red/Green Button was clicked
        private void Button_Tones_OutputSelector_Clicked( object sender, EventArgs e )
        {
            // Applies the same rule as the MuteUnmute selector to the Tones outputs: a button
            // turns off only when another output stays active.
            Button button_clicked = sender as Button;

            // While there are more than one output is enabled, allowing the clicked button to be deactivated
            if((Style)button_clicked.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                if(Helper_Tones_GetNumberOfEnabledOutput() > 1)
                    button_clicked.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
                else
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("At least one zone output must be enabled. Please try again.", "Warning", PromptAlertWindowButtonEnum.Continue);
            }
            else
                button_clicked.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];

            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones = TaskList_TaskDetails_ReadView_Tones();
        }

        /// <summary>
        /// Counts the Tones output buttons styled active, with the same ZONEMIX4 cut-off after the
        /// fourth button as the MuteUnmute count.
        /// </summary>
        private int Helper_Tones_GetNumberOfEnabledOutput()
        {
            int numEnabledOutput = 0;
            Button[] buttons_List = new Button[ 8 ] { button_Tones_Selector_Out1, button_Tones_Selector_Out2, button_Tones_Selector_Out3, button_Tones_Selector_Out4,
                                                      button_Tones_Selector_Out5, button_Tones_Selector_Out6, button_Tones_Selector_Out7, button_Tones_Selector_Out8 };

            int buttonIndex = 0;
            foreach(Button button in buttons_List)
            {
                if(((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4
                    && buttonIndex == 4)
                    break;

                if((Style)button.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                    numEnabledOutput++;

                buttonIndex++;
            }

            return numEnabledOutput;
        }


        /// <summary>
        /// Keeps a custom tone duration at 1 second or more. The check needs all three values to
        /// equal 0; a null value compares unequal to 0, so e.g. Hour 0, Minute 0, Second empty is
        /// not capped.
        /// </summary>
        private void UpDown_Tones_Duration_X_ValueChanged( object sender, EventArgs e )
        {
            // do a hard cap at minimum of 1 second
            if(upDown_Tones_Duration_Hour.Value == 0 && upDown_Tones_Duration_Minute.Value == 0 && upDown_Tones_Duration_Second.Value == 0)
                upDown_Tones_Duration_Second.Value = 1;

            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones = TaskList_TaskDetails_ReadView_Tones();
        }

        // Tones -- UpDown_XX_ValueChanged Event Callbacks
        private void UpDown_Tones_X_ValueChanged( object sender, EventArgs e )
        {
            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones = TaskList_TaskDetails_ReadView_Tones();
        }

        /// <summary>
        /// The repeat controls are enabled or disabled to match the toggle, then the Tones pane is
        /// saved to the selected task.
        /// </summary>
        private void Toggle_Tones_Repeat_Checked( object sender, RoutedEventArgs e )
        {
            Helper_TaskList_Tones_UpdateRepeatMessageView();

            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones = TaskList_TaskDetails_ReadView_Tones();
        }

        /// <summary>
        /// Keeps a single file-browser window in fsWindow. A new one is made when none exists yet
        /// or the old one is no longer loaded, as after it was closed; otherwise the open one is
        /// brought to the front.
        /// </summary>
        private void Button_Messages_BrowseFile_Click( object sender, EventArgs e )
        {
            if(fsWindow == null || !fsWindow.IsLoaded)
            {
                fsWindow = new FileStorageWindow();
                fsWindow.ShowInTaskbar = true;
                fsWindow.Owner = Application.Current.MainWindow;
                // The chosen file comes back through this delegate to
                // Button_Messages_BrowseFile_CallbackHandler, which fills the file box and updates
                // the task.
                fsWindow.performSaveFileName = Button_Messages_BrowseFile_CallbackHandler;
                fsWindow.UpdateFormValues();
                fsWindow.Show();
            }
            else
            {
                fsWindow.Activate();
            }
        }

        // Task object edit callback [updating repo]
        private void Button_Messages_BrowseFile_CallbackHandler( File_Properties fileprop, string unused_param, ComboBox comboBox )
        {
            // Only fileprop is used here. An empty file name shows the placeholder that the
            // message command builder treats as no file; otherwise name and type are joined, e.g.
            // "welcome" and "mp3" give "welcome.mp3".
            Console.WriteLine("Selected file name is: " + fileprop.filename);

            if(fileprop.filename == String.Empty)
                textBox_Messages_SelectedFile.Text = "No file selected";
            else
                textBox_Messages_SelectedFile.Text = fileprop.filename + "." + fileprop.filetype;

            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages = TaskList_TaskDetails_ReadView_Messages();
        }


        /// <summary>
        /// The duration controls are updated to match the toggle first, then the whole Messages
        /// pane is saved into the selected task.
        /// </summary>
        private void Toggle_Messages_DurationMode_Checked( object sender, RoutedEventArgs e )
        {
            Helper_TaskList_Messages_UpdateFileDurationModeView();

            ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages = TaskList_TaskDetails_ReadView_Messages();
        }
    }
}
