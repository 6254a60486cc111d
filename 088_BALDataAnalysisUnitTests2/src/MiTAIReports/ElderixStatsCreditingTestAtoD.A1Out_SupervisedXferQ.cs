/*
 * Checks how one recorded call scenario is credited across every fact family. Outgoing call from
 * 2601, supervised transfer through queue 6602, answered by 2602. The test registers two agents
 * and a queue, then calls statsMgr.Load and GetStats to get a MitaiCallStats object for this
 * test's name. It then walks the interaction, customer, queue, per-leg device and merged device
 * facts in that order. For each one it flattens the fact with ToDictionary, checks the property
 * count and keys, and passes the dictionary and an ExpandoObject of expected values to AssertMock
 * and AssertFacts. Selected expected rows are stored in mCallBible.Facts under fixed names.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture] 
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The expected timestamps and durations below are all consistent with one timeline: 2601
        /// dials at 12:59:24 and is answered at 12:59:30, transfers out at 13:00:01, 2602 is
        /// offered at 13:00:12 and answers at 13:00:18, 2601 drops at 13:00:49 and 2602 at
        /// 13:01:13.
        /// </summary>
        [Test]
        public void A1Out_SupervisedXferQ()
        {
            dynamic batchDNISRow = new ExpandoObject();

            // The extensions 2601 and 2602 and the queue number 6602 given here are the same keys
            // the queue and device fact assertions look up later, so changing one side without the
            // other breaks those lookups.
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2601, true, true, "2");
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2602, true, true, "2");
            yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "P602", "6602");
            // Loading happens after the agents and queue are added, so the device and queue data
            // set up above are in place before GetStats runs.
            statsMgr.Load();

            Dictionary<string, string> metrics;

            // Reflection returns "A1Out_SupervisedXferQ", so GetStats is keyed by the test
            // method's own name; renaming the method changes what is requested.
            string methodName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(methodName, null);

            // Everything below dereferences stats, so a null here stops the test before the first
            // fact group is read.
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            // For example testInfo becomes "CallScenarioCrediting.A1Out_SupervisedXferQ", and it
            // prefixes every assertion label so a failure names the scenario and fact group.
            string testInfo = string.Format("CallScenarioCrediting.{0}", methodName);

            // InteractionFacts
            InteractionFacts iFact = stats.InteractionFacts;
            metrics = iFact.ToDictionary(true);
            // The fixed count of 6 fails as soon as a property is added to or removed from the
            // flattened interaction fact, which forces the expectations here to be revisited.
            Assert.IsTrue(metrics.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testInfo, metrics.Count));
            batchDNISRow = new ExpandoObject();
            // Generated keys cannot be predicted, so the expected row copies them from the fact
            // itself and only the scenario values are hard coded.
            batchDNISRow.InteractionID = iFact.InteractionID;
            batchDNISRow.ANI = "2601";
            batchDNISRow.DNIS = "86135550100";
            // Start is the earliest moment in the scenario (2601 dialling) and end is 13:01:13,
            // when 2602 hangs up last, not when 2601 drops at 13:00:49.
            batchDNISRow.StartTime = "20200430 125924";
            batchDNISRow.EndTime = "20200430 130113";
            AssertMock(metrics, batchDNISRow, string.Format("{0} InteractionFact", testInfo));
            AssertFacts(metrics, batchDNISRow, string.Format("{0} InteractionFact", testInfo));
            // Only the expected rows are recorded under fixed names; the metrics dictionary is
            // discarded just after.
            mCallBible.Facts.Add("InteractionFacts", batchDNISRow);
            iFact = null;
            metrics.Clear();
            metrics = null;

            // CustomerFacts
            CustomerFacts cFact = stats.CustomerFacts;
            metrics = cFact.ToDictionary();
            // The interaction key must be non-empty before it is copied into the expected row,
            // otherwise the comparison would pass on an empty key.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(metrics.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testInfo, metrics.Count));
            batchDNISRow = new ExpandoObject();
            batchDNISRow.InteractionKey = cFact.InteractionKey;
            batchDNISRow.CallerNumber = "2601";
            batchDNISRow.IsInternal = true;
            batchDNISRow.OtherPartyDN = "86135550100";
            batchDNISRow.GlobalCallID = "E65DAB6BB9020001CB20";
            batchDNISRow.OfferedTimeStamp = "20200430 125924";
            // Answered 6 seconds after the 12:59:24 offer; completed and hung up at 13:00:49, the
            // moment 2601 leaves the call after transferring it.
            batchDNISRow.AnsweredTimeStamp = "20200430 125930";
            batchDNISRow.CompletedTimeStamp = "20200430 130049";
            batchDNISRow.HangUpTimeStamp = "20200430 130049";
            // DateKey and TimeKey are integer forms of the offered timestamp: "20200430 125924"
            // gives 20200430 and 125924.
            batchDNISRow.DateKey = 20200430;
            batchDNISRow.TimeKey = 125924;
            AssertMock(metrics, batchDNISRow, string.Format("{0} CustomerFact", testInfo));
            AssertFacts(metrics, batchDNISRow, string.Format("{0} CustomerFact", testInfo));
            mCallBible.Facts.Add("CustomerFacts", batchDNISRow);

            cFact = null;
            metrics.Clear();
            metrics = null;

            // QueueFacts
            var qFacts = stats.QueueFacts;

            // Exactly one queue is expected, and its entry must hold exactly one fact, so the loop
            // below runs its body once.
            Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("6602"), "AllQueueFacts.ContainsKey(6602)");
            Assert.AreEqual(1, qFacts["6602"].Values.Count, "AllQueueFacts[6602].Values.Count");

            foreach (var queueFacts in qFacts)
            {
                // Only the 6602 entry is checked; with the count asserted at 1, no other key can
                // appear.
                if (queueFacts.Key == "6602")
                {
                    foreach (KeyValuePair<string, QueueFacts> device in queueFacts.Value)
                    {
                        QueueFacts qFact = device.Value;
                        metrics = qFact.ToDictionary();
                        Assert.IsTrue(metrics.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", testInfo, metrics.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        batchDNISRow = new ExpandoObject();
                        batchDNISRow.QueueInteractionKey = qFact.QueueInteractionKey;
                        batchDNISRow.InteractionKey = qFact.InteractionKey;
                        batchDNISRow.NodeID = "1";
                        batchDNISRow.QueueID = "6602";
                        // 17 seconds runs from the queue TimeKey 13:00:01 to 13:00:18, the time
                        // 2602 answers (its TimeKey 13:00:12 plus 6 seconds of ACD ringing).
                        batchDNISRow.TimeToAnswer = 17;
                        batchDNISRow.AnswerCount = 1;
                        batchDNISRow.TransferInCount = 1;
                        batchDNISRow.TransferInFromDevice = "2601";
                        // The transfer into the queue is credited as coming from 2601 and as
                        // supervised, matching TransferOutWasSupervised on 2601's second leg.
                        batchDNISRow.TransferInIsSupervisedTransfer = 1;
                        batchDNISRow.AnsweringAgentGroup = 162;
                        batchDNISRow.AgentGroup1 = 162;
                        batchDNISRow.OfferedToAgentGroup1TimeStamp = "20200430 130002";
                        batchDNISRow.DateKey = 20200430;
                        // The queue fact's TimeKey is 13:00:01, the start of 2601's transfer leg,
                        // while the agent group offer is stamped one second later.
                        batchDNISRow.TimeKey = 130001;
                        AssertMock(metrics, batchDNISRow, string.Format("{0} QueueFact", testInfo));
                        AssertFacts(metrics, batchDNISRow, string.Format("{0} QueueFact", testInfo));
                        // This Add sits inside the loop, so it depends on the single-fact
                        // assertion above to record "QueueFacts" once.
                        mCallBible.Facts.Add("QueueFacts", batchDNISRow);

                        metrics.Clear();
                        metrics = null;
                    }
                }
            }

            // DeviceFacts
            var dFacts = stats.DeviceFacts;

            // Two devices are expected: 2601 with two legs (the outgoing call and the transfer
            // consultation) and 2602 with one.
            Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(dFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(dFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");

            foreach (var deviceFacts in dFacts)
            {
                // The dictionary lookups inside each branch use the key directly, so the order in
                // which devices are enumerated does not matter.
                if (deviceFacts.Key == "2601")
                {
                    // Facts from device 2601 leg 1.
                    DeviceFacts dFact = dFacts["2601"].Values.ElementAt(0);
                    // ElementAt(0) and ElementAt(1) rely on the legs being enumerated in call
                    // order; leg 1 carries TimeKey 125924 and leg 2 TimeKey 130001.
                    metrics = dFact.ToDictionary();
                    Assert.IsTrue(metrics.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testInfo, metrics.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg was never queued, so its queue key must stay empty, unlike the
                    // second leg and the 2602 fact.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    batchDNISRow = new ExpandoObject();
                    batchDNISRow.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    batchDNISRow.InteractionKey = dFact.InteractionKey;
                    batchDNISRow.QueueInteractionKey = dFact.QueueInteractionKey;
                    batchDNISRow.OtherPartyDN = "6135550100";
                    batchDNISRow.GlobalCallID = "E65DAB6BB9020001C83B";
                    batchDNISRow.NodeID = "2";
                    batchDNISRow.DeviceID = "2601";
                    batchDNISRow.OutCount = 1;
                    // Dial time 6 is 12:59:24 to 12:59:30, and duration 79 is 12:59:30 to 13:00:49
                    // (30 + 49 seconds).
                    batchDNISRow.OutDialtime = 6;
                    batchDNISRow.OutDuration = 79;
                    batchDNISRow.HangupTimeStamp = "20200430 130049";
                    batchDNISRow.CompleteTimeStamp = "20200430 130049";
                    batchDNISRow.DateKey = 20200430;
                    batchDNISRow.TimeKey = 125924;
                    AssertMock(metrics, batchDNISRow, string.Format("{0} DeviceFact Legs {1} part {2}", testInfo, deviceFacts.Key, 1));
                    AssertFacts(metrics, batchDNISRow, string.Format("{0} DeviceFact Legs {1} part {2}", testInfo, deviceFacts.Key, 1));
                    metrics.Clear();
                    metrics = null;

                    // Facts from device 2601 leg 2.
                    dFact = dFacts["2601"].Values.ElementAt(1);
                    // Same 67-property check as leg 1, since both legs flatten the same fact type.
                    metrics = dFact.ToDictionary();
                    Assert.IsTrue(metrics.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testInfo, metrics.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The transfer leg is tied to the queue, so its queue key must be set.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    batchDNISRow = new ExpandoObject();
                    batchDNISRow.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    batchDNISRow.InteractionKey = dFact.InteractionKey;
                    batchDNISRow.QueueInteractionKey = dFact.QueueInteractionKey;
                    // The other party on this leg is the transfer target 2602, and its
                    // GlobalCallID matches the one in CustomerFacts.
                    batchDNISRow.OtherPartyDN = "2602";
                    batchDNISRow.GlobalCallID = "E65DAB6BB9020001CB20";
                    batchDNISRow.NodeID = "2";
                    batchDNISRow.DeviceID = "2601";
                    batchDNISRow.TransferOutCount = 1;
                    // Dial time 4 runs from 13:00:01 to 13:00:05, and the 44-second consult runs
                    // from 13:00:05 to 13:00:49, when 2601 completes the transfer.
                    batchDNISRow.TransferOutDialTime = 4;
                    batchDNISRow.TransferOutConsultDuration = 44;
                    batchDNISRow.TransferOutToDevice = "2602";
                    batchDNISRow.TransferOutToQueue = "6602";
                    batchDNISRow.TransferOutWasSupervised = 1;
                    batchDNISRow.TransferOutResultIsTransferred = 1;
                    batchDNISRow.HangupTimeStamp = "20200430 130049";
                    batchDNISRow.CompleteTimeStamp = "20200430 130049";
                    batchDNISRow.DateKey = 20200430;
                    // This leg starts at 13:00:01, the same TimeKey as the queue fact, which links
                    // the transfer-out to queue 6602.
                    batchDNISRow.TimeKey = 130001;
                    AssertMock(metrics, batchDNISRow, string.Format("{0} DeviceFact Legs {1} part {2}", testInfo, deviceFacts.Key, 2));
                    AssertFacts(metrics, batchDNISRow, string.Format("{0} DeviceFact Legs {1} part {2}", testInfo, deviceFacts.Key, 2));
                    metrics.Clear();
                    metrics = null;
                }

                if (deviceFacts.Key == "2602")
                {
                    // 2602 has a single leg, already asserted above, so ElementAt(0) is the only
                    // fact for it.
                    DeviceFacts dFact = dFacts["2602"].Values.ElementAt(0);
                    metrics = dFact.ToDictionary();
                    Assert.IsTrue(metrics.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testInfo, metrics.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    batchDNISRow = new ExpandoObject();
                    batchDNISRow.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    batchDNISRow.InteractionKey = dFact.InteractionKey;
                    batchDNISRow.QueueInteractionKey = dFact.QueueInteractionKey;
                    batchDNISRow.OtherPartyDN = "6135550100";
                    batchDNISRow.GlobalCallID = "E65DAB6BB9020001CED7";
                    batchDNISRow.NodeID = "2";
                    batchDNISRow.DeviceID = "2602";
                    // Ringing 6 seconds from 13:00:12 gives the 13:00:18 answer; ACDDuration 55
                    // then runs to the 13:01:13 hang-up (42 + 13 seconds).
                    batchDNISRow.ACDRingingTime = 6;
                    batchDNISRow.ACDCount = 1;
                    batchDNISRow.ACDDuration = 55;
                    batchDNISRow.WorkTimerCount = 1;
                    batchDNISRow.TransferInCount = 1;
                    // The 31-second consult from the receiving side runs from answer at 13:00:18
                    // to 13:00:49, when 2601 drops; it ends at the same moment as 2601's 44-second
                    // consult.
                    batchDNISRow.TransferInConsultDuration = 31;
                    batchDNISRow.TransferInFromDevice = "2601";
                    batchDNISRow.TransferInWasSupervised = 1;
                    batchDNISRow.HangupTimeStamp = "20200430 130113";
                    batchDNISRow.CompleteTimeStamp = "20200430 130113";
                    batchDNISRow.DateKey = 20200430;
                    batchDNISRow.TimeKey = 130012;
                    AssertMock(metrics, batchDNISRow, string.Format("{0} DeviceFact Legs {1} part {2}", testInfo, deviceFacts.Key, 1));
                    AssertFacts(metrics, batchDNISRow, string.Format("{0} DeviceFact Legs {1} part {2}", testInfo, deviceFacts.Key, 1));
                    metrics.Clear();
                    metrics = null;
                }
            }

            // MergedDeviceFacts
            List<DeviceFacts> mrgDFacts = stats.MergedDeviceFacts;

            // Merging folds each device's legs into one fact, so the two legs of 2601 and the one
            // of 2602 give exactly two merged facts.
            Assert.AreEqual(mrgDFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mrgDFacts.Find(item => item.DeviceID == "2601"));
            Assert.IsNotNull(mrgDFacts.Find(item => item.DeviceID == "2602"));

            foreach (DeviceFacts mergedDeviceFact in mrgDFacts)
            {
                // Find above only proves presence; the branches below match by DeviceID, so
                // enumeration order of the list does not matter.
                if (mergedDeviceFact.DeviceID == "2601")
                {
                    metrics = mergedDeviceFact.ToDictionary();
                    Assert.IsTrue(metrics.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testInfo, metrics.Count));
                    Assert.IsTrue(mergedDeviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike 2601's first leg, the merged fact must carry a queue key, which can
                    // only come from the second, transfer leg.
                    Assert.IsTrue(mergedDeviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    batchDNISRow = new ExpandoObject();
                    batchDNISRow.DeviceInteractionKey = mergedDeviceFact.DeviceInteractionKey;
                    batchDNISRow.InteractionKey = mergedDeviceFact.InteractionKey;
                    batchDNISRow.QueueInteractionKey = mergedDeviceFact.QueueInteractionKey;
                    batchDNISRow.NodeID = "2";
                    batchDNISRow.DeviceID = "2601";
                    // The merged expectations combine both legs: the Out values from leg 1 and the
                    // TransferOut values from leg 2, with TimeKey 125924 taken from the earlier
                    // leg.
                    batchDNISRow.OutCount = 1;
                    batchDNISRow.OutDialtime = 6;
                    batchDNISRow.OutDuration = 79;
                    batchDNISRow.TransferOutCount = 1;
                    batchDNISRow.TransferOutDialTime = 4;
                    batchDNISRow.TransferOutConsultDuration = 44;
                    batchDNISRow.TransferOutToDevice = "2602";
                    batchDNISRow.TransferOutToQueue = "6602";
                    batchDNISRow.TransferOutWasSupervised = 1;
                    batchDNISRow.TransferOutResultIsTransferred = 1;
                    batchDNISRow.HangupTimeStamp = "20200430 130049";
                    batchDNISRow.CompleteTimeStamp = "20200430 130049";
                    batchDNISRow.DateKey = 20200430;
                    // OtherPartyDN and GlobalCallID differ between 2601's legs and are not set in
                    // this expected row, unlike the per-leg rows.
                    batchDNISRow.TimeKey = 125924;
                    AssertMock(metrics, batchDNISRow, string.Format("{0} Merged DeviceFact {1}", testInfo, "2601"));
                    AssertFacts(metrics, batchDNISRow, string.Format("{0} Merged DeviceFact {1}", testInfo, "2601"));
                    // Only merged device facts are recorded, under "DeviceFacts1" and
                    // "DeviceFacts2"; the per-leg rows above are asserted but not stored.
                    mCallBible.Facts.Add("DeviceFacts1", batchDNISRow);
                    metrics.Clear();
                    metrics = null;
                }

                if (mergedDeviceFact.DeviceID == "2602")
                {
                    metrics = mergedDeviceFact.ToDictionary();
                    Assert.IsTrue(metrics.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testInfo, metrics.Count));
                    Assert.IsTrue(mergedDeviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    batchDNISRow = new ExpandoObject();
                    batchDNISRow.DeviceInteractionKey = mergedDeviceFact.DeviceInteractionKey;
                    batchDNISRow.InteractionKey = mergedDeviceFact.InteractionKey;
                    batchDNISRow.QueueInteractionKey = mergedDeviceFact.QueueInteractionKey;
                    // With only one leg, the merged 2602 expectations repeat the per-leg values
                    // except OtherPartyDN and GlobalCallID, which are not set here.
                    batchDNISRow.NodeID = "2";
                    batchDNISRow.DeviceID = "2602";
                    batchDNISRow.ACDRingingTime = 6;
                    batchDNISRow.ACDCount = 1;
                    batchDNISRow.ACDDuration = 55;
                    batchDNISRow.WorkTimerCount = 1;
                    batchDNISRow.TransferInCount = 1;
                    batchDNISRow.TransferInConsultDuration = 31;
                    batchDNISRow.TransferInFromDevice = "2601";
                    batchDNISRow.TransferInWasSupervised = 1;
                    batchDNISRow.HangupTimeStamp = "20200430 130113";
                    batchDNISRow.CompleteTimeStamp = "20200430 130113";
                    batchDNISRow.DateKey = 20200430;
                    batchDNISRow.TimeKey = 130012;
                    AssertMock(metrics, batchDNISRow, string.Format("{0} Merged DeviceFact {1}", testInfo, "2602"));
                    AssertFacts(metrics, batchDNISRow, string.Format("{0} Merged DeviceFact {1}", testInfo, "2602"));
                    // This is the last row recorded, completing the set of interaction, customer,
                    // queue and two merged device rows in mCallBible.Facts.
                    mCallBible.Facts.Add("DeviceFacts2", batchDNISRow);
                    metrics.Clear();
                    metrics = null;
                }
            }
        }
    }
}
