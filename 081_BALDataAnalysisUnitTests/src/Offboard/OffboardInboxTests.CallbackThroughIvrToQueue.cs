/*
 * A single NUnit test that builds one SIP media server with an IVR endpoint, three agents, three
 * one-agent groups and three queues with work timers. It then replays numbered conversation events
 * from the test resources and checks agent 1's state and inbox at fixed checkpoints. In order, the
 * checkpoints expect agent 1 to go Idle with no inbox item, get a Created item on queue 1, ring,
 * become active, enter the work timer, lose the item and return to Available. Each checkpoint
 * asserts state built up by every earlier event, so the events are injected in strict numeric
 * order.
 */
using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common;
using jaltaRen.Interfaces;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;


namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		/// <summary>
		/// Every inbox assertion uses agent 1 and queue 1; agents 2 and 3 are checked only in the
		/// final block, to confirm the callback touched no one else.
		/// </summary>
		[Test]
		public void CallbackThroughIvrToQueue()
		{
			// This ID is passed to the agents, the groups and every injected event, so all
			// recorded events resolve against the same server and its configuration.
			const int mediaServerID = 4;

			// Setup the primary SIP MediaServer
			var ms1 = CreateSipMediaServer(mediaServerID, "10.47.32.159");
			// The server is passed by ref, so the helper can replace the local value; the endpoint
			// and queue calls below read ms1.PKey after this call.
			SetOutboundDialingPrefix(ref ms1, "9109");
			// The endpoint number 3000 is the same number used for the ivr participant below.
			CreateEndPoint(ms1.PKey, "IVR", "3000");

			// Setup a few Agents
			var agent1 = CreateAgent(mediaServerID, 4010, "4010", "Alex", "Sample");
			// Agents 2 and 3 each sit in their own group and queue, so an offer routed through
			// queue 1 can reach only agent 1.
			var agent2 = CreateAgent(mediaServerID, 4011, "4011", "Jordan", "Example");
			var agent3 = CreateAgent(mediaServerID, 4012, "4012", "Casey", "Tester");

			// Setup Agent Groups
			AgentGrp agrpGroup1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), mediaServerID, "001", "ag1", new[] { agent1 });
			// One agent per group keeps routing predictable: queue N serves group N, which holds
			// only agent N.
			AgentGrp agrpGroup2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), mediaServerID, "002", "ag2", new[] { agent2 });
			AgentGrp agrpGroup3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), mediaServerID, "003", "ag3", new[] { agent3 });

			// Setup Queues
			ConvQueue convQueue1 = CreateQueue(ms1.PKey, "3001", "3001", "Q1", new[] { agrpGroup1 });
			// The work timer of 30 on each queue is why the item later reaches the Worktimer state
			// instead of being removed as soon as the agent's part of the call ends.
			EnableWorkTimer(ref convQueue1, 30);

			ConvQueue convQueue2 = CreateQueue(ms1.PKey, "3002", "3002", "Q2", new[] { agrpGroup2 });
			EnableWorkTimer(ref convQueue2, 30);

			ConvQueue convQueue3 = CreateQueue(ms1.PKey, "3003", "3003", "Q3", new[] { agrpGroup3 });
			EnableWorkTimer(ref convQueue3, 30);

			// Source Call Participant
			const string key1 = "MiCCGW1SIP109";
			// key1 is the conversation key and "8000" the number that each inbox item assertion
			// below expects on agent 1's item.
			var caller = new CallParticipant(key1, "8000");

			// Hold IVR
			var ivr = new CallParticipant("3000");

			// Agent 1
			var a1 = new CallParticipant("Sample, Alex", 4010);

			// This is the baseline before any event: agent 1 is available for inbound offers and
			// has an empty inbox.
			Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.AvailableForInboundOffers, "Agent 1");
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");

			// Events 0 and 1 alone move agent 1 to Idle and available for outbound offers, while
			// the inbox stays empty, as checked next.
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_0, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_1, mediaServerID);

			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.AvailableForOutboundOffer, "Agent 1");

			// Events 2 to 36 are replayed without intermediate checks; only their combined effect
			// is asserted afterwards.
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_2, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_3, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_4, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_5, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_6, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_7, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_8, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_9, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_10, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_11, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_12, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_13, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_14, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_15, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_16, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_17, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_18, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_19, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_20, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_21, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_22, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_23, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_24, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_25, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_26, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_27, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_28, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_29, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_30, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_31, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_32, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_33, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_34, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_35, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_36, mediaServerID);

			// After event 36 the agent is Reserved. It holds exactly one item in the Created
			// state, tied to queue 1, key1 and the caller's number, and the caller is its only
			// participant.
			Helper.AssertAgentState(agent1, AgentStates.Reserved, AgentAvailableState.UnavailableForInboundOffers, "Agent 1");
			Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Created, agent1.Name, agent1.ID, key1, caller.Number, convQueue1.PKey, 0, false, "Agent 1", "");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", new[] {
				caller,
			});

			// Events 37 and 38 take the same item from Created to PENDING.
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_37, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_38, mediaServerID);

			// While ringing, the participant list grows to the caller plus a1, which is matched by
			// the name "Sample, Alex" and extension 4010.
			Helper.AssertAgentState(agent1, AgentStates.Ringing, AgentAvailableState.UnavailableForInboundOffers, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.PENDING, agent1.Name, agent1.ID, key1, caller.Number, convQueue1.PKey, 0, false, "Agent 1", "");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", new[] {
				caller, a1
			});

			// Events 39 to 44 move the agent into the active state.
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_39, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_40, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_41, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_42, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_43, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_44, mediaServerID);

			// While active, the assertion expects only the caller among the item's participants,
			// so a1 is no longer listed here.
			Helper.AssertAgentState(agent1, AgentStates.ACTIVE, AgentAvailableState.UnavailableForOutboundOffer, "Agent 1");
			Helper.AssertCallParticipants(agent1.Inbox.Items[0], "Agent 1", new[] {
				caller, 
			});

			// Events 45 and 46 move the item into the work timer that was enabled on queue 1.
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_45, mediaServerID);
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_46, mediaServerID);

			// In the work timer the item still carries the same agent, key, caller number and
			// queue 1, so only its state changed.
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Worktimer, agent1.Name, agent1.ID, key1, caller.Number, convQueue1.PKey, 0, false, "Agent 1", "");

			// MediaServer removes Call at this point causing the InboxItem to be completed
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_47, mediaServerID);

			// Once event 47 removes the call, the item is gone from the inbox and the agent drops
			// back to Idle, the same state as after events 0 and 1.
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, AgentStates.Idle, AgentAvailableState.AvailableForOutboundOffer, "Agent 1");
			// Event 48 is the final step, and the checks after it expect agent 1 to be available
			// for inbound offers again.
			InjectConversationEvent(Resources.OffboardInboxTests_CallbackThroughIvrToQueue_48, mediaServerID);

			// The final block checks all three agents, confirming none keeps an inbox item or a
			// non-available state after the replay.
			Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.AvailableForInboundOffers, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.AvailableForInboundOffers, "Agent 2");
			Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.AvailableForInboundOffers, "Agent 3");
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
		}
	}
}
