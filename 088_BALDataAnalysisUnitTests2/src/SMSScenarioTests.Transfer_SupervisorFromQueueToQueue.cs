/*
 * Checks the statistics produced for an SMS interaction that waits in one queue, interflows to a
 * second queue and is answered there by an agent. The test first builds site data (one agent, two
 * queues on media server "1", and one agent group serving both queues), then loads the stats
 * manager, then reads recorded scenario stats named after the test method. Each fact set
 * (interaction, customer, per-queue, per-device and merged device) is turned into a property
 * dictionary and its property count is pinned. Expected values are then built in an ExpandoObject
 * and handed to AssertMock and AssertFacts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Dynamic;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void Transfer_SupervisorFromQueueToQueue()
        {
            // One id is shared by the group and both of its queue memberships, which is what links
            // the group to queues 3310 and 3311.
            Guid agentGroupId = Guid.NewGuid();

            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");

            // The extensions 3310 and 3311 given here are the keys and QueueID values checked in
            // the queue facts below.
            Guid queueA = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Lakeside Wiring", "3310");
            Guid queueB = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "General Business", "3311");

            yf.AddAgentGroup(Global.YoursiteDS, agentGroupId, "101", "101");

            // The same group joins both queues with the same value 1, so group "101" is the group
            // expected as AnsweringAgentGroup and AgentGroup1 in queue 3311.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupId, queueA, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupId, queueB, 1);

            // Need to load AFTER we build out sites (service/agents) but BEFORE we run scenario.
            statsMgr.Load();

            // The lookup keys end with the agent number 2301 and the queue number 3310 added
            // above, so they only resolve after Load has run.
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013310"];

            // The method name, read by reflection, picks the recorded data under TestFolder and
            // prefixes every assertion message, so renaming the method changes which data GetStats
            // reads.
            string testName = MethodBase.GetCurrentMethod().Name;
            MultiMediaStats stats = GetStats(TestFolder, testName);
            string id = $"CallScenarioCrediting.{testName}";

            dynamic iparams = new ExpandoObject();

            var d = stats.InteractionFacts.ToDictionary(true);
            // Pinning the count makes any added or removed fact property fail here, before the
            // expected values below can silently miss it.
            Assert.IsTrue(d.Count == 6, $"[{id}] Interaction Fact property count has changed [{d.Count}]");
            iparams.InteractionID = stats.InteractionFacts.InteractionID;
            // Timestamps use a date, a space and a six-digit time, so the interaction runs from
            // 15:29:37 to 15:30:21, 44 seconds in all.
            iparams.StartTime = "20200325 152937";
            iparams.EndTime = "20200325 153021";
            iparams.DNIS = "12345678901";
            iparams.ANI = "5550100123";
            iparams.CallerID = "5550100123";
            AssertMock(d, iparams, $"{id} InteractionFacts");

            AssertFacts(d, iparams, "InteractionFacts", $"{id} InteractionFacts");

            //----------------------
            // CustomerFacts
            //----------------------
            var custF = stats.CustomerFacts;
            d = custF.ToDictionary();
            Assert.IsTrue(d.Count == 13, $"[{id}] Customer Fact property count has changed [{d.Count}]");

            // A fresh ExpandoObject per section keeps expected values from the previous fact set
            // out of this comparison.
            iparams = new ExpandoObject();
            iparams.InteractionKey = custF.InteractionKey;
            iparams.CallerNumber = "5550100123";
            iparams.IsInternal = false; 
            iparams.HoldCount = 0;
            iparams.HoldDuration = 0;
            iparams.OfferedTimeStamp = "20200325 152937";
            iparams.AnsweredTimeStamp = "20200325 153002";
            iparams.CompletedTimeStamp = "20200325 153021";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp.
            iparams.DateKey = 20200325;
            iparams.TimeKey = 152937;
            AssertMock(d, iparams, $"{id} CustomerFact");
            AssertFacts(d, iparams, "CustomerFacts", $"{id} CustomerFact");

            //----------------------
            // QueueFacts
            //----------------------
            var qf = stats.QueueFacts;
            // One entry per queue the interaction visited, each holding exactly one fact.
            Assert.AreEqual(qf.Count, 2, $"{id} AllQueueFacts.Count Expected 1 Was {qf.Count}");
            Assert.IsTrue(qf.ContainsKey("3310"), $"{id} AllQueueFacts Expected key 3310 not found.");
            Assert.AreEqual(qf["3310"].Values.Count, 1, $"{id} AllQueueFacts[3310].Values.Count Expected 1 was {qf["3310"].Values.Count}");
            Assert.IsTrue(qf.ContainsKey("3311"), $"{id} AllQueueFacts Expected key 3311 not found.");
            Assert.AreEqual(qf["3311"].Values.Count, 1, $"{id} AllQueueFacts[3311].Values.Count Expected 1 was {qf["3311"].Values.Count}");

            foreach (var queueFacts in qf)
            {
                foreach (var v in queueFacts.Value)
                {
                    QueueFacts qFacts = v.Value;
                    d = qFacts.ToDictionary();
                    Assert.IsTrue(d.Count == 36, $"{id} QueueFacts property count has changed to {d.Count}");
                    Assert.IsTrue(qFacts.QueueInteractionKey != Guid.Empty, $"{id} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFacts.InteractionKey != Guid.Empty, $"{id} qFact.InteractionKey != Guid.Empty");

                    iparams = new ExpandoObject();
                    // Queue facts are expected to carry the interaction's InteractionID as their
                    // InteractionKey, tying them back to the interaction fact checked first.
                    iparams.InteractionKey = stats.InteractionFacts.InteractionID;
                    iparams.QueueInteractionKey = qFacts.QueueInteractionKey;
                    iparams.QueueID = qFacts.QueueID;
                    iparams.NodeID = qFacts.NodeID;
                    iparams.DateKey = 20200325;

                    // Values set before this branch are common to both queues, and the branch adds
                    // the outcome of each: 3310 only records the interflow, and 3311 records the
                    // answer.
                    if (qFacts.QueueID == "3310") 
                    { 
                        iparams.QueueID = "3310";
                        iparams.InterflowCount = 1;
                        // Interflow happens 15 seconds after the 15:29:37 arrival, at 15:29:52,
                        // which is the TimeKey expected for queue 3311.
                        iparams.TimeToInterflow = 15; // 152937+15 == 152952
                        iparams.InterflowDestination = "3311"; //->3311
                        iparams.TimeKey = 152937;
                    }
                    else if (qFacts.QueueID == "3311")
                    {
                        iparams.QueueID = "3311";
                        iparams.AnswerCount = 1;
                        iparams.TimeToAnswer = 10; // 152952+10 == 153002
                        iparams.TimeKey = 152952;
                        iparams.AnsweringAgentGroup = "101";
                        iparams.AgentGroup1 = "101";
                        // Offering to the group at 15:29:59 is 7 seconds after entering 3311; 3
                        // seconds of ringing then reaches the 15:30:02 answer time.
                        iparams.OfferedToAgentGroup1TimeStamp = "20200325 152959";
                    }

                    AssertMock(d, iparams, id);
                    AssertFacts(d, iparams, "QueueFacts", $"{id} {qFacts.QueueID}");
                }
            }

            //----------------------
            // DeviceFacts
            //----------------------
            var df = stats.DeviceFacts;
            // Only device 2303 is expected, holding a single fact.
            Assert.AreEqual(df.Count, 1, $"{id} AllDevicesFacts.Count Expected 12 was {df.Count} ");
            Assert.IsTrue(df.ContainsKey("2303"), $"{id} AllDevicesFacts.ContainsKey(2303) does not exists ");
            Assert.AreEqual(df["2303"].Values.Count, 1, $"{id} AllDevicesFacts[2303].Values.Count expected 1 was {df["2303"].Values.Count}");

            foreach (var devFacts in df)
            {
                foreach (var dev in devFacts.Value)
                {
                    DeviceFacts dFacts = dev.Value;
                    // Clear empties the dictionary left from the previous section before d is
                    // pointed at a new one.
                    d.Clear();
                    d = null;
                    d = dFacts.ToDictionary();
                    Assert.IsTrue(d.Count == 67, $"[{id}] Device Fact property count has changed [{d.Count}]");
                    Assert.IsTrue(dFacts.DeviceInteractionKey != Guid.Empty, $"{id} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.InteractionKey != Guid.Empty, $"{id} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.QueueInteractionKey != Guid.Empty, $"{id} dFact.QueueInteractionKey != Guid.Empty");

                    iparams = new ExpandoObject();
                    iparams.DeviceInteractionKey = dFacts.DeviceInteractionKey;
                    iparams.QueueInteractionKey = dFacts.QueueInteractionKey;
                    iparams.InteractionKey = dFacts.InteractionKey;
                    iparams.DeviceID = dFacts.DeviceID;
                    iparams.NodeID = "1";
                    // GlobalCallID is expected only on these per-device facts; the merged loop
                    // below does not set it.
                    iparams.GlobalCallID = "Oc2xAdSW";
                    iparams.DateKey = 20200325;

                    if (dFacts.DeviceID == "2303") 
                    {
                        // The device TimeKey 152959 equals the queue's
                        // OfferedToAgentGroup1TimeStamp, when the interaction reached the agent.
                        iparams.TimeKey = 152959;
                        iparams.ACDCount = 1;
                        iparams.ACDDuration = 19; // 152937+19 == 152956
                        iparams.ACDRingingTime = 3; // 152937+3 == 152940
                        // Answered at 15:30:02 and completed at 15:30:21 gives the 19 seconds also
                        // expected as ACDDuration.
                        iparams.CompleteTimeStamp = "20200325 153021";
                        iparams.OtherPartyDN = "3311";
                    }

                    AssertMock(d, iparams, $"{id} {dFacts.DeviceID}");
                    AssertFacts(d, iparams, null, $"{id} {dFacts.DeviceID}");
                }
            }

            // Merged device facts are checked with the same count and key rules, but without
            // GlobalCallID or OtherPartyDN in the expected values.
            foreach (DeviceFacts dFacts in stats.MergedDeviceFacts)
            {
                d.Clear();
                d = null;
                d = dFacts.ToDictionary();
                Assert.IsTrue(d.Count == 67, $"[{id}] Device Fact property count has changed [{d.Count}]");
                Assert.IsTrue(dFacts.DeviceInteractionKey != Guid.Empty, $"{id} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFacts.InteractionKey != Guid.Empty, $"{id} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFacts.QueueInteractionKey != Guid.Empty, $"{id} dFact.QueueInteractionKey != Guid.Empty");

                iparams = new ExpandoObject();
                iparams.DeviceInteractionKey = dFacts.DeviceInteractionKey;
                iparams.QueueInteractionKey = dFacts.QueueInteractionKey;
                iparams.InteractionKey = dFacts.InteractionKey;
                iparams.DeviceID = dFacts.DeviceID;
                iparams.NodeID = "1";
                iparams.DateKey = 20200325;

                if (dFacts.DeviceID == "2303")
                {
                    iparams.TimeKey = 152959;
                    iparams.ACDCount = 1;
                    iparams.ACDDuration = 19; // 152937+19 == 152956
                    iparams.ACDRingingTime = 3; // 152937+3 == 152940
                    iparams.CompleteTimeStamp = "20200325 153021";
                }

                AssertMock(d, iparams, $"{id} {dFacts.DeviceID}");
                // Here the category "DeviceFacts" is passed to AssertFacts, where the per-device
                // loop passes null.
                AssertFacts(d, iparams, "DeviceFacts", $"{id} {dFacts.DeviceID}");
            }
        }
    }
}
