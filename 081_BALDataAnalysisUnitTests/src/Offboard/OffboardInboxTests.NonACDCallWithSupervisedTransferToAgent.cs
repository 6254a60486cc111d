/*
 * Replays a stored sequence of conversation events for one call from caller 8000, which reaches
 * agent 1, is handed on by agent 1 to agent 2 after a consultation, and then ends. Agent 1 ends up
 * off the call and agent 2 ends up holding it with the caller. The test first builds a media
 * server, three single-agent groups and one queue per group through helpers of the base class. It
 * then injects the events in index order, checking agent states, inbox item counts, inbox item
 * fields and call participants between batches. Every check depends on the state left by all
 * earlier events, so the events must be fed strictly in sequence.
 */
using System;
using System.ComponentModel;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Interfaces;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
  [TestFixture]
  public partial class OffboardInboxTests: GenericSipTestBase
  {
    #region NonACDCallWithSupervisedTransferToAgent

    [Test]
    public void NonACDCallWithSupervisedTransferToAgent()
    {
      // The first argument 4 also appears in every CreateAgent call, every CreateAgentGroup call
      // and every InjectConversationEvent call, so changing it here alone would leave those calls
      // using a different value.
      VoiceMediaServer mediaServer = CreateSipMediaServer(4, "10.47.32.159");
      // Passed by ref, so the helper may replace the local mediaServer; every later use of
      // mediaServer.PKey reads whatever value the helper leaves behind.
      SetOutboundDialingPrefix(ref mediaServer, "9109");

      // Endpoint 3000 on this server uses the same number as party2 below.
      CreateEndPoint(mediaServer.PKey, "IVR", "3000");

      // The names are given first, then last, while the expected participants below use "last,
      // first" with the agent ID. For example, Alan Turner with ID 4010 becomes party3 "Turner,
      // Alan", 4010. Renaming an agent therefore requires the matching participant to change too.
      Agent agent1 = CreateAgent(4, 4010, "4010", "Alan", "Turner");
      Agent agent2 = CreateAgent(4, 4011, "4011", "Dana", "Fischer");
      Agent agent3 = CreateAgent(4, 4012, "4012", "Bobby", "Orr");

      // Each group holds exactly one agent and has a fixed Guid, so every queue below maps to
      // exactly one agent.
      AgentGrp agentGrp1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", agent1);

      AgentGrp agentGrp2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", agent2);

      AgentGrp agentGrp3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", agent3);

      // The queues use extensions 3001 to 3003, one per group. Work timer value 30 is enabled
      // through ref, so the helper may replace queue1.
      ConvQueue queue1 = CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", agentGrp1);
      EnableWorkTimer(ref queue1, 30);

      ConvQueue queue2 = CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", agentGrp2);
      EnableWorkTimer(ref queue2, 30);

      ConvQueue queue3 = CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", agentGrp3);
      EnableWorkTimer(ref queue3, 30);

      // party1 carries the caller's name and number. These match the caller fields "Max Power" and
      // "8000" that the inbox assertions expect on the call item.
      CallParticipant party1 = new CallParticipant("Max Power", "8000");
      CallParticipant party2 = new CallParticipant("3000");
      CallParticipant party3 = new CallParticipant("Turner, Alan", 4010);
      CallParticipant party4 = new CallParticipant("Fischer, Dana", 4011);

      // Before any event, each agent reports LoggedOut together with Speaking. The same pair is
      // checked again after the final batch, so the scenario must return every agent to this
      // starting state.
      Helper.AssertAgentState(agent1, AgentStates.LoggedOut, AgentAvailableState.Speaking, "Agent 1");
      Helper.AssertAgentState(agent2, AgentStates.LoggedOut, AgentAvailableState.Speaking, "Agent 2");
      Helper.AssertAgentState(agent3, AgentStates.LoggedOut, AgentAvailableState.Speaking, "Agent 3");

      // Inboxes start empty, so the item indexes asserted later come only from the injected
      // events.
      Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
      Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
      Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

      #region Conversation Events
      // Events 0 to 5 bring all three agents to Available with Work, and no inbox item is created
      // yet.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_0, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_1, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_2, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_3, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_4, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_5, 4);
      Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
      Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Work, "Agent 1");
      Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
      Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Work, "Agent 2");
      Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
      Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Work, "Agent 3");

      // Events 6 to 22 offer the call to agent 1 and create its first inbox item. That item holds
      // caller 8000 with state Missed, and its participant list contains only party1 at this
      // point.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_6, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_7, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_8, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_9, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_10, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_11, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_12, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_13, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_14, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_15, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_16, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_17, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_18, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_19, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_20, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_21, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_22, 4);
      Helper.AssertAgentState(agent1, AgentStates.LoggedIn, AgentAvailableState.Ringing, "Agent 1");
      Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
      Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Missed, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1",  "");
      Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party1);

      // Events 23 and 24 change nothing that is checked here except participants, which must still
      // be party1 alone.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_23, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_24, 4);
      Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party1);

      // Event 25 moves the item from Missed to PENDING, sets agent 1 to NotReady and adds party3,
      // so the agent itself now shows as a participant.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_25, 4);
      Helper.AssertAgentState(agent1, AgentStates.NotReady, AgentAvailableState.Ringing, "Agent 1");
      Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.PENDING, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1",  "");
      Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party1, party3);

      // Events 26 to 30 connect the call: the agent is InCall and the same item at index 0 becomes
      // Connected. The item's states have now gone Missed, then PENDING, then Connected.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_26, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_27, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_28, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_29, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_30, 4);
      Helper.AssertAgentState(agent1, AgentStates.InCall, AgentAvailableState.Ringing, "Agent 1");
      Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1",  "");
      Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party1, party3);

      // Events 31 to 33 start the consultation. Agent 1 keeps the caller item at index 0 and gains
      // a second item at index 1 in state Attempted, with agent 2 as target and agent 1 as source.
      // Agent 2 gets a Missed item from agent 1. Both new items start with no participants.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_31, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_32, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_33, 4);
      Helper.AssertAgentState(agent1, AgentStates.InCall, AgentAvailableState.Ringing, "Agent 1");
      Assert.AreEqual(2, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
      Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1",  "");
      Helper.AssertInboxItem(agent1.Inbox.Items[1], InboxItemState.Attempted, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 1",  "");
      Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party1, party3);
      Helper.AssertCallParticipantsEmpty(agent1.Inbox.Items[1], "Agent 1");
      Helper.AssertAgentState(agent2, AgentStates.LoggedIn, AgentAvailableState.Ringing, "Agent 2");
      Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
      Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Missed, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2",  "");
      Helper.AssertCallParticipantsEmpty(agent2.Inbox.Items[0], "Agent 2");

      // Events 34 to 36 fill in the consultation participants. Both agent 1's item at index 1 and
      // agent 2's item at index 0 list party3 and party4.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_34, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_35, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_36, 4);
      Helper.AssertCallParticipants(agent1.Inbox.Items[1], "Agent 1", party3, party4);

      // Agent 2's item follows the same step from Missed to PENDING that agent 1's caller item
      // took after event 25.
      Helper.AssertAgentState(agent2, AgentStates.NotReady, AgentAvailableState.Ringing, "Agent 2");
      Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.PENDING, agent2.Name, agent2.ID, agent1.Name, agent1.ID, Guid.Empty, 0, false, "Agent 2",  "");
      Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", party3, party4);

      // Events 37 to 41 remove agent 1's consultation item, leaving a count of 1. The caller item
      // stays at index 0, still Connected, with the same participants.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_37, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_38, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_39, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_40, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_41, 4);
      Helper.AssertAgentState(agent1, AgentStates.InCall, AgentAvailableState.Ringing, "Agent 1");
      Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
      Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1",  "");
      Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", party1, party3);

      // Event 42 takes agent 1 off the call: its inbox empties and it returns to Available with
      // Work.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_42, 4);
      Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
      Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Work, "Agent 1");

      // Events 43 to 45 complete the handover on agent 2's item at index 0. Its caller fields
      // switch from agent 1's name and ID to "Max Power" and "8000", and its participants become
      // party1 and party4. The state stays PENDING.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_43, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_44, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_45, 4);
      Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.PENDING, agent2.Name, agent2.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 2",  "");
      Helper.AssertCallParticipants(agent2.Inbox.Items[0], "Agent 2", party1, party4);

      // Events 46 to 51 end agent 2's part of the call, emptying its inbox and returning it to
      // Available with Work.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_46, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_47, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_48, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_49, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_50, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_51, 4);
      Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
      Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Work, "Agent 2");

      // Events 52 to 56 take all three agents back to LoggedOut with Speaking. Agent 3 never
      // receives an inbox item anywhere in the scenario, which the count checks before and after
      // the call confirm.
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_52, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_53, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_54, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_55, 4);
      InjectConversationEvent(BAL.DataAnalysis.UnitTests.Properties.Resources.OffboardInboxTests_NonACDCallWithSupervisedTransferToAgent_56, 4);
      Helper.AssertAgentState(agent1, AgentStates.LoggedOut, AgentAvailableState.Speaking, "Agent 1");
      Helper.AssertAgentState(agent2, AgentStates.LoggedOut, AgentAvailableState.Speaking, "Agent 2");
      Helper.AssertAgentState(agent3, AgentStates.LoggedOut, AgentAvailableState.Speaking, "Agent 3");

      Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
      Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
      Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
      #endregion
    }
    #endregion
  }
}
