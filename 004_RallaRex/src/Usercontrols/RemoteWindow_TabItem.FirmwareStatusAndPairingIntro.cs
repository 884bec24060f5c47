/*
 * Turns the wall panel tab's UI selections into rotary encoder configuration, checks and updates
 * accessory firmware over the main window's console commands, shows the panel's online state,
 * plays the pairing intro on the empty tab, resets the tab and loads Bluetooth settings from
 * KEY=value text. Throughout, an empty reply from MainWindow_SendCommand_Console is read as the
 * command failing. Helper_UpdateRemoteStatus links the parts: flags set while the panel is offline
 * are acted on at the next online call, which may run a firmware update with the main window's
 * updaters stopped around it. The pairing intro methods share one DispatcherTimer that
 * StartPairingIntroSequence creates on first use. These methods read and write WPF controls
 * directly, so they must be called on the UI thread.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Text.RegularExpressions;
using System.Management;

using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Helpers;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Threading;


namespace RallaRex.Usercontrols
{
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// Builds the rotary part of a configuration from the rotary controls that belong to the
        /// given panel type. The result starts with default encoder fields and is filled only when
        /// the matching text box mentions neither "disabled" nor "null". The left and right
        /// commands both come from the MenuItemData held in the matching combo box's Tag, so that
        /// Tag must hold a MenuItemData whenever the text is enabled, or the cast throws.
        /// </summary>
        public Config_Encoder Helper_GenerateEncoderXConfig(int encoderIndex, RemoteControlEnumType wallpanelType)
        {
            Config_Encoder encoderConfig = new Config_Encoder();

            // The inner encoder is created before any branch, so every return, including
            // unsupported types, carries a non-null Encoder.
            encoderConfig.Encoder = new Config_EncoderX(); // Define external button 1:


            if ((wallpanelType == RemoteControlEnumType.WP4R))
            {
                // ToLower makes the test case-insensitive, so for example "Volume (Disabled)"
                // leaves Used at its default and returns an encoder with no commands.
                if ((!(textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("disabled"))) && (!(textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("null"))))
                {
                    encoderConfig.Encoder.Used = true;
                    encoderConfig.Encoder.CommandLeft = ((MenuItemData)(comboBox_remote_4ButtonsWithVol_rotary.Tag)).Command.encoder_command_left;
                    encoderConfig.Encoder.CommandRight = ((MenuItemData)(comboBox_remote_4ButtonsWithVol_rotary.Tag)).Command.encoder_command_right;
                }
            }
            else if ((wallpanelType == RemoteControlEnumType.WPVOL))
            {
                // Same rule for WPVOL, using that layout's own text box and combo box.
                if ((!(textBox_remote_VolRotary_rotary.Text.ToLower().Contains("disabled"))) && (!(textBox_remote_VolRotary_rotary.Text.ToLower().Contains("null"))))
                {
                    encoderConfig.Encoder.Used = true;
                    encoderConfig.Encoder.CommandLeft = ((MenuItemData)(comboBox_remote_VolRotary_rotary.Tag)).Command.encoder_command_left;
                    encoderConfig.Encoder.CommandRight = ((MenuItemData)(comboBox_remote_VolRotary_rotary.Tag)).Command.encoder_command_right;
                }
            }
            else if ((wallpanelType == RemoteControlEnumType.WP4R_EU))
            {
                // Same rule for the WP4R_EU layout and its separate controls.
                if ((!(textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("disabled"))) && (!(textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("null"))))
                {
                    encoderConfig.Encoder.Used = true;
                    encoderConfig.Encoder.CommandLeft = ((MenuItemData)(comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag)).Command.encoder_command_left;
                    encoderConfig.Encoder.CommandRight = ((MenuItemData)(comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag)).Command.encoder_command_right;
                }
            }
            else if ((wallpanelType == RemoteControlEnumType.WPVOL_EU))
            {
                // Same rule for the WPVOL_EU layout and its separate controls.
                if ((!(textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("disabled"))) && (!(textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("null"))))
                {
                    encoderConfig.Encoder.Used = true;
                    encoderConfig.Encoder.CommandLeft = ((MenuItemData)(comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag)).Command.encoder_command_left;
                    encoderConfig.Encoder.CommandRight = ((MenuItemData)(comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag)).Command.encoder_command_right;
                }
            }
            else if ((wallpanelType == RemoteControlEnumType.WP10) || (wallpanelType == RemoteControlEnumType.WPBT)
                || (wallpanelType == RemoteControlEnumType.WP4S) || (wallpanelType == RemoteControlEnumType.WP4S_EU)
                || (wallpanelType == RemoteControlEnumType.WPBT_EU))
            {

            }
            else
            {
                // Types not listed above, such as None, WP4M or WP4M_EU, only log a console
                // message and still get the default encoder.
                Console.WriteLine("Unknown remote control type. Please try again.");
            }

            // Callers always receive an object, so they must check Encoder.Used to know whether
            // the rotary applies.
            return encoderConfig;
        }

        /// <summary>
        /// Packs the given values into a new Config_Version exactly as passed; it is static because
        /// it reads no state of the tab.
        /// </summary>
        public static Config_Version Helper_GenerateVersionConfig(int tabIndex, int accJSONVersion, int configVersion, string UIVersion, string deviceName, string serialNumber, string appVersion, string bootloader, string modelName)
        {
            return new Config_Version
            {
                AccJSONVersion = accJSONVersion,
                ConfigVersionNumber = configVersion,
                UIVersion = UIVersion,
                DeviceName = deviceName,
                SerialNumber = serialNumber,
                AppVersion = appVersion,
                Bootloader = bootloader,
                ModelName = modelName,
                TabIndex = tabIndex,
            };
        }

        /// <summary>
        /// Runs a full accessory firmware update for this tab's short serial: check versions, send
        /// the image, follow its progress lines, then reboot the panel and poll until it reports
        /// being in its application. Returns true only if that last poll succeeds. Every failure
        /// path stops the progress display and shows a popup before returning false.
        /// </summary>
        public bool Helper_Remotes_UpdateFirmware()
        {
            string errorMessage = "";

            // The reply text only matters for emptiness here; an empty reply means the version
            // check failed and nothing is sent.
            if ((errorMessage = ((MainWindow)(Application.Current.MainWindow)).MainWindow_SendCommand_Console("do CheckFwVersions")) == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in command do CheckFwVersions during firmware update process", "Attention", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            ((MainWindow)(Application.Current.MainWindow)).MainWindow_SendCommand_NoReadReply("sendfw " + tabItem_serialNumberShort + "");

            // The sendfw command is sent without reading a reply, so the lines it produces are
            // left for the loop below, which starts after a 3000 ms wait.
            MainWindowHelper.Helper_WaitForXMilliSeconds(3000, true, "Processing...");

            // Reads one line about every 10 ms and dispatches on its text. There is no attempt
            // limit: the loop ends only on "No later version of firmware found", on "SUCCESS", on
            // any other non-empty line, or on an exception. Because Contains is used, a line is
            // handled by the first text it contains, so the order of these tests matters.
            while (true)
            {

                try
                {
                    MainWindowHelper.Helper_WaitForXMilliSeconds(10, true, "Processing...");
                    errorMessage = ((MainWindow)(Application.Current.MainWindow)).MainWindow_ReadComms_ReadLine();

                    Console.WriteLine("Firmware Update Echo: " + errorMessage);

                    // Nothing to install; leaving here still goes on to the reboot and online
                    // checks below.
                    if (errorMessage.Contains("No later version of firmware found"))
                    {
                        break;
                    }
                    else if (errorMessage.Contains("starting"))
                    {
                        ((MainWindow)(Application.Current.MainWindow)).ProgressStart("Updating Accessory Firmware");
                        ((MainWindow)(Application.Current.MainWindow)).ProgressUpdate(0);
                    }
                    else if (errorMessage.Contains("%"))
                    {
                        // Progress lines are split at '%' and the text before it parsed as an
                        // integer, e.g. "42%" gives pr[0] = "42" and ProgressUpdate(42). Text
                        // before the '%' that is not a plain integer makes int.Parse throw, which
                        // the catch turns into a failed update.
                        string[] pr = Regex.Split(errorMessage, "%");

                        ((MainWindow)(Application.Current.MainWindow)).ProgressUpdate(int.Parse(pr[0]));
                        MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    }
                    else if (errorMessage.Contains("finished"))
                    {
                    }
                    else if (errorMessage.Contains("SUCCESS"))
                    {
                        ((MainWindow)(Application.Current.MainWindow)).ProgressUpdate(100);
                        ((MainWindow)(Application.Current.MainWindow)).ProgressStop();
                        // Only this line and the no-later-version line leave the loop normally;
                        // "finished" and empty lines just keep it reading.
                        break;
                    }
                    else if (errorMessage == "")
                    {

                    }
                    else
                    {
                        // Comms error found
                        ((MainWindow)(Application.Current.MainWindow)).ProgressStop();
                        // Any non-empty line matching none of the texts above ends the update as a
                        // failure.
                        Helper_Popup_ShowErrorDialog("Error. Unexpected communication during firmware update process");
                        return false;
                    }
                }
                catch
                {
                    // Catch any unexpected comms errors
                    ((MainWindow)(Application.Current.MainWindow)).ProgressStop();
                    // Exceptions from reading a line, from parsing a progress value or from the
                    // progress calls all end the update here.
                    Helper_Popup_ShowErrorDialog("Unexpected comms failure during accessory firmware update");
                    return false;
                }
            }

            ((MainWindow)(Application.Current.MainWindow)).ProgressStart("Waiting for accessory to come back online.\nThis will take approx 15 seconds");
            ((MainWindow)(Application.Current.MainWindow)).ProgressUpdate(0);

            int counter = 0;
            bool foundFlag = false;

            // The reboot step is skipped for the serial "EWA00001"; any other serial must accept
            // "slave reboot" within 15 tries spaced 1000 ms apart, about the 15 seconds the
            // progress text announces.
            if (tabItem_serialNumberShort != "EWA00001")
            {
                while (counter < 15)
                {
                    // A non-empty reply means the reboot command was accepted and ends the
                    // retries; an empty reply waits a second and tries again.
                    if ((errorMessage = ((MainWindow)(Application.Current.MainWindow)).MainWindow_SendCommand_Console("slave reboot " + tabItem_serialNumberShort + "")) == string.Empty)
                    {
                        foundFlag = false;
                    }
                    else
                    {
                        foundFlag = true;
                        break;
                    }

                    counter = counter + 1;
                    MainWindowHelper.Helper_WaitForXMilliSeconds(1000, true, "Processing...");
                }

                if (foundFlag == false)
                {
                    ((MainWindow)(Application.Current.MainWindow)).ProgressStop();
                    Helper_Popup_ShowErrorDialog("Failed to reboot accessory after firmware update");
                    return false;
                }
            }

            // Then polls "slave isinapp" up to 100 times at 100 ms intervals, about 10 seconds
            // plus command time, until a non-empty reply shows the panel is running its
            // application.
            foundFlag = false;
            counter = 0;
            while (counter < 100)
            {
                if ((errorMessage = ((MainWindow)(Application.Current.MainWindow)).MainWindow_SendCommand_Console("slave isinapp " + tabItem_serialNumberShort + "")) != string.Empty)
                {
                    foundFlag = true;
                    break;
                }
                else
                {
                    counter = counter + 1;
                    MainWindowHelper.Helper_WaitForXMilliSeconds(100, true, "Processing...");
                }
            }

            // The progress display is stopped on both outcomes before the result is returned.
            bool returnValue = true;
            if (foundFlag == false)
            {
                ((MainWindow)(Application.Current.MainWindow)).ProgressStop();
                Helper_Popup_ShowErrorDialog("Wall panel did not come online after firmware update");
                returnValue = false;
            }

            ((MainWindow)(Application.Current.MainWindow)).ProgressStop();

            return returnValue;
        }

        /// <summary>
        /// Decides whether the panel needs new firmware by comparing the version string it reported
        /// with the one recorded for its type. Returns true whenever it cannot decide: the panel is
        /// not in its application, the version numbers cannot be read, or the type has no entry.
        /// Returns false only on an exact match.
        /// </summary>
        public bool Helper_CheckDoesTheFirmwareRequireUpdate(string accessoryFirmwareVersion, RemoteControlEnumType remoteControlType)
        {
            string errorMessage = string.Empty;

            // An empty reply to "slave isinapp" means the panel is not running its application,
            // which counts as needing an update.
            if ((((MainWindow)(Application.Current.MainWindow)).MainWindow_SendCommand_Console("slave isinapp " + tabItem_serialNumberShort + "")) == string.Empty)
            {
                return true;
            }
            else
            {
                VersionNumbers versionNumbers = new VersionNumbers();

                errorMessage = string.Empty;

                // A non-empty return is an error text from reading the stored version numbers; the
                // comparison is then skipped and an update requested.
                if ((errorMessage = Helper_VersionHandler.VersionController_GetVersionNumbersFromExistingZonemix(ref versionNumbers)) != string.Empty)
                {
                    return true;
                }
                else
                {
                    string minVersionStringRequired = string.Empty;

                    // The expected text is Major.Minor.Build from the entry for the panel's
                    // family; several types share one entry, e.g. WP4R and WPVOL both use
                    // WP4R_WPVOL.
                    if (remoteControlType == RemoteControlEnumType.WP10)
                    {
                        minVersionStringRequired = versionNumbers.WP10.Major.ToString() + "." + versionNumbers.WP10.Minor.ToString() + "." + versionNumbers.WP10.Build.ToString();
                    }
                    else if ((remoteControlType == RemoteControlEnumType.WP4R) || (remoteControlType == RemoteControlEnumType.WPVOL))
                    {
                        minVersionStringRequired = versionNumbers.WP4R_WPVOL.Major.ToString() + "." + versionNumbers.WP4R_WPVOL.Minor.ToString() + "." + versionNumbers.WP4R_WPVOL.Build.ToString();
                    }
                    else if (remoteControlType == RemoteControlEnumType.WPBT)
                    {
                        minVersionStringRequired = versionNumbers.WPBT.Major.ToString() + "." + versionNumbers.WPBT.Minor.ToString() + "." + versionNumbers.WPBT.Build.ToString();
                    }
                    else if ((remoteControlType == RemoteControlEnumType.WP4S) || (remoteControlType == RemoteControlEnumType.WP4S_EU) ||
                        (remoteControlType == RemoteControlEnumType.WP4M) || remoteControlType == RemoteControlEnumType.WP4M_EU)
                    {
                        minVersionStringRequired = versionNumbers.WP4S_WP4S_EU_WP4M_WP4M_EU.Major.ToString() + "." + versionNumbers.WP4S_WP4S_EU_WP4M_WP4M_EU.Minor.ToString() + "." + versionNumbers.WP4S_WP4S_EU_WP4M_WP4M_EU.Build.ToString();
                    }
                    else if ((remoteControlType == RemoteControlEnumType.WP4R_EU) || (remoteControlType == RemoteControlEnumType.WPVOL_EU))
                    {
                        minVersionStringRequired = versionNumbers.WP4R_WPVOL_EU.Major.ToString() + "." + versionNumbers.WP4R_WPVOL_EU.Minor.ToString() + "." + versionNumbers.WP4R_WPVOL_EU.Build.ToString();
                    }
                    else if (remoteControlType == RemoteControlEnumType.WPBT_EU)
                    {
                        minVersionStringRequired = versionNumbers.WPBT_EU.Major.ToString() + "." + versionNumbers.WPBT_EU.Minor.ToString() + "." + versionNumbers.WPBT_EU.Build.ToString();
                    }
                    else
                    {
                        // Any other type, including None, is treated as needing an update.
                        return true;
                    }
                    
                    // The version parts may come back as -1, so convert it to 0 to handle.
                    minVersionStringRequired = minVersionStringRequired.Replace("-1", "0");

                    // Replace works on the whole text, e.g. Major 2, Minor 5, Build -1 gives
                    // "2.5.-1" and then "2.5.0". The comparison is exact, so a reported "2.5.0"
                    // returns false while "2.5" or "v2.5.0" returns true.
                    if (accessoryFirmwareVersion == minVersionStringRequired)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Applies a new online state to the tab: sends identify off once after the panel returns,
        /// updates the status text, colour and identify toggle, and once per return online checks
        /// the panel's firmware and saved version data. Two fields carry work between calls: going
        /// offline sets sendIdentifyCmdOffFlag and checkFirmwareUpdateFlag, and the next online
        /// call clears each flag before acting on it. Exceptions from saving the configuration
        /// reach the caller.
        /// </summary>
        public void Helper_UpdateRemoteStatus(bool onlineFlag)
        {
            //Allow toggling of identify state as soon as we know it is online!

            if (!(onlineFlag))
            {
                // Ensure that we turn off the identify light when we dissapear!
                sendIdentifyCmdOffFlag = true;

                // Allow the firmware version to re-check next time
                checkFirmwareUpdateFlag = true;
            }

            // The flag is cleared before the command is sent, so an identify-off that fails is not
            // retried on later online calls.
            if (sendIdentifyCmdOffFlag)
            {
                if (onlineFlag)
                {
                    sendIdentifyCmdOffFlag = false;

                    // Send an off command in case we missed it somehow previously
                    if (((MainWindow)(Application.Current.MainWindow)).OfflineModeFlag == false)
                    {
                        // The command is sent only when the window is not in offline mode and the
                        // updater allows execution; otherwise the flag is still cleared and
                        // nothing is sent.
                        if (((MainWindow)(Application.Current.MainWindow)).Updater_GetAllowExecuteFlag())
                        {
                            string tempStr;

                            // An empty reply shows an error and returns at once, skipping the
                            // status text, identify toggle and firmware check for this call;
                            // checkFirmwareUpdateFlag stays as it was, so a pending check runs on
                            // the next online call.
                            if ((tempStr = ((MainWindow)(Application.Current.MainWindow)).MainWindow_SendCommand_Console(("identify " + tabItem_serialNumberShort + " off"))) == string.Empty)
                            {
                                Helper_Popup_ShowErrorDialog("Failed to turn off identify mode");
                                return;
                            }
                        }
                    }
                }
            }


            // The identify toggle can be used only while the panel is online.
            if (onlineFlag)
            {
                online_status.Text = "ONLINE";
                online_status.Foreground = Brushes.Green;

                toggle_identify.IsEnabled = true;
            }
            else
            {
                online_status.Text = "OFFLINE";
                online_status.Foreground = Brushes.Red;

                toggle_identify.IsEnabled = false;
            }

            //Hide the ability to remove a device
            button_controlX_new_device.Visibility = onlineFlag ? Visibility.Hidden : Visibility.Hidden;

            // Going offline also unchecks the identify toggle, in step with the identify-off
            // command queued for the panel's return.
            if (!onlineFlag)
            {
                toggle_identify.IsChecked = false; // Reset the state
            }

            // Runs only on the first online call after the flag was set; clearing the flag first
            // means a failure below is not retried until the panel goes offline and back.
            if (checkFirmwareUpdateFlag)
            {
                if (onlineFlag)
                {
                    checkFirmwareUpdateFlag = false;

                    // Retrieve the current firmware version
                    string foundFirmewareFromAccessory = string.Empty;
                    // Stays empty when the panel reports no version or its serial matches no
                    // family; since any string contains the empty string, the test below then
                    // takes the name comparison branch instead of an update.
                    string correctFirmwareFromZonemix = string.Empty;
                    VersionNumbers versionNumbers = new VersionNumbers();
                    string errorMessage = string.Empty;

                    // A failed read of the version numbers raises an alert and skips the firmware
                    // check.
                    if (((errorMessage = Helper_VersionHandler.VersionController_GetVersionNumbersFromExistingZonemix(ref versionNumbers)) != string.Empty))
                    {
                        // A failed read of the stored versions returns before the panel is
                        // queried, so no update or version save happens on this call.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(errorMessage, "Error", PromptAlertWindowButtonEnum.Cancel);
                        return;
                    }

                    // Retrieve the firmware version from the device
                    if ((foundFirmewareFromAccessory = Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_GetFirmwareVersion(tabItem_serialNumberShort)) != string.Empty)
                    {
                        // Determine which firmware image it should be running
                        if ((tabItem_serialNumberShort.Contains("EH")) || (tabItem_serialNumberShort.Contains("FP")) || (tabItem_serialNumberShort.Contains("FM")) || (tabItem_serialNumberShort.Contains("FQ")))
                        {
                            // The family is picked by two-letter codes found anywhere in the short
                            // serial, tested in this order, so a serial holding codes from two
                            // groups takes the first match; e.g. a serial containing "EH" is
                            // compared with the WP4R_WPVOL version.
                            correctFirmwareFromZonemix = versionNumbers.WP4R_WPVOL.Major.ToString() + "." + versionNumbers.WP4R_WPVOL.Minor.ToString() + "." + versionNumbers.WP4R_WPVOL.Build.ToString();
                        }
                        else if ((tabItem_serialNumberShort.Contains("EJ")) || (tabItem_serialNumberShort.Contains("FN")))
                        {
                            correctFirmwareFromZonemix = versionNumbers.WP10.Major.ToString() + "." + versionNumbers.WP10.Minor.ToString() + "." + versionNumbers.WP10.Build.ToString();
                        }
                        else if ((tabItem_serialNumberShort.Contains("EW")) || (tabItem_serialNumberShort.Contains("FR")))
                        {
                            correctFirmwareFromZonemix = versionNumbers.WPBT.Major.ToString() + "." + versionNumbers.WPBT.Minor.ToString() + "." + versionNumbers.WPBT.Build.ToString();
                        }
                        else if ((tabItem_serialNumberShort.Contains("GH")) || (tabItem_serialNumberShort.Contains("GJ")) || (tabItem_serialNumberShort.Contains("GK")) || (tabItem_serialNumberShort.Contains("GL")))
                        {
                            correctFirmwareFromZonemix = versionNumbers.WP4R_WPVOL_EU.Major.ToString() + "." + versionNumbers.WP4R_WPVOL_EU.Minor.ToString() + "." + versionNumbers.WP4R_WPVOL_EU.Build.ToString();
                        }
                        else if ((tabItem_serialNumberShort.Contains("GT")) || (tabItem_serialNumberShort.Contains("GU")) || (tabItem_serialNumberShort.Contains("GR")) || (tabItem_serialNumberShort.Contains("GS")) ||
                            (tabItem_serialNumberShort.Contains("HB")) || (tabItem_serialNumberShort.Contains("HC")) || (tabItem_serialNumberShort.Contains("HD")) || (tabItem_serialNumberShort.Contains("HE")))
                        {
                            correctFirmwareFromZonemix = versionNumbers.WP4S_WP4S_EU_WP4M_WP4M_EU.Major.ToString() + "." + versionNumbers.WP4S_WP4S_EU_WP4M_WP4M_EU.Minor.ToString() + "." + versionNumbers.WP4S_WP4S_EU_WP4M_WP4M_EU.Build.ToString();
                        }
                        else if ((tabItem_serialNumberShort.Contains("GM")) || (tabItem_serialNumberShort.Contains("GN")))
                        {
                            correctFirmwareFromZonemix = versionNumbers.WPBT_EU.Major.ToString() + "." + versionNumbers.WPBT_EU.Minor.ToString() + "." + versionNumbers.WPBT_EU.Build.ToString();
                        }
                    }

                    // This is a substring test, so any reported text that includes the expected
                    // Major.Minor.Build counts as matching.
                    if (!(foundFirmewareFromAccessory.Contains(correctFirmwareFromZonemix)))
                    {
                        // Stop the updater!
                        ((MainWindow)(Application.Current.MainWindow)).StopLocalUpdater();
                        ((MainWindow)(Application.Current.MainWindow)).StopUpdater();

                        // Both updaters are stopped just before this block and restarted in the
                        // finally, so they resume even when the update, readback or save throws;
                        // the exception itself still reaches the caller.
                        try
                        {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("This accessory's firmware version is not compatible and will be updated.", "Attention", PromptAlertWindowButtonEnum.Continue);

                        // After the alert the panel is updated, its configuration is read back
                        // into this tab, and only then exported, so the export runs after the
                        // readback.
                        Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_UpdateSlaveFirmware(tabItem_serialNumberShort, 0, 0);
                        Helper_ReadbackRemotesConfigAndUpdateUI();

                        // In order to save any new changed remote settings, we must end up running a save command!
                        string errorMessageExtended = Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
                        // An export result containing "ERROR" becomes an exception with the
                        // "ERROR: " prefix removed, e.g. "ERROR: disk full" reports "disk full".
                        if (errorMessageExtended.Contains("ERROR"))
                        {
                            throw new Exception("Failed to save zip configurations.\nError was: " + errorMessageExtended.Replace("ERROR: ", ""));
                        }

                        }
                        finally
                        {
                        ((MainWindow)(Application.Current.MainWindow)).StartLocalUpdater();
                        ((MainWindow)(Application.Current.MainWindow)).StartUpdater();
                        }
                    }
                    else
                    {
                        // Compare the firmware name
                        string correctFirmwareNameFromZonemix = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                        
                        // The version matched; the whole reported string is now compared exactly
                        // with the firmware name stored for this tab's index, and any difference
                        // refreshes the panel's version JSON and saves the configuration.
                        if((foundFirmewareFromAccessory != correctFirmwareNameFromZonemix))
                        {
                            // Update the version JSON string!
                            Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_UpdateSlaveVersionJSON(tabItem_serialNumberShort, false);

                            string errorMessageExtended = Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
                            if (errorMessageExtended.Contains("ERROR"))
                            {
                                // Unlike the update branch, this throw happens with the updaters
                                // still running, since they are not stopped on this path.
                                throw new Exception("Failed to save zip configurations.\nError was: " + errorMessageExtended.Replace("ERROR: ", ""));
                            }
                        }
                    }
                }
            }
        }

        #region Pairing video start sequence


        // Start the 5s timer and hide the video
        public void StartPairingIntroSequence()
        {
            // Shows the still pairing image for 5 seconds and then the looping video, but only
            // while the no-device grid is visible; otherwise nothing changes. Stopping the timer
            // before Start makes a repeated call restart the full 5 seconds instead of keeping the
            // earlier countdown.
            if (grid_controlX_nodevice.Visibility != Visibility.Visible)
            {
                return;
            }

            if(pairingVideoStartTimer == null)
            {
                // The timer and its Tick handler are set up only here, once, so reusing the timer
                // never attaches a second handler.
                pairingVideoStartTimer = new System.Windows.Threading.DispatcherTimer();
                pairingVideoStartTimer.Interval = TimeSpan.FromSeconds(5);
                pairingVideoStartTimer.Tick += new EventHandler(PairingVideoStartTimer_Tick);
            }


            pairingVideoStartTimer.Stop();

            pairingVideo.Stop();
            pairingVideo.Visibility = Visibility.Hidden;

            image_RemotesPairing.Visibility = Visibility.Visible;

            pairingVideoStartTimer.Start();
        }

        /// <summary>
        /// Returns to the still image whatever the grid's visibility; the null check covers a timer
        /// that was never created because StartPairingIntroSequence was never called or returned
        /// early.
        /// </summary>
        public void StopPairingIntroSequence()
        {
            pairingVideoStartTimer?.Stop();

            pairingVideo.Stop();
            pairingVideo.Visibility = Visibility.Hidden;

            image_RemotesPairing.Visibility = Visibility.Visible;
        }

        private void PairingVideoStartTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer makes it fire once per StartPairingIntroSequence call.
            pairingVideoStartTimer.Stop();

            image_RemotesPairing.Visibility = Visibility.Hidden;

            pairingVideo.Visibility = Visibility.Visible;
            // Playback starts from 1 ms, the same position MediaEnded rewinds to.
            pairingVideo.Position = TimeSpan.FromMilliseconds(1);
            pairingVideo.Play();
        }

        /// <summary>
        /// Replays the video from 1 ms each time it ends, so it loops until
        /// StopPairingIntroSequence or StartPairingIntroSequence stops it.
        /// </summary>
        private void pairingVideo_MediaEnded(object sender, RoutedEventArgs e)
        {
            pairingVideo.Position = TimeSpan.FromMilliseconds(1);
            pairingVideo.Play();
        }
        #endregion
        #region Wall panel serial number helpers

        /// <summary>
        /// Returns the tab to the empty state: clears both serial numbers, resets every button and
        /// rotary menu, sets the type to None, names the device "Unused" and sets the setup wizard
        /// to step 0. The notice uses a 1-based number, so tabItem_index 0 shows "Wall Panel 1".
        /// </summary>
        public void Helper_ResetTabItemToNone()
        {
            tabItem_serialNumberFull = "";
            tabItem_serialNumberShort = "";

            Helper_ResetAllComboBoxValues();
            ActiveRemoteControlType = RemoteControlEnumType.None;

            label_nodeviceNotice.Content = "No device configured yet for Wall Panel " + (tabItem_index + 1).ToString();

            Handle_UpdateDeviceNameButton(tabItem_index, "Unused");

            Handle_setupWizardSteps(0);

            return;
        }

        /// <summary>
        /// Writes one default button configuration and one default encoder configuration into every
        /// button and rotary menu of every panel layout. Each layout has its own controls, so each
        /// is reset separately, and the same two objects are passed to every call.
        /// </summary>
        public void Helper_ResetAllComboBoxValues()
        {
            Config_Button buttonConfig = new Config_Button();
            buttonConfig.Btn = new Config_ButtonX();

            Config_Encoder encoderConfig = new Config_Encoder();
            encoderConfig.Encoder = new Config_EncoderX();

            // 4 Buttons with volume rotary items
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4ButtonsWithVol_button1);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4ButtonsWithVol_button2);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4ButtonsWithVol_button3);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4ButtonsWithVol_button4);
            Helper_Encoder_ReadAndWriteConfigurationToUI(encoderConfig, ref menu_remote_4ButtonsWithVol_rotary);

            // 4 Buttons with volume rotary items (EU)
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4ButtonsWithVol_button1_WP4R_EU);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4ButtonsWithVol_button2_WP4R_EU);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4ButtonsWithVol_button3_WP4R_EU);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4ButtonsWithVol_button4_WP4R_EU);
            Helper_Encoder_ReadAndWriteConfigurationToUI(encoderConfig, ref menu_remote_4ButtonsWithVol_rotary_WP4R_EU);

            // 10 Buttons
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_10Buttons_button1);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_10Buttons_button2);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_10Buttons_button3);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_10Buttons_button4);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_10Buttons_button5);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_10Buttons_button6);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_10Buttons_button7);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_10Buttons_button8);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_10Buttons_button9);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_10Buttons_button10);

            // Volume Rotary
            Helper_Encoder_ReadAndWriteConfigurationToUI(encoderConfig, ref menu_remote_VolRotary_rotary);
            Helper_Encoder_ReadAndWriteConfigurationToUI(encoderConfig, ref menu_remote_VolRotary_rotary_WPVOL_EU);

            // 4 buttons (WP4S)
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button1_WP4S);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button2_WP4S);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button3_WP4S);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button4_WP4S);

            // 4 buttons (WP4S_EU)
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button1_WP4S_EU);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button2_WP4S_EU);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button3_WP4S_EU);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button4_WP4S_EU);

            // 4 buttons (WP4M)
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button1_WP4M);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button2_WP4M);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button3_WP4M);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button4_WP4M);

            // 4 buttons (WP4M_EU)
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button1_WP4M_EU);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button2_WP4M_EU);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button3_WP4M_EU);
            Helper_Button_ReadAndWriteConfigurationToUI(buttonConfig, ref menu_remote_4Buttons_button4_WP4M_EU);
        }

        /// <summary>
        /// Loads Bluetooth panel settings from newline-separated KEY=value text into this tab's
        /// controls and returns true once every line is handled. Lines are trimmed, any line
        /// containing '#' is skipped, and each remaining line goes to the first key it contains.
        /// Keys absent from the text leave their controls unchanged. An exception shows an alert
        /// and returns false, keeping whatever earlier lines already set.
        /// </summary>
        public bool Helper_Remote_ReadBackWPBTConfigAndPopulateUI(string configString)
        {
            bool retVal = false;
            string recievedSubstringFromMessage = "";
            string[] commands = configString.Split('\n');
            if (commands == null)
            {
                // Unexpected return string, please try the operation again.
                return retVal;
            }

            try
            {
                for (int h = 0; h < commands.Length; h++)
                {
                    commands[h] = commands[h].Trim(); // Remove newline characters from them!

                    if (!commands[h].Contains("#"))
                    {
                        if (commands[h].Contains("CONFIG_VERSION="))
                        {
                            // Everything after the first '=' is taken; the same extraction serves
                            // each KEY= line below, e.g. "TIMEOUT_PERIOD=30" gives "30".
                            recievedSubstringFromMessage = commands[h].Substring(commands[h].IndexOf("=") + 1, commands[h].Length - (commands[h].IndexOf("=") + 1));

                            // We don't need to know this, we only generate files in the latest format
                        }
                        else if (commands[h].Contains("BT_NAME="))
                        {
                            // The name runs from after the first double quote up to but not
                            // including the last character, taken as the closing quote; e.g.
                            // BT_NAME="Den" (length 13, quote at 8) gives Substring(9, 3) = "Den".
                            recievedSubstringFromMessage = commands[h].Substring(commands[h].IndexOf("\"") + 1, commands[h].Length - (commands[h].IndexOf("\"") + 2));
                            textbox_bluetoothName.Text = recievedSubstringFromMessage;
                        }
                        else if (commands[h].Contains("PIN_ENABLED="))
                        {
                            // Flags compare the upper-cased value with "TRUE", so "true" or "True"
                            // checks the toggle and any other value, including empty, unchecks it.
                            recievedSubstringFromMessage = commands[h].Substring(commands[h].IndexOf("=") + 1, commands[h].Length - (commands[h].IndexOf("=") + 1));

                            // true, or false
                            if (recievedSubstringFromMessage.ToUpper() == Boolean.TrueString.ToUpper())
                            {
                                toggle_requirePIN.IsChecked = true;
                            }
                            else
                            {
                                toggle_requirePIN.IsChecked = false;
                            }
                        }
                        else if (commands[h].Contains("PHONE_ENABLED="))
                        {
                            // Same true/false rule as PIN_ENABLED.
                            recievedSubstringFromMessage = commands[h].Substring(commands[h].IndexOf("=") + 1, commands[h].Length - (commands[h].IndexOf("=") + 1));

                            // true, or false
                            if (recievedSubstringFromMessage.ToUpper() == Boolean.TrueString.ToUpper())
                            {
                                toggle_supportPhoneCalling.IsChecked = true;
                            }
                            else
                            {
                                toggle_supportPhoneCalling.IsChecked = false;
                            }
                        }
                        else if (commands[h].Contains("PIN="))
                        {
                            recievedSubstringFromMessage = commands[h].Substring(commands[h].IndexOf("=") + 1, commands[h].Length - (commands[h].IndexOf("=") + 1));

                            double value;

                            // The PIN is shown as the device's text, so "0123" keeps its leading
                            // zero. Unparseable text shows 0.
                            if (!double.TryParse(recievedSubstringFromMessage, out value))
                            {
                                // double.TryParse also accepts forms such as "1e3", which are
                                // shown unchanged.
                                recievedSubstringFromMessage = "0";
                            }

                            textbox_bluetoothPIN.Text = recievedSubstringFromMessage;
                        }
                        else if (commands[h].Contains("PAIRING_TIMEOUT_ENABLED="))
                        {
                            // Same true/false rule as the other flags.
                            recievedSubstringFromMessage = commands[h].Substring(commands[h].IndexOf("=") + 1, commands[h].Length - (commands[h].IndexOf("=") + 1));

                            if (recievedSubstringFromMessage.ToUpper() == Boolean.TrueString.ToUpper())
                            {
                                toggle_pairingMode.IsChecked = true;
                            }
                            else
                            {
                                toggle_pairingMode.IsChecked = false;
                            }
                        }
                        else if (commands[h].Contains("TIMEOUT_PERIOD="))
                        {
                            recievedSubstringFromMessage = commands[h].Substring(commands[h].IndexOf("=") + 1, commands[h].Length - (commands[h].IndexOf("=") + 1));

                            int val;

                            // A value that is not an integer leaves the up-down control as it was,
                            // unlike PIN, which falls back to "0".
                            if (int.TryParse(recievedSubstringFromMessage, out val))
                            {
                                UpDown_TimeoutPeriod.Value = val;
                            }
                        }
                        else if (commands[h].Contains("PAIRING_MODE="))
                        {
                            recievedSubstringFromMessage = commands[h].Substring(commands[h].IndexOf("=") + 1, commands[h].Length - (commands[h].IndexOf("=") + 1));

                            // Only exactly lowercase "f" selects always-forget; any other value,
                            // including "F" or empty, selects remember-devices.
                            if (recievedSubstringFromMessage == "f")
                            {
                                radioButton_mode_alwaysforget.IsChecked = true;
                            }
                            else
                            {
                                radioButton_mode_rememberdevices.IsChecked = true;
                            }
                        }
                        else
                        {
                            // Unrecognised and blank lines are only logged; they do not make the
                            // load fail.
                            Console.WriteLine("Unknown command, command is: " + commands[h]);
                        }
                    }
                }

                // Reached only when no line threw, so true means every line was processed, not
                // that every key was present.
                retVal = true;
            }
            catch (Exception e)
            {
                // Settings already applied by earlier lines stay in the controls; nothing is
                // rolled back.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed writing bluetooth configuration, error is:" + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }

            return retVal;
        }

    }

        #endregion


}
