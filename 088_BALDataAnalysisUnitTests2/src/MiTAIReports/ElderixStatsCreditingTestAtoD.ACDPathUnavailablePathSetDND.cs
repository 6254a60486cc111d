/*
 * Checks that one simulated call is credited correctly across every report fact group. The test
 * registers extension and agent 1002 on node 2 and queue 1700 on media server "1", loads the stats
 * manager, and fetches the stats for this scenario by method name. It then checks each group in a
 * fixed order: interaction, customer, queue, device legs and merged device facts. For each group
 * it turns the fact into a dictionary, checks its property count, builds an ExpandoObject of
 * expected values and passes both to AssertMock and AssertFacts. Every expected set except the
 * per-leg device set is also stored in mCallBible.Facts under its group name.
 */
using BAL.DataAnalysis.UnitTests;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        #region Scenarios
            #region AtoD - Long Call
            /// <summary>
            /// The method name, read through reflection, is passed to GetStats and also used in
            /// every assertion label, so renaming this test changes which stats are requested.
            /// </summary>
            [Test]
            public void ACDPathUnavailablePathSetDND()
            {
                dynamic rawCommonFacts = new ExpandoObject();
                // The extension, agent and queue are registered before statsMgr.Load() is called;
                // the agent uses the same number 1002 and node "2" as the extension.
                yf.AddExtn(Global.YoursiteDS, "2", "1002", ExtensionTypes.Unknown);
                yf.AddAgent(Global.YoursiteDS, 1002, internalCall: true, handledAcd: true, nodeId: "2");
                yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P170", "1700");
                statsMgr.Load();
                // Both null checks must pass before any fact group is read, because every later
                // step goes through ats.
                var ats = GetStats(MethodBase.GetCurrentMethod().Name);
                Assert.IsNotNull(ats, "Stats is NULL");
                Assert.IsNotNull(ats.DeviceMgr, "DeviceMgr is NULL");

                // Gives every assertion message the prefix
                // "CallScenarioCrediting.ACDPathUnavailablePathSetDND", so a failure names the
                // scenario.
                string produceAt = string.Format("CallScenarioCrediting.{0}", MethodBase.GetCurrentMethod().Name);

                var qfa = ats.InteractionFacts;
                var compareList = qfa.ToDictionary(true);
                // The exact property count makes the test fail when the fact class gains or loses
                // a field, which signals that the expected set below needs review.
                Assert.IsTrue(compareList.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", produceAt, compareList.Count));

                // The call runs from 133212 to 133226, which is 14 seconds; the same start and end
                // stamps appear again in the customer and device groups.
                rawCommonFacts = new ExpandoObject();
                // The interaction ID is copied from the actual fact, so this value always matches
                // and only the fixed values are really tested.
                rawCommonFacts.InteractionID = qfa.InteractionID;
                rawCommonFacts.ANI = "1234567";
                rawCommonFacts.DNIS = "1002";
                rawCommonFacts.StartTime = "20200303 133212";
                rawCommonFacts.EndTime = "20200303 133226";
                rawCommonFacts.CallerID = "C.Customer";
                // Both comparisons run with the same label, so a mismatch in either one points to
                // the same fact group.
                AssertMock(compareList, rawCommonFacts, string.Format("{0} InteractionFact", produceAt));
                AssertFacts(compareList, rawCommonFacts, string.Format("{0} InteractionFact", produceAt));
                mCallBible.Facts.Add("InteractionFacts", rawCommonFacts);

                qfa = null;
                // The dictionary is cleared and the variable reset before compareList is reused
                // for the next group.
                compareList.Clear();
                compareList = null;

                var cFact = ats.CustomerFacts;
                compareList = cFact.ToDictionary();
                // The key must be a real generated GUID; it is then copied into the expected set,
                // the same way as the interaction ID.
                Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(compareList.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", produceAt, compareList.Count));

                // Customer timeline: offered 133212, answered 133220 (8 seconds of ringing),
                // completed 133226 (6 seconds connected); DateKey 20200303 and TimeKey 133212
                // split the offered timestamp.
                rawCommonFacts = new ExpandoObject();
                rawCommonFacts.InteractionKey = cFact.InteractionKey;
                rawCommonFacts.CallerNumber = "1234567";
                rawCommonFacts.OtherPartyDN = "1002";
                rawCommonFacts.IsInternal = false;
                rawCommonFacts.GlobalCallID = "B3B229693A7907D96F0B";
                rawCommonFacts.OfferedTimeStamp = "20200303 133212";
                rawCommonFacts.AnsweredTimeStamp = "20200303 133220";
                rawCommonFacts.CompletedTimeStamp = "20200303 133226";
                rawCommonFacts.DateKey = 20200303;
                rawCommonFacts.TimeKey = 133212;
                AssertMock(compareList, rawCommonFacts, string.Format("{0} CustomerFact", produceAt));
                AssertFacts(compareList, rawCommonFacts, string.Format("{0} CustomerFact", produceAt));
                mCallBible.Facts.Add("CustomerFacts", rawCommonFacts);

                cFact = null;
                compareList.Clear();
                compareList = null;

                // Queue facts are keyed by the queue number as a string, and each entry is itself
                // a collection; exactly one queue with one fact is expected, so the loop body runs
                // once.
                var qMfa = ats.QueueFacts;
                Assert.AreEqual(1, qMfa.Count, "AllQueueFacts.Count");
                Assert.IsTrue(qMfa.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
                Assert.AreEqual(1, qMfa["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");
                foreach (var queueKeyValue in qMfa)
                    foreach (var factKeyValue in queueKeyValue.Value)
                    {
                        QueueFacts qFact = factKeyValue.Value;
                        compareList = qFact.ToDictionary();
                        Assert.IsTrue(compareList.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", produceAt, compareList.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        // The queue fact is expected to record one unavailable result whose
                        // destination is 1002, the extension registered above; NodeID here is 1,
                        // not the agent's node 2.
                        rawCommonFacts = new ExpandoObject();
                        rawCommonFacts.QueueInteractionKey = qFact.QueueInteractionKey;
                        rawCommonFacts.InteractionKey = qFact.InteractionKey;
                        rawCommonFacts.NodeID = 1;
                        rawCommonFacts.QueueID = 1700;
                        rawCommonFacts.UnavailableCount = 1;
                        rawCommonFacts.UnavailableDestination = 1002;
                        rawCommonFacts.DateKey = 20200303;
                        rawCommonFacts.TimeKey = 133212;
                        AssertMock(compareList, rawCommonFacts, string.Format("{0} QueueFact", produceAt));
                        AssertFacts(compareList, rawCommonFacts, string.Format("{0} QueueFact", produceAt));
                        // Storing the set inside the loop works only because the count checks
                        // above allow a single queue fact.
                        mCallBible.Facts.Add("QueueFacts", rawCommonFacts);

                        compareList.Clear();
                        compareList = null;
                    }

                // Device facts are keyed by the device number "1002", with exactly one leg
                // expected.
                var dMfa = ats.DeviceFacts;
                Assert.AreEqual(1, dMfa.Count, "AllDevicesFacts.Count");
                Assert.IsTrue(dMfa.ContainsKey("1002"), "AllDevicesFacts.ContainsKey(1002)");
                Assert.AreEqual(1, dMfa["1002"].Values.Count, "AllDevicesFacts[1002].Values.Count");
                foreach (var aKeyValue in dMfa)
                    foreach (var bKeyValue in aKeyValue.Value)
                    {
                        DeviceFacts dFact = bKeyValue.Value;
                        compareList = dFact.ToDictionary();
                        Assert.IsTrue(compareList.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", produceAt, compareList.Count));
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // The device leg must carry an empty queue key, so it is not linked to the
                        // queue fact checked above.
                        Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        rawCommonFacts = new ExpandoObject();
                        rawCommonFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        rawCommonFacts.InteractionKey = dFact.InteractionKey;
                        rawCommonFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                        rawCommonFacts.OtherPartyDN = "1234567";
                        rawCommonFacts.GlobalCallID = "B3B229693A7907D96F0B";
                        rawCommonFacts.NodeID = 2;
                        rawCommonFacts.DeviceID = 1002;
                        rawCommonFacts.NonACDCount = 1;
                        // Ringing time 8 is answered minus offered (133220 − 133212), and duration
                        // 6 is completed minus answered (133226 − 133220), matching the customer
                        // timestamps.
                        rawCommonFacts.NonACDRingingTime = 8;
                        rawCommonFacts.NonACDDuration = 6;
                        rawCommonFacts.HangupTimeStamp = "20200303 133226";
                        rawCommonFacts.CompleteTimeStamp = "20200303 133226";
                        rawCommonFacts.DateKey = 20200303;
                        rawCommonFacts.TimeKey = 133212;
                        AssertMock(compareList, rawCommonFacts, string.Format("{0} DeviceFact Legs", produceAt));
                        // The per-leg expected set is not added to mCallBible; only the merged set
                        // below is stored under "DeviceFacts".
                        AssertFacts(compareList, rawCommonFacts, string.Format("{0} DeviceFact Legs", produceAt));

                        compareList.Clear();
                        compareList = null;
                    }

                // Merged facts come back as a list and are matched by DeviceID as the string
                // "1002", unlike the keyed lookups above.
                var dMer = ats.MergedDeviceFacts;
                Assert.AreEqual(1, dMer.Count, "MergedDevicesFacts.Count");
                Assert.IsNotNull(dMer.Find(x => x.DeviceID == "1002"));
                foreach (var mdFacts in dMer)
                    if (mdFacts.DeviceID == "1002")
                    {
                        compareList = mdFacts.ToDictionary();
                        Assert.IsTrue(compareList.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", produceAt, compareList.Count));
                        Assert.IsTrue(mdFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(mdFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(mdFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                        // The expected values match the leg set except for OtherPartyDN and
                        // GlobalCallID, which are left out of the merged expectation.
                        rawCommonFacts = new ExpandoObject();
                        rawCommonFacts.DeviceInteractionKey = mdFacts.DeviceInteractionKey;
                        rawCommonFacts.InteractionKey = mdFacts.InteractionKey;
                        rawCommonFacts.QueueInteractionKey = mdFacts.QueueInteractionKey;
                        rawCommonFacts.NodeID = 2;
                        rawCommonFacts.DeviceID = 1002;
                        rawCommonFacts.NonACDCount = 1;
                        rawCommonFacts.NonACDRingingTime = 8;
                        rawCommonFacts.NonACDDuration = 6;
                        rawCommonFacts.HangupTimeStamp = "20200303 133226";
                        rawCommonFacts.CompleteTimeStamp = "20200303 133226";
                        rawCommonFacts.DateKey = 20200303;
                        rawCommonFacts.TimeKey = 133212;
                        AssertMock(compareList, rawCommonFacts, string.Format("{0} Merged DeviceFact", produceAt));
                        AssertFacts(compareList, rawCommonFacts, string.Format("{0} Merged DeviceFact", produceAt));
                        // The merged device set is stored under "DeviceFacts" inside the DeviceID
                        // filter, so it is added only for device 1002.
                        mCallBible.Facts.Add("DeviceFacts", rawCommonFacts);

                        compareList.Clear();
                        compareList = null;
                    }
            }
            #endregion AtoD - Long Call
        #endregion Scenarios
    }
}
