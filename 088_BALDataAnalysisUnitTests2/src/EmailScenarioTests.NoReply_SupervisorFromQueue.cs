/*
 * Seeds a test data source with an agent, a queue on media server "1", and an agent group linked
 * to that queue, then loads the stats manager so it sees them. Next it builds stats from the input
 * stored under this test's name and checks the interaction, customer and queue facts against fixed
 * expected values. Finally it checks that no device facts, raw or merged, were produced.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Dynamic;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {

        [Test]
        public void NoReply_SupervisorFromQueue()
        {
            // A new group id is made on each run and shared by the two group calls, so the group
            // is attached to the queue just created.
            var agentGroupId = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");

            var qid = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Contoso Services", "3304");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupId, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupId, qid, 1);

            // Must run after all seeding calls, so that the Agents and Queues lookups below
            // include the new entries.
            statsMgr.Load();

            // Keys are the seeded numbers in the manager's key form, e.g. agent 2301 is read as
            // "0012301" and queue 3304 as "0013304".
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013304"];

            // The method name picks the input folder, so renaming the test changes which data
            // GetStats reads.
            var methodName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(TestFolder, methodName);

            var msg = $"{nameof(EmailScenarioTests)}.{methodName}";
            dynamic mock = new ExpandoObject();

            var actual = stats.InteractionFacts.ToDictionary(true);

            // A fixed property count makes any added or removed fact property fail here, before
            // the value comparisons.
            Assert.IsTrue(actual.Count == 6, $"[{msg}] Interaction Fact property count has changed [{actual.Count}]");

            // The interaction id is generated, so it is copied from the result rather than fixed.
            mock.InteractionID = stats.InteractionFacts.InteractionID;
            mock.StartTime = "20200318 131912";
            mock.EndTime = "20200318 131918";
            mock.DNIS = "support.inbox@example.com";
            mock.ANI = "jane.sample@example.com";
            mock.CallerID = "Jane Sample";
            this.AssertMock(actual, mock, $"{msg} InteractionFacts");

            this.AssertFacts(actual, mock, $"InteractionFacts", $"{msg} InteractionFacts");

            var cFact = stats.CustomerFacts;
            actual = cFact.ToDictionary();
            Assert.IsTrue(actual.Count == 13, $"[{msg}] Customer Fact property count has changed [{actual.Count}]");

            mock = new ExpandoObject();
            mock.InteractionKey = cFact.InteractionKey;
            mock.CallerNumber = "jane.sample@example.com";
            mock.IsInternal = false;
            mock.HoldCount = 0;
            mock.HoldDuration = 0;
            mock.OfferedTimeStamp = "20200318 131912";
            mock.CompletedTimeStamp = "20200318 131918";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp "20200318
            // 131912".
            mock.DateKey = 20200318;
            mock.TimeKey = 131912;

            this.AssertMock(actual, mock, $"{msg} CustomerFact");

            this.AssertFacts(actual, mock, "CustomerFacts", $"{msg} CustomerFact");

            var qFact = stats.QueueFacts;
            // Exactly one queue, keyed "3304", with a single entry under it, is expected.
            Assert.AreEqual(qFact.Count, 1, $"{msg} AllQueueFacts.Count Expected 1 Was {qFact.Count}");
            Assert.IsTrue(qFact.ContainsKey("3304"), $"{msg} AllQueueFacts Expected key 3304 not found.");
            Assert.AreEqual(qFact["3304"].Values.Count, 1, $"{msg} AllQueueFacts[3304].Values.Count Expected 1 was {qFact["3304"].Values.Count}");

            foreach (var item1 in qFact)
                foreach (var item2 in item1.Value)
                    {
                        var qf = item2.Value;
                        actual = qf.ToDictionary();
                        Assert.IsTrue(actual.Count == 36, $"{msg} QueueFacts property count has changed to {actual.Count}");
                        Assert.IsTrue(qf.QueueInteractionKey != Guid.Empty, $"{msg} qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qf.InteractionKey != Guid.Empty, $"{msg} qFact.InteractionKey != Guid.Empty");

                        actual = qf.ToDictionary();
                        mock = new ExpandoObject();
                        mock.InteractionKey = stats.InteractionFacts.InteractionID;
                        mock.QueueInteractionKey = qf.QueueInteractionKey;
                        mock.QueueID = qf.QueueID;
                        mock.NodeID = qf.NodeID;
                        mock.DateKey = 20200318;
                        // This assignment replaces the value copied from qf above, so the literal
                        // "3304" is what gets compared.
                        mock.QueueID = "3304";
                        mock.AnswerCount = 1;
                        mock.Junk = 0;
                        mock.NoReply = 1;
                        // Six seconds is the gap between the start time 131912 and the end time
                        // 131918.
                        mock.TimeToAnswer = 6;
                        mock.TimeKey = 131912;
                        this.AssertMock(actual, mock, msg);
                        this.AssertFacts(actual, mock, $"QueueFacts", $"{msg} {qf.QueueID}");

                    }

            // This email scenario must produce no device facts, raw or merged.
            var dfacts = stats.DeviceFacts;
            Assert.AreEqual(dfacts.Count, 0, $"{msg} AllDevicesFacts.Count Expected 0 was {dfacts.Count} ");

            var mdfacts = stats.MergedDeviceFacts;
            Assert.AreEqual(mdfacts.Count, 0, $"{msg} AllDevicesFacts.Count Expected 0 was {mdfacts.Count} ");
          
        }

    }
}
