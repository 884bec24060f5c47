/*
 * Pulls a file off the device over its serial console and an XMODEM-1K transfer, and wraps the raw
 * serial port with optional timestamped logging. The retrieval walks the device's file system with
 * "fs" commands, reads the file size, starts the transfer, then writes the result to a local file.
 * The read helpers share ComPort_CustomReadLine_SerialBuffer, which carries leftover text between
 * line reads. The status updater, the once-per-second local clock timer and the SerialMutexIsTaken
 * flag are plain fields on this window, toggled by the paired start/stop, backup/restore and
 * take/release helpers at the end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using RallaRex.Helpers;
using RallaRex.Properties;

namespace RallaRex
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Custom XMODEM retrieval method used to retrieve file from the Central Unit's flash memory.
        /// </summary>
        /// <param name="source_firmwareDirectory">Ensure "/" is used instead of "\"</param>
        /// <param name="destination_localDirectory">Ensure "/" is used instead of "\"</param>
        private bool Helper_FileSystem_XMODEM_PerformRetrieveFile(string source_firmwareDirectory, string destination_localDirectory, bool restartUpdaterFlag, bool isAZipFile, bool includeProgressUpdate)
        {
            // retrieveStatus becomes true only in two places: offline mode, or after the device
            // reports "Transfer completed". Every other path returns false, either directly or by
            // leaving this value unchanged.
            bool retrieveStatus = false;
            // -1 marks "size not reported". Later, 0 ends the method silently and -1 shows a
            // popup.
            int expectedBytes = -1;
            XMODEM_FullDotNET xmodemDevice;


            string serialResponse = "";

            // Takes only a device path that contains "D:/" and a dot and is longer than three
            // characters, for example "D:/config/settings.cfg". These early returns happen before
            // the updaters are touched, so nothing is stopped or restarted.
            if (source_firmwareDirectory == "" ||
                destination_localDirectory == "" ||
                !source_firmwareDirectory.Contains("D:/") ||
                source_firmwareDirectory.Length <= 3 ||
                !source_firmwareDirectory.Contains(".")
                )
                return false;

            // Chech and generate empty file for output write
            var emptyFile = this.Helper_File_GenerateEmptyFile(destination_localDirectory);

            // An empty result from the helper ends the retrieval before any serial traffic,
            // returning the initial false.
            if (emptyFile == "")
                return retrieveStatus;

            // Continue with the file operation
            if (!OfflineModeFlag)
            {
                // The finally block runs on every return inside this try, including the many early
                // failure returns. So restartUpdaterFlag controls whether the updaters stopped
                // just below are started again.
                try
                {
                    StopUpdater();
                    StopLocalUpdater();

                    // Change to the firmware directory and request for file
                    string[] directorySplit = source_firmwareDirectory.Split('/');
                    // Splitting "D:/config/settings.cfg" on '/' gives ["D:", "config",
                    // "settings.cfg"]. The first element selects the drive and the last is the
                    // file name. An empty reply from the console counts as a failed command.
                    if ((serialResponse = this.MainWindow_SendCommand_Console("fs " + directorySplit[0])) == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(
                             "Failed to move to " + directorySplit[0],
                             "Attention",
                             PromptAlertWindowButtonEnum.OK
                         );
                        return false;
                    }
                    else
                    {
                        // After selecting the drive, changes to its root with "fs cd D:/" so the
                        // directory walk below starts from the top.
                        if ((serialResponse = this.MainWindow_SendCommand_Console("fs cd " + directorySplit[0] + "/")) == string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                 "Failed to move to the root directory of " + directorySplit[0],
                                 "Attention",
                                 PromptAlertWindowButtonEnum.OK
                            );
                            return false;
                        }
                        else
                        {
                            // Visits only the middle elements (index 1 to Length-2), so in the
                            // example it enters "config" and never "cd"s into the file name. Each
                            // level is listed first, and the walk stops with false and no popup
                            // when the name is missing.
                            for (var i = 1; i < directorySplit.Length - 1; i++)
                            {
                                if ((serialResponse = this.MainWindow_SendCommand_Console("fs dir")) == string.Empty)
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                        "Error in retrieving the directory list from " + directorySplit[0],
                                        "Attention",
                                        PromptAlertWindowButtonEnum.OK
                                    );
                                    return false;
                                }
                                else if (serialResponse.Contains(directorySplit[i]))
                                {
                                    // The listing check is a substring match. A directory whose
                                    // name merely contains directorySplit[i] also passes, and the
                                    // "fs cd" reply is only tested for being non-empty.
                                    if ((serialResponse = this.MainWindow_SendCommand_Console("fs cd " + directorySplit[i])) == string.Empty)
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                            "Failed to move to the next directory of " + directorySplit[i],
                                            "Attention",
                                            PromptAlertWindowButtonEnum.OK
                                        );
                                        return false;
                                    }
                                    else
                                        continue;
                                }
                                else
                                    return false;
                            }
                            // Lists the final directory and requires the file name, again as a
                            // substring, to appear before the transfer is set up.
                            if ((serialResponse = this.MainWindow_SendCommand_Console("fs dir")) == string.Empty)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                    "Error in retrieving the directory list from " + directorySplit[0],
                                    "Attention",
                                    PromptAlertWindowButtonEnum.OK
                                );
                                return false;
                            }
                            else if (serialResponse.Contains(directorySplit[directorySplit.Length - 1]))
                            {
                                // Checks for the file the helper created as output target. If it
                                // is missing, the popup below is shown and false is returned.
                                if (System.IO.File.Exists(emptyFile))
                                {
                                    // Here set the XModem get file
                                    if ((serialResponse = this.MainWindow_SendCommand_Console("xmodem set filename " + source_firmwareDirectory)) == string.Empty)
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                            "There was an issue when initiating file download to device. Please try again.",
                                            "Error",
                                            PromptAlertWindowButtonEnum.OK
                                        );
                                        return false;
                                    }

                                    // Set XModem
                                    serialResponse = this.MainWindow_SendCommand_ReturnSingleLineReply("xmodem get filesize\n");
                                    // Parses a reply such as "filesize = 1500" by splitting on '='
                                    // and trimming "1500". A reply without '=' leaves
                                    // expectedBytes at -1 and leads to the popup. A non-numeric
                                    // part after '=' makes Int32.TryParse store 0, which leads to
                                    // the silent false return.
                                    if (serialResponse.Contains("="))
                                    {
                                        string[] sp = serialResponse.Trim().Split('=');

                                        if (sp.Length > 1 && Int32.TryParse(sp[1].Trim(), out expectedBytes))
                                        {
                                            Console.WriteLine("Xmodem Receive Filesize: " + expectedBytes.ToString());
                                        }
                                    }

                                    // Get filesize
                                    if (expectedBytes == 0)
                                        return false;
                                    else if (expectedBytes == -1)
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                            "There was an issue when getting filesize from the firmware. Please try again.",
                                            "Error",
                                            PromptAlertWindowButtonEnum.OK
                                        );

                                        return false;
                                    }
                                    else
                                    {
                                        // Prepare for file write
                                        StopLocalUpdater();
                                        StopUpdater();
                                        // Random.Next(40, 70) gives a value from 40 to 69. It is
                                        // used only as an intermediate progress figure.
                                        if (includeProgressUpdate) ProgressUpdate(new Random().Next(40,70));
                                        // The receiver is built on the same COM port the console
                                        // commands use, with the 1K-block XMODEM variant.
                                        xmodemDevice = new XMODEM_FullDotNET(
                                            this.MainWindow_GetComPort(),
                                            XMODEM_FullDotNET.Variants.XModem1K,
                                            26,
                                            4
                                        );

                                        //  Send Command and wait for the debug protocol parameter set to 1 and wait for start  
                                        this.MainWindow_SendCommand_NoReadReply("xmodem d f");

                                        // Polls about 300 times with a 10 ms wait each, so roughly
                                        // three seconds or more, for the start banner. The reads
                                        // are appended to serialResponse, which still holds the
                                        // file-size reply, so the banner check runs on the
                                        // combined text.
                                        int retryCounter = 300;
                                        while (retryCounter-- > 0)
                                        {
                                            if (includeProgressUpdate) ProgressUpdate(100);
                                            MainWindowHelper.Helper_WaitForXMilliSeconds(10, true, "Processing...");
                                            serialResponse += this.MainWindow_ReadComms_ReadExisting();
                                            if (serialResponse.Contains("Start XMODEM file receive now"))
                                                break;
                                        }

                                        // Finally start receive
                                        if (includeProgressUpdate) ProgressUpdate(100);
                                        MemoryStream memoryStream = new MemoryStream();
                                        // If the banner never arrived, nothing is received and the
                                        // "Failed to start file retrieval" popup is shown, leaving
                                        // the result false.
                                        if (serialResponse.Length > 0 && serialResponse.Contains("Start XMODEM file receive now"))
                                        {
                                            XMODEM_FullDotNET.TerminationReasonEnum terminationReason =
                                            xmodemDevice.Receive(memoryStream);

                                            // Any transfer end other than EndOfFile shows the
                                            // reason and returns false. The local file then keeps
                                            // whatever the empty-file helper left in it.
                                            if (terminationReason != XMODEM_FullDotNET.TerminationReasonEnum.EndOfFile)
                                            {
                                                MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                                    "XModem file transfer failed." + "\nReason: " + terminationReason.ToString(),
                                                    "Error",
                                                    PromptAlertWindowButtonEnum.OK
                                                );

                                                return false;
                                            }

                                            // When done check if matches the filesize. If not return false. Write to a file everything that was read
                                            memoryStream.Position = 0;
                                            var buffer = memoryStream.ToArray();
                                            // ReadToEnd decodes the whole stream as text and
                                            // leaves the position at the end. This is why the zip
                                            // branch seeks back to the start before copying.
                                            String temp = new StreamReader(memoryStream).ReadToEnd();
                                            if (isAZipFile)
                                            {
                                                using (var fileStreamForWrite = new FileStream(destination_localDirectory, FileMode.Create))
                                                {
                                                    // Without this rewind CopyTo would start at the end
                                                    // of the stream and write an empty file. The zip
                                                    // branch copies every received byte without trimming
                                                    // to expectedBytes.
                                                    memoryStream.Seek(0, SeekOrigin.Begin);
                                                    memoryStream.CopyTo(fileStreamForWrite);
                                                }
                                            }
                                            else
                                            {
                                                // XMODEM-1K sends whole blocks, so the received data
                                                // can be longer than the file. For example, 1500
                                                // bytes arrive as two 1024-byte blocks, 2048 in all,
                                                // and Substring cuts the text back to 1500
                                                // characters. For single-byte text characters and
                                                // bytes match. Less data than the reported size is
                                                // treated as a failure.
                                                if (temp.Length >= expectedBytes)
                                                    temp = temp.Substring(0, expectedBytes);
                                                else
                                                {
                                                    MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                                        "File configuration file retrieval error. Please try again.",
                                                        "Error",
                                                        PromptAlertWindowButtonEnum.OK
                                                    );

                                                    return false;
                                                }

                                                // Overwrites the destination with the trimmed text.
                                                // StreamWriter's default encoding is used for the
                                                // output.
                                                using (var fileStreamForWrite = new StreamWriter(destination_localDirectory))
                                                {
                                                    fileStreamForWrite.Flush();
                                                    fileStreamForWrite.Write(temp);
                                                }
                                            }

                                            // Show progress bar to signal MCU not responding yet
                                            if (includeProgressUpdate) ProgressUpdate(100);
                                            int retryCount = 0;
                                            serialResponse = "";
                                            // After the transfer the device must send "Transfer
                                            // completed". The loop appends reads and waits 20 ms
                                            // between checks. After 300 retries, about six seconds
                                            // or more, it replaces the reply with "ERROR" to mark
                                            // a timeout.
                                            while (!(serialResponse += this.MainWindow_ReadComms_ReadExisting()).Contains("Transfer completed"))
                                            {
                                                Console.WriteLine("Waited for " + (retryCount * 20).ToString() + " ms");
                                                Console.WriteLine("ComportResponse Reply: " + serialResponse);
                                                MainWindowHelper.Helper_WaitForXMilliSeconds(20, true, "Processing...");
                                                retryCount++;
                                                if (retryCount > 300)
                                                {
                                                    serialResponse = "ERROR";
                                                    break;
                                                }
                                            }

                                            // The success test looks for "ERROR" anywhere in the
                                            // accumulated reply. So device text containing that
                                            // word also counts as a failure, even when "Transfer
                                            // completed" arrived.
                                            if (!serialResponse.Contains("ERROR"))
                                            {
                                                retrieveStatus = true;
                                            }
                                            else
                                            {
                                                MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                                    "File retrieval failed",
                                                    "Error",
                                                    PromptAlertWindowButtonEnum.OK
                                                );
                                            }
                                        }
                                        else
                                        {
                                            MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                                "Failed to start file retrieval",
                                                "Error",
                                                PromptAlertWindowButtonEnum.OK
                                            );
                                        }
                                    }
                                }
                                else
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage(
                                        "Could not create temporary file",
                                        "Error",
                                        PromptAlertWindowButtonEnum.OK
                                    );
                                    // retrieveStatus is false here, so the caller gets false
                                    // after this popup.
                                    retrieveStatus = false;
                                }
                            }
                            else
                                return false;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception from the serial commands, the transfer or the file writes ends
                    // here with a popup. retrieveStatus is only set true as the last step, so
                    // these paths return false.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(
                        "File configuration retrieval failed. " + e.Message,
                        "Error",
                        PromptAlertWindowButtonEnum.OK
                    );
                }
                finally
                {
                    // Restarts both updaters only when the caller asked for it, whether the
                    // retrieval succeeded or failed.
                    if (restartUpdaterFlag)
                    {
                        StartUpdater();
                        StartLocalUpdater();
                    }
                }
            }
            else
                retrieveStatus = true;

            // In offline mode this is true without any serial traffic, although the empty output
            // file was still generated above.
            return retrieveStatus;
        }

        /// <summary>
        /// Sends the data first and logs afterwards. A failure while logging surfaces after the
        /// bytes have already gone out. Each log entry is a UTC timestamp with milliseconds, a
        /// "[TX]" tag and the data, appended to the roaming log file. The log folder and file are
        /// created first if they are absent.
        /// </summary>
        public void CMD_ComPort_Write(string data)
        {
            CMD_ComPort.Write(data);
            if (VersionControl.VersionControl_IsAppLoggingEnabled())
            {
                StringBuilder logLine = new StringBuilder();
                string timestamp = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff");
                logLine.AppendLine($"[{timestamp}][TX]: " + data);

                var logFileLocation = Helper_ApplicationPathHandler.GET_Path_AppRoamingLogsFileName();
                var folderLoc = Helper_ApplicationPathHandler.GET_Path_AppRoamingLogsFolderName();
                if (!Directory.Exists(folderLoc))
                {
                    Directory.CreateDirectory(folderLoc);
                }
                if (!System.IO.File.Exists(logFileLocation))
                {
                    System.IO.File.Create(logFileLocation).Dispose();
                }
                System.IO.File.AppendAllText(logFileLocation, logLine.ToString());
            }
        }

        public string CMD_ComPort_ReadExisting()
        {
            // Returns whatever the port has buffered right now, possibly an empty string. It does
            // not look at ComPort_CustomReadLine_SerialBuffer, so text that CMD_ComPort_ReadLine
            // already pulled in stays there for later line reads.
            string data = CMD_ComPort.ReadExisting();

            // Logs the chunk with an "[RX]" tag even when it is empty, using the same folder and
            // file creation steps as the write path.
            if (VersionControl.VersionControl_IsAppLoggingEnabled())
            {
                // Logs to file
                StringBuilder logLine = new StringBuilder();
                string timestamp = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff");
                logLine.AppendLine($"[{timestamp}][RX]: " + data);

                var logFileLocation = Helper_ApplicationPathHandler.GET_Path_AppRoamingLogsFileName();
                var folderLoc = Helper_ApplicationPathHandler.GET_Path_AppRoamingLogsFolderName();
                if (!Directory.Exists(folderLoc))
                {
                    Directory.CreateDirectory(folderLoc);
                }
                if (!System.IO.File.Exists(logFileLocation))
                {
                    System.IO.File.Create(logFileLocation).Dispose();
                }
                System.IO.File.AppendAllText(logFileLocation, logLine.ToString());
            }
            return data;
        }

        public string CMD_ComPort_ReadLine()
        {
            // The loop below spins without sleeping until a newline shows up or 2000 ms pass.
            const int timeoutMilliseconds = 2000; // Adjust the timeout as needed
            Stopwatch timer = Stopwatch.StartNew();
            var timeElapsed = timer.ElapsedMilliseconds;

            try
            {
                do
                {
                    // A closed port hands control to the failure handler and returns empty. Any
                    // partial text in the shared buffer is kept.
                    if (!CMD_ComPort.IsOpen)
                    {
                        MainWindow_Serial_ComPortFailHandler();
                        return string.Empty;
                    }

                    // Read available characters
                    ComPort_CustomReadLine_SerialBuffer += CMD_ComPort.ReadExisting();

                    // Check if there's a complete line in the buffer
                    int newlineIndex = ComPort_CustomReadLine_SerialBuffer.IndexOf('\n');
                    // Returns only the first complete line and keeps the rest for the next call.
                    // For example, a buffer of "OK\r\nNEXT" returns "OK" and leaves "NEXT".
                    // Leftover text from an earlier call is checked on the first pass, so a
                    // waiting line comes back at once.
                    if (newlineIndex >= 0)
                    {
                        // Extract the line, remove it from the buffer, and return
                        string line = ComPort_CustomReadLine_SerialBuffer.Substring(0, newlineIndex).TrimEnd('\r');
                        ComPort_CustomReadLine_SerialBuffer = ComPort_CustomReadLine_SerialBuffer.Substring(newlineIndex + 1);

                        if (VersionControl.VersionControl_IsAppLoggingEnabled())
                        {
                            // Logs to file
                            StringBuilder logLineComplete = new StringBuilder();
                            string timestampComplete = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff");
                            logLineComplete.AppendLine($"[{timestampComplete}][RX]: " + line);

                            var logFileLocation = Helper_ApplicationPathHandler.GET_Path_AppRoamingLogsFileName();
                            var folderLoc = Helper_ApplicationPathHandler.GET_Path_AppRoamingLogsFolderName();
                            if (!Directory.Exists(folderLoc))
                            {
                                Directory.CreateDirectory(folderLoc);
                            }
                            if (!System.IO.File.Exists(logFileLocation))
                            {
                                System.IO.File.Create(logFileLocation).Dispose();
                            }
                            System.IO.File.AppendAllText(logFileLocation, logLineComplete.ToString());
                        }
                        return line;
                    }

                    // The elapsed time is read after the line check, so at least one read happens
                    // even if the timer has already run out.
                    timeElapsed = timer.ElapsedMilliseconds;
                } while (timeElapsed <= timeoutMilliseconds);

                // Timeout expired. Return whatever we have in the buffer
                string partialLine = ComPort_CustomReadLine_SerialBuffer;
                // On timeout the whole buffer is returned, possibly empty or without a newline,
                // and cleared. A later call therefore starts fresh.
                ComPort_CustomReadLine_SerialBuffer = string.Empty;

                Console.WriteLine("Console readLine partial: " + partialLine + " (" + timer.ElapsedMilliseconds.ToString() + " ms)");
                
                if (VersionControl.VersionControl_IsAppLoggingEnabled())
                {
                    // Logs to file
                    StringBuilder logLineOnTimeout = new StringBuilder();
                    string timestampOnTimeout = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    logLineOnTimeout.AppendLine($"[{timestampOnTimeout}][RX]: " + partialLine);

                    var logFileLocation = Helper_ApplicationPathHandler.GET_Path_AppRoamingLogsFileName();
                    var folderLoc = Helper_ApplicationPathHandler.GET_Path_AppRoamingLogsFolderName();
                    if (!Directory.Exists(folderLoc))
                    {
                        Directory.CreateDirectory(folderLoc);
                    }
                    if (!System.IO.File.Exists(logFileLocation))
                    {
                        System.IO.File.Create(logFileLocation).Dispose();
                    }
                    System.IO.File.AppendAllText(logFileLocation, logLineOnTimeout.ToString());
                }

                return partialLine;
            }
            catch (Exception ex)
            {
                // Exceptions from the port or the log writes end here and give an empty string.
                // The shared buffer keeps whatever was appended before the failure.
                Console.WriteLine("Error: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                return string.Empty;
            }
        }

        private void Helper_StartLocalTimeUpdateTimer()
        {
            // The null check makes repeated start calls create at most one timer and one Tick
            // subscription.
            if (Timeticker != null)
                return;
            // A DispatcherTimer raises Tick on the dispatcher thread, so the handler runs
            // alongside other UI work once per second.
            Timeticker = new System.Windows.Threading.DispatcherTimer();
            Timeticker.Interval = TimeSpan.FromSeconds(1);
            Timeticker.Tick += Helper_WindowTimerTasks;
            Timeticker.Start();
        }

        private void Helper_WindowTimerTasks(object sender, EventArgs e)
        {
            // Only in offline mode is the stored firmware time replaced with the local clock each
            // second. Otherwise the tick does nothing.
            if (OfflineModeFlag)
            {
                Helper_DateTimeHandler.dateTime_Firmware = DateTime.Now;
            }

        }

        private void Helper_StopLocalTimeUpdateTimer()
        {
            if (Timeticker == null)
                return;
            // Unsubscribes before stopping so the handler is detached from the timer instance,
            // which stays assigned to Timeticker.
            Timeticker.Tick -= Helper_WindowTimerTasks;
            Timeticker.Stop();
        }

        public void Helper_BackupAndStopStatusUpdaterState()
        {
            // Remembers whether the status updater was running and turns it off.
            // Helper_RestoreStatusUpdaterState is meant to follow, and it uses this saved value.
            if (Updater_ExecuteFlag)
            {
                statusUpdaterSavedState = true;
                Updater_ExecuteFlag = false;
            }
            else
            {
                statusUpdaterSavedState = false;
            }
        }
        
        public void Helper_RestoreStatusUpdaterState()
        {
            // If the updater was running at backup time it is switched back on. If it was not, but
            // something else has turned it on since, the saved state is marked true and the flag
            // stays on. When both are false nothing changes.
            if (statusUpdaterSavedState)
            {
                statusUpdaterSavedState = true;
                Updater_ExecuteFlag = true;
            }
            else if (Updater_ExecuteFlag)
            {
                statusUpdaterSavedState = true;
                Updater_ExecuteFlag = true;
            }
        }

        public bool Helper_GetCommunicationMutexAndWaitUntilAvailable()
        {
            // SerialMutexIsTaken is a plain bool field, not an OS mutex. Taking it just means
            // setting it true when it is found false.
            if (!SerialMutexIsTaken)
            {
                SerialMutexIsTaken = true;
                Console.WriteLine("Mutex taken at: " + DateTime.Now.ToString("HH:mm:ss.fff"));
                return true;
            }
            else
            {
                // When the flag is taken, this polls it for up to 1000 ms, calling
                // Helper_UI_AllowUIToUpdate and writing a console line on every pass. A false
                // result means the flag was never obtained, so the caller must not go on to
                // release it.
                Stopwatch stopwatch = Stopwatch.StartNew();
                while (stopwatch.ElapsedMilliseconds < 1000)
                {
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    if (!SerialMutexIsTaken)
                    {
                        SerialMutexIsTaken = true;
                        Console.WriteLine("Mutex taken at: " + DateTime.Now.ToString("HH:mm:ss.fff"));
                        return true;
                    }
                    Console.WriteLine("Waiting for mutex: " + DateTime.Now.ToString("HH:mm:ss.fff"));
                }
                return false;
            }
        }

        public void Helper_ReleaseCommunicationMutex()
        {
            // Clears the flag without checking who set it. It should only follow a call to
            // Helper_GetCommunicationMutexAndWaitUntilAvailable that returned true, or another
            // holder's claim would be dropped.
            SerialMutexIsTaken = false; // Atomic write
        }
    }
}
