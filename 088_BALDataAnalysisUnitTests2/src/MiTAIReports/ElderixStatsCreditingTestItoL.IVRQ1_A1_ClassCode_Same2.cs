/*
 * Checks, for one call scenario, each kind of fact held by this test's stats: interaction,
 * customer, queue, per-leg device, classification and merged device facts. After the configuration
 * calls and statsMgr.Load, it fetches a MitaiCallStats by the test's method name and checks the
 * sections in a fixed sequence. Each section asserts how many entries the fact's ToDictionary
 * yields and that generated Guid keys are set. It then builds an ExpandoObject of expected values
 * and passes both to AssertMock and AssertFacts. The locals qFactMapping and handyObj are reused
 * by every section, and most expectations are also stored in mCallBible.Facts under a section
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using DevicesCommon = jaltaRen.BAL.DataAnalysis.Devices.Global;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture()]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {

        #region Test Methods
        /// <summary>
        /// The expected values trace one call. It is offered at 13:59:21 and has a first leg on
        /// device 1312 that ends at 13:59:27, where it is transferred into queue 3302. Device 2303
        /// then rings for 7 seconds up to the answer at 13:59:34, account code 13 is entered twice,
        /// and the call completes at 14:00:32.
        /// </summary>
        [Test]
        public void IVRQ1_A1_ClassCode_Same2()
        {
            // Declared dynamic so each section can attach whatever expected property names it
            // needs; the variable is replaced by a new ExpandoObject before every section.
            dynamic handyObj = new ExpandoObject();

            //Config Ext
            yf.AddExtn(DevicesCommon.YoursiteDS, "2", "2303");

            //Create ACD Agent
            yf.AddAgent(DevicesCommon.YoursiteDS, 2303, true, true, "2");

            //Config Port
            yf.AddMessagingPort(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"].PKey, "1312");

            //Config media
            yf.AddQueueToMedia(DevicesCommon.YoursiteDS, mMediaservers["1"], "P170", "3302");

            // Called once, after the configuration calls and before any stats are requested, so
            // every assertion below reads data obtained after this point.
            statsMgr.Load();
            // Shared by every section for the name-to-value view of the fact being checked; each
            // section sets it from ToDictionary, then clears and nulls it when done.
            Dictionary<string, string> qFactMapping;
            string lFailMsg;

            // GetCurrentMethod resolves to this test method, so testName is
            // "IVRQ1_A1_ClassCode_Same2"; renaming the method changes the key handed to GetStats.
            string testName = MethodInfo.GetCurrentMethod().Name;
            // The two null checks that follow stop the test before any section dereferences a
            // missing result.
            MitaiCallStats baseStats = base.GetStats(testName);
            Assert.IsNotNull(baseStats, "Stats is NULL");
            Assert.IsNotNull(baseStats.DeviceMgr, "DeviceMgr is NULL");



            // Prefix for every failure message, e.g.
            // "CallScenarioCrediting.IVRQ1_A1_ClassCode_Same2", so a failed assertion names the
            // scenario and, after it, the section label.
            lFailMsg = string.Format("CallScenarioCrediting.{0}", testName);

            InteractionFacts iFact = baseStats.InteractionFacts;
            qFactMapping = iFact.ToDictionary(true);
            // Pins the number of mapped properties to 6, so adding or removing an InteractionFacts
            // property fails here before any value is compared; the same kind of count check
            // guards every fact type below.
            Assert.IsTrue(qFactMapping.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", lFailMsg, qFactMapping.Count));

            //Populate the iFact as expected
            handyObj = new System.Dynamic.ExpandoObject();
            // The interaction ID cannot be predicted, so it is copied from the actual fact; the
            // five fixed values that follow are the real checks.
            handyObj.InteractionID = iFact.InteractionID;
            handyObj.ANI = "6135555054";
            handyObj.DNIS = "1330";
            // Timestamps use a "yyyyMMdd HHmmss" layout; this interaction spans 13:59:21 to
            // 14:00:32, 71 seconds, and the customer and 2303 device facts repeat these two ends.
            handyObj.StartTime = "20200304 135921";
            handyObj.EndTime = "20200304 140032";
            handyObj.CallerID = "K.External";

            //Test InteractionFacts
            AssertMock((Dictionary<string, string>)qFactMapping, handyObj, string.Format("{0} InteractionFact", lFailMsg));
            // Runs after AssertMock on the same mapping and expectation; a failure in either
            // throws and stops the test with the section label appended to the scenario prefix.
            AssertFacts(qFactMapping, handyObj, string.Format("{0} InteractionFact", lFailMsg));
            // Reached only when both checks pass, because a failed NUnit assertion throws before
            // this Add.
            mCallBible.Facts.Add("InterationFacts", handyObj);

            iFact = null;
            // Nulling the reference makes any later use without a fresh ToDictionary throw instead
            // of silently reading the interaction values.
            qFactMapping.Clear();
            qFactMapping = null;
            //
            #region Customer
            CustomerFacts cFact = baseStats.CustomerFacts;
            qFactMapping = cFact.ToDictionary();

            // InteractionKey is generated, so only its presence is checked and its value is then
            // copied into the expectation.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // 13 mapped properties in total; the expectation below sets 10 of them.
            Assert.IsTrue(qFactMapping.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", lFailMsg, qFactMapping.Count));

            //Populate the cFact as expected
            handyObj = new ExpandoObject();
            handyObj.InteractionKey = cFact.InteractionKey;
            // The same number as the interaction ANI; OtherPartyDN is the extension 2303
            // configured as the ACD agent at the top.
            handyObj.CallerNumber = "6135555054";
            handyObj.OtherPartyDN = "2303";
            handyObj.IsInternal = false;
            // Matches the GlobalCallID expected on the 2303 device leg and on both classification
            // facts, while each 1312 leg expects a different one.
            handyObj.GlobalCallID = "3B45F580D65B00ED8CC3";
            handyObj.OfferedTimeStamp = "20200304 135921";
            // Answered 13 seconds after the offer (13:59:21 to 13:59:34) and completed 58 seconds
            // after the answer (13:59:34 to 14:00:32), the same 58 that ACDDuration expects on
            // device 2303.
            handyObj.AnsweredTimeStamp = "20200304 135934";
            handyObj.CompletedTimeStamp = "20200304 140032";
            // DateKey and TimeKey are the date and time halves of the offered timestamp: "20200304
            // 135921" gives 20200304 and 135921, written as integers rather than strings.
            handyObj.DateKey = 20200304;
            handyObj.TimeKey = 135921;

            //Test Customer Facts
            AssertMock(qFactMapping, handyObj, string.Format("{0} CustomerFact", lFailMsg));
            AssertFacts(qFactMapping, handyObj, string.Format("{0} CustomerFact", lFailMsg));
            mCallBible.Facts.Add("CustomerFacts", handyObj);

            cFact = null;
            qFactMapping.Clear();
            qFactMapping = null;
            #endregion

            //
            //QueueFacts
            //
            #region QueueFacts
            Dictionary<string, Dictionary<string, QueueFacts>> AllQueueFacts = baseStats.QueueFacts;
            // Exactly one queue, keyed "3302" as passed to the media configuration; these checks
            // run first because the loop below would silently skip a missing key.
            Assert.AreEqual(AllQueueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(AllQueueFacts.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
            // With one inner entry the nested loop body runs once, so the "QueueFacts" Add below
            // is reached once.
            Assert.AreEqual(1, AllQueueFacts["3302"].Values.Count, "AllQueueFacts[3302].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> temp in AllQueueFacts)
            {
                if (temp.Key == "3302")
                {
                    foreach (KeyValuePair<string, QueueFacts> temp2 in temp.Value)
                    {
                        QueueFacts qFact = temp2.Value;

                        qFactMapping = qFact.ToDictionary();
                        // 36 mapped properties for the queue fact.
                        Assert.IsTrue(qFactMapping.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", lFailMsg, qFactMapping.Count));

                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        //Populate the qFact as expected
                        handyObj = new ExpandoObject();
                        // Both keys are generated and are copied only after the non-empty checks
                        // above.
                        handyObj.QueueInteractionKey = qFact.QueueInteractionKey;
                        handyObj.InteractionKey = qFact.InteractionKey;
                        handyObj.NodeID = "1";
                        handyObj.QueueID = "3302";
                        // TimeToAnswer 7 is the gap from OfferedToAgentGroup1TimeStamp 13:59:27 to
                        // the customer answer at 13:59:34, the same 7 seconds as ACDRingingTime on
                        // device 2303.
                        handyObj.TimeToAnswer = 7;
                        handyObj.AnswerCount = 1;
                        handyObj.AnsweringAgentGroup = "303";
                        handyObj.AgentGroup1 = "303";
                        // The transfer into this queue comes from device 1312, pairing with the
                        // TransferOutToQueue "3302" expected on the second 1312 leg.
                        handyObj.TransferInCount = 1; handyObj.TransferInFromDevice = "1312";
                        handyObj.TransferInIsBlindTransfer = 1;
                        handyObj.OfferedToAgentGroup1TimeStamp = "20200304 135927";
                        handyObj.DateKey = 20200304;
                        // TimeKey follows the queue's offered timestamp 13:59:27, not the call
                        // start at 13:59:21.
                        handyObj.TimeKey = 135927;
                        
                        AssertMock(qFactMapping, handyObj, string.Format("{0} QueueFact", lFailMsg));
                        AssertFacts(qFactMapping, handyObj, string.Format("{0} QueueFact", lFailMsg));
                        mCallBible.Facts.Add("QueueFacts", handyObj);

                        // Cleared inside the loop body, so each inner entry starts from its own
                        // ToDictionary result.
                        qFactMapping.Clear();
                        qFactMapping = null;


                    }
                }
            }
            #endregion

            //
            //DeviceFacts
            //
            #region DeviceFacts
            Dictionary<string, Dictionary<string, DeviceFacts>> AllDevicesFacts = baseStats.DeviceFacts;
            // Two device keys but three legs, two under "1312" and one under "2303"; these counts
            // are checked before the loops below index into the inner dictionaries.
            Assert.AreEqual(2, AllDevicesFacts.Count, "AllDevicesFacts.Count");

            Assert.IsTrue(AllDevicesFacts.ContainsKey("1312"), "AllDevicesFacts.ContainsKey(1312)");
            Assert.AreEqual(2, AllDevicesFacts["1312"].Values.Count, "AllDevicesFacts[1312].Values.Count");

            Assert.IsTrue(AllDevicesFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(1, AllDevicesFacts["2303"].Values.Count, "AllDevicesFacts[2303].Values.Count");

            #region First Device Fact (PKey 1312 Leg 1)
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> temp in AllDevicesFacts)
            {
                if (temp.Key == "1312")
                {
                    // Leg 1 is the first entry the inner dictionary enumerates, and ElementAt(1)
                    // further down takes the second, so both sections depend on that enumeration
                    // order.
                    DeviceFacts dFact = temp.Value.ElementAt(0).Value;
                    qFactMapping = dFact.ToDictionary();
                    // Every device fact, per leg or merged, maps to 67 properties.
                    Assert.IsTrue(qFactMapping.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", lFailMsg, qFactMapping.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // This leg starts at 13:59:21, before the queue offer at 13:59:27, and must
                    // carry no queue key, while the second 1312 leg and the 2303 leg must have
                    // one.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    //Populate the dFact as expected
                    handyObj = new ExpandoObject();
                    handyObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    handyObj.InteractionKey = dFact.InteractionKey;
                    handyObj.QueueInteractionKey = dFact.QueueInteractionKey;
                    // On this leg the other party is the caller number; on the second leg it is
                    // queue 3302.
                    handyObj.OtherPartyDN = "6135555054";
                    handyObj.GlobalCallID = "3B45F580D65B00ED8C66";
                    handyObj.NodeID = "1";
                    handyObj.DeviceID = "1312";
                    // NonACDRingingTime 2 plus NonACDDuration 4 equal the 6 seconds between this
                    // leg's TimeKey 13:59:21 and its hangup at 13:59:27.
                    handyObj.NonACDRingingTime = 2;
                    handyObj.NonACDCount = 1;
                    handyObj.NonACDDuration = 4;
                    handyObj.HangupTimeStamp = "20200304 135927";
                    handyObj.CompleteTimeStamp = "20200304 135927";
                    handyObj.DateKey = 20200304;
                    handyObj.TimeKey = 135921;

                    //Test dFacts
                    AssertMock(qFactMapping, handyObj, string.Format("{0} DeviceFact Legs", lFailMsg));
                    // Per-leg expectations are checked but never added to mCallBible.Facts; only
                    // the merged device facts are recorded there.
                    AssertFacts(qFactMapping, handyObj, string.Format("{0} DeviceFact Legs", lFailMsg));

                    qFactMapping.Clear();
                    qFactMapping = null;
                }
            }
            #endregion

            #region 2nd First Device Fact (PKey 1312 Leg 2)
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> temp in AllDevicesFacts)
            {
                if (temp.Key == "1312")
                {
                    // The second 1312 leg must have a QueueInteractionKey and carries the transfer
                    // into queue 3302.
                    DeviceFacts dFact = temp.Value.ElementAt(1).Value;
                    qFactMapping = dFact.ToDictionary();
                    Assert.IsTrue(qFactMapping.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", lFailMsg, qFactMapping.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    //Populate the dFact as expected
                    handyObj = new ExpandoObject();
                    handyObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    handyObj.InteractionKey = dFact.InteractionKey;
                    handyObj.QueueInteractionKey = dFact.QueueInteractionKey;
                    handyObj.OtherPartyDN = "3302";
                    handyObj.GlobalCallID = "3B45F580D65B00ED8CBB";
                    handyObj.NodeID = "1";
                    handyObj.DeviceID = "1312";
                    // TimeKey and hangup are both 13:59:27, and no ringing or duration value is
                    // expected for this leg, only the single transfer out.
                    handyObj.TransferOutCount = 1;
                    handyObj.TransferOutToQueue = "3302";
                    handyObj.TransferOutResultIsTransferred = 1;
                    handyObj.HangupTimeStamp = "20200304 135927";
                    handyObj.CompleteTimeStamp = "20200304 135927";
                    handyObj.DateKey = 20200304;
                    handyObj.TimeKey = 135927;

                    //Test dFacts
                    AssertMock((Dictionary<string, string>)qFactMapping, handyObj, string.Format("{0} DeviceFact Legs", lFailMsg));
                    AssertFacts(qFactMapping, handyObj, string.Format("{0} DeviceFact Legs", lFailMsg));

                    qFactMapping.Clear();
                    qFactMapping = null;
                }
            }
            #endregion

            #region Device Fact (Pkey 2303 Leg 1)
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> temp in AllDevicesFacts)
            {
                if (temp.Key == "2303")
                {

                    // Device 2303 has a single leg, so entry 0 is its only fact.
                    DeviceFacts dFact = temp.Value.ElementAt(0).Value;
                    qFactMapping = dFact.ToDictionary();
                    Assert.IsTrue(qFactMapping.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", lFailMsg, qFactMapping.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    //Populate the dFact as expected
                    handyObj = new ExpandoObject();
                    handyObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    handyObj.InteractionKey = dFact.InteractionKey;
                    handyObj.QueueInteractionKey = dFact.QueueInteractionKey;
                    handyObj.OtherPartyDN = "6135555054";
                    handyObj.GlobalCallID = "3B45F580D65B00ED8CC3";
                    // NodeID "2" is the same string passed when the extension and agent were
                    // configured, unlike the "1" expected for device 1312 and queue 3302.
                    handyObj.NodeID = "2";
                    handyObj.DeviceID = "2303";
                    // ACDRingingTime 7 runs from TimeKey 13:59:27 to the answer at 13:59:34, and
                    // ACDDuration 58 from there to the hangup at 14:00:32; 7 + 58 = 65 seconds,
                    // the whole span of this leg.
                    handyObj.ACDRingingTime = 7;
                    handyObj.ACDCount = 1;
                    handyObj.ACDDuration = 58;
                    handyObj.WorkTimerCount = 1;
                    handyObj.WorkTimerDuration = 21;
                    handyObj.HangupTimeStamp = "20200304 140032";
                    handyObj.CompleteTimeStamp = "20200304 140032";
                    handyObj.DateKey = 20200304;
                    handyObj.TimeKey = 135927;

                    //Test dFacts
                    AssertMock(qFactMapping, handyObj, string.Format("{0} DeviceFact Legs", lFailMsg));
                    AssertFacts(qFactMapping, handyObj, string.Format("{0} DeviceFact Legs", lFailMsg));

                    qFactMapping.Clear();
                    qFactMapping = null;

                }
            }



            #endregion
            #endregion



            //
            //ClassificationFacts
            //
            #region ClassificationFacts
            List<ClassificationFacts> AllClassificationFacts = baseStats.ClassificationFacts;
            // Two classification facts, both for account code 13, taken by list position: the
            // first entered at 13:59:51 and the second at 14:00:03.
            Assert.AreEqual(2, AllClassificationFacts.Count, string.Format("{0} AllClassificationFacts.Count Expected 2 was {1} ", lFailMsg, AllClassificationFacts.Count));
            ClassificationFacts clsFacts = AllClassificationFacts.ElementAt(0);
            Assert.IsTrue(clsFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            // ClassificationID is generated, so it is only checked for being set and is then
            // copied into the expectation.
            Assert.IsTrue(clsFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            qFactMapping = clsFacts.ToDictionary();
            // 11 mapped properties, and the expectation below gives a value for all 11.
            Assert.IsTrue(qFactMapping.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", lFailMsg, qFactMapping.Count));

            //Populate the clsFacts as expected
            handyObj = new ExpandoObject();
            handyObj.InteractionKey = clsFacts.InteractionKey;
            handyObj.ClassificationID = clsFacts.ClassificationID;
            handyObj.AccountCode = "13";
            // The code is tied to device 2303 on node 2 and queue 3302 on node 1, the same device
            // and queue nodes expected by the device and queue facts.
            handyObj.DeviceID = "2303"; handyObj.DeviceNodeID = "2";
            handyObj.QueueID = "3302"; handyObj.QueueNodeID = "1";
            // Entered 17 seconds after the answer at 13:59:34 and before completion at 14:00:32.
            handyObj.CodeEnteredTimeStamp = "20200304 135951";
            handyObj.DateKey = 20200304;
            handyObj.TimeKey = 135951;
            handyObj.GlobalCallID = "3B45F580D65B00ED8CC3";
            //Test clsFacts
            AssertMock((Dictionary<string, string>)qFactMapping, handyObj, string.Format("{0} ClassificationFact", lFailMsg));
            AssertFacts(qFactMapping, handyObj, string.Format("{0} ClassificationFact", lFailMsg));
            // Each classification expectation gets its own key, so both are kept in
            // mCallBible.Facts.
            mCallBible.Facts.Add("ClassificationFacts1", handyObj);

            qFactMapping.Clear();
            qFactMapping = null;

            // The second classification is identical except for its entry time 14:00:03 and the
            // matching TimeKey 140003.
            clsFacts = AllClassificationFacts.ElementAt(1);
            Assert.IsTrue(clsFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(clsFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            qFactMapping = clsFacts.ToDictionary();
            Assert.IsTrue(qFactMapping.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", lFailMsg, qFactMapping.Count));

            //Populate the clsFacts as expected
            handyObj = new ExpandoObject();
            handyObj.InteractionKey = clsFacts.InteractionKey;
            handyObj.ClassificationID = clsFacts.ClassificationID;
            handyObj.AccountCode = "13";
            handyObj.DeviceID = "2303"; handyObj.DeviceNodeID = "2";
            handyObj.QueueID = "3302"; handyObj.QueueNodeID = "1";
            handyObj.CodeEnteredTimeStamp = "20200304 140003";
            handyObj.DateKey = 20200304;
            handyObj.TimeKey = 140003;
            handyObj.GlobalCallID = "3B45F580D65B00ED8CC3";

            //Test clsFacts
            AssertMock((Dictionary<string, string>)qFactMapping, handyObj, string.Format("{0} ClassificationFact", lFailMsg));
            AssertFacts(qFactMapping, handyObj, string.Format("{0} ClassificationFact", lFailMsg));
            mCallBible.Facts.Add("ClassificationFacts2", handyObj);
            qFactMapping.Clear();
            qFactMapping = null;
            #endregion





            //
            //MERGED Device Facts
            //
            #region MERGED DeviceFacts
            List<DeviceFacts> mergedDevicesFacts = baseStats.MergedDeviceFacts;
            // The three legs reduce to one merged fact per device, so two are expected; they are
            // found by DeviceID rather than by position.
            Assert.AreEqual(2, mergedDevicesFacts.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevicesFacts.Find((DeviceFacts item) => (item.DeviceID == "1312")));
            Assert.IsNotNull(mergedDevicesFacts.Find((DeviceFacts item) => (item.DeviceID == "2303")));


            #region First Merged Device Fact (PKey 1312)
            foreach (DeviceFacts dFact in mergedDevicesFacts)
            {
                if (dFact.DeviceID == "1312")
                {
                    qFactMapping = dFact.ToDictionary();
                    Assert.IsTrue(qFactMapping.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", lFailMsg, qFactMapping.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    //Populate the dFact as expected
                    handyObj = new ExpandoObject();
                    handyObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    handyObj.InteractionKey = dFact.InteractionKey;
                    handyObj.QueueInteractionKey = dFact.QueueInteractionKey;
                    handyObj.NodeID = "1";
                    handyObj.DeviceID = "1312";
                    // The merged 1312 fact combines both legs: NonACD values and TimeKey 135921
                    // from leg 1, transfer values and a non-empty queue key from leg 2, and the
                    // 13:59:27 hangup they share. No OtherPartyDN or GlobalCallID is set, the two
                    // fields whose values differ between the legs.
                    handyObj.NonACDRingingTime = 2;
                    handyObj.NonACDCount = 1;
                    handyObj.NonACDDuration = 4;
                    handyObj.TransferOutCount = 1;
                    handyObj.TransferOutToQueue = "3302";
                    handyObj.TransferOutResultIsTransferred = 1;
                    handyObj.HangupTimeStamp = "20200304 135927";
                    handyObj.CompleteTimeStamp = "20200304 135927";
                    handyObj.DateKey = 20200304;
            handyObj.TimeKey = 135921;

                    //Test dFacts
                    AssertMock((Dictionary<string, string>)qFactMapping, handyObj, string.Format("{0} Merged DeviceFact", lFailMsg));
                    AssertFacts(qFactMapping, handyObj, string.Format("{0} Merged DeviceFact", lFailMsg));
                    mCallBible.Facts.Add("DeviceFacts1", handyObj);

                    qFactMapping.Clear();
                    qFactMapping = null;
                }
            }
            #endregion
            #region 2nd MERGED Device Fact (Pkey 2303)
            foreach (DeviceFacts dFact in mergedDevicesFacts)
            {
                // The merged 2303 fact expects the same values as its single leg, except that
                // OtherPartyDN and GlobalCallID are not set.
                if (dFact.DeviceID == "2303")
                {
                    qFactMapping = dFact.ToDictionary();
                    Assert.IsTrue(qFactMapping.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", lFailMsg, qFactMapping.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    //Populate the dFact as expected
                    handyObj = new ExpandoObject();
                    handyObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    handyObj.InteractionKey = dFact.InteractionKey;
                    handyObj.QueueInteractionKey = dFact.QueueInteractionKey;
                    handyObj.NodeID = "2";
                    handyObj.DeviceID = "2303";
                    handyObj.ACDRingingTime = 7;
                    handyObj.ACDCount = 1;
                    handyObj.ACDDuration = 58;
                    handyObj.WorkTimerCount = 1;
                    handyObj.WorkTimerDuration = 21;
                    handyObj.HangupTimeStamp = "20200304 140032";
                    handyObj.CompleteTimeStamp = "20200304 140032";
                    handyObj.DateKey = 20200304;
                    handyObj.TimeKey = 135927;

                    //Test dFacts
                    AssertMock(qFactMapping, handyObj, string.Format("{0} Merged DeviceFact", lFailMsg));
                    AssertFacts(qFactMapping, handyObj, string.Format("{0} Merged DeviceFact", lFailMsg));
                    // The last expectation recorded; by now this test has added seven entries to
                    // mCallBible.Facts.
                    mCallBible.Facts.Add("DeviceFacts2", handyObj);

                    qFactMapping.Clear();
                    qFactMapping = null;
                }
            }
            #endregion
            #endregion
        }
        #endregion
    }
}
