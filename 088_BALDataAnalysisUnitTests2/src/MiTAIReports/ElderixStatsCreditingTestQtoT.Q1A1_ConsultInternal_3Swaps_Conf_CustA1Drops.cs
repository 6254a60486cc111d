/*
 * Checks the statistics for one recorded call scenario against fixed expected values, one fact
 * table at a time. The test registers an agent and a queue, loads the stats manager, then fetches
 * the stats under the test's own method name. The interaction, customer, queue, per-leg device and
 * merged device facts are each turned into a string dictionary. Each is checked for its property
 * count and non-empty keys, then compared with an ExpandoObject of expected values through
 * AssertMock and AssertFacts. The expected objects for the interaction, customer, queue and merged
 * device facts are then added to mCallBible.Facts under their table names.
 */
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using System;
    using System.Collections.Generic;
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using System.Dynamic;
    using System.Linq;

    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The numbers below describe this scenario: the customer call reaches queue 6601 and is
        /// answered by agent 2601. That agent then has three device legs: a queue-answered leg, a
        /// transfer-out consult to 8201, and a conferenced leg.
        /// </summary>
        [Test]
        public void Q1A1_ConsultInternal_3Swaps_Conf_CustA1Drops()
        {
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "6601");
            // Agent 2601 and queue 6601, set up above, are the same keys the device and queue
            // sections look up, so changing either one here means changing those lookups too.
            statsMgr.Load();

            // The method name is read by reflection, so renaming the test changes both the key
            // passed to GetStats and the label prefix used in every failure message.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            MitaiCallStats stats = GetStats(methodName);

            Assert.IsNotNull(stats);

            string prefix = string.Format("CallScenarioCrediting.{0}", methodName);

            dynamic dyn = new ExpandoObject();

            Dictionary<string, string> iFactDictionary = stats.InteractionFacts.ToDictionary(true);
            // The property count check catches a fact type that gains or loses a field; the
            // message reports the new count so the expected value can be updated along with the
            // expected object.
            Assert.IsTrue(iFactDictionary.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", prefix, iFactDictionary.Count));
            dyn = new ExpandoObject();
            // InteractionID is copied from the stats rather than fixed, so its value is not
            // compared against a constant here.
            dyn.InteractionID = stats.InteractionFacts.InteractionID;
            dyn.ANI = "6135805900";
            dyn.DNIS = "6601";
            // Timestamps use a yyyyMMdd HHmmss layout; the call runs from 13:57:02 to 13:59:15,
            // which is 133 seconds.
            dyn.StartTime = "20200505 135702";
            dyn.EndTime = "20200505 135915";
            dyn.CallerID = "ELDERIX";
            AssertMock(iFactDictionary, dyn, string.Format("{0} InteractionFacts", prefix));
            AssertFacts(iFactDictionary, dyn, string.Format("{0} InteractionFacts", prefix));
            mCallBible.Facts.Add("InteractionFacts", dyn);
            iFactDictionary.Clear();
            iFactDictionary = null;

            Dictionary<string, string> cFactDictionary = stats.CustomerFacts.ToDictionary();
            dyn = new ExpandoObject();
            Assert.IsTrue(stats.CustomerFacts.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(cFactDictionary.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", prefix, cFactDictionary.Count));
            // The key is copied from the fact, so the comparison always passes for it; the real
            // check is the Guid.Empty assertion above.
            dyn.InteractionKey = stats.CustomerFacts.InteractionKey;
            dyn.CallerNumber = "6135805900";
            dyn.IsInternal = false;
            dyn.OtherPartyDN = "2601";
            dyn.GlobalCallID = "3B45F580D65B0086A4C6";
            // HoldCount 3 and HoldDuration 41 reappear as the agent's ACD and customer hold values
            // in device leg 0 and in the merged facts, so a change to one must be carried to the
            // others.
            dyn.HoldCount = 3;
            dyn.HoldDuration = 41;
            dyn.OfferedTimeStamp = "20200505 135702";
            // Offered at 13:57:02 and answered at 13:57:08 gives 6 seconds, the same figure
            // expected as the queue TimeToAnswer and the device ACDRingingTime.
            dyn.AnsweredTimeStamp = "20200505 135708";
            dyn.CompletedTimeStamp = "20200505 135909";
            dyn.HangUpTimeStamp = "20200505 135909";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp written as
            // integers, 20200505 and 135702; every table below uses the same date split.
            dyn.DateKey = 20200505;
            dyn.TimeKey = 135702;
            AssertMock(cFactDictionary, dyn, string.Format("{0} CustomerFacts", prefix));
            AssertFacts(cFactDictionary, dyn, string.Format("{0} CustomerFacts", prefix));
            mCallBible.Facts.Add("CustomerFacts", dyn);
            cFactDictionary.Clear();
            cFactDictionary = null;

            Dictionary<string, Dictionary<string, QueueFacts>> qFactsDictionaryWrapper = stats.QueueFacts;
            // Exactly one queue group is allowed, and it must be keyed by the DNIS 6601 expected
            // in the interaction facts.
            Assert.AreEqual(qFactsDictionaryWrapper.Count, 1, "allQueueFacts.Count");
            Assert.IsTrue(qFactsDictionaryWrapper.ContainsKey("6601"), "AllQueueFacts.ContainsKey(6601)");
            // Only the 6601 entry is examined; every QueueFacts in its inner dictionary is
            // compared with the same expected values, and the inner count is not asserted.
            foreach(KeyValuePair<string, Dictionary<string, QueueFacts>> outer in qFactsDictionaryWrapper)
            {
                if (outer.Key == "6601")
                {
                    foreach (KeyValuePair<string, QueueFacts> qFactsKvp in outer.Value)
                    {
                        QueueFacts qFact = qFactsKvp.Value;

                        Dictionary<string, string> qFactDictionary = qFact.ToDictionary();
                        if (outer.Key == "6601")
                        {
                            Assert.IsTrue(qFactDictionary.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", prefix, qFactDictionary.Count));
                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                            dyn = new ExpandoObject();
                            // The two keys and GlobalCallID are copied from the fact, so only the
                            // remaining fields are really compared; the keys are checked just
                            // above for being non-empty.
                            dyn.QueueInteractionKey = qFact.QueueInteractionKey;
                            dyn.InteractionKey = qFact.InteractionKey;
                            dyn.GlobalCallID = qFact.GlobalCallID;
                            dyn.NodeID = "1";
                            dyn.QueueID = "6601";
                            dyn.AnswerCount = 1;
                            dyn.TimeToAnswer = 6;
                            dyn.AnsweringAgentGroup = "161";
                            dyn.AgentGroup1 = "161";
                            dyn.OfferedToAgentGroup1TimeStamp = "20200505 135702";
                            dyn.DateKey = 20200505;
                            dyn.TimeKey = 135702;
                            AssertMock(qFactDictionary, dyn, string.Format("{0} QueueFacts {1}", prefix, outer.Key));
                            AssertFacts(qFactDictionary, dyn, string.Format("{0} QueueFacts {1}", prefix, outer.Key));
                            mCallBible.Facts.Add("QueueFacts", dyn);
                            qFactDictionary.Clear();
                            qFactDictionary = null;
                        }
                    }
                }
            }

            Dictionary<string, Dictionary<string, DeviceFacts>> dFactsDictionaryWrapper = stats.DeviceFacts;
            // Only device 2601 may appear, and it must hold exactly three legs.
            Assert.AreEqual(dFactsDictionaryWrapper.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(dFactsDictionaryWrapper.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            // The three legs are read by position with ElementAt, so each leg's expectations
            // depend on the order in which the inner dictionary's Values yields them.
            Assert.AreEqual(dFactsDictionaryWrapper["2601"].Values.Count, 3, "AllDevicesFacts[2601].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> outer in dFactsDictionaryWrapper)
            {
                if (outer.Key == "2601")
                {
                    DeviceFacts dFact = dFactsDictionaryWrapper["2601"].Values.ElementAt(0);
                    Dictionary<string, string> dFactDictionary = dFact.ToDictionary();
                    Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", prefix, dFactDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    dyn = new ExpandoObject();
                    dyn.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dyn.InteractionKey = dFact.InteractionKey;
                    dyn.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN 8201 matches the TransferOutToDevice expected in leg 1, while
                    // GlobalCallID matches the customer call's ID.
                    dyn.OtherPartyDN = "8201";
                    dyn.GlobalCallID = "3B45F580D65B0086A4C6";
                    dyn.NodeID = "2";
                    dyn.DeviceID = "2601";
                    dyn.ACDCount = 1;
                    // ACDDuration 127 runs from the answer at 13:57:08 to completion at 13:59:15,
                    // which is two minutes seven seconds.
                    dyn.ACDDuration = 127;
                    dyn.ACDRingingTime = 6;
                    dyn.WorkTimerCount = 1;
                    dyn.WorkTimerDuration = 20;
                    dyn.ACDHoldCount = 3;
                    dyn.ACDHoldDuration = 41;
                    dyn.CustomerHoldDuration = 41;
                    dyn.CustomerHoldCount = 3;
                    dyn.CompleteTimeStamp = "20200505 135915";
                    dyn.HangupTimeStamp = "20200505 135915";
                    dyn.TimeKey = 135702;
                    dyn.DateKey = 20200505;
                    AssertMock(dFactDictionary, dyn, string.Format("{0} DeviceFacts {1} Leg {2}", prefix, outer.Key, 0));
                    AssertFacts(dFactDictionary, dyn, string.Format("{0} DeviceFacts {1} Leg {2}", prefix, outer.Key, 0));
                    dFactDictionary.Clear();
                    dFactDictionary = null;

                    dFact = dFactsDictionaryWrapper["2601"].Values.ElementAt(1);
                    dFactDictionary = dFact.ToDictionary();
                    Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", prefix, dFactDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Only leg 0 carries a queue key; legs 1 and 2 must have an empty
                    // QueueInteractionKey.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dyn = new ExpandoObject();
                    dyn.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dyn.InteractionKey = dFact.InteractionKey;
                    dyn.QueueInteractionKey = dFact.QueueInteractionKey;
                    dyn.OtherPartyDN = "8201";
                    // Leg 1 has its own GlobalCallID, unlike leg 0, which shares the customer's.
                    // It carries only the transfer-out consult counters toward 8201, starting at
                    // 13:57:39.
                    dyn.GlobalCallID = "E65DAB6BB9020079B2D2";
                    dyn.NodeID = "2";
                    dyn.DeviceID = "2601";
                    dyn.TransferOutCount = 1;
                    dyn.TransferOutDialTime = 5;
                    dyn.TransferOutConsultDuration = 35;
                    dyn.TransferOutConsultHoldCount = 2;
                    dyn.TransferOutConsultHoldDuration = 24;
                    dyn.TransferOutToDevice = 8201;
                    dyn.CompleteTimeStamp = "20200505 135844";
                    dyn.TimeKey = 135739;
                    dyn.DateKey = 20200505;
                    AssertMock(dFactDictionary, dyn, string.Format("{0} DeviceFacts {1} Leg {2}", prefix, outer.Key, 1));
                    AssertFacts(dFactDictionary, dyn, string.Format("{0} DeviceFacts {1} Leg {2}", prefix, outer.Key, 1));
                    dFactDictionary.Clear();
                    dFactDictionary = null;

                    dFact = dFactsDictionaryWrapper["2601"].Values.ElementAt(2);
                    dFactDictionary = dFact.ToDictionary();
                    Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", prefix, dFactDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dyn = new ExpandoObject();
                    dyn.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dyn.InteractionKey = dFact.InteractionKey;
                    dyn.QueueInteractionKey = dFact.QueueInteractionKey;
                    dyn.OtherPartyDN = "8201";
                    // Leg 2 has a third GlobalCallID and carries the conference result and
                    // conference initiator counters, starting at 13:58:43 and ending with leg 0 at
                    // 13:59:15.
                    dyn.GlobalCallID = "E65DAB6BB9020079B7CA";
                    dyn.NodeID = "2";
                    dyn.DeviceID = "2601";
                    dyn.TransferOutResultIsConferenced = 1;
                    dyn.ConferenceInitiatorDuration = 25;
                    dyn.ConferenceInitiatorCount = 1;
                    dyn.CompleteTimeStamp = "20200505 135915";
                    dyn.HangupTimeStamp = "20200505 135915";
                    dyn.TimeKey = 135843;
                    dyn.DateKey = 20200505;
                    AssertMock(dFactDictionary, dyn, string.Format("{0} DeviceFacts {1} Leg {2}", prefix, outer.Key, 2));
                    AssertFacts(dFactDictionary, dyn, string.Format("{0} DeviceFacts {1} Leg {2}", prefix, outer.Key, 2));
                    dFactDictionary.Clear();
                    dFactDictionary = null;
                }
            }

            List<DeviceFacts> mergedDeviceFacts = stats.MergedDeviceFacts;
            // The three legs of 2601 must collapse into exactly one merged entry for that device.
            Assert.AreEqual(mergedDeviceFacts.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2601"));
            foreach (DeviceFacts facts in mergedDeviceFacts)
            {
                if (facts.DeviceID == "2601")
                {
                    Dictionary<string, string> dFactDictionary = facts.ToDictionary();
                    Assert.IsTrue(dFactDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", prefix, dFactDictionary.Count));
                    Assert.IsTrue(facts.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(facts.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(facts.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    // The merged expectation is the union of the three legs. It takes the ACD,
                    // hold and work-timer values from leg 0, the transfer-out values from leg 1
                    // and the conference values from leg 2. TimeKey 135702 comes from leg 0, and
                    // the 13:59:15 completion is shared by legs 0 and 2. Unlike the legs, it sets
                    // no OtherPartyDN or GlobalCallID, and its QueueInteractionKey must be
                    // non-empty, as in leg 0.
                    dyn = new ExpandoObject();
                    dyn.DeviceInteractionKey = facts.DeviceInteractionKey;
                    dyn.InteractionKey = facts.InteractionKey;
                    dyn.QueueInteractionKey = facts.QueueInteractionKey;
                    dyn.NodeID = "2";
                    dyn.DeviceID = "2601";
                    dyn.ACDCount = 1;
                    dyn.ACDDuration = 127;
                    dyn.ACDRingingTime = 6;
                    dyn.ACDHoldCount = 3;
                    dyn.ACDHoldDuration = 41;
                    dyn.CustomerHoldDuration = 41;
                    dyn.CustomerHoldCount = 3;
                    dyn.WorkTimerCount = 1;
                    dyn.WorkTimerDuration = 20;
                    dyn.TransferOutCount = 1;
                    dyn.TransferOutDialTime = 5;
                    dyn.TransferOutConsultDuration = 35;
                    dyn.TransferOutConsultHoldCount = 2;
                    dyn.TransferOutConsultHoldDuration = 24;
                    dyn.TransferOutToDevice = 8201;
                    dyn.TransferOutResultIsConferenced = 1;
                    dyn.ConferenceInitiatorDuration = 25;
                    dyn.ConferenceInitiatorCount = 1;
                    dyn.CompleteTimeStamp = "20200505 135915";
                    dyn.HangupTimeStamp = "20200505 135915";
                    dyn.TimeKey = 135702;
                    dyn.DateKey = 20200505;
                    AssertMock(dFactDictionary, dyn, string.Format("{0} MergedDeviceFacts {1}", prefix, facts.DeviceID));
                    AssertFacts(dFactDictionary, dyn, string.Format("{0} MergedDeviceFacts {1}", prefix, facts.DeviceID));
                    // Only the merged device expectation is stored under DeviceFacts; the per-leg
                    // expectations are checked but not kept.
                    mCallBible.Facts.Add("DeviceFacts", dyn);
                    dFactDictionary.Clear();
                    dFactDictionary = null;
                }
            }
        }
    }
}
