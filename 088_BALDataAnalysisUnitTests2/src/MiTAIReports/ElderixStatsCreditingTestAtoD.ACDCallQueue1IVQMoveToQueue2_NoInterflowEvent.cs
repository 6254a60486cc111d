/*
 * Sets up a call scenario and checks the statistics produced for it: a caller reaches messaging
 * port 1211, is blind-transferred to queue 4001, moves to queue 4002, and is answered there by
 * agent 2402. The setup adds agents, a port, stations and queues through yf, calls statsMgr.Load,
 * then fetches the results with GetStats under the test method's name. Each fact type is then
 * checked the same way. The fact is turned into a dictionary and its field count is pinned, then
 * an ExpandoObject of expected values is passed to AssertMock and AssertFacts. Each expected set
 * is then stored in mCallBible.Facts under a fixed name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;

using NUnit.Framework;

using jaltaRen.Configuration;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        //............ CallQueue1IVQMoveToQueue2_NoInterflowEvent .......................//
        [Test]
        public void ACDCallQueue1IVQMoveToQueue2_NoInterflowEvent()
        {
            //setup
            dynamic newData = new ExpandoObject();
            // Only agent 2402 is expected to produce device facts later; agent 2401 is configured
            // but never appears in the asserted results.
            yf.AddAgent(Global.YoursiteDS, 2401, true, true, "5");
            yf.AddAgent(Global.YoursiteDS, 2402, true, true, "5");
            // Port 1211 is the dialled number (DNIS) and the first device the call touches; it
            // later transfers the call out to queue 4001.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["5"].PKey, "1211");

            yf.AddExtn(Global.YoursiteDS, "5", "1201", ExtensionTypes.Station);
            yf.AddExtn(Global.YoursiteDS, "5", "1202", ExtensionTypes.Station);
            // Both queues are placed on media server "7", so the queue facts expect NodeID 7,
            // while devices on server "5" expect NodeID 5.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["7"], "P401", "4001");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["7"], "P402", "4002");

            // Load comes after every Add call above and before GetStats, so the scenario is
            // analysed against the complete configuration.
            statsMgr.Load();

            //exercise
            var testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The method name read by reflection is the key GetStats receives, so renaming this
            // test changes which scenario is loaded.
            var stats = GetStats(testName);

            //verify
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            
            // This prefix starts every assertion message, so a failure names the test and the fact
            // type.
            string callStep = string.Format("CallScenarioCrediting.{0}", testName);

            // --- validate Interaction Fact --- ///
            var interactionFact = stats.InteractionFacts;
            var iFacts = interactionFact.ToDictionary(true);
            // Six fields are expected, matching the six values set below; if a property is added
            // to the interaction fact, this check fails before the value comparison runs.
            Assert.IsTrue(iFacts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", callStep, iFacts.Count));

            newData = new ExpandoObject();
            // The generated ID is copied from the fact itself, so this field can never cause a
            // mismatch; only its presence in the expected set matters.
            newData.InteractionID = interactionFact.InteractionID;
            newData.ANI = "5555550100";
            newData.DNIS = "1211";
            newData.StartTime = "20200521 115329";
            // The interaction runs from 11:53:29 to 11:54:54, 85 seconds in total.
            newData.EndTime = "20200521 115454";
            newData.CallerID = "Dana extension";
            AssertMock(iFacts, newData, string.Format("{0} InteractionFact", callStep));
            AssertFacts(iFacts, newData, string.Format("{0} InteractionFact", callStep));
            // The expected set is recorded under a fixed name. The CustomerFacts, QueueFacts1,
            // QueueFacts2, DeviceFacts1 and DeviceFacts2 sets are recorded the same way.
            mCallBible.Facts.Add("InteractionFacts", newData);

            // The variables are cleared and nulled so that iFacts can be reused for the next fact
            // type without carrying old entries.
            interactionFact = null;
            iFacts.Clear();
            iFacts = null;

            // --- validate Customer Fact --- ///
            var cFact = stats.CustomerFacts;
            iFacts = cFact.ToDictionary();
            // The customer fact must carry a generated interaction key, not the empty Guid.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Thirteen fields are pinned, but only nine are listed below; any field not listed is
            // left to AssertMock and AssertFacts.
            Assert.IsTrue(iFacts.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", callStep, iFacts.Count));

            newData = new ExpandoObject();
            newData.InteractionKey = cFact.InteractionKey;
            // Answered at 11:53:57, which is 28 seconds after the offer. This equals queue 4002's
            // offer time of 11:53:50 plus its TimeToAnswer of 7.
            newData.AnsweredTimeStamp = "20200521 115357";
            newData.CallerNumber = "5555550100";
            newData.CompletedTimeStamp = "20200521 115454";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp written as
            // integers, so the time 11:53:29 becomes 115329.
            newData.DateKey = 20200521;
            newData.GlobalCallID = "E65DAB6BB90200CC19F6";
            newData.OfferedTimeStamp = "20200521 115329";
            // The other party is the answering agent 2402, not port 1211, which only handled the
            // call before the transfer.
            newData.OtherPartyDN = "2402";
            newData.TimeKey = 115329;
            AssertMock(iFacts, newData, string.Format("{0} CustomerFact", callStep));
            AssertFacts(iFacts, newData, string.Format("{0} CustomerFact", callStep));
            mCallBible.Facts.Add("CustomerFacts", newData);

            cFact = null;
            iFacts.Clear();
            iFacts = null;

            // --- validate Queue Facts --- ///
            var allQueueFacts = stats.QueueFacts;
            // Exactly two queue groups are expected, keyed by queue number, and each holds one
            // entry.
            Assert.AreEqual(2, allQueueFacts.Count, "AllQueueFacts.Count");

            Assert.IsTrue(allQueueFacts.ContainsKey("4001"), "AllQueueFacts.ContainsKey(4001)");
            Assert.AreEqual(1, allQueueFacts["4001"].Values.Count, "AllQueueFacts[4001].Values.Count");

            Assert.IsTrue(allQueueFacts.ContainsKey("4002"), "AllQueueFacts.ContainsKey(4002)");
            Assert.AreEqual(1, allQueueFacts["4002"].Values.Count, "AllQueueFacts[4002].Values.Count");

            // The loop filters on key, so it can skip an unexpected queue. The count and
            // ContainsKey checks above ensure that only 4001 and 4002 are present.
            foreach (var group in allQueueFacts)
            {
                if (group.Key == "4001")
                {
                    foreach (var pair in group.Value)
                    {
                        var qFact = pair.Value;
                        iFacts = qFact.ToDictionary();
                        // Queue facts have 36 fields, shared by both queues, so a schema change
                        // fails here for either queue.
                        Assert.IsTrue(iFacts.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", callStep, iFacts.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        // Queue 4001 is where the call arrives by blind transfer from port 1211
                        // and then interflows to 4002.
                        newData = new ExpandoObject();
                        newData.QueueInteractionKey = qFact.QueueInteractionKey;
                        newData.InteractionKey = qFact.InteractionKey;
                        newData.AgentGroup1 = 401;
                        newData.DateKey = 20200521;
                        newData.InterflowCount = 1;
                        newData.InterflowDestination = 4002;
                        newData.NodeID = 7;
                        newData.OfferedToAgentGroup1TimeStamp = "20200521 115331";
                        newData.QueueID = 4001;
                        newData.TimeKey = 115331;
                        newData.TransferInCount = 1;
                        newData.TransferInFromDevice = 1211;
                        newData.TransferInIsBlindTransfer = 1;
                        // TimeToInterflow is 19 seconds: 4002's offer at 11:53:50 minus 4001's
                        // offer at 11:53:31.
                        newData.TimeToInterflow = 19;
                        // The same expected set goes to both AssertMock and AssertFacts, so both
                        // comparisons see identical values.
                        AssertMock(iFacts, newData, string.Format("{0} QueueFact", callStep));
                        AssertFacts(iFacts, newData, string.Format("{0} QueueFact", callStep));
                        mCallBible.Facts.Add("QueueFacts1", newData);

                        iFacts.Clear();
                        iFacts = null;
                    }
                }
                if (group.Key == "4002")
                {
                    foreach (var pair in group.Value)
                    {
                        var qFact = pair.Value;
                        iFacts = qFact.ToDictionary();
                        Assert.IsTrue(iFacts.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", callStep, iFacts.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        // Queue 4002 receives the call by interflow and is answered there by agent
                        // group 402.
                        newData = new ExpandoObject();
                        newData.QueueInteractionKey = qFact.QueueInteractionKey;
                        newData.InteractionKey = qFact.InteractionKey;
                        newData.AgentGroup1 = 402;
                        newData.AnswerCount = 1;
                        newData.AnsweringAgentGroup = 402;
                        newData.DateKey = 20200521;
                        newData.NodeID = 7;
                        newData.OfferedToAgentGroup1TimeStamp = "20200521 115350";
                        newData.QueueID = 4002;
                        newData.TimeKey = 115350;
                        // TimeToAnswer is 7 seconds, from the offer at 11:53:50 to the answer at
                        // 11:53:57.
                        newData.TimeToAnswer = 7;
                        AssertMock(iFacts, newData, string.Format("{0} QueueFact", callStep));
                        AssertFacts(iFacts, newData, string.Format("{0} QueueFact", callStep));
                        mCallBible.Facts.Add("QueueFacts2", newData);

                        iFacts.Clear();
                        iFacts = null;
                    }
                }
            }
 
            // --- validate Device Facts --- ///
            var allDevicesFacts = stats.DeviceFacts;
            // Device facts are grouped by device number. Port 1211 has two legs and agent 2402 has
            // one.
            Assert.AreEqual(2, allDevicesFacts.Count, "AllDevicesFacts.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("1211"), "AllDevicesFacts.ContainsKey(1211)");
            Assert.AreEqual(2, allDevicesFacts["1211"].Values.Count, "AllDevicesFacts[1211].Values.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("2402"), "AllDevicesFacts.ContainsKey(2402)");
            Assert.AreEqual(1, allDevicesFacts["2402"].Values.Count, "AllDevicesFacts[2402].Values.Count");

            foreach (var group in allDevicesFacts)
            {
                if (group.Key == "1211")
                {
                    // Legs are picked by position with ElementAt, so these expectations depend on
                    // the order in which the group enumerates its entries.
                    var dFact = group.Value.ElementAt(0).Value;
                    iFacts = dFact.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callStep, iFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg of 1211 has no queue key: it is the caller reaching the port
                    // before any queue is involved.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    newData = new ExpandoObject();
                    newData.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    newData.InteractionKey = dFact.InteractionKey;
                    newData.QueueInteractionKey = dFact.QueueInteractionKey;
                    newData.OtherPartyDN = "5555550100";
                    newData.DeviceID = 1211;
                    newData.GlobalCallID = "3B45F580D65B022A411C";
                    // The port's device facts expect NodeID 5, the media server the port was added
                    // to.
                    newData.NodeID = 5;
                    newData.NonACDCount = 1;
                    newData.NonACDDuration = 1;
                    newData.NonACDRingingTime = 1;
                    newData.CompleteTimeStamp = "20200521 115331";
                    newData.HangupTimeStamp = "20200521 115331";
                    newData.DateKey = 20200521;
                    newData.TimeKey = 115329;
                    AssertMock(iFacts, newData, string.Format("{0} DeviceFacts {1} Leg {2}", callStep, group.Key, 0));
                    AssertFacts(iFacts, newData, string.Format("{0} DeviceFacts {1} Leg {2}", callStep, group.Key, 0));

                    iFacts.Clear();
                    iFacts = null;

                    // The second leg of 1211 is the transfer out to queue 4001, so it must carry a
                    // non-empty queue key.
                    dFact = group.Value.ElementAt(1).Value;
                    iFacts = dFact.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callStep, iFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    newData = new ExpandoObject();
                    newData.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    newData.InteractionKey = dFact.InteractionKey;
                    newData.QueueInteractionKey = dFact.QueueInteractionKey;
                    newData.CompleteTimeStamp = "20200521 115331";
                    newData.DateKey = 20200521;
                    newData.DeviceID = 1211;
                    // Each leg of port 1211 expects its own GlobalCallID string, and this one
                    // differs from the first leg's. Only the 2402 leg shares the interaction's ID.
                    newData.GlobalCallID = "E65DAB6BB90200CC19EB";
                    newData.HangupTimeStamp = "20200521 115331";
                    newData.NodeID = 5;
                    // On this leg the other party is queue 4001 instead of the caller number.
                    newData.OtherPartyDN = "4001";
                    newData.TimeKey = 115331;
                    newData.TransferOutCount = 1;
                    newData.TransferOutResultIsTransferred = 1;
                    newData.TransferOutToQueue = 4001;
                   
                    AssertMock(iFacts, newData, string.Format("{0} DeviceFacts {1} Leg {2}", callStep, group.Key, 1));
                    AssertFacts(iFacts, newData, string.Format("{0} DeviceFacts {1} Leg {2}", callStep, group.Key, 1));

                    iFacts.Clear();
                    iFacts = null;
                }
                if (group.Key == "2402")
                {
                    // Agent 2402 has a single ACD leg, and it is linked to a queue by a non-empty
                    // queue key.
                    var dFact = group.Value.ElementAt(0).Value;
                    iFacts = dFact.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callStep, iFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    newData = new ExpandoObject();
                    newData.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    newData.InteractionKey = dFact.InteractionKey;
                    newData.QueueInteractionKey = dFact.QueueInteractionKey;
                    newData.OtherPartyDN = "5555550100";
                    newData.DeviceID = 2402;
                    newData.GlobalCallID = "E65DAB6BB90200CC19F6";
                    newData.NodeID = 5;
                    newData.ACDCount = 1;
                    // ACDDuration is 57 seconds, from the answer at 11:53:57 to completion at
                    // 11:54:54. ACDRingingTime 7 matches the queue's TimeToAnswer.
                    newData.ACDDuration = 57;
                    newData.ACDRingingTime = 7;
                    newData.CompleteTimeStamp = "20200521 115454";
                    newData.HangupTimeStamp = "20200521 115454";
                    newData.DateKey = 20200521;
                    // TimeKey 115350 is when queue 4002 offered the call to the agent, not when it
                    // was answered.
                    newData.TimeKey = 115350;
                    newData.WorkTimerCount = 1;
                    newData.WorkTimerDuration = 61;
                    AssertMock(iFacts, newData, string.Format("{0} DeviceFacts {1} Leg {2}", callStep, group.Key, 0));
                    AssertFacts(iFacts, newData, string.Format("{0} DeviceFacts {1} Leg {2}", callStep, group.Key, 0));

                    iFacts.Clear();
                    iFacts = null;
                }
            }

            // --- validate Merged Device Facts --- ///
            var mergedDevicesFacts = stats.MergedDeviceFacts;
            // Merged facts are one entry per device, found by DeviceID string, not one entry per
            // leg.
            Assert.AreEqual(2, mergedDevicesFacts.Count, "MergedDevicesFacts.Count");

            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "1211"));
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2402"));

            foreach (var dFact in mergedDevicesFacts)
            {
                if (dFact.DeviceID == "1211")
                {
                    // The merged fact for 1211 combines both legs. The non-ACD counters and
                    // TimeKey 115329 come from the first leg. The transfer-out counters and
                    // non-empty queue key come from the second leg. Neither leg's GlobalCallID or
                    // OtherPartyDN is in the expected set.
                    iFacts = dFact.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callStep, iFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    newData = new ExpandoObject();
                    newData.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    newData.InteractionKey = dFact.InteractionKey;
                    newData.QueueInteractionKey = dFact.QueueInteractionKey;
                    newData.DeviceID = 1211;
                    newData.NodeID = 5;
                    newData.NonACDCount = 1;
                    newData.NonACDDuration = 1;
                    newData.NonACDRingingTime = 1;
                    newData.TransferOutCount = 1;
                    newData.TransferOutToQueue = 4001;
                    newData.TransferOutResultIsTransferred = 1;
                    newData.HangupTimeStamp = "20200521 115331";
                    newData.CompleteTimeStamp = "20200521 115331";
                    newData.TimeKey = 115329;
                    newData.DateKey = 20200521;
                    // The message carries the DeviceID taken from the fact, so a failure names the
                    // device being merged.
                    AssertMock(iFacts, newData, string.Format("{0} MergedDeviceFacts {1}", callStep, dFact.DeviceID));
                    AssertFacts(iFacts, newData, string.Format("{0} MergedDeviceFacts {1}", callStep, dFact.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts1", newData);

                    iFacts.Clear();
                    iFacts = null;
                }
                if (dFact.DeviceID == "2402")
                {
                    // Agent 2402 has one leg, so its merged fact expects the same ACD and
                    // work-timer values as that leg, without OtherPartyDN and GlobalCallID.
                    iFacts = dFact.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callStep, iFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    newData = new ExpandoObject();
                    newData.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    newData.InteractionKey = dFact.InteractionKey;
                    newData.QueueInteractionKey = dFact.QueueInteractionKey;
                    newData.ACDCount = 1;
                    newData.ACDDuration = 57; 
                    newData.ACDRingingTime = 7;
                    newData.CompleteTimeStamp = "20200521 115454";
                    newData.DateKey = 20200521;
                    newData.DeviceID = 2402;
                    newData.HangupTimeStamp = "20200521 115454";
                    newData.NodeID = 5;
                    newData.TimeKey = 115350;
                    newData.WorkTimerCount = 1;
                    // The work-timer values are repeated from the 2402 leg, so the merged fact
                    // must keep them unchanged.
                    newData.WorkTimerDuration = 61;
                    AssertMock(iFacts, newData, string.Format("{0} MergedDeviceFacts {1}", callStep, dFact.DeviceID));
                    AssertFacts(iFacts, newData, string.Format("{0} MergedDeviceFacts {1}", callStep, dFact.DeviceID));
                    // This is the last expected set recorded; together the seven sets describe the
                    // whole scenario in mCallBible.Facts.
                    mCallBible.Facts.Add("DeviceFacts2", newData);

                    iFacts.Clear();
                    iFacts = null;
                }
            }
        }
    }
}
