/*
 * Seeds agent 2301, email queue 3304 and agent group 101 linked to that queue, then loads the
 * stats manager and the stats stored for this test's name, and checks the facts produced when the
 * agent picks and replies to one email. Each fact is turned into a dictionary, its property count
 * is pinned, and expected values are built in an ExpandoObject and passed to AssertMock and
 * AssertFacts. Keys generated at run time are copied from the fact itself, so only their being
 * non-empty is truly checked. Seeding must happen before statsMgr.Load so the agent and queue
 * lookups below can find the entries.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {

        [Test]
        public void AgentPickAndReply()
        {
            int agent1Id = 2301;
            var agentGroup = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, agent1Id, true, true, "1");
            Guid queue = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Sample Email Queue", "3304");
            yf.AddAgentGroup(Global.YoursiteDS, agentGroup, "101", "101");
            // Links the group to the queue; without it the queue fact could not report AgentGroup1
            // and AnsweringAgentGroup as "101".
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup, queue, 1);
            statsMgr.Load();
            // Lookup keys are the agent and queue numbers prefixed with "001", so 2301 becomes
            // "0012301" and 3304 becomes "0013304".
            mAgt1 = statsMgr.Agents["0012301"];  
            mQueue1 = statsMgr.Queues["0013304"];
            // The method name selects the stats loaded from TestFolder, so renaming the test
            // changes which data it reads.
            string test = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(TestFolder, test);
            string caller = $"{nameof(EmailScenarioTests)}.{test}";
            dynamic expando = new ExpandoObject();
            Dictionary<string, string> dct;
            InteractionFacts iFact = stats.InteractionFacts;
            dct = iFact.ToDictionary(true);
            // Pinning the count makes any added or removed InteractionFacts property fail here, so
            // the expected values below get updated.
            Assert.IsTrue(dct.Count == 6, $"[{caller}] Interaction Fact property count has changed [{dct.Count}]");
            // InteractionID is generated per run, so it is copied from the fact rather than
            // hard-coded.
            expando.InteractionID = iFact.InteractionID;
            // Timestamps use "yyyyMMdd HHmmss", so the email lasts from 09:57:07 to 09:57:49,
            // which is 42 seconds.
            expando.StartTime = "20200318 095707";
            expando.EndTime = "20200318 095749";
            expando.DNIS = "queue.inbox@mail.example";
            expando.ANI = "pat.sender@mail.example";
            expando.CallerID = "Pat Sender";
            AssertMock(dct, expando, $"{caller} InteractionFacts");
            AssertFacts(dct, expando, $"InteractionFacts", $"{caller} InteractionFacts");

            CustomerFacts cFact = stats.CustomerFacts;
            dct = cFact.ToDictionary();
            Assert.IsTrue(dct.Count == 13, $"[{caller}] Customer Fact property count has changed [{dct.Count}]");
            expando = new ExpandoObject();
            expando.InteractionKey = cFact.InteractionKey;
            expando.CallerNumber = "pat.sender@mail.example";
            expando.IsInternal = false;
            expando.HoldCount = 0;
            expando.HoldDuration = 0;
            expando.OfferedTimeStamp = "20200318 095707";
            // Answered 09:57:18 minus offered 09:57:07 gives the 11 seconds expected as
            // TimeToAnswer in the queue fact.
            expando.AnsweredTimeStamp = "20200318 095718";
            expando.CompletedTimeStamp = "20200318 095749";
            expando.DateKey = 20200318;
            // TimeKey is the offered time as HHmmss stored as an integer, so 095707 loses its
            // leading zero and becomes 95707.
            expando.TimeKey = 95707;
            AssertMock(dct, expando, $"{caller} CustomerFact");
            AssertFacts(dct, expando, $"CustomerFacts", $"{caller} CustomerFact");

            // Queue facts are keyed by the queue number, not by the "001"-prefixed stats key.
            var key = "3304";

            var allQueueFacts = stats.QueueFacts;
            Assert.AreEqual(allQueueFacts.Count, 1, $"{caller} AllQueueFacts.Count Expected 1 Was {allQueueFacts.Count}");
            Assert.IsTrue(allQueueFacts.ContainsKey(key), $"{caller} AllQueueFacts Expected key {key} not found.");
            Assert.AreEqual(allQueueFacts[$"{key}"].Values.Count, 1, $"{caller} AllQueueFacts[{key}].Values.Count Expected 1 was {allQueueFacts[$"{key}"].Values.Count}");

            // QueueFacts is nested: the outer entries are per queue and each inner value is one
            // queue fact, so the asserts run once per fact.
            foreach(var outerPair in allQueueFacts)
                foreach (var innerPair in outerPair.Value)
                {
                    var qFact = innerPair.Value;               
                    dct = qFact.ToDictionary();
                    Assert.IsTrue(dct.Count == 36, $"{caller} QueueFacts property count has changed to {dct.Count}");

                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{caller} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{caller} qFact.InteractionKey != Guid.Empty");
                    dct = qFact.ToDictionary();
                    expando = new ExpandoObject();
                    // Expects the queue fact to carry the interaction's ID, tying it back to the
                    // InteractionFacts entry above.
                    expando.InteractionKey = iFact.InteractionID;
                    expando.QueueInteractionKey = qFact.QueueInteractionKey;
                    expando.QueueID = qFact.QueueID;
                    expando.NodeID = qFact.NodeID;
                    expando.DateKey = 20200318;
                    // Overwrites the QueueID copied from the fact, so the fact's value is compared
                    // with the fixed "3304".
                    expando.QueueID = "3304";
    
                    expando.AnswerCount = 1;
                    expando.Junk = 0;
                    expando.NoReply = 0;
                    expando.TimeToAnswer = 11;
                    expando.TimeKey = 95707;
                    // Offered to the group at 09:57:14; adding the 4 seconds of ACDRingingTime
                    // gives the 09:57:18 answer time.
                    expando.OfferedToAgentGroup1TimeStamp = "20200318 095714";
                    expando.AgentGroup1 = "101";
                    expando.AnsweringAgentGroup = "101";
                    AssertMock(dct, expando, caller);
                    AssertFacts(dct, expando, $"QueueFacts", $"{caller} {qFact.QueueID}");
                }

            var allDeviceFacts = stats.DeviceFacts;
            // Only agent 2301 handled the email, so exactly one device entry is expected.
            Assert.AreEqual(allDeviceFacts.Count, 1, $"{caller} AllDevicesFacts.Count Expected 1 was {allDeviceFacts.Count} ");

            foreach (var outerPair in allDeviceFacts)
               foreach (var innerPair in outerPair.Value)
               {
                    var dFact = innerPair.Value;   
                    dct.Clear();
                    dct = null;
                    dct = dFact.ToDictionary();                    
                    Assert.IsTrue(dct.Count == 67, $"[{caller}] Device Fact property count has changed [{dct.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{caller} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{caller} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{caller} dFact.QueueInteractionKey != Guid.Empty");
                    expando = new ExpandoObject();
                    expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expando.QueueInteractionKey = dFact.QueueInteractionKey;
                    expando.InteractionKey = dFact.InteractionKey;
                    expando.DeviceID = dFact.DeviceID;
                    expando.NodeID = dFact.NodeID;
                    expando.DateKey = 20200318;
  
                    // Overwrites the DeviceID copied from the fact, so the actual ID is compared
                    // with the seeded agent number.
                    expando.DeviceID = "2301";
                    expando.ACDCount = 1;
                    expando.Picked = 1;
                    expando.ACDRingingTime = 4;
                    expando.TimeKey = 95714;
                    expando.GlobalCallID = "4sI9aL";
                    // ACDDuration runs from the 09:57:18 answer to the 09:57:49 completion, which
                    // is 31 seconds.
                    expando.ACDDuration = 31;
                    expando.TimeKey = 95714;
                    expando.WorkTimerCount = 1;
                    expando.WorkTimerDuration = 10;
                    expando.CompleteTimeStamp = "20200318 095749";
                    // The device's other party is the queue number, because the email reached the
                    // agent through queue 3304.
                    expando.OtherPartyDN = "3304";
                    AssertMock(dct, expando, $"{caller} {dFact.DeviceID}");
                    // Per-device facts pass null as the section name, while the merged facts below
                    // pass "DeviceFacts".
                    AssertFacts(dct, expando, null, $"{caller} {dFact.DeviceID}");
               }

            // MergedDeviceFacts is a flat sequence, so it is iterated directly; the expected
            // values match the loop above except that GlobalCallID and OtherPartyDN are not set.
            foreach (var dFact in stats.MergedDeviceFacts)
            {
                dct.Clear();
                dct = null;
                dct = dFact.ToDictionary();
                // The merged facts must keep the same 67 properties as the per-device facts.
                Assert.IsTrue(dct.Count == 67, $"[{caller}] Device Fact property count has changed [{dct.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{caller} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{caller} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{caller} dFact.QueueInteractionKey != Guid.Empty");
                expando = new ExpandoObject();
                expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
                expando.QueueInteractionKey = dFact.QueueInteractionKey;
                expando.InteractionKey = dFact.InteractionKey;
                expando.DeviceID = dFact.DeviceID;
                expando.NodeID = dFact.NodeID;
                expando.DateKey = 20200318;

                expando.DeviceID = "2301";
                expando.ACDCount = 1;
                expando.Picked = 1;
                expando.ACDRingingTime = 4;
                expando.TimeKey = 95714;
                expando.ACDDuration = 31;
                expando.TimeKey = 95714;
                expando.WorkTimerCount = 1;
                expando.WorkTimerDuration = 10;
                expando.CompleteTimeStamp = "20200318 095749";
                AssertMock(dct, expando, $"{caller} {dFact.DeviceID}");
                AssertFacts(dct, expando, $"DeviceFacts", $"{caller} {dFact.DeviceID}");
            }
        }
    }
}
