/*
 * Replays one recorded call scenario and checks the statistics facts built from it: a customer
 * call from queue 5501 is answered at agent extension 2501 and then, after a supervised
 * consultation, transferred to 2502, which completes it. Both agents and the queue are first added
 * to Global.YoursiteDS, the DeviceMgr is loaded, and the MitaiCallStats for this test are fetched
 * by the test's own method name. The test then checks the interaction, customer, queue, per-leg
 * device and merged device facts in that order. For each fact it checks the property count and the
 * generated keys, then compares values against an ExpandoObject of expected values. The expected
 * objects for the interaction, customer, queue and merged device facts are stored in
 * mCallBible.Facts under fixed keys.
 */
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        /// <summary>
        /// ACDQ1A1_ConsA2_Swap4Times_TransToA2_CustHangsUp
        /// </summary>
        [Test]
        public void ACDQ1A1_ConsA2_Swap4Times_TransToA2_CustHangsUp()
        {
            // Holds the expected values for whichever fact is being checked; it is rebuilt as a
            // new ExpandoObject before each fact.
            dynamic e = new ExpandoObject();
            //             swap1 = dial(sig("2501").pos(12, 2));
            //             swap2 = sig("2501").wait(swap1).pos(29, 1).key("ontheothercall")
            // swap3 = sig("2501").wait(swap2).pos(43, 1).key("ontheothercall")
            // swap2 = sig("2501").wait(swap3).pos(93, 1).key("ontheothercall")
            // swap1 = sig("2501").wait(swap4).pos(183, 1).key("ontheothercall")
            //proc sig2 transferring to sig1
            //         trans = sig("2502").wait(swap1).pos(113, 1).key("transfercompleting");
            //thank the customer-A4
            //         hangup1 = dial(sig("2501");
            //completed in sig
            // transcomp = sig("2502").wait(hangup1).pos(172, 1).key("transfercompleted")
            //         sig('2501').wait(hangup1).pos(172, 1).key("callended");
            //Expected Results:
            // swap1
            // Call Hold(seconds) : 3, answered timestamp, inbound
            // Response Time(sec):H4 carried from prev call
            //  Duration(seconds): 174
            // Hours : 151
            // Call Hold(seconds) : 3
            // swap2
            // Call Hold(seconds) : 3, answered timestamp, inbound
            // Response Time(sec) : H3 from precall block
            //  Duration(seconds): 162
            // Hours : 151
            // Call Hold(seconds) : 3
            // trans start
            // Transfer Out Count : 1
            // Transfer Out To Device: 2502
            // HoldCount: 2, HoldTime: 50, TransferOutResult:transferred, WasSupervised: 1
            // Hours: 151, Ans - Offered Time: a4 offer to complete, Completed - Answered Time : the toc time
            //done
            // Call Count(Acd) : 1
            // Hours: 151
            // Number of Hold Sessions(Acd) : 1,  Total Hold Duration(Acd) : 50
            // StarterID = “2502”, TransferInCount:  1, TransferInFromDevice: 2501
            // TransferInDuration: 115
            // Hours: 151
            // hangup1

            // New Device Stats
            // Agent 151

            // First leg
            // swap1
            //  1, 185, 1
            // Device ID: 2501, Call Count: 1, ACD, Hours: 151, ACD Ringing: 5, Response time, ACD Dur 174, ACD Hold Count 3,
            // Call Duration: 174, Hold Count: 3, HoldDur: 115
            // ACD Callcnt 1 ACD Dur 185, A.Hurs 151
            // swap2
            // Device ID: 2501, Call Count: 1, ACD, Hours: 151, ACD Ringing: 5, Response time, ACD Dur 174, ACD Hold Count 3,
            // Call Duration: 162, Hold Count: 3, HoldDur: 115
            // ACD Callcnt 1 ACD Dur 185, A.Hurs 151, Queue Hours 151 Complete time stamp Date key Time key
            // trans

            // Second Leg
            //    1, 170 ,1, 
            // hangup1
            //Device ID: 2502, Call Count: 1, ACD, Hours: 151, ACD Ringing: 3 HoldTime , ACD Dur 174, ACD Hold Count 3
            // Transfer: TransferInCount:  1, TransferInFromDevice: 2501, TransferInDuration1: 115
            // Work Timer Cnt: 1 Dur 17 ACD Callcnt 1 ACD Dur 185/170, A.Hurs 151 Queue Hours 151 Complete time stamp Date key Time key

            // Queue Interactions
            // Acd 2501 ACD
            // CallCount 1
            // ACD Hours 151
            // Ans - Offered Time : 3
            // “5501”, QStartTime: a1 split q, QEndTime: a4 ans cust
            // NodeID: 6, “5501” 
            // Call Duration(seconds) : 228, Call Count:  1 , Hold Duration Call: 115
            // Hold Count Agent : 3, Hold Duration Agent: 50, Hold Count Customer: 1,
            //  Hold Duration Customer: 113
            // Hours: 151, Completion time stamp

            yf.AddExtn(Global.YoursiteDS, "8", "2501", default(ExtensionTypes));
            // Each agent is registered as an extension and then as an agent on node "8", the same
            // node ID later expected in every device fact.
            yf.AddAgent(Global.YoursiteDS, 2501, true, true, "8");
            yf.AddExtn(Global.YoursiteDS, "8", "2502", default(ExtensionTypes));
            yf.AddAgent(Global.YoursiteDS, 2502, true, true, "8");
            // Adds queue 5501 to media server "6"; the queue fact below expects NodeID "6" and
            // QueueID "5501" from this setup.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["6"], "P170", "5501");
            ((DeviceMgr)statsMgr).Load();

            // The test's own name is passed to GetStats and also used in every assertion label, so
            // renaming the method changes both.
            var method = MethodBase.GetCurrentMethod().Name;

            MitaiCallStats stats = GetStats(method);

            // Both null checks run first because every later step reads from stats and its
            // DeviceMgr.
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            string testDesc = string.Format("CallScenarioCrediting.{0}", method);

            var iFacts = stats.InteractionFacts;
            // Flattens the interaction fact into a name-to-value dictionary, which is the form
            // AssertMock and AssertFacts compare against the expected object.
            var iFact = iFacts.ToDictionary(true);
            // The property count guards the comparison: if a property were added to or removed
            // from the fact type, this fails instead of the new field going unchecked.
            Assert.IsTrue(iFact.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testDesc, iFact.Count));
            e = new ExpandoObject();
            // InteractionID is generated at run time, so it is copied from the actual fact and
            // cannot make the comparison fail; only the other values are real expectations.
            e.InteractionID = iFacts.InteractionID;
            e.ANI = "6135550175";
            e.DNIS = "5501";
            // Timestamps use the "yyyyMMdd HHmmss" form, so StartTime 223114 and EndTime 223436
            // span 3 minutes 22 seconds.
            e.StartTime = "20200417 223114";
            e.EndTime = "20200417 223436";
            e.CallerID = "A.H.7501";
            AssertMock(iFact, e, string.Format("{0} InteractionFact", testDesc));
            AssertFacts(iFact, e, string.Format("{0} InteractionFact", testDesc));
            // The expected object, not the actual fact, is kept under "InteractionFacts" in
            // mCallBible.Facts.
            mCallBible.Facts.Add("InteractionFacts", e);
            // The locals are released so the same iFact variable can be reused for the customer
            // fact.
            iFacts = null;
            iFact.Clear();
            iFact = null;

            var cFact = stats.CustomerFacts;
            iFact = cFact.ToDictionary();
            // Keys are generated, so the test only requires a non-empty key here and then copies
            // its value into the expected object.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(iFact.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testDesc, iFact.Count));
            e = new ExpandoObject();
            e.InteractionKey = cFact.InteractionKey;
            e.CallerNumber = "6135550175";
            e.IsInternal = false;
            // OtherPartyDN is the transfer target 2502, not the first answering agent 2501.
            e.OtherPartyDN = "2502";
            // This GlobalCallID is expected again on the 2502 device fact, which ties the customer
            // record to the leg that received the transfer.
            e.GlobalCallID = "E65DAB6BB9020C4964C6";
            // Three hold sessions totalling 115 seconds; the same figures are expected as ACD and
            // customer hold on 2501's first leg.
            e.HoldCount = 3;
            e.HoldDuration = 115;
            e.OfferedTimeStamp = "20200417 223114";
            // Answered minus offered is 223119 − 223114 = 5 seconds, which matches TimeToAnswer on
            // the queue fact and ACDRingingTime on 2501.
            e.AnsweredTimeStamp = "20200417 223119";
            e.CompletedTimeStamp = "20200417 223436";
            e.HangUpTimeStamp = "20200417 223436";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp as integers.
            e.DateKey = 20200417;
            e.TimeKey = 223114;
            AssertMock(iFact, e, string.Format("{0} CustomerFact", testDesc));
            AssertFacts(iFact, e, string.Format("{0} CustomerFact", testDesc));
            mCallBible.Facts.Add("CustomerFacts", e);
            cFact = null;
            iFact.Clear();
            iFact = null;

            // Queue facts are nested by queue ID and then by an inner key; exactly one queue with
            // one entry is expected.
            Dictionary<string, Dictionary<string, QueueFacts>> al =
                stats.QueueFacts;
            Assert.AreEqual(al.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(al.ContainsKey("5501"),
                "AllQueueFacts.ContainsKey(5501)");
            Assert.AreEqual(al["5501"].Values.Count, 1,
                "AllQueueFacts[5501].Values.Count");

            // qId keeps the queue interaction key so 2502's device facts can later be checked
            // against it.
            var qId = Guid.Empty;

            foreach (
                KeyValuePair<string, Dictionary<string, QueueFacts>> item

                    in al)
            {
                // Only queue 5501 is inspected; the count assertions above already ensure it is
                // the only key and has one entry.
                if (item.Key == "5501")
                {
                    foreach (KeyValuePair<string, QueueFacts> subitem in
                        item.Value)
                    {
                        var qFact = subitem.Value;
                        iFact = qFact.ToDictionary();
                        // Queue facts carry 36 properties, and only the ones set on e below are
                        // given expected values.
                        Assert.IsTrue(iFact.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", testDesc, iFact.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty,
                            "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty,
                            "qFact.InteractionKey != Guid.Empty");
                        // Stored before the comparison so it is available after this loop ends.
                        qId = qFact.QueueInteractionKey;
                        e = new ExpandoObject();
                        e.QueueInteractionKey = qFact.QueueInteractionKey;
                        e.InteractionKey = qFact.InteractionKey;

                        e.NodeID = "6";
                        e.QueueID = "5501";

                        // TimeToAnswer 5 is the gap from OfferedToAgentGroup1TimeStamp 223114 to
                        // the customer's answered time 223119.
                        e.TimeToAnswer = 5;
                        e.AnswerCount = 1;
                        // Agent group "151" is expected both as the first offered group and as the
                        // answering group.
                        e.AnsweringAgentGroup = "151";
                        e.AgentGroup1 = "151";
                        e.OfferedToAgentGroup1TimeStamp = "20200417 223114";

                        e.DateKey = 20200417;
                        e.TimeKey = 223114;



                        AssertMock(iFact, e, string.Format("{0} QueueFact", testDesc));
                        AssertFacts(iFact, e, string.Format("{0} QueueFact", testDesc));
                        // Stored under "QueueFacts"; with only one queue entry this Add runs once.
                        mCallBible.Facts.Add("QueueFacts", e);
                        iFact.Clear();
                        iFact = null;
                    }
                }
            }

            Dictionary<string,
                Dictionary<string, DeviceFacts>> ed =
                    stats.DeviceFacts;
            // Per-leg device facts: 2501 has two legs (the queued call and the consultation it
            // placed) and 2502 has one.
            Assert.AreEqual(ed.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(ed.ContainsKey("2501"), "AllDevicesFacts.ContainsKey(2501)");
            Assert.AreEqual(ed["2501"].Values.Count, 2, "AllDevicesFacts[2501].Values.Count");
            Assert.IsTrue(ed.ContainsKey("2502"), "AllDevicesFacts.ContainsKey(2502)");
            Assert.AreEqual(ed["2502"].Values.Count, 1, "AllDevicesFacts[2502].Values.Count");


            foreach (
                KeyValuePair<string, Dictionary<string, DeviceFacts>> ks
                    in ed)
            {
                // ed["2501"] is read directly, not through ks.Value; the two legs are taken by
                // position, so this relies on the inner dictionary's enumeration order putting the
                // queue-delivered leg first.
                if (ks.Key == "2501")
                {
                    DeviceFacts er = ed["2501"].Values.ElementAt(0);
                    iFact = er.ToDictionary();
                    // Every device fact, per-leg or merged, is expected to expose 67 properties.
                    Assert.IsTrue(iFact.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testDesc, iFact.Count));
                    Assert.IsTrue(er.DeviceInteractionKey != Guid.Empty,
                        "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(er.InteractionKey != Guid.Empty,
                        "dFact.InteractionKey != Guid.Empty");
                    // The first leg came from the queue, so it must carry a queue interaction key.
                    Assert.IsTrue(er.QueueInteractionKey != Guid.Empty,
                        "dFact.QueueInteractionKey != Guid.Empty");

                    e = new ExpandoObject();
                    e.DeviceInteractionKey = er.DeviceInteractionKey;
                    e.InteractionKey = er.InteractionKey;
                    e.QueueInteractionKey = er.QueueInteractionKey;
                    // On this leg the other party is the external caller number that CustomerFacts
                    // reports as CallerNumber.
                    e.OtherPartyDN = "6135550175";
                    e.GlobalCallID = "3B45F580D65B057DF92B";
                    e.NodeID = "8";
                    e.DeviceID = "2501";

                    // ACDRingingTime 5 matches the customer's offered-to-answered gap of 5
                    // seconds.
                    e.ACDRingingTime = 5;
                    e.ACDCount = 1;
                    // ACDDuration 174 runs from the answer at 223119 to the hangup at 223413,
                    // which is 2 minutes 54 seconds.
                    e.ACDDuration = 174;

                    e.ACDHoldCount = 3;
                    // ACD hold and customer hold are expected to be equal here, both 3 sessions
                    // and 115 seconds, the same as on CustomerFacts.
                    e.ACDHoldDuration = 115;
                    e.CustomerHoldCount = 3;
                    e.CustomerHoldDuration = 115;

                    // One work-timer period of 17 seconds is credited to 2501's first leg.
                    e.WorkTimerCount = 1;
                    e.WorkTimerDuration = 17;
                    e.HangupTimeStamp = "20200417 223413";
                    e.CompleteTimeStamp = "20200417 223413";
                    e.DateKey = 20200417;
                    // TimeKey 223114 is the interaction's start time, not the start of this leg's
                    // own call.
                    e.TimeKey = 223114;

                    AssertMock(iFact, e, string.Format("{0} DeviceFacts {1} Leg {2}", testDesc, ks.Key, 0));
                    AssertFacts(iFact, e, string.Format("{0} DeviceFacts {1} Leg {2}", testDesc, ks.Key, 0));
                    iFact.Clear();
                    iFact = null;

                    // The second leg is the consultation call that 2501 placed to 2502.
                    er = ed["2501"].Values.ElementAt(1);
                    iFact = er.ToDictionary();
                    Assert.IsTrue(iFact.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testDesc, iFact.Count));
                    Assert.IsTrue(er.DeviceInteractionKey != Guid.Empty,
                        "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(er.InteractionKey != Guid.Empty,
                        "dFact.InteractionKey != Guid.Empty");
                    // The consultation was dialled by the agent, not delivered by a queue, so its
                    // queue key must be empty.
                    Assert.IsTrue(er.QueueInteractionKey == Guid.Empty,
                        "dFact.QueueInteractionKey == Guid.Empty");

                    e = new ExpandoObject();
                    e.DeviceInteractionKey = er.DeviceInteractionKey;
                    e.InteractionKey = er.InteractionKey;
                    // Copied from the actual fact, so this comparison only passes together with
                    // the Guid.Empty check above.
                    e.QueueInteractionKey = er.QueueInteractionKey;
                    e.OtherPartyDN = "2502";
                    e.GlobalCallID = "E65DAB6BB9020C4957DE";
                    e.NodeID = "8";
                    e.DeviceID = "2501";

                    // Transfer-out details: a dial time of 3 seconds, a consultation of 112
                    // seconds with 2 holds totalling 50 seconds, and the result flagged as
                    // supervised and transferred.
                    e.TransferOutCount = 1;
                    e.TransferOutToDevice = "2502";
                    e.TransferOutDialTime = 3;
                    e.TransferOutConsultDuration = 112;
                    e.TransferOutWasSupervised = 1;
                    e.TransferOutConsultHoldCount = 2;
                    e.TransferOutConsultHoldDuration = 50;
                    e.TransferOutResultIsTransferred = 1;

                    e.HangupTimeStamp = "20200417 223413";
                    e.CompleteTimeStamp = "20200417 223413";
                    e.DateKey = 20200417;
                    // TimeKey 223128 is when this consultation leg began, 14 seconds after the
                    // customer call was offered.
                    e.TimeKey = 223128;


                    AssertMock(iFact, e, string.Format("{0} DeviceFacts {1} Leg {2}", testDesc, ks.Key, 1));
                    AssertFacts(iFact, e, string.Format("{0} DeviceFacts {1} Leg {2}", testDesc, ks.Key, 1));
                    iFact.Clear();
                    iFact = null;
                }
                if (ks.Key == "2502")
                {
                    DeviceFacts er = ed["2502"].Values.ElementAt(0);
                    iFact = er.ToDictionary();
                    Assert.IsTrue(iFact.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testDesc, iFact.Count));
                    Assert.IsTrue(er.DeviceInteractionKey != Guid.Empty,
                        "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(er.InteractionKey != Guid.Empty,
                        "dFact.InteractionKey != Guid.Empty");
                    // The leg that received the transfer is linked back to the queue, so its key
                    // must be non-empty.
                    Assert.IsTrue(er.QueueInteractionKey != Guid.Empty,
                        "dFact.QueueInteractionKey != Guid.Empty");

                    e = new ExpandoObject();
                    e.DeviceInteractionKey = er.DeviceInteractionKey;
                    e.InteractionKey = er.InteractionKey;
                    // The expected key is qId from the queue fact rather than the device's own
                    // value, so this checks that 2502's leg points at the same queue interaction.
                    e.QueueInteractionKey = qId;
                    e.OtherPartyDN = "6135550175";
                    // Same GlobalCallID as CustomerFacts, which shows that this leg continues the
                    // customer's call.
                    e.GlobalCallID = "E65DAB6BB9020C4964C6";
                    e.NodeID = "8";
                    e.DeviceID = "2502";

                    e.ACDRingingTime = 3;
                    e.ACDCount = 1;
                    // Ringing 3 plus duration 185 starting at 223128 ends at 223436, which is
                    // CompletedTimeStamp on CustomerFacts.
                    e.ACDDuration = 185;

                    // Transfer-in mirrors 2501's transfer-out: one supervised transfer from 2501,
                    // with a consult duration of 162 seconds.
                    e.TransferInCount = 1;
                    e.TransferInFromDevice = "2501";
                    e.TransferInWasSupervised = 1;
                    e.TransferInConsultDuration = 162;

                    e.WorkTimerCount = 1;
                    // 2502 is credited a work timer of 3 seconds, against 17 on 2501.
                    e.WorkTimerDuration = 3;
                    e.CompleteTimeStamp = "20200417 223436";
                    e.DateKey = 20200417;
                    // TimeKey matches 2501's consultation leg at 223128, the point where 2502
                    // first joined the call.
                    e.TimeKey = 223128;


                    AssertMock(iFact, e, string.Format("{0} DeviceFacts {1} Leg {2}", testDesc, ks.Key, 0));
                    AssertFacts(iFact, e, string.Format("{0} DeviceFacts {1} Leg {2}", testDesc, ks.Key, 0));
                    iFact.Clear();
                    iFact = null;
                }
            }

            // Merged facts combine each device's legs into one fact per device, so two entries are
            // expected.
            List<DeviceFacts> md = stats.MergedDeviceFacts;
            Assert.AreEqual(md.Count, 2, "MergedDevicesFacts.Count");
            // Find returns null when no entry matches, so these two checks confirm both devices
            // are present before the loop.
            Assert.IsNotNull(md.Find(item => item.DeviceID == "2501"));
            Assert.IsNotNull(md.Find(item => item.DeviceID == "2502"));

            foreach (DeviceFacts item in md)
            {
                if (item.DeviceID == "2501")
                {

                    iFact = item.ToDictionary();
                    Assert.IsTrue(iFact.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testDesc, iFact.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty,
                        "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty,
                        "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty,
                        "dFact.QueueInteractionKey != Guid.Empty");

                    e = new ExpandoObject();
                    e.DeviceInteractionKey = item.DeviceInteractionKey;
                    e.InteractionKey = item.InteractionKey;
                    // For 2501 the merged key is copied from the actual fact; the earlier
                    // non-empty check is what makes it meaningful.
                    e.QueueInteractionKey = item.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID are not set on the merged expectations, so
                    // they are not compared here.
                    e.NodeID = "8";
                    e.DeviceID = "2501";

                    e.ACDRingingTime = 5;
                    e.ACDCount = 1;
                    e.ACDDuration = 174;

                    e.ACDHoldCount = 3;
                    e.ACDHoldDuration = 115;

                    e.WorkTimerCount = 1;
                    e.WorkTimerDuration = 17;
                    e.CustomerHoldCount = 3;
                    e.CustomerHoldDuration = 115;

                    // The merged 2501 fact carries the first leg's ACD and hold figures together
                    // with the second leg's transfer-out figures.
                    e.TransferOutCount = 1;
                    e.TransferOutToDevice = "2502";
                    e.TransferOutDialTime = 3;
                    e.TransferOutConsultDuration = 112;
                    e.TransferOutWasSupervised = 1;
                    e.TransferOutConsultHoldCount = 2;
                    e.TransferOutConsultHoldDuration = 50;
                    e.TransferOutResultIsTransferred = 1;

                    e.HangupTimeStamp = "20200417 223413";
                    e.CompleteTimeStamp = "20200417 223413";
                    e.DateKey = 20200417;
                    // The merged TimeKey takes the first leg's 223114, not the consultation's
                    // 223128.
                    e.TimeKey = 223114;


                    AssertMock(iFact, e, string.Format("{0} MergedDeviceFacts {1}", testDesc, item.DeviceID));
                    AssertFacts(iFact, e, string.Format("{0} MergedDeviceFacts {1}", testDesc, item.DeviceID));
                    // Stored under "DeviceFacts1"; 2502's merged fact is stored under
                    // "DeviceFacts2", so each device has its own key.
                    mCallBible.Facts.Add("DeviceFacts1", e);
                    iFact.Clear();
                    iFact = null;
                }
                if (item.DeviceID == "2502")
                {

                    iFact = item.ToDictionary();
                    Assert.IsTrue(iFact.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testDesc, iFact.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty,
                        "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty,
                        "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty,
                        "dFact.QueueInteractionKey != Guid.Empty");

                    e = new ExpandoObject();
                    e.DeviceInteractionKey = item.DeviceInteractionKey;
                    e.InteractionKey = item.InteractionKey;
                    // As in the per-leg check, qId from the queue fact is expected, so the merged
                    // 2502 fact must keep the queue link.
                    e.QueueInteractionKey = qId;
                    e.NodeID = "8";
                    e.DeviceID = "2502";

                    e.ACDRingingTime = 3;
                    e.ACDCount = 1;
                    e.ACDDuration = 185;

                    e.TransferInCount = 1;
                    e.TransferInFromDevice = "2501";
                    e.TransferInWasSupervised = 1;
                    e.TransferInConsultDuration = 162;

                    e.WorkTimerCount = 1;
                    e.WorkTimerDuration = 3;
                    e.CompleteTimeStamp = "20200417 223436";
                    e.DateKey = 20200417;
                    e.TimeKey = 223128;


                    AssertMock(iFact, e, string.Format("{0} MergedDeviceFacts {1}", testDesc, item.DeviceID));
                    AssertFacts(iFact, e, string.Format("{0} MergedDeviceFacts {1}", testDesc, item.DeviceID));
                    // This is the last fact stored, and mCallBible.Facts now holds the
                    // interaction, customer, queue and both merged device expectations.
                    mCallBible.Facts.Add("DeviceFacts2", e);
                    iFact.Clear();
                    iFact = null;
                }
            }
        }
    }
}
