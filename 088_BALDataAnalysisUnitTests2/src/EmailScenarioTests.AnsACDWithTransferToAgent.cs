/*
 * Checks the statistics built for one email interaction: it is answered from queue 3101 by agent
 * 4010 and then transferred to a second device, 4011. The test registers the agent, queue and
 * agent group, loads statsMgr, and reads the statistics for this scenario by method name. It then
 * compares the interaction, customer, queue, per-device and merged device facts against expected
 * values built up on an ExpandoObject. Each group of facts is first converted to a dictionary, and
 * its property count is checked before its values are compared.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using NUnit.Framework;
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void AnsACDWithTransferToAgent()
        {
            // A fresh group key is made for each run. The same key is passed to both AddAgentGroup
            // and AddAgentGroupToQueue, so group 101 is tied to queue 3101.
            var agtGrp = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 4010, true, true, "1");
            var que = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "EmailQueue1", "3101");
            yf.AddAgentGroup(Global.YoursiteDS, agtGrp, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGrp, que, 1);

            // Load runs only after every setup call, so the Agents and Queues lookups below see
            // the new agent and queue.
            statsMgr.Load();

            // The keys used here are 0014010 and 0013101, not the bare 4010 and 3101 passed to
            // setup, and the lookups are written that way.
            mAgt1 = statsMgr.Agents["0014010"];
            mQueue1 = statsMgr.Queues["0013101"];

            // The running method's name picks the recorded statistics through GetStats. Renaming
            // this test changes which data is read.
            var func = MethodBase.GetCurrentMethod().Name;
            var mmStats = this.GetStats(TestFolder, func);
            var assertPrefix = $"{nameof(EmailScenarioTests)}.{func}";

            // x holds the expected values for each group of facts. It is replaced with a new
            // ExpandoObject before each comparison, so no values carry over.
            dynamic x = new ExpandoObject();
            var iFactsD = mmStats.InteractionFacts.ToDictionary(true);
            // The count guard makes the test fail when a property is added to or removed from the
            // interaction facts, even if the compared values still match.
            Assert.IsTrue(iFactsD.Count == 6, $"[{assertPrefix}] Interaction Fact property count has changed [{iFactsD.Count}]");

            x.InteractionID = mmStats.InteractionFacts.InteractionID;
            // The interaction lasts 69 seconds, from 153416 to 153525. That end time also appears
            // below as the customer completion time and as the completion time for device 4011.
            x.StartTime = "20180403 153416";
            x.EndTime = "20180403 153525";
            x.DNIS = "support.desk@mail.example";
            x.ANI = "alex.sample@customer.example";
            x.CallerID = "Alex Sample";
            AssertMock(iFactsD, x, $"{assertPrefix} InteractionFacts");
            AssertFacts(iFactsD, x, "InteractionFacts", $"{assertPrefix} InteractionFacts");

            var container = mmStats.CustomerFacts;
            var cFactsD = container.ToDictionary();
            Assert.IsTrue(cFactsD.Count == 13, $"[{assertPrefix}] Customer Fact property count has changed [{cFactsD.Count}]");

            x = new ExpandoObject();
            x.InteractionKey = container.InteractionKey;
            x.CallerNumber = "alex.sample@customer.example";
            x.IsInternal = false;
            x.HoldCount = 0;
            x.HoldDuration = 0;
            x.OfferedTimeStamp = "20180403 153416";
            // The answer comes 7 seconds after the offer (153423 minus 153416), which matches the
            // queue's TimeToAnswer and agent 4010's ringing time below.
            x.AnsweredTimeStamp = "20180403 153423";
            x.CompletedTimeStamp = "20180403 153525";
            x.DateKey = 20180403;
            x.TimeKey = 153416;
            AssertMock(cFactsD, x, $"{assertPrefix} CustomerFact");
            AssertFacts(cFactsD, x, "CustomerFacts", $"{assertPrefix} CustomerFact");

            var queueFactsAll = mmStats.QueueFacts;

            // Only one queue, 3101, with a single entry is expected, because the transfer to 4011
            // produces no second queue record.
            Assert.AreEqual(queueFactsAll.Count, 1, $"{assertPrefix} AllQueueFacts.Count Expected 1 Was {queueFactsAll.Count}");
            Assert.IsTrue(queueFactsAll.ContainsKey("3101"), $"{assertPrefix} AllQueueFacts Expected key 3101 not found.");
            Assert.AreEqual(queueFactsAll["3101"].Values.Count, 1, $"{assertPrefix} AllQueueFacts[3101].Values.Count Expected 1 was {queueFactsAll["3101"].Values.Count}");

            foreach (var queDic in queueFactsAll)
            {
                foreach (var queFacts in queDic.Value)
                {
                    var qFacts = queFacts.Value;
                    var qFactsD = qFacts.ToDictionary();

                    Assert.IsTrue(qFactsD.Count == 36, $"{assertPrefix} QueueFacts property count has changed to {qFactsD.Count}");
                    // The two keys can only be checked against Guid.Empty because they are
                    // generated, so the expected object below copies them from the actual facts.
                    Assert.IsTrue(qFacts.QueueInteractionKey != Guid.Empty, $"{assertPrefix} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFacts.InteractionKey != Guid.Empty, $"{assertPrefix} qFact.InteractionKey != Guid.Empty");

                    qFactsD = qFacts.ToDictionary();
                    x = new ExpandoObject();
                    x.InteractionKey = mmStats.InteractionFacts.InteractionID;
                    x.QueueInteractionKey = qFacts.QueueInteractionKey;
                    x.QueueID = qFacts.QueueID;
                    x.NodeID = qFacts.NodeID;
                    x.DateKey = 20180403;
                    x.QueueID = "3101";
                    x.AnswerCount = 1;
                    // TimeToAnswer is 7, the gap between the offered time 153416 and the answered
                    // time 153423.
                    x.TimeToAnswer = 7;
                    x.TimeKey = 153416;
                    x.OfferedToAgentGroup1TimeStamp = "20180403 153416";
                    x.AnsweringAgentGroup = "101";
                    x.AgentGroup1 = "101";
                    AssertMock(qFactsD, x, assertPrefix );

                    AssertFacts(qFactsD, x, "QueueFacts", $"{assertPrefix} {qFacts.QueueID}");
                }
            }

            var deviceFactsAll = mmStats.DeviceFacts;
            // Two devices are expected even though setup adds only agent 4010. Device 4011 enters
            // the statistics as the transfer target.
            Assert.AreEqual(deviceFactsAll.Count, 2, $"{assertPrefix} AllDevicesFacts.Count Expected 2 was {deviceFactsAll.Count} ");
            Assert.IsTrue(deviceFactsAll.ContainsKey("4010"), $"{assertPrefix} AllDevicesFacts.ContainsKey(4010) does not exists ");
            Assert.AreEqual(deviceFactsAll["4010"].Values.Count, 1, $"{assertPrefix} AllDevicesFacts[4010].Values.Count expected 1 was {deviceFactsAll["4010"].Values.Count}");
            Assert.IsTrue(deviceFactsAll.ContainsKey("4011"), $"{assertPrefix} AllDevicesFacts.ContainsKey(4011) does not exists ");
            Assert.AreEqual(deviceFactsAll["4011"].Values.Count, 1, $"{assertPrefix} AllDevicesFacts[4011].Values.Count expected 1 was {deviceFactsAll["4011"].Values.Count}");

            foreach (var dic in deviceFactsAll)
            {
                foreach (var device in dic.Value)
                {
                    var dFacts = device.Value;
                    var dFactsD = dFacts.ToDictionary();
                    Assert.IsTrue(dFactsD.Count == 67, $"[{assertPrefix}] Device Fact property count has changed [{dFactsD.Count}]");
                    Assert.IsTrue(dFacts.DeviceInteractionKey != Guid.Empty, $"{assertPrefix} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.InteractionKey != Guid.Empty, $"{assertPrefix} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.QueueInteractionKey != Guid.Empty, $"{assertPrefix} dFact.QueueInteractionKey != Guid.Empty");

                    x = new ExpandoObject();
                    x.DeviceInteractionKey = dFacts.DeviceInteractionKey;
                    x.QueueInteractionKey = dFacts.QueueInteractionKey;
                    x.InteractionKey = dFacts.InteractionKey;
                    x.GlobalCallID = "OxT1AW";
                    x.NodeID = "1";
                    x.DateKey = 20180403;
                    // Both devices share the interaction, node and date keys, and only the fields
                    // set in each branch differ.
                    if (dFacts.DeviceID == "4010")
                    {
                        x.DeviceID = "4010";
                        x.ACDCount = 1;
                        // For device 4010, ringing of 7 plus handling of 32 gives 39 seconds, from
                        // TimeKey 153416 to completion at 153455.
                        x.ACDDuration = 32;
                        x.ACDRingingTime = 7;
                        x.CompleteTimeStamp = "20180403 153455";
                        x.TimeKey = 153416;
                        x.TransferOutCount = 1;
                        x.TransferOutResultIsTransferred = 1;
                        x.TransferOutToDevice = "4011";
                        x.OtherPartyDN = "3101";

                    }
                    else
                    {
                        x.DeviceID = "4011";
                        x.ACDCount = 1;
                        // For device 4011, the leg starts at 153455, the moment 4010 completes.
                        // Ringing of 5 plus handling of 25 gives the 30 seconds up to 153525.
                        x.ACDDuration = 25;
                        x.ACDRingingTime = 5;
                        x.CompleteTimeStamp = "20180403 153525";
                        x.TimeKey = 153455;
                        x.TransferInCount = 1;
                        x.TransferInWasComplete = 1;
                        x.TransferInFromDevice = "4010";
                        // The transferred leg keeps its link to queue 3101 even though it came
                        // from agent 4010.
                        x.TransferInFromQueue = "3101";
                        x.OtherPartyDN = "3101";
                    }
                    AssertMock(dFactsD, x, $"{assertPrefix} {dFacts.DeviceID}");

                    AssertFacts(dFactsD, x, null, $"{assertPrefix} {dFacts.DeviceID}");
                }
            }

            // Each merged device fact is held to the same 67-property count and the same non-empty
            // key checks as the per-device facts above.
            foreach (var dFacts in mmStats.MergedDeviceFacts)
            {
                var dFactsD = dFacts.ToDictionary();
                Assert.IsTrue(dFactsD.Count == 67, $"[{assertPrefix}] Device Fact property count has changed [{dFactsD.Count}]");
                Assert.IsTrue(dFacts.DeviceInteractionKey != Guid.Empty, $"{assertPrefix} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFacts.InteractionKey != Guid.Empty, $"{assertPrefix} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFacts.QueueInteractionKey != Guid.Empty, $"{assertPrefix} dFact.QueueInteractionKey != Guid.Empty");

                // The expected values match the per-device ones except that GlobalCallID and
                // OtherPartyDN are not set here.
                x = new ExpandoObject();
                x.DeviceInteractionKey = dFacts.DeviceInteractionKey;
                x.QueueInteractionKey = dFacts.QueueInteractionKey;
                x.InteractionKey = dFacts.InteractionKey;
                x.NodeID = "1";
                x.DateKey = 20180403;
                if (dFacts.DeviceID == "4010")
                {
                    x.DeviceID = "4010";
                    x.ACDCount = 1;
                    x.ACDDuration = 32;
                    x.ACDRingingTime = 7;
                    x.CompleteTimeStamp = "20180403 153455";
                    x.TimeKey = 153416;
                    x.TransferOutCount = 1;
                    x.TransferOutResultIsTransferred = 1;
                    x.TransferOutToDevice = "4011";
                }
                else
                {
                    x.DeviceID = "4011";
                    x.ACDCount = 1;
                    x.ACDDuration = 25;
                    x.ACDRingingTime = 5;
                    x.CompleteTimeStamp = "20180403 153525";
                    x.TimeKey = 153455;
                    x.TransferInCount = 1;
                    x.TransferInWasComplete = 1;
                    x.TransferInFromDevice = "4010";
                    x.TransferInFromQueue = "3101";
                }
                // The comparison prefix ends with the device ID, so a failure shows which of the
                // two legs did not match.
                AssertMock(dFactsD, x, $"{assertPrefix} {dFacts.DeviceID}");

                AssertFacts(dFactsD, x, "DeviecFacts", $"{assertPrefix} {dFacts.DeviceID}");
            }

        }
    }
}
