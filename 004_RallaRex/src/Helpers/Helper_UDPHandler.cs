/*
 * Manages one shared UDP socket that exchanges ASCII text commands and replies with a remote
 * device. UDP_Initialise checks the address and port strings, shows a popup and returns false on
 * each failure, stores them in the static fields, and then calls UDP_Open, which replaces any
 * existing socket with a new one connected to that endpoint. The send, read and flush methods all
 * use that one static socket. They report failures as strings that start with "UIERROR" rather
 * than by throwing, so callers must initialise first and inspect the returned text.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace RallaRex.Helpers
{
    public static class Helper_UDPHandler
    {
        /// <summary>
        /// These are defaults that UDP_Initialise overwrites. Static initializers run in textual
        /// order, so the address and port must stay declared above gRemoteEP, which is built from
        /// them.
        /// </summary>
        static IPAddress gIPAddress = IPAddress.Parse("192.168.1.20");
        static int gUDPPortNumber = 2626;
        /// <summary>
        /// This stays null until the first UDP_Open. Each send and read method checks it before
        /// touching the socket.
        /// </summary>
        static Socket gUDPSocket;
        static IPEndPoint gRemoteEP = new IPEndPoint(gIPAddress, gUDPPortNumber);

        /// <summary>
        /// Initialize UDP
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static bool UDP_Initialise(string ipAddress, string port)
        {
            // This cast sits outside any try block, so a main window of another type throws
            // straight to the caller.
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            mainWindow.OfflineModeFlag = false;

            // Only the empty string is caught here. A null address goes on to IPAddress.Parse,
            // which throws, and the inner catch then shows the invalid-address popup.
            if (ipAddress == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot find IP Address. Please try rescanning again.", "Error", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            if (port == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("UDP Server Port cannot be found.\nUDP Server maybe disabled in the system.\nPlease connect using USB and enable UDP Server to proceed.", "Error", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            try
            {
                try
                {
                    gIPAddress = IPAddress.Parse(ipAddress);
                }
                catch
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("IP Address is invalid. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return false;
                }

                // The out parameter writes the shared field even when parsing fails, so the text
                // "abc" leaves gUDPPortNumber at 0. The address field has already been overwritten
                // at this point, while gRemoteEP still holds the old endpoint.
                if (!int.TryParse(port, out gUDPPortNumber))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("UDP Port Number is invalid. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return false;
                }

                // A port that parses but is outside 0 to 65535, such as "70000", makes the
                // IPEndPoint constructor throw. The outer catch then shows the IP address message,
                // not the port one.
                gRemoteEP = new IPEndPoint(gIPAddress, gUDPPortNumber);
                Console.WriteLine($"UDP_Initialise EndPoint:{gIPAddress}:{gUDPPortNumber}");

                // UDP_Open only logs its errors to the console, so this path returns false without
                // a popup.
                if (!UDP_Open()) return false;
                mainWindow.OfflineModeFlag = false;
                return true;
            }
            catch
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("IP address is invalid. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                return false;
            }
        }

        /// <summary>
        /// This function opens UDP connection
        /// </summary>
        /// <returns></returns>
        private static bool UDP_Open()
        {
            try
            {
                // Closing the previous socket first means that calling UDP_Initialise again does
                // not leave the old socket open.
                if (gUDPSocket != null)
                {
                    gUDPSocket.Close();
                }

                // The address family is taken from the parsed address, so an IPv6 address gets an
                // IPv6 socket.
                gUDPSocket = new Socket(gIPAddress.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                // These timeouts are in milliseconds, so a blocking Receive in UDP_SendCommand
                // waits at most 5 seconds before throwing.
                gUDPSocket.SendTimeout = 5000;
                gUDPSocket.ReceiveTimeout = 5000;
                // Connect on a UDP socket sends nothing. It fixes the default peer, so Send and
                // Receive need no endpoint, and datagrams from other sources are filtered out.
                gUDPSocket.Connect(gRemoteEP);
                Console.WriteLine("UDP_Open: Socket connected to {0}", gRemoteEP.ToString());
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("UDP_Open: Cannot open UDP connection. Error: " + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// This functions closes the UDP connection
        /// </summary>
        /// <returns></returns>
        public static bool UDP_Disconnect()
        {
            try
            {
                if (gUDPSocket != null)
                {
                    // The socket is closed but the field keeps the reference. Later sends
                    // therefore pass the null check and return the exception text instead.
                    gUDPSocket.Close();
                }

                Console.WriteLine("UDP_Disconnect: Socket closed");
                return true;
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("UDP_Disconnect: Cannot close UDP connection. Error: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                return false;
            }
        }

        /// <summary>
        /// This function sends UDP command to the hardware and waits for reply
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public static string UDP_SendCommand(string command)
        {
            string sReceive = string.Empty;

            try
            {
                if (gUDPSocket == null) return "UIERROR: Socket is not initialized";
            }
            catch
            {
                return "UIERROR: Socket is not initialized";
            }

            // One Receive takes one whole datagram, so the reply is expected to fit in 1024 bytes.
            byte[] bReceive = new byte[1024];
            try
            {
                // CR LF is appended to every command, so "PING" goes out as 6 bytes. ASCII
                // encoding turns any non-ASCII character into '?'.
                byte[] bSend = Encoding.ASCII.GetBytes(command + "\r\n");
                gUDPSocket.Send(bSend);
                // This blocks until a datagram arrives or the 5-second receive timeout throws. A
                // timeout is returned as UIERROR text.
                int iBytes = gUDPSocket.Receive(bReceive);
                sReceive = Encoding.ASCII.GetString(bReceive, 0, iBytes);
                // Replies containing "reply" are kept out of the console log but are still
                // returned.
                if (!sReceive.Contains("reply"))
                {
                    Console.WriteLine("Socket Reply = {0}", sReceive);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("UIERROR: " + ex.ToString());
                // The returned text holds the full exception string, including the stack trace,
                // after the prefix.
                return "UIERROR: " + ex.ToString();
            }

            return sReceive;
        }

        /// <summary>
        /// This function sends UDP command to the hardware and does not wait for reply
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public static string UDP_SendCommand_NoReadReply(string command, bool closeConnection)
        {
            try
            {
                if (gUDPSocket == null) return "UIERROR: Socket is not initialized";
            }
            catch
            {
                return "UIERROR: Socket is not initialized";
            }

            try
            {
                byte[] bSend = Encoding.ASCII.GetBytes(command + "\r\n");
                gUDPSocket.Send(bSend);
                // When closeConnection is true the socket is closed right after the send, and the
                // field still refers to it.
                if (closeConnection) gUDPSocket.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("UIERROR: " + ex.ToString());
                return "UIERROR: " + ex.ToString();
            }

            // OK means only that the datagram was handed to the socket. No reply is read.
            return "UDP_SendCommand_NoReadReply: OK";
        }

        /// <summary>
        /// This function reads from the UDP socket
        /// </summary>
        /// <returns></returns>
        public static string UDP_Read()
        {
            string sReceive = string.Empty;

            try
            {
                if (gUDPSocket == null) return "UIERROR: Socket is not initialized";
            }
            catch
            {
                return "UIERROR: Socket is not initialized";
            }

            byte[] bReceive = new byte[8192];
            try
            {
                // The Available check keeps this from blocking. With nothing queued, the method
                // returns an empty string.
                if (gUDPSocket.Available > 0)
                {
                    int iBytes = gUDPSocket.Receive(bReceive);
                    sReceive = Encoding.ASCII.GetString(bReceive, 0, iBytes);
                    Console.WriteLine("Socket Read = {0}", sReceive);
                }
            }
            catch (SocketException ex)
            {
                // A timeout is treated as no data, so the method falls through and returns
                // whatever sReceive holds, normally empty.
                if (ex.SocketErrorCode != SocketError.TimedOut)
                {
                    Console.WriteLine("UIERROR: " + ex.ToString());
                    return "UIERROR: " + ex.ToString();
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("UIERROR: " + ex.ToString());
                return "UIERROR: " + ex.ToString();
            }

            return sReceive;
        }

        /// <summary>
        /// This function reads from the UDP socket until '\n' received
        /// </summary>
        /// <returns></returns>
        public static string UDP_ReadLine()
        {
            string sReceive = string.Empty;

            try
            {
                if (gUDPSocket == null) return "UIERROR: Socket is not initialized";
            }
            catch
            {
                return "UIERROR: Socket is not initialized";
            }

            // Reads one datagram at a time. On a datagram socket each Receive takes a whole datagram,
            // up to 8192 bytes.
            byte[] bReceive = new byte[8192];
            try
            {
                // The loop stops at the first datagram that contains '\n' or when the queue
                // empties. In the second case, partial text without a newline is returned.
                while (gUDPSocket.Available > 0)
                {
                    int iBytes = gUDPSocket.Receive(bReceive);
                    string sChunk = Encoding.ASCII.GetString(bReceive, 0, iBytes);
                    sReceive += sChunk;
                    if (sChunk.Contains("\n"))
                    {
                        Console.WriteLine("Socket Read = {0}", sReceive);
                        break;
                    }
                }
            }
            catch (SocketException ex)
            {
                if (ex.SocketErrorCode != SocketError.TimedOut)
                {
                    Console.WriteLine("UIERROR: " + ex.ToString());
                    return "UIERROR: " + ex.ToString();
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("UIERROR: " + ex.ToString());
                return "UIERROR: " + ex.ToString();
            }

            return sReceive;
        }

        /// <summary>
        /// This function clears the input stream
        /// </summary>
        /// <returns></returns>
        public static string UDP_Flush()
        {
            string sReceive = string.Empty;

            try
            {
                // This uses its own "UDP_Flush" prefix, unlike the other methods' plain "UIERROR".
                if (gUDPSocket == null) return "UDP_Flush UIERROR: Socket is not initialized";
            }
            catch
            {
                return "UDP_Flush UIERROR: Socket is not initialized";
            }

            byte[] bReceive = new byte[1024];
            try
            {
                int iBytes = 0;
                // This drains every queued datagram but keeps only the last one's text. For
                // example, with three queued datagrams it returns the third.
                while (gUDPSocket.Available > 0)
                {
                    iBytes = gUDPSocket.Receive(bReceive);
                    sReceive = Encoding.ASCII.GetString(bReceive, 0, iBytes);
                    Console.WriteLine("Socket Flush = {0}", sReceive);
                }
            }
            catch (SocketException ex)
            {
                // Flush never returns an error string. Failures are only logged, and the text read
                // so far is returned.
                if (ex.SocketErrorCode != SocketError.TimedOut)
                {
                    Console.WriteLine("UDP_Flush: " + ex.ToString());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("UDP_Flush: " + ex.ToString());
            }

            return sReceive;
        }
    }
}
