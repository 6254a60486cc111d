/*
 * Runs one NUnit scenario against call statistics: it registers an agent and a queue, loads the
 * stats manager, then fetches the call stats recorded under this test's name. It checks the
 * interaction fact, the customer fact, the queue facts, the per-leg device facts and the merged
 * device facts in that order. For each fact it asserts the property count, fills an ExpandoObject
 * with expected values and passes it, the fact's dictionary and a label to AssertMock and
 * AssertFacts. The expected objects for the interaction, customer, queue and merged device facts
 * are also added to mCallBible.Facts under fixed keys, so each key is added once per run.
 */
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Utilities;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports {
    partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent {

        [Test]
        public void Extn1_Q1A1_504892() {            
            // Connect Queue to 2nd PBX
            yf.AddAgent(Global.YoursiteDS, 11006, true, true, "2");
            // The queue is registered on media server "1" with DN "31006", which is the DNIS and
            // the only queue key expected below; the queue fact's NodeID is "1" while both device
            // facts carry NodeID "2".
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "31006");
            // Load is called only after the agent and queue registrations above, and the stats are
            // read only after Load.
            statsMgr.Load();

            // The method name is both the lookup argument for GetStats and the prefix of every
            // assertion label, so renaming the test changes which stats are fetched.
            string meth = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats mtel = GetStats(meth);

            Assert.IsNotNull(mtel);

            string str = string.Format("CallScenarioCrediting.{0}", meth);
            dynamic ev = new ExpandoObject();
            Dictionary<string, string> dict;

            var tfact = mtel.InteractionFacts;
            // This is the only ToDictionary call here that passes true; the count of 6 below is
            // checked against the dictionary this call returns.
            dict = tfact.ToDictionary(true);
            // A fixed property count makes any added or removed property on the fact type fail
            // this test before the values are compared.
            Assert.IsTrue(dict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", str, dict.Count));
            ev.InteractionID = tfact.InteractionID;
            // Start 133825 and end 133905 on the same date span 40 seconds, and the customer and
            // device completion timestamps below use the same end time.
            ev.StartTime = "20200519 133825";
            ev.EndTime = "20200519 133905";
            ev.DNIS = "31006";
            ev.ANI = "60*02";
            ev.CallerID = "Ext 60*02";
            AssertMock(dict, ev, string.Format("{0} InteractionFact", str));
            AssertFacts(mCallBible.Facts, dict, ev, string.Format("{0} InteractionFact", str));
            mCallBible.Facts.Add("InteractionFacts", ev);

            var cfact = mtel.CustomerFacts;
            dict = cfact.ToDictionary();
            // Customer facts are expected to expose 13 properties, compared with 6 for the
            // interaction fact, 36 for a queue fact and 67 for a device fact.
            Assert.IsTrue(dict.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", str, dict.Count));
            ev = new ExpandoObject();
            ev.InteractionKey = cfact.InteractionKey;
            ev.CallerNumber = "60*02";
            ev.OtherPartyDN = "11006";
            ev.GlobalCallID = "52E2A7CBF3D7013A2043";
            ev.IsInternal = false;
            ev.OfferedTimeStamp = "20200519 133825";
            // The answer time 133835 is 10 seconds after the offer at 133825, which matches the
            // caller leg's OutDialtime of 10, and 30 seconds before completion, which matches
            // OutDuration and ACDDuration of 30.
            ev.AnsweredTimeStamp = "20200519 133835";
            ev.CompletedTimeStamp = "20200519 133905";
            // DateKey and TimeKey repeat the date and time parts of OfferedTimeStamp as integers:
            // "20200519 133825" gives 20200519 and 133825.
            ev.DateKey = 20200519;
            ev.TimeKey = 133825;
            AssertMock(dict, ev, string.Format("{0} CustomerFacts", str));
            AssertFacts(mCallBible.Facts, dict, ev, string.Format("{0} CustomerFacts", str));
            mCallBible.Facts.Add("CustomerFacts", ev);

            // Assert queue fact
            var allQueueFacts = mtel.QueueFacts; // Dictionary<string, Dictionary<string, QueueFacts>>

            // These three checks pin the nested loop below to exactly one iteration, so
            // "QueueFacts" is added to mCallBible.Facts only once.
            Assert.AreEqual(1, allQueueFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("31006"), "AllQueueFacts.ContainsKey(31006)");
            Assert.AreEqual(1, allQueueFacts["31006"].Values.Count, "AllQueueFacts[31006].Values.Count");

            foreach (var nfq in allQueueFacts) {
                foreach (var nfqs in nfq.Value) {
                    var qfact = nfqs.Value;
                    dict = qfact.ToDictionary();
                    Assert.IsTrue(dict.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", str, dict.Count));
                    Assert.IsTrue(qfact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qfact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                    
                    ev = new ExpandoObject();
                    ev.QueueInteractionKey = qfact.QueueInteractionKey;
                    ev.InteractionKey = qfact.InteractionKey;
                    ev.NodeID = "1";
                    ev.QueueID = "31006";
                    // TimeToAnswer 9 equals the answer time 133835 minus the offer to agent group
                    // 1 at 133826, and TimeKey 133826 repeats that offer time.
                    ev.TimeToAnswer = 9;
                    ev.AnswerCount = 1;
                    ev.OfferedToAgentGroup1TimeStamp = "20200519 133826";
                    ev.AnsweringAgentGroup = "106";
                    ev.AgentGroup1 = "106";
                    ev.DateKey = 20200519;
                    ev.TimeKey = 133826;
                    AssertMock(dict, ev, string.Format("{0} QueueFact", str));
                    AssertFacts(mCallBible.Facts, dict, ev, string.Format("{0} QueueFact", str));
                    mCallBible.Facts.Add("QueueFacts", ev);
                    // The dictionary is cleared and dropped after each queue fact; every branch
                    // below assigns a new one from ToDictionary before using it.
                    dict.Clear();
                    dict = null;
                }
            }

            // Assert device fact
            var allDeviceFacts = mtel.DeviceFacts; // Dictionary<string, Dictionary<string, DeviceFacts>>

            // Exactly two keys are expected, the agent "11006" and the caller "60*02", each with
            // one fact, so each branch of the loop below runs once.
            Assert.AreEqual(2, allDeviceFacts.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("11006"), "AllDevicesFacts.ContainsKey(11006)");
            Assert.AreEqual(1, allDeviceFacts["11006"].Values.Count, "AllDevicesFacts[11006].Values.Count");
            Assert.IsTrue(allDeviceFacts.ContainsKey("60*02"), "AllDevicesFacts.ContainsKey(60*02)");
            Assert.AreEqual(1, allDeviceFacts["60*02"].Values.Count, "AllDevicesFacts[60*02].Values.Count");

            foreach (var ndfq in allDeviceFacts) {
                if (ndfq.Key == "11006") {
                    // ElementAt(0) reads the only value, since its count is asserted as 1 above.
                    DeviceFacts dfact = ndfq.Value.Values.ElementAt(0);
                    dict = dfact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", str, dict.Count));
                    Assert.IsTrue(dfact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dfact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The agent's leg must carry a queue key, while the caller's leg at "60*02"
                    // must have Guid.Empty, which separates the queued leg from the direct one.
                    Assert.IsTrue(dfact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    
                    ev = new ExpandoObject();
                    ev.DeviceInteractionKey = dfact.DeviceInteractionKey;
                    ev.InteractionKey = dfact.InteractionKey;
                    ev.QueueInteractionKey = dfact.QueueInteractionKey;
                    ev.OtherPartyDN = "60*02";
                    ev.GlobalCallID = "52E2A7CBF3D7013A2043";
                    ev.NodeID = "2";
                    ev.DeviceID = "11006";
                    ev.ACDCount = 1;
                    ev.ACDDuration = 30;
                    // The leg starts at TimeKey 133827 and rings 8 seconds to the answer at
                    // 133835, then 30 seconds of ACD time reach completion at 133905.
                    ev.ACDRingingTime = 8;
                    ev.WorkTimerCount = 1;
                    ev.WorkTimerDuration = 31;
                    ev.CompleteTimeStamp = "20200519 133905";
                    ev.HangupTimeStamp = "20200519 133905";
                    ev.DateKey = 20200519;
                    ev.TimeKey = 133827;
                    AssertMock(dict, ev, string.Format("{0} DeviceFact Legs {1}", str, ndfq.Key));
                    AssertFacts(mCallBible.Facts, dict, ev, string.Format("{0} DeviceFact Legs {1}", str, ndfq.Key));
                    dict.Clear();
                    dict = null;
                }

                // This is a separate if rather than an else, so any key other than these two would
                // pass through the loop with no checks; the count assertion above rules that out.
                if (ndfq.Key == "60*02") {
                    DeviceFacts dfact = ndfq.Value.Values.ElementAt(0);
                    dict = dfact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", str, dict.Count));
                    Assert.IsTrue(dfact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dfact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The caller's leg is expected to have no queue key, so QueueInteractionKey is
                    // Guid.Empty in the expected values as well.
                    Assert.IsTrue(dfact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    ev = new ExpandoObject();
                    ev.DeviceInteractionKey = dfact.DeviceInteractionKey;
                    ev.InteractionKey = dfact.InteractionKey;
                    ev.QueueInteractionKey = dfact.QueueInteractionKey;
                    ev.OtherPartyDN = "11006";
                    ev.GlobalCallID = "52E2A7CBF3D7013A2043";
                    ev.NodeID = "2";
                    ev.DeviceID = "60*02";
                    ev.OutCount = 1;
                    ev.OutDuration = 30;
                    // The caller leg counts as an outbound call with a 10 second dial time, and
                    // its TimeKey 133825 matches the interaction start.
                    ev.OutDialtime = 10;
                    ev.CompleteTimeStamp = "20200519 133905";
                    ev.DateKey = 20200519;
                    ev.TimeKey = 133825;
                    AssertMock(dict, ev, string.Format("{0} DeviceFact Legs {1}", str, ndfq.Key));
                    AssertFacts(mCallBible.Facts, dict, ev, string.Format("{0} DeviceFact Legs {1}", str, ndfq.Key));
                    dict.Clear();
                    dict = null;
                }
            }

            // Assert device facts
            var allMergedFacts = mtel.MergedDeviceFacts; // List<DeviceFacts>

            // The merged list must hold one fact for each device, found by DeviceID rather than by
            // position, because the loop below does not depend on their order.
            Assert.AreEqual(2, allMergedFacts.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(allMergedFacts.Find(item => item.DeviceID == "11006"));
            Assert.IsNotNull(allMergedFacts.Find(item => item.DeviceID == "60*02"));

            foreach (var mfact in allMergedFacts) {
                // Merged Caller Agent
                if (mfact.DeviceID == "60*02") {

                    dict = mfact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", str, dict.Count));
                    Assert.IsTrue(mfact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mfact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mfact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged caller expectations match the per-leg ones except that
                    // OtherPartyDN and GlobalCallID are not set here.
                    ev = new ExpandoObject();
                    ev.DeviceInteractionKey = mfact.DeviceInteractionKey;
                    ev.InteractionKey = mfact.InteractionKey;
                    ev.QueueInteractionKey = mfact.QueueInteractionKey;
                    ev.NodeID = "2";
                    ev.DeviceID = "60*02";
                    ev.OutCount = 1;
                    ev.OutDuration = 30;
                    ev.OutDialtime = 10;
                    ev.CompleteTimeStamp = "20200519 133905";
                    ev.DateKey = 20200519;
                    ev.TimeKey = 133825;
                    AssertMock(dict, ev, string.Format("{0} Merged DeviceFact", str));
                    AssertFacts(mCallBible.Facts, dict, ev, string.Format("{0} Merged DeviceFact", str));
                    // The merged caller's expectations are stored as "DeviceFacts1"; the agent's
                    // go in as "DeviceFacts2" below.
                    mCallBible.Facts.Add("DeviceFacts1", ev); // Caller

                    dict.Clear();
                    dict = null;
                }

                // Merged Target Agent
                if (mfact.DeviceID == "11006") {

                    dict = mfact.ToDictionary();
                    Assert.IsTrue(dict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", str, dict.Count));
                    Assert.IsTrue(mfact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mfact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged agent fact keeps the queue key found on its per-leg fact, unlike
                    // the merged caller fact.
                    Assert.IsTrue(mfact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.!mpty");

                    // Apart from OtherPartyDN and GlobalCallID, which are left out, these expected
                    // values are the same as for the agent's per-leg device fact, including
                    // HangupTimeStamp and TimeKey 133827.
                    ev = new ExpandoObject();
                    ev.DeviceInteractionKey = mfact.DeviceInteractionKey;
                    ev.InteractionKey = mfact.InteractionKey;
                    ev.QueueInteractionKey = mfact.QueueInteractionKey;
                    ev.NodeID = "2";
                    ev.DeviceID = "11006";
                    ev.ACDCount = 1;
                    ev.ACDDuration = 30;
                    ev.ACDRingingTime = 8;
                    ev.WorkTimerCount = 1;
                    ev.WorkTimerDuration = 31;
                    ev.CompleteTimeStamp = "20200519 133905";
                    ev.HangupTimeStamp = "20200519 133905";
                    ev.DateKey = 20200519;
                    ev.TimeKey = 133827;
                    AssertMock(dict, ev, string.Format("{0} Merged DeviceFact", str));
                    AssertFacts(mCallBible.Facts, dict, ev, string.Format("{0} Merged DeviceFact", str));
                    // Because the merged list is asserted to hold exactly two facts with distinct
                    // DeviceIDs, "DeviceFacts2" is added once, like "DeviceFacts1".
                    mCallBible.Facts.Add("DeviceFacts2", ev); // Callee

                    dict.Clear();
                    dict = null;
                }
            }
        }

    }
}
