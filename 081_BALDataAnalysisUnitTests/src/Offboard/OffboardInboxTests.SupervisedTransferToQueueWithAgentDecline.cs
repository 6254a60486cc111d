/*
 * Replays a recorded sequence of conversation events for one scenario. An agent answers an inbound
 * call, holds it and starts a supervised transfer to a second queue, whose agent first lets the
 * offer lapse and then takes it. The test builds the test's own configuration of make-busy codes,
 * a media server, agents, groups and queues. It then feeds the events one by one through
 * InjectConversationEvent and checks agent states, inbox items and the second queue's waiting
 * count at fixed points. The events are cumulative, so their order and the position of each check
 * between them set what the test verifies.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using System;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    /// <summary>
    /// Summary description for OffboardInboxTests
    /// </summary>
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// The method builds all of its configuration itself before the first injected event. Each
        /// assertion depends on every event injected before it, so the body cannot be split or
        /// reordered without changing what is being tested.
        /// </summary>
        [Test]
        public void SupervisedTransferToQueueWithAgentDecline()
        {
            // Five codes are created with the values "0" through "-4". They are kept in an array
            // so that a later check can compare an agent's current code with the entry created
            // under the reseize-timer label.
            MKBCode[] mkbCodes = new MKBCode[5];
            mkbCodes[0] = CreateMkbCode(Guid.Parse("C8A9104B-B014-4005-A274-77F7326FD281"), "0", "No Make Busy Code");      //System generated
            mkbCodes[1] = CreateMkbCode(Guid.Parse("B3ED486E-33E2-46E1-B47C-66192A3EE6D2"), "-1", "System Make Busy Code");       //System generated
            mkbCodes[2] = CreateMkbCode(Guid.Parse("E661AC41-B551-4EB5-9538-56B140DF4946"), "-2", "Reseize Timer");     //System generated
            mkbCodes[3] = CreateMkbCode(Guid.Parse("8CD60155-8FE7-45F2-AC81-51A2A1F3AFF0"), "-3", "Contact Center Work Timer");     //System generated
            mkbCodes[4] = CreateMkbCode(Guid.Parse("9E2648CF-E639-4261-8FEE-AE37F3E40574"), "-4", "Overloaded");     //System generated

            // The value 4 passed here is also the first argument to every agent and group below
            // and the second argument to every injected event. Keep these values consistent when
            // editing, or the events and the configuration will no longer line up.
            VoiceMediaServer org = CreateSipMediaServer(4, "10.47.32.159");

            // The endpoint is registered on the server's key before any event arrives, so the
            // replayed events meet a complete configuration.
            CreateEndPoint(org.PKey, "IVR", "9913000");

            // The second and third arguments of each agent are the same number, 4010 to 4012.
            Agent[] agents = new Agent[3];
            agents[0] = CreateAgent(4, 4010, "4010", "Adam", "Archer");
            agents[1] = CreateAgent(4, 4011, "4011", "Beth", "Baker");
            agents[2] = CreateAgent(4, 4012, "4012", "Carl", "Cooper");

            // The group identifiers are fixed rather than generated, so every run of the test gets
            // the same group keys.
            Guid agentGroup1Id = Guid.Parse("3901A951-763E-405C-A2C9-066E898AD53B");
            Guid agentGroup2Id = Guid.Parse("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9");
            Guid agentGroup3Id = Guid.Parse("7A924EF8-DA84-4974-9056-CA1BE2BD57B1");

            // Each group holds exactly one agent, and each queue below is served by one group. As
            // a result, anything that queue 2 distributes can only reach agent 2, which the later
            // checks on agent 2 rely on.
            AgentGrp agentGroup1 = CreateAgentGroup(agentGroup1Id, 4, "001", "ag1", agents[0]);
            AgentGrp agentGroup2 = CreateAgentGroup(agentGroup2Id, 4, "002", "ag2", agents[1]);
            AgentGrp agentGroup3 = CreateAgentGroup(agentGroup3Id, 4, "003", "ag3", agents[2]);

            // Queue 1 is served only by agent 1, the agent who takes the original call.
            ConvQueue queue1 = CreateQueue(org.PKey, "3001", "3001", "Q1", agentGroup1);
            // The queue is passed by ref, so the helper may replace the variable. Later reads such
            // as queue1.PKey must come after this call.
            EnableWorkTimer(ref queue1, 60);

            // Queue 2 is the transfer target. Its waiting count is checked repeatedly below.
            ConvQueue queue2 = CreateQueue(org.PKey, "3002", "3002", "Q2", agentGroup2);
            // A reseize timer is set on the queue that agent 2 serves. The later make-busy check
            // on agent 2 expects the code created with the matching label.
            EnableReseizeTimer(ref queue2, 30);

            // The third queue is created for agent 3's group. No assertion below reads it.
            CreateQueue(org.PKey, "3003", "3003", "Q3", agentGroup3);

            // Baseline before any event: agents 1 and 2 must start logged in and available.
            // Otherwise, the state changes asserted later would not come from the injected events.
            Helper.AssertAgentState(agents[0], AgentStates.LoggedIn, AgentAvailableState.AgentAvailable, "Agent 1");
            Helper.AssertAgentState(agents[1], AgentStates.LoggedIn, AgentAvailableState.AgentAvailable, "Agent 2");

            // Both inboxes must start empty, because the later counts of 1 and 2 assume nothing
            // was there beforehand.
            Assert.AreEqual(0, agents[0].Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agents[1].Inbox.Items.Count, "Agent 2 Inbox Items");

            //Message 3501, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_0, 4);

            //Message 4101, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_1, 4);

            //Message 3542, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_2, 4);

            //Message 3565, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_3, 4);

            //Message 3693, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_4, 4);

            //Message 1855, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_5, 4);

            //Offered -> InConversation
            Helper.AssertAgentState(agents[0], AgentStates.Idle, AgentAvailableState.AgentHandingExt, "Agent 1");
            // After the first six events, both agents are expected at Idle with AgentHandingExt.
            // Agent 1 has no inbox item yet at this point.
            Helper.AssertAgentState(agents[1], AgentStates.Idle, AgentAvailableState.AgentHandingExt, "Agent 2");

            //Message 4101, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_6, 4);

            //Message 3717, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_7, 4);

            //Message 1856, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_8, 4);

            //Message 3561, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_9, 4);

            //Message 3544, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_10, 4);

            //Message 3880, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_11, 4);

            //Message 1954, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_12, 4);

            //Message 3939, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_13, 4);

            //Message 4025, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_14, 4);

            //Message 3548, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_15, 4);

            //Message 1555, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_16, 4);

            //Message 1504, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_17, 4);

            //Message 2451, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_18, 4);

            //Message 1706, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_19, 4);

            //Message 1555, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_20, 4);

            //Message 1504, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_21, 4);

            //Message 2451, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_22, 4);

            //Message 1706, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_23, 4);

            //Message 3568, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_24, 4);

            //Message 4027, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_25, 4);

            //Message 1697, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_26, 4);

            //Message 4022, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_27, 4);

            //Message 1689, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_28, 4);

            //Agent 1 TASK offered -> alerted
            Assert.AreEqual(1, agents[0].Inbox.Items.Count, "Agent 1 Inbox Items");
            // Once the call is offered through to agent 1, the agent is WorkingAndReady and busy
            // while the single item waits to be taken.
            Helper.AssertAgentState(agents[0], AgentStates.WorkingAndReady, AgentAvailableState.AgentBusy, "Agent 1");
            // The new item carries the external caller's name and number and no queue key yet
            // (null). The queue key first appears after the hold below.
            Helper.AssertInboxItem(agents[0].Inbox.Items[0], InboxItemState.New, agents[0].Name, agents[0].ID, "Max Power", "8000", null, 0, false, "Agent 1", "");

            //Agent 1 TASK alerted -> connected
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_29, 4);

            //Answer: Agent logged in -> Connected
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_30, 4);

            //Agent 1 TASK agrpctx -> connected
            Helper.AssertAgentState(agents[0], AgentStates.LoggedInAndBusy, AgentAvailableState.AgentBusy, "Agent 1");
            // After the two answer events, the same item becomes Connected and the agent moves to
            // LoggedInAndBusy. The item count stays at one because no new item is added.
            Helper.AssertInboxItem(agents[0].Inbox.Items[0], InboxItemState.Connected, agents[0].Name, agents[0].ID, "Max Power", "8000", null, 0, false, "Agent 1", "");

            //Message 1699, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_31, 4);

            //Message 3931, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_32, 4);

            //Message 1805, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_33, 4);

            //Message 1803, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_34, 4);

            //Message 1737, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_35, 4);

            // Queue 2 has nothing waiting before the consult call is started. This establishes the
            // zero that the next check counts up from.
            Assert.AreEqual(0, queue2.QueueNow.CW, "Queue 2 CallsWaiting");

            //Agent 1 TASK 2 joined
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_36, 4);

            //Agent 1 TASK 3 joined
            Helper.AssertAgentState(agents[0], AgentStates.OnHold, AgentAvailableState.AgentBusy, "Agent 1");
            // After the hold event, the original item becomes OnHold and now carries queue 1's
            // key, while the caller fields stay unchanged.
            Helper.AssertInboxItem(agents[0].Inbox.Items[0], InboxItemState.OnHold, agents[0].Name, agents[0].ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");

            //Message 1803, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_37, 4);

            //Agent 1 TASK 3 added
            Assert.AreEqual(2, agents[0].Inbox.Items.Count, "Agent 1 Inbox Items");
            // A second item has appeared for the consult leg. The held item must stay first and
            // unchanged while the new one is appended at index 1.
            Helper.AssertAgentState(agents[0], AgentStates.OnHold, AgentAvailableState.AgentBusy, "Agent 1");
            Helper.AssertInboxItem(agents[0].Inbox.Items[0], InboxItemState.OnHold, agents[0].Name, agents[0].ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");
            // While the consult leg is still with the queue, its item names queue 2 as the first
            // party and agent 1 as the second, and it has no queue key.
            Helper.AssertInboxItem(agents[0].Inbox.Items[1], InboxItemState.Offered, queue2.Name, queue2.ID, agents[0].Name, agents[0].ID, null, 0, false, "Agent 1", "");

            //Message 3422, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_38, 4);

            //Message 1455, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_39, 4);

            //Message 1455, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_40, 4);

            // The consult leg is now counted as waiting in queue 2, raising the count from 0 to 1.
            Assert.AreEqual(1, queue2.QueueNow.CW, "Queue 2 CallsWaiting");

            //Message 1646, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_41, 4);

            //Message 1718, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_42, 4);

            // After distribution, the same index-1 item names agent 2 instead of the queue and
            // carries queue 2's key. The item itself stays in place and does not change position.
            Helper.AssertInboxItem(agents[0].Inbox.Items[1], InboxItemState.Offered, agents[1].Name, agents[1].ID, agents[0].Name, agents[0].ID, queue2.PKey, 0, false, "Agent 1", "");

            //Message 1718, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_43, 4);

            // Handing the consult leg to agent 2 removes it from the queue, so the waiting count
            // drops back to 0.
            Assert.AreEqual(0, queue2.QueueNow.CW, "Queue 2 CallsWaiting");

            //Agent 2 TASK offered -> alerted
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_44, 4);

            // Agent 2 receives exactly one item, and the agent's state becomes WorkingAndReady
            // while the offer is pending.
            Assert.AreEqual(1, agents[1].Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agents[1], AgentStates.WorkingAndReady, AgentAvailableState.AgentBusy, "Agent 2");
            // Agent 2's item points back to agent 1 as the other party, with queue 2's key. This
            // mirrors the consult item that agent 1 sees at index 1.
            Helper.AssertInboxItem(agents[1].Inbox.Items[0], InboxItemState.New, agents[1].Name, agents[1].ID, agents[0].Name, agents[0].ID, queue2.PKey, 0, false, "Agent 2", "");

            //Agent 2 does not accept the interaction.

            //Message 3531, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_45, 4);

            //Message 1717, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_46, 4);

            //Message 1697, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_47, 4);

            //Agent 2 TASK alerted -> available
            Assert.AreEqual(0, agents[1].Inbox.Items.Count, "Agent 2 Inbox Items");
            // After the offer is not taken, agent 2's item is removed entirely rather than kept in
            // another state, and the agent returns to Idle with AgentHandingExt.
            Helper.AssertAgentState(agents[1], AgentStates.Idle, AgentAvailableState.AgentHandingExt, "Agent 2");

            //Message 1752, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_48, 4);

            // The unanswered leg goes back into queue 2, so the waiting count returns to 1.
            Assert.AreEqual(1, queue2.QueueNow.CW, "Queue 2 CallsWaiting");

            //Message 1752, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_49, 4);

            //Message 1706, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_50, 4);

            // The expected code is the one created with the reseize-timer label. The check
            // compares it with the array entry built at the start of the test.
            Assert.AreEqual(mkbCodes[2], agents[1].MKBCode, "Agent 2 MKB Code");
            // While that code applies, agent 2 is expected to be LoggedOut and unavailable, which
            // keeps queue 2 from offering the leg again immediately.
            Helper.AssertAgentState(agents[1], AgentStates.LoggedOut, AgentAvailableState.AgentUnavailable, "Agent 2");

            //Message 1642, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_51, 4);

            //Message 1703, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_52, 4);

            // After two more events, agent 2 leaves the make-busy state and returns to Idle with
            // AgentHandingExt, so queue 2 can offer the leg again.
            Helper.AssertAgentState(agents[1], AgentStates.Idle, AgentAvailableState.AgentHandingExt, "Agent 2");

            //Message 1703, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_53, 4);

            //Agent 2 TASK offered -> alerted
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_54, 4);

            // The second offer takes the leg out of the queue, so the waiting count drops back to
            // 0.
            Assert.AreEqual(0, queue2.QueueNow.CW, "Queue 2 CallsWaiting");

            //Message 3892, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_55, 4);

            // This event is needed before the checks below, since it is the one that puts the
            // second offer into agent 2's inbox.
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_56, 4);

            // Agent 2 again holds exactly one item, in the New state, just as at the first offer.
            Assert.AreEqual(1, agents[1].Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agents[1], AgentStates.WorkingAndReady, AgentAvailableState.AgentBusy, "Agent 2");
            // The item's fields match the first offer, showing that the re-offer reproduces the
            // same leg rather than a different one.
            Helper.AssertInboxItem(agents[1].Inbox.Items[0], InboxItemState.New, agents[1].Name, agents[1].ID, agents[0].Name, agents[0].ID, queue2.PKey, 0, false, "Agent 2", "");

            //Agent 2 decline interaction by executing ignore.

            //Message 3471, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_57, 4);

            //Agent 2 TASK prealerting execute:rfrlAgt -> prealerting
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_58, 4);

            //Agent 2 TASK execute::rfrlAgt taskex -> prealerting
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_59, 4);

            // After the three events above, agent 2 is expected at LoggedInAndBusy.
            Helper.AssertAgentState(agents[1], AgentStates.LoggedInAndBusy, AgentAvailableState.AgentBusy, "Agent 2");
            // The same single item is now Connected, still pointing at agent 1 and queue 2.
            Helper.AssertInboxItem(agents[1].Inbox.Items[0], InboxItemState.Connected, agents[1].Name, agents[1].ID, agents[0].Name, agents[0].ID, queue2.PKey, 0, false, "Agent 2", "");

            //Message 4107, ChannelID_2466063 from StaffedAgentAvailability
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_60, 4);

            //Message 4074, ChannelID_2466063 from ForcedDeclineInteraction
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_61, 4);

            //Message 1692, ChannelID_2466063 from InteractionDeclineFailed
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_62, 4);

            //Message 3387, ChannelID_2466064 from InteractionDeclineSucceeded
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_63, 4);

            //Message 1747, ChannelID_2466063 from SetForceAvailableAgentCommandResponse
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_64, 4);

            //Message 1706, ChannelID_2466063 from ConversationEndedEvent
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_65, 4);

            //Message 1706, ChannelID_2466064 from ConversationEndedEvent
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_66, 4);

            //Message 4028, ChannelID_2466063 from OfferToStaffedResourceReassigned fired
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_67, 4);

            //Message 3381, ChannelID_2466064 from OfferToStaffedResourceReassigned fired
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_68, 4);

            // After the decline, ended and reassigned events, agent 1 is back to one item. The
            // consult item at index 1 has been removed.
            Assert.AreEqual(1, agents[0].Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agents[0], AgentStates.OnHold, AgentAvailableState.AgentBusy, "Agent 1");
            // The remaining item on agent 1 stays OnHold with the caller's details, but now
            // carries queue 2's key instead of queue 1's.
            Helper.AssertInboxItem(agents[0].Inbox.Items[0], InboxItemState.OnHold, agents[0].Name, agents[0].ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 1", "");
            // Agent 2's item now shows the external caller rather than agent 1 as the other party,
            // and stays Connected.
            Helper.AssertInboxItem(agents[1].Inbox.Items[0], InboxItemState.Connected, agents[1].Name, agents[1].ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 2", "");

            //Message 3481, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_69, 4);

            //Agent 1 TASK 2 alerted -> ipredirect
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_70, 4);

            // Once the redirect event is applied, agent 1 becomes LoggedInAndInbound and
            // unavailable, while the held item is still present.
            Helper.AssertAgentState(agents[0], AgentStates.LoggedInAndInbound, AgentAvailableState.AgentUnavailable, "Agent 1");

            //Message 3710, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_71, 4);

            //Message 2032, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_72, 4);

            //Message 4070, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_73, 4);

            //Message 1667, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_74, 4);

            //Agent 1 TASK agrpctx -> ixfralerting
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_75, 4);

            //Answering the transfered call and ignoring the original call
            Helper.AssertAgentState(agents[0], AgentStates.LoggedInAndInbound, AgentAvailableState.AgentUnavailable, "Agent 1");
            // Agent 1's held item moves to IxfrAlerting, names agent 2 as the first party, and is
            // expected to carry queue 1's key again.
            Helper.AssertInboxItem(agents[0].Inbox.Items[0], InboxItemState.IxfrAlerting, agents[1].Name, agents[1].ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");

            //Message 1615, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_76, 4);

            //Message 1751, ChannelID_2466063
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_77, 4);

            // After the two events above, agent 1's inbox empties and the agent returns to Idle
            // with AgentHandingExt.
            Assert.AreEqual(0, agents[0].Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agents[0], AgentStates.Idle, AgentAvailableState.AgentHandingExt, "Agent 1");

            //Message 1751, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_78, 4);

            // This event must be injected before agent 2's inbox is checked, since the checks
            // below expect it to have been applied.
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_79, 4);

            // Agent 2's inbox also empties, and the agent is left at Idle with AgentHandingExt.
            Assert.AreEqual(0, agents[1].Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agents[1], AgentStates.Idle, AgentAvailableState.AgentHandingExt, "Agent 2");

            //Message 1783, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_80, 4);

            //Message 3386, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_81, 4);

            //Message 4085, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_82, 4);

            //Message 1697, ChannelID_2466064
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_83, 4);

            //Agent 1 TASK 2 alerted -> ipredirect
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_84, 4);

            //Agent 1 TASK 2 agrpctx -> available
            InjectConversationEvent(Resources.OffboardInboxTests_SupervisedTransferToQueueWithAgentDecline_85, 4);

            // The final events return both agents to LoggedIn and available, the same state
            // checked before the first event.
            Helper.AssertAgentState(agents[0], AgentStates.LoggedIn, AgentAvailableState.AgentAvailable, "Agent 1");
            Helper.AssertAgentState(agents[1], AgentStates.LoggedIn, AgentAvailableState.AgentAvailable, "Agent 2");

            // Both inboxes end empty, confirming that each item added during the scenario was
            // removed by the replayed events.
            Assert.AreEqual(0, agents[0].Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agents[1].Inbox.Items.Count, "Agent 2 Inbox Items");
        }
    }
}
