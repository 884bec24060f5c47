/*
 * Holds every folder and file location the application uses, as static strings built from the
 * install directory and a fixed subfolder of the user's roaming ApplicationData folder. Until
 * InitialiseDirectoryPath runs, the roaming paths point straight at that shared subfolder. That
 * method then rewrites them to sit under a further folder named by the given serial number. It
 * also creates the folders, runs backup clean-up and, when app logging is enabled, starts a fresh
 * timestamped log file. Callers read the current values only through the GET_ methods, so each
 * result depends on whether, and with which serial, initialisation last ran.
 */
using RallaRex.Properties;
using System;
using System.IO;
using System.Windows;

namespace RallaRex.Helpers
{
    /// <summary>
    /// All state is static and shared process-wide. Calling InitialiseDirectoryPath again with
    /// another serial repoints every roaming path, while strings already handed out by getters keep
    /// the old location.
    /// </summary>
    public static class Helper_ApplicationPathHandler
    {
        #region Private Members

        // Application Path Private Members
        private static string Path_InstallationBaseFolderName = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Firmware folder beside the installed binaries. InitialiseDirectoryPath never touches it,
        /// so it stays the same for every serial number.
        /// </summary>
        private static string Path_InstallationFirmwareFolderName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Firmware");
        // Appdata Roaming Folder
        private static string Path_AppRoamingFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX");
        /// <summary>
        /// Each location comes as a pair: the Name form has no trailing separator, and the Path
        /// form ends in a backslash. A file name can therefore be appended to the Path form by
        /// plain concatenation, as the timestamped log name is. These first values point at the
        /// shared root with no serial folder and are evaluated once, when the class is first used.
        /// </summary>
        private static string Path_AppRoamingFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\");

        // Slave Folder
        private static string Path_AppRoamingSlaveFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\slaves");
        /// <summary>
        /// The literal already holds its own separators, so Path.Combine only joins the
        /// ApplicationData folder in front of it, giving &lt;AppData&gt;\&lt;root&gt;\slaves.
        /// </summary>
        private static string Path_AppRoamingSlaveFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\slaves" + @"\");
        // Slaves Configuration Folder
        private static string Path_AppRoamingSlavesConfigurationFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\SlavesConfiguration");
        private static string Path_AppRoamingSlavesConfigurationFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\SlavesConfiguration" + @"\");
        // Temp Folder
        private static string Path_AppRoamingTempFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\temp");
        private static string Path_AppRoamingTempFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\temp" + @"\");
        // Resources Folder
        private static string Path_AppRoamingResourcesFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Resources");
        private static string Path_AppRoamingResourcesFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Resources" + @"\");
        // Backup Folder
        private static string Path_AppRoamingBackupFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Backup");
        /// <summary>
        /// Backup folder. Helper_CreateDirectories creates it before InitialiseDirectoryPath asks
        /// the backup handler to clean older backups.
        /// </summary>
        private static string Path_AppRoamingBackupFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Backup" + @"\");
        // Scheduler Folder
        private static string Path_AppRoamingSchedulerFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler");
        private static string Path_AppRoamingSchedulerFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler" + @"\");
        // Scheduler Configuration Folder
        private static string Path_AppRoamingSchedulerUIConfigurationFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler" + @"\SchedulerUIConfiguration");
        /// <summary>
        /// Nested inside the Scheduler folder, so creating this folder also creates its Scheduler
        /// parent if that does not exist yet.
        /// </summary>
        private static string Path_AppRoamingSchedulerUIConfigurationFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler" + @"\SchedulerUIConfiguration" + @"\");
        // Scheduler Firmware Configuration Folder
        private static string Path_AppRoamingSchedulerFirmwareConfigurationFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler" + @"\SchedulerFirmwareConfiguration");
        private static string Path_AppRoamingSchedulerFirmwareConfigurationFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler" + @"\SchedulerFirmwareConfiguration" + @"\");
        // Logs Folder
        private static string Path_AppRoamingLogsFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Logs");
        /// <summary>
        /// Logs folder. The timestamped log files are named by appending to this trailing-backslash
        /// form.
        /// </summary>
        private static string Path_AppRoamingLogsFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Logs" + @"\");
        // DaylightSavings Folder Name,Path,FileName
        private static string Path_AppRoamingDaylightSavingsFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\DaylightSavings");
        private static string Path_AppRoamingDaylightSavingsFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\DaylightSavings" + @"\");
        // Metadata Folder
        private static string Path_AppRoamingMetadataFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Metadata");
        private static string Path_AppRoamingMetadataFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Metadata" + @"\");

