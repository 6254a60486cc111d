/*
 * Runs one call scenario through the stats pipeline and checks each kind of fact it produces
 * against expected rows written by hand. The test registers agent 65177, queues 88724 and 89724
 * and messaging port 53001, loads the stats manager, and fetches stats for this method's name. It
 * then checks interaction, customer, queue, per-leg device and merged device facts in that order.
 * For each one it builds an ExpandoObject of expected values and passes it, with the fact's
 * dictionary, to AssertMock and AssertFacts. Expected rows for the interaction, customer, both
 * queue facts and both merged device facts are stored in mCallBible.Facts under fixed keys; the
 * per-leg device rows are not.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture()]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        #region Tests I-L

        /// <summary>
        /// Scenario: an IVR call reaches port 53001, is passed blindly to queue 88724, then again
        /// to queue 89724, where agent 65177 answers. The expected values below tie these legs
        /// together by device number and timestamp.
        /// </summary>
        [Test()]
        public void IvrCallWithRecallAndOfferToSecondQueue2_505295()
        {
            // This switch is set before any setup or load call, so it is already in effect when
            // the stats are built below.
            Global.SortDataAnalyticsEvents = true;
            // Each device ID set up here comes back later as a key in the fact dictionaries: agent
            // 65177, queues 88724 and 89724, and port 53001. A fact keyed by an ID that was never
            // registered would fail the ContainsKey and count checks.
            yf.AddAgent(Global.YoursiteDS, 65177, true, true, "1");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P524", "88724");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P324", "89724");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "53001");
            // Load runs after every agent, queue and port above has been added, so the manager
            // picks up all of them.
            statsMgr.Load();
            dynamic currentRow = new System.Dynamic.ExpandoObject();
            // The method's own name is passed to GetStats and also forms the context prefix of
            // every failure message. Renaming the test therefore changes the argument that
            // GetStats receives.
            string tMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(tMethodName);
            Assert.IsNotNull(stats, @"Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, @"DeviceMgr is NULL");

            string context = string.Format("CallScenarioCrediting.{0}", tMethodName);
            var iFact = stats.InteractionFacts;
            var iFactDict = iFact.ToDictionary(true);
            // Property-count guards like this fail whenever the fact type gains or loses a field,
            // even if every value checked below still matches. Interaction facts are converted
            // with ToDictionary(true), while the other fact kinds below use the call with no
            // argument.
            Assert.IsTrue((iFactDict.Count == 6), string.Format("[{0}] Interaction Fact property count has changed [{1}]", context, iFactDict.Count));
            currentRow = new System.Dynamic.ExpandoObject();
            currentRow.InteractionID = iFact.InteractionID;
            currentRow.ANI = @"21405";
            currentRow.CallerID = @"Private Name";
            currentRow.DNIS = @"55556";
            // EndTime 060332 equals the CompleteTimeStamp and HangupTimeStamp expected on agent
            // 65177's device fact, and StartTime 055925 equals the customer OfferedTimeStamp.
            currentRow.EndTime = @"20200525 060332";
            currentRow.StartTime = @"20200525 055925";

            AssertMock(iFactDict, currentRow, string.Format("{0} InteractionFact", context));
            AssertFacts(iFactDict, currentRow, string.Format("{0} InteractionFact", context));
            // The expected row, not the fact itself, is stored under the key "InteractionFacts";
            // the other fact kinds use their own keys below.
            mCallBible.Facts.Add("InteractionFacts", currentRow);
            iFact = null;
            iFactDict.Clear();
            iFactDict = null;

            var cFacts = stats.CustomerFacts;
            var cFactDict = cFacts.ToDictionary();
            // The key is checked only for being non-empty, since its value differs from run to
            // run. The same holds for every key copied from a fact into the expected rows below.
            Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, @"cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue((cFactDict.Count == 13), string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", context, cFactDict.Count));
            currentRow = new System.Dynamic.ExpandoObject();
            currentRow.InteractionKey = cFacts.InteractionKey;
            currentRow.CallerNumber = @"21405";
            currentRow.OtherPartyDN = @"65177";
            currentRow.GlobalCallID = @"CA35774430220047C4D6";
            currentRow.OfferedTimeStamp = @"20200525 055925";
            currentRow.AnsweredTimeStamp = @"20200525 055934";
            currentRow.CompletedTimeStamp = @"20200525 060331";
            // DateKey is the date as a yyyyMMdd integer. TimeKey is HHmmss as an integer, so the
            // leading zero is lost: offered time 05:59:25 gives 55925.
            currentRow.DateKey = 20200525;
            currentRow.TimeKey = 55925;
            AssertMock(cFactDict, currentRow, string.Format("{0} CustomerFact", context));
            AssertFacts(cFactDict, currentRow, string.Format("{0} CustomerFact", context));
            mCallBible.Facts.Add("CustomerFacts", currentRow);
            cFacts = null;
            cFactDict.Clear();
            cFactDict = null;

            var AllQueueFacts = stats.QueueFacts;
            // The outer dictionary is keyed by queue number; each inner dictionary holds that
            // queue's facts, one apiece here.
            Assert.AreEqual(AllQueueFacts.Count, 2, @"AllQueueFacts.Count");
            Assert.IsTrue(AllQueueFacts.ContainsKey(@"88724"), @"AllQueueFacts.ContainsKey(88724)");
            Assert.AreEqual(AllQueueFacts[@"88724"].Values.Count, 1, @"AllQueueFacts[88724].Values.Count");
            Assert.IsTrue(AllQueueFacts.ContainsKey(@"89724"), @"AllQueueFacts.ContainsKey(89724)");
            Assert.AreEqual(AllQueueFacts[@"89724"].Values.Count, 1, @"AllQueueFacts[89724].Values.Count");
            // The loop branches on the key, so each expected row applies only to its own queue,
            // whatever order the outer dictionary yields.
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> keyValue in AllQueueFacts)
            {
                if (keyValue.Key == @"88724")
                {
                    // Legs are picked by their position in the inner dictionary's value sequence.
                    // Each expected row therefore depends on the order in which those values are
                    // enumerated.
                    QueueFacts qf = keyValue.Value?.Values?.ElementAt(0);
                    var qFactDict = qf.ToDictionary();
                    Assert.IsTrue((qFactDict.Count == 36), string.Format("{0} QueueFacts field count has changed to [{1}]", context, qFactDict.Count));
                    Assert.IsTrue(qf.QueueInteractionKey != Guid.Empty, @"qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qf.InteractionKey != Guid.Empty, @"qFact.InteractionKey != Guid.Empty");
                    currentRow = new System.Dynamic.ExpandoObject();
                    currentRow.QueueInteractionKey = qf.QueueInteractionKey;
                    currentRow.InteractionKey = qf.InteractionKey;
                    currentRow.AgentGroup1 = @"544";
                    currentRow.DateKey = 20200525;
                    currentRow.NodeID = 1;
                    // Offered at 055929, the same second as the TimeKey of port 53001's second
                    // leg. That leg carries the transfer-out, and this row records a blind
                    // transfer in from 53001.
                    currentRow.OfferedToAgentGroup1TimeStamp = @"20200525 055929";
                    currentRow.QueueID = @"88724";
                    currentRow.TimeKey = 55929;
                    // This first queue lists no answer fields in its expected row; the answer
                    // fields appear only on queue 89724.
                    currentRow.TransferInCount = 1;
                    currentRow.TransferInFromDevice = @"53001";
                    currentRow.TransferInIsBlindTransfer = 1;
                    AssertMock(qFactDict, currentRow, string.Format("{0} QueueFact", context));
                    AssertFacts(qFactDict, currentRow, string.Format("{0} QueueFact", context));
                    mCallBible.Facts.Add("QueueFacts1", currentRow);
                    qFactDict.Clear();
                    qFactDict = null;
                }
                if (keyValue.Key == @"89724")
                {
                    QueueFacts qf = keyValue.Value?.Values?.ElementAt(0);
                    var qFactDict = qf.ToDictionary();
                    Assert.IsTrue((qFactDict.Count == 36), string.Format("{0} QueueFacts field count has changed to [{1}]", context, qFactDict.Count));
                    Assert.IsTrue(qf.QueueInteractionKey != Guid.Empty, @"qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qf.InteractionKey != Guid.Empty, @"qFact.InteractionKey != Guid.Empty");
                    currentRow = new System.Dynamic.ExpandoObject();
                    currentRow.QueueInteractionKey = qf.QueueInteractionKey;
                    currentRow.InteractionKey = qf.InteractionKey;
                    currentRow.AgentGroup1 = @"513";
                    // The call is answered in this second queue by group 513. The expected
                    // TimeToAnswer of 1 is the gap between the offer at 055933 and the customer
                    // AnsweredTimeStamp at 055934.
                    currentRow.AnswerCount = 1;
                    currentRow.AnsweringAgentGroup = @"513";
                    currentRow.DateKey = 20200525;
                    currentRow.NodeID = 1;
                    currentRow.OfferedToAgentGroup1TimeStamp = @"20200525 055933";
                    currentRow.QueueID = @"89724";
                    currentRow.TimeKey = 55933;
                    currentRow.TimeToAnswer = 1;
                    currentRow.TransferInCount = 1;
                    currentRow.TransferInFromDevice = @"53001";
                    currentRow.TransferInIsBlindTransfer = 1;
                    AssertMock(qFactDict, currentRow, string.Format("{0} QueueFact", context));
                    AssertFacts(qFactDict, currentRow, string.Format("{0} QueueFact", context));
                    mCallBible.Facts.Add("QueueFacts2", currentRow);
                    qFactDict.Clear();
                    qFactDict = null;
                }
            }

            var AllDevicesFacts = stats.DeviceFacts;
            // Port 53001 has three separate leg facts and agent 65177 has one, checked by position
            // below before the merged view combines them.
            Assert.AreEqual(AllDevicesFacts.Count, 2, @"AllDevicesFacts.Count");
            Assert.IsTrue(AllDevicesFacts.ContainsKey(@"53001"), @"AllDevicesFacts.ContainsKey(53001)");
            Assert.AreEqual(AllDevicesFacts[@"53001"].Values.Count, 3, @"AllDevicesFacts[53001].Values.Count");
            Assert.IsTrue(AllDevicesFacts.ContainsKey(@"65177"), @"AllDevicesFacts.ContainsKey(65177)");
            Assert.AreEqual(AllDevicesFacts[@"65177"].Values.Count, 1, @"AllDevicesFacts[65177].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> keyValue in AllDevicesFacts)
            {
                if (keyValue.Key == @"53001")
                {
                    DeviceFacts dFact = keyValue.Value?.Values?.ElementAt(0);
                    var dFactDict = dFact.ToDictionary();
                    Assert.IsTrue((dFactDict.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", context, dFactDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, @"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, @"dFact.InteractionKey != Guid.Empty");
                    // Only the first leg of port 53001 has an empty queue key; every other device
                    // fact checked here must have a non-empty one.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, @"dFact.QueueInteractionKey == Guid.Empty");
                    currentRow = new System.Dynamic.ExpandoObject();
                    currentRow.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    currentRow.InteractionKey = dFact.InteractionKey;
                    currentRow.QueueInteractionKey = dFact.QueueInteractionKey;
                    currentRow.CompleteTimeStamp = @"20200525 055933";
                    currentRow.DateKey = 20200525;
                    currentRow.DeviceID = @"53001";
                    currentRow.GlobalCallID = @"CA35774430220047C42B";
                    currentRow.HangupTimeStamp = @"20200525 055933";
                    currentRow.NodeID = 1;
                    currentRow.NonACDCount = 1;
                    // NonACDDuration 8 spans TimeKey 05:59:25 to CompleteTimeStamp 05:59:33, that
                    // is 8 seconds.
                    currentRow.NonACDDuration = 8;
                    currentRow.OtherPartyDN = @"21405";
                    currentRow.TimeKey = 55925;

                    AssertMock(dFactDict, currentRow, string.Format("{0} DeviceFacts {1} Leg {2}", context, keyValue.Key, 0));
                    AssertFacts(dFactDict, currentRow, string.Format("{0} DeviceFacts {1} Leg {2}", context, keyValue.Key, 0));
                    dFactDict.Clear();
                    dFactDict = null;

                    // The second leg lists only TransferOutCount, with no target queue or
                    // completion timestamps. Its TimeKey 55929 lines up with the offer to queue
                    // 88724.
                    dFact = keyValue.Value?.Values?.ElementAt(1);
                    dFactDict = dFact.ToDictionary();
                    Assert.IsTrue((dFactDict.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", context, dFactDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, @"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, @"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, @"dFact.QueueInteractionKey != Guid.Empty");
                    currentRow = new System.Dynamic.ExpandoObject();
                    currentRow.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    currentRow.InteractionKey = dFact.InteractionKey;
                    currentRow.QueueInteractionKey = dFact.QueueInteractionKey;
                    currentRow.DateKey = 20200525;
                    currentRow.DeviceID = @"53001";
                    currentRow.GlobalCallID = @"CA35774430220047C476";
                    currentRow.NodeID = 1;
                    currentRow.TimeKey = 55929;
                    currentRow.TransferOutCount = 1;
                    AssertMock(dFactDict, currentRow, string.Format("{0} DeviceFacts {1} Leg {2}", context, keyValue.Key, 1));
                    AssertFacts(dFactDict, currentRow, string.Format("{0} DeviceFacts {1} Leg {2}", context, keyValue.Key, 1));
                    dFactDict.Clear();
                    dFactDict = null;

                    // The third leg carries the transfer to 89724: OtherPartyDN and
                    // TransferOutToQueue both name it, and TimeKey 55933 matches that queue's
                    // offer time.
                    dFact = keyValue.Value?.Values?.ElementAt(2);
                    dFactDict = dFact.ToDictionary();
                    Assert.IsTrue((dFactDict.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", context, dFactDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, @"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, @"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, @"dFact.QueueInteractionKey != Guid.Empty");
                    currentRow = new System.Dynamic.ExpandoObject();
                    currentRow.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    currentRow.InteractionKey = dFact.InteractionKey;
                    currentRow.QueueInteractionKey = dFact.QueueInteractionKey;
                    currentRow.CompleteTimeStamp = @"20200525 055933";
                    currentRow.DateKey = 20200525;
                    currentRow.DeviceID = @"53001";
                    currentRow.GlobalCallID = @"CA35774430220047C4CB";
                    currentRow.HangupTimeStamp = @"20200525 055933";
                    currentRow.NodeID = 1;
                    currentRow.OtherPartyDN = @"89724";
                    currentRow.TimeKey = 55933;
                    currentRow.TransferOutCount = 1;
                    currentRow.TransferOutResultIsTransferred = 1;
                    currentRow.TransferOutToQueue = @"89724";

                    AssertMock(dFactDict, currentRow, string.Format("{0} DeviceFacts {1} Leg {2}", context, keyValue.Key, 2));
                    AssertFacts(dFactDict, currentRow, string.Format("{0} DeviceFacts {1} Leg {2}", context, keyValue.Key, 2));
                    dFactDict.Clear();
                    dFactDict = null;
                }
                if (keyValue.Key == @"65177")
                {
                    DeviceFacts dFact = keyValue.Value?.Values?.ElementAt(0);
                    var dFactDict = dFact.ToDictionary();
                    Assert.IsTrue((dFactDict.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", context, dFactDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, @"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, @"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, @"dFact.QueueInteractionKey != Guid.Empty");
                    currentRow = new System.Dynamic.ExpandoObject();
                    currentRow.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    currentRow.InteractionKey = dFact.InteractionKey;
                    currentRow.QueueInteractionKey = dFact.QueueInteractionKey;
                    currentRow.ACDCount = 1;
                    // ACDDuration 237 equals the span from the customer AnsweredTimeStamp 05:59:34
                    // to its CompletedTimeStamp 06:03:31 (240 − 3 seconds).
                    currentRow.ACDDuration = 237;
                    currentRow.ACDRingingTime = 1;
                    currentRow.CompleteTimeStamp = @"20200525 060332";
                    currentRow.DateKey = 20200525;
                    currentRow.DeviceID = @"65177";
                    currentRow.GlobalCallID = @"CA35774430220047C4D6";
                    currentRow.HangupTimeStamp = @"20200525 060332";
                    currentRow.NodeID = 1;
                    currentRow.OtherPartyDN = @"21405";
                    // TimeKey 55933 is the same second as the offer to queue 89724, the queue this
                    // agent answers from.
                    currentRow.TimeKey = 55933;
                    currentRow.WorkTimerCount = 1;
                    currentRow.WorkTimerDuration = 1;

                    AssertMock(dFactDict, currentRow, string.Format("{0} DeviceFacts {1} Leg {2}", context, keyValue.Key, 0));
                    AssertFacts(dFactDict, currentRow, string.Format("{0} DeviceFacts {1} Leg {2}", context, keyValue.Key, 0));
                    dFactDict.Clear();
                    dFactDict = null;
                }
            }

            // Merged facts form a list with one entry per device, not a dictionary of legs.
            // Entries are therefore found by DeviceID rather than by key.
            var MergedDeviceFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(MergedDeviceFacts.Count, 2, @"MergedDevicesFacts.Count");
            Assert.IsNotNull(MergedDeviceFacts.Find(item => item.DeviceID == @"53001"));
            Assert.IsNotNull(MergedDeviceFacts.Find(item => item.DeviceID == @"65177"));
            foreach (DeviceFacts dFact in MergedDeviceFacts)
            {
                if (dFact.DeviceID == @"53001")
                {
                    var dFactDict = dFact.ToDictionary();
                    Assert.IsTrue((dFactDict.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", context, dFactDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, @"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, @"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, @"dFact.QueueInteractionKey != Guid.Empty");
                    currentRow = new System.Dynamic.ExpandoObject();
                    currentRow.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    currentRow.InteractionKey = dFact.InteractionKey;
                    currentRow.QueueInteractionKey = dFact.QueueInteractionKey;
                    currentRow.CompleteTimeStamp = @"20200525 055933";
                    currentRow.DateKey = 20200525;
                    currentRow.DeviceID = @"53001";
                    currentRow.HangupTimeStamp = @"20200525 055933";
                    currentRow.NodeID = 1;
                    currentRow.NonACDCount = 1;
                    currentRow.NonACDDuration = 8;
                    currentRow.TimeKey = 55925;
                    // TransferOutCount 2 is the sum of the second and third legs (1 + 1).
                    // NonACDCount, NonACDDuration and TimeKey come from the first leg, and
                    // TransferOutToQueue comes from the third.
                    currentRow.TransferOutCount = 2;
                    currentRow.TransferOutResultIsTransferred = 1;
                    // Unlike the per-leg rows, this merged row lists no GlobalCallID or
                    // OtherPartyDN.
                    currentRow.TransferOutToQueue = @"89724";
                    AssertMock(dFactDict, currentRow, string.Format("{0} MergedDeviceFacts {1}", context, dFact.DeviceID));
                    AssertFacts(dFactDict, currentRow, string.Format("{0} MergedDeviceFacts {1}", context, dFact.DeviceID));
                    // Only the merged device rows are stored in mCallBible.Facts, as
                    // "DeviceFacts1" and "DeviceFacts2". The per-leg rows checked above are not
                    // stored there.
                    mCallBible.Facts.Add("DeviceFacts1", currentRow);
                    dFactDict.Clear();
                    dFactDict = null;
                }
                if (dFact.DeviceID == @"65177")
                {
                    var dFactDict = dFact.ToDictionary();
                    Assert.IsTrue((dFactDict.Count == 67), string.Format("[{0}] Device Fact property count has changed [{1}]", context, dFactDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, @"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, @"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, @"dFact.QueueInteractionKey != Guid.Empty");
                    currentRow = new System.Dynamic.ExpandoObject();
                    currentRow.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    currentRow.InteractionKey = dFact.InteractionKey;
                    currentRow.QueueInteractionKey = dFact.QueueInteractionKey;
                    currentRow.ACDCount = 1;
                    currentRow.ACDDuration = 237;
                    currentRow.ACDRingingTime = 1;
                    currentRow.CompleteTimeStamp = @"20200525 060332";
                    currentRow.DateKey = 20200525;
                    currentRow.DeviceID = @"65177";
                    currentRow.HangupTimeStamp = @"20200525 060332";
                    currentRow.NodeID = 1;
                    // With a single leg, the merged row for 65177 repeats that leg's values except
                    // GlobalCallID and OtherPartyDN, which it does not list.
                    currentRow.TimeKey = 55933;
                    currentRow.WorkTimerCount = 1;
                    currentRow.WorkTimerDuration = 1;
                    AssertMock(dFactDict, currentRow, string.Format("{0} MergedDeviceFacts {1}", context, dFact.DeviceID));
                    AssertFacts(dFactDict, currentRow, string.Format("{0} MergedDeviceFacts {1}", context, dFact.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts2", currentRow);
                    dFactDict.Clear();
                    dFactDict = null;
                }
            }
        }

        #endregion
    }
}
