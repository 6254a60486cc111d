/*
 * A call-crediting test that registers an extension with agent 1002, a messaging port 1501 and two
 * queues 1700 and 1701, loads the stats manager, and then checks every fact table produced for
 * this scenario. The scenario is looked up by passing this method's own name to GetStats. The
 * tables are the interaction fact, the customer fact, the per-queue facts, the per-device legs and
 * the merged device facts. Each check turns a fact into a string dictionary and asserts its field
 * count, which catches schema changes. It then builds an ExpandoObject of expected values and
 * passes both to AssertMock and AssertFacts. Several expected objects are stored in
 * mCallBible.Facts under fixed keys.
 */
using System;
using Microsoft.CSharp.RuntimeBinder;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void ACDQ1InterflowQ2BeforeShortAbandon()
        {
            dynamic expected = new System.Dynamic.ExpandoObject();
            // Add all of our devices
            yf.AddExtn(Global.YoursiteDS, "3", "1002");

            yf.AddAgent(Global.YoursiteDS, 1002, true, true, "2");
            // The port sits on media server "1" and both queues on server "2"; these match the
            // expected NodeID values of 1 for device 1501 and 2 for queues 1700 and 1701.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1501");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P170", "1700");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P171", "1701");

            // Load is called only after every device above has been added, so the steps that add
            // devices must stay before it.
            statsMgr.Load();
            Dictionary<string, string> found;

            // The test's own method name is the key passed to GetStats, so renaming this method
            // changes which scenario data is requested.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(methodName);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            string forAssertMessage = string.Format("CallScenarioCrediting.{0}", methodName);

            var iFact = stats.InteractionFacts;
            found = iFact.ToDictionary(isCallRecord: true);
            // The exact field count acts as a guard: adding or removing a property on the fact
            // makes this fail and report the new count.
            Assert.IsTrue(found.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", forAssertMessage, found.Count));

            expected = new System.Dynamic.ExpandoObject();
            // The interaction ID is copied from the actual fact rather than fixed, so only the
            // remaining fields are truly compared against constants.
            expected.InteractionID = iFact.InteractionID;
            expected.ANI = "2345678";

            expected.DNIS = "1501";
            // The call spans 122111 to 122134; all later timestamps and durations fall inside this
            // window.
            expected.StartTime = "20200402 122111";
            expected.EndTime = "20200402 122134";
            expected.CallerID = "C.External 2";

            AssertMock(found, expected, forAssertMessage + " InteractionFact");
            AssertFacts(found, expected, forAssertMessage + " InteractionFact");

            mCallBible.Facts.Add("InteractionFacts", expected);

            iFact = null;
            found.Clear();
            found = null;

            var cFact = stats.CustomerFacts;
            found = cFact.ToDictionary();
            // The key is generated at run time, so the test only requires it to be non-empty and
            // then copies it into the expected object.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(found.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", forAssertMessage, found.Count));

            expected = new System.Dynamic.ExpandoObject();
            expected.InteractionKey = cFact.InteractionKey;
            expected.CallerNumber = "2345678";
            expected.OtherPartyDN = "1002";
            expected.IsInternal = false;

            expected.GlobalCallID = "B3B229693A7900A30C5B";
            expected.OfferedTimeStamp = "20200402 122111";
            // Answered at 122122 is the same instant reached by queue 1701's TimeToAnswer (122119
            // + 3) and by agent 1002's ringing (122118 + 4).
            expected.AnsweredTimeStamp = "20200402 122122";
            expected.CompletedTimeStamp = "20200402 122134";

            // DateKey and TimeKey are the date and time halves of the offered timestamp "20200402
            // 122111", stored as integers.
            expected.DateKey = 20200402;
            expected.TimeKey = 122111;
            AssertMock(found, expected, forAssertMessage + " CustomerFact");
            AssertFacts(found, expected, forAssertMessage + " CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", expected);

            cFact = null;
            found.Clear();
            found = null;

            var allQueueFacts = stats.QueueFacts;
            // Exactly two queues are expected, each with one leg; the loops below depend on these
            // counts.
            Assert.AreEqual(2, allQueueFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(1, allQueueFacts["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("1701"), "AllQueueFacts.ContainsKey(1701)");
            Assert.AreEqual(1, allQueueFacts["1701"].Values.Count, "AllQueueFacts[1701].Values.Count");

            // Each queue is matched by key, and each branch stores its expected object under its
            // own key ("QueueFacts" or "QueueFacts2").
            foreach (var queue in allQueueFacts)
            {
                if (queue.Key == "1700")
                {
                    foreach (var leg in queue.Value)
                    {
                        var qFact = leg.Value;
                        found = qFact.ToDictionary();
                        Assert.IsTrue(found.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", forAssertMessage, found.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        expected = new System.Dynamic.ExpandoObject();
                        expected.QueueInteractionKey = qFact.QueueInteractionKey;
                        expected.InteractionKey = qFact.InteractionKey;
                        expected.NodeID = 2;
                        expected.QueueID = 1700;

                        // Queue 1700 interflows once to 1701 after 6 seconds: offered at 122113,
                        // plus 6, gives 122119, which is queue 1701's TimeKey.
                        expected.InterflowCount = 1;
                        expected.TimeToInterflow = 6;
                        expected.InterflowDestination = 1701;

                        expected.AgentGroup1 = 100;
                        expected.OfferedToAgentGroup1TimeStamp = "20200402 122113";
                        // The call reached queue 1700 as a blind transfer from port 1501; this
                        // mirrors TransferOutToQueue = 1700 on the port's second leg.
                        expected.TransferInFromDevice = "1501";
                        expected.TransferInCount = 1;
                        expected.TransferInIsBlindTransfer = 1;

                        expected.DateKey = 20200402;
                        expected.TimeKey = 122113;

                        AssertMock(found, expected, forAssertMessage + " QueueFact");
                        AssertFacts(found, expected, forAssertMessage + " QueueFact");

                        mCallBible.Facts.Add("QueueFacts", expected);

                        found.Clear();
                        found = null;
                    }
                }

                if (queue.Key == "1701")
                {
                    foreach (var leg in queue.Value)
                    {
                        var qFact = leg.Value;
                        found = qFact.ToDictionary();
                        Assert.IsTrue(found.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", forAssertMessage, found.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        expected = new System.Dynamic.ExpandoObject();
                        expected.QueueInteractionKey = qFact.QueueInteractionKey;
                        expected.InteractionKey = qFact.InteractionKey;
                        expected.NodeID = 2;
                        expected.QueueID = 1701;

                        // Time to answer is 3 seconds, from 122119 in queue 1701 to the customer's
                        // answered time of 122122, and group 101 is credited with the answer.
                        expected.TimeToAnswer = 3;
                        expected.AnswerCount = 1;
                        expected.AnsweringAgentGroup = 101;

                        expected.AgentGroup1 = 101;
                        expected.OfferedToAgentGroup1TimeStamp = "20200402 122118";

                        expected.DateKey = 20200402;
                        expected.TimeKey = 122119;

                        AssertMock(found, expected, forAssertMessage + " QueueFact");
                        AssertFacts(found, expected, forAssertMessage + " QueueFact");

                        mCallBible.Facts.Add("QueueFacts2", expected);

                        found.Clear();
                        found = null;
                    }
                }
            }


            var allDevicesFacts = stats.DeviceFacts;
            // Port 1501 is expected to have two legs, one for the call it received and one for its
            // transfer out; agent 1002 is expected to have one leg.
            Assert.AreEqual(2, allDevicesFacts.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("1501"), "AllDevicesFacts.ContainsKey(1501)");
            Assert.AreEqual(2, allDevicesFacts["1501"].Values.Count, "AllDevicesFacts[1501].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("1002"), "AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(1, allDevicesFacts["1002"].Values.Count, "AllDevicesFacts[1002].Values.Count");


            foreach (var devices in allDevicesFacts)
            {
                if (devices.Key == "1501")
                {
                    // Leg order comes from the order of the collection's elements; leg 0 is the
                    // earlier leg (TimeKey 122111), and leg 1 the later (122112).
                    var dFact = devices.Value.ElementAt(0).Value;
                    found = dFact.ToDictionary();
                    Assert.IsTrue(found.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", forAssertMessage, found.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first port leg has not touched a queue yet, so its QueueInteractionKey
                    // must be empty; the second leg must have a non-empty one.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    expected = new System.Dynamic.ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;

                    expected.OtherPartyDN = "2345678";
                    expected.GlobalCallID = "B3B229693A7900A30C2D";
                    expected.NodeID = 1;
                    expected.DeviceID = 1501;

                    expected.NonACDCount = 1;
                    // The port rang 2 seconds and was connected 1 second: 122111 + 2 + 1 = 122114,
                    // the hangup time.
                    expected.NonACDRingingTime = 2;
                    expected.NonACDDuration = 1;

                    expected.HangupTimeStamp = "20200402 122114";
                    expected.CompleteTimeStamp = "20200402 122114";
                    expected.DateKey = 20200402;
                    expected.TimeKey = 122111;

                    AssertMock(found, expected, string.Format("{0} DeviceFacts {1} Leg {2}", forAssertMessage, devices.Key, 0));
                    AssertFacts(found, expected, string.Format("{0} DeviceFacts {1} Leg {2}", forAssertMessage, devices.Key, 0));


                    found.Clear();
                    found = null;

                    dFact = devices.Value.ElementAt(1).Value;
                    found = dFact.ToDictionary();
                    Assert.IsTrue(found.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", forAssertMessage, found.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expected = new System.Dynamic.ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;

                    // On the transfer leg the far party is queue 1700, not the caller, and the leg
                    // has its own GlobalCallID.
                    expected.OtherPartyDN = "1700";
                    expected.GlobalCallID = "B3B229693A7900A30C51";
                    expected.NodeID = 1;
                    expected.DeviceID = 1501;

                    expected.TransferOutCount = 1;
                    expected.TransferOutToQueue = 1700;
                    expected.TransferOutResultIsTransferred = 1;

                    expected.HangupTimeStamp = "20200402 122114";
                    expected.CompleteTimeStamp = "20200402 122114";
                    expected.DateKey = 20200402;
                    expected.TimeKey = 122112;

                    AssertMock(found, expected, string.Format("{0} DeviceFacts {1} Leg {2}", forAssertMessage, devices.Key, 1));
                    AssertFacts(found, expected, string.Format("{0} DeviceFacts {1} Leg {2}", forAssertMessage, devices.Key, 1));


                    found.Clear();
                    found = null;
                }

                if (devices.Key == "1002")
                {
                    var dFact = devices.Value.ElementAt(0).Value;
                    found = dFact.ToDictionary();
                    Assert.IsTrue(found.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", forAssertMessage, found.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expected = new System.Dynamic.ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;

                    expected.OtherPartyDN = "2345678";
                    // This GlobalCallID equals the customer fact's value, so the agent leg and the
                    // customer fact are checked as parts of the same call.
                    expected.GlobalCallID = "B3B229693A7900A30C5B";
                    expected.NodeID = 3;
                    expected.DeviceID = 1002;

                    expected.ACDCount = 1;
                    // Ringing 4 seconds runs from 122118 to 122122, and talk time of 12 seconds
                    // runs from 122122 to the completion at 122134.
                    expected.ACDRingingTime = 4;
                    expected.ACDDuration = 12;

                    expected.WorkTimerCount = 1;
                    // Work time of 15 seconds is asserted only as a count and a duration; no
                    // work-timer timestamp appears in the expected values.
                    expected.WorkTimerDuration = 15;

                    expected.HangupTimeStamp = "20200402 122134";
                    expected.CompleteTimeStamp = "20200402 122134";
                    expected.DateKey = 20200402;
                    expected.TimeKey = 122118;

                    AssertMock(found, expected, string.Format("{0} DeviceFacts {1} Leg {2}", forAssertMessage, devices.Key, 0));
                    AssertFacts(found, expected, string.Format("{0} DeviceFacts {1} Leg {2}", forAssertMessage, devices.Key, 0));


                    found.Clear();
                    found = null;
                }
            }

            var mergedDevicesFacts = stats.MergedDeviceFacts;
            // The merged list is expected to hold one entry per device, so two entries for 1501
            // and 1002; both are looked up by DeviceID as strings.
            Assert.AreEqual(2, mergedDevicesFacts.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "1501"));
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "1002"));

            foreach (var dFact in mergedDevicesFacts)
            {
                if (dFact.DeviceID == "1501")
                {
                    found = dFact.ToDictionary();
                    Assert.IsTrue(found.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", forAssertMessage, found.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 1501 fact must have a QueueInteractionKey even though its first
                    // leg had an empty one.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expected = new System.Dynamic.ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;

                    // The merged 1501 expected values combine both legs: the non-ACD counters from
                    // leg 0 and the transfer counters from leg 1. It keeps leg 0's TimeKey of
                    // 122111 and leaves out OtherPartyDN and GlobalCallID, which differ between
                    // the two legs.
                    expected.NodeID = 1;
                    expected.DeviceID = 1501;

                    expected.NonACDCount = 1;
                    expected.NonACDRingingTime = 2;
                    expected.NonACDDuration = 1;

                    expected.TransferOutCount = 1;
                    expected.TransferOutToQueue = 1700;
                    expected.TransferOutResultIsTransferred = 1;

                    expected.HangupTimeStamp = "20200402 122114";
                    expected.CompleteTimeStamp = "20200402 122114";
                    expected.DateKey = 20200402;
                    expected.TimeKey = 122111;

                    AssertMock(found, expected, string.Format("{0} Merged DeviceFact", forAssertMessage));
                    AssertFacts(found, expected, string.Format("{0} Merged DeviceFact", forAssertMessage));

                    mCallBible.Facts.Add("DeviceFacts1", expected);

                    found.Clear();
                    found = null;
                }

                if (dFact.DeviceID == "1002")
                {
                    // The 1002 device had a single leg, so its merged expected values repeat that
                    // leg's numbers without OtherPartyDN and GlobalCallID.
                    found = dFact.ToDictionary();
                    Assert.IsTrue(found.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", forAssertMessage, found.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    expected = new System.Dynamic.ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;

                    expected.NodeID = 3;
                    expected.DeviceID = 1002;

                    expected.ACDCount = 1;
                    expected.ACDRingingTime = 4;
                    expected.ACDDuration = 12;

                    expected.WorkTimerCount = 1;
                    expected.WorkTimerDuration = 15;

                    expected.HangupTimeStamp = "20200402 122134";
                    expected.CompleteTimeStamp = "20200402 122134";
                    expected.DateKey = 20200402;
                    expected.TimeKey = 122118;

                    AssertMock(found, expected, string.Format("{0} Merged DeviceFact", forAssertMessage));
                    AssertFacts(found, expected, string.Format("{0} Merged DeviceFact", forAssertMessage));


                    // Only the merged device expectations are stored in mCallBible; the per-leg
                    // expectations above are asserted but not kept.
                    mCallBible.Facts.Add("DeviceFacts2", expected);

                    found.Clear();
                    found = null;
                }

            }
        }

    }
}
