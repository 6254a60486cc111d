/*
 * Checks how one call that interflows between two queues is credited across the interaction,
 * customer, queue, device and merged device facts. The test first registers two agent extensions
 * and agents on node 2, plus a messaging port and two queues on media server 1. It then loads the
 * stats manager and fetches stats keyed by the test's own method name. Each fact is turned into a
 * string dictionary whose property count is pinned, then passed with a label to AssertMock and
 * AssertFacts. Expected values are built as ExpandoObjects, with generated Guid keys copied from
 * the actual facts, and are stored in mCallBible.Facts under fixed names.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The expected values describe one call on 20200131: offered at 10:16:25 and transferred
        /// into queue 31006 at 10:16:34. It interflows to 31002 at 10:16:39, is answered by 11002
        /// at 10:16:44 and completes at 10:17:44.
        /// </summary>
        [Test]
        public void IFlowToQ2_496397()
        {
            // Extensions and agents are both added on node "2", which is why the 11002 device
            // facts below expect NodeID "2" while the port and queue facts expect "1".
            yf.AddExtn(Global.YoursiteDS, "2", "11002");
            yf.AddExtn(Global.YoursiteDS, "2", "2303");
            yf.AddAgent(Global.YoursiteDS, 11002, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            // The port's device ID "80*08" appears again below as TransferInFromDevice on queue
            // 31006 and as a DeviceFacts key with two legs.
            yf.AddMessagingPort(Global.YoursiteDS, ((Device)mMediaservers["1"]).PKey, "80*08");
            // Both queues sit on media server "1"; in the expected queue facts 31006 is the
            // interflow source and 31002 its InterflowDestination.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "31006");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "31002");
            // Load comes after every configuration call above, and stats are read only after it.
            statsMgr.Load();

            // The method name is both the argument to GetStats and part of every assertion label,
            // so renaming the test changes what GetStats is asked for.
            var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            var stats = GetStats(methodName);
            Assert.IsNotNull(stats);

            string id = string.Format("CallScenarioCrediting.{0}", methodName);
            dynamic ki = new ExpandoObject();
            Dictionary<string, string> results;

            // InteractionFact
            var intFact = stats.InteractionFacts;
            // Only the interaction fact passes true to ToDictionary; the other facts use the
            // parameterless call. Each pinned count fails the test when a property is added or
            // removed, so the expected values must be revisited with it.
            results = intFact.ToDictionary(true);
            Assert.IsTrue(results.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", id, results.Count));
            // Keys are generated values, so they are copied from the actual fact rather than
            // hardcoded. Start 10:16:25 to end 10:17:44 is 79 seconds.
            ki.InteractionID = intFact.InteractionID;
            ki.StartTime = "20200131 101625";
            ki.EndTime = "20200131 101744";
            ki.DNIS = "80001";
            ki.ANI = "5550100100";
            ki.CallerID = "A.Sample";
            AssertMock(results, string.Format("{0} InteractionFact", id));
            AssertFacts(results, String.Format("{0} InteractionFact", id));
            // The Add sits after the asserts, so a failing assert stops the test before this
            // group's expected values are stored.
            mCallBible.Facts.Add("InteractionFacts", ki);

            // CustomerFact
            var cusFact = stats.CustomerFacts;
            results = cusFact.ToDictionary();
            Assert.IsTrue(results.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", id, results.Count));
            ki = new ExpandoObject();
            ki.InteractionKey = cusFact.InteractionKey;
            ki.CallerNumber = "5550100100";
            ki.OtherPartyDN = "11002";
            ki.GlobalCallID = "9739FA383F8A01870490";
            ki.IsInternal = false;
            ki.OfferedTimeStamp = "20200131 101625";
            // Answered 19 seconds after the offer (101625 to 101644), which equals 9 s at the
            // port, plus 5 s in 31006 before interflow, plus 5 s until answer in 31002.
            ki.AnsweredTimeStamp = "20200131 101644";
            ki.CompletedTimeStamp = "20200131 101744";
            // DateKey and TimeKey are the offered timestamp "20200131 101625" split into two
            // integers.
            ki.DateKey = 20200131;
            ki.TimeKey = 101625;
            AssertMock(results, string.Format("{0} CustomerFact", id));
            AssertFacts(results, String.Format("{0} CustomerFact", id));
            mCallBible.Facts.Add("CustomerFacts", ki);

            //  QUEUE FACTS
            var allQueueFacts = stats.QueueFacts;
            // These counts of one value per queue make each inner loop below run once, so
            // "QueueFacts1" and "QueueFacts2" are each added a single time.
            Assert.AreEqual(allQueueFacts.Count, 2, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("31006"), "AllQueueFacts.ContainsKey(31006)");
            Assert.AreEqual(allQueueFacts["31006"].Values.Count, 1, "AllQueueFacts[31006].Values.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("31002"), "AllQueueFacts.ContainsKey(31002)");
            Assert.AreEqual(allQueueFacts["31002"].Values.Count, 1, "AllQueueFacts[31002].Values.Count");
            foreach (var kvp in allQueueFacts)
            {
                if (kvp.Key == "31006")
                {
                    foreach (var kvpQueue in kvp.Value)
                    {
                        var qFact = kvpQueue.Value;
                        results = qFact.ToDictionary();
                        Assert.IsTrue(results.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", id, results.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        dynamic qi = new ExpandoObject();
                        qi.QueueInteractionKey = qFact.QueueInteractionKey;
                        qi.InteractionKey = qFact.InteractionKey;
                        qi.NodeID = "1";
                        qi.QueueID = "31006";
                        // Entering at TimeKey 101634 and interflowing after 5 s gives 101639, the
                        // OfferedToAgentGroup1TimeStamp and TimeKey expected on 31002.
                        qi.InterflowCount = "1";
                        qi.TimeToInterflow = "5";
                        qi.InterflowDestination = "31002";
                        qi.AgentGroup1 = "106";
                        // Offered to group 106 at 101635, one second after the queue's TimeKey.
                        qi.OfferedToAgentGroup1TimeStamp = "20200131 101635";
                        qi.TransferInCount = 1; // a note here is that the emc shows one additional transfer but this is a adding the transfer from the hold queue
                        qi.TransferInFromDevice = "80*08";
                        qi.TransferInIsBlindTransfer = 1;
                        qi.DateKey = 20200131;
                        qi.TimeKey = 101634;
                        AssertMock(results, string.Format("{0} QueueFact", id));
                        AssertFacts(results, String.Format("{0} QueueFact", id));

                        mCallBible.Facts.Add("QueueFacts1", qi);
                        // The dictionary is dropped after each fact; the next ToDictionary call
                        // assigns a fresh one.
                        results.Clear();
                        results = null;
                    }
                }
                if (kvp.Key == "31002")
                {
                    foreach (var kvpQueue in kvp.Value)
                    {
                        var qFact = kvpQueue.Value;
                        results = qFact.ToDictionary();
                        Assert.IsTrue(results.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", id, results.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        dynamic qi2 = new ExpandoObject();
                        qi2.QueueInteractionKey = qFact.QueueInteractionKey;
                        qi2.InteractionKey = qFact.InteractionKey;
                        qi2.NodeID = "1";
                        qi2.QueueID = "31002";
                        // TimeToAnswer 5 from 101639 puts the answer at 101644, matching the
                        // CustomerFact AnsweredTimeStamp.
                        qi2.TimeToAnswer = 5;
                        qi2.AnswerCount = 1;
                        // AgentGroup1 and AnsweringAgentGroup are both "102", so the first group
                        // offered is the one that answers.
                        qi2.AnsweringAgentGroup = "102";
                        qi2.AgentGroup1 = "102";
                        qi2.OfferedToAgentGroup1TimeStamp = "20200131 101639";
                        qi2.DateKey = 20200131;
                        qi2.TimeKey = 101639;
                        AssertMock(results, string.Format("{0} QueueFact", id));
                        AssertFacts(results, String.Format("{0} QueueFact", id));
                        mCallBible.Facts.Add("QueueFacts2", qi2);
                        results.Clear();
                        results = null;
                    }
                }
            }

            //  DEVICE FACTS
            var allDeviceFacts = stats.DeviceFacts;
            Assert.AreEqual(allDeviceFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("80*08"), "AllDevicesFacts.ContainsKey(80*08)");
            // The port is expected to hold two legs and 11002 one, giving three per-leg device
            // facts before merging.
            Assert.AreEqual(allDeviceFacts["80*08"].Values.Count, 2, "AllDevicesFacts[80*08].Values.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("11002"), "AllDevicesFacts.ContainsKey(11002)");
            Assert.AreEqual(allDeviceFacts["11002"].Values.Count, 1, "AllDevicesFacts[11002].Values.Count");
            foreach (var kvp in allDeviceFacts)
            {
                if (kvp.Key == "80*08")
                {
                    // First Leg
                    var dFact = kvp.Value.Values.ElementAt(0);
                    results = dFact.ToDictionary();
                    Assert.IsTrue(results.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", id, results.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg is recognised by its empty QueueInteractionKey, while the
                    // second port leg and the 11002 leg have non-empty keys. Legs are read by
                    // position with ElementAt, so the test depends on the order in which the stats
                    // return them.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    dynamic dki1 = new ExpandoObject();
                    dki1.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dki1.InteractionKey = dFact.InteractionKey;
                    dki1.QueueInteractionKey = dFact.QueueInteractionKey;
                    dki1.OtherPartyDN = "5550100100";
                    dki1.GlobalCallID = "9739FA383F8A018703CA";
                    dki1.NodeID = "1";
                    dki1.DeviceID = "80*08";
                    dki1.NonACDCount = 1; // the queue is in DND but here the agent dials to a non acd
                    // NonACDDuration 9 runs from 101625 to the completion at 101634.
                    dki1.NonACDDuration = 9;
                    dki1.CompleteTimeStamp = "20200131 101634";
                    dki1.HangupTimeStamp = "20200131 101634";
                    dki1.DateKey = 20200131;
                    dki1.TimeKey = 101625;
                    AssertMock(results, string.Format("{0} DeviceFact Legs", id));
                    AssertFacts(results, String.Format("{0} DeviceFact Legs", id));
                    results.Clear();
                    results = null;

                    // Second leg
                    dFact = kvp.Value.Values.ElementAt(1);
                    results = dFact.ToDictionary();
                    Assert.IsTrue(results.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", id, results.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    dynamic dki2 = new ExpandoObject();
                    dki2.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dki2.InteractionKey = dFact.InteractionKey;
                    dki2.QueueInteractionKey = dFact.QueueInteractionKey;
                    dki2.OtherPartyDN = "31006";
                    dki2.GlobalCallID = "9739FA383F8A01870485";
                    dki2.NodeID = "1";
                    dki2.DeviceID = "80*08";
                    // The second leg transfers the call out to 31006 at 101634, the same second
                    // the first leg completes and queue 31006's TimeKey begins.
                    dki2.TransferOutCount = 1;
                    dki2.TransferOutResultIsTransferred = 1;
                    dki2.TransferOutToQueue = "31006";
                    dki2.CompleteTimeStamp = "20200131 101634";
                    dki2.HangupTimeStamp = "20200131 101634";
                    dki2.DateKey = 20200131;
                    dki2.TimeKey = 101634;
                    AssertMock(results, string.Format("{0} DeviceFact Legs", id));
                    AssertFacts(results, String.Format("{0} DeviceFact Legs", id));

                    results.Clear();
                    results = null;
                }
                if (kvp.Key == "11002")
                {
                    var dFact = kvp.Value.Values.ElementAt(0);
                    results = dFact.ToDictionary();
                    Assert.IsTrue(results.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", id, results.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dynamic dki3 = new ExpandoObject();
                    dki3.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dki3.InteractionKey = dFact.InteractionKey;
                    dki3.QueueInteractionKey = dFact.QueueInteractionKey;
                    dki3.OtherPartyDN = "5550100100";
                    // The 11002 leg shares its GlobalCallID with the CustomerFact, whereas the two
                    // port legs each carry a different one.
                    dki3.GlobalCallID = "9739FA383F8A01870490";
                    dki3.NodeID = "2";
                    dki3.DeviceID = "11002";
                    // Ringing 5 s (101639 to 101644) and ACD talk 60 s (101644 to 101744);
                    // WorkTimerDuration is also 60.
                    dki3.ACDRingingTime = 5;
                    dki3.ACDCount = 1;
                    dki3.ACDDuration = 60;
                    dki3.HangupTimeStamp = "20200131 101744";
                    dki3.CompleteTimeStamp = "20200131 101744";
                    dki3.WorkTimerCount = 1;
                    dki3.WorkTimerDuration = 60;
                    dki3.DateKey = 20200131;
                    // TimeKey 101639 is the moment the call is offered to the agent, not the
                    // answer time.
                    dki3.TimeKey = 101639;
                    AssertMock(results, string.Format("{0} DeviceFact Legs", id));
                    AssertFacts(results, String.Format("{0} DeviceFact Legs", id));

                    results.Clear();
                    results = null;
                }
            }

            //  MERGED DEVICE FACTS
            var mergedFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedFacts.Count, 2, "MergedDevicesFacts.Count");
            // List.Find returns null when no item matches, so these asserts fail if either device
            // lacks a merged fact.
            Assert.IsNotNull(mergedFacts.Find(item => item.DeviceID == "80*08"));
            Assert.IsNotNull(mergedFacts.Find(item => item.DeviceID == "11002"));
            // Despite its name, each kvp here is a merged device fact, not a key/value pair.
            foreach (var kvp in mergedFacts)
            {
                if (kvp.DeviceID == "80*08")
                {
                    results = kvp.ToDictionary();
                    Assert.IsTrue(results.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", id, results.Count));
                    Assert.IsTrue(kvp.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(kvp.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike the first port leg, the merged port fact must carry a non-empty
                    // QueueInteractionKey, as the second leg does.
                    Assert.IsTrue(kvp.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    dynamic dkii = new ExpandoObject();
                    dkii.DeviceInteractionKey = kvp.DeviceInteractionKey;
                    dkii.InteractionKey = kvp.InteractionKey;
                    dkii.QueueInteractionKey = kvp.QueueInteractionKey;
                    dkii.NodeID = "1";
                    dkii.DeviceID = "80*08";
                    dkii.NonACDCount = 1; // the queue is in DND but here the agent dials to a non acd
                    dkii.NonACDDuration = 9;
                    // The merged port fact combines both legs: NonACD counters from the first leg,
                    // TransferOut counters from the second, and the first leg's TimeKey 101625.
                    dkii.TransferOutCount = 1;
                    dkii.TransferOutResultIsTransferred = 1;
                    dkii.TransferOutToQueue = "31006";
                    dkii.CompleteTimeStamp = "20200131 101634";
                    dkii.HangupTimeStamp = "20200131 101634";
                    dkii.DateKey = 20200131;
                    dkii.TimeKey = 101625;
                    AssertMock(results, string.Format("{0} Merged DeviceFact", id));
                    AssertFacts(results, String.Format("{0} Merged DeviceFact", id));
                    // Only merged device facts are stored in mCallBible.Facts; the per-leg
                    // expected objects above are asserted and then discarded.
                    mCallBible.Facts.Add("DeviceFacts1", dkii);
                    results.Clear();
                    results = null;
                }
                if (kvp.DeviceID == "11002")
                {
                    results = kvp.ToDictionary();
                    Assert.IsTrue(results.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", id, results.Count));
                    Assert.IsTrue(kvp.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(kvp.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(kvp.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dynamic dki3 = new ExpandoObject();
                    dki3.DeviceInteractionKey = kvp.DeviceInteractionKey;
                    dki3.InteractionKey = kvp.InteractionKey;
                    dki3.QueueInteractionKey = kvp.QueueInteractionKey;
                    // With a single leg to merge, the merged 11002 fact expects the same counters
                    // and timestamps as that leg.
                    dki3.NodeID = "2";
                    dki3.DeviceID = "11002";
                    dki3.ACDRingingTime = 5;
                    dki3.ACDCount = 1;
                    dki3.ACDDuration = 60;
                    dki3.WorkTimerCount = 1;
                    dki3.WorkTimerDuration = 60;
                    dki3.HangupTimeStamp = "20200131 101744";
                    dki3.CompleteTimeStamp = "20200131 101744";
                    dki3.DateKey = 20200131;
                    dki3.TimeKey = 101639;
                    AssertMock(results, string.Format("{0} Merged DeviceFact", id));
                    AssertFacts(results, String.Format("{0} Merged DeviceFact", id));
                    mCallBible.Facts.Add("DeviceFacts2", dki3);
                    results.Clear();
                    results = null;
                }
            }
        }
    }
}
