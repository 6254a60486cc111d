/*
 * Builds a call scenario in which messaging port 1401 on node 7 transfers a call to non-ACD agent
 * 2601 on node 9, then checks the stats produced for it. It adds the port and the agent, loads
 * statsMgr, and fetches the stats for this test with GetStats. Each group of facts (interaction,
 * customer, per-device legs, merged devices) is turned into a string dictionary and its property
 * count is pinned. Its expected fields are then built in an ExpandoObject and passed to AssertMock
 * and AssertFacts. The interaction, customer and merged-device expectations are also stored in
 * mCallBible.Facts under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using NUnit.Framework;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        [Test]
        public void IVR_NonACD_A1HangsUp()

        {
            // Device number of the messaging port; it is reused as the key for device facts and
            // merged-device lookups below, so changing it here changes all of those checks.
            string msgPortFromStr = "1401";

            // Configure and load the device manager
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["7"].PKey, msgPortFromStr);
            // The "9" passed here lines up with the NodeID "9" expected for device 2601 in both
            // the leg and the merged checks.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "9");
            // Called only after both the port and the agent have been added.
            statsMgr.Load();

            // The test's own name is passed to GetStats and also forms the strTest prefix, so
            // renaming the method changes both.
            string testName = MethodInfo.GetCurrentMethod().Name;

            // Gather the stats records
            MitaiCallStats stats = GetStats(testName, null);

            // Stops the test here on a missing result, before any of the property reads below.
            Assert.IsNotNull(stats);

            string strTest = string.Format("CallScenarioCrediting.{0}", testName);

            //Do some initial interaction fact validations
            dynamic interactionFields = new ExpandoObject();

            // Declared once and reassigned for every fact group, so each block works on the
            // dictionary from its own ToDictionary call.
            Dictionary<string, string> fieldProps;

            InteractionFacts interactionFacts1 = stats.InteractionFacts;
            // Unlike every other fact group, this ToDictionary call passes true. The count of 6 is
            // pinned, so adding or removing an interaction fact property fails the test until the
            // number is updated.
            fieldProps = interactionFacts1.ToDictionary(true);
            Assert.IsTrue(fieldProps.Count == 6, $"[{strTest}] Interaction Fact property count has changed [{fieldProps.Count}]");

            // Copied from the actual fact rather than fixed, so this field matches whatever ID was
            // produced; the fields that follow are the real checks.
            interactionFields.InteractionID = interactionFacts1.InteractionID;
            // Timestamps use yyyyMMdd HHmmss; the call spans 11:53:23 to 11:53:52, which is 29
            // seconds.
            interactionFields.StartTime = "20200403 115323";
            interactionFields.EndTime = "20200403 115352";
            interactionFields.DNIS = "1600";
            interactionFields.ANI = "12045550100";
            interactionFields.CallerID = "Example Caller";

            // Both helpers receive the same dictionary and expectations, with strTest naming the
            // group in failure messages.
            AssertMock(fieldProps, interactionFields, $"{strTest}");
            AssertFacts(fieldProps, interactionFields, $"{strTest}");

            mCallBible.Facts.Add("InteractionFacts", interactionFields);

            //Do some initial customer call fact validations
            CustomerFacts customerFacts = stats.CustomerFacts;
            // 13 properties are pinned here, though only 10 expected fields are set below.
            fieldProps = customerFacts.ToDictionary();
            Assert.IsTrue(fieldProps.Count == 13, $"[{strTest}] Customer Fact property count has changed [{fieldProps.Count}]");

            // A fresh object is needed because the previous one is now stored in mCallBible.Facts;
            // assigning onto it would alter the stored interaction expectations.
            interactionFields = new ExpandoObject();
            interactionFields.InteractionKey = customerFacts.InteractionKey;
            interactionFields.OtherPartyDN = "2601";
            // This ends in C0, the same GlobalCallID expected on device 2601's leg. The two
            // messaging port legs carry different IDs ending AA and B6.
            interactionFields.GlobalCallID = "3B45F580D65B040127C0";
            // Matches the interaction ANI and the OtherPartyDN expected on the first port leg and
            // on device 2601.
            interactionFields.CallerNumber = "12045550100";
            interactionFields.IsInternal = false;
            interactionFields.OfferedTimeStamp = "20200403 115323";
            // Answered 7 seconds after the offer at 115323, which is the NonACDRingingTime of 7
            // expected on device 2601.
            interactionFields.AnsweredTimeStamp = "20200403 115330";
            // Completed 22 seconds after the answer at 115330, which is the NonACDDuration of 22
            // expected on device 2601.
            interactionFields.CompletedTimeStamp = "20200403 115352";
            // DateKey and TimeKey are the numeric date and time parts of OfferedTimeStamp,
            // 20200403 and 115323.
            interactionFields.DateKey = 20200403;
            interactionFields.TimeKey = 115323;

            AssertMock(fieldProps, interactionFields, $"{strTest} CustomerFact");
            AssertFacts(fieldProps, interactionFields, $"{strTest} CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", interactionFields);

            //We have 2 devices involved (but no queues) as such the call bible should only have the Device entries and the Merged entry
            //Validate the Queues
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            //Validate the Devices
            Dictionary<string, Dictionary<string, DeviceFacts>> allDeviceFacts = stats.DeviceFacts;
            // The outer dictionary is keyed by device ID, and exactly two keys are allowed. This
            // keeps the loop below from silently skipping an unexpected device.
            Assert.AreEqual(allDeviceFacts.Count, 2, "AllDevicesFacts.Count");

            //Are the ones we're interested in all accounted for?
            Assert.IsTrue(allDeviceFacts.ContainsKey(msgPortFromStr), $"AllDevicesFacts.ContainsKey({msgPortFromStr})");
            // The port has two legs: one with the caller as the other party, and one for the
            // transfer to 2601.
            Assert.AreEqual(allDeviceFacts[msgPortFromStr].Values.Count, 2,$"AllDevicesFacts[{msgPortFromStr}].Values.Count");

            Assert.IsTrue(allDeviceFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(allDeviceFacts["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");

            // Only the two known keys are handled; the count check above rules out any others.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> dev in allDeviceFacts)
            {
                if (dev.Key == msgPortFromStr)
                {
                    //// Validate the device Facts
                    DeviceFacts dFact1 = allDeviceFacts[msgPortFromStr].Values.ElementAt(0);
                    fieldProps = dFact1.ToDictionary();
                    // 67 device fact properties are pinned; the same number is checked for every
                    // device and merged fact below.
                    Assert.IsTrue(fieldProps.Count ==  67, $"[{strTest}] Device Fact property count has changed [{fieldProps.Count}]");
                    Assert.IsTrue(dFact1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The queue key must be empty, consistent with QueueFacts having no entries in
                    // this queue-free scenario.
                    Assert.IsTrue(dFact1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    dynamic deviceFields = new ExpandoObject();
                    // The generated keys are copied from the actual fact, so only their non-empty
                    // or empty state, checked above, is really tested.
                    deviceFields.DeviceInteractionKey = dFact1.DeviceInteractionKey;
                    deviceFields.InteractionKey = dFact1.InteractionKey;
                    deviceFields.QueueInteractionKey = dFact1.QueueInteractionKey;
                    deviceFields.OtherPartyDN = "12045550100";
                    deviceFields.GlobalCallID = "3B45F580D65B040127AA";
                    deviceFields.NodeID = "7";
                    deviceFields.DeviceID = "1401";
                    // One second of ringing: the leg starts at TimeKey 115323 and hangs up at
                    // 115324.
                    deviceFields.NonACDRingingTime = 1;
                    deviceFields.NonACDCount = 1;
                    deviceFields.HangupTimeStamp = "20200403 115324";
                    deviceFields.CompleteTimeStamp = "20200403 115324";
                    deviceFields.DateKey = 20200403;
                    deviceFields.TimeKey = 115323;

                    AssertMock(fieldProps, deviceFields, $"{strTest} DeviceFact Legs");
                    AssertFacts(fieldProps, deviceFields, $"{strTest} DeviceFact Legs");

                    fieldProps.Clear();
                    fieldProps = null;

                    DeviceFacts dFact2 = allDeviceFacts[msgPortFromStr].Values.ElementAt(1);
                    fieldProps = dFact2.ToDictionary();
                    Assert.IsTrue(fieldProps.Count == 67, $"[{strTest}] Device Fact property count has changed [{fieldProps.Count}]");
                    Assert.IsTrue(dFact2.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact2.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact2.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    deviceFields = new ExpandoObject();
                    deviceFields.DeviceInteractionKey = dFact2.DeviceInteractionKey;
                    deviceFields.InteractionKey = dFact2.InteractionKey;
                    deviceFields.QueueInteractionKey = dFact2.QueueInteractionKey;
                    deviceFields.OtherPartyDN = "2601";
                    deviceFields.GlobalCallID = "3B45F580D65B040127B6";
                    deviceFields.NodeID = "7";
                    deviceFields.DeviceID = "1401";
                    // The transfer-out fields here mirror TransferInFromDevice "1401" expected on
                    // device 2601's leg.
                    deviceFields.TransferOutCount = 1;
                    deviceFields.TransferOutToDevice = "2601";
                    deviceFields.TransferOutResultIsTransferred = 1;
                    deviceFields.HangupTimeStamp = "20200403 115324";
                    deviceFields.CompleteTimeStamp = "20200403 115324";
                    deviceFields.DateKey = 20200403;
                    deviceFields.TimeKey = 115323;

                    AssertMock(fieldProps, deviceFields, $"{strTest} DeviceFact Legs");
                    AssertFacts(fieldProps, deviceFields, $"{strTest} DeviceFact Legs");

                    fieldProps.Clear();
                    fieldProps = null;
                }

                if (dev.Key == "2601")
                {
                    //// Validate the device Facts
                    DeviceFacts dFact3 = allDeviceFacts["2601"].Values.ElementAt(0);
                    fieldProps = dFact3.ToDictionary();
                    Assert.IsTrue(fieldProps.Count == 67, $"[{strTest}] Device Fact property count has changed [{fieldProps.Count}]");
                    Assert.IsTrue(dFact3.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact3.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact3.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dynamic deviceFields = new ExpandoObject();
                    deviceFields.DeviceInteractionKey = dFact3.DeviceInteractionKey;
                    deviceFields.InteractionKey = dFact3.InteractionKey;
                    deviceFields.QueueInteractionKey = dFact3.QueueInteractionKey;
                    deviceFields.OtherPartyDN = "12045550100";
                    // Carries the same GlobalCallID as the customer facts, unlike either port leg.
                    deviceFields.GlobalCallID = "3B45F580D65B040127C0";
                    deviceFields.NodeID = "9";
                    deviceFields.DeviceID = "2601";
                    deviceFields.TransferInCount = 1;
                    deviceFields.TransferInFromDevice = "1401";
                    deviceFields.TransferInWasComplete = 1;
                    deviceFields.NonACDCount = 1;
                    // 22 seconds is 115352 minus the answer at 115330, and the ringing time of 7
                    // is 115330 minus 115323.
                    deviceFields.NonACDDuration = 22;
                    deviceFields.NonACDRingingTime = 7;
                    deviceFields.CompleteTimeStamp = "20200403 115352";
                    deviceFields.HangupTimeStamp = "20200403 115352";
                    deviceFields.DateKey = 20200403;
                    deviceFields.TimeKey = 115323;

                    AssertMock(fieldProps, deviceFields, $"{strTest} DeviceFact Legs");
                    AssertFacts(fieldProps, deviceFields, $"{strTest} DeviceFact Legs");

                    fieldProps.Clear();
                    fieldProps = null;
                }
            }

            //Validate the Merged Devices
            List<DeviceFacts> mergedDevices = stats.MergedDeviceFacts;
            // The merged list holds exactly one entry per device ID, two in all, and both IDs must
            // be present.
            Assert.AreEqual(mergedDevices.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDevices.Find(item => item.DeviceID == msgPortFromStr));
            Assert.IsNotNull(mergedDevices.Find(item => item.DeviceID == "2601"));

            // Each merged fact is matched by DeviceID, so list order does not matter here.
            foreach (DeviceFacts fact in mergedDevices)
            {
                if (fact.DeviceID == msgPortFromStr)
                {
                    fieldProps = fact.ToDictionary();
                    Assert.IsTrue(fieldProps.Count == 67, $"[{strTest}] Device Fact property count has changed [{fieldProps.Count}]");
                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged port fact combines the two legs: ringing and non-ACD count from
                    // the first, transfer-out fields from the second. OtherPartyDN and
                    // GlobalCallID differ between the legs and are left out of the expected
                    // fields.
                    dynamic deviceFields = new ExpandoObject();
                    deviceFields.DeviceInteractionKey = fact.DeviceInteractionKey;
                    deviceFields.InteractionKey = fact.InteractionKey;
                    deviceFields.QueueInteractionKey = fact.QueueInteractionKey;
                    deviceFields.NodeID = "7";
                    deviceFields.DeviceID = "1401";
                    deviceFields.NonACDRingingTime = 1;
                    deviceFields.NonACDCount = 1;
                    deviceFields.TransferOutCount = 1;
                    deviceFields.TransferOutToDevice = "2601";
                    deviceFields.TransferOutResultIsTransferred = 1;
                    deviceFields.HangupTimeStamp = "20200403 115324";
                    deviceFields.CompleteTimeStamp = "20200403 115324";
                    deviceFields.DateKey = 20200403;
                    deviceFields.TimeKey = 115323;

                    AssertMock(fieldProps, deviceFields, $"{strTest} Merged DeviceFact");
                    AssertFacts(fieldProps, deviceFields, $"{strTest} Merged DeviceFact");

                    // Stored under "DeviceFacts1"; the port's expectations always take this key,
                    // whatever order the list is in.
                    mCallBible.Facts.Add("DeviceFacts1", deviceFields);
                    fieldProps.Clear();
                    fieldProps = null;
                }

                if (fact.DeviceID == "2601")
                {
                    fieldProps = fact.ToDictionary();
                    Assert.IsTrue(fieldProps.Count == 67, $"[{strTest}] Device Fact property count has changed [{fieldProps.Count}]");
                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // Same values as the single 2601 leg, minus OtherPartyDN and GlobalCallID.
                    dynamic deviceFields = new ExpandoObject();
                    deviceFields.DeviceInteractionKey = fact.DeviceInteractionKey;
                    deviceFields.InteractionKey = fact.InteractionKey;
                    deviceFields.QueueInteractionKey = fact.QueueInteractionKey;
                    deviceFields.NodeID = "9";
                    deviceFields.DeviceID = "2601";
                    deviceFields.NonACDRingingTime = 7;
                    deviceFields.NonACDCount = 1;
                    deviceFields.NonACDDuration = 22;
                    deviceFields.TransferInCount = 1;
                    deviceFields.TransferInFromDevice = "1401";
                    deviceFields.TransferInWasComplete = 1;
                    deviceFields.HangupTimeStamp = "20200403 115352";
                    deviceFields.CompleteTimeStamp = "20200403 115352";
                    deviceFields.DateKey = 20200403;
                    deviceFields.TimeKey = 115323;

                    AssertMock(fieldProps, deviceFields, $"{strTest} Merged DeviceFact");
                    AssertFacts(fieldProps, deviceFields, $"{strTest} Merged DeviceFact");

                    // Stored under "DeviceFacts2" beside the port's entry, completing the call
                    // bible with interaction, customer and both merged device expectations.
                    mCallBible.Facts.Add("DeviceFacts2", deviceFields);
                    fieldProps.Clear();
                    fieldProps = null;
                }
            }
        }
    }
}
