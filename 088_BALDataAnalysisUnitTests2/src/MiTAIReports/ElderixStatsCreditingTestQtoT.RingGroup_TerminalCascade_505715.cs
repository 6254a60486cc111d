/*
 * Checks how call statistics credit one call offered to a ring group of two terminal extensions
 * whose ringing algorithm is set to terminal cascade. The test adds the extensions, a schedule,
 * the ring group and its memberships to the site data set, loads the stats manager, switches the
 * loaded group's algorithm, then fetches the results recorded under this method's name with
 * GetStats. Each fact set (interaction, customer, queue, per-leg device and merged device) is
 * checked the same way: its property count is pinned, expected values go into an ExpandoObject,
 * and both are passed to AssertMock and AssertFacts. All expectations except the per-leg device
 * ones are also stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test]
        public void RingGroup_TerminalCascade_505715()
        {
            // Both members are terminal extensions on node "1"; the same numbers are passed as
            // integers when joining the ring group and reappear as the device IDs the later checks
            // look up.
            yf.AddExtn(Global.YoursiteDS, "1", "1001", ExtensionTypes.Terminal);
            yf.AddExtn(Global.YoursiteDS, "1", "1002", ExtensionTypes.Terminal);

            // Reuses the first exclusion list already in the data set, and creates one only when
            // the table is empty, so repeated setup does not need a fresh list each time.
            Guid exList = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count <= 0 ? yf.AddExclusionList(Global.YoursiteDS) : Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey;
            // The same (0, 90, true) triple is passed seven times, giving every slot of the
            // schedule identical settings.
            Guid ss = yf.AddSchedule(Global.YoursiteDS, exList, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);
            // The number 8501 set here is the DNIS and queue ID that the interaction and queue
            // facts are later expected to carry.
            Guid rg = yf.AddRingGroup(Global.YoursiteDS, "8501", ss, "8501", mMediaservers["1"].PKey);

            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1001, rg);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1002, rg);

            // Load has to run after all configuration rows are added, or GetRingGroup below cannot
            // find group 8501.
            statsMgr.Load();
            RingGroup prGroup = statsMgr.GetRingGroup("1", "8501") as RingGroup;
            // The algorithm is set on the loaded object, so this must stay between Load and
            // GetStats; if GetRingGroup returns something other than a RingGroup, the as-cast
            // gives null and this line throws.
            prGroup.RingingAlgorithm = RingAlgorithm.TerminalCascade;

            // Renaming the test method changes the name passed to GetStats as well as the xpName
            // label used in every failure message.
            string tName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats mStats = GetStats(tName);
            Assert.IsNotNull(mStats);
            string xpName = string.Format("CallScenarioCrediting.{0}", tName);

            #region InteractionFact
            dynamic interFact = new ExpandoObject();
            Dictionary<string, string> props;
            var iFact = mStats.InteractionFacts;
            props = iFact.ToDictionary();
            // Pinning the property count makes the test fail whenever the fact type gains or loses
            // a property, so the expected values below have to be revisited.
            Assert.IsTrue(props.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]",
                xpName, props.Count));

            interFact.InteractionID = iFact.InteractionID;
            // Start 17:00:47 to end 17:01:31 spans 44 seconds, the same span the queue fact
            // reports as TimeToAbandon.
            interFact.StartTime = "20200605 170047";
            interFact.EndTime = "20200605 170131";
            interFact.DNIS = "8501";
            interFact.ANI = "6135550199";
            interFact.CallerID = @"ELDERIX";

            AssertMock(props, interFact, $"{xpName} InteractionFact");
            AssertFacts(props, interFact, $"{xpName} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", interFact);
            #endregion InteractionFact

            #region CustomerFact
            var cFact = mStats.CustomerFacts;
            props = cFact.ToDictionary();
            Assert.IsTrue(props.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]",
                xpName, props.Count));

            dynamic custFact = new ExpandoObject();
            custFact.InteractionKey = cFact.InteractionKey;
            custFact.CallerNumber = "6135550199";
            // The other party is 1002, the extension whose leg ends at the call's completed time,
            // not 1001 which was rung first.
            custFact.OtherPartyDN = "1002";
            custFact.IsInternal = false;
            custFact.GlobalCallID = "070CB4C0A7C9018C0325";

            custFact.OfferedTimeStamp = "20200605 170047";
            custFact.CompletedTimeStamp = "20200605 170131";
            custFact.HangUpTimeStamp = "20200605 170131";

            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp as integers;
            // 170047 is the HHmmss of 17:00:47.
            custFact.DateKey = 20200605;
            custFact.TimeKey = 170047;

            AssertMock(props, custFact, $"{xpName} CustomerFacts");
            AssertFacts(props, custFact, $"{xpName} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts", custFact);
            #endregion CustomerFact

            #region QueueFacts
            var qFacts = mStats.QueueFacts;
            // One queue holding one entry means the loops below run once, so the QueueFacts key is
            // added to mCallBible.Facts only once.
            Assert.AreEqual(1, qFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("8501"), $"AllQueueFacts.ContainsKey(8501)");
            Assert.AreEqual(1, qFacts["8501"].Values.Count, "AllQueueFacts[8501].Values.Count");
            foreach (var byHash in qFacts)
            {
                foreach (var kvp in byHash.Value)
                {
                    QueueFacts qFact = kvp.Value;
                    props = qFact.ToDictionary();
                    Assert.IsTrue(props.Count == 36, $"{xpName} QueueFacts field count has changed to [{props.Count}]");

                    Assert.IsTrue((qFact.QueueInteractionKey != Guid.Empty), "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue((qFact.InteractionKey != Guid.Empty), "qFact.InteractionKey != Guid.Empty");

                    dynamic queFact = new ExpandoObject();
                    queFact.QueueInteractionKey = qFact.QueueInteractionKey;
                    queFact.InteractionKey = qFact.InteractionKey;
                    queFact.NodeID = "1";
                    queFact.QueueID = "8501";
                    // Worked: 170131 minus 170047 is 44 seconds, and the abandonment is credited
                    // to the queue rather than to an answered call.
                    queFact.TimeToAbandon = 44;
                    queFact.AbandonCount = 1;

                    queFact.DateKey = 20200605;
                    queFact.TimeKey = 170047;

                    AssertMock(props, queFact, $"{xpName} QueueFact");
                    AssertFacts(props, queFact, $"{xpName} QueueFact");
                    mCallBible.Facts.Add("QueueFacts", queFact);

                    props.Clear();
                    props = null;
                }
            }
            #endregion QueueFacts

            #region DeviceFacts
            var dFacts = mStats.DeviceFacts;
            // One entry per member, each holding a single leg, which is why ElementAt(0) below
            // picks the only leg of that device.
            Assert.AreEqual(2, dFacts.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("1001"), $"AllDevicesFacts.ContainsKey(1001)");
            Assert.AreEqual(1, dFacts["1001"].Values.Count, "AllDevicesFacts[1001].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("1002"), $"AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(1, dFacts["1002"].Values.Count, "AllDevicesFacts[1002].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> byHash in dFacts)
            {
                // Legs are matched by device key rather than by position, so the checks do not
                // rely on the enumeration order of the dictionary.
                if (byHash.Key == "1001")
                {
                    var kvp = byHash.Value.Values.ElementAt(0);
                    DeviceFacts dFact = kvp;
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format($"[{xpName}] Device Fact property count has changed [{props.Count}]"));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty), "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.QueueInteractionKey != Guid.Empty), "dFact.QueueInteractionKey != Guid.Empty");

                    dynamic devFact = new ExpandoObject();
                    devFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    devFact.InteractionKey = dFact.InteractionKey;
                    devFact.QueueInteractionKey = dFact.QueueInteractionKey;
                    // On the first member's leg the other party is the external caller, while the
                    // 1002 leg sets no OtherPartyDN at all.
                    devFact.OtherPartyDN = "6135550199";
                    devFact.GlobalCallID = "070CB4C0A7C9018C0325";
                    devFact.NodeID = "1";
                    devFact.DeviceID = "1001";

                    // 1001 is credited with a requeue rather than an abandon: its leg runs from
                    // 170047 to its CompleteTimeStamp 170111, which is the 24 seconds in
                    // ACDRequeueTime.
                    devFact.ACDRequeueCount = 1;
                    devFact.ACDRequeueTime = 24;

                    devFact.CompleteTimeStamp = "20200605 170111";
                    devFact.DateKey = 20200605;
                    devFact.TimeKey = 170047;

                    AssertMock(props, devFact, $"{xpName} DeviceFact Legs {byHash.Key}");
                    AssertFacts(props, devFact, $"{xpName} DeviceFact Legs {byHash.Key}");

                    props.Clear();
                    props = null;
                }
                if (byHash.Key == "1002")
                {
                    var kvp = byHash.Value.Values.ElementAt(0);
                    DeviceFacts dFact = kvp;
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format($"[{xpName}] Device Fact property count has changed [{props.Count}]"));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty), "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.QueueInteractionKey != Guid.Empty), "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic devFact = new ExpandoObject();
                    devFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    devFact.InteractionKey = dFact.InteractionKey;
                    devFact.QueueInteractionKey = dFact.QueueInteractionKey;
                    devFact.GlobalCallID = "070CB4C0A7C9018C0325";
                    devFact.NodeID = "1";
                    devFact.DeviceID = "1002";

                    // The abandon lands on the last extension rung: 170111 to 170131 is 20
                    // seconds, and 24 plus 20 gives the queue's 44-second TimeToAbandon.
                    devFact.AbandonCount = 1;
                    devFact.AbandonDuration = 20;

                    devFact.CompleteTimeStamp = "20200605 170131";
                    devFact.DateKey = 20200605;
                    // This leg starts at 170111, exactly when the 1001 leg completes, so the two
                    // legs are back to back with no gap.
                    devFact.TimeKey = 170111;

                    AssertMock(props, devFact, $"{xpName} DeviceFact Legs {byHash.Key}");
                    AssertFacts(props, devFact, $"{xpName} DeviceFact Legs {byHash.Key}");

                    props.Clear();
                    props = null;
                }
            }
            #endregion DeviceFacts

            #region MergedDevFacts
            var mrgFacts = mStats.MergedDeviceFacts;
            // The merged list holds one fact per device; Find returns null when a device is
            // absent, so each IsNotNull catches a missing one.
            Assert.AreEqual(2, mrgFacts.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mrgFacts.Find(item => item.DeviceID == "1001"));
            Assert.IsNotNull(mrgFacts.Find(item => item.DeviceID == "1002"));
            foreach (DeviceFacts dFact in mrgFacts)
            {
                // The merged fact for 1002 is expected to match its single leg above value for
                // value.
                if (dFact.DeviceID == "1002")
                {
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format($"[{xpName}] Device Fact property count has changed [{props.Count}]"));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty), "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.QueueInteractionKey != Guid.Empty), "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic devFact = new ExpandoObject();
                    devFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    devFact.InteractionKey = dFact.InteractionKey;
                    devFact.QueueInteractionKey = dFact.QueueInteractionKey;
                    devFact.GlobalCallID = "070CB4C0A7C9018C0325";
                    devFact.NodeID = "1";
                    devFact.DeviceID = "1002";

                    devFact.AbandonCount = 1;
                    devFact.AbandonDuration = 20;

                    devFact.CompleteTimeStamp = "20200605 170131";
                    devFact.DateKey = 20200605;
                    devFact.TimeKey = 170111;

                    AssertMock(props, devFact, $"{xpName} Merged DeviceFact");
                    AssertFacts(props, devFact, $"{xpName} Merged DeviceFact");
                    // Storage keys follow the device, not the list order: DeviceFacts1 always
                    // holds 1002 and DeviceFacts2 holds 1001.
                    mCallBible.Facts.Add("DeviceFacts1", devFact);
                    props.Clear();
                    props = null;
                }
                if (dFact.DeviceID == "1001")
                {
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format($"[{xpName}] Device Fact property count has changed [{props.Count}]"));

                    Assert.IsTrue((dFact.DeviceInteractionKey != Guid.Empty), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.InteractionKey != Guid.Empty), "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue((dFact.QueueInteractionKey != Guid.Empty), "dFact.QueueInteractionKey != Guid.!mpty");

                    // Unlike the per-leg expectation for 1001, this one leaves OtherPartyDN,
                    // GlobalCallID and NodeID unset, while the requeue and timing values are the
                    // same.
                    dynamic devFact = new ExpandoObject();
                    devFact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    devFact.InteractionKey = dFact.InteractionKey;
                    devFact.QueueInteractionKey = dFact.QueueInteractionKey;

                    devFact.DeviceID = "1001";
                    devFact.ACDRequeueCount = 1;
                    devFact.ACDRequeueTime = 24;

                    devFact.CompleteTimeStamp = "20200605 170111";
                    devFact.DateKey = 20200605;
                    devFact.TimeKey = 170047;

                    AssertMock(props, devFact, $"{xpName} Merged DeviceFact");
                    AssertFacts(props, devFact, $"{xpName} Merged DeviceFact");
                    mCallBible.Facts.Add("DeviceFacts2", devFact);
                    props.Clear();
                    props = null;
                }
            }
            #endregion MergedDevFacts
        }
    }
}
