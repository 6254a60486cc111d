/*
 * Sets up a cascade ring group "3303" with two hunt extensions, 6303 and 6304, behind messaging
 * port 1313, then checks the crediting stats produced for that call. The test first adds
 * extensions, the port, an exclusion list, a schedule and the ring group to Global.YoursiteDS, and
 * only then calls statsMgr.Load, so the loaded stats see the whole configuration. It then fetches
 * the stats for the test named after the method and checks the interaction, customer, merged queue
 * and merged device facts in that order. Each set of expected values goes into mCallBible.Facts
 * under its own key.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The expected timestamps describe one call: it starts at 122437, enters the queue at
        /// 122442, stays on 6304 until 122459, is abandoned on 6303 from 122503 and ends at 122508.
        /// </summary>
        [Test]
        public void RingGroup_Cascade_AbnAtLastExtn()
        {
            /*
                For this test, a Ring Group (with strategy Cascade) is put in the workflow.
                One extension is scheduled to be logged in and is free, and rings. The other agent is either busy or does not answer, 
                to test the abandon behaviour.
            */

            dynamic expectobj = new ExpandoObject();

            // These extension numbers must match the ring group members added below and the
            // DeviceIDs that are asserted later.
            yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.HUNT);
            yf.AddExtn(Global.YoursiteDS, "1", "6304", ExtensionTypes.HUNT);

            // Port 1313 is on media server "1", the same server as the ring group, and is later
            // expected as the DNIS, as a device fact and as TransferInFromDevice.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");

            // Reuses the first existing exclusion list, so a new one is created only when the
            // table is empty.
            var exclcode = (Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0) ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
            // The returned key ties the ring group below to this schedule.
            var schedulekey = yf.AddSchedule(Global.YoursiteDS, exclcode, "Test",
                                            //9am, 90 min, monday friday, all day
                                            0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            // The ring group number "3303" is the key later expected in MergedQueueFacts and as
            // QueueID.
            var ringgroupkey = yf.AddRingGroup(Global.YoursiteDS, "3303", schedulekey, "3303", mMediaservers["1"].PKey, "");
            // Members are passed as ints here, while AddExtn above took the same numbers as
            // strings.
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, ringgroupkey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, ringgroupkey);

            // Load must run after every configuration row is added, or the stats would be built
            // without the ring group and its members.
            statsMgr.Load();

            // The method name picks the stats through GetStats and also builds TESTNAME, so
            // renaming the method changes which stats are loaded.
            var testId = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(testId, null);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            // Assert 
            string TESTNAME = string.Format("CallScenarioCrediting.{0}", testId);

            //---------------- Interaction Facts ----------------
            InteractionFacts iFact = stats.InteractionFacts;
            // The property count of 6 makes the test fail whenever InteractionFacts gains or loses
            // a property, even one the expectations below don't mention.
            var iFact_d = iFact.ToDictionary(true);
            Assert.IsTrue(iFact_d.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", TESTNAME, iFact_d.Count));

            //note: iFact.End is going to be < iFact.StartTime + "hangup delay" + "abandon time x2"
            // because Abandon == 2 x Abandon Time, when the abandon occurs immediately
            // and hangup delay isn't triggered the next day! believe it or not, in the test environment
            // it is all running on the same DAY. Not the same time, just the same day
            dynamic expectIFact = new ExpandoObject();
            // InteractionID is copied from the result, so it is only checked against itself and
            // not against a fixed value.
            expectIFact.InteractionID = iFact.InteractionID;
            expectIFact.ANI = "5555550100";
            expectIFact.DNIS = "1313";
            expectIFact.StartTime = "20200414 122437";
            // End minus start is 122508 - 122437 = 31 seconds of total call time.
            expectIFact.EndTime = "20200414 122508";
            expectIFact.CallerID = "Private";
            AssertMock(iFact_d, expectIFact, string.Format("{0} InteractionFacts", TESTNAME));
            AssertFacts(iFact_d, expectIFact, string.Format("{0} InteractionFacts", TESTNAME));

            // Stores the expectations under a fixed key so the facts of this scenario are
            // collected in one place.
            mCallBible.Facts.Add("InteractionFacts", expectIFact);


            //---------------- Customer Facts ----------------
            iFact = null; //clear 
            // The same dictionary variable is reused for each fact type, so it is cleared and
            // nulled between sections.
            iFact_d.Clear();
            iFact_d = null;

            CustomerFacts cFact = stats.CustomerFacts;
            iFact_d = cFact.ToDictionary();
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Customer facts must expose exactly 13 properties.
            Assert.IsTrue(iFact_d.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", TESTNAME, iFact_d.Count));

            //the customer fact is blatantly cut and paste from iFact 
            //risk is that I change code and never nosticed CO_ fact property is 
            //correct/wrong
            dynamic expectCust = new ExpandoObject();

            expectCust.InteractionKey = cFact.InteractionKey;
            expectCust.GlobalCallID = "3B45F580D65B0523C5C8"; // globalcallid CO_ExternalCallID
            expectCust.CallerNumber = "5555550100";   // CO_ANI
            expectCust.IsInternal = false;
            // OtherPartyDN is copied from the result, so its value is not pinned by the test.
            expectCust.OtherPartyDN = cFact.OtherPartyDN; //co_dnis
            expectCust.OfferedTimeStamp = "20200414 122437";
            expectCust.CompletedTimeStamp = "20200414 122508";
            expectCust.HangUpTimeStamp = "20200414 122508";

            // DateKey and TimeKey are OfferedTimeStamp split into integers: "20200414 122437"
            // gives 20200414 and 122437.
            expectCust.DateKey = 20200414;
            expectCust.TimeKey = 122437;

            AssertMock(iFact_d, expectCust, string.Format("{0} CustomerFacts", TESTNAME));
            AssertFacts(iFact_d, expectCust, string.Format("{0} CustomerFacts", TESTNAME));
            
            mCallBible.Facts.Add("CustomerFacts", expectCust);
            
            cFact = null; //clear 
            iFact_d.Clear();
            iFact_d = null;

            //---------------- QueueFacts ----------------
            Dictionary<string, QueueFacts> qFacts = stats.MergedQueueFacts;
            // Exactly one merged queue fact is expected, keyed by the ring group number.
            Assert.AreEqual(qFacts.Count, 1, "MergedQueueFacts .Count");
            Assert.IsTrue(qFacts.ContainsKey("3303"), "MergedQueueFacts .ContainsKey(5501)");

            // Keeps the queue interaction key so each device fact can be checked as belonging to
            // this queue visit.
            Guid qiKey = Guid.Empty;

            // Only the "3303" entry is checked; since the count is 1, the loop body runs at most
            // once.
            foreach (var q_kvp in qFacts)
            {
                if (q_kvp.Key == "3303")
                {
                    QueueFacts qFact = q_kvp.Value;

                    iFact_d = qFact.ToDictionary();
                    // Queue facts must expose exactly 36 properties.
                    Assert.IsTrue(iFact_d.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", TESTNAME, iFact_d.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    qiKey = qFact.QueueInteractionKey;
                    expectobj = new ExpandoObject();
                    expectobj.QueueInteractionKey = qFact.QueueInteractionKey;
                    expectobj.InteractionKey = qFact.InteractionKey;
                    expectobj.NodeID = "1"; //we don't know what this is exactly
                    expectobj.QueueID = "3303";
                    expectobj.AbandonCount = 1;
                    expectobj.TimeToAbandon = 22; //according to logs, jump in call state->abandon happened at 122458, before that is 122437
                    // One requeue and one blind transfer in from 1313 record the call passing from
                    // the port into the ring group.
                    expectobj.RequeueCount = 1;
                    expectobj.TransferInCount = 1;
                    expectobj.TransferInFromDevice = "1313";
                    expectobj.TransferInIsBlindTransfer = 1;

                    expectobj.DateKey = 20200414;
                    // TimeKey 122442 is 5 seconds after the call was offered at 122437, when the
                    // call reached the queue.
                    expectobj.TimeKey = 122442;

                    AssertMock(iFact_d, expectobj, string.Format("{0} QueueFacts", TESTNAME));
                    AssertFacts(iFact_d, expectobj, string.Format("{0} QueueFacts", TESTNAME));

                    mCallBible.Facts.Add("QueueFacts", expectobj);

                    iFact_d.Clear();
                    iFact_d = null;
                }
            }

            //---------------- DeivceFacts (merged)----------------
            List<DeviceFacts> deviceFacts = stats.MergedDeviceFacts;
            // Four merged device facts are expected, and three of them are located by ID below.
            Assert.AreEqual(deviceFacts.Count, 4, "MergedDevicesFacts.Count");

            Assert.IsNotNull(deviceFacts.Find(item => item.DeviceID == "1313")); //1313
            Assert.IsNotNull(deviceFacts.Find(item => item.DeviceID == "6304")); //6304
            Assert.IsNotNull(deviceFacts.Find(item => item.DeviceID == "6303")); //6303


            // Detailed checks are made only for the two ring group members, 6304 and 6303.
            foreach (DeviceFacts dFact in deviceFacts)
            {
                if (dFact.DeviceID == "6304")
                {
                    iFact_d = dFact.ToDictionary();
                    // Device facts must expose exactly 67 properties.
                    Assert.IsTrue(iFact_d.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", TESTNAME, iFact_d.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expectobj = new ExpandoObject();
                    expectobj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expectobj.InteractionKey = dFact.InteractionKey;
                    // Comparing with qiKey links this device fact to the queue fact checked above;
                    // if the queue loop never ran, qiKey stays empty and this check fails.
                    expectobj.QueueInteractionKey = qiKey;
                    expectobj.NodeID = "1"; //we don't know what this is exactly
                    expectobj.DeviceID = "6304";
                    expectobj.ACDRequeueCount = 1; //in & out from queue
                    // ACDRequeueTime 17 is 122459 - 122442, from the device's TimeKey to its
                    // CompleteTimeStamp.
                    expectobj.ACDRequeueTime = 17;

                    expectobj.DateKey = 20200414;
                    expectobj.CompleteTimeStamp = "20200414 122459";
                    expectobj.TimeKey = 122442;

                    AssertMock(iFact_d, expectobj, string.Format("{0} MergedDeviceFacts 6304", TESTNAME));
                    AssertFacts(iFact_d, expectobj, string.Format("{0} MergedDeviceFacts 6304", TESTNAME));

                    // 6304 is stored as DeviceFacts1 and 6303 as DeviceFacts2, so the keys follow
                    // the order of the checks, not the extension numbers.
                    mCallBible.Facts.Add("DeviceFacts1", expectobj);

                   iFact_d.Clear();
                   iFact_d = null;
                }


                if (dFact.DeviceID == "6303")
                {
                    iFact_d = dFact.ToDictionary();
                    Assert.IsTrue(iFact_d.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", TESTNAME, iFact_d.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expectobj = new ExpandoObject();
                    expectobj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expectobj.InteractionKey = dFact.InteractionKey;
                    expectobj.QueueInteractionKey = qiKey;
                    expectobj.NodeID = "1"; //we don't know what this is exactly
                    expectobj.DeviceID = "6303";
                    expectobj.AbandonCount = 1;
                    // AbandonDuration 5 is 122508 - 122503, from this device's TimeKey to its
                    // CompleteTimeStamp.
                    expectobj.AbandonDuration = 5;
                    // The abandon at 6303 completes at 122508, the same time as the interaction's
                    // EndTime.
                    expectobj.CompleteTimeStamp = "20200414 122508";

                    expectobj.DateKey = 20200414;
                    expectobj.TimeKey = 122503;

                    AssertMock(iFact_d, expectobj, string.Format("{0} MergedDeviceFacts 6303", TESTNAME));
                    AssertFacts(iFact_d, expectobj, string.Format("{0} MergedDeviceFacts 6303", TESTNAME));

                    // Expectations for the device where the abandon was credited.
                    mCallBible.Facts.Add("DeviceFacts2", expectobj);

                    iFact_d.Clear();
                    iFact_d = null;
                }
            }
        }
        
    }
}
