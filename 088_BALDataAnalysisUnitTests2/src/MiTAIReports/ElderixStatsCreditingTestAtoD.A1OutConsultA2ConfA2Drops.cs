/*
 * Checks the crediting statistics for a call where device 1001 places an outside call, consults
 * 1002, conferences it in, and 1002 then hangs up before 1001. It registers two agents, a queue
 * and a messaging port, loads the statistics manager, and fetches the stats under this test
 * method's name. Each fact level is checked in turn: interaction, customer, per-leg device facts
 * and merged device facts. At each level the code first asserts the property count, then builds an
 * ExpandoObject of expected values and hands it to AssertMock and AssertFacts. The interaction,
 * customer and merged expectations are stored in mCallBible.Facts.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Collections.Generic;
#pragma warning disable SA1402 // File may only contain a single type

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void A1OutConsultA2ConfA2Drops()
        {
            dynamic cFactExpect = new ExpandoObject();
            // The last argument "3" for both agents lines up with the NodeID of 3 expected on
            // every device fact below.
            yf.AddAgent(Global.YoursiteDS, 1001, true, true, "3");
            yf.AddAgent(Global.YoursiteDS, 1002, true, true, "3");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["2"], "P170", "1700");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1501");
            // Load is called once, after every configuration call above has run.
            statsMgr.Load();

            Dictionary<string, string> facts;
            // The stats are looked up by the running method's name, so renaming this test changes
            // which stats GetStats returns.
            var testName = MethodInfo.GetCurrentMethod().Name;
            var stats = this.GetStats(testName);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            var logPrefix = $"CallScenarioCrediting.{testName}";

            // Interaction Fact
            var iFactLeg = stats.InteractionFacts;
            facts = iFactLeg.ToDictionary(true);
            // The count guard fails whenever a property is added to or removed from the fact type,
            // so the expectations below get revisited when the shape changes.
            Assert.IsTrue(facts.Count == 6, $"[{logPrefix}] Interaction Fact property count has changed [{facts.Count}]");

            cFactExpect = new ExpandoObject();
            // The identifier is copied from the actual fact, so this field only makes the
            // expectation complete and does not test the value.
            cFactExpect.InteractionID = iFactLeg.InteractionID;
            cFactExpect.ANI = "1001";
            cFactExpect.DNIS = "92345678";
            // Start and end are 50 seconds apart, the whole life of the call.
            cFactExpect.StartTime = "20200508 100354";
            cFactExpect.EndTime = "20200508 100444";
            cFactExpect.CallerID = "Jordan Hotdesk 1";
            this.AssertMock(facts, cFactExpect, $"{logPrefix} InteractionFact");
            this.AssertFacts(facts, cFactExpect, $"{logPrefix} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", cFactExpect);

            // Customer Fact
            iFactLeg = null;
            facts.Clear();
            facts = null;
            var cFactLeg = stats.CustomerFacts;
            facts = cFactLeg.ToDictionary();
            // The key is checked against Guid.Empty before it is copied into the expectation,
            // because the copied value would otherwise match trivially even if it was never
            // assigned.
            Assert.IsTrue(cFactLeg.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(facts.Count == 13, $"[{logPrefix}] CustomerFact Fact property count has changed [{facts.Count}]");

            cFactExpect = new ExpandoObject();
            cFactExpect.InteractionKey = cFactLeg.InteractionKey;
            cFactExpect.CallerNumber = "1001";
            cFactExpect.OtherPartyDN = "1002";
            cFactExpect.IsInternal = true;
            // This GlobalCallID matches the one on the consult leg of 1001 and on the single leg
            // of 1002, not the one on 1001's first outside leg.
            cFactExpect.GlobalCallID = "E0FC68B5B0F900E91277";
            cFactExpect.OfferedTimeStamp = "20200508 100354";
            // Answered is 6 seconds after offered, the same 6 expected as OutDialtime on 1001's
            // first leg.
            cFactExpect.AnsweredTimeStamp = "20200508 100400";
            cFactExpect.CompletedTimeStamp = "20200508 100444";
            cFactExpect.HangUpTimeStamp = "20200508 100444";
            // DateKey and TimeKey are the two halves of OfferedTimeStamp read as integers; the
            // same pattern holds for each device leg against its own start time.
            cFactExpect.DateKey = 20200508;
            cFactExpect.TimeKey = 100354;
            this.AssertMock(facts, cFactExpect, $"{logPrefix} CustomerFact");
            this.AssertFacts(facts, cFactExpect, $"{logPrefix} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", cFactExpect);

            // All Device facts
            cFactLeg = null;
            facts.Clear();
            facts = null;
            var deviceFactsALL = stats.DeviceFacts;
            // Only two devices are expected: 1001 with three legs (outside call, consult,
            // conference) and 1002 with one.
            Assert.AreEqual(2, deviceFactsALL.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(deviceFactsALL.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1001)");
            Assert.AreEqual(3, deviceFactsALL["1001"].Values.Count, "AllDevicesFacts[1001].Values.Count");
            Assert.IsTrue(deviceFactsALL.ContainsKey("1002"), "AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(1, deviceFactsALL["1002"].Values.Count, "AllDevicesFacts[1002].Values.Count");

            // Individual Device fact checks
            foreach (var device in deviceFactsALL)
            {
                // Keys are compared as strings even though DeviceID is expected as an integer
                // inside each fact.
                if (device.Key == "1001")
                {
                    // Legs are taken by position in the collection's enumeration order, so these
                    // expectations assume the outside-call leg comes first, the consult leg second
                    // and the conference leg third.
                    var dFactLeg = device.Value.ElementAt(0).Value;
                    facts = dFactLeg.ToDictionary();
                    Assert.IsTrue(facts.Count == 67, $"[{logPrefix}] Device Fact property count has changed [{facts.Count}]");
                    // As with the customer fact, the three keys are checked here for emptiness,
                    // because the expectation copies them and cannot catch a missing value.
                    Assert.IsTrue(dFactLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactLeg.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    cFactExpect = new ExpandoObject();
                    cFactExpect.DeviceInteractionKey = dFactLeg.DeviceInteractionKey;
                    cFactExpect.InteractionKey = dFactLeg.InteractionKey;
                    cFactExpect.QueueInteractionKey = dFactLeg.QueueInteractionKey;
                    cFactExpect.OtherPartyDN = "92345678";
                    cFactExpect.GlobalCallID = "E0FC68B5B0F900E9119B";
                    cFactExpect.NodeID = 3;
                    cFactExpect.DeviceID = 1001;
                    cFactExpect.OutCount = 1;
                    // Dial time 6 plus duration 44 spans the 50 seconds from TimeKey 100354 to the
                    // hangup at 100444.
                    cFactExpect.OutDialtime = 6;
                    cFactExpect.OutDuration = 44;
                    cFactExpect.OutHoldCount = 1;
                    // The 16 seconds on hold equal the span from 100405 to 100421, when the
                    // consult leg starts and completes.
                    cFactExpect.OutHoldDuration = 16;
                    cFactExpect.HangupTimeStamp = "20200508 100444";
                    cFactExpect.CompleteTimeStamp = "20200508 100444";
                    cFactExpect.DateKey = 20200508;
                    cFactExpect.TimeKey = 100354;
                    this.AssertMock(facts, cFactExpect, $"{logPrefix} DeviceFacts {device.Key} Leg {0}");
                    this.AssertFacts(facts, cFactExpect, $"{logPrefix} DeviceFacts {device.Key} Leg {0}");
                    facts.Clear();
                    facts = null;

                    dFactLeg = device.Value.ElementAt(1).Value;
                    facts = dFactLeg.ToDictionary();
                    Assert.IsTrue(facts.Count == 67, $"[{logPrefix}] Device Fact property count has changed [{facts.Count}]");
                    Assert.IsTrue(dFactLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactLeg.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    cFactExpect = new ExpandoObject();
                    cFactExpect.DeviceInteractionKey = dFactLeg.DeviceInteractionKey;
                    cFactExpect.InteractionKey = dFactLeg.InteractionKey;
                    cFactExpect.QueueInteractionKey = dFactLeg.QueueInteractionKey;
                    // The consult leg points at the internal device 1002, while the first and
                    // third legs point at the outside number.
                    cFactExpect.OtherPartyDN = "1002";
                    cFactExpect.GlobalCallID = "E0FC68B5B0F900E91277";
                    cFactExpect.NodeID = 3;
                    cFactExpect.DeviceID = 1001;
                    cFactExpect.TransferOutCount = 1;
                    // The consult leg shows only counters with the TransferOut prefix, and its
                    // timestamps mark the 16-second window from 100405 to 100421.
                    cFactExpect.TransferOutDialTime = 7;
                    cFactExpect.TransferOutConsultDuration = 7;
                    cFactExpect.TransferOutToDevice = 1002;
                    // No HangupTimeStamp is expected for the consult leg, unlike the first and
                    // third legs.
                    cFactExpect.CompleteTimeStamp = "20200508 100421";
                    cFactExpect.DateKey = 20200508;
                    cFactExpect.TimeKey = 100405;
                    this.AssertMock(facts, cFactExpect, $"{logPrefix} DeviceFacts {device.Key} Leg {1}");
                    this.AssertFacts(facts, cFactExpect, $"{logPrefix} DeviceFacts {device.Key} Leg {1}");
                    facts.Clear();
                    facts = null;

                    dFactLeg = device.Value.ElementAt(2).Value;
                    facts = dFactLeg.ToDictionary();
                    Assert.IsTrue(facts.Count == 67, $"[{logPrefix}] Device Fact property count has changed [{facts.Count}]");
                    Assert.IsTrue(dFactLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactLeg.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    cFactExpect = new ExpandoObject();
                    cFactExpect.DeviceInteractionKey = dFactLeg.DeviceInteractionKey;
                    cFactExpect.InteractionKey = dFactLeg.InteractionKey;
                    cFactExpect.QueueInteractionKey = dFactLeg.QueueInteractionKey;
                    cFactExpect.OtherPartyDN = "92345678";
                    cFactExpect.GlobalCallID = "E0FC68B5B0F900E9138E";
                    cFactExpect.NodeID = 3;
                    cFactExpect.DeviceID = 1001;
                    // The conference leg starts at 100419 and hangs up at 100444, 25 seconds; only
                    // 11 of those are credited as ConferenceInitiatorDuration.
                    cFactExpect.TransferOutResultIsConferenced = 1;
                    cFactExpect.ConferenceInitiatorDuration = 11;
                    cFactExpect.ConferenceInitiatorCount = 1;
                    cFactExpect.HangupTimeStamp = "20200508 100444";
                    cFactExpect.CompleteTimeStamp = "20200508 100444";
                    cFactExpect.DateKey = 20200508;
                    cFactExpect.TimeKey = 100419;
                    this.AssertMock(facts, cFactExpect, $"{logPrefix} DeviceFacts {device.Key} Leg {2}");
                    this.AssertFacts(facts, cFactExpect, $"{logPrefix} DeviceFacts {device.Key} Leg {2}");
                    facts.Clear();
                    facts = null;
                }

                if (device.Key == "1002")
                {
                    // The single leg of 1002 carries the ringing, the consult and the conference
                    // together, unlike 1001, whose activity is split over three legs.
                    var dFactLeg = device.Value.ElementAt(0).Value;
                    facts = dFactLeg.ToDictionary();
                    Assert.IsTrue(facts.Count == 67, $"[{logPrefix}] Device Fact property count has changed [{facts.Count}]");
                    Assert.IsTrue(dFactLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFactLeg.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    cFactExpect = new ExpandoObject();
                    cFactExpect.DeviceInteractionKey = dFactLeg.DeviceInteractionKey;
                    cFactExpect.InteractionKey = dFactLeg.InteractionKey;
                    cFactExpect.QueueInteractionKey = dFactLeg.QueueInteractionKey;
                    cFactExpect.OtherPartyDN = "1001";
                    cFactExpect.GlobalCallID = "E0FC68B5B0F900E91277";
                    cFactExpect.NodeID = 3;
                    cFactExpect.DeviceID = 1002;
                    cFactExpect.NonACDRingingTime = 4;
                    cFactExpect.NonACDCount = 1;
                    // The numbers tie together: ringing 4 plus duration 20 covers the 24 seconds
                    // from 100408 to the hangup at 100432, and the duration splits into 9 seconds
                    // of consult plus 11 of conference.
                    cFactExpect.NonACDDuration = 20;
                    cFactExpect.TransferInCount = 1;
                    // This inbound consult time is 9 seconds, while 1001's outbound
                    // TransferOutConsultDuration is 7, so the two sides are not expected to match.
                    cFactExpect.TransferInConsultDuration = 9;
                    cFactExpect.TransferInFromDevice = 1001;
                    cFactExpect.TransferInResultIsConference = 1;
                    cFactExpect.ConferenceJoinCount = 1;
                    cFactExpect.ConferenceJoinDuration = 11;
                    // 1002 hangs up at 100432, twelve seconds before 1001's final hangup at
                    // 100444.
                    cFactExpect.HangupTimeStamp = "20200508 100432";
                    cFactExpect.CompleteTimeStamp = "20200508 100432";
                    cFactExpect.DateKey = 20200508;
                    cFactExpect.TimeKey = 100408;
                    this.AssertMock(facts, cFactExpect, $"{logPrefix} DeviceFacts {device.Key} Leg {0}");
                    this.AssertFacts(facts, cFactExpect, $"{logPrefix} DeviceFacts {device.Key} Leg {0}");
                    facts.Clear();
                    facts = null;
                }
            }

            // Merged Device facts
            var devicesMerged = stats.MergedDeviceFacts;
            // Merging collapses the per-leg facts to one entry per device, so the count stays at
            // two even though 1001 had three legs.
            Assert.AreEqual(2, devicesMerged.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(devicesMerged.Find(item => item.DeviceID == "1001"));
            Assert.IsNotNull(devicesMerged.Find(item => item.DeviceID == "1002"));
            foreach (var mergedDeviceLeg in devicesMerged)
            {
                if (mergedDeviceLeg.DeviceID == "1001")
                {
                    facts = mergedDeviceLeg.ToDictionary();
                    Assert.IsTrue(facts.Count == 67, $"[{logPrefix}] Device Fact property count has changed [{facts.Count}]");
                    Assert.IsTrue(mergedDeviceLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceLeg.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged 1001 expectation unites the counters of its three legs; each
                    // counter appears on only one leg, so every value carries over unchanged (for
                    // example OutHoldDuration 16 and ConferenceInitiatorDuration 11).
                    cFactExpect = new ExpandoObject();
                    cFactExpect.DeviceInteractionKey = mergedDeviceLeg.DeviceInteractionKey;
                    cFactExpect.InteractionKey = mergedDeviceLeg.InteractionKey;
                    cFactExpect.QueueInteractionKey = mergedDeviceLeg.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID are left out of the merged expectations, while
                    // every per-leg expectation set them.
                    cFactExpect.NodeID = 3;
                    cFactExpect.DeviceID = 1001;
                    cFactExpect.OutCount = 1;
                    cFactExpect.OutDialtime = 6;
                    cFactExpect.OutDuration = 44;
                    cFactExpect.TransferOutCount = 1;
                    cFactExpect.TransferOutDialTime = 7;
                    cFactExpect.TransferOutConsultDuration = 7;
                    cFactExpect.TransferOutResultIsConferenced = 1;
                    cFactExpect.TransferOutToDevice = 1002;
                    cFactExpect.ConferenceInitiatorDuration = 11;
                    cFactExpect.ConferenceInitiatorCount = 1;
                    cFactExpect.OutHoldCount = 1;
                    cFactExpect.OutHoldDuration = 16;
                    // The hangup time and TimeKey come from the earliest start (100354) and the
                    // latest end (100444) across the three legs.
                    cFactExpect.HangupTimeStamp = "20200508 100444";
                    cFactExpect.CompleteTimeStamp = "20200508 100444";
                    cFactExpect.DateKey = 20200508;
                    cFactExpect.TimeKey = 100354;
                    this.AssertMock(facts, cFactExpect, $"{logPrefix} MergedDeviceFacts {mergedDeviceLeg.DeviceID}");
                    this.AssertFacts(facts, cFactExpect, $"{logPrefix} MergedDeviceFacts {mergedDeviceLeg.DeviceID}");
                    // The two merged expectations are stored under "DeviceFacts1" for 1001 and
                    // "DeviceFacts2" for 1002.
                    mCallBible.Facts.Add("DeviceFacts1", cFactExpect);
                    facts.Clear();
                    facts = null;
                }

                if (mergedDeviceLeg.DeviceID == "1002")
                {
                    facts = mergedDeviceLeg.ToDictionary();
                    Assert.IsTrue(facts.Count == 67, $"[{logPrefix}] Device Fact property count has changed [{facts.Count}]");
                    Assert.IsTrue(mergedDeviceLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mergedDeviceLeg.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // With only one leg, the merged 1002 expectation repeats that leg's counters
                    // and timestamps value for value.
                    cFactExpect = new ExpandoObject();
                    cFactExpect.DeviceInteractionKey = mergedDeviceLeg.DeviceInteractionKey;
                    cFactExpect.InteractionKey = mergedDeviceLeg.InteractionKey;
                    cFactExpect.QueueInteractionKey = mergedDeviceLeg.QueueInteractionKey;
                    cFactExpect.NodeID = 3;
                    cFactExpect.DeviceID = 1002;
                    cFactExpect.NonACDRingingTime = 4;
                    cFactExpect.NonACDCount = 1;
                    cFactExpect.NonACDDuration = 20;
                    cFactExpect.TransferInCount = 1;
                    cFactExpect.TransferInConsultDuration = 9;
                    cFactExpect.TransferInFromDevice = 1001;
                    cFactExpect.TransferInResultIsConference = 1;
                    cFactExpect.ConferenceJoinCount = 1;
                    cFactExpect.ConferenceJoinDuration = 11;
                    cFactExpect.HangupTimeStamp = "20200508 100432";
                    cFactExpect.CompleteTimeStamp = "20200508 100432";
                    cFactExpect.DateKey = 20200508;
                    cFactExpect.TimeKey = 100408;
                    this.AssertMock(facts, cFactExpect, $"{logPrefix} MergedDeviceFacts {mergedDeviceLeg.DeviceID}");
                    this.AssertFacts(facts, cFactExpect, $"{logPrefix} MergedDeviceFacts {mergedDeviceLeg.DeviceID}");
                    mCallBible.Facts.Add("DeviceFacts2", cFactExpect);
                    facts.Clear();
                    facts = null;
                }
            }
        }
    }
}
#pragma warning restore SA1402 // File may only contain a single type
