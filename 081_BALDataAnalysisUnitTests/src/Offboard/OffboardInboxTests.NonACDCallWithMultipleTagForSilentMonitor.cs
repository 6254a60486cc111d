/*
 * Replays a recorded series of conversation events for one non-ACD call and checks how three
 * agents' states and inbox items follow it. The test method first builds the configuration through
 * helpers inherited from GenericSipTestBase: one SIP media server, an IVR endpoint, three agents
 * each alone in its own group, and three queues, each tied to one group and given a work timer. It
 * then injects resources 0 to 85 strictly in numeric order and asserts at fixed checkpoints
 * between batches. Each checkpoint depends on every event before it, so resources and checkpoints
 * must stay in step.
 */
using System;
using System.ComponentModel;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    [TestFixture]
    public partial class OffboardInboxTests: GenericSipTestBase
    {
        /// <summary>
        /// The first agent holds the call item. Agents 3 and 2 then each get an item whose agent
        /// name and ID are still the first agent's. All three items go back to empty inboxes at the
        /// end.
        /// </summary>
        [Test]
        public void NonACDCallWithMultipleTagForSilentMonitor()
        {
            // The 4 passed here is the same value passed to every agent, group and injection call
            // below, so all the objects and events share one value.
            VoiceMediaServer server = CreateSipMediaServer(4, "10.47.32.159");
            // The endpoint number 3000 is the same one used by the single-argument IVR participant
            // built below.
            CreateEndPoint(server.PKey, "IVR", "3000");
            // Each agent's numeric ID equals its extension string, so an agent can be matched
            // either way when events are processed.
            AgAgent agent1 = CreateAgent(4, 4010, "4010", "Alan", "Carter");
            AgAgent agent2 = CreateAgent(4, 4011, "4011", "Dana", "Foster");
            AgAgent agent3 = CreateAgent(4, 4012, "4012", "Grace", "Hill");
            // Fixed GUIDs, rather than new ones, give the groups the same keys on every run. Each
            // group holds exactly one agent, so a queue served by a group reaches only that agent.
            AgentGrp ag1of3 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
            AgentGrp ag2of3 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
            AgentGrp ag3of3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);
            // Queue numbers 3001 to 3003 are distinct from the IVR's 3000, and each queue is bound
            // to a different single-agent group.
            ConvQueue ivrQueue1 = CreateQueue(server.PKey, "3001", "3001", "Q1", ag1of3);
            // The queue is passed by ref so the helper can replace the local variable with the
            // updated queue. Q2 gets 60 here, while Q1 and Q3 get 30.
            EnableWorkTimer(ref ivrQueue1, 30);
            ConvQueue ivrQueue2 = CreateQueue(server.PKey, "3002", "3002", "Q2", ag2of3);
            EnableWorkTimer(ref ivrQueue2, 60);
            ConvQueue ivrQueue3 = CreateQueue(server.PKey, "3003", "3003", "Q3", ag3of3);
            EnableWorkTimer(ref ivrQueue3, 30);
            // Expected participants are built once and reused by every AssertCallParticipants
            // call. The caller is identified by the string number 8000.
            CallParticipant maxPower = new CallParticipant("Max Power", "8000");
            CallParticipant ivr = new CallParticipant("3000");
            // Agent participants use the int overload and the agents' own IDs, so they compare
            // against the IDs created above.
            CallParticipant agent1CP = new CallParticipant("Carter, Alan", 4010);
            CallParticipant agent2CP = new CallParticipant("Foster, Dana", 4011);
            CallParticipant agent3CP = new CallParticipant("Hill, Grace", 4012);
            // Baseline checks: before any event, every agent must be NOT_READY/Unavailable with an
            // empty inbox, or later counts would not show what the events changed.
            Helper.AssertAgentState(agent1, AgentStates.NOT_READY, AgentAvailableState.Unavailable, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.NOT_READY, AgentAvailableState.Unavailable, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.NOT_READY, AgentAvailableState.Unavailable, "Agent 3");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Events 0 to 10 only change agent state and add no inbox item.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_0, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_1, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_2, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_3, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_4, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_5, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_6, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_7, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_8, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_9, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_10, 4);
            // After the first batch every agent is in WorkNotReady with an empty inbox, so the
            // later items can only come from events 11 onward.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.WorkNotReady, AgentAvailableState.WorkNotReady, "Agent 1");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.WorkNotReady, AgentAvailableState.WorkNotReady, "Agent 2");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.WorkNotReady, AgentAvailableState.WorkNotReady, "Agent 3");
            // Events 11 to 33 bring the call to the first agent. The checkpoint after them expects
            // exactly one item in that agent's inbox.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_11, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_12, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_13, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_14, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_15, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_16, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_17, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_18, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_19, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_20, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_21, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_22, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_23, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_24, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_25, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_26, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_27, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_28, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_29, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_30, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_31, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_32, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_33, 4);
            // Index 0 is only valid because the count was asserted as 1 just before. Later checks
            // reuse index 0 on the assumption that no second item is added.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.TalkingInbound, AgentAvailableState.Busy, "Agent 1");
            // The item is ACTIVE, belongs to the first agent and shows the 8000 caller, while the
            // agent is TalkingInbound/Busy. The remaining literal arguments stay the same at every
            // checkpoint in this test.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ACTIVE, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", string.Empty);
            // At this stage only the caller is listed. The agent joins the list after events 37
            // and 38.
            Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", maxPower);
            // Events 34 to 36 must leave the state, item and participants exactly as they were at
            // the previous checkpoint, so these three checks repeat it unchanged.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_34, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_35, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_36, 4);
            Helper.AssertAgentState(agent1, AgentStates.TalkingInbound, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ACTIVE, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", string.Empty);
            Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", maxPower);
            // Events 37 and 38 move the item from ACTIVE to Talking and the agent from
            // TalkingInbound to TalkingOutbound, while availability stays Busy.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_37, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_38, 4);
            Helper.AssertAgentState(agent1, AgentStates.TalkingOutbound, AgentAvailableState.Busy, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Talking, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1", string.Empty);
            // The first agent's own participant now appears beside the caller. From here on the
            // other agents' items expect the same two entries.
            Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", maxPower, agent1CP);

            // Events 39 to 47 give the third agent an item before the second agent gets one. That
            // matches the asserts that follow.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_39, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_40, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_41, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_42, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_43, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_44, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_45, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_46, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_47, 4);
            Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.TalkingInbound, AgentAvailableState.Busy, "Agent 3");
            // The agent name and ID checked on the third agent's item are the first agent's, not
            // the third's, so the item keeps the first agent as its owner.
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ACTIVE, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 3", string.Empty);
            Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", maxPower, agent1CP);

            // A single event, 48, is enough to add the second agent's item, with the same
            // first-agent ownership and participants as the third agent's.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_48, 4);
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.TalkingInbound, AgentAvailableState.Busy, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ACTIVE, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 2", string.Empty);
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", maxPower, agent1CP);
            // Events 49 to 52 switch the second agent to TalkingInternal and its item to Talking.
            // The third agent is not checked until events 53 to 56 have done the same for it.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_49, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_50, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_51, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_52, 4);
            Helper.AssertAgentState(agent2, AgentStates.TalkingInternal, AgentAvailableState.Busy, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Talking, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 2", string.Empty);
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", maxPower, agent1CP);
            // After events 53 to 56, the third agent matches the second: TalkingInternal/Busy with
            // a Talking item.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_53, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_54, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_55, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_56, 4);
            Helper.AssertAgentState(agent3, AgentStates.TalkingInternal, AgentAvailableState.Busy, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Talking, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 3", string.Empty);
            Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", maxPower, agent1CP);

            // Events 57 to 66 end the first agent's part of the call. Its item is removed and it
            // goes to WorkNotReady, while the other two keep their items.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_57, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_58, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_59, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_60, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_61, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_62, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_63, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_64, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_65, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_66, 4);
            // The first agent's count drops from 1 to 0 here, while the second and third inboxes
            // still hold one item each.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.WorkNotReady, AgentAvailableState.WorkNotReady, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.TalkingInternal, AgentAvailableState.Busy, "Agent 2");
            // The second agent's item is Released, yet the agent still reads TalkingInternal/Busy.
            // Item state and agent state change on separate events.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Released, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 2", string.Empty);
            // With the first agent gone, only the caller is expected in the participant list of
            // the released items.
            Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", maxPower);
            Helper.AssertAgentState(agent3, AgentStates.TalkingInternal, AgentAvailableState.Busy, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Released, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 3", string.Empty);
            Helper.AssertCallParticipants(agent3.Inbox.Items[0], "Agent 3", maxPower);

            // Event 67 clears only the second agent's item and sets it to WorkNotReady. The third
            // agent's item is not removed until event 68.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_67, 4);
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.WorkNotReady, AgentAvailableState.WorkNotReady, "Agent 2");
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_68, 4);
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.WorkNotReady, AgentAvailableState.WorkNotReady, "Agent 3");

            // Events 69 to 85 bring every agent back to NOT_READY/Unavailable, which matches the
            // baseline checked before any event was injected.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_69, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_70, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_71, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_72, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_73, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_74, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_75, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_76, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_77, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_78, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_79, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_80, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_81, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_82, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_83, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_84, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithMultipleTagForSilentMonitor_85, 4);
            Helper.AssertAgentState(agent1, AgentStates.NOT_READY, AgentAvailableState.Unavailable, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.NOT_READY, AgentAvailableState.Unavailable, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.NOT_READY, AgentAvailableState.Unavailable, "Agent 3");
            // All three inboxes are empty again, so no item from this call is left over for any
            // agent.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
    }
}
