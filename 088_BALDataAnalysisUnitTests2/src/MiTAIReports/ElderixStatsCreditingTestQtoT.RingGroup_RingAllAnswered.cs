/*
 * Sets up two phone extensions, messaging port 1313 and ring group 3303 holding both extensions,
 * then loads the stats manager and switches the group to ring-all. It then fetches the call stats
 * for the scenario named after this test method and checks each family of facts in turn:
 * interaction, customer, queue facts keyed by queue, per-leg device facts keyed by device, and
 * merged device facts with one entry per device. Each expected set is built as an ExpandoObject
 * and passed to AssertMock and AssertFacts, and several sets are also stored in mCallBible.Facts
 * under fixed names. The queue fact's QueueInteractionKey is kept and later used as the expected
 * key for the merged facts of 6303 and 6304. Exact property-count asserts make the test fail
 * whenever a fact type gains or loses a property.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using System;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        #region Test methods
        /// <summary>
        /// Ring group - ring all - non-acd call crediting
        /// </summary>
        [Test]
        public void RingGroup_RingAllAnswered()
        {
            #region create RG
            // Add extensions to Yoursite
            yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.Phone);
            yf.AddExtn(Global.YoursiteDS, "1", "6304", ExtensionTypes.Phone);

            // The port number 1313 is the device the later asserts expect to carry both the
            // caller's first leg and the transfer into the ring group.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");

            // Reuses the first exclusion list already in the dataset and creates one only when the
            // table is empty, so the schedule always gets a key.
            Guid excludeKey = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0 ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);

            // The arguments after the name are seven identical groups of 0, 90, true.
            Guid scheduleKey = yf.AddSchedule(Global.YoursiteDS, excludeKey, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            // The ring group number 3303 is also the queue ID that QueueFacts and the device
            // TransferOutToQueue values are later checked against.
            Guid ringGroupKey = yf.AddRingGroup(Global.YoursiteDS,
                                                "3303",
                                                scheduleKey,
                                                "3303",
                                                mMediaservers["1"].PKey,
                                                "");
            // Extensions are passed here as integers, though they were added above as the strings
            // "6303" and "6304".
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, ringGroupKey);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, ringGroupKey);

            // Load runs after all configuration is added, so GetRingGroup can find 3303; the ring
            // algorithm is then set on the loaded object. If the lookup does not return a
            // RingGroup, the `as` cast yields null and the assignment throws.
            statsMgr.Load();

            (statsMgr.GetRingGroup("1", "3303") as RingGroup).RingingAlgorithm = RingAlgorithm.RingAll;
            #endregion

            // The method name is passed to GetStats and also used in every failure message, so
            // renaming the test changes what GetStats receives.
            string testName = MethodInfo.GetCurrentMethod().Name;
        
            MitaiCallStats stats = GetStats(testName);

            // The remaining checks read from stats and DeviceMgr, so these asserts stop the test
            // before any null dereference.
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            string legend = string.Format("CallScenarioCrediting.{0}", testName);

            #region InteractionFacts check
            InteractionFacts iFact = stats.InteractionFacts;

            // This call passes true, unlike the parameterless ToDictionary calls on the other fact
            // types.
            var facts = iFact.ToDictionary(true);

            // Six is also the number of members set on the expected object below, one per
            // property.
            Assert.IsTrue(facts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", legend, facts.Count));

            dynamic d = new System.Dynamic.ExpandoObject();
            // The ID is copied from the actual fact because it is generated, so only the other
            // five values are really compared.
            d.InteractionID = iFact.InteractionID;
            d.ANI = "6135550100";
            d.DNIS = "1313";
            d.StartTime = "20200407 142518";
            // Start 14:25:18 and end 14:26:34 give the whole interaction 76 seconds; the other
            // timestamps in this test fall inside this span.
            d.EndTime = "20200407 142634";
            d.CallerID = "Private";

            AssertMock(facts, d, $"{legend} InteractionFacts");
            AssertFacts(facts, d, $"{legend} InteractionFacts");

            // Keeps the expected values for later use by mCallBible under the name
            // "InteractionFacts".
            mCallBible.Facts.Add("InteractionFacts", d);

            // Clearing and nulling lets the same variables be reused for the next fact type
            // without stale entries.
            iFact = null;
            facts.Clear();
            facts = null;
            #endregion

            #region CustomerFacts check
            CustomerFacts custFact = stats.CustomerFacts;

            facts = custFact.ToDictionary();

            // Checked before the expected object copies the key, because copying makes the later
            // comparison of that field pass no matter what.
            Assert.IsTrue(custFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(facts.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", legend, facts.Count));

            d = new System.Dynamic.ExpandoObject();
            d.InteractionKey = custFact.InteractionKey;
            d.CallerNumber = "6135550100";
            d.IsInternal = false;
            // Copied from the actual fact, so OtherPartyDN is effectively not checked for the
            // customer.
            d.OtherPartyDN = custFact.OtherPartyDN;
            d.GlobalCallID = "3B45F580D65B046D6806";
            d.OfferedTimeStamp = "20200407 142518";
            // Answered 12 seconds after the offer at 142518, and completed 64 seconds after answer
            // at 142634.
            d.AnsweredTimeStamp = "20200407 142530";
            d.CompletedTimeStamp = "20200407 142634";
            // DateKey and TimeKey are the offered timestamp split into integer date and time
            // parts.
            d.DateKey = 20200407;
            d.TimeKey = 142518;

            AssertMock(facts, d, $"{legend} CustomerFacts");
            AssertFacts(facts, d, $"{legend} CustomerFacts");

            mCallBible.Facts.Add("CustomerFacts", d);

            custFact = null;
            facts.Clear();
            facts = null;
            #endregion

            #region QueueFacts Check

            var allQueueFacts = stats.QueueFacts;

            // Exactly one queue, 3303, with exactly one fact is expected, so the loop below checks
            // a single QueueFacts entry.
            Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(3303)");
            Assert.AreEqual(allQueueFacts["3303"].Values.Count, 1, "AllQueueFacts[3303].Values.Count");

            // Filled from the queue fact and reused as the expected QueueInteractionKey of merged
            // devices 6303 and 6304.
            Guid queueInteractionKey = Guid.Empty;

            foreach (var queue in allQueueFacts)
            {
                if (queue.Key == "3303")
                {
                    foreach (var fact in queue.Value)
                    {
                        QueueFacts qFact = fact.Value;

                        facts = qFact.ToDictionary();

                        Assert.IsTrue(facts.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", legend, facts.Count));

                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        queueInteractionKey = qFact.QueueInteractionKey;

                        d = new System.Dynamic.ExpandoObject();
                        d.QueueInteractionKey = qFact.QueueInteractionKey;
                        d.InteractionKey = qFact.InteractionKey;
                        d.NodeID = "1";
                        d.QueueID = "3303";
                        // TimeToAnswer 9 is the gap from the queue TimeKey 142521 to the customer
                        // answer at 142530.
                        d.TimeToAnswer = 9;
                        d.AnswerCount = 1;
                        // The call entered the ring group as a blind transfer from port 1313,
                        // matching the transfer-out leg checked on 1313 below.
                        d.TransferInCount = 1;
                        d.TransferInFromDevice = "1313";
                        d.TransferInIsBlindTransfer = 1;
                        d.DateKey = 20200407;
                        // The queue leg starts at 142521, three seconds after the interaction
                        // began at 142518.
                        d.TimeKey = 142521;

                        AssertMock(facts, d, $"{legend} QueueFacts");
                        AssertFacts(facts, d, $"{legend} QueueFacts");

                        mCallBible.Facts.Add("QueueFacts", d);

                        facts.Clear();
                        facts = null;
                    }
                }
            }
            #endregion

            #region DevicesFacts
            var allDeviceFacts = stats.DeviceFacts;

            Assert.AreEqual(allDeviceFacts.Count, 3, "AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("1313"), "AllDevicesFacts.ContainsKey(1313)");
            // Port 1313 has two legs: the caller's first leg and the leg that transferred the call
            // into the ring group.
            Assert.AreEqual(allDeviceFacts["1313"].Values.Count, 2, "AllDevicesFacts[1313].Values.Count"); //queue leg and phone leg

            Assert.IsTrue(allDeviceFacts.ContainsKey("6304"), "AllDevicesFacts.ContainsKey(6304)");
            Assert.AreEqual(allDeviceFacts["6304"].Values.Count, 1, "AllDevicesFacts[6304].Values.Count");

            Assert.IsTrue(allDeviceFacts.ContainsKey("6303"), "AllDevicesFacts.ContainsKey(6303)");
            Assert.AreEqual(allDeviceFacts["6303"].Values.Count, 1, "AllDevicesFacts[6303].Values.Count");

            foreach (var d_fact in allDeviceFacts)
            {
                if (d_fact.Key == "1313")
                {
                    // agent phone leg
                    DeviceFacts df = d_fact.Value.Values.ElementAt(0);

                    facts = df.ToDictionary();

                    Assert.IsTrue(facts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", legend, facts.Count));

                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Only this leg has no queue key, because it ran before the call reached the
                    // ring group.
                    Assert.IsTrue(df.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = df.DeviceInteractionKey;
                    d.InteractionKey = df.InteractionKey;
                    d.QueueInteractionKey = df.QueueInteractionKey;
                    d.OtherPartyDN = "6135550100";
                    d.GlobalCallID = "3B45F580D65B046D67B2";
                    d.NodeID = "1";
                    d.DeviceID = "1313";
                    // Ringing 1 plus duration 4 covers the 5 seconds from TimeKey 142518 to
                    // completion at 142523.
                    d.NonACDRingingTime = 1;
                    d.NonACDCount = 1;
                    d.NonACDDuration = 4;
                    d.CompleteTimeStamp = "20200407 142523";
                    d.HangupTimeStamp = "20200407 142523";
                    d.DateKey = 20200407;
                    d.TimeKey = 142518;

                    AssertMock(facts, d, $"{legend} DeviceFact Legs {d_fact.Key}");
                    AssertFacts(facts, d, $"{legend} DeviceFact Legs {d_fact.Key}");

                    facts.Clear();
                    facts = null;

                    // Ring Group leg
                    df = d_fact.Value.Values.ElementAt(1);

                    facts = df.ToDictionary();

                    Assert.IsTrue(facts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", legend, facts.Count));

                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = df.DeviceInteractionKey;
                    d.InteractionKey = df.InteractionKey;
                    d.QueueInteractionKey = df.QueueInteractionKey;
                    // On the transfer leg the other party is the ring group number, not the
                    // caller.
                    d.OtherPartyDN = "3303";
                    // This leg's call ID differs from the phone leg's, and both differ from the ID
                    // shared by the customer and the two extensions.
                    d.GlobalCallID = "3B45F580D65B046D67FC";
                    d.NodeID = "1";
                    d.DeviceID = "1313";
                    d.TransferOutCount = 1;
                    d.TransferOutToQueue = "3303";
                    d.TransferOutResultIsTransferred = 1;
                    d.CompleteTimeStamp = "20200407 142523";
                    d.HangupTimeStamp = "20200407 142523";
                    d.DateKey = 20200407;
                    // The transfer leg starts at 142521, the same time as the queue fact, and
                    // hangs up two seconds later at 142523.
                    d.TimeKey = 142521;

                    AssertMock(facts, d, $"{legend} DeviceFact Legs {d_fact.Key}");
                    AssertFacts(facts, d, $"{legend} DeviceFact Legs {d_fact.Key}");

                    facts.Clear();
                    facts = null;
                }
                else if (d_fact.Key == "6304")
                {
                    // Extension 6304 rang as part of ring-all but did not answer, so only ring-all
                    // counters are expected.
                    DeviceFacts df = d_fact.Value.Values.ElementAt(0);

                    facts = df.ToDictionary();

                    Assert.IsTrue(facts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", legend, facts.Count));

                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = df.DeviceInteractionKey;
                    d.InteractionKey = df.InteractionKey;
                    d.QueueInteractionKey = df.QueueInteractionKey;
                    d.OtherPartyDN = "6135550100";
                    d.GlobalCallID = "3B45F580D65B046D6806";
                    d.NodeID = "1";
                    d.DeviceID = "6304";
                    d.DateKey = 20200407;
                    d.TimeKey = 142521;
                    d.RingGroupRingAllCount = 1;
                    // Ringing 9 runs from 142521 until 142530, when 6303 answered and 6304 stopped
                    // ringing; no hangup time is set for this leg.
                    d.RingGroupRingAllRinging = 9;
                    d.CompleteTimeStamp = "20200407 142530";

                    AssertMock(facts, d, $"{legend} DeviceFacts {d_fact.Key}");
                    AssertFacts(facts, d, $"{legend} DeviceFacts {d_fact.Key}");

                    facts.Clear();
                    facts = null;
                }
                else if (d_fact.Key == "6303")
                {
                    // Extension 6303 is the one that answered, so it gets ACD counters instead of
                    // ring-all ones.
                    DeviceFacts df = d_fact.Value.Values.ElementAt(0);

                    facts = df.ToDictionary();

                    Assert.IsTrue(facts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", legend, facts.Count));

                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = df.DeviceInteractionKey;
                    d.InteractionKey = df.InteractionKey;
                    d.QueueInteractionKey = df.QueueInteractionKey;
                    d.OtherPartyDN = "6135550100";
                    d.GlobalCallID = "3B45F580D65B046D6806";
                    d.NodeID = "1";
                    d.DeviceID = "6303"; //no phone leg
                    d.DateKey = 20200407;
                    d.TimeKey = 142521;
                    d.ACDCount = 1;
                    // ACDRingingTime 9 is 142521 to 142530, and ACDDuration 64 is answer at 142530
                    // to hangup at 142634.
                    d.ACDDuration = 64;
                    d.ACDRingingTime = 9;
                    d.HangupTimeStamp = "20200407 142634";
                    d.CompleteTimeStamp = "20200407 142634";

                    AssertMock(facts, d, $"{legend} DeviceFacts {d_fact.Key}");
                    AssertFacts(facts, d, $"{legend} DeviceFacts {d_fact.Key}");

                    facts.Clear();
                    facts = null;
                }
            }

            //MergedDeviceFacts
            var deviceFacts = stats.MergedDeviceFacts;

            // Merging leaves one fact per device, so the two 1313 legs become one entry and the
            // count stays three.
            Assert.AreEqual(deviceFacts.Count, 3, "MergedDevicesFacts.Count");

            Assert.IsNotNull(deviceFacts.Find(item => item.DeviceID == "1313"));
            Assert.IsNotNull(deviceFacts.Find(item => item.DeviceID == "6304"));
            Assert.IsNotNull(deviceFacts.Find(item => item.DeviceID == "6303"));

            foreach (var fact in deviceFacts)
            {
                if (fact.DeviceID == "1313")
                {
                    facts = fact.ToDictionary();

                    Assert.IsTrue(facts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", legend, facts.Count));

                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 1313 fact has a queue key even though its phone leg had none; it
                    // can only come from the ring group leg.
                    Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = fact.DeviceInteractionKey;
                    d.InteractionKey = fact.InteractionKey;
                    d.QueueInteractionKey = fact.QueueInteractionKey;
                    d.NodeID = "1";
                    d.DeviceID = "1313";
                    // The expected merged values combine the phone leg's NonACD fields and TimeKey
                    // 142518 with the transfer leg's TransferOut fields; OtherPartyDN and
                    // GlobalCallID are not set here.
                    d.NonACDRingingTime = 1;
                    d.NonACDCount = 1;
                    d.NonACDDuration = 4;
                    d.TransferOutCount = 1;
                    d.TransferOutToQueue = "3303";
                    d.TransferOutResultIsTransferred = 1;
                    d.CompleteTimeStamp = "20200407 142523";
                    d.HangupTimeStamp = "20200407 142523";
                    d.DateKey = 20200407;
                    d.TimeKey = 142518;

                    AssertMock(facts, d, $"{legend} MergedDeviceFacts");
                    AssertFacts(facts, d, $"{legend} MergedDeviceFacts");

                    // The three merged results are stored as DeviceFacts1 to DeviceFacts3 in the
                    // order 1313, 6303, 6304, whatever order the loop visits them.
                    mCallBible.Facts.Add("DeviceFacts1", d);

                    facts.Clear();
                    facts = null;
                }
                else if (fact.DeviceID == "6303")
                {
                    facts = fact.ToDictionary();

                    Assert.IsTrue(facts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", legend, facts.Count));

                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = fact.DeviceInteractionKey;
                    d.InteractionKey = fact.InteractionKey;
                    // Uses the key captured from the queue fact rather than copying the actual
                    // one, so this compare checks that the merged fact points at the queue row.
                    d.QueueInteractionKey = queueInteractionKey;
                    d.NodeID = "1";
                    d.DeviceID = "6303"; //no phone leg
                    d.DateKey = 20200407;
                    d.TimeKey = 142521;
                    d.ACDCount = 1;
                    d.ACDDuration = 64;
                    d.ACDRingingTime = 9;
                    d.HangupTimeStamp = "20200407 142634";
                    d.CompleteTimeStamp = "20200407 142634";

                    AssertMock(facts, d, $"{legend} MergedDeviceFacts");
                    AssertFacts(facts, d, $"{legend} MergedDeviceFacts");

                    mCallBible.Facts.Add("DeviceFacts2", d);

                    facts.Clear();
                    facts = null;
                }
                else if (fact.DeviceID == "6304")
                {
                    facts = fact.ToDictionary();

                    Assert.IsTrue(facts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", legend, facts.Count));

                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = fact.DeviceInteractionKey;
                    d.InteractionKey = fact.InteractionKey;
                    // Uses the same captured queue key as 6303, because both extensions were rung
                    // by the single ring group queue leg.
                    d.QueueInteractionKey = queueInteractionKey;
                    d.NodeID = "1";
                    d.DeviceID = "6304";
                    d.DateKey = 20200407;
                    d.TimeKey = 142521;
                    d.RingGroupRingAllCount = 1;
                    d.RingGroupRingAllRinging = 9;
                    // As in the per-leg fact, the merged 6304 fact completes at answer time 142530
                    // and has no hangup timestamp.
                    d.CompleteTimeStamp = "20200407 142530";

                    AssertMock(facts, d, $"{legend} MergedDeviceFacts");
                    AssertFacts(facts, d, $"{legend} MergedDeviceFacts");

                    mCallBible.Facts.Add("DeviceFacts3", d);

                    facts.Clear();
                    facts = null;
                }
            }
            #endregion
        }
        #endregion
    }
}
