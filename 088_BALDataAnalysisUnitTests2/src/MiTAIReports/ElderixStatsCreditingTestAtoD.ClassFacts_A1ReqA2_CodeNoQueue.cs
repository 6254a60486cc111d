/*
 * An NUnit test that sets up two agents and one queue, loads the call statistics, and checks each
 * family of facts built for a single call: interaction, customer, queue, per-device, merged device
 * and classification. Each fact is turned into a property dictionary, its property count and key
 * fields are asserted, and an ExpandoObject holding the expected values is passed with it to
 * AssertMock and AssertFacts from the parent class. The expected mocks for the interaction,
 * customer, queue, merged device and classification facts are then stored in the shared
 * mCallBible.Facts; the unmerged device mocks are only compared. Many expected durations are
 * differences between the expected timestamps, so changing one time usually means changing several
 * values.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The test checks a call with a single queue fact, two device legs and one classification
        /// fact.
        /// </summary>
        [Test]
        public void ClassFacts_A1ReqA2_CodeNoQueue()
        {
            // Agents 2053 and 2611 and queue 5260 set up here are the same IDs that the device,
            // merged device, queue and classification assertions look up below.
            yf.AddAgent(Global.YoursiteDS, 2053);
            yf.AddAgent(Global.YoursiteDS, 2611);
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "5260");

            statsMgr.Load();
            // The test's own method name selects the stats through GetStats and also prefixes
            // every failure label, so renaming the method changes both.
            string methodName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(methodName);
            Assert.IsNotNull(stats);
            string elderixFactTest = string.Format("CallScenarioCrediting.{0}", methodName);
            //Interaction
            dynamic interactionMock = new ExpandoObject();

            var iFact = stats.InteractionFacts;

            // Only the interaction fact is flattened with the true argument, and the expected
            // count of 6 below was taken with that form of the call.
            var iPropList = iFact.ToDictionary(true);

            // The count check fails as soon as a property is added to or removed from the fact
            // type. Here it equals the six properties the mock sets.
            Assert.IsTrue(iPropList.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", elderixFactTest, iPropList.Count));

            //Setup Object to be tested against
            interactionMock = new ExpandoObject();
            // InteractionID is read back from the fact itself, so only the remaining five values
            // are real expectations.
            interactionMock.InteractionID = iFact.InteractionID;
            interactionMock.StartTime = "20210520 082105";
            interactionMock.EndTime = "20210520 082630";
            interactionMock.DNIS = "01632960123";
            interactionMock.ANI = "07700900123";
            interactionMock.CallerID = "Private Name";

            // Both helpers get the same dictionary, mock and label; the label tells which fact
            // failed.
            AssertMock(iPropList, interactionMock, string.Format("{0} InteractionFact", elderixFactTest));
            AssertFacts(iPropList, interactionMock, string.Format("{0} InteractionFact", elderixFactTest));


            // The expected interaction values are kept in the shared call collection under a fixed
            // name.
            mCallBible.Facts.Add("InteractionFacts", interactionMock);
            //Mops
            iFact = null;
            iPropList.Clear();
            iPropList = null;

            //Customer
            dynamic customerMock = new ExpandoObject();

            var cFact = stats.CustomerFacts;

            var cPropList = cFact.ToDictionary();

            // InteractionKey is checked for non-empty here because copying it into the mock below
            // makes the comparison of that field always succeed.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // The customer fact has 13 properties, but the mock below sets only ten of them.
            Assert.IsTrue(cPropList.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", elderixFactTest, cPropList.Count));

            //Setup Object to be tested against
            customerMock = new ExpandoObject();
            // Both keys are copied from the fact, so their only real check is the non-empty test
            // above.
            customerMock.InteractionKey = cFact.InteractionKey;
            customerMock.GlobalCallID = cFact.GlobalCallID;
            customerMock.OtherPartyDN = "2611";
            customerMock.CallerNumber = "07700900123";
            customerMock.OfferedTimeStamp = "20210520 082105";
            customerMock.DateKey = "20210520";
            // Answered 39 seconds after the offered stamp (082105 to 082144); the queue fact's
            // TimeToAnswer below expects the same 39.
            customerMock.AnsweredTimeStamp = "20210520 082144";
            customerMock.CompletedTimeStamp = "20210520 082630";
            customerMock.HangUpTimeStamp = "20210520 082630";
            // TimeKey is the time part of the offered stamp with its leading zero dropped:
            // "082105" becomes "82105".
            customerMock.TimeKey = "82105";

            AssertMock(cPropList, customerMock, string.Format("{0} CustomerFact", elderixFactTest));
            AssertFacts(cPropList, customerMock, string.Format("{0} CustomerFact", elderixFactTest));
            mCallBible.Facts.Add("CustomerFacts", customerMock);

            //Mops
            cFact = null;
            cPropList.Clear();
            cPropList = null;
            //Queue
            var qFacts = stats.QueueFacts;

            // Exactly one queue fact group is expected, and it must be keyed by queue 5260 and
            // hold a single leg.
            Assert.AreEqual(1, qFacts.Count, "AllQueueFacts.Count");

            Assert.IsTrue(qFacts.ContainsKey("5260"), "AllQueueFacts.ContainsKey(5260)");
            Assert.AreEqual(1, qFacts["5260"].Values.Count, "AllQueueFacts[5260].Values.Count");

            int idx = 1;
            dynamic qFactMock;
            foreach (var qPair in qFacts)
            {
                if (qPair.Key == "5260")
                {
                    // The earlier assertion that this group has one value makes ElementAt(0) its
                    // only leg.
                    var aQFactLeg = qFacts[qPair.Key].Values.ElementAt(0);
                    var qPropList = aQFactLeg.ToDictionary();

                    // A queue fact has 36 properties, and the mock names only the ones that hold a
                    // value in this scenario.
                    Assert.IsTrue(qPropList.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", elderixFactTest, qPropList.Count));
                    Assert.IsTrue(aQFactLeg.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(aQFactLeg.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    //Setup Object to be tested against
                    qFactMock = new ExpandoObject();
                    // Generated keys are copied from the leg, so the non-empty checks above are
                    // their only test.
                    qFactMock.QueueInteractionKey = aQFactLeg.QueueInteractionKey;
                    qFactMock.InteractionKey = aQFactLeg.InteractionKey;
                    qFactMock.NodeID = "1";
                    qFactMock.QueueID = "5260";
                    // 39 seconds, from the offered stamp 082105 to the answered stamp 082144 in
                    // the customer mock.
                    qFactMock.TimeToAnswer = "39";
                    qFactMock.AnswerCount = "1";
                    // One requeue matches the ACDRequeueCount of 1 expected on device 2053 below.
                    qFactMock.RequeueCount = "1";
                    qFactMock.AgentGroup1 = "5595";
                    qFactMock.OfferedToAgentGroup1TimeStamp = "20210520 082105";
                    qFactMock.AnsweringAgentGroup = "5595";
                    qFactMock.DateKey = "20210520";
                    qFactMock.TimeKey = "82105";

                    AssertMock(qPropList, qFactMock, string.Format("{0} QueueFact Leg 1 {1}", elderixFactTest, qPair.Key));
                    AssertFacts(qPropList, qFactMock, string.Format("{0} QueueFact Leg 1 {1}", elderixFactTest, qPair.Key));
                    // With one queue leg this yields the name QueueFacts1 and leaves idx at 2. idx
                    // is set back to 1 before the merged devices are numbered.
                    mCallBible.Facts.Add(string.Format("QueueFacts{0}", idx++), qFactMock);
                    //mops
                    qPropList.Clear();
                    qPropList = null;
                }
            }

            // Device
            var dFacts = stats.DeviceFacts;
            // Two device groups are expected, one per agent, each holding a single leg.
            Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("2053"), "AllDevicesFacts.ContainsKey(2053)");
            Assert.AreEqual(dFacts["2053"].Values.Count, 1, "AllDevicesFacts[2611].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("2611"), "AllDevicesFacts.ContainsKey(2611)");
            Assert.AreEqual(dFacts["2611"].Values.Count, 1, "AllDevicesFacts[2611].Values.Count");
            foreach (var dPair in dFacts)
            {
                if (dPair.Key == "2053")
                {
                    // Each group holds one leg, so ElementAt(0) picks it.
                    var aDFactLeg = dFacts[dPair.Key].Values.ElementAt(0);
                    var dPropList = aDFactLeg.ToDictionary();

                    Assert.IsTrue(dPropList.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", elderixFactTest, dPropList.Count));
                    Assert.IsTrue(aDFactLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(aDFactLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Both device legs must carry a queue key as well as the interaction key.
                    Assert.IsTrue(aDFactLeg.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    //Setup Object to be tested against
                    dynamic deviceMock = new ExpandoObject();

                    deviceMock.DeviceInteractionKey = aDFactLeg.DeviceInteractionKey;
                    deviceMock.InteractionKey = aDFactLeg.InteractionKey;
                    deviceMock.QueueInteractionKey = aDFactLeg.QueueInteractionKey;
                    deviceMock.GlobalCallID = "FC886C3CE28A0D590B4E";
                    deviceMock.NodeID = "1";
                    deviceMock.DeviceID = "2053";
                    deviceMock.ACDRequeueCount = "1";
                    // 35 seconds, from the offered time 082105 to this leg's completion at 082140.
                    deviceMock.ACDRequeueTime = "35";
                    deviceMock.CompleteTimeStamp = "20210520 082140";
                    deviceMock.DateKey = "20210520";
                    // Device 2053's TimeKey comes from the call's offered time, 082105, while
                    // device 2611's comes from 082140, the time 2053's leg completed.
                    deviceMock.TimeKey = "82105";

                    AssertMock(dPropList, deviceMock, string.Format("{0} DeviceFact Legs 1 {1}", elderixFactTest, aDFactLeg.DeviceID));
                    AssertFacts(dPropList, deviceMock, string.Format("{0} DeviceFact Legs 1 {1}", elderixFactTest, aDFactLeg.DeviceID));

                    //Mops
                    dPropList.Clear();
                    dPropList = null;


                }
                if (dPair.Key == "2611")
                {
                    var aDFactLeg = dFacts[dPair.Key].Values.ElementAt(0);
                    var dPropList = aDFactLeg.ToDictionary();

                    Assert.IsTrue(dPropList.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", elderixFactTest, dPropList.Count));
                    Assert.IsTrue(aDFactLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(aDFactLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(aDFactLeg.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    //Setup Object to be tested against
                    dynamic deviceMock = new ExpandoObject();

                    deviceMock.DeviceInteractionKey = aDFactLeg.DeviceInteractionKey;
                    deviceMock.InteractionKey = aDFactLeg.InteractionKey;
                    deviceMock.QueueInteractionKey = aDFactLeg.QueueInteractionKey;
                    // Only the 2611 leg expects the caller's number as OtherPartyDN; the 2053 mock
                    // sets none.
                    deviceMock.OtherPartyDN = "07700900123";
                    deviceMock.GlobalCallID = "FC886C3CE28A0D590B4E";
                    deviceMock.NodeID = "1";
                    deviceMock.DeviceID = "2611";
                    // 4 seconds of ringing, from 082140 when 2053's leg completed to the answer at
                    // 082144.
                    deviceMock.ACDRingingTime = "4";
                    deviceMock.ACDCount = "1";
                    // 286 seconds, from the answer at 082144 to completion at 082630 (4 minutes 46
                    // seconds).
                    deviceMock.ACDDuration = "286";
                    deviceMock.WorkTimerCount = "1";
                    deviceMock.WorkTimerDuration = "109";
                    deviceMock.CompleteTimeStamp = "20210520 082630";
                    deviceMock.DateKey = "20210520";
                    // "82140" is the time 082140 with its leading zero dropped.
                    deviceMock.TimeKey = "82140";

                    AssertMock(dPropList, deviceMock, string.Format("{0} DeviceFact Legs 1 {1}", elderixFactTest, aDFactLeg.DeviceID));
                    AssertFacts(dPropList, deviceMock, string.Format("{0} DeviceFact Legs 1 {1}", elderixFactTest, aDFactLeg.DeviceID));

                    //Mops
                    dPropList.Clear();
                    dPropList = null;
                }
            }

            //Merged Device
            var dMergedFacts = stats.MergedDeviceFacts;

            // The merged list is searched by DeviceID, since it is a list and not a dictionary
            // keyed by device.
            Assert.AreEqual(dMergedFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(dMergedFacts.Find(item => item.DeviceID == "2053"));
            Assert.IsNotNull(dMergedFacts.Find(item => item.DeviceID == "2611"));
            // Numbering restarts so the merged device mocks are stored as DeviceFacts1 and
            // DeviceFacts2.
            idx = 1;

            foreach (var aDFact in dMergedFacts)
            {
                if (aDFact.DeviceID == "2053")
                {
                    var dPropList = aDFact.ToDictionary();

                    Assert.IsTrue(dPropList.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", elderixFactTest, dPropList.Count));
                    Assert.IsTrue(aDFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(aDFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(aDFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    //Setup Object to be tested against
                    dynamic mergeMock = new ExpandoObject();

                    // The merged 2053 fact expects the same values as the unmerged 2053 leg above.
                    mergeMock.DeviceInteractionKey = aDFact.DeviceInteractionKey;
                    mergeMock.InteractionKey = aDFact.InteractionKey;
                    mergeMock.QueueInteractionKey = aDFact.QueueInteractionKey;
                    mergeMock.GlobalCallID = "FC886C3CE28A0D590B4E";
                    mergeMock.NodeID = "1";
                    mergeMock.DeviceID = "2053";
                    mergeMock.ACDRequeueCount = "1";
                    mergeMock.ACDRequeueTime = "35";
                    mergeMock.CompleteTimeStamp = "20210520 082140";
                    mergeMock.DateKey = "20210520";
                    mergeMock.TimeKey = "82105";

                    AssertMock(dPropList, mergeMock, string.Format("{0} Merged DeviceFact", elderixFactTest));
                    AssertFacts(dPropList, mergeMock, string.Format("{0} Merged DeviceFact", elderixFactTest));

                    // The number a device gets follows the order of the merged list, not its
                    // DeviceID.
                    mCallBible.Facts.Add(string.Format("DeviceFacts{0}", idx++), mergeMock);

                    //Mops
                    dPropList.Clear();
                    dPropList = null;
                }
                if (aDFact.DeviceID == "2611")
                {
                    var dPropList = aDFact.ToDictionary();

                    Assert.IsTrue(dPropList.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", elderixFactTest, dPropList.Count));
                    Assert.IsTrue(aDFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(aDFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(aDFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    //Setup Object to be tested against
                    dynamic mergeMock = new ExpandoObject();

                    // The merged 2611 fact expects the same values as the unmerged 2611 leg,
                    // except OtherPartyDN, which this mock does not set.
                    mergeMock.DeviceInteractionKey = aDFact.DeviceInteractionKey;
                    mergeMock.InteractionKey = aDFact.InteractionKey;
                    mergeMock.QueueInteractionKey = aDFact.QueueInteractionKey;
                    mergeMock.GlobalCallID = "FC886C3CE28A0D590B4E";
                    mergeMock.NodeID = "1";
                    mergeMock.DeviceID = "2611";
                    mergeMock.ACDRingingTime = "4";
                    mergeMock.ACDCount = "1";
                    mergeMock.ACDDuration = "286";
                    mergeMock.WorkTimerCount = "1";
                    mergeMock.WorkTimerDuration = "109";
                    mergeMock.CompleteTimeStamp = "20210520 082630";
                    mergeMock.DateKey = "20210520";
                    mergeMock.TimeKey = "82140";

                    AssertMock(dPropList, mergeMock, string.Format("{0} Merged DeviceFact", elderixFactTest));
                    AssertFacts(dPropList, mergeMock, string.Format("{0} Merged DeviceFact", elderixFactTest));

                    // Only merged device mocks go into the shared collection; the unmerged device
                    // mocks above are compared and then dropped.
                    mCallBible.Facts.Add(string.Format("DeviceFacts{0}", idx++), mergeMock);

                    //Mops
                    dPropList.Clear();
                    dPropList = null;
                }
            }
            // Exactly one classification fact is expected: the account code entered for this call.
            var cFacts = stats.ClassificationFacts;

            Assert.AreEqual(cFacts.Count, 1, string.Format("{0} AllClassificationFacts.Count Expected 1 was {1} ", elderixFactTest, cFacts.Count));
            // The count assertion above makes ElementAt(0) the only classification fact.
            var callBackReq = cFacts.ElementAt(0);
            Assert.IsTrue(callBackReq.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(callBackReq.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            var cPropList1 = callBackReq.ToDictionary();

            // A classification fact has 11 properties, and the mock below sets all 11.
            Assert.IsTrue(cPropList1.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", elderixFactTest, cPropList1.Count));

            //Setup Object to be tested against
            dynamic ClassMock = new ExpandoObject();

            ClassMock.InteractionKey = callBackReq.InteractionKey;
            ClassMock.ClassificationID = callBackReq.ClassificationID;
            // The code is tied to queue 5260 and to device 2611, the agent who answered the call.
            ClassMock.QueueID = "5260";
            ClassMock.AccountCode = "712";
            ClassMock.DeviceNodeID = "1";
            ClassMock.DeviceID = "2611";
            ClassMock.QueueNodeID = "1";
            // The code was entered 75 seconds after the call completed at 082630, and TimeKey
            // "82745" is that time with its leading zero dropped.
            ClassMock.CodeEnteredTimeStamp = "20210520 082745";
            ClassMock.DateKey = "20210520";
            ClassMock.TimeKey = "82745";
            ClassMock.GlobalCallID = "FC886C3CE28A0D590B4E";


            AssertMock(cPropList1, ClassMock, string.Format("{0} ClassificationFact", elderixFactTest));
            AssertFacts(cPropList1, ClassMock, string.Format("{0} ClassificationFact", elderixFactTest));

            // The classification mock is stored last, under a fixed name.
            mCallBible.Facts.Add("ClassificationFacts", ClassMock);

            //Mops
            cPropList1.Clear();
            cPropList1 = null;
        }
    }
}
