/*
 * Checks the statistics produced for one recorded call: a caller reaches port 467081, is
 * blind-transferred into queue 461161, is offered to agent 4*01365, requeues once and abandons.
 * After the agent, port and queue are registered and the device manager is loaded, the stats are
 * fetched under the test's own method name. Each fact group is then checked in turn: interaction,
 * customer, queue, per-device legs, then merged devices. For each group the property count is
 * pinned, an ExpandoObject of expected values is built, and actual and expected go to AssertMock
 * and AssertFacts.
 */
using System;
using System.Collections.Generic;

using NUnit.Framework;

using jaltaRen.UnitTests.Common;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

using System.Linq;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test]
        public void Q1A1ReQsRingsAgain_CustomerAbandons()
        {
            // The DNs registered here (agent 4*01365, port 467081 on media server "3", queue
            // 461161 on media server "1") are the keys that the queue and device assertions look
            // up later, and all three are added before Load runs.
            yf.AddAgent(Global.YoursiteDS, @"4*01365", true, true, "2", true);
            yf.AddMessagingPort(Global.YoursiteDS, ((Device)mMediaservers["3"]).PKey, @"467081");

            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], @"P301", @"461161");

            ((DeviceMgr)statsMgr).Load();

            // Evaluates to "Q1A1ReQsRingsAgain_CustomerAbandons" and is passed to GetStats and
            // used in every message prefix, so renaming the method changes both.
            string testCallName = System.Reflection.MethodInfo.GetCurrentMethod().Name;

            MitaiCallStats stats = GetStats(testCallName);
            Assert.IsNotNull(stats);

            string openingString = $"CallScenarioCrediting.{testCallName}";

            Dictionary<string, string> actual;

            InteractionFacts iFact = stats.InteractionFacts;
            actual = iFact.ToDictionary(true);
            // The count pins how many entries ToDictionary returns, so adding or removing a fact
            // property fails here first. The expected object below must then be updated to match.
            Assert.IsTrue(actual.Count == 6, $"[{openingString}] Interaction Fact property count has changed [{actual.Count}]");

            dynamic facts = new System.Dynamic.ExpandoObject();
            // Runtime-generated keys are copied from the actual fact rather than hard-coded, so
            // they match by construction. Only checks such as the Guid.Empty assertions really
            // test them.
            facts.InteractionID = iFact.InteractionID;
            // Start and end span 09:40:18 to 09:44:30 on the same day, which matches the customer
            // fact's offered and hang-up stamps below.
            facts.StartTime = @"20201202 094018";
            facts.EndTime = @"20201202 094430";
            facts.DNIS = @"465831";
            // The caller number reappears as the customer's CallerNumber and as OtherPartyDN on
            // the port's first leg and on the agent leg.
            facts.ANI = @"5555550100";
            facts.CallerID = @"Private Name";

            AssertMock(actual, facts, $"{openingString} InteractionFact");
            // The same expected object goes to both helpers and is then stored in mCallBible.Facts
            // under a fixed key. Dictionary.Add throws if that key is already present, and the as
            // cast yields null if Facts has a different type.
            AssertFacts(actual, facts, $"{openingString} InteractionFact");
            (mCallBible.Facts as Dictionary<string, System.Dynamic.ExpandoObject>).Add("InteractionFacts", facts);

            iFact = null;

            // actual is reused for every fact group. Clearing it does not touch the stored
            // expectations, because those live in the separate ExpandoObject held by facts.
            actual.Clear();
            actual = null;

            //---- customer fact
            CustomerFacts cFact = stats.CustomerFacts;
            actual = cFact.ToDictionary();
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(actual.Count == 13, $"[{openingString}] CustomerFact Fact property count has changed [{actual.Count}]");

            // A fresh ExpandoObject is needed here because the previous one now sits in
            // mCallBible.Facts; reusing it would overwrite the stored interaction expectations.
            facts = new System.Dynamic.ExpandoObject();
            facts.InteractionKey = cFact.InteractionKey;
            // This global call id is the same as the agent leg's id further down, while the port's
            // two legs carry different ids.
            facts.GlobalCallID = @"8F896607EB5604CA814F";
            // The customer's other party is the agent, the last device the caller reached, not the
            // port that answered first.
            facts.OtherPartyDN = @"4*01365";
            facts.CallerNumber = @"5555550100";
            facts.OfferedTimeStamp = @"20201202 094018";
            facts.CompletedTimeStamp = @"20201202 094430";
            facts.HangUpTimeStamp = @"20201202 094430";
            facts.DateKey = @"20201202";
            // TimeKey is the time part of the offered stamp 094018 without its leading zero, just
            // as DateKey is its date part.
            facts.TimeKey = @"94018";

            AssertMock(actual, facts, $"{openingString} CustomerFact");
            AssertFacts(actual, facts, $"{openingString} CustomerFact");
            (mCallBible.Facts as Dictionary<string, System.Dynamic.ExpandoObject>).Add("CustomerFacts", facts);

            cFact = null;

            actual.Clear();
            actual = null;

            //---- queue fact: distribute
            Guid queueMasterKey = Guid.Empty;
            // Outer key is the queue DN. The test expects exactly one queue and reads only the
            // first entry of its inner dictionary.
            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = stats.QueueFacts;
            Assert.AreEqual(allQueueFacts.Count, 1, $"allQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey(@"461161"), $"AllQueueFacts.ContainsKey(461161)");
            int qCntr = 1;
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> q in allQueueFacts)
                if (q.Key == @"461161")
                {
                    QueueFacts qFact = q.Value.ElementAt(0).Value;
                    actual = qFact.ToDictionary();

                    // Queue facts must expose 36 properties. The blocks below hard-code 6, 13, 36
                    // and 67 for the other fact kinds, and each must change with its class.
                    Assert.IsTrue(actual.Count == 36, $"{openingString} QueueFacts Property Count has changed [{actual.Count}]");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                    queueMasterKey = qFact.QueueInteractionKey;

                    facts = new System.Dynamic.ExpandoObject();
                    facts.QueueInteractionKey = qFact.QueueInteractionKey;
                    facts.InteractionKey = qFact.InteractionKey;
                    // Unlike the customer and device facts, the queue fact's GlobalCallID is
                    // copied from the actual value, so it is not checked against a fixed id.
                    facts.GlobalCallID = qFact.GlobalCallID;
                    facts.NodeID = @"1";
                    facts.QueueID = @"461161";
                    facts.RequeueCount = @"1";
                    facts.AbandonCount = @"1";
                    // Worked: offered to the agent group at 09:41:31 and ended at 09:44:30, which
                    // is 2 min 59 s, the 179 seconds expected here.
                    facts.TimeToAbandon = @"179";
                    facts.AgentGroup1 = @"463161";
                    facts.OfferedToAgentGroup1TimeStamp = @"20201202 094131";
                    // These transfer-in fields mirror the port's second leg below, whose
                    // TransferOutToQueue is 461161: the same blind transfer seen from both ends.
                    facts.TransferInFromDevice = @"467081";
                    facts.TransferInCount = @"1";
                    facts.TransferInIsBlindTransfer = @"1";
                    facts.DateKey = @"20201202";
                    facts.TimeKey = @"94131";

                    AssertMock(actual, facts, $"{openingString} QueueFacts {q.Key}");
                    AssertFacts(actual, facts, $"{openingString} QueueFacts {q.Key}");
                    (mCallBible.Facts as Dictionary<string, System.Dynamic.ExpandoObject>).Add($"QueueFacts{qCntr}", facts);

                    actual.Clear();
                    actual = null;
                }

            //---- device:>467081 -- indicates the caller here
            Dictionary<string, Dictionary<string, DeviceFacts>> allDeviceFacts = stats.DeviceFacts;
            // Two devices are expected: port 467081 with two legs and agent 4*01365 with one. The
            // DNIS 465831 is not registered and must not show up as a device.
            Assert.AreEqual(allDeviceFacts.Count, 2, $"AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey(@"467081"), $"AllDevicesFacts.ContainsKey(467081)");
            Assert.AreEqual(allDeviceFacts[@"467081"].Values.Count, 2, $"AllDevicesFacts[467081].Values.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey(@"4*01365"), $"AllDevicesFacts.ContainsKey(4*01365)");
            Assert.AreEqual(allDeviceFacts[@"4*01365"].Values.Count, 1, $"AllDevicesFacts[4*01365].Values.Count");

            int markCntr;

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> d in allDeviceFacts)
            {
                if (d.Key == @"467081")
                {
                    // The test relies on the order the inner dictionary enumerates legs: element 0
                    // is the direct call from the caller and element 1 is the transfer leg.
                    DeviceFacts dFact = d.Value.ElementAt(0).Value;
                    actual = dFact.ToDictionary();
                    Assert.IsTrue(actual.Count == 67, $"[{openingString}] Device Fact property count has changed [{actual.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg is not tied to a queue, so its QueueInteractionKey must stay
                    // empty; the second leg, made after the transfer into the queue, must carry
                    // one.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    facts = new System.Dynamic.ExpandoObject();
                    facts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    facts.InteractionKey = dFact.InteractionKey;
                    facts.QueueInteractionKey = dFact.QueueInteractionKey;
                    facts.OtherPartyDN = @"5555550100";
                    facts.GlobalCallID = @"C1EB1E871B1704CAC4A6";
                    facts.NodeID = @"3";
                    facts.DeviceID = @"467081";
                    facts.NonACDRingingTime = @"1";
                    facts.NonACDCount = @"1";
                    // Worked: the 74 seconds here plus the 1 second of ringing make up the 75
                    // seconds from 09:40:18 to the hang-up at 09:41:33.
                    facts.NonACDDuration = @"74";
                    facts.HangupTimeStamp = @"20201202 094133";
                    facts.CompleteTimeStamp = @"20201202 094133";
                    facts.DateKey = @"20201202";
                    facts.TimeKey = @"94018";

                    // Per-leg expectations are checked but not added to mCallBible.Facts; only the
                    // merged device facts further down are stored.
                    AssertMock(actual, facts, $"{openingString} DeviceFact Legs 1 {dFact.DeviceID}");
                    AssertFacts(actual, facts, $"{openingString} DeviceFact Legs 1 {dFact.DeviceID}");

                    actual.Clear();
                    actual = null;

                    dFact = d.Value.ElementAt(1).Value;
                    actual = dFact.ToDictionary();

                    Assert.IsTrue(actual.Count == 67, $"[{openingString}] Device Fact property count has changed [{actual.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    facts = new System.Dynamic.ExpandoObject();
                    facts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    facts.InteractionKey = dFact.InteractionKey;
                    facts.QueueInteractionKey = dFact.QueueInteractionKey;
                    // On the transfer leg the other party is the queue, and its TimeKey 94131
                    // equals the queue fact's offered-to-agent-group time.
                    facts.OtherPartyDN = @"461161";
                    facts.GlobalCallID = @"8F896607EB5604CA8130";
                    facts.NodeID = @"3";
                    facts.DeviceID = @"467081";
                    facts.TransferOutCount = @"1";
                    facts.TransferOutToQueue = @"461161";
                    facts.TransferOutResultIsTransferred = @"1";
                    facts.HangupTimeStamp = @"20201202 094133";
                    facts.CompleteTimeStamp = @"20201202 094133";
                    facts.DateKey = @"20201202";
                    facts.TimeKey = @"94131";

                    AssertMock(actual, facts, $"{openingString} DeviceFact Legs 2 {dFact.DeviceID}");
                    AssertFacts(actual, facts, $"{openingString} DeviceFact Legs 2 {dFact.DeviceID}");

                    actual.Clear();
                    actual = null;
                }
                if (d.Key == @"4*01365")
                {
                    DeviceFacts dFact = d.Value.ElementAt(0).Value;
                    actual = dFact.ToDictionary();
                    Assert.IsTrue(actual.Count == 67, $"[{openingString}] Device Fact property count has changed [{actual.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    facts = new System.Dynamic.ExpandoObject();
                    facts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    facts.InteractionKey = dFact.InteractionKey;
                    facts.QueueInteractionKey = dFact.QueueInteractionKey;
                    facts.OtherPartyDN = @"5555550100";
                    facts.GlobalCallID = @"8F896607EB5604CA814F";
                    facts.NodeID = @"2";
                    facts.DeviceID = @"4*01365";
                    // The agent leg records one requeue and one abandon, matching RequeueCount and
                    // AbandonCount on the queue fact. Its TimeKey 94233 (09:42:33) is later than
                    // the queue offer at 09:41:31.
                    facts.ACDRequeueCount = @"1";
                    facts.ACDRequeueTime = @"30";
                    facts.AbandonCount = @"1";
                    facts.AbandonDuration = @"5";
                    facts.CompleteTimeStamp = @"20201202 094430";
                    facts.DateKey = @"20201202";
                    facts.TimeKey = @"94233";

                    AssertMock(actual, facts, $"{openingString} DeviceFact Leg 1 {dFact.DeviceID}");
                    AssertFacts(actual, facts, $"{openingString} DeviceFact Leg 1 {dFact.DeviceID}");

                    actual.Clear();
                    actual = null;
                }
            }

            //---- base stats merged fact, a combination of the 2 devices
            List<DeviceFacts> resolvedDeviceFacts = stats.MergedDeviceFacts;
            // Merging folds each device's legs into one fact, so the three legs above reduce to
            // one entry per device.
            Assert.AreEqual(resolvedDeviceFacts.Count, 2, $"MergedDevicesFacts.Count");
            Assert.IsNotNull(resolvedDeviceFacts.Find(item => item.DeviceID == @"467081"));
            Assert.IsNotNull(resolvedDeviceFacts.Find(item => item.DeviceID == @"4*01365"));

            markCntr = 1;
            foreach (DeviceFacts d in resolvedDeviceFacts)
            {
                if (d.DeviceID == @"467081")
                {
                    actual = d.ToDictionary();

                    Assert.IsTrue(actual.Count == 67, $"[{openingString}] Device Fact property count has changed [{actual.Count}]");
                    Assert.IsTrue(d.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(d.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(d.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    facts = new System.Dynamic.ExpandoObject();
                    facts.DeviceInteractionKey = d.DeviceInteractionKey;
                    facts.InteractionKey = d.InteractionKey;
                    facts.QueueInteractionKey = d.QueueInteractionKey;
                    // The expected merged port fact combines both legs: NonACD fields from leg 1,
                    // transfer-out fields and a non-empty QueueInteractionKey from leg 2, and
                    // TimeKey 94018 from leg 1.
                    facts.NodeID = @"3";
                    facts.DeviceID = @"467081";
                    facts.NonACDRingingTime = @"1";
                    facts.NonACDCount = @"1";
                    facts.NonACDDuration = @"74";
                    facts.TransferOutCount = @"1";
                    facts.TransferOutToQueue = @"461161";
                    facts.TransferOutResultIsTransferred = @"1";
                    facts.HangupTimeStamp = @"20201202 094133";
                    facts.CompleteTimeStamp = @"20201202 094133";
                    facts.DateKey = @"20201202";
                    facts.TimeKey = @"94018";

                    AssertMock(actual, facts, $"{openingString} Merged DeviceFact");
                    AssertFacts(actual, facts, $"{openingString} Merged DeviceFact");
                    (mCallBible.Facts as Dictionary<string, System.Dynamic.ExpandoObject>).Add($"DeviceFacts{markCntr++}", facts);

                    actual.Clear();
                    actual = null;
                }
                if (d.DeviceID == @"4*01365")
                {
                    actual = d.ToDictionary();

                    Assert.IsTrue(actual.Count == 67, $"[{openingString}] Device Fact property count has changed [{actual.Count}]");
                    Assert.IsTrue(d.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(d.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(d.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // The agent has a single leg, so its merged expectations repeat that leg's
                    // values unchanged.
                    facts = new System.Dynamic.ExpandoObject();
                    facts.DeviceInteractionKey = d.DeviceInteractionKey;
                    facts.InteractionKey = d.InteractionKey;
                    facts.QueueInteractionKey = d.QueueInteractionKey;
                    facts.NodeID = @"2";
                    facts.DeviceID = @"4*01365";
                    facts.ACDRequeueCount = @"1";
                    facts.ACDRequeueTime = @"30";
                    facts.AbandonCount = @"1";
                    facts.AbandonDuration = @"5";
                    facts.CompleteTimeStamp = @"20201202 094430";
                    facts.DateKey = @"20201202";
                    facts.TimeKey = @"94233";

                    AssertMock(actual, facts, $"{openingString} Merged DeviceFact");
                    AssertFacts(actual, facts, $"{openingString} Merged DeviceFact");
                    (mCallBible.Facts as Dictionary<string, System.Dynamic.ExpandoObject>).Add($"DeviceFacts{markCntr++}", facts);

                    actual.Clear();
                    actual = null;
                }
            }
        }
    }
}
