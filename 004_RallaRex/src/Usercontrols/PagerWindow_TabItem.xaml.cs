/*
 * Drives one pager tab of a WPF window: on first load it reads its zero-based index from Tag, and
 * UpdateFormValues rebuilds the tab from repository data, picking the setup wizard step and
 * refreshing serial, version, name and button settings. In offline mode the first tab gets a fixed
 * ZMPS demo identity instead of data read from hardware. Helper_UpdatePagerStatus is fed the
 * pager's online state; an offline call arms two flags, and the next online call sends an
 * identify-off command and compares the accessory firmware with the zonemix ZMPS version, updating
 * firmware or version JSON and re-exporting the configuration zip. Offline mode, the updaters and
 * console commands are all reached through Application.Current.MainWindow cast to MainWindow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Text.Json;
using RallaRex.Helpers;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Repository;

namespace RallaRex.Usercontrols
{
    public partial class PagerWindow_TabItem : UserControl
    {
        public PromptPopupWindow popupDialogBox;
        NameChangeWindow DeviceNameChangeWindow;
        FileStorageWindow fsWindow;
        /// <summary>
        /// Zero-based position of this tab, parsed from Tag on load; used as the key for every
        /// per-pager repository read and shown as index + 1 to the user.
        /// </summary>
        public int tabItem_index;

        /// <summary>
        /// Both flags are set by any offline call to Helper_UpdatePagerStatus and cleared only at
        /// the next online call, so identify-off and the firmware check run once per reconnect
        /// rather than on every status poll.
        /// </summary>
        public bool sendIdentifyCmdOffFlag = false;
        public bool checkFirmwareUpdateFlag = false;


        /// <summary>
        /// None means no pager is assigned to this tab; UpdateFormValues then shows the setup
        /// wizard's first step.
        /// </summary>
        public PagerControlEnumType ActivePagerControlType = PagerControlEnumType.None;

        /// <summary>
        /// Both selectors start at 0, which is None.
        /// </summary>
        public OutputSelectorEnumType SelectedOutputs = 0;
        public OutputSelectorEnumType SelectedOutputsChime = 0;

        /// <summary>
        /// CLR wrapper over the state_property dependency property; the getter casts the stored
        /// object back to int, so the property must only ever hold an int.
        /// </summary>
        public int state
        {
            get { return (int)this.GetValue(state_property); }
            set { this.SetValue(state_property, value); }
        }

        // for micGainCombobox
        public string[] comboBox_pagerX_micGain_Array = new string[] { "  0 dB", "-10 dB", "-20 dB", "-30 dB", "-40 dB", "-50 dB", "-60 dB", "-70 dB" };

        //for button press commands
        private string[] controlStringCode = new string[] { "zs10000000", "zs01000000", "zs00100000", "zs00010000", "zzzzzz0000", "zzzzzz0000",
                                                       "zzzzzz0000", "zzzzzz0000", "zs10000000", "zs01000000", "zs00100000", "zs00010000", "zs00000000" };

        /// <summary>
        /// Starts at 5 and is set to 5 or 10 by Helper_UpdatePairTimeLabel; offline, or when the
        /// zonemix version cannot be read, it keeps its previous value.
        /// </summary>
        private int pairTimeXSeconds = 5;

        //serial from device
        public string tabItem_serialNumberFull = "";
        /// <summary>
        /// Short serial used in the identify console command and in firmware calls; the firmware
        /// comparison version is only built when it contains "EG", which the offline demo serial
        /// "EGA00000" does.
        /// </summary>
        public string tabItem_serialNumberShort = "";

        //JSON info from oppp
        int AccJSONVersion = 1;

        private int configVersionNumber = 1;

        public Helper_AccessoryCommandBuilder helper_AccCmdBldr = new Helper_AccessoryCommandBuilder();

        List<string> configurationFileList = new List<string>();

        /// <summary>
        /// InitializeComponent must come first because it creates the XAML-named controls that the
        /// menu setup and later handlers touch.
        /// </summary>
        public PagerWindow_TabItem()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(TabItemControlLoaded);
            InitializeMenuItem();
        }

        /// <summary>
        /// Runs once per control: Tag must already be set (a null Tag throws on ToString), and a
        /// non-numeric Tag leaves tabItem_index at 0 because TryParse writes 0 on failure.
        /// </summary>
        public void TabItemControlLoaded(Object sender, EventArgs e)
        {
            Int32.TryParse(this.Tag.ToString(), out tabItem_index);
            // Removing a new delegate instance works because delegates compare equal by target and
            // method; this stops a re-shown tab from rebuilding itself on every Loaded event.
            this.Loaded -= new RoutedEventHandler(TabItemControlLoaded);
            // The form is rebuilt before the zone selector labels are written, so the labels are
            // applied on top of the refreshed state.
            UpdateFormValues();
            Helper_ApplyZoneSelectorText();
        }

        public void UpdateFormValues()
        {
            AccJSONVersion = 1;

            // Handlers are detached first and reattached at the end so repeated calls never stack
            // duplicate subscriptions, and so programmatic changes during the refresh do not raise
            // them.
            toggle_identify.Checked -= new RoutedEventHandler(Toggle_identify_Clicked);
            toggle_identify.Unchecked -= new RoutedEventHandler(Toggle_identify_Clicked);
            button_pagerX_discover.Click -= new RoutedEventHandler(Button_pagerX_discover_Clicked);
            button_pagerX_disconnect.Click -= new RoutedEventHandler(Button_pagerX_disconnect_Clicked);
            button_pagerX_device_name.PreviewMouseDown -= new MouseButtonEventHandler(Button_pagerX_device_name_Clicked);
            button_pagerX_new_device.Click -= new RoutedEventHandler(Button_pagerX_new_device_Clicked);

            textBox_pager_button1.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button2.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button3.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button4.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button5.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button6.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button7.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button8.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button9.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button10.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button11.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button12.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button13.PreviewMouseDown -= new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);

            Console.WriteLine("UpdateFormValues Tab Item Index, " + tabItem_index);

            // Runs only when connected; in offline mode the block below sets the identity for tab
            // 0 directly.
            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
                Helper_Tab_AllocatePagersSerialNumber();

            if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                // Only tab 0 becomes the ZMPS demo device; other tabs keep their current
                // ActivePagerControlType (None on a fresh tab), yet every tab's name button is
                // still set to "ZMPS Demo".
                if (tabItem_index == 0)
                {
                    ActivePagerControlType = PagerControlEnumType.ZMPS;
                    tabItem_serialNumberShort = "EGA00000";
                    configVersionNumber = 1;
                    tabItem_serialNumberFull = "NSNU0000EGA00000";
                }

                Handle_UpdateDeviceNameButton(0, "ZMPS Demo");
                save_warning.Visibility = Visibility.Hidden;
            }

            // No pager assigned: the wizard opens at step 0 and the notice uses a 1-based number,
            // e.g. index 2 shows "Pager 3".
            if (ActivePagerControlType == PagerControlEnumType.None)
            {
                Handle_setupWizardSteps(0);
                label_nodeviceNotice.Content = "No device configured yet for Pager " + (tabItem_index + 1);
                Helper_ResetTabItemToNone();
            }
            else
            {
                // A pager is assigned: serial, boot and app versions come from the repository slot
                // for this index, while the model text is always "ZMPS".
                Handle_setupWizardSteps(1);

                textBlock_pagerX_Serial.Text = RepoHandler_Get.RepoGet_external_pagerX_serial(tabItem_index);
                textBlock_pagerX_Boot.Text = RepoHandler_Get.RepoGet_external_pagerX_boot(tabItem_index);
                textBlock_pagerX_App.Text = RepoHandler_Get.RepoGet_external_pagerX_app(tabItem_index);
                textBlock_pagerX_Model.Text = "ZMPS";

                // hard reset the context menu
                InitializeMenuItem();
            }

            // The name is read for every tab, configured or not, and the name button is redrawn to
            // match.
            textbox_pagerX_device_name.Text = RepoHandler_Get.RepoGet_external_pagerX_name(tabItem_index);
            RedrawButton_device_name();

            // read back settings/ buttons
            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
                Helper_ReadbackPagersConfigAndUpdateUI();

            // Update zone selector visibility based on zonemix model
            UpdateZoneSelectorVisibilityBasedOnZonemixModel();

            // Reattach the handlers removed at the top; each subscribes exactly once after this
            // call.
            button_pagerX_discover.Click += new RoutedEventHandler(Button_pagerX_discover_Clicked);
            button_pagerX_disconnect.Click += new RoutedEventHandler(Button_pagerX_disconnect_Clicked);
            button_pagerX_device_name.PreviewMouseDown += new MouseButtonEventHandler(Button_pagerX_device_name_Clicked);
            button_pagerX_new_device.Click += new RoutedEventHandler(Button_pagerX_new_device_Clicked);

            textBox_pager_button1.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button2.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button3.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button4.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button5.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button6.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button7.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button8.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button9.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button10.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button11.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button12.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);
            textBox_pager_button13.PreviewMouseDown += new MouseButtonEventHandler(textBox_pager_ButtonX_Clicked);

            toggle_identify.Checked += new RoutedEventHandler(Toggle_identify_Clicked);
            toggle_identify.Unchecked += new RoutedEventHandler(Toggle_identify_Clicked);

            // Called last so the pairing hint reflects the zonemix version after all other refresh
            // steps.
            Helper_UpdatePairTimeLabel();
        }

        /// <summary>
        /// Online only: reads the zonemix ZMPS version and sets both the hold-time label and
        /// pairTimeXSeconds; a read error shows an alert and returns with the old values kept.
        /// </summary>
        public void Helper_UpdatePairTimeLabel()
        {
            string errMessage = String.Empty;

            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                VersionNumbers zonemixVersionWithoutWildcards = new VersionNumbers();

                if ((errMessage = Helpers.Helper_VersionHandler.VersionController_GetVersionNumbersFromExistingZonemix(ref zonemixVersionWithoutWildcards)) != String.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(errMessage, "Error", PromptAlertWindowButtonEnum.Cancel);
                    return;
                }

                // Builds "Major.Minor.Build" and tests it against 1.7.0; a positive result means
                // strictly higher, so 1.7.1 gives 5 seconds while 1.7.0 itself gives 10.
                if (Helpers.Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB(String.Format("{0}.{1}.{2}", zonemixVersionWithoutWildcards.ZMPS.Major, zonemixVersionWithoutWildcards.ZMPS.Minor, zonemixVersionWithoutWildcards.ZMPS.Build), "1.7.0") > 0)
                {
                    // ZMPS fw newer than 1.7.0
                    label_HoldPairZMPS_XSeconds.Content = "Hold for 5 seconds";
                    pairTimeXSeconds = 5;
                }
                else
                {
                    // ZMPS fw 1.7.0 or lower
                    label_HoldPairZMPS_XSeconds.Content = "Hold for 10 seconds";
                    pairTimeXSeconds = 10;
                }
            }
        }

        // Apply standardized text to ZoneSelector buttons using Helper
        private void Helper_ApplyZoneSelectorText()
        {
            // Apply standardized text to all ZoneSelector buttons
            button_btn1_enable1.SetButtonText("1");
            button_btn1_enable2.SetButtonText("2");
            button_btn1_enable3.SetButtonText("3");
            button_btn1_enable4.SetButtonText("4");
            button_btn1_enable5.SetButtonText("5");
            button_btn1_enable6.SetButtonText("6");
            button_btn1_enable7.SetButtonText("7");
            button_btn1_enable8.SetButtonText("8");

            // Each of the 13 button rows repeats labels 1 to 8; the label is the zone number and
            // does not depend on the row.
            button_btn2_enable1.SetButtonText("1");
            button_btn2_enable2.SetButtonText("2");
            button_btn2_enable3.SetButtonText("3");
            button_btn2_enable4.SetButtonText("4");
            button_btn2_enable5.SetButtonText("5");
            button_btn2_enable6.SetButtonText("6");
            button_btn2_enable7.SetButtonText("7");
            button_btn2_enable8.SetButtonText("8");

            button_btn3_enable1.SetButtonText("1");
            button_btn3_enable2.SetButtonText("2");
            button_btn3_enable3.SetButtonText("3");
            button_btn3_enable4.SetButtonText("4");
            button_btn3_enable5.SetButtonText("5");
            button_btn3_enable6.SetButtonText("6");
            button_btn3_enable7.SetButtonText("7");
            button_btn3_enable8.SetButtonText("8");

            button_btn4_enable1.SetButtonText("1");
            button_btn4_enable2.SetButtonText("2");
            button_btn4_enable3.SetButtonText("3");
            button_btn4_enable4.SetButtonText("4");
            button_btn4_enable5.SetButtonText("5");
            button_btn4_enable6.SetButtonText("6");
            button_btn4_enable7.SetButtonText("7");
            button_btn4_enable8.SetButtonText("8");

            button_btn5_enable1.SetButtonText("1");
            button_btn5_enable2.SetButtonText("2");
            button_btn5_enable3.SetButtonText("3");
            button_btn5_enable4.SetButtonText("4");
            button_btn5_enable5.SetButtonText("5");
            button_btn5_enable6.SetButtonText("6");
            button_btn5_enable7.SetButtonText("7");
            button_btn5_enable8.SetButtonText("8");

            button_btn6_enable1.SetButtonText("1");
            button_btn6_enable2.SetButtonText("2");
            button_btn6_enable3.SetButtonText("3");
            button_btn6_enable4.SetButtonText("4");
            button_btn6_enable5.SetButtonText("5");
            button_btn6_enable6.SetButtonText("6");
            button_btn6_enable7.SetButtonText("7");
            button_btn6_enable8.SetButtonText("8");

            button_btn7_enable1.SetButtonText("1");
            button_btn7_enable2.SetButtonText("2");
            button_btn7_enable3.SetButtonText("3");
            button_btn7_enable4.SetButtonText("4");
            button_btn7_enable5.SetButtonText("5");
            button_btn7_enable6.SetButtonText("6");
            button_btn7_enable7.SetButtonText("7");
            button_btn7_enable8.SetButtonText("8");

            button_btn8_enable1.SetButtonText("1");
            button_btn8_enable2.SetButtonText("2");
            button_btn8_enable3.SetButtonText("3");
            button_btn8_enable4.SetButtonText("4");
            button_btn8_enable5.SetButtonText("5");
            button_btn8_enable6.SetButtonText("6");
            button_btn8_enable7.SetButtonText("7");
            button_btn8_enable8.SetButtonText("8");

            button_btn9_enable1.SetButtonText("1");
            button_btn9_enable2.SetButtonText("2");
            button_btn9_enable3.SetButtonText("3");
            button_btn9_enable4.SetButtonText("4");
            button_btn9_enable5.SetButtonText("5");
            button_btn9_enable6.SetButtonText("6");
            button_btn9_enable7.SetButtonText("7");
            button_btn9_enable8.SetButtonText("8");

            button_btn10_enable1.SetButtonText("1");
            button_btn10_enable2.SetButtonText("2");
            button_btn10_enable3.SetButtonText("3");
            button_btn10_enable4.SetButtonText("4");
            button_btn10_enable5.SetButtonText("5");
            button_btn10_enable6.SetButtonText("6");
            button_btn10_enable7.SetButtonText("7");
            button_btn10_enable8.SetButtonText("8");

            button_btn11_enable1.SetButtonText("1");
            button_btn11_enable2.SetButtonText("2");
            button_btn11_enable3.SetButtonText("3");
            button_btn11_enable4.SetButtonText("4");
            button_btn11_enable5.SetButtonText("5");
            button_btn11_enable6.SetButtonText("6");
            button_btn11_enable7.SetButtonText("7");
            button_btn11_enable8.SetButtonText("8");

            button_btn12_enable1.SetButtonText("1");
            button_btn12_enable2.SetButtonText("2");
            button_btn12_enable3.SetButtonText("3");
            button_btn12_enable4.SetButtonText("4");
            button_btn12_enable5.SetButtonText("5");
            button_btn12_enable6.SetButtonText("6");
            button_btn12_enable7.SetButtonText("7");
            button_btn12_enable8.SetButtonText("8");

            button_btn13_enable1.SetButtonText("1");
            button_btn13_enable2.SetButtonText("2");
            button_btn13_enable3.SetButtonText("3");
            button_btn13_enable4.SetButtonText("4");
            button_btn13_enable5.SetButtonText("5");
            button_btn13_enable6.SetButtonText("6");
            button_btn13_enable7.SetButtonText("7");
            button_btn13_enable8.SetButtonText("8");
        }


        /// <summary>
        /// Returns true (update needed) when the zonemix version cannot be read or the type is not
        /// ZMPS; otherwise it is an exact string comparison, so "1.7" and "1.7.0" count as
        /// different.
        /// </summary>
        public bool Helper_CheckDoesTheFirmwareRequireUpdate(string accessoryFirmwareVersion, PagerControlEnumType pagerControlType)
        {
            VersionNumbers zonemixVersionWithoutWildcards = new VersionNumbers();

            if (Helpers.Helper_VersionHandler.VersionController_GetVersionNumbersFromExistingZonemix(ref zonemixVersionWithoutWildcards) != String.Empty)
                return true;

            if (pagerControlType != PagerControlEnumType.ZMPS)
                return true;

            string currentFwVersion = zonemixVersionWithoutWildcards.ZMPS.Major.ToString() + "." + zonemixVersionWithoutWildcards.ZMPS.Minor.ToString() + "." + zonemixVersionWithoutWildcards.ZMPS.Build.ToString();
            // A component of -1 becomes 0 before comparison, e.g. Major 2, Minor -1, Build 4 gives
            // "2.-1.4" and then "2.0.4".
            currentFwVersion = currentFwVersion.Replace("-1", "0");

            if (accessoryFirmwareVersion == currentFwVersion)
                return false;

            return true;
        }

        /// <summary>
        /// Called with the pager's live state; updates the status text, identify toggle and
        /// new-device button, and on the first online call after an offline one runs the deferred
        /// identify-off and firmware checks.
        /// </summary>
        public void Helper_UpdatePagerStatus(bool onlineFlag)
        {
            // trigger flags to send "identify off" & check for FW update
            if (!onlineFlag)
            {
                // Going offline arms both deferred actions; they cannot run now because the device
                // is unreachable.
                sendIdentifyCmdOffFlag = true;
                checkFirmwareUpdateFlag = true;
            }

            if (sendIdentifyCmdOffFlag == true)
            {
                // don't clear your flag until after you are back online
                if (onlineFlag)
                {
                    sendIdentifyCmdOffFlag = false;
                    // The flag is cleared before this test, so if offline mode is on or the
                    // updater disallows execution the identify-off command is skipped for this
                    // reconnect and not retried later.
                    if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag && ((MainWindow)Application.Current.MainWindow).Updater_GetAllowExecuteFlag())
                    {
                        // An empty console reply counts as failure; the error dialog is shown and
                        // the method returns before the status text, toggle and firmware check
                        // below are touched.
                        if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("identify " + tabItem_serialNumberShort + " off") == String.Empty)
                        {
                            Helper_Popup_ShowErrorDialog("Failed to turn off identify mode");
                            return;
                        }
                    }
                }
            }

            this.online_status.Text = onlineFlag ? "ONLINE" : "OFFLINE";
            this.online_status.Foreground = onlineFlag ? Brushes.Green : Brushes.Red;

            if(onlineFlag)
                this.toggle_identify.IsEnabled = true;
            else
                this.toggle_identify.IsEnabled = false;
            // The new-device button is visible only while the pager is offline, and the identify
            // toggle is enabled only while it is online.
            this.button_pagerX_new_device.Visibility = onlineFlag ? Visibility.Hidden : Visibility.Visible;

            // turn off identify indicator when we go offline
            if (!onlineFlag)
                toggle_identify.IsChecked = false;

            // check for do I need to update the device, if so update it
            if (checkFirmwareUpdateFlag == true)
            {
                // don't clear your flag until after you are back online
                if (onlineFlag)
                {
                    // Cleared before the work starts, so a failure further down does not re-arm
                    // the check; it waits for the next offline-then-online cycle.
                    checkFirmwareUpdateFlag = false;
                    VersionNumbers zonemixVersion = new VersionNumbers();
                    string errMessage = String.Empty;

                    // On a read error the alert is shown and the firmware check is skipped.
                    if ((errMessage = Helpers.Helper_VersionHandler.VersionController_GetVersionNumbersFromExistingZonemix(ref zonemixVersion)) != String.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(errMessage, "Error", PromptAlertWindowButtonEnum.Cancel);
                        return;
                    }

                    string accessoryFWVersion = String.Empty, zonemixFWVersion = String.Empty;

                    // The zonemix version string is filled only when the accessory version was
                    // read and the serial contains "EG"; otherwise it stays empty, and because
                    // Contains("") is true the else branch runs with no update.
                    if ((accessoryFWVersion = Helpers.Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_GetFirmwareVersion(tabItem_serialNumberShort)) != String.Empty)
                        if (this.tabItem_serialNumberShort.Contains("EG"))
                            zonemixFWVersion = zonemixVersion.ZMPS.Major.ToString() + "." + zonemixVersion.ZMPS.Minor.ToString() + "." + zonemixVersion.ZMPS.Build.ToString();

                    // Example: accessory "1.7.0" against zonemix "1.8.2" starts an update, while
                    // "1.8.2" against "1.8.2" goes to the else branch.
                    if (!accessoryFWVersion.Contains(zonemixFWVersion))
                    {
                        ((MainWindow)Application.Current.MainWindow).StopLocalUpdater();
                        ((MainWindow)Application.Current.MainWindow).StopUpdater();
                        // Both updaters are stopped before this block, and the finally restarts
                        // them even when the update or zip export throws.
                        try
                        {
                        // The user is told before flashing starts; the readback afterwards
                        // refreshes this tab's UI from the updated device.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("This accessory's firmware version is not compatible and will be updated.", "Attention", PromptAlertWindowButtonEnum.Continue);
                        Helpers.Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_UpdateSlaveFirmware(tabItem_serialNumberShort, 0, 0);
                        Helper_ReadbackPagersConfigAndUpdateUI();

                        string res = Helpers.Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);

                        // Export failure is detected by the "ERROR" substring; the prefix is
                        // stripped from the message and the exception propagates to the caller
                        // after the finally block.
                        if (res.Contains("ERROR"))
                            throw new Exception("Failed to save zip configurations.\nError was: " + res.Replace("ERROR: ", ""));

                        }
                        finally
                        {
                        ((MainWindow)Application.Current.MainWindow).StartLocalUpdater();
                        ((MainWindow)Application.Current.MainWindow).StartUpdater();
                        }
                        // Returning here skips the repository version comparison in the else
                        // branch for this reconnect.
                        return; // skip updating the version in case there's an error
                    }
                    else
                    {
                        // Firmware matches the zonemix: compare the live accessory version with
                        // the app version stored in the repository, e.g. stored "1.7.0" and live
                        // "1.8.2" differ, so the version JSON is rewritten and the configuration
                        // zip exported again.
                        string oppVersionExisting = RepoHandler_Get.RepoGet_external_pagerX_app(tabItem_index);

                        // see if the version in openzonemixerconfig.oppJ is different than what is read live from the device
                        if (accessoryFWVersion != oppVersionExisting)
                        {
                            Helpers.Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_UpdateSlaveVersionJSON(tabItem_serialNumberShort, false);

                            string res = Helpers.Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);

                            if (res.Contains("ERROR"))
                                throw new Exception("Failed to save zip configurations.\nError was: " + res.Replace("ERROR: ", ""));
                        }
                    }
                }
            }
        }
    }
}
