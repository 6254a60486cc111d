/*
 * Builds a media environment of two email queues, one agent group mapped to both and two agents,
 * then loads it into statsMgr. It reads the stats recorded for this test and checks the
 * interaction, customer, queue and device facts, both the property count of each fact and its
 * expected values. The expected values describe a contact that enters queue 3306, interflows to
 * 3307 after 14 seconds, is offered to agent group 101 and is answered at device 2301. Each
 * section builds a fresh dynamic filter of expected values and passes it to both AssertMock and
 * AssertFacts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void Pick_SupervisorTransferToQueue()
        {
            Guid agentGroupID = Guid.NewGuid();

            //build our additional agents
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2301, true, true, "1");
            // Both agents use node "1". Only 2301 is later expected to have device facts, so 2303
            // takes part in the setup but gets no device fact.
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2303, true, true, "1");


            //build the queues on the media server.
            Guid emailQueue1 = yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "Northfield Wiring", "3306");
            // The returned queue Guids are needed below to map the agent group to each queue.
            Guid emailQueue2 = yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "Genenal Inquiries", "3307");

            //build the agents.
            yf.AddAgentGroup(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agentGroupID, "101", "101");

            //map our queues
            yf.AddAgentGroupToQueue(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agentGroupID, emailQueue1, 1);
            // Both mappings use the same last argument, 1, for the same group 101. This matches
            // the queue fact for 3307, which expects AgentGroup1 and AnsweringAgentGroup to be
            // 101.
            yf.AddAgentGroupToQueue(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agentGroupID, emailQueue2, 1);

            //Load our agents into the Mock Environment
            statsMgr.Load();


            //Setup local variable objects
            mAgt1 = statsMgr.Agents["0012301"];
            // These lookups come after statsMgr.Load(), so the keys must exist once the
            // environment is loaded. Each key ends in the agent or queue number added above.
            mAgt2 = statsMgr.Agents["0012303"];
            mQueue1 = statsMgr.Queues["0013306"];
            mQueue2 = statsMgr.Queues["0013307"];

            // The method name is passed to GetStats with TestFolder and also prefixes every
            // assertion message, so renaming the test changes which stats are read.
            string testname = System.Reflection.MethodBase.GetCurrentMethod().Name;
            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats stats = GetStats(TestFolder, testname);
            string assert_name = $"CallScenarioCrediting.{testname}";

            // ExpandoObject lets each section add only the properties it expects. A new one is
            // created per section so that expectations from one fact type are not checked against
            // another.
            dynamic filter = new ExpandoObject();
            Dictionary<string, string> dictStats;
            // This value is compared only against GlobalCallID in the per-device check further
            // down.
            string interactionKeyFilter = "03f26f6cca414cd1931cc81f78c58834";
            //*********************************************************************************************//
            //***** InteractionsFacts                                                                 *******//
            //*********************************************************************************************//
            var intFacts = stats.InteractionFacts;
            dictStats = intFacts.ToDictionary(true);
            // The count check fails whenever properties are added to or removed from the
            // interaction fact, so the expected values below must be updated along with it.
            Assert.IsTrue(dictStats.Count == 6, $"[{assert_name}] Interaction Fact property count has changed [{dictStats.Count}]");

            filter.InteractionID = intFacts.InteractionID;

            //Start Time
            filter.StartTime = "20200323 154018";
            // EndTime is 34 seconds after StartTime, and it equals the customer CompletedTimeStamp
            // further down.
            filter.EndTime =   "20200323 154052";
            filter.DNIS = "PowersCommision";
            filter.ANI = "HomeOwner1";
            filter.CallerID = "HomeOwner1";
            AssertMock(dictStats, filter, $"{assert_name} InteractionFacts");
            AssertFacts(dictStats, filter, "InteractionFacts", $"{assert_name} InteractionFacts");

            //*********************************************************************************************//
            //***** CustomerFacts                                                                 *******//
            //*********************************************************************************************//
            var custFacts = stats.CustomerFacts;
            dictStats = custFacts.ToDictionary();
            Assert.IsTrue(dictStats.Count == 13, $"[{assert_name}] Customer Fact property count has changed [{dictStats.Count}]");
            // Starts a new filter so that InteractionFacts keys such as DNIS are not checked
            // against the customer fact.
            filter = new ExpandoObject();
            filter.InteractionKey = custFacts.InteractionKey;
            filter.CallerNumber = "HomeOwner1";
            filter.IsInternal = false;
            filter.HoldCount = 0;
            filter.HoldDuration = 0;
            filter.OfferedTimeStamp = "20200323 154018";
            filter.AnsweredTimeStamp = "20200323 154043";
            filter.CompletedTimeStamp = "20200323 154052";
            filter.DateKey = 20200323;
            // DateKey and TimeKey are the two numeric halves of OfferedTimeStamp, so 154018 here
            // is the time part of that stamp. Answered comes 25 seconds after offered.
            filter.TimeKey = 154018;
            AssertMock(dictStats, filter, $"{assert_name} CustomerFact");

            AssertFacts(dictStats, filter, "CustomerFacts", $"{assert_name} CustomerFact");


            //*********************************************************************************************//
            //***** QueueFacts  *******//
            //*********************************************************************************************//
            // 2 queues.. 3306, 3307
            // Confirm inflows and outflows for each queue
            var qFacts = stats.QueueFacts;
            // Exactly two queue facts are expected, one per queue. Only 3306 is checked for having
            // a single entry.
            Assert.AreEqual(qFacts.Count, 2, $"{assert_name} AllQueueFacts.Count Expected 2 Was {qFacts.Count}");
            Assert.IsTrue(qFacts.ContainsKey("3306"), $"{assert_name} AllQueueFacts Expected key 3306 not found.");
            Assert.AreEqual(qFacts["3306"].Values.Count, 1, $"{assert_name} AllQueueFacts[3306].Values.Count Expected 1 was {qFacts["3306"].Values.Count}");

            foreach (var dictQF in qFacts)
                foreach (var qf in dictQF.Value)
                {
                    // The outer dictionary is keyed by queue number. Each inner value is one queue
                    // fact.
                    var qfLet = qf.Value;
                    dictStats = qfLet.ToDictionary();
                    Assert.IsTrue(dictStats.Count == 36, $"{assert_name} QueueFacts property count has changed to {dictStats.Count}");

                    Assert.IsTrue(qfLet.QueueInteractionKey != Guid.Empty, $"{assert_name} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qfLet.InteractionKey != Guid.Empty, $"{assert_name} qFact.InteractionKey != Guid.Empty");

                    filter = new ExpandoObject();
                    // The interaction's InteractionID is used as the expected InteractionKey,
                    // which ties every queue fact to the one interaction.
                    filter.InteractionKey = intFacts.InteractionID;
                    filter.QueueInteractionKey = qfLet.QueueInteractionKey;
                    filter.QueueID = qfLet.QueueID;
                    filter.NodeID = qfLet.NodeID;
                    filter.DateKey = 20200323;

                    // Queue-specific expectations are added only for 3306 and 3307. Any other
                    // QueueID is checked on the shared keys alone.
                    if (qfLet.QueueID == "3306")
                    {
                        filter.QueueID = "3306";
                        filter.InterflowCount = 1;
                        // The contact interflows from 3306 at TimeKey 154018 to 3307, whose
                        // TimeKey is 154032: 14 seconds later.
                        filter.TimeToInterflow = 14;
                        filter.InterflowDestination = "3307";
                        filter.TimeKey = 154018;
                    }
                    else if (qfLet.QueueID == "3307")
                    {
                        filter.QueueID = "3307";
                        filter.AnswerCount = 1;
                        // The contact enters 3307 at 154032 and is answered at 154043, which gives
                        // 11 seconds.
                        filter.TimeToAnswer = 11;
                        filter.TimeKey = 154032;
                        filter.AnsweringAgentGroup = 101;
                        filter.AgentGroup1 = 101;
                        // The offer to group 101 happens at 154040. This is the same moment as the
                        // device TimeKey of agent 2301.
                        filter.OfferedToAgentGroup1TimeStamp = "20200323 154040";
                    }

                    AssertMock(dictStats, filter, assert_name);
                    AssertFacts(dictStats, filter, "QueueFacts", $"{assert_name} {qfLet.QueueID}");
                }

            //*********************************************************************************************//
            //***** Device Facts  *******//
            //*********************************************************************************************//

            var dFacts = stats.DeviceFacts;
            // Only device 2301 is expected to produce a device fact, with a single entry under it.
            Assert.AreEqual(dFacts.Count, 1, $"{assert_name} AllDevicesFacts.Count Expected 1 was {dFacts.Count} ");
            Assert.IsTrue(dFacts.ContainsKey("2301"), $"{assert_name} AllDevicesFacts.ContainsKey(2301) does not exists ");
            Assert.AreEqual(dFacts["2301"].Values.Count, 1, $"{assert_name} AllDevicesFacts[2301].Values.Count expected 1 was {dFacts["2301"].Values.Count}");

            foreach (var dictDF in dFacts)
                foreach (var df in dictDF.Value)
                {
                    var dfLet = df.Value;
                    dictStats.Clear();
                    dictStats = null;
                    dictStats = dfLet.ToDictionary();
                    // Device facts are expected to carry 67 properties, both here and in the
                    // merged list below.
                    Assert.IsTrue(dictStats.Count == 67, $"[{assert_name}] Device Fact property count has changed [{dictStats.Count}]");

                    Assert.IsTrue(dfLet.DeviceInteractionKey != Guid.Empty, $"{assert_name} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dfLet.InteractionKey != Guid.Empty, $"{assert_name} dFact.InteractionKey != Guid.Empty");
                    // A device fact must point back to both the interaction and the queue
                    // interaction, so neither key may be empty.
                    Assert.IsTrue(dfLet.QueueInteractionKey != Guid.Empty, $"{assert_name} dFact.QueueInteractionKey != Guid.Empty");

                    filter = new ExpandoObject();
                    filter.DeviceInteractionKey = dfLet.DeviceInteractionKey;
                    filter.QueueInteractionKey = dfLet.QueueInteractionKey;
                    filter.InteractionKey = dfLet.InteractionKey;

                    if (dfLet.DeviceID == "2301")
                    {
                        filter.DeviceID = "2301";
                        filter.NodeID = "1";
                        filter.GlobalCallID = interactionKeyFilter;
                        filter.DateKey = 20200323;
                        filter.TimeKey = 154040;
                        filter.ACDCount = 1;
                        filter.ACDDuration = 9;
                        // Offered at 154040 with 3 seconds of ringing means it is answered at
                        // 154043. Completion at 154052 then gives the ACD duration of 9 seconds.
                        filter.ACDRingingTime = 3;
                        filter.CompleteTimeStamp = "20200323 154052";
                        // The other party is the queue 3307, from which the contact was delivered.
                        filter.OtherPartyDN = "3307";
                    }
                    AssertMock(dictStats, filter, $"{assert_name} {dfLet.DeviceID}");
                    // Unlike the other sections, AssertFacts gets null as the fact-type name here.
                    // The merged loop below passes "DeviceFacts".
                    AssertFacts(dictStats, filter, null, $"{assert_name} {dfLet.DeviceID}");
                }

            // The merged device facts are checked against the same values as the per-device facts,
            // except that GlobalCallID and OtherPartyDN are not expected here.
            foreach (var dfLet in stats.MergedDeviceFacts)
            {
                dictStats.Clear();
                dictStats = null;
                // The dictionary left by the previous loop is replaced for each merged fact.
                dictStats = dfLet.ToDictionary();
                Assert.IsTrue(dictStats.Count == 67, $"[{assert_name}] Device Fact property count has changed [{dictStats.Count}]");

                Assert.IsTrue(dfLet.DeviceInteractionKey != Guid.Empty, $"{assert_name} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dfLet.InteractionKey != Guid.Empty, $"{assert_name} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dfLet.QueueInteractionKey != Guid.Empty, $"{assert_name} dFact.QueueInteractionKey != Guid.Empty");

                filter = new ExpandoObject();
                filter.DeviceInteractionKey = dfLet.DeviceInteractionKey;
                filter.QueueInteractionKey = dfLet.QueueInteractionKey;
                filter.InteractionKey = dfLet.InteractionKey;

                if (dfLet.DeviceID == "2301")
                {
                    filter.DeviceID = "2301";
                    filter.NodeID = "1";
                    filter.DateKey = 20200323;
                    filter.TimeKey = 154040;
                    filter.ACDCount = 1;
                    filter.ACDDuration = 9;
                    filter.ACDRingingTime = 3;
                    filter.CompleteTimeStamp = "20200323 154052";
                }
                AssertMock(dictStats, filter, $"{assert_name} {dfLet.DeviceID}");
                // Only a merged fact for 2301 gets value expectations. Any other device is checked
                // on its three keys alone.
                AssertFacts(dictStats, filter, "DeviceFacts", $"{assert_name} {dfLet.DeviceID}");
            }
        }
    }
}
