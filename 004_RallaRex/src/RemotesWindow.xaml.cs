/*
 * Hosts a sixteen-tab window, one tab per remote, and coordinates loading, status display and
 * saving across those tabs. UpdateFormValues refreshes the stored accessory configuration (when
 * not offline), reinitialises the scheduler and resets every tab label to "Unused"; UpdateTabName
 * then sets individual labels. A one-second DispatcherTimer pushes each remote's online status
 * into its tab until WindowClosingCallback stops it. Saving first flags the tabs whose
 * save_warning is visible in saveArray, then saves either the selected tab or all flagged tabs,
 * and finally exports and uploads the accessory configuration. Changing tabs stops the pairing
 * intro on the tab being left and initialises the menu of the tab being entered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;
using RallaRex.Helpers;
using RallaRex.Scheduler;
using RallaRex.Usercontrols;
using static RallaRex.MainWindowHelper;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for RemotesWindow.xaml
    /// </summary>
    public partial class RemotesWindow : Window
    {
        /// <summary>
        /// One string dependency property per remote tab label, registered without metadata, so
        /// each value reads null until UpdateFormValues or UpdateTabName assigns it.
        /// </summary>
        public static readonly DependencyProperty remote1_nameProp = DependencyProperty.Register("remote1_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote2_nameProp = DependencyProperty.Register("remote2_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote3_nameProp = DependencyProperty.Register("remote3_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote4_nameProp = DependencyProperty.Register("remote4_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote5_nameProp = DependencyProperty.Register("remote5_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote6_nameProp = DependencyProperty.Register("remote6_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote7_nameProp = DependencyProperty.Register("remote7_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote8_nameProp = DependencyProperty.Register("remote8_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote9_nameProp = DependencyProperty.Register("remote9_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote10_nameProp = DependencyProperty.Register("remote10_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote11_nameProp = DependencyProperty.Register("remote11_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote12_nameProp = DependencyProperty.Register("remote12_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote13_nameProp = DependencyProperty.Register("remote13_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote14_nameProp = DependencyProperty.Register("remote14_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote15_nameProp = DependencyProperty.Register("remote15_name", typeof(string), typeof(RemotesWindow));
        public static readonly DependencyProperty remote16_nameProp = DependencyProperty.Register("remote16_name", typeof(string), typeof(RemotesWindow));
        /// <summary>
        /// Private CLR wrappers over the registered properties; all reads and writes go through
        /// GetValue/SetValue, so the dependency property holds the value and no backing field is
        /// kept.
        /// </summary>
        private string remote1_name
        {
            get { return (string)GetValue(remote1_nameProp); }
            set { SetValue(remote1_nameProp, value); }
        }
        private string remote2_name
        {
            get { return (string)GetValue(remote2_nameProp); }
            set { SetValue(remote2_nameProp, value); }
        }
        private string remote3_name
        {
            get { return (string)GetValue(remote3_nameProp); }
            set { SetValue(remote3_nameProp, value); }
        }
        private string remote4_name
        {
            get { return (string)GetValue(remote4_nameProp); }
            set { SetValue(remote4_nameProp, value); }
        }
        private string remote5_name
        {
            get { return (string)GetValue(remote5_nameProp); }
            set { SetValue(remote5_nameProp, value); }
        }
        private string remote6_name
        {
            get { return (string)GetValue(remote6_nameProp); }
            set { SetValue(remote6_nameProp, value); }
        }
        private string remote7_name
        {
            get { return (string)GetValue(remote7_nameProp); }
            set { SetValue(remote7_nameProp, value); }
        }
        private string remote8_name
        {
            get { return (string)GetValue(remote8_nameProp); }
            set { SetValue(remote8_nameProp, value); }
        }
        private string remote9_name
        {
            get { return (string)GetValue(remote9_nameProp); }
            set { SetValue(remote9_nameProp, value); }
        }
        private string remote10_name
        {
            get { return (string)GetValue(remote10_nameProp); }
            set { SetValue(remote10_nameProp, value); }
        }
        private string remote11_name
        {
            get { return (string)GetValue(remote11_nameProp); }
            set { SetValue(remote11_nameProp, value); }
        }
        private string remote12_name
        {
            get { return (string)GetValue(remote12_nameProp); }
            set { SetValue(remote12_nameProp, value); }
        }
        private string remote13_name
        {
            get { return (string)GetValue(remote13_nameProp); }
            set { SetValue(remote13_nameProp, value); }
        }
        private string remote14_name
        {
            get { return (string)GetValue(remote14_nameProp); }
            set { SetValue(remote14_nameProp, value); }
        }
        private string remote15_name
        {
            get { return (string)GetValue(remote15_nameProp); }
            set { SetValue(remote15_nameProp, value); }
        }
        private string remote16_name
        {
            get { return (string)GetValue(remote16_nameProp); }
            set { SetValue(remote16_nameProp, value); }
        }
        /// <summary>
        /// Public handle for an alert popup; nothing in this class assigns or reads it.
        /// </summary>
        public AlertPopupWindow dialog_alertpopupbox;
        /// <summary>
        /// Holds one flag per tab, indexed 0–15 like the tab items. Button_Save_Click fills it and
        /// SaveAllTabs reads it, so SaveAllTabs acts on whatever flags the last save click left.
        /// </summary>
        private bool[] saveArray = new bool[16];
        /// <summary>
        /// Drives UpdateWindow once per second from construction until WindowClosingCallback stops
        /// it.
        /// </summary>
        private DispatcherTimer updateStatusTimer;

        /// <summary>
        /// The timer starts here, before the window is shown, so status polling begins immediately
        /// and depends on the main window's ActiveRepo being usable from the first tick.
        /// </summary>
        public RemotesWindow()
        {
            InitializeComponent();
            updateStatusTimer = new DispatcherTimer();
            updateStatusTimer.Interval = TimeSpan.FromSeconds(1);
            updateStatusTimer.Tick += UpdateWindow;
            updateStatusTimer.Start();

            // Scales the window to a fixed ratio of the main window: a 1024×832 main window gives
            // 850×585, and a 1280-wide main window gives 1280 × 850 / 1024 = 1062.5. Because these
            // are doubles, the multiply-then-divide keeps fractions.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 850 / 1024;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 585 / 832;
        }

        /// <summary>
        /// Maps a zero-based tab index to its label property, so index 0 sets remote1_name and
        /// index 15 sets remote16_name. Any index outside 0–15 matches no case and is silently
        /// ignored.
        /// </summary>
        public void UpdateTabName(int tabItem_index, string tabName)
        {
            switch (tabItem_index)
            {
                case 0: remote1_name = tabName; break;
                case 1: remote2_name = tabName; break;
                case 2: remote3_name = tabName; break;
                case 3: remote4_name = tabName; break;
                case 4: remote5_name = tabName; break;
                case 5: remote6_name = tabName; break;
                case 6: remote7_name = tabName; break;
                case 7: remote8_name = tabName; break;
                case 8: remote9_name = tabName; break;
                case 9: remote10_name = tabName; break;
                case 10: remote11_name = tabName; break;
                case 11: remote12_name = tabName; break;
                case 12: remote13_name = tabName; break;
                case 13: remote14_name = tabName; break;
                case 14: remote15_name = tabName; break;
                case 15: remote16_name = tabName; break;
            }
        }

        /// <summary>
        /// Refreshes the accessory configuration before the tabs are shown. When not in offline
        /// mode it clears the slave folders, removes corrupted firmware entries, tries the zipped
        /// download and falls back to per-unit download, then reinitialises the scheduler whatever
        /// the accessory outcome. In every mode it ends by resetting all sixteen labels to
        /// "Unused".
        /// </summary>
        public void UpdateFormValues()
        {
            // Starts as true so that in offline mode, where the cleanup never runs, nothing reads
            // it as a failure.
            bool accessoriesSuccess = true;

            //update saved configurations for accessories
            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                ////delete existing slave configuration files 
                try
                {
                    // All four delete/create calls share one try with an empty catch. The first
                    // call to throw skips the remaining calls, and no error is reported.
                    Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), true);
                    Directory.CreateDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath());

                    Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlavesConfigurationFolderName(), true);
                    Directory.CreateDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlavesConfigurationFolderPath());
                }
                catch { }


                //clean up existing firmware entries
                accessoriesSuccess = Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_FindAndRemoveCorruptedAccessoriesEntriesInFirmware();
                // If the cleanup fails, the zip and per-unit downloads are both skipped and only
                // the alert is shown.
                if (accessoriesSuccess == false)
                {
                    Helper_Popup_ShowAlertMessage("There is an issue when finding and removing corrupted wallpanel entries in firmware.", "Attention", PromptAlertWindowButtonEnum.Continue);
                }
                else
                {
                    //first, try downloading zip file to get initial values
                    string result = string.Empty;
                    // Results are string-coded: any text containing "ERROR" counts as failure, and
                    // the exact phrase "SUCCESS: No zip file exists." means nothing was
                    // downloaded. Any other text is taken as a downloaded zip that still needs
                    // unzipping.
                    result = Helper_AccessoryFunctionHelpers.Helper_DownloadAccessoryZippedConfiguration();
                    if (result.Contains("ERROR"))
                    {
                        Helper_Popup_ShowAlertMessage("There is an issue when downloading accessories configurations from ZONEMIX. Error is: " + result, "Attention", PromptAlertWindowButtonEnum.Continue, result);
                    }
                    else
                    {
                        // Unzipping only runs when a zip was actually downloaded; its result
                        // replaces the download result for the fallback check below.
                        if (!result.Contains("SUCCESS: No zip file exists."))
                        {
                            result = Helper_AccessoryFunctionHelpers.Helper_UnzipAccessoryConfigurationZipFile();
                            if (result.Contains("ERROR"))
                            {
                                Helper_Popup_ShowAlertMessage("There is an issue when unzipping accessories configurations from ZONEMIX. Error is: " + result, "Attention", PromptAlertWindowButtonEnum.Continue, result);

                            }
                        }
                    }
                    // Falls back to downloading from each unit when the zip download failed, the
                    // unzip failed, or no zip existed. For example, a successful download followed
                    // by an unzip error produces two alerts, the unzip one and then any from the
                    // per-unit download.
                    if (result.Contains("ERROR") || result.Contains("SUCCESS: No zip file exists."))
                    {

                        //download from each unit individually
                        result = Helper_AccessoryFunctionHelpers.Helper_DownloadAccessoryConfigurationIndividually(false);
                        // For the per-unit download an empty string means success; any non-empty
                        // result is treated as a problem and passed to the alert.
                        if (result != "")
                        {
                            Helper_Popup_ShowAlertMessage("There is an issue when downloading accessories configurations from zonemix.", "Attention", PromptAlertWindowButtonEnum.Continue, result);
                        }
                    }

                }


                //update task scheduler
                SchedulerHelper.Helper_InitialiseScheduler(false);
            }

            // The handler is detached while the labels are reset, so any SelectionChanged raised
            // during the reset does not stop pairing sequences or initialise menus, and it is
            // reattached afterwards.
            TabControl_RemotesWindow.SelectionChanged -= TabControl_SelectionChanged;
            // reset button labels so that if used without button then default labels are used.
            remote1_name = "Unused";
            remote2_name = "Unused";
            remote3_name = "Unused";
            remote4_name = "Unused";
            remote5_name = "Unused";
            remote6_name = "Unused";
            remote7_name = "Unused";
            remote8_name = "Unused";
            remote9_name = "Unused";
            remote10_name = "Unused";
            remote11_name = "Unused";
            remote12_name = "Unused";
            remote13_name = "Unused";
            remote14_name = "Unused";
            remote15_name = "Unused";
            remote16_name = "Unused";
            TabControl_RemotesWindow.SelectionChanged += TabControl_SelectionChanged;
        }

        /// <summary>
        /// Timer tick: copies each remote's online status into the tab at the same index.
        /// </summary>
        private void UpdateWindow(object sender, EventArgs e)
        {
            // The list order sets the index mapping: tab item 1 sits at index 0 and receives
            // remote[0], through tab item 16 at index 15.
            List<RemoteWindow_TabItem> tabsList = new List<RemoteWindow_TabItem>(new RemoteWindow_TabItem[16] { RemoteWindow_TabItem_1, RemoteWindow_TabItem_2, RemoteWindow_TabItem_3, RemoteWindow_TabItem_4, RemoteWindow_TabItem_5, RemoteWindow_TabItem_6, RemoteWindow_TabItem_7, RemoteWindow_TabItem_8, RemoteWindow_TabItem_9, RemoteWindow_TabItem_10, RemoteWindow_TabItem_11, RemoteWindow_TabItem_12, RemoteWindow_TabItem_13, RemoteWindow_TabItem_14, RemoteWindow_TabItem_15, RemoteWindow_TabItem_16 });

            for (int i = 0; i < tabsList.Count; i++)
            {
                // Requires ActiveRepo.external.remote to hold at least sixteen entries; a shorter
                // array throws on the first missing index at every tick.
                tabsList[i].Helper_UpdateRemoteStatus(((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].onlinestatus);
            }
        }
        /// <summary>
        /// Stopping the timer ends the status polling, so no tick touches the closed window's tabs.
        /// The main window is then brought back to the foreground.
        /// </summary>
        public void WindowClosingCallback(object sender, EventArgs e)
        {
            updateStatusTimer.Stop();
            ((MainWindow)Application.Current.MainWindow).Activate();
        }

        /// <summary>
        /// Decides what to save from the save_warning visibility on each tab, saves, and then
        /// exports the accessory configuration only if the save step returned true.
        /// </summary>
        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            int numberSettingsChanged;
            bool saveResult;
            //find which tabs have unsaved changes
            for (int i = 0; i < saveArray.Length; i++)
            {
                // The flags are cleared first because saveArray is a field and would otherwise
                // keep marks from an earlier click.
                saveArray[i] = false;
            }

            numberSettingsChanged = 0;

            // A tab counts as changed only while its save_warning element is Visible; Hidden and
            // Collapsed both count as unchanged.
            if (RemoteWindow_TabItem_1.save_warning.Visibility == Visibility.Visible)
                saveArray[0] = true;
            if (RemoteWindow_TabItem_2.save_warning.Visibility == Visibility.Visible)
                saveArray[1] = true;
            if (RemoteWindow_TabItem_3.save_warning.Visibility == Visibility.Visible)
                saveArray[2] = true;
            if (RemoteWindow_TabItem_4.save_warning.Visibility == Visibility.Visible)
                saveArray[3] = true;
            if (RemoteWindow_TabItem_5.save_warning.Visibility == Visibility.Visible)
                saveArray[4] = true;
            if (RemoteWindow_TabItem_6.save_warning.Visibility == Visibility.Visible)
                saveArray[5] = true;
            if (RemoteWindow_TabItem_7.save_warning.Visibility == Visibility.Visible)
                saveArray[6] = true;
            if (RemoteWindow_TabItem_8.save_warning.Visibility == Visibility.Visible)
                saveArray[7] = true;
            if (RemoteWindow_TabItem_9.save_warning.Visibility == Visibility.Visible)
                saveArray[8] = true;
            if (RemoteWindow_TabItem_10.save_warning.Visibility == Visibility.Visible)
                saveArray[9] = true;
            if (RemoteWindow_TabItem_11.save_warning.Visibility == Visibility.Visible)
                saveArray[10] = true;
            if (RemoteWindow_TabItem_12.save_warning.Visibility == Visibility.Visible)
                saveArray[11] = true;
            if (RemoteWindow_TabItem_13.save_warning.Visibility == Visibility.Visible)
                saveArray[12] = true;
            if (RemoteWindow_TabItem_14.save_warning.Visibility == Visibility.Visible)
                saveArray[13] = true;
            if (RemoteWindow_TabItem_15.save_warning.Visibility == Visibility.Visible)
                saveArray[14] = true;
            if (RemoteWindow_TabItem_16.save_warning.Visibility == Visibility.Visible)
                saveArray[15] = true;


            // Counts the flagged tabs; for example, flags on tabs 2 and 5 give 2, which leads to
            // the save-current/save-all prompt.
            foreach (bool item in saveArray)
            {
                if (item == true)
                    numberSettingsChanged++;
            }

            saveResult = false;

            // With zero or one flagged tab no prompt appears and only the selected tab is saved,
            // whichever tab carries the flag.
            if (numberSettingsChanged > 1)
            {
                // A true answer from the prompt saves only the selected tab; any other answer
                // saves every flagged tab.
                if (Helper_Popup_ShowPromptMessage("Multiple wall panels have been changed\nDo you wish to save all or the current tab ?", "Attention", PromptPopupWindowButtonEnum.SaveCurrentSaveAll))
                    saveResult = SaveCurrentTab();
                else
                {
                    // SaveAllTabs stops at the first failing tab, leaving later flagged tabs
                    // unsaved.
                    saveResult = SaveAllTabs();
                    // Overwrites the SaveAllTabs result, so on the save-all path the export below
                    // runs even when a tab failed to save.
                    saveResult = true;
                }
            }
            else
                saveResult = SaveCurrentTab();


            // The export and upload runs only after a successful save path, so a failed single-tab
            // save sends nothing to the accessories.
            if (saveResult)
            {
                //save configurations to accessories project files (and upload to accessories if configuration of accessories changed)
                string result = string.Empty;
                // An "ERROR" substring marks failure here too; the message strips the "ERROR:"
                // prefix, so "ERROR: timeout" is shown as " timeout".
                result = Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
                if (result.Contains("ERROR"))
                {
                    Helper_Popup_ShowAlertMessage("Failed to save configurations.\nError was: " + result.Replace("ERROR:", ""), "Error", PromptAlertWindowButtonEnum.Continue);
                }
            }


        }


        /// <summary>
        /// Uses the TabControl's SelectedIndex; with no selection (-1) the call falls to the
        /// default branch of Helper_SaveTabX and returns false.
        /// </summary>
        private bool SaveCurrentTab()
        {
            return Helper_SaveTabX(TabControl_RemotesWindow.SelectedIndex);

        }

        /// <summary>
        /// Saves flagged tabs in index order 0–15 and returns false as soon as one save fails. It
        /// returns true when every flagged tab saved or when no tab was flagged.
        /// </summary>
        public bool SaveAllTabs()
        {
            // The && short-circuits, so Helper_SaveTabX is only called for tabs whose flag is set.
            for (int i = 0; i < saveArray.Length; i++)
                if (saveArray[i] && !Helper_SaveTabX(i))
                    return false;

            return true;
        }

        /// <summary>
        /// Routes a zero-based index to the matching tab item and returns that tab's save result.
        /// Every tab is saved with the same four argument flags.
        /// </summary>
        private bool Helper_SaveTabX(int tabIndex)
        {
            bool saveResult = false;
            // Index 0 maps to RemoteWindow_TabItem_1 through index 15 to RemoteWindow_TabItem_16,
            // matching the order used in UpdateWindow and saveArray.
            switch (tabIndex)
            {
                case 0:
                    saveResult = RemoteWindow_TabItem_1.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 1:
                    saveResult = RemoteWindow_TabItem_2.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 2:
                    saveResult = RemoteWindow_TabItem_3.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 3:
                    saveResult = RemoteWindow_TabItem_4.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 4:
                    saveResult = RemoteWindow_TabItem_5.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 5:
                    saveResult = RemoteWindow_TabItem_6.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 6:
                    saveResult = RemoteWindow_TabItem_7.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 7:
                    saveResult = RemoteWindow_TabItem_8.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 8:
                    saveResult = RemoteWindow_TabItem_9.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 9:
                    saveResult = RemoteWindow_TabItem_10.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 10:
                    saveResult = RemoteWindow_TabItem_11.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 11:
                    saveResult = RemoteWindow_TabItem_12.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 12:
                    saveResult = RemoteWindow_TabItem_13.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 13:
                    saveResult = RemoteWindow_TabItem_14.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 14:
                    saveResult = RemoteWindow_TabItem_15.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                case 15:
                    saveResult = RemoteWindow_TabItem_16.Helper_PerformSaveConfiguration(true, false, false, true);
                    break;
                // An out-of-range index only writes a console line and leaves saveResult false, so
                // callers see it as a failed save.
                default:
                    Console.WriteLine("TabControl_SelectionChanged switch param error.");
                    break;
            }

            return saveResult;
        }


        /// <summary>
        /// Lets the user drag the window by its top banner.
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Window.DragMove throws InvalidOperationException when the left mouse button is
                // not pressed, for example on a right-click, and the empty catch swallows it.
                this.DragMove();
            }
            catch { }
        }

        /// <summary>
        /// Only closes the window; the timer is stopped in WindowClosingCallback, not here.
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles a spin on a DoubleUpDown spinner.
        /// </summary>
        private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Queued at Background priority, so it runs after the dispatcher has handled the
            // pending spin input. Keyboard focus is cleared and then given back to the spinner, so
            // the control loses and regains focus after each spin.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as DoubleUpDown).Focus();
            }));
        }

        /// <summary>
        /// Runs when the tab selection changes: it stops the pairing intro on any tab being left,
        /// then initialises the menu of the newly selected tab.
        /// </summary>
        public void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            TabControl tabControl = sender as TabControl;
            // Skips events raised before the TabControl finishes initialising.
            if (tabControl.IsInitialized == true)
            {
                //stop any intro-to-faderstatus sequence that may be in progress if User has rapidily changed tabs
                foreach (var removedItem in args.RemovedItems)
                {
                    // SelectionChanged is a bubbling routed event, so RemovedItems can come from
                    // selectors inside a tab. These type checks act only on TabItems that host a
                    // RemoteWindow_TabItem.
                    if (removedItem is TabItem)
                    {
                        var ti = removedItem as TabItem;
                        if (ti.Content is RemoteWindow_TabItem)
                        {
                            (ti.Content as RemoteWindow_TabItem).StopPairingIntroSequence();
                        }
                    }
                }

                // The selected index picks the tab item to initialise, using the same 0→TabItem_1
                // through 15→TabItem_16 mapping as saving.
                switch (tabControl.SelectedIndex)
                {
                    case 0:
                        RemoteWindow_TabItem_1.InitializeMenuItem();
                        break;
                    case 1:
                        RemoteWindow_TabItem_2.InitializeMenuItem();
                        break;
                    case 2:
                        RemoteWindow_TabItem_3.InitializeMenuItem();
                        break;
                    case 3:
                        RemoteWindow_TabItem_4.InitializeMenuItem();
                        break;
                    case 4:
                        RemoteWindow_TabItem_5.InitializeMenuItem();
                        break;
                    case 5:
                        RemoteWindow_TabItem_6.InitializeMenuItem();
                        break;
                    case 6:
                        RemoteWindow_TabItem_7.InitializeMenuItem();
                        break;
                    case 7:
                        RemoteWindow_TabItem_8.InitializeMenuItem();
                        break;
                    case 8:
                        RemoteWindow_TabItem_9.InitializeMenuItem();
                        break;
                    case 9:
                        RemoteWindow_TabItem_10.InitializeMenuItem();
                        break;
                    case 10:
                        RemoteWindow_TabItem_11.InitializeMenuItem();
                        break;
                    case 11:
                        RemoteWindow_TabItem_12.InitializeMenuItem();
                        break;
                    case 12:
                        RemoteWindow_TabItem_13.InitializeMenuItem();
                        break;
                    case 13:
                        RemoteWindow_TabItem_14.InitializeMenuItem();
                        break;
                    case 14:
                        RemoteWindow_TabItem_15.InitializeMenuItem();
                        break;
                    case 15:
                        RemoteWindow_TabItem_16.InitializeMenuItem();
                        break;
                    // With no selection the index is -1, so only the console line is written and
                    // no menu is initialised.
                    default:
                        Console.WriteLine("TabControl_SelectionChanged switch param error. Param was " + tabControl.SelectedIndex);
                        break;
                }
                var tb = tabControl.SelectedContent as RemoteWindow_TabItem;

            }
        }
    }

}
