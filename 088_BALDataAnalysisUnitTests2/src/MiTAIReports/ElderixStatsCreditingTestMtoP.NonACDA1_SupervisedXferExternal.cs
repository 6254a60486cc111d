/*
 * Checks the facts produced for one call scenario on node 2. In it, an outside caller reaches
 * extension 2601, is held once, and is passed on by a supervised transfer to another outside
 * number. The test loads statistics for the scenario named after this method. It then compares, in
 * turn, the interaction fact, the customer fact, both device legs for 2601 and the single merged
 * device fact against expected values built as ExpandoObject instances. Each expectation goes
 * through AssertMock and AssertFacts with a label naming the fact being checked. The interaction,
 * customer and merged device expectations are also stored in mCallBible.Facts.
 */
using BAL.DataAnalysis;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.UnitTests;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Dynamic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        #region NonACDA1_SupervisedXferExternal... Transfered a direct called to VM. Transfer-out Not Ringing. Connected for 27 seconds.
        [Test]
        public void NonACDA1_SupervisedXferExternal()
        {
            // The 2601 and "2" arguments match the DeviceID and NodeID expected in every device
            // fact below.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");

            // Load runs after the agent setup and before GetStats reads any statistics.
            statsMgr.Load();
            Dictionary<String, String> statsMock;
            dynamic callInfo;

            String thisMethodName = MethodBase.GetCurrentMethod().Name;
            // GetStats receives the current method's name, so the scenario it returns follows this
            // method's name; renaming the method changes that argument.
            MitaiCallStats stats = GetStats(thisMethodName, null);

            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            String testName = $"CallScenarioCrediting.{thisMethodName}";
            InteractionFacts iFact = stats.InteractionFacts;

            statsMock = iFact.ToDictionary(true);
            // The count check fails whenever InteractionFacts gains or loses a property, so the
            // expectations here must be revisited when that fact's shape changes; 6 properties are
            // expected.
            Assert.IsTrue(statsMock.Count == 6, $"[{testName}] Interaction Fact property count has changed [{statsMock.Count}]");
            callInfo = new ExpandoObject();
            callInfo.InteractionID = iFact.InteractionID;
            callInfo.ANI = "6135555001";

            callInfo.DNIS = "2601";

            // The call spans 11:26:03 to 11:27:13, 70 seconds in all; these stamps reappear as the
            // customer offered time and the device hangup and complete times.
            callInfo.StartTime = "20200422 112603";
            callInfo.EndTime = "20200422 112713";
            callInfo.CallerID = "Rogers";
            AssertMock(statsMock, callInfo, $"{testName} InteractionFact");
            AssertFacts(statsMock, callInfo, $"{testName} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", callInfo);

            iFact = null;
            statsMock.Clear();
            statsMock = null;
            CustomerFacts cFact = stats.CustomerFacts;
            statsMock = cFact.ToDictionary();

            // The key is generated, so only its being non-empty is asserted.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");

            Assert.IsTrue(statsMock.Count == 13, $"[{testName}] CustomerFact Fact property count has changed [{statsMock.Count}]");

            callInfo = new ExpandoObject();
            callInfo.InteractionKey = cFact.InteractionKey;     // This value is found in the results and NOT able to be compared
            callInfo.CallerNumber = "6135555001";
            callInfo.OtherPartyDN = "2601";
            callInfo.IsInternal = false;
            // One hold of 27 seconds; the same count and duration are expected again as NonACDHold
            // and CustomerHold values on the answering leg and on the merged fact.
            callInfo.HoldCount = 1;
            callInfo.HoldDuration = 27;
            callInfo.GlobalCallID = "3B45F580D65B003240D0";
            callInfo.OfferedTimeStamp = "20200422 112603";
            // Answered 9 seconds after the 112603 offer, which is the NonACDRingingTime of 9
            // expected on the first device leg.
            callInfo.AnsweredTimeStamp = "20200422 112612";
            // DateKey and TimeKey are the date and time halves of OfferedTimeStamp as integers:
            // 20200422 and 112603.
            callInfo.DateKey = 20200422;
            callInfo.TimeKey = 112603;
            AssertMock(statsMock, callInfo, $"{testName} CustomerFact");
            AssertFacts(statsMock, callInfo, $"{testName} CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", callInfo);
            cFact = null;
            statsMock.Clear();
            statsMock = null;

            // No queue facts are expected, which agrees with every device leg below having an
            // empty QueueInteractionKey.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts;

            allDevicesFacts = stats.DeviceFacts;

            // One device, 2601, is expected, holding two legs: the answered leg read at index 0
            // and the transfer-out leg read at index 1.
            Assert.AreEqual(allDevicesFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(allDevicesFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");

            // Agent Leg
            foreach (KeyValuePair<String, Dictionary<String, DeviceFacts>> extensionLegs1 in allDevicesFacts)
            {
                // Only key 2601 is present after the assertions above, so this body runs once and
                // checks both legs by position.
                if (extensionLegs1.Key == "2601")
                {
                    DeviceFacts dFact = allDevicesFacts["2601"].Values.ElementAt(0);
                    statsMock = dFact.ToDictionary();

                    Assert.IsTrue(statsMock.Count == 67, $"[{testName}] Device Fact property count has changed [{statsMock.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    callInfo = new ExpandoObject();
                    callInfo.DeviceInteractionKey = dFact.DeviceInteractionKey;     // This value is found in the results and NOT able to be compared
                    callInfo.InteractionKey = dFact.InteractionKey;                 // This value is found in the results and NOT able to be compared
                    callInfo.QueueInteractionKey = dFact.QueueInteractionKey;       // This value is found in the results and NOT able to be compared

                    // The first leg's other party is the original caller, the same number as
                    // CallerNumber in the customer fact.
                    callInfo.OtherPartyDN = "6135555001";

                    callInfo.GlobalCallID = "3B45F580D65B003240D0";
                    callInfo.NodeID = "2";
                    callInfo.DeviceID = "2601";
                    callInfo.NonACDRingingTime = 9;
                    callInfo.NonACDCount = 1;
                    // NonACDDuration 61 runs from answer to hangup: 112612 to 112713 is 61
                    // seconds, while the 9 ringing seconds before it are counted separately.
                    callInfo.NonACDDuration = 61;
                    callInfo.NonACDHoldCount = 1;
                    callInfo.NonACDHoldDuration = 27;
                    callInfo.CustomerHoldCount = 1;
                    callInfo.CustomerHoldDuration = 27;
                    callInfo.HangupTimeStamp = "20200422 112713";
                    callInfo.CompleteTimeStamp = "20200422 112713";
                    callInfo.DateKey = 20200422;
                    callInfo.TimeKey = 112603;
                    AssertMock(statsMock, callInfo, $"{testName} DeviceFact Legs {dFact.DeviceID} part {1}");
                    AssertFacts(statsMock, callInfo, $"{testName} DeviceFact Legs {dFact.DeviceID} part {1}");
                    statsMock.Clear();
                    statsMock = null;
                    // The second leg has a different GlobalCallID from the first, and its other
                    // party is the transfer target.
                    dFact = allDevicesFacts["2601"].Values.ElementAt(1);
                    statsMock = dFact.ToDictionary();
                    Assert.IsTrue(statsMock.Count == 67, $"[{testName}] Device Fact property count has changed [{statsMock.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    callInfo = new ExpandoObject();
                    callInfo.DeviceInteractionKey = dFact.DeviceInteractionKey;     // This value is found in the results and NOT able to be compared
                    callInfo.InteractionKey = dFact.InteractionKey;                 // This value is found in the results and NOT able to be compared
                    callInfo.QueueInteractionKey = dFact.QueueInteractionKey;       // This value is found in the results and NOT able to be compared

                    callInfo.OtherPartyDN = "6135556001";

                    callInfo.GlobalCallID = "E65DAB6BB9020CC102CA";
                    callInfo.NodeID = "2";
                    callInfo.DeviceID = "2601";

                    callInfo.TransferOutDialTime = 8;
                    callInfo.TransferOutCount = 1;
                    // Dial time 8 plus consult 19 gives 27 seconds. That matches this leg's span
                    // from TimeKey 112646 to hangup at 112713.
                    callInfo.TransferOutConsultDuration = 19;
                    callInfo.TransferOutToDevice = "6135556001";
                    callInfo.TransferOutWasSupervised = 1;
                    callInfo.TransferOutResultIsTransferred = 1;
                    callInfo.HangupTimeStamp = "20200422 112713";
                    callInfo.CompleteTimeStamp = "20200422 112713";
                    callInfo.DateKey = 20200422;
                    // TimeKey 112646 is this leg's own start, later than the 112603 used for the
                    // first leg and the interaction.
                    callInfo.TimeKey = 112646;
                    AssertMock(statsMock, callInfo, $"{testName} DeviceFact Legs {dFact.DeviceID} part {2}");
                    AssertFacts(statsMock, callInfo, $"{testName} DeviceFact Legs {dFact.DeviceID} part {2}");
                    statsMock.Clear();
                    statsMock = null;
                }
            }

            List<DeviceFacts> mergedDFacts = stats.MergedDeviceFacts;


            // There are 1 device(s) involved in the 1 interaction
            Assert.AreEqual(mergedDFacts.Count, 1, "MergedDevicesFacts.Count");
            // Find returns null when no merged fact has DeviceID 2601, so this fails before the
            // loop below could skip its checks without notice.
            Assert.IsNotNull(mergedDFacts.Find(item => item.DeviceID == "2601"));


            // Merge Dev 2601
            foreach (DeviceFacts deviceFacts in mergedDFacts)
                if (deviceFacts.DeviceID == "2601")
                {
                    // Validate this device - 1 Leg specific Asserts
                    statsMock = deviceFacts.ToDictionary();
                    Assert.IsTrue(statsMock.Count == 67, $"[{testName}] Device Fact property count has changed [{statsMock.Count}]");
                    Assert.IsTrue(deviceFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    callInfo = new ExpandoObject();
                    callInfo.DeviceInteractionKey = deviceFacts.DeviceInteractionKey;     // This value is found in the results and NOT able to be compared
                    callInfo.InteractionKey = deviceFacts.InteractionKey;                 // This value is found in the results and NOT able to be compared
                    callInfo.QueueInteractionKey = deviceFacts.QueueInteractionKey;       // This value is found in the results and NOT able to be compared

                    // The merged expectation combines the first leg's NonACD and customer hold
                    // values with the second leg's transfer-out values. It leaves out OtherPartyDN
                    // and GlobalCallID, which differ between the legs.
                    callInfo.NodeID = "2";
                    callInfo.DeviceID = "2601";
                    callInfo.NonACDRingingTime = 9;
                    callInfo.NonACDCount = 1;
                    callInfo.NonACDDuration = 61;
                    callInfo.NonACDHoldCount = 1;
                    callInfo.NonACDHoldDuration = 27;

                    callInfo.TransferOutResultIsTransferred = 1;
                    callInfo.CustomerHoldCount = 1;
                    callInfo.CustomerHoldDuration = 27;
                    callInfo.TransferOutDialTime = 8;
                    callInfo.TransferOutCount = 1;
                    callInfo.TransferOutConsultDuration = 19;
                    callInfo.TransferOutToDevice = "6135556001";
                    callInfo.TransferOutWasSupervised = 1;

                    callInfo.HangupTimeStamp = "20200422 112713";
                    callInfo.CompleteTimeStamp = "20200422 112713";
                    callInfo.DateKey = 20200422;
                    // The merged TimeKey keeps the first leg's 112603, not the transfer leg's
                    // 112646.
                    callInfo.TimeKey = 112603;
                    AssertMock(statsMock, callInfo, $"{testName} Merged DeviceFact {deviceFacts.DeviceID}");
                    AssertFacts(statsMock, callInfo, $"{testName} Merged DeviceFact {deviceFacts.DeviceID}");
                    // Only the merged device expectation is stored under DeviceFacts; the per-leg
                    // expectations are checked but not recorded.
                    mCallBible.Facts.Add("DeviceFacts", callInfo);
                    statsMock.Clear();
                    statsMock = null;
                }
        }
        #endregion NonACDA1_SupervisedXferExternal... Transfered a direct called to VM. Transfer-out Not Ringing. Connected for 27 seconds.
    }
}
