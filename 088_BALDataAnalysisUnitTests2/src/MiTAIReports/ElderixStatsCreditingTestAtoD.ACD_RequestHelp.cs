/*
 * Checks the statistics built for two related call records. The first is an internal call from
 * extension 2002 to 2001. The second is an external call from 5555550100, offered to queue 3001
 * and answered at 2001. After setup and statsMgr.Load, GetStats runs once per record. For each
 * result, the interaction, customer, queue, per-device and merged-device facts are turned into
 * property dictionaries, their sizes are checked, and their values are compared with a hand-built
 * ExpandoObject through AssertMock and AssertFacts. Each expectation is also stored in
 * mCallBible.Facts under a key ending in 1 or 2, one suffix per call, and props and output are
 * reused by every block.
 */
using System;
using NUnit.Framework;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void ACD_RequestHelp()
        {
            // The numbers 2001, 2002 and 3001 given here reappear below as DNIS, ANI, device keys
            // and queue ID, and this setup runs before statsMgr.Load.
            yf.AddAgent(YoursiteDS, 2001);
            yf.AddAgent(YoursiteDS, 2002);
            yf.AddQueueToMedia(YoursiteDS, mMediaservers["1"], "P301", "3001");

            statsMgr.Load();
            // The test's own name, read by reflection, is passed to both GetStats calls and
            // prefixes every assertion message, so renaming the method changes what GetStats
            // receives.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            string methodTest = methodName;

            dynamic output = new ExpandoObject();
            Dictionary<string, string> props;
            // The returned stats carries every fact group checked below until the second GetStats
            // call overwrites it, so all checks of the first call must come before that call.
            MitaiCallStats stats = GetStats(
                methodName,
                new List<string>() { "2001-", "3001-" });

            Assert.IsNotNull(stats);

            output = new ExpandoObject();
            var iFact = stats.InteractionFacts;
            props = iFact.ToDictionary(true);
            // The count acts as a schema guard: a property added to or removed from what
            // ToDictionary reports changes the count and fails here. The expected counts are 6 for
            // interaction, 13 for customer, 36 for queue and 67 for device facts.
            Assert.IsTrue(props.Count == 6,
                $"[{methodTest}] Interaction Fact property count has changed [{props.Count}]");

            output = new ExpandoObject();
            // InteractionID is copied from the actual fact, so its value cannot fail the
            // comparison; only the literal ANI, DNIS, times and CallerID are really checked.
            output.InteractionID = iFact.InteractionID;
            output.ANI = "2002";
            output.DNIS = "2001";
            // Timestamps are "yyyyMMdd HHmmss" text. This call spans 15:17:36 to 15:18:22, which
            // is 46 seconds, equal to the 6 second dial time plus the 40 second duration expected
            // for device 2002.
            output.StartTime = "20200525 151736";
            output.EndTime = "20200525 151822";
            output.CallerID = "2002";
            AssertMock(
                props,
                output,
                $"{methodTest} InteractionFacts");
            AssertFacts(
                props,
                output,
                $"{methodTest} InteractionFacts");
            // Keys ending in 1 hold the expectations for the first call, and keys ending in 2 hold
            // those for the second.
            mCallBible.Facts.Add("InteractionFacts1", output);

            // Nulling props after each group means any later use before the next ToDictionary call
            // throws, instead of silently reading the previous group's values.
            iFact = null;
            props.Clear();
            props = null;

            var cFact = stats.CustomerFacts;
            props = cFact.ToDictionary();
            // The key is checked against Guid.Empty on its own because its value is copied into
            // output below and so cannot fail the value comparison.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty,
                            "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(props.Count == 13,
                $"[{methodTest}] CustomerFact Fact property count has changed [{props.Count}]");

            output = new ExpandoObject();
            output.InteractionKey = cFact.InteractionKey;
            output.CallerNumber = "2002";
            // IsInternal is expected true for this call between 2002 and 2001, and false for the
            // second call from 5555550100.
            output.IsInternal = true;
            output.OtherPartyDN = "2001";
            output.GlobalCallID = "A0958B2682D70003CC08";
            output.OfferedTimeStamp = "20200525 151736";
            // The call was answered 6 seconds after it was offered (151736 to 151742) and
            // completed 40 seconds after that (151742 to 151822). These match OutDialtime and
            // OutDuration for device 2002.
            output.AnsweredTimeStamp = "20200525 151742";
            output.CompletedTimeStamp = "20200525 151822";
            output.HangUpTimeStamp = "20200525 151822";
            // DateKey and TimeKey are the integer forms of the offered timestamp: "20200525
            // 151736" gives 20200525 and 151736.
            output.DateKey = 20200525;
            output.TimeKey = 151736;
            AssertMock(
                props,
                output,
                $"{methodTest} CustomerFacts");
            AssertFacts(
                props,
                output,
                $"{methodTest} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts1", output);

            cFact = null;
            props.Clear();
            props = null;

            // No queue took part in the first call, so zero queue facts are expected, and device
            // 2002 below expects an empty QueueInteractionKey.
            Assert.AreEqual(
                stats.QueueFacts.Count,
                0,
                 "AllQueueFacts.Count");

            var allDevicesFacts = stats.DeviceFacts;
            // Only the calling device 2002 is expected to have facts. Both counts are asserted as
            // 1 before ElementAt(0), so that index picks the single entry.
            Assert.AreEqual(allDevicesFacts.Count,
                            1,
                            "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2002"), $"AllDevicesFacts.ContainsKey(2002)");
            Assert.AreEqual(allDevicesFacts["2002"].Values.Count,
                            1,
                            "AllDevicesFacts[2002].Values.Count");
            // The loop acts only on key 2002, which the assertions above make the sole key.
            foreach(KeyValuePair<string, Dictionary<string, DeviceFacts>> devicesFacts in allDevicesFacts)
            {
                if (devicesFacts.Key == "2002")
                {
                    jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts device2002 = devicesFacts.Value.Values.ElementAt(0);
                    props = device2002.ToDictionary();

                    Assert.IsTrue(props.Count == 67, $"[{methodTest}] Device Fact property count has changed [{props.Count}]");
                    Assert.IsTrue(device2002.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(device2002.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    // QueueInteractionKey must stay empty because this leg never went through a
                    // queue; in the second call, device 2001 expects it filled.
                    Assert.IsTrue(device2002.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");

                    output = new ExpandoObject();
                    output.DeviceInteractionKey = device2002.DeviceInteractionKey;
                    output.InteractionKey = device2002.InteractionKey;
                    output.QueueInteractionKey = device2002.QueueInteractionKey;
                    output.OtherPartyDN = "2001";
                    output.GlobalCallID = "A0958B2682D70003CC08";
                    output.NodeID = "2"; //default
                    output.DeviceID = "2002";
                    output.OutCount = 1;
                    output.OutDialtime = 6;
                    output.OutDuration = 40;
                    output.CompleteTimeStamp = "20200525 151822";
                    output.HangupTimeStamp = "20200525 151822";
                    output.TimeKey = 151736;
                    output.DateKey = 20200525;
                    AssertMock(
                        props,
                        output,
                        $"{methodTest} DeviceFacts Leg 1 for {devicesFacts.Key}");
                    AssertFacts(
                        props,
                        output,
                        $"{methodTest} DeviceFacts  Leg 1 for {devicesFacts.Key}");

                    props.Clear();
                    props = null;
                }
            }
            // The merged list is searched with Find and then looped. Its expectation repeats the
            // per-leg counters and timestamps but leaves out OtherPartyDN and GlobalCallID.
            var mergedDevicesFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedDevicesFacts.Count, 1,
                            "MergedDevicesFacts.Count");
            Assert.IsNotNull(
                mergedDevicesFacts.Find(item => item.DeviceID == "2002"));
            foreach (DeviceFacts mergedDeviceFact in mergedDevicesFacts)
            {
                if (mergedDeviceFact.DeviceID == "2002")
                {
                    props = mergedDeviceFact.ToDictionary();
                                               
                    Assert.IsTrue(props.Count == 67, $"[{methodTest}] Device Fact property count has changed [{props.Count}]");
                    Assert.IsTrue(mergedDeviceFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");

                    output = new ExpandoObject();
                    output.DeviceInteractionKey = mergedDeviceFact.DeviceInteractionKey;
                    output.InteractionKey = mergedDeviceFact.InteractionKey;
                    output.QueueInteractionKey = mergedDeviceFact.QueueInteractionKey;
                    output.NodeID = "2";
                    output.DeviceID = "2002";
                    output.OutCount = 1;
                    output.OutDialtime = 6;
                    output.OutDuration = 40;
                    output.CompleteTimeStamp = "20200525 151822";
                    output.HangupTimeStamp = "20200525 151822";
                    output.TimeKey = 151736;
                    output.DateKey = 20200525;
                    AssertMock(
                        props,
                        output,
                        $"{methodTest} MergedDeviceFacts {mergedDeviceFact.DeviceID}");
                    AssertFacts(
                        props,
                        output,
                        $"{methodTest} MergedDeviceFacts {mergedDeviceFact.DeviceID}");
                    // Only the merged expectation, not the per-leg one, is stored for this device,
                    // as DeviceFacts1.
                    mCallBible.Facts.Add("DeviceFacts1", output);
                    props.Clear();
                    props = null;
                }
            }

            // The second GetStats call passes only "2002-". Since stats is replaced, every check
            // after this point refers to the external call from 5555550100 to queue 3001.
            stats = GetStats(
                methodName,
                new List<string>() { "2002-" });

            Assert.IsNotNull(stats);
            output = new ExpandoObject();
            iFact = stats.InteractionFacts;
            props = iFact.ToDictionary(true);
            Assert.IsTrue(props.Count == 6,
                $"[{methodTest}] Interaction Fact property count has changed [{props.Count}]");

            output = new ExpandoObject();
            output.InteractionID = iFact.InteractionID;
            output.ANI = "5555550100";
            output.DNIS = "3001";
            // This call runs from 15:16:55 to 15:19:03, so it starts before and ends after the
            // first call's 15:17:36 to 15:18:22.
            output.StartTime = "20200525 151655";
            output.EndTime = "20200525 151903";
            // CallerID is the literal "ELDERIX" while ANI is the caller's number; in the first
            // call both were 2002.
            output.CallerID = "ELDERIX";
            AssertMock(
                props,
                output,
                $"{methodTest} InteractionFacts");
            AssertFacts(
                props,
                output,
                $"{methodTest} InteractionFacts");
            mCallBible.Facts.Add("InteractionFacts2", output);

            iFact = null;
            props.Clear();
            props = null;

            cFact = stats.CustomerFacts;
            props = cFact.ToDictionary();
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty,
                            "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(props.Count == 13,
                $"[{methodTest}] CustomerFact Fact property count has changed [{props.Count}]");

            output = new ExpandoObject();
            output.InteractionKey = cFact.InteractionKey;
            output.CallerNumber = "5555550100";
            output.IsInternal = false;
            output.OtherPartyDN = "2001";
            output.GlobalCallID = "070CB4C0A7C9006815C5";
            output.OfferedTimeStamp = "20200525 151655";
            // Offered at 151655 and answered at 151702 gives 7 seconds, the value expected below
            // as the queue's TimeToAnswer and device 2001's ACDRingingTime.
            output.AnsweredTimeStamp = "20200525 151702";
            // Completion at 151903 is 121 seconds after the answer at 151702, the ACDDuration
            // expected for device 2001.
            output.CompletedTimeStamp = "20200525 151903";
            output.HangUpTimeStamp = "20200525 151903";
            output.DateKey = 20200525;
            output.TimeKey = 151655;
            AssertMock(
                props,
                output,
                $"{methodTest} CustomerFacts");
            AssertFacts(
                props,
                output,
                $"{methodTest} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts2", output);

            cFact = null;
            props.Clear();
            props = null;

            var queueStates = stats.QueueFacts;
            Assert.AreEqual(
                queueStates.Count,
                1,
                "allQueueFacts.Count");
            // Exactly one queue, 3001, is expected, and each entry in its inner dictionary is
            // checked against the expectation built below.
            Assert.IsTrue(queueStates.ContainsKey("3001"), $"AllQueueFacts.ContainsKey(3001)");
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> queueFacts in queueStates)
            {
                if (queueFacts.Key == "3001")
                {
                    foreach (var qpair in queueFacts.Value)
                    {
                        QueueFacts qFact = qpair.Value;
                        props = qFact.ToDictionary();

                        if (queueFacts.Key == "3001")
                        {
                            Assert.IsTrue(props.Count == 36, $"{methodTest} QueueFacts Property Count has changed [{props.Count}]");
                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty,
                                            "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty,
                                            "qFact.InteractionKey != Guid.Empty");

                            output = new ExpandoObject();
                            output.QueueInteractionKey = qFact.QueueInteractionKey;
                            output.InteractionKey = qFact.InteractionKey;
                            // The queue fact expects NodeID "1", while every device fact in this
                            // test expects "2".
                            output.NodeID = "1";
                            output.QueueID = "3001";
                            output.AnswerCount = 1;
                            output.TimeToAnswer = 7;
                            // AnsweringAgentGroup and AgentGroup1 are both 101, and there is a
                            // single offer timestamp equal to the call's offered time, so the
                            // answer is expected from the first agent group offered.
                            output.AnsweringAgentGroup = "101";
                            output.AgentGroup1 = "101";
                            output.OfferedToAgentGroup1TimeStamp = "20200525 151655";
                            output.TimeKey = 151655;
                            output.DateKey = 20200525;
                            AssertMock(
                                props,
                                output,
                                $"{methodTest} QueueFacts {queueFacts.Key}");
                            AssertFacts(
                                props,
                                output,
                                $"{methodTest} QueueFacts {queueFacts.Key}");
                            // The queue expectation is stored only for the second call, since the
                            // first call had no queue facts.
                            mCallBible.Facts.Add("QueueFacts2", output);
                            props.Clear();
                            props = null;
                        }
                    }
                }
            }


            // For this call only device 2001 is expected to have facts; with the count at 1 and
            // the key 2001, device 2002 from the first call must be absent.
            allDevicesFacts = stats.DeviceFacts;
            Assert.AreEqual(allDevicesFacts.Count,
                            1,
                            "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2001"), $"AllDevicesFacts.ContainsKey(2001)");
            Assert.AreEqual(allDevicesFacts["2001"].Values.Count,
                            1,
                            "AllDevicesFacts[2001].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> devicesFacts in allDevicesFacts)
            {
                if (devicesFacts.Key == "2001")
                {
                    DeviceFacts device2001 = devicesFacts.Value.Values.ElementAt(0);
                    props = device2001.ToDictionary();
                    
                    Assert.IsTrue(props.Count == 67, $"[{methodTest}] Device Fact property count has changed [{props.Count}]");
                    Assert.IsTrue(device2001.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(device2001.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    // Unlike 2002 in the first call, 2001's QueueInteractionKey is expected
                    // non-empty, since this call reached 2001 through queue 3001.
                    Assert.IsTrue(device2001.QueueInteractionKey != Guid.Empty, $"dFact.QueueInteractionKey != Guid.Empty");

                    output = new ExpandoObject();
                    output.DeviceInteractionKey = device2001.DeviceInteractionKey;
                    output.InteractionKey = device2001.InteractionKey;
                    output.QueueInteractionKey = device2001.QueueInteractionKey;
                    // OtherPartyDN is the external caller's number here, whereas device 2002 in
                    // the first call expected extension 2001.
                    output.OtherPartyDN = "5555550100";
                    output.GlobalCallID = "070CB4C0A7C9006815C5";
                    output.NodeID = "2"; //default
                    output.DeviceID = "2001";
                    // ACD ringing of 7 and duration of 121 follow the offered, answered and
                    // completed times (151655, 151702, 151903). The work timer fields expect one
                    // period lasting 1.
                    output.ACDRingingTime = 7;
                    output.ACDCount = 1;
                    output.ACDDuration = 121;
                    output.WorkTimerCount = 1;
                    output.WorkTimerDuration = 1;
                    // This expectation lists CompleteTimeStamp but no HangupTimeStamp, unlike
                    // device 2002's expectations in the first call.
                    output.CompleteTimeStamp = "20200525 151903";
                    output.TimeKey = 151655;
                    output.DateKey = 20200525;
                    AssertMock(
                        props,
                        output,
                        $"{methodTest} DeviceFacts Leg 1 for {devicesFacts.Key}");
                    AssertFacts(
                        props,
                        output,
                        $"{methodTest} DeviceFacts  Leg 1 for {devicesFacts.Key}");
                    props.Clear();
                    props = null;
                }
            }
            // As in the first call, the merged list must hold just this call's device, found by
            // DeviceID before the loop inspects it.
            mergedDevicesFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedDevicesFacts.Count, 1,
                            "MergedDevicesFacts.Count");
            Assert.IsNotNull(
                mergedDevicesFacts.Find(item => item.DeviceID == "2001"));
            foreach (DeviceFacts mergedDeviceFact in mergedDevicesFacts)
            {
                if (mergedDeviceFact.DeviceID == "2001")
                {
                    props = mergedDeviceFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, $"[{methodTest}] Device Fact property count has changed [{props.Count}]");
                    Assert.IsTrue(mergedDeviceFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    // The merged fact must keep the same non-empty queue link as the per-leg fact
                    // for 2001.
                    Assert.IsTrue(mergedDeviceFact.QueueInteractionKey != Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");

                    output = new ExpandoObject();
                    output.DeviceInteractionKey = mergedDeviceFact.DeviceInteractionKey;
                    output.InteractionKey = mergedDeviceFact.InteractionKey;
                    output.QueueInteractionKey = mergedDeviceFact.QueueInteractionKey;
                    // The merged expectation repeats the per-leg values for 2001 except
                    // OtherPartyDN and GlobalCallID, mirroring how the first call's merged check
                    // was built.
                    output.NodeID = "2";
                    output.DeviceID = "2001";
                    output.ACDRingingTime = 7;
                    output.ACDCount = 1;
                    output.ACDDuration = 121;
                    output.WorkTimerCount = 1;
                    output.WorkTimerDuration = 1;
                    output.CompleteTimeStamp = "20200525 151903";
                    output.TimeKey = 151655;
                    output.DateKey = 20200525;
                    AssertMock(
                        props,
                        output,
                        $"{methodTest} MergedDeviceFacts {mergedDeviceFact.DeviceID}");
                    AssertFacts(
                        props,
                        output,
                        $"{methodTest} MergedDeviceFacts {mergedDeviceFact.DeviceID}");
                    // DeviceFacts2 completes the second call's set of stored expectations,
                    // alongside InteractionFacts2, CustomerFacts2 and QueueFacts2.
                    mCallBible.Facts.Add("DeviceFacts2", output);
                    props.Clear();
                    props = null;
                }
            }
        }
    }
}
