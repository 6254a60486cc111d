using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using jaltaRen.RTClient.Interop;
using jaltaRen.RTStream;
using Xunit;

namespace jaltaRen.Tests.RTClient
{
    /// <summary>
    /// A COM client logs in through the interop adapter and logs an agent in through its device
    /// control: the realtime server's login ack reaches the client as its login status, and the
    /// agent login goes out as a device control message for that agent and extension, without groups.
    /// The adapter raises its events on the thread that created it, so the test pumps that thread.
    /// </summary>
    public class InteropDeviceControlTests
    {
        [Fact]
        public void A_logged_in_adapter_sends_an_agent_login_to_all_groups()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            try
            {
                var com = new RTClientInteropAdapter();
                var statuses = new List<int>();
                com.OnLoginStatus += rc => statuses.Add(rc);
                IRTClientInteropAdapter adapter = com;
                adapter.Connect("http://127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
                using (TcpClient peer = server.AcceptTcpClient())
                {
                    NetworkStream stream = peer.GetStream();
                    Write(stream, new SrvrConnectionAckMsg(0, true));
                    Pump(() => adapter.IsConnected);
                    adapter.Login("agent1", "secret");

                    var login = Read<ClientLoginMsg>(stream);
                    Assert.Equal(ClientType.eAgentAdvisor, login.ClientType);
                    Write(stream, new SrvrAckMsg(1, login.SeqNumber, RealtimeRCType.RTServer, (int)RTServerReturnCode.Success));
                    Pump(() => statuses.Contains((int)RTServerReturnCode.Success));

                    Guid agent = Guid.NewGuid();
                    adapter.GetDeviceControlInterface(InterfaceMediaType.Voice).LoginAgentByPkey("2001", agent.ToString());
                    var sent = Read<DeviceCtrlMsg>(stream);
                    Assert.Equal(DeviceCtrlActionType.AgentLoginToAllGroups, sent.ActionType);
                    Assert.Equal(agent, sent.DevicePkey);
                    Assert.Equal("2001", sent.Extn);
                }
                adapter.Disconnect();
            }
            finally
            {
                server.Stop();
            }
        }

        /// <summary>
        /// After the server drops the connection, Disconnect clears the client so the adapter can
        /// connect again.
        /// </summary>
        [Fact]
        public void An_adapter_whose_connection_dropped_connects_again_after_Disconnect()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            try
            {
                IRTClientInteropAdapter adapter = new RTClientInteropAdapter();
                int port = ((IPEndPoint)server.LocalEndpoint).Port;
                adapter.Connect("http://127.0.0.1", port);
                using (server.AcceptTcpClient())
                {
                    Pump(() => adapter.IsConnected);
                }
                Pump(() => !adapter.IsConnected);
                adapter.Disconnect();
                adapter.Connect("http://127.0.0.1", port);
                using (server.AcceptTcpClient())
                {
                    Pump(() => adapter.IsConnected);
                }
                adapter.Disconnect();
            }
            finally
            {
                server.Stop();
            }
        }

        private static void Pump(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static T Read<T>(NetworkStream stream) where T : ClientMsg
        {
            while (true)
            {
                Pump(() => stream.DataAvailable);
                byte[] header = ReadExactly(stream, 6);
                int length = MsgHeaderSerializer.Deserialize(header, 0).MsgLength;
                ClientMsg msg = ClientMessageSerializer.Deserialize(ReadExactly(stream, length), 0, length);
                if (msg is T wanted) return wanted;
            }
        }

        private static void Write(NetworkStream stream, SrvrMsg msg)
        {
            byte[] payload = ServerMessageSerializer.Serialize(msg);
            byte[] header = MsgHeaderSerializer.Serialize(new MsgHeader(payload.Length));
            stream.Write(header, 0, header.Length);
            stream.Write(payload, 0, payload.Length);
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new InvalidOperationException("connection closed");
                read += n;
            }
            return buffer;
        }
    }
}
