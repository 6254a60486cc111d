/*
 * Sets up a chat contact center with one agent (1401), one queue (4001) on media server "1" and
 * one agent group (101) attached to that queue, then reloads the stats manager. It reads the
 * recorded stats for this test by its method name. It then checks the interaction, customer,
 * queue, device and merged device facts in that order. Each family's property count is asserted
 * first, so adding or removing a fact property fails the test. After that, an ExpandoObject of
 * expected values is built and handed to AssertMock and AssertFacts. The iFacts dictionary is
 * reused for each family in turn.
 */
using System;
using System.Dynamic;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {

        [Test]

        public void CC_AgentPickFromQueue()
        {

            // The same id is passed when the group is created and when it is attached to the
            // queue, which is what links agent group 101 to queue 4001.
            Guid agentGroupId = Guid.NewGuid();


            yf.AddAgent(Global.YoursiteDS, 1401, true, true, "1");
            var queue1Id = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "TestChatQ", "4001");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupId, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupId, queue1Id, 1);
            // Load runs after every yf addition so the agent and queue lookups below can find the
            // new entries.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0011401"];
            mQueue1 = statsMgr.Queues["0014001"];


            // The method name, "CC_AgentPickFromQueue", both locates the stats under TestFolder
            // and labels every failure message.
            var testName = MethodBase.GetCurrentMethod().Name;

            var stats = GetStats(TestFolder, testName);

            var scenario = $"CallScenarioCrediting.{testName}";

            dynamic expando = new ExpandoObject();

            var iFacts = stats.InteractionFacts.ToDictionary(true);
            Assert.IsTrue(iFacts.Count == 6, $"[{scenario}] Interaction Fact property count has changed [{iFacts.Count}]");
            // The id is copied from the stats themselves, so it matches by construction and the
            // check rests on the fixed fields.
            expando.InteractionID = stats.InteractionFacts.InteractionID;
            // Timestamps are "yyyyMMdd HHmmss" strings: the chat runs from 15:30:10 to 15:31:01,
            // 51 seconds.
            expando.StartTime = "20200324 153010";
            expando.EndTime = "20200324 153101";
            expando.DNIS = "4001";
            expando.ANI = "";
            expando.CallerID = "";

            AssertMock(iFacts, expando, $"{scenario} InteractionFacts");


            // Unlike AssertMock, AssertFacts also takes a fact-family name, here
            // "InteractionFacts".
            AssertFacts(iFacts, expando, "InteractionFacts", $"{scenario} InteractionFacts");




            var cFacts = stats.CustomerFacts.ToDictionary();
            Assert.IsTrue(cFacts.Count == 13, $"[{scenario}] Customer Fact property count has changed [{cFacts.Count}]");
            expando = new ExpandoObject();
            expando.InteractionKey = stats.CustomerFacts.InteractionKey;
            expando.CallerNumber = "";
            expando.IsInternal = false;
            expando.HoldCount = 0;
            expando.HoldDuration = 0;
            // Offered at 153010 and answered at 153041 gives the 31 seconds expected as
            // TimeToAnswer in the queue facts.
            expando.OfferedTimeStamp = "20200324 153010";
            expando.AnsweredTimeStamp = "20200324 153041";
            expando.CompletedTimeStamp = "20200324 153101";
            // DateKey and TimeKey repeat the offered timestamp as integers.
            expando.DateKey = 20200324;
            expando.TimeKey = 153010;
            AssertMock(cFacts, expando, $"{scenario} CustomerFact");
            AssertFacts(cFacts, expando, "CustomerFacts", $"{scenario} CustomerFact");



            var qFacts = stats.QueueFacts;
            // Exactly one queue, keyed by DN "4001", with exactly one instance, so the loops below
            // visit a single queue fact.
            Assert.AreEqual(qFacts.Count, 1, $"{scenario} AllQueueFacts.Count Expected 1 Was {qFacts.Count}");
            Assert.IsTrue(qFacts.ContainsKey("4001"), $"{scenario} AllQueueFacts Expected key 4001 not found.");
            Assert.AreEqual(qFacts["4001"].Values.Count, 1, $"{scenario} AllQueueFacts[4001].Values.Count Expected 1 was {qFacts["4001"].Values.Count}");
            foreach (var queueItem in qFacts)
            {
                foreach (var qInstance in queueItem.Value)
                {
                    var qFact = qInstance.Value;
                    // iFacts now holds the queue fact's properties, replacing the interaction
                    // facts.
                    iFacts = qFact.ToDictionary();

                    Assert.IsTrue(iFacts.Count == 36, $"{scenario} QueueFacts property count has changed to {iFacts.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{scenario} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{scenario} qFact.InteractionKey != Guid.Empty");
                    expando = new ExpandoObject();
                    // The queue fact's InteractionKey must equal the interaction's InteractionID,
                    // tying the queue leg to the interaction.
                    expando.InteractionKey = stats.InteractionFacts.InteractionID;
                    expando.QueueInteractionKey = qFact.QueueInteractionKey;
                    expando.QueueID = qFact.QueueID;
                    expando.NodeID = qFact.NodeID;
                    expando.DateKey = 20200324;
                    expando.QueueID = "4001";
                    expando.AnswerCount = 1;
                    // 153041 answered minus 153010 offered is 31 seconds.
                    expando.TimeToAnswer = 31;
                    expando.TimeKey = 153010;
                    // The chat reaches agent group 101 at 153038, 28 seconds after it was offered
                    // to the queue.
                    expando.OfferedToAgentGroup1TimeStamp = "20200324 153038";
                    expando.AgentGroup1 = "101";
                    expando.AnsweringAgentGroup = "101";

                    AssertMock(iFacts, expando, scenario);

                    AssertFacts(iFacts, expando, "QueueFacts", $"{scenario} {qFact.QueueID}");

                }
            }


            var dFacts = stats.DeviceFacts;
            // Exactly one device, 1401, with one instance is expected.
            Assert.AreEqual(dFacts.Count, 1, $"{scenario} AllDevicesFacts.Count Expected 1 was {dFacts.Count} ");
            Assert.IsTrue(dFacts.ContainsKey("1401"), $"{scenario} AllDevicesFacts.ContainsKey(1401) does not exists ");
            Assert.AreEqual(dFacts["1401"].Values.Count, 1, $"{scenario} AllDevicesFacts[1401].Values.Count expected 1 was {dFacts["1401"].Values.Count}");

            foreach (var item in dFacts)
            {
                foreach (var instance in item.Value)
                {
                    var dFact = instance.Value;
                    // The previous dictionary is cleared before iFacts is pointed at the device
                    // fact's properties.
                    iFacts.Clear();
                    iFacts = null;
                    iFacts = dFact.ToDictionary();


                    Assert.IsTrue(iFacts.Count == 67, $"[{scenario}] Device Fact property count has changed [{iFacts.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{scenario} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{scenario} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{scenario} dFact.QueueInteractionKey != Guid.Empty");
                    expando = new ExpandoObject();
                    expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expando.QueueInteractionKey = dFact.QueueInteractionKey;
                    expando.InteractionKey = dFact.InteractionKey;
                    expando.NodeID = "1";
                    expando.GlobalCallID = "20104eff-0552-4669-81ce-b6f413dc1a88";
                    expando.DateKey = 20200324;
                    expando.DeviceID = "1401";
                    // Picked is 1 because the agent took the chat from the queue.
                    expando.ACDCount = 1;
                    expando.Picked = 1;
                    // Ringing from 153038 for 3 seconds gives the 153041 answer time, and 20
                    // seconds of handling ends at 153101, the completion time.
                    expando.ACDRingingTime = 3;
                    expando.ACDDuration = 20;

                    // The device's TimeKey is when the chat reached the agent group, 153038, not
                    // the interaction start of 153010.
                    expando.TimeKey = 153038;
                    expando.CompleteTimeStamp = "20200324 153101";

                    // The agent's other party is the queue DN, 4001.
                    expando.OtherPartyDN = "4001";
                    AssertMock(iFacts, expando, $"{scenario} {dFact.DeviceID}");
                    // A null family name is passed for device facts, where the merged facts below
                    // pass "DeviceFacts".
                    AssertFacts(iFacts, expando, null, $"{scenario} {dFact.DeviceID}");
                }
            }

            // Merged device facts are held to the same timing and counts as the device facts,
            // without the GlobalCallID and OtherPartyDN checks.
            foreach (var dFact in stats.MergedDeviceFacts)
            {


                // iFacts still holds the last device fact's dictionary here, so clearing it needs
                // the device loop to have run at least once.
                iFacts.Clear();
                iFacts = null;
                iFacts = dFact.ToDictionary();


                Assert.IsTrue(iFacts.Count == 67, $"[{scenario}] Device Fact property count has changed [{iFacts.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{scenario} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{scenario} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{scenario} dFact.QueueInteractionKey != Guid.Empty");
                expando = new ExpandoObject();

                expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
                expando.QueueInteractionKey = dFact.QueueInteractionKey;
                expando.InteractionKey = dFact.InteractionKey;
                expando.NodeID = "1";

                expando.DateKey = 20200324;
                expando.DeviceID = "1401";
                expando.ACDCount = 1;
                expando.Picked = 1;
                expando.ACDRingingTime = 3;
                expando.ACDDuration = 20;

                expando.TimeKey = 153038;
                expando.CompleteTimeStamp = "20200324 153101";
                AssertMock(iFacts, expando, $"{scenario} {dFact.DeviceID}");
                AssertFacts(iFacts, expando, "DeviceFacts", $"{scenario} {dFact.DeviceID}");
            }
        }
    }
}
