/*
 * Checks one crediting scenario: a call from 2605 to 86135556001 that is then transferred to 8202,
 * and the stats built for it. The test registers both agents, loads the stats manager and fetches
 * the computed stats for this scenario by test name. It then checks each layer in turn:
 * interaction, customer, queue, the per-leg device facts and the merged device facts. For each
 * fact it turns the actual object into a key/value dictionary, asserts the property count, builds
 * an expected dynamic object and passes both to AssertMock and AssertFacts. The checked expected
 * objects for the interaction, customer and merged device facts are stored in mCallBible.Facts
 * under fixed names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using Core = jaltaRen.UnitTests.Common;
using System.Reflection;
using System.Dynamic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using BAL.DataAnalysis.UnitTests2.MiTAIReports;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    // ABOUT TRANSFER - All transferred calls will need cradit with the Device that transfered
    // The XferOut is attached to the DN that it went to (It must also be credited)
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        // !! BAD !!
        // CAN NOT CREDIT LINK THIS Transfer properly.. have to look for the mini transfer in sequence to know for sure whats happening
        // can only guess
        [Test]
        public void A1Out_BlindXferInternal()
        {
            // A dynamic ExpandoObject lets each block set only the properties that fact is
            // expected to carry, without a class per fact type.
            dynamic cFact = new ExpandoObject();
            // Both agents are added before statsMgr.Load(), and their numbers are the two device
            // keys the device-fact checks below require.
            yf.AddAgent(Global.YoursiteDS, 2605, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 8202, true, true, "1");
            statsMgr.Load();
            Dictionary<string, string> customKeys;
            // Resolves to "A1Out_BlindXferInternal", so GetStats picks this scenario and every
            // failure message starts with "CallScenarioCrediting.A1Out_BlindXferInternal".
            var testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            string staticFail = string.Format("CallScenarioCrediting.{0}", testName);

            // FINALLY, HERE IS WHERE TO RUN THE STATS
            MitaiCallStats stats = GetStats(testName);

            // Checked first so a missing result fails here with a clear message instead of as a
            // null dereference further down.
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            // INTERACTION FACT
            var iFact = stats.InteractionFacts;
            // The dictionary is the actual side of each comparison below.
            customKeys = iFact.ToDictionary(true);
            // The exact property count works as a tripwire: adding or removing a property on the
            // interaction fact fails here until the expectations are updated.
            Assert.IsTrue(customKeys.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", staticFail, customKeys.Count));
            cFact = new ExpandoObject();
            // The key is copied from the actual fact, so it can't be wrong in the comparison; its
            // expected value is unknown until the stats run.
            cFact.InteractionID = iFact.InteractionID;
            cFact.ANI = "2605";
            cFact.DNIS = "86135556001";
            // Start and end span 10:33:01 to 10:34:12, from 2605's first ring to 8202's hang-up.
            cFact.StartTime = "20200427 103301";
            cFact.EndTime = "20200427 103412";
            cFact.CallerID = "CaseyAgent";
            AssertMock(customKeys, cFact, string.Format("{0} InteractionFact", staticFail));
            AssertFacts(customKeys, cFact, string.Format("{0} InteractionFact", staticFail));

            // cFact is reassigned to a new ExpandoObject before its next use, so the object stored
            // here is not changed by later blocks.
            mCallBible.Facts.Add("InteractionFacts", cFact);
            iFact = null;
            customKeys.Clear();
            customKeys = null;


            // CUSTOMER FACT
            var cFactC = stats.CustomerFacts;
            customKeys = cFactC.ToDictionary();
            // Since InteractionKey is copied into the expectation below, this non-empty check is
            // the only real test of that key.
            Assert.IsTrue(cFactC.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(customKeys.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", staticFail, customKeys.Count));
            cFact = new ExpandoObject();
            cFact.InteractionKey = cFactC.InteractionKey;
            cFact.CallerNumber = "2605";
            cFact.IsInternal = true;
            cFact.OtherPartyDN = "86135556001";
            cFact.GlobalCallID = "3B45F580D65B000F4F7C";
            // Offered 103301 to answered 103309 is 8 seconds, and answered to completed 103334 is
            // 25 seconds; these match OutDialtime 8 and OutDuration 25 on 2605's first leg.
            cFact.OfferedTimeStamp = "20200427 103301";
            cFact.AnsweredTimeStamp = "20200427 103309";
            cFact.CompletedTimeStamp = "20200427 103334";
            cFact.HangUpTimeStamp = "20200427 103334";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp as numbers.
            cFact.DateKey = 20200427;
            cFact.TimeKey = 103301;
            AssertMock(customKeys, cFact, string.Format("{0} CustomerFact", staticFail));
            AssertFacts(customKeys, cFact, string.Format("{0} CustomerFact", staticFail));
            mCallBible.Facts.Add("CustomerFacts", cFact);
            cFactC = null;
            customKeys.Clear();
            customKeys = null;

            // QUEUE FACT
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            // DEVICE FACTS
            var dFacts = stats.DeviceFacts;
            // Two devices are expected: 2605 with two legs (the outbound call and the transfer)
            // and 8202 with one.
            Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("2605"), "AllDevicesFacts.ContainsKey(2605)");
            Assert.AreEqual(dFacts["2605"].Values.Count, 2, "AllDevicesFacts[2605].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("8202"), "AllDevicesFacts.ContainsKey(8202)");
            Assert.AreEqual(dFacts["8202"].Values.Count, 1, "AllDevicesFacts[8202].Values.Count");

            // Only the keys 2605 and 8202 are inspected; the count check above makes sure no other
            // device is present.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in dFacts)
            {
                if (kvp.Key == "2605")
                {
                    // ElementAt(0) and ElementAt(1) assume the inner dictionary yields the
                    // outbound leg before the transfer leg.
                    var dFact2605 = dFacts["2605"].Values.ElementAt(0);
                    customKeys = dFact2605.ToDictionary();
                    // Every device fact, per leg or merged, is expected to expose 67 properties.
                    Assert.IsTrue(customKeys.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", staticFail, customKeys.Count));
                    Assert.IsTrue(dFact2605.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact2605.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // An empty queue key fits the zero queue facts asserted above: no leg passed
                    // through a queue.
                    Assert.IsTrue(dFact2605.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    cFact = new ExpandoObject();
                    cFact.DeviceInteractionKey = dFact2605.DeviceInteractionKey;
                    cFact.InteractionKey = dFact2605.InteractionKey;
                    cFact.QueueInteractionKey = dFact2605.QueueInteractionKey;
                    cFact.OtherPartyDN = "86135556001";
                    // This leg's GlobalCallID differs from the customer fact's, while 8202's leg
                    // shares the customer's ID.
                    cFact.GlobalCallID = "3B45F580D65B000F4CE8";
                    cFact.NodeID = "1";
                    cFact.DeviceID = "2605";
                    // One outbound call credited to 2605, with 8 seconds of dialing and 25 seconds
                    // talking, as traced from the customer timestamps.
                    cFact.OutCount = 1;
                    cFact.OutDialtime = 8;
                    cFact.OutDuration = 25;
                    cFact.HangupTimeStamp = "20200427 103334";
                    cFact.CompleteTimeStamp = "20200427 103334";
                    cFact.DateKey = 20200427;
                    cFact.TimeKey = 103301;
                    AssertMock(customKeys, cFact, string.Format("{0} DeviceFact Legs {1} part {2}", staticFail, kvp.Key, 1));
                    AssertFacts(customKeys, cFact, string.Format("{0} DeviceFact Legs {1} part {2}", staticFail, kvp.Key, 1));
                    customKeys.Clear();
                    customKeys = null;

                    var dFact2605_1 = dFacts["2605"].Values.ElementAt(1);
                    customKeys = dFact2605_1.ToDictionary();
                    Assert.IsTrue(customKeys.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", staticFail, customKeys.Count));
                    Assert.IsTrue(dFact2605_1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact2605_1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact2605_1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    cFact = new ExpandoObject();
                    cFact.DeviceInteractionKey = dFact2605_1.DeviceInteractionKey;
                    cFact.InteractionKey = dFact2605_1.InteractionKey;
                    cFact.QueueInteractionKey = dFact2605_1.QueueInteractionKey;
                    // The second leg points at 8202, the device the call was handed to.
                    cFact.OtherPartyDN = "8202";
                    cFact.GlobalCallID = "3B45F580D65B000F4F22";
                    cFact.NodeID = "1";
                    cFact.DeviceID = "2605";
                    // The transferring device gets the transfer-out credit, as the header comment
                    // requires.
                    cFact.TransferOutCount = 1;
                    cFact.TransferOutToDevice = "8202";
                    cFact.TransferOutResultIsTransferred = 1;
                    cFact.HangupTimeStamp = "20200427 103334";
                    cFact.CompleteTimeStamp = "20200427 103334";
                    cFact.DateKey = 20200427;
                    // This leg starts at 103330 and ends at 103334, inside the first leg's span.
                    cFact.TimeKey = 103330;
                    AssertMock(customKeys, cFact, string.Format("{0} DeviceFact Legs {1} part {2}", staticFail, kvp.Key, 2));
                    AssertFacts(customKeys, cFact, string.Format("{0} DeviceFact Legs {1} part {2}", staticFail, kvp.Key, 2));
                    customKeys.Clear();
                    customKeys = null;

                }
                if (kvp.Key == "8202")
                {
                    var dFact8202 = dFacts["8202"].Values.ElementAt(0);
                    customKeys = dFact8202.ToDictionary();
                    Assert.IsTrue(customKeys.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", staticFail, customKeys.Count));
                    Assert.IsTrue(dFact8202.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact8202.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact8202.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    cFact = new ExpandoObject();
                    cFact.DeviceInteractionKey = dFact8202.DeviceInteractionKey;
                    cFact.InteractionKey = dFact8202.InteractionKey;
                    cFact.QueueInteractionKey = dFact8202.QueueInteractionKey;
                    // 8202 reports the same outside party as the customer fact, not 2605.
                    cFact.OtherPartyDN = "86135556001";
                    cFact.GlobalCallID = "3B45F580D65B000F4F7C";
                    cFact.NodeID = "1";
                    cFact.DeviceID = "8202";
                    // 8202 rings for 9 seconds and talks for 30: starting at TimeKey 103333, that
                    // is 103342 answered and 103412 hung up, the interaction's EndTime.
                    cFact.NonACDRingingTime = 9;
                    cFact.NonACDCount = 1;
                    cFact.NonACDDuration = 30;
                    // The receiving device gets the transfer-in credit, pointing back to 2605.
                    cFact.TransferInCount = 1;
                    cFact.TransferInFromDevice = "2605";
                    cFact.TransferInWasComplete = 1;
                    cFact.HangupTimeStamp = "20200427 103412";
                    cFact.CompleteTimeStamp = "20200427 103412";
                    cFact.DateKey = 20200427;
                    cFact.TimeKey = 103333;
                    AssertMock(customKeys, cFact, string.Format("{0} DeviceFact Legs {1} part {2}", staticFail, kvp.Key, 1));
                    AssertFacts(customKeys, cFact, string.Format("{0} DeviceFact Legs {1} part {2}", staticFail, kvp.Key, 1));
                    customKeys.Clear();
                    customKeys = null;
                }
            }

            // Merging folds each device's legs into a single fact, so two entries are expected
            // even though 2605 had two legs.
            var mergedDeviceFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            // Find returns null when no entry has that DeviceID, so these asserts prove both
            // devices are present.
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2605"));
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "8202"));
            foreach (var dFact in mergedDeviceFacts)
            {
                if (dFact.DeviceID == "2605")
                {
                    customKeys = dFact.ToDictionary();
                    Assert.IsTrue(customKeys.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", staticFail, customKeys.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    cFact = new ExpandoObject();
                    cFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    cFact.InteractionKey = dFact.InteractionKey;
                    cFact.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID are not set in the merged expectations, unlike
                    // the per-leg ones.
                    cFact.NodeID = "1";
                    cFact.DeviceID = "2605";
                    // The merged 2605 fact combines the first leg's Out counters with the second
                    // leg's TransferOut counters, and keeps the first leg's TimeKey 103301.
                    cFact.OutCount = 1;
                    cFact.OutDialtime = 8;
                    cFact.OutDuration = 25;
                    cFact.TransferOutCount = 1;
                    cFact.TransferOutToDevice = "8202";
                    cFact.TransferOutResultIsTransferred = 1;
                    cFact.HangupTimeStamp = "20200427 103334";
                    cFact.CompleteTimeStamp = "20200427 103334";
                    cFact.DateKey = 20200427;
                    cFact.TimeKey = 103301;
                    AssertMock(customKeys, cFact, string.Format("{0} Merged DeviceFact", staticFail));
                    AssertFacts(customKeys, cFact, string.Format("{0} Merged DeviceFact", staticFail));
                    // The two merged device expectations are stored as DeviceFacts1 and
                    // DeviceFacts2, one per device.
                    mCallBible.Facts.Add("DeviceFacts1", cFact);
                    customKeys.Clear();
                    customKeys = null;
                }
                if (dFact.DeviceID == "8202")
                {
                    customKeys = dFact.ToDictionary();
                    Assert.IsTrue(customKeys.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", staticFail, customKeys.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    cFact = new ExpandoObject();
                    cFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    cFact.InteractionKey = dFact.InteractionKey;
                    cFact.QueueInteractionKey = dFact.QueueInteractionKey;
                    cFact.NodeID = "1";
                    cFact.DeviceID = "8202";
                    // The merged 8202 fact repeats its single leg's values, since there was
                    // nothing else to combine.
                    cFact.NonACDRingingTime = 9;
                    cFact.NonACDCount = 1;
                    cFact.NonACDDuration = 30;
                    cFact.TransferInCount = 1;
                    cFact.TransferInFromDevice = "2605";
                    cFact.TransferInWasComplete = 1;
                    cFact.HangupTimeStamp = "20200427 103412";
                    cFact.CompleteTimeStamp = "20200427 103412";
                    cFact.DateKey = 20200427;
                    cFact.TimeKey = 103333;
                    AssertMock(customKeys, cFact, string.Format("{0} Merged DeviceFact", staticFail));
                    AssertFacts(customKeys, cFact, string.Format("{0} Merged DeviceFact", staticFail));
                    mCallBible.Facts.Add("DeviceFacts2", cFact);
                    customKeys.Clear();
                    customKeys = null;
                }
            }
        }
    }
}
