/*
 * Confirmation dialog offering four kinds of reset: the active configuration, the presets,
 * everything, or the local user preferences. The first three buttons stop the main window's
 * updaters, then branch on OfflineModeFlag. Offline, they only rewrite the local repositories
 * through RepoManagement. Online, they ask the device for a factory-mode reset and then disconnect
 * and return to the connection window. The full reset is driven by
 * Helper_DefaultAllConfigurations, which first reformats the device's D: drive and re-uploads the
 * bundled accessory firmware images. Every step goes through the MainWindow found at
 * Application.Current.MainWindow, so that window must already be a MainWindow, since the `as`
 * casts would otherwise yield null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using RallaRex.Helpers;
using RallaRex.Repository;

namespace RallaRex
{
    /// <summary>
    /// This window is raised to confirm user's restoring of default of devices.
    /// </summary>
    public partial class RestoreDefaultsConfirmationWindow : Window
    {
        public RestoreDefaultsConfirmationWindow()
        {
            InitializeComponent();
            ShowInTaskbar = true;
            // Owning the dialog by the main window keeps it above that window and lets it follow
            // the owner when minimised.
            Owner = Application.Current.MainWindow; // can do this rather than new owner every res change

            // Same widths and heights as the main window, but they are changed at bootup
            Width = (Application.Current.MainWindow as MainWindow).Width * (300) / 1024.0;
            Height = (Application.Current.MainWindow as MainWindow).Height * (306) / 832.0;
        }

        /// <summary>
        /// Lets the borderless dialog be dragged by its banner.
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // WPF's DragMove throws InvalidOperationException when the left mouse button is not
            // pressed, for example on a right click, so any exception is swallowed here.
            try
            {
                DragMove();
            }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Active_Click(object sender, RoutedEventArgs e)
        {
            (Application.Current.MainWindow as MainWindow).StopUpdater();
            (Application.Current.MainWindow as MainWindow).StopLocalUpdater();

            //No difference in Active restore if offline || device not connected

            if ((Application.Current.MainWindow as MainWindow).OfflineModeFlag)
            {
                // Offline, the reset only touches the local repositories; no device command is
                // sent.
                RepoManagement.DefaultRepo('c');
                RepoManagement.DefaultStatusRepo();
            }
            /*Devices connected*/
            else
            {
                //Update the state
                if(RepoHandler_Save.RepoSave_device_mode_factory('e'))
                {
                    (Application.Current.MainWindow as MainWindow).MainWindow_DisconnectFromDevice();
                    (Application.Current.MainWindow as MainWindow).Helper_CloseAllWindowsAndShowConnectionWindow();
                    // The success popup comes after the disconnect and the return to the
                    // connection window, so the user sees it over the connection window.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Current audio configuration has been defaulted successfully.", "Success", PromptAlertWindowButtonEnum.OK);
                    // Blocks for three seconds with a "Processing..." indicator after the device
                    // has been told to reset.
                    MainWindowHelper.Helper_WaitForXMilliSeconds(3000, true, "Processing...");
                }
                else
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Device communication failure", "Error", PromptAlertWindowButtonEnum.OK);

            }
            // The dialog closes whether the reset succeeded, failed or ran offline.
            Close();
        }

        /// <summary>
        /// Same sequence as the Active button, but with 'p' passed to both the offline and online
        /// reset calls, and without the three-second wait after success.
        /// </summary>
        private void Button_Preset_Click(object sender, RoutedEventArgs e)
        {
            (Application.Current.MainWindow as MainWindow).StopUpdater();
            (Application.Current.MainWindow as MainWindow).StopLocalUpdater();

            // Both updaters are already stopped at this point, so nothing polls the device while
            // the reset command runs.
            if ((Application.Current.MainWindow as MainWindow).OfflineModeFlag)
            {
                RepoManagement.DefaultRepo('p');
                RepoManagement.DefaultStatusRepo();
            }
            else
            {
                //Update the state
                if (RepoHandler_Save.RepoSave_device_mode_factory('p'))
                {
                    (Application.Current.MainWindow as MainWindow).MainWindow_DisconnectFromDevice();
                    (Application.Current.MainWindow as MainWindow).Helper_CloseAllWindowsAndShowConnectionWindow();
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Audio Presets have been defaulted successfully.", "Success", PromptAlertWindowButtonEnum.OK);
                }
                else
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Device communication failure", "Error", PromptAlertWindowButtonEnum.OK);
            }
            // The dialog closes on every path, including a communication failure.
            Close();
        }

        /// <summary>
        /// Method to handle default of ALL button being clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Button_All_Click(object sender, RoutedEventArgs e)
        {
            (Application.Current.MainWindow as MainWindow).RestoreDefaultsConfirmationWindow.Hide();
            (Application.Current.MainWindow as MainWindow).StopUpdater();
            (Application.Current.MainWindow as MainWindow).StopLocalUpdater();
            // The dialog is hidden, not closed, before the long reset, and
            // Helper_DefaultAllConfigurations closes it on its own success and device-failure
            // paths.
            bool resettingAllConfigurationResult = Helper_DefaultAllConfigurations(false);   //Call with false to indicate parent is this class
            if (!resettingAllConfigurationResult)
            {
                // On failure the method returns without going back to the connection window,
                // leaving the user on the current screen.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with defaulting all configuration.\nPlease try again.", "Error", PromptAlertWindowButtonEnum.OK);
                return;
            }
            (Application.Current.MainWindow as MainWindow).Helper_CloseAllWindowsAndShowConnectionWindow();
        }

        /// <summary>
        /// Method to handle user preference being default or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Button_Preferences_Click(object sender, RoutedEventArgs e)
        {
            // Only the local configuration file is reset. No updater is stopped, no device command
            // is sent, and the dialog stays open afterwards.
            Helper_LocalConfigurationHandler.Helper_LocalConfiguration_ResetConfigurationFile();
            MainWindowHelper.Helper_Popup_ShowAlertMessage("User preference has been defaulted successfully", "Success", PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Returns true when the reset finished, false when the drive preparation or the factory
        /// command failed. With silentModeRunning true, the success path skips the
        /// roaming-directory reset, the local-configuration reset and the success popup, leaving
        /// only the device-side reset. The flag has no effect in offline mode.
        /// </summary>
        public bool Helper_DefaultAllConfigurations(bool silentModeRunning)
        {
            bool resetSuccess = true;
            if ((Application.Current.MainWindow as MainWindow).OfflineModeFlag)
            {
                // The offline branch always reports success and ignores silentModeRunning,
                // resetting the roaming directory even in silent mode.
                RepoManagement.DefaultRepo('a');
                RepoManagement.DefaultStatusRepo();
                Helper_DirectoryHandler.Helper_DirectoryHandler_ResetAppRoamingDirectory();
                Close();
                return true;
            }
            /*Device Mode only*/
            else
            {
                (Application.Current.MainWindow as MainWindow).Helper_CloseAllWindows();
                (Application.Current.MainWindow as MainWindow).StopLocalUpdater();
                (Application.Current.MainWindow as MainWindow).StopUpdater();

                // Drive formatting and firmware upload must complete before the factory command is
                // sent. If any required step fails, the fatal-error handler runs and false is
                // returned before Close, so the hidden dialog is not closed on this path.
                if (!Helper_FormatDriveCopyDefaults())
                {
                    (Application.Current.MainWindow as MainWindow).MainWindow_Serial_ConfigUpdateFailHandler("FATAL ERROR. Failed to default the device configuration due to some missing files. Retry again or try to reinstall the Zonemix Control Software again from Example Audio website.");
                    return false;
                }

                // A failed factory command is only logged and recorded in resetSuccess; execution
                // still falls through to Close, and false is returned.
                if (!RepoHandler_Save.RepoSave_device_mode_factory('a'))
                {
                    Console.WriteLine("Failed to set device mode factory a");
                    resetSuccess = false;
                }
                else
                {
                    (Application.Current.MainWindow as MainWindow).MainWindow_DisconnectFromDevice();
                    (Application.Current.MainWindow as MainWindow).ProgressStop();
                    // Waits six seconds after disconnecting, presumably while the device restarts,
                    // before any local state is reset.
                    MainWindowHelper.Helper_WaitForXMilliSeconds(6000, true, "Restarting ZONEMIX");

                    if (!silentModeRunning)
                    {
                        Helper_DirectoryHandler.Helper_DirectoryHandler_ResetAppRoamingDirectory();
                        Helper_LocalConfigurationHandler.Helper_LocalConfiguration_ResetConfigurationFile();
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Device configuration has been defaulted successfully.", "Success", PromptAlertWindowButtonEnum.Continue);
                    }
                }

                // Reached on both outcomes of the factory command, so the dialog is closed either
                // way in device mode.
                Close();
            }

            // True only when the factory command succeeded; the offline path returned earlier.
            return resetSuccess;
        }

        /// <summary>
        /// Prepares the device's file system and uploads the bundled accessory firmware. An empty
        /// console reply counts as failure. Failures of the format step, the directory creations
        /// and the file uploads return false. Failures of "priority config update" and "do
        /// CheckFwVersions" only show a warning, and the method carries on.
        /// </summary>
        private bool Helper_FormatDriveCopyDefaults()
        {
            String reply;
            // Formatting D: wipes the device's file system, so every directory and image after
            // this step has to be recreated.
            reply = (Application.Current.MainWindow as MainWindow).MainWindow_SendCommand_Console("fs format D:");
            if (reply == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Formatting the D: drive failed", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            // No return here: a missing priority reply only raises a popup, and the method goes on
            // to create directories.
            reply = (Application.Current.MainWindow as MainWindow).MainWindow_SendCommand_Console("priority config update");
            if (reply == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to restore default priority scheme", "Attention", PromptAlertWindowButtonEnum.OK);
            }

            reply = (Application.Current.MainWindow as MainWindow).MainWindow_SendCommand_Console("fs md slaves");
            if (reply == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create slaves directory", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            reply = (Application.Current.MainWindow as MainWindow).MainWindow_SendCommand_Console("fs md scheduler");
            if (reply == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create scheduler directory", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            // "fs dir" is sent without reading a reply. The short waits give the device time to
            // print its listing, which is then read from the buffered input.
            MainWindowHelper.Helper_WaitForXMilliSeconds(100, true, "Processing...");
            (Application.Current.MainWindow as MainWindow).MainWindow_SendCommand_NoReadReply("fs dir");
            MainWindowHelper.Helper_WaitForXMilliSeconds(500, true, "Processing...");

            //Make fw directory
            if (!((Application.Current.MainWindow as MainWindow).MainWindow_ReadComms_ReadExisting()).Contains("fw"))
            {
                // The fw directory is created only when "fw" does not appear anywhere in the
                // listing. This is a substring test, so any entry containing those letters also
                // counts as a match.
                reply = (Application.Current.MainWindow as MainWindow).MainWindow_SendCommand_Console("fs md fw");
                if (reply == string.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create firmware directory", "Attention", PromptAlertWindowButtonEnum.OK);
                    return false;
                }
            }

            List<string> ListOfFileLocation;
            // Every .bin file in the installation firmware folder is a candidate upload;
            // Directory.GetFiles throws if that folder does not exist.
            ListOfFileLocation = new List<string>(Directory.GetFiles(Helper_ApplicationPathHandler.GET_Path_InstallationFirmwareFolderName(), "*.bin"));
            // The loop walks a copy made by ToList, because removing items from the list while
            // enumerating it directly would throw.
            foreach (string filePath in ListOfFileLocation.ToList())
            {
                // Files whose name contains "zonemix", in any letter case, are dropped, so only
                // the remaining images get uploaded.
                if (Path.GetFileName(filePath).ToLower().Contains("zonemix")) { ListOfFileLocation.Remove(filePath); }
            }
            // If only zonemix images existed, or the folder held no .bin files, there is nothing
            // to restore and the step fails.
            if (ListOfFileLocation.Count == 0 /*no file in dir*/)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Wallpanels firmware does not exist. Please re-install the software again.", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            String[] fileArr = ListOfFileLocation.ToArray();

            (Application.Current.MainWindow as MainWindow).ProgressStart("Restoring default images");
            // The progress label counts from 1, so with three images it reads "(1/3)", "(2/3)" and
            // then "(3/3)".
            for (int i = 0; i < fileArr.Length; i++)
            {
                (Application.Current.MainWindow as MainWindow).ProgressStart("Restoring default images (" + (i + 1) + "/" + fileArr.Length + ")");
                //Fetch the far destination
                string fileName = Path.GetFileName(fileArr[i]);
                string filePath = fileArr[i];
                // The target is the accessory firmware folder path with the file name appended by
                // plain concatenation, so that folder path must already end with its separator.
                string transmissionTargetPathFw = Helper_FirmwarePathHandler.GET_Path_AccessoryFirmwareFolderPath() + fileName;

                // The transfer method depends on the communication mode: serial links use XMODEM,
                // and any other mode uses an HTTP POST.
                if ((Application.Current.MainWindow as MainWindow).COMMSMODE == RepoConfig.CommsModeEnum.SERIAL)
                {
                    if (!(Application.Current.MainWindow as MainWindow).Helper_FileSystem_XMODEM_SendSingleFile(transmissionTargetPathFw, filePath, false, false, true))
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to restore default image " + fileName, "Attention", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }
                }
                else //MainWindow.DEVICECOMMS_Enum.NETWORK
                {
                    // The call returns once the upload has ended. A failed network upload stops
                    // the restore, as the other required steps do.
                    if (Helper_NetworkCommsHandler.NetworkComms_HttpPOST_SendASingleFileToFwFileSystemAsync(transmissionTargetPathFw, filePath).Contains("ERROR"))
                    {
                        // A network upload counts as failed when its returned text contains
                        // "ERROR" anywhere; any other reply, including an empty one, counts as
                        // success.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to restore default image " + fileName, "Attention", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }
                }
            }

            //Reply from device
            //Do Command Do Check FwVersion
            reply = (Application.Current.MainWindow as MainWindow).MainWindow_SendCommand_Console("do CheckFwVersions");
            // A missing reply to the firmware-version check only warns, with a Continue button,
            // and the method still returns true.
            if (reply == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in command do CheckFwVersions", "Attention", PromptAlertWindowButtonEnum.Continue);
            }
            (Application.Current.MainWindow as MainWindow).ProgressStop();
            // Progress is stopped only on this path; the early returns above leave the progress
            // indicator running.
            return true;
        }
        /// <summary>
        /// Uploads one file over the serial port with XMODEM-1K into D:\fw on the device. The
        /// device is first told the file name and size, then asked to start receiving.
        /// progressCount and progressTotal place this file's share inside the overall progress bar.
        /// </summary>
        private bool Helper_XmodemSender(string filePath, string fileName, int progressCount, int progressTotal)
        {
            bool result = false;
            string reply;
            // An empty path fails at once, with no popup.
            if (filePath == "")
            {
                return result;
            }
            /*Try opening and verifying file legitimate*/
            try
            {
                reply = "";
                //Try opening and verifying file legitimate
                if (File.Exists(filePath))
                {
                    FileInfo temp = new FileInfo(filePath);
                    Console.WriteLine("Xmodem FileSize is: " + temp.Length.ToString());
                    //Sending 2 variables
                    //Set file name
                    reply = (Application.Current.MainWindow as MainWindow).MainWindow_SendCommand_Console("xmodem set filename D:\\fw\\" + fileName);
                    if (reply == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating transmission to device. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }

                    //Set file size
                    reply = (Application.Current.MainWindow as MainWindow).MainWindow_SendCommand_Console("xmodem set filesize " + temp.Length.ToString());
                    if (reply == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating transmission to device. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }

                    //Preparation for transmission
                    byte[] data = File.ReadAllBytes(filePath);
                    // Only files under 512000 bytes are sent. Empty files are rejected separately,
                    // and larger ones fall to the "Invalid file" branch.
                    if (data.Length < 512000)
                    {
                        if (data.Length == 0)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating transmission to device. File size is 0.", "Error", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }

                        XMODEM_FullDotNET xmodem = new XMODEM_FullDotNET((Application.Current.MainWindow as MainWindow).MainWindow_GetComPort(), XMODEM_FullDotNET.Variants.XModem1K, 26, 4);

                        (Application.Current.MainWindow as MainWindow).MainWindow_SendCommand_NoReadReply("xmodem u f");
                        // Polls the device up to five times, 200 ms apart, adding each line to
                        // reply until it contains the start prompt. If the prompt never appears,
                        // the upload is not started.
                        int x = 5;
                        while (x-- > 0)
                        {
                            MainWindowHelper.Helper_WaitForXMilliSeconds(200, true, "Processing...");
                            reply = reply + (Application.Current.MainWindow as MainWindow).MainWindow_ReadComms_ReadLine();
                            if (reply.Contains("Start XMODEM file send now"))
                            {
                                break;
                            }
                        }

                        if (reply.Length > 0 && reply.Contains("Start XMODEM file send now"))
                        {
                            xmodem.Send(null);
                            // Split the data into 1024-byte lines
                            foreach (byte[] line in data.Slices(1024))
                            {
                                xmodem.AddToOutboundPacket(line);

                                // This file's progress starts at its position among all files:
                                // file 1 of 4 starts at 25%. Sending half of that file adds about
                                // 50/4 = 12.5 points, giving roughly 37 after the int cast.
                                float progressStart = progressCount / (float)progressTotal * 100;
                                float progressText = xmodem.TotalUserDataBytesSent * 100 / data.Length / progressTotal + progressStart;
                                (Application.Current.MainWindow as MainWindow).ProgressUpdate((int)progressText);
                            }
                            xmodem.EndFile();

                            // After the file ends, the device's replies are polled about every 20
                            // ms until one contains "Transfer completed". The wait ends after
                            // three seconds, or once more than three read exceptions have
                            // occurred, in which case reply is set to "ERROR".
                            int errCounter = 0;
                            reply = "";
                            bool toTransmit = true;
                            Stopwatch stopwatch = new Stopwatch();
                            stopwatch.Restart();
                            while (toTransmit)
                            {
                                try
                                {
                                    MainWindowHelper.Helper_WaitForXMilliSeconds(10, true, "Processing...");
                                    reply = reply + (Application.Current.MainWindow as MainWindow).MainWindow_ReadComms_ReadLine();
                                    if (reply != "")
                                    {
                                        Console.Write("response = " + reply + "\r\n");
                                    }
                                    if (reply.Contains("Transfer completed"))
                                    {
                                        toTransmit = false;
                                        break;
                                    }
                                    MainWindowHelper.Helper_WaitForXMilliSeconds(10, true, "Processing...");
                                }
                                catch (Exception exc)
                                {
                                    Console.WriteLine("exception = " + exc.Message + "\r\n");
                                    errCounter++;
                                    if (errCounter > 3)
                                    {
                                        reply = "ERROR";
                                        toTransmit = false;
                                        break;
                                    }
                                }
                                // The three-second limit ends the wait without marking an error,
                                // so a timeout alone fails only if the byte count below is short.
                                if (stopwatch.ElapsedMilliseconds > 3000)
                                {
                                    toTransmit = false;
                                    break;
                                }
                            }
                            stopwatch.Stop();
                            // Add check to ensure all packets transmitted
                            if ((xmodem.TotalUserDataBytesSent != data.Length) || reply.Contains("ERROR"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to complete xmodem transfer of default image " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                                result = false;
                            }
                        }
                        else
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to start xmodem of default images " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                            result = false;
                        }
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Invalid file " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                        result = false;
                    }
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not open file " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                    result = false;
                }
            }
            catch (Exception exc)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Uncaught exception durin xmodem transfer of " + fileName + "\n" + exc.Message, "Error", PromptAlertWindowButtonEnum.OK);
                result = false;
            }
            return result;
        }
    }
}
