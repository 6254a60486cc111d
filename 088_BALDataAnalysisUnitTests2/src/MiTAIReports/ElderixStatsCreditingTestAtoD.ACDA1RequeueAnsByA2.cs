/*
 * Checks the statistics produced for one call scenario: a call to queue 3301 goes to agent 2301,
 * is requeued from that agent after 14 seconds, and is answered by agent 2302. After registering
 * extensions, agents and queues, the test loads the statistics for this method's name. It then
 * checks, in turn, the interaction, customer, queue, per-device and merged device facts. For each
 * one it asserts the property count, builds an ExpandoObject of expected values, and passes it
 * with the actual dictionary to AssertMock and AssertFacts, the second of which also gets
 * mCallBible.Facts. Most stages then add their expectation to mCallBible.Facts, so each later
 * AssertFacts call sees the entries stored by earlier stages.
 */
using System;
using System.Linq;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Timeline implied by the expected values below: the call is offered at 11:28:59, reaches
        /// agent 2301 at 11:29:00, leaves 2301 at 11:29:14, rings 2302 from 11:29:15, is answered
        /// at 11:29:19 and is hung up at 11:29:53.
        /// </summary>
        [Test]
        public void ACDA1RequeueAnsByA2()
        {
            // Both extensions and agents are placed on node "2", which is the NodeID expected in
            // every device fact below.
            yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "2", "2301");
            yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "2", "2302");
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2302, true, true, "2");

            // Both queues sit on media server "1", matching the queue fact's NodeID "1". Only 3301
            // is dialled (DNIS), so just one queue fact is expected even though P302/3302 is
            // registered too.
            yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "P302", "3302");

            // Load runs only after all registration calls above have been made.
            statsMgr.Load();
            // The running method's name both selects the scenario's statistics in GetStats and
            // prefixes every assertion message through fact, so renaming the method changes which
            // statistics are fetched.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(methodName);
            Assert.IsNotNull(stats);
            string fact = $"CallScenarioCrediting.{methodName}";

            dynamic fields = new ExpandoObject();

            var interactionFacts = stats.InteractionFacts;
            var ifDict = interactionFacts.ToDictionary(true);
            // The exact property counts (6 here, 13 customer, 36 queue, 67 device) fail the test
            // whenever a fact class gains or loses a property.
            Assert.IsTrue(ifDict.Count == 6, $"[{fact}] Interaction Fact property count has changed [{ifDict.Count}]");

            // The key is copied from the actual fact, so it matches by construction; the literals
            // after it carry the real expectations.
            fields.InteractionID = interactionFacts.InteractionID;
            // Start 11:28:59 to end 11:29:53 spans 54 seconds.
            fields.StartTime = "20200218 112859";
            fields.EndTime = "20200218 112953";
            fields.DNIS = "3301";
            fields.ANI = "6135555054";
            fields.CallerID = "K.External";
            AssertMock(ifDict, fields, $"{fact} InteractionFact");
            AssertFacts(mCallBible.Facts, ifDict, $"{fact} InteractionFact");
            // The entry is stored only after this stage's own AssertFacts call, so that call sees
            // only earlier entries, while every later stage sees this one.
            mCallBible.Facts.Add("InteractionFacts", fields);

            var customerFacts = stats.CustomerFacts;
            var cfDict = customerFacts.ToDictionary();
            Assert.IsTrue(cfDict.Count == 13, $"[{fact}] Customer Fact property count has changed [{cfDict.Count}]");

            // A fresh object is needed because the previous one is now held in mCallBible.Facts;
            // writing into it would alter the stored interaction expectation.
            fields = new ExpandoObject();
            fields.InteractionKey = customerFacts.InteractionKey;
            fields.CallerNumber = "6135555054";
            fields.OtherPartyDN = "2302";
            fields.GlobalCallID = "3B45F580D65B062A966F";
            fields.IsInternal = false;
            fields.OfferedTimeStamp = "20200218 112859";
            // Answered minus offered, 11:29:19 − 11:28:59, is 20 seconds, the same figure expected
            // as the queue fact's TimeToAnswer.
            fields.AnsweredTimeStamp = "20200218 112919";
            fields.CompletedTimeStamp = "20200218 112953";
            // DateKey and TimeKey are integers holding the offer date as yyyymmdd and time as
            // hhmmss.
            fields.DateKey = 20200218;
            fields.TimeKey = 112859;
            AssertMock(cfDict, fields, $"{fact} CustomerFact");
            AssertFacts(mCallBible.Facts, cfDict, $"{fact} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", fields);

            var qDict = stats.QueueFacts;
            // One queue key holding one value means the nested loops below run exactly once, so
            // "QueueFacts" is added to mCallBible.Facts only once.
            Assert.AreEqual(1, qDict.Count, $"AllQueueFacts.Count");
            Assert.IsTrue(qDict.ContainsKey("3301"), $"AllQueueFacts.ContainsKey(3301)");
            Assert.AreEqual(1, qDict["3301"].Values.Count, $"AllQueueFacts[3301].Values.Count");
            foreach (var qItem in qDict)
            {
                foreach (var qDevice in qItem.Value)
                {
                    var qFact = qDevice.Value;
                    cfDict = qFact.ToDictionary();
                    Assert.IsTrue(cfDict.Count == 36, $"{fact} QueueFacts field count has changed to [{cfDict.Count}]");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"qFact.InteractionKey != Guid.Empty");

                    fields = new ExpandoObject();
                    fields.QueueInteractionKey = qFact.QueueInteractionKey;
                    fields.InteractionKey = qFact.InteractionKey;
                    fields.NodeID = "1";
                    fields.QueueID = "3301";
                    fields.AnswerCount = "1";
                    fields.RequeueCount = "1";
                    fields.TimeToAnswer = "20";
                    fields.AgentGroup1 = "3";
                    fields.AnsweringAgentGroup = "3";
                    // Offered to the agent group at 11:29:00, one second after the queue's TimeKey
                    // 112859; this equals agent 2301's TimeKey below.
                    fields.OfferedToAgentGroup1TimeStamp = "20200218 112900";
                    fields.DateKey = 20200218;
                    fields.TimeKey = 112859;
                    AssertMock(cfDict, fields, $"{fact} QueueFact");
                    AssertFacts(mCallBible.Facts, cfDict, $"{fact} QueueFact");
                    mCallBible.Facts.Add("QueueFacts", fields);
                    cfDict.Clear();
                    cfDict = null;
                }
            }

            // The raw per-device facts are checked but never stored in mCallBible.Facts; only the
            // merged versions below are added, as DeviceFacts1 and DeviceFacts2.
            var dDict = stats.DeviceFacts;
            Assert.AreEqual(2, dDict.Count, $"AllDevicesFacts.Count");
            Assert.IsTrue(dDict.ContainsKey("2301"), $"AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(1, dDict["2301"].Values.Count, $"AllDevicesFacts[2301].Values.Count");
            Assert.IsTrue(dDict.ContainsKey("2302"), $"AllDevicesFacts.ContainsKey(2302)");
            Assert.AreEqual(1, dDict["2302"].Values.Count, $"AllDevicesFacts[2302].Values.Count");
            // Each branch matches on the key explicitly, so each set of expected values pairs with
            // the right device whatever the dictionary's enumeration order.
            foreach (var dItem in dDict)
            {
                if (dItem.Key == "2301")
                {
                    // ElementAt(0) takes the single value that the count assertion above
                    // guarantees.
                    var dFact = dDict[dItem.Key].Values.ElementAt(0);
                    cfDict = dFact.ToDictionary();
                    Assert.IsTrue(cfDict.Count == 67, $"[{fact}] Device Fact property count has changed [{cfDict.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"dFact.QueueInteractionKey != Guid.Empty");

                    fields = new ExpandoObject();
                    fields.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    fields.InteractionKey = dFact.InteractionKey;
                    fields.QueueInteractionKey = dFact.QueueInteractionKey;
                    fields.GlobalCallID = "3B45F580D65B062A966F";
                    fields.NodeID = "2";
                    fields.DeviceID = "2301";
                    fields.ACDRequeueCount = "1";
                    // From TimeKey 112900 to completion at 112914 is 14 seconds, the requeue time
                    // expected for agent 2301.
                    fields.ACDRequeueTime = "14";
                    fields.CompleteTimeStamp = "20200218 112914";
                    fields.DateKey = 20200218;
                    fields.TimeKey = 112900;
                    AssertMock(cfDict, fields, $"{fact} DeviceFact Legs");
                    AssertFacts(mCallBible.Facts, cfDict, $"{fact} DeviceFact Legs");
                    cfDict.Clear();
                    cfDict = null;
                }
                if (dItem.Key == "2302")
                {
                    var dFact = dDict[dItem.Key].Values.ElementAt(0);
                    cfDict = dFact.ToDictionary();
                    Assert.IsTrue(cfDict.Count == 67, $"[{fact}] Device Fact property count has changed [{cfDict.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"dFact.QueueInteractionKey != Guid.Empty");

                    fields = new ExpandoObject();
                    fields.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    fields.InteractionKey = dFact.InteractionKey;
                    fields.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID appear only in this raw expectation; the
                    // merged expectation for 2302 below leaves both out.
                    fields.OtherPartyDN = "6135555054";
                    fields.GlobalCallID = "3B45F580D65B062A966F";
                    fields.NodeID = "2";
                    fields.DeviceID = "2302";
                    fields.ACDCount = 1;
                    // Ringing from 11:29:15 for 4 seconds gives the 11:29:19 answer, and 4 + 34 =
                    // 38 seconds covers 11:29:15 to the 11:29:53 hangup.
                    fields.ACDRingingTime = 4;
                    fields.ACDDuration = 34;
                    fields.HangupTimeStamp = "20200218 112953";
                    fields.CompleteTimeStamp = "20200218 112953";
                    fields.WorkTimerCount = 1;
                    fields.WorkTimerDuration = 29;
                    fields.DateKey = 20200218;
                    fields.TimeKey = 112915;
                    AssertMock(cfDict, fields, $"{fact} DeviceFact Legs");
                    AssertFacts(mCallBible.Facts, cfDict, $"{fact} DeviceFact Legs");
                    cfDict.Clear();
                    cfDict = null;
                }
            }

            // Merged facts come as a list searched with Find rather than a keyed dictionary, with
            // one entry expected per agent.
            var mdDict = stats.MergedDeviceFacts;
            Assert.AreEqual(2, mdDict.Count, $"MergedDevicesFacts.Count");
            Assert.IsNotNull(mdDict.Find(item => item.DeviceID == "2301"));
            Assert.IsNotNull(mdDict.Find(item => item.DeviceID == "2302"));
            foreach (var mdFact in mdDict)
            {
                // The expected values match the raw 2301 fact above except that GlobalCallID is
                // omitted.
                if (mdFact.DeviceID == "2301")
                {
                    cfDict = mdFact.ToDictionary();
                    Assert.IsTrue(cfDict.Count == 67, $"[{fact}] Device Fact property count has changed [{cfDict.Count}]");
                    Assert.IsTrue(mdFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mdFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mdFact.QueueInteractionKey != Guid.Empty, $"dFact.QueueInteractionKey != Guid.Empty");

                    fields = new ExpandoObject();
                    fields.DeviceInteractionKey = mdFact.DeviceInteractionKey;
                    fields.InteractionKey = mdFact.InteractionKey;
                    fields.QueueInteractionKey = mdFact.QueueInteractionKey;
                    fields.NodeID = "2";
                    fields.DeviceID = "2301";
                    fields.ACDRequeueCount = "1";
                    fields.ACDRequeueTime = "14";
                    fields.CompleteTimeStamp = "20200218 112914";
                    fields.DateKey = 20200218;
                    fields.TimeKey = 112900;
                    AssertMock(cfDict, fields, $"{fact} Merged DeviceFact");
                    AssertFacts(mCallBible.Facts, cfDict, $"{fact} Merged DeviceFact");
                    // The DeviceFacts1 and DeviceFacts2 names are tied to DeviceID, not to list
                    // position, so reordering the merged list does not swap them.
                    mCallBible.Facts.Add("DeviceFacts1", fields);
                    cfDict.Clear();
                    cfDict = null;
                }
                if (mdFact.DeviceID == "2302")
                {
                    // The checks mirror the 2302 raw-fact branch, with the same timings, and 4 +
                    // 34 seconds again spans 11:29:15 to the 11:29:53 hangup.
                    cfDict = mdFact.ToDictionary();
                    Assert.IsTrue(cfDict.Count == 67, $"[{fact}] Device Fact property count has changed [{cfDict.Count}]");
                    Assert.IsTrue(mdFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mdFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mdFact.QueueInteractionKey != Guid.Empty, $"dFact.QueueInteractionKey != Guid.Empty");

                    fields = new ExpandoObject();
                    fields.DeviceInteractionKey = mdFact.DeviceInteractionKey;
                    fields.InteractionKey = mdFact.InteractionKey;
                    fields.QueueInteractionKey = mdFact.QueueInteractionKey;
                    fields.NodeID = "2";
                    fields.DeviceID = "2302";
                    fields.ACDCount = 1;
                    fields.ACDRingingTime = 4;
                    fields.ACDDuration = 34;
                    fields.HangupTimeStamp = "20200218 112953";
                    fields.CompleteTimeStamp = "20200218 112953";
                    fields.WorkTimerCount = 1;
                    fields.WorkTimerDuration = 29;
                    fields.DateKey = 20200218;
                    fields.TimeKey = 112915;
                    AssertMock(cfDict, fields, $"{fact} Merged DeviceFact");
                    AssertFacts(mCallBible.Facts, cfDict, $"{fact} Merged DeviceFact");
                    mCallBible.Facts.Add("DeviceFacts2", fields);
                    cfDict.Clear();
                    cfDict = null;
                }
            }
        }
    }
}
