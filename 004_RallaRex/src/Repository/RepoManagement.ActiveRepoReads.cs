/*
 * Fills the main window's repositories from the device by building "get" requests and handing each
 * to MainWindow_SendCommand_ProcessGet, and sets the status meters to a floor level. GetDeviceRepo
 * reads the device-level sections in a fixed order. The GetActiveRepo_* methods read the live
 * audio state group by group: inputs, mixers, outputs with their enable flags, then compressor,
 * filter and delay detail. Each request is a CommandHandler naming section, group, param and an
 * optional sub, paired with a RepoHandler_Set method as valueHandler. Loop counts come from
 * ActiveRepo.device_config, so it must already hold the device's counts, and each Get method stops
 * at the first step that reports false.
 */
using System;
using System.Windows.Controls;
namespace RallaRex.Repository
{
    public static partial class RepoManagement
    {
        /***************************************/
        /*              DEVICE REPO            */
        /***************************************/
        public static void DefaultStatusRepo()
        {
            // Floor value written into every meter slot. Output levelo slots are offset from it by
            // the output's current volume, for example vol 0 gives -70, vol -6 gives -76 and vol 6
            // gives -64.
            const int MinLevel = -70;

            // Resets both level slots of 18 input status entries. This is a fixed count that does
            // not follow device_config.numinput, so input_inX_status must hold at least 18 entries
            // or the index throws.
            for (int inputCounter = 0; inputCounter < 18; inputCounter++)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).StatusRepo.input_inX_status[inputCounter].leveli[0] = MinLevel;
                ((MainWindow)System.Windows.Application.Current.MainWindow).StatusRepo.input_inX_status[inputCounter].leveli[1] = MinLevel;
            }
            // Covers 8 outputs, also a fixed count. leveli gets the plain floor, while levelo adds
            // ActiveRepo's vol for the same output and side, using whatever vol is held at the
            // time of the call. vol goes through ToString and back through int.Parse, so its text
            // must be a whole number such as "-12". Text with a decimal point makes Parse throw
            // out of this method. ActiveRepo.output_out therefore needs at least 8 entries with
            // two vol values each.
            for (int outputCounter = 0; outputCounter < 8; outputCounter++)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).StatusRepo.output_outX_status[outputCounter].leveli[0] = MinLevel;
                ((MainWindow)System.Windows.Application.Current.MainWindow).StatusRepo.output_outX_status[outputCounter].leveli[1] = MinLevel;
                ((MainWindow)System.Windows.Application.Current.MainWindow).StatusRepo.output_outX_status[outputCounter].levelo[0] = MinLevel + int.Parse(((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[outputCounter].vol[0].ToString());
                ((MainWindow)System.Windows.Application.Current.MainWindow).StatusRepo.output_outX_status[outputCounter].levelo[1] = MinLevel + int.Parse(((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[outputCounter].vol[1].ToString());
            }
        }
        /// <summary>
        /// Reads the device-level sections one after another and returns false at the first that
        /// reports false, logging which step it was; later sections are then not attempted.
        /// Version/model comes first and config second, then mode, task status, preset, security,
        /// front panel, network and scheduler. RTC, GPIO and log are read only when their
        /// Is...Supported check passes, and a skipped section counts as success. The active mapper
        /// is rebuilt only after every step has passed.
        /// </summary>
        public static bool GetDeviceRepo()
        {
            // All steps, including the Is...Supported checks, share this single catch, so an
            // exception from any of them ends the chain with false.
            try
            {
                // Get device version / model
                if (!GetDeviceVersionRepo())
                {
                    Console.WriteLine("Failed in GetDeviceVersionRepo()");
                    // Returning here also skips the mapper update at the end, as does every other
                    // early return in this chain.
                    return false;
                }
                // Get device config
                if (!GetDeviceConfigRepo())
                {
                    Console.WriteLine("Failed in GetDeviceConfigRepo()");
                    // Config is read before everything except version/model. Any step that depends
                    // on device_config counts runs after this point.
                    return false;
                }
                // Get device mode
                if (!GetDeviceModeRepo())
                {
                    Console.WriteLine("Failed in GetDeviceModeRepo()");
                    return false;
                }
                // Get device tasksatus
                if (!GetDeviceTaskStatus())
                {
                    Console.WriteLine("Failed in GetDeviceTaskRepo()");
                    return false;
                }
                // Get device preset
                if (!GetDevicePresetRepo())
                {
                    Console.WriteLine("Failed in GetDevicePresetRepo()");
                    return false;
                }
                // Get device security
                if (!GetDeviceSecurityRepo())
                {
                    Console.WriteLine("Failed in GetDeviceSecurityRepo()");
                    return false;
                }
                // Get device fontpanel
                if (!GetDeviceFrontpanelRepo())
                {
                    Console.WriteLine("Failed in GetDeviceFrontpanelRepo()");
                    return false;
                }
                // Get device netorek
                if (!GetDeviceNetworkRepo())
                {
                    Console.WriteLine("Failed in GetDeviceNetworkRepo()");
                    return false;
                }
                // Get device scheduler
                if (!GetDeviceSchedulerRepo())
                {
                    Console.WriteLine("Failed in GetDeviceSchedulerRepo()");
                    return false;
                }
                // Get device RTC
                if (IsRTCSupported())
                {
                    // Entered only for devices that pass the RTC check. On other devices the RTC
                    // section is not touched and the chain continues.
                    if (!GetDeviceRtcRepo())
                    {
                        Console.WriteLine("Failed in GetDeviceRtcRepo()");
                        return false;
                    }
                }
                // Get device GPIO
                if (IsGPIOSupported())
                {
                    // GPI is read before GPO. A GPI failure returns before the GPO read is
                    // attempted.
                    if (!GetDeviceGPIRepo())
                    {
                        Console.WriteLine("Failed in GetDeviceGPI()");
                        return false;
                    }
                    if (!GetDeviceGPORepo())
                    {
                        Console.WriteLine("Failed in GetDeviceGPO()");
                        return false;
                    }
                }
                // Get device log
                if (IsDeviceLogSupported())
                {
                    // Log is the last optional section. Its check runs only after every earlier
                    // section has passed.
                    if (!GetDeviceLogRepo())
                    {
                        Console.WriteLine("Failed in GetDeviceLogRepo()");
                        return false;
                    }
                }
            }
            catch
            {
                // An exception also skips the mapper update below, so the mapper keeps the state
                // it had before this call.
                Console.WriteLine("Failed in GetDeviceRepo()");
                return false;
            }

            // Update mapper
            UpdateActiveRepositoryMapper();

            // Reached only when every required step, and every supported optional one, returned
            // true and the mapper was rebuilt.
            return true;
        }
        /// <summary>
        /// Reads the whole active audio state in order: inputs, mixers, outputs with enables, then
        /// compressor, filter and delay detail. Inputs run first, so the stereolink value and the
        /// mapper rebuilt there are in place before the later steps, which also rebuild the mapper
        /// themselves. Compressor enable, each output filter enable and, on ZONEMIX4, delay enable
        /// are each requested twice in this chain: once in the outputs step and again in their own
        /// step.
        /// </summary>
        public static bool GetActiveRepo_All()
        {
            // Steps run strictly in this order. The first false logs that step's name and returns,
            // leaving every later group unread.
            try
            {
                // Get inputs
                if (!GetActiveRepo_Inputs()) { Console.WriteLine("Failed in GetActiveRepo_Inputs()"); return false; }
                // Get mixers
                if (!GetActiveRepo_Mixers()) { Console.WriteLine("Failed in GetActiveRepo_Mixers()"); return false; }
                // Outputs with Enables ( Get outputs)
                if (!GetActiveRepo_Outputs_WithEnables()) { Console.WriteLine("Failed in GetActiveRepo_Outputs_WithEnables()"); return false; }
                // Get Compressors
                if (!GetActiveRepo_Outputs_Compressors()) { Console.WriteLine("Failed in GetActiveRepo_Outputs_Compressors()"); return false; }
                // Get Filters
                if (!GetActiveRepo_Outputs_Filters()) { Console.WriteLine("Failed in GetActiveRepo_Outputs_Filters()"); return false; }
                // Get Delays
                if (!GetActiveRepo_Outputs_Delays()) { Console.WriteLine("Failed in GetActiveRepo_Outputs_Delays()"); return false; }
            }
            catch
            {
                Console.WriteLine("Failed in GetActiveRepo_All()");
            }
            return true;
        }
        /// <summary>
        /// Lighter read covering only the first three steps of GetActiveRepo_All: inputs, mixers,
        /// and outputs with their enable flags. It skips the compressor, filter and delay detail
        /// reads and stops at the first step that returns false.
        /// </summary>
        public static bool GetActiveRepo_MainWindow()
        {
            try
            {
                // Get inputs
                if (!GetActiveRepo_Inputs()) { Console.WriteLine("Failed in GetActiveRepo_Inputs()"); return false; }
                // Get mixers
                if (!GetActiveRepo_Mixers()) { Console.WriteLine("Failed in GetActiveRepo_Mixers()"); return false; }
                // Outputs with Enables ( Get outputs)
                if (!GetActiveRepo_Outputs_WithEnables()) { Console.WriteLine("Failed in GetActiveRepo_Outputs_WithEnables()"); return false; }
            }
            catch
            {
                Console.WriteLine("Failed in GetActiveRepo_MainWindow()");
            }
            return true;
        }
        /// <summary>
        /// Reads input settings. Stereolink is read first (ZONEMIX4 only), then the mapper is
        /// rebuilt, then names are read per input. After that come requests on the plain "in" group
        /// (pad enable, mode) and requests for fixed single inputs: phantom on in1 and in2, freq on
        /// in10, and filter1 enable on in1 and in2. Returns false as soon as one request reports
        /// false, or on any exception.
        /// </summary>
        public static bool GetActiveRepo_Inputs()
        {
            // Get stereolink state (input 1 + input 2)
            try
            {
                // A single handler variable is reused. Most steps assign a fresh CommandHandler,
                // but the name loop rewrites only group on the same object between sends.
                RepoConfig.CommandHandler cmdhandler;

                // Stereolink is only queried on the ZONEMIX4. Other models keep whatever
                // stereolink value the model already holds.
                if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4)
                {
                    // Uses group "in" without an input number, so this is one request, not one per
                    // input.
                    cmdhandler = new RepoConfig.CommandHandler
                    {
                        operation = "get",
                        section = "active",
                        group = "in",
                        param = "stereolink",
                        valueHandler = RepoHandler_Set.RepoSet_active_in_stereolink
                    };
                    // A false here returns before the mapper update and before any input name is
                    // requested.
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }

                // Update the mapping according since StereoLInk
                UpdateActiveRepositoryMapper();

                // Get name (input)
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "in1",
                    param = "name",
                    valueHandler = RepoHandler_Set.RepoSet_active_inX_name
                };
                // Walks indexes 0 to numinput - 1 and maps index i to group "in" + (i + 1), so
                // index 0 asks for in1. With numinput = 4 on a ZONEMIX4 whose input 1 is
                // stereolinked, index 1 is skipped and the requests go to in1, in3 and in4.
                // Otherwise in1 through in4 are all asked. A numinput of 0 sends no name request.
                for (int inputCounter = 0; inputCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numinput; inputCounter++)
                {
                    // Don't ask for input 2 if input 1 and 2 are stereolinked
                    if (!(((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4
                        && inputCounter == 1 && ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.input_in[0].stereolink))
                    {
                        // Only group changes between iterations; operation, section, param and
                        // valueHandler stay as set before the loop. Index 0 is never skipped, so
                        // the initial "in1" is rewritten before every send.
                        cmdhandler.group = "in" + (inputCounter + 1).ToString();
                        // The skip test reads input_in[0].stereolink as it stands after the read
                        // above. On other models the model check fails first, so stereolink is not
                        // consulted and every input name is requested.
                        if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                    }
                }

                // Get inputs pad
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "in",
                    param = "pad",
                    sub = "enable",
                    valueHandler = RepoHandler_Set.RepoSet_active_in_pad_enable
                };
                // Pad enable is requested once on the plain "in" group, not per input.
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }

                // Get inputs analog switch
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "in",
                    param = "mode",
                    valueHandler = RepoHandler_Set.RepoSet_active_in_mode
                };
                // Input mode is likewise a single request on group "in".
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }

                // Get input 1 phantom power state
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "in1",
                    param = "phantom",
                    valueHandler = RepoHandler_Set.RepoSet_active_inX_phantom
                };
                // Phantom power is read only for in1 and in2. Each uses its own handler object
                // with the same valueHandler, so the two requests differ only in the group sent.
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get input 2 phantom power state
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "in2",
                    param = "phantom",
                    valueHandler = RepoHandler_Set.RepoSet_active_inX_phantom
                };
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }

                // Get input 10 Freq
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "in" + 10.ToString(),
                    param = "freq",
                    valueHandler = RepoHandler_Set.RepoSet_active_inX_freq
                };
                // Frequency is read for in10 alone. "in" + 10.ToString() builds the group "in10",
                // and this request is sent whatever numinput is.
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }

                // Get inputs filters state
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "in1",
                    param = "filter1",
                    sub = "enable",
                    valueHandler = RepoHandler_Set.RepoSet_active_inX_filterX_enable
                };
                // Filter1 enable is read only for in1 and in2, not per input and not for any other
                // filter number.
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "in2",
                    param = "filter1",
                    sub = "enable",
                    valueHandler = RepoHandler_Set.RepoSet_active_inX_filterX_enable
                };
                // Last input request. Reaching the return below means every input request reported
                // true.
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
            }
            catch
            {
                // Reached only by an exception. A false from a request returns earlier without
                // this log line.
                Console.WriteLine("Failed in GetActiveRepo_Inputs()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the mixer matrix per output in four passes over outputs 1 to numoutput: vol,
        /// volmin, volmax and mute. Group "mixoutNin" names output N. Each pass covers every output
        /// before the next param starts, so with numoutput = 3 the order is vol for mixout1in,
        /// mixout2in and mixout3in, then volmin for the same three, and so on, 12 requests in all.
        /// A numoutput of 0 sends nothing and returns true.
        /// </summary>
        public static bool GetActiveRepo_Mixers()
        {
            try
            {
                // Rebuilt here as well, so the mapper is current even when this method is called
                // on its own.
                UpdateActiveRepositoryMapper();
                RepoConfig.CommandHandler cmdhandler;
                // Get mixer vol
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "mixout1in",
                    param = "vol",
                    valueHandler = RepoHandler_Set.RepoSet_active_mixoutXin_vol
                };
                // The counter is 1-based and runs up to numoutput inclusive, because of the + 1
                // bound, so it can be used directly in the group name.
                for (int outputCounter = 1; outputCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput + 1; outputCounter++)
                {
                    // Only group changes inside the loop; param stays "vol" for the whole pass.
                    cmdhandler.group = "mixout" + outputCounter.ToString() + "in";
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // Get mixer volmin
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "mixout1in",
                    param = "volmin",
                    valueHandler = RepoHandler_Set.RepoSet_active_mixoutXin_volmin
                };
                for (int outputCounter = 1; outputCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput + 1; outputCounter++)
                {
                    cmdhandler.group = "mixout" + outputCounter.ToString() + "in";
                    // A false stops the remaining passes too, so later params stay as they were
                    // for every output, not just the failing one.
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // Get mixer volmax
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "mixout1in",
                    param = "volmax",
                    valueHandler = RepoHandler_Set.RepoSet_active_mixoutXin_volmax
                };
                for (int outputCounter = 1; outputCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput + 1; outputCounter++)
                {
                    cmdhandler.group = "mixout" + outputCounter.ToString() + "in";
                    // Same pattern for volmax: one request per output, all sent before any mute
                    // request.
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // Get mixer mute
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "mixout1in",
                    param = "mute",
                    valueHandler = RepoHandler_Set.RepoSet_active_mixoutXin_mute
                };
                for (int outputCounter = 1; outputCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput + 1; outputCounter++)
                {
                    cmdhandler.group = "mixout" + outputCounter.ToString() + "in";
                    // Mute is the last pass. If it completes for every output, the method returns
                    // true.
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
            }
            catch
            {
                // Only exceptions reach this point; read failures have already returned false
                // without logging.
                Console.WriteLine("Failed in GetActiveRepo_Mixers()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads output basics and the on/off state of each output block. It gets names per output,
        /// then mode, invert, mute, vol, volmin and volmax as single requests on group "out". It
        /// then reads each output filter's enable, the compressor enable and, on ZONEMIX4 only, the
        /// delay enable. The detailed settings of those blocks are read by the Compressors, Filters
        /// and Delays methods.
        /// </summary>
        public static bool GetActiveRepo_Outputs_WithEnables()
        {
            try
            {
                // The mapper is rebuilt before any output request is sent.
                UpdateActiveRepositoryMapper();
                RepoConfig.CommandHandler cmdhandler;
                // Get output name
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "name",
                    valueHandler = RepoHandler_Set.RepoSet_active_outX_name
                };
                // Names are the only per-output request here. group becomes out1 to outN, where N
                // = numoutput, with one request each.
                for (int outputCounter = 1; outputCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput + 1; outputCounter++)
                {
                    cmdhandler.group = "out" + outputCounter.ToString();
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // Get output mode
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "mode",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_mode
                };
                // From here on group stays the bare "out", so each param is one request whatever
                // the output count.
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get output invert
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "invert",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_invert
                };
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get output mute
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "mute",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_mute
                };
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get output vol
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "vol",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_vol
                };
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get output volmin
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "volmin",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_volmin
                };
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get output volmax
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "volmax",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_volmax
                };
                // volmax is the last of the plain output params. The remaining requests here are
                // enable flags.
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get filter enable
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "filter1",
                    sub = "enable",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_filterX_enable
                };
                // Filters are numbered in param, not group: filter1 to filterM, where M =
                // numfilterout, each with sub "enable". With numfilterout = 4 this sends four
                // requests; with 0 it sends none.
                for (int filterCounter = 1; filterCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; filterCounter++)
                {
                    cmdhandler.param = "filter" + filterCounter.ToString();
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // Get compressor enable
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "compressor",
                    sub = "enable",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_compressor_enable
                };
                // The compressor enable is one request on group "out" with param "compressor" and
                // sub "enable".
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get delay enable
                if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4)
                {
                    // Delay enable is requested only on ZONEMIX4. Other models skip it and still
                    // return true.
                    cmdhandler = new RepoConfig.CommandHandler
                    {
                        operation = "get",
                        section = "active",
                        group = "out",
                        param = "delay",
                        sub = "enable",
                        valueHandler = RepoHandler_Set.RepoSet_active_out_delay_enable
                    };
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // The success return sits inside the try, so every request must have passed to get
                // here.
                return true;
            }
            catch
            {
                // Only exceptions reach this log. Request failures return false earlier.
                Console.WriteLine("Failed in GetActiveRepo_Outputs()");
                return false;
            }
        }
        /// <summary>
        /// Reads every compressor setting as one request each on group "out" with param
        /// "compressor", changing only sub. The order is enable, threshold, makeup, ratio, knee,
        /// attack, hold and release. The enable is asked again even though
        /// GetActiveRepo_Outputs_WithEnables also requests it. The first false stops the rest,
        /// leaving later settings unread.
        /// </summary>
        public static bool GetActiveRepo_Outputs_Compressors()
        {
            try
            {
                // The mapper is rebuilt before the compressor requests, as in the other output
                // readers.
                UpdateActiveRepositoryMapper();
                RepoConfig.CommandHandler cmdhandler;
                // Get compressor enable
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "compressor",
                    sub = "enable",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_compressor_enable
                };
                // Each step builds a new handler object, so no field set for one sub carries over
                // into the next request.
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get compressor threshold
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "compressor",
                    sub = "threshold",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_compressor_threshold
                };
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get compressor makeup
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "compressor",
                    sub = "makeup",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_compressor_makeup
                };
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get compressor ratio
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "compressor",
                    sub = "ratio",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_compressor_ratio
                };
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get compressor hardknee
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "compressor",
                    sub = "knee",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_compressor_knee
                };
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get compressor attack
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "compressor",
                    sub = "attack",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_compressor_attack
                };
                // Attack, hold and release follow the level settings. The order only decides which
                // settings are already read if a later request fails.
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get compressor hold
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "compressor",
                    sub = "hold",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_compressor_hold
                };
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                // Get compressor release
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "compressor",
                    sub = "release",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_compressor_release
                };
                // Release is the last compressor request. Passing it leads to the true return
                // below.
                if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
            }
            catch
            {
                // Reached only through an exception.
                Console.WriteLine("Failed in GetActiveRepo()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads every output filter's settings in seven passes over filters 1 to numfilterout:
        /// enable, type, freq, gain, q, family and slope. Each pass rewrites only param ("filterN")
        /// on one handler and keeps sub fixed, and it covers all filters before the next sub
        /// starts. With numfilterout = 2 that is 14 requests: filter1 enable, filter2 enable,
        /// filter1 type, filter2 type, and so on. A count of 0 sends nothing and returns true.
        /// </summary>
        public static bool GetActiveRepo_Outputs_Filters()
        {
            try
            {
                UpdateActiveRepositoryMapper();
                RepoConfig.CommandHandler cmdhandler;
                // Get output filter enable
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "filter1",
                    sub = "enable",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_filterX_enable
                };
                // Enable is read here in addition to the enable pass in
                // GetActiveRepo_Outputs_WithEnables.
                for (int filterCounter = 1; filterCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; filterCounter++)
                {
                    // The initial "filter1" is rewritten before every send, so only the loop
                    // decides which filters are asked.
                    cmdhandler.param = "filter" + filterCounter.ToString();
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // Get output filter type
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "filter1",
                    sub = "type",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_filterX_type
                };
                for (int filterCounter = 1; filterCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; filterCounter++)
                {
                    cmdhandler.param = "filter" + filterCounter.ToString();
                    // A false in any pass ends the method, so the later sub-settings stay unread
                    // for every filter.
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // Get output filter freq
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "filter1",
                    sub = "freq",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_filterX_freq
                };
                for (int filterCounter = 1; filterCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; filterCounter++)
                {
                    cmdhandler.param = "filter" + filterCounter.ToString();
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // Get output filter gain
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "filter1",
                    sub = "gain",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_filterX_gain
                };
                for (int filterCounter = 1; filterCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; filterCounter++)
                {
                    cmdhandler.param = "filter" + filterCounter.ToString();
                    // Gain is read for every filter before any q request.
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // Get output filter Q
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "filter1",
                    sub = "q",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_filterX_q
                };
                for (int filterCounter = 1; filterCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; filterCounter++)
                {
                    cmdhandler.param = "filter" + filterCounter.ToString();
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // Get output filter family
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "filter1",
                    sub = "family",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_filterX_family
                };
                for (int filterCounter = 1; filterCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; filterCounter++)
                {
                    cmdhandler.param = "filter" + filterCounter.ToString();
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // Get output filter slope
                cmdhandler = new RepoConfig.CommandHandler
                {
                    operation = "get",
                    section = "active",
                    group = "out",
                    param = "filter1",
                    sub = "slope",
                    valueHandler = RepoHandler_Set.RepoSet_active_out_filterX_slope
                };
                for (int filterCounter = 1; filterCounter < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numfilterout + 1; filterCounter++)
                {
                    cmdhandler.param = "filter" + filterCounter.ToString();
                    // Slope is the last pass. The method returns true once it completes for every
                    // filter.
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
            }
            catch
            {
                // Reached only by an exception; request failures return false above.
                Console.WriteLine("Failed in GetActiveRepo_Filters()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Delays exist only on the ZONEMIX4. On other models this still rebuilds the mapper and
        /// returns true without sending anything.
        /// </summary>
        public static bool GetActiveRepo_Outputs_Delays()
        {
            // The mapper update shares this try, so an exception there also returns false.
            try
            {
                // The mapper is rebuilt even on models that then skip the delay reads.
                UpdateActiveRepositoryMapper();
                // Get delay 
                if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4)
                {
                    RepoConfig.CommandHandler cmdhandler;
                    // Get delay enable
                    cmdhandler = new RepoConfig.CommandHandler
                    {
                        operation = "get",
                        section = "active",
                        group = "out",
                        param = "delay",
                        sub = "enable",
                        valueHandler = RepoHandler_Set.RepoSet_active_out_delay_enable
                    };
                    // Enable is read before time. A false on enable leaves the time unread.
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                    // Get delay time
                    cmdhandler = new RepoConfig.CommandHandler
                    {
                        operation = "get",
                        section = "active",
                        group = "out",
                        param = "delay",
                        sub = "time",
                        valueHandler = RepoHandler_Set.RepoSet_active_out_delay_time
                    };
                    // Delay time is one request on group "out" with param "delay" and sub "time".
                    if (!((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(cmdhandler)) { return false; }
                }
                // This is also the result on non-ZONEMIX4 models, where no request was sent.
                return true;
            }
            catch
            {
                // Reached only through an exception from the mapper update or a request.
                Console.WriteLine("Failed in GetActiveRepo_Outputs_Delays()");
                return false;
            }
        }
    }
}
