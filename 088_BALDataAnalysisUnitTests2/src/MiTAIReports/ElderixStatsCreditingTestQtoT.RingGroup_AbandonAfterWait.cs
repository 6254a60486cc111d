/*
 * Builds a small configuration, loads it into statsMgr, switches both ring groups to parallel
 * ringing, and then fetches the statistics produced for this test's call scenario. Each family of
 * facts is checked in the same order: interaction, customer, per-leg queue, merged queue, per-leg
 * device and merged device. Each fact is turned into a property dictionary, its property count is
 * pinned, and it is compared against an ExpandoObject of expected values with both AssertMock and
 * AssertFacts. The expectations for interaction, customer, merged queue and merged device facts
 * are also stored in mCallBible.Facts under fixed labels. The expected values describe an outside
 * call that reaches 1313, is blind-transferred into 3303, and is abandoned there after waiting.
 */
using System;
using System.Dynamic;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{
		/// <summary>
		/// The expected numbers below depend on one another. The call is offered at 13:14:28, moves
		/// to queue 3303 at 13:14:31, and the caller hangs up at 13:14:41. That gives 10 seconds of
		/// queue wait (TimeToAbandon). The leg on 1313 ends at 13:14:32, which gives 4 seconds of
		/// non-ACD time.
		/// </summary>
		[Test] public void RingGroup_AbandonAfterWait ()
        {
            // Station 6303 is placed in ring group 3304 and station 6304 in ring group 3303
            // further down. The numbers given here are also passed to AddExtensionToRingGroup as
            // integers.
            yf.AddExtn(Global.YoursiteDS, "1", "6303", jaltaRen.BAL.ExtensionTypes.Station);
            yf.AddExtn(Global.YoursiteDS, "1", "6304", jaltaRen.BAL.ExtensionTypes.Station);
            // 1313 is the DNIS of the expected call and the only device that gets device facts.
            // The media server key comes from entry "1" of mMediaservers, the same entry the ring
            // groups and the queue use.
            yf.AddMessagingPort(Global.YoursiteDS, ((jaltaRen.BAL.DataAnalysis.Devices.Device)mMediaservers["1"]).PKey, "1313");
            // An exclusion list that is already in the dataset is reused by taking the first row's
            // key. Only when the table is empty is a new one created, so running this setup again
            // does not add another list.
            var exclusionKey = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0 ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
            // The schedule gets the name "Test" and seven identical 0, 90, true triples. Both ring
            // groups below use the key it returns.
            var scheduleKey  = yf.AddSchedule (Global.YoursiteDS, exclusionKey ,"Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);
            // Ring group 3303 is the one the call is expected to reach. Each ring group gets its
            // own number in two argument positions.
            var ringGroupKey = yf.AddRingGroup(Global.YoursiteDS,"3303",scheduleKey,"3303", ((jaltaRen.BAL.DataAnalysis.Devices.Device)mMediaservers["1"]).PKey, "");
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, ringGroupKey);
            var ringGroupKey2 = yf.AddRingGroup(Global.YoursiteDS,"3304",scheduleKey,"3304", ((jaltaRen.BAL.DataAnalysis.Devices.Device)mMediaservers["1"]).PKey, "");
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, ringGroupKey2);
            // The agent and queue 3301 added here produce no facts in this scenario. The count
            // checks further down allow only one queue (3303) and one device (1313), so any facts
            // for these would fail them.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301","3301");
            // The ring groups are fetched below only after Load, so every configuration change
            // above has to be made before this call.
            statsMgr.Load();

            // The result is cast with "as". If the lookup returns something that is not a
            // RingGroup, the cast gives null and the next line throws instead of failing an
            // assertion.
            var ringGroup = statsMgr.GetRingGroup("1","3303") as RingGroup;
            // Both ring groups are set to parallel ringing before GetStats runs. The expected
            // values assume this algorithm.
            ringGroup.RingingAlgorithm = jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm.Parallel;
            ringGroup = statsMgr.GetRingGroup("1","3304") as RingGroup;
            ringGroup.RingingAlgorithm = jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm.Parallel;

            {
                dynamic xCall = new ExpandoObject();

                // The method name is read by reflection and passed to GetStats and into every
                // label. For this test testTag is
                // "CallScenarioCrediting.RingGroup_AbandonAfterWait".
                string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var stats = GetStats(testName, null);
                Assert.IsNotNull(stats, "Stats is NULL");
                Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
                var testTag = string.Format("CallScenarioCrediting.{0}", testName);
                var interactionFacts = stats.InteractionFacts;
                // Every property-count assertion like the next one pins the shape of a fact type.
                // Adding or removing a property on the fact changes the count and fails the test
                // until the expected number here is updated.
                var iFactDictionary = interactionFacts.ToDictionary(true);
                Assert.IsTrue(iFactDictionary.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testTag, iFactDictionary.Count));
                xCall = new ExpandoObject();
                xCall.InteractionID = interactionFacts.InteractionID;
                xCall.ANI = "6135808009";
                xCall.DNIS = "1313";
                // StartTime and EndTime are 13 seconds apart. They match the customer fact's
                // offered and hang-up stamps below.
                xCall.StartTime = "20200421 131428";
                xCall.EndTime   = "20200421 131441";
                xCall.CallerID  = "A.Sample";
                // The same dictionary, expectations and label go to both AssertMock and
                // AssertFacts. The label shows which fact family failed.
                AssertMock(iFactDictionary, xCall, string.Format("{0} InteractionFacts", testTag));
                AssertFacts(iFactDictionary, xCall, string.Format("{0} InteractionFacts", testTag));
                // The interaction expectations are stored under the label "InteractionFacts". The
                // other families are stored under their own labels later on.
                mCallBible.Facts.Add("InteractionFacts", xCall);
                // The fact and its dictionary are released here; nothing below reads them again.
                interactionFacts = null;
                iFactDictionary.Clear();
                iFactDictionary = null;

                var customerFacts = stats.CustomerFacts;
                var cFactDictionary = customerFacts.ToDictionary();
                // The interaction key must be set. The expected object copies it from the fact, so
                // its value is only checked for being non-empty.
                Assert.IsTrue(customerFacts.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(cFactDictionary.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testTag, cFactDictionary.Count));
                xCall = new ExpandoObject();
                xCall.InteractionKey = customerFacts.InteractionKey;
                xCall.CallerNumber = "6135808009";
                xCall.OtherPartyDN = "1313";
                // The global call ID is written out as a literal here. The queue and device
                // sections instead copy it from the fact they check.
                xCall.GlobalCallID = "3B45F580D65B0019DF08";
                xCall.IsInternal = false;
                xCall.OfferedTimeStamp   = "20200421 131428";
                xCall.CompletedTimeStamp = "20200421 131441";
                xCall.HangUpTimeStamp    = "20200421 131441";
                // DateKey and TimeKey are the date and time parts of OfferedTimeStamp as integers:
                // "20200421 131428" gives 20200421 and 131428.
                xCall.DateKey = 20200421;
                xCall.TimeKey = 131428;
                AssertMock(cFactDictionary, xCall, string.Format("{0} CustomerFacts", testTag));
                AssertFacts(cFactDictionary, xCall, string.Format("{0} CustomerFacts", testTag));
                mCallBible.Facts.Add("CustomerFacts", xCall);
                customerFacts = null;
                cFactDictionary.Clear();
                cFactDictionary = null;

                // QueueFacts is keyed by queue ID, and each value is a dictionary of per-leg
                // QueueFacts. Exactly one queue, 3303, may have facts.
                var allQueueFacts = stats.QueueFacts;
                Assert.AreEqual(allQueueFacts.Count, 1, "allQueueFacts.Count");
                Assert.IsTrue(allQueueFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(3303)");
                foreach (var queueFacts in allQueueFacts)
                {
                    if (queueFacts.Key == "3303")
                    {
                        foreach (KeyValuePair<string, QueueFacts> entry in queueFacts.Value)
                        {
                            var qFact = entry.Value;
                            var qFactDictionary = qFact.ToDictionary();

                            if (queueFacts.Key == "3303")
                            {
                                // Queue facts carry 36 properties. Merged queue facts are checked
                                // against the same count.
                                Assert.IsTrue(qFactDictionary.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", testTag, qFactDictionary.Count));
                                Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                                Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                                xCall = new ExpandoObject();
                                xCall.QueueInteractionKey = qFact.QueueInteractionKey;
                                xCall.InteractionKey = qFact.InteractionKey;
                                // GlobalCallID is copied from the fact, so it always matches and
                                // is not checked independently.
                                xCall.GlobalCallID = qFact.GlobalCallID;
                                xCall.NodeID = "1";
                                xCall.QueueID = "3303";
                                xCall.AbandonCount = 1;
                                // TimeToAbandon is 10 seconds: the queue leg starts at 131431 (its
                                // TimeKey) and the caller hangs up at 131441.
                                xCall.TimeToAbandon = 10;
                                xCall.DateKey = 20200421;
                                xCall.TimeKey = 131431;
                                // The call arrives in 3303 by a single blind transfer from device
                                // 1313. Device leg 2 below shows the matching transfer out.
                                xCall.TransferInFromDevice = "1313";
                                xCall.TransferInCount = 1;
                                xCall.TransferInIsBlindTransfer = 1;
                                AssertMock(qFactDictionary, xCall, string.Format("{0} QueueFacts {1}", testTag, queueFacts.Key));
                                AssertFacts(qFactDictionary, xCall, string.Format("{0} QueueFacts {1}", testTag, queueFacts.Key));
                                qFactDictionary.Clear();
                                qFactDictionary = null;
                            }
                        }
                    }
                }

                // The merged queue fact holds one QueueFacts per queue ID, so the dictionary has
                // no inner layer. Its expectations are the same as the per-leg ones, minus
                // GlobalCallID.
                var allMergedQueueFacts = stats.MergedQueueFacts;
                Assert.AreEqual(allMergedQueueFacts.Count, 1, "MergedQueueFacts.Count");
                Assert.IsTrue(allMergedQueueFacts.ContainsKey("3303"), "MergedQueueFacts.ContainsKey(3303)");
                foreach (KeyValuePair<string, QueueFacts> entry in allMergedQueueFacts)
                {
                    if (entry.Key == "3303")
                    {
                        QueueFacts qFact = entry.Value;
                        var qFactDictionary = qFact.ToDictionary();
                        Assert.IsTrue(qFactDictionary.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", testTag, qFactDictionary.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        xCall = new ExpandoObject();
                        xCall.QueueInteractionKey = qFact.QueueInteractionKey;
                        xCall.InteractionKey = qFact.InteractionKey;
                        xCall.NodeID = "1";
                        xCall.QueueID = "3303";
                        xCall.AbandonCount = 1;
                        xCall.TimeToAbandon = 10;
                        xCall.DateKey = 20200421;
                        xCall.TimeKey = 131431;
                        xCall.TransferInFromDevice = "1313";
                        xCall.TransferInCount = 1;
                        xCall.TransferInIsBlindTransfer = 1;
                        AssertMock(qFactDictionary, xCall, string.Format("{0} QueueFacts", testTag));
                        AssertFacts(qFactDictionary, xCall, string.Format("{0} QueueFacts", testTag));
                        // Only the merged queue expectations are stored; the per-leg ones above
                        // are checked but not kept.
                        mCallBible.Facts.Add("QueueFacts", xCall);

                        qFactDictionary.Clear();
                        qFactDictionary = null;
                    }
                }

                var allDeviceFacts = stats.DeviceFacts;
                Assert.AreEqual(allDeviceFacts.Count, 1, "AllDevicesFacts.Count");
                Assert.IsTrue(allDeviceFacts.ContainsKey("1313"), "AllDevicesFacts.ContainsKey(1313)");
                // Device 1313 must have exactly two legs. The checks below pick them by position,
                // so they depend on the order in which Values enumerates them.
                Assert.AreEqual(allDeviceFacts["1313"].Values.Count, 2, "AllDevicesFacts[1313].Values.Count");
                foreach (var devices in allDeviceFacts)
                {
                    if (devices.Key == "1313")
                    {
                        var dFact = allDeviceFacts["1313"].Values.ElementAt(0);
                        var dFactDictionary = dFact.ToDictionary();
                        Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testTag, dFactDictionary.Count));
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // The first leg has no queue key: it is the non-ACD part of the call on
                        // 1313, before the transfer.
                        Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                        xCall = new ExpandoObject();
                        xCall.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        xCall.InteractionKey = dFact.InteractionKey;
                        xCall.QueueInteractionKey = dFact.QueueInteractionKey;
                        xCall.OtherPartyDN = "6135808009";
                        xCall.GlobalCallID = dFact.GlobalCallID;
                        xCall.NodeID = "1";
                        xCall.DeviceID = "1313";
                        xCall.NonACDCount = 1;
                        // NonACDDuration is 4 seconds: from the offer at 131428 to the leg's end
                        // at 131432.
                        xCall.NonACDDuration = 4;
                        xCall.CompleteTimeStamp = "20200421 131432";
                        xCall.HangupTimeStamp = "20200421 131432";
                        xCall.DateKey = 20200421;
                        xCall.TimeKey = 131428;
                        AssertMock(dFactDictionary, xCall, string.Format("{0} DeviceFact Legs 1 for {1}", testTag, devices.Key));
                        AssertFacts(dFactDictionary, xCall, string.Format("{0} DeviceFact Legs 1 for {1}", testTag, devices.Key));
                        dFactDictionary.Clear();
                        dFactDictionary = null;

                        dFact = allDeviceFacts["1313"].Values.ElementAt(1);
                        dFactDictionary = dFact.ToDictionary();
                        Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testTag, dFactDictionary.Count));
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // The second leg carries a queue interaction key because it is the
                        // transfer out to queue 3303.
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                        xCall = new ExpandoObject();
                        xCall.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        xCall.InteractionKey = dFact.InteractionKey;
                        xCall.QueueInteractionKey = dFact.QueueInteractionKey;
                        // OtherPartyDN is copied from the fact for this leg, while the first leg
                        // expected the caller's number.
                        xCall.OtherPartyDN = dFact.OtherPartyDN;
                        xCall.GlobalCallID = dFact.GlobalCallID;
                        xCall.NodeID = "1";
                        xCall.DeviceID = "1313";
                        xCall.TransferOutCount = 1;
                        xCall.TransferOutToQueue = "3303";
                        xCall.TransferOutResultIsTransferred = 1;
                        xCall.CompleteTimeStamp = "20200421 131432";
                        xCall.HangupTimeStamp = "20200421 131432";
                        xCall.DateKey = 20200421;
                        // This leg's TimeKey, 131431, is the same as the queue fact's TimeKey,
                        // which ties the transfer out to the queue leg it created.
                        xCall.TimeKey = 131431;
                        AssertMock(dFactDictionary, xCall, string.Format("{0} DeviceFact Legs 2 for {1}", testTag, devices.Key));
                        AssertFacts(dFactDictionary, xCall, string.Format("{0} DeviceFact Legs 2 for {1}", testTag, devices.Key));
                        dFactDictionary.Clear();
                        dFactDictionary = null;
                    }
                }

                // MergedDeviceFacts is a list rather than a dictionary, so the device is found
                // with Find on DeviceID.
                var mergedDevicesFacts = stats.MergedDeviceFacts;
                Assert.AreEqual(mergedDevicesFacts.Count, 1, "MergedDevicesFacts.Count");
                Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "1313"));
                foreach (var item in mergedDevicesFacts)
                {
                    if (item.DeviceID == "1313")
                    {
                        var dFactDictionary = item.ToDictionary();
                        Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testTag, dFactDictionary.Count));
                        Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // The merged fact keeps the queue key from leg 2, even though leg 1 had
                        // none.
                        Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                        xCall = new ExpandoObject();
                        xCall.DeviceInteractionKey = item.DeviceInteractionKey;
                        xCall.InteractionKey = item.InteractionKey;
                        xCall.QueueInteractionKey = item.QueueInteractionKey;
                        xCall.NodeID = "1";
                        xCall.DeviceID = "1313";
                        // The expected merged fact combines both legs. The non-ACD counts and
                        // TimeKey 131428 come from leg 1, and the transfer-out fields come from
                        // leg 2. Both legs share the completion and hang-up stamps.
                        xCall.NonACDCount = 1;
                        xCall.NonACDDuration = 4;
                        xCall.CompleteTimeStamp = "20200421 131432";
                        xCall.HangupTimeStamp = "20200421 131432";
                        xCall.DateKey = 20200421;
                        xCall.TimeKey = 131428;
                        xCall.TransferOutCount = 1;
                        xCall.TransferOutToQueue = "3303";
                        xCall.TransferOutResultIsTransferred = 1;
                        AssertMock(dFactDictionary, xCall, string.Format("{0} MergedDeviceFacts {1}", testTag, item.DeviceID));
                        AssertFacts(dFactDictionary, xCall, string.Format("{0} MergedDeviceFacts {1}", testTag, item.DeviceID));
                        // The merged device expectations are stored under the label "DeviceFacts",
                        // which completes the set of stored expectations for this call.
                        mCallBible.Facts.Add("DeviceFacts", xCall);

                        dFactDictionary.Clear();
                        dFactDictionary = null;
                    }
                }

            }
        }
	}
}
