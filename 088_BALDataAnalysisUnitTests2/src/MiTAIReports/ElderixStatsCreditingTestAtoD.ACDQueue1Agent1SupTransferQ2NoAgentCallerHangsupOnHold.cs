/*
 * Builds one call scenario, then checks the statistics produced from it. An agent, two queues and
 * a messaging port are registered, and statsMgr.Load runs. GetStats then returns the facts for
 * this test's name. The checks go in order through the interaction fact, the customer fact, the
 * facts for queues 1700 and 1701, the two device legs of agent 1001 and the merged device fact.
 * For each one, the property count is checked, the keys are checked to be non-empty, and a dynamic
 * ExpandoObject of expected values is compared. Most of these expectations are then stored in
 * mCallBible.Facts under a fixed name.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void ACDQueue1Agent1SupTransferQ2NoAgentCallerHangsupOnHold()
        {
            // assertMock is dynamic, so the code reads each expected field by the property name
            // set on it; a misspelt name sets an extra property rather than failing to compile.
            dynamic assertMock = new ExpandoObject();

            // Add Devices
            yf.AddAgent(Global.YoursiteDS, 1001, true, true, "3");

            // Add Media Server Queue
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P170", "1700");
            // The two queues match the QueueFacts keys "1700" and "1701" checked below; the call's
            // DNIS is expected to be 1700.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P171", "1701");

            // Message port
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1501");

            // Load is called only after the agent, both queues and the messaging port are in
            // place.
            statsMgr.Load();

            // GetStats gets the name of the running method, so renaming this test changes what it
            // looks up.
            var methodname = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(methodname);
            // Stats should never be null
            Assert.IsNotNull(stats, "Stats is NULL");
            // device manager should never be null
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            // This prefix begins every assertion message, so a failure names both the scenario and
            // the fact it was checking.
            var assertIdentifier = String.Format("CallScenarioCrediting.{0}", methodname);

            var interactionFact = stats.InteractionFacts;
            // Only this call passes true to ToDictionary, while the other facts use the overload
            // with no arguments.
            var factProps = interactionFact.ToDictionary(true);
            // The exact count of 6 acts as a guard: adding a property to or removing one from the
            // interaction fact fails this test until the expected count is changed.
            Assert.IsTrue(
                    factProps.Count == 6,
                    String.Format("[{0}] Interaction Fact property count has changed [{1}]", assertIdentifier, factProps.Count));
            // Dont need to assert every property just the ID is enough
            assertMock = new ExpandoObject();
            // The generated ID is copied from the fact itself, so it always matches and is not
            // really tested; only the fixed values that follow are.
            assertMock.InteractionID = interactionFact.InteractionID;
            assertMock.ANI = "2345678";
            assertMock.DNIS = "1700";
            assertMock.StartTime = "20200424 083221";
            // EndTime 083300 is later than the customer hang-up at 083255, because it covers the
            // transferred leg that is still on hold.
            assertMock.EndTime = "20200424 083300";
            assertMock.CallerID = "C.External 2";

            // AssertMock and AssertFacts both get the same property dictionary, expectations and
            // label.
            AssertMock(factProps, assertMock, String.Format("{0} InteractionFact", assertIdentifier));
            AssertFacts(factProps, assertMock, String.Format("{0} InteractionFact", assertIdentifier));
            // The stored expectations are kept under the fact name, and the four later entries
            // follow the same pattern.
            mCallBible.Facts.Add("InteractionFacts", assertMock);

            interactionFact = null;
            // factProps is cleared and set to null so that the next block starts from a new
            // dictionary and cannot read stale values.
            factProps.Clear();
            factProps = null;

            var cFact = stats.CustomerFacts;
            factProps = cFact.ToDictionary();
            // The key is checked against Guid.Empty before it is copied into the expectations,
            // because the copied value is never compared against anything.
            Assert.IsTrue(
                    cFact.InteractionKey != Guid.Empty,
                    String.Format("cFact.InteractionKey != Guid.Empty"));
            // The customer fact is expected to have 13 properties, and this count is a guard just
            // like the interaction count.
            Assert.IsTrue(
                    factProps.Count == 13,
                    String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", assertIdentifier, factProps.Count));
            // Dont need to assert every property just the ID is enough
            assertMock = new ExpandoObject();
            assertMock.InteractionKey = cFact.InteractionKey;
            assertMock.CallerNumber = "2345678";
            assertMock.OtherPartyDN = "1001";
            assertMock.IsInternal = false;
            assertMock.HoldCount = 1;
            // The 21-second hold matches CustomerHoldDuration and ACDHoldDuration on device leg 0.
            assertMock.HoldDuration = 21;
            assertMock.GlobalCallID = "B3B229693A790012DC80";
            assertMock.OfferedTimeStamp = "20200424 083221";
            // Answered 083226 minus offered 083221 gives 5 seconds, which is the TimeToAnswer
            // expected on queue 1700.
            assertMock.AnsweredTimeStamp = "20200424 083226";
            assertMock.HangUpTimeStamp = "20200424 083255";
            assertMock.CompletedTimeStamp = "20200424 083255";
            assertMock.DateKey = 20200424;
            // TimeKey is the time part of OfferedTimeStamp written as an integer, so 083221
            // becomes 83221 once the leading zero is dropped.
            assertMock.TimeKey = 83221;

            AssertMock(factProps, assertMock, String.Format("{0} CustomerFact", assertIdentifier));
            AssertFacts(factProps, assertMock, String.Format("{0} CustomerFact", assertIdentifier));
            mCallBible.Facts.Add("CustomerFacts", assertMock);

            cFact = null;
            factProps.Clear();
            factProps = null;

            // Queues should be same as the number of Virtual queue numbers
            var queueFactss = stats.QueueFacts;
            // There must be exactly two queue entries. If the stats held a third queue, this would
            // fail even though both expected queues are present.
            Assert.AreEqual(2, queueFactss.Count, "AllQueueFacts.Count");
            Assert.IsTrue(queueFactss.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            // Each queue must hold one fact, so each Add into mCallBible inside the loops below
            // runs only once.
            Assert.AreEqual(1, queueFactss["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");

            Assert.IsTrue(queueFactss.ContainsKey("1701"), "AllQueueFacts.ContainsKey(1701)");
            Assert.AreEqual(1, queueFactss["1701"].Values.Count, "AllQueueFacts[1701].Values.Count");

            // Queue 1
            foreach (var virtualQ in queueFactss)
            {
                // The loop matches keys by string, so the order of the dictionary does not matter
                // here.
                if (virtualQ.Key == "1700")
                {
                    foreach (var queueFacts in virtualQ.Value)
                    {
                        var qFact = queueFacts.Value;
                        // Queue facts have 36 properties, and this count is a guard.
                        factProps = qFact.ToDictionary();
                        Assert.IsTrue(
                                factProps.Count == 36,
                                String.Format("{0} QueueFacts field count has changed to [{1}]",
                                assertIdentifier, factProps.Count));
                        Assert.IsTrue(
                                qFact.QueueInteractionKey != Guid.Empty,
                                String.Format("qFact.QueueInteractionKey != Guid.Empty"));
                        Assert.IsTrue(
                                qFact.InteractionKey != Guid.Empty,
                                String.Format("qFact.InteractionKey != Guid.Empty"));
                        assertMock = new ExpandoObject();
                        assertMock.QueueInteractionKey = qFact.QueueInteractionKey;
                        assertMock.InteractionKey = qFact.InteractionKey;
                        // NodeID 2 is the key of the media server that both queues were added to.
                        assertMock.NodeID = 2;
                        assertMock.QueueID = 1700;
                        // A TimeToAnswer of 5 is the gap between the customer fact's offered and
                        // answered times.
                        assertMock.TimeToAnswer = 5;
                        assertMock.AnswerCount = 1;
                        assertMock.AnsweringAgentGroup = 100;
                        assertMock.AgentGroup1 = 100;
                        // The offer to agent group 100 at 083222 is also the start of device leg
                        // 0, whose TimeKey is 83222.
                        assertMock.OfferedToAgentGroup1TimeStamp = "20200424 083222";
                        assertMock.DateKey = 20200424;
                        assertMock.TimeKey = 83221;

                        AssertMock(factProps, assertMock, String.Format("{0} QueueFact {1}", assertIdentifier, virtualQ.Key));
                        AssertFacts(factProps, assertMock, String.Format("{0} QueueFact {1}", assertIdentifier, virtualQ.Key));
                        // Queue 1700's expectations are stored as "QueueFacts1", and queue 1701's
                        // as "QueueFacts2".
                        mCallBible.Facts.Add("QueueFacts1", assertMock);
                        factProps.Clear();
                        factProps = null;
                    }
                }

                // Queue 2
                if (virtualQ.Key == "1701")
                {
                    foreach (var queueFacts in virtualQ.Value)
                    {
                        var qFact = queueFacts.Value;
                        // The steps are the same as for queue 1700, but the expected values show a
                        // blind transfer in from device 1001 that nobody answers.
                        factProps = qFact.ToDictionary();
                        Assert.IsTrue(
                                factProps.Count == 36,
                                String.Format("{0} QueueFacts field count has changed to [{1}]",
                                assertIdentifier, factProps.Count));
                        Assert.IsTrue(
                                qFact.QueueInteractionKey != Guid.Empty,
                                String.Format("qFact.QueueInteractionKey != Guid.Empty"));
                        Assert.IsTrue(
                                qFact.InteractionKey != Guid.Empty,
                                String.Format("qFact.InteractionKey != Guid.Empty"));
                        assertMock = new ExpandoObject();
                        assertMock.QueueInteractionKey = qFact.QueueInteractionKey;
                        assertMock.InteractionKey = qFact.InteractionKey;
                        assertMock.NodeID = 2;
                        assertMock.QueueID = 1701;
                        assertMock.AbandonCount = 1;
                        // TimeToAbandon 17 added to the offer at 083243 gives 083300, the
                        // interaction's EndTime and the device's CompleteTimeStamp.
                        assertMock.TimeToAbandon = 17;
                        assertMock.AgentGroup1 = 101;
                        // TransferInFromDevice 1001 and TransferOutToQueue 1701 on device leg 1
                        // describe the same transfer, seen from each side.
                        assertMock.TransferInFromDevice = 1001;
                        assertMock.TransferInCount = 1;
                        assertMock.TransferInIsBlindTransfer = 1;
                        assertMock.OfferedToAgentGroup1TimeStamp = "20200424 083243";
                        assertMock.DateKey = 20200424;
                        // For this queue, TimeKey follows the offer to group 101 at 083243 rather
                        // than the start of the call at 083221.
                        assertMock.TimeKey = 83243;

                        AssertMock(factProps, assertMock, String.Format("{0} QueueFact {1}", assertIdentifier, virtualQ.Key));
                        AssertFacts(factProps, assertMock, String.Format("{0} QueueFact {1}", assertIdentifier, virtualQ.Key));
                        mCallBible.Facts.Add("QueueFacts2", assertMock);
                        factProps.Clear();
                        factProps = null;
                    }
                }
            }
            // 1001 legs 2
            var devicesFacts = stats.DeviceFacts;
            // Only the agent device 1001 gets device facts, so the queues and the messaging port
            // do not appear here.
            Assert.AreEqual(1, devicesFacts.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(devicesFacts.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1001)");
            // Agent 1001 has two legs: the answered ACD call and the transfer consult toward queue
            // 1701.
            Assert.AreEqual(2, devicesFacts["1001"].Values.Count, "AllDevicesFacts[1001].Values.Count");
            // Device 1 has 2 legs
            foreach (var device in devicesFacts)
            {
                if (device.Key == "1001")
                {
                    // The ElementAt indexes depend on the enumeration order of the values: leg 0
                    // must be the ACD leg and leg 1 the transfer leg.
                    var dFact = device.Value.ElementAt(0).Value;
                    factProps = dFact.ToDictionary();
                    // Device facts have 67 properties, and this count is a guard.
                    Assert.IsTrue(
                            factProps.Count == 67,
                            String.Format("[{0}] Device Fact property count has changed [{1}]", assertIdentifier, factProps.Count));
                    Assert.IsTrue(
                            dFact.DeviceInteractionKey != Guid.Empty,
                            String.Format("dFact.DeviceInteractionKey != Guid.Empty"));
                    Assert.IsTrue(
                            dFact.InteractionKey != Guid.Empty,
                            String.Format("dFact.InteractionKey != Guid.Empty"));
                    // The ACD leg must be linked to a queue interaction, so its
                    // QueueInteractionKey cannot be Guid.Empty.
                    Assert.IsTrue(
                            dFact.QueueInteractionKey != Guid.Empty,
                            String.Format("dFact.QueueInteractionKey != Guid.Empty"));
                    // Dont need to assert every property just the ID is enough
                    assertMock = new ExpandoObject();
                    assertMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    assertMock.InteractionKey = dFact.InteractionKey;
                    assertMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    assertMock.OtherPartyDN = "2345678";
                    assertMock.GlobalCallID = "B3B229693A790012DC80";
                    assertMock.NodeID = 3;
                    assertMock.DeviceID = 1001;
                    assertMock.ACDCount = 1;
                    // 083222 plus 4 seconds of ringing gives 083226, the customer's answered time.
                    assertMock.ACDRingingTime = 4;
                    // 083226 plus an ACD duration of 29 seconds gives 083255, the customer's
                    // hang-up time.
                    assertMock.ACDDuration = 29;
                    assertMock.CustomerHoldCount = 1;
                    assertMock.CustomerHoldDuration = 21;
                    assertMock.ACDHoldCount = 1;
                    assertMock.ACDHoldDuration = 21;
                    assertMock.WorkTimerCount = 1;
                    assertMock.WorkTimerDuration = 7;
                    // The hang-up is five seconds after the customer hang-up; it matches the
                    // interaction EndTime.
                    assertMock.HangupTimeStamp = "20200424 083300";
                    assertMock.CompleteTimeStamp = "20200424 083300";
                    assertMock.DateKey = 20200424;
                    assertMock.TimeKey = 83222;

                    AssertMock(factProps, assertMock, String.Format("{0} DeviceFacts {1} Leg {2}", assertIdentifier, device.Key, 0));
                    AssertFacts(factProps, assertMock, String.Format("{0} DeviceFacts {1} Leg {2}", assertIdentifier, device.Key, 0));
                    factProps.Clear();
                    factProps = null;

                    // The same steps are applied to the second leg.
                    dFact = device.Value.ElementAt(1).Value;
                    factProps = dFact.ToDictionary();
                    Assert.IsTrue(
                            factProps.Count == 67,
                            String.Format("[{0}] Device Fact property count has changed [{1}]", assertIdentifier, factProps.Count));
                    Assert.IsTrue(
                            dFact.DeviceInteractionKey != Guid.Empty,
                            String.Format("dFact.DeviceInteractionKey != Guid.Empty"));
                    Assert.IsTrue(
                            dFact.InteractionKey != Guid.Empty,
                            String.Format("dFact.InteractionKey != Guid.Empty"));
                    // The transfer leg must also have a QueueInteractionKey that is not
                    // Guid.Empty.
                    Assert.IsTrue(
                            dFact.QueueInteractionKey != Guid.Empty,
                            String.Format("dFact.QueueInteractionKey != Guid.Empty"));
                    // Dont need to assert every property just the ID is enough
                    assertMock = new ExpandoObject();
                    assertMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    assertMock.InteractionKey = dFact.InteractionKey;
                    assertMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    // The other party is the queue number dialled, not the caller's number.
                    assertMock.OtherPartyDN = "1701";
                    // The GlobalCallID differs from the one on leg 0 because the consult is a
                    // separate call.
                    assertMock.GlobalCallID = "E0FC68B5B0F90012DB45";
                    assertMock.NodeID = 3;
                    assertMock.DeviceID = 1001;
                    // None of the ACD, hold or work-timer fields are set here, so only the
                    // transfer values set below are expected on this leg.
                    assertMock.TransferOutCount = 1;
                    assertMock.TransferOutDialTime = 17;
                    assertMock.TransferOutToQueue = 1701;
                    assertMock.DateKey = 20200424;
                    // The leg starts at 083234, twelve seconds after the ACD leg.
                    assertMock.TimeKey = 83234;
                    assertMock.CompleteTimeStamp = "20200424 083300";

                    // Leg 1's expectations are not stored in mCallBible, and neither are leg 0's;
                    // only the merged device expectations are stored there.
                    AssertMock(factProps, assertMock, String.Format("{0} DeviceFacts {1} Leg {2}", assertIdentifier, device.Key, 1));
                    AssertFacts(factProps, assertMock, String.Format("{0} DeviceFacts {1} Leg {2}", assertIdentifier, device.Key, 1));
                    factProps.Clear();
                    factProps = null;
                }
            }

            // 1001 merged 1
            var mergeddevicesFacts = stats.MergedDeviceFacts;
            // Merging folds the two legs of 1001 into one fact, so the expected count drops from
            // two legs to one.
            Assert.AreEqual(1, mergeddevicesFacts.Count, "MergedDevicesFacts.Count");
            // Find returns null when no match exists, so this gives a clearer failure than the if
            // check inside the loop would.
            Assert.IsNotNull(mergeddevicesFacts.Find(item => item.DeviceID == "1001"));
            foreach (var mergedDevice in mergeddevicesFacts)
            {
                if (mergedDevice.DeviceID == "1001")
                {
                    factProps = mergedDevice.ToDictionary();
                    // The merged fact has 67 properties, the same count as a single leg.
                    Assert.IsTrue(
                            factProps.Count == 67,
                            String.Format("[{0}] Device Fact property count has changed [{1}]", assertIdentifier, factProps.Count));
                    Assert.IsTrue(
                            mergedDevice.DeviceInteractionKey != Guid.Empty,
                            String.Format("dFact.DeviceInteractionKey != Guid.Empty"));
                    Assert.IsTrue(
                            mergedDevice.InteractionKey != Guid.Empty,
                            String.Format("dFact.InteractionKey != Guid.Empty"));
                    Assert.IsTrue(
                            mergedDevice.QueueInteractionKey != Guid.Empty,
                            String.Format("dFact.QueueInteractionKey != Guid.Empty"));

                    assertMock = new ExpandoObject();
                    assertMock.DeviceInteractionKey = mergedDevice.DeviceInteractionKey;
                    assertMock.InteractionKey = mergedDevice.InteractionKey;
                    assertMock.QueueInteractionKey = mergedDevice.QueueInteractionKey;
                    assertMock.NodeID = 3;
                    assertMock.DeviceID = 1001;
                    // The expected values are the union of both legs. The ACD, hold and work-timer
                    // fields come from leg 0 and the transfer fields come from leg 1.
                    assertMock.ACDCount = 1;
                    assertMock.ACDRingingTime = 4;
                    assertMock.ACDDuration = 29;
                    assertMock.ACDHoldCount = 1;
                    assertMock.ACDHoldDuration = 21;
                    assertMock.WorkTimerCount = 1;
                    assertMock.WorkTimerDuration = 7;
                    assertMock.CustomerHoldCount = 1;
                    assertMock.CustomerHoldDuration = 21;
                    assertMock.TransferOutCount = 1;
                    assertMock.TransferOutDialTime = 17;
                    assertMock.TransferOutToQueue = 1701;
                    assertMock.HangupTimeStamp = "20200424 083300";
                    assertMock.CompleteTimeStamp = "20200424 083300";
                    assertMock.DateKey = 20200424;
                    // TimeKey 83222 keeps the start of leg 0 and not the 83234 start of the
                    // transfer leg.
                    assertMock.TimeKey = 83222;

                    AssertMock(factProps, assertMock, String.Format("{0} MergedDeviceFacts {1}", assertIdentifier, mergedDevice.DeviceID));
                    AssertFacts(factProps, assertMock, String.Format("{0} MergedDeviceFacts {1}", assertIdentifier, mergedDevice.DeviceID));
                    // The merged fact, not either single leg, is what gets stored as
                    // "DeviceFacts".
                    mCallBible.Facts.Add("DeviceFacts", assertMock);
                    factProps.Clear();
                    factProps = null;
                }
            }
        }
    }
}
