/*
 * Checks the facts credited for a call whose expected values describe extension 1008 answering a
 * call and doing a supervised transfer through ring group 8501 to member extension 1001. The test
 * adds two IP-phone extensions, a schedule and that ring group to the shared Global.YoursiteDS,
 * then loads the stats manager. It then fetches the scenario's MitaiCallStats using the test
 * method's own name. Each fact kind is turned into a dictionary and its property count is checked:
 * interaction, customer, queue, device per leg and merged device. Each is then compared with an
 * ExpandoObject of expected values through AssertMock and AssertFacts. Interaction, customer,
 * queue and merged device expectations are also stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Data;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        #region Non-ACD Scenarios

        [Test]
        public void NonACDToE1_ConsultRgrp_CompleteToE2_505988()
        {
            // Both extensions are on node "1". 1008 is the interaction's DNIS and takes the call
            // first. 1001 is the ring-group member that ends up holding the call.
            yf.AddExtn(Global.YoursiteDS, "1", "1008", ExtensionTypes.IPPhone);
            yf.AddExtn(Global.YoursiteDS, "1", "1001", ExtensionTypes.IPPhone);

            // Global.YoursiteDS is shared, so an exclusion list is added only when the table is
            // empty. Otherwise the first existing list's PKey is reused, and the schedule never
            // gets a second list added by this test.
            Guid exclusionListPKey = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count <= 0 ? yf.AddExclusionList(Global.YoursiteDS) : Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey;
            // The same three values are passed for all seven repeated groups, so every group of
            // this schedule is configured alike. The ring group below is bound to it through
            // scheduleID.
            Guid scheduleID = yf.AddSchedule(Global.YoursiteDS, exclusionListPKey, "Test",
                0, 90, true,
                0, 90, true,
                0, 90, true,
                0, 90, true,
                0, 90, true,
                0, 90, true,
                0, 90, true);

            // Ring group 8501 uses 8501 as both its number and name, and it is tied to the device
            // PKey of media server "1". Its key must be "8501" because the queue facts below are
            // looked up by that string.
            Guid rgrpPKey = yf.AddRingGroup(Global.YoursiteDS, "8501", scheduleID, "8501", ((Device)mMediaservers["1"]).PKey, "");
            // Extension 1001 is passed here as an int, while AddExtn above took it as a string.
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 1001, rgrpPKey);

            // Load runs only after the extensions, schedule and ring group are in the dataset, so
            // the state it loads includes them.
            statsMgr.Load();

            // GetStats is keyed by this name, so renaming the test method changes which scenario
            // it looks up.
            string iScenario = MethodBase.GetCurrentMethod().Name;

            MitaiCallStats cScenario = GetStats(iScenario);
            Assert.IsNotNull(cScenario, "Stats is NULL");
            Assert.IsNotNull(cScenario.DeviceMgr, "DeviceMgr is NULL");

            InteractionFacts iFact;
            CustomerFacts cFact;

            dynamic facts;

            #region Interaction Facts
            string iTestName = $"CallScenarioCrediting.{iScenario}";

            facts = new System.Dynamic.ExpandoObject();

            // The interaction dictionary is built with ToDictionary(true), unlike the other fact
            // kinds. Its count of 6 equals the six expected entries below, so adding or removing
            // an InteractionFacts property fails here first.
            Dictionary<string, string> iDict = (iFact = cScenario.InteractionFacts).ToDictionary(true);
            Assert.IsTrue(iDict.Count == 6,
                $"[{iTestName}] Interaction Fact property count has changed [{iDict.Count}]");

            facts = new System.Dynamic.ExpandoObject();
            // InteractionID is generated at run time, so it is copied from the actual fact rather
            // than fixed.
            facts.InteractionID = iFact.InteractionID;
            // Start and end are 1 minute 56 seconds apart (12:56:42 to 12:58:38). They match the
            // customer fact's offered and completed stamps.
            facts.StartTime = "20200608 125642";
            facts.EndTime = "20200608 125838";
            facts.DNIS = 1008;
            // The ANI equals the customer fact's CallerNumber and the OtherPartyDN expected on
            // 1008's first leg and on 1001's leg.
            facts.ANI = 6135805903;
            facts.CallerID = "EvroTro";

            this.AssertMock(iDict, facts, $"{iTestName} InteractionFact");
            this.AssertFacts(iDict, facts, $"{iTestName} InteractionFact");

            // The expectations are kept under this key in mCallBible.Facts, as are the other
            // stored fact kinds.
            mCallBible.Facts.Add("InteractionFacts", facts);

            // The variables are cleared so iDict can be reused for the customer facts.
            iFact = null;
            iDict.Clear();
            iDict = null;

            #endregion
            #region Customer Facts

            // The dictionary here is built without the argument that the interaction dictionary
            // used.
            iDict = (cFact = cScenario.CustomerFacts).ToDictionary();
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(iDict.Count == 13,
                $"[{iTestName}] CustomerFact Fact property count has changed [{iDict.Count}]");

            facts = new System.Dynamic.ExpandoObject();
            facts.InteractionKey = cFact.InteractionKey;
            // The customer fact names the final party: OtherPartyDN 1001 and the same GlobalCallID
            // as 1001's device leg, not 1008's first leg.
            facts.OtherPartyDN = 1001;
            facts.GlobalCallID = "070CB4C0A7C90003922C";
            facts.CallerNumber = 6135805903;
            // One hold of 33 seconds matches 1008's NonACDHoldDuration and CustomerHoldDuration.
            facts.HoldDuration = 33;
            facts.HoldCount = 1;
            facts.OfferedTimeStamp = "20200608 125642";
            // Answered 5 seconds after offered (12:56:42 to 12:56:47), which is 1008's
            // NonACDRingingTime.
            facts.AnsweredTimeStamp = "20200608 125647";
            // Completion and hang-up at 12:58:38 follow 1001's CompleteTimeStamp, not 1008's
            // earlier 12:58:18.
            facts.CompletedTimeStamp = "20200608 125838";
            facts.HangUpTimeStamp = "20200608 125838";
            // DateKey and TimeKey split the offered timestamp "20200608 125642" into its date and
            // time parts.
            facts.DateKey = 20200608;
            facts.TimeKey = 125642;

            this.AssertMock(iDict, facts, $"{iTestName} CustomerFact");
            this.AssertFacts(iDict, facts, $"{iTestName} CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", facts);

            cFact = null;
            iDict.Clear();
            iDict = null;

            #endregion
            #region Queue Facts

            // Exactly one merged queue entry is expected, keyed by the ring group number as a
            // string.
            Dictionary<string, QueueFacts> qDict = cScenario.MergedQueueFacts;
            Assert.AreEqual(qDict.Count, 1, "MergedQueueFacts .Count");
            Assert.IsTrue(qDict.ContainsKey("8501"),
                "MergedQueueFacts .ContainsKey(8501)");
            // The count and key are checked first, so this loop's body runs once, for "8501".
            foreach (KeyValuePair<string, QueueFacts> queue in qDict)
            {
                if (queue.Key == "8501")
                {
                    QueueFacts qFact = queue.Value;
                    iDict = qFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 36,
                        $"{iTestName} QueueFacts Property Count has changed [{iDict.Count}]");

                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    facts = new System.Dynamic.ExpandoObject();
                    facts.QueueInteractionKey = qFact.QueueInteractionKey;
                    facts.InteractionKey = qFact.InteractionKey;
                    facts.NodeID = "1";
                    facts.QueueID = "8501";
                    // TimeToAnswer 6 equals 1001's ACDRingingTime. With TimeKey 125749, the queue
                    // entry is answered at 12:57:55.
                    facts.TimeToAnswer = 6;
                    facts.AnswerCount = 1;
                    // The call enters the queue from 1008 as one supervised transfer, mirroring
                    // 1008's TransferOut fields.
                    facts.TransferInFromDevice = 1008;
                    facts.TransferInCount = 1;
                    facts.TransferInIsSupervisedTransfer = 1;
                    facts.DateKey = 20200608;
                    facts.TimeKey = 125749;

                    this.AssertMock(iDict, facts, $"{iTestName} QueueFacts");
                    this.AssertFacts(iDict, facts, $"{iTestName} QueueFacts");

                    mCallBible.Facts.Add("QueueFacts", facts);

                    iDict.Clear();
                    iDict = null;
                }
            }

            #endregion
            #region All Device Facts

            // Device facts are keyed by device ID and then by leg. 1008 has two legs and 1001 has
            // one, three in all.
            Dictionary<string, Dictionary<string, DeviceFacts>> dDict = cScenario.DeviceFacts;
            Assert.AreEqual(dDict.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dDict.ContainsKey("1008"), "AllDevicesFacts.ContainsKey(1008)");
            Assert.AreEqual(dDict["1008"].Values.Count, 2, "AllDevicesFacts[1008].Values.Count");
            Assert.IsTrue(dDict.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1001)");
            Assert.AreEqual(dDict["1001"].Values.Count, 1, "AllDevicesFacts[1001].Values.Count");

            DeviceFacts dFact;
            // The branches match by key, so the outer dictionary's order does not matter. The
            // ElementAt calls below rely on the inner dictionary listing 1008's legs in the order
            // asserted.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> device in dDict)
            {
                if (device.Key == "1008")
                {
                    // Leg 0 is 1008's call with the customer. Its QueueInteractionKey must be
                    // empty because this leg never went through the queue.
                    dFact = dDict["1008"].Values.ElementAt(0);
                    iDict = dFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67,
                        $"[{iTestName}] Device Fact property count has changed [{iDict.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    facts = new System.Dynamic.ExpandoObject();
                    facts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    facts.InteractionKey = dFact.InteractionKey;
                    facts.QueueInteractionKey = dFact.QueueInteractionKey;
                    facts.OtherPartyDN = 6135805903;
                    facts.GlobalCallID = "070CB4C0A7C900038AB4";
                    facts.NodeID = 1;
                    facts.DeviceID = 1008;
                    // Ringing 5 seconds, then 91 seconds connected: 12:56:47 (answered) to
                    // 12:58:18 (complete) is 1 minute 31 seconds.
                    facts.NonACDRingingTime = 5;
                    facts.NonACDCount = 1;
                    facts.NonACDDuration = 91;
                    facts.NonACDHoldCount = 1;
                    facts.NonACDHoldDuration = 33;
                    facts.CustomerHoldCount = 1;
                    facts.CustomerHoldDuration = 33;
                    facts.HangupTimeStamp = "20200608 125818";
                    facts.CompleteTimeStamp = "20200608 125818";
                    facts.DateKey = 20200608;
                    facts.TimeKey = 125642;

                    this.AssertMock(iDict, facts, $"{iTestName} DeviceFacts {device.Key} Leg {0}");
                    this.AssertFacts(iDict, facts, $"{iTestName} DeviceFacts {device.Key} Leg {0}");

                    iDict.Clear();
                    iDict = null;

                    // Leg 1 is 1008's consult call into the ring group. It has its own
                    // GlobalCallID and a non-empty QueueInteractionKey.
                    dFact = dDict["1008"].Values.ElementAt(1);
                    iDict = dFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67,
                        $"[{iTestName}] Device Fact property count has changed [{iDict.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    facts = new System.Dynamic.ExpandoObject();
                    facts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    facts.InteractionKey = dFact.InteractionKey;
                    facts.QueueInteractionKey = dFact.QueueInteractionKey;
                    facts.OtherPartyDN = 1001;
                    facts.GlobalCallID = "070CB4C0A7C900038FA0";
                    facts.NodeID = 1;
                    facts.DeviceID = 1008;
                    facts.TransferOutCount = 1;
                    // Dial time 10 runs from this leg's TimeKey 12:57:45 to 1001 answering at
                    // 12:57:55. The consult of 23 seconds then lasts until 1008 completes at
                    // 12:58:18.
                    facts.TransferOutDialTime = 10;
                    facts.TransferOutConsultDuration = 23;
                    facts.TransferOutToDevice = 1001;
                    // The consult targeted queue 8501 and reached device 1001. It is counted as
                    // supervised and as ending in a transfer.
                    facts.TransferOutToQueue = 8501;
                    facts.TransferOutWasSupervised = 1;
                    facts.TransferOutResultIsTransferred = 1;
                    facts.HangupTimeStamp = "20200608 125818";
                    facts.CompleteTimeStamp = "20200608 125818";
                    facts.DateKey = 20200608;
                    facts.TimeKey = 125745;

                    this.AssertMock(iDict, facts, $"{iTestName} DeviceFacts {device.Key} Leg {1}");
                    this.AssertFacts(iDict, facts, $"{iTestName} DeviceFacts {device.Key} Leg {1}");

                    iDict.Clear();
                    iDict = null;
                }
                if (device.Key == "1001")
                {
                    // 1001's only leg carries the customer's GlobalCallID and the caller's number
                    // as OtherPartyDN, because the call was transferred to it.
                    dFact = dDict["1001"].Values.ElementAt(0);
                    iDict = dFact.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67,
                        $"[{iTestName}] Device Fact property count has changed [{iDict.Count}]");

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    facts = new System.Dynamic.ExpandoObject();
                    facts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    facts.InteractionKey = dFact.InteractionKey;
                    facts.QueueInteractionKey = dFact.QueueInteractionKey;
                    facts.OtherPartyDN = 6135805903;
                    facts.GlobalCallID = "070CB4C0A7C90003922C";
                    facts.NodeID = 1;
                    facts.DeviceID = 1001;
                    facts.ACDRingingTime = 6;
                    facts.ACDCount = 1;
                    // ACDDuration 43 runs from the answer at 12:57:55 to completion at 12:58:38.
                    // TransferInConsultDuration 23 matches 1008's TransferOutConsultDuration.
                    facts.ACDDuration = 43;
                    facts.TransferInCount = 1;
                    facts.TransferInConsultDuration = 23;
                    facts.TransferInFromDevice = 1008;
                    facts.TransferInWasSupervised = 1;
                    facts.CompleteTimeStamp = "20200608 125838";
                    facts.DateKey = 20200608;
                    facts.TimeKey = 125749;

                    this.AssertMock(iDict, facts, $"{iTestName} DeviceFacts {device.Key} Leg {1}");
                    this.AssertFacts(iDict, facts, $"{iTestName} DeviceFacts {device.Key} Leg {1}");

                    iDict.Clear();
                    iDict = null;
                }
            }

            #endregion
            #region Merged Device Facts

            // Merging collapses the legs to one DeviceFacts per device, so two entries are
            // expected, found by DeviceID.
            List<DeviceFacts> mdFacts = cScenario.MergedDeviceFacts;
            Assert.AreEqual(mdFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mdFacts.Find(item => item.DeviceID == "1008"));
            Assert.IsNotNull(mdFacts.Find(item => item.DeviceID == "1001"));

            foreach (DeviceFacts dev in mdFacts)
            {
                // Matched by DeviceID, so the list's order does not matter.
                if (dev.DeviceID == "1008")
                {
                    iDict = dev.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67,
                        $"[{iTestName}] Device Fact property count has changed [{iDict.Count}]");

                    Assert.IsTrue(dev.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dev.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 1008 entry has a non-empty QueueInteractionKey, although its leg
                    // 0 had none. The value comes from the consult leg.
                    Assert.IsTrue(dev.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // The merged 1008 expectation unites both legs. The NonACD and CustomerHold
                    // fields and TimeKey 125642 come from leg 0, the TransferOut fields come from
                    // leg 1, and neither OtherPartyDN nor GlobalCallID is expected.
                    facts = new System.Dynamic.ExpandoObject();
                    facts.DeviceInteractionKey = dev.DeviceInteractionKey;
                    facts.InteractionKey = dev.InteractionKey;
                    facts.QueueInteractionKey = dev.QueueInteractionKey;
                    facts.NodeID = 1;
                    facts.DeviceID = 1008;
                    facts.CustomerHoldCount = 1;
                    facts.CustomerHoldDuration = 33;
                    facts.NonACDRingingTime = 5;
                    facts.NonACDCount = 1;
                    facts.NonACDDuration = 91;
                    facts.NonACDHoldCount = 1;
                    facts.NonACDHoldDuration = 33;
                    facts.TransferOutCount = 1;
                    facts.TransferOutDialTime = 10;
                    facts.TransferOutConsultDuration = 23;
                    facts.TransferOutToDevice = 1001;
                    facts.TransferOutToQueue = 8501;
                    facts.TransferOutWasSupervised = 1;
                    facts.TransferOutResultIsTransferred = 1;
                    facts.HangupTimeStamp = "20200608 125818";
                    facts.CompleteTimeStamp = "20200608 125818";
                    facts.DateKey = 20200608;
                    facts.TimeKey = 125642;

                    this.AssertMock(iDict, facts, $"{iTestName} MergedDeviceFacts {dev.DeviceID}");
                    this.AssertFacts(iDict, facts, $"{iTestName} MergedDeviceFacts {dev.DeviceID}");

                    // The two merged device expectations are stored under the distinct keys
                    // DeviceFacts1 and DeviceFacts2.
                    mCallBible.Facts.Add("DeviceFacts1", facts);

                    iDict.Clear();
                    iDict = null;
                }
                if (dev.DeviceID == "1001")
                {
                    iDict = dev.ToDictionary();
                    Assert.IsTrue(iDict.Count == 67,
                        $"[{iTestName}] Device Fact property count has changed [{iDict.Count}]");

                    Assert.IsTrue(dev.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dev.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dev.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // A single leg merges to itself: the expected 1001 values are the same as its
                    // per-leg expectation above.
                    facts = new System.Dynamic.ExpandoObject();
                    facts.DeviceInteractionKey = dev.DeviceInteractionKey;
                    facts.InteractionKey = dev.InteractionKey;
                    facts.QueueInteractionKey = dev.QueueInteractionKey;
                    facts.NodeID = 1;
                    facts.DeviceID = 1001;
                    facts.ACDRingingTime = 6;
                    facts.ACDCount = 1;
                    facts.ACDDuration = 43;
                    facts.TransferInCount = 1;
                    facts.TransferInConsultDuration = 23;
                    facts.TransferInFromDevice = 1008;
                    facts.TransferInWasSupervised = 1;
                    facts.CompleteTimeStamp = "20200608 125838";
                    facts.DateKey = 20200608;
                    facts.TimeKey = 125749;

                    this.AssertMock(iDict, facts, $"{iTestName} MergedDeviceFacts {dev.DeviceID}");
                    this.AssertFacts(iDict, facts, $"{iTestName} MergedDeviceFacts {dev.DeviceID}");

                    mCallBible.Facts.Add("DeviceFacts2", facts);

                    iDict.Clear();
                    iDict = null;
                }
            }
            #endregion
        }

        #endregion

    }
}
