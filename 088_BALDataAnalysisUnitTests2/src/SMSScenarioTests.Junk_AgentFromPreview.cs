/*
 * Builds a single SMS scenario: agent 2301 in agent group 101 serves queue 3310 on media server
 * "1". It then loads the stats manager and reads the processed stats stored under this test's name
 * in TestFolder. Interaction, customer, queue, device and merged device facts are checked in turn.
 * Each section first asserts the fact's property count, then puts the expected values on an
 * ExpandoObject and passes it with the actual properties to AssertMock and AssertFacts. The
 * expected timeline is offered at 11:34:07, offered to the group at 11:34:08 and completed at
 * 11:35:37, with the contact counted as both NoReply and Junk.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void Junk_AgentFromPreview()
        {
            // The group key is generated here and used for both the group and its queue
            // assignment, which ties group 101 to queue 3310.
            var agt22301Guid = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            var q3310Media1Guid = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Harbourline Supply", "3310");
            yf.AddAgentGroup(Global.YoursiteDS, agt22301Guid, "101", "101");
            // The trailing 1 fills the slot that AgentGroup1 and OfferedToAgentGroup1TimeStamp
            // later report against.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agt22301Guid, q3310Media1Guid, 1);

            // Agent, queue and group must all be added before Load; the Agents and Queues lookups
            // below only run after it.
            statsMgr.Load();

            // The lookup keys end in the agent number 2301 and the queue number 3310.
            mAgt1 = this.statsMgr.Agents["0012301"];
            mQueue1 = this.statsMgr.Queues["0013310"];

            // The method name picks the stored scenario for GetStats and also forms the prefix
            // used in every failure message.
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var s = GetStats(TestFolder, testName);
            string prefix = $"CallScenarioCrediting.{testName}";
            dynamic d;

            var iFacts = s.InteractionFacts;
            var currProps = iFacts.ToDictionary(true);
            // The exact counts of 6, 13, 36 and 67 fail the test whenever a fact type gains or
            // drops a property, so the expected values must then be revisited.
            Assert.IsTrue(currProps.Count == 6, $"[{prefix}] Interaction Fact property count has changed [{currProps.Count}]");
            // A fresh ExpandoObject per section keeps expected values from one fact type out of
            // the next.
            d = new System.Dynamic.ExpandoObject();
            d.InteractionID = iFacts.InteractionID;
            d.StartTime = "20200325 113407";
            d.EndTime = "20200325 113537";
            d.DNIS = "12345678901";
            d.ANI = "5555550100";
            d.CallerID = "5555550100";
            AssertMock(currProps, d, $"{prefix} InteractionFacts");
            AssertFacts(currProps, d, "InteractionFacts", $"{prefix} InteractionFacts");

            var cFacts = s.CustomerFacts;
            currProps = cFacts.ToDictionary();
            Assert.IsTrue(currProps.Count == 13, $"[{prefix}] Customer Fact property count has changed [{currProps.Count}]");
            d = new System.Dynamic.ExpandoObject();
            d.InteractionKey = cFacts.InteractionKey;
            d.CallerNumber = "5555550100";
            d.IsInternal = false;
            d.HoldCount = 0;
            d.HoldDuration = 0;
            d.OfferedTimeStamp = "20200325 113407";
            d.AnsweredTimeStamp = "20200325 113537";
            d.CompletedTimeStamp = "20200325 113537";
            // DateKey and TimeKey are the date and time parts of the offered timestamp 20200325
            // 113407, written as integers.
            d.DateKey = 20200325;
            d.TimeKey = 113407;
            AssertMock(currProps, d, $"{prefix} CustomerFact");
            AssertFacts(currProps, d, "CustomerFacts", $"{prefix} CustomerFact");

            var qFacts = s.QueueFacts;
            // Exactly one queue node, keyed "3310", holding one fact, is expected, so the nested
            // loops below run once.
            Assert.AreEqual(qFacts.Count, 1, $"{prefix} AllQueueFacts.Count Expected 1 Was {qFacts.Count}");
            Assert.IsTrue(qFacts.ContainsKey("3310"), $"{prefix} AllQueueFacts Expected key 3310 not found.");
            Assert.AreEqual(qFacts["3310"].Values.Count, 1, $"{prefix} AllQueueFacts[3310].Values.Count Expected 1 was {qFacts["3310"].Values.Count}");

            foreach (var currNode in qFacts)
            {
                foreach (var currGroup in currNode.Value)
                {
                    QueueFacts qFact = currGroup.Value;

                    currProps = qFact.ToDictionary();
                    Assert.IsTrue(currProps.Count == 36, $"{prefix} QueueFacts property count has changed to {currProps.Count}");

                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{prefix} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{prefix} qFact.InteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    // The queue fact is expected to reference the interaction by the same ID the
                    // interaction facts reported.
                    d.InteractionKey = iFacts.InteractionID;
                    d.QueueInteractionKey = qFact.QueueInteractionKey;
                    d.QueueID = qFact.QueueID;
                    d.NodeID = qFact.NodeID;
                    d.DateKey = 20200325;
                    // This overwrites the QueueID copied from qFact a few lines up, so the literal
                    // "3310" is what gets compared.
                    d.QueueID = "3310";
                    d.AnswerCount = 1;
                    d.NoReply = 1;
                    d.Junk = 1;
                    // TimeToAnswer is 90 because 11:34:07 to 11:35:37 is 1 minute 30 seconds.
                    d.TimeToAnswer = 90;
                    d.TimeKey = 113407;
                    d.AnsweringAgentGroup = 101;
                    d.AgentGroup1 = 101;
                    d.OfferedToAgentGroup1TimeStamp = "20200325 113408";
                    AssertMock(currProps, d, prefix);
                    AssertFacts(currProps, d, "QueueFacts", $"{prefix} {qFact.QueueID}");
                }
            }

            var dFacts = s.DeviceFacts;
            Assert.AreEqual(dFacts.Count, 1, $"{prefix} AllDevicesFacts.Count Expected 1 was {dFacts.Count} ");
            Assert.IsTrue(dFacts.ContainsKey("2301"), $"{prefix} AllDevicesFacts.ContainsKey(2301) does not exists ");
            Assert.AreEqual(dFacts["2301"].Values.Count, 1, $"{prefix} AllDevicesFacts[2301].Values.Count expected 1 was {dFacts["2301"].Values.Count}");
            foreach (var currDevice in dFacts)
            {
                foreach (var currFactKeys in currDevice.Value)
                {
                    DeviceFacts dFact = currFactKeys.Value;

                    // Clear empties the previous dictionary before currProps is pointed at this
                    // device's properties.
                    currProps.Clear();
                    currProps = dFact.ToDictionary();
                    Assert.IsTrue(currProps.Count == 67, $"[{prefix}] Device Fact property count has changed [{currProps.Count}]");

                    // All three keys must be set, and the queue key links this device leg back to
                    // the queue fact above.
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{prefix} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{prefix} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{prefix} dFact.QueueInteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    d.QueueInteractionKey = dFact.QueueInteractionKey;
                    d.InteractionKey = dFact.InteractionKey;
                    d.DeviceID = "2301";
                    d.NodeID = "1";
                    d.GlobalCallID = "4SYdnLe6";
                    d.DateKey = 20200325;
                    // The device TimeKey is 113408, one second after the interaction start,
                    // matching the group offer time.
                    d.TimeKey = 113408;
                    d.ACDCount = 1;
                    // ACDRingingTime is 89 because 11:34:08 to 11:35:37 is 89 seconds.
                    d.ACDRingingTime = 89;
                    d.CompleteTimeStamp = "20200325 113537";
                    d.OtherPartyDN = "3310";
                    d.NoReply = 1;
                    d.Junk = 1;

                    AssertMock(currProps, d, $"{prefix} {dFact.DeviceID}");
                    AssertFacts(currProps, d, null, $"{prefix} {dFact.DeviceID}");
                }
            }

            // Merged facts are checked with the same 67-property shape and key rules as the
            // per-device facts.
            foreach (var currFact in s.MergedDeviceFacts)
            {
                currProps.Clear();
                currProps = currFact.ToDictionary();
                Assert.IsTrue(currProps.Count == 67, $"[{prefix}] Device Fact property count has changed [{currProps.Count}]");

                Assert.IsTrue(currFact.DeviceInteractionKey != Guid.Empty, $"{prefix} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(currFact.InteractionKey != Guid.Empty, $"{prefix} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(currFact.QueueInteractionKey != Guid.Empty, $"{prefix} dFact.QueueInteractionKey != Guid.Empty");

                // Unlike the per-device check, these expected values leave out GlobalCallID and
                // OtherPartyDN.
                d = new System.Dynamic.ExpandoObject();
                d.DeviceInteractionKey = currFact.DeviceInteractionKey;
                d.QueueInteractionKey = currFact.QueueInteractionKey;
                d.InteractionKey = currFact.InteractionKey;
                d.DeviceID = "2301";
                d.NodeID = "1";
                d.DateKey = 20200325;
                d.TimeKey = 113408;
                d.ACDCount = 1;
                d.ACDRingingTime = 89;
                d.CompleteTimeStamp = "20200325 113537";
                d.NoReply = 1;
                d.Junk = 1;

                AssertMock(currProps, d, $"{prefix} {currFact.DeviceID}");
                // The merged facts are passed with the "DeviceFacts" name, whereas the per-device
                // check passed null.
                AssertFacts(currProps, d, "DeviceFacts", $"{prefix} {currFact.DeviceID}");
            }
        }
    }
}
