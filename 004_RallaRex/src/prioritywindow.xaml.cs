/*
 * Drives a WPF window that edits the device's priority settings. It covers three modes (evac,
 * alert, intruder), each with a level, attack and release spinner and two on/off toggles, plus
 * eight zones of six combo boxes holding per-output priority levels. UpdateFormValues copies the
 * main window's ActiveRepo into the controls. Helper_WriteAllUIValuesToRepository copies them
 * back. RepoCompare checks the controls against TempSavedPriorityRepo to show or hide the
 * unsaved-changes warning. A one-second timer refreshes name labels and status styles, and the
 * blockHandlers flag keeps the change handlers silent while controls are being filled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Input;
using Newtonsoft.Json;
using System.Net.Http;
using System.Collections.Generic;
using System.Windows.Threading;
using RallaRex.Helpers;
using RallaRex.Repository;
using Xceed.Wpf.Toolkit;
using RallaRex.Priority;


namespace RallaRex
{
    /// <summary>
    /// Interaction logic for PriorityWindow.xaml
    /// </summary>
    public partial class PriorityWindow : Window
    {
        /// <summary>
        /// Range shared by the evac, alert and intruder level spinners: -96 to 12, with 0 as the
        /// toolkit DefaultValue. InitialiseControlValues copies these numbers into the controls
        /// once, from the constructor. Changing the fields after construction therefore has no
        /// effect on spinners that are already set up. Values read back from these spinners are
        /// cast to float before being stored or compared.
        /// </summary>
        public float upDown_level_Default = 0;
        public float upDown_level_Min = -96;
        public float upDown_level_Max = 12;

        /// <summary>
        /// Attack spinner settings, 1 to 2000 in steps of 1 with a default of 100. They are whole
        /// numbers because Helper_WriteAllUIValuesToRepository and RepoCompare cast the spinner
        /// Value to int. A fractional value typed into the control would be truncated on the way
        /// back, so 150.7 would be stored as 150.
        /// </summary>
        public int upDown_attack_Min = 1;
        public int upDown_attack_Max = 2000;
        public int upDown_attack_Default = 100;
        public int upDown_attack_Increment = 1;
        /// <summary>
        /// "F0" is the standard .NET fixed-point format with zero decimals. The attack spinners
        /// therefore display a value such as 99.6 as "100", even though the int cast used on
        /// write-back would store 99.
        /// </summary>
        public string upDown_attack_FormatString = "F0";
        /// <summary>
        /// One tooltip string is shared by all three attack spinners. InitialiseControlValues
        /// assigns it to the evac, alert and intruder controls alike, so editing it changes all
        /// three.
        /// </summary>
        public string upDown_attack_ControlTooltipString = "Time before the priority mode activates";

        /// <summary>
        /// Release spinner settings, 10 to 3000 in steps of 1 with a default of 100. The lower
        /// bound of 10 is higher than the attack minimum of 1. Like attack, release is cast to int
        /// when written to the repository or compared, so only whole numbers survive a save.
        /// </summary>
        public int upDown_release_Min = 10;
        public int upDown_release_Max = 3000;
        public int upDown_release_Default = 100;
        public int upDown_release_Increment = 1;
        public string upDown_release_FormatString = "F0";
        /// <summary>
        /// Tooltip shared by the evac, alert and intruder release spinners. Like the attack
        /// tooltip, it is set once during InitialiseControlValues.
        /// </summary>
        public string upDown_release_ControlTooltipString = "How quickly to fade back in the muted inputs once the release time expires";

        /// <summary>
        /// Items for all 48 per-zone combo boxes, which share this single array instance. The
        /// repository stores the selected position, not the text: index 0 shows "1", index 5 shows
        /// "6" and index 6 shows "Off". Reordering or inserting entries would change what every
        /// stored level means. Because it is a plain array, later edits to its contents do not
        /// refresh combo boxes that are already bound.
        /// </summary>
        public string[] comboBox_priorityArray = { "1", "2", "3", "4", "5", "6", "Off" };
        /// <summary>
        /// Created and started in Window_Loaded and stopped in WindowClosingCallback. While it runs
        /// it calls UpdateWindow once a second on the UI thread.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer updateStatusTimer;

        //sub windows
        public PromptPopupWindow dialog_PromptPopupWindow;
        public AlertPopupWindow dialog_alertpopupbox;
        /// <summary>
        /// Last-opened extension and configuration sub windows. The launch buttons reuse these
        /// while the window is still loaded and create a new one otherwise. RepoCompare includes
        /// the sub-window values in its change check only when the matching field is non-null.
        /// </summary>
        public RallaRex.Priority.PriorityExtensionWindow priorityExtensionSubWindow;
        public RallaRex.Priority.PriorityConfigurationWindow priorityConfigurationSubWindow;

        //variables for dragging stackpanel children around
        private bool _isDown;
        /// <summary>
        /// Drag state for reordering stack panel children. _isDown is set by a left press on a
        /// child. _isDragging becomes true once the pointer has moved past the system drag
        /// threshold, which stops a second DoDragDrop from starting during the same press. Both are
        /// cleared on button release and after a drop.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Press position relative to the stack panel, recorded in sp_PreviewMouseLeftButtonDown.
        /// sp_PreviewMouseMove measures the horizontal and vertical distance from this point
        /// against the system minimum drag distances.
        /// </summary>
        private System.Windows.Point _startPoint;
        /// <summary>
        /// The child element being moved. It captures the mouse when the drag starts and releases
        /// it on button-up or drop. sp_Drop removes it and re-inserts it at the drop target's
        /// index.
        /// </summary>
        private System.Windows.UIElement _realDragSource;
        /// <summary>
        /// A fresh element passed to DragDrop.DoDragDrop as the drag source. The element actually
        /// being moved travels inside the DataObject under the "UIElement" format instead, and
        /// sp_Drop uses _realDragSource for the reinsertion.
        /// </summary>
        private UIElement _dummyDragSource = new UIElement();
        /// <summary>
        /// Starts true, so every change handler returns at once while the constructor and
        /// UpdateFormValues assign control values. Those assignments raise the same events as user
        /// edits. Only UpdateFormValues sets it back to false, so until that method has run once,
        /// user edits are not written to the repository and RepoCompare is not triggered by them.
        /// </summary>
        private bool blockHandlers = true;

        /// <summary>
        /// Builds the XAML controls, applies fixed ranges and combo items, and sizes the window
        /// relative to the application's main window. The main window must already be a MainWindow
        /// instance for the casts here to succeed.
        /// </summary>
        public PriorityWindow()
        {
            // InitializeComponent must come first. The named spinners and combo boxes used by
            // InitialiseControlValues are created by it and are null before it runs.
            InitializeComponent();
            InitialiseControlValues();
            // The factor 1024.0 / 1024.0 equals 1.0, so the width is exactly the main window's
            // width at construction time. Later resizing of the main window is not tracked.
            this.Width = ((MainWindow)System.Windows.Application.Current.MainWindow).Width * (1024.0 / 1024.0);
            // Height is the main window's height scaled by 748 / 832, about 0.899. For example, a
            // main window 832 units tall gives 748, and one 1000 units tall gives about 899. This
            // is read once here and not updated afterwards.
            this.Height = ((MainWindow)System.Windows.Application.Current.MainWindow).Height * (748.0 / 832.0);
        }

        /// <summary>
        /// Starts the status refresh only once the window has loaded, so the first tick finds the
        /// controls in place. A DispatcherTimer raises Tick on the UI thread, which lets
        /// UpdateWindow set control properties directly without marshalling. Each Loaded event
        /// creates and starts a new timer instance.
        /// </summary>
        private void Window_Loaded(object sender, EventArgs e)
        {
            updateStatusTimer = new System.Windows.Threading.DispatcherTimer();
            updateStatusTimer.Interval = TimeSpan.FromSeconds(1);
            updateStatusTimer.Tick += UpdateWindow;
            updateStatusTimer.Start();
        }


        /// <summary>
        /// Stops the one-second refresh so UpdateWindow no longer reads the repository and restyles
        /// controls of a closing window. It then brings the main window to the front.
        /// </summary>
        public void WindowClosingCallback(object sender, EventArgs e)
        {
            updateStatusTimer.Stop();
            ((MainWindow)System.Windows.Application.Current.MainWindow).Activate();
        }

        /// <summary>
        /// Initial upDown control ranges
        /// </summary>
        public void InitialiseControlValues()
        {
            // The evac, alert and intruder spinners get identical limits, so all three modes share
            // one range. DefaultValue is a toolkit property separate from Value. The starting
            // Value of each spinner is filled later from the repository in UpdateFormValues.
            upDown_evac_level.Minimum = upDown_level_Min;
            upDown_alert_level.Minimum = upDown_level_Min;
            upDown_intruder_level.Minimum = upDown_level_Min;

            // Upper limit of 12 for all three level spinners, taken from upDown_level_Max.
            upDown_evac_level.Maximum = upDown_level_Max;
            upDown_alert_level.Maximum = upDown_level_Max;
            upDown_intruder_level.Maximum = upDown_level_Max;

            // The level DefaultValue of 0 comes from upDown_level_Default. A float field is
            // assigned to the toolkit property here.
            upDown_evac_level.DefaultValue = upDown_level_Default;
            upDown_alert_level.DefaultValue = upDown_level_Default;
            upDown_intruder_level.DefaultValue = upDown_level_Default;

            // The attack spinners take the integer-oriented settings below: whole-number bounds,
            // increment 1 and "F0" display. This matches the int casts applied when their values
            // reach the repository.
            upDown_evac_attack.Minimum = upDown_attack_Min;
            upDown_alert_attack.Minimum = upDown_attack_Min;
            upDown_intruder_attack.Minimum = upDown_attack_Min;

            // The attack maximum of 2000 is shared by the three modes.
            upDown_evac_attack.Maximum = upDown_attack_Max;
            upDown_alert_attack.Maximum = upDown_attack_Max;
            upDown_intruder_attack.Maximum = upDown_attack_Max;

            // The attack DefaultValue of 100 lies inside the 1 to 2000 range.
            upDown_evac_attack.DefaultValue = upDown_attack_Default;
            upDown_alert_attack.DefaultValue = upDown_attack_Default;
            upDown_intruder_attack.DefaultValue = upDown_attack_Default;

            // A step of 1 per spin, so arrow clicks move the attack value one unit at a time.
            upDown_evac_attack.Increment = upDown_attack_Increment;
            upDown_alert_attack.Increment = upDown_attack_Increment;
            upDown_intruder_attack.Increment = upDown_attack_Increment;

            // Whole-number display, consistent with the int cast used when storing attack values.
            upDown_evac_attack.FormatString = upDown_attack_FormatString;
            upDown_alert_attack.FormatString = upDown_attack_FormatString;
            upDown_intruder_attack.FormatString = upDown_attack_FormatString;

            // The same tooltip object is assigned to all three attack spinners.
            upDown_evac_attack.ToolTip = upDown_attack_ControlTooltipString;
            upDown_alert_attack.ToolTip = upDown_attack_ControlTooltipString;
            upDown_intruder_attack.ToolTip = upDown_attack_ControlTooltipString;

            // The release spinners get the same kind of settings as attack, but with a minimum of
            // 10 and a maximum of 3000.
            upDown_evac_release.Minimum = upDown_release_Min;
            upDown_alert_release.Minimum = upDown_release_Min;
            upDown_intruder_release.Minimum = upDown_release_Min;

            // The release maximum of 3000 is shared by the three modes.
            upDown_evac_release.Maximum = upDown_release_Max;
            upDown_alert_release.Maximum = upDown_release_Max;
            upDown_intruder_release.Maximum = upDown_release_Max;

            // The release DefaultValue of 100 lies inside the 10 to 3000 range.
            upDown_evac_release.DefaultValue = upDown_release_Default;
            upDown_alert_release.DefaultValue = upDown_release_Default;
            upDown_intruder_release.DefaultValue = upDown_release_Default;

            // A step of 1 per spin for release.
            upDown_evac_release.Increment = upDown_release_Increment;
            upDown_alert_release.Increment = upDown_release_Increment;
            upDown_intruder_release.Increment = upDown_release_Increment;

            // Whole-number display for release, matching its int cast on write-back.
            upDown_evac_release.FormatString = upDown_release_FormatString;
            upDown_alert_release.FormatString = upDown_release_FormatString;
            upDown_intruder_release.FormatString = upDown_release_FormatString;

            // The shared release tooltip is applied to all three release spinners.
            upDown_evac_release.ToolTip = upDown_release_ControlTooltipString;
            upDown_alert_release.ToolTip = upDown_release_ControlTooltipString;
            upDown_intruder_release.ToolTip = upDown_release_ControlTooltipString;

            // Zone 1 combo boxes; each zone has six. UpdateFormValues and
            // Helper_WriteAllUIValuesToRepository pair item1 to item6 with paging, tones, input1,
            // input2, input6 and local priority levels. Helper_UpdatePriorityStatusStyle pairs the
            // same positions with the paging, tone, general 1, general 2, general 6 and local
            // mixer status flags.
            comboBox_zone1_priorityLevel_item1.ItemsSource = comboBox_priorityArray;
            comboBox_zone1_priorityLevel_item2.ItemsSource = comboBox_priorityArray;
            comboBox_zone1_priorityLevel_item3.ItemsSource = comboBox_priorityArray;
            comboBox_zone1_priorityLevel_item4.ItemsSource = comboBox_priorityArray;
            comboBox_zone1_priorityLevel_item5.ItemsSource = comboBox_priorityArray;
            comboBox_zone1_priorityLevel_item6.ItemsSource = comboBox_priorityArray;

            // Zone 2 combo boxes, paired with outX[1] in the repository.
            comboBox_zone2_priorityLevel_item1.ItemsSource = comboBox_priorityArray;
            comboBox_zone2_priorityLevel_item2.ItemsSource = comboBox_priorityArray;
            comboBox_zone2_priorityLevel_item3.ItemsSource = comboBox_priorityArray;
            comboBox_zone2_priorityLevel_item4.ItemsSource = comboBox_priorityArray;
            comboBox_zone2_priorityLevel_item5.ItemsSource = comboBox_priorityArray;
            comboBox_zone2_priorityLevel_item6.ItemsSource = comboBox_priorityArray;

            // Zone 3 combo boxes, paired with outX[2] in the repository.
            comboBox_zone3_priorityLevel_item1.ItemsSource = comboBox_priorityArray;
            comboBox_zone3_priorityLevel_item2.ItemsSource = comboBox_priorityArray;
            comboBox_zone3_priorityLevel_item3.ItemsSource = comboBox_priorityArray;
            comboBox_zone3_priorityLevel_item4.ItemsSource = comboBox_priorityArray;
            comboBox_zone3_priorityLevel_item5.ItemsSource = comboBox_priorityArray;
            comboBox_zone3_priorityLevel_item6.ItemsSource = comboBox_priorityArray;

            // Zone 4 combo boxes, paired with outX[3]; this is the last zone RepoCompare always
            // checks.
            comboBox_zone4_priorityLevel_item1.ItemsSource = comboBox_priorityArray;
            comboBox_zone4_priorityLevel_item2.ItemsSource = comboBox_priorityArray;
            comboBox_zone4_priorityLevel_item3.ItemsSource = comboBox_priorityArray;
            comboBox_zone4_priorityLevel_item4.ItemsSource = comboBox_priorityArray;
            comboBox_zone4_priorityLevel_item5.ItemsSource = comboBox_priorityArray;
            comboBox_zone4_priorityLevel_item6.ItemsSource = comboBox_priorityArray;

            // Zone 5 combo boxes, paired with outX[4]. Helper_UpdateViewWithZonemixVersion hides
            // this zone's grid on the ZONEMIX4 model, but the items are bound here regardless of
            // model.
            comboBox_zone5_priorityLevel_item1.ItemsSource = comboBox_priorityArray;
            comboBox_zone5_priorityLevel_item2.ItemsSource = comboBox_priorityArray;
            comboBox_zone5_priorityLevel_item3.ItemsSource = comboBox_priorityArray;
            comboBox_zone5_priorityLevel_item4.ItemsSource = comboBox_priorityArray;
            comboBox_zone5_priorityLevel_item5.ItemsSource = comboBox_priorityArray;
            comboBox_zone5_priorityLevel_item6.ItemsSource = comboBox_priorityArray;

            // Zone 6 combo boxes, paired with outX[5] and hidden on ZONEMIX4.
            comboBox_zone6_priorityLevel_item1.ItemsSource = comboBox_priorityArray;
            comboBox_zone6_priorityLevel_item2.ItemsSource = comboBox_priorityArray;
            comboBox_zone6_priorityLevel_item3.ItemsSource = comboBox_priorityArray;
            comboBox_zone6_priorityLevel_item4.ItemsSource = comboBox_priorityArray;
            comboBox_zone6_priorityLevel_item5.ItemsSource = comboBox_priorityArray;
            comboBox_zone6_priorityLevel_item6.ItemsSource = comboBox_priorityArray;

            // Zone 7 combo boxes, paired with outX[6] and hidden on ZONEMIX4.
            comboBox_zone7_priorityLevel_item1.ItemsSource = comboBox_priorityArray;
            comboBox_zone7_priorityLevel_item2.ItemsSource = comboBox_priorityArray;
            comboBox_zone7_priorityLevel_item3.ItemsSource = comboBox_priorityArray;
            comboBox_zone7_priorityLevel_item4.ItemsSource = comboBox_priorityArray;
            comboBox_zone7_priorityLevel_item5.ItemsSource = comboBox_priorityArray;
            comboBox_zone7_priorityLevel_item6.ItemsSource = comboBox_priorityArray;

            // Zone 8 combo boxes, paired with outX[7], the highest index into the repository's
            // output array.
            comboBox_zone8_priorityLevel_item1.ItemsSource = comboBox_priorityArray;
            comboBox_zone8_priorityLevel_item2.ItemsSource = comboBox_priorityArray;
            comboBox_zone8_priorityLevel_item3.ItemsSource = comboBox_priorityArray;
            comboBox_zone8_priorityLevel_item4.ItemsSource = comboBox_priorityArray;
            comboBox_zone8_priorityLevel_item5.ItemsSource = comboBox_priorityArray;
            comboBox_zone8_priorityLevel_item6.ItemsSource = comboBox_priorityArray;
        }

        /// <summary>
        /// General update, to be executed via timer and on startup
        /// </summary>
        private void UpdateWindow(object sender, EventArgs e)
        {
            // Refreshes names before styles, and passes nulls because UpdateNamingLabels ignores
            // its arguments. This method serves both as the timer's Tick handler and as a direct
            // call from UpdateFormValues. The direct call gives an immediate refresh instead of
            // waiting up to one second for the first tick.
            UpdateNamingLabels(null, null);
            Helper_UpdatePriorityStatusStyle();
        }

        /// <summary>
        ///  Determines which values to use for form, either using initialisation file or connecting to device
        /// </summary>
        public void UpdateFormValues()
        {
            // Raised before any Value, IsChecked or SelectedIndex assignment. Each of those
            // assignments fires the change handlers, which would otherwise write the partly filled
            // controls back into ActiveRepo, possibly before their own values have been set.
            blockHandlers = true;

            // Runs first so name labels, status styles and the zone visibility for the connected
            // model are in place before the values are loaded.
            UpdateWindow(null, null);
            // Shows or hides the zone 5 to 8 columns before the values are filled.
            Helper_UpdateViewWithZonemixVersion();

            //Upddate controls based on values from repository
            upDown_evac_level.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.properties.level;
            // Attack is shown as stored. The spinner's 1 to 2000 limits set in
            // InitialiseControlValues are already in place at this point.
            upDown_evac_attack.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.properties.attack;
            // Release is shown as stored, subject to the spinner's 10 to 3000 limits.
            upDown_evac_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.properties.release;
            // The paging flag is an integer in the repository, and only exactly 1 checks the
            // toggle. A stored 0, 2 or -1 all leave it unchecked. Because the write-back uses
            // Convert.ToInt16 on IsChecked, any non-1 value becomes 0 the next time the UI is
            // written to the repository.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.enable_paging == 1)
            {
                toggle_evac_paging.IsChecked = true;
            }
            else
            {
                toggle_evac_paging.IsChecked = false;
            }
            // The wall-panel flag follows the same rule: 1 checks the toggle and anything else
            // clears it.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.enable_wallpanels == 1)
            {
                toggle_evac_controlPanel.IsChecked = true;
            }
            else
            {
                toggle_evac_controlPanel.IsChecked = false;
            }

            // The alert mode is loaded exactly like evac, from device_priority.alert.
            upDown_alert_level.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.properties.level;
            upDown_alert_attack.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.properties.attack;
            upDown_alert_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.properties.release;
            // Same integer-to-toggle rule as evac: only 1 means checked.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.enable_paging == 1)
            {
                toggle_alert_paging.IsChecked = true;
            }
            else
            {
                toggle_alert_paging.IsChecked = false;
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.enable_wallpanels == 1)
            {
                toggle_alert_controlPanel.IsChecked = true;
            }
            else
            {
                toggle_alert_controlPanel.IsChecked = false;
            }

            // The intruder mode is loaded exactly like evac and alert, from
            // device_priority.intruder.
            upDown_intruder_level.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.properties.level;
            upDown_intruder_attack.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.properties.attack;
            upDown_intruder_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.properties.release;
            // Same integer-to-toggle rule: only 1 means checked.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.enable_paging == 1)
            {
                toggle_intruder_paging.IsChecked = true;
            }
            else
            {
                toggle_intruder_paging.IsChecked = false;
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.enable_wallpanels == 1)
            {
                toggle_intruder_controlPanel.IsChecked = true;
            }
            else
            {
                toggle_intruder_controlPanel.IsChecked = false;
            }

            // Zone 1 reads outX[0]. Each stored level is used directly as the combo index: a
            // stored 0 selects "1", and a stored 6 selects "Off".
            comboBox_zone1_priorityLevel_item1.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].paging_prioritylevel;
            comboBox_zone1_priorityLevel_item2.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].tones_prioritylevel;
            comboBox_zone1_priorityLevel_item3.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].input1_prioritylevel;
            comboBox_zone1_priorityLevel_item4.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].input2_prioritylevel;
            comboBox_zone1_priorityLevel_item5.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].input6_prioritylevel;
            comboBox_zone1_priorityLevel_item6.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].local_prioritylevel;

            // Zone 2 is filled from outX[1] with the same field-to-item order.
            comboBox_zone2_priorityLevel_item1.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].paging_prioritylevel;
            comboBox_zone2_priorityLevel_item2.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].tones_prioritylevel;
            comboBox_zone2_priorityLevel_item3.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].input1_prioritylevel;
            comboBox_zone2_priorityLevel_item4.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].input2_prioritylevel;
            comboBox_zone2_priorityLevel_item5.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].input6_prioritylevel;
            comboBox_zone2_priorityLevel_item6.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].local_prioritylevel;

            // Zone 3 is filled from outX[2].
            comboBox_zone3_priorityLevel_item1.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].paging_prioritylevel;
            comboBox_zone3_priorityLevel_item2.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].tones_prioritylevel;
            comboBox_zone3_priorityLevel_item3.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].input1_prioritylevel;
            comboBox_zone3_priorityLevel_item4.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].input2_prioritylevel;
            comboBox_zone3_priorityLevel_item5.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].input6_prioritylevel;
            comboBox_zone3_priorityLevel_item6.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].local_prioritylevel;

            // Zone 4 is filled from outX[3].
            comboBox_zone4_priorityLevel_item1.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].paging_prioritylevel;
            comboBox_zone4_priorityLevel_item2.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].tones_prioritylevel;
            comboBox_zone4_priorityLevel_item3.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].input1_prioritylevel;
            comboBox_zone4_priorityLevel_item4.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].input2_prioritylevel;
            comboBox_zone4_priorityLevel_item5.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].input6_prioritylevel;
            comboBox_zone4_priorityLevel_item6.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].local_prioritylevel;

            // Zones 5 to 8 are filled from outX[4] to outX[7] on every model. On ZONEMIX4 these
            // controls are hidden but still hold values, and Helper_WriteAllUIValuesToRepository
            // writes them back unconditionally.
            comboBox_zone5_priorityLevel_item1.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].paging_prioritylevel;
            comboBox_zone5_priorityLevel_item2.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].tones_prioritylevel;
            comboBox_zone5_priorityLevel_item3.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].input1_prioritylevel;
            comboBox_zone5_priorityLevel_item4.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].input2_prioritylevel;
            comboBox_zone5_priorityLevel_item5.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].input6_prioritylevel;
            comboBox_zone5_priorityLevel_item6.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].local_prioritylevel;

            // Zone 6 is filled from outX[5].
            comboBox_zone6_priorityLevel_item1.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].paging_prioritylevel;
            comboBox_zone6_priorityLevel_item2.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].tones_prioritylevel;
            comboBox_zone6_priorityLevel_item3.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].input1_prioritylevel;
            comboBox_zone6_priorityLevel_item4.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].input2_prioritylevel;
            comboBox_zone6_priorityLevel_item5.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].input6_prioritylevel;
            comboBox_zone6_priorityLevel_item6.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].local_prioritylevel;

            // Zone 7 is filled from outX[6].
            comboBox_zone7_priorityLevel_item1.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].paging_prioritylevel;
            comboBox_zone7_priorityLevel_item2.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].tones_prioritylevel;
            comboBox_zone7_priorityLevel_item3.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].input1_prioritylevel;
            comboBox_zone7_priorityLevel_item4.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].input2_prioritylevel;
            comboBox_zone7_priorityLevel_item5.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].input6_prioritylevel;
            comboBox_zone7_priorityLevel_item6.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].local_prioritylevel;

            // Zone 8 is filled from outX[7].
            comboBox_zone8_priorityLevel_item1.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].paging_prioritylevel;
            comboBox_zone8_priorityLevel_item2.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].tones_prioritylevel;
            comboBox_zone8_priorityLevel_item3.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].input1_prioritylevel;
            comboBox_zone8_priorityLevel_item4.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].input2_prioritylevel;
            comboBox_zone8_priorityLevel_item5.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].input6_prioritylevel;
            comboBox_zone8_priorityLevel_item6.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].local_prioritylevel;

            // The main window's read helper is called only when not in offline mode, and only
            // after the controls have been filled. blockHandlers is still true here, so the call
            // cannot trigger the change handlers of this window.
            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                ((MainWindow)Application.Current.MainWindow).Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository();
            }
            // From here on, user edits reach the change handlers, which write to ActiveRepo and
            // run RepoCompare.
            blockHandlers = false;


            // Each toggle is attached to both Checked and Unchecked, so switching in either
            // direction runs the same write-and-compare handler. The handlers are attached after
            // blockHandlers is cleared, so the assignments made above do not reach them.
            toggle_evac_paging.Checked += Toggle_EvacPaging_ValueChanged;
            toggle_evac_paging.Unchecked += Toggle_EvacPaging_ValueChanged;
            toggle_alert_paging.Checked += Toggle_AlertPaging_ValueChange;
            toggle_alert_paging.Unchecked += Toggle_AlertPaging_ValueChange;
            toggle_intruder_paging.Checked += Toggle_IntruderPaging_ValueChange;
            toggle_intruder_paging.Unchecked += Toggle_IntruderPaging_ValueChange;
        }

        /// <summary>
        /// Update naming labels
        /// </summary>
        private void UpdateNamingLabels(object sender, System.EventArgs e)
        {
            //Update naming labels from repository
            textbox_in1.Text = RepoHandler_Get.RepoGet_active_inX_name(0).ToString();
            // The input labels use repository indices 0, 1 and 5, which are shown as in1, in2 and
            // in6. Inputs 3 to 5 have no label here, matching the combo items that cover input1,
            // input2 and input6 only.
            textbox_in2.Text = RepoHandler_Get.RepoGet_active_inX_name(1).ToString();
            textbox_in6.Text = RepoHandler_Get.RepoGet_active_inX_name(5).ToString();

            // The output labels use indices 0 to 7, shown as out1 to out8. The last four are
            // hidden on ZONEMIX4 by Helper_UpdateViewWithZonemixVersion.
            textbox_out1.Text = RepoHandler_Get.RepoGet_active_outX_name(0).ToString();
            textbox_out2.Text = RepoHandler_Get.RepoGet_active_outX_name(1).ToString();
            textbox_out3.Text = RepoHandler_Get.RepoGet_active_outX_name(2).ToString();
            textbox_out4.Text = RepoHandler_Get.RepoGet_active_outX_name(3).ToString();
            textbox_out5.Text = RepoHandler_Get.RepoGet_active_outX_name(4).ToString();
            textbox_out6.Text = RepoHandler_Get.RepoGet_active_outX_name(5).ToString();
            textbox_out7.Text = RepoHandler_Get.RepoGet_active_outX_name(6).ToString();
            textbox_out8.Text = RepoHandler_Get.RepoGet_active_outX_name(7).ToString();

            //Reduce fontsize as number of linebreaks increases due to long names
            textbox_in1.FontSize = 12;
            // The font is reset to 12 before LineCount is tested, so a name that has become
            // shorter regains full size on the next tick. LineCount is measured after the new Text
            // and at size 12: a name wrapping to two lines drops to 10. LineCount is -1 before
            // layout is available, which keeps the size at 12.
            if (textbox_in1.LineCount > 1)
            {
                textbox_in1.FontSize = 10;
            }

            // Same 12-then-10 rule for the in2 label.
            textbox_in2.FontSize = 12;
            if (textbox_in2.LineCount > 1)
            {
                textbox_in2.FontSize = 10;
            }

            // Same rule for the in6 label.
            textbox_in6.FontSize = 12;
            if (textbox_in6.LineCount > 1)
            {
                textbox_in6.FontSize = 10;
            }

            // Same rule for out1. The eight output labels are handled one by one in the same way.
            textbox_out1.FontSize = 12;
            if (textbox_out1.LineCount > 1)
            {
                textbox_out1.FontSize = 10;
            }

            // Same rule for out2.
            textbox_out2.FontSize = 12;
            if (textbox_out2.LineCount > 1)
            {
                textbox_out2.FontSize = 10;
            }

            // Same rule for out3.
            textbox_out3.FontSize = 12;
            if (textbox_out3.LineCount > 1)
            {
                textbox_out3.FontSize = 10;
            }

            // Same rule for out4.
            textbox_out4.FontSize = 12;
            if (textbox_out4.LineCount > 1)
            {
                textbox_out4.FontSize = 10;
            }

            // Same rule for out5. It still runs when the label is hidden on ZONEMIX4.
            textbox_out5.FontSize = 12;
            if (textbox_out5.LineCount > 1)
            {
                textbox_out5.FontSize = 10;
            }

            // Same rule for out6.
            textbox_out6.FontSize = 12;
            if (textbox_out6.LineCount > 1)
            {
                textbox_out6.FontSize = 10;
            }

            // Same rule for out7.
            textbox_out7.FontSize = 12;
            if (textbox_out7.LineCount > 1)
            {
                textbox_out7.FontSize = 10;
            }

            // Same rule for out8.
            textbox_out8.FontSize = 12;
            if (textbox_out8.LineCount > 1)
            {
                textbox_out8.FontSize = 10;
            }
        }
        #region TopBanner buttons handlers

        /// <summary>
        /// Allow window to be dragged around
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException when the left mouse button is not down,
            // for example when the banner is pressed with the right button. The empty catch
            // discards that, so such a press does nothing.
            try
            {
                DragMove();
            }
            catch { }
        }


        /// <summary>
        /// Set colours and styles on UI controls depending on priority status
        /// </summary>
        public void Helper_UpdatePriorityStatusStyle()
        {
            //Base colours(defaulted as mixerpriority slipped colours)
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_EVACUATION] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_EVACUATION] == false)
            {
                // Styles are set in two passes. This first pass restores the default style for
                // every item whose triggered and activated flags are both false. The second pass
                // below handles items whose triggered flag is true. An item that is activated but
                // not triggered is touched by neither pass and keeps whatever style it had from
                // the previous tick.
                label_evac.Style = (Style)this.Resources["LabelPriorityDefaultStyle"];
            }
            // The master override button falls back to the general ButtonStyle rather than a label
            // style when neither of its flags is set.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_MASTEROVERRIDE] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_MASTEROVERRIDE] == false)
            {
                button_launchMasterOverride.Style = (Style)this.Resources["ButtonStyle"];
            }
            // The alert label gets the same default-style reset as evac.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_ALERT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_ALERT] == false)
            {
                label_alert.Style = (Style)this.Resources["LabelPriorityDefaultStyle"];
            }
            // The intruder label gets the same default-style reset as evac.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_INTRUDER] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_INTRUDER] == false)
            {
                label_intruder.Style = (Style)this.Resources["LabelPriorityDefaultStyle"];
            }


            // The per-zone status arrays are indexed by the PriorityStatusEnum value cast to int.
            // In this block, item1 checks STATUS_OUT_PAGINGINPUT, and the next items follow tone,
            // general 1, general 2, general 6 and local mixer. outX[0] is zone 1.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false)
            {
                comboBox_zone1_priorityLevel_item1.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            // Zone 1 tone status resets item2 to the inactive style.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false)
            {
                comboBox_zone1_priorityLevel_item2.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            // Zone 1 general input 1 status resets item3.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false)
            {
                comboBox_zone1_priorityLevel_item3.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            // Zone 1 general input 2 status resets item4.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false)
            {
                comboBox_zone1_priorityLevel_item4.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            // Zone 1 general input 6 status resets item5.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false)
            {
                comboBox_zone1_priorityLevel_item5.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            // Zone 1 local mixer status resets item6.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false)
            {
                comboBox_zone1_priorityLevel_item6.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }


            // Zone 2 uses outX[1] with the same six status indices and item order as zone 1.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false)
            {
                comboBox_zone2_priorityLevel_item1.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false)
            {
                comboBox_zone2_priorityLevel_item2.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false)
            {
                comboBox_zone2_priorityLevel_item3.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false)
            {
                comboBox_zone2_priorityLevel_item4.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false)
            {
                comboBox_zone2_priorityLevel_item5.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false)
            {
                comboBox_zone2_priorityLevel_item6.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }


            // Zone 3 reset pass, using outX[2].
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false)
            {
                comboBox_zone3_priorityLevel_item1.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false)
            {
                comboBox_zone3_priorityLevel_item2.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false)
            {
                comboBox_zone3_priorityLevel_item3.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false)
            {
                comboBox_zone3_priorityLevel_item4.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false)
            {
                comboBox_zone3_priorityLevel_item5.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false)
            {
                comboBox_zone3_priorityLevel_item6.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }


            // Zone 4 reset pass, using outX[3].
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false)
            {
                comboBox_zone4_priorityLevel_item1.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false)
            {
                comboBox_zone4_priorityLevel_item2.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false)
            {
                comboBox_zone4_priorityLevel_item3.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false)
            {
                comboBox_zone4_priorityLevel_item4.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false)
            {
                comboBox_zone4_priorityLevel_item5.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false)
            {
                comboBox_zone4_priorityLevel_item6.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }


            // Zone 5 reset pass, using outX[4]. It runs on every model, including when the zone
            // grid is hidden.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false)
            {
                comboBox_zone5_priorityLevel_item1.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false)
            {
                comboBox_zone5_priorityLevel_item2.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false)
            {
                comboBox_zone5_priorityLevel_item3.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false)
            {
                comboBox_zone5_priorityLevel_item4.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false)
            {
                comboBox_zone5_priorityLevel_item5.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false)
            {
                comboBox_zone5_priorityLevel_item6.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }

            // Zone 6 reset pass, using outX[5].
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false)
            {
                comboBox_zone6_priorityLevel_item1.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false)
            {
                comboBox_zone6_priorityLevel_item2.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false)
            {
                comboBox_zone6_priorityLevel_item3.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false)
            {
                comboBox_zone6_priorityLevel_item4.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false)
            {
                comboBox_zone6_priorityLevel_item5.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false)
            {
                comboBox_zone6_priorityLevel_item6.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }


            // Zone 7 reset pass, using outX[6].
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false)
            {
                comboBox_zone7_priorityLevel_item1.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false)
            {
                comboBox_zone7_priorityLevel_item2.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false)
            {
                comboBox_zone7_priorityLevel_item3.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false)
            {
                comboBox_zone7_priorityLevel_item4.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false)
            {
                comboBox_zone7_priorityLevel_item5.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false)
            {
                comboBox_zone7_priorityLevel_item6.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }

            // Zone 8 reset pass, using outX[7].
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == false)
            {
                comboBox_zone8_priorityLevel_item1.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == false)
            {
                comboBox_zone8_priorityLevel_item2.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == false)
            {
                comboBox_zone8_priorityLevel_item3.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == false)
            {
                comboBox_zone8_priorityLevel_item4.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == false)
            {
                comboBox_zone8_priorityLevel_item5.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false && ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == false)
            {
                comboBox_zone8_priorityLevel_item6.Style = (Style)this.Resources["ComboBoxPriorityInactiveStyle"];
            }




            //If triggered, set style as yellow. If activated, it will use the red border style
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_EVACUATION] == true)
            {
                // Second pass for the mode labels, applied only when triggered is true. Activated
                // then picks between the two styles. Triggered and activated gives
                // LabelPriorityTriggeredAndActiveStyle, while triggered alone gives
                // LabelPriorityTriggeredStyle. Together with the first pass, this yields three
                // visible states per label from the two flags.
                label_evac.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_EVACUATION] == true ? (Style)this.Resources["LabelPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["LabelPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_MASTEROVERRIDE] == true)
            {
                // The master override button uses its own On and Off styles. The On style applies
                // when the override is both triggered and activated; the Off style applies when it
                // is triggered only.
                button_launchMasterOverride.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_MASTEROVERRIDE] == true ? (Style)this.Resources["ButtonMasterOverrideOnStyle"] : (Style)this.Resources["ButtonMasterOverrideOffStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_ALERT] == true)
            {
                // The alert label follows the same triggered and activated choice as evac.
                label_alert.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_ALERT] == true ? (Style)this.Resources["LabelPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["LabelPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_INTRUDER] == true)
            {
                // The intruder label follows the same triggered and activated choice as evac.
                label_intruder.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_PRIORITY_INTRUDER] == true ? (Style)this.Resources["LabelPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["LabelPriorityTriggeredStyle"];
            }




            // Per-zone second pass, following the same triggered-then-activated choice with the
            // combo box styles. For example, zone 1 paging with triggered true and activated false
            // gets ComboBoxPriorityTriggeredStyle. If both flags are true it gets
            // ComboBoxPriorityTriggeredAndActiveStyle.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true)
            {
                comboBox_zone1_priorityLevel_item1.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true)
            {
                comboBox_zone1_priorityLevel_item2.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true)
            {
                comboBox_zone1_priorityLevel_item3.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true)
            {
                comboBox_zone1_priorityLevel_item4.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true)
            {
                comboBox_zone1_priorityLevel_item5.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true)
            {
                comboBox_zone1_priorityLevel_item6.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }


            // Zone 2 second pass, using outX[1].
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true)
            {
                comboBox_zone2_priorityLevel_item1.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true)
            {
                comboBox_zone2_priorityLevel_item2.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true)
            {
                comboBox_zone2_priorityLevel_item3.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true)
            {
                comboBox_zone2_priorityLevel_item4.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true)
            {
                comboBox_zone2_priorityLevel_item5.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true)
            {
                comboBox_zone2_priorityLevel_item6.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }


            // Zone 3 second pass, using outX[2].
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true)
            {
                comboBox_zone3_priorityLevel_item1.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true)
            {
                comboBox_zone3_priorityLevel_item2.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true)
            {
                comboBox_zone3_priorityLevel_item3.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true)
            {
                comboBox_zone3_priorityLevel_item4.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true)
            {
                comboBox_zone3_priorityLevel_item5.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true)
            {
                comboBox_zone3_priorityLevel_item6.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }

            // Zone 4 second pass, using outX[3].
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true)
            {
                comboBox_zone4_priorityLevel_item1.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true)
            {
                comboBox_zone4_priorityLevel_item2.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true)
            {
                comboBox_zone4_priorityLevel_item3.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true)
            {
                comboBox_zone4_priorityLevel_item4.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true)
            {
                comboBox_zone4_priorityLevel_item5.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true)
            {
                comboBox_zone4_priorityLevel_item6.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }

            // Zone 5 second pass, using outX[4].
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true)
            {
                comboBox_zone5_priorityLevel_item1.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true)
            {
                comboBox_zone5_priorityLevel_item2.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true)
            {
                comboBox_zone5_priorityLevel_item3.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true)
            {
                comboBox_zone5_priorityLevel_item4.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true)
            {
                comboBox_zone5_priorityLevel_item5.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true)
            {
                comboBox_zone5_priorityLevel_item6.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }

            // Zone 6 second pass, using outX[5].
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true)
            {
                comboBox_zone6_priorityLevel_item1.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true)
            {
                comboBox_zone6_priorityLevel_item2.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true)
            {
                comboBox_zone6_priorityLevel_item3.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true)
            {
                comboBox_zone6_priorityLevel_item4.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true)
            {
                comboBox_zone6_priorityLevel_item5.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true)
            {
                comboBox_zone6_priorityLevel_item6.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }

            // Zone 7 second pass, using outX[6].
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true)
            {
                comboBox_zone7_priorityLevel_item1.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true)
            {
                comboBox_zone7_priorityLevel_item2.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true)
            {
                comboBox_zone7_priorityLevel_item3.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true)
            {
                comboBox_zone7_priorityLevel_item4.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true)
            {
                comboBox_zone7_priorityLevel_item5.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true)
            {
                comboBox_zone7_priorityLevel_item6.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }

            // Zone 8 second pass, using outX[7]. It is the last of the 48 per-zone style checks.
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true)
            {
                comboBox_zone8_priorityLevel_item1.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_PAGINGINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true)
            {
                comboBox_zone8_priorityLevel_item2.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_TONEINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true)
            {
                comboBox_zone8_priorityLevel_item3.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_1] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true)
            {
                comboBox_zone8_priorityLevel_item4.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_2] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true)
            {
                comboBox_zone8_priorityLevel_item5.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_GENERALINPUT_6] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.triggered[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true)
            {
                comboBox_zone8_priorityLevel_item6.Style = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].status.activated[(int)PriorityRepo.PriorityExtendedRepo.PriorityStatusEnum.STATUS_OUT_LOCALMIXERINPUT] == true ? (Style)this.Resources["ComboBoxPriorityTriggeredAndActiveStyle"] : (Style)this.Resources["ComboBoxPriorityTriggeredStyle"];
            }
        }

        /// <summary>
        /// Close window, if changes were made, ask to save first
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // RepoCompare runs first and updates the warning banner as a side effect. Because of
            // the short-circuit &&, the save prompt appears only when at least one control differs
            // from TempSavedPriorityRepo. Answering Yes saves and answering No skips saving, and
            // in both cases the window then closes.
            if (RepoCompare() && MainWindowHelper.Helper_Popup_ShowPromptMessage("Priority configuration has been changed.\n Do you want to save?", "Attention", PromptPopupWindowButtonEnum.YesNo))
            {
                // Called with null arguments; Button_Save_Click does not use its sender or event
                // args.
                Button_Save_Click(null, null);
            }
            // Reached on every path, so exit never stays open after a failed or declined save.
            this.Close();
        }

        /// <summary>
        /// Reset priority.cfg back to default and read from device, then update forms and repo
        /// </summary>
        private void Button_RestoreDefaults_Click(object sender, RoutedEventArgs e)
        {
            // Restoring requires console commands on the device, so offline mode only shows an
            // alert and leaves the repository and controls unchanged.
            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Please confirm you wish to default the priority configuration back to the factory default.", "Attention", PromptPopupWindowButtonEnum.YesNo))
                { RestorePriorityDefaultRepo(); }
                else
                { this.Close(); }
                UpdateFormValues();
            }
            else
            {
                // Offline branch: no device call is made and the form is not reloaded.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Restoring default values is not available in offline mode.", "Attention", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Force zonemix to generate a new default priority.cfg
        /// </summary>
        public void RestorePriorityDefaultRepo()
        {
            // Each step sends a console command through the main window, and an empty reply string
            // counts as failure. The steps run in order: delete the device's priority file, send
            // "priority config update", download the config, then read it into the repository. The
            // first failure shows an alert and stops the sequence.
            string consoleResult = string.Empty;
            // Stops here if the delete returns nothing, so "priority config update" is never sent
            // after a failed delete.
            if ((consoleResult = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs del_f \"D:\\priority.cfg\"")) == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Deleting priority scheme failed", "Attention", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // Second command; an empty reply ends the method with an alert and no download.
            if ((consoleResult = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("priority config update")) == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to restore default priority scheme", "Attention", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // With the short-circuit &&, the downloaded config is read into the repository only if
            // the download reported success. Either failure takes the same error branch.
            if (((MainWindow)Application.Current.MainWindow).Helper_Priority_DownloadConfigFromDevice() && ((MainWindow)Application.Current.MainWindow).Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository())
            {
                // Reloads every control from the freshly read repository with the handlers
                // blocked, so the reload itself does not mark anything as changed.
                UpdateFormValues();
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Priority scheme has been sucessfully defaulted.", "Success", PromptAlertWindowButtonEnum.OK);
            }
            else
            {
                // Shown when the download or the read-back fails. In that case the controls are
                // not reloaded.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error encountered reading Priority config data from device", "Attention", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Fix for earlier WPF Toolkit that does not update value on spin unless enter is pressed
        /// </summary>
        private void DecimalUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // The toolkit spinner does not commit its value on a spin until Enter is pressed. This
            // handler queues work at Background priority, so it runs after the spin's pending
            // input and render work. Clearing keyboard focus makes the spinner lose focus, which
            // commits the value. Focusing it again returns the caret to the same control.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background,
        new Action(() =>
        {
            Keyboard.ClearFocus();
            (sender as DecimalUpDown).Focus();
        }));
        }

        /// <summary>
        /// Fix for earlier WPF Toolkit that does not update value on spin unless enter is pressed
        /// </summary>
        private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Writes a trace line to the console on each spin, then applies the same focus-cycling
            // step as the decimal variant.
            Console.WriteLine("updown spinned");
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background,
        new Action(() =>
        {
            Keyboard.ClearFocus();
            (sender as DoubleUpDown).Focus();
        }));
        }
        #endregion

        #region Right Banner button handlers
        /// <summary>
        /// Launch Master Override priority window
        /// </summary>
        private void Button_masterOverride_Clicked(object sender, RoutedEventArgs e)
        {
            ((MainWindow)Application.Current.MainWindow).Button_MasterOverride_Clicked(null, null);
        }
        #endregion

        #region Bottom Banner button handlers

        /// <summary>
        /// Launch priority extensions window
        /// </summary>
        public void Button_priorityExtension_Clicked(object sender, RoutedEventArgs e)
        {
            // A new window is created when none exists yet or when the previous one is no longer
            // loaded, which is the case after it has been closed. An open one is only brought to
            // the front, so at most one window per field is live.
            if (priorityExtensionSubWindow == null || !priorityExtensionSubWindow.IsLoaded)
            {
                priorityExtensionSubWindow = new PriorityExtensionWindow();
                priorityExtensionSubWindow.ShowInTaskbar = true;
                // The owner is the application's main window, not this priority window, so the sub
                // window's lifetime and z-order follow the main window.
                priorityExtensionSubWindow.Owner = ((MainWindow)Application.Current.MainWindow);
                // Values are loaded before Show, so the first render already displays repository
                // data.
                priorityExtensionSubWindow.UpdateFormValues();
                priorityExtensionSubWindow.Show();
            }
            else
            {
                // The existing window is activated rather than reloaded, so unsaved edits in it
                // are kept.
                priorityExtensionSubWindow.Activate();
            }
        }

        /// <summary>
        /// Launch priority config window
        /// </summary>
        public void Button_priorityLevels_Clicked(object sender, RoutedEventArgs e)
        {
            // Same create-or-activate rule as the extension window, applied to the configuration
            // window.
            if (priorityConfigurationSubWindow == null || !priorityConfigurationSubWindow.IsLoaded)
            {
                priorityConfigurationSubWindow = new PriorityConfigurationWindow();
                priorityConfigurationSubWindow.ShowInTaskbar = true;
                // As with the extension window, the application's main window is the owner.
                priorityConfigurationSubWindow.Owner = ((MainWindow)Application.Current.MainWindow);
                // The configuration values are filled before the window is shown.
                priorityConfigurationSubWindow.UpdateFormValues();
                priorityConfigurationSubWindow.Show();
            }
            else
            {
                // The existing configuration window is activated without reloading its values.
                priorityConfigurationSubWindow.Activate();
            }
        }
        #endregion

        #region Value Changed Handlers

        /// <summary>
        /// Apply changes to device, generate file, check compare and close sub windows
        /// </summary>
        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            //Update values in repository
            Helper_WriteAllUIValuesToRepository();

            // OfType scans every open window of the application, so all PriorityExtensionWindow
            // instances close, not only the one held in priorityExtensionSubWindow. The UI values
            // have already been written to the repository just above; any sub-window values are
            // handled by the unshown helpers.
            foreach (PriorityExtensionWindow tmpWindow in Application.Current.Windows.OfType<PriorityExtensionWindow>())
            { tmpWindow.Close(); }

            // Every open PriorityConfigurationWindow is closed in the same way.
            foreach (PriorityConfigurationWindow tmpWindow in Application.Current.Windows.OfType<PriorityConfigurationWindow>())
            { tmpWindow.Close(); }

            ((MainWindow)Application.Current.MainWindow).Helper_Priority_GenerateConfigFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName());

            // Offline, the configuration file is only generated locally and the warning is hidden
            // directly, without running RepoCompare.
            if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                priority_changed_warning.Visibility = Visibility.Hidden;
            }
            else
            {
                //Send new priority state to device and read back to confirm data is written to device
                if (((MainWindow)Application.Current.MainWindow).Helper_Priority_SendConfigToDevice())
                {
                    ((MainWindow)Application.Current.MainWindow).Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository();
                    // Re-runs the comparison after the send and read-back to refresh the warning
                    // banner. The returned bool is not used here.
                    RepoCompare();
                    // The console reply is kept only to test for emptiness; as elsewhere, an empty
                    // reply means the update command failed.
                    string consoleResult = string.Empty;
                    // "priority config update" is sent only after the send to the device has
                    // succeeded. Its result selects between the failure alert and the success
                    // alert.
                    if ((consoleResult = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("priority config update")) == string.Empty)
                    { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update firmware's priority configuration. Please try again.", "Attention", PromptAlertWindowButtonEnum.OK); }
                    else
                    { MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully update priority configuration.", "Successful", PromptAlertWindowButtonEnum.OK); }
                }
                else
                { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update priority configuration.", "Error", PromptAlertWindowButtonEnum.OK); }
            }
        }

        /// <summary>
        /// Write to repository any values that have been updated
        /// </summary>
        public void Helper_WriteAllUIValuesToRepository()
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.properties.level = (float)upDown_evac_level.Value;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.properties.attack = (int)upDown_evac_attack.Value;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.properties.release = (int)upDown_evac_release.Value;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.enable_paging = Convert.ToInt16(toggle_evac_paging.IsChecked);
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.enable_wallpanels = Convert.ToInt16(toggle_evac_controlPanel.IsChecked);

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.properties.level = (float)upDown_alert_level.Value;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.properties.attack = (int)upDown_alert_attack.Value;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.properties.release = (int)upDown_alert_release.Value;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.enable_paging = Convert.ToInt16(toggle_alert_paging.IsChecked);
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.enable_wallpanels = Convert.ToInt16(toggle_alert_controlPanel.IsChecked);

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.properties.level = (float)upDown_intruder_level.Value;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.properties.attack = (int)upDown_intruder_attack.Value;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.properties.release = (int)upDown_intruder_release.Value;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.enable_paging = Convert.ToInt16(toggle_intruder_paging.IsChecked);
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.enable_wallpanels = Convert.ToInt16(toggle_intruder_controlPanel.IsChecked);

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].paging_prioritylevel = comboBox_zone1_priorityLevel_item1.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].tones_prioritylevel = comboBox_zone1_priorityLevel_item2.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].input1_prioritylevel = comboBox_zone1_priorityLevel_item3.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].input2_prioritylevel = comboBox_zone1_priorityLevel_item4.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].input6_prioritylevel = comboBox_zone1_priorityLevel_item5.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[0].local_prioritylevel = comboBox_zone1_priorityLevel_item6.SelectedIndex;

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].paging_prioritylevel = comboBox_zone2_priorityLevel_item1.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].tones_prioritylevel = comboBox_zone2_priorityLevel_item2.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].input1_prioritylevel = comboBox_zone2_priorityLevel_item3.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].input2_prioritylevel = comboBox_zone2_priorityLevel_item4.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].input6_prioritylevel = comboBox_zone2_priorityLevel_item5.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[1].local_prioritylevel = comboBox_zone2_priorityLevel_item6.SelectedIndex;

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].paging_prioritylevel = comboBox_zone3_priorityLevel_item1.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].tones_prioritylevel = comboBox_zone3_priorityLevel_item2.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].input1_prioritylevel = comboBox_zone3_priorityLevel_item3.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].input2_prioritylevel = comboBox_zone3_priorityLevel_item4.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].input6_prioritylevel = comboBox_zone3_priorityLevel_item5.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[2].local_prioritylevel = comboBox_zone3_priorityLevel_item6.SelectedIndex;

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].paging_prioritylevel = comboBox_zone4_priorityLevel_item1.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].tones_prioritylevel = comboBox_zone4_priorityLevel_item2.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].input1_prioritylevel = comboBox_zone4_priorityLevel_item3.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].input2_prioritylevel = comboBox_zone4_priorityLevel_item4.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].input6_prioritylevel = comboBox_zone4_priorityLevel_item5.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[3].local_prioritylevel = comboBox_zone4_priorityLevel_item6.SelectedIndex;

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].paging_prioritylevel = comboBox_zone5_priorityLevel_item1.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].tones_prioritylevel = comboBox_zone5_priorityLevel_item2.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].input1_prioritylevel = comboBox_zone5_priorityLevel_item3.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].input2_prioritylevel = comboBox_zone5_priorityLevel_item4.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].input6_prioritylevel = comboBox_zone5_priorityLevel_item5.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[4].local_prioritylevel = comboBox_zone5_priorityLevel_item6.SelectedIndex;

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].paging_prioritylevel = comboBox_zone6_priorityLevel_item1.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].tones_prioritylevel = comboBox_zone6_priorityLevel_item2.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].input1_prioritylevel = comboBox_zone6_priorityLevel_item3.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].input2_prioritylevel = comboBox_zone6_priorityLevel_item4.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].input6_prioritylevel = comboBox_zone6_priorityLevel_item5.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[5].local_prioritylevel = comboBox_zone6_priorityLevel_item6.SelectedIndex;

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].paging_prioritylevel = comboBox_zone7_priorityLevel_item1.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].tones_prioritylevel = comboBox_zone7_priorityLevel_item2.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].input1_prioritylevel = comboBox_zone7_priorityLevel_item3.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].input2_prioritylevel = comboBox_zone7_priorityLevel_item4.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].input6_prioritylevel = comboBox_zone7_priorityLevel_item5.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[6].local_prioritylevel = comboBox_zone7_priorityLevel_item6.SelectedIndex;

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].paging_prioritylevel = comboBox_zone8_priorityLevel_item1.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].tones_prioritylevel = comboBox_zone8_priorityLevel_item2.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].input1_prioritylevel = comboBox_zone8_priorityLevel_item3.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].input2_prioritylevel = comboBox_zone8_priorityLevel_item4.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].input6_prioritylevel = comboBox_zone8_priorityLevel_item5.SelectedIndex;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[7].local_prioritylevel = comboBox_zone8_priorityLevel_item6.SelectedIndex;
        }

        /// <summary>
        /// Compare repo values with values in temp saved repo for any setting changed
        /// </summary>
        public bool RepoCompare()
        {
            // Every comparison is ORed into compareResult without short-circuiting, so all checks
            // run and any single difference makes the result true. The controls are compared
            // against TempSavedPriorityRepo, not ActiveRepo, so edits already written to
            // ActiveRepo by the handlers still count as unsaved.
            bool compareResult = false;
            // The spinner Value is cast to float and compared exactly with the stored float. For
            // example, a stored -6 and a spinner showing -6.0 are equal.
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.evacuate.properties.level != (float)upDown_evac_level.Value) ? true : false);
            // Attack is compared after an int cast, so a spinner value of 100.4 matches a stored
            // 100.
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.evacuate.properties.attack != (int)upDown_evac_attack.Value) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.evacuate.properties.release != (int)upDown_evac_release.Value) ? true : false);
            // Convert.ToInt16 on the nullable IsChecked gives 1 for true and 0 for false or null.
            // A stored flag of 2 therefore always reads as changed, whatever the toggle shows.
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.evacuate.enable_paging != Convert.ToInt16(toggle_evac_paging.IsChecked)) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.evacuate.enable_wallpanels != Convert.ToInt16(toggle_evac_controlPanel.IsChecked)) ? true : false);

            // The alert mode is compared with the same five checks as evac.
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.alert.properties.level != (float)upDown_alert_level.Value) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.alert.properties.attack != (int)upDown_alert_attack.Value) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.alert.properties.release != (int)upDown_alert_release.Value) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.alert.enable_paging != Convert.ToInt16(toggle_alert_paging.IsChecked)) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.alert.enable_wallpanels != Convert.ToInt16(toggle_alert_controlPanel.IsChecked)) ? true : false);

            // The intruder mode is compared with the same five checks.
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.intruder.properties.level != (float)upDown_intruder_level.Value) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.intruder.properties.attack != (int)upDown_intruder_attack.Value) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.intruder.properties.release != (int)upDown_intruder_release.Value) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.intruder.enable_paging != Convert.ToInt16(toggle_intruder_paging.IsChecked)) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.intruder.enable_wallpanels != Convert.ToInt16(toggle_intruder_controlPanel.IsChecked)) ? true : false);

            // The stored level is compared directly with SelectedIndex, the same number
            // UpdateFormValues put into the box. A box left with no selection has index -1 and
            // differs from any stored level from 0 to 6.
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[0].paging_prioritylevel != (int)comboBox_zone1_priorityLevel_item1.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[0].tones_prioritylevel != (int)comboBox_zone1_priorityLevel_item2.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[0].input1_prioritylevel != (int)comboBox_zone1_priorityLevel_item3.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[0].input2_prioritylevel != (int)comboBox_zone1_priorityLevel_item4.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[0].input6_prioritylevel != (int)comboBox_zone1_priorityLevel_item5.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[0].local_prioritylevel != (int)comboBox_zone1_priorityLevel_item6.SelectedIndex) ? true : false);

            // Zone 2 checks, against outX[1].
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[1].paging_prioritylevel != (int)comboBox_zone2_priorityLevel_item1.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[1].tones_prioritylevel != (int)comboBox_zone2_priorityLevel_item2.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[1].input1_prioritylevel != (int)comboBox_zone2_priorityLevel_item3.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[1].input2_prioritylevel != (int)comboBox_zone2_priorityLevel_item4.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[1].input6_prioritylevel != (int)comboBox_zone2_priorityLevel_item5.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[1].local_prioritylevel != (int)comboBox_zone2_priorityLevel_item6.SelectedIndex) ? true : false);

            // Zone 3 checks, against outX[2].
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[2].paging_prioritylevel != (int)comboBox_zone3_priorityLevel_item1.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[2].tones_prioritylevel != (int)comboBox_zone3_priorityLevel_item2.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[2].input1_prioritylevel != (int)comboBox_zone3_priorityLevel_item3.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[2].input2_prioritylevel != (int)comboBox_zone3_priorityLevel_item4.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[2].input6_prioritylevel != (int)comboBox_zone3_priorityLevel_item5.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[2].local_prioritylevel != (int)comboBox_zone3_priorityLevel_item6.SelectedIndex) ? true : false);

            // Zone 4 checks, against outX[3]; zones 1 to 4 are compared on every model.
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[3].paging_prioritylevel != (int)comboBox_zone4_priorityLevel_item1.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[3].tones_prioritylevel != (int)comboBox_zone4_priorityLevel_item2.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[3].input1_prioritylevel != (int)comboBox_zone4_priorityLevel_item3.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[3].input2_prioritylevel != (int)comboBox_zone4_priorityLevel_item4.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[3].input6_prioritylevel != (int)comboBox_zone4_priorityLevel_item5.SelectedIndex) ? true : false);
            compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[3].local_prioritylevel != (int)comboBox_zone4_priorityLevel_item6.SelectedIndex) ? true : false);

            // Zones 5 to 8 are compared only when the model is ZONEMIX8. On any other model,
            // differences in those hidden combo boxes never raise the warning, even though the
            // boxes are still written to the repository.
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
            {
                // Zone 5 checks, against outX[4].
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[4].paging_prioritylevel != (int)comboBox_zone5_priorityLevel_item1.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[4].tones_prioritylevel != (int)comboBox_zone5_priorityLevel_item2.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[4].input1_prioritylevel != (int)comboBox_zone5_priorityLevel_item3.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[4].input2_prioritylevel != (int)comboBox_zone5_priorityLevel_item4.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[4].input6_prioritylevel != (int)comboBox_zone5_priorityLevel_item5.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[4].local_prioritylevel != (int)comboBox_zone5_priorityLevel_item6.SelectedIndex) ? true : false);

                // Zone 6 checks, against outX[5].
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[5].paging_prioritylevel != (int)comboBox_zone6_priorityLevel_item1.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[5].tones_prioritylevel != (int)comboBox_zone6_priorityLevel_item2.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[5].input1_prioritylevel != (int)comboBox_zone6_priorityLevel_item3.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[5].input2_prioritylevel != (int)comboBox_zone6_priorityLevel_item4.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[5].input6_prioritylevel != (int)comboBox_zone6_priorityLevel_item5.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[5].local_prioritylevel != (int)comboBox_zone6_priorityLevel_item6.SelectedIndex) ? true : false);

                // Zone 7 checks, against outX[6].
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[6].paging_prioritylevel != (int)comboBox_zone7_priorityLevel_item1.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[6].tones_prioritylevel != (int)comboBox_zone7_priorityLevel_item2.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[6].input1_prioritylevel != (int)comboBox_zone7_priorityLevel_item3.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[6].input2_prioritylevel != (int)comboBox_zone7_priorityLevel_item4.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[6].input6_prioritylevel != (int)comboBox_zone7_priorityLevel_item5.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[6].local_prioritylevel != (int)comboBox_zone7_priorityLevel_item6.SelectedIndex) ? true : false);

                // Zone 8 checks, against outX[7].
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[7].paging_prioritylevel != (int)comboBox_zone8_priorityLevel_item1.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[7].tones_prioritylevel != (int)comboBox_zone8_priorityLevel_item2.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[7].input1_prioritylevel != (int)comboBox_zone8_priorityLevel_item3.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[7].input2_prioritylevel != (int)comboBox_zone8_priorityLevel_item4.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[7].input6_prioritylevel != (int)comboBox_zone8_priorityLevel_item5.SelectedIndex) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.outX[7].local_prioritylevel != (int)comboBox_zone8_priorityLevel_item6.SelectedIndex) ? true : false);
            }
            //Check priority configuration subwindow values
            if (priorityConfigurationSubWindow != null)
            {
                // Configuration window values are compared only when
                // priorityConfigurationSubWindow is set. Depth and threshold values are cast to
                // float before comparison, while release and attack values are compared in their
                // own types.
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.paging_properties.release != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_paging_release.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.paging_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_paging_depth.Value) ? true : false);

                // The scheduler, bell, chime and GPI blocks each compare only release and duck
                // depth.
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.scheduler_properties.release != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_scheduler_release.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.scheduler_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_scheduler_depth.Value) ? true : false);

                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.bell_properties.release != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_bell_release.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.bell_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_bell_depth.Value) ? true : false);

                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.chime_properties.release != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_chime_release.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.chime_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_chime_depth.Value) ? true : false);

                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.gpi_properties.release != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_gpi_release.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.gpi_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_gpi_depth.Value) ? true : false);

                // Input 1 compares four values: release, depth, threshold and attack.
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input1_properties.release != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in1_release.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input1_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in1_depth.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input1_properties.threshold != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in1_threshold.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input1_properties.attack != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in1_attack.Value) ? true : false);

                // Input 2 compares the same four values as input 1.
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input2_properties.release != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in2_release.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input2_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in2_depth.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input2_properties.threshold != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in2_threshold.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input2_properties.attack != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in2_attack.Value) ? true : false);

                // Inputs 3, 4 and 5 compare duck depth only; they have no release, threshold or
                // attack checks.
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input3_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in3_depth.Value) ? true : false);

                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input4_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in4_depth.Value) ? true : false);

                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input5_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in5_depth.Value) ? true : false);

                // Input 6 compares the full four values, like inputs 1 and 2.
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input6_properties.release != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in6_release.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input6_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in6_depth.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input6_properties.threshold != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in6_threshold.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.input6_properties.attack != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_in6_attack.Value) ? true : false);

                // The local input compares the full four values as well.
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.local_properties.release != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_local_release.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.local_properties.duckdepth != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_local_depth.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.local_properties.threshold != (float)((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_local_threshold.Value) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.config.local_properties.attack != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityConfigurationSubWindow.upDown_local_attack.Value) ? true : false);
            }

            //Check priority extension subwindow values
            if (priorityExtensionSubWindow != null)
            {
                // Extension priority levels are positions of buttons inside the sub window's stack
                // panel sp, as returned by IndexOf. For example, with the bell button dragged to
                // the top, IndexOf gives 0, which differs from a saved bell level of 2. A button
                // that is not a child of sp gives -1.
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.tones.scheduler_prioritylevel != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityExtensionSubWindow.sp.Children.IndexOf(priorityExtensionSubWindow.button_schedulerMessage)) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.tones.bell_prioritylevel != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityExtensionSubWindow.sp.Children.IndexOf(priorityExtensionSubWindow.button_bell)) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.tones.chime_prioritylevel != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityExtensionSubWindow.sp.Children.IndexOf(priorityExtensionSubWindow.button_chime)) ? true : false);
                compareResult |= ((((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.tones.gpi_prioritylevel != ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.priorityExtensionSubWindow.sp.Children.IndexOf(priorityExtensionSubWindow.button_GPI)) ? true : false);
            }
            // The warning banner's visibility mirrors the result on every call, so it is cleared
            // again as soon as the controls match the saved repository.
            if (compareResult)
            {
                priority_changed_warning.Visibility = Visibility.Visible;
            }
            else
            {
                priority_changed_warning.Visibility = Visibility.Hidden;
            }
            // Callers use this both for the unsaved-changes prompt on exit and, ignoring the
            // result, to refresh the banner.
            return compareResult;
        }

        /// <summary>
        /// Hide any controls associated with control channels not present
        /// </summary>
        public void Helper_UpdateViewWithZonemixVersion()
        {
            // Only ZONEMIX4 hides output labels 5 to 8 and their zone grids. Every other model
            // value shows them. Hidden still reserves layout space, so the remaining columns keep
            // their positions.
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4)
            {
                textbox_out5.Visibility = Visibility.Hidden;
                textbox_out6.Visibility = Visibility.Hidden;
                textbox_out7.Visibility = Visibility.Hidden;
                textbox_out8.Visibility = Visibility.Hidden;

                grid_zone5.Visibility = Visibility.Hidden;
                grid_zone6.Visibility = Visibility.Hidden;
                grid_zone7.Visibility = Visibility.Hidden;
                grid_zone8.Visibility = Visibility.Hidden;
            }
            else
            {
                textbox_out5.Visibility = Visibility.Visible;
                textbox_out6.Visibility = Visibility.Visible;
                textbox_out7.Visibility = Visibility.Visible;
                textbox_out8.Visibility = Visibility.Visible;

                grid_zone5.Visibility = Visibility.Visible;
                grid_zone6.Visibility = Visibility.Visible;
                grid_zone7.Visibility = Visibility.Visible;
                grid_zone8.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Write changed values to repository and check for unsaved changes
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns while UpdateFormValues is filling controls, since setting SelectedIndex
            // there raises this same event.
            if (blockHandlers)
                return;
            // The whole UI is written back, not just the changed box, so ActiveRepo always mirrors
            // every control after any edit.
            Helper_WriteAllUIValuesToRepository();
            // Unlike the spinner and toggle handlers, this one calls the main window's read helper
            // only when not in offline mode.
            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                ((MainWindow)Application.Current.MainWindow).Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository();
            }
            // Refreshes the unsaved-changes banner after each selection change.
            RepoCompare();
        }

        /// <summary>
        /// Write changed values to repository and check for unsaved changes
        /// </summary>
        private void priorityConfig_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Same guard as the combo handler, blocking spinner events raised during form loading.
            if (blockHandlers)
                return;
            // Writes every control back to ActiveRepo, then calls the read helper unconditionally
            // before comparing.
            Helper_WriteAllUIValuesToRepository();
            ((MainWindow)Application.Current.MainWindow).Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository();
            // Updates the banner to reflect the new spinner value.
            RepoCompare();
        }

        /// <summary>
        /// Write changed values to repository and check for unsaved changes
        /// </summary>
        private void Toggle_EvacPaging_ValueChanged(object sender, RoutedEventArgs e)
        {
            // Attached in UpdateFormValues to both Checked and Unchecked of the evac paging
            // toggle. The guard mirrors the other handlers.
            if (blockHandlers)
                return;
            // The same write, read and compare sequence as the spinner handler.
            Helper_WriteAllUIValuesToRepository();
            ((MainWindow)Application.Current.MainWindow).Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository();
            RepoCompare();
        }

        /// <summary>
        /// Write changed values to repository and check for unsaved changes
        /// </summary>
        private void Toggle_AlertPaging_ValueChange(object sender, RoutedEventArgs e)
        {
            // Alert paging toggle handler, attached to both Checked and Unchecked.
            if (blockHandlers)
                return;
            // The same write, read and compare sequence.
            Helper_WriteAllUIValuesToRepository();
            ((MainWindow)Application.Current.MainWindow).Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository();
            RepoCompare();
        }

        /// <summary>
        /// Write changed values to repository and check for unsaved changes
        /// </summary>
        private void Toggle_IntruderPaging_ValueChange(object sender, RoutedEventArgs e)
        {
            // Intruder paging toggle handler, attached to both Checked and Unchecked.
            if (blockHandlers)
                return;
            // The same write, read and compare sequence.
            Helper_WriteAllUIValuesToRepository();
            ((MainWindow)Application.Current.MainWindow).Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository();
            RepoCompare();
        }

        #endregion

        #region Code For Grid Stack Panel Drag Drop

        /// <summary>
        /// Hook up functions for drag-drop functionality
        /// </summary>
        private void sp_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Preview events tunnel, so the panel sees the press before the child does.
            StackPanel tmpStackpanel = sender as StackPanel;
            // A press on the panel's own background, where the source is the panel itself, never
            // arms a drag. Only presses whose source is another element record the start point.
            if (e.Source != tmpStackpanel)
            {
                // Arms dragging; sp_PreviewMouseMove only acts while this flag is set.
                _isDown = true;
                _startPoint = e.GetPosition(tmpStackpanel);
            }
        }

        /// <summary>
        /// Button release ends the gesture whether or not a drag started. Mouse capture is released
        /// only when a drag source was recorded.
        /// </summary>
        private void sp_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isDown = false;
            _isDragging = false;
            if (_realDragSource != null)
                _realDragSource.ReleaseMouseCapture();
        }

        /// <summary>
        /// Runs on every pointer move over the panel, but does nothing unless a press was recorded.
        /// </summary>
        private void sp_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            StackPanel tmpStackpanel = sender as StackPanel;
            if (_isDown)
            {
                // A drag starts once the pointer has moved more than the system minimum distance
                // on either axis and no drag is already running. For example, with a 4-unit
                // threshold, moving 3 horizontally and 5 vertically starts it.
                if (_isDragging == false &&
                    ((Math.Abs(e.GetPosition(tmpStackpanel).X - _startPoint.X) >
                      SystemParameters.MinimumHorizontalDragDistance) ||
                     (Math.Abs(e.GetPosition(tmpStackpanel).Y - _startPoint.Y) >
                      SystemParameters.MinimumVerticalDragDistance)))
                {
                    // Set before DoDragDrop, so moves raised while the drag runs cannot start a
                    // second drag.
                    _isDragging = true;
                    // The pressed element becomes the element to move, and it captures the mouse
                    // until button-up or drop.
                    _realDragSource = e.Source as UIElement;
                    _realDragSource.CaptureMouse();
                    // DoDragDrop does not return until the drop completes or is cancelled. The
                    // pressed element is packed under the "UIElement" format, which sp_DragEnter
                    // and sp_Drop test for, and only a Move effect is offered.
                    DragDrop.DoDragDrop(_dummyDragSource, new DataObject("UIElement", e.Source, true),
                        DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Accepts the drag only when it carries the "UIElement" format, so other dragged data is
        /// not offered the Move effect here.
        /// </summary>
        private void sp_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("UIElement"))
                e.Effects = DragDropEffects.Move;
        }

        /// <summary>
        /// The element under the pointer, e.Source, sets the new position. Its index is found
        /// first, then the dragged element is removed and re-inserted there. For example, with
        /// children [A,B,C,D], dropping A onto C gives index 2; removing A leaves [B,C,D], and
        /// inserting at 2 gives [B,C,A,D].
        /// </summary>
        private void sp_Drop(object sender, DragEventArgs e)
        {
            StackPanel tmpStackpanel = sender as StackPanel;
            if (e.Data.GetDataPresent("UIElement"))
            {
                // Only a direct child of the panel matches. A drop on the panel itself, or on an
                // element that is not a child, leaves the position at -1.
                var itemContainer = e.Source as UIElement;
                // Stays at -1 when no child matches, which skips the reordering.
                int droppingPosition = -1;
                int tmpIndex = 0;
                // A linear scan by Equals gives the same index that Children.IndexOf would return.
                foreach (UIElement tmpUIElement in tmpStackpanel.Children)
                {
                    if (tmpUIElement.Equals(itemContainer))
                    {
                        droppingPosition = tmpIndex;
                        break;
                    }
                    tmpIndex++;
                }
                // The index is taken before removal. Dropping onto the same element it started
                // from removes it and puts it back in its original place.
                if (droppingPosition != -1)
                {
                    // Removing first is required, because a UIElement cannot sit in the collection
                    // twice.
                    tmpStackpanel.Children.Remove(_realDragSource);
                    tmpStackpanel.Children.Insert(droppingPosition, _realDragSource);
                }

                // Clears the drag state so the next press starts a new gesture. Mouse capture is
                // then released from the moved element.
                _isDown = false;
                _isDragging = false;
                _realDragSource.ReleaseMouseCapture();
            }
        }
        #endregion
    }
}
