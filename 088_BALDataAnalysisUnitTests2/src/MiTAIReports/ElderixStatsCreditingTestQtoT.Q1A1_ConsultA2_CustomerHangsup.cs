/*
 * Replays a recorded call scenario and checks the statistics it credits. In that scenario a call
 * to queue 3301 is answered at device 2303 and then transferred out to device 2301. The test
 * registers two agents and two queues, loads the stats manager, and fetches the call's statistics
 * by passing the test method's own name to GetStats. For each fact table it turns the actual fact
 * into a dictionary, checks the property count, and builds an ExpandoObject of expected values.
 * AssertMock and AssertFacts then compare the two. The interaction, customer, queue and merged
 * device expectations are also stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System.Dynamic;
using MiTAIFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Each test in this fixture replays one recorded call scenario and checks every statistics
    /// table the call credits. It relies on the setup in ElderixStatsCreditingParent.
    /// </summary>
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {

        [Test]
        public void Q1A1_ConsultA2_CustomerHangsup()
        {
            //Adding a queue to the already configured data sets
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2301, true, true, "2");
            // Device 2303 is the one whose first leg carries the ACD values further down, and 2301
            // is the TransferOutToDevice of its second leg. Both are registered with the same
            // arguments apart from the number.
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2303, true, true, "2");
            // Queue 3301 is also the DNIS expected on the interaction and the only key expected in
            // QueueFacts. Queue 3302 is added here, but no fact for it is expected.
            yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "P302", "3302");
            // Load comes after the four additions above. The name passed to GetStats comes from
            // reflection, so renaming the test method changes the argument GetStats receives.
            statsMgr.Load();
            string currentTest = System.Reflection.MethodInfo.GetCurrentMethod().Name;
            MiTAIFacts.MitaiCallStats stats = GetStats(currentTest);

            Assert.IsNotNull(stats);
            // Prefix put on every assertion message, so a failure names both the test and the
            // table being checked.
            string m = String.Format("CallScenarioCrediting.{0}", currentTest);
            dynamic iFactMock = new System.Dynamic.ExpandoObject();
            var iFact = stats.InteractionFacts;
            var d = iFact.ToDictionary();
            // The exact property count acts as a guard. If a property is added to or removed from
            // the interaction fact, this test fails until the expected mock below is reviewed.
            Assert.IsTrue(d.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", m, d.Count));
            iFactMock = new System.Dynamic.ExpandoObject();
            // Generated keys are copied from the actual fact, so the comparison only proves they
            // exist and does not pin their values.
            iFactMock.InteractionID = iFact.InteractionID;
            iFactMock.ANI = "5555550100";
            iFactMock.DNIS = "3301";
            iFactMock.StartTime = "20200504 180922";
            // The end time, 181048, is the same value expected later as CompleteTimeStamp on every
            // device leg.
            iFactMock.EndTime = "20200504 181048";
            iFactMock.CallerID = "J.Sample";
            AssertMock(d, iFactMock, string.Format("{0} InteractionFacts", m));
            AssertFacts(d, iFactMock, string.Format("{0} InteractionFacts", m));
            mCallBible.Facts.Add("InteractionFacts", iFactMock);



            iFact = null;
            d.Clear(); d = null;

            var cFact = stats.CustomerFacts;
            d = cFact.ToDictionary();
            // The key is checked against Guid.Empty on its own, because copying it into the mock
            // on the next lines makes the mock comparison pass for any value.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(d.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", m, d.Count));
            // A fresh ExpandoObject is created for each table instead of reusing the previous one.
            // The object already stored in mCallBible.Facts is therefore not changed by the
            // assignments that follow.
            iFactMock = new System.Dynamic.ExpandoObject();
            iFactMock.InteractionKey = cFact.InteractionKey;
            iFactMock.CallerNumber = "5555550100";
            iFactMock.IsInternal = false;
            iFactMock.OtherPartyDN = "2303";
            iFactMock.GlobalCallID = "E65DAB6BB9020063F5CE";
            iFactMock.HoldCount = 1;
            // One hold of 14 seconds; the same count and duration are expected as
            // ACDHoldCount/ACDHoldDuration and CustomerHoldCount/CustomerHoldDuration on device
            // 2303.
            iFactMock.HoldDuration = 14;
            iFactMock.OfferedTimeStamp = "20200504 180922";
            // Answered 9 seconds after the offer (180931 − 180922 = 9), which is the TimeToAnswer
            // expected on the queue fact.
            iFactMock.AnsweredTimeStamp = "20200504 180931";
            // Completed at 181040, 69 seconds after the answer at 180931, which matches the
            // ACDDuration expected on device 2303.
            iFactMock.CompletedTimeStamp = "20200504 181040";
            iFactMock.HangUpTimeStamp = "20200504 181040";
            // DateKey and TimeKey are the date part and the time part of OfferedTimeStamp written
            // as integers.
            iFactMock.DateKey = 20200504;
            iFactMock.TimeKey = 180922;
            AssertMock(d, iFactMock, string.Format("{0} CustomerFacts", m));
            AssertFacts(d, iFactMock, string.Format("{0} CustomerFacts", m));
            mCallBible.Facts.Add("CustomerFacts", iFactMock);
            cFact = null;
            d.Clear(); d = null;

            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = stats.QueueFacts;

            // Only one queue key is expected even though two queues were configured, so the call
            // is credited to 3301 alone.
            Assert.AreEqual(allQueueFacts.Count, 1, "allQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3303)");
            foreach (var qif in allQueueFacts)
            {
                if (qif.Key == "3301")
                {
                    // The inner dictionary holds one QueueFacts per interaction under the queue.
                    // Each entry found is checked against the same expected values.
                    foreach (var interaction in qif.Value)
                    {
                        QueueFacts qFact = interaction.Value;
                        d = qFact.ToDictionary();
                        if (qif.Key == "3301")
                        {
                            Assert.IsTrue(d.Count == 36, String.Format("{0} QueueFacts Property Count has changed [{1}]", m, d.Count));
                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                            iFactMock = new System.Dynamic.ExpandoObject();
                            iFactMock.QueueInteractionKey = qFact.QueueInteractionKey;
                            iFactMock.InteractionKey = qFact.InteractionKey;
                            // GlobalCallID is copied from the actual value here, whereas the
                            // customer fact above pins it to a fixed string.
                            iFactMock.GlobalCallID = qFact.GlobalCallID;
                            iFactMock.NodeID = "1";
                            iFactMock.QueueID = "3301";
                            iFactMock.AnswerCount = 1;
                            // TimeToAnswer is 9, matching the offer-to-answer gap traced on the
                            // customer fact.
                            iFactMock.TimeToAnswer = 9;
                            iFactMock.DateKey = 20200504;
                            iFactMock.TimeKey = 180922;
                            iFactMock.AnsweringAgentGroup = "3";
                            iFactMock.AgentGroup1 = "3";
                            // Offered to agent group 3 one second after the call arrived. The gap
                            // from here to the answer at 180931 is 8 seconds, which is the
                            // ACDRingingTime expected on device 2303.
                            iFactMock.OfferedToAgentGroup1TimeStamp = "20200504 180923";
                            AssertMock(d, iFactMock, string.Format("{0} QueueFacts {1}", m, qif.Key));
                            AssertFacts(d, iFactMock, string.Format("{0} QueueFacts {1}", m, qif.Key));
                            mCallBible.Facts.Add("QueueFacts", iFactMock);
                            d.Clear(); d = null;
                        }
                    }
                }
            }

            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = stats.DeviceFacts;
            // Two devices are expected: 2303 with two legs and 2301 with one.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            Assert.AreEqual(allDevicesFacts["2303"].Values.Count, 2, "AllDevicesFacts[2303].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");

            foreach (var dfif in allDevicesFacts)
            {
                if (dfif.Key == "2303")
                {
                    // Legs are picked by position in the inner dictionary's Values, so "Leg 0" and
                    // "Leg 1" follow that dictionary's enumeration order.
                    DeviceFacts dFact = (allDevicesFacts["2303"].Values.ElementAt(0));
                    d = dFact.ToDictionary();
                    Assert.IsTrue(d.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", m, d.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg of 2303 is expected to carry a queue key, linking it to the
                    // queue interaction above.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey=!= Guid.Empty");

                    iFactMock = new System.Dynamic.ExpandoObject();
                    iFactMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    iFactMock.InteractionKey = dFact.InteractionKey;
                    iFactMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    iFactMock.OtherPartyDN = dFact.OtherPartyDN;
                    iFactMock.GlobalCallID = dFact.GlobalCallID;
                    iFactMock.NodeID = "2";
                    iFactMock.DeviceID = "2303";
                    iFactMock.DateKey = 20200504;
                    iFactMock.ACDRingingTime = 8;
                    // The ACD values for the answered leg: one answer lasting 69 seconds,
                    // including the single 14-second hold.
                    iFactMock.ACDCount = 1; iFactMock.ACDDuration = 69; iFactMock.ACDHoldCount = 1; iFactMock.ACDHoldDuration = 14;
                    iFactMock.CustomerHoldCount = 1; iFactMock.CustomerHoldDuration = 14;
                    iFactMock.WorkTimerCount = 1; iFactMock.WorkTimerDuration = 30;
                    // TimeKey 180923 is the time part of OfferedToAgentGroup1TimeStamp rather than
                    // of the call's offer time.
                    iFactMock.TimeKey = 180923; iFactMock.CompleteTimeStamp = "20200504 181048";
                    AssertMock(d, iFactMock, string.Format("{0} DeviceFacts {1} Leg {2}", m, dfif.Key, 0));
                    AssertFacts(d, iFactMock, string.Format("{0} DeviceFacts {1} Leg {2}", m, dfif.Key, 0));

                    d.Clear(); d = null;

                    dFact = (allDevicesFacts["2303"].Values.ElementAt(1));
                    d = dFact.ToDictionary();
                    Assert.IsTrue(d.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", m, d.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The second leg of 2303 is expected to have no queue key, unlike the first.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    iFactMock = new System.Dynamic.ExpandoObject();
                    iFactMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    iFactMock.InteractionKey = dFact.InteractionKey;
                    iFactMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    iFactMock.OtherPartyDN = dFact.OtherPartyDN;
                    iFactMock.GlobalCallID = dFact.GlobalCallID;
                    iFactMock.NodeID = "2";
                    iFactMock.DeviceID = "2303";
                    iFactMock.DateKey = 20200504;
                    iFactMock.TransferOutCount = 1;
                    // The transfer leg starts at 181026 (its TimeKey), and dialling takes 4
                    // seconds, ending at 181030.
                    iFactMock.TransferOutDialTime = 4;
                    // A 10-second consult from 181030 ends at 181040, the CompletedTimeStamp and
                    // HangUpTimeStamp expected on the customer fact.
                    iFactMock.TransferOutConsultDuration = 10;
                    iFactMock.TransferOutToDevice = 2301;
                    iFactMock.TimeKey = 181026;
                    iFactMock.CompleteTimeStamp = "20200504 181048";
                    AssertMock(d, iFactMock, string.Format("{0} DeviceFacts {1} Leg {2}", m, dfif.Key, 1));
                    AssertFacts(d, iFactMock, string.Format("{0} DeviceFacts {1} Leg {2}", m, dfif.Key, 1));

                    d.Clear(); d = null;
                }

                if (dfif.Key == "2301")
                {
                    // Device 2301 has a single leg, which also has an empty queue key.
                    DeviceFacts dFact = (allDevicesFacts["2301"].Values.ElementAt(0));
                    d = dFact.ToDictionary();
                    Assert.IsTrue(d.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", m, d.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    iFactMock = new System.Dynamic.ExpandoObject();
                    iFactMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    iFactMock.InteractionKey = dFact.InteractionKey;
                    iFactMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    iFactMock.OtherPartyDN = dFact.OtherPartyDN;
                    iFactMock.GlobalCallID = dFact.GlobalCallID;
                    iFactMock.NodeID = "2";
                    iFactMock.DeviceID = "2301";
                    iFactMock.DateKey = 20200504;
                    iFactMock.NonACDCount = 1;
                    // The 4-second ring matches TransferOutDialTime on 2303's second leg, and both
                    // legs share TimeKey 181026.
                    iFactMock.NonACDRingingTime = 4;
                    // The non-ACD leg runs 18 seconds, from 181030 (181026 + 4) to the
                    // HangupTimeStamp of 181048.
                    iFactMock.NonACDDuration = 18;
                    iFactMock.TransferInFromDevice = 2303;
                    iFactMock.TransferInCount = 1;
                    iFactMock.TransferInConsultDuration = 10;
                    iFactMock.CompleteTimeStamp = "20200504 181048";
                    iFactMock.HangupTimeStamp = "20200504 181048";
                    iFactMock.TimeKey = 181026;
                    AssertMock(d, iFactMock, string.Format("{0} DeviceFacts {1} Leg {2}", m, dfif.Key, 0));
                    AssertFacts(d, iFactMock, string.Format("{0} DeviceFacts {1} Leg {2}", m, dfif.Key, 0));
                    d.Clear(); d = null;
                }
            }

            // The merged list is expected to hold one entry per device: two in all, one for each
            // device.
            List<DeviceFacts> allDFact = stats.MergedDeviceFacts;
            Assert.AreEqual(allDFact.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(allDFact.Find(item => item.DeviceID == "2303"));
            Assert.IsNotNull(allDFact.Find(item => item.DeviceID == "2301"));
            foreach (var dFact in allDFact)
            {
                if (dFact.DeviceID == "2303")
                {
                    d = dFact.ToDictionary();
                    Assert.IsTrue(d.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", m, d.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 2303 entry keeps the non-empty queue key that only its first leg
                    // had.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    iFactMock = new System.Dynamic.ExpandoObject();
                    iFactMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    iFactMock.InteractionKey = dFact.InteractionKey;
                    // The expected merged 2303 values combine leg 0's ACD, hold and work-timer
                    // values with leg 1's transfer-out values. TimeKey 180923 is taken from leg 0.
                    // OtherPartyDN and GlobalCallID are not set on this mock.
                    iFactMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    iFactMock.NodeID = "2";
                    iFactMock.DeviceID = "2303";
                    iFactMock.DateKey = 20200504;
                    iFactMock.ACDRingingTime = 8;
                    iFactMock.ACDCount = 1; iFactMock.ACDDuration = 69;
                    iFactMock.WorkTimerCount = 1; iFactMock.WorkTimerDuration = 30;
                    iFactMock.TimeKey = 180923; iFactMock.CompleteTimeStamp = "20200504 181048";
                    iFactMock.TransferOutCount = 1;
                    iFactMock.TransferOutDialTime = 4;
                    iFactMock.TransferOutConsultDuration = 10;
                    iFactMock.TransferOutToDevice = 2301;
                    iFactMock.ACDHoldCount = 1; iFactMock.ACDHoldDuration = 14;
                    iFactMock.CustomerHoldCount = 1; iFactMock.CustomerHoldDuration = 14;
                    AssertMock(d, iFactMock, string.Format("{0} MergedDeviceFacts {1}", m, dFact.DeviceID));
                    AssertFacts(d, iFactMock, string.Format("{0} MergedDeviceFacts {1}", m, dFact.DeviceID));
                    // The expectation is stored under a key chosen by device ID, so the position
                    // of 2303 in the merged list does not change which key it gets.
                    mCallBible.Facts.Add("DeviceFacts1", iFactMock);
                    d.Clear(); d = null;
                }
                // The merged 2301 entry is expected to match its single per-leg fact value for
                // value.
                if (dFact.DeviceID == "2301")
                {
                    d = dFact.ToDictionary();
                    Assert.IsTrue(d.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", m, d.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");
                    iFactMock = new System.Dynamic.ExpandoObject();
                    iFactMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    iFactMock.InteractionKey = dFact.InteractionKey;
                    iFactMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    iFactMock.NodeID = "2";
                    iFactMock.DeviceID = "2301";
                    iFactMock.DateKey = 20200504;
                    iFactMock.NonACDCount = 1;
                    iFactMock.NonACDRingingTime = 4;
                    iFactMock.NonACDDuration = 18;
                    iFactMock.TransferInFromDevice = 2303;
                    iFactMock.TransferInCount = 1;
                    iFactMock.TransferInConsultDuration = 10;
                    iFactMock.CompleteTimeStamp = "20200504 181048";
                    iFactMock.HangupTimeStamp = "20200504 181048";
                    iFactMock.TimeKey = 181026;
                    AssertMock(d, iFactMock, string.Format("{0} MergedDeviceFacts {1}", m, dFact.DeviceID));
                    AssertFacts(d, iFactMock, string.Format("{0} MergedDeviceFacts {1}", m, dFact.DeviceID));
                    // Stored under DeviceFacts2, alongside DeviceFacts1 for 2303 and the
                    // interaction, customer and queue expectations added earlier.
                    mCallBible.Facts.Add("DeviceFacts2", iFactMock);
                    d.Clear(); d = null;
                }
            }
        }
    }
}
