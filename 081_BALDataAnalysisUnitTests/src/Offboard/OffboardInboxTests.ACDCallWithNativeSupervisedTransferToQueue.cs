/*
 * Feeds a fixed sequence of conversation events, stored as numbered resources, into a setup of
 * three one-agent queues, and checks how agent states and offboard inbox items change as a call is
 * held, offered to a second queue, joined by the second agent and then completed. Setup builds a
 * media server, an endpoint, three agents, three groups and three queues with work timers. Each
 * InjectConversationEvent call passes one resource in ascending order. The asserts between batches
 * read whatever state the preceding events left behind, so events and asserts must stay in this
 * order. The third agent never receives an item and must end exactly where it started.
 */
using System;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	/// <summary>
	/// Validate that the Offboard-Inbox accurately reflects the lifecycle of CallRequests within it
	/// </summary>
	[TestFixture]
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		[Test]
		public void ACDCallWithNativeSupervisedTransferToQueue()
		{
			// set up configuration
			var media = CreateSipMediaServer(4,"10.47.32.159");
			// media.PKey ties the endpoint and all three queues to this one server; the leading 4
			// given to the server is the same value passed to every agent, group and injected
			// event.
			var ivr = CreateEndPoint(media.PKey, "IVR", "3000");
			// Each agent's numeric and string extension are equal, so ag1, ag2 and ag3 differ only
			// in those values and their names.
			var ag1 = CreateAgent(4, 4010, "4010", "Alex", "Marlowe");
			var ag2 = CreateAgent(4, 4011, "4011", "Jamie", "Fenwick");
			var ag3 = CreateAgent(4, 4012, "4012", "Bobby", "Orr");
			// set up agent groups
			var grp1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new[]{ag1});
			// Each group wraps exactly one agent, and each queue below wraps exactly one group, so
			// Q1, Q2 and Q3 map one-to-one onto ag1, ag2 and ag3; the fixed Guids give each group
			// the same identity on every run.
			var grp2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new[]{ag2});
			var grp3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new[]{ag3});
			// set up queues
			var q1 = CreateQueue(media.PKey, "3001", "3001", "Q1", new[]{grp1});
			// q1 is passed by ref, so the helper may replace the variable, and later reads such as
			// q1.PKey in the inbox asserts see whatever it left there; Q2 gets 60 while Q1 and Q3
			// get 30.
			EnableWorkTimer(ref q1, 30);
			var q2 = CreateQueue(media.PKey, "3002", "3002", "Q2", new[]{grp2});
			EnableWorkTimer(ref q2, 60);
			var q3 = CreateQueue(media.PKey, "3003", "3003", "Q3", new[]{grp3});
			EnableWorkTimer(ref q3, 30);
			// assert baseline agent state
			Helper.AssertAgentState(ag1, AgentStates.LoggedIn, AgentAvailableState.Available, "Agent 1");
			// All three agents must begin LoggedIn and Available with empty inboxes, so any later
			// item or state change can only come from the injected events.
			Helper.AssertAgentState(ag2, AgentStates.LoggedIn, AgentAvailableState.Available, "Agent 2");
			Helper.AssertAgentState(ag3, AgentStates.LoggedIn, AgentAvailableState.Available, "Agent 3");
			// assert baseline inbox item counts
			Assert.AreEqual(0,ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0,ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0,ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
			// new inbound call arrives
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_0, 4);
			// call is routed to agent
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_1, 4);
			// Every injection in this test passes the same trailing 4 unchanged.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_2, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_3, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_4, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_5, 4);
			// assert agents have no inbox items
			Assert.AreEqual(0,ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			// After events 0 to 5, all three agents read Ready/BUSY with empty inboxes, ag3
			// included, so these first events change state without creating any inbox item.
			Helper.AssertAgentState(ag1, AgentStates.Ready, AgentAvailableState.BUSY, "Agent 1");
			Assert.AreEqual(0,ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(ag2, AgentStates.Ready, AgentAvailableState.BUSY, "Agent 2");
			Assert.AreEqual(0,ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(ag3, AgentStates.Ready, AgentAvailableState.BUSY, "Agent 3");
			// agent puts call on hold
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_6, 4);
			// No assert follows until event 28, so the hold, the ringing, the answer and the new
			// queue call are only checked by their combined effect at the asserts below.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_7, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_8, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_9, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_10, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_11, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_12, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_13, 4);
			// hold starts ringing, about to be answered by agent
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_14, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_15, 4);
			// hold is answered, inbox item created
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_16, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_17, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_18, 4);
			// new call initiated to queue occurs while call is active
				// the call is sent to queue for skills-based routing
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_19, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_20, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_21, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_22, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_23, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_24, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_25, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_26, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_27, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_28, 4);
			// call is routed to agent 2
			Assert.AreEqual(1,ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			// agent 1 inbox item is held (because telephony conv is now on hold)
			Helper.AssertAgentState(ag1, AgentStates.Held, AgentAvailableState.NotReady, "Agent 1");
			// At this point ag1 holds exactly one item, OnHold, while the agent itself is
			// Held/NotReady; the item is keyed to q1.PKey.
			Helper.AssertInboxItem(ag1.Inbox.Items[0],InboxItemState.OnHold,ag1.Name,ag1.ID,"Max Power","8000",q1.PKey,0,false,"Agent 1","");
			// telephony call routed to agent 2 starts ringing
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_29, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_30, 4);
			// Only the item state changes, from OnHold to Ringing; every other field matches the
			// previous assert, so events 29 and 30 update the existing item rather than adding
			// one.
			Helper.AssertInboxItem(ag1.Inbox.Items[0],InboxItemState.Ringing,ag1.Name,ag1.ID,"Max Power","8000",q1.PKey,0,false,"Agent 1","");
			// agent 2 answers the telephony conv
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_31, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_32, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_33, 4);
			// Events 31 to 33 move ag1 to WrapUp/NotReady and its first item to WrapUp, still
			// keyed to q1.PKey.
			Helper.AssertAgentState(ag1, AgentStates.WrapUp, AgentAvailableState.NotReady, "Agent 1");
			Helper.AssertInboxItem(ag1.Inbox.Items[0],InboxItemState.WrapUp,ag1.Name,ag1.ID,"Max Power","8000",q1.PKey,0,false,"Agent 1","");
			// caller still on a hold - now part of the telephony conv for agent 2
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_34, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_35, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_36, 4);
			// Events 34 to 36 raise ag1's count from 1 to 2; Items[0] keeps its WrapUp values and
			// the new item appears at Items[1], after the existing one.
			Assert.AreEqual(2,ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(ag1, AgentStates.WrapUp, AgentAvailableState.NotReady, "Agent 1");
			Helper.AssertInboxItem(ag1.Inbox.Items[0],InboxItemState.WrapUp,ag1.Name,ag1.ID,"Max Power","8000",q1.PKey,0,false,"Agent 1","");
			// The new item starts OnCall with q2's name and ID in its first pair, ag1 in its
			// second, and Guid.Empty as its key.
			Helper.AssertInboxItem(ag1.Inbox.Items[1],InboxItemState.OnCall,q2.Name,q2.ID,ag1.Name,ag1.ID,Guid.Empty,0,false,"Agent 1","");
			// agent 2 joins the held call from agent 1
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_37, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_38, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_39, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_40, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_41, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_42, 4);
			// After events 37 to 42, the same item's key changes from Guid.Empty to q2.PKey, with
			// every other field unchanged.
			Helper.AssertInboxItem(ag1.Inbox.Items[1],InboxItemState.OnCall,q2.Name,q2.ID,ag1.Name,ag1.ID,q2.PKey,0,false,"Agent 1","");
			// call transfered to agent 2 following call rest
				// agent 1 has incoming transfer ringing
				// agent 1 has status ready
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_43, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_44, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_45, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_46, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_47, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_48, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_49, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_50, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_51, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_52, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_53, 4);
			// agent 2 in offboard inbox reflects held call
			Assert.AreEqual(1,ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			// ag2 now has one item, OnHold; in the next two asserts, ag1's second item replaces
			// q2's name and ID with ag2's, and both items carry q2.PKey.
			Helper.AssertAgentState(ag2, AgentStates.Held, AgentAvailableState.NotReady, "Agent 2");
			Helper.AssertInboxItem(ag2.Inbox.Items[0],InboxItemState.OnHold,ag2.Name,ag2.ID,ag1.Name,ag1.ID,q2.PKey,0,false,"Agent 2","");
			Helper.AssertInboxItem(ag1.Inbox.Items[1],InboxItemState.OnCall,ag2.Name,ag2.ID,ag1.Name,ag1.ID,q2.PKey,0,false,"Agent 1","");
			// hold starts ringing, about to be joined
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_54, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_55, 4);
			// Events 54 and 55 move ag2 and its item to Ringing together, leaving the item's other
			// fields as they were.
			Helper.AssertAgentState(ag2, AgentStates.Ringing, AgentAvailableState.NotReady, "Agent 2");
			Helper.AssertInboxItem(ag2.Inbox.Items[0],InboxItemState.Ringing,ag2.Name,ag2.ID,ag1.Name,ag1.ID,q2.PKey,0,false,"Agent 2","");
			// caller joins the consult, inbox item created
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_56, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_57, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_58, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_59, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_60, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_61, 4);
			// agent 1 is dispositioning
			Assert.AreEqual(1,ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			// After events 56 to 61, ag1 is back to one item and reads DISPO/Ready; its Items[0]
			// is now a WrapUp item naming ag2 and keyed to q2.PKey, not the earlier values tied to
			// q1.
			Helper.AssertAgentState(ag1, AgentStates.DISPO, AgentAvailableState.Ready, "Agent 1");
			Helper.AssertInboxItem(ag1.Inbox.Items[0],InboxItemState.WrapUp,ag2.Name,ag2.ID,"Max Power","8000",q2.PKey,0,false,"Agent 1","");
			// ag2's item is still Ringing, but its second pair now holds the same caller values
			// that ag1's first item showed, instead of ag1's name and ID.
			Helper.AssertInboxItem(ag2.Inbox.Items[0],InboxItemState.Ringing,ag2.Name,ag2.ID,"Max Power","8000",q2.PKey,0,false,"Agent 2","");
			// conference finished
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_62, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_63, 4);
			// After events 62 and 63, ag1's item is Completed and its key reads q1.PKey, where the
			// previous assert on it read q2.PKey.
			Helper.AssertInboxItem(ag1.Inbox.Items[0],InboxItemState.Completed,ag2.Name,ag2.ID,"Max Power","8000",q1.PKey,0,false,"Agent 1","");
			// both agents are near-ready in this case
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_64, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_65, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_66, 4);
			// Only ag2's state is checked here; ag1's state is not asserted again until after
			// event 75.
			Helper.AssertAgentState(ag2, AgentStates.DISPO, AgentAvailableState.Ready, "Agent 2");
			// agent 1 disables their active flag, their client logs the agent out
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_67, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_68, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_69, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_70, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_71, 4);
			// ag2's item reaches Completed keyed to q2.PKey, the state ag1's item reached after
			// event 63.
			Helper.AssertInboxItem(ag2.Inbox.Items[0],InboxItemState.Completed,ag2.Name,ag2.ID,"Max Power","8000",q2.PKey,0,false,"Agent 2","");
			// agent 2 is done and they are ready
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_72, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_73, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_74, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_75, 4);
			// agent 1 has no inbox items, even though there were two; the completed items dissapear after the call
			Assert.AreEqual(0,ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			// Between events 72 and 75 ag1's inbox empties, and ag1 reads Ready/BUSY, the same
			// pair it showed right after events 0 to 5.
			Helper.AssertAgentState(ag1, AgentStates.Ready, AgentAvailableState.BUSY, "Agent 1");
			// agent 1 logs in, becomes ready
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_76, 4);
			// agent 2 has no inbox items, even though there were two; the completed items dissapear after the call
			Assert.AreEqual(0,ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			// Checked after event 76: ag2's inbox is empty too, and ag2 reads Ready/BUSY, matching
			// ag1.
			Helper.AssertAgentState(ag2, AgentStates.Ready, AgentAvailableState.BUSY, "Agent 2");
			// call finished, disposition data sent
				// agent 1 remains ready
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_77, 4);
			// Events 77 to 79 end the scenario; the asserts that follow require every agent to
			// return exactly to the setup baseline, so any leftover item or state fails here.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_78, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithNativeSupervisedTransferToQueue_79, 4);
			// ag3 is included in these final asserts to confirm that it ended untouched, since it
			// never held an item at any point.
			Helper.AssertAgentState(ag1, AgentStates.LoggedIn, AgentAvailableState.Available, "Agent 1");
			Helper.AssertAgentState(ag2, AgentStates.LoggedIn, AgentAvailableState.Available, "Agent 2");
			Helper.AssertAgentState(ag3, AgentStates.LoggedIn, AgentAvailableState.Available, "Agent 3");
			// assert agents have no inbox items
			Assert.AreEqual(0,ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0,ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0,ag3.Inbox.Items.Count, "Agent 3 Inbox Items");
		}
	}
}
