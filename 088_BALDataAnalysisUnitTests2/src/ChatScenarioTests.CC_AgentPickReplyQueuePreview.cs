/*
 * Builds one agent (1401), one chat queue (4001) and agent group 101 linked to that queue, then
 * loads the recorded statistics for this test and checks five fact families in turn: interaction,
 * customer, queue, device and merged device facts. Each family is first checked for its
 * dictionary's property count, so any added or removed property fails the test. Expected values
 * are then put into an ExpandoObject and passed to both AssertMock and AssertFacts. In the
 * timeline being checked, the chat is offered at 15:39:44, answered by group 101 at 15:40:05 and
 * completed at 15:40:36.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void CC_AgentPickReplyQueuePreview()
        {
            var groupID = Guid.NewGuid();
            // The final "1" is the same key used for mMediaservers["1"] below, and it matches the
            // NodeID "1" expected on the device facts.
            yf.AddAgent(Global.YoursiteDS, 1401, true, true, "1");
            var queueGuid = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "SampleChatQ", "4001");
            yf.AddAgentGroup(Global.YoursiteDS, groupID, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, groupID, queueGuid, 1);


            // Load runs after every setup call so that the Agents and Queues lookups below can
            // find the agent and queue just added.
            statsMgr.Load();

            mAgt1 = statsMgr.Agents["0011401"];
            mQueue1 = statsMgr.Queues["0014001"];

            // The test's own method name selects the recorded data in GetStats, so renaming this
            // method changes which scenario is loaded.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            var stats = GetStats(TestFolder, methodName);

            string scnrName = $"CallScenarioCrediting.{methodName}";

            // A property count of 6 acts as a schema guard; if it changes, the mock below must be
            // revised as well.
            var iFacts = stats.InteractionFacts.ToDictionary(true);
            Assert.IsTrue(iFacts.Count == 6, $"[{scnrName}] Interaction Fact property count has changed [{iFacts.Count}]");

            dynamic iMock = new System.Dynamic.ExpandoObject();
            iMock.InteractionID = stats.InteractionFacts.InteractionID;
            iMock.StartTime = "20200324 153944";
            // EndTime is one second later than the customer CompletedTimeStamp (154036), and each
            // field is asserted separately.
            iMock.EndTime = "20200324 154037";
            iMock.DNIS = "4001";
            iMock.ANI = "";
            iMock.CallerID = "";
            // Each mock goes to both helpers. The third argument of AssertFacts names the fact
            // family, and it is null for the per-device check further down.
            AssertMock(iFacts, iMock, $"{scnrName} InteractionFacts");
            AssertFacts(iFacts, iMock, "InteractionFacts", $"{scnrName} InteractionFacts");

            var cFacts = stats.CustomerFacts.ToDictionary();
            Assert.IsTrue(cFacts.Count == 13, $"[{scnrName}] Customer Fact property count has changed [{cFacts.Count}]");

            dynamic cMock = new System.Dynamic.ExpandoObject();
            cMock.InteractionKey = stats.CustomerFacts.InteractionKey;
            cMock.CallerNumber = "";
            cMock.IsInternal = false;
            cMock.HoldCount = 0;
            cMock.HoldDuration = 0;
            cMock.OfferedTimeStamp = "20200324 153944";
            // 15:40:05 minus the 15:39:44 offer gives the 21 seconds expected as TimeToAnswer on
            // the queue fact.
            cMock.AnsweredTimeStamp = "20200324 154005";
            cMock.CompletedTimeStamp = "20200324 154036";
            // DateKey and TimeKey are the offered timestamp split into integers: 20200324 and
            // 153944.
            cMock.DateKey = 20200324;
            cMock.TimeKey = 153944;
            AssertMock(cFacts, cMock, $"{scnrName} CustomerFact");
            AssertFacts(cFacts, cMock, "CustomerFacts", $"{scnrName} CustomerFact");

            var queues = stats.QueueFacts;
            Assert.AreEqual(queues.Count, 1, $"{scnrName} AllQueueFacts.Count Expected 1 Was {queues.Count}");
            Assert.IsTrue(queues.ContainsKey("4001"), $"{scnrName} AllQueueFacts Expected key 4001 not found.");
            // Exactly one fact is expected under queue key 4001, so the loops below run once.
            Assert.AreEqual(queues["4001"].Values.Count, 1, $"{scnrName} AllQueueFacts[4001].Values.Count Expected 1 was {queues["4001"].Values.Count}");
            foreach (var rec in queues)
            {
                foreach (var qItem in rec.Value)
                {
                    var qFact = qItem.Value;

                    // cFacts is reused here to hold the queue fact's dictionary.
                    cFacts = qFact.ToDictionary();
                    Assert.IsTrue(cFacts.Count == 36, $"{scnrName} QueueFacts property count has changed to {cFacts.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{scnrName} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{scnrName} qFact.InteractionKey != Guid.Empty");

                    dynamic qMock = new System.Dynamic.ExpandoObject();
                    // This ties the queue fact to the interaction: its InteractionKey must equal
                    // the InteractionID from the interaction facts.
                    qMock.InteractionKey = stats.InteractionFacts.InteractionID;
                    // These keys are copied from the actual fact, so they are only checked by the
                    // non-empty asserts above. QueueID is overwritten below with "4001", so the
                    // queue ID itself is still asserted.
                    qMock.QueueInteractionKey = qFact.QueueInteractionKey;
                    qMock.QueueID = qFact.QueueID;
                    qMock.NodeID = qFact.NodeID;
                    qMock.DateKey = 20200324;
                    qMock.QueueID = "4001";
                    qMock.AnswerCount = 1;
                    qMock.TimeToAnswer = 21;
                    qMock.TimeKey = 153944;
                    // The offer to group 101 happens at the same second as the customer answer,
                    // 154005.
                    qMock.OfferedToAgentGroup1TimeStamp = "20200324 154005";
                    qMock.AgentGroup1 = "101";
                    qMock.AnsweringAgentGroup = "101";

                    AssertMock(cFacts, qMock, scnrName);
                    AssertFacts(cFacts, qMock, "QueueFacts", $"{scnrName} {qFact.QueueID}");
                }
            }

            var devices = stats.DeviceFacts;
            Assert.AreEqual(devices.Count, 1, $"{scnrName} AllDevicesFacts.Count Expected 1 was {devices.Count} ");
            Assert.IsTrue(devices.ContainsKey("1401"), $"{scnrName} AllDevicesFacts.ContainsKey(1401) does not exists ");
            Assert.AreEqual(devices["1401"].Values.Count, 1, $"{scnrName} AllDevicesFacts[1401].Values.Count expected 1 was {devices["1401"].Values.Count}");

            foreach (var rec in devices)
            {
                foreach (var dItem in rec.Value)
                {
                    var dFact = dItem.Value as DeviceFacts;

                    // The queue dictionary is cleared before the variable is pointed at the device
                    // fact's dictionary.
                    cFacts.Clear();
                    cFacts = null;
                    cFacts = dFact.ToDictionary();
                    Assert.IsTrue(cFacts.Count == 67, $"[{scnrName}] Device Fact property count has changed [{cFacts.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{scnrName} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{scnrName} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{scnrName} dFact.QueueInteractionKey != Guid.Empty");

                    dynamic dMock = new System.Dynamic.ExpandoObject();

                    dMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    dMock.InteractionKey = dFact.InteractionKey;
                    dMock.NodeID = "1";
                    // A fixed identifier taken from the recorded scenario data; the merged-fact
                    // check below does not assert it.
                    dMock.GlobalCallID = "e0be10e5-e220-455b-adde-551892b284b9";
                    dMock.DateKey = 20200324;
                    dMock.DeviceID = "1401";
                    dMock.ACDCount = 1;
                    dMock.Picked = 1;
                    // Zero ringing fits the device TimeKey, 154005, which equals the time the chat
                    // was offered to the group.
                    dMock.ACDRingingTime = 0;
                    // 15:40:36 completion minus 15:40:05 answer gives 31 seconds.
                    dMock.ACDDuration = 31;
                    // Device facts are keyed to the moment the agent took the chat, not the
                    // interaction start at 153944.
                    dMock.TimeKey = 154005;
                    dMock.CompleteTimeStamp = "20200324 154036";
                    dMock.OtherPartyDN = "4001";
                    AssertMock(cFacts, dMock, $"{scnrName} {dFact.DeviceID}");
                    AssertFacts(cFacts, dMock, null, $"{scnrName} {dFact.DeviceID}");
                }
            }

            // Merged device facts are checked against the same values as the per-device facts,
            // except GlobalCallID and OtherPartyDN. Here AssertFacts receives "DeviceFacts"
            // instead of null.
            foreach (var mergedFact in stats.MergedDeviceFacts)
            {
                // cFacts still holds the last device dictionary, so it is cleared before reuse.
                cFacts.Clear();
                cFacts = null;
                cFacts = mergedFact.ToDictionary();
                // Merged facts must keep the full 67-property device shape.
                Assert.IsTrue(cFacts.Count == 67, $"[{scnrName}] Device Fact property count has changed [{cFacts.Count}]");
                Assert.IsTrue(mergedFact.DeviceInteractionKey != Guid.Empty, $"{scnrName} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(mergedFact.InteractionKey != Guid.Empty, $"{scnrName} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(mergedFact.QueueInteractionKey != Guid.Empty, $"{scnrName} dFact.QueueInteractionKey != Guid.Empty");

                dynamic dMock = new System.Dynamic.ExpandoObject();

                dMock.DeviceInteractionKey = mergedFact.DeviceInteractionKey;
                dMock.QueueInteractionKey = mergedFact.QueueInteractionKey;
                dMock.InteractionKey = mergedFact.InteractionKey;
                dMock.NodeID = "1";
                dMock.DateKey = 20200324;
                dMock.DeviceID = "1401";
                dMock.ACDCount = 1;
                dMock.Picked = 1;
                dMock.ACDRingingTime = 0;
                dMock.ACDDuration = 31;
                dMock.TimeKey = 154005;
                dMock.CompleteTimeStamp = "20200324 154036";
                AssertMock(cFacts, dMock, $"{scnrName} {mergedFact.DeviceID}");
                AssertFacts(cFacts, dMock, "DeviceFacts", $"{scnrName} {mergedFact.DeviceID}");
            }
        }
    }
}
