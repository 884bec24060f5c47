/*
 * Keeps the roaming backup folder pruned. Cleanup reads each subfolder name as a Unix timestamp in
 * seconds and deletes the lowest one once more than two subfolders exist. Backup creation runs
 * cleanup first and stops with false if cleanup reported an error. It then reads the current Unix
 * time in seconds as a string.
 */
using System;
using System.Collections.Generic;
using static RallaRex.MainWindowHelper;

namespace RallaRex.Helpers
{
    internal class Helper_BackupHandler
    {
        public Helper_BackupHandler()
        {
        }

        public static Boolean Helper_BackupHandler_CreateMasterBackup()
        {
            Boolean flag_ret = false;

            // Cleanup runs before the new timestamp is taken, so an old folder is removed first.
            if (Helper_BackupHandler_CleanOlderBackup() == false)
            {
                return false;
            }

            // Get System Time
            var unixTimestamp = Helper_DateTimeHandler.GetCurrentUnixTimeStamp_Seconds().ToString(); 

            return flag_ret;
        }

        /// <summary>
        /// Returns true when nothing needed deleting or when one folder was deleted. Any exception
        /// is shown in an alert and gives false.
        /// </summary>
        public static Boolean Helper_BackupHandler_CleanOlderBackup()
        {
            Boolean flag_ret = true;

            try
            {
                var dirs = System.IO.Directory.GetDirectories(Helper_ApplicationPathHandler.GET_Path_AppRoamingBackupFolderPath());

                if (dirs.Length > 2) // Keeps last 2 backups only
                {
                    // We have more than 2 backups. We work out which one is oldest and then delete it.

                    // We extract the unix timestamps.
                    List<Int64> list_unixTimeStamps = new List<Int64>();

                    for (int i = 0; i < dirs.Length; i++)
                    {
                        // GetDirectories gives full paths, so only the last segment is parsed.
                        // Folders whose names are not 64-bit integers are never deleted, but they
                        // still count toward the more-than-two test.
                        if (Int64.TryParse(System.IO.Path.GetFileName(dirs[i]), out Int64 parsed_unixTimeStamps) == true)
                        {
                            list_unixTimeStamps.Add(parsed_unixTimeStamps);
                        }
                    }

                    // We sort the list.
                    list_unixTimeStamps.Sort();

                    // We delete the oldest backup.
                    if (list_unixTimeStamps.Count > 0)
                    {
                        // After the ascending sort, index 0 is the oldest. For folders 1700000900,
                        // 1700000100 and 1700000500 it deletes 1700000100. Only one folder goes
                        // per call. The name is appended straight onto the backup path, so that
                        // path must end with a separator.
                        System.IO.Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingBackupFolderPath() + list_unixTimeStamps[0].ToString(), true);
                    }
                }
            }
            catch (Exception e)
            {
                Helper_Popup_ShowAlertMessage(message: "ERROR: There was an unexpected error during deleting previous backups. \nError was " + e.Message.ToString(), title: "Error", promptAlertWindowButton: PromptAlertWindowButtonEnum.Continue);
                flag_ret = false;
            }

            return flag_ret;

        }
    }
}
