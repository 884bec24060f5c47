/*
 * Reads a zipped configuration archive and applies the parts chosen with checkboxes to the
 * connected unit and to local storage. The load button opens a file dialog.
 * Helper_LoadConfigurations then stops both updaters and turns the checkbox states into flags.
 * Helper_LoadConfigurations_CustomSelection does the work: it extracts the archive into a
 * temporary folder and checks the text file's first line. It then sends each selected line as a
 * set command while decoding it into the repository, and afterwards copies the priority,
 * scheduler, daylight savings and accessory data. Failures jump to one exit block that calls the
 * main window's fail handler, and success ends with a device reset.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Text.RegularExpressions;
using System.Linq;
using RallaRex.Helpers;
using RallaRex.Repository;
using RallaRex.Scheduler;

namespace RallaRex
{
    public partial class LoadConfigurationWindow : Window
    {
        /// <summary>
        /// Showing in the taskbar and taking the main window as owner keeps this dialog grouped
        /// with the main window. The checkbox handlers are not attached here, so the all box and
        /// the four individual boxes only start keeping each other in step after UpdateFormValues
        /// has been called.
        /// </summary>
        public LoadConfigurationWindow()
        {
            this.InitializeComponent();
            ShowInTaskbar = true;
            this.Owner = System.Windows.Application.Current.MainWindow;
        }

        /// <summary>
        /// DragMove throws when the left mouse button is not pressed at the moment it runs, for
        /// example when the banner is pressed with another button. The empty catch turns such
        /// presses into no-ops instead of letting the exception escape the event handler.
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch
            {

            }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Subscribes all five boxes to both Checked and Unchecked: the all box drives the four
        /// individual boxes, and each individual box drives the all box. Subscriptions made with +=
        /// stack, so calling this twice without StopEventHandlers in between makes every handler
        /// run twice per change. The two handlers below keep the count at one by always pairing
        /// StopEventHandlers with this method.
        /// </summary>
        public void UpdateFormValues()
        {
            checkBox_load_all.Checked += Checkbox_all_IsCheckedChanged;
            checkBox_load_active.Checked += Checkbox_individual_IsCheckedChanged;
            checkBox_load_presets.Checked += Checkbox_individual_IsCheckedChanged;
            checkBox_load_accessories.Checked += Checkbox_individual_IsCheckedChanged;
            checkBox_load_device.Checked += Checkbox_individual_IsCheckedChanged;

            checkBox_load_all.Unchecked += Checkbox_all_IsCheckedChanged;
            checkBox_load_active.Unchecked += Checkbox_individual_IsCheckedChanged;
            checkBox_load_presets.Unchecked += Checkbox_individual_IsCheckedChanged;
            checkBox_load_accessories.Unchecked += Checkbox_individual_IsCheckedChanged;
            checkBox_load_device.Unchecked += Checkbox_individual_IsCheckedChanged;
        }

        /// <summary>
        /// Removes exactly the subscriptions that UpdateFormValues adds. Removing a handler that is
        /// not currently subscribed does nothing, so calling this when nothing is attached causes
        /// no error.
        /// </summary>
        public void StopEventHandlers()
        {
            checkBox_load_all.Checked -= Checkbox_all_IsCheckedChanged;
            checkBox_load_active.Checked -= Checkbox_individual_IsCheckedChanged;
            checkBox_load_presets.Checked -= Checkbox_individual_IsCheckedChanged;
            checkBox_load_accessories.Checked -= Checkbox_individual_IsCheckedChanged;
            checkBox_load_device.Checked -= Checkbox_individual_IsCheckedChanged;

            checkBox_load_all.Unchecked -= Checkbox_all_IsCheckedChanged;
            checkBox_load_active.Unchecked -= Checkbox_individual_IsCheckedChanged;
            checkBox_load_presets.Unchecked -= Checkbox_individual_IsCheckedChanged;
            checkBox_load_accessories.Unchecked -= Checkbox_individual_IsCheckedChanged;
            checkBox_load_device.Unchecked -= Checkbox_individual_IsCheckedChanged;
        }

        /// <summary>
        /// Copies the state of the all box onto the four individual boxes. Handlers are detached
        /// first because each assignment below would otherwise raise Checked or Unchecked on an
        /// individual box. That handler would then rewrite the all box while this one is still
        /// running. An indeterminate all box counts as not checked and clears all four.
        /// </summary>
        private void Checkbox_all_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            StopEventHandlers();
            if (checkBox_load_all.IsChecked == true)
            {
                checkBox_load_active.IsChecked = true;
                checkBox_load_presets.IsChecked = true;
                checkBox_load_accessories.IsChecked = true;
                checkBox_load_device.IsChecked = true;
            }
            else
            {
                checkBox_load_active.IsChecked = false;
                checkBox_load_presets.IsChecked = false;
                checkBox_load_accessories.IsChecked = false;
                checkBox_load_device.IsChecked = false;
            }
            UpdateFormValues();
        }

        /// <summary>
        /// Sets the all box only when every one of the four individual boxes is checked, and clears
        /// it otherwise. For example, three of four checked leaves it cleared, and checking the
        /// fourth sets it. Detaching first matters here: clearing the all box would otherwise fire
        /// Checkbox_all_IsCheckedChanged, which would clear all four boxes and undo the other
        /// selections the user made.
        /// </summary>
        private void Checkbox_individual_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            StopEventHandlers();
            if ((checkBox_load_active.IsChecked == true) && (checkBox_load_presets.IsChecked == true) && (checkBox_load_accessories.IsChecked == true) && (checkBox_load_device.IsChecked == true))
            {
                checkBox_load_all.IsChecked = true;
            }
            else
            {
                checkBox_load_all.IsChecked = false;
            }
            UpdateFormValues();
        }

        /// <summary>
        /// Returns the position just past the first occurrence of value in source, or -1 when value
        /// is absent. For source "device network name Lab" and value "device network name ", the
        /// match is at 0 and the result is 0 + 20 = 20, so source.Substring(20) gives "Lab".
        /// Callers test the result with &gt; 0, which is true for every key found in a line because
        /// the key itself has a nonzero length.
        /// </summary>
        public int GetEndIndexOf(String source, String value)
        {
            int result = source.IndexOf(value);
            if (result >= 0)
            {
                result += value.Length;
            }
            return result;
        }

        /// <summary>
        /// Picking a file does nothing in offline mode. Otherwise the first log filter is switched
        /// on for the duration of the load and switched off afterwards. The load's boolean result
        /// is not used here, so a failed load is reported only through the popups and the fail
        /// handler inside it.
        /// </summary>
        private void Button_Load_Click(object sender, RoutedEventArgs e)
        {
            // Open a file
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Title = "Load configuration file";
            dlg.InitialDirectory = "";
            // Filter index 1 selects the first description and pattern pair, so zip archives are
            // listed by default, and the second pair lets any file be chosen instead.
            dlg.Filter = "zip files (*.zip)|*.zip|All files (*.*)|*.*";
            dlg.FilterIndex = 1;

            if (dlg.ShowDialog() == true)
            {
                if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag == false)
                {
                    MainWindowHelper.Helper_LogText_EnableFilter1(true);
                    Helper_LoadConfigurations(dlg.FileName);
                    MainWindowHelper.Helper_LogText_EnableFilter1(false);
                }
            }
        }

        /// <summary>
        /// Stops the local updater and the updater before the device is touched, then passes the
        /// checkbox states on as flags. The device box supplies three flags at once: device
        /// settings, device priority, and scheduler with daylight savings. silentModeRunning is
        /// false, so success shows a popup and closes the windows. The (bool) casts throw if a box
        /// is ever indeterminate, because IsChecked is a nullable bool.
        /// </summary>
        public void Helper_LoadConfigurations(String filePathWithFileName)
        {
            ((MainWindow)System.Windows.Application.Current.MainWindow).StopLocalUpdater();
            ((MainWindow)System.Windows.Application.Current.MainWindow).StopUpdater();
            Helper_LoadConfigurations_CustomSelection(filePathWithFileName, (bool)checkBox_load_all.IsChecked, (bool)checkBox_load_active.IsChecked, (bool)checkBox_load_presets.IsChecked, (bool)checkBox_load_device.IsChecked, (bool)checkBox_load_device.IsChecked, (bool)checkBox_load_accessories.IsChecked, (bool)checkBox_load_device.IsChecked, false);
        }

        /// <summary>
        /// Returns true on success and false on any handled failure. The steps run in a fixed
        /// order: clear and refill the temporary folder, check the header line, replay and decode
        /// each line, ask the unit to save presets, then handle priority, scheduler with daylight
        /// savings, and accessories. Each of those sections is gated by its own flag or by
        /// loadAllFlag, which overrides them all. A failing section skips every section after it,
        /// but settings already sent stay on the unit.
        /// </summary>
        public bool Helper_LoadConfigurations_CustomSelection(String filePathWithFileName, bool loadAllFlag, bool loadActiveConfigFlag, bool loadPresetConfigFlag, bool loadDeviceConfigFlag, bool loadDevicePriorityConfigFlag, bool loadAccessoriesConfigFlag, bool loadSchedulerAndDaylightSavingsConfigFlag, bool silentModeRunning)
        {
            string line = null;
            string tempString = "";
            int index1, in1, mixer, output1, preset;
            StreamReader reader = null;
            // Finds the first run of decimal digits in whatever string it is given. The decoders
            // below rely on the first number in a line being the channel, output or preset number;
            // for example, "active out4 mute true" yields 4. Where a second number is needed, the
            // decoders search again in the text after the first one.
            Regex digitsOnlyRegEx = new Regex(@"\d+");
            Match digitsOnlyRegExMatch;
            bool retValue = true;

            // The extracted archive must hold the text file named here at its top level. When it
            // does not, the StreamReader below throws, and the outer catch reports that the file
            // could not be read.
            string APPLICATION_PATH_TEMPFOLDERNAME = Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName();
            string APPLICATION_PATH_TEMP_CONFIGFILENAME = System.IO.Path.Combine(APPLICATION_PATH_TEMPFOLDERNAME, "ZONEMIX_Configuration.txt");

            //Clear the temporary folder
            if (Directory.Exists(APPLICATION_PATH_TEMPFOLDERNAME))
            {
                // ExtractToDirectory without an overwrite option throws if a file it writes
                // already exists. Leftovers from an earlier load therefore have to be removed
                // first, including loads that failed before reaching their own cleanup.
                Directory.Delete(APPLICATION_PATH_TEMPFOLDERNAME, true);
                Directory.CreateDirectory(APPLICATION_PATH_TEMPFOLDERNAME);
            }
            else Directory.CreateDirectory(APPLICATION_PATH_TEMPFOLDERNAME);

            try
            {
                // Any failure here, such as a path that is not a zip archive or a file that cannot
                // be opened, is caught. It is shown as an alert and leads to the exit block, where
                // the fail handler runs and the method returns false.
                System.IO.Compression.ZipFile.ExtractToDirectory(filePathWithFileName, APPLICATION_PATH_TEMPFOLDERNAME);
            }
            catch
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error: Failed to create temporary configuration folder.", "Error", PromptAlertWindowButtonEnum.OK);
                retValue = false;
                goto exit;
            }

            try
            {
                // The reader stays open through the whole method. It is closed on every way out:
                // at the success end, in the outer catch, in the serial number abort, and again at
                // exit. Calling Close on a StreamReader that is already closed has no effect.
                reader = new StreamReader(APPLICATION_PATH_TEMP_CONFIGFILENAME);
                line = reader.ReadLine();

                // Check if this is a valid configuration file format
                if (String.Compare(line, "# This is a configuration file for an GardaTra product") != 0)
                {
                    // The header check runs before any progress display or device traffic, so a
                    // file with the wrong header changes nothing on the unit or in local storage
                    // beyond the cleared temporary folder.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Invalid configuration file format. Aborting operation.", "Error", PromptAlertWindowButtonEnum.OK);
                    reader.Close();
                    retValue = false;
                    goto exit;
                }

                // Reads the file a second time only to count its lines for the progress bar. The
                // count includes the header line, which the loop below never sees, so the computed
                // percentage stays just under 100 even at the last line.
                int fileLineUpperLimit = File.ReadLines(APPLICATION_PATH_TEMP_CONFIGFILENAME).Count();

                if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag == false)
                {
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStart("Saving configuration to device");
                }

                string responseString = "";
                Int32 lineProcessedCount = 0;
                bool validConfigFound = false;
                // Each flag records that its threshold has already been reported, so every step
                // from 10 to 90 is sent at most once and always in ascending order.
                bool progressbar10 = false;
                bool progressbar20 = false;
                bool progressbar30 = false;
                bool progressbar40 = false;
                bool progressbar50 = false;
                bool progressbar60 = false;
                bool progressbar70 = false;
                bool progressbar80 = false;
                bool progressbar90 = false;

                while ((line = reader.ReadLine()) != null)
                {
                    lineProcessedCount++;
                    // This is the percentage of lines done. With 5 lines in the file, the first
                    // data line gives 1 / 5 * 100 = 20, which passes only the 10 test because the
                    // tests are strict. The second gives 40, which reports 20 and 30 in the same
                    // pass. The fourth and last gives 80, so 80 and 90 are never reported. Short
                    // files can skip or bunch steps but never report one twice.
                    float progress = (float) lineProcessedCount / (float) fileLineUpperLimit * 100;
                    if ((progress > 10) && (progressbar10 == false))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(10);
                        progressbar10 = true;
                    }

                    if ((progress > 20) && (progressbar20 == false))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(20);
                        progressbar20 = true;
                    }

                    if ((progress > 30) && (progressbar30 == false))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(30);
                        progressbar30 = true;
                    }

                    if ((progress > 40) && (progressbar40 == false))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(40);
                        progressbar40 = true;
                    }

                    if ((progress > 50) && (progressbar50 == false))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(50);
                        progressbar50 = true;
                    }

                    if ((progress > 60) && (progressbar60 == false))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(60);
                        progressbar60 = true;
                    }

                    if ((progress > 70) && (progressbar70 == false))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(70);
                        progressbar70 = true;
                    }

                    if ((progress > 80) && (progressbar80 == false))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(80);
                        progressbar80 = true;
                    }

                    if ((progress > 90) && (progressbar90 == false))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(90);
                        progressbar90 = true;
                    }

                    // Reset for every line. It becomes true only when the line belongs to a
                    // section whose flag, or loadAllFlag, is set, and only such lines are decoded
                    // into the repository below. Blank lines and lines starting with # stay false
                    // and are skipped entirely.
                    validConfigFound = false;
                    if (line.Length > 0)
                    {
                        if (line[0] != '#')
                        {
                            if (loadDeviceConfigFlag || loadAllFlag)
                            {
                                // Device lines are replayed with a set prefix; "device network
                                // dhcp true" is sent as "set device network dhcp true". Lines
                                // holding "device preset name" are excluded here even though they
                                // start with device, because the preset section takes them
                                // instead.
                                if ((line.StartsWith("device")) && (line.Contains("device preset name") == false))
                                {
                                    if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag == false)
                                    {
                                        // Logs the outgoing command with any password value
                                        // masked. For "device security user1 password abc", the
                                        // text up to and including " password " is kept and "****"
                                        // replaces the rest. The log then shows "SEND  : set
                                        // device security user1 password ****", and the whole
                                        // reply is masked for such lines too.
                                        System.Console.WriteLine("SEND  : set " + (line.Contains(" password ") ? line.Substring(0, GetEndIndexOf(line, " password ")) + "****" : line.ToString()));
                                        // The reply is only logged; an error reply neither stops
                                        // the load nor marks it failed. In offline mode nothing is
                                        // sent, but the line still counts as selected and is
                                        // decoded into the repository.
                                        responseString = ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply("set " + line);
                                        System.Console.WriteLine("REPLY : " + (line.Contains(" password ") ? "****" : responseString.ToString()));
                                    }
                                    validConfigFound = true;
                                }
                            }
                            if (loadActiveConfigFlag || loadAllFlag)
                            {
                                // Active lines are sent exactly as read after the set prefix,
                                // double quotes included, because quote removal happens later and
                                // only for decoding.
                                if (line.StartsWith("active"))
                                {
                                    if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag == false)
                                    {
                                        System.Console.WriteLine("SEND  : set " + line.ToString());
                                        responseString = ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply("set " + line);
                                        System.Console.WriteLine("REPLY : " + responseString.ToString());
                                    }
                                    validConfigFound = true;
                                }
                            }
                            if (loadPresetConfigFlag || loadAllFlag)
                            {
                                // The preset section takes lines starting with preset and also
                                // device preset name lines. A preset name line is therefore sent
                                // when the preset flag is set even if the device flag is not, and
                                // is skipped when only the device flag is set.
                                if ((line.StartsWith("preset")) || (line.Contains("device preset name")))
                                {
                                    if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag == false)
                                    {
                                        System.Console.WriteLine("SEND  : set " + line.ToString());
                                        responseString = ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply("set " + line);
                                        System.Console.WriteLine("REPLY : " + responseString.ToString());
                                    }
                                    validConfigFound = true;
                                }
                            }
                        }
                    }
                    // Everything from here on works on the line after it has already been sent, so
                    // the quote removal and decoding below cannot change what the unit received.
                    if (validConfigFound)
                    {
                        // Virtually remove all instances of double quotes
                        line = line.Replace("\"", "");

                        //decode device commands
                        if (line.StartsWith("device "))
                        {
                            // Each group below tests its keys in order and stores only the first
                            // one that matches. The value is everything after the key, so "device
                            // config name Room A" stores "Room A". A line whose key is not listed
                            // in its group is dropped without a log message, unlike a line whose
                            // group is unknown. The four leading arguments of these device setters
                            // are all 0, the positions that other calls here fill with preset,
                            // channel or item numbers.
                            if (line.StartsWith("device version"))
                            {
                                if ((index1 = GetEndIndexOf(line, "device version serial ")) > 0)
                                {
                                    // A serial whose characters 8 and 9 are not "EF" or "EQ", or that is
                                    // too short to hold them, aborts the load immediately. This return
                                    // bypasses exit, so the fail handler is not run. Lines already
                                    // sent stay applied on the unit.
                                    if ((line.Length < index1 + 10) || ((line[index1 + 8] != 'E') || (line[index1 + 9] != 'F')) && ((line[index1 + 8] != 'E') || (line[index1 + 9] != 'Q')))
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Serial Number does not match. Aborting operation.", "Error", PromptAlertWindowButtonEnum.OK);
                                        reader.Close();
                                        ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();
                                        ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindowRedraw();
                                        return false;
                                    }
                                    // The stored serial is the whole remainder after the key, with
                                    // double quotes already removed and characters 8 and 9 already
                                    // checked above.
                                    RepoHandler_Set.RepoSet_device_version_serial(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device version app ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_version_app(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device version boot ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_version_boot(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device version dsp ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_version_dsp(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device version json ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_version_json(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device version pcbrev ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_version_pcbrev(0, 0, 0, 0, line.Substring(index1));
                                }
                            }
                            else if (line.StartsWith("device config"))
                            {
                                if ((index1 = GetEndIndexOf(line, "device config name ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_config_name(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device config numinput ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_config_numinput(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device config numoutput ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_config_numoutput(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device config numfilterout ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_config_numfilterout(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device config numpreset ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_config_numpreset(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device config numpcbrev ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_config_numpcbrev(0, 0, 0, 0, line.Substring(index1));
                                }
                            }
                            else if (line.StartsWith("device network"))
                            {
                                if ((index1 = GetEndIndexOf(line, "device network name ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_network_name(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device network mac ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_network_mac(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device network ipaddr ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_network_ipaddr(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device network subnet ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_network_subnet(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device network gateway ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_network_gateway(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device network dhcp ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_network_dhcp(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device network tcpserver enable ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_network_tcpserver_enable(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device network tcpserver port ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_network_tcpserver_port(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device network udpserver enable ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_network_udpserver_enable(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device network udpserver port ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_network_udpserver_port(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device network ntpaddr1 ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_network_ntpaddr(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device network ntpaddr2 ")) > 0)
                                {
                                    // Both NTP server lines go to the same setter, and the third
                                    // argument picks the slot: 0 for ntpaddr1 and 1 for ntpaddr2.
                                    RepoHandler_Set.RepoSet_device_network_ntpaddr(0, 0, 1, 0, line.Substring(index1));
                                }
                            }
                            else if (line.StartsWith("device connection rs232"))
                            {
                                if ((index1 = GetEndIndexOf(line, "device connection rs232 enable ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_connection_rs232_enable(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device connection rs232 baudrate ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_connection_rs232_baudrate(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device connection rs232 databits ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_connection_rs232_databits(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device connection rs232 stopbits ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_connection_rs232_stopbits(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device connection rs232 parity ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_connection_rs232_parity(0, 0, 0, 0, line.Substring(index1));
                                }
                            }
                            else if (line.StartsWith("device frontpanel"))
                            {
                                if ((index1 = GetEndIndexOf(line, "device frontpanel display contrast ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_frontpanel_display_contrast(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device frontpanel display brightness ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_frontpanel_display_brightness(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device frontpanel enable inputvol ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_frontpanel_enable_inputvol(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device frontpanel enable outputvol ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_frontpanel_enable_outputvol(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device frontpanel enable recallpresets ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_frontpanel_enable_recallpresets(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device frontpanel enable audiosettings ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_frontpanel_enable_audiosettings(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device frontpanel enable systemsettings ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_frontpanel_enable_systemsettings(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device frontpanel enable display ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_frontpanel_enable_display(0, 0, 0, 0, line.Substring(index1));
                                }
                            }
                            else if (line.StartsWith("device rtc"))
                            {
                                if ((index1 = GetEndIndexOf(line, "device rtc tz_offset ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_rtc_tz_offset(0, 0, 0, 0, line.Substring(index1));
                                }
                                if ((index1 = GetEndIndexOf(line, "device rtc tz_region ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_rtc_tz_region(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device rtc mode ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_rtc_mode(0, 0, 0, 0, line.Substring(index1));
                                }
                            }
                            else if (line.StartsWith("device scheduler"))
                            {
                                if ((index1 = GetEndIndexOf(line, "device scheduler enable ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_scheduler_enable(0, 0, 0, 0, line.Substring(index1));
                                }
                            }
                            else if (line.StartsWith("device gpi"))
                            {
                                if (line.StartsWith("device gpi activeconfig"))
                                {
                                    // GPI and GPO lines carry a one-based number right after the
                                    // key, as in "device gpi activeconfig3 on". The first digits
                                    // in the line give 3, which is stored as index 2, and numbers
                                    // outside 1 to 8 are ignored. The value starts two characters
                                    // past the key end, skipping the single digit and the
                                    // following space; one digit always suffices because the range
                                    // check admits only 1 to 8.
                                    digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                    if (digitsOnlyRegExMatch.Success)
                                    {
                                        output1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                        output1 -= 1;
                                        if ((output1 >= 0) && (output1 < 8))
                                        {
                                            if ((index1 = GetEndIndexOf(line, "activeconfig")) > 0)
                                            {
                                                // For "device gpi activeconfig3 on", index1 points
                                                // at the 3, and index1 + 2 gives "on".
                                                RepoHandler_Set.RepoSet_device_gpi_activeconfigX(0, 0, 0, output1, line.Substring(index1 + 2));
                                            }
                                        }
                                    }
                                }
                                else if (line.StartsWith("device gpi inactiveconfig"))
                                {
                                    // The inactive keys are tested by their own prefixes. "device
                                    // gpi activeconfig" never matches an inactive line, because
                                    // the text differs at the character right after "device gpi ".
                                    digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                    if (digitsOnlyRegExMatch.Success)
                                    {
                                        output1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                        output1 -= 1;
                                        if ((output1 >= 0) && (output1 < 8))
                                        {
                                            if ((index1 = GetEndIndexOf(line, "inactiveconfig")) > 0)
                                            {
                                                RepoHandler_Set.RepoSet_device_gpi_inactiveconfigX(0, 0, 0, output1, line.Substring(index1 + 2));
                                            }
                                        }
                                    }
                                }
                                else if (line.StartsWith("device gpi activelogic"))
                                {
                                    digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                    if (digitsOnlyRegExMatch.Success)
                                    {
                                        output1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                        output1 -= 1;
                                        if ((output1 >= 0) && (output1 < 8))
                                        {
                                            if ((index1 = GetEndIndexOf(line, "activelogic")) > 0)
                                            {
                                                RepoHandler_Set.RepoSet_device_gpi_activelogicX(0, 0, 0, output1, line.Substring(index1 + 2));
                                            }
                                        }
                                    }
                                }
                                else if (line.StartsWith("device gpi activeaction"))
                                {
                                    digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                    if (digitsOnlyRegExMatch.Success)
                                    {
                                        output1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                        output1 -= 1;
                                        if ((output1 >= 0) && (output1 < 8))
                                        {
                                            if ((index1 = GetEndIndexOf(line, "activeaction")) > 0)
                                            {
                                                RepoHandler_Set.RepoSet_device_gpi_activeactionX(0, 0, 0, output1, line.Substring(index1 + 2));
                                            }
                                        }
                                    }
                                }
                                else if (line.StartsWith("device gpi inactiveaction"))
                                {
                                    digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                    if (digitsOnlyRegExMatch.Success)
                                    {
                                        output1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                        output1 -= 1;
                                        if ((output1 >= 0) && (output1 < 8))
                                        {
                                            if ((index1 = GetEndIndexOf(line, "inactiveaction")) > 0)
                                            {
                                                RepoHandler_Set.RepoSet_device_gpi_inactiveactionX(0, 0, 0, output1, line.Substring(index1 + 2));
                                            }
                                        }
                                    }
                                }
                                else if (line.StartsWith("device gpi friendlyname"))
                                {
                                    digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                    if (digitsOnlyRegExMatch.Success)
                                    {
                                        output1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                        output1 -= 1;
                                        if ((output1 >= 0) && (output1 < 8))
                                        {
                                            if ((index1 = GetEndIndexOf(line, "friendlyname")) > 0)
                                            {
                                                RepoHandler_Set.RepoSet_device_gpi_friendlynameX(0, 0, 0, output1, line.Substring(index1 + 2));
                                            }
                                        }
                                    }
                                }
                            }
                            else if (line.StartsWith("device gpo"))
                            {
                                if (line.StartsWith("device gpo config"))
                                {
                                    digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                    if (digitsOnlyRegExMatch.Success)
                                    {
                                        output1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                        output1 -= 1;
                                        if ((output1 >= 0) && (output1 < 8))
                                        {
                                            // The search for "config" finds the key itself here,
                                            // since the "device gpo " prefix before it holds no
                                            // earlier "config".
                                            if ((index1 = GetEndIndexOf(line, "config")) > 0)
                                            {
                                                RepoHandler_Set.RepoSet_device_gpo_configX(0, 0, 0, output1, line.Substring(index1 + 2));
                                            }
                                        }
                                    }
                                }
                                else if (line.StartsWith("device gpo activelogic"))
                                {
                                    digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                    if (digitsOnlyRegExMatch.Success)
                                    {
                                        output1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                        output1 -= 1;
                                        if ((output1 >= 0) && (output1 < 8))
                                        {
                                            if ((index1 = GetEndIndexOf(line, "activelogic")) > 0)
                                            {
                                                RepoHandler_Set.RepoSet_device_gpo_activelogicX(0, 0, 0, output1, line.Substring(index1 + 2));
                                            }
                                        }
                                    }
                                }
                                else if (line.StartsWith("device gpo duration"))
                                {
                                    digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                    if (digitsOnlyRegExMatch.Success)
                                    {
                                        output1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                        output1 -= 1;
                                        if ((output1 >= 0) && (output1 < 8))
                                        {
                                            if ((index1 = GetEndIndexOf(line, "duration")) > 0)
                                            {
                                                RepoHandler_Set.RepoSet_device_gpo_durationX(0, 0, 0, output1, line.Substring(index1 + 2));
                                            }
                                        }
                                    }
                                }
                                else if (line.StartsWith("device gpo friendlyname"))
                                {
                                    digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                    if (digitsOnlyRegExMatch.Success)
                                    {
                                        output1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                        output1 -= 1;
                                        if ((output1 >= 0) && (output1 < 8))
                                        {
                                            if ((index1 = GetEndIndexOf(line, "friendlyname")) > 0)
                                            {
                                                RepoHandler_Set.RepoSet_device_gpo_friendlynameX(0, 0, 0, output1, line.Substring(index1 + 2));
                                            }
                                        }
                                    }
                                }
                            }
                            else if (line.StartsWith("device preset name"))
                            {
                                // For "device preset name10 Lobby", the first digits give 10, the
                                // key searched is "device preset name10 ", and the value "Lobby"
                                // goes to index 9. Numbers outside 1 to 10 are dropped, and the
                                // trailing space in the key means the number must be followed
                                // directly by a space.
                                digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                if (digitsOnlyRegExMatch.Success)
                                {
                                    preset = Int32.Parse(digitsOnlyRegExMatch.Value);
                                    if ((preset > 0) && (preset <= 10))
                                    {
                                        if ((index1 = GetEndIndexOf(line, "device preset name" + preset.ToString() + " ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_device_preset_nameX(0, 0, 0, preset - 1, line.Substring(index1));
                                        }
                                    }
                                }
                            }
                            else if (line.StartsWith("device security"))
                            {
                                if ((index1 = GetEndIndexOf(line, "device security enable ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_security_enable(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device security user1 name ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_security_user1_name(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device security user1 password ")) > 0)
                                {
                                    // The repository receives the password in full; only the
                                    // console log above masks it.
                                    RepoHandler_Set.RepoSet_device_security_user1_password(0, 0, 0, 0, line.Substring(index1));
                                }
                            }
                            else if (line.StartsWith("device log"))
                            {
                                if ((index1 = GetEndIndexOf(line, "device log udp enable ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_log_udp_enable(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device log udp destination ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_log_udp_destination(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device log udp port ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_log_udp_port(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device log udp format ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_log_udp_format(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device log rwd enable ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_log_rwd_enable(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device log rwd written ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_log_rwd_written(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device log rwd size ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_log_rwd_size(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device log rwd drive ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_log_rwd_drive(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device log uart enable ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_log_uart_enable(0, 0, 0, 0, line.Substring(index1));
                                }
                                else if ((index1 = GetEndIndexOf(line, "device log uart id ")) > 0)
                                {
                                    RepoHandler_Set.RepoSet_device_log_uart_id(0, 0, 0, 0, line.Substring(index1));
                                }
                            }
                            else
                            {
                                // Reached by device lines whose group is none of those above. Such
                                // lines were still sent to the unit when connected; only the
                                // repository decode is skipped.
                                System.Console.WriteLine("Unrecognised: " + line.ToString());
                            }
                        }

                        //decode active commands
                        else if (line.StartsWith("active "))
                        {
                            if (line.StartsWith("active in"))
                            {
                                digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                if (digitsOnlyRegExMatch.Success)
                                {
                                    // For "active in12 name Mic", the first digits give 12, the
                                    // index becomes 11, and the text after " name " is stored.
                                    // mode is tested before name, so the first of those two keys
                                    // found decides which setter runs.
                                    in1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                    // Inputs run 1 to 18 and are stored 0-based. Only input 10
                                    // (index 9) accepts a freq line, and only when neither mode
                                    // nor name matched.
                                    if ((in1 > 0) && (in1 <= 18))
                                    {
                                        in1--;
                                        if ((index1 = GetEndIndexOf(line, " mode ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_inX_mode(0, in1, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " name ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_inX_name(0, in1, 0, 0, line.Substring(index1));
                                        }
                                        else if (in1 == 9)
                                        {
                                            if ((index1 = GetEndIndexOf(line, " freq ")) > 0)
                                            {
                                                RepoHandler_Set.RepoSet_active_inX_freq(0, in1, 0, 0, line.Substring(index1));
                                            }
                                        }
                                    }
                                }
                            }
                            else if (line.StartsWith("active mix"))
                            {
                                digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                if (digitsOnlyRegExMatch.Success)
                                {
                                    mixer = Int32.Parse(digitsOnlyRegExMatch.Value);
                                    if ((mixer > 0) && (mixer <= 8))
                                    {
                                        // For "active mixout3in5 ...", the first digits give mixer
                                        // 3. The text after "active mixout3in" then starts with 5,
                                        // giving input 5, and both become zero-based indexes. If
                                        // the line lacks that marker, GetEndIndexOf returns -1 and
                                        // Substring throws, so the outer catch ends the whole load
                                        // as a read failure.
                                        digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line.Substring(GetEndIndexOf(line, "active mixout" + mixer.ToString() + "in")));
                                        if (digitsOnlyRegExMatch.Success)
                                        {
                                            in1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                            if ((in1 > 0) && (in1 <= 18))
                                            {
                                                mixer--;
                                                in1--;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (line.StartsWith("active out"))
                            {
                                digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                                if (digitsOnlyRegExMatch.Success)
                                {
                                    // For "active out4 mute true", the output index is 3 and
                                    // "true" goes to the mute setter. Only filter1 keys are
                                    // recognised, and the filter and compressor setters all
                                    // receive 0 in their third index position.
                                    mixer = Int32.Parse(digitsOnlyRegExMatch.Value);
                                    if ((mixer > 0) && (mixer <= 8))
                                    {
                                        mixer--;
                                        if ((index1 = GetEndIndexOf(line, " name ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_name(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " mute ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_mute(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " filter1 enable ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_filterX_enable(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " filter1 type ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_filterX_type(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " filter1 freq ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_filterX_freq(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " filter1 gain ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_filterX_gain(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " filter1 q ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_filterX_q(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " filter1 family ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_filterX_family(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " filter1 slope ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_filterX_slope(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " compressor enable ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_compressor_enable(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " compressor threshold ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_compressor_threshold(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " compressor makeup ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_compressor_makeup(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " compressor ratio ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_compressor_ratio(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " compressor knee ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_compressor_knee(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " compressor attack ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_compressor_attack(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " compressor hold ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_compressor_hold(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                        else if ((index1 = GetEndIndexOf(line, " compressor release ")) > 0)
                                        {
                                            RepoHandler_Set.RepoSet_active_outX_compressor_release(0, mixer, 0, 0, line.Substring(index1));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                System.Console.WriteLine("Unrecognised: " + line.ToString());
                            }
                        }

                        //decode preset commands
                        else if (line.StartsWith("preset"))
                        {
                            // For "preset2 out3 name Hall", the first digits give preset 2, and
                            // the line starts with "preset2 out". The digits after that give
                            // output 3, and the name is stored at preset 1, output 2. The
                            // zero-based decrements happen only after every number has passed its
                            // range check, so a rejected line leaves nothing half converted.
                            digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line);
                            if (digitsOnlyRegExMatch.Success)
                            {
                                preset = Int32.Parse(digitsOnlyRegExMatch.Value);
                                if ((preset > 0) && (preset <= 10))
                                {
                                    if (line.StartsWith("preset" + preset.ToString() + " in"))
                                    {
                                        // The input number is read from the text after "presetN
                                        // in" rather than from the whole line, because the first
                                        // digits in the line are the preset number. In "preset2
                                        // in5 mode x", the search starts at "5 mode x".
                                        digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line.Substring(GetEndIndexOf(line, "preset" + preset.ToString() + " in")));
                                        if (digitsOnlyRegExMatch.Success)
                                        {
                                            in1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                            if ((in1 > 0) && (in1 <= 18))
                                            {
                                                preset--;
                                                in1--;
                                                if ((index1 = GetEndIndexOf(line, " mode ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_inX_mode(preset, in1, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " name ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_inX_name(preset, in1, 0, 0, line.Substring(index1));
                                                }
                                                else if (in1 == 9)
                                                {
                                                    if ((index1 = GetEndIndexOf(line, " freq ")) > 0)
                                                    {
                                                        RepoHandler_Set.RepoSet_presetX_inX_freq(preset, in1, 0, 0, line.Substring(index1));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (line.StartsWith("preset" + preset.ToString() + " mix"))
                                    {
                                        // The output number is read after "presetN mixout", and
                                        // the input number after "presetN mixoutMin". A line that
                                        // starts with "presetN mix" but lacks either marker makes
                                        // GetEndIndexOf return -1, and Substring then throws into
                                        // the outer catch.
                                        digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line.Substring(GetEndIndexOf(line, "preset" + preset.ToString() + " mixout")));
                                        if (digitsOnlyRegExMatch.Success)
                                        {
                                            mixer = Int32.Parse(digitsOnlyRegExMatch.Value);
                                            if ((mixer > 0) && (mixer <= 8))
                                            {

                                                digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line.Substring(GetEndIndexOf(line, "preset" + preset.ToString() + " mixout" + mixer.ToString() + "in")));
                                                if (digitsOnlyRegExMatch.Success)
                                                {
                                                    in1 = Int32.Parse(digitsOnlyRegExMatch.Value);
                                                    if ((in1 > 0) && (in1 <= 18))
                                                    {
                                                        preset--;
                                                        mixer--;
                                                        in1--;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (line.StartsWith("preset" + preset.ToString() + " out"))
                                    {

                                        digitsOnlyRegExMatch = digitsOnlyRegEx.Match(line.Substring(GetEndIndexOf(line, "preset" + preset.ToString() + " out")));
                                        if (digitsOnlyRegExMatch.Success)
                                        {
                                            mixer = Int32.Parse(digitsOnlyRegExMatch.Value);
                                            if ((mixer > 0) && (mixer <= 8))
                                            {
                                                preset--;
                                                mixer--;
                                                if ((index1 = GetEndIndexOf(line, " name ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_name(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " mute ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_mute(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " filter1 enable ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_filterX_enable(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " filter1 type ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_filterX_type(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " filter1 freq ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_filterX_freq(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " filter1 gain ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_filterX_gain(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " filter1 q ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_filterX_q(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " filter1 family ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_filterX_family(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " filter1 slope ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_filterX_slope(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " compressor enable ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_compressor_enable(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " compressor threshold ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_compressor_threshold(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " compressor makeup ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_compressor_makeup(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " compressor ratio ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_compressor_ratio(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " compressor knee ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_compressor_knee(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " compressor attack ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_compressor_attack(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " compressor hold ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_compressor_hold(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                                else if ((index1 = GetEndIndexOf(line, " compressor release ")) > 0)
                                                {
                                                    RepoHandler_Set.RepoSet_presetX_outX_compressor_release(preset, mixer, 0, 0, line.Substring(index1));
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A preset line with an in-range number whose section is
                                        // none of in, mix or out.
                                        System.Console.WriteLine("Unrecognised: " + line.ToString());
                                    }

                                }
                                else
                                {
                                    // A preset number outside 1 to 10.
                                    System.Console.WriteLine("Unrecognised: " + line.ToString());
                                }
                            }
                            else
                            {
                                // A line starting with preset but holding no digits at all.
                                System.Console.WriteLine("Unrecognised: " + line.ToString());
                            }
                        }
                        else
                        {
                            // A selected line that starts with none of the decoded prefixes, for
                            // example one starting with device but not followed by a space.
                            System.Console.WriteLine("Unrecognised: " + line.ToString());
                        }
                    }
                }
                // tempString is the text handed to the fail handler at exit, and it is empty on
                // every path.
                tempString = string.Empty;

                //After loading the configuration file, save the presets
                if (((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_Console("repo save presets") == string.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to trigger repo save presets.\nKeep going with the configuration loading.", "Attention", PromptAlertWindowButtonEnum.OK);
                }

                //Reading back priority
                if (loadDevicePriorityConfigFlag || loadAllFlag)
                {
                    // The archive's priority.cfg overwrites the local priority file, is read into
                    // the repository, and is then sent to the unit. A missing priority.cfg throws
                    // FileNotFoundException, which is an IOException, so it is reported here and
                    // ends the load. Other exception types fall through to the outer catch
                    // instead.
                    string sourcePath = APPLICATION_PATH_TEMPFOLDERNAME;
                    try
                    {
                        File.Copy(sourcePath + "\\priority.cfg", Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName(), true);
                        ((MainWindow)System.Windows.Application.Current.MainWindow).Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository();
                        ((MainWindow)System.Windows.Application.Current.MainWindow).Helper_Priority_SendConfigToDevice();
                    }
                    catch (IOException theException)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in copying priority configuration to the local folder. Please try again. Error is " + theException.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                        retValue = false;
                        goto exit;
                    }
                }

                // The scheduler and daylight savings folders from the archive are copied to local
                // storage. The schedule is then read, its calendar times adjusted, saved through
                // the scheduler window and read again. After that, daylight savings is read into
                // the repository and applied to the firmware. Helper failures are turned into
                // exceptions so that the single catch below reports them all the same way.
                if (loadSchedulerAndDaylightSavingsConfigFlag || loadAllFlag)
                {
                    try
                    {
                        string sourcePath = APPLICATION_PATH_TEMPFOLDERNAME;

                        // CopyDirectory reports failure by returning false. Throwing here routes
                        // that case to the same alert and exit path as any other exception in this
                        // block.
                        if (MainWindowHelper.Helper_CopyDirectory(sourcePath + "\\scheduler", Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFolderPath()) == false)
                        {
                            throw new System.Exception("Failed to copy temporary scheduler file to local folder");
                        }

                        if (MainWindowHelper.Helper_CopyDirectory(sourcePath + "\\daylightSavings", Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFolderPath()) == false)
                        {
                            throw new System.Exception("Failed to copy temporary daylightsavings file to local folder");
                        }

                        //read in the scheduler and get it ready to save
                        SchedulerHelper.Helper_RetrieveAndReadbackSchedulerConfigurations();
                        // Runs after the retrieve and before the save, so the schedule saved
                        // through the window carries the adjusted times.
                        SchedulerHelper.Helper_ReadjustCalendarICSDateTimeToCorrectDateTimeRegardlessOfTimezone();

                        //Write the scheduler configuration
                        if ((((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerSubWindow == null) || (((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerSubWindow.IsLoaded == false))
                        {
                            ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerSubWindow = new SchedulerWindow();
                            ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerSubWindow.ShowInTaskbar = true;
                            ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerSubWindow.Owner = System.Windows.Application.Current.MainWindow;
                            ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerSubWindow.UpdateFormValues();
                        }
                        ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerSubWindow.Button_SaveSchedule_Clicked(null, null, false);
                        SchedulerHelper.Helper_RetrieveAndReadbackSchedulerConfigurations();

                        //Reading back and write the configuration to repository
                        ((MainWindow)System.Windows.Application.Current.MainWindow).Helper_DateTime_ReadDownloadedDaylightSavingsConfigAndWriteToRepository();
                        // The date and time window, like the scheduler window above, is created
                        // and filled only if no loaded instance exists. It is needed here only for
                        // its firmware apply call and is not shown by this method.
                        if ((((MainWindow)System.Windows.Application.Current.MainWindow).DateTimeSubWindow == null) || (((MainWindow)System.Windows.Application.Current.MainWindow).DateTimeSubWindow.IsLoaded == false))
                        {
                            ((MainWindow)System.Windows.Application.Current.MainWindow).DateTimeSubWindow = new DateTimeWindow();
                            ((MainWindow)System.Windows.Application.Current.MainWindow).DateTimeSubWindow.ShowInTaskbar = true;
                            ((MainWindow)System.Windows.Application.Current.MainWindow).DateTimeSubWindow.Owner = System.Windows.Application.Current.MainWindow;
                            ((MainWindow)System.Windows.Application.Current.MainWindow).DateTimeSubWindow.UpdateFormValues();
                        }
                        ((MainWindow)System.Windows.Application.Current.MainWindow).DateTimeSubWindow.Helper_ApplyDateTimeConfigurationToFirmware(false);
                    }
                    catch (System.Exception theException)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in copying scheduler and daylightsavings configuration to the local folder. Please try again. Error is " + theException.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                        retValue = false;
                        goto exit;
                    }                    

                    // The daylight savings file, if it exists locally after the copy, is sent to
                    // its firmware path. A serial link uses XMODEM, where false means failure;
                    // otherwise an HTTP POST is used, where a reply containing ERROR means
                    // failure. A missing local file skips the upload without any error.
                    if (System.IO.File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFileName()))
                    {
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).COMMSMODE == RepoConfig.CommsModeEnum.SERIAL)
                        {
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).Helper_FileSystem_XMODEM_SendSingleFile(Helper_FirmwarePathHandler.GET_Path_DaylightSavingsFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFileName(), true, true, false) == false)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when sending the daylightsavings configuration file. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                                retValue = false;
                                goto exit;
                            }
                        }
                        else
                        {
                            if (Helper_NetworkCommsHandler.NetworkComms_HttpPOST_SendASingleFileToFwFileSystemAsync(Helper_FirmwarePathHandler.GET_Path_DaylightSavingsFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFileName()).Contains("ERROR"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when sending the daylightsavings configuration file. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                                retValue = false;
                                goto exit;
                            }
                        }
                    }
                }

                // Removal from the firmware and removal from the local folder both run before the
                // archive's accessory files are brought in. Any failure after those two calls
                // therefore ends the load after both removals have already happened. The progress
                // bar is restarted with its own label and reused for this section.
                if (loadAccessoriesConfigFlag || loadAllFlag)
                {
                    //Remove from firmware
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStart("Removing configuration from firmware..");
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();

                    if (((MainWindow)System.Windows.Application.Current.MainWindow).Helper_FirmwareFS_RemoveAllSlavesFromFirmware() == false)
                    {
                        // A failed firmware removal stops the load before anything local is
                        // removed.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in removing existing wallpanels configuration. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        retValue = false;
                        goto exit;
                    }

                    //Remove from local folder
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(50);
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                        
                    if (((MainWindow)System.Windows.Application.Current.MainWindow).Helper_LocalStorage_RemoveAllWallpanelsConfigurationsFromLocalFolder() == false)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in deleting local wallpanel configuration. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        retValue = false;
                        goto exit;
                    }

                    //Copy wallpanel configuration from the extracted archive to local
                    try
                    {
                        string sourcePath = APPLICATION_PATH_TEMPFOLDERNAME + "\\slaves";
                        string[] subdirectoryEntries;
                        string destinationFileName;
                        string sourceFileName;

                        // Each subfolder of slaves in the archive is treated as one accessory. If
                        // slaves does not exist, GetDirectories throws DirectoryNotFoundException,
                        // an IOException, which the catch below reports before ending the load.
                        subdirectoryEntries = Directory.GetDirectories(sourcePath);

                        for (int ctr1 = 0; ctr1 < subdirectoryEntries.Length; ctr1++)
                        {
                            // The folder name is the text after the last backslash of the full
                            // path that GetDirectories returns.
                            string directoryName = subdirectoryEntries[ctr1].Substring(subdirectoryEntries[ctr1].LastIndexOf("\\") + 1);

                            //Check if directory name is a serial number
                            if (directoryName != "")
                            {
                                // Only names of exactly 8 characters whose first two letters are
                                // in the list below are copied. Any other folder is skipped
                                // without a message; a 7-character name, or one starting with an
                                // unlisted pair, is ignored.
                                if (directoryName.Length == 8)
                                {
                                    if ((directoryName.StartsWith("EH")) || //TP10D3
                                       (directoryName.StartsWith("FP")) || //TPBLD3
                                       (directoryName.StartsWith("EJ")) || //SPK-OUT-8R
                                       (directoryName.StartsWith("FN")) || //TP72D3
                                       (directoryName.StartsWith("FM")) || //TP71D3
                                       (directoryName.StartsWith("FQ")) || //RMC-V1
                                       (directoryName.StartsWith("EW")) || //IOC-V1
                                       (directoryName.StartsWith("FR")) || //AVC-V1
                                       (directoryName.StartsWith("EG")) || //CXC-V1
                                       (directoryName.StartsWith("GH")) || //TP90D3
                                       (directoryName.StartsWith("GJ")) || //ISR-M-V1
                                       (directoryName.StartsWith("GK")) || //TP81D3
                                       (directoryName.StartsWith("GL")) || //TP82D3
                                       (directoryName.StartsWith("GM")) || //TP83D3
                                       (directoryName.StartsWith("GN")) || //TP84D3
                                       (directoryName.StartsWith("GR")) || //XLR-1-V1
                                       (directoryName.StartsWith("GS")) || //XLR-4-V1
                                       (directoryName.StartsWith("GT")) || //PPC-V1
                                       (directoryName.StartsWith("GU")) || //TP61D3
                                       (directoryName.StartsWith("HB")) || //TP40D3
                                       (directoryName.StartsWith("HC")) || //TP20D3
                                       (directoryName.StartsWith("HD")) || //PW-8870
                                       (directoryName.StartsWith("HE")))   //TP71D3-DTI
                                    {
                                        // CreateDirectory does nothing if the folder already
                                        // exists. The path is built by plain concatenation, so it
                                        // only nests correctly when the folder path from the
                                        // helper ends with a separator.
                                        Directory.CreateDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + directoryName);

                                        // Only files directly inside the accessory folder are
                                        // copied; GetFiles is not recursive, so any nested folders
                                        // are left behind.
                                        string[] fileEntries = Directory.GetFiles(subdirectoryEntries[ctr1]);

                                        for (int ctr2 = 0; ctr2 < fileEntries.Length; ctr2++)
                                        {
                                            sourceFileName = fileEntries[ctr2];
                                            // The destination is built by deleting every
                                            // occurrence of "\temp" from the source path, and
                                            // File.Copy overwrites any existing file there.
                                            destinationFileName = fileEntries[ctr2].Replace("\\temp", "");
                                            File.Copy(sourceFileName, destinationFileName, true);
                                        }
                                    }
                                }
                            }
                        }
                        validConfigFound = true;
                    }
                    catch (IOException theException)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in deleting accessory configuration. Please try again. Error is " + theException.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                        retValue = false;
                        goto exit;
                    }

                    //Update local slaves configuration
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(100);
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    // Runs between the copy into local folders and the upload to firmware. A false
                    // result stops the load before anything is uploaded.
                    if (Helper_RemotesConfigurationHandler.Helper_Remotes_CustomUpdateRemotesConfiguration() == false)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in updating accessory configuration prior to uploading. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        retValue = false;
                        goto exit;
                    }
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();

                    //Send wallpanel configuration from local folder to firmware
                    if (((MainWindow)System.Windows.Application.Current.MainWindow).Helper_Accessory_UploadAllAccessoriesConfigurationFromLocalTempFolderToFirmware() == false)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in uploading accessory configuration. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        retValue = false;
                        goto exit;
                    }

                    //Save accessories configuration to app data
                    if (File.Exists(APPLICATION_PATH_TEMPFOLDERNAME + "\\SlavesConfiguration\\slavesConfiguration.zip"))
                    {
                        // When the archive holds the accessory zip, its folder is copied to local
                        // storage, and the configuration is then exported and uploaded. An ERROR
                        // reply only raises an alert, with the "ERROR:" prefix removed from its
                        // text, and the load still counts as successful.
                        MainWindowHelper.Helper_CopyDirectory(APPLICATION_PATH_TEMPFOLDERNAME + "\\SlavesConfiguration", Helper_ApplicationPathHandler.GET_Path_AppRoamingSlavesConfigurationFolderPath());

                        string returnMessage = Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
                        if (returnMessage.Contains("ERROR"))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to save configurations.\nError was: " + returnMessage.Replace("ERROR:", ""), "Error", PromptAlertWindowButtonEnum.Continue);
                        }
                    }

                    //Update all remote control display
                    Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_UpdateAllAccessoriesConfiguration();
                }

                // This is the success path: the reader is closed, progress is set to full, and the
                // temporary folder is removed. On failure paths the folder is left in place until
                // the next load clears it at the start.
                reader.Close();
                ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressUpdate(100);

                Directory.Delete(APPLICATION_PATH_TEMPFOLDERNAME, true);
            }
            catch (Exception theException)
            {
                // Catches anything thrown in the main block that no inner handler caught. This
                // includes exceptions from sending commands, from Substring on lines missing an
                // expected marker, and an overflow from Int32.Parse when a digit run is too long
                // for an int.
                if (reader != null) reader.Close();
                if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag == false)
                {
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ProgressStop();
                }
                // The popup shows the exception's message. retValue false then makes the exit
                // block call the fail handler; when connected, progress has already been stopped
                // just above.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not read file. Original error: " + theException.Message, "Error", PromptAlertWindowButtonEnum.OK);
                retValue = false;
            }

        // Every path ends here except the serial number abort, which returns earlier. Failure
        // passes tempString to the main window's fail handler, while success skips it.
        exit:
            if (reader != null) reader.Close();
            if (retValue == false)
            {
                // Failed to load
                ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_Serial_ConfigUpdateFailHandler(tempString);
            }
            else
            {
                // Silent mode skips the success popup and the closing of windows but still resets
                // the unit when connected.
                if (silentModeRunning == false)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully loaded configurations. Restarting Zonemix..", "Success", PromptAlertWindowButtonEnum.OK);

                    // close all windows
                    ((MainWindow)System.Windows.Application.Current.MainWindow).Helper_CloseAllWindowsAndShowConnectionWindow();
                }

                // reset device
                if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag == false)
                {
                    ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("set device mode reset true");
                    ((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                    // The reset command is sent without reading a reply, the connection is
                    // dropped, and a fixed five-second wait runs before the method returns true.
                    // In offline mode none of this happens, and success returns at once.
                    MainWindowHelper.Helper_WaitForXSeconds(5, "Waiting for ZONEMIX to be idle");
                }
                retValue = true;
            }
            return retValue;
        }
    }
}
