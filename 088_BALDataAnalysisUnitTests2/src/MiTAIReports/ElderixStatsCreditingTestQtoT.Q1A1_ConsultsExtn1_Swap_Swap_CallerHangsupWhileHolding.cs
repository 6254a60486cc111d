/*
 * Checks the statistics produced for one call scenario: a caller on 3301 is answered by agent
 * 2301, who consults extension 6303, and the customer leg ends at 12:42:48, before the consult leg
 * ends at 12:43:01. Setup registers three agents, two path routes and one extension, and loads the
 * device manager. The test then fetches the stats for the scenario named after the method. Each
 * fact group in turn (interaction, customer, queue, per-leg device, merged device) is turned into
 * a dictionary, and its property count is pinned. Its known values are set on an ExpandoObject and
 * passed to AssertMock and AssertFacts. Only the interaction, customer, queue and merged device
 * expectations are kept in mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.Framework.ContactCenterManagement;
using NUnit.Framework;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Expected durations below are differences in seconds between the scenario's timestamps,
        /// so a change to one time usually shifts several fields across fact groups.
        /// </summary>
        [Test]
        public void Q1A1_ConsultsExtn1_Swap_Swap_CallerHangsupWhileHolding()
        {
            // Add the agent 2301
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            // 2302 and 2303 are added, but the device fact count of 2 asserted below requires that
            // neither produces a fact in this scenario.
            yf.AddAgent(Global.YoursiteDS, 2302, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");

            // Add the path routes
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            // Route P302 with 3302 is set up too, yet the queue check requires exactly one queue
            // key, 3301, so this route must stay unused by the scenario.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");
            // Add other extensions
            yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.eDeluxePortableSet);

            ((DeviceMgr)statsMgr).Load();
            // The method's own name is the scenario passed to GetStats and the label in every
            // failure message, so renaming the method changes which scenario is requested.
            var scenario = MethodBase.GetCurrentMethod().Name;

            // All later checks read from this single result; the null assert stops the test before
            // any fact access on a missing result.
            var sellper = GetStats(scenario);
            Assert.IsNotNull(sellper);
            // aux prefixes each assertion message with the scenario, so a failure names both the
            // scenario and the fact group being checked.
            var aux = string.Format("CallScenarioCrediting.{0}", scenario);
            // The dictionary and expando are reused by every block; each block reassigns them
            // before use and clears the dictionary when done.
            Dictionary<string, string> FactCompareDictionary;
            dynamic FactExpandoObject;

            // Check interaction facts
            InteractionFacts iFact = sellper.InteractionFacts;
            FactCompareDictionary = iFact.ToDictionary(true);
            // Pinning the count at 6 makes the test fail when a property is added to or removed
            // from InteractionFacts, so the expectations get revisited.
            Assert.IsTrue(FactCompareDictionary.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", aux, FactCompareDictionary.Count));
            // Check and set our known values
            FactExpandoObject = new ExpandoObject();
            // The ID is copied from the fact itself, so its value is never compared, only carried
            // into the expectation.
            FactExpandoObject.InteractionID = iFact.InteractionID;
            FactExpandoObject.ANI = "5551230000";
            FactExpandoObject.DNIS = "3301";
            FactExpandoObject.StartTime = "20200512 124152";           // When the customer call is received, irrespective of what happens with the call, this is the only time that will be recorded as StartTime
            // EndTime 12:43:01 is when the last device leg completes, the CompleteTimeStamp on
            // every device fact, not the customer hangup at 12:42:48.
            FactExpandoObject.EndTime = "20200512 124301";
            FactExpandoObject.CallerID = "A.Sample";
            // Compare our known values
            AssertMock(FactCompareDictionary, FactExpandoObject, string.Format("{0} InteractionFacts", aux));
            // Copy remaining values from the test case
            AssertFacts(FactCompareDictionary, FactExpandoObject, string.Format("{0} InteractionFacts", aux));
            // Check our fact
            mCallBible.Facts.Add("InteractionFacts", FactExpandoObject);
            iFact = null;
            FactCompareDictionary.Clear();
            FactCompareDictionary = null;

            // Check customer facts
            CustomerFacts cFact = sellper.CustomerFacts;
            FactCompareDictionary = cFact.ToDictionary();
            // InteractionKey is generated, so only its non-emptiness is asserted before the value
            // is copied into the expectation.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            // 13 pins the CustomerFacts shape the same way 6 does for interaction facts.
            Assert.IsTrue(FactCompareDictionary.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", aux, FactCompareDictionary.Count));
            FactExpandoObject = new ExpandoObject();
            FactExpandoObject.InteractionKey = cFact.InteractionKey;
            FactExpandoObject.CallerNumber = "5551230000";
            FactExpandoObject.IsInternal = false;
            FactExpandoObject.OtherPartyDN = "2301";
            FactExpandoObject.GlobalCallID = "E65DAB6BB9020130E2E7";
            // Two holds totalling 29 seconds; the same pair appears as ACDHold and CustomerHold
            // values on agent 2301's first leg and on its merged fact.
            FactExpandoObject.HoldCount = 2;
            FactExpandoObject.HoldDuration = 29;
            FactExpandoObject.OfferedTimeStamp = "20200512 124152";
            // Answered 3 seconds after the offer (12:41:52 to 12:41:55), the same 3 expected as
            // TimeToAnswer and ACDRingingTime.
            FactExpandoObject.AnsweredTimeStamp = "20200512 124155";
            // The customer leg ends at 12:42:48, 53 seconds after answer at 12:41:55, which is
            // agent 2301's ACDDuration.
            FactExpandoObject.CompletedTimeStamp = "20200512 124248";
            FactExpandoObject.HangUpTimeStamp = "20200512 124248";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp "20200512
            // 124152" written as integers.
            FactExpandoObject.DateKey = 20200512;
            FactExpandoObject.TimeKey = 124152;
            AssertMock(FactCompareDictionary, FactExpandoObject, string.Format("{0} CustomerFacts", aux));
            AssertFacts(FactCompareDictionary, FactExpandoObject, string.Format("{0} CustomerFacts", aux));
            mCallBible.Facts.Add("CustomerFacts", FactExpandoObject);
            cFact = null;
            FactCompareDictionary.Clear();
            FactCompareDictionary = null;

            // Check queue facts
            Dictionary<string, Dictionary<string, QueueFacts>> AllQueueFacts = sellper.QueueFacts;
            // Exactly one queue is expected even though two path routes were added.
            Assert.AreEqual(1, AllQueueFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(AllQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)");
            Assert.AreEqual(1, AllQueueFacts["3301"].Values.Count, "AllQueueFacts[3301].Values.Count");

            // The count checks above allow one outer and one inner pass only, so "QueueFacts" is
            // added to mCallBible.Facts once.
            foreach (var queue in AllQueueFacts)
                foreach (var kvp in queue.Value)
                {
                    var qFact = kvp.Value;

                    FactCompareDictionary = qFact.ToDictionary();
                    // 36 pins the QueueFacts shape; a new field fails here before any value
                    // comparison.
                    Assert.IsTrue(FactCompareDictionary.Count == 36, string.Format("{0} QueueFacts field count has changed to [{1}]", aux, FactCompareDictionary.Count));

                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    FactExpandoObject = new ExpandoObject();
                    FactExpandoObject.QueueInteractionKey = qFact.QueueInteractionKey;
                    FactExpandoObject.InteractionKey = qFact.InteractionKey;
                    FactExpandoObject.NodeID = "1";
                    FactExpandoObject.QueueID = "3301";
                    FactExpandoObject.AnswerCount = 1;
                    // 3 = answer at 12:41:55 minus offer at 12:41:52.
                    FactExpandoObject.TimeToAnswer = 3;
                    FactExpandoObject.AgentGroup1 = "3";
                    FactExpandoObject.AnsweringAgentGroup = "3";
                    FactExpandoObject.OfferedToAgentGroup1TimeStamp = "20200512 124152";     //This is the time when the call was picked up by the agent to give a transfer/consult.
                    FactExpandoObject.DateKey = 20200512;
                    FactExpandoObject.TimeKey = 124152;
                    AssertMock(FactCompareDictionary, FactExpandoObject, string.Format("{0} QueueFact", aux));
                    AssertFacts(FactCompareDictionary, FactExpandoObject, string.Format("{0} QueueFact", aux));
                    mCallBible.Facts.Add("QueueFacts", FactExpandoObject);
                    FactCompareDictionary.Clear();
                    FactCompareDictionary = null;
                }

            // Check device fact
            Dictionary<string, Dictionary<string, DeviceFacts>> AllDevicesFacts = sellper.DeviceFacts;
            // Only 2301 and 6303 may yield device facts; agents 2302 and 2303 must yield none.
            Assert.AreEqual(AllDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(AllDevicesFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            // 2301 has two legs, the ACD leg that answers the customer and the leg that dials the
            // consult to 6303.
            Assert.AreEqual(AllDevicesFacts["2301"].Values.Count, 2, "AllDevicesFacts[2301].Values.Count");
            Assert.IsTrue(AllDevicesFacts.ContainsKey("6303"), "AllDevicesFacts.ContainsKey(6303)");
            Assert.AreEqual(AllDevicesFacts["6303"].Values.Count, 1, "AllDevicesFacts[6303].Values.Count");

            // Each branch looks its legs up by key rather than through device.Value; since each
            // key appears once, each branch runs once.
            foreach (var device in AllDevicesFacts)
            {
                if (device.Key == "2301")
                {
                    #region 2301-Leg0
                    // Leg order comes from enumerating the inner dictionary's values, and the test
                    // takes index 0 as the ACD leg and index 1 as the consult leg.
                    var dFact = AllDevicesFacts["2301"].Values.ElementAt(0);
                    FactCompareDictionary = dFact.ToDictionary();
                    Assert.IsTrue(FactCompareDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aux, FactCompareDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The ACD leg arrived through queue 3301 and so must carry a queue key, while
                    // the consult leg and 6303's leg assert an empty one.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    FactExpandoObject = new ExpandoObject();
                    FactExpandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    FactExpandoObject.InteractionKey = dFact.InteractionKey;
                    FactExpandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID are copied from the fact, so their values go
                    // unchecked on per-leg facts.
                    FactExpandoObject.OtherPartyDN = dFact.OtherPartyDN;
                    FactExpandoObject.GlobalCallID = dFact.GlobalCallID;
                    FactExpandoObject.NodeID = "2";
                    FactExpandoObject.DeviceID = "2301";            // The device id is assumed to be the DN
                    FactExpandoObject.DateKey = 20200512;
                    FactExpandoObject.ACDCount = 1;
                    // Same 3 seconds as the queue's TimeToAnswer: offer at 12:41:52, answer at
                    // 12:41:55.
                    FactExpandoObject.ACDRingingTime = 3;
                    FactExpandoObject.ACDDuration = 53;         // Talk time
                    FactExpandoObject.ACDHoldCount = 2;
                    FactExpandoObject.ACDHoldDuration = 29;
                    FactExpandoObject.CustomerHoldCount = 2;
                    FactExpandoObject.CustomerHoldDuration = 29;
                    FactExpandoObject.WorkTimerCount = 1;
                    FactExpandoObject.WorkTimerDuration = 30;
                    FactExpandoObject.CompleteTimeStamp = "20200512 124301";
                    FactExpandoObject.TimeKey = 124152;        // This is the time for the identified date
                    AssertMock(FactCompareDictionary, FactExpandoObject, string.Format("{0} DeviceFacts {1} Leg {2}", aux, device.Key, "0"));
                    AssertFacts(FactCompareDictionary, FactExpandoObject, string.Format("{0} DeviceFacts {1} Leg {2}", aux, device.Key, "0"));
                    FactCompareDictionary.Clear();
                    FactCompareDictionary = null;

                    dFact = AllDevicesFacts["2301"].Values.ElementAt(1);
                    FactCompareDictionary = dFact.ToDictionary();
                    Assert.IsTrue(FactCompareDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aux, FactCompareDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The consult leg was dialled by the agent, not routed through a queue, hence
                    // the empty QueueInteractionKey.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    FactExpandoObject = new ExpandoObject();
                    FactExpandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    FactExpandoObject.InteractionKey = dFact.InteractionKey;
                    FactExpandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    FactExpandoObject.OtherPartyDN = dFact.OtherPartyDN;
                    FactExpandoObject.GlobalCallID = dFact.GlobalCallID;
                    FactExpandoObject.NodeID = "2";
                    FactExpandoObject.DeviceID = "2301";            // The device id is assumed to be the DN
                    FactExpandoObject.DateKey = 20200512;
                    FactExpandoObject.TransferOutCount = 1;
                    // Consult dialled at 12:42:12 (this leg's TimeKey) and answered at 12:42:15,
                    // matching the 3 seconds of NonACDRingingTime on 6303.
                    FactExpandoObject.TransferOutDialTime = 3;
                    FactExpandoObject.TransferOutConsultDuration = 26;
                    FactExpandoObject.TransferOutConsultHoldCount = 1;
                    FactExpandoObject.TransferOutConsultHoldDuration = 7;
                    // TransferOutToDevice 6303 here and TransferInFromDevice 2301 on 6303's fact
                    // name each other, tying the two ends of the consult together.
                    FactExpandoObject.TransferOutToDevice = 6303;
                    FactExpandoObject.CompleteTimeStamp = "20200512 124301";
                    // 124212 is 20 seconds after the customer offer at 12:41:52, when the consult
                    // leg begins.
                    FactExpandoObject.TimeKey = 124212;        // This is the time for the identified date
                    AssertMock(FactCompareDictionary, FactExpandoObject, string.Format("{0} DeviceFacts {1} Leg {2}", aux, device.Key, "1"));
                    AssertFacts(FactCompareDictionary, FactExpandoObject, string.Format("{0} DeviceFacts {1} Leg {2}", aux, device.Key, "1"));
                    FactCompareDictionary.Clear();
                    FactCompareDictionary = null;
                    #endregion
                }
                if (device.Key == "6303")
                {
                    // 6303 has a single leg, so index 0 is its only fact.
                    var dFact = AllDevicesFacts["6303"].Values.ElementAt(0);
                    FactCompareDictionary = dFact.ToDictionary();
                    Assert.IsTrue(FactCompareDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aux, FactCompareDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    FactExpandoObject = new ExpandoObject();
                    FactExpandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    FactExpandoObject.InteractionKey = dFact.InteractionKey;
                    FactExpandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    FactExpandoObject.OtherPartyDN = dFact.OtherPartyDN;
                    FactExpandoObject.GlobalCallID = dFact.GlobalCallID;
                    FactExpandoObject.NodeID = "1";
                    FactExpandoObject.DeviceID = "6303";            // The device id is assumed to be the DN
                    FactExpandoObject.DateKey = 20200512;
                    FactExpandoObject.NonACDRingingTime = 3;
                    FactExpandoObject.NonACDCount = 1;
                    // 46 = answer at 12:42:15 to completion at 12:43:01.
                    FactExpandoObject.NonACDDuration = 46;
                    FactExpandoObject.TransferInCount = 1;
                    // 33 = from answer at 12:42:15 to the customer leg ending at 12:42:48.
                    FactExpandoObject.TransferInConsultDuration = 33;
                    FactExpandoObject.TransferInFromDevice = 2301;
                    FactExpandoObject.TimeKey = 124212;        // This is the time for the identified date
                    FactExpandoObject.CompleteTimeStamp = "20200512 124301";
                    FactExpandoObject.HangupTimeStamp = "20200512 124301";
                    AssertMock(FactCompareDictionary, FactExpandoObject, string.Format("{0} DeviceFacts {1} Leg {2}", aux, device.Key, "0"));
                    AssertFacts(FactCompareDictionary, FactExpandoObject, string.Format("{0} DeviceFacts {1} Leg {2}", aux, device.Key, "0"));
                    FactCompareDictionary.Clear();
                    FactCompareDictionary = null;
                }
            }

            // Check our merged device facts.
            List<DeviceFacts> mDevicesFact = sellper.MergedDeviceFacts;
            Assert.AreEqual(mDevicesFact.Count, 2, "MergedDevicesFacts.Count");
            // Find returns null when no element matches, so these asserts require both devices to
            // be present in the merged list.
            Assert.IsNotNull(mDevicesFact.Find(item => item.DeviceID == "6303"));
            Assert.IsNotNull(mDevicesFact.Find(item => item.DeviceID == "2301"));

            foreach (var dFact in mDevicesFact)
            {
                if (dFact.DeviceID == "6303")
                {
                    FactCompareDictionary = dFact.ToDictionary();
                    Assert.IsTrue(FactCompareDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aux, FactCompareDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    FactExpandoObject = new ExpandoObject();
                    FactExpandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    FactExpandoObject.InteractionKey = dFact.InteractionKey;
                    FactExpandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    // 6303 had one leg, so its merged values repeat the per-leg ones; OtherPartyDN
                    // and GlobalCallID are not set in this expectation.
                    FactExpandoObject.NodeID = "1";
                    FactExpandoObject.DeviceID = "6303";            // The device id is assumed to be the DN
                    FactExpandoObject.DateKey = 20200512;
                    FactExpandoObject.NonACDRingingTime = 3;
                    FactExpandoObject.NonACDCount = 1;
                    FactExpandoObject.NonACDDuration = 46;
                    FactExpandoObject.TransferInCount = 1;
                    FactExpandoObject.TransferInConsultDuration = 33;
                    FactExpandoObject.TransferInFromDevice = 2301;
                    FactExpandoObject.TimeKey = 124212;        // This is the time for the identified date
                    FactExpandoObject.CompleteTimeStamp = "20200512 124301";
                    FactExpandoObject.HangupTimeStamp = "20200512 124301";
                    AssertMock(FactCompareDictionary, FactExpandoObject, string.Format("{0} MergedDeviceFacts {1}", aux, dFact.DeviceID));
                    AssertFacts(FactCompareDictionary, FactExpandoObject, string.Format("{0} MergedDeviceFacts {1}", aux, dFact.DeviceID));
                    // Keys are chosen by device, "DeviceFacts1" for 6303 and "DeviceFacts2" for
                    // 2301, not by enumeration order.
                    mCallBible.Facts.Add("DeviceFacts1", FactExpandoObject);
                    FactCompareDictionary.Clear();
                    FactCompareDictionary = null;
                }
                if (dFact.DeviceID == "2301")
                {
                    FactCompareDictionary = dFact.ToDictionary();
                    Assert.IsTrue(FactCompareDictionary.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", aux, FactCompareDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 2301 fact keeps the non-empty queue key of its ACD leg rather
                    // than the empty one of its consult leg.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");
                    FactExpandoObject = new ExpandoObject();
                    FactExpandoObject.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    FactExpandoObject.InteractionKey = dFact.InteractionKey;
                    FactExpandoObject.QueueInteractionKey = dFact.QueueInteractionKey;
                    FactExpandoObject.NodeID = "2";
                    FactExpandoObject.DeviceID = "2301";            // The device id is assumed to be the DN
                    FactExpandoObject.DateKey = 20200512;
                    // The merged 2301 expectation is leg 0's ACD, hold and work-timer values
                    // combined with leg 1's TransferOut values, field for field.
                    FactExpandoObject.ACDCount = 1;
                    FactExpandoObject.ACDRingingTime = 3;
                    FactExpandoObject.ACDDuration = 53;         //Talk Time
                    FactExpandoObject.ACDHoldCount = 2;
                    FactExpandoObject.ACDHoldDuration = 29;
                    FactExpandoObject.WorkTimerCount = 1;
                    FactExpandoObject.WorkTimerDuration = 30;
                    FactExpandoObject.CompleteTimeStamp = "20200512 124301";
                    // The merged TimeKey is leg 0's 124152, the earlier start, not the consult
                    // leg's 124212.
                    FactExpandoObject.TimeKey = 124152;        // This is the time for the identified date
                    FactExpandoObject.TransferOutCount = 1;
                    FactExpandoObject.TransferOutDialTime = 3;
                    FactExpandoObject.TransferOutConsultDuration = 26;
                    FactExpandoObject.TransferOutConsultHoldCount = 1;
                    FactExpandoObject.TransferOutConsultHoldDuration = 7;
                    FactExpandoObject.TransferOutToDevice = 6303;
                    FactExpandoObject.CustomerHoldCount = 2;
                    FactExpandoObject.CustomerHoldDuration = 29;
                    AssertMock(FactCompareDictionary, FactExpandoObject, string.Format("{0} MergedDeviceFacts {1}", aux, dFact.DeviceID));
                    AssertFacts(FactCompareDictionary, FactExpandoObject, string.Format("{0} MergedDeviceFacts {1}", aux, dFact.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts2", FactExpandoObject);
                    FactCompareDictionary.Clear();
                    FactCompareDictionary = null;
                }
            }
        }

    }
}
