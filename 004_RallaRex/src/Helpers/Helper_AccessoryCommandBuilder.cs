/*
 * Builds the button, encoder and level command records that an accessory panel keeps in
 * RepoConfig, each as a new AccessoryCommand_Properties_Struct. Every builder starts from
 * Helper_CreateDefaultAccessoryCommandProperties and then overwrites a few fields, mostly with
 * small BASIC-style scripts. A status request sends a query. A status process tests reply$ and
 * calls UPDATE_STATUS with an LED colour name. An execute script tests led$ for those same colour
 * names and sends the matching set command, so the status and execute scripts of one button must
 * agree on what each colour means. Indices are zero-based and appear plus one in names and device
 * commands, and the class keeps no state, so the builders can be called in any order.
 */
using RallaRex.Repository;

namespace RallaRex.Helpers
{
    /// <summary>
    /// Has no fields beyond constants, and every method reads only its arguments and the defaults,
    /// so repeated calls with the same arguments give equal records.
    /// </summary>
    public class Helper_AccessoryCommandBuilder
    {
        // Constants
        public const int MAX_NUM_OUTPUT = 8;
        /// <summary>
        /// Upper bounds for the number of outputs, inputs and presets (8, 8 and 10). No builder in
        /// this class checks its index arguments against them, so keeping indices in range is the
        /// caller's job; an outputIndex of 8 would still produce "out9" in a command.
        /// </summary>
        public const int MAX_NUM_INPUT = 8;
        public const int MAX_NUM_PRESET = 10;

