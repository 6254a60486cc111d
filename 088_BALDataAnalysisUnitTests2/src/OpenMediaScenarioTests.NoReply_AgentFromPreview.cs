/*
 * Sets up two agents (2301, 2303), two queues (3306, 3307) and agent group 101 serving both
 * queues, loads the device manager, then loads the multimedia stats for the scenario named after
 * this test. Each fact table is checked the same way: the interaction, customer, queue, per-device
 * and merged device facts are turned into dictionaries, their property count is checked, and they
 * are compared with a dynamic row of expected values through AssertMock and AssertFacts. The
 * assertions require queue 3306 and agent 2303 to be the only ones with facts, each marked as a
 * no-reply.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void NoReply_AgentFromPreview()
        {
            Guid agentGroupID = Guid.NewGuid();
            // The Agents and Queues lookups below use these numbers with a "001" prefix, such as
            // "0012301" for agent 2301.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "1");
            Guid queue1ID = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Riverside Trades", "3306");
            Guid queue2ID = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Genenal Inquiries", "3307");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupID, "101", "101");
            // Group 101 is attached to both queues with the same final argument, so either queue
            // could offer the interaction to the group.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupID, queue1ID, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupID, queue2ID, 1);

            // Load runs after the yf setup so the Agents and Queues collections include the agents
            // and queues just added.
            DeviceMgr deviceMgr = (DeviceMgr)statsMgr;
            deviceMgr.Load();
            mAgt1 = deviceMgr.Agents["0012301"];
            mAgt2 = deviceMgr.Agents["0012303"];
            mQueue1 = deviceMgr.Queues["0013306"];
            mQueue2 = deviceMgr.Queues["0013307"];

            // The scenario ID is the test method's own name, so renaming the method changes the ID
            // passed to GetStats and the prefix of every assertion message.
            string scenarioID = MethodBase.GetCurrentMethod().Name;
            MultiMediaStats stats = GetStats(TestFolder, scenarioID);
            string tr = $"CallScenarioCrediting.{scenarioID}";

            // The row holds only the values this test fixes. Generated keys are copied from the
            // actual facts into the row, so they match by construction.
            dynamic row = new ExpandoObject();

            Dictionary<string, string> dict;
            // Only the per-device fact for 2303 is expected to carry this global call ID. The
            // merged device row does not set it.
            string globalID = "aa3efa676c6249f09666941aac7b77d1";

            var iStats = stats.InteractionFacts;
            // This is the only ToDictionary call here that passes an argument.
            dict = iStats.ToDictionary(true);
            // The property counts (6, 13, 36, 67) fail when a fact class gains or loses a
            // property, so the expected rows get reviewed.
            Assert.IsTrue(dict.Count == 6, $"[{tr}] Interaction Fact property count has changed [{dict.Count}]");

            // The interaction lasts from 141944 to 141952, which is 8 seconds. That matches the
            // queue's TimeToAnswer below.
            row.InteractionID = iStats.InteractionID;
            row.StartTime = "20200323 141944";
            row.EndTime = "20200323 141952";
            row.DNIS = "PowersCommision";
            row.ANI = "HomeOwner1";
            row.CallerID = "HomeOwner1";

            AssertMock(dict, row, $"{tr} InteractionFacts");
            AssertFacts(dict, row, "InteractionFacts", $"{tr} InteractionFacts");

            var cFact = stats.CustomerFacts;
            dict = cFact.ToDictionary();
            Assert.IsTrue(dict.Count == 13, $"[{tr}] Customer Fact property count has changed [{dict.Count}]");
            row = new ExpandoObject();
            row.InteractionKey = cFact.InteractionKey;
            row.CallerNumber = "HomeOwner1";
            row.IsInternal = false;
            row.HoldCount = 0;
            row.HoldDuration = 0;
            row.OfferedTimeStamp = "20200323 141944";
            row.AnsweredTimeStamp = "20200323 141952";
            row.CompletedTimeStamp = "20200323 141952";
            // DateKey and TimeKey split the offered timestamp "20200323 141944" into 20200323 and
            // 141944.
            row.DateKey = 20200323;
            row.TimeKey = 141944;

            AssertMock(dict, row, $"{tr} CustomerFact");
            AssertFacts(dict, row, "CustomerFacts", $"{tr} CustomerFact");


            // QueueFacts maps a queue ID to an inner dictionary of facts. Only 3306 may appear, so
            // queue 3307 must produce nothing.
            var qfAll = stats.QueueFacts;
            Assert.AreEqual(qfAll.Count, 1, $"{tr} AllQueueFacts.Count Expected 1 Was {qfAll.Count}");
            Assert.IsTrue(qfAll.ContainsKey("3306"), $"{tr} AllQueueFacts Expected key 3306 not found.");
            Assert.AreEqual(qfAll["3306"].Values.Count, 1, $"{tr} AllQueueFacts[3306].Values.Count Expected 1 was {qfAll["3306"].Values.Count}");

            foreach (var qPair in qfAll)
            {
                foreach (var dPair in qPair.Value)
                {
                    var qFact = dPair.Value;
                    dict = qFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 36, $"{tr} QueueFacts property count has changed to {dict.Count}");

                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{tr} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{tr} qFact.InteractionKey != Guid.Empty");

                    row = new ExpandoObject();
                    // The expected key is the interaction fact's ID, which ties each queue fact to
                    // the interaction checked above.
                    row.InteractionKey = iStats.InteractionID;
                    row.QueueInteractionKey = qFact.QueueInteractionKey;
                    row.QueueID = qFact.QueueID;
                    row.NodeID = qFact.NodeID;
                    row.DateKey = 20200323;

                    // Given the asserts above, this branch is the only one reached. Group 101 is
                    // offered the interaction at 141945, one second after arrival, and the answer
                    // comes 8 seconds after 141944.
                    if (qFact.QueueID == "3306")
                    {
                        row.QueueID = "3306";
                        row.AnswerCount = 1;
                        row.NoReply = 1;
                        row.TimeToAnswer = 8;
                        row.TimeKey = 141944;
                        row.AnsweringAgentGroup = "101";
                        row.AgentGroup1 = "101";
                        row.OfferedToAgentGroup1TimeStamp = "20200323 141945";
                    }

                    AssertMock(dict, row, tr);
                    AssertFacts(dict, row, "QueueFacts", $"{tr} {qFact.QueueID}");
                }
            }

            // Agent 2301 must have no device fact, and agent 2303 must have exactly one.
            var dAll = stats.DeviceFacts;
            Assert.AreEqual(dAll.Count, 1, $"{tr} AllDevicesFacts.Count Expected 1 was {dAll.Count} ");
            Assert.IsTrue(dAll.ContainsKey("2303"), $"{tr} AllDevicesFacts.ContainsKey(2303) does not exists ");
            Assert.AreEqual(dAll["2303"].Values.Count, 1, $"{tr} AllDevicesFacts[2303].Values.Count expected 1 was {dAll["2303"].Values.Count}");
            foreach (var aPair in dAll)
            {
                foreach (var dPair in aPair.Value)
                {
                    var dFact = dPair.Value;
                    // Clear empties the dictionary left from the previous check before dict is
                    // pointed at a new one.
                    dict.Clear();
                    dict = null;
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, $"[{tr}] Device Fact property count has changed [{dict.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{tr} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{tr} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{tr} dFact.QueueInteractionKey != Guid.Empty");

                    row = new ExpandoObject();
                    row.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    row.QueueInteractionKey = dFact.QueueInteractionKey;
                    row.InteractionKey = dFact.InteractionKey;

                    // Ringing from 141945 to the completion at 141952 gives ACDRingingTime 7. The
                    // expected ACDDuration of 0 and NoReply of 1 describe an offer to 2303 with no
                    // handling time. OtherPartyDN is queue 3306.
                    if (dFact.DeviceID == "2303")
                    {
                        row.DeviceID = "2303";
                        row.NodeID = "1";
                        row.GlobalCallID = globalID;
                        row.DateKey = 20200323;
                        row.TimeKey = 141945;
                        row.ACDCount = 1;
                        row.NoReply = 1;
                        row.ACDDuration = 0;
                        row.ACDRingingTime = 7;
                        row.CompleteTimeStamp = "20200323 141952";
                        row.OtherPartyDN = "3306";
                    }

                    AssertMock(dict, row, $"{tr} {dFact.DeviceID}");
                    // The per-device facts pass null as the section name, while the merged facts
                    // below pass "DeviceFacts".
                    AssertFacts(dict, row, null, $"{tr} {dFact.DeviceID}");
                }
            }

            // MergedDeviceFacts is looped over as a flat sequence of facts, with no outer key to
            // check.
            foreach (var dFact in stats.MergedDeviceFacts)
            {
                dict.Clear();
                dict = null;
                dict = dFact.ToDictionary();
                Assert.IsTrue(dict.Count == 67, $"[{tr}] Device Fact property count has changed [{dict.Count}]");

                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{tr} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{tr} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{tr} dFact.QueueInteractionKey != Guid.Empty");

                row = new ExpandoObject();
                row.DeviceInteractionKey = dFact.DeviceInteractionKey;
                row.QueueInteractionKey = dFact.QueueInteractionKey;
                row.InteractionKey = dFact.InteractionKey;

                // This row repeats the per-device expectations for 2303 but leaves out
                // GlobalCallID and OtherPartyDN.
                if (dFact.DeviceID == "2303")
                {
                    row.DeviceID = "2303";
                    row.NodeID = "1";
                    row.DateKey = 20200323;
                    row.TimeKey = 141945;
                    row.ACDCount = 1;
                    row.NoReply = 1;
                    row.ACDDuration = 0;
                    row.ACDRingingTime = 7;
                    row.CompleteTimeStamp = "20200323 141952";
                }

                AssertMock(dict, row, $"{tr} {dFact.DeviceID}");
                AssertFacts(dict, row, "DeviceFacts", $"{tr} {dFact.DeviceID}");
            }
        }
    }
}
