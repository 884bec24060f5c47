/*
 * Talks to a networked device in three ways: it builds JSON command strings and POSTs them over
 * HTTP to URL_JSON, it browses mDNS for devices, and it runs a fixed two-command TCP exchange. A
 * typical round trip is JSON_convertCommandGETHandlerToJSONString or the SET variant, then
 * HttpSend_SendCommand, then the matching JSON_parseToPlainText method on the returned body. The
 * parse methods turn the device's JSON into a space-separated line that starts with the word
 * reply. The instance keeps the last HttpWebRequest and the last reply body in fields, so
 * overlapping calls on one instance share them. HTTP and TCP failures are caught and logged to the
 * console, mDNS parsing failures show an alert popup, and malformed JSON passed to the parse
 * methods is not caught.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text.Json;
using System.Collections.ObjectModel;
using Zeroconf;
using RallaRex.Repository;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Management;
using System.Net.Sockets;
using System.Net;
using System.Diagnostics;
using System.IO;



namespace RallaRex.Repository
{
   public class Helper_NetworkHandler
    {
        // Web Request
        System.Net.HttpWebRequest webRequest;

        /// <summary>
        /// Target of every POST made by HttpRequest_Execute; it is public and writable, so callers
        /// can point the instance at another device before sending.
        /// </summary>
        public string URL_JSON = "http://192.168.1.10/json.cgi";

        /// <summary>
        /// Body of the most recent HTTP response. HttpRequest_Execute clears it just before writing
        /// the request body and returns it whether or not the request succeeded.
        /// </summary>
        private string reply = "";

        /// <summary>
        /// Http Request to send command to the device
        /// </summary>
        /// <param name="command"></param>
        public string HttpSend_SendCommand(string command)
        {
            // Returns the raw response body, or whatever reply holds when the request threw; no
            // exception reaches the caller.
            return HttpRequest_Execute(command);
        }

        /// <summary>
        /// Builds the GET request by string formatting, where doubled braces are literal braces.
        /// For example operation get, section s, group g, param p and a null sub give
        /// {"get":{"section":"s", "group":"g", "param": "p"}}. sub is tested before ssub, so ssub
        /// is ignored whenever sub is null.
        /// </summary>
        public string JSON_convertCommandGETHandlerToJSONString(RepoConfig.CommandHandler cmdHandler)
        {
            ALMA_Struct getObject = new ALMA_Struct()
            {
                operation = cmdHandler.operation,
                section = cmdHandler.section,
                group = cmdHandler.group,
                param = cmdHandler.param,
                sub = cmdHandler.sub,
                ssub = cmdHandler.ssub
            };
            string request = "";
            // Only null selects the shorter form; an empty sub string still emits "sub": "" into
            // the request.
            if (getObject.sub == null)
            {
                request = string.Format("{{\"{0}\":{{\"section\":\"{1}\", \"group\":\"{2}\", \"param\": \"{3}\"}}}}",
                        getObject.operation, getObject.section, getObject.group, getObject.param);
            }
            else if (getObject.ssub == null)
            {
                request = string.Format("{{\"{0}\":{{\"section\":\"{1}\", \"group\":\"{2}\", \"param\": \"{3}\", \"sub\": \"{4}\"}}}}",
                        getObject.operation, getObject.section, getObject.group, getObject.param, getObject.sub);
            }
            else
            {
                request = string.Format("{{\"{0}\":{{\"section\":\"{1}\", \"group\":\"{2}\", \"param\": \"{3}\", \"sub\": \"{4}\", \"ssub\": \"{5}\"}}}}",
                        getObject.operation, getObject.section, getObject.group, getObject.param, getObject.sub, getObject.ssub);
            }
            return request;
        }

        /// <summary>
        /// Same three shapes as the GET builder plus a value field. value is inserted without
        /// quotes, so the caller must supply a JSON literal: 5 gives "value": 5, while a text value
        /// must already carry its own quotes.
        /// </summary>
        public string JSON_convertCommandSETHandlerToJSONString(RepoConfig.CommandHandler cmdHandler)
        {
            ALMA_Struct getObject = new ALMA_Struct()
            {
                operation = cmdHandler.operation,
                section = cmdHandler.section,
                group = cmdHandler.group,
                param = cmdHandler.param,
                sub = cmdHandler.sub,
                ssub = cmdHandler.ssub,
                value = cmdHandler.value,
            };
            string request = "";
            if (getObject.sub == null)
            {
                request = string.Format("{{\"{0}\":{{\"section\":\"{1}\", \"group\":\"{2}\", \"param\": \"{3}\", \"value\": {4}}}}}",
                        getObject.operation, getObject.section, getObject.group, getObject.param, getObject.value);
            }
            else if (getObject.ssub == null)
            {
                request = string.Format("{{\"{0}\":{{\"section\":\"{1}\", \"group\":\"{2}\", \"param\": \"{3}\", \"sub\": \"{4}\", \"value\": {5}}}}}",
                        getObject.operation, getObject.section, getObject.group, getObject.param, getObject.sub, getObject.value);
            }
            else
            {
                request = string.Format("{{\"{0}\":{{\"section\":\"{1}\", \"group\":\"{2}\", \"param\": \"{3}\", \"sub\": \"{4}\", \"ssub\": \"{5}\", \"value\": {6}}}}}",
                        getObject.operation, getObject.section, getObject.group, getObject.param, getObject.sub, getObject.ssub, getObject.value);
            }
            return request;
        }

        /// <summary>
        /// Reads section, group, param, sub, ssub and error from the "reply" object and prints the
        /// error where the GET parser prints the value. JsonSerializer throws on text that is not
        /// valid JSON, and this method does not catch it.
        /// </summary>
        public string JSON_parseToPlainText_SETCommand(string jsonString)
        {
            string plainText = "";
            if (jsonString != "")
            {
                System.Text.Json.JsonElement jsonElementProperty;
                System.Text.Json.JsonElement jsonElementFound;
                System.Text.Json.JsonDocument result = JsonSerializer.Deserialize<JsonDocument>(jsonString);
                ALMA_Struct contentObject = new ALMA_Struct { operation = "", section = "", group = "", param = "", sub = "", ssub = "", value = "", error = "" }; ;

                bool replyFound = result.RootElement.TryGetProperty("reply", out jsonElementProperty);
                Console.WriteLine(replyFound);
                if (!replyFound)
                {
                    // TryGetProperty on the default element left by a failed lookup would throw,
                    // because it is not an object. An empty object makes every lookup below fail
                    // instead, so all fields keep "" and the result is reply followed by four
                    // spaces and "".
                    jsonElementProperty = JsonDocument.Parse("{}").RootElement;
                }

                // GetString throws if the property is a number or other non-string, and returns
                // null for JSON null, which then fails the == "" tests further down.
                if (jsonElementProperty.TryGetProperty("section", out jsonElementFound))
                {
                    contentObject.section = jsonElementProperty.GetProperty("section").GetString();
                }

                if (jsonElementProperty.TryGetProperty("group", out jsonElementFound))
                {
                    contentObject.group = jsonElementProperty.GetProperty("group").GetString();
                }

                if (jsonElementProperty.TryGetProperty("param", out jsonElementFound))
                {
                    contentObject.param = jsonElementProperty.GetProperty("param").GetString();
                }


                // Sub may or may not exist at all. Need to check for validity of the string
                if (jsonElementProperty.TryGetProperty("sub", out jsonElementFound))
                {
                    contentObject.sub = jsonElementProperty.GetProperty("sub").GetString();
                }

                // Ssub may or may not exist at all. Need to check for validity of the string
                if (jsonElementProperty.TryGetProperty("ssub", out jsonElementFound))
                {
                    contentObject.ssub = jsonElementProperty.GetProperty("ssub").GetString();
                }

                if (jsonElementProperty.TryGetProperty("error", out jsonElementFound))
                {
                    // GetRawText keeps JSON form: a null error becomes the text null, and a string
                    // error keeps its quotes, so busy is printed as ""busy"" inside the quoted
                    // slot.
                    contentObject.error = jsonElementProperty.GetProperty("error").GetRawText();
                }


                // Missing sub or ssub keeps its "" default and selects the shorter line. For
                // example {"reply":{"section":"s","group":"g","param":"p","error":null}} gives
                // reply s g p "null".
                if (contentObject.sub == "")
                {
                    plainText = String.Format("{0} {1} {2} {3} \"{4}\"", "reply", contentObject.section, contentObject.group, contentObject.param, contentObject.error.ToString());
                }
                else if (contentObject.ssub == "")
                {
                    plainText = String.Format("{0} {1} {2} {3} {4} \"{5}\"", "reply", contentObject.section, contentObject.group, contentObject.param, contentObject.sub, contentObject.error.ToString());
                }
                else
                {
                    plainText = String.Format("{0} {1} {2} {3} {4} {5} \"{6}\"", "reply", contentObject.section, contentObject.group, contentObject.param, contentObject.sub, contentObject.ssub, contentObject.error.ToString());
                }
            }
            return plainText;
        }

        /// <summary>
        /// Returns "" for empty input, for a body without a "reply" object, or when the reply
        /// carries a non-null error; otherwise returns a reply line ending in the quoted value.
        /// </summary>
        public string JSON_parseToPlainText_GETCommand(string jsonString)
        {
            string plainText = "";
            if (jsonString != "")
            {
                System.Text.Json.JsonElement jsonElementProperty;
                System.Text.Json.JsonElement jsonElementFound;
                System.Text.Json.JsonDocument result = JsonSerializer.Deserialize<JsonDocument>(jsonString);
                ALMA_Struct contentObject = new ALMA_Struct { operation = "", section = "", group = "", param = "", sub = "", ssub = "", value = "", error = "" }; ;

                bool replyFound = result.RootElement.TryGetProperty("reply", out jsonElementProperty);
                System.Console.WriteLine(replyFound);
                if (!replyFound)
                {
                    // Unlike the SET parser, a missing reply yields an empty result rather than a
                    // line of blank fields.
                    return "";
                }
               


                if (jsonElementProperty.TryGetProperty("section", out jsonElementFound))
                {
                    contentObject.section = jsonElementProperty.GetProperty("section").GetString();
                }

                if (jsonElementProperty.TryGetProperty("group", out jsonElementFound))
                {
                    contentObject.group = jsonElementProperty.GetProperty("group").GetString();
                }

                if (jsonElementProperty.TryGetProperty("param", out jsonElementFound))
                {
                    contentObject.param = jsonElementProperty.GetProperty("param").GetString();
                }


                // Sub may or may not exist at all. Need to check for validity of the string
                if (jsonElementProperty.TryGetProperty("sub", out jsonElementFound))
                {
                    contentObject.sub = jsonElementProperty.GetProperty("sub").GetString();
                }

                // Ssub may or may not exist at all. Need to check for validity of the string
                if (jsonElementProperty.TryGetProperty("ssub", out jsonElementFound))
                {
                    contentObject.ssub = jsonElementProperty.GetProperty("ssub").GetString();
                }

                if (jsonElementProperty.TryGetProperty("value", out jsonElementFound))
                {
                    // Raw text keeps numbers as written, such as 12, and keeps quotes around JSON
                    // strings.
                    contentObject.value = jsonElementProperty.GetProperty("value").GetRawText();
                }

                if (jsonElementProperty.TryGetProperty("error", out jsonElementFound))
                {
                    contentObject.error = jsonElementProperty.GetProperty("error").GetRawText();
                }

                // An absent error stays "" and a JSON null error is the raw text null; both pass.
                // Any other error is logged and empties the result.
                if (contentObject.error != "" && contentObject.error != "null")
                {
                    Console.WriteLine("Alma Error: " + contentObject.error.ToString());
                    return "";
                }

                // Strips only the outer brackets of an array value, so [1,2,3] becomes 1,2,3. The
                // "" check guards the index 0 access.
                if (contentObject.value != "" && contentObject.value[0] == '[')
                {
                    contentObject.value = contentObject.value.Substring(1, contentObject.value.Length - 2);
                }

                // Example: section s, group g, param p, no sub and value 7 give reply s g p "7".
                if (contentObject.sub == "")
                {
                    plainText = String.Format("{0} {1} {2} {3} \"{4}\"", "reply", contentObject.section, contentObject.group, contentObject.param, contentObject.value.ToString()); 
                }
                else if (contentObject.ssub == "")
                {
                    plainText = String.Format("{0} {1} {2} {3} {4} \"{5}\"", "reply", contentObject.section, contentObject.group, contentObject.param, contentObject.sub, contentObject.value.ToString());
                }
                else
                {
                    plainText = String.Format("{0} {1} {2} {3} {4} {5} \"{6}\"", "reply", contentObject.section, contentObject.group, contentObject.param, contentObject.sub, contentObject.ssub, contentObject.value.ToString());
                }
            }
            return plainText;
        }

        string HttpRequest_Execute(string command)
        {
            // Elapsed time is logged only on the success path; a thrown exception skips the stop
            // and the log.
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Start();

            // These ServicePointManager settings are process-wide and are re-applied on every
            // call, so they affect every request in the process that uses that class.
            System.Net.ServicePointManager.DefaultConnectionLimit = 100;
            System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
            System.Net.ServicePointManager.UseNagleAlgorithm = false;
            System.Net.ServicePointManager.DnsRefreshTimeout = 0;

            try
            {

                // Generate URL
                webRequest = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(URL_JSON);
                webRequest.Proxy = null;
                // Allows at most one concurrent connection to this endpoint's ServicePoint.
                webRequest.ServicePoint.ConnectionLimit = 1;

                // Generate the content type and header strings needed
                webRequest.ContentType = "application/json";


                // HTTP post version
                webRequest.Method = "POST";
                // With keep-alive off, the connection is closed after each response, so every call
                // opens a new TCP connection.
                webRequest.KeepAlive = false;

                byte[] byteArray = Encoding.UTF8.GetBytes(command);
                // ContentLength must be set before GetRequestStream and is a byte count, not a
                // character count: a body containing é counts two bytes for it.
                webRequest.ContentLength = byteArray.Length;
                // Timeout bounds GetRequestStream and GetResponse, and ReadWriteTimeout bounds the
                // stream reads and writes; both are two seconds.
                webRequest.Timeout = 2000;
                webRequest.ReadWriteTimeout = 2000;
                // Zero means the client does not wait for a 100-Continue answer before sending the
                // body.
                webRequest.ContinueTimeout = 0;


                // Empty the reply string
                reply = "";

                // Send, receive
                Stream dataStream = webRequest.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                // Closing the request stream completes the body; GetResponse is only called after
                // that.
                dataStream.Close();

                // HttpWebRequest throws WebException for non-success status codes such as 404,
                // which sends control to the catch with reply already cleared.
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)webRequest.GetResponse();

                Console.WriteLine(response.StatusDescription);
                using (dataStream = response.GetResponseStream())
                {
                    // StreamReader decodes as UTF-8 unless a byte-order mark says otherwise, and
                    // ReadToEnd returns the whole body.
                    var reader = new StreamReader(dataStream);
                    string txt = reader.ReadToEnd();
                    Console.WriteLine(txt);
                    reply = txt;
                }

                stopWatch.Stop();
                Console.WriteLine(String.Format("Execution Time for getting network response: {0} ms", stopWatch.ElapsedMilliseconds));
            }
            catch (Exception ex)
            {
                // Swallows every failure; the caller only sees reply.
                Console.WriteLine("Error with exception: " + ex);
            }

            return reply;
        }


        /// <summary>
        /// Discover and list all available ZONEMIX devices in the network
        /// </summary>
        public async Task<ObservableCollection<RepoConfig.Repository_DiscoveredDevice>> MDNS_Discovery_DiscoverZoneMixDevices()
        {
            // Collects every host whose resolver text contains the ZONEMIX marker, parsing the
            // fields from that text rather than from typed TXT records.
            System.Collections.ObjectModel.ObservableCollection<RepoConfig.Repository_DiscoveredDevice> discoveredZoneMixList = new System.Collections.ObjectModel.ObservableCollection<RepoConfig.Repository_DiscoveredDevice>();

            // All three service types are browsed in one ResolveAsync call. That call is awaited
            // outside the try below, so resolver exceptions reach the caller instead of the popup.
            List<string> protocolsList = new List<string> { "_udp._udp.local.", "_tcp._tcp.local.", "_http._tcp.local." };

            // These are declared once before the loop, so a field missing from one matched host's
            // text keeps the value read for the previous matched host.
            Boolean packet_AM = false;
            string packet_HostName = "";
            string packet_DeviceName = "";
            string packet_SerialNumber = "";
            string packet_MacAddress = "";
            string packet_AppVersion = "";
            string packet_JSONVersion = "";

            string packet_IPAddress = "";
            string packet_PortNumber = "";

            string packet_TCPPortNumber = "";
            string packet_UDPPortNumber = "";

            IReadOnlyList<IZeroconfHost> results = await ZeroconfResolver.ResolveAsync(protocolsList);

            try
            {
                foreach (var result in results)
                {
                    Console.WriteLine(result.ToString());

                    // The host's ToString text is the only input to all of the parsing below.
                    string findZoneMix = result.ToString();

                    // Check if this is a Zone-Mix 
                    if (findZoneMix.Contains("ZONEMIX"))
                    {
                        // Ip address etc
                        packet_IPAddress = findZoneMix.ToString().Substring(findZoneMix.IndexOf("IPs:") + 5, (findZoneMix.IndexOf(", Services") - (findZoneMix.IndexOf("IPs:") + 5)));
                        // The IP above is the text starting five characters after "IPs:" and
                        // ending before ", Services". For the port, the marker "_tcp._tcp.local.
                        // Port:" is 22 characters, so adding 23 also skips the following space:
                        // "...local. Port: 80, TTL" yields 80, with the end at the last ", TTL" in
                        // the text. If a marker is missing, IndexOf returns -1 and Substring
                        // either cuts the wrong text or throws, which goes to the popup.
                        packet_PortNumber = findZoneMix.ToString().Substring(findZoneMix.IndexOf("_tcp._tcp.local. Port:") + 23, (findZoneMix.LastIndexOf(", TTL") - (findZoneMix.IndexOf("_tcp._tcp.local. Port:") + 23)));

                        // Loop Line by line
                        string[] zoneMixnetworkInfoList = (findZoneMix.Substring(findZoneMix.IndexOf("-------------------"), (findZoneMix.LastIndexOf("-------------------") - findZoneMix.IndexOf("-------------------")))).Split('\n');

                        // Check for Alarm Association Mode to ensure that this is a visible device
                        foreach (string networkInfo in zoneMixnetworkInfoList)
                        {
                            // Lines come from the text between the first and last dashed
                            // separators, split on newline. The key tests are case-sensitive
                            // substring matches, and the first matching branch wins.
                            if (networkInfo.Contains("AM ="))
                            {
                                // Any line with "AM =" that contains true in any letter case sets
                                // the flag; everything else clears it.
                                if (networkInfo.ToLower().Contains("true"))
                                {
                                    packet_AM = true;
                                }
                                else
                                {
                                    packet_AM = false;
                                }

                            }
                            else if (networkInfo.Contains("Hostname ="))
                            {
                                // Split('=')[1] takes the text between the first and second equals
                                // signs, so "Hostname = abc" gives abc, and a value that itself
                                // contains '=' is cut at it.
                                packet_HostName = networkInfo.Split('=')[1].Trim();
                            }
                            else if (networkInfo.Contains("Device name ="))
                            {
                                packet_DeviceName = networkInfo.Split('=')[1].Trim();
                            }
                            else if (networkInfo.Contains("Serial number ="))
                            {
                                packet_SerialNumber = networkInfo.Split('=')[1].Trim();
                            }
                            else if (networkInfo.Contains("Mac Address ="))
                            {
                                packet_MacAddress = networkInfo.Split('=')[1].Trim();
                            }
                            else if (networkInfo.Contains("App ="))
                            {
                                packet_AppVersion = networkInfo.Split('=')[1].Trim();
                            }
                            else if (networkInfo.Contains("JSON ="))
                            {
                                packet_JSONVersion = networkInfo.Split('=')[1].Trim();
                            }
                            else if (networkInfo.Contains("TCPPort ="))
                            {
                                packet_TCPPortNumber = networkInfo.Split('=')[1].Trim();
                            }
                            else if (networkInfo.Contains("UDPPort ="))
                            {
                                packet_UDPPortNumber = networkInfo.Split('=')[1].Trim();
                            }
                        }

                        // Update discoveredZoneMixList
                        discoveredZoneMixList.Add(new RepoConfig.Repository_DiscoveredDevice { AM = packet_AM, HostName = packet_HostName, DeviceName = packet_DeviceName, SerialNumber = packet_SerialNumber, MacAddress = packet_MacAddress, AppVersion = packet_AppVersion, JSONVersion = packet_JSONVersion, IPAddress = packet_IPAddress, PortNumber = packet_PortNumber, TCPPortNumber = packet_TCPPortNumber, UDPPortNumber = packet_UDPPortNumber });
                    }
                }
            }
            catch (Exception ex)
            {
                // Devices added before the failure are still returned below.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with the device discovery. Please try again. Error is " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
            }

            Console.WriteLine("MDNS Network discovery completed successfully.");
            return discoveredZoneMixList;
        }

        /// <summary>
        /// Opens a blocking TCP connection to a fixed endpoint, sends two ASCII commands one after
        /// the other, and logs each reply and its timing. Nothing is returned to the caller.
        /// </summary>
        public static void Mainwindow_SendTCPCommand()
        {
            // Data buffer for incoming data.
            byte[] bytes = new byte[1024];


            try
            {
                
                DateTime startTimeNow = DateTime.Now;

                // Configurations
                System.Net.IPAddress hostIPAddress = IPAddress.Parse("192.168.1.20");

                System.Net.IPEndPoint remoteEP = new System.Net.IPEndPoint(hostIPAddress, 2626);


                // Create a TCP/IP socket.  
                System.Net.Sockets.Socket sender = new System.Net.Sockets.Socket(hostIPAddress.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);


                // New TCP connection code
                try
                {

                    // Connect blocks until the connection is made or fails; a failure raises
                    // SocketException, which is caught below.
                    sender.Connect(remoteEP);
                    Console.WriteLine("Socket connected to {0}", sender.RemoteEndPoint.ToString());

                    // Encode the data string into a byte array.  
                    byte[] tcpmsg = System.Text.Encoding.ASCII.GetBytes("get device config name\n");

                    // Communicate with device
                    sender.Send(tcpmsg);

                    // Receive the response from the remote device.  
                    int bytesRec = sender.Receive(bytes);
                    // Receive returns as soon as some bytes arrive, at most 1024 of them. Any
                    // longer reply is left in the socket and is read by the next Receive as part
                    // of the second answer.
                    Console.WriteLine("Echoed test = {0}", System.Text.Encoding.ASCII.GetString(bytes, 0, bytesRec));




                    // The first measurement starts before the address is parsed, so it includes
                    // connection setup as well as the exchange.
                    TimeSpan timeSpanDifference = (DateTime.Now - startTimeNow);
                    Console.WriteLine("Total Number of Milliseconds for first: {0}", timeSpanDifference.TotalMilliseconds);

                    // Resetting the start time makes the second measurement cover only that send
                    // and receive.
                    startTimeNow = DateTime.Now;
                    tcpmsg = System.Text.Encoding.ASCII.GetBytes("do fs dir");

                    // Communicate with device
                    sender.Send(tcpmsg);

                    // Receive the response from the remote device.  
                    bytesRec = sender.Receive(bytes);
                    Console.WriteLine("Echoed test = {0}", System.Text.Encoding.ASCII.GetString(bytes, 0, bytesRec));


                    timeSpanDifference = DateTime.Now - startTimeNow;
                    Console.WriteLine("Total Number of Milliseconds for second: {0}", timeSpanDifference.TotalMilliseconds);

                    // Release the socket.  
                    sender.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    sender.Close();

                }
                catch (ArgumentNullException ane)
                {
                    Console.WriteLine("ArgumentNullException : {0}", ane.ToString());
                }
                catch (SocketException se)
                {
                    Console.WriteLine("SocketException : {0}", se.ToString());
                }
                catch (Exception e)
                {
                    Console.WriteLine("Unexpected exception : {0}", e.ToString());
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the inner try, such as socket construction.
                Console.WriteLine(ex.ToString());
            }

        }


    }
}
