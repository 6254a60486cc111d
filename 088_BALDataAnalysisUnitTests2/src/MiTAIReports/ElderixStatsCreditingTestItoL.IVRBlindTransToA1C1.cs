/*
 * Sets up extension and agent 2301 and port 1312, then loads the statistics for the scenario named
 * after this test method and checks each fact category against expected values built in
 * ExpandoObjects. The interaction, customer and classification facts are single records. Device
 * facts are checked twice: once as raw legs grouped by device, and once after merging into one
 * record per device. Every expected object is compared with both AssertMock and AssertFacts. The
 * interaction, customer, classification and merged device expectations are also stored in
 * mCallBible.Facts under fixed keys. In the scenario, port 1312 passes an external caller to 2301
 * with a completed transfer, no queue is involved, and an account code is entered at 2301.
 */
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using NUnit.Framework;
    using jaltaRen.BAL;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using System;
    using System.Dynamic;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using CallRecLinking = jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using System.Linq;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

    [TestFixture]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        [Test]
        public void IVRBlindTransToA1C1()
        {
            // The node values passed here, "2" for 2301 and media server "1" for port 1312, are
            // the NodeID and DeviceNodeID values expected in the device and classification facts
            // below.
            yf.AddExtn(Global.YoursiteDS, "2", "2301", ExtensionTypes.QueueAgent);
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1312");
            // Load is called only after the extension, agent and port have been added, so all
            // three exist before it runs.
            statsMgr.Load();

            // Declared dynamic so that expected property names can be assigned freely and are only
            // resolved at run time when compared against the fact dictionaries.
            dynamic mFacts = new ExpandoObject();

            // The reflected name is "IVRBlindTransToA1C1", so renaming this test changes both the
            // stats that GetStats is asked for and every assertion message prefix.
            var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(methodName);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            var loggingTheme = string.Format("CallScenarioCrediting.{0}", methodName);

            var iFact = stats.InteractionFacts;
            var IFactDict = iFact.ToDictionary(true);
            // The exact property count acts as a tripwire: if a property is added to or removed
            // from the interaction fact, the test fails here until the expectations below are
            // reviewed.
            Assert.IsTrue(IFactDict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", loggingTheme, IFactDict.Count));
            // A fresh ExpandoObject is created for each fact. The previous object has already been
            // stored in mCallBible.Facts, so reusing it would also change that stored entry and
            // carry old properties into the next comparison.
            mFacts = new ExpandoObject();
            mFacts.InteractionID = iFact.InteractionID;
            mFacts.ANI = "6135555054";
            mFacts.DNIS = "1330";
            mFacts.StartTime = "20200302 115738";
            mFacts.EndTime = "20200302 115921";
            mFacts.CallerID = "K.External";
            AssertMock(IFactDict, mFacts, string.Format("{0} InteractionFact", loggingTheme));
            AssertFacts(IFactDict, mFacts, string.Format("{0} InteractionFact", loggingTheme));
            mCallBible.Facts.Add("InteractionFacts", mFacts);
            iFact = null;
            IFactDict.Clear();
            IFactDict = null;


            var cFact = stats.CustomerFacts;
            var CFactDict = cFact.ToDictionary();
            // The key is checked separately because it is generated at run time; it cannot appear
            // as a literal in the expectations, so it is copied from the fact itself on the next
            // lines.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(CFactDict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", loggingTheme, CFactDict.Count));
            mFacts = new ExpandoObject();
            mFacts.InteractionKey = cFact.InteractionKey;
            mFacts.CallerNumber = "6135555054";
            // The customer's other party is the agent 2301, not port 1312 that first took the
            // call, and the GlobalCallID matches the one expected later on the 2301 device leg.
            mFacts.OtherPartyDN = "2301";
            mFacts.IsInternal = false;
            mFacts.GlobalCallID = "3B45F580D65B00B69646";
            mFacts.OfferedTimeStamp = "20200302 115738";
            mFacts.AnsweredTimeStamp = "20200302 115749";
            mFacts.CompletedTimeStamp = "20200302 115921";
            // DateKey and TimeKey repeat the date and time parts of OfferedTimeStamp above.
            mFacts.DateKey = 20200302;
            mFacts.TimeKey = 115738;
            AssertMock(CFactDict, mFacts, string.Format("{0} CustomerFact", loggingTheme));
            AssertFacts(CFactDict, mFacts, string.Format("{0} CustomerFact", loggingTheme));
            mCallBible.Facts.Add("CustomerFacts", mFacts);
            cFact = null;
            CFactDict.Clear();
            CFactDict = null;

            // Although 2301 was added as a queue agent extension, the call reaches it without a
            // queue, so there are no queue facts. For the same reason, every device fact below
            // asserts an empty QueueInteractionKey.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            var AllDevicesFacts = stats.DeviceFacts;
            // Port 1312 produces two legs (the caller's inbound leg and the leg transferred on to
            // 2301), while 2301 produces one.
            Assert.AreEqual(AllDevicesFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(AllDevicesFacts.ContainsKey("1312"), "AllDevicesFacts.ContainsKey(1312)");
            Assert.AreEqual(AllDevicesFacts["1312"].Values.Count, 2, "AllDevicesFacts[1312].Values.Count");

            Assert.IsTrue(AllDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(AllDevicesFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

            // Keys other than "1312" and "2301" would be skipped, but the count check above
            // already limits the dictionary to these two.
            foreach (var codf in AllDevicesFacts)
            {
                if (codf.Key == "1312")
                {
                    // The legs are read by position, so this relies on the inbound leg coming
                    // first in Values. If that order changed, the two legs' expectations would
                    // swap and fail.
                    var dFact = codf.Value.Values.ElementAt(0);
                    var DFactDict = dFact.ToDictionary();
                    Assert.IsTrue(DFactDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", loggingTheme, DFactDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mFacts = new ExpandoObject();
                    mFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mFacts.InteractionKey = dFact.InteractionKey;
                    mFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    mFacts.OtherPartyDN = "6135555054";
                    mFacts.GlobalCallID = "3B45F580D65B00B695EF";
                    mFacts.NodeID = "1";
                    mFacts.DeviceID = "1312";
                    // Worked example: with TimeKey 115738 and 2 s of ringing, the port answers at
                    // 115740, and 4 s later it hangs up at 115744, giving the expected
                    // NonACDDuration of 4.
                    mFacts.NonACDRingingTime = 2;
                    mFacts.NonACDCount = 1;
                    mFacts.NonACDDuration = 4;
                    mFacts.HangupTimeStamp = "20200302 115744";
                    mFacts.CompleteTimeStamp = "20200302 115744";
                    mFacts.DateKey = 20200302;
                    mFacts.TimeKey = 115738;
                    AssertMock(DFactDict, mFacts, string.Format("{0} DeviceFact Legs", loggingTheme));
                    AssertFacts(DFactDict, mFacts, string.Format("{0} DeviceFact Legs", loggingTheme));
                    DFactDict.Clear();
                    DFactDict = null;

                    // The second leg starts at 115743 and ends at 115744. It carries only the
                    // transfer-out counters toward 2301 and no non-ACD ringing or talk values.
                    dFact = codf.Value.Values.ElementAt(1);
                    DFactDict = dFact.ToDictionary();
                    Assert.IsTrue(DFactDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", loggingTheme, DFactDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mFacts = new ExpandoObject();
                    mFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mFacts.InteractionKey = dFact.InteractionKey;
                    mFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    mFacts.OtherPartyDN = "2301";
                    mFacts.GlobalCallID = "3B45F580D65B00B69641";
                    mFacts.NodeID = "1";
                    mFacts.DeviceID = "1312";
                    mFacts.TransferOutCount = 1;
                    mFacts.TransferOutToDevice = "2301";
                    mFacts.TransferOutResultIsTransferred = 1;
                    mFacts.HangupTimeStamp = "20200302 115744";
                    mFacts.CompleteTimeStamp = "20200302 115744";
                    mFacts.DateKey = 20200302;
                    mFacts.TimeKey = 115743;
                    AssertMock(DFactDict, mFacts, string.Format("{0} DeviceFact Legs", loggingTheme));
                    AssertFacts(DFactDict, mFacts, string.Format("{0} DeviceFact Legs", loggingTheme));
                    DFactDict.Clear();
                    DFactDict = null;
                }
                if (codf.Key == "2301")
                {
                    var dFact = codf.Value.Values.ElementAt(0);
                    var DFactDict = dFact.ToDictionary();
                    Assert.IsTrue(DFactDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", loggingTheme, DFactDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mFacts = new ExpandoObject();
                    mFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mFacts.InteractionKey = dFact.InteractionKey;
                    mFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    mFacts.OtherPartyDN = "6135555054";
                    mFacts.GlobalCallID = "3B45F580D65B00B69646";
                    mFacts.NodeID = "2";
                    mFacts.DeviceID = "2301";
                    // Worked example: TimeKey 115743 plus 6 s of ringing gives 115749, the
                    // customer's AnsweredTimeStamp; from there to hangup at 115921 is 92 s, the
                    // expected NonACDDuration.
                    mFacts.NonACDRingingTime = 6;
                    mFacts.NonACDCount = 1;
                    mFacts.NonACDDuration = 92;
                    // These transfer-in values mirror the transfer-out values on the second 1312
                    // leg: one transfer, from 1312, completed.
                    mFacts.TransferInCount = 1;
                    mFacts.TransferInFromDevice = "1312";
                    mFacts.TransferInWasComplete = 1;
                    mFacts.HangupTimeStamp = "20200302 115921";
                    mFacts.CompleteTimeStamp = "20200302 115921";
                    mFacts.DateKey = 20200302;
                    mFacts.TimeKey = 115743;
                    AssertMock(DFactDict, mFacts, string.Format("{0} DeviceFact Legs", loggingTheme));
                    AssertFacts(DFactDict, mFacts, string.Format("{0} DeviceFact Legs", loggingTheme));
                    // The raw per-device legs are only compared and are not added to
                    // mCallBible.Facts; only the merged device facts below are recorded there.
                    DFactDict.Clear();
                    DFactDict = null;
                }
            }

            var AllClassificationFacts = stats.ClassificationFacts;
            Assert.AreEqual(AllClassificationFacts.Count, 1, string.Format("{0} AllClassificationFacts.Count Expected 1 was {1} ", loggingTheme, AllClassificationFacts.Count));
            var clsFacts = AllClassificationFacts.ElementAt(0);

            Assert.IsTrue(clsFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            // ClassificationID is generated like the other keys, so only its non-emptiness is
            // asserted, and the value is then copied into the expectation.
            Assert.IsTrue(clsFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            var cFactsDict = clsFacts.ToDictionary();
            Assert.IsTrue(cFactsDict.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", loggingTheme, cFactsDict.Count));
            mFacts = new ExpandoObject();
            mFacts.InteractionKey = clsFacts.InteractionKey;
            mFacts.ClassificationID = clsFacts.ClassificationID;
            mFacts.AccountCode = "11";
            mFacts.DeviceID = "2301";
            mFacts.DeviceNodeID = "2";
            // The code is entered one second after the classification's TimeKey (115854 versus
            // 115855), while 2301's leg is active, which is why DeviceID and DeviceNodeID point at
            // 2301.
            mFacts.CodeEnteredTimeStamp = "20200302 115855";
            mFacts.DateKey = 20200302;
            mFacts.TimeKey = 115854;
            mFacts.GlobalCallID = "3B45F580D65B00B69646";

            AssertMock(cFactsDict, mFacts, string.Format("{0} ClassificationFact", loggingTheme));
            AssertFacts(cFactsDict, mFacts, string.Format("{0} ClassificationFact", loggingTheme));
            mCallBible.Facts.Add("ClassificationFacts", mFacts);
            cFactsDict.Clear();
            cFactsDict = null;


            // The merged list holds one record per device, so the two 1312 legs must collapse into
            // one and the count is 2, not 3.
            var allDevicesFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(allDevicesFacts.Count, 2, "MergedDevicesFacts.Count");

            // List Find returns null when nothing matches, so these asserts catch a missing
            // device. Without them, the loop below would silently skip that device's checks.
            Assert.IsNotNull(allDevicesFacts.Find(item => { return item.DeviceID == "1312"; }));
            Assert.IsNotNull(allDevicesFacts.Find(item => { return item.DeviceID == "2301"; }));


            foreach (var dFact in allDevicesFacts)
            {
                if (dFact.DeviceID == "1312")
                {
                    var dFactsDict = dFact.ToDictionary();
                    Assert.IsTrue(dFactsDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", loggingTheme, dFactsDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mFacts = new ExpandoObject();
                    mFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mFacts.InteractionKey = dFact.InteractionKey;
                    mFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    // The merged 1312 record combines both legs: the non-ACD values and TimeKey
                    // 115738 come from the first leg, and the transfer-out values come from the
                    // second. No OtherPartyDN or GlobalCallID is expected here, although each raw
                    // leg carries its own.
                    mFacts.NodeID = "1";
                    mFacts.DeviceID = "1312";
                    mFacts.NonACDRingingTime = 2;
                    mFacts.NonACDCount = 1;
                    mFacts.NonACDDuration = 4;
                    mFacts.TransferOutCount = 1;
                    mFacts.TransferOutToDevice = "2301";
                    mFacts.TransferOutResultIsTransferred = 1;
                    mFacts.HangupTimeStamp = "20200302 115744";
                    mFacts.CompleteTimeStamp = "20200302 115744";
                    mFacts.DateKey = 20200302;
                    mFacts.TimeKey = 115738;
                    AssertMock(dFactsDict, mFacts, string.Format("{0} Merged DeviceFact", loggingTheme));
                    AssertFacts(dFactsDict, mFacts, string.Format("{0} Merged DeviceFact", loggingTheme));
                    // The two merged devices are stored under distinct keys, DeviceFacts1 for 1312
                    // and DeviceFacts2 for 2301, so both can sit in mCallBible.Facts together.
                    mCallBible.Facts.Add("DeviceFacts1", mFacts);
                    dFactsDict.Clear();
                    dFactsDict = null;
                }
                if (dFact.DeviceID == "2301")
                {
                    var dFactsDict = dFact.ToDictionary();
                    Assert.IsTrue(dFactsDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", loggingTheme, dFactsDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mFacts = new ExpandoObject();
                    mFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mFacts.InteractionKey = dFact.InteractionKey;
                    mFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    // For 2301, which had a single leg, the merged expectation matches that leg
                    // except that OtherPartyDN and GlobalCallID are not expected.
                    mFacts.NodeID = "2";
                    mFacts.DeviceID = "2301";
                    mFacts.NonACDRingingTime = 6;
                    mFacts.NonACDCount = 1;
                    mFacts.NonACDDuration = 92;
                    mFacts.TransferInCount = 1;
                    mFacts.TransferInFromDevice = "1312";
                    mFacts.TransferInWasComplete = 1;
                    mFacts.HangupTimeStamp = "20200302 115921";
                    mFacts.CompleteTimeStamp = "20200302 115921";
                    mFacts.DateKey = 20200302;
                    mFacts.TimeKey = 115743;
                    AssertMock(dFactsDict, mFacts, string.Format("{0} Merged DeviceFact", loggingTheme));
                    AssertFacts(dFactsDict, mFacts, string.Format("{0} Merged DeviceFact", loggingTheme));
                    mCallBible.Facts.Add("DeviceFacts2", mFacts);

                    dFactsDict.Clear();
                    dFactsDict = null;
                }
            }
        }
    }
}
