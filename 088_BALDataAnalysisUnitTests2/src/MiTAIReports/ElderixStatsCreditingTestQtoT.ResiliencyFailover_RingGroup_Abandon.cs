/*
 * Sets up ring group 1850 on node 2 with extensions 1602 and 1608, loads the statistics manager,
 * then fetches this test's statistics through GetStats by method name. It checks the interaction,
 * customer, queue, device and merged device facts for one abandoned call. Each block turns a fact
 * into a dictionary, checks its property count, fills an ExpandoObject with expected values and
 * passes both to AssertMock and AssertFacts. Order matters: configuration rows are added before
 * statsMgr.Load, and the ring group is read and its algorithm set only after Load. Expected
 * objects are stored in mCallBible.Facts under one key per fact family, with the two merged device
 * facts under separate keys.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        #region RESILIENCY
        [Test]
        public void ResiliencyFailover_RingGroup_Abandon()
        {
            // The expectation object is replaced by a fresh ExpandoObject before each fact block,
            // so members set for one fact do not carry into the next.
            dynamic _ = new ExpandoObject();

            // These two extensions are the members later added to ring group 1850, and the device
            // fact checks further down expect exactly one fact for each.
            yf.AddExtn(Global.YoursiteDS, "2", "1602");
            yf.AddExtn(Global.YoursiteDS, "2", "1608");

            // Reuses the key of the first exclusion list row when the table has any rows, and
            // creates a new list only when it is empty.
            var exclusionKey = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count <= 0 ? yf.AddExclusionList(Global.YoursiteDS) : Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey;
            // The schedule gets seven identical groups of arguments after its name, and the key it
            // returns is what binds the ring group below to this schedule.
            var scheduleKey = yf.AddSchedule(Global.YoursiteDS, exclusionKey, "Test", 0, 90, true, 0, 90, true,  0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);
            // The ring group uses the media server keyed "2", which matches the NodeID "2"
            // expected in the queue and device facts.
            var ringGroupKey = yf.AddRingGroup(Global.YoursiteDS, "1850", scheduleKey, "1850", mMediaservers["2"].PKey, "");
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1602, ringGroupKey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1608, ringGroupKey);
            // Load follows all the configuration rows above, and the ring group is looked up only
            // afterwards.
            statsMgr.Load();
            // The as cast yields null when the returned object is not a RingGroup, and the next
            // line would then throw a NullReferenceException instead of failing an assertion.
            var ringGroup = statsMgr.GetRingGroup("2", "1850") as RingGroup;
            // The ringing algorithm is set on the loaded object rather than in the configuration
            // rows; the device expectations below set RingGroupRingAllCount for both extensions.
            ringGroup.RingingAlgorithm = RingAlgorithm.AllRingingAvailableAgents;

            // The method name, ResiliencyFailover_RingGroup_Abandon, is both the key passed to
            // GetStats and the prefix of the assertion messages.
            var test = MethodBase.GetCurrentMethod().Name;
            var stat = GetStats(test);

            Assert.IsNotNull(stat, "Stats is NULL");
            Assert.IsNotNull(stat.DeviceMgr, "DeviceMgr is NULL");

            // The fixed property count guards the fact's shape: adding or removing a property on
            // the interaction fact type fails this check until the expected 6 is updated.
            var iFacts = stat.InteractionFacts.ToDictionary(true);
            Assert.IsTrue(iFacts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", test, iFacts.Count));

            _ = new ExpandoObject();
            // InteractionID is copied from the actual fact, so it cannot differ from itself; the
            // fixed values below are the real expectations.
            _.InteractionID = stat.InteractionFacts.InteractionID;
            _.ANI = "6135805900";
            _.DNIS = "1850";
            // Start and end stamps are 14 seconds apart, 121100 to 121114, and that 14 reappears
            // as TimeToAbandon and RingGroupRingAllRinging below.
            _.StartTime = "20200513 121100";
            _.EndTime = "20200513 121114";
            _.CallerID = "ELDERIX";

            AssertMock(iFacts, _, $"{test} InteractionFacts");
            AssertFacts(iFacts, _, $"{test} InteractionFacts");
            // The expected object, not the actual fact, is recorded under the fact family's name.
            mCallBible.Facts.Add("InteractionFacts", _);
            // The dictionary is emptied and released before iFacts is reused for the customer
            // fact.
            iFacts.Clear();
            iFacts = null;

            var cFact = stat.CustomerFacts;
            iFacts = cFact.ToDictionary();

            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(iFacts.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", test, iFacts.Count));

            _ = new ExpandoObject();
            _.InteractionKey = cFact.InteractionKey;
            _.GlobalCallID = "3B45F580D65B0157A373";
            _.CallerNumber = "6135805900";
            _.IsInternal = false;
            // OtherPartyDN is taken from the actual fact, while the caller number is a fixed
            // expectation.
            _.OtherPartyDN = cFact.OtherPartyDN;
            _.OfferedTimeStamp = "20200513 121100";
            _.CompletedTimeStamp = "20200513 121114";
            _.HangUpTimeStamp = "20200513 121114";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp written as
            // integers, with time 121100 matching the offered stamp.
            _.DateKey = 20200513;
            _.TimeKey = 121100;

            AssertMock(iFacts, _, $"{test} CustomerFacts");
            AssertFacts(iFacts, _, $"{test} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts", _);
            cFact = null;
            iFacts.Clear();
            iFacts = null;

            var qFacts = stat.QueueFacts;
            // Exactly one queue fact collection is expected, keyed by the ring group number 1850
            // and holding a single entry.
            Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("1850"), "AllQueueFacts.ContainsKey(1850)");
            Assert.AreEqual(qFacts["1850"].Values.Count, 1, "AllQueueFacts[1850].Values.Count");

            // The count and key checks above pass only when 1850 is the sole key with one value,
            // so the inner body runs once and QueueFacts is added to mCallBible.Facts once.
            foreach (var qKvp in qFacts)
            {
                if (qKvp.Key != "1850")
                    continue;

                foreach (var kvp in qKvp.Value)
                {
                    var qFact = kvp.Value;
                    iFacts = qFact.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 36, $@"{test} QueueFacts Property Count has changed [{iFacts.Count}]");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    _ = new ExpandoObject();
                    _.QueueInteractionKey = qFact.QueueInteractionKey;
                    _.InteractionKey = qFact.InteractionKey;
                    _.NodeID = "2";
                    _.QueueID = "1850";
                    // One abandon with TimeToAbandon 14, the seconds from 121100 to 121114.
                    _.AbandonCount = 1;
                    _.TimeToAbandon = 14;
                    _.DateKey = 20200513;
                    _.TimeKey = 121100;

                    AssertMock(iFacts, _, $"{test} QueueFacts");
                    AssertFacts(iFacts, _, $"{test} QueueFacts");
                    mCallBible.Facts.Add("QueueFacts", _);
                    iFacts.Clear();
                    iFacts = null;
                }
            }

            // One device fact collection per ring group member, each asserted to hold a single
            // entry.
            var dFacts = stat.DeviceFacts;
            Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("1602"), "AllDevicesFacts.ContainsKey(1602)");
            Assert.AreEqual(dFacts["1602"].Values.Count, 1, "AllDevicesFacts[1602].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("1608"), "AllDevicesFacts.ContainsKey(1608)");
            Assert.AreEqual(dFacts["1608"].Values.Count, 1, "AllDevicesFacts[1608].Values.Count");

            // Keys other than 1602 and 1608 fall through both branches; the count check above
            // already limits the dictionary to two keys.
            foreach (var qKvp in dFacts)
            {
                if (qKvp.Key == "1602")
                {
                    // The fact is read from dFacts rather than from qKvp.Value; with one entry
                    // asserted, ElementAt(0) is that entry.
                    var dFact = dFacts["1602"].Values.ElementAt(0);
                    iFacts = dFact.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 67, $"[{test}] Device Fact property count has changed [{iFacts.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    _ = new ExpandoObject();
                    _.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    _.InteractionKey = dFact.InteractionKey;
                    _.QueueInteractionKey = dFact.QueueInteractionKey;
                    // Only the 1602 leg expects OtherPartyDN; the 1608 expectation leaves it out.
                    _.OtherPartyDN = "6135805900";
                    _.GlobalCallID = "3B45F580D65B0157A373";
                    _.NodeID = "2";
                    _.DeviceID = "1602";
                    // Both legs expect one ring-all count and 14 seconds of ringing, the same span
                    // as the abandon time.
                    _.RingGroupRingAllCount = 1;
                    _.RingGroupRingAllRinging = 14;
                    _.CompleteTimeStamp = "20200513 121114";
                    _.DateKey = 20200513;
                    _.TimeKey = 121100;

                    // Per-leg device expectations are checked but not stored in mCallBible.Facts;
                    // only the merged facts below are recorded.
                    AssertMock(iFacts, _, $"{test} DeviceFact Legs {qKvp.Key}");
                    AssertFacts(iFacts, _, $"{test} DeviceFact Legs {qKvp.Key}");
                    iFacts.Clear();
                    iFacts = null;
                }
                else if (qKvp.Key == "1608")
                {
                    var dFact = dFacts["1608"].Values.ElementAt(0);
                    iFacts = dFact.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 67, $"[{test}] Device Fact property count has changed [{iFacts.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    _ = new ExpandoObject();
                    _.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    _.InteractionKey = dFact.InteractionKey;
                    _.QueueInteractionKey = dFact.QueueInteractionKey;
                    _.GlobalCallID = "3B45F580D65B0157A373";
                    _.NodeID = "2";
                    _.DeviceID = "1608";
                    _.RingGroupRingAllCount = 1;
                    _.RingGroupRingAllRinging = 14;
                    _.CompleteTimeStamp = "20200513 121114";
                    _.DateKey = 20200513;
                    _.TimeKey = 121100;

                    AssertMock(iFacts, _, $"{test} DeviceFact Legs {qKvp.Key}");
                    AssertFacts(iFacts, _, $"{test} DeviceFact Legs {qKvp.Key}");
                    iFacts.Clear();
                    iFacts = null;
                }
            }

            // Merged device facts form a list searched by DeviceID, again with one item per
            // extension.
            var facts = stat.MergedDeviceFacts;
            Assert.AreEqual(facts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(facts.Find(item => (item.DeviceID == "1602")));
            Assert.IsNotNull(facts.Find(item => (item.DeviceID == "1608")));

            foreach (var item in facts)
            {
                if (item.DeviceID == "1602")
                {
                    iFacts = item.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 67, $"[{test}] Device Fact property count has changed [{iFacts.Count}]");
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    // The merged expectations leave out GlobalCallID and OtherPartyDN, which the
                    // per-leg checks above include.
                    _ = new ExpandoObject();
                    _.DeviceInteractionKey = item.DeviceInteractionKey;
                    _.InteractionKey = item.InteractionKey;
                    _.QueueInteractionKey = item.QueueInteractionKey;
                    _.NodeID = "2";
                    _.DeviceID = "1602";
                    _.RingGroupRingAllCount = 1;
                    _.RingGroupRingAllRinging = 14;
                    _.CompleteTimeStamp = "20200513 121114";
                    _.DateKey = 20200513;
                    _.TimeKey = 121100;

                    AssertMock(iFacts, _, $"{test} MergedDeviceFacts");
                    AssertFacts(iFacts, _, $"{test} MergedDeviceFacts");
                    // Each merged device gets its own key, DeviceFacts1 for 1602 and DeviceFacts2
                    // for 1608, so both expectations are kept.
                    mCallBible.Facts.Add("DeviceFacts1", _);
                    iFacts.Clear();
                    iFacts = null;
                }
                else if (item.DeviceID == "1608")
                {
                    iFacts = item.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 67, $"[{test}] Device Fact property count has changed [{iFacts.Count}]");
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    _ = new ExpandoObject();
                    _.DeviceInteractionKey = item.DeviceInteractionKey;
                    _.InteractionKey = item.InteractionKey;
                    _.QueueInteractionKey = item.QueueInteractionKey;
                    _.NodeID = "2";
                    _.DeviceID = "1608";
                    _.RingGroupRingAllCount = 1;
                    _.RingGroupRingAllRinging = 14;
                    _.CompleteTimeStamp = "20200513 121114";
                    _.DateKey = 20200513;
                    _.TimeKey = 121100;

                    AssertMock(iFacts, _, $"{test} MergedDeviceFacts");
                    AssertFacts(iFacts, _, $"{test} MergedDeviceFacts");
                    mCallBible.Facts.Add("DeviceFacts2", _);
                    iFacts.Clear();
                    iFacts = null;
                }
            }
        }
        #endregion
    }
}
