/*
 * Rebuilds the mapper arrays of one preset, which score each input, each output and each
 * output-by-input mix cell as 0, 1 or 2, and then totals those scores. It also requests the device
 * serial number and holds firmware-version feature checks. All state lives on the application's
 * MainWindow: the preset is read and written in PresetRepo, channel counts come from
 * ActiveRepo.device_config, and commands go through its send method. In the mapper method the
 * per-slot arrays must be filled before the count sums, which only read them. Each feature check
 * builds a dotted version from RepoGet_device_version_app and compares it with a fixed threshold
 * through Helper_IsVersionAHigherThanVersionB.
 */
using System;
using System.Windows;
using RallaRex.Helpers;

namespace RallaRex.Repository
{
    public static partial class RepoManagement
    {
        /// <summary>
        /// Writes mapper.input_in, output_in, output_out and mixoutXin of PresetRepo[presetIndex],
        /// then sets input_in_count, output_in_count, output_out_count and mix_count as plain sums
        /// of those arrays. When ZONEMIXMODEL casts to 0, it fills a fixed 18-input, 8-output
        /// layout and returns early. Otherwise it clears all four arrays and fills only the first
        /// numinput and numoutput slots. Nothing here checks that presetIndex is a valid PresetRepo
        /// index.
        /// </summary>
        public static void UpdatePresetXRepositoryMapper(int presetIndex)
        {
            // i walks inputs and j walks outputs, and every loop below reuses them. Each loop
            // resets its own counter.
            int i, j;

            // mapper changes for aura
            if ((int)((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == 0)
            {
                // The loop runs a fixed 18 times, regardless of device_config.numinput, so all 18
                // slots get a value. Input 0's stereolink flag settles inputs 0 and 1 together:
                // linked gives 2 and 0, unlinked gives 1 and 1, so the pair sums to 2 either way.
                // Example total: 2 for the pair, plus 4×2 for inputs 2-5, plus 8×1 for inputs
                // 6-13, plus 0 for inputs 14-17, gives input_in_count 18 whatever the flag.
                for (i = 0; i < 18; i++)
                {
                    // input 2 & 3, 0 -> none 1 -> normal 2 -> stereo
                    if (i == 0)
                    {
                        if (((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].input_in[i].stereolink)
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 2;
                        else
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 1;
                    }
                    else if (i == 1)
                    {
                        // Index 1 reads input_in[0], not its own entry, so input 1 is scored as
                        // the partner of input 0: 0 when linked into it, 1 otherwise.
                        if (((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].input_in[0].stereolink)
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 0;
                        else
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 1;
                    }
                    else if (i == 2 || i == 3 || i == 4 || i == 5)
                    {
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 2;
                    }
                    else if (i == 6 || i == 7 || i == 8 || i == 9)
                    {
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 1;
                    }
                    else if (i == 10 || i == 11 || i == 12 || i == 13)
                    {
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 1;
                    }
                    else if (i == 14 || i == 15 || i == 16 || i == 17)
                    {
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 0;
                    }
                }


                // output 2 & 3, 0 -> non 1 -> normal 2 -> stereo
                for (j = 0; j < 8; j++)
                {
                    // Slots below numoutput get 2 and the rest get 0. With numoutput 4, output_in
                    // is 2,2,2,2,0,0,0,0 and output_in_count becomes 8.
                    if (j < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput)
                    {
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in[j] = 2;
                    }
                    else
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in[j] = 0;
                }

                // outpout 1 & 2 w.r.t speakers, 0 -> none 1-> normal 2 -> stereo
                for (j = 0; j < 8; j++)
                {
                    // Only outputs the device has are scored by mode; higher slots get 0. The
                    // comparison is string equality, so any mode other than exactly "s" or "c"
                    // scores 1. Example with numoutput 4 and modes "s", "c" and two others:
                    // 2,2,1,1,0,0,0,0 gives output_out_count 6.
                    if (j < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput)
                    {
                        // Both the "s" test and the "c" test read the preset's output.
                        if ((((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[j].mode == "s") || ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].output_out[j].mode == "c")
                        {
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out[j] = 2;
                        }
                        else
                        {
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out[j] = 1;
                        }
                    }
                    else
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out[j] = 0;
                }

                // matrix mixes, 0 -> none X -> stereo 1 -> mono 
                for (j = 0; j < 8; j++)
                {
                    for (i = 0; i < 18; i++)
                    {
                        // A cell is scored only when both output j and input i exist on the
                        // device. Every other cell is set to 0, so outputs at or beyond numoutput
                        // end with mix_count 0.
                        if ((j < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput) && (i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput))
                        {
                            // For inputs 0 to 13 inside the device range, cells follow the same
                            // per-input pattern as mapper.input_in above.
                            if (i == 0)
                            {
                                if (((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].input_in[i].stereolink)
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 2;
                                else
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 1;
                            }
                            else if (i == 1)
                            {
                                // As in the input loop, cell i 1 reads input_in[0].stereolink, so
                                // it drops to 0 when input 0 is linked.
                                if (((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].input_in[0].stereolink)
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 0;
                                else
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 1;
                            }
                            else if (i == 2 || i == 3 || i == 4 || i == 5)
                            {
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 2;
                            }
                            else if (i == 6 || i == 7 || i == 8 || i == 9)
                            {
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 1;
                            }
                            else if (i == 10 || i == 11 || i == 12 || i == 13)
                            {
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 1;
                            }
                        }
                        else
                        {
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 0;
                        }
                    }
                }

                // update mapper count variables
                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in_count = 0;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in_count = 0;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out_count = 0;


                // The counts are plain sums of the 0/1/2 scores: a stereo slot adds 2 and an
                // absent one adds nothing. They were zeroed just above, so repeated calls do not
                // accumulate.
                for (i = 0; i < 18; i++)
                {
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in_count += ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i];
                }

                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in_count = 0;
                // All 8 slots are summed, but only the first numoutput can be nonzero.
                for (j = 0; j < 8; j++)
                {
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in_count += ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in[j];
                }

                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out_count = 0;
                for (j = 0; j < 8; j++)
                {
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out_count += ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out[j];
                }

                // Each mix_count[j] is the row sum of mixoutXin over all 18 inputs, reset first so
                // each call starts from 0. Example with numinput 4 and input 0 unlinked: row
                // scores 1,1,2,2 and zeros give mix_count[0] = 6 for any output below numoutput.
                for (j = 0; j < 8; j++)
                {
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mix_count[j] = 0;
                    for (i = 0; i < 18; i++) // was only 13 for Aura, but new mixes are possible for Elektra
                    {
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mix_count[j] += ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i];
                    }
                }

                // The early return keeps the device-count path below from clearing and overwriting
                // the fixed layout just built.
                return;
            }

            // Array.Clear first resets every slot to 0. Slots beyond numinput or numoutput
            // therefore hold 0 rather than values left by an earlier call or by the fixed layout.
            Array.Clear(((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in, 0, ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in.Length);
            Array.Clear(((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in, 0, ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in.Length);
            Array.Clear(((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out, 0, ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out.Length);
            // For the two-dimensional mixoutXin, Length is the total cell count, so this clears
            // the whole matrix rather than one row.
            Array.Clear(((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin, 0, ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin.Length);

            // input 2 & 3, 0 -> none 1 -> normal 2 -> stereo
            for (i = 0; i < (int)((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
            {
                // These loops index up to numinput and numoutput, so those counts must not exceed
                // the array lengths, or the writes throw IndexOutOfRangeException. Every input
                // scores 1 except the first pair: input 0 gets 2 when its own stereolink is set.
                // Input 1 gets 0 when its own stereolink is set, because here it reads
                // input_in[1], not input_in[0] as the fixed layout does. Example: numinput 4 with
                // only input 0 linked gives 2,1,1,1 and input_in_count 5.
                if (i == 0)
                {
                    if (((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].input_in[i].stereolink)
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 2;
                    else
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 1;
                }
                else if (i == 1)
                {
                    if (((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].input_in[i].stereolink)
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 0;
                    else
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 1;
                }
                else if (i == 2 || i == 3 || i == 4 || i == 5)
                {
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 1;
                }
                else if (i == 6 || i == 7 || i == 8 || i == 9)
                {
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 1;
                }
                else if (i == 10 || i == 11 || i == 12 || i == 13 || i == 14 || i == 15 || i == 16 || i == 17)
                {
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i] = 1;
                }
            }


            // output 2 & 3, 0 -> non 1 -> mono
            for (i = 0; i < (int)((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in[i] = 1;
            }

            // outpout 1 & 2 w.r.t speakers, 0 -> mono 1-> stereo
            for (i = 0; i < (int)((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out[i] = 1;
            }

            // matrix mixes, 0 -> none X -> stereo 1 -> mono 
            for (j = 0; j < (int)((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; j++)
            {
                // Only cells inside numoutput by numinput are written here. Cells outside were
                // cleared to 0 above, so the summing loops below add nothing for them.
                for (i = 0; i < (int)((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                {
                    // Mix cells copy the per-input scoring just above, with each input's own flag,
                    // so every row j below numoutput holds the same values as mapper.input_in.
                    if (i == 0)
                    {
                        if (((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].input_in[i].stereolink)
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 2;
                        else
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 1;
                    }
                    else if (i == 1)
                    {
                        if (((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].input_in[i].stereolink)
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 0;
                        else
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 1;
                    }
                    else if (i == 2 || i == 3 || i == 4 || i == 5)
                    {
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 1;
                    }
                    else if (i == 6 || i == 7 || i == 8 || i == 9)
                    {
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 1;
                    }
                    else if (i == 10 || i == 11 || i == 12 || i == 13 || i == 14 || i == 15 || i == 16 || i == 17)
                    {
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i] = 1;
                    }
                }
            }

            // update mapper count variables
            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in_count = 0;
            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in_count = 0;
            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out_count = 0;


            // These loops run over the full array lengths, not numinput or numoutput. Slots left
            // unset by the loops above were cleared to 0 and add nothing to the totals.
            for (i = 0; i < ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in.Length; i++)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in_count += ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in[i];
            }

            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in_count = 0;
            for (j = 0; j < ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in.Length; j++)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in_count += ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_in[j];
            }

            ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out_count = 0;
            for (j = 0; j < ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out.Length; j++)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out_count += ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out[j];
            }

            // Rows are summed for j up to output_out.Length and i up to input_in.Length, so
            // mix_count and both dimensions of mixoutXin must be at least that long. Example:
            // numoutput 2 and numinput 3 with no links give 3 for rows 0 and 1, and 0 for every
            // other row.
            for (j = 0; j < ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.output_out.Length; j++)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mix_count[j] = 0;
                for (i = 0; i < ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.input_in.Length; i++)
                {
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mix_count[j] += ((MainWindow)Application.Current.MainWindow).PresetRepo[presetIndex].mapper.mixoutXin[j, i];
                }
            }
        }

        /// <summary>
        /// Sends a single "get" for device/version/serial. Returns false only when
        /// MainWindow_SendCommand_ProcessGet reports failure, and true otherwise.
        /// </summary>
        public static bool GetDeviceSerialNumber()
        {
            RepoConfig.CommandHandler commandGet;

            // Starting from default leaves every CommandHandler field not set below at its default
            // value.
            commandGet = default(RepoConfig.CommandHandler);
            commandGet.operation = "get";
            commandGet.section = "device";
            commandGet.group = "version";
            commandGet.param = "serial";
            // The command carries RepoSet_device_version_serial as its valueHandler. This method
            // does not store the reply itself, so any stored serial depends on how ProcessGet uses
            // that handler.
            commandGet.valueHandler = RepoHandler_Set.RepoSet_device_version_serial;

            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(commandGet) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is the inverse of IsGPIOSupported and IsRTCSupported. It returns true whenever the
        /// helper result for the device version against "3.3.0" is anything but 1.
        /// </summary>
        public static bool ShallUseOldAlma()
        {
            // The version string is built from the first three elements of
            // RepoGet_device_version_app as "a.b.c", with one call per element; elements 3, 4 and
            // 0 give "3.4.0". If the helper returns 0 for equal versions, as the IsDLSSupported
            // summary states, then version 3.3.0 itself makes this method return true.
            if (Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB(
                        RepoHandler_Get.RepoGet_device_version_app()[0] +
                        "." +
                        RepoHandler_Get.RepoGet_device_version_app()[1] +
                        "." +
                        RepoHandler_Get.RepoGet_device_version_app()[2],
                        "3.3.0") == 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is the same test as IsRTCSupported and the negation of ShallUseOldAlma, so for the
        /// same stored version the three always agree. Only a helper result of 1 enables the
        /// feature, so a result of 0 for an equal version leaves it off.
        /// </summary>
        public static bool IsGPIOSupported()
        {
            if (Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB(
                       RepoHandler_Get.RepoGet_device_version_app()[0] +
                       "." +
                       RepoHandler_Get.RepoGet_device_version_app()[1] +
                       "." +
                       RepoHandler_Get.RepoGet_device_version_app()[2],
                       "3.3.0") == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same threshold and same `== 1` test as IsGPIOSupported, so the two features switch on
        /// together.
        /// </summary>
        public static bool IsRTCSupported()
        {
            if (Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB(
                       RepoHandler_Get.RepoGet_device_version_app()[0] +
                       "." +
                       RepoHandler_Get.RepoGet_device_version_app()[1] +
                       "." +
                       RepoHandler_Get.RepoGet_device_version_app()[2],
                       "3.3.0") == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the helper returns 0 or 1 for the device version compared with
        /// "5.1.0", so 5.1.0 itself counts as supported.
        /// </summary>
        public static bool IsDLSSupported()
        {
            // `is 0 or 1` is used instead of `== 1`, which is what lets the equal version pass;
            // any other helper result returns false. Example: stored version 5.1.0 against "5.1.0"
            // gives 0 and so true.
            if (Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB(
                       RepoHandler_Get.RepoGet_device_version_app()[0] +
                       "." +
                       RepoHandler_Get.RepoGet_device_version_app()[1] +
                       "." +
                       RepoHandler_Get.RepoGet_device_version_app()[2],
                       "5.1.0") is 0 or 1) // v5.1 is the minimum required FW version to support DLS
            {
                return true;
            }
            return false;
        }

        public static bool IsTZRegionSupported()
        {
            // The threshold is 6.5.0 with the `== 1` test, so only a version the helper ranks
            // above 6.5.0 enables the feature. 6.5.0 itself does not enable it, if equal versions
            // yield 0.
            if (Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB(
                       RepoHandler_Get.RepoGet_device_version_app()[0] +
                       "." +
                       RepoHandler_Get.RepoGet_device_version_app()[1] +
                       "." +
                       RepoHandler_Get.RepoGet_device_version_app()[2],
                       "6.5.0") == 1)
            {
                return true;
            }
            return false;
        }

        public static bool IsDeviceLogSupported()
        {
            // The threshold is 7.2.0 with the `== 1` test. A stored version of 7.2.1 enables the
            // device log if the helper ranks it higher, while 7.2.0 itself does not, if equal
            // versions yield 0.
            if (Helper_VersionHandler.Helper_IsVersionAHigherThanVersionB(
                       RepoHandler_Get.RepoGet_device_version_app()[0] +
                       "." +
                       RepoHandler_Get.RepoGet_device_version_app()[1] +
                       "." +
                       RepoHandler_Get.RepoGet_device_version_app()[2],
                       "7.2.0") == 1)
            {
                return true;
            }
            return false;
        }
    }
}
