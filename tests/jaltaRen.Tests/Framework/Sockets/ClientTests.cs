using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace jaltaRen.Tests.Framework.Sockets
{
    using jaltaRen.Net.Sockets;

    /// <summary>
    /// The collector and the real-time client connect through Client.Connect() and skip the
    /// ConnectionRefused errors it reports while the server is down.
    /// </summary>
    public class ClientTests
    {
        [Fact]
        public void A_refused_connect_is_reported_with_its_error_code()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var client = new Client("127.0.0.1", port);
            var reported = new ManualResetEvent(false);
            int code = 0;
            client.Error += (sender, args) => { code = (int)args.ErrorCode; reported.Set(); };

            client.Connect();

            Assert.True(reported.WaitOne(10000));
            Assert.Equal((int)SocketError.ConnectionRefused, code);
            Assert.False(client.IsConnectPending);
        }
    }
}
