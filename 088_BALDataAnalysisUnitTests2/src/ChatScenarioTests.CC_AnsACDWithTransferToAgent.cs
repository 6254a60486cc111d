/*
 * Defines an NUnit test in the partial ChatScenarioTests class. It registers agent 1401, chat
 * queue 4001 and agent group 101 through yf, calls statsMgr.Load, and then passes the test's
 * method name to GetStats to read the stats for this scenario. It then walks each fact group in
 * turn: interaction, customer, queue, per-device and merged device facts. For each group it first
 * pins the property count of the ToDictionary result, then builds an ExpandoObject of expected
 * values and hands it with that dictionary to AssertMock and AssertFacts. The expected values
 * describe one chat answered at device 1401 and transferred to device 1402.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void CC_AnsACDWithTransferToAgent()
        {
            // A new key on every run; the same key is used both to create the group and to attach
            // it to the queue below.
            Guid agentGroupKey = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 1401, true, true, "1");
            Guid qKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "DemoChatQ", "4001");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupKey, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupKey, qKey, 1);
            // Load runs after the yf setup calls and before the Agents and Queues lookups that
            // read from statsMgr.
            statsMgr.Load();
            // The lookups use the keys "0011401" and "0014001", not the bare numbers 1401 and
            // 4001. Both results go into fields and are not read again in this method.
            mAgt1 = statsMgr.Agents["0011401"];
            mQueue1 = statsMgr.Queues["0014001"];

            // The method name is passed with TestFolder to GetStats and also forms the prefix of
            // every failure message.
            string methodName = System.Reflection.MethodInfo.GetCurrentMethod().Name;
            var stats = GetStats(TestFolder, methodName);
            string msgPrefix = string.Format("CallScenarioCrediting.{0}", methodName);

            // The expected values for each fact group go into a fresh ExpandoObject, so no
            // property set for one group carries into the next group's check.
            dynamic mock = new ExpandoObject();
            Dictionary<string, string> elderixFacts;
            var millFacts = stats.InteractionFacts;
            elderixFacts = millFacts.ToDictionary(true);
            // If a property is added to or removed from the fact, this count check fails, which
            // means the expected values below need review.
            Assert.IsTrue(elderixFacts.Count == 6, $"[{msgPrefix}] Interaction Fact property count has changed [{elderixFacts.Count}]");

            // Copied from the actual fact, so this field matches by construction; the literals
            // that follow are what the scenario pins.
            mock.InteractionID = millFacts.InteractionID;
            mock.StartTime = "20200324 155510";
            mock.EndTime = "20200324 155627";
            mock.DNIS = "4001";
            mock.ANI = "chatuser@customer.example";
            mock.CallerID = "ChatUser";

            AssertMock(elderixFacts, mock, string.Format("{0} InteractionFacts", msgPrefix));
            AssertFacts(elderixFacts, mock, "InteractionFacts", string.Format("{0} InteractionFacts", msgPrefix));

            var customerFact = stats.CustomerFacts;
            elderixFacts = customerFact.ToDictionary();
            // Customer facts are expected to expose exactly 13 properties.
            Assert.IsTrue(elderixFacts.Count == 13, $"[{msgPrefix}] Customer Fact property count has changed [{elderixFacts.Count}]");

            mock = new ExpandoObject();
            mock.InteractionKey = customerFact.InteractionKey;
            mock.CallerNumber = "chatuser@customer.example";
            mock.IsInternal = false;
            mock.HoldCount = 0;
            mock.HoldDuration = 0;
            mock.OfferedTimeStamp = "20200324 155510";
            // Answered five seconds after the offer at 155510, which is the TimeToAnswer of 5
            // expected in the queue facts.
            mock.AnsweredTimeStamp = "20200324 155515";
            mock.CompletedTimeStamp = "20200324 155627";
            // DateKey and TimeKey are the offered timestamp split into integers: "20200324 155510"
            // gives 20200324 and 155510.
            mock.DateKey = 20200324;
            mock.TimeKey = 155510;

            AssertMock(elderixFacts, mock, string.Format("{0} CustomerFact", msgPrefix));
            AssertFacts(elderixFacts, mock, "CustomerFacts", string.Format("{0} CustomerFact", msgPrefix));

            // Queue facts are nested, with the queue ID as the outer key and an inner dictionary
            // of facts. This scenario expects only queue 4001 with a single inner entry.
            Dictionary<string, Dictionary<string, QueueFacts>> aggregateQueueFacts = stats.QueueFacts;
            Assert.AreEqual(aggregateQueueFacts.Count, 1, $"{msgPrefix} AllQueueFacts.Count Expected 1 Was {aggregateQueueFacts.Count}");
            Assert.IsTrue(aggregateQueueFacts.ContainsKey("4001"), $"{msgPrefix} AllQueueFacts Expected key 4001 not found.");
            Assert.AreEqual(aggregateQueueFacts["4001"].Values.Count, 1, $"{msgPrefix} AllQueueFacts[4001].Values.Count Expected 1 was {aggregateQueueFacts["4001"].Values.Count}");
            // The loops visit every entry, though the count assertions above limit them to one.
            foreach (var allQueuesFacts in aggregateQueueFacts)
            {
                foreach (KeyValuePair<string, QueueFacts> kvp in allQueuesFacts.Value)
                {
                    QueueFacts qFact = kvp.Value;

                    elderixFacts = qFact.ToDictionary();
                    Assert.IsTrue(elderixFacts.Count == 36, $"{msgPrefix} QueueFacts property count has changed to {elderixFacts.Count}");

                    // Both keys are copied into the mock from the fact itself, so these explicit
                    // checks are what reject an empty Guid.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{msgPrefix} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{msgPrefix} qFact.InteractionKey != Guid.Empty");
                    mock = new ExpandoObject();
                    mock.InteractionKey = millFacts.InteractionID;
                    mock.QueueInteractionKey = qFact.QueueInteractionKey;
                    mock.QueueID = qFact.QueueID;
                    mock.NodeID = qFact.NodeID;
                    mock.DateKey = 20200324;
                    mock.QueueID = "4001";
                    mock.AnswerCount = 1;
                    mock.RequeueCount = 0;
                    mock.TimeToAnswer = 5;
                    mock.TimeKey = 155510;
                    mock.AnsweringAgentGroup = 101;
                    mock.AgentGroup1 = 101;
                    // Offered to agent group 101 two seconds after queue entry, at 155512, the
                    // same time that device 1401 starts its leg.
                    mock.OfferedToAgentGroup1TimeStamp = "20200324 155512";

                    AssertMock(elderixFacts, mock, $"{msgPrefix}");
                    AssertFacts(elderixFacts, mock, "QueueFacts", $"{msgPrefix} {qFact.QueueID}");
                }
            }

            // Device facts are keyed by device ID. Both transfer parties, 1401 and 1402, must be
            // present with one fact each, and no other device may appear.
            Dictionary<string, Dictionary<string, DeviceFacts>> aggregateDeviceFacts = stats.DeviceFacts;
            Assert.AreEqual(aggregateDeviceFacts.Count, 2, $"{msgPrefix} AllDevicesFacts.Count Expected 2 was {aggregateDeviceFacts.Count} ");
            Assert.IsTrue(aggregateDeviceFacts.ContainsKey("1401"), $"{msgPrefix} AllDevicesFacts.ContainsKey(1401) does not exists ");
            Assert.AreEqual(aggregateDeviceFacts["1401"].Values.Count, 1, $"{msgPrefix} AllDevicesFacts[1401].Values.Count expected 1 was {aggregateDeviceFacts["1401"].Values.Count}" );
            Assert.IsTrue(aggregateDeviceFacts.ContainsKey("1402"), $"{msgPrefix} AllDevicesFacts.ContainsKey(1402) does not exists ");
            Assert.AreEqual(aggregateDeviceFacts["1402"].Values.Count, 1, $"{msgPrefix} AllDevicesFacts[1402].Values.Count expected 1 was {aggregateDeviceFacts["1402"].Values.Count}");
            foreach (var allDeviceFacts in aggregateDeviceFacts)
            {
                foreach (KeyValuePair<string, DeviceFacts> kvp in allDeviceFacts.Value)
                {
                    DeviceFacts dFact = kvp.Value;
                    // The previous dictionary is emptied before the variable is pointed at the new
                    // one.
                    elderixFacts.Clear();
                    elderixFacts = null;
                    elderixFacts = dFact.ToDictionary();
                    // Each device fact is expected to expose exactly 67 properties.
                    Assert.IsTrue(elderixFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msgPrefix, elderixFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{msgPrefix} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{msgPrefix} dFact.InteractionKey != Guid.Empty");
                    // Device facts carry the queue key as well as the interaction key, and both
                    // must be set on each leg.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{msgPrefix} dFact.QueueInteractionKey != Guid.Empty");

                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    mock.InteractionKey = dFact.InteractionKey;
                    mock.NodeID = "1";
                    // The same GlobalCallID is expected on both legs, so it is set before the
                    // per-device branch.
                    mock.GlobalCallID = "01ae78a8-b669-41c1-9fda-03ff7456f23b";
                    mock.DateKey = 20200324;
                    // Only the two expected device IDs get device-specific values; any other ID
                    // would be checked against the shared fields alone.
                    if (dFact.DeviceID == "1401")
                    {
                        mock.DeviceID = "1401";
                        mock.ACDCount = 1;
                        // Ringing 3 seconds from 155512 gives an answer at 155515, matching the
                        // customer's answered time. A further 34 seconds of ACD duration ends at
                        // 155549, which is both this CompleteTimeStamp and device 1402's TimeKey.
                        mock.ACDRingingTime = 3;
                        mock.ACDDuration = 34;
                        mock.TimeKey = 155512;
                        mock.CompleteTimeStamp = "20200324 155549";
                        mock.TransferOutCount = 1;
                        mock.TransferOutResultIsTransferred = 1;
                        mock.TransferOutToDevice = "1402";
                        // The other party is the queue DNIS 4001 rather than the chat user's
                        // address.
                        mock.OtherPartyDN = "4001";
                    }
                    else if (dFact.DeviceID == "1402")
                    {
                        mock.DeviceID = "1402";
                        mock.ACDCount = 1;
                        // Device 1402 rings 5 seconds from 155549 and answers at 155554. Another
                        // 33 seconds reaches 155627, the interaction's EndTime.
                        mock.ACDRingingTime = 5;
                        mock.ACDDuration = 33;
                        mock.TimeKey = 155549;
                        mock.CompleteTimeStamp = "20200324 155627";
                        mock.OtherPartyDN = "4001";
                        mock.TransferInCount = 1;
                        // This mirrors the out-transfer on 1401, linking the two legs in both
                        // directions.
                        mock.TransferInFromDevice = "1401";
                        mock.TransferInFromQueue = "4001";
                        mock.TransferInWasComplete = 1;
                    }
                    AssertMock(elderixFacts, mock, string.Format("{0} {1}", msgPrefix, dFact.DeviceID));
                    AssertFacts(elderixFacts, mock, null, string.Format("{0} {1}", msgPrefix, dFact.DeviceID));
                }
            }
            // Merged device facts are checked with the same property count and key checks but
            // fewer expected values. GlobalCallID and OtherPartyDN are not set on the mock, and
            // AssertFacts gets "DeviceFacts" instead of null.
            foreach (DeviceFacts dFact in stats.MergedDeviceFacts)
            {
                elderixFacts.Clear();
                elderixFacts = null;
                elderixFacts = dFact.ToDictionary();
                Assert.IsTrue(elderixFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msgPrefix, elderixFacts.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{msgPrefix} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{msgPrefix} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{msgPrefix} dFact.QueueInteractionKey != Guid.Empty");

                // A new mock per merged fact, so values from the per-device loop or from the other
                // device do not carry over.
                mock = new ExpandoObject();
                mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                mock.QueueInteractionKey = dFact.QueueInteractionKey;
                mock.InteractionKey = dFact.InteractionKey;
                mock.NodeID = "1";
                mock.DateKey = 20200324;
                if (dFact.DeviceID == "1401")
                {
                    mock.DeviceID = "1401";
                    mock.ACDCount = 1;
                    mock.ACDRingingTime = 3;
                    mock.ACDDuration = 34;
                    mock.TimeKey = 155512;
                    mock.CompleteTimeStamp = "20200324 155549";
                    mock.TransferOutCount = 1;
                    mock.TransferOutResultIsTransferred = 1;
                    mock.TransferOutToDevice = "1402";
                }
                else if (dFact.DeviceID == "1402")
                {
                    mock.DeviceID = "1402";
                    mock.ACDCount = 1;
                    mock.ACDRingingTime = 5;
                    mock.ACDDuration = 33;
                    mock.TimeKey = 155549;
                    mock.CompleteTimeStamp = "20200324 155627";
                    mock.TransferInCount = 1;
                    mock.TransferInFromDevice = "1401";
                    mock.TransferInFromQueue = "4001";
                    mock.TransferInWasComplete = 1;
                }
                AssertMock(elderixFacts, mock, string.Format("{0} {1}", msgPrefix, dFact.DeviceID));
                AssertFacts(elderixFacts, mock, "DeviceFacts", string.Format("{0} {1}", msgPrefix, dFact.DeviceID));
            }
        }
    }
}
