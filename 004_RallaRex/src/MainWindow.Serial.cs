/*
 * Connects to, tests and disconnects from a device over either a serial port or TCP, with
 * COMMSMODE choosing the transport in every method. MainWindow_ConnectToDevice opens the transport
 * with retries, and on serial it also checks that the device answers "ver" through
 * TestDeviceConnection. LoginToDevice and ReLoginToDevice then read the device security flag and
 * log in when it is set. The two fail handlers set OfflineModeFlag, hide the main window and open
 * a new ConnectionWindow. FactoryDefaultSecurity resets the device, polls until it reconnects, and
 * then sends a security default command; GetModelName derives a model string from the stored
 * serial.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Windows;
using System.IO.Ports;
using RallaRex.Helpers;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;
using static RallaRex.MainWindowHelper;
using System.Security.Cryptography;
using System.Net.Http.Headers;

namespace RallaRex
{
    public partial class MainWindow : Window
    {
        //-------------------------------------------------------------
        // Serial functions
        //-------------------------------------------------------------

        public string MainWindow_ReadComms_ReadLine()
        {
            // Handle loop for a full line only (block)
            string readStr = string.Empty;

            // The TCP branch pauses 100 ms before reading, while the serial branch reads straight
            // from the port with no delay.
            if (COMMSMODE == CommsModeEnum.ETHERNET)
            {
                Helper_WaitForXMilliSeconds(100, true, "Processing...");
                readStr = Helper_TCPHandler.TCP_ReadLine();
                Console.WriteLine("MainWindow_ReadComms_ReadLine: " + readStr);
            }
            else // (COMMSMODE == CommsModeEnum.SERIAL)
            {
                readStr = CMD_ComPort_ReadLine();
                Console.WriteLine("MainWindow_ReadComms_ReadLine: " + readStr);
            }

            // The line is logged untrimmed under the [R8] tag, so line endings show up in the log
            // even though the caller gets trimmed text.
            Helper_LogText("[R8]:" + readStr + "\r\n");

            // Callers always get the line with leading and trailing whitespace removed, whichever
            // transport was used.
            return readStr.Trim();
        }

        /// <summary>
        /// Returns whatever text has already arrived rather than waiting for a full line; its log
        /// entries use the [R9] tag so they can be told apart from ReadLine entries.
        /// </summary>
        public string MainWindow_ReadComms_ReadExisting()
        {
            string readStr = string.Empty;

            // The TCP text is returned exactly as read, while the serial text is trimmed before it
            // is logged and returned, so the two transports can give different whitespace for the
            // same reply.
            if (COMMSMODE == CommsModeEnum.ETHERNET)
            {
                Helper_WaitForXMilliSeconds(100, true, "Processing...");
                readStr = Helper_TCPHandler.TCP_Read();
                Console.WriteLine("MainWindow_ReadComms_ReadExisting: " + readStr);
            }
            else // (COMMSMODE == CommsModeEnum.SERIAL)
            {
                // Direct serial port read
                readStr = CMD_ComPort_ReadExisting().Trim();
                Console.WriteLine("MainWindow_ReadComms_ReadExisting: " + readStr);
            }

            Helper_LogText("[R9]:" + readStr + "\r\n");

            return readStr;
        }



        /// <summary>
        /// Unlike the COM port fail handler, this one does not check OfflineModeFlag first, so
        /// every call shows the popup and opens a new connection window; any exception raised along
        /// the way is swallowed by the empty catch.
        /// </summary>
        public void MainWindow_Serial_ConfigUpdateFailHandler(string errorMsg)
        {
            try
            {
                OfflineModeFlag = true;

                MainWindow_CloseSubFunctions();

                Helper_Popup_ShowAlertMessage("Device communication failure:\n" + errorMsg, "Error", PromptAlertWindowButtonEnum.OK);

                App.Current.MainWindow.Hide();

                // A new ConnectionWindow is created on each failure, and its COM port list is
                // filled before Show so the user picks from the ports present at that moment.
                ConnectionSubWindow = new ConnectionWindow();
                ConnectionSubWindow.ConnectionWindow_Populate_comboBox_comport();
                ConnectionSubWindow.Show();
                ConnectionSubWindow.Activate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The OfflineModeFlag check means repeated port failures raise the popup and the
        /// connection window only once, until TestDeviceConnection clears the flag after a good
        /// version reply.
        /// </summary>
        public void MainWindow_Serial_ComPortFailHandler()
        {
            if (OfflineModeFlag == false)
            {
                OfflineModeFlag = true;

                MainWindow_CloseSubFunctions();

                Helper_Popup_ShowAlertMessage("COM Port failure. Closing Port.", "Error", PromptAlertWindowButtonEnum.OK);

                App.Current.MainWindow.Hide();

                ConnectionSubWindow = new ConnectionWindow();
                ConnectionSubWindow.ConnectionWindow_Populate_comboBox_comport();
                ConnectionSubWindow.Show();
                ConnectionSubWindow.Activate();
            }
        }

        /// <summary>
        /// Returns an empty string on success and otherwise the message from the last failed
        /// attempt. With the default of 6, six failures mean six 2500 ms waits, because the wait
        /// also follows the last attempt. A customRetryCount of zero or less skips the loop and
        /// returns the empty string, which callers treat as success.
        /// </summary>
        public string MainWindow_ConnectToDevice(int customRetryCount = 6)
        {
            string Result = string.Empty;

            int retryCount = customRetryCount;
            for ( int retry = 0; retry < retryCount; retry++ )
            {
                Result = "";

                // On Ethernet, a successful TCP_Open leaves Result empty and counts as connected
                // without a "ver" check; only the serial path tests the device here.
                if (COMMSMODE == CommsModeEnum.ETHERNET)
                {
                    if (Helper_TCPHandler.TCP_Open() == false)
                    {
                        Result = "Could not connect to device.\n\n• Check the device selection\n• Check cable connection to device\n• Check the device is switched on\n• Try switching device off & on";
                    }
                }
                else // (COMMSMODE == CommsModeEnum.SERIAL)
                {
                    try
                    {
                        // The previous port is closed first, ignoring any error such as a null or
                        // already closed port, so the port name is free before a new SerialPort
                        // claims it.
                        try
                        {
                            CMD_ComPort.Close();
                        }
                        catch { }

                        // The port is set to 115200 baud with no parity, one stop bit and no
                        // handshake; the 4 s write and 5 s read timeouts limit how long each "ver"
                        // exchange in TestDeviceConnection can block.
                        CMD_ComPort = new SerialPort();
                        CMD_ComPort.Handshake = Handshake.None;
                        CMD_ComPort.Parity = Parity.None;
                        CMD_ComPort.StopBits = StopBits.One;
                        CMD_ComPort.BaudRate = 115200;
                        CMD_ComPort.WriteTimeout = 4000;
                        CMD_ComPort.ReadTimeout = 5000;
                        CMD_ComPort.PortName = CMD_ComPortName;
                        CMD_ComPort.Open();

                        if (CMD_ComPort.IsOpen)
                            {
                            // On success the method returns at once from inside the loop, so the
                            // retry bookkeeping below only runs for failures.
                            if (TestDeviceConnection() == true)
                            {
                                return string.Empty;
                            }
                            else
                            {
                                Result = "Could not connect to device.\n\n• Check the COM port selection\n• Check cable connection to device\n• Check the device is switched on\n• Try switching device off & on";
                                // The port is closed after a failed version check, so the next
                                // attempt starts from a closed port.
                                CMD_ComPort.Close();
                            }
                        }
                        else
                        {
                            Result = "Failed to open COM port.\n\n• Check if another application is using the COM port\n• Check your Device Manager COM port settings\n• Restart Windows";
                            CMD_ComPort.Close();
                        }
                    }
                    catch (Exception serialPortException)
                    {
                        // A missing port is told apart from other errors by searching the
                        // exception message text, so this branch depends on the wording of that
                        // message.
                        if (serialPortException.Message.Contains("does not exist"))
                        {
                            Result = $"Failed to open COM port.\n\n• Power device off\n• Wait 2 seconds\n• Power device on";
                        }
                        else
                        {
                            Result = $"Failed to open COM port:\n{serialPortException.Message}\n\n• Check if another application is using the COM port\n• Check your Device Manager COM port settings\n• Restart Windows";
                        }
                    }
                }

                if (Result == "")
                {
                    break;
                }
                else
                {
                    Console.WriteLine($"MainWindow_ConnectToDevice: Retry count: {retry + 1}/{retryCount}..");
                    // The 2500 ms wait follows every failed attempt, including the final one,
                    // before the method returns the error.
                    Helper_WaitForXMilliSeconds(2500,true, "Processing...");
                }
            }
                
            return Result;
        }

        /// <summary>
        /// Both updaters are stopped before the transport is closed, so neither keeps running
        /// against a link being torn down; any exception during shutdown is swallowed.
        /// </summary>
        public void MainWindow_DisconnectFromDevice()
        {
            try
            {
                StopLocalUpdater();
                StopUpdater();

                if (COMMSMODE == CommsModeEnum.SERIAL)
                {
                    if (CMD_ComPort != null)
                    {
                        if (CMD_ComPort.IsOpen == true)
                        {
                            CMD_ComPort.Close();
                        }
                    }
                }
                else //COMMSMODE == CommsModeEnum.ETHERNET)
                {
                    Helper_TCPHandler.TCP_Disconnect();
                }
            }
            catch { }
        }

        /// <summary>
        /// Sends "ver" up to three times (retryCount 0, 1, 2) and waits 1000 ms after each failed
        /// attempt. A reply counts only if it is longer than 5 characters and contains a bootloader
        /// or application version marker. An exception, including one caused by a null reply, ends
        /// the attempts and returns the result reached so far.
        /// </summary>
        public bool TestDeviceConnection()
        {
            int retryCount = 0;
            bool Result = false;

            string readStr = string.Empty;
            try
            {
                while (retryCount <= 2)
                {
                    if (COMMSMODE == CommsModeEnum.SERIAL)
                    {
                        // Serial goes through the shared send-and-read-one-line path, while TCP
                        // uses the handler's own send command; both replies are checked the same
                        // way below.
                        readStr = MainWindow_SendCommand_ReturnSingleLineReply("ver"); // version
                        Console.WriteLine("ver("+ retryCount.ToString() + "): " + readStr);
                    }
                    else //COMMSMODE == CommsModeEnum.ETHERNET)
                    {
                        readStr = Helper_TCPHandler.TCP_SendCommand("ver");
                        Console.WriteLine("ver(" + retryCount.ToString() + "): " + readStr);
                    }

                    if (readStr.Length > 5)
                    {
                        if (readStr.Contains("Bootloader Version") || readStr.Contains("Application Version"))
                        {
                            // A good reply clears OfflineModeFlag, which re-arms
                            // MainWindow_Serial_ComPortFailHandler for later failures.
                            OfflineModeFlag = false;
                            Result = true;
                            if (COMMSMODE==CommsModeEnum.SERIAL)
                            {
                                // On serial, the 200 ms wait followed by DiscardInBuffer, together
                                // with clearing the custom line buffer, drops any bytes left over
                                // from the version reply so they are not read as the answer to the
                                // next command.
                                Helper_WaitForXMilliSeconds(200, false, "Processing...");
                                if (CMD_ComPort!=null)
                                {
                                    if (CMD_ComPort.IsOpen)
                                    {
                                        CMD_ComPort.DiscardInBuffer();
                                    }
                                }
                            }
                            ComPort_CustomReadLine_SerialBuffer = string.Empty;
                            break;
                        }
                }

                retryCount++;
                    Helper_WaitForXMilliSeconds(1000, false, "Processing...");
                }
            }
            catch { }

            return Result;
        }


        /// <summary>
        /// Makes up to three attempts to read the application version through the repository
        /// command path, waiting 500 ms between attempts but not after the last one.
        /// </summary>
        public bool TestDeviceApplicationConnection()
        {
            for (int retryCount = 0; retryCount < 3 ; retryCount++)
            {
                // The stored application version is zeroed before each attempt, so a value left
                // from an earlier read cannot remain after a failed one.
                ActiveRepo.device_version.app[0] = 0;
                ActiveRepo.device_version.app[1] = 0;
                ActiveRepo.device_version.app[2] = 0;

                CommandHandler commandHandler = new CommandHandler();
                commandHandler.operation = "get";
                commandHandler.section = "device";
                commandHandler.group = "version";
                commandHandler.param = "app";
                // callback
                commandHandler.valueHandler = new RallaRex.Repository.RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_version_app);
                // MainWindow_SendCommand_ProcessGet sends "get device version app", and on a reply
                // the valueHandler callback stores the version into ActiveRepo.
                if (MainWindow_SendCommand_ProcessGet(commandHandler))
                {
                    return true;
                }
                else
                {
                    if (retryCount < 2)
                    {
                        Helper_WaitForXMilliSeconds(500,false, "Processing...");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the device security enable flag into ActiveRepo; if the flag is set, a modal login
        /// window decides the result, and if it is not set, no login is needed and the method
        /// returns true.
        /// </summary>
        public bool LoginToDevice()
        {
            bool? Result = false;

            CommandHandler commandHandler = new CommandHandler();
            commandHandler.operation = "get";
            commandHandler.section = "device";
            commandHandler.group = "security";
            commandHandler.param = "enable";
            // callback
            commandHandler.valueHandler = new RallaRex.Repository.RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_security_enable);

            // If the flag cannot be read, the user sees a popup and the method returns false.
            if (MainWindow_SendCommand_ProcessGet(commandHandler))
            {
                if ( ActiveRepo.device_security.enable == true)
                {
                    // Login is required here
                    App.Current.MainWindow.Hide();

                    LoginSubWindow = new LoginWindow();
                    LoginSubWindow.ShowInTaskbar = true;
                    LoginSubWindow.TitleText = "Login";

                    // The login window calls the repository's login save method through
                    // performLogin, so credentials reach the device from inside the dialog.
                    LoginSubWindow.performLogin = RepoHandler_Save.RepoSave_device_security_login;
                    LoginSubWindow.UpdateFormValues();
                    LoginSubWindow.ShowDialog();

                    // Only LoginResult_OK sets the result to true; a failed login shows a popup,
                    // and a cancel is only logged, so both return false.
                    if (LoginSubWindow.Result == LoginWindow.LoginResult.LoginResult_Failed)
                    {
                        // Failed
                        Helper_Popup_ShowAlertMessage("Login attempt failed", "Error", PromptAlertWindowButtonEnum.OK);
                    }
                    else if (LoginSubWindow.Result == LoginWindow.LoginResult.LoginResult_OK)
                    {
                        // OK
                        Result = true;
                    }
                    else if (LoginSubWindow.Result == LoginWindow.LoginResult.LoginResult_Cancel)
                    {
                        // Cancel
                        Console.WriteLine("[Connect] LoginToDevice: login cancelled by user");
                    }

                    LoginSubWindow = null;
                }
                else
                {
                    Result = true;
                }
            }
            else
            {
                Console.WriteLine("[Connect] LoginToDevice: 'get device security enable' failed");
                Helper_Popup_ShowAlertMessage("Unable to read the device security status.\nPlease try connecting again.", "Error", PromptAlertWindowButtonEnum.OK);
            }
            return (bool)Result;
        }

        /// <summary>
        /// Repeats the security check without any UI, logging in again with the name and password
        /// stored for the first user in ActiveRepo. If the security flag cannot be read, it returns
        /// false without a popup.
        /// </summary>
        public bool ReLoginToDevice()
        {
            bool Result = false;

            CommandHandler commandHandler = new CommandHandler();
            commandHandler.operation = "get";
            commandHandler.section = "device";
            commandHandler.group = "security";
            commandHandler.param = "enable";
            // callback
            commandHandler.valueHandler = new RallaRex.Repository.RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_device_security_enable);

            if (MainWindow_SendCommand_ProcessGet(commandHandler))
            {
                if ( ActiveRepo.device_security.enable == true)
                {
                    Result = RepoHandler_Save.RepoSave_device_security_login(ActiveRepo.device_security.user[0].name, ActiveRepo.device_security.user[0].password);
                }
                else
                {
                    // no need to relogon..
                    Result = true;
                }
            }

            return Result;
        }


        /// <summary>
        /// Both branches send "reset", close the link and then poll for the device to come back.
        /// Each pass updates the progress bar with count from 1 to 100, waits 100 ms, tries a full
        /// reconnect (up to 6 tries with 2500 ms waits), and then confirms the application version.
        /// Only then is "factory default security" sent, and no reply is read.
        /// </summary>
        public void FactoryDefaultSecurity()
        {
            int count = 0;
            string result = "";

            if (COMMSMODE == CommsModeEnum.SERIAL) 
            {
                ProgressStart("Resetting security settings");
                try
                {
                    Console.WriteLine($"Resetting device...");
                    MainWindow_SendCommand_NoReadReplyAndCloseComms("reset");

                    // Reconnect
                    count = 1;
                    // If every pass fails, count ends at 101, so the failure check after the loop
                    // raises the popup.
                    while (count <= 100)
                    {
                        ProgressUpdate(count);
                        Helper_WaitForXMilliSeconds(100,true,"Processing...");

                        try
                        {
                            result = MainWindow_ConnectToDevice(6);
                            if (string.IsNullOrEmpty(result) == true)
                            {
                                if (TestDeviceApplicationConnection()==true)
                                {
                                    // The logged time counts only the 100 ms waits; for example,
                                    // success on pass 3 logs 300 ms, even though reconnect
                                    // attempts may have taken far longer.
                                    Console.WriteLine($"Reconnected to device after {count*100}ms");
                                    MainWindow_SendCommand_NoReadReply("factory default security");
                                    break;
                                }
                            }
                            else
                            {
                                Console.WriteLine($"err {result}");
                            }
                        }
                        catch { }

                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                ProgressStop();

                // On serial, failure is reported if the last reconnect returned an error text or
                // the pass count reached 100. A reconnect that worked but failed the application
                // check leaves result empty and falls to the count test alone.
                if( string.IsNullOrEmpty(result) == false || count >= 100)
                {
                    Helper_Popup_ShowAlertMessage("Reset security settings failed", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            else // COMMSMODE == CommsMode.ETHERNET
            {
                ProgressStart("Resetting security settings");
                try
                {
                    Console.WriteLine($"Resetting device...");
                    MainWindow_SendCommand_NoReadReplyAndCloseComms("reset");

                    // Reconnect
                    count = 1;
                    while (count <= 100)
                    {
                        ProgressUpdate(count);
                        Helper_WaitForXMilliSeconds(100, true, "Processing...");

                        try
                        {
                            result = MainWindow_ConnectToDevice(6);
                            if (string.IsNullOrEmpty(result) == true)
                            {
                                if (TestDeviceApplicationConnection() == true)
                                {
                                    Console.WriteLine($"Reconnected to device after {count*100}ms");
                                    MainWindow_SendCommand_NoReadReply("factory default security");
                                    break;
                                }
                            }
                            else
                            {
                                Console.WriteLine($"err {result}");
                            }
                        }
                        catch { }

                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                ProgressStop();

                // The Ethernet branch checks only the pass count, not the last reconnect message.
                if (count >= 100)
                {
                    Helper_Popup_ShowAlertMessage("Reset security settings failed", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
        }

        /// <summary>
        /// The model comes from the serial stored in the repository: a null or empty serial gives
        /// "UNKNOWN", and any serial that matches neither pattern gives an empty string.
        /// </summary>
        public string GetModelName()
        {
            string serial = RepoHandler_Get.RepoGet_device_version_serial();
            string model = "";
            if (serial == null || serial.ToString() == string.Empty)
            {
                model = "UNKNOWN";
            }
            else if (serial.Length >= 10)
            {
                // IndexOf with start 8 and count 2 searches only positions 8 and 9, so n is 8 only
                // when those two characters are the pattern. For example, in "ABCDEFGHEF",
                // positions 8 and 9 are "EF", which gives ZONEMIX4.
                var n = serial.IndexOf("EF", 8, 2);
                if (n == 8)
                {
                    model = "ZONEMIX4";
                }
                else
                {
                    n = serial.IndexOf("EQ", 8, 2);
                    if (n == 8)
                    {
                        model = "ZONEMIX8";
                    }
                }
            }
            return model;
        }
    }
}
