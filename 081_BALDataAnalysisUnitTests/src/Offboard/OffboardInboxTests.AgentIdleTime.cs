/*
 * Checks how the offboard inbox and agent idle time behave when queued calls go unanswered. The
 * test builds one media server with an IVR endpoint, then gives each of three agents its own agent
 * group and its own queue with a work timer. It injects recorded conversation events in a fixed
 * order and, after each stage, asserts agent state, inbox contents and the device "now" state with
 * its start timestamp. The order of injection matters, because each assertion depends on the state
 * the earlier events left behind in the shared test environment.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        [Test]
        public void AgentIdleTime()
        {
            VoiceMediaServer mediaServer = CreateSipMediaServer(4, "10.47.32.159");

            string endPoint = CreateEndPoint(mediaServer.PKey, "IVR", "3000");

            Agent agent1 = CreateAgent(4, 4010, "4010", "John", "Smith");
            Agent agent2 = CreateAgent(4, 4011, "4011", "Jane", "Doe");
            Agent agent3 = CreateAgent(4, 4012, "4012", "Pat", "Jones");

            // Each agent is placed alone in its own group, so the state of one agent cannot be
            // changed by calls routed to another agent's queue.
            AgentGrp agentGroup1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1",
                agent1);
            AgentGrp agentGroup2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2",
                agent2);
            AgentGrp agentGroup3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3",
                agent3);

            ConvQueue convQueue1 = CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", agentGroup1);
            // The queue is passed by ref so the helper can replace the local value. Q2 gets 60
            // while Q1 and Q3 get 30, which gives the queues different work timer values.
            EnableWorkTimer(ref convQueue1, 30);
            ConvQueue convQueue2 = CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", agentGroup2);
            EnableWorkTimer(ref convQueue2, 60);
            ConvQueue convQueue3 = CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", agentGroup3);
            EnableWorkTimer(ref convQueue3, 30);

            var external = new CallParticipant("Max Power", "8000");
            var ivr = new CallParticipant("3000");
            var agent1Participant = new CallParticipant("Smith, John", 4010);
            var agent2Participant = new CallParticipant("Doe, Jane", 4011);
            var agent3Participant = new CallParticipant("Jones, Pat", 4012);

            // These timestamps must match the times inside the injected event resources. Agent 2
            // starts 3 seconds after agent 1 and agent 3 starts 7 seconds after, so each agent's
            // Away period can be told apart by its own start time.
            DateTime startTime = new DateTime(2018, 9, 4, 12, 3, 41);
            DateTime agent2startTime = new DateTime(2018, 9, 4, 12, 3, 44);
            DateTime agent3startTime = new DateTime(2018, 9, 4, 12, 3, 48);
            DateTime queue1_TimerExpire = new DateTime(2018, 9, 4, 12, 6, 32);


            // Settings is reached through the type name, so this flag is static and shared across
            // the process, not scoped to this test. It is set before any event is injected so that
            // every later idle calculation uses it.
            StatisticGlobal.Settings.CalculateLastACDIdleFromLastACD = true;

            // These baseline checks make sure all three agents start Idle and Available with empty
            // inboxes, before any event has been injected.
            Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Idle, AgentAvailableState.Available, "Agent 3");

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");


            // call to Q1 - Max Power
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_0, 4);
            // This second event belongs to the same Q1 call as the event before it.
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_1, 4);
            // call to Q2 - Max Power
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_2, 4);
            // call to Q3 - Max Power
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_3, 4);

            // agents miss calls
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_4, 4);
            // After both missed-call events, every agent should be Away and Unavailable, with its
            // Away state dated from its own call start time.
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_5, 4);

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Away, AgentAvailableState.Unavailable, "Agent 1");
            Helper.AssertDeviceNowState(agent1, AgentStates.Away, startTime, "Agent 1");

            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Away, AgentAvailableState.Unavailable, "Agent 2");
            Helper.AssertDeviceNowState(agent2, AgentStates.Away, agent2startTime, "Agent 2");

            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.Away, AgentAvailableState.Unavailable, "Agent 3");
            Helper.AssertDeviceNowState(agent3, AgentStates.Away, agent3startTime, "Agent 3");

            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_6, 4);
            // Offboard Inbox will record the call request when the QUEUE_TIMER_EXPIRE event occurs at 12:06:32
            // and the item will appear in the Agent1's Inbox.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.CallBackScheduled, AgentAvailableState.WorkScheduled, "Agent 1");
            // The item must be Expired and owned by agent 1's name and ID, with the remaining
            // fields left at their empty or zero values.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Expired, string.Empty, "91098000", agent1.Name,
                agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertCallParticipantsEmpty(agent1.Inbox.Items[0], "Agent 1");
            // The device state's start time moves to the timer expiry, while the Away times of
            // agents 2 and 3 are unaffected.
            Helper.AssertDeviceNowState(agent1, AgentStates.CallBackScheduled, queue1_TimerExpire, "Agent 1");

            // Q1 max power ends....
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_7, 4);
            // Q2 max power ends....
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_8, 4);
            // Q3 max power ends....
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_9, 4);


            // Once the calls end, the inbox item is removed and agent 1 returns to Away, dated
            // from the original start time rather than from the timer expiry.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Away, AgentAvailableState.Unavailable, "Agent 1");
            Helper.AssertDeviceNowState(agent1, AgentStates.Away, startTime, "Agent 1");

            Helper.AssertDeviceNowState(agent2, AgentStates.Away, agent2startTime, "Agent 2");
            Helper.AssertDeviceNowState(agent3, AgentStates.Away, agent3startTime, "Agent 3");


            // hangup agent1-callback call
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_10, 4);
            // These three events finish agent 1's callback call, after which every agent should be
            // back to Idle and Available.
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_11, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_AgentIdleTime_12, 4);
            Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Idle, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Idle, AgentAvailableState.Available, "Agent 3");


            // The run ends with all three inboxes empty, so no inbox item outlives the calls that
            // created it.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
    }
}
