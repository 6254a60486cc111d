/*
 * Builds call statistics for a direct-call scenario and checks them against hand-written
 * expectations. The test adds one agent and one queue, loads the device manager, then asks
 * GetStats for the scenario named after the test method. It checks interaction, customer, queue,
 * per-device and merged-device facts. Each group goes through the same steps: convert the actual
 * fact to a dictionary, assert its property count, fill an ExpandoObject with the expected values,
 * and compare the two with AssertMock and AssertFacts. Expected interaction, customer, queue and
 * merged-device facts are also stored in mCallBible.Facts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {

        #region TFS515776 Negative time to answer on direct call

        [Test]
        public void TFS515776_NegativeTimeToAnswer()
        {
            // Agent 408880 is the device whose facts are checked below; the "2" passed here is the
            // same string later expected as the device NodeID.
            yf.AddAgent(Global.YoursiteDS, 408880, true, true, "2");
            // Queue 461119 is placed on media server "1", and "1" is the NodeID expected on the
            // queue fact.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "461119");

            ((DeviceMgr)statsMgr).Load();

            // The method name is passed to GetStats and used in every assertion label, so renaming
            // the test changes the scenario key that GetStats receives.
            string testname = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(testname, null);
            Assert.IsNotNull(stats);


            // Prefix for every failure message, so a failing assertion names the scenario and the
            // fact group.
            string header = $"CallScenarioCrediting.{testname}";

            {
                dynamic fact = new ExpandoObject();
                var dicFact = stats.InteractionFacts.ToDictionary(true);
                // The count check catches properties added to or removed from the interaction fact
                // type; the six expected values below cover exactly six entries.
                Assert.IsTrue(dicFact.Count == 6, $"[{header}] Interaction Fact property count has changed [{dicFact.Count}]");
                // InteractionID is copied from the actual fact rather than fixed, so the
                // comparison cannot fail on it.
                fact.InteractionID = stats.InteractionFacts.InteractionID;
                // Start 154411 to end 154527 spans 76 seconds of call time.
                fact.StartTime = "20210301 154411";
                fact.EndTime = "20210301 154527";
                fact.DNIS = "461119";
                fact.ANI = "5555550100";
                fact.CallerID = "Private Name";
                AssertMock(dicFact, fact, $"{header} InteractionFact");
                AssertFacts(this, dicFact, fact, $"{header} InteractionFact");
                mCallBible.Facts.Add("InteractionFacts", fact);
            }
            {
                CustomerFacts cFact = stats.CustomerFacts;
                var dicFact = cFact.ToDictionary();
                // Interaction keys are generated at run time, so the test only requires them to be
                // non-empty and then copies them into the expected object.
                Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dicFact.Count == 13, $"[{header}] CustomerFact Fact property count has changed [{dicFact.Count}]");
                dynamic fact = new ExpandoObject();
                fact.InteractionKey = cFact.InteractionKey;
                fact.OtherPartyDN = "408880";
                fact.GlobalCallID = "8F896607EB5602637A5D";
                fact.CallerNumber = "5555550100";
                fact.OfferedTimeStamp = "20210301 154411";
                // Answered at 154423 minus offered at 154411 gives 12 seconds, the TimeToAnswer
                // expected on the queue fact; a negative value there would fail the comparison.
                fact.AnsweredTimeStamp = "20210301 154423";
                fact.CompletedTimeStamp = "20210301 154527";
                fact.HangUpTimeStamp = "20210301 154527";
                fact.DateKey = "20210301";
                fact.TimeKey = "154411";
                AssertMock(dicFact, fact, $"{header} CustomerFact");
                AssertFacts(this, dicFact, fact, $"{header} CustomerFact");
                mCallBible.Facts.Add("CustomerFacts", fact);
            }
            // The outer key is the queue ID and the inner dictionary holds that queue's facts;
            // exactly one queue with one fact is required.
            Dictionary<string, Dictionary<string, QueueFacts>> allQueuesDicQueueFacts = stats.QueueFacts;
            Assert.AreEqual(1, allQueuesDicQueueFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(allQueuesDicQueueFacts.ContainsKey("461119"), "AllQueueFacts.ContainsKey(461119)");
            Assert.AreEqual(1, allQueuesDicQueueFacts["461119"].Values.Count, "AllQueueFacts[461119].Values.Count");
            // Numbers the keys stored in mCallBible, giving QueueFacts1 for the first queue fact.
            int tFactKey = 1;
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> lvl1 in allQueuesDicQueueFacts)
            {
                if (lvl1.Key == "461119")
                {
                    // ElementAt(0) depends on the single-value count asserted just above.
                    QueueFacts queueFact = lvl1.Value.Values.ElementAt(0);
                    {
                        var dicFact = queueFact.ToDictionary();
                        Assert.IsTrue(dicFact.Count == 36, $"{header} QueueFacts Property Count has changed [{dicFact.Count}]");
                        Assert.IsTrue(queueFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(queueFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        dynamic fact = new ExpandoObject();
                        fact.QueueInteractionKey = queueFact.QueueInteractionKey;
                        fact.InteractionKey = queueFact.InteractionKey;
                        fact.NodeID = "1";
                        fact.QueueID = "461119";
                        // 154423 minus 154411 gives 12 seconds between the offer to the queue and
                        // the answer.
                        fact.TimeToAnswer = "12";
                        fact.AnswerCount = "1";
                        // RequeueCount is expected to be 1 even though only one agent group
                        // appears.
                        fact.RequeueCount = "1";
                        fact.AnsweringAgentGroup = "463119";
                        fact.AgentGroup1 = "463119";
                        fact.OfferedToAgentGroup1TimeStamp = "20210301 154411";
                        fact.DateKey = "20210301";
                        fact.TimeKey = "154411";
                        AssertMock(dicFact, fact, $"{header} QueueFact Leg 1 {lvl1.Key}");
                        AssertFacts(this, dicFact, fact, $"{header} QueueFact Leg 1 {lvl1.Key}");
                        mCallBible.Facts.Add($"QueueFacts{tFactKey++}", fact);
                    }
                }
            }
            // Per-device facts are only compared here and are not added to mCallBible; the merged
            // copies below are the ones recorded.
            Dictionary<string, Dictionary<string, DeviceFacts>> allDeviceFacts = stats.DeviceFacts;

            // The outer key is the device ID; exactly one device with one fact is required.
            Assert.AreEqual(allDeviceFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("408880"), "AllDevicesFacts.ContainsKey(408880)");
            Assert.AreEqual(allDeviceFacts["408880"].Values.Count, 1, "AllDevicesFacts[408880].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> lvl1 in allDeviceFacts)
            {
                if (lvl1.Key == "408880")
                {
                    DeviceFacts deviceFact = lvl1.Value.Values.ElementAt(0);
                    {
                        var dicFact = deviceFact.ToDictionary();
                        Assert.IsTrue(dicFact.Count == 67, $"[{header}] Device Fact property count has changed [{dicFact.Count}]");
                        Assert.IsTrue(deviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                        dynamic fact = new ExpandoObject();
                        fact.DeviceInteractionKey = deviceFact.DeviceInteractionKey;
                        fact.InteractionKey = deviceFact.InteractionKey;
                        fact.QueueInteractionKey = deviceFact.QueueInteractionKey;
                        // On the device fact, OtherPartyDN is the caller's number, whereas on the
                        // customer fact it is the agent device.
                        fact.OtherPartyDN = "5555550100";
                        fact.GlobalCallID = "8F896607EB5602637A5D";
                        fact.NodeID = "2";
                        fact.DeviceID = "408880";
                        // Ringing from the device TimeKey 154412 to the answer at 154423 gives 11
                        // seconds.
                        fact.ACDRingingTime = "11";
                        fact.ACDCount = "1";
                        // Answered at 154423 to completed at 154527 gives 64 seconds of talk time.
                        fact.ACDDuration = "64";
                        fact.WorkTimerCount = "1";
                        fact.WorkTimerDuration = "89";
                        fact.CompleteTimeStamp = "20210301 154527";
                        fact.DateKey = "20210301";
                        // The device leg starts at 154412, one second after the queue offer at
                        // 154411.
                        fact.TimeKey = "154412";
                        AssertMock(dicFact, fact, $"{header} DeviceFact Legs 1 {deviceFact.DeviceID}");
                        AssertFacts(this, dicFact, fact, $"{header} DeviceFact Legs 1 {deviceFact.DeviceID}");
                    }
                }
            }
            // Merged device facts come as a list rather than a keyed dictionary, so lookup uses
            // Find on DeviceID.
            List<DeviceFacts> mergedDevices = stats.MergedDeviceFacts;
            Assert.AreEqual(mergedDevices.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevices.Find(item => item.DeviceID == "408880"));
            // Gives keys such as DeviceFacts1 for the recorded merged facts.
            int tMergedKey = 1;
            foreach (DeviceFacts deviceFact in mergedDevices)
            {
                if (deviceFact.DeviceID == "408880")
                {
                    {
                        var dicFact = deviceFact.ToDictionary();
                        Assert.IsTrue(dicFact.Count == 67, $"[{header}] Device Fact property count has changed [{dicFact.Count}]");
                        Assert.IsTrue(deviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(deviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                        dynamic fact = new ExpandoObject();
                        fact.DeviceInteractionKey = deviceFact.DeviceInteractionKey;
                        fact.InteractionKey = deviceFact.InteractionKey;
                        fact.QueueInteractionKey = deviceFact.QueueInteractionKey;
                        // The merged expectation omits OtherPartyDN and GlobalCallID, which the
                        // per-device expectation sets, so those two fields are compared against
                        // different expected values.
                        fact.NodeID = "2";
                        fact.DeviceID = "408880";
                        fact.ACDRingingTime = "11";
                        fact.ACDCount = "1";
                        fact.ACDDuration = "64";
                        fact.WorkTimerCount = "1";
                        fact.WorkTimerDuration = "89";
                        fact.CompleteTimeStamp = "20210301 154527";
                        fact.DateKey = "20210301";
                        fact.TimeKey = "154412";
                        AssertMock(dicFact, fact, $"{header} Merged DeviceFact");
                        AssertFacts(this, dicFact, fact, $"{header} Merged DeviceFact");
                        // The stored expectation uses the merged fact's generated keys, copied
                        // above from the actual object.
                        mCallBible.Facts.Add($"DeviceFacts{tMergedKey++}", fact);
                    }
                }
            }


        }

        #endregion //TFS515776 Negative time to answer on direct call

    }
}
