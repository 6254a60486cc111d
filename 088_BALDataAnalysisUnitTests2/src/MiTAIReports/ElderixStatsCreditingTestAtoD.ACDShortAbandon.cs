/*
 * Sets up one abandoned-call scenario and checks the call statistics it produces. Two agent
 * extensions, 2301 and 2303, are added on node "2" and two queues on media server "1" before
 * statsMgr.Load runs; then GetStats fetches the stats for the scenario named after this method.
 * Each fact family (interaction, customer, queue, per-device and merged device) is checked the
 * same way: its ToDictionary field count, then AssertMock and AssertFacts against an ExpandoObject
 * of expected values. The expected values trace one call offered at 10:39:56 and ended at
 * 10:40:01, so every abandon duration is 5 seconds.
 */
using DA = jaltaRen.BAL.DataAnalysis;
using DEV = jaltaRen.BAL.DataAnalysis.Devices;
using CCSTATSFCT = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System;
using System.Collections.Generic;
using NUnit.Framework;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture()]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

        /// <summary>
        /// The expected objects for interaction, customer, queue and merged device facts are stored
        /// in mCallBible.Facts under fixed keys; the per-device expectations are only asserted.
        /// </summary>
        [Test()]
        public void ACDShortAbandon()
        {
            // Both agents use node "2", which is the NodeID later expected on the device facts;
            // only 2301 ends up with facts, so 2303 is configured but takes no part in this call.
            yf.AddExtn(DEV.Global.YoursiteDS, "2", "2301", jaltaRen.BAL.ExtensionTypes.Agent);
            yf.AddExtn(DEV.Global.YoursiteDS, "2", "2303", jaltaRen.BAL.ExtensionTypes.Agent);
            yf.AddAgent(DEV.Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(DEV.Global.YoursiteDS, 2303, true, true, "2");
            // Two queues are configured, but the assertions below expect facts for 3301 only; 3302
            // must produce none.
            yf.AddQueueToMedia(DEV.Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(DEV.Global.YoursiteDS, mMediaservers["1"], "P302", "3302");
            // Called after every extension, agent and queue has been added.
            statsMgr.Load();
            // The method name is both the scenario key given to GetStats and the assertion label,
            // so renaming the test changes which stats are fetched.
            string currentMethodName = MethodBase.GetCurrentMethod().Name;
            CCSTATSFCT.MiTAIFacts.MitaiCallStats stats = GetStats(currentMethodName, null);
            Assert.IsNotNull(stats);
            string testAssertSourceMetaLabel = $"CallScenarioCrediting.{currentMethodName}";

            dynamic allInteractionFacts = new System.Dynamic.ExpandoObject();
            Dictionary<string, string> zFacts = null;
            // Unlike the other fact families, this one is converted with ToDictionary(true).
            zFacts = stats.InteractionFacts.ToDictionary(true);
            // The expected count of 6 equals the six properties set on allInteractionFacts below.
            Assert.IsTrue(zFacts.Count == 6, $"[{testAssertSourceMetaLabel}] Interaction Fact property count has changed [{zFacts.Count}]");
            // The ID is copied from the actual facts rather than fixed, so only the other five
            // values are checked literally.
            allInteractionFacts.InteractionID = stats.InteractionFacts.InteractionID;
            allInteractionFacts.StartTime = "20200218 103956";
            allInteractionFacts.EndTime = "20200218 104001";
            allInteractionFacts.DNIS = "3301";
            allInteractionFacts.ANI = "6135555054";
            allInteractionFacts.CallerID = "K.External";
            AssertMock(zFacts, allInteractionFacts, $"{testAssertSourceMetaLabel} InteractionFact");
            AssertFacts(zFacts, allInteractionFacts, $"{testAssertSourceMetaLabel} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", allInteractionFacts);
            // Cleared so the customer section cannot reuse the interaction dictionary by mistake.
            zFacts = null;

            dynamic allCustomerFacts = new System.Dynamic.ExpandoObject();
            zFacts = stats.CustomerFacts.ToDictionary();
            // 13 fields are expected, but only 10 are given expected values below.
            Assert.IsTrue(zFacts.Count == 13, $"[{testAssertSourceMetaLabel}] Customer Fact property count has changed [{zFacts.Count}]");
            allCustomerFacts.InteractionKey = stats.CustomerFacts.InteractionKey;
            allCustomerFacts.GlobalCallID = "3B45F580D65B0629B078";
            allCustomerFacts.CallerNumber = "6135555054";
            // On the customer fact the other party is the agent 2301; on the device facts it is
            // the caller number, the reverse view of the same call.
            allCustomerFacts.OtherPartyDN = "2301";
            allCustomerFacts.IsInternal = false;
            allCustomerFacts.OfferedTimeStamp = "20200218 103956";
            allCustomerFacts.CompletedTimeStamp = "20200218 104001";
            allCustomerFacts.HangUpTimeStamp = "20200218 104001";
            // DateKey and TimeKey are the numeric date and time halves of OfferedTimeStamp
            // "20200218 103956".
            allCustomerFacts.DateKey = 20200218;
            allCustomerFacts.TimeKey = 103956;
            AssertMock(zFacts, allCustomerFacts, $"{testAssertSourceMetaLabel} CustomerFact");
            AssertFacts(zFacts, allCustomerFacts, $"{testAssertSourceMetaLabel} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", allCustomerFacts);

            // The outer key is the queue ID and the inner dictionary holds that queue's facts. The
            // asserts require exactly one queue, 3301, with one entry, so the nested loops run
            // once.
            Dictionary<string, Dictionary<string, CCSTATSFCT.QueueFacts>> allQueueFactsDictionary = stats.QueueFacts;
            Assert.AreEqual(1, allQueueFactsDictionary.Count, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFactsDictionary.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)");
            Assert.AreEqual(1, allQueueFactsDictionary["3301"].Values.Count, "AllQueueFacts[3301].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, CCSTATSFCT.QueueFacts>> entry in allQueueFactsDictionary)
            {
                foreach (KeyValuePair<string, CCSTATSFCT.QueueFacts> queueFactsDictionary in entry.Value)
                {
                    CCSTATSFCT.QueueFacts qFact = queueFactsDictionary.Value;
                    zFacts = qFact.ToDictionary();
                    // 36 fields are expected; the 10 set below are the only ones given expected
                    // values.
                    Assert.IsTrue(zFacts.Count == 36, $"{testAssertSourceMetaLabel} QueueFacts field count has changed to [{zFacts.Count}]");
                    // Both keys are checked to be non-empty first, because the expectation then
                    // copies them from the actual fact and could not catch an empty value.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                    dynamic queueFactsValueList = new System.Dynamic.ExpandoObject();
                    queueFactsValueList.QueueInteractionKey = qFact.QueueInteractionKey;
                    queueFactsValueList.InteractionKey = qFact.InteractionKey;
                    queueFactsValueList.NodeID = "1";
                    queueFactsValueList.QueueID = "3301";
                    queueFactsValueList.AbandonCount = 1;
                    // 5 is the gap from offered at 10:39:56 to the end at 10:40:01.
                    queueFactsValueList.TimeToAbandon = 5;
                    queueFactsValueList.AgentGroup1 = "3";
                    queueFactsValueList.OfferedToAgentGroup1TimeStamp = "20200218 103956";
                    queueFactsValueList.DateKey = 20200218;
                    queueFactsValueList.TimeKey = 103956;
                    AssertMock(zFacts, queueFactsValueList, $"{testAssertSourceMetaLabel} QueueFact");
                    AssertFacts(zFacts, queueFactsValueList, $"{testAssertSourceMetaLabel} QueueFact");
                    // Added only once, because the count assertions above limit the loop to a
                    // single queue fact.
                    mCallBible.Facts.Add("QueueFacts", queueFactsValueList);
                    zFacts.Clear();
                    zFacts = null;
                }
            }

            // Only the answering agent 2301 is expected, with one device fact.
            Dictionary<string, Dictionary<string, CCSTATSFCT.DeviceFacts>> allDeviceFactsDictionary = stats.DeviceFacts;
            Assert.AreEqual(1, allDeviceFactsDictionary.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(allDeviceFactsDictionary.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(1, allDeviceFactsDictionary["2301"].Values.Count, "AllDevicesFacts[2301].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, CCSTATSFCT.DeviceFacts>> entry in allDeviceFactsDictionary)
            {
                foreach (KeyValuePair<string, CCSTATSFCT.DeviceFacts> queueFactsDictionary in entry.Value)
                {
                    CCSTATSFCT.DeviceFacts dFact = queueFactsDictionary.Value;
                    zFacts = dFact.ToDictionary();
                    // 67 fields are expected on each device fact, the same count the merged facts
                    // are checked against below.
                    Assert.IsTrue(zFacts.Count == 67, $"[{testAssertSourceMetaLabel}] Device Fact property count has changed [{zFacts.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // A device fact carries its own key, the interaction key and the key of the
                    // queue leg that offered it; all three must be non-empty before they are
                    // copied.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    dynamic allDeviceFacts = new System.Dynamic.ExpandoObject();
                    allDeviceFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    allDeviceFacts.InteractionKey = dFact.InteractionKey;
                    allDeviceFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    allDeviceFacts.OtherPartyDN = "6135555054";
                    allDeviceFacts.GlobalCallID = "3B45F580D65B0629B078";
                    allDeviceFacts.NodeID = "2";
                    allDeviceFacts.DeviceID = "2301";
                    // AbandonCount and AbandonDuration are given as the strings "1" and "5" here,
                    // while the queue fact uses the integers 1 and 5.
                    allDeviceFacts.AbandonCount = "1";
                    allDeviceFacts.AbandonDuration = "5";
                    allDeviceFacts.DateKey = 20200218;
                    allDeviceFacts.TimeKey = 103956;
                    allDeviceFacts.CompleteTimeStamp = "20200218 104001";
                    // The label uses the device key and a literal leg number 0, since only one leg
                    // is expected.
                    AssertMock(zFacts, allDeviceFacts, $"{testAssertSourceMetaLabel} DeviceFacts {entry.Key} Leg {0}");
                    AssertFacts(zFacts, allDeviceFacts, $"{testAssertSourceMetaLabel} DeviceFacts {entry.Key} Leg {0}");
                    zFacts.Clear();
                    zFacts = null;
                }
            }


            // Merged device facts come as a flat list, and exactly one entry, for 2301, is
            // expected.
            List<CCSTATSFCT.DeviceFacts> mergedDeviceFactsList = stats.MergedDeviceFacts;
            Assert.AreEqual(1, mergedDeviceFactsList.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDeviceFactsList.Find(item => item.DeviceID == "2301"));
            foreach (CCSTATSFCT.DeviceFacts dFact in mergedDeviceFactsList)
            {
                // Entries for any other device are skipped; the count assertion above already
                // rules them out.
                if (dFact.DeviceID == "2301")
                {
                    zFacts = dFact.ToDictionary();
                    Assert.IsTrue(zFacts.Count == 67, $"[{testAssertSourceMetaLabel}] Device Fact property count has changed [{zFacts.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    // Same expectations as the per-device fact, except that OtherPartyDN and
                    // GlobalCallID are not given expected values.
                    dynamic mergedDeviceFacts = new System.Dynamic.ExpandoObject();
                    mergedDeviceFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mergedDeviceFacts.InteractionKey = dFact.InteractionKey;
                    mergedDeviceFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    mergedDeviceFacts.NodeID = "2";
                    mergedDeviceFacts.DeviceID = "2301";
                    mergedDeviceFacts.AbandonCount = "1";
                    mergedDeviceFacts.AbandonDuration = "5";
                    mergedDeviceFacts.DateKey = 20200218;
                    mergedDeviceFacts.TimeKey = 103956;
                    mergedDeviceFacts.CompleteTimeStamp = "20200218 104001";
                    AssertMock(zFacts, mergedDeviceFacts, $"{testAssertSourceMetaLabel} MergedDeviceFacts {dFact.DeviceID}");
                    AssertFacts(zFacts, mergedDeviceFacts, $"{testAssertSourceMetaLabel} MergedDeviceFacts {dFact.DeviceID}");
                    // Only the merged device expectation is stored under "DeviceFacts"; the
                    // per-device one above is not.
                    mCallBible.Facts.Add("DeviceFacts", mergedDeviceFacts);
                    zFacts.Clear();
                    zFacts = null;
                }
            }
        }
    }
}
