/*
 * Checks the facts built for one call scenario, named after the test method. The expected values
 * describe this call: caller 6135555054 rings device 1312 as a non-ACD call, is blind-transferred
 * to queue 3302, is answered by the ACD agent at 2303, and account code 13 is entered. For each
 * fact kind (interaction, customer, queue, per-leg device, classification and merged device), the
 * test turns the produced fact into a dictionary and asserts its property count. It then builds an
 * ExpandoObject of expected values and passes both to AssertMock and AssertFacts. Most expected
 * objects are also stored in mCallBible.Facts under a key per section.
 */
using System;
using System.Linq;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        [Test]
        public void IVRQ1_A1_ClassCode1()
        {
            dynamic dFAct = new ExpandoObject();

            // The node arguments here line up with the NodeID values asserted later: "2" goes with
            // 2303, and media server "1" goes with 1312 and queue 3302.
            yf.AddExtn(Global.YoursiteDS, "2", "2303", ExtensionTypes.ACD);
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1312");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "3302");

            // The setup calls run before Load and GetStats, and the numbers they use (2303, 1312,
            // 3302) are the keys the assertions below look up.
            statsMgr.Load();

            Dictionary<string, string> d;
            MitaiCallStats mcsStats;
            // The running method's name, "IVRQ1_A1_ClassCode1", is what GetStats receives, so
            // renaming the method changes the request.
            string strTestMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            mcsStats = GetStats(strTestMethodName);

            // Both null checks must pass before any fact collection is read from mcsStats or its
            // DeviceMgr.
            Assert.IsNotNull(mcsStats, "Stats is NULL");
            Assert.IsNotNull(mcsStats.DeviceMgr, "DeviceMgr is NULL");

            // The text "CallScenarioCrediting.IVRQ1_A1_ClassCode1" prefixes every assertion
            // message, so a failure names both the scenario and the section.
            string strFactType = string.Format("CallScenarioCrediting.{0}", strTestMethodName);

            InteractionFacts iFact = mcsStats.InteractionFacts;

            // ===================================================================================
            //
            // Interaction Fact
            //
            // ===================================================================================
            d = iFact.ToDictionary(true);
            // The count guard fails whenever the fact gains or loses a property, which flags the
            // expected values for review; only the keys set on dFAct below get specific values.
            Assert.IsTrue(d.Count == 6
                , string.Format("[{0}] Interaction Fact property count has changed [{1}]", strFactType, d.Count));

            dFAct = new ExpandoObject();

            // The InteractionID is copied from the produced fact because it is generated, so the
            // test does not pin it; every GUID key copied below works the same way.
            dFAct.InteractionID = iFact.InteractionID;
            dFAct.ANI = "6135555054";
            dFAct.DNIS = "1330";
            // Start 135921 to end 140032 spans 71 seconds, the whole call from first ring to the
            // agent's hang-up.
            dFAct.StartTime = "20200304 135921";
            dFAct.EndTime = "20200304 140032";
            dFAct.CallerID = "K.External";

            // The same dictionary, expected object and section label go to both helpers, so a
            // failure message identifies which fact section broke.
            AssertMock(d, dFAct, string.Format("{0} InteractionFact", strFactType));
            AssertFacts(d, dFAct, string.Format("{0} InteractionFact", strFactType));

            // One key is stored per section; device entries are stored later, from the merged list
            // only, as DeviceFacts1 and DeviceFacts2.
            mCallBible.Facts.Add("InteractionFacts", dFAct);

            iFact = null;
            d.Clear(); d = null;

            // ===================================================================================
            //
            // Customer Fact
            //
            // ===================================================================================
            CustomerFacts cFact = mcsStats.CustomerFacts;

            d = cFact.ToDictionary();

            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // The count is 13 properties, of which 10 get expected values here.
            Assert.IsTrue(d.Count == 13
                , string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", strFactType, d.Count));

            dFAct = new ExpandoObject();

            // ---------------------------------------------------------------------------------
            dFAct.InteractionKey = cFact.InteractionKey;
            dFAct.CallerNumber = "6135555054";
            dFAct.OtherPartyDN = "2303";
            dFAct.IsInternal = false;
            // This GlobalCallID string is also expected on the 2303 device leg and the
            // classification fact, which ties the customer view to the answered leg.
            dFAct.GlobalCallID = "3B45F580D65B00ED8CC3";
            dFAct.OfferedTimeStamp = "20200304 135921";
            // Offered at 135921 and answered at 135934 gives 13 seconds before the agent picks up.
            dFAct.AnsweredTimeStamp = "20200304 135934";
            dFAct.CompletedTimeStamp = "20200304 140032";
            // DateKey and TimeKey are the two halves of OfferedTimeStamp as integers: "20200304
            // 135921" gives 20200304 and 135921.
            dFAct.DateKey = 20200304;
            dFAct.TimeKey = 135921;

            AssertMock(d, dFAct, string.Format("{0} CustomerFact", strFactType));
            AssertFacts(d, dFAct, string.Format("{0} CustomerFact", strFactType));

            mCallBible.Facts.Add("CustomerFacts", dFAct);

            cFact = null;
            d.Clear(); d = null;


            // ===================================================================================
            //
            // Queue Fact
            //
            // ===================================================================================
            Dictionary<string, Dictionary<string, QueueFacts>> qfAllFacts = mcsStats.QueueFacts;

            // Queue facts are keyed first by queue number and then by instance; these three checks
            // require exactly one queue, 3302, with one instance.
            Assert.AreEqual(qfAllFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qfAllFacts.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
            Assert.AreEqual(qfAllFacts["3302"].Values.Count, 1, "AllQueueFacts[3302].Values.Count");

            // ---------------------------------------------------------------------------------
            // -- Q3302
            // ---------------------------------------------------------------------------------
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> kQ3302 in qfAllFacts)
            {
                // Only queue 3302 is examined; the count checks above already rule out any other
                // key.
                if (kQ3302.Key != "3302")
                    continue;

                foreach (KeyValuePair<string, QueueFacts> qInst in kQ3302.Value)
                {
                    QueueFacts qfQ = qInst.Value;

                    d = qfQ.ToDictionary();

                    // The count is 36 properties, with 14 given expected values below.
                    Assert.IsTrue(d.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", strFactType, d.Count));
                    Assert.IsTrue(qfQ.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qfQ.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    dFAct = new ExpandoObject();

                    dFAct.QueueInteractionKey = qfQ.QueueInteractionKey;
                    dFAct.InteractionKey = qfQ.InteractionKey;
                    dFAct.NodeID = "1";
                    dFAct.QueueID = "3302";
                    // The queue offers to agent group 1 at 135927, and seven seconds later, at
                    // 135934, the call is answered, matching the customer AnsweredTimeStamp.
                    dFAct.TimeToAnswer = 7;
                    dFAct.AnswerCount = 1;
                    dFAct.AnsweringAgentGroup = "303";
                    dFAct.AgentGroup1 = "303";
                    dFAct.TransferInCount = 1;
                    // This pairs with the second 1312 leg, whose TransferOutToQueue is 3302, so
                    // both sides of the transfer are credited.
                    dFAct.TransferInFromDevice = "1312";
                    dFAct.TransferInIsBlindTransfer = 1;
                    dFAct.OfferedToAgentGroup1TimeStamp = "20200304 135927";
                    dFAct.DateKey = 20200304;
                    // TimeKey 135927 is taken from OfferedToAgentGroup1TimeStamp, not from the
                    // customer's offer time.
                    dFAct.TimeKey = 135927;

                    AssertMock(d, dFAct, string.Format("{0} QueueFact", strFactType));
                    AssertFacts(d, dFAct, string.Format("{0} QueueFact", strFactType));

                    // Because of the checks above, this Add runs exactly once.
                    mCallBible.Facts.Add("QueueFacts", dFAct);

                    d.Clear(); d = null;
                }
            }

            // ===================================================================================
            //
            // Devices Fact
            //
            // ===================================================================================
            Dictionary<string, Dictionary<string, DeviceFacts>> dfAllFacts = mcsStats.DeviceFacts;

            // Device 1312 is expected to have two legs (before and after the transfer) and 2303
            // one leg, three instances in all.
            Assert.AreEqual(dfAllFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(dfAllFacts.ContainsKey("1312"), "AllDevicesFacts.ContainsKey(1312)");
            Assert.AreEqual(dfAllFacts["1312"].Values.Count, 2, "AllDevicesFacts[1312].Values.Count");

            Assert.IsTrue(dfAllFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(dfAllFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kDF in dfAllFacts)
            {
                // ---------------------------------------------------------------------------------
                // -- 1312
                // ---------------------------------------------------------------------------------
                if (kDF.Key == "1312")
                {
                    // The first 1312 value is expected to be the non-ACD ringing leg, and the
                    // second the transfer leg.
                    DeviceFacts dFInst = kDF.Value.Values.ElementAt(0);

                    d = dFInst.ToDictionary();

                    Assert.IsTrue(d.Count == 67
                        , string.Format("[{0}] Device Fact property count has changed [{1}]", strFactType, d.Count));
                    Assert.IsTrue(dFInst.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFInst.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Only this first 1312 leg is expected to have an empty queue key; the
                    // transfer leg and the 2303 leg both carry one.
                    Assert.IsTrue(dFInst.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dFAct = new ExpandoObject();

                    dFAct.DeviceInteractionKey = dFInst.DeviceInteractionKey;
                    dFAct.InteractionKey = dFInst.InteractionKey;
                    dFAct.QueueInteractionKey = dFInst.QueueInteractionKey;
                    dFAct.OtherPartyDN = "6135555054";
                    dFAct.GlobalCallID = "3B45F580D65B00ED8C66";
                    dFAct.NodeID = "1";
                    dFAct.DeviceID = "1312";
                    dFAct.NonACDRingingTime = 2;
                    dFAct.NonACDCount = 1;
                    // Ringing 2 plus talk 4 equals the 6 seconds from TimeKey 135921 to the
                    // hang-up at 135927.
                    dFAct.NonACDDuration = 4;
                    dFAct.HangupTimeStamp = "20200304 135927";
                    dFAct.CompleteTimeStamp = "20200304 135927";
                    dFAct.DateKey = 20200304;
                    dFAct.TimeKey = 135921;

                    AssertMock(d, dFAct, string.Format("{0} DeviceFact Legs", strFactType));
                    AssertFacts(d, dFAct, string.Format("{0} DeviceFact Legs", strFactType));

                    d.Clear(); d = null;


                    // The second 1312 value is the transfer leg, whose other party is the queue
                    // rather than the caller.
                    dFInst = kDF.Value.Values.ElementAt(1);

                    d = dFInst.ToDictionary();

                    Assert.IsTrue(d.Count == 67
                        , string.Format("[{0}] Device Fact property count has changed [{1}]", strFactType, d.Count));
                    Assert.IsTrue(dFInst.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFInst.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFInst.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dFAct = new ExpandoObject();

                    dFAct.DeviceInteractionKey = dFInst.DeviceInteractionKey;
                    dFAct.InteractionKey = dFInst.InteractionKey;
                    dFAct.QueueInteractionKey = dFInst.QueueInteractionKey;
                    dFAct.OtherPartyDN = "3302";
                    dFAct.GlobalCallID = "3B45F580D65B00ED8CBB";
                    dFAct.NodeID = "1";
                    dFAct.DeviceID = "1312";
                    dFAct.TransferOutCount = 1;
                    dFAct.TransferOutToQueue = "3302";
                    dFAct.TransferOutResultIsTransferred = 1;
                    dFAct.HangupTimeStamp = "20200304 135927";
                    dFAct.CompleteTimeStamp = "20200304 135927";
                    dFAct.DateKey = 20200304;
                    // TimeKey 135927 equals this leg's hang-up second and the queue's offer
                    // second, so the transfer leaves no time on the leg.
                    dFAct.TimeKey = 135927;

                    AssertMock(d, dFAct, string.Format("{0} DeviceFact Legs", strFactType));
                    AssertFacts(d, dFAct, string.Format("{0} DeviceFact Legs", strFactType));

                    d.Clear(); d = null;
                }

                // ---------------------------------------------------------------------------------
                // -- 2303
                // ---------------------------------------------------------------------------------
                if (kDF.Key == "2303")
                {
                    // Device 2303 has a single leg, so index 0 is the only value.
                    DeviceFacts dFInst = kDF.Value.Values.ElementAt(0);

                    d = dFInst.ToDictionary();

                    Assert.IsTrue(d.Count == 67
                        , string.Format("[{0}] Device Fact property count has changed [{1}]", strFactType, d.Count));
                    Assert.IsTrue(dFInst.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFInst.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFInst.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dFAct = new ExpandoObject();

                    dFAct.DeviceInteractionKey = dFInst.DeviceInteractionKey;
                    dFAct.InteractionKey = dFInst.InteractionKey;
                    dFAct.QueueInteractionKey = dFInst.QueueInteractionKey;
                    dFAct.OtherPartyDN = "6135555054";
                    dFAct.GlobalCallID = "3B45F580D65B00ED8CC3";
                    dFAct.NodeID = "2";
                    dFAct.DeviceID = "2303";
                    dFAct.ACDRingingTime = 7;
                    dFAct.ACDCount = 1;
                    // ACD ringing runs from 135927 to 135934 (7 seconds), and ACD duration from
                    // 135934 to 140032 (58 seconds), ending at the hang-up.
                    dFAct.ACDDuration = 58;
                    dFAct.WorkTimerCount = 1;
                    dFAct.WorkTimerDuration = 21;
                    dFAct.HangupTimeStamp = "20200304 140032";
                    dFAct.CompleteTimeStamp = "20200304 140032";
                    dFAct.DateKey = 20200304;
                    dFAct.TimeKey = 135927;

                    AssertMock(d, dFAct, string.Format("{0} DeviceFact Legs", strFactType));
                    AssertFacts(d, dFAct, string.Format("{0} DeviceFact Legs", strFactType));

                    d.Clear(); d = null;
                }
            }

            // ===================================================================================
            //
            // Classifier Fact
            //
            // ===================================================================================
            List<ClassificationFacts> clsFacts = mcsStats.ClassificationFacts;

            // One classification is expected, matching the single account code entered during the
            // call.
            Assert.AreEqual(clsFacts.Count, 1
                , string.Format("{0} AllClassificationFacts.Count Expected 1 was {1} ", strFactType, clsFacts.Count));

            ClassificationFacts clsFInst = clsFacts.ElementAt(0);

            Assert.IsTrue(clsFInst.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            // ClassificationID is a generated GUID, so it is checked for non-empty and then copied
            // rather than fixed.
            Assert.IsTrue(clsFInst.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            d = clsFInst.ToDictionary();

            Assert.IsTrue(d.Count == 11
                , string.Format("[{0}] ClassificationFacts property count has changed [{1}]", strFactType, d.Count));

            dFAct = new ExpandoObject();

            dFAct.InteractionKey = clsFInst.InteractionKey;
            dFAct.ClassificationID = clsFInst.ClassificationID;
            dFAct.AccountCode = "13";
            dFAct.DeviceID = "2303";
            dFAct.DeviceNodeID = "2";
            dFAct.QueueID = "3302";
            dFAct.QueueNodeID = "1";
            // The code entered at 135951 falls 17 seconds into the 2303 ACD talk time, which began
            // at 135934; the device and queue fields credit it to that agent and queue.
            dFAct.CodeEnteredTimeStamp = "20200304 135951";
            dFAct.DateKey = 20200304;
            dFAct.TimeKey = 135951;
            dFAct.GlobalCallID = "3B45F580D65B00ED8CC3";

            AssertMock(d, dFAct, string.Format("{0} ClassificationFact", strFactType));
            AssertFacts(d, dFAct, string.Format("{0} ClassificationFact", strFactType));

            mCallBible.Facts.Add("ClassificationFacts", dFAct);

            d.Clear(); d = null;

            // ===================================================================================
            //
            // Merged Devices
            //
            // ===================================================================================
            List<DeviceFacts> mergedFacts = mcsStats.MergedDeviceFacts;

            // The merged list holds one entry per device, so the three legs above collapse to two
            // entries.
            Assert.AreEqual(mergedFacts.Count, 2, "MergedDevicesFacts.Count");

            // Both devices are looked up by DeviceID before the loop, so a missing device fails
            // here rather than silently skipping a branch.
            Assert.IsNotNull(mergedFacts.Find(item => item.DeviceID == "1312"));
            Assert.IsNotNull(mergedFacts.Find(item => item.DeviceID == "2303"));

            foreach (DeviceFacts dFInst in mergedFacts)
            {
                if (dFInst.DeviceID == "1312")
                {
                    d = dFInst.ToDictionary();

                    Assert.IsTrue(d.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", strFactType, d.Count));
                    Assert.IsTrue(dFInst.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFInst.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFInst.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dFAct = new ExpandoObject();

                    dFAct.DeviceInteractionKey = dFInst.DeviceInteractionKey;
                    dFAct.InteractionKey = dFInst.InteractionKey;
                    dFAct.QueueInteractionKey = dFInst.QueueInteractionKey;
                    // The merged 1312 expectation combines both legs: the non-ACD values of the
                    // first, the transfer-out values of the second, the first leg's TimeKey
                    // 135921, and a non-empty queue key.
                    dFAct.NodeID = "1";
                    dFAct.DeviceID = "1312";
                    dFAct.NonACDRingingTime = 2;
                    dFAct.NonACDCount = 1;
                    dFAct.NonACDDuration = 4;
                    dFAct.TransferOutCount = 1;
                    dFAct.TransferOutToQueue = "3302";
                    dFAct.TransferOutResultIsTransferred = 1;
                    dFAct.HangupTimeStamp = "20200304 135927";
                    dFAct.CompleteTimeStamp = "20200304 135927";
                    dFAct.DateKey = 20200304;
                    dFAct.TimeKey = 135921;

                    AssertMock(d, dFAct, string.Format("{0} Merged DeviceFact", strFactType));
                    AssertFacts(d, dFAct, string.Format("{0} Merged DeviceFact", strFactType));

                    // The keys DeviceFacts1 and DeviceFacts2 follow the branch order in this loop,
                    // 1312 first and 2303 second.
                    mCallBible.Facts.Add("DeviceFacts1", dFAct);

                    d.Clear(); d = null;
                }

                if (dFInst.DeviceID == "2303")
                {
                    d = dFInst.ToDictionary();

                    Assert.IsTrue(d.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", strFactType, d.Count));
                    Assert.IsTrue(dFInst.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFInst.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFInst.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dFAct = new ExpandoObject();

                    dFAct.DeviceInteractionKey = dFInst.DeviceInteractionKey;
                    dFAct.InteractionKey = dFInst.InteractionKey;
                    dFAct.QueueInteractionKey = dFInst.QueueInteractionKey;
                    // Merged 2303 expects the same timing values as its single leg, because there
                    // is nothing to combine.
                    dFAct.NodeID = "2";
                    dFAct.DeviceID = "2303";
                    dFAct.ACDRingingTime = 7;
                    dFAct.ACDCount = 1;
                    dFAct.ACDDuration = 58;
                    dFAct.WorkTimerCount = 1;
                    dFAct.WorkTimerDuration = 21;
                    dFAct.HangupTimeStamp = "20200304 140032";
                    dFAct.CompleteTimeStamp = "20200304 140032";
                    dFAct.DateKey = 20200304;
                    dFAct.TimeKey = 135927;

                    AssertMock(d, dFAct, string.Format("{0} Merged DeviceFact", strFactType));
                    AssertFacts(d, dFAct, string.Format("{0} Merged DeviceFact", strFactType));

                    mCallBible.Facts.Add("DeviceFacts2", dFAct);

                    d.Clear(); d = null;
                }
            }
        }
    }
}
