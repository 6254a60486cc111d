/*
 * Builds a supervised transfer through queue 6602 between two agents (2601 and 2602). It then
 * checks every fact layer the stats engine produces for that call: interaction, customer, queue,
 * per-device legs and merged device facts. The agents and the queue are registered before
 * statsMgr.Load(), and GetStats is keyed by the running method's name, so setup, reload and lookup
 * must happen in that order. For each layer the fact is flattened with ToDictionary, its property
 * count is pinned, and expected values held in an ExpandoObject are passed to AssertMock and
 * AssertFacts. The expected objects for the interaction, customer, queue and merged device layers
 * are also stored in mCallBible.Facts under fixed keys.
 */
using BAL.DataAnalysis.UnitTests2.MiTAIReports;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The test passes only if all five fact layers match. The timestamps across the layers
        /// agree with one another, so changing one expected time usually means changing related
        /// durations in the other sections too.
        /// </summary>
        [Test]
        public void NonACDA1_SupervisedXferQ_NoAgents()
        {
            dynamic extraInfo = new ExpandoObject();
            // Both agents are added on node "2" with identical flags. Device IDs 2601 and 2602 are
            // the keys that the DeviceFacts and MergedDeviceFacts sections later look up.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");
            // Queue 6602 is attached to media server "1". That gives the queue fact NodeID "1",
            // while the device facts report node "2".
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P602", "6602");
            // Load runs after the agents and queue are added, so the reloaded configuration
            // includes them when the stats are built.
            statsMgr.Load();
            Dictionary<string, string> results;
            // The method name is used as the lookup key for GetStats and inside factName. Renaming
            // this test changes which stats are fetched and how failure messages are labelled.
            var methodName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(methodName, null);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            // This label prefixes every assertion message below, so a failure names the scenario
            // and the fact layer it came from.
            var factName = string.Format("CallScenarioCrediting.{0}", methodName);

            #region Test Interaction Facts
            InteractionFacts iFact = stats.InteractionFacts;
            results = iFact.ToDictionary(true);
            // Pinning the count at 6 makes any property added to or removed from InteractionFacts
            // fail here first. The property checks below would not catch such a change.
            Assert.IsTrue(results.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", factName, results.Count));
            // Should have an interaction ID (YourSite intId)
            extraInfo = new ExpandoObject();
            // The interaction ID is generated, so it is copied from the fact itself rather than
            // hard-coded. The comparison therefore checks only the fixed fields.
            extraInfo.InteractionID = iFact.InteractionID;
            extraInfo.ANI = "6135555001";
            extraInfo.DNIS = "2601";
            extraInfo.StartTime = "20200421 140537";
            // The interaction spans 14:05:37 to 14:07:24, which is 107 seconds. The end matches
            // the 2602 device hangup, so the interaction ends when the transferred-to agent hangs
            // up.
            extraInfo.EndTime = "20200421 140724";
            extraInfo.CallerID = "Rogers";
            AssertMock(results, extraInfo, string.Format("{0} InteractionFact", factName));
            AssertFacts(results, extraInfo, string.Format("{0} InteractionFact", factName));
            string tmpKey = "InteractionFacts";
            // The stored expected object is the one just compared, so mCallBible.Facts holds
            // values that have already been verified.
            mCallBible.Facts.Add(tmpKey, extraInfo);
            iFact = null;
            results.Clear();
            results = null;
            #endregion

            #region Test Customer Facts
            CustomerFacts cFact = stats.CustomerFacts;
            results = cFact.ToDictionary();
            // A non-empty InteractionKey is checked separately because its value is random. It is
            // copied into the expected object instead of being compared against a literal.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(results.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", factName, results.Count));
            extraInfo = new ExpandoObject();
            extraInfo.InteractionKey = cFact.InteractionKey;
            extraInfo.CallerNumber = "6135555001";
            // The other party is 2602, the agent the call ended with, not 2601, who answered
            // first.
            extraInfo.OtherPartyDN = "2602";
            extraInfo.IsInternal = false;
            extraInfo.HoldCount = 1;
            // The 54-second hold matches NonACDHoldDuration and CustomerHoldDuration on the first
            // 2601 leg. That leg is the only hold in the scenario.
            extraInfo.HoldDuration = 54;
            // This GlobalCallID equals the one on the second 2601 leg (the consult leg), not the
            // first leg's ID.
            extraInfo.GlobalCallID = "E65DAB6BB9020CA98FDE";
            extraInfo.OfferedTimeStamp = "20200421 140537";
            // Offered at 14:05:37 and answered at 14:05:46 gives 9 seconds, which equals
            // NonACDRingingTime on the first 2601 leg.
            extraInfo.AnsweredTimeStamp = "20200421 140546";
            extraInfo.CompletedTimeStamp = "20200421 140724";
            extraInfo.DateKey = 20200421;
            // DateKey and TimeKey are the date and time halves of OfferedTimeStamp, as integers.
            extraInfo.TimeKey = 140537;
            AssertMock(results, extraInfo, string.Format("{0} CustomerFact", factName));
            AssertFacts(results, extraInfo, string.Format("{0} CustomerFact", factName));
            tmpKey = "CustomerFacts";
            mCallBible.Facts.Add(tmpKey, extraInfo);
            cFact = null;
            results.Clear();
            results = null;
            #endregion

            #region Test Queue Facts
            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = stats.QueueFacts;
            // Exactly one queue must appear, and only through 6602. The next line requires exactly
            // one fact under it, so the loop body runs once.
            Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("6602"), "AllQueueFacts.ContainsKey(6602)");
            Assert.AreEqual(1, allQueueFacts["6602"].Values.Count, "AllQueueFacts[6602].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> entry in allQueueFacts)
            {
                // Only the 6602 entry is examined. The count check above already rules out any
                // other key.
                if (entry.Key == "6602")
                {
                    foreach (KeyValuePair<string, QueueFacts> qEntry in entry.Value)
                    {
                        var qFact = qEntry.Value;
                        results = qFact.ToDictionary();
                        // QueueFacts is pinned at 36 properties. Schema changes to the queue fact
                        // fail here.
                        Assert.IsTrue(results.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", factName, results.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        extraInfo = new ExpandoObject();
                        extraInfo.QueueInteractionKey = qFact.QueueInteractionKey;
                        extraInfo.InteractionKey = qFact.InteractionKey;
                        extraInfo.NodeID = "1";
                        extraInfo.QueueID = "6602";
                        // TimeToAnswer is counted from the agent-group offer, not from the
                        // interaction start. 14:06:11 plus 32 seconds gives 14:06:43, which is
                        // 2602's TimeKey 14:06:36 plus its 7-second ACDRingingTime.
                        extraInfo.TimeToAnswer = 32;
                        extraInfo.AnswerCount = 1;
                        extraInfo.TransferInCount = 1;
                        extraInfo.TransferInFromDevice = "2601";
                        // The transfer into the queue comes from 2601 and is flagged as
                        // supervised, matching TransferOutWasSupervised on the second 2601 leg.
                        extraInfo.TransferInIsSupervisedTransfer = 1;
                        // The same group number appears as the answering group and as the first
                        // group offered. The call was answered by the first group it reached.
                        extraInfo.AnsweringAgentGroup = 162;

                        extraInfo.AgentGroup1 = 162;
                        extraInfo.OfferedToAgentGroup1TimeStamp = "20200421 140611";
                        extraInfo.DateKey = 20200421;
                        // The queue fact's TimeKey is taken from the agent-group offer time,
                        // 14:06:11, not from the interaction start.
                        extraInfo.TimeKey = 140611;
                        AssertMock(results, extraInfo, string.Format("{0} QueueFact", factName));
                        AssertFacts(results, extraInfo, string.Format("{0} QueueFact", factName));
                        mCallBible.Facts.Add(string.Format("QueueFacts"), extraInfo);
                        results.Clear();
                        results = null;
                    }
                }
            }
            #endregion

            #region Test DeviceFacts
            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = stats.DeviceFacts;
            // Two devices must have facts. The next checks require two legs for 2601 (the customer
            // call and the consult call) and one leg for 2602.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(allDevicesFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(allDevicesFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> entry in allDevicesFacts)
            {
                #region Agent 1
                if (entry.Key == "2601")
                {
                    // Leg 0 is taken as the customer leg and leg 1 as the consult leg. The
                    // expected values below depend on the inner dictionary yielding them in that
                    // order.
                    var dFact = entry.Value.Values.ElementAt(0);
                    results = dFact.ToDictionary();
                    Assert.IsTrue(results.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", factName, results.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The customer leg has no queue key because it was not offered through a
                    // queue. The consult leg below is expected to carry one.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    extraInfo = new ExpandoObject();
                    extraInfo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    extraInfo.InteractionKey = dFact.InteractionKey;
                    extraInfo.QueueInteractionKey = dFact.QueueInteractionKey;
                    extraInfo.OtherPartyDN = "6135555001";
                    extraInfo.GlobalCallID = "3B45F580D65B001ACECF";
                    extraInfo.NodeID = "2";
                    extraInfo.DeviceID = "2601";

                    extraInfo.NonACDRingingTime = 9;
                    extraInfo.NonACDCount = 1;
                    // NonACDDuration is measured from answer to hangup. 14:05:46 to 14:07:04 is 78
                    // seconds, and the 54-second hold falls inside that span.
                    extraInfo.NonACDDuration = 78;
                    extraInfo.NonACDHoldCount = 1;
                    extraInfo.NonACDHoldDuration = 54;
                    extraInfo.CustomerHoldCount = 1;
                    extraInfo.CustomerHoldDuration = 54;
                    extraInfo.HangupTimeStamp = "20200421 140704";
                    extraInfo.CompleteTimeStamp = "20200421 140704";
                    extraInfo.DateKey = 20200421;
                    // TimeKey 14:05:37 is the interaction start, since this leg began with the
                    // customer's call.
                    extraInfo.TimeKey = 140537;
                    AssertMock(results, extraInfo, string.Format("{0} DeviceFacts {1} Leg {2}", factName, entry.Key, 0));
                    AssertFacts(results, extraInfo, string.Format("{0} DeviceFacts {1} Leg {2}", factName, entry.Key, 0));
                    results.Clear();
                    results = null;

                    // The second 2601 leg is the consult call to queue 6602. Its facts cover only
                    // the transfer-out counters and not the non-ACD counters of leg 0.
                    dFact = entry.Value.Values.ElementAt(1);
                    results = dFact.ToDictionary();
                    Assert.IsTrue(results.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", factName, results.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    extraInfo = new ExpandoObject();
                    extraInfo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    extraInfo.InteractionKey = dFact.InteractionKey;
                    extraInfo.QueueInteractionKey = dFact.QueueInteractionKey;
                    extraInfo.OtherPartyDN = "2602";
                    extraInfo.GlobalCallID = "E65DAB6BB9020CA98FDE";
                    extraInfo.NodeID = "2";
                    extraInfo.DeviceID = "2601";
                    extraInfo.TransferOutDialTime = 4;
                    // The consult starts at 14:06:10 and dials for 4 seconds, reaching 14:06:14.
                    // Adding the 50-second consult brings it to 14:07:04, which is the hangup time
                    // when the transfer completed.
                    extraInfo.TransferOutConsultDuration = 50;
                    extraInfo.TransferOutCount = 1;
                    extraInfo.TransferOutToDevice = "2602";
                    extraInfo.TransferOutToQueue = "6602";
                    extraInfo.TransferOutWasSupervised = 1;
                    // The transfer is both supervised and completed, which is the case this
                    // scenario exercises.
                    extraInfo.TransferOutResultIsTransferred = 1;
                    extraInfo.HangupTimeStamp = "20200421 140704";
                    extraInfo.CompleteTimeStamp = "20200421 140704";
                    extraInfo.DateKey = 20200421;
                    extraInfo.TimeKey = 140610;
                    AssertMock(results, extraInfo, string.Format("{0} DeviceFacts {1} Leg {2}", factName, entry.Key, 1));
                    AssertFacts(results, extraInfo, string.Format("{0} DeviceFacts {1} Leg {2}", factName, entry.Key, 1));
                    results.Clear();
                    results = null;
                }
                #endregion

                #region Agent 2
                else if (entry.Key == "2602")
                {
                    // 2602 has a single leg. Its QueueInteractionKey must be set because the call
                    // reached it through queue 6602.
                    var dFact = entry.Value.Values.ElementAt(0);
                    results = dFact.ToDictionary();
                    Assert.IsTrue(results.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", factName, results.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    extraInfo = new ExpandoObject();
                    extraInfo.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    extraInfo.InteractionKey = dFact.InteractionKey;
                    extraInfo.QueueInteractionKey = dFact.QueueInteractionKey;
                    extraInfo.OtherPartyDN = "6135555001";
                    extraInfo.GlobalCallID = "E65DAB6BB9020CA99415";
                    extraInfo.NodeID = "2";
                    extraInfo.DeviceID = "2602";

                    // Ringing runs from 14:06:36 for 7 seconds, so the answer is at 14:06:43.
                    // ACDDuration 41 then runs to the 14:07:24 hangup, which is also the
                    // interaction end.
                    extraInfo.ACDRingingTime = 7;
                    extraInfo.ACDCount = 1;
                    extraInfo.ACDDuration = 41;
                    // TransferInConsultDuration 21 runs from the 14:06:43 answer to the 14:07:04
                    // transfer completion, when the first agent left the call.
                    extraInfo.TransferInConsultDuration = 21;
                    extraInfo.TransferInCount = 1;
                    extraInfo.TransferInFromDevice = "2601";
                    extraInfo.TransferInWasSupervised = 1;
                    extraInfo.WorkTimerCount = 1;
                    // A single work-timer period of 1 second is recorded after the hangup.
                    extraInfo.WorkTimerDuration = 1;
                    extraInfo.HangupTimeStamp = "20200421 140724";
                    extraInfo.CompleteTimeStamp = "20200421 140724";
                    extraInfo.DateKey = 20200421;
                    extraInfo.TimeKey = 140636;
                    AssertMock(results, extraInfo, string.Format("{0} DeviceFacts {1} Leg {2}", factName, entry.Key, 0));
                    AssertFacts(results, extraInfo, string.Format("{0} DeviceFacts {1} Leg {2}", factName, entry.Key, 0));
                    results.Clear();
                    results = null;
                }
                #endregion
            }
            #endregion

            #region Test Merged DeviceFacts
            List<DeviceFacts> mergedDevicesFacts = stats.MergedDeviceFacts;
            // Merging reduces the three device legs to one fact per device. The two Find checks
            // confirm that each device appears.
            Assert.AreEqual(mergedDevicesFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2601"));
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2602"));
            foreach (var mFact in mergedDevicesFacts)
            {
                if (mFact.DeviceID == "2601")
                {
                    results = mFact.ToDictionary();
                    Assert.IsTrue(results.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", factName, results.Count));
                    Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike leg 0 alone, the merged 2601 fact must carry a queue key, which it
                    // takes from the consult leg.
                    Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    extraInfo = new ExpandoObject();
                    extraInfo.DeviceInteractionKey = mFact.DeviceInteractionKey;
                    extraInfo.InteractionKey = mFact.InteractionKey;
                    extraInfo.QueueInteractionKey = mFact.QueueInteractionKey;
                    extraInfo.NodeID = "2";
                    extraInfo.DeviceID = "2601";

                    // The merged 2601 expectations combine both legs: the non-ACD and hold
                    // counters come from leg 0, and the transfer-out values come from leg 1.
                    // OtherPartyDN and GlobalCallID are not set here because the two legs disagree
                    // on them.
                    extraInfo.NonACDRingingTime = 9;
                    extraInfo.NonACDCount = 1;
                    extraInfo.NonACDDuration = 78;
                    extraInfo.NonACDHoldCount = 1;
                    extraInfo.NonACDHoldDuration = 54;
                    extraInfo.CustomerHoldCount = 1;
                    extraInfo.CustomerHoldDuration = 54;
                    extraInfo.TransferOutDialTime = 4;
                    extraInfo.TransferOutConsultDuration = 50;
                    extraInfo.TransferOutCount = 1;
                    extraInfo.TransferOutToDevice = "2602";
                    extraInfo.TransferOutToQueue = "6602";
                    extraInfo.TransferOutWasSupervised = 1;
                    extraInfo.TransferOutResultIsTransferred = 1;
                    extraInfo.HangupTimeStamp = "20200421 140704";
                    extraInfo.CompleteTimeStamp = "20200421 140704";
                    extraInfo.DateKey = 20200421;
                    // TimeKey is 14:05:37, the earlier of the two legs' start times, not the
                    // consult leg's 14:06:10.
                    extraInfo.TimeKey = 140537;
                    AssertMock(results, extraInfo, string.Format("{0} Merged DeviceFact {1}", factName, mFact.DeviceID));
                    AssertFacts(results, extraInfo, string.Format("{0} Merged DeviceFact {1}", factName, mFact.DeviceID));
                    // The merged facts are stored under DeviceFacts1 and DeviceFacts2, not under
                    // their device IDs.
                    mCallBible.Facts.Add(string.Format("DeviceFacts1"), extraInfo);
                    results.Clear();
                    results = null;
                }
                // The values match the single 2602 leg, so merging a one-leg device leaves its
                // counters and times unchanged.
                if (mFact.DeviceID == "2602")
                {
                    results = mFact.ToDictionary();
                    Assert.IsTrue(results.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", factName, results.Count));
                    Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    extraInfo = new ExpandoObject();
                    extraInfo.DeviceInteractionKey = mFact.DeviceInteractionKey;
                    extraInfo.InteractionKey = mFact.InteractionKey;
                    extraInfo.QueueInteractionKey = mFact.QueueInteractionKey;
                    extraInfo.NodeID = "2";
                    extraInfo.DeviceID = "2602";

                    extraInfo.ACDRingingTime = 7;
                    extraInfo.ACDCount = 1;
                    extraInfo.ACDDuration = 41;
                    extraInfo.TransferInConsultDuration = 21;
                    extraInfo.TransferInCount = 1;
                    extraInfo.TransferInFromDevice = "2601";
                    extraInfo.TransferInWasSupervised = 1;
                    extraInfo.WorkTimerCount = 1;
                    extraInfo.WorkTimerDuration = 1;
                    extraInfo.HangupTimeStamp = "20200421 140724";
                    extraInfo.CompleteTimeStamp = "20200421 140724";
                    extraInfo.DateKey = 20200421;
                    // TimeKey 14:06:36 carries over from the single leg, because there is no
                    // earlier leg to take precedence.
                    extraInfo.TimeKey = 140636;
                    AssertMock(results, extraInfo, string.Format("{0} Merged DeviceFact {1}", factName, mFact.DeviceID));
                    AssertFacts(results, extraInfo, string.Format("{0} Merged DeviceFact {1}", factName, mFact.DeviceID));
                    mCallBible.Facts.Add(string.Format("DeviceFacts2"), extraInfo);
                    results.Clear();
                    results = null;
                }
            }
            #endregion
        }
    }
}
