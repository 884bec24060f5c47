/*
 * Talks to the device over HTTP and TCP. It builds device URLs from the stored four-part IP
 * address, uploads local files and disk images as multipart POSTs, and downloads device files with
 * plain GETs. It also checks over JSON whether the device's TCP server is enabled, logging in when
 * asked, and drives a security reset that reconnects after a soft reset. Uploads share one static
 * HttpClient, which each upload method replaces and then disposes. A one-second watchdog timer
 * counts up while each POST and each progress step reset it, and the blocking send wrappers poll
 * its cancel flag while pumping the UI. The watchdog only runs after NetworkComms_Initialise, and
 * the upload and download queues are filled by their add methods and then walked in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using RallaRex.Repository;

namespace RallaRex.Helpers
{
    public static class Helper_NetworkCommsHandler
    {
        #region PUBLIC VARIABLES

        /// <summary>
        /// Filled by NetworkComms_Initialise and empty until then; the upload methods below build
        /// their own URL through NetworkComms_GetURL instead of reading these fields.
        /// </summary>
        public static string URL_FILES_HTML = string.Empty;
        public static string URL_UP_HTML = string.Empty;

        #endregion PUBLIC VARIABLES

        #region Private Variable Declarations

        /// <summary>
        /// Variable to hold queued files to be sent up to ZONEMIX filesystem
        /// </summary>
        private static List<NetworkComms_HttpFileTransfer_File> HttpPOST_FileQueue = new List<NetworkComms_HttpFileTransfer_File>();

        /// <summary>
        /// Variable to hold queued files to be downloaded from ZONEMIX filesystem
        /// </summary>
        private static List<NetworkComms_HttpFileTransfer_File> HttpGET_FileQueue = new List<NetworkComms_HttpFileTransfer_File>();

        /// <summary>
        /// Shared by both POST methods, which dispose and replace it before sending and null it in
        /// their finally blocks, so it is null once an upload finishes.
        /// </summary>
        private static HttpClient client = new HttpClient();
        /// <summary>
        /// Seconds since the last kick, counted up by the watchdog tick. Volatile because
        /// System.Timers.Timer raises Elapsed on a thread-pool thread while the UI thread resets
        /// and reads the related state.
        /// </summary>
        public static volatile int Timer_HTTP_POST_Counter = 0;
        /// <summary>
        /// With 1010 ms ticks the counter reaches 20 after about 20.2 s without a kick, and the
        /// next tick, at about 21.2 s, raises the cancel flag.
        /// </summary>
        private const int Timer_HTTP_POST_TIMEOUT_SECOND = 20;
        /// <summary>
        /// Raised by the watchdog at the limit and polled by the blocking send wrappers; cleared by
        /// a kick or by any tick that finds the counter still below the limit.
        /// </summary>
        public static bool Timer_HTTP_POST_CancelFlag = false;
        /// <summary>
        /// Null until Helper_HttpPOST_StartWatchDogTimer creates it.
        /// </summary>
        private static Timer Timer_HTTP_POST;

        #endregion Private Variable Declarations

        /// <summary>
        /// Get the URL from the current variables
        /// </summary>
        /// <returns></returns>
        public static string NetworkComms_GetURL(NetworkComms_URLPathTypes urlPathTypes)
        {
            // Any enum value without a case keeps the empty path, which yields the device root URL
            // with a trailing slash.
            string urlPath = string.Empty;
            switch (urlPathTypes)
            {
                case NetworkComms_URLPathTypes.FILES_HTML: { urlPath = "files.html"; } break;
                case NetworkComms_URLPathTypes.UP_HTML: { urlPath = "up.html"; } break;
                default: { urlPath = ""; } break;
            }
            string url = string.Format(
                                        "http://{0}.{1}.{2}.{3}/{4}",
                                        RepoHandler_Get.RepoGet_device_network_ipaddr()[0],
                                        RepoHandler_Get.RepoGet_device_network_ipaddr()[1],
                                        RepoHandler_Get.RepoGet_device_network_ipaddr()[2],
                                        RepoHandler_Get.RepoGet_device_network_ipaddr()[3],
                                        urlPath
                                        );
            Console.WriteLine("NetworkComms_GetURL: " + url);
            return(url);
        }

        // Initialises comms variables
        public static bool NetworkComms_Initialise()
        {
            // Set network URL parameters
            URL_FILES_HTML = NetworkComms_GetURL(NetworkComms_URLPathTypes.FILES_HTML);
            URL_UP_HTML = NetworkComms_GetURL(NetworkComms_URLPathTypes.UP_HTML);
            // Starting the watchdog here means calling this again replaces the timer, because the
            // start method stops and disposes any existing one first.
            Helper_HttpPOST_StartWatchDogTimer();
            return (true);
        }

        /// <summary>
        /// Method to reset the security via the TCP Command called "factory default security"
        /// </summary>
        public static void NetworkComms_FactoryDefaultSecurity()
        {
            // retryCount is both the loop counter and a time measure: each pass waits 100 ms, so
            // passes 1 to 100 allow roughly ten seconds of reconnect attempts.
            int retryCount = 0;
            string status = string.Empty;

            ((MainWindow)Application.Current.MainWindow).ProgressStart("Resetting security settings");
            try
            {
                // The reset goes out on the still-open connection before the clean disconnect; the
                // loop below then has to open a fresh connection to the restarted device.
                Helper_TCPHandler.TCP_SendCommand("reset\n");       // Soft reset
                Helper_TCPHandler.TCP_Disconnect();// Disconnect TCP in a clean way
                Console.WriteLine("Resetting device...");

                {   // Start Loop watchdog (to check for connection)
                    // Each pass updates the progress bar with the pass number, so 100 passes map
                    // straight onto a 0 to 100 progress range.
                    retryCount = 1;
                    while (retryCount <= 100)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate(retryCount);
                        MainWindowHelper.Helper_WaitForXMilliSeconds(100);
                        // Cleared on each pass so that the final failure popup reflects only the
                        // last attempt's error text.
                        status = string.Empty;

                        try
                        {
                            // TCP Connect
                            status = NetworkComms_ConnectToDevice();       // checks object id and config checksum to see if connection was succesfully established
                            // A non-empty status means the TCP socket opened but the device test
                            // failed, and NetworkComms_ConnectToDevice has already disconnected.
                            if (string.IsNullOrEmpty(status) == false)
                            {
                                // Error
                                Console.WriteLine("ERROR: " + status);
                            }
                            else if ( ((MainWindow)Application.Current.MainWindow).TestDeviceApplicationConnection() == true)
                            {
                                // found
                                Console.WriteLine("Reconnected to device after " + (retryCount * 100).ToString() + "ms");
                                // The security reset is only sent once both the device test and
                                // the application connection test pass on the new connection, and
                                // then the loop stops.
                                Helper_TCPHandler.TCP_SendCommand("factory default security\n");
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A throw during one attempt is logged and the loop simply tries again
                            // after the next 100 ms wait.
                            Console.WriteLine("ERROR: " + ex.Message);
                        }
                        retryCount++;
                    }
                    // A break leaves retryCount between 1 and 100, so only an exhausted loop gets
                    // here. Example: success on pass 7 leaves 7 and logs "700ms".
                    if (retryCount > 100)
                    {
                        // The message names the last connection error when one was seen, otherwise
                        // a plain reconnect failure.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(string.IsNullOrEmpty(status) ? "Failed to factory default security. Could not reconnect to device." : "Failed to factory default security. ERROR: " + status, "Error", PromptAlertWindowButtonEnum.Close);
                    }
                } // End Loop watchdog (to check for connection)
            }
            catch (Exception ex)
            {
                // This catch covers throws from the reset or disconnect before the loop; the
                // progress window is stopped after either path.
                Console.WriteLine(ex.Message);
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Reset security settings failed", "Error", PromptAlertWindowButtonEnum.OK);
            }
            ((MainWindow)Application.Current.MainWindow).ProgressStop();
        }

        /// <summary>
        /// Opens TCP and then confirms the device answers. It returns an empty string on success;
        /// when the device test fails it disconnects and returns a user-facing message instead.
        /// </summary>
        public static string NetworkComms_ConnectToDevice()
        {
            // Initial connection window
            string status = string.Empty;

            if (Helper_TCPHandler.TCP_Open() == true)
            {
                if (((MainWindow)Application.Current.MainWindow).TestDeviceConnection() == true)
                {
                    return (string.Empty);
                }
                else
                {
                    status = "Could not connect to device.\n\n• Check the device selection\n• Check the network configuration to device";
                    Helper_TCPHandler.TCP_Disconnect();      // Disconnect!
                }
            }
            return (status);
        }

        /// <summary>
        /// Forces Ethernet mode, asks the device over the JSON HTTP interface whether its TCP
        /// server is enabled, and handles a login if the reply asks for one. It then reads the TCP
        /// port, connects over TCP and asks the connection window to open the main window. Stopping
        /// failures return text starting with "ERROR: "; cases where the user is shown a popup
        /// instead return an empty string.
        /// </summary>
        public static string NetworkComms_CheckIfTCPIsSupported(string ipAddress)
        {
            ((MainWindow)Application.Current.MainWindow).COMMSMODE = RepoConfig.CommsModeEnum.ETHERNET;
            // Set only after a successful login; it makes the saved login command get replayed
            // over the new TCP connection further down.
            bool isSecurityEnabled = false;
            // Passed unchanged to ConnectionWindow_TryOpenMainWindow; a successful login sets it
            // to false.
            bool tryMainWin = true;

            Helper_NetworkHandler helperNetworkHandler = new Helper_NetworkHandler();

            try
            {
                {   // Get TCP server setting
                    RepoConfig.CommandHandler cmdGet;
                    string response;
                    // The enable query is sent again after every login window that ends in OK or
                    // Failed. The loop leaves only through the break on a true or false reply, or
                    // through one of the returns.
                    while (true)
                    {
                        helperNetworkHandler.URL_JSON = "http://" + ipAddress + "/json.cgi";
                        // Kept in the static field so that Helper_SecurityJsonLogin, called later
                        // from the login window, posts to the same address.
                        URL_JSON = helperNetworkHandler.URL_JSON;
                        cmdGet = new RepoConfig.CommandHandler();          //sample json -{ "operation": "get", "section": "device", "group": "network","param":"tcpserver", "sub":"enable"}
                        cmdGet.operation = "get";
                        cmdGet.section = "device";
                        cmdGet.group = "network";
                        cmdGet.param = "tcpserver";
                        cmdGet.sub = "enable";
                        string strJson = helperNetworkHandler.JSON_convertCommandGETHandlerToJSONString(cmdGet);
                        response = helperNetworkHandler.HttpSend_SendCommand(strJson);
                        // An empty reply is treated as no connection; the returned text is just
                        // "ERROR: " because the response is empty.
                        if (response == string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot connect to device.\n\nPlease make sure the network configuration for the ZONEMIX and PC are configured correctly." , "Failed to connect", PromptAlertWindowButtonEnum.Continue);
                            return ("ERROR: " + response);
                        }
                        response = helperNetworkHandler.JSON_parseToPlainText_GETCommand(response);
                        // "false" is tested before "true", so any reply containing "false" ends
                        // here with a popup and an empty return.
                        if (response.Contains("false"))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("The ZONEMIX's TCP server is disabled.\nTo proceed, the 3rd party TCP server must be enabled.\n\nPlease enable the 3rd Party TCP server via USB.", "TCP server is disabled", PromptAlertWindowButtonEnum.Continue);
                            return (string.Empty);
                        }
                        // A reply holding neither word is taken as a login request, so the login
                        // window is shown modally.
                        if ( (response.Contains("true") == false) && (response.Contains("false") == false))
                        {
                            // login screen - reply set device security login fail != original value
                            ((MainWindow)Application.Current.MainWindow).OfflineModeFlag = false;
                            ((MainWindow)Application.Current.MainWindow).LoginSubWindow = new LoginWindow();
                            ((MainWindow)Application.Current.MainWindow).LoginSubWindow.ShowInTaskbar = true;
                            ((MainWindow)Application.Current.MainWindow).LoginSubWindow.TitleText = "Login";
                            ((MainWindow)Application.Current.MainWindow).LoginSubWindow.performLogin = Helper_SecurityJsonLogin;        // Point to login window to our login method (when user attempts to login)
                            ((MainWindow)Application.Current.MainWindow).LoginSubWindow.UpdateFormValues();

                            ((MainWindow)Application.Current.MainWindow).LoginSubWindow.ShowDialog();
                            // A failed login shows a popup and the loop asks again. An OK result
                            // sets the flags and loops to re-query. Any other result ends the
                            // check with an empty string.
                            if (((MainWindow)Application.Current.MainWindow).LoginSubWindow.Result == LoginWindow.LoginResult.LoginResult_Failed)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Login attempt failed, please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                            }
                            else
                            {
                                if (((MainWindow)Application.Current.MainWindow).LoginSubWindow.Result == LoginWindow.LoginResult.LoginResult_OK)
                                {
                                    tryMainWin = false;
                                    isSecurityEnabled = true;
                                }
                                else
                                {
                                    return (string.Empty);
                                }
                            }
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Reuses the same command object, changing only the sub field to query the
                    // port instead of the enable flag.
                    cmdGet.sub = "port";
                    string json = helperNetworkHandler.JSON_convertCommandGETHandlerToJSONString(cmdGet);
                    response = helperNetworkHandler.HttpSend_SendCommand(json);
                    // Strips the reply prefix, trims and drops quotes. Example: reply text reply
                    // device network tcpserver port "5000" becomes 5000.
                    string tcpServerPort = helperNetworkHandler.JSON_parseToPlainText_GETCommand(response).Replace("reply device network tcpserver port ", "").Trim().Replace("\"", "");
                    // A port that does not parse as an integer only shows a popup, and the method
                    // falls through to the empty return.
                    if (int.TryParse(tcpServerPort , out int portNumber) == true)
                    {
                        // Try connect via TCP
                        ConnectionWindow Connection = ((MainWindow)Application.Current.MainWindow).GetConnectionWindow();
                        bool isTCPSuccess = Connection.Helper_Connect_Via_Network(true, ipAddress, portNumber.ToString());
                        if (isTCPSuccess == false)
                        {
                            return ("ERROR: Cannot connect to the device specified.");
                        }
                        // Short-circuit evaluation means the saved login command is only sent over
                        // TCP when a login happened during the HTTP phase.
                        if ((isSecurityEnabled == true) && (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(gLoginCommandHandler) == false))
                        {
                            return ("ERROR: Cannot login to the device specified using TCP.");
                        }
                        Connection.ConnectionWindow_TryOpenMainWindow(tryMainWin);               // Connect to specified TCP connection and open the main window
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot retrieve TCP Port. Please retry.", "Failed to retrieve TCP Port", PromptAlertWindowButtonEnum.Continue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Show error and exit
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Connection issue persists. Issue is: " + ex.Message.ToString(), "Failed to enable TCP Server", PromptAlertWindowButtonEnum.Continue);
            }
            return (string.Empty);
        }

        /// <summary>
        /// Stops any earlier timer first so repeated starts leave one timer. AutoReset makes it
        /// fire about every 1010 ms until it is stopped.
        /// </summary>
        private static void Helper_HttpPOST_StartWatchDogTimer()
        {
            Helper_StopLocalTimeUpdateTimer();      // Stop any currently active local time update timer
            Timer_HTTP_POST = new Timer(1010);
            Timer_HTTP_POST.Elapsed += Helper_HttpPOST_CheckExpiry;
            Timer_HTTP_POST.AutoReset = true;
            Timer_HTTP_POST.Enabled = true;
        }

        /// <summary>
        /// Stops and disposes the POST watchdog timer, then nulls the field so a later start builds
        /// a fresh one.
        /// </summary>
        private static void Helper_StopLocalTimeUpdateTimer()
        {
            if (Timer_HTTP_POST != null)
            {
                Timer_HTTP_POST.Stop();
                Timer_HTTP_POST.Dispose();
                Timer_HTTP_POST = null;
            }
        }

        /// <summary>
        /// Runs on each tick. While below the limit it counts up and clears the flag; at the limit
        /// it holds the flag raised until a kick resets the counter.
        /// </summary>
        private static void Helper_HttpPOST_CheckExpiry(object sender, EventArgs e)
        {
            if (Timer_HTTP_POST_Counter < Timer_HTTP_POST_TIMEOUT_SECOND)
            {
                Timer_HTTP_POST_Counter++;
                Timer_HTTP_POST_CancelFlag = false;
            }
            else
            {
                Timer_HTTP_POST_CancelFlag = true;
            }
        }

        /// <summary>
        /// Called before each POST and on every whole-percent progress step, so an upload only
        /// times out when it stalls, not when it is merely long.
        /// </summary>
        private static void Helper_HttpPOST_KickTimer()
        {
            Timer_HTTP_POST_CancelFlag = false;
            Timer_HTTP_POST_Counter = 0;
        }

        /// <summary>
        /// Function to perform an HTTP POST with Disk Image file
        /// </summary>
        /// <param name="diskImage_fullFilePathAndName"></param>
        /// <returns></returns>
        public async static Task<string> NetworkComms_HttpPOST_SystemDiskImageAsync(string diskImage_fullFilePathAndName)
        {
            string returnStatus = "";
            try
            {
                {   // Dispose client and create a new
                    // DefaultRequestHeaders apply to every request from a client, so a fresh
                    // client keeps headers from an earlier upload off this one.
                    if (client != null)
                    {
                        client.Dispose();
                        client = null;
                    }
                    client = new HttpClient();
                    client.DefaultRequestHeaders.Add("Destination", "root-fs");
                    client.DefaultRequestHeaders.Add("Source", "up.html");
                    // With the client's own timeout disabled, the watchdog counter is the only
                    // time limit in this class, and it only raises a flag.
                    client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;

                }

                //the below is needed to stop any keypress presses being iterpreted in tcp packets from PDI
                Helper_TCPHandler.TCP_Disconnect();

                DateTime perf_startDateTime = DateTime.Now;                                                     // Performance measurement

                string url = NetworkComms_GetURL(NetworkComms_URLPathTypes.UP_HTML);

                // Create a boundary for the multipart/form-data content
                string boundary = "----WebKitFormBoundary" + Guid.NewGuid().ToString("N");

                // Read the file from disk
                using (FileStream fileStream = File.OpenRead(diskImage_fullFilePathAndName))
                {
                    // The callback receives the bytes sent so far and the total, which drives both
                    // the progress bar and the watchdog kicks.
                    ProgressStreamContent progressStreamContent = new ProgressStreamContent(fileStream, NetworkComms_HttpPOST_UpdateProgressCallback);
                    progressStreamContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data");
                    progressStreamContent.Headers.ContentDisposition.Name = "\"our-file\"";
                    // Only the file name, without its directory, is sent as the form-data file
                    // name.
                    progressStreamContent.Headers.ContentDisposition.FileName = "\"" + System.IO.Path.GetFileName(diskImage_fullFilePathAndName) + "\"";
                    progressStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                    MultipartFormDataContent formData = new MultipartFormDataContent(boundary);
                    formData.Headers.ContentType = MediaTypeHeaderValue.Parse("multipart/form-data; boundary=" + boundary);
                    formData.Add(progressStreamContent);

                    ((MainWindow)Application.Current.MainWindow).ProgressStart("Firmware Update");      // Start the progress window
                    try
                    {
                        // Resets the timeout so counting starts from this request and not from an
                        // earlier, idle period.
                        Helper_HttpPOST_KickTimer();            // Reset the timeout
                        // Send HTTP POST request
                        HttpResponseMessage response = await client.PostAsync(url, formData).ConfigureAwait(false);

                        // Check for a successful response
                        if (response.IsSuccessStatusCode)
                        {
                            Console.WriteLine("File uploaded successfully!");
                        }
                        else
                        {
                            Console.WriteLine(string.Format("File upload failed with status code: {0}", response.StatusCode));
                            return ("ERROR: " + response.StatusCode.ToString());
                        }
                        // Only reached for success codes; the code's enum name becomes the return
                        // value.
                        returnStatus = response.StatusCode.ToString();
                    }
                    catch (Exception ex)
                    {
                        return ("ERROR: " + ex.Message.ToString());
                    }
                    finally
                    {
                        // Runs on every path, including the early error returns, so the shared
                        // client is always disposed and nulled when the request ends.
                        if (client != null)
                        {
                            client.Dispose();
                            client = null;
                        }
                        Application.Current.Dispatcher.Invoke(() => {
                            ((MainWindow)Application.Current.MainWindow).ProgressStop();            // Stop the progress window
                        });
                    }

                    // Only reached after a successful response, so the logged time covers setup
                    // plus the full upload.
                    TimeSpan duration = DateTime.Now - perf_startDateTime;                          // Performance measurement
                    Console.WriteLine("NetworkComms_HttpPOST_SystemDiskImage POST: " + diskImage_fullFilePathAndName + " (" + duration.TotalMilliseconds.ToString() + "ms)");
                }
            }
            catch (Exception ex)
            {
                // This outer catch covers failures before the request, such as the file not
                // opening.
                Console.WriteLine("NetworkComms_HttpPOST_SystemDiskImageAsync ERROR: " + ex.Message.ToString());
                return ("ERROR: " + ex.Message.ToString());
            }

            return (returnStatus);
        }

        /// <summary>
        /// Last whole percent reported; the UI and watchdog are touched only when this value
        /// changes.
        /// </summary>
        static long progressCallbackMapper1 = 0;
        private static void NetworkComms_HttpPOST_UpdateProgressCallback(long currentBytes, long totalBytes)
        {
            if (totalBytes > 0)
            {
                // Multiplying before dividing keeps whole-percent precision, and integer division
                // floors. Example: 2,599,999 of 10,000,000 bytes gives 25, the same as 2,500,000,
                // so no update is sent.
                long progressPercentage = (currentBytes * 100) / totalBytes;

                // Process progress information
                if (progressCallbackMapper1 != progressPercentage)
                {
                    progressCallbackMapper1 = progressPercentage;
                    // A long formatted with F2 prints two decimals, so 25 appears as "25.00".
                    Console.WriteLine(string.Format("Upload Progress: {0:F2}% ({1}/{2})", progressPercentage, currentBytes, totalBytes));

                    // BeginInvoke queues the bar update on the UI thread without blocking the
                    // upload thread that raised the callback.
                    Application.Current.Dispatcher.BeginInvoke(
                            DispatcherPriority.Input,
                            new Action(() =>
                            {
                                ((MainWindow)Application.Current.MainWindow).ProgressUpdate((int)progressPercentage);     // Update the progress window
                            })
                    );
                    // Kicks happen only on percent changes, so an upload must advance at least one
                    // percent per roughly 21 s. Example: for a 1 GB file, about 10 MB must go out
                    // in each window.
                    Helper_HttpPOST_KickTimer();            // Reset the timeout
                }
            }
            else
            {
                // Total size unknown, display just the progress
                Console.WriteLine(string.Format("Progress: {0} bytes", currentBytes));
            }
        }

        public static void NetworkComms_HttpPOST_InitialiseQueue()
        {
            // Replaces the queue with a new empty list.
            HttpPOST_FileQueue = new List<NetworkComms_HttpFileTransfer_File>();
        }

        public static void NetworkComms_HttpPOST_AddFileToQueue(string destFW_fullFilePathAndName, string srcUI_fullFilePathAndName)
        {
            // Source is the local file and Destination the device path. The same pair can be added
            // twice and will then be sent twice.
            NetworkComms_HttpFileTransfer_File file = new NetworkComms_HttpFileTransfer_File();
            file.DestinationFullFilePathAndName = destFW_fullFilePathAndName;
            file.SourceFullFilePathAndName = srcUI_fullFilePathAndName;
            HttpPOST_FileQueue.Add(file);
        }

        public static void NetworkComms_HttpPOST_ClearQueue()
        {
            HttpPOST_FileQueue.Clear();
        }

        /// <summary>
        /// Despite the name this runs synchronously, pumping the UI while each queued file is sent
        /// in order through the async single-file method. It returns one "ERROR: Transfer" line per
        /// failed file, or an empty string when all succeed. The queue is left as it is.
        /// </summary>
        public static string NetworkComms_HttpPOST_SendAllQueuedFilesToFwFileSystemAsync()
        {
            string returnStatus = string.Empty;
            string status = string.Empty;
            bool doRetry = true;
            // A non-modal popup without buttons shows which file is in progress and is closed once
            // every file has been tried.
            InfoPopupWindow huge_popup = new InfoPopupWindow();
            huge_popup.InfoWindow_HideButtons();
            huge_popup.Show();
            // Send all files in the queue
            for (int i = 0; i < HttpPOST_FileQueue.Count; i++)
            {
                FileInfo fileInfo = new FileInfo(HttpPOST_FileQueue[i].SourceFullFilePathAndName);
                // Files over 10000 bytes get the longer wording. Example: a 12,000-byte third file
                // of five shows "Transferring file 3/5 to firmware. This file may take a
                // while...".
                if (fileInfo.Length > 10000)
                {
                    huge_popup.InfoWindow_PrintMessage("Transferring file " + (i+1) + "/" + HttpPOST_FileQueue.Count + " to firmware. This file may take a while...");
                }
                else
                {
                    huge_popup.InfoWindow_PrintMessage("Transferring file " + (i+1) + "/" + HttpPOST_FileQueue.Count + " to firmware");
                }
                MainWindowHelper.Helper_UI_AllowUIToUpdate();
                doRetry = true;
                // At most two attempts are made per file, because doRetry allows exactly one
                // retry.
                while (true)
                {
                    status = "";
                    // The task is started and not awaited; the loop below waits for it by polling
                    // while letting the UI update.
                    Task<string> task = NetworkComms_HttpPOST_PerformSendASingleFileToFwFileSystemAsync(HttpPOST_FileQueue[i].DestinationFullFilePathAndName, HttpPOST_FileQueue[i].SourceFullFilePathAndName);
                    // A raised watchdog flag ends the wait early, and the abandoned task keeps
                    // running on its own.
                    while (!task.IsCompleted)
                    {
                        // until attempt is completed...
                        MainWindowHelper.Helper_UI_AllowUIToUpdate();
                        if (Timer_HTTP_POST_CancelFlag == true)
                        {
                            ((MainWindow)Application.Current.MainWindow).ProgressStop();            // Stop the progress window
                            status = "ERROR: Request timeout. Firmware does not respond to the request.";
                            break;
                        }
                    }
                    // status is only set to an error in the timeout branch above, so only a
                    // timeout leads to a retry. Errors returned by the task itself come through
                    // the else branch and are not retried.
                    if (status.Contains("ERROR"))
                    {
                        if (doRetry)
                        {
                            // try again (this sometimes works, sometimes doesnt realise it got through)
                            doRetry = false;
                            MainWindowHelper.Helper_UI_AllowUIToUpdate();
                            MainWindowHelper.Helper_WaitForXMilliSeconds(200);
                            Console.WriteLine("RETRY: NetworkComms_HttpPOST_SendAllQueuedFilesToFwFileSystemAsync");
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        // Reading Result does not block here because the task has completed; it
                        // holds the status code name or the task's own error text.
                        status = task.Result;
                        break;
                    }
                }
                // A failed file adds its own error line and the loop moves on to the next file.
                if (status.Contains("ERROR"))
                {
                   returnStatus = returnStatus + "ERROR: Transfer " + HttpPOST_FileQueue[i].SourceFullFilePathAndName + ": " + status + "\n";
                }
            }
            huge_popup.Close();
            return (returnStatus);
        }

        /// <summary>
        /// Function to HTTP post a single file from UI path to FW file system destination path
        /// </summary>
        /// <returns></returns>
        public static string NetworkComms_HttpPOST_SendASingleFileToFwFileSystemAsync(string destFW_fullFilePathAndName, string srcUI_fullFilePathAndName)
        {
            string returnStatus = string.Empty;
            string status = string.Empty;
            bool doRetry = true;

            // until send is successful...
            while (true)
            {
                status = "";
                Task<string> task = NetworkComms_HttpPOST_PerformSendASingleFileToFwFileSystemAsync(destFW_fullFilePathAndName, srcUI_fullFilePathAndName);
                while (!task.IsCompleted)
                {
                    // until attempt is completed...
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    if (Timer_HTTP_POST_CancelFlag == true)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();            // Stop the progress window
                        status = "ERROR: Request timeout.\nFirmware does not respond to the request.";
                        break;
                    }
                }
                if (status.Contains("ERROR"))
                {
                    if (doRetry)
                    {
                        // try again (this sometimes works, sometimes doesnt realise it got through)
                        doRetry = false;
                        MainWindowHelper.Helper_UI_AllowUIToUpdate();
                        MainWindowHelper.Helper_WaitForXMilliSeconds(200);
                        Console.WriteLine("RETRY: NetworkComms_HttpPOST_SendASingleFileToFwFileSystemAsync");
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    status = task.Result;
                    break;
                }
            }
            returnStatus = status;
            return (returnStatus);
        }

        /// <summary>
        /// Function to perform an HTTP POST from UI path to FW file system destination path
        /// </summary>
        /// <returns></returns>
        private async static Task<string> NetworkComms_HttpPOST_PerformSendASingleFileToFwFileSystemAsync(string destFW_fullFilePathAndName, string srcUI_fullFilePathAndName)
        {
            string returnStatus = "";
            try
            {
                // The earlier shared client is disposed here and replaced below once the source
                // file is known to exist.
                if (client != null)
                {
                    client.Dispose();
                }

                if (System.IO.File.Exists(srcUI_fullFilePathAndName) == false)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("File to be sent does not exist, not sending file. File: " + srcUI_fullFilePathAndName, "Error", PromptAlertWindowButtonEnum.OK);
                    return ("ERROR: File to be sent does not exist, not sending file. File: " + srcUI_fullFilePathAndName);
                }

                {   // Create a new client
                    client = new HttpClient();
                    // DefaultRequestHeaders apply to every request from this client, so each
                    // upload needs its own client to carry its own destination path.
                    client.DefaultRequestHeaders.Add("Destination", destFW_fullFilePathAndName);
                    client.DefaultRequestHeaders.Add("Source", "files.html");
                    client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
                }

                DateTime perf_startDateTime = DateTime.Now;                                                 // Performance measurement

                string url = NetworkComms_GetURL(NetworkComms_URLPathTypes.FILES_HTML);

                // Create a boundary for the multipart/form-data content
                string boundary = "----WebKitFormBoundary" + Guid.NewGuid().ToString("N");

                // Read the file from disk
                using (FileStream fileStream = File.OpenRead(srcUI_fullFilePathAndName))
                {
                    ProgressStreamContent progressStreamContent = new ProgressStreamContent(fileStream, NetworkComms_HttpPOST_UpdateProgressCallback);
                    progressStreamContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data");
                    progressStreamContent.Headers.ContentDisposition.Name = "\"our-file\"";
                    progressStreamContent.Headers.ContentDisposition.FileName = "\"" + System.IO.Path.GetFileName(srcUI_fullFilePathAndName) + "\"";
                    progressStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                    MultipartFormDataContent formData = new MultipartFormDataContent(boundary);
                    formData.Headers.ContentType = MediaTypeHeaderValue.Parse("multipart/form-data; boundary=" + boundary);
                    formData.Add(progressStreamContent);

                    try
                    {
                        // Resets the watchdog so this request starts with a full timeout window;
                        // progress kicks then come from the callback.
                        Helper_HttpPOST_KickTimer();            // Reset the timeout
                        // Send HTTP POST request
                        HttpResponseMessage response = await client.PostAsync(url, formData).ConfigureAwait(false);

                        // Check for a successful response
                        if (response.IsSuccessStatusCode)
                        {
                            Console.WriteLine("File uploaded successfully!");
                        }
                        else
                        {
                            Console.WriteLine(string.Format("File upload failed with status code: {0}", response.StatusCode));
                            return ("ERROR: " + response.StatusCode.ToString());
                        }
                        returnStatus = response.StatusCode.ToString();
                    }
                    catch (Exception ex)
                    {
                        return ("ERROR: " + ex.Message.ToString());
                    }
                    finally
                    {
                        // Runs on every path, including the early error returns, so the shared
                        // client ends disposed and null.
                        if (client != null)
                        {
                            client.Dispose();
                            client = null;
                        }
                    }

                    TimeSpan duration = DateTime.Now - perf_startDateTime;                                  // Performance measurement
                    Console.WriteLine("NetworkComms_HttpPOST_SystemDiskImage POST: " + srcUI_fullFilePathAndName + " (" + duration.TotalMilliseconds.ToString() + "ms)");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("NetworkComms_HttpPOST_SystemDiskImageAsync ERROR: " + ex.Message.ToString());
                return ("ERROR: " + ex.Message.ToString());
            }

            return (returnStatus);
        }

        /// <summary>
        /// Function to add a file to the HTTP get (download) queue, from ZONEMIX to UI destination path
        /// </summary>
        /// <returns></returns>
        public static void NetworkComms_HttpGET_AddFileToQueue(string srcFW_fullFilePathAndName, string dstUI_fullFilePathAndName)
        {
            // For downloads the device path is the source and the local path is the destination,
            // so in both queues Source names where the data comes from.
            NetworkComms_HttpFileTransfer_File file = new NetworkComms_HttpFileTransfer_File();
            file.DestinationFullFilePathAndName = dstUI_fullFilePathAndName;
            file.SourceFullFilePathAndName = srcFW_fullFilePathAndName;
            HttpGET_FileQueue.Add(file);
        }

        public static void NetworkComms_HttpGET_ClearQueue()
        {
            HttpGET_FileQueue.Clear();
        }

        /// <summary>
        /// Downloads each queued file in order, synchronously. It returns one error line per
        /// failure, or an empty string when every download succeeds.
        /// </summary>
        public static string NetworkComms_HttpGET_GetAllQueuedFilesFromFwFileSystem()
        {
            string returnStatus = string.Empty;
            string status = string.Empty;
            // Get all files in the queue
            for (int i = 0; i < HttpGET_FileQueue.Count; i++)
            {
                status = NetworkComms_HttpGET_PerformGetASingleFileFromFwFileSystem(HttpGET_FileQueue[i].SourceFullFilePathAndName, HttpGET_FileQueue[i].DestinationFullFilePathAndName);
                if (status != string.Empty)
                {
                    returnStatus = returnStatus + "ERROR: Transfer " + HttpGET_FileQueue[i].SourceFullFilePathAndName + ": " + status + "\n";
                }
            }
            return (returnStatus);
        }

        public static string NetworkComms_HttpGET_GetASingleFileFromFwFileSystem(string srcFW_fullFilePathAndName, string dstUI_fullFilePathAndName)
        {
            string returnStatus = string.Empty;
            string status = string.Empty;
            // A thin wrapper: it returns an empty string on success or the error text from the
            // download method.
            returnStatus = NetworkComms_HttpGET_PerformGetASingleFileFromFwFileSystem(srcFW_fullFilePathAndName, dstUI_fullFilePathAndName);
            return (returnStatus);
        }

        /// <summary>
        /// Function to HTTP get (download) a file from ZONEMIX to to UI destination path
        /// </summary>
        /// <returns></returns>
        private static string NetworkComms_HttpGET_PerformGetASingleFileFromFwFileSystem(string srcFW_fullFilePathAndName, string destUI_fullFilePathAndName)
        {
            string status = string.Empty;
            // A base address with no trailing slash or page name; the download path is appended
            // below.
            string HttpURL = string.Format("http://{0}.{1}.{2}.{3}",
                                            RepoHandler_Get.RepoGet_device_network_ipaddr()[0],
                                            RepoHandler_Get.RepoGet_device_network_ipaddr()[1],
                                            RepoHandler_Get.RepoGet_device_network_ipaddr()[2],
                                            RepoHandler_Get.RepoGet_device_network_ipaddr()[3]
                                            );
            DateTime perf_startDateTime = DateTime.Now;                                                     // Performance measurement

            try
            {
                string downloadURL = string.Format("{0}/{1}?drive={2}", HttpURL, srcFW_fullFilePathAndName.Substring(3), srcFW_fullFilePathAndName.Substring(0, 2));
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(downloadURL);
                webRequest.Method = "GET";

                // GetResponse throws a WebException for non-success status codes, so HTTP errors
                // also end up in the catch below.
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (Stream responseStream = webResponse.GetResponseStream())
                    {
                        // FileMode.Create overwrites any existing local file of the same name.
                        using (FileStream fileStream = new FileStream(destUI_fullFilePathAndName, FileMode.Create))
                        {
                            // Copies in chunks of up to 1,000,000 bytes until Read returns 0 at
                            // the end of the response.
                            byte[] buffer = new byte[1000000];
                            int bytesRead;

                            while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                fileStream.Write(buffer, 0, bytesRead);
                            }
                        }
                    }
                }

                TimeSpan duration = DateTime.Now - perf_startDateTime;                                  // Performance measurement
                Console.WriteLine("PerformGetASingleFileFromFwFileSystem GET: " + downloadURL + " (" + duration.TotalMilliseconds.ToString() + "ms)");
            }
            catch (Exception ex)
            {
                Console.WriteLine("NetworkComms_HttpGET_PerformGetASingleFileFromFwFileSystem ERROR: " + ex.Message.ToString());
                // Any non-empty string signals failure, because the callers compare the result
                // against an empty string.
                status = "NetworkComms_HttpGET_PerformGetASingleFileFromFwFileSystem ERROR: " + ex.Message.ToString();
            }
            return (status);
        }

        #region PRIVATE

        /// <summary>
        /// A pair of paths; which side is local and which is on the device depends on the queue it
        /// sits in.
        /// </summary>
        private class NetworkComms_HttpFileTransfer_File
        {
            public string DestinationFullFilePathAndName { get; set; }
            public string SourceFullFilePathAndName { get; set; }
        }

        public enum NetworkComms_URLPathTypes { FILES_HTML, UP_HTML };
        /// <summary>
        /// Set by NetworkComms_CheckIfTCPIsSupported before the login window opens, and read by
        /// Helper_SecurityJsonLogin.
        /// </summary>
        private static string URL_JSON = "";
        /// <summary>
        /// The last login command built, kept so it can be replayed over TCP after the HTTP login
        /// succeeds.
        /// </summary>
        private static RepoConfig.CommandHandler gLoginCommandHandler;

        #endregion PRIVATE

        /// <summary>
        /// Called by the login window through performLogin. It sends a JSON set of device security
        /// login with the quoted name and password pair, and returns true when the reply contains
        /// "null".
        /// </summary>
        public static bool Helper_SecurityJsonLogin(string username, string password)
        {
            bool ret = true;
            Helper_NetworkHandler helperNetworkHandler = new Helper_NetworkHandler();
            helperNetworkHandler.URL_JSON = URL_JSON;
            RepoConfig.CommandHandler cmd = new RepoConfig.CommandHandler();
            cmd.operation = "set";
            cmd.section = "device";
            cmd.group = "security";
            cmd.param = "login";
            // No version has been read before this login; the network path only takes firmware from 5.15 on,
            // which reads the bracketed, quoted form.
            cmd.value = "[" + Helper_FormatOutgoingNameString(username.ToString()) + "," + Helper_FormatOutgoingNameString(password.ToString()) + "]";
            // Example: user admin with password 1234 gives the value ["admin","1234"]. It is saved
            // before sending, so a failed attempt also replaces the stored command.
            gLoginCommandHandler = cmd;
            string json = helperNetworkHandler.JSON_convertCommandSETHandlerToJSONString(cmd);
            if ( helperNetworkHandler.HttpSend_SendCommand(json).Contains("null"))      // Note: 'null' on a successful login!
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Wraps the text in double quotes as given. Example: admin becomes "admin".
        /// </summary>
        public static string Helper_FormatOutgoingNameString(string name)
        {
            return (string.Format("\"{0}\"", name));
        }
    }
}
