using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Interfaces;
using Xunit;

namespace jaltaRen.Tests.Collector
{
    /// <summary>
    /// A collector's connection status, snapshot and feature state messages read back as the
    /// messages they were written as.
    /// </summary>
    public class CollectorClientMsgSerializerTests
    {
        [Fact]
        public void StatusAndQueryMessagesReadBack()
        {
            string status = CollectorClientMsg.CreateCollectorConnectionStatusMessage(2, StreamTypes.ACD, CollectorConnectionStatusMsg.CollectorConnectionStatus.Connected);
            Assert.Equal(StreamTypes.ACD, Assert.IsType<CollectorConnectionStatusMsg>(CollectorClientMsgSerializer.Deserialize(status)).StreamType);
            Assert.Equal(77, Assert.IsType<CollectorDeviceSnapShotMsg>(CollectorClientMsgSerializer.Deserialize(CollectorClientMsg.CreateCollectorDeviceSnapShotMessage(2, 77, 5, 1, "snap"))).ClientHandle);
            Assert.Equal(78, Assert.IsType<CollectorDeviceFeatureStateMsg>(CollectorClientMsgSerializer.Deserialize(CollectorClientMsg.CreateCollectorDeviceFeatureStateMessage(2, 78, 5, 1, "state"))).ClientHandle);
        }
    }
}
