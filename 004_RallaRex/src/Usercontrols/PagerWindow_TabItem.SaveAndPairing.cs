/*
 * Pairs a pager accessory with this tab, keeps its configuration as JSON files in a local folder
 * named after the pager's short serial, and sends those files to the mixer so the mixer can update
 * the pager. Pairing sends the "pair slave" console command, checks the reply, updates the pager
 * firmware when needed, then saves through the same save path with pair mode on. Any failure after
 * the tab has taken a serial ends in Helper_DeletePairedPager. Save, readback and reset share the
 * tab's state: tabItem_serialNumberShort/Full, ActivePagerControlType, configVersionNumber and
 * configurationFileList. Readback and save read the short serial set by
 * Helper_Tab_AllocatePagersSerialNumber or by pairing. The background updaters are stopped around
 * console traffic and started again afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json;
using RallaRex.Helpers;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Pairing, naming, identify, configuration save and readback of the pager on this tab. The
    /// configuration lives as btn1..13.json, led1..2.json and version.json in the pager's slave
    /// folder, locally and on the device (D:/slaves/serial/).
    /// </summary>
    public partial class PagerWindow_TabItem : UserControl
    {
        /// <summary>
        /// Gives 13 button files (btn1..btn13) and 2 status light files (led1..led2); the 13-entry
        /// control arrays in Helper_Button_WriteConfigurationToUI must match PagerButtonCount.
        /// </summary>
        private const int PagerButtonCount = 13;
        private const int PagerLedCount = 2;

        /// <summary>
        /// Casts the application's main window to MainWindow on every access, so it throws while
        /// the main window is of another type.
        /// </summary>
        private MainWindow MainWindowRef
        {
            get { return (MainWindow)Application.Current.MainWindow; }
        }

        #region Save and readback

        /// <summary>
        /// Writes this tab's configuration files and, online, sends them to the pager and has the
        /// mixer update it. Outside pairing the pager must be online.
        /// </summary>
        public bool Helper_PerformSaveConfiguration(bool flag_waitForReboot, bool flag_pairMode)
        {
            // The offline check applies only online and outside pair mode. Pair mode skips it, so
            // a pager being paired is saved even while this tab's status text reads "OFFLINE";
            // offline mode skips it because nothing is sent.
            if (!flag_pairMode && !MainWindowRef.OfflineModeFlag && online_status.Text == "OFFLINE")
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Pager: " + textbox_pagerX_device_name.Text + " is offline.\nPlease wait and ensure the pager is connected.", "Save Configuration", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            // The warning is cleared before the type check, so an empty tab also clears it and
            // reports success.
            save_warning.Visibility = Visibility.Hidden;
            if (ActivePagerControlType == PagerControlEnumType.None)
                return true;

            // The number is raised before the files are built so that version.json carries the new
            // value. It stays raised even when file generation then fails.
            configVersionNumber++;
            // The generator has already shown its own alert, and the updaters have not been
            // stopped yet, so returning here needs no cleanup.
            if (!Helper_ConfigFiles_GeneratePagerConfig())
                return false;

            // In offline mode the files are only written locally. The success text goes through
            // Helper_Popup_ShowErrorDialog and so appears under the "Attention" title.
            if (MainWindowRef.OfflineModeFlag)
            {
                Helper_Popup_ShowErrorDialog("Successfully updated local offline configuration");
                return true;
            }

            bool returnValue = true;
            // From here on, every path that returns normally reaches
            // StartLocalUpdater/StartUpdater at the end.
            MainWindowRef.StopLocalUpdater();
            MainWindowRef.StopUpdater();
            MainWindowRef.ProgressStart("Updating pager configuration");
            for (int i = 0; i < configurationFileList.Count; i++)
            {
                // Progress is an integer percentage after each file. With the 16 files (13 + 2 +
                // 1), the first file gives 100*1/16 = 6 and the last gives 100.
                MainWindowRef.ProgressUpdate((100 * (i + 1)) / configurationFileList.Count);
                MainWindowRef.Helper_AccessoryX_SendConfigToDevice(Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + tabItem_serialNumberShort, configurationFileList[i]),
                                                                  "D:/slaves/" + tabItem_serialNumberShort + "/" + configurationFileList[i], false);
            }
            MainWindowRef.ProgressStop();

            // Up to 10 seconds for the pager to be back in its application before it is updated.
            bool verifyUp = false;
            for (int i = 0; i < 100 && !verifyUp; i++)
            {
                // Any non-empty console reply counts as the pager being back in its application;
                // the text of the reply is not inspected.
                verifyUp = MainWindowRef.MainWindow_SendCommand_Console("slave isinapp " + tabItem_serialNumberShort) != string.Empty;
                if (!verifyUp)
                    MainWindowHelper.Helper_WaitForXMilliSeconds(100, true, "Processing...");
            }
            // The update command is sent only after the pager has answered. A failure in either
            // step returns false but still falls through to restart the updaters.
            if (!verifyUp)
            {
                Helper_Popup_ShowErrorDialog("Pager timed out when coming online after sending configuration files");
                returnValue = false;
            }
            else if (MainWindowRef.MainWindow_SendCommand_Console("slave update " + tabItem_serialNumberShort) == string.Empty)
            {
                Helper_Popup_ShowErrorDialog("Failed to update the pager with the new configuration");
                returnValue = false;
            }
            else if (flag_waitForReboot)
            {
                // The fixed 15-second wait runs only after a successful update; pairing passes
                // true here.
                MainWindowHelper.Helper_WaitForXSeconds(15, "Rebooting accessory");
            }

            MainWindowRef.StartLocalUpdater();
            MainWindowRef.StartUpdater();
            return returnValue;
        }

        /// <summary>
        /// Writes the button, status light and version files of this pager into its local slave
        /// folder and lists them in configurationFileList.
        /// </summary>
        private bool Helper_ConfigFiles_GeneratePagerConfig()
        {
            // Builds the same folder the save and readback paths use: the slave folder path
            // followed directly by the short serial.
            string configFolder = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + tabItem_serialNumberShort;
            // Maps each file name to the object that is serialised into it with default JSON
            // settings.
            Dictionary<string, object> files = new Dictionary<string, object>();
            for (int i = 0; i < PagerButtonCount; i++)
                files.Add("btn" + (i + 1) + ".json", Helper_GenerateButtonXConfig(i, ActivePagerControlType));
            for (int i = 0; i < PagerLedCount; i++)
                files.Add("led" + (i + 1) + ".json", Helper_GenerateLedXConfig(i, ActivePagerControlType));
            files.Add("version.json", Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3),
                RepoHandler_Get.RepoGet_external_pagerX_name(tabItem_index), RepoHandler_Get.RepoGet_external_pagerX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_pagerX_app(tabItem_index),
                RepoHandler_Get.RepoGet_external_pagerX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_pagerX_model(tabItem_index)));

            // The list is rebuilt on each call, so after a write error it names only the files
            // written before the exception.
            configurationFileList = new List<string>();
            try
            {
                // CreateDirectory does nothing when the folder already exists; existing files are
                // then overwritten.
                Directory.CreateDirectory(configFolder);
                foreach (KeyValuePair<string, object> file in files)
                {
                    File.WriteAllText(Path.Combine(configFolder, file.Key), JsonConvert.SerializeObject(file.Value));
                    configurationFileList.Add(file.Key);
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the saved files of this tab's pager back into the controls.
        /// </summary>
        public bool Helper_ReadbackPagersConfigAndUpdateUI()
        {
            // A tab with no pager has nothing to read, and that counts as success.
            if (ActivePagerControlType == PagerControlEnumType.None)
                return true;
            try
            {
                string configFolder = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + tabItem_serialNumberShort;
                // Puts the tab's full serial back into the repository entry before the files of
                // that pager are read.
                MainWindowRef.ActiveRepo.external.pager[tabItem_index].serial = tabItem_serialNumberFull;
                for (int i = 0; i < PagerButtonCount; i++)
                {
                    string buttonFile = Path.Combine(configFolder, "btn" + (i + 1) + ".json");
                    // A missing button file leaves that button's controls as they are. Status
                    // light files are not read back.
                    if (File.Exists(buttonFile))
                        Helper_Button_WriteConfigurationToUI(i, Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(File.ReadAllText(buttonFile).Trim()));
                }
                string versionFile = Path.Combine(configFolder, "version.json");
                if (File.Exists(versionFile))
                {
                    Config_Version config_version = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(File.ReadAllText(versionFile).Trim());
                    // Restores the saved counter so that the next save continues from it: saved 4,
                    // next save writes 5.
                    configVersionNumber = config_version.ConfigVersionNumber;
                    // The name from the file goes through Handle_UpdateDeviceNameButton, which
                    // stores it in the repository and renames the tab header.
                    Handle_UpdateDeviceNameButton(tabItem_index, config_version.DeviceName);
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to read back the pager configuration. Error is " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows one button's saved setting: disabled, a pre-recorded message or zone select, with
        /// its paging and chime outputs.
        /// </summary>
        private void Helper_Button_WriteConfigurationToUI(int buttonIndex, Config_Button button)
        {
            // Both arrays are indexed by buttonIndex 0..12; any other index throws
            // IndexOutOfRangeException.
            TextBox[] textBoxes = { textBox_pager_button1, textBox_pager_button2, textBox_pager_button3, textBox_pager_button4, textBox_pager_button5, textBox_pager_button6, textBox_pager_button7,
                                    textBox_pager_button8, textBox_pager_button9, textBox_pager_button10, textBox_pager_button11, textBox_pager_button12, textBox_pager_button13 };
            ComboBox[] comboBoxes = { comboBox_pager_button1, comboBox_pager_button2, comboBox_pager_button3, comboBox_pager_button4, comboBox_pager_button5, comboBox_pager_button6, comboBox_pager_button7,
                                      comboBox_pager_button8, comboBox_pager_button9, comboBox_pager_button10, comboBox_pager_button11, comboBox_pager_button12, comboBox_pager_button13 };

            MenuItem menuItem;
            // The order decides the kind: not used gives the disabled item; used with a file name
            // gives the first custom-message item; used without one gives zone select.
            if (!button.Btn.Used)
                menuItem = MenuItem_Create_Disabled();
            else if (!string.IsNullOrEmpty(button.Btn.Filename))
                menuItem = (MenuItem)MenuItem_Create_All_CustomMessage().Items[0];
            else
                menuItem = MenuItem_Create_All_ZoneSelect();

            // The menu item's Tag carries the MenuItemData, and its header becomes the text box's
            // default text.
            MenuItemData menuItemData = (MenuItemData)menuItem.Tag;
            textBoxes[buttonIndex].Text = menuItem.Header.ToString();
            // For menu data tagged "mgzzzz", the file name is copied into its command and the box
            // shows "Play: " plus the name without extension, so "chime.wav" shows "Play: chime".
            if (menuItemData.Tag == "mgzzzz")
            {
                menuItemData.Command.btn_filename = button.Btn.Filename;
                textBoxes[buttonIndex].Text = "Play: " + Path.GetFileNameWithoutExtension(button.Btn.Filename);
            }
            // The chosen item is kept in the combo box's Tag, not in its selected item.
            comboBoxes[buttonIndex].Tag = menuItemData;

            // An unused button has its output selectors hidden; zones and chime are applied only
            // to a used one.
            Helper_ButtonX_buttonStateY_hide(buttonIndex, !button.Btn.Used);
            if (button.Btn.Used)
                Helper_SetOutputSelectorValueFromSiblingControl(comboBoxes[buttonIndex], button.Btn.Zones, button.Btn.Chime);
        }

        /// <summary>
        /// Finds the pager whose saved version.json names this tab and takes its serial numbers.
        /// </summary>
        private bool Helper_Tab_AllocatePagersSerialNumber()
        {
            try
            {
                // Starting from None means a tab with no matching folder ends up empty.
                ActivePagerControlType = PagerControlEnumType.None;
                foreach (string folder in Directory.GetDirectories(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName()))
                {
                    string versionFile = Path.Combine(folder, "version.json");
                    // Only folders whose name starts with "EG" and that hold a version.json are
                    // considered, the same prefix pairing requires of a short serial.
                    if (!Path.GetFileName(folder).StartsWith("EG") || !File.Exists(versionFile))
                        continue;
                    Config_Version config_version = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(File.ReadAllText(versionFile).Trim());
                    // The first folder whose TabIndex equals this tab wins; later matches are not
                    // looked at.
                    if (config_version.TabIndex == tabItem_index)
                    {
                        tabItem_serialNumberShort = Path.GetFileName(folder);
                        tabItem_serialNumberFull = config_version.SerialNumber;
                        configVersionNumber = config_version.ConfigVersionNumber;
                        ActivePagerControlType = PagerControlEnumType.ZMPS;
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                // An unreadable version.json stops the whole search. Because of the break, a match
                // has never been made at this point, so the type is still None.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate tab with serial number. Error is " + ee.Message, "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Empties the tab: no serial, every button disabled, the pairing page shown.
        /// </summary>
        public void Helper_ResetTabItemToNone()
        {
            // The serials and type are cleared first, so the button rewrite and naming below act
            // on an empty tab.
            tabItem_serialNumberFull = "";
            tabItem_serialNumberShort = "";
            ActivePagerControlType = PagerControlEnumType.None;
            for (int i = 0; i < PagerButtonCount; i++)
                Helper_Button_WriteConfigurationToUI(i, new Config_Button());
            label_nodeviceNotice.Content = "No device configured yet for Pager " + (tabItem_index + 1);
            // Handle_UpdateDeviceNameButton also stores "Unused" as the pager name in the
            // repository.
            Handle_UpdateDeviceNameButton(tabItem_index, "Unused");
            Handle_setupWizardSteps(0);
        }

        /// <summary>
        /// Zones 5 to 8 exist only on the 8-zone mixer.
        /// </summary>
        private void UpdateZoneSelectorVisibilityBasedOnZonemixModel()
        {
            // On the 8-zone model every zone control stays visible. On other models, zones 5 to 8
            // of all 13 buttons are hidden, 52 controls found by names such as
            // "button_btn3_enable5".
            if (MainWindowRef.ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX8)
                return;
            for (int button = 1; button <= PagerButtonCount; button++)
                for (int zone = 5; zone <= 8; zone++)
                    ((Button_Tristate)FindName("button_btn" + button + "_enable" + zone)).Visibility = Visibility.Hidden;
        }

        #endregion

        #region Pairing

        private void Button_pagerX_new_device_Clicked(object sender, RoutedEventArgs e)
        {
            // Only Continue proceeds; the discover handler is then called directly with null
            // sender and arguments.
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Please put the pager into pairing mode \nPAIRING PROCESS: Press and HOLD for " + pairTimeXSeconds + " seconds.\nOnce in pairing mode select continue to proceed.", "Attention", PromptPopupWindowButtonEnum.ContinueCancel))
            {
                Button_pagerX_discover_Clicked(null, null);
            }
        }

        /// <summary>
        /// Pairs the pager that is in pairing mode with this tab: reads its serial and firmware,
        /// updates the firmware when it does not match, saves the tab's configuration to it and
        /// backs up the accessory configuration.
        /// </summary>
        private void Button_pagerX_discover_Clicked(object sender, RoutedEventArgs e)
        {
            // Pairing needs the console, so offline mode does nothing.
            if (MainWindowRef.OfflineModeFlag)
                return;

            // The menus are rebuilt and the tab emptied before pairing, so an early return below
            // leaves the tab empty.
            InitializeMenuItem();
            Helper_ResetTabItemToNone();
            // The finally block restarts both updaters on every exit, including each early return.
            MainWindowRef.StopLocalUpdater();
            MainWindowRef.StopUpdater();
            try
            {
                // The reply must contain both "fw_version " and "model "; otherwise no field is
                // parsed.
                string consoleResponse = MainWindowRef.MainWindow_SendCommand_Console("pair slave");
                if (!consoleResponse.Contains("fw_version ") || !consoleResponse.Contains("model "))
                {
                    Helper_Popup_ShowErrorDialog("Failed to get pairing response.\nPlease ensure that the pager is in pairing mode.");
                    return;
                }
                // Each value is the text after the first occurrence of its key, up to the next
                // carriage return; the "model " field holds the full serial.
                string firmwareVersion = Regex.Split(Regex.Split(consoleResponse, "fw_version ")[1], "\\r")[0];
                string serialFull = Regex.Split(Regex.Split(consoleResponse, "model ")[1], "\\r")[0];
                // The full serial must be 16 characters. The short serial is its last 8, so
                // "ABCDEFGHEG123456" gives "EG123456".
                if (serialFull.Length != 16)
                {
                    Helper_Popup_ShowErrorDialog("Serial number length read from pager is invalid.\nValue read is " + serialFull);
                    return;
                }
                string serialShort = serialFull.Remove(0, 8);
                // A device whose short serial does not start with "EG" is removed from the mixer,
                // and the tab stays empty.
                if (!serialShort.StartsWith("EG"))
                {
                    Helper_Popup_ShowErrorDialog("Invalid pager is detected.\nPlease make sure that only pagers are set to pairing mode.");
                    MainWindowRef.MainWindow_SendCommand_Console("slave delete " + serialShort);
                    return;
                }

                tabItem_serialNumberFull = serialFull;
                tabItem_serialNumberShort = serialShort;
                ActivePagerControlType = PagerControlEnumType.ZMPS;
                // Resetting to 0 means the first save below writes version 1.
                configVersionNumber = 0;
                // The repository entry is filled before the firmware step, because the save reads
                // name, serial and app from it.
                MainWindowRef.ActiveRepo.external.pager[tabItem_index].model = "ZMPS";
                MainWindowRef.ActiveRepo.external.pager[tabItem_index].serial = serialFull;
                MainWindowRef.ActiveRepo.external.pager[tabItem_index].app = firmwareVersion;

                // The firmware is updated only when Helper_CheckDoesTheFirmwareRequireUpdate says
                // so; a failed update removes the pager again.
                if (Helper_CheckDoesTheFirmwareRequireUpdate(firmwareVersion, ActivePagerControlType) &&
                    !Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_UpdateSlaveFirmware(serialShort, 0, 0))
                {
                    Helper_DeletePairedPager("Failed to update the pager firmware");
                    return;
                }

                Handle_setupWizardSteps(1);
                textBlock_pagerX_Serial.Text = serialFull;
                textBlock_pagerX_App.Text = firmwareVersion;
                textBlock_pagerX_Model.Text = "ZMPS";
                Handle_UpdateDeviceNameButton(tabItem_index, "ZMPS");

                // Saves with the reboot wait and pair mode on. The device configuration is
                // downloaded only if the save succeeded, and either failure removes the pager.
                if (!Helper_PerformSaveConfiguration(true, true) || !Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_DownloadSlaveCFGFromDevice(serialShort))
                {
                    Helper_DeletePairedPager("Failed to save the configuration to the pager");
                    return;
                }

                // A result containing "ERROR" is reported with the "ERROR:" prefix stripped; it
                // does not undo the pairing.
                string result = Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
                if (result.Contains("ERROR"))
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to save configurations.\nError was: " + result.Replace("ERROR:", ""), "Error", PromptAlertWindowButtonEnum.Continue);
            }
            finally
            {
                MainWindowRef.StartLocalUpdater();
                MainWindowRef.StartUpdater();
            }
        }

        // Removes a half-paired pager from the mixer and empties the tab.
        private void Helper_DeletePairedPager(string message)
        {
            // The delete command must run before Helper_ResetTabItemToNone clears
            // tabItem_serialNumberShort.
            Helper_Popup_ShowErrorDialog(message);
            MainWindowRef.MainWindow_SendCommand_Console("slave delete " + tabItem_serialNumberShort);
            Helper_ResetTabItemToNone();
        }

        private void Button_pagerX_disconnect_Clicked(object sender, RoutedEventArgs e)
        {
            // Answering No leaves everything unchanged.
            if (!MainWindowHelper.Helper_Popup_ShowPromptMessage("Are you sure to disconnect this pager?", "Attention", PromptPopupWindowButtonEnum.YesNo))
                return;

            if (!MainWindowRef.OfflineModeFlag)
            {
                // Online, the pager is removed from the mixer and its local folder is deleted with
                // all its files, with deletion errors ignored. Offline, only the tab is reset and
                // the folder is kept.
                MainWindowRef.MainWindow_SendCommand_Console("slave delete " + tabItem_serialNumberShort);
                try
                {
                    Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + tabItem_serialNumberShort, true);
                }
                catch
                {
                }
            }
            Helper_ResetTabItemToNone();
            Handle_UpdateDeviceNameButton(tabItem_index, "Unused");
            if (!MainWindowRef.OfflineModeFlag)
            {
                // The accessory configuration backup is exported again only online, so that it no
                // longer lists this pager.
                string result = Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
                if (result.Contains("ERROR"))
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to save configuration after disconnecting device.\nError was: " + result.Replace("ERROR:", ""), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        #endregion

        #region Name, identify and button menus

        private void Button_pagerX_device_name_Clicked(object sender, MouseButtonEventArgs e)
        {
            // Only one name window exists at a time. A new one is made when there is none or the
            // last one was closed; otherwise the open one is brought forward. ShowDialog blocks
            // until it closes.
            if (DeviceNameChangeWindow == null || DeviceNameChangeWindow.IsLoaded == false)
            {
                DeviceNameChangeWindow = new NameChangeWindow();
                DeviceNameChangeWindow.ShowInTaskbar = true;
                DeviceNameChangeWindow.Owner = Application.Current.MainWindow;
                DeviceNameChangeWindow.TitleText = "Device name change";
                DeviceNameChangeWindow.NameText = RepoHandler_Get.RepoGet_external_pagerX_name(tabItem_index);
                // The window is given Handle_UpdateDeviceNameButton as its callback for the new
                // name.
                DeviceNameChangeWindow.performNameUpdate = Handle_UpdateDeviceNameButton;
                DeviceNameChangeWindow.UpdateFormValues(0);
                DeviceNameChangeWindow.ShowDialog();
            }
            else
            {
                DeviceNameChangeWindow.Activate();
            }
        }

        /// <summary>
        /// Stores the pager name, shows it and renames the tab header.
        /// </summary>
        private void Handle_UpdateDeviceNameButton(int index, string name)
        {
            // When the repository save fails, the text box and the tab header keep their old name.
            if (!RepoHandler_Save.RepoSave_external_pagerX_name(tabItem_index, name))
            {
                Helper_Popup_ShowErrorDialog("Failed to update name.");
                return;
            }
            textbox_pagerX_device_name.Text = name;
            RedrawButton_device_name();
            // Renames the tab in the first open PagersWindow only; with none open, only this
            // control changes.
            Application.Current.Windows.OfType<PagersWindow>().FirstOrDefault()?.UpdateTabName(tabItem_index, name);
        }

        /// <summary>
        /// A name longer than one line is drawn smaller.
        /// </summary>
        private void RedrawButton_device_name()
        {
            // LineCount counts wrapped lines. Two or more lines give font size 10 with negative
            // vertical padding; one line gives size 12 with no padding.
            bool twoLines = textbox_pagerX_device_name.LineCount > 1;
            textbox_pagerX_device_name.FontSize = twoLines ? 10 : 12;
            textbox_pagerX_device_name.Padding = twoLines ? new Thickness(0, -3, 0, -3) : new Thickness(0);
        }

        /// <summary>
        /// The read-only text box lies over its combo box: a click opens or closes the combo box.
        /// </summary>
        private void textBox_pager_ButtonX_Clicked(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            // The combo box is taken as the first child of the nearest Grid ancestor, so the
            // layout must keep it at Children[0].
            ComboBox comboBox = Helper_ViewController.FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox;
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        /// <summary>
        /// Turns the pager's identify indicator on or off; on failure the toggle goes back.
        /// </summary>
        private void Toggle_identify_Clicked(object sender, RoutedEventArgs e)
        {
            // Nothing is sent unless the tab reads "ONLINE" and the updater allows console
            // commands.
            if (online_status.Text != "ONLINE" || !MainWindowRef.Updater_GetAllowExecuteFlag())
                return;

            // By the time this event fires, IsChecked already holds the new state that was asked
            // for.
            bool on = toggle_identify.IsChecked == true;
            if (MainWindowRef.MainWindow_SendCommand_Console("identify " + tabItem_serialNumberShort + (on ? " on" : " off")) == string.Empty)
            {
                Helper_Popup_ShowErrorDialog("Failed to turn " + (on ? "on" : "off") + " identify mode");
                // Both handlers are detached while the toggle is set back, so the reset does not
                // run this method again and send another identify command.
                toggle_identify.Checked -= Toggle_identify_Clicked;
                toggle_identify.Unchecked -= Toggle_identify_Clicked;
                toggle_identify.IsChecked = !on;
                toggle_identify.Checked += Toggle_identify_Clicked;
                toggle_identify.Unchecked += Toggle_identify_Clicked;
            }
        }

        /// <summary>
        /// Every message on this tab, including the offline save success, is shown with the
        /// "Attention" title and an OK button.
        /// </summary>
        private void Helper_Popup_ShowErrorDialog(string message)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage(message, "Attention", PromptAlertWindowButtonEnum.OK);
        }

        #endregion
    }
}
