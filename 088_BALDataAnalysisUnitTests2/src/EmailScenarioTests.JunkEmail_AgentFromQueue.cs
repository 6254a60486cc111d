/*
 * Sets up one agent, one queue and an agent group that links them, loads the statistics manager,
 * and then checks the multimedia stats that GetStats returns for this test's name. The
 * interaction, customer and queue facts each follow the same pattern. First the property count of
 * the fact dictionary is checked. Then the expected values are set on an ExpandoObject and passed
 * with that dictionary to AssertMock and AssertFacts. The test expects one queue entry under key
 * "3304" and no device facts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void JunkEmail_AgentFromQueue()
        {
            // The same Guid goes to AddAgentGroup and AddAgentGroupToQueue, so the group created
            // here is the one attached to the queue. A new value is made on each run.
            Guid agt1QueueObjectId = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            var queue = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Riverside Supply", "3304");
            yf.AddAgentGroup(Global.YoursiteDS, agt1QueueObjectId, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agt1QueueObjectId, queue, 1);

            statsMgr.Load();
            // The lookup keys are the numbers 2301 and 3304 used in setup, each with "001" in
            // front.
            mAgt1 = statsMgr.Agents["0012301"];

            mQueue1 = statsMgr.Queues["0013304"];

            // The method name is passed with TestFolder to GetStats and goes into every assertion
            // message, so renaming the test changes what GetStats is given.
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            MultiMediaStats mms = GetStats(TestFolder, testName);
            string logPrefix = $"{nameof(EmailScenarioTests)}.{testName}";

            {
                dynamic iFactCheck = new ExpandoObject();
                InteractionFacts dc = mms.InteractionFacts;
                Dictionary<string, string> dict = dc.ToDictionary(true);
                // If a property is added to or removed from InteractionFacts, this count check
                // fails before any value check, which signals that the expected values below need
                // review.
                Assert.IsTrue(dict.Count == 6, $"[{logPrefix}] Interaction Fact property count has changed [{dict.Count}]");

                // InteractionID is copied from the actual facts, so it is not compared with a
                // fixed value. Only the times, addresses and caller name are fixed.
                iFactCheck.InteractionID = dc.InteractionID;
                iFactCheck.StartTime = "20200318 093511";
                iFactCheck.EndTime = "20200318 093519";
                iFactCheck.DNIS = "queue.inbox@mail.example";
                iFactCheck.ANI = "jane.sender@corp.example";
                iFactCheck.CallerID = "Jane Sender";

                AssertMock(dict, iFactCheck, $@"{logPrefix} InteractionFacts");
                AssertFacts(dict, iFactCheck, "InteractionFacts", $@"{logPrefix} InteractionFacts");
            }

            {
                dynamic checkfCustFact = new ExpandoObject();
                CustomerFacts f = mms.CustomerFacts;
                Dictionary<string, string> dict = f.ToDictionary();
                Assert.IsTrue(dict.Count == 13, $"[{logPrefix}] Customer Fact property count has changed [{dict.Count}]");

                // DateKey 20200318 is the date part of the offered timestamp as an integer.
                // TimeKey 93511 is its time part 093511 without the leading zero.
                checkfCustFact.InteractionKey = f.InteractionKey;
                checkfCustFact.CallerNumber = "jane.sender@corp.example";
                checkfCustFact.IsInternal = false;
                checkfCustFact.HoldCount = 0;
                checkfCustFact.HoldDuration = 0;
                checkfCustFact.OfferedTimeStamp = "20200318 093511";
                checkfCustFact.CompletedTimeStamp = "20200318 093519";
                checkfCustFact.DateKey = 20200318;
                checkfCustFact.TimeKey = 93511;

                AssertMock(dict, checkfCustFact, $@"{logPrefix} CustomerFact");
                AssertFacts(dict, checkfCustFact, "CustomerFacts", $@"{logPrefix} CustomerFact");
            }

            Dictionary<string, Dictionary<string, QueueFacts>> queueFacts = mms.QueueFacts;
            Assert.AreEqual(queueFacts.Count, 1, $"{logPrefix} AllQueueFacts.Count Expected 1 Was {queueFacts.Count}");
            Assert.IsTrue(queueFacts.ContainsKey("3304"), $"{logPrefix} AllQueueFacts Expected key 3304 not found.");
            Assert.AreEqual(queueFacts["3304"].Values.Count, 1, $"{logPrefix} AllQueueFacts[3304].Values.Count Expected 1 was {queueFacts["3304"].Values.Count}");


            // The asserts above allow exactly one queue with one entry, so these loops run once.
            // They would still check every entry if the expected counts changed.
            foreach (var qf in queueFacts)
            {
                foreach (KeyValuePair<string, QueueFacts> item in qf.Value)
                {
                    QueueFacts queueFact = item.Value;
                    var d = queueFact.ToDictionary();
                    Assert.IsTrue(d.Count == 36, $"{logPrefix} QueueFacts property count has changed to {d.Count}");
                    Assert.IsTrue(queueFact.QueueInteractionKey != Guid.Empty, $"{logPrefix} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(queueFact.InteractionKey != Guid.Empty, $"{logPrefix} qFact.InteractionKey != Guid.Empty");

                    dynamic checkqfQueueFact = new ExpandoObject();
                    d = queueFact.ToDictionary();
                    // The queue fact's InteractionKey must equal the interaction's InteractionID,
                    // which ties the queue row to the interaction checked above.
                    checkqfQueueFact.InteractionKey = mms.InteractionFacts.InteractionID;
                    checkqfQueueFact.QueueInteractionKey = queueFact.QueueInteractionKey;
                    checkqfQueueFact.QueueID = queueFact.QueueID;
                    checkqfQueueFact.NodeID = queueFact.NodeID;
                    checkqfQueueFact.DateKey = 20200318;
                    checkqfQueueFact.QueueID = "3304";

                    // For this junk email the queue fact records one answer, one junk and one
                    // no-reply. TimeToAnswer 8 is the gap from 093511 to 093519.
                    checkqfQueueFact.AnswerCount = 1;
                    checkqfQueueFact.Junk = 1;
                    checkqfQueueFact.NoReply = 1;
                    checkqfQueueFact.TimeToAnswer = 8;
                    checkqfQueueFact.TimeKey = 93511;

                    AssertMock(d, checkqfQueueFact, $@"{logPrefix}");
                    AssertFacts(d, checkqfQueueFact, "QueueFacts", $@"{logPrefix} {queueFact.QueueID}");
                }
            }

            // This scenario produces no device facts, so both the keyed device collection and the
            // merged list must be empty.
            Dictionary<string, Dictionary<string, DeviceFacts>> uniqueDevices = mms.DeviceFacts;
            Assert.AreEqual(uniqueDevices.Count, 0, $"{logPrefix} AllDevicesFacts.Count Expected 0 was {uniqueDevices.Count} ");

            List<DeviceFacts> mergedDevices = mms.MergedDeviceFacts;
            Assert.AreEqual(mergedDevices.Count, 0, $"{logPrefix} AllDevicesFacts.Count Expected 0 was {mergedDevices.Count} ");
        }
    }
}
