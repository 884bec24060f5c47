/*
 * Runs the main window's life cycle and sends text commands to the connected device over TCP or a
 * serial port. On load the window hides behind a 6000 ms splash wait and opens a connection
 * window; MainWindow_Opening then reads the device repositories, starts the updaters and
 * scheduler, and shows the window, or reports why the device could not be read. GET and SET
 * builders turn a RepoConfig.CommandHandler into a "get"/"set" line and check that the reply
 * echoes the same section, group and parameter. The other send helpers return a raw single-line,
 * multi-line or console reply, or send with no reply at all. Most of them share CMD_ComPort,
 * COMMSMODE, OfflineModeFlag and LastOperationError, and the reply-reading ones stop the status
 * updater while they wait and restore it afterwards.
 */
using System.Diagnostics;
using System.Linq;

namespace RallaRex
{
    using System;
    using RallaRex.Repository;
    using System.Windows;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        #region MISC WINDOW FUNCTIONS

        /// <summary>
        /// Loaded handler: adds the event handlers, builds the basic view and hides the main window
        /// before the blocking 6000 ms wait, so only the splash is seen until SplashStop runs.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindowAddEventHandlers();
            MainWindowBasicView();
            Application.Current.MainWindow.Hide();
            MainWindowHelper.Helper_WaitForXMilliSeconds(6000);
            SplashStop();

