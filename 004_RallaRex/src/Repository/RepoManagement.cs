/*
 * Resets the application's in-memory device configuration to fixed default values by overwriting
 * the objects held by the WPF main window in place. A single static method takes a one-character
 * action code and picks which blocks to overwrite. 'a' resets device-wide settings, the live
 * input/mixer/output state, all ten presets and the scheduler collections. 'c' resets only the
 * live channel state, and 'p' resets only the presets and their names. Every write goes through
 * Application.Current.MainWindow cast to MainWindow, so the shared state is that window's
 * ActiveRepo, PresetRepo and SchedulerRepo. Most writes fill arrays and nested objects that must
 * already exist at the sizes the loops index; only a few spots create new objects.
 */
using System.Collections.Generic;
using System.Windows;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Collections.ObjectModel;

namespace RallaRex.Repository
{
    public static partial class RepoManagement
    {
        /// <summary>
        /// Overwrites parts of the shared repositories with fixed values and returns nothing. An
        /// unmatched code gives no error. The comparisons are exact and case-sensitive: 'a' enters
        /// all three blocks below, 'c' only the live channel block, and 'p' only the preset block.
        /// Any other character, such as 'A', writes no defaults at all. The main window must be a
        /// MainWindow, or the repeated cast throws InvalidCastException. A null main window makes
        /// the first member access throw NullReferenceException. An exception part way through
        /// leaves every earlier write in place, with no rollback.
        /// </summary>
        public static void DefaultRepo(char action)
        {
            // Called unconditionally, before any branch, so it also runs for a code that matches
            // none of them. Every write below reads ActiveRepo from the window afresh after this
            // call returns, so the defaults land on whatever repository the window holds at that
            // point. If this call moved below the branches, its effect would come after the reset
            // instead of before it.
            UpdateActiveRepositoryMapper();
            // Full-reset block, reached only for 'a'. It covers version and hardware counts,
            // security, front panel, serial ports, GPI/GPO, mode, scheduler flags, network, clock,
            // priority and ducking, wall-panel task flags, logging, the sixteen pager and sixteen
            // wall-panel entries, and finally the four scheduler collections. Neither 'c' nor 'p'
            // touches any of these fields, so only 'a' restores them.
            if(action == 'a')
            {
                // Both pcbrev entries get 0xFF; the app, boot, dsp and json triples and the six
                // mac bytes get fixed numbers. ZONEMIXMODEL picks between two sets of
                // device_config counts. A value of 0 gives 14 inputs, 4 outputs, 5 output filters,
                // 4 GPIs and 4 GPOs. Any other value, not only 1, gives 18, 8, 4, 8 and 8 plus the
                // second model string. numpreset is 10 and numzonepreset is 4 either way. Only
                // these count fields follow the model; the loops below always cover 18 inputs and
                // 8 outputs.
                for (int i = 0; i < 2; i++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.pcbrev[i] = 0xFF;
                }
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.app[0] = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.app[1] = 4;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.app[2] = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.boot[0] = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.boot[1] = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.boot[2] = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.dsp[0] = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.dsp[1] = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.dsp[2] = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.mac[0] = 0x08;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.mac[1] = 0x8F;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.mac[2] = 0xFC;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.mac[3] = 0x00;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.mac[4] = 0x27;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.mac[5] = 0x00;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.json[0] = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.json[1] = 4;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.json[2] = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.model = (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == 0 ? "ZONEMIX4" : "ZONEMIX8");
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.name = (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == 0 ? "ZONEMIX4" : "ZONEMIX8");
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput = (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == 0 ? 14 : 18);
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput = (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == 0 ? 4 : 8);
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterin = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterin = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterout = (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == 0 ? 5 : 4);
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numpreset = 10;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numzonepreset = 4;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi = (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == 0 ? 4 : 8);
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo = (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == 0 ? 4 : 8);
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.enable = false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].name = "admin";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].password = "admin";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].admin = true;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.display.contrast = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.display.brightness = 3;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.inputvol = true;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.outputvol = true;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.recallpresets = true;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.audiosettings = true;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.systemsettings = true;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.display = true;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.enable = true;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.address = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.baudrate = 115200;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.databits = 8;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.stopbits = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.parity = 0xff;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.address = 2;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.baudrate = 115200;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.databits = 8;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.stopbits = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.parity = 0xff;
                // Before this loop, security is switched off, but user[0] is still filled and
                // flagged admin, so user needs at least one non-null entry. The front-panel
                // enables are all set true, with contrast 0 and brightness 3. RS-232 is enabled at
                // address 1 and RS-485 gets address 2, both at 115200, 8 data bits and 1 stop bit.
                // RS-485 has no enable write, so its flag keeps its old value. The loop then
                // resets eight GPI slots whatever the model, naming them GPI1 to GPI8. Each slot
                // gets a new state object, so code holding a previous instance keeps the old one.
                for (int i = 0; i < 8; i++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeconfig[i] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.inactiveconfig[i] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeLogic[i] = "high";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeaction[i] = "";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.inactiveaction[i] = "";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.friendlyName[i] = "GPI" + (i + 1);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.state[i] = new RepoConfig.Device_GPI_State();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.state[i].active = false;
                }
                // Eight GPO slots are reset the same way, each with duration 1 and a new state
                // object whose active and overload flags are false; the names come out GPO1 to
                // GPO8. After the loop, standby is cleared and the scheduler is disabled with an
                // empty day file. The network mac text entries are the same six bytes written into
                // device_version.mac, as two-digit uppercase hex: 0x8F becomes "8F". Editing one
                // set without the other makes them disagree. The static address, subnet and
                // gateway are stored alongside dhcp = true, and TCP and UDP both get port 2626.
                for (int i = 0; i < 8; i++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.config[i] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.duration[i] = 1;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.activeLogic[i] = "high";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.friendlyName[i] = "GPO" + (i + 1);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.state[i] = new RepoConfig.Device_GPO_State();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.state[i].active = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.state[i].overload = false;
                }
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_mode.status.standby = false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler.enable = false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler.dayfile = "";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.name = "Albeno001234";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.mac[0] = "08";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.mac[1] = "8F";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.mac[2] = "FC";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.mac[3] = "00";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.mac[4] = "27";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.mac[5] = "00";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ipaddr[0] = 192;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ipaddr[1] = 168;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ipaddr[2] = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ipaddr[3] = 254;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.subnet[0] = 255;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.subnet[1] = 255;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.subnet[2] = 255;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.subnet[3] = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.gateway[0] = 192;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.gateway[1] = 168;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.gateway[2] = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.gateway[3] = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ntpaddr[0] = "0.au.pool.ntp.org";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ntpaddr[1] = "1.au.pool.ntp.org";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.status.link = false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.status.connect = false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.tcpserver.enable = true;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.tcpserver.port = 2626;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.udpserver.enable = true;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.udpserver.port = 2626;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.dhcp = true;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.year = 2021;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.month = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.day = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.hour = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.min = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.sec = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.mode = "n";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.tz_offset = 10.0f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.tz_region = "(UTC+10:00) Canberra, Melbourne, Sydney";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.dls_on = false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.daylightSavingsList.Clear();
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.enable_paging = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.enable_wallpanels = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.evacuate.properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.enable_paging = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.enable_wallpanels = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.alert.properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.enable_paging = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.enable_wallpanels = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.intruder.properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.enable = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.enable_paging = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_select = "GPI";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_gpi1 = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_gpi2 = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_gpi3 = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_gpi4 = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_gpi5 = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_gpi6 = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_gpi7 = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_gpi8 = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_source = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_select = "MUTE";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_input_source = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_input_sourcelevel = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_input_zonemasterlevel = 0.0f;
                // Before this loop, the clock gets a fixed date and time, mode "n", tz_offset 10.0
                // with its region text, and dls_on false. daylightSavingsList is cleared in place
                // rather than replaced, so every reference to it sees the list emptied. Evacuate,
                // alert and intruder get paging 1, wall panels 0 and release 1000. masterOverride
                // is disabled, with all eight GPI triggers at 0, threshold -30 and action "MUTE".
                // The loop gives all eight outX entries level 6 for paging, tones, input1, input2,
                // input6 and local, so outX needs eight non-null entries. The tone sources after
                // it take levels 0 to 3.
                for(int i = 0; i < 8; i++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[i].paging_prioritylevel = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[i].tones_prioritylevel = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[i].input1_prioritylevel = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[i].input2_prioritylevel = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[i].input6_prioritylevel = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[i].local_prioritylevel = 6;
                }
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.scheduler_prioritylevel = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.bell_prioritylevel = 1;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.chime_prioritylevel = 2;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.tones.gpi_prioritylevel = 3;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.scheduler_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.scheduler_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.scheduler_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.scheduler_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.bell_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.bell_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.bell_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.bell_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.chime_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.chime_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.chime_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.chime_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.gpi_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.gpi_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.gpi_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.gpi_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.paging_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.paging_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.paging_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.paging_properties.duckdepth = -96f;   
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.tones_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.tones_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.tones_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.tones_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input1_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input1_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input1_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input1_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input2_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input2_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input2_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input2_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input3_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input3_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input3_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input3_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input4_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input4_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input4_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input4_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input5_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input5_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input5_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input5_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input6_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input6_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input6_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.input6_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.local_properties.threshold = -30f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.local_properties.attack = 100;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.local_properties.release = 1000;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.config.local_properties.duckdepth = -96f;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.busy = false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.cancel = false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.execute = string.Empty;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.enable = false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.destination = new int[] { 192, 168, 1, 10 };
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.port = 2626;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.format = "t";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.enable= false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.written = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.size = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.drive = "a";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.uart.enable = false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.uart.id = "d";
                // Ahead of this loop, thirteen property sets in device_priority.config all get
                // threshold -30, attack 100, release 1000 and duckdepth -96: scheduler, bell,
                // chime, gpi, paging, tones, input1 to input6, and local. The wall-panel task
                // flags are then cleared. UDP logging is disabled with a newly allocated
                // four-element destination and port 2626, and rwd and uart logging are disabled.
                // The loop itself rewrites sixteen pager entries with pcbid 0xFF, names Pager 1 to
                // Pager 16, and RS-485 addresses 1 to 16 (i + 1). It also writes the same thirteen
                // control strings and file names, so control and controlfilename each need
                // thirteen slots.
                for (int i = 0; i < 16; i++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].pcbid = 0xFF;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].name = "Pager " + (i + 1);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].model = "ZMPS";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].serial = "NSNN2209EGA00010";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].app = "1.0.0";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].boot = "1.0.0";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].status.paging = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].rs485.address = i + 1;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].rs485.baudrate = 115200;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].rs485.databits = 8;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].rs485.stopbits = 1;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].rs485.parity = 0xff;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[0] = "zs10000000";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[1] = "zs11000000";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[2] = "zs10100000";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[3] = "zs10010000";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[4] = "zz1zzzzzzz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[5] = "zz1zzzzzzz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[6] = "zz1zzzzzzz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[7] = "zz1zzzzzzz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[8] = "zz1zzzzzzz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[9] = "zz1zzzzzzz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[10] = "zz1zzzzzzz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[11] = "zz1zzzzzzz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].control[12] = "zz1zzzzzzz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[0] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[1] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[2] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[3] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[4] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[5] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[6] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[7] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[8] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[9] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[10] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[11] = "Cafeteria announcement";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[i].controlfilename[12] = "Cafeteria announcement";
                }
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[0].pcbid = 0;
                // The line just above sets pager[0].pcbid to 0 only after the pager loop has
                // written 0xFF to every entry. It must stay after that loop or be overwritten;
                // pagers 1 to 15 keep 0xFF. This loop resets sixteen wall-panel entries with empty
                // model, serial and version strings, onlinestatus false, and RS-485 addresses 1 to
                // 16, the same range the pagers take. Each of the ten control slots gets "zz".
                // Each paramx, paramy and paramstring slot gets a new empty list, so lists held
                // elsewhere keep their old items. The four scheduler collections after the loop
                // are likewise replaced with new empty ObservableCollections.
                for (int i = 0; i < 16; i++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].pcbid = 0xFF;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].name = "Wall Panel " + (i + 1);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].model = "";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].serial = "";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].app = "";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].boot = "";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].onlinestatus = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].rs485.address = i + 1;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].rs485.baudrate = 115200;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].rs485.databits = 8;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].rs485.stopbits = 1;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].rs485.parity = 0xff;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].control[0] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].control[1] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].control[2] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].control[3] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].control[4] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].control[5] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].control[6] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].control[7] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].control[8] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].control[9] = "zz";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramx[0] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramx[1] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramx[2] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramx[3] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramx[4] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramx[5] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramx[6] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramx[7] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramx[8] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramx[9] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramy[0] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramy[1] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramy[2] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramy[3] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramy[4] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramy[5] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramy[6] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramy[7] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramy[8] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramy[9] = new List<int>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramstring[0] = new List<string>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramstring[1] = new List<string>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramstring[2] = new List<string>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramstring[3] = new List<string>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramstring[4] = new List<string>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramstring[5] = new List<string>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramstring[6] = new List<string>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramstring[7] = new List<string>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramstring[8] = new List<string>();
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[i].paramstring[9] = new List<string>();
                }
                ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task = new ObservableCollection<RepoConfig.SchedulerRepo_Task>();
                ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup = new ObservableCollection<RepoConfig.SchedulerRepo_TaskGroup>();
                ((MainWindow)Application.Current.MainWindow).SchedulerRepo.DayGroup = new ObservableCollection<RepoConfig.SchedulerRepo_DayGroup>();
                ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Schedule = new ObservableCollection<RepoConfig.SchedulerRepo_Schedule>();
            }
            // Reached for 'a' and 'c'; resets the live channel state in ActiveRepo: inputs, mixer
            // cross-points and zone outputs. With 'c' alone, network, GPI, scheduler and preset
            // data keep their current values. The sizes are fixed at 18 inputs and 8 outputs
            // whatever ZONEMIXMODEL is. input_in, mixer_mix and output_out must therefore be
            // allocated at least that large even for the smaller model. A shorter array throws
            // IndexOutOfRangeException part way through.
            if(action == 'a' || action == 'c')
            {
                // Each of the 18 inputs gets mode "l", stereolink and phantom off, freq 1000 and
                // pad enabled. Its first filter is disabled, with type "hp", freq 100, gain 0, q
                // 1.41, family "b" and slope 24 for both elements of every pair. Only filter[0] is
                // written, so any further filter slots keep what they held. After the loop, names
                // are assigned by index, and index 9 is switched to mode "n". That switch must
                // stay below the loop, which sets "l" on every input.
                for (int i = 0; i < 18; i++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].mode = "l";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].stereolink = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].phantom = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].freq = 1000;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].enable[0] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].enable[1] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].type[0] = "hp";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].type[1] = "hp";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].freq[0] = 100;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].freq[1] = 100;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].gain[0] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].gain[1] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].q[0] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].q[1] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].family[0] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].family[1] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].slope[0] = 24;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[0].slope[1] = 24;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].pad.enable = true;
                }
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[0].name = "Input 1";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[1].name = "Input 2";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[2].name = "Input 3";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[3].name = "Input 4";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[4].name = "Input 5";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[5].name = "Input 6";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[6].name = "Paging Input";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[7].name = "Paging Tone";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[8].name = "Tone / Message";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[9].name = "Pink / Sine";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[10].name = "Local Input";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[11].name = "Local Input";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[12].name = "Local Input";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[13].name = "Local Input";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[14].name = "Local Input";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[15].name = "Local Input";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[16].name = "Local Input";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[17].name = "Local Input";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[9].mode = "n";
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[9].freq = 1000;
                // The outer index j runs 0 to 7 and the inner index i runs 0 to 17, matching the
                // output and input counts. After the inner loop finishes for a row, column 8 is
                // raised to 0 and unmuted. For j = 3, mixer_mix[3, 8] ends at 0, while [3, 0..7]
                // and [3, 9..17] stay at -96. The column-8 writes must remain after the inner
                // loop, or it would put them back to -96. Index 8 is the input named Tone /
                // Message above.
                for (int j = 0; j < 8; j++)
                {
                    // Every cross-point in the row is unmuted, with both vol elements at -96 and a
                    // range of -96 to 12. Nothing here creates the element or its mute, vol,
                    // volmin and volmax arrays. Each must already exist with at least two entries,
                    // or the first write to it throws.
                    for (int i = 0; i < 18; i++)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, i].mute[0] = false;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, i].mute[1] = false;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, i].vol[0] = -96.0f;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, i].vol[1] = -96.0f;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, i].volmin[0] = -96.0f;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, i].volmin[1] = -96.0f;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, i].volmax[0] = 12.0f;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, i].volmax[1] = 12.0f;
                    }
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, 8].vol[0] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, 8].vol[1] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, 8].mute[0] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[j, 8].mute[1] = false;
                }
                // The eight outputs are named Zone 1 to Zone 8, given mode "s", unmuted, not
                // inverted, and set to vol 0 with a range of -96 to 12. filter[0] is "hp" at 200
                // and filter[1] is "lp" at 12500, both disabled. filter[2] ("tb" at 100) and
                // filter[3] ("tt" at 10000) are enabled with gain 0. filter[4] is disabled at 200,
                // with its two elements typed "lp" and "hp". All five filters use q 1.41, family
                // "b" and slope 6, so filter needs five slots. The compressor is off with
                // threshold -20, ratio 2, attack 10, hold 100 and release 500, and delay is off at
                // 0.
                for (int j = 0; j < 8; j++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].name = "Zone " + (j + 1);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].mode = "s";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].mute[0] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].mute[1] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].invert[0] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].invert[1] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].vol[0] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].vol[1] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].volmin[0] = -96.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].volmin[1] = -96.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].volmax[0] = 12.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].volmax[1] = 12.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].enable[0] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].enable[1] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].type[0] = "hp";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].type[1] = "hp";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].freq[0] = 200;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].freq[1] = 200;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].gain[0] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].gain[1] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].q[0] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].q[1] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].family[0] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].family[1] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].slope[0] = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[0].slope[1] = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].enable[0] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].enable[1] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].type[0] = "lp";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].type[1] = "lp";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].freq[0] = 12500;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].freq[1] = 12500;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].gain[0] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].gain[1] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].q[0] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].q[1] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].family[0] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].family[1] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].slope[0] = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[1].slope[1] = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].enable[0] = true;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].enable[1] = true;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].type[0] = "tb";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].type[1] = "tb";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].freq[0] = 100;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].freq[1] = 100;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].gain[0] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].gain[1] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].q[0] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].q[1] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].family[0] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].family[1] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].slope[0] = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[2].slope[1] = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].enable[0] = true;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].enable[1] = true;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].type[0] = "tt";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].type[1] = "tt";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].freq[0] = 10000;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].freq[1] = 10000;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].gain[0] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].gain[1] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].q[0] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].q[1] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].family[0] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].family[1] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].slope[0] = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[3].slope[1] = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].enable[0] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].enable[1] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].type[0] = "lp";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].type[1] = "hp";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].freq[0] = 200;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].freq[1] = 200;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].gain[0] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].gain[1] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].q[0] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].q[1] = (float)(1.41);
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].family[0] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].family[1] = "b";
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].slope[0] = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].filter[4].slope[1] = 6;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.enable[0] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.enable[1] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.threshold[0] = -20.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.threshold[1] = -20.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.makeup[0] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.makeup[1] = 0.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.ratio[0] = 2.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.ratio[1] = 2.0f;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.knee[0] = 0;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.knee[1] = 0;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.attack[0] = 10;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.attack[1] = 10;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.hold[0] = 100;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.hold[1] = 100;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.release[0] = 500;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].compressor.release[1] = 500;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].delay.enable[0] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].delay.enable[1] = false;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].delay.time[0] = 0;
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[j].delay.time[1] = 0;
                }
            }
            // Reached for 'a' and 'p'. It writes to PresetRepo, except for the preset names, which
            // live in ActiveRepo.device_preset.name. PresetRepo needs ten entries and
            // device_preset.name needs ten slots. The values follow the live channel block with
            // some differences: input filter freq 1000 and slope 6, pad off, and input freq
            // written only for index 9. Output filter[4] is at 1000, and the compressor uses
            // threshold 0, ratio 1, attack 72, hold 72 and release 868. A freshly reset preset
            // therefore does not equal the freshly reset live channels.
            if(action == 'a' || action == 'p')
            {
                // k runs 0 to 9, so the names come out Preset1 to Preset10, with no space, unlike
                // Input 1 or Zone 1. Each pass rewrites one preset's inputs, mixer and outputs in
                // full before moving on. An exception in preset k leaves presets 0 to k-1 reset
                // and the later ones untouched.
                for (int k=0; k<10; k++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_preset.name[k] = "Preset" + (k+1);
                    // Covers the same 18 inputs as the live block, but freq is not written here,
                    // so each preset input keeps its old freq except index 9, which gets 1000
                    // after the names. The first filter is disabled and set to "hp" at 1000, with
                    // slope 6 and q 1.41, and pad is turned off. As in the live block, the name
                    // writes and index 9's mode "n" come after this loop, which set mode "l" on
                    // every input. They must stay below it.
                    for (int i = 0; i < 18; i++)
                    {
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].mode = "l";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].stereolink = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].phantom = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].enable[0] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].enable[1] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].type[0] = "hp";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].type[1] = "hp";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].freq[0] = 1000;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].freq[1] = 1000;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].gain[0] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].gain[1] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].q[0] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].q[1] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].family[0] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].family[1] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].slope[0] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].filter[0].slope[1] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[i].pad.enable = false;
                    }
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[0].name = "Input 1";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[1].name = "Input 2";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[2].name = "Input 3";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[3].name = "Input 4";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[4].name = "Input 5";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[5].name = "Input 6";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[6].name = "Paging Input";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[7].name = "Paging Tone";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[8].name = "Tone / Message";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[9].name = "Pink / Sine";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[10].name = "Local Input";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[11].name = "Local Input";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[12].name = "Local Input";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[13].name = "Local Input";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[14].name = "Local Input";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[15].name = "Local Input";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[16].name = "Local Input";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[17].name = "Local Input";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[9].mode = "n";
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[k].input_in[9].freq = 1000;
                    // Same shape and values as the live mixer reset, applied to PresetRepo[k].
                    // Every cross-point in the eight rows is set to -96, unmuted, with a range of
                    // -96 to 12. Column 8 of each row is then raised to 0 and unmuted, and this
                    // must happen after the inner loop.
                    for (int j = 0; j < 8; j++)
                    {
                        // Writes both elements of mute, vol, volmin and volmax for one
                        // cross-point. The preset's mixer_mix must already hold the element and
                        // its arrays, since nothing here allocates them.
                        for (int i = 0; i < 18; i++)
                        {
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, i].mute[0] = false;
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, i].mute[1] = false;
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, i].vol[0] = -96.0f;
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, i].vol[1] = -96.0f;
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, i].volmin[0] = -96.0f;
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, i].volmin[1] = -96.0f;
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, i].volmax[0] = 12.0f;
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, i].volmax[1] = 12.0f;
                        }
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, 8].vol[0] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, 8].vol[1] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, 8].mute[0] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].mixer_mix[j, 8].mute[1] = false;
                    }
                    // Names, mode, levels and the five-filter layout match the live outputs,
                    // except that filter[4] freq is 1000 instead of 200. The compressor is off
                    // with threshold 0 and ratio 1, using attack 72, hold 72 and release 868 in
                    // place of 10, 100 and 500. Delay is off with time 0. All eight outputs are
                    // written for every preset, whatever ZONEMIXMODEL holds.
                    for (int j = 0; j < 8; j++)
                    {
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].name = "Zone " + (j + 1);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].mode = "s";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].mute[0] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].mute[1] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].invert[0] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].invert[1] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].vol[0] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].vol[1] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].volmin[0] = -96.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].volmin[1] = -96.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].volmax[0] = 12.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].volmax[1] = 12.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].enable[0] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].enable[1] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].type[0] = "hp";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].type[1] = "hp";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].freq[0] = 200;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].freq[1] = 200;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].gain[0] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].gain[1] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].q[0] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].q[1] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].family[0] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].family[1] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].slope[0] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[0].slope[1] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].enable[0] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].enable[1] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].type[0] = "lp";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].type[1] = "lp";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].freq[0] = 12500;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].freq[1] = 12500;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].gain[0] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].gain[1] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].q[0] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].q[1] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].family[0] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].family[1] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].slope[0] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[1].slope[1] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].enable[0] = true;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].enable[1] = true;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].type[0] = "tb";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].type[1] = "tb";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].freq[0] = 100;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].freq[1] = 100;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].gain[0] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].gain[1] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].q[0] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].q[1] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].family[0] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].family[1] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].slope[0] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[2].slope[1] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].enable[0] = true;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].enable[1] = true;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].type[0] = "tt";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].type[1] = "tt";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].freq[0] = 10000;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].freq[1] = 10000;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].gain[0] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].gain[1] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].q[0] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].q[1] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].family[0] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].family[1] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].slope[0] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[3].slope[1] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].enable[0] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].enable[1] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].type[0] = "lp";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].type[1] = "hp";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].freq[0] = 1000;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].freq[1] = 1000;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].gain[0] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].gain[1] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].q[0] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].q[1] = (float)(1.41);
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].family[0] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].family[1] = "b";
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].slope[0] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].filter[4].slope[1] = 6;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.enable[0] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.enable[1] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.threshold[0] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.threshold[1] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.makeup[0] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.makeup[1] = 0.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.ratio[0] = 1.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.ratio[1] = 1.0f;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.knee[0] = 0;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.knee[1] = 0;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.attack[0] = 72;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.attack[1] = 72;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.hold[0] = 72;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.hold[1] = 72;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.release[0] = 868;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].compressor.release[1] = 868;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].delay.enable[0] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].delay.enable[1] = false;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].delay.time[0] = 0;
                        ((MainWindow)Application.Current.MainWindow).PresetRepo[k].output_out[j].delay.time[1] = 0;
                    }
                }
            }
        }
    }
}
