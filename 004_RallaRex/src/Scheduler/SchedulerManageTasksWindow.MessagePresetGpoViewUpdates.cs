/*
 * Copies settings between the task selected in listView_TaskList and the detail controls of the
 * task window. Three update methods fill the message, preset and GPO controls from the selected
 * SchedulerRepo_Task, using toggles, up-down fields, button styles and tri-state button states.
 * Two read methods go the other way and build new AdjustVolume and MuteUnmute action objects from
 * their controls. Button Style objects act as the shared selection state: the update code assigns
 * the active or inactive style resource, and the read code treats a zone as selected only when its
 * button holds the active style resource. Every method that reads SelectedItem casts it to
 * SchedulerRepo_Task and dereferences it, so a task must be selected first, or the member access
 * throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Style = System.Windows.Style;
using Usercontrols = RallaRex.Usercontrols;
using RallaRex.Usercontrols;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Helpers;

namespace RallaRex.Scheduler
{
    public partial class SchedulerManageTasksWindow : Window
    {
        //========================================================================================
        //  Function: TaskList_TaskDetails_UpdateView (Messages Only)
        //  
        //  Notes:
        //      I don't understand why we have 2 seperate functions to update views for messages
        //      Because the messages section is SO much more complicated.
        //  Side Effects:
        //      None
        //========================================================================================
        private void TaskList_TaskDetails_UpdateView_Messages()
        {
            // A file name equal to TASK_MESSAGE_PLAY_RANDOM_KEYWORD means no single file is
            // chosen, so single-play mode is switched off and a placeholder is shown. Any other
            // name turns single-play on and shows that name. FileName must be non-null, because
            // ToString is called on it before the comparison.
            if (((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.FileName.ToString() == TASK_MESSAGE_PLAY_RANDOM_KEYWORD)
            {
                toggle_Messages_SinglePlayMode.IsChecked = false;
                textBox_Messages_SelectedFile.Text       = "No file selected";
            }
            else
            {
                toggle_Messages_SinglePlayMode.IsChecked = true;
                textBox_Messages_SelectedFile.Text       = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.FileName.ToString();
            }

            //========================================================================================
            //  Nov 7 2019
            //  
            //  Setup Duration
            //======================================================================================== 
            int totalTime = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Duration_Seconds;
        
            // The stored duration is one total in seconds, split into hours, minutes and seconds
            // for the three up-down fields. The division is integer division done before the cast
            // to double, so Math.Floor gets a value that is already truncated. Example: totalTime
            // 3725 gives hours 3725/3600 = 1, minutes (3725-3600)/60 = 125/60 = 2, and seconds
            // 3725-3600-120 = 5. A negative total truncates toward zero. For example, -30 gives 0
            // hours, 0 minutes and -30 seconds.
            int hours   = (int)Math.Floor((double)(totalTime / (60*60)));
            int minutes = (int)Math.Floor((double)((totalTime - hours*3600) / (60)));
            int seconds = (int)totalTime - hours*3600 - minutes*60;

            // The three fields are filled together from the split above. Reading them back as
            // hours*3600 + minutes*60 + seconds gives the original total, 3725 in the example.
            upDown_Messages_Duration_Hour.Value   = hours;
            upDown_Messages_Duration_Minute.Value = minutes;
            upDown_Messages_Duration_Second.Value = seconds;

            //========================================================================================
            //  Nov 9 2019
            //  
            //  Setup PreMessage Delay and PostMessage Delay
            //======================================================================================== 
            upDown_Messages_PreMessageDelay_Second.Value  = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.PreMessageDelay_Seconds;
            // The pre- and post-message delays are whole seconds copied straight into their
            // fields, with no splitting.
            upDown_Messages_PostMessageDelay_Second.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.PostMessageDelay_Seconds;

            
            // Set Duration Mode
            toggle_Messages_Repeat.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.RepeatMessage_Enable;
            // The comparison ignores case because of ToLower, so "Full" and "FULL" also check the
            // toggle. Any other value, including an empty string, leaves it unchecked. A null
            // Duration_Mode throws on ToLower.
            toggle_Messages_Duration_Mode.IsChecked = (((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Duration_Mode.ToLower() == "full" ? true: false);

            // Restore track message repeat settings.
            upDown_Messages_NumberOfRepeats.Value              = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.RepeatMessage_RepeatCount;
            // Repeat count and delay are restored even when the repeat toggle above is off, so
            // switching repeat on later shows the task's stored values.
            upDown_Messages_DelayBetweenRepeats_second.Value   = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.RepeatMessage_DelayBetweenRepeat_Seconds;


            // Zone Select Button
            ZoneSelectorEnumType temp_enum = (ZoneSelectorEnumType)((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Messages.Output_Selected;
            // Output_Selected is an int reinterpreted as a ZoneSelectorEnumType flag set. Each
            // output is tested on its own, so any combination can show as active. Example: a value
            // with the Output1 and Output3 flags styles Out1 and Out3 active and Out2 and Out4
            // inactive. The style resource assigned here is the same one the read methods below
            // compare their own zone buttons against.
            if (temp_enum.Helper_EnumIsSet(ZoneSelectorEnumType.Output1))
            {
                button_Messages_Selector_Out1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Messages_Selector_Out1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }



            // The same test as for Output1, applied to the Output2 flag and its button.
            if (temp_enum.Helper_EnumIsSet(ZoneSelectorEnumType.Output2))
            {
                button_Messages_Selector_Out2.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Messages_Selector_Out2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }



            // Output3 is handled like the outputs above, with its own button.
            if (temp_enum.Helper_EnumIsSet(ZoneSelectorEnumType.Output3))
            {
                button_Messages_Selector_Out3.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Messages_Selector_Out3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }



            

            // Output4 is the last output updated regardless of the mixer model.
            if (temp_enum.Helper_EnumIsSet(ZoneSelectorEnumType.Output4))
            {
                button_Messages_Selector_Out4.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Messages_Selector_Out4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }

            



            // Outputs 5 to 8 are restyled only when the main window reports the ZONEMIX8 model. On
            // any other model their buttons are not touched, so they keep whatever style they
            // already had.
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == Repository.RepoConfig.ZoneMixModelEnum.ZONEMIX8)
            {
                // Within the eight-output branch, each of Output5 to Output8 is tested exactly
                // like the first four.
                if (temp_enum.Helper_EnumIsSet(ZoneSelectorEnumType.Output5))
                {
                    button_Messages_Selector_Out5.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                }
                else
                {
                    button_Messages_Selector_Out5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

                }

                



                if (temp_enum.Helper_EnumIsSet(ZoneSelectorEnumType.Output6))
                {
                    button_Messages_Selector_Out6.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                }
                else
                {
                    button_Messages_Selector_Out6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

                }

                



                if (temp_enum.Helper_EnumIsSet(ZoneSelectorEnumType.Output7))
                {
                    button_Messages_Selector_Out7.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                }
                else
                {
                    button_Messages_Selector_Out7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

                }

                



                if (temp_enum.Helper_EnumIsSet(ZoneSelectorEnumType.Output8))
                {
                    button_Messages_Selector_Out8.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
                }
                else
                {
                    button_Messages_Selector_Out8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

                }
            }



            



            // These two helpers run last, after every toggle and field above already holds this
            // task's values.
            Helper_TaskList_Messages_UpdateFileDurationModeView();

            Helper_TaskList_Messages_UpdateRepeatMessageView();
        }
        
        //========================================================================================
        //  Function: TaskList_TaskDetails_UpdateView (Presets Only)
        //  
        //  Notes:
        // 
        //  Side Effects:
        //      None
        //========================================================================================
        private void TaskList_TaskDetails_UpdateView_Presets()
        {
            // Preset_Selected is an int treated as a PresetEnumType flag set. Each of the ten
            // preset buttons gets the active or inactive style from its own bit, so several
            // presets can show as active at once. Unlike the zone outputs, all ten are updated
            // whatever the mixer model.
            int temp_sel = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_RecallPresets.Preset_Selected;
            if (((PresetEnumType)temp_sel).Helper_EnumIsSet(PresetEnumType.Preset1))
            {
                button_Presets_selector_Preset1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Presets_selector_Preset1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }

            // Preset2 to Preset10 repeat the Preset1 test, each against its own flag and button.
            if (((PresetEnumType)temp_sel).Helper_EnumIsSet(PresetEnumType.Preset2))
            {
                button_Presets_selector_Preset2.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Presets_selector_Preset2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }

            if (((PresetEnumType)temp_sel).Helper_EnumIsSet(PresetEnumType.Preset3))
            {
                button_Presets_selector_Preset3.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Presets_selector_Preset3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }

            if (((PresetEnumType)temp_sel).Helper_EnumIsSet(PresetEnumType.Preset4))
            {
                button_Presets_selector_Preset4.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Presets_selector_Preset4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }

            if (((PresetEnumType)temp_sel).Helper_EnumIsSet(PresetEnumType.Preset5))
            {
                button_Presets_selector_Preset5.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Presets_selector_Preset5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }

            if (((PresetEnumType)temp_sel).Helper_EnumIsSet(PresetEnumType.Preset6))
            {
                button_Presets_selector_Preset6.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Presets_selector_Preset6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }

            if (((PresetEnumType)temp_sel).Helper_EnumIsSet(PresetEnumType.Preset7))
            {
                button_Presets_selector_Preset7.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Presets_selector_Preset7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }

            if (((PresetEnumType)temp_sel).Helper_EnumIsSet(PresetEnumType.Preset8))
            {
                button_Presets_selector_Preset8.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Presets_selector_Preset8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }
            // Preset9 and Preset10 follow the same pattern, so a flag set with only Preset10 shows
            // only that button as active.
            if (((PresetEnumType)temp_sel).Helper_EnumIsSet(PresetEnumType.Preset9))
            {
                button_Presets_selector_Preset9.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Presets_selector_Preset9.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }

            if (((PresetEnumType)temp_sel).Helper_EnumIsSet(PresetEnumType.Preset10))
            {
                button_Presets_selector_Preset10.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
            }
            else
            {
                button_Presets_selector_Preset10.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            }
        }

        /// <summary>
        /// Each GPO button gets one of three states from two flag sets. Grey means the GPO is not
        /// in GPO_Selected. Blue means it is selected but its GPO_ModeActive bit is clear. Green
        /// means both bits are set. Example: GPO_Selected holds GPO1 and GPO2 and GPO_ModeActive
        /// holds GPO2, so GPO1 shows Blue, GPO2 Green, and GPO3 to GPO8 Grey. A mode bit on an
        /// unselected GPO has no effect, because the selected test comes first.
        /// </summary>
        private void TaskList_TaskDetails_UpdateView_GPO()
        {

            // The selection is kept as an int and cast at each test, while the mode set is cast
            // once here. Both are read from the same selected task.
            int temp_selected    = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_GPO.GPO_Selected;
            GPOEnumType temp_enum = (GPOEnumType)((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_GPO.GPO_ModeActive;


            // The outer test decides Grey against not Grey, and the inner test decides Blue or
            // Green. Every later GPO block follows this nesting.
            if (((GPOEnumType)temp_selected).Helper_EnumIsSet(GPOEnumType.GPO1))
            {
                if (temp_enum.Helper_EnumIsSet(GPOEnumType.GPO1))
                {
                    button_GPO_Selector_GPO1.SetButtonState(Button_TristateEnum.Green);
                }
                else
                {
                    button_GPO_Selector_GPO1.SetButtonState(Button_TristateEnum.Blue);
                }
            }
            else
            {
                button_GPO_Selector_GPO1.SetButtonState(Button_TristateEnum.Grey);
            }



            if (((GPOEnumType)temp_selected).Helper_EnumIsSet(GPOEnumType.GPO2))
            {
                if (temp_enum.Helper_EnumIsSet(GPOEnumType.GPO2))
                {
                    button_GPO_Selector_GPO2.SetButtonState(Button_TristateEnum.Green);
                }
                else
                {
                    button_GPO_Selector_GPO2.SetButtonState(Button_TristateEnum.Blue);
                }
            }
            else
            {
                button_GPO_Selector_GPO2.SetButtonState(Button_TristateEnum.Grey);
            }



            if (((GPOEnumType)temp_selected).Helper_EnumIsSet(GPOEnumType.GPO3))
            {
                if (temp_enum.Helper_EnumIsSet(GPOEnumType.GPO3))
                {
                    button_GPO_Selector_GPO3.SetButtonState(Button_TristateEnum.Green);
                }
                else
                {
                    button_GPO_Selector_GPO3.SetButtonState(Button_TristateEnum.Blue);
                }
            }
            else
            {
                button_GPO_Selector_GPO3.SetButtonState(Button_TristateEnum.Grey);
            }



            

            // GPO4 and the blocks after it follow the same two-level test.
            if (((GPOEnumType)temp_selected).Helper_EnumIsSet(GPOEnumType.GPO4))
            {
                if (temp_enum.Helper_EnumIsSet(GPOEnumType.GPO4))
                {
                    button_GPO_Selector_GPO4.SetButtonState(Button_TristateEnum.Green);
                }
                else
                {
                    button_GPO_Selector_GPO4.SetButtonState(Button_TristateEnum.Blue);
                }
            }
            else
            {
                button_GPO_Selector_GPO4.SetButtonState(Button_TristateEnum.Grey);
            }

            



            // States for GPO5 to GPO8 are set even on models where the block below hides their
            // buttons, so they are already correct if the buttons are shown again.
            if (((GPOEnumType)temp_selected).Helper_EnumIsSet(GPOEnumType.GPO5))
            {
                if (temp_enum.Helper_EnumIsSet(GPOEnumType.GPO5))
                {
                    button_GPO_Selector_GPO5.SetButtonState(Button_TristateEnum.Green);
                }
                else
                {
                    button_GPO_Selector_GPO5.SetButtonState(Button_TristateEnum.Blue);
                }
            }
            else
            {
                button_GPO_Selector_GPO5.SetButtonState(Button_TristateEnum.Grey);
            }



            if (((GPOEnumType)temp_selected).Helper_EnumIsSet(GPOEnumType.GPO6))
            {
                if (temp_enum.Helper_EnumIsSet(GPOEnumType.GPO6))
                {
                    button_GPO_Selector_GPO6.SetButtonState(Button_TristateEnum.Green);
                }
                else
                {
                    button_GPO_Selector_GPO6.SetButtonState(Button_TristateEnum.Blue);
                }
            }
            else
            {
                button_GPO_Selector_GPO6.SetButtonState(Button_TristateEnum.Grey);
            }



            if (((GPOEnumType)temp_selected).Helper_EnumIsSet(GPOEnumType.GPO7))
            {
                if (temp_enum.Helper_EnumIsSet(GPOEnumType.GPO7))
                {
                    button_GPO_Selector_GPO7.SetButtonState(Button_TristateEnum.Green);
                }
                else
                {
                    button_GPO_Selector_GPO7.SetButtonState(Button_TristateEnum.Blue);
                }
            }
            else
            {
                button_GPO_Selector_GPO7.SetButtonState(Button_TristateEnum.Grey);
            }

            



            if (((GPOEnumType)temp_selected).Helper_EnumIsSet(GPOEnumType.GPO8))
            {
                if (temp_enum.Helper_EnumIsSet(GPOEnumType.GPO8))
                {
                    button_GPO_Selector_GPO8.SetButtonState(Button_TristateEnum.Green);
                }
                else
                {
                    button_GPO_Selector_GPO8.SetButtonState(Button_TristateEnum.Blue);
                }
            }
            else
            {
                button_GPO_Selector_GPO8.SetButtonState(Button_TristateEnum.Grey);
            }


            //==============================================
            //  May 7
            //==============================================
            if((int)MainWindowRef.ZONEMIXMODEL == 0)
            {

                // When the mixer model's enum value is 0, only GPO1 to GPO4 are shown. Hidden,
                // unlike Collapsed, keeps the space the hidden buttons and labels take in the
                // layout, so the visible buttons do not move.
                button_GPO_Selector_GPO1.Visibility = Visibility.Visible;
                button_GPO_Selector_GPO2.Visibility = Visibility.Visible;
                button_GPO_Selector_GPO3.Visibility = Visibility.Visible;
                button_GPO_Selector_GPO4.Visibility = Visibility.Visible;
                button_GPO_Selector_GPO5.Visibility = Visibility.Hidden;
                button_GPO_Selector_GPO6.Visibility = Visibility.Hidden;
                button_GPO_Selector_GPO7.Visibility = Visibility.Hidden;
                button_GPO_Selector_GPO8.Visibility = Visibility.Hidden;

                label_GPO5.Visibility           = Visibility.Hidden;
                label_GPO6.Visibility           = Visibility.Hidden;
                label_GPO7.Visibility           = Visibility.Hidden;
                label_GPO8.Visibility           = Visibility.Hidden;
            }
            else
            {
                // Any non-zero model shows all eight GPO buttons. This branch does not change the
                // GPO labels.
                button_GPO_Selector_GPO1.Visibility = Visibility.Visible;
                button_GPO_Selector_GPO2.Visibility = Visibility.Visible;
                button_GPO_Selector_GPO3.Visibility = Visibility.Visible;
                button_GPO_Selector_GPO4.Visibility = Visibility.Visible;
                button_GPO_Selector_GPO5.Visibility = Visibility.Visible;
                button_GPO_Selector_GPO6.Visibility = Visibility.Visible;
                button_GPO_Selector_GPO7.Visibility = Visibility.Visible;
                button_GPO_Selector_GPO8.Visibility = Visibility.Visible;
            }
        }


        //  May 6 2020      Made function to avoid repeated code between tasks

        private SchedulerRepo_Task_ActionType_AdjustVolume TaskList_TaskDetails_ReadView_AdjustVolume()
        {
            // The flag is set before any control is read, so every call marks the task list as
            // changed, even when the values read match the stored ones.
            taskList_HasChangedFlag = true;

            // The zone set starts empty and gains one flag for each button that holds the active
            // style. Example: only Out2 and Out4 active gives Output2 | Output4. If no button is
            // active, the result stays None.
            ZoneSelectorEnumType temp_enum = ZoneSelectorEnumType.None;

            SchedulerRepo_Task_ActionType_AdjustVolume tempVolume = new SchedulerRepo_Task_ActionType_AdjustVolume();

            // Style does not overload ==, so this is a reference comparison with the resource
            // instance. A button counts as selected only when it holds that exact resource object,
            // not a copy that looks the same. All eight outputs are read here whatever the mixer
            // model.
            if (button_AdjustVolume_Selector_Out1.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output1;
            }

            if (button_AdjustVolume_Selector_Out2.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output2;
            }

            if (button_AdjustVolume_Selector_Out3.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output3;
            }

            if (button_AdjustVolume_Selector_Out4.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output4;
            }

            if (button_AdjustVolume_Selector_Out5.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output5;
            }

            if (button_AdjustVolume_Selector_Out6.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output6;
            }

            if (button_AdjustVolume_Selector_Out7.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output7;
            }

            if (button_AdjustVolume_Selector_Out8.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output8;
            }

            // The flag set is stored as a plain int, the same form the update methods cast back
            // into ZoneSelectorEnumType.
            tempVolume.Output_Selected = (int)temp_enum;

            // A numeric field left empty keeps the volume the selected task already holds.
            tempVolume.OutVol = (float)(upDown_AdjustVolume_OutVol.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.OutVol);
            // IsChecked is a nullable bool, and this cast throws if the checkbox is indeterminate.
            // Each override checkbox below must be checked or unchecked.
            tempVolume.OutVolOvrd = (bool)checkBox_AdjustVolume_Override_Out.IsChecked;

            // Each mix input has its own fallback. Clearing one field keeps only that input's
            // stored volume, while the other fields still take their displayed values. The
            // fallback reads SelectedItem, so a task must be selected whenever a field is empty.
            tempVolume.MixIn1Vol = (float)(upDown_AdjustVolume_MixOutXIn1.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn1Vol);
            tempVolume.MixIn2Vol = (float)(upDown_AdjustVolume_MixOutXIn2.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn2Vol);
            tempVolume.MixIn3Vol = (float)(upDown_AdjustVolume_MixOutXIn3.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn3Vol);
            tempVolume.MixIn4Vol = (float)(upDown_AdjustVolume_MixOutXIn4.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn4Vol);
            tempVolume.MixIn5Vol = (float)(upDown_AdjustVolume_MixOutXIn5.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn5Vol);
            tempVolume.MixIn6Vol = (float)(upDown_AdjustVolume_MixOutXIn6.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn6Vol);
            tempVolume.MixInLocalVol = (float)(upDown_AdjustVolume_MixOutXInLocal.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixInLocalVol);
            tempVolume.MixInMessageVol = (float)(upDown_AdjustVolume_MixOutXInMessage.Value ?? ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixInMessageVol);

            // The override flags are read one to one from their checkboxes, in the same order as
            // the volumes above.
            tempVolume.MixIn1VolOvrd = (bool)checkBox_AdjustVolume_Override_MixOutXIn1.IsChecked;
            tempVolume.MixIn2VolOvrd = (bool)checkBox_AdjustVolume_Override_MixOutXIn2.IsChecked;
            tempVolume.MixIn3VolOvrd = (bool)checkBox_AdjustVolume_Override_MixOutXIn3.IsChecked;
            tempVolume.MixIn4VolOvrd = (bool)checkBox_AdjustVolume_Override_MixOutXIn4.IsChecked;
            tempVolume.MixIn5VolOvrd = (bool)checkBox_AdjustVolume_Override_MixOutXIn5.IsChecked;
            tempVolume.MixIn6VolOvrd = (bool)checkBox_AdjustVolume_Override_MixOutXIn6.IsChecked;
            tempVolume.MixInLocalVolOvrd = (bool)checkBox_AdjustVolume_Override_MixOutXInLocal.IsChecked;
            tempVolume.MixInMessageVolOvrd = (bool)checkBox_AdjustVolume_Override_MixOutXInMessage.IsChecked;

            // The command list is built by a separate method of this class, not from tempVolume.
            // The formatted Commands string is then derived from that list, so it must be built
            // after CommandList is assigned.
            tempVolume.CommandList = TaskList_TaskDetails_ReadView_AdjustVolume_GenerateAlmaCommands();
            tempVolume.Commands = SchedulerHelper.Helper_FormatCommandsForFirmware(tempVolume.CommandList);

            // The caller gets a new object and must store it itself; this method does not change
            // the selected task's AdjustVolume action.
            return tempVolume;


        }


        // May 7 2020       Made function to avoid repeated code between tasks
        private SchedulerRepo_Task_ActionType_MuteUnmute TaskList_TaskDetails_ReadView_MuteUnmute()
        {

            // As in the volume reader, the changed flag is set on every call, before any control
            // is read.
            taskList_HasChangedFlag = true;

            // The zone set is built the same way as in the volume reader. Only buttons holding the
            // active style resource instance add their output flag.
            ZoneSelectorEnumType temp_enum = ZoneSelectorEnumType.None;

            SchedulerRepo_Task_ActionType_MuteUnmute tempMuteUnmute = new SchedulerRepo_Task_ActionType_MuteUnmute();

            if (button_MuteUnmute_Selector_Out1.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output1;
            }

            if (button_MuteUnmute_Selector_Out2.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output2;
            }

            if (button_MuteUnmute_Selector_Out3.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output3;
            }

            if (button_MuteUnmute_Selector_Out4.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output4;
            }

            if (button_MuteUnmute_Selector_Out5.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output5;
            }

            if (button_MuteUnmute_Selector_Out6.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output6;
            }

            if (button_MuteUnmute_Selector_Out7.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output7;
            }

            if (button_MuteUnmute_Selector_Out8.Style == (Style)Resources["ButtonZoneEnableActiveStyle"])
            {
                temp_enum |= ZoneSelectorEnumType.Output8;
            }

            // The zone flags are stored as an int, matching Output_Selected on the volume action.
            tempMuteUnmute.Output_Selected = (int)temp_enum;

            // Mute values are assigned straight from IsChecked with no cast to bool, so an
            // indeterminate toggle passes null through. The override checkboxes are cast and must
            // be checked or unchecked.
            tempMuteUnmute.OutMute = toggle_MuteUnmute_Out.IsChecked;
            tempMuteUnmute.OutMuteOvrd = (bool)checkBox_MuteUnmute_Override_Out.IsChecked;

            // Each mix input's mute is taken from its own toggle, in the same input order as the
            // volume reader's fields.
            tempMuteUnmute.MixIn1Mute = toggle_MuteUnmute_MixOutXIn1.IsChecked;
            tempMuteUnmute.MixIn2Mute = toggle_MuteUnmute_MixOutXIn2.IsChecked;
            tempMuteUnmute.MixIn3Mute = toggle_MuteUnmute_MixOutXIn3.IsChecked;
            tempMuteUnmute.MixIn4Mute = toggle_MuteUnmute_MixOutXIn4.IsChecked;
            tempMuteUnmute.MixIn5Mute = toggle_MuteUnmute_MixOutXIn5.IsChecked;
            tempMuteUnmute.MixIn6Mute = toggle_MuteUnmute_MixOutXIn6.IsChecked;
            tempMuteUnmute.MixInLocalMute = toggle_MuteUnmute_MixOutXInLocal.IsChecked;
            tempMuteUnmute.MixInMessageMute = toggle_MuteUnmute_MixOutXInMessage.IsChecked;

            // Each override flag pairs with the mute state above for the same input.
            tempMuteUnmute.MixIn1MuteOvrd = (bool)checkBox_MuteUnmute_Override_MixOutXIn1.IsChecked;
            tempMuteUnmute.MixIn2MuteOvrd = (bool)checkBox_MuteUnmute_Override_MixOutXIn2.IsChecked;
            tempMuteUnmute.MixIn3MuteOvrd = (bool)checkBox_MuteUnmute_Override_MixOutXIn3.IsChecked;
            tempMuteUnmute.MixIn4MuteOvrd = (bool)checkBox_MuteUnmute_Override_MixOutXIn4.IsChecked;
            tempMuteUnmute.MixIn5MuteOvrd = (bool)checkBox_MuteUnmute_Override_MixOutXIn5.IsChecked;
            tempMuteUnmute.MixIn6MuteOvrd = (bool)checkBox_MuteUnmute_Override_MixOutXIn6.IsChecked;
            tempMuteUnmute.MixInLocalMuteOvrd = (bool)checkBox_MuteUnmute_Override_MixOutXInLocal.IsChecked;
            tempMuteUnmute.MixInMessageMuteOvrd = (bool)checkBox_MuteUnmute_Override_MixOutXInMessage.IsChecked;

            // As with volume, the command list comes from its own generator method, and Commands
            // is then derived from it, so the two assignments must stay in this order.
            tempMuteUnmute.CommandList = TaskList_TaskDetails_ReadView_MuteUnmute_GenerateAlmaCommands();
            tempMuteUnmute.Commands = SchedulerHelper.Helper_FormatCommandsForFirmware(tempMuteUnmute.CommandList);

            // Returns a new action object without changing the selected task's MuteUnmute action.
            return tempMuteUnmute;


        }
    }
}
