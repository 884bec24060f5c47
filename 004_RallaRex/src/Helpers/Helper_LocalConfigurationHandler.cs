using Newtonsoft.Json;
using System;
using System.IO;

namespace RallaRex.Helpers
{
    /// <summary>
    /// The user preferences kept on this computer for each device: the "do not show again" flags
    /// of the prompts. A flag that is true means the prompt is shown. The file sits in the
    /// device's roaming folder, so it must be initialised with the serial number on connection.
    /// </summary>
    public static class Helper_LocalConfigurationHandler
    {
        private class LocalConfiguration
        {
            public bool FlagPromptPagersInfoWindow { get; set; } = true;
            public bool FlagPromptSchedulerInfoWindow { get; set; } = true;
            public bool FlagPromptGPIOInfoWindow { get; set; } = true;
            public bool FlagPromptZonemixFirmwareUpdate { get; set; } = true;
        }

        private static string Path_LocalConfigurationFileName = "";
        private static LocalConfiguration localConfiguration = new LocalConfiguration();

        /// <summary>
        /// Reads the configuration file of the device with this serial number. A missing or
        /// damaged file is replaced by one holding the defaults.
        /// </summary>
        public static void InitialiseConfigurationFile(string serialNumber)
        {
            Path_LocalConfigurationFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GardaTra\ZONEMIX" + @"\" + serialNumber + @"\localConfiguration.json");
            try
            {
                localConfiguration = JsonConvert.DeserializeObject<LocalConfiguration>(File.ReadAllText(Path_LocalConfigurationFileName)) ?? new LocalConfiguration();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Local configuration file not read, defaults are used. Error was: " + ex.Message);
                Helper_LocalConfiguration_ResetConfigurationFile();
            }
        }

        /// <summary>
        /// Sets every flag back to its default and writes the file.
        /// </summary>
        public static void Helper_LocalConfiguration_ResetConfigurationFile()
        {
            localConfiguration = new LocalConfiguration();
            Helper_LocalConfiguration_WriteConfigurationFile();
        }

        private static void Helper_LocalConfiguration_WriteConfigurationFile()
        {
            try
            {
                File.WriteAllText(Path_LocalConfigurationFileName, JsonConvert.SerializeObject(localConfiguration, Formatting.Indented));
            }
            catch (Exception ex)
            {
                // The flags still hold for this session when the file cannot be written.
                Console.WriteLine("Could not write the local configuration file. Error was: " + ex.Message);
            }
        }

        public static bool Get_FlagPromptPagersInfoWindow()
        {
            return localConfiguration.FlagPromptPagersInfoWindow;
        }
        public static void Set_FlagPromptPagersInfoWindow(bool flag)
        {
            localConfiguration.FlagPromptPagersInfoWindow = flag;
            Helper_LocalConfiguration_WriteConfigurationFile();
        }

        public static bool Get_FlagPromptSchedulerInfoWindow()
        {
            return localConfiguration.FlagPromptSchedulerInfoWindow;
        }
        public static void Set_FlagPromptSchedulerInfoWindow(bool flag)
        {
            localConfiguration.FlagPromptSchedulerInfoWindow = flag;
            Helper_LocalConfiguration_WriteConfigurationFile();
        }

        public static bool Get_FlagPromptGPIOInfoWindow()
        {
            return localConfiguration.FlagPromptGPIOInfoWindow;
        }
        public static void Set_FlagPromptGPIOInfoWindow(bool flag)
        {
            localConfiguration.FlagPromptGPIOInfoWindow = flag;
            Helper_LocalConfiguration_WriteConfigurationFile();
        }

        public static bool Get_FlagPromptZonemixFirmwareUpdate()
        {
            return localConfiguration.FlagPromptZonemixFirmwareUpdate;
        }
        public static void Set_FlagPromptZonemixFirmwareUpdate(bool flag)
        {
            localConfiguration.FlagPromptZonemixFirmwareUpdate = flag;
            Helper_LocalConfiguration_WriteConfigurationFile();
        }
    }
}
