/*
 * Replays one recorded inbound scenario into the data-analysis model. Conversation-event resources
 * are fed in numeric order, and agent states and inbox contents are checked between batches. Setup
 * creates make-busy codes, a SIP media server with an endpoint, three agents, three agent groups
 * and one queue per group before the first event, because the events and assertions refer to these
 * objects. Every assertion depends on all events injected before it, so adding, removing or
 * reordering a resource shifts every later expectation. The run goes from all agents logged off,
 * through one caller reaching each agent in turn and a second interaction between agents 3 and 1
 * through Q1 that cycles several times, back to all agents logged off with empty inboxes.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using Interfaces = jaltaRen.Interfaces;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        [Test]
        public void InboundBaselineTest3()
        {
            // Registers the make-busy codes "0" down to "-4" that the model can assign. The later
            // checks on MKBCode.Name compare against the text "Reseize Timer", which matches only
            // the "-2" entry created here, so renaming that entry breaks those checks.
            CreateMkbCode(new Guid("C8A9104B-B014-4005-A274-77F7326FD281"), "0", "No Make Busy Code");
            CreateMkbCode(new Guid("B3ED486E-33E2-46E1-B47C-66192A3EE6D2"), "-1", "System Make Busy Code");
            CreateMkbCode(new Guid("E661AC41-B551-4EB5-9538-56B140DF4946"), "-2", "Reseize Timer");
            CreateMkbCode(new Guid("8CD60155-8FE7-45F2-AC81-51A2A1F3AFF0"), "-3", "Contact Center Work Timer");
            CreateMkbCode(new Guid("9E2648CF-E639-4261-8FEE-AE37F3E40574"), "-4", "Overloaded");

            // The media server's PKey links the endpoint and all three queues to it. The value 4
            // passed here is repeated in every CreateAgent, CreateAgentGroup and
            // InjectConversationEvent call, so the events are injected with the same value the
            // objects were created with.
            var msrv = CreateSipMediaServer(4, "10.47.32.159");
            var ep = CreateEndPoint(msrv.PKey, "IVR", "9913000");

            // Three agents with IDs 4010 to 4012. Agent 3 is the only one placed in two groups,
            // which lets it be reached both through ag2 and through ag3.
            var a1 = CreateAgent(4, 4010, "4010", "Daniel", "Hargrove");
            var a2 = CreateAgent(4, 4011, "4011", "Owen", "Castell");
            var a3 = CreateAgent(4, 4012, "4012", "Bobby", "Orr");

            // Membership: ag1 holds only agent 1, ag2 holds agents 2 and 3, and ag3 holds only
            // agent 3. Because agents 2 and 3 share ag2, the Q2 call can be reserved for agent 3
            // after agent 2 has lost it, as the assertions further down expect.
            var g1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", a1);
            var g2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", a2, a3);
            var g3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", a3);

            // Each queue is served by the group with the same index and is attached to the media
            // server. Only the keys of Q1 and Q2 appear in the later inbox checks.
            var q1 = CreateQueue(msrv.PKey, "3001", "3001", "Q1", g1);
            var q2 = CreateQueue(msrv.PKey, "3002", "3002", "Q2", g2);
            var q3 = CreateQueue(msrv.PKey, "3003", "3003", "Q3", g3);

            // Baseline before any event: each agent is Logoff with availability End and has an
            // empty inbox. Any later state therefore comes only from the injected events.
            Helper.AssertAgentState(a1, AgentStates.Logoff, AgentAvailableState.End, "Agent 1");
            Helper.AssertAgentState(a2, AgentStates.Logoff, AgentAvailableState.End, "Agent 2");
            Helper.AssertAgentState(a3, AgentStates.Logoff, AgentAvailableState.End, "Agent 3");
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Events 0 to 6 bring all three agents to LogIn with availability MakeBusy and offer
            // nothing, as the next block checks.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_0, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_1, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_2, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_3, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_4, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_5, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_6, 4);

            // Logging in creates no inbox items. Routing starts from this state for every agent.
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(a1, AgentStates.LogIn, AgentAvailableState.MakeBusy, "Agent 1");
            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(a2, AgentStates.LogIn, AgentAvailableState.MakeBusy, "Agent 2");
            Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(a3, AgentStates.LogIn, AgentAvailableState.MakeBusy, "Agent 3");

            // Events 7 to 29 carry the caller into Q1, where agent 1, the only member of ag1, is
            // reserved for it.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_7, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_8, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_9, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_10, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_11, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_12, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_13, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_14, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_15, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_16, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_17, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_18, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_19, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_20, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_21, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_22, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_23, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_24, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_25, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_26, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_27, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_28, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_29, 4);

            // A reserved agent shows state Reserved with availability NotReady and holds exactly
            // one item.
            Assert.AreEqual(1, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(a1, AgentStates.Reserved, AgentAvailableState.NotReady, "Agent 1");
            // The item is RoutingPending. Its first name and ID pair is the reserved agent, its
            // second pair is the caller's name and the ID string "8000", and its queue key is
            // Q1's. Later item checks use the same argument order.
            Helper.AssertInboxItem(a1.Inbox.Items[0], Interfaces.InboxItemState.RoutingPending, a1.Name, a1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1");

            // Events 30 to 32 take the reservation away from agent 1 before it rings. The item is
            // removed rather than changing state, so the inbox count drops back to zero.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_30, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_31, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_32, 4);

            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // After losing the reservation the agent is in MKB with availability Resize, not back
            // in LogIn/MakeBusy.
            Helper.AssertAgentState(a1, AgentStates.MKB, AgentAvailableState.Resize, "Agent 1");
            // This name matches only the "-2" entry from setup, so the check fixes which of the
            // five codes the model applied.
            Assert.AreEqual("Reseize Timer", a1.MKBCode.Name, "Agent 1 MKB Code");

            // Events 33 to 42 route the same caller through Q2 to agent 2, repeating the pattern
            // agent 1 went through in Q1.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_33, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_34, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_35, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_36, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_37, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_38, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_39, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_40, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_41, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_42, 4);

            Assert.AreEqual(1, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(a2, AgentStates.Reserved, AgentAvailableState.NotReady, "Agent 2");
            // Same caller and the same checks as agent 1's item, except that the queue key is now
            // Q2's.
            Helper.AssertInboxItem(a2.Inbox.Items[0], Interfaces.InboxItemState.RoutingPending, a2.Name, a2.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 2");

            // Events 43 to 45 remove agent 2's reservation and put it into MKB with the same code
            // agent 1 received.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_43, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_44, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_45, 4);

            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(a2, AgentStates.MKB, AgentAvailableState.Resize, "Agent 2");
            Assert.AreEqual("Reseize Timer", a2.MKBCode.Name, "Agent 2 MKB Code");

            // Events 46 and 47 return agent 1 from MKB to LogIn/MakeBusy. Agent 2 is not checked
            // again until the final logoff.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_46, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_47, 4);
            Helper.AssertAgentState(a1, AgentStates.LogIn, AgentAvailableState.MakeBusy, "Agent 1");

            // Events 48 to 51 reserve the Q2 call for agent 3, the other member of ag2.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_48, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_49, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_50, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_51, 4);

            Assert.AreEqual(1, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(a3, AgentStates.Reserved, AgentAvailableState.NotReady, "Agent 3");
            // The queue key is Q2's, even though agent 3 also belongs to ag3 behind Q3, because
            // the reservation came through ag2.
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.RoutingPending, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");

            // Events 52 and 53 ring agent 3. The agent state becomes Ringing while availability
            // stays NotReady, and the item moves from RoutingPending to InteractionStarting.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_52, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_53, 4);

            Helper.AssertAgentState(a3, AgentStates.Ringing, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.InteractionStarting, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");

            // Events 54 to 62 move the interaction on to SystemHandling. The agent state becomes
            // NotReady, and the item keeps the same parties and queue.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_54, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_55, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_56, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_57, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_58, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_59, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_60, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_61, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_62, 4);

            // Every interaction in this test that gets past ringing follows the same progression:
            // RoutingPending, then InteractionStarting with the agent Ringing, then SystemHandling
            // with the agent NotReady.
            Helper.AssertAgentState(a3, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.SystemHandling, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");

            // Events 63 and 64 add a second item to agent 3's inbox. It is appended after the
            // existing call, so the call stays at index 0.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_63, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_64, 4);

            // Two items now coexist in one inbox. The first keeps its SystemHandling state, and
            // the new one is checked separately at index 1.
            Assert.AreEqual(2, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.SystemHandling, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");
            // The new item is Offered with Q1's name and ID as its first pair and agent 3 as its
            // second. Its queue key is Guid.Empty; it carries Q1's key only after the next batch.
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.Offered, q1.Name, q1.ID, a3.Name, a3.ID, Guid.Empty, 0, false, "Agent 3");

            // Events 65 to 69 resolve the Q1 side of the new item on agent 3's inbox. It stays in
            // the Offered state throughout.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_65, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_66, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_67, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_68, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_69, 4);

            // After this batch the first pair changes from Q1 to agent 1 and the queue key becomes
            // Q1's. Agent 3 remains the second pair.
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.Offered, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");

            // Events 70 to 72 give agent 1 its own item for the same pairing.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_70, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_71, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_72, 4);

            // Agent 1 is Reserved again, this time with one RoutingPending item whose pairs are
            // agent 1 then agent 3, in Q1.
            Assert.AreEqual(1, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(a1, AgentStates.Reserved, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], Interfaces.InboxItemState.RoutingPending, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 1");

            // Events 73 and 74 ring agent 1 and move its item to InteractionStarting.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_73, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_74, 4);

            Helper.AssertAgentState(a1, AgentStates.Ringing, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], Interfaces.InboxItemState.InteractionStarting, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 1");

            // Events 75 to 80 finish bringing up the agent 1 and agent 3 interaction on both
            // sides.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_75, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_76, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_77, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_78, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_79, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_80, 4);

            // Agent 1 goes to NotReady with its item in SystemHandling.
            Helper.AssertAgentState(a1, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], Interfaces.InboxItemState.SystemHandling, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 1");
            // Agent 3's second item, which describes the same pair, becomes Talking. Item index 0,
            // the Q2 call, is not rechecked here.
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.Talking, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");

            // Events 81 and 82 ring agent 3 again and reverse the order of its inbox.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_81, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_82, 4);

            Helper.AssertAgentState(a3, AgentStates.Ringing, AgentAvailableState.NotReady, "Agent 3");
            // The agent 1 item is now at index 0 and still Talking. Assertions address items by
            // position, so they have to follow this reordering.
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.Talking, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");
            // The original Q2 call has moved to index 1 and has gone back from SystemHandling to
            // InteractionStarting.
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.InteractionStarting, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");

            // Event 83 alone returns agent 3 to NotReady and the Q2 call at index 1 to
            // SystemHandling.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_83, 4);

            Helper.AssertAgentState(a3, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.SystemHandling, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");

            // Events 84 and 85 ring agent 1 again for the Q1 item and restore agent 3's original
            // order.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_84, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_85, 4);

            Helper.AssertAgentState(a1, AgentStates.Ringing, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], Interfaces.InboxItemState.InteractionStarting, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 1");
            Helper.AssertAgentState(a3, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.SystemHandling, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");
            // After the restore, the agent 1 item is back at index 1 and is Offered again rather
            // than Talking.
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.Offered, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");

            // Event 86 alone returns agent 1 to SystemHandling and agent 3's second item to
            // Talking. This completes one round of two events, then one, then two, then one.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_86, 4);

            Helper.AssertAgentState(a1, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], Interfaces.InboxItemState.SystemHandling, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 1");
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.Talking, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");

            // Second round: events 87 to 92 repeat the pattern of events 81 to 86 with identical
            // expected states and the same index swaps.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_87, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_88, 4);

            Helper.AssertAgentState(a3, AgentStates.Ringing, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.Talking, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.InteractionStarting, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_89, 4);

            Helper.AssertAgentState(a3, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.SystemHandling, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_90, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_91, 4);

            Helper.AssertAgentState(a1, AgentStates.Ringing, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], Interfaces.InboxItemState.InteractionStarting, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 1");
            Helper.AssertAgentState(a3, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.SystemHandling, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.Offered, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_92, 4);

            Helper.AssertAgentState(a1, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], Interfaces.InboxItemState.SystemHandling, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 1");
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.Talking, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");

            // Third round: events 93 to 98 repeat the same pattern with the same expectations
            // again.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_93, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_94, 4);

            Helper.AssertAgentState(a3, AgentStates.Ringing, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.Talking, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.InteractionStarting, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_95, 4);

            Helper.AssertAgentState(a3, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.SystemHandling, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_96, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_97, 4);

            Helper.AssertAgentState(a1, AgentStates.Ringing, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], Interfaces.InboxItemState.InteractionStarting, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 1");
            Helper.AssertAgentState(a3, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.SystemHandling, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.Offered, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_98, 4);

            Helper.AssertAgentState(a1, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], Interfaces.InboxItemState.SystemHandling, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 1");
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.Talking, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");

            // Events 99 and 100 start a fourth round. As before, the agent 1 item moves to index 0
            // as Talking and the Q2 call goes to index 1 as InteractionStarting.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_99, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_100, 4);

            Helper.AssertAgentState(a3, AgentStates.Ringing, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.Talking, a1.Name, a1.ID, a3.Name, a3.ID, q1.PKey, 0, false, "Agent 3");
            Helper.AssertInboxItem(a3.Inbox.Items[1], Interfaces.InboxItemState.InteractionStarting, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");

            // Event 101 ends that round differently from the earlier ones by removing the agent 1
            // item from agent 3's inbox.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_101, 4);

            // One item remains, the Q2 call, now back at index 0 and still InteractionStarting.
            // Agent 1's own item is not checked here.
            Assert.AreEqual(1, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertInboxItem(a3.Inbox.Items[0], Interfaces.InboxItemState.InteractionStarting, a3.Name, a3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3");

            // Events 102 to 106 clear agent 1's inbox.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_102, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_103, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_104, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_105, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_106, 4);

            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            // With its item gone, agent 1 falls back to LogIn/MakeBusy rather than to MKB.
            Helper.AssertAgentState(a1, AgentStates.LogIn, AgentAvailableState.MakeBusy, "Agent 1");

            // Events 107 to 114 do the same for agent 3 and remove its remaining call item.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_107, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_108, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_109, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_110, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_111, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_112, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_113, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_114, 4);

            Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(a3, AgentStates.LogIn, AgentAvailableState.MakeBusy, "Agent 3");

            // Events 115 to 117 log every agent off.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_115, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_116, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_InboundBaselineTest3_117, 4);

            // The final checks mirror the baseline at the start: the full replay must leave every
            // agent at Logoff/End with no inbox item.
            Helper.AssertAgentState(a1, AgentStates.Logoff, AgentAvailableState.End, "Agent 1");
            Helper.AssertAgentState(a2, AgentStates.Logoff, AgentAvailableState.End, "Agent 2");
            Helper.AssertAgentState(a3, AgentStates.Logoff, AgentAvailableState.End, "Agent 3");
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
    }
}
