/*
 * Sets up one agent 4010, a queue 3101 on media server "1" and agent group 101 serving that queue,
 * then loads stored statistics for a single email interaction and checks the facts derived from
 * it. For each fact kind (interaction, customer, queue, per-device and merged device), the
 * property count is asserted first, so a property added to or removed from a fact class fails
 * here. Expected values are then collected in an ExpandoObject and compared with the fact's
 * dictionary by AssertMock and AssertFacts. The timestamps describe an email answered 13 seconds
 * after it was offered and completed 35 seconds after it was answered, with no hold.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void AnsACDNoWT()
        {
            // A fresh group ID keeps repeated runs from clashing, and the same ID has to be passed
            // to both AddAgentGroup and AddAgentGroupToQueue so the group is attached to this
            // queue.
            var groupID = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 4010, true, true, "1");
            var queueID = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "EmailQueue1", "3101");
            yf.AddAgentGroup(Global.YoursiteDS, groupID, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, groupID, queueID, 1);

            // Load has to run after the yf setup calls, or the agent and queue lookups below would
            // not find the entries just added.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0014010"];
            mQueue1 = statsMgr.Queues["0013101"];


            // The test's own method name selects the recorded data under TestFolder, so renaming
            // the method changes which data GetStats reads.
            var methodName = MethodBase.GetCurrentMethod().Name;
            var mms = GetStats(TestFolder, methodName);

            var testName = $"{nameof(EmailScenarioTests)}.{methodName}";
            dynamic exeFact = new ExpandoObject();
            Dictionary<string, string> factDict;

            #region InteractionFact!!!!!!!!!!!!!!!!!
            var iFact = mms.InteractionFacts;
            // The count of 6 equals the five fixed values set below plus InteractionID, which is
            // copied from the fact itself.
            factDict = iFact.ToDictionary(true);
            Assert.IsTrue(factDict.Count == 6, $"[{testName}] Interaction Fact property count has changed [{factDict.Count}]");

            // Generated keys cannot be predicted, so they are copied from the fact under test and
            // only the fixed values are really compared.
            exeFact.InteractionID = iFact.InteractionID;
            exeFact.StartTime = "20180314 102444";
            exeFact.EndTime = "20180314 102532";
            exeFact.DNIS = "support.inbox@mailhost.example";
            exeFact.ANI = "sample.customer@customer.example";
            exeFact.CallerID = "Sample Customer";

            AssertMock(factDict, exeFact, $"{testName} InteractionFacts");
            AssertFacts(factDict, exeFact, "InteractionFacts", $"{testName} InteractionFacts");
            #endregion
  
            #region CustomerFactCalled/Calling
            var cFact = mms.CustomerFacts;
            factDict = cFact.ToDictionary();
            // Only some of the 13 customer fact properties get expected values here; the rest are
            // counted but not set.
            Assert.IsTrue(factDict.Count == 13, $"[{testName}] Customer Fact property count has changed [{factDict.Count}]");

            exeFact = new ExpandoObject();
            exeFact.InteractionKey = cFact.InteractionKey;
            exeFact.CallerNumber = "sample.customer@customer.example";
            exeFact.IsInternal = false;
            // Zero hold count and duration match a run with no hold between answer and completion.
            exeFact.HoldCount = 0;
            exeFact.HoldDuration = 0;
            exeFact.OfferedTimeStamp = "20180314 102444";
            // The offered, answered and completed times sit at 10:24:44, 10:24:57 and 10:25:32, so
            // answering took 13 seconds and handling took 35 seconds.
            exeFact.AnsweredTimeStamp = "20180314 102457";
            exeFact.CompletedTimeStamp = "20180314 102532";
            exeFact.DateKey = 20180314;
            // The date and time keys are the date and time parts of the offered timestamp.
            exeFact.TimeKey = 102444;

            AssertMock(factDict, exeFact, $"{testName} CustomerFact");
            AssertFacts(factDict, exeFact, "CustomerFacts", $"{testName} CustomerFact");

            #endregion

            #region QueueFact
            var allQueueFacts = mms.QueueFacts;

            // Exactly one queue, keyed by "3101", with exactly one fact under it, so the loops
            // below run once.
            Assert.AreEqual(allQueueFacts.Count, 1, $"{testName} AllQueueFacts.Count Expected 1 Was {allQueueFacts.Count}");
            Assert.IsTrue(allQueueFacts.ContainsKey("3101"), $"{testName} AllQueueFacts Expected key 3101 not found.");
            Assert.AreEqual(allQueueFacts["3101"].Values.Count, 1, $"{testName} AllQueueFacts[3101].Values.Count Expected 1 was {allQueueFacts["3101"].Values.Count}");
            
            foreach (var kvp1 in allQueueFacts)
            {
                foreach (var kvp2 in kvp1.Value)
                {
                    var qFact = kvp2.Value;
                    factDict = qFact.ToDictionary();
                    Assert.IsTrue(factDict.Count == 36, $"{testName} QueueFacts property count has changed to {factDict.Count}");
                    // Both keys must be generated; an empty GUID would mean the fact was never
                    // tied to its interaction.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{testName} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{testName} qFact.InteractionKey != Guid.Empty");

                    factDict = qFact.ToDictionary();
                    exeFact = new ExpandoObject();

                    // The queue fact's InteractionKey is expected to equal the interaction fact's
                    // InteractionID, which links the two fact tables.
                    exeFact.InteractionKey = iFact.InteractionID;
                    exeFact.QueueInteractionKey = qFact.QueueInteractionKey;

                    exeFact.QueueID = qFact.QueueID;
                    exeFact.NodeID = qFact.NodeID;

                    exeFact.DateKey = 20180314;
                    // This replaces the QueueID copied from qFact two lines above, so the queue ID
                    // is checked against the literal "3101".
                    exeFact.QueueID = "3101";

                    exeFact.AnswerCount = 1;
                    // TimeToAnswer of 13 is the gap from the offered time (102444) to the answered
                    // time (102457) in the customer fact.
                    exeFact.TimeToAnswer = 13;


                    exeFact.TimeKey = 102444;
                    // Group 101 is both the answering group and the first group offered the email,
                    // because it is the only group attached to the queue.
                    exeFact.AnsweringAgentGroup = 101;
                    exeFact.AgentGroup1 = 101;
                    exeFact.OfferedToAgentGroup1TimeStamp = "20180314 102444";

                    AssertMock(factDict, exeFact, testName);
                    AssertFacts(factDict, exeFact, "QueueFacts", $"{testName} {qFact.QueueID}");
                }
            }
            #endregion

            #region Device Fact
            var allDevicesFacts = mms.DeviceFacts;

            // Exactly one device fact, for agent 4010, is expected, since only one agent was set
            // up.
            Assert.AreEqual(allDevicesFacts.Count, 1, $"{testName} AllDevicesFacts.Count Expected 1 was {allDevicesFacts.Count} ");
            Assert.IsTrue(allDevicesFacts.ContainsKey("4010"), $"{testName} AllDevicesFacts.ContainsKey(4010) does not exists ");
            Assert.AreEqual(allDevicesFacts["4010"].Values.Count, 1, $"{testName} AllDevicesFacts[4010].Values.Count expected 1 was {allDevicesFacts["4010"].Values.Count}");

            foreach (var kvp1 in allDevicesFacts)
            {
                foreach (var kvp2 in kvp1.Value)
                {
                    var dFact = kvp2.Value;
                    factDict.Clear();

                    factDict = dFact.ToDictionary();
                    // Device facts carry 67 properties; the merged device facts below are checked
                    // against the same count.
                    Assert.IsTrue(factDict.Count == 67, $"[{testName}] Device Fact property count has changed [{factDict.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{testName} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{testName} dFact.InteractionKey != Guid.Empty");
                    // A device fact must carry all three keys so it can be joined to both its
                    // queue fact and its interaction.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{testName} dFact.QueueInteractionKey != Guid.Empty");

                    exeFact = new ExpandoObject();
                    exeFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    exeFact.QueueInteractionKey = dFact.QueueInteractionKey;
                    exeFact.InteractionKey = dFact.InteractionKey;
                    exeFact.DeviceID = "4010";
                    exeFact.NodeID = "1";

                    exeFact.GlobalCallID = "npNUPo";

                    exeFact.DateKey = 20180314;
                    exeFact.TimeKey = 102444;

                    exeFact.ACDCount = 1;
                    // ACDDuration of 35 is the time from answer (102457) to completion (102532);
                    // ACDRingingTime of 13 is the time from offer to answer.
                    exeFact.ACDDuration = 35;

                    exeFact.ACDRingingTime = 13;

                    exeFact.CompleteTimeStamp = "20180314 102532";

                    // The other party is queue 3101, so the device fact records that the email
                    // reached the agent through the queue.
                    exeFact.OtherPartyDN = "3101";

                    AssertMock(factDict, exeFact, $"{testName} {dFact.DeviceID}");
                    // A null table name is passed here, while the merged facts below pass
                    // "DeviceFacts".
                    AssertFacts(factDict, exeFact, null, $"{testName} {dFact.DeviceID}");
                }
            }

            // The merged device facts get the same checks as the per-device facts, except that
            // GlobalCallID and OtherPartyDN are not set in their expected values.
            foreach (var kvp1 in mms.MergedDeviceFacts)
            {
                var mergedFacts = kvp1;
                factDict.Clear();
                factDict = mergedFacts.ToDictionary();
                Assert.IsTrue(factDict.Count == 67, $"[{testName}] Device Fact property count has changed [{factDict.Count}]");

                Assert.IsTrue(mergedFacts.DeviceInteractionKey != Guid.Empty, $"{testName} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(mergedFacts.InteractionKey != Guid.Empty, $"{testName} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(mergedFacts.QueueInteractionKey != Guid.Empty, $"{testName} dFact.QueueInteractionKey != Guid.Empty");

                exeFact = new ExpandoObject();
                exeFact.DeviceInteractionKey = mergedFacts.DeviceInteractionKey;
                exeFact.QueueInteractionKey = mergedFacts.QueueInteractionKey;
                exeFact.InteractionKey = mergedFacts.InteractionKey;
                // The same agent 4010 on node "1" is expected, so merging must not change the
                // device or node identity.
                exeFact.DeviceID = "4010";
                exeFact.NodeID = "1";

                exeFact.DateKey = 20180314;
                exeFact.TimeKey = 102444;

                exeFact.ACDCount = 1;
                exeFact.ACDDuration = 35;

                exeFact.ACDRingingTime = 13;

                exeFact.CompleteTimeStamp = "20180314 102532";

                AssertMock(factDict, exeFact, $"{testName} {mergedFacts.DeviceID}");
                AssertFacts(factDict, exeFact, "DeviceFacts", $"{testName} {mergedFacts.DeviceID}");
                
            }
            #endregion
        }
    }
}
