/*
 * Loads the stored chat scenario in which a queued chat is answered by agent 1401 and then
 * transferred to agent 1402, and checks the interaction, customer, queue, per-device and merged
 * device facts it produces. Setup registers two agents, chat queue 4001 and agent group 101 on
 * that queue, then loads the stats manager and reads the scenario's stats from a folder entry
 * named after the method. Each fact set becomes a property dictionary, its property count is
 * pinned, and it is compared against an ExpandoObject of expected values through AssertMock and
 * then AssertFacts.
 */
using System;
using System.Dynamic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Common;
using System.Reflection;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        /// <summary>
        /// The times trace one chat: offered at 16:12:34, answered by 1401 at 16:12:42, transferred
        /// to 1402 at 16:13:53, answered there at 16:13:59 and ended at 16:14:22.
        /// </summary>
        [Test]
        public void AnsACDWithTransferToAgent()
        {
            // One generated Guid is used both to create the group and to link it to the queue, so
            // both calls refer to the same group.
            var agtGroup1 = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 1401, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 1402, true, true, "1");
            var q1ID = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "SampleChatQ", "4001");
            yf.AddAgentGroup(Global.YoursiteDS, agtGroup1, "101", "101");
            // Setup has to be complete before statsMgr.Load, so that the loaded agents and queue
            // include these entries.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGroup1, q1ID, 1);

            statsMgr.Load();

            // The lookup keys are "001" followed by the agent and queue numbers registered above.
            mAgt1 = statsMgr.Agents["0011401"];
            mAgt2 = statsMgr.Agents["0011402"];
            mQueue1 = statsMgr.Queues["0014001"];

            // The method's own name selects the stats data and labels every assertion message, so
            // renaming the test changes which data is read.
            var testName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(TestFolder, testName);
            var fileName = $"CallScenarioCrediting.{testName}";

            dynamic expected = new ExpandoObject();

            var having = stats.InteractionFacts.ToDictionary(true);
            // A fixed count of six makes any added or removed interaction fact property fail here,
            // before the values are compared.
            Assert.IsTrue(having.Count == 6, $"[{fileName}] Interaction Fact property count has changed [{having.Count}]");

            // The generated ID is copied from the actual facts, so it matches by construction; the
            // fixed times and numbers are what test the crediting.
            expected.InteractionID = stats.InteractionFacts.InteractionID;
            expected.StartTime = "20200323 161234";
            expected.EndTime = "20200323 161422";
            expected.DNIS = "4001";
            expected.ANI = "visitor@chat.example";
            expected.CallerID = "Visitor";
            AssertMock(having, expected, $"{fileName} InteractionFacts");
            AssertFacts(having, expected, "InteractionFacts", $"{fileName} InteractionFacts");
            var having2 = stats.CustomerFacts.ToDictionary();
            // Thirteen customer fact properties are expected, though only some get an expected
            // value below.
            Assert.IsTrue(having2.Count == 13, $"[{fileName}] Customer Fact property count has changed [{having2.Count}]");

            expected = new ExpandoObject();
            expected.InteractionKey = stats.CustomerFacts.InteractionKey;
            expected.CallerNumber = "visitor@chat.example";
            expected.IsInternal = false;
            expected.HoldCount = 0;
            expected.HoldDuration = 0;
            // Answered minus offered is 8 seconds (161242 - 161234), the same value as the queue's
            // TimeToAnswer and agent 1401's ACDRingingTime.
            expected.OfferedTimeStamp = "20200323 161234";
            expected.AnsweredTimeStamp = "20200323 161242";
            expected.CompletedTimeStamp = "20200323 161422";
            expected.DateKey = 20200323;
            expected.TimeKey = 161234;

            AssertMock(having2, expected, $"{fileName} CustomerFact");
            AssertFacts(having2, expected, "CustomerFacts", $"{fileName} CustomerFact");
            var allQueueFacts = stats.QueueFacts;

            // The transfer between agents adds no second queue fact: queue 4001 holds one entry
            // and its RequeueCount is expected to be 0.
            Assert.AreEqual(allQueueFacts.Count, 1, $"{fileName} AllQueueFacts.Count Expected 1 Was {allQueueFacts.Count}");
            Assert.IsTrue(allQueueFacts.ContainsKey("4001"), $"{fileName} AllQueueFacts Expected key 4001 not found.");
            Assert.AreEqual(allQueueFacts["4001"].Values.Count, 1, $"{fileName} AllQueueFacts[4001].Values.Count Expected 1 was {allQueueFacts["4001"].Values.Count}");

            foreach (var kv in allQueueFacts)
            {
                foreach (var item in kv.Value)
                {
                    var qFacts = item.Value;

                    having2 = qFacts.ToDictionary();
                    Assert.IsTrue(having2.Count == 36, $"{fileName} QueueFacts property count has changed to {having2.Count}");
                    // Because the expected object copies these keys from the actual fact, these
                    // checks are what catch a Guid left empty.
                    Assert.IsTrue(qFacts.QueueInteractionKey != Guid.Empty, $"{fileName} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFacts.InteractionKey != Guid.Empty, $"{fileName} qFact.InteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    // The queue fact's InteractionKey has to equal the InteractionFacts
                    // InteractionID, which ties the two fact sets together.
                    expected.InteractionKey = stats.InteractionFacts.InteractionID;
                    expected.QueueInteractionKey = qFacts.QueueInteractionKey;
                    expected.QueueID = qFacts.QueueID;
                    expected.NodeID = qFacts.NodeID;
                    expected.DateKey = 20200323;
                    // This replaces the QueueID copied from the actual fact three lines up with
                    // the fixed value 4001.
                    expected.QueueID = "4001";
                    expected.AnswerCount = 1;
                    expected.RequeueCount = 0;
                    expected.TimeToAnswer = 8;
                    expected.TimeKey = 161234;
                    // Group 101 is both the first group offered and the answering group, as it is
                    // the only group linked to the queue.
                    expected.AnsweringAgentGroup = 101;
                    expected.AgentGroup1 = 101;
                    expected.OfferedToAgentGroup1TimeStamp = "20200323 161234";
                    AssertMock(having2, expected, fileName);
                    AssertFacts(having2, expected, "QueueFacts", $"{fileName} {qFacts.QueueID}");
                }
            }

            var allDevicesFacts = stats.DeviceFacts;
            // Each agent is expected to get exactly one device fact, keyed by its device number.
            Assert.AreEqual(allDevicesFacts.Count, 2, $"{fileName} AllDevicesFacts.Count Expected 2 was {allDevicesFacts.Count} ");

            Assert.IsTrue(allDevicesFacts.ContainsKey("1401"), $"{fileName} AllDevicesFacts.ContainsKey(1401) does not exists ");
            Assert.AreEqual(allDevicesFacts["1401"].Values.Count, 1, $"{fileName} AllDevicesFacts[1401].Values.Count expected 1 was {allDevicesFacts["1401"].Values.Count}");
            Assert.IsTrue(allDevicesFacts.ContainsKey("1402"), $"{fileName} AllDevicesFacts.ContainsKey(1402) does not exists ");
            Assert.AreEqual(allDevicesFacts["1402"].Values.Count, 1, $"{fileName} AllDevicesFacts[1402].Values.Count expected 1 was {allDevicesFacts["1402"].Values.Count}");

            foreach (var kv in allDevicesFacts)
            {
                foreach (var item in kv.Value)
                {
                    var dFacts = item.Value;
                    // having still holds the interaction dictionary on the first pass; it is
                    // cleared and replaced with this device's dictionary on each pass.
                    having.Clear();
                    having = null;
                    having = dFacts.ToDictionary();

                    Assert.IsTrue(having.Count == 67, $"[{fileName}] Device Fact property count has changed [{having.Count}]");

                    Assert.IsTrue(dFacts.DeviceInteractionKey != Guid.Empty, $"{fileName} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.InteractionKey != Guid.Empty, $"{fileName} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.QueueInteractionKey != Guid.Empty, $"{fileName} dFact.QueueInteractionKey != Guid.Empty");
                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = dFacts.DeviceInteractionKey;
                    expected.QueueInteractionKey = dFacts.QueueInteractionKey;
                    expected.InteractionKey = dFacts.InteractionKey;
                    expected.NodeID = "1";
                    expected.GlobalCallID = "z3ZsVqa";
                    expected.DateKey = 20200323;
                    // Leg one: ringing 161234 to 161242 is 8 s, handling 161242 to 161353 is 71 s,
                    // after which the chat is transferred out to 1402.
                    if (dFacts.DeviceID == "1401")
                    {
                        expected.DeviceID = "1401";
                        expected.ACDCount = 1;
                        expected.ACDRingingTime = 8;
                        expected.ACDDuration = 71;
                        expected.CompleteTimeStamp ="20200323 161353";
                        expected.TimeKey = 161234;
                        expected.TransferOutCount = 1;
                        expected.TransferOutResultIsTransferred = 1;
                        expected.TransferOutToDevice = "1402";
                        expected.OtherPartyDN = "4001";

                    }
                    else if (dFacts.DeviceID == "1402")
                    {
                        // Leg two starts at the transfer time 161353; 6 s of ringing puts its
                        // answer at 161359, and 23 s more ends it at 161422, the interaction's
                        // EndTime.
                        expected.DeviceID = "1402";
                        expected.ACDCount = 1;
                        expected.ACDRingingTime = 6;
                        expected.ACDDuration = 23;
                        expected.TimeKey = 161353;
                        expected.CompleteTimeStamp = "20200323 161422";
                        expected.OtherPartyDN = "4001";
                        expected.TransferInCount = 1;
                        expected.TransferInFromDevice = "1401";
                        expected.TransferInFromQueue = "4001";
                        expected.TransferInWasComplete = 1;
                    }
                    // A device ID other than 1401 or 1402 leaves expected holding only the common
                    // fields set above.
                    AssertMock(having, expected, $"{fileName} {dFacts.DeviceID}");
                    AssertFacts(having, expected, null, $"{fileName} {dFacts.DeviceID}");
                }
            }

            // Merged facts carry the same per-agent numbers, but their expectations leave out
            // GlobalCallID and OtherPartyDN, which the per-device loop sets.
            foreach (var mFact in stats.MergedDeviceFacts)
            {
                // having is reused again; the last per-device dictionary is cleared before each
                // merged fact is converted.
                having.Clear();
                having = null;
                having = mFact.ToDictionary();

                // Merged facts are held to the same 67 properties as the per-device facts.
                Assert.IsTrue(having.Count == 67, $"[{fileName}] Device Fact property count has changed [{having.Count}]");

                Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, $"{fileName} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(mFact.InteractionKey != Guid.Empty, $"{fileName} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, $"{fileName} dFact.QueueInteractionKey != Guid.Empty");
                expected = new ExpandoObject();
                expected.DeviceInteractionKey = mFact.DeviceInteractionKey;
                expected.QueueInteractionKey = mFact.QueueInteractionKey;
                expected.InteractionKey = mFact.InteractionKey;
                expected.NodeID = "1";
                expected.DateKey = 20200323;
                if (mFact.DeviceID == "1401")
                {
                    expected.DeviceID = "1401";
                    expected.ACDCount = 1;
                    expected.ACDRingingTime = 8;
                    expected.ACDDuration = 71;
                    expected.CompleteTimeStamp = "20200323 161353";
                    expected.TimeKey = 161234;
                    expected.TransferOutCount = 1;
                    expected.TransferOutResultIsTransferred = 1;
                    expected.TransferOutToDevice = "1402";
                }
                else if (mFact.DeviceID == "1402")
                {
                    expected.DeviceID = "1402";
                    expected.ACDCount = 1;
                    expected.ACDRingingTime = 6;
                    expected.ACDDuration = 23;
                    expected.CompleteTimeStamp = "20200323 161422";
                    expected.TimeKey = 161353;
                    expected.TransferInCount = 1;
                    expected.TransferInFromDevice = "1401";
                    expected.TransferInFromQueue = "4001";
                    expected.TransferInWasComplete = 1;
                }
                AssertMock(having, expected, $"{fileName} {mFact.DeviceID}");
                // Here AssertFacts receives the name "DeviceFacts", where the per-device loop
                // passed null.
                AssertFacts(having, expected, "DeviceFacts", $"{fileName} {mFact.DeviceID}");
            }
        }
    }
}
