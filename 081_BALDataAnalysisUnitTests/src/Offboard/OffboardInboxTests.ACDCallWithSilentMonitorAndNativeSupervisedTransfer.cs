/*
 * Drives one scripted contact-center call end to end and checks agent and inbox state after each
 * stage. Configuration is built first: make-busy codes, a SIP media server, three agents each
 * alone in a group serving its own queue, and DND codes. Then 69 stored conversation events,
 * resources _0 through _68, are replayed strictly in ascending order through
 * InjectConversationEvent. Between batches the test asserts each agent's state pair and inbox
 * contents, so every assertion depends on all events injected before it. The call reaches agent 1
 * from Q1, agent 2 listens to it, agent 3 takes a consult leg, and all three agents end logged out
 * with empty inboxes.
 */
namespace BAL.DataAnalysis.UnitTests.Offboard
	{
	#region Using Directives

	using System;
	using System.ComponentModel;
	using NUnit.Framework;
	using jaltaRen.BAL.DataAnalysis;
	using jaltaRen.BAL.DataAnalysis.Devices;
	using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
	using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
	using jaltaRen.UnitTests.Common;
    using jaltaRen.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using jaltaRen.Framework.Common;

    #endregion

    #region OffboardInboxTests class

    /// <summary>
    /// OffboardInboxTests class
    /// </summary>
    [TestFixture]
    public partial class OffboardInboxTests : jaltaRen.UnitTests.Common.GenericSipTestBase
        {
        #region Data Members

        #endregion

        #region Test Methods

        /// <summary>
        /// Each step in this method depends on the one before it, because the analysis objects keep
        /// their state across injections. Inserting, removing or reordering an
        /// InjectConversationEvent call changes what every later assertion sees.
        /// </summary>
        [Test]
        public void ACDCallWithSilentMonitorAndNativeSupervisedTransfer()
            {
            // Make-busy codes are registered with fixed GUIDs before any agent exists, so they are
            // in place by the time the login events arrive. The code strings are passed through as
            // given.
            CreateMkbCode( new Guid("C8A9104B-B014-4005-A274-77F7326FD281"), "0", "No Make Busy Code" );
            CreateMkbCode( new Guid("B3ED486E-33E2-46E1-B47C-66192A3EE6D2"), "-1", "System Make Busy Code" );
            CreateMkbCode( new Guid("E661AC41-B551-4EB5-9538-56B140DF4946"), "-2", "Reseize Timer" );
            CreateMkbCode( new Guid("8CD60155-8FE7-45F2-AC81-51A2A1F3AFF0"), "-3", "Contact Center Work Timer" );
            CreateMkbCode( new Guid("9E2648CF-E639-4261-8FEE-AE37F3E40574"), "-4", "Overloaded" );
            
            // The media server is the parent of the IVR endpoint and of all three queues through
            // vms.PKey. Every later setup call and event injection passes the same value 4 used
            // here.
            VoiceMediaServer vms = CreateSipMediaServer( 4, "10.47.32.159" );
            // The server is passed by ref, so the helper may replace the instance. Later code
            // reads vms.PKey only after this call.
            Set24Hour( ref vms, true );
            
            // The endpoint and queues 3001 to 3003 all hang off the same server key. No assertion
            // below refers to the endpoint directly.
            CreateEndPoint( vms.PKey, "IVR", "3000" );

            // Each Agent object is the live instance whose Inbox and state the assertions read
            // after every injection. The tests hold these references and never re-fetch the
            // agents.
            Agent agent1 = CreateAgent( 4, 4010, "4010", "Alan", "Parker" );
            Agent agent2 = CreateAgent( 4, 4011, "4011", "Carl", "Dawson" );
            Agent agent3 = CreateAgent( 4, 4012, "4012", "Bobby", "Orr" );

            // One agent per group gives a fixed routing: Q1 can only reach agent 1, Q2 agent 2,
            // and Q3 agent 3. Assertions that name agent1 as the owner of queue1's call rely on
            // that.
            AgentGrp grp1 = CreateAgentGroup( new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1 );
            AgentGrp grp2 = CreateAgentGroup( new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2 );
            AgentGrp grp3 = CreateAgentGroup( new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3 );

            // Queues are created on the media server and each is bound to one group. Every inbox
            // item tied to the queued call below carries queue1.PKey.
            ConvQueue queue1 = CreateQueue( vms.PKey, "3001", "3001", "Q1", grp1 );
            // The queue is passed by ref after creation, so queue1 must keep pointing at the
            // returned instance. The later queue1.PKey comparisons read from it.
            EnableWorkTimer( ref queue1, 30 );
            ConvQueue queue2 = CreateQueue( vms.PKey, "3002", "3002", "Q2", grp2 );
            // Q2 gets a different value from Q1 and Q3. The assertions only ever compare against
            // queue1, so Q2 and Q3 are never checked as the owning queue.
            EnableWorkTimer( ref queue2, 60 );
            ConvQueue queue3 = CreateQueue( vms.PKey, "3003", "3003", "Q3", grp3 );
            EnableWorkTimer( ref queue3, 30 );

            // DND codes are the last configuration step. They are created before the first
            // injected event, so login and call handling never run against a partial
            // configuration.
            CreateDndCode( new Guid("8B3C1E0D-4222-49BB-A971-D9CA690B27C2"), "-1", "Do Not Disturb" );
            CreateDndCode( new Guid("BC34287B-361A-4357-A88D-947593B17225"), "1", "No DND Reason Code" );

            // A baseline taken before any event: every agent must start at None/None with an empty
            // inbox. The logout checks at the end compare against this same state.
            Helper.AssertAgentState( agent1, AgentStates.None, AgentAvailableState.None, "Agent 1" );
            Helper.AssertAgentState( agent2, AgentStates.None, AgentAvailableState.None, "Agent 2" );
            Helper.AssertAgentState( agent3, AgentStates.None, AgentAvailableState.None, "Agent 3" );

            Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
            Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
            Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );

            // Login
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_0, 4 );
            // Events _0 to _6 form the login batch. After it every agent must be
            // AcdLoggedIn/Available with no inbox items, so a login event that created an item
            // would fail here.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_1, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_2, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_3, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_4, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_5, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_6, 4 );

            // Make sure no inbox items for the agent
            Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
            // State is checked together with the inbox count for each agent. This catches a state
            // change that happens without any item being created, or the other way round.
            Helper.AssertAgentState( agent1, AgentStates.AcdLoggedIn, AgentAvailableState.Available, "Agent 1" );
            Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
            Helper.AssertAgentState( agent2, AgentStates.AcdLoggedIn, AgentAvailableState.Available, "Agent 2" );
            Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );
            Helper.AssertAgentState( agent3, AgentStates.AcdLoggedIn, AgentAvailableState.Available, "Agent 3" );

            // Place the call with an ACD call
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_7, 4 );
            // Events _7 to _29 are 23 injections with no checks between them. The only guarantee
            // is the state after _29: exactly one Assigned item for agent 1 while ringing.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_8, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_9, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_10, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_11, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_12, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_13, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_14, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_15, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_16, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_17, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_18, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_19, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_20, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_21, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_22, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_23, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_24, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_25, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_26, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_27, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_28, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_29, 4 );

            // Make sure there is one inbox item for the agent.
            Assert.AreEqual( 1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
            // PreviewRinging with NotAvailable is the expected ringing state. In the item check,
            // the queued call's fields are the literal pair "Max Power"/"8000" and queue1.PKey.
            Helper.AssertAgentState( agent1, AgentStates.PreviewRinging, AgentAvailableState.NotAvailable, "Agent 1" );

            // Argument order matters: item, expected state, the agent name and ID pair, the second
            // name and number pair, the queue key, then 0, false, the label and an empty string.
            // Later checks vary mainly the state, the first pair, the second pair and the queue
            // key.
            Helper.AssertInboxItem( agent1.Inbox.Items[0], InboxItemState.Assigned, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "" );

            // Update agent display
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_30, 4 );
            // After _30 and _31 both the agent state and the same item (still index 0) move to
            // Connected. No new item is added at this point.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_31, 4 );
            Helper.AssertAgentState( agent1, AgentStates.Connected, AgentAvailableState.NotAvailable, "Agent 1" );
            Helper.AssertInboxItem( agent1.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "" );

            // Connect the call
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_32, 4 );
            // Events _32 to _37 give agent 2 an item. Agent 1 is not rechecked until after _43.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_33, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_34, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_35, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_36, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_37, 4 );

            // Make sure there is an inbox item for my agents
            Assert.AreEqual( 1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
            // Agent 2's item mirrors agent 1's call: it carries agent1's name and ID, the "Max
            // Power"/"8000" pair and queue1. Agent 2 reports Busy with ACW rather than a ringing
            // state.
            Helper.AssertAgentState( agent2, AgentStates.Busy, AgentAvailableState.ACW, "Agent 2" );
            Helper.AssertInboxItem( agent2.Inbox.Items[0], InboxItemState.Assigned, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 2", "" );

            // Connect the silent monitor call
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_38, 4 );
            // After _38 and _39 agent 2 moves to Listen and its item to Connected. The ACW
            // availability is unchanged.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_39, 4 );
            Helper.AssertAgentState( agent2, AgentStates.Listen, AgentAvailableState.ACW, "Agent 2" );
            Helper.AssertInboxItem( agent2.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 2", "" );

            // Events _40 to _43 put agent 1 into Transfer and the original call's item OnHold. No
            // new item exists yet.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_40, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_41, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_42, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_43, 4 );

            Helper.AssertAgentState( agent1, AgentStates.Transfer, AgentAvailableState.NotAvailable, "Agent 1" );
            Helper.AssertInboxItem( agent1.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "" );

            // After _44 and _45 agent 3 gets its first item for the consult leg. Agent 1's item
            // count is not rechecked until after _46.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_44, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_45, 4 );

            // Check agent 3 shead object values to make sure that they are getting set correctly for the call.
            Assert.AreEqual( 1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );  
            Helper.AssertAgentState( agent3, AgentStates.Busy, AgentAvailableState.ACW, "Agent 3" );
            // The consult-leg item on agent 3 has no queue (Guid.Empty). Its second pair is
            // agent1's name and ID instead of "Max Power"/"8000", and its state is RingTimeOut.
            Helper.AssertInboxItem( agent3.Inbox.Items[0], InboxItemState.RingTimeOut, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 3", "" );

            // This single event adds a second item to agent 1 for the consult leg. The held
            // original stays at index 0.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_46, 4 );

            // Check that the Inbox Item for the supervised transfer is in hold and that a new inbox item was created for the connected supervised transfer
            Assert.AreEqual( 2, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
            Helper.AssertAgentState( agent1, AgentStates.Transfer, AgentAvailableState.NotAvailable, "Agent 1" );
            Helper.AssertInboxItem( agent1.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "" );
            // Index 1 is the consult item, shown with agent3 as the first pair, agent1 as the
            // second pair, and no queue.
            Helper.AssertInboxItem( agent1.Inbox.Items[1], InboxItemState.SupervisedTransfer, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "" );

            // Connect the supervised transfer
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_47, 4 );
            // After _47 and _48 the two items of agent 1 swap positions. The index-based checks
            // below depend on the inbox list order the analysis code produces.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_48, 4 );

            // Check agent display values
            Helper.AssertAgentState( agent1, AgentStates.Transfer, AgentAvailableState.NotAvailable, "Agent 1" );
            // The consult item is now at index 0 and the held original at index 1. The agent state
            // stays Transfer.
            Helper.AssertInboxItem( agent1.Inbox.Items[0], InboxItemState.SupervisedTransfer, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "" );
            Helper.AssertInboxItem( agent1.Inbox.Items[1], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "" );

            // Complete the transfer
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_49, 4 );
            // After _49 and _50 the order swaps back: the held original returns to index 0 and the
            // consult item to index 1.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_50, 4 );

            // Check agent display for agent 1
            Helper.AssertAgentState( agent1, AgentStates.Transfer, AgentAvailableState.NotAvailable, "Agent 1" );
            Helper.AssertInboxItem( agent1.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "" );
            Helper.AssertInboxItem( agent1.Inbox.Items[1], InboxItemState.SupervisedTransfer, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1", "" );

            // Agent 3 moves to Ready with ACW. Its consult item becomes Interflowed, still with
            // agent1 as the second pair and no queue.
            Helper.AssertAgentState( agent3, AgentStates.Ready, AgentAvailableState.ACW, "Agent 3" );
            Helper.AssertInboxItem( agent3.Inbox.Items[0], InboxItemState.Interflowed, agent3.Name, agent3.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 3", "" );

            // Check that the supervised transfer hold inbox item has been removed and that the state is now intflow held
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_51, 4 );
            // After _51 and _52 agent 1 drops to a single item and enters the work-timer state.
            // The remaining item is the held original, but its first pair is now agent3, the agent
            // who has the call.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_52, 4 );
            Assert.AreEqual( 1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
            Helper.AssertAgentState( agent1, AgentStates.AcwWorkTimer, AgentAvailableState.Alone, "Agent 1" );
            Helper.AssertInboxItem( agent1.Inbox.Items[0], InboxItemState.OnHold, agent3.Name, agent3.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "" );

            // Connect the interflow
            Helper.AssertAgentState( agent2, AgentStates.Listen, AgentAvailableState.ACW, "Agent 2" );
            // No event is injected between this check and the one after _52. Agent 2's listening
            // item is in SupervisedTransfer state and still names agent1 as its first pair.
            Helper.AssertInboxItem( agent2.Inbox.Items[0], InboxItemState.SupervisedTransfer, agent1.Name, agent1.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 2", "" );

            // Check the second call
            // Update the displays to the point where the interflowed call is in the inbox
            Helper.AssertAgentState( agent3, AgentStates.Connected, AgentAvailableState.NotAvailable, "Agent 3" ); 
            // The checks here also rely on the state after _52. Agent 3 is Connected, and its
            // Interflowed item now carries the original call's "Max Power"/"8000" pair and queue1
            // instead of agent1 and Guid.Empty.
            Helper.AssertInboxItem( agent3.Inbox.Items[0], InboxItemState.Interflowed, agent3.Name, agent3.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 3", "" );

            // Pickup the interflowed call
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_53, 4 );
            // After _53 and _54 agent 2's listening item switches its first pair from agent1 to
            // agent3. The state and queue are unchanged.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_54, 4 );

            Helper.AssertInboxItem( agent2.Inbox.Items[0], InboxItemState.SupervisedTransfer, agent3.Name, agent3.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 2", "" );

            // A single event moves agent 1's remaining item to ConsultDrop. The item count stays
            // at one and the work-timer state is unchanged.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_55, 4 );

            // The end call for the silent monitor
            Assert.AreEqual( 1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
            Helper.AssertAgentState( agent1, AgentStates.AcwWorkTimer, AgentAvailableState.Alone, "Agent 1" );
            Helper.AssertInboxItem( agent1.Inbox.Items[0], InboxItemState.ConsultDrop, agent3.Name, agent3.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 1", "" );

            // After _56 agent 2's item is removed and agent 2 returns to AcdLoggedIn/Available.
            // Agents 1 and 3 are not rechecked here.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_56, 4 );

            // There should be no inbox items for agent 2
            Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
            Helper.AssertAgentState( agent2, AgentStates.AcdLoggedIn, AgentAvailableState.Available, "Agent 2" );

            // End interflowed call because it'll be reported incorrectly due to silent monitor
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_57, 4 );
            // Events _57 to _60 must leave agent 1 with an empty inbox and back at
            // AcdLoggedIn/Available. Agent 3 still holds its call.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_58, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_59, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_60, 4 );

            // Make sure that agent 1 is back to normal
            Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
            Helper.AssertAgentState( agent1, AgentStates.AcdLoggedIn, AgentAvailableState.Available, "Agent 1" );

            // Disconnect the second call
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_61, 4 );
            // After _61 and _62 agent 3 is in the work-timer state with its item Connected. The
            // _63/_64 pair then moves that same item to ConsultDrop.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_62, 4 );

            // All work should be done.
            Helper.AssertAgentState( agent3, AgentStates.AcwWorkTimer, AgentAvailableState.Alone, "Agent 3" );
            Helper.AssertInboxItem( agent3.Inbox.Items[0], InboxItemState.Connected, agent3.Name, agent3.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 3", "" );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_63, 4 );
            // Agent 3's state stays AcwWorkTimer/Alone across both event pairs. Only the item
            // state changes.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_64, 4 );

            // All work should be done.
            Helper.AssertAgentState( agent3, AgentStates.AcwWorkTimer, AgentAvailableState.Alone, "Agent 3" );
            Helper.AssertInboxItem( agent3.Inbox.Items[0], InboxItemState.ConsultDrop, agent3.Name, agent3.ID, "Max Power", "8000", queue1.PKey, 0, false, "Agent 3", "" );
            // _65 must remove agent 3's last item and return it to AcdLoggedIn/Available. Agent 3
            // is the last of the three to become free.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_65, 4 );

            // Make sure there are no errors on agent 3
            Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );
            Helper.AssertAgentState( agent3, AgentStates.AcdLoggedIn, AgentAvailableState.Available, "Agent 3" );

            // Logout
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_66, 4 );
            // Events _66 to _68 are the logout batch. The checks after them repeat the opening
            // baseline.
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_67, 4 );
            InjectConversationEvent( Properties.Resources.OffboardInboxTests_ACDCallWithSilentMonitorAndNativeSupervisedTransfer_68, 4 );

            // Check for end all pending events
            Helper.AssertAgentState( agent1, AgentStates.None, AgentAvailableState.None, "Agent 1" );
            Helper.AssertAgentState( agent2, AgentStates.None, AgentAvailableState.None, "Agent 2" );
            Helper.AssertAgentState( agent3, AgentStates.None, AgentAvailableState.None, "Agent 3" );

            Assert.AreEqual( 0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items" );
            Assert.AreEqual( 0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items" );
            Assert.AreEqual( 0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items" );
            }

        #endregion
        }
    #endregion
    }
