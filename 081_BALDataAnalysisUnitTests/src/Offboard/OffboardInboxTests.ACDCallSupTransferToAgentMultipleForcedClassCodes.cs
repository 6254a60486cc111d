/*
 * Runs one NUnit end-to-end scenario through offboard inbox processing. It builds a media server
 * with an IVR endpoint and three single-agent groups, each feeding its own queue. It creates a set
 * of account codes, replays a fixed, ordered sequence of recorded conversation events, and then
 * checks the per-queue, per-agent and per-code statistics for one interval. Agent state and empty
 * inboxes are asserted before the replay, midway through it and after it, so the event stream is
 * checked at three points. All statistic lookups key on the test interval field, which is only
 * assigned after the replay, so that assignment must stay ahead of every lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using BAL.DataAnalysis.UnitTests.Properties;
	/// <summary>
	/// Testing offboard inbox processing
	/// </summary>
	public partial class OffboardInboxTests : GenericSipTestBase
	{
		/// <summary>
		/// Testing end to end flow of an ACD call with supervised and agent and classcodes.
		/// </summary>
		[Test]
		public void ACDCallWithSupervisedTransferToAgentAndMultipleForcedClassCodes()
		{
			// The value 4 passed here is the same value passed to every CreateAgent,
			// CreateAgentGroup and InjectConversationEvent call below. If it is changed in one
			// place, the scenario's objects and injected events no longer share it.
			VoiceMediaServer mediaServer = CreateSipMediaServer(4, "203.0.113.10");

			// The server is passed by ref, so the helper may replace the local variable. Every
			// later read of mediaServer.PKey sees whatever instance the helper leaves behind.
			Set24Hour(ref mediaServer, true);

			// The IVR endpoint is created on the same server key as the three queues, so all of
			// them hang off one server.
			CreateEndPoint(mediaServer.PKey, "IVR", "3000");

			// Each agent is created with an extension string that matches its numeric id. All
			// three are created before any group, because each group takes an agent instance.
			AgAgent agent1 = CreateAgent(4, 4010, "4010", "Alex", "Sample");
			AgAgent agent2 = CreateAgent(4, 4011, "4011", "Sam", "Tester");
			AgAgent agent3 = CreateAgent(4, 4012, "4012", "Jordan", "Example");

			// The literal Guid gives this group the same key on every run. The cast to Agent makes
			// the inferred array type Agent[] rather than AgAgent[].
			AgentGrp agentGroup1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), 4, "001", "ag1", new[]
			{
				(Agent) agent1
			});
			// The second group holds only agent 2, so anything routed through queue 2 can reach
			// only that agent.
			AgentGrp agentGroup2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), 4, "002", "ag2",
				new[]
				{
					(Agent) agent2
				});
			// The third group and agent 3 take part in the state and inbox checks, but none of the
			// class code statistics below asserts anything about them.
			AgentGrp agentGroup3 = CreateAgentGroup(new Guid("7A924EF8-DA84-4974-9056-CA1BE2BD57B1"), 4, "003", "ag3",
				new[]
				{
					(Agent) agent3
				});

			// Queue 1 is served only by group 1, so agent 1 is the only agent who can answer calls
			// from this queue.
			ConvQueue queue1 = CreateQueue(mediaServer.PKey, "3001", "3001", "Q1", new[]
			{
				agentGroup1
			});
			// The work timer value and the next call both rewrite queue1 through ref. The second
			// call therefore acts on whatever the first one left in the variable.
			EnableWorkTimer(ref queue1, 30);
			// Only queue 1 gets this call, and queues 2 and 3 do not. It is the one queue for
			// which both class codes are asserted below.
			EnforceClassificationCodes(ref queue1);

			// Queue 2 is given a work timer value of 60, while queues 1 and 3 are given 30.
			ConvQueue queue2 = CreateQueue(mediaServer.PKey, "3002", "3002", "Q2", new[]
			{
				agentGroup2
			});
			EnableWorkTimer(ref queue2, 60);

			// Queue 3 is created and timed like queue 1, but classification codes are not enforced
			// on it.
			ConvQueue queue3 = CreateQueue(mediaServer.PKey, "3003", "3003", "Q3", new[]
			{
				agentGroup3
			});
			EnableWorkTimer(ref queue3, 30);

			// Codes "-1" and "3" are created with the flag set to true but are never looked up
			// below. Only the two codes kept in locals are checked.
			CreateAccountCode("-1", "Non Compliant", true);
			// These two locals are the codes whose interval statistics are asserted at the end of
			// the test.
			VoiceAccCode classCode1 = CreateAccountCode("1", "Dog Meat", true);
			VoiceAccCode classCode2 = CreateAccountCode("2", "Fake News", true);
			CreateAccountCode("3", ": )", true);

			// Codes "4" and "5" are created with the flag set to false, unlike the four codes
			// above. None of their statistics is checked.
			CreateAccountCode("4", "Bank Account", false);
			CreateAccountCode("5", "Account Dracula", false);

			// Checks the baseline before any event: each agent is logged on and selectable.
			Helper.AssertAgentState(agent1, AgentStates.AGStateLoggedOn, AgentAvailableState.AgSelectableAgentAvailableState, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.AGStateLoggedOn, AgentAvailableState.AgSelectableAgentAvailableState, "Agent 2");
			Helper.AssertAgentState(agent3, AgentStates.AGStateLoggedOn, AgentAvailableState.AgSelectableAgentAvailableState, "Agent 3");

			// Every inbox starts empty, so any item found later could only have come from the
			// replayed events.
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

			// Events are injected one at a time in ascending resource number order, and the order
			// is part of the scenario. This first batch holds six events, numbered 127 through
			// 132.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_127, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_128, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_129, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_130, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_131, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_132, 4);

			// After the first six events, all three agents are expected to be Ready with the
			// other-available substate, not the logged-on selectable state they started in.
			Helper.AssertAgentState(agent1, AgentStates.AGStateReady, AgentAvailableState.AgOtherAgentAvailableState, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.AGStateReady, AgentAvailableState.AgOtherAgentAvailableState, "Agent 2");
			Helper.AssertAgentState(agent3, AgentStates.AGStateReady, AgentAvailableState.AgOtherAgentAvailableState, "Agent 3");

			// The inboxes are still expected to be empty at this midpoint.
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

			// The second batch holds 66 events, numbered 133 through 198 (198 − 133 + 1 = 66),
			// again in ascending order. Inserting, removing or reordering lines changes the event
			// stream the final assertions depend on.
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_133, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_134, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_135, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_136, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_137, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_138, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_139, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_140, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_141, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_142, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_143, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_144, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_145, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_146, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_147, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_148, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_149, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_150, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_151, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_152, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_153, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_154, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_155, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_156, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_157, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_158, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_159, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_160, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_161, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_162, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_163, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_164, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_165, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_166, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_167, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_168, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_169, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_170, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_171, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_172, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_173, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_174, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_175, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_176, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_177, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_178, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_179, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_180, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_181, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_182, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_183, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_184, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_185, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_186, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_187, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_188, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_189, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_190, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_191, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_192, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_193, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_194, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_195, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_196, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_197, 4);
			InjectConversationEvent(Resources.OffboardInboxTests_ACDCallWithSupervisedTransferToAgentAndForcedClassCodes_198, 4);

			// Once the last event has been replayed, all agents are expected to be back in the
			// logged-on selectable state they had before the first event.
			Helper.AssertAgentState(agent1, AgentStates.AGStateLoggedOn, AgentAvailableState.AgSelectableAgentAvailableState, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.AGStateLoggedOn, AgentAvailableState.AgSelectableAgentAvailableState, "Agent 2");
			Helper.AssertAgentState(agent3, AgentStates.AGStateLoggedOn, AgentAvailableState.AgSelectableAgentAvailableState, "Agent 3");

			// Inboxes are expected to be empty at the end as well, so this scenario leaves no
			// inbox items behind for any agent.
			Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent 1 Inbox Items");
			Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent 2 Inbox Items");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent 3 Inbox Items");

			// The DateTime is built with no Kind, and ToLocalTime treats an unspecified value as
			// UTC before shifting it into the host's local zone. The interval that every lookup
			// below keys on therefore follows the machine's time zone.
			mTestInterval = new DateTime(2018, 11, 06, 15, 45, 0).ToLocalTime();

			#region Validate Queue 1 and Class Code 1

			// Queue 1 is expected to carry both class codes for the same single call: count 1 and
			// duration 102 under code 1 here, and the same under code 2 next.
			AccountCodeByQueueInterval queue1ClassCode2Stat = Helper.GetAccountCodeByQueueInterval(queue1, classCode1, mTestInterval);

			Helper.AssertAccountCodeByQueueInterval(
				new AccountCodeByQueueInterval(mTestInterval, classCode1, queue1)
				{
					ACDCount = 1,
					ACDDuration = 102
				},
				queue1ClassCode2Stat, "Queue 1 by Class Code 1");

			#endregion

			#region Validate Queue 1 and Class Code 2

			// The same queue and interval are looked up with the second code. Both entries expect
			// identical figures, so one call's 102 is credited in full to each code rather than
			// split between them.
			AccountCodeByQueueInterval queue1ClassCode1Stat = Helper.GetAccountCodeByQueueInterval(queue1, classCode2, mTestInterval);

			Helper.AssertAccountCodeByQueueInterval(
				new AccountCodeByQueueInterval(mTestInterval, classCode2, queue1)
				{
					ACDCount = 1,
					ACDDuration = 102
				},
				queue1ClassCode1Stat, "Queue 1 by Class Code 2");

			#endregion

			#region Validate Agent 1 and Class Code 1

			// For agent 1, code 1 is expected with count 1 and duration 102, the same figures
			// queue 1 reports for that code.
			AccountCodeByAgentInterval agent1ClassCode1Stat = Helper.GetAccountCodeByAgentInterval(agent1, classCode1, mTestInterval);

			Helper.AssertAccountCodeByAgentInterval(
				new AccountCodeByAgentInterval(mTestInterval, classCode1, agent1)
				{
					ACDCount = 1,
					ACDDuration = 102
				},
				agent1ClassCode1Stat, "Agent 1 by Class Code 1");

			#endregion

			#region Validate Agent 1 and Class Code 2

			// Agent 1 is expected to have zeros for code 2, even though queue 1 has code 2 at 1
			// and 102.
			AccountCodeByAgentInterval agent1ClassCode2Stat = Helper.GetAccountCodeByAgentInterval(agent1, classCode2, mTestInterval);

			Helper.AssertAccountCodeByAgentInterval(
				new AccountCodeByAgentInterval(mTestInterval, classCode2, agent1)
				{
					ACDCount = 0,
					ACDDuration = 0
				},
				agent1ClassCode2Stat, "Agent 1 by Class Code 2");

			#endregion

			#region Validate Agent 2 and Class Code 1

			// Agent 2 is expected to have zeros for code 1, mirroring agent 1's zeros for code 2.
			AccountCodeByAgentInterval agent2ClassCode1Stat = Helper.GetAccountCodeByAgentInterval(agent2, classCode1, mTestInterval);

			Helper.AssertAccountCodeByAgentInterval(
				new AccountCodeByAgentInterval(mTestInterval, classCode1, agent2)
				{
					ACDCount = 0,
					ACDDuration = 0
				},
				agent2ClassCode1Stat, "Agent 2 by Class Code 1");

			#endregion

			#region Validate Agent 2 and Class Code 2

			// Agent 2 is expected to carry code 2 with count 1 and duration 102. Together with the
			// entries above, each code is credited to exactly one of the two agents.
			AccountCodeByAgentInterval agent2ClassCode2Stat = Helper.GetAccountCodeByAgentInterval(agent2, classCode2, mTestInterval);

			Helper.AssertAccountCodeByAgentInterval(
				new AccountCodeByAgentInterval(mTestInterval, classCode2, agent2)
				{
					ACDCount = 1,
					ACDDuration = 102
				},
				agent2ClassCode2Stat, "Agent 2 by Class Code 2");

			#endregion

			#region Validate Class Code 1

			// The per-code totals are consistent with the breakdown: AccountCodeCount 1 equals 1
			// ACD + 0 non-ACD + 0 outbound, and AccountCodeDuration 102 equals 102 + 0 + 0.
			VoiceAccCodeInterval classCode1_Stat = Helper.GetAccountCodeByInterval(classCode1, mTestInterval);

			Helper.AssertAccountCodeInterval(
				new VoiceAccCodeInterval(classCode1, mTestInterval)
				{
					AccountCodeACDCount = 1,
					AccountCodeACDDuration = 102,
					AccountCodeCount = 1,
					AccountCodeDuration = 102,
					AccountCodeNonACDCount = 0,
					AccountCodeNonACDDuration = 0,
					AccountCodeOutboundCount = 0,
					AccountCodeOutboundDuration = 0
				},
				classCode1_Stat, "Classcode 1 Interval");

			#endregion

			#region Validate Class Code 2

			// Code 2 expects the same all-ACD totals as code 1, count 1 and duration 102, matching
			// the single queue 1 entry and the single agent 2 entry for this code.
			VoiceAccCodeInterval classCode2_Stat = Helper.GetAccountCodeByInterval(classCode2, mTestInterval);

			Helper.AssertAccountCodeInterval(
				new VoiceAccCodeInterval(classCode2, mTestInterval)
				{
					AccountCodeACDCount = 1,
					AccountCodeACDDuration = 102,
					AccountCodeCount = 1,
					AccountCodeDuration = 102,
					AccountCodeNonACDCount = 0,
					AccountCodeNonACDDuration = 0,
					AccountCodeOutboundCount = 0,
					AccountCodeOutboundDuration = 0
				},
				classCode2_Stat, "Classcode 2 Interval");

			#endregion
		}
	}
}
