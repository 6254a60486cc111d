/*
 * Tests how stats are credited for a scenario where an agent goes off hook: after setting up
 * extension 1001 and its agent on node 3 and loading, it fetches the stats for this test and
 * checks four groups of facts in turn: interaction, customer, per-device legs and merged device
 * facts. Each group is turned into a string dictionary, its property count is checked, and an
 * ExpandoObject of expected values is compared with it through AssertMock and AssertFacts. The
 * expectations for interaction, customer and merged device facts are also stored in
 * mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

        #region Agent OffHook

        [Test]
        public void AgentOffHook()
        {
            dynamic mTest = new System.Dynamic.ExpandoObject();

            yf.AddExtn(Global.YoursiteDS, "3", "1001");
            yf.AddAgent(Global.YoursiteDS, 1001, true, true, "3");
            statsMgr.Load();

            Dictionary<string, string> Mock;
            // The method's own name, found by reflection, is the argument to GetStats, so renaming
            // this test changes what is passed.
            string mMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var mStats = GetStats(mMethod);
            Assert.IsNotNull(mStats, "Stats is NULL");
            Assert.IsNotNull(mStats.DeviceMgr, "DeviceMgr is NULL");

            string mLogHeader = string.Format("{0}.{1}", "CallScenarioCrediting", mMethod);
            var mFact = mStats.InteractionFacts;
            Mock = mFact.ToDictionary(true);
            // The count check fails if the fact type gains or loses a property, and the message
            // reports the new count.
            Assert.IsTrue((Mock.Count == 6)
                , string.Format("[{0}] Interaction Fact property count has changed [{1}]"
                , mLogHeader, Mock.Count));
            mTest = new System.Dynamic.ExpandoObject();
            mTest.InteractionID = mFact.InteractionID;
            // Timestamps use the "yyyyMMdd HHmmss" form; from 140621 to 140635 the interaction
            // lasts 14 seconds.
            mTest.StartTime = "20200409 140621";                // 2020-04-09 14:06:21.000
            mTest.EndTime = "20200409 140635";                 // 2020-04-09 14:06:35.000
            AssertMock(Mock, mTest, string.Format("{0} InteractionFact", mLogHeader));
            AssertFacts(Mock, mTest, string.Format("{0} InteractionFact", mLogHeader));
            // The expectation is recorded only after both assertions have passed.
            mCallBible.Facts.Add("InteractionFacts", mTest);
            mFact = null;
            // Mock is cleared and nulled so each fact group starts from a fresh dictionary.
            Mock.Clear();
            Mock = null;

            var mFactCustomer = mStats.CustomerFacts;
            Mock = mFactCustomer.ToDictionary();
            // The interaction key is a Guid made at run time, so the test checks only that it is
            // not empty and copies the actual value into the expectation.
            Assert.IsTrue((mFactCustomer.InteractionKey != Guid.Empty), "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue((Mock.Count == 13)
                , string.Format("[{0}] CustomerFact Fact property count has changed [{1}]"
                , mLogHeader, Mock.Count));
            mTest = new System.Dynamic.ExpandoObject();
            mTest.InteractionKey = mFactCustomer.InteractionKey;
            mTest.IsInternal = false;
            mTest.OfferedTimeStamp = "20200409 140621";
            // DateKey and TimeKey split the offered timestamp into integers: "20200409 140621"
            // gives 20200409 and 140621.
            mTest.DateKey = 20200409;
            mTest.TimeKey = 140621;
            AssertMock(Mock, mTest, string.Format("{0} CustomerFact", mLogHeader));
            AssertFacts(Mock, mTest, string.Format("{0} CustomerFact", mLogHeader));
            mCallBible.Facts.Add("CustomerFacts", mTest);
            mFactCustomer = null;
            Mock.Clear();
            Mock = null;

            // The outer key is the device ID as a string, and each inner dictionary holds that
            // device's leg facts; exactly one device with one leg is expected.
            Dictionary<string, Dictionary<string, DeviceFacts>> AllDevicesFacts = mStats.DeviceFacts;
            Assert.AreEqual(1, AllDevicesFacts.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(AllDevicesFacts.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1001)");
            Assert.AreEqual(1, AllDevicesFacts["1001"].Values.Count, "AllDevicesFacts[1001].Values.Count");
            foreach (var aDevicesFacts in AllDevicesFacts)
            {
                if (aDevicesFacts.Key == "1001")
                {
                    var mFactDevice = aDevicesFacts.Value.ElementAt(0).Value;
                    Mock = mFactDevice.ToDictionary();
                    Assert.IsTrue((Mock.Count == 67)
                        , string.Format("[{0}] Device Fact property count has changed [{1}]"
                        , mLogHeader, Mock.Count));
                    Assert.IsTrue((mFactDevice.DeviceInteractionKey != Guid.Empty), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((mFactDevice.InteractionKey != Guid.Empty), "dFact.InteractionKey != Guid.Empty");
                    // All three keys are copied from the fact itself, so the real checks on them
                    // are these empty and non-empty assertions.
                    Assert.IsTrue((mFactDevice.QueueInteractionKey == Guid.Empty), "dFact.QueueInteractionKey == Guid.Empty");
                    mTest = new System.Dynamic.ExpandoObject();
                    mTest.DeviceInteractionKey = mFactDevice.DeviceInteractionKey;
                    mTest.InteractionKey = mFactDevice.InteractionKey;
                    mTest.QueueInteractionKey = mFactDevice.QueueInteractionKey;
                    mTest.OtherPartyDN = "";
                    mTest.GlobalCallID = "E0FC68B5B0F9015D8744";
                    mTest.NodeID = 3;
                    mTest.DeviceID = 1001;
                    mTest.OutCount = 1;
                    // OutDialtime 14 matches the span from 140621 to 140635, which is 14 seconds.
                    mTest.OutDialtime = 14;
                    mTest.HangupTimeStamp = "20200409 140635";
                    mTest.CompleteTimeStamp = "20200409 140635";
                    mTest.DateKey = 20200409;
                    // TimeKey is the start time 140621, not the hangup time 140635.
                    mTest.TimeKey = 140621;
                    // The leg expectations are compared but not added to mCallBible.Facts.
                    AssertMock(Mock, mTest, string.Format("{0} DeviceFact Legs", mLogHeader));
                    AssertFacts(Mock, mTest, string.Format("{0} DeviceFact Legs", mLogHeader));
                    Mock.Clear();
                    Mock = null;
                }
            }

            // Merged facts come as a list with one element, and Find returns null when no element
            // has DeviceID "1001".
            List<DeviceFacts> AllMergedDevicesFacts = mStats.MergedDeviceFacts;
            Assert.AreEqual(1, AllMergedDevicesFacts.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(AllMergedDevicesFacts.Find(item => item.DeviceID == "1001"));
            foreach (var mFactDevice in AllMergedDevicesFacts)
            {
                if (mFactDevice.DeviceID == "1001")
                {
                    Mock = mFactDevice.ToDictionary();
                    Assert.IsTrue((Mock.Count == 67)
                        , string.Format("[{0}] Device Fact property count has changed [{1}]"
                        , mLogHeader, Mock.Count));
                    Assert.IsTrue((mFactDevice.DeviceInteractionKey != Guid.Empty), "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue((mFactDevice.InteractionKey != Guid.Empty), "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue((mFactDevice.QueueInteractionKey == Guid.Empty), "dFact.QueueInteractionKey == Guid.Empty");
                    // This expectation sets the same fields as the leg check except OtherPartyDN
                    // and GlobalCallID.
                    mTest = new System.Dynamic.ExpandoObject();
                    mTest.DeviceInteractionKey = mFactDevice.DeviceInteractionKey;
                    mTest.InteractionKey = mFactDevice.InteractionKey;
                    mTest.QueueInteractionKey = mFactDevice.QueueInteractionKey;
                    mTest.NodeID = 3;
                    mTest.DeviceID = 1001;
                    mTest.OutCount = 1;
                    mTest.OutDialtime = 14;
                    mTest.HangupTimeStamp = "20200409 140635";
                    mTest.CompleteTimeStamp = "20200409 140635";
                    mTest.DateKey = 20200409;
                    mTest.TimeKey = 140621;
                    AssertMock(Mock, mTest, string.Format("{0} Merged DeviceFact", mLogHeader));
                    AssertFacts(Mock, mTest, string.Format("{0} Merged DeviceFact", mLogHeader));
                    // Only the merged device expectation is recorded, under the key
                    // "DeviceFacts1".
                    mCallBible.Facts.Add("DeviceFacts1", mTest);
                    Mock.Clear();
                    Mock = null;
                }
            }
        }

        #endregion
    }
}
