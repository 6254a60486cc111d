/*
 * Checks the facts produced for one recorded scenario. In that scenario a queued interaction is
 * answered by agent 2301 and has one 10-second hold. The test first inserts an agent, a queue, an
 * agent group and the link between the group and the queue, then calls Load on the device manager
 * before looking up the new agent and queue. GetStats then produces the stats object. Its
 * interaction, customer, queue, device and merged device facts are each turned into a property
 * dictionary, whose size is checked before its values are compared with an expando object of
 * expected values through AssertMock and AssertFacts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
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
        public void PickNReply_AgentWithHold()
        {

            // The same group GUID goes to both AddAgentGroup and AddAgentGroupToQueue, and that
            // shared value is what ties group 101 to the new queue.
            var agentGroupGuid = Guid.NewGuid();

            //add a new agent. We need to add the agent to the Agent table first.

            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");

            //add a new queue.
            var queueGuid = yf.AddQueueToMedia(
                Global.YoursiteDS,
                mMediaservers["1"],
                "Riverside Plumbing",
                "3310");

            //add agent group
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupGuid, "101", "101");

            //Add the agent group to the queue
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupGuid, queueGuid, 1);

            ((DeviceMgr)statsMgr).Load();

            // These lookups come only after Load. The keys are "001" followed by the agent number
            // 2301 and the queue number 3310 used above.
            mAgt1 = ((DeviceMgr)statsMgr).Agents["0012301"];
            mQueue1 = ((DeviceMgr)statsMgr).Queues["0013310"];

            // The method name, "PickNReply_AgentWithHold", selects the scenario data under
            // TestFolder and becomes part of every failure label through testName.
            string testMethodName = MethodBase.GetCurrentMethod().Name;

            var stats = GetStats(TestFolder, testMethodName); // Generates Facts

            string testName = string.Format("CallScenarioCrediting.{0}", testMethodName);

            //
            // InteractionFacts - Validation
            //

            var dic = default(System.Collections.Generic.Dictionary<string, string>);
            InteractionFacts interactionFact = stats.InteractionFacts;
            dic = interactionFact.ToDictionary(true);

            // Check property count.
            Assert.IsTrue(dic.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testName, dic.Count));

            // Check for empty properties.
            dynamic expNulls = new ExpandoObject();
            // InteractionID is generated during the run, so it is copied from the fact itself. The
            // timestamps use the form yyyyMMdd HHmmss and span 12:03:05 to 12:03:47, 42 seconds.
            expNulls.InteractionID = interactionFact.InteractionID;
            expNulls.StartTime = "20200325 120305";
            expNulls.EndTime = "20200325 120347";
            expNulls.DNIS = "12345678901"; //external caller
            expNulls.ANI = "5555550100"; //subscriber
            expNulls.CallerID = "5555550100"; //subscriber

            // Both helpers get the same dictionary and expected object. AssertFacts also receives
            // the fact table name and a label for failure messages.
            AssertMock(dic, expNulls, string.Format("{0} InteractionFacts", testName));
            AssertFacts(dic, expNulls, "InteractionFacts", string.Format("{0} InteractionFacts", testName));


            //
            // CustomerFact - Validation
            //

            CustomerFacts customerFact = stats.CustomerFacts;
            dic = customerFact.ToDictionary();

            // Check property count.
            Assert.IsTrue(dic.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", testName, dic.Count));

            // Check for empty properties.
            expNulls = new ExpandoObject();
            // Only InteractionKey is copied from the fact. Every other value is fixed by the
            // scenario.
            expNulls.InteractionKey = customerFact.InteractionKey;
            expNulls.CallerNumber = "5555550100";
            expNulls.IsInternal = false;
            expNulls.HoldCount = 1;
            // This is the single 10-second hold. The same count and duration reappear as the ACD
            // and customer hold values in the device facts below.
            expNulls.HoldDuration = 10;
            expNulls.OfferedTimeStamp = "20200325 120305";
            expNulls.AnsweredTimeStamp = "20200325 120309";
            expNulls.CompletedTimeStamp = "20200325 120347";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp, 20200325 and
            // 120305.
            expNulls.DateKey = 20200325;
            expNulls.TimeKey = 120305;
            AssertMock(dic, expNulls, string.Format("{0} CustomerFact", testName));
            AssertFacts(dic, expNulls, "CustomerFacts", string.Format("{0} CustomerFact", testName));

            //
            // QueueFacts - Validation
            //

            var queueFacts = stats.QueueFacts;

            // Exactly one queue, keyed "3310", with one inner entry is expected, so the nested
            // loops below run once.
            Assert.AreEqual(queueFacts.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", testName, queueFacts.Count));
            Assert.IsTrue(queueFacts.ContainsKey("3310"), string.Format("{0} AllQueueFacts Expected key 3310 not found.", testName));
            Assert.AreEqual(queueFacts["3310"].Values.Count, 1, string.Format("{0} AllQueueFacts[3310].Values.Count Expected 1 was {1}", testName, queueFacts["3310"].Values.Count));

            foreach (var keypair in queueFacts)
            {
                foreach (var qKp in keypair.Value)
                {
                    var qFact = qKp.Value;
                    dic = qFact.ToDictionary();
                    // Check property count.
                    Assert.IsTrue(dic.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", testName, dic.Count));

                    // The keys must be non-empty GUIDs because they are copied into the expected
                    // values below. There, comparing them with themselves could not catch an unset
                    // key.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", testName));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", testName));

                    dynamic expectedEmptyProps = new ExpandoObject();
                    // The queue fact's InteractionKey must equal the interaction fact's
                    // InteractionID, which links the two sets of facts.
                    expectedEmptyProps.InteractionKey = interactionFact.InteractionID;
                    expectedEmptyProps.QueueInteractionKey = qFact.QueueInteractionKey;
                    expectedEmptyProps.QueueID = qFact.QueueID;

                    expectedEmptyProps.NodeID = qFact.NodeID;
                    expectedEmptyProps.DateKey = 20200325;
                    // This second assignment replaces the QueueID copied from qFact above, so the
                    // fact must really hold "3310".
                    expectedEmptyProps.QueueID = "3310";

                    expectedEmptyProps.AnswerCount = 1;
                    // TimeToAnswer matches the customer fact's offered time 120305 and answered
                    // time 120309, which are 4 seconds apart. 120309 is also the time group 101 is
                    // offered the interaction.
                    expectedEmptyProps.TimeToAnswer = 4;

                    expectedEmptyProps.TimeKey = 120305;
                    expectedEmptyProps.AnsweringAgentGroup = "101";
                    expectedEmptyProps.AgentGroup1 = "101";
                    expectedEmptyProps.OfferedToAgentGroup1TimeStamp = "20200325 120309";

                    AssertMock(dic, expectedEmptyProps, testName);
                    AssertFacts(dic, expectedEmptyProps, "QueueFacts", string.Format("{0} {1}", testName, qFact.QueueID));

                }
            }

            //
            // DeviceFacts - Validation
            //

            var deviceFacts = stats.DeviceFacts;

            // Only agent 2301 should have device facts, with one entry under it.
            Assert.AreEqual(deviceFacts.Count, 1, String.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", testName, deviceFacts.Count));
            Assert.IsTrue(deviceFacts.ContainsKey("2301"), String.Format("{0} AllDevicesFacts.ContainsKey(2301) does not exists ", testName));
            Assert.AreEqual(deviceFacts["2301"].Values.Count, 1, String.Format("{0} AllDevicesFacts[2301].Values.Count expected 1 was {1}", testName, deviceFacts["2301"].Values.Count));

            foreach (var keypair in deviceFacts)
            {
                foreach (var devKP in keypair.Value)
                {
                    DeviceFacts devFact = devKP.Value;
                    // At this point dic still holds the queue fact dictionary, which is cleared
                    // before it is replaced by this device fact's properties.
                    dic.Clear();
                    dic = null;
                    dic = devFact.ToDictionary();

                    // Check property count.
                    Assert.IsTrue(dic.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, dic.Count));

                    // Confirmation validation
                    Assert.IsTrue(devFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", testName));
                    Assert.IsTrue(devFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", testName));
                    // A device fact must carry all three keys, including the queue key that links
                    // it to the queue fact checked above.
                    Assert.IsTrue(devFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", testName));

                    dynamic expectedEmptyProps = new ExpandoObject();
                    expectedEmptyProps.DeviceInteractionKey = devFact.DeviceInteractionKey;
                    expectedEmptyProps.QueueInteractionKey = devFact.QueueInteractionKey;
                    expectedEmptyProps.InteractionKey = devFact.InteractionKey;
                    expectedEmptyProps.DeviceID = "2301";
                    expectedEmptyProps.NodeID = "1";
                    expectedEmptyProps.GlobalCallID = "1K7WVvbg";

                    expectedEmptyProps.DateKey = 20200325;
                    // The device TimeKey is 120309, the answer time, not the 120305 offer time
                    // used for the customer and queue facts.
                    expectedEmptyProps.TimeKey = 120309;
                    expectedEmptyProps.ACDCount = 1;
                    // ACDDuration 38 is the time from the answer at 120309 to completion at
                    // 120347.
                    expectedEmptyProps.ACDDuration = 38;
                    expectedEmptyProps.ACDRingingTime = 0;
                    expectedEmptyProps.ACDHoldCount = 1;
                    expectedEmptyProps.ACDHoldDuration = 10;
                    expectedEmptyProps.CustomerHoldCount = 1;
                    expectedEmptyProps.CustomerHoldDuration = 10;
                    expectedEmptyProps.CompleteTimeStamp = "20200325 120347";
                    expectedEmptyProps.OtherPartyDN = "3310";
                    // OtherPartyDN "3310" is the queue number, and Picked is expected as 1.
                    expectedEmptyProps.Picked = 1;
                    AssertMock(dic, expectedEmptyProps, string.Format("{0} {1}", testName, devFact.DeviceID));
                    // No fact table name is passed here, while the merged device check below
                    // passes "DeviceFacts".
                    AssertFacts(dic, expectedEmptyProps, null, string.Format("{0} {1}", testName, devFact.DeviceID));
                }
            }

            // Merged device facts are checked against the same values as the per-device fact,
            // except OtherPartyDN and GlobalCallID.
            foreach (var mergedDeviceFact in stats.MergedDeviceFacts)
            {
                // dic is non-null here because the loops above assigned it, and the count
                // assertions before them require at least one entry each.
                dic.Clear();
                dic = null;
                dic = mergedDeviceFact.ToDictionary();

                // Check property count.
                Assert.IsTrue(dic.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, dic.Count));

                // Confirmation validation
                Assert.IsTrue(mergedDeviceFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", testName));
                Assert.IsTrue(mergedDeviceFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", testName));
                Assert.IsTrue(mergedDeviceFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", testName));

                dynamic expectedEmptyProps = new ExpandoObject();
                expectedEmptyProps.DeviceInteractionKey = mergedDeviceFact.DeviceInteractionKey;
                expectedEmptyProps.QueueInteractionKey = mergedDeviceFact.QueueInteractionKey;
                expectedEmptyProps.InteractionKey = mergedDeviceFact.InteractionKey;
                expectedEmptyProps.DeviceID = "2301";
                expectedEmptyProps.NodeID = "1";

                expectedEmptyProps.DateKey = 20200325;
                // As in the per-device fact, the time key is the answer time, and the 38-second
                // ACDDuration runs from 120309 to 120347.
                expectedEmptyProps.TimeKey = 120309;
                expectedEmptyProps.ACDCount = 1;
                expectedEmptyProps.ACDDuration = 38;
                expectedEmptyProps.ACDRingingTime = 0;
                expectedEmptyProps.ACDHoldCount = 1;
                expectedEmptyProps.ACDHoldDuration = 10;
                expectedEmptyProps.CustomerHoldCount = 1;
                expectedEmptyProps.CustomerHoldDuration = 10;
                expectedEmptyProps.CompleteTimeStamp = "20200325 120347";
                expectedEmptyProps.Picked = 1;

                AssertMock(dic, expectedEmptyProps, string.Format("{0} {1}", testName, mergedDeviceFact.DeviceID));
                AssertFacts(dic, expectedEmptyProps, "DeviceFacts", string.Format("{0} {1}", testName, mergedDeviceFact.DeviceID));
            }

        }
    }
}
