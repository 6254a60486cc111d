using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace jaltaRen.Tests.Framework.Sockets
{
    using jaltaRen.Net.Sockets;

    /// <summary>
    /// In its thread-based send mode the real-time server hands each client's queued sends to a
    /// worker when that client's send event is set; the manager waits on all the events at once.
    /// </summary>
    public class WorkerBasedClientManagerTests
    {
        [Fact]
        public void The_send_of_the_seventieth_client_still_runs()
        {
            var manager = new WorkerBasedClientManager("127.0.0.1:5024");
            var sent = new ManualResetEvent(false);
            var events = new List<AutoResetEvent>();
            for (int i = 0; i < 70; i++)
            {
                events.Add(new AutoResetEvent(false));
                manager.RegisterClientHandler(events[i], i == 69 ? (WaitCallback)(state => sent.Set()) : state => { });
            }

            manager.Start();
            try
            {
                events[69].Set();

                Assert.True(sent.WaitOne(10000));
            }
            finally
            {
                foreach (var e in events)
                {
                    manager.UnregisterClientHandler(e);
                }
                manager.Stop();
            }
        }
    }
}
