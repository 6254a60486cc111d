using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using jaltaRen.Realtime;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using Xunit;

namespace jaltaRen.Tests.RTClient
{
    /// <summary>
    /// The extension state provider (343) relays the monitor client's extension states through the
    /// realtime client until it is disposed. The server is played on 127.0.0.1 as in
    /// NewRealtimeClientTests.
    /// </summary>
    public class NExtensionStateProviderTests
    {
        [Fact]
        public void A_disposed_provider_relays_no_more_extension_states()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            IRealtimeClient client = RealtimeFactory.GetRealtimeClient();
            try
            {
                client.UserName = "supervisor";
                client.Open(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                Assert.True(SpinWait.SpinUntil(listener.Pending, 20000));
                using (TcpClient socket = listener.AcceptTcpClient())
                {
                    NetworkStream stream = socket.GetStream();
                    stream.ReadTimeout = 60000;
                    NewRealtimeClientTests.Send(stream, new SrvrConnectionAckMsg(1, true));
                    var login = (ClientLoginMsg)NewRealtimeClientTests.Next(stream, ClientMsgType.Login);
                    NewRealtimeClientTests.Send(stream, new SrvrAckMsg(2, login.SeqNumber, RealtimeRCType.RTServer, (int)RTServerReturnCode.Success));
                    Assert.True(SpinWait.SpinUntil(() => client.Client.IsLoggedIn, 20000));

                    int extensionStates = 0;
                    var queueNow = new ManualResetEventSlim();
                    client.ExtensionStateChanged += (s, e) => Interlocked.Increment(ref extensionStates);
                    client.QueueNow += (s, e) => queueNow.Set();

                    new NExtensionStateProvider((NewRealtimeClient)client).Dispose();
                    using (new NQueueNowStateProvider((NewRealtimeClient)client))
                    {
                        // The queue row goes out after the extension state, so once it has arrived
                        // the extension state has been handled.
                        NewRealtimeClientTests.Send(stream, new SrvrStatMsg(3, SrvrMsgType.ExtnStats, new ExtensionStateData(Guid.NewGuid())));
                        NewRealtimeClientTests.Send(stream, new SrvrStatMsg(4, SrvrMsgType.QNowStats, new QueueNowData(Guid.NewGuid())));
                        Assert.True(queueNow.Wait(60000));
                    }
                    Assert.Equal(0, extensionStates);
                }
            }
            finally
            {
                client.Close();
                listener.Stop();
            }
        }
    }
}
