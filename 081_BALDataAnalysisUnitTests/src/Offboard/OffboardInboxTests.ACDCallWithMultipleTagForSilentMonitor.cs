/*
 * An NUnit test that configures one SIP media server, an IVR endpoint and three agents, each in
 * its own single-agent group and queue. It then replays recorded conversation events 0 to 70
 * through InjectConversationEvent, one by one and in order. At fixed points it checks each agent's
 * state and inbox. Those checks hold only for this event order, so adding, removing or reordering
 * a resource changes what each checkpoint sees. Agent 1's inbox item goes from Generating to
 * ACCEPTED to Completed and is then removed. Agents 3 and 2 each get an item carrying agent 1's
 * details, which is accepted and later removed, and every agent ends back in the logged-in,
 * available state it started in.
 */
using System.ComponentModel;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;


using BALEnums = jaltaRen.BAL.DataAnalysis;

using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	[TestFixture]
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		/// <summary>
		/// Single test method with no parameters; all fixture objects are locals, so nothing
		/// carries over between runs except what GenericSipTestBase holds.
		/// </summary>
		[Test]
		public void ACDCallWithMultipleTagForSilentMonitor()
		{
			// setup fixture
			var voiceMediaServer = CreateSipMediaServer(4, "10.47.32.159");

			// Endpoint is bound to the media server through its PKey, the same key later passed to
			// each CreateQueue call.
			var ivrextn = CreateEndPoint(voiceMediaServer.PKey, "IVR", "3000");
			
			// Agent Configuration
			var agent1 = CreateAgent(4, 4010, "4010", "Alex", "Sample");
			// The first argument 4 is the same value given to CreateSipMediaServer and passed with
			// every injected event below.
			var agent2 = CreateAgent(4, 4011, "4011", "Jordan", "Tester");
			var agent3 = CreateAgent(4, 4012, "4012", "Casey", "Example");
			
			// Agent Groups
			var ag1 = CreateAgentGroup(new System.Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new Agent[] { agent1 });
			// Each group holds exactly one agent and feeds exactly one queue, so agent 2 is
			// reachable only through Q2 and agent 3 only through Q3.
			var ag2 = CreateAgentGroup(new System.Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2", new Agent[] { agent2 });
			var ag3 = CreateAgentGroup(new System.Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3", new Agent[] { agent3 });

			// Queue Configuration
			var q1 = CreateQueue(voiceMediaServer.PKey, "3001", "3001", "Q1", new AgentGrp[] { ag1 });
			// The queue is passed by ref, so the helper can change the q1 variable itself; q1.PKey
			// is read only after this call. The values are Q1 30, Q2 60 and Q3 30.
			EnableWorkTimer(ref q1, 30);

			var q2 = CreateQueue(voiceMediaServer.PKey, "3002", "3002", "Q2", new AgentGrp[] { ag2 });
			EnableWorkTimer(ref q2, 60);

			var q3 = CreateQueue(voiceMediaServer.PKey, "3003", "3003", "Q3", new AgentGrp[] { ag3 });
			EnableWorkTimer(ref q3, 30);

			//To verify if the Agent in Logged in state.
			Helper.AssertAgentState(agent1, BALEnums.AgentStates.LoggedIn, BALEnums.AgentAvailableState.Available, "Agent 1");
			Helper.AssertAgentState(agent2, BALEnums.AgentStates.LoggedIn, BALEnums.AgentAvailableState.Available, "Agent 2");
			Helper.AssertAgentState(agent3, BALEnums.AgentStates.LoggedIn, BALEnums.AgentAvailableState.Available, "Agent 3");
			// Inboxes must start empty so that every later count of 1 can only come from the
			// injected events.
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

			// Events 0 to 5 are injected with no checks in between; only their combined effect is
			// checked after event 5.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_0, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_1, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_2, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_3, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_4, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_5, 4);

			// After the first six events every agent is in DND with External availability, yet no
			// inbox item exists yet.
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, BALEnums.AgentStates.DND, BALEnums.AgentAvailableState.External, "Agent 1");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, BALEnums.AgentStates.DND, BALEnums.AgentAvailableState.External, "Agent 2");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(agent3, BALEnums.AgentStates.DND, BALEnums.AgentAvailableState.External, "Agent 3");

			// Events 6 to 32 run without checks in between; the next checkpoint expects agent 1 to
			// hold exactly one item.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_6, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_7, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_8, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_9, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_10, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_11, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_12, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_13, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_14, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_15, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_16, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_17, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_18, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_19, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_20, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_21, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_22, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_23, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_24, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_25, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_26, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_27, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_28, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_29, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_30, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_31, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_32, 4);

			// The Generating item sits at index 0 while agent 1 is in OnCallWrapUp and
			// Unavailable. The caller name, the number 8000, q1.PKey, 0, false and the empty last
			// argument are the expected values reused in every later inbox check.
			Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, BALEnums.AgentStates.OnCallWrapUp, BALEnums.AgentAvailableState.Unavailable, "Agent 1");
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Generating, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1", "");

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_33, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_34, 4);

			// After events 33 and 34 the same item at index 0 moves to ACCEPTED; the count is not
			// checked again here.
			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ACCEPTED, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1", "");

			// Events 35 to 43 run with no checks in between; the next checkpoint looks at agent 3
			// before agent 2.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_35, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_36, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_37, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_38, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_39, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_40, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_41, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_42, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_43, 4);

			// Agent 3's item carries agent 1's name and ID and q1.PKey rather than Q3's key. The
			// agent shows AcwMonitored with LoggedOut availability.
			Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(agent3, BALEnums.AgentStates.AcwMonitored, BALEnums.AgentAvailableState.LoggedOut, "Agent 3");
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Generating, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 3", "");

			// Event 44 on its own is expected to create agent 2's item, so it is checked straight
			// after this single event.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_44, 4);
			// Agent 2 matches agent 3's pattern: AcwMonitored, LoggedOut, and a Generating item
			// built from agent 1 and Q1.
			Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, BALEnums.AgentStates.AcwMonitored, BALEnums.AgentAvailableState.LoggedOut, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Generating, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 2", "");

			// Events 45 to 47 move agent 2 to Wrap while it stays LoggedOut, and its item to
			// ACCEPTED.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_45, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_46, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_47, 4);

			Helper.AssertAgentState(agent2, BALEnums.AgentStates.Wrap, BALEnums.AgentAvailableState.LoggedOut, "Agent 2");
			Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ACCEPTED, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 2", "");

			// Events 48 to 51 do the same for agent 3: its item becomes ACCEPTED and its state
			// becomes Wrap.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_48, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_49, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_50, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_51, 4);

			Helper.AssertAgentState(agent3, BALEnums.AgentStates.Wrap, BALEnums.AgentAvailableState.LoggedOut, "Agent 3");
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.ACCEPTED, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 3", "");

			// Events 52 to 55 clear agent 2's item and return it to DND with External
			// availability. Agent 3's item is still present at this point.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_52, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_53, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_54, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_55, 4);

			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Helper.AssertAgentState(agent2, BALEnums.AgentStates.DND, BALEnums.AgentAvailableState.External, "Agent 2");

			// Events 56 to 58 clear agent 3's item in the same way, one checkpoint after agent 2.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_56, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_57, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_58, 4);

			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
			Helper.AssertAgentState(agent3, BALEnums.AgentStates.DND, BALEnums.AgentAvailableState.External, "Agent 3");

			// Events 59 to 62 put agent 1 into Monitored with Manual availability while its own
			// item is still in the inbox.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_59, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_60, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_61, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_62, 4);

			Helper.AssertAgentState(agent1, BALEnums.AgentStates.Monitored, BALEnums.AgentAvailableState.Manual, "Agent 1");

			// Events 63 to 65 complete agent 1's item. It must be read at index 0 before event 66,
			// because the inbox is empty after that.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_63, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_64, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_65, 4);

			Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Completed, agent1.Name, agent1.ID, "Max Power", "8000", q1.PKey, 0, false, "Agent 1", "");

			// Event 66 alone removes the completed item and returns agent 1 to DND with External
			// availability.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_66, 4);
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Helper.AssertAgentState(agent1, BALEnums.AgentStates.DND, BALEnums.AgentAvailableState.External, "Agent 1");

			// Events 67 to 70 bring all three agents back to LoggedIn and Available with empty
			// inboxes, matching the checks made before the first event.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_67, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_68, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_69, 4);

			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithMultipleTagForSilentMonitor_70, 4);

			Helper.AssertAgentState(agent1, BALEnums.AgentStates.LoggedIn, BALEnums.AgentAvailableState.Available, "Agent 1");
			Helper.AssertAgentState(agent2, BALEnums.AgentStates.LoggedIn, BALEnums.AgentAvailableState.Available, "Agent 2");
			Helper.AssertAgentState(agent3, BALEnums.AgentStates.LoggedIn, BALEnums.AgentAvailableState.Available, "Agent 3");
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");
		}
	}
}
