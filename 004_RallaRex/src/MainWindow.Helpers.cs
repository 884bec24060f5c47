/*
 * Builds a backup archive of the connected device's settings. It reads version, config and device
 * data into the shared repositories, fetches all ten presets, and writes a line-based text file
 * with '#' header lines followed by "device", "network", "active" and "presetN" setting lines.
 * When not in offline mode it also pulls the priority and accessory configurations, then copies
 * the text file and the other roaming-folder files into a temporary folder and zips it to the
 * caller's path. A popup window reports each step. Failures after the fetch stage are caught and
 * shown in the popup rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using RallaRex.Helpers;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;
using static System.Net.Mime.MediaTypeNames;
using System.Data;
using System.Diagnostics.Tracing;
using System.Numerics;
using DevComponents.WpfSchedule;
using System.IO.Compression;
using System.Windows;

namespace RallaRex
{
    public partial class MainWindow
    {
        /// <summary>
        /// Entry point for the backup. zipname is the full path of the archive to produce. The
        /// repository fetches at the top run outside any try block, so an exception there reaches
        /// the caller. Everything from writing the text file onward is caught and reported in the
        /// popup.
        /// </summary>
        public bool Helper_AttemptToSaveAllSystemConfigurations(string zipname)
        {
            // The empty file is created at the fixed roaming-folder path and its path is kept. If
            // the helper returns null or an empty string, the whole body is skipped and the method
            // still returns true without writing anything.
            string configFile = Helper_File_GenerateEmptyFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingZoneMixConfigFileName());

            // status_return is never assigned again, so every path returns true. The popup
            // messages are the only place a caller or user can see that writing, accessory
            // retrieval or zipping failed.
            bool status_return = true;

            // One popup instance collects every progress and error message for this run. Each
            // InfoWindow_PrintMessage call below appends to it in order.
            InfoPopupWindow infoPopupWindow = new InfoPopupWindow();

            // Title and rule line printed before any work starts, so the user sees the attempt
            // even if the configuration path is empty.
            infoPopupWindow.InfoWindow_PrintMessage("ZONEMIX Recovery System Backup Attempt");
            infoPopupWindow.InfoWindow_PrintMessage("------------------------------------------------------------------");

            //////GENERATE THE CONFIGURATION FILE
            if (!string.IsNullOrEmpty(configFile))
            {
                //PRE UPDATE.
                infoPopupWindow.InfoWindow_PrintMessage("Retrieving Device Information...");

                // The fetch order matters. Version and config repos are read first,
                // UpdateDeviceModel runs next, and the device repo is read last. The model
                // comparisons further down and the counts in device_config (numinput, numoutput,
                // numfilterout) that bound every loop are all read after these calls.
                RepoManagement.GetDeviceVersionRepo();
                RepoManagement.GetDeviceConfigRepo();
                UpdateDeviceModel();
                RepoManagement.GetDeviceRepo();

                infoPopupWindow.InfoWindow_PrintMessage("Completed");

                infoPopupWindow.InfoWindow_PrintMessage("Retrieving Current Configuration...");

                // Fills ActiveRepo with the live configuration. Every "active" line written below
                // comes from this snapshot.
                RepoManagement.GetActiveRepo_All();

                infoPopupWindow.InfoWindow_PrintMessage("Completed");

                // The handler is created here only so it can be passed by ref. The loop below
                // replaces it with a fresh instance for each preset.
                RallaRex.Repository.RepoConfig.CommandHandler presetCommandHandler = new();
                // Unlike the handler, returnobjects is created once and shared by all ten
                // GetPresetRepo calls. Whatever those calls add to it accumulates across presets,
                // because it is never cleared.
                List<string> returnobjects = new();

                // Presets are fetched for indices 0 to 9, a fixed count of ten. The same count is
                // used when writing preset names and the preset sections, not
                // device_config.numpreset.
                for (int pp = 0; pp < 10; pp++)
                {
                    // A new handler per preset means state left by the previous GetPresetRepo call
                    // is not carried into the next one.
                    presetCommandHandler = new();

                    // The user-facing number is one-based: pp = 0 prints "Retrieving Preset 1
                    // Configuration...".
                    infoPopupWindow.InfoWindow_PrintMessage("Retrieving Preset " + (pp + 1) + " Configuration...");

                    // Both arguments are passed by ref, so the call may replace the handler and
                    // the list it was given. The filled data is read later through PresetRepo[p].
                    RepoManagement.GetPresetRepo(pp, ref presetCommandHandler, ref returnobjects);

                    infoPopupWindow.InfoWindow_PrintMessage("Completed");

                }

                // Covers writing the text file, the priority and accessory downloads, and the zip
                // step. Any exception from the writer or the downloads ends up in the catch that
                // prints "Failed to write file".
                try
                {

                    infoPopupWindow.InfoWindow_PrintMessage("Writing to config files...");

                    // The StreamWriter constructor that takes a path overwrites the file created
                    // above. The using block flushes and closes it before the "Completed" message
                    // and before the file is copied into the archive folder. On an exception the
                    // lines written so far stay in the file.
                    using (StreamWriter sw = new(configFile))
                    {
                        sw.WriteLine("# This is a configuration file for an GardaTra product");
                        // GetModelName supplies the human-readable model for the header. It is not
                        // used to decide which lines are written.
                        sw.WriteLine("# Device: " + GetModelName());
                        // Date and time use the machine's current culture formats, so the header
                        // text differs between locales. Only the tick lines below are
                        // locale-independent numbers.
                        sw.WriteLine("# Date: " + DateTime.Now.ToLongDateString());
                        sw.WriteLine("# Time: " + DateTime.Now.ToLongTimeString());
                        // Builds a DateTime from the six RTC fields read through RepoHandler_Get
                        // and writes its tick count. If the device reports an out-of-range
                        // component, such as month 0, the DateTime constructor throws and the
                        // outer catch reports a write failure. The file then stops after the lines
                        // already written.
                        sw.WriteLine("# DT RTC ticks: " + new DateTime(Repository.RepoHandler_Get.RepoGet_device_rtc_date_year(), Repository.RepoHandler_Get.RepoGet_device_rtc_date_month(), Repository.RepoHandler_Get.RepoGet_device_rtc_date_day(), Repository.RepoHandler_Get.RepoGet_device_rtc_time_hour(), Repository.RepoHandler_Get.RepoGet_device_rtc_time_min(), Repository.RepoHandler_Get.RepoGet_device_rtc_time_sec()).Ticks.ToString());
                        // Local and UTC ticks are written next to the device RTC ticks, so the
                        // three clocks can be compared from the file alone.
                        sw.WriteLine("# DT Local ticks: " + DateTime.Now.Ticks.ToString());
                        sw.WriteLine("# DT UTC ticks: " + DateTime.UtcNow.Ticks.ToString());
                        // Time zone names and offset come from TimeZone.CurrentTimeZone, meaning
                        // the PC running this code, not the device.
                        sw.WriteLine("# TZ Standard Name: " + TimeZone.CurrentTimeZone.StandardName.ToString());
                        sw.WriteLine("# TZ Daylight Name: " + TimeZone.CurrentTimeZone.DaylightName.ToString());
                        // The offset is rounded to one decimal place. A +5:30 zone gives
                        // TotalHours 5.5 and writes "5.5", and a +1:00 zone writes "1". ToString
                        // uses the current culture, so the decimal separator can be a comma.
                        sw.WriteLine("# TZ UTC Offset: " + Math.Round(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours,1).ToString());
                        sw.WriteLine("# Daylight Saving: " + TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now).ToString());
                        // OS version and bitness are recorded only in the header. Nothing below
                        // depends on them.
                        sw.WriteLine("# OS Version: " + Environment.OSVersion.VersionString);
                        sw.WriteLine("# OS Is64Bit: " + Environment.Is64BitOperatingSystem.ToString());
                        // The note states the limits for name strings. The writer itself does not
                        // enforce them: names are written as stored, between double quotes.
                        sw.WriteLine("# Note: Name strings are a maximum of 32 characters, alphanumeric and no commas");
                        sw.WriteLine("#\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 Volume range is from -96.0 to 12.0");
                        sw.WriteLine("# ZONEMIX Control Software: " + Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2));
                        sw.WriteLine("#----------------------------------------------------------------");
                        // Everything in this read-only section is written with a leading '#', the
                        // same prefix as the header lines, so these values appear only as comment
                        // lines.
                        sw.WriteLine("# DEVICE SETTINGS: Do not modify this section");
                        sw.WriteLine("#----------------------------------------------------------------");
                        // The serial is wrapped in double quotes, matching how the quoted string
                        // settings are written further down.
                        sw.WriteLine("# device version serial \"" + ActiveRepo.device_version.serial.ToString() + "\"");
                        // Each version array is printed as its first three elements in brackets,
                        // e.g. app {2, 1, 0} gives "[2,1,0]". The arrays must hold at least three
                        // elements.
                        sw.WriteLine("# device version app [" + ActiveRepo.device_version.app[0].ToString() + "," + ActiveRepo.device_version.app[1].ToString() + "," + ActiveRepo.device_version.app[2].ToString() + "]");
                        sw.WriteLine("# device version boot [" + ActiveRepo.device_version.boot[0].ToString() + "," + ActiveRepo.device_version.boot[1].ToString() + "," + ActiveRepo.device_version.boot[2].ToString() + "]");
                        sw.WriteLine("# device version dsp [" + ActiveRepo.device_version.dsp[0].ToString() + "," + ActiveRepo.device_version.dsp[1].ToString() + "," + ActiveRepo.device_version.dsp[2].ToString() + "]");
                        sw.WriteLine("# device version json [" + ActiveRepo.device_version.json[0].ToString() + "," + ActiveRepo.device_version.json[1].ToString() + "," + ActiveRepo.device_version.json[2].ToString() + "]");
                        // Unlike the fixed-index lines above, pcbrev is joined over all its
                        // elements, each cast to int so it prints as a number. Two elements 1 and
                        // 3 give "[1,3]".
                        sw.WriteLine("# device version pcbrev [" + string.Join(",", ActiveRepo.device_version.pcbrev.Select(item => (int)item)) + "]");
                        // These counts are recorded here and also bound every per-channel loop
                        // below: numinput for inputs, numoutput for outputs, mixer rows and GPIO,
                        // and numfilterout for output filters. numpreset is written but not used
                        // as a loop bound.
                        sw.WriteLine("# device config numinput " + ActiveRepo.device_config.numinput);
                        sw.WriteLine("# device config numoutput " + ActiveRepo.device_config.numoutput);
                        sw.WriteLine("# device config numfilterout " + ActiveRepo.device_config.numfilterout);
                        sw.WriteLine("# device config numpreset " + ActiveRepo.device_config.numpreset);
                        sw.WriteLine("# device config numpcbrev " + ActiveRepo.device_config.numpcbrev);
                        // The MAC is printed as six decimal element values in brackets, not in the
                        // usual hex colon form.
                        sw.WriteLine("# device network mac [" + ActiveRepo.device_network.mac[0].ToString() + "," + ActiveRepo.device_network.mac[1].ToString() + "," + ActiveRepo.device_network.mac[2].ToString() + "," + ActiveRepo.device_network.mac[3].ToString() + "," + ActiveRepo.device_network.mac[4].ToString() + "," + ActiveRepo.device_network.mac[5].ToString() + "]");

                        sw.WriteLine("#----------------------------------------------------------------");
                        sw.WriteLine("# DEVICE SETTINGS: Modifiable section");
                        sw.WriteLine("#----------------------------------------------------------------");

                        // From here on, setting lines have no '#' prefix. String values are
                        // wrapped in double quotes and written exactly as stored.
                        sw.WriteLine("device config name \"" + ActiveRepo.device_config.name.ToString() + "\"");

                        // Writes preset names 1 to 10 from device_preset.name[0..9]. a = 0
                        // produces a line with key "name1".
                        for (int a = 0; a < 10; a++)
                        {
                            sw.WriteLine("device preset name" + (a + 1) + " \"" + ActiveRepo.device_preset.name[a].ToString() + "\"");
                        }

                        // Only the first entry of the user array is written, as "user1".
                        // bool.ToString gives "True" or "False", and ToLower turns it into "true"
                        // or "false". The same pattern is used for every boolean line in this
                        // file.
                        sw.WriteLine("device security user1 name \"" + ActiveRepo.device_security.user[0].name + "\"");
                        sw.WriteLine("device security user1 password \"" + ActiveRepo.device_security.user[0].password + "\"");
                        sw.WriteLine("device security user1 admin " + ActiveRepo.device_security.user[0].admin.ToString().ToLower());

                        sw.WriteLine("#----------------------------------------------------------------");
                        sw.WriteLine("# NETWORK SETTINGS: Modifiable section");
                        sw.WriteLine("#----------------------------------------------------------------");

                        // The network name is an active setting line. The address, subnet,
                        // gateway, DHCP and server lines that follow all carry a leading '#'.
                        sw.WriteLine("device network name \"" + ActiveRepo.device_network.name.ToString() + "\"");
                        // The IPv4 fields are written as four element values in brackets, e.g.
                        // "[192,168,1,10]", behind a '#'.
                        sw.WriteLine("#device network ipaddr [" + ActiveRepo.device_network.ipaddr[0].ToString() + "," + ActiveRepo.device_network.ipaddr[1].ToString() + "," + ActiveRepo.device_network.ipaddr[2].ToString() + "," + ActiveRepo.device_network.ipaddr[3].ToString() + "]");
                        sw.WriteLine("#device network subnet [" + ActiveRepo.device_network.subnet[0].ToString() + "," + ActiveRepo.device_network.subnet[1].ToString() + "," + ActiveRepo.device_network.subnet[2].ToString() + "," + ActiveRepo.device_network.subnet[3].ToString() + "]");
                        sw.WriteLine("#device network gateway [" + ActiveRepo.device_network.gateway[0].ToString() + "," + ActiveRepo.device_network.gateway[1].ToString() + "," + ActiveRepo.device_network.gateway[2].ToString() + "," + ActiveRepo.device_network.gateway[3].ToString() + "]");
                        sw.WriteLine("#device network dhcp " + ActiveRepo.device_network.dhcp.ToString().ToLower());

                        sw.WriteLine("#device network tcpserver enable " + ActiveRepo.device_network.tcpserver.enable.ToString().ToLower());
                        sw.WriteLine("#device network tcpserver port " + ActiveRepo.device_network.tcpserver.port.ToString());
                        sw.WriteLine("#device network udpserver enable " + ActiveRepo.device_network.udpserver.enable.ToString().ToLower());
                        sw.WriteLine("#device network udpserver port " + ActiveRepo.device_network.udpserver.port.ToString());
                        // Two NTP server entries, from ntpaddr indices 0 and 1, are written as
                        // quoted active settings with keys ntpaddr1 and ntpaddr2.
                        sw.WriteLine("device network ntpaddr1 \"" + ActiveRepo.device_network.ntpaddr[0].ToString() + "\"");
                        sw.WriteLine("device network ntpaddr2 \"" + ActiveRepo.device_network.ntpaddr[1].ToString() + "\"");

                        sw.WriteLine("#----------------------------------------------------------------");
                        sw.WriteLine("# RS232 SETTINGS: Modifiable section");
                        sw.WriteLine("#----------------------------------------------------------------");

                        // The baud rate is written through implicit string concatenation with no
                        // quotes.
                        sw.WriteLine("device connection rs232 baudrate " + ActiveRepo.device_connection.rs232.baudrate);

                        sw.WriteLine("#----------------------------------------------------------------");
                        sw.WriteLine("# FRONT PANEL SETTINGS: Modifiable section");
                        sw.WriteLine("#----------------------------------------------------------------");

                        // Contrast and brightness are unquoted numeric values. The six enable
                        // flags that follow are lower-cased booleans.
                        sw.WriteLine("device frontpanel display contrast " + ActiveRepo.device_frontpanel.display.contrast.ToString());
                        sw.WriteLine("device frontpanel display brightness " + ActiveRepo.device_frontpanel.display.brightness.ToString());


                        sw.WriteLine("device frontpanel enable inputvol " + ActiveRepo.device_frontpanel.enable.inputvol.ToString().ToLower());
                        sw.WriteLine("device frontpanel enable outputvol " + ActiveRepo.device_frontpanel.enable.outputvol.ToString().ToLower());
                        sw.WriteLine("device frontpanel enable recallpresets " + ActiveRepo.device_frontpanel.enable.recallpresets.ToString().ToLower());
                        sw.WriteLine("device frontpanel enable audiosettings " + ActiveRepo.device_frontpanel.enable.audiosettings.ToString().ToLower());
                        sw.WriteLine("device frontpanel enable systemsettings " + ActiveRepo.device_frontpanel.enable.systemsettings.ToString().ToLower());
                        sw.WriteLine("device frontpanel enable display " + ActiveRepo.device_frontpanel.enable.display.ToString().ToLower());

                        sw.WriteLine("#----------------------------------------------------------------");
                        sw.WriteLine("# GPIO SETTINGS: Modifiable section");
                        sw.WriteLine("#----------------------------------------------------------------");

                        // One group of six GPI lines is written per index from 0 up to
                        // device_config.numoutput. The one-based suffix ties them together, e.g. i
                        // = 0 gives activeconfig1 through friendlyname1. The gpi arrays must have
                        // at least numoutput entries.
                        for (int i = 0; i < ActiveRepo.device_config.numoutput; i++)
                        {
                            sw.WriteLine("device gpi activeconfig" + (i + 1) + " \"" + ActiveRepo.device_gpi.activeconfig[i].ToString() + "\"");
                            sw.WriteLine("device gpi inactiveconfig" + (i + 1) + " \"" + ActiveRepo.device_gpi.inactiveconfig[i].ToString() + "\"");
                            sw.WriteLine("device gpi activelogic" + (i + 1) + " \"" + ActiveRepo.device_gpi.activeLogic[i].ToString() + "\"");
                            sw.WriteLine("device gpi activeaction" + (i + 1) + " \"" + ActiveRepo.device_gpi.activeaction[i].ToString() + "\"");
                            sw.WriteLine("device gpi inactiveaction" + (i + 1) + " \"" + ActiveRepo.device_gpi.inactiveaction[i].ToString() + "\"");
                            sw.WriteLine("device gpi friendlyname" + (i + 1) + " \"" + ActiveRepo.device_gpi.friendlyName[i].ToString() + "\"");
                        }

                        for (int i = 0; i < ActiveRepo.device_config.numoutput; i++)
                        {
                            // GPO groups use the same numoutput bound and one-based suffix.
                            // duration is the only unquoted value in the group.
                            sw.WriteLine("device gpo config" + (i + 1) + " \"" + ActiveRepo.device_gpo.config[i].ToString() + "\"");
                            sw.WriteLine("device gpo activelogic" + (i + 1) + " \"" + ActiveRepo.device_gpo.activeLogic[i].ToString() + "\"");
                            sw.WriteLine("device gpo duration" + (i + 1) + " " + ActiveRepo.device_gpo.duration[i].ToString());
                            sw.WriteLine("device gpo friendlyname" + (i + 1) + " \"" + ActiveRepo.device_gpo.friendlyName[i].ToString() + "\"");
                        }

                        sw.WriteLine("#----------------------------------------------------------------");
                        sw.WriteLine("# DATE/TIME SETTINGS: Modifiable section");
                        sw.WriteLine("#----------------------------------------------------------------");

                        // tz_offset is written unquoted. tz_region and mode are quoted strings.
                        sw.WriteLine("device rtc tz_offset " + ActiveRepo.device_rtc.tz_offset.ToString());
                        sw.WriteLine("device rtc tz_region \"" + ActiveRepo.device_rtc.tz_region.ToString() + "\"");
                        sw.WriteLine("device rtc mode \"" + ActiveRepo.device_rtc.mode.ToString() + "\"");

                        sw.WriteLine("#----------------------------------------------------------------");
                        sw.WriteLine("# SCHEDULER SETTINGS: Modifiable section");
                        sw.WriteLine("#----------------------------------------------------------------");

                        // Only the scheduler enable flag is written here. The scheduler folder
                        // itself is copied into the archive later, and only when the
                        // daylight-savings folder also exists.
                        sw.WriteLine("device scheduler enable " + ActiveRepo.device_scheduler.enable.ToString().ToLower());

                        sw.WriteLine("#----------------------------------------------------------------");
                        sw.WriteLine("# LOG SETTINGS: Modifiable section");
                        sw.WriteLine("#----------------------------------------------------------------");

                        // When rwd.size is 0, the same ten log lines are written with a leading
                        // '#'. Otherwise they are written as active settings. Both branches emit
                        // identical keys in identical order, so a change to one list should be
                        // mirrored in the other.
                        if (ActiveRepo.device_log.rwd.size == 0)
                        {
                            sw.WriteLine("#device log udp enable " + ActiveRepo.device_log.udp.enable.ToString().ToLower());
                            // The UDP destination is four element values in brackets, as with the
                            // network addresses.
                            sw.WriteLine("#device log udp destination [" + ActiveRepo.device_log.udp.destination[0].ToString() + "," + ActiveRepo.device_log.udp.destination[1].ToString() + "," + ActiveRepo.device_log.udp.destination[2].ToString() + "," + ActiveRepo.device_log.udp.destination[3].ToString() + "]");
                            sw.WriteLine("#device log udp port " + ActiveRepo.device_log.udp.port.ToString());
                            sw.WriteLine("#device log udp format \"" + ActiveRepo.device_log.udp.format.ToString() + "\"");

                            sw.WriteLine("#device log rwd enable " + ActiveRepo.device_log.rwd.enable.ToString().ToLower());
                            sw.WriteLine("#device log rwd written " + ActiveRepo.device_log.rwd.written.ToString());
                            sw.WriteLine("#device log rwd size " + ActiveRepo.device_log.rwd.size.ToString());
                            sw.WriteLine("#device log rwd drive \"" + ActiveRepo.device_log.rwd.drive.ToString() + "\"");

                            sw.WriteLine("#device log uart enable " + ActiveRepo.device_log.uart.enable.ToString().ToLower());
                            sw.WriteLine("#device log uart id \"" + ActiveRepo.device_log.uart.id.ToString() + "\"");
                        }
                        else
                        {
                            // Active form of the log block, used when rwd.size is non-zero. It
                            // writes the UDP, rwd and uart entries without the '#' prefix.
                            sw.WriteLine("device log udp enable " + ActiveRepo.device_log.udp.enable.ToString().ToLower());
                            sw.WriteLine("device log udp destination [" + ActiveRepo.device_log.udp.destination[0].ToString() + "," + ActiveRepo.device_log.udp.destination[1].ToString() + "," + ActiveRepo.device_log.udp.destination[2].ToString() + "," + ActiveRepo.device_log.udp.destination[3].ToString() + "]");
                            sw.WriteLine("device log udp port " + ActiveRepo.device_log.udp.port.ToString());
                            sw.WriteLine("device log udp format \"" + ActiveRepo.device_log.udp.format.ToString() + "\"");

                            sw.WriteLine("device log rwd enable " + ActiveRepo.device_log.rwd.enable.ToString().ToLower());
                            sw.WriteLine("device log rwd written " + ActiveRepo.device_log.rwd.written.ToString());
                            sw.WriteLine("device log rwd size " + ActiveRepo.device_log.rwd.size.ToString());
                            sw.WriteLine("device log rwd drive \"" + ActiveRepo.device_log.rwd.drive.ToString() + "\"");

                            sw.WriteLine("device log uart enable " + ActiveRepo.device_log.uart.enable.ToString().ToLower());
                            sw.WriteLine("device log uart id \"" + ActiveRepo.device_log.uart.id.ToString() + "\"");
                        }

                        sw.WriteLine("#----------------------------------------------------------------");
                        sw.WriteLine("# ACTIVE CONFIGURATION");
                        sw.WriteLine("#----------------------------------------------------------------");

                        // Input names are written for indices 0 up to numinput. Index 9 is skipped
                        // by the condition below. With numinput 10 this yields names for in1 to
                        // in9.
                        for (int i = 0; i < ActiveRepo.device_config.numinput; i++)
                        {
                            // The name of input 10 is not written
                            if (i != 0x9)
                                sw.WriteLine("active in" + (i + 1) + " name \"" + ActiveRepo.input_in[i].name.ToString() + "\"");
                        }

                        // Only the ZONEMIX800 contains the StereoLink Option
                        if(ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
                            sw.WriteLine("active in1 stereolink " + ActiveRepo.input_in[0].stereolink.ToString().ToLower());

                        // Only inputs 1, 2 and 10 have a mode line. The literal 10 is concatenated
                        // into the key, giving "active in10 mode", and the value is read from
                        // index 9. input_in must therefore hold at least ten entries, whatever
                        // numinput is.
                        sw.WriteLine("active in1 mode \"" + ActiveRepo.input_in[0].mode.ToString() + "\"");
                        sw.WriteLine("active in2 mode \"" + ActiveRepo.input_in[1].mode.ToString() + "\"");
                        sw.WriteLine("active in" + 10 + " mode \"" + ActiveRepo.input_in[9].mode.ToString() + "\"");

                        // Phantom power is written only for inputs 1 and 2.
                        sw.WriteLine("active in1 phantom " + ActiveRepo.input_in[0].phantom.ToString().ToLower());
                        sw.WriteLine("active in2 phantom " + ActiveRepo.input_in[1].phantom.ToString().ToLower());

                        // Pad flags are written only for inputs 3 to 6, from indices 2 to 5.
                        sw.WriteLine("active in3 pad enable " + ActiveRepo.input_in[2].pad.enable.ToString().ToLower());
                        sw.WriteLine("active in4 pad enable " + ActiveRepo.input_in[3].pad.enable.ToString().ToLower());
                        sw.WriteLine("active in5 pad enable " + ActiveRepo.input_in[4].pad.enable.ToString().ToLower());
                        sw.WriteLine("active in6 pad enable " + ActiveRepo.input_in[5].pad.enable.ToString().ToLower());

                        // Input 10 (index 9) is the only input with a freq line. The value is
                        // written unquoted.
                        sw.WriteLine("active in" + 10 + " freq " + ActiveRepo.input_in[9].freq.ToString());

                        // Only inputs 1 and 2 get input filter lines, and only their first filter.
                        // Each value goes through the formatter with the FirstElement selector
                        // rather than a mapper entry.
                        for (int i = 0; i < 2; i++)
                        {
                            // Helper_GetStringFormatFromArrayObject_ElementSelect takes the stored
                            // object and a selector enum, and returns the text placed after the
                            // key. The same helper formats every filter, mixer, output, compressor
                            // and delay value below.
                            sw.WriteLine("active in" + (i + 1) + " filter1 enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[i].filter[0].enable, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));
                            sw.WriteLine("active in" + (i + 1) + " filter1 freq " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[i].filter[0].freq, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));
                            sw.WriteLine("active in" + (i + 1) + " filter1 gain " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[i].filter[0].gain, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));
                            sw.WriteLine("active in" + (i + 1) + " filter1 q " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[i].filter[0].q, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));
                            sw.WriteLine("active in" + (i + 1) + " filter1 family " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[i].filter[0].family, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));
                            sw.WriteLine("active in" + (i + 1) + " filter1 slope " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[i].filter[0].slope, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));

                        }

                        // The mixer matrix is written with outputs as the outer loop and inputs as
                        // the inner loop. With numoutput 4 and numinput 10 that is 40 pairs of
                        // four lines each, 160 lines, ordered mixout1in1 to mixout1in10, then
                        // mixout2in1, and so on.
                        for (int i = 0; i < ActiveRepo.device_config.numoutput; i++)
                        {
                            for (int ii = 0; ii < ActiveRepo.device_config.numinput; ii++)
                            {
                                // The selector for each mixer cell comes from
                                // ActiveRepo.mapper.mixoutXin at the same indices, cast to the
                                // helper's enum. For output 2, input 3 (i = 1, ii = 2), the key is
                                // "mixout2in3" and the selector is mapper.mixoutXin[1, 2].
                                sw.WriteLine("active mixout" + (i + 1) + "in" + (ii + 1) + " vol " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.mixer_mix[i, ii].vol, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.mixoutXin[i, ii]));
                                sw.WriteLine("active mixout" + (i + 1) + "in" + (ii + 1) + " volmin " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.mixer_mix[i, ii].volmin, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.mixoutXin[i, ii]));
                                sw.WriteLine("active mixout" + (i + 1) + "in" + (ii + 1) + " volmax " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.mixer_mix[i, ii].volmax, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.mixoutXin[i, ii]));
                                sw.WriteLine("active mixout" + (i + 1) + "in" + (ii + 1) + " mute " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.mixer_mix[i, ii].mute, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.mixoutXin[i, ii]));
                            }
                        }

                        // Per output: name and mode as quoted strings, then invert, mute and
                        // volume values formatted with the selector from mapper.output_out[i].
                        for (int i = 0; i < ActiveRepo.device_config.numoutput; i++)
                        {
                            sw.WriteLine("active out" + (i + 1) + " name \"" + ActiveRepo.output_out[i].name.ToString() + "\"");
                            sw.WriteLine("active out" + (i + 1) + " mode \"" + ActiveRepo.output_out[i].mode.ToString() + "\"");

                            sw.WriteLine("active out" + (i + 1) + " invert " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].invert, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            sw.WriteLine("active out" + (i + 1) + " mute " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].mute, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            sw.WriteLine("active out" + (i + 1) + " vol " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].vol, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            sw.WriteLine("active out" + (i + 1) + " volmin " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].volmin, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            sw.WriteLine("active out" + (i + 1) + " volmax " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].volmax, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));

                            // Each output writes numfilterout filter blocks of seven lines,
                            // numbered from 1. All filters of one output share the same mapper
                            // selector.
                            for (int ii = 0; ii < ActiveRepo.device_config.numfilterout; ii++)
                            {
                                sw.WriteLine("active out" + (i + 1) + " filter" + (ii + 1) + " enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].filter[ii].enable, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                                sw.WriteLine("active out" + (i + 1) + " filter" + (ii + 1) + " type " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].filter[ii].type, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                                sw.WriteLine("active out" + (i + 1) + " filter" + (ii + 1) + " freq " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].filter[ii].freq, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                                sw.WriteLine("active out" + (i + 1) + " filter" + (ii + 1) + " gain " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].filter[ii].gain, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                                sw.WriteLine("active out" + (i + 1) + " filter" + (ii + 1) + " q " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].filter[ii].q, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                                sw.WriteLine("active out" + (i + 1) + " filter" + (ii + 1) + " family " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].filter[ii].family, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                                sw.WriteLine("active out" + (i + 1) + " filter" + (ii + 1) + " slope " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].filter[ii].slope, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            }

                            // Eight compressor lines per output follow the filters. They use the
                            // same per-output selector.
                            sw.WriteLine("active out" + (i + 1) + " compressor enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].compressor.enable, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            sw.WriteLine("active out" + (i + 1) + " compressor threshold " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].compressor.threshold, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            sw.WriteLine("active out" + (i + 1) + " compressor makeup " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].compressor.makeup, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            sw.WriteLine("active out" + (i + 1) + " compressor ratio " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].compressor.ratio, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            sw.WriteLine("active out" + (i + 1) + " compressor knee " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].compressor.knee, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            sw.WriteLine("active out" + (i + 1) + " compressor attack " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].compressor.attack, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            sw.WriteLine("active out" + (i + 1) + " compressor hold " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].compressor.hold, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            sw.WriteLine("active out" + (i + 1) + " compressor release " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].compressor.release, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));

                            // Only the ZONEMIX800 contains the delay option
                            if (ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
                            {
                                // The delay enable and time lines are written only when the model
                                // comparison above matches. Files from other models therefore have
                                // no delay keys.
                                sw.WriteLine("active out" + (i + 1) + " delay enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].delay.enable, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                                sw.WriteLine("active out" + (i + 1) + " delay time " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[i].delay.time, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[i]));
                            }

                        }

                        // Preset sections are written for a fixed ten presets, in the same order
                        // as they were fetched. Their loop bounds for inputs, outputs and filters
                        // come from ActiveRepo.device_config, not from the preset.
                        for (int p = 0; p < 10; p++)
                        {

                            // Runs for preset p before any of its lines are written. The
                            // PresetRepo[p].mapper entries cast to selectors below are read only
                            // after this call.
                            RepoManagement.UpdatePresetXRepositoryMapper(p);

                            // Blank lines around the separator set each preset section apart. They
                            // are the only blank lines in the file.
                            sw.WriteLine("");
                            sw.WriteLine("#----------------------------------------------------------------");
                            sw.WriteLine("# PRESET " + (p + 1) + " CONFIGURATION");
                            sw.WriteLine("#----------------------------------------------------------------");
                            sw.WriteLine("");

                            // Preset input names follow the same rule as the active section:
                            // indices 0 up to numinput, skipping index 9.
                            for (int i = 0; i < ActiveRepo.device_config.numinput; i++)
                            {
                                // The name of input 10 is not written
                                if (i != 0x9)
                                    sw.WriteLine("preset" + (p + 1) + " in" + (i + 1) + " name \"" + PresetRepo[p].input_in[i].name.ToString() + "\"");
                            }

                            // Preset keys are the active keys with a "presetN" prefix, e.g. p = 0
                            // gives "preset1 in1 mode". The same fixed inputs 1, 2 and 10 are
                            // used.
                            sw.WriteLine("preset" + (p + 1) + " in1 mode \"" + PresetRepo[p].input_in[0].mode.ToString() + "\"");
                            sw.WriteLine("preset" + (p + 1) + " in2 mode \"" + PresetRepo[p].input_in[1].mode.ToString() + "\"");
                            sw.WriteLine("preset" + (p + 1) + " in" + 10 + " mode \"" + PresetRepo[p].input_in[9].mode.ToString() + "\"");

                            // Phantom flags for inputs 1 and 2 of this preset, lower-cased like
                            // every boolean.
                            sw.WriteLine("preset" + (p + 1) + " in1 phantom " + PresetRepo[p].input_in[0].phantom.ToString().ToLower());
                            sw.WriteLine("preset" + (p + 1) + " in2 phantom " + PresetRepo[p].input_in[1].phantom.ToString().ToLower());

                            // Only the ZONEMIX800 contains the stereolink option
                            if (ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
                            {
                                // Here the stereolink line comes after the phantom lines. In the
                                // active section it comes before the mode lines. Key order
                                // therefore differs between the two sections.
                                sw.WriteLine("preset" + (p + 1) + " in1 stereolink " + PresetRepo[p].input_in[0].stereolink.ToString().ToLower());
                            }

                            // Pad flags for inputs 3 to 6 and the input-10 frequency for this
                            // preset. These mirror the active section.
                            sw.WriteLine("preset" + (p + 1) + " in3 pad enable " + PresetRepo[p].input_in[2].pad.enable.ToString().ToLower());
                            sw.WriteLine("preset" + (p + 1) + " in4 pad enable " + PresetRepo[p].input_in[3].pad.enable.ToString().ToLower());
                            sw.WriteLine("preset" + (p + 1) + " in5 pad enable " + PresetRepo[p].input_in[4].pad.enable.ToString().ToLower());
                            sw.WriteLine("preset" + (p + 1) + " in6 pad enable " + PresetRepo[p].input_in[5].pad.enable.ToString().ToLower());
                            sw.WriteLine("preset" + (p + 1) + " in" + 10 + " freq " + PresetRepo[p].input_in[9].freq.ToString());

                            // Input filter 1 of inputs 1 and 2 for this preset. It uses the fixed
                            // FirstElement selector, as in the active section.
                            for (int i = 0; i < 2; i++)
                            {
                                sw.WriteLine("preset" + (p + 1) + " in" + (i + 1) + " filter1 enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].input_in[i].filter[0].enable, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));
                                sw.WriteLine("preset" + (p + 1) + " in" + (i + 1) + " filter1 freq " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].input_in[i].filter[0].freq, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));
                                sw.WriteLine("preset" + (p + 1) + " in" + (i + 1) + " filter1 gain " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].input_in[i].filter[0].gain, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));
                                sw.WriteLine("preset" + (p + 1) + " in" + (i + 1) + " filter1 q " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].input_in[i].filter[0].q, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));
                                sw.WriteLine("preset" + (p + 1) + " in" + (i + 1) + " filter1 family " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].input_in[i].filter[0].family, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));
                                sw.WriteLine("preset" + (p + 1) + " in" + (i + 1) + " filter1 slope " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].input_in[i].filter[0].slope, MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement));

                            }

                            // The preset mixer matrix uses the same output-major order as the
                            // active one. The selectors come from PresetRepo[p].mapper.mixoutXin,
                            // not ActiveRepo.mapper.
                            for (int i = 0; i < ActiveRepo.device_config.numoutput; i++)
                            {
                                for (int ii = 0; ii < ActiveRepo.device_config.numinput; ii++)
                                {
                                    sw.WriteLine("preset" + (p + 1) + " mixout" + (i + 1) + "in" + (ii + 1) + " vol " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].mixer_mix[i, ii].vol, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.mixoutXin[i, ii]));
                                    sw.WriteLine("preset" + (p + 1) + " mixout" + (i + 1) + "in" + (ii + 1) + " volmin " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].mixer_mix[i, ii].volmin, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.mixoutXin[i, ii]));
                                    sw.WriteLine("preset" + (p + 1) + " mixout" + (i + 1) + "in" + (ii + 1) + " volmax " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].mixer_mix[i, ii].volmax, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.mixoutXin[i, ii]));
                                    sw.WriteLine("preset" + (p + 1) + " mixout" + (i + 1) + "in" + (ii + 1) + " mute " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].mixer_mix[i, ii].mute, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.mixoutXin[i, ii]));
                                }
                            }

                            // Per-output preset data. Every formatted value uses
                            // PresetRepo[p].mapper.output_out[i] as its selector.
                            for (int i = 0; i < ActiveRepo.device_config.numoutput; i++)
                            {
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " name \"" + PresetRepo[p].output_out[i].name.ToString() + "\"");
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " mode \"" + PresetRepo[p].output_out[i].mode.ToString() + "\"");

                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " invert " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].invert, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " mute " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].mute, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " vol " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].vol, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " volmin " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].volmin, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " volmax " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].volmax, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));

                                // Preset output filters: numfilterout blocks per output, with the
                                // same seven keys as the active section.
                                for (int ii = 0; ii < ActiveRepo.device_config.numfilterout; ii++)
                                {
                                    sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " filter" + (ii + 1) + " enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].filter[ii].enable, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                    sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " filter" + (ii + 1) + " type " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].filter[ii].type, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                    sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " filter" + (ii + 1) + " freq " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].filter[ii].freq, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                    sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " filter" + (ii + 1) + " gain " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].filter[ii].gain, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                    sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " filter" + (ii + 1) + " q " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].filter[ii].q, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                    sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " filter" + (ii + 1) + " family " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].filter[ii].family, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                    sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " filter" + (ii + 1) + " slope " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].filter[ii].slope, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));

                                }

                                // Preset compressor lines, in the same eight-key order as the
                                // active section.
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " compressor enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].compressor.enable, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " compressor threshold " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].compressor.threshold, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " compressor makeup " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].compressor.makeup, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " compressor ratio " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].compressor.ratio, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " compressor knee " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].compressor.knee, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " compressor attack " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].compressor.attack, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " compressor hold " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].compressor.hold, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " compressor release " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].compressor.release, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));

                                // Only the ZONEMIX800 contains the delay option
                                if (ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
                                {
                                    // Preset delay lines are written under the same model
                                    // condition as the active delay lines.
                                    sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " delay enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].delay.enable, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                    sw.WriteLine("preset" + (p + 1) + " out" + (i + 1) + " delay time " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[p].output_out[i].delay.time, (MainWindow.Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[p].mapper.output_out[i]));
                                }
                            }

                        }

                        // The security enable flag is the last line of the file, written after all
                        // ten preset sections rather than with the other security lines near the
                        // top.
                        sw.WriteLine("device security enable " + ActiveRepo.device_security.enable.ToString().ToLower());
                    }

                    // Printed after the using block has closed the writer, so the text file is
                    // complete on disk at this point.
                    infoPopupWindow.InfoWindow_PrintMessage("Completed");

                    //CLEANUP / NEXT STEP

                    if (OfflineModeFlag == false)
                    {
                        // Priority retrieval runs only when not in offline mode. A false result
                        // prints a failure message and processing continues.
                        infoPopupWindow.InfoWindow_PrintMessage("Retrieving priority configuration...");

                        if (Helper_Priority_DownloadConfigFromDevice() == false)
                        {
                            infoPopupWindow.InfoWindow_PrintMessage("Failed to retrieve priority configuration...");
                        }
                        else
                        {
                            infoPopupWindow.InfoWindow_PrintMessage("Completed");
                        }

                        // result holds the latest status string from the accessory helpers.
                        // needBypass selects the per-accessory download when no zip is available
                        // or extraction fails.
                        string result = string.Empty;
                        bool needBypass = false;

                        //Zone Control Unit(ZCU)
                        infoPopupWindow.InfoWindow_PrintMessage("Attempting to retrieve accessory configuration...");

                        // The helper reports its outcome as a string. Any string containing
                        // "ERROR" is treated as a failure. Otherwise the text is compared against
                        // one exact success message.
                        var tempresult = Helper_AccessoryFunctionHelpers.Helper_DownloadAccessoryZippedConfiguration();
                        result = tempresult;

                        if (tempresult.Contains("ERROR"))
                        {
                           // On a download error the helper's full string is printed. No
                           // individual retrieval is attempted in this case.
                           infoPopupWindow.InfoWindow_PrintMessage("Failed to retrieve accessory configuration...");
                            infoPopupWindow.InfoWindow_PrintMessage("Error is: " + result);
                        }
                        else
                        {
                            // Exact string match. If the helper's wording changes, this branch is
                            // no longer taken and the code tries to unzip a file that may not
                            // exist.
                            if (result == "SUCCESS: No zip file exists.")
                            {
                                // With no zip on the device, the per-accessory download below is
                                // used instead.
                                needBypass = true;
                            }
                            else
                            {
                                // Extraction of the downloaded accessory zip is judged by the same
                                // "ERROR" substring test. An error also sets needBypass.
                                var tempResult = Helper_AccessoryFunctionHelpers.Helper_UnzipAccessoryConfigurationZipFile();
                                result = tempResult;

                                if (tempResult.Contains("ERROR"))
                                {
                                    needBypass = true;
                                    infoPopupWindow.InfoWindow_PrintMessage("Failed to extract accessory configuration...");

                                }
                                else
                                {
                                    infoPopupWindow.InfoWindow_PrintMessage("Completed");
                                }
                            }                            

                            if (needBypass)
                            {
                                infoPopupWindow.InfoWindow_PrintMessage("Attempting to retrieve accessory individually...");

                                // Downloads each accessory configuration separately, passing
                                // false. For this helper an empty string means success and any
                                // other text means failure.
                                var tempResult = Helper_AccessoryFunctionHelpers.Helper_DownloadAccessoryConfigurationIndividually(false);
                                result = tempResult;

                                if (result != string.Empty)
                                {
                                    infoPopupWindow.InfoWindow_PrintMessage("Failed to retrieve accessory individually...");
                                }
                                else
                                {
                                    infoPopupWindow.InfoWindow_PrintMessage("Completed");
                                }
                            }                            
                        }

                    }

                    //Zip everything here.....
                    try
                    {

                        // An existing archive at zipname is deleted first, because
                        // ZipFile.CreateFromDirectory throws when the destination file already
                        // exists.
                        if (File.Exists(zipname))
                        {
                            File.Delete(zipname);
                        }

                        infoPopupWindow.InfoWindow_PrintMessage("Zipping everything...");

                        // All archive contents are staged in this roaming temp folder.
                        // Directory.CreateDirectory does nothing if it already exists.
                        var tempPath = Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName();

                        Directory.CreateDirectory(tempPath);

                        // The text file is copied under a fixed name at the root of the staging
                        // folder, overwriting any earlier copy.
                        if (File.Exists(configFile))
                        {
                            File.Copy(configFile, tempPath + "\\ZONEMIX_Configuration.txt", true);
                        }

                        // The priority file is included only if it exists. Offline mode or a
                        // failed priority download may leave none.
                        if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName()))
                        {
                            File.Copy(Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName(), tempPath + "\\priority.cfg", true);
                        }

                        // An accessory zip, when present, goes into a SlavesConfiguration
                        // subfolder. The subfolder is created on demand before the copy.
                        if (File.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName()))
                        {
                            if (!Directory.Exists(tempPath + "\\SlavesConfiguration"))
                            {
                                Directory.CreateDirectory(tempPath + "\\SlavesConfiguration");
                            }

                            File.Copy(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName(), tempPath + "\\SlavesConfiguration\\slavesConfiguration.zip", true);
                        }

                        // The slave folder copy runs with no existence check, unlike the files
                        // above. What happens when the source is missing depends on
                        // Helper_CopyDirectory.
                        MainWindowHelper.Helper_CopyDirectory(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), tempPath + "\\slaves");

                        // Daylight-savings and scheduler folders are copied only when both exist.
                        // If either is missing, neither is included.
                        if (Directory.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFolderName()) && Directory.Exists(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFolderName()))
                        {
                            MainWindowHelper.Helper_CopyDirectory(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFolderName(), tempPath + "\\daylightSavings");
                            MainWindowHelper.Helper_CopyDirectory(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFolderName(), tempPath + "\\scheduler");
                        }

                        // Zips the contents of the staging folder, with entries relative to it,
                        // into zipname.
                        ZipFile.CreateFromDirectory(tempPath, zipname);
                        // The staging folder is removed recursively only after a successful zip.
                        // If CreateFromDirectory throws, this line is skipped and the folder stays
                        // on disk.
                        Directory.Delete(tempPath, true);

                        infoPopupWindow.InfoWindow_PrintMessage("Completed");
                    }
                    catch (Exception ex)
                    {
                        // Zip-stage errors are reported here and stop at this catch. They do not
                        // reach the outer catch, and the method still returns normally.
                        infoPopupWindow.InfoWindow_PrintMessage("Failed to zip file. Error: " + ex.Message);

                    }
                }
                catch (Exception ex)
                {
                    // Catches exceptions from writing the text file and from the priority and
                    // accessory steps. It prints the exception message instead of rethrowing.
                    infoPopupWindow.InfoWindow_PrintMessage("Failed to write file. Error: " + ex.Message);
                }
            }

            // Returns the initial true. Success or failure of the individual steps is visible only
            // through the popup messages.
            return status_return;
        }

    }
}
