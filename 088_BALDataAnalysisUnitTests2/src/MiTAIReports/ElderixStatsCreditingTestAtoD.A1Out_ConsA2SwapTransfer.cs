/*
 * Checks the crediting statistics produced for one call scenario in which agent 2601 makes an
 * outbound call, consults agent 2602, and transfers the call to 2602. The test registers both
 * agents and reloads the device manager, then fetches the stats under the test method's name. Each
 * fact group follows the same steps: turn it into a string dictionary, check the property count,
 * build an expected ExpandoObject, compare it with AssertMock and AssertFacts, and for the main
 * groups store it in mCallBible.Facts. Timestamps use the form "yyyyMMdd HHmmss", and the expected
 * durations below are differences between these timestamps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Dynamic;

using NUnit.Framework;

using jaltaRen.Configuration;
using jaltaRen.Framework;
using jaltaRen.Framework.Common;


using jaltaRen.Data;


using jaltaRen.Framework.ContactCenterManagement;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

using System.Reflection;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        //Outbound on A1 before consultant answers, A2 swap them to the transfered to device.
        [Test]
        public void A1Out_ConsA2SwapTransfer()
        {
            //================= 01 ======================
            dynamic dynamicDef = new ExpandoObject();

            // Both agents are registered on node "2", which is the NodeID every device fact below
            // is expected to carry.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");
            ((DeviceMgr)statsMgr).Load();

            //crediting - Start
            MitaiCallStats mStats = GetStats(MethodBase.GetCurrentMethod().Name, null);
            // The stats object and its DeviceMgr are checked first so that a missing result fails
            // here with a clear message, not later as a null dereference inside the fact checks.
            Assert.IsNotNull(mStats, "Stats is NULL");
            Assert.IsNotNull(mStats.DeviceMgr, "DeviceMgr is NULL");

            // The prefix becomes "CallScenarioCrediting.A1Out_ConsA2SwapTransfer", and every
            // assertion message starts with it so a failure names this scenario.
            string caseMsg = string.Format("{0}.{1}", "CallScenarioCrediting", MethodBase.GetCurrentMethod().Name);

            //InteractionFacts
            InteractionFacts iFact = mStats.InteractionFacts;
            Dictionary<string, string> iFactDic = iFact.ToDictionary(true);
            // The count check fails whenever the fact type gains or loses a property, even if
            // every expected value still matches; the six properties set below cover the whole
            // dictionary.
            Assert.IsTrue(iFactDic.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", caseMsg, iFactDic.Count));
            // A new ExpandoObject is made for each group because the previous one is kept by
            // reference in mCallBible.Facts, and reusing it would overwrite the stored
            // expectation.
            dynamicDef = new ExpandoObject();
            dynamicDef.InteractionID = iFact.InteractionID;
            dynamicDef.ANI = "2601";
            dynamicDef.DNIS = "85550100199";
            // StartTime matches CustomerFacts.OfferedTimeStamp, and EndTime (161309) matches the
            // hangup of 2602, the last party on the call.
            dynamicDef.StartTime = "20200430 161130";
            dynamicDef.EndTime = "20200430 161309";
            dynamicDef.CallerID = "Sample01 Caller";
            AssertMock(iFactDic, dynamicDef, string.Format("{0} InteractionFact", caseMsg));
            AssertFacts(iFactDic, dynamicDef, string.Format("{0} InteractionFact", caseMsg));
            mCallBible.Facts.Add("InteractionFacts", dynamicDef);

            // Only the local references are released here; the expectation stored in
            // mCallBible.Facts is a separate object and is not affected by clearing the
            // dictionary.
            iFact = null; iFactDic.Clear(); iFactDic = null;

            //CustomerFacts
            CustomerFacts cFact = mStats.CustomerFacts;
            Dictionary<string, string> cFactDic = cFact.ToDictionary();
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Thirteen properties are counted but only eleven are set below, so the remaining two
            // are not covered by this expectation.
            Assert.IsTrue(cFactDic.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", caseMsg, cFactDic.Count));
            dynamicDef = new ExpandoObject();
            dynamicDef.InteractionKey = cFact.InteractionKey;
            dynamicDef.CallerNumber = "2601";
            dynamicDef.IsInternal = true;
            // The customer side records the transfer target 2602 as the other party, and its
            // GlobalCallID matches leg 1 of 2601 (the consult leg), not leg 0.
            dynamicDef.OtherPartyDN = "2602";
            dynamicDef.GlobalCallID = "E65DAB6BB90200054EE0";
            dynamicDef.OfferedTimeStamp = "20200430 161130";
            // Answered minus offered is 161134 − 161130 = 4 seconds, which matches OutDialtime on
            // leg 0 of 2601.
            dynamicDef.AnsweredTimeStamp = "20200430 161134";
            // CompletedTimeStamp matches the hangup of 2601 (161255), not the later hangup of
            // 2602.
            dynamicDef.CompletedTimeStamp = "20200430 161255";
            dynamicDef.HangUpTimeStamp = "20200430 161255";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp "20200430
            // 161130", stored as integers.
            dynamicDef.DateKey = 20200430;
            dynamicDef.TimeKey = 161130;
            AssertMock(cFactDic, dynamicDef, string.Format("{0} CustomerFact", caseMsg));
            AssertFacts(cFactDic, dynamicDef, string.Format("{0} CustomerFact", caseMsg));
            mCallBible.Facts.Add("CustomerFacts", dynamicDef);
            cFact = null; cFactDic.Clear(); cFactDic = null;

            //QueueFacts
            Assert.AreEqual(mStats.QueueFacts.Count, 0, "AllQueueFacts.Count");


            //DevicesFacts
            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = mStats.DeviceFacts;
            // There is one entry per device. 2601 has two legs (the outbound call and the
            // consult/transfer), and 2602 has one leg.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            //dictionary key  agent2601
            Assert.IsTrue(allDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(allDevicesFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            //dictionary key  agent2602
            Assert.IsTrue(allDevicesFacts.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(allDevicesFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");
            //For each allDevicesFacts (agent#)
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> agentKV in allDevicesFacts)
            {
                //For each allDevicesFacts[2601].Values (Leg 0, Leg 1)
                if (agentKV.Key.Equals("2601"))
                {
                    // Leg 0 is taken as the first value enumerated from 2601's inner dictionary.
                    // The checks below depend on the outbound leg coming before the consult leg in
                    // that order.
                    DeviceFacts dFact = allDevicesFacts["2601"].Values.ElementAt(0);
                    Dictionary<string, string> dFactDic = dFact.ToDictionary();
                    Assert.IsTrue(dFactDic.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", caseMsg, dFactDic.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // No queue is involved (QueueFacts is empty), so every device fact must have
                    // an empty QueueInteractionKey while its own and the interaction keys are set.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dynamicDef = new ExpandoObject();
                    dynamicDef.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dynamicDef.InteractionKey = dFact.InteractionKey;
                    dynamicDef.QueueInteractionKey = dFact.QueueInteractionKey;
                    dynamicDef.OtherPartyDN = "5550100199";
                    dynamicDef.GlobalCallID = "E65DAB6BB90200054CA5";
                    dynamicDef.NodeID = "2";
                    dynamicDef.DeviceID = "2601";
                    dynamicDef.OutCount = 1;
                    dynamicDef.OutDialtime = 4;
                    // OutDuration is 161255 − 161134 = 81 seconds, from the customer's answer to
                    // its completion.
                    dynamicDef.OutDuration = 81;
                    dynamicDef.OutHoldCount = 1;
                    // The 26 seconds on hold during the outbound call is counted separately from
                    // the 19 seconds of consult hold on leg 1.
                    dynamicDef.OutHoldDuration = 26;
                    dynamicDef.HangupTimeStamp = "20200430 161255";
                    dynamicDef.CompleteTimeStamp = "20200430 161255";
                    dynamicDef.DateKey = 20200430;
                    // TimeKey 161130 is the offer time of the outbound call, so this leg is keyed
                    // to when the call started.
                    dynamicDef.TimeKey = 161130;
                    AssertMock(dFactDic, dynamicDef, string.Format("{0} DeviceFacts {1} Leg {2}", caseMsg, agentKV.Key, 0));
                    AssertFacts(dFactDic, dynamicDef, string.Format("{0} DeviceFacts {1} Leg {2}", caseMsg, agentKV.Key, 0));
                    dFactDic.Clear(); dFactDic = null;

                    dFact = allDevicesFacts["2601"].Values.ElementAt(1);
                    dFactDic = dFact.ToDictionary();
                    Assert.IsTrue(dFactDic.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", caseMsg, dFactDic.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dynamicDef = new ExpandoObject();
                    dynamicDef.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dynamicDef.InteractionKey = dFact.InteractionKey;
                    dynamicDef.QueueInteractionKey = dFact.QueueInteractionKey;
                    dynamicDef.OtherPartyDN = "2602";
                    // This GlobalCallID differs from leg 0 and equals the CustomerFacts
                    // GlobalCallID, which links the consult leg to the customer record after the
                    // swap.
                    dynamicDef.GlobalCallID = "E65DAB6BB90200054EE0";
                    dynamicDef.NodeID = "2";
                    dynamicDef.DeviceID = "2601";
                    // The transfer-out fields credit 2601 with one completed, supervised transfer
                    // to 2602, reached after 7 seconds of dialing.
                    dynamicDef.TransferOutResultIsTransferred = 1;
                    dynamicDef.TransferOutCount = 1;
                    dynamicDef.TransferOutDialTime = 7;
                    dynamicDef.TransferOutConsultHoldCount = 1;
                    dynamicDef.TransferOutConsultHoldDuration = 19;
                    dynamicDef.TransferOutConsultDuration = 31;
                    dynamicDef.TransferOutToDevice = "2602";
                    dynamicDef.TransferOutWasSupervised = 1;
                    dynamicDef.HangupTimeStamp = "20200430 161255";
                    dynamicDef.CompleteTimeStamp = "20200430 161255";
                    dynamicDef.DateKey = 20200430;
                    // TimeKey 161158 is later than leg 0's 161130 and equals 2602's TimeKey, so
                    // both sides of the consult share the same start key.
                    dynamicDef.TimeKey = 161158;
                    AssertMock(dFactDic, dynamicDef, string.Format("{0} DeviceFacts {1} Leg {2}", caseMsg, agentKV.Key, 1));
                    AssertFacts(dFactDic, dynamicDef, string.Format("{0} DeviceFacts {1} Leg {2}", caseMsg, agentKV.Key, 1));
                    dFactDic.Clear(); dFactDic = null;

                }
                // The checks are chosen by key, so each agent's block runs once whatever order the
                // outer dictionary enumerates in.
                if (agentKV.Key.Equals("2602"))
                {
                    DeviceFacts dFact = allDevicesFacts["2602"].Values.ElementAt(0);
                    Dictionary<string, string> dFactDic = dFact.ToDictionary();
                    Assert.IsTrue(dFactDic.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", caseMsg, dFactDic.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dynamicDef = new ExpandoObject();
                    dynamicDef.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dynamicDef.InteractionKey = dFact.InteractionKey;
                    dynamicDef.QueueInteractionKey = dFact.QueueInteractionKey;
                    // 2602 ends up facing the external number after the transfer, so OtherPartyDN
                    // is the outside number here, not 2601.
                    dynamicDef.OtherPartyDN = "5550100199";
                    dynamicDef.GlobalCallID = "E65DAB6BB9020005534B";
                    dynamicDef.NodeID = "2";
                    dynamicDef.DeviceID = "2602";
                    // The 7 seconds of ringing matches TransferOutDialTime on 2601's leg 1, so
                    // both sides of the consult report the same ringing interval.
                    dynamicDef.NonACDRingingTime = 7;
                    dynamicDef.NonACDCount = 1;
                    // Ringing plus duration is 7 + 64 = 71 seconds, which equals 161309 − 161158,
                    // the span from this leg's TimeKey to its hangup.
                    dynamicDef.NonACDDuration = 64;
                    dynamicDef.TransferInCount = 1;
                    // The receiving side reports 50 seconds of consult, while the transferring
                    // side reports 31 seconds, so the two consult durations are not expected to be
                    // equal.
                    dynamicDef.TransferInConsultDuration = 50;
                    dynamicDef.TransferInFromDevice = "2601";
                    dynamicDef.TransferInWasSupervised = 1;
                    dynamicDef.HangupTimeStamp = "20200430 161309";
                    dynamicDef.CompleteTimeStamp = "20200430 161309";
                    dynamicDef.DateKey = 20200430;
                    dynamicDef.TimeKey = 161158;
                    AssertMock(dFactDic, dynamicDef, string.Format("{0} DeviceFacts {1} Leg {2}", caseMsg, agentKV.Key, 0));
                    AssertFacts(dFactDic, dynamicDef, string.Format("{0} DeviceFacts {1} Leg {2}", caseMsg, agentKV.Key, 0));
                    dFactDic.Clear(); dFactDic = null;

                }
            }

            // The merged list has one DeviceFacts per device, which combines each device's legs
            // into one row.
            List<DeviceFacts> mergedDevicesFacts = mStats.MergedDeviceFacts;
            Assert.AreEqual(mergedDevicesFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2601"));
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2602"));
            foreach (DeviceFacts dFact in mergedDevicesFacts)
            {
                if (dFact.DeviceID.Equals("2601"))
                {
                    // The merged 2601 row is the outbound fields of leg 0 plus the transfer-out
                    // fields of leg 1. Its TimeKey (161130) comes from leg 0.
                    Dictionary<string, string> dFactDic = dFact.ToDictionary();
                    Assert.IsTrue(dFactDic.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", caseMsg, dFactDic.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dynamicDef = new ExpandoObject();
                    dynamicDef.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dynamicDef.InteractionKey = dFact.InteractionKey;
                    dynamicDef.QueueInteractionKey = dFact.QueueInteractionKey;
                    // Unlike the per-leg expectation, OtherPartyDN and GlobalCallID are not set
                    // for the merged row, so these two values are not part of this expectation.
                    dynamicDef.NodeID = "2"; 
                    dynamicDef.DeviceID = "2601"; 
                    dynamicDef.OutCount = 1; 
                    dynamicDef.OutDialtime = 4; 
                    dynamicDef.OutDuration = 81; 
                    dynamicDef.OutHoldCount = "1"; 
                    dynamicDef.OutHoldDuration = "26"; 
                    dynamicDef.TransferOutResultIsTransferred = "1"; 
                    dynamicDef.TransferOutCount = 1; 
                    dynamicDef.TransferOutDialTime = 7; 
                    dynamicDef.TransferOutConsultHoldCount = 1; 
                    dynamicDef.TransferOutConsultHoldDuration = 19; 
                    dynamicDef.TransferOutConsultDuration = 31; 
                    dynamicDef.TransferOutToDevice = "2602"; 
                    dynamicDef.TransferOutWasSupervised = 1; 
                    dynamicDef.HangupTimeStamp = "20200430 161255"; 
                    dynamicDef.CompleteTimeStamp = "20200430 161255"; 
                    dynamicDef.DateKey = 20200430; 
                    dynamicDef.TimeKey = 161130;
                    AssertMock(dFactDic, dynamicDef, string.Format("{0} MergedDeviceFacts {1}", caseMsg, dFact.DeviceID));
                    AssertFacts(dFactDic, dynamicDef, string.Format("{0} MergedDeviceFacts {1}", caseMsg, dFact.DeviceID));
                    // The merged rows, not the per-leg ones, are the device expectations kept in
                    // mCallBible.Facts, under the keys DeviceFacts1 and DeviceFacts2.
                    mCallBible.Facts.Add("DeviceFacts1", dynamicDef);
                    dFactDic.Clear(); dFactDic = null;
                }
                if (dFact.DeviceID.Equals("2602"))
                {
                    // 2602 has only one leg, so its merged row repeats the values of that leg,
                    // again without OtherPartyDN and GlobalCallID.
                    Dictionary<string, string> dFactDic = dFact.ToDictionary();
                    Assert.IsTrue(dFactDic.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", caseMsg, dFactDic.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dynamicDef = new ExpandoObject();
                    dynamicDef.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dynamicDef.InteractionKey = dFact.InteractionKey;
                    dynamicDef.QueueInteractionKey = dFact.QueueInteractionKey;
                    dynamicDef.NodeID = "2";
                    dynamicDef.DeviceID = "2602";
                    dynamicDef.NonACDRingingTime = 7;
                    dynamicDef.NonACDCount = 1;
                    dynamicDef.NonACDDuration = 64;
                    dynamicDef.TransferInCount = 1;
                    dynamicDef.TransferInConsultDuration = 50;
                    dynamicDef.TransferInFromDevice = "2601";
                    dynamicDef.TransferInWasSupervised = 1;
                    dynamicDef.HangupTimeStamp = "20200430 161309";
                    dynamicDef.CompleteTimeStamp = "20200430 161309";
                    dynamicDef.DateKey = 20200430;
                    dynamicDef.TimeKey = 161158;
                    AssertMock(dFactDic, dynamicDef, string.Format("{0} MergedDeviceFacts {1}", caseMsg, dFact.DeviceID));
                    AssertFacts(dFactDic, dynamicDef, string.Format("{0} MergedDeviceFacts {1}", caseMsg, dFact.DeviceID));
                    // With this entry, the stored facts hold the interaction, customer and both
                    // merged device expectations for this scenario. There is no queue entry,
                    // because QueueFacts was empty.
                    mCallBible.Facts.Add("DeviceFacts2", dynamicDef);
                    dFactDic.Clear(); dFactDic = null;
                }
            }
            //crediting - End

        }
    }
}
