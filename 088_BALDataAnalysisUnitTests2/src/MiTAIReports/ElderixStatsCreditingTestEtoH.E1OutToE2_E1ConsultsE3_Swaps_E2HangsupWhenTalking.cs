/*
 * Checks that a call scenario run for three extension agents produces the expected MiTAI call
 * statistics at each level: interaction, customer, per-device legs and merged per-device totals.
 * The test seeds agents and queues and calls statsMgr.Load, then reads the stats by the test
 * method's own name. Each fact is flattened with ToDictionary and compared with an ExpandoObject
 * of expected values, first through AssertMock and then through AssertFacts. The expected objects
 * for the interaction, the customer and each merged device are also added to mCallBible.Facts
 * under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestEtoH:ElderixStatsCreditingParent
    {
        #region E1
        /*** E1 Out To E2 - E1 consults E3 - swaps - to E2 hangsup when talking   -- report Out all legs from the conversation ***/
        [Test]
        public void E1OutToE2_E1ConsultsE3_Swaps_E2HangsupWhenTalking()
        {
            //Seed Sub Agent Data
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            // All three agents are seeded the same way; only the extension differs. Every device
            // fact below expects NodeID "2", the same value passed here.
            yf.AddAgent(Global.YoursiteDS, 2302, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");

            // Two queues are seeded, but the scenario expects no queue facts. Every device fact
            // asserts that QueueInteractionKey is Guid.Empty.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");
            // Load runs after seeding and before any stats are read.
            statsMgr.Load();

            // The method name is the scenario key passed to GetStats and is also used in every
            // assertion label, so renaming the test changes which stats are requested.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats cStats = this.GetStats(methodName, null);
            Assert.IsNotNull(cStats);

            string tn = string.Format("CallScenarioCrediting.{0}", methodName);

            dynamic dynDataT = new ExpandoObject();
            Dictionary<string, string> dynDataD;

            var iFact = cStats.InteractionFacts;
            dynDataD = iFact.ToDictionary(true);
            // The exact property count is checked so that any property added to or removed from
            // the interaction fact fails here, before the value comparison can pass with a field
            // unchecked.
            Assert.IsTrue(dynDataD.Count == 6, $"[{tn}] Interaction Fact property count has changed [{dynDataD.Count}]");

            dynDataT = new ExpandoObject();
            // InteractionID is copied from the actual fact, so this field always matches; only its
            // presence is compared.
            dynDataT.InteractionID = iFact.InteractionID;
            dynDataT.ANI = "2301";
            dynDataT.DNIS = "2302";
            // Start 09:37:31 to end 09:41:05 spans 214 seconds. This equals 2301's outbound leg
            // below: 4 s dial plus 210 s duration.
            dynDataT.StartTime = "20200507 093731";
            dynDataT.EndTime = "20200507 094105";
            dynDataT.CallerID = "Tester 01 01";
            // AssertMock and AssertFacts receive the same actual dictionary, expected object and
            // label, and run one after the other.
            this.AssertMock(dynDataD, dynDataT, $"{tn} InteractionFacts");

            this.AssertFacts(dynDataD, dynDataT, $"{tn} InteractionFacts");

            // The stored object is dynDataT. Every later block assigns a fresh ExpandoObject to
            // dynDataT, so this stored entry keeps its values.
            mCallBible.Facts.Add("InteractionFacts", (ExpandoObject) dynDataT);

            // dynDataD is cleared and nulled before it is reused for the customer fact. This does
            // not affect the stored expectation, which is dynDataT.
            iFact = null; dynDataD.Clear(); dynDataD = null;

            var cFact = cStats.CustomerFacts;
            dynDataD = cFact.ToDictionary();
            // The key is checked for non-empty before it is copied into the expectation, because
            // the copy alone would always compare equal.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dynDataD.Count == 13, $"[{tn}] CustomerFact Fact property count has changed [{dynDataD.Count}]");

            dynDataT = new ExpandoObject();
            dynDataT.InteractionKey = cFact.InteractionKey;
            dynDataT.CallerNumber = "2301";
            dynDataT.IsInternal = true;
            // The customer's other party is expected to be 2303, the consulted extension, not
            // 2302, which 2301 dialled first.
            dynDataT.OtherPartyDN = "2303";
            dynDataT.GlobalCallID = "E65DAB6BB90200A9B500";
            dynDataT.OfferedTimeStamp = "20200507 093731";
            // Offered 09:37:31 to answered 09:37:35 is 4 seconds. This matches OutDialtime on 2301
            // and NonACDRingingTime on 2302.
            dynDataT.AnsweredTimeStamp = "20200507 093735";
            dynDataT.CompletedTimeStamp = "20200507 094105";
            dynDataT.HangUpTimeStamp = "20200507 094105";
            // DateKey is the yyyyMMdd part of the offered time as an integer. TimeKey is its
            // HHmmss part, so 093731 becomes 93731 with no leading zero.
            dynDataT.DateKey = 20200507;
            dynDataT.TimeKey = 93731;

            this.AssertMock(dynDataD, dynDataT, $"{tn} CustomerFacts");
            this.AssertFacts(dynDataD, dynDataT, $"{tn} CustomerFacts");

            mCallBible.Facts.Add("CustomerFacts", (ExpandoObject)dynDataT);
            cFact = null; dynDataD.Clear(); dynDataD = null;

            // No queue facts are expected, even though queues were seeded above.
            Assert.AreEqual(cStats.QueueFacts.Count, 0, "allQueueFacts.Count");

            var allDevicesFacts = cStats.DeviceFacts;
            // DeviceFacts is keyed by extension string. Each value holds that device's legs: two
            // for 2301 (the outbound call and the consult) and one each for 2302 and 2303.
            Assert.AreEqual(allDevicesFacts.Count, 3, "AllDevicesFacts.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 2, "AllDevicesFacts[2301].Values.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("2302"), "AllDevicesFacts.ContainsKey(2302)");
            Assert.AreEqual(allDevicesFacts["2302"].Values.Count, 1, "AllDevicesFacts[2302].Values.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(allDevicesFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");

            // The count and key checks above guarantee the loop visits exactly these three keys.
            // Each if block handles one key, and the blocks can run in any dictionary order.
            foreach (var kvp in allDevicesFacts)
            {
                if (kvp.Key == "2303")
                {
                    // ElementAt relies on the enumeration order of Values. Index 0 is expected to
                    // be the leg that carries the device's first counters.
                    DeviceFacts dFact = kvp.Value.Values.ElementAt(0);

                    dynDataD = dFact.ToDictionary();
                    // 67 is the DeviceFacts property count from ToDictionary. It is checked for
                    // every leg and for every merged fact.
                    Assert.IsTrue(dynDataD.Count == 67, $"[{tn}] Device Fact property count has changed [{dynDataD.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty"); 
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty"); 
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    
                    dynDataT = new ExpandoObject();
                    // The three keys, OtherPartyDN and GlobalCallID are copied from the actual
                    // fact, so for this leg they are compared only by presence. The key rules are
                    // asserted just above.
                    dynDataT.DeviceInteractionKey = dFact.DeviceInteractionKey;                    
                    dynDataT.InteractionKey = dFact.InteractionKey;                    
                    dynDataT.QueueInteractionKey = dFact.QueueInteractionKey;                    
                    dynDataT.OtherPartyDN = dFact.OtherPartyDN;                    
                    dynDataT.GlobalCallID = dFact.GlobalCallID;                    
                    dynDataT.NodeID = "2";                    
                    dynDataT.DeviceID = "2303";                    
                    dynDataT.DateKey = 20200507;
                    // 2303 starts at TimeKey 93934 (09:39:34) and completes at 09:41:05, which is
                    // 91 seconds: 7 s ringing plus 84 s duration. TransferInConsultDuration equals
                    // the same 84.
                    dynDataT.NonACDRingingTime = 7;                    
                    dynDataT.NonACDCount = 1;                    
                    dynDataT.NonACDDuration = 84;                    
                    dynDataT.TransferInCount = 1;                    
                    dynDataT.TransferInFromDevice = 2301;
                    dynDataT.TransferInConsultDuration = 84;
                    dynDataT.TimeKey = 93934;
                    // This leg expects a CompleteTimeStamp but sets no HangupTimeStamp, unlike the
                    // 2301 and 2302 legs.
                    dynDataT.CompleteTimeStamp = "20200507 094105";

                    this.AssertMock(dynDataD, dynDataT, $"{tn} DeviceFacts {kvp.Key} Leg {0}");
                    this.AssertFacts(dynDataD, dynDataT, $"{tn} DeviceFacts {kvp.Key} Leg {0}");

                    dynDataD.Clear(); dynDataD = null;
                }

                if (kvp.Key == "2301")
                {
                    // Leg 0 of 2301 carries the outbound counters. Its TimeKey 93731 matches the
                    // interaction start.
                    DeviceFacts dFact = kvp.Value.Values.ElementAt(0);

                    dynDataD = dFact.ToDictionary();
                    Assert.IsTrue(dynDataD.Count == 67, $"[{tn}] Device Fact property count has changed [{dynDataD.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynDataT = new ExpandoObject();
                    dynDataT.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dynDataT.InteractionKey = dFact.InteractionKey;
                    dynDataT.QueueInteractionKey = dFact.QueueInteractionKey;
                    dynDataT.OtherPartyDN = dFact.OtherPartyDN;
                    dynDataT.GlobalCallID = dFact.GlobalCallID;
                    dynDataT.NodeID = "2";
                    dynDataT.DeviceID = "2301";
                    dynDataT.DateKey = 20200507;
                    dynDataT.OutCount = 1;
                    dynDataT.OutDialtime = 4;
                    // 09:37:31 to 09:41:05 is 214 seconds, split as 4 s OutDialtime plus 210 s
                    // OutDuration.
                    dynDataT.OutDuration = 210;
                    // Hold is counted on both 2301 legs: two holds of 57 s in total on the
                    // outbound leg, and two holds of 28 s in total on the consult leg.
                    dynDataT.OutHoldCount = 2;
                    dynDataT.OutHoldDuration = 57;
                    dynDataT.CompleteTimeStamp = "20200507 094105";
                    dynDataT.HangupTimeStamp = "20200507 094105";
                    dynDataT.TimeKey = 93731;

                    this.AssertMock(dynDataD, dynDataT, $"{tn} DeviceFacts {kvp.Key} Leg {0}");
                    this.AssertFacts(dynDataD, dynDataT, $"{tn} DeviceFacts {kvp.Key} Leg {0}");

                    dynDataD.Clear(); dynDataD = null;

                    // Leg 1 of 2301 is the consult to 2303. It carries only TransferOut counters,
                    // and its TimeKey 93934 matches 2303's start.
                    dFact = kvp.Value.Values.ElementAt(1);

                    dynDataD = dFact.ToDictionary();
                    Assert.IsTrue(dynDataD.Count == 67, $"[{tn}] Device Fact property count has changed [{dynDataD.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynDataT = new ExpandoObject();
                    dynDataT.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dynDataT.InteractionKey = dFact.InteractionKey;
                    dynDataT.QueueInteractionKey = dFact.QueueInteractionKey;
                    // Unlike the other legs, OtherPartyDN and GlobalCallID are written as literals
                    // here. They are checked against the same values the customer fact expects.
                    dynDataT.OtherPartyDN = "2303";
                    dynDataT.GlobalCallID = "E65DAB6BB90200A9B500";
                    dynDataT.NodeID = "2";
                    dynDataT.DeviceID = "2301";
                    dynDataT.DateKey = 20200507;
                    dynDataT.TransferOutCount = 1;
                    dynDataT.TransferOutDialTime = 7;
                    // TransferOutToDevice is an integer extension. It mirrors 2303's
                    // TransferInFromDevice 2301 in the opposite direction.
                    dynDataT.TransferOutToDevice = 2303;
                    dynDataT.TransferOutConsultDuration = 59;
                    dynDataT.TransferOutConsultHoldCount = 2;
                    dynDataT.TransferOutConsultHoldDuration = 28;
                    dynDataT.CompleteTimeStamp = "20200507 094105";
                    dynDataT.HangupTimeStamp = "20200507 094105";
                    dynDataT.TimeKey = 93934;

                    // The label carries Leg 1 so that a failure identifies which of 2301's two
                    // legs differed.
                    this.AssertMock(dynDataD, dynDataT, $"{tn} DeviceFacts {kvp.Key} Leg {1}");
                    this.AssertFacts(dynDataD, dynDataT, $"{tn} DeviceFacts {kvp.Key} Leg {1}");

                    dynDataD.Clear(); dynDataD = null;
                }

                if (kvp.Key == "2302")
                {
                    // 2302 has a single leg that ends before the interaction does.
                    DeviceFacts dFact = kvp.Value.Values.ElementAt(0);

                    dynDataD = dFact.ToDictionary();
                    Assert.IsTrue(dynDataD.Count == 67, $"[{tn}] Device Fact property count has changed [{dynDataD.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynDataT = new ExpandoObject();
                    dynDataT.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dynDataT.InteractionKey = dFact.InteractionKey;
                    dynDataT.QueueInteractionKey = dFact.QueueInteractionKey;
                    dynDataT.OtherPartyDN = dFact.OtherPartyDN;
                    dynDataT.GlobalCallID = dFact.GlobalCallID;
                    dynDataT.NodeID = "2";
                    dynDataT.DeviceID = "2302";
                    dynDataT.DateKey = 20200507;
                    dynDataT.NonACDRingingTime = 4;
                    dynDataT.NonACDCount = 1;
                    // 2302 starts at 09:37:31 and hangs up at 09:40:54, which is 203 seconds: 4 s
                    // ringing plus 199 s duration. That is 11 seconds before the interaction's
                    // 09:41:05 end.
                    dynDataT.NonACDDuration = 199;
                    dynDataT.TimeKey = 93731;
                    dynDataT.CompleteTimeStamp = "20200507 094054";
                    dynDataT.HangupTimeStamp = "20200507 094054";

                    this.AssertMock(dynDataD, dynDataT, $"{tn} DeviceFacts {kvp.Key} Leg {0}");
                    this.AssertFacts(dynDataD, dynDataT, $"{tn} DeviceFacts {kvp.Key} Leg {0}");

                    dynDataD.Clear(); dynDataD = null;
                }
            }

            // MergedDeviceFacts is a list with one entry per device. Each entry is located by
            // DeviceID rather than by position.
            var mDev = cStats.MergedDeviceFacts;
            Assert.AreEqual(mDev.Count, 3, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mDev.Find(item => item.DeviceID == "2303"));
            Assert.IsNotNull(mDev.Find(item => item.DeviceID == "2302"));
            Assert.IsNotNull(mDev.Find(item => item.DeviceID == "2301"));
            // Each merged fact is compared with an expectation that sets no OtherPartyDN or
            // GlobalCallID, unlike the per-leg expectations above.
            foreach (var dFact in mDev)
            {
                if (dFact.DeviceID == "2303")
                {
                    // For 2303 and 2302, each of which has one leg, the merged values equal that
                    // leg's values.
                    dynDataD = dFact.ToDictionary();
                    Assert.IsTrue(dynDataD.Count == 67, $"[{tn}] Device Fact property count has changed [{dynDataD.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynDataT = new ExpandoObject();
                    dynDataT.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dynDataT.InteractionKey = dFact.InteractionKey;
                    dynDataT.QueueInteractionKey = dFact.QueueInteractionKey;
                    dynDataT.NodeID = "2";
                    dynDataT.DeviceID = "2303";
                    dynDataT.DateKey = 20200507;
                    dynDataT.NonACDRingingTime = 7;
                    dynDataT.NonACDCount = 1;
                    dynDataT.NonACDDuration = 84;
                    dynDataT.TransferInCount = 1;
                    dynDataT.TransferInFromDevice = 2301;
                    dynDataT.TransferInConsultDuration = 84;
                    dynDataT.TimeKey = 93934;
                    dynDataT.CompleteTimeStamp = "20200507 094105";

                    this.AssertMock(dynDataD, dynDataT, $"{tn} MergedDeviceFacts {dFact.DeviceID}");
                    this.AssertFacts(dynDataD, dynDataT, $"{tn} MergedDeviceFacts {dFact.DeviceID}");

                    // The merged expectations are stored under DeviceFacts1, DeviceFacts2 and
                    // DeviceFacts3 for 2303, 2301 and 2302 respectively, whatever order the list
                    // is in.
                    mCallBible.Facts.Add("DeviceFacts1", (ExpandoObject)dynDataT);

                    dynDataD.Clear(); dynDataD = null;
                }

                if (dFact.DeviceID == "2301")
                {
                    // For 2301 the merged fact must combine both legs.
                    dynDataD = dFact.ToDictionary();
                    Assert.IsTrue(dynDataD.Count == 67, $"[{tn}] Device Fact property count has changed [{dynDataD.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");

                    dynDataT = new ExpandoObject();
                    dynDataT.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dynDataT.InteractionKey = dFact.InteractionKey;
                    dynDataT.QueueInteractionKey = dFact.QueueInteractionKey;
                    dynDataT.NodeID = "2";
                    dynDataT.DeviceID = "2301";
                    dynDataT.DateKey = 20200507;
                    // Outbound fields come from leg 0 and TransferOut fields from leg 1. TimeKey
                    // 93731 is taken from leg 0, the earlier start.
                    dynDataT.OutCount = 1;
                    dynDataT.OutDialtime = 4;
                    dynDataT.OutDuration = 210;
                    dynDataT.OutHoldCount = 2;
                    dynDataT.OutHoldDuration = 57;
                    dynDataT.CompleteTimeStamp = "20200507 094105";
                    dynDataT.HangupTimeStamp = "20200507 094105";
                    // The merged TimeKey is the earlier of the two legs' TimeKeys: 93731 from leg
                    // 0 rather than 93934 from leg 1.
                    dynDataT.TimeKey = 93731;
                    dynDataT.TransferOutCount = 1;
                    dynDataT.TransferOutDialTime = 7;
                    dynDataT.TransferOutToDevice = 2303;
                    dynDataT.TransferOutConsultDuration = 59;
                    dynDataT.TransferOutConsultHoldCount = 2;
                    dynDataT.TransferOutConsultHoldDuration = 28;

                    this.AssertMock(dynDataD, dynDataT, $"{tn} MergedDeviceFacts {dFact.DeviceID}");
                    this.AssertFacts(dynDataD, dynDataT, $"{tn} MergedDeviceFacts {dFact.DeviceID}");

                    // DeviceFacts2 holds the combined 2301 expectation with both the Out and the
                    // TransferOut counters.
                    mCallBible.Facts.Add("DeviceFacts2", (ExpandoObject)dynDataT);

                    dynDataD.Clear(); dynDataD = null;
                }

                if (dFact.DeviceID == "2302")
                {
                    // The 2302 merged fact repeats the single-leg values: 4 s ringing and 199 s
                    // duration, ending at 09:40:54.
                    dynDataD = dFact.ToDictionary();
                    Assert.IsTrue(dynDataD.Count == 67, $"[{tn}] Device Fact property count has changed [{dynDataD.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");

                    dynDataT = new ExpandoObject();
                    dynDataT.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dynDataT.InteractionKey = dFact.InteractionKey;
                    dynDataT.QueueInteractionKey = dFact.QueueInteractionKey;
                    dynDataT.NodeID = "2";
                    dynDataT.DeviceID = "2302";
                    dynDataT.DateKey = 20200507;
                    dynDataT.NonACDRingingTime = 4;
                    dynDataT.NonACDCount = 1;
                    dynDataT.NonACDDuration = 199;
                    dynDataT.TimeKey = 93731;
                    dynDataT.CompleteTimeStamp = "20200507 094054";
                    dynDataT.HangupTimeStamp = "20200507 094054";

                    this.AssertMock(dynDataD, dynDataT, $"{tn} MergedDeviceFacts {dFact.DeviceID}");
                    this.AssertFacts(dynDataD, dynDataT, $"{tn} MergedDeviceFacts {dFact.DeviceID}");

                    // DeviceFacts3 is the last entry this test adds to mCallBible.Facts, after
                    // InteractionFacts, CustomerFacts and the two other device keys.
                    mCallBible.Facts.Add("DeviceFacts3", (ExpandoObject)dynDataT);

                    // The dictionary is cleared inside each matched block, so every pass of the
                    // loop starts from a fresh ToDictionary result.
                    dynDataD.Clear(); dynDataD = null;
                }
            }
        }
        #endregion
    }
}
