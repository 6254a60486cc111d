/*
 * Builds an agent, a chat queue and an agent group linked to that queue, then reloads statsMgr so
 * the agent and queue lookups succeed. It then loads recorded stats for this test and checks the
 * interaction, customer and queue facts. Property-count asserts fail when a fact type gains or
 * loses fields. Each expectation set goes through both AssertMock and AssertFacts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.UnitTests;
using System.Dynamic;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.ContactCenterManagement;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        #region --[ Data Driven Tests ]---------------------------------------

        /// <summary>
        /// Chat scenario in which the interaction leaves the queue unanswered and is counted as one
        /// abandon.
        /// </summary>
        [Test]
        public void CC_GoogleBotAnsACD_AbandonFromOverlay()
        {
            // A fresh id each run, shared by the group creation and the group-to-queue link so
            // both refer to the same group.
            Guid agentGroupId = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 1401, true, true, "1");

            Guid queueKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "TaylorChatQ", "4001");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupId, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupId, queueKey, 1);

            // Load must follow the setup calls; otherwise the Agents and Queues lookups below find
            // no entries.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0011401"];
            mQueue1 = statsMgr.Queues["0014001"];

            // The method name selects the recorded data, so renaming the test changes which stats
            // GetStats loads.
            string testCaseName = MethodInfo.GetCurrentMethod().Name;

            var stats = GetStats(TestFolder, testCaseName);
            string logPrefix = string.Format("CallScenarioCrediting.{0}", testCaseName);
            dynamic expectedValues = new ExpandoObject();
            Dictionary<string, string> props;

            var iFacts = stats.InteractionFacts;
            props = iFacts.ToDictionary(true);
            Assert.IsTrue(props.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", logPrefix, props.Count));

            // InteractionID is copied from the actual facts rather than fixed, so it is not
            // checked against a constant value.
            expectedValues.InteractionID = iFacts.InteractionID;
            expectedValues.StartTime = "20200326 172442";
            expectedValues.EndTime = "20200326 172529";
            expectedValues.DNIS = "4001";
            expectedValues.ANI = "chat.customer@mail.example";
            expectedValues.CallerID = "Taylor";
            AssertMock(props, expectedValues, string.Format("{0} InteractionFacts", logPrefix));

            AssertFacts(props, expectedValues, "InteractionFacts", string.Format("{0} InteractionFacts", logPrefix));

            var cFacts = stats.CustomerFacts;
            props = cFacts.ToDictionary();
            Assert.IsTrue(props.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", logPrefix, props.Count));

            // A new ExpandoObject keeps the interaction expectations from being carried into the
            // customer check.
            expectedValues = new ExpandoObject();
            expectedValues.InteractionKey = cFacts.InteractionKey;
            expectedValues.CallerNumber = "chat.customer@mail.example";
            expectedValues.IsInternal = false;
            expectedValues.HoldCount = 0;
            expectedValues.HoldDuration = 0;
            expectedValues.OfferedTimeStamp = "20200326 172442";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp as integers,
            // 20200326 and 172442.
            expectedValues.DateKey = 20200326;
            expectedValues.TimeKey = 172442;
            AssertMock(props, expectedValues, string.Format("{0} CustomerFact", logPrefix));
            AssertFacts(props, expectedValues, "CustomerFacts", string.Format("{0} CustomerFact", logPrefix));


            // Per the asserts, the outer key is the queue number "4001" with one inner entry, so
            // the loops below run exactly once.
            Dictionary<string, Dictionary<string, QueueFacts>> qFacts = stats.QueueFacts;
            Assert.AreEqual(qFacts.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", logPrefix, qFacts.Count));
            Assert.IsTrue(qFacts.ContainsKey("4001"), string.Format("{0} AllQueueFacts Expected key 4001 not found.", logPrefix));
            Assert.AreEqual(qFacts["4001"].Values.Count, 1, string.Format("{0} AllQueueFacts[4001].Values.Count Expected 1 was {1}", logPrefix, qFacts["4001"].Values.Count));

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> groupIdKvp in qFacts)
            {
                foreach (KeyValuePair<string, QueueFacts> agentGroupKvp in groupIdKvp.Value)
                {
                    QueueFacts qFact = agentGroupKvp.Value;
                    props = qFact.ToDictionary();
                    Assert.IsTrue(props.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", logPrefix, props.Count));

                    // These keys are copied into the expectations below, so the emptiness checks
                    // stop that comparison from passing on two empty Guids.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", logPrefix));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", logPrefix));

                    expectedValues = new ExpandoObject();
                    // Tying InteractionKey to the interaction's ID confirms the queue fact belongs
                    // to this interaction.
                    expectedValues.InteractionKey = iFacts.InteractionID;
                    expectedValues.QueueInteractionKey = qFact.QueueInteractionKey;
                    expectedValues.QueueID = qFact.QueueID;
                    expectedValues.NodeID = qFact.NodeID;
                    expectedValues.DateKey = 20200326;
                    expectedValues.QueueID = "4001";
                    // No answer and one abandon is the outcome this scenario expects.
                    expectedValues.AnswerCount = 0;
                    expectedValues.AbandonCount = 1;
                    // Matches the span from StartTime 17:24:42 to EndTime 17:25:29, which is 47
                    // seconds.
                    expectedValues.TimeToAbandon = 47;
                    expectedValues.TimeKey = 172442;
                    AssertMock(props, expectedValues, logPrefix);

                    // The queue id in the message shows which queue entry failed.
                    AssertFacts(props, expectedValues, "QueueFacts", string.Format("{0} {1}", logPrefix, qFact.QueueID));
                }
            }
        }
        #endregion
    }
}