            // Open the connection config window
            ConnectionSubWindow = new ConnectionWindow();
            // Owning the connection window ties it to the main window, so it stays above its owner
            // and closes when the owner closes, while Topmost keeps it in front of other
            // applications too.
            ConnectionSubWindow.Owner = Application.Current.MainWindow;
            ConnectionSubWindow.ShowInTaskbar = true;
            ConnectionSubWindow.Topmost = true;
            ConnectionSubWindow.Show();
            ConnectionSubWindow.Activate();
        }

        /// <summary>
        /// Keeps the window at a 1024:832 aspect ratio by fixing whichever side is larger. Example:
        /// 1200 x 800 gives Width = 800 * 1024 / 832 ≈ 984.6, and 600 wide by 900 high gives Height
        /// = 600 * 832 / 1024 = 487.5.
        /// </summary>
        void MainWindow_Resize(object sender, SizeChangedEventArgs e)
        {
            // Height below width means the window is landscape, so height is kept and width
            // derived; otherwise width is kept and height derived.
            if (e.NewSize.Height < e.NewSize.Width)
            {
                this.Width = e.NewSize.Height * 1024 / 832;
            }
            else
            {
                this.Height = e.NewSize.Width * 832 / 1024;
            }
        }

        /// <summary>
        /// Any attempt to maximize is undone at once, so the window only runs in normal state and
        /// the aspect-ratio rule above stays in force.
        /// </summary>
        private void MainWindow_StateChanged(object sender, System.EventArgs e)
        {
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Normal;
            }
        }

        /// <summary>
        /// Copies a directory tree into target, overwriting files of the same name, and recurses
        /// into every subdirectory through CreateSubdirectory.
        /// </summary>
        private static void CopyAll(System.IO.DirectoryInfo source, System.IO.DirectoryInfo target)
        {
            // A copy onto itself is skipped; the comparison ignores case, so "C:\Data" and
            // "c:\data" count as the same folder and nothing happens.
            if (source.FullName.ToLower() == target.FullName.ToLower())
            {
                return;
            }

            // Check if the target directory exists, if not, create it.
            if (System.IO.Directory.Exists(target.FullName) == false)
            {
                System.IO.Directory.CreateDirectory(target.FullName);
            }

            // Copy each file into it's new directory.
            foreach (var fi in source.GetFiles())
            {
                // The true argument overwrites an existing file of that name instead of throwing.
                fi.CopyTo(System.IO.Path.Combine(target.ToString(), fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (var diSourceSubDir in source.GetDirectories())
            {
                // CreateSubdirectory returns the existing folder if it is already there, so
                // rerunning the copy merges into an earlier one.
                var nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }

        #endregion

        #region MISC OPERATIONAL FUNCTIONS
        

        /// <summary>
        /// Brings the window up after a connection choice. Online it reads the device and active
        /// repositories and, on success, starts the updaters, scheduler and remote windows; on
        /// failure it asks the device for its mode and version and reports through
        /// MainWindow_Serial_ConfigUpdateFailHandler. Offline it only starts the local updater and
        /// shows the window.
        /// </summary>
        public void MainWindow_Opening(bool offlineModeFlag)
        {
            PrintToDeveloperWindowEnabledFlag = true; //enabled for testing

            OfflineModeFlag = offlineModeFlag;
            // Every window stays disabled through the whole start-up and is only enabled again on
            // the success path or the offline path; the failure path leaves them disabled.
            Helper_SetAllWindowsToDisabled();
            // These repository calls and the clock timer run before the OfflineModeFlag branch, so
            // both the online and offline paths start after them.
            RallaRex.Repository.RepoManagement.DefaultRepo('a');
            RallaRex.Repository.RepoManagement.DefaultStatusRepo();
            Helper_StartLocalTimeUpdateTimer();
            var ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            var ver2 = ver.Substring(0, ver.LastIndexOf('.'));
            label_ControlAppVersion.Content = "version " + ver2;

            if (!OfflineModeFlag)
            {
                //Set up a new log file
                Helpers.Helper_SessionHandler.CreateANewSession();

                // Any open info popup is closed before the device read; an exception while closing
                // it is ignored so start-up carries on.
                try{ if (InfoPopupSubWindow != null ) InfoPopupSubWindow.Close(); } catch {}
                // The && means GetActiveRepo_All only runs once GetDeviceRepo returns true; either
                // one returning false leads to the error report below.
                if (RallaRex.Repository.RepoManagement.GetDeviceRepo() && RallaRex.Repository.RepoManagement.GetActiveRepo_All())
                {
                    // Both updaters start before the first redraw and before the connection window
                    // is hidden, so the main view shows device data once it appears.
                    StartUpdater();
                    StartLocalUpdater();
                    MainWindowRedraw();
                    ConnectionSubWindow.Hide();
                    // The connect button stays hidden while start-up runs and is shown again once
                    // every window is enabled.
                    button_connect.Visibility = Visibility.Hidden;

                    // Lets the UI process pending work before the progress indicator starts.
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    ((MainWindow)Application.Current.MainWindow).ProgressIndefiniteStart("Initialising...");
                    // In scheduler mode the main window is not shown here; instead the scheduler
                    // button handler runs further down with null sender and arguments.
                    if (!Properties.VersionControl.VersionControl_IsAppSchedulerMode())
                    {
                        Show();
                        Activate();
                        Topmost = false;
                        UpdateActiveOutput(0);
                    }
                    // The scheduler is initialised in both modes, after the window is shown in
                    // normal mode and before accessory synchronisation and the remote windows are
                    // preloaded.
                    Scheduler.SchedulerHelper.Helper_InitialiseScheduler(true);
                    Helper_DateTime_DownloadDaylightSavingsConfigurations();
                    Helper_FixSchedulerExceptionInStealthMode();

                    if (!Properties.VersionControl.VersionControl_IsAppSchedulerMode())
                    {
                        // Accessory firmware synchronisation only runs outside scheduler mode.
                        Helpers.Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_Accessories_SynchroniseAndUpdateFirmwareIfRequired(true);
                    }
                    Helper_PreloadRemoteWindows();
                    if (Properties.VersionControl.VersionControl_IsAppSchedulerMode()) Button_Scheduler_Clicked(null, null);

                    // Enabling the windows and showing the connect button again closes the
                    // start-up, as the counterpart of the disabling at the top of this method.
                    Helper_SetAllWindowsToEnabled();
                    button_connect.Visibility = Visibility.Visible;
                    ((MainWindow)Application.Current.MainWindow).ProgressIndefiniteStop();
                }
                else
                {
                    // LastOperationError keeps the error field recorded by the last GET or SET
                    // reply, so a refused operation during the repository read shows the security
                    // message instead of the version report.
                    if (LastOperationError.Contains("error:Operation_Denied"))
                    {
                        MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                    }
                    else
                    {
                        string mode = String.Empty;
                        string version_app = String.Empty;
                        string version_firmware = String.Empty;
                        // The mode reply picks the message: "debug", "application", or anything
                        // else, including an empty reply when the device did not answer.
                        mode = MainWindow_SendCommand_ReturnSingleLineReply("mode" + "\n");
                        if (mode.Contains("debug"))
                        {
                            try
                            {
                                // In debug mode the firmware version comes from a single-line
                                // "ver" reply.
                                version_firmware = MainWindow_SendCommand_ReturnSingleLineReply("ver" + "\n");
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading config data from device." +
                                                                          "\n\n" +
                                                                          "You are in DEBUG mode!!!" +
                                                                          "\n\n" +
                                                                          "PC Application Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2) +
                                                                          "\n" +
                                                                          "Firmware" + version_firmware.Remove(0, 11));
                            }
                            catch
                            {
                                // Same report as above but without the firmware line, used when
                                // the "ver" request or the string trimming throws.
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading config data from device." +
                                                        "\n\n" +
                                                        "You are in DEBUG mode!!!" +
                                                        "\n\n" +
                                                        "PC Application Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2) +
                                                        "\n" +
                                                        "Failed to readback the firmware version");
                            }
                            
                        }
                        else if (mode.Contains("application"))
                        {
                            try
                            {
                                // In application mode "ver" is read as a multi-line reply: the
                                // first line is taken as the application version and the second as
                                // the firmware version.
                                string versionReply = MainWindow_SendCommand_ReturnMultiLineReply("ver" + "\n");
                                // Without a newline both versions stay empty; Remove(0, 11) on the
                                // empty firmware string then throws, and the catch shows the
                                // "failed to retrieve" message.
                                if (versionReply.Contains('\n'))
                                {
                                    string[] versions = versionReply.Split('\n');
                                    version_app = versions[0];
                                    version_firmware = versions[1];
                                }

                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading config data from device." +
                                                                          "\n\n" +
                                                                          "Your Zonemixer Control Software version may be incompatible with the device firmware version." +
                                                                          "\n" +
                                                                          "Please visit https://www.vendor.example/ " +
                                                                          "\n" +
                                                                          "to download the latest Zonemixer Control Software" +
                                                                          "\n" +
                                                                          "or contact your Northwind Audio service department." +
                                                                          "\n\n" +
                                                                          "PC Application Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2) +
                                                                          "\n" +
                                                                          version_app +
                                                                          "\n" +
                                                                          "Firmware" + version_firmware.Remove(0, 11));
                            }
                            catch
                            {
                                // Fallback for any exception while reading or splitting the
                                // version reply.
                                MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading config data from device." +
                                                                          "\n\n" +
                                                                          "Your Zonemixer Control Software version may be incompatible with the device firmware version." +
                                                                          "\n" +
                                                                          "Please visit https://www.vendor.example/ " +
                                                                          "\n" +
                                                                          "to download the latest Zonemixer Control Software" +
                                                                          "\n" +
                                                                          "or contact your Northwind Audio service department." +
                                                                          "\n\n" +
                                                                          "PC Application Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2) +
                                                                          "\n" +
                                                                          "Failed to retrieve Zonemix firmware version information");
                            }

                        }
                        else
                        {
                            // Reached when the mode reply has neither "debug" nor "application",
                            // which includes no reply at all.
                            MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading config data from device." +
                                                                          "\n\n" +
                                                                          "Your Zonemixer Control Software version may be incompatible with the device firmware version." +
                                                                          "\n" +
                                                                          "Please visit https://www.vendor.example/ " +
                                                                          "\n" +
                                                                          "to download the latest Zonemixer Control Software" +
                                                                          "\n" +
                                                                          "or contact your Northwind Audio service department." +
                                                                          "\n\n" +
                                                                          "Failed to retrieve operating mode information from the Zonemix");
                        }
                    }
                }
            }
            else //in OFFLINE mode
            {
                // Offline, no session, repository read, scheduler or accessory work is done; only
                // the local updater and the redraw run before the windows are enabled.
                StartLocalUpdater();
                MainWindowRedraw();
                Helper_SetAllWindowsToEnabled();

                if (!Properties.VersionControl.VersionControl_IsAppSchedulerMode())
                {
                    Show();
                    Activate();
                    Topmost = false;
                    UpdateActiveOutput(0);
                }
                // In scheduler mode the scheduler handler opens instead of the main window, as on
                // the online path.
                if (Properties.VersionControl.VersionControl_IsAppSchedulerMode()) Button_Scheduler_Clicked(null, null);
            }
            // Runs on every path, including the failure and offline paths; on the success path the
            // indicator was already stopped just before.
            ProgressIndefiniteStop(); 
        }

        /// <summary>
        /// Closing handler: shuts down updaters, sub-windows and comms first, then stops the local
        /// clock timer.
        /// </summary>
        public void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MainWindow_CloseSubFunctions();
            Helper_StopLocalTimeUpdateTimer();
        }

        /// <summary>
        /// Two separate try blocks keep the steps apart: a failure while stopping updaters or
        /// closing windows is logged and the comms link is still closed afterwards.
        /// </summary>
        private void MainWindow_CloseSubFunctions()
        {
            System.Console.WriteLine("CloseSubFunctions");
            try
            {
                StopUpdater();
                StopLocalUpdater();
                ProgressStop();

#pragma warning disable IDE0031 // Use null propagation
                if (DeveloperSubWindow != null) DeveloperSubWindow.Close();
#pragma warning restore IDE0031 // Use null propagation
                // Closes the other sub-windows but leaves the connection window open.
                Helper_CloseAllWindowsExceptMainWindowAndConnectionWindow();

            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            /* close comms if its open */
            try
            {
                // Ethernet goes through the TCP helper; otherwise the serial port is closed only
                // when it exists and is open.
                if (COMMSMODE == RepoConfig.CommsModeEnum.ETHERNET)
                {
                    RallaRex.Helpers.Helper_TCPHandler.TCP_Disconnect();
                }
                else
                {
                    if ((CMD_ComPort != null) && (CMD_ComPort.IsOpen))
                    {
                        CMD_ComPort.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("CloseSubFunctions: failed to close comms: " + ex.Message);
            }
        }
        #endregion

        #region COMMS HANDLING

        /// <summary>
        /// Returns the shared CMD_ComPort object itself, so callers act on the same port this class
        /// sends through.
        /// </summary>
        public System.IO.Ports.SerialPort MainWindow_GetComPort()
        {
            return CMD_ComPort;
        }

        /// <summary>
        /// Sends one "get" command and passes the value in the reply to cmdHandler.valueHandler
        /// together with four zero-based instance numbers taken from the command names; the result
        /// is the handler's return value, or false on no reply, a mismatched echo, an "error:"
        /// value or an exception.
        /// </summary>
        public Boolean MainWindow_SendCommand_ProcessGet(RepoConfig.CommandHandler cmdHandler)
        { 
            Boolean retVal = false;
            int sectionInstance = 0;
            int groupInstance = 0;
            int subGroupInstance = 0;
            int technologyModuleInstance = 0;
            string str = "";
            string reply = string.Empty;

            // Offline the command text is built but nothing is sent and no handler runs; the
            // result is always true.
            if (OfflineModeFlag)
            {
                try
                {
                    LastOperationError = "";

                    str = "get " + cmdHandler.section + " " + cmdHandler.group + " " + cmdHandler.param;
                    if ((cmdHandler.sub != null) && cmdHandler.sub != String.Empty)
                    {
                        str += " " + cmdHandler.sub;
                    }
                    if ((cmdHandler.ssub != null) && cmdHandler.ssub != String.Empty)
                    {
                        str += " " + cmdHandler.ssub;
                    }
                    return true;
                }
                catch { }
                return true;
            }

            try
            {
                string[] split;

                LastOperationError = "";

                // Command layout is "get section group param", with sub and ssub added only when
                // they are non-empty. Example: section "output1", group "identity", param "name"
                // and no sub gives "get output1 identity name".
                str = "get " + cmdHandler.section + " " + cmdHandler.group + " " + cmdHandler.param;
                if ((cmdHandler.sub != null) && (cmdHandler.sub != String.Empty))
                {
                    str += " " + cmdHandler.sub;
                }
                if ((cmdHandler.ssub != null) && (cmdHandler.ssub != String.Empty))
                {
                    str += " " + cmdHandler.ssub;
                }

        

                if (COMMSMODE == RepoConfig.CommsModeEnum.ETHERNET)
                {
                    // Flushing first drops any unread TCP data so the reply read next belongs to
                    // this command.
                    RallaRex.Helpers.Helper_TCPHandler.TCP_Flush();
                    reply = RallaRex.Helpers.Helper_TCPHandler.TCP_SendCommand(str + "\r\n");
                }
                else
                {
                    // A missing or closed port calls the fail handler and returns false before
                    // anything is written.
                    if ((CMD_ComPort == null) || (!CMD_ComPort.IsOpen))
                    {
                        MainWindow_Serial_ComPortFailHandler();
                        return(false);
                    }
 
                    // Clearing the custom read buffer and both port buffers removes leftover text
                    // so it can't be parsed as this reply.
                    ComPort_CustomReadLine_SerialBuffer = string.Empty;
                    CMD_ComPort.DiscardInBuffer();
                    CMD_ComPort.DiscardOutBuffer();
                    CMD_ComPort_Write(str + "\r\n");

                    // Ensure we receive the correct response of GET 1 2 3 etc. Sometimes we get a OK or SUCCESS up to 10 seconds after the TX of
                    // the command while we are busy waiting for the GET. This causes the GET to fail as we get the wrong string.
                    // So ignore anything until we get the correct GET response.
                    reply = CMD_ComPort_ReadLine();
                    // Up to two extra lines are read while the line is non-empty and doesn't start
                    // with "reply"; an empty line ends the loop, and after three reads the last
                    // line is used whatever it holds.
                    for (int retries = 0; (reply.Length > 0) && (!reply.TrimStart().StartsWith("reply", StringComparison.Ordinal)) && (retries < 2); retries++)
                    {
                        System.Console.WriteLine("GET: skipping stray line before reply: '" + reply.Trim() + "'");
                        reply = CMD_ComPort_ReadLine();
                    }
                }
                // An empty reply skips parsing and the method returns false.
                if (reply.Length > 0)
                {
                    // The length gets the number of colon separated items in the string. So for example the string "reply output 1 identity name:"test"" would return 5
                    split = Helper_SplitIncomingTextString(reply.Trim(), RepoConfig.CommsOperation.GET);
                    // The reply must echo the request: at least five fields, starting with "reply"
                    // and then the same section, group and param as sent.
                    if ((split.Count() >= 5) &&
                        (split[0] == "reply") &&
                        (split[1] == cmdHandler.section) &&
                        (split[2] == cmdHandler.group) &&
                        (split[3] == cmdHandler.param))
                    {
                        // A null sub or ssub needs no echo; a non-null one must appear at split[4]
                        // or split[5], which also raises the minimum field count to six or seven.
                        if ((cmdHandler.sub == null) || ((split.Count() >= 6) && (split[4] == cmdHandler.sub)))
                        {
                            if ((cmdHandler.ssub == null) || ((split.Count() >= 7) && (split[5] == cmdHandler.ssub)))
                            {
                                // The value is always taken from the last field, whatever the
                                // field count.
                                int j = split.Count() - 1;
                                System.Text.RegularExpressions.Regex NumberRegex = new System.Text.RegularExpressions.Regex(@"\d+");
                                System.Text.RegularExpressions.Match m = NumberRegex.Match(cmdHandler.section);
                                if (m.Success)
                                {
                                    // Instance numbers are the first run of digits minus one, so
                                    // "output3" gives 2; a name with no digits leaves the instance
                                    // at 0.
                                    sectionInstance = Int32.Parse(m.Value) - 1;
                                }
                                m = NumberRegex.Match(cmdHandler.group);
                                if (m.Success)
                                {
                                    groupInstance = Int32.Parse(m.Value) - 1;
                                    // The search for a sub-group number starts just after the
                                    // first digit run. Example: "zone2mic4" gives group 1 and
                                    // sub-group 3.
                                    string remainder = (cmdHandler.group).Substring(m.Index + m.Length);
                                    m = NumberRegex.Match(remainder);
                                    if (m.Success)
                                    {
                                        subGroupInstance = Int32.Parse(m.Value) - 1;
                                    }
                                }
                                m = NumberRegex.Match(cmdHandler.param);
                                if (m.Success)
                                {
                                    // The param name's first digit run gives the technology module
                                    // index the same way, for example "module2" gives 1.
                                    technologyModuleInstance = Int32.Parse(m.Value) - 1;

                                }
                                if (split[j] != null)
                                {
                                    // A value holding "error:" is stored in LastOperationError
                                    // instead of being handed to the value handler; callers such
                                    // as MainWindow_Opening check it afterwards.
                                    if (!split[j].Contains("error:"))
                                    {
                                        // The handler's boolean result becomes this method's
                                        // return value, so a handler rejecting the value makes the
                                        // GET count as failed.
                                        retVal = cmdHandler.valueHandler.Invoke(sectionInstance, groupInstance, subGroupInstance,technologyModuleInstance, split[j]);
                                    }
                                    else
                                    {
                                        LastOperationError = split[j];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Failed at GET command: " + str);
                System.Console.WriteLine(ex.Message);
            }

            // Once off print out the received response.
            if (!retVal) System.Console.WriteLine("GET failed: '" + str + "' reply: '" + reply + "' LastOperationError: '" + LastOperationError + "'");
  
            return (retVal);
        }

        /// <summary>
        /// Sends one "set" command with cmdHandler.value appended and returns true only when the
        /// reply echoes the same section, group and param and its last field matches the sent
        /// value; a refused command triggers one automatic login and resend.
        /// </summary>
        public Boolean MainWindow_SendCommand_ProcessSet(RepoConfig.CommandHandler cmdHandler)
        {
            Boolean retVal = false;
            int i;

            string str = "";
            string reply = string.Empty;

            // Offline the command is built and shown in the developer window, except for status
            // and amp params or a status sub, and true is returned without sending.
            if (OfflineModeFlag)
            {
                try
                {
                    LastOperationError = "";

                    str = "set " + cmdHandler.section + " " + cmdHandler.group + " " + cmdHandler.param;
                    if ((cmdHandler.sub != null) && cmdHandler.sub != String.Empty)
                    {
                        str += " " + cmdHandler.sub;
                    }
                    if ((cmdHandler.ssub != null) && cmdHandler.ssub != String.Empty)
                    {
                        str += " " + cmdHandler.ssub;
                    } str += " " + cmdHandler.value;

                    if ((cmdHandler.param != "status") &&
                        (cmdHandler.param != "amp") &&
                       (cmdHandler.sub != "status"))
                    {
                        PrintToDeveloperWindow(str);
                    }
                }
                catch { }
                return true;
            }

            try
            {
                string[] split;

                LastOperationError = "";

                // Same layout as the GET command plus the value at the end. Example: "set output1
                // identity name" plus value "\"Lobby\"" gives "set output1 identity name "Lobby"".
                str = "set " + cmdHandler.section + " " + cmdHandler.group + " " + cmdHandler.param;
                if ((cmdHandler.sub != null) && cmdHandler.sub != String.Empty)
                {
                    str += " " + cmdHandler.sub;
                }
                if ((cmdHandler.ssub != null) && cmdHandler.ssub != String.Empty)
                {
                    str += " " + cmdHandler.ssub;
                } str += " " + cmdHandler.value;

                // The loop repeats at most once, after a refused command is followed by a successful
                // login with the stored user1 credentials. A failed login throws, and the catch below
                // turns that into a false result.
                bool loginTried = false;
                // Each pass logs, sends and reads once. An "Operation_Denied" reply on the first
                // pass logs in and sends again; a second denial breaks out and is parsed like any
                // other reply.
                while (true)
                {
                    MainWindowHelper.Helper_LogText("[T2]:" + str + "\r\n");

                    if (COMMSMODE == RepoConfig.CommsModeEnum.ETHERNET)
                    {
                        RallaRex.Helpers.Helper_TCPHandler.TCP_Flush(); 
                        // Over Ethernet the string goes to the TCP helper without the "\r\n" that
                        // the serial path and the GET path add.
                        reply = RallaRex.Helpers.Helper_TCPHandler.TCP_SendCommand(str);
                    }
                    else
                    {
                        if ((CMD_ComPort == null) || (!CMD_ComPort.IsOpen))
                        {
                            MainWindow_Serial_ComPortFailHandler();
                            return(false);
                        }

                        // The serial buffers are cleared before every send, including the resend
                        // after a login.
                        ComPort_CustomReadLine_SerialBuffer = string.Empty;
                        CMD_ComPort.DiscardInBuffer();
                        CMD_ComPort.DiscardOutBuffer();
                        CMD_ComPort_Write(str + "\r\n");

                        // This function will read only string length = 10 till "\r\n". It does not return until it's seen the CR yet it's usually ok
                        // As a result we have modded the ReadLine functionality to read until we see a carriage return.
                        reply = CMD_ComPort_ReadLine();
                    }
                    if (reply.Length > 0)
                    {
                        MainWindowHelper.Helper_LogText("[R2]:" + reply + "\r\n");
                        Console.WriteLine("[R2]:" + reply + "\r\n");
                        // loginTried limits the automatic login to one attempt per call, so
                        // repeated denials can't loop forever.
                        if (reply.Contains("Operation_Denied") && !loginTried)
                        {
                            loginTried = true;
                            if (RepoHandler_Save.RepoSave_device_security_login(RepoHandler_Get.RepoGet_device_security_user1_name(), RepoHandler_Get.RepoGet_device_security_user1_password()))
                                continue;
                            throw new Exception("Failed to automatically login to the system.");
                        }
                        break;
                    }
                    else
                    {
                        // No reply at all ends the method with false, before anything is printed
                        // to the developer window.
                        return (retVal);
                    }
                }

                // Status writes are left out of the developer window output, likely to keep
                // frequent status traffic out of it.
                if (cmdHandler.param != "status")
                {
                    PrintToDeveloperWindow(str);
                    PrintToDeveloperWindow(reply);
                }

                // The reply is split for a SET and checked with the same echo rules as a GET.
                split = Helper_SplitIncomingTextString(reply.Trim(), RepoConfig.CommsOperation.SET);
                if ((split.Count() >= 5) &&
                    (split[0] == "reply") &&
                    (split[1] == cmdHandler.section) &&
                    (split[2] == cmdHandler.group) &&
                    (split[3] == cmdHandler.param))
                {
                    if ((cmdHandler.sub == null) || ((split.Count() >= 6) && (split[4] == cmdHandler.sub)))
                    {
                        if ((cmdHandler.ssub == null) || ((split.Count() >= 7) && (split[5] == cmdHandler.ssub)))
                        {
                            i = split.Count() - 1;
                            if (split[i] != null)
                            {
                                if (!split[i].Contains("error:"))
                                {
                                    // Quotes are removed from both sides before comparing, and the
                                    // sent value only has to contain the returned field. Example:
                                    // value "\"Lobby\"" and returned field "Lobby" both become
                                    // Lobby, so the SET succeeds.
                                    if (cmdHandler.value.Replace("\"", "").Contains(split[i].Replace("\"", "")))
                                    {
                                        retVal = true;
                                    }
                                }
                                else
                                {
                                    // An "error:" field is kept in LastOperationError and the
                                    // result stays false.
                                    LastOperationError = split[i];
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Failed at SET command: " + str);
                System.Console.WriteLine(ex.Message);
            }

            return (retVal);
        }

        /// <summary>
        /// Sends a command without waiting for a reply and then ends the link: the serial port is
        /// closed after writing, and the TCP helper is called with true where the plain no-reply
        /// variant passes false.
        /// </summary>
        public Boolean MainWindow_SendCommand_NoReadReplyAndCloseComms(string command)
        {
            try
            {
                // ReSharper disable once UnusedVariable
                string retVal;
                // A null or empty command returns false and nothing is sent.
                if (string.IsNullOrEmpty(command))
                {
                    return false;
                }

                // Offline nothing is sent and the method still returns true.
                if (!OfflineModeFlag)
                { 
                    MainWindowHelper.Helper_LogText("[T3]:" + command + "\r\n");
                    if (COMMSMODE == RepoConfig.CommsModeEnum.ETHERNET)
                    {
                        retVal = string.Empty;
                        RallaRex.Helpers.Helper_TCPHandler.TCP_Flush();
                        Console.WriteLine("MainWindow_SendCommand_NoReadReplyAndCloseComms SEND: " + command);
                        // A helper result that contains "ERROR" turns into false; any other
                        // result, including an empty one, counts as sent.
                        retVal = RallaRex.Helpers.Helper_TCPHandler.TCP_SendCommand_NoReadReply(command, true);
                        if (retVal.Contains("ERROR"))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if ((CMD_ComPort == null) || (!CMD_ComPort.IsOpen))
                        {
                            MainWindow_Serial_ComPortFailHandler();
                            return(false);
                        }

                        ComPort_CustomReadLine_SerialBuffer = string.Empty;
                        CMD_ComPort.DiscardInBuffer();
                        CMD_ComPort.DiscardOutBuffer();
                        CMD_ComPort_Write( command + "\r\n");
                        // Closing straight after writing means later commands on this port hit the
                        // closed-port check and the fail handler until the port is opened again.
                        CMD_ComPort.Close();
                        Console.WriteLine("MainWindow_SendCommand_NoReadReplyAndCloseComms SEND: " + command);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return(false);
            }
            return(true);
        }

        /// <summary>
        /// Sends a command without reading a reply and leaves the link open. It has no
        /// OfflineModeFlag check, so it sends whatever that flag is; the result is false for an
        /// empty command, a closed port, an "ERROR" result from TCP or an exception.
        /// </summary>
        public Boolean MainWindow_SendCommand_NoReadReply(string command)
        {
            try
            {
                // ReSharper disable once UnusedVariable
                string retVal;
                if (string.IsNullOrEmpty(command))
                {
                    return false;
                }
                MainWindowHelper.Helper_LogText("[T4]:" + command + "\r\n");
                if (COMMSMODE == RepoConfig.CommsModeEnum.ETHERNET)
                {
                    retVal = string.Empty;
                    RallaRex.Helpers.Helper_TCPHandler.TCP_Flush();
                    Console.WriteLine("MainWindow_SendCommand_NoReadReply SEND: " + command);
                    retVal = RallaRex.Helpers.Helper_TCPHandler.TCP_SendCommand_NoReadReply(command, false);
                    if (retVal.Contains("ERROR"))
                    {
                        return false;
                    }
                }
                else
                {
                    if ((CMD_ComPort == null) || (!CMD_ComPort.IsOpen))
                    {
                        MainWindow_Serial_ComPortFailHandler();
                        return(false);
                    }

                    ComPort_CustomReadLine_SerialBuffer = string.Empty;
                    CMD_ComPort.DiscardInBuffer();
                    CMD_ComPort.DiscardOutBuffer();
                    CMD_ComPort_Write( command + "\r\n");
                    Console.WriteLine("MainWindow_SendCommand_NoReadReply SEND: " + command);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return(false);
            }
            
            return(true);
        }

        /// <summary>
        /// Sends a command and returns the first non-empty reply line, trimmed on the serial path,
        /// or an empty string when nothing arrives after three sends. The status updater is stopped
        /// for the exchange and restored before the normal return.
        /// </summary>
        public string MainWindow_SendCommand_ReturnSingleLineReply(string command)
        {
            int i = 0;
            string retVal = string.Empty;
            Helper_BackupAndStopStatusUpdaterState();
            try
            {
                if (string.IsNullOrEmpty(command))
                {
                    return retVal;
                }

                MainWindowHelper.Helper_LogText("[T5]:" + command + "\r\n");
                if (COMMSMODE == RepoConfig.CommsModeEnum.ETHERNET)
                {
                    // Over Ethernet up to three sends are made, i being 0, 1 and 2; a non-empty
                    // reply ends the loop and an exception stops further sends.
                    while (i <= 2)
                    {
                        try
                        {
                            RallaRex.Helpers.Helper_TCPHandler.TCP_Flush();
                            retVal = RallaRex.Helpers.Helper_TCPHandler.TCP_SendCommand(command);
                            if (retVal != string.Empty) break;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                            break;
                        }
                        i++;
                    }
                }
                else
                {
                    if ((CMD_ComPort == null) || (!CMD_ComPort.IsOpen))
                    {
                        MainWindow_Serial_ComPortFailHandler();
                        return retVal;
                    }
                    // Each serial pass writes the command again after clearing the buffers, so a
                    // late reply to an earlier send can't be taken as this one.
                    while (i <= 2)
                    {
                        bool read = true;
                        int read_retries = 0;
                        ComPort_CustomReadLine_SerialBuffer = string.Empty;
                        CMD_ComPort.DiscardInBuffer();
                        CMD_ComPort.DiscardOutBuffer();
                        CMD_ComPort_Write(command + "\r\n");

                        Stopwatch timer = Stopwatch.StartNew();
                        while (read)
                        {
                            try
                            {
                                retVal = CMD_ComPort_ReadLine().Trim();
                                if (retVal != string.Empty) break;
                                // Within one pass the line is read until it is non-empty; after
                                // four empty reads the pass ends. With three passes that allows up
                                // to twelve reads in all.
                                if (read_retries > 2)
                                {
                                    Console.WriteLine("Readline retry: " + command);
                                    break;
                                }
                                read_retries++;
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                                break;
                            }
                        }
                        if (retVal != String.Empty) break;
                        i++;
                    }
                }

                MainWindowHelper.Helper_LogText("[R5]:" + retVal + "\r\n");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // An empty result, from no reply, an empty command or an exception, is shown in the
            // developer window along with the command.
            if (string.IsNullOrEmpty(retVal))
            {
                PrintToDeveloperWindow(command);
                PrintToDeveloperWindow("ERROR: No reply.");
            }

            Helper_RestoreStatusUpdaterState();
            return(retVal);
        }

        /// <summary>
        /// Sends a command and returns all text available in one read, trimmed, so a reply spanning
        /// several lines comes back as one string with its newlines kept; callers such as
        /// MainWindow_Opening split it on '\n'.
        /// </summary>
        public string MainWindow_SendCommand_ReturnMultiLineReply(string command)
        {
            int i = 0;
            string retVal = string.Empty;
            Helper_BackupAndStopStatusUpdaterState();
            try
            {
                if (string.IsNullOrEmpty(command))
                {
                    return retVal;
                }
                MainWindowHelper.Helper_LogText("[T6]:" + command + "\r\n");
                if (COMMSMODE == RepoConfig.CommsModeEnum.ETHERNET)
                {
                    // Each pass sends once. An empty reply sends again, up to three sends in all,
                    // and a good reply ends the loop.
                    while (i <= 2)
                    {
                        bool read = true;
                        // The inner loop runs once per send: a reply breaks out, an empty reply
                        // sets read to false, and an exception breaks out.
                        while (read)
                        {
                            try
                            {
                                RallaRex.Helpers.Helper_TCPHandler.TCP_Flush();
                                retVal = RallaRex.Helpers.Helper_TCPHandler.TCP_SendCommand(command).Trim();
                                if (retVal != string.Empty) break;
                                read = false;
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine(ex.Message);
                                break;
                            }
                        }
                        if (retVal != string.Empty) break;
                        i++;
                    }
                }
                else
                {
                    // A missing or closed port returns an empty string after calling the fail
                    // handler.
                    if ((CMD_ComPort == null) || (!CMD_ComPort.IsOpen))
                    {
                        MainWindow_Serial_ComPortFailHandler();
                        return retVal;
                    }
                    while (i <= 2)
                    {
                        bool read = true;
                        ComPort_CustomReadLine_SerialBuffer = string.Empty;
                        CMD_ComPort.DiscardInBuffer();
                        CMD_ComPort.DiscardOutBuffer();
                        CMD_ComPort_Write(command + "\r\n");
                        // ReadExisting is polled with a short wait until data arrives, an exception
                        // occurs or 5000 ms pass. An empty pass sends the command again, up to three
                        // sends in all.
                        int readTimeout = 5000; //ms
                        Stopwatch readTimer = Stopwatch.StartNew();
                        while (read)
                        {
                            try
                            {
                                // The 1 ms wait between polls gives the UI time to update and
                                // shows "Processing..." while the reply comes in.
                                MainWindowHelper.Helper_WaitForXMilliSeconds(1, true, "Processing...");
                                // ReadExisting returns whatever is buffered at that moment, so the
                                // first non-empty chunk is the result and later text stays unread.
                                retVal = CMD_ComPort_ReadExisting().Trim();
                                if (retVal != string.Empty) break;
                                if (readTimer.ElapsedMilliseconds >= readTimeout) break;
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine(ex.Message);
                                break;
                            }
                        }
                        if (retVal != string.Empty) break;
                        i++;
                    }
                }

                MainWindowHelper.Helper_LogText("[R6]:" + retVal + "\r\n");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // As in the single-line variant, an empty result is reported in the developer window
            // before the status updater is restored.
            if (string.IsNullOrEmpty(retVal))
            {
                PrintToDeveloperWindow(command);
                PrintToDeveloperWindow("ERROR: No reply.");
            }

            Helper_RestoreStatusUpdaterState();
            return(retVal);
        }

        /// <summary>
        /// Sends a console command and gathers reply text until it contains SUCCESS, OK or ERROR or
        /// until 5000 ms pass since the call started. The gathered text is returned on success; an
        /// empty string is returned on ERROR, timeout, offline mode or a closed port.
        /// </summary>
        public string MainWindow_SendCommand_Console(string command)
        {
            string result = String.Empty;
            int cmdTimeout = 5000; //ms
            Boolean isTimeout = false;
            // The stopwatch starts before the send, so the 5000 ms limit also covers the time
            // spent sending.
            Stopwatch stopWatch = Stopwatch.StartNew();
            Helper_BackupAndStopStatusUpdaterState();
            // Offline nothing is sent; the method logs an empty reply, restores the status updater
            // and returns an empty string.
            if (!OfflineModeFlag)
            {
                MainWindowHelper.Helper_LogText("[T7]:" + command + "\r\n");
                if (COMMSMODE == RepoConfig.CommsModeEnum.ETHERNET)
                {
                    LastOperationError = "";
                    try
                    {
                        RallaRex.Helpers.Helper_TCPHandler.TCP_Flush();
                        Console.WriteLine("MainWindow_SendCommand_Console SEND: " + command);
                        result = RallaRex.Helpers.Helper_TCPHandler.TCP_SendCommand(command);
                        // Sometimes we don't get a simple SUCCESS so wait around for more messages coming in that can indicate the operation is complete.
                        while (!isTimeout)
                        {
                            try
                            {
                                // Matching here ignores case, and SUCCESS and OK are checked
                                // before ERROR, so text holding both "SUCCESS" and "ERROR" counts
                                // as a success.
                                if (result.ToUpper().IndexOf("SUCCESS") != -1) break;
                                if (result.ToUpper().IndexOf("OK") != -1) break;
                                if (result.ToUpper().IndexOf("ERROR") != -1)
                                {
                                    Console.WriteLine("MainWindow_SendCommand_Console REPLY: " + result);
                                    // An ERROR reply is printed to the console and cleared, so the
                                    // caller gets an empty string.
                                    result = "";
                                    break;
                                }
                                try
                                {
                                // A failed TCP read is ignored and the loop keeps polling until a
                                // keyword arrives or the timeout hits.
                                result += RallaRex.Helpers.Helper_TCPHandler.TCP_Read();
                                }
                                catch { }
                            }
                            catch (Exception ex)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in processing command " +
                                    command.ToString() +
                                    ". Error is: " +
                                    ex.Message, "Error", PromptAlertWindowButtonEnum.Continue);
                                break;
                            }
                            System.Threading.Thread.Sleep(5);
                            // The 5 ms sleep plus the UI update keeps the window responsive while
                            // the loop polls.
                            MainWindowHelper.Helper_UI_AllowUIToUpdate();
                            if (stopWatch.ElapsedMilliseconds >= cmdTimeout)
                            {
                                isTimeout = true;
                            }
                        }
                        MainWindowHelper.Helper_LogText("[R7]:" + result + "\r\n");
                        // On timeout the partial reply is dropped and an alert shows the command
                        // that got no complete answer.
                        if (isTimeout)
                        {
                            result = "";
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Command timeout after 5 seconds\nCommmand: " + command, "Error", PromptAlertWindowButtonEnum.Continue);
                        }

                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Failed command: " + command);
                        Console.WriteLine(ex.Message);
                    }
                }
                else
                {
                    LastOperationError = "";
                    try
                    {
                        // A missing or closed port calls the fail handler and returns an empty
                        // string at once.
                        if ((CMD_ComPort == null) || (!CMD_ComPort.IsOpen))
                        {
                            MainWindow_Serial_ComPortFailHandler();
                            return string.Empty;
                        }

                        // In very rare cases we are seeing SUCCESS is the first string retrieved then ERROR. For some reason this isn't being
                        // detected by the code so SUCCESS is treated as this command is a success. So we are putting more accuracy around
                        // the SUCCESS and OK functionality to fix this.  
                        try
                        {
                            ComPort_CustomReadLine_SerialBuffer = string.Empty;
                            CMD_ComPort.DiscardInBuffer();
                            CMD_ComPort.DiscardOutBuffer();
                            CMD_ComPort_Write(command + "\r\n");
                            Console.WriteLine("MainWindow_SendCommand_Console SEND: " + command);
                            // Sometimes we don't get a simple SUCCESS so wait around for more messages coming in that can indicate the operation is complete.
                            while (!isTimeout)
                            {
                                try
                                {
                                    // We put a small delay in to ensure we allow enough time for all the returned strings to appear to be read.
                                    // If we don't do this sometimes we don't receive the full string back and something errors out as the string isn't complete.
                                    MainWindowHelper.Helper_WaitForXMilliSeconds(1, true, "Processing...");
                                    // Reply chunks are added to result, so keywords split across
                                    // reads are still found once the rest arrives.
                                    result += CMD_ComPort_ReadExisting();
                                    Console.WriteLine("Reply: " + result + " :End");
                                    // On the serial path SUCCESS and ERROR must be upper case to
                                    // match, while OK is matched in any case; the checks still run
                                    // in the order SUCCESS, OK, ERROR.
                                    if (result.IndexOf("SUCCESS") != -1) 
                                        break;
                                    if (result.ToUpper().IndexOf("OK") != -1) 
                                        break;
                                    if (result.IndexOf("ERROR") != -1)
                                    {
                                        Console.WriteLine("MainWindow_SendCommand_Console REPLY: " + command);
                                        // The ERROR branch prints the command rather than the
                                        // reply, then clears result so the caller sees an empty
                                        // string.
                                        result = "";
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex.Message);
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in processing command " +
                                        command.ToString() +
                                        ". Error is: " +
                                        ex.Message, "Error", PromptAlertWindowButtonEnum.Continue);
                                    break;
                                }

                                // We put a small delay in to ensure we allow enough time for all the returned strings to appear to be read.
                                // If we don't do this sometimes we don't receive the full string back and something errors out as the string isn't complete.
                                MainWindowHelper.Helper_WaitForXMilliSeconds(5, true, "Processing...");
                                // The timeout is measured from the start of the call, so with the
                                // 1 ms and 5 ms waits per pass the loop runs until about 5000 ms
                                // have passed.
                                if (stopWatch.ElapsedMilliseconds >= cmdTimeout)
                                {
                                    isTimeout = true;
                                }
                            }
                            if (isTimeout)
                            {
                                MainWindowHelper.Helper_LogText("[R7]:" + result + "\r\n");
                                result = "";
                                // The alert shows the real elapsed milliseconds, which can be a
                                // little over 5000 because the check runs after each wait.
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Command timeout after " + stopWatch.ElapsedMilliseconds.ToString() +" milliseconds" + "\nCommand: " + command, "Error", PromptAlertWindowButtonEnum.Continue);
                            }
                        }
                        catch(Exception ex){
                            Console.WriteLine(ex.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Failed serial command: " + command);
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            // This final log entry and the status updater restore run for every path that reaches
            // the end, including offline and error paths.
            MainWindowHelper.Helper_LogText("[R7]:" + result + "\r\n");
            Helper_RestoreStatusUpdaterState();
            return (result);
        }

        #endregion
    }
}
