/*
 * Checks a message scenario where one agent declines the same interaction more than once before
 * answering it. The test first registers an agent, a queue and an agent group, then reloads the
 * device manager so it can look them up. Next it builds stats from this test's input and checks
 * each fact type in turn: interaction, customer, per-queue, per-device and merged device facts.
 * Each check pins the property count, fills an expando object with expected values, and hands both
 * to AssertMock and AssertFacts.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Security.Policy;
using MultiMediaFacts = jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        #region AgentCreditingTests

        [Test]
        public void MulitpleDeclinesSameAgent()
        {
            // Add a queue
            Guid gAgentGroup = Guid.NewGuid();
            Guid gQueue = yf.AddAgent(Global.YoursiteDS, 8006, true, true, "1");
            gQueue = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Harbor Supply", "305");
            // The group number "201" is the value expected later as AnsweringAgentGroup and
            // AgentGroup1.
            yf.AddAgentGroup(Global.YoursiteDS, gAgentGroup, "201", "201");
            // The queue passed here is the result of AddQueueToMedia.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, gAgentGroup, gQueue, 1);
            ((DeviceMgr)statsMgr).Load();

            // Add the agents
            mAgt1 = ((DeviceMgr)statsMgr).Agents["0018006"];
            mQueue1 = ((DeviceMgr)statsMgr).Queues["001305"];

            // Add call records
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            // Passing this method's own name ties the input lookup to the test name, so renaming
            // the method changes what GetStats receives.
            MultiMediaFacts.MultiMediaStats stats = GetStats(TestFolder, methodName);

            // check facts
            string msg = $"CallScenarioCrediting.{methodName}";

            // The key is an ExpandoObject whose members are added by assignment. Each section
            // below starts a new one, so expected values from one fact type never carry into the
            // next.
            dynamic key  = new System.Dynamic.ExpandoObject();
            Dictionary<string, string> d;

            // Interaction Fact
            InteractionFacts isf = ((BaseStats)stats).InteractionFacts;
            d = isf.ToDictionary(true);
            // Pinning the dictionary size makes the test fail when a property is added to or
            // removed from the fact.
            Assert.IsTrue(d.Count == 6, $"[{msg}] Interaction Fact property count has changed [{d.Count}]");
            key.InteractionID = isf.InteractionID;
            key.StartTime = "20240723 105623";
            // Start and end are the offered and completed stamps that the customer fact checks
            // below.
            key.EndTime = "20240723 105844";
            key.DNIS = "12345678901";
            key.ANI = "0001";
            key.CallerID = "0001";
            AssertMock(d, key, $"{msg} InteractionFacts");
            AssertFacts(d, key, "InteractionFacts", $"{msg} InteractionFacts");

            // Customer Fact
            CustomerFacts cf = ((BaseStats)stats).CustomerFacts;
            d = cf.ToDictionary();
            Assert.IsTrue(d.Count == 13, $"[{msg}] Customer Fact property count has changed [{d.Count}]");
            key = new System.Dynamic.ExpandoObject();
            key.InteractionKey = cf.InteractionKey;
            key.CallerNumber = "0001";
            key.OfferedTimeStamp = "20240723 105623";
            // From offered to answered is 2 minutes 12 seconds, the 132 seconds expected as the
            // queue's TimeToAnswer.
            key.AnsweredTimeStamp = "20240723 105835";
            key.CompletedTimeStamp = "20240723 105844";
            // DateKey and TimeKey are the date and time parts of the offered stamp.
            key.DateKey = 20240723;
            key.TimeKey = 105623;
            AssertMock(d, key, $"{msg} CustomerFact");
            AssertFacts(d, key, "CustomerFacts", $"{msg} CustomerFact");

            // Queue Facts
            Dictionary<string, Dictionary<string, QueueFacts>> AllQueueFacts = ((BaseStats)stats).QueueFacts;
            Assert.AreEqual(AllQueueFacts.Count, 1, $"{msg} AllQueueFacts.Count Expected 1 Was {AllQueueFacts.Count}");
            Assert.IsTrue(AllQueueFacts.ContainsKey("305"), $"{msg} AllQueueFacts Expected key 305 not found.");
            // These count checks guarantee that the nested loops below run exactly once, on the
            // single fact for queue 305.
            Assert.AreEqual(AllQueueFacts["305"].Values.Count, 1, $"{msg} AllQueueFacts[305].Values.Count Expected 1 was {AllQueueFacts["305"].Values.Count}");

            foreach (var ky in AllQueueFacts)
            {
                foreach (var qfact in ky.Value)
                {
                    QueueFacts qFact = qfact.Value;
                    d = qFact.ToDictionary();
                    Assert.IsTrue(d.Count == 36, $"{msg} QueueFacts property count has changed to {d.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{msg} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{msg} qFact.InteractionKey != Guid.Empty");
                    key = new System.Dynamic.ExpandoObject();
                    // The expected InteractionKey comes from the interaction fact rather than from
                    // qFact, so both facts must carry the same value.
                    key.InteractionKey = isf.InteractionID;
                    key.QueueInteractionKey = qFact.QueueInteractionKey;
                    key.QueueID = qFact.QueueID;
                    key.NodeID = qFact.NodeID;
                    key.TimeToAnswer = 132;
                    key.AnswerCount = 1;
                    // For this scenario the expected values pair two requeues with the two
                    // declines in ACDDeclineCount below.
                    key.RequeueCount = 2;
                    key.AnsweringAgentGroup = "201";
                    key.AgentGroup1 = "201";
                    // This offer stamp is also the TimeKey expected for the device facts.
                    key.OfferedToAgentGroup1TimeStamp = "20240723 105744";
                    key.DateKey = 20240723;
                    key.TimeKey = 105623;
                    AssertMock(d, key, msg);
                    AssertFacts(d, key, "QueueFacts", $"{msg} {qFact.QueueID}");
                }
            }

            // Device Facts
            Dictionary<string, Dictionary<string, DeviceFacts>> AllDevicesFacts = ((BaseStats)stats).DeviceFacts;
            Assert.AreEqual(AllDevicesFacts.Count, 1, $"{msg} AllDevicesFacts.Count Expected 12 was {AllDevicesFacts.Count} ");
            // The device dictionary is keyed by the agent number registered in the setup.
            Assert.IsTrue(AllDevicesFacts.ContainsKey("8006"), $"{msg} AllDevicesFacts.ContainsKey(8006) does not exists ");
            Assert.AreEqual(AllDevicesFacts["8006"].Values.Count, 1, $"{msg} AllDevicesFacts[8006].Values.Count expected 1 was {AllDevicesFacts["8006"].Values.Count}");

            foreach (var ky in AllDevicesFacts)
            {
                foreach (var dfacts in ky.Value)
                {
                    DeviceFacts dFacts = dfacts.Value;
                    // Here d still holds the last queue-fact dictionary, and that dictionary is
                    // cleared before d is replaced.
                    d.Clear();
                    d = null;
                    d = dFacts.ToDictionary();
                    Assert.IsTrue(d.Count == 67, $"[{msg}] Device Fact property count has changed [{d.Count}]");
                    Assert.IsTrue(dFacts.DeviceInteractionKey != Guid.Empty, $"{msg} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.InteractionKey != Guid.Empty, $"{msg} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFacts.QueueInteractionKey != Guid.Empty, $"{msg} dFact.QueueInteractionKey != Guid.Empty");
                    key = new System.Dynamic.ExpandoObject();
                    key.DeviceInteractionKey = dFacts.DeviceInteractionKey;
                    key.QueueInteractionKey = dFacts.QueueInteractionKey;
                    key.InteractionKey = dFacts.InteractionKey;
                    key.DeviceID = dFacts.DeviceID;
                    key.OtherPartyDN = "305";
                    key.GlobalCallID = "tokSvT";
                    key.NodeID = 1;
                    key.ACDRingingTime = 3;
                    key.ACDCount = 1;
                    // Answered to completed is 9 seconds, which matches ACDDuration.
                    key.ACDDuration = 9;
                    key.ACDRequeueCount = 2;
                    key.ACDRequeueTime = 26;
                    key.ACDDeclineCount = 2;
                    key.CompleteTimeStamp = "20240723 105844";
                    key.DateKey = 20240723;
                    key.TimeKey = 105744;
                    AssertMock(d, key, $"{msg} {dFacts.DeviceID}");
                    // This check passes null as the fact-type name, where the other sections pass
                    // a name.
                    AssertFacts(d, key, null, $"{msg} {dFacts.DeviceID}");
                }
            }



            // No count is asserted for MergedDeviceFacts, so an empty collection runs none of
            // these checks.
            foreach (DeviceFacts dFact in ((BaseStats)stats).MergedDeviceFacts)
            {
                d.Clear();
                d = null;
                d = dFact.ToDictionary();
                Assert.IsTrue(d.Count == 67, $"[{msg}] Device Fact property count has changed [{d.Count}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{msg} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{msg} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{msg} dFact.QueueInteractionKey != Guid.Empty");
                key = new System.Dynamic.ExpandoObject();
                key.DeviceInteractionKey = dFact.DeviceInteractionKey;
                key.QueueInteractionKey = dFact.QueueInteractionKey;
                key.InteractionKey = dFact.InteractionKey;

                key.DeviceID = dFact.DeviceID;
                // The merged check expects NodeID as the string "1". It also leaves OtherPartyDN
                // and GlobalCallID out of its expected values.
                key.NodeID = "1";
                key.ACDRingingTime = 3;
                key.ACDCount = 1;
                key.ACDDuration = 9;
                key.ACDRequeueCount = 2;
                key.ACDRequeueTime = 26;
                key.ACDDeclineCount = 2;
                key.CompleteTimeStamp = "20240723 105844";
                key.DateKey = 20240723;
                key.TimeKey = 105744;

                AssertMock(d, key, $"{msg} {dFact.DeviceID}");
                // The per-device expected values are repeated here, so each merged fact must carry
                // the same timings and counts.
                AssertFacts(d, key, "DeviceFacts", $"{msg} {dFact.DeviceID}");
            }
        }


        #endregion //AgentCreditingTests


    }
}
