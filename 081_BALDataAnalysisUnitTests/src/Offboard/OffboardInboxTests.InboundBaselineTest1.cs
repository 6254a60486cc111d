/*
 * Drives the data-analysis layer through one long recorded call scenario and checks agent states
 * and inbox contents at checkpoints along the way. Setup builds make-busy codes, a SIP media
 * server with one endpoint, three agents, three agent groups and three queues using helpers from
 * GenericSipTestBase. The test then feeds conversation-event resources 0 to 131, in numeric order,
 * through InjectConversationEvent. Between batches it compares each agent's state pair and
 * Inbox.Items with Helper.AssertAgentState and Helper.AssertInboxItem. All state lives in the
 * objects the builder calls return, so every assertion depends on the whole run of events injected
 * before it.
 */
using System;
using System.ComponentModel;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {

        /// <summary>
        /// Runs as a single NUnit test, and the first failing assertion ends it. A failure at a
        /// later checkpoint therefore means every earlier checkpoint passed, which helps locate
        /// which block of events produced an unexpected state.
        /// </summary>
        [Test]
        public void InboundBaselineTest1()
        {
            // Make-busy codes are registered before any event is injected. Agents 1 and 2 are
            // later checked by comparing MKBCode.Name with "Reseize Timer", so renaming or
            // dropping that code here breaks those checks even though no variable holds it. The
            // string values passed as the second argument are only data for the helper.
            CreateMkbCode(new Guid("C8A9104B-B014-4005-A274-77F7326FD281"), "0", "No Make Busy Code");
            CreateMkbCode(new Guid("B3ED486E-33E2-46E1-B47C-66192A3EE6D2"), "-1", "System Make Busy Code");
            CreateMkbCode(new Guid("E661AC41-B551-4EB5-9538-56B140DF4946"), "-2", "Reseize Timer");
            CreateMkbCode(new Guid("8CD60155-8FE7-45F2-AC81-51A2A1F3AFF0"), "-3", "Contact Center Work Timer");
            CreateMkbCode(new Guid("9E2648CF-E639-4261-8FEE-AE37F3E40574"), "-4", "Overloaded");

            //create Media Server
            var mediaServer = CreateSipMediaServer(4, "10.47.32.159");
            // The endpoint is tied to the server through mediaServer.PKey, so the server has to be
            // created first.
            CreateEndPoint(mediaServer.PKey, "IVR", "9913000");

            // Each agent is created with the same leading 4 that the media server, the groups and
            // every InjectConversationEvent call use. These returned objects are the ones whose
            // Inbox and state every assertion reads, including the Name and ID values compared
            // inside inbox items.
            var agent1 = CreateAgent(4, 4010, "4010", "Alan", "Whitby");
            var agent2 = CreateAgent(4, 4011, "4011", "Carl", "Ferris");
            var agent3 = CreateAgent(4, 4012, "4012", "Bobby", "Orr");

            // Agent 1 is the only member of group 1, and group 2 holds agents 2 and 3. Agent 3 is
            // also the only member of group 3. The first item agent 3 receives later carries
            // queue2's key, the queue served by group 2, not queue 3.
            var group1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
            var group2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2, agent3);
            var group3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);

            // Each queue hangs off the media server and serves one group. queue1 and queue2 are
            // kept because later item assertions compare against their PKey, Name and ID. Queue
            // 3's return value is discarded since no assertion names it.
            var queue1 = CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", group1);
            var queue2 = CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", group2);
            CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", group3);

            // This is the baseline before any event: every agent is NotReady/Unavailable. The
            // closing checks repeat it exactly, so the scenario has to return the agents to where
            // they started.
            Helper.AssertAgentState(agent1, AgentStates.NotReady, AgentAvailableState.Unavailable, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.NotReady, AgentAvailableState.Unavailable, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.NotReady, AgentAvailableState.Unavailable, "Agent 3");
            // Inbox.Items is read both by Count and by index throughout the test. Starting from
            // zero items here rules out leftovers from setup that would shift the indexes checked
            // later.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Events are injected strictly in resource-number order, and every assertion is
            // written against this exact sequence. Adding, removing or reordering a resource means
            // re-deriving every expected state below that point. The test reads state right after
            // the calls, so it relies on each event being applied by the time
            // InjectConversationEvent returns.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_0, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_1, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_2, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_3, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_4, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_5, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_6, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_7, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_8, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_9, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_10, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_11, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_12, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_13, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_14, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_15, 4);

            // After events 0 to 15, all three agents are Available/LoggedOn but still have empty
            // inboxes. Reaching that state alone creates no item.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.LoggedOn, "Agent 1");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.LoggedOn, "Agent 2");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.LoggedOn, "Agent 3");
            // Events 16 to 42 run as one batch with no checks in between. The next checkpoint is
            // the first one where any agent holds an item.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_16, 4);

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_17, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_18, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_19, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_20, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_21, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_22, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_23, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_24, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_25, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_26, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_27, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_28, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_29, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_30, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_31, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_32, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_33, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_34, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_35, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_36, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_37, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_38, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_39, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_40, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_41, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_42, 4);
            // Agent 1 now holds exactly one item, in WrapUp, tied to queue1.PKey, while its own
            // state is VoiceReserved/Wrap. The item's first name/ID pair is agent 1 itself. The
            // second pair is the two caller strings that reappear on the first items of agents 2
            // and 3.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.VoiceReserved, AgentAvailableState.Wrap, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.WrapUp, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "");
            // Events 43 to 45 take agent 1 from that wrap-up item into make busy.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_43, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_44, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_45, 4);


            // The item is removed outright rather than left in some closed state, so the count
            // drops back to 0.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.InMakeBusy, AgentAvailableState.MakeBusy, "Agent 1");
            // MKBCode is matched by Name only. The check passes only if setup registered a code
            // with exactly this name.
            Assert.AreEqual("Reseize Timer", agent1.MKBCode.Name, "Agent 1 MKB Code");

            // Events 46 to 55 bring agent 2 through the same pattern agent 1 just went through:
            // one WrapUp item with the same caller strings, this time on queue2.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_46, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_47, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_48, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_49, 4);

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_50, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_51, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_52, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_53, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_54, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_55, 4);

            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.VoiceReserved, AgentAvailableState.Wrap, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.WrapUp, agent2.Name, agent2.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 2", "");
            // Between agent 2's wrap-up checkpoint and its make-busy checkpoint, events 56 and 57
            // return agent 1 to Available/LoggedOn. Agent 1 is checked before agent 2's outcome.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_56, 4);


            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_57, 4);
           
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.LoggedOn, "Agent 1");
            // After events 58 and 59, agent 2 ends where agent 1 did: empty inbox, make busy, and
            // the same code name.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_58, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_59, 4);


            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.InMakeBusy, AgentAvailableState.MakeBusy, "Agent 2");
            Assert.AreEqual("Reseize Timer", agent2.MKBCode.Name, "Agent 2 MKB Code");

            // Events 60 to 64 deliver the third queued item, again on queue2, this time to agent 3
            // while agent 2 is still in make busy.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_60, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_61, 4);


            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_62, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_63, 4);

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_64, 4);
            Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.VoiceReserved, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.WrapUp, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            // Events 65 and 66 move the same item from WrapUp to Answering and agent 3 to
            // InboundCallWrap. Caller, queue and agent fields stay unchanged across that step.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_65, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_66, 4);
            Helper.AssertAgentState(agent3, AgentStates.InboundCallWrap, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Answering, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            // Agent 2 is confirmed out of make busy after events 67 to 69, while agent 3 still
            // holds its call.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_67, 4);

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_68, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_69, 4);
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.LoggedOn, "Agent 2");
            // Events 70 to 72 put agent 3 in InAcd and its item in SecondCall.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_70, 4);

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_71, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_72, 4);

            Helper.AssertAgentState(agent3, AgentStates.InAcd, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.SecondCall, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            // Events 73 to 75 add a second item to agent 3's inbox without disturbing the first.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_73, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_74, 4);

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_75, 4);
            // Items[0] is still the queue2 call. Items[1] is new and ANSWERED, with queue1's Name
            // and ID in the first pair, agent 3 in the second, and Guid.Empty where the other
            // items carry a queue key.
            Assert.AreEqual(2, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.SecondCall, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ANSWERED, queue1.Name, queue1.ID, agent3.Name, agent3.ID, Guid.Empty, 0, false, "Agent 3", "");

            // Events 76 to 80 fill in that second item: the same index now carries agent 1's Name
            // and ID and queue1's PKey instead of queue1's Name/ID and Guid.Empty. The count is
            // not re-checked here, so this assertion relies only on index 1 still existing.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_76, 4);

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_77, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_78, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_79, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_80, 4);
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ANSWERED, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            // Events 81 and 82 give agent 1 an item for the same call seen from its side. Agent 1
            // is the first pair, agent 3 the second, on queue1.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_81, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_82, 4);


            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.VoiceReserved, AgentAvailableState.Wrap, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.WrapUp, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 1", "");
            // Events 83 to 85 move agent 1's item from WrapUp to Answering, the same step agent 3
            // took on its first call.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_83, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_84, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_85, 4);

            Helper.AssertAgentState(agent1, AgentStates.InboundCallWrap, AgentAvailableState.Wrap, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Answering, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 1", "");
            // Events 86 to 91 are checked only after the last of them.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_86, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_87, 4);

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_88, 4);

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_89, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_90, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_91, 4);

            // Agent 1 goes InAcd with its item in SecondCall, while agent 3's matching item at
            // index 1 goes OnHold. Both items describe the same agent1/agent3 pair on queue1.
            Helper.AssertAgentState(agent1, AgentStates.InAcd, AgentAvailableState.Wrap, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.SecondCall, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.OnHold, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            // Events 92 and 93 switch agent 3 back to the queue2 call.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_92, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_93, 4);

            Helper.AssertAgentState(agent3, AgentStates.InboundCallWrap, AgentAvailableState.Wrap, "Agent 3");
            // The OnHold agent1/agent3 item is now at index 0 and the queue2 item at index 1, the
            // reverse of the order checked just before. These index-based assertions depend on how
            // the inbox orders items as their states change, not on arrival order.
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.Answering, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            // A single event returns agent 3 to InAcd. Only index 1, now the queue2 item in
            // SecondCall, is checked.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_94, 4);

            Helper.AssertAgentState(agent3, AgentStates.InAcd, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.SecondCall, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            // Events 95 and 96 hand the focus back to the agent1/agent3 call.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_95, 4);

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_96, 4);

            // The order flips again: index 0 is the queue2 SecondCall item and index 1 the
            // agent1/agent3 item in ANSWERED. From here a four-checkpoint cycle repeats: agent 1
            // Answering, then agent 1 SecondCall with agent 3's copy OnHold, then agent 3
            // Answering on queue2, then agent 3 SecondCall.
            Helper.AssertAgentState(agent1, AgentStates.InboundCallWrap, AgentAvailableState.Wrap, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Answering, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertAgentState(agent3, AgentStates.InAcd, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.SecondCall, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ANSWERED, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            // Event 97 alone moves agent 1 to SecondCall and agent 3's copy to OnHold.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_97, 4);

            Helper.AssertAgentState(agent1, AgentStates.InAcd, AgentAvailableState.Wrap, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.SecondCall, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.OnHold, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            // Events 98 and 99 return agent 3 to the queue2 call, swapping its two items'
            // positions once more.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_98, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_99, 4);

            Helper.AssertAgentState(agent3, AgentStates.InboundCallWrap, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.Answering, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_100, 4);
            Helper.AssertAgentState(agent3, AgentStates.InAcd, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.SecondCall, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            // Events 101 and 102 start the second pass of the cycle. Its checkpoints repeat the
            // first pass exactly, so the inbox has to land in the same order and states on every
            // pass rather than drift.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_101, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_102, 4);

            Helper.AssertAgentState(agent1, AgentStates.InboundCallWrap, AgentAvailableState.Wrap, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Answering, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertAgentState(agent3, AgentStates.InAcd, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.SecondCall, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ANSWERED, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_103, 4);  
            
            Helper.AssertAgentState(agent1, AgentStates.InAcd, AgentAvailableState.Wrap, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.SecondCall, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.OnHold, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_104, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_105, 4);

            Helper.AssertAgentState(agent3, AgentStates.InboundCallWrap, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.Answering, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_106, 4);
            Helper.AssertAgentState(agent3, AgentStates.InAcd, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.SecondCall, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            // Events 107 and 108 start the third and last pass. It stops after the
            // agent-3-Answering checkpoint instead of completing the cycle.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_107, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_108, 4);

            Helper.AssertAgentState(agent1, AgentStates.InboundCallWrap, AgentAvailableState.Wrap, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Answering, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertAgentState(agent3, AgentStates.InAcd, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.SecondCall, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ANSWERED, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_109, 4);

            Helper.AssertAgentState(agent1, AgentStates.InAcd, AgentAvailableState.Wrap, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.SecondCall, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.OnHold, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_110, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_111, 4);

            Helper.AssertAgentState(agent3, AgentStates.InboundCallWrap, AgentAvailableState.Wrap, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.Answering, agent3.Name, agent3.ID, "Max Power", "8000", queue2.PKey, 0, false, "Agent 3", "");
            // Events 112 and 113 break the cycle while agent 3 is on the queue2 call. That item
            // leaves the inbox, the count drops to 1, and the remaining agent1/agent3 item, still
            // OnHold, moves to index 0.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_112, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_113, 4);

            Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.In3Party8Try3, AgentAvailableState.DestinationBusy, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            // Events 114 to 120 bring agent 1 back to Answering. Agent 3 is not checked in
            // between.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_114, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_115, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_116, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_117, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_118, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_119, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_120, 4);

            Helper.AssertAgentState(agent1, AgentStates.InboundCallWrap, AgentAvailableState.Wrap, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Answering, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 1", "");
            // After events 121 and 122, the single remaining item on agent 3 is ANSWERED again,
            // and agent 3 reports InProgress2ndCallUnanswered/DestinationBusy.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_121, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_122, 4);

            Helper.AssertAgentState(agent3, AgentStates.InProgress2ndCallUnanswered, AgentAvailableState.DestinationBusy, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ANSWERED, agent1.Name, agent1.ID, agent3.Name, agent3.ID, queue1.PKey, 0, false, "Agent 3", "");
            // After events 123 and 124, agent 3's inbox is empty and it is back to
            // Available/LoggedOn. Agent 1 is checked only after the next event.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_123, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_124, 4);
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.LoggedOn, "Agent 3");

            // Agent 1's inbox is confirmed empty, and its state Available/LoggedOn, only after
            // event 125.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_125, 4);
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.LoggedOn, "Agent 1");

            // Events 126 to 131 take all three agents back to NotReady/Unavailable. The closing
            // checks mirror the baseline before event 0, so no item or state may survive the
            // scenario.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_126, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_127, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_128, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_129, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_130, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest1_131, 4);

            Helper.AssertAgentState(agent1, AgentStates.NotReady, AgentAvailableState.Unavailable, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.NotReady, AgentAvailableState.Unavailable, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.NotReady, AgentAvailableState.Unavailable, "Agent 3");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
    }
}
