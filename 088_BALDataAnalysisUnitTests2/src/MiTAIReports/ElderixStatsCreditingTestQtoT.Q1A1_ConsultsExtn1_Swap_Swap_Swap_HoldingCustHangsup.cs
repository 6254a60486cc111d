/*
 * Checks the statistics produced for one recorded call: a queued customer call answered by agent
 * 2301, who consults extension 6303, swaps between the parties three times, and then the held
 * customer hangs up. The test registers the devices, loads the stats manager and fetches the
 * computed stats by the test's own method name. It then walks five fact groups in turn:
 * interaction, customer, queue, per-device legs and merged device facts. For each one it converts
 * the fact to a property dictionary, pins the property count, builds an ExpandoObject of expected
 * values and passes both to AssertMock and AssertFacts. The expected objects for the interaction,
 * customer, queue and merged device facts are also stored in mCallBible.Facts.
 */
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// The method name doubles as the scenario key, because GetStats is called with
        /// MethodBase.GetCurrentMethod().Name. Renaming the method changes which recorded call is
        /// loaded.
        /// </summary>
        [Test]
        public void Q1A1_ConsultsExtn1_Swap_Swap_Swap_HoldingCustHangsup()
        {
            // Both agents are registered on node "2". That node is the NodeID later expected for
            // device 2301.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            // Two queues are set up on the same media server, but only 3301 is expected to produce
            // queue facts; 3302 must stay absent, as the count of 1 below enforces.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");
            // Extension 6303 sits on node "1", which matches the NodeID expected for its device
            // facts further down.
            yf.AddExtn(Global.YoursiteDS, "1", "6303");
            // Load runs after every device and queue has been added, so the stats manager sees the
            // full configuration before GetStats builds facts from it.
            statsMgr.Load();

            string testName = MethodBase.GetCurrentMethod().Name;

            // A null result would make every later dereference throw, so the not-null assert fails
            // the test early with a clear cause.
            MitaiCallStats pStats = this.GetStats(testName, null);
            Assert.IsNotNull(pStats);

            string debugInfo = string.Format("CallScenarioCrediting.{0}", testName);
            dynamic debugOject;
            Dictionary<string, string> props;

            InteractionFacts iFact = pStats.InteractionFacts;
            // The count of 6 matches the six expected members set below. If a property is added to
            // InteractionFacts, this assert fails until the expected set and count are updated.
            props = iFact.ToDictionary(true);
            Assert.IsTrue(props.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", debugInfo, props.Count));
            debugOject = new ExpandoObject();
            // Key values are copied from the actual fact rather than hard-coded, because generated
            // GUIDs differ per run; only their presence is compared.
            debugOject.InteractionID = iFact.InteractionID;
            debugOject.ANI = "5551230000";
            debugOject.DNIS = "3301";
            // The interaction spans 12:46:25 to 12:51:05, the same end time as the completion of
            // both device legs below.
            debugOject.StartTime = "20200430 124625";
            debugOject.EndTime = "20200430 125105";
            debugOject.CallerID = "J.Sample";
            AssertMock(this, props, debugOject, string.Format("{0} InteractionFacts", debugInfo));
            AssertFacts(this, props, debugOject, string.Format("{0} InteractionFacts", debugInfo));
            // Expected objects are collected in mCallBible.Facts under fixed keys; the per-leg
            // device objects further down are not added, only the merged ones.
            mCallBible.Facts.Add("InteractionFacts", debugOject);
            iFact = null;
            props.Clear();
            props = null;

            CustomerFacts cFact = pStats.CustomerFacts;
            props = cFact.ToDictionary();

            // A non-empty InteractionKey is the only check made on the key itself; its exact value
            // comes from the fact.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");

            Assert.IsTrue(props.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", debugInfo, props.Count));
            debugOject = new ExpandoObject();
            debugOject.InteractionKey = cFact.InteractionKey;
            debugOject.CallerNumber = "5551230000";
            debugOject.IsInternal = false;
            debugOject.OtherPartyDN = "2301";
            debugOject.GlobalCallID = "E65DAB6BB9020001974C";
            // Three holds totalling 74 seconds belong to the customer; the same 3 and 74 reappear
            // as ACDHoldCount/ACDHoldDuration and CustomerHoldCount/CustomerHoldDuration on agent
            // 2301.
            debugOject.HoldCount = 3;
            debugOject.HoldDuration = 74;
            debugOject.OfferedTimeStamp = "20200430 124625";
            // Offered at 12:46:25 and answered at 12:46:30 gives the queue TimeToAnswer of 5
            // seconds expected below.
            debugOject.AnsweredTimeStamp = "20200430 124630";
            debugOject.CompletedTimeStamp = "20200430 125057";
            // The customer hangs up at 12:50:57, eight seconds before the interaction and device
            // legs complete at 12:51:05.
            debugOject.HangUpTimeStamp = "20200430 125057";
            debugOject.DateKey = 20200430;
            debugOject.TimeKey = 124625;
            AssertMock(this, props, debugOject, string.Format("{0} CustomerFacts", debugInfo));
            AssertFacts(this, props, debugOject, string.Format("{0} CustomerFacts", debugInfo));
            mCallBible.Facts.Add("CustomerFacts", debugOject);
            cFact = null;
            props.Clear();
            props = null;

            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = pStats.QueueFacts;
            // QueueFacts is keyed by queue ID and then by an inner key; exactly one queue, 3301,
            // must appear.
            Assert.AreEqual(allQueueFacts.Count, 1, "allQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3303)");
            foreach (var queueFact in allQueueFacts)
            {
                if (queueFact.Key == "3301")
                {
                    foreach (var prop in queueFact.Value)
                    {
                        QueueFacts qFact = prop.Value;

                        props = qFact.ToDictionary();

                        if (queueFact.Key == "3301")
                        {
                            // Each QueueFacts is pinned at 36 properties, so any new property
                            // breaks this assert until the count is raised.
                            Assert.IsTrue(props.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", debugInfo, props.Count));
                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                            debugOject = new ExpandoObject();
                            debugOject.QueueInteractionKey = qFact.QueueInteractionKey;
                            debugOject.InteractionKey = qFact.InteractionKey;
                            debugOject.GlobalCallID = qFact.GlobalCallID;
                            debugOject.NodeID = "1";
                            debugOject.QueueID = "3301";
                            debugOject.AnswerCount = 1;
                            // TimeToAnswer 5 is 12:46:30 minus 12:46:25, the customer's answered
                            // and offered times.
                            debugOject.TimeToAnswer = 5;
                            debugOject.DateKey = 20200430;
                            debugOject.TimeKey = 124625;
                            // The answering group and the group-1 offer are both expected as "3",
                            // with the group-1 offer at the call's offered time of 12:46:25.
                            debugOject.AnsweringAgentGroup = "3";
                            debugOject.AgentGroup1 = "3";
                            debugOject.OfferedToAgentGroup1TimeStamp = "20200430 124625";
                            AssertMock(this, props, debugOject, string.Format("{0} QueueFacts {1}", debugInfo, queueFact.Key));
                            AssertFacts(this, props, debugOject, string.Format("{0} QueueFacts {1}", debugInfo, queueFact.Key));
                            // Only queue 3301 reaches this Add, so a single "QueueFacts" entry is
                            // stored when that queue holds one fact.
                            mCallBible.Facts.Add("QueueFacts", debugOject);
                            props.Clear();
                            props = null;
                        }
                    }
                }
            }

            Dictionary<string, Dictionary<string, DeviceFacts>> allDeviceFacts = pStats.DeviceFacts;
            // Device facts are keyed by device ID and then by leg; 2301 must have two legs and
            // 6303 one.
            Assert.AreEqual(allDeviceFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(allDeviceFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(allDeviceFacts["2301"].Values.Count, 2, "AllDevicesFacts[2301].Values.Count");

            Assert.IsTrue(allDeviceFacts.ContainsKey("6303"), "AllDevicesFacts.ContainsKey(6303)");
            Assert.AreEqual(allDeviceFacts["6303"].Values.Count, 1, "AllDevicesFacts[6303].Values.Count");

            foreach (var dfact in allDeviceFacts)
            {
                if (dfact.Key == "2301")
                {
                    DeviceFacts fact;
                    // The test relies on leg order: element 0 is the ACD answer leg and element 1
                    // is the consult transfer out.
                    fact = allDeviceFacts["2301"].Values.ElementAt(0);
                    props = fact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", debugInfo, props.Count));
                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The ACD leg came through the queue, so it must carry a QueueInteractionKey;
                    // the consult legs below must not.
                    Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    debugOject = new ExpandoObject();
                    debugOject.DeviceInteractionKey = fact.DeviceInteractionKey;
                    debugOject.InteractionKey = fact.InteractionKey;
                    debugOject.QueueInteractionKey = fact.QueueInteractionKey;
                    debugOject.OtherPartyDN = fact.OtherPartyDN;
                    debugOject.GlobalCallID = fact.GlobalCallID;
                    debugOject.NodeID = "2";
                    debugOject.DeviceID = "2301";
                    debugOject.DateKey = 20200430;

                    debugOject.ACDCount = 1;
                    // ACDDuration 267 runs from the 12:46:30 answer to the 12:50:57 customer
                    // hangup, that is 4 minutes 27 seconds.
                    debugOject.ACDDuration = 267;
                    // The leg starts at 12:46:26 (TimeKey 124626) and is answered at 12:46:30,
                    // giving the 4 seconds of ringing.
                    debugOject.ACDRingingTime = 4;
                    debugOject.ACDHoldCount = 3;
                    debugOject.ACDHoldDuration = 74;

                    debugOject.TimeKey = 124626;
                    debugOject.CustomerHoldCount = 3;
                    debugOject.CustomerHoldDuration = 74;
                    // One wrap-up timer of 30 seconds is credited to the ACD leg, not to the
                    // consult leg.
                    debugOject.WorkTimerCount = 1;
                    debugOject.WorkTimerDuration = 30;
                    debugOject.CompleteTimeStamp = "20200430 125105";
                    AssertMock(this, props, debugOject, string.Format("{0} DeviceFacts {1} Leg {2}", debugInfo, dfact.Key, 0));
                    AssertFacts(this, props, debugOject, string.Format("{0} DeviceFacts {1} Leg {2}", debugInfo, dfact.Key, 0));
                    props.Clear();
                    props = null;

                    // The second 2301 leg is the consultation placed at 12:48:58 toward 6303.
                    fact = allDeviceFacts["2301"].Values.ElementAt(1);
                    props = fact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", debugInfo, props.Count));
                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // A consult call does not pass through a queue, so its QueueInteractionKey
                    // must be the empty GUID.
                    Assert.IsTrue(fact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKe27y == Guid.Empty");
                    debugOject = new ExpandoObject();
                    debugOject.DeviceInteractionKey = fact.DeviceInteractionKey;
                    debugOject.InteractionKey = fact.InteractionKey;
                    debugOject.QueueInteractionKey = fact.QueueInteractionKey;
                    debugOject.OtherPartyDN = fact.OtherPartyDN;
                    debugOject.GlobalCallID = fact.GlobalCallID;
                    debugOject.NodeID = "2";
                    debugOject.DeviceID = "2301";
                    debugOject.DateKey = 20200430;
                    debugOject.TransferOutCount = 1;
                    // Dialling takes 2 seconds, so the consult starts 2 seconds after the leg's
                    // 12:48:58 start.
                    debugOject.TransferOutDialTime = 2;
                    debugOject.TransferOutConsultDuration = 72;
                    debugOject.TransferOutConsultHoldCount = 2;
                    // Of the three customer holds, two, totalling 45 seconds, fall inside the
                    // consult and are also credited as consult holds.
                    debugOject.TransferOutConsultHoldDuration = 45;

                    // TransferOutToDevice here and TransferInFromDevice on 6303 are numbers that
                    // point at each other, linking the two sides of the consult.
                    debugOject.TransferOutToDevice = 6303;
                    debugOject.TimeKey = 124858;
                    debugOject.CompleteTimeStamp = "20200430 125105";
                    AssertMock(this, props, debugOject, string.Format("{0} DeviceFacts {1} Leg {2}", debugInfo, dfact.Key, 1));
                    AssertFacts(this, props, debugOject, string.Format("{0} DeviceFacts {1} Leg {2}", debugInfo, dfact.Key, 1));
                    props.Clear();
                    props = null;
                }

                if (dfact.Key == "6303")
                {
                    DeviceFacts fact;
                    fact = allDeviceFacts["6303"].Values.ElementAt(0);
                    props = fact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", debugInfo, props.Count));
                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The extension's leg is a direct consult, so it carries no queue key.
                    Assert.IsTrue(fact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    debugOject = new ExpandoObject();
                    debugOject.DeviceInteractionKey = fact.DeviceInteractionKey;
                    debugOject.InteractionKey = fact.InteractionKey;
                    debugOject.QueueInteractionKey = fact.QueueInteractionKey;
                    debugOject.OtherPartyDN = fact.OtherPartyDN;
                    debugOject.GlobalCallID = fact.GlobalCallID;
                    debugOject.NodeID = "1";
                    debugOject.DeviceID = "6303";
                    debugOject.DateKey = 20200430;
                    debugOject.NonACDCount = 1;
                    // The leg starts at 12:48:58 and rings 2 seconds until 12:49:00; 125 seconds
                    // of talk then end at 12:51:05, the leg's completion and hangup time.
                    debugOject.NonACDDuration = 125;
                    debugOject.NonACDRingingTime = 2;
                    debugOject.TransferInCount = 1;
                    // 117 seconds from the 12:49:00 answer reach 12:50:57, the customer's hangup;
                    // the Non-ACD duration runs on to 12:51:05.
                    debugOject.TransferInConsultDuration = 117;
                    debugOject.TransferInFromDevice = 2301;
                    debugOject.CompleteTimeStamp = "20200430 125105";
                    debugOject.HangupTimeStamp = "20200430 125105";
                    debugOject.TimeKey = 124858;
                    AssertMock(this, props, debugOject, string.Format("{0} DeviceFacts {1} Leg {2}", debugInfo, dfact.Key, 0));
                    AssertFacts(this, props, debugOject, string.Format("{0} DeviceFacts {1} Leg {2}", debugInfo, dfact.Key, 0));
                    props.Clear();
                    props = null;
                }
            }

            // Merged facts fold each device's legs into one DeviceFacts per device, so there are
            // two entries for two devices.
            List<DeviceFacts> mergedDeviceFacts = pStats.MergedDeviceFacts;
            Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2301"));
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "6303"));
            foreach (DeviceFacts fact in mergedDeviceFacts)
            {
                if (fact.DeviceID == "2301")
                {
                    props = fact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", debugInfo, props.Count));
                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 2301 fact keeps the queue key of its ACD leg even though its
                    // consult leg had none.
                    Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    debugOject = new ExpandoObject();
                    debugOject.DeviceInteractionKey = fact.DeviceInteractionKey;
                    debugOject.InteractionKey = fact.InteractionKey;
                    debugOject.QueueInteractionKey = fact.QueueInteractionKey;
                    debugOject.NodeID = "2";
                    debugOject.DeviceID = "2301";
                    debugOject.DateKey = 20200430;
                    // The expected ACD values here repeat those of leg 0 unchanged.
                    debugOject.ACDCount = 1;
                    debugOject.ACDDuration = 267;
                    debugOject.ACDRingingTime = 4;
                    debugOject.ACDHoldCount = 3;
                    debugOject.ACDHoldDuration = 74;
                    debugOject.TimeKey = 124626;
                    debugOject.WorkTimerCount = 1;
                    debugOject.WorkTimerDuration = 30;
                    debugOject.CompleteTimeStamp = "20200430 125105";
                    // The transfer-out values repeat those of leg 1, so the merge must carry both
                    // legs' counters into one record.
                    debugOject.TransferOutCount = 1;
                    debugOject.TransferOutDialTime = 2;
                    debugOject.TransferOutConsultDuration = 72;
                    debugOject.TransferOutConsultHoldCount = 2;
                    debugOject.TransferOutConsultHoldDuration = 45;
                    debugOject.TransferOutToDevice = 6303;
                    // Customer hold totals stay at 3 and 74 after merging, so they are not added
                    // again from the consult leg.
                    debugOject.CustomerHoldDuration = 74;
                    debugOject.CustomerHoldCount = 3;
                    AssertMock(this, props, debugOject, string.Format("{0} MergedDeviceFacts {1}", debugInfo, fact.DeviceID));
                    AssertFacts(this, props, debugOject, string.Format("{0} MergedDeviceFacts {1}", debugInfo, fact.DeviceID));
                    // "DeviceFacts1" and "DeviceFacts2" are keyed by fixed names and not by device
                    // ID, and each branch runs once for its device.
                    mCallBible.Facts.Add("DeviceFacts1", debugOject);
                    props.Clear();
                    props = null;
                }

                if (fact.DeviceID == "6303")
                {
                    props = fact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", debugInfo, props.Count));
                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The single 6303 leg is merged into a fact whose expected values are
                    // identical to that leg, apart from OtherPartyDN and GlobalCallID, which are
                    // not compared here.
                    Assert.IsTrue(fact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    debugOject = new ExpandoObject();
                    debugOject.DeviceInteractionKey = fact.DeviceInteractionKey;
                    debugOject.InteractionKey = fact.InteractionKey;
                    debugOject.QueueInteractionKey = fact.QueueInteractionKey;
                    debugOject.NodeID = "1";
                    debugOject.DeviceID = "6303";
                    debugOject.DateKey = 20200430;
                    debugOject.NonACDCount = 1;
                    debugOject.NonACDDuration = 125;
                    debugOject.NonACDRingingTime = 2;
                    debugOject.TransferInCount = 1;
                    debugOject.TransferInConsultDuration = 117;
                    debugOject.TransferInFromDevice = 2301;
                    debugOject.CompleteTimeStamp = "20200430 125105";
                    debugOject.HangupTimeStamp = "20200430 125105";
                    debugOject.TimeKey = 124858;
                    AssertMock(this, props, debugOject, string.Format("{0} MergedDeviceFacts {1}", debugInfo, fact.DeviceID));
                    AssertFacts(this, props, debugOject, string.Format("{0} MergedDeviceFacts {1}", debugInfo, fact.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts2", debugOject);
                    props.Clear();
                    props = null;
                }
            }
        }
    }
}