        // Individual FileName's
        private static string Path_AppRoamingLogsFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Logs\Log.txt");
        /// <summary>
        /// Single files kept directly in the root folder rather than a subfolder. Like the folders,
        /// InitialiseDirectoryPath replaces them with per-serial locations.
        /// </summary>
        private static string Path_AppRoamingPriorityFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\priority.cfg");
        private static string Path_AppRoamingZoneMixConfigFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\ZONEMIX_Configuration.txt");
        private static string Path_AppRoamingZippedAllConfigurationFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\configurationBackup.zip");
        /// <summary>
        /// The four scheduler list files and the scheduler configuration file all live in the
        /// SchedulerUIConfiguration folder, so that folder must exist before any of them is
        /// written.
        /// </summary>
        private static string Path_AppRoamingSchedulerTaskListFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler" + @"\SchedulerUIConfiguration\schedulerTaskList.json");
        private static string Path_AppRoamingSchedulerTaskGroupListFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler" + @"\SchedulerUIConfiguration\schedulerTaskGroupList.json");
        private static string Path_AppRoamingSchedulerDayGroupListFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler" + @"\SchedulerUIConfiguration\schedulerDayGroupList.json");
        private static string Path_AppRoamingSchedulerDayScheduleListFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler" + @"\SchedulerUIConfiguration\schedulerDayScheduleList.json");
        private static string Path_AppRoamingSchedulerConfigurationFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler" + @"\SchedulerUIConfiguration\schedulerConfiguration.json");
        /// <summary>
        /// This archive sits in the Scheduler folder, one level above the SchedulerUIConfiguration
        /// folder it is named after, not inside it.
        /// </summary>
        private static string Path_AppRoamingZippedSchedulerUIConfigurationFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Scheduler" + @"\schedulerUIConfiguration.zip");
        private static string Path_AppRoamingDaylightSavingsFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\DaylightSavings" + @"\daylightSavings.json");
        /// <summary>
        /// Unlike the scheduler archive, this archive sits inside the SlavesConfiguration folder it
        /// is named after.
        /// </summary>
        private static string Path_AppRoamingZippedSlavesConfigurationFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\SlavesConfiguration" + @"\slavesConfiguration.zip");
        private static string Path_AppRoamingMetadataFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\Metadata" + @"\metadata.txt");

        // Serial Path
        private static string Path_DeviceSerialNumber = "";

        #endregion // Private Members

        #region Public Create Directories

        /// <summary>
        /// Help function to create the required application directories
        /// </summary>
        public static void Helper_CreateDirectories()
        {
            // Directory.CreateDirectory does nothing for an existing folder and also creates any
            // missing parents, so this method can run repeatedly and the call order below does not
            // matter. Each call creates whatever the fields hold at that moment: the shared root
            // tree before InitialiseDirectoryPath, the per-serial tree afterwards. IO or
            // permission exceptions are not caught here and reach the caller.
            Directory.CreateDirectory(GET_Path_AppRoamingFolderPath());                                         // create the main folder
            Directory.CreateDirectory(GET_Path_AppRoamingSlaveFolderPath());                                    // create the slave folder
            Directory.CreateDirectory(GET_Path_AppRoamingSlavesConfigurationFolderPath());                      // create the slaves configuration folder
            Directory.CreateDirectory(GET_Path_AppRoamingTempFolderPath());                                     // create the temp folder
            Directory.CreateDirectory(GET_Path_AppRoamingResourcesFolderPath());                                // create the resources folder
            Directory.CreateDirectory(GET_Path_AppRoamingBackupFolderPath());                                   // create the backup folder
            Directory.CreateDirectory(GET_Path_AppRoamingSchedulerFolderPath());                                // create the scheduler folder
            Directory.CreateDirectory(GET_Path_AppRoamingSchedulerUIConfigurationFolderPath());                 // create the scheduler configuration folder
            Directory.CreateDirectory(GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath());           // create the scheduler firmware configuration folder
            Directory.CreateDirectory(GET_Path_AppRoamingLogsFolderPath());                                     // create the logs folder
            Directory.CreateDirectory(GET_Path_AppRoamingDaylightSavingsFolderPath());                          // create the daylight saving folder
            // Read straight from the field rather than through a getter. The value is the same,
            // including its per-serial form after initialisation.
            Directory.CreateDirectory(Path_AppRoamingMetadataFolderPath);                                 // create the metadata folder
        }