        /// <summary>
        /// Create a default AccessoryCommand_Properties_Struct.
        /// </summary>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_CreateDefaultAccessoryCommandProperties()
        {
            // The defaults describe an execute request that obeys the master override, uses status
            // polling, activates output value 1 and chime value 1 at priority 0, and has every
            // script empty. Builders that send a one-shot command set btn_command_statusUsed to
            // false because they leave the status scripts empty. The localgpoN_active and
            // localgpoN_pulse fields are not set here, so they keep the type's default until
            // Helper_GetCommand_LocalGPOX fills one set.
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = new RepoConfig.AccessoryCommand_Properties_Struct()
            {
                btn_command_cmd = "CMD_EXECUTE_REQUEST",
                btn_command_name = "",
                btn_command_obeyMasterOverride = true,
                btn_command_statusRequest = "",
                btn_command_statusProcess = "",
                btn_command_statusUsed = true,
                btn_command_execute = "",
                localgpo1_state = "",
                localgpo2_state = "",
                localgpo3_state = "",
                level_command_statusProcess = "",
                level_command_statusRequest = "",
                encoder_command_left = "",
                encoder_command_right = "",
                btn_activateOutputs = 1,
                btn_activateChimes = 1,
                btn_priority = 0,
                btn_filename = ""
            };
            // A new instance is created on every call, so each builder can overwrite fields
            // without touching records returned by earlier calls.
            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory enable disable Zone X Input Y button command.
        /// </summary>
        /// <param name="outputIndex">Int output index.</param>
        /// <param name="inputIndex">Int input index.</param>
        /// <param name="flag_isWP4X">Bool flag if device is WP4X.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_EnableDisableZoneXInputY(int outputIndex, int inputIndex, bool flag_isWP4X)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Enable/Disable Zone " + (outputIndex + 1).ToString() + " Input " + (inputIndex + 1).ToString();
            // Both indices are shifted by one and joined around "in" with no spaces. For example,
            // outputIndex 0 and inputIndex 1 give the name "Enable/Disable Zone 1 Input 2" and the
            // query SEND_CMD "get active mixout1in2 mute" followed by a newline.
            struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute" + "\"" + "\n";
            // The two branches differ only in the colour shown when the mix point reports mute
            // true: red when flag_isWP4X is set, off otherwise. Both show green when the reply
            // lacks "true", and the execute script is the same for both.
            if (flag_isWP4X)
            {
                // When reply$ contains "true", the script jumps to the on: label and shows red.
                // Otherwise it falls through to the first UPDATE_STATUS, shows green, and stops at
                // END before it reaches the label.
                struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"true\",1) <> 0 THEN on:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "on: UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END" + "\n";
            }
            else
            {
                // Same test as the WP4X branch, but the muted case jumps to off: and turns the LED
                // off instead of showing red.
                struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"true\",1) <> 0 THEN off:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "off: UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n";
            }
            // Green therefore means unmuted here. A press while the LED is not green (red or off)
            // jumps to GREEN: and sends mute false. A press while green falls through and sends
            // mute true, so each press toggles the mix point's mute.
            struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN GREEN:" + "\n" + "SEND_CMD " + "\"" + "set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute true" + "\"" + "\n" + "END" + "\n" + "GREEN: SEND_CMD " + "\"" + "set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute false" + "\"" + "\n" + "END" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory volume and mute Zone X button command.
        /// </summary>
        /// <param name="outputIndex">Int output index.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_VolumeAndMuteZoneXMaster(int outputIndex)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.encoder_command_left = "SEND_CMD " + "\"" + "set active out" + (outputIndex + 1).ToString() + " vol down" + "\"" + ",STR$(val)" + "\n";
            // Together with the left command above, encoder turns send vol down or vol up for the
            // zone output with STR$(val) as a second SEND_CMD argument. The step size therefore
            // comes from the script's val, rather than the fixed 3 used by
            // Helper_GetCommand_ZoneXVolUp.
            struct_returnCommand.encoder_command_right = "SEND_CMD " + "\"" + "set active out" + (outputIndex + 1).ToString() + " vol up" + "\"" + ",STR$(val)" + "\n";
            // The level display is refreshed by passing the reply to GET_VOL. The request on the
            // next line asks for the zone's volume, for example "get active out3 vol" when
            // outputIndex is 2.
            struct_returnCommand.level_command_statusProcess = "GET_VOL(reply$)" + "\n" + "END" + "\n";
            struct_returnCommand.level_command_statusRequest = "SEND_CMD " + "\"" + "get active out" + (outputIndex + 1).ToString() + " vol" + "\"" + "\n";
            struct_returnCommand.btn_command_name = "Volume and Mute Zone " + (outputIndex + 1).ToString() + " Master";
            // The button's status query asks the zone output itself, not a mix point, for its mute
            // state.
            struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get active out" + (outputIndex + 1).ToString() + " mute" + "\"" + "\n";
            // Here the test looks for "false". An unmuted zone jumps to off: and turns the LED
            // off, and any other reply shows green. Green therefore means muted in this command,
            // the reverse of Helper_GetCommand_EnableDisableZoneXInputY.
            struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"false\",1) <> 0 THEN off:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "off: UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n";
            // Matches the status script. With the LED not green (unmuted), a press jumps to GREEN:
            // and sends mute true; with the LED green (muted), the press falls through and sends
            // mute false.
            struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN GREEN:" + "\n" + "SEND_CMD " + "\"" + "set active out" + (outputIndex + 1).ToString() + " mute false" + "\"" + "\n" + "END" + "\n" + "GREEN: SEND_CMD " + "\"" + "set active out" + (outputIndex + 1).ToString() + " mute true" + "\"" + "\n" + "END" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory volume and mute Zone X Input Y button command.
        /// </summary>
        /// <param name="outputIndex">Int output index.</param>
        /// <param name="inputIndex">Int input index.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_VolumeAndMuteZoneXInputY(int outputIndex, int inputIndex)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.encoder_command_left = "SEND_CMD " + "\"" + "set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " vol down" + "\"" + ",STR$(val)" + "\n";
            // Same encoder pattern as the master command, but addressed to a mix point. For
            // example, outputIndex 1 and inputIndex 0 give "set active mixout2in1 vol up" with
            // STR$(val) appended.
            struct_returnCommand.encoder_command_right = "SEND_CMD " + "\"" + "set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " vol up" + "\"" + ",STR$(val)" + "\n";
            struct_returnCommand.level_command_statusProcess = "GET_VOL(reply$)" + "\n" + "END" + "\n";
            // The level query and GET_VOL handling mirror the master command, but read the mix
            // point's volume instead of the output's.
            struct_returnCommand.level_command_statusRequest = "SEND_CMD " + "\"" + "get active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " vol" + "\"" + "\n";
            // The name carries only the zone number and the word "Inputs". The input number
            // appears only in the command strings, so records built for different inputs of one
            // zone share this name.
            struct_returnCommand.btn_command_name = "Volume and Mute Zone " + (outputIndex + 1).ToString() + " Inputs";
            struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute" + "\"" + "\n";
            // Same logic as the master version: a reply containing "false" means unmuted and turns
            // the LED off, and any other reply shows green for muted.
            struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"false\",1) <> 0 THEN off:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "off: UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n";
            // Green-means-muted toggle for the mix point. When the LED is not green, the press
            // jumps to GREEN: and sends mute true; when it is green, the press falls through and
            // sends mute false.
            struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN GREEN:" + "\n" + "SEND_CMD " + "\"" + "set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute false" + "\"" + "\n" + "END" + "\n" + "GREEN: SEND_CMD " + "\"" + "set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " mute true" + "\"" + "\n" + "END" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory volume up Zone X Input Y button command.
        /// </summary>
        /// <param name="outputIndex">Int output index.</param>
        /// <param name="inputIndex">Int input index.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_VolumeUpZoneXInputY(int outputIndex, int inputIndex)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Zone " + (outputIndex + 1).ToString() + " Input " + (inputIndex + 1).ToString() + " Vol Up";
            // A one-shot command with no status scripts, so status polling is switched off for
            // this button.
            struct_returnCommand.btn_command_statusUsed = false;
            // Each press raises the mix point by a fixed step of 3 in a single command. For
            // example, indices (0, 0) send "set active mixout1in1 vol up 3".
            struct_returnCommand.btn_command_execute = "SEND_CMD " + "\"" + "set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " vol up" + " 3" + "\"" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory vol down Zone X Input Y button command.
        /// </summary>
        /// <param name="outputIndex">Int output index.</param>
        /// <param name="inputIndex">Int input index.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_VolumeDownZoneXInputY(int outputIndex, int inputIndex)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Zone " + (outputIndex + 1).ToString() + " Input " + (inputIndex + 1).ToString() + " Vol Down";
            // Like the volume-up button, this has no status scripts, so polling is off.
            struct_returnCommand.btn_command_statusUsed = false;
            // Mirror of the volume-up command with "vol down 3". For example, indices (2, 4) send
            // "set active mixout3in5 vol down 3".
            struct_returnCommand.btn_command_execute = "SEND_CMD " + "\"" + "set active mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString() + " vol down" + " 3" + "\"" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory recall global preset X button command.
        /// </summary>
        /// <param name="presetIndex">Int preset index.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_RecallGlobalPresetX(int presetIndex)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Recall Global Preset " + (presetIndex + 1).ToString();
            // Recalling a preset has no status to show, so polling is off.
            struct_returnCommand.btn_command_statusUsed = false;
            // presetIndex 0 recalls device preset 1. The number is sent as given plus one and is
            // not checked against MAX_NUM_PRESET.
            struct_returnCommand.btn_command_execute = "SEND_CMD " + "\"" + "set device preset recall " + (presetIndex + 1).ToString() + "\"" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory trigger priority tone X button command.
        /// </summary>
        /// <param name="toneType">Priorities enum tone type.</param>
        /// <param name="flag_isWP4X">Bool flag if device is WP4X.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_TriggerPriorityTones(PriorityTones toneType, bool flag_isWP4X)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            if (toneType == PriorityTones.EVAC)
            {
                // The five tone branches differ only in the name and in the contact word (evac,
                // alert, intruder, chime or bell) inside the device commands. The flag_isWP4X
                // choice changes how a "C" reply is shown and how a press on each colour is
                // handled.
                struct_returnCommand.btn_command_name = "Trigger EVAC Tone";
                // Tone buttons ignore the master override. Of the four fields set at the top of
                // each branch, this is the only one whose value differs from the defaults.
                struct_returnCommand.btn_command_obeyMasterOverride = false;
                struct_returnCommand.btn_command_cmd = "CMD_EXECUTE_REQUEST";
                struct_returnCommand.btn_command_statusUsed = true;
                // WP4X devices get a third LED state: a reply containing "C" shows
                // green_slow_flash instead of red.
                if (flag_isWP4X)
                {
                    struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device contacts evac state" + "\"" + "\n";
                    // The tests run in the order P, C, A, so the first letter found decides the
                    // colour. A reply with none of them falls through to UPDATE_STATUS "off". Each
                    // label's line is followed by END, so only one colour is set per reply.
                    struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:" + "\n" + "IF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "GREEN: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "RED: UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END" + "\n" + "FLASH: UPDATE_STATUS" + " " + "\"" + "green_slow_flash" + "\"" + "\n" + "END";
                    // Because "green_slow_flash" also contains "green", the ON: test adds a check
                    // that "slow_flash" is absent. Only a solid green LED sends state O, an off
                    // LED sends state A, and red or flashing reach the bare END and send nothing.
                    struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:" + "\n" + "IF INSTR(led$,\"off\",1)<>0 THEN OFF:" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set device contacts evac state A" + "\"" + "\n" + "END" + "\n" + "ON: SEND_CMD " + "\"" + "set device contacts evac state O" + "\"" + "\n" + "END";
                }
                else
                {
                    struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device contacts evac state" + "\"" + "\n";
                    // Without the flash state, both "P" and "C" replies show red; "A" shows green
                    // and anything else shows off.
                    struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"C\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "GREEN: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "RED: UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END";
                    // Green jumps to GREEN: and sends state O, and off jumps to OFF: and sends
                    // state A. A red LED matches neither test and the script ends without sending
                    // anything.
                    struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 THEN GREEN:" + "\n" + "IF INSTR(led$,\"off\",1)<>0 THEN OFF:" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set device contacts evac state A" + "\"" + "\n" + "END" + "\n" + "GREEN: SEND_CMD " + "\"" + "set device contacts evac state O" + "\"" + "\n" + "END";
                }

            }
            else if (toneType == PriorityTones.ALERT)
            {
                // Same field settings as the EVAC branch; only the name and the contact word in
                // the commands change.
                struct_returnCommand.btn_command_name = "Trigger ALERT Tone";
                struct_returnCommand.btn_command_obeyMasterOverride = false;
                struct_returnCommand.btn_command_cmd = "CMD_EXECUTE_REQUEST";
                struct_returnCommand.btn_command_statusUsed = true;
                if (flag_isWP4X)
                {
                    struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device contacts alert state" + "\"" + "\n";
                    // Same P, C, A mapping and test order as the EVAC branch, applied to the alert
                    // contact's reply.
                    struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:" + "\n" + "IF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "GREEN: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "RED: UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END" + "\n" + "FLASH: UPDATE_STATUS" + " " + "\"" + "green_slow_flash" + "\"" + "\n" + "END";
                    // As in the EVAC branch, a solid green LED sends state O, off sends state A,
                    // and red or slow flash send nothing.
                    struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:" + "\n" + "IF INSTR(led$,\"off\",1)<>0 THEN OFF:" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set device contacts alert state A" + "\"" + "\n" + "END" + "\n" + "ON: SEND_CMD " + "\"" + "set device contacts alert state O" + "\"" + "\n" + "END";
                }
                else
                {
                    struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device contacts alert state" + "\"" + "\n";
                    // Non-WP4X alert status: "P" and "C" both show red, "A" shows green, and
                    // anything else turns the LED off.
                    struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"C\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "GREEN: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "RED: UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END";
                    // Green sends state O and off sends state A; red matches neither test and
                    // sends nothing.
                    struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 THEN GREEN:" + "\n" + "IF INSTR(led$,\"off\",1)<>0 THEN OFF:" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set device contacts alert state A" + "\"" + "\n" + "END" + "\n" + "GREEN: SEND_CMD " + "\"" + "set device contacts alert state O" + "\"" + "\n" + "END";
                }
            }
            else if (toneType == PriorityTones.INTRUDER)
            {
                // Same field settings as the other tone branches, using the intruder contact.
                struct_returnCommand.btn_command_name = "Trigger INTRUDER Tone";
                struct_returnCommand.btn_command_obeyMasterOverride = false;
                struct_returnCommand.btn_command_cmd = "CMD_EXECUTE_REQUEST";
                struct_returnCommand.btn_command_statusUsed = true;
                if (flag_isWP4X)
                {
                    struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device contacts intruder state" + "\"" + "\n";
                    // Same three-way mapping as the EVAC branch, reading the intruder contact
                    // state.
                    struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:" + "\n" + "IF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "GREEN: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "RED: UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END" + "\n" + "FLASH: UPDATE_STATUS" + " " + "\"" + "green_slow_flash" + "\"" + "\n" + "END";
                    // The slow_flash exclusion keeps a flashing LED from being treated as solid
                    // green, so only solid green sends state O.
                    struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:" + "\n" + "IF INSTR(led$,\"off\",1)<>0 THEN OFF:" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set device contacts intruder state A" + "\"" + "\n" + "END" + "\n" + "ON: SEND_CMD " + "\"" + "set device contacts intruder state O" + "\"" + "\n" + "END";
                }
                else
                {
                    struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device contacts intruder state" + "\"" + "\n";
                    // Without the flash state, "P" and "C" both map to red for the intruder
                    // contact.
                    struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"C\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "GREEN: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "RED: UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END";
                    // Same two-action execute script as the other non-WP4X tones, sending intruder
                    // state O or A.
                    struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 THEN GREEN:" + "\n" + "IF INSTR(led$,\"off\",1)<>0 THEN OFF:" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set device contacts intruder state A" + "\"" + "\n" + "END" + "\n" + "GREEN: SEND_CMD " + "\"" + "set device contacts intruder state O" + "\"" + "\n" + "END";
                }
            }
            else if (toneType == PriorityTones.CHIME)
            {
                // Same field settings as the other tone branches, using the chime contact.
                struct_returnCommand.btn_command_name = "Trigger CHIME Tone";
                struct_returnCommand.btn_command_obeyMasterOverride = false;
                struct_returnCommand.btn_command_cmd = "CMD_EXECUTE_REQUEST";
                struct_returnCommand.btn_command_statusUsed = true;
                if (flag_isWP4X)
                {
                    struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device contacts chime state" + "\"" + "\n";
                    // Same P, C, A mapping as the EVAC branch, applied to the chime contact.
                    struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:" + "\n" + "IF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "GREEN: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "RED: UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END" + "\n" + "FLASH: UPDATE_STATUS" + " " + "\"" + "green_slow_flash" + "\"" + "\n" + "END";
                    // Solid green sends chime state O and off sends state A; red or flashing send
                    // nothing.
                    struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:" + "\n" + "IF INSTR(led$,\"off\",1)<>0 THEN OFF:" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set device contacts chime state A" + "\"" + "\n" + "END" + "\n" + "ON: SEND_CMD " + "\"" + "set device contacts chime state O" + "\"" + "\n" + "END";
                }
                else
                {
                    struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device contacts chime state" + "\"" + "\n";
                    // For non-WP4X devices, "P" and "C" both show red for the chime contact.
                    struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"C\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "GREEN: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "RED: UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END";
                    // Green sends chime state O and off sends state A; red ends without a command.
                    struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 THEN GREEN:" + "\n" + "IF INSTR(led$,\"off\",1)<>0 THEN OFF:" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set device contacts chime state A" + "\"" + "\n" + "END" + "\n" + "GREEN: SEND_CMD " + "\"" + "set device contacts chime state O" + "\"" + "\n" + "END";
                }
            }
            else if (toneType == PriorityTones.BELL)
            {
                // Same field settings as the other tone branches, using the bell contact.
                struct_returnCommand.btn_command_name = "Trigger BELL Tone";
                struct_returnCommand.btn_command_obeyMasterOverride = false;
                struct_returnCommand.btn_command_cmd = "CMD_EXECUTE_REQUEST";
                struct_returnCommand.btn_command_statusUsed = true;
                if (flag_isWP4X)
                {
                    struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device contacts bell state" + "\"" + "\n";
                    // Same P, C, A mapping as the EVAC branch, applied to the bell contact.
                    struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"C\",1) <> 0 THEN FLASH:" + "\n" + "IF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "GREEN: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "RED: UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END" + "\n" + "FLASH: UPDATE_STATUS" + " " + "\"" + "green_slow_flash" + "\"" + "\n" + "END";
                    // Solid green sends bell state O and off sends state A; red or flashing send
                    // nothing.
                    struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 AND INSTR(led$,\"slow_flash\",1)=0  THEN ON:" + "\n" + "IF INSTR(led$,\"off\",1)<>0 THEN OFF:" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set device contacts bell state A" + "\"" + "\n" + "END" + "\n" + "ON: SEND_CMD " + "\"" + "set device contacts bell state O" + "\"" + "\n" + "END";
                }
                else
                {
                    struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device contacts bell state" + "\"" + "\n";
                    // For non-WP4X devices, "P" and "C" both show red for the bell contact.
                    struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"P\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"C\",1) <> 0 THEN RED:" + "\n" + "IF INSTR(reply$,\"A\",1) <> 0 THEN GREEN:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "GREEN: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "RED: UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END";
                    // Green sends bell state O and off sends state A; red ends without a command.
                    struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)<>0 THEN GREEN:" + "\n" + "IF INSTR(led$,\"off\",1)<>0 THEN OFF:" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set device contacts bell state A" + "\"" + "\n" + "END" + "\n" + "GREEN: SEND_CMD " + "\"" + "set device contacts bell state O" + "\"" + "\n" + "END";
                }
            }

            // A toneType outside the five handled values skips every branch and returns the
            // defaults unchanged: empty name, empty scripts, and obeyMasterOverride still true.
            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory volume up Zone X button command.
        /// </summary>
        /// <param name="outputIndex">Int output index.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_ZoneXVolUp(int outputIndex)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Zone " + (outputIndex + 1).ToString() + " Vol Up";
            // A one-shot volume step with no status scripts, so polling is off.
            struct_returnCommand.btn_command_statusUsed = false;
            // The zone master volume rises by a fixed step of 3 per press. For example,
            // outputIndex 3 sends "set active out4 vol up 3".
            struct_returnCommand.btn_command_execute = "SEND_CMD " + "\"" + "set active out" + (outputIndex + 1).ToString() + " vol up" + " 3" + "\"" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory vol down Zone X button command.
        /// </summary>
        /// <param name="outputIndex">Int output index.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_ZoneXVolDown(int outputIndex)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Zone " + (outputIndex + 1).ToString() + " Vol Down";
            // Like the volume-up button, this has no status scripts, so polling is off.
            struct_returnCommand.btn_command_statusUsed = false;
            // Mirror of Helper_GetCommand_ZoneXVolUp with "vol down 3". For example, outputIndex 0
            // sends "set active out1 vol down 3".
            struct_returnCommand.btn_command_execute = "SEND_CMD " + "\"" + "set active out" + (outputIndex + 1).ToString() + " vol down" + " 3" + "\"" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory Zone X Master mute and unmute button command.
        /// </summary>
        /// <param name="outputIndex">Int output index.</param>
        /// <param name="flag_isWP4X">Bool flag if device is WP4X.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_ZoneXMasterMuteUnmute(int outputIndex, bool flag_isWP4X)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Zone " + (outputIndex + 1).ToString() + " Master Mute";
            // Queries the zone output's mute state, the same query used by
            // Helper_GetCommand_VolumeAndMuteZoneXMaster.
            struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get active out" + (outputIndex + 1).ToString() + " mute" + "\"" + "\n";
            // The branches differ only in the colour shown for an unmuted zone: red when
            // flag_isWP4X is set, off otherwise. The two execute scripts are identical.
            if(flag_isWP4X)
            {
                // A reply containing "true" (muted) jumps to on: and shows green; any other reply
                // falls through and shows red.
                struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"true\",1) <> 0 THEN on:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END" + "\n" + "on: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n";
                // Green means muted. When the LED is not green, the press jumps to OFF: and sends
                // mute true; when it is green, the press falls through and sends mute false.
                struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN OFF:" + "\n" + "SEND_CMD " + "\"" + "set active out" + (outputIndex + 1).ToString() + " mute false" + "\"" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set active out" + (outputIndex + 1).ToString() + " mute true" + "\"" + "\n" + "END" + "\n";
            }
            else
            {
                // Shows off rather than red for an unmuted zone, so the execute script below,
                // which only tests for green, behaves exactly as in the WP4X branch.
                struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"true\",1) <> 0 THEN on:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "on: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n";
                struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN OFF:" + "\n" + "SEND_CMD " + "\"" + "set active out" + (outputIndex + 1).ToString() + " mute false" + "\"" + "\n" + "END" + "\n" + "OFF: SEND_CMD " + "\"" + "set active out" + (outputIndex + 1).ToString() + " mute true" + "\"" + "\n" + "END" + "\n";
            }

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory local GPO X on/off button command.
        /// </summary>
        /// <param name="gpoIndex">Int gpo index.</param>
        /// <param name="state">String gpo state.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_LocalGPOX(int gpoIndex, string state)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Local GPO " + (gpoIndex + 1).ToString() + " " + state.ToString();
            // Local GPO buttons set fields rather than scripts, so status polling is off.
            struct_returnCommand.btn_command_statusUsed = false;
            // Only indices 0, 1 and 2 map to the three local GPO field sets. Any other index still
            // sets the name and clears statusUsed, but leaves every GPO field at its default.
            if (gpoIndex == 0)
            {
                // The chosen GPO receives the given state, is marked active with 1, and gets the
                // pulse value 2000; the same three values are used for all three GPOs.
                struct_returnCommand.localgpo1_state = state;
                struct_returnCommand.localgpo1_active = 1;
                struct_returnCommand.localgpo1_pulse = 2000;
            }
            else if (gpoIndex == 1)
            {
                struct_returnCommand.localgpo2_state = state;
                struct_returnCommand.localgpo2_active = 1;
                struct_returnCommand.localgpo2_pulse = 2000;
            }
            else if (gpoIndex == 2)
            {
                struct_returnCommand.localgpo3_state = state;
                struct_returnCommand.localgpo3_active = 1;
                struct_returnCommand.localgpo3_pulse = 2000;
            }

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory GPO X button command.
        /// </summary>
        /// <param name="gpoIndex">Int gpo index.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_GPOX(int gpoIndex)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "GPO " + (gpoIndex + 1).ToString();
            // The device command uses gpoIndex unshifted and with no spaces around it, while the
            // name adds one. For example, gpoIndex 0 gives the name "GPO 1" and the command "set
            // device gpo state0active true". The status fields keep their defaults, so statusUsed
            // stays true with empty scripts.
            struct_returnCommand.btn_command_execute = "SEND_CMD " + "\"" + "set device gpo state" + gpoIndex.ToString() + "active" + " " + "true" + "\"" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory select zones button command.
        /// </summary>
        /// <param name="selectedOutputs">Int selected output.</param>
        /// <param name="selectedChimes">Int selected chimes.</param>
        /// <param name="priority">Int priority.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_SelectZones(int selectedOutputs, int selectedChimes, int priority)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Zone Selector";
            // Execute holds the keyword "page" rather than a script. The zone choice lives in the
            // three fields below, copied from the arguments without range checks.
            struct_returnCommand.btn_command_execute = "page";
            // These replace the default activate-outputs value of 1, activate-chimes value of 1
            // and priority of 0 with the caller's values.
            struct_returnCommand.btn_activateOutputs = selectedOutputs;
            struct_returnCommand.btn_activateChimes = selectedChimes;
            struct_returnCommand.btn_priority = priority;

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory custom message button command.
        /// </summary>
        /// <param name="selectedOutputs">Int selected output.</param>
        /// <param name="selectedChimes">Int selected chimes.</param>
        /// <param name="priority">Int priority.</param>
        /// <param name="filename">String filename.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_CustomMessage(int selectedOutputs, int selectedChimes, int priority, string filename)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Custom Message";
            // Same layout as the zone selector, but with the keyword "message" and the given
            // filename stored in btn_filename.
            struct_returnCommand.btn_command_execute = "message";
            // Outputs, chimes and priority are copied unchanged from the arguments, as in
            // Helper_GetCommand_SelectZones.
            struct_returnCommand.btn_activateOutputs = selectedOutputs;
            struct_returnCommand.btn_activateChimes = selectedChimes;
            struct_returnCommand.btn_priority = priority;
            struct_returnCommand.btn_filename = filename;

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory cancel running task button command.
        /// </summary>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_CancelRunningTask()
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_statusUsed = false;
            // A one-shot global cancel with no status. It differs from the wallpanel cancel that
            // the task buttons send from their GREEN: branch.
            struct_returnCommand.btn_command_name = "Cancel Running Task";
            // Sends the global task cancel as a single command.
            struct_returnCommand.btn_command_execute = "SEND_CMD " + "\"" + "set device task global cancel task true" + "\"" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory task button command.
        /// </summary>
        /// <param name="filename">String filename.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_Task(string filename)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Run Task";
            // Status asks which task the wallpanel is executing.
            struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device task wallpanel execute" + "\"" + "\n";
            // The test order matters. A reply containing "_empty" turns the LED off; a reply
            // containing filename shows green; any other reply, such as a different task, shows
            // red. filename is placed as a literal inside the script's quoted string, so for
            // "Evening" the test reads IF INSTR(reply$,"Evening",1)>0 THEN green:.
            struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"_empty\",1)>0 THEN off:" + "\n" + "IF INSTR(reply$,\"" + filename + "\",1)>0 THEN green:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END" + "\n" + "green: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "off: UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n";
            // Green (this task running) jumps to GREEN: and sends wallpanel cancel. Red (another
            // task) jumps to STOP: and ends without sending. Off sends execute with the name
            // wrapped in doubled quotes, for example SEND_CMD "set device task wallpanel execute
            // ""Evening""". An led$ matching none of the three runs on into the OFF: line.
            struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)>0 THEN GREEN:" + "\n" + "IF INSTR(led$,\"red\",1)>0 THEN STOP:" + "\n" + "IF INSTR(led$,\"off\",1)>0 THEN OFF:" + "\n" + "OFF: SEND_CMD" + " " + "\"" + "set device task wallpanel execute " + "\"" + "\"" + filename + "\"" + "\"" + "\"" + "\n" + "END" + "\n" + "GREEN: SEND_CMD" + " " + "\"" + "set device task wallpanel cancel true" + "\"" + "\n" + "STOP: END" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory task group button command.
        /// </summary>
        /// <param name="filename">String filename.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_TaskGroup(string filename)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Run Task";
            // Builds the same name, status request, status process and execute scripts as
            // Helper_GetCommand_Task for the given filename, so the two records match field for
            // field.
            struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device task wallpanel execute" + "\"" + "\n";
            struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"_empty\",1)>0 THEN off:" + "\n" + "IF INSTR(reply$,\"" + filename + "\",1)>0 THEN green:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END" + "\n" + "green: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "off: UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n";
            struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)>0 THEN GREEN:" + "\n" + "IF INSTR(led$,\"red\",1)>0 THEN STOP:" + "\n" + "IF INSTR(led$,\"off\",1)>0 THEN OFF:" + "\n" + "OFF: SEND_CMD" + " " + "\"" + "set device task wallpanel execute " + "\"" + "\"" + filename + "\"" + "\"" + "\"" + "\n" + "END" + "\n" + "GREEN: SEND_CMD" + " " + "\"" + "set device task wallpanel cancel true" + "\"" + "\n" + "STOP: END" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory scheduler on / off button command.
        /// </summary>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_SchedulerOnOff()
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Scheduler On/Off";
            // Status asks whether the scheduler is enabled.
            struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device scheduler enable" + "\"" + "\n";
            // A reply without "true" jumps to off: and turns the LED off; otherwise it shows
            // green, so green means enabled.
            struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"true\",1)=0 THEN off:" + "\n" + "UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "off: UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n";
            // When the LED is not green, the press jumps to GREEN: and enables the scheduler; when
            // it is green, the press falls through and disables it, so each press toggles.
            struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)=0 THEN GREEN:" + "\n" + "SEND_CMD" + " " + "\"" + "set device scheduler enable false" + "\"" + "\n" + "END" + "\n" + "GREEN: SEND_CMD" + " " + "\"" + "set device scheduler enable true" + "\"" + "\n" + "END" + "\n";

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory scheduler override all button command.
        /// </summary>
        /// <param name="filename">String filename.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_SchedulerOverrideAll(string filename)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Scheduler Override";
            // Status asks for the scheduler's current dayfile.
            struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device scheduler dayfile" + "\"" + "\n";
            // The checks run in order. filename plus ".day" in the reply shows green; "_empty"
            // shows red; any other ".day" shows off. Because the filename test comes first, a
            // reply naming this file is never treated as plain running, and a reply with none of
            // these falls through to running: and shows off. For example, filename "Holiday" looks
            // for "Holiday.day".
            struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"" + filename + ".day\",1)>0 THEN overridden:" + "\n" + "IF INSTR(reply$,\"_empty\",1)>0 THEN notrunning:" + "\n" + "IF INSTR(reply$,\".day\",1)>0 THEN running:" + "\n" + "running: UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "overridden: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "notrunning:UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END" + "\n";
            // Green removes the override. Off sends override all with the quoted name plus ".day".
            // Red matches neither test and runs on into the GREEN: line, so it also sends override
            // remove.
            struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)>0 THEN GREEN:" + "\n" + "IF INSTR(led$,\"off\",1)>0 THEN OFF:" + "\n" + "GREEN:SEND_CMD" + " " + "\"" + "set device scheduler override remove true" + "\"" + "\n" + "END" + "\n" + "OFF: SEND_CMD" + " " + "\"" + "set device scheduler override all " + "\"" + "\"" + filename + ".day" + "\"" + "\"" + "\"" + "\n" + "END" + "\n";
            // filename is stored without the ".day" suffix, which only the scripts add.
            struct_returnCommand.btn_filename = filename;

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory scheduler override day button command.
        /// </summary>
        /// <param name="filename">String filename.</param>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_SchedulerOverrideDayOnly(string filename)
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Scheduler Override";
            // Same dayfile query as the override-all button.
            struct_returnCommand.btn_command_statusRequest = "SEND_CMD " + "\"" + "get device scheduler dayfile" + "\"" + "\n";
            // Identical status script to Helper_GetCommand_SchedulerOverrideAll, so both buttons
            // show green whenever the dayfile named by filename is in use.
            struct_returnCommand.btn_command_statusProcess = "IF INSTR(reply$,\"" + filename + ".day\",1)>0 THEN overridden:" + "\n" + "IF INSTR(reply$,\"_empty\",1)>0 THEN notrunning:" + "\n" + "IF INSTR(reply$,\".day\",1)>0 THEN running:" + "\n" + "running: UPDATE_STATUS" + " " + "\"" + "off" + "\"" + "\n" + "END" + "\n" + "overridden: UPDATE_STATUS" + " " + "\"" + "green" + "\"" + "\n" + "END" + "\n" + "notrunning:UPDATE_STATUS" + " " + "\"" + "red" + "\"" + "\n" + "END" + "\n";
            // Same three-way execute as the override-all button, but the off branch sends
            // "override day" with the quoted name plus ".day".
            struct_returnCommand.btn_command_execute = "IF INSTR(led$,\"green\",1)>0 THEN GREEN:" + "\n" + "IF INSTR(led$,\"off\",1)>0 THEN OFF:" + "\n" + "GREEN:SEND_CMD" + " " + "\"" + "set device scheduler override remove true" + "\"" + "\n" + "END" + "\n" + "OFF: SEND_CMD" + " " + "\"" + "set device scheduler override day " + "\"" + "\"" + filename + ".day" + "\"" + "\"" + "\"" + "\n" + "END" + "\n";
            // As with override-all, the stored filename has no ".day" suffix.
            struct_returnCommand.btn_filename = filename;

            return struct_returnCommand;
        }

        /// <summary>
        /// Helper to get a standard accessory scheduler cancel override button command.
        /// </summary>
        /// <returns>AccessoryCommand_Properties_Struct.</returns>
        public RepoConfig.AccessoryCommand_Properties_Struct Helper_GetCommand_SchedulerCancelOverride()
        {
            // Get default accessory command
            RepoConfig.AccessoryCommand_Properties_Struct struct_returnCommand = Helper_CreateDefaultAccessoryCommandProperties();

            // Fill in details
            struct_returnCommand.btn_command_name = "Scheduler Override";
            // Unlike the other two override buttons, this sets no status scripts and only sends
            // override remove, while sharing their name "Scheduler Override".
            struct_returnCommand.btn_command_execute = "SEND_CMD " + "\"" + "set device scheduler override remove true" + "\"" + "\n";

            return struct_returnCommand;
        }
    }
}
