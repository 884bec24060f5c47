/*
 * Builds a backup archive of the connected device's settings. When online, it first refreshes the
 * shared ActiveRepo from the hardware and can also read every preset slot into PresetRepo. It then
 * writes a line-oriented text file: '#' lines carry header and informational values, and the other
 * lines are keyword-and-value settings grouped into device, active and preset sections. Next it
 * can pull priority and accessory configurations from the device. It copies the chosen pieces into
 * a temporary folder and zips that folder to the requested path. Problems are reported through
 * alert popups and folded into a single boolean result.
 */
using System;
using System.Net.NetworkInformation;
using System.IO.Compression;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Linq;
using System.Reflection;
using System.Management; // System.Management.dll必要
using Newtonsoft.Json.Linq; // Newtonsoft.JSON必要
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Drawing.Imaging;
using System.Windows.Media.Media3D;
using System.Net.Sockets;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using Newtonsoft.Json;
using System.Windows.Markup;
using RallaRex.Repository;
using static System.Net.Mime.MediaTypeNames;
using System.Drawing.Text;
using System.Net.Http;
using RallaRex.Helpers;
using System.Diagnostics.Eventing.Reader;
using DevComponents.WpfSchedule;

namespace RallaRex
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Saves the selected configuration groups into the zip at zipname and returns whether it
        /// succeeded. The flags are independent of each other. The active, preset and device flags
        /// choose which sections of the text file are written. The priority and accessory flags
        /// trigger extra downloads when online, and the scheduler flag copies local folders.
        /// runningSilentMode only hides the final success popup; error popups still appear. The
        /// method returns false on a preset read failure, a failed priority download, or an
        /// exception while writing or zipping. Accessory problems only raise a popup.
        /// </summary>
        public bool Helper_SaveAllSystemConfigurations(string zipname, bool saveActiveConfigFlag, bool savePresetConfigFlag, bool saveDeviceConfigFlag, 
                                                       bool saveDevicePriorityConfigFlag, bool saveAccessoriesConfigFlag, bool saveSchedulerAndDaylightSavingsConfigFlag, bool runningSilentMode)
        {

            // The returned path is the single working text file for this save. If it comes back
            // null or empty, every step below is skipped and the method returns true.
            string configfile = Helper_File_GenerateEmptyFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingZoneMixConfigFileName()); // Create empty config file (delete if exist)
            // Starts as true. Later failures set it to false without stopping the remaining steps,
            // except the preset read failure, which returns at once.
            bool returnValue = true;

            if (!String.IsNullOrEmpty(configfile))
            {

                // Generate config file if not offline as we need interaction with hardware
                if (!OfflineModeFlag)
                {
                    // These reads refresh ActiveRepo from the hardware before anything is written,
                    // in the order version, config, model update, device, then all active
                    // repositories. In offline mode they are skipped, and whatever ActiveRepo
                    // already holds is written instead.
                    RepoManagement.GetDeviceVersionRepo();
                    RepoManagement.GetDeviceConfigRepo();
                    UpdateDeviceModel();
                    RepoManagement.GetDeviceRepo();
                    RepoManagement.GetActiveRepo_All();

                    // PRESET Config  - - - - - - - - - - - - - - - - - - - - - - - - - - - -  -
                    if (savePresetConfigFlag)
                    {
                        // Preset data is read only when presets are to be saved, with one
                        // GetPresetRepo call per slot. The progress display stays open until
                        // ProgressStop below.
                        ProgressStart("Reading preset configuration from device");
                        RepoConfig.CommandHandler cmd = new RepoConfig.CommandHandler();
                        // Collects the names of commands that failed across all ten preset reads.
                        // A failure in one slot does not stop the later slots from being read.
                        List<string> failedcmds = new List<string>();	// temporary list of failed commands
                        // The slot count is fixed at ten here, matching the ten preset names and
                        // ten preset sections written later, independent of numpreset.
                        for (int n = 0; n < 10; n++)
                        {
                            // A new CommandHandler is created for every slot, so each preset read
                            // gets its own handler passed by ref instead of the previous slot's.
                            cmd = new RepoConfig.CommandHandler();
                            RepoManagement.GetPresetRepo(n, ref cmd, ref failedcmds);
                            // Integer percentage against numpreset. For example, with numpreset 10
                            // and n = 3 this reports 100 * 3 / 10 = 30. The last value reported is
                            // 90, because the loop ends before n reaches 10.
                            ProgressUpdate(100 * n / ActiveRepo.device_config.numpreset);
                        }
                        // Failed command names are appended directly after this prefix, with no
                        // separator between them.
                        string errors = "Could not read configuration from device. Failed commands are:\n ";
                        foreach (var item in failedcmds) { errors += item; }
                        // ProgressStop runs before the failure check, so the progress display is
                        // closed on both the success and the failure path.
                        ProgressStop();
                        if (failedcmds.Count > 0)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage(errors, "Error", PromptAlertWindowButtonEnum.Continue);
                            // Returns before the text file is filled or any zip work starts,
                            // leaving the freshly created config file empty. Any existing archive
                            // at zipname is left untouched, because its deletion happens later.
                            return false;
                        }
                    }
                }

                // This outer try covers writing the text file and also the priority and accessory
                // downloads that follow it. An exception anywhere in that range lands in the
                // "Could not write file" handler at the end; zipping errors are handled by the
                // inner try instead.
                try
                {
                    // The writer is disposed when this block ends, before the file is copied into
                    // the temp folder further down, so the copy sees the fully flushed content.
                    using (StreamWriter newTask = new StreamWriter(configfile))
                    {

                        // Write the config header
                        newTask.WriteLine("# This is a configuration file for an GardaTra product"); ;
                        // Header lines all start with '#', the same marker used for every
                        // non-setting line in the file.
                        newTask.WriteLine("# Device: " + GetModelName());
                        newTask.WriteLine("# Date: " + DateTime.Now.ToLongDateString());
                        newTask.WriteLine("# Time: " + DateTime.Now.ToLongTimeString());
                        // Rebuilds the device clock as a DateTime from its six RTC fields and
                        // records its Ticks next to the PC's local and UTC ticks, so device and PC
                        // times sit side by side in the same unit. If the device reports a field
                        // out of range, for example month 0, the DateTime constructor throws and
                        // the outer handler reports a write failure.
                        newTask.WriteLine("# DT RTC ticks: " + new DateTime(RallaRex.Repository.RepoHandler_Get.RepoGet_device_rtc_date_year(), RallaRex.Repository.RepoHandler_Get.RepoGet_device_rtc_date_month(), RallaRex.Repository.RepoHandler_Get.RepoGet_device_rtc_date_day(), RallaRex.Repository.RepoHandler_Get.RepoGet_device_rtc_time_hour(), RallaRex.Repository.RepoHandler_Get.RepoGet_device_rtc_time_min(), RallaRex.Repository.RepoHandler_Get.RepoGet_device_rtc_time_sec()).Ticks.ToString());
                        newTask.WriteLine("# DT Local ticks: " + DateTime.Now.Ticks.ToString());
                        newTask.WriteLine("# DT UTC ticks: " + DateTime.UtcNow.Ticks.ToString());
                        newTask.WriteLine("# TZ Standard Name: " + TimeZone.CurrentTimeZone.StandardName.ToString());
                        newTask.WriteLine("# TZ Daylight Name: " + TimeZone.CurrentTimeZone.DaylightName.ToString());
                        // The PC's current UTC offset in hours, rounded to one decimal place. For
                        // example, a +5:30 zone writes 5.5 and a -3:30 zone writes -3.5.
                        newTask.WriteLine("# TZ UTC Offset: " + Math.Round(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours, 1).ToString());
                        // Evaluated at the moment of saving, so two files saved on the same PC in
                        // and out of daylight saving time differ on this line.
                        newTask.WriteLine("# Daylight Saving: " + TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now).ToString());
                        newTask.WriteLine("# OS Version: " + Environment.OSVersion.VersionString);
                        newTask.WriteLine("# OS Is64Bit: " + Environment.Is64BitOperatingSystem.ToString());
                        newTask.WriteLine("# Note: Name strings are a maximum of 32 characters, alphanumeric and no commas");
                        // The leading characters are non-breaking spaces (U+00A0), which indent
                        // this continuation note under the previous note line.
                        newTask.WriteLine("#\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 Volume range is from -96.0 to 12.0");
                        newTask.WriteLine("# ZONEMIX Control Software: " + Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2));
                        
                        // Everything from here through the MAC line is always written, whatever
                        // the flags, and every one of these lines carries the '#' marker.
                        newTask.WriteLine("#----------------------------------------------------------------");
                        newTask.WriteLine("# DEVICE SETTINGS: Do not modify this section");
                        newTask.WriteLine("#----------------------------------------------------------------");
                        newTask.WriteLine("# device version serial \"" + ActiveRepo.device_version.serial.ToString() + "\"");
                        // Each version block writes exactly three elements, [0] to [2], of its
                        // array, while pcbrev below writes however many elements it holds.
                        newTask.WriteLine("# device version app [" + ActiveRepo.device_version.app[0].ToString()
                                       + "," + ActiveRepo.device_version.app[1].ToString()
                                       + "," + ActiveRepo.device_version.app[2].ToString() + "]");
                        newTask.WriteLine("# device version boot [" + ActiveRepo.device_version.boot[0].ToString()
                                       + "," + ActiveRepo.device_version.boot[1].ToString()
                                       + "," + ActiveRepo.device_version.boot[2].ToString() + "]");
                        newTask.WriteLine("# device version dsp [" + ActiveRepo.device_version.dsp[0].ToString()
                                       + "," + ActiveRepo.device_version.dsp[1].ToString()
                                       + "," + ActiveRepo.device_version.dsp[2].ToString() + "]");
                        newTask.WriteLine("# device version json [" + ActiveRepo.device_version.json[0].ToString()
                                       + "," + ActiveRepo.device_version.json[1].ToString()
                                       + "," + ActiveRepo.device_version.json[2].ToString() + "]");
                        // Unlike the fixed three-element version arrays, pcbrev is joined in full,
                        // so its length decides how many values appear. The Select is an identity
                        // projection.
                        newTask.WriteLine("# device version pcbrev [" +
                        string.Join(",", ActiveRepo.device_version.pcbrev.Select(item => item)) + "]");
                        // These counts set the loop bounds further down for GPIO, mixer, output
                        // and filter lines, in both the active and the preset sections.
                        newTask.WriteLine("# device config numinput " + ActiveRepo.device_config.numinput);
                        newTask.WriteLine("# device config numoutput " + ActiveRepo.device_config.numoutput);
                        newTask.WriteLine("# device config numfilterout " + ActiveRepo.device_config.numfilterout);
                        newTask.WriteLine("# device config numpreset " + ActiveRepo.device_config.numpreset);
                        newTask.WriteLine("# device config numpcbrev " + ActiveRepo.device_config.numpcbrev);
                        // The MAC is written as six comma-separated values in brackets, each
                        // produced by its element's own ToString.
                        newTask.WriteLine("# device network mac [" + ActiveRepo.device_network.mac[0].ToString()
                          + "," + ActiveRepo.device_network.mac[1].ToString()
                          + "," + ActiveRepo.device_network.mac[2].ToString()
                          + "," + ActiveRepo.device_network.mac[3].ToString()
                          + "," + ActiveRepo.device_network.mac[4].ToString()
                          + "," + ActiveRepo.device_network.mac[5].ToString() + "]");

                        // The device section is written only with this flag. Its closing 'device
                        // security enable' line is written separately, after all preset sections.
                        if (saveDeviceConfigFlag)
                        {
                            newTask.WriteLine("#----------------------------------------------------------------");
                            newTask.WriteLine("# DEVICE SETTINGS: Modifiable section");
                            newTask.WriteLine("#----------------------------------------------------------------");
                            // Text values are written between double quotes. Booleans elsewhere
                            // are written bare and lower-cased, so True becomes true.
                            newTask.WriteLine("device config name \"" + ActiveRepo.device_config.name.ToString() + "\"");
                            // Always ten preset names, name1 to name10, taken from
                            // device_preset.name[0] to [9].
                            for (int n = 0; n < 10; n++)
                            {
                                newTask.WriteLine("device preset name" + (n + 1) + " \"" + ActiveRepo.device_preset.name[n].ToString() + "\"");
                            }

                            // Only the first user entry, user[0], is written, under the key user1,
                            // with its admin flag lower-cased.
                            newTask.WriteLine("device security user1 name \"" + ActiveRepo.device_security.user[0].name + "\"");
                            newTask.WriteLine("device security user1 password \"" + ActiveRepo.device_security.user[0].password + "\"");
                            newTask.WriteLine("device security user1 admin " + ActiveRepo.device_security.user[0].admin.ToString().ToLower());

                            newTask.WriteLine("#----------------------------------------------------------------");
                            newTask.WriteLine("# NETWORK SETTINGS: Modifiable section");
                            newTask.WriteLine("#----------------------------------------------------------------");
                            // Only the network name and the two NTP addresses are written as plain
                            // setting lines. The address, subnet, gateway, DHCP and server lines
                            // below carry the '#' prefix, the same marker as the header lines.
                            newTask.WriteLine("device network name \"" + ActiveRepo.device_network.name.ToString() + "\"");
                            newTask.WriteLine("#device network ipaddr [" + ActiveRepo.device_network.ipaddr[0].ToString()
                              + "," + ActiveRepo.device_network.ipaddr[1].ToString()
                              + "," + ActiveRepo.device_network.ipaddr[2].ToString()
                              + "," + ActiveRepo.device_network.ipaddr[3].ToString() + "]");
                            newTask.WriteLine("#device network subnet [" + ActiveRepo.device_network.subnet[0].ToString()
                              + "," + ActiveRepo.device_network.subnet[1].ToString()
                              + "," + ActiveRepo.device_network.subnet[2].ToString()
                              + "," + ActiveRepo.device_network.subnet[3].ToString() + "]");
                            newTask.WriteLine("#device network gateway [" + ActiveRepo.device_network.gateway[0].ToString()
                              + "," + ActiveRepo.device_network.gateway[1].ToString()
                              + "," + ActiveRepo.device_network.gateway[2].ToString()
                              + "," + ActiveRepo.device_network.gateway[3].ToString() + "]");
                            newTask.WriteLine("#device network dhcp " + ActiveRepo.device_network.dhcp.ToString().ToLower());
                            newTask.WriteLine("#device network tcpserver enable " + ActiveRepo.device_network.tcpserver.enable.ToString().ToLower());
                            newTask.WriteLine("#device network tcpserver port " + ActiveRepo.device_network.tcpserver.port);
                            newTask.WriteLine("#device network udpserver enable " + ActiveRepo.device_network.udpserver.enable.ToString().ToLower());
                            newTask.WriteLine("#device network udpserver port " + ActiveRepo.device_network.udpserver.port);
                            // ntpaddr[0] and ntpaddr[1] become ntpaddr1 and ntpaddr2, following
                            // the one-based suffix convention used throughout the file.
                            newTask.WriteLine("device network ntpaddr1 \"" + ActiveRepo.device_network.ntpaddr[0].ToString() + "\"");
                            newTask.WriteLine("device network ntpaddr2 \"" + ActiveRepo.device_network.ntpaddr[1].ToString() + "\"");

                            newTask.WriteLine("#----------------------------------------------------------------");
                            newTask.WriteLine("# RS232 SETTINGS: Modifiable section");
                            newTask.WriteLine("#----------------------------------------------------------------");
                            // The baud rate is written as a bare number, unquoted.
                            newTask.WriteLine("device connection rs232 baudrate " + ActiveRepo.device_connection.rs232.baudrate);

                            newTask.WriteLine("#----------------------------------------------------------------");
                            newTask.WriteLine("# FRONT PANEL SETTINGS: Modifiable section");
                            newTask.WriteLine("#----------------------------------------------------------------");
                            // Contrast and brightness are written as bare numbers, and each
                            // front-panel enable switch as lower-case true or false.
                            newTask.WriteLine("device frontpanel display contrast " + ActiveRepo.device_frontpanel.display.contrast);
                            newTask.WriteLine("device frontpanel display brightness " + ActiveRepo.device_frontpanel.display.brightness);
                            newTask.WriteLine("device frontpanel enable inputvol " + ActiveRepo.device_frontpanel.enable.inputvol.ToString().ToLower());
                            newTask.WriteLine("device frontpanel enable outputvol " + ActiveRepo.device_frontpanel.enable.outputvol.ToString().ToLower());
                            newTask.WriteLine("device frontpanel enable recallpresets " + ActiveRepo.device_frontpanel.enable.recallpresets.ToString().ToLower());
                            newTask.WriteLine("device frontpanel enable audiosettings " + ActiveRepo.device_frontpanel.enable.audiosettings.ToString().ToLower());
                            newTask.WriteLine("device frontpanel enable systemsettings " + ActiveRepo.device_frontpanel.enable.systemsettings.ToString().ToLower());
                            newTask.WriteLine("device frontpanel enable display " + ActiveRepo.device_frontpanel.enable.display.ToString().ToLower());

                            newTask.WriteLine("#----------------------------------------------------------------");
                            newTask.WriteLine("# GPIO SETTINGS: Modifiable section");
                            newTask.WriteLine("#----------------------------------------------------------------");
                            // One block of six GPI lines per index, with the index count taken
                            // from numoutput. For numoutput 4 this gives activeconfig1 through
                            // friendlyname4, 24 lines in all.
                            for (int n = 0; n < ActiveRepo.device_config.numoutput; n++)
                            {
                                // Write gpi settings
                                newTask.WriteLine("device gpi activeconfig" + (n + 1) + " \"" + ActiveRepo.device_gpi.activeconfig[n].ToString() + "\"");
                                // All six settings of one index are written together before the
                                // next index, so the lines are grouped by index rather than by
                                // setting.
                                newTask.WriteLine("device gpi inactiveconfig" + (n + 1) + " \"" + ActiveRepo.device_gpi.inactiveconfig[n].ToString() + "\"");
                                newTask.WriteLine("device gpi activelogic" + (n + 1) + " \"" + ActiveRepo.device_gpi.activeLogic[n].ToString() + "\"");
                                newTask.WriteLine("device gpi activeaction" + (n + 1) + " \"" + ActiveRepo.device_gpi.activeaction[n].ToString() + "\"");
                                newTask.WriteLine("device gpi inactiveaction" + (n + 1) + " \"" + ActiveRepo.device_gpi.inactiveaction[n].ToString() + "\"");
                                newTask.WriteLine("device gpi friendlyname" + (n + 1) + " \"" + ActiveRepo.device_gpi.friendlyName[n].ToString() + "\"");
                            }

                            // GPO blocks follow all the GPI blocks and use the same numoutput
                            // count, four lines per index.
                            for (int n = 0; n < ActiveRepo.device_config.numoutput; n++)
                            {
                                // Write gpo settings
                                newTask.WriteLine("device gpo config" + (n + 1) + " \"" + ActiveRepo.device_gpo.config[n].ToString() + "\"");
                                newTask.WriteLine("device gpo activelogic" + (n + 1) + " \"" + ActiveRepo.device_gpo.activeLogic[n].ToString() + "\"");
                                // duration is the only GPO value written without quotes.
                                newTask.WriteLine("device gpo duration" + (n + 1) + " " + ActiveRepo.device_gpo.duration[n].ToString());
                                newTask.WriteLine("device gpo friendlyname" + (n + 1) + " \"" + ActiveRepo.device_gpo.friendlyName[n].ToString() + "\"");
                            }

                            newTask.WriteLine("#----------------------------------------------------------------");
                            newTask.WriteLine("# DATE/TIME SETTINGS: Modifiable section");
                            newTask.WriteLine("#----------------------------------------------------------------");
                            // tz_offset is written bare, while tz_region and mode are quoted
                            // strings.
                            newTask.WriteLine("device rtc tz_offset " + ActiveRepo.device_rtc.tz_offset);
                            newTask.WriteLine("device rtc tz_region \"" + ActiveRepo.device_rtc.tz_region.ToString() + "\"");
                            newTask.WriteLine("device rtc mode \"" + ActiveRepo.device_rtc.mode.ToString() + "\"");

                            newTask.WriteLine("#----------------------------------------------------------------");
                            newTask.WriteLine("# SCHEDULER SETTINGS: Modifiable section");
                            newTask.WriteLine("#----------------------------------------------------------------");
                            // Only the scheduler enable flag goes into the text file. The
                            // scheduler folder itself is copied separately when
                            // saveSchedulerAndDaylightSavingsConfigFlag is set.
                            newTask.WriteLine("device scheduler enable " + ActiveRepo.device_scheduler.enable.ToString().ToLower());

                            newTask.WriteLine("#----------------------------------------------------------------");
                            newTask.WriteLine("# LOG SETTINGS: Modifiable section");
                            newTask.WriteLine("#----------------------------------------------------------------");
                            // A rwd size of zero selects the branch that writes all ten log
                            // settings with the '#' prefix, for example "#device log rwd size 0".
                            // Any other size writes the same ten settings as plain lines.
                            if (ActiveRepo.device_log.rwd.size == 0)
                            {
                                newTask.WriteLine("#device log udp enable " + ActiveRepo.device_log.udp.enable.ToString().ToLower());
                                newTask.WriteLine("#device log udp destination [" + ActiveRepo.device_log.udp.destination[0].ToString()
                                  + "," + ActiveRepo.device_log.udp.destination[1].ToString()
                                  + "," + ActiveRepo.device_log.udp.destination[2].ToString()
                                  + "," + ActiveRepo.device_log.udp.destination[3].ToString() + "]");
                                newTask.WriteLine("#device log udp port " + ActiveRepo.device_log.udp.port);
                                newTask.WriteLine("#device log udp format \"" + ActiveRepo.device_log.udp.format.ToString() + "\"");
                                newTask.WriteLine("#device log rwd enable " + ActiveRepo.device_log.rwd.enable.ToString().ToLower());
                                newTask.WriteLine("#device log rwd written " + ActiveRepo.device_log.rwd.written.ToString());
                                newTask.WriteLine("#device log rwd size " + ActiveRepo.device_log.rwd.size);
                                newTask.WriteLine("#device log rwd drive \"" + ActiveRepo.device_log.rwd.drive.ToString() + "\"");
                                newTask.WriteLine("#device log uart enable " + ActiveRepo.device_log.uart.enable.ToString().ToLower());
                                newTask.WriteLine("#device log uart id \"" + ActiveRepo.device_log.uart.id.ToString() + "\"");
                            }
                            else
                            {
                                // Same keys in the same order as the branch above, only without
                                // the '#' prefix.
                                newTask.WriteLine("device log udp enable " + ActiveRepo.device_log.udp.enable.ToString().ToLower());
                                newTask.WriteLine("device log udp destination [" + ActiveRepo.device_log.udp.destination[0].ToString()
                                  + "," + ActiveRepo.device_log.udp.destination[1].ToString()
                                  + "," + ActiveRepo.device_log.udp.destination[2].ToString()
                                  + "," + ActiveRepo.device_log.udp.destination[3].ToString() + "]");
                                newTask.WriteLine("device log udp port " + ActiveRepo.device_log.udp.port);
                                newTask.WriteLine("device log udp format \"" + ActiveRepo.device_log.udp.format.ToString() + "\"");
                                newTask.WriteLine("device log rwd enable " + ActiveRepo.device_log.rwd.enable.ToString().ToLower());
                                newTask.WriteLine("device log rwd written " + ActiveRepo.device_log.rwd.written.ToString());
                                newTask.WriteLine("device log rwd size " + ActiveRepo.device_log.rwd.size);
                                newTask.WriteLine("device log rwd drive \"" + ActiveRepo.device_log.rwd.drive.ToString() + "\"");
                                newTask.WriteLine("device log uart enable " + ActiveRepo.device_log.uart.enable.ToString().ToLower());
                                newTask.WriteLine("device log uart id \"" + ActiveRepo.device_log.uart.id.ToString() + "\"");
                            }
                        }

                        // ACTIVE Config  - - - - - - - - - - - - - - - - - - - - - - - - - - - -  -
                        if (saveActiveConfigFlag)
                        {
                            // The active section is written purely from ActiveRepo; no device
                            // reads happen while it is produced.
                            newTask.WriteLine("#----------------------------------------------------------------");
                            newTask.WriteLine("# ACTIVE CONFIGURATION");
                            newTask.WriteLine("#----------------------------------------------------------------");

                            // Write input settings, except the hidden input10 channel
                            for (int n = 0; n < ActiveRepo.device_config.numinput; n++)
                            {
                                // Index 9 is skipped, so names run in1 to in9 even when numinput
                                // is 10, while input 10's mode and freq are still written
                                // explicitly below. The direct [9] accesses mean input_in must
                                // hold at least ten entries whatever numinput is.
                                if (n != 9) { newTask.WriteLine("active in" + (n + 1) + " name \"" + ActiveRepo.input_in[n].name.ToString() + "\""); }
                            }
                            // The stereolink line is written only when ZONEMIXMODEL equals this
                            // one model value; other models get no stereolink line in the active
                            // section.
                            if (ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4)
                                newTask.WriteLine("active in1 stereolink " + ActiveRepo.input_in[0].stereolink.ToString().ToLower());
                            // Mode and phantom are written for inputs 1 and 2 only, and pad enable
                            // only for inputs 3 to 6. These indexes are fixed and do not follow
                            // numinput.
                            newTask.WriteLine("active in1 mode \"" + ActiveRepo.input_in[0].mode.ToString() + "\"");
                            newTask.WriteLine("active in2 mode \"" + ActiveRepo.input_in[1].mode.ToString() + "\"");
                            newTask.WriteLine("active in" + 10 + " mode \"" + ActiveRepo.input_in[9].mode.ToString() + "\"");
                            newTask.WriteLine("active in1 phantom " + ActiveRepo.input_in[0].phantom.ToString().ToLower());
                            newTask.WriteLine("active in2 phantom " + ActiveRepo.input_in[1].phantom.ToString().ToLower());
                            newTask.WriteLine("active in3 pad enable " + ActiveRepo.input_in[2].pad.enable.ToString().ToLower());
                            newTask.WriteLine("active in4 pad enable " + ActiveRepo.input_in[3].pad.enable.ToString().ToLower());
                            newTask.WriteLine("active in5 pad enable " + ActiveRepo.input_in[4].pad.enable.ToString().ToLower());
                            newTask.WriteLine("active in6 pad enable " + ActiveRepo.input_in[5].pad.enable.ToString().ToLower());
                            newTask.WriteLine("active in" + 10 + " freq " + ActiveRepo.input_in[9].freq);

                            // Filter1 lines for inputs 1 and 2. When in1 is stereo-linked, input 2
                            // (n == 1) is skipped and only in1's six lines are written; otherwise
                            // both inputs get six lines each.
                            for (int n = 0; n < 2; n++)
                            {
                                if (n != 1 || !ActiveRepo.input_in[0].stereolink)
                                {
                                    // The element selector depends on in1's stereolink state, not
                                    // on the input being written. Linked picks FirstElement and
                                    // unlinked picks SecondElement, and
                                    // Helper_GetStringFormatFromArrayObject_ElementSelect formats
                                    // the value with that choice.
                                    newTask.WriteLine("active in" + (n + 1) + " filter1 enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[n].filter[0].enable, ActiveRepo.input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));
                                    newTask.WriteLine("active in" + (n + 1) + " filter1 freq " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[n].filter[0].freq, ActiveRepo.input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));
                                    newTask.WriteLine("active in" + (n + 1) + " filter1 gain " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[n].filter[0].gain, ActiveRepo.input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));
                                    newTask.WriteLine("active in" + (n + 1) + " filter1 q " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[n].filter[0].q, ActiveRepo.input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));
                                    newTask.WriteLine("active in" + (n + 1) + " filter1 family " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[n].filter[0].family, ActiveRepo.input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));
                                    newTask.WriteLine("active in" + (n + 1) + " filter1 slope " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.input_in[n].filter[0].slope, ActiveRepo.input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));
                                }
                            }

                            // Mixer lines cover every output and input pair, except that column k
                            // == 1 (in2) is left out while stereolink is on. For numoutput 4 and
                            // numinput 10 that gives 4 × 10 × 4 = 160 lines unlinked and 4 × 9 × 4
                            // = 144 linked.
                            for (int n = 0; n < ActiveRepo.device_config.numoutput; n++)
                            {
                                for (int k = 0; k < ActiveRepo.device_config.numinput; k++)
                                {
                                    if (k != 1 || !ActiveRepo.input_in[0].stereolink)
                                    {
                                        // The selector for each crosspoint comes from
                                        // mapper.mixoutXin[n, k], cast to the selector enum, so
                                        // formatting can differ from one crosspoint to the next.
                                        newTask.WriteLine("active mixout" + (n + 1) + "in" + (k + 1) + " vol " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.mixer_mix[n, k].vol, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.mixoutXin[n, k]));
                                        newTask.WriteLine("active mixout" + (n + 1) + "in" + (k + 1) + " volmin " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.mixer_mix[n, k].volmin, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.mixoutXin[n, k]));
                                        newTask.WriteLine("active mixout" + (n + 1) + "in" + (k + 1) + " volmax " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.mixer_mix[n, k].volmax, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.mixoutXin[n, k]));
                                        newTask.WriteLine("active mixout" + (n + 1) + "in" + (k + 1) + " mute " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.mixer_mix[n, k].mute, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.mixoutXin[n, k]));
                                    }
                                }
                            }

                            // Each output block writes name and mode quoted, then invert, mute and
                            // the three volume values. These are followed by numfilterout filter
                            // blocks of seven lines, eight compressor lines, and, for one model,
                            // two delay lines.
                            for (int n = 0; n < ActiveRepo.device_config.numoutput; n++)
                            {
                                // Name and mode use plain ToString. Every other value of this
                                // output goes through the element-select helper with
                                // mapper.output_out[n] as the selector.
                                newTask.WriteLine("active out" + (n + 1) + " name \"" + ActiveRepo.output_out[n].name.ToString() + "\"");
                                newTask.WriteLine("active out" + (n + 1) + " mode \"" + ActiveRepo.output_out[n].mode.ToString() + "\"");
                                newTask.WriteLine("active out" + (n + 1) + " invert " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].invert, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                newTask.WriteLine("active out" + (n + 1) + " mute " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].mute, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                newTask.WriteLine("active out" + (n + 1) + " vol " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].vol, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                newTask.WriteLine("active out" + (n + 1) + " volmin " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].volmin, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                newTask.WriteLine("active out" + (n + 1) + " volmax " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].volmax, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                // The filter count per output comes from numfilterout. With
                                // numfilterout 3, each output writes 21 filter lines, filter1 to
                                // filter3.
                                for (int k = 0; k < ActiveRepo.device_config.numfilterout; k++)
                                {
                                    newTask.WriteLine("active out" + (n + 1) + " filter" + (k + 1) + " enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].filter[k].enable, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                    newTask.WriteLine("active out" + (n + 1) + " filter" + (k + 1) + " type " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].filter[k].type, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                    newTask.WriteLine("active out" + (n + 1) + " filter" + (k + 1) + " freq " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].filter[k].freq, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                    newTask.WriteLine("active out" + (n + 1) + " filter" + (k + 1) + " gain " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].filter[k].gain, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                    newTask.WriteLine("active out" + (n + 1) + " filter" + (k + 1) + " q " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].filter[k].q, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                    newTask.WriteLine("active out" + (n + 1) + " filter" + (k + 1) + " family " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].filter[k].family, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                    newTask.WriteLine("active out" + (n + 1) + " filter" + (k + 1) + " slope " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].filter[k].slope, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                }
                                // Compressor settings follow the filters in a fixed order: enable,
                                // threshold, makeup, ratio, knee, attack, hold, release.
                                newTask.WriteLine("active out" + (n + 1) + " compressor enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].compressor.enable, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                newTask.WriteLine("active out" + (n + 1) + " compressor threshold " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].compressor.threshold, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                newTask.WriteLine("active out" + (n + 1) + " compressor makeup " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].compressor.makeup, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                newTask.WriteLine("active out" + (n + 1) + " compressor ratio " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].compressor.ratio, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                newTask.WriteLine("active out" + (n + 1) + " compressor knee " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].compressor.knee, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                newTask.WriteLine("active out" + (n + 1) + " compressor attack " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].compressor.attack, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                newTask.WriteLine("active out" + (n + 1) + " compressor hold " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].compressor.hold, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                newTask.WriteLine("active out" + (n + 1) + " compressor release " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].compressor.release, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));

                                // Delay lines are added only for the model matched here, the same
                                // condition that gates the stereolink line on the inputs.
                                if (ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4)
                                {
                                    newTask.WriteLine("active out" + (n + 1) + " delay enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].delay.enable, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                    newTask.WriteLine("active out" + (n + 1) + " delay time " + Helper_GetStringFormatFromArrayObject_ElementSelect(ActiveRepo.output_out[n].delay.time, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)ActiveRepo.mapper.output_out[n]));
                                }
                            }
                        }

                        // Presets are written from PresetRepo, which the reads above refresh only
                        // when online. Offline, whatever PresetRepo already holds is written.
                        if (savePresetConfigFlag)
                        {
                            // Exactly ten preset sections, preset1 to preset10, each with a blank
                            // line before and after its banner.
                            for (int z = 0; z < 10; z++)
                            {
                                // Called for slot z before any of its lines are written. The
                                // selectors below read PresetRepo[z].mapper, not
                                // ActiveRepo.mapper.
                                RepoManagement.UpdatePresetXRepositoryMapper(z);

                                newTask.WriteLine("");
                                newTask.WriteLine("#----------------------------------------------------------------");
                                newTask.WriteLine("# PRESET " + (z + 1) + " CONFIGURATION");
                                newTask.WriteLine("#----------------------------------------------------------------");
                                newTask.WriteLine("");

                                // Loop bounds come from ActiveRepo.device_config for every preset,
                                // so each preset is sized by the connected device's counts.
                                for (int n = 0; n < ActiveRepo.device_config.numinput; n++)
                                {
                                    if (n != 9) // exclude hidden input 10 channel
                                    {   //                 [z] instead of [bankCurrent], because we are interested in writing Preset {z} config, not the Preset which is currently active
                                        //                       vvv
                                        newTask.WriteLine("preset" + (z + 1) + " in" + (n + 1) + " name \"" + PresetRepo[z].input_in[n].name.ToString() + "\"");     // [z] instead of [bankCurrent]
                                    }
                                }
                                // The preset section repeats the active section's keys with a
                                // presetN prefix. Here the stereolink line comes after phantom
                                // rather than before mode.
                                newTask.WriteLine("preset" + (z + 1) + " in1 mode \"" + PresetRepo[z].input_in[0].mode.ToString() + "\"");
                                newTask.WriteLine("preset" + (z + 1) + " in2 mode \"" + PresetRepo[z].input_in[1].mode.ToString() + "\"");
                                newTask.WriteLine("preset" + (z + 1) + " in" + (10) + " mode \"" + PresetRepo[z].input_in[9].mode.ToString() + "\"");
                                newTask.WriteLine("preset" + (z + 1) + " in1 phantom " + PresetRepo[z].input_in[0].phantom.ToString().ToLower());
                                newTask.WriteLine("preset" + (z + 1) + " in2 phantom " + PresetRepo[z].input_in[1].phantom.ToString().ToLower());

                                if (ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4)
                                    newTask.WriteLine("preset" + (z + 1) + " in1 stereolink " + PresetRepo[z].input_in[0].stereolink.ToString().ToLower());

                                newTask.WriteLine("preset" + (z + 1) + " in3 pad enable " + PresetRepo[z].input_in[2].pad.enable.ToString().ToLower());
                                newTask.WriteLine("preset" + (z + 1) + " in4 pad enable " + PresetRepo[z].input_in[3].pad.enable.ToString().ToLower());
                                newTask.WriteLine("preset" + (z + 1) + " in5 pad enable " + PresetRepo[z].input_in[4].pad.enable.ToString().ToLower());
                                newTask.WriteLine("preset" + (z + 1) + " in6 pad enable " + PresetRepo[z].input_in[5].pad.enable.ToString().ToLower());

                                // The in10 freq line is the last input line before the filter
                                // lines, as in the active section.
                                newTask.WriteLine("preset" + (z + 1) + " in" + (10) + " freq " + PresetRepo[z].input_in[9].freq); // [z] instead of [bankCurrent]


                                for (int n = 0; n < 2; n++)
                                {
                                    // The in2 skip uses this preset's own stereolink value, so
                                    // whether in2's filter lines appear can differ between presets
                                    // and from the active section.
                                    if (n != 1 || !PresetRepo[z].input_in[0].stereolink)
                                    {
                                        // As in the active section, the selector follows in1's
                                        // stereolink state, here taken from this preset, for both
                                        // inputs.
                                        newTask.WriteLine("preset" + (z + 1) + " in" + (n + 1) + " filter1 enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].input_in[n].filter[0].enable, PresetRepo[z].input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));   // [z] instead of [bankCurrent]
                                        newTask.WriteLine("preset" + (z + 1) + " in" + (n + 1) + " filter1 freq " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].input_in[n].filter[0].freq, PresetRepo[z].input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));
                                        newTask.WriteLine("preset" + (z + 1) + " in" + (n + 1) + " filter1 gain " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].input_in[n].filter[0].gain, PresetRepo[z].input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));
                                        newTask.WriteLine("preset" + (z + 1) + " in" + (n + 1) + " filter1 q " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].input_in[n].filter[0].q, PresetRepo[z].input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));
                                        newTask.WriteLine("preset" + (z + 1) + " in" + (n + 1) + " filter1 family " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].input_in[n].filter[0].family, PresetRepo[z].input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));
                                        newTask.WriteLine("preset" + (z + 1) + " in" + (n + 1) + " filter1 slope " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].input_in[n].filter[0].slope, PresetRepo[z].input_in[0].stereolink ? Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement : Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement));
                                    }
                                }


                                // Same crosspoint layout and line counts as the active section,
                                // but the in2 skip and the selectors come from PresetRepo[z].
                                for (int n = 0; n < ActiveRepo.device_config.numoutput; n++)
                                {
                                    for (int k = 0; k < ActiveRepo.device_config.numinput; k++)
                                    {
                                        if (k != 1 || !PresetRepo[z].input_in[0].stereolink)
                                        {
                                            // mixoutXin from this preset's own mapper decides the
                                            // formatting of each crosspoint.
                                            newTask.WriteLine("preset" + (z + 1) + " mixout" + (n + 1) + "in" + (k + 1) + " vol " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].mixer_mix[n, k].vol, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.mixoutXin[n, k])); // [z] instead of [bankCurrent]
                                            newTask.WriteLine("preset" + (z + 1) + " mixout" + (n + 1) + "in" + (k + 1) + " volmin " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].mixer_mix[n, k].volmin, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.mixoutXin[n, k]));
                                            newTask.WriteLine("preset" + (z + 1) + " mixout" + (n + 1) + "in" + (k + 1) + " volmax " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].mixer_mix[n, k].volmax, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.mixoutXin[n, k]));
                                            newTask.WriteLine("preset" + (z + 1) + " mixout" + (n + 1) + "in" + (k + 1) + " mute " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].mixer_mix[n, k].mute, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.mixoutXin[n, k]));
                                        }
                                    }
                                }

                                // Output blocks repeat the active layout for each preset, with
                                // PresetRepo[z].mapper.output_out[n] as the selector for every
                                // value.
                                for (int n = 0; n < ActiveRepo.device_config.numoutput; n++)
                                {
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " name \"" + PresetRepo[z].output_out[n].name.ToString() + "\"");
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " mode \"" + PresetRepo[z].output_out[n].mode.ToString() + "\"");
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " invert " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].invert, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " mute " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].mute, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " vol " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].vol, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " volmin " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].volmin, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " volmax " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].volmax, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    // numfilterout from the active device config bounds the filter
                                    // loop for every preset.
                                    for (int k = 0; k < ActiveRepo.device_config.numfilterout; k++)
                                    {
                                        newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " filter" + (k + 1) + " enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].filter[k].enable, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                        newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " filter" + (k + 1) + " type " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].filter[k].type, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                        newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " filter" + (k + 1) + " freq " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].filter[k].freq, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                        newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " filter" + (k + 1) + " gain " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].filter[k].gain, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                        newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " filter" + (k + 1) + " q " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].filter[k].q, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                        newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " filter" + (k + 1) + " family " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].filter[k].family, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                        newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " filter" + (k + 1) + " slope " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].filter[k].slope, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    }
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " compressor enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].compressor.enable, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " compressor threshold " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].compressor.threshold, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " compressor makeup " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].compressor.makeup, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " compressor ratio " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].compressor.ratio, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " compressor knee " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].compressor.knee, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " compressor attack " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].compressor.attack, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " compressor hold " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].compressor.hold, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " compressor release " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].compressor.release, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));

                                    // Preset delay lines use the same model check as the active
                                    // delay lines.
                                    if (ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4)
                                    {
                                        newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " delay enable " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].delay.enable, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                        newTask.WriteLine("preset" + (z + 1) + " out" + (n + 1) + " delay time " + Helper_GetStringFormatFromArrayObject_ElementSelect(PresetRepo[z].output_out[n].delay.time, (Helper_GetStringFormatFromArrayObject_ElementSelect_Enum)PresetRepo[z].mapper.output_out[n]));
                                    }
                                }
                            }
                        }

                        // Written after all the preset sections, so with the device flag set this
                        // is the last line of the file, away from the rest of the device section.
                        if (saveDeviceConfigFlag)
                        {
                            newTask.WriteLine("device security enable " + ActiveRepo.device_security.enable.ToString().ToLower());
                        }
                    }

                    // These downloads run only online, after the writer has closed the text file.
                    // Offline, the priority and accessory flags still copy any existing local
                    // files in the staging step below.
                    if (!OfflineModeFlag)
                    {
                        // Download priority configuration from device
                        if (saveDevicePriorityConfigFlag)
                        {
                            // A failed priority download sets the result to false but does not
                            // stop the accessory step or the zip. The staging step then copies
                            // whatever priority file exists locally, if any.
                            if (Helper_Priority_DownloadConfigFromDevice() == false)
                            {
                                returnValue = false;
                            }
                        }

                        // Save accessories configurations
                        if (saveAccessoriesConfigFlag)
                        {
                            // returnString holds each helper's result and Error_Msg keeps the
                            // latest one for the popup. bErrorFlag requests the per-accessory
                            // fallback.
                            string returnString = string.Empty;
                            string Error_Msg = string.Empty;
                            bool bErrorFlag = false;

                            // Results are plain strings classified by content. Any text containing
                            // "ERROR" counts as a failure, and one exact success text means the
                            // device had no zip.
                            returnString = Helper_AccessoryFunctionHelpers.Helper_DownloadAccessoryZippedConfiguration();
                            Error_Msg = returnString; // Save error message

                            // A failure of the zipped download only shows a popup. The individual
                            // fallback is not tried, and returnValue stays unchanged.
                            if (returnString.Contains("ERROR"))
                            {
                                // Show Error message and continue
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when downloading accessories configurations from ZONEMIX. Error is: " + Error_Msg, "Attention", PromptAlertWindowButtonEnum.Continue, Error_Msg);
                            }
                            else
                            {
                                // Check if the backup file did not exist in the first place
                                if (Error_Msg == "SUCCESS: No zip file exists.")
                                {
                                    // When the device has no zipped configuration, the fallback
                                    // downloads each accessory separately.
                                    bErrorFlag = true;
                                }
                                else
                                {
                                    // Proceed normaly
                                    returnString = Helper_AccessoryFunctionHelpers.Helper_UnzipAccessoryConfigurationZipFile();
                                    // If unzipping reports an error, the same individual-download
                                    // fallback is used.
                                    Error_Msg = returnString;

                                    if (returnString.Contains("ERROR"))
                                        bErrorFlag = true;
                                }

                                if (bErrorFlag)
                                {

                                    // Only an empty string counts as success from the fallback;
                                    // any other text is shown as the error detail. Accessory
                                    // problems never change returnValue.
                                    returnString = Helper_AccessoryFunctionHelpers.Helper_DownloadAccessoryConfigurationIndividually(false);
                                    Error_Msg = returnString;      // Save error message

                                    if (returnString != string.Empty)
                                    {
                                        // Show Error message and continue
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when downloading accessories configurations from the ZONEMIX.\nPlease reconfigure the accessories after update.", "Attention", PromptAlertWindowButtonEnum.Continue, Error_Msg);


                                    }
                                }
                            }
                        }
                    }


                    // The old archive is deleted first because ZipFile.CreateFromDirectory throws
                    // when the destination file already exists.
                    try
                    {
                        // Delete backup zip file
                        if (File.Exists(zipname))
                            File.Delete(zipname);

                        // Everything to be archived is staged in this folder, and the zip mirrors
                        // its layout: the text file, priority.cfg, and the SlavesConfiguration,
                        // slaves, daylightSavings and scheduler subfolders. The text file is
                        // copied only when at least one of the active, preset or device flags is
                        // set, so a file holding only the header is not archived.
                        string tempDir = Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName();

                        // Create temporary folder
                        Directory.CreateDirectory(tempDir);

                        // Copy .txt into temp folder
                        if ((saveActiveConfigFlag | savePresetConfigFlag | saveDeviceConfigFlag) && File.Exists(configfile))
                            System.IO.File.Copy(configfile, tempDir + "\\ZONEMIX_Configuration.txt", true);

                        // Copy PriorityFile into temp folder
                        if (saveDevicePriorityConfigFlag && File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName()))
                            System.IO.File.Copy(Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName(), tempDir + "\\priority.cfg", true);

                        // Accessory data is staged in two forms: the zipped slaves configuration,
                        // if present, under SlavesConfiguration, and the local slave folder under
                        // slaves.
                        if (saveAccessoriesConfigFlag)
                        {

                            // Copy Accessories configuration into temp folder
                            if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName()))
                            {
                                // Create directory
                                if (!Directory.Exists(tempDir + "\\SlavesConfiguration")) { Directory.CreateDirectory(tempDir + "\\SlavesConfiguration"); }

                                // Copy file
                                System.IO.File.Copy(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName(), tempDir + "\\SlavesConfiguration\\slavesConfiguration.zip", true);
                            }
                            // Copied whenever the accessory flag is set, even if the download
                            // above reported a problem or the method is offline.
                            MainWindowHelper.Helper_CopyDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), tempDir + "\\slaves");
                        }

                        // Both folders must exist for either one to be copied. If only one exists,
                        // neither goes into the archive.
                        if (saveSchedulerAndDaylightSavingsConfigFlag)
                        {
                            // Copy Scheduler and Daylight Savings into temp folder
                            if (Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFolderName()) && Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFolderName()))
                            {
                                // These folder copies carry the scheduler and daylight-saving data
                                // into the archive, since the text file records only the scheduler
                                // enable flag.
                                MainWindowHelper.Helper_CopyDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFolderName(), tempDir + "\\daylightSavings");
                                MainWindowHelper.Helper_CopyDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFolderName(), tempDir + "\\scheduler");
                            }
                        }

                        // Create zip file
                        ZipFile.CreateFromDirectory(tempDir, zipname);

                        // Remove temp folder
                        Directory.Delete(tempDir, true);


                        // Inform zip file has been created
                        if (!runningSilentMode)
                        {
                            // By this point the zip has been created from the temp folder and the
                            // folder has been deleted. Silent mode suppresses only this popup.
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Configuration has been saved successfully.", "Success", PromptAlertWindowButtonEnum.OK);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Reports the exception message and sets the result to false. Any staging
                        // or zipping steps after the failing one are skipped.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not zip file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.Continue);
                        returnValue = false;
                    }

                }
                catch (Exception ex)
                {
                    // Catches failures from writing the text file and from the priority and
                    // accessory steps. The whole zip step is skipped in that case.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.Continue);
                    returnValue = false;
                }
            }

            // True only when none of the failure paths above set it to false. An early preset read
            // failure returns before reaching this line.
            return returnValue;
        }

    }
}
