/*
 * Checks the statistics produced for one ACD call in which agent 2001 answers from queue 3001, and
 * the expected values include a conference between agents 2001 and 2002. The agents and the queue
 * are registered before statsMgr.Load, and then the stats are fetched by the test's own method
 * name. Each fact group is checked in turn: interaction, customer, queue, per-device and merged
 * device. For each one the fact is turned into a dictionary, its property count is pinned, and it
 * is compared through AssertMock and AssertFacts against an ExpandoObject of expected values.
 * Several of those expected objects are also stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Dynamic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using NUnit.Framework;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void ACD_RequestHelpWithBarge()
        {
            // Create two agents and a queue
            yf.AddAgent(Global.YoursiteDS, 2001, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2002, true, true, "2");
            // Queue 3001 is attached to media server "1", and "1" is the NodeID expected on the
            // queue fact. "3001" is also the DNIS and the only queue key checked later.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3001");
            // Load comes after the agents and the queue are added, and GetStats is called only
            // after this load.
            statsMgr.Load();

            // The stats are looked up by this method's own name, so renaming the test changes what
            // GetStats is asked for.
            var testMethodName = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats callStats = GetStats(testMethodName);
            // A null result stops the test before any fact group is read.
            Assert.IsNotNull(callStats);

            // TEST InteractionFacts            
            var iFactsMethodName = testMethodName;
            // Only the properties assigned below are named on the expected object; the fact's
            // other properties are left off it.
            dynamic iFacts_dynamic = new ExpandoObject();
            var iFact = callStats.InteractionFacts;
            var iFacts = iFact.ToDictionary(true);
            // Pins the interaction fact to exactly 6 properties, so adding or removing a property
            // on the fact type fails here before any value is compared.
            Assert.IsTrue(iFacts.Count == 6, $"[{iFactsMethodName}] Interaction Fact property count has changed [{iFacts.Count}]");
            // InteractionID is copied from the actual fact, so it matches whatever value was
            // produced; the other fields are fixed literals.
            iFacts_dynamic.InteractionID = iFact.InteractionID;
            iFacts_dynamic.ANI = "6135805900";
            iFacts_dynamic.DNIS = "3001";
            // Start and end are 65 seconds apart, from 16:41:51 to 16:42:56 on the same date.
            iFacts_dynamic.StartTime = "20200527 164151";
            iFacts_dynamic.EndTime = "20200527 164256";
            iFacts_dynamic.CallerID = "ELDERIX";
            // The same dictionary, expected object and label go to both AssertMock and
            // AssertFacts. The label carries the test name and the fact group.
            AssertMock(iFacts, iFacts_dynamic, $"{iFactsMethodName} InteractionFacts");
            AssertFacts(iFacts, iFacts_dynamic, $"{iFactsMethodName} InteractionFacts");
            // The expected object, not the actual fact, is what gets stored under
            // "InteractionFacts".
            mCallBible.Facts.Add("InteractionFacts", iFacts_dynamic);
            iFact = null;
            // The dictionary is emptied and the references are dropped before the next group;
            // nothing later reads them.
            iFacts.Clear();
            iFacts = null;

            // TEST CustomerFacts
            var cFactsMethodName = testMethodName;
            dynamic cFacts_dynamic = new ExpandoObject();
            var cFact = callStats.CustomerFacts;
            var cFacts = cFact.ToDictionary();
            // The customer fact must carry a non-empty InteractionKey. Its expected value is then
            // copied from the fact itself, so this assert is the only real check on it.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // The customer fact is pinned to exactly 13 properties.
            Assert.IsTrue(cFacts.Count == 13, $"[{cFactsMethodName}] CustomerFact Fact property count has changed [{cFacts.Count}]");
            cFacts_dynamic.InteractionKey = cFact.InteractionKey;
            // CallerNumber is the same number as the ANI expected on the interaction fact.
            cFacts_dynamic.CallerNumber = "6135805900";
            cFacts_dynamic.IsInternal = false;
            cFacts_dynamic.OtherPartyDN = "2001";
            cFacts_dynamic.GlobalCallID = "070CB4C0A7C9009E5F42";
            cFacts_dynamic.OfferedTimeStamp = "20200527 164151";
            // Answered is 6 seconds after offered (164151 to 164157), the same 6 expected as
            // TimeToAnswer and ACDRingingTime below.
            cFacts_dynamic.AnsweredTimeStamp = "20200527 164157";
            cFacts_dynamic.CompletedTimeStamp = "20200527 164256";
            cFacts_dynamic.HangUpTimeStamp = "20200527 164256";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp as integers:
            // "20200527 164151" gives 20200527 and 164151.
            cFacts_dynamic.DateKey = 20200527;
            cFacts_dynamic.TimeKey = 164151;
            AssertMock(cFacts, cFacts_dynamic, $"{cFactsMethodName} CustomerFacts");
            AssertFacts(cFacts, cFacts_dynamic, $"{cFactsMethodName} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts", cFacts_dynamic);
            cFact = null;
            cFacts.Clear();
            cFacts = null;

            // TEST QueueFacts
            var qAllFacts = callStats.QueueFacts;
            // Exactly one queue key is expected, and it must be "3001".
            Assert.AreEqual(qAllFacts.Count, 1, "allQueueFacts.Count");
            Assert.IsTrue(qAllFacts.ContainsKey("3001"), "AllQueueFacts.ContainsKey(3001)");
            // Each outer entry maps a queue key to an inner collection whose values are queue
            // facts. Only key 3001 is examined, and every inner fact under it gets the same
            // expectations.
            foreach (var allQueueFacts_Pair in qAllFacts)
            {
                if (allQueueFacts_Pair.Key == "3001")
                {
                    foreach (var queueFacts_Pair in allQueueFacts_Pair.Value)
                    {
                        var queueFact = queueFacts_Pair.Value;
                        var queueFacts = queueFact.ToDictionary();

                        if (allQueueFacts_Pair.Key == "3001")
                        {
                            // Each queue fact must have exactly 36 properties and non-empty queue
                            // and interaction keys.
                            Assert.IsTrue(queueFacts.Count == 36, $"{testMethodName} QueueFacts Property Count has changed [{queueFacts.Count}]");
                            Assert.IsTrue(queueFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(queueFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                            dynamic queueFacts_dynamic = new ExpandoObject();
                            queueFacts_dynamic.QueueInteractionKey = queueFact.QueueInteractionKey;
                            queueFacts_dynamic.InteractionKey = queueFact.InteractionKey;
                            // GlobalCallID is taken from the queue fact itself, so only the
                            // literal fields below are pinned.
                            queueFacts_dynamic.GlobalCallID = queueFact.GlobalCallID;
                            queueFacts_dynamic.NodeID = "1";
                            queueFacts_dynamic.QueueID = "3001";
                            queueFacts_dynamic.AnswerCount = 1;
                            // TimeToAnswer 6 matches the 6-second gap between the customer's
                            // offered and answered timestamps.
                            queueFacts_dynamic.TimeToAnswer = 6;
                            // The answering group and the first offered group are both "101". The
                            // offer time equals the customer OfferedTimeStamp.
                            queueFacts_dynamic.AnsweringAgentGroup = "101";
                            queueFacts_dynamic.AgentGroup1 = "101";
                            queueFacts_dynamic.OfferedToAgentGroup1TimeStamp = "20200527 164151";
                            queueFacts_dynamic.TimeKey = 164151;
                            queueFacts_dynamic.DateKey = 20200527;
                            AssertMock(queueFacts, queueFacts_dynamic, $"{testMethodName} QueueFacts {allQueueFacts_Pair.Key}");
                            AssertFacts(queueFacts, queueFacts_dynamic, $"{testMethodName} QueueFacts {allQueueFacts_Pair.Key}");
                            // The expected object is added under "QueueFacts" once for each inner
                            // fact visited.
                            mCallBible.Facts.Add("QueueFacts", queueFacts_dynamic);

                            queueFacts.Clear();
                            queueFacts = null;
                        }
                    }
                }
            }

            // Test DeviceFacts
            var dAllFacts = callStats.DeviceFacts;
            // Exactly two device keys, 2001 and 2002, are expected, and each holds one fact. That
            // is why ElementAt(0) below reads the only fact of each device.
            Assert.AreEqual(dAllFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dAllFacts.ContainsKey("2001"), "AllDevicesFacts.ContainsKey(2001)");
            Assert.AreEqual(dAllFacts["2001"].Values.Count, 1, "AllDevicesFacts[2001].Values.Count");
            Assert.IsTrue(dAllFacts.ContainsKey("2002"), "AllDevicesFacts.ContainsKey(2002)");
            Assert.AreEqual(dAllFacts["2002"].Values.Count, 1, "AllDevicesFacts[2002].Values.Count");
            foreach (var allDevicesFacts_Pair in dAllFacts)
            {
                if (allDevicesFacts_Pair.Key == "2001")
                {
                    var deviceFact = dAllFacts["2001"].Values.ElementAt(0);
                    var deviceFacts = deviceFact.ToDictionary();
                    Assert.IsTrue(deviceFacts.Count == 67, $"[{testMethodName}] Device Fact property count has changed [{deviceFacts.Count}]");
                    Assert.IsTrue(deviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Agent 2001's fact must link to a queue interaction, whereas 2002's fact
                    // below must not.
                    Assert.IsTrue(deviceFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    dynamic deviceFacts_dynamic = new ExpandoObject();
                    deviceFacts_dynamic.DeviceInteractionKey = deviceFact.DeviceInteractionKey;
                    deviceFacts_dynamic.InteractionKey = deviceFact.InteractionKey;
                    deviceFacts_dynamic.QueueInteractionKey = deviceFact.QueueInteractionKey;
                    // For 2001, OtherPartyDN and GlobalCallID are copied from the actual fact; for
                    // 2002 they are pinned to literals.
                    deviceFacts_dynamic.OtherPartyDN = deviceFact.OtherPartyDN;
                    deviceFacts_dynamic.GlobalCallID = deviceFact.GlobalCallID;
                    deviceFacts_dynamic.NodeID = "2";
                    deviceFacts_dynamic.DeviceID = "2001";
                    deviceFacts_dynamic.ACDRingingTime = 6;
                    deviceFacts_dynamic.ACDCount = 1;
                    // ACDDuration 59 spans from answer to completion: 16:41:57 to 16:42:56.
                    deviceFacts_dynamic.ACDDuration = 59;
                    deviceFacts_dynamic.TransferInResultIsConference = 1;
                    deviceFacts_dynamic.WorkTimerCount = 1;
                    deviceFacts_dynamic.WorkTimerDuration = 1;
                    deviceFacts_dynamic.ConferenceJoinCount = 1;
                    // ConferenceJoinDuration 20 equals the ConferenceInitiatorDuration expected
                    // for 2002.
                    deviceFacts_dynamic.ConferenceJoinDuration = 20;
                    deviceFacts_dynamic.CompleteTimeStamp = "20200527 164256";
                    // TimeKey is the call's offered time 164151, not the answer time 164157.
                    deviceFacts_dynamic.TimeKey = 164151;
                    deviceFacts_dynamic.DateKey = 20200527;
                    AssertMock(deviceFacts, deviceFacts_dynamic, $"{testMethodName} DeviceFacts Leg 1 for {allDevicesFacts_Pair.Key}");
                    AssertFacts(deviceFacts, deviceFacts_dynamic, $"{testMethodName} DeviceFacts Leg 1 for {allDevicesFacts_Pair.Key}");
                    deviceFacts.Clear();
                    deviceFacts = null;
                }

                if (allDevicesFacts_Pair.Key == "2002")
                {
                    var deviceFact = dAllFacts["2002"].Values.ElementAt(0);
                    var deviceFacts = deviceFact.ToDictionary();

                    Assert.IsTrue(deviceFacts.Count == 67, $"[{testMethodName}] Device Fact property count has changed [{deviceFacts.Count}]");
                    Assert.IsTrue(deviceFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(deviceFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // 2002's leg must carry an empty QueueInteractionKey, and the expected object
                    // copies that empty value.
                    Assert.IsTrue(deviceFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dynamic deviceFacts_dynamic = new ExpandoObject();
                    deviceFacts_dynamic.DeviceInteractionKey = deviceFact.DeviceInteractionKey;
                    deviceFacts_dynamic.InteractionKey = deviceFact.InteractionKey;
                    deviceFacts_dynamic.QueueInteractionKey = deviceFact.QueueInteractionKey;
                    // 2002's other party is agent 2001.
                    deviceFacts_dynamic.OtherPartyDN = "2001";
                    deviceFacts_dynamic.GlobalCallID = "A0958B2682D7003A1430";
                    deviceFacts_dynamic.NodeID = "2";
                    deviceFacts_dynamic.DeviceID = "2002";
                    deviceFacts_dynamic.OutCount = 1;
                    // From TimeKey 164215 to CompleteTimeStamp 164249 is 34 seconds, which equals
                    // OutDialtime 4 plus OutDuration 30.
                    deviceFacts_dynamic.OutDialtime = 4;
                    deviceFacts_dynamic.OutDuration = 30;
                    deviceFacts_dynamic.ConferenceInitiatorCount = 1;
                    deviceFacts_dynamic.ConferenceInitiatorDuration = 20;
                    // 2002 completes at 164249, seven seconds before 2001 and the customer
                    // complete at 164256.
                    deviceFacts_dynamic.CompleteTimeStamp = "20200527 164249";
                    deviceFacts_dynamic.HangupTimeStamp = "20200527 164249";
                    deviceFacts_dynamic.TimeKey = 164215;
                    deviceFacts_dynamic.DateKey = 20200527;
                    AssertMock(deviceFacts, deviceFacts_dynamic, $"{testMethodName} DeviceFacts {allDevicesFacts_Pair.Key}");
                    AssertFacts(deviceFacts, deviceFacts_dynamic, $"{testMethodName} DeviceFacts {allDevicesFacts_Pair.Key}");
                    deviceFacts.Clear();
                    deviceFacts = null;
                }
            }

            // Test MergedDevicesFacts
            var mergedDevicesFacts = callStats.MergedDeviceFacts;
            // Two merged entries are expected, and lookups by DeviceID must find one for each
            // agent.
            Assert.AreEqual(mergedDevicesFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2001"));
            Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2002"));
            // Merged entries are matched by DeviceID rather than by key. Their expectations repeat
            // the per-device ones, except that OtherPartyDN and GlobalCallID are not set here for
            // either device.
            foreach (var mergedDevicesFacts_pair in mergedDevicesFacts)
            {
                if (mergedDevicesFacts_pair.DeviceID == "2001")
                {
                    var deviceFacts = mergedDevicesFacts_pair.ToDictionary();

                    // Merged facts have the same 67-property shape as the per-device facts.
                    Assert.IsTrue(deviceFacts.Count == 67, $"[{testMethodName}] Device Fact property count has changed [{deviceFacts.Count}]");
                    Assert.IsTrue(mergedDevicesFacts_pair.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDevicesFacts_pair.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDevicesFacts_pair.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dynamic deviceFacts_dynamic = new ExpandoObject();
                    deviceFacts_dynamic.DeviceInteractionKey = mergedDevicesFacts_pair.DeviceInteractionKey;
                    deviceFacts_dynamic.InteractionKey = mergedDevicesFacts_pair.InteractionKey;
                    deviceFacts_dynamic.QueueInteractionKey = mergedDevicesFacts_pair.QueueInteractionKey;
                    deviceFacts_dynamic.NodeID = "2";
                    deviceFacts_dynamic.DeviceID = "2001";
                    deviceFacts_dynamic.ACDRingingTime = 6;
                    deviceFacts_dynamic.ACDCount = 1;
                    deviceFacts_dynamic.ACDDuration = 59;
                    deviceFacts_dynamic.TransferInResultIsConference = 1;
                    deviceFacts_dynamic.WorkTimerCount = 1;
                    deviceFacts_dynamic.WorkTimerDuration = 1;
                    deviceFacts_dynamic.ConferenceJoinCount = 1;
                    deviceFacts_dynamic.ConferenceJoinDuration = 20;
                    deviceFacts_dynamic.CompleteTimeStamp = "20200527 164256";
                    deviceFacts_dynamic.TimeKey = 164151;
                    deviceFacts_dynamic.DateKey = 20200527;
                    AssertMock(deviceFacts, deviceFacts_dynamic, $"{testMethodName} MergedDeviceFacts {mergedDevicesFacts_pair.DeviceID}");
                    AssertFacts(deviceFacts, deviceFacts_dynamic, $"{testMethodName} MergedDeviceFacts {mergedDevicesFacts_pair.DeviceID}");
                    // The merged facts, not the per-device ones above, are the ones stored:
                    // "DeviceFacts1" for 2001 and "DeviceFacts2" for 2002.
                    mCallBible.Facts.Add("DeviceFacts1", deviceFacts_dynamic);

                    deviceFacts.Clear();
                    deviceFacts = null;
                }

                if (mergedDevicesFacts_pair.DeviceID == "2002")
                {
                    var deviceFacts = mergedDevicesFacts_pair.ToDictionary();

                    Assert.IsTrue(deviceFacts.Count == 67, $"[{testMethodName}] Device Fact property count has changed [{deviceFacts.Count}]");
                    Assert.IsTrue(mergedDevicesFacts_pair.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDevicesFacts_pair.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // As in the per-device check, 2002's merged fact must have an empty
                    // QueueInteractionKey.
                    Assert.IsTrue(mergedDevicesFacts_pair.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");
                    dynamic deviceFacts_dynamic = new ExpandoObject();
                    deviceFacts_dynamic.DeviceInteractionKey = mergedDevicesFacts_pair.DeviceInteractionKey;
                    deviceFacts_dynamic.InteractionKey = mergedDevicesFacts_pair.InteractionKey;
                    deviceFacts_dynamic.QueueInteractionKey = mergedDevicesFacts_pair.QueueInteractionKey;
                    deviceFacts_dynamic.NodeID = "2";
                    deviceFacts_dynamic.DeviceID = "2002";
                    deviceFacts_dynamic.OutCount = 1;
                    deviceFacts_dynamic.OutDialtime = 4;
                    deviceFacts_dynamic.OutDuration = 30;
                    deviceFacts_dynamic.ConferenceInitiatorCount = 1;
                    deviceFacts_dynamic.ConferenceInitiatorDuration = 20;
                    deviceFacts_dynamic.CompleteTimeStamp = "20200527 164249";
                    deviceFacts_dynamic.HangupTimeStamp = "20200527 164249";
                    // TimeKey 164215 is 2002's own start time, not the offered time 164151 used
                    // for 2001.
                    deviceFacts_dynamic.TimeKey = 164215;
                    deviceFacts_dynamic.DateKey = 20200527;
                    AssertMock(deviceFacts, deviceFacts_dynamic, $"{testMethodName} MergedDeviceFacts {mergedDevicesFacts_pair.DeviceID}");
                    AssertFacts(deviceFacts, deviceFacts_dynamic, $"{testMethodName} MergedDeviceFacts {mergedDevicesFacts_pair.DeviceID}");
                    mCallBible.Facts.Add("DeviceFacts2", deviceFacts_dynamic);

                    deviceFacts.Clear();
                    deviceFacts = null;
                }
            }
        }
    }
}
