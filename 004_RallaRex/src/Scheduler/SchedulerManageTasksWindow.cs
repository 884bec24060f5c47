/*
 * Connects the scheduler task-management window's controls to their handlers, guards switching
 * between its three management tabs and refreshes the form from the main window's scheduler data.
 * UpdateFormValues is the refresh entry point: it calls Helper_RemoveAllEventHandlers, runs
 * UpdateWindow and the three tab updates, picks the ZONEMIX4 or ZoneMix8 UI setup, enables task
 * deletion only when tasks exist, and calls Helper_AddAllEventHandlers again in a finally block.
 * Collection-changed handlers on the three list views' item sources set a window-level changed
 * flag and a matching SchedulerHelper flag for the task list, task groups and day groups. The
 * tab-item mouse handler keeps the user on Task List whenever
 * Helper_TaskList_CanIProceedToAnotherView returns false.
 */
using DevComponents.WpfSchedule;
using NLog;
using NLog.Config;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Media;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using RallaRex.Scheduler;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// Interaction logic for SchedulerManageTasksWindow.xaml
    /// </summary>
    public partial class SchedulerManageTasksWindow : Window
    {

        #region SCHEDULER MANAGER TASK WINDOW TAB ITEMS

        #region EVENT HANDLERS FOR THIS WINDOW

        /// <summary>
        /// Subscribes every control handler used by the window. Each += adds another subscription,
        /// so running this twice without the removals would make each handler run twice per event;
        /// UpdateFormValues calls it only after Helper_RemoveAllEventHandlers. The casts at the top
        /// need each list view's ItemsSource to be set and to implement INotifyCollectionChanged,
        /// or this throws before any later handler is attached.
        /// </summary>
        private void Helper_AddAllEventHandlers()
        {
            // Add event handlers to for the list view we have. Need this for detecting GroupList item add/remove changes
            ((INotifyCollectionChanged)listView_TaskList.ItemsSource).CollectionChanged += TaskList_ItemSourceCollectionChanged;
            ((INotifyCollectionChanged)listView_TaskGroup_GroupList.ItemsSource).CollectionChanged += TaskGroup_ItemSourceCollectionChanged;
            ((INotifyCollectionChanged)listView_DayGroup_GroupList.ItemsSource).CollectionChanged += DayGroup_ItemSourceCollectionChanged;

            // Event Handlers for the overrides in Create Edit Task Tabs
            checkBox_AdjustVolume_Override_MixOutXIn1.Checked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            // All eight mix checkboxes share one handler, so that handler gets the clicked
            // checkbox as sender and must tell the eight apart from it.
            checkBox_AdjustVolume_Override_MixOutXIn2.Checked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn3.Checked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn4.Checked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn5.Checked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn6.Checked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXInLocal.Checked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXInMessage.Checked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_Out.Checked += CheckBox_AdjustVolume_Override_Out_Checked;
            // Unchecked is routed to the same handler as Checked, so one method sees both
            // transitions and has to read the box's current state instead of assuming it was just
            // ticked.
            checkBox_AdjustVolume_Override_MixOutXIn1.Unchecked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn2.Unchecked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn3.Unchecked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn4.Unchecked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn5.Unchecked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXIn6.Unchecked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXInLocal.Unchecked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_MixOutXInMessage.Unchecked += CheckBox_AdjustVolume_Override_MixOutXInY_Checked;
            checkBox_AdjustVolume_Override_Out.Unchecked += CheckBox_AdjustVolume_Override_Out_Checked;
            // The output selectors react on PreviewMouseDown, which tunnels and runs before the
            // button's own click handling.
            button_AdjustVolume_Selector_Out1.PreviewMouseDown += Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out2.PreviewMouseDown += Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out3.PreviewMouseDown += Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out4.PreviewMouseDown += Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out5.PreviewMouseDown += Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out6.PreviewMouseDown += Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out7.PreviewMouseDown += Button_AdjustVolume_OutputSelector_Clicked;
            button_AdjustVolume_Selector_Out8.PreviewMouseDown += Button_AdjustVolume_OutputSelector_Clicked;
            // The output volume and each mix level have separate ValueChanged handlers, so an
            // output change and a mix change can be processed differently.
            upDown_AdjustVolume_OutVol.ValueChanged += UpDown_AdjustVolume_Out_ValueChanged;
            upDown_AdjustVolume_MixOutXIn1.ValueChanged += UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXIn2.ValueChanged += UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXIn3.ValueChanged += UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXIn4.ValueChanged += UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXIn5.ValueChanged += UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXIn6.ValueChanged += UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXInLocal.ValueChanged += UpDown_AdjustVolume_MixOutXInY_ValueChanged;
            upDown_AdjustVolume_MixOutXInMessage.ValueChanged += UpDown_AdjustVolume_MixOutXInY_ValueChanged;

            // Event Handlers for the overrides in Mute/Unmute
            checkBox_MuteUnmute_Override_MixOutXIn1.Checked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn2.Checked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn3.Checked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn4.Checked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn5.Checked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn6.Checked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXInLocal.Checked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXInMessage.Checked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_Out.Checked += CheckBox_MuteUnmute_Override_Out_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn1.Unchecked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn2.Unchecked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn3.Unchecked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn4.Unchecked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn5.Unchecked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXIn6.Unchecked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXInLocal.Unchecked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_MixOutXInMessage.Unchecked += CheckBox_MuteUnmute_Override_MixOutXInY_Checked;
            checkBox_MuteUnmute_Override_Out.Unchecked += CheckBox_MuteUnmute_Override_Out_Checked;
            button_MuteUnmute_Selector_Out1.PreviewMouseDown += Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out2.PreviewMouseDown += Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out3.PreviewMouseDown += Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out4.PreviewMouseDown += Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out5.PreviewMouseDown += Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out6.PreviewMouseDown += Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out7.PreviewMouseDown += Button_MuteUnmute_OutputSelector_Clicked;
            button_MuteUnmute_Selector_Out8.PreviewMouseDown += Button_MuteUnmute_OutputSelector_Clicked;
            // The mute toggles follow the same split as the checkboxes: one handler for the output
            // toggle and one shared by all eight mix toggles, each wired to both Checked and
            // Unchecked.
            toggle_MuteUnmute_Out.Checked += Toggle_MuteUnmute_Out_Checked;
            toggle_MuteUnmute_MixOutXIn1.Checked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn2.Checked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn3.Checked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn4.Checked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn5.Checked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn6.Checked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXInLocal.Checked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXInMessage.Checked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_Out.Unchecked += Toggle_MuteUnmute_Out_Checked;
            toggle_MuteUnmute_MixOutXIn1.Unchecked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn2.Unchecked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn3.Unchecked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn4.Unchecked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn5.Unchecked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXIn6.Unchecked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXInLocal.Unchecked += Toggle_MuteUnmute_MixOutXInY_Checked;
            toggle_MuteUnmute_MixOutXInMessage.Unchecked += Toggle_MuteUnmute_MixOutXInY_Checked;

            // Event Handlers for the overrides in Tones
            button_Tones_Selector_Out1.PreviewMouseDown += Button_Tones_OutputSelector_Clicked;
            // Tones uses the same eight output selectors, routed to its own handler so its
            // selection stays apart from the volume and mute tabs.
            button_Tones_Selector_Out2.PreviewMouseDown += Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out3.PreviewMouseDown += Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out4.PreviewMouseDown += Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out5.PreviewMouseDown += Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out6.PreviewMouseDown += Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out7.PreviewMouseDown += Button_Tones_OutputSelector_Clicked;
            button_Tones_Selector_Out8.PreviewMouseDown += Button_Tones_OutputSelector_Clicked;
            comboBox_ToneSelect.SelectionChanged += ComboBox_ToneSelect_SelectionChanged;
            // The three duration parts share UpdownTones_Duration_X_ValueChanged, while the delay
            // and repeat fields below go to UpDown_Tones_X_ValueChanged.
            upDown_Tones_Duration_Hour.ValueChanged += UpDown_Tones_Duration_X_ValueChanged;
            upDown_Tones_Duration_Minute.ValueChanged += UpDown_Tones_Duration_X_ValueChanged;
            upDown_Tones_Duration_Second.ValueChanged += UpDown_Tones_Duration_X_ValueChanged;
            upDown_Tones_PreMessageDelay_Second.ValueChanged += UpDown_Tones_X_ValueChanged;
            upDown_Tones_PostMessageDelay_Second.ValueChanged += UpDown_Tones_X_ValueChanged;
            upDown_Tones_NumberOfRepeats.ValueChanged += UpDown_Tones_X_ValueChanged;
            upDown_Tones_DelayBetweenRepeats_second.ValueChanged += UpDown_Tones_X_ValueChanged;
            // The duration-mode and repeat toggles each get both Checked and Unchecked, so their
            // handlers fire on every flip.
            toggle_Tones_Duration_Mode.Checked += Toggle_Tones_DurationMode_Checked;
            toggle_Tones_Duration_Mode.Unchecked += Toggle_Tones_DurationMode_Checked;
            toggle_Tones_Repeat.Checked += Toggle_Tones_Repeat_Checked;
            toggle_Tones_Repeat.Unchecked += Toggle_Tones_Repeat_Checked;

            // Event Handlers for overrides in Messages
            button_Messages_Selector_Out1.PreviewMouseDown += Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out2.PreviewMouseDown += Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out3.PreviewMouseDown += Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out4.PreviewMouseDown += Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out5.PreviewMouseDown += Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out6.PreviewMouseDown += Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out7.PreviewMouseDown += Button_Messages_OutputSelector_Clicked;
            button_Messages_Selector_Out8.PreviewMouseDown += Button_Messages_OutputSelector_Clicked;
            // Unlike Tones, the Messages duration fields share one handler with the delay and
            // repeat fields.
            upDown_Messages_Duration_Hour.ValueChanged += UpDown_Messages_X_ValueChanged;
            upDown_Messages_Duration_Minute.ValueChanged += UpDown_Messages_X_ValueChanged;
            upDown_Messages_Duration_Second.ValueChanged += UpDown_Messages_X_ValueChanged;
            upDown_Messages_PreMessageDelay_Second.ValueChanged += UpDown_Messages_X_ValueChanged;
            upDown_Messages_PostMessageDelay_Second.ValueChanged += UpDown_Messages_X_ValueChanged;
            upDown_Messages_NumberOfRepeats.ValueChanged += UpDown_Messages_X_ValueChanged;
            upDown_Messages_DelayBetweenRepeats_second.ValueChanged += UpDown_Messages_X_ValueChanged;
            toggle_Messages_Duration_Mode.Checked += Toggle_Messages_DurationMode_Checked;
            toggle_Messages_Duration_Mode.Unchecked += Toggle_Messages_DurationMode_Checked;
            toggle_Messages_Repeat.Checked += CheckBox_Messages_RepeatMessage_Checked;
            toggle_Messages_Repeat.Unchecked += CheckBox_Messages_RepeatMessage_Checked;
            // Single-play mode is a third Messages toggle, also wired for both states.
            toggle_Messages_SinglePlayMode.Checked += Toggle_Messages_Mode_Checked;
            toggle_Messages_SinglePlayMode.Unchecked += Toggle_Messages_Mode_Checked;

            // Event Handlers for overrides in Presets
            button_Presets_selector_Preset1.PreviewMouseDown += Button_Presets_PresetSelector_Clicked;
            // Presets has ten selectors, not eight, all sharing one handler that has to identify
            // the preset from the sender.
            button_Presets_selector_Preset2.PreviewMouseDown += Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset3.PreviewMouseDown += Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset4.PreviewMouseDown += Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset5.PreviewMouseDown += Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset6.PreviewMouseDown += Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset7.PreviewMouseDown += Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset8.PreviewMouseDown += Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset9.PreviewMouseDown += Button_Presets_PresetSelector_Clicked;
            button_Presets_selector_Preset10.PreviewMouseDown += Button_Presets_PresetSelector_Clicked;

            // Event Handlers for overrides in GPO. We use PreviewMouseUP
            button_GPO_Selector_GPO1.PreviewMouseUp += Button_GPO_Selector_Clicked;
            // The GPO selectors are the only ones wired on PreviewMouseUp, so their handler runs
            // when the button is released rather than pressed.
            button_GPO_Selector_GPO2.PreviewMouseUp += Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO3.PreviewMouseUp += Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO4.PreviewMouseUp += Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO5.PreviewMouseUp += Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO6.PreviewMouseUp += Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO7.PreviewMouseUp += Button_GPO_Selector_Clicked;
            button_GPO_Selector_GPO8.PreviewMouseUp += Button_GPO_Selector_Clicked;

            // Event Handler for Action Combobox when it's value changes
            comboBox_taskAction.SelectionChanged += ComboBox_TaskAction_SelectionChanged;

            // Task Name Event
            textbox_taskName.TextChanged += TextBox_TaskName_TextChanged;

            // Task List Event Handling
            listView_TaskList.SelectionChanged += ListView_TaskList_SelectionChanged;

            // Task Group Event Handlers
            listView_TaskGroup_GroupList.SelectionChanged += ListView_TaskGroup_GroupList_SelectionChanged;
            // Each group tab has two list views, the group list and its task list, with separate
            // selection handlers.
            listView_TaskGroup_TaskList.SelectionChanged += ListView_TaskGroup_TaskList_SelectionChanged;

            // Day Group Event Handlers
            listView_DayGroup_GroupList.SelectionChanged += ListView_DayGroup_GroupList_SelectionChanged;
            listView_DayGroup_TaskList.SelectionChanged += ListView_DayGroup_TaskList_SelectionChanged;

            // Tab Item Event Handlers
            tabControl_ManagementTab.SelectionChanged += TabControl_ManagementTab_SelectionChanged;
            // The three tab items share one PreviewMouseDown handler, which runs before the tab
            // control switches tabs and so can stop the switch.
            tabItem_TaskList.PreviewMouseDown += TabItem_X_PreviewMouseDown;
            tabItem_TaskGroup.PreviewMouseDown += TabItem_X_PreviewMouseDown;
            tabItem_DayGroup.PreviewMouseDown += TabItem_X_PreviewMouseDown;
        }

        #endregion

        #region EVENT HANDLER TAB ITEM


        /// <summary>
        /// Decides whether a tab click may change the tab. Leaving for any tab other than Task List
        /// first asks Helper_TaskList_CanIProceedToAnotherView; a false answer pins index 0 and
        /// consumes the click. Otherwise the header text selects the index: "Task List" to 0, "Task
        /// Group" to 1, "Day Group" to 2. The tab order and header strings must match these
        /// literals exactly, or nothing is selected here.
        /// </summary>
        private void TabItem_X_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The event can come from an element inside the tab, so only clicks whose Source is
            // the TabItem itself are handled; other sources fall through unchanged.
            if (e.Source is TabItem)
            {
                TabItem tabItem = e.Source as TabItem;
                // Because && short-circuits, the proceed check is skipped when Task List itself is
                // clicked. Example: clicking "Day Group" while the check returns false leaves the
                // selection at 0.
                if (tabItem.Header.ToString() != "Task List" && Helper_TaskList_CanIProceedToAnotherView() == false)
                {
                    // SelectionChanged is detached around the forced reset so that
                    // TabControl_ManagementTab_SelectionChanged is not invoked by it, then
                    // reattached.
                    tabControl_ManagementTab.SelectionChanged -= TabControl_ManagementTab_SelectionChanged;
                    tabControl_ManagementTab.SelectedIndex = 0;
                    tabControl_ManagementTab.SelectionChanged += TabControl_ManagementTab_SelectionChanged;
                    // Marking the event handled stops the tab item from processing the click, so
                    // the blocked tab does not become selected.
                    e.Handled = true;
                    return;
                }

                // Setting the index here does not mark the event handled, so the click still
                // reaches the tab item after the selection is set.
                if (tabItem.Header.ToString() == "Task List")
                {
                    tabControl_ManagementTab.SelectedIndex = 0;
                    return;
                }

                // Index 1 assumes Task Group is the second tab in the control.
                if (tabItem.Header.ToString() == "Task Group")
                {
                    tabControl_ManagementTab.SelectedIndex = 1;
                    return;
                }

                // Index 2 assumes Day Group is the third tab; any other header text leaves the
                // click untouched.
                if (tabItem.Header.ToString() == "Day Group")
                {
                    tabControl_ManagementTab.SelectedIndex = 2;
                    return;
                }
            }
        }


        /// <summary>
        /// Only logs to the console; it is detached and reattached around the forced reset above.
        /// </summary>
        private void TabControl_ManagementTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Console.WriteLine("TabControl_ManagementTab_SelectionChanged");
        }

        /// <summary>
        /// Being a preview mouse-down handler, it runs before the click changes the selection, so
        /// the logged and stored index is the one the tab control had before the click.
        /// </summary>
        private void TabControl_ManagementTab_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Console.WriteLine("tabControl_OverridesTabIndex = " + tabControl_OverridesTabIndex);
            Console.WriteLine("tabControl_ManagementTab.SelectedIndex = " + tabControl_ManagementTab.SelectedIndex);
            // Saves the pre-click index in tabControl_OverridesTabIndex for later use elsewhere in
            // the window.
            tabControl_OverridesTabIndex = tabControl_ManagementTab.SelectedIndex;
        }

        #endregion


        #region EVENT HANDLERS ON LISTVIEW COLLECTION

        /// <summary>
        /// Any change to the day-group list's source, whether add, remove, replace, move or reset,
        /// sets both flags; nothing here clears them.
        /// </summary>
        private void DayGroup_ItemSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Console.WriteLine("DayGroup_ItemSourceCollectionChanged");
            // Two flags are kept: one on the window and a static one on SchedulerHelper, so code
            // outside this window can also see that day groups changed.
            dayGroup_HasChangedFlag = true;
            SchedulerHelper.dayGroup_HasChangedFlag = true;
        }

        /// <summary>
        /// Same pattern for task groups: any collection change raises the window flag and the
        /// SchedulerHelper flag together.
        /// </summary>
        private void TaskGroup_ItemSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Console.WriteLine("TaskGroup_ItemSourceCollectionChanged");
            taskGroup_HasChangedFlag = true;
            SchedulerHelper.taskGroup_HasChangedFlag = true;
        }

        /// <summary>
        /// Same pattern for the task list itself; the flags stay set until code elsewhere resets
        /// them.
        /// </summary>
        private void TaskList_ItemSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Console.WriteLine("TaskList_ItemSourceCollectionChanged");
            taskList_HasChangedFlag = true;
            SchedulerHelper.taskList_HasChangedFlag = true;
        }

        #endregion

        #region HELPER FUNCTIONS

        /// <summary>
        /// Reloads every control from current data. The order is detach handlers, refresh, then
        /// reattach in finally, so the refresh runs with the handlers detached, and the handlers
        /// come back even when a step throws.
        /// </summary>
        public void UpdateFormValues()
        {
            try
            {
                // Must come first so the one-time Helper_AddAllEventHandlers in finally leaves
                // exactly one subscription per handler.
                Helper_RemoveAllEventHandlers();

                // UpdateWindow gets null for both sender and event args, so it must not use either
                // when called this way.
                UpdateWindow(null, null);

                // The three tabs are refreshed one after another; a throw in one skips the later
                // ones and the ZoneMix setup, leaving the form partly updated.
                UpdateTabItem_TaskList();
                UpdateTabItem_TaskGroup();
                UpdateTabItem_DayGroup();

                // Update UI based on ZONEMIX Model
                if ((int)(Application.Current.MainWindow as MainWindow).ZONEMIXMODEL == (int)Repository.RepoConfig.ZoneMixModelEnum.ZONEMIX4)
                    Helper_SetUIToZoneMix4Mode();
                else
                    Helper_SetUIToZoneMix8Mode();

                // Delete is enabled only when the main window's SchedulerRepo holds at least one
                // task; a count of 0 disables it.
                button_deleteTask.IsEnabled = (Application.Current.MainWindow as MainWindow).SchedulerRepo.Task.Count == 0 ? false : true;
            }
            catch (Exception err)
            {
                // Any exception from the steps above is shown as an alert with its message and the
                // window stays open; it is not rethrown.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There has been an error with the scheduler task configuration.\n" +
                    "ERROR is: " + err.Message.ToString() + ".\n\nPlease setup the scheduler again.", "Error", PromptAlertWindowButtonEnum.Continue);
            }
            finally
            {
                // Runs on both success and failure, restoring the handlers removed at the start of
                // the try block.
                Helper_AddAllEventHandlers();
            }
        }

        #endregion

        #endregion
    }
}