        /// <summary>
        /// Help function to set up the application paths for the given serial number and create the required application directories
        /// </summary>
        public static void InitialiseDirectoryPath(string serialNumber)
        {
            // Save the incoming serialNumber
            Path_DeviceSerialNumber = serialNumber;

            // Update on connection
            Path_AppRoamingFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber);
            // Every roaming field gets the serial number inserted as a subfolder of the shared
            // root, so serial 1234 turns <root>\temp into <root>\1234\temp. The Name and
            // trailing-backslash Path forms are rewritten together so they keep matching.
            Path_AppRoamingFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\");
            Path_AppRoamingSlaveFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\slaves");
            Path_AppRoamingSlaveFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\slaves" + @"\");
            Path_AppRoamingSlavesConfigurationFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\SlavesConfiguration");
            Path_AppRoamingSlavesConfigurationFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\SlavesConfiguration" + @"\");
            Path_AppRoamingTempFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\temp");
            Path_AppRoamingTempFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\temp" + @"\");
            Path_AppRoamingResourcesFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Resources");
            Path_AppRoamingResourcesFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Resources" + @"\");
            Path_AppRoamingBackupFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Backup");
            Path_AppRoamingBackupFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Backup" + @"\");
            Path_AppRoamingSchedulerFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler");
            Path_AppRoamingSchedulerFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler" + @"\");
            Path_AppRoamingSchedulerUIConfigurationFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler" + @"\SchedulerUIConfiguration");
            Path_AppRoamingSchedulerUIConfigurationFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler" + @"\SchedulerUIConfiguration" + @"\");
            Path_AppRoamingSchedulerFirmwareConfigurationFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler" + @"\SchedulerFirmwareConfiguration");
            Path_AppRoamingSchedulerFirmwareConfigurationFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler" + @"\SchedulerFirmwareConfiguration" + @"\");
            Path_AppRoamingLogsFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Logs");
            Path_AppRoamingLogsFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Logs" + @"\");
            // Default log file inside the per-serial Logs folder. The logging branch below may
            // replace it.
            Path_AppRoamingLogsFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Logs\Log.txt");
            Path_AppRoamingDaylightSavingsFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\DaylightSavings");
            Path_AppRoamingDaylightSavingsFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\DaylightSavings" + @"\");
            Path_AppRoamingMetadataFolderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Metadata");
            Path_AppRoamingMetadataFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Metadata" + @"\");

            // Setup filenames
            Path_AppRoamingPriorityFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\priority.cfg");
            // File names are rewritten with the same serial prefix as their folders, so each one
            // keeps pointing into a folder that Helper_CreateDirectories will create.
            Path_AppRoamingZoneMixConfigFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\ZONEMIX_Configuration.txt");
            Path_AppRoamingZippedAllConfigurationFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\configurationBackup.zip");
            Path_AppRoamingSchedulerTaskListFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler" + @"\SchedulerUIConfiguration\schedulerTaskList.json");
            Path_AppRoamingSchedulerTaskGroupListFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler" + @"\SchedulerUIConfiguration\schedulerTaskGroupList.json");
            Path_AppRoamingSchedulerDayGroupListFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler" + @"\SchedulerUIConfiguration\schedulerDayGroupList.json");
            Path_AppRoamingSchedulerDayScheduleListFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler" + @"\SchedulerUIConfiguration\schedulerDayScheduleList.json");
            Path_AppRoamingSchedulerConfigurationFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler" + @"\SchedulerUIConfiguration\schedulerConfiguration.json");
            Path_AppRoamingZippedSchedulerUIConfigurationFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Scheduler" + @"\schedulerUIConfiguration.zip");
            Path_AppRoamingDaylightSavingsFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\DaylightSavings" + @"\daylightSavings.json");
            Path_AppRoamingZippedSlavesConfigurationFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\SlavesConfiguration" + @"\slavesConfiguration.zip");
            // All fields must be updated before the Helper_CreateDirectories call below, which
            // reads them. Creating first would build the folders at the previous locations.
            Path_AppRoamingMetadataFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\Metadata" + @"\metadata.txt");

