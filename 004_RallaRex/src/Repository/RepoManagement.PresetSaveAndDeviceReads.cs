/*
 * Pushes one stored preset to a connected device and reads device settings back, by building
 * addressed "set" and "get" commands and handing them one at a time to the main window's send
 * methods. SavePresetRepo takes its values from the window's PresetRepo entry for the chosen slot.
 * Its loops run over the input and output counts held in ActiveRepo.device_config. Each Get method
 * requests a fixed list of device parameters, pairing every request with a RepoSet handler from
 * RepoHandler_Set. Every method that sends stops at the first send reporting failure and returns
 * false, so a later command in a sequence goes out only after all earlier ones succeeded.
 */
using System.Windows;
using static RallaRex.MainWindow;
using static RallaRex.Repository.RepoConfig.CommandHandler;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Repository {
    // RepoManagement class - contains all the send functions
    public static partial class RepoManagement {
        /// <summary>
        /// Save preset function
        /// Commmand Structure: Name: "name"
        /// X: current preset index
        /// Y: current device input index
        /// Save the current repo names of the device inputs, and the mode and frequency of input 10
        /// Save the current repo names, mute, volume, filter 1 and compressor settings across all the device outputs
        /// </summary>
        public static bool SavePresetRepo(int presetIndex) {     
            // Device Platfrom Inputs
            CommandHandler newCommand = new CommandHandler();
            // Each command addresses one value by operation, section, group, param and an optional
            // sub. The set path in the main window decides what is actually transmitted from these
            // fields.
            newCommand.operation = "set";
            // presetIndex is zero-based but the section name is one-based, so presetIndex 0 writes
            // into "preset1" and presetIndex 3 into "preset4". The same index also selects the
            // PresetRepo entry the values are read from.
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "in1";
            newCommand.param = "name";

           // The counter is one-based to match the group names, while the array index is i - 1.
           // With numinput 4 this sends groups in1 to in4 from input_in[0] to input_in[3]. The
           // window cast and numinput are re-read on every test of the loop condition, and the
           // cast throws if the main window is not a MainWindow. input_in must hold at least
           // numinput entries or the index throws.
           for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++) {
                // One CommandHandler object is reused for all inputs, so only value and group
                // change between sends while section and param stay as set above.
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].input_in[i - 1].name.ToString();
                newCommand.group = "in" + (i);

                // A failed set ends the whole save at once. Nothing in this method undoes sets
                // already sent for earlier inputs, so the device can hold a partly written preset
                // when this returns false.
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            //Input 10
            newCommand = new CommandHandler();
            // Input 10 is written outside the input loop and is sent whatever numinput is, so
            // input_in needs at least ten entries for index 9 to exist. Mode and freq are written
            // only for this input.
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "in" + 10;
            newCommand.param = "mode";
            // The mode text is lowercased before sending, the same treatment given to the boolean
            // values later in this method.
            newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].input_in[9].mode.ToString().ToLower();

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                return false;
            }

            // A fresh CommandHandler per parameter means no field from the previous command
            // carries over; only the fields assigned below are filled.
            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "in" + 10;
            newCommand.param = "freq";
            // freq is sent as its plain ToString text with no lowercasing, unlike mode just above.
            newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].input_in[9].freq.ToString();
    
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                return false;
            }


            // -------------------------------------------------------------------------------------

            // Device Platfrom Outputs
            newCommand = new CommandHandler();
            // Outputs are written one parameter at a time across all outputs, not one output at a
            // time. With numoutput 2 the order is out1 name, out2 name, out1 mute, out2 mute, out1
            // vol, and so on, so a failure partway leaves some parameters written for every output
            // and others for none.
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "name";

            // Same one-based counter as the input loop: group "out" + i reads output_out[i - 1].
            // If numoutput is 0, every output loop is skipped and the method returns true after
            // the input sends.
            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].name.ToString();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            // Mute gets its own command object and loop, so it is sent to every output only after
            // all output names succeeded.
            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "mute";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // ToLower lowercases whatever text mute produces, so a bool true becomes "true"
                // rather than "True".
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].mute.ToString().ToLower();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            // Volume follows the same per-output loop. Its value is sent as plain ToString text
            // without lowercasing.
            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "vol";
            
            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].vol.ToString();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            //  Filter
            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "filter1";
            // sub is assigned once before the loop and stays fixed, so each iteration sends to
            // group out<i>, param filter1, sub enable.
            newCommand.sub = "enable";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // Lowercased like mute, so a boolean enable goes out as "true" or "false".
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].filter[0].enable.ToString().ToLower();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            // The following filter blocks repeat the same pattern with a different sub: type,
            // freq, gain, q, family and slope. Each is sent to every output before the next field
            // starts.
            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "filter1";
            newCommand.sub = "type";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // The type text is lowercased, so whatever ToString yields for the stored type is
                // sent in lowercase.
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].filter[0].type.ToString().ToLower();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            // Filter frequency, like the other filter fields, comes from filter[0] of each output.
            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "filter1";
            newCommand.sub = "freq";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // The numeric filter fields are also lowercased. This leaves digits unchanged but
                // affects any letters in the text; for example, a double whose ToString is "1E-05"
                // is sent as "1e-05".
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].filter[0].freq.ToString().ToLower();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "filter1";
            newCommand.sub = "gain";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // Gain follows the same lowercased ToString conversion as freq.
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].filter[0].gain.ToString().ToLower();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "filter1";
            newCommand.sub = "q";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // q is converted the same way, one command per output.
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].filter[0].q.ToString().ToLower();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "filter1";
            newCommand.sub = "family";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // family is lowercased like type before being sent to each output.
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].filter[0].family.ToString().ToLower();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "filter1";
            newCommand.sub = "slope";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // slope is the last filter field written; after it the compressor blocks start.
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].filter[0].slope.ToString().ToLower();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            // Compressor
            newCommand = new CommandHandler();
            // The compressor is read as a single object per output, not an array like filter. Its
            // fields go out one block each as param "compressor" with the field in sub, in the
            // order enable, threshold, makeup, ratio, knee, attack, hold, release.
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "compressor";
            newCommand.sub = "enable";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // Only the compressor enable is lowercased; the numeric compressor fields below
                // are sent as their plain ToString text.
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].compressor.enable.ToString().ToLower();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "compressor";
            newCommand.sub = "threshold";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // threshold and the remaining compressor fields each take a full pass over all
                // outputs before the next field is sent.
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].compressor.threshold.ToString();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "compressor";
            newCommand.sub = "makeup";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].compressor.makeup.ToString();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "compressor";
            newCommand.sub = "ratio";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // ratio is sent unchanged from its ToString text for each output.
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].compressor.ratio.ToString();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "compressor";
            newCommand.sub = "knee";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].compressor.knee.ToString();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "compressor";
            newCommand.sub = "attack";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].compressor.attack.ToString();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "compressor";
            newCommand.sub = "hold";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].compressor.hold.ToString();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            newCommand = new CommandHandler();
            newCommand.operation = "set";
            newCommand.section = "preset" + (presetIndex + 1);
            newCommand.group = "out1";
            newCommand.param = "compressor";
            newCommand.sub = "release";

            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++) {
                // release is the final field. Its pass completes the output writes only when every
                // earlier block has succeeded.
                newCommand.value = ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[i - 1].compressor.release.ToString();
                newCommand.group = "out" + (i);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(newCommand)) {
                    return false;
                }
            }

            // Reached only after every set has succeeded. The number of sends is numinput + 2 + 18
            // × numoutput: three per output for name, mute and vol, seven for filter1, and eight
            // for the compressor. So numinput 4 and numoutput 4 give 4 + 2 + 72 = 78 commands.
            return true;
        }



        /// <summary>
        /// Get All the Device Version Repo Functions
        /// Commmand Structure: Get device version handshake
        /// </summary>
        public static bool GetDeviceVersionRepo() {

            // serial
            CommandHandler newCommand = new CommandHandler();
            // Each get carries a ValueHandler delegate naming the RepoSet method for that
            // parameter. The command and its handler are passed together to
            // MainWindow_SendCommand_ProcessGet, so when editing these blocks the param and its
            // handler must stay matched.
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "version";
            newCommand.param = "serial";
            // The handler is built from a method group, so the RepoSet method's signature must
            // match the ValueHandler delegate type.
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_version_serial);

            // The version fields are requested in a fixed order: serial, app, boot, dsp, mac,
            // json, model, pcbrev. A failure at any one of them skips all the later ones.
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // app
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "version";
            newCommand.param = "app";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_version_app);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // boot
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "version";
            newCommand.param = "boot";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_version_boot);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // dsp
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "version";
            newCommand.param = "dsp";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_version_dsp);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // mac
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "version";
            newCommand.param = "mac";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_version_mac);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // json
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "version";
            newCommand.param = "json";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_version_json);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // model
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "version";
            newCommand.param = "model";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_version_model);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // pcbrev
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "version";
            newCommand.param = "pcbrev";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_version_pcbrev);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }
            // true means all eight version gets reported success.
            return true;
        }
      
       
        /// <summary>
        /// Get All the Device Config Repo Functions
        /// Commmand Structure: Get device config
        /// </summary>
        public static bool GetDeviceConfigRepo() {
            CommandHandler newCommand = new CommandHandler();

            // device config
            newCommand = new CommandHandler();
            // Config values are read one parameter at a time under device/config. numinput and
            // numoutput have the same names as the ActiveRepo.device_config fields that bound the
            // loops in SavePresetRepo and GetDeviceZoneXPresetRepo.
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "config";
            newCommand.param = "name";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_config_name);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "config";
            newCommand.param = "numinput";
            // Input count request; a failure here also skips every config read after it.
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_config_numinput);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "config";
            newCommand.param = "numoutput";
            // Output count request, paired with its own RepoSet handler like the others.
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_config_numoutput);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "config";
            newCommand.param = "numfilterout";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_config_numfilterout);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "config";
            newCommand.param = "numpreset";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_config_numpreset);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "config";
            newCommand.param = "numuser";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_config_numuser);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "config";
            newCommand.param = "numntpaddr";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_config_numntpaddr);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }
            // The GPI and GPO counts are requested only when IsGPIOSupported returns true.
            // Otherwise the method skips both and returns true after the seven unconditional
            // reads.
            if (IsGPIOSupported()) {
                newCommand = new CommandHandler();
                newCommand.operation = "get";
                newCommand.section = "device";
                newCommand.group = "config";
                newCommand.param = "numgpi";
                newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_config_numgpi);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                    return false;
                }

                newCommand = new CommandHandler();
                newCommand.operation = "get";
                newCommand.section = "device";
                newCommand.group = "config";
                newCommand.param = "numgpo";
                newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_config_numgpo);

                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                    return false;
                }
            }
            // With GPIO support this is reached after nine successful gets; without it, after
            // seven.
            return true;
        }


        /// <summary>
        /// Get All the Device Mode Repo Functions
        /// </summary>
        public static bool GetDeviceModeRepo() {
            return true;
        }

        /// <summary>
        /// Requests one value, the busy flag addressed as device, task, wallpanel, busy, and
        /// returns whether that single get succeeded.
        /// </summary>
        public static bool GetDeviceTaskStatus() {
            CommandHandler newCommand = new CommandHandler();

            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "task";
            newCommand.param = "wallpanel";
            // sub adds a fourth level to the address, below group task and param wallpanel.
            newCommand.sub = "busy";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_task_wallpanel_busy);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get All the Device Preset Repo Functions
        /// Commmand Structure: Get device preset
        /// </summary>
        public static bool GetDevicePresetRepo() {

            CommandHandler newCommand = new CommandHandler();

            // device preset
            // name
            newCommand = new CommandHandler();
            // Only the preset name is read here, as a single get under device/preset.
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "preset";
            newCommand.param = "name";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_preset_name);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get All the Device Security Repo Functions
        /// Commmand Structure: Get device security
        /// </summary>
        public static bool GetDeviceSecurityRepo() {

            CommandHandler newCommand = new CommandHandler();

            // device security
            // enable
            newCommand = new CommandHandler();
            // Security is read as enable first, then user1's name and password as sub-fields of
            // param user1. Only user1 is requested by this method.
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "security";
            newCommand.param = "enable";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_security_enable);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // user1 name
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "security";
            newCommand.param = "user1";
            newCommand.sub = "name";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_security_user1_name);

            // A failure on the user name skips the password get that follows.
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // user1 password
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "security";
            newCommand.param = "user1";
            newCommand.sub = "password";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_security_user1_password);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get All the Device Frontpanel Repo Functions
        /// Commmand Structure: Get device frontpanel
        /// </summary>
        public static bool GetDeviceFrontpanelRepo() {

            CommandHandler newCommand = new CommandHandler();

            // device frontpanel - display - contrast
            newCommand = new CommandHandler();
            // Front panel reads use two params. display takes the contrast and brightness subs.
            // enable takes the inputvol, outputvol, recallpresets, audiosettings, systemsettings
            // and display subs. "display" appears both as a param and as a sub, so each value is
            // identified by the pair of param and sub.
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "frontpanel";
            newCommand.param = "display";
            newCommand.sub = "contrast";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_frontpanel_display_contrast);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // brightness
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "frontpanel";
            newCommand.param = "display";
            newCommand.sub = "brightness";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_frontpanel_display_brightness);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // device frontpanel - enable - inputvol
            newCommand = new CommandHandler();
            // The enable group of subs starts here; each is its own get with its own handler, in
            // the order listed.
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "frontpanel";
            newCommand.param = "enable";
            newCommand.sub = "inputvol";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_frontpanel_enable_inputvol);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // outputvol
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "frontpanel";
            newCommand.param = "enable";
            newCommand.sub = "outputvol";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_frontpanel_enable_outputvol);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }


            // recallpresets
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "frontpanel";
            newCommand.param = "enable";
            newCommand.sub = "recallpresets";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_frontpanel_enable_recallpresets);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // audiosettings
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "frontpanel";
            newCommand.param = "enable";
            newCommand.sub = "audiosettings";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_frontpanel_enable_audiosettings);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // systemsettings
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "frontpanel";
            newCommand.param = "enable";
            newCommand.sub = "systemsettings";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_frontpanel_enable_systemsettings);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // display
            newCommand = new CommandHandler();
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "frontpanel";
            newCommand.param = "enable";
            newCommand.sub = "display";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_frontpanel_enable_display);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            // true after all nine front panel gets succeed.
            return true;
        }

        /// <summary>
        /// Get All the Device Connection Repo Functions
        /// Commmand Structure: Get device connection
        /// </summary>
        public static bool GetDeviceConnectionRepo() {

            CommandHandler newCommand = new CommandHandler();

            // rs232 - baudrate
            newCommand = new CommandHandler();
            // Only the RS-232 baud rate is requested for the connection group.
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.group = "connection";
            newCommand.param = "rs232";
            newCommand.sub = "baudrate";
            newCommand.valueHandler = new ValueHandler(RepoHandler_Set.RepoSet_device_connection_rs232_baudrate);

            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                return false;
            }

            return true;
        }
      

        /// <summary>
        /// Get All the Device Zone[N] Preset Repo Functions
        /// Commmand Structure: Get device zone[N]preset
        /// </summary>
        public static bool GetDeviceZoneXPresetRepo() {


            CommandHandler newCommand = new CommandHandler();

            // device zoneNpreset
            // name
            newCommand = new CommandHandler();
            // Unlike the other get methods, one CommandHandler is reused across the loop and only
            // its group changes. Section and param stay "device" and "name" for every zone.
            newCommand.operation = "get";
            newCommand.section = "device";
            newCommand.param = "name";
            // The loop is zero-based: with numoutput 3 the groups are zone0preset, zone1preset and
            // zone2preset, unlike the one-based out1 to outN groups used when saving. With
            // numoutput 0 nothing is sent and the method returns true.
            for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++){
                newCommand.group = "zone" + i + "preset";

                // The first failed zone stops the loop, so later zones are not requested.
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(newCommand)) {
                    return false;
                }
            }
            return true;
        }
    }
}
