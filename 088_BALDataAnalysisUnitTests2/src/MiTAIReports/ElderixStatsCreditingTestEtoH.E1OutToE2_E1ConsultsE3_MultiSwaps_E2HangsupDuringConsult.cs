/*
 * Checks the facts produced for one call scenario. In the expected values, 2301 calls 2302, 2301
 * then consults 2303, and 2302 hangs up before 2303 does. The test registers three agents and two
 * queues, loads the stats manager, and fetches the stats using this method's own name. It then
 * compares the interaction, customer, queue, per-leg device and merged device facts with expected
 * values. Each group is flattened with ToDictionary, checked for an exact property count, and
 * compared with an ExpandoObject of expected values through AssertMock and AssertFacts. Several
 * finished mocks are stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;

using MitaiCallStats = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts.MitaiCallStats;
using InteractionFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.InteractionFacts;
using CustomerFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.CustomerFacts;
using Devices = jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
    {
        #region E1 out to E2,  E1 consults E3, multi swaps, E2 hangsup during consult

        [Test]
        public void E1OutToE2_E1ConsultsE3_MultiSwaps_E2HangsupDuringConsult()
        {
            // Each agent is registered with the last argument "2", the same value that every
            // device mock below expects as NodeID.
            yf.AddAgent(Devices.Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Devices.Global.YoursiteDS, 2302, true, true, "2");
            yf.AddAgent(Devices.Global.YoursiteDS, 2303, true, true, "2");

            // Two queues are attached to media server "1". Even so, the test expects zero queue
            // facts and an empty QueueInteractionKey on every device fact, so no part of this call
            // is expected to be counted against a queue.
            yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "P302", "3302");

            // Load is called only after all the agent and queue registrations above, so the loaded
            // state includes that setup.
            statsMgr.Load();

            // The current method name is the key handed to GetStats, so renaming this test changes
            // which stats are fetched. TESTLINE reuses the name to prefix every assertion message.
            var TESTCASE = MethodBase.GetCurrentMethod().Name;
            var mitaiStats = GetStats(TESTCASE);
            Assert.IsNotNull(mitaiStats);

            #region InteractionFacts

            var TESTLINE = String.Format("CallScenarioCrediting.{0}", TESTCASE);

            dynamic mockFacts = new ExpandoObject();

            // A count of 6 pins the interaction fact's property set. Adding or removing a property
            // fails here before any values are compared.
            var factsINTR = mitaiStats.InteractionFacts.ToDictionary(true);
            Assert.IsTrue(factsINTR.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", TESTLINE, factsINTR.Count));
            mockFacts = new ExpandoObject();
            // InteractionID is copied from the actual facts, so only the ANI, DNIS, times and
            // caller ID are real expectations. The span 131351 to 131619 is 148 seconds. EndTime
            // equals the latest device completion below, 2303 at 131619.
            mockFacts.InteractionID = mitaiStats.InteractionFacts.InteractionID;
            mockFacts.ANI = "2301";
            mockFacts.DNIS = "2302";
            mockFacts.StartTime = "20200505 131351";
            mockFacts.EndTime = "20200505 131619";
            mockFacts.CallerID = "Morgan 01 01";
            // Both helpers get the same dictionary, mock and label. The label names the fact group
            // so a failure shows which section broke.
            AssertMock(factsINTR, mockFacts, String.Format("{0} InteractionFacts", TESTLINE));
            AssertFacts(factsINTR, mockFacts, String.Format("{0} InteractionFacts", TESTLINE));

            // Clean it up
            mCallBible.Facts.Add("InteractionFacts", mockFacts);
            factsINTR.Clear();
            factsINTR = null;

            #endregion

            #region CutomerFacts

            var factsCUST = mitaiStats.CustomerFacts.ToDictionary();
            // The key is asserted non-empty before it is copied into the mock. Copying alone would
            // let an empty key pass the comparison.
            Assert.IsTrue(mitaiStats.CustomerFacts.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // A count of 13 pins the customer fact's property set, in the same way as the
            // interaction count above.
            Assert.IsTrue(factsCUST.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", TESTLINE, factsCUST.Count));

            mockFacts = new ExpandoObject();
            mockFacts.InteractionKey = mitaiStats.CustomerFacts.InteractionKey;
            mockFacts.CallerNumber = "2301";
            mockFacts.IsInternal = true;
            // OtherPartyDN is the consult target 2303, not the dialled 2302 held in DNIS.
            mockFacts.OtherPartyDN = "2303";
            mockFacts.GlobalCallID = "E65DAB6BB9020078E8F6";
            mockFacts.OfferedTimeStamp = "20200505 131351";
            // Answered 131359 is offered 131351 plus 8 seconds. That matches the 8-second
            // OutDialtime on 2301 and the NonACDRingingTime on 2302.
            mockFacts.AnsweredTimeStamp = "20200505 131359";
            mockFacts.CompletedTimeStamp = "20200505 131619";
            // DateKey and TimeKey are the numeric date and time parts of OfferedTimeStamp:
            // "20200505 131351" gives 20200505 and 131351.
            mockFacts.DateKey = 20200505;
            mockFacts.TimeKey = 131351;
            AssertMock(factsCUST, mockFacts, String.Format("{0} CustomerFacts", TESTLINE));
            AssertFacts(factsCUST, mockFacts, String.Format("{0} CustomerFacts", TESTLINE));

            // Clean it up
            mCallBible.Facts.Add("CustomerFacts", mockFacts);
            factsCUST.Clear();
            factsCUST = null;

            #endregion

            #region QueueFacts

            // Zero queue facts confirms that the queues registered above take no part in this
            // call.
            Assert.AreEqual(mitaiStats.QueueFacts.Count, 0, "allQueueFacts.Count");

            #endregion

            #region DeviceFacts


            var allDevicesFacts = mitaiStats.DeviceFacts;
            // 2301 is expected to hold two legs, the outbound call and the consult, while 2302 and
            // 2303 hold one leg each. The ElementAt reads below depend on these counts.
            Assert.AreEqual(allDevicesFacts.Count, 3, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 2, "AllDevicesFacts[2301].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2302"), "AllDevicesFacts.ContainsKey(2302)");
            Assert.AreEqual(allDevicesFacts["2302"].Values.Count, 1, "AllDevicesFacts[2302].Values.Count");            
            Assert.IsTrue(allDevicesFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(allDevicesFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");
            
            // Devices are picked by key, so dictionary order does not matter here. Within 2301,
            // however, the legs are read by position, which relies on the order of Values.
            foreach (var ADK in allDevicesFacts)
            {
                if (ADK.Key =="2303")
                {
                    // 2303 has a single leg. TimeKey 131435 plus the 4-second ring gives 13:14:39,
                    // and from there to 131619 is 100 seconds, which is both NonACDDuration and
                    // TransferInConsultDuration.
                    var dFact = ADK.Value.Values.ElementAt(0);

                    var factsDEVICE00 = dFact.ToDictionary();
                    Assert.IsTrue(factsDEVICE00.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", 
                        TESTLINE, factsDEVICE00.Count));

                    // Keys are first asserted empty or non-empty and then copied into the mock,
                    // along with OtherPartyDN and GlobalCallID. Those copied fields match
                    // themselves, so only the fixed values below carry real expectations.
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mockFacts = new ExpandoObject();
                    mockFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mockFacts.InteractionKey = dFact.InteractionKey;
                    mockFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    mockFacts.OtherPartyDN = dFact.OtherPartyDN;
                    mockFacts.GlobalCallID = dFact.GlobalCallID;
                    mockFacts.NodeID = "2";
                    mockFacts.DeviceID = "2303";
                    mockFacts.DateKey = 20200505;
                    // The 4-second ring equals TransferOutDialTime on 2301's second leg, which
                    // dials this device.
                    mockFacts.NonACDRingingTime = 4;
                    mockFacts.NonACDCount = 1;
                    mockFacts.NonACDDuration = 100;
                    mockFacts.TransferInCount = 1;
                    // TransferInFromDevice 2301 pairs with TransferOutToDevice 2303 on 2301's
                    // second leg. Together they link the two ends of the consult.
                    mockFacts.TransferInFromDevice = 2301;
                    mockFacts.TransferInConsultDuration = 100;
                    mockFacts.TimeKey = 131435;
                    mockFacts.CompleteTimeStamp = "20200505 131619";
                    mockFacts.HangupTimeStamp = "20200505 131619";
                    AssertMock(factsDEVICE00, mockFacts, String.Format("{0} DeviceFacts {1} Leg {2}", TESTLINE, ADK.Key, 0));
                    AssertFacts(factsDEVICE00, mockFacts, String.Format("{0} DeviceFacts {1} Leg {2}", TESTLINE, ADK.Key, 0));
                    // Clean it up
                    factsDEVICE00.Clear();
                    factsDEVICE00 = null;
                }

                if (ADK.Key =="2301")
                {
                    // Leg 0 of 2301 is the outbound call. TimeKey 131351 plus OutDialtime 8 gives
                    // answer at 131359, and from there to 131604 is 125 seconds. That equals
                    // OutDuration and 2302's NonACDDuration, so this leg ends when 2302 hangs up.
                    var dFach = ADK.Value.Values.ElementAt(0);

                    var factsDEVICE01 = dFach.ToDictionary();
                    Assert.IsTrue(factsDEVICE01.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]",
                        TESTLINE, factsDEVICE01.Count));

                    Assert.IsTrue(dFach.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFach.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFach.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mockFacts = new ExpandoObject();
                    mockFacts.DeviceInteractionKey = dFach.DeviceInteractionKey;
                    mockFacts.InteractionKey = dFach.InteractionKey;
                    mockFacts.QueueInteractionKey = dFach.QueueInteractionKey;
                    mockFacts.OtherPartyDN = dFach.OtherPartyDN;
                    mockFacts.GlobalCallID = dFach.GlobalCallID;
                    mockFacts.NodeID = "2";
                    mockFacts.DeviceID = "2301";
                    mockFacts.DateKey = 20200505;
                    mockFacts.OutCount = 1;
                    mockFacts.OutDialtime = 8;
                    mockFacts.OutDuration = 125;
                    // Three holds totalling 62 seconds are expected on the outbound leg. These are
                    // fixed values, not derived from other fields here.
                    mockFacts.OutHoldCount = 3;
                    mockFacts.OutHoldDuration = 62;
                    mockFacts.CompleteTimeStamp = "20200505 131604";
                    mockFacts.TimeKey = 131351;

                    // The label uses leg index 0 to match ElementAt(0). The second leg below uses
                    // index 1.
                    AssertMock(factsDEVICE01, mockFacts, String.Format("{0} DeviceFacts {1} Leg {2}", TESTLINE, ADK.Key, 0));
                    AssertFacts(factsDEVICE01, mockFacts, String.Format("{0} DeviceFacts {1} Leg {2}", TESTLINE, ADK.Key, 0));
                    // Clean it up
                    factsDEVICE01.Clear();
                    factsDEVICE01 = null;

                    // Leg 1 of 2301 is the consult. It shares TimeKey 131435 and completion 131619
                    // with 2303's only leg.
                    var dFachh = ADK.Value.Values.ElementAt(1);

                    var factsDEVICE01h = dFachh.ToDictionary();
                    Assert.IsTrue(factsDEVICE01h.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]",
                        TESTLINE, factsDEVICE01h.Count));

                    Assert.IsTrue(dFachh.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFachh.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFachh.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mockFacts = new ExpandoObject();
                    mockFacts.DeviceInteractionKey = dFachh.DeviceInteractionKey;
                    mockFacts.InteractionKey = dFachh.InteractionKey;
                    mockFacts.QueueInteractionKey = dFachh.QueueInteractionKey;
                    mockFacts.OtherPartyDN = dFachh.OtherPartyDN;
                    mockFacts.GlobalCallID = dFachh.GlobalCallID;
                    mockFacts.NodeID = "2";
                    mockFacts.DeviceID = "2301";
                    mockFacts.DateKey = 20200505;
                    mockFacts.TransferOutCount = 1;
                    mockFacts.TransferOutDialTime = 4;
                    mockFacts.TransferOutConsultDuration = 58;
                    // Two consult holds totalling 27 seconds are expected on this leg, apart from
                    // the three outbound holds on leg 0.
                    mockFacts.TransferOutConsultHoldCount = 2;
                    mockFacts.TransferOutConsultHoldDuration = 27;
                    mockFacts.TransferOutToDevice = 2303;
                    // This leg completes at 131619, while leg 0 completed at 131604. The merged
                    // fact below keeps the later time.
                    mockFacts.CompleteTimeStamp = "20200505 131619";
                    mockFacts.TimeKey = 131435;

                    AssertMock(factsDEVICE01h, mockFacts, String.Format("{0} DeviceFacts {1} Leg {2}", TESTLINE, ADK.Key, 1));
                    AssertFacts(factsDEVICE01h, mockFacts, String.Format("{0} DeviceFacts {1} Leg {2}", TESTLINE, ADK.Key, 1));
                    // Clean it up
                    factsDEVICE01h.Clear();
                    factsDEVICE01h = null;
                }

                if (ADK.Key =="2302")
                {
                    // 2302 has one leg. Its 8-second ring matches 2301's OutDialtime, and its
                    // 125-second duration matches OutDuration. It completes and hangs up at
                    // 131604, 15 seconds before the interaction ends at 131619.
                    var dFach = ADK.Value.Values.ElementAt(0);

                    var factsDEVICE01 = dFach.ToDictionary();
                    Assert.IsTrue(factsDEVICE01.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]",
                        TESTLINE, factsDEVICE01.Count));

                    Assert.IsTrue(dFach.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFach.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFach.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mockFacts = new ExpandoObject();
                    mockFacts.DeviceInteractionKey = dFach.DeviceInteractionKey;
                    mockFacts.InteractionKey = dFach.InteractionKey;
                    mockFacts.QueueInteractionKey = dFach.QueueInteractionKey;
                    mockFacts.OtherPartyDN = dFach.OtherPartyDN;
                    mockFacts.GlobalCallID = dFach.GlobalCallID;
                    mockFacts.NodeID = "2";
                    mockFacts.DeviceID = "2302";
                    mockFacts.DateKey = 20200505;
                    mockFacts.NonACDRingingTime = 8;
                    mockFacts.NonACDCount = 1;
                    mockFacts.NonACDDuration = 125;
                    mockFacts.TimeKey = 131351;
                    mockFacts.CompleteTimeStamp = "20200505 131604";
                    mockFacts.HangupTimeStamp = "20200505 131604";

                    AssertMock(factsDEVICE01, mockFacts, String.Format("{0} DeviceFacts {1} Leg {2}", TESTLINE, ADK.Key, 0));
                    AssertFacts(factsDEVICE01, mockFacts, String.Format("{0} DeviceFacts {1} Leg {2}", TESTLINE, ADK.Key, 0));
                    // Clean it up
                    factsDEVICE01.Clear();
                    factsDEVICE01 = null;
                }
            }
            /*/^^^^^^^^^ per Leg ^^^^^^^^^^^^/*/

            // Clean it up
            // None

            #endregion

            #region mergedMethods

            var fact = mitaiStats.MergedDeviceFacts;

            // Merged facts are a list with one entry per device, found by DeviceID, so 2301's two
            // legs collapse into one entry.
            Assert.AreEqual(fact.Count, 3, "MergedDevicesFacts.Count");
            Assert.IsNotNull(fact.Find(item => item.DeviceID == "2303"));
            Assert.IsNotNull(fact.Find(item => item.DeviceID == "2302"));
            Assert.IsNotNull(fact.Find(item => item.DeviceID == "2301"));

            // As with the per-leg checks, each merged entry is picked by DeviceID, so list order
            // does not matter.
            foreach (var fact1 in fact)
            {
                if (fact1.DeviceID =="2303")
                {
                    var factsDEVICE0 = fact1.ToDictionary();
                    Assert.IsTrue(factsDEVICE0.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]",
                        TESTLINE, factsDEVICE0.Count));

                    Assert.IsTrue(fact1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(fact1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mockFacts = new ExpandoObject();
                    // Unlike the per-leg mocks, the merged mocks do not copy OtherPartyDN or
                    // GlobalCallID.
                    mockFacts.DeviceInteractionKey = fact1.DeviceInteractionKey;
                    mockFacts.InteractionKey = fact1.InteractionKey;
                    mockFacts.QueueInteractionKey = fact1.QueueInteractionKey;
                    mockFacts.NodeID = "2";
                    mockFacts.DeviceID = "2303";
                    mockFacts.DateKey = 20200505;
                    // The merged values for 2303 are the same as its single leg, since there is
                    // nothing to combine.
                    mockFacts.NonACDRingingTime = 4;
                    mockFacts.NonACDCount = 1;
                    mockFacts.NonACDDuration = 100;
                    mockFacts.TransferInCount = 1;
                    mockFacts.TransferInFromDevice = 2301;
                    mockFacts.TransferInConsultDuration = 100;
                    mockFacts.TimeKey = 131435;
                    mockFacts.CompleteTimeStamp = "20200505 131619";
                    mockFacts.HangupTimeStamp = "20200505 131619";

                    AssertMock(factsDEVICE0, mockFacts, String.Format("{0} MergedDeviceFacts {1}", TESTLINE, fact1.DeviceID));
                    AssertFacts(factsDEVICE0, mockFacts, String.Format("{0} MergedDeviceFacts {1}", TESTLINE, fact1.DeviceID));
                    // Clean it up
                    mCallBible.Facts.Add("DeviceFacts1", mockFacts);
                    factsDEVICE0.Clear();
                    factsDEVICE0 = null;
                }

                if (fact1.DeviceID == "2301")
                {
                    var factDEVICE1 = fact1.ToDictionary();
                    Assert.IsTrue(factDEVICE1.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]",
                        TESTLINE, factDEVICE1.Count));

                    Assert.IsTrue(fact1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(fact1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");
                    mockFacts = new ExpandoObject();
                    mockFacts.DeviceInteractionKey = fact1.DeviceInteractionKey;
                    mockFacts.InteractionKey = fact1.InteractionKey;
                    mockFacts.QueueInteractionKey = fact1.QueueInteractionKey;
                    // The merged 2301 entry combines both legs. It takes the Out fields and
                    // TimeKey 131351 from leg 0, and the TransferOut fields from leg 1. Its
                    // CompleteTimeStamp is leg 1's 131619 rather than leg 0's 131604.
                    mockFacts.NodeID = "2";
                    mockFacts.DeviceID = "2301";
                    mockFacts.DateKey = 20200505;
                    mockFacts.OutCount = 1;
                    mockFacts.OutDialtime = 8;
                    mockFacts.OutDuration = 125;
                    mockFacts.OutHoldCount = 3;
                    mockFacts.OutHoldDuration = 62;
                    mockFacts.CompleteTimeStamp = "20200505 131619";
                    mockFacts.TimeKey = 131351;
                    // These transfer values are exactly those of the consult leg, so a change to
                    // either leg's expectations must be mirrored here.
                    mockFacts.TransferOutCount = 1;
                    mockFacts.TransferOutDialTime = 4;
                    mockFacts.TransferOutConsultDuration = 58;
                    mockFacts.TransferOutConsultHoldCount = 2;
                    mockFacts.TransferOutConsultHoldDuration = 27;
                    mockFacts.TransferOutToDevice = 2303;
                    AssertMock(factDEVICE1, mockFacts, String.Format("{0} MergedDeviceFacts {1}", TESTLINE, fact1.DeviceID));
                    AssertFacts(factDEVICE1, mockFacts, String.Format("{0} MergedDeviceFacts {1}", TESTLINE, fact1.DeviceID));
                    // Clean it up
                    mCallBible.Facts.Add("DeviceFacts2", mockFacts);
                    factDEVICE1.Clear();
                    factDEVICE1 = null;
                }

                if (fact1.DeviceID =="2302")
                {
                    var factDEVICE2 = fact1.ToDictionary();
                    Assert.IsTrue(factDEVICE2.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]",
                        TESTLINE, factDEVICE2.Count));

                    Assert.IsTrue(fact1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(fact1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");
                    mockFacts = new ExpandoObject();
                    mockFacts.DeviceInteractionKey = fact1.DeviceInteractionKey;
                    mockFacts.InteractionKey = fact1.InteractionKey;
                    mockFacts.QueueInteractionKey = fact1.QueueInteractionKey;
                    mockFacts.NodeID = "2";
                    mockFacts.DeviceID = "2302";
                    mockFacts.DateKey = 20200505;
                    // The merged values for 2302 are the same as its single leg, including the
                    // 131604 hang-up that ends the outbound leg of 2301.
                    mockFacts.NonACDRingingTime = 8;
                    mockFacts.NonACDCount = 1;
                    mockFacts.NonACDDuration = 125;
                    mockFacts.TimeKey = 131351;
                    mockFacts.CompleteTimeStamp = "20200505 131604";
                    mockFacts.HangupTimeStamp = "20200505 131604";

                    AssertMock(factDEVICE2, mockFacts, String.Format("{0} MergedDeviceFacts {1}", TESTLINE, fact1.DeviceID));
                    AssertFacts(factDEVICE2, mockFacts, String.Format("{0} MergedDeviceFacts {1}", TESTLINE, fact1.DeviceID));
                    // Clean it up
                    mCallBible.Facts.Add("DeviceFacts3", mockFacts);
                    factDEVICE2.Clear();
                    factDEVICE2 = null;
                }
            }

            #endregion
        }


        #endregion

    }
}
