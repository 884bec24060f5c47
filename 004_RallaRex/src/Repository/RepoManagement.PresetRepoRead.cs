/*
 * Reads one preset back from the device by sending a fixed series of "get" requests, each
 * described by a new CommandHandler whose section names the preset, whose group, param and sub
 * name the field, and whose valueHandler is the matching RepoHandler_Set routine. Every request
 * goes through the main window's MainWindow_SendCommand_ProcessGet one at a time, and any request
 * that reports false is turned into a text entry in failedCommandList while the sequence carries
 * on. How many input, output and output filter requests are made comes from
 * ActiveRepo.device_config on the main window. ZONEMIX4 adds a stereolink request before the input
 * names and two delay requests at the end. Because cmdHandler is passed by ref, the caller's
 * variable ends up holding the last handler built.
 */
using System.Collections.Generic;
using System.Windows;
using static RallaRex.Repository.RepoConfig;
using static RallaRex.Repository.RepoHandler_Set;

namespace RallaRex.Repository
{

    public static partial class RepoManagement
    {



        /// <summary>
        /// Queries the device for every parameter of a preset and stores the received values in the repository.
        /// This method is blocking until all commands for the preset have been sent.
        /// </summary>
        /// <param name="presetIndex">Which preset to get</param>
        /// <param name="cmdHandler">Command handler to use</param>
        /// <param name="failedCommandList">List to store the failed commands in</param>
        /// <returns>Always true</returns>
        public static bool GetPresetRepo(int presetIndex, ref CommandHandler cmdHandler, ref List<string> failedCommandList)
        {
            // On ZONEMIX4 the stereolink request goes first because the input name loop below
            // reads ActiveRepo.input_in[0].stereolink to decide whether to skip in1. If this
            // request fails, that loop uses whatever stereolink value the repository already held.
            // The cast throws InvalidCastException if the application's main window is not a
            // MainWindow.
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
            {
                //preset x in stereolink
                cmdHandler = new CommandHandler();
                // Every request built in this method uses the "get" operation; none of them writes
                // to the device.
                cmdHandler.operation = "get";
                // presetIndex is zero-based and the section is one-based, so presetIndex 0 gives
                // "preset1" and presetIndex 2 gives "preset3"; no range check is made on
                // presetIndex.
                cmdHandler.section = "preset" + (presetIndex + 1);
                cmdHandler.group = "in";
                cmdHandler.param = "stereolink";
                // Each request carries the RepoHandler_Set routine for its own parameter, so a
                // handler has to be paired with the group and param it was written for.
                cmdHandler.valueHandler = RepoSet_presetX_in_stereolink;
                // A false result does not stop the method: the request is recorded and the next
                // one is still sent, so a partly read preset is possible.
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    // failedCommandList must not be null, otherwise Add throws
                    // NullReferenceException. The entry is built from the handler variable, which
                    // is the same variable the caller gets back through ref.
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }

            // Update the repository mapper for this preset
            UpdatePresetXRepositoryMapper(presetIndex);

            //preset x in y name
            cmdHandler = new CommandHandler();
            // A fresh handler is made for each parameter so fields from the request before it,
            // such as sub, do not carry over. UpdatePresetXRepositoryMapper has already run for
            // this preset before any name request is sent.
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1);
            // "in1" is only a starting value, and the loop rewrites it before the first send. If
            // numinput is 0 the loop body never runs and no input name is requested.
            cmdHandler.group = "in1";
            cmdHandler.param = "name";
            cmdHandler.valueHandler = RepoSet_presetX_inX_name;
            // The bound is read through the main window on every pass. With numinput 4, i runs
            // from 0 to 3.
            for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
            {
                // On ZONEMIX4, when input 0 is stereo-linked, the in2 name request is skipped. On
                // other models the stereolink flag is not read here.
                if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4 && i == 1 && ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[0].stereolink == true) continue;
                // Turns the zero-based i into a one-based group: i = 0 gives "in1" and i = 3 gives
                // "in4". When the skip above applies, i = 1 never gets here, so "in2" is not
                // requested.
                cmdHandler.group = "in" + (i + 1);
                // The same handler object is sent on every pass; only group changes between sends.
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    // The entry is built while group still holds this pass's value, so a failure
                    // on the third input records the request for "in3".
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }

