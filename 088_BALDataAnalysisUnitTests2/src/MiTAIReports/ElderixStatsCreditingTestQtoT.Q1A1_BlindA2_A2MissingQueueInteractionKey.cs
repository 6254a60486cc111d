/*
 * Checks the statistics built for one call scenario involving queue 31006 and devices 11006 and
 * 11005. The expected values show 11006 transferring the call out to 11005. After setup and a
 * load, the test fetches the stats by its own method name. It then walks the fact groups in a
 * fixed order: interaction, customer, queue, per-device legs, then merged device facts. Each fact
 * becomes a string dictionary whose property count and keys are asserted, then compared against an
 * expected ExpandoObject through AssertMock and AssertFacts. The queue key read in the queue step
 * becomes the expected QueueInteractionKey for later device facts, and selected expected objects
 * are stored in mCallBible.Facts.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.Framework.Common;
using System.Dynamic;
using jaltaRen.Framework.ContactCenterManagement;


using Devices = jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Each fact group is checked for its property count first, then for non-empty Guid keys,
        /// then field by field against hand-built expected values, reusing the detail and iFactD
        /// locals group after group.
        /// </summary>
        [Test]
        public void Q1A1_BlindA2_A2MissingQueueInteractionKey()
        {
            // The two agents use 11005 and 11006, the same numbers that later appear as
            // DeviceFacts keys and merged DeviceID values.
            yf.AddAgent(Devices.Global.YoursiteDS, 11005, true, true, "4");
            yf.AddAgent(Devices.Global.YoursiteDS, 11006, true, true, "4");
            // 31006 here is the number later expected as the only queue key and as the interaction
            // DNIS.
            yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "P301", "31006");
            // This second queue, 31002, does not show up in the results: the queue assertion below
            // expects exactly one key, 31006.
            yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "P302", "31002");
            // Load is called after all four setup calls and before GetStats reads the stats.
            this.statsMgr.Load();
            // The method's own name, Q1A1_BlindA2_A2MissingQueueInteractionKey, is the key passed
            // to GetStats and part of every failure label, so renaming the test changes both.
            string testDesc = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats mStats = this.GetStats(testDesc, null);
            Assert.IsNotNull(mStats);
            // For this test the label is
            // CallScenarioCrediting.Q1A1_BlindA2_A2MissingQueueInteractionKey, with a group name
            // appended per check.
            string scenario = string.Format("CallScenarioCrediting.{0}", testDesc);

            dynamic detail = new ExpandoObject();

            InteractionFacts iFact = mStats.InteractionFacts;
            // The count of 6 is checked against the dictionary produced with the true argument;
            // the other fact types call ToDictionary with no argument.
            Dictionary<string, string> iFactD = iFact.ToDictionary(true);
            // Count checks run before value checks, so adding or removing a property on a fact
            // class fails here with the new count in the message.
            Assert.IsTrue(iFactD.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", scenario, iFactD.Count));

            detail = new ExpandoObject();
            // InteractionID is copied from the fact itself because its value is not fixed; the
            // remaining fields are literal expectations.
            detail.InteractionID = iFact.InteractionID;
            // Timestamps use yyyyMMdd HHmmss: the interaction runs from 18:11:32 to 18:12:38, 66
            // seconds, and its end equals the 11005 hangup time below.
            detail.StartTime = "20200626 181132";
            detail.EndTime = "20200626 181238";
            // DNIS is the queue number from setup; the ANI reappears as the customer CallerNumber
            // and as OtherPartyDN on the queue-answered device legs.
            detail.DNIS = 31006;
            detail.ANI = 6132511004;
            detail.CallerID = "P.Example";

            // Both helpers get the same dictionary, expected object and label; the InteractionFact
            // suffix identifies this group in a failure message.
            AssertMock(iFactD, detail, string.Format("{0} InteractionFact", scenario));
            AssertFacts(iFactD, detail, string.Format("{0} InteractionFact", scenario));
            // The expected object, not the actual fact, is stored under InteractionFacts.
            mCallBible.Facts.Add("InteractionFacts", detail);

            iFact = null;
            // The dictionary is emptied and the locals nulled before the next group reassigns
            // them, so no values leak from one group's check into the next.
            iFactD.Clear();
            iFactD = null;

            CustomerFacts cFact = mStats.CustomerFacts;
            iFactD = cFact.ToDictionary();
            // The key must be a real Guid; its exact value varies, so it is copied into the
            // expected object instead of written as a literal.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(iFactD.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", scenario, iFactD.Count));

            detail = new ExpandoObject();
            detail.InteractionKey = cFact.InteractionKey;
            // OtherPartyDN is 11005, the device holding the call at its end, not 11006.
            detail.OtherPartyDN = 11005;
            detail.GlobalCallID = "52E2A7CBF3D7012946C3";
            detail.CallerNumber = 6132511004;
            detail.HoldCount = 1;
            detail.OfferedTimeStamp = "20200626 181132";
            // Answered at 18:11:36, 4 seconds after the offer, matching the queue TimeToAnswer and
            // the ACDRingingTime of 4.
            detail.AnsweredTimeStamp = "20200626 181136";
            detail.CompletedTimeStamp = "20200626 181238";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp.
            detail.DateKey = 20200626;
            detail.TimeKey = 181132;

            AssertMock(iFactD, detail, string.Format("{0} CustomerFact", scenario));
            AssertFacts(iFactD, detail, string.Format("{0} CustomerFact", scenario));
            mCallBible.Facts.Add("CustomerFacts", detail);

            cFact = null;
            iFactD.Clear();
            iFactD = null;


            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = mStats.QueueFacts;
            // Exactly one queue fact group is expected, keyed by the queue number 31006.
            Assert.AreEqual(allQueueFacts.Count, 1, "allQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("31006"), "AllQueueFacts.ContainsKey(31027)");

            // Starts as Guid.Empty and is set inside the loop; the ContainsKey assertion above
            // ensures the loop reaches the 31006 entry.
            Guid queueInteractionKey = Guid.Empty;

            //Queue Facts Assertions
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> queueKVP in allQueueFacts)
            {
                // With a single key the loop body runs once; the key test ties the block to 31006.
                if (queueKVP.Key == "31006")
                {
                    // Only the first QueueFacts stored under 31006 is checked.
                    QueueFacts qFact = allQueueFacts["31006"].Values.ElementAt(0);
                    iFactD = qFact.ToDictionary();
                    Assert.IsTrue(iFactD.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", scenario, iFactD.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                    // Saved for the device checks below, which expect this same key on the legs
                    // reached through this queue.
                    queueInteractionKey = qFact.QueueInteractionKey;                   

                    detail = new ExpandoObject();
                    detail.QueueInteractionKey = queueInteractionKey;
                    detail.InteractionKey = qFact.InteractionKey;
                    detail.NodeID = 1;
                    detail.QueueID = 31006;
                    // TimeToAnswer 4 is 181136 minus 181132, the answered and offered seconds of
                    // the customer fact.
                    detail.TimeToAnswer = 4;
                    detail.AnswerCount = 1;
                    detail.AnsweringAgentGroup = 106;
                    detail.AgentGroup1 = 106;
                    detail.OfferedToAgentGroup1TimeStamp = "20200626 181132";
                    detail.DateKey = 20200626;
                    detail.TimeKey = 181132;

                    AssertMock(iFactD, detail, string.Format("{0} QueueFacts {1}", scenario, queueKVP.Key));
                    AssertFacts(iFactD, detail, string.Format("{0} QueueFacts {1}", scenario, queueKVP.Key));
                    // Stored under the fixed key QueueFacts1.
                    mCallBible.Facts.Add("QueueFacts1", detail);

                    iFactD.Clear();
                    iFactD = null;
                }
            }

            //Device Facts Assertions
            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = mStats.DeviceFacts;
            // 11006 must have two legs and 11005 one, giving three device facts under two keys.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("11006"), "AllDevicesFacts.ContainsKey(11006)");
            Assert.AreEqual(allDevicesFacts["11006"].Values.Count, 2, "AllDevicesFacts[11006].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("11005"), "AllDevicesFacts.ContainsKey(11005)");
            Assert.AreEqual(allDevicesFacts["11005"].Values.Count, 1, "AllDevicesFacts[11005].Values.Count");


            //Leg0
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> deviceKVP in allDevicesFacts)
            {
                // Each block reads its own key directly from allDevicesFacts, so the order in
                // which the outer loop meets the keys does not change which values are checked.
                if (deviceKVP.Key == "11006")
                {
                    // Leg 0 is the first value in the 11006 group; its QueueInteractionKey must
                    // equal the key saved from the queue fact.
                    DeviceFacts dFact = allDevicesFacts["11006"].Values.ElementAt(0);
                    iFactD = dFact.ToDictionary();
                    Assert.IsTrue(iFactD.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, iFactD.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    detail = new ExpandoObject();
                    detail.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    detail.InteractionKey = dFact.InteractionKey;
                    detail.QueueInteractionKey = queueInteractionKey;
                    // The other party on this leg is the caller number from the customer fact.
                    detail.OtherPartyDN = 6132511004;
                    detail.GlobalCallID = "9739FA383F8A01294658";
                    detail.NodeID = 4;
                    detail.DeviceID = 11006;
                    detail.ACDRingingTime = 4;
                    detail.ACDCount = 1;
                    // ACDDuration 29 is hangup 18:12:05 minus answer 18:11:36.
                    detail.ACDDuration = 29;
                    detail.ACDHoldCount = 1;
                    detail.WorkTimerCount = 1;
                    detail.WorkTimerDuration = 31;
                    detail.CustomerHoldCount = 1;
                    // Hangup and completion fall on 18:12:05, the same second as the TimeKey of
                    // the 11006 leg 1 and the 11005 leg.
                    detail.HangupTimeStamp = "20200626 181205";
                    detail.CompleteTimeStamp = "20200626 181205";
                    detail.DateKey = 20200626;
                    detail.TimeKey = 181132;

                    AssertMock(iFactD, detail, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, deviceKVP.Key, 0));
                    AssertFacts(iFactD, detail, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, deviceKVP.Key, 0));

                    iFactD.Clear();
                    iFactD = null;

                    //Leg1
                    dFact = allDevicesFacts["11006"].Values.ElementAt(1);
                    iFactD = dFact.ToDictionary();
                    Assert.IsTrue(iFactD.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, iFactD.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike leg 0, this leg must have an empty QueueInteractionKey, so the
                    // expected value is copied from the fact rather than taken from
                    // queueInteractionKey.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    detail = new ExpandoObject();
                    detail.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    detail.InteractionKey = dFact.InteractionKey;
                    detail.QueueInteractionKey = dFact.QueueInteractionKey;
                    // Its other party is 11005, the transfer target, and its GlobalCallID differs
                    // from the leg 0 value.
                    detail.OtherPartyDN = 11005;
                    detail.GlobalCallID = "52E2A7CBF3D7012946C2";
                    detail.NodeID = 4;
                    detail.DeviceID = 11006;
                    detail.TransferOutCount = 1;
                    detail.TransferOutToDevice = 11005;
                    detail.TransferOutResultIsTransferred = 1;
                    detail.HangupTimeStamp = "20200626 181205";
                    detail.CompleteTimeStamp = "20200626 181205";
                    detail.DateKey = 20200626;
                    // TimeKey 181205 is the leg 0 hangup second, not the interaction's 181132.
                    detail.TimeKey = 181205;

                    AssertMock(iFactD, detail, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, deviceKVP.Key, 1));
                    AssertFacts(iFactD, detail, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, deviceKVP.Key, 1));

                    iFactD.Clear();
                    iFactD = null;
                }

                if (deviceKVP.Key == "11005")
                {
                    // 11005 has a single leg, and it must carry the saved queue key even though
                    // the call reached it by transfer.
                    DeviceFacts dFact = allDevicesFacts["11005"].Values.ElementAt(0);
                    iFactD = dFact.ToDictionary();
                    Assert.IsTrue(iFactD.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, iFactD.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    detail = new ExpandoObject();
                    detail.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    detail.InteractionKey = dFact.InteractionKey;
                    detail.QueueInteractionKey = queueInteractionKey;
                    detail.OtherPartyDN = 6132511004;
                    // Same GlobalCallID string as the customer fact.
                    detail.GlobalCallID = "52E2A7CBF3D7012946C3";
                    detail.NodeID = 4;
                    detail.DeviceID = 11005;
                    detail.ACDRingingTime = 4;
                    detail.ACDCount = 1;
                    detail.ACDDuration = 29;
                    detail.WorkTimerCount = 1;
                    detail.WorkTimerDuration = 31;
                    detail.TransferInCount = 1;
                    // TransferInFromDevice 11006 mirrors TransferOutToDevice 11005 on the 11006
                    // leg 1.
                    detail.TransferInFromDevice = 11006;
                    detail.TransferInWasComplete = 1;
                    detail.HangupTimeStamp = "20200626 181238";
                    detail.CompleteTimeStamp = "20200626 181238";
                    detail.DateKey = 20200626;
                    detail.TimeKey = 181205;

                    // Labelled Leg 0 because it is the only leg of 11005.
                    AssertMock(iFactD, detail, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, deviceKVP.Key, 0));
                    AssertFacts(iFactD, detail, string.Format("{0} DeviceFacts {1} Leg {2}", scenario, deviceKVP.Key, 0));

                    iFactD.Clear();
                    iFactD = null;
                }
            }

            //Merged Facts Assertions
            List<DeviceFacts> mergedDevicesFacts = mStats.MergedDeviceFacts;
            // One merged fact per device: the three legs collapse to two entries.
            Assert.AreEqual(mergedDevicesFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevicesFacts.Find(delegate (DeviceFacts item) { return item.DeviceID == "11006"; }));
            Assert.IsNotNull(mergedDevicesFacts.Find(delegate (DeviceFacts item) { return item.DeviceID == "11005"; }));
            // Numbers the stored merged facts in list order: the device met first becomes
            // DeviceFacts1, the second DeviceFacts2.
            int mergedCounter = 1;

            //Device 11006
            foreach (DeviceFacts mergedFacts in mergedDevicesFacts)
            {
                // Merged 11006 combines both legs: ACD, hold and work timer values from leg 0 and
                // transfer values from leg 1.
                if (mergedFacts.DeviceID == "11006")
                {
                    iFactD = mergedFacts.ToDictionary();
                    Assert.IsTrue(iFactD.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, iFactD.Count));
                    Assert.IsTrue(mergedFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Leg 1's empty QueueInteractionKey does not carry over; the merged fact must
                    // hold the queue key.
                    Assert.IsTrue(mergedFacts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // OtherPartyDN and GlobalCallID are not set in this expected object, unlike
                    // the per-leg checks, where the two legs held different values.
                    detail = new ExpandoObject();
                    detail.DeviceInteractionKey = mergedFacts.DeviceInteractionKey;
                    detail.InteractionKey = mergedFacts.InteractionKey;
                    detail.QueueInteractionKey = queueInteractionKey;
                    detail.NodeID = 4;
                    detail.DeviceID = 11006;
                    detail.ACDRingingTime = 4;
                    detail.ACDCount = 1;
                    detail.ACDHoldCount = 1;
                    detail.ACDDuration = 29;
                    detail.CustomerHoldCount = 1;
                    detail.WorkTimerCount = 1;
                    detail.WorkTimerDuration = 31;
                    detail.TransferOutCount = 1;
                    detail.TransferOutToDevice = 11005;
                    detail.TransferOutResultIsTransferred = 1;
                    detail.HangupTimeStamp = "20200626 181205";
                    detail.CompleteTimeStamp = "20200626 181205";
                    detail.DateKey = 20200626;
                    // TimeKey keeps leg 0's 181132, the earlier of the two legs.
                    detail.TimeKey = 181132;

                    AssertMock(iFactD, detail, string.Format("{0} MergedDeviceFacts {1}", scenario, mergedFacts.DeviceID));
                    AssertFacts(iFactD, detail, string.Format("{0} MergedDeviceFacts {1}", scenario, mergedFacts.DeviceID));
                    // The post-increment stores under the current number and then advances it for
                    // the other device.
                    mCallBible.Facts.Add(string.Format("DeviceFacts{0}", mergedCounter++), detail);

                    iFactD.Clear();
                    iFactD = null;
                }

                //Device 11005
                if (mergedFacts.DeviceID == "11005")
                {
                    // Expected values equal those of the single 11005 leg, apart from OtherPartyDN
                    // and GlobalCallID, which are not set here.
                    iFactD = mergedFacts.ToDictionary();
                    Assert.IsTrue(iFactD.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", scenario, iFactD.Count));
                    Assert.IsTrue(mergedFacts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedFacts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedFacts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    detail = new ExpandoObject();
                    detail.DeviceInteractionKey = mergedFacts.DeviceInteractionKey;
                    detail.InteractionKey = mergedFacts.InteractionKey;
                    detail.QueueInteractionKey = queueInteractionKey;
                    detail.NodeID = 4;
                    detail.DeviceID = 11005;
                    detail.ACDRingingTime = 4;
                    detail.ACDCount = 1;
                    detail.ACDDuration = 29;
                    detail.WorkTimerCount = 1;
                    detail.WorkTimerDuration = 31;
                    detail.TransferInCount = 1;
                    detail.TransferInFromDevice = 11006;
                    detail.TransferInWasComplete = 1;
                    detail.HangupTimeStamp = "20200626 181238";
                    detail.CompleteTimeStamp = "20200626 181238";
                    detail.DateKey = 20200626;
                    detail.TimeKey = 181205;

                    AssertMock(iFactD, detail, string.Format("{0} MergedDeviceFacts {1}", scenario, mergedFacts.DeviceID));
                    AssertFacts(iFactD, detail, string.Format("{0} MergedDeviceFacts {1}", scenario, mergedFacts.DeviceID));
                    // Gets DeviceFacts1 or DeviceFacts2 depending on whether 11005 comes before or
                    // after 11006 in the merged list.
                    mCallBible.Facts.Add(string.Format("DeviceFacts{0}", mergedCounter++), detail);

                    iFactD.Clear();
                    iFactD = null;
                }
            }
        }

    }
}
