/*
 * Checks that crediting one recorded call scenario produces the expected interaction, customer,
 * queue and device facts. The test adds an agent and a queue, reloads statsMgr, and fetches the
 * stats for its own method name. It then walks each fact section in turn. For each fact it turns
 * the object into a property dictionary, asserts the property count and key GUIDs, and builds an
 * ExpandoObject of expected values that goes to both AssertMock and AssertFacts. The interaction,
 * customer, queue and merged device expectations are also stored in mCallBible.Facts, while one
 * dictionary variable and the counter i are reused across sections.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;

// SONAR: Test classes with automatic properties produce "useless" warnings.
#pragma warning disable S3442, S125
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        #region  Test Methods

        //
        // Credit the following:
        //  Queue Event - QueueTTALessThan0 (Calls with TTA less than zero sec)
        //
        [Test]
        public void QueueTTALessThan0_513690()
        {
            // Lets first add the agents to the media
            yf.AddAgent(Global.YoursiteDS, 59792, true, true, "2");
            // Queue 82055 is the only key the queue section expects later. Both setup calls come
            // before the load and before GetStats, so both of those run after the agent and queue
            // are in place.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "82055");

            // Load the AllDevices to reset them
            statsMgr.Load();

            // The test's own name is the lookup value, so renaming the method changes which stats
            // GetStats is asked for.
            var methodName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(methodName);

            // Every later section dereferences stats, so this fails fast instead of with a null
            // reference further down.
            Assert.IsNotNull(stats);

            // Prefix for every assertion message, so a failure names the scenario and the section.
            var msg = $"{nameof(CallScenarioCrediting)}.{methodName}";

            // Declared dynamic so that each section can attach arbitrary expected properties to a
            // fresh ExpandoObject before passing it to the assert helpers.
            dynamic obj;

            // InteractionFact
            var interactionFactDict = stats.InteractionFacts.ToDictionary(true);
            // The count guards against properties being added to or removed from the fact type,
            // which the subset of expected values below would not notice.
            Assert.IsTrue(interactionFactDict.Count == 6, $"[{msg}] Interaction Fact property count has changed [{interactionFactDict.Count}]");

            // Check a few aspects of the Fact
            obj = new ExpandoObject();
            // Keys are generated at run time, so the expected object copies them from the actual
            // fact and they always match; only the literal fields are real checks.
            obj.InteractionID = stats.InteractionFacts.InteractionID;
            obj.StartTime = "20211122 102611";
            obj.EndTime = "20211122 103309";
            obj.DNIS = "6087932409";
            obj.ANI = "9013039191";
            obj.CallerID = "Private Name";
            AssertMock(interactionFactDict, obj, $"{msg} InteractionFact");
            AssertFacts(interactionFactDict, obj, $"{msg} InteractionFact");
            // The expected object, not the dictionary, is what goes into mCallBible.Facts, so
            // clearing the dictionary next leaves the stored expectation intact.
            mCallBible.Facts.Add("InteractionFacts", obj);

            // The same variable is reused for every section; nulling it means a section that
            // forgot to reassign it would throw rather than silently check stale entries.
            interactionFactDict.Clear();
            interactionFactDict = null;

            // CustomerFact
            var customerFacts = stats.CustomerFacts;
            interactionFactDict = customerFacts.ToDictionary();
            // An empty InteractionKey would make the copied expectation on the next lines match
            // trivially, so it is rejected first.
            Assert.IsTrue(customerFacts.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(interactionFactDict.Count == 13, $"[{msg}] CustomerFact Fact property count has changed [{interactionFactDict.Count}]");

            // Check a few aspects of the Fact
            obj = new ExpandoObject();
            obj.InteractionKey = customerFacts.InteractionKey;

            obj.GlobalCallID = customerFacts.GlobalCallID;
            obj.OtherPartyDN = "88010";
            obj.CallerNumber = "9013039191";
            obj.HoldCount = 1;
            obj.OfferedTimeStamp = "20211122 102611";
            // Offered at 102611 and answered at 102744 is a gap of 1 min 33 s, which is the 93
            // expected as the queue TimeToAnswer below.
            obj.AnsweredTimeStamp = "20211122 102744";
            obj.DateKey = "20211122";
            obj.TimeKey = "102611";
            AssertMock(interactionFactDict, obj, $"{msg} CustomerFact");
            AssertFacts(interactionFactDict, obj, $"{msg} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", obj);

            interactionFactDict.Clear();
            interactionFactDict = null;

            // QueueFacts
            var queueFacts = stats.QueueFacts;

            // Should only have 1 queue facts
            Assert.AreEqual(1, queueFacts.Count, "AllQueueFacts.Count");

            // There is only one queue Fact with queue id 82055
            Assert.IsTrue(queueFacts.ContainsKey("82055"), "AllQueueFacts.ContainsKey(82055)");

            // Verify the Leg count
            Assert.AreEqual(1, queueFacts["82055"].Values.Count, "AllQueueFacts[82055].Values.Count");

            // Check each leg
            var i = 1;
            // The loop only acts on key 82055; together with the two asserts above, it checks
            // exactly one queue fact on exactly one leg.
            foreach (var kvp in queueFacts)
            {
                if (kvp.Key == "82055")
                {
                    // The leg count was asserted to be 1 just above, so ElementAt(0) cannot run
                    // past the end here.
                    var qFact = kvp.Value.Values.ElementAt(0);
                    interactionFactDict = qFact.ToDictionary();
                    Assert.IsTrue(interactionFactDict.Count == 36, $"{msg} {nameof(QueueFacts)} Property Count has changed [{interactionFactDict.Count}]");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    // Check a few aspects of the Fact
                    obj = new ExpandoObject();
                    obj.QueueInteractionKey = qFact.QueueInteractionKey;
                    obj.InteractionKey = qFact.InteractionKey;
                    obj.NodeID = "1";
                    obj.QueueID = "82055";
                    // 93 seconds matches the customer fact: 10:26:11 offered to 10:27:44 answered.
                    obj.TimeToAnswer = "93";
                    obj.AnswerCount = "1";
                    obj.AgentGroup1 = "86055";
                    obj.OfferedToAgentGroup1TimeStamp = "20211122 102611";
                    obj.DateKey = "20211122";
                    obj.TimeKey = "102611";
                    // The leg number in the message is the literal 1, not i, so the message stays
                    // the same even if i has advanced.
                    AssertMock(interactionFactDict, obj, $"{msg} QueueFact Leg {1} {kvp.Key}");
                    AssertFacts(interactionFactDict, obj, $"{msg} QueueFact Leg {1} {kvp.Key}");
                    // i starts at 1, so the single queue fact is stored as QueueFacts1; the
                    // post-increment leaves i at 2 until it is reset for the merged section.
                    mCallBible.Facts.Add($"{nameof(QueueFacts)}{i++}", obj);

                    interactionFactDict.Clear();
                    interactionFactDict = null;
                }
            }

            // DeviceFacts
            var allDevicesFacts = stats.DeviceFacts;
            // Two device IDs are expected: the agent 59792 with two legs and 88010 with one.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("59792"), "AllDevicesFacts.ContainsKey(59792)");
            Assert.AreEqual(allDevicesFacts["59792"].Values.Count, 2, "AllDevicesFacts[59792].Values.Count");

            Assert.IsTrue(allDevicesFacts.ContainsKey("88010"), "AllDevicesFacts.ContainsKey(88010)");
            Assert.AreEqual(allDevicesFacts["88010"].Values.Count, 1, "AllDevicesFacts[88010].Values.Count");

            foreach (var kvp in allDevicesFacts)
            {
                if (kvp.Key == "59792")
                {
                    // Check leg 0
                    var dFact = kvp.Value.Values.ElementAt(0);
                    interactionFactDict = dFact.ToDictionary();
                    Assert.IsTrue(interactionFactDict.Count == 67, $"[{msg}] Device Fact property count has changed [{interactionFactDict.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Leg 0 is the answered queue call, so it must be tied to a queue interaction,
                    // unlike leg 1 below.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // Check a few aspects of the Fact
                    obj = new ExpandoObject();
                    obj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    obj.InteractionKey = dFact.InteractionKey;
                    obj.QueueInteractionKey = dFact.QueueInteractionKey;
                    obj.OtherPartyDN = "9013039191";
                    obj.GlobalCallID = "693AE44967A300C5BD8E";
                    obj.NodeID = "2";
                    obj.DeviceID = "59792";

                    obj.ACDRingingTime = "2";
                    obj.ACDCount = "1";
                    // 325 seconds matches the span from the answer at 102744 to the hangup at
                    // 103309 (5 min 25 s), and ACDRingingTime 2 matches 102742 to 102744.
                    obj.ACDDuration = "325";
                    obj.ACDHoldCount = 1;
                    obj.CustomerHoldCount = 1;
                    obj.WorkTimerCount = "1";
                    obj.WorkTimerDuration = "52";
                    obj.HangupTimeStamp = "20211122 103309";
                    obj.CompleteTimeStamp = "20211122 103309";
                    obj.DateKey = "20211122";
                    obj.TimeKey = "102742";
                    AssertMock(interactionFactDict, obj, $"{msg} {nameof(DeviceFacts)} {kvp.Key} Leg {0}");
                    AssertFacts(interactionFactDict, obj, $"{msg} {nameof(DeviceFacts)} {kvp.Key} Leg {0}");

                    interactionFactDict.Clear();
                    interactionFactDict = null;

                    // Check leg 1
                    dFact = kvp.Value.Values.ElementAt(1);
                    interactionFactDict = dFact.ToDictionary();
                    Assert.IsTrue(interactionFactDict.Count == 67, $"[{msg}] Device Fact property count has changed [{interactionFactDict.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Leg 1 is the transfer leg and carries no queue link, so the key is required
                    // to be empty here rather than non-empty.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // Check a few aspects of the Fact
                    obj = new ExpandoObject();
                    obj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    obj.InteractionKey = dFact.InteractionKey;
                    // Copying an empty GUID still makes the expected value equal the actual one,
                    // since the previous assert has already pinned it to Guid.Empty.
                    obj.QueueInteractionKey = dFact.QueueInteractionKey;
                    obj.OtherPartyDN = "89999";
                    obj.GlobalCallID = "3D57B6CA740000C48A14";
                    obj.NodeID = "2";
                    obj.DeviceID = "59792";
                    obj.TransferOutCount = "1";
                    obj.TransferOutToDevice = "89999";
                    obj.TransferOutResultIsTransferred = "1";
                    obj.HangupTimeStamp = "20211122 103309";
                    obj.CompleteTimeStamp = "20211122 103309";
                    obj.DateKey = "20211122";
                    // This leg's TimeKey is the hangup time 103309, while leg 0 uses 102742, so
                    // the two legs are distinguished by start time as well as by call ID.
                    obj.TimeKey = "103309";
                    AssertMock(interactionFactDict, obj, $"{msg} {nameof(DeviceFacts)} {kvp.Key} Leg {1}");
                    AssertFacts(interactionFactDict, obj, $"{msg} {nameof(DeviceFacts)} {kvp.Key} Leg {1}");

                    interactionFactDict.Clear();
                    interactionFactDict = null;
                }

                // Device 88010 is the OtherPartyDN in the customer fact; its single leg is a
                // non-ACD call with no queue link.
                if (kvp.Key == "88010")
                {
                    // Check leg 0
                    var dFact = kvp.Value.Values.ElementAt(0);
                    interactionFactDict = dFact.ToDictionary();
                    Assert.IsTrue(interactionFactDict.Count == 67, $"[{msg}] Device Fact property count has changed [{interactionFactDict.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // Check a few aspects of the Fact
                    obj = new ExpandoObject();
                    obj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    obj.InteractionKey = dFact.InteractionKey;
                    obj.QueueInteractionKey = dFact.QueueInteractionKey;
                    obj.OtherPartyDN = "9013039191";
                    obj.GlobalCallID = "3D57B6CA740000C48A19";
                    obj.NodeID = "4";
                    obj.DeviceID = "88010";
                    obj.NonACDCount = "1";
                    obj.DateKey = "20211122";
                    obj.TimeKey = "103309";
                    AssertMock(interactionFactDict, obj, $"{msg} {nameof(DeviceFacts)} {kvp.Key} Leg {0}");
                    AssertFacts(interactionFactDict, obj, $"{msg} {nameof(DeviceFacts)} {kvp.Key} Leg {0}");

                    interactionFactDict.Clear();
                    interactionFactDict = null;
                }
            }

            // MergedDeviceFacts
            var allMergedDevicesFacts = stats.MergedDeviceFacts;

            // Should be 2 since there are 2 unique device ids.
            Assert.AreEqual(allMergedDevicesFacts.Count, 2, "MergedDevicesFacts.Count");

            // Find returns null when no entry has the ID, so these two asserts prove both devices
            // are present before the loop checks their contents.
            Assert.IsNotNull(allMergedDevicesFacts.Find(item => item.DeviceID == "59792"));
            Assert.IsNotNull(allMergedDevicesFacts.Find(item => item.DeviceID == "88010"));

            // Resets the counter so that merged device expectations are stored as DeviceFacts1 and
            // DeviceFacts2 in list order, whichever device comes first.
            i = 1;
            foreach (var dFact in allMergedDevicesFacts)
            {
                if (dFact.DeviceID == "59792")
                {
                    interactionFactDict = dFact.ToDictionary();
                    Assert.IsTrue(interactionFactDict.Count == 67, $"[{msg}] Device Fact property count has changed [{interactionFactDict.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged agent fact keeps a queue key even though leg 1 had none, so the
                    // queue link from leg 0 survives the merge.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // Check a few aspects of the Fact
                    obj = new ExpandoObject();
                    obj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    obj.InteractionKey = dFact.InteractionKey;
                    obj.QueueInteractionKey = dFact.QueueInteractionKey;
                    obj.NodeID = "2";
                    obj.DeviceID = "59792";
                    // The merged expectation combines fields from both legs: ACD, hold and
                    // work-timer values from leg 0 and transfer values from leg 1.
                    obj.ACDRingingTime = "2";
                    obj.ACDCount = "1";
                    obj.ACDDuration = "325";
                    obj.ACDHoldCount = 1;
                    obj.CustomerHoldCount = 1;
                    obj.WorkTimerCount = "1";
                    obj.WorkTimerDuration = "52";
                    obj.TransferOutCount = "1";
                    obj.TransferOutToDevice = "89999";
                    obj.TransferOutResultIsTransferred = "1";
                    obj.HangupTimeStamp = "20211122 103309";
                    obj.CompleteTimeStamp = "20211122 103309";
                    obj.DateKey = "20211122";
                    // TimeKey 102742 is taken from leg 0, the earlier leg, not from the transfer
                    // leg's 103309.
                    obj.TimeKey = "102742";
                    AssertMock(interactionFactDict, obj, $"{msg} MergedDeviceFacts {dFact.DeviceID}");
                    AssertFacts(interactionFactDict, obj, $"{msg} MergedDeviceFacts {dFact.DeviceID}");
                    // Only merged device expectations are stored in mCallBible.Facts; the per-leg
                    // checks above are asserted but not kept.
                    mCallBible.Facts.Add($"{nameof(DeviceFacts)}{i++}", obj);

                    interactionFactDict.Clear();
                    interactionFactDict = null;
                }

                if (dFact.DeviceID == "88010")
                {
                    interactionFactDict = dFact.ToDictionary();
                    Assert.IsTrue(interactionFactDict.Count == 67, $"[{msg}] Device Fact property count has changed [{interactionFactDict.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // With one leg there is nothing to combine, so the merged 88010 fact must
                    // repeat the per-leg values, including the empty queue key.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // Check a few aspects of the Fact
                    obj = new ExpandoObject();
                    obj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    obj.InteractionKey = dFact.InteractionKey;
                    obj.QueueInteractionKey = dFact.QueueInteractionKey;
                    obj.NodeID = "4";
                    obj.DeviceID = "88010";
                    obj.NonACDCount = "1";
                    obj.DateKey = "20211122";
                    obj.TimeKey = "103309";
                    AssertMock(interactionFactDict, obj, $"{msg} MergedDeviceFacts {dFact.DeviceID}");
                    AssertFacts(interactionFactDict, obj, $"{msg} MergedDeviceFacts {dFact.DeviceID}");
                    // Stored with the same running counter as the agent entry, so its suffix
                    // depends on where 88010 falls in the merged list.
                    mCallBible.Facts.Add($"{nameof(DeviceFacts)}{i++}", obj);

                    interactionFactDict.Clear();
                    interactionFactDict = null;
                }
            }
        }

        #endregion  Test Methods
    }
}
#pragma warning restore S3442, S125