            //preset x in pad enable
            cmdHandler = new CommandHandler();
            // Pad enable, and mode below it, are single requests for the whole "in" group rather
            // than one per input.
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "in";
            cmdHandler.param = "pad";
            // sub picks the attribute inside param; the new handler made for the next request
            // drops it again.
            cmdHandler.sub = "enable";
            cmdHandler.valueHandler = RepoSet_presetX_in_pad_enable;
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                // Failures here are recorded the same way as in the loops, and reading continues.
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x in mode
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "in";
            cmdHandler.param = "mode";
            cmdHandler.valueHandler = RepoSet_presetX_in_mode;
            // As with pad enable, mode is read once for group "in" and is not repeated per input.
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x in10freq
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            // The integer 10 is appended to "in", giving group "in10". This request is sent once
            // and does not depend on numinput.
            cmdHandler.group = "in" + 10;
            cmdHandler.param = "freq";
            // The handler follows the per-input naming, but only group "in10" is requested here.
            cmdHandler.valueHandler = RepoSet_presetX_inX_freq;
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                // A failure of the "in10" request is recorded like any other.
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            // Starts four loops of the same shape, for vol, volmin, volmax and mute. Each has its
            // own handler and rewrites group for each output.
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            // "mixout1in" is only a starting value, and the loop replaces it before the first
            // send.
            cmdHandler.group = "mixout1in";
            cmdHandler.param = "vol";
            cmdHandler.valueHandler = RepoSet_presetX_mixoutXin_vol;
            // i runs from 1 to numoutput inclusive, so numoutput 4 sends mixout1in, mixout2in,
            // mixout3in and mixout4in. With zero outputs nothing is sent.
            for (int i = 1; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput + 1; i++)
            {
                // The loop starts at 1, so i goes into the group unchanged, unlike the input loop,
                // which adds one.
                cmdHandler.group = "mixout" + i + "in";
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    // The failed entry reflects this pass's group, because the handler is shared
                    // across passes.
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }

            // volmin covers the same output range as vol and is read only after every vol request
            // has been sent.
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "mixout1in";
            cmdHandler.param = "volmin";
            // Pairs volmin with its own handler; reusing the vol handler would store the replies
            // under the wrong field.
            cmdHandler.valueHandler = RepoSet_presetX_mixoutXin_volmin;
            for (int i = 1; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput + 1; i++)
            {
                cmdHandler.group = "mixout" + i + "in";
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }

            // volmax follows the same pattern, so requests come grouped by parameter rather than
            // by output.
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "mixout1in";
            cmdHandler.param = "volmax";
            cmdHandler.valueHandler = RepoSet_presetX_mixoutXin_volmax;
            for (int i = 1; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput + 1; i++)
            {
                cmdHandler.group = "mixout" + i + "in";
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }

            // This mute belongs to the mixoutXin groups and is separate from the out mute request
            // further down.
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "mixout1in";
            cmdHandler.param = "mute";
            cmdHandler.valueHandler = RepoSet_presetX_mixoutXin_mute;
            // Same output range as the three loops above; numoutput 2 sends mixout1in and
            // mixout2in.
            for (int i = 1; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput + 1; i++)
            {
                cmdHandler.group = "mixout" + i + "in";
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }

