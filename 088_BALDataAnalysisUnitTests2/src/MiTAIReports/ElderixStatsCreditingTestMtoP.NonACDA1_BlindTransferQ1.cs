/*
 * An NUnit scenario test for one call: extension 2601 takes an external call, blind-transfers it
 * to queue 6601, and 2602 answers it from the queue. It registers the two agents and the queue,
 * reloads statsMgr, and fetches the computed MitaiCallStats for this test. It then checks the fact
 * families in order: interaction, customer, queue, per-leg device facts and merged device facts.
 * For each fact it flattens the fact to a dictionary, asserts the property count, builds an
 * ExpandoObject of expected values, and passes both to AssertMock and AssertFacts. The expected
 * objects for interaction, customer, queue and merged device facts are also stored in
 * mCallBible.Facts.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using NUnit.Framework;
using NUnit.Framework.Constraints;
using NUnit.Framework.Internal;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture()]
    partial class ElderixStatsCreditingTestMtoP
        : ElderixStatsCreditingParent
    {
        #region Call Scenarios

        #region  Non-ACD => A1 -> Non-ACD

        // 2601 -> 2602 , 2601 Blind Xfers to Queue 6601, Answers at 2602, Elderix
        [Test()]
        public void NonACDA1_BlindTransferQ1()
        {
            // o holds the stats under test. ifKVPs is reused for each fact's flattened properties
            // in turn and is reset after each section.
            MitaiCallStats o;
            Dictionary<string, string> ifKVPs;

            #region Add Agents

            // Both agents are added with node "9", and every device fact below expects NodeID "9".
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "9");
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "9");
            // The queue is attached to the media server keyed "7", which is why the queue fact
            // below expects NodeID "7" while the device facts expect "9".
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["7"], "P601", "6601");

            // Load runs only after all three registrations, and the device and queue IDs asserted
            // below are the ones registered here.
            statsMgr.Load();
            #endregion

            #region Call Leg 2601 -> 2602

            // The stats are looked up by this method's own name. Renaming the test changes the
            // argument GetStats receives, as well as every assertion message built from msg.
            string mn = MethodInfo.GetCurrentMethod().Name;
            o = GetStats(mn, null);

            // Every later section dereferences o and its fact collections, so these checks stop
            // the test with a clear message rather than a null reference.
            Assert.IsNotNull(o, "Stats is NULL");
            Assert.IsNotNull(o.DeviceMgr, "DeviceMgr is NULL");
            var msg = string.Format("CallScenarioCrediting.{0}", mn);

            var iFact = o.InteractionFacts;
            // Unlike the other facts, the interaction fact is flattened with ToDictionary(true).
            ifKVPs = iFact.ToDictionary(true);
            #region  InteractionFact

            // The exact property counts (6 here, then 13, 36 and 67) trip whenever a property is
            // added to or removed from a fact type, so the expected objects must be revisited when
            // that happens.
            Assert.IsTrue(ifKVPs.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", msg, ifKVPs.Count));

            // InteractionID is copied from the actual fact, so only the fields set after it are
            // really compared. The call spans 140223 to 140332, which is 69 seconds.
            dynamic interactionKey = new ExpandoObject();
            interactionKey.InteractionID = iFact.InteractionID;
            interactionKey.ANI = "12045550123";
            interactionKey.DNIS = "2601";
            interactionKey.StartTime = "20200402 140223";
            interactionKey.EndTime = "20200402 140332";
            interactionKey.CallerID = "MTS Winnipeg";


            AssertMock(ifKVPs, interactionKey, string.Format("{0} InteractionFact", msg));
            AssertFacts(ifKVPs, interactionKey, string.Format("{0} InteractionFact", msg));
            // The expected object is kept under a fixed key alongside the ones stored for the
            // customer, queue and merged device facts.
            mCallBible.Facts.Add("InteractionFacts", interactionKey);

            #endregion

            iFact = null;
            // The section's dictionary is cleared and the variable nulled so the next fact starts
            // from a freshly assigned dictionary.
            ifKVPs.Clear(); ifKVPs = null;

            var cFact = o.CustomerFacts;
            ifKVPs = cFact.ToDictionary();
            #region CustomerFact
            // InteractionKey is copied into the expected object below, so this check is the only
            // test that the key was actually assigned.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(ifKVPs.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", msg, ifKVPs.Count));

            // Answered at 140228 is 5 seconds after offered at 140223, which matches
            // NonACDRingingTime on 2601's first leg. OtherPartyDN is 2602, the device that finally
            // answered. The GlobalCallID matches 2602's leg rather than either of 2601's.
            dynamic cfKey = new ExpandoObject();
            cfKey.InteractionKey = cFact.InteractionKey;
            cfKey.CallerNumber = "12045550123";
            cfKey.IsInternal = false;
            cfKey.OtherPartyDN = "2602";
            cfKey.GlobalCallID = "E65DAB6BB9020AB48340";
            cfKey.OfferedTimeStamp = "20200402 140223";
            cfKey.AnsweredTimeStamp = "20200402 140228";
            cfKey.CompletedTimeStamp = "20200402 140332";
            cfKey.HoldCount = 1;
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp.
            cfKey.DateKey = 20200402;
            cfKey.TimeKey = 140223;

            AssertMock(ifKVPs, cfKey, string.Format("{0} CustomerFact", msg));
            AssertFacts(ifKVPs, cfKey, string.Format("{0} CustomerFact", msg));
            mCallBible.Facts.Add("CustomerFacts", cfKey);

            #endregion

            cFact = null;
            ifKVPs.Clear(); ifKVPs = null;

            // QueueFacts is keyed by queue ID. Each value holds that queue's facts, read through
            // the inner .Value below.
            var qfKVPs = o.QueueFacts;

            #region Queue
            // Exactly one queue fact is allowed, so the loop below runs once and the fixed key
            // "QueueFacts" is added to mCallBible only once.
            Assert.AreEqual(qfKVPs.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qfKVPs.ContainsKey("6601"), "AllQueueFacts.ContainsKey(6601)");
            Assert.AreEqual(qfKVPs["6601"].Values.Count, 1, "AllQueueFacts[6601].Values.Count");

            foreach (var deviceQKVP in qfKVPs)
            {
                foreach (var k in deviceQKVP.Value)
                {
                    var queueFact = k.Value;

                    ifKVPs = queueFact.ToDictionary();

                    // Both keys must be assigned before they are copied into the expected object,
                    // because the comparison alone cannot catch an empty Guid.
                    Assert.IsTrue(ifKVPs.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", msg, ifKVPs.Count));
                    Assert.IsTrue(queueFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(queueFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    // Offered to the agent group at 140249 plus TimeToAnswer 7 gives an answer at
                    // 140256, which agrees with ACDRingingTime 7 on 2602. TimeKey 140249 is the
                    // queue offer time, not the call start.
                    dynamic qfKey = new ExpandoObject();
                    qfKey.QueueInteractionKey = queueFact.QueueInteractionKey;
                    qfKey.InteractionKey = queueFact.InteractionKey;
                    qfKey.NodeID = "7";
                    qfKey.QueueID = "6601";
                    qfKey.TimeToAnswer = 7;
                    qfKey.AnswerCount = 1;
                    qfKey.TransferInCount = 1;
                    qfKey.TransferInFromDevice = "2601";
                    // A blind transfer from 2601 counts here as one transfer in, flagged as blind.
                    qfKey.TransferInIsBlindTransfer = 1;
                    qfKey.AnsweringAgentGroup = "161";
                    qfKey.AgentGroup1 = "161";
                    qfKey.OfferedToAgentGroup1TimeStamp = "20200402 140249";

                    qfKey.DateKey = 20200402;
                    qfKey.TimeKey = 140249;

                    AssertMock(ifKVPs, qfKey, string.Format("{0} QueueFact", msg));
                    AssertFacts(ifKVPs, qfKey, string.Format("{0} QueueFact", msg));
                    mCallBible.Facts.Add("QueueFacts", qfKey);
                    ifKVPs.Clear(); ifKVPs = null;
                }
            }

            #endregion

            // DeviceFacts is keyed by device ID, with one fact per leg: two for 2601 (before and
            // after the transfer) and one for 2602.
            var df = o.DeviceFacts;

            #region Device
            Assert.AreEqual(df.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(df.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(df["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            Assert.IsTrue(df.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(df["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");

            // Each branch indexes df by key instead of using deviceKVP.Value. A device ID other
            // than 2601 or 2602 would pass through unchecked, but the counts above rule that out.
            foreach (var deviceKVP in df)
            {
                if (deviceKVP.Key == "2601")
                {
                    #region Leg1
                    int leg = 0;
                    // Legs are taken by position, so the test relies on df["2601"].Values keeping
                    // leg 0 (the original call) ahead of leg 1 (the transfer).
                    var dFact = df["2601"].Values.ElementAt(leg);
                    ifKVPs = dFact.ToDictionary();

                    Assert.IsTrue(ifKVPs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, ifKVPs.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg happens before the call reaches the queue, so it must carry no
                    // queue key. Leg 2 and 2602's leg must carry one.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic devFactKey = new ExpandoObject();
                    devFactKey.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    devFactKey.InteractionKey = dFact.InteractionKey;
                    devFactKey.QueueInteractionKey = dFact.QueueInteractionKey;

                    // On the first leg the other party is the external caller, and the
                    // GlobalCallID differs from both the transfer leg and the customer fact.
                    devFactKey.OtherPartyDN = "12045550123";
                    devFactKey.GlobalCallID = "3B45F580D65B03E9266C";
                    devFactKey.NodeID = "9";
                    devFactKey.DeviceID = "2601";

                    // Ringing 5 seconds (140223 to 140228), then talking from 140228 to the hangup
                    // at 140249, gives NonACDDuration 21. The single hold matches the customer
                    // fact's HoldCount 1.
                    devFactKey.NonACDRingingTime = 5;
                    devFactKey.NonACDCount = 1;
                    devFactKey.NonACDDuration = 21;
                    devFactKey.NonACDHoldCount = 1;
                    devFactKey.CustomerHoldCount = 1;

                    devFactKey.HangupTimeStamp = "20200402 140249";
                    devFactKey.CompleteTimeStamp = "20200402 140249";
                    devFactKey.DateKey = 20200402;
                    devFactKey.TimeKey = 140223;

                    AssertMock(ifKVPs, devFactKey, string.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceKVP.Key, leg));
                    AssertFacts(ifKVPs, devFactKey, string.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceKVP.Key, leg));

                    ifKVPs.Clear(); ifKVPs = null;
                    #endregion

                    // The second leg is the blind transfer itself: 2601 to queue 6601, ending at
                    // the same 140249 as the first leg.
                    leg++; // leg 2
                    dFact = df["2601"].Values.ElementAt(leg);
                    ifKVPs = dFact.ToDictionary();

                    Assert.IsTrue(ifKVPs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, ifKVPs.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    devFactKey = new ExpandoObject();
                    devFactKey.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    devFactKey.InteractionKey = dFact.InteractionKey;
                    devFactKey.QueueInteractionKey = dFact.QueueInteractionKey;

                    // Here the other party is the queue number rather than the caller.
                    devFactKey.OtherPartyDN = "6601";
                    devFactKey.GlobalCallID = "E65DAB6BB9020AB48336";
                    devFactKey.NodeID = "9";
                    devFactKey.DeviceID = "2601";

                    devFactKey.TransferOutCount = 1;
                    devFactKey.TransferOutToQueue = "6601";
                    devFactKey.TransferOutResultIsTransferred = 1;
                    devFactKey.HangupTimeStamp = "20200402 140249";
                    devFactKey.CompleteTimeStamp = "20200402 140249";
                    devFactKey.DateKey = 20200402;
                    // TimeKey 140249 is the start of this leg, unlike leg 0's 140223.
                    devFactKey.TimeKey = 140249;

                    AssertMock(ifKVPs, devFactKey, string.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceKVP.Key, leg));
                    AssertFacts(ifKVPs, devFactKey, string.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceKVP.Key, leg));

                    ifKVPs.Clear(); ifKVPs = null;
                }


                // 2602 has only the answered leg delivered by the queue.
                if (deviceKVP.Key == "2602")
                {
                    #region Leg1
                    int leg = 0;
                    var dFact = df["2602"].Values.ElementAt(leg);
                    ifKVPs = dFact.ToDictionary();

                    Assert.IsTrue(ifKVPs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, ifKVPs.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamic devFactKey = new ExpandoObject();
                    devFactKey.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    devFactKey.InteractionKey = dFact.InteractionKey;
                    devFactKey.QueueInteractionKey = dFact.QueueInteractionKey;

                    devFactKey.OtherPartyDN = "12045550123";
                    devFactKey.GlobalCallID = "E65DAB6BB9020AB48340";
                    devFactKey.NodeID = "9";
                    devFactKey.DeviceID = "2602";

                    // ACD ringing lasts 7 seconds (140249 to 140256), and talk time runs from
                    // 140256 to the hangup at 140332, giving ACDDuration 36.
                    devFactKey.ACDRingingTime = 7;
                    devFactKey.ACDCount = 1;
                    devFactKey.ACDDuration = 36;
                    devFactKey.TransferInCount = 1;
                    // The transfer source is set as the number 2601 here, while the queue fact
                    // uses the string "2601".
                    devFactKey.TransferInFromDevice = 2601;
                    devFactKey.HangupTimeStamp = "20200402 140332";
                    devFactKey.CompleteTimeStamp = "20200402 140332";
                    devFactKey.DateKey = 20200402;
                    devFactKey.TimeKey = 140249;

                    AssertMock(ifKVPs, devFactKey, string.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceKVP.Key, leg));
                    AssertFacts(ifKVPs, devFactKey, string.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceKVP.Key, leg));

                    ifKVPs.Clear(); ifKVPs = null;
                    #endregion
                }
            }
            #endregion

            #region MergedDevicesFacts

            // MergedDeviceFacts holds one fact per device, combining that device's legs, so 2601's
            // two legs collapse into one entry.
            var mdf = o.MergedDeviceFacts;

            Assert.AreEqual(mdf.Count, 2, "MergedDevicesFacts.Count");
            // Find returns null when no entry matches, so these assertions guarantee both branches
            // of the loop below run.
            Assert.IsNotNull(mdf.Find(item => item.DeviceID == "2601"));
            Assert.IsNotNull(mdf.Find(item => item.DeviceID == "2602"));

            foreach (var d in mdf)
            {
                if (d.DeviceID == "2601")
                {
                    ifKVPs = d.ToDictionary();

                    Assert.IsTrue(ifKVPs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, ifKVPs.Count));
                    Assert.IsTrue(d.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(d.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // After merging, 2601 carries a queue key, which comes from its transfer leg
                    // since its first leg had none.
                    Assert.IsTrue(d.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamic devFactKey = new ExpandoObject();
                    devFactKey.DeviceInteractionKey = d.DeviceInteractionKey;
                    devFactKey.InteractionKey = d.InteractionKey;
                    devFactKey.QueueInteractionKey = d.QueueInteractionKey;

                    // OtherPartyDN and GlobalCallID differ between 2601's legs and are not set in
                    // either merged expectation.
                    devFactKey.NodeID = "9";
                    devFactKey.DeviceID = "2601";

                    // The merged 2601 fact combines the first leg's non-ACD counters with the
                    // second leg's transfer-out fields, keeps the first leg's TimeKey 140223, and
                    // ends at 140249.
                    devFactKey.NonACDRingingTime = 5;
                    devFactKey.NonACDCount = 1;
                    devFactKey.NonACDDuration = 21;
                    devFactKey.NonACDHoldCount = 1;
                    devFactKey.CustomerHoldCount = 1;

                    devFactKey.TransferOutCount = 1;
                    devFactKey.TransferOutToQueue = "6601";
                    devFactKey.TransferOutResultIsTransferred = 1;
                    devFactKey.HangupTimeStamp = "20200402 140249";
                    devFactKey.CompleteTimeStamp = "20200402 140249";
                    devFactKey.DateKey = 20200402;
                    devFactKey.TimeKey = 140223;

                    AssertMock(ifKVPs, devFactKey, string.Format("{0} MergedDeviceFacts {1}", msg, d.DeviceID));
                    AssertFacts(ifKVPs, devFactKey, string.Format("{0} MergedDeviceFacts {1}", msg, d.DeviceID));

                    // The two merged device expectations are stored under DeviceFacts1 and
                    // DeviceFacts2 rather than under device IDs.
                    mCallBible.Facts.Add("DeviceFacts1", devFactKey);
                    ifKVPs.Clear(); ifKVPs = null;
                }

                if (d.DeviceID == "2602")
                {
                    ifKVPs = d.ToDictionary();

                    Assert.IsTrue(ifKVPs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", msg, ifKVPs.Count));
                    Assert.IsTrue(d.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(d.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(d.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamic devFactKey = new ExpandoObject();
                    devFactKey.DeviceInteractionKey = d.DeviceInteractionKey;
                    devFactKey.InteractionKey = d.InteractionKey;
                    devFactKey.QueueInteractionKey = d.QueueInteractionKey;

                    devFactKey.NodeID = "9";
                    devFactKey.DeviceID = "2602";

                    // 2602 had a single leg, so its merged expectation repeats that leg's values
                    // without OtherPartyDN and GlobalCallID.
                    devFactKey.ACDRingingTime = 7;
                    devFactKey.ACDCount = 1;
                    devFactKey.ACDDuration = 36;
                    devFactKey.TransferInCount = 1;
                    devFactKey.TransferInFromDevice = 2601;
                    devFactKey.HangupTimeStamp = "20200402 140332";
                    devFactKey.CompleteTimeStamp = "20200402 140332";
                    devFactKey.DateKey = 20200402;
                    devFactKey.TimeKey = 140249;

                    AssertMock(ifKVPs, devFactKey, string.Format("{0} MergedDeviceFacts {1}", msg, d.DeviceID));
                    AssertFacts(ifKVPs, devFactKey, string.Format("{0} MergedDeviceFacts {1}", msg, d.DeviceID));

                    mCallBible.Facts.Add("DeviceFacts2", devFactKey);
                    ifKVPs.Clear(); ifKVPs = null;
                }
            }

            #endregion
            #endregion
        }

        #endregion

        #endregion
    }
}
