/*
 * Fills the task-details editor from the task currently selected in the task list, with one method
 * per action type: volume adjustment, mute/unmute and tone playback. Each method re-reads
 * listView_TaskList.SelectedItem as a SchedulerRepo_Task on every line, so it must only run while
 * a task is selected. A null selection fails at the first member access, and an item of another
 * type fails at the cast. Output selection is stored as an integer bit set and cast to
 * ZoneSelectorEnumType; each output button then gets the active or inactive zone style from the
 * window's resources by testing its flag. Override checkboxes are filled before the controls they
 * govern, because those controls are then enabled from the checkboxes' new state.
 */
using DevComponents.WpfSchedule;
using Microsoft.Win32;
using NLog;
using System;
using System.CodeDom;
using System.IO.Compression;
using System.Media;
using System.Net.NetworkInformation;
using System.Security.Policy;
using System.Text.Json;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using RallaRex.Helpers;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;
using static System.Windows.Forms.LinkLabel;
using static RallaRex.Repository.RepoConfig.SchedulerRepo_Task;

namespace RallaRex.Scheduler
{
	/// <summary>
	/// Interaction logic for SchedulerManageTasksWindow.xaml
	/// </summary>
	public partial class SchedulerManageTasksWindow : Window
	{
		/// <summary>
		/// Copies the selected task's volume settings into the volume panel: which outputs it
		/// targets, the output volume with its override flag, and eight per-input mix volumes, each
		/// with its own override flag. Nothing is written back to the task here; the method only
		/// sets control values, styles and enabled states.
		/// </summary>
		private void TaskList_TaskDetails_UpdateView_AdjustVolume()
		{
			// Bit set of targeted outputs. For example, a value with only the Output1 and Output3
			// flags set marks buttons 1 and 3 active and the other six inactive.
			int temp_selector = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.Output_Selected;

			//outputs
			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output1))
			{
				// The same test-then-style pattern repeats for each of the eight outputs. Every
				// button gets one of the two styles, so a style left over from a previously shown
				// task is always replaced.
				button_AdjustVolume_Selector_Out1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_AdjustVolume_Selector_Out1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output2))
			{
				button_AdjustVolume_Selector_Out2.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_AdjustVolume_Selector_Out2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output3))
			{
				button_AdjustVolume_Selector_Out3.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_AdjustVolume_Selector_Out3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output4))
			{
				button_AdjustVolume_Selector_Out4.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_AdjustVolume_Selector_Out4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output5))
			{
				button_AdjustVolume_Selector_Out5.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_AdjustVolume_Selector_Out5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output6))
			{
				button_AdjustVolume_Selector_Out6.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_AdjustVolume_Selector_Out6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output7))
			{
				button_AdjustVolume_Selector_Out7.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_AdjustVolume_Selector_Out7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			// Output8 is styled here whatever the mix model, unlike the tone panel, which only
			// touches outputs five to eight under the eight-zone model.
			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output8))
			{
				button_AdjustVolume_Selector_Out8.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_AdjustVolume_Selector_Out8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			// The override flag is assigned before the volume box is enabled, because the enable
			// step reads this checkbox back.
			checkBox_AdjustVolume_Override_Out.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.OutVolOvrd;
			// The stored volume is shown even when the override is off; only the box's enabled
			// state reflects the flag.
			upDown_AdjustVolume_OutVol.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.OutVol;
			// IsChecked on a checkbox is a nullable bool, so .Value depends on the assignment
			// above having produced true or false. The ternary yields the same value as the flag
			// itself.
			upDown_AdjustVolume_OutVol.IsEnabled = checkBox_AdjustVolume_Override_Out.IsChecked.Value ? true : false;

			// Mix inputs 1 to 6, Local and Message each have a volume value here and a matching
			// override checkbox below. The volume values are set regardless of the flags.
			upDown_AdjustVolume_MixOutXIn1.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn1Vol;
			upDown_AdjustVolume_MixOutXIn2.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn2Vol;
			upDown_AdjustVolume_MixOutXIn3.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn3Vol;
			upDown_AdjustVolume_MixOutXIn4.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn4Vol;
			upDown_AdjustVolume_MixOutXIn5.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn5Vol;
			upDown_AdjustVolume_MixOutXIn6.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn6Vol;
			upDown_AdjustVolume_MixOutXInLocal.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixInLocalVol;
			upDown_AdjustVolume_MixOutXInMessage.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixInMessageVol;

			// One override flag per mix input, in the same order as the volumes above.
			checkBox_AdjustVolume_Override_MixOutXIn1.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn1VolOvrd;
			checkBox_AdjustVolume_Override_MixOutXIn2.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn2VolOvrd;
			checkBox_AdjustVolume_Override_MixOutXIn3.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn3VolOvrd;
			checkBox_AdjustVolume_Override_MixOutXIn4.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn4VolOvrd;
			checkBox_AdjustVolume_Override_MixOutXIn5.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn5VolOvrd;
			checkBox_AdjustVolume_Override_MixOutXIn6.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixIn6VolOvrd;
			checkBox_AdjustVolume_Override_MixOutXInLocal.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixInLocalVolOvrd;
			checkBox_AdjustVolume_Override_MixOutXInMessage.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_AdjustVolume.MixInMessageVolOvrd;

			// Each mix volume box is enabled exactly when its override checkbox is checked. A task
			// with no mix overrides therefore shows all eight boxes disabled but still holding
			// their stored values.
			upDown_AdjustVolume_MixOutXIn1.IsEnabled = checkBox_AdjustVolume_Override_MixOutXIn1.IsChecked.Value ? true : false;
			upDown_AdjustVolume_MixOutXIn2.IsEnabled = checkBox_AdjustVolume_Override_MixOutXIn2.IsChecked.Value ? true : false;
			upDown_AdjustVolume_MixOutXIn3.IsEnabled = checkBox_AdjustVolume_Override_MixOutXIn3.IsChecked.Value ? true : false;
			upDown_AdjustVolume_MixOutXIn4.IsEnabled = checkBox_AdjustVolume_Override_MixOutXIn4.IsChecked.Value ? true : false;
			upDown_AdjustVolume_MixOutXIn5.IsEnabled = checkBox_AdjustVolume_Override_MixOutXIn5.IsChecked.Value ? true : false;
			upDown_AdjustVolume_MixOutXIn6.IsEnabled = checkBox_AdjustVolume_Override_MixOutXIn6.IsChecked.Value ? true : false;
			upDown_AdjustVolume_MixOutXInLocal.IsEnabled = checkBox_AdjustVolume_Override_MixOutXInLocal.IsChecked.Value ? true : false;
			upDown_AdjustVolume_MixOutXInMessage.IsEnabled = checkBox_AdjustVolume_Override_MixOutXInMessage.IsChecked.Value ? true : false;
		}

		/// <summary>
		/// Follows the volume method for the mute panel. The same eight-output bit test sets button
		/// styles, then the output mute toggle and eight mix mute toggles are filled together with
		/// their override checkboxes.
		/// </summary>
		private void TaskList_TaskDetails_UpdateView_MuteUnmute()
		{
			// Read from the mute action's own selector, a separate field from the volume action's
			// selector on the same task.
			int temp_selector = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.Output_Selected;

			//outputs
			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output1))
			{
				// Active style when the Output1 flag is set in the mute action's selector,
				// inactive otherwise; buttons 2 to 8 below follow the same rule.
				button_MuteUnmute_Selector_Out1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_MuteUnmute_Selector_Out1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output2))
			{
				button_MuteUnmute_Selector_Out2.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_MuteUnmute_Selector_Out2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output3))
			{
				button_MuteUnmute_Selector_Out3.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_MuteUnmute_Selector_Out3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output4))
			{
				button_MuteUnmute_Selector_Out4.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_MuteUnmute_Selector_Out4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output5))
			{
				button_MuteUnmute_Selector_Out5.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_MuteUnmute_Selector_Out5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output6))
			{
				button_MuteUnmute_Selector_Out6.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_MuteUnmute_Selector_Out6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output7))
			{
				button_MuteUnmute_Selector_Out7.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_MuteUnmute_Selector_Out7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet((ZoneSelectorEnumType)temp_selector, ZoneSelectorEnumType.Output8))
			{
				button_MuteUnmute_Selector_Out8.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_MuteUnmute_Selector_Out8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			// The output mute state is loaded into its toggle even when the override below is off.
			toggle_MuteUnmute_Out.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.OutMute;
			// Like the mix toggles below, the output mute toggle is enabled or disabled from its
			// override flag in this method.
			checkBox_MuteUnmute_Override_Out.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.OutMuteOvrd;
			toggle_MuteUnmute_Out.IsEnabled = checkBox_MuteUnmute_Override_Out.IsChecked.Value ? true : false;

			// The mute states for all eight mix inputs are filled first and their override
			// checkboxes next; only after both are set are the toggles enabled.
			toggle_MuteUnmute_MixOutXIn1.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn1Mute;
			toggle_MuteUnmute_MixOutXIn2.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn2Mute;
			toggle_MuteUnmute_MixOutXIn3.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn3Mute;
			toggle_MuteUnmute_MixOutXIn4.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn4Mute;
			toggle_MuteUnmute_MixOutXIn5.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn5Mute;
			toggle_MuteUnmute_MixOutXIn6.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn6Mute;
			toggle_MuteUnmute_MixOutXInLocal.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixInLocalMute;
			toggle_MuteUnmute_MixOutXInMessage.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixInMessageMute;
			checkBox_MuteUnmute_Override_MixOutXIn1.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn1MuteOvrd;
			checkBox_MuteUnmute_Override_MixOutXIn2.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn2MuteOvrd;
			checkBox_MuteUnmute_Override_MixOutXIn3.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn3MuteOvrd;
			checkBox_MuteUnmute_Override_MixOutXIn4.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn4MuteOvrd;
			checkBox_MuteUnmute_Override_MixOutXIn5.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn5MuteOvrd;
			checkBox_MuteUnmute_Override_MixOutXIn6.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixIn6MuteOvrd;
			checkBox_MuteUnmute_Override_MixOutXInLocal.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixInLocalMuteOvrd;
			checkBox_MuteUnmute_Override_MixOutXInMessage.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_MuteUnmute.MixInMessageMuteOvrd;

			// Enabling reads the checkboxes just assigned, so this block has to stay after the
			// override assignments. Moved earlier, it would enable toggles from the previously
			// shown task's flags.
			toggle_MuteUnmute_MixOutXIn1.IsEnabled = checkBox_MuteUnmute_Override_MixOutXIn1.IsChecked.Value ? true : false;
			toggle_MuteUnmute_MixOutXIn2.IsEnabled = checkBox_MuteUnmute_Override_MixOutXIn2.IsChecked.Value ? true : false;
			toggle_MuteUnmute_MixOutXIn3.IsEnabled = checkBox_MuteUnmute_Override_MixOutXIn3.IsChecked.Value ? true : false;
			toggle_MuteUnmute_MixOutXIn4.IsEnabled = checkBox_MuteUnmute_Override_MixOutXIn4.IsChecked.Value ? true : false;
			toggle_MuteUnmute_MixOutXIn5.IsEnabled = checkBox_MuteUnmute_Override_MixOutXIn5.IsChecked.Value ? true : false;
			toggle_MuteUnmute_MixOutXIn6.IsEnabled = checkBox_MuteUnmute_Override_MixOutXIn6.IsChecked.Value ? true : false;
			toggle_MuteUnmute_MixOutXInLocal.IsEnabled = checkBox_MuteUnmute_Override_MixOutXInLocal.IsChecked.Value ? true : false;
			toggle_MuteUnmute_MixOutXInMessage.IsEnabled = checkBox_MuteUnmute_Override_MixOutXInMessage.IsChecked.Value ? true : false;
		}

		/// <summary>
		/// Loads the tone action: the chosen tone, its total duration split into hours, minutes and
		/// seconds, the pre- and post-message delays, the duration mode, the repeat settings and
		/// the targeted outputs.
		/// </summary>
		private void TaskList_TaskDetails_UpdateView_Tones()
		{
			// ToneName is converted to a string and matched against the combo box's item values.
			comboBox_ToneSelect.SelectedValue = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.ToneName
												.ToString();

			//----------

			int temp_durationTotalSeconds = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Duration_Seconds;
			// Integer division happens before the cast to double, so Math.Floor receives an
			// already truncated whole number. For a total of 3725 seconds this gives 3725 / 3600 =
			// 1 hour.
			int temp_durationHours = (int)(Math.Floor((double)(temp_durationTotalSeconds / 3600)));
			// Minutes come from what is left after whole hours: (3725 - 3600) / 60 = 125 / 60 = 2.
			int temp_durationMinutes = (int)(Math.Floor((double)((temp_durationTotalSeconds - (temp_durationHours * 3600)) / 60)));
			// Seconds are the remainder after hours and minutes: 3725 - 3600 - 120 = 5, so the
			// three boxes show 1, 2 and 5. A negative total truncates toward zero at each step;
			// for example, -61 gives 0, -1 and -1.
			int temp_durationSeconds = temp_durationTotalSeconds - (temp_durationHours * 3600) - (temp_durationMinutes * 60);

			// Because seconds are computed as the exact remainder, hours * 3600 + minutes * 60 +
			// seconds always equals the stored total.
			upDown_Tones_Duration_Hour.Value = temp_durationHours;
			upDown_Tones_Duration_Minute.Value = temp_durationMinutes;
			upDown_Tones_Duration_Second.Value = temp_durationSeconds;

			//----------

			upDown_Tones_PreMessageDelay_Second.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.PreMessageDelay_Seconds;
			// Pre- and post-message delays are stored in seconds and shown without conversion.
			upDown_Tones_PostMessageDelay_Second.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.PostMessageDelay_Seconds;

			// The mode is compared after lowercasing, so "Full" or "FULL" also turn the toggle on.
			// Any other text turns it off, and a null mode throws at ToLower.
			toggle_Tones_Duration_Mode.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Duration_Mode.ToLower() == "full" ? true : false;

			// The repeat count and the delay between repeats are loaded whether or not repeating
			// is enabled, so the boxes always hold the task's stored numbers.
			toggle_Tones_Repeat.IsChecked = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.RepeatMessage_Enable;
			upDown_Tones_NumberOfRepeats.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.RepeatMessage_RepeatCount;
			upDown_Tones_DelayBetweenRepeats_second.Value = ((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.RepeatMessage_DelayBetweenRepeat_Seconds;
			// This toggle's IsChecked is a plain bool and can be used directly as a condition.
			// Both repeat boxes follow it together, enabled or disabled as a pair.
			if (toggle_Tones_Repeat.IsChecked)
			{
				upDown_Tones_NumberOfRepeats.IsEnabled = true;
				upDown_Tones_DelayBetweenRepeats_second.IsEnabled = true;
			}
			else
			{
				upDown_Tones_NumberOfRepeats.IsEnabled = false;
				upDown_Tones_DelayBetweenRepeats_second.IsEnabled = false;
			}

			// Cast once here to ZoneSelectorEnumType, unlike the two methods above, which keep the
			// raw int and cast at each test.
			ZoneSelectorEnumType temp_selector = (ZoneSelectorEnumType)((SchedulerRepo_Task)listView_TaskList.SelectedItem).Task_ActionType_Tones.Output_Selected;

			//outputs
			if (Helper_EnumHelpers.Helper_EnumIsSet(temp_selector, ZoneSelectorEnumType.Output1))
			{
				// Outputs one to four are styled for every mix model.
				button_Tones_Selector_Out1.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_Tones_Selector_Out1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			// Each flag is tested independently, so any combination of outputs can show as active
			// at once.
			if (Helper_EnumHelpers.Helper_EnumIsSet(temp_selector, ZoneSelectorEnumType.Output2))
			{
				button_Tones_Selector_Out2.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_Tones_Selector_Out2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet(temp_selector, ZoneSelectorEnumType.Output3))
			{
				button_Tones_Selector_Out3.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_Tones_Selector_Out3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			if (Helper_EnumHelpers.Helper_EnumIsSet(temp_selector, ZoneSelectorEnumType.Output4))
			{
				button_Tones_Selector_Out4.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
			}
			else
			{
				button_Tones_Selector_Out4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
			}

			// Outputs five to eight are styled only when the main window reports the eight-zone
			// mix model; under any other model those buttons keep whatever style they already had.
			// Application.Current.MainWindow must be a MainWindow for this cast to succeed.
			if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
			{
				// Within the eight-zone branch, the upper four outputs use the same
				// active/inactive test as the first four.
				if (Helper_EnumHelpers.Helper_EnumIsSet(temp_selector, ZoneSelectorEnumType.Output5))
				{
					button_Tones_Selector_Out5.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
				}
				else
				{
					button_Tones_Selector_Out5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
				}

				if (Helper_EnumHelpers.Helper_EnumIsSet(temp_selector, ZoneSelectorEnumType.Output6))
				{
					button_Tones_Selector_Out6.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
				}
				else
				{
					button_Tones_Selector_Out6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
				}

				if (Helper_EnumHelpers.Helper_EnumIsSet(temp_selector, ZoneSelectorEnumType.Output7))
				{
					button_Tones_Selector_Out7.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
				}
				else
				{
					button_Tones_Selector_Out7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
				}

				if (Helper_EnumHelpers.Helper_EnumIsSet(temp_selector, ZoneSelectorEnumType.Output8))
				{
					button_Tones_Selector_Out8.Style = (Style)Resources["ButtonZoneEnableActiveStyle"];
				}
				else
				{
					button_Tones_Selector_Out8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
				}
			}

			// Both helpers are called last, after every tone control, including the duration mode
			// and repeat toggles, has been filled from the task.
			Helper_TaskList_Tones_UpdateFileDurationModeView();
			Helper_TaskList_Tones_UpdateRepeatMessageView();
		}
	}
}