            //preset x out name
            cmdHandler = new CommandHandler();
            // The output names are read after all mixout requests.
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out1";
            cmdHandler.param = "name";
            cmdHandler.valueHandler = RepoSet_presetX_outX_name;
            // Written with <= instead of < numoutput + 1, but the range is the same: numoutput 2
            // gives "out1" and "out2".
            for (int i = 1; i <= ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
            {
                // i.ToString() gives the same text as the plain concatenation used in the mixout
                // loops.
                cmdHandler.group = "out" + i.ToString();
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }
            //preset x out mode
            cmdHandler = new CommandHandler();
            // Mode, invert, mute, vol, volmin and volmax under group "out" have no number, so each
            // is one request, not a loop over outputs.
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "mode";
            cmdHandler.valueHandler = RepoSet_presetX_out_mode;
            // A failure here does not affect the invert request that follows.
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }
            // Preset x out invert
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "invert";
            // The handler is matched to invert; the new handler also leaves sub unset.
            cmdHandler.valueHandler = RepoSet_presetX_out_invert;
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }
            //preset x out mute
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "mute";
            cmdHandler.valueHandler = RepoSet_presetX_out_mute;
            // This out mute is separate from the per-mixout mute requests above.
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x out vol
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "vol";
            // The out-level vol, volmin and volmax are read after their per-mixout counterparts.
            cmdHandler.valueHandler = RepoSet_presetX_out_vol;
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x out volmin
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "volmin";
            cmdHandler.valueHandler = RepoSet_presetX_out_volmin;
            // A failed volmin read is recorded, and volmax is still requested.
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x out volmax
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "volmax";
            cmdHandler.valueHandler = RepoSet_presetX_out_volmax;
            // Last of the out-level single requests before the filter loops.
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x out filterXenable
            cmdHandler = new CommandHandler();
            // Starts seven filter loops. In these, param carries the filter number and sub names
            // the attribute, the opposite of the mixout loops, where group changed.
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            // "filter1" is a starting value that the loop overwrites before sending.
            cmdHandler.param = "filter1";
            // sub stays "enable" on every pass, because only param is reassigned inside the loop.
            cmdHandler.sub = "enable";
            cmdHandler.valueHandler = RepoSet_presetX_out_filterX_enable;
            // i runs from 1 to numfilterout. With numfilterout 3 this sends filter1, filter2 and
            // filter3 with sub "enable"; if numfilterout is 0, nothing is sent.
            for (int i = 1; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; i++)
            {
                // Changing param on the shared handler is the only per-filter change.
                cmdHandler.param = "filter" + i.ToString();
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    // The failed entry carries this pass's filter number.
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }
            //preset x out filterXtype
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "filter1";
            // The type pass repeats the full filter range after enable is done, so the requests
            // are ordered by attribute and not by filter.
            cmdHandler.sub = "type";
            cmdHandler.valueHandler = RepoSet_presetX_out_filterX_type;
            for (int i = 1; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; i++)
            {
                cmdHandler.param = "filter" + i.ToString();
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }
            //preset x out filterXfreq
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "filter1";
            cmdHandler.sub = "freq";
            // freq is read for every filter, in the same range as enable and type.
            cmdHandler.valueHandler = RepoSet_presetX_out_filterX_freq;
            for (int i = 1; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; i++)
            {
                cmdHandler.param = "filter" + i.ToString();
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }
            //preset x out filterXgain
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "filter1";
            cmdHandler.sub = "gain";
            // gain uses its own handler, so replies are stored as gain and not as freq.
            cmdHandler.valueHandler = RepoSet_presetX_out_filterX_gain;
            for (int i = 1; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; i++)
            {
                cmdHandler.param = "filter" + i.ToString();
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }
            //preset x out filterXq
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "filter1";
            cmdHandler.sub = "q";
            // q follows the same pattern.
            cmdHandler.valueHandler = RepoSet_presetX_out_filterX_q;
            for (int i = 1; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; i++)
            {
                cmdHandler.param = "filter" + i.ToString();
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }
            //preset x out filterXfamily
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "filter1";
            cmdHandler.sub = "family";
            // family is read for every output filter, like the other attributes.
            cmdHandler.valueHandler = RepoSet_presetX_out_filterX_family;
            for (int i = 1; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; i++)
            {
                cmdHandler.param = "filter" + i.ToString();
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }
            //preset x out filterXslope
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "filter1";
            cmdHandler.sub = "slope";
            // slope is the last filter attribute, and its loop ends the filter section.
            cmdHandler.valueHandler = RepoSet_presetX_out_filterX_slope;
            for (int i = 1; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; i++)
            {
                cmdHandler.param = "filter" + i.ToString();
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }

            //preset x out compressor enable
            cmdHandler = new CommandHandler();
            // The compressor values are single requests under param "compressor", one per sub, and
            // are not looped over outputs or filters.
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "compressor";
            cmdHandler.sub = "enable";
            // The value handler changes with each sub, so each compressor reply is routed to its
            // own field.
            cmdHandler.valueHandler = RepoSet_presetX_out_compressor_enable;
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x out compressor threshold
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "compressor";
            cmdHandler.sub = "threshold";
            cmdHandler.valueHandler = RepoSet_presetX_out_compressor_threshold;
            // A failed threshold read does not stop makeup and the later compressor requests.
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x out compressor makeup
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "compressor";
            cmdHandler.sub = "makeup";
            // makeup has its own handler, like every other compressor value.
            cmdHandler.valueHandler = RepoSet_presetX_out_compressor_makeup;
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x out compressor ratio
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "compressor";
            cmdHandler.sub = "ratio";
            // ratio follows the same pattern.
            cmdHandler.valueHandler = RepoSet_presetX_out_compressor_ratio;
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x out compressor knee
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "compressor";
            cmdHandler.sub = "knee";
            // knee follows the same pattern.
            cmdHandler.valueHandler = RepoSet_presetX_out_compressor_knee;
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x out compressor attack
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "compressor";
            cmdHandler.sub = "attack";
            // The timing values attack, hold and release come last among the compressor requests.
            cmdHandler.valueHandler = RepoSet_presetX_out_compressor_attack;
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x out compressor hold
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "compressor";
            cmdHandler.sub = "hold";
            // hold is sent after attack and before release, in that order.
            cmdHandler.valueHandler = RepoSet_presetX_out_compressor_hold;
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            //preset x out compressor release
            cmdHandler = new CommandHandler();
            cmdHandler.operation = "get";
            cmdHandler.section = "preset" + (presetIndex + 1).ToString();
            cmdHandler.group = "out";
            cmdHandler.param = "compressor";
            cmdHandler.sub = "release";
            // On models other than ZONEMIX4, this handler is the one the caller's cmdHandler
            // refers to after the method returns.
            cmdHandler.valueHandler = RepoSet_presetX_out_compressor_release;
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
            {
                failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
            }

            // ZONE-4PBT specific
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
            {
                //preset x out delay enable
                cmdHandler = new CommandHandler();
                // The model is read again through the main window here rather than kept from the
                // first check. On other models neither delay request is sent.
                cmdHandler.operation = "get";
                cmdHandler.section = "preset" + (presetIndex + 1).ToString();
                cmdHandler.group = "out";
                cmdHandler.param = "delay";
                cmdHandler.sub = "enable";
                // delay enable is requested before delay time; each has its own handler.
                cmdHandler.valueHandler = RepoSet_presetX_out_delay_enable;
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    // Delay failures are recorded like the rest and do not change the return
                    // value.
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }

                //preset x out delay time
                cmdHandler = new CommandHandler();
                cmdHandler.operation = "get";
                cmdHandler.section = "preset" + (presetIndex + 1).ToString();
                cmdHandler.group = "out";
                cmdHandler.param = "delay";
                cmdHandler.sub = "time";
                // On ZONEMIX4, this handler is the last one built, so the caller's cmdHandler
                // refers to it afterwards.
                cmdHandler.valueHandler = RepoSet_presetX_out_delay_time;
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdHandler))
                {
                    failedCommandList.Add(Helper_ConstructCommandFromCommandHandler(ref cmdHandler));
                }
            }
            // true is returned even if every request failed, so callers have to check
            // failedCommandList to find failed reads.
            return true;
        }
    }
}
