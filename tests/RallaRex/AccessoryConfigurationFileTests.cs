/*
 * Writes a Config_Button with Newtonsoft through a temporary file and reads it back with
 * Helper_Button_ConvertJSONStringToObject, then shows that JSON with a wrong field type or cut
 * short by a NUL comes back as an unassigned button, not an exception.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using RallaRex.Helpers;
using RallaRex.Repository;
using Xunit;

namespace Tests.RallaRex
{
    /// <summary>
    /// A wall panel or pager button file as the accessory tabs write it (Newtonsoft) and read it back.
    /// </summary>
    public class AccessoryConfigurationFileTests
    {
        [Fact]
        public void SavedButtonFileLoadsBackIntoTheSameButton()
        {
            RepoConfig.Config_Button saved = new RepoConfig.Config_Button();
            saved.Btn = new RepoConfig.Config_ButtonX { Used = true, BtnNum = 2, Repeat = true, RepeatDelay = 500, StatusUsed = false, Zones = 5, Chime = 1, Filename = "bell.wav" };
            saved.Btn.Command = new List<string> { "SEND_CMD \"get active out1 mute\"\n", "SEND_CMD \"set active out1 mute true\"\n" };
            // GetTempFileName creates the file, and finally deletes it whatever the asserts do.
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, JsonConvert.SerializeObject(saved));

                RepoConfig.Config_Button loaded = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(File.ReadAllText(file).Trim());

                Assert.True(loaded.Btn.Used);
                Assert.Equal(2, loaded.Btn.BtnNum);
                Assert.Equal(500, loaded.Btn.RepeatDelay);
                Assert.False(loaded.Btn.StatusUsed);
                Assert.Equal(5, loaded.Btn.Zones);
                Assert.Equal("bell.wav", loaded.Btn.Filename);
                // Assert.Equal compares the two command lists element by element, in order.
                Assert.Equal(saved.Btn.Command, loaded.Btn.Command);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void DamagedButtonFileGivesAnUnassignedButton()
        {
            // Command holds a string where the saved form has a list, and the valid Used and
            // BtnNum values are not kept.
            RepoConfig.Config_Button loaded = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject("{\"Btn\":{\"Used\":true,\"BtnNum\":3,\"Command\":\"x\"}}");
            RepoConfig.Config_Button truncated = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject("{\"Btn\":{\"Used\":tr\0");

            // Between the two results the defaults show: BtnNum -1, Used false, an empty command
            // list and StatusUsed true.
            Assert.Equal(-1, loaded.Btn.BtnNum);
            Assert.False(loaded.Btn.Used);
            Assert.Empty(truncated.Btn.Command);
            Assert.True(truncated.Btn.StatusUsed);
        }
    }
}
