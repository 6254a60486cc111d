/*
 * Sets up one agent, one chat queue and an agent group joining them, then loads the device
 * manager. It then reads the stats that GetStats returns for this test and checks the interaction,
 * customer, queue, device and merged device facts. Each fact is flattened with ToDictionary and
 * its property count is asserted. The values are then compared with an ExpandoObject of expected
 * values through AssertMock and AssertFacts. The expected times come from one chat: offered
 * 17:25:44, answered 10 s later, held 13 s, completed 17:26:36.
 */
using NUnit.Framework;
using Fact = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;


using System;
using System.Linq;

using System.Reflection;

using System.Dynamic;
using jaltaRen.BAL.DataAnalysis.Devices;



namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void AnsACDWithHold()
        {
            Guid aGUID;
            // The method name is passed to GetStats and used in every assertion tag, so renaming
            // the test changes both.
            string methodName = MethodBase.GetCurrentMethod().Name;

            // One fresh GUID identifies the agent group, and the two agent-group calls below must
            // receive the same value.
            aGUID = Guid.NewGuid();

            // Set up the devices used by the scenario.
            yf.AddAgent(Global.YoursiteDS, 1401, true, true, "1");
            // The queue id returned here is what attaches the agent group to this queue at
            // priority argument 1.
            var chatQID = yf.AddQueueToMedia(
                Global.YoursiteDS, mMediaservers["1"], "DemoChatQ", "4001");


            // Group number 101 reappears later as AnsweringAgentGroup and AgentGroup1 in the queue
            // fact.
            yf.AddAgentGroup(Global.YoursiteDS, aGUID, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, aGUID, chatQID, 1);
            ((DeviceMgr)statsMgr).Load();


            // These lookups run after Load, so the added devices must already be registered. Note
            // that the keys are "0011401" and "0014001", not the bare ids used when adding.
            mAgt1 = ((DeviceMgr)statsMgr).Agents["0011401"];
            mQueue1 = ((DeviceMgr)statsMgr).Queues["0014001"];
            

           

            // stats must be a Fact.BaseStats, since the cast below throws InvalidCastException
            // otherwise.
            var stats = GetStats(TestFolder, methodName);
            var testTag = $"CallScenarioCrediting.{methodName}";


            // If these items do not match then the stats need to be reviewed
            dynamic matchItem = new ExpandoObject();
            var scenarioStats = (Fact.BaseStats)stats;
            var iFact = scenarioStats.InteractionFacts;
            // Unlike the other facts, ToDictionary is called with true here.
            var iFactValues = iFact.ToDictionary(true);
            // The count guard forces the expected values to be reviewed whenever the fact gains or
            // loses a property.
            Assert.IsTrue(iFactValues.Count == 6, $"[{testTag}] Interaction Fact property count has changed [{iFactValues.Count}]");

                // InteractionID is copied from the actual fact, so it always matches, and only its
                // presence in the dictionary is checked.
                matchItem.InteractionID = iFact.InteractionID;
                matchItem.StartTime = "20200323 172544";
                // The interaction spans 17:25:44 to 17:26:36, which is 52 seconds.
                matchItem.EndTime = "20200323 172636";
                matchItem.DNIS = "4001";
                matchItem.ANI = "visitor@chat.example";
                matchItem.CallerID = "Visitor";

            AssertMock(iFactValues, matchItem, $"{testTag} InteractionFacts");
            AssertFacts(iFactValues, matchItem, "InteractionFacts", $"{testTag} InteractionFacts");



            // If these items do not match then the stats need to be reviewed
            var cFact = scenarioStats.CustomerFacts;
            var cFactValues = cFact.ToDictionary();
            // The fact has 13 properties, but only the 10 set below are compared.
            Assert.IsTrue(cFactValues.Count == 13, $"[{testTag}] Customer Fact property count has changed [{cFactValues.Count}]");

            // A new ExpandoObject is created so properties from the previous comparison are not
            // carried into this one.
            matchItem = new ExpandoObject();
                matchItem.InteractionKey = cFact.InteractionKey;
                matchItem.CallerNumber = "visitor@chat.example";
                matchItem.IsInternal = false;
                matchItem.HoldCount = 1;
                // The single hold lasted 13 s, matching ACDHoldDuration and CustomerHoldDuration
                // in the device facts.
                matchItem.HoldDuration = 13;
                matchItem.OfferedTimeStamp = "20200323 172544";
                // Answered at 17:25:54, 10 s after the offer, which gives TimeToAnswer 10 and
                // ACDRingingTime 10 below.
                matchItem.AnsweredTimeStamp = "20200323 172554";
                matchItem.CompletedTimeStamp = "20200323 172636";
                matchItem.DateKey = 20200323;
                matchItem.TimeKey = 172544;

            AssertMock(cFactValues, matchItem, $"{testTag} CustomerFact");
            AssertFacts(cFactValues, matchItem, "CustomerFacts", $"{testTag} CustomerFact");


            var allQueueFacts = scenarioStats.QueueFacts;
            Assert.AreEqual(allQueueFacts.Count, 1, $"{testTag} AllQueueFacts.Count Expected 1 Was {allQueueFacts.Count}");
            Assert.IsTrue(allQueueFacts.ContainsKey("4001"), $"{testTag} AllQueueFacts Expected key 4001 not found.");
            // Exactly one queue fact exists under key "4001", so the nested loops below run once.
            Assert.AreEqual(allQueueFacts["4001"].Values.Count, 1, $"{testTag} AllQueueFacts[4001].Values.Count Expected 1 was {allQueueFacts["4001"].Values.Count}");

            // DeviceKey, QueueFacts
            foreach (var queueFacts in allQueueFacts)
            {
                // QueueInteractionKey, QueueFact
                foreach (var queueFact in queueFacts.Value)
                {
                    var qFact = queueFact.Value;
                    var qFactValues = qFact.ToDictionary();
                    Assert.IsTrue(qFactValues.Count == 36, $"{testTag} QueueFacts property count has changed to {qFactValues.Count}");


                    // Both keys must be non-empty GUIDs before they are copied into the expected
                    // values.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{testTag} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{testTag} qFact.InteractionKey != Guid.Empty");

                    matchItem = new ExpandoObject();

                        // Comparing against the interaction fact's InteractionID ties this queue
                        // fact to the same interaction.
                        matchItem.InteractionKey = iFact.InteractionID;
                        matchItem.QueueInteractionKey = qFact.QueueInteractionKey;
                        matchItem.QueueID = qFact.QueueID;
                        matchItem.NodeID = qFact.NodeID;
                        matchItem.DateKey = 20200323;

                        // This later assignment replaces the QueueID copied from qFact, so the
                        // literal "4001" is what gets compared.
                        matchItem.QueueID = "4001";

                        matchItem.AnswerCount = 1;
                        matchItem.TimeToAnswer = 10;
                        matchItem.TimeKey = 172544;
                        // 101 is the agent group created at setup, which both offered and answered
                        // the chat.
                        matchItem.AnsweringAgentGroup = 101;
                        matchItem.AgentGroup1 = 101;
                        matchItem.OfferedToAgentGroup1TimeStamp = "20200323 172544";

                    AssertMock(qFactValues, matchItem, $"{testTag}");
                    AssertFacts(qFactValues, matchItem, "QueueFacts", $"{testTag} {qFact.QueueID}");

                }
            }


            var allDevicesFacts = scenarioStats.DeviceFacts;


            Assert.AreEqual(allDevicesFacts.Count, 1, $"{testTag} AllDevicesFacts.Count Expected 1 was {allDevicesFacts.Count} ");
            Assert.IsTrue(allDevicesFacts.ContainsKey("1401"), $"{testTag} AllDevicesFacts.ContainsKey(1401) does not exists ");
            Assert.AreEqual(allDevicesFacts["1401"].Values.Count, 1, $"{testTag} AllDevicesFacts[1401].Values.Count expected 1 was {allDevicesFacts["1401"].Values.Count}");

            // Device Key, device Facts
            foreach (var deviceFacts in allDevicesFacts)
            {
                // DeviceInteractionKey, DeviceFact
                foreach (var deviceFact in deviceFacts.Value)
                {
                    var dFact = deviceFact.Value;
                    var dFactValues = dFact.ToDictionary();
                    // Device facts carry 67 properties, and only the subset set below is compared.
                    Assert.IsTrue(dFactValues.Count == 67, $"[{testTag}] Device Fact property count has changed [{dFactValues.Count}]");



                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{testTag} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{testTag} dFact.InteractionKey != Guid.Empty");
                    // The device fact must link to the queue leg as well as to the interaction.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{testTag} dFact.QueueInteractionKey != Guid.Empty");

                    matchItem = new ExpandoObject();

                        // The three keys are copied from the fact itself, so they match by
                        // construction and the GUID checks above carry the real test.
                        matchItem.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        matchItem.QueueInteractionKey = dFact.QueueInteractionKey;
                        matchItem.InteractionKey = dFact.InteractionKey;

                        matchItem.DeviceID = "1401";
                        matchItem.NodeID = "1";
                        matchItem.GlobalCallID = "NjzAEyP";

                        matchItem.DateKey = 20200323;
                        matchItem.TimeKey = 172544;
                        
                        matchItem.ACDHoldCount = 1;
                        matchItem.ACDHoldDuration = 13;
                        matchItem.CustomerHoldCount = 1;
                        matchItem.CustomerHoldDuration = 13;

                        matchItem.ACDCount = 1;
                        // The ACD duration runs from answer at 17:25:54 to completion at 17:26:36,
                        // which is 42 s, and includes the 13 s hold.
                        matchItem.ACDDuration = 42;
                        matchItem.ACDRingingTime = 10;
                        matchItem.CompleteTimeStamp = "20200323 172636";
                        // The agent's other party is the queue DN the chat arrived through.
                        matchItem.OtherPartyDN = "4001";

                    AssertMock(dFactValues, matchItem, $"{testTag} {dFact.DeviceID}");
                    // AssertFacts receives null as its third argument here, whereas the merged
                    // loop passes "DeviceFacts".
                    AssertFacts(dFactValues, matchItem, null, $"{testTag} {dFact.DeviceID}");
                }
            }

            // Check that the agg device facts have been generated
            var aggFacts = scenarioStats.MergedDeviceFacts;
            // Each merged fact is checked against the same values as the per-device fact, except
            // GlobalCallID and OtherPartyDN, which are not compared.
            foreach (var deviceFact in aggFacts)
            {
                var dFact = deviceFact;
                var dFactValues = dFact.ToDictionary();
                // Merged facts share the 67-property shape of device facts.
                Assert.IsTrue(dFactValues.Count == 67, $"[{testTag}] Device Fact property count has changed [{dFactValues.Count}]");



                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{testTag} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{testTag} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{testTag} dFact.QueueInteractionKey != Guid.Empty");

                matchItem = new ExpandoObject();

                matchItem.DeviceInteractionKey = dFact.DeviceInteractionKey;
                matchItem.QueueInteractionKey = dFact.QueueInteractionKey;
                matchItem.InteractionKey = dFact.InteractionKey;

                matchItem.DeviceID = "1401";
                matchItem.NodeID = "1";

                matchItem.DateKey = 20200323;
                matchItem.TimeKey = 172544;

                matchItem.ACDHoldCount = 1;
                matchItem.ACDHoldDuration = 13;
                matchItem.CustomerHoldCount = 1;
                matchItem.CustomerHoldDuration = 13;

                matchItem.ACDCount = 1;
                matchItem.ACDDuration = 42;
                matchItem.ACDRingingTime = 10;
                matchItem.CompleteTimeStamp = "20200323 172636";

                AssertMock(dFactValues, matchItem, $"{testTag} {dFact.DeviceID}");
                // Both helpers receive the same dictionary and expected values, and the tag
                // includes the device id to identify which fact failed.
                AssertFacts(dFactValues, matchItem, "DeviceFacts", $"{testTag} {dFact.DeviceID}");
            }

        }

    }
}
