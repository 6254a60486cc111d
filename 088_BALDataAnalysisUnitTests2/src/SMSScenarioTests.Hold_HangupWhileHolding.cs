/*
 * An NUnit test that registers agent 2301, queue 3310 on media server "1" and agent group 101
 * serving that queue, then loads the statistics manager and builds stats for the scenario named
 * after this test method. Each fact group (interaction, customer, queue, device and merged device
 * facts) goes through the same steps. Its dictionary form is checked for its property count, then
 * compared with an ExpandoObject of expected values through AssertMock and AssertFacts. The
 * expected values describe one call offered at 14:25:22, answered at 14:25:28, held for 34 seconds
 * and completed at 14:26:22.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using System.Reflection;
using System.Dynamic;
using System.Linq;

using jaltaRen.BAL.DataAnalysis;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        #region Public Methods

        #region Scenario 1: Answered Calls

        [Test]
        public void Hold_HangupWhileHolding()
        {
            // The group ID is generated here because the group must be added and then linked to
            // the queue under the same key.
            Guid agentGroupID = Guid.NewGuid();

            yf.AddAgent(global::jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2301, true, true, "1");

            Guid queueKey = yf.AddQueueToMedia(global::jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "Harbor Lighting", "3310");
            yf.AddAgentGroup(global::jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agentGroupID, "101", "101");
            // Linking the group to the queue is what lets the queue facts later name group 101 as
            // the answering and first offered group.
            yf.AddAgentGroupToQueue(global::jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agentGroupID, queueKey, 1);

            //////////////// Load the data

            statsMgr.Load();

            // Agents and queues are looked up by keys that put "001" in front of the extension, so
            // 2301 becomes "0012301" and 3310 becomes "0013310".
            mAgt1 = statsMgr.Agents["0012301"];

            mQueue1 = statsMgr.Queues["0013310"];

            //////////////// Generate the stats

            string xmethodName = MethodInfo.GetCurrentMethod().Name;

            // The current method name is passed to GetStats, so renaming this test changes which
            // scenario data it is given.
            MultiMediaStats stats = GetStats(TestFolder, xmethodName);

            // The scenario label only prefixes assertion messages, so a failure names the test and
            // the fact group.
            var scenario = string.Format("CallScenarioCrediting.{0}", xmethodName);

            // Fields added to an ExpandoObject become the set of values to check, so only the
            // fields assigned below are named as expectations.
            dynamic expected = new ExpandoObject();

            Dictionary<string, string> actual;

            /////////////// InteractionFacts

            var mif = stats.InteractionFacts;

            actual = mif.ToDictionary(true);

            // Checking the property count makes the test fail when a fact property is added or
            // removed, even if every listed value still matches.
            Assert.IsTrue(actual.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", scenario, actual.Count));

            ////// Interaction Facts: InteractionKeys

            expected.InteractionID = mif.InteractionID;

            // Start and end are exactly one minute apart, matching the customer offered and
            // completed timestamps below.
            expected.StartTime = "20200325 142522";
            expected.EndTime = "20200325 142622";

            expected.DNIS = "12345678901";
            expected.ANI = "6135550199";
            expected.CallerID = "6135550199";

            AssertMock(actual, expected, string.Format("{0} InteractionFacts", scenario));

            AssertFacts(actual, expected, "InteractionFacts", string.Format("{0} InteractionFacts", scenario));

            /////////////// CustomerFacts

            var customerFacts = stats.CustomerFacts;

            actual = customerFacts.ToDictionary();

            Assert.IsTrue(actual.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", scenario, actual.Count));

            ////// Customer Facts: InteractionKeys

            expected = new ExpandoObject();

            // The interaction key is generated, so it is copied from the actual fact. Only the
            // literal values below test the scenario.
            expected.InteractionKey = customerFacts.InteractionKey;

            expected.CallerNumber = "6135550199";

            expected.IsInternal = false;

            // One hold of 34 seconds; the same figures appear again as ACD and customer hold on
            // the agent device.
            expected.HoldCount = 1;
            expected.HoldDuration = 34;

            expected.OfferedTimeStamp = "20200325 142522";
            expected.AnsweredTimeStamp = "20200325 142528";
            expected.CompletedTimeStamp = "20200325 142622";

            // DateKey and TimeKey are the integer forms of the offered timestamp 20200325 142522.
            expected.DateKey = 20200325;
            expected.TimeKey = 142522;

            AssertMock(actual, expected, string.Format("{0} CustomerFact", scenario));

            AssertFacts(actual, expected, "CustomerFacts", string.Format("{0} CustomerFact", scenario));

            ////////////// Queue Facts

            var queuefacts = stats.QueueFacts;

            Assert.AreEqual(queuefacts.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", scenario, queuefacts.Count));

            Assert.IsTrue(queuefacts.ContainsKey("3310"), string.Format("{0} AllQueueFacts Expected key 3310 not found.", scenario));

            // Exactly one queue and one inner entry are required, so the loops below run once.
            Assert.AreEqual(queuefacts["3310"].Values.Count, 1, string.Format("{0} AllQueueFacts[3310].Values.Count Expected 1 was {1}", scenario, queuefacts["3310"].Values.Count));

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> item in queuefacts)
            {
                // Loop thru all queues

                foreach (KeyValuePair<string, QueueFacts> queueFact in item.Value)
                {
                    // Loop thru all dates for that queue

                    var qFact = queueFact.Value;

                    actual = qFact.ToDictionary();

                    Assert.IsTrue(actual.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", scenario, actual.Count));

                    // Keys are checked for non-empty before being copied into expected, since
                    // copying alone would make their comparison pass.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", scenario));

                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", scenario));

                    //////// QueueFacts: InteractionKeys

                    expected = new ExpandoObject();

                    // Expecting the interaction fact's ID here ties the queue fact to the same
                    // interaction.
                    expected.InteractionKey = mif.InteractionID;

                    expected.QueueInteractionKey = qFact.QueueInteractionKey;

                    expected.QueueID = qFact.QueueID;

                    expected.NodeID = qFact.NodeID;

                    expected.DateKey = 20200325;

                    // This replaces the QueueID copied above, so the queue fact must carry the
                    // literal 3310.
                    expected.QueueID = "3310";

                    expected.AnswerCount = 1;

                    // 6 seconds is the gap from offered 142522 to answered 142528.
                    expected.TimeToAnswer = 6;

                    expected.TimeKey = 142522;

                    expected.AnsweringAgentGroup = "101";

                    expected.AgentGroup1 = "101";

                    // The call reaches agent group 101 one second after it is offered, at 142523,
                    // which is also the device TimeKey.
                    expected.OfferedToAgentGroup1TimeStamp = "20200325 142523";

                    AssertMock(actual, expected, scenario);

                    AssertFacts(actual, expected, "QueueFacts", string.Format("{0} {1}", scenario, qFact.QueueID));
                }
            }

            ////////////// Device Facts

            var deviceFacts = stats.DeviceFacts;

            // A single device entry is required, which makes the 2301 branch below the only one
            // exercised.
            Assert.AreEqual(deviceFacts.Count, 1, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", scenario, deviceFacts.Count));

            Assert.IsTrue(deviceFacts.ContainsKey("2301"), string.Format("{0} AllDevicesFacts.ContainsKey(2301) does not exists ", scenario));

            Assert.AreEqual(deviceFacts["2301"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2301].Values.Count expected 1 was {1}", scenario, deviceFacts["2301"].Values.Count));

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> item in deviceFacts)
            {
                // Loop thru all devices

                foreach (KeyValuePair<string, DeviceFacts> date in item.Value)
                {
                    // Loop thru all dates for device

                    var dFact = date.Value;

                    actual.Clear();

                    actual = null;

                    actual = dFact.ToDictionary();

                    // Device facts are expected to expose 67 properties, the same count used for
                    // merged device facts.
                    Assert.IsTrue(actual.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, actual.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", scenario));

                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", scenario));

                    // A device fact must carry a queue key as well, which links the agent leg to
                    // its queue leg.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", scenario));

                    expected = new ExpandoObject();

                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;

                    expected.QueueInteractionKey = dFact.QueueInteractionKey;

                    expected.InteractionKey = dFact.InteractionKey;

                    expected.DeviceID = dFact.DeviceID;

                    expected.NodeID = "1";

                    expected.GlobalCallID = "QMTjB2jE";

                    expected.DateKey = 20200325;

                    // Only device 2301 gets activity expectations; any other device would be
                    // checked on keys, node and date alone.
                    if (dFact.DeviceID == "2301")
                    {
                        expected.TimeKey = 142523;

                        expected.ACDCount = 1;

                        // 54 seconds is the time from answer at 142528 to completion at 142622.
                        expected.ACDDuration = 54;

                        // 5 seconds is the time from reaching the group at 142523 to answer at
                        // 142528.
                        expected.ACDRingingTime = 5;

                        expected.CompleteTimeStamp = "20200325 142622";

                        expected.OtherPartyDN = "3310";

                        expected.ACDHoldCount = 1;

                        expected.ACDHoldDuration = 34;

                        // Customer hold on the device matches the ACD hold and the customer fact's
                        // HoldCount and HoldDuration.
                        expected.CustomerHoldCount = 1;

                        expected.CustomerHoldDuration = 34;
                    }


                    AssertMock(actual, expected, string.Format("{0} {1}", scenario, dFact.DeviceID));

                    // Here AssertFacts gets null as its fact name, while the merged loop below
                    // passes "DeviceFacts".
                    AssertFacts(actual, expected, null, string.Format("{0} {1}", scenario, dFact.DeviceID));
                }
            }

            // Merged facts are checked with the same values as the per-device loop except
            // GlobalCallID and OtherPartyDN, which are not expected here.
            foreach (DeviceFacts dFact in stats.MergedDeviceFacts)
            {
                // Loop thru VAD = UTILITY_ANS_xx devices and use the merged device fact for them

                actual.Clear();

                actual = null;

                actual = dFact.ToDictionary();

                // Merged facts must keep the full 67 property shape of a device fact.
                Assert.IsTrue(actual.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, actual.Count));

                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", scenario));

                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", scenario));

                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", scenario));

                expected = new ExpandoObject();

                expected.DeviceInteractionKey = dFact.DeviceInteractionKey;

                expected.QueueInteractionKey = dFact.QueueInteractionKey;

                expected.InteractionKey = dFact.InteractionKey;

                expected.DeviceID = dFact.DeviceID;

                expected.NodeID = "1";

                expected.DateKey = 20200325;

                if (dFact.DeviceID == "2301")
                {
                    expected.TimeKey = 142523;

                    expected.ACDCount = 1;

                    expected.ACDDuration = 54;

                    expected.ACDRingingTime = 5;

                    expected.CompleteTimeStamp = "20200325 142622";

                    expected.ACDHoldCount = 1;

                    expected.ACDHoldDuration = 34;

                    expected.CustomerHoldCount = 1;

                    expected.CustomerHoldDuration = 34;
                }

                AssertMock(actual, expected, string.Format("{0} {1}", scenario, dFact.DeviceID));

                // Each merged fact is compared under its own DeviceID, so failure messages show
                // which device failed.
                AssertFacts(actual, expected, "DeviceFacts", string.Format("{0} {1}", scenario, dFact.DeviceID));
            }
        }
        #endregion

        #endregion

    }
}
