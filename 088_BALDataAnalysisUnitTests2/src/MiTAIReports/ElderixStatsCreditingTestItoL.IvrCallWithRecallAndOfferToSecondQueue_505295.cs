/*
 * Checks the facts the call-statistics code produces for one scenario: a call handled at port
 * 53014 is transferred into queue 88718 without being answered there, a later leg of the port
 * transfers it to queue 89716, and agent 65521 answers it. The test registers the devices, loads
 * the stats manager and fetches the stats for this method's name. It then compares the customer
 * fact, each per-queue and per-device fact, and the merged device facts against hand-built
 * ExpandoObject expectations. Each comparison goes through AssertMock and AssertFacts with the
 * same expected object, and the customer, queue and merged device expectations are also added to
 * mCallBible.Facts under fixed keys. Every fact's property count is checked first, so a field
 * added to or removed from a fact class fails here before any value is compared.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        [Test]
        public void IvrCallWithRecallAndOfferToSecondQueue_505295()
        {
            // Set first, before any loading, so the flag is already on when this scenario's stats
            // are built.
            Global.SortDataAnalyticsEvents = true;

            // Registers agent 65521, the device that later appears as the answering party with ACD
            // counts.
            yf.AddAgent(Global.YoursiteDS, 65521, true, true, "1");
            // Two queues on media server "1": 88718, the first queue the call is offered to, and
            // 89716, the second queue, whose group answers.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P518", "88718");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P316", "89716");
            // Port 53014 is the device of the first call leg and the TransferInFromDevice of both
            // queue facts.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "53014");
            // Load runs after all agents, queues and ports are added, so the manager sees the
            // whole configuration.
            statsMgr.Load();
            // x is reused for every expected object and reassigned to a fresh ExpandoObject before
            // each one, so no property carries over from one fact to the next.
            dynamic x = new ExpandoObject();

            // The stats are looked up by this method's own name, so renaming the test method
            // changes the key GetStats receives.
            string methodName = MethodInfo.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(methodName);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            var message = string.Format("CallScenarioCrediting.{0}", methodName);

            var cFact = stats.CustomerFacts;
            // ToDictionary turns the fact into name/value pairs, and its Count serves as the
            // property-count guard.
            var dict = ElderixFactsExtensions.ToDictionary(cFact);
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // 13 is the current number of CustomerFacts properties; adding or removing one fails
            // this assert first.
            Assert.IsTrue(dict.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", message, dict.Count));


            x = new ExpandoObject();
            // Interaction keys are generated at run time, so the expected object copies the actual
            // key after the Guid.Empty check. In effect, only non-emptiness of the key is tested.
            x.InteractionKey = cFact.InteractionKey;
            // Timeline of the call as a whole: offered 01:42:39, answered 01:42:49, completed
            // 01:46:46.
            x.AnsweredTimeStamp = "20200525 014249";
            x.CallerNumber = "21618";
            x.CompletedTimeStamp = "20200525 014646";
            x.DateKey = 20200525;
            x.GlobalCallID = "CA357744302200431158";
            x.OfferedTimeStamp = "20200525 014239";
            x.OtherPartyDN = "65521";
            // TimeKey is the offered time of day as an integer and DateKey the date part:
            // "20200525 014239" gives 20200525 and 14239. The queue facts follow the same pattern,
            // 014244 giving 14244 and 014248 giving 14248.
            x.TimeKey = 14239;
            AssertMock(dict, x, string.Format("{0} CustomerFact", message));
            AssertFacts(this, dict, x, string.Format("{0} CustomerFact", message));
            ((Dictionary<string, ExpandoObject>)mCallBible.Facts).Add("CustomerFacts", x);
            cFact = null;
            // dict is cleared and dropped here and rebuilt from the next fact before it is used
            // again.
            dict.Clear();
            dict = null;


            // Queue facts are keyed by queue number and then by an inner key; each queue holds
            // exactly one fact in this scenario.
            Dictionary<string, Dictionary<string, QueueFacts>> AllQueueFacts = stats.QueueFacts;
            Assert.AreEqual(AllQueueFacts.Count, 2, "AllQueueFacts.Count");

            Assert.IsTrue(AllQueueFacts.ContainsKey("88718"), "AllQueueFacts.ContainsKey(88718)");
            Assert.AreEqual(AllQueueFacts["88718"].Values.Count, 1, "AllQueueFacts[88718].Values.Count");
            Assert.IsTrue(AllQueueFacts.ContainsKey("89716"), "AllQueueFacts.ContainsKey(89716)");
            Assert.AreEqual(AllQueueFacts["89716"].Values.Count, 1, "AllQueueFacts[89716].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> kvp in AllQueueFacts)
            {
                // The if blocks select by key, so the order in which the outer dictionary
                // enumerates its entries does not matter.
                if (kvp.Key == "88718")
                {
                    QueueFacts qFact = kvp.Value.Values.ElementAt(0);
                    dict = ElderixFactsExtensions.ToDictionary(qFact);
                    Assert.IsTrue(dict.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", message, dict.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    x = new ExpandoObject();
                    x.QueueInteractionKey = qFact.QueueInteractionKey;
                    x.InteractionKey = qFact.InteractionKey;

                    // First queue: offered to agent group 538 at 01:42:44. The expected object has
                    // no AnswerCount or answering group, so the call is not credited as answered
                    // in this queue.
                    x.AgentGroup1 = "538";
                    x.DateKey = 20200525;
                    x.NodeID = 1;
                    x.OfferedToAgentGroup1TimeStamp = "20200525 014244";
                    x.QueueID = "88718";
                    x.TimeKey = 14244;
                    x.TransferInFromDevice = "53014";
                    // Both queue facts record one blind transfer in from port 53014.
                    x.TransferInCount = 1;
                    x.TransferInIsBlindTransfer = 1;
                    AssertMock(dict, x, string.Format("{0} QueueFact", message));
                    AssertFacts(this, dict, x, string.Format("{0} QueueFact", message));
                    ((Dictionary<string, ExpandoObject>)mCallBible.Facts).Add("QueueFacts1", x);
                    dict.Clear();
                    dict = null;
                }


                if (kvp.Key == "89716")
                {
                    QueueFacts qf = kvp.Value.Values.ElementAt(0);
                    dict = ElderixFactsExtensions.ToDictionary(qf);
                    Assert.IsTrue(dict.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", message, dict.Count));
                    Assert.IsTrue(qf.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qf.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    x = new ExpandoObject();
                    x.QueueInteractionKey = qf.QueueInteractionKey;
                    x.InteractionKey = qf.InteractionKey;

                    // Second queue: offered to group 505 at 01:42:48 and answered by that same
                    // group.
                    x.AgentGroup1 = "505";
                    x.AnswerCount = 1;

                    x.AnsweringAgentGroup = "505";
                    x.DateKey = 20200525;
                    x.NodeID = 1;
                    x.OfferedToAgentGroup1TimeStamp = "20200525 014248";
                    x.QueueID = "89716";
                    x.TimeKey = 14248;
                    // TimeToAnswer 1 is the gap from this offer at 01:42:48 to the customer's
                    // answered time at 01:42:49.
                    x.TimeToAnswer = 1;
                    x.TransferInCount = 1;
                    x.TransferInFromDevice = "53014";
                    x.TransferInIsBlindTransfer = 1;
                    AssertMock(dict, x, string.Format("{0} QueueFact", message));
                    AssertFacts(this, dict, x, string.Format("{0} QueueFact", message));
                    ((Dictionary<string, ExpandoObject>)mCallBible.Facts).Add("QueueFacts2", x);
                    dict.Clear();
                    dict = null;
                }
            }


            // Device facts are keyed by device number: 53014 holds three legs and 65521 holds one.
            Dictionary<string, Dictionary<string, DeviceFacts>> AllDevicesFacts = stats.DeviceFacts;
            Assert.AreEqual(AllDevicesFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(AllDevicesFacts.ContainsKey("53014"), "AllDevicesFacts.ContainsKey(53014)");
            Assert.AreEqual(AllDevicesFacts["53014"].Values.Count, 3, "AllDevicesFacts[53014].Values.Count");

            Assert.IsTrue(AllDevicesFacts.ContainsKey("65521"), "AllDevicesFacts.ContainsKey(65521)");
            Assert.AreEqual(AllDevicesFacts["65521"].Values.Count, 1, "AllDevicesFacts[65521].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in AllDevicesFacts)
            {
                if (kvp.Key == "53014")
                {
                    // Legs are taken by position in Values, so the expected values assume the
                    // order in which the stats code fills the inner dictionary.
                    DeviceFacts dFact = kvp.Value.Values.ElementAt(0);
                    dict = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", message, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // In this test, the first port leg is the only device fact with an empty
                    // QueueInteractionKey; it is not tied to either queue.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    x = new ExpandoObject();
                    x.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    x.InteractionKey = dFact.InteractionKey;
                    x.QueueInteractionKey = dFact.QueueInteractionKey;

                    x.CompleteTimeStamp = "20200525 014248";
                    x.DateKey = 20200525;
                    x.DeviceID = "53014";
                    x.GlobalCallID = "CA3577443022004310A2";
                    x.HangupTimeStamp = "20200525 014248";
                    x.NodeID = 1;
                    x.NonACDCount = 1;
                    // First leg: a non-ACD call with caller 21618 as the other party. It starts at
                    // TimeKey 14239, like the customer fact, and hangs up at 01:42:48.
                    x.NonACDDuration = 8;
                    x.NonACDRingingTime = 1;
                    x.OtherPartyDN = "21618";
                    x.TimeKey = 14239;
                    AssertMock(dict, x, string.Format("{0} DeviceFact Legs", message));
                    AssertFacts(this, dict, x, string.Format("{0} DeviceFact Legs", message));
                    dict.Clear();
                    dict = null;

                    // Second leg: one transfer out with no target queue and no hangup listed. Its
                    // TimeKey 14244 equals the time queue 88718 was offered the call.
                    dFact = kvp.Value.Values.ElementAt(1);
                    dict = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", message, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // From this leg on, every port leg carries a queue interaction key.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    x = new ExpandoObject();
                    x.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    x.InteractionKey = dFact.InteractionKey;
                    x.QueueInteractionKey = dFact.QueueInteractionKey;

                    x.DateKey = 20200525;
                    x.DeviceID = "53014";
                    // Each port leg has its own GlobalCallID, and all three differ from the
                    // customer's.
                    x.GlobalCallID = "CA3577443022004310FA";
                    x.NodeID = 1;
                    x.TimeKey = 14244;
                    x.TransferOutCount = 1;
                    AssertMock(dict, x, string.Format("{0} DeviceFact Legs", message));
                    AssertFacts(this, dict, x, string.Format("{0} DeviceFact Legs", message));
                    dict.Clear();
                    dict = null;

                    // Third leg: a transfer out to queue 89716 that is counted as transferred, at
                    // TimeKey 14248.
                    dFact = kvp.Value.Values.ElementAt(2);
                    dict = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", message, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    x = new ExpandoObject();
                    x.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    x.InteractionKey = dFact.InteractionKey;
                    x.QueueInteractionKey = dFact.QueueInteractionKey;

                    x.CompleteTimeStamp = "20200525 014248";
                    x.DateKey = 20200525;
                    x.DeviceID = "53014";
                    x.GlobalCallID = "CA35774430220043114E";
                    x.HangupTimeStamp = "20200525 014248";
                    x.NodeID = 1;
                    x.OtherPartyDN = "89716";
                    x.TimeKey = 14248;
                    x.TransferOutCount = 1;
                    x.TransferOutResultIsTransferred = 1;
                    x.TransferOutToQueue = "89716";
                    AssertMock(dict, x, string.Format("{0} DeviceFact Legs", message));
                    AssertFacts(this, dict, x, string.Format("{0} DeviceFact Legs", message));
                    dict.Clear();
                    dict = null;
                }


                // The agent leg shares GlobalCallID CA357744302200431158 with the customer fact
                // and has caller 21618 as its other party.
                if (kvp.Key == "65521")
                {
                    DeviceFacts dFact = kvp.Value.Values.ElementAt(0);
                    dict = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", message, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    x = new ExpandoObject();
                    x.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    x.InteractionKey = dFact.InteractionKey;
                    x.QueueInteractionKey = dFact.QueueInteractionKey;
                    x.ACDCount = 1;
                    // ACDDuration 237 runs from the answered time 01:42:49 to completion at
                    // 01:46:46, which is 3 minutes 57 seconds.
                    x.ACDDuration = 237;
                    x.ACDRingingTime = 1;

                    x.CompleteTimeStamp = "20200525 014646";
                    x.DateKey = 20200525;
                    x.DeviceID = "65521";
                    x.GlobalCallID = "CA357744302200431158";
                    x.HangupTimeStamp = "20200525 014646";
                    x.NodeID = 1;
                    x.OtherPartyDN = "21618";
                    // TimeKey 14248 matches the offer to queue 89716, not the customer's offer
                    // time of 14239.
                    x.TimeKey = 14248;
                    x.WorkTimerCount = 1;
                    AssertMock(dict, x, string.Format("{0} DeviceFact Legs", message));
                    AssertFacts(this, dict, x, string.Format("{0} DeviceFact Legs", message));
                    dict.Clear();
                    dict = null;
                }
            }


            // MergedDeviceFacts holds one combined fact per device, two in all, against the four
            // per-leg facts checked above.
            List<DeviceFacts> MergedDeviceFacts = stats.MergedDeviceFacts;
            Assert.AreEqual(MergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(MergedDeviceFacts.Find(item => item.DeviceID == "53014"));
            Assert.IsNotNull(MergedDeviceFacts.Find(item => item.DeviceID == "65521"));

            foreach (DeviceFacts dFact in MergedDeviceFacts)
            {
                if (dFact.DeviceID == "53014")
                {
                    dict = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", message, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    x = new ExpandoObject();
                    x.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    x.InteractionKey = dFact.InteractionKey;
                    x.QueueInteractionKey = dFact.QueueInteractionKey;
                    x.CompleteTimeStamp = "20200525 014248";
                    x.DateKey = 20200525;
                    x.DeviceID = "53014";
                    x.HangupTimeStamp = "20200525 014248";
                    x.NodeID = 1;

                    x.NonACDCount = 1;
                    x.NonACDDuration = 8;
                    x.NonACDRingingTime = 1;
                    x.TimeKey = 14239;
                    // Merged port fact: TransferOutCount 2 is the sum of the 1 from the second leg
                    // and the 1 from the third. The non-ACD values and TimeKey 14239 match the
                    // first leg.
                    x.TransferOutCount = 2;
                    x.TransferOutResultIsTransferred = 1;
                    // TransferOutToQueue and the transferred result match the third leg. No
                    // GlobalCallID or OtherPartyDN is listed in this expected object.
                    x.TransferOutToQueue = "89716";
                    AssertMock(dict, x, string.Format("{0} Merged DeviceFact", message));
                    AssertFacts(this, dict, x, string.Format("{0} Merged DeviceFact", message));
                    ((Dictionary<string, ExpandoObject>)mCallBible.Facts).Add("DeviceFacts1", x);
                    dict.Clear();
                    dict = null;
                }

                if (dFact.DeviceID == "65521")
                {
                    dict = ElderixFactsExtensions.ToDictionary(dFact);
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", message, dict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    x = new ExpandoObject();
                    x.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    x.InteractionKey = dFact.InteractionKey;
                    x.QueueInteractionKey = dFact.QueueInteractionKey;

                    // The merged agent fact repeats the ACD values and timestamps of its single
                    // leg.
                    x.ACDCount = 1;
                    x.ACDDuration = 237;
                    x.ACDRingingTime = 1;

                    x.CompleteTimeStamp = "20200525 014646";
                    x.DateKey = 20200525;
                    x.DeviceID = "65521";
                    // Unlike the per-leg expectation, this one lists no GlobalCallID or
                    // OtherPartyDN.
                    x.HangupTimeStamp = "20200525 014646";
                    x.NodeID = 1;
                    x.TimeKey = 14248;
                    x.WorkTimerCount = 1;
                    AssertMock(dict, x, string.Format("{0} Merged DeviceFact", message));
                    AssertFacts(this, dict, x, string.Format("{0} Merged DeviceFact", message));
                    ((Dictionary<string, ExpandoObject>)mCallBible.Facts).Add("DeviceFacts2", x);
                    dict.Clear();
                    dict = null;
                }
            }
        }
    }
}
