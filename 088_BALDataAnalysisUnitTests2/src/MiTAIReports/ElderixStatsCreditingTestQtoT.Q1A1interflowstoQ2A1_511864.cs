/*
 * Checks how one call that interflows from queue 3308 to queue 3307 and is answered by agent 2301
 * is turned into interaction, customer, queue, device and merged device facts. The test registers
 * the agent and both queues and loads the device manager. It then fetches the stats under the test
 * method's name and compares each fact's dictionary form against an expected ExpandoObject. Queue
 * interaction keys from the queue facts are kept in q1Gad and q2Gad. They are used at the end to
 * pair each merged device fact with the queue it came through. Each expected object is also stored
 * in mCallBible.Facts under a descriptive key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        #region Test_Q1A1interflowstoQ2A1_511864

        /// <summary>
        /// A customer call arrives at the switch and enters the ACD queue.
        /// Since no agents are immediately available to take the call, the call is
        /// moved to an expanded queue, a secondary queue, for additional handling.
        /// The Call Director moves the call into this secondary queue without dropping the call and:
        /// * The caller remains unaware that the call is being moved to a new queue
        /// * The contact center can continue to use the same telephone numbers for
        /// customer calls and not have to manage several different telephone numbers depending
        /// on the area where the call is being placed
        /// </summary>
        [Test]
        public void Q1A1interflowstoQ2A1_511864()
        {
            // Arrange
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P308", "3308");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P307", "3307");
            ((jaltaRen.BAL.DataAnalysis.Devices.DeviceMgr)statsMgr).Load();
            // The test method's name is the key passed to GetStats and the suffix of every
            // assertion message, so renaming the method changes both.
            string step = System.Reflection.MethodBase.GetCurrentMethod().Name;

            // Act
            MitaiCallStats stats = GetStats(step, null);

            // Assert
            Assert.IsNotNull(stats);
            string inconclusive = string.Format("CallScenarioCrediting.{0}", step);
            // ofact is dynamic so expected values can be set by property name; each fact below
            // gets a fresh ExpandoObject so properties set for one fact are not carried into the
            // next.
            dynamic ofact = new System.Dynamic.ExpandoObject();
            Dictionary<string, string> atts;
            var fact = stats.InteractionFacts;
            atts = fact.ToDictionary(true);
            // The exact property count fails the test when the fact gains or loses a property,
            // even if the listed values still match.
            Assert.IsTrue(atts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", inconclusive, atts.Count));
            ofact = new System.Dynamic.ExpandoObject();
            // InteractionID is copied from the actual fact, so the comparison does not pin its
            // value.
            ofact.InteractionID = fact.InteractionID;
            ofact.StartTime = "20201105 105404";
            ofact.EndTime = "20201105 105619";
            // DNIS is 3308, the first queue the call reaches before it interflows to 3307.
            ofact.DNIS = "3308";
            ofact.ANI = "5555550100";
            ofact.CallerID = "J.Sample";
            AssertMock(atts, ofact, string.Format("{0} InteractionFact", inconclusive));
            AssertFacts(atts, ofact, string.Format("{0} InteractionFact", inconclusive));
            mCallBible.Facts.Add("InteractionFacts", ofact);
            fact = null;
            atts.Clear(); atts = null;

            // Act
            var cFact = stats.CustomerFacts;
            atts = cFact.ToDictionary();
            // Assert
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // The customer fact has 13 properties; key and call-ID fields are copied from the
            // actual fact, while the rest are fixed values from the scenario.
            Assert.IsTrue(atts.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", inconclusive, atts.Count));
            ofact = new System.Dynamic.ExpandoObject();
            ofact.InteractionKey = cFact.InteractionKey;
            ofact.GlobalCallID = cFact.GlobalCallID;
            ofact.OtherPartyDN = "2301";
            ofact.CallerNumber = "5555550100";
            ofact.OfferedTimeStamp = "20201105 105404";
            ofact.AnsweredTimeStamp = "20201105 105433";
            ofact.CompletedTimeStamp = "20201105 105619";
            // DateKey and TimeKey are the two halves of OfferedTimeStamp: "20201105 105404" splits
            // into "20201105" and "105404".
            ofact.DateKey = "20201105";
            ofact.TimeKey = "105404";
            AssertMock(atts, ofact, string.Format("{0} CustomerFact", inconclusive));
            AssertFacts(atts, ofact, string.Format("{0} CustomerFact", inconclusive));
            mCallBible.Facts.Add("CustomerFacts", ofact);
            cFact = null;
            atts.Clear(); atts = null;

            // Act
            var all = stats.QueueFacts;

            // Assert
            Assert.AreEqual(2, all.Count, "AllQueueFacts.Count");
            Assert.IsTrue(all.ContainsKey("3308"), "AllQueueFacts.ContainsKey(3308)");
            // Indexing all["3307"] throws if that key is missing, so this line also checks that
            // queue 3307 is present.
            Assert.AreEqual(1, all["3307"].Values.Count, "AllQueueFacts[3307].Values.Count");

            // assert & act
            Guid q1Gad = Guid.Empty, q2Gad = Guid.Empty;
            int count = 1;
            // Branching on the key makes the checks independent of dictionary order, but count is
            // not: QueueFacts1 in mCallBible is whichever queue is enumerated first.
            foreach (var l1 in all)
            {
                if (l1.Key == "3307")
                {
                    // Only the first value is examined; the count of 1 for 3307 was asserted
                    // above, while 3308's count is not asserted.
                    var qFacts = all["3307"].Values.ElementAt(0);

                    atts = qFacts.ToDictionary();
                    Assert.IsTrue(atts.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", inconclusive, atts.Count));
                    Assert.IsTrue(qFacts.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFacts.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    ofact = new System.Dynamic.ExpandoObject();
                    ofact.QueueInteractionKey = qFacts.QueueInteractionKey;
                    ofact.InteractionKey = qFacts.InteractionKey;
                    q1Gad = qFacts.QueueInteractionKey;
                    ofact.NodeID = "1";
                    ofact.QueueID = "3307";
                    // TimeToAnswer 8 is the gap from being offered to this queue at 105425 to the
                    // answer at 105433 in the customer fact.
                    ofact.TimeToAnswer = "8";
                    ofact.AnswerCount = "1";
                    ofact.AnsweringAgentGroup = "1";
                    ofact.AgentGroup1 = "1";
                    // TimeKey equals the time part of this queue's offered timestamp, 105425.
                    ofact.OfferedToAgentGroup1TimeStamp = "20201105 105425";
                    ofact.DateKey = "20201105";
                    ofact.TimeKey = "105425";
                    AssertMock(atts, ofact, string.Format("{0} QueueFact Leg 1 {1}", inconclusive, l1.Key));
                    AssertFacts(atts, ofact, string.Format("{0} QueueFact Leg 1 {1}", inconclusive, l1.Key));
                    mCallBible.Facts.Add(string.Format("QueueFacts{0}", count++), ofact);

                    atts.Clear(); atts = null;
                }
                if (l1.Key == "3308")
                {
                    var qFacts = all["3308"].Values.ElementAt(0);

                    atts = qFacts.ToDictionary();
                    Assert.IsTrue(atts.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", inconclusive, atts.Count));
                    Assert.IsTrue(qFacts.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFacts.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    ofact = new System.Dynamic.ExpandoObject();
                    ofact.QueueInteractionKey = qFacts.QueueInteractionKey;
                    ofact.InteractionKey = qFacts.InteractionKey;
                    q2Gad = qFacts.QueueInteractionKey;
                    ofact.NodeID = "1";
                    ofact.QueueID = "3308";
                    ofact.RequeueCount = "1";
                    ofact.InterflowCount = "1";
                    // TimeToInterflow 21 is the time from the customer offer at 105404 to the
                    // offer in queue 3307 at 105425.
                    ofact.TimeToInterflow = "21";
                    // InterflowDestination names queue 3307, which ties this leg to the other
                    // queue fact checked in this loop.
                    ofact.InterflowDestination = "3307";
                    ofact.AgentGroup1 = "308";
                    ofact.OfferedToAgentGroup1TimeStamp = "20201105 105405";
                    ofact.DateKey = "20201105";
                    // For 3308 the TimeKey is 105404, the customer offer time, not the 105405
                    // offered-to-group time set above.
                    ofact.TimeKey = "105404";
                    AssertMock(atts, ofact, string.Format("{0} QueueFact Leg 1 {1}", inconclusive, l1.Key));
                    AssertFacts(atts, ofact, string.Format("{0} QueueFact Leg 1 {1}", inconclusive, l1.Key));
                    mCallBible.Facts.Add(string.Format("QueueFacts{0}", count++), ofact);

                    atts.Clear(); atts = null;
                }
            }

            // Act
            var dfacts = stats.DeviceFacts;

            // Assert
            Assert.AreEqual(dfacts.Count, 1, "AllDevicesFacts.Count");
            // Device facts are keyed by device number; agent 2301 is expected to have two legs,
            // one per queue offer.
            Assert.IsTrue(dfacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(59792)");
            Assert.AreEqual(dfacts["2301"].Values.Count, 2, "AllDevicesFacts[59792].Values.Count");

            // assert
            foreach (var kvp1 in dfacts)
            {
                if (kvp1.Key == "2301")
                {
                    // The checks depend on Values returning the requeue leg first and the answered
                    // leg second.
                    var dFact = dfacts["2301"].Values.ElementAt(0);
                    atts = dFact.ToDictionary();

                    Assert.IsTrue(atts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", inconclusive, atts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    ofact = new System.Dynamic.ExpandoObject();
                    ofact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    ofact.InteractionKey = dFact.InteractionKey;
                    ofact.QueueInteractionKey = dFact.QueueInteractionKey;
                    ofact.GlobalCallID = "3B45F580D65B1377EC34";
                    ofact.NodeID = "2";
                    ofact.DeviceID = "2301";
                    ofact.ACDRequeueCount = "1";
                    // ACDRequeueTime 15 runs from this leg's TimeKey 105405 to its
                    // CompleteTimeStamp 105420.
                    ofact.ACDRequeueTime = "15";
                    ofact.CompleteTimeStamp = "20201105 105420";
                    ofact.DateKey = "20201105";
                    ofact.TimeKey = "105405";
                    AssertMock(atts, ofact, string.Format("{0} DeviceFact Legs 1 {1}", inconclusive, dFact.DeviceID));
                    AssertFacts(atts, ofact, string.Format("{0} DeviceFact Legs 1 {1}", inconclusive, dFact.DeviceID));
                    atts.Clear(); atts = null;


                    // The second leg is the answered one; its OtherPartyDN is the caller number
                    // from the customer fact.
                    dFact = dfacts["2301"].Values.ElementAt(1);
                    atts = dFact.ToDictionary();

                    Assert.IsTrue(atts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", inconclusive, atts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    ofact = new System.Dynamic.ExpandoObject();
                    ofact.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    ofact.InteractionKey = dFact.InteractionKey;
                    ofact.QueueInteractionKey = dFact.QueueInteractionKey;
                    ofact.OtherPartyDN = "5555550100";
                    ofact.GlobalCallID = "3B45F580D65B1377EC34";
                    ofact.NodeID = "2";
                    ofact.DeviceID = "2301";
                    // ACDRingingTime 5 is 105428 to the 105433 answer, and ACDDuration 106 is
                    // 105433 to the 105619 hangup, one minute 46 seconds.
                    ofact.ACDRingingTime = "5";
                    ofact.ACDCount = "1";
                    ofact.ACDDuration = "106";
                    ofact.WorkTimerCount = "1";
                    ofact.WorkTimerDuration = "31";
                    ofact.HangupTimeStamp = "20201105 105619";
                    ofact.CompleteTimeStamp = "20201105 105619";
                    ofact.DateKey = "20201105";
                    ofact.TimeKey = "105428";
                    AssertMock(atts, ofact, string.Format("{0} DeviceFact Legs 2 {1}", inconclusive, dFact.DeviceID));
                    AssertFacts(atts, ofact, string.Format("{0} DeviceFact Legs 2 {1}", inconclusive, dFact.DeviceID));
                    atts.Clear(); atts = null;
                }
            }


            #region Merged

            // Merged device facts are a list, not a dictionary, and hold two entries for device
            // 2301, one per queue leg.
            var mfacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mfacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mfacts.Find(item => item.DeviceID == "2301"));

            count = 1;
            foreach (var k2 in mfacts)
            {
                // Every merged fact must carry the key of one of the two queue facts; one that
                // matches neither fails here rather than being skipped.
                Assert.IsTrue(k2.QueueInteractionKey == q1Gad || k2.QueueInteractionKey == q2Gad, string.Format("[{0}] Merged DeviceFact QueueInteractionKey matches no QueueFact [{1}]", inconclusive, k2.QueueInteractionKey));
                // The fact tied to queue 3307 must hold the answered leg's values: ringing, ACD
                // duration, work timer and hangup.
                if(k2.QueueInteractionKey == q1Gad)
                {
                    atts = k2.ToDictionary();

                    Assert.IsTrue(atts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", inconclusive, atts.Count));
                    Assert.IsTrue(k2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(k2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(k2.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    ofact = new System.Dynamic.ExpandoObject();
                    ofact.DeviceInteractionKey = k2.DeviceInteractionKey;
                    ofact.InteractionKey = k2.InteractionKey;
                    ofact.QueueInteractionKey = k2.QueueInteractionKey;
                    // Unlike the raw device leg, no GlobalCallID or OtherPartyDN is set in the
                    // expected merged fact.
                    ofact.NodeID = "2";
                    ofact.DeviceID = "2301";
                    ofact.ACDRingingTime = "5";
                    ofact.ACDCount = "1";
                    ofact.ACDDuration = "106";
                    ofact.WorkTimerCount = "1";
                    ofact.WorkTimerDuration = "31";
                    ofact.HangupTimeStamp = "20201105 105619";
                    ofact.CompleteTimeStamp = "20201105 105619";
                    ofact.DateKey = "20201105";
                    ofact.TimeKey = "105428";
                    AssertMock(atts, ofact, string.Format("{0} Merged DeviceFact", inconclusive));
                    AssertFacts(atts, ofact, string.Format("{0} Merged DeviceFact", inconclusive));
                    // As with QueueFacts, the DeviceFacts numbering follows the order of the
                    // merged list.
                    mCallBible.Facts.Add(string.Format("DeviceFacts{0}", count++), ofact);

                    atts.Clear(); atts = null;
                }
                // The fact tied to queue 3308 must hold the requeue leg's values: one requeue of
                // 15 seconds, completed at 105420.
                if (k2.QueueInteractionKey == q2Gad)
                {
                    atts = k2.ToDictionary();

                    Assert.IsTrue(atts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", inconclusive, atts.Count));
                    Assert.IsTrue(k2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(k2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(k2.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    ofact = new System.Dynamic.ExpandoObject();
                    ofact.DeviceInteractionKey = k2.DeviceInteractionKey;
                    ofact.InteractionKey = k2.InteractionKey;
                    ofact.QueueInteractionKey = k2.QueueInteractionKey;
                    ofact.NodeID = "2";
                    ofact.DeviceID = "2301";
                    // These match the first raw device leg except that GlobalCallID is not set
                    // here.
                    ofact.ACDRequeueCount = "1";
                    ofact.ACDRequeueTime = "15";
                    ofact.CompleteTimeStamp = "20201105 105420";
                    ofact.DateKey = "20201105";
                    ofact.TimeKey = "105405";
                    AssertMock(atts, ofact, string.Format("{0} Merged DeviceFact", inconclusive));
                    AssertFacts(atts, ofact, string.Format("{0} Merged DeviceFact", inconclusive));
                    mCallBible.Facts.Add(string.Format("DeviceFacts{0}", count++), ofact);

                    atts.Clear(); atts = null;
                }
            }
            #endregion
        }

        #endregion
    }
}
