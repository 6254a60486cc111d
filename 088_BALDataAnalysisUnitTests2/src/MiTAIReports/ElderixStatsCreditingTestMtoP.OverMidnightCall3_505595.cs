/*
 * Checks how the stats engine credits a call that starts before midnight and ends after it. The
 * call passes from messaging port 53067 by blind transfer into queue 88718 and is answered by
 * agent 65300. The test seeds the configuration, loads the stats manager and fetches the computed
 * stats. It then checks the interaction, customer, queue, per-leg device and merged device facts
 * in turn. Each group is turned into a dictionary, its property count is checked, and its values
 * are compared with an ExpandoObject of expected values through AssertMock and AssertFacts. Most
 * groups are then recorded in mCallBible.Facts under a fixed key.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
[TestFixture]
internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The timeline behind every expected value: offered 20200601 235956, port leg hung up
        /// 20200602 000001, queued to the agent group 000000, answered 000002, completed 000359.
        /// </summary>
        [Test]
        public void OverMidnightCall3_505595()
        {
            // Configuration must be added before statsMgr.Load(), so the loaded device manager
            // knows the agent, the queue on media server "6" and the messaging port. Agent facts
            // later expect NodeID 3, matching the "3" passed here, and queue and port facts expect
            // NodeID 6.
            yf.AddAgent(Global.YoursiteDS, 65300, true, true, "3");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["6"], "P524", "88718");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["6"].PKey, "53067");
            statsMgr.Load();
            dynamic vars = new ExpandoObject();
            Dictionary<string, string> expected;
            // Stats are fetched by the running method's name, so renaming the test changes which
            // stats GetStats looks up.
            var methodName = MethodInfo.GetCurrentMethod().Name;
            var miStats = GetStats(methodName);
            
            Assert.IsNotNull(miStats, "Stats is NULL");
            Assert.IsNotNull(miStats.DeviceMgr, "DeviceMgr is NULL");

            // Every assertion label starts with this prefix, so a failure names both the scenario
            // and the fact group.
            var logPrefix = string.Format("CallScenarioCrediting.{0}", methodName);
            
            var i = miStats.InteractionFacts;
            expected = i.ToDictionary(true);
            // The property count fails the test whenever a field is added to or removed from the
            // fact type, so a schema change forces these expectations to be reviewed.
            Assert.IsTrue(expected.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", logPrefix, expected.Count));
            vars = new ExpandoObject();
            // Generated keys can't be known in advance, so each one is copied from the actual fact
            // and only its presence is compared.
            vars.InteractionID = i.InteractionID;
            vars.ANI = "21555";
            vars.CallerID = "Private Name";
            vars.DNIS = "55556";
            // StartTime and EndTime fall on different days, which is the over-midnight case this
            // test covers.
            vars.EndTime = "20200602 000359";
            vars.StartTime = "20200601 235956";
            AssertMock(expected, vars, $"{logPrefix} InteractionFact");
            AssertFacts(expected, vars, $"{logPrefix} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", vars);
            i = null;
            expected.Clear();
            expected = null;

            // Customer facts are taken from the call's start: DateKey 20200601 and TimeKey 235956
            // are the offered timestamp 20200601 235956 split into its date and time.
            // CompletedTimeStamp falls on the next day.
            var c = miStats.CustomerFacts;
            expected = c.ToDictionary();

            // An empty InteractionKey would mean the customer fact is not linked to its
            // interaction, so this is checked before any values.
            Assert.IsTrue(c.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(expected.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", logPrefix, expected.Count));
            vars = new ExpandoObject();
            vars.InteractionKey = c.InteractionKey;
            vars.AnsweredTimeStamp = "20200602 000002";
            vars.CallerNumber = "21555";
            vars.CompletedTimeStamp = "20200602 000359";
            vars.DateKey = 20200601;
            vars.GlobalCallID = "CA357744302201141EAF";
            vars.OfferedTimeStamp = "20200601 235956";
            vars.OtherPartyDN = "65300";
            vars.TimeKey = 235956;
            AssertMock(expected, vars, $"{logPrefix} CustomerFact");
            AssertFacts(expected, vars, $"{logPrefix} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", vars);
            c = null;
            expected.Clear();
            expected = null;
        
            // Outer keys are queue IDs and the inner dictionary holds one fact per queue
            // interaction. Exactly one queue with one fact is expected.
            Dictionary<string, Dictionary<string, QueueFacts>> queues = miStats.QueueFacts;
            Assert.AreEqual(queues.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(queues.ContainsKey("88718"), "AllQueueFacts.ContainsKey(70068)");
            Assert.AreEqual(queues["88718"].Values.Count, 1, "AllQueueFacts[70068].Values.Count");

            // Only queue 88718 is checked here; the count checks above already guarantee it is the
            // only key.
            foreach (var queue in queues)
            {
                if(queue.Key == "88718")
                {
                    var q = queue.Value.Values.ElementAt(0);
                    expected = q.ToDictionary();
                    Assert.IsTrue(expected.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]",logPrefix, expected.Count));
                    Assert.IsTrue(q.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(q.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                    vars = new ExpandoObject();
                    vars.QueueInteractionKey = q.QueueInteractionKey;
                    vars.InteractionKey = q.InteractionKey;
                    vars.AgentGroup1 = "538";
                    vars.AnswerCount = 1;
                    vars.AnsweringAgentGroup = "538";
                    // The queue fact is dated 20200602, not the start day, because the call
                    // reached the agent group at 20200602 000000, after midnight.
                    vars.DateKey = 20200602;
                    vars.NodeID = 6;
                    vars.OfferedToAgentGroup1TimeStamp = "20200602 000000";
                    vars.QueueID = "88718";
                    // TimeToAnswer 2 is the gap from offered to agent group (000000) to answered
                    // (000002).
                    vars.TimeToAnswer = 2;
                    vars.TransferInCount = 1;
                    // These transfer-in fields mirror the second leg of device 53067, which
                    // transfers out to this queue. The two sides must agree for the call to link
                    // up.
                    vars.TransferInFromDevice = "53067";
                    vars.TransferInIsBlindTransfer = 1;
                    AssertMock(expected, vars, $"{logPrefix} QueueFact");
                    AssertFacts(expected, vars, $"{logPrefix} QueueFact");
                    mCallBible.Facts.Add("QueueFacts1", vars);
                    expected.Clear();
                    expected = null;
                }
            }

            // Device 53067 has two legs (the inbound call and the transfer out) and agent 65300
            // has one, which gives two device keys.
            Dictionary<string, Dictionary<string, DeviceFacts>> devices = miStats.DeviceFacts;
            Assert.AreEqual(devices.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(devices.ContainsKey("53067"), "AllDevicesFacts.ContainsKey(53001)");
            Assert.AreEqual(devices["53067"].Values.Count, 2, "AllDevicesFacts[53001].Values.Count");
            Assert.IsTrue(devices.ContainsKey("65300"), "AllDevicesFacts.ContainsKey(65177)");
            Assert.AreEqual(devices["65300"].Values.Count, 1, "AllDevicesFacts[65177].Values.Count");

            foreach (var device in devices)
            {
                if (device.Key == "53067")
                {
                    // Leg order comes from how the inner dictionary enumerates its values. The
                    // first element is expected to be the caller leg and the second the
                    // transfer-out leg.
                    var d1 = device.Value.Values.ElementAt(0);
                    expected = d1.ToDictionary();
                    Assert.IsTrue(expected.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logPrefix, expected.Count));
                    Assert.IsTrue(d1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(d1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // This first port leg is asserted to have no queue link, unlike every other
                    // device fact in this test.
                    Assert.IsTrue(d1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    vars = new ExpandoObject(); 
                    vars.DeviceInteractionKey = d1.DeviceInteractionKey;
                    vars.InteractionKey = d1.InteractionKey;
                    vars.QueueInteractionKey = d1.QueueInteractionKey;
                    vars.CompleteTimeStamp = "20200602 000001";
                    // The caller leg keeps the start day, DateKey 20200601 and TimeKey 235956,
                    // though it hangs up after midnight.
                    vars.DateKey = 20200601;
                    vars.DeviceID = "53067";
                    vars.GlobalCallID = "CA357744302201141E4F";
                    vars.HangupTimeStamp = "20200602 000001";
                    vars.NodeID = 6;
                    vars.NonACDCount = 1;
                    // NonACDDuration 5 spans midnight: 235956 to 000001 is 4 seconds to midnight
                    // plus 1 after.
                    vars.NonACDDuration = 5;
                    vars.OtherPartyDN = "21555";
                    vars.TimeKey = 235956;
                    AssertMock(expected, vars, $"{logPrefix} DeviceFact Legs");
                    AssertFacts(expected, vars, $"{logPrefix} DeviceFact Legs");
                    expected.Clear();
                    expected = null;
                    
                    // The second port leg carries the blind transfer into queue 88718, is dated
                    // 20200602, and lists the queue as its other party.
                    var d2 = device.Value.Values.ElementAt(1);
                    expected = d2.ToDictionary();
                    Assert.IsTrue(expected.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logPrefix, expected.Count));
                    Assert.IsTrue(d2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(d2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(d2.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    vars = new ExpandoObject(); 
                    vars.DeviceInteractionKey = d2.DeviceInteractionKey;
                    vars.InteractionKey = d2.InteractionKey;
                    vars.QueueInteractionKey = d2.QueueInteractionKey;
                    vars.CompleteTimeStamp = "20200602 000001";
                    // This leg's DateKey differs from the first leg's 20200601, so the two legs of
                    // the same device fall on different days before merging.
                    vars.DateKey = 20200602;
                    vars.DeviceID = "53067";
                    vars.GlobalCallID = "CA357744302201141EA4";
                    vars.HangupTimeStamp = "20200602 000001";
                    vars.NodeID = 6;
                    vars.OtherPartyDN = "88718";
                    vars.TransferOutCount = 1;
                    vars.TransferOutResultIsTransferred = 1;
                    vars.TransferOutToQueue = "88718";
                    AssertMock(expected, vars, $"{logPrefix} DeviceFact Legs");
                    AssertFacts(expected, vars, $"{logPrefix} DeviceFact Legs");
                    expected.Clear();
                    expected = null;
                }

                // The agent leg is the answered ACD part of the call on node 3 and shares its
                // GlobalCallID with the customer fact.
                if (device.Key == "65300")
                {
                    var d1 = device.Value.Values.ElementAt(0);
                    expected = d1.ToDictionary();
                    Assert.IsTrue(expected.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logPrefix, expected.Count));
                    Assert.IsTrue(d1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(d1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(d1.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    vars = new ExpandoObject(); 
                    vars.DeviceInteractionKey = d1.DeviceInteractionKey;
                    vars.InteractionKey = d1.InteractionKey;
                    vars.QueueInteractionKey = d1.QueueInteractionKey;
                    vars.ACDCount = 1;
                    // ACDDuration 237 is answered 000002 to completed 000359: 3 minutes 57
                    // seconds.
                    vars.ACDDuration = 237;
                    vars.ACDRingingTime = 1;
                    vars.CompleteTimeStamp = "20200602 000359";
                    vars.DateKey = 20200602;
                    vars.DeviceID = "65300";
                    vars.GlobalCallID = "CA357744302201141EAF";
                    vars.HangupTimeStamp = "20200602 000359";
                    vars.NodeID = 3;
                    vars.OtherPartyDN = "21555";
                    // TimeKey is an integer HHMMSS, so a time just after midnight such as 000001
                    // appears as 1. ACDRingingTime 1 fits ringing that starts at 000001, one
                    // second before the 000002 answer.
                    vars.TimeKey = 1;
                    vars.WorkTimerCount = 1;
                    AssertMock(expected, vars, $"{logPrefix} DeviceFact Legs");
                    AssertFacts(expected, vars, $"{logPrefix} DeviceFact Legs");
                    expected.Clear();
                    expected = null;
                }
            }

            // Merged facts give one DeviceFacts per device, so the two port legs become a single
            // entry, for two entries in all.
            List<DeviceFacts> mergedDevices = miStats.MergedDeviceFacts;
            Assert.AreEqual(mergedDevices.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevices.Find(item => item.DeviceID == "53067"));
            Assert.IsNotNull(mergedDevices.Find(item => item.DeviceID == "65300"));
            foreach (DeviceFacts d in mergedDevices)
            {
                if (d.DeviceID == "53067")
                {
                    expected = d.ToDictionary();
                    Assert.IsTrue(expected.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logPrefix, expected.Count));
                    Assert.IsTrue(d.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(d.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // After merging, the port fact carries a queue key. The first leg had an empty
                    // one, so the key comes from the transfer-out leg.
                    Assert.IsTrue(d.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    vars = new ExpandoObject(); 
                    vars.DeviceInteractionKey = d.DeviceInteractionKey;
                    vars.InteractionKey = d.InteractionKey;
                    vars.QueueInteractionKey = d.QueueInteractionKey;
                    // The merged port fact combines both legs. It takes DateKey, TimeKey and the
                    // NonACD counts from the caller leg and the TransferOut fields from the second
                    // leg. Unlike the per-leg expectations, it lists neither GlobalCallID nor
                    // OtherPartyDN, which differ between the legs.
                    vars.CompleteTimeStamp = "20200602 000001";
                    vars.DateKey = 20200601;
                    vars.DeviceID = "53067";
                    vars.HangupTimeStamp = "20200602 000001";
                    vars.NodeID = 6;
                    vars.NonACDCount = 1;
                    vars.NonACDDuration = 5;
                    vars.TimeKey = 235956;
                    vars.TransferOutCount = 1;
                    vars.TransferOutResultIsTransferred = 1;
                    vars.TransferOutToQueue = "88718";
                    AssertMock(expected, vars, $"{logPrefix} Merged DeviceFact");
                    AssertFacts(expected, vars, $"{logPrefix} Merged DeviceFact");
                    // Only merged device facts are recorded in mCallBible, under DeviceFacts1 and
                    // DeviceFacts2. The per-leg device expectations are checked but not recorded.
                    mCallBible.Facts.Add("DeviceFacts1", vars);
                    expected.Clear();
                    expected = null;
                }

                if (d.DeviceID == "65300")
                {
                    // The agent had a single leg, so its merged expectation repeats the leg's
                    // values, with GlobalCallID and OtherPartyDN left out as for the port.
                    expected = d.ToDictionary();
                    Assert.IsTrue(expected.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", logPrefix, expected.Count));
                    Assert.IsTrue(d.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(d.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(d.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    vars = new ExpandoObject(); 
                    vars.DeviceInteractionKey = d.DeviceInteractionKey;
                    vars.InteractionKey = d.InteractionKey;
                    vars.QueueInteractionKey = d.QueueInteractionKey;
                    vars.ACDCount = 1;
                    vars.ACDDuration = 237;
                    vars.ACDRingingTime = 1;
                    vars.CompleteTimeStamp = "20200602 000359";
                    vars.DateKey = 20200602;
                    vars.DeviceID = "65300";
                    vars.HangupTimeStamp = "20200602 000359";
                    vars.NodeID = 3;
                    vars.TimeKey = 1;
                    vars.WorkTimerCount = 1;
                    AssertMock(expected, vars, $"{logPrefix} Merged DeviceFact");
                    AssertFacts(expected, vars, $"{logPrefix} Merged DeviceFact");
                    // DeviceFacts2 holds the agent's merged expectation, recorded alongside the
                    // interaction, customer, queue and port facts stored above.
                    mCallBible.Facts.Add("DeviceFacts2", vars);
                    expected.Clear();
                    expected = null;                
                }
            }
        }
    }
}
