/*
 * Saves a wall panel accessory's configuration and handles the tab's disconnect, new-device,
 * GPO-settings, zone-selector and WPBT serial-number actions. Helper_PerformSaveConfiguration runs
 * the online and scheduler checks, validates the WPBT fields where needed and then calls
 * Helper_SaveConfiguration. Helper_SaveConfiguration bumps configVersionNumber, rebuilds
 * configurationFileList, stops both updaters, sends each file through the main window, polls the
 * console until the panel answers, issues "slave update", and restarts the updaters. Disconnect
 * sends "slave delete", removes the local slave folder, resets the tab and re-exports the
 * configuration. Zone buttons toggle one zone in the repository list for a combobox.
 */
using DevComponents.WpfSchedule;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Text.Json;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using RallaRex.Helpers;
using RallaRex.Repository;
using System.IO.Compression;
using Control = System.Windows.Controls.Control;
using Binding = System.Windows.Data.Binding;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        #region Helper functions
        /// <summary>
        /// Returns true when the configuration was saved or when the tab has no accessory type
        /// (None). Returns false if the panel is offline, the scheduler blocks saving, field
        /// validation fails or the save fails. flag_pairMode skips the offline and scheduler
        /// checks, and flag_bypassWPBTCheck is passed straight to the WPBT validators.
        /// </summary>
        public bool Helper_PerformSaveConfiguration(bool flag_waitForReboot, bool flag_bypassWPBTCheck, bool flag_pairMode, bool flag_fastReboot = false)
        {
            //If not in pairing mode, check for WallPanel online status and scheduler blocks.
            if (!flag_pairMode)
            {
                // Only the exact displayed text "OFFLINE" stops the save; any other status text
                // lets it continue.
                if (online_status.Text == "OFFLINE")
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanel: " + textbox_controlX_device_name.Text + " is offline.\nPlease wait and ensure the wallpanel is connected.", "Save Configuration", PromptAlertWindowButtonEnum.OK);
                    return false;
                }
                if (Helper_DoesSchedulerBlocksSaveConfiguration())
                {
                    return false;
                }
            }
            // The warning is hidden before validation runs, so it stays hidden even if validation
            // or the save then fails.
            save_warning.Visibility = System.Windows.Visibility.Hidden;
            switch (ActiveRemoteControlType)
            {
                // Returns without generating or sending any files and without writing the success
                // log line.
                case RemoteControlEnumType.None: return true;
                case RemoteControlEnumType.WPBT:
                    // WPBT and WPBT_EU differ only in which validator runs;
                    // Helper_SaveConfiguration is reached only after that validator returns true.
                    if (Helper_WPBT_VerifyAndValidateInputFields(flag_bypassWPBTCheck) == true)
                    {
                        if (Helper_SaveConfiguration(flag_waitForReboot, flag_pairMode, flag_fastReboot) == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case RemoteControlEnumType.WPBT_EU:
                    if (Helper_WPBT_EU_VerifyAndValidateInputFields(flag_bypassWPBTCheck) == true)
                    {
                        if (Helper_SaveConfiguration(flag_waitForReboot, flag_pairMode, flag_fastReboot) == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                // Every other accessory type is saved without field validation.
                default:
                    //save for all other accessory types goes here
                    if (Helper_SaveConfiguration(flag_waitForReboot, flag_pairMode, flag_fastReboot) == false)
                    {
                        return false;
                    }
                    break;
            }
            Console.WriteLine("Tab " + this.tabItem_index + " serial: " + tabItem_serialNumberShort + " has been successfully saved");
            return true;
        }
        #endregion

        #region Helper Functions Accessory Disconnect
        private void Button_controlX_disconnect_Clicked(object sender, RoutedEventArgs e)
        {
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Are you sure to disconnect this wallpanel?", "Attention", PromptPopupWindowButtonEnum.YesNo))
            {
                Button_controlX_disconnect_Confirm();
            }
        }
        private void Button_GPO_settings_Clicked(object sender, RoutedEventArgs e)
        {
            // Reuses the existing window while it is still loaded; otherwise builds a new one for
            // this tab index. ShowDialog blocks until that window closes.
            if (wallPanelGPOSettingsWindow == null || !wallPanelGPOSettingsWindow.IsLoaded)
            {
                wallPanelGPOSettingsWindow = new WallPanelGPOSettingsWindow(tabItem_index);
                wallPanelGPOSettingsWindow.ShowInTaskbar = true;
                wallPanelGPOSettingsWindow.Owner = System.Windows.Application.Current.MainWindow;
                wallPanelGPOSettingsWindow.UpdateFormValues();
                wallPanelGPOSettingsWindow.ShowDialog();
            }
            else
            {
                wallPanelGPOSettingsWindow.Activate();
            }
        }
        private void Button_controlX_disconnect_Confirm()
        {
            // In offline mode only the tab is reset: no console command, no folder deletion and no
            // configuration upload.
            if (MainWindowRef.OfflineModeFlag == true)
            {
                Helper_ResetTabItemToNone();
                return;
            }
            ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("slave delete " + tabItem_serialNumberShort);
            string appDataPath = RallaRex.Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath();
            // Local copy lives under the roaming app folder, e.g. <roaming>\slaves\<short serial>.
            string directoryToDelete = Path.Combine(appDataPath, "slaves\\" + tabItem_serialNumberShort);
            try
            {
                // Deletes recursively; any exception is swallowed, so a missing folder does not
                // stop the tab reset and upload below.
                Directory.Delete(directoryToDelete, true);
            }
            catch
            {
            }
            //if we got here, and no errors nor issues occurred delete from tab and upload config.json to master
            Helper_ResetTabItemToNone();
            // The result string is treated as a failure when it contains "ERROR"; the "ERROR:"
            // prefix is stripped before it is shown to the user.
            var locCFGResult = RallaRex.Helpers.Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
            if (locCFGResult.Contains("ERROR") == true)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to save configuration after disconnecting device.\nError was: " + locCFGResult.Replace("ERROR:", ""), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }
        private void Helper_DisconnectAccessory(string serialNumber_short)
        {
            // An empty console reply counts as failure; a non-empty reply is not inspected
            // further.
            if (((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("slave delete " + serialNumber_short) == string.Empty)
            {
                //we did not receive any results back from the console. warn user.
                Helper_Popup_ShowErrorDialog("Failed to delete device from the system");
                return;
            }
        }
        #endregion

        #region Helper Functions Accessory Connect
        private void Button_controlX_new_device_Clicked(object sender, RoutedEventArgs e)
        {
            // Only the Continue answer starts discovery; Cancel does nothing.
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Please put the wall panel into pairing mode \nPAIRING PROCESS: Press and HOLD for " + pairTimeXSeconds + " seconds,\nWP10 and WPBT - BOTTOM RIGHT and TOP LEFT buttons\nWP4R and WPVOL - Volume knob\nOnce in pairing mode select continue to proceed.", "Attention", PromptPopupWindowButtonEnum.ContinueCancel))
            {
                Button_controlX_new_device_Confirm();
            }
        }
        private void Button_controlX_new_device_Confirm()
        {
            // Calls the discover click handler directly, passing null for both sender and event
            // args.
            Button_controlX_discover_Clicked(null, null);
        }
        #endregion

        #region Other Helper Functions
        private void TextBlock_deviceName_Clicked(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        //############################
        // Zone selector functions
        //###########################
        private void ZoneSelector_Clicked(object sender, RoutedEventArgs e)
        {
            // Shown before the Tag is parsed, so the warning appears even when parsing fails and
            // nothing is saved.
            save_warning.Visibility = System.Windows.Visibility.Visible;
            Button btn = sender as System.Windows.Controls.Button;
            // Characters 4–5 of the Tag give the combobox index and 6–7 the zone index; e.g.
            // characters 4–7 of "0312" give combobox 3 and zone 12. A Tag shorter than 8
            // characters makes Substring throw, which the catch below logs.
            string stringNumber = btn.Tag.ToString();
            int comboboxIndex;
            int zoneIndex = 0;
            try
            {
                if (!int.TryParse(stringNumber.Substring(4, 2), out comboboxIndex))
                {
                    Console.WriteLine("There is an issue with parsing the combobox index from the zone selector");
                    return;
                }
                if (!int.TryParse(stringNumber.Substring(6, 2), out zoneIndex))
                {
                    Console.WriteLine("There is an issue with parsing the zoneindex index from the zone selector");
                    return;
                }

                // get existing zone layout
                List<int> outialist = RepoHandler_Get.RepoGet_external_remoteX_paramx(this.tabItem_index, comboboxIndex);
                // invert selected zone
                if (btn.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"])
                {
                    // The button's current style acts as the zone's state: an active style is
                    // switched to inactive and the zone is removed from the list; any other style
                    // is switched to active and the zone is added.
                    btn.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                    outialist.Remove(zoneIndex);
                }
                else
                {
                    btn.Style = (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    outialist.Add(zoneIndex);
                }
                // reflect changes
                RepoHandler_Save.RepoSave_external_remoteX_paramx(this.tabItem_index, comboboxIndex, outialist);
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed; if it happens before the save call, the
                // repository keeps its old zone list.
                Console.WriteLine("Error in ZoneSelector_Clicked, error: " + ex.Message.ToString());
                return;
            }
        }
        //########################
        // new config file format
        /////////////////////////
        public bool Helper_SaveConfiguration(bool flag_waitForReboot, bool flag_pairMode, bool flag_fastReboot = false)
        {
            bool returnValue = true;
            // A fresh list is created on every call, so file names from an earlier save are not
            // sent again. The loop below sends whatever names the generator leaves in it.
            this.configurationFileList = new List<string>();
            // The version is incremented on every call, including offline saves and saves whose
            // sending later fails.
            configVersionNumber++;
            //generate the config files
            // generate the functional config file for accessory
            //###############################
            this.Helper_ConfigFiles_GenerateFunctionalConfig(configVersionNumber, tabItem_serialNumberShort);
            //###############################

            if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag == true)
            {
                // Offline mode stops after generating the files locally; nothing is sent and the
                // updaters are neither stopped nor restarted.
                Helper_Popup_ShowErrorDialog("Successfully updated local offline configuration");
                return (true);
            }
            //stop the updater before sending the configuration to the device
            ((MainWindow)System.Windows.Application.Current.MainWindow).StopLocalUpdater();
            ((MainWindow)System.Windows.Application.Current.MainWindow).StopUpdater();

            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStart("Updating accessory configuration");
            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(0);
            //send the configuration accross to the wall panel
            for (var i = 0; i < this.configurationFileList.Count; i++)
            {
                //#####################
                //SEND THE FILE
                //#####################
                string sourceFilePath = RallaRex.Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + tabItem_serialNumberShort + "/" + configurationFileList[i];
                // The device-side path uses the fixed prefix D:/slaves/ plus the short serial and
                // the file name.
                string destinationFilePath = "D:/slaves/" + tabItem_serialNumberShort + "/" + configurationFileList[i];
                Console.WriteLine("XMODEM-ing: " + destinationFilePath);
                float progressValue = 0.0f;
                // Progress is set before each file is sent and rounded by adding 0.5 before
                // truncation; e.g. with 3 files the values 33.3, 66.7 and 100 become 33, 67 and
                // 100.
                progressValue = ((100.0f / this.configurationFileList.Count) * (i + 1));
                ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate((int)((progressValue) + 0.50f));
                ((MainWindow)System.Windows.Application.Current.MainWindow).Helper_AccessoryX_SendConfigToDevice(sourceFilePath, destinationFilePath, false);
            }
            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();
            // Polls up to 100 times with 100 ms waits, about 10 seconds. Any non-empty reply to
            // "slave isinapp" counts as the panel being back.
            bool verifyUp = false;
            //wait up to 10 seconds for the accessory to re-connect
            for (int i = 0; i < 100; i++)
            {
                if (((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("slave isinapp " + tabItem_serialNumberShort) != string.Empty)
                {
                    verifyUp = true;
                    break;
                }
                MainWindowHelper.Helper_WaitForXMilliSeconds(100, true, "Processing...");
            }
            // The first "slave update" is sent only if the panel came back; a timeout skips both
            // updates and the reboot wait.
            if (verifyUp == false)
            {
                Helper_Popup_ShowErrorDialog("Wall panel timed out when coming online after sending configuration files");
                returnValue = false;
            }
            //verify that the device actually becomes available - if so get the configfile of the accessory
            else if (((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("slave update " + tabItem_serialNumberShort) == string.Empty)
            {
                Helper_Popup_ShowErrorDialog("Failed to update accessory after firmware update");
                returnValue = false;
            }
            else
            {
                // wait for the wall panel to reboot
                if (flag_waitForReboot == true)
                {
                    //wait for the wall panel to reboot
                    if (flag_fastReboot == true)
                    {
                        // A fast reboot waits 3 seconds instead of 15; with flag_waitForReboot
                        // false there is no wait at all.
                        MainWindowHelper.Helper_WaitForXSeconds(3, "Rebooting accessory");
                    }
                    else
                    {
                        MainWindowHelper.Helper_WaitForXSeconds(15, "Rebooting accessory");
                    }
                }
                //run update again in case the accessory was not fully capable of loading the first time. This will ensure that we receive the correct zone data
                if (ActiveRemoteControlType != RemoteControlEnumType.WPBT)
                {
                    // Types other than WPBT, including WPBT_EU, get a second "slave update"; a
                    // failure here also makes the method return false.
                    if (((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("slave update " + tabItem_serialNumberShort) == string.Empty)
                    {
                        Helper_Popup_ShowErrorDialog("Failed to update accessory after firmware update again");
                        returnValue = false;
                    }
                    else
                    {
                        MainWindowHelper.Helper_WaitForXSeconds(3, "Please wait..");
                    }
                }
            }

            ((MainWindow)System.Windows.Application.Current.MainWindow).StartLocalUpdater();
            ((MainWindow)System.Windows.Application.Current.MainWindow).StartUpdater();
            // Reached on every online path, including the failure paths, so the updaters stopped
            // above are always restarted before returning.
            return returnValue;
        }

        private void Helper_Popup_ShowErrorDialog(string message)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage(message, "Attention", PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// ShowDialog blocks, so the field is read after the dialog closes and holds the callback's
        /// value if the positive action ran. If a dialog is already open it is only activated, and
        /// the previous field value is returned at once.
        /// </summary>
        private string Helper_GetWPBTSerialNumber()
        {
            this.Helper_ShowWPBTSerialRequestDialog();
            return (this.WPBTSerialNumber);
        }

        private void Helper_ShowWPBTSerialRequestDialog()
        {
            if (this.WPBTSerialNumberBox == null || !this.WPBTSerialNumberBox.IsLoaded)
            {
                this.WPBTSerialNumberBox = new WPBTSerialNumberWindow();
                this.WPBTSerialNumberBox.ShowInTaskbar = true;
                this.WPBTSerialNumberBox.Owner = System.Windows.Application.Current.MainWindow;
                // The dialog hands its entered serial back through this callback rather than
                // through a return value.
                this.WPBTSerialNumberBox.performPositiveAction = new Action<string>(Helper_SetWPBTSerialNumber);
                this.WPBTSerialNumberBox.UpdateFormValues();
                this.WPBTSerialNumberBox.ShowDialog();
            }
            else
            {
                this.WPBTSerialNumberBox.Activate();
            }
        }

        private void Helper_SetWPBTSerialNumber(string serialNumber)
        {
            // Stored in upper case, e.g. "ab12" is stored as "AB12".
            this.WPBTSerialNumber = serialNumber.ToUpper();
        }
    }
}
