/*
 * Runs Helper_TCPHandler against a loopback TcpListener that stands in for the device. PointAt
 * writes the endpoint into the handler's private static fields, and TCP_Open connects the shared
 * static socket. TCP_SendCommand or TCP_Read then exchange data with a background task that holds
 * the accepted connection. Each test binds port 0 so the system picks a free port, and stops the
 * listener in finally. Because the socket and endpoint are static, every test re-points and
 * reopens the handler before using it.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using RallaRex.Helpers;
using Xunit;

namespace Tests.RallaRex
{
    /// <summary>
    /// A console command and its reply over the one shared TCP socket. TCP_Initialise needs the
    /// main window, so the test sets the endpoint it would store and then opens the socket as it does.
    /// </summary>
    public class TCPHandlerTests
    {
        private static void PointAt(IPEndPoint endPoint)
        {
            // The fields are static, so SetValue takes null as the target. If a field name does
            // not match, GetField returns null and the call throws NullReferenceException.
            typeof(Helper_TCPHandler).GetField("gIPAddress", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, endPoint.Address);
            typeof(Helper_TCPHandler).GetField("gRemoteEP", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, endPoint);
        }

        [Fact]
        public async Task CommandGoesOutAsOneLineAndTheReplyComesBack()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Task<string> device = Task.Run(() =>
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        // ReadLine stops at the line break and drops it, so the assertion sees the
                        // bare command. It blocks until a break arrives or the connection closes.
                        string line = new StreamReader(stream, Encoding.ASCII).ReadLine();
                        byte[] reply = Encoding.ASCII.GetBytes("reply device version app [5,15,2]\r\n");
                        stream.Write(reply, 0, reply.Length);
                        return line;
                    }
                });
                // The listener is already started, so the handler's connection is queued even if
                // the task has not yet reached AcceptTcpClient.
                PointAt((IPEndPoint)listener.LocalEndpoint);

                Assert.True(Helper_TCPHandler.TCP_Open());
                string reply = Helper_TCPHandler.TCP_SendCommand("get device version app");

                Assert.Equal("get device version app", await device);
                // The returned reply keeps its trailing \r\n, so the handler hands back the
                // received text unchanged.
                Assert.Equal("reply device version app [5,15,2]\r\n", reply);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public async Task ReadReturnsEveryWaitingByteNotOnlyTheLastChunk()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // Two 10000-byte runs of different letters: losing any earlier part of the data
                // would drop 'a's and fail the comparison.
                string listing = new string('a', 10000) + new string('b', 10000);
                Task<TcpClient> device = Task.Run(() =>
                {
                    TcpClient client = listener.AcceptTcpClient();
                    byte[] data = Encoding.ASCII.GetBytes(listing);
                    client.GetStream().Write(data, 0, data.Length);
                    // The client is returned undisposed so the connection stays open until
                    // TCP_Read has run. The using around the await disposes it.
                    return client;
                });
                PointAt((IPEndPoint)listener.LocalEndpoint);

                Assert.True(Helper_TCPHandler.TCP_Open());
                using (TcpClient client = await device)
                {
                    Socket socket = (Socket)typeof(Helper_TCPHandler).GetField("gTCPSocket", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    // Polls every 10 ms, up to 200 times (about 2 s), until all 20000 bytes are
                    // buffered, so TCP_Read finds the whole listing waiting. If time runs out, the
                    // assertion fails instead of the test hanging.
                    for (int wait = 0; wait < 200 && socket.Available < listing.Length; wait++)
                    {
                        await Task.Delay(10);
                    }

                    Assert.Equal(listing, Helper_TCPHandler.TCP_Read());
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void RefusedConnectionFailsToOpenAndCommandsReportNoSocket()
        {
            // Binding port 0 and stopping again yields a port that was free a moment ago and now
            // has no listener, so the connect is refused.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            IPEndPoint closed = (IPEndPoint)listener.LocalEndpoint;
            listener.Stop();
            PointAt(closed);

            Assert.False(Helper_TCPHandler.TCP_Open());
            // After the failed open, commands return this error text instead of throwing.
            Assert.Equal("UIERROR: Socket is not connected", Helper_TCPHandler.TCP_SendCommand("ver"));
        }
    }
}
