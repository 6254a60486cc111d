/*
 * Builds a small device configuration: one agent, a multimedia queue 3310, and agent group 101
 * linked to that queue. It then loads the device manager and reads the recorded stats for this
 * test by its method name. Those stats are checked against expected values in five groups:
 * interaction, customer, queue, device and merged device facts. Each fact object is turned into a
 * dictionary, its property count is asserted, and AssertMock and AssertFacts compare it with an
 * ExpandoObject of expected values. All configuration calls must come before Load, and Load must
 * come before the Agents and Queues lookups.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Dynamic;

using static jaltaRen.BAL.DataAnalysis.Devices.DeviceMgr;

using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        #region DraleLioStats Validation Method
        /// <summary>
        /// An SMS interaction queued at 3310 is offered to agent group 101 and
        /// accepted at device 2303; the queue and device facts are expected to
        /// carry NoReply and Junk.
        /// </summary>
        [Test]
        public void Junk_AgentAfterAccept()
        {
            // This one identifier is passed both when creating agent group 101 and when linking a
            // group to the queue, so both calls refer to the same group.
            Guid guid = Guid.NewGuid();

            // Agent 2301 is configured here, but the device facts checked below are expected under
            // device 2303.
            yf.AddAgent(YoursiteDS, 2301, true, true, "1");

            //Multi-Media Direct Queuing Queue facts
            Guid queueID = yf.AddQueueToMedia(YoursiteDS, mMediaservers["1"],
                                "Riverside Plumbing", "3310");
            // Group 101 is what the queue facts later expect as AgentGroup1 and
            // AnsweringAgentGroup.
            yf.AddAgentGroup(YoursiteDS, guid, "101", "101");
            yf.AddAgentGroupToQueue(YoursiteDS, guid, queueID, 1);

            ((DeviceMgr)statsMgr).Load();

            // The indexers throw KeyNotFoundException if Load did not produce these keys, so setup
            // mistakes fail here before any stats are read.
            mAgt1 = ((DeviceMgr)statsMgr).Agents["0012301"];
            mQueue1 = ((DeviceMgr)statsMgr).Queues["0013310"];

            // The method name is passed to GetStats with TestFolder and is also used in every
            // assertion message through testContext.
            var mName = MethodBase.GetCurrentMethod().Name;
            var mmStats = GetStats(TestFolder, mName);
            var testContext = $@"CallScenarioCrediting.{mName}";

            dynamic exExp = new ExpandoObject();
            var exDict = mmStats.InteractionFacts.ToDictionary(true);

            // The count of 6 matches the six expected properties set below, so a new or removed
            // property is caught even if the compared values still match.
            Assert.IsTrue(exDict.Count == 6, "[{0}] Interaction Fact property count has changed [{1}]", testContext, exDict.Count);

            // The interaction ID is copied from the actual facts, so this comparison only depends
            // on the property being present and castable to Guid.
            exExp.InteractionID = (Guid)mmStats.InteractionFacts.InteractionID;
            exExp.StartTime = @"20200325 114213";
            exExp.EndTime = @"20200325 114235";
            exExp.DNIS = @"12345678901";
            exExp.ANI = @"6132502009";
            exExp.CallerID = @"6132502009";

            AssertMock(exDict, exExp, $@"{testContext} InteractionFacts");
            AssertFacts(exDict, exExp, "InteractionFacts", $"{testContext} InteractionFacts");

            var cFact = mmStats.CustomerFacts;
            exDict = cFact.ToDictionary();

            // Only ten of the 13 properties get expected values below; the count assert is what
            // guards the rest.
            Assert.IsTrue(exDict.Count == 13, "[{0}] Customer Fact property count has changed [{1}]", testContext, exDict.Count);

            exExp = new ExpandoObject();
            exExp.InteractionKey = (Guid)cFact.InteractionKey;
            exExp.CallerNumber = @"6132502009";
            exExp.IsInternal = (bool)false;
            exExp.HoldCount = (int)0;
            exExp.HoldDuration = (int)0;
            exExp.OfferedTimeStamp = @"20200325 114213";
            // Answered 114228 minus offered 114213 gives the 15 seconds expected as TimeToAnswer,
            // and completed 114235 minus answered gives the 7 seconds expected as ACDDuration.
            exExp.AnsweredTimeStamp = @"20200325 114228";
            exExp.CompletedTimeStamp = @"20200325 114235";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp written as
            // integers.
            exExp.DateKey = (int)20200325;
            exExp.TimeKey = (int)114213;

            AssertMock(exDict, exExp, $@"{testContext} CustomerFact");
            AssertFacts(exDict, exExp, "CustomerFacts", $"{testContext} CustomerFact");

            //
            // QUEUE FACTS
            //
            Dictionary<string, Dictionary<string, QueueFacts>> qFacts = mmStats.QueueFacts;
            // Queue facts are keyed by queue number, and each entry holds an inner dictionary of
            // facts; exactly one queue with one fact is expected.
            Assert.AreEqual(qFacts.Count, 1, "{0} AllQueueFacts.Count Expected 1 Was {1}", testContext, qFacts.Count);
            Assert.IsTrue(qFacts.ContainsKey("3310"), "{0} AllQueueFacts Expected key 3310 not found.", testContext);
            Assert.AreEqual(qFacts["3310"].Values.Count, 1, "{0} AllQueueFacts[3310].Values.Count Expected 1 was {1}", testContext, qFacts["3310"].Values.Count);

            // After the count asserts above, both loops run exactly once, for queue 3310.
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> x in qFacts)
            {
                foreach (KeyValuePair<string, QueueFacts> y in x.Value)
                {
                    QueueFacts qFact = y.Value;
                    exDict = qFact.ToDictionary();
                    Assert.IsTrue(exDict.Count == 36, "{0} QueueFacts property count has changed to {1}", testContext, exDict.Count);

                    // These keys are copied into the expected object below, so they are checked
                    // for non-empty here, where a real comparison still happens.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "{0} qFact.QueueInteractionKey != Guid.Empty", testContext);
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "{0} qFact.InteractionKey != Guid.Empty", testContext);

                    exExp = new ExpandoObject();
                    exExp.InteractionKey = (Guid)mmStats.InteractionFacts.InteractionID;
                    exExp.QueueInteractionKey = (Guid)qFact.QueueInteractionKey;
                    exExp.QueueID = (string)qFact.QueueID;
                    exExp.NodeID = (int)qFact.NodeID;

                    //Time
                    exExp.DateKey = (int)20200325;
                    // This replaces the QueueID copied from the fact above, so the queue's ID is
                    // really checked against 3310.
                    exExp.QueueID = @"3310";

                    //Call Facts
                    exExp.AnswerCount = (int)1;
                    // The queue leg is expected to record an answer and also NoReply and Junk,
                    // each as 1.
                    exExp.NoReply = (int)1;

                    //Agent Facts
                    exExp.Junk = (int)1;
                    // 114228 answered minus 114213 offered gives 15 seconds.
                    exExp.TimeToAnswer = (int)15;
                    exExp.TimeKey = (int)114213;
                    exExp.AnsweringAgentGroup = (int)101;
                    exExp.AgentGroup1 = (int)101;
                    // The group offer comes one second after the queue offer at 114213, and that
                    // is the time the device leg starts from.
                    exExp.OfferedToAgentGroup1TimeStamp = @"20200325 114214";

                    AssertMock(exDict, exExp, $"{testContext}");
                    AssertFacts(exDict, exExp, "QueueFacts", $@"{testContext} {qFact.QueueID}");
                }
            }

            //
            // DEVICE FACTS
            //
            Dictionary<string, Dictionary<string, DeviceFacts>> dFacts = mmStats.DeviceFacts;
            Assert.AreEqual(dFacts.Count, 1, "{0} AllDevicesFacts.Count Expected 1 was {1} ", testContext, dFacts.Count);
            Assert.IsTrue(dFacts.ContainsKey("2303"), "{0} AllDevicesFacts.ContainsKey(2303) does not exists ", testContext);
            Assert.AreEqual(dFacts["2303"].Values.Count, 1, "{0} AllDevicesFacts[2303].Values.Count expected 1 was {1}", testContext, dFacts["2303"].Values.Count);

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> x in dFacts)
            {
                foreach (KeyValuePair<string, DeviceFacts> y in x.Value)
                {
                    DeviceFacts dFact = y.Value;
                    exDict.Clear();      //clear this 'cause we won't pass through the Junk conditionals
                    exDict = null;      //just to be sure
                    exDict = dFact.ToDictionary();
                    // Device facts carry 67 properties; most are not set in the expected object
                    // and rely on this count assert.
                    Assert.IsTrue(exDict.Count == 67, "[{0}] Device Fact property count has changed [{1}]", testContext, exDict.Count);

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "{0} dFact.DeviceInteractionKey != Guid.Empty", testContext);
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "{0} dFact.InteractionKey != Guid.Empty", testContext);
                    // A device fact must link to the queue leg as well as to the interaction.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "{0} dFact.QueueInteractionKey != Guid.Empty", testContext);

                    exExp = new ExpandoObject();
                    exExp.DeviceInteractionKey = (Guid)dFact.DeviceInteractionKey;
                    exExp.QueueInteractionKey = (Guid)dFact.QueueInteractionKey;
                    exExp.InteractionKey = (Guid)dFact.InteractionKey;
                    // The answering device is 2303, not the configured agent 2301.
                    exExp.DeviceID = (string)@"2303";
                    exExp.NodeID = (string)@"1";

                    //Extension parameters
                    exExp.GlobalCallID = (string)@"plmge9KQ";

                    //Time************************************************ 
                    exExp.DateKey = (int)20200325;
                    // The device leg starts at 114214, the group offer time, not at the
                    // interaction start of 114213.
                    exExp.TimeKey = (int)114214;

                    //Call Facts-*********************************************8
                    exExp.ACDCount = (int)1;           //Should be incremented after hunting completes
                    // From the offer to the group at 114214 until the answer at 114228 is 14
                    // seconds.
                    exExp.ACDRingingTime = (int)14;    //Duration of ringing for this leg, seconds
                    // From the answer at 114228 until completion at 114235 is 7 seconds.
                    exExp.ACDDuration = (int)7;        //Duration of talk for this leg
                    exExp.CompleteTimeStamp = (string)@"20200325 114235";
                    // The other party on the device leg is queue 3310.
                    exExp.OtherPartyDN = (string)@"3310";
                    exExp.NoReply = (int)1;
                    exExp.Junk = (int)1;

                    AssertMock(exDict, exExp, $"{testContext} {dFact.DeviceID}");
                    // Here the category is null, while the merged loop below passes "DeviceFacts".
                    AssertFacts(exDict, exExp, null, $"{testContext} {dFact.DeviceID}");
                }
            }
            // Merged device facts are expected to carry the same values as the per-device fact.
            // The loop asserts no count, so an empty collection runs no checks here.
            foreach (DeviceFacts mFact in mmStats.MergedDeviceFacts)
            {
                exDict.Clear();      //clear this 'cause we won't pass through the Junk conditionals
                exDict = null;      //just to be sure
                exDict = mFact.ToDictionary();
                Assert.IsTrue(exDict.Count == 67, "[{0}] Device Fact property count has changed [{1}]", testContext, exDict.Count);

                Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "{0} dFact.DeviceInteractionKey != Guid.Empty", testContext);
                Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "{0} dFact.InteractionKey != Guid.Empty", testContext);
                Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, "{0} dFact.QueueInteractionKey != Guid.Empty", testContext);

                exExp = new ExpandoObject();
                exExp.DeviceInteractionKey = (Guid)mFact.DeviceInteractionKey;
                exExp.QueueInteractionKey = (Guid)mFact.QueueInteractionKey;
                exExp.InteractionKey = (Guid)mFact.InteractionKey;
                exExp.DeviceID = (string)@"2303";
                exExp.NodeID = (string)@"1";

                //Extension parameters
                exExp.GlobalCallID = (string)@"plmge9KQ";

                //Time
                exExp.DateKey = (int)20200325;
                exExp.TimeKey = (int)114214;

                //Call Facts
                exExp.ACDCount = (int)1;           //Incremented by SMS after hunting complete
                exExp.ACDRingingTime = (int)14;    //Duration of ringing for this leg, seconds
                exExp.ACDDuration = (int)7;        //Duration of talk for this leg
                exExp.CompleteTimeStamp = (string)@"20200325 114235";
                exExp.OtherPartyDN = (string)@"3310";
                exExp.NoReply = (int)1;
                exExp.Junk = (int)1;

                AssertMock(exDict, exExp, $"{testContext} {mFact.DeviceID}");
                // Unlike the per-device loop, this comparison passes the "DeviceFacts" category to
                // AssertFacts.
                AssertFacts(exDict, exExp, "DeviceFacts", $"{testContext} {mFact.DeviceID}");
            }
        }
        #endregion
    }

}
