/*
 * Checks the statistics computed for a call offered to queue 1700, answered by agent extension
 * 1001 and transferred to extension 1002. It registers both extensions as agents plus the queue on
 * media server "1", loads statsMgr, and fetches the stats stored for this test by its method name.
 * It then checks each fact group in order: interaction, customer, queue, per-leg device facts, and
 * merged device facts. Each fact is turned into a dictionary, its property count is pinned, and it
 * is compared with an ExpandoObject of expected values. The queue section must run before the
 * device sections because it captures queueInteractionKey, which later expectations reuse.
 */
using System;
using System.Dynamic;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

        /// <summary>
        /// Setup calls must precede statsMgr.Load, and the queue check must precede the device
        /// checks that read the key it captures.
        /// </summary>
        [Test]
        public void ACDQueue1Agent1BlindTransferToAgent2()
        {

            // Being dynamic lets each section add expected properties by name. It is replaced with
            // a fresh ExpandoObject per fact so values from one section never leak into the next.
            dynamic expected = new ExpandoObject();
            // Both extensions are added with "2", matching the NodeID "2" every device fact below
            // expects.
            yf.AddExtn(Global.YoursiteDS, "2", "1001");
            yf.AddAgent(Global.YoursiteDS, 1001);
            yf.AddExtn(Global.YoursiteDS, "2", "1002");
            yf.AddAgent(Global.YoursiteDS, 1002);
            // The queue number "1700" is what the interaction's DNIS and the queue fact's QueueID
            // are checked against; server "1" matches the queue fact's NodeID "1".
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "1700");

            // Load runs after all configuration calls above, so the loaded state includes both
            // agents and the queue.
            statsMgr.Load();

            // A single dictionary variable is reused for every fact; each section clears and nulls
            // it when done.
            Dictionary<string, string> mocks;

            // setup posting
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The lookup key is the method's own name, so renaming this test changes which stats
            // GetStats returns.
            MitaiCallStats testStats = GetStats(testName);
            Assert.IsNotNull(testStats, "Stats is NULL");
            Assert.IsNotNull(testStats.DeviceMgr, "DeviceMgr is NULL");
            // The prefix tags every failure message below with the scenario name.
            string assertText = String.Format("CallScenarioCrediting.{0}", testName);

            // InteractionFact
            InteractionFacts intFact = testStats.InteractionFacts;
            // Only this call passes true to ToDictionary; the other fact types use the
            // parameterless form.
            mocks = intFact.ToDictionary(true);
            // Pinning the count at 6 makes any property added to or removed from the interaction
            // fact fail here. Six expectations are set below.
            Assert.IsTrue(mocks.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", assertText, mocks.Count));
            expected = new ExpandoObject();
            // Copying the generated ID from the actual fact means only the other fields can
            // mismatch.
            expected.InteractionID = intFact.InteractionID;
            expected.ANI = "1234567";
            expected.DNIS = "1700";
            // Start 124441 to end 124507 gives a 26-second interaction.
            expected.StartTime = "20200220 124441";
            expected.EndTime = "20200220 124507";
            expected.CallerID = "C.Customer";

            AssertMock(mocks, expected, string.Format("{0} InteractionFact", assertText));
            AssertFacts(mocks, expected, string.Format("{0} InteractionFact", assertText));
            // The expected object is kept in mCallBible under a fixed key for later use.
            mCallBible.Facts.Add("InteractionFacts", expected);

            // cleanup
            intFact = null;
            mocks.Clear();
            mocks = null;


            // CustomerFacts
            CustomerFacts cFact = testStats.CustomerFacts;
            // Unlike the interaction fact, this ToDictionary call takes no argument.
            mocks = cFact.ToDictionary();
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // The customer fact is pinned at 13 properties.
            Assert.IsTrue(mocks.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", assertText, mocks.Count));
            expected = new ExpandoObject();
            expected.InteractionKey = cFact.InteractionKey;
            expected.CallerNumber = "1234567";
            expected.IsInternal = false;
            // One hold lasting 7 seconds, the same values agent 1001 reports as CustomerHoldCount
            // and CustomerHoldDuration.
            expected.HoldCount = 1;
            expected.HoldDuration = 7;
            // The customer's other party is 1002, the extension holding the call at the end, not
            // 1001 which answered.
            expected.OtherPartyDN = "1002";
            expected.GlobalCallID = "E0FC68B5B0F906657AC9";
            expected.OfferedTimeStamp = "20200220 124441";
            // Offered at 124441 and answered at 124445 gives the 4 seconds used as TimeToAnswer
            // and as 1001's ACDRingingTime.
            expected.AnsweredTimeStamp = "20200220 124445";
            expected.CompletedTimeStamp = "20200220 124507";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp, as integers.
            expected.DateKey = 20200220;
            expected.TimeKey = 124441;

            AssertMock(mocks, expected, string.Format("{0} CustomerFact", assertText));
            AssertFacts(mocks, expected, string.Format("{0} CustomerFact", assertText));
            mCallBible.Facts.Add("CustomerFacts", expected);

            // cleanup
            cFact = null;
            mocks.Clear();
            mocks = null;


            // QueueFacts
            Dictionary<string, Dictionary<string, QueueFacts>> qFacts = testStats.QueueFacts;
            // Exactly one queue is expected, keyed by its number.
            Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(qFacts["1700"].Values.Count, 1, "AllQueueFacts[1700].Values.Count");

            // Starts empty and is set inside the loop. If no 1700 entry is reached, later device
            // expectations compare against Guid.Empty.
            Guid queueInteractionKey = Guid.Empty;
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> queueItem in qFacts)
            {
                // Earlier asserts guarantee 1700 is the only key and holds one entry, so the body
                // runs once.
                if (queueItem.Key == "1700")
                {
                    foreach (KeyValuePair<string, QueueFacts> item in queueItem.Value)
                    {
                        QueueFacts qFact = item.Value;
                        mocks = qFact.ToDictionary();
                        // The queue fact is pinned at 36 properties.
                        Assert.IsTrue(mocks.Count == 36, String.Format("{0} QueueFacts Property Count has changed [{1}]", assertText, mocks.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        // Captured for the device and merged-device checks, which expect their
                        // QueueInteractionKey to equal this value.
                        queueInteractionKey = qFact.QueueInteractionKey;
                        expected = new ExpandoObject();
                        expected.QueueInteractionKey = qFact.QueueInteractionKey;
                        expected.InteractionKey = qFact.InteractionKey;
                        expected.NodeID = "1";
                        expected.QueueID = "1700";
                        // 4 seconds, from offered 124441 to answered 124445.
                        expected.TimeToAnswer = 4;
                        expected.AnswerCount = 1;
                        // Group "100" is not configured in this method. Both the answering group
                        // and the first offered group expect it.
                        expected.AnsweringAgentGroup = "100";
                        expected.AgentGroup1 = "100";
                        expected.OfferedToAgentGroup1TimeStamp = "20200220 124441";
                        expected.DateKey = 20200220;
                        expected.TimeKey = 124441;

                        AssertMock(mocks, expected, string.Format("{0} QueueFact", assertText));
                        AssertFacts(mocks, expected, string.Format("{0} QueueFact", assertText));
                        // Runs once, because the count assert ensures a single queue entry.
                        mCallBible.Facts.Add("QueueFacts", expected);

                        // cleanup
                        mocks.Clear();
                        mocks = null;
                    }
                }
            }

            // DeviceFacts
            Dictionary<string, Dictionary<string, DeviceFacts>> dFacts = testStats.DeviceFacts;
            // Two devices are expected. 1001 has two legs (the queued call and the transfer) and
            // 1002 has one.
            Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1001)");
            Assert.AreEqual(dFacts["1001"].Values.Count, 2, "AllDevicesFacts[1001].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("1002"), "AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(dFacts["1002"].Values.Count, 1, "AllDevicesFacts[1002].Values.Count");

            // 1001 Leg 0
            // 1001 Leg 1
            // 1002 Leg 0
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> item in dFacts)
            {
                // The outer loop only selects the branch. Legs are read from dFacts by position in
                // the inner dictionary's Values, not from item.Value.
                if (item.Key == "1001")
                {
                    DeviceFacts dFact0 = dFacts["1001"].Values.ElementAt(0);
                    mocks = dFact0.ToDictionary();
                    Assert.IsTrue(mocks.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertText, mocks.Count));
                    Assert.IsTrue(dFact0.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact0.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Leg 0 of 1001 is the queued call, so it must carry a queue key.
                    Assert.IsTrue(dFact0.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = dFact0.DeviceInteractionKey;
                    expected.InteractionKey = dFact0.InteractionKey;
                    // Expecting the queue fact's key ties this leg to the queue fact checked
                    // above.
                    expected.QueueInteractionKey = queueInteractionKey;
                    expected.OtherPartyDN = "1234567";
                    expected.GlobalCallID = "B3B229693A79069C2787";
                    expected.NodeID = "2";
                    expected.DeviceID = "1001";
                    expected.CustomerHoldCount = 1;
                    expected.CustomerHoldDuration = 7;
                    // 4 seconds of ringing matches the queue's TimeToAnswer.
                    expected.ACDRingingTime = 4;
                    expected.ACDCount = 1;
                    // Answered at 124445 and hung up at 124459 gives 14 seconds of ACD time.
                    expected.ACDDuration = 14;
                    expected.ACDHoldCount = 1;
                    // The agent-side hold mirrors the customer hold: one hold of 7 seconds.
                    expected.ACDHoldDuration = 7;
                    expected.WorkTimerCount = 1;
                    expected.WorkTimerDuration = 10;
                    expected.HangupTimeStamp = "20200220 124459";
                    expected.CompleteTimeStamp = "20200220 124459";
                    expected.DateKey = 20200220;
                    expected.TimeKey = 124441;

                    AssertMock(mocks, expected, string.Format("{0} DeviceFacts {1} Leg {2}", assertText, item.Key, 0));
                    AssertFacts(mocks, expected, string.Format("{0} DeviceFacts {1} Leg {2}", assertText, item.Key, 0));

                    // cleanup
                    mocks.Clear();
                    mocks = null;


                    // Leg 1 of 1001 is the transfer leg, started at 124452 according to its
                    // TimeKey.
                    DeviceFacts dFact1 = dFacts["1001"].Values.ElementAt(1);
                    mocks = dFact1.ToDictionary();
                    Assert.IsTrue(mocks.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertText, mocks.Count));
                    Assert.IsTrue(dFact1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The transfer leg is not a queued call, so its queue key must be empty,
                    // unlike leg 0.
                    Assert.IsTrue(dFact1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = dFact1.DeviceInteractionKey;
                    expected.InteractionKey = dFact1.InteractionKey;
                    // Copied from the actual leg, which the assert above has already required to
                    // be Guid.Empty.
                    expected.QueueInteractionKey = dFact1.QueueInteractionKey;
                    expected.OtherPartyDN = "1002";
                    expected.GlobalCallID = "E0FC68B5B0F906657A36";
                    expected.NodeID = "2";
                    expected.DeviceID = "1001";
                    // Exactly one transfer out, to 1002, with a transferred result; no ACD, hold
                    // or work-timer values are expected on this leg.
                    expected.TransferOutCount = 1;
                    expected.TransferOutToDevice = "1002";
                    expected.TransferOutResultIsTransferred = 1;
                    // Both 1001 legs end at 124459, when 1001 drops out after the transfer.
                    expected.HangupTimeStamp = "20200220 124459";
                    expected.CompleteTimeStamp = "20200220 124459";
                    expected.DateKey = 20200220;
                    expected.TimeKey = 124452;

                    AssertMock(mocks, expected, string.Format("{0} DeviceFacts {1} Leg {2}", assertText, item.Key, 1));
                    AssertFacts(mocks, expected, string.Format("{0} DeviceFacts {1} Leg {2}", assertText, item.Key, 1));

                    // cleanup
                    mocks.Clear();
                    mocks = null;
                }

                if (item.Key == "1002")
                {
                    // 1002 has a single leg, which carries the transferred call.
                    DeviceFacts dFact2 = dFacts["1002"].Values.ElementAt(0);
                    mocks = dFact2.ToDictionary();
                    Assert.IsTrue(mocks.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertText, mocks.Count));
                    Assert.IsTrue(dFact2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The transferred call keeps its link to the queue, so 1002's leg must carry
                    // the queue key.
                    Assert.IsTrue(dFact2.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = dFact2.DeviceInteractionKey;
                    expected.InteractionKey = dFact2.InteractionKey;
                    expected.QueueInteractionKey = queueInteractionKey;
                    expected.OtherPartyDN = "1234567";
                    // Same GlobalCallID as the customer fact, while 1001's legs expect other IDs.
                    expected.GlobalCallID = "E0FC68B5B0F906657AC9";
                    expected.NodeID = "2";
                    expected.DeviceID = "1002";
                    // Timeline: the leg starts at 124457, rings 6 seconds until 124503, and then
                    // has 4 seconds of ACD time until hangup at 124507.
                    expected.ACDRingingTime = 6;
                    expected.ACDCount = 1;
                    expected.ACDDuration = 4;
                    expected.WorkTimerCount = 1;
                    expected.WorkTimerDuration = 3;
                    // The transfer-in side matches 1001's transfer out: one transfer, from 1001,
                    // marked complete.
                    expected.TransferInCount = 1;
                    expected.TransferInFromDevice = "1001";
                    expected.TransferInWasComplete = 1;
                    // 1002's hangup at 124507 equals the interaction's EndTime, since it is the
                    // last party on the call.
                    expected.HangupTimeStamp = "20200220 124507";
                    expected.CompleteTimeStamp = "20200220 124507";
                    expected.DateKey = 20200220;
                    expected.TimeKey = 124457;

                    // 1002 has only one leg, so the label always reads Leg 0.
                    AssertMock(mocks, expected, string.Format("{0} DeviceFacts {1} Leg {2}", assertText, item.Key, 0));
                    AssertFacts(mocks, expected, string.Format("{0} DeviceFacts {1} Leg {2}", assertText, item.Key, 0));

                    // cleanup
                    mocks.Clear();
                    mocks = null;
                }
            }


            // MergedDeviceFacts
            // 1001 1 Leg's
            // 1002 1 Leg's
            List<DeviceFacts> mdFacts = testStats.MergedDeviceFacts;
            // Merging collapses legs per device: 1001's two legs become one entry, leaving one
            // entry per device.
            Assert.AreEqual(mdFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mdFacts.Find(item => item.DeviceID == "1001"));
            Assert.IsNotNull(mdFacts.Find(item => item.DeviceID == "1002"));
            // Entries are matched by DeviceID, not by position, so list order does not matter.
            foreach (DeviceFacts item in mdFacts)
            {
                if (item.DeviceID == "1001")
                {
                    mocks = item.ToDictionary();
                    Assert.IsTrue(mocks.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertText, mocks.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // The merged 1001 fact combines leg 0's ACD, hold and work-timer values with
                    // leg 1's transfer-out values. Timestamps and TimeKey come from leg 0, and
                    // OtherPartyDN and GlobalCallID are not part of this expectation.
                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = item.DeviceInteractionKey;
                    expected.InteractionKey = item.InteractionKey;
                    // Copied from the merged fact itself, so for 1001 only the non-empty assert
                    // constrains the key. For 1002, the value is compared with the captured queue
                    // key instead.
                    expected.QueueInteractionKey = item.QueueInteractionKey;
                    expected.NodeID = "2";
                    expected.DeviceID = "1001";
                    expected.CustomerHoldCount = 1;
                    expected.CustomerHoldDuration = 7;
                    expected.ACDRingingTime = 4;
                    expected.ACDCount = 1;
                    expected.ACDDuration = 14;
                    expected.ACDHoldCount = 1;
                    expected.ACDHoldDuration = 7;
                    expected.WorkTimerCount = 1;
                    expected.WorkTimerDuration = 10;
                    expected.TransferOutCount = 1;
                    expected.TransferOutToDevice = "1002";
                    expected.TransferOutResultIsTransferred = 1;
                    expected.HangupTimeStamp = "20200220 124459";
                    expected.CompleteTimeStamp = "20200220 124459";
                    expected.DateKey = 20200220;
                    expected.TimeKey = 124441;

                    AssertMock(mocks, expected, string.Format("{0} MergedDeviceFacts {1}", assertText, item.DeviceID));
                    AssertFacts(mocks, expected, string.Format("{0} MergedDeviceFacts {1}", assertText, item.DeviceID));
                    // Stored as "DeviceFacts1", and 1002's expectation as "DeviceFacts2",
                    // alongside the facts stored earlier.
                    mCallBible.Facts.Add("DeviceFacts1", expected);

                    // cleanup
                    mocks.Clear();
                    mocks = null;
                }

                if (item.DeviceID == "1002")
                {
                    mocks = item.ToDictionary();
                    Assert.IsTrue(mocks.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertText, mocks.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // With a single leg, 1002's merged expectation repeats that leg's values,
                    // minus OtherPartyDN and GlobalCallID.
                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = item.DeviceInteractionKey;
                    expected.InteractionKey = item.InteractionKey;
                    // Must equal the queue fact's key, confirming the merged 1002 fact still links
                    // to queue 1700.
                    expected.QueueInteractionKey = queueInteractionKey;
                    expected.NodeID = "2";
                    expected.DeviceID = "1002";
                    expected.ACDRingingTime = 6;
                    expected.ACDCount = 1;
                    expected.ACDDuration = 4;
                    expected.WorkTimerCount = 1;
                    expected.WorkTimerDuration = 3;
                    expected.TransferInCount = 1;
                    expected.TransferInFromDevice = "1001";
                    expected.TransferInWasComplete = 1;
                    expected.HangupTimeStamp = "20200220 124507";
                    expected.CompleteTimeStamp = "20200220 124507";
                    expected.DateKey = 20200220;
                    expected.TimeKey = 124457;

                    AssertMock(mocks, expected, string.Format("{0} MergedDeviceFacts {1}", assertText, item.DeviceID));
                    AssertFacts(mocks, expected, string.Format("{0} MergedDeviceFacts {1}", assertText, item.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts2", expected);

                    // cleanup
                    mocks.Clear();
                    mocks = null;
                }
            }
        }
    }
}
