/*
 * Builds one agent group that serves two queues on media server "1" and places two agents in it.
 * It then loads the stats manager and gets the multimedia stats for the scenario named after this
 * test. Finally it checks those stats against expected values: the interaction, customer and queue
 * facts one by one, and that there are no device or merged device facts. Setup must finish before
 * statsMgr.Load, and Load must run before the agent and queue lookups. The fields mAgt1, mAgt2,
 * mQueue1 and mQueue2 are shared with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NUnit.Framework;

using System.Data.SqlClient;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System.Reflection;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        // Media server 1 handles queues 3306 and 3307

        [Test]
        public void NoReply_SupervisorFromQueue()
        {
            // Add agents to the queues

            #region Add Agents, Queues, and AgentGroups

            Guid agent1Group = Guid.NewGuid();

            // Both agents get the same trailing "1" argument, the same key used for mMediaservers
            // below.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "1");

            Guid agent1Queue = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Riverside Electric", "3306");
            Guid agent2Queue = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Genenal Inquiries", "3307");

            yf.AddAgentGroup(Global.YoursiteDS, agent1Group, "101", "101");

            // Linking the one group to both queues with the same value makes either agent
            // reachable from either queue.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agent1Group, agent1Queue, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agent1Group, agent2Queue, 1);

            statsMgr.Load();

            // Agents and queues alike are looked up by their number with a "001" prefix, so 2301
            // becomes "0012301" and 3306 becomes "0013306".
            mAgt1 = statsMgr.Agents["0012301"];
            mAgt2 = statsMgr.Agents["0012303"];
            mQueue1 = statsMgr.Queues["0013306"];
            mQueue2 = statsMgr.Queues["0013307"];

            #endregion

            #region Build Collection of Call Events

            // The method name, "NoReply_SupervisorFromQueue", selects the scenario data under
            // TestFolder and also prefixes every assertion message.
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats results = GetStats(TestFolder, testName);

            string baseLogTag = $"CallScenarioCrediting.{testName}";

            #endregion

            #region MMStats.InteractionFact Asserts

            dynamic interactionMockFact = new ExpandoObject();
            Dictionary<String, String> interactionFacts;
            var interactionFact = results.InteractionFacts;

            interactionFacts = interactionFact.ToDictionary(true);

            // The count guards the shape of the fact: the mock below sets exactly six properties.
            Assert.IsTrue(interactionFacts.Count == 6, $"[{baseLogTag}] Interaction Fact property count has changed [{interactionFacts.Count}]");

            // The ID is copied from the result itself because it is produced at run time and
            // cannot be fixed in advance.
            interactionMockFact.InteractionID = interactionFact.InteractionID;
            // From 144727 to 144742 is 15 seconds, which is the same span expected as TimeToAnswer
            // for queue 3306.
            interactionMockFact.StartTime = "20200323 144727";
            interactionMockFact.EndTime = "20200323 144742";
            interactionMockFact.DNIS = "PowersCommision";
            interactionMockFact.ANI = "HomeOwner1";
            interactionMockFact.CallerID = "HomeOwner1";

            AssertMock(interactionFacts, interactionMockFact, $"{baseLogTag} InteractionFacts");
            AssertFacts(interactionFacts, interactionMockFact, "InteractionFacts", $"{baseLogTag} InteractionFacts");

            #endregion

            #region MMStats.CustomerFact Asserts

            var customerFact = results.CustomerFacts;

            Dictionary<String, String> customerFacts = customerFact.ToDictionary();

            // The mock below sets only nine of the thirteen properties.
            Assert.IsTrue(customerFacts.Count == 13, $"[{baseLogTag}] Customer Fact property count has changed [{customerFacts.Count}]");

            dynamic customerMockFact = new ExpandoObject();
            customerMockFact.InteractionKey = customerFact.InteractionKey;
            customerMockFact.CallerNumber = "HomeOwner1";
            customerMockFact.IsInternal = false;
            customerMockFact.HoldCount = 0;
            customerMockFact.HoldDuration = 0;
            customerMockFact.OfferedTimeStamp = "20200323 144727";
            customerMockFact.CompletedTimeStamp = "20200323 144742";
            // DateKey and TimeKey are the offered timestamp "20200323 144727" split into the
            // numbers 20200323 and 144727.
            customerMockFact.DateKey = 20200323;
            customerMockFact.TimeKey = 144727;

            AssertMock(customerFacts, customerMockFact, $"{baseLogTag} CustomerFact");
            AssertFacts(customerFacts, customerMockFact, "CustomerFacts", $"{baseLogTag} CustomerFact");

            #endregion

            #region MMStats.QueueFacts Asserts

            Dictionary<String, Dictionary<String, QueueFacts>> allQueueFacts = results.QueueFacts;

            // The outer dictionary must hold only the key 3306. Queue 3307 must produce no facts,
            // even though both agents serve it.
            Assert.AreEqual(allQueueFacts.Count, 1, $"{baseLogTag} AllQueueFacts.Count Expected 1 Was {allQueueFacts.Count}");
            Assert.IsTrue(allQueueFacts.ContainsKey("3306"), $"{baseLogTag} AllQueueFacts Expected key 3306 not found.");
            Assert.AreEqual(allQueueFacts["3306"].Values.Count, 1, $"{baseLogTag} AllQueueFacts[3306].Values.Count Expected 1 was {allQueueFacts["3306"].Values.Count}");

            // Given the checks above, this loop body runs once, for queue 3306.
            foreach (KeyValuePair<String, Dictionary<String, QueueFacts>> mriKVP in allQueueFacts)
            {
                foreach (KeyValuePair<String, QueueFacts> qKVP in mriKVP.Value)
                {
                    QueueFacts qFact = qKVP.Value;
                    Dictionary<string, string> factsQueue = qFact.ToDictionary();

                    Assert.IsTrue(factsQueue.Count == 36, $"{baseLogTag} QueueFacts property count has changed to {factsQueue.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{baseLogTag} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{baseLogTag} qFact.InteractionKey != Guid.Empty");

                    dynamic queueMockFact = new ExpandoObject();

                    // This key comes from the interaction fact, not the queue fact, so the check
                    // ties the queue record to the interaction asserted earlier.
                    queueMockFact.InteractionKey = interactionFact.InteractionID;
                    queueMockFact.QueueInteractionKey = qFact.QueueInteractionKey;
                    // QueueID and NodeID are copied from the fact itself, so they match by
                    // construction unless the branch below overrides them.
                    queueMockFact.QueueID = qFact.QueueID;
                    queueMockFact.NodeID = qFact.NodeID;
                    queueMockFact.DateKey = 20200323;

                    if (qFact.QueueID == "3306")
                    {
                        queueMockFact.QueueID = "3306";
                        queueMockFact.AnswerCount = 1;
                        queueMockFact.NoReply = 1;
                        // 15 is 144742 minus 144727, since the call is counted as answered at
                        // completion.
                        queueMockFact.TimeToAnswer = 15;
                        queueMockFact.TimeKey = 144727;
                    }

                    AssertMock(factsQueue, queueMockFact, baseLogTag);
                    AssertFacts(factsQueue, queueMockFact, "QueueFacts", $"{baseLogTag} {qFact.QueueID}");
                }
            }

            #endregion

            #region MMStats.DeviceFacts Asserts
            Dictionary<String, Dictionary<String, DeviceFacts>> allDevicesFacts = results.DeviceFacts;
            // The scenario must yield no per-device facts at all.
            Assert.AreEqual(allDevicesFacts.Count, 0, $"{baseLogTag} AllDevicesFacts.Count Expected 0 was {allDevicesFacts.Count} ");


            #endregion

            #region MMStats.MergeDeviceFacts Asserts

            List<DeviceFacts> DeviceFacts = results.MergedDeviceFacts;
            // There must also be no merged device facts.
            Assert.AreEqual(DeviceFacts.Count, 0, $"{baseLogTag} MergedDevicesFacts.Count Expected 0 was {DeviceFacts.Count} ");

            #endregion
        }
    }
}
