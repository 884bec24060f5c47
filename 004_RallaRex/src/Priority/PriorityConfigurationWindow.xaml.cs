/*
 * Lets the user edit the priority settings in the main window's active repository: release, depth,
 * threshold and attack for paging, scheduler, bell, chime, GPI, six inputs and local. The
 * constructor sets the limits of every up-down control, starts a one-second timer that refreshes
 * the input name labels, and sizes the window from the main window. UpdateFormValues loads the
 * repository into the controls while blockHandlers is set. After that, every value change copies
 * the whole form back through Helper_WriteAllUIValuesToRepository and then calls RepoCompare. The
 * exit button and WindowClosingCallback also copy the form back. Two static helpers walk up the
 * element tree to find an ancestor of a given type.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NLog;
using RallaRex;
using RallaRex.Repository;


namespace RallaRex.Priority
{
    /// <summary>
    /// Interaction logic for PriorityConfigurationWindow.xaml
    /// </summary>
    public partial class PriorityConfigurationWindow : Window
    {


        /// <summary>
        /// Limits for the four attack controls (in1, in2, in6, local): whole steps from 100 to
        /// 10000, default 100, shown with "F0" so no decimals appear. InitialiseControlValues reads
        /// these fields only once, from the constructor, so changing them later has no effect
        /// unless that method runs again.
        /// </summary>
        public int upDown_attack_Min = 100;
        public int upDown_attack_Max = 10000;
        public int upDown_attack_Default = 100;
        public int upDown_attack_Increment = 1;
        public string upDown_attack_FormatString = "F0";
        public string upDown_attack_ControlTooltipString = "Period the signal must exceed the threshold level to action";

        /// <summary>
        /// Limits for the nine release controls: 100 to 25000 in steps of 1, default 1000, shown
        /// with no decimals. A value typed below 100 is outside the range these controls are given.
        /// </summary>
        public int upDown_release_Min = 100;
        public int upDown_release_Max = 25000;
        public int upDown_release_Default = 1000;
        public int upDown_release_Increment = 1;
        public string upDown_release_FormatString = "F0";
        public string upDown_release_ControlTooltipString = "How long after the signal drops below the threshold level before the priority turns off";

        /// <summary>
        /// Limits for the four threshold controls: -96 to 0, default -30. "F1" shows one decimal
        /// place, so the default appears as -30.0, and Helper_WriteAllUIValuesToRepository stores
        /// that fraction as a float.
        /// </summary>
        public int upDown_threshold_Min = -96;
        public int upDown_threshold_Max = 0;
        public int upDown_threshold_Default = -30;
        public int upDown_threshold_Increment = 1;
        public string upDown_threshold_FormatString = "F1";
        public string upDown_threshold_ControlTooltipString = "Input level above which the trigger actions";

        /// <summary>
        /// Limits for the twelve depth controls, covering every source including in3 to in5: -96 to
        /// 0, default 0, shown with one decimal place. Zero is the top of the range, so the default
        /// is the largest value a depth can take.
        /// </summary>
        public int upDown_depth_Min = -96;
        public int upDown_depth_Max = 0;
        public int upDown_depth_Default = 0;
        public int upDown_depth_Increment = 1;
        public string upDown_depth_FormatString = "F1";
        public string upDown_depth_ControlTooltipString = "The relative volume reduction to non-priority channels during priority action";



        /// <summary>
        /// Fires on the UI thread, so UpdateNamingLabels can set TextBox properties directly.
        /// WindowClosingCallback stops it.
        /// </summary>
        System.Windows.Threading.DispatcherTimer updateStatusTimer;

        /// <summary>
        /// Starts true, so value changes raised while the constructor sets up the controls are
        /// ignored. It stays true until the first UpdateFormValues has finished. Until then, edits
        /// reach the repository only through the exit button or WindowClosingCallback.
        /// </summary>
        bool blockHandlers = true;

        public PriorityConfigurationWindow()
        {
            // The named up-down controls exist only after InitializeComponent, so it must run
            // before InitialiseControlValues touches them.
            InitializeComponent();

            this.InitialiseControlValues();

            // The labels are refreshed every second rather than on an event. A name changed
            // elsewhere shows up here within about a second.
            updateStatusTimer = new System.Windows.Threading.DispatcherTimer();
            updateStatusTimer.Interval = TimeSpan.FromSeconds(1.0);
            updateStatusTimer.Tick += this.UpdateNamingLabels;
            updateStatusTimer.Start();

            // Sizes the window in proportion to the main window. For example, a main window of
            // 1024 × 832 gives 500 × 600, and one of 2048 × 1664 gives 1000 × 1200. The cast
            // assumes Application.Current.MainWindow is a MainWindow.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 500.0 / 1024.0;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 600.0 / 832.0;

        }

        /// <summary>
        /// Saves the form when the window closes. Its (object, EventArgs) signature lets it be
        /// attached to a window closing or closed event.
        /// </summary>
        public void WindowClosingCallback(object sender, EventArgs e)
        {
            // An enabled DispatcherTimer stays registered with the dispatcher. Without Stop it
            // would keep ticking after the window closes, and it would keep this window reachable.
            updateStatusTimer.Stop();
            // Clicking exit also writes before Close, so closing that way writes the form twice.
            // Because the null fallback keeps stored values, the second write changes nothing.
            this.Helper_WriteAllUIValuesToRepository();


        }

        /// <summary>
        /// Gives each up-down control its range, step, default, display format and tooltip from the
        /// matching field group. Each block repeats the same six assignments, and the set of
        /// controls matches those that UpdateFormValues and Helper_WriteAllUIValuesToRepository
        /// read and write. Only the sources that have a control get configured here: attack and
        /// threshold exist for in1, in2, in6 and local only.
        /// </summary>
        public void InitialiseControlValues()
        {

            // attacks
            this.upDown_in1_attack.Minimum = this.upDown_attack_Min;
            // Minimum and Maximum are set before any value is loaded from the repository, so the
            // ranges are already in place when UpdateFormValues assigns the stored values.
            this.upDown_in1_attack.Maximum = this.upDown_attack_Max;
            this.upDown_in1_attack.DefaultValue = this.upDown_attack_Default;
            this.upDown_in1_attack.Increment = this.upDown_attack_Increment;
            this.upDown_in1_attack.FormatString = this.upDown_attack_FormatString;
            this.upDown_in1_attack.ToolTip = this.upDown_attack_ControlTooltipString;

            this.upDown_in2_attack.Minimum = this.upDown_attack_Min;
            this.upDown_in2_attack.Maximum = this.upDown_attack_Max;
            this.upDown_in2_attack.DefaultValue = this.upDown_attack_Default;
            this.upDown_in2_attack.Increment = this.upDown_attack_Increment;
            this.upDown_in2_attack.FormatString = this.upDown_attack_FormatString;
            this.upDown_in2_attack.ToolTip = this.upDown_attack_ControlTooltipString;

            this.upDown_in6_attack.Minimum = this.upDown_attack_Min;
            this.upDown_in6_attack.Maximum = this.upDown_attack_Max;
            this.upDown_in6_attack.DefaultValue = this.upDown_attack_Default;
            this.upDown_in6_attack.Increment = this.upDown_attack_Increment;
            this.upDown_in6_attack.FormatString = this.upDown_attack_FormatString;
            this.upDown_in6_attack.ToolTip = this.upDown_attack_ControlTooltipString;

            this.upDown_local_attack.Minimum = this.upDown_attack_Min;
            this.upDown_local_attack.Maximum = this.upDown_attack_Max;
            this.upDown_local_attack.DefaultValue = this.upDown_attack_Default;
            this.upDown_local_attack.Increment = this.upDown_attack_Increment;
            this.upDown_local_attack.FormatString = this.upDown_attack_FormatString;
            this.upDown_local_attack.ToolTip = this.upDown_attack_ControlTooltipString;

            // releases
            this.upDown_paging_release.Minimum = this.upDown_release_Min;
            // Release covers paging, scheduler, bell, chime and GPI as well as in1, in2, in6 and
            // local. There is no release control for in3 to in5.
            this.upDown_paging_release.Maximum = this.upDown_release_Max;
            this.upDown_paging_release.DefaultValue = this.upDown_release_Default;
            this.upDown_paging_release.Increment = this.upDown_release_Increment;
            this.upDown_paging_release.FormatString = this.upDown_release_FormatString;
            this.upDown_paging_release.ToolTip = this.upDown_release_ControlTooltipString;

            this.upDown_scheduler_release.Minimum = this.upDown_release_Min;
            this.upDown_scheduler_release.Maximum = this.upDown_release_Max;
            this.upDown_scheduler_release.DefaultValue = this.upDown_release_Default;
            this.upDown_scheduler_release.Increment = this.upDown_release_Increment;
            this.upDown_scheduler_release.FormatString = this.upDown_release_FormatString;
            this.upDown_scheduler_release.ToolTip = this.upDown_release_ControlTooltipString;

            this.upDown_bell_release.Minimum = this.upDown_release_Min;
            this.upDown_bell_release.Maximum = this.upDown_release_Max;
            this.upDown_bell_release.DefaultValue = this.upDown_release_Default;
            this.upDown_bell_release.Increment = this.upDown_release_Increment;
            this.upDown_bell_release.FormatString = this.upDown_release_FormatString;
            this.upDown_bell_release.ToolTip = this.upDown_release_ControlTooltipString;

            this.upDown_chime_release.Minimum = this.upDown_release_Min;
            this.upDown_chime_release.Maximum = this.upDown_release_Max;
            this.upDown_chime_release.DefaultValue = this.upDown_release_Default;
            this.upDown_chime_release.Increment = this.upDown_release_Increment;
            this.upDown_chime_release.FormatString = this.upDown_release_FormatString;
            this.upDown_chime_release.ToolTip = this.upDown_release_ControlTooltipString;

            this.upDown_gpi_release.Minimum = this.upDown_release_Min;
            this.upDown_gpi_release.Maximum = this.upDown_release_Max;
            this.upDown_gpi_release.DefaultValue = this.upDown_release_Default;
            this.upDown_gpi_release.Increment = this.upDown_release_Increment;
            this.upDown_gpi_release.FormatString = this.upDown_release_FormatString;
            this.upDown_gpi_release.ToolTip = this.upDown_release_ControlTooltipString;

            this.upDown_in1_release.Minimum = this.upDown_release_Min;
            this.upDown_in1_release.Maximum = this.upDown_release_Max;
            this.upDown_in1_release.DefaultValue = this.upDown_release_Default;
            this.upDown_in1_release.Increment = this.upDown_release_Increment;
            this.upDown_in1_release.FormatString = this.upDown_release_FormatString;
            this.upDown_in1_release.ToolTip = this.upDown_release_ControlTooltipString;

            this.upDown_in2_release.Minimum = this.upDown_release_Min;
            this.upDown_in2_release.Maximum = this.upDown_release_Max;
            this.upDown_in2_release.DefaultValue = this.upDown_release_Default;
            this.upDown_in2_release.Increment = this.upDown_release_Increment;
            this.upDown_in2_release.FormatString = this.upDown_release_FormatString;
            this.upDown_in2_release.ToolTip = this.upDown_release_ControlTooltipString;

            this.upDown_in6_release.Minimum = this.upDown_release_Min;
            this.upDown_in6_release.Maximum = this.upDown_release_Max;
            this.upDown_in6_release.DefaultValue = this.upDown_release_Default;
            this.upDown_in6_release.Increment = this.upDown_release_Increment;
            this.upDown_in6_release.FormatString = this.upDown_release_FormatString;
            this.upDown_in6_release.ToolTip = this.upDown_release_ControlTooltipString;

            this.upDown_local_release.Minimum = this.upDown_release_Min;
            this.upDown_local_release.Maximum = this.upDown_release_Max;
            this.upDown_local_release.DefaultValue = this.upDown_release_Default;
            this.upDown_local_release.Increment = this.upDown_release_Increment;
            this.upDown_local_release.FormatString = this.upDown_release_FormatString;
            this.upDown_local_release.ToolTip = this.upDown_release_ControlTooltipString;

            // depths
            this.upDown_paging_depth.Minimum = this.upDown_depth_Min;
            // Depth is the only setting shown for every source, which is why this group has twelve
            // blocks, including in3, in4 and in5.
            this.upDown_paging_depth.Maximum = this.upDown_depth_Max;
            this.upDown_paging_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_paging_depth.Increment = this.upDown_depth_Increment;
            this.upDown_paging_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_paging_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            this.upDown_scheduler_depth.Minimum = this.upDown_depth_Min;
            this.upDown_scheduler_depth.Maximum = this.upDown_depth_Max;
            this.upDown_scheduler_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_scheduler_depth.Increment = this.upDown_depth_Increment;
            this.upDown_scheduler_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_scheduler_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            this.upDown_bell_depth.Minimum = this.upDown_depth_Min;
            this.upDown_bell_depth.Maximum = this.upDown_depth_Max;
            this.upDown_bell_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_bell_depth.Increment = this.upDown_depth_Increment;
            this.upDown_bell_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_bell_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            this.upDown_chime_depth.Minimum = this.upDown_depth_Min;
            this.upDown_chime_depth.Maximum = this.upDown_depth_Max;
            this.upDown_chime_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_chime_depth.Increment = this.upDown_depth_Increment;
            this.upDown_chime_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_chime_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            this.upDown_gpi_depth.Minimum = this.upDown_depth_Min;
            this.upDown_gpi_depth.Maximum = this.upDown_depth_Max;
            this.upDown_gpi_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_gpi_depth.Increment = this.upDown_depth_Increment;
            this.upDown_gpi_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_gpi_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            this.upDown_in1_depth.Minimum = this.upDown_depth_Min;
            this.upDown_in1_depth.Maximum = this.upDown_depth_Max;
            this.upDown_in1_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_in1_depth.Increment = this.upDown_depth_Increment;
            this.upDown_in1_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_in1_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            this.upDown_in2_depth.Minimum = this.upDown_depth_Min;
            this.upDown_in2_depth.Maximum = this.upDown_depth_Max;
            this.upDown_in2_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_in2_depth.Increment = this.upDown_depth_Increment;
            this.upDown_in2_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_in2_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            this.upDown_in3_depth.Minimum = this.upDown_depth_Min;
            this.upDown_in3_depth.Maximum = this.upDown_depth_Max;
            this.upDown_in3_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_in3_depth.Increment = this.upDown_depth_Increment;
            this.upDown_in3_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_in3_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            this.upDown_in4_depth.Minimum = this.upDown_depth_Min;
            this.upDown_in4_depth.Maximum = this.upDown_depth_Max;
            this.upDown_in4_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_in4_depth.Increment = this.upDown_depth_Increment;
            this.upDown_in4_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_in4_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            this.upDown_in5_depth.Minimum = this.upDown_depth_Min;
            this.upDown_in5_depth.Maximum = this.upDown_depth_Max;
            this.upDown_in5_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_in5_depth.Increment = this.upDown_depth_Increment;
            this.upDown_in5_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_in5_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            this.upDown_in6_depth.Minimum = this.upDown_depth_Min;
            this.upDown_in6_depth.Maximum = this.upDown_depth_Max;
            this.upDown_in6_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_in6_depth.Increment = this.upDown_depth_Increment;
            this.upDown_in6_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_in6_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            this.upDown_local_depth.Minimum = this.upDown_depth_Min;
            this.upDown_local_depth.Maximum = this.upDown_depth_Max;
            this.upDown_local_depth.DefaultValue = this.upDown_depth_Default;
            this.upDown_local_depth.Increment = this.upDown_depth_Increment;
            this.upDown_local_depth.FormatString = this.upDown_depth_FormatString;
            this.upDown_local_depth.ToolTip = this.upDown_depth_ControlTooltipString;

            // thresholds
            this.upDown_in1_threshold.Minimum = this.upDown_threshold_Min;
            // Threshold limits are identical to depth limits (-96 to 0), but the default differs:
            // -30 here against 0 for depth.
            this.upDown_in1_threshold.Maximum = this.upDown_threshold_Max;
            this.upDown_in1_threshold.DefaultValue = this.upDown_threshold_Default;
            this.upDown_in1_threshold.Increment = this.upDown_threshold_Increment;
            this.upDown_in1_threshold.FormatString = this.upDown_threshold_FormatString;
            this.upDown_in1_threshold.ToolTip = this.upDown_threshold_ControlTooltipString;

            this.upDown_in2_threshold.Minimum = this.upDown_threshold_Min;
            this.upDown_in2_threshold.Maximum = this.upDown_threshold_Max;
            this.upDown_in2_threshold.DefaultValue = this.upDown_threshold_Default;
            this.upDown_in2_threshold.Increment = this.upDown_threshold_Increment;
            this.upDown_in2_threshold.FormatString = this.upDown_threshold_FormatString;
            this.upDown_in2_threshold.ToolTip = this.upDown_threshold_ControlTooltipString;

            this.upDown_in6_threshold.Minimum = this.upDown_threshold_Min;
            this.upDown_in6_threshold.Maximum = this.upDown_threshold_Max;
            this.upDown_in6_threshold.DefaultValue = this.upDown_threshold_Default;
            this.upDown_in6_threshold.Increment = this.upDown_threshold_Increment;
            this.upDown_in6_threshold.FormatString = this.upDown_threshold_FormatString;
            this.upDown_in6_threshold.ToolTip = this.upDown_threshold_ControlTooltipString;

            this.upDown_local_threshold.Minimum = this.upDown_threshold_Min;
            this.upDown_local_threshold.Maximum = this.upDown_threshold_Max;
            this.upDown_local_threshold.DefaultValue = this.upDown_threshold_Default;
            this.upDown_local_threshold.Increment = this.upDown_threshold_Increment;
            this.upDown_local_threshold.FormatString = this.upDown_threshold_FormatString;
            this.upDown_local_threshold.ToolTip = this.upDown_threshold_ControlTooltipString;

        }

        /// <summary>
        /// Copies ActiveRepo.device_priority.config into the same 29 controls that
        /// Helper_WriteAllUIValuesToRepository reads. A load followed by a save therefore puts back
        /// the same ints and floats, because int to double and float to double both convert back
        /// exactly.
        /// </summary>
        public void UpdateFormValues()
        {
            // Each assignment below can raise ValueChanged. Without this flag,
            // priorityConfig_Changed would write the whole half-loaded form back after the first
            // control changed. The controls not yet loaded would then overwrite their repository
            // fields with whatever they showed before.
            this.blockHandlers = true;

            // Release is stored as an int and depth as a float. For example, a stored release of
            // 1000 and depth of -12.5 show as "1000" and "-12.5".
            this.upDown_paging_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.paging_properties.release;
            this.upDown_paging_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.paging_properties.duckdepth;

            this.upDown_scheduler_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.scheduler_properties.release;
            this.upDown_scheduler_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.scheduler_properties.duckdepth;

            this.upDown_bell_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.bell_properties.release;
            this.upDown_bell_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.bell_properties.duckdepth;

            this.upDown_chime_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.chime_properties.release;
            this.upDown_chime_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.chime_properties.duckdepth;

            this.upDown_gpi_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.gpi_properties.release;
            this.upDown_gpi_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.gpi_properties.duckdepth;

            this.upDown_in1_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input1_properties.release;
            this.upDown_in1_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input1_properties.duckdepth;
            this.upDown_in1_threshold.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input1_properties.threshold;
            this.upDown_in1_attack.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input1_properties.attack;

            this.upDown_in2_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input2_properties.release;
            this.upDown_in2_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input2_properties.duckdepth;
            this.upDown_in2_threshold.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input2_properties.threshold;
            this.upDown_in2_attack.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input2_properties.attack;

            // Inputs 3 to 5 have only a depth setting in this window, so only duckdepth is loaded
            // for them.
            this.upDown_in3_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input3_properties.duckdepth;
            this.upDown_in4_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input4_properties.duckdepth;
            this.upDown_in5_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input5_properties.duckdepth;

            this.upDown_in6_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input6_properties.release;
            this.upDown_in6_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input6_properties.duckdepth;
            this.upDown_in6_threshold.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input6_properties.threshold;
            this.upDown_in6_attack.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input6_properties.attack;

            this.upDown_local_release.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.local_properties.release;
            this.upDown_local_depth.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.local_properties.duckdepth;
            this.upDown_local_threshold.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.local_properties.threshold;
            this.upDown_local_attack.Value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.local_properties.attack;


            // Cleared only after every control holds its stored value. From here on, each user
            // edit goes through priorityConfig_Changed.
            this.blockHandlers = false;
        }

        /// <summary>
        /// Called from timer tick event, does a periodic update of button states etc.
        /// </summary>
        private void UpdateNamingLabels(object sender, EventArgs e)
        {

            // updates rchannel name labels to reflect names set by user
            this.textbox_in1.Text = RepoHandler_Get.RepoGet_active_inX_name(0).ToString();
            // The name index is zero-based: index 0 fills textbox_in1, and index 5 fills
            // textbox_in6.
            this.textbox_in2.Text = RepoHandler_Get.RepoGet_active_inX_name(1).ToString();
            this.textbox_in3.Text = RepoHandler_Get.RepoGet_active_inX_name(2).ToString();
            this.textbox_in4.Text = RepoHandler_Get.RepoGet_active_inX_name(3).ToString();
            this.textbox_in5.Text = RepoHandler_Get.RepoGet_active_inX_name(4).ToString();
            this.textbox_in6.Text = RepoHandler_Get.RepoGet_active_inX_name(5).ToString();

            // Resetting to 12 on every tick lets a name that has been shortened go back to the
            // larger size. Only text that wraps onto more than one line is dropped to 10.
            this.textbox_in1.FontSize = 12;
            if (this.textbox_in1.LineCount > 1)
                this.textbox_in1.FontSize = 10;

            this.textbox_in2.FontSize = 12;
            if (this.textbox_in2.LineCount > 1)
                this.textbox_in2.FontSize = 10;

            this.textbox_in3.FontSize = 12;
            if (this.textbox_in3.LineCount > 1)
                this.textbox_in3.FontSize = 10;

            this.textbox_in4.FontSize = 12;
            if (this.textbox_in4.LineCount > 1)
                this.textbox_in4.FontSize = 10;

            this.textbox_in5.FontSize = 12;
            if (this.textbox_in5.LineCount > 1)
                this.textbox_in5.FontSize = 10;

            this.textbox_in6.FontSize = 12;
            if (this.textbox_in6.LineCount > 1)
                this.textbox_in6.FontSize = 10;

        }

        /// <summary>
        /// Lets the window be dragged by its top banner.
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws InvalidOperationException when the left mouse button is not
                // down, for example on a right-button press over the banner. The empty catch
                // discards that so the click does nothing.
                DragMove();
            }
            catch { }
        }

        /// <summary>
        /// Writes the form before closing so the latest values are in the repository even if no
        /// ValueChanged handler wrote them.
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // The write must come before Close, because after Close the window and its controls
            // are being torn down.
            this.Helper_WriteAllUIValuesToRepository();
            this.Close();
        }

        /// <summary>
        /// Provides for a quick change of focus and focus back to sender to trigger value to update
        /// </summary>
        private void DecimalUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            // Background priority runs the focus change only after the dispatcher has handled
            // higher-priority work, including the spin itself. The control has therefore already
            // applied the step when focus moves.
            Application.Current.Dispatcher.BeginInvoke(
      System.Windows.Threading.DispatcherPriority.Background,
      new System.Action(() =>
      {
          // Losing keyboard focus makes the control commit its text into Value. Focus then returns
          // to the same control so the user can keep spinning or typing in it.
          System.Windows.Input.Keyboard.ClearFocus();
          (sender as Xceed.Wpf.Toolkit.DecimalUpDown).Focus();

      }
          )
                  );
        }

        /// <summary>
        /// Provides for a quick change of focus and focus back to sender to trigger value to update
        /// </summary>
        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            // Writes a trace line to the console on every spin of a DoubleUpDown. The
            // DecimalUpDown handler has no such line.
            Console.WriteLine("updown spinned");
            // Same deferred clear-and-refocus as the DecimalUpDown handler, cast to DoubleUpDown
            // instead.
            Application.Current.Dispatcher.BeginInvoke(
      System.Windows.Threading.DispatcherPriority.Background,
      new System.Action(() =>
      {
          System.Windows.Input.Keyboard.ClearFocus();
          (sender as Xceed.Wpf.Toolkit.DoubleUpDown).Focus();

      }
          )
                  );
        }

        /// <summary>
        /// This copies every control into the active configuration, including controls the user did
        /// not touch. Each Value is a nullable double, so a cleared (null) control keeps the value
        /// already stored. The (int) casts truncate toward zero, so a release typed as
        /// 150.9 is stored as 150. Depth and threshold keep their decimal places as float.
        /// </summary>
        public void Helper_WriteAllUIValuesToRepository()
        {
            // A ref local points at the stored config itself, so every assignment below changes
            // the repository in place. If config's type is a struct, a plain var would hold a copy
            // and these writes would be lost.
            ref var config = ref ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config;

            // Release example: a Value of 2500 stores 2500. A Value of null falls back to the
            // current release, so the field is written back unchanged.
            config.paging_properties.release = (int)(this.upDown_paging_release.Value ?? config.paging_properties.release);
            config.paging_properties.duckdepth = (float)(this.upDown_paging_depth.Value ?? config.paging_properties.duckdepth);

            config.scheduler_properties.release = (int)(this.upDown_scheduler_release.Value ?? config.scheduler_properties.release);
            config.scheduler_properties.duckdepth = (float)(this.upDown_scheduler_depth.Value ?? config.scheduler_properties.duckdepth);

            config.bell_properties.release = (int)(this.upDown_bell_release.Value ?? config.bell_properties.release);
            config.bell_properties.duckdepth = (float)(this.upDown_bell_depth.Value ?? config.bell_properties.duckdepth);

            config.chime_properties.release = (int)(this.upDown_chime_release.Value ?? config.chime_properties.release);
            config.chime_properties.duckdepth = (float)(this.upDown_chime_depth.Value ?? config.chime_properties.duckdepth);

            config.gpi_properties.release = (int)(this.upDown_gpi_release.Value ?? config.gpi_properties.release);
            config.gpi_properties.duckdepth = (float)(this.upDown_gpi_depth.Value ?? config.gpi_properties.duckdepth);

            // Input 1 has all four settings. Threshold goes to a float, so -30.0 is stored as
            // -30f, while attack is truncated to an int like release.
            config.input1_properties.release = (int)(this.upDown_in1_release.Value ?? config.input1_properties.release);
            config.input1_properties.duckdepth = (float)(this.upDown_in1_depth.Value ?? config.input1_properties.duckdepth);
            config.input1_properties.threshold = (float)(this.upDown_in1_threshold.Value ?? config.input1_properties.threshold);
            config.input1_properties.attack = (int)(this.upDown_in1_attack.Value ?? config.input1_properties.attack);

            config.input2_properties.release = (int)(this.upDown_in2_release.Value ?? config.input2_properties.release);
            config.input2_properties.duckdepth = (float)(this.upDown_in2_depth.Value ?? config.input2_properties.duckdepth);
            config.input2_properties.threshold = (float)(this.upDown_in2_threshold.Value ?? config.input2_properties.threshold);
            config.input2_properties.attack = (int)(this.upDown_in2_attack.Value ?? config.input2_properties.attack);

            // Inputs 3 to 5 have only depth here, mirroring UpdateFormValues.
            config.input3_properties.duckdepth = (float)(this.upDown_in3_depth.Value ?? config.input3_properties.duckdepth);

            config.input4_properties.duckdepth = (float)(this.upDown_in4_depth.Value ?? config.input4_properties.duckdepth);

            config.input5_properties.duckdepth = (float)(this.upDown_in5_depth.Value ?? config.input5_properties.duckdepth);

            config.input6_properties.release = (int)(this.upDown_in6_release.Value ?? config.input6_properties.release);
            config.input6_properties.duckdepth = (float)(this.upDown_in6_depth.Value ?? config.input6_properties.duckdepth);
            config.input6_properties.threshold = (float)(this.upDown_in6_threshold.Value ?? config.input6_properties.threshold);
            config.input6_properties.attack = (int)(this.upDown_in6_attack.Value ?? config.input6_properties.attack);

            config.local_properties.release = (int)(this.upDown_local_release.Value ?? config.local_properties.release);
            config.local_properties.duckdepth = (float)(this.upDown_local_depth.Value ?? config.local_properties.duckdepth);
            config.local_properties.threshold = (float)(this.upDown_local_threshold.Value ?? config.local_properties.threshold);
            config.local_properties.attack = (int)(this.upDown_local_attack.Value ?? config.local_properties.attack);



        }

        /// <summary>
        /// Returns the nearest ancestor of type T, starting from child's parent, so child itself is
        /// never returned even if it is a T. For example, for a TextBox inside a Grid inside a
        /// Window, TryFindParent&lt;Window&gt; checks the Grid, does not match, recurses and
        /// returns the Window.
        /// </summary>
        public static T TryFindParent<T>(DependencyObject child)
where T : DependencyObject
        {
            DependencyObject parentObject = GetParentObject(child);

            // Reaching the top of the tree with no match ends the search with null.
            if (parentObject == null) return null;

            // The `as` cast yields null for any other type, so the check below decides between
            // returning and climbing further.
            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                // Recursion depth equals the number of levels between child and the match or the
                // root.
                return TryFindParent<T>(parentObject);
            }
        }

        // For pages that use the navigation model, we need to test if page is ContentPage
        // otherwise it will crash.
        public static DependencyObject GetParentObject(DependencyObject child)
        {
            // A null child gives null, so TryFindParent ends its search cleanly on a null start.
            if (child == null) return null;
            // A ContentElement is not a Visual, and VisualTreeHelper.GetParent throws for
            // non-visual elements, so content elements take this separate branch.
            ContentElement contentElement = child as ContentElement;

            if (contentElement != null)
            {
                // ContentOperations.GetParent returns the content parent if one is set. If it is
                // null, the logical parent is tried next.
                DependencyObject parent = ContentOperations.GetParent(contentElement);
                if (parent != null) return parent;

                // Only a FrameworkContentElement has a logical Parent. A plain ContentElement with
                // no content parent gives null.
                FrameworkContentElement fce = contentElement as FrameworkContentElement;
                return fce != null ? fce.Parent : null;
            }

            // Any other element is treated as a visual, and its visual-tree parent is returned.
            return VisualTreeHelper.GetParent(child);
        }


        /// <summary>
        /// Every ValueChanged in the grid lands here. Each change writes the whole form, not just
        /// the changed field, so an empty control keeps the value already stored.
        /// </summary>
        private void priorityConfig_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

            // While UpdateFormValues is loading, or before it has first run, changes are ignored
            // so stored values are not overwritten.
            if (this.blockHandlers)
                return;

            // The write happens before RepoCompare is called, so anything RepoCompare reads from
            // ActiveRepo already includes this edit.
            this.Helper_WriteAllUIValuesToRepository();
            ((MainWindow)Application.Current.MainWindow).PrioritySubWindow.RepoCompare();
        }
    }



}
