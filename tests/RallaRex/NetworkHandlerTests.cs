/*
 * Tests the JSON path of Helper_NetworkHandler and Helper_NetworkCommsHandler against an
 * HttpListener on the loopback address that plays the device for one request. Exchange answers
 * that request on a background task while the code under test sends on the calling thread, then
 * returns what the listener received together with what the send returned.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using RallaRex.Helpers;
using RallaRex.Repository;
using Xunit;

namespace Tests.RallaRex
{
    /// <summary>
    /// The JSON commands the network connect sends to json.cgi before it opens TCP, answered by a
    /// listener on this machine.
    /// </summary>
    public class NetworkHandlerTests
    {
        private static int FreePort()
        {
            // Port 0 lets the OS pick an unused port, which is read back and released for the
            // caller.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Answers one request to json.cgi with deviceReply; gives what the device received and what send returned.
        /// </summary>
        private static async Task<(string request, T result)> Exchange<T>(string deviceReply, Func<string, T> send)
        {
            int port = FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                // GetContext blocks until the request arrives, so it runs on its own task; the
                // listener is started before send so the request finds it.
                Task<string> device = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    string request = new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] body = Encoding.UTF8.GetBytes(deviceReply);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                    return context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + request;
                });
                T result = send("http://127.0.0.1:" + port + "/json.cgi");
                // Awaited only after send has returned, to collect the recorded request.
                return (await device, result);
            }
            finally
            {
                listener.Close();
            }
        }

        private static async Task<string> Exchange(RepoConfig.CommandHandler command, string deviceReply)
        {
            var (request, reply) = await Exchange(deviceReply, url =>
            {
                Helper_NetworkHandler handler = new Helper_NetworkHandler { URL_JSON = url };
                // Builds the JSON string from the command, posts it, then turns the JSON reply
                // into text.
                return handler.JSON_parseToPlainText_GETCommand(handler.HttpSend_SendCommand(handler.JSON_convertCommandGETHandlerToJSONString(command)));
            });

            // Fixes the exact JSON text, spacing included, sent for the tcpserver port query.
            Assert.Equal("POST /json.cgi {\"get\":{\"section\":\"device\", \"group\":\"network\", \"param\": \"tcpserver\", \"sub\": \"port\"}}", request);
            return reply;
        }

        private static RepoConfig.CommandHandler TcpServerPort()
        {
            return new RepoConfig.CommandHandler { operation = "get", section = "device", group = "network", param = "tcpserver", sub = "port" };
        }

        [Fact]
        public async Task JsonReplyIsTurnedIntoTheTextReply()
        {
            string reply = await Exchange(TcpServerPort(),
                "{\"reply\":{\"section\":\"device\",\"group\":\"network\",\"param\":\"tcpserver\",\"sub\":\"port\",\"value\":2626,\"error\":null}}");

            // The numeric value 2626 comes back in quotes after the section, group, param and sub
            // words.
            Assert.Equal("reply device network tcpserver port \"2626\"", reply);
        }

        [Fact]
        public async Task ReplyCarryingAnErrorGivesNoText()
        {
            string reply = await Exchange(TcpServerPort(),
                "{\"reply\":{\"section\":\"device\",\"group\":\"network\",\"param\":\"tcpserver\",\"sub\":\"port\",\"error\":\"Operation_Denied\"}}");

            // An error that is not null gives "" even though the section and names are present.
            Assert.Equal("", reply);
        }

        [Fact]
        public async Task JsonWithoutAReplyObjectGivesNoText()
        {
            string reply = await Exchange(TcpServerPort(), "{\"error\":\"Operation_Denied\"}");

            Assert.Equal("", reply);
        }

        [Fact]
        public void RefusedConnectionGivesAnEmptyReply()
        {
            // Nothing listens on the released port, so the connection is refused and the send
            // returns "" instead of throwing.
            Helper_NetworkHandler handler = new Helper_NetworkHandler { URL_JSON = "http://127.0.0.1:" + FreePort() + "/json.cgi" };

            Assert.Equal("", handler.HttpSend_SendCommand("{\"get\":{\"section\":\"device\", \"group\":\"network\", \"param\": \"tcpserver\", \"sub\": \"enable\"}}"));
        }

        [Fact]
        public async Task NetworkLoginSendsTheNamesAsAJsonListBeforeAnyVersionIsRead()
        {
            var (request, loggedIn) = await Exchange("{\"reply\":{\"section\":\"device\",\"group\":\"security\",\"param\":\"login\",\"error\":null}}", url =>
            {
                // The network connect sets this address before it shows the login window.
                typeof(Helper_NetworkCommsHandler).GetField("URL_JSON", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, url);
                // The login reads its address from that static field, and returns true for a reply
                // whose error is null.
                return Helper_NetworkCommsHandler.Helper_SecurityJsonLogin("admin", "secret");
            });

            // Dropping the "POST /json.cgi " prefix that Exchange adds leaves the body, where the
            // login sits under "set".
            JsonElement login = JsonDocument.Parse(request.Substring("POST /json.cgi ".Length)).RootElement.GetProperty("set");
            Assert.Equal("login", login.GetProperty("param").GetString());
            // The name and password go as a two-element JSON array, in that order.
            Assert.Equal("[\"admin\",\"secret\"]", login.GetProperty("value").GetRawText());
            Assert.True(loggedIn);
        }
    }
}
