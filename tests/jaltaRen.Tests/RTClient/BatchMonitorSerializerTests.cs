using System;
using System.Collections.Generic;
using jaltaRen.RTStream;
using Xunit;

namespace jaltaRen.Tests.RTClient
{
    /// <summary>
    /// A batch of monitors goes to the realtime server as one message; the server reads each monitor
    /// of the batch back in order, whatever version each one carries.
    /// </summary>
    public class BatchMonitorSerializerTests
    {
        [Fact]
        public void A_monitor_without_a_version_keeps_the_next_monitor_of_the_batch_intact()
        {
            Guid queue = Guid.NewGuid(), agent = Guid.NewGuid();
            var batch = new BatchMonitorClientMsg(7, new List<MonitorMsg>
            {
                new MonitorMsg(-1, queue, MonitorType.AddQueueNow) { Version = 0 },
                new MonitorMsg(-1, agent, MonitorType.AddAgentState),
            });

            byte[] raw = ClientMessageSerializer.Serialize(batch);
            var read = (BatchMonitorClientMsg)ClientMessageSerializer.Deserialize(raw, 0, raw.Length);

            Assert.Equal(2, read.MonitorMsgs.Count);
            Assert.Equal(queue, read.MonitorMsgs[0].DevicePkey);
            Assert.Equal(0, read.MonitorMsgs[0].Version);
            Assert.Equal(agent, read.MonitorMsgs[1].DevicePkey);
            Assert.Equal(MonitorType.AddAgentState, read.MonitorMsgs[1].MonitorType);
            Assert.Equal(MonitorMsg.DefaultVersion, read.MonitorMsgs[1].Version);
        }
    }
}
