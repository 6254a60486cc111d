/*
 * Sets up an agent extension 2501, a queue 5501 attached to media server "1" and a messaging port
 * 1510, then loads the stats manager and fetches the call stats recorded for this test, looked up
 * by the method's own name. It then checks each fact set the stats expose: the interaction fact,
 * the customer fact, one queue fact for 5501, the per-leg device facts for 1510 and 2501, and the
 * merged device facts. Each check turns a fact into a key/value dictionary, asserts its field
 * count and builds the expected values in an ExpandoObject. That object goes to both AssertMock
 * and AssertFacts, and most of the expected objects are also stored in mCallBible.Facts under a
 * fixed key.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using Gl = jaltaRen.BAL.DataAnalysis.Devices.Global;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void ACDCallToQueue1A1WithIVR()
        {
            /// [CallFlow_Key] | [Description]
            /// -------------- | -------------
            /// CallFlow_1510_A_incoming_call /// DeviceID "1510" call on ACD Queue "5501" no agent available
            /// CallFlow_1510_B_incoming_agent_assigned_call_with_IVR /// DeviceID "1510" call to "5501" agent answers answers
            /// CallFlow_WithIVR_B_AgentAnswers /// Call via external device "1510" with ivr then to agent Subscriber "2501"


            // we need to listen for the following:
            // - the queue
            // - the messaging port the queue is attached to
            // - the incoming call port
            // - incoming device, in this example 1510
            // - agent who will pick up call

            yf.AddExtn(Gl.YoursiteDS, "2", "2501");
            // The agent number 2501 and the group "2" match the extension added just above; the
            // same number then appears as DeviceID "2501" in the device facts.
            yf.AddAgent(Gl.YoursiteDS, 2501, true, true, "2");
            // Queue 5501 is the queue whose single queue fact is checked below, and it is also the
            // transfer target on the second 1510 leg.
            yf.AddQueueToMedia(Gl.YoursiteDS, mMediaservers["1"], "P201", "5501");
            // The port is keyed by the same media server's PKey, so the queue and the port share
            // media server "1".
            yf.AddMessagingPort(Gl.YoursiteDS, mMediaservers["1"].PKey, "1510");
            
            // Load runs only after all four setup calls above.
            statsMgr.Load();
            
            dynamic d;
            Dictionary<string, string> lKV;

            // The running test's own name is the lookup key for GetStats, so renaming this method
            // changes which stats are fetched.
            string methodName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats lStats = GetStats(methodName);

            Assert.IsNotNull(lStats, "Stats is NULL");
            Assert.IsNotNull(lStats.DeviceMgr, "DeviceMgr is NULL");

            // This prefix starts every assertion message, so a failure names both the scenario and
            // the fact being checked.
            string testMethodInstance = "CallScenarioCrediting." + methodName;



            #region Interaction Fact

            var iFact1 = lStats.InteractionFacts;

            // Unlike the other facts, the interaction fact is turned into a dictionary with the
            // argument true.
            lKV = iFact1.ToDictionary(true);
            // An exact count guards the shape of the fact: adding or removing a field fails here
            // before any value is compared.
            Assert.IsTrue(lKV.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", testMethodInstance, lKV.Count));
            d = new ExpandoObject();
            // Generated keys can't be known ahead of time, so they are copied from the fact itself
            // and only the other fields hold real expectations.
            d.InteractionID = iFact1.InteractionID;
            d.ANI = "6135550100";
            d.DNIS = "1510";
            // StartTime equals the customer fact's OfferedTimeStamp, and EndTime equals its
            // CompletedTimeStamp.
            d.StartTime = "20200224 170047";
            d.EndTime = "20200224 170110";
            d.CallerID = "H.AAF7500";
            AssertMock(lKV, d as dynamic, string.Format("{0} InteractionFact", testMethodInstance));
            AssertFacts(lKV, d as dynamic, string.Format("{0} InteractionFact", testMethodInstance));
            mCallBible.Facts.Add("InteractionFacts", d);

            iFact1 = null;
            lKV.Clear();
            lKV = null;
            #endregion

            #region Customer Fact
            var cFact1 = lStats.CustomerFacts;

            lKV = cFact1.ToDictionary();
            // Each key is first checked to be non-empty, because it is then copied into the
            // expected object and would otherwise pass unchecked.
            Assert.IsTrue(cFact1.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(lKV.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", testMethodInstance, lKV.Count));
            d = new ExpandoObject();
            d.InteractionKey = cFact1.InteractionKey;
            d.CallerNumber = "6135550100";
            d.IsInternal = false;
            d.OtherPartyDN = "2501";
            d.GlobalCallID = "3B45F580D65B0003918C";
            d.OfferedTimeStamp = "20200224 170047";
            // The call was answered 9 seconds after it was offered (170056 minus 170047), and
            // completed 14 seconds after that, at 170110.
            d.AnsweredTimeStamp = "20200224 170056";
            d.CompletedTimeStamp = "20200224 170110";
            // DateKey is the date part and TimeKey the time part of OfferedTimeStamp, written as
            // numbers.
            d.DateKey = 20200224;
            d.TimeKey = 170047;
            AssertMock(lKV, d as dynamic, string.Format("{0} CustomerFact", testMethodInstance));
            AssertFacts(lKV, d as dynamic, string.Format("{0} CustomerFact", testMethodInstance));
            mCallBible.Facts.Add("CustomerFacts", d);

            cFact1 = null;
            lKV.Clear();
            lKV = null;
            #endregion

            #region Queue Facts
            var qFacts = lStats.QueueFacts;
            // With exactly one queue in the map and one value under it, the loop below can only
            // ever reach the 5501 entry.
            Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("5501"), "AllQueueFacts.ContainsKey(5501)");
            Assert.AreEqual(qFacts["5501"].Values.Count, 1, "AllQueueFacts[5501].Values.Count");
            foreach (var qFactPair1 in qFacts)
            {
                if (qFactPair1.Key == "5501")
                {
                    // Only the first value is read; the count check above makes it the only one.
                    var qf = qFactPair1.Value.Values.ElementAt(0);

                    lKV = qf.ToDictionary();
                    Assert.IsTrue(lKV.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", testMethodInstance, lKV.Count));
                    Assert.IsTrue(qf.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qf.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    d = new ExpandoObject();
                    d.QueueInteractionKey = qf.QueueInteractionKey;
                    d.InteractionKey = qf.InteractionKey;
                    d.NodeID = "1";
                    d.QueueID = "5501";
                    // TimeKey 170050 plus 6 seconds is 170056, the customer fact's
                    // AnsweredTimeStamp, so the time to answer is counted from the moment the
                    // queue got the call.
                    d.TimeToAnswer = 6;

                    d.AnswerCount = 1;
                    d.AnsweringAgentGroup = "151";
                    d.AgentGroup1 = "151";
                    // The call is offered to agent group 151 one second after it reaches the queue
                    // (170051 against TimeKey 170050).
                    d.OfferedToAgentGroup1TimeStamp = "20200224 170051";

                    // The queue records the call as transferred in from 1510, which mirrors the
                    // TransferOut fields on the second 1510 leg below.
                    d.TransferInFromDevice = "1510";
                    d.TransferInCount = 1;
                    d.TransferInIsBlindTransfer = 1;


                    d.DateKey = 20200224;
                    d.TimeKey = 170050;
                    AssertMock(lKV, d as dynamic, string.Format("{0} QueueFact", testMethodInstance));
                    AssertFacts(lKV, d as dynamic, string.Format("{0} QueueFact", testMethodInstance));
                    mCallBible.Facts.Add("QueueFacts", d);

                    lKV.Clear();
                    lKV = null;
                }
            }
            #endregion

            #region Devices Facts
            var dFacts = lStats.DeviceFacts;
            // Two devices are expected: 1510 with two legs and 2501 with one. The loop then checks
            // each of these by key.
            Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("1510"), "AllDevicesFacts.ContainsKey(1510)");
            Assert.AreEqual(dFacts["1510"].Values.Count, 2, "AllDevicesFacts[1510].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("2501"), "AllDevicesFacts.ContainsKey(2501)");
            Assert.AreEqual(dFacts["2501"].Values.Count, 1, "AllDevicesFacts[2501].Values.Count");
            foreach (var qFactPair1 in dFacts)
            {
                if (qFactPair1.Key == "1510")
                {
                    // Legs are read by position, so the check relies on the order of the inner
                    // collection: leg 0 starts at TimeKey 170047 and leg 1 at 170050.
                    var df = qFactPair1.Value.Values.ElementAt(0);

                    lKV = df.ToDictionary();
                    Assert.IsTrue(lKV.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testMethodInstance, lKV.Count));
                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // On the first leg no queue is involved yet, so its QueueInteractionKey must
                    // still be empty. The second leg asserts the opposite.
                    Assert.IsTrue(df.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    d = new ExpandoObject();
                    d.DeviceInteractionKey = df.DeviceInteractionKey;
                    d.InteractionKey = df.InteractionKey;
                    d.QueueInteractionKey = df.QueueInteractionKey;
                    d.OtherPartyDN = "6135550100";
                    d.GlobalCallID = "3B45F580D65B00039125";
                    d.NodeID = "1";
                    d.DeviceID = "1510";
                    // The first leg rings for 1 second and lasts 4 seconds, from TimeKey 170047
                    // through 170048 to the hangup at 170052.
                    d.NonACDRingingTime = 1;
                    d.NonACDCount = 1;
                    d.NonACDDuration = 4;
                    d.HangupTimeStamp = "20200224 170052";
                    d.CompleteTimeStamp = "20200224 170052";
                    d.DateKey = 20200224;
                    d.TimeKey = 170047;
                    AssertMock(lKV, d as dynamic, string.Format("{0} DeviceFacts {1} Leg {2}", testMethodInstance, qFactPair1.Key, 0));
                    AssertFacts(lKV, d as dynamic, string.Format("{0} DeviceFacts {1} Leg {2}", testMethodInstance, qFactPair1.Key, 0));

                    lKV.Clear();
                    lKV = null;

                    // The second leg carries the transfer to queue 5501 and its own GlobalCallID,
                    // which differs from the first leg's.
                    df = qFactPair1.Value.Values.ElementAt(1);

                    lKV = df.ToDictionary();
                    Assert.IsTrue(lKV.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testMethodInstance, lKV.Count));
                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new ExpandoObject();
                    d.DeviceInteractionKey = df.DeviceInteractionKey;
                    d.InteractionKey = df.InteractionKey;
                    d.QueueInteractionKey = df.QueueInteractionKey;
                    d.OtherPartyDN = "5501";
                    d.GlobalCallID = "3B45F580D65B00039182";
                    d.NodeID = "1";
                    d.DeviceID = "1510";
                    d.TransferOutCount = 1;
                    // This leg hangs up at 170052, the same time as the first leg; the queue fact
                    // recorded the transfer in at 170050.
                    d.TransferOutToQueue = "5501";
                    d.TransferOutResultIsTransferred = 1;

                    d.HangupTimeStamp = "20200224 170052";
                    d.CompleteTimeStamp = "20200224 170052";
                    d.DateKey = 20200224;
                    d.TimeKey = 170050;
                    AssertMock(lKV, d as dynamic, string.Format("{0} DeviceFacts {1} Leg {2}", testMethodInstance, qFactPair1.Key, 1));
                    AssertFacts(lKV, d as dynamic, string.Format("{0} DeviceFacts {1} Leg {2}", testMethodInstance, qFactPair1.Key, 1));

                    lKV.Clear();
                    lKV = null;

                }
                if (qFactPair1.Key == "2501")
                {
                    var df = qFactPair1.Value.Values.ElementAt(0);

                    lKV = df.ToDictionary();
                    Assert.IsTrue(lKV.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testMethodInstance, lKV.Count));
                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new ExpandoObject();
                    d.DeviceInteractionKey = df.DeviceInteractionKey;
                    d.InteractionKey = df.InteractionKey;
                    d.QueueInteractionKey = df.QueueInteractionKey;
                    d.OtherPartyDN = "6135550100";
                    // The agent leg shares the customer fact's GlobalCallID, unlike either 1510
                    // leg.
                    d.GlobalCallID = "3B45F580D65B0003918C";
                    // The agent sits on node "2", while the queue and the 1510 legs are on node
                    // "1".
                    d.NodeID = "2";
                    d.DeviceID = "2501";
                    // The agent rings for 4 seconds from TimeKey 170052, answering at 170056, and
                    // talks for 14 seconds until the hangup at 170110.
                    d.ACDRingingTime = 4;
                    d.ACDCount = 1;
                    d.ACDDuration = 14;
                    d.WorkTimerCount = 1;
                    // After hanging up, the agent also records one work-timer period of 6 seconds.
                    d.WorkTimerDuration = 6;
                    d.HangupTimeStamp = "20200224 170110";
                    d.CompleteTimeStamp = "20200224 170110";
                    d.DateKey = 20200224;
                    d.TimeKey = 170052;
                    AssertMock(lKV, d as dynamic, string.Format("{0} DeviceFacts {1} Leg {2}", testMethodInstance, qFactPair1.Key, 0));
                    AssertFacts(lKV, d as dynamic, string.Format("{0} DeviceFacts {1} Leg {2}", testMethodInstance, qFactPair1.Key, 0));

                    lKV.Clear();
                    lKV = null;
                }
                
            }
            #endregion

            #region Merged Device Facts
            var mFacts = lStats.MergedDeviceFacts;
            // Merging folds the two 1510 legs into one fact per device, so two merged facts are
            // expected against three device-leg facts.
            Assert.AreEqual(mFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mFacts.Find(item => item.DeviceID == "1510"));
            Assert.IsNotNull(mFacts.Find(item => item.DeviceID == "2501"));
            foreach (var df in mFacts)
            {
                if (df.DeviceID == "1510")
                {
                    lKV = df.ToDictionary();
                    Assert.IsTrue(lKV.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testMethodInstance, lKV.Count));
                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 1510 fact has a non-empty QueueInteractionKey even though its
                    // first leg's key was empty, so the merge takes it from the queue leg.
                    Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new ExpandoObject();
                    d.DeviceInteractionKey = df.DeviceInteractionKey;
                    d.InteractionKey = df.InteractionKey;
                    d.QueueInteractionKey = df.QueueInteractionKey;
                    d.NodeID = "1";
                    d.DeviceID = "1510";
                    // The merged 1510 fact joins the first leg's non-ACD timings and its TimeKey
                    // 170047 with the second leg's transfer fields. Its expected values set no
                    // OtherPartyDN or GlobalCallID, since those differed between the legs.
                    d.NonACDRingingTime = 1;
                    d.NonACDCount = 1;
                    d.NonACDDuration = 4;
                    d.TransferOutCount = 1;
                    d.TransferOutToQueue = "5501";
                    d.TransferOutResultIsTransferred = 1;

                    d.HangupTimeStamp = "20200224 170052";
                    d.CompleteTimeStamp = "20200224 170052";
                    d.DateKey = 20200224;
                    d.TimeKey = 170047;
                    AssertMock(lKV, d as dynamic, string.Format("{0} MergedDeviceFacts {1}", testMethodInstance, df.DeviceID));
                    AssertFacts(lKV, d as dynamic, string.Format("{0} MergedDeviceFacts {1}", testMethodInstance, df.DeviceID));
                    // Only the merged device expectations are stored, 1510 under DeviceFacts1 and
                    // 2501 under DeviceFacts2. The per-leg ones are not.
                    mCallBible.Facts.Add("DeviceFacts1", d);

                    lKV.Clear();
                    lKV = null;
                }
                if (df.DeviceID == "2501")
                {
                    lKV = df.ToDictionary();
                    Assert.IsTrue(lKV.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testMethodInstance, lKV.Count));
                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new ExpandoObject();
                    d.DeviceInteractionKey = df.DeviceInteractionKey;
                    d.InteractionKey = df.InteractionKey;
                    d.QueueInteractionKey = df.QueueInteractionKey;
                    d.NodeID = "2";
                    d.DeviceID = "2501";
                    // With a single leg, the merged 2501 fact repeats that leg's values apart from
                    // OtherPartyDN and GlobalCallID, which are not set here.
                    d.ACDRingingTime = 4;
                    d.ACDCount = 1;
                    d.ACDDuration = 14;
                    d.WorkTimerCount = 1;
                    d.WorkTimerDuration = 6;
                    d.HangupTimeStamp = "20200224 170110";
                    d.CompleteTimeStamp = "20200224 170110";
                    d.DateKey = 20200224;
                    d.TimeKey = 170052;
                    AssertMock(lKV, d as dynamic, string.Format("{0} MergedDeviceFacts {1}", testMethodInstance, df.DeviceID));
                    AssertFacts(lKV, d as dynamic, string.Format("{0} MergedDeviceFacts {1}", testMethodInstance, df.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts2", d);

                    lKV.Clear();
                    lKV = null;
                }
            }
            #endregion
        }
    }
}