            // Create all the directories
            Helper_CreateDirectories();

            // Clean-up the Backup
            Helper_BackupHandler.Helper_BackupHandler_CleanOlderBackup();

            // Only the log-file step is guarded. Failures in creating folders or in backup
            // clean-up above are not caught here and leave this method by exception.
            try
            {
                // When logging is reported as disabled, no log file is created and the Log.txt
                // name set above stays in effect.
                if (VersionControl.VersionControl_IsAppLoggingEnabled() == true)
                {
                    // Starts a new log file on each initialisation, named with the current Unix
                    // time in seconds; a time of 1700000000 gives a name ending _1700000000.txt.
                    // Plain concatenation works because the Logs folder path ends in a backslash,
                    // and Helper_CreateDirectories has already created that folder.
                    Path_AppRoamingLogsFileName = Path_AppRoamingLogsFolderPath + @"ZONEMIX_Log_" + DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString() + @".txt";
                    // Writing an empty string creates the file, or truncates it to zero length if
                    // a file with that name already exists.
                    File.WriteAllText(Path_AppRoamingLogsFileName, "");
                }
            }
            catch(Exception ex)
            {
                // Failure only raises an alert and the method still returns normally. If the name
                // was already replaced on the line above, the getter reports the new name even
                // though the file may not have been created.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to clear the log text, Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
            }
        }


        #endregion // Public Create Directories

        #region Public Get Functions

        /// <summary>
        /// AppDomain.CurrentDomain.BaseDirectory, captured once when the class is first used. No
        /// method here changes it.
        /// </summary>
        public static string GET_Path_InstallationBaseFolderName()
        {
            return Path_InstallationBaseFolderName;
        }
        /// <summary>
        /// Installation firmware folder, fixed for the life of the process and independent of the
        /// serial number.
        /// </summary>
        public static string GET_Path_InstallationFirmwareFolderName()
        {
            return Path_InstallationFirmwareFolderName;
        }

        /// <summary>
        /// Root folder without a trailing separator: the shared root before
        /// InitialiseDirectoryPath, the serial-specific one afterwards.
        /// </summary>
        public static string GET_Path_AppRoamingFolderName()
        {
            return Path_AppRoamingFolderName;
        }
        /// <summary>
        /// Same folder as the Name getter above but ending in a backslash. It is the first folder
        /// Helper_CreateDirectories creates.
        /// </summary>
        public static string GET_Path_AppRoamingFolderPath()
        {
            return Path_AppRoamingFolderPath;
        }

        public static string GET_Path_AppRoamingSlaveFolderName()
        {
            return Path_AppRoamingSlaveFolderName;
        }
        public static string GET_Path_AppRoamingSlaveFolderPath()
        {
            return Path_AppRoamingSlaveFolderPath;
        }

        public static string GET_Path_AppRoamingSlavesConfigurationFolderName()
        {
            return Path_AppRoamingSlavesConfigurationFolderName;
        }
        public static string GET_Path_AppRoamingSlavesConfigurationFolderPath()
        {
            return Path_AppRoamingSlavesConfigurationFolderPath;
        }

        public static string GET_Path_AppRoamingTempFolderName()
        {
            return Path_AppRoamingTempFolderName;
        }
        public static string GET_Path_AppRoamingTempFolderPath()
        {
            return Path_AppRoamingTempFolderPath;
        }

        public static string GET_Path_AppRoamingResourcesFolderName()
        {
            return Path_AppRoamingResourcesFolderName;
        }
        public static string GET_Path_AppRoamingResourcesFolderPath()
        {
            return Path_AppRoamingResourcesFolderPath;
        }

        public static string GET_Path_AppRoamingBackupFolderName()
        {
            return Path_AppRoamingBackupFolderName;
        }
        /// <summary>
        /// Backup folder with trailing separator. After InitialiseDirectoryPath it is the
        /// per-serial folder, which already exists when the backup clean-up runs.
        /// </summary>
        public static string GET_Path_AppRoamingBackupFolderPath()
        {
            return Path_AppRoamingBackupFolderPath;
        }

        public static string GET_Path_AppRoamingSchedulerFolderName()
        {
            return Path_AppRoamingSchedulerFolderName;
        }
        public static string GET_Path_AppRoamingSchedulerFolderPath()
        {
            return Path_AppRoamingSchedulerFolderPath;
        }

