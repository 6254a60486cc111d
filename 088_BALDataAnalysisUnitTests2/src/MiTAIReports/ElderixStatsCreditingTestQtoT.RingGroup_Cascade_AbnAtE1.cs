/*
 * Sets up ring group 3303 with extensions 6303 and 6304 and messaging port 1313, loads stats, and
 * checks the resulting facts for one call scenario. That call goes from 1313 to the ring group and
 * is abandoned there. Each fact object is flattened with ToDictionary, its entry count is pinned,
 * and a fresh ExpandoObject of expected fields is checked with AssertMock and AssertFacts.
 * Interaction, customer, queue, per-leg device and merged device facts are checked in that order.
 * The queue interaction key captured from the queue facts is needed later for the merged 6304
 * device check.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test]
        public void RingGroup_Cascade_AbnAtE1()
        {

            // Declared dynamic so that any property assigned later becomes a field of the
            // expectation. This first instance is replaced at the interaction block before it is
            // ever used.
            dynamic delimiter = new ExpandoObject();
            yf.AddExtn(Global.YoursiteDS, "1", "6303");
            yf.AddExtn(Global.YoursiteDS, "1", "6304");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");
            Dictionary<string, string> stats;

            // The first existing exclusion list is reused when the table has at least one row. An
            // empty table makes the code add a new list and use its key instead.
            Guid exclusionKey = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count >= 1 ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
            // The same (0, 90, true) triple is passed seven times in a row after the name.
            Guid scheduleKey = yf.AddSchedule(Global.YoursiteDS, exclusionKey, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);
            // The number "3303" given here reappears as the expected queue ID, as OtherPartyDN on
            // the transfer leg and as TransferOutToQueue. Changing it means updating all of those
            // expectations.
            Guid ringGroupKey = yf.AddRingGroup(Global.YoursiteDS, "3303", scheduleKey, "3303", mMediaservers["1"].PKey, "");
            // Extensions are passed as integers here but as strings in the AddExtn calls above.
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, ringGroupKey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, ringGroupKey);

            // Load runs only after every configuration row above has been added.
            statsMgr.Load();
            // The test method's own name is passed to GetStats and used in the caption. Renaming
            // the test therefore changes the value GetStats receives.
            string ttMethodName = MethodInfo.GetCurrentMethod().Name;
            MitaiCallStats mStats = (MitaiCallStats)GetStats(ttMethodName);
            Assert.IsNotNull(mStats, "Stats is NULL");
            Assert.IsNotNull(mStats.DeviceMgr, "DeviceMgr is NULL");
            string lsCaption = $"CallScenarioCrediting.{ttMethodName}";

            InteractionFacts iFact = mStats.InteractionFacts;
            stats = iFact.ToDictionary(true);
            // Pinning the count makes any added or removed InteractionFacts property fail here, so
            // the expectation below is revisited.
            Assert.IsTrue(stats.Count == 6, $"[{lsCaption}] Interaction Fact property count has changed [{stats.Count}]");
            // A new object for each block keeps fields from the previous expectation out of the
            // next comparison.
            delimiter = new ExpandoObject();
            // The generated key cannot be known in advance, so it is copied from the actual fact
            // and only its presence matters.
            delimiter.InteractionID = iFact.InteractionID;
            delimiter.ANI = "6135808009";
            delimiter.DNIS = "1313";
            // The call lasts 18 seconds, from 15:02:32 to 15:02:50.
            delimiter.StartTime = "20200413 150232";
            delimiter.EndTime = "20200413 150250";
            delimiter.CallerID = "Private";
            AssertMock(stats, delimiter, $"{lsCaption} InteractionFacts");
            AssertFacts(stats, delimiter, $"{lsCaption} InteractionFacts");
            iFact = null;
            stats.Clear();
            stats = null;

            CustomerFacts cFact = mStats.CustomerFacts;
            stats = cFact.ToDictionary();
            // Checked separately because the key is copied into the expectation below and so
            // cannot fail the field comparison.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(stats.Count == 13, $"[{lsCaption}] CustomerFact Fact property count has changed [{stats.Count}]");
            delimiter = new ExpandoObject();
            delimiter.InteractionKey = cFact.InteractionKey;
            delimiter.GlobalCallID = "3B45F580D65B050C4A67";
            delimiter.CallerNumber = "6135808009";
            delimiter.IsInternal = false;
            delimiter.OtherPartyDN = cFact.OtherPartyDN;////true value unknown at time of validator creation
            delimiter.OfferedTimeStamp = "20200413 150232";
            delimiter.CompletedTimeStamp = "20200413 150250";
            delimiter.HangUpTimeStamp = "20200413 150250";
            // DateKey and TimeKey are the OfferedTimeStamp split into integers: "20200413 150232"
            // gives 20200413 and 150232.
            delimiter.DateKey = 20200413;
            delimiter.TimeKey = 150232;
            AssertMock(stats, delimiter, $"{lsCaption} CustomerFacts");
            AssertFacts(stats, delimiter, $"{lsCaption} CustomerFacts");
            // The expected object, not the actual fact, is stored under the fixed key
            // "CustomerFacts".
            mCallBible.Facts.Add("CustomerFacts", delimiter);
            cFact = null;
            stats.Clear();
            stats = null;

            // Outer keys are queue IDs; only the single entry for "3303" is expected.
            Dictionary<string, Dictionary<string, QueueFacts>> queue = mStats.QueueFacts;
            Assert.AreEqual(queue.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(queue.ContainsKey("3303"), "AllQueueFacts.ContainsKey(5501)");
            Assert.AreEqual(queue["3303"].Values.Count, 1, "AllQueueFacts[3303].Values.Count");
            // Stays Guid.Empty until the 3303 loop sets it. It is read again when building the
            // merged 6304 expectation.
            Guid queueKey = Guid.Empty;
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> kvp in queue)
            {
                if (kvp.Key == "3303")
                {
                    foreach (KeyValuePair<string, QueueFacts> lkvp in kvp.Value)
                    {
                        QueueFacts qFact = lkvp.Value;
                        stats = qFact.ToDictionary();
                        // QueueFacts is pinned at 36 dictionary entries.
                        Assert.IsTrue(stats.Count == 36, $"{lsCaption} QueueFacts Property Count has changed [{stats.Count}]");
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        queueKey = qFact.QueueInteractionKey;

                        delimiter = new ExpandoObject();
                        delimiter.QueueInteractionKey = qFact.QueueInteractionKey;
                        delimiter.InteractionKey = qFact.InteractionKey;
                        delimiter.NodeID = "1";
                        delimiter.QueueID = "3303";
                        // TimeToAbandon 13 is queue entry at 15:02:37 (TimeKey 150237) to the end
                        // at 15:02:50. It matches the AbandonDuration expected for 6304.
                        delimiter.TimeToAbandon = 13;
                        delimiter.AbandonCount = 1;
                        // The call reached the queue by a blind transfer from port 1313.
                        delimiter.TransferInCount = 1;
                        delimiter.TransferInFromDevice = "1313";
                        delimiter.TransferInIsBlindTransfer = 1;
                        delimiter.DateKey = 20200413;
                        delimiter.TimeKey = 150237;
                        AssertMock(stats, delimiter, $"{lsCaption} QueueFacts");
                        AssertFacts(stats, delimiter, $"{lsCaption} QueueFacts");
                        // Runs once, since the inner dictionary was asserted to hold exactly one
                        // value.
                        mCallBible.Facts.Add("QueueFacts", delimiter);
                        stats.Clear();
                        stats = null;
                    }
                }
            }

            Dictionary<string, Dictionary<string, DeviceFacts>> dicz = mStats.DeviceFacts;
            // Only two devices carry facts: 1313 with two legs and 6304 with one. Extension 6303
            // has no entry.
            Assert.AreEqual(dicz.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dicz.ContainsKey("1313"), "AllDevicesFacts.ContainsKey(1313)");
            Assert.AreEqual(dicz["1313"].Values.Count, 2, "AllDevicesFacts[1313].Values.Count");
            Assert.IsTrue(dicz.ContainsKey("6304"), "AllDevicesFacts.ContainsKey(6304)");
            Assert.AreEqual(dicz["6304"].Values.Count, 1, "AllDevicesFacts[6304].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in dicz)
            {
                if (kvp.Key == "1313")
                {
                    // ElementAt(0) and ElementAt(1) rely on the order the inner dictionary yields
                    // its values. The first leg is the direct call with no queue key; the second
                    // is the transfer leg.
                    DeviceFacts rFact = kvp.Value.Values.ElementAt(0);
                    stats = rFact.ToDictionary();
                    Assert.IsTrue(stats.Count == 67, $"[{lsCaption}] Device Fact property count has changed [{stats.Count}]");
                    Assert.IsTrue(rFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(rFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg happens before the queue is reached, so its queue key must be
                    // empty.
                    Assert.IsTrue(rFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    delimiter = new ExpandoObject();
                    delimiter.DeviceInteractionKey = rFact.DeviceInteractionKey;
                    delimiter.InteractionKey = rFact.InteractionKey;
                    delimiter.QueueInteractionKey = rFact.QueueInteractionKey;
                    delimiter.OtherPartyDN = "6135808009";
                    delimiter.GlobalCallID = "3B45F580D65B050C49FA";
                    delimiter.NodeID = "1";
                    delimiter.DeviceID = "1313";
                    delimiter.NonACDCount = 1;
                    // NonACDDuration 4 is the offer at 15:02:32 to completion at 15:02:36.
                    delimiter.NonACDDuration = 4;
                    delimiter.CompleteTimeStamp = "20200413 150236";
                    delimiter.HangupTimeStamp = "20200413 150236";
                    delimiter.DateKey = 20200413;
                    delimiter.TimeKey = 150232;
                    AssertMock(stats, delimiter, $"{lsCaption} DeviceFact Legs {kvp.Key}");
                    AssertFacts(stats, delimiter, $"{lsCaption} DeviceFact Legs {kvp.Key}");
                    stats.Clear();
                    stats = null;

                    rFact = kvp.Value.Values.ElementAt(1);
                    stats = rFact.ToDictionary();
                    Assert.IsTrue(stats.Count == 67, $"[{lsCaption}] Device Fact property count has changed [{stats.Count}]");
                    Assert.IsTrue(rFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(rFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The transfer leg must carry a queue interaction key, unlike the first leg.
                    Assert.IsTrue(rFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    delimiter = new ExpandoObject();
                    delimiter.DeviceInteractionKey = rFact.DeviceInteractionKey;
                    delimiter.InteractionKey = rFact.InteractionKey;
                    delimiter.QueueInteractionKey = rFact.QueueInteractionKey;
                    // On this leg the other party is the ring group number rather than the caller.
                    delimiter.OtherPartyDN = "3303";
                    // Each leg has its own GlobalCallID. The 6304 leg shares "…4A67" with the
                    // customer fact.
                    delimiter.GlobalCallID = "3B45F580D65B050C4A65";
                    delimiter.NodeID = "1";
                    delimiter.DeviceID = "1313";
                    delimiter.TransferOutCount = 1;
                    delimiter.TransferOutToQueue = "3303";
                    delimiter.TransferOutResultIsTransferred = 1;
                    delimiter.CompleteTimeStamp = "20200413 150236";
                    delimiter.HangupTimeStamp = "20200413 150236";
                    delimiter.DateKey = 20200413;
                    delimiter.TimeKey = 150237;
                    AssertMock(stats, delimiter, $"{lsCaption} DeviceFact Legs {kvp.Key}");
                    AssertFacts(stats, delimiter, $"{lsCaption} DeviceFact Legs {kvp.Key}");
                    stats.Clear();
                    stats = null;
                }
                if (kvp.Key == "6304")
                {
                    // Extension 6304 has a single leg holding the abandon.
                    DeviceFacts rFact = kvp.Value.Values.ElementAt(0);
                    stats = rFact.ToDictionary();
                    Assert.IsTrue(stats.Count == 67, $"[{lsCaption}] Device Fact property count has changed [{stats.Count}]");
                    Assert.IsTrue(rFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(rFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(rFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    delimiter = new ExpandoObject();
                    delimiter.DeviceInteractionKey = rFact.DeviceInteractionKey;
                    delimiter.InteractionKey = rFact.InteractionKey;
                    delimiter.QueueInteractionKey = rFact.QueueInteractionKey;
                    delimiter.GlobalCallID = "3B45F580D65B050C4A67";
                    delimiter.NodeID = "1";
                    delimiter.DeviceID = "6304";
                    delimiter.AbandonCount = 1;
                    // AbandonDuration 13 is 15:02:37 to 15:02:50, the same span as the queue's
                    // TimeToAbandon.
                    delimiter.AbandonDuration = 13;
                    delimiter.DateKey = 20200413;
                    delimiter.TimeKey = 150237;
                    delimiter.CompleteTimeStamp = "20200413 150250";
                    AssertMock(stats, delimiter, $"{lsCaption} DeviceFacts {kvp.Key}");
                    AssertFacts(stats, delimiter, $"{lsCaption} DeviceFacts {kvp.Key}");
                    stats.Clear();
                    stats = null;
                }
            }

            // Merged facts hold one entry per device, so 1313's two legs appear as one item.
            List<DeviceFacts> dicl = mStats.MergedDeviceFacts;
            Assert.AreEqual(dicl.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(dicl.Find(item => item.DeviceID == "1313"));
            Assert.IsNotNull(dicl.Find(item => item.DeviceID == "6304"));
            foreach (DeviceFacts rFact in dicl)
            {
                if (rFact.DeviceID == "1313")
                {
                    stats = rFact.ToDictionary();
                    Assert.IsTrue(stats.Count == 67, $"[{lsCaption}] Device Fact property count has changed [{stats.Count}]");
                    Assert.IsTrue(rFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(rFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 1313 entry must have a queue key even though its first leg had
                    // none.
                    Assert.IsTrue(rFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    delimiter = new ExpandoObject();
                    delimiter.DeviceInteractionKey = rFact.DeviceInteractionKey;
                    delimiter.InteractionKey = rFact.InteractionKey;
                    delimiter.QueueInteractionKey = rFact.QueueInteractionKey;
                    delimiter.NodeID = "1";
                    delimiter.DeviceID = "1313";
                    // Expected fields combine both 1313 legs: the NonACD values from the first and
                    // the TransferOut values from the second. TimeKey 150232 comes from the first
                    // leg. GlobalCallID and OtherPartyDN are left out of this expectation.
                    delimiter.NonACDCount = 1;
                    delimiter.NonACDDuration = 4;
                    delimiter.TransferOutCount = 1;
                    delimiter.TransferOutToQueue = "3303";
                    delimiter.TransferOutResultIsTransferred = 1;
                    delimiter.CompleteTimeStamp = "20200413 150236";
                    delimiter.HangupTimeStamp = "20200413 150236";
                    delimiter.DateKey = 20200413;
                    delimiter.TimeKey = 150232;
                    AssertMock(stats, delimiter, $"{lsCaption} MergedDeviceFacts");
                    AssertFacts(stats, delimiter, $"{lsCaption} MergedDeviceFacts");
                    // Stored under "DeviceFacts1", alongside the CustomerFacts and QueueFacts
                    // expectations.
                    mCallBible.Facts.Add("DeviceFacts1", delimiter);
                    stats.Clear();
                    stats = null;
                }
                if (rFact.DeviceID == "6304")
                {
                    stats = rFact.ToDictionary();
                    Assert.IsTrue(stats.Count == 67, $"[{lsCaption}] Device Fact property count has changed [{stats.Count}]");
                    Assert.IsTrue(rFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(rFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(rFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    delimiter = new ExpandoObject();
                    delimiter.DeviceInteractionKey = rFact.DeviceInteractionKey;
                    delimiter.InteractionKey = rFact.InteractionKey;
                    // Unlike the other keys, this one is not copied from rFact. The merged 6304
                    // fact's queue key must equal the key taken from the 3303 queue fact for the
                    // comparison to agree.
                    delimiter.QueueInteractionKey = queueKey;
                    delimiter.NodeID = "1";
                    delimiter.DeviceID = "6304";
                    delimiter.AbandonCount = 1;
                    delimiter.AbandonDuration = 13;
                    delimiter.DateKey = 20200413;
                    delimiter.TimeKey = 150237;
                    delimiter.CompleteTimeStamp = "20200413 150250";
                    AssertMock(stats, delimiter, $"{lsCaption} MergedDeviceFacts");
                    AssertFacts(stats, delimiter, $"{lsCaption} MergedDeviceFacts");
                    // Stored under "DeviceFacts2", the last expectation added to mCallBible.Facts.
                    mCallBible.Facts.Add("DeviceFacts2", delimiter);
                    stats.Clear();
                    stats = null;
                }
            }
        }
    }
}
