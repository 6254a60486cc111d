/*
 * Builds a small configuration in the shared test dataset, loads the stats manager, then replays
 * the call scenario named after this test and checks the facts it produces. The scenario is a
 * caller entering through messaging port 1313, being transferred to ring group 3303, and being
 * answered by 2301 after an interflow. The configuration calls must come before statsMgr.Load, and
 * ring-group settings are changed only after Load, because GetRingGroup reads the loaded objects.
 * Facts are checked in a fixed order: interaction, customer, queue (per segment, then merged) and
 * device (per leg, then merged). Several expected sets are stored in mCallBible.Facts under fixed
 * keys.
 */
using NUnit.Framework;

using System;
using System.Linq;
using System.Reflection;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT
        : ElderixStatsCreditingParent
    {
        #region RingGroup

        /// <summary>
        /// The partial class shares its fixture state (yf, statsMgr, mMediaservers, mCallBible,
        /// GetStats, AssertMock, AssertFacts) with the other test files of
        /// ElderixStatsCreditingTestQtoT.
        /// </summary>
        [Test]
        public void RingGroup_OverflowAfterWait_ToExtn()
        {
            // Two extensions are added on node "1"; each is later placed in a different ring
            // group, 6304 in 3303 and 6303 in 3304.
            yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "1", "6303");
            yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "1", "6304");

            // Port 1313 is the entry device of the call: it shows up as the interaction DNIS, as
            // the first device fact and as the transfer-in source of queue 3303.
            yf.AddMessagingPort(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"].PKey, "1313");

            // Reuses the key of the first existing exclusion list when the dataset already has
            // one, so repeated test setups share a list; otherwise a new list is added and its key
            // is used.
            var ed = (jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0) ?
                jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey :
                yf.AddExclusionList(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS);
            // The same three values are passed for each of seven groups, so every group gets
            // identical settings.
            var sched = yf.AddSchedule(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, ed, "Test",
                0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            // Ring group 3303 is the queue the call is transferred into; it holds extension 6304
            // only.
            var rng1 = yf.AddRingGroup(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS,
                "3303", sched, "3303", mMediaservers["1"].PKey, "");
            // AddExtensionToRingGroup takes the extension number as an int, unlike AddExtn, which
            // takes a string.
            yf.AddExtensionToRingGroup(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 6304, rng1);

            // Ring group 3304 uses the same schedule and media server as 3303 and holds extension
            // 6303.
            var rng2 = yf.AddRingGroup(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS,
                "3304", sched, "3304", mMediaservers["1"].PKey, "");
            yf.AddExtensionToRingGroup(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 6303, rng2);

            /// add agents
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2301, true, true, "2");

            // Queue 3301 is part of the configuration but is expected in none of the facts below;
            // only 3303 appears as a queue.
            yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"],
                "P301", "3301");

            // Load must follow every yf.Add call above; objects added afterwards would not be
            // found by GetRingGroup.
            statsMgr.Load();

            // ring group 3303 will now overflow to 3304 where there's an agent logged in
            var RingGroup3303 = statsMgr.GetRingGroup("1", "3303") as jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup;
            // The "as" cast yields null if the loaded object is not a RingGroup, so this
            // assignment would throw a NullReferenceException before any fact is checked.
            RingGroup3303.RingingAlgorithm = jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm.Sequential;
            var RingGroup3304 = statsMgr.GetRingGroup("1", "3304") as jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup;
            RingGroup3304.RingingAlgorithm = jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm.Sequential;

            //
            // Load the call record from source files and create stats object from it
            //
            dynamic t = new System.Dynamic.ExpandoObject();
            // The method name is both the argument to GetStats and the suffix of facttype, so
            // renaming this test changes what GetStats is asked for and every assertion label.
            var methodname = MethodBase.GetCurrentMethod().Name;

            // The two asserts that follow stop the test early with a clear message rather than
            // failing later on a null dereference.
            MitaiCallStats stats = GetStats(methodname);

            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            // For example, facttype becomes
            // "CallScenarioCrediting.RingGroup_OverflowAfterWait_ToExtn" and prefixes every
            // message below.
            var facttype = string.Format("CallScenarioCrediting.{0}", methodname);

            #region InteractionFacts
            InteractionFacts iFact = stats.InteractionFacts;

            // The count check guards the fact shape: adding or removing an InteractionFacts
            // property fails this test even when every value below still matches.
            var properties = iFact.ToDictionary(true);
            Assert.IsTrue(properties.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]",
                facttype, properties.Count));

            // Each section builds a fresh ExpandoObject, so properties set for one fact never leak
            // into the next expected set.
            t = new System.Dynamic.ExpandoObject();
            // Generated keys are copied from the fact itself because their values cannot be
            // predicted; the comparison then only checks that they are present.
            t.InteractionID = iFact.InteractionID;
            t.ANI = "5550100100";
            t.DNIS = "1313";  // this is OrigCallId in the csv file
            // Start 170723 and end 170835 give a call span of 72 seconds, which the customer and
            // device timestamps below subdivide.
            t.StartTime = "20200420 170723";
            t.EndTime = "20200420 170835";
            t.CallerID = "J.Sample";

            AssertMock(properties, t, string.Format("{0} InteractionFacts", facttype));

            AssertFacts(properties, t, string.Format("{0} InteractionFacts", facttype));

            // The expected interaction set is stored under "InteractionFacts"; the customer, queue
            // and merged device sections store theirs under their own keys.
            mCallBible.Facts.Add("InteractionFacts", t);
            iFact = null;
            // properties is cleared and nulled so the next section must assign a new dictionary
            // before using it.
            properties.Clear();
            properties = null;
            #endregion

            #region CustomerFacts
            CustomerFacts cFact = stats.CustomerFacts;

            properties = cFact.ToDictionary();
            // The customer fact must carry a generated, non-empty InteractionKey; it is then
            // copied into the expected set as with the interaction fact.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty"); // no seed

            Assert.IsTrue(properties.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]",
                facttype, properties.Count));

            t = new System.Dynamic.ExpandoObject();
            t.InteractionKey = cFact.InteractionKey;
            t.CallerNumber = "5550100100";
            // OtherPartyDN is the answering agent 2301, not the entry port 1313 or either ring
            // group.
            t.OtherPartyDN = "2301";
            t.GlobalCallID = "3B45F580D65B0003C535";
            t.IsInternal = false;
            t.OfferedTimeStamp = "20200420 170723";
            // Answered at 170754, 31 seconds after the 170723 offer; the agent device fact below
            // accounts for the last 6 of those seconds as ringing.
            t.AnsweredTimeStamp = "20200420 170754";
            t.CompletedTimeStamp = "20200420 170835";
            // DateKey and TimeKey split the offered timestamp: "20200420 170723" gives 20200420
            // and 170723.
            t.DateKey = 20200420;
            t.TimeKey = 170723;

            AssertMock(properties, t, string.Format("{0} CustomerFacts", facttype));

            AssertFacts(properties, t, string.Format("{0} CustomerFacts", facttype));

            mCallBible.Facts.Add("CustomerFacts", t);
            cFact = null;
            properties.Clear();
            properties = null;
            #endregion

            #region QueueFacts
            #region AllQueueFacts
            var allQueueFacts = stats.QueueFacts;

            // Exactly one queue is expected; ring group 3304, although the overflow target, gets
            // no queue entry of its own.
            Assert.AreEqual(allQueueFacts.Count, 1, "allQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(3303)");

            // for each queue (only 3303)
            foreach (var queueSegments in allQueueFacts)
            {
                if (queueSegments.Key == "3303")
                {
                    // Every segment in 3303's collection is held to the same expected values, so a
                    // second segment would pass only if it were identical to the first.
                    foreach (var se in queueSegments.Value)
                    {
                        var qFact = se.Value;
                        properties = qFact.ToDictionary();

                        if (queueSegments.Key == "3303")
                        {
                            Assert.IsTrue(properties.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]",
                                facttype, properties.Count));

                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty"); // no seed
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty"); // no seed

                            t = new System.Dynamic.ExpandoObject();
                            t.QueueInteractionKey = qFact.QueueInteractionKey;
                            t.InteractionKey = qFact.InteractionKey;
                            // GlobalCallID is copied from the fact here, so this per-segment check
                            // passes whatever its value is.
                            t.GlobalCallID = qFact.GlobalCallID;
                            t.NodeID = "1";
                            t.QueueID = "3303";
                            // One interflow after 21 seconds: the queue segment starts at 170727
                            // (its TimeKey) and agent 2301's device fact starts at 170748, and
                            // 170748 minus 170727 is 21.
                            t.InterflowCount = 1;
                            t.TimeToInterflow = 21;
                            // The destination is the agent 2301, not extension 6303 or ring group
                            // 3304.
                            t.InterflowDestination = "2301";
                            t.TransferInCount = 1;
                            // The transfer-in source 1313 matches the second leg of device 1313,
                            // whose TransferOutToQueue is 3303.
                            t.TransferInFromDevice = "1313";
                            t.TransferInIsBlindTransfer = 1;
                            t.DateKey = 20200420;
                            // 170727 equals the completion time of both legs of 1313, i.e. the
                            // queue segment starts when the port hands the call off.
                            t.TimeKey = 170727;

                            AssertMock(properties, t, string.Format("{0} QueueFacts {1}", facttype, queueSegments.Key));

                            AssertFacts(properties, t, string.Format("{0} QueueFacts {1}", facttype, queueSegments.Key));

                            properties.Clear();
                            properties = null;
                        }
                    }
                }
            }
            #endregion

            #region MergedQueueFacts (merged across MSs)
            var mergedQueueFacts = stats.MergedQueueFacts;

            // The merged view has the same single key as the per-segment view, since only one
            // media server carries queue 3303 here.
            Assert.AreEqual(mergedQueueFacts.Count, 1, "MergedQueueFacts.Count");
            Assert.IsTrue(mergedQueueFacts.ContainsKey("3303"), "MergedQueueFacts.ContainsKey(3303)");

            foreach (var mQ in mergedQueueFacts)
            {
                if (mQ.Key == "3303")
                {
                    QueueFacts qFact = mQ.Value;
                    properties = qFact.ToDictionary();

                    Assert.IsTrue(properties.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]",
                        facttype, properties.Count));

                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty"); // no seed
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty"); // no seed

                    // Same expectations as the per-segment check except that GlobalCallID is not
                    // set in the expected object.
                    t = new System.Dynamic.ExpandoObject();
                    t.QueueInteractionKey = qFact.QueueInteractionKey;
                    t.InteractionKey = qFact.InteractionKey;
                    t.NodeID = "1";
                    t.QueueID = "3303";
                    t.InterflowCount = 1;
                    t.TimeToInterflow = 21;
                    t.InterflowDestination = "2301";
                    t.TransferInCount = 1;
                    t.TransferInFromDevice = "1313";
                    t.TransferInIsBlindTransfer = 1;
                    t.DateKey = 20200420;
                    t.TimeKey = 170727;

                    AssertMock(properties, t, string.Format("{0} QueueFacts", facttype));

                    AssertFacts(properties, t, string.Format("{0} QueueFacts", facttype));

                    // Only the merged queue expectation is stored, under "QueueFacts"; the
                    // per-segment one is not kept.
                    mCallBible.Facts.Add("QueueFacts", t);
                    properties.Clear();
                    properties = null;
                }
            }
            #endregion
            #endregion

            #region DeviceFacts
            #region AllDeviceFacts
            var allDevicesFacts = stats.DeviceFacts;

            // Two devices are expected: 1313 with two legs (before and after the transfer) and
            // 2301 with one.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("1313"), "AllDevicesFacts.ContainsKey(1313)");
            Assert.AreEqual(allDevicesFacts["1313"].Values.Count, 2, "AllDevicesFacts[1313].Values.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

            // for each device in each legType
            foreach (var legTypedDeviceFacts in allDevicesFacts)
            {
                if (legTypedDeviceFacts.Key == "1313")
                {
                    // leg 1
                    var dFact = allDevicesFacts["1313"].Values.ElementAt(0);
                    properties = dFact.ToDictionary();

                    Assert.IsTrue(properties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
                            facttype, properties.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty"); // no seed
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty"); // no seed
                    // Leg 1 happens before the transfer into 3303, so it must have no queue key,
                    // unlike leg 2 below.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    t = new System.Dynamic.ExpandoObject();
                    t.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    t.InteractionKey = dFact.InteractionKey;
                    t.QueueInteractionKey = dFact.QueueInteractionKey;
                    // On leg 1 the other party is the caller, the same number as the interaction
                    // ANI.
                    t.OtherPartyDN = "5550100100";
                    t.GlobalCallID = dFact.GlobalCallID;
                    t.NodeID = "1";
                    t.DeviceID = "1313";
                    t.NonACDCount = 1;
                    // NonACDDuration 4 is 170723 to 170727, from the port picking up the call to
                    // its completion.
                    t.NonACDDuration = 4;
                    t.CompleteTimeStamp = "20200420 170727";
                    t.HangupTimeStamp = "20200420 170727";
                    t.DateKey = 20200420;
                    t.TimeKey = 170723;

                    AssertMock(properties, t, string.Format("{0} DeviceFact Legs 1 for {1}", facttype, legTypedDeviceFacts.Key));

                    AssertFacts(properties, t, string.Format("{0} DeviceFact Legs 1 for {1}", facttype, legTypedDeviceFacts.Key));

                    properties.Clear();
                    properties = null;

                    // leg 2
                    dFact = allDevicesFacts["1313"].Values.ElementAt(1);
                    properties = dFact.ToDictionary();

                    Assert.IsTrue(properties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
                            facttype, properties.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty"); // no seed
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty"); // no seed
                    // Leg 2 is the transfer into 3303, so it must carry a non-empty
                    // QueueInteractionKey.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty"); // no seed

                    t = new System.Dynamic.ExpandoObject();
                    t.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    t.InteractionKey = dFact.InteractionKey;
                    t.QueueInteractionKey = dFact.QueueInteractionKey;
                    t.OtherPartyDN = dFact.OtherPartyDN;
                    t.GlobalCallID = dFact.GlobalCallID;
                    t.NodeID = "1";
                    t.DeviceID = "1313";
                    // One blind transfer out to 3303, mirroring the queue's TransferInCount and
                    // TransferInFromDevice.
                    t.TransferOutCount = 1;
                    t.TransferOutToQueue = "3303";
                    t.TransferOutResultIsTransferred = 1;
                    t.CompleteTimeStamp = "20200420 170727";
                    t.HangupTimeStamp = "20200420 170727";
                    t.DateKey = 20200420;
                    // Leg 2's TimeKey 170727 is leg 1's completion time, so the two legs abut with
                    // no gap.
                    t.TimeKey = 170727;

                    AssertMock(properties, t, string.Format("{0} DeviceFact Legs 2 for {1}", facttype, legTypedDeviceFacts.Key));

                    AssertFacts(properties, t, string.Format("{0} DeviceFact Legs 2 for {1}", facttype, legTypedDeviceFacts.Key));

                    properties.Clear();
                    properties = null;
                }

                if (legTypedDeviceFacts.Key == "2301")
                {
                    // 2301 has a single leg, so position 0 is its only fact.
                    var dFact = allDevicesFacts["2301"].Values.ElementAt(0);
                    properties = dFact.ToDictionary();

                    Assert.IsTrue(properties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
                            facttype, properties.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty"); // no seed
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty"); // no seed
                    // Although reached by the interflow from 3303, the agent's device fact must
                    // have an empty QueueInteractionKey.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    t = new System.Dynamic.ExpandoObject();
                    t.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    t.InteractionKey = dFact.InteractionKey;
                    t.QueueInteractionKey = dFact.QueueInteractionKey;
                    t.OtherPartyDN = dFact.OtherPartyDN;
                    t.GlobalCallID = dFact.GlobalCallID;
                    // The agent is expected on NodeID "2", while every other fact in this scenario
                    // is on node "1".
                    t.NodeID = "2";
                    t.DeviceID = "2301";
                    t.DateKey = 20200420;
                    // 170748 is the queue start 170727 plus the 21-second TimeToInterflow.
                    t.TimeKey = 170748;
                    t.NonACDCount = 1;
                    // Ringing 6 is 170748 to the 170754 answer; duration 41 is 170754 to the
                    // 170835 hangup.
                    t.NonACDDuration = 41;
                    t.NonACDRingingTime = 6;
                    t.HangupTimeStamp = "20200420 170835";
                    t.CompleteTimeStamp = "20200420 170835";

                    AssertMock(properties, t, string.Format("{0} DeviceFacts {1}", facttype, legTypedDeviceFacts.Key));

                    AssertFacts(properties, t, string.Format("{0} DeviceFacts {1}", facttype, legTypedDeviceFacts.Key));

                    properties.Clear();
                    properties = null;
                }
            }
            #endregion

            #region MergedDeviceFacts
            var mergedDeviceFacts = stats.MergedDeviceFacts;

            Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            // Find returns null when no element matches, so each assert fails if that device is
            // absent from the merged list.
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "1313"));
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2301"));

            // for each device
            foreach (var mDF in mergedDeviceFacts)
            {
                if (mDF.DeviceID == "1313")
                {
                    // The merged 1313 fact combines both legs: NonACD values and TimeKey 170723
                    // come from leg 1, while the transfer-out values and the non-empty queue key
                    // come from leg 2.
                    var dFact = mDF; // leg1 or leg2
                    properties = dFact.ToDictionary();

                    Assert.IsTrue(properties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
                            facttype, properties.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty"); // no seed
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty"); // no seed
                    // Leg 1 alone had an empty queue key, so a non-empty key here shows the merge
                    // took leg 2's.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    t = new System.Dynamic.ExpandoObject();
                    t.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    t.InteractionKey = dFact.InteractionKey;
                    t.QueueInteractionKey = dFact.QueueInteractionKey;
                    t.NodeID = "1";
                    t.DeviceID = "1313";
                    t.NonACDCount = 1;
                    t.NonACDDuration = 4;
                    t.CompleteTimeStamp = "20200420 170727";
                    t.HangupTimeStamp = "20200420 170727";
                    t.DateKey = 20200420;
                    // TimeKey 170723 is leg 1's start, the earlier of the two legs.
                    t.TimeKey = 170723;
                    t.TransferOutCount = 1;
                    t.TransferOutToQueue = "3303";
                    t.TransferOutResultIsTransferred = 1;

                    AssertMock(properties, t, string.Format("{0} MergedDeviceFacts {1}", facttype, mDF.DeviceID));

                    AssertFacts(properties, t, string.Format("{0} MergedDeviceFacts {1}", facttype, mDF.DeviceID));

                    // The combined 1313 expectation is stored as "DeviceFacts1"; the 2301 one
                    // below as "DeviceFacts2".
                    mCallBible.Facts.Add("DeviceFacts1", t);
                    properties.Clear();
                    properties = null;
                }

                if (mDF.DeviceID == "2301")
                {
                    // With only one leg, the merged 2301 fact must equal the per-leg fact checked
                    // above, apart from OtherPartyDN and GlobalCallID, which are not set here.
                    var dFact = mDF; // leg1
                    properties = dFact.ToDictionary();

                    Assert.IsTrue(properties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]",
                            facttype, properties.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty"); // no seed
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty"); // no seed
                    // The empty queue key from the single leg must survive the merge unchanged.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    t = new System.Dynamic.ExpandoObject();
                    t.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    t.InteractionKey = dFact.InteractionKey;
                    t.QueueInteractionKey = dFact.QueueInteractionKey;
                    t.NodeID = "2";
                    t.DeviceID = "2301";
                    t.DateKey = 20200420;
                    t.TimeKey = 170748;
                    t.NonACDCount = 1;
                    t.NonACDDuration = 41;
                    t.NonACDRingingTime = 6;
                    t.HangupTimeStamp = "20200420 170835";
                    t.CompleteTimeStamp = "20200420 170835";

                    AssertMock(properties, t, string.Format("{0} MergedDeviceFacts {1}", facttype, mDF.DeviceID));

                    AssertFacts(properties, t, string.Format("{0} MergedDeviceFacts {1}", facttype, mDF.DeviceID));

                    mCallBible.Facts.Add("DeviceFacts2", t);
                    properties.Clear();
                    properties = null;
                }
            }
            #endregion
            #endregion
        }
        #endregion
    }
}
