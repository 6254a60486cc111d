/*
 * Checks how the stats layer credits a call from agent device 2605 that dials 86135556001 and is
 * then transferred out to 86135555001. It registers the agent, reloads the stats manager and
 * fetches the stats keyed by this test's name. It then checks the interaction, customer, queue,
 * per-leg device and merged device facts in turn. Each group is flattened to a dictionary, guarded
 * by a property count, and compared with an ExpandoObject expectation through AssertMock and
 * AssertFacts. The interaction, customer and merged device expectations are recorded in
 * mCallBible.Facts.
 */
using BAL.DataAnalysis.UnitTests2;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Common;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void A1Out_BlindXferExternal()
        {
            dynamic call1 = new ExpandoObject();
            // Agent 2605 is registered before the stats manager reloads, and every device
            // assertion below is keyed by 2605.
            yf.AddAgent(Global.YoursiteDS, 2605, true, true, "1");
            this.statsMgr.Load();

            // The method name selects the stats in GetStats and prefixes every assertion message,
            // so renaming the test changes which stats are loaded.
            string currentMethod = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = this.GetStats(currentMethod);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            String mess = String.Format("CallScenarioCrediting.{0}", currentMethod);

            //Assert Caller Interaction Facts
            InteractionFacts iFact = stats.InteractionFacts;
            Dictionary<string, string> dFact = iFact.ToDictionary(true);
            // The count guard fails whenever InteractionFacts gains or loses a property, which
            // signals that the expectations below need review.
            Assert.IsTrue(dFact.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", mess, dFact.Count));

            call1 = new ExpandoObject();
            call1.InteractionID = iFact.InteractionID;
            call1.ANI = "2605";
            call1.DNIS = "86135556001";
            call1.StartTime = "20200427 122419";
            // Timestamps use the "yyyyMMdd HHmmss" form, so the interaction lasts 37 seconds, from
            // 12:24:19 to 12:24:56.
            call1.EndTime = "20200427 122456";
            // Both helpers receive the same flattened facts and expectation, labelled with the
            // fact group for failure messages.
            this.AssertMock(dFact, call1, mess + " InteractionFact");
            this.AssertFacts(dFact, call1, mess + " InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", call1);
            iFact = null;
            // dFact is reused for every fact group, so it is emptied and reassigned from the next
            // ToDictionary call.
            dFact.Clear();
            dFact = null;

            //Assert Caller Customer Facts
            CustomerFacts cFact = stats.CustomerFacts;
            dFact = cFact.ToDictionary();
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dFact.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", mess, dFact.Count));

            call1 = new ExpandoObject();
            call1.InteractionKey = cFact.InteractionKey;
            call1.CallerNumber = "2605";
            call1.IsInternal = true;
            call1.OtherPartyDN = "86135556001";
            call1.GlobalCallID = "3B45F580D65B0011569D";
            call1.OfferedTimeStamp = "20200427 122419";
            // Answered 9 seconds after being offered (122419 to 122428) and completed 28 seconds
            // later (122428 to 122456); these match OutDialtime 9 and OutDuration 28 on the device
            // leg.
            call1.AnsweredTimeStamp = "20200427 122428";
            call1.CompletedTimeStamp = "20200427 122456";
            call1.HangUpTimeStamp = "20200427 122456";
            // DateKey and TimeKey are the integer date and time parts of the offered timestamp.
            call1.DateKey = 20200427;
            call1.TimeKey = 122419;

            this.AssertMock(dFact, call1, mess + " CustomerFact");
            this.AssertFacts(dFact, call1, mess + " CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", call1);
            cFact = null;
            dFact.Clear();
            dFact = null;

            //Assert Nobody Queue Facts
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            Dictionary<string, Dictionary<string, DeviceFacts>> testSets;

            testSets = stats.DeviceFacts;
            Assert.AreEqual(testSets.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(testSets.ContainsKey("2605"), "AllDevicesFacts.ContainsKey(2605)");
            // Device 2605 must hold exactly two legs. They are read by position, so the first
            // enumerated leg must be the dialed call and the second the transfer.
            Assert.AreEqual(testSets["2605"].Values.Count, 2, "AllDevicesFacts[2605].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> set in testSets)
            {
                // Only key 2605 is handled, and the count and key checks above prove it is the
                // sole entry.
                if (set.Key == "2605")
                {
                    DeviceFacts dFacts;

                    dFacts = set.Value.Values.ElementAt(0);
                    dFact = dFacts.ToDictionary();
                    Assert.IsTrue(dFact.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", mess, dFact.Count));

                    Assert.IsTrue(dFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // An empty queue key confirms that this leg is not tied to any queue
                    // interaction.
                    Assert.IsTrue(dFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    call1 = new ExpandoObject();
                    call1.DeviceInteractionKey = dFacts.DeviceInteractionKey;
                    call1.InteractionKey = dFacts.InteractionKey;
                    call1.QueueInteractionKey = dFacts.QueueInteractionKey;
                    call1.OtherPartyDN = "86135556001";
                    call1.GlobalCallID = "3B45F580D65B0011569D";
                    call1.NodeID = "1";
                    call1.DeviceID = "2605";
                    // The first leg is credited as one outbound call with a 9-second dial time and
                    // a 28-second duration, matching the customer fact timestamps.
                    call1.OutCount = 1;
                    call1.OutDialtime = 9;
                    call1.OutDuration = 28;
                    call1.HangupTimeStamp = "20200427 122456";
                    call1.CompleteTimeStamp = "20200427 122456";
                    call1.DateKey = 20200427;
                    call1.TimeKey = 122419;

                    this.AssertMock(dFact, call1, mess + " DeviceFact Legs " + set.Key + " part " + 1);
                    this.AssertFacts(dFact, call1, mess + " DeviceFact Legs " + set.Key + " part " + 1);

                    dFact.Clear();
                    dFact = null;


                    // The second leg carries a different GlobalCallID and other-party number from
                    // the first, so it is checked as a separate leg.
                    dFacts = set.Value.Values.ElementAt(1);
                    dFact = dFacts.ToDictionary();
                    Assert.IsTrue(dFact.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", mess, dFact.Count));

                    Assert.IsTrue(dFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    call1 = new ExpandoObject();
                    call1.DeviceInteractionKey = dFacts.DeviceInteractionKey;
                    call1.InteractionKey = dFacts.InteractionKey;
                    call1.QueueInteractionKey = dFacts.QueueInteractionKey;
                    call1.OtherPartyDN = "86135555001";
                    call1.GlobalCallID = "3B45F580D65B001158F0";
                    call1.NodeID = "1";
                    call1.DeviceID = "2605";
                    // The transfer leg is credited with one transfer out to 86135555001 that ended
                    // as transferred, and with no outbound counters in its expectation.
                    call1.TransferOutCount = 1;
                    call1.TransferOutToDevice = "86135555001";
                    call1.TransferOutResultIsTransferred = 1;
                    call1.HangupTimeStamp = "20200427 122456";
                    call1.CompleteTimeStamp = "20200427 122456";
                    call1.DateKey = 20200427;
                    // TimeKey 122449 is the second leg's own start, 30 seconds after the first
                    // leg's 122419.
                    call1.TimeKey = 122449;


                    this.AssertMock(dFact, call1, mess + " DeviceFact Legs " + set.Key + " part " + 2);
                    this.AssertFacts(dFact, call1, mess + " DeviceFact Legs " + set.Key + " part " + 2);

                    dFact.Clear();
                    dFact = null;

                }
            }

            // The merged list must hold one fact for 2605 combining both legs: the outbound
            // counters from the first leg and the transfer counters from the second.
            List<DeviceFacts> mergedfacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedfacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedfacts.Find(item => item.DeviceID == "2605"));
            foreach (DeviceFacts dFacts in mergedfacts)
            {
                if (dFacts.DeviceID == "2605")
                {
                    dFact = dFacts.ToDictionary();
                    Assert.IsTrue(dFact.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", mess, dFact.Count));

                    Assert.IsTrue(dFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged expectation omits OtherPartyDN and GlobalCallID, which differ
                    // between the two legs.
                    call1 = new ExpandoObject();
                    call1.DeviceInteractionKey = dFacts.DeviceInteractionKey;
                    call1.InteractionKey = dFacts.InteractionKey;
                    call1.QueueInteractionKey = dFacts.QueueInteractionKey;
                    call1.NodeID = "1";
                    call1.DeviceID = "2605";
                    call1.OutCount = 1;
                    call1.OutDialtime = 9;
                    call1.OutDuration = 28;
                    call1.TransferOutCount = 1;
                    call1.TransferOutToDevice = "86135555001";
                    call1.TransferOutResultIsTransferred = 1;
                    call1.HangupTimeStamp = "20200427 122456";
                    call1.CompleteTimeStamp = "20200427 122456";
                    call1.DateKey = 20200427;
                    // The merged TimeKey keeps the first leg's start, 122419, rather than the
                    // transfer leg's 122449.
                    call1.TimeKey = 122419;

                    this.AssertMock(dFact, call1, mess + " Merged DeviceFact");
                    this.AssertFacts(dFact, call1, mess + " Merged DeviceFact");
                    // Only the merged device expectation is recorded; the per-leg expectations
                    // above are checked but not stored.
                    mCallBible.Facts.Add("DeviceFacts", call1);

                    dFact.Clear();
                    dFact = null;

                }
            }
        }



    }



}
