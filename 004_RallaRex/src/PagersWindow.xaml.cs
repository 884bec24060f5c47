/*
 * Hosts a settings window with sixteen pager tabs, each a PagerWindow_TabItem user control, and
 * coordinates their refresh, status polling and saving. A one-second DispatcherTimer copies each
 * pager's online status from the main window's ActiveRepo into the matching tab, and the timer is
 * stopped in WindowClosingCallback. Tab headers come from sixteen dependency properties that
 * UpdateTabName sets by zero-based tab index. UpdateFormValues refreshes accessory configuration
 * files before resetting every header to "Unused". Save flags are collected from each tab's
 * save_warning visibility into saveArray, then one or all tabs are saved and, on success, the
 * configuration is exported and uploaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using RallaRex.Usercontrols;
using System.Linq;
using System.Collections.Generic;
using Xceed.Wpf.Toolkit;
using RallaRex.Helpers;
using System.IO;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for PagersWindow.xaml
    /// </summary>
    public partial class PagersWindow : Window
    {
        /// <summary>
        /// One flag per tab, where index i stands for PagerWindow_TabItem_(i+1). Button_Save_Click
        /// rebuilds it on every click and SaveAllTabs reads it, so SaveAllTabs only sees the tabs
        /// flagged by the latest Save click.
        /// </summary>
        private bool[] saveArray = new bool[16];

        /// <summary>
        /// Created and started in the constructor and stopped in WindowClosingCallback. While it
        /// runs, it calls UpdateWindow once per interval on the UI thread.
        /// </summary>
        DispatcherTimer updateStatusTimer;

        #region DependencyProperty's

        /// <summary>
        /// These sixteen private wrappers read and write the registered dependency properties below
        /// through GetValue and SetValue. Anything bound to the registered names "pager1_name"
        /// through "pager16_name" therefore sees each change. pagerN_name belongs to the tab at
        /// zero-based index N-1.
        /// </summary>
        private string pager1_name
        {
            get { return (string)GetValue(pager1_nameProp); }
            set { SetValue(pager1_nameProp, value); }
        }

        private string pager2_name
        {
            get { return (string)GetValue(pager2_nameProp); }
            set { SetValue(pager2_nameProp, value); }
        }

        private string pager3_name
        {
            get { return (string)GetValue(pager3_nameProp); }
            set { SetValue(pager3_nameProp, value); }
        }

        private string pager4_name
        {
            get { return (string)GetValue(pager4_nameProp); }
            set { SetValue(pager4_nameProp, value); }
        }

        private string pager5_name
        {
            get { return (string)GetValue(pager5_nameProp); }
            set { SetValue(pager5_nameProp, value); }
        }

        private string pager6_name
        {
            get { return (string)GetValue(pager6_nameProp); }
            set { SetValue(pager6_nameProp, value); }
        }

        private string pager7_name
        {
            get { return (string)GetValue(pager7_nameProp); }
            set { SetValue(pager7_nameProp, value); }
        }

        private string pager8_name
        {
            get { return (string)GetValue(pager8_nameProp); }
            set { SetValue(pager8_nameProp, value); }
        }

        private string pager9_name
        {
            get { return (string)GetValue(pager9_nameProp); }
            set { SetValue(pager9_nameProp, value); }
        }

        private string pager10_name
        {
            get { return (string)GetValue(pager10_nameProp); }
            set { SetValue(pager10_nameProp, value); }
        }

        private string pager11_name
        {
            get { return (string)GetValue(pager11_nameProp); }
            set { SetValue(pager11_nameProp, value); }
        }

        private string pager12_name
        {
            get { return (string)GetValue(pager12_nameProp); }
            set { SetValue(pager12_nameProp, value); }
        }

        private string pager13_name
        {
            get { return (string)GetValue(pager13_nameProp); }
            set { SetValue(pager13_nameProp, value); }
        }

        private string pager14_name
        {
            get { return (string)GetValue(pager14_nameProp); }
            set { SetValue(pager14_nameProp, value); }
        }

        private string pager15_name
        {
            get { return (string)GetValue(pager15_nameProp); }
            set { SetValue(pager15_nameProp, value); }
        }

        private string pager16_name
        {
            get { return (string)GetValue(pager16_nameProp); }
            set { SetValue(pager16_nameProp, value); }
        }



        /// <summary>
        /// Each registration takes a string value with a null default, so a header shows nothing
        /// until UpdateTabName or UpdateFormValues assigns it. The registered name must match the
        /// wrapper's name for bindings on that name to resolve.
        /// </summary>
        public static readonly DependencyProperty pager1_nameProp =
        DependencyProperty.Register(
            "pager1_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager2_nameProp =
        DependencyProperty.Register(
            "pager2_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager3_nameProp =
        DependencyProperty.Register(
            "pager3_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager4_nameProp =
        DependencyProperty.Register(
            "pager4_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager5_nameProp =
        DependencyProperty.Register(
            "pager5_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager6_nameProp =
        DependencyProperty.Register(
            "pager6_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager7_nameProp =
        DependencyProperty.Register(
            "pager7_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager8_nameProp =
        DependencyProperty.Register(
            "pager8_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager9_nameProp =
        DependencyProperty.Register(
            "pager9_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager10_nameProp =
        DependencyProperty.Register(
            "pager10_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager11_nameProp =
        DependencyProperty.Register(
            "pager11_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager12_nameProp =
        DependencyProperty.Register(
            "pager12_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager13_nameProp =
        DependencyProperty.Register(
            "pager13_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager14_nameProp =
        DependencyProperty.Register(
            "pager14_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager15_nameProp =
        DependencyProperty.Register(
            "pager15_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );
        public static readonly DependencyProperty pager16_nameProp =
        DependencyProperty.Register(
            "pager16_name",
            typeof(string),
            typeof(PagersWindow),
            new FrameworkPropertyMetadata(null)
            );

        #endregion

        /// <summary>
        /// Window Constructor
        /// </summary>
        public PagersWindow()
        {

            // This must run before anything below, because the timer handler and the
            // SelectionChanged call both use the named tab controls that it creates.
            InitializeComponent();

            // update timer
            updateStatusTimer = new DispatcherTimer();
            // A one-second interval means a pager's status can take up to about a second to appear
            // in its tab.
            updateStatusTimer.Interval = TimeSpan.FromSeconds(1);
            // UpdateWindow indexes the main window's pager array on every tick, so that array must
            // already hold sixteen entries when the window opens.
            updateStatusTimer.Tick += new EventHandler(UpdateWindow);
            // The timer keeps running until WindowClosingCallback stops it. Without that call,
            // UpdateWindow would keep firing after the window is closed.
            updateStatusTimer.Start();


            // Set the right size
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 850 / 1024;
            // Both sides are scaled from the main window's current size with reference sizes of
            // 1024 by 832. A main window of 1024 by 832 gives 850 by 685, and one 2048 wide gives
            // 1700 wide. The handler call that follows is made once with null event args, which
            // the handler never reads, so the tab that is selected at startup gets its menu
            // initialised.
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 685 / 832;

            //needed to populate the full list of sources
            TabControl_SelectionChanged(this.TabControl_PagersWindow, null);
        }

        /// <summary>
        /// Maps a zero-based tab index to its header property, where index N sets pager(N+1)_name.
        /// For example, 3 sets pager4_name. An index outside 0 to 15 matches no case, so the call
        /// does nothing and raises no error.
        /// </summary>
        public void UpdateTabName(int tabItem_index, string tabName)
        {
            // update the appropriate binding / dependency
            switch (tabItem_index)
            {
                // The cases must stay in step with the header order. A mismatch would put a name
                // on the wrong tab.
                case 0:
                    pager1_name = tabName;
                    break;
                case 1:
                    pager2_name = tabName;
                    break;
                case 2:
                    pager3_name = tabName;
                    break;
                case 3:
                    pager4_name = tabName;
                    break;
                case 4:
                    pager5_name = tabName;
                    break;
                case 5:
                    pager6_name = tabName;
                    break;
                case 6:
                    pager7_name = tabName;
                    break;
                case 7:
                    pager8_name = tabName;
                    break;
                case 8:
                    pager9_name = tabName;
                    break;
                case 9:
                    pager10_name = tabName;
                    break;
                case 10:
                    pager11_name = tabName;
                    break;
                case 11:
                    pager12_name = tabName;
                    break;
                case 12:
                    pager13_name = tabName;
                    break;
                case 13:
                    pager14_name = tabName;
                    break;
                case 14:
                    pager15_name = tabName;
                    break;
                case 15:
                    pager16_name = tabName;
                    break;
            }
            // Any index that reaches this point without a match has changed nothing.
            return;
        }

        /// <summary>
        /// Update the form textbox values
        /// </summary>
        public void UpdateFormValues()
        {

            // In offline mode the whole file and download step is skipped, and only the header
            // reset below runs.
            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                // Delete the accessory related files in the roaming user folder
                #region Delete accessories related files in the roaming user folder

                try
                {
                    // Delete the Firmware folder
                    Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), true);
                    // Re-create the one we just delete
                    Directory.CreateDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath());
                    // Delete the SlaveConfigurations folder
                    Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlavesConfigurationFolderName(), true);
                    // Re-create the one we just delete
                    Directory.CreateDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlavesConfigurationFolderPath());
                }
                catch { }

                #endregion

                // The corrupted-entry cleanup is done first. If it returns false, an error alert
                // is shown and no download, unzip or individual download is attempted.
                if (!Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_FindAndRemoveCorruptedAccessoriesEntriesInFirmware())
                {
                    // After this alert the method still goes on to reset the headers, so the
                    // window stays usable.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when finding and removing corrupted accessory entries in firmware.", "Error", PromptAlertWindowButtonEnum.OK);
                }
                else
                {
                    // Download the zipped configuration file
                    string downloadAndUploadConfigurationsStatus = string.Empty;

                    // The helpers report through strings rather than exceptions, and this code
                    // checks them for the substring "ERROR". The status variable is reused for
                    // each stage, so every later check reads the result of the last stage that
                    // ran.
                    if ((downloadAndUploadConfigurationsStatus = Helper_AccessoryFunctionHelpers.Helper_DownloadAccessoryZippedConfiguration()).Contains("ERROR"))
                    {
                        // The raw status is passed as the final argument as well as being built
                        // into the message text.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when downloading accessories configurations from ZONEMIX. Error is: " + downloadAndUploadConfigurationsStatus, "Attention", PromptAlertWindowButtonEnum.Continue, downloadAndUploadConfigurationsStatus);
                    }
                    // Unzip them
                    else if (!downloadAndUploadConfigurationsStatus.Contains("SUCCESS: No zip file exists."))
                    {
                        // Unzipping is tried only when the download did not contain "ERROR" and
                        // did not report that no zip file exists. A download that returns
                        // "SUCCESS: No zip file exists." skips this block.
                        if ((downloadAndUploadConfigurationsStatus = Helper_AccessoryFunctionHelpers.Helper_UnzipAccessoryConfigurationZipFile()).Contains("ERROR"))
                        {
                            // A failed unzip leaves "ERROR" in the status, which sends control
                            // into the individual-download fallback below.
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when unzipping accessories configurations from ZONEMIX. Error is: " + downloadAndUploadConfigurationsStatus, "Attention", PromptAlertWindowButtonEnum.Continue, downloadAndUploadConfigurationsStatus);
                        }
                    }



                    /// If no zip file found or there is something wrong when downloading the zipped file
                    if (downloadAndUploadConfigurationsStatus.Contains("ERROR") || downloadAndUploadConfigurationsStatus.Contains("SUCCESS: No zip file exists."))
                    {
                        // Individual download
                        if ((downloadAndUploadConfigurationsStatus = Helper_AccessoryFunctionHelpers.Helper_DownloadAccessoryConfigurationIndividually(false)) != string.Empty)
                        {
                            // Here any non-empty return from the individual download counts as a
                            // problem, unlike the zip stages, which look for "ERROR". For example,
                            // a zip download that reports no zip file leads to this fallback, and
                            // an empty return from it shows no alert.
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when downloading accessories configurations from zonemix.", "Attention", PromptAlertWindowButtonEnum.Continue, downloadAndUploadConfigurationsStatus);
                        }
                    }
                }
            }

            // Prevent saving while updating
            TabControl_PagersWindow.SelectionChanged -= TabControl_SelectionChanged;

            // Update Header
            pager1_name = "Unused";
            // All sixteen headers are reset to "Unused" while the selection handler is detached.
            // Nothing in this method puts real names back, so any name has to arrive later through
            // UpdateTabName.
            pager2_name = "Unused";
            pager3_name = "Unused";
            pager4_name = "Unused";
            pager5_name = "Unused";
            pager6_name = "Unused";
            pager7_name = "Unused";
            pager8_name = "Unused";
            pager9_name = "Unused";
            pager10_name = "Unused";
            pager11_name = "Unused";
            pager12_name = "Unused";
            pager13_name = "Unused";
            pager14_name = "Unused";
            pager15_name = "Unused";
            pager16_name = "Unused";


            // Re-Enable saving
            TabControl_PagersWindow.SelectionChanged += TabControl_SelectionChanged;

        }

        //
        // ON-GOING PROCESSES
        // 

        private void UpdateWindow(object sender, EventArgs e)
        {
            // The list order matters, because position i is paired with pager[i] in the loop
            // below. Reordering it would show one pager's status on another tab.
            List<PagerWindow_TabItem> userControlList = new List<PagerWindow_TabItem>() { PagerWindow_TabItem_1, PagerWindow_TabItem_2, PagerWindow_TabItem_3, PagerWindow_TabItem_4, PagerWindow_TabItem_5, PagerWindow_TabItem_6, PagerWindow_TabItem_7, PagerWindow_TabItem_8, PagerWindow_TabItem_9, PagerWindow_TabItem_10, PagerWindow_TabItem_11, PagerWindow_TabItem_12, PagerWindow_TabItem_13, PagerWindow_TabItem_14, PagerWindow_TabItem_15, PagerWindow_TabItem_16 };


            // This indexes ActiveRepo.external.pager from 0 to 15, so a repo holding fewer than
            // sixteen pager entries would throw on this timer tick.
            for (int i = 0; i < userControlList.Count; i++)
            {
                // Update Online / Offline for each used Pager
                userControlList[i].Helper_UpdatePagerStatus(((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].onlinestatus);
            }


        }




        #region UI EVENT HANDLERS
        /// <summary>
        /// Stopping the timer stops the per-second polling of the main window's repository for this
        /// window. The main window is then activated so that it comes back to the front.
        /// </summary>
        public void WindowClosingCallback(object sender, EventArgs e)
        {
            // This must be the first step, so that no further UpdateWindow tick runs against a
            // window that is closing.
            updateStatusTimer.Stop();

            // Bring the main window to the front of the screen
            ((MainWindow)Application.Current.MainWindow).Activate();
        }

        /// <summary>
        /// Builds saveArray from each tab's save_warning, counts the flagged tabs, and saves either
        /// the current tab or every flagged tab. If the save result is true, it then exports and
        /// uploads the accessory configuration.
        /// </summary>
        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            //used array method for readability
            // reset
            for (int i = 0; i < saveArray.Length; i++)
            {
                // The flags are cleared first, so a tab saved in an earlier click is not counted
                // again.
                saveArray[i] = false;
            }
            //validate which save button is active. - active button means pager changed but not saved
            int value = 0;
            // A visible save_warning marks a tab that has changed but has not been saved. Other
            // visibility values, such as Hidden or Collapsed, leave the flag false.
            if (PagerWindow_TabItem_1.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[0] = true; }
            if (PagerWindow_TabItem_2.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[1] = true; }
            if (PagerWindow_TabItem_3.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[2] = true; }
            if (PagerWindow_TabItem_4.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[3] = true; }
            if (PagerWindow_TabItem_5.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[4] = true; }
            if (PagerWindow_TabItem_6.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[5] = true; }
            if (PagerWindow_TabItem_7.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[6] = true; }
            if (PagerWindow_TabItem_8.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[7] = true; }
            if (PagerWindow_TabItem_9.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[8] = true; }
            if (PagerWindow_TabItem_10.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[9] = true; }
            if (PagerWindow_TabItem_11.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[10] = true; }
            if (PagerWindow_TabItem_12.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[11] = true; }
            if (PagerWindow_TabItem_13.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[12] = true; }
            if (PagerWindow_TabItem_14.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[13] = true; }
            if (PagerWindow_TabItem_15.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[14] = true; }
            if (PagerWindow_TabItem_16.save_warning.Visibility == System.Windows.Visibility.Visible)
            { saveArray[15] = true; }

            // Number of tabs to be saved
            foreach (var item in saveArray)
            {
                // Counts the flagged tabs. For example, if tabs 2 and 5 show their warnings, value
                // becomes 2 and the multi-tab prompt appears.
                if (item == true)
                {
                    value++;
                }
            }
            // Stays false when nothing is saved, which skips the export step below.
            bool output = false;
            // If two or more tabs are changed
            if (value > 1)
            {
                // The prompt's true result picks "save current" and its false result picks "save
                // all". Swapping these branches would reverse what the user chose.
                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Multiple pagers have been changed\nDo you wish to save all or the current tab ?", "Attention", PromptPopupWindowButtonEnum.SaveCurrentSaveAll))
                {
                    // Only the selected tab is saved. Other flagged tabs keep their warnings and
                    // are flagged again on the next click.
                    output = SaveCurrentTab();
                }
                else
                {
                    output = SaveAllTabs();
                    // The result from SaveAllTabs is replaced with true, so after a save-all the
                    // export below always runs, even if SaveAllTabs stopped at a failed tab.
                    output = true;
                }
            }
            // Only the current tab was changed
            else
            {
                // With zero or one flagged tab, the selected tab is the one saved, whichever tab
                // carries the flag. The export then depends only on that tab's save result.
                if (SaveCurrentTab())
                {
                    output = true;
                }
            }

            // The export and upload run only after a save reported success, or after any save-all.
            if (output)
            {
                //validate exists
                string status = Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
                // The export helper also reports through a string, and only a result containing
                // "ERROR" is treated as a failure.
                if (status.Contains("ERROR"))
                {
                    // The "ERROR:" prefix is removed so the message reads as plain text.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to save configurations.\nError was: " + status.Replace("ERROR:", ""), "Error", PromptAlertWindowButtonEnum.Continue);
                }
            }
        }

        /// <summary>
        /// Save the current tab, which both user control and header
        /// The pager configuration will only be send to firmware if all pagers are free
        /// </summary>
        private bool SaveCurrentTab()
        {
            // If no tab is selected, SelectedIndex is -1. Helper_SaveTabX then takes its default
            // branch and this returns false.
            return (Helper_SaveTabX(TabControl_PagersWindow.SelectedIndex));
        }

        /// <summary>
        /// Save all the tabs
        /// </summary>
        public bool SaveAllTabs()
        {
            // Loop through all tab and save configurations
            for (int i = 0; i < saveArray.Length; i++)
            {
                // Only the tabs flagged in the latest Save click are saved, and they are saved in
                // index order from 0 to 15.
                if (saveArray[i] == true)
                {
                    // The loop stops at the first failure. Tabs before it stay saved, and later
                    // flagged tabs are not tried.
                    if (!Helper_SaveTabX(i))
                    {
                        // Failed to save. Do not save rest of the tabs.
                        return false;
                    }
                }
            }

            // This is also the result when no tab is flagged, because the loop then saves nothing.
            return true;
        }

        /// <summary>
        /// Sends the save to the tab's user control at the given zero-based index and returns that
        /// control's result. Index N calls PagerWindow_TabItem_(N+1).
        /// </summary>
        private bool Helper_SaveTabX(int tabIndex)
        {
            // Only save -> save and not exit
            bool state = false;
            // The same two arguments, true and false, are passed in every case, so only the target
            // control differs.
            switch (tabIndex)
            {
                case 0:
                    state = PagerWindow_TabItem_1.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 1:
                    state = PagerWindow_TabItem_2.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 2:
                    state = PagerWindow_TabItem_3.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 3:
                    state = PagerWindow_TabItem_4.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 4:
                    state = PagerWindow_TabItem_5.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 5:
                    state = PagerWindow_TabItem_6.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 6:
                    state = PagerWindow_TabItem_7.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 7:
                    state = PagerWindow_TabItem_8.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 8:
                    state = PagerWindow_TabItem_9.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 9:
                    state = PagerWindow_TabItem_10.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 10:
                    state = PagerWindow_TabItem_11.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 11:
                    state = PagerWindow_TabItem_12.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 12:
                    state = PagerWindow_TabItem_13.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 13:
                    state = PagerWindow_TabItem_14.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 14:
                    state = PagerWindow_TabItem_15.Helper_PerformSaveConfiguration(true, false);
                    break;
                case 15:
                    state = PagerWindow_TabItem_16.Helper_PerformSaveConfiguration(true, false);
                    break;
                default:
                    // An index outside 0 to 15 is only written to the console. state stays false,
                    // so callers treat it as a failed save.
                    Console.WriteLine("TabControl_SelectionChanged switch param error.");
                    break;
            }
            // The result is true only when the matching tab's save returned true.
            return state;
        }

        /// <summary>
        /// Read the send configuraton back to user interface.
        /// This is the technique used to validate the configuration and display it on user interface.
        /// </summary>
        public void Helper_ReadBackPagersConfigAndUpdateAllUI()
        {
            // Each tab reloads its own form in order from 1 to 16. None of these calls depends on
            // another, so their order does not change the outcome.
            PagerWindow_TabItem_1.UpdateFormValues();
            PagerWindow_TabItem_2.UpdateFormValues();
            PagerWindow_TabItem_3.UpdateFormValues();
            PagerWindow_TabItem_4.UpdateFormValues();
            PagerWindow_TabItem_5.UpdateFormValues();
            PagerWindow_TabItem_6.UpdateFormValues();
            PagerWindow_TabItem_7.UpdateFormValues();
            PagerWindow_TabItem_8.UpdateFormValues();
            PagerWindow_TabItem_9.UpdateFormValues();
            PagerWindow_TabItem_10.UpdateFormValues();
            PagerWindow_TabItem_11.UpdateFormValues();
            PagerWindow_TabItem_12.UpdateFormValues();
            PagerWindow_TabItem_13.UpdateFormValues();
            PagerWindow_TabItem_14.UpdateFormValues();
            PagerWindow_TabItem_15.UpdateFormValues();
            PagerWindow_TabItem_16.UpdateFormValues();
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left mouse button to be pressed, and it throws otherwise, for
            // example when another button was used. The empty catch ignores that case, so such a
            // click simply does nothing.
            try { this.DragMove(); } catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Closing the window does not save anything. Tabs that show a save warning keep their
            // unsaved changes only until the window is gone.
            this.Close();
        }

        /// <summary>
        /// The refocus is queued at Background priority, so it runs after the spin has been
        /// processed and does not interrupt it.
        /// </summary>
        private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Here to remove the focus of all other controls after using a spinner
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                new Action(() =>
                {
                    // Clearing keyboard focus first takes focus away from whichever control held
                    // it. The spinner then takes focus back, and if the sender is not a
                    // DoubleUpDown, the null-conditional call does nothing.
                    Keyboard.ClearFocus();
                    (sender as DoubleUpDown).Focus();
                }
                ));
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // The sender must be a TabControl, because a null result here would throw on the next
            // line. The constructor passes TabControl_PagersWindow, which meets this.
            TabControl tc = sender as TabControl;
            // The IsInitialized check skips selection events that arrive before the control has
            // finished initialising.
            if (tc.IsInitialized)
            {
                int tabIndex = tc.SelectedIndex;
                // Only the newly selected tab's InitializeMenuItem is called, and it runs again on
                // each later selection of that tab. UpdateFormValues detaches this handler while
                // it resets headers.
                switch (tabIndex)
                {
                    case 0:
                        PagerWindow_TabItem_1.InitializeMenuItem();
                        break;
                    case 1:
                        PagerWindow_TabItem_2.InitializeMenuItem();
                        break;
                    case 2:
                        PagerWindow_TabItem_3.InitializeMenuItem();
                        break;
                    case 3:
                        PagerWindow_TabItem_4.InitializeMenuItem();
                        break;
                    case 4:
                        PagerWindow_TabItem_5.InitializeMenuItem();
                        break;
                    case 5:
                        PagerWindow_TabItem_6.InitializeMenuItem();
                        break;
                    case 6:
                        PagerWindow_TabItem_7.InitializeMenuItem();
                        break;
                    case 7:
                        PagerWindow_TabItem_8.InitializeMenuItem();
                        break;
                    case 8:
                        PagerWindow_TabItem_9.InitializeMenuItem();
                        break;
                    case 9:
                        PagerWindow_TabItem_10.InitializeMenuItem();
                        break;
                    case 10:
                        PagerWindow_TabItem_11.InitializeMenuItem();
                        break;
                    case 11:
                        PagerWindow_TabItem_12.InitializeMenuItem();
                        break;
                    case 12:
                        PagerWindow_TabItem_13.InitializeMenuItem();
                        break;
                    case 13:
                        PagerWindow_TabItem_14.InitializeMenuItem();
                        break;
                    case 14:
                        PagerWindow_TabItem_15.InitializeMenuItem();
                        break;
                    case 15:
                        PagerWindow_TabItem_16.InitializeMenuItem();
                        break;
                    default:
                        // SelectedIndex is -1 when no tab is selected, and that value is logged
                        // here with no further action.
                        Console.WriteLine("TabControl_SelectionChanged switch param error. Param was " + tc.SelectedIndex);
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the help popup as a modal dialog with the alert checkbox hidden. The internal
        /// checkbox is set as the inverse of the stored prompt flag.
        /// </summary>
        private void Button_PagerHelp_Clicked(object sender, RoutedEventArgs e)
        {
            var popupWindow = new CustomPagerPopupWindow();

            //Do not enable alert box as this is the help box.
            popupWindow.HideCheckBox();

            // A false flag leaves the box checked and a true flag leaves it unchecked. This window
            // never writes the flag back.
            if (!Helper_LocalConfigurationHandler.Get_FlagPromptPagersInfoWindow())
            {
                //set internal checkbox
                popupWindow.CheckBox_ShowInfoPrompt.IsChecked = true;
            }
            else
            {
                popupWindow.CheckBox_ShowInfoPrompt.IsChecked = false;
            }

            // ShowDialog blocks until the popup closes, and its result is not used.
            popupWindow.ShowDialog();
        }
        #endregion
    }
}
