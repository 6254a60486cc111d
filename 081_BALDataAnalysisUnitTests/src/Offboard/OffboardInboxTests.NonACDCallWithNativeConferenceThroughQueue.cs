/*
 * Replays a recorded sequence of conversation events for one switch through the test base and
 * checks, after each batch, how agent states and inbox items respond. Agent a1 takes a direct,
 * non-queue call, puts it into a conference and then on hold, and consults agent a2 through queue
 * aq2. The two legs are then merged into one conference, after which a1 drops out and a2 releases
 * the call. The events are numbered resources injected in strict order, and each assertion depends
 * on the state left by every earlier event.
 */
using System;

using NUnit.Framework;
using jaltaRen.Interfaces;

using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		[Test, Ignore("need new data to run with this unit test")]
		public void NonACDCallWithNativeConferenceThroughQueue() {
			// Every media server, agent, group and injected event below uses this same key, so all
			// of them must share it for the replayed events to reach these objects.
			const int switchKey = 4;

			// Setup agents
			VoiceMediaServer ms = base.CreateSipMediaServer(switchKey, "10.47.32.159");
			base.CreateEndPoint(ms.PKey, "IVR", "3000");

			AgAgent a1 = base.CreateAgent(switchKey, 4010, "4010", "Alex", "Carter");
			AgAgent a2 = base.CreateAgent(switchKey, 4011, "4011", "Sam", "Rivera");
			AgAgent a3 = base.CreateAgent(switchKey, 4012, "4012", "Bobby", "Orr");

			// Each group holds exactly one agent, so each queue below can only route to that
			// agent; aq2 is the only queue the later events use.
			AgentGrp grp1 = base.CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), switchKey, "001", "ag1", a1);
			AgentGrp grp2 = base.CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), switchKey, "002", "ag2", a2);
			AgentGrp grp3 = base.CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), switchKey, "003", "ag3", a3);

			// Setup queues
			ConvQueue aq1 = base.CreateQueue(ms.PKey, "3001", "3001", "Q1", grp1);
			// aq1 is passed by ref, so the helper can replace the variable's value. Later reads of
			// aq2.Name, aq2.ID and aq2.PKey therefore see whatever EnableWorkTimer left in the
			// variable.
			base.EnableWorkTimer(ref aq1, 30);
			ConvQueue aq2 = base.CreateQueue(ms.PKey, "3002", "3002", "Q2", grp2);
			base.EnableWorkTimer(ref aq2, 30);
			ConvQueue aq3 = base.CreateQueue(ms.PKey, "3003", "3003", "Q3", grp3);
			base.EnableWorkTimer(ref aq3, 30);

			//Setup Call Participants
			CallParticipant ivr = new CallParticipant("Max Power", "8000");
			CallParticipant ss = new CallParticipant("3000");
			CallParticipant bm = new CallParticipant("Carter, Alex", 4010);
			CallParticipant el = new CallParticipant("Rivera, Sam", 4011);

			//Assert Agents initialized properly
			Helper.AssertAgentState(a1, AgentStates.EstablishingIdle, AgentAvailableState.Unknown, "Agent 1");
			Helper.AssertAgentState(a2, AgentStates.EstablishingIdle, AgentAvailableState.Unknown, "Agent 2");
			Helper.AssertAgentState(a3, AgentStates.EstablishingIdle, AgentAvailableState.Unknown, "Agent 3");
			Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");

			//////////Receive non-ACD To Agent One
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_0, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_1, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_2, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_3, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_4, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_5, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_6, switchKey);

			// Make sure no Idle state event and inbox item gets created
			Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(a1, AgentStates.EstablishedIdle, AgentAvailableState.Ready, "Agent 1");
			Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(a2, AgentStates.EstablishedIdle, AgentAvailableState.Ready, "Agent 2");
			Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(a3, AgentStates.EstablishedIdle, AgentAvailableState.Ready, "Agent 3");

			// Events 7–23 deliver the direct call to a1. No queue is involved, so the queue key in
			// the item stays Guid.Empty.
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_7, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_8, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_9, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_10, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_11, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_12, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_13, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_14, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_15, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_16, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_17, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_18, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_19, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_20, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_21, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_22, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_23, switchKey);

			// a1 now has one ACCEPTED item with caller "8000" as the other party, and the agent is
			// ACTIVE but OffReady. The participant list is given as strings: the endpoint number
			// and the caller's string form.
			Assert.AreEqual(1, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(a1, AgentStates.ACTIVE, AgentAvailableState.OffReady, "Agent 1");
			Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.ACCEPTED, a1.Name, a1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1");
			Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", new string[] { "3000", ivr.ToString() });

			// IVR Disconnect 1
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_24, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_25, switchKey);

			Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", ivr);

			// Conference Complete
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_26, switchKey);

			Helper.AssertAgentState(a1, AgentStates.Meet, AgentAvailableState.OffReady, "Agent 1");
			Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.Conference, a1.Name, a1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1");
			Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", ivr, bm);

			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_27, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_28, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_29, switchKey);

			Helper.AssertAgentState(a1, AgentStates.Held, AgentAvailableState.OffReady, "Agent 1");
			Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.OnHold, a1.Name, a1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1");
			Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", ivr, bm);

			// Events 30–32 open a second inbox item for a1 instead of changing the first, so the
			// count becomes 2 and indexes 0 and 1 refer to different legs.
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_30, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_31, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_32, switchKey);

			// ACD 2nd leg is created
			Assert.AreEqual(2, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(a1, AgentStates.Held, AgentAvailableState.OffReady, "Agent 1");
			Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.OnHold, a1.Name, a1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1");
			// The new leg names aq2 as the far party and a1 as the originator. Its queue key is
			// still Guid.Empty and it has no participants yet.
			Helper.AssertInboxItem(a1.Inbox.Items[1], InboxItemState.Connecting, aq2.Name, aq2.ID, a1.Name, a1.ID, Guid.Empty, 0, false, "Agent 1");
			Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", ivr, bm);
			Helper.AssertCallParticipantsEmpty(a1.Inbox.Items[1], "Agent 1");

			// Events 33–36 fill in aq2.PKey as the new leg's queue key. The far party is still the
			// queue, not an agent.
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_33, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_34, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_35, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_36, switchKey);

			Helper.AssertInboxItem(a1.Inbox.Items[1], InboxItemState.Connecting, aq2.Name, aq2.ID, a1.Name, a1.ID, aq2.PKey, 0, false, "Agent 1");

			// Events 37–49 route the consult through aq2 to its only agent, a2.
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_37, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_38, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_39, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_40, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_41, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_42, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_43, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_44, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_45, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_46, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_47, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_48, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_49, switchKey);

			// a1's second leg now names a2 as the far party, while a2 gets its own Ringing item
			// with the same originator and queue key. a2 becomes Offering/AcdBusy, and its item
			// still has no participants.
			Helper.AssertInboxItem(a1.Inbox.Items[1], InboxItemState.Connecting, a2.Name, a2.ID, a1.Name, a1.ID, aq2.PKey, 0, false, "Agent 1");
			Assert.AreEqual(1, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(a2, AgentStates.Offering, AgentAvailableState.AcdBusy, "Agent 2");
			Helper.AssertInboxItem(a2.Inbox.Items[0], InboxItemState.Ringing, a2.Name, a2.ID, a1.Name, a1.ID, aq2.PKey, 0, false, "Agent 2");
			Helper.AssertCallParticipantsEmpty(a2.Inbox.Items[0], "Agent 2");

			// Events 50–51 answer the consult. Both a1's second leg and a2's item now list bm and
			// el, and a2 becomes Established.
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_50, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_51, switchKey);
			Helper.AssertCallParticipants(a1.Inbox.Items[1], "Agent 1", bm, el);
			//Agent 2 gets accepted
			Helper.AssertAgentState(a2, AgentStates.Established, AgentAvailableState.AcdBusy, "Agent 2");
			Helper.AssertInboxItem(a2.Inbox.Items[0], InboxItemState.Established, a2.Name, a2.ID, a1.Name, a1.ID, aq2.PKey, 0, false, "Agent 2");
			Helper.AssertCallParticipants(a2.Inbox.Items[0], "Agent 2", bm, el);

			// ACD Transferring Complete
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_52, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_53, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_54, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_55, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_56, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_57, switchKey);

			Helper.AssertAgentState(a1, AgentStates.Meet, AgentAvailableState.OffReady, "Agent 1");
			// After these events the two legs have swapped indexes: the queue leg to a2 is now at
			// index 0 and the original call, back in Conference, is at index 1. Any check written
			// against the earlier order must follow this swap.
			Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.Connecting, a2.Name, a2.ID, a1.Name, a1.ID, aq2.PKey, 0, false, "Agent 1");
			Helper.AssertInboxItem(a1.Inbox.Items[1], InboxItemState.Conference, a1.Name, a1.ID, "Max Power", "8000", Guid.Empty, 0, false, "Agent 1");
			Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", bm, el);
			Helper.AssertCallParticipants(a1.Inbox.Items[1], "Agent 1", ivr, bm);

			// The single event 58 merges both legs into one item on a1, so the count drops from 2
			// to 1.
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_58, switchKey);
			Assert.AreEqual(1, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(a1, AgentStates.Meet, AgentAvailableState.OffReady, "Agent 1");

			// This overload passes Helper.Conf(3) in place of the separate name and ID arguments
			// used elsewhere. The merged item keeps aq2.PKey as its queue key, and both agents now
			// list the same three participants.
			Helper.AssertInboxItem(a1.Inbox.Items[0], InboxItemState.Conference, Helper.Conf(3), aq2.PKey, 0, false, "Agent 1");
			Helper.AssertCallParticipants(a1.Inbox.Items[0], "Agent 1", bm, el, ivr);

			Helper.AssertAgentState(a2, AgentStates.Established, AgentAvailableState.AcdBusy, "Agent 2");
			Helper.AssertInboxItem(a2.Inbox.Items[0], InboxItemState.Established, Helper.Conf(3), aq2.PKey, 0, false, "Agent 2");
			Helper.AssertCallParticipants(a2.Inbox.Items[0], "Agent 2", bm, el, ivr);

			// Agent 1 Completes transfer
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_59, switchKey);
			Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(a1, AgentStates.EstablishedIdle, AgentAvailableState.Ready, "Agent 1");

			Helper.AssertAgentState(a2, AgentStates.Established, AgentAvailableState.AcdBusy, "Agent 2");
			// a2's item now names the caller "8000" as the other party and still carries aq2.PKey.
			// bm has left the participant list.
			Helper.AssertInboxItem(a2.Inbox.Items[0], InboxItemState.Established, a2.Name, a2.ID, "Max Power", "8000", aq2.PKey, 0, false, "Agent 2");
			Helper.AssertCallParticipants(a2.Inbox.Items[0], "Agent 2", el, ivr);

			// Agent 2 Releases the call
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_60, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_61, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_62, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_63, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_64, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_65, switchKey);

			Helper.AssertAgentState(a2, AgentStates.Dropping, AgentAvailableState.Busy, "Agent 2");
			Helper.AssertCallParticipants(a2.Inbox.Items[0], "Agent 2", ivr);

			// Event 66 marks the item Released but does not remove it.
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_66, switchKey);

			Helper.AssertInboxItem(a2.Inbox.Items[0], InboxItemState.Released, a2.Name, a2.ID, "Max Power", "8000", aq2.PKey, 0, false, "Agent 2");

			// Event 67 removes the released item, and a2 goes back to EstablishedIdle/Ready.
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_67, switchKey);
			Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(a2, AgentStates.EstablishedIdle, AgentAvailableState.Ready, "Agent 2");

			// Events 68–70 return all three agents to the EstablishingIdle/Unknown state with
			// empty inboxes, matching the checks made before the first event.
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_68, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_69, switchKey);
			base.InjectConversationEvent(Resources.OffboardInboxTests_NonACDCallWithNativeConferenceThroughQueue_70, switchKey);

			Helper.AssertAgentState(a1, AgentStates.EstablishingIdle, AgentAvailableState.Unknown, "Agent 1");
			Helper.AssertAgentState(a2, AgentStates.EstablishingIdle, AgentAvailableState.Unknown, "Agent 2");
			Helper.AssertAgentState(a3, AgentStates.EstablishingIdle, AgentAvailableState.Unknown, "Agent 3");
			Assert.AreEqual(0, a1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, a2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, a3.Inbox.Items.Count, "Agent 3 Inbox Items");
		}
	}
}
