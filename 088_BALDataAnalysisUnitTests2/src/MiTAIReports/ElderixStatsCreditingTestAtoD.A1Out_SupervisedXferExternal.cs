/*
 * Checks the stats credited for an outbound call from device 2601 that is followed by a supervised
 * transfer. The test adds the agent, loads stats, and fetches them for a scenario named after the
 * test method. It then checks, in order, the interaction fact, the customer fact, the queue facts
 * (expected empty), the device 2601 leg facts and the merged device fact. For each fact it turns
 * the fact into a property dictionary, checks the property count, builds an ExpandoObject of
 * expected values and passes both to AssertMock and AssertFacts. The expected interaction,
 * customer and merged device objects are also stored in mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

using NUnit.Framework;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void A1Out_SupervisedXferExternal()
        {
            dynamic expandoDyn = new ExpandoObject();

            // The device number 2601 and the "2" passed here are the DeviceID and NodeID that the
            // device facts below are expected to carry.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            this.statsMgr.Load();
            Dictionary<string, string> propValues;


            // The method's own name is read by reflection and passed to GetStats, so renaming the
            // test method changes which stats it requests.
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(testName);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            string testLabel = string.Format("CallScenarioCrediting.{0}", testName);


            #region INTERACTION 
            var iFact = stats.InteractionFacts;
            propValues = iFact.ToDictionary(true);
            // The count check fails whenever a property is added to or removed from the fact, even
            // if every expected value below still matches. Here 6 properties are expected but only
            // 5 are listed, so the sixth is not given an expected value.
            Assert.IsTrue(propValues.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testLabel, propValues.Count));
            expandoDyn = new ExpandoObject();
            expandoDyn.InteractionID = iFact.InteractionID;
            expandoDyn.ANI = "2601";
            expandoDyn.DNIS = "86135555004";
            expandoDyn.StartTime = "20200429 141758";
            // The expected values span 141758 to 141907, a call of 69 seconds.
            expandoDyn.EndTime = "20200429 141907";
            AssertMock(propValues, expandoDyn, $"{testLabel} InteractionFact");
            AssertFacts(propValues, expandoDyn, $"{testLabel} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", expandoDyn);
            #endregion

            #region CUSTOMER 
            // The previous fact and dictionary are dropped so that each section works only on its
            // own ToDictionary result.
            iFact = null;
            propValues.Clear();
            propValues = null;

            var cFact = stats.CustomerFacts;
            propValues = cFact.ToDictionary();

            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(propValues.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testLabel, propValues.Count));
            expandoDyn = new ExpandoObject();
            expandoDyn.InteractionKey = cFact.InteractionKey;
            expandoDyn.CallerNumber = "2601";
            expandoDyn.IsInternal = true;
            expandoDyn.OtherPartyDN = "86135555004";
            expandoDyn.GlobalCallID = "E65DAB6BB9020047F081";
            expandoDyn.OfferedTimeStamp = "20200429 141758";
            // Offered at 141758 and answered at 141803 gives the 5 second OutDialtime expected on
            // the first device leg. Answered to completed at 141907 gives its 64 second
            // OutDuration.
            expandoDyn.AnsweredTimeStamp = "20200429 141803";
            expandoDyn.CompletedTimeStamp = "20200429 141907";
            expandoDyn.HangUpTimeStamp = "20200429 141907";
            // DateKey and TimeKey repeat the date and time parts of OfferedTimeStamp as integers:
            // "20200429 141758" becomes 20200429 and 141758.
            expandoDyn.DateKey = 20200429;
            expandoDyn.TimeKey = 141758;
            AssertMock(propValues, expandoDyn, $"{testLabel} CustomerFact");
            AssertFacts(propValues, expandoDyn, $"{testLabel} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", expandoDyn);
            #endregion

            #region QUEUE
            cFact = null;
            propValues.Clear();
            propValues = null;

            // No queue facts are expected, which matches every device leg below carrying an empty
            // QueueInteractionKey.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            #endregion

            #region DEVICES
            var dFacts = stats.DeviceFacts;
            Assert.AreEqual(dFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            // Device 2601 is expected to have two leg facts: the first outbound call and the
            // transfer leg.
            Assert.AreEqual(dFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");

            // The count and key checks above mean this loop body runs exactly once, for key 2601.
            foreach (var thisFact in dFacts)
            {
                //only test one agent  
                if (thisFact.Key == "2601")
                {
                    // The first and second values are taken by position, so the test depends on
                    // the order of the Values collection. If the legs come back in the other
                    // order, these expectations fail.
                    var legFact = dFacts["2601"].Values.ElementAt(0);

                    propValues = legFact.ToDictionary();
                    Assert.IsTrue(propValues.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testLabel, propValues.Count));

                    Assert.IsTrue(legFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(legFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(legFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    expandoDyn = new ExpandoObject();
                    expandoDyn.DeviceInteractionKey = legFact.DeviceInteractionKey;
                    expandoDyn.InteractionKey = legFact.InteractionKey;
                    expandoDyn.QueueInteractionKey = legFact.QueueInteractionKey;
                    // The customer fact above expects "86135555004" as OtherPartyDN, but this
                    // device leg expects "6135555004".
                    expandoDyn.OtherPartyDN = "6135555004";
                    expandoDyn.GlobalCallID = "E65DAB6BB9020047F081";
                    expandoDyn.NodeID = "2";
                    expandoDyn.DeviceID = "2601";
                    expandoDyn.OutCount = 1;
                    expandoDyn.OutDialtime = 5;
                    expandoDyn.OutDuration = 64;
                    expandoDyn.HangupTimeStamp = "20200429 141907";
                    expandoDyn.CompleteTimeStamp = "20200429 141907";
                    expandoDyn.DateKey = 20200429;
                    expandoDyn.TimeKey = 141758;

                    AssertMock(propValues, expandoDyn, string.Format("{0} DeviceFact Legs {1} part {2}", testLabel, thisFact.Key, 1));
                    AssertFacts(propValues, expandoDyn, string.Format("{0} DeviceFact Legs {1} part {2}", testLabel, thisFact.Key, 1));

                    #region leg2 

                    propValues.Clear();
                    propValues = null;

                    // The second leg is the transfer leg. Its expectations use TransferOut fields
                    // in place of the Out fields of the first leg.
                    legFact = dFacts["2601"].Values.ElementAt(1);
                    propValues = legFact.ToDictionary();
                    Assert.IsTrue(propValues.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testLabel, propValues.Count));

                    Assert.IsTrue(legFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(legFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(legFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    expandoDyn = new ExpandoObject();
                    expandoDyn.DeviceInteractionKey = legFact.DeviceInteractionKey;
                    expandoDyn.InteractionKey = legFact.InteractionKey;
                    expandoDyn.QueueInteractionKey = legFact.QueueInteractionKey;
                    expandoDyn.OtherPartyDN = "6135555010";

                    #region these verified in the /tta/configserver.log file in 7.1.1 file set
                    expandoDyn.GlobalCallID = "E65DAB6BB9020047F348";
                    expandoDyn.NodeID = "2";
                    expandoDyn.DeviceID = "2601";
                    expandoDyn.TransferOutCount = 1;
                    expandoDyn.TransferOutDialTime = 7;
                    expandoDyn.TransferOutConsultDuration = 26;
                    expandoDyn.TransferOutToDevice = "6135555010";
                    expandoDyn.TransferOutWasSupervised = 1;
                    expandoDyn.TransferOutResultIsTransferred = 1;
                    expandoDyn.HangupTimeStamp = "20200429 141907";
                    expandoDyn.CompleteTimeStamp = "20200429 141907";
                    expandoDyn.DateKey = 20200429;
                    // This leg starts at 141834. Adding the 7 second dial time and the 26 second
                    // consult duration gives 141907, the expected hangup and complete time.
                    expandoDyn.TimeKey = 141834;
                    #endregion

                    AssertMock(propValues, expandoDyn, string.Format("{0} DeviceFact Legs {1} part {2}", testLabel, thisFact.Key, 2));
                    AssertFacts(propValues, expandoDyn, string.Format("{0} DeviceFact Legs {1} part {2}", testLabel, thisFact.Key, 2));

                    #endregion

                    propValues.Clear();
                    propValues = null;
                }
            }
            #endregion

            #region  MERGED DEVICES
            var mdFacts = stats.MergedDeviceFacts;
            // Exactly one merged fact is expected for the call, built from the two 2601 legs
            // checked above.
            Assert.AreEqual(mdFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mdFacts.Find(x => x.DeviceID == "2601"));

            foreach (var legFact in mdFacts)
            {
                //only test one agent  
                if (legFact.DeviceID == "2601")
                {
                    propValues = legFact.ToDictionary();
                    Assert.IsTrue(propValues.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testLabel, propValues.Count));

                    Assert.IsTrue(legFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(legFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(legFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    expandoDyn = new ExpandoObject();
                    expandoDyn.DeviceInteractionKey = legFact.DeviceInteractionKey;
                    expandoDyn.InteractionKey = legFact.InteractionKey;
                    expandoDyn.QueueInteractionKey = legFact.QueueInteractionKey;
                    expandoDyn.NodeID = "2";
                    expandoDyn.DeviceID = "2601";
                    // The merged fact is expected to carry the Out values of the first leg
                    // together with the TransferOut values of the second leg.
                    expandoDyn.OutCount = 1;
                    expandoDyn.OutDialtime = 5;
                    expandoDyn.OutDuration = 64;
                    expandoDyn.TransferOutCount = 1;
                    expandoDyn.TransferOutDialTime = 7;
                    expandoDyn.TransferOutConsultDuration = 26;
                    expandoDyn.TransferOutToDevice = "6135555010";
                    expandoDyn.TransferOutWasSupervised = 1;
                    expandoDyn.TransferOutResultIsTransferred = 1;
                    expandoDyn.HangupTimeStamp = "20200429 141907";
                    expandoDyn.CompleteTimeStamp = "20200429 141907";
                    expandoDyn.DateKey = 20200429;
                    // TimeKey is the first leg's 141758, not the transfer leg's 141834.
                    // OtherPartyDN and GlobalCallID are not given expected values here.
                    expandoDyn.TimeKey = 141758;

                    AssertMock(propValues, expandoDyn, string.Format("{0} Merged DeviceFact", testLabel));
                    AssertFacts(propValues, expandoDyn, string.Format("{0} Merged DeviceFact", testLabel));

                    // Only the merged fact is stored under "DeviceFacts". The per-leg expectations
                    // above are not stored.
                    mCallBible.Facts.Add("DeviceFacts", expandoDyn);
                    propValues.Clear();
                    propValues = null;
                }
            }
            #endregion
        }
    }
}
