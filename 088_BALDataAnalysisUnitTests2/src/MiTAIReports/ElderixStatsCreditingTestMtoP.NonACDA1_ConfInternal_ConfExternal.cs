/*
 * Checks the call statistics built for one recorded scenario on non-ACD device 2601 (node "2").
 * The scenario has an external caller, one hold and two transfer-outs, one to 8201 and one to an
 * external number, and one of them ends conferenced. After the agent is registered and the stats
 * loaded, each fact group is flattened with ToDictionary, its property count is checked, and an
 * ExpandoObject of expected values is built. That object is passed with the dictionary to
 * AssertMock and AssertFacts. Groups run in order: interaction, customer, queues (none), each
 * device leg, then the merged device fact, and selected expectations are stored in
 * mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using NUnit.Framework;

    using jaltaRen.Framework.ContactCenterManagement;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.Devices;

    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;


    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {

        [Test]
        public void NonACDA1_ConfInternal_ConfExternal()
        {
            // Adds agent 2601 with node "2" before statsMgr.Load; the NodeID "2" and DeviceID
            // "2601" expected on every device fact below use these same values.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            statsMgr.Load();

            // The method's own name is both the argument handed to GetStats and part of every
            // assertion label, so renaming the test method changes both.
            string methodName = MethodBase.GetCurrentMethod().Name;


            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts.MitaiCallStats mStats = GetStats(methodName);

            // Every later step dereferences mStats, so this check makes a missing result fail here
            // with a clear assertion.
            Assert.IsNotNull(mStats);

            // Prefix used in all assertion messages, e.g.
            // "CallScenarioCrediting.NonACDA1_ConfInternal_ConfExternal".
            string ms = $"CallScenarioCrediting.{methodName}";

            // Declared dynamic so each block can set any member names on a fresh ExpandoObject;
            // the one variable is reassigned for every fact group.
            dynamic exp;

            // Validate Interaction Facts
            InteractionFacts iFact = mStats.InteractionFacts;

            // The count of 6 fails as soon as a property is added to or removed from the
            // interaction fact, so the expected values below must be revisited then.
            Dictionary<string, string> dResults = iFact.ToDictionary(true);
            Assert.IsTrue(dResults.Count == 6, $"[{ms}] Interaction Fact property count has changed [{dResults.Count}]");


            exp = new System.Dynamic.ExpandoObject();
            // InteractionID is copied from the actual fact, so it is never compared with a fixed
            // value; the other five fields are. Start 101038 to end 101253 spans 135 seconds.
            exp.InteractionID = iFact.InteractionID;
            exp.ANI = "5555550100";
            exp.DNIS = "2601";
            exp.StartTime = "20200506 101038";
            exp.EndTime = "20200506 101253";
            exp.CallerID = "ELDERIX";

            // Both helpers receive the same dictionary, expected object and label.
            AssertMock(dResults, exp, $"{ms} InteractionFacts");

            AssertFacts(dResults, exp, $"{ms} InteractionFacts");
            mCallBible.Facts.Add("InteractionFacts", exp);

            // Dropping the references lets dResults be reused for the next group with nothing
            // carried over.
            iFact = null;
            dResults.Clear();
            dResults = null;

            // Validate Customer Facts
            CustomerFacts cFact = mStats.CustomerFacts;

            dResults = cFact.ToDictionary();
            // The interaction key is copied into the expectations below, so this Guid check is the
            // only test applied to it.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, $"cFact.InteractionKey != Guid.Empty");
            // 13 customer properties are expected; a changed count means the fact's shape changed.
            Assert.IsTrue(dResults.Count == 13, $"[{ms}] CustomerFact Fact property count has changed [{dResults.Count}]");


            exp = new System.Dynamic.ExpandoObject();
            exp.InteractionKey = cFact.InteractionKey;
            exp.CallerNumber = "5555550100";
            exp.IsInternal = false;
            exp.OtherPartyDN = "2601";
            exp.GlobalCallID = "3B45F580D65B009CDD75";
            exp.HoldCount = 1;
            exp.HoldDuration = 7;
            exp.OfferedTimeStamp = "20200506 101038";
            // Answered at 101047 is 9 seconds after offered at 101038, the same 9 expected as
            // NonACDRingingTime on leg 0.
            exp.AnsweredTimeStamp = "20200506 101047";
            // The customer side completes at 101248, five seconds before the device legs complete
            // at 101253.
            exp.CompletedTimeStamp = "20200506 101248";
            exp.HangUpTimeStamp = "20200506 101248";
            exp.DateKey = 20200506;
            exp.TimeKey = 101038;

            AssertMock(dResults, exp, $"{ms} CustomerFacts");
            AssertFacts(dResults, exp, $"{ms} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts", exp);

            cFact = null;
            dResults.Clear();
            dResults = null;


            // TEST QUEUES
            Assert.AreEqual(mStats.QueueFacts.Count, 0, $"allQueueFacts.Count");

            // TEST DEVICES
            Dictionary<string,Dictionary<string, DeviceFacts>> allDeviceFacts = mStats.DeviceFacts;
            // One device, 2601, with four legs; since the dictionary holds only that key, the loop
            // body runs once.
            Assert.AreEqual(allDeviceFacts.Count, 1, $"AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("2601"), $"AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(allDeviceFacts["2601"].Values.Count, 4, $"AllDevicesFacts[2601].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> device in allDeviceFacts)
            {
                if (device.Key == "2601")
                {
                    #region Leg 0
                    {
                        // Legs are read by position with ElementAt, so each block's expectations
                        // are tied to the order in which the inner dictionary enumerates them.
                        DeviceFacts dFact = device.Value.ElementAt(0).Value;
                        dResults = dFact.ToDictionary();

                        // The device fact has 67 properties; each expected object sets only a
                        // subset of them.
                        Assert.IsTrue(dResults.Count == 67, $"[{ms}] Device Fact property count has changed [{dResults.Count}]");
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                        // No queue facts exist in this scenario, so every device leg must carry an
                        // empty queue key.
                        Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");

                        exp = new System.Dynamic.ExpandoObject();
                        // Keys, OtherPartyDN and GlobalCallID are copied from the fact itself, so
                        // they are only checked by the Guid assertions above.
                        exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        exp.InteractionKey = dFact.InteractionKey;
                        exp.QueueInteractionKey = dFact.QueueInteractionKey;
                        exp.OtherPartyDN = dFact.OtherPartyDN;
                        exp.GlobalCallID = dFact.GlobalCallID;
                        exp.NodeID = "2";
                        exp.DeviceID = "2601";
                        exp.NonACDCount = 1;
                        // 126 seconds is answered 101047 to complete 101253.
                        exp.NonACDDuration = 126;
                        exp.NonACDRingingTime = 9;
                        exp.CustomerHoldCount = 1;
                        exp.CustomerHoldDuration = 7;
                        // The single 7-second hold is counted both as a customer hold and as a
                        // non-ACD hold, matching HoldCount and HoldDuration in CustomerFacts.
                        exp.NonACDHoldCount = 1;
                        exp.NonACDHoldDuration = 7;
                        exp.CompleteTimeStamp = "20200506 101253";
                        exp.HangupTimeStamp = "20200506 101253";
                        exp.TimeKey = 101038;
                        exp.DateKey = 20200506;

                        AssertMock(dResults, exp, $"{ms} DeviceFacts {device.Key} Leg {0}");
                        AssertFacts(dResults, exp, $"{ms} DeviceFacts {device.Key} Leg {0}");
                        dResults.Clear();
                        dResults = null;
                    }
                    #endregion

                    #region Leg 1
                    {
                        DeviceFacts dFact = device.Value.ElementAt(1).Value;
                        dResults = dFact.ToDictionary();

                        Assert.IsTrue(dResults.Count == 67, $"[{ms}] Device Fact property count has changed [{dResults.Count}]");
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");

                        exp = new System.Dynamic.ExpandoObject();
                        exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        exp.InteractionKey = dFact.InteractionKey;
                        exp.QueueInteractionKey = dFact.QueueInteractionKey;
                        exp.OtherPartyDN = dFact.OtherPartyDN;
                        exp.GlobalCallID = dFact.GlobalCallID;
                        exp.NodeID = "2";
                        exp.DeviceID = "2601";
                        exp.TransferOutCount = 1;
                        exp.TransferOutDialTime = 5;
                        // First transfer-out target, device 8201.
                        exp.TransferOutToDevice = 8201;
                        // Leg 1 runs from TimeKey 101116 to 101123, 7 seconds, of which 5 are dial
                        // time.
                        exp.CompleteTimeStamp = "20200506 101123";
                        exp.TimeKey = 101116;
                        exp.DateKey = 20200506;

                        AssertMock(dResults, exp, $"{ms} DeviceFacts {device.Key} Leg {1}");
                        AssertFacts(dResults, exp, $"{ms} DeviceFacts {device.Key} Leg {1}");
                        dResults.Clear();
                        dResults = null;
                    }
                    #endregion

                    #region Leg 2
                    {
                        DeviceFacts dFact = device.Value.ElementAt(2).Value;
                        dResults = dFact.ToDictionary();

                        Assert.IsTrue(dResults.Count == 67, $"[{ms}] Device Fact property count has changed [{dResults.Count}]");
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");

                        exp = new System.Dynamic.ExpandoObject();
                        exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        exp.InteractionKey = dFact.InteractionKey;
                        exp.QueueInteractionKey = dFact.QueueInteractionKey;
                        exp.OtherPartyDN = dFact.OtherPartyDN;
                        exp.GlobalCallID = dFact.GlobalCallID;
                        exp.NodeID = "2";
                        exp.DeviceID = "2601";
                        exp.TransferOutResultIsConferenced = 2;
                        // Leg 2 runs from 101121 to 101253, 92 seconds, of which 90 are credited
                        // as conference-initiator time.
                        exp.ConferenceInitiatorDuration = 90;
                        exp.ConferenceInitiatorCount = 1;
                        exp.CompleteTimeStamp = "20200506 101253";
                        exp.HangupTimeStamp = "20200506 101253";
                        exp.TimeKey = 101121;
                        exp.DateKey = 20200506;

                        AssertMock(dResults, exp, $"{ms} DeviceFacts {device.Key} Leg {2}");
                        AssertFacts(dResults, exp, $"{ms} DeviceFacts {device.Key} Leg {2}");
                        dResults.Clear();
                        dResults = null;
                    }
                    #endregion

                    #region Leg 3
                    {
                        DeviceFacts dFact = device.Value.ElementAt(3).Value;
                        dResults = dFact.ToDictionary();

                        Assert.IsTrue(dResults.Count == 67, $"[{ms}] Device Fact property count has changed [{dResults.Count}]");
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");

                        exp = new System.Dynamic.ExpandoObject();
                        exp.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        exp.InteractionKey = dFact.InteractionKey;
                        exp.QueueInteractionKey = dFact.QueueInteractionKey;
                        exp.OtherPartyDN = dFact.OtherPartyDN;
                        exp.GlobalCallID = dFact.GlobalCallID;
                        exp.NodeID = "2";
                        exp.DeviceID = "2601";
                        exp.TransferOutCount = 1;
                        exp.TransferOutConsultDuration = 1;
                        exp.TransferOutDialTime = 6;
                        // A long literal, since 5555550103 exceeds int.MaxValue (2147483647).
                        exp.TransferOutToDevice = 5555550103L;
                        // Leg 3 runs from 101159 to 101207, 8 seconds, of which 6 are dial time
                        // and 1 is consult time.
                        exp.CompleteTimeStamp = "20200506 101207";
                        exp.TimeKey = 101159;
                        exp.DateKey = 20200506;

                        AssertMock(dResults, exp, $"{ms} DeviceFacts {device.Key} Leg {3}");
                        AssertFacts(dResults, exp, $"{ms} DeviceFacts {device.Key} Leg {3}");
                        dResults.Clear();
                        dResults = null;
                    }
                    #endregion
                }
            }

            // TEST MergedDeviceFacts
            List<DeviceFacts> mergedDeviceFacts = mStats.MergedDeviceFacts;
            // The merged list holds one entry per device, so only 2601 is expected.
            Assert.AreEqual(mergedDeviceFacts.Count, 1, $"MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2601"));
            foreach (DeviceFacts dCallBible in mergedDeviceFacts)
            {
                if (dCallBible.DeviceID == "2601")
                {
                    dResults = dCallBible.ToDictionary();

                    Assert.IsTrue(dResults.Count == 67, $"[{ms}] Device Fact property count has changed [{dResults.Count}]");
                    Assert.IsTrue(dCallBible.DeviceInteractionKey != Guid.Empty, $"dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dCallBible.InteractionKey != Guid.Empty, $"dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dCallBible.QueueInteractionKey == Guid.Empty, $"dFact.QueueInteractionKey == Guid.Empty");

                    // Unlike the per-leg blocks, the merged expectations set neither OtherPartyDN
                    // nor GlobalCallID.
                    exp = new System.Dynamic.ExpandoObject();
                    exp.DeviceInteractionKey = dCallBible.DeviceInteractionKey;
                    exp.InteractionKey = dCallBible.InteractionKey;
                    exp.QueueInteractionKey = dCallBible.QueueInteractionKey;
                    exp.NodeID = "2";
                    exp.DeviceID = "2601";
                    // The non-ACD, ringing and hold values are leg 0's values unchanged.
                    exp.NonACDCount = 1;
                    exp.NonACDDuration = 126;
                    exp.NonACDRingingTime = 9;
                    exp.CustomerHoldCount = 1;
                    exp.CustomerHoldDuration = 7;
                    exp.NonACDHoldCount = 1;
                    exp.NonACDHoldDuration = 7;
                    // Counts and dial times add across legs: TransferOutCount 1 + 1 = 2 from legs
                    // 1 and 3, TransferOutDialTime 5 + 6 = 11.
                    exp.TransferOutCount = 2;
                    exp.TransferOutConsultDuration = 1;
                    exp.TransferOutDialTime = 11;
                    exp.TransferOutResultIsConferenced = 2;
                    // The merged target is leg 3's external number, not leg 1's 8201.
                    exp.TransferOutToDevice = 5555550103L;
                    // Conference values come from leg 2 alone, the only leg that sets them.
                    exp.ConferenceInitiatorDuration = 90;
                    exp.ConferenceInitiatorCount = 1;
                    exp.CompleteTimeStamp = "20200506 101253";
                    exp.HangupTimeStamp = "20200506 101253";
                    // TimeKey is leg 0's 101038, the earliest leg start, while the completion time
                    // 101253 matches legs 0 and 2.
                    exp.TimeKey = 101038;
                    exp.DateKey = 20200506;

                    AssertMock(dResults, exp, $"{ms} MergedDeviceFacts {dCallBible.DeviceID}");
                    AssertFacts(dResults, exp, $"{ms} MergedDeviceFacts {dCallBible.DeviceID}");
                    // Only the merged device expectations are recorded, under "DeviceFacts1"; the
                    // per-leg expectations are not added to mCallBible.
                    mCallBible.Facts.Add("DeviceFacts1", exp);

                    dResults.Clear();
                    dResults = null;

                }
            }


        }
    }
}
