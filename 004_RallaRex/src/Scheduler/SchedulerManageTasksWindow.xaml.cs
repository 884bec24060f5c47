/*
 * Edits the scheduler's tasks, task groups and day groups, which live in the main window's
 * SchedulerRepo. The constructor binds the list views to those repository collections and fills
 * the combo boxes from the fixed arrays below. It also sizes the window relative to the main
 * window and starts a one-second timer that calls UpdateWindow. Exit copies the change flags to
 * SchedulerHelper, runs the form and view checks, and closes only when task groups and day groups
 * pass. Closing rebuilds the task list repository, stops the timer and brings the scheduler
 * sub-window forward.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using RallaRex.Properties;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// Interaction logic for SchedulerManageTasksWindow.xaml
    /// </summary>
    public partial class SchedulerManageTasksWindow : Window
    {
        // Global Variables
        private string[] task_groupcolor = { "Blue", "Green", "Orange", "Purple", "Red", "Yellow" };
        /// <summary>
        /// Bound to comboBox_taskAction with index 0 selected, so the action shown first is "Adjust
        /// Volume Level"; a selected index points into this array.
        /// </summary>
        private string[] task_actionList = {
            "Adjust Volume Level", "Mute/Unmute", "Tones",
            "Messages", "Recall Global Presets", "General Purpose Output (GPO) Pin"
        };
        private string[] GPO_Mode = { "Constant High", "Constant Low", "Toggle", "Pulse" };
        /// <summary>
        /// Bound to comboBox_ToneSelect, which starts at index 0.
        /// </summary>
        private string[] task_toneList = {
            "EVACUATE", "ALERT", "INTRUDER", "CHIME", "BELL"
        };

        /// <summary>
        /// Cast once while fields are initialised, before the constructor body runs, and throws if
        /// the application's main window is not a MainWindow.
        /// </summary>
        private MainWindow MainWindowRef = ((MainWindow)Application.Current.MainWindow);

        /// <summary>
        /// DispatcherTimer ticks on the UI thread, so its handler can touch controls directly;
        /// WindowClosingCallback stops it.
        /// </summary>
        private DispatcherTimer updateStatusTimer;

        private FileStorageWindow fsWindow = null;

        // Global Variables
        private int REPOSITORY_DISENGAGE_CALLBACK_TIMEOUT_SECOND = 2;

        // Global Variables - Change Detected Dot
        public bool taskGroup_HasChangedFlag = false;
        public bool dayGroup_HasChangedFlag = false;
        public bool taskList_HasChangedFlag = false;

        private int taskGroup_TaskGroup_PreviousSelectedIndex = 0;
        private int taskGroup_TaskList_PreviousSelectedIndex = 0;
        private int dayGroup_DayGroup_PreviousSelectedIndex = 0;
        private int dayGroup_TaskList_PreviousSelectedIndex = 0;

        private int taskUpdater_Counter = 0;
        private int taskGroupUpdater_Counter = 0;
        private int dayGroupUpdater_Counter = 0;
        private bool updaterFlag_CalendarAppointment_Task = false;
        private bool updaterFlag_CalendarAppointment_TaskGroup = false;
        private bool updaterFlag_CalendarAppointment_DayGroup = false;

        private int tabControl_OverridesTabIndex = 0;

        private string TASK_MESSAGE_PLAY_RANDOM_KEYWORD = @"A:\random\*.wav";

        public bool bypassFlag_CheckOnMessageFileSelection = false;

        public SchedulerManageTasksWindow()
        {
            InitializeComponent();

            // Window properties
            this.ShowInTaskbar = true;
            // An owned window stays above its owner and is minimised and closed along with it.
            this.Owner = Application.Current.MainWindow;

            updateStatusTimer = new DispatcherTimer();
            updateStatusTimer.Interval = TimeSpan.FromSeconds(1);
            // The handler runs once per second from construction until the timer is stopped on
            // closing.
            updateStatusTimer.Tick += new EventHandler(UpdateWindow);

            updateStatusTimer.Start();

            comboBox_taskAction.ItemsSource = task_actionList;
            comboBox_taskAction.SelectedIndex = 0;

            comboBox_ToneSelect.ItemsSource = task_toneList;
            comboBox_ToneSelect.SelectedIndex = 0;

            listView_TaskList.ItemsSource = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task;
            // Select the first row when the collection has items; otherwise use -1, meaning no
            // selection.
            listView_TaskList.SelectedIndex = (listView_TaskList.Items.Count > 0) ? 0 : -1;

            listView_TaskGroup_GroupList.ItemsSource = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup;
            listView_TaskGroup_GroupList.SelectedIndex = (listView_TaskGroup_GroupList.Items.Count > 0) ? 0 : -1;
            listView_TaskGroup_GroupList.DisplayMemberPath = "TaskGroup_Name";

            // The group's task list is bound only when a group is selected, because indexing
            // TaskGroup with -1 would throw; with no groups the view keeps no source.
            if(listView_TaskGroup_GroupList.SelectedIndex > -1)
            {
                // Shows the tasks of the group selected above, which is the first group at
                // construction.
                listView_TaskGroup_TaskList.ItemsSource = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks;
                listView_TaskGroup_TaskList.SelectedIndex = (((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[listView_TaskGroup_GroupList.SelectedIndex].Tasks.Count > 0) ? 0 : -1;
                listView_TaskGroup_TaskList.DisplayMemberPath = "Task_Name";
            }

            listView_DayGroup_GroupList.ItemsSource = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup;
            listView_DayGroup_GroupList.SelectedIndex = (listView_DayGroup_GroupList.Items.Count > 0) ? 0 : -1;
            listView_DayGroup_GroupList.DisplayMemberPath = "DayGroup_Name";

            if (listView_DayGroup_GroupList.SelectedIndex > -1)
            {
                // Same pattern as the task groups, but here the tasks are listed by their
                // Common_Name.
                listView_DayGroup_TaskList.ItemsSource = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks;
                listView_DayGroup_TaskList.SelectedIndex = (((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup[listView_DayGroup_GroupList.SelectedIndex].Tasks.Count > 0) ? 0 : -1;
                listView_DayGroup_TaskList.DisplayMemberPath = "Common_Name";
            }

            // Colour picker changes are routed to this window's handler through a callback
            // property rather than a routed event.
            combobox_ColourPicker.SelectedColorChangedCallback = ComboBox_ColourPicker_SelectionChanged;

            // Scales by the ratios 1000/1024 and 650/832 in double arithmetic. For example, a 2048
            // by 1664 main window gives a 2000 by 1300 window.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 1000 / 1024;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 650 / 832;

            // In scheduler mode the GPO configuration button is Hidden, not Collapsed, so it keeps
            // its layout space and the other controls do not move.
            if (VersionControl.VersionControl_IsAppSchedulerMode())
            {
                button_OpenGPOConfiguration.Visibility = Visibility.Hidden;
            }
            else
            {
                button_OpenGPOConfiguration.Visibility = Visibility.Visible;
            }
        }

        private void WindowClosingCallback(object sender, EventArgs e)
        {
            // Runs before the timer stops and before the sub-window is activated, so the
            // repository is rebuilt whatever way the window is closed.
            Helper_TaskList_ReconstructRepository();

            updateStatusTimer.Stop();
            ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.Activate();
        }

        /// <summary>
        /// Four-zone mode hides the output 5 to 8 selectors in the volume, mute, tone and message
        /// panels. Hidden keeps their space, so outputs 1 to 4 stay where they are.
        /// </summary>
        private void Helper_SetUIToZoneMix4Mode()
        {
            // Adjust Volume
            button_AdjustVolume_Selector_Out5.Visibility = Visibility.Hidden;
            button_AdjustVolume_Selector_Out6.Visibility = Visibility.Hidden;
            button_AdjustVolume_Selector_Out7.Visibility = Visibility.Hidden;
            button_AdjustVolume_Selector_Out8.Visibility = Visibility.Hidden;

            // Mute Unmute
            button_MuteUnmute_Selector_Out5.Visibility = Visibility.Hidden;
            button_MuteUnmute_Selector_Out6.Visibility = Visibility.Hidden;
            button_MuteUnmute_Selector_Out7.Visibility = Visibility.Hidden;
            button_MuteUnmute_Selector_Out8.Visibility = Visibility.Hidden;

            // Tones
            button_Tones_Selector_Out5.Visibility = Visibility.Hidden;
            button_Tones_Selector_Out6.Visibility = Visibility.Hidden;
            button_Tones_Selector_Out7.Visibility = Visibility.Hidden;
            button_Tones_Selector_Out8.Visibility = Visibility.Hidden;

            // Messages
            button_Messages_Selector_Out5.Visibility = Visibility.Hidden;
            button_Messages_Selector_Out6.Visibility = Visibility.Hidden;
            button_Messages_Selector_Out7.Visibility = Visibility.Hidden;
            button_Messages_Selector_Out8.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Reverses Helper_SetUIToZoneMix4Mode by making the same sixteen selectors visible again.
        /// </summary>
        private void Helper_SetUIToZoneMix8Mode()
        {
            // Adjust Volume
            button_AdjustVolume_Selector_Out5.Visibility = Visibility.Visible;
            button_AdjustVolume_Selector_Out6.Visibility = Visibility.Visible;
            button_AdjustVolume_Selector_Out7.Visibility = Visibility.Visible;
            button_AdjustVolume_Selector_Out8.Visibility = Visibility.Visible;

            // Mute Unmute
            button_MuteUnmute_Selector_Out5.Visibility = Visibility.Visible;
            button_MuteUnmute_Selector_Out6.Visibility = Visibility.Visible;
            button_MuteUnmute_Selector_Out7.Visibility = Visibility.Visible;
            button_MuteUnmute_Selector_Out8.Visibility = Visibility.Visible;

            // Tones
            button_Tones_Selector_Out5.Visibility = Visibility.Visible;
            button_Tones_Selector_Out6.Visibility = Visibility.Visible;
            button_Tones_Selector_Out7.Visibility = Visibility.Visible;
            button_Tones_Selector_Out8.Visibility = Visibility.Visible;

            // Messages
            button_Messages_Selector_Out5.Visibility = Visibility.Visible;
            button_Messages_Selector_Out6.Visibility = Visibility.Visible;
            button_Messages_Selector_Out7.Visibility = Visibility.Visible;
            button_Messages_Selector_Out8.Visibility = Visibility.Visible;
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // The flags are copied before any check, so SchedulerHelper holds the current values
            // even when Exit returns early.
            SchedulerHelper.taskList_HasChangedFlag = taskList_HasChangedFlag;
            SchedulerHelper.taskGroup_HasChangedFlag = taskGroup_HasChangedFlag;
            SchedulerHelper.dayGroup_HasChangedFlag = dayGroup_HasChangedFlag;

            // verify forms
            if (!Helper_TaskList_VerifyForm() ||
                !Helper_TaskGroup_VerifyForm() ||
                !Helper_DayGroup_VerifyForm())
                return;

            // verify current view
            if (!Helper_TaskList_CanIProceedToAnotherView())
                return;

            // save tasks
            if (Helper_CheckIfTaskGroupAndDayGroupAreValid())
            {
                // The scheduler sub-window refreshes its form values before this window closes.
                // Any earlier failed check leaves the window open with nothing refreshed.
                MainWindowRef.SchedulerSubWindow.UpdateFormValues();
                Close();
            }
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException when the left mouse button is not the one
            // pressed, for example on a right click. The empty catch makes those clicks do
            // nothing.
            try
            {
                DragMove();
            }
            catch { }
        }

        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            // Queued at Background priority, so the focus reset runs after the spin's own input
            // handling has finished. Focus then leaves the DoubleUpDown and comes back to it.
            Application.Current.Dispatcher.BeginInvoke(
                  DispatcherPriority.Background,
                  new Action(() =>
                  {
                      Keyboard.ClearFocus();
                      (sender as Xceed.Wpf.Toolkit.DoubleUpDown).Focus();
                  }));
        }
    }
}
