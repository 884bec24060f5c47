/*
 * Reads live device state into the main window's ActiveRepo and derives the channel map from the
 * repository's configuration. GetRS485Status asks the device for its RS485 slave count and then
 * for each slave's serial and online flag, and rebuilds ActiveRepo.device_Rs485.slave from the
 * replies. GetRemotesStatus and GetPagersStatus read that list and copy a slave's online flag onto
 * the remote or pager shown on the selected tab of their window, matched by serial. GetGPIOStatus
 * sends three get commands while the logic I/O window is loaded, and GetAudioFilesRepo lists .wav
 * files on the device's SD card into ActiveRepo.audioFiles over serial or UDP.
 * UpdateActiveRepositoryMapper fills the mapper arrays with 0/1/2 values chosen by ZONEMIXMODEL,
 * the device_config input and output counts and stereolink flags, then sums them into totals.
 */
using System;
using System.Linq;
using RallaRex.Helpers;
using Font = System.Drawing.Font;
using FontFamily = System.Windows.Media.FontFamily;
using Color = System.Windows.Media.Color;
using BrushConverter = System.Windows.Media.BrushConverter;
using Brush = System.Windows.Media.Brush;
using Application = System.Windows.Application;

using Brushes = System.Windows.Media.Brushes;
using RallaRex.Repository;
using System.Collections.ObjectModel;
using static RallaRex.MainWindow;

namespace RallaRex.Repository
{
    public static partial class RepoManagement
    {

