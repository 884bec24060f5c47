/*
 * Reads the scheduler window's task-detail controls back into task action objects for tones,
 * messages, preset recall and GPO, and builds the text command lists for those actions and for
 * volume and mute changes. Each ReadView method sets the task-list changed flag, turns the active
 * selector buttons into a bit mask, and fills the other fields from the controls. It then calls
 * its GenerateAlmaCommands method and passes that list to SchedulerHelper to produce the formatted
 * Commands. Where an up-down is empty, the value stored on the task selected in listView_TaskList
 * is used instead, so these methods expect a SchedulerRepo_Task to be selected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RallaRex.Scheduler;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Usercontrols;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// Interaction logic for ScheduleWindow_ManageTasks.xaml
    /// </summary>
    public partial class SchedulerManageTasksWindow : Window
    {
        /// <summary>
        /// Builds a tones action from the Tones panel. The changed flag is set first, before any
        /// control is read. The zone mask built here and the one built inside
        /// TaskList_TaskDetails_ReadView_Tones_GenerateAlmaCommands come from the same eight
        /// buttons, so Output_Selected and the zones in the command agree.
        /// </summary>
        private SchedulerRepo_Task_ActionType_Tones TaskList_TaskDetails_ReadView_Tones()
        {
            //Sets the changed flag to indicate changes need to be saved
            taskList_HasChangedFlag = true;

            // Starts with no outputs. Each active button ORs in its own flag, so any mix of the
            // eight outputs can be stored, and no active button leaves None.
            ZoneSelectorEnumType selector = ZoneSelectorEnumType.None;

            // SelectedValue must be non-null, since ToString is called on it. The name is stored
            // in the case the combo box gives, while the command upper-cases it.
            var taskActionType = new SchedulerRepo_Task_ActionType_Tones()
            {
                ToneName = comboBox_ToneSelect.SelectedValue.ToString(),
            };

            // A button counts as selected only when the very style object looked up from Resources
            // under ButtonZoneEnableActiveStyle is applied to it.
            if (button_Tones_Selector_Out1.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output1; };
            if (button_Tones_Selector_Out2.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output2; };
            if (button_Tones_Selector_Out3.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output3; };
            if (button_Tones_Selector_Out4.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output4; };
            if (button_Tones_Selector_Out5.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output5; };
            if (button_Tones_Selector_Out6.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output6; };
            if (button_Tones_Selector_Out7.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output7; };
            if (button_Tones_Selector_Out8.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output8; };

            // The combined flag mask is stored as its integer value.
            taskActionType.Output_Selected = (int)selector;
            // Checked means full, which leaves the duration clause out of the tone command;
            // unchecked means custom.
            taskActionType.Duration_Mode = toggle_Tones_Duration_Mode.IsChecked ? "full" : "custom";
            // Total seconds from the three up-downs: 1 h 2 min 3 s gives 3600 + 120 + 3 = 3723. An
            // empty up-down keeps the value the selected task already holds (for the duration, its
            // hour, minute or second part).
            taskActionType.Duration_Seconds = (int)(((upDown_Tones_Duration_Hour.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Duration_Seconds / 3600) * 60 * 60) + ((upDown_Tones_Duration_Minute.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Duration_Seconds % 3600 / 60) * 60) + (upDown_Tones_Duration_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Duration_Seconds % 60));
            // The cast of the selected item runs only when the up-down is empty, because the right
            // side of ?? is evaluated only for a null Value.
            taskActionType.PreMessageDelay_Seconds = (int)(upDown_Tones_PreMessageDelay_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.PreMessageDelay_Seconds);
            taskActionType.PostMessageDelay_Seconds = (int)(upDown_Tones_PostMessageDelay_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.PostMessageDelay_Seconds);
            // The repeat count and delay below are stored whether or not repeating is enabled.
            taskActionType.RepeatMessage_Enable = toggle_Tones_Repeat.IsChecked;
            taskActionType.RepeatMessage_RepeatCount = (int)(upDown_Tones_NumberOfRepeats.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.RepeatMessage_RepeatCount);
            taskActionType.RepeatMessage_DelayBetweenRepeat_Seconds = (int)(upDown_Tones_DelayBetweenRepeats_second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.RepeatMessage_DelayBetweenRepeat_Seconds);
            // CommandList is set before Commands because Commands is formatted from it; swapping
            // the two lines would format a list that has not been assigned yet.
            taskActionType.CommandList = TaskList_TaskDetails_ReadView_Tones_GenerateAlmaCommands();
            taskActionType.Commands = SchedulerHelper.Helper_FormatCommandsForFirmware(taskActionType.CommandList);

            return taskActionType;
        }

        /// <summary>
        /// Builds a messages action from the Messages panel in the same order as the tones reader:
        /// changed flag, output mask, timing fields with fallbacks to the selected task's stored
        /// values, then commands.
        /// </summary>
        private SchedulerRepo_Task_ActionType_Messages TaskList_TaskDetails_ReadView_Messages()
        {
            //Sets the changed flag to indicate changes need to be saved
            taskList_HasChangedFlag = true;

            ZoneSelectorEnumType selector = ZoneSelectorEnumType.None;

            // The braces after this statement form a plain block, not an object initializer; the
            // semicolon ends the construction, so FileName is assigned afterwards.
            var taskActionType = new SchedulerRepo_Task_ActionType_Messages();
            {
                // Single-play mode stores the chosen file name; otherwise FileName holds
                // TASK_MESSAGE_PLAY_RANDOM_KEYWORD from RepoConfig in place of a file.
                if (toggle_Messages_SinglePlayMode.IsChecked == true)
                {
                    taskActionType.FileName = textBox_Messages_SelectedFile.Text.ToString();
                }
                else
                {
                    taskActionType.FileName = TASK_MESSAGE_PLAY_RANDOM_KEYWORD;
                }

            }

            // Same style-identity test as for the tone outputs, applied to the message output
            // buttons.
            if (button_Messages_Selector_Out1.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output1; };
            if (button_Messages_Selector_Out2.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output2; };
            if (button_Messages_Selector_Out3.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output3; };
            if (button_Messages_Selector_Out4.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output4; };
            if (button_Messages_Selector_Out5.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output5; };
            if (button_Messages_Selector_Out6.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output6; };
            if (button_Messages_Selector_Out7.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output7; };
            if (button_Messages_Selector_Out8.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output8; };

            taskActionType.Output_Selected = (int)selector;
            taskActionType.Duration_Mode = toggle_Messages_Duration_Mode.IsChecked ? "full" : "custom";
            // Same total as for tones: hours, minutes and seconds summed into seconds, e.g. 0 h 10
            // min 30 s gives 630. Empty parts come from the stored Duration_Seconds split up; for
            // a stored 3723 with only the minute up-down empty, the minute part is 3723 % 3600 /
            // 60 = 2.
            taskActionType.Duration_Seconds = (int)(((upDown_Messages_Duration_Hour.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Duration_Seconds / 3600) * 60 * 60) + ((upDown_Messages_Duration_Minute.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Duration_Seconds % 3600 / 60) * 60) + (upDown_Messages_Duration_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Duration_Seconds % 60));
            taskActionType.PreMessageDelay_Seconds = (int)(upDown_Messages_PreMessageDelay_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.PreMessageDelay_Seconds);
            taskActionType.PostMessageDelay_Seconds = (int)(upDown_Messages_PostMessageDelay_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.PostMessageDelay_Seconds);
            taskActionType.RepeatMessage_Enable = toggle_Messages_Repeat.IsChecked;
            taskActionType.RepeatMessage_RepeatCount = (int)(upDown_Messages_NumberOfRepeats.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.RepeatMessage_RepeatCount);
            taskActionType.RepeatMessage_DelayBetweenRepeat_Seconds = (int)(upDown_Messages_DelayBetweenRepeats_second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.RepeatMessage_DelayBetweenRepeat_Seconds);
            // Commands is formatted from CommandList, so CommandList is set first.
            taskActionType.CommandList = TaskList_TaskDetails_ReadView_Messages_GenerateAlmaCommands();
            taskActionType.Commands = SchedulerHelper.Helper_FormatCommandsForFirmware(taskActionType.CommandList);

            return taskActionType;
        }

        /// <summary>
        /// Builds a preset-recall action holding a mask of up to ten presets, then its command list
        /// and formatted commands.
        /// </summary>
        private SchedulerRepo_Task_ActionType_RecallPresets TaskList_TaskDetails_ReadView_RecallPresets()
        {
            //Sets the changed flag to indicate changes need to be saved
            taskList_HasChangedFlag = true;

            // Each of the ten preset buttons ORs its own flag into this mask. Several presets can
            // be selected at once, and none selected stores None as an integer.
            PresetEnumType selector = PresetEnumType.None;
            var taskActionType = new SchedulerRepo_Task_ActionType_RecallPresets();

            if (button_Presets_selector_Preset1.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) selector |= PresetEnumType.Preset1;
            if (button_Presets_selector_Preset2.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) selector |= PresetEnumType.Preset2;
            if (button_Presets_selector_Preset3.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) selector |= PresetEnumType.Preset3;
            if (button_Presets_selector_Preset4.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) selector |= PresetEnumType.Preset4;
            if (button_Presets_selector_Preset5.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) selector |= PresetEnumType.Preset5;
            if (button_Presets_selector_Preset6.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) selector |= PresetEnumType.Preset6;
            if (button_Presets_selector_Preset7.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) selector |= PresetEnumType.Preset7;
            if (button_Presets_selector_Preset8.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) selector |= PresetEnumType.Preset8;
            if (button_Presets_selector_Preset9.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) selector |= PresetEnumType.Preset9;
            if (button_Presets_selector_Preset10.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) selector |= PresetEnumType.Preset10;

            taskActionType.Preset_Selected = (int)selector;
            taskActionType.CommandList = TaskList_TaskDetails_ReadView_RecallPresets_GenerateAlmaCommands();
            taskActionType.Commands = SchedulerHelper.Helper_FormatCommandsForFirmware(taskActionType.CommandList);

            return taskActionType;
        }

        /// <summary>
        /// Builds a GPO action from the eight tri-state buttons. It stores a selection mask and a
        /// mode mask, then the command list and formatted commands.
        /// </summary>
        private SchedulerRepo_Task_ActionType_GPO TaskList_TaskDetails_ReadView_GPO()
        {

            //Sets the changed flag to indicate changes need to be saved
            taskList_HasChangedFlag = true;

            
            // Two masks are built: one for the GPOs that take part, and one for those among them
            // whose button is Green.
            var gpo_SelectorState = GPOEnumType.None;
            var gpo_ModeState = GPOEnumType.None;
            var taskActionType = new SchedulerRepo_Task_ActionType_GPO();


            // A GPO that is not Grey is selected. Of those, only Green sets the matching bit in the
            // mode mask, so any other non-Grey state gives selected-with-mode-bit-clear.
            if (button_GPO_Selector_GPO1.GetButtonState() != Button_TristateEnum.Grey)
            {
                gpo_SelectorState |= GPOEnumType.GPO1;
                if(button_GPO_Selector_GPO1.GetButtonState() == Button_TristateEnum.Green) gpo_ModeState |= GPOEnumType.GPO1;
            }
            if (button_GPO_Selector_GPO2.GetButtonState() != Button_TristateEnum.Grey)
            {
                gpo_SelectorState |= GPOEnumType.GPO2;
                if (button_GPO_Selector_GPO2.GetButtonState() == Button_TristateEnum.Green) gpo_ModeState |= GPOEnumType.GPO2;
            }
            if (button_GPO_Selector_GPO3.GetButtonState() != Button_TristateEnum.Grey)
            {
                gpo_SelectorState |= GPOEnumType.GPO3;
                if (button_GPO_Selector_GPO3.GetButtonState() == Button_TristateEnum.Green) gpo_ModeState |= GPOEnumType.GPO3;
            }
            if (button_GPO_Selector_GPO4.GetButtonState() != Button_TristateEnum.Grey)
            {
                gpo_SelectorState |= GPOEnumType.GPO4;
                if (button_GPO_Selector_GPO4.GetButtonState() == Button_TristateEnum.Green) gpo_ModeState |= GPOEnumType.GPO4;
            }
            if (button_GPO_Selector_GPO5.GetButtonState() != Button_TristateEnum.Grey)
            {
                gpo_SelectorState |= GPOEnumType.GPO5;
                if (button_GPO_Selector_GPO5.GetButtonState() == Button_TristateEnum.Green) gpo_ModeState |= GPOEnumType.GPO5;
            }
            if (button_GPO_Selector_GPO6.GetButtonState() != Button_TristateEnum.Grey)
            {
                gpo_SelectorState |= GPOEnumType.GPO6;
                if (button_GPO_Selector_GPO6.GetButtonState() == Button_TristateEnum.Green) gpo_ModeState |= GPOEnumType.GPO6;
            }
            if (button_GPO_Selector_GPO7.GetButtonState() != Button_TristateEnum.Grey)
            {
                gpo_SelectorState |= GPOEnumType.GPO7;
                if (button_GPO_Selector_GPO7.GetButtonState() == Button_TristateEnum.Green) gpo_ModeState |= GPOEnumType.GPO7;
            }
            if (button_GPO_Selector_GPO8.GetButtonState() != Button_TristateEnum.Grey)
            {
                gpo_SelectorState |= GPOEnumType.GPO8;
                if (button_GPO_Selector_GPO8.GetButtonState() == Button_TristateEnum.Green) gpo_ModeState |= GPOEnumType.GPO8;
            }

            // GPO_ModeActive is always a subset of GPO_Selected, because a mode bit is only set
            // inside the not-Grey branch.
            taskActionType.GPO_Selected = (int)gpo_SelectorState;
            taskActionType.GPO_ModeActive = (int)gpo_ModeState;
            // As in the other readers, CommandList is filled before Commands is formatted from it.
            taskActionType.CommandList = TaskList_TaskDetails_ReadView_GPO_GenerateAlmaCommands();
            taskActionType.Commands = SchedulerHelper.Helper_FormatCommandsForFirmware(taskActionType.CommandList);

            return taskActionType;

        }

        /// <summary>
        /// Builds the volume commands for a single output. The output is the highest-numbered
        /// active selector button, since each later match overwrites index. Each enabled override
        /// adds one command. The invariant culture writes a volume such as -10.5 with a dot under
        /// every system locale. An empty list results when no override box is checked.
        /// </summary>
        private List<string> TaskList_TaskDetails_ReadView_AdjustVolume_GenerateAlmaCommands()
        {

            List<string> commandList = new List<string>();
            // Stays -1 when no selector button is active.
            int index = -1; //Invalid

            // Checked in order from Out1 to Out8. With Out2 and Out5 both active, index ends as 4,
            // so the commands target out5.
            if (button_AdjustVolume_Selector_Out1.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { index = 0; };
            if (button_AdjustVolume_Selector_Out2.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { index = 1; };
            if (button_AdjustVolume_Selector_Out3.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { index = 2; };
            if (button_AdjustVolume_Selector_Out4.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { index = 3; };
            if (button_AdjustVolume_Selector_Out5.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { index = 4; };
            if (button_AdjustVolume_Selector_Out6.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { index = 5; };
            if (button_AdjustVolume_Selector_Out7.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { index = 6; };
            if (button_AdjustVolume_Selector_Out8.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { index = 7; };


            // IsChecked on a CheckBox is a nullable bool, and .Value needs it set, so an
            // indeterminate box throws here.
            if (checkBox_AdjustVolume_Override_Out.IsChecked.Value == true)
            {
                // The ZONEMIX4 takes a bracketed pair of equal values, e.g. "set active out2 vol
                // [-10,-10]"; other models take a single value, e.g. "set active out2 vol -10".
                if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4) commandList.Add(string.Format(CultureInfo.InvariantCulture, "set active out{0} vol [{1},{2}]", index + 1, (float)(upDown_AdjustVolume_OutVol.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.OutVol), (float)(upDown_AdjustVolume_OutVol.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.OutVol)));
                else commandList.Add(string.Format(CultureInfo.InvariantCulture, "set active out{0} vol {1}", index + 1, (float)(upDown_AdjustVolume_OutVol.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.OutVol)));
            }

            // The three arrays are parallel: position i in each names the same mix input, inputs 1
            // to 6, then Local, then Message. The loop below relies on that order.
            CheckBox[] checkBox_MixOutXIn =
            {
                checkBox_AdjustVolume_Override_MixOutXIn1,
                checkBox_AdjustVolume_Override_MixOutXIn2,
                checkBox_AdjustVolume_Override_MixOutXIn3,
                checkBox_AdjustVolume_Override_MixOutXIn4,
                checkBox_AdjustVolume_Override_MixOutXIn5,
                checkBox_AdjustVolume_Override_MixOutXIn6,
                checkBox_AdjustVolume_Override_MixOutXInLocal,
                checkBox_AdjustVolume_Override_MixOutXInMessage,
            };

            // DoubleUpDown.Value is a nullable double, so each use below falls back to the stored
            // float and casts the result to float.
            Xceed.Wpf.Toolkit.DoubleUpDown[] upDown_MixOutXIn =
            {
                upDown_AdjustVolume_MixOutXIn1,
                upDown_AdjustVolume_MixOutXIn2,
                upDown_AdjustVolume_MixOutXIn3,
                upDown_AdjustVolume_MixOutXIn4,
                upDown_AdjustVolume_MixOutXIn5,
                upDown_AdjustVolume_MixOutXIn6,
                upDown_AdjustVolume_MixOutXInLocal,
                upDown_AdjustVolume_MixOutXInMessage,
            };

            // An empty up-down keeps the volume the selected task already holds.
            float[] storedVol_MixOutXIn =
            {
                ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn1Vol,
                ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn2Vol,
                ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn3Vol,
                ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn4Vol,
                ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn5Vol,
                ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn6Vol,
                ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixInLocalVol,
                ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixInMessageVol,
            };


            // For each checked input, the input number is i + 1 for the first six, 10 plus the
            // output number for Local, and 9 for Message. With out3 selected (index 2) and Local
            // checked, the command is "set active mixout3in13 vol" followed by the volume.
            for (int i = 0; i < checkBox_MixOutXIn.Length; i++)
            {
                if (checkBox_MixOutXIn[i].IsChecked.Value == true)
                {
                    if (i == checkBox_MixOutXIn.Length - 2) //GUI returns a Local selection as value 7, so translate this to 10 plus the output number.
                    {
                        // On the ZONEMIX4 the same value is repeated in brackets, as for the
                        // output volume above.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4) commandList.Add(string.Format(CultureInfo.InvariantCulture, "set active mixout{0}in{1} vol [{2},{3}]", index + 1, 10 + (index + 1), (float)(upDown_MixOutXIn[i].Value ?? storedVol_MixOutXIn[i]), (float)(upDown_MixOutXIn[i].Value ?? storedVol_MixOutXIn[i])));
                        else commandList.Add(string.Format(CultureInfo.InvariantCulture, "set active mixout{0}in{1} vol {2}", index + 1, 10 + (index + 1), (float)(upDown_MixOutXIn[i].Value ?? storedVol_MixOutXIn[i])));
                    }
                    else if (i == checkBox_MixOutXIn.Length - 1) //GUI returns a Message selection with value 8, so translate this to 9. 
                    {
                        // The Message input is written in the single-value form for every model.
                        commandList.Add(string.Format(CultureInfo.InvariantCulture, "set active mixout{0}in{1} vol {2}", index + 1, 9, (float)(upDown_MixOutXIn[i].Value ?? storedVol_MixOutXIn[i])));
                    }
                    else
                    {
                        // Inputs 1 to 6 map directly, so i = 0 becomes in1.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4) commandList.Add(string.Format(CultureInfo.InvariantCulture, "set active mixout{0}in{1} vol [{2},{3}]", index + 1, i + 1, (float)(upDown_MixOutXIn[i].Value ?? storedVol_MixOutXIn[i]), (float)(upDown_MixOutXIn[i].Value ?? storedVol_MixOutXIn[i])));
                        else commandList.Add(string.Format(CultureInfo.InvariantCulture, "set active mixout{0}in{1} vol {2}", index + 1, i + 1, (float)(upDown_MixOutXIn[i].Value ?? storedVol_MixOutXIn[i])));
                    }

                }
            }

            return commandList;
        }

        /// <summary>
        /// Builds mute commands for every active output, not just one as the volume builder does.
        /// The same toggle states apply to each selected output. For each output, its mute command
        /// comes first if that override is checked, then one command per checked mix input. Outputs
        /// 2 and 5 with only input 1 checked give mixout2in1, then mixout5in1.
        /// </summary>
        private List<string> TaskList_TaskDetails_ReadView_MuteUnmute_GenerateAlmaCommands()
        {

            List<string> commandList = new List<string>();

            // As in the volume builder, position j in the check-box array and in the toggle array
            // names the same input.
            Button[] button_Out =
            {
                button_MuteUnmute_Selector_Out1,
                button_MuteUnmute_Selector_Out2,
                button_MuteUnmute_Selector_Out3,
                button_MuteUnmute_Selector_Out4,
                button_MuteUnmute_Selector_Out5,
                button_MuteUnmute_Selector_Out6,
                button_MuteUnmute_Selector_Out7,
                button_MuteUnmute_Selector_Out8,
            };

            CheckBox[] checkBox_MixOutXIn =
            {
                checkBox_MuteUnmute_Override_MixOutXIn1,
                checkBox_MuteUnmute_Override_MixOutXIn2,
                checkBox_MuteUnmute_Override_MixOutXIn3,
                checkBox_MuteUnmute_Override_MixOutXIn4,
                checkBox_MuteUnmute_Override_MixOutXIn5,
                checkBox_MuteUnmute_Override_MixOutXIn6,
                checkBox_MuteUnmute_Override_MixOutXInLocal,
                checkBox_MuteUnmute_Override_MixOutXInMessage,
            };

            ToggleSwitch.HorizontalToggleSwitch[] toggle_MixOutXIn =
            {
                toggle_MuteUnmute_MixOutXIn1,
                toggle_MuteUnmute_MixOutXIn2,
                toggle_MuteUnmute_MixOutXIn3,
                toggle_MuteUnmute_MixOutXIn4,
                toggle_MuteUnmute_MixOutXIn5,
                toggle_MuteUnmute_MixOutXIn6,
                toggle_MuteUnmute_MixOutXInLocal,
                toggle_MuteUnmute_MixOutXInMessage,
            };

            // The output number is i + 1. No active button gives an empty list.
            for(int i = 0; i < button_Out.Length; i++)
            {
                if (button_Out[i].Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
                {
                    if (checkBox_MuteUnmute_Override_Out.IsChecked.Value == true)
                    {
                        // IsChecked.ToString().ToLower() turns the toggle state into "true" or
                        // "false", which is what the command carries. On the ZONEMIX4 it is sent
                        // twice in brackets.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4) commandList.Add(string.Format("set active out{0} mute [{1},{2}]", i + 1, toggle_MuteUnmute_Out.IsChecked.ToString().ToLower(), toggle_MuteUnmute_Out.IsChecked.ToString().ToLower()));
                        else commandList.Add(string.Format("set active out{0} mute {1}", i + 1, toggle_MuteUnmute_Out.IsChecked.ToString().ToLower()));
                    }

                    // Inputs are visited in array order, so the commands for one output list
                    // inputs 1 to 6, then Local, then Message.
                    for (int j = 0; j < checkBox_MixOutXIn.Length; j++)
                    {
                        // Comparing with true treats an indeterminate box as unchecked.
                        if (checkBox_MixOutXIn[j].IsChecked == true)
                        {

                            if (j == checkBox_MixOutXIn.Length - 2) //GUI returns a Local selection as value 7, so translate this to 10 plus the output number.
                            {
                                // Local on output i + 1 becomes input 10 + (i + 1); output 4 gives
                                // mixout4in14.
                                if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4) commandList.Add(string.Format("set active mixout{0}in{1} mute [{2},{3}]", i + 1, 10 + (i + 1), toggle_MixOutXIn[j].IsChecked.ToString().ToLower(), toggle_MixOutXIn[j].IsChecked.ToString().ToLower()));
                                else commandList.Add(string.Format("set active mixout{0}in{1} mute {2}", i + 1, 10 +(i + 1), toggle_MixOutXIn[j].IsChecked.ToString().ToLower()));
                            }
                            else if (j == checkBox_MixOutXIn.Length - 1) //GUI returns a Message selection with value 8, so translate this to 9. 
                            {
                                // As for volume, Message maps to input 9 and uses the single-value
                                // form on every model.
                                commandList.Add(string.Format("set active mixout{0}in{1} mute {2}", i + 1, 9, toggle_MixOutXIn[j].IsChecked.ToString().ToLower()));
                            }
                            else
                            {
                                // Inputs 1 to 6 keep j + 1 as their number.
                                if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4) commandList.Add(string.Format("set active mixout{0}in{1} mute [{2},{3}]", i + 1, j + 1, toggle_MixOutXIn[j].IsChecked.ToString().ToLower(), toggle_MixOutXIn[j].IsChecked.ToString().ToLower()));
                                else commandList.Add(string.Format("set active mixout{0}in{1} mute {2}", i + 1, j + 1, toggle_MixOutXIn[j].IsChecked.ToString().ToLower()));
                            }
                        }
                    }
                }
            }

            return commandList;

        }

        /// <summary>
        /// Builds the single play-tone command. It re-reads the zone buttons and the same up-downs
        /// as TaskList_TaskDetails_ReadView_Tones, with the same fallbacks to the selected task, so
        /// the command matches the stored fields. The list it returns holds exactly one entry.
        /// </summary>
        private List<string> TaskList_TaskDetails_ReadView_Tones_GenerateAlmaCommands()
        {
            List<string> commandList = new List<string>();
            string commandStr = string.Empty;
            ZoneSelectorEnumType selector = ZoneSelectorEnumType.None;
            int preDelaySec;
            int postDelaySec;
            bool repeatCheckbox;
            int numOfRepeats;
            int delayBetweenRepeatsSec;

            if (button_Tones_Selector_Out1.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output1; };
            if (button_Tones_Selector_Out2.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output2; };
            if (button_Tones_Selector_Out3.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output3; };
            if (button_Tones_Selector_Out4.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output4; };
            if (button_Tones_Selector_Out5.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output5; };
            if (button_Tones_Selector_Out6.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output6; };
            if (button_Tones_Selector_Out7.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output7; };
            if (button_Tones_Selector_Out8.Style == (Style)Resources["ButtonZoneEnableActiveStyle"]) { selector |= ZoneSelectorEnumType.Output8; };

            // Needs a selected tone, since ToString is called on SelectedValue.
            string toneSelect = comboBox_ToneSelect.SelectedValue.ToString();
            string durationMode = toggle_Tones_Duration_Mode.IsChecked ? "full" : "custom";
            int durationSec = (int)(((upDown_Tones_Duration_Hour.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Duration_Seconds / 3600) * 60 * 60) + ((upDown_Tones_Duration_Minute.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Duration_Seconds % 3600 / 60) * 60) + (upDown_Tones_Duration_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Duration_Seconds % 60));
            preDelaySec = (int)(upDown_Tones_PreMessageDelay_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.PreMessageDelay_Seconds);
            postDelaySec = (int)(upDown_Tones_PostMessageDelay_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.PostMessageDelay_Seconds);
            repeatCheckbox = (bool)(toggle_Tones_Repeat.IsChecked);
            numOfRepeats = (int)(upDown_Tones_NumberOfRepeats.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.RepeatMessage_RepeatCount);
            delayBetweenRepeatsSec = (int)(upDown_Tones_DelayBetweenRepeats_second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.RepeatMessage_DelayBetweenRepeat_Seconds);




            // The name is upper-cased and quoted, so a tone chosen as chime is sent as
            // name="CHIME". zones is the integer of the output mask.
            commandStr = string.Format("do play tone name=\"{0}\" zones={1}", toneSelect.ToUpper(), (int)selector);

            // In custom mode the parts are written unpadded as hours:minutes:seconds. Each part
            // comes from its up-down or from the stored Duration_Seconds, so a stored 3723 with
            // all three up-downs empty gives duration=1:2:3. Full mode appends nothing.
            commandStr += durationMode == "full" ? "" : string.Format(" duration={0}:{1}:{2}", (int)(upDown_Tones_Duration_Hour.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Duration_Seconds / 3600), (int)(upDown_Tones_Duration_Minute.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Duration_Seconds % 3600 / 60), (int)(upDown_Tones_Duration_Second.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Duration_Seconds % 60));

            // Both delays are always written, even when zero.
            commandStr += string.Format(" predelay={0}", preDelaySec);
            commandStr += string.Format(" postdelay={0}", postDelaySec);

            // The repeat count and delay are appended only when the repeat toggle is on, so a
            // stored count is not sent while repeating is off.
            if (repeatCheckbox)
            {
                commandStr += string.Format(" repeats={0}", numOfRepeats);
                commandStr += string.Format(" repeatdelay={0}", delayBetweenRepeatsSec);
            }
            // Writes the finished command to the console before it is added and returned.
            Console.WriteLine("Command is " + commandStr);
            commandList.Add(commandStr);
            return commandList;

        }
    }
}
