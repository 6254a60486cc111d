using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
#if DEBUG
    [TestFixture]
#endif
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {

        // Agent 2601 NONACD, Agent 2602 ACD as normal for q 6602
        // Both involved in a 3 way followed by A2 hanging up and Q2A1 path reformed.
        // Agent 2601 NONACD of 135 total
        [Test]
        public void NonACDA1_ConsQ2A2_3Swaps_A2Hangsup()
        {
            dynamic expectedValues = new ExpandoObject();
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P602", "6602");
            statsMgr.Load();
            Dictionary<string, string> extendedInfo;

            string testMethodName = MethodInfo.GetCurrentMethod().Name;

            MitaiCallStats elderixStats = GetStats(testMethodName, null);
            Assert.IsNotNull(elderixStats, "Stats is NULL");
            Assert.IsNotNull(elderixStats.DeviceMgr, "DeviceMgr is NULL");

            string reppertest = testMethodName;

            InteractionFacts iFact = elderixStats.InteractionFacts;
            extendedInfo = iFact.ToDictionary(true);
            Assert.IsTrue(extendedInfo.Count == 6,
                string.Format("[{0}] Interaction Fact property count has changed [{1}]", reppertest, extendedInfo.Count));

            expectedValues = new ExpandoObject();
            expectedValues.InteractionID = iFact.InteractionID;
            expectedValues.ANI = "6135805900";
            expectedValues.DNIS = "2601";
            expectedValues.StartTime = "20200512 095953";
            expectedValues.EndTime = "20200512 100214";
            expectedValues.CallerID = "ELDERIX";

            AssertMock(extendedInfo, expectedValues, string.Format("{0} InteractionFacts", reppertest));
            AssertFacts(extendedInfo, expectedValues, string.Format("{0} InteractionFacts", reppertest));

            // Must add to mock as already extracted
            mCallBible.Facts.Add("InteractionFacts", expectedValues);

            iFact = null;
            extendedInfo.Clear(); extendedInfo = null;
            CustomerFacts cFact = elderixStats.CustomerFacts;
            extendedInfo = cFact.ToDictionary();
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(extendedInfo.Count == 13,
                string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", reppertest, extendedInfo.Count));
            expectedValues = new ExpandoObject();
            expectedValues.InteractionKey = cFact.InteractionKey;
            expectedValues.CallerNumber = "6135805900";
            expectedValues.OtherPartyDN = "2601";
            expectedValues.GlobalCallID = "3B45F580D65B013ADEE5";
            expectedValues.HoldCount = 2;
            expectedValues.HoldDuration = 57;
            expectedValues.OfferedTimeStamp = "20200512 095953";
            expectedValues.AnsweredTimeStamp = "20200512 095959";
            expectedValues.CompletedTimeStamp = "20200512 100214";
            expectedValues.HangUpTimeStamp = "20200512 100214";
            expectedValues.DateKey = 20200512;
            expectedValues.TimeKey = 95953;

            AssertMock(extendedInfo, expectedValues, string.Format("{0} CustomerFacts", reppertest));
            AssertFacts(extendedInfo, expectedValues, string.Format("{0} CustomerFacts", reppertest));

            // Must add to mock as already extracted
            mCallBible.Facts.Add("CustomerFacts", expectedValues);
            
            cFact = null;
            extendedInfo.Clear(); extendedInfo = null;
            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = elderixStats.QueueFacts;

            Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("6602"), "AllQueueFacts.ContainsKey(6602)");
            Assert.AreEqual(1, allQueueFacts["6602"].Values.Count, "AllQueueFacts[6602].Values.Count");

            // Verify property names and count has changed
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> currQueueFacts in allQueueFacts)
            {

                foreach (KeyValuePair<string, QueueFacts> kvpF in currQueueFacts.Value)
                {
                    QueueFacts qFact = kvpF.Value;
                    extendedInfo = qFact.ToDictionary();
                    Assert.IsTrue(extendedInfo.Count == 36,
                        string.Format("{0} QueueFacts field count has changed to [{1}]",
                        reppertest, extendedInfo.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty,
                        "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    expectedValues = new ExpandoObject();
                    expectedValues.QueueInteractionKey = qFact.QueueInteractionKey;
                    expectedValues.InteractionKey = qFact.InteractionKey;
                    expectedValues.NodeID = 1;
                    expectedValues.QueueID = 6602;
                    expectedValues.AnswerCount = 1;
                    expectedValues.TimeToAnswer = 17;
                    expectedValues.AnsweringAgentGroup = "162";
                    expectedValues.AgentGroup1 = "162";
                    expectedValues.OfferedToAgentGroup1TimeStamp = "20200512 100023";
                    expectedValues.TransferInCount = 1;
                    expectedValues.TransferInFromDevice = "2601";
                    expectedValues.TransferInIsSupervisedTransfer = 1;
                    expectedValues.DateKey = 20200512;
                    expectedValues.TimeKey = 100023;

                    AssertMock(extendedInfo, expectedValues, string.Format("{0} QueueFact", reppertest));
                    AssertFacts(extendedInfo, expectedValues, string.Format("{0} QueueFact", reppertest));

                    // Must add to mock as already extracted
                    mCallBible.Facts.Add("QueueFacts", expectedValues);

                    extendedInfo.Clear(); extendedInfo = null;
                }
            }
            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = elderixStats.DeviceFacts;
            // Verify expected Device/Leg has been added
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(allDevicesFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(allDevicesFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvpDeviceFacts in allDevicesFacts)
            {
                if (kvpDeviceFacts.Key == "2601")
                {
                    // Leg 0
                    DeviceFacts devFacts = allDevicesFacts["2601"].Values.ElementAt(0);
                    extendedInfo = devFacts.ToDictionary();
                    Assert.IsTrue(extendedInfo.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", reppertest, extendedInfo.Count));
                    Assert.IsTrue(devFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(devFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(devFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    expectedValues = new ExpandoObject();
                    expectedValues.DeviceInteractionKey = devFacts.DeviceInteractionKey;
                    expectedValues.InteractionKey = devFacts.InteractionKey;
                    expectedValues.QueueInteractionKey = devFacts.QueueInteractionKey;
                    expectedValues.OtherPartyDN = "6135805900";
                    expectedValues.GlobalCallID = "3B45F580D65B013ADEE5";
                    expectedValues.NodeID = "2";
                    expectedValues.DeviceID = "2601";
                    expectedValues.NonACDRingingTime = 6;
                    expectedValues.NonACDCount = 1;
                    expectedValues.NonACDDuration = 135;
                    expectedValues.CustomerHoldCount = 2;
                    expectedValues.CustomerHoldDuration = 57;
                    expectedValues.NonACDHoldCount = 2;
                    expectedValues.NonACDHoldDuration = 57;
                    expectedValues.CompleteTimeStamp = "20200512 100214";
                    expectedValues.DateKey = 20200512;
                    expectedValues.TimeKey = 95953;

                    AssertMock(extendedInfo, expectedValues, string.Format("{0} DeviceFacts {1} Leg {2}", reppertest, kvpDeviceFacts.Key, 0));
                    AssertFacts(extendedInfo, expectedValues, string.Format("{0} DeviceFacts {1} Leg {2}", reppertest, kvpDeviceFacts.Key, 0));
                    extendedInfo.Clear(); extendedInfo = null;

                    // Leg 1
                    devFacts = allDevicesFacts["2601"].Values.ElementAt(1);
                    extendedInfo = devFacts.ToDictionary();
                    Assert.IsTrue(extendedInfo.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", reppertest, extendedInfo.Count));
                    Assert.IsTrue(devFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(devFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(devFacts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expectedValues = new ExpandoObject();
                    expectedValues.DeviceInteractionKey = devFacts.DeviceInteractionKey;
                    expectedValues.InteractionKey = devFacts.InteractionKey;
                    expectedValues.QueueInteractionKey = devFacts.QueueInteractionKey;
                    expectedValues.OtherPartyDN = "2602";
                    expectedValues.GlobalCallID = "E65DAB6BB902012DEC66";
                    expectedValues.NodeID = "2";
                    expectedValues.DeviceID = "2601";
                    expectedValues.TransferOutCount = 1;
                    expectedValues.TransferOutDialTime = 3;
                    expectedValues.TransferOutConsultDuration = 54;
                    expectedValues.TransferOutConsultHoldDuration = 31;
                    expectedValues.TransferOutConsultHoldCount = 2;
                    expectedValues.TransferOutToQueue = "6602";
                    expectedValues.TransferOutToDevice = 2602;
                    expectedValues.CompleteTimeStamp = "20200512 100151";
                    expectedValues.DateKey = 20200512;
                    expectedValues.TimeKey = 100023;

                    AssertMock(extendedInfo, expectedValues, string.Format("{0} DeviceFacts {1} Leg {2}", reppertest, kvpDeviceFacts.Key, 1));
                    AssertFacts(extendedInfo, expectedValues, string.Format("{0} DeviceFacts {1} Leg {2}", reppertest, kvpDeviceFacts.Key, 1));
                    extendedInfo.Clear(); extendedInfo = null;
                }
                if (kvpDeviceFacts.Key == "2602")
                {
                    // Leg 0
                    DeviceFacts devFacts = allDevicesFacts["2602"].Values.ElementAt(0);
                    extendedInfo = devFacts.ToDictionary();
                    Assert.IsTrue(extendedInfo.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", reppertest, extendedInfo.Count));
                    Assert.IsTrue(devFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(devFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(devFacts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expectedValues = new ExpandoObject();
                    expectedValues.DeviceInteractionKey = devFacts.DeviceInteractionKey;
                    expectedValues.InteractionKey = devFacts.InteractionKey;
                    expectedValues.QueueInteractionKey = devFacts.QueueInteractionKey;
                    expectedValues.OtherPartyDN = "2601";
                    expectedValues.GlobalCallID = "E65DAB6BB902012DEC66";
                    expectedValues.NodeID = "2";
                    expectedValues.DeviceID = "2602";
                    expectedValues.ACDRingingTime = 10;
                    expectedValues.ACDCount = 1;
                    expectedValues.ACDDuration = 71;
                    expectedValues.TransferInCount = 1;
                    expectedValues.TransferInFromDevice = 2601;
                    expectedValues.TransferInConsultDuration = 71;
                    expectedValues.WorkTimerCount = 1;
                    expectedValues.WorkTimerDuration = 20;
                    expectedValues.CompleteTimeStamp = "20200512 100151";
                    expectedValues.HangupTimeStamp = "20200512 100151";
                    expectedValues.DateKey = 20200512;
                    expectedValues.TimeKey = 100030;

                    AssertMock(extendedInfo, expectedValues, string.Format("{0} DeviceFacts {1} Leg {2}", reppertest, kvpDeviceFacts.Key, 0));
                    AssertFacts(extendedInfo, expectedValues, string.Format("{0} DeviceFacts {1} Leg {2}", reppertest, kvpDeviceFacts.Key, 0));
                    extendedInfo.Clear(); extendedInfo = null;
                }
            }

            // Verify CORRECT Merged Device Legs
            List<DeviceFacts> mergedDevFactsLst = elderixStats.MergedDeviceFacts;
            Assert.AreEqual(mergedDevFactsLst.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevFactsLst.Find(delegate (jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts item)
            {
                return item.DeviceID == "2601";
            }));
            Assert.IsNotNull(mergedDevFactsLst.Find(delegate (jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts item)
            {
                return item.DeviceID == "2602";
            }));

            foreach (DeviceFacts devFactsMergedLeg in mergedDevFactsLst)
            {
                if (devFactsMergedLeg.DeviceID == "2601")
                {
                    // Leg 0
                    extendedInfo = devFactsMergedLeg.ToDictionary();
                    Assert.IsTrue(extendedInfo.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", reppertest, extendedInfo.Count));
                    Assert.IsTrue(devFactsMergedLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(devFactsMergedLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(devFactsMergedLeg.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expectedValues = new ExpandoObject();
                    expectedValues.DeviceInteractionKey = devFactsMergedLeg.DeviceInteractionKey;
                    expectedValues.InteractionKey = devFactsMergedLeg.InteractionKey;
                    expectedValues.QueueInteractionKey = devFactsMergedLeg.QueueInteractionKey;
                    expectedValues.NodeID = "2";
                    expectedValues.DeviceID = "2601";
                    expectedValues.NonACDRingingTime = 6;
                    expectedValues.NonACDCount = 1;
                    expectedValues.NonACDDuration = 135;
                    expectedValues.CustomerHoldCount = 2;
                    expectedValues.CustomerHoldDuration = 57;
                    expectedValues.NonACDHoldCount = 2;
                    expectedValues.NonACDHoldDuration = 57;
                    expectedValues.TransferOutCount = 1;
                    expectedValues.TransferOutDialTime = 3;
                    expectedValues.TransferOutConsultDuration = 54;
                    expectedValues.TransferOutConsultHoldDuration = 31;
                    expectedValues.TransferOutConsultHoldCount = 2;
                    expectedValues.TransferOutToQueue = "6602";
                    expectedValues.TransferOutToDevice = 2602;
                    expectedValues.CompleteTimeStamp = "20200512 100214";
                    expectedValues.DateKey = 20200512;
                    expectedValues.TimeKey = 95953;

                    AssertMock(extendedInfo, expectedValues, string.Format("{0} MergedDeviceFacts {1}", reppertest, devFactsMergedLeg.DeviceID));
                    AssertFacts(extendedInfo, expectedValues, string.Format("{0} MergedDeviceFacts {1}", reppertest, devFactsMergedLeg.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts1", expectedValues);
                    extendedInfo.Clear(); extendedInfo = null;

                }
                if (devFactsMergedLeg.DeviceID == "2602")
                {
                    // Leg 0
                    extendedInfo = devFactsMergedLeg.ToDictionary();
                    Assert.IsTrue(extendedInfo.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", reppertest, extendedInfo.Count));
                    Assert.IsTrue(devFactsMergedLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(devFactsMergedLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(devFactsMergedLeg.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expectedValues = new ExpandoObject();
                    expectedValues.DeviceInteractionKey = devFactsMergedLeg.DeviceInteractionKey;
                    expectedValues.InteractionKey = devFactsMergedLeg.InteractionKey;
                    expectedValues.QueueInteractionKey = devFactsMergedLeg.QueueInteractionKey;
                    expectedValues.NodeID = "2";
                    expectedValues.DeviceID = "2602";
                    expectedValues.ACDRingingTime = 10;
                    expectedValues.ACDCount = 1;
                    expectedValues.ACDDuration = 71;
                    expectedValues.WorkTimerCount = 1;
                    expectedValues.WorkTimerDuration = 20;
                    expectedValues.TransferInCount = 1;
                    expectedValues.TransferInFromDevice = 2601;
                    expectedValues.TransferInConsultDuration = 71;
                    expectedValues.CompleteTimeStamp = "20200512 100151";
                    expectedValues.HangupTimeStamp = "20200512 100151";
                    expectedValues.DateKey = 20200512;
                    expectedValues.TimeKey = 100030;

                    AssertMock(extendedInfo, expectedValues, string.Format("{0} MergedDeviceFacts {1}", reppertest, devFactsMergedLeg.DeviceID));
                    AssertFacts(extendedInfo, expectedValues, string.Format("{0} MergedDeviceFacts {1}", reppertest, devFactsMergedLeg.DeviceID));

                    mCallBible.Facts.Add("DeviceFacts2", expectedValues);
                    extendedInfo.Clear(); extendedInfo = null;
                }
            }
        }
    }
}
