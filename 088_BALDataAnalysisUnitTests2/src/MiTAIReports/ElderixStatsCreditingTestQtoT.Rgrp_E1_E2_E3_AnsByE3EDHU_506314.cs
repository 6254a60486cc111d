/*
 * Builds a ring group 31028 on node 4 with three extensions, loads the recorded call scenario
 * named after the test method, and checks the interaction, customer, queue and three device facts
 * it produces. Configuration is added to Global.YoursiteDS before statsMgr.Load, and the ringing
 * algorithm is set on the loaded group afterwards. Each fact is turned into a dictionary, checked
 * for its property count, then compared with an ExpandoObject of expected values through
 * AssertMock and AssertFacts. Each expected set is then stored in mCallBible.Facts. The queue
 * fact's key is captured first so that every device fact can be checked against it.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports {
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent {
        #region SCENARIO_01
        /**
        <summary>
        2020-06-17_13-42-12_COM12_Monitor_Undetermined14-20200618183130.trc
        Queue^60*01/60*02/60*03>31028

        Offered     2020-06-18 183130
        Answered    2020-06-18 183228
        Completed   2020-06-18 183256

        RaJTapiSimpleCalls.CalledNumber 31028
        
        JTapiSimpleCalls.CalledNumber 66669
        JTapiSimpleCalls.OriginalCalledNumber 31028
        </summary>
        */
        [Test]
        public void Rgrp_E1_E2_E3_AnsByE3EDHU_506314()
        {
            // These three extensions on node "4" are the only device facts the test later expects:
            // 60*05, 60*06 and 66669.
            yf.AddExtn(Global.YoursiteDS, "4", "60*05");
            yf.AddExtn(Global.YoursiteDS, "4", "60*06");
            yf.AddExtn(Global.YoursiteDS, "4", "66669");

            // Reuses the first exclusion list if the shared data set already has one, and creates
            // one only when the table is empty, so repeated setups do not add more lists.
            var pkeyExclusionDays = (Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0)
                ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey
                : yf.AddExclusionList(Global.YoursiteDS);
            // The schedule is built with seven identical (0, 90, true) argument groups after the
            // exclusion list key.
            var pkeySchedule = yf.AddSchedule(Global.YoursiteDS, pkeyExclusionDays, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);
            // The ring group gets the same number, 31028, in both number arguments, and is tied to
            // the PKey of the node "4" media server.
            yf.AddRingGroup(Global.YoursiteDS, "31028", pkeySchedule, "31028", ((Device)mMediaservers["4"]).PKey);
            // Load must run after the extensions, schedule and ring group are added so the
            // statistics manager sees them; GetRingGroup is only called after it.
            statsMgr.Load();

            (statsMgr.GetRingGroup("4", "31028") as jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup).RingingAlgorithm = RingAlgorithm.EllipseDestinationHighestUtilized;

            // Yields "Rgrp_E1_E2_E3_AnsByE3EDHU_506314", which GetStats uses to select the
            // scenario and which also labels the assertion messages.
            var callscenario_name = MethodBase.GetCurrentMethod().Name; // set this for every unit test

            var stats = GetStats(callscenario_name);
            Assert.IsNotNull(stats);

            var mockName = $"CallScenarioCrediting.{callscenario_name}";

            // Test DraleLioStats.InteractionFact
            // ------------------------------
            
            var cFact = stats.InteractionFacts;
            // The count check below catches properties added to or removed from the fact type, so
            // the expected values are revisited when the type changes.
            var dictFact = ElderixFactsExtensions.ToDictionary(cFact, true);

            Assert.IsTrue(dictFact.Count == 6, $"[{mockName}] Interaction Fact property count has changed [{dictFact.Count}]");

            dynamic expected = new ExpandoObject();
            // InteractionID is copied from the fact itself, so its value is not what this
            // comparison tests.
            expected.InteractionID = cFact.InteractionID;
            expected.StartTime = "20200618 183130";
            expected.EndTime = "20200618 183256";
            expected.DNIS = 31028;
            expected.ANI = 6132511004;
            expected.CallerID = "A.Sample";

            // Both comparers get the same label, so a failure names the scenario and the fact.
            AssertMock(dictFact, expected, $"{mockName} InteractionFact");
            AssertFacts(dictFact, expected, $"{mockName} InteractionFact");

            // Each expected set is kept under its own key; the three device sets use DeviceFacts,
            // DeviceFacts2 and DeviceFacts3.
            mCallBible.Facts.Add("InteractionFacts", expected);

            // The locals are cleared so the next section starts fresh when it reassigns cFact and
            // dictFact.
            cFact = null;
            dictFact.Clear();
            dictFact = null;

            // Test DraleLioStats.CustomerFact
            // --------------
            
            var customer_fact = stats.CustomerFacts;
            dictFact = ElderixFactsExtensions.ToDictionary(customer_fact);

            // A zero InteractionKey would mean the customer fact was never linked to an
            // interaction.
            Assert.IsTrue(customer_fact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(dictFact.Count == 13, $"[{mockName}] CustomerFact Fact property count has changed [{dictFact.Count}]");

            expected = new ExpandoObject();
            expected.InteractionKey = customer_fact.InteractionKey;
            // The other party is 66669, the member that answered, matching
            // JTapiSimpleCalls.CalledNumber in the scenario summary rather than the ring group
            // number.
            expected.OtherPartyDN = 66669;
            expected.GlobalCallID = "9739FA383F8A0056B367";
            expected.CallerNumber = 6132511004L;
            expected.OfferedTimeStamp = "20200618 183130";
            expected.AnsweredTimeStamp = "20200618 183228";
            expected.CompletedTimeStamp = "20200618 183256";
            // DateKey and TimeKey split the offered timestamp 20200618 183130 into 20200618 and
            // 183130.
            expected.DateKey = 20200618;
            expected.TimeKey = 183130; 
            
            AssertMock(dictFact, expected, $"{mockName} CustomerFact");
            AssertFacts(dictFact, expected, $"{mockName} CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", expected);

            customer_fact = null;
            dictFact.Clear();
            dictFact = null;

            // Test DraleLioStats.QueueFact
            // ------------
            
            var inboundQueueKey = Guid.Empty;
            var queueList = stats.MergedQueueFacts;
            // Exactly one merged queue fact is expected, keyed by the ring group number.
            Assert.AreEqual(queueList.Count, 1, $"MergedQueueFacts.Count");
            Assert.IsTrue(queueList.ContainsKey("31028"), "MergedQueueFacts.ContainsKey(31028)");

            foreach (var qf in queueList) {

                if ((qf.Key != "31028") == true) continue;

                var queue_fact = qf.Value;
                dictFact = ElderixFactsExtensions.ToDictionary(queue_fact);
                Assert.IsTrue(dictFact.Count == 36, $"{mockName} QueueFacts Property Count has changed [{dictFact.Count}]");
                Assert.IsTrue(queue_fact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                Assert.IsTrue(queue_fact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                // Kept for the device checks; the ContainsKey assertion above means the loop sets
                // it before the device section runs.
                inboundQueueKey = queue_fact.QueueInteractionKey;

                expected = new ExpandoObject();
                expected.QueueInteractionKey = queue_fact.QueueInteractionKey;
                expected.InteractionKey = queue_fact.InteractionKey;
                expected.NodeID = 4;
                expected.QueueID = 31028;
                // Answered 18:32:28 minus offered 18:31:30 gives 58 seconds.
                expected.TimeToAnswer = 58;
                expected.AnswerCount = 1;
                expected.DateKey = 20200618;
                expected.TimeKey = 183130;
                
                AssertMock(dictFact, expected, $"{mockName} QueueFacts");
                AssertFacts(dictFact, expected, $"{mockName} QueueFacts");
                
                mCallBible.Facts.Add("QueueFacts", expected);

                dictFact.Clear();
                dictFact = null;
            }            

            var deviceList = stats.MergedDeviceFacts;
            // One merged device fact is expected per extension added at setup, and the loop below
            // picks the checks by DeviceID.
            Assert.AreEqual(deviceList.Count, 3, $"MergedDevicesFacts.Count");
            Assert.IsNotNull(deviceList.Find(item => item.DeviceID == "60*05"));
            Assert.IsNotNull(deviceList.Find(item => item.DeviceID == "60*06"));
            Assert.IsNotNull(deviceList.Find(item => item.DeviceID == "66669"));

            foreach (var device_fact in deviceList) {
                // Test DraleLioStats.DeviceFact 60*05
                // ---------------
                if (device_fact.DeviceID == "60*05") {
                    dictFact = ElderixFactsExtensions.ToDictionary(device_fact);
                    Assert.IsTrue(dictFact.Count == 67, $"[{mockName}] Device Fact property count has changed [{dictFact.Count}]");

                    Assert.IsTrue(device_fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(device_fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(device_fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = device_fact.DeviceInteractionKey;
                    expected.InteractionKey = device_fact.InteractionKey;
                    // Each device must point at the same queue interaction recorded for ring group
                    // 31028.
                    expected.QueueInteractionKey  = inboundQueueKey;
                    expected.NodeID = 4;
                    expected.DeviceID = "60*05";
                    // 60*05 rang first from 18:31:30 (TimeKey) until it completed at 18:31:55
                    // without answering. That gives one requeue and a requeue time of 55 minus 30,
                    // which is 25 seconds.
                    expected.ACDRequeueCount = 1;
                    expected.ACDRequeueTime = 25;
                    expected.CompleteTimeStamp = "20200618 183155";
                    expected.DateKey = 20200618;
                    expected.TimeKey = 183130;

                    AssertMock(dictFact, expected, $"{mockName} Merged DeviceFact");
                    AssertFacts(dictFact, expected, $"{mockName} Merged DeviceFact");

                    mCallBible.Facts.Add("DeviceFacts", expected);

                    dictFact.Clear();
                    dictFact = null;
                }

                // Test DraleLioStats.DeviceFact 60*06        
                // -------------------------
                if (device_fact.DeviceID == "60*06") {
                    dictFact = ElderixFactsExtensions.ToDictionary(device_fact);
                    Assert.IsTrue(dictFact.Count == 67, $"[{mockName}] Device Fact property count has changed [{dictFact.Count}]");

                    Assert.IsTrue(device_fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(device_fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(device_fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = device_fact.DeviceInteractionKey;
                    expected.InteractionKey = device_fact.InteractionKey;
                    expected.QueueInteractionKey = inboundQueueKey;
                    expected.NodeID = 4;
                    expected.DeviceID = "60*06";
                    expected.ACDRequeueCount = 1;
                    // 60*06 starts where 60*05 ended, with TimeKey 183155, and completes at
                    // 18:32:25. That is 30 seconds, again counted as one requeue.
                    expected.ACDRequeueTime = 30;
                    expected.CompleteTimeStamp = "20200618 183225";
                    expected.DateKey = 20200618;
                    // This TimeKey equals the CompleteTimeStamp of 60*05, which shows the call
                    // moved to the next member with no gap.
                    expected.TimeKey = 183155;

                    AssertMock(dictFact, expected, $"{mockName} Merged DeviceFact");
                    AssertFacts(dictFact, expected, $"{mockName} Merged DeviceFact");

                    mCallBible.Facts.Add("DeviceFacts2", expected);

                    dictFact.Clear();
                    dictFact = null;
                }

                // Test DraleLioStats.DeviceFact 66669        
                // ------------------------
                if (device_fact.DeviceID == "66669") {
                    dictFact = ElderixFactsExtensions.ToDictionary(device_fact);
                    Assert.IsTrue(dictFact.Count == 67, $"[{mockName}] Device Fact property count has changed [{dictFact.Count}]");

                    Assert.IsTrue(device_fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(device_fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(device_fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = device_fact.DeviceInteractionKey;
                    expected.InteractionKey = device_fact.InteractionKey;
                    // The answering device is tied to the same queue interaction as the two
                    // members that did not answer.
                    expected.QueueInteractionKey = inboundQueueKey;
                    expected.NodeID = 4;
                    expected.DeviceID = 66669;
                    // 66669 is offered at 18:32:25 (TimeKey 183225) and answered at 18:32:28, so
                    // it rings for 3 seconds. The call then runs from 18:32:28 to the hangup at
                    // 18:32:56, which gives an ACDDuration of 28 seconds and one answered ACD
                    // call.
                    expected.ACDRingingTime = 3;
                    expected.ACDCount = 1;
                    expected.ACDDuration = 28;
                    // The hangup and completion times both equal the Completed time in the
                    // scenario summary, since the answering party's hangup ends the call.
                    expected.HangupTimeStamp = "20200618 183256";
                    expected.CompleteTimeStamp = "20200618 183256";
                    expected.DateKey = 20200618;
                    expected.TimeKey = 183225;

                    AssertMock(dictFact, expected, $"{mockName} Merged DeviceFact");
                    AssertFacts(dictFact, expected, $"{mockName} Merged DeviceFact");

                    mCallBible.Facts.Add("DeviceFacts3", expected);

                    dictFact.Clear();
                    dictFact = null;
                }
            }
        }
        #endregion SCENARIO_01
    }
}