        /// <summary>
        /// Returns true on every path, including a closed window and a caught exception, so callers
        /// cannot tell from the result whether anything was updated. Only the remote on the
        /// currently selected tab is refreshed, and the tab index is used directly as the index
        /// into external.remote.
        /// </summary>
        public static bool GetRemotesStatus()
        {
            MainWindow parentWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            //We check if the window is actually open or not.
            if (parentWindow.remotesSubWindow == null)
                return true;

            //We check if window is loaded or not
            if (parentWindow.remotesSubWindow.IsLoaded == false)
                return true;

            System.Console.WriteLine("GetRemotesStatus");

            // Holds the serial of the selected remote, which is then searched for in the slave
            // list built by GetRS485Status.
            string serialNumber = string.Empty;
            string isonlineNumber = string.Empty;
            string nameNumber = string.Empty;

            //Remotes
            int IndexOfTabRemote = parentWindow.remotesSubWindow.TabControl_RemotesWindow.SelectedIndex;
            // A slot with an empty serial or the name "Unused" is skipped, and its onlinestatus
            // keeps whatever value it already had.
            if (parentWindow.ActiveRepo.external.remote[IndexOfTabRemote].serial != "" && parentWindow.ActiveRepo.external.remote[IndexOfTabRemote].name != "Unused")
            {
                serialNumber = parentWindow.ActiveRepo.external.remote[IndexOfTabRemote].serial;
                try
                {
                    // Linear scan of the slave list. If no slave has a matching serial,
                    // onlinestatus is left unchanged rather than being set to offline.
                    for (int i = 0; i < parentWindow.ActiveRepo.device_Rs485.slave.Count(); i++)
                    {
                        if (parentWindow.ActiveRepo.device_Rs485.slave[i].serial == serialNumber)
                        {
                            // The break means the first slave with a matching serial wins. For
                            // example, if slaves 2 and 5 both report serial "A", the remote takes
                            // slave 2's flag.
                            parentWindow.ActiveRepo.external.remote[IndexOfTabRemote].onlinestatus = parentWindow.ActiveRepo.device_Rs485.slave[i].isOnline;
                            break;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception raised during the lookup is reported in a popup and swallowed,
                    // and the method still returns true.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unhandled exception during isonline query. Error is:" + ex.Message.ToString(), "Attention", PromptAlertWindowButtonEnum.OK);

                }
            }

            return true;
        }
        /// <summary>
        /// Same flow as GetRemotesStatus, but applied to the pager on the selected tab of the
        /// pagers window and to external.pager.
        /// </summary>
        public static bool GetPagersStatus()
        {
            MainWindow parentWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            //We check if the window is actually open or not.
            if (parentWindow.pagersSubWindow == null)
                return true;

            //We check if window is loaded or not
            if (parentWindow.pagersSubWindow.IsLoaded == false)
                return true;

            System.Console.WriteLine("GetPagersStatus");

            // Serial of the selected pager, used to find the matching entry in the slave list.
            string serialNumber = string.Empty;
            string isonlineNumber = string.Empty;
            string nameNumber = string.Empty;

            //Pagers
            int IndexOfTabPager = parentWindow.pagersSubWindow.TabControl_PagersWindow.SelectedIndex;
            // Slots with an empty serial or named "Unused" are not looked up, so their
            // onlinestatus stays as it was.
            if (parentWindow.ActiveRepo.external.pager[IndexOfTabPager].serial != "" && parentWindow.ActiveRepo.external.pager[IndexOfTabPager].name != "Unused")
            {
                serialNumber = parentWindow.ActiveRepo.external.pager[IndexOfTabPager].serial;
                try
                {
                    for (int i = 0; i < parentWindow.ActiveRepo.device_Rs485.slave.Count(); i++)
                    {
                        if (parentWindow.ActiveRepo.device_Rs485.slave[i].serial == serialNumber)
                        {
                            // Stops at the first slave whose serial matches. A pager with no
                            // matching slave keeps its previous online status.
                            parentWindow.ActiveRepo.external.pager[IndexOfTabPager].onlinestatus = parentWindow.ActiveRepo.device_Rs485.slave[i].isOnline;
                            break;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure is only shown to the user. The method returns true regardless.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unhandled exception during isonline query. Error is:" + ex.Message.ToString(), "Attention", PromptAlertWindowButtonEnum.OK);

                }
            }

            return true;
        }

        /// <summary>
        /// In offline mode this returns true without touching the slave list. Otherwise the count
        /// query must succeed before the list is replaced. A false return from that query leaves
        /// the previous list intact, while a parse failure later returns false with a partly
        /// rebuilt list.
        /// </summary>
        public static bool GetRS485Status()
        {
            MainWindow parentWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            if (parentWindow.OfflineModeFlag == true)
                return true;

            //get device rs485 slaves count
            RepoConfig.CommandHandler myCommand = new RepoConfig.CommandHandler();
            myCommand.operation = "get";
            myCommand.section = "device";
            myCommand.group = "rs485";
            myCommand.param = "slaves";
            myCommand.sub = "count";
            myCommand.valueHandler = RepoHandler_Set.RepoSet_device_rs485_slaves_count;
            // If the count query fails, the method returns before the collection is replaced, so
            // readers of the slave list still see the old entries.
            if (parentWindow.MainWindow_SendCommand_ProcessGet(myCommand) == false)
            {
                return false;
            }


            // A new collection instance is assigned instead of clearing the old one. Anything that
            // still holds a reference to the previous collection will not see the entries added
            // below.
            parentWindow.ActiveRepo.device_Rs485.slave = new System.Collections.ObjectModel.ObservableCollection<RepoConfig.Device_Rs485_SlaveX>();

            string ReturnMessage = string.Empty;
            string cmdstr = string.Empty;
            // The loop bound is read from slaves.count after the count query above has run with
            // RepoSet_device_rs485_slaves_count as its value handler.
            int nseries = parentWindow.ActiveRepo.device_Rs485.slaves.count;

            System.Console.WriteLine("We have " + nseries.ToString() + " slaves.");

            for (int i = 0; i < nseries; i++)
            {
                // Slaves are numbered from 1 on the device. For i = 0 the command is "get device
                // rs485 slave1 all". cmdstr is kept only for the error message in the catch below.
                cmdstr = "get device rs485 slave" + (i + 1).ToString() + " all";

                ReturnMessage = parentWindow.MainWindow_SendCommand_ReturnSingleLineReply("get device rs485 slave" + (i + 1).ToString() + " all");
                // An empty reply means this slave could not be read. That case goes to the else
                // branch, which reports it and moves on to the next slave.
                if (ReturnMessage != string.Empty)
                {
                    try
                    {
                        System.Console.WriteLine(ReturnMessage);
                        // Strips the echoed prefix (including its trailing space), all quotes and
                        // the two field labels, then splits on commas. For example, a reply of
                        // reply device rs485 slave1 all serial:"X1",isonline:"true" becomes
                        // "X1,true" and then ["X1","true"].
                        string[] strVar = ReturnMessage.Replace("reply device rs485 slave" + (i + 1).ToString() + " all ", "").Replace("\"", "").Replace("serial:", "").Replace("isonline:", "").Split(',');
                        // Replies that do not split into exactly two fields are dropped silently.
                        // The list can therefore hold fewer entries than the count, and list
                        // positions need not match slave numbers.
                        if (strVar.Count() == 2)
                        {
                            RepoConfig.Device_Rs485_SlaveX xrep = new RepoConfig.Device_Rs485_SlaveX();
                            xrep.serial = strVar[0];
                            bool b;
                            // If the online field is not a recognisable boolean, TryParse leaves b
                            // false, so the slave is recorded as offline.
                            Boolean.TryParse(strVar[1], out b);
                            xrep.isOnline = b;
                            parentWindow.ActiveRepo.device_Rs485.slave.Add(xrep);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A parse exception aborts the whole refresh and returns false. Slaves
                        // added before the failure stay in the list.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Something went wrong when parsing slave command: " + cmdstr.ToString() + "\n\nError is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        return false;
                    }
                }
                else
                {
                    //we failed totally
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to retrieve slave " + (i + 1).ToString() + " configuration.", "Error", PromptAlertWindowButtonEnum.Continue);
                }
            }


            // Also reached when some slaves failed to answer, since those failures only raise a
            // popup.
            return true;
        }

        /// <summary>
        /// Does nothing and returns true unless the logic inputs/outputs window exists and is
        /// loaded. The three queries run in a fixed order, and the first one that fails returns
        /// false without sending the rest.
        /// </summary>
        public static bool GetGPIOStatus()
        {
            RepoConfig.CommandHandler myCommand = new RepoConfig.CommandHandler();

            if (((MainWindow)System.Windows.Application.Current.MainWindow).LogicInputsOutputsSubWindow8 == null)
            {
                return true;
            }
            if (((MainWindow)System.Windows.Application.Current.MainWindow).LogicInputsOutputsSubWindow8.IsLoaded == false)
            {
                return true;
            }


            // A fresh CommandHandler is created for each query, so no field from the previous
            // command carries over.
            myCommand = new RepoConfig.CommandHandler();
            myCommand.operation = "get";
            myCommand.section = "device";
            myCommand.group = "gpi";
            myCommand.param = "state";
            myCommand.sub = "active";
            myCommand.valueHandler = RepoHandler_Set.RepoSet_device_gpi_state_active;
            // Queries the active state of the general-purpose inputs and stores it through
            // RepoSet_device_gpi_state_active.
            if (((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(myCommand) == false)
            {
                return false;
            }

            myCommand = new RepoConfig.CommandHandler();
            myCommand.operation = "get";
            myCommand.section = "device";
            myCommand.group = "gpo";
            myCommand.param = "state";
            myCommand.sub = "active";
            myCommand.valueHandler = RepoHandler_Set.RepoSet_device_gpo_state_active;
            // Queries the active state of the outputs. It is only sent once the input query has
            // succeeded.
            if (((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(myCommand) == false)
            {
                return false;
            }

            myCommand = new RepoConfig.CommandHandler();
            myCommand.operation = "get";
            myCommand.section = "device";
            myCommand.group = "gpo";
            myCommand.param = "state";
            myCommand.sub = "overload";
            myCommand.valueHandler = RepoHandler_Set.RepoSet_device_gpo_state_overload;
            // The overload query is sent last and only if both earlier queries succeeded.
            if (((MainWindow)System.Windows.Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(myCommand) == false)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Fills ActiveRepo.audioFiles with every reply line that contains ".wav", ignoring case.
        /// Serial and UDP each use their own send and read path. Returns false when the device
        /// reports an error or the UDP link cannot be set up. When no files are found it shows a
        /// popup but still returns true.
        /// </summary>
        public static bool GetAudioFilesRepo()
        {
            MainWindow parentWindow = Application.Current.MainWindow as MainWindow;
            // The serial and UDP branches send the same two commands, "fs a:" and then "fs dir
            // *.wav", but they differ in how replies are read, in their timeouts and in their
            // cleanup.
            if (parentWindow.COMMSMODE == RepoConfig.CommsModeEnum.SERIAL)
            {
                //We are using USB so we will use the old code. UDP connection issues seems to cause issues with this when the listener is enabled/disabled very close to each other.
                string readStr = "";
                int cntr = 5; //so loop will exit if error occurs

                // Flush all data in array so we don't accidently swap them over
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.audioFiles.Clear();

                ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("fs a:");
                // The pause gives the device time between selecting the drive and starting the
                // directory listing.
                MainWindowHelper.Helper_WaitForXMilliSeconds(200, true); //wait for 200ms so device has some breathing time :) before accessing the SD card again
                
                
                ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("fs dir *.wav");

                parentWindow.ProgressIndefiniteStart("Retrieving audio file names from SD card..");

                // The loop makes at most 50 polls with a 100 ms wait each, so it gives up after
                // roughly 5 seconds without a terminator.
                cntr = 50;
                while (cntr-- > 0)
                {
                    MainWindowHelper.Helper_WaitForXMilliSeconds(100, true); // delay added as we need to wait for ended command here others we get issues!
                    // Reads are appended, so a terminator split across two reads is still found
                    // once both parts have arrived.
                    readStr += ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadExisting();

                    // Either terminator ends the wait. Which one arrived is decided by the line
                    // scan that follows.
                    if (readStr.Contains("SUCCESS\r\n") || readStr.Contains("ERROR\r\n"))
                    {
                        break;
                    }
                }

                parentWindow.ProgressIndefiniteStop();

                if (readStr != null)
                {
                    // The reply is split on CRLF into lines. A listing such as
                    // "A.WAV\r\nB.wav\r\nSUCCESS" yields three lines, of which the first two are
                    // added.
                    string[] splitstr = readStr.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);

                    //loop through each string array item
                    foreach (var i in splitstr)
                    {
                        // The first line that contains "ERROR" ends the method with false. Files
                        // already added from earlier lines stay in the list.
                        if (i.Contains("ERROR"))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("No WAV audio files detected on SD card.", "Error", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }
                        else if (i.IndexOf(".wav", 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.audioFiles.Add(i);
                        }
                    }
                }

                //If we get here with count 00, then we are error
                if (((MainWindow)Application.Current.MainWindow).ActiveRepo.audioFiles.Count == 0)
                {
                    // Reached when no line contained ".wav". The popup is shown but the method
                    // goes on to return true.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("No WAV audio files detected on SD card.", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            else //we are using UDP Connection
            {

                
                //We need to set the device IP, start a connection, and then send the commands.
                bool enableUDPafterOpen = RepoHandler_Get.RepoGet_device_network_udpserver_enable();

                // enableUDPafterOpen records whether the UDP server was already enabled. When it
                // was not, this method turns it on here and turns it off again on each exit path
                // below. The 3 second wait gives the device time to start the server.
                if (RepoHandler_Get.RepoGet_device_network_udpserver_enable() == false)
                {
                    //enable the udp server.
                    RepoHandler_Save.RepoSave_device_network_udpserver_enable(true);
                    MainWindowHelper.Helper_WaitForXSeconds(3, "Enabling UDP server for audio file retrieval");
                }

                //First get the ip address and port number.
                string IPAddress = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ipaddr[0].ToString() + "." + ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ipaddr[1].ToString() + "." + ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ipaddr[2].ToString() + "." + ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ipaddr[3].ToString();
                int port = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.udpserver.port;

                Boolean result = Helpers.Helper_UDPHandler.UDP_Initialise(IPAddress, ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.udpserver.port.ToString());
                
                // On this failure path, a server that was enabled above is switched back off.
                if (result == false)
                {
                    // The server is switched back off only if this method was the one that
                    // switched it on.
                    if (enableUDPafterOpen == false)
                        RepoHandler_Save.RepoSave_device_network_udpserver_enable(false);
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to retrieve audio file list via ethernet (UDP). Please try again!\n" + "If problem persists, please ensure UDP Server is enabled or use USB cable to connect.", ("Failed to initialise UDP connection."), PromptAlertWindowButtonEnum.Continue);
                    return false;
                }

                string trimStr = string.Empty;
                string readStr = "";
                int cntr = 5; //so loop will exit if error occurs

                ((MainWindow)Application.Current.MainWindow).ActiveRepo.audioFiles.Clear();

                // The UDP receive side is flushed before each command, so that leftover data is
                // not mistaken for the reply.
                Helpers.Helper_UDPHandler.UDP_Flush();
                
                // If the drive-select reply contains "ERROR", the method disconnects, restores the
                // server state and returns false without showing a popup.
                if(Helpers.Helper_UDPHandler.UDP_SendCommand_NoReadReply("fs a:", false).Contains("ERROR"))
                {
                    Helpers.Helper_UDPHandler.UDP_Disconnect();
                    if (enableUDPafterOpen == false)
                        RepoHandler_Save.RepoSave_device_network_udpserver_enable(false);
                    return false;
                }

                MainWindowHelper.Helper_WaitForXMilliSeconds(200, true); //wait for 200ms so device has some breathing time :) before accessing the SD card again



                Helpers.Helper_UDPHandler.UDP_Flush();
                // Same handling as the drive select: an error reply closes the connection,
                // restores the server flag and returns false.
                if (Helpers.Helper_UDPHandler.UDP_SendCommand_NoReadReply("fs dir *.wav", false).Contains("ERROR"))
                {
                    Helpers.Helper_UDPHandler.UDP_Disconnect();
                    if (enableUDPafterOpen == false)
                        RepoHandler_Save.RepoSave_device_network_udpserver_enable(false);
                    return false;
                }

                parentWindow.ProgressIndefiniteStart("Retrieving audio file names from SD card..");

                // The loop makes at most 5000 polls with a 1 ms wait each. NoSdCard stays true
                // only if the loop runs out without seeing either terminator.
                cntr = 5000;
                Boolean NoSdCard = true; //flag we have file no
                while (cntr-- > 0)
                {

                    //Reduced this to 1ms as even at 5ms it is too slow for the MCU. It does allow it to be more accurate for when the timeout occurs though.
                    MainWindowHelper.Helper_WaitForXMilliSeconds(1, true); // delay added as we need to wait for ended command here others we get issues!
                    // Each read is appended, so the terminator check below sees the reply as a
                    // whole rather than only the latest packet.
                    readStr += Helpers.Helper_UDPHandler.UDP_Read();

                    if (readStr.Contains("SUCCESS\r\n") || readStr.Contains("ERROR\r\n"))
                    {
                        NoSdCard = false;
                        break;
                    }
                }

                parentWindow.ProgressIndefiniteStop();

                // The connection is closed and the server flag restored before parsing. An early
                // return from the line scan therefore leaves no connection open.
                Helpers.Helper_UDPHandler.UDP_Disconnect();

                //Check if we need to disable the UDP server
                if (enableUDPafterOpen == false)
                {
                    RepoHandler_Save.RepoSave_device_network_udpserver_enable(false);
                }


                if (readStr != null)
                {
                    // Same line split as the serial branch. Every line containing ".wav" in any
                    // case is stored whole.
                    string[] splitstr = readStr.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);

                    //loop through each string array item
                    foreach (var i in splitstr)
                    {
                        // Any line containing "ERROR" stops the scan and returns false. Files
                        // already added from earlier lines remain.
                        if (i.Contains("ERROR"))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("No WAV audio files detected on SD card.", "Error", PromptAlertWindowButtonEnum.OK);
                            return false;
                        }
                        else if (i.IndexOf(".wav", 0, StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.audioFiles.Add(i);
                        }
                    }
                }
                else //Read stream came back NULL
                {
                    // Shows the no-files message only when the polling loop timed out without a
                    // terminator.
                    if (NoSdCard == true)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("No WAV audio files detected on SD card.", "Error", PromptAlertWindowButtonEnum.OK);
                    }
                }

                //If we get here with count 00, then we are error
                if (((MainWindow)Application.Current.MainWindow).ActiveRepo.audioFiles.Count == 0)
                {
                    // An empty list after a completed listing raises the popup, but the method
                    // still returns true.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("No WAV audio files detected on SD card.", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds every mapper array and total from the current repository. When ZONEMIXMODEL is
        /// 0, the input and output loops use fixed bounds of 18 and 8 and assign 0, 1 or 2 per
        /// slot. Otherwise all arrays are cleared and only the first numinput inputs and numoutput
        /// outputs are filled, mostly with 1. The totals are sums of the array cells.
        /// </summary>
        public static void UpdateActiveRepositoryMapper()
        {
            int idx = 0;
            int idx2 = 0;

            // The enum value 0 selects the fixed layout. Any other ZONEMIXMODEL value takes the
            // cleared, count-driven layout in the else branch.
            if ((int)((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == 0)
            {
                //in
                for (idx = 0; idx < 18; idx++)
                {
                    // Slots 0 and 1 together always contribute 2. With stereolink set on input 0
                    // they are 2 and 0, otherwise 1 and 1.
                    if (idx == 0)
                    {
                        if (((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[idx].stereolink == true)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 2;
                        }
                        else
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 1;
                        }
                    }
                    else if (idx == 1)
                    {
                        // Slot 1 follows input 0's stereolink flag, so a linked pair puts its
                        // whole weight of 2 on slot 0.
                        if (((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[0].stereolink == true)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 0;
                        }
                        else
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 1;
                        }
                    }
                    else if (idx == 2 || idx == 3 || idx == 4 || idx == 5)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 2;
                    }
                    else if (idx == 6 || idx == 7 || idx == 8 || idx == 9)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 1;
                    }
                    else if (idx == 10 || idx == 11 || idx == 12 || idx == 13)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 1;
                    }
                    else if (idx == 14 || idx == 15 || idx == 16 || idx == 17)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 0;
                    }
                }
                
                //out_in
                for (idx2 = 0; idx2 < 8; idx2++)
                {
                    // Outputs below numoutput get 2 and the rest get 0. For example, numoutput 4
                    // gives output_in_count 8.
                    if (idx2 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in[idx2] = 2;
                    }
                    else
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in[idx2] = 0;
                    }
                }
                
                //out_out
                for (idx2 = 0; idx2 < 8; idx2++)
                {
                    // An output below numoutput whose mode is "s" or "c" gets 2. Any other mode
                    // gets 1, and slots at or beyond numoutput get 0.
                    if (idx2 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput && (((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[idx2].mode == "s" || ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[idx2].mode == "c"))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[idx2] = 2;
                    }
                    else if (idx2 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[idx2] = 1;
                    }
                    else
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[idx2] = 0;
                    }
                }
                
                //mix_input
                for (idx2 = 0; idx2 < 8; idx2++)
                {
                    // Each mixoutXin row is an output and each column an input. A cell is filled
                    // only when both its output and input indices are inside the configured
                    // counts. Every other cell is set to 0.
                    for (idx = 0; idx < 18; idx++)
                    {
                        if (idx2 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput && idx < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput)
                        {
                            // Inside the configured range, the cells use the same pattern as
                            // input_in. Columns 14 to 17 match none of the branches, so inside the
                            // range they keep whatever value they held before.
                            if (idx == 0)
                            {
                                if (((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[idx].stereolink == true)
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 2;
                                }
                                else
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 1;
                                }
                            }
                            else if (idx == 1)
                            {
                                // As in input_in, column 1 is 0 when input 0 is stereo-linked,
                                // which keeps the pair's total at 2.
                                if (((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[0].stereolink == true)
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 0;
                                }
                                else
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 1;
                                }
                            }
                            else if (idx == 2 || idx == 3 || idx == 4 || idx == 5)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 2;
                            }
                            else if (idx == 6 || idx == 7 || idx == 8 || idx == 9)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 1;
                            }
                            else if (idx == 10 || idx == 11 || idx == 12 || idx == 13)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 1;
                            }
                        }
                        else
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 0;
                        }
                    }
                }

                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in_count = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out_count = 0;

                // With the fixed input pattern the total is 18 whether or not input 0 is linked:
                // 2+0 or 1+1, plus 4×2 for slots 2–5, plus 8×1 for slots 6–13, plus 0 for slots
                // 14–17.
                for (int idx3 = 0; idx3 < 18; idx3++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count += ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx3];
                }
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in_count = 0;
                // Sum of the output_in values. For numoutput 3 this gives 3×2 = 6.
                for (int idx4 = 0; idx4 < 8; idx4++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in_count += ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in[idx4];
                }
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out_count = 0;
                // Sum of the output_out values. For example, 4 outputs with modes "s","x","c","x"
                // give 2+1+2+1 = 6.
                for (int idx5 = 0; idx5 < 8; idx5++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out_count += ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[idx5];
                }
                // mix_count holds one total per output row, summed across all 18 input columns of
                // mixoutXin.
                for (int idx6 = 0; idx6 < 8; idx6++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mix_count[idx6] = 0;
                    // Each row's total is reset to 0 just before its columns are summed, so values
                    // from an earlier call do not accumulate.
                    for (int idx7 = 0; idx7 < 18; idx7++)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mix_count[idx6] += ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx6, idx7];
                    }
                }
            }
            else
            {
                // All four arrays are zeroed first, so slots that the count-bounded loops below do
                // not reach end up as 0. For the 2-D mixoutXin, Length is the total number of
                // cells.
                Array.Clear(((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in, 0, ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in.Length);
                Array.Clear(((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in, 0, ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in.Length);
                Array.Clear(((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out, 0, ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out.Length);
                Array.Clear(((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin, 0, ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin.Length);

                //in
                for (idx = 0; idx < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; idx++)
                {
                    // The loop runs to numinput, which must not exceed the length of either
                    // input_in array.
                    if (idx == 0)
                    {
                        // Input 0 gets 2 when it is stereo-linked. Otherwise it gets 1.
                        if (((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[idx].stereolink == true)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 2;
                        }
                        else
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 1;
                        }
                    }
                    else if (idx == 1)
                    {
                        // In this branch slot 1 checks input 1's own stereolink flag: it gets 0
                        // when that flag is set and 1 otherwise.
                        if (((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[idx].stereolink == true)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 0;
                        }
                        else
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 1;
                        }
                    }
                    else if (idx == 2 || idx == 3 || idx == 4 || idx == 5)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 1;
                    }
                    else if (idx == 6 || idx == 7 || idx == 8 || idx == 9)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 1;
                    }
                    else if (idx == 10 || idx == 11 || idx == 12 || idx == 13 || idx == 14 || idx == 15 || idx == 16 || idx == 17)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx] = 1;
                    }
                }
                
                //out_in
                for (idx2 = 0; idx2 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; idx2++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in[idx2] = 1;
                }
                
                //out_out
                for (idx2 = 0; idx2 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; idx2++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[idx2] = 1;
                }
                
                //mix_input
                for (idx2 = 0; idx2 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; idx2++)
                {
                    // Only configured inputs and outputs are written. Cells beyond numinput or
                    // numoutput were cleared to 0 above.
                    for (idx = 0; idx < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; idx++)
                    {
                        // Cells inside the configured counts get 1, except column 0, which gets 2
                        // when input 0 is linked, and column 1, which gets 0 when input 1 is
                        // linked.
                        if (idx == 0)
                        {
                            // Column 0 mirrors input_in slot 0 for every configured output row.
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[idx].stereolink == true)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 2;
                            }
                            else
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 1;
                            }
                        }
                        else if (idx == 1)
                        {
                            // Column 1 mirrors input_in slot 1 and reads input 1's flag, the same
                            // as in this branch's input loop.
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[idx].stereolink == true)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 0;
                            }
                            else
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 1;
                            }
                        }
                        else if (idx == 2 || idx == 3 || idx == 4 || idx == 5)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 1;
                        }
                        else if (idx == 6 || idx == 7 || idx == 8 || idx == 9)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 1;
                        }
                        else if (idx == 10 || idx == 11 || idx == 12 || idx == 13 || idx == 14 || idx == 15 || idx == 16 || idx == 17)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx2, idx] = 1;
                        }
                    }
                }

                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in_count = 0;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out_count = 0;

                // These totals run over the full array lengths, not only the configured ranges; slots
                // beyond numinput or numoutput were cleared to 0 and add nothing.
                for (int idx3 = 0; idx3 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in.Length; idx3++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count += ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[idx3];
                }
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in_count = 0;
                // Each configured output contributes 1. For example, numoutput 4 gives
                // output_in_count 4.
                for (int idx4 = 0; idx4 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in.Length; idx4++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in_count += ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_in[idx4];
                }
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out_count = 0;
                // Gives the same total as output_in_count, since both arrays hold 1 for each
                // configured output.
                for (int idx5 = 0; idx5 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out.Length; idx5++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out_count += ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[idx5];
                }
                // Row and column bounds come from the output_out and input_in lengths, so
                // mixoutXin needs at least that many rows and columns, and mix_count that many
                // entries.
                for (int idx6 = 0; idx6 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out.Length; idx6++)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mix_count[idx6] = 0;
                    // With numinput 8, numoutput 4 and no stereo links, rows 0–3 each total 8 and
                    // rows 4–7 total 0.
                    for (int idx7 = 0; idx7 < ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in.Length; idx7++)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mix_count[idx6] += ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[idx6, idx7];
                    }
                }
            }
        }
    }
}
