/*
 * Drives three agents through a non-ACD call. The first agent consults the second, and the second
 * consults the third. A blind transfer then leaves the first agent consulting the third, and the
 * second drops out. Setup creates a media server, an IVR endpoint and three agents, each alone in
 * a group and queue. Recorded conversation events are injected in a fixed order, and after each
 * batch the test checks agent state, availability, inbox items and AgentNow call details. When
 * everyone is Available again, it checks each agent's interval voice counters and shift-day
 * totals. The checks are cumulative, so batches cannot be reordered or dropped without rewriting
 * later expectations.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Interfaces;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// The expected totals at the end follow from the whole injected sequence, so editing,
        /// adding or removing any event resource means recomputing them.
        /// </summary>
        [Test]
        public void NonAcdCallWithBlindTransfer()
        {
            // The value 4 passed here recurs in every agent creation and in every
            // InjectConversationEvent call below, so keep all of them in step if it changes.
            VoiceMediaServer mediaServer1 = CreateSipMediaServer(4, "10.47.32.159");
            // The endpoint is registered against this media server's PKey, and nothing later
            // asserts on it directly.
            CreateEndPoint(mediaServer1.PKey, "IVR", "9913000");

            // Each agent is later placed alone in its own group and queue, which keeps every inbox
            // item and statistics counter below tied to exactly one agent.
            AgAgent agent1 = CreateAgent(4, 4010, "4010", "Alan", "Porter");
            AgAgent agent2 = CreateAgent(4, 4011, "4011", "Nina", "Holt");
            AgAgent agent3 = CreateAgent(4, 4012, "4012", "Gus", "Fenwick");

            // Fixed GUIDs give the groups the same identity on every run, and each group holds a
            // single agent.
            AgentGrp agentGroup1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new Agent[] { agent1 });
            AgentGrp agentGroup2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new Agent[] { agent2 });
            AgentGrp agentGroup3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new Agent[] { agent3 });
            // One queue per group, all on the same media server; ACD counters stay at zero in the
            // statistics at the end because the call never goes through these queues as ACD.
            CreateQueue(mediaServer1.PKey, "3001", "3001", "Q1", new AgentGrp[] { agentGroup1 });
            CreateQueue(mediaServer1.PKey, "3002", "3002", "Q2", new AgentGrp[] { agentGroup2 });
            CreateQueue(mediaServer1.PKey, "3003", "3003", "Q3", new AgentGrp[] { agentGroup3 });

            // Baseline: all three agents must start Available with empty inboxes, otherwise the
            // exact item counts asserted later would not isolate what the events added.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            //	Call to agents 1
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_0, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_1, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_2, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_3, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_4, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_5, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_6, 4);

            // After events 0 to 6 the call is up and all three agents are expected in NonAcdOnCall
            // and Unavailable.
            Helper.AssertAgentState(agent1, AgentStates.NonAcdOnCall, AgentAvailableState.Unavailable, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.NonAcdOnCall, AgentAvailableState.Unavailable, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.NonAcdOnCall, AgentAvailableState.Unavailable, "Agent 3");
            // A plain non-ACD call gives no agent an inbox item in this sequence; items appear
            // only once a consult starts.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            //	Blind Transfer from agent 1 to agents 2
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_7, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_8, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_9, 4);

            // Events 7 to 9 make agent 1 start a consult: exactly one inbox item appears and
            // availability moves to IdldDialing.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.NonAcdInitiatingConsult, AgentAvailableState.IdldDialing, "Agent 1");
            // AgentNow has no party details yet; they are filled only after the long run of events
            // 10 to 37.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            // At this point both originator fields of the item hold agent1.ID and the target
            // fields are empty. Later checks expect the first originator field to become the name
            // and the second the line URI as events arrive.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.NonAcdInitiatingConsult, string.Empty, string.Empty, agent1.ID, agent1.ID, null, 0, false, "Agent 1");

            // Events 10 to 37 run with no intermediate checks, so a change anywhere in this run
            // shows only in the combined checks that follow it.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_10, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_11, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_12, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_13, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_14, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_15, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_16, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_17, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_18, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_19, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_20, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_21, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_22, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_23, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_24, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_25, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_26, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_27, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_28, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_29, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_30, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_31, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_32, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_33, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_34, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_35, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_36, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_37, 4);
            // Agent 1's AgentNow now names agent 2 and carries agent 2's line URI in both URI
            // positions.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, agent2.Name, agent2.Employee.LineUri, agent2.Employee.LineUri, "Agent 1");
            // The state is still NonAcdInitiatingConsult, but the target fields now hold agent 2's
            // name and line URI. The first originator field has turned from agent1.ID into
            // agent1.Name, and the second still holds agent1.ID.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.NonAcdInitiatingConsult, agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.ID, null, 0, false, "Agent 1");

            // Event 38 on its own is what gives agent 2 its inbox item.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_38, 4);
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            // Agent state and inbox item state are separate values: agent 2 is expected in
            // NonAcdInitiatingConsultHeldConsultCall while its item is in
            // NonAcdOnInboundConsultCall, and each is asserted on its own.
            Helper.AssertAgentState(agent2, AgentStates.NonAcdInitiatingConsultHeldConsultCall, AgentAvailableState.IdldDialing, "Agent 2");
            // Like agent 1 right after its consult began, the receiving agent's AgentNow starts
            // out empty.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");
            // Agent 2's item lists agent 2 in the target fields and agent 1 as originator, with
            // the originator's second field still agent1.ID, as on agent 1's side.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.NonAcdOnInboundConsultCall, agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.ID, null, 0, false, "Agent 2");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_39, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_40, 4);
            // After events 39 and 40 agent 2's AgentNow names agent 1 with agent 1's line URI, but
            // its third field is agent 2's own line URI.
            Helper.AssertAgentState(agent2, AgentStates.NonAcdInboundConsultCallHeldConsultInit, AgentAvailableState.IdldDialing, "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, agent1.Name, agent1.Employee.LineUri, agent2.Employee.LineUri, "Agent 2");
            // The item state now matches the agent state, and the originator's second field has
            // changed from agent 1's ID to agent 1's line URI.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.NonAcdInboundConsultCallHeldConsultInit, agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 2");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_41, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_42, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_43, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_44, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_45, 4);
            // Events 41 to 45 put agent 1's consult on hold and make agent 2 transfer-ready. The
            // party fields on both items match the previous checks; only the states change.
            Helper.AssertAgentState(agent1, AgentStates.NonAcdHeldInitiatingConsultCall, AgentAvailableState.IdldDialing, "Agent 1");
            // Agent 1's own item now also carries its line URI in the second originator field, in
            // line with agent 2's item.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.NonAcdHeldInitiatingConsultCall, agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 1");
            // Agent 2 stays in IdldDialing availability throughout the consult steps, as agent 1
            // does.
            Helper.AssertAgentState(agent2, AgentStates.NonAcdInboundConsultCallTransferReady, AgentAvailableState.IdldDialing, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.NonAcdInboundConsultCallTransferReady, agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 2");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_46, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_47, 4);
            // Events 46 and 47 have agent 2 start a consult to agent 3 while still holding the
            // transfer-ready call, so agent 2 now has two items.
            Assert.AreEqual(2, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            // Agent 2's AgentNow follows the newest call and shows agent 3 in all three fields.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, agent3.Name, agent3.Employee.LineUri, agent3.Employee.LineUri, "Agent 2");
            // Index 0 is still the older transfer-ready item from agent 1 and index 1 is the new
            // consult to agent 3. These checks are positional, so the order of Items matters here.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.NonAcdInboundConsultCallTransferReady, agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[1], InboxItemState.NonAcdInitiatingConsult, agent3.Name, agent3.Employee.LineUri, agent2.Name, agent2.Employee.LineUri, null, 0, false, "Agent 2");
            // Agent 3 mirrors what agent 2 saw after event 38: one item, the same agent state, an
            // empty AgentNow, and agent 2 as the originator.
            Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.NonAcdInitiatingConsultHeldConsultCall, AgentAvailableState.IdldDialing, "Agent 3");
            Helper.AssertAgentNowCallDetails(agent3.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.NonAcdOnInboundConsultCall, agent3.Name, agent3.Employee.LineUri, agent2.Name, agent2.Employee.LineUri, null, 0, false, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_48, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_49, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_50, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_51, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_52, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_53, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_54, 4);
            // After events 48 to 54 agent 2 still has two items, but their order has swapped: the
            // consult to agent 3 is now at index 0 and the transfer-ready item at index 1. The
            // indices in these checks are therefore tied to this exact event sequence.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.NonAcdInitiatingConsult, agent3.Name, agent3.Employee.LineUri, agent2.Name, agent2.Employee.LineUri, null, 0, false, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[1], InboxItemState.NonAcdInboundConsultCallTransferReady, agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 2");

            // After event 55 agent 1's consult points at agent 3 instead of agent 2.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_55, 4);
            // AgentNow's third field keeps agent 2's line URI even though the other party is now
            // agent 3.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, agent3.Name, agent3.Employee.LineUri, agent2.Employee.LineUri, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.NonAcdInitiatingConsult, agent3.Name, agent3.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 1");

            // Agent 2 drops from two items to one. Checking the count before Items[0] means a
            // wrong number of items is reported as a count mismatch.
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            // The remaining item stays transfer-ready. Its first target field is now agent 3's
            // name while the second keeps agent 2's line URI, and both originator fields now refer
            // to agent 2.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.NonAcdInboundConsultCallTransferReady, agent3.Name, agent2.Employee.LineUri, agent2.Name, agent2.Employee.LineUri, null, 0, false, "Agent 2");
            // Agent 3's item keeps its state, but its originator switches from agent 2 to agent 1,
            // matching agent 1's new target.
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.NonAcdOnInboundConsultCall, agent3.Name, agent3.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_56, 4);
            // Event 56 takes agent 2 out of the consult chain: it returns to NonAcdOnCall and
            // Unavailable with no items and an empty AgentNow.
            Helper.AssertAgentState(agent2, AgentStates.NonAcdOnCall, AgentAvailableState.Unavailable, "Agent 2");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_57, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_58, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_59, 4);
            // These expectations for agent 1 repeat the ones after event 55, confirming that
            // events 57 to 59 leave agent 1 unchanged.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, agent3.Name, agent3.Employee.LineUri, agent2.Employee.LineUri, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.NonAcdInitiatingConsult, agent3.Name, agent3.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 1");
            // Agent 3 reaches the state agent 2 reached after events 39 and 40, with agent 1 as
            // the other party.
            Helper.AssertAgentState(agent3, AgentStates.NonAcdInboundConsultCallHeldConsultInit, AgentAvailableState.IdldDialing, "Agent 3");
            // As for agent 2 earlier, the third AgentNow field is not the other party's URI. Here
            // it is agent 2's line URI rather than agent 3's own.
            Helper.AssertAgentNowCallDetails(agent3.AgentNow, agent1.Name, agent1.Employee.LineUri, agent2.Employee.LineUri, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.NonAcdInboundConsultCallHeldConsultInit, agent3.Name, agent3.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_60, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_61, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_62, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_63, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_64, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_65, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_66, 4);
            // Events 60 to 66 end agent 3's consult: no items remain and agent 3 is back in
            // NonAcdOnCall and Unavailable.
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.NonAcdOnCall, AgentAvailableState.Unavailable, "Agent 3");
            Helper.AssertAgentNowCallDetails(agent3.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_67, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_68, 4);
            // Events 67 and 68 do the same for agent 1; in this sequence agent 3 is cleared before
            // agent 1.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.NonAcdOnCall, AgentAvailableState.Unavailable, "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_69, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_70, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_71, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_72, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_73, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_74, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_75, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonAcdCallWithBlindTransfer_76, 4);
            // Events 69 to 76 end the call for everyone. All agents return to the Available,
            // empty-inbox state asserted at the start, so the statistics below are read only after
            // every agent has left the call.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");


            //  Check voice interval totals
            mTestInterval = new DateTime(2018, 2, 13, 15, 15, 0).ToLocalTime();
            // mTestInterval was set just above from a literal of unspecified kind. ToLocalTime
            // treats such a value as UTC, so the key used below is that instant in the test
            // machine's local time. The single ai variable is reused for all three agents.
            AgnAgentInterval ai;
            // AgentByPeriod is reached through the ConvAgent cast, and the same mTestInterval
            // builds both the looked-up interval and the expected one.
            ai = ((ConvAgent)agent1).AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            // Agent 1's only nonzero counters are outbound: InternalOutCount 1 and
            // InternalOutDuration 47. With the external out counters at 0, OutCount and
            // OutDuration are the same 1 and 47. TransOutCount stays 0 for agent 1.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent1, mTestInterval) {
                ACDCount = 0,
                ACDCountWithAccountCode = 0,
                ACDDuration = 0,
                ACDTimeToAns = 0,
                AbandonCount = 0,
                ConfCount = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 0,
                InternalNonACDDuration = 0,
                InternalOutCount = 1,
                InternalOutDuration = 47,
                NonACDCount = 0,
                NonACDDuration = 0,
                OutCount = 1,
                OutDuration = 47,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 0
            }, ai, "Agent 1");
            // Same lookup for agent 2, overwriting ai.
            ai = ((ConvAgent)agent2).AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            // Agent 2 expects one internal non-ACD call of 25, mirrored in NonACDCount and
            // NonACDDuration. The single TransOutCount of 1 is credited to agent 2 rather than to
            // agent 1.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent2, mTestInterval) {
                ACDCount = 0,
                ACDCountWithAccountCode = 0,
                ACDDuration = 0,
                ACDTimeToAns = 0,
                AbandonCount = 0,
                ConfCount = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 1,
                InternalNonACDDuration = 25,
                InternalOutCount = 0,
                InternalOutDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 25,
                OutCount = 0,
                OutDuration = 0,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 1
            }, ai, "Agent 2");
            // Same lookup for agent 3, overwriting ai once more.
            ai = ((ConvAgent)agent3).AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            // Agent 3 expects one internal non-ACD call of 14 and a TransInCount of 1, the
            // receiving side of the one transfer-out counted on agent 2.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent3, mTestInterval) {
                ACDCount = 0,
                ACDCountWithAccountCode = 0,
                ACDDuration = 0,
                ACDTimeToAns = 0,
                AbandonCount = 0,
                ConfCount = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 1,
                InternalNonACDDuration = 14,
                InternalOutCount = 0,
                InternalOutDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 14,
                OutCount = 0,
                OutDuration = 0,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 1,
                TransOutCount = 0
            }, ai, "Agent 3");

            //  Check agent shift day totals
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals() {
                ACDCount = 0,
                ACDDuration = 0,
                AvgACDDuration = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 0,
                HoldACDDuration = 0,
                HoldNonACDCount = 0,
                HoldNonACDDuration = 0,
                HoldOutCount = 1,
                HoldOutDuration = 4,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 0,
                NonACDDuration = 0,
                Occupancy = 47,
                OutCount = 1,
                OutDuration = 43,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 89,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0
            }, ((ConvAgent)agent1).ShiftStats.ShiftDayTotals, "Agent 1");
            // The expected figures add up. In agent 1's totals just above, OutDuration 43 plus
            // HoldOutDuration 4 gives Occupancy 47, agent 1's interval OutDuration. For agent 2,
            // NonACDDuration 21 plus HoldNonACDDuration 4 gives Occupancy 25, agent 2's interval
            // NonACDDuration. ShiftDuration is 89 for all three agents.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals() {
                ACDCount = 0,
                ACDDuration = 0,
                AvgACDDuration = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 0,
                HoldACDDuration = 0,
                HoldNonACDCount = 1,
                HoldNonACDDuration = 4,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 21,
                Occupancy = 25,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 89,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0
            }, ((ConvAgent)agent2).ShiftStats.ShiftDayTotals, "Agent 2");
            // Agent 3 has no hold, so NonACDDuration 14 equals Occupancy 14 and its interval
            // duration. Each agent's hold is counted under the call type its interval counters
            // use: out for agent 1 and non-ACD for agent 2.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals() {
                ACDCount = 0,
                ACDDuration = 0,
                AvgACDDuration = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 0,
                HoldACDDuration = 0,
                HoldNonACDCount = 0,
                HoldNonACDDuration = 0,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 14,
                Occupancy = 14,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 89,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0
            }, ((ConvAgent)agent3).ShiftStats.ShiftDayTotals, "Agent 3");
        }
    }
}
