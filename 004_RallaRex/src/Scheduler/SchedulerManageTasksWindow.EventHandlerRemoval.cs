/*
 * Detaches, in one helper, the event handlers on the management window's tabs, its list views and
 * its per-action editors (volume, mute, tones, messages, GPO, presets). Each statement removes one
 * delegate from one control event with `-=`, so the helper mirrors the subscriptions made
 * elsewhere in the partial class one for one. Removing a delegate that is not attached to an event
 * changes nothing, so a second call leaves the control events as they are. The three
 * collection-change removals differ: they first read each list view's ItemsSource and need it set.
 */
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// SchedulerManageTasksWindow.xaml 的互動邏輯
    /// </summary>
    public partial class SchedulerManageTasksWindow : Window
    {
        #region Helper methods
        /// <summary>
        /// The first three statements cast each list view's ItemsSource to INotifyCollectionChanged
        /// before removing the collection handler. The source must therefore be a collection that
        /// implements that interface. If the source is null, the cast yields null and the `-=`
        /// throws NullReferenceException. A plain array or List&lt;T&gt; makes the cast throw
        /// InvalidCastException. Every later statement works on ordinary control events. While
        /// these handlers stay detached, code can change the controls without any of the listed
        /// handlers running.
        /// </summary>
        private void Helper_RemoveAllEventHandlers()
        {
            #region Event subscribers

            // "Task" tab
            ((INotifyCollectionChanged)listView_TaskList.ItemsSource).CollectionChanged -= TaskList_ItemSourceCollectionChanged;

            // Task group tab
            ((INotifyCollectionChanged)listView_TaskGroup_GroupList.ItemsSource).CollectionChanged -= TaskGroup_ItemSourceCollectionChanged;

            // Day group tab
            ((INotifyCollectionChanged)listView_DayGroup_GroupList.ItemsSource).CollectionChanged -= DayGroup_ItemSourceCollectionChanged;

            #endregion
            #region ADJUST VOLUME

            #region Override checkboxes

            // One handler is shared by the eight mix override checkboxes, so it has to identify
            // the box from its sender. Removing it from one box leaves the other boxes attached.
            // If a handler was subscribed twice to the same event, one `-=` removes only one copy,
            // and the handler still fires once.
            checkBox_AdjustVolume_Override_MixOutXIn1.Checked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn2.Checked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn3.Checked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn4.Checked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn5.Checked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn6.Checked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXInLocal.Checked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXInMessage.Checked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            // The output override box uses its own handler, separate from the one the eight mix
            // boxes share above.
            checkBox_AdjustVolume_Override_Out.Checked -= CheckBox_AdjustVolume_Override_Out_Checked;

            // Unchecked goes to the same handler as Checked, so that handler runs on both state
            // changes and must read IsChecked itself. Both events have to be removed, or
            // unchecking would still reach it.
            checkBox_AdjustVolume_Override_MixOutXIn1.Unchecked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn2.Unchecked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn3.Unchecked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn4.Unchecked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn5.Unchecked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn6.Unchecked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXInLocal.Unchecked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXInMessage.Unchecked -= CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_Out.Unchecked -= CheckBox_AdjustVolume_Override_Out_Checked;

            #endregion
            #region Output selector buttons 

            // The eight output selector buttons are attached through PreviewMouseDown, not Click,
            // so the removal must name PreviewMouseDown. A removal from Click would leave these
            // subscriptions in place.
            button_AdjustVolume_Selector_Out1.PreviewMouseDown -= Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out2.PreviewMouseDown -= Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out3.PreviewMouseDown -= Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out4.PreviewMouseDown -= Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out5.PreviewMouseDown -= Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out6.PreviewMouseDown -= Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out7.PreviewMouseDown -= Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out8.PreviewMouseDown -= Button_AdjustVolume_OutputSelector_Clicked;

            #endregion
            #region Volume up-down
            // The output volume control has its own ValueChanged handler, while the eight mix
            // controls below share a single one.
            upDown_AdjustVolume_OutVol.ValueChanged -= UpDown_AdjustVolume_Out_ValueChanged;

            upDown_AdjustVolume_MixOutXIn1.ValueChanged -= UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXIn2.ValueChanged -= UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXIn3.ValueChanged -= UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXIn4.ValueChanged -= UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXIn5.ValueChanged -= UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXIn6.ValueChanged -= UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXInLocal.ValueChanged -= UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXInMessage.ValueChanged -= UpDown_AdjustVolume_MixOutXInY_ValueChanged;

            #endregion


            #endregion
            #region MUTE/UNMUTE

            #region Override checkboxes

            // Mute/unmute repeats the volume layout: eight mix override boxes share one handler,
            // and the output box has its own. Each box is attached on both Checked and Unchecked.
            checkBox_MuteUnmute_Override_MixOutXIn1.Checked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn2.Checked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn3.Checked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn4.Checked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn5.Checked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn6.Checked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXInLocal.Checked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXInMessage.Checked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_Out.Checked -= CheckBox_MuteUnmute_Override_Out_Checked;

            checkBox_MuteUnmute_Override_MixOutXIn1.Unchecked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn2.Unchecked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn3.Unchecked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn4.Unchecked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn5.Unchecked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn6.Unchecked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXInLocal.Unchecked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXInMessage.Unchecked -= CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_Out.Unchecked -= CheckBox_MuteUnmute_Override_Out_Checked;

            #endregion
            #region Output selector buttons 

            // The mute/unmute output selectors follow the same PreviewMouseDown pattern as the
            // volume selectors, but with a handler of their own.
            button_MuteUnmute_Selector_Out1.PreviewMouseDown -= Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out2.PreviewMouseDown -= Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out3.PreviewMouseDown -= Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out4.PreviewMouseDown -= Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out5.PreviewMouseDown -= Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out6.PreviewMouseDown -= Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out7.PreviewMouseDown -= Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out8.PreviewMouseDown -= Button_MuteUnmute_OutputSelector_Clicked;

            #endregion
            #region Toggle switch

            // The output toggle and the eight mix toggles use two different handlers. Checked and
            // Unchecked are removed in two passes, the Checked pass first and the Unchecked pass
            // below.
            toggle_MuteUnmute_Out.Checked -= Toggle_MuteUnmute_Out_Checked;

            toggle_MuteUnmute_MixOutXIn1.Checked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn2.Checked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn3.Checked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn4.Checked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn5.Checked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn6.Checked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXInLocal.Checked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXInMessage.Checked -= Toggle_MuteUnmute_MixOutXInY_Checked;

            // The second pass clears Unchecked for the same nine toggles. The handlers keep the
            // Checked names, since one method serves both state changes.
            toggle_MuteUnmute_Out.Unchecked -= Toggle_MuteUnmute_Out_Checked;

            toggle_MuteUnmute_MixOutXIn1.Unchecked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn2.Unchecked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn3.Unchecked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn4.Unchecked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn5.Unchecked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn6.Unchecked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXInLocal.Unchecked -= Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXInMessage.Unchecked -= Toggle_MuteUnmute_MixOutXInY_Checked;


            #endregion
            #endregion
            #region TONES

            // The tone output selectors again use PreviewMouseDown, with a handler specific to the
            // tones section.
            button_Tones_Selector_Out1.PreviewMouseDown -= Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out2.PreviewMouseDown -= Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out3.PreviewMouseDown -= Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out4.PreviewMouseDown -= Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out5.PreviewMouseDown -= Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out6.PreviewMouseDown -= Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out7.PreviewMouseDown -= Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out8.PreviewMouseDown -= Button_Tones_OutputSelector_Clicked;

            // Only one combo box, which picks the tone, is detached in this section.
            comboBox_ToneSelect.SelectionChanged -= ComboBox_ToneSelect_SelectionChanged;

            // The hour, minute and second duration parts feed one handler. That handler is kept
            // apart from the one the delays and repeat settings use below, and a re-subscription
            // has to keep the same split.
            upDown_Tones_Duration_Hour.ValueChanged -= UpDown_Tones_Duration_X_ValueChanged;
            upDown_Tones_Duration_Minute.ValueChanged -= UpDown_Tones_Duration_X_ValueChanged;
            upDown_Tones_Duration_Second.ValueChanged -= UpDown_Tones_Duration_X_ValueChanged;

            // The pre-message and post-message delays share a second handler with the repeat count
            // and the delay between repeats.
            upDown_Tones_PreMessageDelay_Second.ValueChanged -= UpDown_Tones_X_ValueChanged;
            upDown_Tones_PostMessageDelay_Second.ValueChanged -= UpDown_Tones_X_ValueChanged;

            upDown_Tones_NumberOfRepeats.ValueChanged -= UpDown_Tones_X_ValueChanged;
            upDown_Tones_DelayBetweenRepeats_second.ValueChanged -= UpDown_Tones_X_ValueChanged;

            // The duration-mode toggle and the repeat toggle each send both Checked and Unchecked
            // to a single handler per toggle.
            toggle_Tones_Duration_Mode.Checked -= Toggle_Tones_DurationMode_Checked;
            toggle_Tones_Duration_Mode.Unchecked -= Toggle_Tones_DurationMode_Checked;

            toggle_Tones_Repeat.Checked -= Toggle_Tones_Repeat_Checked;
            toggle_Tones_Repeat.Unchecked -= Toggle_Tones_Repeat_Checked;

            #endregion
            #region MESSAGES

            // The message output selectors follow the same eight-button PreviewMouseDown pattern,
            // with a messages-specific handler.
            button_Messages_Selector_Out1.PreviewMouseDown -= Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out2.PreviewMouseDown -= Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out3.PreviewMouseDown -= Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out4.PreviewMouseDown -= Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out5.PreviewMouseDown -= Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out6.PreviewMouseDown -= Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out7.PreviewMouseDown -= Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out8.PreviewMouseDown -= Button_Messages_OutputSelector_Clicked;

            // In the messages section, the duration parts, the delays and the repeat settings all
            // use one ValueChanged handler. The tones section, by contrast, gives its duration
            // parts their own handler.
            upDown_Messages_Duration_Hour.ValueChanged -= UpDown_Messages_X_ValueChanged;
            upDown_Messages_Duration_Minute.ValueChanged -= UpDown_Messages_X_ValueChanged;
            upDown_Messages_Duration_Second.ValueChanged -= UpDown_Messages_X_ValueChanged;

            upDown_Messages_PreMessageDelay_Second.ValueChanged -= UpDown_Messages_X_ValueChanged;
            upDown_Messages_PostMessageDelay_Second.ValueChanged -= UpDown_Messages_X_ValueChanged;

            upDown_Messages_NumberOfRepeats.ValueChanged -= UpDown_Messages_X_ValueChanged;
            upDown_Messages_DelayBetweenRepeats_second.ValueChanged -= UpDown_Messages_X_ValueChanged;

            toggle_Messages_Duration_Mode.Checked -= Toggle_Messages_DurationMode_Checked;
            toggle_Messages_Duration_Mode.Unchecked -= Toggle_Messages_DurationMode_Checked;

            // `-=` matches the exact method and target that were attached. The handler named here
            // must be the one subscribed to this toggle, or the subscription stays in place.
            toggle_Messages_Repeat.Checked -= CheckBox_Messages_RepeatMessage_Checked;
            toggle_Messages_Repeat.Unchecked -= CheckBox_Messages_RepeatMessage_Checked;

            // The single-play-mode toggle routes both Checked and Unchecked to one mode handler.
            toggle_Messages_SinglePlayMode.Checked -= Toggle_Messages_Mode_Checked;
            toggle_Messages_SinglePlayMode.Unchecked -= Toggle_Messages_Mode_Checked;

            #endregion
            #region GPO

            // The GPO selector buttons are detached from PreviewMouseUp, while every other
            // selector group in this helper uses PreviewMouseDown. Use the same event when adding
            // or removing GPO subscriptions.
            button_GPO_Selector_GPO1.PreviewMouseUp -= Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO2.PreviewMouseUp -= Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO3.PreviewMouseUp -= Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO4.PreviewMouseUp -= Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO5.PreviewMouseUp -= Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO6.PreviewMouseUp -= Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO7.PreviewMouseUp -= Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO8.PreviewMouseUp -= Button_GPO_Selector_Clicked;

            #endregion
            #region PRESETS

            // Ten preset buttons, numbered 1 through 10, share one PreviewMouseDown handler, which
            // has to tell them apart by sender.
            button_Presets_selector_Preset1.PreviewMouseDown -= Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset2.PreviewMouseDown -= Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset3.PreviewMouseDown -= Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset4.PreviewMouseDown -= Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset5.PreviewMouseDown -= Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset6.PreviewMouseDown -= Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset7.PreviewMouseDown -= Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset8.PreviewMouseDown -= Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset9.PreviewMouseDown -= Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset10.PreviewMouseDown -= Button_Presets_PresetSelector_Clicked;

            #endregion

            // The remaining handlers belong to controls used by the whole window rather than by
            // one action editor: the action combo box, the name box, the list views and the tab
            // control.
            comboBox_taskAction.SelectionChanged -= ComboBox_TaskAction_SelectionChanged;

            // TextChanged is removed, so edits made in code to the task name no longer reach the
            // handler.
            textbox_taskName.TextChanged -= TextBox_TaskName_TextChanged;

            // Removing SelectionChanged from the task list lets code change the selection without
            // the handler reacting to it.
            listView_TaskList.SelectionChanged -= ListView_TaskList_SelectionChanged;

            // The group list and the task list on the task group tab each have their own selection
            // handler, so both are removed separately.
            listView_TaskGroup_GroupList.SelectionChanged -= ListView_TaskGroup_GroupList_SelectionChanged;
            listView_TaskGroup_TaskList.SelectionChanged -= ListView_TaskGroup_TaskList_SelectionChanged;

            // The day group tab has the same pair as the task group tab, with a separate group
            // list handler and task list handler.
            listView_DayGroup_GroupList.SelectionChanged -= ListView_DayGroup_GroupList_SelectionChanged;
            listView_DayGroup_TaskList.SelectionChanged -= ListView_DayGroup_TaskList_SelectionChanged;

            // Two layers of events are removed here: SelectionChanged on the tab control, and
            // PreviewMouseDown on each tab item.
            tabControl_ManagementTab.SelectionChanged -= TabControl_ManagementTab_SelectionChanged;
            // The three tab items share one PreviewMouseDown handler, which has to tell them apart
            // by sender.
            tabItem_TaskList.PreviewMouseDown -= TabItem_X_PreviewMouseDown;
            tabItem_TaskGroup.PreviewMouseDown -= TabItem_X_PreviewMouseDown;
            tabItem_DayGroup.PreviewMouseDown -= TabItem_X_PreviewMouseDown;

        }
        #endregion
    }
}
