/*
 * Builds a call-centre configuration in which a caller dials ring group 3303, the call overflows
 * to queue 3301 after 20 seconds, and agent 2301 answers it. It then checks the statistics
 * produced for the call, in order: interaction, customer, per-node queue facts, merged queue
 * facts, per-node device facts and merged device facts. Each fact is turned into a property
 * dictionary, its property count is pinned, and the dictionary is compared against a dynamic mock
 * of expected values. The merged queue loop stores queue 3301's key in a local, and the merged
 * device check later requires that key, so those two blocks must stay in this order.
 */
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    using jaltaRen.Framework.ContactCenterManagement.Interfaces;
    using System;
    using System.Linq;
    using System.Reflection;

    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT
    : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Times in the expected values agree with each other: offered 14:57:39, overflow 20 s
        /// later at 14:57:59, answered 5 s after that at 14:58:04, and completed 152 s after answer
        /// at 15:00:36.
        /// </summary>
        [Test]
        public void RingGroup_OverflowToQ()
        {
            // Extensions 6303 and 6304 are created before the ring groups, because the ring groups
            // below add them as members by number.
            yf.AddExtn(Global.YoursiteDS, "1", "6303");
            yf.AddExtn(Global.YoursiteDS, "1", "6304");

            // Both ring groups and the queue are attached to media server "1", so each test
            // fixture must have that key in mMediaservers.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1312");

            // Reuses the first exclusion list already in the data set if there is one, and
            // otherwise adds a new one, so that repeated setup does not pile up lists.
            Guid exclusionGUID = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0 ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
            // The schedule takes the same (0, 90, true) triple seven times over and is shared by
            // both ring groups.
            Guid scheduleGUID = yf.AddSchedule(Global.YoursiteDS, exclusionGUID, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            // Ring group 3303 is the number dialled in the expected interaction (DNIS "3303"), and
            // its only member is extension 6304.
            Guid rgKey1 = yf.AddRingGroup(Global.YoursiteDS, "3303", scheduleGUID, "3303", mMediaservers["1"].PKey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, rgKey1);

            // A second ring group, 3304, with extension 6303 as its only member, exists in the
            // configuration, but no fact checked below refers to it.
            Guid rgKey2 = yf.AddRingGroup(Global.YoursiteDS, "3304", scheduleGUID, "3304", mMediaservers["1"].PKey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, rgKey2);

            // Agent 2301 is the only device expected in the device facts, and it is the
            // OtherPartyDN in the customer fact.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");

            // Queue P301 / 3301 is where the call ends up after overflowing from ring group 3303.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");

            // Load must run after all configuration rows are added, because GetRingGroup below
            // reads the objects it built.
            statsMgr.Load();

            // The ringing algorithm is set on the loaded RingGroup objects, so it takes effect
            // only for this run and only after Load.
            var rg1 = statsMgr.GetRingGroup("1", "3303") as RingGroup;
            rg1.RingingAlgorithm = RingAlgorithm.RingAll;
            var rg2 = statsMgr.GetRingGroup("1", "3304") as RingGroup;
            rg2.RingingAlgorithm = RingAlgorithm.RingAll;

            dynamic mock = new System.Dynamic.ExpandoObject();

            #region *** API Stats Refactor ***
            // The test method's own name is passed to GetStats and also used to build the label
            // shown in assertion messages.
            string methodName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats api = null;
            api = GetStats(methodName);
            Assert.IsNotNull(api, "Stats is NULL");
            Assert.IsNotNull(api.DeviceMgr, "DeviceMgr is NULL");

            InteractionFacts iFact = api.InteractionFacts;
            string source = string.Format("{0}.{1}", "CallScenarioCrediting", methodName);
            var props = iFact.ToDictionary(true);

            // Pins the number of interaction properties at 6. All six are set in the mock below,
            // so adding a property to InteractionFacts makes this check fail until the test is
            // updated.
            Assert.IsTrue(props.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", source, props.Count));

            mock = new System.Dynamic.ExpandoObject();

            // The interaction key is copied from the actual fact because it is generated and
            // cannot be predicted; the remaining fields are fixed values.
            mock.InteractionID = iFact.InteractionID;
            mock.ANI = "5550100199";
            mock.DNIS = "3303";
            // StartTime to EndTime is 14:57:39 to 15:00:36, which is 177 seconds. That span equals
            // 20 s of overflow, plus 5 s of ringing, plus 152 s of talk.
            mock.StartTime = "20200422 145739";
            mock.EndTime = "20200422 150036";
            mock.CallerID = "J.Sample";

            AssertMock(props, mock, string.Format("{0} InteractionFacts", source));
            AssertFacts(props, mock, string.Format("{0} InteractionFacts", source));
            // The expected values are stored under a fixed key in mCallBible.Facts, next to the
            // queue and device entries added later.
            mCallBible.Facts.Add("InteractionFacts", mock);
            iFact = null;
            props.Clear(); props = null;

            CustomerFacts cFact = api.CustomerFacts;
            props = cFact.ToDictionary();
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");

            // The customer fact has 13 properties, but only the 10 set on the mock are given
            // expected values.
            Assert.IsTrue(props.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", source, props.Count));

            mock = new System.Dynamic.ExpandoObject();

            mock.InteractionKey = cFact.InteractionKey;
            mock.CallerNumber = "5550100199";
            mock.IsInternal = false;
            mock.OtherPartyDN = "2301";
            mock.GlobalCallID = "3B45F580D65B003620A7";

            // Answered comes 25 s after offered: 20 s in ring group 3303, then 5 s ringing from
            // queue 3301.
            mock.OfferedTimeStamp = "20200422 145739";
            mock.AnsweredTimeStamp = "20200422 145804";
            mock.CompletedTimeStamp = "20200422 150036";

            // DateKey and TimeKey are the numeric forms of the offered date and time, 20200422 and
            // 145739.
            mock.DateKey = 20200422;
            mock.TimeKey = 145739;

            AssertMock(props, mock, string.Format("{0} CustomerFacts", source));
            AssertFacts(props, mock, string.Format("{0} CustomerFacts", source));
            mCallBible.Facts.Add("CustomerFacts", mock);
            cFact = null;
            props.Clear(); props = null;

            var allQueueFacts = api.QueueFacts;
            // Exactly two queue entries are expected. Ring group 3303 is reported as a queue
            // alongside the real queue 3301.
            Assert.AreEqual(allQueueFacts.Count, 2, "allQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)");
            Assert.IsTrue(allQueueFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(3303)");

            Guid qf = Guid.Empty;
            // QueueFacts maps a queue number to an inner collection of facts, and every fact in
            // that collection is checked against the same expected values.
            foreach (var qObj in allQueueFacts)
            {
                if (qObj.Key == "3303")
                {
                    foreach (var nObj in qObj.Value)
                    {
                        var qFact = nObj.Value;
                        props = qFact.ToDictionary();
                        if (qObj.Key == "3303")
                        {
                            Assert.IsTrue(props.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", source, props.Count));
                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                            mock = new System.Dynamic.ExpandoObject();

                            mock.QueueInteractionKey = qFact.QueueInteractionKey;
                            mock.InteractionKey = qFact.InteractionKey;
                            mock.GlobalCallID = qFact.GlobalCallID;
                            mock.NodeID = "1";
                            mock.QueueID = "3303";
                            // One interflow after 20 s to 3301 matches the queue 3301 TimeKey of
                            // 145759, which is 145739 plus 20 seconds.
                            mock.InterflowCount = 1;
                            mock.TimeToInterflow = 20;
                            mock.InterflowDestination = "3301";
                            mock.DateKey = 20200422;
                            mock.TimeKey = 145739;

                            AssertMock(props, mock, string.Format("{0} QueueFacts {1}", source, qObj.Key));
                            AssertFacts(props, mock, string.Format("{0} QueueFacts {1}", source, qObj.Key));
                            props.Clear(); props = null;
                        }
                    }
                }
                if (qObj.Key == "3301")
                {
                    foreach (var nObj in qObj.Value)
                    {
                        var qFact = nObj.Value;
                        props = qFact.ToDictionary();
                        if (qObj.Key == "3301")
                        {
                            Assert.IsTrue(props.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", source, props.Count));
                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                            mock = new System.Dynamic.ExpandoObject();

                            mock.QueueInteractionKey = qFact.QueueInteractionKey;
                            mock.InteractionKey = qFact.InteractionKey;
                            mock.GlobalCallID = qFact.GlobalCallID;
                            // The queue 3301 fact is expected on NodeID "2", while the ring group
                            // 3303 fact is expected on NodeID "1".
                            mock.NodeID = "2";
                            mock.QueueID = "3301";

                            // TimeToAnswer 5 is the gap from the 14:57:59 offer to the 14:58:04
                            // answer in the customer fact.
                            mock.AnswerCount = 1;
                            mock.TimeToAnswer = 5;
                            mock.DateKey = 20200422;
                            mock.TimeKey = 145759;
                            mock.AnsweringAgentGroup = "3";
                            mock.AgentGroup1 = "3";
                            mock.OfferedToAgentGroup1TimeStamp = "20200422 145759";

                            AssertMock(props, mock, string.Format("{0} QueueFacts {1}", source, qObj.Key));
                            AssertFacts(props, mock, string.Format("{0} QueueFacts {1}", source, qObj.Key));
                            props.Clear(); props = null;
                        }
                    }
                }
            }

            // MergedQueueFacts holds a single fact per queue number instead of an inner
            // collection, so each value is checked directly.
            var allMergedQueueFacts = api.MergedQueueFacts;
            Assert.AreEqual(allMergedQueueFacts.Count, 2, "MergedQueueFacts.Count");
            Assert.IsTrue(allMergedQueueFacts.ContainsKey("3301"), "MergedQueueFacts.ContainsKey(3301)");
            Assert.IsTrue(allMergedQueueFacts.ContainsKey("3303"), "MergedQueueFacts.ContainsKey(3303)");

            qf = Guid.Empty;
            foreach (var qKey in allMergedQueueFacts)
            {
                if (qKey.Key == "3303")
                {
                    var qFact = qKey.Value;
                    props = qFact.ToDictionary();
                    Assert.IsTrue(props.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", source, props.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    mock = new System.Dynamic.ExpandoObject();

                    mock.QueueInteractionKey = qFact.QueueInteractionKey;
                    mock.InteractionKey = qFact.InteractionKey;
                    // GlobalCallID is not set on the merged mocks, so the merged queue facts are
                    // not compared on that field.
                    mock.NodeID = "1";
                    mock.QueueID = "3303";
                    mock.InterflowCount = 1;
                    mock.TimeToInterflow = 20;
                    mock.InterflowDestination = "3301";
                    mock.DateKey = 20200422;
                    mock.TimeKey = 145739;

                    AssertMock(props, mock, string.Format("{0} QueueFacts", source));
                    AssertFacts(props, mock, string.Format("{0} QueueFacts", source));
                    mCallBible.Facts.Add("QueueFacts1", mock);
                    props.Clear(); props = null;
                }
                if (qKey.Key == "3301")
                {
                    var qFact = qKey.Value;
                    props = qFact.ToDictionary();
                    Assert.IsTrue(props.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", source, props.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    // The merged key of queue 3301 is kept in qf, and the merged device fact below
                    // must carry it. The agent's handling is tied to queue 3301 and not to ring
                    // group 3303.
                    qf = qFact.QueueInteractionKey;

                    mock = new System.Dynamic.ExpandoObject();

                    mock.QueueInteractionKey = qFact.QueueInteractionKey;
                    mock.InteractionKey = qFact.InteractionKey;
                    mock.NodeID = "2";
                    mock.QueueID = "3301";
                    mock.AnswerCount = 1;
                    mock.TimeToAnswer = 5;
                    mock.DateKey = 20200422;
                    mock.TimeKey = 145759;
                    mock.AnsweringAgentGroup = "3";
                    mock.AgentGroup1 = "3";
                    mock.OfferedToAgentGroup1TimeStamp = "20200422 145759";

                    AssertMock(props, mock, string.Format("{0} QueueFacts", source));
                    AssertFacts(props, mock, string.Format("{0} QueueFacts", source));
                    mCallBible.Facts.Add("QueueFacts2", mock);
                    props.Clear(); props = null;
                }
            }

            var allDevicesFacts = api.DeviceFacts;
            // Only agent 2301 produces a device fact. The ring group member extensions 6303 and
            // 6304 are expected to produce none.
            Assert.AreEqual(allDevicesFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            // With exactly one fact asserted for 2301, ElementAt(0) picks out that fact.
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

            foreach (var aObj in allDevicesFacts)
            {
                if (aObj.Key == "2301")
                {
                    var dFact = allDevicesFacts["2301"].Values.ElementAt(0);

                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", source, props.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    mock = new System.Dynamic.ExpandoObject();

                    mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mock.InteractionKey = dFact.InteractionKey;
                    mock.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID are copied from the actual fact, so this
                    // per-node check does not pin their values.
                    mock.OtherPartyDN = dFact.OtherPartyDN;
                    mock.GlobalCallID = dFact.GlobalCallID;
                    mock.NodeID = "2";
                    mock.DeviceID = "2301";
                    mock.DateKey = 20200422;
                    mock.ACDCount = 1;
                    // ACDDuration 152 runs from the 14:58:04 answer to the 15:00:36 hangup.
                    // ACDRingingTime 5 equals the queue's TimeToAnswer.
                    mock.ACDDuration = 152;
                    mock.WorkTimerCount = 1;
                    mock.WorkTimerDuration = 30;
                    mock.ACDRingingTime = 5;
                    // The device TimeKey is the time the call was offered to queue 3301, not the
                    // interaction start time.
                    mock.TimeKey = 145759;
                    mock.CompleteTimeStamp = "20200422 150036";
                    mock.HangupTimeStamp = "20200422 150036";

                    AssertMock(props, mock, string.Format("{0} DeviceFacts {1}", source, aObj.Key));
                    AssertFacts(props, mock, string.Format("{0} DeviceFacts {1}", source, aObj.Key));
                    props.Clear(); props = null;
                }
            }

            // MergedDeviceFacts is a list and is searched by DeviceID, unlike the per-node
            // DeviceFacts, which is keyed by device number.
            var allMergedDevicesFacts = api.MergedDeviceFacts;
            Assert.AreEqual(allMergedDevicesFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(allMergedDevicesFacts.Find(item => item.DeviceID == "2301"));

            foreach (var aObj in allMergedDevicesFacts)
            {
                if (aObj.DeviceID == "2301")
                {
                    var dFact = aObj;
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", source, props.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    mock = new System.Dynamic.ExpandoObject();

                    mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mock.InteractionKey = dFact.InteractionKey;
                    // Uses qf from the merged 3301 fact, not the device fact's own value. If that
                    // merged queue entry were missing, qf would stay Guid.Empty, but the
                    // ContainsKey check on 3301 fails before this point.
                    mock.QueueInteractionKey = qf;
                    mock.NodeID = "2";
                    mock.DeviceID = "2301";
                    mock.DateKey = 20200422;
                    mock.ACDCount = 1;
                    mock.ACDDuration = 152;
                    mock.WorkTimerCount = 1;
                    mock.WorkTimerDuration = 30;
                    mock.ACDRingingTime = 5;
                    mock.TimeKey = 145759;
                    mock.CompleteTimeStamp = "20200422 150036";
                    mock.HangupTimeStamp = "20200422 150036";

                    AssertMock(props, mock, string.Format("{0} MergedDeviceFacts {1}", source, aObj.DeviceID));
                    AssertFacts(props, mock, string.Format("{0} MergedDeviceFacts {1}", source, aObj.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts", mock);
                    props.Clear(); props = null;
                }
            }
            #endregion *** API Stats Refactor ***
        }
    }
}
