/*
 * Registers agent 2301 and queue 3310 through yf, linking them with a shared skill group, then
 * loads statsMgr and picks the agent and queue out of it. It then fetches the recorded stats for
 * this test's method name. Each fact set it checks (interaction, customer and queue facts) is
 * first checked for its exact property count, then compared against an ExpandoObject of expected
 * values using AssertMock and AssertFacts. Device facts are checked last and must both be empty.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void NoReply_AgentFromQueue()
        {
            // The same skill Guid is passed both when creating the agent group and when adding the
            // group to the queue, which joins the two.
            Guid skill = Guid.NewGuid();

            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            var qAgentGroup1 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Sample Queue Co", "3310");
            var wgroup = yf.AddAgentGroup(Global.YoursiteDS, skill, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, skill, qAgentGroup1, 1);
            // Load is called only after every setup call, and both dictionary lookups below follow
            // it.
            statsMgr.Load();

            // The key ends in agent number 2301 added above, so changing either means changing the
            // other.
            mAgt1 = statsMgr.Agents["0012301"];

            mQueue1 = statsMgr.Queues["0013310"];
            // The method name selects the stats data GetStats reads from TestFolder, so renaming
            // this test changes which data it loads.
            var methodName = MethodBase.GetCurrentMethod().Name;
            var stats =          GetStats(TestFolder, methodName);
            string preamble = $"CallScenarioCrediting.{methodName}";

            dynamic eIF = new System.Dynamic.ExpandoObject();
            var mockIFDict = stats.InteractionFacts.ToDictionary(true); ;
            // The count of 6 equals the six properties set on eIF below, so a new or dropped
            // property fails here first.
            Assert.IsTrue(mockIFDict.Count == 6, $"[{preamble}] Interaction Fact property count has changed [{mockIFDict.Count}]");

            // Copied from the actual stats, so only the fixed fields below are truly tested.
            eIF.InteractionID = stats.InteractionFacts.InteractionID;
            // The start and end times are 12 seconds apart (120127 to 120139), which is the
            // TimeToAnswer expected on the queue fact.
            eIF.StartTime = "20200325 120127";
            eIF.EndTime = "20200325 120139";
            eIF.DNIS = "12345678901";
            eIF.ANI = "5550100100";
            eIF.CallerID = "5550100100";

            AssertMock(mockIFDict, eIF, $"{preamble} InteractionFacts");
            AssertFacts(mockIFDict, eIF, "InteractionFacts", $"{preamble} InteractionFacts");

            var cFact = stats.CustomerFacts;
            var cFactDict = cFact.ToDictionary();
            Assert.IsTrue(cFactDict.Count == 13, $"[{preamble}] Customer Fact property count has changed [{cFactDict.Count}]");

            dynamic eCF = new System.Dynamic.ExpandoObject();

            eCF.InteractionKey = cFact.InteractionKey;
            eCF.CallerNumber = "5550100100";
            eCF.IsInternal = false;
            eCF.HoldCount = 0;
            eCF.HoldDuration = 0;
            eCF.OfferedTimeStamp= "20200325 120127";
            eCF.CompletedTimeStamp= "20200325 120139";
            // DateKey and TimeKey are the date and time halves of OfferedTimeStamp "20200325
            // 120127".
            eCF.DateKey= 20200325;
            eCF.TimeKey= 120127;

            AssertMock(cFactDict, eCF, $"{preamble} CustomerFact");
            AssertFacts(cFactDict, eCF, "CustomerFacts", $"{preamble} CustomerFact");

            var queueFactsAll = stats.QueueFacts;
            
            // Exactly one queue fact, under key "3310", so the loop below runs once.
            Assert.AreEqual(queueFactsAll.Count, 1, $"{preamble} AllQueueFacts.Count Expected 1 Was {queueFactsAll.Count}");
            Assert.IsTrue(queueFactsAll.ContainsKey("3310"), $"{preamble} AllQueueFacts Expected key 3310 not found.");
            Assert.AreEqual(queueFactsAll["3310"].Values.Count, 1, $"{preamble} AllQueueFacts[3310].Values.Count Expected 1 was {queueFactsAll["3310"].Values.Count}");

            foreach (var qfactsByNode in queueFactsAll)
                foreach (var qfactPerInt in qfactsByNode.Value)
                {
                    var qFact = qfactPerInt.Value ;
                    var qFactDict = qFact.ToDictionary();
                    Assert.IsTrue(qFactDict.Count == 36, $"{preamble} QueueFacts property count has changed to {qFactDict.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{preamble} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{preamble} qFact.InteractionKey != Guid.Empty");
                    dynamic eqFact = new System.Dynamic.ExpandoObject();
                    // Ties the queue fact to the interaction by expecting its InteractionKey to
                    // equal InteractionFacts.InteractionID.
                    eqFact.InteractionKey = stats.InteractionFacts.InteractionID;
                    eqFact.QueueInteractionKey = qFact.QueueInteractionKey;
                    eqFact.QueueID =  qFact.QueueID;
                    eqFact.NodeID= qFact.NodeID;
                    eqFact.DateKey= 20200325;

                    // This replaces the QueueID copied from the actual fact above, so the queue ID
                    // is checked against the literal "3310".
                    eqFact.QueueID = "3310";
                    eqFact.AnswerCount = 1;
                    eqFact.NoReply = 1;
                    eqFact.TimeToAnswer = 12;
                    eqFact.TimeKey = 120127;

                    AssertMock(qFactDict, eqFact, preamble);
                    AssertFacts(qFactDict, eqFact, "QueueFacts", $"{preamble} {qFact.QueueID}");

                }
            // No device facts are expected in this scenario, either raw or merged.
            var devicesFactsAll = stats.DeviceFacts;
            Assert.AreEqual(devicesFactsAll.Count, 0, $"{preamble} AllDevicesFacts.Count Expected 0 was {devicesFactsAll.Count} ");
            var devicesFactsMerged = stats.MergedDeviceFacts;
            Assert.AreEqual(devicesFactsMerged.Count, 0, $"{preamble} MergedDevicesFacts.Count Expected 0 was {devicesFactsMerged.Count} ");

        }
    }
}
