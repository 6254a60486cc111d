/*
 * Replays a fixed sequence of recorded conversation events against a small contact-center fixture,
 * and checks after each batch what every agent's state and inbox must hold. The fixture is built
 * first: five make-busy codes, one media server with one endpoint, three agents in three groups,
 * and three queues that each serve one group. InjectConversationEvent is then called with numbered
 * resources, from 0 to 113, in ascending order. Each assertion describes the state left by every
 * injection before it, so events cannot be reordered, skipped or inserted without rewriting the
 * checks that follow. The run starts and ends with all three agents logged out and all three
 * inboxes empty.
 */
using System;
using System.Linq;
using Csla;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Configuration;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    [NUnit.Framework.TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        [NUnit.Framework.Test]
        public void InboundBaselineTest2()
        {
            // The make-busy codes are created before any agent exists, each with a fixed GUID and
            // a code string from "0" to "-4". Later checks read agent1.MKBCode.Name and
            // agent2.MKBCode.Name and expect "Reseize Timer", which is the name given to the "-2"
            // entry here. Renaming that entry, or dropping it, breaks those checks even if routing
            // is unchanged.
            CreateMkbCode(new Guid("C8A9104B-B014-4005-A274-77F7326FD281"), "0", "No Make Busy Code");
            CreateMkbCode(new Guid("B3ED486E-33E2-46E1-B47C-66192A3EE6D2"), "-1", "System Make Busy Code");
            CreateMkbCode(new Guid("E661AC41-B551-4EB5-9538-56B140DF4946"), "-2", "Reseize Timer");
            CreateMkbCode(new Guid("8CD60155-8FE7-45F2-AC81-51A2A1F3AFF0"), "-3", "Contact Center Work Timer");
            CreateMkbCode(new Guid("9E2648CF-E639-4261-8FEE-AE37F3E40574"), "-4", "Overloaded");

            // The value 4 passed here is also passed to every CreateAgent, CreateAgentGroup and
            // InjectConversationEvent call below. If it changes in one place, it must change in
            // all of them to keep the fixture consistent. server.PKey links the endpoint and all
            // three queues to this one server.
            VoiceMediaServer server = CreateSipMediaServer(4, "10.47.32.159");
            // A single endpoint is registered on the server, using the server's key to attach it.
            CreateEndPoint(server.PKey, "IVR", "9913000");

            // Each agent gets a numeric ID and a matching string ID. The returned objects are kept
            // because their Name, ID, Inbox and MKBCode are read by the checks further down.
            AgAgent agent1 = CreateAgent(4, 4010, "4010", "Alex", "Tester");
            AgAgent agent2 = CreateAgent(4, 4011, "4011", "Sam", "Sample");
            AgAgent agent3 = CreateAgent(4, 4012, "4012", "Jordan", "Example");

            // Group membership decides who can receive a queue's contacts. agent1 is only in ag1,
            // agent2 is only in ag2, and agent3 is in both ag2 and ag3. Because of this overlap, a
            // q2 contact can end up with agent2 or with agent3, and the scenario uses both cases.
            AgentGrp ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
            AgentGrp ag2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2, agent3);
            AgentGrp ag3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);
            // Each queue is tied to one group: q1 to ag1, q2 to ag2, and Q3 to ag3. The keys of q1
            // and q2 are later compared with the queue key on inbox items, which shows which queue
            // a contact came through.
            ConvQueue q1 = CreateQueue(server.PKey, "3001", "3001", "Q1", ag1);
            ConvQueue q2 = CreateQueue(server.PKey, "3002", "3002", "Q2", ag2);
            // The Q3 queue object is not stored, because no check below compares against its key
            // or name.
            CreateQueue(server.PKey, "3003", "3003", "Q3", ag3);

            // Baseline check: before any event is injected, every agent must be NotLoggedIn and
            // LoggedOut, with an inbox holding zero items. If these checks fail, the fixture or
            // earlier test state is wrong, not the events.
            Helper.AssertAgentState(agent1, AgentStates.NotLoggedIn, AgentAvailableState.LoggedOut, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.NotLoggedIn, AgentAvailableState.LoggedOut, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.NotLoggedIn, AgentAvailableState.LoggedOut, "Agent 3");

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Events 0 to 5 form the first batch. The checks below expect every agent to end it as
            // NOT_READY with MakeBusy, and with an inbox that is still empty.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_0, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_1, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_2, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_3, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_4, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_5, 4);

            // Each agent is checked separately, with its own label, so a failure message names the
            // agent that diverged.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.NOT_READY, AgentAvailableState.MakeBusy, "Agent 1");

            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.NOT_READY, AgentAvailableState.MakeBusy, "Agent 2");

            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.NOT_READY, AgentAvailableState.MakeBusy, "Agent 3");

            // Events 6 to 29 must leave agent1 with exactly one inbox item, in
            // ContactAcceptedByMe, with q1's key. agent1 is the only member of ag1, the group
            // behind q1.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_6, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_7, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_8, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_9, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_10, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_11, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_12, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_13, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_14, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_15, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_16, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_17, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_18, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_19, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_20, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_21, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_22, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_23, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_24, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_25, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_26, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_27, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_28, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_29, 4);

            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.ON_CONTACT, AgentAvailableState.BUSY, "Agent 1");
            // AssertInboxItem receives the item, its expected state, two name and identifier
            // pairs, a queue key, then 0, false, a label and "". Here the second pair is the
            // string "8000" and its name, and this pair recurs on later q2 and q1 items.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ContactAcceptedByMe, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1", "");

            // After events 30 and 31, agent1's item must be gone and agent1 must be in RESEIZE
            // with CALLNOTANSWERED. Its MKBCode must be the "Reseize Timer" entry created at the
            // top.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_30, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_31, 4);

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.RESEIZE, AgentAvailableState.CALLNOTANSWERED, "Agent 1");
            Assert.AreEqual("Reseize Timer", agent1.MKBCode.Name, "Agent 1 MKB Code");

            // Events 32 to 41 must bring the "8000" party in through q2 to agent2, in
            // ContactAcceptedByMe. agent2 is a member of ag2, the group that serves q2.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_32, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_33, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_34, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_35, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_36, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_37, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_38, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_39, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_40, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_41, 4);

            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.ON_CONTACT, AgentAvailableState.BUSY, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ContactAcceptedByMe, agent2.Name, agent2.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 2", "");

            // Events 42 and 43 return agent1 to NOT_READY with MakeBusy. agent2's state and inbox
            // are not checked here.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_42, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_43, 4);

            Helper.AssertAgentState(agent1, AgentStates.NOT_READY, AgentAvailableState.MakeBusy, "Agent 1");

            // After events 44 and 45, agent2 must show the same pattern agent1 showed earlier: an
            // empty inbox, RESEIZE with CALLNOTANSWERED, and the "Reseize Timer" code.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_44, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_45, 4);

            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.RESEIZE, AgentAvailableState.CALLNOTANSWERED, "Agent 2");
            Assert.AreEqual("Reseize Timer", agent2.MKBCode.Name, "Agent 2 MKB Code");

            // After events 46 to 50, the q2 contact must sit with agent3, the other member of ag2,
            // in ContactAcceptedByMe with q2's key.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_46, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_47, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_48, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_49, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_50, 4);
            Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.ON_CONTACT, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactAcceptedByMe, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");

            // Events 51 and 52 move agent3's existing item back from ContactAcceptedByMe to
            // ContactOfferedToMe, and agent3's state becomes Offered. This checkpoint confirms
            // that item states can move backwards along this path.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_51, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_52, 4);
            Helper.AssertAgentState(agent3, AgentStates.Offered, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactOfferedToMe, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");

            // Events 53 to 55 bring agent2 back to NOT_READY with MakeBusy. It holds no item at
            // this point.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_53, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_54, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_55, 4);
            Helper.AssertAgentState(agent2, AgentStates.NOT_READY, AgentAvailableState.MakeBusy, "Agent 2");

            // After events 56 to 59, agent3 and its item must both be in the alerting state. The
            // item is still at index 0, and it still carries the "8000" party and q2's key.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_56, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_57, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_58, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_59, 4);
            Helper.AssertAgentState(agent3, AgentStates.Alerting, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactAlerting, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");
            // Events 60 and 61 add a second item to agent3's inbox. The first item must stay at
            // index 0. The new item at index 1 is ContactOfferedToOther, with q1's name and ID as
            // the first pair, agent3 as the second pair, and Guid.Empty as the queue key.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_60, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_61, 4);
            Assert.AreEqual(2, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactAlerting, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOfferedToOther, q1.Name, q1.ID, agent3.Name, agent3.ID, Guid.Empty, 0, false, "Agent 3", "");

            // After events 62 to 66, the same index-1 item must name agent1 in its first pair and
            // carry q1.PKey instead of Guid.Empty. In other words, the offer now points at a
            // specific agent and queue.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_62, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_63, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_64, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_65, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_66, 4);
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOfferedToOther, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");
            // Events 67 and 68 give agent1 one accepted item whose second pair is agent3. The
            // other party is therefore agent3, not the "8000" string.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_67, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_68, 4);
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.ON_CONTACT, AgentAvailableState.BUSY, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ContactAcceptedByMe, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 1", "");


            // Events 69 to 71 move agent1's item back to ContactOfferedToMe, the same backwards
            // step agent3 took after event 52.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_69, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_70, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_71, 4);
            Helper.AssertAgentState(agent1, AgentStates.Offered, AgentAvailableState.BUSY, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ContactOfferedToMe, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 1", "");

            // After events 72 to 77, agent1 is alerting. agent3's index-1 item, which still
            // describes agent1's contact, has become ContactOpenNotice.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_72, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_73, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_74, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_75, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_76, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_77, 4);
            Helper.AssertAgentState(agent1, AgentStates.Alerting, AgentAvailableState.BUSY, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ContactAlerting, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOpenNotice, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");
            // After events 78 and 79, the items in agent3's inbox have swapped positions. The
            // notice is now at index 0 and agent3's own q2 contact is at index 1, in
            // ContactOfferedToMe. Checks must follow this order, because the index of a contact
            // changes between checkpoints.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_78, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_79, 4);
            Helper.AssertAgentState(agent3, AgentStates.Offered, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactOpenNotice, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOfferedToMe, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");

            // A single event, 80, moves agent3's state and its own q2 item, now at index 1, to
            // alerting.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_80, 4);
            Helper.AssertAgentState(agent3, AgentStates.Alerting, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactAlerting, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");

            // After events 81 and 82, both agents are Offered or Alerting again, and agent3's
            // items are back in their earlier order. The q2 contact is at index 0 and the
            // ContactOfferedToOther entry for agent1 is at index 1.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_81, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_82, 4);
            Helper.AssertAgentState(agent1, AgentStates.Offered, AgentAvailableState.BUSY, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ContactOfferedToMe, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertAgentState(agent3, AgentStates.Alerting, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactAlerting, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOfferedToOther, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");

            // Event 83 makes agent1 alerting and turns agent3's index-1 entry into
            // ContactOpenNotice again. This matches the checkpoint after event 77.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_83, 4);
            Helper.AssertAgentState(agent1, AgentStates.Alerting, AgentAvailableState.BUSY, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ContactAlerting, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOpenNotice, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");

            // Events 84 and 85 swap agent3's items again, as events 78 and 79 did: the notice
            // moves to index 0 and the offered q2 contact moves to index 1.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_84, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_85, 4);
            Helper.AssertAgentState(agent3, AgentStates.Offered, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactOpenNotice, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOfferedToMe, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");

            // Event 86 repeats the step of event 80. agent3 and its index-1 q2 item return to
            // alerting.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_86, 4);
            Helper.AssertAgentState(agent3, AgentStates.Alerting, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactAlerting, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");

            // Events 87 to 92 repeat the cycle checked for events 81 to 86, with identical
            // expectations at each checkpoint. The scenario tests that the same offer, alert and
            // notice transitions stay stable when they happen again.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_87, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_88, 4);
            Helper.AssertAgentState(agent1, AgentStates.Offered, AgentAvailableState.BUSY, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ContactOfferedToMe, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertAgentState(agent3, AgentStates.Alerting, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactAlerting, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOfferedToOther, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");

            // The expectations after event 89 match those after event 83: agent1 alerting and
            // agent3's index-1 entry as ContactOpenNotice.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_89, 4);
            Helper.AssertAgentState(agent1, AgentStates.Alerting, AgentAvailableState.BUSY, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ContactAlerting, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOpenNotice, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");

            // The expectations after event 91 match those after event 85: the two agent3 items
            // swap order again.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_90, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_91, 4);
            Helper.AssertAgentState(agent3, AgentStates.Offered, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactOpenNotice, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOfferedToMe, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");

            // The expectations after event 92 match those after event 86: agent3's q2 item at
            // index 1 is alerting.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_92, 4);
            Helper.AssertAgentState(agent3, AgentStates.Alerting, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactAlerting, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");

            // Events 93 to 97 run the cycle a third time, with the same checkpoints as after
            // events 82, 83 and 85.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_93, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_94, 4);
            Helper.AssertAgentState(agent1, AgentStates.Offered, AgentAvailableState.BUSY, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ContactOfferedToMe, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertAgentState(agent3, AgentStates.Alerting, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactAlerting, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOfferedToOther, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");

            // The expectations after event 95 match those after event 89: agent1 alerting and
            // agent3's index-1 entry as a notice.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_95, 4);
            Helper.AssertAgentState(agent1, AgentStates.Alerting, AgentAvailableState.BUSY, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ContactAlerting, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOpenNotice, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");

            // The expectations after event 97 match those after event 91: the notice is at index 0
            // and the offered q2 contact is at index 1.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_96, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_97, 4);
            Helper.AssertAgentState(agent3, AgentStates.Offered, AgentAvailableState.BUSY, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactOpenNotice, agent1.Name, agent1.ID, agent3.Name, agent3.ID, q1.PKey, 0, false, "Agent 3", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[1], InboxItemState.ContactOfferedToMe, agent3.Name, agent3.ID, "Max Power", "8000", q2.PKey, 0, false, "Agent 3", "");

            // Events 98 and 99 reduce agent3's inbox to a single item. Both of agent3's state
            // values become COMPLETING_WORK.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_98, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_99, 4);
            Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.COMPLETING_WORK, AgentAvailableState.COMPLETING_WORK, "Agent 3");

            // After events 100 and 101, agent1 is offered a contact from the "8000" party through
            // q1. agent3's remaining item becomes a ContactOpenNotice that names agent3 and the
            // "8000" party with q1's key, replacing the earlier q2 key.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_100, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_101, 4);
            Helper.AssertAgentState(agent1, AgentStates.Offered, AgentAvailableState.BUSY, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ContactOfferedToMe, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ContactOpenNotice, agent3.Name, agent3.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 3", "");

            // Event 102 alone empties agent3's inbox and returns agent3 to NOT_READY with
            // MakeBusy.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_102, 4);
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.NOT_READY, AgentAvailableState.MakeBusy, "Agent 3");

            // Events 103 to 110 must leave agent1 with an empty inbox, in NOT_READY with MakeBusy.
            // After this batch, no agent is expected to hold an item.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_103, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_104, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_105, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_106, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_107, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_108, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_109, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_110, 4);

            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.NOT_READY, AgentAvailableState.MakeBusy, "Agent 1");

            // The last three events, 111 to 113, end the scenario. The checks that follow require
            // exactly the baseline from before event 0.
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_111, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_112, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_InboundBaselineTest2_113, 4);

            // The final checks mirror the opening ones. Every agent must be NotLoggedIn and
            // LoggedOut, and every inbox must be empty, so leftover items or states from the
            // replay fail the test here.
            Helper.AssertAgentState(agent1, AgentStates.NotLoggedIn, AgentAvailableState.LoggedOut, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.NotLoggedIn, AgentAvailableState.LoggedOut, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.NotLoggedIn, AgentAvailableState.LoggedOut, "Agent 3");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
    }
}
