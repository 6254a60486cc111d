/*
 * Runs a single email scenario in which agent 11006, in agent group 101, serves queue 306, and
 * checks the statistics produced for it. Setup registers these entities through yf and reloads
 * statsMgr. GetStats then supplies the statistics, which are checked in four parts in turn:
 * interaction facts, customer facts, queue facts keyed by queue, and device facts keyed by device,
 * followed by the merged device facts. For each fact, the test converts it to a property
 * dictionary, checks the property count, and compares the values against a dynamic expected object
 * using AssertMock and AssertFacts.
 */
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;

using System;
using System.Dynamic;
using MultiMediaFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void NoReply_AgentDuringPreview_500569()
        {
            // The same Guid is passed to AddAgentGroup and AddAgentGroupToQueue, which links group
            // 101 to queue 306; group 101 is expected later as AnsweringAgentGroup and
            // AgentGroup1.
            Guid agentGroupKey = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 11006, true, true, "1");
            Guid queueKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Email Cs Queue", "306");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupKey, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupKey, queueKey, 1);
            // Load runs after all the yf setup calls, so the lookups on the next two lines use the
            // agent and queue added above; the keys end in 11006 and 306.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["00111006"];
            mQueue1 = statsMgr.Queues["001306"];


            // The method's own name is passed to GetStats together with TestFolder, so the
            // statistics loaded depend on this method name.
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MultiMediaFacts.MultiMediaStats mmStats = GetStats(TestFolder, testName);

            string failMsgBase = $"EmailScenarioTests.{testName}";

            // Each assignment to this ExpandoObject adds a member at runtime, so a misspelled
            // property name is not caught by the compiler and only shows up when it is compared.
            dynamic expected = new ExpandoObject();

            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.InteractionFacts intFact = mmStats.InteractionFacts;

            System.Collections.Generic.Dictionary<string, string> props = ElderixFactsExtensions.ToDictionary(intFact, true);

            // Pinning the property count makes the test fail when InteractionFacts gains or loses
            // a property, so the expected values below must be reviewed again.
            Assert.IsTrue(props.Count == 6, $"[{failMsgBase}] Interaction Fact property count has changed [{props.Count}]");

            // The ID is copied from the fact itself rather than written as a literal, because its
            // value is not known in advance.
            expected.InteractionID = intFact.InteractionID;
            // StartTime and EndTime are 34 seconds apart, from 15:21:41 to 15:22:15, which matches
            // TimeToAnswer in the queue fact.
            expected.StartTime = "20200409 152141";
            expected.EndTime = "20200409 152215";
            expected.DNIS = "queue.mailbox@mail.example";
            expected.ANI = "sample.sender@mail.example";
            expected.CallerID = "Sample Sender";

            AssertMock(props, expected, $"{failMsgBase} InteractionFacts");

            AssertFacts(props, expected, "InteractionFacts", $"{failMsgBase} InteractionFacts");


            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.CustomerFacts cFact = mmStats.CustomerFacts;

            props = ElderixFactsExtensions.ToDictionary(cFact);

            Assert.IsTrue(props.Count == 13, $"[{failMsgBase}] Customer Fact property count has changed [{props.Count}]");

            // A fresh ExpandoObject drops the interaction members, so only customer members take
            // part in this comparison.
            expected = new ExpandoObject();
            expected.InteractionKey = cFact.InteractionKey;
            expected.CallerNumber = "sample.sender@mail.example";
            expected.IsInternal = false;
            expected.HoldCount = 0;
            expected.HoldDuration = 0;
            expected.OfferedTimeStamp = "20200409 152141";
            expected.AnsweredTimeStamp = "20200409 152215";
            expected.CompletedTimeStamp = "20200409 152215";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp written as
            // numbers: 20200409 and 152141.
            expected.DateKey = 20200409;
            expected.TimeKey = 152141;

            AssertMock(props, expected, $"{failMsgBase} CustomerFact");

            AssertFacts(props, expected, "CustomerFacts", $"{failMsgBase} CustomerFact");


            // QueueFacts is nested: the outer key is the queue ID and each value holds that
            // queue's facts; the test expects exactly one queue, 306, with one fact.
            var qFactKeys = mmStats.QueueFacts;
            Assert.AreEqual(qFactKeys.Count, 1, $"{failMsgBase} AllQueueFacts.Count Expected 1 Was {qFactKeys.Count}");

            Assert.IsTrue(qFactKeys.ContainsKey("306"), $"{failMsgBase} AllQueueFacts Expected key 306 not found.");
            Assert.AreEqual(qFactKeys["306"].Values.Count, 1, $"{failMsgBase} AllQueueFacts[306].Values.Count Expected 1 was {qFactKeys["306"].Values.Count}");

            // Because both counts were asserted to be 1, the nested loops run their body once.
            foreach (var item in qFactKeys)
            {
                foreach (var item2 in item.Value)
                {
                    jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.QueueFacts qFact = item2.Value;

                    props = ElderixFactsExtensions.ToDictionary(qFact);

                    Assert.IsTrue(props.Count == 36, $"{failMsgBase} QueueFacts property count has changed to {props.Count}");

                    // The Guid keys are only checked to be non-empty, and their values are copied
                    // into expected below.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{failMsgBase} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{failMsgBase} qFact.InteractionKey != Guid.Empty");

                    props = ElderixFactsExtensions.ToDictionary(qFact);

                    expected = new ExpandoObject();
                    // This is taken from the interaction fact rather than from qFact, so it checks
                    // that the queue fact points back to the same interaction.
                    expected.InteractionKey = intFact.InteractionID;
                    expected.QueueInteractionKey = qFact.QueueInteractionKey;
                    expected.QueueID = qFact.QueueID;
                    expected.NodeID = qFact.NodeID;
                    expected.DateKey = 20200409;
                    expected.QueueID = "306";
                    expected.AnswerCount = 1;
                    expected.Junk = 0;
                    expected.NoReply = 1;
                    // 34 seconds is the time from offer at 15:21:41 to answer at 15:22:15.
                    expected.TimeToAnswer = 34;
                    expected.TimeKey = 152141;
                    expected.AnsweringAgentGroup = "101";
                    expected.AgentGroup1 = "101";
                    // The offer to group 101 at 15:21:46 comes five seconds after the interaction
                    // starts; the device fact uses 152146 as its TimeKey.
                    expected.OfferedToAgentGroup1TimeStamp = "20200409 152146";

                    AssertMock(props, expected, failMsgBase);

                    AssertFacts(props, expected, "QueueFacts", $"{failMsgBase} {qFact.QueueID}");
                }
            }

            // Device facts have the same nested layout as queue facts, keyed here by device ID
            // 11006, with one fact expected.
            var dFactKeys = mmStats.DeviceFacts;
            Assert.AreEqual(dFactKeys.Count, 1, $"{failMsgBase} AllDevicesFacts.Count Expected 1 was {dFactKeys.Count} ");

            Assert.IsTrue(dFactKeys.ContainsKey("11006"), $"{failMsgBase} AllDevicesFacts.ContainsKey(11006) does not exists ");

            Assert.AreEqual(dFactKeys["11006"].Values.Count, 1, $"{failMsgBase} AllDevicesFacts[11006].Values.Count expected 1 was {dFactKeys["11006"].Values.Count}");

            foreach (var item in dFactKeys)
            {

                foreach (var item2 in item.Value)
                {
                    var dFact = item2.Value;

                    props.Clear();
                    props = null;

                    props = ElderixFactsExtensions.ToDictionary(dFact);

                    // Device facts are expected to have 67 properties; this is checked both here
                    // and in the merged loop.
                    Assert.IsTrue(props.Count == 67, $"[{failMsgBase}] Device Fact property count has changed [{props.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{failMsgBase} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{failMsgBase} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{failMsgBase} dFact.QueueInteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.DeviceID = dFact.DeviceID;
                    expected.NodeID = dFact.NodeID;
                    expected.DateKey = 20200409;
                    expected.DeviceID = "11006";

                    expected.ACDCount = 1;
                    expected.ACDDuration = 0;
                    expected.NoReply = 1;
                    expected.Junk = 0;
                    // 29 seconds is the time from the group offer at 15:21:46 to completion at
                    // 15:22:15.
                    expected.ACDRingingTime = 29;
                    expected.WorkTimerCount = 1;
                    expected.WorkTimerDuration = 60;

                    expected.CompleteTimeStamp = "20200409 152215";

                    expected.TimeKey = 152146;
                    // The other party is queue 306, the queue this interaction came from.
                    expected.OtherPartyDN = "306";
                    expected.GlobalCallID = "vnA8gi";

                    AssertMock(props, expected, $"{failMsgBase} {dFact.DeviceID}");

                    AssertFacts(props, expected, null, $"{failMsgBase} {dFact.DeviceID}");
                }

            }

            // No count is asserted for MergedDeviceFacts, so this loop may run any number of
            // times, including zero. Every merged fact must match device 11006.
            foreach (jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts dFact in mmStats.MergedDeviceFacts)
            {
                props.Clear();
                props = null;

                props = ElderixFactsExtensions.ToDictionary(dFact);

                Assert.IsTrue(props.Count == 67, $"[{failMsgBase}] Device Fact property count has changed [{props.Count}]");

                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{failMsgBase} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{failMsgBase} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{failMsgBase} dFact.QueueInteractionKey != Guid.Empty");

                expected = new ExpandoObject();
                expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                expected.QueueInteractionKey = dFact.QueueInteractionKey;
                expected.InteractionKey = dFact.InteractionKey;
                expected.DeviceID = dFact.DeviceID;
                expected.NodeID = dFact.NodeID;
                expected.DateKey = 20200409;
                expected.DeviceID = "11006";

                // The expected values are the same as in the per-device loop, except that
                // OtherPartyDN and GlobalCallID are not set.
                expected.ACDCount = 1;
                expected.ACDDuration = 0;
                expected.NoReply = 1;
                expected.Junk = 0;
                expected.ACDRingingTime = 29;
                expected.WorkTimerCount = 1;
                expected.WorkTimerDuration = 60;

                expected.CompleteTimeStamp = "20200409 152215";

                expected.TimeKey = 152146;

                AssertMock(props, expected, $"{failMsgBase} {dFact.DeviceID}");

                AssertFacts(props, expected, "DeviceFacts", $"{failMsgBase} {dFact.DeviceID}");

            }
        }
    }
}
