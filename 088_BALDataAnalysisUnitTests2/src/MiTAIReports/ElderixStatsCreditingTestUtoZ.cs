/*
 * Runs one NUnit crediting scenario: a call between extension 2601 and caller 8201, checked
 * through the parent fixture's statsMgr, mMediaservers and mCallBible. It adds an agent, sets the
 * node's MinimumDigits to 10 and loads stats. It then fetches the MitaiCallStats stored under the
 * test's own method name. Each fact group is turned into a dictionary, its property count is
 * pinned, and it is checked by AssertMock and AssertFacts against an ExpandoObject of expected
 * values. Interaction, customer and merged device expectations are then stored in
 * mCallBible.Facts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal class ElderixStatsCreditingTestUtoZ : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Checks to see that the fact dictionaries are generated properly. PK aligns.
        /// Testing that the Interaction Fact Data Dictionary is created correctly
        /// </summary>
        [Test]
        public void UnmonitoredDNCallsA1()
        {
            // The agent is added under key "2", the same key used next to look up the media server
            // and expected below as NodeID "2".
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            // A typed FindBy lookup yields null when no row has that key, so the guard skips the
            // config change instead of throwing.
            var serverRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(((Device)mMediaservers["2"]).PKey);
            if (serverRow != null)
            {
                // AcceptChanges commits the edit so the row no longer counts as modified. It runs
                // before statsMgr.Load, so anything Load reads from this row sees 10.
                serverRow.MinimumDigits = 10;
                serverRow.AcceptChanges();
            }

            statsMgr.Load();

            // The method name is both the stats lookup key and the log prefix, so renaming the
            // test changes which stats are fetched.
            var methodName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats ms = GetStats(methodName);
            Assert.IsNotNull(ms);

            //--> Interaction Fact Dictionary
            var logIdent = string.Format("CallScenarioCrediting.{0}", methodName);

            // Fact Property Count Check once more before kicking off a dictionary comparison on all the values
            dynamic dynObj = new ExpandoObject();
            var AllInteractionFacts = ms.InteractionFacts.ToDictionary(true);
            // Pins the number of interaction properties at 6, so adding or removing a property
            // fails here before any value is compared.
            Assert.IsTrue(AllInteractionFacts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", logIdent, AllInteractionFacts.Count));

            // InteractionID is generated at load time, so it is copied from the actual fact and
            // cannot cause a mismatch.
            dynObj.InteractionID = ms.InteractionFacts.InteractionID;
            dynObj.StartTime = "20200401 141339";
            dynObj.EndTime = "20200401 141356";
            dynObj.DNIS = "2601";
            dynObj.ANI = "8201";
            dynObj.CallerID = "InternalExt";

            // Assert the fact properties match the validation dict
            AssertMock(AllInteractionFacts, dynObj, string.Format("{0} InteractionFact", logIdent));
            // Both helpers get the same dictionary, expected object and label, so a failure
            // message names the fact group.
            AssertFacts(AllInteractionFacts, dynObj, string.Format("{0} InteractionFact", logIdent));

            // The expected interaction values are stored so later steps can read the whole call's
            // expected facts.
            mCallBible.Facts.Add("InteractionFacts", dynObj);

            //--> Customer Fact Dictionary
            var oCFact = ms.CustomerFacts;
            var AllCustomerFacts = oCFact.ToDictionary();
            // Only 10 of the 13 customer properties are given expected values below.
            Assert.IsTrue(AllCustomerFacts.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", logIdent, AllCustomerFacts.Count));

            dynObj = new ExpandoObject();
            dynObj.InteractionKey = oCFact.InteractionKey;
            // From the customer side the other party is the dialled device 2601; the device fact
            // below reverses this to 8201.
            dynObj.OtherPartyDN = "2601";
            dynObj.GlobalCallID = "3B45F580D65B03CEFD31";
            dynObj.CallerNumber = "8201";
            dynObj.IsInternal = true;
            dynObj.OfferedTimeStamp = "20200401 141339";
            dynObj.AnsweredTimeStamp = "20200401 141342";
            dynObj.CompletedTimeStamp = "20200401 141356";
            dynObj.DateKey = 20200401;
            dynObj.TimeKey = 141339;

            // Assert the fact properties match the validation dict
            AssertMock(AllCustomerFacts, dynObj, string.Format("{0} CustomerFact", logIdent));
            AssertFacts(AllCustomerFacts, dynObj, string.Format("{0} CustomerFact", logIdent));

            mCallBible.Facts.Add("CustomerFacts", dynObj);

            //--> Queue Fact Dictionary
            var AllQueueFacts = ms.QueueFacts;
            // No queue facts are expected, which matches the QueueInteractionKey == Guid.Empty
            // checks on the device facts.
            Assert.AreEqual(AllQueueFacts.Count, 0, "AllQueueFacts.Count");

            //--> Device Fact Dictionary
            var AllDeviceFacts = ms.DeviceFacts;
            // Exactly one device, 2601, with exactly one fact record under it.
            Assert.AreEqual(AllDeviceFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(AllDeviceFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(AllDeviceFacts["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");

            // Loop through all devices in all devfacts
            foreach (var kvDev in AllDeviceFacts)
            {
                // Get the device fact record
                var dFact = AllDeviceFacts["2601"].Values.ElementAt(0);

                // Check all unconditional pivots
                var DevFact = dFact.ToDictionary();
                // Pins the device fact at 67 properties; only 14 are given expected values below.
                Assert.IsTrue(DevFact.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logIdent, DevFact.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                // bulk assertion for all device leg properties
                dynObj = new ExpandoObject();
                dynObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                dynObj.InteractionKey = dFact.InteractionKey;
                dynObj.QueueInteractionKey = dFact.QueueInteractionKey;
                // From the device's side the other party is the caller 8201.
                dynObj.OtherPartyDN = "8201";
                dynObj.GlobalCallID = "3B45F580D65B03CEFD31";
                dynObj.NodeID = "2";
                dynObj.DeviceID = "2601";
                // Ringing time is answered minus offered: 141342 − 141339 = 3 seconds.
                dynObj.NonACDRingingTime = 3;
                dynObj.NonACDCount = 1;
                // Duration is completed minus answered: 141356 − 141342 = 14 seconds.
                dynObj.NonACDDuration = 14;
                dynObj.CompleteTimeStamp = "20200401 141356";
                dynObj.HangupTimeStamp = "20200401 141356";
                // DateKey and TimeKey are the two halves of the offered timestamp string, written
                // as integers.
                dynObj.DateKey = 20200401;
                dynObj.TimeKey = 141339;

                // Assert the fact properties match the validation dict
                AssertMock(DevFact, dynObj, string.Format("{0} DeviceFact Legs", logIdent));
                AssertFacts(DevFact, dynObj, string.Format("{0} DeviceFact Legs", logIdent));
                DevFact.Clear();
                DevFact = null;
            }

            //--> Merged Device Fact Dictionary
            var AllMergedDeviceFacts = ms.MergedDeviceFacts;
            // The device's single fact is expected to produce a single merged record for 2601.
            Assert.AreEqual(AllMergedDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(AllMergedDeviceFacts.Find(item => item.DeviceID == "2601"));

            foreach (var kvMDevFact in AllMergedDeviceFacts)
            {
                // Check all unconditional pivots
                var DevFact = kvMDevFact.ToDictionary();
                Assert.IsTrue(DevFact.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logIdent, DevFact.Count));
                Assert.IsTrue(kvMDevFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(kvMDevFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(kvMDevFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                // bulk assertion for all device leg properties
                dynObj = new ExpandoObject();
                dynObj.DeviceInteractionKey = kvMDevFact.DeviceInteractionKey;
                dynObj.InteractionKey = kvMDevFact.InteractionKey;
                dynObj.QueueInteractionKey = kvMDevFact.QueueInteractionKey;
                // Unlike the per-leg expectation, OtherPartyDN and GlobalCallID are not set here,
                // so they are not part of this comparison.
                dynObj.NodeID = "2";
                dynObj.DeviceID = "2601";
                dynObj.NonACDRingingTime = 3;
                dynObj.NonACDCount = 1;
                dynObj.NonACDDuration = 14;
                dynObj.CompleteTimeStamp = "20200401 141356";
                dynObj.HangupTimeStamp = "20200401 141356";
                dynObj.DateKey = 20200401;
                dynObj.TimeKey = 141339;

                // Assert the fact properties match the validation dict
                AssertMock(DevFact, dynObj, string.Format("{0} Merged DeviceFact", logIdent));
                AssertFacts(DevFact, dynObj, string.Format("{0} Merged DeviceFact", logIdent));

                // The key is added inside the loop, which runs once because one merged record was
                // asserted above.
                mCallBible.Facts.Add("DeviceFacts", dynObj);
                DevFact.Clear();
                DevFact = null;
            }
        }
    }
}