        public static string GET_Path_AppRoamingSchedulerUIConfigurationFolderName()
        {
            return Path_AppRoamingSchedulerUIConfigurationFolderName;
        }
        public static string GET_Path_AppRoamingSchedulerUIConfigurationFolderPath()
        {
            return Path_AppRoamingSchedulerUIConfigurationFolderPath;
        }

        public static string GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderName()
        {
            return Path_AppRoamingSchedulerFirmwareConfigurationFolderName;
        }
        public static string GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath()
        {
            return Path_AppRoamingSchedulerFirmwareConfigurationFolderPath;
        }

        public static string GET_Path_AppRoamingLogsFolderName()
        {
            return Path_AppRoamingLogsFolderName;
        }
        public static string GET_Path_AppRoamingLogsFolderPath()
        {
            return Path_AppRoamingLogsFolderPath;
        }
        /// <summary>
        /// Returns the default Log.txt location before initialisation or when logging is disabled.
        /// Otherwise it returns the timestamped file chosen at the last InitialiseDirectoryPath.
        /// </summary>
        public static string GET_Path_AppRoamingLogsFileName()
        {
            return Path_AppRoamingLogsFileName;
        }

        public static string GET_Path_AppRoamingDaylightSavingsFolderName()
        {
            return Path_AppRoamingDaylightSavingsFolderName;
        }
        public static string GET_Path_AppRoamingDaylightSavingsFolderPath()
        {
            return Path_AppRoamingDaylightSavingsFolderPath;
        }

        /// <summary>
        /// The file getters from here on return a location only. Apart from the log file, nothing
        /// in this class creates or checks these files.
        /// </summary>
        public static string GET_Path_AppRoamingPriorityFileName()
        {
            return Path_AppRoamingPriorityFileName;
        }

        public static string GET_Path_AppRoamingZoneMixConfigFileName()
        {
            return Path_AppRoamingZoneMixConfigFileName;
        }

        public static string GET_Path_AppRoamingZippedAllConfigurationFileName()
        {
            return Path_AppRoamingZippedAllConfigurationFileName;
        }

        /// <summary>
        /// Points into the SchedulerUIConfiguration folder, which Helper_CreateDirectories creates.
        /// The JSON file itself is not created here.
        /// </summary>
        public static string GET_Path_AppRoamingSchedulerTaskListFileName()
        {
            return Path_AppRoamingSchedulerTaskListFileName;
        }

        public static string GET_Path_AppRoamingSchedulerTaskGroupListFileName()
        {
            return Path_AppRoamingSchedulerTaskGroupListFileName;
        }

        public static string GET_Path_AppRoamingSchedulerDayGroupListFileName()
        {
            return Path_AppRoamingSchedulerDayGroupListFileName;
        }

        public static string GET_Path_AppRoamingSchedulerDayScheduleListFileName()
        {
            return Path_AppRoamingSchedulerDayScheduleListFileName;
        }

        public static string GET_Path_AppRoamingSchedulerConfigurationFileName()
        {
            return Path_AppRoamingSchedulerConfigurationFileName;
        }

        /// <summary>
        /// Archive in the Scheduler folder, one level above the folder holding the scheduler JSON
        /// files.
        /// </summary>
        public static string GET_Path_AppRoamingZippedSchedulerUIConfigurationFileName()
        {
            return Path_AppRoamingZippedSchedulerUIConfigurationFileName;
        }

        /// <summary>
        /// Lies in the DaylightSavings folder, which exists once Helper_CreateDirectories has run
        /// with the current paths.
        /// </summary>
        public static string GET_Path_AppRoamingDaylightSavingsFileName()
        {
            return Path_AppRoamingDaylightSavingsFileName;
        }

        /// <summary>
        /// Archive path inside the SlavesConfiguration folder rather than beside it.
        /// </summary>
        public static string GET_Path_AppRoamingZippedSlavesConfigurationFileName()
        {
            return Path_AppRoamingZippedSlavesConfigurationFileName;
        }

        /// <summary>
        /// Metadata text file. Helper_CreateDirectories creates its folder last, reading the field
        /// directly.
        /// </summary>
        public static string GET_Path_AppRoamingMetadataFileName()
        {
            return Path_AppRoamingMetadataFileName;
        }


        #endregion // Public Get Functions

    }
}
