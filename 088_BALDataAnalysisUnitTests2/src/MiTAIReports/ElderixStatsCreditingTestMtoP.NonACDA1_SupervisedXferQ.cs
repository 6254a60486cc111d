/*
 * Checks how a non-ACD call to agent 2601 that is then transferred, supervised, to agent 2602
 * through queue 6602 is credited across interaction, customer, queue, per-leg device and merged
 * device facts. The test adds two agents, a messaging port and the queue, loads the stats manager,
 * and then fetches the call stats stored under its own method name. Each section builds an
 * expected property set, compares it with the fact's dictionary through AssertMock and
 * AssertFacts, and for most sections records the set in mCallBible.Facts. The setup calls must
 * come before statsMgr.Load, and Load must come before GetStats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Dynamic;
using System.Runtime.InteropServices;
using NUnit;
using NUnit.Framework;

using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;




using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

using jaltaRen.BAL.DataAnalysis.Devices;



namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
#pragma warning disable 0168
    /// <summary>
    /// Class containing all unit test cases related to MiTAI Audit Record Generations.
    /// </summary>

    /*                       Elderix Crediting Test cases                                 */


    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        [Test]
        public void NonACDA1_SupervisedXferQ()
        {
            // Holds the expected values for whichever section is being checked. A new
            // ExpandoObject is created for each section, so properties expected in one section
            // never carry over into the next.
            dynamic strAudit;

            // Both agents are added with "2" as the last argument, which matches the NodeID "2"
            // expected on every device fact below.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");

            int messagingPortPKey = yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1402");
            // Queue 6602 is attached to media server "1", and the queue fact later expects NodeID
            // "1" for it.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P602", "6602");

            // Runs after the agents, port and queue are added and before GetStats reads the
            // scenario's stats.
            statsMgr.Load();

            Dictionary<string, string> dictFacts;
            // The test method's own name is the scenario key passed to GetStats and the prefix of
            // every log message, so renaming the method changes which stats are looked up.
            string strTCName = MethodBase.GetCurrentMethod().Name;

            MitaiCallStats callStats = GetStats(strTCName);
            Assert.IsNotNull(callStats, "Stats is NULL");
            Assert.IsNotNull(callStats.DeviceMgr, "DeviceMgr is NULL");
            string logMessage = String.Format("CallScenarioCrediting.{0}", strTCName);
            InteractionFacts iFact = callStats.InteractionFacts;
            dictFacts = iFact.ToDictionary(true);
            // This guards the shape of the fact: if a property is added to or removed from
            // InteractionFacts, the count no longer equals 6 and the test fails before any value
            // is compared.
            Assert.IsTrue(dictFacts.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", logMessage, dictFacts.Count));


            #region Check Interaction Audit

            // Timestamps use the "yyyyMMdd HHmmss" layout. The interaction runs from 095718 to
            // 095855, which is 97 seconds.
            strAudit = new ExpandoObject();
            strAudit.InteractionID = iFact.InteractionID;
            strAudit.ANI = "6135555001";
            strAudit.DNIS = "2601";
            strAudit.StartTime = "20200423 095718";
            strAudit.EndTime = "20200423 095855";
            strAudit.CallerID = "Rogers";

            AssertMock(dictFacts, strAudit, String.Format("{0} InteractionFact", logMessage));

            AssertFacts(dictFacts, strAudit, String.Format("{0} InteractionFact", logMessage));
            mCallBible.Facts.Add("InteractionFacts", strAudit);

            // The interaction references are cleared before the next section assigns dictFacts
            // again.
            iFact = null;
            dictFacts.Clear();
            dictFacts = null;

            #endregion Check Interaction Audit

            #region Check Customer Audit
            CustomerFacts cFact = callStats.CustomerFacts;
            // ToDictionary is called here without the argument that the interaction fact was
            // given.
            dictFacts = cFact.ToDictionary();

            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // CustomerFacts is expected to expose exactly 13 properties.
            Assert.IsTrue(dictFacts.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", logMessage, dictFacts.Count));

            strAudit = new ExpandoObject();
            strAudit.InteractionKey = cFact.InteractionKey;
            strAudit.CallerNumber = "6135555001";
            // The customer's other party is 2602, the agent the call was transferred to, not 2601,
            // which first answered it.
            strAudit.OtherPartyDN = "2602";
            strAudit.IsInternal = false;
            strAudit.HoldCount = 1;
            strAudit.HoldDuration = 31;
            strAudit.GlobalCallID = "E65DAB6BB9020CD9C05B";
            strAudit.OfferedTimeStamp = "20200423 095718";
            // The answer comes 9 seconds after the 095718 offer, which agrees with the
            // NonACDRingingTime of 9 expected on 2601's first leg.
            strAudit.AnsweredTimeStamp = "20200423 095727";
            strAudit.CompletedTimeStamp = "20200423 095855";
            // DateKey is the offered date as the integer yyyyMMdd, and TimeKey is the offered time
            // HHmmss as an integer, so 095718 becomes 95718 because the leading zero is dropped.
            strAudit.DateKey = 20200423;
            strAudit.TimeKey = 95718;

            AssertMock(dictFacts, strAudit, String.Format("{0} CustomerFact", logMessage));
            AssertFacts(dictFacts, strAudit, String.Format("{0} CustomerFact", logMessage));
            mCallBible.Facts.Add("CustomerFacts", strAudit);

            cFact = null;
            dictFacts.Clear();
            dictFacts = null;

            #endregion Check Customer Audit

            #region Check Queue Facts

            // Queue facts are keyed first by queue ID and then by an inner key, with one
            // QueueFacts value per entry.
            Dictionary<string, Dictionary<string, QueueFacts>> queueFacts = callStats.QueueFacts;


            // Exactly one queue, 6602, with exactly one entry is expected, so the loops below
            // check a single fact.
            Assert.AreEqual(queueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(queueFacts.ContainsKey("6602"), "AllQueueFacts.ContainsKey(6602)");
            Assert.AreEqual(1, queueFacts["6602"].Values.Count, "AllQueueFacts[6602].Values.Count");

            foreach (var pair in queueFacts)
            {
                if (pair.Key == "6602")
                {
                    foreach (var pair2 in pair.Value)
                    {
                        QueueFacts qFact = pair2.Value;
                        dictFacts = qFact.ToDictionary();

                        Assert.IsTrue(dictFacts.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", logMessage, dictFacts.Count));

                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        strAudit = new ExpandoObject();
                        strAudit.QueueInteractionKey = qFact.QueueInteractionKey;
                        strAudit.InteractionKey = qFact.InteractionKey;
                        strAudit.NodeID = "1";
                        strAudit.QueueID = "6602";
                        // The queue was offered at 095754, and a TimeToAnswer of 10 places the
                        // answer at 095804. That matches 2602's ACDRingingTime of 10 and 2601's
                        // TransferOutDialTime of 10.
                        strAudit.TimeToAnswer = 10;
                        strAudit.AnswerCount = 1;
                        strAudit.TransferInCount = 1;
                        strAudit.TransferInFromDevice = "2601";
                        // The transfer into the queue came from 2601 and is flagged as supervised
                        // with the value 1.
                        strAudit.TransferInIsSupervisedTransfer = 1;
                        strAudit.AnsweringAgentGroup = 162;
                        strAudit.AgentGroup1 = 162;
                        strAudit.OfferedToAgentGroup1TimeStamp = "20200423 095754";
                        strAudit.DateKey = 20200423;
                        // TimeKey follows the queue offer time 095754, not the call start 095718.
                        strAudit.TimeKey = 95754;
                        AssertMock(dictFacts, strAudit, String.Format("{0} QueueFact", logMessage));
                        AssertFacts(dictFacts, strAudit, String.Format("{0} QueueFact", logMessage));
                        mCallBible.Facts.Add("QueueFacts", strAudit);

                        dictFacts.Clear();
                        dictFacts = null;
                    }
                }
            }
            #endregion Check Queue Facts

            #region Check Device Facts

            // Device facts are keyed by device ID, and each inner dictionary holds one fact per
            // leg on that device.
            Dictionary<string, Dictionary<string, DeviceFacts>> deviceFacts;
            deviceFacts = callStats.DeviceFacts;

            // Agent 2601 is expected to have two legs, the original call and the consult transfer,
            // while 2602 has one.
            Assert.AreEqual(deviceFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(deviceFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(deviceFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");

            Assert.IsTrue(deviceFacts.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(deviceFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");

            foreach (var pair in deviceFacts)
            {
                if (pair.Key == "2601")
                {
                    // The first value of 2601 is checked as the original customer leg, and the
                    // second value as the consult leg.
                    DeviceFacts dFact = deviceFacts["2601"].Values.ElementAt(0);
                    dictFacts = dFact.ToDictionary();

                    Assert.IsTrue(dictFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logMessage, dictFacts.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The original leg reached 2601 directly, so it carries no queue interaction
                    // key. The consult leg checked below went to queue 6602 and must carry one.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    strAudit = new ExpandoObject();
                    strAudit.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    strAudit.InteractionKey = dFact.InteractionKey;
                    strAudit.QueueInteractionKey = dFact.QueueInteractionKey;
                    strAudit.OtherPartyDN = "6135555001";
                    strAudit.GlobalCallID = "3B45F580D65B004AFEC8";
                    strAudit.NodeID = "2";
                    strAudit.DeviceID = "2601";
                    strAudit.NonACDRingingTime = 9;
                    strAudit.NonACDCount = 1;
                    // The leg was answered at 095727 and hung up at 095825, which is 58 seconds.
                    strAudit.NonACDDuration = 58;
                    strAudit.NonACDHoldCount = 1;
                    // The 31-second hold matches the HoldCount and HoldDuration expected on the
                    // customer fact.
                    strAudit.NonACDHoldDuration = 31;
                    strAudit.CustomerHoldCount = 1;
                    strAudit.CustomerHoldDuration = 31;
                    strAudit.HangupTimeStamp = "20200423 095825";
                    strAudit.CompleteTimeStamp = "20200423 095825";

                    strAudit.DateKey = 20200423;
                    strAudit.TimeKey = 95718;

                    AssertMock(dictFacts, strAudit, String.Format("{0} DeviceFacts {1} Leg {2}", logMessage, pair.Key, 0));
                    AssertFacts(dictFacts, strAudit, String.Format("{0} DeviceFacts {1} Leg {2}", logMessage, pair.Key, 0));

                    dictFacts.Clear();
                    dictFacts = null;

                    // The second leg is the consult and transfer from 2601 to 2602 through queue
                    // 6602.
                    dFact = deviceFacts["2601"].Values.ElementAt(1);
                    dictFacts = dFact.ToDictionary();
                    Assert.IsTrue(dictFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logMessage, dictFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    strAudit = new ExpandoObject();
                    strAudit.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    strAudit.InteractionKey = dFact.InteractionKey;
                    strAudit.QueueInteractionKey = dFact.QueueInteractionKey;
                    strAudit.OtherPartyDN = "2602";
                    strAudit.GlobalCallID = "E65DAB6BB9020CD9C05B";
                    strAudit.NodeID = "2";
                    strAudit.DeviceID = "2601";
                    // The dial time of 10 seconds from 095754 plus the 21-second consult reaches
                    // 095825, the hangup time of this leg.
                    strAudit.TransferOutDialTime = 10;
                    strAudit.TransferOutConsultDuration = 21;
                    strAudit.TransferOutCount = 1;
                    strAudit.TransferOutToDevice = "2602";
                    strAudit.TransferOutToQueue = "6602";
                    strAudit.TransferOutWasSupervised = 1;
                    strAudit.TransferOutResultIsTransferred = 1;
                    strAudit.HangupTimeStamp = "20200423 095825";
                    strAudit.CompleteTimeStamp = "20200423 095825";

                    strAudit.DateKey = 20200423;
                    // This leg's TimeKey is the consult start 095754, while the first leg's
                    // TimeKey is 95718.
                    strAudit.TimeKey = 95754;
                    AssertMock(dictFacts, strAudit, String.Format("{0} DeviceFacts {1} Leg {2}", logMessage, pair.Key, 0));
                    AssertFacts(dictFacts, strAudit, String.Format("{0} DeviceFacts {1} Leg {2}", logMessage, pair.Key, 0));

                    dictFacts.Clear();
                    dictFacts = null;
                }

                if (pair.Key == "2602")
                {
                    // The only leg for 2602 is the transferred call it received through the queue.
                    DeviceFacts dFact = deviceFacts["2602"].Values.ElementAt(0);
                    dictFacts = dFact.ToDictionary();
                    Assert.IsTrue(dictFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logMessage, dictFacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    strAudit = new ExpandoObject();
                    strAudit.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    strAudit.InteractionKey = dFact.InteractionKey;
                    strAudit.QueueInteractionKey = dFact.QueueInteractionKey;
                    strAudit.OtherPartyDN = "6135555001";
                    // This leg expects a different GlobalCallID from the one on the customer fact
                    // and on 2601's consult leg.
                    strAudit.GlobalCallID = "E65DAB6BB9020CD9C2D2";
                    strAudit.NodeID = "2";
                    strAudit.DeviceID = "2602";
                    strAudit.ACDRingingTime = 10;
                    strAudit.ACDCount = 1;
                    // The call was answered at 095804, after the queue offer at 095754 plus 10
                    // seconds of ringing, and ended at 095855, which is 51 seconds.
                    strAudit.ACDDuration = 51;
                    // The 21-second consult matches TransferOutConsultDuration on 2601's second
                    // leg.
                    strAudit.TransferInConsultDuration = 21;
                    strAudit.TransferInCount = 1;
                    strAudit.TransferInFromDevice = "2601";
                    strAudit.TransferInWasSupervised = 1;
                    strAudit.WorkTimerCount = 1;
                    strAudit.WorkTimerDuration = 1;
                    strAudit.HangupTimeStamp = "20200423 095855";
                    strAudit.CompleteTimeStamp = "20200423 095855";
                    strAudit.DateKey = 20200423;
                    strAudit.TimeKey = 95754;
                    AssertMock(dictFacts, strAudit, String.Format("{0} DeviceFacts {1} Leg {2}", logMessage, pair.Key, 0));
                    AssertFacts(dictFacts, strAudit, String.Format("{0} DeviceFacts {1} Leg {2}", logMessage, pair.Key, 0));

                    dictFacts.Clear();
                    dictFacts = null;
                }
            }

            // The merged list is expected to hold one fact per device, so two entries, found by
            // DeviceID rather than by position.
            List<DeviceFacts> mergedDeviceFacts = callStats.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2601"));
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2602"));
            foreach (DeviceFacts mergedDeviceFact in mergedDeviceFacts)
            {
                if (mergedDeviceFact.DeviceID == "2601")
                {
                    dictFacts = mergedDeviceFact.ToDictionary();
                    Assert.IsTrue(dictFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logMessage, dictFacts.Count));

                    Assert.IsTrue(mergedDeviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike 2601's first leg, the merged fact must have a queue interaction key,
                    // the one that the consult leg carries.
                    Assert.IsTrue(mergedDeviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    strAudit = new ExpandoObject();
                    strAudit.DeviceInteractionKey = mergedDeviceFact.DeviceInteractionKey;
                    strAudit.InteractionKey = mergedDeviceFact.InteractionKey;
                    strAudit.QueueInteractionKey = mergedDeviceFact.QueueInteractionKey;
                    // The merged 2601 expectations combine the first leg's non-ACD and hold values
                    // with the second leg's transfer-out values. It keeps the first leg's TimeKey
                    // 95718 and leaves out OtherPartyDN and GlobalCallID.
                    strAudit.NodeID = "2";
                    strAudit.DeviceID = "2601";
                    strAudit.NonACDRingingTime = 9;
                    strAudit.NonACDCount = 1;
                    strAudit.NonACDDuration = 58;
                    strAudit.NonACDHoldCount = 1;
                    strAudit.NonACDHoldDuration = 31;
                    strAudit.CustomerHoldCount = 1;
                    strAudit.CustomerHoldDuration = 31;
                    strAudit.TransferOutDialTime = 10;
                    strAudit.TransferOutConsultDuration = 21;
                    strAudit.TransferOutCount = 1;
                    strAudit.TransferOutToDevice = "2602";
                    strAudit.TransferOutToQueue = "6602";
                    strAudit.TransferOutWasSupervised = 1;
                    strAudit.TransferOutResultIsTransferred = 1;
                    strAudit.HangupTimeStamp = "20200423 095825";
                    strAudit.CompleteTimeStamp = "20200423 095825";
                    strAudit.DateKey = 20200423;
                    strAudit.TimeKey = 95718;
                    AssertMock(dictFacts, strAudit, String.Format("{0} MergedDeviceFacts {1}", logMessage, mergedDeviceFact.DeviceID));
                    AssertFacts(dictFacts, strAudit, String.Format("{0} MergedDeviceFacts {1}", logMessage, mergedDeviceFact.DeviceID));
                    // The two merged device sets are recorded under separate keys, "DeviceFacts1"
                    // for 2601 and "DeviceFacts2" for 2602. The per-leg device sets above are not
                    // recorded.
                    mCallBible.Facts.Add("DeviceFacts1", strAudit);

                    dictFacts.Clear();
                    dictFacts = null;
                }

                if (mergedDeviceFact.DeviceID == "2602")
                {
                    dictFacts = mergedDeviceFact.ToDictionary();
                    Assert.IsTrue(dictFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logMessage, dictFacts.Count));

                    Assert.IsTrue(mergedDeviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    strAudit = new ExpandoObject();
                    strAudit.DeviceInteractionKey = mergedDeviceFact.DeviceInteractionKey;
                    strAudit.InteractionKey = mergedDeviceFact.InteractionKey;
                    strAudit.QueueInteractionKey = mergedDeviceFact.QueueInteractionKey;
                    // The merged 2602 expectations repeat its single leg's values, without
                    // OtherPartyDN and GlobalCallID.
                    strAudit.NodeID = "2";
                    strAudit.DeviceID = "2602";
                    strAudit.ACDRingingTime = 10;
                    strAudit.ACDCount = 1;
                    strAudit.ACDDuration = 51;
                    strAudit.TransferInConsultDuration = 21;
                    strAudit.TransferInCount = 1;
                    strAudit.TransferInFromDevice = "2601";
                    strAudit.TransferInWasSupervised = 1;
                    strAudit.WorkTimerCount = 1;
                    strAudit.WorkTimerDuration = 1;
                    strAudit.HangupTimeStamp = "20200423 095855";
                    strAudit.CompleteTimeStamp = "20200423 095855";
                    strAudit.DateKey = 20200423;
                    strAudit.TimeKey = 95754;
                    AssertMock(dictFacts, strAudit, String.Format("{0} MergedDeviceFacts {1}", logMessage, mergedDeviceFact.DeviceID));
                    AssertFacts(dictFacts, strAudit, String.Format("{0} MergedDeviceFacts {1}", logMessage, mergedDeviceFact.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts2", strAudit);

                    dictFacts.Clear();
                    dictFacts = null;
                }
            }

            #endregion Check Device Facts
        }
    }
}
