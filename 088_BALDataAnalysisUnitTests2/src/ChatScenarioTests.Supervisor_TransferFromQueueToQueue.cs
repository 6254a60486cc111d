/*
 * Checks the facts produced for a chat that enters queue 4001, interflows to queue 4002 and is
 * answered there by agent 1402. The setup registers two agents and two chat queues, each queue
 * with its own agent group, then loads the device manager so the agent and queue fields can be
 * resolved. GetStats returns the facts for the scenario named after the test. Each fact family is
 * flattened to a dictionary and compared with an ExpandoObject of expected values through
 * AssertMock and AssertFacts.
 */
using System;

using System.Reflection;

using NUnit.Framework;
using NUnit.Framework.Internal;
using NUnit.Framework.Interfaces;

using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void Supervisor_TransferFromQueueToQueue()
        {
            // setup
            var agtGrpIdQ1 = Guid.NewGuid();
            var agtGrpIdQ2 = Guid.NewGuid();
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 1401, true, true, "1");
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 1402, true, true, "1");
            var que1 = yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "FirstChatQ", "4001");
            var que2 = yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "SecondChatQ", "4002");

            yf.AddAgentGroup(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agtGrpIdQ1, "101", "101");
            yf.AddAgentGroup(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agtGrpIdQ2, "102", "102");
            // Group 101 is attached only to queue 4001 and group 102 only to queue 4002, which is
            // why the queue 4002 fact later expects "102" as both AgentGroup1 and
            // AnsweringAgentGroup.
            yf.AddAgentGroupToQueue(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agtGrpIdQ1, que1, 1);
            yf.AddAgentGroupToQueue(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agtGrpIdQ2, que2, 1);

            ((DeviceMgr)statsMgr).Load();
            mAgt1 = ((DeviceMgr)statsMgr).Agents["0011401"];
            mQueue1 = ((DeviceMgr)statsMgr).Queues["0014001"];
            mAgt2 = ((DeviceMgr)statsMgr).Agents["0011402"];
            mQueue2 = ((DeviceMgr)statsMgr).Queues["0014002"];


            // The method name "Supervisor_TransferFromQueueToQueue" selects the scenario data
            // under TestFolder and is part of every assertion message.
            var testname = MethodBase.GetCurrentMethod().Name;

            var stats = GetStats(TestFolder, testname);

            var fNamePrefix = $"CallScenarioCrediting.{testname}";

            #region InteractionFact
            var intf = stats.InteractionFacts;
            var hasIntf = intf.ToDictionary(true);
            // The fixed count of 6 fails the test when a property is added to or removed from the
            // interaction fact, so the expected values below must be revisited then.
            Assert.IsTrue(hasIntf.Count == 6, $"[{fNamePrefix}] Interaction Fact property count has changed [{hasIntf.Count}]");
            dynamic @caseIntf = new System.Dynamic.ExpandoObject();
            caseIntf.InteractionID = intf.InteractionID;
            // The chat lasts from 19:10:07 to 19:11:20, 73 seconds, and DNIS is 4001 because the
            // chat first arrives at that queue.
            caseIntf.StartTime = "20200323 191007";
            caseIntf.EndTime = "20200323 191120";
            caseIntf.DNIS = "4001";
            caseIntf.ANI = "visitor@chat.example";
            caseIntf.CallerID = "Visitor";
            AssertMock(hasIntf, caseIntf, $"{fNamePrefix} InteractionFacts");
            AssertFacts(hasIntf, caseIntf, "InteractionFacts", $"{fNamePrefix} InteractionFacts");
            #endregion

            #region CustomerFact
            var cf = stats.CustomerFacts;
            var hasCf = cf.ToDictionary();
            Assert.IsTrue(hasCf.Count == 13, $"[{fNamePrefix}] Customer Fact property count has changed [{hasCf.Count}]");
            dynamic @caseCf = new System.Dynamic.ExpandoObject();
            caseCf.InteractionKey = cf.InteractionKey;
            caseCf.CallerNumber = "visitor@chat.example";
            caseCf.IsInternal = false;
            caseCf.HoldCount = 0;
            caseCf.HoldDuration = 0;
            caseCf.OfferedTimeStamp = "20200323 191007";
            // The answer time is derived from the queue timeline: 36 seconds in queue 4001 lead to
            // 191043, and 11 more seconds in queue 4002 give 191054.
            caseCf.AnsweredTimeStamp = "20200323 191054";
            caseCf.CompletedTimeStamp = "20200323 191120";
            caseCf.DateKey = 20200323;
            caseCf.TimeKey = 191007;
            AssertMock(hasCf, caseCf, $"{fNamePrefix} CustomerFact");
            AssertFacts(hasCf, caseCf, "CustomerFacts", $"{fNamePrefix} CustomerFact");
            #endregion

            #region QueueFacts
            var qf = stats.QueueFacts;
            // Two queue facts are expected, one under each queue number, each holding a single
            // entry because the chat passes through each queue once.
            Assert.AreEqual(qf.Count, 2, $"{fNamePrefix} AllQueueFacts.Count Expected 2 Was {qf.Count}");
            Assert.IsTrue(qf.ContainsKey("4001"), $"{fNamePrefix} AllQueueFacts Expected key 4001 not found.");
            Assert.AreEqual(qf["4001"].Values.Count, 1, $"{fNamePrefix} AllQueueFacts[4001].Values.Count Expected 1 was {qf["4001"].Values.Count}");
            Assert.IsTrue(qf.ContainsKey("4002"), $"{fNamePrefix} AllQueueFacts Expected key 4002 not found.");
            Assert.AreEqual(qf["4002"].Values.Count, 1, $"{fNamePrefix} AllQueueFacts[4002].Values.Count Expected 1 was {qf["4002"].Values.Count}");

            // The outer dictionary is keyed by queue number and the inner one holds that queue's
            // facts, and each fact is checked against its own expectation.
            foreach (var qfA in qf)
            {
                foreach (var qfS in qfA.Value)
                {
                    QueueFacts qFact = qfS.Value;
                    var hasQf = qFact.ToDictionary();
                    Assert.IsTrue(hasQf.Count == 36, $"{fNamePrefix} QueueFacts property count has changed to {hasQf.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{fNamePrefix} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{fNamePrefix} qFact.InteractionKey != Guid.Empty");
                    dynamic @case = new System.Dynamic.ExpandoObject();
                    // Each queue fact must carry the interaction id of the interaction fact, tying
                    // both queue visits to the same chat.
                    @case.InteractionKey = intf.InteractionID;
                    @case.QueueInteractionKey = qFact.QueueInteractionKey;
                    @case.QueueID = qFact.QueueID;
                    @case.NodeID = qFact.NodeID;
                    @case.DateKey = 20200323;
                    // The fields set above are shared by both queues, and this branch adds the
                    // values that differ per queue.
                    if (qFact.QueueID == "4001")
                    {
                        @case.QueueID = "4001";
                        @case.AnswerCount = 0;
                        @case.InterflowCount = 1;
                        // The chat waits 36 seconds in queue 4001 before interflowing, so 191007
                        // plus 36 gives 191043, the TimeKey expected for queue 4002.
                        @case.TimeToInterflow = 36;
                        @case.InterflowDestination = "4002";
                        @case.TimeToAnswer = 0;
                        @case.TimeKey = 191007;

                    }
                    else if (qFact.QueueID == "4002")
                    {
                        @case.QueueID = "4002";
                        @case.AnswerCount = 1;
                        // The chat enters queue 4002 at 191043 and is answered 11 seconds later,
                        // at 191054, which matches the customer fact's AnsweredTimeStamp.
                        @case.TimeToAnswer = 11;
                        @case.TimeKey = 191043;
                        @case.OfferedToAgentGroup1TimeStamp = "20200323 191050";
                        @case.AgentGroup1 = "102";
                        @case.AnsweringAgentGroup = "102";
                    }
                    AssertMock(hasQf, @case, fNamePrefix);
                    AssertFacts(hasQf, @case, $"QueueFacts", $"{fNamePrefix} {qFact.QueueID}");
                }
            }

            #endregion

            #region DeviceFact
            var @add = stats.DeviceFacts;
            Assert.AreEqual(@add.Count, 1, $"{fNamePrefix} AllDevicesFacts.Count Expected 1 was {@add.Count} ");
            // Only device 1402 is expected to produce a device fact, with exactly one entry.
            Assert.IsTrue(@add.ContainsKey("1402"), $"{fNamePrefix} AllDevicesFacts.ContainsKey(1402) does not exists ");
            Assert.AreEqual(@add["1402"].Values.Count, 1, $"{fNamePrefix} AllDevicesFacts[1402].Values.Count expected 1 was {@add["1402"].Values.Count}");

            foreach (var df in @add)
            {
                foreach (var dfs in df.Value)
                {
                    DeviceFacts dFact = dfs.Value;
                    // hasCf is reused for each device fact, and the customer fact dictionary it
                    // held is discarded, so the customer checks above must run first.
                    hasCf.Clear(); hasCf = null;
                    hasCf = dFact.ToDictionary();
                    Assert.IsTrue(hasCf.Count == 67, $"[{fNamePrefix}] Device Fact property count has changed [{hasCf.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{fNamePrefix} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{fNamePrefix} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{fNamePrefix} dFact.QueueInteractionKey != Guid.Empty");
                    dynamic @case = new System.Dynamic.ExpandoObject();
                    @case.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    @case.QueueInteractionKey = dFact.QueueInteractionKey;
                    @case.InteractionKey = dFact.InteractionKey;
                    @case.NodeID = "1";
                    @case.GlobalCallID = "3u4STDR";
                    @case.DateKey = 20200323;
                    @case.DeviceID = "1402";
                    @case.ACDCount = 1;
                    // The device is offered the chat at 191050 and rings for 4 seconds until
                    // 191054. Then 26 seconds of ACD handling end at 191120, the CompleteTimeStamp
                    // and the interaction EndTime.
                    @case.ACDRingingTime = 4;
                    @case.ACDDuration = 26;
                    @case.TimeKey = 191050;
                    @case.CompleteTimeStamp = "20200323 191120";
                    // OtherPartyDN is 4002, the queue that delivered the chat to the device.
                    @case.OtherPartyDN = "4002";
                    AssertMock(hasCf, @case, $"{fNamePrefix} {dFact.DeviceID}");
                    // This check passes null as the fact category, while the merged-device check
                    // below passes "DeviceFacts".
                    AssertFacts(hasCf, @case, null, $"{fNamePrefix} {dFact.DeviceID}");
                }
            }

            // The merged device facts are checked with the same keys and timing values, but
            // without GlobalCallID and OtherPartyDN.
            foreach (var df in stats.MergedDeviceFacts)
            {
                hasCf.Clear(); hasCf = null;
                hasCf = df.ToDictionary();
                Assert.IsTrue(hasCf.Count == 67, $"[{fNamePrefix}] Device Fact property count has changed [{hasCf.Count}]");
                Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, $"{fNamePrefix} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(df.InteractionKey != Guid.Empty, $"{fNamePrefix} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, $"{fNamePrefix} dFact.QueueInteractionKey != Guid.Empty");
                dynamic @case = new System.Dynamic.ExpandoObject();
                @case.DeviceInteractionKey = df.DeviceInteractionKey;
                @case.QueueInteractionKey = df.QueueInteractionKey;
                @case.InteractionKey = df.InteractionKey;
                @case.NodeID = "1";
                @case.DateKey = 20200323;
                @case.DeviceID = "1402";
                @case.ACDCount = 1;
                @case.ACDRingingTime = 4;
                @case.ACDDuration = 26;
                @case.TimeKey = 191050;
                @case.CompleteTimeStamp = "20200323 191120";
                AssertMock(hasCf, @case, $"{fNamePrefix} {df.DeviceID}");
                AssertFacts(hasCf, @case, "DeviceFacts", $"{fNamePrefix} {df.DeviceID}");
            }
            #endregion
        }
    }
}
