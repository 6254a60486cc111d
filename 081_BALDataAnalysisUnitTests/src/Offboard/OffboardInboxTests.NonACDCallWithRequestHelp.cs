/*
 * Tests how agents' states and inboxes respond to a replayed non-ACD call in which a second agent
 * is asked to help. The test builds one IVR media server with an endpoint, three agents each alone
 * in a group, and three queues with work timers on that server. It then injects recorded
 * conversation events in numbered batches and checks agent states and inbox items after each
 * batch. Each batch depends on the state left by the ones before it, so the events must stay in
 * numeric order.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        #region Tests
        /// <summary>
        /// Expected path: agent 1 gets an alerting direct call and answers it. Agent 2 is then
        /// alerted, joins as a conference and leaves, and agent 1 finishes. In the end all three
        /// agents are back to NotReady with empty inboxes.
        /// </summary>
        [Test]
        public void NonACDCallWitRequestHelp()
        {
            // The server's PKey ties the endpoint and all three queues to it. The same value 4 is
            // passed to every create call and to every event injection below.
            VoiceMediaServer ivr = CreateSipMediaServer(4, "10.47.32.159");
            CreateEndPoint(ivr.PKey, "IVR", "3000");

            // Each agent later sits alone in its own group, so each queue reaches exactly one
            // agent.
            AgAgent a1 = CreateAgent(4, 4010, "4010", "Alan", "Baker");
            AgAgent a2 = CreateAgent(4, 4011, "4011", "Carl", "Dunmore");
            AgAgent a3 = CreateAgent(4, 4012, "4012", "Dan", "Ellis");

            // Fixed Guids give each group a constant key on every run.
            AgentGrp agg1 = CreateAgentGroup(Guid.Parse("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1",
                new Agent[] { a1 });
            AgentGrp agg2 = CreateAgentGroup(Guid.Parse("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2",
                new Agent[] { a2 });
            AgentGrp agg3 = CreateAgentGroup(Guid.Parse("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3",
                new Agent[] { a3 });

            // Q1 reaches agg1 and so a1, Q2 reaches agg2 and so a2, and Q3 reaches agg3 and so a3.
            ConvQueue type1 = CreateQueue(ivr.PKey, "3001", "3001", "Q1", new[] { agg1 });
            // EnableWorkTimer takes the queue by ref, so it can replace type1 itself. Q1 and Q3
            // get 30 while Q2 gets 60.
            EnableWorkTimer(ref type1, 30);
            ConvQueue type3 = CreateQueue(ivr.PKey, "3002", "3002", "Q2", new[] { agg2 });
            EnableWorkTimer(ref type3, 60);
            ConvQueue type5 = CreateQueue(ivr.PKey, "3003", "3003", "Q3", new[] { agg3 });
            EnableWorkTimer(ref type5, 30);


            // Baseline before any event: every agent is NotReady in both state values.
            Helper.AssertAgentState(a1, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertAgentState(a2, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertAgentState(a3, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 3");


            // The inboxes start empty, so the later counts reflect only items created by the
            // injected events.
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Events 0 to 5 make each agent Idle and InWork without adding any inbox item.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_0, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_1, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_2, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_3, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_4, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_5, 4);
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items"); // Offered isn't fine enough of an IQ for an agent's inbox.
            Helper.AssertAgentState(a1, AgentStates.Idle, AgentAvailableState.InWork, "Agent 1");
            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(a2, AgentStates.Idle, AgentAvailableState.InWork, "Agent 2");
            Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(a3, AgentStates.Idle, AgentAvailableState.InWork, "Agent 3");

            // Events 6 to 22 bring the direct call to agent 1.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_6, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_7, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_8, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_9, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_10, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_11, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_12, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_13, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_14, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_15, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_16, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_17, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_18, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_19, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_20, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_21, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_22, 4);

            // Exactly one item is created. Agent 1 is Ringing_Direct and Reserved together while
            // its available state is Idle.
            Assert.AreEqual(1, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(a1, AgentStates.Ringing_Direct | AgentStates.Reserved, AgentAvailableState.Idle,
                "Agent 1");
            // The item is alerting, carries agent 1's own name and ID, and shows the party "Max
            // Power" at "8000". The remaining fields are Guid.Empty, 0, false and an empty final
            // string.
            Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.alerting, a1.Name, a1.ID, "Max Power", "8000",
                Guid.Empty, 0, false, "Agent 1", "");

            // Events 23 to 25 answer the call. The item at index 0 moves from alerting to
            // Connected with the same field values.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_23, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_24, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_25, 4);
            Helper.AssertAgentState(a1, AgentStates.OnAction_Direct, AgentAvailableState.Idle, "Agent 1");
            Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.Connected, a1.Name, a1.ID, "Max Power", "8000",
                Guid.Empty, 0, false, "Agent 1", "");

            // Events 26 to 31 make agent 2 ring for the same call.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_26, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_27, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_28, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_29, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_30, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_31, 4);
            Assert.AreEqual(1, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(a2, AgentStates.Ringing_Direct | AgentStates.Reserved, AgentAvailableState.Idle,
                "Agent 2");
            // Agent 2's item carries a1.Name and a1.ID, not agent 2's own, with the same caller
            // values as agent 1's item.
            Helper.AssertInboxItem(a2.Inbox.Items[0], InboxItemState.alerting, a1.Name, a1.ID,
                "Max Power", "8000", Guid.Empty, 0, false, "Agent 2", "");

            // Events 32 to 34 connect agent 2. Its state becomes OnAction_Conference, where agent
            // 1's state after answering was OnAction_Direct.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_32, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_33, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_34, 4);
            Helper.AssertAgentState(a2, AgentStates.OnAction_Conference, AgentAvailableState.Idle, "Agent 2");
            Helper.AssertInboxItem(a2.Inbox.Items[0], InboxItemState.Connected, a1.Name, a1.ID,
                "Max Power", "8000", Guid.Empty, 0, false, "Agent 2", "");

            // Events 35 to 38 take agent 2 off the call. Its item is removed and it returns to
            // Idle and InWork. Agent 1 is not checked at this point.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_35, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_36, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_37, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_38, 4);
            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(a2, AgentStates.Idle, AgentAvailableState.InWork, "Agent 2");

            // Events 39 to 42 end agent 1's part, which empties its inbox and returns it to Idle
            // and InWork.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_39, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_40, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_41, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_42, 4);

            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(a1, AgentStates.Idle, AgentAvailableState.InWork, "Agent 1");



            // Events 43 to 47 move every agent back to NotReady.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_43, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_44, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_45, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_46, 4);
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWitRequestHelp_47, 4);


            // All three agents end in the same state they started in.
            Helper.AssertAgentState(a1, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertAgentState(a2, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertAgentState(a3, AgentStates.NotReady, AgentAvailableState.NotReady, "Agent 3");

            // Agent 3 is checked only at the start, after event 5 and here, and its inbox is empty
            // each time.
            Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
        #endregion
    }
}
