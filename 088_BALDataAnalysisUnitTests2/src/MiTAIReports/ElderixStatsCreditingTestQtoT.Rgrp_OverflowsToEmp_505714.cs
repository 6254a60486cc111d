/*
 * Builds a ring group 8501 on node "1" that hunts sequentially with overflow, gets the call
 * statistics for this test by name, and checks the four kinds of facts produced: interaction,
 * customer, queue and device. Each fact is turned into a property dictionary, and its property
 * count is pinned. Expected values are put into an ExpandoObject and compared with AssertMock and
 * AssertFacts, then stored in mCallBible.Facts under a fixed key. The expected values describe a
 * call offered to 8501 that overflows after 30 seconds to extension 1008, which answers it.
 */
using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using BAL.DataAnalysis.UnitTests2;

using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports {
    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent {
        #region Tests to reach 80% code coverage

        [Test]
        public void Rgrp_OverflowsToEmp_505714() {
            yf.AddExtn(Global.YoursiteDS, "1", "1001", ExtensionTypes.Emp);
            yf.AddExtn(Global.YoursiteDS, "1", "1002", ExtensionTypes.Emp);
            yf.AddExtn(Global.YoursiteDS, "1", "1008", ExtensionTypes.Emp);

            // Reuses the first existing exclusion list, or creates one when the table is empty, so
            // the schedule below always gets an exclusion list key.
            var exclusionGuid = (Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0) ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
            // The same (0, 90, true) group is passed seven times, so every group in the schedule
            // has identical settings.
            Guid testSchedule = yf.AddSchedule(Global.YoursiteDS, exclusionGuid, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            // The ring group must be added before Load, because GetRingGroup below reads it from
            // the loaded statistics manager.
            yf.AddRingGroup(Global.YoursiteDS, "8501", testSchedule, "8501", mMediaservers["1"].PKey, "");
            statsMgr.Load();

            // The "as" cast yields null if the result is not a RingGroup, and the next line would
            // then throw a NullReferenceException.
            RingGroup rGrp = statsMgr.GetRingGroup("1", "8501") as RingGroup;
            // Set after loading and before GetStats, so the statistics are produced with the
            // overflow algorithm in effect.
            rGrp.RingingAlgorithm = RingAlgorithm.SequentialHuntingWithOverflow;

            // Run the current test and get Stats for analysis
            string testMethodName = MethodBase.GetCurrentMethod().Name;
            // The method name, "Rgrp_OverflowsToEmp_505714", is the key for this test's statistics
            // and is also used in every assertion message.
            MitaiCallStats stats = GetStats(testMethodName);
            Assert.IsNotNull(stats);

            var testName = $"CallScenarioCrediting.{testMethodName}";
            var intFact = stats.InteractionFacts;
            // The property count is pinned at 6, so adding or removing a property on the fact
            // fails here before any value comparison.
            var intFactDictionary = intFact.ToDictionary(true);
            Assert.IsTrue(
                intFactDictionary.Count == 6,
                $"[{testName}] Interaction Fact property count has changed [{intFactDictionary.Count}]");

            dynamic testFacts = new ExpandoObject();

            // Copied from the actual fact, so this field matches by construction and only the
            // remaining fields are really checked.
            testFacts.InteractionID = intFact.InteractionID;
            testFacts.StartTime = "20200605 162210";
            // Start 162210 and end 162316 give a 66-second interaction.
            testFacts.EndTime = "20200605 162316";
            testFacts.DNIS = 8501;
            testFacts.ANI = 6135805900;
            testFacts.CallerID = "ELDERIX";

            AssertMock(intFactDictionary, testFacts, $"{testName} InteractionFact");
            AssertFacts(intFactDictionary, testFacts, $"{testName} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", testFacts);



            // Clean-up
            intFact = null;
            // The dictionary variable is cleared and reused for each fact type that follows.
            intFactDictionary.Clear();
            intFactDictionary = null;

            var callerFact = stats.CustomerFacts;
            intFactDictionary = callerFact.ToDictionary();
            Assert.IsTrue(
                callerFact.InteractionKey != Guid.Empty,
                "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(
                intFactDictionary.Count == 13,
                $"[{testName}] CustomerFact Fact property count has changed [{intFactDictionary.Count}]");

            testFacts = new ExpandoObject();
            testFacts.InteractionKey = callerFact.InteractionKey;
            // Expected value 1008 ties this fact to the overflow target rather than to 1001 or
            // 1002.
            testFacts.OtherPartyDN = 1008;      // Where we expect the overflow to land
            testFacts.GlobalCallID = "070CB4C0A7C9018B4E2E"; // aka UUI
            testFacts.CallerNumber = 6135805900;
            testFacts.OfferedTimeStamp = "20200605 162210";
            // Answered 44 seconds after the offer (162210 to 162254), and completed 22 seconds
            // later at 162316.
            testFacts.AnsweredTimeStamp = "20200605 162254";
            testFacts.CompletedTimeStamp = "20200605 162316";
            // DateKey and TimeKey are the offered timestamp split into integers: 20200605 and
            // 162210.
            testFacts.DateKey = 20200605;
            testFacts.TimeKey = 162210;

            AssertMock(intFactDictionary, testFacts, $"{testName} CustomerFact");
            AssertFacts(intFactDictionary, testFacts, $"{testName} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", testFacts);



            // Clean-up
            callerFact = null;
            intFactDictionary.Clear();
            intFactDictionary = null;


            //----------------------------
            // Queue Facts must be there
            //
            var qFactsDict = stats.MergedQueueFacts;
            // Exactly one merged queue fact is expected, keyed by the ring group number as a
            // string.
            Assert.AreEqual(
                qFactsDict.Count,
                1,
                "MergedQueueFacts.Count");
            Assert.IsTrue(
                qFactsDict.ContainsKey("8501"),
                "MergedQueueFacts.ContainsKey(8501)");

            // Given the count and key checks above, this loop body runs once, for "8501".
            foreach (KeyValuePair<string, QueueFacts> item in qFactsDict) {
                if (item.Key == "8501") {
                    // Assert our test fact
                    QueueFacts qf = item.Value;
                    intFactDictionary = qf.ToDictionary();
                    // Pinned at 36 properties, so any change to the queue fact's shape fails here.
                    Assert.IsTrue(
                        intFactDictionary.Count == 36,
                        $"{testName} QueueFacts Property Count has changed [{intFactDictionary.Count}]");
                    Assert.IsTrue(
                        qf.QueueInteractionKey != Guid.Empty,
                        "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(
                        qf.InteractionKey != Guid.Empty,
                        "qFact.InteractionKey != Guid.Empty");

                    testFacts = new ExpandoObject();
                    testFacts.QueueInteractionKey = qf.QueueInteractionKey;
                    testFacts.InteractionKey = qf.InteractionKey;
                    testFacts.NodeID = 1;
                    testFacts.QueueID = 8501;
                    // The expected values require one interflow after 30 seconds, landing on 1008:
                    // 162210 plus 30 seconds is 162240.
                    testFacts.InterflowCount = 1;
                    testFacts.TimeToInterflow = 30;
                    testFacts.InterflowDestination = 1008;
                    testFacts.DateKey = 20200605;
                    testFacts.TimeKey = 162210;

                    AssertMock(intFactDictionary, testFacts, $"{testName} QueueFacts");
                    AssertFacts(intFactDictionary, testFacts, $"{testName} QueueFacts");
                    mCallBible.Facts.Add("QueueFacts", testFacts);


                    // Clean-up
                    intFactDictionary.Clear();
                    intFactDictionary = null;
                }
            }



            //----------------------------
            // Device Facts must be there
            //
            var dFactsDict = stats.MergedDeviceFacts;
            // Only one merged device fact is expected, for the answering extension 1008, and none
            // for 1001 or 1002.
            Assert.AreEqual(
                dFactsDict.Count,
                1,
                "MergedDevicesFacts.Count");

            Assert.IsNotNull(
                dFactsDict.Find(item => item.DeviceID == "1008")
                );


            foreach (jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.DeviceFacts item in dFactsDict) {
                if (item.DeviceID == "1008") {

                    // Assert our test fact
                    intFactDictionary = item.ToDictionary();
                    // Pinned at 67 properties.
                    Assert.IsTrue(
                        intFactDictionary.Count == 67,
                        $"[{testName}] Device Fact property count has changed [{intFactDictionary.Count}]");

                    Assert.IsTrue(
                        item.DeviceInteractionKey != Guid.Empty,
                        "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(
                        item.InteractionKey != Guid.Empty,
                        "dFact.InteractionKey != Guid.Empty");
                    // The answering device fact must not be linked to the queue fact, so its queue
                    // key is expected to be empty.
                    Assert.IsTrue(
                        item.QueueInteractionKey == Guid.Empty,
                        "dFact.QueueInteractionKey == Guid.Empty");

                    testFacts = new ExpandoObject();
                    testFacts.DeviceInteractionKey = item.DeviceInteractionKey;
                    testFacts.InteractionKey = item.InteractionKey;
                    testFacts.QueueInteractionKey = item.QueueInteractionKey;
                    testFacts.NodeID = 1;
                    testFacts.DeviceID = 1008;
                    // Ringing starts at 162240 and lasts 14 seconds until the answer at 162254;
                    // the 22-second duration then runs to hangup at 162316.
                    testFacts.NonACDRingingTime = 14;
                    testFacts.NonACDCount = 1;
                    testFacts.NonACDDuration = 22;
                    testFacts.HangupTimeStamp = "20200605 162316";
                    testFacts.CompleteTimeStamp = "20200605 162316";
                    testFacts.DateKey = 20200605;
                    // 162240 is the offer time plus the 30-second interflow delay, not the offer
                    // time used by the other facts.
                    testFacts.TimeKey = 162240;         // TimeKey is having issues when crossing a minute boundry

                    AssertMock(intFactDictionary, testFacts, $"{testName} Merged DeviceFact");
                    AssertFacts(intFactDictionary, testFacts, $"{testName} Merged DeviceFact");
                    // The device fact is stored last, after the interaction, customer and queue
                    // facts, each under its own key.
                    mCallBible.Facts.Add("DeviceFacts", testFacts);


                    // Clean-up
                    intFactDictionary.Clear();
                    intFactDictionary = null;
                }
            }
        }
        #endregion
    }
}
