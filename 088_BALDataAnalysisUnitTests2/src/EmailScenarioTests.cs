/*
 * Checks the statistics produced for a junk email that got no reply. It registers an agent, two
 * queues and one agent group that serves both queues, then reloads `statsMgr` so the new objects
 * are visible. It then reads the stats for this test by method name and compares them with
 * expected values. The interaction, customer and queue facts are each checked for their property
 * count and selected field values, and the two device fact collections must be empty.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;


namespace BAL.DataAnalysis.UnitTests2
{
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.Devices;

    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void JunkEmail_QueueNoReplySpam()
        {
            // The same key is used to create the group and to attach it to both queues, so it has
            // to be created before those calls.
            var EmailQueueGroupKey = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 4010, true, true, "1");
            var EmailQueue1Key = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "EmailQueue1", "3101");
            var RosewoodQueueKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Rosewood", "3102");
            yf.AddAgentGroup(Global.YoursiteDS, EmailQueueGroupKey, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, EmailQueueGroupKey, EmailQueue1Key, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, EmailQueueGroupKey, RosewoodQueueKey, 1);

            // refresh to pickup new objects
            statsMgr.Load();
            // These lookups only succeed after `Load` has run; the keys end in the agent and queue
            // numbers registered above.
            mAgt1 = statsMgr.Agents["0014010"];
            mQueue1 = statsMgr.Queues["0013101"];
            mQueue2 = statsMgr.Queues["0013102"];

            // The method name is passed to `GetStats` together with `TestFolder` and also labels
            // every assertion message, so renaming the test changes both.
            string methodName = MethodBase.GetCurrentMethod().Name;
            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats stats = GetStats(TestFolder, methodName);

            string testName = $"{nameof(EmailScenarioTests)}.{methodName}";

            dynamic dxo = new ExpandoObject();
            var interactionFacts = stats.InteractionFacts;
            Dictionary<string, string> factDict = ElderixFactsExtensions.ToDictionary(interactionFacts, true);
            // The property count catches fields being added to or removed from the fact type,
            // since the expected object below sets only some of them.
            Assert.IsTrue(factDict.Count == 6, $"[{testName}] Interaction Fact property count has changed [{factDict.Count}]");
            // The ID is copied from the result rather than fixed, so the comparison does not
            // depend on its generated value.
            dxo.InteractionID = interactionFacts.InteractionID;
            // Timestamps use the form yyyyMMdd HHmmss; 12:08:42 to 12:09:06 is 24 seconds, which
            // matches `TimeToAnswer` in the queue facts.
            dxo.StartTime = "20180720 120842";
            dxo.EndTime = "20180720 120906";
            dxo.DNIS = "support.inbox@mail.example";
            dxo.ANI = "sample.sender@mail.example";
            dxo.CallerID = "Sample Sender";
            AssertMock(factDict, dxo, $"{testName} InteractionFacts");
            AssertFacts(factDict, dxo, "InteractionFacts", $"{testName} InteractionFacts");

            var customerFacts = stats.CustomerFacts;
            factDict = ElderixFactsExtensions.ToDictionary(customerFacts);
            Assert.IsTrue(factDict.Count == 13, $"[{testName}] Customer Fact property count has changed [{factDict.Count}]");
            dxo = new ExpandoObject();
            dxo.InteractionKey = customerFacts.InteractionKey;
            dxo.CallerNumber = "sample.sender@mail.example";
            dxo.IsInternal = false;
            dxo.HoldCount = 0;
            dxo.HoldDuration = 0;
            dxo.OfferedTimeStamp = "20180720 120842";
            dxo.CompletedTimeStamp = "20180720 120906";
            // `DateKey` and `TimeKey` are the numeric forms of the date and time in
            // `OfferedTimeStamp`.
            dxo.DateKey = 20180720;
            dxo.TimeKey = 120842;
            AssertMock(factDict, dxo, $"{testName} CustomerFact");
            AssertFacts(factDict, dxo, "CustomerFacts", $"{testName} CustomerFact");

            var testKey = "3101";
            var allQFacts = stats.QueueFacts;
            //--- check outer dictionary
            Assert.AreEqual(allQFacts.Count, 1, $"{testName} AllQueueFacts.Count Expected 1 Was {allQFacts.Count}");
            // Only queue 3101 is expected to have facts, although the agent group serves both
            // queues.
            Assert.IsTrue(allQFacts.ContainsKey(testKey), $"{testName} AllQueueFacts Expected key {testKey} not found.");
            //--- check inner dictionary
            Assert.AreEqual(allQFacts[testKey].Values.Count, 1,
                $"{testName} AllQueueFacts[{testKey}].Values.Count Expected 1 was {allQFacts[testKey].Values.Count}");

            // Because of the counts asserted above, these loops run exactly once.
            foreach (var qDictionary in allQFacts)
            {
                foreach (var qFacts in qDictionary.Value)
                {
                    var qFact = qFacts.Value;
                    factDict = ElderixFactsExtensions.ToDictionary(qFact);
                    Assert.IsTrue(factDict.Count == 36, $"{testName} QueueFacts property count has changed to {factDict.Count}");
                    // Both keys must be set to real values because they link the queue fact to its
                    // interaction.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{testName} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{testName} qFact.InteractionKey != Guid.Empty");
                    factDict = ElderixFactsExtensions.ToDictionary(qFact);

                    dxo = new ExpandoObject();
                    // The expected `InteractionKey` is the interaction's ID, which ties this queue
                    // fact to the interaction checked first.
                    dxo.InteractionKey = interactionFacts.InteractionID;
                    dxo.QueueInteractionKey = qFact.QueueInteractionKey;
                    dxo.QueueID = qFact.QueueID;
                    dxo.NodeID = qFact.NodeID;
                    dxo.DateKey = 20180720;
                    // This assignment replaces the value copied from `qFact` two lines earlier, so
                    // `QueueID` is compared against the fixed "3101".
                    dxo.QueueID = "3101";
                    dxo.AnswerCount = 1;
                    // 24 is the number of seconds from the start time to the end time (120906
                    // minus 120842).
                    dxo.TimeToAnswer = 24;
                    dxo.TimeKey = 120842;
                    // The `Junk` and `NoReply` counts of 1 are the scenario the test name
                    // describes.
                    dxo.Junk = 1;
                    dxo.NoReply = 1;

                    AssertMock(factDict, dxo, testName);
                    AssertFacts(factDict, dxo, "QueueFacts", $"{testName} {qFact.QueueID}");
                }
            }

            var qf = stats.DeviceFacts;
            // No device facts are expected for this email interaction, either unmerged or merged.
            Assert.AreEqual(qf.Count, 0, $"{testName} AllDevicesFacts.Count Expected 0 was {qf.Count} ");
            var mdf = stats.MergedDeviceFacts;
            Assert.AreEqual(mdf.Count, 0, $"{testName} AllDevicesFacts.Count Expected 0 was {mdf.Count} ");
        }
    }
}
