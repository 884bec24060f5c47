/*
 * Holds fixed locations on the device's own file system, on drives A: and D:. These are used to
 * build console commands and transfer paths for firmware, accessory slave data, scheduler files,
 * daylight-savings data and metadata. Each location is a private static string read only through
 * its matching getter, so nothing outside the class reassigns it. Most folders come in pairs: a
 * Name form with no trailing slash, and a Path form ending in a slash, ready to have a sub-folder
 * or file name appended.
 */
namespace RallaRex.Helpers
{
    public static class Helper_FirmwarePathHandler
    {
        /// <summary>
        /// The SD card is addressed as drive A:, while every other location here sits on drive D:.
        /// </summary>
        private static string Path_SDCardFolderName = "A:";
        private static string Path_SDCardFolderPath = "A:/";

        /// <summary>
        /// Accessory firmware sits under D:/fw. Use the Path variant when appending a file name, so
        /// the separator is already present.
        /// </summary>
        private static string Path_AccessoryFirmwareFolderName = "D:/fw";
        private static string Path_AccessoryFirmwareFolderPath = "D:/fw/";

        private static string Path_PriorityFilePathAndName = "D:/priority.cfg";

        private static string Path_AccessorySlaveFolderName = "D:/slaves";
        private static string Path_AccessorySlaveFolderPath = "D:/slaves/";

        private static string Path_AccessorySlavesConfigurationFolderName = "D:/slavesConfiguration";
        private static string Path_AccessorySlavesConfigurationFolderPath = "D:/slavesConfiguration/";
        /// <summary>
        /// This is a full file path, not a folder: the slave configuration travels as a single zip
        /// inside the configuration folder.
        /// </summary>
        private static string Path_AccessoryZippedSlavesConfigurationFilePathAndName = "D:/slavesConfiguration/slavesConfiguration.zip";

        private static string Path_SchedulerFolderName = "D:/scheduler";
        private static string Path_SchedulerFolderPath = "D:/scheduler/";
        /// <summary>
        /// The task, task-group and day-group lists are three separate JSON files in the same
        /// scheduler folder, next to a zipped UI configuration.
        /// </summary>
        private static string Path_SchedulerTaskListFilePathAndName = "D:/scheduler/SchedulerTaskList.json";
        private static string Path_SchedulerTaskGroupListFilePathAndName = "D:/scheduler/SchedulerTaskGroupList.json";
        private static string Path_SchedulerDayGroupListFilePathAndName = "D:/scheduler/SchedulerDayGroupList.json";
        private static string Path_SchedulerZippedSchedulerUIConfigurationFilePathAndName = "D:/scheduler/SchedulerUIConfiguration.zip";
        private static string Path_DaylightSavingsFolderName = "D:/daylightSavings";
        private static string Path_DaylightSavingsFolderPath = "D:/daylightSavings/";
        /// <summary>
        /// Daylight-savings data is one JSON file and metadata is one plain text file, each in its
        /// own folder on D:.
        /// </summary>
        private static string Path_DaylightSavingsFilePathAndName = "D:/daylightSavings/daylightSavings.json";
        private static string Path_MetadataFolderName = "D:/metadata";
        private static string Path_MetadataFolderPath = "D:/metadata/";
        private static string Path_MetadataFilePathAndName = "D:/metadata/metadata.txt";


        /// <summary>
        /// Every getter returns the stored string unchanged; no slash checking or joining happens
        /// in this class.
        /// </summary>
        public static string GET_Path_SDCardFolderName()
        {
            return Path_SDCardFolderName;
        }
        public static string GET_Path_SDCardFolderPath()
        {
            return Path_SDCardFolderPath;
        }
        public static string GET_Path_AccessoryFirmwareFolderName()
        {
            return Path_AccessoryFirmwareFolderName;
        }
        public static string GET_Path_AccessoryFirmwareFolderPath()
        {
            return Path_AccessoryFirmwareFolderPath;
        }


        public static string GET_Path_PriorityFilePathAndName()
        {
            return Path_PriorityFilePathAndName;
        }

        public static string GET_Path_AccessorySlaveFolderName()
        {
            return Path_AccessorySlaveFolderName;
        }
        public static string GET_Path_AccessorySlaveFolderPath()
        {
            return Path_AccessorySlaveFolderPath;
        }

        public static string GET_Path_AccessorySlavesConfigurationFolderName()
        {
            return Path_AccessorySlavesConfigurationFolderName;
        }
        public static string GET_Path_AccessorySlavesConfigurationFolderPath()
        {
            return Path_AccessorySlavesConfigurationFolderPath;
        }
        public static string GET_Path_AccessoryZippedSlavesConfigurationFilePathAndName()
        {
            return Path_AccessoryZippedSlavesConfigurationFilePathAndName;
        }

        public static string GET_Path_SchedulerFolderName()
        {
            return Path_SchedulerFolderName;
        }
        public static string GET_Path_SchedulerFolderPath()
        {
            return Path_SchedulerFolderPath;
        }
        public static string GET_Path_SchedulerTaskListFilePathAndName()
        {
            return Path_SchedulerTaskListFilePathAndName;
        }
        public static string GET_Path_SchedulerTaskGroupListFilePathAndName()
        {
            return Path_SchedulerTaskGroupListFilePathAndName;
        }
        public static string GET_Path_SchedulerDayGroupListFilePathAndName()
        {
            return Path_SchedulerDayGroupListFilePathAndName;
        }
        /// <summary>
        /// The getter name drops the second "Scheduler" that the field name carries, but both refer
        /// to the same zip file.
        /// </summary>
        public static string GET_Path_SchedulerZippedUIConfigurationFilePathAndName()
        {
            return Path_SchedulerZippedSchedulerUIConfigurationFilePathAndName;
        }

        public static string GET_Path_DaylightSavingsFolderName()
        {
            return Path_DaylightSavingsFolderName;
        }
        public static string GET_Path_DaylightSavingsFolderPath()
        {
            return Path_DaylightSavingsFolderPath;
        }
        public static string GET_Path_DaylightSavingsFilePathAndName()
        {
            return Path_DaylightSavingsFilePathAndName;
        }

        public static string GET_Path_MetadataFolderName()
        {
            return Path_MetadataFolderName;
        }
        public static string GET_Path_MetadataFolderPath()
        {
            return Path_MetadataFolderPath;
        }
        public static string GET_Path_MetadataFilePathAndName()
        {
            return Path_MetadataFilePathAndName;
        }

    }
}
