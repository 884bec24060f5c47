/*
 * Sends a series of "get" requests for one area of the device per method (priority, network,
 * clock, scheduler, GPI, GPO, logging and output tone filters) and reports whether the required
 * ones succeeded. Each request is a new RepoConfig.CommandHandler. Its section, group, param and
 * optional sub and ssub strings name one value, and its valueHandler is a RepoHandler_Set
 * delegate. Every request goes through MainWindow_SendCommand_ProcessGet on the application's main
 * window, cast to MainWindow, and that call's bool result is the only success signal these methods
 * read. Most methods return false at the first failed request, leaving later values unrequested
 * and earlier requests not undone, while some reads ignore the result. The methods keep no state
 * of their own; the only shared input read here is ActiveRepo.device_config.numoutput, which sizes
 * the per-output loop in GetPriorityRepo.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Repository
{
    public static partial class RepoManagement
    {
        /// <summary>
        /// Reads the system-wide priority flags first and then both flags for each output,
        /// returning false as soon as any request fails and true only when all succeed. With
        /// numoutput at 4 it sends 2 system requests plus 2 per output for out1 through out4, ten
        /// in all. With numoutput at 0 or below, the loop body never runs and only the two system
        /// requests go out.
        /// </summary>
        public static bool GetPriorityRepo()
        {
            // The first path is section "device", group "priority", param "system", sub "status",
            // ssub "activated". Every later request in this method differs from it only in param
            // and ssub.
            RepoConfig.CommandHandler repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "priority";
            repoCmd.param = "system";
            repoCmd.sub = "status";
            repoCmd.ssub = "activated";
            // The delegate travels with the request into MainWindow_SendCommand_ProcessGet, so
            // when a request is copied or added, its param and ssub must stay paired with the
            // RepoHandler_Set method of the same name.
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_priority_system_status_activated);
            // A false result ends the method here, so neither the "triggered" request nor any
            // per-output request is sent after a failed system "activated" read.
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // A new CommandHandler is built for each request instead of reusing the previous one,
            // so no field set for the earlier request carries over.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "priority";
            repoCmd.param = "system";
            repoCmd.sub = "status";
            repoCmd.ssub = "triggered";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_priority_system_status_triggered);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }

            // numoutput is read through the main window at every loop test. The index is
            // zero-based while the output names below are one-based.
            for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
            {
                repoCmd = new RepoConfig.CommandHandler();
                repoCmd.operation = "get";
                repoCmd.section = "device";
                repoCmd.group = "priority";
                // The param comes from the one-based output number: i = 0 gives "out1" and i = 3
                // gives "out4".
                repoCmd.param = "out" + (i + 1).ToString();
                repoCmd.sub = "status";
                repoCmd.ssub = "activated";
                // One handler serves every output's "activated" read; only the param string tells
                // the outputs apart.
                repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_priority_outX_status_activated);
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
                {
                    return false;
                }

                // Sent only after the same output's "activated" read succeeded. A failure on
                // either read abandons all remaining outputs.
                repoCmd = new RepoConfig.CommandHandler();
                repoCmd.operation = "get";
                repoCmd.section = "device";
                repoCmd.group = "priority";
                repoCmd.param = "out" + (i + 1).ToString();
                repoCmd.sub = "status";
                repoCmd.ssub = "triggered";
                repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_priority_outX_status_triggered);
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
                {
                    return false;
                }
            }
            // Reached only when both system reads and every per-output read returned true.
            return true;
        }
        /// <summary>
        /// Sends no request and always returns true, so a caller gets success from it without any
        /// device traffic.
        /// </summary>
        public static bool GetMasterOverrideRepo()
        {
            return true;
        }

        /// <summary>
        /// Reads fourteen network values under group "network" in a fixed order: name, mac, ipaddr,
        /// subnet, gateway, dhcp, two NTP addresses, link and connect status, then enable and port
        /// for the TCP and the UDP server. Every result is checked, so the first failure returns
        /// false and the rest of the list is never requested.
        /// </summary>
        public static bool GetDeviceNetworkRepo()
        {
            // The first eight requests name their value by param alone and leave sub unassigned.
            // The later ones add a sub under status, tcpserver or udpserver.
            RepoConfig.CommandHandler repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "name";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_name);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "mac";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_mac);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "ipaddr";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_ipaddr);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "subnet";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_subnet);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "gateway";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_gateway);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "dhcp";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_dhcp);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // The two NTP addresses are requested separately, first ntpaddr1 and then ntpaddr2.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "ntpaddr1";
            // ntpaddr1 and ntpaddr2 share the single RepoSet_device_network_ntpaddr handler; only
            // the param differs between the two requests.
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_ntpaddr);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "ntpaddr2";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_ntpaddr);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // From here on, param and sub together name the value, for example param "status" with
            // sub "link" and then sub "connect".
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "status";
            repoCmd.sub = "link";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_status_link);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "status";
            repoCmd.sub = "connect";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_status_connect);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // Each server pair reads enable before port, and the TCP pair comes before the UDP
            // pair. A failed TCP enable read therefore also skips both UDP reads.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "tcpserver";
            repoCmd.sub = "enable";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_tcpserver_enable);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "tcpserver";
            repoCmd.sub = "port";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_tcpserver_port);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "udpserver";
            repoCmd.sub = "enable";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_udpserver_enable);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "network";
            repoCmd.param = "udpserver";
            repoCmd.sub = "port";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_network_udpserver_port);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // True only after all fourteen network requests succeeded.
            return true;
        }

        /// <summary>
        /// Reads clock values under group "rtc": time, date, mode, tz_offset, tz_region when
        /// supported, the NTP last-updated stamp, and dls_on when supported. Time, mode, tz_offset,
        /// ntp last_updated and a dls_on read that is sent are required, and any failure among them
        /// returns false. The date and tz_region results are ignored, so those two reads can never
        /// make the method fail.
        /// </summary>
        public static bool GetDeviceRtcRepo()
        {
            // Time is the first and a required read, so if it fails no other clock value is
            // requested.
            RepoConfig.CommandHandler repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "rtc";
            repoCmd.param = "time";
            repoCmd.sub = "all";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_rtc_time_all);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // Date uses sub "all" like the time read, but the send below is not checked. A failed
            // date read continues straight on to mode.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "rtc";
            repoCmd.param = "date";
            repoCmd.sub = "all";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_rtc_date_all);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "rtc";
            repoCmd.param = "mode";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_rtc_mode);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // tz_offset is required and comes before the optional region read, so a failure here
            // skips the region, NTP and DLS requests.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "rtc";
            repoCmd.param = "tz_offset";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_rtc_tz_offset);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // When IsTZRegionSupported returns false, no tz_region request is built or sent. When
            // it returns true, the send's result is discarded, so a failed region read still goes
            // on to the NTP read.
            if (IsTZRegionSupported())
            {
                repoCmd = new RepoConfig.CommandHandler();
                repoCmd.operation = "get";
                repoCmd.section = "device";
                repoCmd.group = "rtc";
                repoCmd.param = "tz_region";
                repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_rtc_tz_region);
                ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);
            }
            // Required read of param "ntp" with sub "last_updated", checked like the earlier
            // required clock reads.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "rtc";
            repoCmd.param = "ntp";
            repoCmd.sub = "last_updated";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_rtc_ntp_lastupdated);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // dls_on is requested only when IsDLSSupported returns true. Unlike tz_region, its
            // result is checked, so a supported but failing read returns false.
            if (IsDLSSupported())
            {
                repoCmd = new RepoConfig.CommandHandler();
                repoCmd.operation = "get";
                repoCmd.section = "device";
                repoCmd.group = "rtc";
                repoCmd.param = "dls_on";
                repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_rtc_dls_on);
                if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
                {
                    return false;
                }
            }
            // Also reached when both optional features are unsupported, in which case exactly five
            // clock requests were sent.
            return true;
        }
        /// <summary>
        /// Sends two required requests and returns false if either fails. The first names group
        /// "task", param "wallpanel", sub "busy" and carries RepoSet_device_scheduler_enable. The
        /// second reads the scheduler dayfile exactly as GetDeviceSchedulerRepo does.
        /// </summary>
        public static bool GetDeviceSchedulerStatusRepo()
        {
            RepoConfig.CommandHandler repoCmd = new RepoConfig.CommandHandler();
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "task";
            repoCmd.param = "wallpanel";
            repoCmd.sub = "busy";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_scheduler_enable);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // Identical path and handler to the dayfile read in GetDeviceSchedulerRepo, sent only
            // after the first read succeeded.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "scheduler";
            repoCmd.param = "dayfile";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_scheduler_dayfile);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the scheduler enable flag and then the dayfile under group "scheduler". It stops
        /// with false at the first failed request, so the dayfile is never requested after a failed
        /// enable read.
        /// </summary>
        public static bool GetDeviceSchedulerRepo()
        {
            RepoConfig.CommandHandler repoCmd = new RepoConfig.CommandHandler();
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "scheduler";
            repoCmd.param = "enable";
            // The handler is the same one that GetDeviceSchedulerStatusRepo pairs with its
            // "task"/"wallpanel"/"busy" request, though the path here is param "enable" under
            // group "scheduler".
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_scheduler_enable);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // Same dayfile request and handler as in GetDeviceSchedulerStatusRepo.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "scheduler";
            repoCmd.param = "dayfile";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_scheduler_dayfile);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads six general-purpose input settings under group "gpi" in a fixed order:
        /// activeconfig, inactiveconfig, activelogic, activeaction, inactiveaction and
        /// friendlyname. Each read is required, so the first failure returns false and the
        /// remaining settings are not requested.
        /// </summary>
        public static bool GetDeviceGPIRepo()
        {
            RepoConfig.CommandHandler repoCmd = new RepoConfig.CommandHandler();
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "gpi";
            // Every request in this method names its value by param alone; sub and ssub are never
            // assigned here.
            repoCmd.param = "activeconfig";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_gpi_activeconfig);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // Sent only after activeconfig succeeded; each later GPI read likewise depends on all
            // the reads before it.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "gpi";
            repoCmd.param = "inactiveconfig";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_gpi_inactiveconfig);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "gpi";
            repoCmd.param = "activelogic";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_gpi_activelogic);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "gpi";
            repoCmd.param = "activeaction";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_gpi_activeaction);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "gpi";
            repoCmd.param = "inactiveaction";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_gpi_inactiveaction);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // friendlyname comes last, so a failure in any of the five earlier GPI reads means it
            // is never fetched.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "gpi";
            repoCmd.param = "friendlyname";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_gpi_friendlyname);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // True only after all six GPI requests succeeded.
            return true;
        }
        /// <summary>
        /// Reads four general-purpose output settings under group "gpo" in order: config,
        /// activelogic, duration and friendlyname. Each result is checked, so the first failure
        /// returns false and later settings are skipped.
        /// </summary>
        public static bool GetDeviceGPORepo()
        {
            RepoConfig.CommandHandler repoCmd = new RepoConfig.CommandHandler();
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "gpo";
            repoCmd.param = "config";
            // config is the first read, so its failure stops the method before logic, duration and
            // friendlyname are requested.
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_gpo_config);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "gpo";
            repoCmd.param = "activelogic";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_gpo_activelogic);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "gpo";
            repoCmd.param = "duration";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_gpo_duration);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // This is the last of the four reads. Its failure still returns false even though the
            // other three values were already requested.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "gpo";
            repoCmd.param = "friendlyname";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_gpo_friendlyname);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // True only after all four GPO requests succeeded.
            return true;
        }
        /// <summary>
        /// Reads ten logging settings under group "log" in three blocks: UDP (enable, destination,
        /// port, format), rwd (enable, written, size, drive) and UART (enable, id). None of the
        /// results is checked, so every request is sent in that order and the method returns true
        /// whatever each send reports.
        /// </summary>
        public static bool GetDeviceLogRepo()
        {
            RepoConfig.CommandHandler repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "log";

            // In the first block, param "udp" stays fixed and sub selects the setting.
            repoCmd.param = "udp";
            repoCmd.sub = "enable";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_log_udp_enable);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "log";
            repoCmd.param = "udp";
            repoCmd.sub = "destination";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_log_udp_destination);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "log";
            repoCmd.param = "udp";
            repoCmd.sub = "port";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_log_udp_port);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "log";
            repoCmd.param = "udp";
            repoCmd.sub = "format";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_log_udp_format);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);

            // Second block: param "rwd" with subs enable, written, size and drive, sent even if
            // any UDP read failed.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "log";
            repoCmd.param = "rwd";
            repoCmd.sub = "enable";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_log_rwd_enable);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "log";
            repoCmd.param = "rwd";
            repoCmd.sub = "written";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_log_rwd_written);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "log";
            repoCmd.param = "rwd";
            repoCmd.sub = "size";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_log_rwd_size);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "log";
            repoCmd.param = "rwd";
            repoCmd.sub = "drive";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_log_rwd_drive);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);

            // Third block: param "uart" with subs enable and id.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "log";
            repoCmd.param = "uart";
            repoCmd.sub = "enable";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_log_uart_enable);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "device";
            repoCmd.group = "log";
            repoCmd.param = "uart";
            repoCmd.sub = "id";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_log_uart_id);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd);

            // This return is unconditional, so a caller cannot tell from it whether any log read
            // failed.
            return true;
        }
        /// <summary>
        /// Reads the frequency and gain of filters 3 and 4 for one output under section "active",
        /// four requests in all, and returns false at the first failure. outputIndex is zero-based:
        /// 0 reads "out1" and 2 reads "out3". The index is not range-checked here, so 7 still
        /// produces a request for "out8" and -1 one for "out0".
        /// </summary>
        public static bool GetActiveOutXToneControlRepo(int outputIndex)
        {
            RepoConfig.CommandHandler repoCmd = new RepoConfig.CommandHandler();

            // Each of the four requests starts from a new CommandHandler.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "active";
            // In this section the output name is the group rather than the param, unlike the
            // priority reads, where "outN" is the param.
            repoCmd.group = "out" + (outputIndex + 1).ToString();
            // The filter number is a literal: 3.ToString() yields "filter3". No filter other than
            // 3 and 4 is read by this method.
            repoCmd.param = "filter" + 3.ToString();
            repoCmd.sub = "freq";
            // The same freq handler and the same gain handler serve both filters; the two filters
            // differ only in the param string.
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_freq);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "active";
            repoCmd.group = "out" + (outputIndex + 1).ToString();
            repoCmd.param = "filter" + 3.ToString();
            repoCmd.sub = "gain";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_gain);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }

            // Filter 4 is read only after both filter 3 reads succeeded.
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "active";
            repoCmd.group = "out" + (outputIndex + 1).ToString();
            repoCmd.param = "filter" + 4.ToString();
            repoCmd.sub = "freq";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_freq);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            repoCmd = new RepoConfig.CommandHandler();
            repoCmd.operation = "get";
            repoCmd.section = "active";
            repoCmd.group = "out" + (outputIndex + 1).ToString();
            repoCmd.param = "filter" + 4.ToString();
            repoCmd.sub = "gain";
            repoCmd.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_gain);
            if (!((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(repoCmd))
            {
                return false;
            }
            // True only after all four filter requests succeeded.
            return true;
        }
    }
}
