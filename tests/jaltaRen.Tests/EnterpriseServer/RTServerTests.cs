using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.RTStream;
using Xunit;

namespace jaltaRen.Tests.EnterpriseServer
{
    /// <summary>
    /// 073's realtime server as the enterprise server loads and starts it: it listens on its port,
    /// counts each realtime client that connects and drops it when the client goes, raising
    /// ClientCountChanged (the enterprise server's client count) on each change.
    /// </summary>
    public class RTServerTests
    {
        [Fact]
        public void A_realtime_client_is_counted_while_it_is_connected()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var server = new jaltaRen.RTServer.RTServer(null, null);
            var counts = new List<int>();
            server.ClientCountChanged += (s, e) => { lock (counts) counts.Add(e.ClientCount); };
            server.Load("127.0.0.1", port, 10, null, 0);
            server.Start();
            try
            {
                Assert.True(SpinWait.SpinUntil(() => server.IsListening, 20000));
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    Assert.True(SpinWait.SpinUntil(() => { lock (counts) return counts.Count == 1; }, 20000));
                    Assert.Equal(1, server.ClientCount);
                }
                Assert.True(SpinWait.SpinUntil(() => { lock (counts) return counts.Count == 2; }, 20000));
                Assert.Equal(0, server.ClientCount);
                lock (counts) Assert.Equal(new[] { 1, 0 }, counts);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void A_longest_wait_monitor_gets_its_first_message()
        {
            var agent = new Device(jaltaRen.BAL.DeviceTypes.Agent, Guid.NewGuid(), null, "1001", "Agent 1001", null);
            var monitor = new jaltaRen.RTServer.SrvrMonitor(agent, new IntervalData(DateTime.Now, agent), SrvrMsgType.LongestWaitStateStats);

            SrvrMsg message = new jaltaRen.RTServer.ServerMessagePool().GetMonitorMessage(monitor);

            Assert.Equal(SrvrMsgType.LongestWaitStateStats, message.MsgType);
        }
    }
}
