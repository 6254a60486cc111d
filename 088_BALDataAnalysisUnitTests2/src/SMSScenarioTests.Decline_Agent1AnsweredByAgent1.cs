/*
 * Checks the statistics produced for a recorded SMS scenario in which agent 2301 declines an
 * interaction from queue 3310, the interaction is requeued once, and it is then answered by the
 * same agent. The test first sets up one agent, one queue on media server "1" and an agent group
 * tied to that queue, then loads the stats manager. It then reads the scenario's computed stats
 * through GetStats, using the test method's name as the key. Each fact set (interaction, customer,
 * queue, per-device and merged device) is turned into a dictionary and its property count is
 * checked. That dictionary is then compared with an ExpandoObject of expected values through
 * AssertMock and AssertFacts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;


using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;


namespace BAL.DataAnalysis.UnitTests2
{
  [TestFixture]
	public partial class SMSScenarioTests : MCCScenarioTestsBase
	{

        [Test]
        public void Decline_Agent1AnsweredByAgent1()
        {
            // A new Guid is made on each run, and this same value must be passed both when the
            // group is created and when it is linked to the queue.
            Guid agentGroup = Guid.NewGuid();

            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            Guid mainQueue =  yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Main Office", "3310");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroup, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup, mainQueue, 1);

            // Load must come after the setup calls above, because the agent and queue lookups
            // below index the collections it fills.
            statsMgr.Load();
            
            mAgt1 = statsMgr.Agents["0012301"];         // compoisit key = {mediaserver id} + DN
            mQueue1 = statsMgr.Queues["0013310"];       // compoisit key = {mediaserver id} + DN

            // The method name picks which recorded scenario GetStats reads and also labels every
            // failure message, so renaming the test changes the data it looks for.
            string testname = System.Reflection.MethodInfo.GetCurrentMethod().Name;

            MultiMediaStats stats = GetStats(TestFolder, testname);

            //We expect one InteractionFact.
            var info = string.Format("CallScenarioCrediting.{0}", testname);

            // The expectation object is replaced with a new ExpandoObject before each fact set, so
            // members expected for one set are not carried into the next comparison.
            dynamic qfAssertMock = new ExpandoObject();
            // The exact property count fails the test whenever a property is added to or removed
            // from InteractionFacts, so the expected values below get reviewed.
            var intFacts = stats.InteractionFacts.ToDictionary(true);
            Assert.IsTrue(intFacts.Count == 6, $"[{info}] Interaction Fact property count has changed [{intFacts.Count}]");
            qfAssertMock.InteractionID = stats.InteractionFacts.InteractionID;
            // Timestamps use the form "yyyyMMdd HHmmss"; from 11:59:31 to 12:00:27 the interaction
            // lasted 56 seconds.
            qfAssertMock.StartTime = "20200325 115931";
            qfAssertMock.EndTime = "20200325 120027";

            qfAssertMock.DNIS = "12345678901";
            qfAssertMock.ANI = "6135550100";
            qfAssertMock.CallerID = "6135550100";
            AssertMock(intFacts, qfAssertMock, $"{info} InteractionFacts");
            AssertFacts(intFacts, qfAssertMock, "InteractionFacts", $"{info} InteractionFacts");

            //Verify the Customer Fact.
            var custFacts = stats.CustomerFacts.ToDictionary();
            Assert.IsTrue(custFacts.Count == 13, $"[{info}] Customer Fact property count has changed [{custFacts.Count}]");
            qfAssertMock = new ExpandoObject();
            qfAssertMock.InteractionKey = stats.CustomerFacts.InteractionKey;
            qfAssertMock.CallerNumber = "6135550100";
            qfAssertMock.IsInternal = false;
            qfAssertMock.HoldCount = 0;
            qfAssertMock.HoldDuration = 0;
            qfAssertMock.OfferedTimeStamp = "20200325 115931";
            // Answered at 12:00:08, offered at 11:59:31: a 37-second gap, which is the
            // TimeToAnswer expected in the queue facts.
            qfAssertMock.AnsweredTimeStamp = "20200325 120008";
            qfAssertMock.CompletedTimeStamp = "20200325 120027";
            // DateKey and TimeKey are the integer date and time parts of the offered timestamp
            // 20200325 115931.
            qfAssertMock.DateKey = 20200325;
            qfAssertMock.TimeKey = 115931;
            AssertMock(custFacts, qfAssertMock, $"{info} CustomerFact");
            AssertFacts(custFacts, qfAssertMock, "CustomerFacts", $"{info} CustomerFact");

            //Verify the Queue Fact.
            Dictionary<string, Dictionary<string, QueueFacts>> queueFacts = stats.QueueFacts;
            //We expect one Queue for one MediaServer.
            Assert.AreEqual(queueFacts.Count, 1, $"{info} AllQueueFacts.Count Expected 1 Was {queueFacts.Count}");
            // Queue facts are keyed by the bare queue DN "3310", not by the media-server-prefixed
            // key that statsMgr.Queues uses.
            Assert.IsTrue(queueFacts.ContainsKey("3310"), $"{info} AllQueueFacts Expected key 3310 not found.");
            //Verify AllQueueCalls[3310] has one Queue call for one interaction.
            Assert.AreEqual(queueFacts["3310"].Values.Count, 1, $"{info} AllQueueFacts[3310].Values.Count Expected 1 was {queueFacts["3310"].Values.Count}");

            // The outer key is the queue DN, and the inner dictionary holds one QueueFacts per
            // queue call, which here is exactly one.
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> qaKVP in queueFacts)
            {
                foreach (KeyValuePair<string, QueueFacts> qfacts in qaKVP.Value)
                {
                    QueueFacts qFact = qfacts.Value;
                    // intFacts is reused to hold the flattened queue fact, which has 36
                    // properties.
                    intFacts = qFact.ToDictionary();
                    Assert.IsTrue(intFacts.Count == 36, $"{info} QueueFacts property count has changed to {intFacts.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{info} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{info} qFact.InteractionKey != Guid.Empty");
                    qfAssertMock = new ExpandoObject();
                    qfAssertMock.InteractionKey = stats.InteractionFacts.InteractionID;
                    qfAssertMock.QueueInteractionKey = qFact.QueueInteractionKey;
                    qfAssertMock.QueueID = qFact.QueueID;
                    // NodeID is copied from the fact itself, so it matches by construction; only
                    // the literal values test what the analysis computed.
                    qfAssertMock.NodeID = qFact.NodeID;
                    qfAssertMock.DateKey = 20200325;
                    qfAssertMock.QueueID = "3310";
                    qfAssertMock.AnswerCount = 1;
                    // 37 = 12:00:08 answered minus 11:59:31 offered, in seconds.
                    qfAssertMock.TimeToAnswer = 37;
                    qfAssertMock.TimeKey = 115931;
                    // One requeue matches the device's ACDDeclineCount and ACDRequeueCount of 1,
                    // since the agent's decline sends the interaction back to the queue once
                    // before it is answered.
                    qfAssertMock.RequeueCount = 1;
                    qfAssertMock.AnsweringAgentGroup = "101";
                    qfAssertMock.AgentGroup1 = "101";
                    qfAssertMock.OfferedToAgentGroup1TimeStamp = "20200325 115931";
                    AssertMock(intFacts, qfAssertMock, $"{info}");
                    // The third argument names the fact set being checked; the per-device loop
                    // below passes null here, while the merged-device loop passes "DeviceFacts".
                    AssertFacts(intFacts, qfAssertMock, "QueueFacts", $"{info} {qFact.QueueID}");
                }
            }

            //Verify the Device Facts.
            Dictionary<string, Dictionary<string, DeviceFacts>> deviceFacts = stats.DeviceFacts;
            //We expect one Queue Call for one Agent.
            Assert.AreEqual(deviceFacts.Count, 1, $"{info} AllDevicesFacts.Count Expected 1 was {deviceFacts.Count} ");
            // Device facts are keyed by the agent DN "2301", with one inner entry for the single
            // queue call that agent handled.
            Assert.IsTrue(deviceFacts.ContainsKey("2301"), $"{info} AllDevicesFacts.ContainsKey(2301) does not exists ");
            //Verify AllDevicesFacts["2301"] has one Agent dn.
            Assert.AreEqual(deviceFacts["2301"].Values.Count, 1, $"{info} AllDevicesFacts[2301].Values.Count expected 1 was {deviceFacts["2301"].Values.Count}");

            foreach (var dfacts in deviceFacts)
            {
                foreach (var qfacts in dfacts.Value)
                {
                    var agt = qfacts.Value;
                    intFacts.Clear();
                    intFacts = null;
                    intFacts = agt.ToDictionary();
                    // Device facts flatten to 67 properties, and the merged device facts below are
                    // checked against the same count.
                    Assert.IsTrue(intFacts.Count == 67, $"[{info}] Device Fact property count has changed [{intFacts.Count}]");
                    Assert.IsTrue(agt.DeviceInteractionKey != Guid.Empty, $"{info} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(agt.InteractionKey != Guid.Empty, $"{info} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(agt.QueueInteractionKey != Guid.Empty, $"{info} dFact.QueueInteractionKey != Guid.Empty");

                    qfAssertMock = new ExpandoObject();
                    qfAssertMock.DeviceInteractionKey = agt.DeviceInteractionKey;
                    qfAssertMock.QueueInteractionKey = agt.QueueInteractionKey;
                    qfAssertMock.InteractionKey = agt.InteractionKey;
                    qfAssertMock.DeviceID = "2301";
                    qfAssertMock.NodeID = "1";
                    qfAssertMock.GlobalCallID = "ejnbJUh1";
                    qfAssertMock.DateKey = 20200325;
                    qfAssertMock.TimeKey = 115931;
                    qfAssertMock.ACDCount = 1;
                    // 19 seconds = completed at 12:00:27 minus answered at 12:00:08.
                    qfAssertMock.ACDDuration = 19;
                    qfAssertMock.ACDRingingTime = 6;
                    qfAssertMock.ACDDeclineCount = 1;
                    qfAssertMock.ACDRequeueCount = 1;
                    qfAssertMock.ACDRequeueTime = 23;
                    qfAssertMock.CompleteTimeStamp = "20200325 120027";
                    // OtherPartyDN is the queue DN the call came from; this field and GlobalCallID
                    // are expected only in the per-device check, not in the merged one.
                    qfAssertMock.OtherPartyDN = "3310";
                    AssertMock(intFacts, qfAssertMock, $"{info} {agt.DeviceID}");
                    AssertFacts(intFacts, qfAssertMock, null, $"{info} {agt.DeviceID}");
                }
            }

            // Each element of MergedDeviceFacts is itself a device fact with DeviceInteractionKey
            // and the other fields, not a key/value pair, even though the variable is named kvp.
            foreach (var kvp in stats.MergedDeviceFacts)
            {
                intFacts.Clear();
                intFacts = null;
                intFacts = kvp.ToDictionary();
                Assert.IsTrue(intFacts.Count == 67, $"[{info}] Device Fact property count has changed [{intFacts.Count}]");
                Assert.IsTrue(kvp.DeviceInteractionKey != Guid.Empty, $"{info} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(kvp.InteractionKey != Guid.Empty, $"{info} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(kvp.QueueInteractionKey != Guid.Empty, $"{info} dFact.QueueInteractionKey != Guid.Empty");

                qfAssertMock = new ExpandoObject();
                qfAssertMock.DeviceInteractionKey = kvp.DeviceInteractionKey;
                qfAssertMock.QueueInteractionKey = kvp.QueueInteractionKey;
                qfAssertMock.InteractionKey = kvp.InteractionKey;
                // The expected durations and counts repeat the per-device values, because the
                // agent handled only one queue call and merging therefore leaves them unchanged.
                qfAssertMock.DeviceID = "2301";
                qfAssertMock.NodeID = "1";
                qfAssertMock.DateKey = 20200325;
                qfAssertMock.TimeKey = 115931;
                qfAssertMock.ACDCount = 1;
                qfAssertMock.ACDDuration = 19;
                qfAssertMock.ACDRingingTime = 6;
                qfAssertMock.ACDDeclineCount = 1;
                qfAssertMock.ACDRequeueCount = 1;
                qfAssertMock.ACDRequeueTime = 23;
                qfAssertMock.CompleteTimeStamp = "20200325 120027";
                AssertMock(intFacts, qfAssertMock, $"{info} {kvp.DeviceID}");
                AssertFacts(intFacts, qfAssertMock, "DeviceFacts", $"{info} {kvp.DeviceID}");
            }
        }
	}
}
