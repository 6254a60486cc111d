/*
 * Sets up a voice call scenario and checks every fact the stats produce for it. Extension 2303 is
 * added as an agent, messaging port 1312 and queue 3302 are added against media server "1", and
 * the test then calls statsMgr.Load and fetches this test's MitaiCallStats by method name. The
 * expected call reaches 1312, is blind-transferred into queue 3302, is answered by 2303, and
 * account code 13 is entered twice. Interaction, customer, queue, per-leg device, classification
 * and merged device facts are checked in that order. Each check turns a fact into a string
 * dictionary, asserts its entry count and Guid keys, and passes an ExpandoObject of expected
 * values to AssertMock and AssertFacts.
 */
using NUnit.Framework;

using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using Devices = jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {

        #region Voice Call Scenarios

            #region Scenario I

            /// <summary>
            /// One NUnit test covers the whole scenario. Each fact family is checked in sequence,
            /// so the first failed assertion stops the test and the later families are not reached.
            /// </summary>
            [Test()]
            public void IVRQ1A1_Same2_ClassCode_DuringWT()
            {
                // d gets a fresh ExpandoObject before each fact is checked, so each expected
                // object carries only the members set for that fact and nothing left over from the
                // previous one.
                dynamic d = new ExpandoObject();

                // MiData
                yf.AddExtn(Devices.Global.YoursiteDS, "2", "2303", jaltaRen.BAL.ExtensionTypes.DigitalStation);
                // Extension 2303 is added on node "2" both as an extension and as an agent. That
                // "2" returns as NodeID and DeviceNodeID in the 2303 device and classification
                // expectations.
                yf.AddAgent(Devices.Global.YoursiteDS, 2303, true, true, "2");

                // Port 1312 and queue 3302 are both added against mMediaservers["1"], which
                // matches the NodeID "1" expected on the 1312 legs and the QueueNodeID "1" on the
                // classification facts.
                yf.AddMessagingPort(Devices.Global.YoursiteDS, mMediaservers["1"].PKey, "1312");
                yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "P170", "3302");

                // Load is called after all four setup calls. The numbers 2303, 1312 and 3302 given
                // there are the keys and IDs the assertions below look up.
                statsMgr.Load();

                // The test's own method name is passed to GetStats and also forms the preamble, so
                // renaming the method changes both.
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                MitaiCallStats stats = GetStats(currentMethodName, null);
                // Both null checks come before any member access, so a missing result fails with a
                // clear message instead of a NullReferenceException further down.
                Assert.IsNotNull(stats, "Stats is NULL");
                Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

                string preamble = String.Format("CallScenarioCrediting.{0}", currentMethodName);
                InteractionFacts interactionFacts = stats.InteractionFacts;
                // This is the only ToDictionary call that passes true; every other fact uses the
                // parameterless overload. The count of 6 guards the fact's shape, and the message
                // prints the new count when it changes.
                Dictionary<String, String> interactionFactMembers = interactionFacts.ToDictionary(true);
                Assert.IsTrue(interactionFactMembers.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", preamble, interactionFactMembers.Count));

                d = new ExpandoObject();
                // InteractionID is copied from the real fact, so its value is not fixed. StartTime
                // 151259 and EndTime 151415 match the customer's offered and completed timestamps
                // below.
                d.InteractionID = interactionFacts.InteractionID;
                d.ANI = "6135555054";
                d.DNIS = "1330";
                d.StartTime = "20200304 151259";
                d.EndTime = "20200304 151415";
                d.CallerID = "K.External";
                // AssertMock and AssertFacts receive the same dictionary, expected object and
                // label, and each expected object goes through both.
                AssertMock(interactionFactMembers, d, String.Format("{0} InteractionFact", preamble));
                AssertFacts(interactionFactMembers, d, String.Format("{0} InteractionFact", preamble));

                // The expected object, not the real fact, is stored under its own key. The locals
                // are then cleared and nulled before the next fact family is checked.
                mCallBible.Facts.Add("InteractionFacts", d);
                interactionFacts = null;
                interactionFactMembers.Clear();
                interactionFactMembers = null;

                CustomerFacts custFacts = stats.CustomerFacts;
                Dictionary<String, String> custFactMembers = custFacts.ToDictionary();

                // Keys are checked against Guid.Empty here because the expected object copies them
                // from the fact itself. Comparing the fact with that copy alone would not catch an
                // empty key.
                Assert.IsTrue(custFacts.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(custFactMembers.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", preamble, custFactMembers.Count));

                d = new ExpandoObject();
                d.InteractionKey = custFacts.InteractionKey;
                d.CallerNumber = "6135555054";
                d.OtherPartyDN = "2303";
                d.IsInternal = false;
                d.GlobalCallID = "3B45F580D65B00EEE5DC";
                // Offered 151259, answered 151310 and completed 151415 give 11 seconds before
                // answer and 65 seconds after it. The 65 matches ACDDuration on the 2303 device
                // fact.
                d.OfferedTimeStamp = "20200304 151259";
                d.AnsweredTimeStamp = "20200304 151310";
                d.CompletedTimeStamp = "20200304 151415";
                // DateKey and TimeKey are the date and time halves of OfferedTimeStamp, 20200304
                // and 151259, held as integers.
                d.DateKey = 20200304;
                d.TimeKey = 151259;
                AssertMock(custFactMembers, d, String.Format("{0} CustomerFact", preamble));
                AssertFacts(custFactMembers, d, String.Format("{0} CustomerFact", preamble));

                mCallBible.Facts.Add("CustomerFacts", d);
                custFacts = null;
                custFactMembers.Clear();
                custFactMembers = null;

                // Queue Facts Validation
                Dictionary<String, Dictionary<String, QueueFacts>> qFacts = stats.QueueFacts;

                // number of queues that was recorded, assumption is that 1 queue got recorded / answered. If we have more queues, then this could be an issue with the number of ACD_Flow messages.
                Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");

                // key is the queue id
                Assert.IsTrue(qFacts.ContainsKey("3302"), "AllQueueFacts.ContainsKey(3302)");
                // With exactly one QueueFacts value under 3302, the inner loop below runs once, so
                // "QueueFacts" is added to mCallBible.Facts only once.
                Assert.AreEqual(qFacts["3302"].Values.Count, 1, "AllQueueFacts[3302].Values.Count");

                // Only the 3302 entry is examined. The count check above already allows just one
                // queue.
                foreach (KeyValuePair<String, Dictionary<String, QueueFacts>> item in qFacts)
                {
                    // Not any of the other queues
                    if ((String)item.Key == "3302")
                    {
                        foreach (KeyValuePair<String, QueueFacts> detail in item.Value)
                        {
                            QueueFacts queueFacts = detail.Value;
                            Dictionary<String, String> queueFactMembers = queueFacts.ToDictionary();

                            // A queue fact is expected to expose 36 entries; only the members set
                            // on d below carry fixed values.
                            Assert.IsTrue(queueFactMembers.Count == 36, String.Format("{0} QueueFacts Property Count has changed [{1}]", preamble, queueFactMembers.Count));
                            Assert.IsTrue(queueFacts.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(queueFacts.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                            d = new ExpandoObject();
                            d.QueueInteractionKey = queueFacts.QueueInteractionKey;
                            d.InteractionKey = queueFacts.InteractionKey;
                            d.NodeID = "1";
                            d.QueueID = "3302";
                            // TimeToAnswer 6 is the gap from OfferedToAgentGroup1TimeStamp 151304
                            // to the customer's AnsweredTimeStamp 151310.
                            d.TimeToAnswer = 6;
                            d.AnswerCount = 1;
                            d.AnsweringAgentGroup = "303";
                            d.AgentGroup1 = "303";
                            // The transfer-in from device 1312 mirrors TransferOutToQueue 3302 on
                            // the second 1312 device leg.
                            d.TransferInCount = 1;
                            d.TransferInFromDevice = "1312";
                            d.TransferInIsBlindTransfer = 1;
                            d.OfferedToAgentGroup1TimeStamp = "20200304 151304";
                            // This TimeKey, 151304, follows OfferedToAgentGroup1TimeStamp rather
                            // than the interaction start at 151259.
                            d.DateKey = 20200304;
                            d.TimeKey = 151304;

                            AssertMock(queueFactMembers, d, String.Format("{0} QueueFact", preamble));
                            AssertFacts(queueFactMembers, d, String.Format("{0} QueueFact", preamble));

                            mCallBible.Facts.Add("QueueFacts", d);
                            queueFactMembers.Clear();
                            queueFactMembers = null;
                        }
                    }
                }

                Dictionary<String, Dictionary<String, DeviceFacts>> dFacts = stats.DeviceFacts;
                // Two devices are expected: 1312 with two legs and 2303 with one.
                Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");

                Assert.IsTrue(dFacts.ContainsKey("1312"), "AllDevicesFacts.ContainsKey(1312)");
                Assert.AreEqual(dFacts["1312"].Values.Count, 2, "AllDevicesFacts[1312].Values.Count");

                Assert.IsTrue(dFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
                Assert.AreEqual(dFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

                foreach (KeyValuePair<String, Dictionary<String, DeviceFacts>> item in dFacts)
                {
                    // Legs are taken by position from the inner dictionary's Values, so
                    // ElementAt(0) and ElementAt(1) depend on the order in which that dictionary
                    // enumerates them.
                    if ((String)item.Key == "1312")
                    {
                        #region ----- assert the 0'th device fact -----

                        DeviceFacts deviceFacts = item.Value.Values.ElementAt(0);
                        Dictionary<String, String> deviceFactMembers = deviceFacts.ToDictionary();
                        // Every device fact, whether a single leg or merged, is expected to expose
                        // 67 entries.
                        Assert.IsTrue(deviceFactMembers.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", preamble, deviceFactMembers.Count));
                        Assert.IsTrue(deviceFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // The first 1312 leg is the only device fact here expected to have an
                        // empty QueueInteractionKey. The second 1312 leg, the 2303 leg and both
                        // merged facts must have one.
                        Assert.IsTrue(deviceFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        d = new ExpandoObject();
                        d.DeviceInteractionKey = deviceFacts.DeviceInteractionKey;
                        d.InteractionKey = deviceFacts.InteractionKey;
                        d.QueueInteractionKey = deviceFacts.QueueInteractionKey;
                        d.OtherPartyDN = "6135555054";
                        #region --- GlobalCallID ---
                        // Each 1312 leg has its own GlobalCallID. Only the 2303 leg shares the
                        // value on the customer and classification facts.
                        d.GlobalCallID =  "3B45F580D65B00EEE57D";
                        #endregion --- GlobalCallID ---
                        d.NodeID = "1";
                        d.DeviceID = "1312";
                        // The start at 151259, plus NonACDRingingTime 1, plus NonACDDuration 3,
                        // reaches the HangupTimeStamp 151303.
                        d.NonACDRingingTime = 1;
                        d.NonACDCount = 1;
                        d.NonACDDuration = 3;
                        d.HangupTimeStamp = "20200304 151303";
                        d.CompleteTimeStamp = "20200304 151303";
                        d.DateKey = 20200304;
                        d.TimeKey = 151259;
                        AssertMock(deviceFactMembers, d, String.Format("{0} DeviceFact Legs", preamble));
                        AssertFacts(deviceFactMembers, d, String.Format("{0} DeviceFact Legs", preamble));

                        deviceFactMembers.Clear();
                        deviceFactMembers = null;

                        #endregion  ----- assert the 0'th device fact -----

                        #region ----- assert the 1'st device fact -----

                        // The same locals are reused for the second leg. The Guid checks differ
                        // from the first leg only in requiring a non-empty QueueInteractionKey.
                        deviceFacts = item.Value.Values.ElementAt(1);
                        deviceFactMembers = deviceFacts.ToDictionary();
                        Assert.IsTrue(deviceFactMembers.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", preamble, deviceFactMembers.Count));
                        Assert.IsTrue(deviceFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFacts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                        d = new ExpandoObject();
                        d.DeviceInteractionKey = deviceFacts.DeviceInteractionKey;
                        d.InteractionKey = deviceFacts.InteractionKey;
                        d.QueueInteractionKey = deviceFacts.QueueInteractionKey;
                        // On this leg OtherPartyDN is the queue number 3302, while on the first
                        // leg it is the caller's number.
                        d.OtherPartyDN = "3302";
						#region --- GlobalCallID ---
						d.GlobalCallID=  "3B45F580D65B00EEE5D2";
						#endregion --- GlobalCallID ---
                        d.NodeID = "1";
                        d.DeviceID = "1312";
                        // These transfer-out fields match TransferInCount 1 and
                        // TransferInFromDevice "1312" on the 3302 queue fact.
                        d.TransferOutCount = 1;
                        d.TransferOutToQueue= "3302";
                        d.TransferOutResultIsTransferred = 1;
                        d.HangupTimeStamp = "20200304 151303";
                        d.CompleteTimeStamp = "20200304 151303";
                        d.DateKey = 20200304;
                        d.TimeKey = 151304;
                        AssertMock(deviceFactMembers, d, String.Format("{0} DeviceFact Legs", preamble));
                        AssertFacts(deviceFactMembers, d, String.Format("{0} DeviceFact Legs", preamble));

                        deviceFactMembers.Clear();
                        deviceFactMembers = null;

                        #endregion ----- assert the 1'st device fact -----
                    }

                    // Device 2303 has a single leg, so only ElementAt(0) is read.
                    if ((String)item.Key == "2303")
                    {
                        #region ----- assert the 0'th device fact -----

                        DeviceFacts deviceFacts = item.Value.Values.ElementAt(0);
                        Dictionary<String, String> deviceFactMembers = deviceFacts.ToDictionary();
                        Assert.IsTrue(deviceFactMembers.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", preamble, deviceFactMembers.Count));
                        Assert.IsTrue(deviceFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFacts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                        d = new ExpandoObject();
                        d.DeviceInteractionKey = deviceFacts.DeviceInteractionKey;
                        d.InteractionKey = deviceFacts.InteractionKey;
                        d.QueueInteractionKey = deviceFacts.QueueInteractionKey;
                        d.OtherPartyDN = "6135555054";
						#region --- GlobalCallID ---
						d.GlobalCallID =  "3B45F580D65B00EEE5DC";
						#endregion --- GlobalCallID ---
                        // NodeID "2" comes from the node given when 2303 was added at the top of
                        // the test.
                        d.NodeID = "2";
                        d.DeviceID = "2303";
                        // ACDRingingTime 7 runs from TimeKey 151303 to the customer's
                        // AnsweredTimeStamp 151310. ACDDuration 65 runs from 151310 to the hangup
                        // at 151415.
                        d.ACDRingingTime = 7;
                        d.ACDCount = 1;
                        d.ACDDuration = 65;
                        // A work timer of 19 seconds from the 151415 hangup runs to 151434. Both
                        // classification timestamps, 151419 and 151428, fall inside that span.
                        d.WorkTimerCount = 1;
                        d.WorkTimerDuration = 19;
                        d.HangupTimeStamp = "20200304 151415";
                        d.CompleteTimeStamp = "20200304 151415";
                        d.DateKey = 20200304;
                        d.TimeKey = 151303;
                        AssertMock(deviceFactMembers, d, String.Format("{0} DeviceFact Legs", preamble));
                        AssertFacts(deviceFactMembers, d, String.Format("{0} DeviceFact Legs", preamble));

                        deviceFactMembers.Clear();
                        deviceFactMembers = null;

                        #endregion  ----- assert the 0'th device fact -----
                    }
                }

                List<ClassificationFacts> clsFacts = stats.ClassificationFacts;
                // Two classification facts are expected, and they differ only in ClassificationID
                // and in when the code was entered.
                Assert.AreEqual(clsFacts.Count, 2, String.Format("{0} AllClassificationFacts.Count Expected 2 was {1} ", preamble, clsFacts.Count));

                // The list is read by position; the first entry is expected to be the earlier code
                // entry, at 151419.
                ClassificationFacts cFacts = clsFacts.ElementAt(0);
                Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
                Assert.IsTrue(cFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

                Dictionary<String, String> clsFactsMembers = cFacts.ToDictionary();
                Assert.IsTrue(clsFactsMembers.Count == 11, String.Format("[{0}] ClassificationFacts property count has changed [{1}]", preamble, clsFactsMembers.Count));

                d = new ExpandoObject();
                d.InteractionKey = cFacts.InteractionKey;
                d.ClassificationID = cFacts.ClassificationID;
                // Account code 13 is tied to device 2303 on node 2, to queue 3302 on node 1, and
                // to the GlobalCallID shared with the customer fact.
                d.AccountCode = "13";
                d.DeviceID = "2303";
                d.DeviceNodeID = "2";
                d.QueueID = "3302";
                d.QueueNodeID = "1";
                d.CodeEnteredTimeStamp = "20200304 151419";
                d.DateKey = 20200304;
                d.TimeKey = 151419;
                d.GlobalCallID = "3B45F580D65B00EEE5DC";
                AssertMock(clsFactsMembers, d, String.Format("{0} ClassificationFact", preamble));
                AssertFacts(clsFactsMembers, d, String.Format("{0} ClassificationFact", preamble));

                // The two classification expectations are stored under separate keys,
                // ClassificationFacts1 and ClassificationFacts2.
                mCallBible.Facts.Add("ClassificationFacts1", d);
                clsFactsMembers.Clear();
                clsFactsMembers = null;

                // The second entry is expected at 151428, nine seconds after the first.
                cFacts = clsFacts.ElementAt(1);
                Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
                Assert.IsTrue(cFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

                clsFactsMembers = cFacts.ToDictionary();
                Assert.IsTrue(clsFactsMembers.Count == 11, String.Format("[{0}] ClassificationFacts property count has changed [{1}]", preamble, clsFactsMembers.Count));

                d = new ExpandoObject();
                d.InteractionKey = cFacts.InteractionKey;
                d.ClassificationID = cFacts.ClassificationID;
                d.AccountCode = "13";
                d.DeviceID = "2303";
                d.DeviceNodeID = "2";
                d.QueueID = "3302";
                d.QueueNodeID = "1";
                d.CodeEnteredTimeStamp = "20200304 151428";
                d.DateKey = 20200304;
                d.TimeKey = 151428;
                d.GlobalCallID = "3B45F580D65B00EEE5DC";
                AssertMock(clsFactsMembers, d, String.Format("{0} ClassificationFact", preamble));
                AssertFacts(clsFactsMembers, d, String.Format("{0} ClassificationFact", preamble));

                mCallBible.Facts.Add("ClassificationFacts2", d);
                clsFactsMembers.Clear();
                clsFactsMembers = null;

                List<DeviceFacts> mergedDeviceFacts = stats.MergedDeviceFacts;
                // Merged facts are expected to hold one entry per device, so there are two, even
                // though 1312 had two legs.
                Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
                // Both devices are checked with Find before the loop, because the loop's if blocks
                // would silently skip a missing device.
                DeviceFacts mergerDeviceItem = mergedDeviceFacts.Find(item => item.DeviceID =="1312");
                Assert.IsNotNull(mergerDeviceItem);
                mergerDeviceItem = mergedDeviceFacts.Find(item => item.DeviceID == "2303");
                Assert.IsNotNull(mergerDeviceItem);

                foreach (DeviceFacts item in mergedDeviceFacts)
                {
                    if (item.DeviceID == "1312")
                    {
                        DeviceFacts deviceFacts = item;
                        Dictionary<String, String> deviceFactMembers = deviceFacts.ToDictionary();
                        Assert.IsTrue(deviceFactMembers.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", preamble, deviceFactMembers.Count));
                        Assert.IsTrue(deviceFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // Unlike the first 1312 leg, the merged 1312 fact must have a non-empty
                        // QueueInteractionKey.
                        Assert.IsTrue(deviceFacts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                        d = new ExpandoObject();
                        d.DeviceInteractionKey = deviceFacts.DeviceInteractionKey;
                        d.InteractionKey = deviceFacts.InteractionKey;
                        d.QueueInteractionKey = deviceFacts.QueueInteractionKey;
                        d.NodeID = "1";
                        d.DeviceID = "1312";
                        // The merged 1312 expectation joins the NonACD values of the first leg
                        // with the transfer-out values of the second. It keeps the first leg's
                        // TimeKey 151259 and hangup 151303, and it does not set OtherPartyDN or
                        // GlobalCallID.
                        d.NonACDRingingTime = 1;
                        d.NonACDCount = 1;
                        d.NonACDDuration = 3;
                        d.TransferOutCount = 1;
                        d.TransferOutToQueue = "3302";
                        d.TransferOutResultIsTransferred = 1;
                        d.HangupTimeStamp = "20200304 151303";
                        d.CompleteTimeStamp = "20200304 151303";
                        d.DateKey = 20200304;
                        d.TimeKey = 151259;
                        AssertMock(deviceFactMembers, d, String.Format("{0} Merged DeviceFact", preamble));
                        AssertFacts(deviceFactMembers, d, String.Format("{0} Merged DeviceFact", preamble));

                        // The merged device expectations are stored as DeviceFacts1 and
                        // DeviceFacts2, and only these reach mCallBible.Facts; the per-leg ones
                        // are not stored.
                        mCallBible.Facts.Add("DeviceFacts1", d);
                        deviceFactMembers.Clear();
                        deviceFactMembers = null;
                    }

                    if (item.DeviceID == "2303")
                    {
                        DeviceFacts deviceFacts = item;
                        Dictionary<String, String> deviceFactMembers = deviceFacts.ToDictionary();
                        Assert.IsTrue(deviceFactMembers.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", preamble, deviceFactMembers.Count));
                        Assert.IsTrue(deviceFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFacts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                        d = new ExpandoObject();
                        d.DeviceInteractionKey = deviceFacts.DeviceInteractionKey;
                        d.InteractionKey = deviceFacts.InteractionKey;
                        d.QueueInteractionKey = deviceFacts.QueueInteractionKey;
                        // The merged 2303 expectation repeats the single 2303 leg's values,
                        // including TimeKey 151303 and the work timer figures, without
                        // OtherPartyDN or GlobalCallID.
                        d.NodeID = "2";
                        d.DeviceID = "2303";
                        d.ACDRingingTime = 7;
                        d.ACDCount = 1;
                        d.ACDDuration = 65;
                        d.WorkTimerCount = 1;
                        d.WorkTimerDuration = 19;
                        d.HangupTimeStamp = "20200304 151415";
                        d.CompleteTimeStamp = "20200304 151415";
                        d.DateKey = 20200304;
                        d.TimeKey = 151303;
                        AssertMock(deviceFactMembers, d, String.Format("{0} Merged DeviceFact", preamble));
                        AssertFacts(deviceFactMembers, d, String.Format("{0} Merged DeviceFact", preamble));

                        mCallBible.Facts.Add("DeviceFacts2", d);
                        deviceFactMembers.Clear();
                        deviceFactMembers = null;
                    }
                }
            }

            #endregion Scenario I

        #endregion Voice Call Scenarios

    }

}
