/*
 * Checks how an SMS interaction that gets no reply, after the agent accepts it, is credited across
 * the fact tables. It registers one agent, one queue and an agent group linked to that queue, then
 * reloads the stats manager. It reads the recorded scenario stored under the test's own method
 * name. It then checks the interaction, customer, per-queue, per-device and merged device facts
 * against fixed expected values. Each section first asserts the property count of its fact, so a
 * fact that gains or loses properties fails here before any value is compared.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void NoReply_AgentAfterAccept()
        {
            // One fresh group id is used both to create the agent group and to attach it to the
            // queue, so both calls refer to the same group.
            Guid llqgID = Guid.NewGuid();

            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            // The queue id returned here is needed by AddAgentGroupToQueue below, so the queue
            // must be added before the group is linked.
            Guid queueIntID = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Northwind Services", "3310");
            yf.AddAgentGroup(Global.YoursiteDS, llqgID, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, llqgID, queueIntID, 1);


            // Load runs after all setup calls so that the Agents and Queues lookups below include
            // the agent and queue just added.
            statsMgr.Load();

            // The lookup keys are the numbers passed at setup with "001" in front: agent 2301
            // becomes "0012301" and queue 3310 becomes "0013310".
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013310"];
            // The scenario data is located by this method's name, so renaming the test changes
            // which recorded data GetStats reads.
            var methodName = System.Reflection.MethodInfo.GetCurrentMethod().Name;

            var stats = GetStats(TestFolder, methodName);

            var info = string.Format("CallScenarioCrediting.{0}", methodName);

            dynamic testValues = new ExpandoObject();
            Dictionary<string, string> mockdict;
            var interactionf = stats.InteractionFacts;
            mockdict = interactionf.ToDictionary(true);
            // The count of 6 matches the four fixed values below plus InteractionID, StartTime and
            // EndTime. The interaction runs from 09:55:31 to 09:56:38, which is 67 seconds.
            Assert.IsTrue(mockdict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", info, mockdict.Count));
            testValues.InteractionID = interactionf.InteractionID;
            testValues.StartTime = "20200325 095531";
            testValues.EndTime = "20200325 095638";
            testValues.DNIS = "12345678901";
            testValues.ANI = "5555550100";
            testValues.CallerID = "5555550100";
            AssertMock(mockdict, testValues, string.Format("{0} InteractionFacts", info));
            AssertFacts(mockdict, testValues, "InteractionFacts", string.Format("{0} InteractionFacts", info));

            var customerf = stats.CustomerFacts;
            mockdict = customerf.ToDictionary();
            Assert.IsTrue(mockdict.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", info, mockdict.Count));
            testValues = new ExpandoObject();
            // The key is copied from the fact itself because it is generated, so only the fixed
            // values below really test the crediting.
            testValues.InteractionKey = customerf.InteractionKey;
            testValues.CallerNumber = "5555550100";
            testValues.IsInternal = false;
            testValues.HoldCount = 0;
            testValues.HoldDuration = 0;
            testValues.OfferedTimeStamp = "20200325 095531";
            // Answered at 09:55:40, which is 9 seconds after the 09:55:31 offer. That matches
            // TimeToAnswer and ACDRingingTime of 9 later on. From answer to completion at 09:56:38
            // is 58 seconds, the expected ACDDuration.
            testValues.AnsweredTimeStamp = "20200325 095540";
            testValues.CompletedTimeStamp = "20200325 095638";
            testValues.DateKey = 20200325;
            // TimeKey is the offered time 095531 as an integer, so the leading zero is dropped.
            // DateKey is the date in the same yyyyMMdd form as the timestamps.
            testValues.TimeKey = 95531;
            AssertMock(mockdict, testValues, string.Format("{0} CustomerFact", info));
            AssertFacts(mockdict, testValues, "CustomerFacts", string.Format("{0} CustomerFact", info));

            var allqueuef = stats.QueueFacts;
            // Exactly one queue, keyed by its number "3310", holding exactly one fact, is
            // expected. The loops below therefore run once.
            Assert.AreEqual(allqueuef.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", info, allqueuef.Count));
            Assert.IsTrue(allqueuef.ContainsKey("3310"), string.Format("{0} AllQueueFacts Expected key 3310 not found.", info));
            Assert.AreEqual(allqueuef["3310"].Values.Count, 1, string.Format("{0} AllQueueFacts[3310].Values.Count Expected 1 was {1}", info, allqueuef["3310"].Values.Count));

            foreach (var qf in allqueuef)
            {
                foreach (var qfv in qf.Value)
                {
                    var queuef = qfv.Value;
                    mockdict = queuef.ToDictionary();
                    Assert.IsTrue(mockdict.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", info, mockdict.Count));
                    Assert.IsTrue(queuef.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", info));
                    Assert.IsTrue(queuef.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", info));

                    testValues = new ExpandoObject();
                    // The queue fact's InteractionKey must equal the interaction fact's
                    // InteractionID, which ties the two tables together.
                    testValues.InteractionKey = interactionf.InteractionID;
                    // These keys are taken from the fact under test, so they match by
                    // construction. Their real check is the Guid.Empty asserts above.
                    testValues.QueueInteractionKey = queuef.QueueInteractionKey;
                    testValues.QueueID = queuef.QueueID;
                    testValues.NodeID = queuef.NodeID;
                    testValues.DateKey = 20200325;
                    testValues.QueueID = "3310";
                    // One answer, 9 seconds to answer and one NoReply are the crediting outcomes
                    // this scenario checks. Group 101 is both the group offered first and the
                    // answering group.
                    testValues.AnswerCount = 1;
                    testValues.TimeToAnswer = 9;
                    testValues.NoReply = 1;
                    testValues.TimeKey = 95531;
                    testValues.AnsweringAgentGroup = 101;
                    testValues.AgentGroup1 = 101;
                    testValues.OfferedToAgentGroup1TimeStamp = "20200325 095531";
                    AssertMock(mockdict, testValues, info);
                    AssertFacts(mockdict, testValues, "QueueFacts", string.Format("{0} {1}", info, queuef.QueueID));
                }
            }

            var devicef = stats.DeviceFacts;
            Assert.AreEqual(devicef.Count, 1, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", info, devicef.Count)); //1 Devices Reporting
            // The reporting device is expected under key "2303", with a single fact.
            Assert.IsTrue(devicef.ContainsKey("2303"), string.Format("{0} AllDevicesFacts.ContainsKey(2303) does not exists ", info));
            Assert.AreEqual(devicef["2303"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2303].Values.Count expected 1 was {1}", info, devicef["2303"].Values.Count));

            foreach (var dev in devicef)
            {
                foreach (var nd in (dev.Value))
                {
                    var dnf = nd.Value;
                    // The dictionary left over from the previous section is emptied before the
                    // device fact's dictionary replaces it.
                    mockdict.Clear();
                    mockdict = null;
                    mockdict = dnf.ToDictionary();
                    // Device facts have 67 properties. The device fact must carry all three
                    // linking keys: device, interaction and queue.
                    Assert.IsTrue(mockdict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", info, mockdict.Count));
                    Assert.IsTrue(dnf.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", info));
                    Assert.IsTrue(dnf.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", info));
                    Assert.IsTrue(dnf.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", info));

                    testValues = new ExpandoObject();
                    testValues.DeviceInteractionKey = dnf.DeviceInteractionKey;
                    testValues.QueueInteractionKey = dnf.QueueInteractionKey;
                    testValues.InteractionKey = dnf.InteractionKey;
                    testValues.DeviceID = "2303";
                    testValues.NodeID = "1";
                    testValues.GlobalCallID = "O72SGCbK";
                    testValues.DateKey = 20200325;
                    testValues.TimeKey = 95531;
                    testValues.ACDCount = 1;
                    testValues.ACDDuration = 58;
                    testValues.ACDRingingTime = 9;
                    testValues.CompleteTimeStamp = "20200325 095638";
                    // The other party is the queue number, so the device's ACD leg is linked to
                    // queue 3310.
                    testValues.OtherPartyDN = "3310";
                    testValues.NoReply = 1;
                    AssertMock(mockdict, testValues, string.Format("{0} {1}", info, dnf.DeviceID));
                    // This pass gives null as the facts name to AssertFacts. The merged pass below
                    // uses "DeviceFacts".
                    AssertFacts(mockdict, testValues, null, string.Format("{0} {1}", info, dnf.DeviceID));
                }
            }

            // Merged device facts must show the same crediting for 2303 as the per-device fact,
            // leaving out the GlobalCallID and OtherPartyDN checks.
            foreach (var dnf in stats.MergedDeviceFacts)
            {
                mockdict.Clear();
                mockdict = null;
                mockdict = dnf.ToDictionary();
                Assert.IsTrue(mockdict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", info, mockdict.Count));
                Assert.IsTrue(dnf.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", info));
                Assert.IsTrue(dnf.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", info));
                Assert.IsTrue(dnf.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", info));

                testValues = new ExpandoObject();
                testValues.DeviceInteractionKey = dnf.DeviceInteractionKey;
                testValues.QueueInteractionKey = dnf.QueueInteractionKey;
                testValues.InteractionKey = dnf.InteractionKey;
                testValues.DeviceID = "2303";
                testValues.NodeID = "1";
                testValues.DateKey = 20200325;
                testValues.TimeKey = 95531;
                testValues.ACDCount = 1;
                testValues.ACDDuration = 58;
                testValues.ACDRingingTime = 9;
                testValues.CompleteTimeStamp = "20200325 095638";
                testValues.NoReply = 1;
                AssertMock(mockdict, testValues, string.Format("{0} {1}", info, dnf.DeviceID));
                AssertFacts(mockdict, testValues, "DeviceFacts", string.Format("{0} {1}", info, dnf.DeviceID));
            }
        }
    }
}
