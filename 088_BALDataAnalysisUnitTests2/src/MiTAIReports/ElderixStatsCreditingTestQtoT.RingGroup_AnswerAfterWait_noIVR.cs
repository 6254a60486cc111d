/*
 * A unit test for a ring-group call answered after a wait with no IVR. It builds devices, a
 * schedule, two ring groups, an agent and a queue in the shared dataset, then loads `statsMgr` and
 * sets both ring groups to ring all members. It then fetches the crediting stats produced for this
 * test's name and compares each fact family against expected values: interaction, customer,
 * per-queue, merged queue, per-device and merged device facts. Expected values go into an
 * `ExpandoObject` that is checked by both `AssertMock` and `AssertFacts`, and the interaction,
 * customer, merged queue and merged device expectations are also stored in `mCallBible.Facts`. The
 * merged queue section must run before the merged device section, because it captures the queue
 * key that the latter expects.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Expected timings all follow from one call. It is offered at 15:19:03, rings 6304 from
        /// 15:19:08, is answered at 15:19:12 and completes at 15:20:04.
        /// </summary>
        [Test]
        public void RingGroup_AnswerAfterWait_noIVR()
        {
            // Add Extensions
            yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.Wrapup_Logout_Login);
            // Extension 6303 is only placed in ring group 3304, which the call never reaches. The
            // single device fact asserted later is therefore for 6304.
            yf.AddExtn(Global.YoursiteDS, "1", "6304", ExtensionTypes.Wrapup_Logout_Login);

            // Add Ports - DO NOT Add 2xx extensions as Ports
            yf.AddMessagingPort(Global.YoursiteDS, (mMediaservers["1"] as Device).PKey, "1313");
            // Add Schedule Exclusion
            Guid exclusionID = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count <= 0 ? yf.AddExclusionList(Global.YoursiteDS) : Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey;
            // Add a new Schedule - all days open 24 hours.
            Guid scheduleID = yf.AddSchedule(Global.YoursiteDS, exclusionID, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            // Add Ring Groups
            Guid ringGroup3303_schedID = yf.AddRingGroup(Global.YoursiteDS, "3303", scheduleID, "3303", (mMediaservers["1"] as Device).PKey);
            // Ring group 3303 contains only extension 6304, so the call dialed to 3303 is expected
            // to be credited to 6304.
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, ringGroup3303_schedID);
            Guid ringGroup3304_schedID = yf.AddRingGroup(Global.YoursiteDS, "3304", scheduleID, "3304", (mMediaservers["1"] as Device).PKey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, ringGroup3304_schedID);

            // Add Agent
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");

            //Add Queue to Media
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");

            // Load statsMgr
            statsMgr.Load();
            // This must come after `Load`, because it changes the ring-group objects that
            // `statsMgr` loaded. The `as` cast yields null if the group is missing or of another
            // type, and the next line would then throw.
            RingGroup ringGroupStat = statsMgr.GetRingGroup("1", "3303") as RingGroup;
            ringGroupStat.RingingAlgorithm = RingAlgorithm.All;
            RingGroup ringGroupStat4 = statsMgr.GetRingGroup("1", "3304") as RingGroup;
            ringGroupStat4.RingingAlgorithm = RingAlgorithm.All;

            // The same variable is reassigned to a fresh `ExpandoObject` before each section, so
            // no expected values leak from one fact family into the next.
            dynamic cFactData = new ExpandoObject();
            Dictionary<string, string> factDict;

            // 012
            string methodName = MethodBase.GetCurrentMethod().Name;
            // The stats are looked up by the test method's own name, so renaming the method
            // changes which scenario data `GetStats` returns.
            var mitaiCS = GetStats(methodName);

            // `DeviceMgr` is checked as well as the stats object before any fact is read.
            Assert.IsNotNull(mitaiCS, "Stats is NULL");
            Assert.IsNotNull(mitaiCS.DeviceMgr, "DeviceMgr is NULL");

            string testName = string.Format("CallScenarioCrediting.{0}", methodName);

            // Interaction facts are a single object, not a collection, so no count of facts is
            // checked here.
            var perFact = mitaiCS.InteractionFacts;
            factDict = ElderixFactsExtensions.ToDictionary(perFact, true);
            // The property count guard fails when properties are added to or removed from the fact
            // type. This forces the expected values below to be revisited.
            Assert.IsTrue(factDict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testName, factDict.Count));

            cFactData = new ExpandoObject();
            // The interaction ID is copied from the fact itself, so only the remaining fields here
            // are real expectations. Start 15:19:03 and end 15:20:04 span 61 seconds.
            cFactData.InteractionID = perFact.InteractionID;
            cFactData.ANI = "5550101234";
            cFactData.DNIS = "3303";
            cFactData.StartTime = "20200421 151903";
            cFactData.EndTime = "20200421 152004";
            cFactData.CallerID = "J.Sample";
            AssertMock(factDict, cFactData, string.Format("{0} InteractionFacts", testName));
            AssertFacts(factDict, cFactData, string.Format("{0} InteractionFacts", testName));
            mCallBible.Facts.Add("InteractionFacts", cFactData);
            // The locals are cleared before the next section reassigns them.
            perFact = null;
            factDict.Clear();
            factDict = null;

            // 013
            var cFact = mitaiCS.CustomerFacts;
            factDict = ElderixFactsExtensions.ToDictionary(cFact);
            // The key is copied into the expectation below, so this non-empty check is the only
            // test it gets.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(factDict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testName, factDict.Count));

            cFactData = new ExpandoObject();
            cFactData.InteractionKey = cFact.InteractionKey;
            cFactData.CallerNumber = "5550101234";
            cFactData.OtherPartyDN = "6304";
            cFactData.GlobalCallID = "3B45F580D65B001C270B";
            cFactData.IsInternal = false;
            cFactData.OfferedTimeStamp = "20200421 151903";
            // Answered at 15:19:12 against offered at 15:19:03 gives the 9 seconds expected as
            // `TimeToAnswer` in the queue facts.
            cFactData.AnsweredTimeStamp = "20200421 151912";
            cFactData.CompletedTimeStamp = "20200421 152004";
            // `DateKey` and `TimeKey` are the offered timestamp's date and time written as
            // integers.
            cFactData.DateKey = 20200421;
            cFactData.TimeKey = 151903;
            AssertMock(factDict, cFactData, string.Format("{0} CustomerFacts", testName));
            AssertFacts(factDict, cFactData, string.Format("{0} CustomerFacts", testName));
            mCallBible.Facts.Add("CustomerFacts", cFactData);
            cFact = null;
            factDict.Clear();
            factDict = null;

            // 014
            var allQueueFacts = mitaiCS.QueueFacts;
            // Only queue 3303 is expected, even though 3304 exists, because the call's DNIS is
            // 3303.
            Assert.AreEqual(allQueueFacts.Count, 1, "allQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(3303)");

            // This is filled from the merged queue fact and later required as the merged device
            // fact's queue key, which ties the two merged results together.
            Guid qf;
            foreach (var itr in allQueueFacts)
            {
                if (itr.Key == "3303")
                {
                    // Each queue key maps to an inner collection of facts, and every fact in it is
                    // checked against the same expectations.
                    foreach (var qfInner in itr.Value)
                    {
                        var qFact = qfInner.Value;
                        factDict = ElderixFactsExtensions.ToDictionary(qFact);

                        // This repeats the outer key test, so it is always true inside this block.
                        if (itr.Key == "3303")
                        {
                            Assert.IsTrue(factDict.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", testName, factDict.Count));
                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                            cFactData = new ExpandoObject();
                            cFactData.QueueInteractionKey = qFact.QueueInteractionKey;
                            cFactData.InteractionKey = qFact.InteractionKey;
                            // `GlobalCallID` is taken from the fact itself, so it is not
                            // independently checked here.
                            cFactData.GlobalCallID = qFact.GlobalCallID;
                            cFactData.NodeID = "1";
                            cFactData.QueueID = "3303";
                            cFactData.AnswerCount = 1;
                            // 9 is answered 15:19:12 minus offered 15:19:03.
                            cFactData.TimeToAnswer = 9;
                            cFactData.DateKey = 20200421;
                            cFactData.TimeKey = 151903;
                            AssertMock(factDict, cFactData, string.Format("{0} QueueFacts {1}", testName, itr.Key));
                            AssertFacts(factDict, cFactData, string.Format("{0} QueueFacts {1}", testName, itr.Key));
                            factDict.Clear();
                            factDict = null;
                        }
                    }
                }
            }

            // 020
            var allQueueFactsM = mitaiCS.MergedQueueFacts;
            Assert.AreEqual(allQueueFactsM.Count, 1, "MergedQueueFacts.Count");
            Assert.IsTrue(allQueueFactsM.ContainsKey("3303"), "MergedQueueFacts.ContainsKey(3303)");

            qf = Guid.Empty;
            foreach (var itr in allQueueFactsM)
            {
                if (itr.Key == "3303")
                {
                    // Merged queue facts hold one fact per queue key, not a nested collection as
                    // the per-call queue facts do.
                    var qFact = itr.Value;
                    factDict = ElderixFactsExtensions.ToDictionary(qFact);

                    Assert.IsTrue(factDict.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", testName, factDict.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                    // This capture is needed by the merged device checks further down.
                    qf = qFact.QueueInteractionKey;

                    cFactData = new ExpandoObject();
                    cFactData.QueueInteractionKey = qFact.QueueInteractionKey;
                    cFactData.InteractionKey = qFact.InteractionKey;
                    cFactData.NodeID = "1";
                    cFactData.QueueID = "3303";
                    // The merged fact should carry the same answer count and wait time as the
                    // per-call queue fact.
                    cFactData.AnswerCount = 1;
                    cFactData.TimeToAnswer = 9;
                    cFactData.DateKey = 20200421;
                    cFactData.TimeKey = 151903;
                    AssertMock(factDict, cFactData, string.Format("{0} QueueFacts", testName));
                    AssertFacts(factDict, cFactData, string.Format("{0} QueueFacts", testName));
                    mCallBible.Facts.Add("QueueFacts", cFactData);
                    factDict.Clear();
                    factDict = null;
                }
            }

            // 022
            var allDevicesFacts = mitaiCS.DeviceFacts;
            Assert.AreEqual(allDevicesFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("6304"), "AllDevicesFacts.ContainsKey(6304)");
            // Exactly one fact for 6304 is required, which makes taking the first value below
            // unambiguous.
            Assert.AreEqual(allDevicesFacts["6304"].Values.Count, 1, "AllDevicesFacts[6304].Values.Count");

            foreach (var itr in allDevicesFacts)
            {
                if (itr.Key == "6304")
                {
                    // The fact is read by key again instead of through `itr.Value`. This is
                    // equivalent here because the key is 6304.
                    var dFact = allDevicesFacts["6304"].Values.ElementAt(0); ;
                    factDict = ElderixFactsExtensions.ToDictionary(dFact);

                    Assert.IsTrue(factDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, factDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    cFactData = new ExpandoObject();
                    cFactData.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    cFactData.InteractionKey = dFact.InteractionKey;
                    cFactData.QueueInteractionKey = dFact.QueueInteractionKey;
                    // `OtherPartyDN` and `GlobalCallID` are copied from the fact, so they are only
                    // passed through, not verified.
                    cFactData.OtherPartyDN = dFact.OtherPartyDN;
                    cFactData.GlobalCallID = dFact.GlobalCallID;
                    cFactData.NodeID = "1";
                    cFactData.DeviceID = "6304";
                    cFactData.DateKey = 20200421;
                    // Ringing starts at 15:19:08 (`TimeKey`) and lasts 4 seconds, which matches
                    // the answer at 15:19:12. From there to completion at 15:20:04 is the
                    // 52-second `ACDDuration`.
                    cFactData.ACDCount = 1;
                    cFactData.ACDDuration = 52;
                    cFactData.ACDRingingTime = 4;
                    cFactData.TimeKey = 151908;
                    // Complete and hang-up times are equal because the call ends once, at
                    // 15:20:04.
                    cFactData.CompleteTimeStamp = "20200421 152004";
                    cFactData.HangupTimeStamp = "20200421 152004";
                    AssertMock(factDict, cFactData, string.Format("{0} DeviceFacts {1}", testName, itr.Key));
                    AssertFacts(factDict, cFactData, string.Format("{0} DeviceFacts {1}", testName, itr.Key));
                    factDict.Clear();
                    factDict = null;
                }
            }

            // 030
            var allDevicesFactsM = mitaiCS.MergedDeviceFacts;
            Assert.AreEqual(allDevicesFactsM.Count, 1, "MergedDevicesFacts.Count");
            // Merged device facts are a flat list searched by `DeviceID`, unlike the keyed
            // per-device dictionary above.
            Assert.IsNotNull(allDevicesFactsM.Find(item => item.DeviceID == "6304"));

            foreach (var dfInner in allDevicesFactsM)
            {
                if (dfInner.DeviceID == "6304")
                {
                    var dFact = dfInner;
                    factDict = ElderixFactsExtensions.ToDictionary(dFact);

                    Assert.IsTrue(factDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testName, factDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    cFactData = new ExpandoObject();
                    cFactData.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    cFactData.InteractionKey = dFact.InteractionKey;
                    // Using `qf` instead of the fact's own key asserts that the merged device fact
                    // points to the merged queue fact captured earlier. If that section did not
                    // run, `qf` would still be `Guid.Empty`.
                    cFactData.QueueInteractionKey = qf;
                    cFactData.NodeID = "1";
                    cFactData.DeviceID = "6304";
                    cFactData.DateKey = 20200421;
                    // The ACD counts and times must equal the per-device fact, because the merge
                    // of a single-device call should not alter them.
                    cFactData.ACDCount = 1;
                    cFactData.ACDDuration = 52;
                    cFactData.ACDRingingTime = 4;
                    cFactData.TimeKey = 151908;
                    cFactData.CompleteTimeStamp = "20200421 152004";
                    cFactData.HangupTimeStamp = "20200421 152004";
                    AssertMock(factDict, cFactData, string.Format("{0} MergedDeviceFacts {1}", testName, dFact.DeviceID));
                    AssertFacts(factDict, cFactData, string.Format("{0} MergedDeviceFacts {1}", testName, dFact.DeviceID));
                    // Only the merged device expectations are stored for devices, matching how
                    // only the merged queue expectations were stored for queues.
                    mCallBible.Facts.Add("DeviceFacts", cFactData);
                    factDict.Clear();
                    factDict = null;
                }
            }

        }
    }
}
