/*
 * Replays a recorded sequence of conversation events against a small contact-center configuration
 * and checks every agent's state, availability and inbox after each stage. The test first builds
 * that configuration through base-class helpers: make-busy codes, one SIP media server, an IVR
 * endpoint, three agents in three single-member groups, three queues with work timers, and
 * do-not-disturb codes. It then feeds ninety-four numbered event resources through
 * InjectConversationEvent in ascending order, with assertions between batches. The assertions
 * track a call between agent 1 and an outside party numbered 8000. Agent 2 receives a copy of that
 * item while silent monitoring, and agent 3 joins through a conferencing item and ends up holding
 * the call with the outside party, before all three agents log out with empty inboxes.
 */
using System;
using System.ComponentModel;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// Every code, device, agent and queue that the assertions touch is created inside this
        /// method before any event is injected.
        /// </summary>
        [Test]
        public void NonACDCallWithSilentMonitorAndSupervisedTransfer()
        {
            // Codes
            CreateMkbCode(new Guid("C8A9104B-B014-4005-A274-77F7326FD281"), "0", "No Make Busy Code");
            // Make-busy codes use hard-coded Guids rather than Guid.NewGuid, so the configuration
            // is identical on every run.
            CreateMkbCode(new Guid("B3ED486E-33E2-46E1-B47C-66192A3EE6D2"), "-1", "System Make Busy Code");
            CreateMkbCode(new Guid("E661AC41-B551-4EB5-9538-56B140DF4946"), "-2", "Reseize Timer");
            CreateMkbCode(new Guid("8CD60155-8FE7-45F2-AC81-51A2A1F3AFF0"), "-3", "Contact Center Work Timer");
            CreateMkbCode(new Guid("9E2648CF-E639-4261-8FEE-AE37F3E40574"), "-4", "Overloaded");

            // Equipment
            var sMs = CreateSipMediaServer(4, "10.47.32.159");
            // sMs is passed by ref, so Set24Hour can replace the local value as well as modify it.
            // The later CreateEndPoint and CreateQueue calls read sMs.PKey only after this call.
            Set24Hour(ref sMs, true);

            // Endpoints
            CreateEndPoint(sMs.PKey, "IVR", "3000");

            // Agents
            var agent1 = CreateAgent(4, 4010, "4010", "Adam", "Fletcher");
            // The first argument 4 is the same value given to CreateSipMediaServer,
            // CreateAgentGroup and every InjectConversationEvent call in this test, so changing it
            // in only one place would make these calls disagree.
            var agent2 = CreateAgent(4, 4011, "4011", "Ben", "Carver");
            // Each agent gets a distinct number (4010, 4011, 4012), also passed as text. The three
            // returned agent objects are the ones every later assertion inspects.
            var agent3 = CreateAgent(4, 4012, "4012", "Bobby", "Orr");

            // Agent Groups
            var ag1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new[] { agent1 });
            // ag2 is the group attached to Q2, the only queue whose work timer is 60 rather than
            // 30.
            var ag2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new[] {agent2});
            var ag3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new[] { agent3 });

            // Queues
            var cq1 = CreateQueue(sMs.PKey, "3001", "3001", "Q1", new[] { ag1 });
            // EnableWorkTimer takes the queue by ref, so the helper can reassign cq1 while setting
            // its work timer to 30.
            EnableWorkTimer(ref cq1, 30);

            // Queues use the numbers 3001 to 3003, alongside the IVR endpoint 3000, and all share
            // the same media server key.
            var cq2 = CreateQueue(sMs.PKey, "3002", "3002", "Q2", new[] { ag2 });
            // Q2's work timer is 60, double the value used for Q1 and Q3.
            EnableWorkTimer(ref cq2, 60);

            var cq3 = CreateQueue(sMs.PKey, "3003", "3003", "Q3", new[] { ag3 });
            EnableWorkTimer(ref cq3, 30);

            // DND
            CreateDndCode(new Guid("8B3C1E0D-4222-49BB-A971-D9CA690B27C2"), "-1", "Do Not Disturb");
            // Two DND codes are registered with the values -1 and 1. Their Guids are fixed for the
            // same repeatability as the make-busy codes.
            CreateDndCode(new Guid("BC34287B-361A-4357-A88D-947593B17225"), "1", "No DND Reason Code");

            // Baseline check before any event: every agent must start LoggedOut in both state
            // enums, with an empty inbox, so later results are measured from a known start.
            Helper.AssertAgentState(agent1, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 3");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Login all agents
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_0, 4);
            // Events 0 through 8 are injected in ascending suffix order. The suffix is the replay
            // order, and the later assertions depend on each batch being applied exactly once and
            // in sequence.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_1, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_2, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_3, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_4, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_5, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_6, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_7, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_8, 4);
            // After the first nine events every agent is Ready and LoggedIn, yet no inbox item
            // exists, so logging in alone creates no inbox entries.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Ready, AgentAvailableState.LoggedIn, "Agent 1");

            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Ready, AgentAvailableState.LoggedIn, "Agent 2");

            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.Ready, AgentAvailableState.LoggedIn, "Agent 3");

            // Events 9 through 42 form one batch with no assertion between them, so only the state
            // after the whole batch is checked.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_9, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_10, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_11, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_12, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_13, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_14, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_15, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_16, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_17, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_18, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_19, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_20, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_21, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_22, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_23, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_24, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_25, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_26, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_27, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_28, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_29, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_30, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_31, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_32, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_33, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_34, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_35, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_36, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_37, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_38, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_39, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_40, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_41, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_42, 4);
            // Agent 1's single item is Open, and the agent is in ReservedForNotReadyState. This is
            // a different enum member from the ReservedForNotReady checked once the item has been
            // displayed.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.ReservedForNotReadyState, AgentAvailableState.NotReady, "Agent 1");
            // After the item state, the arguments name agent 1 as one party and an outside party
            // with number 8000 as the other. The trailing Guid.Empty, 0 and false are the same in
            // every AssertInboxItem call in this test.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Open, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_43, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_44, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_45, 4);
            // Events 43 to 45 move agent 1's item from Open to Displayed. The agent state changes
            // from ReservedForNotReadyState to ReservedForNotReady, while availability stays
            // NotReady.
            Helper.AssertAgentState(agent1, AgentStates.ReservedForNotReady, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Displayed, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_46, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_47, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_48, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_49, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_50, 4);
            // Agent 2 now holds an item whose parties match agent 1's item (agent 1 and number
            // 8000) rather than naming agent 2 itself.
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.ReservedForNotReadyState, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Open, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 2");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_51, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_52, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_53, 4);
            // Unlike agents 1 and 3, whose displayed items leave them in ReservedForNotReady,
            // agent 2 with a displayed item is expected to be in ReservedForMakeBusy.
            Helper.AssertAgentState(agent2, AgentStates.ReservedForMakeBusy, AgentAvailableState.NotReady, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Displayed, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 2");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_54, 4);
            // Event 54 is injected alone and the monitoring flag is checked right after it, so any
            // change in that single event is pinpointed.
            Assert.True(agent2.IsSilentMonitoring, "Agent 2 Silent Monitoring");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_55, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_56, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_57, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_58, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_59, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_60, 4);
            // After events 55 to 60, agent 1's item is Confirmed and the agent is in
            // ReservedForMonitor. Agent 1 keeps this state until its last item is removed.
            Helper.AssertAgentState(agent1, AgentStates.ReservedForMonitor, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Confirmed, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_61, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_62, 4);
            // A second item appears on agent 1 at index 1, while the original stays at index 0.
            // The assertions below rely on that order.
            Assert.AreEqual(2, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.ReservedForMonitor, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Confirmed, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1");
            // The new item lists agent 3 first and agent 1 second, and it is already in the
            // Conferencing state on agent 1's side.
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Conferencing, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");

            Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.ReservedForNotReadyState, AgentAvailableState.NotReady, "Agent 3");
            // Agent 3's item has the same two parties but starts Open, then follows the same
            // Open-to-Displayed path seen for agents 1 and 2.
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Open, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 3");


            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_63, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_64, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_65, 4);
            // As with the other agents, displaying the item switches agent 3 from
            // ReservedForNotReadyState to ReservedForNotReady.
            Helper.AssertAgentState(agent3, AgentStates.ReservedForNotReady, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Displayed, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_66, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_67, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_68, 4);
            // Events 66 to 68 must leave agent 1 unchanged: both items keep their states and
            // positions, checked here in reverse index order.
            Helper.AssertAgentState(agent1, AgentStates.ReservedForMonitor, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Conferencing, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Confirmed, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_69, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_70, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_71, 4);
            // Events 69 to 71 remove agent 2's item, return agent 2 to Ready and LoggedIn, and
            // clear its silent-monitoring flag. Agent 1 still holds both of its items at this
            // point.
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.Ready, AgentAvailableState.LoggedIn, "Agent 2");
            Assert.False(agent2.IsSilentMonitoring, "Agent 2 Silent Monitoring");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_72, 4);
            // Event 72 removes the Conferencing item, leaving only the original Confirmed item at
            // index 0, with agent 1 still in ReservedForMonitor.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.ReservedForMonitor, AgentAvailableState.NotReady, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Confirmed, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_73, 4);
            // Event 73 removes agent 1's last item, and agent 1 goes straight back to Ready and
            // LoggedIn.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Ready, AgentAvailableState.LoggedIn, "Agent 1");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_74, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_75, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_76, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_77, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_78, 4);
            // After events 74 to 78, agent 3's item names the outside party 8000 instead of agent
            // 1. The call now runs between agent 3 and the party agent 1 started with.
            Helper.AssertAgentState(agent3, AgentStates.ReservedForNotReady, AgentAvailableState.NotReady, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Displayed, agent3.Name, agent3.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 3");

            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_79, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_80, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_81, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_82, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_83, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_84, 4);
            // Events 79 to 84 remove agent 3's item and return agent 3 to Ready and LoggedIn.
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.Ready, AgentAvailableState.LoggedIn, "Agent 3");

            // Events 85 to 93 form the last batch, with no assertion inside it; only the final
            // checks follow.
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_85, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_86, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_87, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_88, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_89, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_90, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_91, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_92, 4);
            InjectConversationEvent(Properties.Resources.OffboardInboxTests_NonACDCallWithSilentMonitorAndSupervisedTransfer_93, 4);


            // All agents logged out
            Helper.AssertAgentState(agent1, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 1");
            // The final state must match the baseline from before the first event: all agents
            // LoggedOut in both enums and no inbox items left behind.
            Helper.AssertAgentState(agent2, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.LoggedOut, AgentAvailableState.LoggedOut, "Agent 3");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
        }
    }
}
