/*
 * Parses key=value text replies, keeps local copies of accessory and daylight-saving
 * configuration, and drives the device's file system through console commands and XMODEM uploads.
 * Firmware work goes through MainWindow_SendCommand_Console. An empty reply from it is mostly
 * treated as failure, and each operation first selects a drive with "fs" and then moves with "fs
 * cd", because later commands act on the device's current directory. Files are sent either as a
 * queued batch or one at a time, and both paths end in Helper_FileSystem_XMODEM_PerformSendFile,
 * which builds the folder path, deletes any old copy and streams the bytes. The periodic updaters
 * are stopped before transfers and restarted only when the caller passes a restart flag.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Timers;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Annotations;
using System.Windows.Threading;
using System.Management;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Helpers;


namespace RallaRex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        #region text Parsing declaration

        /// <summary>
        /// Returns only the second '='-separated segment of the trimmed line. For example,
        /// "name=abc" gives "abc" and "a=b=c" gives "b". Trim acts on the whole line, so "key =
        /// value" gives " value" with its leading space kept. A line with no '=' makes the index
        /// throw, which shows a popup and returns "".
        /// </summary>
        public string Helper_Priority_GetStringValueFromKeyPairString(string text) // this method is used to help us take the value from the received data
        {
            string temp = "";

            try
            {
                temp = text.Trim().Split('=')[1];
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Helper_Priority_GetStringValueFromKeyPairString. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
            }

            return temp;
        }

        /// <summary>
        /// The -1 default survives only when there is no '=' to split on: the index throws, a popup
        /// is shown and -1 is returned. When the value is present but not numeric, TryParse still
        /// overwrites temp with 0. For example, "count=5" gives 5, "count=abc" gives 0 and "count"
        /// gives -1.
        /// </summary>
        public int Helper_Priority_GetIntValueFromKeyPairString(string text) // this method is used to help us take the value from the received data
        {
            int temp = -1;

            try
            {
                int.TryParse(text.Trim().Split('=')[1], out temp);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Helper_Priority_GetIntValueFromKeyPairString. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
            }

            return temp;
        }

        /// <summary>
        /// Same split rule as the string and int readers. A line without '=' throws inside the try,
        /// shows a popup and returns the 0 default.
        /// </summary>
        public float Helper_Priority_GetFloatValueFromKeyPairString(string text) // this method is used to help us take the value from the received data
        {
            float temp = 0;

            try
            {
                // A non-numeric value gives 0, which matches the default, so a failed parse can't
                // be told apart from a real 0. TryParse uses the invariant culture, so "1.5" parses
                // the same whatever the system's decimal separator is.
                float.TryParse(text.Trim().Split('=')[1], NumberStyles.Float, CultureInfo.InvariantCulture, out temp);
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Helper_Priority_GetFloatValueFromKeyPairString. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
            }

            return temp;
        }

        /// <summary>
        /// Does not split on '='. The whole line, key included, is uppercased and searched for
        /// "TRUE". So "enabled=true" and "ENABLED=True" both give true, and "enabled=false" gives
        /// false. A null line throws in ToUpper, which shows a popup and returns false.
        /// </summary>
        public bool Helper_Priority_GetBooleanValueFromKeyPairString(string text) // this method is used to help us take the value from the received data
        {
            bool temp = false;

            try
            {
                temp = text.ToUpper().Contains("TRUE") ? true : false;
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to Helper_Priority_GetBooleanValueFromKeyPairString. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
            }

            return temp;
        }
        #endregion text Parsing declaration

        #region local folder helper declaration

        #region general Accessory
        /// <summary>
        /// Picks the transport from COMMSMODE. Serial mode uploads by XMODEM with no progress
        /// window and without restarting the updaters. Any other mode posts the file over the
        /// network and counts any reply containing "ERROR" as failure. The enableUpdateProgress
        /// flag only reaches the serial path.
        /// </summary>
        public bool Helper_AccessoryX_SendConfigToDevice(string localFilePath, string firmwareDirectoryDestination, bool enableUpdateProgress)
        {
            if (COMMSMODE == Repository.RepoConfig.CommsModeEnum.SERIAL)
            {
                if (!this.Helper_FileSystem_XMODEM_SendSingleFile(firmwareDirectoryDestination, localFilePath, false, showProgressWindow: false, enableUploadProgressUpdate: enableUpdateProgress))
                {
                    Console.WriteLine("Helper_AccessoryX_SendConfigToDevice error.");
                    return false;
                }
            }
            else
            {
                // via network

                string response = string.Empty;
                if ((response = Helpers.Helper_NetworkCommsHandler.NetworkComms_HttpPOST_SendASingleFileToFwFileSystemAsync(firmwareDirectoryDestination, localFilePath)).Contains("ERROR"))
                {
                    Console.WriteLine("Helper_AccessoryX_SendConfigToDevice ERROR: " + response);
                    return false;
                }
            }

            return true;
        }

        public bool Helper_Accessory_UploadAllAccessoriesConfigurationFromLocalTempFolderToFirmware()
        {
            // create the temp folder if it does not exist yet
            System.IO.Directory.CreateDirectory(
                System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GardaTra\\ZONEMIX\\temp"));

            // point to the right directory of where the config files are located
            string directoryOfTempFolder = Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName();

            // In offline mode nothing is sent. The method reports success right away, so the local
            // temp files become the only copy of the change.
            if (OfflineModeFlag)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully updated local offline configuration", "Success", PromptAlertWindowButtonEnum.OK);
                return true;
            }
            // Both updaters are stopped before any transfer, and this method does not start them
            // again.
            StopLocalUpdater();
            StopUpdater();
            ProgressStart("Uploading Accessory Configuration");
            ProgressUpdate(0); //we start at 0%
            string[] accessoryList = System.IO.Directory.GetDirectories(directoryOfTempFolder + "\\slaves");
            int totalAccessories = accessoryList.Length;
            for (int i = 0; i < totalAccessories; i++)
            {
                ProgressStart("Uploading Accessory Configuration: " + (i+1) + "/" + totalAccessories);
                MainWindowHelper.Helper_UI_AllowUIToUpdate();
                // The folder name after the last backslash is used as the accessory serial. It
                // names both the local source folder and the firmware destination folder.
                string serialNumber = accessoryList[i].Substring(accessoryList[i].LastIndexOf("\\")+1);
                string[] configurationFiles = System.IO.Directory.GetFiles(directoryOfTempFolder + "\\slaves\\" + serialNumber);
                int totalConfigFiles = configurationFiles.Length;
                for (int j = 0; j < totalConfigFiles; j++)
                {
                    string sourceFilePath = configurationFiles[j];
                    string destinationDirectoryInFirmware = "D:/slaves/" + serialNumber + "/" + configurationFiles[j].Substring(configurationFiles[j].LastIndexOf("\\")+1);
                    Console.WriteLine("Sending-ing: " + destinationDirectoryInFirmware);
                    float progressPercentage = 0.0f;
                    // Progress is the share of this accessory's files sent so far, rounded by
                    // adding 0.5 before truncating. For example, with 3 files the steps are 33.33
                    // → 33, 66.67 → 67 and 100 → 100.
                    progressPercentage = (float)((100/(float)totalConfigFiles)) * (j+1);
                    ProgressUpdate((int)(progressPercentage+0.5f));
                    // The first failed file aborts the whole upload with a popup. Accessories not
                    // yet visited are left unsent.
                    if (!Helper_AccessoryX_SendConfigToDevice(sourceFilePath, destinationDirectoryInFirmware, false))
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in uploading all wallpanels configuration to firmware", "Error", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }
                }
            }
            ProgressStop();

            return true;
        }


        /// <summary>
        /// Only subfolders whose names are exactly 8 characters long are deleted, recursively with
        /// their contents. For example, "AB12CD34" is removed while "temp" or "ABC123" is kept.
        /// Files directly in the slaves folder are untouched. Any exception, such as a missing
        /// slaves folder, returns false with no popup.
        /// </summary>
        public bool Helper_LocalStorage_RemoveAllWallpanelsConfigurationsFromLocalFolder()
        {
            try
            {   // go into the slaves folder and remove every device folder (8 character serial number)

                DirectoryInfo[] allFolders = new DirectoryInfo(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName()).GetDirectories(); //get all sub folders in device list

                foreach (DirectoryInfo dir in allFolders)
                {
                    if (dir.FullName.Substring(dir.FullName.LastIndexOf("\\")+1).Length == 8)
                    {
                        Directory.Delete(dir.FullName, true);
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion general slave

        #region general dlsgenral dls 
        /// <summary>
        /// Rebuilds ActiveRepo.device_rtc.daylightSavingsList from the downloaded JSON file. A
        /// missing file or one that is empty after trimming and removing NUL characters returns
        /// true and leaves the list as it was. Otherwise the list is cleared and refilled with one
        /// entry per array element.
        /// </summary>
        public bool Helper_DateTime_ReadDownloadedDaylightSavingsConfigAndWriteToRepository()
        {
            try
            {
                if (!System.IO.File.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFileName()))
                {
                    return true;
                }

                System.IO.FileStream dayLightSavingsFile;
                System.IO.StreamReader dayLightSavividesStreamReader;
                dayLightSavingsFile = new System.IO.FileStream(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFileName(), System.IO.FileMode.Open, System.IO.FileAccess.Read);
                dayLightSavividesStreamReader = new System.IO.StreamReader(dayLightSavingsFile, Encoding.UTF8);
                // NUL characters are stripped because a file pulled from the device may carry
                // trailing zero padding. That padding would make JsonDocument.Parse fail.
                string dayLightSavingsString = dayLightSavividesStreamReader.ReadToEnd().Trim().Replace("\0", "");
                dayLightSavividesStreamReader.Close();
                dayLightSavingsFile.Close();

                if (dayLightSavingsString == "")
                {
                    return true;
                }

                if (!JsonDocument.Parse(dayLightSavingsString).RootElement.TryGetProperty("DaylightSavings", out JsonElement dayLighSavivings))
                {
                    Console.WriteLine("Error in retrieving DaylightSavings JSON element");
                }

                int numDaylightSavingConfigCount = dayLighSavivings.GetArrayLength();
                List<JsonElement> jsonElements_dayLightSavingsList = dayLighSavivings.EnumerateArray().ToList();

                // The list is cleared only after the file has been read and found non-empty. An
                // unreadable file still keeps the old entries, but a parse failure past this point
                // leaves the list partly filled.
                ActiveRepo.device_rtc.daylightSavingsList.Clear();

                for (int i = 0; i < numDaylightSavingConfigCount; i++)
                {
                    // Each field is read on its own. A missing or badly typed field logs a console
                    // line and keeps the object's default value, so one bad field never drops the
                    // whole entry.
                    Device_Rtc_DaylightSaving daylightSaving_Object = new Device_Rtc_DaylightSaving();

                    //No
                    if (jsonElements_dayLightSavingsList[i].TryGetProperty("no", out JsonElement no))
                    {
                        try
                        {
                            daylightSaving_Object.no = no.GetInt32();
                        }
                        catch
                        {
                            Console.WriteLine("daylightSaving_Object No Parse error, use default value");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving \"No\" JSON element");
                    }

                    //Date
                    if (jsonElements_dayLightSavingsList[i].TryGetProperty("date", out JsonElement date))
                    {
                        try
                        {
                            daylightSaving_Object.date = date.GetDateTime();
                        }
                        catch
                        {
                            Console.WriteLine("daylightSaving_Object Date Parse error, use default value");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving \"Date\" JSON element");
                    }

                    //ActionName
                    if (jsonElements_dayLightSavingsList[i].TryGetProperty("actionName", out JsonElement actionName))
                    {
                        try
                        {
                            daylightSaving_Object.actionName = actionName.GetString();
                        }
                        catch
                        {
                            Console.WriteLine("daylightSaving_Object ActionName Parse error, use default value");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving \"ActionName\" JSON element");
                    }

                    if (jsonElements_dayLightSavingsList[i].TryGetProperty("daylightSavingType", out JsonElement daylightSavingType))
                    {
                        try
                        {
                            // The raw JSON text is matched rather than parsed as a number, so both
                            // 0 and "0" select Forward and both 1 and "1" select Backward. The 0
                            // test runs first, so a value containing both digits maps to Forward.
                            // A value with neither digit keeps the default type.
                            string raw = daylightSavingType.GetRawText();
                            if (raw.Contains(0.ToString()))
                            {
                                daylightSaving_Object.daylightSavingType = Repository.RepoConfig.Device_Rtc_DaylightSavingType_Enum.Forward;
                            }
                            else if (raw.Contains(1.ToString()))
                            {
                                daylightSaving_Object.daylightSavingType = Repository.RepoConfig.Device_Rtc_DaylightSavingType_Enum.Backward;
                            }
                        }
                        catch
                        {
                            Console.WriteLine("daylightSaving_Object daylightSavingType Parse error, use default value");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error in retrieving \"daylightSavingType\" JSON element");
                    }

                    // Entries are added in array order, including ones whose fields fell back to
                    // defaults.
                    ActiveRepo.device_rtc.daylightSavingsList.Add(daylightSaving_Object);
                }
            }
            catch
            {
                // Any exception, including a JSON syntax error, ends here and returns false. The
                // "defaulted" wording refers to whatever the list held when parsing stopped.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue during parsing the DaylightSavings JSON file. It has been defaulted successfully.", "Error", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            return true;
        }
        #endregion general dlsgenral dls 

        #endregion local folder helper declaration

        #region firmware helper declaration

        #region general slaves
        /// <summary>
        /// Removes each folder found under D:/slaves and stops at the first failure. If listing
        /// fails, the list comes back empty after its own popup, and this method then returns true.
        /// </summary>
        public bool Helper_FirmwareFS_RemoveAllSlavesFromFirmware()
        {
            foreach (string deviceSerialNumber in Helper_FirmwareFS_GetDeviceListFromFileystem())
            {
            if (!Helper_FirmwareFS_RemoveSlaveXFromFirmware(deviceSerialNumber))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// The command order matters: select drive D:, enter the slave folder, wipe its files if
        /// "fs dir" does not report EMPTY, step back to D:/slaves, then remove the folder by name.
        /// "fs rd" runs from the parent because the folder being removed can't be the current
        /// directory's target while inside it.
        /// </summary>
        public bool Helper_FirmwareFS_RemoveSlaveXFromFirmware(string slaveSerialNumber)
        {
            // right now this is assuming that the names are the same. Therefore, we are going to use the slaveSerialNumber itself as the path

            // navigates to the slave's folder to remove the xslave.txt
            // if theres any other files inside the slave folder we remove them first as we can't remove a folder that has other files in it
            if (MainWindow_SendCommand_Console("fs D:") == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to D: folder", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            if (MainWindow_SendCommand_Console("fs cd D:/slaves/" + slaveSerialNumber) == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to slave folder", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            else
            {
                if (!MainWindow_SendCommand_Console("fs dir").Contains("EMPTY"))
                {
                    if (MainWindow_SendCommand_Console("fs del_wc *") == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to remove all slaves files", "Attention", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }
                }
            }
            if (MainWindow_SendCommand_Console("fs cd D:/slaves") == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to map to slaves folder", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            if (MainWindow_SendCommand_Console($"fs rd {slaveSerialNumber}") == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to remove slave's folder", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            return true;
        }
        #endregion general slave

        #region general dlsgenral dls 
        /// <summary>
        /// The daylightSavings folder is optional. If "fs cd" into it gets no reply, the wipe is
        /// skipped rather than failing. The scheduler folder, however, must be reachable.
        /// </summary>
        public bool Helper_FirmwareFS_RemoveDayLightSavingsFilesFromFirmware()
        {
            if (MainWindow_SendCommand_Console("fs D:") == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to D: folder", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            if (MainWindow_SendCommand_Console("fs cd D:/daylightSavings") != string.Empty)
            {
                if (!MainWindow_SendCommand_Console("fs dir").Contains("EMPTY"))
                {
                    if (MainWindow_SendCommand_Console("fs del_wc *") == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to remove all daylight saving files", "Attention", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }
                }
            }

            if (MainWindow_SendCommand_Console("fs cd D:/scheduler") == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to map to scheduler folder", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            // The reply to the schedule file delete is ignored, so a missing dlsSchedule.txt still
            // counts as success.
            MainWindow_SendCommand_Console("fs del_f dlsSchedule.txt");

            return true;
        }
        #endregion general dlsgenral dls 
        #endregion firmware helper declaration
        #region general helpers

        /// <summary>
        /// Returns the names of the folders under D:/slaves. Any failed navigation or listing shows
        /// a popup and returns an empty list, so callers can't tell an error from having no slaves.
        /// </summary>
        public List<string> Helper_FirmwareFS_GetDeviceListFromFileystem()
        {
            List<string> deviceFromFirmware = new List<string>();
            string receivedString = string.Empty;

            if ((receivedString = MainWindow_SendCommand_Console("fs D:")) == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.OK);
                return deviceFromFirmware;
            }

            if ((receivedString = MainWindow_SendCommand_Console("fs cd D:/slaves")) == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.OK);
                return deviceFromFirmware;
            }
            if ((receivedString = MainWindow_SendCommand_Console("fs dir")) == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.OK);
                return deviceFromFirmware;
            }

            // The listing is split on CRLF, and only lines carrying "<DIR>" are kept, trimmed of
            // that tag and spaces. For example, "ABCD1234   <DIR>" becomes "ABCD1234". File lines
            // and headers are dropped.
            string[] directoryFromDeviceList = Regex.Split(receivedString, "\r\n");

            if (directoryFromDeviceList.Length != 0)
            {
                foreach (string r in directoryFromDeviceList)
                {
                    if (r.Contains("<DIR>"))
                    {
                        deviceFromFirmware.Add(r.Replace("<DIR>", "").Trim()); //dir listing always has "<DIR>" tags, remove it
                    }
                }
            }

            return deviceFromFirmware;
        }
        #endregion general helpers

        #region xmodem declaration

        /// <summary>
        /// Replaces any earlier queue with a new empty list. It must run before
        /// Helper_FileSystem_XMODEM_AddFileIntoQueue, which appends to this field.
        /// </summary>
        public bool Helper_FileSystem_XMODEM_InitialiseQueue()
        {
            fileSystem_XMODEMTransferQueue = new List<FileSystem_XMODEMTransferProperties_Struct>();
            return true;
        }
        /// <summary>
        /// Appends one source/destination pair and performs no checks. Validation happens only when
        /// the file is sent.
        /// </summary>
        public bool Helper_FileSystem_XMODEM_AddFileIntoQueue(string source_localDirectory, string destination_firmwareDirectory)
        {
            fileSystem_XMODEMTransferQueue.Add(new FileSystem_XMODEMTransferProperties_Struct { source = source_localDirectory, destination = destination_firmwareDirectory, });
            return true;
        }

        /// <summary>
        /// Sends queued files in order, showing "i/n" in a popup window. The first failed file
        /// stops the batch and returns false. The queue is not cleared afterwards, so calling this
        /// again resends every entry unless Helper_FileSystem_XMODEM_InitialiseQueue runs first.
        /// </summary>
        public bool Helper_FileSystem_XMODEM_SendAllQueuedFiles(bool restartUpdaterFlag, bool enableUploadProgressUpdate)
        {
            try
            {
                StopUpdater();
                StopLocalUpdater();

                InfoPopupSubWindow = new InfoPopupWindow();
                InfoPopupSubWindow.InfoWindow_HideButtons();
                InfoPopupSubWindow.label_Title.Content = "Uploading Configurations";
                InfoPopupSubWindow.Show();

                // In offline mode the loop is skipped, and the method still returns true after the
                // popup window opens and closes.
                if (!OfflineModeFlag)
                {

                    for (int i = 0; i < fileSystem_XMODEMTransferQueue.Count; i++)
                    {
                        FileInfo tempFileInfo = new FileInfo(fileSystem_XMODEMTransferQueue[i].source);

                        // Files over 10000 bytes only get a longer wait message. The transfer
                        // itself is the same.
                        if (tempFileInfo.Length > 10000)
                        {
                            InfoPopupSubWindow.InfoWindow_PrintMessage($"Transferring file {i + 1}/{fileSystem_XMODEMTransferQueue.Count} to firmware. This file may take a while...");
                        }
                        else
                        {
                            InfoPopupSubWindow.InfoWindow_PrintMessage($"Transferring file {i + 1}/{fileSystem_XMODEMTransferQueue.Count} to firmware");
                        }

                        MainWindowHelper.Helper_UI_AllowUIToUpdate();
                        // Each file is sent with restartUpdaterFlag false, so the updaters stay
                        // stopped for the whole batch. The finally block restarts them once at the
                        // end.
                        if (!Helper_FileSystem_XMODEM_PerformSendFile(fileSystem_XMODEMTransferQueue[i].destination, fileSystem_XMODEMTransferQueue[i].source, false, enableUploadProgressUpdate))
                        {
                            return false;
                        }
                    }

                }
            }
            catch
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to send all queued files. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                return false;
            }
            finally
            {
                //progress bar will be defaulted to 0 if file isn't being sent
                ProgressStop();
                // The finally block also runs on the early false return, so the popup window is
                // always closed and the restart flag is always honoured.
                InfoPopupSubWindow.Close();
                if (restartUpdaterFlag)
                {
                    StartUpdater();
                    StartLocalUpdater();
                }
            }
            return true;
        }
        /// <summary>
        /// Wraps Helper_FileSystem_XMODEM_PerformSendFile and optionally starts and stops the
        /// shared progress bar around it. When showProgressWindow is false, the caller owns
        /// ProgressStart and ProgressStop.
        /// </summary>
        public bool Helper_FileSystem_XMODEM_SendSingleFile(string destination_firmwareDirectory, string source_localDirectory, bool restartUpdaterFlag, bool showProgressWindow, bool enableUploadProgressUpdate)
        {
            if (showProgressWindow) { ProgressStart("Updating firmware configurations..."); }
            bool sendStatus = Helper_FileSystem_XMODEM_PerformSendFile(destination_firmwareDirectory, source_localDirectory, restartUpdaterFlag, enableUploadProgressUpdate);
            if (showProgressWindow) ProgressStop(); //progress bar will be defaulted to 0 if file isn't being sent

            return sendStatus;
        }

        /// <summary>
        /// Same wrapper shape as the send helper. It passes the zip flag and the progress flag
        /// through to Helper_FileSystem_XMODEM_PerformRetrieveFile.
        /// </summary>
        public bool Helper_FileSystem_XMODEM_RetrieveSingleFile(string source_firmwareDirectory, string destination_localDirectory, bool restartUpdaterFlag, bool isAZipFile, bool showHideDefaultProgressWindow, bool includeProgressUpdate)
        {
            if (showHideDefaultProgressWindow) ProgressStart("Retrieving file from firmware...");
            bool sendStatus = Helper_FileSystem_XMODEM_PerformRetrieveFile(source_firmwareDirectory, destination_localDirectory, restartUpdaterFlag, isAZipFile, includeProgressUpdate);
            if (showHideDefaultProgressWindow) ProgressStop(); //progress bar will be defaulted to 0 if file isn't being sent

            return sendStatus;
        }

        /// <summary>
        /// Sends one local file to a firmware path in three stages: move through the path and
        /// create missing folders, delete any file already at that name, then announce name and
        /// size and stream the bytes by XMODEM-1K. An early return inside the try still reaches the
        /// finally block, so the updaters restart whenever restartUpdaterFlag is set.
        /// </summary>
        private bool Helper_FileSystem_XMODEM_PerformSendFile(string destination_firmwareDirectory, string source_localDirectory, bool restartUpdaterFlag, bool enableUploadProgressUpdate)
        {
            //Note: if the progress bar is to be used, ProgressStart() must be initialised before the use of this function
            bool returnValue = true;
            int totalProgress = 0;
            int counter;
            XMODEM_FullDotNET xmodem;
            string response = "";
            Stopwatch sentWaitTimer = new Stopwatch();


            // The destination must be non-empty, mention drive D: or A:, be longer than 3
            // characters and contain a '.'. For example, "D:/slaves/ABCD1234/config.txt" passes,
            // while "D:/slaves" fails for lack of a dot. A rejected path returns false before the
            // updaters are touched.
            if (source_localDirectory == "" || destination_firmwareDirectory == "" || !(destination_firmwareDirectory.Contains("D:") || destination_firmwareDirectory.Contains("A:")) || destination_firmwareDirectory.Length <= 3 || !destination_firmwareDirectory.Contains("."))
            {
                return false;
            }

            try
            {
                StopUpdater();
                StopLocalUpdater();

                // Offline mode skips the whole transfer and returns true.
                if (!OfflineModeFlag)
                {
                    if (File.Exists(source_localDirectory))
                    {
                        FileInfo source_localInformation = new FileInfo(source_localDirectory);

                        //Clean up and setup stuff
                        if (destination_firmwareDirectory.Contains(@"\"))
                        {
                            destination_firmwareDirectory = destination_firmwareDirectory.Replace('\\', '/');
                        }

                        if (destination_firmwareDirectory.EndsWith("/"))
                        {
                            destination_firmwareDirectory = destination_firmwareDirectory.Substring(0, destination_firmwareDirectory.Length - 1);
                        }

                        // For example, "D:/slaves/ABCD1234/config.txt" splits into ["D:",
                        // "slaves", "ABCD1234", "config.txt"]. The first element is the drive, the
                        // last is the file name, and everything between is a folder.
                        string[] splittedInputDirectory = destination_firmwareDirectory.Split('/');

                        //	Navigate directories. this operation will also handle
                        //  removing existing file
                        //step 1: fs D:
                        if ((response = MainWindow_SendCommand_Console("fs " + splittedInputDirectory[0])) == string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to " + splittedInputDirectory[0], "Attention", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }
                        else
                        {
                            //step 2: fs cd D:/
                            if ((response = MainWindow_SendCommand_Console("fs cd " + splittedInputDirectory[0] + "/")) == string.Empty)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to the root directory of " + splittedInputDirectory[0], "Attention", PromptAlertWindowButtonEnum.OK);
                                return false;
                            }
                            else
                            {
                                // Visits each middle element as a folder. For each one it lists
                                // the current folder, creates the folder with "fs md" if its name
                                // doesn't appear in the listing, and then enters it with "fs cd".
                                // The presence test is a substring match on the whole listing, so
                                // a longer name that contains this one also counts as present.
                                for (int i = 1; i < splittedInputDirectory.Length - 1; i++)
                                {
                                    if ((response = MainWindow_SendCommand_Console("fs dir")) != string.Empty)
                                    {
                                        if (response.Contains(splittedInputDirectory[i]))
                                        {
                                            //do nothing, directory already exist
                                        }
                                        else
                                        {
                                            if ((response = MainWindow_SendCommand_Console("fs md " + splittedInputDirectory[i])) == string.Empty)
                                            {
                                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory " + splittedInputDirectory[i], "Attention", PromptAlertWindowButtonEnum.OK);
                                                return false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create directory " + splittedInputDirectory[i], "Attention", PromptAlertWindowButtonEnum.OK);
                                        return false;
                                    }
                                    if ((response = MainWindow_SendCommand_Console("fs cd " + splittedInputDirectory[i])) == string.Empty)
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to move to directory " + splittedInputDirectory[i], "Attention", PromptAlertWindowButtonEnum.OK);
                                        return false;
                                    }
                                }

                                //additional file system cleanups and checks before attempt to transfer a new file 
                                //Check if a file already exists, if it exists, remove it to prevent conflicts
                                if ((response = MainWindow_SendCommand_Console("fs dir")) == string.Empty)
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to retrieve directory", "Attention", PromptAlertWindowButtonEnum.OK);
                                    return false;
                                }
                                else
                                {
                                    // Unlike the folder check, the file check compares whole lines
                                    // exactly. Only a listing line equal to the bare file name
                                    // triggers the delete.
                                    bool fileExists = response.Split(new char[] { '\r', '\n' }).Contains(splittedInputDirectory[splittedInputDirectory.Length - 1]);
                                    if (fileExists)
                                    {
                                        if ((response = MainWindow_SendCommand_Console("fs del_f \"" + splittedInputDirectory[splittedInputDirectory.Length - 1] + "\"")) == string.Empty)
                                        {
                                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to delete existing file: " + splittedInputDirectory[splittedInputDirectory.Length - 1], "Error", PromptAlertWindowButtonEnum.Continue);
                                            return false;
                                        }
                                    }
                                }
                            }
                        }

                        //Second Load: Actual XModem transfer commands
                        if ((response = MainWindow_SendCommand_Console("xmodem set filename \"" + destination_firmwareDirectory + "\"")) == string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating transmission to device. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }

                        // The size is announced before the transfer. It is taken from FileInfo,
                        // while the bytes sent come from File.ReadAllBytes further down.
                        if ((response = MainWindow_SendCommand_Console("xmodem set filesize " + source_localInformation.Length.ToString())) == string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating transmission to device. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }

                        byte[] fileContent = File.ReadAllBytes(source_localDirectory);
                        // Files of 20480000 bytes or more are refused with a popup. A zero-length
                        // file returns true right after the name and size are set, without
                        // starting XMODEM.
                        if (fileContent.Length < 20480000)
                        {
                            if (fileContent.Length == 0)
                            {
                                //empty file no need to progress
                                return true;
                            }
                            xmodem = new XMODEM_FullDotNET(MainWindow_GetComPort(), XMODEM_FullDotNET.Variants.XModem1K, 26, 4);
                            // Asks the device to enter upload mode. The reply is then read by
                            // polling, because the device answers asynchronously.
                            MainWindow_SendCommand_NoReadReply("xmodem u f");//device, start uploading

                            //we need to wait for cpu to prepare for all of the handshake
                            //exit while 1 if time out
                            response = "";

                            //Warning:  if there are other unrelated rs232 message, it can cause the device to wrongly response "Start XMODEM file send now", therefore it is recommended to restart the device [FACTORY DEFAULT] before send file/without started other control software if get in any problem

                            counter = 300;
                            // Polls up to 300 times with a 10 ms wait each, about 3 seconds at
                            // least. It accumulates every received byte until "Start XMODEM file
                            // send now" appears.
                            while (counter-- > 0)
                            {
                                MainWindowHelper.Helper_WaitForXMilliSeconds(10, true, "Processing...");
                                response += MainWindow_ReadComms_ReadExisting();
                                if (response.Contains("Start XMODEM file send now"))
                                {
                                    break;
                                }
                            }

                            if (response.Length > 0 && response.Contains("Start XMODEM file send now"))
                            {
                                //The actual sending of file
                                xmodem.Send(null);//pc, start sending

                                // The file is fed to XMODEM in 1024-byte slices. Progress is
                                // integer percent of bytes counted as sent. For example, with 1024
                                // of 3000 bytes sent, 102400 / 3000 gives 34.
                                foreach (byte[] a in Slice.Slices<byte>(fileContent, 1024, false))
                                {
                                    xmodem.AddToOutboundPacket(a);

                                    if (enableUploadProgressUpdate)
                                    {
                                        //progress bar update
                                        totalProgress = (xmodem.TotalUserDataBytesSent * 100) / fileContent.Length;
                                        ProgressUpdate(totalProgress);
                                    }

                                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                                }

                                //after sending the whole file
                                //system is waiting for sending additional EOT
                                xmodem.EndFile();

                                counter = 0;
                                response = "";
                                bool myBool = true;
                                sentWaitTimer.Restart();

                                while (myBool)
                                {
                                    try
                                    {
                                        MainWindowHelper.Helper_WaitForXMilliSeconds(10, true, "Processing...");
                                        response += MainWindow_ReadComms_ReadExisting();
                                        if (response != "")
                                        {
                                            Console.Write("response = " + response + "\r\n");
                                        }
                                        if (response.Contains("Transfer completed"))
                                        {
                                            myBool = false;
                                            Console.WriteLine("File sent: " + destination_firmwareDirectory);
                                            break;
                                        }
                                        else
                                        {
                                            MainWindowHelper.Helper_WaitForXMilliSeconds(10, true, "Processing...");
                                        }
                                        MainWindowHelper.Helper_UI_AllowUIToUpdate();
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine("exception = " + ex.Message + "\r\n");
                                        counter++;
                                        if (counter > 3)
                                        {
                                            response = "ERROR";
                                            myBool = false;
                                            break;
                                        }
                                    }

                                    // time out
                                    if (sentWaitTimer.ElapsedMilliseconds > 3000)
                                    {
                                        myBool = false;
                                        break;
                                    }
                                }
                                sentWaitTimer.Stop();

                                // Success requires every file byte to be counted as sent and no
                                // "ERROR" anywhere in the accumulated reply. A timeout that ends
                                // without "Transfer completed" still passes if both of these hold.
                                if (xmodem.TotalUserDataBytesSent == fileContent.Length && !response.Contains("ERROR"))
                                {
                                    returnValue = true;
                                }
                                else
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Xmodem file transfer failed", "Error", PromptAlertWindowButtonEnum.OK);
                                    returnValue = false;
                                }
                            }
                            else
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to start xmodem file transfer", "Error", PromptAlertWindowButtonEnum.OK);
                                returnValue = false;
                            }
                        }
                        else
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Due to speed constraints, file transfers over USB are limited to 20MB. \nPlease use the ethernet connection to transfer larger files.", "Error", PromptAlertWindowButtonEnum.OK);
                            returnValue = true; //no need for error prompt as the user is guided
                        }
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("File to be sent does not exist, not sending file. File: " + source_localDirectory, "Error", PromptAlertWindowButtonEnum.OK);
                        returnValue = true; //no need for error prompt as the user is guided
                    }

                }

            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Xmodem file transfer failed. " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                returnValue = false;
            }
            finally
            {
                // Runs on every exit path from the try, including the early false returns during
                // navigation.
                if (restartUpdaterFlag) //if button turn it back on
                {
                    StartUpdater();
                    StartLocalUpdater();
                }
            }

            return returnValue;
        }


        #endregion xmodem declaration

        #region window properties for pointer tracking helping purposes
        #endregion window properties
    }
}
