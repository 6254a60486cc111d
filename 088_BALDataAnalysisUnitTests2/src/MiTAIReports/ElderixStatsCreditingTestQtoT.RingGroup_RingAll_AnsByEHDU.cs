/*
 * Runs one NUnit crediting scenario: a call offered to ring group 3303, with both ring groups set
 * to RingAll, ends up answered by extension 6306, and every fact table produced for it is checked.
 * Configuration is first written into Global.YoursiteDS through yf. statsMgr is then loaded, and
 * the results are fetched through GetStats using the test's own method name. Each fact object is
 * flattened with ToDictionary, its property count is pinned, and the dictionary goes to AssertMock
 * and AssertFacts. Expected ExpandoObjects are recorded in mCallBible.Facts under fixed keys, and
 * the merged device facts are tied to the merged queue fact by its QueueInteractionKey.
 */
using dx = System.Dynamic;

using System;
using System.Collections.Generic;
using System.Linq;

using NUnit.Framework;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The steps must run in order: configure the data set, load statsMgr, override the ring
        /// algorithms, and only then request and check the results.
        /// </summary>
        [Test]
        public void RingGroup_RingAll_AnsByEHDU()
        {
            // Three circuit phones on node "1". 6304 and 6303 become ring-group members below,
            // while 6306 joins neither group, yet the device facts expect 6306 to carry the ACD
            // answer.
            this.yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.TI_9450_CircuitPhone);
            this.yf.AddExtn(Global.YoursiteDS, "1", "6304", ExtensionTypes.TI_9450_CircuitPhone);
            this.yf.AddExtn(Global.YoursiteDS, "1", "6306", ExtensionTypes.TI_9450_CircuitPhone);
            // Both messaging ports hang off the same media server entry that the ring groups and
            // the queue use, so mMediaservers must already hold key "1".
            this.yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");
            this.yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1312");
            // Reuses the first existing exclusion-day list when the data set has one and only adds
            // a new list when it is empty, so repeated setup does not pile up lists.
            var eDays = (Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0)
                              ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey
                              : this.yf.AddExclusionList(Global.YoursiteDS);
            // The schedule takes seven identical argument triples after its name. Both ring groups
            // share it.
            var dayShift = this.yf.AddSchedule(Global.YoursiteDS, eDays, "Test", 0, 90, true, 0, 90, true, 0, 90, true,
                                               0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);
            // Ring group 3303 is the dialled number (DNIS "3303" below), and 6304 is its only
            // member.
            var rgA = this.yf.AddRingGroup(Global.YoursiteDS, "3303", dayShift, "3303", mMediaservers["1"].PKey, "");
            this.yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, rgA);
            // Ring group 3304 gets 6303 as its only member. Both members later show identical
            // ring-all device facts.
            var rgB = this.yf.AddRingGroup(Global.YoursiteDS, "3304", dayShift, "3304", mMediaservers["1"].PKey, "");
            this.yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, rgB);

            // Two agents and queue 3301 are configured, but the queue facts below expect only key
            // "3303", so neither 3301 nor ring group 3304 may produce a queue entry.
            var agentA = this.yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            var agentB = this.yf.AddAgent(Global.YoursiteDS, 2304, true, true, "2");
            var queue = this.yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");

            // The ring-algorithm overrides are applied to objects obtained after Load, so they
            // have to follow it.
            statsMgr.Load();
            // The as-cast yields null if the lookup is not a RingGroup, and the next line would
            // then throw a NullReferenceException rather than fail an assertion.
            var q = statsMgr.GetRingGroup("1", "3303") as RingGroup;
            q.RingingAlgorithm = jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm.RingAll;
            var rgB_b = statsMgr.GetRingGroup("1", "3304") as RingGroup;
            rgB_b.RingingAlgorithm = jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm.RingAll;

            // Declared dynamic so each section can attach whatever named properties it needs to a
            // fresh ExpandoObject.
            dynamic expected = new dx.ExpandoObject();
            #region [Expected]
            // The reflected name is "RingGroup_RingAll_AnsByEHDU". GetStats receives it and it is
            // reused to label every assertion message.
            var m = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var cResults = GetStats(m);
            #endregion

            // Both checks guard the dereferences that follow. A null DeviceMgr stops the test here
            // with a readable message.
            Assert.IsNotNull(cResults, "Stats is NULL");
            Assert.IsNotNull(cResults.DeviceMgr, "DeviceMgr is NULL");

            #region [do Assert]
            var msg = String.Format("CallScenarioCrediting.{0}", m);
            var iF = cResults.InteractionFacts;
            // The fact count is pinned at 6, so adding or removing a property on the interaction
            // fact type fails here first.
            var resultsDict = iF.ToDictionary(true);
            Assert.IsTrue(resultsDict.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", msg, resultsDict.Count));
            expected = new dx.ExpandoObject();
            expected.InteractionID = iF.InteractionID;
            expected.ANI = "5550100200";
            expected.DNIS = "3303";
            // Start 161712 and end 161826 give a call that lasted 74 seconds end to end.
            expected.StartTime = "20200423 161712";
            expected.EndTime = "20200423 161826";
            expected.CallerID = "J.Sample";
            AssertMock(resultsDict, this, String.Format("{0} InteractionFacts", msg));
            AssertFacts(mCallBible.Facts, resultsDict, this, String.Format("{0} InteractionFacts", msg));
            // The expected object is stored only after both checks on this section have run.
            mCallBible.Facts.Add("InteractionFacts", expected);
            // Each section clears and drops its dictionary so the next fact type starts from a new
            // ToDictionary result.
            iF = null;
            resultsDict.Clear();
            resultsDict = null;

            CustomerFacts cFact = cResults.CustomerFacts;
            resultsDict = cFact.ToDictionary();
            // A populated InteractionKey is required before its value is copied into the expected
            // object.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // Thirteen properties are pinned for customer facts.
            Assert.IsTrue(resultsDict.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", msg, resultsDict.Count));
            expected = new dx.ExpandoObject();
            expected.InteractionKey = cFact.InteractionKey;
            expected.CallerNumber = "5550100200";
            expected.IsInternal = false;
            // The other party is 6306, the extension that appears with ACD counts in the device
            // facts below.
            expected.OtherPartyDN = "6306";
            expected.GlobalCallID = "3B45F580D65B0051F38F";
            expected.OfferedTimeStamp = "20200423 161712";
            // The answer comes 11 seconds after the offer (161712 to 161723), the same 11 expected
            // as TimeToAnswer in the queue facts.
            expected.AnsweredTimeStamp = "20200423 161723";
            expected.CompletedTimeStamp = "20200423 161826";
            // DateKey and TimeKey are the two halves of OfferedTimeStamp "20200423 161712",
            // written as integers.
            expected.DateKey = 20200423;
            expected.TimeKey = 161712;
            AssertMock(resultsDict, this, String.Format("{0} CustomerFacts", msg));
            AssertFacts(mCallBible.Facts, resultsDict, this, String.Format("{0} CustomerFacts", msg));
            mCallBible.Facts.Add("CustomerFacts", expected);
            cFact = null;
            resultsDict.Clear();
            resultsDict = null;

            var qFacts = cResults.QueueFacts;
            // Exactly one queue key must be present, and it must be the ring group 3303 rather
            // than queue 3301.
            Assert.AreEqual(qFacts.Count, 1, "allQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(3303)");
            // Queue facts are nested by queue ID and then by an inner key, so one queue can hold
            // several fact rows. Each row under 3303 gets the same checks.
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> kvpQN in qFacts)
            {
                if (kvpQN.Key == "3303")
                {
                    foreach (KeyValuePair<string, QueueFacts> item in kvpQN.Value)
                    {
                        QueueFacts qFact = item.Value;

                        resultsDict = qFact.ToDictionary();
                        if (kvpQN.Key == "3303")
                        {
                            // Thirty-six properties are pinned for each queue fact.
                            Assert.IsTrue(resultsDict.Count == 36, String.Format("{0} QueueFacts Property Count has changed [{1}]", msg, resultsDict.Count));
                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                            expected = new dx.ExpandoObject();
                            expected.QueueInteractionKey = qFact.QueueInteractionKey;
                            expected.InteractionKey = qFact.InteractionKey;
                            // GlobalCallID is copied from the fact itself, so its actual value is
                            // not pinned here. The customer facts pin it.
                            expected.GlobalCallID = qFact.GlobalCallID;
                            expected.NodeID = "1";
                            expected.QueueID = "3303";
                            expected.AnswerCount = 1;
                            // 11 seconds is the offer-to-answer gap: 161723 minus 161712.
                            expected.TimeToAnswer = 11;
                            expected.DateKey = 20200423;
                            expected.TimeKey = 161712;
                            AssertMock(resultsDict, this, String.Format("{0} QueueFacts {1}", msg, kvpQN.Key));
                            AssertFacts(mCallBible.Facts, resultsDict, this, String.Format("{0} QueueFacts {1}", msg, kvpQN.Key));
                            resultsDict.Clear();
                            resultsDict = null;
                        }
                    }
                }
            }

            // The merged view is keyed by queue ID alone, one QueueFacts per key, and must also
            // hold only 3303.
            var mergedQueueFacts = cResults.MergedQueueFacts;
            Assert.AreEqual(mergedQueueFacts.Count, 1, "MergedQueueFacts.Count");
            Assert.IsTrue(mergedQueueFacts.ContainsKey("3303"), "MergedQueueFacts.ContainsKey(3303)");
            // Captures the merged queue fact's key so the merged device facts below can be
            // expected to point at this same row.
            Guid qf = Guid.Empty;
            foreach (KeyValuePair<string, QueueFacts> item in mergedQueueFacts)
            {
                if (item.Key == "3303")
                {
                    QueueFacts qFact = item.Value;
                    resultsDict = qFact.ToDictionary();
                    Assert.IsTrue(resultsDict.Count == 36, String.Format("{0} QueueFacts Property Count has changed [{1}]", msg, resultsDict.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                    // Set only inside the 3303 branch. The preceding ContainsKey assertion ensures
                    // that branch runs, so qf is not left empty.
                    qf = qFact.QueueInteractionKey;
                    expected = new dx.ExpandoObject();
                    expected.QueueInteractionKey = qFact.QueueInteractionKey;
                    expected.InteractionKey = qFact.InteractionKey;
                    // Unlike the per-queue check above, GlobalCallID is not copied into this
                    // expected object.
                    expected.NodeID = "1";
                    expected.QueueID = "3303";
                    expected.AnswerCount = 1;
                    expected.TimeToAnswer = 11;
                    expected.DateKey = 20200423;
                    expected.TimeKey = 161712;
                    AssertMock(resultsDict, this, String.Format("{0} QueueFacts", msg));
                    AssertFacts(mCallBible.Facts, resultsDict, this, String.Format("{0} QueueFacts", msg));
                    // Only this merged queue expectation is recorded under "QueueFacts". The
                    // per-queue loop records nothing.
                    mCallBible.Facts.Add("QueueFacts", expected);
                    resultsDict.Clear();
                    resultsDict = null;
                }
            }

            var dFacts = cResults.DeviceFacts;
            // Three device entries are expected, one per extension, with one fact row each.
            // Nothing is expected for the messaging ports or the agents.
            Assert.AreEqual(dFacts.Count, 3, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("6306"), "AllDevicesFacts.ContainsKey(2304)");
            Assert.AreEqual(dFacts["6306"].Values.Count, 1, "AllDevicesFacts[6306].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("6303"), "AllDevicesFacts.ContainsKey(2304)");
            Assert.AreEqual(dFacts["6303"].Values.Count, 1, "AllDevicesFacts[6303].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("6304"), "AllDevicesFacts.ContainsKey(2304)");
            Assert.AreEqual(dFacts["6304"].Values.Count, 1, "AllDevicesFacts[6304].Values.Count");

            // Each branch reads the row directly from dFacts by device ID. Because every inner
            // dictionary holds exactly one value, ElementAt(0) is unambiguous.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvpDN in dFacts)
            {
                if (kvpDN.Key == "6306")
                {
                    DeviceFacts dFact = dFacts["6306"].Values.ElementAt(0);
                    resultsDict = dFact.ToDictionary();
                    // Sixty-seven properties are pinned for every device fact, answered or only
                    // rung.
                    Assert.IsTrue(resultsDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", msg, resultsDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    expected = new dx.ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID are copied from the fact, so only their
                    // presence in the dictionary matters here, not a fixed value.
                    expected.OtherPartyDN = dFact.OtherPartyDN;
                    expected.GlobalCallID = dFact.GlobalCallID;
                    expected.NodeID = "1";
                    expected.DeviceID = "6306";
                    expected.DateKey = 20200423;
                    expected.ACDCount = 1;
                    // ACDDuration 63 runs from the answer at 161723 to completion at 161826.
                    expected.ACDDuration = 63;
                    // ACDRingingTime 10 runs from this device's TimeKey 161713 to the answer at
                    // 161723, one second shorter than the ring group's 11.
                    expected.ACDRingingTime = 10;
                    expected.TimeKey = 161713; // one second after
                    expected.CompleteTimeStamp = "20200423 161826";
                    expected.HangupTimeStamp = "20200423 161826";
                    AssertMock(resultsDict, this, String.Format("{0} DeviceFacts {1}", msg, kvpDN.Key));
                    AssertFacts(mCallBible.Facts, resultsDict, this, String.Format("{0} DeviceFacts {1}", msg, kvpDN.Key));
                    resultsDict.Clear();
                    resultsDict = null;
                }
                // 6303 is the member of ring group 3304. It is credited as ring-all ringing, not
                // ACD, and ends when the call is answered.
                if (kvpDN.Key == "6303")
                {
                    DeviceFacts dFact = dFacts["6303"].Values.ElementAt(0);
                    resultsDict = dFact.ToDictionary();
                    Assert.IsTrue(resultsDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", msg, resultsDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    expected = new dx.ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;
                    expected.OtherPartyDN = dFact.OtherPartyDN;
                    expected.GlobalCallID = dFact.GlobalCallID;
                    expected.NodeID = "1";
                    expected.DeviceID = "6303";
                    expected.DateKey = 20200423;
                    expected.RingGroupRingAllCount = 1;
                    // Ringing 11 equals 161723 minus 161712, the full offer-to-answer gap.
                    expected.RingGroupRingAllRinging = 11;
                    // This completion time equals the customer AnsweredTimeStamp, so the rung
                    // member closes the moment 6306 picks up.
                    expected.CompleteTimeStamp = "20200423 161723";
                    expected.TimeKey = 161712;
                    AssertMock(resultsDict, this, String.Format("{0} DeviceFacts {1}", msg, kvpDN.Key));
                    AssertFacts(mCallBible.Facts, resultsDict, this, String.Format("{0} DeviceFacts {1}", msg, kvpDN.Key));
                    resultsDict.Clear();
                    resultsDict = null;
                }
                // 6304 is the member of ring group 3303 and is expected to match 6303 field for
                // field apart from DeviceID.
                if (kvpDN.Key == "6304")
                {
                    DeviceFacts dFact = dFacts["6304"].Values.ElementAt(0);
                    resultsDict = dFact.ToDictionary();
                    Assert.IsTrue(resultsDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", msg, resultsDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    expected = new dx.ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;
                    expected.OtherPartyDN = dFact.OtherPartyDN;
                    expected.GlobalCallID = dFact.GlobalCallID;
                    expected.NodeID = "1";
                    expected.DeviceID = "6304";
                    expected.DateKey = 20200423;
                    expected.RingGroupRingAllCount = 1;
                    expected.RingGroupRingAllRinging = 11;
                    expected.CompleteTimeStamp = "20200423 161723";
                    expected.TimeKey = 161712;
                    AssertMock(resultsDict, this, String.Format("{0} DeviceFacts {1}", msg, kvpDN.Key));
                    AssertFacts(mCallBible.Facts, resultsDict, this, String.Format("{0} DeviceFacts {1}", msg, kvpDN.Key));
                    resultsDict.Clear();
                    resultsDict = null;
                }
            }
            // The merged device facts are a flat list rather than a dictionary, so the device IDs
            // are located with Find.
            List<DeviceFacts> mDFacts = cResults.MergedDeviceFacts;
            Assert.AreEqual(mDFacts.Count, 3, "MergedDevicesFacts.Count");
            // List.Find returns null when no item matches, so each IsNotNull proves that device ID
            // is in the list.
            Assert.IsNotNull(mDFacts.Find(delegate(DeviceFacts item) { return (item.DeviceID == "6306"); }));
            Assert.IsNotNull(mDFacts.Find(delegate(DeviceFacts item) { return (item.DeviceID == "6303"); }));
            Assert.IsNotNull(mDFacts.Find(delegate(DeviceFacts item) { return (item.DeviceID == "6304"); }));
            // The same expectations as the per-device section are checked, except that
            // QueueInteractionKey must equal qf from the merged queue fact.
            foreach (DeviceFacts dFact in mDFacts)
            {
                if (dFact.DeviceID == "6306")
                {
                    resultsDict = dFact.ToDictionary();
                    Assert.IsTrue(resultsDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", msg, resultsDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    expected = new dx.ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    // Every merged device row, answering or rung, must reference the single merged
                    // queue row for 3303.
                    expected.QueueInteractionKey = qf;
                    expected.NodeID = "1";
                    expected.DeviceID = "6306";
                    expected.DateKey = 20200423;
                    expected.ACDCount = 1;
                    expected.ACDDuration = 63;
                    expected.ACDRingingTime = 10;
                    expected.TimeKey = 161713; // one second after
                    expected.CompleteTimeStamp = "20200423 161826";
                    expected.HangupTimeStamp = "20200423 161826";
                    AssertMock(resultsDict, this, String.Format("{0} MergedDeviceFacts {1}", msg, dFact.DeviceID));
                    AssertFacts(mCallBible.Facts, resultsDict, this, String.Format("{0} MergedDeviceFacts {1}", msg, dFact.DeviceID));
                    // Record keys follow device ID, not list order: 6306 is always "DeviceFacts1",
                    // 6303 "DeviceFacts2" and 6304 "DeviceFacts3".
                    mCallBible.Facts.Add("DeviceFacts1", expected);
                    resultsDict.Clear();
                    resultsDict = null;
                }
                if (dFact.DeviceID == "6303")
                {
                    resultsDict = dFact.ToDictionary();
                    Assert.IsTrue(resultsDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", msg, resultsDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    expected = new dx.ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = qf;
                    expected.NodeID = "1";
                    expected.DeviceID = "6303";
                    expected.DateKey = 20200423;
                    expected.RingGroupRingAllCount = 1;
                    expected.RingGroupRingAllRinging = 11;
                    expected.CompleteTimeStamp = "20200423 161723";
                    expected.TimeKey = 161712;
                    AssertMock(resultsDict, this, String.Format("{0} MergedDeviceFacts {1}", msg, dFact.DeviceID));
                    AssertFacts(mCallBible.Facts, resultsDict, this, String.Format("{0} MergedDeviceFacts {1}", msg, dFact.DeviceID));
                    // Stored after this device's checks, using the same 11-second ring-all figures
                    // as the per-device section.
                    mCallBible.Facts.Add("DeviceFacts2", expected);
                    resultsDict.Clear();
                    resultsDict = null;
                }
                if (dFact.DeviceID == "6304")
                {
                    resultsDict = dFact.ToDictionary();
                    Assert.IsTrue(resultsDict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", msg, resultsDict.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    expected = new dx.ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.QueueInteractionKey = qf;
                    expected.NodeID = "1";
                    expected.DeviceID = "6304";
                    expected.DateKey = 20200423;
                    expected.RingGroupRingAllCount = 1;
                    expected.RingGroupRingAllRinging =  11;
                    expected.CompleteTimeStamp ="20200423 161723";
                    expected.TimeKey = 161712;
                    AssertMock(resultsDict, this, String.Format("{0} MergedDeviceFacts {1}", msg, dFact.DeviceID));
                    AssertFacts(mCallBible.Facts, resultsDict, this, String.Format("{0} MergedDeviceFacts {1}", msg, dFact.DeviceID));
                    // The last record completes the set in mCallBible.Facts: the interaction,
                    // customer and queue facts plus three device facts.
                    mCallBible.Facts.Add("DeviceFacts3", expected);
                    resultsDict.Clear();
                    resultsDict = null;
                }
            }
            #endregion
        }
    }
}
