/*
 * Builds a ring group 1850 on node "1" with members 1604 and 1605, then checks the call statistics
 * returned for this test's scenario name. Configuration rows are added to Global.YoursiteDS before
 * statsMgr.Load(), and the ring group's algorithm is changed only after the load. The test
 * compares interaction, customer, per-queue and merged queue facts against expected values, and
 * records each expected set in mCallBible.Facts under a section name. It ends by asserting that no
 * device facts were produced.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {

        [Test]
        public void RingGroup_OverflowToVM()
        {
            yf.AddExtn( Global.YoursiteDS, "1", "1604");
            yf.AddExtn( Global.YoursiteDS, "1", "1605");

            // Reuses the PKey of the first exclusion list already in the dataset, and calls
            // yf.AddExclusionList only when the list table is empty.
            Guid exclusionKey = (Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0) ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList( Global.YoursiteDS);
            // The values 0, 90, true are repeated seven times, so every group of schedule
            // arguments is identical.
            Guid scheduleKey = yf.AddSchedule( Global.YoursiteDS, exclusionKey, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);
            Guid ringGroupKey = yf.AddRingGroup( Global.YoursiteDS, "1850", scheduleKey, "1850", mMediaservers["1"].PKey, "");
            
            yf.AddExtensionToRingGroup( Global.YoursiteDS, 1604, ringGroupKey);
            yf.AddExtensionToRingGroup( Global.YoursiteDS, 1605, ringGroupKey);

            // Loading must follow the dataset changes above, because the ring group is read back
            // from statsMgr on the next line.
            statsMgr.Load();

            (statsMgr.GetRingGroup( "1", "1850") as RingGroup).RingingAlgorithm = RingAlgorithm.LongestAvailable;

            dynamic expected = new ExpandoObject();
            Dictionary<string, string> actual;
            // Resolves to "RingGroup_OverflowToVM". The same name is passed to GetStats and used
            // to label every assertion message.
            string testName = MethodBase.GetCurrentMethod().Name;

            MitaiCallStats stats = GetStats( testName, null);
            Assert.IsNotNull( stats, "Stats is NULL");
            Assert.IsNotNull( stats.DeviceMgr, "DeviceMgr is NULL");

            string scenario = string.Format( "CallScenarioCrediting.{0}", testName);

            InteractionFacts iFact = stats.InteractionFacts;
            actual = ElderixFactsExtensions.ToDictionary( iFact, true);
            // The property count guards against new or removed fact properties. The expected
            // object below sets all six of them.
            Assert.IsTrue( actual.Count == 6, string.Format( "[{0}] Interaction Fact property count has changed [{1}]", scenario, actual.Count));

            expected = new ExpandoObject();
            expected.InteractionID = iFact.InteractionID;
            expected.ANI = "5555550123";
            expected.DNIS = "1850";
            expected.StartTime = "20200501 130337";
            expected.EndTime = "20200501 130357";
            expected.CallerID = "ELDERIX";

            AssertMock( actual, expected, string.Format( "{0} InteractionFacts", scenario));
            AssertFacts( actual, expected, string.Format( "{0} InteractionFacts", scenario));
            mCallBible.Facts.Add( "InteractionFacts", expected);

            // Each fact section clears and nulls actual before reusing it for the next section.
            iFact = null;
            actual.Clear();
            actual = null;

            CustomerFacts cFact = stats.CustomerFacts;
            actual = ElderixFactsExtensions.ToDictionary( cFact);
            Assert.IsTrue( cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Thirteen properties are produced, but the expected object below sets only eight of
            // them.
            Assert.IsTrue( actual.Count == 13, string.Format( "[{0}] CustomerFact Fact property count has changed [{1}]", scenario, actual.Count));

            expected = new ExpandoObject();
            expected.InteractionKey = cFact.InteractionKey;
            expected.CallerNumber = "5555550123";
            expected.IsInternal = false;
            expected.OtherPartyDN = "1850";
            expected.GlobalCallID = "3B45F580D65B001C328D";
            expected.OfferedTimeStamp = "20200501 130337";
            // DateKey and TimeKey are the two halves of OfferedTimeStamp "20200501 130337", split
            // at the space and written as numbers.
            expected.DateKey = 20200501;
            expected.TimeKey = 130337;

            AssertMock( actual, expected, string.Format( "{0} CustomerFacts", scenario));
            AssertFacts( actual, expected, string.Format( "{0} CustomerFacts", scenario));
            mCallBible.Facts.Add( "CustomerFacts", expected);

            cFact = null;
            actual.Clear();
            actual = null;

            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = stats.QueueFacts;
            // Exactly one queue, 1850, must have facts; the extensions' own activity produces no
            // separate queue entry.
            Assert.AreEqual( allQueueFacts.Count, 1, "allQueueFacts.Count");
            Assert.IsTrue( allQueueFacts.ContainsKey( "1850"), "AllQueueFacts.ContainsKey(1850)");

            int queueIndex;
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> queue in allQueueFacts)
            {
                if (queue.Key == "1850")
                {
                    foreach (KeyValuePair<string, QueueFacts> entry in queue.Value)
                    {
                        QueueFacts qFact = entry.Value;
                        actual = ElderixFactsExtensions.ToDictionary( qFact);

                        // The per-entry facts take GlobalCallID from the fact itself, so the value
                        // is not pinned here the way the customer fact's value is.
                        if (queue.Key == "1850")
                        {
                            Assert.IsTrue( actual.Count == 36, string.Format( "{0} QueueFacts Property Count has changed [{1}]", scenario, actual.Count));
                            Assert.IsTrue( qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue( qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                            expected = new ExpandoObject();
                            expected.QueueInteractionKey = qFact.QueueInteractionKey;
                            expected.InteractionKey = qFact.InteractionKey;
                            expected.GlobalCallID = qFact.GlobalCallID;
                            expected.NodeID = "1";
                            expected.QueueID = "1850";
                            expected.InterflowCount = 1;
                            // Twenty seconds matches the interaction's span, from StartTime 130337
                            // to EndTime 130357, so the call interflowed at the end of the
                            // interaction. Its destination was 2666.
                            expected.TimeToInterflow = 20;
                            expected.InterflowDestination = "2666";
                            expected.DateKey = 20200501;
                            expected.TimeKey = 130337;

                            AssertMock( actual, expected, string.Format( "{0} QueueFacts {1}", scenario, queue.Key));
                            AssertFacts( actual, expected, string.Format( "{0} QueueFacts {1}", scenario, queue.Key));

                            actual.Clear();
                            actual = null;
                        }
                    }
                }
            }

            Dictionary<string, QueueFacts> mergedQueueFacts = stats.MergedQueueFacts;
            Assert.AreEqual( mergedQueueFacts.Count, 1, "MergedQueueFacts.Count");
            Assert.IsTrue( mergedQueueFacts.ContainsKey( "1850"), "MergedQueueFacts.ContainsKey(1850)");

            // Numbering starts at 1, so the mCallBible entries are named QueueFacts1, QueueFacts2
            // and so on.
            queueIndex = 1;
            foreach (KeyValuePair<string, QueueFacts> queue in mergedQueueFacts)
            {
                if (queue.Key == "1850")
                {
                    QueueFacts qFact = queue.Value;
                    actual = ElderixFactsExtensions.ToDictionary( qFact);
                    Assert.IsTrue( actual.Count == 36, string.Format( "{0} QueueFacts Property Count has changed [{1}]", scenario, actual.Count));
                    Assert.IsTrue( qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue( qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    expected.QueueInteractionKey = qFact.QueueInteractionKey;
                    expected.InteractionKey = qFact.InteractionKey;
                    expected.NodeID = "1";
                    expected.QueueID = "1850";
                    expected.InterflowCount = 1;
                    expected.TimeToInterflow = 20;
                    expected.InterflowDestination = "2666";
                    expected.DateKey = 20200501;
                    expected.TimeKey = 130337;
                }

                AssertMock( actual, expected, string.Format( "{0} QueueFacts", scenario));
                AssertFacts( actual, expected, string.Format( "{0} QueueFacts", scenario));
                // With one merged queue, the expected values are stored once, under "QueueFacts1".
                mCallBible.Facts.Add( string.Format( "QueueFacts{0}", queueIndex), expected);
                queueIndex++;

                actual.Clear();
                actual = null;
            }

            // A ring group that overflows away should leave no device facts, either raw or merged,
            // for extensions 1604 and 1605.
            Assert.AreEqual( stats.DeviceFacts.Count, 0, "AllDevicesFacts.Count");
            Assert.AreEqual( stats.MergedDeviceFacts.Count, 0, "MergedDevicesFacts.Count");
        }
    }
}
