/*
 * Sets up one agent (2301), two email queues (3304 and 3305) and agent group 101 serving both
 * queues. It then loads the stats manager and fetches the multimedia stats for this scenario. Each
 * fact family is checked in turn: interaction, customer, queue, per-device and merged-device. For
 * each fact, the test checks its property count, requires its keys to be non-empty Guids, and
 * compares its values with an ExpandoObject of expected values through AssertMock and AssertFacts.
 * The per-ID branches hold the figures for the agent whose email was requeued and for the agent
 * who finished it.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Reflection;
using NUnit.Framework;
using System.Dynamic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void AgentLogoutDuringEmailReQsToAgent2()
        {
            Guid agentGroupGuid = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            Guid email3000Guid = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"],
                "Riverside Wiring", "3304");
            Guid email3001Guid = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"],
                "General Inquiries", "3305");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupGuid, "101", "101");

            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupGuid, email3000Guid, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupGuid, email3001Guid, 1);

            // Load runs after every setup call above, so the Agents and Queues lookups that follow
            // depend on that order. The keys used there are the device and queue numbers with
            // "001" in front.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013304"];
            mQueue2 = statsMgr.Queues["0013305"];

            // Create and execute a query
            string scenario = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The scenario name comes from the running method's name. Renaming this test changes
            // the name passed to GetStats along with TestFolder.
            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats stats = GetStats(TestFolder, scenario);
            string mock = string.Format("EmailScenarioTests.{0}", scenario);

            dynamic mockObj = new ExpandoObject();
            InteractionFacts ia = stats.InteractionFacts;
            Dictionary<string, string> props = ia.ToDictionary(true);
            
            // The count check guards the expected-value set below: six properties here and six
            // members set on mockObj.
            Assert.IsTrue(props.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", mock, props.Count));

            // InteractionID is copied from the fact itself, because the generated key cannot be
            // known in advance. Only the fixed fields carry real expectations.
            mockObj.InteractionID = ia.InteractionID;
            mockObj.StartTime = "20200319 085111";
            mockObj.EndTime = "20200319 085418";
            mockObj.DNIS = "support.inbox@mail.example";
            mockObj.ANI = "jane.doe@corp.example";
            mockObj.CallerID = "Jane Doe";
            AssertMock(props, mockObj, string.Format("{0} InteractionFacts", mock));
            AssertFacts(props, mockObj, "InteractionFacts", string.Format("{0} InteractionFacts", mock));

            CustomerFacts cFact = stats.CustomerFacts;
            props = cFact.ToDictionary();
            // Thirteen properties exist, but only ten are given expected values below.
            Assert.IsTrue(props.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", mock, props.Count));

            mockObj = new ExpandoObject();
            mockObj.InteractionKey = cFact.InteractionKey;
            mockObj.CallerNumber = "jane.doe@corp.example";
            mockObj.IsInternal = false;
            mockObj.HoldCount = 0;
            mockObj.HoldDuration = 0;
            mockObj.OfferedTimeStamp = "20200319 085111";
            mockObj.AnsweredTimeStamp = "20200319 085234";
            mockObj.CompletedTimeStamp = "20200319 085418";
            // DateKey is the date part of the offered timestamp as an integer, so "20200319
            // 085111" gives 20200319.
            mockObj.DateKey = 20200319;
            // TimeKey is the time part as an integer, which drops the leading zero: "085111"
            // becomes 85111.
            mockObj.TimeKey = 85111;
            AssertMock(props, mockObj, string.Format("{0} CustomerFact", mock));
            AssertFacts(props, mockObj, "CustomerFacts", string.Format("{0} CustomerFact", mock));

            var qFacts = stats.QueueFacts;

            // Queue 3305 is configured above, but exactly one queue entry, 3304, is expected,
            // holding exactly one fact.
            Assert.AreEqual(qFacts.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", mock, qFacts.Count));
            Assert.IsTrue(qFacts.ContainsKey("3304"), string.Format("{0} AllQueueFacts Expected key 3304 not found.", mock));
            Assert.AreEqual(qFacts["3304"].Values.Count, 1, string.Format("{0} AllQueueFacts[3304].Values.Count Expected 1 was {1}", mock, qFacts["3304"].Values.Count));

            foreach (var queueID in qFacts)
            {
                foreach (var kvQueue in queueID.Value)
                {
                    var qFact = kvQueue.Value;
                    // QueueFacts Keys check
                    props = qFact.ToDictionary();
                    // The second ToDictionary call below rebuilds the same dictionary after the
                    // Guid checks.
                    Assert.IsTrue(props.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", mock, props.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", mock));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", mock));
                    props = qFact.ToDictionary();
                    mockObj = new ExpandoObject();
                    // InteractionKey is expected to equal the interaction fact's InteractionID,
                    // which ties the queue fact to that interaction.
                    mockObj.InteractionKey = ia.InteractionID;
                    mockObj.QueueInteractionKey = qFact.QueueInteractionKey;
                    mockObj.QueueID = qFact.QueueID;
                    mockObj.NodeID = qFact.NodeID;
                    mockObj.DateKey = 20200319;

                    // Only queue 3304 has specific expectations. Any other queue would be checked
                    // against its keys and DateKey alone.
                    if (qFact.QueueID == "3304")
                    {
                        mockObj.QueueID = "3304";
                        mockObj.AnswerCount = 1;
                        // RequeueCount of 1 matches the single requeue counted for agent 2301 in
                        // the device facts below.
                        mockObj.RequeueCount = 1;
                        mockObj.TimeKey = 85111;
                        mockObj.TimeToAnswer = 91;
                        mockObj.OfferedToAgentGroup1TimeStamp = "20200319 085111";
                        mockObj.AgentGroup1 = "101";
                        mockObj.AnsweringAgentGroup = "101";
                    }

                    AssertMock(props, mockObj, mock);
                    AssertFacts(props, mockObj, "QueueFacts", string.Format("{0} {1}", mock, qFact.QueueID));

                }
            }


            var allDeviceFacts = stats.DeviceFacts;
            // Two device entries are expected, one per agent that handled the email.
            Assert.AreEqual(allDeviceFacts.Count, 2, string.Format("{0} AllDevicesFacts.Count Expected 2 was {1} ", mock, allDeviceFacts.Count));


            foreach (var deviceID in allDeviceFacts)
            {
                foreach (var kvDevice in deviceID.Value)
                {
                    var dFact = kvDevice.Value;
                    // Clearing and nulling props before reassigning drops the dictionary built in
                    // the previous iteration or section.
                    props.Clear();
                    props = null;
                    props = dFact.ToDictionary();
                    // The same count of 67 is required for merged device facts below, so both
                    // views expose one property set.
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mock, props.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", mock));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", mock));
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", mock));

                    mockObj = new ExpandoObject();
                    mockObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mockObj.QueueInteractionKey = dFact.QueueInteractionKey;
                    mockObj.InteractionKey = dFact.InteractionKey;
                    mockObj.DeviceID = dFact.DeviceID;
                    mockObj.NodeID = dFact.NodeID;
                    mockObj.DateKey = 20200319;

                    // Device 2301's span runs from TimeKey 85111 to CompleteTimeStamp 085300,
                    // which is 109 seconds. That equals ACDRingingTime 83 plus ACDDuration 26.
                    if (dFact.DeviceID == "2301")
                    {
                        mockObj.DeviceID = "2301";
                        mockObj.ACDCount = 1;
                        mockObj.ACDRequeueCount = 1;
                        mockObj.ACDRingingTime = 83;
                        mockObj.TimeKey = 85111;
                        // Both device facts expect the same GlobalCallID, which places both agents
                        // on one call.
                        mockObj.GlobalCallID = "lvLADb";
                        mockObj.ACDDuration = 26;
                        mockObj.TimeKey = 85111;
                        mockObj.CompleteTimeStamp = "20200319 085300";
                        // OtherPartyDN is the queue number 3304 for both devices, matching the
                        // single queue fact.
                        mockObj.OtherPartyDN = "3304";
                    }
                    else if (dFact.DeviceID == "2303")
                    {
                        mockObj.DeviceID = "2303";
                        mockObj.ACDCount = 1;
                        // Device 2303's span runs from TimeKey 85300 to 085418, which is 78
                        // seconds: ringing 8 plus duration 70. Its start equals device 2301's
                        // completion time.
                        mockObj.ACDRingingTime = 8;
                        mockObj.TimeKey = 85300;
                        mockObj.GlobalCallID = "lvLADb";
                        mockObj.ACDDuration = 70;
                        mockObj.TimeKey = 85300;
                        // Only the finishing agent expects a work timer, with one period of 10
                        // seconds.
                        mockObj.WorkTimerCount = 1;
                        mockObj.WorkTimerDuration = 10;
                        // This completion time equals the interaction EndTime and the customer
                        // CompletedTimeStamp, 085418.
                        mockObj.CompleteTimeStamp = "20200319 085418";
                        mockObj.OtherPartyDN = "3304";
                    }

                    AssertMock(props, mockObj, string.Format("{0} {1}", mock, dFact.DeviceID));
                    // A null section name is passed here, while the merged loop below passes
                    // "DeviceFacts".
                    AssertFacts(props, mockObj, null, string.Format("{0} {1}", mock, dFact.DeviceID));
                }
            }

            var allMergedDeviceFacts = stats.MergedDeviceFacts;
            // Merged device facts is iterated as a flat sequence rather than nested dictionaries,
            // and its count is not asserted.
            foreach (var kvDevice in allMergedDeviceFacts)
            {
                var dFact = kvDevice;
                props.Clear();
                props = null;
                props = dFact.ToDictionary();
                Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mock, props.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", mock));
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", mock));
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", mock));

                // Unlike the per-device loop, GlobalCallID and OtherPartyDN are left out of these
                // expected values. The remaining figures repeat the per-device ones.
                mockObj = new ExpandoObject();
                mockObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                mockObj.QueueInteractionKey = dFact.QueueInteractionKey;
                mockObj.InteractionKey = dFact.InteractionKey;
                mockObj.DeviceID = dFact.DeviceID;
                mockObj.NodeID = dFact.NodeID;
                mockObj.DateKey = 20200319;

                // The 2301 figures match the per-device ones above, so the merged fact must keep
                // the ringing, duration and requeue values unchanged.
                if (dFact.DeviceID == "2301")
                {
                    mockObj.DeviceID = "2301";
                    mockObj.ACDCount = 1;
                    mockObj.ACDRequeueCount = 1;
                    mockObj.ACDRingingTime = 83;
                    mockObj.TimeKey = 85111;
                    mockObj.ACDDuration = 26;
                    mockObj.TimeKey = 85111;
                    mockObj.CompleteTimeStamp = "20200319 085300";
                }
                else if (dFact.DeviceID == "2303")
                {
                    mockObj.DeviceID = "2303";
                    mockObj.ACDCount = 1;
                    mockObj.ACDRingingTime = 8;
                    mockObj.TimeKey = 85300;
                    mockObj.ACDDuration = 70;
                    mockObj.TimeKey = 85300;
                    mockObj.WorkTimerCount = 1;
                    mockObj.WorkTimerDuration = 10;
                    mockObj.CompleteTimeStamp = "20200319 085418";
                }

                AssertMock(props, mockObj, string.Format("{0} {1}", mock, dFact.DeviceID));
                AssertFacts(props, mockObj, "DeviceFacts", string.Format("{0} {1}", mock, dFact.DeviceID));
            }
        }
    }
}
