/*
 * Checks call-statistics crediting for one recorded call scenario. It adds an agent at 2601, a
 * messaging port 1402 and a queue to the test configuration, loads the stats manager and fetches
 * the stats stored under this test method's name. It then checks each fact set it produces against
 * expected values. Each fact is flattened with ToDictionary, its property count is pinned, and the
 * expected values are built in an ExpandoObject and passed to AssertMock and AssertFacts. The
 * expected values trace a call that reaches 1402, is transferred to 2601, is answered there and
 * gets the same account code twice, with no queue facts. Expected interaction, customer,
 * classification and merged device facts are recorded in mCallBible.Facts under distinct keys.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Linq;
using NUnit.Framework;
using System.Dynamic;
using System.Reflection;
using jaltaRen.Framework.ContactCenterManagement.DataAccess;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using BAL.DataAnalysis.UnitTests2.MiTAIReports;

using static jaltaRen.BAL.DataAnalysis.Devices.Global;
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports {
    /// <summary>
    ///  MediaserverToPhone, Elderix CallStatsTask Crediting tests.
    /// 
    /// </summary>
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {

      
        #region MisCallScenarios
               
        [Test]
        public void NonACD_SameClassCode_X2()
        {
            dynamic props = new ExpandoObject();
            // The "9" passed here reappears as the expected NodeID of every 2601 device fact
            // below, and mediaserver "7" for port 1402 reappears as the NodeID "7" of the 1402
            // facts. Changing either side alone breaks those assertions.
            yf.AddAgent(YoursiteDS, 2601, true, true, "9");
            yf.AddMessagingPort(YoursiteDS, mMediaservers["7"].PKey, "1402");
            yf.AddQueueToMedia(YoursiteDS, mMediaservers["7"], "P601", "6601");

            // The test keeps this order: configuration entries first, then Load, then GetStats.
            statsMgr.Load();

            // The stats are looked up by the current method's name, so renaming this test changes
            // which stored stats it reads.
            MitaiCallStats mitaiStats = GetStats(MethodBase.GetCurrentMethod().Name);
            Assert.IsNotNull(mitaiStats, "Stats is NULL");

            Assert.IsNotNull(mitaiStats.DeviceMgr, "DeviceMgr is NULL");

            // This prefix goes into every assertion label and evaluates to
            // "CallScenarioCrediting.NonACD_SameClassCode_X2".
            string m_Check = string.Format("CallScenarioCrediting.{0}", MethodBase.GetCurrentMethod().Name);

            #region InteractionFact
            //Interaction Fact Asserts
            InteractionFacts factInteraction = mitaiStats.InteractionFacts;
            // The count of 6 pins the flattened shape of the interaction fact. Adding or removing
            // a property fails here first, with the new count in the message.
            Dictionary<string, string> factProps = factInteraction.ToDictionary(true);
            Assert.IsTrue(factProps.Count == 6, 
                string.Format("[{0}] Interaction Fact property count has changed [{1}]", m_Check,factProps.Count)); 

            props = new ExpandoObject();
            // Key fields are copied from the actual fact, so the comparison below cannot catch a
            // wrong key value.
            props.InteractionID = factInteraction.InteractionID;
            props.ANI = "6135550142";
            props.DNIS = "1402";
            // Timestamps are "yyyyMMdd HHmmss" text. Start 124353 to end 124444 spans 51 seconds.
            props.StartTime = "20200413 124353";
            props.EndTime = "20200413 124444";
            props.CallerID = "Example Caller";
            // Each expected section is checked twice, first by AssertMock and then by AssertFacts,
            // with the same flattened properties, expected object and label.
            AssertMock(factProps, props, string.Format("{0} InteractionFact", m_Check));
            AssertFacts(factProps, props, string.Format("{0} InteractionFact", m_Check));
            
            // Only the expected values are stored, under the key "InteractionFacts". Every key
            // this test adds to mCallBible.Facts is distinct.
            mCallBible.Facts.Add("InteractionFacts", props);
            factInteraction = null;
            // factProps is reused for each later fact, so it is cleared and reset before the next
            // ToDictionary result is assigned.
            factProps.Clear();
            factProps = null;
            #endregion InteractionFact


            #region CustomerFact
            //Customer Fact Asserts
            var factCustomer = mitaiStats.CustomerFacts;
            factProps = factCustomer.ToDictionary();
            // The key is checked against Guid.Empty here because the expected object below copies
            // it from the fact itself and so cannot detect an empty key.
            Assert.IsTrue(factCustomer.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(factProps.Count == 13, 
                string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", m_Check,factProps.Count)); 
            props = new ExpandoObject();
            props.InteractionKey = factCustomer.InteractionKey;
            props.CallerNumber = "6135550142";
            // The customer's other party is the transfer target 2601, not the first device 1402.
            props.OtherPartyDN = "2601";
            props.IsInternal = false;
            // This GlobalCallID matches the 2601 device leg and both classification facts, while
            // the two 1402 legs carry other IDs.
            props.GlobalCallID = "3B45F580D65B0509C025";
            props.OfferedTimeStamp = "20200413 124353";
            // OfferedTimeStamp 124353 to this 124357 gives the 4 seconds of NonACDRingingTime
            // expected on 2601. From here to CompletedTimeStamp 124444 gives its NonACDDuration of
            // 47.
            props.AnsweredTimeStamp = "20200413 124357";
            props.CompletedTimeStamp = "20200413 124444";
            // DateKey and TimeKey are the date and time halves of OfferedTimeStamp as integers.
            // The same TimeKey 124353 is expected on every device fact below.
            props.DateKey = 20200413;
            props.TimeKey = 124353;
            AssertMock(factProps, props, string.Format("{0} CustomerFact", m_Check));
            AssertFacts(factProps, props, string.Format("{0} CustomerFact", m_Check));

            mCallBible.Facts.Add("CustomerFacts", props);
            factCustomer = null;
            factProps.Clear();
            factProps = null;
            #endregion CustomerFact

            #region QueueFact (should be 0)
            //Queue Fact Asserts
            Assert.AreEqual(mitaiStats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            #endregion  QueueFact

            #region DeviceFact
            //Device Fact Asserts
            Dictionary<string, Dictionary<string, DeviceFacts>> factDevices = mitaiStats.DeviceFacts;

            // Outer keys are device IDs, and each inner dictionary holds one fact per leg: two
            // legs for 1402 and one for 2601.
            Assert.AreEqual(factDevices.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(factDevices.ContainsKey("1402"), "AllDevicesFacts.ContainsKey(1402)");
            Assert.AreEqual(factDevices["1402"].Values.Count, 2, "AllDevicesFacts[1402].Values.Count");
            Assert.IsTrue(factDevices.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(factDevices["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");
            
            // Each branch below handles one known key. Both keys were asserted present and the
            // outer count is 2, so no other key reaches the loop.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> dFactDevices in factDevices)
            {
                DeviceFacts dFact;
                if (dFactDevices.Key == "1402")
                {
                    // The test expects the first enumerated leg of 1402 to be the NonACD leg and
                    // the second to be the transfer-out leg. The inner dictionary's enumeration
                    // order therefore decides which set of assertions applies to which leg.
                    dFact = factDevices["1402"].Values.ElementAt(0);
                    factProps = dFact.ToDictionary();
                    // Every device fact, per leg or merged, is pinned at 67 flattened properties.
                    Assert.IsTrue(factProps.Count == 67,
                        string.Format("[{0}] Device Fact property count has changed [{1}]", m_Check, factProps.Count));
                    // The interaction keys must be set and the queue key must stay empty, since no
                    // queue took part in this call.
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    props = new ExpandoObject();
                    props.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    props.InteractionKey = dFact.InteractionKey;
                    props.QueueInteractionKey = dFact.QueueInteractionKey;
                    // In the first leg the external caller is on 1402 from 124353 to the hangup at
                    // 124354. That gives NonACDCount 1 and NonACDDuration 1.
                    props.OtherPartyDN = "6135550142";
                    props.GlobalCallID = "3B45F580D65B0509C015";
                    props.NodeID = "7";
                    props.DeviceID = "1402";
                    props.NonACDCount = 1;
                    props.NonACDDuration = 1;
                    props.HangupTimeStamp = "20200413 124354";
                    props.CompleteTimeStamp = "20200413 124354";
                    props.DateKey = 20200413;
                    props.TimeKey = 124353;
                    AssertMock(factProps, props, string.Format("{0} DeviceFact Legs", m_Check));
                    AssertFacts(factProps, props, string.Format("{0} DeviceFact Legs", m_Check));
                    factProps.Clear();
                    factProps = null;

                    dFact = factDevices["1402"].Values.ElementAt(1);
                    factProps = dFact.ToDictionary();
                    Assert.IsTrue(factProps.Count == 67,
                        string.Format("[{0}] Device Fact property count has changed [{1}]", m_Check, factProps.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    props = new ExpandoObject();
                    props.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    props.InteractionKey = dFact.InteractionKey;
                    props.QueueInteractionKey = dFact.QueueInteractionKey;
                    // In the second leg 1402 is joined to 2601 and credited with one completed
                    // transfer out, with no NonACD counts on this leg.
                    props.OtherPartyDN = "2601";
                    props.GlobalCallID = "3B45F580D65B0509C01F"; ;
                    props.NodeID = "7";
                    props.DeviceID = "1402";
                    props.TransferOutCount = 1;
                    props.TransferOutToDevice = "2601";
                    props.TransferOutResultIsTransferred = 1;
                    props.HangupTimeStamp = "20200413 124354";
                    props.CompleteTimeStamp = "20200413 124354";
                    props.DateKey = 20200413;
                    props.TimeKey = 124353;
                    AssertMock(factProps, props, string.Format("{0} DeviceFact Legs", m_Check));
                    AssertFacts(factProps, props, string.Format("{0} DeviceFact Legs", m_Check));
                    factProps.Clear();
                    factProps = null;
                }
                if (dFactDevices.Key == "2601")
                {
                    dFact = factDevices["2601"].Values.ElementAt(0);

                    factProps = dFact.ToDictionary();
                    Assert.IsTrue(factProps.Count == 67,
                       string.Format("[{0}] Device Fact property count has changed [{1}]", m_Check, factProps.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    props = new ExpandoObject();
                    props.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    props.InteractionKey = dFact.InteractionKey;
                    props.QueueInteractionKey = dFact.QueueInteractionKey;
                    props.OtherPartyDN = "6135550142";
                    props.GlobalCallID = "3B45F580D65B0509C025";
                    // 2601 is the only device on node "9" and the only one with ringing time. Its
                    // transfer-in fields mirror the transfer-out fields of 1402.
                    props.NodeID = "9";
                    props.DeviceID = "2601";
                    props.NonACDRingingTime = 4;
                    props.NonACDCount = 1;
                    // 47 is answered 124357 to hangup 124444, matching the customer fact's
                    // answered and completed times.
                    props.NonACDDuration = 47;
                    props.TransferInCount = 1;
                    props.TransferInFromDevice = "1402";
                    props.TransferInWasComplete = 1;
                    props.HangupTimeStamp = "20200413 124444";
                    props.CompleteTimeStamp = "20200413 124444";
                    props.DateKey = 20200413;
                    props.TimeKey = 124353;
                    AssertMock(factProps, props, string.Format("{0} DeviceFact Legs", m_Check));

                    AssertFacts(factProps, props, string.Format("{0} DeviceFact Legs", m_Check));
                    factProps.Clear();
                    factProps = null;

                }

            }
            #endregion DeviceFact
            #region ClassificationFact
            //Classification Fact Asserts
            List<ClassificationFacts> factClass = mitaiStats.ClassificationFacts;
            // Two classification facts are expected, both with account code "102" from 2601. A
            // repeated identical code is kept as a separate fact rather than combined.
            Assert.AreEqual(factClass.Count, 2, string.Format("{0} AllClassificationFacts.Count Expected 2 was {1} ", m_Check, factClass.Count)); 
            // The first list entry is expected to be the earlier code, entered at 124420.
            ClassificationFacts factClassification = factClass.ElementAt(0);
            Assert.IsTrue(factClassification.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            // ClassificationID is copied into the expected object below, so this check is what
            // guards it against being empty.
            Assert.IsTrue(factClassification.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            factProps = factClassification.ToDictionary();
            Assert.IsTrue(factProps.Count == 11,
                string.Format("[{0}] ClassificationFacts property count has changed [{1}]", m_Check, factProps.Count)); 

            props = new ExpandoObject();
            props.InteractionKey = factClassification.InteractionKey;
            props.ClassificationID = factClassification.ClassificationID;
            props.AccountCode = "102";
            props.DeviceID = "2601";
            props.DeviceNodeID = "9";
            props.CodeEnteredTimeStamp = "20200413 124420";
            props.DateKey = 20200413;
            // TimeKey 124419 is one second before CodeEnteredTimeStamp 124420. The second fact
            // shows the same gap (124433 against 124434).
            props.TimeKey = 124419;
            props.GlobalCallID = "3B45F580D65B0509C025";
            AssertMock(factProps, props, string.Format("{0} ClassificationFact", m_Check));
            AssertFacts(factProps, props, string.Format("{0} ClassificationFact", m_Check));

            // The two classification expectations are stored under numbered keys, in list order.
            mCallBible.Facts.Add("ClassificationFacts1", props);
            factProps.Clear();
            factProps = null;
            // The second entry must be the later code, entered at 124434, with the same account
            // code and device.
            factClassification = factClass.ElementAt(1);
            Assert.IsTrue(factClassification.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(factClassification.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            factProps = factClassification.ToDictionary();
            Assert.IsTrue(factProps.Count == 11,
                string.Format("[{0}] ClassificationFacts property count has changed [{1}]", m_Check, factProps.Count)); 
            props = new ExpandoObject();
            props.InteractionKey = factClassification.InteractionKey;
            props.ClassificationID = factClassification.ClassificationID;
            props.AccountCode = "102";
            props.DeviceID = "2601";
            props.DeviceNodeID = "9";
            props.CodeEnteredTimeStamp = "20200413 124434";
            props.DateKey = 20200413;
            props.TimeKey = 124433;
            props.GlobalCallID = "3B45F580D65B0509C025";
            AssertMock(factProps, props, string.Format("{0} ClassificationFact", m_Check));
            AssertFacts(factProps, props, string.Format("{0} ClassificationFact", m_Check));
            mCallBible.Facts.Add("ClassificationFacts2", props);
            factProps.Clear();
            factProps = null;
            #endregion  ClassificationFact

            #region MergedDeviceFact

            // Merged facts hold one fact per device, so there are 2 entries where the per-leg
            // dictionaries held 3 legs.
            List<DeviceFacts> factDevicesM = mitaiStats.MergedDeviceFacts;
            Assert.AreEqual(factDevicesM.Count, 2, "MergedDevicesFacts.Count");
            // Both device IDs must be present before the loop, so each branch below is known to
            // run.
            Assert.IsNotNull(factDevicesM.Find(item => item.DeviceID == "1402"));
            Assert.IsNotNull(factDevicesM.Find(item => item.DeviceID == "2601"));
            foreach (DeviceFacts dFactD in factDevicesM)
            {          
                if (dFactD.DeviceID == "1402")
                {
                    factProps = dFactD.ToDictionary();
                    Assert.IsTrue(factProps.Count == 67,
                       string.Format("[{0}] Device Fact property count has changed [{1}]", m_Check, factProps.Count));
                    Assert.IsTrue(dFactD.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactD.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactD.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    // The merged 1402 fact combines the NonACD counts of its first leg with the
                    // transfer-out counts of its second. Its expected object sets no OtherPartyDN
                    // or GlobalCallID.
                    props = new ExpandoObject();
                    props.DeviceInteractionKey = dFactD.DeviceInteractionKey;
                    props.InteractionKey = dFactD.InteractionKey;
                    props.QueueInteractionKey = dFactD.QueueInteractionKey;
                    props.NodeID = "7";
                    props.DeviceID = "1402";
                    props.NonACDCount = 1;
                    props.NonACDDuration = 1;
                    props.TransferOutCount = 1;
                    props.TransferOutToDevice = "2601";
                    props.TransferOutResultIsTransferred = 1;
                    props.HangupTimeStamp = "20200413 124354";
                    props.CompleteTimeStamp = "20200413 124354";
                    props.DateKey = 20200413;
                    props.TimeKey = 124353;
                    AssertMock(factProps, props, string.Format("{0} Merged DeviceFact", m_Check));
                    AssertFacts(factProps, props, string.Format("{0} Merged DeviceFact", m_Check));
                    // Only merged device facts are recorded in mCallBible.Facts; the per-leg
                    // expectations above are not.
                    mCallBible.Facts.Add("DeviceFacts1", props);

                    factProps.Clear();
                    factProps = null;
                }
                if (dFactD.DeviceID == "2601")
                {
                   
                    factProps = dFactD.ToDictionary();
                    Assert.IsTrue(factProps.Count == 67,
                       string.Format("[{0}] Device Fact property count has changed [{1}]", m_Check, factProps.Count));
                    Assert.IsTrue(dFactD.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactD.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactD.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    // The merged 2601 fact expects the same counts and timestamps as its single
                    // leg, again with no OtherPartyDN or GlobalCallID set in the expected object.
                    props = new ExpandoObject();
                    props.DeviceInteractionKey = dFactD.DeviceInteractionKey;
                    props.InteractionKey = dFactD.InteractionKey;
                    props.QueueInteractionKey = dFactD.QueueInteractionKey;
                    props.NodeID = "9";
                    props.DeviceID = "2601";
                    props.NonACDRingingTime = 4;
                    props.NonACDCount = 1;
                    props.NonACDDuration = 47;
                    props.TransferInCount = 1;
                    props.TransferInFromDevice = "1402";
                    props.TransferInWasComplete = 1;
                    props.HangupTimeStamp = "20200413 124444";
                    props.CompleteTimeStamp = "20200413 124444";
                    props.DateKey = 20200413;
                    props.TimeKey = 124353;
                    AssertMock(factProps, props, string.Format("{0} Merged DeviceFact", m_Check));
                    AssertFacts(factProps, props, string.Format("{0} Merged DeviceFact", m_Check));
                    // The keys "DeviceFacts1" and "DeviceFacts2" follow device ID rather than list
                    // position, so each is added once whatever order the merged list has.
                    mCallBible.Facts.Add("DeviceFacts2", props);
                    factProps.Clear();
                    factProps = null;
                }

            }
            #endregion MergedDeviceFact

        }
        #endregion MiscCallScenarios
    }
}
