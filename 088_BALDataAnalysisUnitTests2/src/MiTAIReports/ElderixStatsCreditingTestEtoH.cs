/*
 * Checks how one call scenario is credited, from setup through every fact level. It registers an
 * agent and two messaging ports, loads stats, and fetches the MitaiCallStats for this test using
 * the test's own method name. It then checks the interaction fact, the customer fact, both legs of
 * each device and the merged fact for each device. Each check turns a fact into a dictionary,
 * asserts its property count, and passes it with an ExpandoObject of expected values to AssertMock
 * and AssertFacts. The expected objects for the interaction, customer and merged facts are also
 * stored in mCallBible.Facts, and the locals iDict and iFact are reused for every section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports {
    [TestFixture()]
    partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent {

        /// <summary>
        /// The expected values describe two devices with two legs each. Device 414003 has an
        /// outgoing leg to 95550101234 and a transfer leg whose other party is 465937. Device
        /// 465937 has a non-ACD leg from 414003 and a transfer leg to 458531.
        /// </summary>
        [Test()]
        public void E1OutExtrn_ConsultUnMonitored_WithVM() {

            // The agent number 414003 is the same value later expected as the ANI, the
            // CallerNumber and a DeviceID, so these literals must change together.
            yf.AddAgent(Global.YoursiteDS, int
                .Parse("414003"), true, true, "1");

            // Both ports are added on media server "3". Port 465937 later shows NodeID "3", and
            // port 465819 appears as a transfer target.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["3"].PKey,
                                "465937");

            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["3"].PKey,
                                "465819");

            // Load runs only after the agent and both ports have been added above.
            statsMgr.Load();

            // The test's own method name is passed to GetStats and used in aKey, so renaming the
            // method changes which stats are requested.
            string current = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(current);
            Assert.IsNotNull(stats);
            // aKey starts every failure message below, so a failed assertion names this scenario
            // and the fact being checked.
            string aKey = string.Format("CallScenarioCrediting.{0}", current);

            // InteractionFacts
            dynamic iFact = new System.Dynamic.ExpandoObject();
            InteractionFacts intFact = stats.InteractionFacts;
            var iDict = intFact.ToDictionary(true);
            // This count guard fails as soon as InteractionFacts gains or loses a property, before
            // any value is compared. That signals the expected object below needs updating.
            Assert.IsTrue(iDict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", aKey, iDict.Count));

            iFact = new System.Dynamic.ExpandoObject();
            // InteractionID is copied from the actual fact, so it always matches. The fixed
            // literals that follow carry the real expectations.
            iFact.InteractionID = intFact.InteractionID;
            // StartTime equals the customer's OfferedTimeStamp, and EndTime equals its
            // CompletedTimeStamp and HangUpTimeStamp. All of them use the "yyyyMMdd HHmmss"
            // layout.
            iFact.StartTime = "20201202 164348";
            iFact.EndTime = "20201202 171030";
            iFact.DNIS = "95550101234";
            iFact.ANI = "414003";
            iFact.CallerID = "P.Sample";
            AssertMock(iDict, iFact, string.Format("{0} InteractionFact", aKey));
            AssertFacts(iDict, iFact, string.Format("{0} InteractionFact", aKey));
            mCallBible.Facts.Add("InteractionFacts", iFact);
            intFact = null;


            // Customer Tests
            iDict.Clear();
            iDict = null;
            CustomerFacts eFact = stats.CustomerFacts;
            iDict = eFact.ToDictionary();
            // The key is checked here for being non-empty because the expected object copies it
            // from the actual fact and could never catch an empty value.
            Assert.IsTrue(eFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // ToDictionary is called here without the true argument passed for the interaction
            // fact, and the guarded count is 13.
            Assert.IsTrue(iDict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", aKey, iDict.Count));

            iFact = new System.Dynamic.ExpandoObject();
            iFact.InteractionKey = eFact.InteractionKey;
            iFact.OtherPartyDN = "95550101234";
            iFact.GlobalCallID = "42F3038A2D6104D1D77F";
            iFact.CallerNumber = "414003";
            iFact.IsInternal = true.ToString();
            iFact.HoldDuration = "3";
            iFact.HoldCount = "1";
            iFact.OfferedTimeStamp = "20201202 164348";
            // The gap from offered (16:43:48) to answered (16:43:57) is 9 seconds, the same as the
            // OutDialtime expected for device 414003's first leg.
            iFact.AnsweredTimeStamp = "20201202 164357";
            iFact.CompletedTimeStamp = "20201202 171030";
            iFact.HangUpTimeStamp = "20201202 171030";
            // DateKey and TimeKey are the date and time halves of OfferedTimeStamp "20201202
            // 164348".
            iFact.DateKey = "20201202";
            iFact.TimeKey = "164348";
            AssertMock(iDict, iFact, string.Format("{0} CustomerFact", aKey));
            AssertFacts(iDict, iFact, string.Format("{0} CustomerFact", aKey));
            mCallBible.Facts.Add("CustomerFacts", iFact);
            eFact = null;
            iDict.Clear();
            iDict = null;



            // new DeviceFacts AllDevicesFacts getter
            var DevicesFacts = stats.DeviceFacts;
            // DeviceFacts is keyed by device ID, and each entry holds that device's legs. Exactly
            // two devices with two legs each are expected.
            Assert.AreEqual(DevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(DevicesFacts.ContainsKey("414003"), "AllDevicesFacts.ContainsKey(414003)");
            Assert.AreEqual(DevicesFacts["414003"].Values.Count, 2, "AllDevicesFacts[414003].Values.Count");
            Assert.IsTrue(DevicesFacts.ContainsKey("465937"), "AllDevicesFacts.ContainsKey(465937)");
            Assert.AreEqual(DevicesFacts["465937"].Values.Count, 2, "AllDevicesFacts[465937].Values.Count");

            // i numbers the merged facts stored in mCallBible, so the keys DeviceFacts1 and
            // DeviceFacts2 follow the enumeration order of MergedDeviceFacts, not device ID order.
            int i = 1;
            // Keys other than the two checked in this loop pass through without being examined.
            // The count assertions above are what limit the devices to these two.
            foreach (var kvp in DevicesFacts) {
                // AgentFacts Part A
                if (kvp.Key == "414003") {
                    // Leg 0 and leg 1 are chosen by position, so these expectations depend on the
                    // order in which Values enumerates the legs.
                    var aFact = kvp.Value.Values.ElementAt<DeviceFacts>(0);
                    iDict = aFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aKey, iDict.Count));
                    Assert.IsTrue(aFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(aFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // No leg in this scenario is expected to carry a queue key, so
                    // QueueInteractionKey must stay empty while the other two keys are set.
                    Assert.IsTrue(aFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    iFact = new System.Dynamic.ExpandoObject();
                    iFact.DeviceInteractionKey = aFact.DeviceInteractionKey;
                    iFact.InteractionKey = aFact.InteractionKey;
                    iFact.QueueInteractionKey = aFact.QueueInteractionKey;
                    iFact.OtherPartyDN = "95550101234";
                    iFact.GlobalCallID = "42F3038A2D6104D1D77F";
                    iFact.NodeID = "1";
                    iFact.DeviceID = "414003";
                    iFact.OutCount = "1";
                    iFact.OutDialtime = "9";
                    // The value 1593 is the span from answered 16:43:57 to completion 17:10:30.
                    // That is 26 minutes 33 seconds, or 26 × 60 + 33 = 1593 seconds.
                    iFact.OutDuration = "1593";
                    iFact.OutHoldCount = "3";
                    iFact.OutHoldDuration = "744";
                    // The hang-up and complete times of this first leg match the interaction's
                    // EndTime, because the outgoing leg lasts until the call ends.
                    iFact.HangupTimeStamp = "20201202 171030";
                    iFact.CompleteTimeStamp = "20201202 171030";
                    iFact.DateKey = "20201202";
                    iFact.TimeKey = "164348";
                    AssertMock(iDict, iFact, string.Format("{0} DeviceFacts {1} Leg {2}", aKey, kvp.Key, 0));
                    AssertFacts(iDict, iFact, string.Format("{0} DeviceFacts {1} Leg {2}", aKey, kvp.Key, 0));
                    iDict.Clear();
                    iDict = null;

                    // AgentFacts Part B
                    aFact = kvp.Value.Values.ElementAt<DeviceFacts>(1);
                    // Leg 1 of 414003 carries only transfer counters, with no Out* values, and its
                    // own TimeKey of 164430.
                    iDict = aFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aKey, iDict.Count));
                    Assert.IsTrue(aFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(aFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(aFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    iFact = new System.Dynamic.ExpandoObject();
                    iFact.DeviceInteractionKey = aFact.DeviceInteractionKey;
                    iFact.InteractionKey = aFact.InteractionKey;
                    iFact.QueueInteractionKey = aFact.QueueInteractionKey;
                    iFact.OtherPartyDN = "465937";
                    iFact.GlobalCallID = "C1EB1E871B1704D28D0D";
                    iFact.NodeID = "1";
                    iFact.DeviceID = "414003";
                    iFact.TransferOutCount = "1";
                    // The value 51 is the span from this leg's start at 16:44:30 to its
                    // CompleteTimeStamp at 16:45:21.
                    iFact.TransferOutDialTime = "51";
                    iFact.TransferOutConsultDuration = "739";
                    iFact.TransferOutConsultHoldCount = "1";
                    iFact.TransferOutConsultHoldDuration = "170";
                    // The transfer target 465819 differs from this leg's OtherPartyDN 465937, and
                    // both were registered as messaging ports at the start.
                    iFact.TransferOutToDevice = "465819";
                    // These three TransferIn values are ints, while most other expected values are
                    // strings.
                    iFact.TransferInCount = 1;
                    iFact.TransferInFromDevice = 465937;
                    iFact.TransferInWasSupervised = 1;
                    iFact.CompleteTimeStamp = "20201202 164521";
                    iFact.DateKey = "20201202";
                    iFact.TimeKey = "164430";
                    AssertMock(iDict, iFact, string.Format("{0} DeviceFacts {1} Leg {2}", aKey, kvp.Key, 1));
                    AssertFacts(iDict, iFact, string.Format("{0} DeviceFacts {1} Leg {2}", aKey, kvp.Key, 1));
                    iDict.Clear();
                    iDict = null;
                }



                // Device 465937 is expected on node "3", matching the media server its port was
                // added on, while 414003 is on node "1".
                if (kvp.Key == "465937") {
                    var aFact = kvp.Value.Values.ElementAt<DeviceFacts>(0);
                    // Dictionary<string, string>
                    iDict = aFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aKey, iDict.Count));
                    Assert.IsTrue(aFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(aFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(aFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    iFact = new System.Dynamic.ExpandoObject();
                    iFact.DeviceInteractionKey = aFact.DeviceInteractionKey;
                    iFact.InteractionKey = aFact.InteractionKey;
                    iFact.QueueInteractionKey = aFact.QueueInteractionKey;
                    iFact.OtherPartyDN = "414003";
                    iFact.GlobalCallID = "42F3038A2D6104D1DAC1";
                    iFact.NodeID = "3";
                    iFact.DeviceID = "465937";
                    iFact.NonACDCount = "1";
                    // The value 51 covers the same span, 16:44:30 to 16:45:21, as the transfer
                    // dial time on 414003's second leg.
                    iFact.NonACDDuration = "51";
                    iFact.HangupTimeStamp = "20201202 164521";
                    iFact.CompleteTimeStamp = "20201202 164521";
                    iFact.DateKey = "20201202";
                    iFact.TimeKey = "164430";
                    AssertMock(iDict, iFact, string.Format("{0} DeviceFacts {1} Leg {2}", aKey, kvp.Key, 0));
                    AssertFacts(iDict, iFact, string.Format("{0} DeviceFacts {1} Leg {2}", aKey, kvp.Key, 0));
                    iDict.Clear();
                    iDict = null;

                    aFact = kvp.Value.Values.ElementAt<DeviceFacts>(1);
                    iDict = aFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aKey, iDict.Count));
                    Assert.IsTrue(aFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(aFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(aFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    iFact = new System.Dynamic.ExpandoObject();
                    iFact.DeviceInteractionKey = aFact.DeviceInteractionKey;
                    iFact.InteractionKey = aFact.InteractionKey;
                    iFact.QueueInteractionKey = aFact.QueueInteractionKey;
                    iFact.OtherPartyDN = "458531";
                    // This GlobalCallID differs from leg 0's, so the two legs of the device are
                    // told apart by more than position.
                    iFact.GlobalCallID = "C1EB1E871B1704D28CFD";
                    iFact.NodeID = "3";
                    iFact.DeviceID = "465937";
                    iFact.TransferOutCount = "1";
                    // A dial time of 1 is the span from TimeKey 16:45:20 to CompleteTimeStamp
                    // 16:45:21.
                    iFact.TransferOutDialTime = "1";
                    iFact.TransferOutToDevice = "458531";
                    iFact.TransferOutWasSupervised = "1";
                    iFact.TransferOutResultIsTransferred = 1;
                    iFact.HangupTimeStamp = "20201202 164521";
                    iFact.CompleteTimeStamp = "20201202 164521";
                    iFact.DateKey = "20201202";
                    iFact.TimeKey = "164520";
                    AssertMock(iDict, iFact, string.Format("{0} DeviceFacts {1} Leg {2}", aKey, kvp.Key, 1));
                    AssertFacts(iDict, iFact, string.Format("{0} DeviceFacts {1} Leg {2}", aKey, kvp.Key, 1));
                    iDict.Clear();
                    iDict = null;
                }
            }


            // MergedDeviceFacts 
            var mergedDevFacts = stats.MergedDeviceFacts;
            // The merged list is expected to hold exactly one fact per device. Find on each device
            // ID shows that both devices are present.
            Assert.AreEqual(mergedDevFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevFacts.Find(item => item.DeviceID == "414003"));
            Assert.IsNotNull(mergedDevFacts.Find(item => item.DeviceID == "465937"));

            foreach (var dFact in mergedDevFacts) {

                if (dFact.DeviceID == "414003") {
                    iDict = dFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aKey, iDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The assertion checks that QueueInteractionKey is empty, as on the per-leg
                    // facts.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    iFact = new System.Dynamic.ExpandoObject();
                    iFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    iFact.InteractionKey = dFact.InteractionKey;
                    iFact.QueueInteractionKey = dFact.QueueInteractionKey;
                    // The merged 414003 fact combines the Out* values from leg 0 with the
                    // TransferIn and TransferOut values from leg 1. It keeps leg 0's timestamps
                    // and its TimeKey of 164348, and the expected object sets no OtherPartyDN or
                    // GlobalCallID.
                    iFact.NodeID = "1";
                    iFact.DeviceID = "414003";
                    iFact.OutCount = "1";
                    iFact.OutDialtime = "9";
                    iFact.OutDuration = "1593";
                    iFact.OutHoldCount = "3";
                    iFact.OutHoldDuration = "744";
                    iFact.TransferInCount = 1;
                    iFact.TransferInFromDevice = 465937;
                    iFact.TransferInWasSupervised = 1;
                    iFact.TransferOutCount = "1";
                    iFact.TransferOutDialTime = "51";
                    iFact.TransferOutConsultDuration = "739";
                    iFact.TransferOutConsultHoldCount = "1";
                    iFact.TransferOutConsultHoldDuration = "170";
                    iFact.TransferOutToDevice = "465819";
                    iFact.HangupTimeStamp = "20201202 171030";
                    iFact.CompleteTimeStamp = "20201202 171030";
                    iFact.DateKey = "20201202";
                    iFact.TimeKey = "164348";
                    AssertMock(iDict, iFact, string.Format("{0} MergedDeviceFacts {1}", aKey, dFact.DeviceID));
                    AssertFacts(iDict, iFact, string.Format("{0} MergedDeviceFacts {1}", aKey, dFact.DeviceID));
                    // Merged expectations are stored under numbered keys built from i, which
                    // advances only when a stored fact matches one of the two device IDs.
                    mCallBible.Facts.Add(string.Format("DeviceFacts{0}", i++), iFact);
                    iDict.Clear();
                    iDict = null;
                }

                if (dFact.DeviceID == "465937") {
                    iDict = dFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aKey, iDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    iFact = new System.Dynamic.ExpandoObject();
                    iFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    iFact.InteractionKey = dFact.InteractionKey;
                    iFact.QueueInteractionKey = dFact.QueueInteractionKey;
                    // The merged 465937 fact joins the NonACD values from leg 0 with the transfer
                    // values from leg 1. Its TimeKey is leg 0's 164430, not leg 1's 164520.
                    iFact.NodeID = "3";
                    iFact.DeviceID = "465937";
                    iFact.NonACDCount = "1";
                    iFact.NonACDDuration = "51";
                    iFact.TransferOutCount = "1";
                    iFact.TransferOutDialTime = "1";
                    iFact.TransferOutToDevice = "458531";
                    iFact.TransferOutWasSupervised = "1";
                    iFact.TransferOutResultIsTransferred = 1;
                    iFact.HangupTimeStamp = "20201202 164521";
                    iFact.CompleteTimeStamp = "20201202 164521";
                    iFact.DateKey = "20201202";
                    iFact.TimeKey = "164430";
                    AssertMock(iDict, iFact, string.Format("{0} MergedDeviceFacts {1}", aKey, dFact.DeviceID));
                    AssertFacts(iDict, iFact, string.Format("{0} MergedDeviceFacts {1}", aKey, dFact.DeviceID));
                    // This second numbered key takes whatever value i has reached, so its number
                    // depends on the position of this device in the merged list.
                    mCallBible.Facts.Add(string.Format("DeviceFacts{0}", i++), iFact);
                    iDict.Clear();
                    iDict = null;
                }
            }
        }

    }
}
