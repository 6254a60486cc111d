/*
 * Sets up one node, one agent and one queue, loads the statistics, replays a transfer scenario
 * followed by one conversation event, and then checks the counters recorded for a single interval.
 * The same interval time is read from both the agent's per-period data and the queue's interval
 * data. This lets the test confirm that the two views agree on the call.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardAgentStateTests: OffboardTesterBase
    {

        [Test]
        public void BurkenTransferIncompleteDontPeg()
        {
            // Set Call param and Offboard params
            UseNodeAs(2, @"10.47.26.79", @"", 0, 0);
            SetCurrentAgentAs(ref fsAgent1, "915", "915@10.60.10.10", "Alex", "Sample");
            SetCurrentQueueAs(ref fsQueue1, "800", "800", true);
            // Load runs only after the agent and queue are set and before any event is injected.
            mStats.Load();

            InjectBurkenTransferIncompleteDontPeg();

            // The trailing 2 matches the node number given to UseNodeAs.
            InjectConversationEvent("{\"T\":\"2017-09-05T06:19:48\",\"ET\":37,\"SS\":3}", 2);


            // AGENT TEST

            // counts
            DateTime agentTime = new DateTime(2017, 9, 4, 21, 00, 00);

            // Both the agent check and the queue check below read the interval keyed by agentTime.
            var agentData = fsAgent1.AgentByPeriod.GetCreateAgentInterval(agentTime);

            Assert.IsTrue(agentData.ACDCount == 1, string.Format("ACD Count expected 1 was [{0}]", agentData.ACDCount));
            // The 135 seconds and the answer time of 4 are the same values the queue asserts below
            // as TotalTalk and TotalTTAns.
            Assert.IsTrue(agentData.ACDDuration == 135, string.Format("ACD Duration expected 122 was [{0}]", agentData.ACDDuration));
            Assert.IsTrue(agentData.ACDTimeToAns == 4, string.Format("ACD TimeToAns expected 4 was [{0}]", agentData.ACDTimeToAns));
            Assert.IsTrue(agentData.InboundAccountCodesCount == 1, string.Format("Inbound Account Codes Count expected 1 was [{0}]", agentData.InboundAccountCodesCount));
            Assert.IsTrue(agentData.TransOutCount == 1, string.Format("TransOutCount expected 0 was [{0}]", agentData.TransOutCount));


            //////////////////////////////////////////////////////////////////////////////////////
            ///////////////////////////////// Queue TEST /////////////////////////////////////////
            //////////////////////////////////////////////////////////////////////////////////////

            //counts
            var data = (fsQueue1.IntervalData.GetCreateInterval(agentTime, false) as QueueByPeriodData);


            Assert.IsTrue(data.ACDCount == 1, string.Format("ACDCount expected 1 was [{0}]", data.ACDCount));
            Assert.IsTrue(data.Offered == 1, string.Format("Offered expected 1 was [{0}]", data.Offered));
            Assert.IsTrue(data.TotalTTAns == 4, string.Format("Offered expected 4 was [{0}]", data.TotalTTAns));
            Assert.IsTrue(data.TotalTalk == 135, string.Format("OfTotalTalkfered expected 122 was [{0}]", data.TotalTalk));
            Assert.IsTrue(data.HoldACDByAgentCount == 1, string.Format("HoldACDByAgentCount expected 1 was [{0}]", data.HoldACDByAgentCount));
            // The queue also records one hold, lasting 55 seconds, within this call.
            Assert.IsTrue(data.HoldACDByAgentDuration == 55, string.Format("HoldACDByAgentDuration expected 55 was [{0}]", data.HoldACDByAgentDuration));


        }

    }
}
