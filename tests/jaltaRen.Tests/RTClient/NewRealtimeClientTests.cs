using System;
using System.IO;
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
    /// The realtime client a supervisor opens through RealtimeFactory: it logs in to the realtime server,
    /// a monitor for a data type goes through that type's state provider, and the server's stat rows come
    /// back as the client's state events. Monitors are counted per device: only the last remove reaches
    /// the server. The server side is played here on 127.0.0.1 with the stream's own serializers.
    /// </summary>
    public class NewRealtimeClientTests
    {
        [Fact]
        public void A_queue_now_row_reaches_the_subscriber_and_the_last_remove_ends_the_server_monitor()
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
                    Send(stream, new SrvrConnectionAckMsg(1, true));
                    var login = (ClientLoginMsg)Next(stream, ClientMsgType.Login);
                    Assert.Equal("supervisor", login.UserName);
                    Send(stream, new SrvrAckMsg(2, login.SeqNumber, RealtimeRCType.RTServer, (int)RTServerReturnCode.Success));
                    Assert.True(SpinWait.SpinUntil(() => client.Client.IsLoggedIn, 20000));

                    Guid queue = Guid.NewGuid(), other = Guid.NewGuid();
                    var received = new ManualResetEventSlim();
                    QueueNowData row = null;
                    client.QueueNow += (s, e) => { row = e.Stats; received.Set(); };

                    client.AddMonitor(eDATA_TYPE.QNOW_RTCLIENT_MONITOR, queue);
                    var add = (MonitorMsg)Next(stream, ClientMsgType.Monitor);
                    Assert.Equal(MonitorType.AddQueueNow, add.MonitorType);
                    Assert.Equal(queue, add.DevicePkey);

                    Send(stream, new SrvrStatMsg(3, SrvrMsgType.QNowStats, new QueueNowData(queue) { CW = 4, AvailableAgents = 2 }));
                    Assert.True(received.Wait(60000));
                    Assert.Equal(queue, row.PKey);
                    Assert.Equal(4, row.CW);
                    Assert.Equal(2, row.AvailableAgents);

                    // A second subscriber only refreshes; its remove leaves the server monitor in place.
                    client.AddMonitor(eDATA_TYPE.QNOW_RTCLIENT_MONITOR, queue);
                    client.RemoveMonitor(eDATA_TYPE.QNOW_RTCLIENT_MONITOR, queue);
                    client.AddMonitor(eDATA_TYPE.QNOW_RTCLIENT_MONITOR, other);
                    client.RemoveMonitor(eDATA_TYPE.QNOW_RTCLIENT_MONITOR, queue);
                    var sent = new[] { (MonitorMsg)Next(stream, ClientMsgType.Monitor), (MonitorMsg)Next(stream, ClientMsgType.Monitor), (MonitorMsg)Next(stream, ClientMsgType.Monitor) };
                    Assert.Equal(new[] { MonitorType.AddQueueNow, MonitorType.AddQueueNow, MonitorType.RemoveQueueNow }, Array.ConvertAll(sent, m => m.MonitorType));
                    Assert.Equal(new[] { queue, other, queue }, Array.ConvertAll(sent, m => m.DevicePkey));
                }
            }
            finally
            {
                client.Close();
                listener.Stop();
            }
        }

        internal static void Send(NetworkStream stream, SrvrMsg msg)
        {
            byte[] payload = ServerMessageSerializer.Serialize(msg);
            byte[] header = MsgHeaderSerializer.Serialize(new MsgHeader(payload.Length));
            stream.Write(header, 0, header.Length);
            stream.Write(payload, 0, payload.Length);
        }

        /// <summary>The next client message of the type, past the watchdogs and other traffic.</summary>
        internal static ClientMsg Next(NetworkStream stream, ClientMsgType type)
        {
            while (true)
            {
                MsgHeader header = MsgHeaderSerializer.Deserialize(Read(stream, MsgHeader.SIZE), 0);
                ClientMsg msg = ClientMessageSerializer.Deserialize(Read(stream, header.MsgLength), 0, header.MsgLength);
                if (msg != null && msg.MsgType == type)
                    return msg;
            }
        }

        private static byte[] Read(NetworkStream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                    throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }
    }
}
