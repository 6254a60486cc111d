/*
 * Runs one recorded call scenario, named after the test method, through the stats pipeline and
 * checks every fact level it produces: the interaction, the customer, each device leg and each
 * merged per-device fact. In this scenario an outside caller reaches 2601, 2601 holds the caller,
 * consults 2602 and transfers the call, and 2602 finishes it. Each level follows the same steps.
 * It flattens the actual fact with ToDictionary and pins the property count. It then builds an
 * ExpandoObject of expected values and hands both to AssertMock and AssertFacts. Some of the
 * expected objects are then stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Linq;

using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Utilities;



namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    #region Inbound Transfer on IP POTS
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        #region Non-ACD

        [Test]
        public void NonACDA1_SupervisedXferA2Swap()
        {
            // Devices 2601 and 2602, both with node string "2", are the only device keys the
            // device and merged assertions below accept; Load on the manager runs after both are
            // added.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");
            ((DeviceMgr)statsMgr).Load();

            // The test's own name drives both GetStats and the ycl label, so renaming the method
            // changes which scenario is loaded and every failure message.
            var x = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(x, null);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            string ycl = string.Format("CallScenarioCrediting.{0}", x);
            var iFact = stats.InteractionFacts;
            var iDict = iFact.ToDictionary(true);
            // The count pins the flattened shape, so adding or removing a property on the
            // interaction fact fails here first; the six properties set on iExpected below match
            // this count one for one.
            Assert.IsTrue(iDict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", ycl, iDict.Count));
            dynamic iExpected = new System.Dynamic.ExpandoObject();
            // The generated ID is copied from the actual fact rather than predicted, so the
            // comparison cannot fail on it.
            iExpected.InteractionID = iFact.InteractionID;

            iExpected.ANI = "6135555001";
            iExpected.DNIS = "2601";
            iExpected.StartTime = "20200423 115807";
            iExpected.EndTime = "20200423 115953";
            iExpected.CallerID = "Rogers";

            // Both helpers get the same dictionary, expected object and label, e.g.
            // "CallScenarioCrediting.NonACDA1_SupervisedXferA2Swap InteractionFact".
            AssertMock(iDict, iExpected, string.Format("{0} InteractionFact", ycl));
            AssertFacts(iDict, iExpected, string.Format("{0} InteractionFact", ycl));

            // The expected object is stored, not the dictionary, so clearing iDict afterwards does
            // not empty what was recorded.
            mCallBible.Facts.Add("InteractionFacts", iExpected);
            iFact = null;
            iDict.Clear();
            iDict = null;

            var cFact = stats.CustomerFacts;
            iDict = cFact.ToDictionary();
            // The key is copied into cExpected below, so this non-empty check is the only test of
            // its value.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(iDict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", ycl, iDict.Count));
            // Twelve of the thirteen counted properties get expected values here; how the
            // remaining one is judged is left to the two helpers.
            dynamic cExpected = new System.Dynamic.ExpandoObject();
            cExpected.InteractionKey = cFact.InteractionKey;
            cExpected.CallerNumber = "6135555001";
            cExpected.OtherPartyDN = "2602";
            cExpected.IsInternal = false;
            // One hold of 22 seconds, the same as the NonACD and customer hold figures expected on
            // 2601's first leg.
            cExpected.HoldCount = 1;
            cExpected.HoldDuration = 22;
            cExpected.GlobalCallID = "E65DAB6BB9020CDBFA3D";
            cExpected.OfferedTimeStamp = "20200423 115807";
            // Offered and answered stamps are 10 seconds apart, equal to the NonACDRingingTime
            // expected on 2601's first leg.
            cExpected.AnsweredTimeStamp = "20200423 115817";
            cExpected.CompletedTimeStamp = "20200423 115953";
            // DateKey and TimeKey repeat the date and time halves of the offered stamp as
            // integers.
            cExpected.DateKey = 20200423;
            cExpected.TimeKey = 115807;
            AssertMock(iDict, cExpected, string.Format("{0} CustomerFact", ycl));
            AssertFacts(iDict, cExpected, string.Format("{0} CustomerFact", ycl));

            mCallBible.Facts.Add("CustomerFacts", cExpected);
            cFact = null;
            iDict.Clear();
            iDict = null;

            // A non-ACD call passes through no queue, so no queue fact is expected; this matches
            // QueueInteractionKey being asserted empty on every device fact.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            var dFactys = stats.DeviceFacts;
            // 2601 owns two legs, the answered customer call and its outbound consult, while 2602
            // owns one; any other split fails here before field checks.
            Assert.AreEqual(dFactys.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dFactys.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(dFactys["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            Assert.IsTrue(dFactys.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(dFactys["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");

            // Each device is located by key inside the loop body, so each branch runs once per
            // matching key, whatever order the dictionary yields.
            foreach(var devicez in dFactys)
            {
                // 2601
                if (devicez.Key == "2601")
                {
                    #region Leg 0

                    // Leg 0 is taken to be the answered customer call and leg 1 the consult, so
                    // this test depends on the order of Values.
                    var dFact = dFactys["2601"].Values.ElementAt(0);
                    iDict = dFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", ycl, iDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic dExpected = new System.Dynamic.ExpandoObject();
                    // All three keys are copied from the actual fact; only the empty and non-empty
                    // checks above constrain them.
                    dExpected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dExpected.InteractionKey = dFact.InteractionKey;
                    dExpected.QueueInteractionKey = dFact.QueueInteractionKey;
                    dExpected.OtherPartyDN = "6135555001";
                    dExpected.GlobalCallID = "E65DAB6BB9020CDBFA3D";
                    dExpected.NodeID = "2";
                    dExpected.DeviceID = "2601";
                    // From TimeKey 115807 to the 115928 hangup is 81 seconds, which equals 10 of
                    // ringing plus 71 of NonACDDuration.
                    dExpected.NonACDRingingTime = 10;
                    dExpected.NonACDCount = 1;
                    dExpected.NonACDDuration = 71;
                    dExpected.NonACDHoldCount = 1;
                    dExpected.NonACDHoldDuration = 22;
                    dExpected.CustomerHoldCount = 1;
                    dExpected.CustomerHoldDuration = 22;
                    dExpected.HangupTimeStamp = "20200423 115928";
                    dExpected.CompleteTimeStamp = "20200423 115928";

                    dExpected.DateKey = 20200423;
                    dExpected.TimeKey = 115807;
                    AssertMock(iDict, dExpected, string.Format("{0} DeviceFacts {1} Leg {2}", ycl, devicez.Key, 0));
                    AssertFacts(iDict, dExpected, string.Format("{0} DeviceFacts {1} Leg {2}", ycl, devicez.Key, 0));

                    iDict.Clear();
                    iDict = null;
                    #endregion 

                    #region Leg 1 - Outbound
                    // Second leg of 2601, the consult to 2602; its GlobalCallID differs from the
                    // customer leg, and it ends at the same stamp.
                    dFact = dFactys["2601"].Values.ElementAt(1);
                    iDict = dFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", ycl, iDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dExpected = new System.Dynamic.ExpandoObject();
                    dExpected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dExpected.InteractionKey = dFact.InteractionKey;
                    dExpected.QueueInteractionKey = dFact.QueueInteractionKey;
                    dExpected.OtherPartyDN = "2602";
                    dExpected.GlobalCallID = "E65DAB6BB9020CDBF6AE";
                    dExpected.NodeID = "2";
                    dExpected.DeviceID = "2601";
                    dExpected.TransferOutCount = 1;
                    // Leg start 115843 to hangup 115928 is 45 seconds, which equals 9 of dial
                    // time, 13 of consult and 23 of consult hold.
                    dExpected.TransferOutDialTime = 9;
                    dExpected.TransferOutConsultDuration = 13;
                    dExpected.TransferOutConsultHoldCount = 1;
                    dExpected.TransferOutConsultHoldDuration = 23;
                    dExpected.TransferOutToDevice = "2602";
                    // The supervised flag and the transferred result are 1 on this consult leg;
                    // the merged 2601 fact below expects the same two values.
                    dExpected.TransferOutWasSupervised = 1;
                    dExpected.TransferOutConsultHoldCount = 1;
                    dExpected.TransferOutResultIsTransferred = 1;
                    dExpected.HangupTimeStamp = "20200423 115928";
                    dExpected.CompleteTimeStamp = "20200423 115928";

                    dExpected.DateKey = 20200423;
                    dExpected.TimeKey = 115843;
                    AssertMock(iDict, dExpected, string.Format("{0} DeviceFacts {1} Leg {2}", ycl, devicez.Key, 1));
                    AssertFacts(iDict, dExpected, string.Format("{0} DeviceFacts {1} Leg {2}", ycl, devicez.Key, 1));

                    iDict.Clear();
                    iDict = null;
                    #endregion
                }

                // 2602
                if (devicez.Key == "2602")
                {
                    #region Leg 0 - Inbound

                    // The single 2602 leg carries the customer's GlobalCallID rather than the
                    // consult's, and the caller as OtherPartyDN.
                    var dFact = dFactys["2602"].Values.ElementAt(0);
                    iDict = dFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", ycl, iDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic dExpected = new System.Dynamic.ExpandoObject();
                    dExpected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dExpected.InteractionKey = dFact.InteractionKey;
                    dExpected.QueueInteractionKey = dFact.QueueInteractionKey;
                    dExpected.OtherPartyDN = "6135555001";
                    dExpected.GlobalCallID = "E65DAB6BB9020CDBFA3D";
                    dExpected.NodeID = "2";
                    dExpected.DeviceID = "2602";
                    // TimeKey 115843 to completion at 115953 is 70 seconds, or 9 ringing plus 61
                    // NonACDDuration.
                    dExpected.NonACDRingingTime = 9;
                    dExpected.NonACDCount = 1;
                    dExpected.NonACDDuration = 61;
                    dExpected.TransferInCount = 1;
                    // The 36 seconds equal 2601's consult duration of 13 plus consult hold of 23
                    // on its outbound leg.
                    dExpected.TransferInConsultDuration = 36;
                    dExpected.TransferInFromDevice = "2601";
                    dExpected.TransferInWasSupervised = 1;
                    dExpected.HangupTimeStamp = "20200423 115953";
                    dExpected.CompleteTimeStamp = "20200423 115953";

                    dExpected.DateKey = 20200423;
                    dExpected.TimeKey = 115843;
                    AssertMock(iDict, dExpected, string.Format("{0} DeviceFacts {1} Leg {2}", ycl, devicez.Key, 0));
                    AssertFacts(iDict, dExpected, string.Format("{0} DeviceFacts {1} Leg {2}", ycl, devicez.Key, 0));

                    iDict.Clear();
                    iDict = null;
                    #endregion 
                }

            }

            // Merged facts hold one entry per device instead of one per leg, so two entries are
            // expected even though 2601 had two legs.
            var dFactsMerged = stats.MergedDeviceFacts;
            Assert.AreEqual(dFactsMerged.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(dFactsMerged.Find(item => item.DeviceID == "2601"));
            Assert.IsNotNull(dFactsMerged.Find(item => item.DeviceID == "2602"));

            foreach (var dmerged in dFactsMerged)
            {
                // 2601
                if (dmerged.DeviceID == "2601")
                {
                    var dFact = dmerged;
                    iDict = dFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", ycl, iDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged 2601 fact combines leg 0's NonACD and hold figures with leg 1's
                    // TransferOut figures and keeps leg 0's TimeKey of 115807; OtherPartyDN and
                    // GlobalCallID are not given expected values at this level.
                    dynamic dExpected = new System.Dynamic.ExpandoObject();
                    dExpected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dExpected.InteractionKey = dFact.InteractionKey;
                    dExpected.QueueInteractionKey = dFact.QueueInteractionKey;
                    dExpected.NodeID = "2";
                    dExpected.DeviceID = "2601";
                    dExpected.NonACDRingingTime = 10;
                    dExpected.NonACDCount = 1;
                    dExpected.NonACDDuration = 71;
                    dExpected.NonACDHoldCount = 1;
                    dExpected.NonACDHoldDuration = 22;
                    dExpected.CustomerHoldCount = 1;
                    dExpected.CustomerHoldDuration = 22;
                    dExpected.TransferOutCount = 1;
                    dExpected.TransferOutDialTime = 9;
                    dExpected.TransferOutConsultDuration = 13;
                    dExpected.TransferOutConsultHoldDuration = 23;
                    dExpected.TransferOutToDevice = "2602";
                    dExpected.TransferOutWasSupervised = 1;
                    dExpected.TransferOutResultIsTransferred = 1;
                    dExpected.TransferOutConsultHoldCount = 1;
                    dExpected.HangupTimeStamp = "20200423 115928";
                    dExpected.CompleteTimeStamp = "20200423 115928";

                    dExpected.DateKey = 20200423;
                    dExpected.TimeKey = 115807;
                    AssertMock(iDict, dExpected, string.Format("{0} MergedDeviceFacts {1}", ycl, dmerged.DeviceID));
                    AssertFacts(iDict, dExpected, string.Format("{0} MergedDeviceFacts {1}", ycl, dmerged.DeviceID));

                    // Only the merged device expectations are stored, under DeviceFacts1 and
                    // DeviceFacts2, not the per-leg ones.
                    mCallBible.Facts.Add("DeviceFacts1", dExpected);
                    iDict.Clear();
                    iDict = null;
                }

                // 2602
                if (dmerged.DeviceID == "2602")
                {
                    var dFact = dmerged;
                    iDict = dFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", ycl, iDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic dExpecxzted = new System.Dynamic.ExpandoObject();
                    dExpecxzted.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dExpecxzted.InteractionKey = dFact.InteractionKey;
                    dExpecxzted.QueueInteractionKey = dFact.QueueInteractionKey;
                    // 2602 had a single leg, so its merged expectation repeats that leg's values
                    // apart from OtherPartyDN and GlobalCallID, which are left out here.
                    dExpecxzted.NodeID = "2";
                    dExpecxzted.DeviceID = "2602";
                    dExpecxzted.NonACDRingingTime = 9;
                    dExpecxzted.NonACDCount = 1;
                    dExpecxzted.NonACDDuration = 61;
                    dExpecxzted.TransferInCount = 1;
                    dExpecxzted.TransferInConsultDuration = 36;
                    dExpecxzted.TransferInFromDevice = "2601";
                    dExpecxzted.TransferInWasSupervised = 1;
                    dExpecxzted.HangupTimeStamp = "20200423 115953";
                    dExpecxzted.CompleteTimeStamp = "20200423 115953";

                    dExpecxzted.DateKey = 20200423;
                    dExpecxzted.TimeKey = 115843;
                    AssertMock(iDict, dExpecxzted, string.Format("{0} MergedDeviceFacts {1}", ycl, dmerged.DeviceID));
                    AssertFacts(iDict, dExpecxzted, string.Format("{0} MergedDeviceFacts {1}", ycl, dmerged.DeviceID));

                    mCallBible.Facts.Add("DeviceFacts2", dExpecxzted);
                    iDict.Clear();
                    iDict = null;
                }
            }
        }
        #endregion Non-ACD
    }
    #endregion Inbound Transfer on IP POTS
}
