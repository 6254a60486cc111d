/*
 * Checks how stats are credited for an outbound call from agent 2605 that includes a transfer-out
 * attempt to 123. After loading, it fetches the stats for this scenario and checks each fact group
 * in turn: interaction facts, then customer facts, queue facts, the per-leg device facts and
 * finally the merged device facts. Each group's expected values are built as an ExpandoObject and
 * passed with the fact's property dictionary to both AssertMock and AssertFacts. The interaction,
 * customer and merged device expectations are then stored in mCallBible.Facts under fixed keys.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD :
        ElderixStatsCreditingParent
    {
        [Test]
        public void A1Out_BlindXferInvalid()
        {
            dynamic cc = new System.Dynamic.ExpandoObject();
            // Agent 2605 is added before statsMgr.Load, so the load runs with that agent already
            // registered.
            yf.AddAgent(YoursiteDS, 2605, true, true, "1");
            statsMgr.Load();

            // GetStats is called with the test method's own name, so renaming this method changes
            // which stats are fetched.
            string tName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(tName, null);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            //Start with Interaction
            string ctxInfo = $"CallScenarioCrediting.{tName}";
            var iFacts = stats.InteractionFacts;
            var iPropDictionary = iFacts.ToDictionary(true);
            // This count check fails before the value checks when the fact type gains or loses a
            // property, so the expected set below must be updated to match.
            Assert.IsTrue(iPropDictionary.Count == 6,
                $"[{ctxInfo}] Interaction Fact property count has changed [{iPropDictionary.Count}]");
            #region  Manually Check Interaction Facts
            cc = new ExpandoObject();
            // InteractionID is copied from the result, so it always matches itself; only the fixed
            // call values constrain this fact.
            cc.InteractionID = iFacts.InteractionID;
            cc.ANI = "2605";
            cc.DNIS = "86135556001";
            cc.StartTime = "20200428 101337";
            cc.EndTime = "20200428 101419";
            AssertMock(iPropDictionary, cc, $"{ctxInfo} InteractionFact");
            AssertFacts(iPropDictionary, cc, $"{ctxInfo} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", cc);
            #endregion
            // iPropDictionary is cleared and reused for each fact group below.
            iFacts = null;
            iPropDictionary.Clear();
            iPropDictionary = null;

            //Customer
            CustomerFacts cFact = stats.CustomerFacts;
            iPropDictionary = cFact.ToDictionary();
            // The key is checked for non-empty here because it is copied into the expected object
            // below, so the value comparison alone cannot catch an empty key.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(iPropDictionary.Count == 13,
                $"[{ctxInfo}] CustomerFact Fact property count has changed [{iPropDictionary.Count}]");
            #region  Manually Check Customer Facts
            cc = new ExpandoObject();
            cc.InteractionKey = cFact.InteractionKey;
            cc.CallerNumber = "2605";
            cc.IsInternal = true;
            cc.OtherPartyDN = "86135556001";
            cc.GlobalCallID = "3B45F580D65B00294FE9";
            // Offered 10:13:37, answered 10:13:45 and completed 10:14:19 give 8 seconds of dialing
            // and 34 seconds of talk, which are the dial and duration values expected on the
            // device leg.
            cc.OfferedTimeStamp = "20200428 101337";
            cc.AnsweredTimeStamp = "20200428 101345";
            cc.CompletedTimeStamp = "20200428 101419";
            cc.HangUpTimeStamp = "20200428 101419";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp, 20200428 and
            // 101337.
            cc.DateKey = 20200428;
            cc.TimeKey = 101337;
            AssertMock(iPropDictionary, cc, $"{ctxInfo} CustomerFact");
            AssertFacts(iPropDictionary, cc, $"{ctxInfo} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", cc);
            #endregion
            cFact = null;
            iPropDictionary.Clear();
            iPropDictionary = null;

            //All Queue Facts
            Assert.AreEqual(stats.QueueFacts.Count, 0, $"AllQueueFacts.Count");

            //All DevicesFacts
            var apDeviceFacts = stats.DeviceFacts;
            Assert.AreEqual(apDeviceFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(apDeviceFacts.ContainsKey("2605"), "AllDevicesFacts.ContainsKey(2605)");
            // Agent 2605 has two legs, which are read by position with ElementAt(0) and
            // ElementAt(1), so the expected values below depend on that order.
            Assert.AreEqual(apDeviceFacts["2605"].Values.Count, 2, $"AllDevicesFacts[2605].Values.Count");

            foreach (var deviceToFacts in apDeviceFacts)
            {
                if (deviceToFacts.Key == "2605")
                {
                    // The first leg carries the call's own GlobalCallID and holds the outbound
                    // counts.
                    var dFact = (DeviceFacts)deviceToFacts.Value.Values.ElementAt(0);
                    iPropDictionary = dFact.ToDictionary();

                    Assert.IsTrue(iPropDictionary.Count == 67,
                        $"[{ctxInfo}] Device Fact property count has changed [{iPropDictionary.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    #region  Manually Check Device Facts
                    cc = new ExpandoObject();
                    cc.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    cc.InteractionKey = dFact.InteractionKey;
                    cc.QueueInteractionKey = dFact.QueueInteractionKey;
                    cc.OtherPartyDN = "86135556001";
                    cc.GlobalCallID = "3B45F580D65B00294FE9";
                    cc.NodeID = "1";
                    cc.DeviceID = "2605";
                    cc.OutCount = 1;
                    // OutDialtime 8 is 101345 minus 101337, and OutDuration 34 is the 34 seconds
                    // from 10:13:45 to 10:14:19.
                    cc.OutDialtime = 8;
                    cc.OutDuration = 34;
                    // One hold lasting 8 seconds is expected on this leg.
                    cc.OutHoldCount = "1";
                    cc.OutHoldDuration = "8";
                    cc.HangupTimeStamp = "20200428 101419";
                    cc.CompleteTimeStamp = "20200428 101419";
                    cc.DateKey = 20200428;
                    cc.TimeKey = 101337;

                    AssertMock(iPropDictionary, cc,
                        $"{ctxInfo} DeviceFact Legs {deviceToFacts.Key} part {1}");
                    AssertFacts(iPropDictionary, cc,
                        $"{ctxInfo} DeviceFact Legs {deviceToFacts.Key} part {1}");
                    #endregion
                    iPropDictionary.Clear();
                    iPropDictionary = null;

                    // The second leg carries a different GlobalCallID and holds only the
                    // transfer-out fields.
                    dFact = (DeviceFacts)deviceToFacts.Value.Values.ElementAt(1);
                    iPropDictionary = dFact.ToDictionary();

                    Assert.IsTrue(iPropDictionary.Count == 67,
                        $"[{ctxInfo}] Device Fact property count has changed [{iPropDictionary.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    #region  Manually Check Device Facts
                    cc = new ExpandoObject();
                    cc.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    cc.InteractionKey = dFact.InteractionKey;
                    cc.QueueInteractionKey = dFact.QueueInteractionKey;
                    cc.GlobalCallID = "3B45F580D65B002951BD";
                    cc.NodeID = "1";
                    cc.DeviceID = "2605";
                    cc.TransferOutCount = 1;
                    cc.TransferOutToDevice = "123";
                    // TransferOutDialTime 2 is the gap between TimeKey 101401 and
                    // CompleteTimeStamp 10:14:03.
                    cc.TransferOutDialTime = 2;
                    cc.CompleteTimeStamp = "20200428 101403";
                    cc.DateKey = 20200428;
                    // This leg's TimeKey 101401 is later than the first leg's 101337.
                    cc.TimeKey = 101401;

                    AssertMock(iPropDictionary, cc,
                        $"{ctxInfo} DeviceFact Legs {deviceToFacts.Key} part {2}");
                    AssertFacts(iPropDictionary, cc,
                        $"{ctxInfo} DeviceFact Legs {deviceToFacts.Key} part {2}");
                    #endregion
                    iPropDictionary.Clear();
                    iPropDictionary = null;
                }
            }

            //All Merged DevicesFacts
            var mDeviceFacts = stats.MergedDeviceFacts;
            // The two legs of 2605 are expected to merge into a single row.
            Assert.AreEqual(mDeviceFacts.Count, 1, $"MergedDevicesFacts.Count");
            Assert.IsNotNull(mDeviceFacts.Find(item => item.DeviceID == "2605"));
            foreach (var dFact in mDeviceFacts)
            {
                if (dFact.DeviceID == "2605")
                {
                    iPropDictionary = dFact.ToDictionary();
                    Assert.IsTrue(iPropDictionary.Count == 67,
                        $"[{ctxInfo}] Device Fact property count has changed [{iPropDictionary.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    #region  Manually Check Merged Device Facts
                    cc = new ExpandoObject();
                    cc.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    cc.InteractionKey = dFact.InteractionKey;
                    cc.QueueInteractionKey = dFact.QueueInteractionKey;
                    cc.NodeID = "1";
                    cc.DeviceID = "2605";
                    // The merged row keeps the first leg's outbound counts and hold values.
                    cc.OutCount = 1;
                    cc.OutDialtime = 8;
                    cc.OutDuration = 34;
                    cc.OutHoldCount = 1;
                    cc.OutHoldDuration = 8;

                    // The merged row takes the transfer fields from the second leg.
                    cc.TransferOutToDevice = "123";
                    cc.TransferOutDialTime = 2;
                    cc.TransferOutCount = 1;
                    // The merged row keeps the first leg's hang-up time, completion time and
                    // TimeKey, not the second leg's 10:14:03 and 101401.
                    cc.HangupTimeStamp = "20200428 101419";
                    cc.CompleteTimeStamp = "20200428 101419";
                    cc.DateKey = 20200428;
                    cc.TimeKey = 101337;

                    AssertMock(iPropDictionary, cc, $"{ctxInfo} Merged DeviceFact");

                    AssertFacts(iPropDictionary, cc, $"{ctxInfo} Merged DeviceFact");
                    #endregion

                    // Only the merged device expectation is stored under "DeviceFacts"; the two
                    // per-leg expectations are checked but not stored.
                    mCallBible.Facts.Add("DeviceFacts", cc);
                    iPropDictionary.Clear();
                    iPropDictionary = null;
                }
            }
        }
    }
}
