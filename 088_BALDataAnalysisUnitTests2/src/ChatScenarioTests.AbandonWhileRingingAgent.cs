/*
 * Checks the stored statistics for a chat that is abandoned while it rings an agent. The test
 * first sets up one agent (8006), queue "304" and one agent group, then loads the stats manager.
 * It then checks the interaction, customer, queue and device facts. For each fact it flattens it
 * to a dictionary, checks the property count and passes the expected values to both AssertMock and
 * AssertFacts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Reflection;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void AbandonWhileRingingAgent()
        {
            // The same new key goes to AddAgentGroup and to AddAgentGroupToQueue, which puts group
            // "1" on the queue.
            Guid agentGroupKey = System.Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 8006, true, true, "1");
            System.Guid queueKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "OneChat", "304");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupKey, "1", "1");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupKey, queueKey, 1);
            // Load runs only after all four configuration calls.
            statsMgr.Load();

            // The test method's name picks this scenario's data under TestFolder and begins every
            // assertion message.
            string testName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(TestFolder, testName);

            //--------------------Interaction Facts-----------------------
            string msg = testName;
            dynamic expInt = new ExpandoObject();
            Dictionary<string, string> flatStats;

            var ifact = stats.InteractionFacts;
            flatStats = ifact.ToDictionary(true);
            // The fixed count makes the test fail whenever a property is added to or removed from
            // the fact, even if every checked value still matches.
            Assert.IsTrue(flatStats.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", msg, flatStats.Count));

            // The ID is copied from the fact itself, so this field can only match; the generated
            // key is not checked against a fixed value.
            expInt.InteractionID = ifact.InteractionID;
            expInt.StartTime = "20240613 123108";
            expInt.EndTime = "20240613 123127";
            // DNIS matches queue "304" from the setup.
            expInt.DNIS = "304";
            expInt.ANI = "bsb@kl.c";
            expInt.CallerID = "hino";

            AssertMock(flatStats, expInt, string.Format("{0} InteractionFacts", msg));
            AssertFacts(flatStats, expInt, "InteractionFacts", string.Format("{0} InteractionFacts", msg));


            //--------------------Customer Facts-----------------------

            var cfact = stats.CustomerFacts;
            flatStats = cfact.ToDictionary();
            Assert.IsTrue(flatStats.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", msg, flatStats.Count));

            dynamic expCust = new ExpandoObject();
            expCust.InteractionKey = cfact.InteractionKey;
            expCust.CallerNumber = "bsb@kl.c";
            expCust.OfferedTimeStamp = "20240613 123108";
            expCust.CompletedTimeStamp = "20240613 123127";
            expCust.DateKey = "20240613";
            // TimeKey is the time part of OfferedTimeStamp (123108).
            expCust.TimeKey = "123108";

            AssertMock(flatStats, expCust, string.Format("{0} CustomerFact", msg));
            AssertFacts(flatStats, expCust, "CustomerFacts", string.Format("{0} CustomerFact", msg));

            //--------------------Queue Facts-----------------------

            var qGroup = stats.QueueFacts;
            // Queue facts are grouped by queue ID and then keyed again inside each group. These
            // three checks require exactly one queue and one fact, so the nested loops below run
            // once.
            Assert.AreEqual(qGroup.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", msg, qGroup.Count));
            Assert.IsTrue(qGroup.ContainsKey("304"), string.Format("{0} AllQueueFacts Expected key 304 not found.", msg));
            Assert.AreEqual(qGroup["304"].Values.Count, 1, string.Format("{0} AllQueueFacts[304].Values.Count Expected 1 was {1}", msg, qGroup["304"].Values.Count));
            foreach (var qf in qGroup)
            {
                foreach (var q in qf.Value)
                {
                    dynamic expQueue = new ExpandoObject();
                    var qFact = q.Value;
                    flatStats = qFact.ToDictionary();
                    Assert.IsTrue(flatStats.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", msg, flatStats.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", msg));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", msg));

                    // The queue fact must carry the interaction's ID, which links it to the
                    // interaction fact checked above.
                    expQueue.InteractionKey = ifact.InteractionID;
                    expQueue.QueueInteractionKey = qFact.QueueInteractionKey;
                    expQueue.NodeID = "1";
                    expQueue.QueueID = "304";
                    expQueue.AbandonCount = "1";
                    // The abandon time is the start-to-end gap: 123127 minus 123108 is 19 seconds.
                    expQueue.TimeToAbandon = "19";
                    expQueue.AgentGroup1 = "1";
                    expQueue.OfferedToAgentGroup1TimeStamp = "20240613 123109";
                    expQueue.DateKey = "20240613";
                    // TimeKey follows the interaction start (123108), not the offer to the agent
                    // group (123109).
                    expQueue.TimeKey = "123108";
                    AssertMock(flatStats, expQueue, msg);
                    AssertFacts(flatStats, expQueue, "QueueFacts", string.Format("{0} {1}", msg, qFact.QueueID));
                }
            }

            //--------------------Device Facts-----------------------

            foreach (var dFact in stats.MergedDeviceFacts)
            {
                // flatStats still holds the last queue-fact dictionary here, so Clear is called on
                // a non-null reference.
                flatStats.Clear();
                flatStats = null;
                flatStats = dFact.ToDictionary();
                Assert.IsTrue(flatStats.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, flatStats.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", msg));
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", msg));
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", msg));

                dynamic expDev = new ExpandoObject();
                // The three keys come from the fact itself, so they are checked only for being
                // non-empty, above.
                expDev.DeviceInteractionKey = dFact.DeviceInteractionKey;
                expDev.QueueInteractionKey = dFact.QueueInteractionKey;
                expDev.InteractionKey = dFact.InteractionKey;
                expDev.NodeID = "1";
                // DeviceID is the agent number from the setup.
                expDev.DeviceID = "8006";
                expDev.AbandonCount = "1";
                // The device counts from the offer to the group at 123109 up to 123127, giving 18
                // seconds, one less than the queue's TimeToAbandon.
                expDev.AbandonDuration = "18";
                expDev.CompleteTimeStamp = "20240613 123127";
                expDev.DateKey = "20240613";
                // The device TimeKey is 123109, the offer time, while the queue and customer facts
                // use 123108.
                expDev.TimeKey = "123109";

                AssertMock(flatStats, expDev, string.Format("{0} {1}", msg, dFact.DeviceID));
                AssertFacts(flatStats, expDev, "DeviceFacts", string.Format("{0} {1}", msg, dFact.DeviceID));
            }
        }
    }
}
