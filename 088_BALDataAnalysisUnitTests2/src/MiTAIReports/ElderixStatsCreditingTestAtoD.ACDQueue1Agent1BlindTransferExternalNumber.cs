/*
 * Sets up a call scenario and checks the stats facts built for it: an external caller reaches
 * messaging port 1501, is blind-transferred to queue 1700 and answered by agent 1001, who then
 * transfers the call out to an external number. The test registers the devices, loads the stats
 * manager, and fetches the processed stats by the test's own method name. It then checks the
 * interaction, customer, queue, per-leg device and merged device facts in turn. Each check builds
 * an ExpandoObject of expected values and passes it to AssertMock and AssertFacts together with
 * the fact's dictionary. Most expected objects are also stored in mCallBible.Facts under a section
 * key.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using NUnit.Framework;
using Devices = jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The expected values describe a call with three nodes: port 1501 on node 1, queue 1700 on
        /// node 2 and agent 1001 on node 3.
        /// </summary>
        [Test]
        public void ACDQueue1Agent1BlindTransferExternalNumber()
        {
            // This object is replaced by a fresh ExpandoObject before each section, so no expected
            // property carries over between facts.
            dynamic lDynamic = new ExpandoObject();
            // Extension and agent 1001 are added with "3", which matches the NodeID of 3 expected
            // for device 1001 further down.
            yf.AddExtn(Devices.Global.YoursiteDS, "3", "1001", jaltaRen.BAL.ExtensionTypes.MITAIPlayer);
            yf.AddAgent(Devices.Global.YoursiteDS, 1001, true, true, "3");
            // The queue goes on media server "2" and the port on media server "1"; the device
            // facts expect NodeID 2 for the queue and 1 for port 1501.
            yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["2"], "P170", "1700");
            yf.AddMessagingPort(Devices.Global.YoursiteDS, mMediaservers["1"].PKey, "1501");

            // Called only after all four devices have been added, so the load follows the full
            // setup.
            statsMgr.Load();

            // Holds each fact's dictionary; every section passes it to both AssertMock and
            // AssertFacts with the expected object.
            Dictionary<string, string> lSkip;

            // The test's own method name selects its stats through GetStats, so renaming the
            // method changes what is looked up.
            var lMethod = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(lMethod);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            // Prefix for every assertion message, so a failure shows which scenario and which fact
            // section failed.
            var scenarioDescription = $"CallScenarioCrediting.{lMethod}";

            // InteractionFacts
            var iFact = stats.InteractionFacts;
            // Only the interaction fact is converted with the true argument; the count of 6
            // matches the six expected properties set below.
            lSkip = iFact.ToDictionary(true);
            // Adding or removing a property on the fact changes this count, so the number here and
            // the expected values must be updated together.
            Assert.IsTrue(lSkip.Count == 6, $"[{scenarioDescription}] Interaction Fact property count has changed [{lSkip.Count}]");
            lDynamic = new ExpandoObject();
            // The ID is copied from the actual fact, so it is compared against itself rather than
            // fixed in the test.
            lDynamic.InteractionID = iFact.InteractionID;
            lDynamic.ANI = "2345678";
            // DNIS is the messaging port the external caller dialled first.
            lDynamic.DNIS = "1501";
            // The interaction spans 075517 to 075538, 21 seconds, which ends at the same moment as
            // the agent's complete and hangup times.
            lDynamic.StartTime = "20200417 075517";
            lDynamic.EndTime = "20200417 075538";
            lDynamic.CallerID = "C.External 2";
            AssertMock(lSkip, lDynamic, $"{scenarioDescription} InteractionFact");
            AssertFacts(lSkip, lDynamic, $"{scenarioDescription} InteractionFact");
            // Stored under a fixed key; each section below uses its own key.
            mCallBible.Facts.Add("InteractionFacts", lDynamic);
            iFact = null;
            // The dictionary is cleared and dropped before the next section, which assigns a new
            // one from its own fact.
            lSkip.Clear();
            lSkip = null;

            // CustomerFacts
            var cFact = stats.CustomerFacts;
            lSkip = cFact.ToDictionary();
            // Checked separately because the key is copied into the expected object and so is
            // never checked against a fixed value.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(lSkip.Count == 13, $"[{scenarioDescription}] CustomerFact Fact property count has changed [{lSkip.Count}]");
            lDynamic = new ExpandoObject();
            lDynamic.InteractionKey = cFact.InteractionKey;
            lDynamic.CallerNumber = "2345678";
            // The customer's other party is the answering agent, not the port that first took the
            // call.
            lDynamic.OtherPartyDN = "1001";
            lDynamic.IsInternal = false;
            lDynamic.HoldCount = 1;
            // One hold of 8 seconds, the same figures the agent's device fact expects as
            // CustomerHold and ACDHold.
            lDynamic.HoldDuration = 8;
            lDynamic.GlobalCallID = "B3B229693A790229B08F";
            lDynamic.OfferedTimeStamp = "20200417 075517";
            // Answered 3 seconds after being offered at 075517, matching the queue fact's
            // TimeToAnswer of 3.
            lDynamic.AnsweredTimeStamp = "20200417 075520";
            lDynamic.DateKey = 20200417;
            // TimeKey is the hhmmss part of the offered timestamp as an integer, so 075517 becomes
            // 75517 once the leading zero is dropped.
            lDynamic.TimeKey = 75517;
            AssertMock(lSkip, lDynamic, $"{scenarioDescription} CustomerFact");
            AssertFacts(lSkip, lDynamic, $"{scenarioDescription} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", lDynamic);
            cFact = null;
            lSkip.Clear();
            lSkip = null;

            // QueueFacts
            var qFacts = stats.QueueFacts;
            // The three asserts pin exactly one queue, 1700, holding exactly one fact, so the
            // loops below run once and "QueueFacts" is added once.
            Assert.AreEqual(1, qFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(1, qFacts["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");
            foreach (var queue in qFacts)
            {
                foreach (var queueFact in queue.Value)
                {
                    var qFact = queueFact.Value;
                    lSkip = qFact.ToDictionary();
                    // 36 is the size of the queue fact's dictionary; this test sets only some of
                    // those properties.
                    Assert.IsTrue(lSkip.Count == 36, $"{scenarioDescription} QueueFacts field count has changed to [{lSkip.Count}]");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    lDynamic = new ExpandoObject();
                    lDynamic.QueueInteractionKey = qFact.QueueInteractionKey;
                    lDynamic.InteractionKey = qFact.InteractionKey;
                    lDynamic.NodeID = 2;
                    lDynamic.QueueID = 1700;  // From the IVR configuration;
                    // Taken from the customer timestamps: answered 075520 minus offered 075517
                    // gives 3.
                    lDynamic.TimeToAnswer = 3;
                    lDynamic.AnswerCount = 1;
                    lDynamic.AnsweringAgentGroup = 100;
                    lDynamic.AgentGroup1 = 100;
                    // Offered to the agent group at 075518, one second after the call entered the
                    // queue.
                    lDynamic.OfferedToAgentGroup1TimeStamp = "20200417 075518";
                    // The call entered the queue from port 1501, and the port's second leg shows
                    // the matching transfer to queue 1700.
                    lDynamic.TransferInFromDevice = 1501;
                    lDynamic.TransferInCount = 1;
                    lDynamic.TransferInIsBlindTransfer = 1;
                    lDynamic.DateKey = 20200417;
                    lDynamic.TimeKey = 75517;
                    AssertMock(lSkip, lDynamic, $"{scenarioDescription} QueueFact");
                    AssertFacts(lSkip, lDynamic, $"{scenarioDescription} QueueFact");
                    mCallBible.Facts.Add("QueueFacts", lDynamic);
                    lSkip.Clear();
                    lSkip = null;
                }
            }

            // Device Facts
            var dFacts = stats.DeviceFacts;
            // Each of the two devices must have exactly two legs; for 1501 these are before and
            // after the transfer, for 1001 the answered call and the transfer out.
            Assert.AreEqual(2, dFacts.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("1501"), "AllDevicesFacts.ContainsKey(1501)");
            Assert.AreEqual(2, dFacts["1501"].Values.Count, "AllDevicesFacts[1501].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1001)");
            Assert.AreEqual(2, dFacts["1001"].Values.Count, "AllDevicesFacts[1001].Values.Count");
            foreach (var dFact in dFacts)
            {
                if (dFact.Key == "1501")
                {
                    // Legs are picked by position, so the test relies on the inner collection
                    // enumerating in the order shown here; leg 0 has TimeKey 75517 and leg 1 has
                    // 75518.
                    var df = dFact.Value.ElementAt(0).Value;
                    lSkip = df.ToDictionary();
                    Assert.IsTrue(lSkip.Count == 67, $"[{scenarioDescription}] Device Fact property count has changed [{lSkip.Count}]");
                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The port's first leg happens before the call reaches a queue, so its queue
                    // key must be empty.
                    Assert.IsTrue(df.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    lDynamic = new ExpandoObject();
                    lDynamic.DeviceInteractionKey = df.DeviceInteractionKey;
                    lDynamic.InteractionKey = df.InteractionKey;
                    lDynamic.QueueInteractionKey = df.QueueInteractionKey;
                    // On the first leg the port talks to the external caller; on the second leg
                    // its other party is queue 1700.
                    lDynamic.OtherPartyDN = "2345678";
                    lDynamic.GlobalCallID = "B3B229693A790229B062";
                    lDynamic.NodeID = 1;
                    lDynamic.DeviceID = 1501;
                    // The port's own handling counts as one non-ACD call lasting 1 second, 075517
                    // to 075518.
                    lDynamic.NonACDCount = 1;
                    lDynamic.NonACDDuration = 1;
                    lDynamic.HangupTimeStamp = "20200417 075518";
                    lDynamic.CompleteTimeStamp = "20200417 075518";
                    lDynamic.DateKey = 20200417;
                    lDynamic.TimeKey = 75517;
                    AssertMock(lSkip, lDynamic, $"{scenarioDescription} DeviceFacts {dFact.Key} Leg {0}");
                    AssertFacts(lSkip, lDynamic, $"{scenarioDescription} DeviceFacts {dFact.Key} Leg {0}");
                    lSkip.Clear();
                    lSkip = null;

                    var dfLeg = dFact.Value.ElementAt(1).Value;
                    lSkip = dfLeg.ToDictionary();
                    Assert.IsTrue(lSkip.Count == 67, $"[{scenarioDescription}] Device Fact property count has changed [{lSkip.Count}]");
                    Assert.IsTrue(dfLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dfLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike leg 0, this leg belongs to the queued part of the call and must carry
                    // a queue key.
                    Assert.IsTrue(dfLeg.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    lDynamic = new ExpandoObject();
                    lDynamic.DeviceInteractionKey = dfLeg.DeviceInteractionKey;
                    lDynamic.InteractionKey = dfLeg.InteractionKey;
                    lDynamic.QueueInteractionKey = dfLeg.QueueInteractionKey;
                    lDynamic.OtherPartyDN = "1700";
                    lDynamic.GlobalCallID = "B3B229693A790229B085";
                    lDynamic.NodeID = 1;
                    lDynamic.DeviceID = 1501;
                    lDynamic.TransferOutCount = 1;
                    lDynamic.TransferOutToQueue = 1700;
                    // The blind transfer to the queue completed, so one transfer is recorded with
                    // its result flagged as transferred.
                    lDynamic.TransferOutResultIsTransferred = 1;
                    lDynamic.HangupTimeStamp = "20200417 075518";
                    lDynamic.CompleteTimeStamp = "20200417 075518";
                    lDynamic.DateKey = 20200417;
                    lDynamic.TimeKey = 75518;
                    AssertMock(lSkip, lDynamic, $"{scenarioDescription} DeviceFacts {dFact.Key} Leg {1}");
                    AssertFacts(lSkip, lDynamic, $"{scenarioDescription} DeviceFacts {dFact.Key} Leg {1}");
                    lSkip.Clear();
                    lSkip = null;
                }
                if (dFact.Key == "1001")
                {
                    // Agent leg 0 is the answered ACD call; leg 1 is the agent's transfer to the
                    // external number.
                    var df = dFact.Value.ElementAt(0).Value;
                    lSkip = df.ToDictionary();
                    Assert.IsTrue(lSkip.Count == 67, $"[{scenarioDescription}] Device Fact property count has changed [{lSkip.Count}]");
                    Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The agent answered from queue 1700, so this leg carries a queue key.
                    Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    lDynamic = new ExpandoObject();
                    lDynamic.DeviceInteractionKey = df.DeviceInteractionKey;
                    lDynamic.InteractionKey = df.InteractionKey;
                    lDynamic.QueueInteractionKey = df.QueueInteractionKey;
                    lDynamic.OtherPartyDN = "2345678";
                    lDynamic.GlobalCallID = "B3B229693A790229B08F";
                    lDynamic.NodeID = 3;
                    lDynamic.DeviceID = 1001;
                    lDynamic.CustomerHoldCount = 1;
                    lDynamic.CustomerHoldDuration = 8;
                    lDynamic.ACDCount = 1;
                    // Ringing ran from 075518, offered to the group, to 075520, answered: 2
                    // seconds.
                    lDynamic.ACDRingingTime = 2;
                    // ACD time runs from the 075520 answer to the 075538 completion, 18 seconds.
                    lDynamic.ACDDuration = 18;
                    lDynamic.ACDHoldCount = 1;
                    lDynamic.ACDHoldDuration = 8;
                    lDynamic.WorkTimerCount = 1;
                    lDynamic.WorkTimerDuration = 2;
                    lDynamic.CompleteTimeStamp = "20200417 075538";
                    lDynamic.HangupTimeStamp = "20200417 075538";
                    lDynamic.DateKey = 20200417;
                    // The agent leg starts at 075518, one second after the customer's 75517,
                    // because the agent was offered the call when it left the port.
                    lDynamic.TimeKey = 75518;
                    AssertMock(lSkip, lDynamic, $"{scenarioDescription} DeviceFacts {dFact.Key} Leg {0}");
                    AssertFacts(lSkip, lDynamic, $"{scenarioDescription} DeviceFacts {dFact.Key} Leg {0}");
                    lSkip.Clear();
                    lSkip = null;

                    var dfLeg = dFact.Value.ElementAt(1).Value;
                    lSkip = dfLeg.ToDictionary();
                    Assert.IsTrue(lSkip.Count == 67, $"[{scenarioDescription}] Device Fact property count has changed [{lSkip.Count}]");
                    Assert.IsTrue(dfLeg.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dfLeg.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The outgoing transfer leg is not tied to a queue, so its queue key must be
                    // empty.
                    Assert.IsTrue(dfLeg.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    lDynamic = new ExpandoObject();
                    lDynamic.DeviceInteractionKey = dfLeg.DeviceInteractionKey;
                    lDynamic.InteractionKey = dfLeg.InteractionKey;
                    lDynamic.QueueInteractionKey = dfLeg.QueueInteractionKey;
                    lDynamic.OtherPartyDN = "91234567";
                    lDynamic.GlobalCallID = "E0FC68B5B0F90229AD81";
                    lDynamic.NodeID = 3;
                    lDynamic.DeviceID = 1001;
                    lDynamic.TransferOutCount = 1;
                    // The transfer target is the external number, recorded as a device rather than
                    // a queue.
                    lDynamic.TransferOutToDevice = 91234567;
                    lDynamic.TransferOutResultIsTransferred = 1;
                    lDynamic.CompleteTimeStamp = "20200417 075538";
                    lDynamic.HangupTimeStamp = "20200417 075538";
                    lDynamic.DateKey = 20200417;
                    // This leg starts at 075530, while the call is still active, and ends at
                    // 075538 with the first leg.
                    lDynamic.TimeKey = 75530;
                    AssertMock(lSkip, lDynamic, $"{scenarioDescription} DeviceFacts {dFact.Key} Leg {1}");
                    AssertFacts(lSkip, lDynamic, $"{scenarioDescription} DeviceFacts {dFact.Key} Leg {1}");
                    lSkip.Clear();
                    lSkip = null;
                }
            }

            // MergedDeviceFacts
            var mdFacts = stats.MergedDeviceFacts;
            // Merging reduces each device's two legs to a single fact, so two devices give exactly
            // two merged facts.
            Assert.AreEqual(2, mdFacts.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mdFacts.Find(item => (item.DeviceID == "1501")));
            Assert.IsNotNull(mdFacts.Find(item => (item.DeviceID == "1001")));
            foreach (var mFact in mdFacts)
            {
                if (mFact.DeviceID == "1501")
                {
                    // The merged port fact combines both legs: non-ACD counts from leg 0, the
                    // transfer to queue 1700 from leg 1, and leg 0's TimeKey of 75517.
                    lSkip = mFact.ToDictionary();
                    Assert.IsTrue(lSkip.Count == 67, $"[{scenarioDescription}] Device Fact property count has changed [{lSkip.Count}]");
                    Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike leg 0, the merged fact must carry a queue key, which only leg 1 has.
                    Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    lDynamic = new ExpandoObject();
                    lDynamic.DeviceInteractionKey = mFact.DeviceInteractionKey;
                    lDynamic.InteractionKey = mFact.InteractionKey;
                    lDynamic.QueueInteractionKey = mFact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID differed between the two legs and are not
                    // among the merged expectations.
                    lDynamic.NodeID = 1;
                    lDynamic.DeviceID = 1501;
                    lDynamic.NonACDCount = 1;
                    lDynamic.NonACDDuration = 1;
                    lDynamic.TransferOutCount = 1;
                    lDynamic.TransferOutToQueue = 1700;
                    lDynamic.TransferOutResultIsTransferred = 1;
                    lDynamic.HangupTimeStamp = "20200417 075518";
                    lDynamic.CompleteTimeStamp = "20200417 075518";
                    lDynamic.DateKey = 20200417;
                    lDynamic.TimeKey = 75517;
                    AssertMock(lSkip, lDynamic, $"{scenarioDescription} MergedDeviceFacts {mFact.DeviceID}");
                    AssertFacts(lSkip, lDynamic, $"{scenarioDescription} MergedDeviceFacts {mFact.DeviceID}");
                    // Only merged device facts are stored; the per-leg device checks above are
                    // asserted but not saved.
                    mCallBible.Facts.Add("DeviceFacts1", lDynamic);
                    lSkip.Clear();
                    lSkip = null;
                }
                if (mFact.DeviceID == "1001")
                {
                    lSkip = mFact.ToDictionary();
                    Assert.IsTrue(lSkip.Count == 67, $"[{scenarioDescription}] Device Fact property count has changed [{lSkip.Count}]");
                    Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    lDynamic = new ExpandoObject();
                    lDynamic.DeviceInteractionKey = mFact.DeviceInteractionKey;
                    lDynamic.InteractionKey = mFact.InteractionKey;
                    lDynamic.QueueInteractionKey = mFact.QueueInteractionKey;
                    // The merged agent fact keeps leg 0's ACD, hold and work figures and TimeKey
                    // of 75518.
                    lDynamic.NodeID = 3;
                    lDynamic.DeviceID = 1001;
                    lDynamic.CustomerHoldCount = 1;
                    lDynamic.CustomerHoldDuration = 8;
                    lDynamic.ACDCount = 1;
                    lDynamic.ACDRingingTime = 2;
                    lDynamic.ACDDuration = 18;
                    lDynamic.ACDHoldCount = 1;
                    lDynamic.ACDHoldDuration = 8;
                    lDynamic.WorkTimerCount = 1;
                    lDynamic.WorkTimerDuration = 2;
                    // The transfer to the external number is added from leg 1.
                    lDynamic.TransferOutCount = 1;
                    lDynamic.TransferOutToDevice = 91234567;
                    lDynamic.TransferOutResultIsTransferred = 1;
                    lDynamic.CompleteTimeStamp = "20200417 075538";
                    lDynamic.HangupTimeStamp = "20200417 075538";
                    lDynamic.DateKey = 20200417;
                    lDynamic.TimeKey = 75518;
                    AssertMock(lSkip, lDynamic, $"{scenarioDescription} MergedDeviceFacts {mFact.DeviceID}");
                    AssertFacts(lSkip, lDynamic, $"{scenarioDescription} MergedDeviceFacts {mFact.DeviceID}");
                    // Stored under its own key so it does not collide with the port's merged fact
                    // saved as "DeviceFacts1".
                    mCallBible.Facts.Add("DeviceFacts2", lDynamic);
                    lSkip.Clear();
                    lSkip = null;
                }
            }
        }
    }
}
