/*
 * Checks the script strings Helper_AccessoryCommandBuilder builds for zone input, task and
 * priority tone buttons, matched exactly or by substring.
 */
using RallaRex.Helpers;
using RallaRex.Repository;
using Xunit;

namespace Tests.RallaRex
{
    /// <summary>
    /// The panel scripts a wall panel button runs, as the remote tabs build them.
    /// </summary>
    public class AccessoryCommandBuilderTests
    {
        private readonly Helper_AccessoryCommandBuilder builder = new Helper_AccessoryCommandBuilder();

        [Fact]
        public void ZoneInputButtonAsksForAndTogglesTheOneBasedMixMute()
        {
            // Arguments 1 and 2 appear as zone 2 input 3 and "mixout2in3", so the builder adds one
            // to each.
            RepoConfig.AccessoryCommand_Properties_Struct command = builder.Helper_GetCommand_EnableDisableZoneXInputY(1, 2, false);

            Assert.Equal("Enable/Disable Zone 2 Input 3", command.btn_command_name);
            Assert.Equal("SEND_CMD \"get active mixout2in3 mute\"\n", command.btn_command_statusRequest);
            // A green (unmuted) LED mutes; any other LED jumps to GREEN: and unmutes.
            Assert.Equal("IF INSTR(led$,\"green\",1)=0 THEN GREEN:\nSEND_CMD \"set active mixout2in3 mute true\"\nEND\nGREEN: SEND_CMD \"set active mixout2in3 mute false\"\nEND\n", command.btn_command_execute);
        }

        [Fact]
        public void TaskButtonQuotesTheTaskFileInsideTheCommand()
        {
            RepoConfig.AccessoryCommand_Properties_Struct command = builder.Helper_GetCommand_Task("Bell");

            // Inside the quoted SEND_CMD argument the task name is wrapped in doubled quotes, so
            // the device command keeps Bell in quotes.
            Assert.Contains("OFF: SEND_CMD \"set device task wallpanel execute \"\"Bell\"\"\"\n", command.btn_command_execute);
            Assert.Contains("IF INSTR(reply$,\"Bell\",1)>0 THEN green:", command.btn_command_statusProcess);
        }

        [Fact]
        public void ToneButtonOnAFourButtonPanelFlashesWhileTheContactIsCleared()
        {
            // The flag is true for wp4x and false for other; the status script is what differs
            // between them.
            RepoConfig.AccessoryCommand_Properties_Struct wp4x = builder.Helper_GetCommand_TriggerPriorityTones(PriorityTones.ALERT, true);
            RepoConfig.AccessoryCommand_Properties_Struct other = builder.Helper_GetCommand_TriggerPriorityTones(PriorityTones.ALERT, false);

            // For wp4x the button does not obey the master override.
            Assert.False(wp4x.btn_command_obeyMasterOverride);
            Assert.Equal("SEND_CMD \"get device contacts alert state\"\n", wp4x.btn_command_statusRequest);
            Assert.Contains("IF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:", wp4x.btn_command_statusProcess);
            // The same status test jumps to FLASH for wp4x but to RED otherwise.
            Assert.Contains("IF INSTR(reply$,\"C\",1) <> 0 THEN RED:", other.btn_command_statusProcess);
        }
    }
}
