/*
 * NUnit scenario test for an answered ACD open-media interaction that ends in a hangup, set up
 * with agent 2301, a queue with DN 3306 on media server "1" and agent group 101. statsMgr.Load
 * runs after those setup calls and before the Agents and Queues lookups. The test then reads the
 * stats for this test's folder and checks interaction, customer, queue, device and merged device
 * facts in that order. For each fact it asserts the property count, builds an ExpandoObject of
 * expected values and passes it with the fact's dictionary to AssertMock and AssertFacts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {

        [Test]
        public void AnsACDwithHangup()
        {


            // The same group id is passed to both the group call and the group-to-queue call, so
            // both refer to one group.
            var agentgrp = System.Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            var queue1 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Harbor Lighting", "3306");
            yf.AddAgentGroup(Global.YoursiteDS, agentgrp, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentgrp, queue1, 1);

            statsMgr.Load();

            // These lookups use the keys "0012301" and "0013306", not the bare 2301 and 3306 used
            // in the rest of the test.
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013306"];



            // The method name picks the stats folder and prefixes every message, so renaming the
            // test changes which data GetStats reads.
            string testname = MethodBase.GetCurrentMethod().Name;

            var stats = GetStats(TestFolder, testname);


            string prefix = string.Format("CallScenarioCrediting.{0}", testname);

            dynamic actual = new ExpandoObject();
            var actualdata = stats.InteractionFacts.ToDictionary(true);

            // The exact property count makes the test fail when the fact type gains or loses a
            // property, so the expectations below get revisited.
            Assert.IsTrue(actualdata.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", prefix, actualdata.Count));
            // The interaction id is generated, so it is copied from the fact rather than
            // predicted.
            actual.InteractionID = stats.InteractionFacts.InteractionID;
            actual.StartTime = "20200321 113734";
            actual.EndTime = "20200321 113751";
            actual.DNIS = "3306";
            actual.ANI = "27f8f5e107d14a89ba7ead35e68678bc";
            actual.CallerID = "27f8f5e107d14a89ba7ead35e68678bc";
            AssertMock(actualdata, actual, string.Format("{0} InteractionFacts", prefix));
            AssertFacts(actualdata, actual, "InteractionFacts", string.Format("{0} InteractionFacts", prefix));


            var customerfactdata = stats.CustomerFacts.ToDictionary();
            // Customer facts carry 13 properties, though only ten are given expected values here.
            Assert.IsTrue(customerfactdata.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", prefix, customerfactdata.Count));
            // A fresh ExpandoObject per fact keeps the previous fact's expected properties out of
            // the next comparison.
            actual = new ExpandoObject();
            actual.InteractionKey = stats.CustomerFacts.InteractionKey;
            actual.CallerNumber = "27f8f5e107d14a89ba7ead35e68678bc";
            actual.IsInternal = false;
            actual.HoldCount = 0;
            actual.HoldDuration =0;
            actual.OfferedTimeStamp = "20200321 113734";
            actual.AnsweredTimeStamp = "20200321 113742";
            actual.CompletedTimeStamp = "20200321 113751";
            actual.DateKey = 20200321;
            actual.TimeKey = 113734;
            AssertMock(customerfactdata, actual, string.Format("{0} CustomerFact", prefix));
            AssertFacts(customerfactdata, actual, "CustomerFacts", string.Format("{0} CustomerFact", prefix));

            var qfactCnt = stats.QueueFacts;
            Assert.AreEqual(qfactCnt.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", prefix, qfactCnt.Count));
            // Queue facts are keyed by the queue DN, and this scenario expects one fact under that
            // key.
            Assert.IsTrue(qfactCnt.ContainsKey("3306"), string.Format("{0} AllQueueFacts Expected key 3306 not found.", prefix));
            Assert.AreEqual(qfactCnt["3306"].Values.Count, 1, string.Format("{0} AllQueueFacts[3306].Values.Count Expected 1 was {1}", prefix, qfactCnt["3306"].Values.Count));



            //Validate Queue Facts
            foreach (var qDict in qfactCnt)
            {
                foreach (var qfactelem in qDict.Value)
                {
                    var qFact = qfactelem.Value;
                    // actualdata now points at the queue fact dictionary, the same object as
                    // qFactFields.
                    var qFactFields = actualdata = qFact.ToDictionary();
                    Assert.IsTrue(qFactFields.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", prefix, qFactFields.Count));

                    // Generated keys are only required to be non-empty, then copied into the
                    // expected values so the comparison does not depend on their values.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", prefix));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", prefix));

                    actual = new ExpandoObject();
                    // Unlike the other keys, InteractionKey is tied to the interaction fact's id,
                    // which links this queue fact to that interaction.
                    actual.InteractionKey = stats.InteractionFacts.InteractionID;
                    actual.QueueInteractionKey = qFact.QueueInteractionKey;
                    actual.QueueID = qFact.QueueID;
                    actual.NodeID = qFact.NodeID;
                    actual.DateKey = 20200321;
                    actual.QueueID = "3306";
                    actual.AnswerCount = 1;
                    // TimeToAnswer 8 matches the customer fact's offered time 113734 and answered
                    // time 113742, 42 - 34 = 8 seconds.
                    actual.TimeToAnswer = 8;
                    actual.TimeKey = 113734;


                    actual.AnsweringAgentGroup = 101;
                    actual.AgentGroup1 = 101;
                    // The offer to the group is one second after the interaction start, the same
                    // second as the device fact's TimeKey 113735.
                    actual.OfferedToAgentGroup1TimeStamp = "20200321 113735";
                    AssertMock(qFactFields, actual, prefix);
                    AssertFacts(qFactFields, actual, "QueueFacts", string.Format("{0} {1}", prefix, qFact.QueueID));
                }
            }

            //Validate Device Facts
            var AllDeviceFactsCount = stats.DeviceFacts;
            Assert.AreEqual(AllDeviceFactsCount.Count, 1, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", prefix, AllDeviceFactsCount.Count));

            // Device facts are keyed by the device number, again with one fact under that key.
            Assert.IsTrue(AllDeviceFactsCount.ContainsKey("2301"), string.Format("{0} AllDevicesFacts.ContainsKey(2301) does not exists ", prefix));
            Assert.AreEqual(AllDeviceFactsCount["2301"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2301].Values.Count expected 1 was {1}", prefix, AllDeviceFactsCount["2301"].Values.Count));

            foreach (var dFacts in AllDeviceFactsCount)
            {
                foreach (var dFactsInst in dFacts.Value)
                {
                    var dFactsInstData = dFactsInst.Value;
                    // Clearing empties the queue fact dictionary that qFactFields also points to,
                    // after its checks are done; actualdata is not null here because the queue
                    // loop, required to run by the count check, assigned it.
                    actualdata.Clear();
                    actualdata = null;
                    var dfFactFields = actualdata = dFactsInstData.ToDictionary();
                    // Device facts carry 67 properties; only a dozen are checked by value.
                    Assert.IsTrue(dfFactFields.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", prefix, dfFactFields.Count));

                    Assert.IsTrue(dFactsInstData.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", prefix));
                    Assert.IsTrue(dFactsInstData.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", prefix));
                    Assert.IsTrue(dFactsInstData.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", prefix));
                    actual = new ExpandoObject();
                    actual.DeviceInteractionKey = dFactsInstData.DeviceInteractionKey;
                    actual.QueueInteractionKey = dFactsInstData.QueueInteractionKey;
                    actual.InteractionKey = dFactsInstData.InteractionKey;
                    actual.DeviceID = "2301";
                    actual.NodeID = "1";
                    actual.GlobalCallID = "27f8f5e107d14a89ba7ead35e68678bc";
                    actual.DateKey = 20200321;
                    actual.TimeKey = 113735;
                    actual.ACDCount = 1;
                    // ACDDuration 9 matches answer at 113742 to completion at 113751, and
                    // ACDRingingTime 7 matches the device offer at 113735 to the answer at 113742.
                    actual.ACDDuration = 9;
                    actual.ACDRingingTime = 7;
                    actual.CompleteTimeStamp = "20200321 113751";
                    actual.OtherPartyDN = "3306";
                    AssertMock(dfFactFields, actual, string.Format("{0} {1}", prefix, dFactsInstData.DeviceID));
                    // This call passes null as the category, while the merged check passes
                    // "DeviceFacts".
                    AssertFacts(dfFactFields, actual, null, string.Format("{0} {1}", prefix, dFactsInstData.DeviceID));

                }
            }


            //Validate merged device facts
            foreach (var dFactsInst in stats.MergedDeviceFacts)
            {
                // actualdata holds the last device fact dictionary here, so Clear empties that
                // dictionary before it is replaced.
                actualdata.Clear();
                actualdata = null;
                var dfFactFields = actualdata = dFactsInst.ToDictionary();
                Assert.IsTrue(dfFactFields.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", prefix, dfFactFields.Count));


                Assert.IsTrue(dFactsInst.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", prefix));
                Assert.IsTrue(dFactsInst.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", prefix));
                Assert.IsTrue(dFactsInst.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", prefix));
                // Merged expectations match the per-device ones except that GlobalCallID and
                // OtherPartyDN are not given expected values.
                actual = new ExpandoObject();
                actual.DeviceInteractionKey = dFactsInst.DeviceInteractionKey;
                actual.QueueInteractionKey = dFactsInst.QueueInteractionKey;
                actual.InteractionKey = dFactsInst.InteractionKey;
                actual.DeviceID = "2301";
                actual.NodeID = "1";
                actual.DateKey = 20200321;
                actual.TimeKey = 113735;
                actual.ACDCount = 1;
                actual.ACDDuration = 9;
                actual.ACDRingingTime = 7;
                actual.CompleteTimeStamp = "20200321 113751";
                AssertMock(dfFactFields, actual, string.Format("{0} {1}", prefix, dFactsInst.DeviceID));
                AssertFacts(dfFactFields, actual, "DeviceFacts", string.Format("{0} {1}", prefix, dFactsInst.DeviceID));
            }
        }

    }
}
