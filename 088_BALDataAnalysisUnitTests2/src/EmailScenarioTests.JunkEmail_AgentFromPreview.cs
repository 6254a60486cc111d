/*
 * Sets up one agent (2301), one queue (3304) and an agent group linking them, loads the device
 * manager, then runs GetStats for this test and checks the facts it returns. Interaction,
 * customer, queue, device and merged device facts are checked in that order. Each section first
 * asserts a property count, then fills an expando with expected values and passes it with the fact
 * dictionary to AssertMock and AssertFacts. All data must be added before Load, and Load must run
 * before the Agents and Queues lookups.
 */
using NUnit.Framework;
using System;
using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using System.Linq.Expressions;
using Devices = jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void JunkEmail_AgentFromPreview()
        {
            // Setup test
            var ag = Guid.NewGuid();

            // Setup data
            yf.AddAgent(Devices.Global.YoursiteDS, 2301, true, true, "1");
            var que = yf.AddQueueToMedia(Devices.Global.YoursiteDS, mMediaservers["1"], "Harbor Lighting Co", "3304");
            // The fresh Guid gives each run its own group; its "101" number is what the queue
            // facts later expect as AnsweringAgentGroup and AgentGroup1.
            yf.AddAgentGroup(Devices.Global.YoursiteDS, ag, "101", "101");
            yf.AddAgentGroupToQueue(Devices.Global.YoursiteDS, ag, que, 1);
            ((Devices.DeviceMgr)statsMgr).Load();

            // Assign var's
            mAgt1 = ((Devices.DeviceMgr)statsMgr).Agents["0012301"]; // got it from the data
            // Both keys end in the 2301 and 3304 numbers added above, so changing those numbers
            // means changing these keys too.
            mQueue1 = ((Devices.DeviceMgr)statsMgr).Queues["0013304"];

            // Call the helper method
            var testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The name comes from reflection, so renaming this method changes the name GetStats
            // receives.
            var stats = GetStats(TestFolder, testName);

            // Assert the stats file returned
            var blame = $"{nameof(EmailScenarioTests)}.{testName}";
            // Being dynamic, the expando lets each section add only the properties it wants to pin
            // down.
            dynamic actual = new System.Dynamic.ExpandoObject();

            var interactionFacts = stats.InteractionFacts;
            var iFacts = interactionFacts.ToDictionary(true);
            // A property added to or removed from the interaction facts fails here before any
            // value is compared.
            Assert.IsTrue(iFacts.Count == 6, $"[{blame}] Interaction Fact property count has changed [{iFacts.Count}]");
            actual.InteractionID = interactionFacts.InteractionID;
            // Start 15:54:52 and end 15:55:02 are 10 seconds apart, and these two times recur in
            // every later section.
            actual.StartTime = "20200317 155452";
            actual.EndTime = "20200317 155502";
            actual.DNIS = "support.inbox@mail.example";
            actual.ANI = "pat.sender@corp.example";
            actual.CallerID = "Pat Sender";
            AssertMock(iFacts, actual, $"{blame} InteractionFacts");
            AssertFacts(iFacts, actual, "InteractionFacts", $"{blame} InteractionFacts");

            var customerFacts = stats.CustomerFacts;
            var cFacts = customerFacts.ToDictionary();
            Assert.IsTrue(cFacts.Count == 13, $"[{blame}] Customer Fact property count has changed [{cFacts.Count}]");
            actual = new System.Dynamic.ExpandoObject();
            // The key is taken from the result itself, so it matches by construction; only the
            // fixed values below actually constrain the output.
            actual.InteractionKey = customerFacts.InteractionKey;
            actual.CallerNumber = "pat.sender@corp.example";
            actual.IsInternal = false;
            actual.HoldCount = 0;
            actual.HoldDuration = 0;
            actual.OfferedTimeStamp = "20200317 155452";
            actual.AnsweredTimeStamp = "20200317 155502";
            actual.CompletedTimeStamp = "20200317 155502";
            // DateKey and TimeKey are the two halves of OfferedTimeStamp: "20200317 155452" splits
            // into 20200317 and 155452.
            actual.DateKey = 20200317;
            actual.TimeKey = 155452;
            AssertMock(cFacts, actual, $"{blame} CustomerFact");
            AssertFacts(cFacts, actual, "CustomerFacts", $"{blame} CustomerFact");

            // [QueueFacts]
            var allQueueFacts = stats.QueueFacts;
            Assert.AreEqual(allQueueFacts.Count, 1, $"{blame} AllQueueFacts.Count Expected 1 Was {allQueueFacts.Count}");
            Assert.IsTrue(allQueueFacts.ContainsKey("3304"), $"{blame} AllQueueFacts Expected key 3304 not found.");
            // These three asserts allow exactly one queue, keyed "3304", with one entry, so the
            // nested loops below run once.
            Assert.AreEqual(allQueueFacts["3304"].Values.Count, 1, $"{blame} AllQueueFacts[3304].Values.Count Expected 1 was {allQueueFacts["3304"].Values.Count}");
            foreach (var qFacts in allQueueFacts)
            {
                foreach (var deviceFacts in qFacts.Value)
                {
                    var qFact = deviceFacts.Value;
                    iFacts = qFact.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 36, $"{blame} QueueFacts property count has changed to {iFacts.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{blame} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{blame} qFact.InteractionKey != Guid.Empty");
                    iFacts = qFact.ToDictionary();
                    actual = new System.Dynamic.ExpandoObject();
                    // Unlike the keys copied from qFact, this one comes from the interaction
                    // facts, which ties the queue fact to the interaction checked above.
                    actual.InteractionKey = interactionFacts.InteractionID;
                    actual.QueueInteractionKey = qFact.QueueInteractionKey;
                    actual.QueueID = qFact.QueueID;
                    actual.NodeID = qFact.NodeID;
                    actual.DateKey = 20200317;
                    actual.QueueID = "3304";
                    actual.AnswerCount = 1;
                    actual.Junk = 1;
                    actual.NoReply = 1;
                    // Answered 155502 minus offered 155452 gives the 10 seconds expected here.
                    actual.TimeToAnswer = 10;
                    actual.TimeKey = 155452;
                    actual.AnsweringAgentGroup = "101";
                    actual.AgentGroup1 = "101";
                    // The offer to group 101 comes one second after the interaction starts, at
                    // 155453, which is also the device TimeKey below.
                    actual.OfferedToAgentGroup1TimeStamp = "20200317 155453";
                    AssertMock(iFacts, actual, $"{blame}");
                    AssertFacts(iFacts, actual, "QueueFacts", $"{blame} {qFact.QueueID}");
                }
            }
            // [/QueueFacts]
            // [DeviceFacts]
            var allDevicesFacts = stats.DeviceFacts;
            Assert.AreEqual(allDevicesFacts.Count, 1, $"{blame} AllDevicesFacts.Count Expected 1 was {allDevicesFacts.Count} ");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), $"{blame} AllDevicesFacts.ContainsKey(2301) does not exists ");
            // As with the queue, exactly one device, keyed "2301", with one entry is allowed, so
            // these loops also run once.
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 1, $"{blame} AllDevicesFacts[2301].Values.Count expected 1 was {allDevicesFacts["2301"].Values.Count}");
            foreach (var dancywithwolf in allDevicesFacts)
            {
                foreach (var devFacts in dancywithwolf.Value)
                {
                    var dFact = devFacts.Value;
                    iFacts.Clear();
                    iFacts = null;
                    iFacts = dFact.ToDictionary();
                    Assert.IsTrue(iFacts.Count == 67, $"[{blame}] Device Fact property count has changed [{iFacts.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{blame} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{blame} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{blame} dFact.QueueInteractionKey != Guid.Empty");
                    actual = new System.Dynamic.ExpandoObject();
                    actual.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    actual.QueueInteractionKey = dFact.QueueInteractionKey;
                    actual.InteractionKey = dFact.InteractionKey;
                    actual.DeviceID = dFact.DeviceID;
                    actual.NodeID = dFact.NodeID;
                    actual.DateKey = 20200317;
                    actual.DeviceID = "2301";
                    actual.ACDCount = 1;
                    actual.ACDDuration = 0;
                    actual.NoReply = 1;
                    actual.Junk = 1;
                    // The ringing time is answer minus offer to the group: 155502 minus 155453
                    // gives 9 seconds.
                    actual.ACDRingingTime = 9;
                    actual.WorkTimerCount = 1;
                    actual.WorkTimerDuration = 10;
                    actual.CompleteTimeStamp = "20200317 155502";
                    actual.TimeKey = 155453;
                    // The device fact expects the queue number 3304 as its other party.
                    actual.OtherPartyDN = "3304";
                    actual.GlobalCallID = "oK1POo";
                    AssertMock(iFacts, actual, $"{blame} {dFact.DeviceID}");
                    AssertFacts(iFacts, actual, null, $"{blame} {dFact.DeviceID}");
                }
            }
            // [/DeviceFacts]
            foreach (var dFact in stats.MergedDeviceFacts)
            {
                // iFacts is non-null here, because reaching this loop requires the single device
                // fact above, whose loop reassigned it.
                iFacts.Clear();
                iFacts = null;
                iFacts = dFact.ToDictionary();
                Assert.IsTrue(iFacts.Count == 67, $"[{blame}] Device Fact property count has changed [{iFacts.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{blame} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{blame} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{blame} dFact.QueueInteractionKey != Guid.Empty");
                actual = new System.Dynamic.ExpandoObject();
                actual.DeviceInteractionKey = dFact.DeviceInteractionKey;
                actual.QueueInteractionKey = dFact.QueueInteractionKey;
                actual.InteractionKey = dFact.InteractionKey;
                actual.DeviceID = dFact.DeviceID;
                actual.NodeID = dFact.NodeID;
                actual.DateKey = 20200317;
                actual.DeviceID = "2301";
                actual.ACDCount = 1;
                actual.ACDDuration = 0;
                actual.NoReply = 1;
                actual.Junk = 1;
                actual.ACDRingingTime = 9;
                actual.WorkTimerCount = 1;
                actual.WorkTimerDuration = 10;
                actual.CompleteTimeStamp = "20200317 155502";
                // The merged facts expect the same values as the per-device facts, except that
                // OtherPartyDN and GlobalCallID are not set.
                actual.TimeKey = 155453;

                AssertMock(iFacts, actual, $"{blame} {dFact.DeviceID}");
                // This call passes "DeviceFacts" where the per-device check passed null as the
                // third argument.
                AssertFacts(iFacts, actual, "DeviceFacts", $"{blame} {dFact.DeviceID}");
            }
        }

    }
}
