/*
 * Copies every registered pager's configuration files from the device into the local roaming
 * slaves folder. Background updaters are stopped and the pager serial list is fetched; then for
 * each serial the console moves into D:/slaves/<serial> and lists it. The configuration files
 * listed are counted against a fixed number chosen by serial prefix. Each file is then fetched by
 * XMODEM over USB or HTTP GET over Ethernet, while a progress bar advances. The result is an empty
 * string on success, with updaters restarted at the end, or a message naming the first failure.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using static RallaRex.MainWindowHelper;

namespace RallaRex.Helpers
{
    internal class Helper_PagersConfigurationHandler
    {
        public Helper_PagersConfigurationHandler()
        {

        }

        /// <summary>
        /// With the flag true, only files whose names contain "version" in any case are fetched,
        /// but the full listing must still match the expected count.
        /// </summary>
        public static string Helper_Pagers_DownloadConfigFromDevice(Boolean flag_DownloadVersionJSONOnly)
        {
            string rx_data = "";
            // Progress percentage from 0 to 100, derived from the current serial and file
            // position.
            float marker_progressBar = (float)0.0;

            List<string> list_AllSerialNumbers = new List<string>();
            List<string> list_Files = new List<string>();

            ((MainWindow)System.Windows.Application.Current.MainWindow).StopLocalUpdater();

            ((MainWindow)System.Windows.Application.Current.MainWindow).StopUpdater();

            // The order of this list sets the order in which folders are visited and which slice
            // of the progress bar each one fills.
            list_AllSerialNumbers = Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetPagersSerialNumbers();

            // Switches the console to drive D:. An empty reply counts as failure, and this exit
            // happens before the progress bar is started, so there is nothing to stop.
            if ((rx_data = ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("fs D:")) == string.Empty)
            {
                return "Failed to access firmware folder";
            }

            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStart("Retrieving Pager/s Configuration");
            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate((int)marker_progressBar);

            for (int i = 0; i < list_AllSerialNumbers.Count; i++)
            {
                // Cleared for each serial so the count check sees only the current folder's files.
                list_Files.Clear();

                // Each folder is entered by absolute path, so one iteration does not depend on
                // where the previous cd left the console.
                if ((rx_data = ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd D:/slaves/" + list_AllSerialNumbers[i])) == string.Empty)
                {
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                    return "Failed to access firmware folder";
                }

                // The directory listing reply is kept in rx_data and parsed line by line below.
                if ((rx_data = ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("fs dir")) == string.Empty)
                {
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                    return "Failed to access firmware folder";
                }

                // Splitting on CRLF gives one entry per listing line; any leftover carriage return
                // is removed when the name is stored.
                var rx_lines = System.Text.RegularExpressions.Regex.Split(rx_data, "\r\n");

                foreach (var line in rx_lines)
                {
                    // Any line containing ".json", "slave.cfg" or "bt.cfg" counts as a file, and
                    // the whole line is stored and later used as the file name in both source and
                    // destination paths.
                    if (line.Contains(".json") | line.Contains("slave.cfg") | line.Contains("bt.cfg"))
                    {
                        list_Files.Add(line.Replace("\r", ""));
                    }
                }

                // The serial type is picked by substring and the first matching branch wins, so
                // branch order matters. Expected counts: 14 for EH/FP, FM/FQ, GH/GJ and GK/GL; 18
                // for EJ/FN; 10 for GT/GU, GR/GS, HB/HC and HD/HE; 3 for EW/FR and GM/GN; 17 for
                // EG.
                if (list_AllSerialNumbers[i].Contains("EH") | list_AllSerialNumbers[i].Contains("FP"))
                {
                    // WP4R has 14 files
                    if (list_Files.Count != 14)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "WP4R JSON file mismatch";
                    }
                }
                else if (list_AllSerialNumbers[i].Contains("EJ") | list_AllSerialNumbers[i].Contains("FN"))
                {
                    // WP10 has 18 files
                    if (list_Files.Count != 18)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "WP10 JSON file mismatch";
                    }
                }
                else if (list_AllSerialNumbers[i].Contains("FM") | list_AllSerialNumbers[i].Contains("FQ"))
                {
                    // WPVOL has 14 files
                    if (list_Files.Count != 14)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "WPVOL JSON file mismatch";
                    }
                }
                // WP4R-EU Device
                else if (list_AllSerialNumbers[i].Contains("GH") | list_AllSerialNumbers[i].Contains("GJ"))
                {
                    // WP4R-EU has 14 files
                    if (list_Files.Count != 14)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "WP4R-EU JSON file mismatch";
                    }
                }
                // WPVOL-EU Device
                else if (list_AllSerialNumbers[i].Contains("GK") | list_AllSerialNumbers[i].Contains("GL"))
                {
                    // WPVOL-EU has 14 files
                    if (list_Files.Count != 14)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "WPVOL-EU JSON file mismatch";
                    }
                }

                // WP4S Device
                else if (list_AllSerialNumbers[i].Contains("GT") | list_AllSerialNumbers[i].Contains("GU"))
                {
                    // The check is an exact match, so 9 or 11 matching lines fail just as a
                    // missing file would.
                    if (list_Files.Count != 10)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "WP4S JSON file mismatch";
                    }
                }

                // WP4S-EU Device
                else if (list_AllSerialNumbers[i].Contains("GR") | list_AllSerialNumbers[i].Contains("GS"))
                {
                    if (list_Files.Count != 10)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "WP4S-EU JSON file mismatch";
                    }
                }

                // WP4M Device
                else if (list_AllSerialNumbers[i].Contains("HB") | list_AllSerialNumbers[i].Contains("HC"))
                {
                    if (list_Files.Count != 10)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "WP4M JSON file mismatch";
                    }
                }
                // WP4M-EU Device
                else if (list_AllSerialNumbers[i].Contains("HD") | list_AllSerialNumbers[i].Contains("HE"))
                {
                    if (list_Files.Count != 10)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "WP4M-EU JSON file mismatch";
                    }
                }

                // WPBT Device
                else if (list_AllSerialNumbers[i].Contains("EW") | list_AllSerialNumbers[i].Contains("FR"))
                {
                    // WPBT has 3 files
                    if (list_Files.Count != 3)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "WPBT JSON file mismatch";
                    }
                }
                else if (list_AllSerialNumbers[i].Contains("GM") | list_AllSerialNumbers[i].Contains("GN"))
                {
                    // WPBT-EU has 3 files
                    if (list_Files.Count != 3)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "WPBT-EU JSON file mismatch";
                    }
                }
                else if (list_AllSerialNumbers[i].Contains("EG"))
                {
                    // Paging Station has 17 files
                    if (list_Files.Count != 17)
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                        return "PAGINGSTATION JSON file mismatch";
                    }
                }
                else
                {
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                    // A serial matching no prefix stops the whole run, and later serials are not
                    // visited.
                    return "Unrecognised serial number: " + list_AllSerialNumbers[i];
                }

                // Files are fetched in the order the device listed them.
                for (int j = 0; j < list_Files.Count; j++)
                {
                    if (flag_DownloadVersionJSONOnly == true)
                    {
                        if (list_Files[j].ToLower().Contains("version") == false)
                        {
                            continue;
                        }
                    }

                    // 100 / Count is integer division done before conversion to float. With 3
                    // serials each slice is 33, not 33.3.
                    float perPagerSerialNumber = 100 / list_AllSerialNumbers.Count;
                    // Example with 3 serials and 14 files, i = 1 and j = 6: 33 / 14 × 7 + 33 =
                    // 49.5, which shows as 50 after the +0.5 rounding below.
                    marker_progressBar = (perPagerSerialNumber / list_Files.Count) * (j + 1) + (i * perPagerSerialNumber);

                    // With 3 serials the last file reaches 99 and is lifted to 100, as is every
                    // value from 90 up.
                    if (marker_progressBar >= 90) // Jump to full once progress nears the end
                    {
                        marker_progressBar = 100;
                    }

                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate((int)(marker_progressBar + 0.5));

                    string temp_localFilePathAndName = ((MainWindow)System.Windows.Application.Current.MainWindow).Helper_File_GenerateEmptyFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + list_AllSerialNumbers[i] + "\\" + list_Files[j]);
                    string temp_firmwareSystemFilePathAndName = Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + list_AllSerialNumbers[i] + "/" + list_Files[j];

                    // A COMMSMODE value of 0 selects the USB branch; every other value takes the
                    // network branch.
                    if ((int)((MainWindow)System.Windows.Application.Current.MainWindow).COMMSMODE == 0)
                    {
                        // Commsmode is normal USB: We use XMODEM.

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).Helper_FileSystem_XMODEM_RetrieveSingleFile(temp_firmwareSystemFilePathAndName, temp_localFilePathAndName, true, false, false, false) == false)
                        {
                            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                            // A failed XMODEM transfer reaches the caller only as the generic
                            // "ERROR" text.
                            Console.WriteLine("Helper_Pagers_DownloadConfigFromDevice error.");

                            return "ERROR";
                        }
                    }
                    else
                    {
                        // Commsmode is ETH: We use HTTPGET.

                        string networkComms_errorString = string.Empty;

                        // The network helper returns an empty string on success and an error
                        // message otherwise, and that message is passed straight back to the
                        // caller.
                        if ((networkComms_errorString = Helper_NetworkCommsHandler.NetworkComms_HttpGET_GetASingleFileFromFwFileSystem(temp_firmwareSystemFilePathAndName, temp_localFilePathAndName)) != string.Empty)
                        {
                            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();
                            Console.WriteLine("Helper_Pagers_DownloadConfigFromDevice ERROR: " + networkComms_errorString);
                            return networkComms_errorString;
                        }
                    }
                }
            }

            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

            ((MainWindow)System.Windows.Application.Current.MainWindow).StartLocalUpdater();

            ((MainWindow)System.Windows.Application.Current.MainWindow).StartUpdater();

            // An empty string is the success value that callers test for.
            return string.Empty;
        }
    }
}
