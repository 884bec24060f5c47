/*
 * Pushes the active repository's settings to the connected device as an ordered series of "set"
 * commands, and formats such a command as a bulleted log line. SaveActiveRepo sends, in order, the
 * device name, the preset names, the security settings, a re-login, then the input and output
 * settings. Each command goes through MainWindow.MainWindow_SendCommand_ProcessSet, and the first
 * rejected command ends the save with false, so the settings after it are never sent. Within a
 * section one CommandHandler is reused and only the changing fields are reassigned, so fields set
 * earlier carry over to later commands.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;

namespace RallaRex.Repository
{
    public static partial class RepoManagement
    {
        /// <summary>
        /// Reads Application.Current.MainWindow again on each access and casts it, so every send
        /// and every read of ActiveRepo goes to whichever window is current at that moment. A main
        /// window of another type makes the cast throw InvalidCastException.
        /// </summary>
        private static MainWindow MainWindow => (MainWindow)System.Windows.Application.Current.MainWindow;

        /// <summary>
        /// Loads the currently active repository by sending commands to the ZoneMix device to apply the settings.
        /// </summary>
        /// <returns>True if every command was accepted by the device, otherwise false.</returns>
        public static bool SaveActiveRepo()
        {
            // Config
            RepoConfig.CommandHandler cmdHandler = new RepoConfig.CommandHandler();

            // The device name is sent first. A rejected send returns before any preset or security
            // command is built.
            cmdHandler.operation = "set";
            cmdHandler.section = "device";
            cmdHandler.group = "config";
            cmdHandler.param = "name";
            cmdHandler.value = MainWindow.ActiveRepo.device_config.name.ToString();
            if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                return false;

            // Preset
            cmdHandler = new RepoConfig.CommandHandler();
            cmdHandler.operation = "set";
            cmdHandler.section = "device";
            cmdHandler.group = "preset";

            // Preset slots are numbered from 1 on the device but indexed from 0 in the array. With
            // numpreset = 3, this sends name1, name2 and name3 from name[0], name[1] and name[2].
            // The array must hold at least numpreset entries, or the indexing throws.
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numpreset; i++)
            {
                cmdHandler.param = "name" + i;
                cmdHandler.value = MainWindow.ActiveRepo.device_preset.name[i-1];
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }

            // Security
            cmdHandler = new RepoConfig.CommandHandler();
            cmdHandler.operation = "set";
            cmdHandler.section = "device";
            cmdHandler.group = "security";

            cmdHandler.param = "user1";
            cmdHandler.sub = "name";
            // Entry user[0] is sent as device user "user1". Its name, password and an admin flag
            // each go as a separate command that differs only in sub.
            cmdHandler.value = MainWindow.ActiveRepo.device_security.user[0].name;
            if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                return false;

            cmdHandler.param = "user1";
            cmdHandler.sub = "password";
            cmdHandler.value = MainWindow.ActiveRepo.device_security.user[0].password;
            if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                return false;

            cmdHandler.param = "user1";
            cmdHandler.sub = "admin";
            // The admin flag is the constant "true" rather than a value read from the repository.
            cmdHandler.value = "true";
            if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                return false;

            cmdHandler.param = "enable";
            // Clears the sub left over from the user commands. Without this, the enable command
            // would still carry "admin" as its sub.
            cmdHandler.sub = null;
            // The value is lower-cased, so a boolean rendered as "True" goes out as "true".
            cmdHandler.value = MainWindow.ActiveRepo.device_security.enable.ToString().ToLower();
            if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                return false;

            // Reconnect
            if (MainWindow.ReLoginToDevice() == false)
                return false;

            // Active Inputs
            cmdHandler = new RepoConfig.CommandHandler();
            cmdHandler.operation = "set";
            cmdHandler.section = "active";
            // This "in1" is only a starting value, since the loop sets group on every pass before
            // sending.
            cmdHandler.group = "in1";
            cmdHandler.param = "name";

            // Active Inputs
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numinput; i++)
            {
                // Value and group are both reassigned before each send, so their order inside the
                // loop does not matter. Input i reads input_in[i - 1], so input_in needs at least
                // numinput entries.
                cmdHandler.value = MainWindow.ActiveRepo.input_in[i - 1].name.ToString();
                cmdHandler.group = "in" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            cmdHandler = new RepoConfig.CommandHandler();
            cmdHandler.operation = "set";
            cmdHandler.section = "active";
            // This builds the group "in10". Index 9 below is the tenth entry, which matches that
            // group. Mode and freq go only to this input, whatever numinput is.
            cmdHandler.group = "in" + 10.ToString();
            cmdHandler.param = "mode";
            // The mode text is lower-cased before sending. Freq on the next command is sent as
            // plain ToString text.
            cmdHandler.value = MainWindow.ActiveRepo.input_in[9].mode.ToString().ToLower();
            if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                return false;

            // A fresh handler per command keeps the mode command's param from carrying over into
            // the freq command.
            cmdHandler = new RepoConfig.CommandHandler();
            cmdHandler.operation = "set";
            cmdHandler.section = "active";
            cmdHandler.group = "in" + 10.ToString();
            cmdHandler.param = "freq";
            cmdHandler.value = MainWindow.ActiveRepo.input_in[9].freq.ToString();
            if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                return false;

            // Outputs
            cmdHandler = new RepoConfig.CommandHandler();
            cmdHandler.operation = "set";
            cmdHandler.section = "active";
            cmdHandler.group = "out1";

            // Names
            cmdHandler.param = "name";
            // Outputs are sent one field at a time across all outputs, not one output at a time.
            // With numoutput = 2, the order is name out1, name out2, mute out1, mute out2, vol
            // out1, vol out2, and then the filter fields.
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].name.ToString();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Mute
            cmdHandler.param = "mute";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                // Mute, like the filter fields below, is lower-cased. Vol and the compressor
                // numbers are sent as plain ToString text.
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].mute.ToString().ToLower();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Vol
            cmdHandler.param = "vol";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].vol.ToString();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }

            // Filter - Enable
            cmdHandler.param = "filter1";
            // Filter entry filter[0] is addressed on the device as "filter1". The param stays
            // "filter1" through the seven filter blocks, and only sub changes from block to block.
            cmdHandler.sub = "enable";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].filter[0].enable.ToString().ToLower();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Filter - Type
            cmdHandler.param = "filter1";
            cmdHandler.sub = "type";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].filter[0].type.ToString().ToLower();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Filter - Freq
            cmdHandler.param = "filter1";
            cmdHandler.sub = "freq";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                // Freq, gain and q are also lower-cased. For numeric values this changes nothing
                // unless their text form contains letters.
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].filter[0].freq.ToString().ToLower();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Filter - Gain
            cmdHandler.param = "filter1";
            cmdHandler.sub = "gain";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].filter[0].gain.ToString().ToLower();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Filter - q
            cmdHandler.param = "filter1";
            cmdHandler.sub = "q";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].filter[0].q.ToString().ToLower();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Filter - family
            cmdHandler.param = "filter1";
            cmdHandler.sub = "family";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].filter[0].family.ToString().ToLower();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Filter - slope
            cmdHandler.param = "filter1";
            cmdHandler.sub = "slope";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].filter[0].slope.ToString().ToLower();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }

            // Compressor - Enable
            cmdHandler.param = "compressor";
            // Switching param to "compressor" and setting sub in each block replaces the filter
            // fields completely. Group is overwritten inside each loop, so no earlier group
            // carries over.
            cmdHandler.sub = "enable";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].compressor.enable.ToString().ToLower();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Compressor - threshold
            cmdHandler.param = "compressor";
            cmdHandler.sub = "threshold";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                // Threshold and the compressor values after it are sent without ToLower, exactly
                // as ToString renders them.
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].compressor.threshold.ToString();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Compressor - makeup
            cmdHandler.param = "compressor";
            cmdHandler.sub = "makeup";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].compressor.makeup.ToString();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Compressor - ratio
            cmdHandler.param = "compressor";
            cmdHandler.sub = "ratio";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].compressor.ratio.ToString();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Compressor - knee
            cmdHandler.param = "compressor";
            cmdHandler.sub = "knee";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].compressor.knee.ToString();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Compressor - attack
            cmdHandler.param = "compressor";
            cmdHandler.sub = "attack";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].compressor.attack.ToString();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Compressor - hold
            cmdHandler.param = "compressor";
            cmdHandler.sub = "hold";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].compressor.hold.ToString();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // Compressor - release
            cmdHandler.param = "compressor";
            cmdHandler.sub = "release";
            for (int i = 1; i <= MainWindow.ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.value = MainWindow.ActiveRepo.output_out[i - 1].compressor.release.ToString();
                cmdHandler.group = "out" + i;
                if (MainWindow.MainWindow_SendCommand_ProcessSet(cmdHandler) == false)
                    return false;
            }
            // True is reached only after every command in every section, and the re-login, has
            // succeeded.
            return true;
        }

        /// <summary>
        /// Creates a log entry from a command handler to display for the user.
        /// </summary>
        /// <param name="cmdHandler">The command handler to create a log entry from.</param>
        /// <returns>A log entry from a command handler to display for the user</returns>
        private static string Helper_ConstructCommandFromCommandHandler(ref RepoConfig.CommandHandler cmdHandler)
        {
            // Operation, section, group and param are always joined with single spaces, even when
            // one of them is empty. Sub, ssub and value are appended only when they are neither
            // null nor empty.
            string command = cmdHandler.operation + " " + cmdHandler.section + " " + cmdHandler.group + " " + cmdHandler.param;
            if (cmdHandler.sub != "" && cmdHandler.sub != null)
                command += " " + cmdHandler.sub;
            if (cmdHandler.ssub != "" && cmdHandler.ssub != null)
                command += " " + cmdHandler.ssub;
            if (cmdHandler.value != "" && cmdHandler.value != null)
                command += " " + cmdHandler.value;

            // Each entry becomes one bulleted line ending in CRLF, so successive entries can be
            // concatenated into a multi-line log. For example, set/active/out2/mute with sub null
            // and value "true" gives "• set active out2 mute true" followed by CRLF.
            command = "• " + command + "\r\n";

            return command;
        }
    }
}
