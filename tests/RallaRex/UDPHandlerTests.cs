/*
 * Checks that Helper_UDPHandler.UDP_ReadLine returns a whole datagram line. A loopback UdpClient
 * plays the device, and its endpoint goes into the handler's private static fields. The private
 * UDP_Open is then called by reflection, and the device sends to the local endpoint the handler's
 * socket was given.
 */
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
    /// A reply line over the one shared UDP socket. UDP_Initialise needs the main window, so the
    /// test sets the endpoint it would store and then opens the socket as it does.
    /// </summary>
    public class UDPHandlerTests
    {
        [Fact]
        public async Task ReadLineReturnsTheWholeLineOfADatagram()
        {
            using (UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                IPEndPoint endPoint = (IPEndPoint)device.Client.LocalEndPoint;
                typeof(Helper_UDPHandler).GetField("gIPAddress", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, endPoint.Address);
                typeof(Helper_UDPHandler).GetField("gRemoteEP", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, endPoint);
                // UDP_Open is not public, so it is reached by reflection, and Invoke returns its
                // bool result boxed.
                Assert.True((bool)typeof(Helper_UDPHandler).GetMethod("UDP_Open", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
                try
                {
                    Socket socket = (Socket)typeof(Helper_UDPHandler).GetField("gUDPSocket", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    byte[] reply = Encoding.ASCII.GetBytes("reply device version app [5,15,2]\r\n");
                    device.Send(reply, reply.Length, (IPEndPoint)socket.LocalEndPoint);
                    // Waits up to 200 × 10 ms for the datagram to arrive, since UDP_ReadLine is
                    // called only once.
                    for (int wait = 0; wait < 200 && socket.Available == 0; wait++)
                    {
                        await Task.Delay(10);
                    }

                    Assert.Equal("reply device version app [5,15,2]\r\n", Helper_UDPHandler.UDP_ReadLine());
                }
                finally
                {
                    // Closes the shared static socket whether or not the assertion passed.
                    Helper_UDPHandler.UDP_Disconnect();
                }
            }
        }
    }
}
