/*
 * Keeps one shared TCP socket to a device and wraps the send and receive calls the rest of the
 * program uses. TCP_Initialise checks the address and port strings and stores them in the shared
 * endpoint fields. It then opens the socket through TCP_Open, saves the settings in the repository
 * and starts the network comms listener. Every send and read method first checks that the socket
 * is connected, and on failure it returns a string starting with "UIERROR:" rather than throwing,
 * so callers must inspect the returned text. Text is ASCII, and each outgoing command gets a CR LF
 * terminator.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;

using System.Net;
using System.Net.Sockets;

namespace RallaRex.Helpers
{
    public static class Helper_TCPHandler
    {
        // Tcp transport
        private static IPAddress gIPAddress = IPAddress.Parse("192.168.1.20");
        private static int gTCPPortNumber = 2626;
        /// <summary>
        /// Static initialisers run in textual order, so the address and port above are set before
        /// this endpoint is built. Until TCP_Initialise gets past both parses, TCP_Open connects to
        /// this default endpoint.
        /// </summary>
        private static IPEndPoint gRemoteEP = new IPEndPoint(gIPAddress, gTCPPortNumber);
        /// <summary>
        /// Stays null until TCP_Open first runs. The send and read methods touch it only inside a
        /// try, so a null socket also yields the "not connected" reply.
        /// </summary>
        private static Socket gTCPSocket;



        // Tcp
        public static bool TCP_Initialise(string ipAddress, string port)
        {
            ((MainWindow)Application.Current.MainWindow).OfflineModeFlag = false;

            // Only the empty string is caught here. A null address goes on to IPAddress.Parse,
            // which throws and leads to the invalid-address alert.
            if(ipAddress == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot find IP Address. Please try rescanning again.", "Error", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            if (port == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("TCP Server Port cannot be found.\nTCP Server maybe disabled in the system.\nPlease connect using USB and enable TCP Server to proceed.", "Error", PromptAlertWindowButtonEnum.Continue);
                return false;
            }


            // Init Tcp. If fail, return false
            try
            {

                // Initialise TCP Settings
                try
                {
                    gIPAddress = IPAddress.Parse(ipAddress);
                }
                catch
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("IP Address is invalid. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return false;
                }

                // TryParse writes straight into the shared port field, and on failure it leaves 0
                // there. For example, "26a6" sets the port to 0 and shows the alert.
                if (!Int32.TryParse(port, out gTCPPortNumber))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("TCP Port Number is invalid. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return false;
                }

                

                // The endpoint is rebuilt only after both values parse, and it must happen before
                // TCP_Open, which connects to gRemoteEP.
                gRemoteEP = new IPEndPoint(gIPAddress, gTCPPortNumber);
                Console.WriteLine(string.Format("TCP_Initialise EndPoint:{0}:{1}", gIPAddress, gTCPPortNumber));

                // A failed connection returns false with no popup; the reason goes only to the
                // console from TCP_Open.
                if (!TCP_Open()) return false;

                ((MainWindow)Application.Current.MainWindow).OfflineModeFlag = false;

                // The address is stored with each dot turned into a comma, while the port string
                // is stored exactly as given.
                Repository.RepoHandler_Set.RepoSet_device_network_ipaddr(0,0,0,0, ipAddress.Replace('.', ','));
                Repository.RepoHandler_Set.RepoSet_device_network_tcpserver_port(0,0,0,0, port);

                // Initialise network comms subscription event listener
                Helper_NetworkCommsHandler.NetworkComms_Initialise();

                return true;
            }
            catch
            {
                // This catch also receives anything thrown by the repository calls or the comms
                // initialiser, yet it still shows the invalid-address text.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("IP address is invalid. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                return false;
            }
        }

        /// <summary>
        /// Closes any previous socket first, so only one socket is held. The new socket takes the
        /// address family of the current address, so an IPv6 endpoint gets an IPv6 socket.
        /// </summary>
        public static Boolean TCP_Open()
        {
            try
            {
                if (gTCPSocket != null)
                {
                    gTCPSocket.Close();
                }

                gTCPSocket = new Socket(gIPAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                // With these timeouts, a Receive in TCP_SendCommand that gets no data for 5 s
                // throws, and the caller gets a UIERROR string. Connect is not bound by them.
                gTCPSocket.SendTimeout = 5000;      // Fixed 5000ms Send Timeout 
                gTCPSocket.ReceiveTimeout = 5000;   // Fixed 5000ms Receive Timeout 

                gTCPSocket.Connect(gRemoteEP);
                Console.WriteLine("TCP_Open: Socket connected to {0}", gTCPSocket.RemoteEndPoint.ToString());

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("TCP_Open: Cannot open TCP connection. Error: " + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Shutdown and Close run only while the socket reports Connected. The method returns true
        /// even when there was nothing to close, and it reports errors in a popup rather than on
        /// the console.
        /// </summary>
        public static bool TCP_Disconnect()
        {
            try
            {
                // close the socket connection if possible
                if (gTCPSocket != null && gTCPSocket.Connected)
                {
                    gTCPSocket.Shutdown(SocketShutdown.Both);
                    gTCPSocket.Close();
                }

                Console.WriteLine("TCP_Disconnect: Socket closed");
                return true;
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("TCP_Disconnect: Cannot open TCP connection. Error: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                return false;
            }


        }

        /// <summary>
        /// Sends one line and makes a single blocking Receive into a 1024-byte buffer. A reply
        /// longer than that, or split across segments, comes back only partly, and the rest waits
        /// for TCP_Read, TCP_ReadLine or TCP_Flush.
        /// </summary>
        public static string TCP_SendCommand(string command)
        {
            string sendMsg = string.Empty;

            try
            {
                if (!gTCPSocket.Connected)
                {
                    return "UIERROR: Socket is not connected";
                }
            }
            catch
            {
                return "UIERROR: Socket is not connected";
            }

            Byte[] bytesReceived = new Byte[1024];

            try
            {
                // Send 
                byte[] byData = System.Text.Encoding.ASCII.GetBytes(command + "\r\n");
                gTCPSocket.Send(byData);

                // Receive
                int bytes = gTCPSocket.Receive(bytesReceived);
                // Receive returns 0 when the peer has closed the connection, which gives an empty
                // reply string.
                sendMsg = System.Text.Encoding.ASCII.GetString(bytesReceived, 0, bytes);

                // Diagnostics
                if (!sendMsg.Contains("reply"))
                {
                    // Replies containing "reply" are not logged; all others are.
                    Console.WriteLine("Socket Reply = {0}", sendMsg);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("UIERROR: " + ex.ToString());
                return "UIERROR: " + ex.ToString();
            }

            return sendMsg;
        }

        /// <summary>
        /// Does not wait for any answer. Any reply stays queued on the socket for the read methods.
        /// </summary>
        public static string TCP_SendCommand_NoReadReply(string command, bool closeConnection)
        {
            try
            {
                if (!gTCPSocket.Connected)
                {
                    return "UIERROR: Socket is not connected";
                }
            }
            catch
            {
                return "UIERROR: Socket is not connected";
            }

            try
            {
                // Send 
                byte[] byData = System.Text.Encoding.ASCII.GetBytes(command + "\r\n");
                gTCPSocket.Send(byData);

                // Automatically Close TCP Socket after transmission
                if (closeConnection)
                {
                    // The socket is closed without Shutdown. Later calls then get the
                    // not-connected reply until TCP_Open runs again.
                    gTCPSocket.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("UIERROR: " + ex.ToString());
                return "UIERROR: " + ex.ToString();
            }

            // This only means the bytes were handed to the socket, not that the device received
            // them.
            return "TCP_SendCommand_NoReadReply: OK";
        }

        /// <summary>
        /// Reads only while Available reports bytes, so it never waits. It returns an empty string
        /// if nothing has arrived yet, and otherwise the text of every chunk joined together. The
        /// log shows the running total on each pass.
        /// </summary>
        public static string TCP_Read()
        {
            string readMsg = string.Empty;

            try
            {
                if (!gTCPSocket.Connected)
                {
                    return "UIERROR: Socket is not connected";
                }
            }
            catch
            {
                return "UIERROR: Socket is not connected";
            }

            Byte[] bytesReceived = new Byte[8192];
            try
            {
                // Non-Blocking Reading Mode
                while (gTCPSocket.Available > 0)
                {
                    // Read any outstanding socket bytes
                    int bytes = gTCPSocket.Receive(bytesReceived);
                    readMsg += System.Text.Encoding.ASCII.GetString(bytesReceived, 0, bytes);
                    Console.WriteLine("Socket Read = {0}", readMsg);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("UIERROR: " + ex.ToString());
                return "UIERROR: " + ex.ToString();
            }

            return readMsg;
        }

        public static string TCP_ReadLine()
        {
            string readMsg = string.Empty;

            try
            {
                if (!gTCPSocket.Connected)
                {
                    return "UIERROR: Socket is not connected";
                }
            }
            catch
            {
                return "UIERROR: Socket is not connected";
            }

            // A one-byte buffer lets the loop stop right after "\n", so the bytes that follow stay
            // queued for the next call.
            Byte[] bytesReceived = new Byte[1];
            try
            {
                // Non-Blocking Reading Mode
                int readLength;
                string character = String.Empty;
                // If the queued bytes run out before a newline, the partial line is returned
                // without a terminator. A complete line keeps its CR LF.
                while (gTCPSocket.Available > 0)
                {
                    // Read any outstanding socket bytes until EOL delimeter
                    readLength = gTCPSocket.Receive(bytesReceived);
                    character = Encoding.ASCII.GetString(bytesReceived, 0, readLength);
                    readMsg += character;
                    if (character == "\n")
                    {
                        Console.WriteLine("Socket Read = {0}", readMsg);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("UIERROR: " + ex.ToString());
                return "UIERROR: " + ex.ToString();
            }

            return readMsg;
        }

        /// <summary>
        /// Empties the receive queue so old data does not mix with the next reply. Each pass
        /// replaces readMsg, so only the last chunk of up to 1024 bytes is returned.
        /// </summary>
        public static string TCP_Flush()
        {
            string readMsg = string.Empty;

            try
            {
                if (!gTCPSocket.Connected)
                {
                    return "TCP_Flush UIERROR: Socket is not connected";
                }
            }
            catch
            {
                return "TCP_Flush UIERROR: Socket is not connected";
            }

            Byte[] bytesReceived = new Byte[1024];
            try
            {
                // Read Flush all bytes
                int bytes = 0;
                while (gTCPSocket.Available > 0)
                {
                    // Read any outstanding socket bytes
                    bytes = gTCPSocket.Receive(bytesReceived);
                    readMsg = Encoding.ASCII.GetString(bytesReceived, 0, bytes);
                    Console.WriteLine("Socket Flush = {0}", readMsg);
                }
            }
            catch (Exception ex)
            {
                // Errors while draining are logged only. The text read so far is returned rather
                // than a UIERROR string.
                Console.WriteLine("TCP_Flush: " + ex.ToString());
            }

            return readMsg;
        }

    }
}
