/*
 * Tests Helper_LocalConfigurationHandler's prompt flags in a temporary folder reached through
 * XDG_CONFIG_HOME. InitialiseConfigurationFile loads the file for the given identifier, a Set call
 * stores a flag, and initialising again must keep it; a file that does not parse is rewritten with
 * defaults, and reset turns flags back on.
 */
using System;
using System.IO;
using System.Linq;
using RallaRex.Helpers;
using Xunit;

namespace Tests.RallaRex
{
    /// <summary>
    /// The per-device user preference file behind the "do not show again" prompts. The roaming
    /// folder is pointed at a temporary folder (XDG_CONFIG_HOME is the application data folder here).
    /// </summary>
    public class LocalConfigurationTests : IDisposable
    {
        /// <summary>
        /// A Guid suffix gives each test its own folder, since xUnit builds a new instance for
        /// every test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rallarex-localconfig-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read before the constructor changes it, so Dispose can put back the earlier value, null
        /// included.
        /// </summary>
        private readonly string previousConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public LocalConfigurationTests()
        {
            Directory.CreateDirectory(folder);
            // Set before any handler call so the handler's file lands under folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previousConfigHome);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void MissingFileStartsWithPromptsOnAndAChoiceIsReadBackFromTheFile()
        {
            Helper_LocalConfigurationHandler.InitialiseConfigurationFile("NSNU0000EFA00000");
            Assert.True(Helper_LocalConfigurationHandler.Get_FlagPromptSchedulerInfoWindow());

            Helper_LocalConfigurationHandler.Set_FlagPromptSchedulerInfoWindow(false);
            // Initialising again for the same identifier must keep the false that was set.
            Helper_LocalConfigurationHandler.InitialiseConfigurationFile("NSNU0000EFA00000");

            Assert.False(Helper_LocalConfigurationHandler.Get_FlagPromptSchedulerInfoWindow());
            Assert.True(Helper_LocalConfigurationHandler.Get_FlagPromptGPIOInfoWindow());
        }

        [Fact]
        public void DamagedFileIsReplacedByTheDefaults()
        {
            Helper_LocalConfigurationHandler.InitialiseConfigurationFile("NSNU0000EQA00000");
            Helper_LocalConfigurationHandler.Set_FlagPromptPagersInfoWindow(false);
            // Single checks that the handler wrote exactly one file, in whatever subfolder it
            // chose.
            string file = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Single();
            // Cut off mid-value so the JSON cannot parse.
            File.WriteAllText(file, "{ \"FlagPromptPagersInfoWindow\": fal");

            Helper_LocalConfigurationHandler.InitialiseConfigurationFile("NSNU0000EQA00000");

            Assert.True(Helper_LocalConfigurationHandler.Get_FlagPromptPagersInfoWindow());
            // The defaults reach the file itself, not only the value in memory.
            Assert.Contains("\"FlagPromptPagersInfoWindow\": true", File.ReadAllText(file));
        }

        [Fact]
        public void ResetTurnsEveryPromptBackOnInTheFile()
        {
            Helper_LocalConfigurationHandler.InitialiseConfigurationFile("NSNU0000EFA00000");
            Helper_LocalConfigurationHandler.Set_FlagPromptZonemixFirmwareUpdate(false);
            Helper_LocalConfigurationHandler.Set_FlagPromptGPIOInfoWindow(false);

            Helper_LocalConfigurationHandler.Helper_LocalConfiguration_ResetConfigurationFile();
            Helper_LocalConfigurationHandler.InitialiseConfigurationFile("NSNU0000EFA00000");

            Assert.True(Helper_LocalConfigurationHandler.Get_FlagPromptZonemixFirmwareUpdate());
            Assert.True(Helper_LocalConfigurationHandler.Get_FlagPromptGPIOInfoWindow());
        }
    }
}
