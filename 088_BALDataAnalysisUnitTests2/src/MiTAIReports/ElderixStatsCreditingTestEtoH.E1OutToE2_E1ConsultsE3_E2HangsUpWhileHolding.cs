/*
 * Runs one call-scenario test. Three agents (2301–2303) and two queues are registered, the device
 * manager is loaded, and the call statistics fetched under the test method's own name are checked
 * layer by layer. Interaction and customer facts are checked first, then that no queue facts
 * exist, then the per-leg device facts keyed by device, then the merged per-device facts. Each
 * check turns a fact into a dictionary, asserts its exact property count, builds an ExpandoObject
 * of expected values and passes both to AssertMock and AssertFacts. The interaction, customer and
 * merged expectations are also stored in mCallBible.Facts. The expected values have 2301 calling
 * 2302, holding it while consulting 2303, and 2302 hanging up during the hold.
 */
#define MockDisplacement

using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
    {
        #region E1OutToE2_E1ConsultsE3_E2HangsUpWhileHolding

        [Test]
        public void E1OutToE2_E1ConsultsE3_E2HangsUpWhileHolding()
        {
            // Each agent gets the same trailing "2", which is also the NodeID expected on every
            // device fact checked below.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2302, true, true, "2");

            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            // Two queues are added on media server "1", yet the test later asserts zero queue
            // facts and an empty QueueInteractionKey on every device fact, so no leg of this
            // scenario is credited to a queue.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");


            (statsMgr as DeviceMgr).Load();

            // GetCurrentMethod returns this method's name, so the GetStats argument and every
            // assertion message prefix follow the method name; renaming the test changes what is
            // passed to GetStats.
            string tctn = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(tctn);

            Assert.IsNotNull(stats);
            var expectMsg = $"CallScenarioCrediting.{tctn}";

            dynamic dbgo = new ExpandoObject();
            var iFact = stats.InteractionFacts;
            var jsonLog = iFact.ToDictionary(true);
            // The exact count acts as a guard: adding or removing a property on the interaction
            // fact fails here, before any value is compared, and the message reports the new
            // count.
            Assert.IsTrue(jsonLog.Count == 6, $"[{expectMsg}] Interaction Fact property count has changed [{jsonLog.Count}]");
            dbgo = new ExpandoObject();
            dbgo.InteractionID = iFact.InteractionID;
            // ANI is the caller 2301 and DNIS the first called party 2302. EndTime 111026 is 70
            // seconds after StartTime 110916 and matches the latest completion among the device
            // legs.
            dbgo.ANI = "2301";
            dbgo.DNIS = "2302";
            dbgo.StartTime = "20200505 110916";
            dbgo.EndTime = "20200505 111026";
            dbgo.CallerID = "Jordan 01 01";
            AssertMock(jsonLog, dbgo, $"{expectMsg} InteractionFacts");
            AssertFacts(jsonLog, dbgo, $"{expectMsg} InteractionFacts");
            // Stored only after both asserts pass, because a failing NUnit assertion throws and
            // ends the test before this line.
            mCallBible.Facts.Add("InteractionFacts", dbgo);
            iFact = null;
            jsonLog.Clear();
            jsonLog = null;

            var cFact = stats.CustomerFacts;
            jsonLog = cFact.ToDictionary();

            // The customer fact must carry a real interaction key; the expectation below then
            // copies that key, so its exact value is not compared.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Same guard as for the interaction fact: any change to the customer fact's property
            // set fails here with the new count.
            Assert.IsTrue(jsonLog.Count == 13, $"[{expectMsg}] CustomerFact Fact property count has changed [{jsonLog.Count}]");

            dbgo = new ExpandoObject();
            dbgo.InteractionKey = cFact.InteractionKey;
            dbgo.CallerNumber = "2301";
            dbgo.IsInternal = true;
            // OtherPartyDN is the consult target 2303, not the first called party 2302 that
            // appears as DNIS.
            dbgo.OtherPartyDN = "2303";
            dbgo.GlobalCallID = "E65DAB6BB9020076A10A";
            // Offered at 110916 and answered at 110922 gives the 6-second dial time expected for
            // 2301 and the 6-second ringing time for 2302. Completed and hung up share 111026, the
            // interaction end.
            dbgo.OfferedTimeStamp = "20200505 110916";
            dbgo.AnsweredTimeStamp = "20200505 110922";
            dbgo.CompletedTimeStamp = "20200505 111026";
            dbgo.HangUpTimeStamp = "20200505 111026";

            // DateKey and TimeKey are the date and time halves of OfferedTimeStamp, written as
            // integers.
            dbgo.DateKey = 20200505;
            dbgo.TimeKey = 110916;

            AssertMock(jsonLog, dbgo, $"{expectMsg} CustomerFacts");
            AssertFacts(jsonLog, dbgo, $"{expectMsg} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts", dbgo);
            cFact = null;
            jsonLog.Clear();
            jsonLog = null;

            // No queue facts are expected, which agrees with QueueInteractionKey being Guid.Empty
            // on every device fact below.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "allQueueFacts.Count");

            var allDeviceFacts = stats.DeviceFacts;
            // There are three device entries: 2301 holds two legs (outbound call and consult),
            // while 2302 and 2303 hold one each. These counts make sure each branch of the loop
            // below runs and that ElementAt(1) for 2301 is in range.
            Assert.AreEqual(allDeviceFacts.Count, 3, "AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDeviceFacts["2301"].Values.Count,2 , "AllDevicesFacts[2301].Values.Count");
            
            Assert.IsTrue(allDeviceFacts.ContainsKey("2302"), "AllDevicesFacts.ContainsKey(2302)");
            Assert.AreEqual(allDeviceFacts["2302"].Values.Count,1 , "AllDevicesFacts[2302].Values.Count");

            Assert.IsTrue(allDeviceFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(allDeviceFacts["2303"].Values.Count,1 , "AllDevicesFacts[2303].Values.Count");


            // The branches are independent ifs on the key. A key other than the three would be
            // skipped silently, but the count and ContainsKey checks above already pin the key
            // set.
            foreach (var item in allDeviceFacts)
            {
                if (item.Key == "2303")
                {
                    // Per-leg expectations copy the three keys, OtherPartyDN and GlobalCallID from
                    // the fact itself, so these are checked only for emptiness or not at all.
                    var dFact = item.Value.Values.ElementAt(0);

                    jsonLog = dFact.ToDictionary();
                    Assert.IsTrue(jsonLog.Count == 67, $"[{expectMsg}] Device Fact property count has changed [{jsonLog.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // No device leg may be linked to a queue interaction.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dbgo = new ExpandoObject();
                    dbgo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dbgo.InteractionKey = dFact.InteractionKey;
                    dbgo.QueueInteractionKey = dFact.QueueInteractionKey;
                    dbgo.OtherPartyDN = dFact.OtherPartyDN;

                    dbgo.GlobalCallID = dFact.GlobalCallID;
                    dbgo.NodeID = "2";
                    dbgo.DeviceID = "2303";

                    dbgo.DateKey = 20200505;
                    // Ringing 3 plus NonACDDuration 22 covers 111001 to 111026, the 25 seconds
                    // from this leg's TimeKey to its CompleteTimeStamp. The transfer-in consult
                    // duration equals the 22 seconds of talk time.
                    dbgo.NonACDRingingTime = 3;
                    dbgo.NonACDCount = 1;
                    dbgo.NonACDDuration = 22;
                    dbgo.TransferInCount = 1;
                    dbgo.TransferInFromDevice = 2301;
                    dbgo.TransferInConsultDuration = 22;
                    dbgo.TimeKey = 111001;
                    dbgo.CompleteTimeStamp = "20200505 111026";
                    AssertMock(jsonLog, dbgo, $"{expectMsg} DeviceFacts {item.Key} Leg {0}");
                    AssertFacts(jsonLog, dbgo, $"{expectMsg} DeviceFacts {item.Key} Leg {0}");
                    jsonLog.Clear();
                    jsonLog = null;
                }
                if (item.Key == "2301")
                {
                    // ElementAt(0) and ElementAt(1) rely on Values yielding the outbound leg first
                    // and the consult leg second; a different order would pair each leg with the
                    // other leg's expectation.
                    var dFact = item.Value.Values.ElementAt(0);

                    jsonLog = dFact.ToDictionary();
                    Assert.IsTrue(jsonLog.Count == 67, $"[{expectMsg}] Device Fact property count has changed [{jsonLog.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dbgo = new ExpandoObject();
                    dbgo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dbgo.InteractionKey = dFact.InteractionKey;
                    dbgo.QueueInteractionKey = dFact.QueueInteractionKey;
                    dbgo.OtherPartyDN = dFact.OtherPartyDN;

                    dbgo.GlobalCallID = dFact.GlobalCallID;
                    dbgo.NodeID = "2";
                    dbgo.DeviceID = "2301";

                    dbgo.DateKey = 20200505;
                    dbgo.OutCount = 1;
                    // Dial time 6 runs from 110916 to 110922. OutDuration 56 runs from the answer
                    // at 110922 to 111018, when 2302 hangs up, which is also this leg's
                    // CompleteTimeStamp. OutHoldDuration 17 runs from 111001 to 111018: the hold
                    // starts with the consult and ends at that hang-up.
                    dbgo.OutDialtime = 6;
                    dbgo.OutDuration = 56;
                    dbgo.OutHoldCount = 1;
                    dbgo.OutHoldDuration = 17;
                    dbgo.CompleteTimeStamp = "20200505 111018";
                    dbgo.TimeKey = 110916;
                    AssertMock(jsonLog, dbgo, $"{expectMsg} DeviceFacts {item.Key} Leg {0}");
                    AssertFacts(jsonLog, dbgo, $"{expectMsg} DeviceFacts {item.Key} Leg {0}");
                    jsonLog.Clear();
                    jsonLog = null;
                    dFact = item.Value.Values.ElementAt(1);

                    jsonLog = dFact.ToDictionary();
                    Assert.IsTrue(jsonLog.Count == 67, $"[{expectMsg}] Device Fact property count has changed [{jsonLog.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dbgo = new ExpandoObject();
                    dbgo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dbgo.InteractionKey = dFact.InteractionKey;
                    dbgo.QueueInteractionKey = dFact.QueueInteractionKey;
                    dbgo.OtherPartyDN = dFact.OtherPartyDN;

                    dbgo.GlobalCallID = dFact.GlobalCallID;
                    dbgo.NodeID = "2";
                    dbgo.DeviceID = "2301";

                    dbgo.DateKey = 20200505;
                    dbgo.TransferOutCount = 1;
                    // The consult leg starts at 111001, dials for 3 seconds, then talks for 14
                    // seconds until 111018. It completes and hangs up at 111026, the same moment
                    // the 2303 leg completes.
                    dbgo.TransferOutDialTime = 3;
                    dbgo.TransferOutConsultDuration = 14;
                    dbgo.TransferOutToDevice = 2303;
                    dbgo.CompleteTimeStamp = "20200505 111026";
                    dbgo.HangupTimeStamp = "20200505 111026";
                    dbgo.TimeKey = 111001;
                    AssertMock(jsonLog, dbgo, $"{expectMsg} DeviceFacts {item.Key} Leg {1}");
                    AssertFacts(jsonLog, dbgo, $"{expectMsg} DeviceFacts {item.Key} Leg {1}");
                    jsonLog.Clear();
                    jsonLog = null;

                }
                if (item.Key == "2302")
                {
                    var dFact = item.Value.Values.ElementAt(0);

                    jsonLog = dFact.ToDictionary();
                    Assert.IsTrue(jsonLog.Count == 67, $"[{expectMsg}] Device Fact property count has changed [{jsonLog.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dbgo = new ExpandoObject();
                    dbgo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dbgo.InteractionKey = dFact.InteractionKey;
                    dbgo.QueueInteractionKey = dFact.QueueInteractionKey;
                    dbgo.OtherPartyDN = dFact.OtherPartyDN;

                    dbgo.GlobalCallID = dFact.GlobalCallID;
                    dbgo.NodeID = "2";
                    dbgo.DeviceID = "2302";

                    dbgo.DateKey = 20200505;
                    // 2302 rings for the same 6 seconds that 2301 dials and talks for the same 56
                    // seconds. It is the only party whose hangup, at 111018, comes before the
                    // interaction end.
                    dbgo.NonACDRingingTime = 6;
                    dbgo.NonACDCount = 1;
                    dbgo.NonACDDuration = 56;
                    dbgo.TimeKey = 110916;
                    dbgo.CompleteTimeStamp = "20200505 111018";
                    dbgo.HangupTimeStamp = "20200505 111018";
                    AssertMock(jsonLog, dbgo, $"{expectMsg} DeviceFacts {item.Key} Leg {0}");
                    AssertFacts(jsonLog, dbgo, $"{expectMsg} DeviceFacts {item.Key} Leg {0}");
                    jsonLog.Clear();
                    jsonLog = null;

                }
            }

            // Merged facts hold one entry per device, with 2301's two legs folded into a single
            // fact.
            var allMergedDeviceFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(allMergedDeviceFacts.Count, 3, "MergedDevicesFacts.Count");
            // Each of the three devices must be present, so a missing device fails here rather
            // than being skipped by the loop below.
            Assert.IsNotNull(allMergedDeviceFacts.Find(item => item.DeviceID == "2303"));
            Assert.IsNotNull(allMergedDeviceFacts.Find(item => item.DeviceID == "2302"));
            Assert.IsNotNull(allMergedDeviceFacts.Find(item => item.DeviceID == "2301"));

            foreach (var dFact in allMergedDeviceFacts)
            {
                if (dFact.DeviceID == "2303")
                {
                    jsonLog = dFact.ToDictionary();
                    Assert.IsTrue(jsonLog.Count == 67, $"[{expectMsg}] Device Fact property count has changed [{jsonLog.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dbgo = new ExpandoObject();
                    // Unlike the per-leg checks, merged expectations leave out OtherPartyDN and
                    // GlobalCallID.
                    dbgo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dbgo.InteractionKey = dFact.InteractionKey;
                    dbgo.QueueInteractionKey = dFact.QueueInteractionKey;

                    dbgo.NodeID = "2";
                    dbgo.DeviceID = "2303";

                    dbgo.DateKey = 20200505;
                    dbgo.NonACDRingingTime = 3;
                    dbgo.NonACDCount = 1;
                    dbgo.NonACDDuration = 22;
                    dbgo.TransferInCount = 1;
                    dbgo.TransferInFromDevice = 2301;
                    dbgo.TransferInConsultDuration = 22;
                    dbgo.TimeKey = 111001;
                    dbgo.CompleteTimeStamp = "20200505 111026";
                    AssertMock(jsonLog, dbgo, $"{expectMsg} MergedDeviceFacts {dFact.DeviceID}");
                    AssertFacts(jsonLog, dbgo, $"{expectMsg} MergedDeviceFacts {dFact.DeviceID}");
                    // Keys are tied to the device, not to loop position: DeviceFacts1 is 2303,
                    // DeviceFacts2 is 2301 and DeviceFacts3 is 2302.
                    mCallBible.Facts.Add("DeviceFacts1", dbgo);
                    jsonLog.Clear();
                    jsonLog = null;
                }
                if (dFact.DeviceID == "2301")
                {
                    jsonLog = dFact.ToDictionary();
                    Assert.IsTrue(jsonLog.Count == 67, $"[{expectMsg}] Device Fact property count has changed [{jsonLog.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");

                    dbgo = new ExpandoObject();
                    dbgo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dbgo.InteractionKey = dFact.InteractionKey;
                    dbgo.QueueInteractionKey = dFact.QueueInteractionKey;

                    dbgo.NodeID = "2";
                    dbgo.DeviceID = "2301";

                    dbgo.DateKey = 20200505;
                    // The merged 2301 fact carries both the outbound counters of leg 0 and the
                    // transfer-out counters of leg 1. TimeKey 110916 comes from the first leg,
                    // while CompleteTimeStamp and HangupTimeStamp of 111026 come from the second;
                    // leg 0 on its own completed at 111018.
                    dbgo.OutCount = 1;
                    dbgo.OutDialtime = 6;
                    dbgo.OutDuration = 56;
                    dbgo.OutHoldCount = 1;
                    dbgo.OutHoldDuration = 17;
                    dbgo.CompleteTimeStamp = "20200505 111026";
                    dbgo.HangupTimeStamp = "20200505 111026";
                    dbgo.TimeKey = 110916;
                    dbgo.TransferOutCount = 1;
                    dbgo.TransferOutDialTime = 3;
                    dbgo.TransferOutConsultDuration = 14;
                    dbgo.TransferOutToDevice = 2303;
                    AssertMock(jsonLog, dbgo, $"{expectMsg} MergedDeviceFacts {dFact.DeviceID}");
                    AssertFacts(jsonLog, dbgo, $"{expectMsg} MergedDeviceFacts {dFact.DeviceID}");
                    mCallBible.Facts.Add("DeviceFacts2", dbgo);
                    jsonLog.Clear();
                    jsonLog = null;
                }

                if (dFact.DeviceID == "2302")
                {
                    jsonLog = dFact.ToDictionary();
                    Assert.IsTrue(jsonLog.Count == 67, $"[{expectMsg}] Device Fact property count has changed [{jsonLog.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");

                    dbgo = new ExpandoObject();

                    dbgo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dbgo.InteractionKey = dFact.InteractionKey;
                    dbgo.QueueInteractionKey = dFact.QueueInteractionKey;

                    dbgo.NodeID = "2";
                    dbgo.DeviceID = "2302";

                    dbgo.DateKey = 20200505;
                    // For the single-leg devices 2302 and 2303, the merged expectations match the
                    // per-leg ones apart from the two omitted fields.
                    dbgo.NonACDRingingTime = 6;
                    dbgo.NonACDCount = 1;
                    dbgo.NonACDDuration = 56;
                    dbgo.TimeKey = 110916;
                    dbgo.CompleteTimeStamp = "20200505 111018";
                    dbgo.HangupTimeStamp = "20200505 111018";
                    AssertMock(jsonLog, dbgo, $"{expectMsg} MergedDeviceFacts {dFact.DeviceID}");
                    AssertFacts(jsonLog, dbgo, $"{expectMsg} MergedDeviceFacts {dFact.DeviceID}");
                    mCallBible.Facts.Add("DeviceFacts3", dbgo);
                    jsonLog.Clear();
                    jsonLog = null;
                }
            }
        }

        #endregion
    }
}
