/*
 * Checks the statistics produced for a call scenario: a caller reaches port 1313, is
 * blind-transferred into ring group 3303 set to ring all, rings extensions 6303 and 6304, and the
 * queue records one abandon. The test builds configuration rows, loads statsMgr, switches the
 * loaded ring group to RingAll, and then fetches stats under the test's own name. It compares
 * interaction, customer, queue, per-leg device and merged device facts against expected
 * ExpandoObject values. It checks each fact type's property count, so adding or removing a
 * property fails the test. The expected interaction, customer, queue and merged device objects are
 * also stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Linq;
using System.Dynamic;
using System.Reflection;
using System.Collections.Generic;
using NUnit.Framework;


using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test]
        public void RingGroup_RingAll_Abandon()
        {
            // Placeholder only; every fact section below replaces item with a fresh ExpandoObject
            // before setting expected values.
            dynamic item = new ExpandoObject();

            // The numbers set up here (6303, 6304 and 1313) are the device IDs that the
            // DeviceFacts and MergedDeviceFacts checks below look for.
            yf.AddExtn(Global.YoursiteDS, "1", "6303", jaltaRen.BAL.ExtensionTypes.ACDAgent);
            yf.AddExtn(Global.YoursiteDS, "1", "6304", jaltaRen.BAL.ExtensionTypes.ACDAgent);
            // 1313 is the DNIS expected in InteractionFacts and the device that transfers the call
            // into 3303 in the device facts.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");

            // Reuses the PKey of the first existing exclusion list row when the table already has
            // one; otherwise the key returned by AddExclusionList is used, so exactly one key
            // feeds the schedule.
            Guid scheduleSetKey = (Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0) ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
            // The same three-value argument group is repeated seven times, so every position gets
            // identical values; the returned key becomes the schedule for ring group 3303.
            Guid scheduleTableKey = yf.AddSchedule(
                Global.YoursiteDS,
                scheduleSetKey,
                "Test",
                00, 90, true,
                00, 90, true,
                00, 90, true,
                00, 90, true,
                00, 90, true,
                00, 90, true,
                00, 90, true);

            // Ring group 3303 is created on the media server keyed "1", with the schedule above;
            // its key is needed to attach the two extensions next.
            Guid ringgroupKey3303 = yf.AddRingGroup(Global.YoursiteDS, "3303", scheduleTableKey, "3303", mMediaservers["1"].PKey, "");
            // Both extensions join the same group, which is why both 6303 and 6304 are later
            // expected to carry identical ring-all counts and ringing time.
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, ringgroupKey3303);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, ringgroupKey3303);
            // Load runs after all configuration rows exist and before GetRingGroup, so the lookup
            // below works against state loaded with the group and its members.
            statsMgr.Load();

            //set queues to ring all
            jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup ring5501 = statsMgr.GetRingGroup("1", "3303") as jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup;
            // The `as` cast yields null if GetRingGroup returns another type, in which case this
            // assignment throws. RingAll is set on the loaded object before GetStats, so the stats
            // are credited under that algorithm.
            ring5501.RingingAlgorithm = RingAlgorithm.RingAll;

            #region Stats

            //get
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The test's own method name is the argument, so renaming the test changes what
            // GetStats is asked for as well as every assertion message prefix.
            MitaiCallStats mitaiStats = GetStats(methodName);
            Assert.IsNotNull(mitaiStats, "Stats is NULL");
            Assert.IsNotNull(mitaiStats.DeviceMgr, "DeviceMgr is NULL");

            // Prefix shared by every assertion message below, e.g.
            // "CallScenarioCrediting.RingGroup_RingAll_Abandon InteractionFacts".
            string optionalMessage = string.Format(@"CallScenarioCrediting.{0}", methodName);

            //Interaction facts
            InteractionFacts iFact = mitaiStats.InteractionFacts;
            // ToDictionary is called with true here but with no argument for the other fact types.
            Dictionary<string, string> dictionary = iFact.ToDictionary(true);
            // The count guard makes any property added to or removed from InteractionFacts fail
            // here before the value comparisons. The six expected properties below happen to cover
            // every entry.
            Assert.IsTrue(dictionary.Count == 6, string.Format(@"[{0}] Interaction Fact property count has changed [{1}]", optionalMessage, dictionary.Count));
            item = new ExpandoObject();
            // Copied from the actual fact, so the comparison pins only the fixed fields that
            // follow.
            item.InteractionID = iFact.InteractionID;
            item.ANI = @"6135808009";
            item.DNIS = @"1313";
            // The time parts 154308 and 154330 put the whole interaction at 22 seconds.
            item.StartTime = "20200409 154308";
            item.EndTime = "20200409 154330";
            item.CallerID = "Private";
            this.AssertMock(dictionary, item, string.Format(@"{0} InteractionFacts", optionalMessage));
            this.AssertFacts(dictionary, item, string.Format(@"{0} InteractionFacts", optionalMessage));
            // Only values that passed both checks reach mCallBible.Facts.
            mCallBible.Facts.Add("InteractionFacts", item);

            #region CustomerFacts

            //CustomerFacts
            iFact = null;
            dictionary.Clear();
            dictionary = null;

            CustomerFacts cFact = mitaiStats.CustomerFacts;
            dictionary = cFact.ToDictionary();
            // Checked before InteractionKey is copied into the expected item, because after
            // copying, the comparison of that field would pass for any value, including
            // Guid.Empty.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Thirteen properties exist but only ten are set on item, so the remaining entries are
            // not given expected values here.
            Assert.IsTrue(dictionary.Count == 13, string.Format(@"[{0}] CustomerFact Fact property count has changed [{1}]", optionalMessage, dictionary.Count));
            item = new ExpandoObject();
            item.InteractionKey = cFact.InteractionKey;
            item.CallerNumber = @"6135808009";
            item.IsInternal = false;
            // OtherPartyDN is copied from the actual fact, so its value is not pinned by this
            // test.
            item.OtherPartyDN = cFact.OtherPartyDN;
            // Same GlobalCallID string as expected later for the 6303 and 6304 device facts, while
            // the two 1313 legs expect different ones.
            item.GlobalCallID = @"3B45F580D65B04A390FF";
            item.OfferedTimeStamp = "20200409 154308";
            item.CompletedTimeStamp = "20200409 154330";
            // Completed and hang-up stamps equal the InteractionFacts EndTime, and
            // OfferedTimeStamp equals its StartTime.
            item.HangUpTimeStamp = "20200409 154330";
            // DateKey and TimeKey repeat the two parts of OfferedTimeStamp.
            item.DateKey = 20200409;
            item.TimeKey = 154308;
            this.AssertMock(dictionary, item, string.Format(@"{0} CustomerFacts", optionalMessage));
            this.AssertFacts(dictionary, item, string.Format(@"{0} CustomerFacts", optionalMessage));
            mCallBible.Facts.Add("CustomerFacts", item);

            #endregion

            #region QueueFacts

            //QueueFacts
            cFact = null;
            dictionary.Clear();
            dictionary = null;

            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = mitaiStats.QueueFacts;
            // Exactly one queue, keyed "3303", with exactly one leg; these checks make the loop
            // below run its body once.
            Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(5501)");
            Assert.AreEqual(allQueueFacts["3303"].Values.Count, 1, "AllQueueFacts[3303].Values.Count");

            //ring group
            Guid queueKey3303 = Guid.Empty;
            // The loop only handles key "3303", which the assertions above require to be the sole
            // entry.
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> queue in allQueueFacts)
            {
                if (queue.Key == "3303")
                {
                    foreach (KeyValuePair<string, QueueFacts> leg in queue.Value)
                    {
                        QueueFacts qFact = leg.Value;
                        // QueueFacts exposes 36 properties; only 11 are given expected values.
                        dictionary = qFact.ToDictionary();
                        Assert.IsTrue(dictionary.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", optionalMessage, dictionary.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        // Captured for the merged device facts, where 6303 and 6304 must carry
                        // this same queue key. It would stay Guid.Empty only if the loop skipped,
                        // which the earlier assertions rule out.
                        queueKey3303 = qFact.QueueInteractionKey;
                        item = new ExpandoObject();
                        item.QueueInteractionKey = qFact.QueueInteractionKey;
                        item.InteractionKey = qFact.InteractionKey;
                        item.NodeID = "1";
                        item.QueueID = "3303";
                        // TimeToAbandon of 15 matches the gap from TimeKey 154315 to the
                        // interaction end at 154330.
                        item.TimeToAbandon = 15;
                        item.AbandonCount = 1;
                        item.TransferInCount = 1;
                        // The transfer-in side mirrors the second 1313 device leg, which expects
                        // TransferOutToQueue "3303" with TransferOutResultIsTransferred 1.
                        item.TransferInFromDevice = "1313";
                        item.TransferInIsBlindTransfer = 1;
                        item.DateKey = 20200409;
                        item.TimeKey = 154315;

                        this.AssertMock(dictionary, item, string.Format("{0} QueueFacts", optionalMessage));
                        this.AssertFacts(dictionary, item, string.Format("{0} QueueFacts", optionalMessage));
                        // The earlier single-leg assertion means this key is added only once.
                        mCallBible.Facts.Add("QueueFacts", item);

                        dictionary.Clear();
                        dictionary = null;
                    }
                }
            }

            #endregion

            #region DeviceFacts

            //DeviceFacts
            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = mitaiStats.DeviceFacts;
            // Three devices in total; 1313 must have two legs and 6304 one. The presence of 6303
            // is only checked later, in the merged facts.
            Assert.AreEqual(allDevicesFacts.Count, 3, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("1313"), "AllDevicesFacts.ContainsKey(1313)");
            Assert.AreEqual(allDevicesFacts["1313"].Values.Count, 2, "AllDevicesFacts[1313].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("6304"), "AllDevicesFacts.ContainsKey(6304)");
            Assert.AreEqual(allDevicesFacts["6304"].Values.Count, 1, "AllDevicesFacts[6304].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> device in allDevicesFacts)
            {
                if (device.Key == "1313")
                {
                    // Legs are read by position, so the test depends on the order the inner
                    // dictionary enumerates them. Position 0 must be the leg with no queue key and
                    // position 1 the transfer into 3303.
                    DeviceFacts dFact = device.Value.ElementAt(0).Value;
                    dictionary = dFact.ToDictionary();
                    Assert.IsTrue(dictionary.Count == 67, string.Format(@"[{0}] Device Fact property count has changed [{1}]", optionalMessage, dictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first 1313 leg is the direct call from the caller, before the transfer,
                    // so it is expected to have no queue key.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    item = new ExpandoObject();
                    item.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    item.InteractionKey = dFact.InteractionKey;
                    item.QueueInteractionKey = dFact.QueueInteractionKey;
                    item.OtherPartyDN = "6135808009";
                    item.GlobalCallID = "3B45F580D65B04A39080";
                    item.NodeID = "1";
                    item.DeviceID = "1313";
                    item.NonACDCount = 1;
                    // NonACDDuration of 6 matches TimeKey 154308 to CompleteTimeStamp 154314.
                    item.NonACDDuration = 6;
                    item.CompleteTimeStamp = "20200409 154314";
                    item.HangupTimeStamp = "20200409 154314";
                    item.DateKey = 20200409;
                    item.TimeKey = 154308;
                    this.AssertMock(dictionary, item, string.Format("{0} DeviceFact Legs {1}", optionalMessage, device.Key));
                    this.AssertFacts(dictionary, item, string.Format("{0} DeviceFact Legs {1}", optionalMessage, device.Key));
                    dictionary.Clear();
                    dictionary = null;

                    // The second 1313 leg is the transfer out; its other party is the queue number
                    // rather than the caller.
                    dFact = device.Value.ElementAt(1).Value;
                    dictionary =  dFact.ToDictionary();
                    Assert.IsTrue(dictionary.Count == 67, string.Format(@"[{0}] Device Fact property count has changed [{1}]", optionalMessage, dictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike the first leg, this one must be linked to a queue.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    item = new ExpandoObject();
                    item.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    item.InteractionKey = dFact.InteractionKey;
                    item.QueueInteractionKey = dFact.QueueInteractionKey;
                    item.OtherPartyDN = "3303";
                    item.GlobalCallID = "3B45F580D65B04A390F5";
                    item.NodeID = "1";
                    item.DeviceID = "1313";
                    item.TransferOutCount = 1;
                    item.TransferOutToQueue = "3303";
                    item.TransferOutResultIsTransferred = 1;
                    item.CompleteTimeStamp = "20200409 154314";
                    item.HangupTimeStamp = "20200409 154314";
                    item.DateKey = 20200409;
                    // TimeKey 154315 equals the queue fact's TimeKey, one second after this leg's
                    // CompleteTimeStamp of 154314.
                    item.TimeKey = 154315;
                    this.AssertMock(dictionary, item, string.Format("{0} DeviceFact Legs {1}", optionalMessage, device.Key));
                    this.AssertFacts(dictionary, item, string.Format("{0} DeviceFact Legs {1}", optionalMessage, device.Key));
                    dictionary.Clear();
                    dictionary = null;
                }

                // 6303 and 6304 are expected to have identical values apart from DeviceID, because
                // ring-all rings both members for the same period.
                if (device.Key == "6304")
                {
                    DeviceFacts dFact = device.Value.ElementAt(0).Value;
                    dictionary = dFact.ToDictionary();
                    Assert.IsTrue(dictionary.Count == 67, string.Format(@"[{0}] Device Fact property count has changed [{1}]", optionalMessage, dictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    item = new ExpandoObject();
                    item.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    item.InteractionKey = dFact.InteractionKey;
                    item.QueueInteractionKey = dFact.QueueInteractionKey;
                    item.GlobalCallID = "3B45F580D65B04A390FF";
                    item.NodeID = "1";
                    item.DeviceID = "6304";
                    item.RingGroupRingAllCount = 1;
                    // The ringing time of 15 matches the queue's TimeToAbandon, running from
                    // TimeKey 154315 until CompleteTimeStamp 154330.
                    item.RingGroupRingAllRinging = 15;
                    item.DateKey = 20200409;
                    item.TimeKey = 154315;
                    item.CompleteTimeStamp = "20200409 154330";
                    this.AssertMock(dictionary, item, string.Format("{0} DeviceFacts {1}", optionalMessage, device.Key));
                    this.AssertFacts(dictionary, item, string.Format("{0} DeviceFacts {1}", optionalMessage, device.Key));
                    dictionary.Clear();
                    dictionary = null;
                }

                if (device.Key == "6303")
                {
                    DeviceFacts dFact = device.Value.ElementAt(0).Value;
                    dictionary = dFact.ToDictionary();
                    Assert.IsTrue(dictionary.Count == 67, string.Format(@"[{0}] Device Fact property count has changed [{1}]", optionalMessage, dictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    item = new ExpandoObject();
                    item.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    item.InteractionKey = dFact.InteractionKey;
                    item.QueueInteractionKey = dFact.QueueInteractionKey;
                    item.GlobalCallID = "3B45F580D65B04A390FF";
                    item.NodeID = "1";
                    item.DeviceID = "6303";
                    item.RingGroupRingAllCount = 1;
                    item.RingGroupRingAllRinging = 15;
                    item.DateKey = 20200409;
                    item.TimeKey = 154315;
                    item.CompleteTimeStamp = "20200409 154330";
                    this.AssertMock(dictionary, item, string.Format("{0} DeviceFacts {1}", optionalMessage, device.Key));
                    this.AssertFacts(dictionary, item, string.Format("{0} DeviceFacts {1}", optionalMessage, device.Key));
                    dictionary.Clear();
                    dictionary = null;
                }
            }

            // Merged facts hold one entry per device, so 1313's two legs must collapse into a
            // single fact.
            List<DeviceFacts> mergedFacts = mitaiStats.MergedDeviceFacts;
            Assert.AreEqual(mergedFacts.Count, 3, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedFacts.Find(fact => { return fact.DeviceID == "1313"; }));
            Assert.IsNotNull(mergedFacts.Find(fact => { return fact.DeviceID == "6304"; }));
            Assert.IsNotNull(mergedFacts.Find(fact => { return fact.DeviceID == "6303"; }));

            foreach (DeviceFacts dFact in mergedFacts)
            {
                // The merged 1313 fact must combine both legs: the NonACD values and TimeKey from
                // the first leg, and the TransferOut values from the second. Its
                // QueueInteractionKey must now be non-empty even though the first leg's key was
                // empty.
                if (dFact.DeviceID == "1313")
                {
                    dictionary = dFact.ToDictionary();
                    Assert.IsTrue(dictionary.Count == 67, string.Format(@"[{0}] Device Fact property count has changed [{1}]", optionalMessage, dictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    item = new ExpandoObject();
                    item.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    item.InteractionKey = dFact.InteractionKey;
                    item.QueueInteractionKey = dFact.QueueInteractionKey;
                    item.NodeID = "1";
                    item.DeviceID = "1313";
                    item.NonACDCount = 1;
                    item.NonACDDuration = 6;
                    item.TransferOutCount = 1;
                    item.TransferOutToQueue = "3303";
                    item.TransferOutResultIsTransferred = 1;
                    item.CompleteTimeStamp = "20200409 154314";
                    item.HangupTimeStamp = "20200409 154314";
                    item.DateKey = 20200409;
                    item.TimeKey = 154308;
                    this.AssertMock(dictionary, item, string.Format("{0} MergedDeviceFacts", optionalMessage));
                    this.AssertFacts(dictionary, item, string.Format("{0} MergedDeviceFacts", optionalMessage));
                    // The keys DeviceFacts1 to DeviceFacts3 follow the branch order 1313, 6304,
                    // 6303, not the order in which mergedFacts is enumerated.
                    mCallBible.Facts.Add("DeviceFacts1", item);
                    dictionary.Clear();
                    dictionary = null;
                }

                if (dFact.DeviceID == "6304")
                {
                    dictionary = dFact.ToDictionary();
                    Assert.IsTrue(dictionary.Count == 67, string.Format(@"[{0}] Device Fact property count has changed [{1}]", optionalMessage, dictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    item = new ExpandoObject();
                    item.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    item.InteractionKey = dFact.InteractionKey;
                    // The expected key comes from the queue fact captured earlier, so this checks
                    // that the ring-group member is linked to that exact queue interaction.
                    item.QueueInteractionKey = queueKey3303;                        //ring group
                    item.NodeID = "1";
                    item.DeviceID = "6304";
                    item.RingGroupRingAllCount = 1;
                    item.RingGroupRingAllRinging = 15;
                    item.DateKey = 20200409;
                    item.TimeKey = 154315;
                    item.CompleteTimeStamp = "20200409 154330";
                    this.AssertMock(dictionary, item, string.Format("{0} MergedDeviceFacts", optionalMessage));
                    this.AssertFacts(dictionary, item, string.Format("{0} MergedDeviceFacts", optionalMessage));
                    mCallBible.Facts.Add("DeviceFacts2", item);
                    dictionary.Clear();
                    dictionary = null;
                }

                if (dFact.DeviceID == "6303")
                {
                    dictionary = dFact.ToDictionary();
                    Assert.IsTrue(dictionary.Count == 67, string.Format(@"[{0}] Device Fact property count has changed [{1}]", optionalMessage, dictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    item = new ExpandoObject();
                    item.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    item.InteractionKey = dFact.InteractionKey;
                    // Same link check as for 6304; both members must point at the one queue
                    // interaction of ring group 3303.
                    item.QueueInteractionKey = queueKey3303;                        //ring group
                    item.NodeID = "1";
                    item.DeviceID = "6303";
                    item.RingGroupRingAllCount = 1;
                    item.RingGroupRingAllRinging = 15;
                    item.DateKey = 20200409;
                    item.TimeKey = 154315;
                    item.CompleteTimeStamp = "20200409 154330";
                    // The message carries no device ID, so a failure here reads the same as one
                    // for 6304 and is told apart only by the values shown.
                    this.AssertMock(dictionary, item, string.Format("{0} MergedDeviceFacts", optionalMessage));
                    this.AssertFacts(dictionary, item, string.Format("{0} MergedDeviceFacts", optionalMessage));
                    mCallBible.Facts.Add("DeviceFacts3", item);
                    dictionary.Clear();
                    dictionary = null;
                }
            }

            #endregion
            #endregion
        }
    }
}
