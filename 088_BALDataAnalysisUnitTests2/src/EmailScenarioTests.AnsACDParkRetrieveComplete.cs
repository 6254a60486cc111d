/*
 * Runs one recorded email scenario through the statistics manager and checks every fact table it
 * produces against fixed expected values. The test first adds one agent, two email queues and one
 * agent group linked to both queues. It then loads that configuration, reads the scenario's stats
 * by test name, and checks interaction, customer, queue, device and merged device facts in turn.
 * Each section asserts a property count, builds an ExpandoObject of expected values and passes
 * both to AssertMock and AssertFacts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture()]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
     
        [Test()]
        public void AnsACDParkRetrieveComplete()
        {
            // The same new group id ties the agent group to both queues, so both queues list group
            // "101" as a member.
            var groupid = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 4010, true, true, "1");
            // Both queues are added to the media server keyed "1", which is the node part of the
            // keys looked up after loading.
            var q1 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "EmailQueue1", "3101");
            var q2 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "EmailQueue2", "3102");
 
            yf.AddAgentGroup(Global.YoursiteDS, groupid, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, groupid, q1, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, groupid, q2, 1);

            // Load is called after all configuration is added, so the agent and queue lookups
            // below use keys made from node "1" and the device numbers just created.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents[DeviceHelper.MakeKey("1", "4010")];
            mQueue1 = statsMgr.Queues[DeviceHelper.MakeKey("1", "3101")];
            mQueue2 = statsMgr.Queues[DeviceHelper.MakeKey("1", "3102")];

            // The current method name is what GetStats receives with TestFolder, so renaming this
            // test changes which scenario data it reads.
            string testName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(TestFolder, testName);
            var assertName = $"EmailScenarioTests.{testName}";

            //Interactions - always one
            dynamic intExpando = new System.Dynamic.ExpandoObject();
            var rslt = stats.InteractionFacts.ToDictionary(true);
            // The count check fails as soon as a property is added to or removed from the
            // interaction facts, before any values are compared.
            Assert.IsTrue(rslt.Count == 6, $"[{assertName}] Interaction Fact property count has changed [{rslt.Count}]");
            intExpando.InteractionID = stats.InteractionFacts.InteractionID;
            // Timestamps are strings of a date part, a space and a six-digit time; start and end
            // bound the whole interaction from offer to completion.
            intExpando.StartTime = "20180326 101244";
            intExpando.EndTime = "20180326 101522";
            intExpando.DNIS = "support.inbox@mail.example";
            intExpando.ANI = "alex.doe@mail.example";
            intExpando.CallerID = "Alex Doe";
            AssertMock(rslt, intExpando, $"{assertName} InteractionFacts");
            AssertFacts(rslt, intExpando, "InteractionFacts", $"{assertName} InteractionFacts");

            //Customer - Always one
            rslt = stats.CustomerFacts.ToDictionary();
            // Customer facts carry 13 properties; only those set on the expando below get an
            // expected value.
            Assert.IsTrue(rslt.Count == 13, $"[{assertName}] Customer Fact property count has changed [{rslt.Count}]");
            dynamic cusExpando = new System.Dynamic.ExpandoObject();
            cusExpando.InteractionKey = stats.CustomerFacts.InteractionKey;
            cusExpando.CallerNumber = "alex.doe@mail.example";
            cusExpando.IsInternal = false;
            // One hold of 78 seconds; the device section expects the same count and duration as
            // both ACD and customer hold.
            cusExpando.HoldCount = 1;
            cusExpando.HoldDuration = 78;
            cusExpando.OfferedTimeStamp = "20180326 101244";
            // Offered at 101244 and answered at 101250 gives the 6 seconds expected as the queue's
            // TimeToAnswer.
            cusExpando.AnsweredTimeStamp = "20180326 101250";
            cusExpando.CompletedTimeStamp = "20180326 101522";
            cusExpando.DateKey = 20180326;
            cusExpando.TimeKey = 101244;
            AssertMock(rslt, cusExpando, $"{assertName} CustomerFact");
            AssertFacts(rslt, cusExpando, "CustomerFacts", $"{assertName} CustomerFact");

            //Queues - Always one            
            Dictionary<string, Dictionary<string, QueueFacts>>  qf = stats.QueueFacts;
            // Two queues are configured but facts are expected only for queue 3101; the second
            // queue must produce no entry at all.
            Assert.AreEqual(qf.Count, 1, $"{assertName} AllQueueFacts.Count Expected 1 Was {qf.Count}");
            Assert.IsTrue(qf.ContainsKey("3101"), $"{assertName} AllQueueFacts Expected key 3101 not found.");
            Assert.AreEqual(qf["3101"].Values.Count, 1, $"{assertName} AllQueueFacts[3101].Values.Count Expected 1 was {qf["3101"].Values.Count}");
           
            // The outer dictionary is keyed by queue number and each inner dictionary holds that
            // queue's facts, so the nested loop visits every queue fact.
            foreach (var queueGroup in qf) //Node
                foreach (var qFact in queueGroup.Value)
                {
                    var queue = qFact.Value;
                    rslt = queue.ToDictionary();
                    Assert.IsTrue(rslt.Count == 36, $"{assertName} QueueFacts property count has changed to {rslt.Count}");
                    // Both keys must be set; an empty Guid would mean the queue fact was not
                    // linked to its interaction.
                    Assert.IsTrue(queue.QueueInteractionKey != Guid.Empty, $"{assertName} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(queue.InteractionKey != Guid.Empty, $"{assertName} qFact.InteractionKey != Guid.Empty");

                    rslt = queue.ToDictionary();
                    dynamic qExpando = new System.Dynamic.ExpandoObject();
                    // The queue's InteractionKey is expected to equal the interaction's
                    // InteractionID, which links the two tables.
                    qExpando.InteractionKey = stats.InteractionFacts.InteractionID;
                    qExpando.QueueInteractionKey = queue.QueueInteractionKey;
                    qExpando.QueueID = queue.QueueID;
                    qExpando.NodeID = queue.NodeID;
                    qExpando.DateKey = 20180326;
                    // This second assignment replaces the QueueID read from the fact, because an
                    // ExpandoObject keeps one value per member name.
                    qExpando.QueueID = "3101";
                    qExpando.AnswerCount = 1;
                    qExpando.TimeToAnswer = 6;
                    qExpando.TimeKey = 101244;
                    qExpando.AgentGroup1 = "101";
                    qExpando.AnsweringAgentGroup = "101";
                    // Offered to the group at 101245, one second after the customer offer, and
                    // answered at 101250, which gives the 5 seconds of ACDRingingTime below.
                    qExpando.OfferedToAgentGroup1TimeStamp = "20180326 101245";              

                    AssertMock(rslt, qExpando, assertName);
                    AssertFacts(rslt, qExpando, "QueueFacts", $"{assertName} {queue.QueueID}");
                }


            // Device facts are keyed by device number; only agent 4010 is expected, with one fact.
            Dictionary<string, Dictionary<string, DeviceFacts>> death = stats.DeviceFacts;
            Assert.AreEqual(death.Count, 1, $"{assertName} AllDevicesFacts.Count Expected 1 was {death.Count} ");
            Assert.IsTrue(death.ContainsKey("4010"), $"{assertName} AllDevicesFacts.ContainsKey(4010) does not exists ");
            Assert.AreEqual(death["4010"].Values.Count, 1, $"{assertName} AllDevicesFacts[4010].Values.Count expected 1 was {death["4010"].Values.Count}");

            foreach (var devGroup in death) 
                foreach (var dFact in devGroup.Value)
                {
                    var dev = dFact.Value;
                    // rslt still holds the queue dictionary here, so Clear empties that dictionary
                    // before the variable is bound to the device result.
                    rslt.Clear();
                    rslt = null;
                    rslt = dev.ToDictionary();
                    // Device facts carry 67 properties, against 36 for queue facts.
                    Assert.IsTrue(rslt.Count == 67, $"[{assertName}] Device Fact property count has changed [{rslt.Count}]");
                    Assert.IsTrue(dev.DeviceInteractionKey != Guid.Empty, $"{assertName} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dev.InteractionKey != Guid.Empty, $"{assertName} dFact.InteractionKey != Guid.Empty");
                    // A device fact must carry all three keys, so it links to both the interaction
                    // and the queue leg that delivered it.
                    Assert.IsTrue(dev.QueueInteractionKey != Guid.Empty, $"{assertName} dFact.QueueInteractionKey != Guid.Empty");

                    //DeviceFacts AssertMockExpando
                    dynamic dExpandoExpando = new System.Dynamic.ExpandoObject();
                    dExpandoExpando.DeviceInteractionKey = dev.DeviceInteractionKey;
                    dExpandoExpando.QueueInteractionKey = dev.QueueInteractionKey;
                    dExpandoExpando.InteractionKey = dev.InteractionKey;
                    dExpandoExpando.DeviceID = dev.DeviceID;
                    dExpandoExpando.NodeID = dev.NodeID;
                    dExpandoExpando.DateKey = 20180326;
                    dExpandoExpando.GlobalCallID = "Jv6a1G";
                    // Replaces the DeviceID copied from the fact just above with the fixed
                    // expected number.
                    dExpandoExpando.DeviceID = "4010";
                    dExpandoExpando.ACDCount = 1;
                    // Answered at 101250 and completed at 101522 spans 2 minutes 32 seconds, the
                    // 152 seconds of ACD time.
                    dExpandoExpando.ACDDuration = 152;
                    dExpandoExpando.ACDRingingTime = 5;
                    dExpandoExpando.CompleteTimeStamp = "20180326 101522";
                    dExpandoExpando.TimeKey = 101245;
                    dExpandoExpando.ACDHoldCount = 1;
                    dExpandoExpando.ACDHoldDuration = 78;
                    dExpandoExpando.CustomerHoldCount = 1;
                    dExpandoExpando.CustomerHoldDuration = 78;
                    dExpandoExpando.WorkTimerCount = 1;
                    dExpandoExpando.WorkTimerDuration = 30;
                    // Parked is a count, one for the single park and retrieve in this scenario.
                    dExpandoExpando.Parked = 1;
                    // The other party is queue 3101, the queue that delivered the email to the
                    // agent.
                    dExpandoExpando.OtherPartyDN = "3101";
                    AssertMock(rslt, dExpandoExpando, $"{assertName} {dev.DeviceID}");
                   
                    //Also DeviceFacts
                    AssertFacts(rslt, dExpandoExpando, null, $"{assertName} {dev.DeviceID}");
                }

            // Merged device facts go through the same checks as the per-device facts, but their
            // expected values leave out GlobalCallID and OtherPartyDN.
            foreach (var merged in  stats.MergedDeviceFacts)
            {
                var dev = merged;
                rslt.Clear();
                rslt = null;
                rslt = dev.ToDictionary();
                Assert.IsTrue(rslt.Count == 67, $"[{assertName}] Device Fact property count has changed [{rslt.Count}]");
                Assert.IsTrue(dev.DeviceInteractionKey != Guid.Empty, $"{assertName} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dev.InteractionKey != Guid.Empty, $"{assertName} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dev.QueueInteractionKey != Guid.Empty, $"{assertName} dFact.QueueInteractionKey != Guid.Empty");

                //DeviceFacts AssertMockExpando
                dynamic dExpandoExpando = new System.Dynamic.ExpandoObject();
                dExpandoExpando.DeviceInteractionKey = dev.DeviceInteractionKey;
                dExpandoExpando.QueueInteractionKey = dev.QueueInteractionKey;
                dExpandoExpando.InteractionKey = dev.InteractionKey;
                dExpandoExpando.DeviceID = dev.DeviceID;
                dExpandoExpando.NodeID = dev.NodeID;
                dExpandoExpando.DateKey = 20180326;
                // Overrides the DeviceID copied from the merged fact, as in the device loop above.
                dExpandoExpando.DeviceID = "4010";
                dExpandoExpando.ACDCount = 1;
                dExpandoExpando.ACDDuration = 152;
                dExpandoExpando.ACDRingingTime = 5;
                dExpandoExpando.CompleteTimeStamp = "20180326 101522";
                dExpandoExpando.TimeKey = 101245;
                dExpandoExpando.ACDHoldCount = 1;
                dExpandoExpando.ACDHoldDuration = 78;
                dExpandoExpando.CustomerHoldCount = 1;
                dExpandoExpando.CustomerHoldDuration = 78;
                dExpandoExpando.WorkTimerCount = 1;
                dExpandoExpando.WorkTimerDuration = 30;
                dExpandoExpando.Parked = 1;
                AssertMock(rslt, dExpandoExpando, $"{assertName} {dev.DeviceID}");

                //Also DeviceFacts
                AssertFacts(rslt, dExpandoExpando, "DeviceFacts", $"{assertName} {dev.DeviceID}");
            }
            
        }
    }
}
