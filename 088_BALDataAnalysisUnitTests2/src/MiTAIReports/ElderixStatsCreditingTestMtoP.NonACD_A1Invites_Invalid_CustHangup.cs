/*
 * Checks the facts produced for one non-ACD call to extension 2501 on node 8, in which the
 * customer hangs up. The test loads statistics, fetches them by this test's method name, and then
 * checks the interaction, customer, queue, per-leg device and merged device facts in turn. Each
 * fact is turned into a property dictionary, its property count is pinned, and it is compared with
 * an ExpandoObject of expected values through both AssertMock and AssertFacts. The interaction,
 * customer and merged device expectations are then stored in mCallBible.Facts under fixed keys.
 */
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.UnitTests;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using TestClassAttribute = NUnit.Framework.TestFixtureAttribute;
using System.Linq;
using System.Reflection;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestClass]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        #region "Routed Calls"
        /// <summary>
        /// Invite, A1, Invalid -> HANGUP, CustHangup
        /// </summary>
        [Test]
        public void NonACD_A1Invites_Invalid_CustHangup()
        {
            yf.AddExtn(Global.YoursiteDS, "8", "2501", ExtensionTypes.Unknown);
            yf.AddAgent(Global.YoursiteDS, 2501, true, true, "8");
            statsMgr.Load();
            // The expectation is dynamic so each section can attach only the properties it checks;
            // properties left unset are not compared.
            dynamic exp = new ExpandoObject(); Dictionary<string, string> props;

            #region "Stats and CallBible Validation"
            // GetStats receives this method's own name, so renaming the test changes which stats
            // are fetched.
            string callingMethod = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(callingMethod);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            string assertPrefix = string.Format("CallScenarioCrediting.{0}", callingMethod);
            #endregion

            #region "InteractionFacts"
            InteractionFacts iFact = stats.InteractionFacts;
            // The count check pins the number of properties the fact exposes, so adding or
            // removing a property on the fact class fails here before any value is compared.
            props = iFact.ToDictionary(true);
            Assert.IsTrue(props.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", assertPrefix, props.Count));

            // A fresh ExpandoObject is created for each section because mCallBible.Facts keeps the
            // reference, and reusing one object would change entries already stored.
            exp = new ExpandoObject();
            // Identifiers generated at run time are copied from the actual fact so they compare
            // equal, while the fixed values below are checked against the scenario data.
            exp.InteractionID = iFact.InteractionID;
            exp.ANI = "6135807500";
            exp.DNIS = "2501";
            exp.StartTime = "20200423 101556";
            exp.EndTime = "20200423 101654";
            exp.CallerID = "H.AAF7500";
            AssertMock(this, props, exp, string.Format("{0} InteractionFact", assertPrefix));
            AssertFacts(this, props, exp, string.Format("{0} InteractionFact", assertPrefix));
            mCallBible.Facts.Add("InteractionFacts", exp);

            iFact = null;
            props.Clear();
            props = null;
            #endregion

            #region "CustomerFacts"
            CustomerFacts cFact = stats.CustomerFacts;
            props = cFact.ToDictionary();
            // Guid keys cannot be predicted, so they are only checked for being non-empty, and the
            // actual value is then copied into the expectation.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(props.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", assertPrefix, props.Count));

            exp = new ExpandoObject();
            exp.InteractionKey = cFact.InteractionKey;
            exp.CallerNumber = "6135807500";
            exp.OtherPartyDN = "2501";
            exp.HoldCount = 1;                  // INVITEACD/HOLD
            exp.IsInternal = false;
            exp.GlobalCallID = "3B45F580D65B004B561E";
            exp.OfferedTimeStamp = "20200423 101556";
            exp.AnsweredTimeStamp = "20200423 101600";
            exp.CompletedTimeStamp = "20200423 101654";
            exp.HangUpTimeStamp = "20200423 101654";
            // DateKey and TimeKey are the offered time 20200423 101556 split into its yyyyMMdd and
            // HHmmss parts.
            exp.DateKey = 20200423;
            exp.TimeKey = 101556;
            AssertMock(this, props, exp, string.Format("{0} CustomerFact", assertPrefix));
            AssertFacts(this, props, exp, string.Format("{0} CustomerFact", assertPrefix));
            mCallBible.Facts.Add("CustomerFacts", exp);

            cFact = null;
            props.Clear();
            props = null;
            #endregion

            #region "QueueFacts"
            // No queue facts are expected because the call never enters a queue; the device facts
            // below also expect an empty QueueInteractionKey.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");
            #endregion

            #region "DeviceFacts"
            var dFacts = stats.DeviceFacts;
            Assert.AreEqual(dFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("2501"), "AllDevicesFacts.ContainsKey(2501)");
            // Two values are asserted before ElementAt(0) and ElementAt(1) are used, so neither
            // index can run past the collection; which leg is first depends on the enumeration
            // order of Values.
            Assert.AreEqual(dFacts["2501"].Values.Count, 2, "AllDevicesFacts[2501].Values.Count");

            // With exactly one key, which is asserted to be 2501, the loop body runs once.
            foreach (var item in dFacts)
            {
                if (item.Key == "2501")
                {
                    // AGENT
                    DeviceFacts dFact = dFacts["2501"].Values.ElementAt(0);
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertPrefix, props.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    exp = new ExpandoObject();
                    exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    exp.InteractionKey = dFact.InteractionKey;
                    exp.QueueInteractionKey = dFact.QueueInteractionKey;
                    exp.OtherPartyDN = "6135807500";
                    exp.GlobalCallID = "3B45F580D65B004B561E";
                    exp.NodeID = "8";
                    exp.DeviceID = "2501";
                    // Ringing time 4 is the gap from offered 10:15:56 to answered 10:16:00, and
                    // duration 54 is the gap from answered 10:16:00 to completed 10:16:54, both
                    // taken from the customer fact expectation.
                    exp.NonACDRingingTime = 4;
                    exp.NonACDCount = 1;
                    exp.NonACDDuration = 54;
                    exp.NonACDHoldCount = 1;
                    exp.CustomerHoldCount = 1;
                    exp.CompleteTimeStamp = "20200423 101654";
                    exp.DateKey = 20200423;
                    exp.TimeKey = 101556;
                    AssertMock(this, props, exp, string.Format("{0} DeviceFacts {1} Leg {2}", assertPrefix, item.Key, 0));
                    AssertFacts(this, props, exp, string.Format("{0} DeviceFacts {1} Leg {2}", assertPrefix, item.Key, 0));

                    props.Clear();
                    props = null;

                    // The second leg carries its own GlobalCallID and an empty OtherPartyDN, and
                    // it records the outgoing transfer rather than any non-ACD talk or ring time.
                    dFact = dFacts["2501"].Values.ElementAt(1);
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertPrefix, props.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    exp = new ExpandoObject();
                    exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    exp.InteractionKey = dFact.InteractionKey;
                    exp.QueueInteractionKey = dFact.QueueInteractionKey;
                    exp.OtherPartyDN = "";
                    exp.GlobalCallID = "E65DAB6BB9020CDA179E";
                    exp.NodeID = "8";
                    exp.DeviceID = "2501";
                    exp.TransferOutCount = 1;                       // TRANSFER STATISTIC MESSAGE ON INVITE/HOLD
                    exp.TransferOutToDevice = "01184516548635231";
                    exp.CompleteTimeStamp = "20200423 101631";
                    exp.DateKey = 20200423;
                    // Unlike the first leg, this leg's DateKey and TimeKey match its own
                    // completion time of 10:16:31.
                    exp.TimeKey = 101631;
                    AssertMock(this, props, exp, string.Format("{0} DeviceFacts {1} Leg {2}", assertPrefix, item.Key, 1));
                    AssertFacts(this, props, exp, string.Format("{0} DeviceFacts {1} Leg {2}", assertPrefix, item.Key, 1));

                    props.Clear();
                    props = null;
                }
            }
            #endregion

            #region "Merged DeviceFacts"
            var mergedFacts = stats.MergedDeviceFacts;
            // Merging is expected to collapse both legs of 2501 into a single fact.
            Assert.AreEqual(mergedFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedFacts.Find(item => item.DeviceID == "2501"));

            foreach (var item in mergedFacts)
            {
                if (item.DeviceID == "2501")
                {
                    DeviceFacts dFact = item;
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", assertPrefix, props.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged expectation combines the first leg's ringing, count, duration and
                    // hold values with the second leg's transfer values. It takes the later
                    // completion time, 10:16:54. It leaves out OtherPartyDN and GlobalCallID,
                    // which differ between the two legs.
                    exp = new ExpandoObject();
                    exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    exp.InteractionKey = dFact.InteractionKey;
                    exp.QueueInteractionKey = dFact.QueueInteractionKey;
                    exp.NodeID = "8";
                    exp.DeviceID = "2501";
                    exp.NonACDRingingTime = 4;
                    exp.NonACDCount = 1;
                    exp.NonACDDuration = 54;
                    exp.NonACDHoldCount = 1;
                    exp.CustomerHoldCount = 1;
                    exp.TransferOutCount = 1;
                    exp.TransferOutToDevice = "01184516548635231";
                    exp.CompleteTimeStamp = "20200423 101654";
                    exp.DateKey = 20200423;
                    exp.TimeKey = 101556;       // First FactTime
                    AssertMock(this, props, exp, string.Format("{0} Merged DeviceFact", assertPrefix));
                    AssertFacts(this, props, exp, string.Format("{0} Merged DeviceFact", assertPrefix));
                    // Only the merged device expectation is stored; the per-leg expectations are
                    // checked but not recorded.
                    mCallBible.Facts.Add("DeviceFacts", exp);

                    props.Clear();
                    props = null;
                }
            }
            #endregion
        }
        #endregion
    }
}
