/*
 * Checks the facts the statistics code produces for one call: it reaches port 1312, is
 * blind-transferred to queue 3302, is answered at 2303, and has two account codes entered. The
 * test first registers the devices and queue and calls statsMgr.Load(). It then fetches the
 * generated statistics by test name and checks each fact family in turn: interaction, customer,
 * queue, per-leg device, classification and merged device facts. For each fact it builds an
 * expected ExpandoObject and passes it, with the fact's dictionary, to AssertMock and AssertFacts.
 * Some expected objects are stored in mCallBible.Facts under distinct keys, and assertDict and
 * ccEvent are reused for every fact.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using Global = jaltaRen.BAL.DataAnalysis.Devices.Global;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        /// <summary>
        /// One scenario test. Its method name is also the key handed to GetStats, so renaming the
        /// method changes which statistics are fetched.
        /// </summary>
        [Test]
        public void IVRQ1_A1_ClassCode2()
        {
            dynamic ccEvent;
            // Setup runs before statsMgr.Load(). The "2" passed alongside 2303 here and on the
            // next line matches the NodeID "2" expected for device 2303, while the port and queue
            // registered against mMediaservers["1"] correspond to NodeID "1".
            yf.AddExtn(Global.YoursiteDS, "2", "2303");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1312");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "3302");
            // Load is called only after all four configuration calls, so it runs with the devices
            // and queue above already registered.
            statsMgr.Load();
            Dictionary<string, string> assertDict;
            // Taken by reflection so the lookup key and the assertion messages always follow the
            // current method name.
            var testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var mitaiStats = GetStats(testName);
            Assert.IsNotNull(mitaiStats, "Stats is NULL");
            Assert.IsNotNull(mitaiStats.DeviceMgr, "DeviceMgr is NULL");

            // Prefix used in every assertion message, so a failure names both the scenario and the
            // fact family.
            var assertingString = string.Format("CallScenarioCrediting.{0}", testName);

            //Interactions Facts
            var iFact = mitaiStats.InteractionFacts;
            // ToDictionary is called here with true but without an argument on every later fact.
            // The expected count of 6 applies to this form of the call.
            assertDict = iFact.ToDictionary(true);
            // Property-count guards like this one fail as soon as a fact type gains or loses a
            // property, even if the checked values still match.
            Assert.IsTrue(assertDict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", assertingString, assertDict.Count));

            ccEvent = new ExpandoObject();
            // Key values are copied from the produced fact rather than hard-coded, because the
            // test cannot know the generated identifiers in advance. Only their non-emptiness is
            // asserted separately.
            ccEvent.InteractionID = iFact.InteractionID;
            ccEvent.ANI = "6135555054";
            ccEvent.DNIS = "1330";
            // StartTime and EndTime match the customer fact's OfferedTimeStamp and
            // CompletedTimeStamp below, so the interaction spans the whole call.
            ccEvent.StartTime = "20200304 135921";
            ccEvent.EndTime = "20200304 140032";
            ccEvent.CallerID = "K.External";

            // Both checks receive the same dictionary and the same expected object, each with its
            // own message suffix naming the fact family.
            AssertMock(assertDict, ccEvent, string.Format("{0} InteractionFact", assertingString));
            AssertFacts(assertDict, ccEvent, string.Format("{0} InteractionFact", assertingString));

            //Must be done to avoid Bible SUM refresh
            mCallBible.Facts.Add("InteractionFacts", ccEvent);

            // Cleanup
            iFact = null;
            // Clearing and nulling reset assertDict before it is reassigned from the next fact's
            // ToDictionary. The expected object already stored in mCallBible.Facts is a separate
            // ExpandoObject and is not touched.
            assertDict.Clear();
            assertDict = null;

            //Customer Facts
            var cFact = mitaiStats.CustomerFacts;
            assertDict = cFact.ToDictionary();
            // The generated key must exist before it is copied into the expected object. Otherwise
            // the comparison would pass against an empty key.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(assertDict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", assertingString, assertDict.Count));

            ccEvent = new ExpandoObject();
            ccEvent.InteractionKey = cFact.InteractionKey;
            ccEvent.CallerNumber = "6135555054";
            ccEvent.OtherPartyDN = "2303";
            ccEvent.IsInternal = false;
            ccEvent.GlobalCallID = "3B45F580D65B00ED8CC3";
            // Offered 135921 and answered 135934 give 13 seconds in total. The queue's
            // TimeToAnswer of 7 is counted from the later 135927 offer to the agent group, after
            // the six seconds spent at port 1312.
            ccEvent.OfferedTimeStamp = "20200304 135921";
            ccEvent.AnsweredTimeStamp = "20200304 135934";
            ccEvent.CompletedTimeStamp = "20200304 140032";
            // DateKey and TimeKey repeat the two halves of OfferedTimeStamp as integers. Later
            // facts follow the same pattern with their own starting timestamp.
            ccEvent.DateKey = 20200304;
            ccEvent.TimeKey = 135921;

            AssertMock(assertDict, ccEvent, string.Format("{0} CustomerFact", assertingString));
            AssertFacts(assertDict, ccEvent, string.Format("{0} CustomerFact", assertingString));

            //Must be done to avoid Bible SUM refresh
            mCallBible.Facts.Add("CustomerFacts", ccEvent);

            // Cleanup
            cFact = null;
            assertDict.Clear();
            assertDict = null;

            // Queue Facts
            var qFacts = mitaiStats.QueueFacts;
            // Exactly one queue, and exactly one fact for it, are required. So the nested loop
            // below runs its body once, and the "QueueFacts" key is added to mCallBible.Facts only
            // once.
            Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
            Assert.AreEqual(qFacts["3302"].Values.Count, 1, "AllQueueFacts[3302].Values.Count");
            // The outer loop only dispatches on the queue key. Any other key would be skipped
            // without checks, but the count assertion above already rules that out.
            foreach (var queueDict in qFacts)
            {
                if (queueDict.Key == "3302")
                {
                    foreach (var queueIdFact in queueDict.Value)
                    {
                        var queueFact = queueIdFact.Value;
                        assertDict = queueFact.ToDictionary();
                        Assert.IsTrue(assertDict.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", assertingString, assertDict.Count));
                        Assert.IsTrue(queueFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(queueFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        ccEvent = new ExpandoObject();
                        ccEvent.QueueInteractionKey = queueFact.QueueInteractionKey;
                        ccEvent.InteractionKey = queueFact.InteractionKey;
                        ccEvent.NodeID = "1";
                        ccEvent.QueueID = "3302";
                        // TimeToAnswer 7 equals the gap from OfferedToAgentGroup1TimeStamp 135927
                        // to the customer answer at 135934. ACDRingingTime on device 2303 has the
                        // same value.
                        ccEvent.TimeToAnswer = 7;
                        ccEvent.AnswerCount = 1;
                        ccEvent.AnsweringAgentGroup = "303";
                        ccEvent.AgentGroup1 = "303";
                        ccEvent.TransferInCount = 1;
                        // The transfer into the queue is credited to port 1312, mirroring
                        // TransferOutToQueue "3302" on the port's second leg.
                        ccEvent.TransferInFromDevice = "1312";
                        ccEvent.TransferInIsBlindTransfer = 1;
                        ccEvent.OfferedToAgentGroup1TimeStamp = "20200304 135927";
                        ccEvent.DateKey = 20200304;
                        ccEvent.TimeKey = 135927;

                        AssertMock(assertDict, ccEvent, string.Format("{0} QueueFact", assertingString));
                        AssertFacts(assertDict, ccEvent, string.Format("{0} QueueFact", assertingString));

                        //Must be done to avoid Bible SUM refresh
                        mCallBible.Facts.Add("QueueFacts", ccEvent);
                        
                        // Cleanup
                        assertDict.Clear();
                        assertDict = null;

                    }
                }
            }

            // Device Facts
            var dFacts = mitaiStats.DeviceFacts;
            // Two devices are expected: port 1312 with two legs, and 2303 with one.
            Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("1312"), "AllDevicesFacts.ContainsKey(1312)");
            Assert.AreEqual(dFacts["1312"].Values.Count, 2, "AllDevicesFacts[1312].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(dFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

            // Queue Leg
            foreach (var deviceDict in dFacts)
            {
                // The loop serves only to dispatch by key. Each branch indexes dFacts directly, so
                // each branch runs once per matching key.
                if (deviceDict.Key == "1312")
                {
                    // Leg 1
                    var dFact = dFacts["1312"].Values.ElementAt(0);
                    // Legs are picked by position, so the test relies on the collection listing
                    // the leg without a queue key first. If that order changes, leg 1 and leg 2
                    // expectations swap and both fail.
                    assertDict = dFact.ToDictionary();
                    Assert.IsTrue(assertDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertingString, assertDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg exists before the call reaches the queue, so its
                    // QueueInteractionKey must be empty, unlike every other device fact here.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    ccEvent = new ExpandoObject();
                    ccEvent.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    ccEvent.InteractionKey = dFact.InteractionKey;
                    ccEvent.QueueInteractionKey = dFact.QueueInteractionKey;
                    ccEvent.OtherPartyDN = "6135555054";
                    ccEvent.GlobalCallID = "3B45F580D65B00ED8C66";
                    ccEvent.NodeID = "1";
                    ccEvent.DeviceID = "1312";
                    // NonACDRingingTime 2 plus NonACDDuration 4 covers the six seconds from the
                    // call's 135921 offer to this leg's 135927 hangup.
                    ccEvent.NonACDRingingTime = 2;
                    ccEvent.NonACDCount = 1;
                    ccEvent.NonACDDuration = 4;
                    ccEvent.HangupTimeStamp = "20200304 135927";
                    ccEvent.CompleteTimeStamp = "20200304 135927";
                    ccEvent.DateKey = 20200304;
                    ccEvent.TimeKey = 135921;

                    AssertMock(assertDict, ccEvent, string.Format("{0} DeviceFact Legs", assertingString));
                    AssertFacts(assertDict, ccEvent, string.Format("{0} DeviceFact Legs", assertingString));

                    // Cleanup
                    assertDict.Clear();
                    assertDict = null;

                    // Leg 2
                    dFact = dFacts["1312"].Values.ElementAt(1);
                    // The second leg is the transfer out of the port, so it carries the queue key
                    // and the transfer counters instead of ringing and duration values.
                    assertDict = dFact.ToDictionary();
                    Assert.IsTrue(assertDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertingString, assertDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    ccEvent = new ExpandoObject();
                    ccEvent.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    ccEvent.InteractionKey = dFact.InteractionKey;
                    ccEvent.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID differ from leg 1, which is why the merged
                    // fact below leaves both unset.
                    ccEvent.OtherPartyDN = "3302";
                    ccEvent.GlobalCallID = "3B45F580D65B00ED8CBB";
                    ccEvent.NodeID = "1";
                    ccEvent.DeviceID = "1312";
                    ccEvent.TransferOutCount = 1;
                    ccEvent.TransferOutToQueue = "3302";
                    ccEvent.TransferOutResultIsTransferred = 1;
                    ccEvent.HangupTimeStamp = "20200304 135927";
                    ccEvent.CompleteTimeStamp = "20200304 135927";
                    ccEvent.DateKey = 20200304;
                    ccEvent.TimeKey = 135927;

                    AssertMock(assertDict, ccEvent, string.Format("{0} DeviceFact Legs", assertingString));
                    AssertFacts(assertDict, ccEvent, string.Format("{0} DeviceFact Legs", assertingString));

                    // Cleanup
                    assertDict.Clear();
                    assertDict = null;
                }

                // Agent Leg
                if (deviceDict.Key == "2303")
                {
                    // Leg 1
                    var dFact = dFacts["2303"].Values.ElementAt(0);
                    // The agent device has one leg only, taken at position 0. It carries the queue
                    // key because it was reached through queue 3302.
                    assertDict = dFact.ToDictionary();
                    Assert.IsTrue(assertDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertingString, assertDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    ccEvent = new ExpandoObject();
                    ccEvent.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    ccEvent.InteractionKey = dFact.InteractionKey;
                    ccEvent.QueueInteractionKey = dFact.QueueInteractionKey;
                    ccEvent.OtherPartyDN = "6135555054";
                    ccEvent.GlobalCallID = "3B45F580D65B00ED8CC3";
                    ccEvent.NodeID = "2";
                    ccEvent.DeviceID = "2303";
                    ccEvent.ACDRingingTime = 7;
                    ccEvent.ACDCount = 1;
                    // ACDDuration 58 spans the answer at 135934 to the hangup at 140032.
                    // ACDRingingTime 7 spans the 135927 queue offer to that answer.
                    ccEvent.ACDDuration = 58;
                    ccEvent.WorkTimerCount = 1;
                    ccEvent.WorkTimerDuration = 21;
                    ccEvent.HangupTimeStamp = "20200304 140032";
                    ccEvent.CompleteTimeStamp = "20200304 140032";
                    ccEvent.DateKey = 20200304;
                    // TimeKey follows the 135927 offer to the agent group rather than the hangup
                    // time.
                    ccEvent.TimeKey = 135927;

                    AssertMock(assertDict, ccEvent, string.Format("{0} DeviceFact Legs", assertingString));
                    AssertFacts(assertDict, ccEvent, string.Format("{0} DeviceFact Legs", assertingString));

                    // Cleanup
                    assertDict.Clear();
                    assertDict = null;
                }
            }

            // Classification Facts
            var classificationFacts = mitaiStats.ClassificationFacts;
            // One classification fact is expected per account code entered during the call.
            Assert.AreEqual(classificationFacts.Count, 2, string.Format("{0} AllClassificationFacts.Count Expected 2 was {1} ", assertingString, classificationFacts.Count));
            
            // Also picked by position. The test expects the fact for code "13" (entered 135951)
            // before the one for "14" (entered 140003).
            var iFacts = classificationFacts.ElementAt(0);
            Assert.IsTrue(iFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(iFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            assertDict = iFacts.ToDictionary();
            Assert.IsTrue(assertDict.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", assertingString, assertDict.Count));

            ccEvent = new ExpandoObject();
            ccEvent.InteractionKey = iFacts.InteractionKey;
            ccEvent.ClassificationID = iFacts.ClassificationID;
            ccEvent.AccountCode = "13";
            ccEvent.DeviceID = "2303";
            ccEvent.DeviceNodeID = "2";
            ccEvent.QueueID = "3302";
            ccEvent.QueueNodeID = "1";
            // TimeKey repeats the time of CodeEnteredTimeStamp, not the call's start.
            ccEvent.CodeEnteredTimeStamp = "20200304 135951";
            ccEvent.DateKey = 20200304;
            ccEvent.TimeKey = 135951;
            ccEvent.GlobalCallID = "3B45F580D65B00ED8CC3";

            AssertMock(assertDict, ccEvent, string.Format("{0} ClassificationFact", assertingString));
            AssertFacts(assertDict, ccEvent, string.Format("{0} ClassificationFact", assertingString));

            //Must be done to avoid Bible SUM refresh
            mCallBible.Facts.Add("ClassificationFacts1", ccEvent);

            assertDict.Clear();
            assertDict = null;

            iFacts = classificationFacts.ElementAt(1);
            Assert.IsTrue(iFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(iFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");
            assertDict = iFacts.ToDictionary();
            Assert.IsTrue(assertDict.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", assertingString, assertDict.Count));

            ccEvent = new ExpandoObject();
            ccEvent.InteractionKey = iFacts.InteractionKey;
            ccEvent.ClassificationID = iFacts.ClassificationID;
            ccEvent.AccountCode = "14";
            ccEvent.DeviceID = "2303";
            ccEvent.DeviceNodeID = "2";
            ccEvent.QueueID = "3302";
            ccEvent.QueueNodeID = "1";
            ccEvent.CodeEnteredTimeStamp = "20200304 140003";
            ccEvent.DateKey = 20200304;
            ccEvent.TimeKey = 140003;
            ccEvent.GlobalCallID = "3B45F580D65B00ED8CC3";

            AssertMock(assertDict, ccEvent, string.Format("{0} ClassificationFact", assertingString));
            AssertFacts(assertDict, ccEvent, string.Format("{0} ClassificationFact", assertingString));

            //Must be done to avoid Bible SUM refresh
            mCallBible.Facts.Add("ClassificationFacts2", ccEvent);

            // Cleanup
            assertDict.Clear();
            assertDict = null;

            // Devices Facts
            var mergedDevicesFact = mitaiStats.MergedDeviceFacts;
            // Merged facts collapse the per-leg facts to one per device, so two entries are
            // expected even though port 1312 has two legs.
            Assert.AreEqual(mergedDevicesFact.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevicesFact.Find(item => item.DeviceID == "1312"));
            Assert.IsNotNull(mergedDevicesFact.Find(item => item.DeviceID == "2303"));
            foreach (var mDevicesFacts in mergedDevicesFact)
            {
                // Matched by DeviceID rather than by position, so the order of merged facts does
                // not matter here.
                if (mDevicesFacts.DeviceID == "1312")
                {
                    assertDict = mDevicesFacts.ToDictionary();
                    Assert.IsTrue(assertDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertingString, assertDict.Count));
                    Assert.IsTrue(mDevicesFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevicesFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevicesFacts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    ccEvent = new ExpandoObject();
                    ccEvent.DeviceInteractionKey = mDevicesFacts.DeviceInteractionKey;
                    ccEvent.InteractionKey = mDevicesFacts.InteractionKey;
                    ccEvent.QueueInteractionKey = mDevicesFacts.QueueInteractionKey;
                    ccEvent.NodeID = "1";
                    ccEvent.DeviceID = "1312";
                    // The merged port fact combines leg 1's non-ACD values with leg 2's
                    // transfer-out values. It keeps leg 1's TimeKey 135921 but carries leg 2's
                    // non-empty QueueInteractionKey.
                    ccEvent.NonACDRingingTime = 2;
                    ccEvent.NonACDCount = 1;
                    ccEvent.NonACDDuration = 4;
                    ccEvent.TransferOutCount = 1;
                    ccEvent.TransferOutToQueue = "3302";
                    ccEvent.TransferOutResultIsTransferred = 1;
                    ccEvent.HangupTimeStamp = "20200304 135927";
                    ccEvent.CompleteTimeStamp = "20200304 135927";
                    ccEvent.DateKey = 20200304;
                    ccEvent.TimeKey = 135921;
                    
                    AssertMock(assertDict, ccEvent, string.Format("{0} Merged DeviceFact", assertingString));
                    AssertFacts(assertDict, ccEvent, string.Format("{0} Merged DeviceFact", assertingString));

                    //Must be done to avoid Bible SUM refresh
                    mCallBible.Facts.Add("DeviceFacts1", ccEvent);

                    // Cleanup
                    assertDict.Clear();
                    assertDict = null;
                }

                // With only one leg, the merged agent fact expects the same values as that leg,
                // apart from OtherPartyDN and GlobalCallID, which are left out.
                if (mDevicesFacts.DeviceID == "2303")
                {
                    assertDict = mDevicesFacts.ToDictionary();
                    Assert.IsTrue(assertDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertingString, assertDict.Count));
                    Assert.IsTrue(mDevicesFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevicesFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevicesFacts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    ccEvent = new ExpandoObject();
                    ccEvent.DeviceInteractionKey = mDevicesFacts.DeviceInteractionKey;
                    ccEvent.InteractionKey = mDevicesFacts.InteractionKey;
                    ccEvent.QueueInteractionKey = mDevicesFacts.QueueInteractionKey;
                    ccEvent.NodeID = "2";
                    ccEvent.DeviceID = "2303";
                    ccEvent.ACDRingingTime = 7;
                    ccEvent.ACDCount = 1;
                    ccEvent.ACDDuration = 58;
                    ccEvent.WorkTimerCount = 1;
                    ccEvent.WorkTimerDuration = 21;
                    ccEvent.HangupTimeStamp = "20200304 140032";
                    ccEvent.CompleteTimeStamp = "20200304 140032";
                    ccEvent.DateKey = 20200304;
                    ccEvent.TimeKey = 135927;

                    AssertMock(assertDict, ccEvent, string.Format("{0} Merged DeviceFact", assertingString));
                    AssertFacts(assertDict, ccEvent, string.Format("{0} Merged DeviceFact", assertingString));

                    //Must be done to avoid Bible SUM refresh
                    mCallBible.Facts.Add("DeviceFacts2", ccEvent);
                    
                    // Cleanup
                    assertDict.Clear();
                    assertDict = null;
                }
            }
            
        }
    }
}
