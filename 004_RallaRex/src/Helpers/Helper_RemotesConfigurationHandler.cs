/*
 * Handles remote (wall panel) configuration in three ways: downloading it from the device,
 * adjusting WPBT Bluetooth settings in local files, and reading task or task-group names out of
 * menu commands. The download follows the pager download step for step: stop updaters, walk each
 * serial's folder on drive D:, check the file count per serial prefix, fetch each file by XMODEM
 * or HTTP GET, then restart updaters. The custom update works on files under the local temp
 * folder. It forces STEREO_ENABLED to FALSE in each WPBT bt.cfg and raises ConfigVersionNumber in
 * the matching version.json. The two name parsers cut a fixed command prefix and a .tsk or .grp
 * suffix off a menu item's command text.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using RallaRex.Repository;
using RallaRex.Usercontrols;
using static RallaRex.MainWindowHelper;

namespace RallaRex.Helpers
{
    internal static class Helper_RemotesConfigurationHandler
    {
        /// <summary>
        /// Returns an empty string when every file arrived, or otherwise the first error text.
        /// Passing true limits transfers to files with "version" in the name.
        /// </summary>
        public static string Helper_Remotes_DownloadConfigFromDevice(Boolean flag_DownloadVersionJSONOnly)
        {
            string rx_data = "";
            float marker_progressBar = (float)0.0;

            List<string> list_AllSerialNumbers = new List<string>();
            List<string> list_Files = new List<string>();

            ((MainWindow)System.Windows.Application.Current.MainWindow).StopLocalUpdater();

            ((MainWindow)System.Windows.Application.Current.MainWindow).StopUpdater();

            // The serial list comes from the remotes helper; apart from that and the progress
            // title, the flow matches the pager download.
            list_AllSerialNumbers = Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetRemotesSerialNumbers();

            // An empty console reply means the switch to drive D: failed. The progress bar has not
            // been started yet, so nothing needs stopping.
            if ((rx_data = ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("fs D:")) == string.Empty)
            {
                return "Failed to access firmware folder";
            }

            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStart("Retrieving Wall Panel/s Configuration");
            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate((int)marker_progressBar);

            for (int i = 0; i < list_AllSerialNumbers.Count; i++)
            {
                // Cleared for each serial so every count check sees only the current folder's
                // files.
                list_Files.Clear();

                // The cd command uses the full D:/slaves/<serial> path, written here as a literal
                // rather than taken from the firmware path helper.
                if ((rx_data = ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd D:/slaves/" + list_AllSerialNumbers[i])) == string.Empty)
                {
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                    return "Failed to access firmware folder";
                }

                // The fs dir output lands in rx_data for the line parsing below.
                if ((rx_data = ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("fs dir")) == string.Empty)
                {
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                    return "Failed to access firmware folder";
                }

                // Splits the listing on CRLF; the Replace below drops any carriage return still
                // left on a line.
                var rx_lines = System.Text.RegularExpressions.Regex.Split(rx_data, "\r\n");

                foreach (var line in rx_lines)
                {
                    // A line counts as a file when it contains .json, slave.cfg or bt.cfg anywhere
                    // in it.
                    if (line.Contains(".json") | line.Contains("slave.cfg") | line.Contains("bt.cfg"))
                    {
                        list_Files.Add(line.Replace("\r", ""));
                    }
                }

                // Prefix checks use Contains and the first matching branch wins, so a serial
                // holding two prefixes is judged by the earlier branch. Counts: 14 for EH/FP,
                // FM/FQ, GH/GJ and GK/GL; 18 for EJ/FN; 10 for GT/GU, GR/GS, HB/HC and HD/HE; 3
                // for EW/FR and GM/GN; 17 for EG.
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
                    // An exact count check, so one extra matching line fails just as one missing
                    // file does.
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

                    // No prefix matched: the run ends here and later serials are skipped.
                    return "Unrecognised serial number: " + list_AllSerialNumbers[i];
                }

                for (int j = 0; j < list_Files.Count; j++)
                {
                    // In version-only mode the other files are skipped, but progress still uses
                    // their index j and the full count, so the bar jumps over the skipped
                    // positions.
                    if (flag_DownloadVersionJSONOnly == true)
                    {
                        if (list_Files[j].ToLower().Contains("version") == false)
                        {
                            continue;
                        }
                    }

                    // Integer division: 100 / 3 gives 33, so three serials cover 0 to 99 before
                    // the jump to full.
                    float perPagerSerialNumber = 100 / list_AllSerialNumbers.Count;
                    // For 2 serials of 3 files, i = 0 and j = 2 gives 50 / 3 × 3 = 50. Then i = 1
                    // and j = 0 gives 16.7 + 50 = 66.7, which shows as 67.
                    marker_progressBar = (perPagerSerialNumber / list_Files.Count) * (j + 1) + (i * perPagerSerialNumber);

                    // With 4 serials of 10 files, the seventh file of the last serial gives 25 /
                    // 10 × 7 + 75 = 92.5, so 100 is shown from there on.
                    if (marker_progressBar >= 90) // Jump to full once progress nears the end
                    {
                        marker_progressBar = 100;
                    }

                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate((int)(marker_progressBar + 0.5));

                    string temp_localFilePathAndName = ((MainWindow)System.Windows.Application.Current.MainWindow).Helper_File_GenerateEmptyFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + list_AllSerialNumbers[i] + "\\" + list_Files[j]);
                    string temp_firmwareSystemFilePathAndName = Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + list_AllSerialNumbers[i] + "/" + list_Files[j];

                    // A COMMSMODE of 0 means USB and uses XMODEM; every other value uses the
                    // network call.
                    if ((int)((MainWindow)System.Windows.Application.Current.MainWindow).COMMSMODE == 0)
                    {
                        // Commsmode is normal USB: We use XMODEM.

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).Helper_FileSystem_XMODEM_RetrieveSingleFile(temp_firmwareSystemFilePathAndName, temp_localFilePathAndName, true, false, false, false) == false)
                        {
                            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                            Console.WriteLine("Helper_Priority_DownloadConfigFromDevice error.");

                            // An XMODEM failure reaches the caller only as the generic "ERROR"
                            // text.
                            return "ERROR";
                        }
                    }
                    else
                    {
                        // Commsmode is ETH: We use HTTPGET.

                        string networkComms_errorString = string.Empty;

                        // A non-empty return from the network helper is the error text and becomes
                        // this method's result.
                        if ((networkComms_errorString = Helper_NetworkCommsHandler.NetworkComms_HttpGET_GetASingleFileFromFwFileSystem(temp_firmwareSystemFilePathAndName, temp_localFilePathAndName)) != string.Empty)
                        {
                            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();
                            Console.WriteLine("Helper_Priority_DownloadConfigFromDevice ERROR: " + networkComms_errorString);
                            return networkComms_errorString;
                        }
                    }
                }
            }

            ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

            ((MainWindow)System.Windows.Application.Current.MainWindow).StartLocalUpdater();

            ((MainWindow)System.Windows.Application.Current.MainWindow).StartUpdater();

            // An empty string signals success to the caller.
            return string.Empty;
        }

        /// <summary>
        /// Returns true on success or in offline mode, and false if anything inside the loop
        /// throws.
        /// </summary>
        public static Boolean Helper_Remotes_CustomUpdateRemotesConfiguration()
        {
            string slaveName = string.Empty;

            // Base folder for the work below; slave folders sit at <temp>\slaves\<serial>.
            string PathAndName = Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName();

            // Offline mode skips the whole update and reports success without touching any file.
            if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag == true)
            {
                return true;
            }

            // Listing the slaves folder sits outside the try, so if the listing throws, the
            // exception reaches the caller instead of becoming false.
            string[] subdirectoryEntriesSlaveFolder = Directory.GetDirectories(PathAndName + "\\slaves");

            try
            {
                foreach (string subdirectory in subdirectoryEntriesSlaveFolder)
                {
                    // The folder name after the last backslash is the serial that the prefix tests
                    // below examine.
                    slaveName = subdirectory.Substring(subdirectory.LastIndexOf("\\") + 1); //Extract only the file name 

                    // This is a substring test, so a serial containing EW or FR anywhere
                    // qualifies.
                    if (slaveName.Contains("EW") | slaveName.Contains("FR")) // True if the slave is a WPBT device
                    {
                        string[] fileEntriesWPBTFolder = Directory.GetFiles(PathAndName + "\\slaves\\" + slaveName);

                        foreach (string fileName in fileEntriesWPBTFolder)
                        {
                            // The match is made on the full path, so any file whose path contains
                            // bt.cfg is rewritten.
                            if (fileName.Contains("bt.cfg") == true) // True if the filename is BT.cfg
                            {
                                // First, we adjust the commands.
                                string newContent = "";
                                using (StreamReader r = new StreamReader(fileName))
                                {
                                    // Set once a STEREO_ENABLED line has been seen or added, so
                                    // the default line is added at most once.
                                    bool stereoFlag = false;
                                    do
                                    {
                                        // For an empty file, ReadLine returns null on the first
                                        // pass, the Equals call below throws, and the method
                                        // returns false from the catch.
                                        string line = r.ReadLine();

                                        // A line holding a single NUL character marks the end of
                                        // the settings, and the default line is placed before it.
                                        // Example: lines NAME=A and \0 become NAME=A,
                                        // STEREO_ENABLED=FALSE, \0.
                                        if (line.Equals("\0") && stereoFlag == false)
                                        {
                                            // End of File but didn't find Stereo enabled setting. Need to add a new line at the bottom.
                                            newContent += "STEREO_ENABLED=FALSE" + Environment.NewLine;
                                            stereoFlag = true;
                                        }

                                        // Blank lines are dropped from the rewritten file.
                                        if (line != "")
                                        {
                                            if (line.Contains("STEREO_ENABLED"))
                                            {
                                                // Only the exact text STEREO_ENABLED=TRUE is
                                                // changed. Any other STEREO_ENABLED line is kept as
                                                // it is but still counts as present.
                                                line = line.Replace("STEREO_ENABLED=TRUE", "STEREO_ENABLED=FALSE");
                                                stereoFlag = true;
                                            }
                                            newContent += line + Environment.NewLine;
                                        }
                                    } while (r.EndOfStream == false);
                                }

                                // Then, we delete the old content and write the new content.
                                File.Delete(fileName);

                                // The new content uses Environment.NewLine line endings, whatever
                                // endings the file had before.
                                File.WriteAllText(fileName, newContent);
                            }

                            // Raised once per call for each WPBT folder's version.json, so running
                            // the update twice raises the number by two.
                            if (fileName.Contains("version.json"))
                            {
                                Repository.RepoConfig.Config_Version version = new Repository.RepoConfig.Config_Version();

                                FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                                StreamReader streamReader = new StreamReader(fileStream, Encoding.UTF8);
                                // Trim removes surrounding whitespace, such as a trailing newline,
                                // before the JSON is parsed.
                                string jsonString = streamReader.ReadToEnd().Trim();
                                streamReader.Close();
                                fileStream.Close();

                                version = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(jsonString);

                                version.ConfigVersionNumber = version.ConfigVersionNumber + 1; // Increment the version number as we made a change.

                                File.Delete(fileName);

                                using (var sw = new StreamWriter(fileName))
                                {
                                    // Serialised with Newtonsoft's default settings, so the file
                                    // is written as one unindented JSON line.
                                    var updatedJSONString = Newtonsoft.Json.JsonConvert.SerializeObject(version);
                                    sw.Write(updatedJSONString);
                                    sw.Close();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception from a read, parse or write ends the run with false. Files already
                // rewritten earlier in the loop keep their changes.
                return false;
            }

            return true;
        }
    
        // Checks Menuitem: Strips Task Name and returns it as a string
        public static string Helper_GetTaskNameFromMenuItemData(RemoteWindow_TabItem.MenuItemData menuitemdata)
        {
            string taskName    = string.Empty;

            // Only commands containing .tsk are parsed; others, and any parse failure, return an
            // empty string. The check sits outside the try, so menuitemdata and its Command must
            // not be null.
            if (menuitemdata.Command.btn_command_execute.Contains(".tsk") == true)
            {
                try
                {
                    string input       = menuitemdata.Command.btn_command_execute;
                    string start_str   = "set device task wallpanel execute ";
                    // The start is just after the last occurrence of the 34-character prefix. If
                    // the prefix is absent, LastIndexOf gives -1 and the start becomes 33.
                    int    match_index = input.LastIndexOf(start_str) + start_str.Length;

                    // Example: set device task wallpanel execute "Lights On.tsk" gives start 34
                    // and .tsk at 44, so Substring(34, 10) is a quote followed by Lights On, and
                    // the quote is removed next. If the first .tsk lies before the start, the
                    // length is negative and the catch returns an empty string.
                    taskName = input.Substring(match_index, input.IndexOf(".tsk") - match_index);
                    taskName = taskName.Replace("\"", "");
                    taskName = taskName.Trim();
                    Console.WriteLine("Extracted task name: " + taskName);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Failed to extract task name from menuitemdata.Command.btn_command_execute: " + menuitemdata.Command.btn_command_execute);
                    taskName = string.Empty;
                }
            }

            return taskName;
        }
    
        // Checks Menuitem: Strips Task Group Name and returns it as a string
        public static string Helper_GetTaskGroupNameFromMenuItemData(RemoteWindow_TabItem.MenuItemData menuitemdata)
        {
            string taskGroupName    = string.Empty;

            // Same parsing as the task version but keyed on .grp. A command holding both .tsk and
            // .grp yields a name from each method.
            if (menuitemdata.Command.btn_command_execute.Contains(".grp") == true)
            {
                try
                {
                    string input       = menuitemdata.Command.btn_command_execute;
                    string start_str   = "set device task wallpanel execute ";
                    int    match_index = input.LastIndexOf(start_str) + start_str.Length;
                    // Example: set device task wallpanel execute Evening.grp gives Evening. A .grp
                    // found before the start makes a negative length, which the catch turns into
                    // an empty string.
                    taskGroupName      = input.Substring(match_index, input.IndexOf(".grp") - match_index);
                    taskGroupName      = taskGroupName.Replace("\"", "");
                    taskGroupName      = taskGroupName.Trim();
                    Console.WriteLine("Extracted task group name: " + taskGroupName);
                }
                catch
                {
                    Console.WriteLine("Failed to extract task group name from menuitemdata.Command.btn_command_execute: " + menuitemdata.Command.btn_command_execute);
                    taskGroupName = string.Empty;
                }
            }

            return taskGroupName;
        }
    
    }
}
