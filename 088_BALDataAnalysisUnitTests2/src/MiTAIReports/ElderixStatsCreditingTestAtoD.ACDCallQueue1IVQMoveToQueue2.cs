/*
 * Runs one NUnit scenario for a single caller, 2345678, after passing the numbers 1002, 1700, 1701
 * and 1501 to the setup calls on yf. It then gets a MitaiCallStats from GetStats, keyed by the
 * test's own method name. It checks the produced facts in a fixed order: interaction, customer,
 * per-queue, per-device leg, then merged device facts. For each fact, ToDictionary turns it into a
 * string dictionary, its attribute count is asserted, and the dictionary is compared against an
 * ExpandoObject model through AssertMock and AssertFacts. The interaction, customer, queue and
 * merged device models are also added to mCallBible.Facts under fixed keys, while the per-leg
 * device models are only compared.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.UnitTests;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using ExtensionTypes = jaltaRen.BAL.ExtensionTypes;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        #region Scenarios

        /// <summary>
        /// The method name is read back at run time by reflection and passed to GetStats and into
        /// every failure label, so renaming this test changes the string GetStats receives.
        /// </summary>
        [Test]
        public void ACDCallQueue1IVQMoveToQueue2()
        {
            // Declared dynamic so each model below can be given whatever property names its fact
            // uses; ExpandoObject keeps those assignments as name/value pairs, and each section
            // starts from a fresh instance so no property carries over from one model into the
            // next.
            dynamic all = new ExpandoObject();

            //==[ Create Devices/Stat Hours/Cause Groups/Terminations ]=======================
            yf.AddExtn(Global.YoursiteDS, "3", "1002");
            yf.AddAgent(Global.YoursiteDS, 1002, true, true, "3");

            // Both queues use media server "2", matching the NodeID 2 expected in both queue
            // facts; 1700 and 1701 are the keys later asserted in stats.QueueFacts.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P170", "1700");   // 1700
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P171", "1701");   // 1701

            // Port 1501 is on media server "1", matching NodeID 1 on both 1501 device legs, and
            // 1501 is also the DNIS expected on the interaction fact.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1501");   // 1501

            // Runs after every setup call above and before GetStats is asked for the stats.
            statsMgr.Load();

            //==[ Load up the Stats Build DataSet ]=============================
            string call = System.Reflection.MethodInfo.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(call, null);

            #region NotNullAsserts

            // Checked before any member of stats is touched, so a missing result fails with a
            // readable message instead of a null reference.
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            #endregion

            #region InteractionFacts
            #region AttributeSetup

            // Shared prefix for every failure label below, so a message names both the scenario
            // and the fact being checked.
            string assertBase = string.Format("CallScenarioCrediting.{0}", call);
            InteractionFacts item = stats.InteractionFacts;
            Dictionary<string, string> allAttributes = item.ToDictionary(true);
            // The count of 6 equals the six properties set on the interaction model below; if the
            // fact gains or loses a property this assert fails first and reports the new count.
            Assert.IsTrue(allAttributes.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", assertBase, allAttributes.Count));
            #endregion

            #region TestModel

            all = new ExpandoObject();

            // InteractionID is not a fixed expectation: it is copied from the fact, so the
            // comparison only requires the model and the fact to agree on it.
            all.InteractionID = item.InteractionID;
            all.ANI = "2345678";
            // StartTime and EndTime equal the customer fact's offered and completed stamps further
            // down.
            all.DNIS = "1501";
            all.StartTime = "20200406 102043";
            all.EndTime = "20200406 102640";
            all.CallerID = "C.External 2";

            // === Assert Check Mock Model
            AssertMock(allAttributes, all, string.Format("{0} InteractionFact", assertBase));

            // === Assert Facts
            AssertFacts(allAttributes, all, string.Format("{0} InteractionFact", assertBase));

            // === Assert Fact Mock
            mCallBible.Facts.Add("InteractionFacts", all);
            #endregion
            #endregion

            #region CustomerFacts
            #region AttributeSetup

            item = null;
            // allAttributes is reassigned from the customer fact next, so nothing from the
            // interaction check reaches the following assertions.
            allAttributes.Clear(); allAttributes = null;

            CustomerFacts cFact = stats.CustomerFacts;

            allAttributes = cFact.ToDictionary();
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Thirteen attributes are expected while the model below sets only ten, so three
            // customer attributes have no value of their own in this model.
            Assert.IsTrue(allAttributes.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", assertBase, allAttributes.Count));
            #endregion

            #region TestModel

            all = new ExpandoObject();

            all.InteractionKey = cFact.InteractionKey;
            all.CallerNumber = "2345678";
            // The other party is agent 1002, and this GlobalCallID equals the one expected on
            // device 1002's leg rather than either of the 1501 legs.
            all.OtherPartyDN = "1002";
            all.IsInternal = false;
            all.GlobalCallID = "B3B229693A79010A4FCC";
            // Offered 102043 to answered 102054 is 11 seconds, and TimeKey 102043 is the time part
            // of the offered stamp.
            all.OfferedTimeStamp = "20200406 102043";
            all.AnsweredTimeStamp = "20200406 102054";
            all.CompletedTimeStamp = "20200406 102640";
            all.DateKey = 20200406;
            all.TimeKey = 102043;

            // === Assert Check Mock Model
            AssertMock(allAttributes, all, string.Format("{0} CustomerFact", assertBase));

            // === Assert Facts
            AssertFacts(allAttributes, all, string.Format("{0} CustomerFact", assertBase));

            // === Assert Fact Mock
            mCallBible.Facts.Add("CustomerFacts", all);
            #endregion
            #endregion

            #region QueueFacts
            #region AttributeSetup

            cFact = null;
            allAttributes.Clear(); allAttributes = null;

            // Outer keys are queue numbers and each inner dictionary holds that queue's facts; the
            // asserts below fix two queues with exactly one fact each.
            Dictionary<string, Dictionary<string, QueueFacts>> queues = stats.QueueFacts;

            #region Assert ANI 2345678 Has Two Queues

            Assert.AreEqual(2, queues.Count, "AllQueueFacts.Count");

            #region ACDQueue1

            Assert.IsTrue(queues.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(1, queues["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");

            #endregion
            #region ACDQueue2

            Assert.IsTrue(queues.ContainsKey("1701"), "AllQueueFacts.ContainsKey(1701)");
            Assert.AreEqual(1, queues["1701"].Values.Count, "AllQueueFacts[1701].Values.Count");

            #endregion
            #endregion

            // The count and ContainsKey asserts above leave 1700 and 1701 as the only keys, so
            // each branch runs once and each mCallBible key is added once.
            foreach (var q in queues)
            {
                if (q.Key == "1700") // ACDQueue1
                {
                    foreach (var call1700 in q.Value) // ACDQueue1 AgentGroup1
                    {
                        var item1700 = call1700.Value;
                        allAttributes = item1700.ToDictionary();

                        // Thirty-six attributes are expected while the model sets fourteen.
                        Assert.IsTrue(allAttributes.Count == 36, String.Format("{0} QueueFacts field count has changed to [{1}]", assertBase, allAttributes.Count));
                        Assert.IsTrue(item1700.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(item1700.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        #region TestModel
                        all = new ExpandoObject();

                        all.QueueInteractionKey = item1700.QueueInteractionKey;
                        all.InteractionKey = item1700.InteractionKey;
                        all.NodeID = 2;
                        all.QueueID = 1700;
                        // Queue 1700 expects interflow fields pointing on to 1701 and a blind
                        // transfer in from port 1501, the counterpart of TransferOutToQueue 1700
                        // on the second 1501 leg; it carries no answer fields.
                        all.InterflowCount = 1;
                        all.TimeToInterflow = 5;
                        all.InterflowDestination = 1701;
                        all.AgentGroup1 = 100;
                        all.OfferedToAgentGroup1TimeStamp = "20200406 102044";
                        all.TransferInFromDevice = 1501;
                        all.TransferInCount = 1;
                        all.TransferInIsBlindTransfer = 1;
                        all.DateKey = 20200406;
                        // TimeKey 102044 is the time part of OfferedToAgentGroup1TimeStamp, one
                        // second after the interaction start.
                        all.TimeKey = 102044;

                        // === Assert Check Mock Model
                        AssertMock(allAttributes, all, string.Format("{0} QueueFact", assertBase));

                        // === Assert Facts
                        AssertFacts(allAttributes, all, string.Format("{0} QueueFact", assertBase));

                        // === Assert Fact Mock
                        mCallBible.Facts.Add("QueueFacts1", all);
                        #endregion

                        allAttributes.Clear(); allAttributes = null;
                    }
                }
                if (q.Key == "1701") // ACDQueue2
                {
                    foreach (var call1701 in q.Value) // ACDQueue2 AgentGroup1
                    {
                        var item1701 = call1701.Value;
                        allAttributes = item1701.ToDictionary();

                        // Same count of 36 as queue 1700, although this model sets eleven
                        // properties, a different subset from queue 1700's.
                        Assert.IsTrue(allAttributes.Count == 36, String.Format("{0} QueueFacts field count has changed to [{1}]", assertBase, allAttributes.Count));
                        Assert.IsTrue(item1701.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(item1701.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        #region TestModel
                        all = new ExpandoObject();

                        all.QueueInteractionKey = item1701.QueueInteractionKey;
                        all.InteractionKey = item1701.InteractionKey;
                        all.NodeID = 2;
                        all.QueueID = 1701;
                        // TimeToAnswer 4 matches the gap from this queue's offered stamp 102050 to
                        // the customer's answered stamp 102054, the same 4 seconds as
                        // ACDRingingTime on device 1002.
                        all.TimeToAnswer = 4;
                        all.AnswerCount = 1;
                        // AnswerCount and AnsweringAgentGroup appear only on the 1701 model, and
                        // its group 101 differs from queue 1700's AgentGroup1 100.
                        all.AnsweringAgentGroup = 101;
                        all.AgentGroup1 = 101;
                        all.OfferedToAgentGroup1TimeStamp = "20200406 102050";
                        all.DateKey = 20200406;
                        all.TimeKey = 102050;

                        // === Assert Check Mock Model
                        AssertMock(allAttributes, all, string.Format("{0} QueueFact", assertBase));

                        // === Assert Facts
                        AssertFacts(allAttributes, all, string.Format("{0} QueueFact", assertBase));

                        // === Assert Fact Mock
                        mCallBible.Facts.Add("QueueFacts2", all);
                        #endregion

                        allAttributes.Clear(); allAttributes = null;
                    }
                }
            }

            #endregion
            #endregion

            #region DeviceFacts
            #region AttributeSetup

            // Keyed like QueueFacts, with device numbers outside and one inner entry per leg;
            // device 1501 must have two legs and 1002 one.
            Dictionary<string, Dictionary<string, DeviceFacts>> devices = stats.DeviceFacts;

            #region Assert ANI 2345678 Has Two Devices

            Assert.AreEqual(2, devices.Count, "AllDevicesFacts.Count");

            #region Device 1501
            Assert.IsTrue(devices.ContainsKey("1501"), "AllDevicesFacts.ContainsKey(1501)");
            Assert.AreEqual(2, devices["1501"].Values.Count, "AllDevicesFacts[1501].Values.Count");
            #endregion
            #region Device 1002
            Assert.IsTrue(devices.ContainsKey("1002"), "AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(1, devices["1002"].Values.Count, "AllDevicesFacts[1002].Values.Count");
            #endregion
            #endregion

            foreach (var d in devices)
            {
                #region Device 1501
                // Only the two keys asserted above can occur, so each of the two branches below
                // runs exactly once.
                if (d.Key == "1501")
                {
                    #region Device 1501 Leg 0 [InboundConference Port]
                    // The leg is taken by enumeration position, not by key: leg 0 expects
                    // OtherPartyDN 2345678 and an empty QueueInteractionKey, leg 1 expects 1700
                    // and a non-empty key, so legs in the other order fail both checks.
                    DeviceFacts item1501 = d.Value.ElementAt(0).Value;
                    allAttributes = item1501.ToDictionary();

                    Assert.IsTrue(allAttributes.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", assertBase, allAttributes.Count));
                    Assert.IsTrue(item1501.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item1501.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Leg 0 is the only fact in this test asserted to have an empty
                    // QueueInteractionKey.
                    Assert.IsTrue(item1501.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    #region TestModel
                    all = new ExpandoObject();

                    all.DeviceInteractionKey = item1501.DeviceInteractionKey;
                    all.InteractionKey = item1501.InteractionKey;
                    all.QueueInteractionKey = item1501.QueueInteractionKey;
                    all.OtherPartyDN = "2345678";
                    all.GlobalCallID = "B3B229693A79010A4FB1";
                    all.NodeID = 1;
                    all.DeviceID = 1501;
                    all.NonACDCount = 1;
                    // NonACDDuration 1 matches the span from the start 102043 to the hangup
                    // 102044.
                    all.NonACDDuration = 1;
                    all.HangupTimeStamp = "20200406 102044";
                    all.CompleteTimeStamp = "20200406 102044";
                    all.DateKey = 20200406;
                    all.TimeKey = 102043;

                    // === Assert Check Mock Model
                    AssertMock(allAttributes, all, String.Format("{0} DeviceFacts {1} Leg {2}", assertBase, d.Key, 0));

                    // === Assert Facts
                    AssertFacts(allAttributes, all, String.Format("{0} DeviceFacts {1} Leg {2}", assertBase, d.Key, 0));
                    #endregion
                    #endregion

                    allAttributes.Clear(); allAttributes = null;

                    #region Device 1501 Leg 1 [InboundAgent Port]
                    DeviceFacts item1501_2 = d.Value.ElementAt(1).Value;
                    allAttributes = item1501_2.ToDictionary();

                    Assert.IsTrue(allAttributes.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", assertBase, allAttributes.Count));
                    Assert.IsTrue(item1501_2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item1501_2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item1501_2.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    #region TestModel
                    all = new ExpandoObject();

                    all.DeviceInteractionKey = item1501_2.DeviceInteractionKey;
                    all.InteractionKey = item1501_2.InteractionKey;
                    all.QueueInteractionKey = item1501_2.QueueInteractionKey;
                    all.OtherPartyDN = "1700";
                    // This GlobalCallID differs from both leg 0's and the customer's, so the three
                    // call IDs expected in this test are all distinct.
                    all.GlobalCallID = "B3B229693A79010A4FBD";
                    all.NodeID = 1;
                    all.DeviceID = 1501;
                    all.TransferOutCount = 1;
                    // This leg is where the call goes to queue 1700, tying device 1501 to the
                    // first queue fact.
                    all.TransferOutToQueue = 1700;
                    all.TransferOutResultIsTransferred = 1;
                    all.HangupTimeStamp = "20200406 102044";
                    all.CompleteTimeStamp = "20200406 102044";
                    all.DateKey = 20200406;
                    all.TimeKey = 102044;

                    // === Assert Check Mock Model
                    AssertMock(allAttributes, all, String.Format("{0} DeviceFacts {1} Leg {2}", assertBase, d.Key, 1)); 

                    // === Assert Facts
                    AssertFacts(allAttributes, all, String.Format("{0} DeviceFacts {1} Leg {2}", assertBase, d.Key, 1));
                    #endregion
                    #endregion

                    allAttributes.Clear(); allAttributes = null;
                }
                #endregion

                #region Device 1002
                if (d.Key == "1002")
                {
                    #region Device 1002 Leg 0 [Agent Leg]
                    // Device 1002 has a single leg, so position 0 is its only entry.
                    DeviceFacts item1002 = d.Value.ElementAt(0).Value;
                    allAttributes = item1002.ToDictionary();

                    Assert.IsTrue(allAttributes.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", assertBase, allAttributes.Count));
                    Assert.IsTrue(item1002.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item1002.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item1002.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    #region TestModel
                    all = new ExpandoObject();

                    all.DeviceInteractionKey = item1002.DeviceInteractionKey;
                    all.InteractionKey = item1002.InteractionKey;
                    all.QueueInteractionKey = item1002.QueueInteractionKey;
                    all.OtherPartyDN = "2345678";
                    all.GlobalCallID = "B3B229693A79010A4FCC";
                    all.NodeID = 3;
                    all.DeviceID = 1002;
                    all.ACDCount = 1;
                    // ACDRingingTime 4 runs from 102050 to 102054, offered to answered, and
                    // ACDDuration 346 runs from 102054 to 102640, five minutes and 46 seconds; the
                    // hangup stamp equals the interaction EndTime.
                    all.ACDRingingTime = 4;
                    all.ACDDuration = 346;
                    all.WorkTimerCount = 1;
                    all.WorkTimerDuration = 15;
                    all.HangupTimeStamp = "20200406 102640";
                    all.CompleteTimeStamp = "20200406 102640";
                    all.DateKey = 20200406;
                    // TimeKey 102050 equals the time part of queue 1701's offered stamp, not the
                    // interaction start used by the customer fact.
                    all.TimeKey = 102050;

                    // === Assert Check Mock Model
                    AssertMock(allAttributes, all, String.Format("{0} DeviceFacts {1} Leg {2}", assertBase, d.Key, 0));

                    // === Assert Facts
                    AssertFacts(allAttributes, all, String.Format("{0} DeviceFacts {1} Leg {2}", assertBase, d.Key, 0));
                    #endregion
                    #endregion

                    allAttributes.Clear(); allAttributes = null;
                }
                #endregion
            }
            #endregion
            #endregion

            #region MergedDevicesFacts
            #region AttributeSetup

            // Unlike the nested dictionaries above, the merged facts form one collection searched
            // with Find by the string DeviceID.
            var mergedDevices = stats.MergedDeviceFacts;

            #region Assert ANI 2345678 Has Two Merged Devices

            // Two entries for three legs: the two 1501 legs must appear as one merged fact.
            Assert.AreEqual(2, mergedDevices.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevices.Find(fact => fact.DeviceID == "1501"));
            Assert.IsNotNull(mergedDevices.Find(fact => fact.DeviceID == "1002"));

            #endregion

            foreach(var device in mergedDevices)
            {
                #region Device 1501
                if (device.DeviceID == "1501")
                {
                    #region Device 1501 Merged Leg 0,1 [InboundConference Port & InboundAgent Port Merged]
                    // The expected merged 1501 model combines both legs: NonACDCount,
                    // NonACDDuration and TimeKey 102043 as on leg 0, the TransferOut fields and a
                    // non-empty QueueInteractionKey as on leg 1. OtherPartyDN and GlobalCallID,
                    // which differ between the legs, are left out of this model.
                    allAttributes = device.ToDictionary();

                    Assert.IsTrue(allAttributes.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", assertBase, allAttributes.Count));
                    Assert.IsTrue(device.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(device.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(device.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    #region TestModel
                    all = new ExpandoObject();

                    all.DeviceInteractionKey = device.DeviceInteractionKey;
                    all.InteractionKey = device.InteractionKey;
                    all.QueueInteractionKey = device.QueueInteractionKey;
                    all.NodeID = 1;
                    all.DeviceID = 1501;
                    all.NonACDCount = 1;
                    all.NonACDDuration = 1;
                    all.TransferOutCount = 1;
                    all.TransferOutToQueue = 1700;
                    all.TransferOutResultIsTransferred = 1;
                    all.HangupTimeStamp = "20200406 102044";
                    all.CompleteTimeStamp = "20200406 102044";
                    all.DateKey = 20200406;
                    all.TimeKey = 102043;

                    // === Assert Check Mock Model
                    AssertMock(allAttributes, all, String.Format("{0} MergedDeviceFacts {1}", assertBase, device.DeviceID));

                    // === Assert Facts
                    AssertFacts(allAttributes, all, String.Format("{0} MergedDeviceFacts {1}", assertBase, device.DeviceID));

                    // === Assert Fact Mock
                    mCallBible.Facts.Add("DeviceFacts1", all);
                    #endregion
                    #endregion

                    allAttributes.Clear(); allAttributes = null;
                }
                #endregion

                #region Device 1002
                if (device.DeviceID == "1002")
                {
                    #region Device 1002 Merged Leg 0
                    // With one leg to merge, this model repeats device 1002's leg values and also
                    // leaves out OtherPartyDN and GlobalCallID.
                    allAttributes = device.ToDictionary();

                    Assert.IsTrue(allAttributes.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", assertBase, allAttributes.Count));
                    Assert.IsTrue(device.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(device.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(device.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    #region TestModel
                    all = new ExpandoObject();

                    all.DeviceInteractionKey = device.DeviceInteractionKey;
                    all.InteractionKey = device.InteractionKey;
                    all.QueueInteractionKey = device.QueueInteractionKey;
                    all.NodeID = 3;
                    all.DeviceID = 1002;
                    all.ACDCount = 1;
                    all.ACDRingingTime = 4;
                    all.ACDDuration = 346;
                    all.WorkTimerCount = 1;
                    all.WorkTimerDuration = 15;
                    all.HangupTimeStamp = "20200406 102640";
                    all.CompleteTimeStamp = "20200406 102640";
                    all.DateKey = 20200406;
                    all.TimeKey = 102050;

                    // === Assert Check Mock Model
                    AssertMock(allAttributes, all, String.Format("{0} MergedDeviceFacts {1}", assertBase, device.DeviceID));

                    // === Assert Facts
                    AssertFacts(allAttributes, all, String.Format("{0} MergedDeviceFacts {1}", assertBase, device.DeviceID));

                    // === Assert Fact Mock
                    mCallBible.Facts.Add("DeviceFacts2", all);
                    #endregion
                    #endregion

                    // Last cleanup; the method ends after this loop with no further check on the
                    // models stored in mCallBible.Facts.
                    allAttributes.Clear(); allAttributes = null;
                }
                #endregion
            }
            #endregion
            #endregion
        }

        #endregion
    }
}
