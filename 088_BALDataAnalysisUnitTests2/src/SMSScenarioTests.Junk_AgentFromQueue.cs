/*
 * Tests an SMS scenario in which an interaction offered to a queue is credited as junk. It
 * registers an agent, a queue "3310" on media server "1" and an agent group linked to that queue,
 * then loads the stats manager. Stats computed from the test folder are compared with expected
 * values built as ExpandoObjects, first for interaction facts, then customer facts, then queue
 * facts. It also checks that no device facts were produced. The current method name picks the data
 * set and prefixes every assertion message.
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
        public void Junk_AgentFromQueue()
        {
            // Fresh id for this run, used as the key of the agent group created below and of its
            // link to the queue.
            var agentGuid = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            var queueGuid = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Northwind Supply", "3310");
            yf.AddAgentGroup(Global.YoursiteDS, agentGuid, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGuid, queueGuid, 1);
            // Read by reflection so the data lookup and the messages follow the test method's own
            // name.
            var currentMethod = MethodBase.GetCurrentMethod().Name;

            // Load must run after the setup calls so the agent and queue added above can be read
            // back from it.
            statsMgr.Load();
            this.mAgt1 = statsMgr.Agents["0012301"];
            this.mQueue1 = statsMgr.Queues["0013310"];

            #region right

            // Stats are looked up by test folder and method name, so renaming the method changes
            // which data is read.
            var s = GetStats(TestFolder, currentMethod);
            var msg = string.Format("CallScenarioCrediting.{0}", currentMethod);

            // INTERACTION FACTS TESTS

            var interactionFacts = new ExpandoObject() as dynamic;
            var baseInteraction = s.InteractionFacts;
            var facts = baseInteraction.ToDictionary(true);
            // A change in the fact type's property count fails here first, signalling that the
            // expected objects below may need new fields.
            Assert.IsTrue(facts.Count == 6, "[" + msg + "] Interaction Fact property count has changed " +
                                            "[" + facts.Count + "]");
            // test base class entity crud
            interactionFacts.InteractionID = baseInteraction.InteractionID;
            interactionFacts.StartTime = "20200325 120219";
            interactionFacts.EndTime = "20200325 120227";
            interactionFacts.DNIS = "12345678901";
            interactionFacts.ANI = "5555550100";
            interactionFacts.CallerID = "5555550100";
            AssertMock(facts, interactionFacts, msg + " InteractionFacts");
            // Entity crud
            AssertFacts(facts, interactionFacts,
                        "InteractionFacts",
                        msg + " InteractionFacts");

            var customerFacts = s.CustomerFacts;

            facts = customerFacts.ToDictionary();
            Assert.IsTrue(facts.Count == 13, "[" + msg + "] Customer Fact property count has changed [" + facts.Count + "]");

            dynamic customerFactsExpected = new ExpandoObject() as dynamic;
            // Copied from the actual value for the same reason as the interaction id.
            customerFactsExpected.InteractionKey = customerFacts.InteractionKey;
            customerFactsExpected.CallerNumber = "5555550100";
            customerFactsExpected.IsInternal = false;
            customerFactsExpected.HoldCount = 0;
            customerFactsExpected.HoldDuration = 0;
            customerFactsExpected.OfferedTimeStamp = "20200325 120219";
            // One second earlier than the interaction EndTime of 120227.
            customerFactsExpected.CompletedTimeStamp = "20200325 120226";
            customerFactsExpected.DateKey = 20200325;
            customerFactsExpected.TimeKey = 120219;

            AssertMock(facts, customerFactsExpected, msg + " CustomerFact");

            AssertFacts(facts,
                        customerFactsExpected, "CustomerFacts", msg + " CustomerFact");

            var allQueuedFacts = s.QueueFacts;
            Assert.AreEqual(allQueuedFacts.Count,
                            1,
                            $"{msg} AllQueueFacts.Count Expected 1 Was {allQueuedFacts.Count}");

            Assert.IsTrue(allQueuedFacts.ContainsKey("3310"),
                          $"{msg} AllQueueFacts Expected key 3310 not found.");

            // Exactly one queue fact is expected under key "3310".
            Assert.AreEqual(allQueuedFacts["3310"].Values.Count, 1,
                            $"{msg} AllQueueFacts[3310].Values.Count Expected 1 was {allQueuedFacts["3310"].Values.Count}");

            // Iterates every queue and every fact within it, although the counts above allow only
            // one.
            foreach (var queue in allQueuedFacts)
            {
                foreach (var queueFact in queue.Value)
                {
                    var qFact = queueFact.Value;
                    facts = qFact.ToDictionary();
                    Assert.IsTrue(facts.Count == 36, msg + " QueueFacts property count has changed to " + facts.Count);

                    // Test linking guids
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty,
                                  $"{msg} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty,
                                  $"{msg} qFact.InteractionKey != Guid.Empty");
                    dynamic qFactExpected = new ExpandoObject() as dynamic;
                    // Taken from the interaction fact rather than the queue fact, so equality
                    // checks that the queue fact links to this interaction.
                    qFactExpected.InteractionKey = baseInteraction.InteractionID;
                    qFactExpected.QueueInteractionKey = qFact.QueueInteractionKey;
                    qFactExpected.QueueID = qFact.QueueID;
                    qFactExpected.NodeID = qFact.NodeID;
                    qFactExpected.DateKey = Convert.ToInt32("20200325");
                    // Replaces the QueueID copied just above, so the expectation is the literal
                    // "3310".
                    qFactExpected.QueueID = "3310";
                    qFactExpected.AnswerCount = 1;
                    qFactExpected.NoReply = 1;
                    qFactExpected.Junk = 1;
                    // Seven seconds matches the gap between the customer OfferedTimeStamp 120219
                    // and CompletedTimeStamp 120226.
                    qFactExpected.TimeToAnswer = Convert.ToInt32("7");
                    qFactExpected.TimeKey = 120219;
                    AssertMock(facts, qFactExpected, $"{msg}");

                    AssertFacts(facts, qFactExpected,
                                "QueueFacts",
                                $"{msg} {qFact.QueueID}");
                }
            }

            var allDevicesFacts = s.DeviceFacts;
            // This scenario should produce no per-device facts.
            Assert.AreEqual(allDevicesFacts.Count, 0,
                            $"{msg} AllDevicesFacts.Count Expected 1 was {allDevicesFacts.Count} ");

            var mergedDeviceFacts = s.MergedDeviceFacts;
            // Merged device facts must also be empty.
            Assert.AreEqual(mergedDeviceFacts.Count, 0,
                            $"{msg} MergedDevicesFacts.Count Expected 1 was {mergedDeviceFacts.Count} ");

            #endregion right
        }
    }
}
