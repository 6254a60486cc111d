/*
 * Runs a single email interaction through the multimedia statistics and checks every fact table it
 * produces: interaction, customer, queue, per-device and merged device facts. The agent 4010,
 * queue 3101 and agent group 101 are set up first, and only then is the stats manager loaded, so
 * that its agent and queue lookups succeed. The recorded data set is picked by the test method's
 * own name. Each table is turned into a string dictionary, its property count is pinned, and the
 * dictionary is compared against expected values built in an ExpandoObject.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void AnsACDWithWTAndHold()
        {
            //--All of the object we'll need
            Guid agentGroupID = Guid.NewGuid();
            // The agent and queue are registered under 4010 and 3101, but the lookups after Load
            // use the keys "0014010" and "0013101", so the test depends on the stats manager
            // building those longer keys itself.
            yf.AddAgent(Global.YoursiteDS, 4010, true, true, "1");
            Guid queueID = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "EmailQueue1", "3101");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupID, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupID, queueID, 1);

            // load all of the 
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0014010"];
            mQueue1 = statsMgr.Queues["0013101"];

            //Tests for InteractionFacts
            //-------------Test 
            string testName = MethodBase.GetCurrentMethod().Name;
            // The test name comes from reflection, so renaming this method changes which recorded
            // data set GetStats reads from TestFolder.
            MultiMediaStats mmStats = GetStats(TestFolder, testName);
            string testHead = $"{nameof(EmailScenarioTests)}.{testName}";
            dynamic expectedDict = new ExpandoObject();
            Dictionary<string, string> data;

            data = mmStats.InteractionFacts.ToDictionary(true);
            // Pinning the count to 6 makes the test fail whenever a property is added to or
            // removed from InteractionFacts, so the expected values below have to be reviewed.
            Assert.IsTrue(data.Count == 6, $"[{testHead}] Interaction Fact property count has changed [{data.Count}]");

            // The interaction ID is copied from the actual result, so it is not really checked
            // here; only the timestamps and addresses are compared against fixed values.
            expectedDict.InteractionID = mmStats.InteractionFacts.InteractionID; 
            expectedDict.StartTime = "20180326 100348"; 
            expectedDict.EndTime = "20180326 100604";
            expectedDict.DNIS = "support.inbox@mail.example";
            expectedDict.ANI = "sender.one@mail.example";
            expectedDict.CallerID = "Sample Sender";
            AssertMock(data, expectedDict, $"{testHead} InteractionFacts");
            AssertFacts(data, expectedDict, "InteractionFacts", $"{testHead} InteractionFacts");

            //Test CustomerFacts
            data = mmStats.CustomerFacts.ToDictionary();
            Assert.IsTrue(data.Count == 13, $"[{testHead}] Customer Fact property count has changed [{data.Count}]");

            expectedDict = new ExpandoObject();
            expectedDict.InteractionKey = mmStats.CustomerFacts.InteractionKey;
            expectedDict.CallerNumber = "sender.one@mail.example";
            expectedDict.IsInternal = false;
            // One hold lasting 30 seconds; the device section below expects the same count and
            // duration for both ACD and customer hold.
            expectedDict.HoldCount = 1;
            expectedDict.HoldDuration = 30;
            expectedDict.OfferedTimeStamp = "20180326 100348";
            // The customer waited from 10:03:48 until the answer at 10:04:03, which is 15 seconds
            // and matches the TimeToAnswer of 15 in the queue facts.
            expectedDict.AnsweredTimeStamp = "20180326 100403";
            expectedDict.CompletedTimeStamp = "20180326 100604";
            expectedDict.DateKey = 20180326;
            // DateKey and TimeKey are the date and the HHmmss time of OfferedTimeStamp written as
            // integers, so 100348 stands for 10:03:48.
            expectedDict.TimeKey = 100348;

            AssertMock(data, expectedDict, $"{testHead} CustomerFact");
            AssertFacts(data, expectedDict, "CustomerFacts", $"{testHead} CustomerFact");

            //Test Queue Facts

            var qDictOfDict = mmStats.QueueFacts;
            // The queue facts form a dictionary of dictionaries keyed first by queue number, and
            // exactly one queue with exactly one entry is expected.
            Assert.AreEqual(qDictOfDict.Count, 1, $"{testHead} AllQueueFacts.Count Expected 1 Was {qDictOfDict.Count}");
            Assert.IsTrue(qDictOfDict.ContainsKey("3101"), $"{testHead} AllQueueFacts Expected key 3101 not found.");
            Assert.AreEqual(qDictOfDict["3101"].Values.Count, 1, $"{testHead} AllQueueFacts[3101].Values.Count Expected 1 was {qDictOfDict["3101"].Values.Count}");

            foreach (var pair in qDictOfDict)
            {
                foreach (var pair2 in pair.Value)
                {
                    QueueFacts qFact = pair2.Value;
                    data = qFact.ToDictionary();
                    Assert.IsTrue(data.Count == 36, $"{testHead} QueueFacts property count has changed to {data.Count}");
                    // The keys are checked against Guid.Empty before being copied into the
                    // expected values, so a key that was never set still makes the test fail.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{testHead} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{testHead} qFact.InteractionKey != Guid.Empty");
                        data = qFact.ToDictionary();
                    expectedDict = new ExpandoObject();
                    // The queue fact's InteractionKey must equal the interaction's InteractionID,
                    // which links the two tables together.
                    expectedDict.InteractionKey = mmStats.InteractionFacts.InteractionID;
                    expectedDict.QueueInteractionKey = qFact.QueueInteractionKey;
                    expectedDict.NodeID = qFact.NodeID;
                    expectedDict.DateKey = 20180326;
                    expectedDict.QueueID = "3101";
                    expectedDict.AnsweringAgentGroup = "101";
                    expectedDict.AgentGroup1 = "101";
                    // The email reaches agent group 101 one second after the offer at 10:03:48,
                    // and the device TimeKey of 100349 below uses this same moment.
                    expectedDict.OfferedToAgentGroup1TimeStamp = "20180326 100349";
                    expectedDict.AnswerCount = 1;
                    expectedDict.TimeToAnswer = 15;
                    expectedDict.TimeKey = 100348;

                    AssertMock(data, expectedDict, testHead);
                    AssertFacts(data, expectedDict, "QueueFacts", $"{testHead} {qFact.QueueID}");
                }
            }

            //Tests for DeviceFactss
            var deviceDict = mmStats.DeviceFacts;
            // Only device 4010 may appear, with exactly one fact for that device.
            Assert.AreEqual(deviceDict.Count, 1, $"{testHead} AllDevicesFacts.Count Expected 1 was {deviceDict.Count} ");
            Assert.IsTrue(deviceDict.ContainsKey("4010"), $"{testHead} AllDevicesFacts.ContainsKey(4010) does not exists ");
            Assert.AreEqual(deviceDict["4010"].Values.Count, 1, $"{testHead} AllDevicesFacts[4010].Values.Count expected 1 was {deviceDict["4010"].Values.Count}");

            foreach (var xx in deviceDict)
                foreach (var pair in xx.Value)
                {
                    DeviceFacts dFact = pair.Value;
                    data.Clear(); data = null;
                    data = dFact.ToDictionary();
                    Assert.IsTrue(data.Count == 67, $"[{testHead}] Device Fact property count has changed [{data.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{testHead} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{testHead} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{testHead} dFact.QueueInteractionKey != Guid.Empty");

                    expectedDict = new ExpandoObject();
                    expectedDict.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expectedDict.QueueInteractionKey = dFact.QueueInteractionKey;
                    expectedDict.InteractionKey = dFact.InteractionKey;
                    expectedDict.DateKey = 20180326;
                    expectedDict.GlobalCallID = "Ux2epI";
                    expectedDict.DeviceID = "4010";
                    expectedDict.NodeID = "1";
                    expectedDict.AccountCodeEntered = 0;
                    expectedDict.ACDCount = 1;
                    // ACDDuration runs from the answer at 10:04:03 to the completion at 10:06:04,
                    // which is 121 seconds; ACDRingingTime runs from 10:03:49 to 10:04:03, which
                    // is 14 seconds.
                    expectedDict.ACDDuration = 121;
                    expectedDict.ACDRingingTime = 14;
                    expectedDict.CompleteTimeStamp = "20180326 100604";
                    expectedDict.TimeKey = 100349;
                    expectedDict.ACDHoldCount = 1;
                    expectedDict.ACDHoldDuration = 30;
                    expectedDict.CustomerHoldCount = 1;
                    expectedDict.CustomerHoldDuration = 30;
                    expectedDict.WorkTimerCount = 1;
                    // The 30-second work timer is counted separately from the 30-second hold.
                    expectedDict.WorkTimerDuration = 30;
                    // The other party seen by the device is the queue number 3101.
                    expectedDict.OtherPartyDN = "3101";

                    AssertMock(data, expectedDict, $"{testHead} {dFact.DeviceID}");
                    // For per-device facts the table name passed to AssertFacts is null, while the
                    // merged loop below passes "DeviceFacts".
                    AssertFacts(data, expectedDict, null, $"{testHead} {dFact.DeviceID}");
                }

            // No count is asserted for MergedDeviceFacts, so an empty collection passes this loop
            // without any check.
            foreach (var d in mmStats.MergedDeviceFacts)
            {
                data.Clear(); data = null;
                data = d.ToDictionary();
                // Merged facts are expected to carry the same 67 properties as the per-device
                // facts.
                Assert.IsTrue(data.Count == 67, $"[{testHead}] Device Fact property count has changed [{data.Count}]");
                Assert.IsTrue(d.DeviceInteractionKey != Guid.Empty, $"{testHead} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(d.InteractionKey != Guid.Empty, $"{testHead} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(d.QueueInteractionKey != Guid.Empty, $"{testHead} dFact.QueueInteractionKey != Guid.Empty");

                expectedDict = new ExpandoObject();
                expectedDict.DeviceInteractionKey = d.DeviceInteractionKey;
                expectedDict.QueueInteractionKey = d.QueueInteractionKey;
                expectedDict.InteractionKey = d.InteractionKey;
                // These expectations repeat the per-device values except for GlobalCallID and
                // OtherPartyDN, which are not compared for merged facts.
                expectedDict.DateKey = 20180326;
                expectedDict.DeviceID = "4010";
                expectedDict.NodeID = "1";
                expectedDict.AccountCodeEntered = 0;
                expectedDict.ACDCount = 1;
                expectedDict.ACDDuration = 121;
                expectedDict.ACDRingingTime = 14;
                expectedDict.CompleteTimeStamp = "20180326 100604";
                expectedDict.TimeKey = 100349;
                expectedDict.ACDHoldCount = 1;
                expectedDict.ACDHoldDuration = 30;
                expectedDict.CustomerHoldCount = 1;
                expectedDict.CustomerHoldDuration = 30;
                expectedDict.WorkTimerCount = 1;
                expectedDict.WorkTimerDuration = 30;

                AssertMock(data, expectedDict, $"{testHead} {d.DeviceID}");
                AssertFacts(data, expectedDict, "DeviceFacts", $"{testHead} {d.DeviceID}");
            }
        }
    }
}
