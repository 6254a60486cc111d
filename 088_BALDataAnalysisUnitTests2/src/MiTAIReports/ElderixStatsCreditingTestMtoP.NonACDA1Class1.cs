/*
 * Checks the facts that one recorded call produces for a non-ACD agent extension that enters an
 * account code. It registers extension and agent 2301 on node "2", reloads statsMgr, and gets the
 * call's MitaiCallStats through GetStats with the test's own method name. It then checks the
 * interaction, customer, device, classification and merged device facts in turn. Each fact is
 * turned into a string dictionary, its property count is asserted, and expected values are built
 * in an ExpandoObject. That object goes to AssertMock and AssertFacts and is then stored in
 * mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using System.Reflection;
using System.Linq;
using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration;
using System.Dynamic;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {

        [Test]
        public void NonACDA1Class1()
        {
            //
            // Clears and Readds Data to Assets
            //
            yf.AddExtn(Global.YoursiteDS, "2", "2301", ExtensionTypes.Agent);
            // Extension 2301 and node "2" are the same values later expected as DeviceID, NodeID
            // and DeviceNodeID in the device and classification facts, so changing one here means
            // changing those expectations too.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            statsMgr.Load();

            dynamic input = new ExpandoObject();
            Dictionary<string, string> actual;

            // The name comes from reflection, so GetStats receives "NonACDA1Class1" and baseKey
            // becomes "CallScenarioCrediting.NonACDA1Class1". Renaming the method changes both.
            string methodName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats mStats = GetStats(methodName);

            Assert.IsNotNull(mStats, "Stats is NULL");
            Assert.IsNotNull(mStats.DeviceMgr, "DeviceMgr is NULL");

            string baseKey = string.Format("CallScenarioCrediting.{0}", methodName);

            //
            // Should have Only One InteractionFact
            //
            var iFact = mStats.InteractionFacts;
            // The count check guards the fact's shape rather than its values: six matches the six
            // members set on input below, so a property added to the fact type fails here first.
            actual = iFact.ToDictionary(true);
            Assert.IsTrue(actual.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", baseKey, actual.Count));
            input = new ExpandoObject();
            // Generated keys are copied from the fact itself because their values differ from run
            // to run. Only the literal fields below are real expectations.
            input.InteractionID = iFact.InteractionID;
            input.ANI = "6135555054";
            input.DNIS = "2301";
            input.StartTime = "20200228 144319";
            input.EndTime = "20200228 144641";
            input.CallerID = "K.External";

            // The same expectation and label go to AssertMock and AssertFacts. The expectation is
            // recorded in mCallBible.Facts only after both have run.
            AssertMock(actual, input, string.Format("{0} InteractionFact", baseKey));
            AssertFacts(actual, input, string.Format("{0} InteractionFact", baseKey));
            mCallBible.Facts.Add("InteractionFacts", input);

            //CustomerFacts
            iFact = null;
            // actual is cleared and nulled before the next fact, so a stale dictionary can't be
            // asserted by mistake.
            actual.Clear();
            actual = null;

            var cFacts = mStats.CustomerFacts;
            actual = cFacts.ToDictionary();

            Assert.IsTrue(cFacts.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Thirteen is the size of the customer fact's dictionary, while input sets only ten
            // members.
            Assert.IsTrue(actual.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", baseKey, actual.Count));
            input = new ExpandoObject();
            input.InteractionKey = cFacts.InteractionKey;
            input.CallerNumber = "6135555054";
            input.OtherPartyDN = "2301";
            input.IsInternal = false;
            input.GlobalCallID = "3B45F580D65B006A84AF";
            input.OfferedTimeStamp = "20200228 144319";
            input.AnsweredTimeStamp = "20200228 144322";
            input.CompletedTimeStamp = "20200228 144641";
            // DateKey and TimeKey split OfferedTimeStamp "20200228 144319" into its date 20200228
            // and its hhmmss part 144319.
            input.DateKey = 20200228;
            input.TimeKey = 144319;

            AssertMock(actual, input, string.Format("{0} CustomerFact", baseKey));
            AssertFacts(actual, input, string.Format("{0} CustomerFact", baseKey));
            mCallBible.Facts.Add("CustomerFacts", input);

            cFacts = null;
            actual.Clear();
            actual = null;

            //Only 2301 DeviceFacts should exist
            Assert.AreEqual(mStats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            var AllDevicesFacts = mStats.DeviceFacts;
            Assert.AreEqual(AllDevicesFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(AllDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            // DeviceFacts is keyed by device ID, and each entry holds an inner dictionary. Device
            // 2301 must have exactly one inner fact, which ElementAt(0) takes below.
            Assert.AreEqual(AllDevicesFacts["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");


            // The count and key checks above mean this loop body runs only once, for 2301.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> allDevicesFacts in AllDevicesFacts)
            { //2301
                if (allDevicesFacts.Key == "2301")
                {
                    //Only 2301 DeviceFacts. 2301 SUPERVISOR is Missing but this is okay because a Supervisor type of 0 isn't exstance
                    //Verify All Device Facts properties have values E.g. != 0/Guid.Empty/null
                    var dFact = AllDevicesFacts["2301"].Values.ElementAt(0);
                    actual = dFact.ToDictionary();
                    // Sixty-seven properties are counted, but input below sets only fourteen of
                    // them.
                    Assert.IsTrue(actual.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", baseKey, actual.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    input = new ExpandoObject();
                    input.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    input.InteractionKey = dFact.InteractionKey;
                    input.QueueInteractionKey = dFact.QueueInteractionKey;
                    // The device fact's OtherPartyDN is the caller's number, the reverse of the
                    // customer fact, whose OtherPartyDN is 2301.
                    input.OtherPartyDN = "6135555054";
                    input.GlobalCallID = "3B45F580D65B006A84AF";
                    input.NodeID = "2";
                    input.DeviceID = "2301";
                    // The values agree with the customer fact's timestamps: ringing 3 is 14:43:19
                    // offered to 14:43:22 answered, and duration 199 is 14:43:22 to 14:46:41
                    // completed, that is 3 minutes 19 seconds.
                    input.NonACDRingingTime = 3;
                    input.NonACDCount = 1;
                    input.NonACDDuration = 199;
                    input.HangupTimeStamp = "20200228 144641";
                    input.CompleteTimeStamp = "20200228 144641";
                    input.DateKey = 20200228;
                    input.TimeKey = 144319;

                    AssertMock(actual, input, string.Format("{0} QueueFact", baseKey));
                    AssertFacts(actual, input, string.Format("{0} QueueFact", baseKey));
                    mCallBible.Facts.Add("QueueFacts", input);
                    actual.Clear();
                    actual = null;
                }
            }

            var clsFacts = mStats.ClassificationFacts;
            // One classification fact is expected, for the single account code "11" entered on
            // 2301.
            Assert.AreEqual(clsFacts.Count, 1, $"{baseKey} AllClassificationFacts.Count Expected 1 was {clsFacts.Count} ");
            var clsFact = clsFacts.ElementAt(0);
            Assert.IsTrue(clsFact.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
            Assert.IsTrue(clsFact.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

            actual = clsFact.ToDictionary();
            Assert.IsTrue(actual.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", baseKey, actual.Count));

            input = new ExpandoObject();
            input.InteractionKey = clsFact.InteractionKey;
            input.ClassificationID = clsFact.ClassificationID;
            input.AccountCode = "11";
            input.DeviceID = "2301";
            input.DeviceNodeID = "2";
            // TimeKey 144606 sits one second before this timestamp's 144607. Both are literal
            // expectations, so neither is derived from the other.
            input.CodeEnteredTimeStamp = "20200228 144607";
            input.DateKey = 20200228;
            input.TimeKey = 144606;
            input.GlobalCallID = "3B45F580D65B006A84AF";

            AssertMock(actual, input, string.Format("{0} ClassificationFact", baseKey));
            AssertFacts(actual, input, string.Format("{0} ClassificationFact", baseKey));
            mCallBible.Facts.Add("ClassificationFacts", input);
            actual.Clear();
            actual = null;


            // Merged device facts are a list, so Find and foreach are used here instead of key
            // lookups. The count of 1 limits the loop below to the one 2301 entry.
            var mergedDeviceFacts = mStats.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2301"));

            foreach (DeviceFacts mergedFacts in mergedDeviceFacts)
            {
                //Only 2301 DeviceFacts
                if (mergedFacts.DeviceID != "2301") continue;
                //Verify All Merged Device Facts properties have values E.g. != 0/Guid.Empty/null
                actual = mergedFacts.ToDictionary();
                Assert.IsTrue(actual.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", baseKey, actual.Count));
                Assert.IsTrue(mergedFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(mergedFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(mergedFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                // Unlike the per-device expectation, this one sets no OtherPartyDN or
                // GlobalCallID. Its other literal values are the same.
                input = new ExpandoObject();
                input.DeviceInteractionKey = mergedFacts.DeviceInteractionKey;
                input.InteractionKey = mergedFacts.InteractionKey;
                input.QueueInteractionKey = mergedFacts.QueueInteractionKey;
                input.NodeID = "2";
                input.DeviceID = "2301";
                input.NonACDRingingTime = 3;
                input.NonACDCount = 1;
                input.NonACDDuration = 199;
                input.HangupTimeStamp = "20200228 144641";
                input.CompleteTimeStamp = "20200228 144641";
                input.DateKey = 20200228;
                input.TimeKey = 144319;

                AssertMock(actual, input, string.Format("{0} Merged DeviceFact", baseKey));
                AssertFacts(actual, input, string.Format("{0} Merged DeviceFact", baseKey));
                // It is stored under "DeviceFacts", apart from the per-device expectation stored
                // earlier in this test.
                mCallBible.Facts.Add("DeviceFacts", input);
                actual.Clear();
                actual = null;
            }

        }


    }
}
