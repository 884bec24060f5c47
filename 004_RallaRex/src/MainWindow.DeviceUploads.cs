/*
 * Moves files between the application and a device, and builds a priority configuration file from
 * ActiveRepo. HttpRequest_ExecuteUploadMultipart posts a hand-built multipart body to up.html
 * through WebClient. Its progress events drive the window's progress bar, and once the body is
 * sent they trigger a wait and a reconnect through button_connect. The audio-file and
 * priority-file helpers pick XMODEM when COMMSMODE is SERIAL and HTTP otherwise. The priority file
 * is sent from, and downloaded into, the same local roaming path.
 * Helper_Priority_GenerateConfigFile turns ActiveRepo.device_priority into KEY=VALUE lines under #
 * headings.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using RallaRex.Helpers;
using RallaRex.Repository;

namespace RallaRex {
    public partial class MainWindow : Window {

        /*************************************************************************/
        /* Private helper methods                                                */
        /*************************************************************************/

        //##### SEND FILE TO DEVICE #####
        public void HttpRequest_ExecuteUploadMultipart(byte[] file, string filename, string contentType, int[] ipaddr_array) {

            // The address is built from the first four entries of ipaddr_array, so the array needs
            // at least four. Each int is written in decimal exactly as given, joined by dots.
            string uri = $"http://{ipaddr_array[0]}.{ipaddr_array[1]}.{ipaddr_array[2]}.{ipaddr_array[3]}/up.html";
            var webClient = new WebClient();
            // The boundary is 24 dashes followed by the current tick count in lowercase hex.
            // Delimiter lines in the body put two more dashes in front of it, and the closing line
            // also adds two after it.
            string formDataBoundary = $"------------------------{DateTime.Now.Ticks.ToString("x")}";
            webClient.Headers.Add("Content-Type", $"multipart/form-data; boundary={formDataBoundary}");

            webClient.Headers.Add("Destination", "root-fs");
            webClient.Headers.Add("Source", "up.html");

            // The body holds a single form part named file, carrying the given file name and
            // content type. The blank line after its headers separates them from the raw file
            // bytes.
            string formItemHead = $"--{formDataBoundary}\r\n" +
              $"Content-Disposition: form-data; name=\"file\"; filename=\"{filename}\"\r\n" +
              $"Content-Type: {contentType}\r\n\r\n";
            // The tail ends the file bytes with CRLF and then writes the closing boundary, which
            // ends the whole body.
            string formItemTail = $"\r\n" +
              $"--{formDataBoundary}--\r\n";

            // Only the header and closing text go through the client's encoding. The file bytes
            // are placed between them as they are.
            byte[] formData = webClient.Encoding.GetBytes(formItemHead).Concat(file).Concat(webClient.Encoding.GetBytes(formItemTail)).ToArray();

            // Both handlers are attached before UploadDataAsync starts, so the first progress
            // event and the completion event both reach them.
            webClient.UploadProgressChanged += UploadProgressCallback;
            webClient.UploadDataCompleted += UploadCompletedCallback;

            // Constructing the Uri throws for a malformed string, before any upload has begun. The
            // exception goes to the caller rather than to the completion callback.
            Uri url = new Uri(uri);
            // The upload is asynchronous, so this method returns before the transfer ends.
            // Progress reaches the window through UploadProgressCallback, and a failed transfer
            // through UploadCompletedCallback.
            webClient.UploadDataAsync(url, formData);

        }

        //##### COMPLETION #####
        private void UploadCompletedCallback(object sender, UploadDataCompletedEventArgs e) {

            // A device that cannot be reached or rejects the upload ends the progress state and
            // shows the error.
            if (e.Error != null) {
                // Only the error path is handled here. A successful upload is finished from
                // UploadProgressCallback when it reaches 50 percent.
                ProgressStop();
                MainWindowHelper.Helper_Popup_ShowAlertMessage($"Could not upload file. Original error: {e.Error.Message}", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        //##### PROGRESS #####
        private void UploadProgressCallback(object sender, UploadProgressChangedEventArgs e) {

            // UploadDataAsync is called without a user token, so UserState is null and the first
            // field prints empty.
            Console.WriteLine("{0}    uploaded {1} of {2} bytes. {3} % complete...",
                (string)e.UserState,
                e.BytesSent,
                e.TotalBytesToSend,
                e.ProgressPercentage);

            // WebClient reports sending the request as 0 to 50 percent and reading the response as
            // 50 to 100. Doubling maps the sending phase onto the full bar, so 25 percent shows as
            // 50. Reaching 50 means the whole body has been sent.
            if (e.ProgressPercentage != 50) {
                ProgressUpdate(e.ProgressPercentage * 2); //update status bar
            } else {
                // More events at 50 percent follow while the response is awaited, so the handler
                // is unhooked and the reconnect below runs once per upload.
                ((WebClient)sender).UploadProgressChanged -= UploadProgressCallback;
                // Waits 3000 ms with a Processing... message before the progress state ends.
                MainWindowHelper.Helper_WaitForXMilliSeconds(3000, true, "Processing...");
                ProgressStop();
                // Raising Click on button_connect runs its handlers as if the user had pressed it,
                // reconnecting to the device after the upload.
                button_connect.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            }
        }


        /*************************************************************************/
        /* Private helper functions                                              */
        /*************************************************************************/

        //##### CONFIG FILE GENERATION #####
        public string Helper_File_GenerateEmptyFile(string filename) {
            // Creates or truncates filename and returns the same path. It returns an empty string
            // after a popup when the directory can't be made or the file can't be opened, so
            // callers test for "" instead of catching.
            try {

                // The parent directory is checked and created first. When the helper reports
                // false, no file is touched.
                if (Helper_ApplicationPathFunctions.FileNamePath_CheckAndCreateDirectoryIfDoesNotExist(filename) == false) {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage($"Could not generate file directory for {filename}. Cancelling operation.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return "";
                }

                // Opening a StreamWriter creates the file or empties an existing one. Returning
                // inside the using still disposes the writer, so the file is closed with zero
                // length.
                using (StreamWriter writer = new StreamWriter(filename)) {
                    return filename;
                }
            } catch (Exception excep) {
                // Any exception, including one from the directory helper, is shown here and
                // becomes the empty-string result below.
                MainWindowHelper.Helper_Popup_ShowAlertMessage($"Could not generate file. Original error: {excep.Message}", "Error", PromptAlertWindowButtonEnum.Continue);
            }
            return "";
        }

        /// <summary>
        /// Writes ActiveRepo.device_priority to filename as KEY=VALUE lines, replacing any existing
        /// file, and returns filename. It returns "" after a popup if anything throws. Because the
        /// writer is disposed in the using, a throw part way leaves the lines written so far in the
        /// file.
        /// </summary>
        public string Helper_Priority_GenerateConfigFile(string filename) {
            try {
                using (StreamWriter writer = new StreamWriter(filename)) {

                    writer.WriteLine("# This is a configuration file for an Example Audio product");
                    writer.WriteLine("# Device: Zone Mix (Priority Scheme)");

                    // Date and time come from the local clock in the current culture's long
                    // formats, so the header text varies with the machine's locale.
                    writer.WriteLine("# Date:   " + System.DateTime.Now.ToLongDateString());
                    writer.WriteLine("# Time:   " + System.DateTime.Now.ToLongTimeString());
                    writer.WriteLine("#----------------------------------------------------------------------------------------");
                    writer.WriteLine("# WARNING: Modifying this configuration incorrectly could prevent the device working");

                    //HEADER
                    writer.WriteLine("# Header");
                    // CONFIG_VER is a fixed literal, whatever the repo holds.
                    writer.WriteLine("CONFIG_VER=1.1.0");

                    //SYSTEM-WIDE PRIORITY
                    writer.WriteLine("# System-wide Priority");
                    // ToUpper capitalises whatever text each value produces, so a bool's True
                    // becomes TRUE. Level values use the invariant culture, so a fractional level
                    // such as 6.5 is written with a dot on every locale. Attack and release are
                    // formatted with the current culture.
                    writer.WriteLine("SYS_EVAC_EN_PAGE=" + ActiveRepo.device_priority.evacuate.enable_paging.ToString().ToUpper());
                    writer.WriteLine("SYS_EVAC_EN_WP=" + ActiveRepo.device_priority.evacuate.enable_wallpanels.ToString().ToUpper());
                    writer.WriteLine("SYS_EVAC_LEVEL=" + ActiveRepo.device_priority.evacuate.properties.level.ToString(CultureInfo.InvariantCulture).ToUpper());
                    writer.WriteLine("SYS_EVAC_ATCK=" + ActiveRepo.device_priority.evacuate.properties.attack.ToString().ToUpper());
                    writer.WriteLine("SYS_EVAC_REL=" + ActiveRepo.device_priority.evacuate.properties.release.ToString().ToUpper());
                    writer.WriteLine("SYS_ALERT_EN_PAGE=" + ActiveRepo.device_priority.alert.enable_paging.ToString().ToUpper());
                    writer.WriteLine("SYS_ALERT_EN_WP=" + ActiveRepo.device_priority.alert.enable_wallpanels.ToString().ToUpper());
                    writer.WriteLine("SYS_ALERT_LEVEL=" + ActiveRepo.device_priority.alert.properties.level.ToString(CultureInfo.InvariantCulture).ToUpper());
                    writer.WriteLine("SYS_ALERT_ATCK=" + ActiveRepo.device_priority.alert.properties.attack.ToString().ToUpper());
                    writer.WriteLine("SYS_ALERT_REL=" + ActiveRepo.device_priority.alert.properties.release.ToString().ToUpper());
                    writer.WriteLine("SYS_INT_EN_PAGE=" + ActiveRepo.device_priority.intruder.enable_paging.ToString().ToUpper());
                    writer.WriteLine("SYS_INT_EN_WP=" + ActiveRepo.device_priority.intruder.enable_wallpanels.ToString().ToUpper());
                    writer.WriteLine("SYS_INT_LEVEL=" + ActiveRepo.device_priority.intruder.properties.level.ToString(CultureInfo.InvariantCulture).ToUpper());
                    writer.WriteLine("SYS_INT_ATCK=" + ActiveRepo.device_priority.intruder.properties.attack.ToString().ToUpper());
                    writer.WriteLine("SYS_INT_REL=" + ActiveRepo.device_priority.intruder.properties.release.ToString().ToUpper());
                    
                    // Master override lines use the same formatting. The trigger is described by
                    // eight GPI flags plus an input source with threshold, attack and release.
                    writer.WriteLine("# Master Override Trigger (GPI or INPUT) ");
                    writer.WriteLine("M_O_EN=" + ActiveRepo.device_priority.masterOverride.enable.ToString().ToUpper());
                    writer.WriteLine("M_O_EN_PAGE=" + ActiveRepo.device_priority.masterOverride.enable_paging.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_SEL=" + ActiveRepo.device_priority.masterOverride.trigger_select.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_GPI1=" + ActiveRepo.device_priority.masterOverride.trigger_gpi1.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_GPI2=" + ActiveRepo.device_priority.masterOverride.trigger_gpi2.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_GPI3=" + ActiveRepo.device_priority.masterOverride.trigger_gpi3.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_GPI4=" + ActiveRepo.device_priority.masterOverride.trigger_gpi4.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_GPI5=" + ActiveRepo.device_priority.masterOverride.trigger_gpi5.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_GPI6=" + ActiveRepo.device_priority.masterOverride.trigger_gpi6.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_GPI7=" + ActiveRepo.device_priority.masterOverride.trigger_gpi7.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_GPI8=" + ActiveRepo.device_priority.masterOverride.trigger_gpi8.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_IN_SRC=" + ActiveRepo.device_priority.masterOverride.trigger_input_source.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_IN_THRES=" + ActiveRepo.device_priority.masterOverride.trigger_input_threshold.ToString(CultureInfo.InvariantCulture).ToUpper());
                    writer.WriteLine("M_O_TRIG_IN_ATCK=" + ActiveRepo.device_priority.masterOverride.trigger_input_attack.ToString().ToUpper());
                    writer.WriteLine("M_O_TRIG_IN_REL=" + ActiveRepo.device_priority.masterOverride.trigger_input_release.ToString().ToUpper());

                    // The source level and zone-master level also use the invariant culture, so
                    // their decimal separator is always a dot.
                    writer.WriteLine("# Master Override Action (MUTE or OVERRIDE)");
                    writer.WriteLine("M_O_ACT_SEL=" + ActiveRepo.device_priority.masterOverride.action_select.ToString().ToUpper());
                    writer.WriteLine("M_O_ACT_IN_SRC=" + ActiveRepo.device_priority.masterOverride.action_input_source.ToString().ToUpper());
                    writer.WriteLine("M_O_ACT_IN_SRC_LEVEL=" + ActiveRepo.device_priority.masterOverride.action_input_sourcelevel.ToString(CultureInfo.InvariantCulture).ToUpper());
                    writer.WriteLine("M_O_ACT_IN_Z_MASTER_LEVEL=" + ActiveRepo.device_priority.masterOverride.action_input_zonemasterlevel.ToString(CultureInfo.InvariantCulture).ToUpper());


                    //ZONE-SPECIFIC PRIORITY
                    writer.WriteLine("# Zone-specific Priority (0, 1, 2 .. 5 = decending priority order, 6 = off)");
                    // ZONEMIX4 writes four zones and every other model writes eight. outX must
                    // hold at least that many entries.
                    for (int i = 0; i < ((ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4) ? 4 : 8); i++) {
                        // Keys number zones from 1 while outX counts from 0. So outX[0] yields
                        // Z_P_PAGE_Z1, and with eight zones outX[7] yields Z_P_PAGE_Z8. From here
                        // on, values are written without ToUpper.
                        writer.WriteLine("Z_P_PAGE_Z" + (i + 1).ToString() + "=" + ActiveRepo.device_priority.outX[i].paging_prioritylevel.ToString());
                        writer.WriteLine("Z_P_TONE_Z" + (i + 1).ToString() + "=" + ActiveRepo.device_priority.outX[i].tones_prioritylevel.ToString());
                        writer.WriteLine("Z_P_IN1_Z" + (i + 1).ToString() + "=" + ActiveRepo.device_priority.outX[i].input1_prioritylevel.ToString());
                        writer.WriteLine("Z_P_IN2_Z" + (i + 1).ToString() + "=" + ActiveRepo.device_priority.outX[i].input2_prioritylevel.ToString());
                        writer.WriteLine("Z_P_IN6_Z" + (i + 1).ToString() + "=" + ActiveRepo.device_priority.outX[i].input6_prioritylevel.ToString());
                        writer.WriteLine("Z_P_LOC_Z" + (i + 1).ToString() + "=" + ActiveRepo.device_priority.outX[i].local_prioritylevel.ToString());
                    }

                    //TONE PRIORITY
                    writer.WriteLine("# Tone Priority (0, 1, 2, 3 = decending priority order)");
                    // Tone priorities are written one key each, in the order scheduler, bell,
                    // chime, GPI message.
                    writer.WriteLine("T_P_SCHED_MSSG=" + ActiveRepo.device_priority.tones.scheduler_prioritylevel.ToString());
                    writer.WriteLine("T_P_BELL=" + ActiveRepo.device_priority.tones.bell_prioritylevel.ToString());
                    writer.WriteLine("T_P_CHIME=" + ActiveRepo.device_priority.tones.chime_prioritylevel.ToString());
                    writer.WriteLine("T_P_GPI_MSSG=" + ActiveRepo.device_priority.tones.gpi_prioritylevel.ToString());

                    //PRIORITY TRIGGER LEVELS
                    writer.WriteLine("# Priority Levels");
                    // Each source gets a release and a duck depth, and inputs also get a threshold
                    // and attack. Only duck depth and threshold use the invariant culture.
                    writer.WriteLine("P_L_PAGE_REL=" + ActiveRepo.device_priority.config.paging_properties.release.ToString());
                    writer.WriteLine("P_L_PAGE_DUCK_DEPTH=" + ActiveRepo.device_priority.config.paging_properties.duckdepth.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_SCHED_REL=" + ActiveRepo.device_priority.config.scheduler_properties.release.ToString());
                    writer.WriteLine("P_L_SCHED_DUCK_DEPTH=" + ActiveRepo.device_priority.config.scheduler_properties.duckdepth.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_BELL_REL=" + ActiveRepo.device_priority.config.bell_properties.release.ToString());
                    writer.WriteLine("P_L_BELL_DUCK_DEPTH=" + ActiveRepo.device_priority.config.bell_properties.duckdepth.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_CHIME_REL=" + ActiveRepo.device_priority.config.chime_properties.release.ToString());
                    writer.WriteLine("P_L_CHIME_DUCK_DEPTH=" + ActiveRepo.device_priority.config.chime_properties.duckdepth.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_GPI_MSSG_REL=" + ActiveRepo.device_priority.config.gpi_properties.release.ToString());
                    writer.WriteLine("P_L_GPI_MSSG_DUCK_DEPTH=" + ActiveRepo.device_priority.config.gpi_properties.duckdepth.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_IN1_THRES=" + ActiveRepo.device_priority.config.input1_properties.threshold.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_IN1_ATCK=" + ActiveRepo.device_priority.config.input1_properties.attack.ToString());
                    writer.WriteLine("P_L_IN1_REL=" + ActiveRepo.device_priority.config.input1_properties.release.ToString());
                    writer.WriteLine("P_L_IN1_DUCK_DEPTH=" + ActiveRepo.device_priority.config.input1_properties.duckdepth.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_IN2_THRES=" + ActiveRepo.device_priority.config.input2_properties.threshold.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_IN2_ATCK=" + ActiveRepo.device_priority.config.input2_properties.attack.ToString());
                    writer.WriteLine("P_L_IN2_REL=" + ActiveRepo.device_priority.config.input2_properties.release.ToString());
                    writer.WriteLine("P_L_IN2_DUCK_DEPTH=" + ActiveRepo.device_priority.config.input2_properties.duckdepth.ToString(CultureInfo.InvariantCulture));
                    // Inputs 3 to 5 write fixed threshold, attack and release literals. Only their
                    // duck depth comes from input3_properties to input5_properties, so the other
                    // fields of those entries don't reach this file.
                    writer.WriteLine("P_L_IN3_THRES=-30");
                    writer.WriteLine("P_L_IN3_ATCK=100");
                    writer.WriteLine("P_L_IN3_REL=1000");
                    writer.WriteLine("P_L_IN3_DUCK_DEPTH=" + ActiveRepo.device_priority.config.input3_properties.duckdepth.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_IN4_THRES=-30");
                    writer.WriteLine("P_L_IN4_ATCK=100");
                    writer.WriteLine("P_L_IN4_REL=1000");
                    writer.WriteLine("P_L_IN4_DUCK_DEPTH=" + ActiveRepo.device_priority.config.input4_properties.duckdepth.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_IN5_THRES=-30");
                    writer.WriteLine("P_L_IN5_ATCK=100");
                    writer.WriteLine("P_L_IN5_REL=1000");
                    writer.WriteLine("P_L_IN5_DUCK_DEPTH=" + ActiveRepo.device_priority.config.input5_properties.duckdepth.ToString(CultureInfo.InvariantCulture));
                    // Input 6 and the local source take all four values from the repo, as inputs 1
                    // and 2 do.
                    writer.WriteLine("P_L_IN6_THRES=" + ActiveRepo.device_priority.config.input6_properties.threshold.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_IN6_ATCK=" + ActiveRepo.device_priority.config.input6_properties.attack.ToString());
                    writer.WriteLine("P_L_IN6_REL=" + ActiveRepo.device_priority.config.input6_properties.release.ToString());
                    writer.WriteLine("P_L_IN6_DUCK_DEPTH=" + ActiveRepo.device_priority.config.input6_properties.duckdepth.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_LOC_THRES=" + ActiveRepo.device_priority.config.local_properties.threshold.ToString(CultureInfo.InvariantCulture));
                    writer.WriteLine("P_L_LOC_ATCK=" + ActiveRepo.device_priority.config.local_properties.attack.ToString());
                    writer.WriteLine("P_L_LOC_REL=" + ActiveRepo.device_priority.config.local_properties.release.ToString());
                    writer.WriteLine("P_L_LOC_DUCK_DEPTH=" + ActiveRepo.device_priority.config.local_properties.duckdepth.ToString(CultureInfo.InvariantCulture));

                    // Returning inside the using flushes and closes the file before the caller
                    // receives the name.
                    return filename;
                }
            } catch (Exception excep) {
                // Any exception from opening or writing, including a null anywhere along
                // ActiveRepo.device_priority, is reported here and ends in the empty string below.
                MainWindowHelper.Helper_Popup_ShowAlertMessage($"Could not write file. Original error: {excep.Message}", "Error", PromptAlertWindowButtonEnum.OK);
            }
            return "";
        }

        //##### SEND A FILE TO DEVICE #####
        public bool Helper_SendWAVFileToDevice(string fileFullPath) {

            // Sends one audio file to the device's SD card folder under its own name. The
            // scheduler timer is stopped first, which is skipped when SchedulerSubWindow is null,
            // and runBusyStatus is cleared. Both exits shown below set the flag back to true.
            SchedulerSubWindow?.SetRunTimer(false);
            RallaRex.Scheduler.SchedulerManageTasksWindow.runBusyStatus = false;

            // FileInfo.Length reads from disk, so a missing file throws FileNotFoundException out
            // of this method before any transfer.
            FileInfo fileInfo = new FileInfo(fileFullPath);
            // 62914560 is 60 × 1024 × 1024 bytes. A file of exactly that size passes, because the
            // test is strictly greater-than.
            if (fileInfo.Length > 62914560) { //check if file is greater than 60MB
                MainWindowHelper.Helper_Popup_ShowAlertMessage("File exceeds 50MBytes. Please use a smaller file", "Error", PromptAlertWindowButtonEnum.OK);
                RallaRex.Scheduler.SchedulerManageTasksWindow.runBusyStatus = true;
                return false;
            }

            // In offline mode nothing is sent, and the method still returns true.
            if (OfflineModeFlag == false) {
                // Both updaters are stopped before the transfer and restarted after it whatever
                // the outcome. The progress state spans the same interval.
                StopUpdater();
                StopLocalUpdater();

                ProgressStart("Sending Audio File...");

                switch (COMMSMODE) {
                    case RepoConfig.CommsModeEnum.SERIAL: {
                        // The destination joins the SD card folder path with the file name only,
                        // so a local C:\audio\x.wav lands as x.wav in that folder. A failed
                        // transfer shows a popup, and execution carries on to the restart steps.
                        if (Helper_FileSystem_XMODEM_SendSingleFile(Helper_FirmwarePathHandler.GET_Path_SDCardFolderPath() + fileInfo.Name, fileFullPath, true, false, true) == false) {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when sending the file. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                        }
                        break;
                    }
                    default: {
                        // Network mode treats any returned status that contains ERROR as failure.
                        // The popup is the only sign of it, because the method returns true either
                        // way.
                        var status = Helper_NetworkCommsHandler.NetworkComms_HttpPOST_SendASingleFileToFwFileSystemAsync(Helper_FirmwarePathHandler.GET_Path_SDCardFolderPath() + fileInfo.Name, fileFullPath);
                        if (status.Contains("ERROR")) {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when sending the file. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                        }
                        break;
                    }
                }

                ProgressStop();
                StartUpdater();
                StartLocalUpdater();
            }

            RallaRex.Scheduler.SchedulerManageTasksWindow.runBusyStatus = true;

            return true;
        }

        //##### SEND PRIORITY CONFIG TO DEVICE #####
        public bool Helper_Priority_SendConfigToDevice() {
            // Uploads the local priority file from the roaming path to the device's priority path,
            // over XMODEM or HTTP POST. On failure it writes a console message and returns false,
            // with no popup.
            switch (COMMSMODE) {
                case RepoConfig.CommsModeEnum.SERIAL: {
                    if (Helper_FileSystem_XMODEM_SendSingleFile(Helper_FirmwarePathHandler.GET_Path_PriorityFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName(), true, true, false) == false) {
                        Console.WriteLine($"Helper_Priority_SendConfigToDevice error.");
                        return false;
                    }
                    break;
                }
                default: {
                    string errormsg = string.Empty;
                    // The assignment inside the condition keeps the returned text for the log
                    // line. Success is any result without ERROR in it.
                    if ((errormsg = Helper_NetworkCommsHandler.NetworkComms_HttpPOST_SendASingleFileToFwFileSystemAsync(Helper_FirmwarePathHandler.GET_Path_PriorityFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName())).Contains("ERROR")) {
                        Console.WriteLine($"Helper_Priority_SendConfigToDevice ERROR: {errormsg}");
                        return false;
                    }
                    break;
                }
            }
            return true;
        }

        //##### DOWNLOAD CONFIG FROM DEVICE #####
        public bool Helper_Priority_DownloadConfigFromDevice() {
            switch (COMMSMODE) {
                case RepoConfig.CommsModeEnum.SERIAL: {
                    // This is the reverse of the send. The device's priority file is fetched into
                    // the same roaming path that Helper_Priority_SendConfigToDevice reads from.
                    if (Helper_FileSystem_XMODEM_RetrieveSingleFile(Helper_FirmwarePathHandler.GET_Path_PriorityFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName(), true, false, true, true) == false) {
                        Console.WriteLine($"Helper_Priority_DownloadConfigFromDevice error.");
                        return false;
                    }
                    break;
                }
                default: {
                    string errormsg = string.Empty;
                    // The GET helper signals success with an empty string. Any other text counts
                    // as failure and is logged, not only text containing ERROR.
                    if ((errormsg = Helper_NetworkCommsHandler.NetworkComms_HttpGET_GetASingleFileFromFwFileSystem(Helper_FirmwarePathHandler.GET_Path_PriorityFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName())) != string.Empty) {
                        Console.WriteLine($"Helper_Priority_DownloadConfigFromDevice ERROR: {errormsg}");
                        return false;
                    }
                    break;
                }
            }
            return true;
        }
    }
}
