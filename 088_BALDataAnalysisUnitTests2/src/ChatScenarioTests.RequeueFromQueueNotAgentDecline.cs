/*
 * Sets up one chat agent, queue and agent group, loads statistics for a recorded scenario, and
 * checks the interaction, customer, queue and device facts built from it. Setup registers the
 * entities before statsMgr.Load, and the expected values then refer back to them: agent 8001
 * becomes DeviceID, queue 402 becomes DNIS and QueueID. Each fact group follows the same pattern:
 * check the property count, fill an ExpandoObject with expected values, then pass it to AssertMock
 * and AssertFacts.
 */
using NUnit.Framework;
using jaltaRen.Framework.Common;
using System;

using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void RequeueFromQueueNotAgentDecline()
        {
            // Scenario
            Guid agentGroupKey = Guid.NewGuid();
            // Agent 8001 is the only device, so every merged device fact below is expected to
            // carry DeviceID 8001.
            yf.AddAgent(Global.YoursiteDS, 8001, true, true, "1");
            Guid queueKey = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "OneChat", "402");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupKey, "1", "1");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupKey, queueKey, 1);
            // Loads only after the agent, queue, group and group-to-queue link exist, so the
            // statistics can resolve them.
            statsMgr.Load();

            #region Start:   Customer requests chat to queue 402 from online chat form (Queue1 Waiting Start)
            // The running test's name, RequeueFromQueueNotAgentDecline, picks the scenario data
            // for GetStats and labels every failure message.
            var messageName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stat = GetStats(TestFolder, messageName);
            var intactionFacts = stat.InteractionFacts;
            var ifDict = intactionFacts.ToDictionary(true);
            // Fixed property counts (6, 13, 36, 67) make the test fail whenever a fact type gains
            // or loses a property, so the expected objects must be revisited.
            Assert.IsTrue(ifDict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", messageName, ifDict.Count));
            dynamic ifDyn = new System.Dynamic.ExpandoObject();
            ifDyn.InteractionID = intactionFacts.InteractionID;
            // Start 171514 and end 171941 bound the whole chat; the customer and device completion
            // stamps reuse the end time.
            ifDyn.StartTime = "20240821 171514";
            ifDyn.EndTime = "20240821 171941";
            ifDyn.DNIS = "402";
            ifDyn.ANI = "custss1@cc.ccs";
            ifDyn.CallerID = "hssa";
            AssertMock(ifDict, ifDyn, string.Format("{0} InteractionFacts", messageName));
            AssertFacts(ifDict, ifDyn, "InteractionFacts", string.Format("{0} InteractionFacts", messageName));

            var cfact = stat.CustomerFacts;
            var cfdict = cfact.ToDictionary();
            Assert.IsTrue(cfdict.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", messageName, cfdict.Count));
            dynamic cfdyn = new System.Dynamic.ExpandoObject();
            cfdyn.InteractionKey = cfact.InteractionKey;
            cfdyn.CallerNumber = "custss1@cc.ccs";
            cfdyn.OfferedTimeStamp = "20240821 171514";
            // Answered at 171933 and completed at 171941 gives the 8 seconds expected later as
            // ACDDuration and WorkTimerDuration.
            cfdyn.AnsweredTimeStamp = "20240821 171933";
            cfdyn.CompletedTimeStamp = "20240821 171941";
            // DateKey and TimeKey split the offered timestamp "20240821 171514" into its date and
            // time parts.
            cfdyn.DateKey = "20240821";
            cfdyn.TimeKey = "171514";
            AssertMock(cfdict, cfdyn, string.Format("{0} CustomerFact", messageName));
            AssertFacts(cfdict, cfdyn, "CustomerFacts", string.Format("{0} CustomerFact", messageName));

            var qfacts = stat.QueueFacts;
            #region ValidateQueueFact1
            // Together with the next two checks, this ensures the loop below visits exactly one
            // fact, for queue 402.
            Assert.AreEqual(qfacts.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", messageName, qfacts.Count));
            Assert.IsTrue(qfacts.ContainsKey("402"), string.Format("{0} AllQueueFacts Expected key 402 not found.", messageName));
            Assert.AreEqual(qfacts["402"].Values.Count, 1, string.Format("{0} AllQueueFacts[402].Values.Count Expected 1 was {1}", messageName, qfacts["402"].Values.Count));
            foreach (var kvList in qfacts)
            {
                foreach (var kv in kvList.Value)
                {
                    var qFact = kv.Value;
                    var qdict = qFact.ToDictionary();
                    Assert.IsTrue(qdict.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", messageName, qdict.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", messageName));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", messageName));

                    dynamic qdyn = new System.Dynamic.ExpandoObject();
                    qdyn.InteractionKey = intactionFacts.InteractionID;
                    qdyn.QueueInteractionKey = qFact.QueueInteractionKey;
                    qdyn.NodeID = "1";
                    qdyn.QueueID = "402";
                    qdyn.TimeToAnswer = "138";
                    qdyn.AnswerCount = "1";
                    // RequeueCount 1 with AnswerCount 1 reflects one requeue from the queue before
                    // the single answer, matching the test name.
                    qdyn.RequeueCount = "1";
                    qdyn.AnsweringAgentGroup = "1";
                    qdyn.AgentGroup1 = "1";
                    // Offered to the agent group one second after the chat started; the device
                    // fact's TimeKey 171515 matches this offer time.
                    qdyn.OfferedToAgentGroup1TimeStamp = "20240821 171515";
                    qdyn.DateKey = "20240821";
                    qdyn.TimeKey = "171514";
                    AssertMock(qdict, qdyn, messageName);
                    AssertFacts(qdict, qdyn, "QueueFacts", string.Format("{0} {1}", messageName, qFact.QueueID));
                }
            }
            #endregion ValidateQueueFact1
            foreach (var dFact in stat.MergedDeviceFacts)
            {
                // ifDict is reused for each device fact, replacing the interaction fact dictionary
                // checked earlier.
                ifDict.Clear();
                ifDict = dFact.ToDictionary();
                Assert.IsTrue(ifDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", messageName, ifDict.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", messageName));
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", messageName));
                // Each device fact must link to a queue interaction as well as the overall
                // interaction.
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", messageName));
                dynamic dfdyn = new System.Dynamic.ExpandoObject();
                dfdyn.DeviceInteractionKey = dFact.DeviceInteractionKey;
                dfdyn.QueueInteractionKey = dFact.QueueInteractionKey;
                dfdyn.InteractionKey = dFact.InteractionKey;
                dfdyn.NodeID = "1";
                dfdyn.DeviceID = "8001";
                dfdyn.ACDRingingTime = "3";
                dfdyn.ACDCount = "1";
                dfdyn.ACDDuration = "8";
                // The agent side also records the requeue: one requeue, with an ACDRequeueTime of
                // 120.
                dfdyn.ACDRequeueCount = "1";
                dfdyn.ACDRequeueTime = "120";
                dfdyn.WorkTimerCount = "1";
                dfdyn.WorkTimerDuration = "8";
                dfdyn.CompleteTimeStamp = "20240821 171941";
                dfdyn.DateKey = "20240821";
                dfdyn.TimeKey = "171515";
                AssertMock(ifDict, dfdyn, string.Format("{0} {1}", messageName, dFact.DeviceID));
                AssertFacts(ifDict, dfdyn, "DeviceFacts", string.Format("{0} {1}", messageName, dFact.DeviceID));
            }
            #endregion

        }
    }
}
