using System;
using jaltaRen.Framework.Oranda.Communications.RealTime;
using jaltaRen.Realtime;
using Xunit;

namespace jaltaRen.Tests.Communicator
{
    /// <summary>
    /// The real-time events read back the text that their own Serialize writes: the event type in field 0, then
    /// the event's fields from field 1 on.
    /// </summary>
    public class RealTimeEventRoundTripTests
    {
        [Fact]
        public void Queue_and_agent_shift_events_read_back_what_they_write()
        {
            Guid queue = Guid.NewGuid();
            var now = new RTQueueNowEventArgs(queue, "1001", "Sales", 2, 3, 4, 5, 1, 0, 0, 0, 6, 7, "Open", "MS1");
            var nowRead = new RTQueueNowEventArgs();
            nowRead.Deserialize(now.Serialize());
            Assert.Equal(queue, nowRead.QueueId);
            Assert.Equal("1001", nowRead.ReportingId);
            Assert.Equal("MS1", nowRead.MediaServerName);

            var total = new RTQueueTotalEventArgs(queue, 8, 1, 1, 0,
                TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, 99, 99, TimeSpan.Zero, 0, 0,
                10, TimeSpan.Zero, 0, 0, 8, 0, 0, 0,
                4, 3, 0, 0, 0, 0, 0, 90);
            var totalRead = new RTQueueTotalEventArgs();
            totalRead.Deserialize(total.Serialize());
            Assert.Equal(queue, totalRead.QueueId);
            Assert.Equal(10, totalRead.Offered);
            Assert.Equal(75, totalRead.Last15MinutesServiceLevelPercentage);

            Guid agent = Guid.NewGuid();
            var shift = new RTAgentShiftEventArgs(agent, new AgentShiftData(agent) { LoginTime = new DateTime(2024, 3, 5, 8, 0, 0), ACDCount = 4 });
            var shiftRead = new RTAgentShiftEventArgs();
            shiftRead.Deserialize(shift.Serialize());
            Assert.Equal(agent, shiftRead.AgentId);
            Assert.Equal(new DateTime(2024, 3, 5, 8, 0, 0), shiftRead.LoggedOn);
            Assert.Equal(4, shiftRead.ACDCount);
        }

        [Fact]
        public void A_subscription_change_reads_back_its_state()
        {
            var read = new RTSubscriptionChangedEventArgs();
            read.Deserialize(new RTSubscriptionChangedEventArgs(SubscriptionState.Reload).Serialize());
            Assert.Equal(SubscriptionState.Reload, read.State);
        }
    }
}
