/*
 * Replays a recorded sequence of SIP conversation events through the test base and checks how
 * three agents' inboxes, live call details and statistics follow a non-ACD call that is consulted
 * and then transferred. The setup builds one media server, an IVR endpoint, three agents, one
 * single-agent group per agent and one queue per group. Events are injected strictly in resource
 * order, and the assertions between batches check the state built up by every earlier event. The
 * test ends by comparing each agent's per-interval voice counters and shift-day totals against
 * fixed expected values, so any change to event handling or statistics rules shows up as a
 * mismatch at the matching stage.
 */
namespace BAL.DataAnalysis.UnitTests.Offboard
{
    #region Using directives
    using System;
    using BAL.DataAnalysis.UnitTests.Properties;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.Interfaces;
    using jaltaRen.UnitTests.Common;
    using jaltaRen.UnitTests.Common.TestDevices;

    using NUnit.Framework;
    #endregion

    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        /// <summary>
        /// The scenario is agent1 calling agent2 directly and agent2 consulting agent3 before
        /// completing a supervised transfer. It then logs all agents out and back in. The
        /// checkpoints follow that order, so they fail at the first stage whose inbox or agent
        /// state differs.
        /// </summary>
        [Test]
        public void NonACDCallWithSupervisedTransfer()
        {
            // The server's PKey links the endpoint and all three queues to this server. The same
            // value 4 is passed when the server and every agent are created and with every
            // injected event.
            VoiceMediaServer mediaServer = CreateSipMediaServer(4, "10.47.32.159");
            CreateEndPoint(mediaServer.PKey, "IVR", "9913000");
            // Each agent's Name and Employee.LineUri serve later as the expected party fields in
            // the inbox and AgentNow checks. Changing an agent's identity values changes what
            // those assertions compare against.
            AgAgent agent1 = CreateAgent(4, 4010, "4010", "Alex", "Turner");
            AgAgent agent2 = CreateAgent(4, 4011, "4011", "Sam", "Fletcher");
            AgAgent agent3 = CreateAgent(4, 4012, "4012", "Jamie", "Hale");
            // Each group holds exactly one agent under a fixed Guid, so each queue below reaches
            // only one agent. None of the later statistics credit any ACD activity to these
            // groups.
            AgentGrp agentGrp1 = CreateAgentGroup(
                new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);
            AgentGrp agentGrp2 = CreateAgentGroup(
                new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);
            AgentGrp agentGrp3 = CreateAgentGroup(
                new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);
            // Queues exist for every group, but the call in this scenario does not go through
            // them. All ACD counters asserted at the end stay 0 for every agent.
            CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", agentGrp1);
            CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", agentGrp2);
            CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", agentGrp3);
            
            // Events 0–9 run first and must stay in this order. Each later checkpoint assumes the
            // state they leave behind, so inserting, dropping or reordering a resource shifts
            // every assertion after it.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_0, 4);  // INCOMING Call *Agent1
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_1, 4);  // INCOMING Call *Agent1
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_2, 4);  // INCOMING Call *Agent1
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_3, 4);  // INCOMING Call *Agent1
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_4, 4);  // INFO Called
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_5, 4);  // ESTABLISHED
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_6, 4);  // INFO On Hold
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_7, 4);  // ON HOLD *Agent 1
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_8, 4);  // INFO Retrieve Outgoing Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_9, 4);  // TALKING *Agent 1
            // After the first leg, agent1 holds exactly one inbox item in Talking state. The
            // AgentNow call details are still all empty, because no other party has been resolved
            // yet.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Talking, AgentAvailableState.ONLINE, "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            // The expected party fields are empty here, and both identity-like fields are
            // agent1.ID rather than a name or line URI. Later checkpoints replace these values as
            // the far party becomes known.
            Helper.AssertInboxItem(
                agent1.Inbox.Items[0], InboxItemState.Talking, string.Empty, string.Empty, 
                agent1.ID, agent1.ID, null, 0, false, "Agent 1", "");

            // Events 10–37 ring, connect, hold and retrieve the call on agent2's side. They also
            // carry the clearing of a pickup call and end with consultation-call notices. No
            // assertion runs inside this batch, so a fault here only surfaces at the next check.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_10, 4); // INCOMING Call *Agent2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_11, 4); // INCOMING Call *Agent2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_12, 4); // INCOMING Call *Agent2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_13, 4); // INCOMING Call *Agent2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_14, 4); // INCOMING Call *Agent2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_15, 4); // INCOMING Call *Agent2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_16, 4); // INFO Alerted
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_17, 4); // INFO Alerted
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_18, 4); // INCOMING Call *Agent2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_19, 4); // INCOMING Call *Agent2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_20, 4); // INCOMING Call *Agent2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_21, 4); // ESTABLISHED
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_22, 4); // INFO On Hold
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_23, 4); // ON HOLD *Agent 2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_24, 4); // INFO Retrieve Outgoing Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_25, 4); // TALKING *Agent 2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_26, 4); // RELEASED Pickup Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_27, 4); // INFO Call Cleared
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_28, 4); // ON HOLD *Agent 1
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_29, 4); // INFO On Hold
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_30, 4); // INFO Retrieve Outgoing Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_31, 4); // RELEASED Pickup Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_32, 4); // TALKING *Agent 2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_33, 4); // INFO Called
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_34, 4); // INFO Called
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_35, 4); // TALKING *Agent 1*Agent 2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_36, 4); // INFO Consultation Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_37, 4); // INFO Consultation Call
            // Once agent2 is known, agent1's AgentNow shows agent2's name and line URI in both URI
            // positions. Agent1's item still carries agent1.ID in its fourth expected field, not
            // the line URI used at later checkpoints.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow,
                agent2.Name, agent2.Employee.LineUri, agent2.Employee.LineUri, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Talking, 
                agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.ID, null, 0, false, "Agent 1", "");

            // A single ON HOLD event for agent2 is enough to give agent2 its first and only inbox
            // item. The check expects the item in OnHold state while agent2's AgentNow call
            // details are still empty.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_38, 4); // ON HOLD *Agent 2
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.OnHold, AgentAvailableState.ONLINE, "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.OnHold, 
                agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.ID, null, 0, false, "Agent 2", "");
            // After the consult-hold notice and a RINGING event naming both agents, agent2 moves
            // to Ringing. Its AgentNow and inbox item now name agent1 as the other party, and the
            // item's fourth field switches from agent1.ID to agent1's line URI.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_39, 4); // INFO Consult On Hold
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_40, 4); // RINGING *Agent 1*Agent 2
            Helper.AssertAgentState(agent2, AgentStates.Ringing, AgentAvailableState.ONLINE, "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, agent1.Name, agent1.Employee.LineUri, 
                agent2.Employee.LineUri, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Ringing, 
                agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 2", "");
            // After the alerts, another RINGING event, a forwarded notice and agent1 going on
            // hold, both agents enter the consult variants of their states. Agent1 is in
            // CONSULT_HOLD and agent2 is in CONSULT_RINGING, each with matching inbox item state.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_41, 4); // INFO Alerted
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_42, 4); // INFO Alerted
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_43, 4); // RINGING *Agent 1*Agent 2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_44, 4); // INFO Call Forwarded
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_45, 4); // ON HOLD *Agent 1
            Helper.AssertAgentState(agent1, AgentStates.CONSULT_HOLD, AgentAvailableState.ONLINE, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.CONSULT_HOLD,
                agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 1", "");
            Helper.AssertAgentState(agent2, AgentStates.CONSULT_RINGING, AgentAvailableState.ONLINE, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.CONSULT_RINGING,
                agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 2", "");
            // Retrieving the incoming call and talking to agent3 adds a second item to agent2's
            // inbox instead of replacing the first. Index 0 keeps the CONSULT_RINGING item
            // involving agent1, and index 1 is the new Talking leg toward agent3.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_46, 4); // INFO Retrieve Incoming Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_47, 4); // TALKING *Agent 2*Agent 3
            Assert.AreEqual(2, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow,
                agent3.Name, agent3.Employee.LineUri, agent3.Employee.LineUri, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.CONSULT_RINGING,
                agent2.Name, agent2.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 2", "");
            // The new leg names agent3 first and agent2 second, which is the reverse of the party
            // order in agent2's original item at index 0.
            Helper.AssertInboxItem(agent2.Inbox.Items[1], InboxItemState.Talking,
                agent3.Name, agent3.Employee.LineUri, agent2.Name, agent2.Employee.LineUri, null, 0, false, "Agent 2", "");
            // Agent3's first item appears on hold with empty AgentNow details. This mirrors what
            // agent2 showed when it first joined at event 38.
            Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.OnHold, AgentAvailableState.ONLINE, "Agent 3");
            Helper.AssertAgentNowCallDetails(agent3.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.OnHold,
                agent3.Name, agent3.Employee.LineUri, agent2.Name, agent2.Employee.LineUri, null, 0, false, "Agent 3", "");
            // After two alerts and a RINGING event naming agent2 and agent3, agent3 moves to
            // Ringing. Its AgentNow details now name agent2 as the other party, with agent3's own
            // line URI in the last position.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_48, 4); // INFO Alerted
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_49, 4); // INFO Alerted
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_50, 4); // RINGING *Agent 2*Agent 3
            Helper.AssertAgentState(agent3, AgentStates.Ringing, AgentAvailableState.ONLINE, "Agent 3");
            Helper.AssertAgentNowCallDetails(agent3.AgentNow, agent2.Name, agent2.Employee.LineUri,
                agent3.Employee.LineUri, "Agent 3");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Ringing,
                agent3.Name, agent3.Employee.LineUri, agent2.Name, agent2.Employee.LineUri, null, 0, false, "Agent 3", "");
            // Events 51–60 carry the consultation, the release of the called destination and the
            // completion of the transfer. No assertion runs between them, so the checks below see
            // only the combined result of the whole batch.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_51, 4); // INFO Code Playback
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_52, 4); // ON HOLD *Agent 2
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_53, 4); // INFO Consultation Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_54, 4); // TALKING *Agent 2*Agent 3
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_55, 4); // RELEASED Called Destination
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_56, 4); // INFO Called
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_57, 4); // INFO Consultation Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_58, 4); // INFO Complete Transfer
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_59, 4); // INFO Released From Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_60, 4); // INFO Transferred, On Hold, Completed
            // After the transfer, agent1 is back in Talking and its AgentNow names agent3. The
            // last URI field stays agent2's line URI, and agent1's inbox item now names agent3 as
            // the other party.
            Helper.AssertAgentState(agent1, AgentStates.Talking, AgentAvailableState.ONLINE, "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow,
                agent3.Name, agent3.Employee.LineUri, agent2.Employee.LineUri, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Talking,
                agent3.Name, agent3.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 1", "");
            // Agent2 drops back to one item, so the extra consult leg is gone. The remaining item
            // stays CONSULT_RINGING and mixes agent3's name with agent2's own line URI and name.
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.CONSULT_RINGING,
                agent3.Name, agent2.Employee.LineUri, agent2.Name, agent2.Employee.LineUri, null, 0, false, "Agent 2", "");
            // Agent3's item keeps Ringing state, but its other-party fields now point at agent1
            // instead of agent2. This shows the transfer re-targeted agent3's leg to the original
            // caller.
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Ringing,
                agent3.Name, agent3.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 3", "");
            // The conferenced-call releases and call-cleared notices leave every item's state
            // unchanged. Only agent2's item is re-checked with different values: it now carries
            // agent3's line URI and agent1's name and URI.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_61, 4); // RELEASED Conferenced Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_62, 4); // RELEASED Conferenced Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_63, 4); // RELEASED Conferenced Call
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_64, 4); // INFO Call Cleared
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_65, 4); // INFO Call Cleared
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Talking,
                agent3.Name, agent3.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 1", "");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.CONSULT_RINGING,
                agent3.Name, agent3.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 2", "");
            Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Ringing,
                agent3.Name, agent3.Employee.LineUri, agent1.Name, agent1.Employee.LineUri, null, 0, false, "Agent 3", "");
            // The logged-out notice clears agent2's inbox entirely and resets agent2 to Unknown
            // and OFFLINE with empty AgentNow details. This happens before agent3 or agent1 is
            // cleared.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_66, 4); // INFO Logged Out
            Helper.AssertAgentState(agent2, AgentStates.Unknown, AgentAvailableState.OFFLINE, "Agent 2");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");
            // Agent3 is cleared next, by the disconnected-destination release and a call-cleared
            // notice. It ends with no items, Unknown and OFFLINE state, and empty call details.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_67, 4); // RELEASED Caller Disconnected Destination
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_68, 4); // INFO Call Cleared
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
            Helper.AssertAgentState(agent3, AgentStates.Unknown, AgentAvailableState.OFFLINE, "Agent 3");
            Helper.AssertAgentNowCallDetails(agent3.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 3");
            // Agent1 is cleared last, when the caller-disconnected release and its call-cleared
            // notice arrive. All three agents are offline with empty inboxes at this point.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_69, 4); // RELEASED Caller Disconnected
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_70, 4); // INFO Call Cleared
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.Unknown, AgentAvailableState.OFFLINE, "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            // Events 71–79 are two login and not-ready sequences. After all of them, each of the
            // three agents is checked as LoggedIn and Available with no inbox items, so logging
            // back in must not restore earlier call items.
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_71, 4); // INFO Agent Logged In
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_72, 4); // LOGIN ai
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_73, 4); // INFO Agent Not Ready
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_74, 4); // NOT_READY an
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_75, 4); // INFO Agent Ready
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_76, 4); // INFO Agent Logged In
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_77, 4); // LOGIN ai
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_78, 4); // INFO Agent Not Ready
            InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithSupervisedTransfer_79, 4); // NOT_READY an
            Helper.AssertAgentState(agent1, AgentStates.LoggedIn, AgentAvailableState.Available, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedIn, AgentAvailableState.Available, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.LoggedIn, AgentAvailableState.Available, "Agent 3");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // The DateTime is built without a Kind, so ToLocalTime treats it as UTC and converts
            // it to the machine's local time. The interval key therefore depends on the host time
            // zone.
            mTestInterval = new DateTime(2018, 2, 14, 15, 0, 0).ToLocalTime();
            // The returned interval is cast to AgentInterval so it can be compared with an
            // expected AgentInterval built for the same agent and the same mTestInterval.
            AgnAgentInterval ai1 = agent1.AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            // Agent1 placed the call, so its only activity is one internal outbound call of 102.
            // The total OutCount and OutDuration equal the internal values plus the zero external
            // ones (1 + 0 = 1, 102 + 0 = 102), and every ACD and non-ACD field stays 0.
            Helper.AssertVoiceAgentInterval(
                new AgentInterval(agent1, mTestInterval)
                {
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
                    InternalOutDuration = 102,
                    NonACDCount = 0,
                    NonACDDuration = 0,
                    OutCount = 1,
                    OutDuration = 102,
                    OutboundAccountCodesCount = 0,
                    RequeueCount = 0,
                    ShortOutCount = 0,
                    TotalTTAbd = 0,
                    TransInCount = 0,
                    TransOutCount = 0
                }, (AgentInterval)ai1, "Agent 1");
            // Agent2 received the call, so it is counted as one internal non-ACD call of 63.
            // NonACDCount and NonACDDuration repeat those values, and TransOutCount is 1 because
            // agent2 handed the call on through the completed transfer.
            AgnAgentInterval ai2 = agent2.AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            Helper.AssertVoiceAgentInterval(
                new AgentInterval(agent2, mTestInterval)
                {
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
                    InternalNonACDDuration = 63,
                    InternalOutCount = 0,
                    InternalOutDuration = 0,
                    NonACDCount = 1,
                    NonACDDuration = 63,
                    OutCount = 0,
                    OutDuration = 0,
                    OutboundAccountCodesCount = 0,
                    RequeueCount = 0,
                    ShortOutCount = 0,
                    TotalTTAbd = 0,
                    TransInCount = 0,
                    TransOutCount = 1
                }, (AgentInterval)ai2, "Agent 2");
            // Agent3 is credited with one internal non-ACD call of 50 and TransInCount 1. That
            // makes it the receiving side of agent2's single outgoing transfer, so the transfer
            // counts across the three agents balance.
            AgnAgentInterval ai3 = agent3.AgentByPeriod.GetCreateAgentInterval(mTestInterval);
            Helper.AssertVoiceAgentInterval(
                new AgentInterval(agent3, mTestInterval)
                {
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
                    InternalNonACDDuration = 50,
                    InternalOutCount = 0,
                    InternalOutDuration = 0,
                    NonACDCount = 1,
                    NonACDDuration = 50,
                    OutCount = 0,
                    OutDuration = 0,
                    OutboundAccountCodesCount = 0,
                    RequeueCount = 0,
                    ShortOutCount = 0,
                    TotalTTAbd = 0,
                    TransInCount = 1,
                    TransOutCount = 0
                }, (AgentInterval)ai3, "Agent 3");

            // Shift totals split hold time out of talk time, while the interval duration includes
            // it. For agent1, OutDuration 82 plus HoldOutDuration 20 gives 102, which equals both
            // Occupancy here and the interval's OutDuration above.
            Helper.AssertAgentShiftDayTotals(
                new TestAgentShiftDayTotals()
                {
                    ACDCount = 0,
                    ACDDuration = 0,
                    AvgACDDuration = 0.0,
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
                    HoldOutDuration = 20,
                    LastCreditedDuration = 0,
                    LoggedInNotPresentDuration = 0,
                    MKBCount = 0,
                    MKBDuration = 0,
                    NonACDCount = 0,
                    NonACDDuration = 0,
                    Occupancy = 102,
                    OutCount = 1,
                    OutDuration = 82,
                    RequeueCount = 0,
                    RingingACDCount = 0,
                    RingingACDDuration = 0,
                    ShiftDuration = 164,
                    ShortACDCount = 0,
                    WTCount = 0,
                    WTDuration = 0
                }, ((AgentShifts)agent1.ShiftStats).ShiftDayTotals, "Agent 1");
            // The same split applies on the non-ACD side for agent2. NonACDDuration 41 plus
            // HoldNonACDDuration 22 gives 63, matching Occupancy and the interval's
            // InternalNonACDDuration of 63.
            Helper.AssertAgentShiftDayTotals(
                new TestAgentShiftDayTotals()
                {
                    ACDCount = 0,
                    ACDDuration = 0,
                    AvgACDDuration = 0.0,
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
                    HoldNonACDDuration = 22,
                    HoldOutCount = 0,
                    HoldOutDuration = 0,
                    LastCreditedDuration = 0,
                    LoggedInNotPresentDuration = 0,
                    MKBCount = 0,
                    MKBDuration = 0,
                    NonACDCount = 1,
                    NonACDDuration = 41,
                    Occupancy = 63,
                    OutCount = 0,
                    OutDuration = 0,
                    RequeueCount = 0,
                    RingingACDCount = 0,
                    RingingACDDuration = 0,
                    ShiftDuration = 164,
                    ShortACDCount = 0,
                    WTCount = 0,
                    WTDuration = 0
                }, ((AgentShifts)agent2.ShiftStats).ShiftDayTotals, "Agent 2");
            // Agent3 never held the call, so both hold fields are 0. NonACDDuration, Occupancy and
            // the interval's NonACDDuration are all 50.
            Helper.AssertAgentShiftDayTotals(
                new TestAgentShiftDayTotals()
                {
                    ACDCount = 0,
                    ACDDuration = 0,
                    AvgACDDuration = 0.0,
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
                    NonACDDuration = 50,
                    Occupancy = 50,
                    OutCount = 0,
                    OutDuration = 0,
                    RequeueCount = 0,
                    RingingACDCount = 0,
                    RingingACDDuration = 0,
                    ShiftDuration = 164,
                    ShortACDCount = 0,
                    WTCount = 0,
                    WTDuration = 0
                }, ((AgentShifts)agent3.ShiftStats).ShiftDayTotals, "Agent 3");
        }
    }
}
