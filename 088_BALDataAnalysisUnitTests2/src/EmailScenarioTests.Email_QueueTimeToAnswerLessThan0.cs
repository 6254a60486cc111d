/*
 * Runs one recorded email scenario through the statistics pipeline and checks each level of facts
 * it produces. The setup registers two agents, the email queue P314 and agent group 314 linked to
 * that queue, then loads the stats manager so agents and the queue can be looked up. GetStats
 * returns the stats for the test folder and method name. Interaction, customer, queue, per-device
 * and merged device facts are each turned into a string dictionary and have their property counts
 * checked. Each dictionary is then passed with a dynamic mock of expected values to AssertMock and
 * AssertFacts.
 */
namespace BAL.DataAnalysis.UnitTests2
{
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Reflection;


    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        /// <summary>
        /// In the expected data the email is offered at 09:25:10, requeued from device 414088 after
        /// 28 seconds, rings 7 seconds on 414078 from 09:25:38, is answered at 09:25:45 and
        /// completes at 09:31:57.
        /// </summary>
        [Test]
        public void Email_QueueTimeToAnswerLessThan0()
        {
            // Agent answer a call in < 0 seconds
            Guid gAgentGroupKey = Guid.NewGuid();

            Guid gQueueKey;
            // The agents, the queue and the agent group are all registered before statsMgr.Load,
            // and the lookups below read from the loaded manager.
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 414014, true, true, "1");
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 414078, true, true, "1");
            gQueueKey = yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "Email Office 365", "P314");
            yf.AddAgentGroup(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, gAgentGroupKey, "314", "314");
            // Links group 314 to the queue key that AddQueueToMedia returned, so the queue facts
            // can name 314 as the answering group.
            yf.AddAgentGroupToQueue(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, gAgentGroupKey, gQueueKey, 1);
            statsMgr.Load();
            // The lookup keys put 001 ahead of the numbers registered above.
            mAgt1 = statsMgr.Agents["001414014"];
            mAgt2 = statsMgr.Agents["001414078"];
            mQueue1 = statsMgr.Queues["001P314"];

            // Offered to VQ
            //
            string sTestName = MethodBase.GetCurrentMethod().Name;
            // The test method's own name selects the recorded input, so renaming the method
            // changes what GetStats loads.
            var stats = GetStats(TestFolder, sTestName);
            string test = $"{nameof(EmailScenarioTests)}.{sTestName}";

            dynamic mock = new ExpandoObject();
            Dictionary<string, string> facts;

            // Interaction facts
            InteractionFacts iFacts = stats.InteractionFacts;
            facts = ElderixFactsExtensions.ToDictionary(iFacts, true);
            // The exact property count makes the test fail when interaction facts gain or lose a
            // property, so the mock below must be updated along with them.
            Assert.IsTrue(facts.Count == 6, $"[{test}] Interaction Fact property count has changed [{facts.Count}]");
            mock.InteractionID = iFacts.InteractionID;
            // Timestamps are yyyyMMdd HHmmss text; start and end equal the customer offered and
            // completed stamps below.
            mock.StartTime = "20201202 092510";
            mock.EndTime = "20201202 093157";
            mock.DNIS = "inbox@mail.example";
            mock.ANI = "Do Not Reply";
            mock.CallerID = "Do Not Reply";
            AssertMock(facts, mock, $"{test} InteractionFacts");
            AssertFacts(facts, mock, "InteractionFacts", $"{test} InteractionFacts");

            // Customer facts
            CustomerFacts cFacts = stats.CustomerFacts;
            facts = ElderixFactsExtensions.ToDictionary(cFacts);
            // Customer facts use the same count guard, with 13 properties expected.
            Assert.IsTrue(facts.Count == 13, $"[{test}] Customer Fact property count has changed [{facts.Count}]");
            mock = new ExpandoObject();
            mock.InteractionKey = cFacts.InteractionKey;
            mock.CallerNumber = "Do Not Reply";
            mock.OfferedTimeStamp = "20201202 092510";
            // Answered 35 seconds after the offer, from 09:25:10 to 09:25:45, which is the queue
            // TimeToAnswer expected below.
            mock.AnsweredTimeStamp = "20201202 092545";
            mock.CompletedTimeStamp = "20201202 093157";
            mock.DateKey = "20201202";
            // TimeKey is HHmmss with no leading zero, so 09:25:10 becomes 92510.
            mock.TimeKey = "92510";
            AssertMock(facts, mock, $"{test} CustomerFact");
            AssertFacts(facts, mock, "CustomerFacts", $"{test} CustomerFact");

            // Queue facts
            Dictionary<string, Dictionary<string, QueueFacts>> queueFacts = stats.QueueFacts;
            Assert.IsTrue(queueFacts.Count == 1, $"{test} QueueFacts property count has changed to {queueFacts.Count}");
            Assert.IsTrue(queueFacts.ContainsKey("P314"), $"{test} AllQueueFacts Expected key P314 not found.");
            // P314 must hold exactly one inner entry, so together with the count of 1 above the
            // loop body runs once.
            Assert.AreEqual(queueFacts["P314"].Values.Count, 1, $"{test} AllQueueFacts[3304].Values.Count Expected 1 was {queueFacts["P314"].Values.Count}");
            Dictionary<string, Dictionary<string, DeviceFacts>> deviceFacts;
            foreach (var qFact in queueFacts)
            {
                foreach (var qMedia in qFact.Value)
                {
                    QueueFacts fact = qMedia.Value;
                    facts = ElderixFactsExtensions.ToDictionary(fact);
                    mock = new ExpandoObject();

                    // Interactions
                    mock.InteractionKey = fact.InteractionKey;
                    mock.QueueInteractionKey = fact.QueueInteractionKey;

                    // Static
                    mock.QueueID = fact.QueueID;
                    mock.NodeID = fact.NodeID;
                    // Queue mock values are ints, unlike the string values used in the customer
                    // and device mocks.
                    mock.DateKey = 20201202;
                    // This replaces the QueueID copied from the fact two lines up, so the fact is
                    // checked against the literal P314.
                    mock.QueueID = "P314";

                    // Answered
                    mock.AnswerCount = 1;
                    // 35 seconds is 92545 minus 92510, the customer answered stamp less the
                    // offered stamp.
                    mock.TimeToAnswer = 35;
                    mock.TimeKey = 92510;
                    mock.Junk = 1;
                    mock.NoReply = 1;
                    // One requeue, in line with ACDRequeueCount 1 on device 414088.
                    mock.RequeueCount = 1;

                    // Agent groups
                    mock.AnsweringAgentGroup = 314;
                    mock.AgentGroup1 = 314;
                    mock.OfferedToAgentGroup1TimeStamp = "20201202 092510";

                    AssertMock(facts, mock, test);
                    AssertFacts(facts, mock, "QueueFacts", $"{test} {fact.QueueID}");
                }
            }

            // Device facts
            deviceFacts = stats.DeviceFacts;
            // Exactly two device entries are expected: one for the device that requeued the email
            // and one for the device that answered it.
            Assert.AreEqual(deviceFacts.Count, 2, $"{test} AllDevicesFacts.Count Expected 1 was {deviceFacts.Count} ");
            Assert.IsTrue(deviceFacts.ContainsKey("414088"), $"{test} AllDevicesFacts.ContainsKey(414088) does not exists ");
            Assert.IsTrue(deviceFacts.ContainsKey("414078"), $"{test} AllDevicesFacts.ContainsKey(414078) does not exists ");
            foreach (var dFact in deviceFacts)
            {
                foreach (var qMedia in dFact.Value)
                {
                    DeviceFacts fact = qMedia.Value;
                    facts.Clear();
                    facts = ElderixFactsExtensions.ToDictionary(fact);
                    // Every device fact, whichever device it belongs to, must expose 67
                    // properties.
                    Assert.IsTrue(facts.Count == 67, $"[{test}] Device Fact property count has changed [{facts.Count}]");
                    // These key checks run before the ID branch, so they apply to every device
                    // fact.
                    Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, $"{test} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.InteractionKey != Guid.Empty, $"{test} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, $"{test} dFact.QueueInteractionKey != Guid.Empty");

                    // 414088 carries requeue and decline values while 414078 carries ringing,
                    // duration and completion, so each device gets its own expected set.
                    if (fact.DeviceID == "414088")
                    {
                        mock = new ExpandoObject();

                        // Interactions
                        mock.DeviceInteractionKey = fact.DeviceInteractionKey;
                        mock.QueueInteractionKey = fact.QueueInteractionKey;
                        mock.InteractionKey = fact.InteractionKey;

                        // Static
                        mock.DeviceID = fact.DeviceID;
                        mock.NodeID = fact.NodeID;
                        // Both devices expect the same GlobalCallID, which ties their facts to one
                        // email.
                        mock.GlobalCallID = "Cv4t6s";

                        // Requeues
                        mock.ACDRequeueCount = "1";
                        // 28 seconds is 09:25:10 to 09:25:38, the gap until 414078's TimeKey.
                        mock.ACDRequeueTime = "28";
                        mock.ACDDeclineCount = "1";

                        // Dates / Times
                        mock.DateKey = "20201202";
                        mock.TimeKey = "92510";
                    }
                    else if (fact.DeviceID == "414078")
                    {
                        mock = new ExpandoObject();

                        // Interactions
                        mock.DeviceInteractionKey = fact.DeviceInteractionKey;
                        mock.QueueInteractionKey = fact.QueueInteractionKey;
                        mock.InteractionKey = fact.InteractionKey;

                        // Static
                        mock.DeviceID = fact.DeviceID;
                        mock.NodeID = fact.NodeID;
                        // The answering device records the queue P314 as its other party.
                        mock.OtherPartyDN = "P314";
                        mock.GlobalCallID = "Cv4t6s";

                        // Ringing
                        mock.ACDRingingTime = "7";
                        mock.ACDCount = "1";
                        // 372 is the 379 seconds from 09:25:38 to 09:31:57, less the 7 seconds of
                        // ringing.
                        mock.ACDDuration = "372";

                        // Dates / Times
                        mock.CompleteTimeStamp = "20201202 093157";
                        mock.DateKey = "20201202";
                        mock.TimeKey = "92538";

                        // Answered flag
                        mock.Junk = "1"; // <= 0 so this is a junk answer
                        // NoReply matches the 1 expected on the queue fact.
                        mock.NoReply = "1";
                    }
                    AssertMock(facts, mock, $"{test} {fact.DeviceID}");
                    // Per-device facts pass null as the section name, while the merged facts below
                    // pass MergedDeviceFacts.
                    AssertFacts(facts, mock, null, $"{test} {fact.DeviceID}");
                }
            }

            // Merged device facts
            foreach (DeviceFacts fact in stats.MergedDeviceFacts)
            {
                facts.Clear();
                facts = ElderixFactsExtensions.ToDictionary(fact);
                Assert.IsTrue(facts.Count == 67, $"[{test}] Device Fact property count has changed [{facts.Count}]");
                Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, $"{test} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(fact.InteractionKey != Guid.Empty, $"{test} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, $"{test} dFact.QueueInteractionKey != Guid.Empty");

                if (fact.DeviceID == "414088")
                {
                    mock = new ExpandoObject();

                    // Interactions
                    mock.DeviceInteractionKey = fact.DeviceInteractionKey;
                    mock.QueueInteractionKey = fact.QueueInteractionKey;
                    mock.InteractionKey = fact.InteractionKey;

                    // Static
                    mock.NodeID = "1";
                    mock.DeviceID = "414088";

                    // Requeues
                    mock.ACDRequeueCount = "1";
                    mock.ACDRequeueTime = "28";
                    mock.ACDDeclineCount = "1";

                    // Dates / Times
                    mock.DateKey = "20201202";
                    mock.TimeKey = "92510";
                }
                else if (fact.DeviceID == "414078")
                {
                    mock = new ExpandoObject();

                    // Interactions
                    mock.DeviceInteractionKey = fact.DeviceInteractionKey;
                    mock.QueueInteractionKey = fact.QueueInteractionKey;
                    mock.InteractionKey = fact.InteractionKey;

                    // Static
                    mock.NodeID = "1";
                    mock.DeviceID = "414078";

                    // Ringing
                    mock.ACDRingingTime = "7";
                    mock.ACDCount = "1";
                    mock.ACDDuration = "372";

                    // Dates / Times
                    mock.CompleteTimeStamp = "20201202 093157";
                    mock.DateKey = "20201202";
                    mock.TimeKey = "92538";

                    // Answered flag
                    mock.Junk = "1"; // <= 0 so this is a junk answer
                    mock.NoReply = "1";
                }
                AssertMock(facts, mock, $"{test} {fact.DeviceID}");
                // Each merged fact is checked under its own DeviceID in the message, so a failure
                // shows which device broke.
                AssertFacts(facts, mock, "MergedDeviceFacts", $"{test} {fact.DeviceID}");
            }
        }
    }
}
