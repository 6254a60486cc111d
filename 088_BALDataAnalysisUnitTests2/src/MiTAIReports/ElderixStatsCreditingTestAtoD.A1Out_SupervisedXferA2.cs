/*
 * Checks the call statistics produced for a supervised-transfer scenario between two internal
 * agents, 2601 and 2602, against hand-written expected values. After registering both agents and
 * loading, it fetches the stats under the test method's own name. It then walks the interaction
 * fact, the customer fact, the per-leg device facts and the merged device facts in that order.
 * Each fact is turned into a dictionary, its property count is pinned, and it is compared with an
 * ExpandoObject of expected values through AssertMock and AssertFacts. The expectations that pass
 * are stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

        [Test]
        public void A1Out_SupervisedXferA2()
        {
            dynamic bible = new System.Dynamic.ExpandoObject();

            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2"); //inbound agent (we will be out), ani  , dnis
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2"); // outbound agent (we will be in)       , gdn

            // Both agents are added to yf before statsMgr.Load() runs, so they are registered
            // before any loading happens.
            statsMgr.Load();
            Dictionary<string, string> dict;
            // The stats lookup is keyed by this method's name, "A1Out_SupervisedXferA2", so
            // renaming the test method changes what GetStats is asked for.
            string calltest = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(calltest);
            // These null checks come first so that a missing result fails with a clear message
            // instead of a null dereference further on.
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            string remark = string.Format("CallScenarioCrediting.{0}", calltest);

            var iFact = stats.InteractionFacts;
            // The interaction fact is the only one converted with ToDictionary(true); every other
            // fact uses the parameterless overload.
            dict = iFact.ToDictionary(true);
            // The fixed count of 6 acts as a tripwire: adding or removing a property on the fact
            // changes the count and fails here before any values are compared.
            Assert.IsTrue(dict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", remark, dict.Count));

            
            bible = new System.Dynamic.ExpandoObject();
            // InteractionID is copied from the fact itself rather than written as a literal, so
            // the comparison cannot fail on it.
            bible.InteractionID = iFact.InteractionID;
            bible.ANI = "2601";
            bible.DNIS = "86135555001";
            bible.StartTime = "20200424 115823";
            // The interaction spans 115823 to 115935, which is 72 seconds. It ends at the same
            // time as 2602's hangup further down, not 2601's.
            bible.EndTime = "20200424 115935";
            bible.CallerID = "Agent01 Example";

            // AssertMock and AssertFacts both receive the same dictionary, expectation and label,
            // and the label names the fact type in any failure message.
            AssertMock(dict, bible, string.Format("{0} InteractionFact", remark));
            AssertFacts(dict, bible, string.Format("{0} InteractionFact", remark));

            // The expectation is stored only after both checks have run on it; DeviceFacts1 and
            // DeviceFacts2 are stored the same way below.
            mCallBible.Facts.Add("InteractionFacts", bible);
            iFact = null;
            dict.Clear();
            dict = null;



            var cFact = stats.CustomerFacts;
            dict = cFact.ToDictionary();
            // InteractionKey is only checked for being non-empty and is then copied into the
            // expectation, so its actual value is never pinned.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", remark, dict.Count));

            bible = new System.Dynamic.ExpandoObject();
            bible.InteractionKey = cFact.InteractionKey;
            bible.CallerNumber = "2601";
            bible.IsInternal = true;
            bible.OtherPartyDN = "2602";
            bible.GlobalCallID = "E65DAB6BB9020CF6559A";
            bible.OfferedTimeStamp = "20200424 115823";
            // The timestamps agree with the device legs: offered 115823 plus 10 seconds of dialing
            // gives answered 115833, and 47 seconds of talk brings it to completed 115920.
            bible.AnsweredTimeStamp = "20200424 115833";
            bible.CompletedTimeStamp = "20200424 115920";
            bible.HangUpTimeStamp = "20200424 115920";
            // DateKey and TimeKey are the date and time of OfferedTimeStamp written as integers
            // (20200424 and 115823).
            bible.DateKey = 20200424;
            bible.TimeKey = 115823;


            AssertMock(dict, bible, string.Format("{0} CustomerFact", remark));
            AssertFacts(dict, bible, string.Format("{0} CustomerFact", remark));

            mCallBible.Facts.Add("CustomerFacts", bible);
            cFact = null;
            dict.Clear();
            dict = null;

            // No queue is involved, so every device fact below is also expected to have an empty
            // QueueInteractionKey.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");
            var test1 = stats.DeviceFacts; // in essence since no merging was enabled for internnal calls, we have multi legged agent inbound AND multi lagged agent outbound...
            // The per-device collection is keyed by device number. Agent 2601 has two legs, the
            // original call and the transfer consult, while 2602 has one.
            Assert.AreEqual(test1.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(test1.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(test1["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            Assert.IsTrue(test1.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(test1["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");
            // The loop looks at every device entry and branches on its key, so it does not matter
            // which device comes first.
            foreach (var key in test1)
            {
                if (key.Key == "2601")
                {
                    // This assumes the legs come out in time order, with the original outbound
                    // call first (TimeKey 115823) and the consult second (TimeKey 115853).
                    DeviceFacts dFact = key.Value.Values.ElementAt(0);
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", remark, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    bible = new System.Dynamic.ExpandoObject();
                    bible.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    bible.InteractionKey = dFact.InteractionKey;
                    bible.QueueInteractionKey = dFact.QueueInteractionKey;
                    bible.OtherPartyDN = "86135555001";
                    bible.GlobalCallID = "E65DAB6BB9020CF65346";
                    bible.NodeID = "2";
                    bible.DeviceID = "2601";
                    bible.OutCount = 1;
                    // The numbers match the customer fact: 10 seconds of dialing from 115823 to
                    // 115833, then 47 seconds from 115833 to the hangup at 115920.
                    bible.OutDialtime = 10;
                    bible.OutDuration = 47;
                    bible.HangupTimeStamp = "20200424 115920";
                    bible.CompleteTimeStamp = "20200424 115920";
                    bible.DateKey = 20200424;
                    bible.TimeKey = 115823;

                    AssertMock(dict, bible, string.Format("{0} DeviceFact Legs {1} part {2}", remark, key.Key, 1));
                    AssertFacts(dict, bible, string.Format("{0} DeviceFact Legs {1} part {2}", remark, key.Key, 1));

                    dict.Clear();
                    dict = null;

                    // The second leg of 2601 carries a different GlobalCallID from the first leg
                    // but the same one as the customer fact.
                    DeviceFacts dFact2 = key.Value.Values.ElementAt(1);
                    dict = dFact2.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", remark, dict.Count));
                    Assert.IsTrue(dFact2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact2.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    bible = new System.Dynamic.ExpandoObject();
                    bible.DeviceInteractionKey = dFact2.DeviceInteractionKey;
                    bible.InteractionKey = dFact2.InteractionKey;
                    bible.QueueInteractionKey = dFact2.QueueInteractionKey;
                    bible.OtherPartyDN = "2602";
                    bible.GlobalCallID = "E65DAB6BB9020CF6559A";
                    bible.NodeID = "2";
                    bible.DeviceID = "2601";
                    bible.TransferOutCount = 1;
                    // The timings trace as follows: the consult starts at 115853, 11 seconds of
                    // dialing brings it to 115904, and 16 seconds of consult ends it at the hangup
                    // at 115920.
                    bible.TransferOutDialTime = 11;
                    bible.TransferOutConsultDuration = 16;
                    bible.TransferOutToDevice = "2602";
                    bible.TransferOutWasSupervised = 1;
                    bible.TransferOutResultIsTransferred = 1;
                    bible.HangupTimeStamp = "20200424 115920";
                    bible.CompleteTimeStamp = "20200424 115920";
                    bible.DateKey = 20200424;
                    bible.TimeKey = 115853;

                    AssertMock(dict, bible, string.Format("{0} DeviceFact Legs {1} part {2}", remark, key.Key, 2));
                    AssertFacts(dict, bible, string.Format("{0} DeviceFact Legs {1} part {2}", remark, key.Key, 2));

                    dict.Clear();
                    dict = null;

                }

                if (key.Key == "2602")
                {
                    // Agent 2602's only leg has its own GlobalCallID, distinct from both of
                    // 2601's, and its other party is the external number rather than 2601.
                    DeviceFacts dFact = key.Value.Values.ElementAt(0);
                    dict = dFact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", remark, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    bible = new System.Dynamic.ExpandoObject();
                    bible.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    bible.InteractionKey = dFact.InteractionKey;
                    bible.QueueInteractionKey = dFact.QueueInteractionKey;
                    bible.OtherPartyDN = "86135555001";
                    bible.GlobalCallID = "E65DAB6BB9020CF657C2";
                    bible.NodeID = "2";
                    bible.DeviceID = "2602";
                    // 2602 starts at TimeKey 115856 and rings for 8 seconds, up to 115904, the
                    // same moment 2601's 11-second dial ends. It then lasts 31 seconds to 115935,
                    // its hangup.
                    bible.NonACDRingingTime = 8;
                    bible.NonACDCount = 1;
                    bible.NonACDDuration = 31;
                    bible.TransferInCount = 1;
                    // The incoming consult duration of 16 seconds mirrors 2601's
                    // TransferOutConsultDuration, and TransferInFromDevice points back to 2601.
                    bible.TransferInConsultDuration = 16;
                    bible.TransferInFromDevice = "2601";
                    bible.TransferInWasSupervised = 1;
                    bible.HangupTimeStamp = "20200424 115935";
                    bible.CompleteTimeStamp = "20200424 115935";
                    bible.DateKey = 20200424;
                    bible.TimeKey = 115856;

                    AssertMock(dict, bible, string.Format("{0} DeviceFact Legs {1} part {2}", remark, key.Key, 1));
                    AssertFacts(dict, bible, string.Format("{0} DeviceFact Legs {1} part {2}", remark, key.Key, 1));


                    dict.Clear();
                    dict = null;
                }
            }

            List<DeviceFacts> mergedFacts = stats.MergedDeviceFacts;
            // The merged list holds one fact per device, so 2601's two legs must arrive here as a
            // single entry.
            Assert.AreEqual(mergedFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedFacts.Find(item => { return item.DeviceID == "2601"; }));
            // Find is used so that the presence of each device is checked independently of the
            // list's order.
            Assert.IsNotNull(mergedFacts.Find(item => { return item.DeviceID == "2602"; }));
            foreach (DeviceFacts dFact in mergedFacts)
            {
                if (dFact.DeviceID == "2601")
                {
                    dict = dFact.ToDictionary();

                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", remark, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged 2601 expectation combines the outbound counters of leg 1 with the
                    // transfer-out counters of leg 2. It keeps leg 1's TimeKey 115823 and sets no
                    // OtherPartyDN or GlobalCallID.
                    bible = new System.Dynamic.ExpandoObject();
                    bible.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    bible.InteractionKey = dFact.InteractionKey;
                    bible.QueueInteractionKey = dFact.QueueInteractionKey;
                    bible.NodeID = "2";
                    bible.DeviceID = "2601";
                    bible.OutCount = 1;
                    bible.OutDialtime = 10;
                    bible.OutDuration = 47;
                    bible.OutCount = 1;
                    bible.TransferOutCount = 1;
                    bible.TransferOutDialTime = 11;
                    bible.TransferOutConsultDuration = 16;
                    bible.TransferOutToDevice = "2602";
                    bible.TransferOutWasSupervised = 1;
                    bible.TransferOutResultIsTransferred = 1;
                    bible.HangupTimeStamp = "20200424 115920";
                    bible.CompleteTimeStamp = "20200424 115920";
                    bible.DateKey = 20200424;
                    bible.TimeKey = 115823;

                    AssertMock(dict, bible, string.Format("{0} Merged DeviceFact", remark));
                    AssertFacts(dict, bible, string.Format("{0} Merged DeviceFact", remark));


                    mCallBible.Facts.Add("DeviceFacts1", bible);
                    dict.Clear();
                    dict = null;
                }

                if (dFact.DeviceID == "2602")
                {
                    dict = dFact.ToDictionary();

                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", remark, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged 2602 expectation repeats its single leg's values but sets no
                    // OtherPartyDN or GlobalCallID.
                    bible = new System.Dynamic.ExpandoObject();
                    bible.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    bible.InteractionKey = dFact.InteractionKey;
                    bible.QueueInteractionKey = dFact.QueueInteractionKey;
                    bible.NodeID = "2";
                    bible.DeviceID = "2602";
                    bible.NonACDRingingTime = 8;
                    bible.NonACDCount = 1;
                    bible.NonACDDuration = 31;
                    bible.TransferInCount = 1;
                    bible.TransferInConsultDuration = 16;
                    bible.TransferInFromDevice = "2601";
                    bible.TransferInWasSupervised = 1;
                    bible.HangupTimeStamp = "20200424 115935";
                    bible.CompleteTimeStamp = "20200424 115935";
                    bible.DateKey = 20200424;
                    bible.TimeKey = 115856;

                    AssertMock(dict, bible, string.Format("{0} Merged DeviceFact", remark));
                    AssertFacts(dict, bible, string.Format("{0} Merged DeviceFact", remark));

                    // DeviceFacts1 and DeviceFacts2 are tied to devices 2601 and 2602 by these
                    // branches, not by the order of the merged list.
                    mCallBible.Facts.Add("DeviceFacts2", bible);
                    dict.Clear();
                    dict = null;
                }
            }
        }
    }
}
