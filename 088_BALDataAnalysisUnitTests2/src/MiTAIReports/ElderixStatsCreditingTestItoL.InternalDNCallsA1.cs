/*
 * Checks how a single internal call from extension 8202 to agent 2601 is credited. The test
 * registers both devices, loads the stats and fetches the result for this test's name. It then
 * compares the interaction facts, customer facts, per-device facts and merged device facts against
 * expected values built in ExpandoObjects, using AssertMock and AssertFacts. It also asserts that
 * there are no queue facts. The expected interaction, customer and merged device sets are recorded
 * in mCallBible.Facts after their assertions run.
 */
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The timestamps describe the call: offered at 152440, answered at 152444 and completed at
        /// 152459. That gives 4 seconds of ringing or dialling and 15 seconds of talk, which is
        /// where the 4 and 15 in the device expectations come from.
        /// </summary>
        [Test]
        public void InternalDNCallsA1()
        {
            // The trailing "2" here and the "1" given to 8202 below match the NodeID values
            // expected for 2601 and 8202 respectively.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            yf.AddExtn(Global.YoursiteDS, "1", "8202", ExtensionTypes.Internal);
            // Load is called only after both devices are registered, so the stats fetched below
            // are built with 2601 and 8202 already added.
            statsMgr.Load();

            // The method name is passed to GetStats and also forms the prefix of every assertion
            // message.
            string mTestName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats mResult = this.GetStats(mTestName);
            Assert.IsNotNull(mResult);

            // ------------- Assert facts

            // InteractionFacts
            string mTest = $"CallScenarioCrediting.{mTestName}";
            dynamic mTestFacts1 = new ExpandoObject();
            InteractionFacts mInteractionFacts = mResult.InteractionFacts;
            var mAllInteractionFacts = mInteractionFacts.ToDictionary(true);
            // The count check fails whenever InteractionFacts gains or loses a property, so this
            // expectation list must be revisited when that type changes.
            Assert.IsTrue(mAllInteractionFacts.Count == 6, $"[{mTest}] Interaction Fact property count has changed [{mAllInteractionFacts.Count}]");
            // InteractionID is copied from the actual result, so the comparison treats it as
            // matching whatever value was generated.
            mTestFacts1.InteractionID = mInteractionFacts.InteractionID;
            mTestFacts1.StartTime = "20200401 152440";
            mTestFacts1.EndTime = "20200401 152459";
            mTestFacts1.DNIS = "2601";
            mTestFacts1.ANI = "8202";
            mTestFacts1.CallerID = "Manager";
            AssertMock(mAllInteractionFacts, mTestFacts1, mTest);
            AssertFacts(mAllInteractionFacts, mTestFacts1, mTest);
            // A failed assertion ends the test before this point, so only expectations that were
            // checked get recorded.
            mCallBible.Facts.Add("InteractionFacts", mTestFacts1);

            // CustomerFacts
            dynamic mTestFacts2 = new ExpandoObject();
            CustomerFacts mCustomerFacts = mResult.CustomerFacts;
            var mAllCustomerFacts = mCustomerFacts.ToDictionary();
            Assert.IsTrue(mAllCustomerFacts.Count == 13, $"[{mTest}] Customer Fact property count has changed [{mAllCustomerFacts.Count}]");
            // InteractionKey is copied from the result for the same reason as InteractionID above.
            mTestFacts2.InteractionKey = mCustomerFacts.InteractionKey;
            mTestFacts2.OtherPartyDN = "2601";
            mTestFacts2.GlobalCallID = "3B45F580D65B03D04A1E";
            mTestFacts2.CallerNumber = "8202";
            // This matches the ExtensionTypes.Internal type given to the caller 8202 during setup.
            mTestFacts2.IsInternal = true;
            mTestFacts2.OfferedTimeStamp = "20200401 152440";
            mTestFacts2.AnsweredTimeStamp = "20200401 152444";
            mTestFacts2.CompletedTimeStamp = "20200401 152459";
            mTestFacts2.HangUpTimeStamp = "20200401 152459";
            // DateKey and TimeKey are the offered timestamp split into integers: "20200401 152440"
            // gives 20200401 and 152440.
            mTestFacts2.DateKey = 20200401;
            mTestFacts2.TimeKey = 152440;
            AssertMock(mAllCustomerFacts, mTestFacts2, $"{mTest} CustomerFact");
            AssertFacts(mAllCustomerFacts, mTestFacts2, $"{mTest} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", mTestFacts2);

            // QueueFacts
            Assert.AreEqual(mResult.QueueFacts.Count, 0, "AllQueueFacts.Count");

            // DevicesFacts
            // AllDeviceFacts
            Dictionary<string, Dictionary<string, DeviceFacts>> mAllDevicesFacts = mResult.DeviceFacts;
            // The outer dictionary is keyed by device ID; each device's inner dictionary is then
            // required to hold exactly one DeviceFacts.
            Assert.AreEqual(mAllDevicesFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(mAllDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(mAllDevicesFacts["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");

            Assert.IsTrue(mAllDevicesFacts.ContainsKey("8202"), "AllDevicesFacts.ContainsKey(8202)");
            Assert.AreEqual(mAllDevicesFacts["8202"].Values.Count, 1, "AllDevicesFacts[8202].Values.Count");

            int i = 1;
            // The count of 2 and the two ContainsKey checks mean each iteration enters exactly one
            // of the branches below.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> mKeyPair in mAllDevicesFacts)
            {
                if (mKeyPair.Key == "2601")
                {
                    // ElementAt(0) is safe because the inner count was asserted to be 1 above.
                    DeviceFacts mDevFacts = mAllDevicesFacts["2601"].Values.ElementAt(0);

                    // dynamic expando testfacts
                    dynamic mTestFacts3 = new ExpandoObject();
                    // Device Facts 1
                    var dictFacts = mDevFacts.ToDictionary();
                    // 67 is the current DeviceFacts property count; adding or removing a property
                    // breaks this check in every branch.
                    Assert.IsTrue(dictFacts.Count == 67, $"[{mTest}] Device Fact property count has changed [{dictFacts.Count}]");

                    Assert.IsTrue(mDevFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // No queue is involved, so the queue key must stay empty even though both
                    // other keys are set.
                    Assert.IsTrue(mDevFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    mTestFacts3.DeviceInteractionKey = mDevFacts.DeviceInteractionKey;
                    mTestFacts3.InteractionKey = mDevFacts.InteractionKey;
                    mTestFacts3.QueueInteractionKey = mDevFacts.QueueInteractionKey;
                    mTestFacts3.OtherPartyDN = "8202";
                    mTestFacts3.GlobalCallID = "3B45F580D65B03D04A1E";
                    mTestFacts3.NodeID = "2";
                    mTestFacts3.DeviceID = "2601";
                    // 2601 is credited as a non-ACD receiver. Its duration of 15 runs from answer
                    // at 152444 to completion at 152459, and its ringing time of 4 runs from offer
                    // at 152440 to answer at 152444.
                    mTestFacts3.NonACDCount = 1;
                    mTestFacts3.NonACDDuration = 15;
                    mTestFacts3.NonACDRingingTime = 4;
                    mTestFacts3.CompleteTimeStamp = "20200401 152459";
                    mTestFacts3.DateKey = 20200401;
                    mTestFacts3.TimeKey = 152440;
                    AssertMock(dictFacts, mTestFacts3, mTest);
                    AssertFacts(dictFacts, mTestFacts3, mTest);
                    dictFacts.Clear();
                    dictFacts = null;
                }

                if (mKeyPair.Key == "8202")
                {
                    DeviceFacts mDevFacts = mAllDevicesFacts["8202"].Values.ElementAt(0);

                    dynamic mTestFacts3 = new ExpandoObject();
                    var dictFacts = mDevFacts.ToDictionary();
                    Assert.IsTrue(dictFacts.Count == 67, $"[{mTest}] Device Fact property count has changed [{dictFacts.Count}]");

                    Assert.IsTrue(mDevFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    mTestFacts3.DeviceInteractionKey = mDevFacts.DeviceInteractionKey;
                    mTestFacts3.InteractionKey = mDevFacts.InteractionKey;
                    mTestFacts3.QueueInteractionKey = mDevFacts.QueueInteractionKey;
                    mTestFacts3.OtherPartyDN = "2601";
                    mTestFacts3.GlobalCallID = "3B45F580D65B03D04A1E";
                    mTestFacts3.NodeID = "1";
                    mTestFacts3.DeviceID = "8202";
                    // 8202 is credited as the originator: one outgoing call with 4 seconds of
                    // dialling and 15 seconds of duration. Unlike 2601, it also expects a
                    // HangupTimeStamp.
                    mTestFacts3.OutCount = 1;
                    mTestFacts3.OutDialtime = 4;
                    mTestFacts3.OutDuration = 15;
                    mTestFacts3.HangupTimeStamp = "20200401 152459";
                    mTestFacts3.CompleteTimeStamp = "20200401 152459";
                    mTestFacts3.DateKey = 20200401;
                    mTestFacts3.TimeKey = 152440;
                    AssertMock(dictFacts, mTestFacts3, mTest);
                    AssertFacts(dictFacts, mTestFacts3, mTest);
                    dictFacts.Clear();
                    dictFacts = null;
                }
            }

            // The merged list is expected to hold one entry for each of the two devices.
            List<DeviceFacts> mMergedFacts = mResult.MergedDeviceFacts;
            Assert.AreEqual(mMergedFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mMergedFacts.Find(item => item.DeviceID == "2601"));
            Assert.IsNotNull(mMergedFacts.Find(item => item.DeviceID == "8202"));

            i = 1;
            foreach (DeviceFacts mDevFacts in mMergedFacts)
            {
                // Both start as null. The count of 2 and the two Find checks ensure every entry
                // sets them in one of the branches before they are used below.
                Dictionary<string, string> dictFacts = null;
                dynamic mTestFacts3 = null;

                if (mDevFacts.DeviceID == "2601")
                {
                    // Device Facts 1
                    dictFacts = mDevFacts.ToDictionary();
                    Assert.IsTrue(dictFacts.Count == 67, $"[{mTest}] Device Fact property count has changed [{dictFacts.Count}]");

                    Assert.IsTrue(mDevFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mDevFacts.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    mTestFacts3 = new ExpandoObject();
                    mTestFacts3.DeviceInteractionKey = mDevFacts.DeviceInteractionKey;
                    mTestFacts3.InteractionKey = mDevFacts.InteractionKey;
                    // Unlike the per-device expectations, the merged 2601 set fixes
                    // QueueInteractionKey to Guid.Empty and omits OtherPartyDN and GlobalCallID.
                    mTestFacts3.QueueInteractionKey = Guid.Empty;
                    mTestFacts3.NodeID = "2";
                    mTestFacts3.DeviceID = "2601";
                    mTestFacts3.NonACDCount = 1;
                    mTestFacts3.NonACDDuration = 15;
                    mTestFacts3.NonACDRingingTime = 4;
                    mTestFacts3.CompleteTimeStamp = "20200401 152459";
                    mTestFacts3.DateKey = 20200401;
                    mTestFacts3.TimeKey = 152440;
                }
                else if (mDevFacts.DeviceID == "8202")
                {
                    dictFacts = mDevFacts.ToDictionary();
                    Assert.IsTrue(dictFacts.Count == 67, $"[{mTest}] Device Fact property count has changed [{dictFacts.Count}]");

                    // For 8202 only DeviceInteractionKey is asserted non-empty; its other two keys
                    // are copied from the result unchecked.
                    Assert.IsTrue(mDevFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");

                    mTestFacts3 = new ExpandoObject();
                    mTestFacts3.DeviceInteractionKey = mDevFacts.DeviceInteractionKey;
                    mTestFacts3.InteractionKey = mDevFacts.InteractionKey;
                    mTestFacts3.QueueInteractionKey = mDevFacts.QueueInteractionKey;
                    mTestFacts3.NodeID = "1";
                    mTestFacts3.DeviceID = "8202";
                    mTestFacts3.OutCount = 1;
                    mTestFacts3.OutDialtime = 4;
                    mTestFacts3.OutDuration = 15;
                    mTestFacts3.HangupTimeStamp = "20200401 152459";
                    mTestFacts3.CompleteTimeStamp = "20200401 152459";
                    mTestFacts3.DateKey = 20200401;
                    mTestFacts3.TimeKey = 152440;
                }

                AssertMock(dictFacts, mTestFacts3, $"{ mTest } Merged DeviceFact {mDevFacts.DeviceID}");
                AssertFacts(dictFacts, mTestFacts3, $"{ mTest } Merged DeviceFact {mDevFacts.DeviceID}");
                // Keys are numbered by position in MergedDeviceFacts (DeviceFacts1, DeviceFacts2),
                // not by device ID, so the list order decides which device is stored under which
                // key.
                mCallBible.Facts.Add($"DeviceFacts{ i.ToString()}", mTestFacts3);
                i++;
                dictFacts.Clear();
                dictFacts = null;
            }
        }
    }
}
