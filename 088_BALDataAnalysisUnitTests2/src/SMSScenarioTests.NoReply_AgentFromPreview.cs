/*
 * Registers agent 2301, queue 3310 on media server "1" and agent group 101 serving that queue,
 * loads the stats manager, then reads the stored stats for this test and checks each fact table in
 * turn: interaction, customer, queue, device and merged device facts. For each table it first
 * asserts how many properties ToDictionary returns, so a schema change fails early. It then fills
 * an ExpandoObject with expected values and hands it, with the dictionary, to AssertMock and
 * AssertFacts. The expected times describe an interaction offered at 11:24:55 and completed at
 * 11:25:07, twelve seconds later, with NoReply set to 1.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        #region Test 101  
        /// <summary>
        /// 
        ///  Agent 2301
        ///  
        /// </summary>
        [Test]
        public void NoReply_AgentFromPreview()
        {
            // A fresh group key is made on each run, and the same key must be used both to create
            // the group and to link it to the queue.
            Guid agentGroup = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            Guid queueKey = yf.AddQueueToMedia(Global.YoursiteDS, this.mMediaservers["1"], "Lakeside Hardware", "3310");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroup, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup, queueKey, 1); 

            // Load has to run after the configuration rows are added, because the Agents and
            // Queues lookups below only see what it has loaded.
            this.statsMgr.Load();

            // The lookup keys "0012301" and "0013310" are not the raw numbers 2301 and 3310 used
            // when adding the agent and queue, so they must stay in step with the keys the stats
            // manager builds.
            mAgt1 = statsMgr.Agents["0012301"];
            const string q1 = "0013310";
            mQueue1 = statsMgr.Queues[q1];
            // The method name "NoReply_AgentFromPreview" both selects the stored data under
            // TestFolder and labels every assertion message through sender.
            string test101 = System.Reflection.MethodBase.GetCurrentMethod().Name;

            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats stats = GetStats(TestFolder, test101);

            string sender = string.Format("CallScenarioCrediting.{0}", test101);
            dynamic expected = new ExpandoObject();
            Dictionary<string, string> parms;

            // This is the only ToDictionary call here that passes an argument; the six properties
            // it must return match the six expected values set below.
            parms = stats.InteractionFacts.ToDictionary(true)  ;
            Assert.IsTrue(parms.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", sender, parms.Count));

            // InteractionID is copied from the result itself, so it always matches; only the fixed
            // strings that follow really test the data.
            expected.InteractionID    = stats.InteractionFacts.InteractionID;
            expected.StartTime        = "20200325 112455";
            expected.EndTime          = "20200325 112507";
            expected.DNIS             = "12345678901";
            expected.ANI              = "6135550123";
            expected.CallerID         = "6135550123";
           
            this.AssertMock(parms, expected, string.Format("{0} InteractionFacts", sender));
            this.AssertFacts(parms, expected, "InteractionFacts", string.Format("{0} InteractionFacts", sender));
            
            parms = stats.CustomerFacts.ToDictionary(); ;

            // Only ten of the thirteen customer properties get an expected value here.
            Assert.IsTrue(parms.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", sender, parms.Count));
            expected = new ExpandoObject();

            expected.InteractionKey = stats.CustomerFacts.InteractionKey;
            expected.CallerNumber   = "6135550123";
            expected.IsInternal     = false;
            expected.HoldCount      = 0;
            expected.HoldDuration   = 0;

            expected.OfferedTimeStamp      = "20200325 112455";
            expected.AnsweredTimeStamp     = "20200325 112507";
            expected.CompletedTimeStamp    = "20200325 112507";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp "20200325
            // 112455".
            expected.DateKey        = 20200325;
            expected.TimeKey        = 112455;
            
            this.AssertMock(parms, expected, string.Format("{0} CustomerFact", sender));
            this.AssertFacts(parms, expected, "CustomerFacts", string.Format("{0} CustomerFact", sender));


            // QueueFacts
            Assert.AreEqual(stats.QueueFacts.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", sender, stats.QueueFacts.Count));
            Assert.IsTrue(stats.QueueFacts.ContainsKey("3310"), string.Format("{0} AllQueueFacts Expected key 3310 not found.", sender));
            Assert.AreEqual(stats.QueueFacts["3310"].Values.Count, 1, string.Format("{0} AllQueueFacts[3310].Values.Count Expected 1 was {1}", sender, stats.QueueFacts["3310"].Values.Count));

            foreach (var allQueue in  stats.QueueFacts)
            {
                foreach (var kvp in allQueue.Value)
                {
                    QueueFacts qFact = kvp.Value;
                    parms = qFact.ToDictionary();
                    Assert.IsTrue(parms.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", sender, parms.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", sender));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", sender));

                    expected = new ExpandoObject();
                    // Taking InteractionKey from InteractionFacts rather than from qFact is what
                    // ties the queue row to the interaction checked above.
                    expected.InteractionKey = stats.InteractionFacts.InteractionID;
                    expected.QueueInteractionKey = qFact.QueueInteractionKey;
                    expected.QueueID = qFact.QueueID;
                    expected.NodeID = qFact.NodeID;

                    expected.DateKey = 20200325;
                    // This later assignment replaces the QueueID copied from qFact, so the queue
                    // fact is checked against the fixed "3310".
                    expected.QueueID = "3310";
                    expected.AnswerCount = 1;
                    expected.NoReply = 1;
                    // TimeToAnswer is the gap between offer and answer: 11:25:07 minus 11:24:55
                    // gives 12 seconds.
                    expected.TimeToAnswer = 12;
                    expected.TimeKey = 112455;
                    // Group 101 is the one created at setup and linked to queue 3310.
                    expected.AnsweringAgentGroup = 101;
                    expected.AgentGroup1 = 101;
                    expected.OfferedToAgentGroup1TimeStamp = "20200325 112455";

                    AssertMock(parms, expected, sender);
                    // Here the table name "QueueFacts" is passed, while the AssertMock call above
                    // gets only sender as its label.
                    AssertFacts(parms, expected, "QueueFacts", string.Format("{0} {1}", sender, qFact.QueueID));
                }
            }


            // Device Facts
            Dictionary<string, Dictionary<string, DeviceFacts>> allDevices = stats.DeviceFacts; // Key1=DeviceID Key2=GlobalCallID
            // The single device key "2301" is the agent added at setup, and its inner dictionary
            // must hold exactly one interaction.
            Assert.AreEqual(allDevices.Count, 1, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", sender, allDevices.Count)); // One device
            Assert.IsTrue(allDevices.ContainsKey("2301"), string.Format("{0} AllDevicesFacts.ContainsKey(2301) does not exists ", sender));
            Assert.AreEqual(allDevices["2301"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2301].Values.Count expected 1 was {1}", sender, allDevices["2301"].Values.Count)); // One interaction

            foreach (var allDevice in allDevices) // DeviceID loop
            {
                foreach (var kvp in allDevice.Value) // Device gcid loop
                {
                    DeviceFacts dFact = kvp.Value;
                    parms.Clear();
                    parms = dFact.ToDictionary();
                    Assert.IsTrue(parms.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", sender, parms.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", sender));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", sender));
                    // The three keys are copied into expected below, so these non-empty checks are
                    // the only real tests of them.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", sender));

                    expected = new ExpandoObject();
                  
                    expected.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expected.QueueInteractionKey = dFact.QueueInteractionKey;
                    expected.InteractionKey = dFact.InteractionKey;
                    expected.DeviceID = "2301";
                    expected.NodeID = "1";
                    expected.GlobalCallID = "ZWqDFMIk";
                    expected.DateKey = 20200325;
                    expected.TimeKey = 112455;
                    expected.ACDCount = 1;
                    // ACDRingingTime repeats the same twelve-second span from offer to completion.
                    expected.ACDRingingTime = 12;
                    expected.CompleteTimeStamp = "20200325 112507";
                    // The other party of the device row is queue 3310, the queue the interaction
                    // came through.
                    expected.OtherPartyDN = "3310";
                    expected.NoReply = 1;

                    this.AssertMock(parms, expected, string.Format("{0} {1}", sender, dFact.DeviceID));
                    // No table name is passed here, unlike the merged device check, which passes
                    // "DeviceFacts".
                    this.AssertFacts(parms, expected, null, string.Format("{0} {1}", sender, dFact.DeviceID));
                }
            }

            // Merged device facts must match the per-device values field for field. No count is
            // asserted, so if the collection is empty this block checks nothing.
            foreach (var fact in stats.MergedDeviceFacts)
            {
                parms.Clear();
                parms = parms = fact.ToDictionary();
                // Merged facts expose the same 67 properties as the per-device facts above.
                Assert.IsTrue(parms.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", sender, parms.Count));
                Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", sender));
                Assert.IsTrue(fact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", sender));
                Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", sender));

                expected = new ExpandoObject();
                expected.DeviceInteractionKey = fact.DeviceInteractionKey;
                expected.QueueInteractionKey = fact.QueueInteractionKey;
                expected.InteractionKey = fact.InteractionKey;
                expected.DeviceID = "2301";
                expected.NodeID = "1";
                expected.GlobalCallID = "ZWqDFMIk";
                expected.DateKey = 20200325;
                expected.TimeKey = 112455;
                expected.ACDCount = 1;
                expected.ACDRingingTime = 12;
                expected.CompleteTimeStamp = "20200325 112507";
                expected.OtherPartyDN = "3310";
                expected.NoReply = 1;

                this.AssertMock(parms, expected, string.Format("{0} {1}", sender, fact.DeviceID));
                // Expected values are rebuilt on each pass so that keys copied from one fact never
                // leak into the next.
                this.AssertFacts(parms, expected, "DeviceFacts", string.Format("{0} {1}", sender, fact.DeviceID));
            }
        }

        #endregion
    }
}
