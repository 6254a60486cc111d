/*
 * Checks how one recorded call is credited, using two agents (1001, 1002), queue 1700 on media
 * server "2" and a messaging port on server "1". Statistics are loaded after the devices are
 * added, then fetched under this test's method name. The resulting interaction, customer, queue,
 * per-leg device and merged device facts are compared with hand-built ExpandoObject expectations
 * through AssertMock and AssertFacts. Expectations that pass are stored in mCallBible.Facts under
 * fixed keys. Key GUIDs are copied from the results, so only the literal fields and the
 * empty/non-empty GUID checks test the linking.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
#endregion

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        /// <summary>
        /// One queued call reaches 1001. 1001 then opens a second leg to 1002, which ends without
        /// an answer on 1002, and 1001 completes the first leg. Every expected number below is
        /// taken from the timestamps of those legs.
        /// </summary>
        [Test]
        public void ACDQueue1Agent1RecallsSupervisedTransferNoAnswer()
        {
            // dFact1A and dFact2 are created up front and filled in the device loop. dFact2 is
            // later replaced with a fresh object for the merged checks.
            dynamic dFact1A = new ExpandoObject();
            dynamic dFact2 = new ExpandoObject();
            dynamic intFact = null;
            dynamic custFact = null;
            dynamic qFact = null;

            // Reassigned to a new ExpandoObject before each use, so members never carry over
            // between checks.
            dynamic assertExpandoObject;

            // -- Setup device manager --
            yf.AddAgent(Global.YoursiteDS, 1001, true, true, "3");
            // Both agents get the same trailing "3". That is also the NodeID every device
            // expectation uses.
            yf.AddAgent(Global.YoursiteDS, 1002, true, true, "3");
            // Queue 1700 sits on media server "2". The queue expectation uses NodeID 2 and QueueID
            // 1700, and the interaction DNIS is "1700".
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P170", "1700");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1501");
            // Called only after all four additions and before GetStats.
            statsMgr.Load();

            // The method name is passed to GetStats and also used in testID, so renaming this
            // method changes which stats are fetched.
            string methodName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(methodName, null);

            // -- Assert Stats Stitched Correctly --
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            // Prefixes every assertion message, so a failure names the scenario and the fact being
            // checked.
            string testID = string.Format("CallScenarioCrediting.{0}", methodName);

            // Final - Interaction
            InteractionFacts iFact =  stats.InteractionFacts;
            Dictionary<string,string> dResults = iFact.ToDictionary(true);
            // The property count is checked before the values, so adding or removing a property
            // fails here first. That points at the expectations that need review.
            Assert.IsTrue(dResults.Count == 6, $"[{testID}] Interaction Fact property count has changed [{dResults.Count}]");
            intFact = new ExpandoObject();
            // Copied from the result itself, so this field cannot cause a mismatch.
            intFact.InteractionID = iFact.InteractionID;
            intFact.ANI = "2345678";
            intFact.DNIS = "1700";
            // StartTime and EndTime equal the customer's offered (095706) and completed (095733)
            // timestamps.
            intFact.StartTime = "20200423 095706";
            intFact.EndTime = "20200423 095733";
            intFact.CallerID = "C.External 2";
            // Both helpers receive the same dictionary, expectation and label.
            AssertMock(dResults, intFact, $"{testID} InteractionFact");
            AssertFacts(dResults, intFact, $"{testID} InteractionFact");

            // The expectation is kept only after both checks have passed.
            mCallBible.Facts.Add("InteractionFacts", intFact);
            iFact = null;
            dResults.Clear();
            dResults = null;

            // Final - Customer
            CustomerFacts cFact = stats.CustomerFacts;
            dResults = cFact.ToDictionary();

            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Only eleven of the thirteen properties are set below.
            Assert.IsTrue(dResults.Count == 13, $"[{testID}] CustomerFact Fact property count has changed [{dResults.Count}]");
            custFact = new ExpandoObject();
            custFact.InteractionKey = cFact.InteractionKey;
            custFact.CallerNumber = "2345678";
            custFact.OtherPartyDN = "1001";
            custFact.IsInternal = false;
            // One hold of 10 seconds, matching the ACD and customer hold figures on 1001's first
            // leg.
            custFact.HoldCount = 1;
            custFact.HoldDuration = 10;
            custFact.GlobalCallID = "B3B229693A7902CA1FC5";
            custFact.OfferedTimeStamp = "20200423 095706";
            // Answered minus offered is 095710 − 095706 = 4 seconds, the queue TimeToAnswer and
            // the ACDRingingTime. Completed minus answered is 095733 − 095710 = 23, the
            // ACDDuration.
            custFact.AnsweredTimeStamp = "20200423 095710";
            custFact.CompletedTimeStamp = "20200423 095733";
            // DateKey and TimeKey come from the offered timestamp "20200423 095706". As an
            // integer, 095706 loses its leading zero and becomes 95706.
            custFact.DateKey = 20200423;
            custFact.TimeKey = 95706;

            AssertMock(dResults, custFact, $"{testID} CustomerFact");
            AssertFacts(dResults, custFact, $"{testID} CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", custFact);
            cFact = null;
            dResults.Clear();
            dResults = null;

            // -- Final - Media/Queue --
            Dictionary<string, Dictionary<string,QueueFacts>> allQFacts = stats.QueueFacts;
            // Exactly one queue with one entry, so the nested loop body runs once and "QueueFacts"
            // is added to mCallBible.Facts once.
            Assert.AreEqual(1, allQFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(allQFacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(1, allQFacts["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> qf in allQFacts)
            {
                foreach (KeyValuePair<string, QueueFacts> mFact in qf.Value)
                {
                    QueueFacts qFacts = mFact.Value;
                    dResults = qFacts.ToDictionary();
                    Assert.IsTrue(dResults.Count == 36, $"{testID} QueueFacts field count has changed to [{dResults.Count}]");
                    // Both keys must be set on the queue fact. The device leg that went through
                    // the queue must carry the same kind of key.
                    Assert.IsTrue(qFacts.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFacts.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    //expected
                    qFact = new ExpandoObject();
                    qFact.QueueInteractionKey = qFacts.QueueInteractionKey;
                    qFact.InteractionKey = qFacts.InteractionKey;
                    qFact.NodeID = 2;
                    qFact.QueueID = 1700;
                    // 4 seconds from offer to answer, as derived from the customer timestamps.
                    qFact.TimeToAnswer = 4;
                    qFact.AnswerCount = 1;
                    // The answering group and the first offered group are both 100.
                    qFact.AnsweringAgentGroup = 100;
                    qFact.AgentGroup1 = 100;
                    qFact.OfferedToAgentGroup1TimeStamp = "20200423 095706";
                    qFact.DateKey = 20200423;
                    qFact.TimeKey = 95706;
                    AssertMock(dResults,qFact,$"{testID} QueueFact");
                    AssertFacts(dResults, qFact, $"{testID} QueueFact");

                    mCallBible.Facts.Add("QueueFacts", qFact);
                    dResults.Clear();
                    dResults = null;
                }
            }

            // Final - Device
            Dictionary<string, Dictionary<string,DeviceFacts>> allDFacts = stats.DeviceFacts;
            Assert.AreEqual(2, allDFacts.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(allDFacts.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1001)");
            // 1001 has two legs and 1002 has one. Together that gives two device keys but three
            // device facts.
            Assert.AreEqual(2, allDFacts["1001"].Values.Count, "AllDevicesFacts[1001].Values.Count");
            Assert.IsTrue(allDFacts.ContainsKey("1002"), "AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(1, allDFacts["1002"].Values.Count, "AllDevicesFacts[1002].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> dFacts in allDFacts)
            {
                if (dFacts.Key == "1001")
                {
                    // Legs are picked by position. The expectations assume position 0 is the
                    // queued leg and position 1 is the leg toward 1002.
                    DeviceFacts dFact = dFacts.Value.ElementAt(0).Value;
                    dResults = dFact.ToDictionary();
                    Assert.IsTrue(dResults.Count == 67, $"[{testID}] Device Fact property count has changed [{dResults.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Only the queued leg may carry a QueueInteractionKey. The later legs assert
                    // it is empty.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dFact1A.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dFact1A.InteractionKey = dFact.InteractionKey;
                    dFact1A.QueueInteractionKey = dFact.QueueInteractionKey;
                    dFact1A.OtherPartyDN = "2345678";
                    // Same GlobalCallID as the customer fact, which ties this leg to the incoming
                    // call.
                    dFact1A.GlobalCallID = "B3B229693A7902CA1FC5";
                    dFact1A.NodeID = 3;
                    dFact1A.DeviceID = 1001;
                    dFact1A.ACDCount = 1;
                    dFact1A.ACDRingingTime = 4;
                    // 23 seconds from answer (095710) to completion (095733).
                    dFact1A.ACDDuration = 23;
                    dFact1A.ACDHoldCount = 1;
                    dFact1A.ACDHoldDuration = 10;
                    dFact1A.CustomerHoldCount = 1;
                    dFact1A.CustomerHoldDuration = 10;
                    dFact1A.WorkTimerCount = 1;
                    dFact1A.WorkTimerDuration = 5;
                    // Both stamps equal the interaction EndTime, 095733.
                    dFact1A.HangupTimeStamp = "20200423 095733";
                    dFact1A.CompleteTimeStamp = "20200423 095733";
                    dFact1A.DateKey = 20200423;
                    dFact1A.TimeKey = 95706;

                    AssertMock(dResults, dFact1A, $"{testID} DeviceFacts {dFacts.Key} Leg {0}");
                    AssertFacts(dResults, dFact1A, $"{testID} DeviceFacts {dFacts.Key} Leg {0}");
                    dResults.Clear();
                    dResults = null;

                    dFact = dFacts.Value.ElementAt(1).Value;
                    dResults = dFact.ToDictionary();
                    Assert.IsTrue(dResults.Count == 67, $"[{testID}] Device Fact property count has changed [{dResults.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // This leg did not come through the queue, so its queue key must be empty.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dFact2.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dFact2.InteractionKey = dFact.InteractionKey;
                    dFact2.QueueInteractionKey = dFact.QueueInteractionKey;
                    dFact2.OtherPartyDN = "1002";
                    // A different GlobalCallID from leg 0. The 1002 leg shares it, which links the
                    // two ends of the transfer.
                    dFact2.GlobalCallID = "E0FC68B5B0F902CA1CBE";
                    dFact2.NodeID = 3;
                    dFact2.DeviceID = 1001;
                    dFact2.TransferOutCount = 1;
                    dFact2.CompleteTimeStamp = "20200423 095727";
                    dFact2.DateKey = 20200423;
                    // The leg starts at 095717 and completes at 095727. That 10-second span equals
                    // the hold duration recorded on leg 0.
                    dFact2.TimeKey = 95717;
                    AssertMock(dResults, dFact2, $"{testID} DeviceFacts {dFacts.Key} Leg {1}");
                    AssertFacts(dResults, dFact2, $"{testID} DeviceFacts {dFacts.Key} Leg {1}");
                    dResults.Clear();
                    dResults = null;
                }
                if (dFacts.Key == "1002")
                {
                    DeviceFacts dFact = dFacts.Value.ElementAt(0).Value;
                    dResults = dFact.ToDictionary();
                    Assert.IsTrue(dResults.Count == 67, $"[{testID}] Device Fact property count has changed [{dResults.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    //expected
                    assertExpandoObject = new ExpandoObject();
                    assertExpandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    assertExpandoObject.InteractionKey = dFact.InteractionKey;
                    assertExpandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    // Mirrors leg 1 of 1001, whose OtherPartyDN is "1002".
                    assertExpandoObject.OtherPartyDN = "1001";
                    assertExpandoObject.GlobalCallID = "E0FC68B5B0F902CA1CBE";
                    assertExpandoObject.NodeID = 3;
                    assertExpandoObject.DeviceID = 1002;
                    assertExpandoObject.AbandonCount = 1;
                    // 1002's leg starts at 095719 and completes at 095727, which gives 8 seconds,
                    // the AbandonDuration. It began 2 seconds after 1001's second leg.
                    assertExpandoObject.AbandonDuration = 8;
                    assertExpandoObject.TransferInCount = 1;
                    // Must match 1001's TransferOutCount on its second leg, one transfer out and
                    // one transfer in.
                    assertExpandoObject.TransferInFromDevice = "1001";
                    assertExpandoObject.CompleteTimeStamp = "20200423 095727";
                    assertExpandoObject.DateKey = 20200423;
                    assertExpandoObject.TimeKey = 95719;

                    AssertMock(dResults, assertExpandoObject, $"{testID} DeviceFacts {dFacts.Key} Leg {0}");
                    AssertFacts(dResults, assertExpandoObject, $"{testID} DeviceFacts {dFacts.Key} Leg {0}");
                    dResults.Clear();
                    dResults = null;
                }
            }

            // -- Final - Merged Device --
            List<DeviceFacts> allMergedFacts = stats.MergedDeviceFacts;
            // One merged fact per device, so 1001's two legs collapse into one.
            Assert.AreEqual(2, allMergedFacts.Count, "MergedDevicesFacts.Count");
            // Merged facts are found by DeviceID compared as a string. The expectations set
            // DeviceID as a number.
            Assert.IsNotNull(allMergedFacts.Find(item => item.DeviceID == "1001"));
            Assert.IsNotNull(allMergedFacts.Find(item => item.DeviceID == "1002"));

            foreach (DeviceFacts dFact in allMergedFacts)
            {
                if (dFact.DeviceID == "1001")
                {
                    dResults = dFact.ToDictionary();
                    Assert.IsTrue(dResults.Count == 67, $"[{testID}] Device Fact property count has changed [{dResults.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 1001 fact keeps the non-empty queue key of its queued leg.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    assertExpandoObject = new ExpandoObject();
                    assertExpandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    assertExpandoObject.InteractionKey = dFact.InteractionKey;
                    assertExpandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    // Neither OtherPartyDN nor GlobalCallID is set here. The two legs of 1001
                    // disagree on both.
                    assertExpandoObject.NodeID = 3;
                    assertExpandoObject.DeviceID = 1001;
                    assertExpandoObject.ACDCount = 1;
                    assertExpandoObject.ACDRingingTime = 4;
                    // Counters, durations, timestamps and Date/TimeKey match leg 0 exactly.
                    assertExpandoObject.ACDDuration = 23;
                    assertExpandoObject.ACDHoldCount = 1;
                    assertExpandoObject.ACDHoldDuration = 10;
                    assertExpandoObject.CustomerHoldCount = 1;
                    assertExpandoObject.CustomerHoldDuration = 10;
                    assertExpandoObject.WorkTimerCount = 1;
                    assertExpandoObject.WorkTimerDuration = 5;
                    // TransferOutCount is the only value taken from leg 1.
                    assertExpandoObject.TransferOutCount = 1;
                    assertExpandoObject.HangupTimeStamp = "20200423 095733";
                    assertExpandoObject.CompleteTimeStamp = "20200423 095733";
                    assertExpandoObject.DateKey = 20200423;
                    assertExpandoObject.TimeKey = 95706;

                    AssertMock(dResults, assertExpandoObject, $"{testID} MergedDeviceFacts {dFact.DeviceID}");
                    AssertFacts(dResults, assertExpandoObject, $"{testID} MergedDeviceFacts {dFact.DeviceID}");

                    // Stored under "DeviceFacts1". The 1002 expectation goes under "DeviceFacts2".
                    mCallBible.Facts.Add("DeviceFacts1", assertExpandoObject);
                    dResults.Clear();
                    dResults = null;
                }
                if (dFact.DeviceID == "1002")
                {
                    dResults = dFact.ToDictionary();
                    Assert.IsTrue(dResults.Count == 67, $"[{testID}] Device Fact property count has changed [{dResults.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // A fresh object drops the OtherPartyDN and GlobalCallID that dFact2 got for
                    // 1001's leg 1. Otherwise those members would remain in this expectation.
                    dFact2 = new ExpandoObject();
                    dFact2.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dFact2.InteractionKey = dFact.InteractionKey;
                    dFact2.QueueInteractionKey = dFact.QueueInteractionKey;
                    dFact2.NodeID = 3;
                    dFact2.DeviceID = 1002;
                    dFact2.AbandonCount = 1;
                    dFact2.AbandonDuration = 8;
                    // Same values as 1002's single leg, without OtherPartyDN and GlobalCallID,
                    // since only one leg was merged.
                    dFact2.TransferInCount = 1;
                    dFact2.TransferInFromDevice = "1001";
                    dFact2.CompleteTimeStamp = "20200423 095727";
                    dFact2.DateKey = 20200423;
                    dFact2.TimeKey = 95719;

                    AssertMock(dResults, dFact2, $"{testID} MergedDeviceFacts {dFact.DeviceID}");
                    AssertFacts(dResults, dFact2, $"{testID} MergedDeviceFacts {dFact.DeviceID}");

                    mCallBible.Facts.Add("DeviceFacts2", dFact2);
                    dResults.Clear();
                    dResults = null;
                }
            }
        }
    }
}
