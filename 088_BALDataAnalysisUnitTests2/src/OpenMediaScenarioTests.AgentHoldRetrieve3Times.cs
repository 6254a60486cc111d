/*
 * Configures two agents and two queues served by one agent group, loads the stats manager, then
 * reads the recorded statistics stored for the scenario named after this test method and checks
 * each fact set produced from them. Interaction, customer, queue, device and merged device facts
 * are each checked the same way: the fact is turned into a dictionary, its property count is
 * pinned, and an ExpandoObject of expected values is passed to AssertMock and AssertFacts. Key
 * fields that vary per run are copied from the actual fact into the expected object so that only
 * the fixed scenario values are compared.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System;
using System.Reflection;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void AgentHoldRetrieve3Times()
        {
            // A fresh key on each run; it links the agent group to both queues below.
            var agentGroupKy1 = Guid.NewGuid();

            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "1");

            // Both queues sit on media server "1"; their numbers reappear as the queue fact keys
            // and as OtherPartyDN.
            var queNo1 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Riverbend Wiring", "3306");
            var queNo2 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Genenal Inquiries", "3307");

            yf.AddAgentGroup(Global.YoursiteDS, agentGroupKy1, "101", "101");

            // Both queues are bound to the same group with the same value, so either queue could
            // route to agents 2301 and 2303.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupKy1, queNo1, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupKy1, queNo2, 1);

            // Load must follow the configuration calls, because the Agents and Queues lookups
            // below read what it built from them.
            statsMgr.Load();

            mAgt1 = statsMgr.Agents["0012301"];
            mAgt2 = statsMgr.Agents["0012303"];
            mQueue1 = statsMgr.Queues["0013306"];
            mQueue2 = statsMgr.Queues["0013307"];

            // The test's own name selects the recorded data under TestFolder, so renaming the
            // method changes which scenario GetStats reads.
            var methodName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(TestFolder, methodName);

            var msgTest = $"CallScenarioCrediting.{methodName}";

            dynamic expected = new ExpandoObject();

            // Expected only as the GlobalCallID of the per-device fact for 2303; the merged device
            // check does not include it.
            const string uci = "39826587bb5345afb0bfb4e46edfb8c3";
            // ifs is reused in every later section to hold the dictionary of the fact being
            // checked, while ifz keeps the typed interaction fact for reading InteractionID.
            var ifs = stats.InteractionFacts.ToDictionary(true);
            var ifz = stats.InteractionFacts;

            // Pinning the property count makes the test fail when a property is added to or
            // removed from the fact.
            Assert.IsTrue(ifs.Count == 6, $"[{msgTest}] Interaction Fact property count has changed [{ifs.Count}]");

            // InteractionID is copied from the actual fact, so it is not compared against a fixed
            // value.
            expected.InteractionID = ifz.InteractionID;
            expected.StartTime = "20200323 124554";
            expected.EndTime = "20200323 124947";
            expected.DNIS = "PowersCommision";
            expected.ANI = "HomeOwner1";
            expected.CallerID = "HomeOwner1";

            AssertMock(ifs, expected, $"{msgTest} InteractionFacts");
            AssertFacts(ifs, expected, "InteractionFacts", $"{msgTest} InteractionFacts");

            var cfs = stats.CustomerFacts;
            ifs = cfs.ToDictionary();

            Assert.IsTrue(ifs.Count == 13, $"[{msgTest}] Customer Fact property count has changed [{ifs.Count}]");

            expected = new ExpandoObject();
            expected.InteractionKey = cfs.InteractionKey;
            expected.CallerNumber = "HomeOwner1";
            expected.IsInternal = false;
            // Three holds totalling 159 seconds; the device fact for 2303 must show the same count
            // and duration for both the agent and the customer.
            expected.HoldCount = 3;
            expected.HoldDuration = 159;
            expected.OfferedTimeStamp = "20200323 124554";
            // Answered at 124610 against offered at 124554 gives the 16 seconds expected as
            // TimeToAnswer for queue 3306.
            expected.AnsweredTimeStamp = "20200323 124610";
            expected.CompletedTimeStamp = "20200323 124947";
            expected.DateKey = 20200323;
            expected.TimeKey = 124554;

            AssertMock(ifs, expected, $"{msgTest} CustomerFact");
            AssertFacts(ifs, expected, "CustomerFacts", $"{msgTest} CustomerFact");

            var aqs = stats.QueueFacts;

            // Although queue 3307 is configured, only 3306 is expected to produce a queue fact,
            // holding exactly one entry.
            Assert.AreEqual(aqs.Count, 1, $"{msgTest} AllQueueFacts.Count Expected 1 Was {aqs.Count}");

            Assert.IsTrue(aqs.ContainsKey("3306"), $"{msgTest} AllQueueFacts Expected key 3306 not found.");
            Assert.AreEqual(aqs["3306"].Values.Count, 1, $"{msgTest} AllQueueFacts[3306].Values.Count Expected 1 was {aqs["3306"].Values.Count}");

            foreach (var nodes in aqs)
            {
                foreach (var queue in nodes.Value)
                {
                    var qFact = queue.Value;
                    ifs = qFact.ToDictionary();

                    Assert.IsTrue(ifs.Count == 36, $"{msgTest} QueueFacts property count has changed to {ifs.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{msgTest} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{msgTest} qFact.InteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    // The queue fact's InteractionKey must equal the InteractionID of the
                    // interaction fact checked above.
                    expected.InteractionKey = ifz.InteractionID;
                    expected.QueueInteractionKey = qFact.QueueInteractionKey;
                    expected.QueueID = qFact.QueueID;
                    expected.NodeID = qFact.NodeID;
                    expected.DateKey = 20200323;

                    // Scenario values are only added for 3306; any other queue would be checked on
                    // its keys and date alone.
                    if (qFact.QueueID == "3306")
                    {
                        expected.QueueID = "3306";
                        expected.AnswerCount = 1;
                        expected.TimeToAnswer = 16;
                        expected.TimeKey = 124554;
                        expected.AnsweringAgentGroup = 101;
                        expected.AgentGroup1 = 101;
                        // One second after the call started at 124554, which is also the device
                        // TimeKey 124555.
                        expected.OfferedToAgentGroup1TimeStamp = "20200323 124555";
                    }

                    AssertMock(ifs, expected, msgTest);
                    AssertFacts(ifs, expected, "QueueFacts", $"{msgTest} {qFact.QueueID}");

                }
            }

            // Only agent 2303 is expected to have a device fact; agent 2301 is configured but gets
            // none.
            var dFacts = stats.DeviceFacts;

            Assert.AreEqual(dFacts.Count, 1, $"{msgTest} AllDevicesFacts.Count Expected 1 was {dFacts.Count} ");
            Assert.IsTrue(dFacts.ContainsKey("2303"), $"{msgTest} AllDevicesFacts.ContainsKey(2303) does not exists ");
            Assert.AreEqual(dFacts["2303"].Values.Count, 1, $"{msgTest} AllDevicesFacts[2303].Values.Count expected 1 was {dFacts["2303"].Values.Count}");

            foreach (var device in dFacts)
            {
                foreach (var df in device.Value)
                {
                    var dFact = df.Value;

                    // Clears the dictionary left from the previous section before ifs is pointed
                    // at this device's dictionary.
                    ifs.Clear();
                    ifs = null;
                    ifs = dFact.ToDictionary();

                    Assert.IsTrue(ifs.Count == 67, $"[{msgTest}] Device Fact property count has changed [{ifs.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{msgTest} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{msgTest} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{msgTest} dFact.QueueInteractionKey != Guid.Empty");

                    expected = new ExpandoObject();
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;

                    if (dFact.DeviceID == "2303")
                    {
                        expected.DeviceID = "2303";
                        expected.NodeID = "1";
                        expected.GlobalCallID = uci;
                        expected.DateKey = 20200323;
                        expected.TimeKey = 124555;
                        expected.ACDCount = 1;
                        // 217 seconds is the span from answer at 124610 to completion at 124947,
                        // three minutes and 37 seconds.
                        expected.ACDDuration = 217;
                        // 15 seconds is the span from the group offer at 124555 to the answer at
                        // 124610.
                        expected.ACDRingingTime = 15;
                        expected.CompleteTimeStamp = "20200323 124947";
                        expected.OtherPartyDN = "3306";
                        expected.ACDHoldCount = 3;
                        expected.ACDHoldDuration = 159;
                        expected.CustomerHoldCount = 3;
                        expected.CustomerHoldDuration = 159;
                    }

                    AssertMock(ifs, expected, $"{msgTest} {dFact.DeviceID}");
                    // A null category is passed here, unlike the "DeviceFacts" category used for
                    // the merged facts below.
                    AssertFacts(ifs, expected, null, $"{msgTest} {dFact.DeviceID}");
                }
            }


            // Merged device facts get the same key and count checks as the per-device facts, but
            // GlobalCallID and OtherPartyDN are not expected here.
            foreach (var dFact in stats.MergedDeviceFacts)
            {
                // Relies on ifs still holding the last device dictionary from the loop above.
                ifs.Clear();
                ifs = null;
                ifs = dFact.ToDictionary();

                Assert.IsTrue(ifs.Count == 67, $"[{msgTest}] Device Fact property count has changed [{ifs.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{msgTest} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{msgTest} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{msgTest} dFact.QueueInteractionKey != Guid.Empty");

                expected = new ExpandoObject();
                expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                expected.QueueInteractionKey = dFact.QueueInteractionKey;
                expected.InteractionKey = dFact.InteractionKey;

                if (dFact.DeviceID == "2303")
                {
                    expected.DeviceID = "2303";
                    expected.NodeID = "1";
                    expected.DateKey = 20200323;
                    expected.TimeKey = 124555;
                    expected.ACDCount = 1;
                    expected.ACDDuration = 217;
                    expected.ACDRingingTime = 15;
                    expected.CompleteTimeStamp = "20200323 124947";
                    expected.ACDHoldCount = 3;
                    expected.ACDHoldDuration = 159;
                    expected.CustomerHoldCount = 3;
                    expected.CustomerHoldDuration = 159;
                }

                AssertMock(ifs, expected, $"{msgTest} {dFact.DeviceID}");
                AssertFacts(ifs, expected, "DeviceFacts", $"{msgTest} {dFact.DeviceID}");
            }
        }
    }
}
