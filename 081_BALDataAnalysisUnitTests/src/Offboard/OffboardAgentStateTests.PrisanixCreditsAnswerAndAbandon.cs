/*
 * Sets up a node, three agents and a queue, loads the device manager, replays an injected call
 * sequence plus one more conversation event, then checks the queue's statistics for a single
 * interval.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardAgentStateTests : jaltaRen.UnitTests.Common.OffboardTesterBase
    {
        [Test]
        public void PrisanixCreditsAnswerAndAbandon()
        {
            // Node 2 here matches the node argument passed to InjectConversationEvent below.
            UseNodeAs(2, "10.47.26.79", "", 0, 0);
            SetCurrentAgentAs(ref fsAgent1, "842", "842@10.60.10.10", "Alex", "Morgan");
            SetCurrentAgentAs(ref fsAgent2, "915", "915@10.60.10.10", "Agent", "Agent 2");
            SetCurrentAgentAs(ref fsAgent3, "814", "814@10.60.10.10", "Agent", "Agent 3");
            SetCurrentQueueAs(ref fsQueue1, "800", "800", true);
            ((DeviceMgr)mStats).Load();
            InjectPrisanixCreditsAnswerAndAbandon();
            base.InjectConversationEvent("{\"T\":\"2017-09-05T10:56:50\",\"ET\":37,\"SS\":3}", 2);
            DateTime period = new DateTime(2017, 9, 5, 1, 45, 0);
            // The result comes from an "as" cast, so if it is null the first assertion throws
            // NullReferenceException rather than failing cleanly.
            QueueByPeriodData qpd = ((Queue)fsQueue1).IntervalData.GetCreateInterval(period, false) as QueueByPeriodData;
            Assert.IsTrue(qpd.AbandonCount == 1);
            Assert.IsTrue(qpd.ACDCount == 1);
            Assert.IsTrue(qpd.AnsACDByAgentCount == 1);
            // TotalTalk is expected to equal this answered duration, since only one call was
            // answered.
            Assert.IsTrue(qpd.AnsACDByAgentDuration == 12);
            Assert.IsTrue(qpd.RequeueCount == 2);
            Assert.IsTrue(qpd.TotalTalk == 12);
            Assert.IsTrue(qpd.TotalTTAbd == 36);
            Assert.IsTrue(qpd.TotalTTAns == 34);
            Assert.IsTrue(qpd.WkTimerByAgentCount == 1);
            Assert.IsTrue(qpd.WkTimerByAgentDuration == 11);
        }
    }
}
