/*
 * Seeds a site with agents 2301 and 2303, queues 3306 and 3307 on media server "1", and agent
 * group 101 attached to both queues, then loads the stats manager and the recorded stats for this
 * test. Each fact set (interaction, customer, queue, device, merged device) is turned into a
 * property dictionary. Its property count is checked, and expected values built in an
 * ExpandoObject are passed to AssertMock and then AssertFacts. The expected outcome is one picked
 * call that touches only queue 3306 and agent 2301.
 */
using System;
using System.Dynamic;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void Pick_AgentFromQueue()
        {
            // A fresh GUID is generated on each run; the same value must be passed to
            // AddAgentGroup and both AddAgentGroupToQueue calls so the group links to the queues.
            var agentGroupGUID = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "1");
            // The returned queue GUIDs are the keys used to attach the agent group below.
            var queue1Guid = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Bastarache Electric", "3306");
            var queue2Guid = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Genenal Inquiries", "3307");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupGUID, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupGUID, queue1Guid, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupGUID, queue2Guid, 1);

            // Load must run after all seeding so that the Agents and Queues lookups below find the
            // added entries.
            statsMgr.Load();

            // Lookup keys are the ids shown with "001" in front, e.g. agent 2301 is "0012301" and
            // queue 3306 is "0013306".
            mAgt1 = statsMgr.Agents["0012301"];
            mAgt2 = statsMgr.Agents["0012303"];
            mQueue1 = statsMgr.Queues["0013306"];
            mQueue2 = statsMgr.Queues["0013307"];

            // The method name both selects the recorded data under TestFolder and labels every
            // failure message.
            var testMethodName = MethodBase.GetCurrentMethod().Name;
            var mms = GetStats(TestFolder, testMethodName);

            string testName = string.Format("CallScenarioCrediting.{0}", testMethodName);

            // Agent 1 been alerted, has ackd queued to queue, and picked
            dynamic iFactVals = new ExpandoObject();
            var iFactDic = mms.InteractionFacts.ToDictionary(true);
            // Expected later as the GlobalCallID of the device fact for 2301.
            string mediaIntKeyStr = "354a62ef0afa487bbb206bec7d0db5a1";
            // A fixed property count makes the test fail when a property is added or removed, so
            // the expected values get revisited.
            Assert.IsTrue(iFactDic.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testName, iFactDic.Count));
            // InteractionID is copied from the actual fact because it cannot be hard-coded; only
            // stable values are written as literals.
            iFactVals.InteractionID = mms.InteractionFacts.InteractionID;
            // Timestamps use the "yyyyMMdd HHmmss" form.
            iFactVals.StartTime = "20200323 151125";
            iFactVals.EndTime = "20200323 151248";
            iFactVals.DNIS = "PowersCommision";
            iFactVals.ANI = "HomeOwner1";
            iFactVals.CallerID = "HomeOwner1";
            AssertMock(iFactDic, iFactVals, string.Format("{0} InteractionFacts", testName));

            AssertFacts(iFactDic, iFactVals, "InteractionFacts", $"{testName} InteractionFacts");
            var cFactDic = mms.CustomerFacts.ToDictionary();
            Assert.IsTrue(cFactDic.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", testName, cFactDic.Count));
            dynamic cFactVals = new ExpandoObject();
            cFactVals.InteractionKey = mms.CustomerFacts.InteractionKey;
            cFactVals.CallerNumber = "HomeOwner1";
            cFactVals.IsInternal = false;
            cFactVals.HoldCount = 0;
            cFactVals.HoldDuration = 0;
            cFactVals.OfferedTimeStamp = "20200323 151125";
            // Answered 15:11:51 minus offered 15:11:25 gives 26 seconds, the TimeToAnswer expected
            // on the queue fact.
            cFactVals.AnsweredTimeStamp = "20200323 151151";
            cFactVals.CompletedTimeStamp = "20200323 151248";
            // DateKey and TimeKey are the offered timestamp "20200323 151125" split into 20200323
            // and 151125.
            cFactVals.DateKey = 20200323;
            cFactVals.TimeKey = 151125;
            AssertMock(cFactDic, cFactVals, string.Format("{0} CustomerFact", testName));
            AssertFacts(cFactDic, cFactVals, "CustomerFacts", string.Format("{0} CustomerFact", testName));

            // Assert QueueFacts - 1 queue, 1 media, 1 interaction
            var qfDic = mms.QueueFacts;
            // QueueFacts is keyed by queue id and then by an inner key; only 3306 is expected,
            // although 3307 shares the agent group.
            Assert.AreEqual(qfDic.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", testName, qfDic.Count));
            Assert.IsTrue(qfDic.ContainsKey("3306"), string.Format("{0} AllQueueFacts Expected key 3306 not found.", testName));
            Assert.AreEqual(qfDic["3306"].Values.Count, 1, string.Format("{0} AllQueueFacts[3306].Values.Count Expected 1 was {1}", testName, qfDic["3306"].Values.Count));
            // The loops are general, but the asserted counts leave exactly one queue fact to
            // check.
            foreach (var topKvp in qfDic)
            {
                foreach (var botKvp in topKvp.Value)
                {
                    var qFact = botKvp.Value;
                    iFactDic = qFact.ToDictionary();
                    Assert.IsTrue(iFactDic.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", testName, iFactDic.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", testName));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", testName));
                    dynamic qFactVal = new ExpandoObject();
                    // Taken from InteractionFacts rather than qFact, so a mismatch between the
                    // queue fact and its interaction fails the test.
                    qFactVal.InteractionKey = mms.InteractionFacts.InteractionID;
                    qFactVal.QueueInteractionKey = qFact.QueueInteractionKey;
                    // QueueID and NodeID are copied from the actual fact, so they always match;
                    // the 3306 branch then pins QueueID explicitly.
                    qFactVal.QueueID = qFact.QueueID;
                    qFactVal.NodeID = qFact.NodeID;
                    qFactVal.DateKey = 20200323;
                    if (qFact.QueueID == "3306")
                    {
                        qFactVal.QueueID = "3306";
                        qFactVal.AnswerCount = 1;
                        qFactVal.TimeToAnswer = 26;
                        qFactVal.TimeKey = 151125;
                        qFactVal.AnsweringAgentGroup = 101;
                        qFactVal.AgentGroup1 = 101;
                        // Offered to the group at 15:11:50, one second before the answer at
                        // 15:11:51.
                        qFactVal.OfferedToAgentGroup1TimeStamp = "20200323 151150";
                    }

                    AssertMock(iFactDic, qFactVal, testName);

                    AssertFacts(iFactDic, qFactVal, "QueueFacts", string.Format("{0} {1}", testName, qFact.QueueID));
                }
            }

            // Assert DeviceFacts - 1 device, 1 queue, 1 media, 1 interaction
            var dfDic = mms.DeviceFacts;
            // Only device 2301 is expected; agent 2303 is in the same group but gets no device
            // fact.
            Assert.AreEqual(dfDic.Count, 1, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", testName, dfDic.Count));
            Assert.IsTrue(dfDic.ContainsKey("2301"), string.Format("{0} AllDevicesFacts.ContainsKey(2301) does not exists ", testName));
            Assert.AreEqual(dfDic["2301"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2301].Values.Count expected 1 was {1}", testName, dfDic["2301"].Values.Count));
            foreach (var topKvp in dfDic)
            {
                foreach (var botKvp in topKvp.Value)
                {
                    var dFact = botKvp.Value;
                    iFactDic.Clear();
                    iFactDic = null;
                    iFactDic = dFact.ToDictionary();
                    // Device facts carry 67 properties; the merged device facts below are checked
                    // against the same count.
                    Assert.IsTrue(iFactDic.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, iFactDic.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", testName));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", testName));
                    // A device fact must reference its queue interaction as well as the
                    // interaction.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", testName));

                    dynamic dFactVal = new ExpandoObject();
                    dFactVal.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dFactVal.QueueInteractionKey = dFact.QueueInteractionKey;
                    dFactVal.InteractionKey = dFact.InteractionKey;
                    if (dFact.DeviceID == "2301")
                    {
                        dFactVal.DeviceID = "2301";
                        dFactVal.NodeID = "1";
                        dFactVal.GlobalCallID = mediaIntKeyStr;
                        dFactVal.DateKey = 20200323;
                        // The device fact starts at 15:11:50, when the call was offered to agent
                        // group 101.
                        dFactVal.TimeKey = 151150;
                        dFactVal.ACDCount = 1;
                        // ACDDuration runs from the answer at 15:11:51 to completion at 15:12:48,
                        // giving 57 seconds. ACDRingingTime runs from 15:11:50 to 15:11:51, giving
                        // 1 second.
                        dFactVal.ACDDuration = 57;
                        dFactVal.ACDRingingTime = 1;
                        dFactVal.CompleteTimeStamp = "20200323 151248";
                        // The other party seen by the agent is queue 3306.
                        dFactVal.OtherPartyDN = "3306";
                        dFactVal.Picked = 1;
                    }

                    AssertMock(iFactDic, dFactVal, string.Format("{0} {1}", testName, dFact.DeviceID));

                    // Unlike the merged device facts below, which pass "DeviceFacts", this call
                    // passes null as the fact category.
                    AssertFacts(iFactDic, dFactVal, null, string.Format("{0} {1}", testName, dFact.DeviceID));
                }
            }

            // MergedDeviceFacts is iterated directly as facts, not as a nested dictionary like
            // DeviceFacts.
            foreach (var bottomKvp in mms.MergedDeviceFacts)
            {
                var dFact = bottomKvp;
                iFactDic.Clear();
                iFactDic = null;
                iFactDic = dFact.ToDictionary();
                Assert.IsTrue(iFactDic.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, iFactDic.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", testName));
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", testName));
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", testName));

                dynamic dFactVal = new ExpandoObject();
                dFactVal.DeviceInteractionKey = dFact.DeviceInteractionKey;
                dFactVal.QueueInteractionKey = dFact.QueueInteractionKey;
                dFactVal.InteractionKey = dFact.InteractionKey;
                // The merged fact for 2301 is expected to carry the same timing as the per-device
                // fact. GlobalCallID and OtherPartyDN are not set here.
                if (dFact.DeviceID == "2301")
                {
                    dFactVal.DeviceID = "2301";
                    dFactVal.NodeID = "1";
                    dFactVal.DateKey = 20200323;
                    dFactVal.TimeKey = 151150;
                    dFactVal.ACDCount = 1;
                    dFactVal.ACDDuration = 57;
                    dFactVal.ACDRingingTime = 1;
                    dFactVal.CompleteTimeStamp = "20200323 151248";
                    dFactVal.Picked = 1;
                }

                AssertMock(iFactDic, dFactVal, string.Format("{0} {1}", testName, dFact.DeviceID));

                // Uses the same message label as the per-device check, so a failure is told apart
                // only by the category argument.
                AssertFacts(iFactDic, dFactVal, "DeviceFacts", string.Format("{0} {1}", testName, dFact.DeviceID));
            }
        }
    }
}
