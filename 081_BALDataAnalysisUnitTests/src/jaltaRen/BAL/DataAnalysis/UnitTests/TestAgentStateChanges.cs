/*
 * Tests that feed simulated ACD records into the statistics engine and check one agent's
 * overriding state and the queue's live counters after each event. The queue, agent, extension,
 * simulator and stats fields come from StatisticTesterBase, and PostInit adds the agent group this
 * fixture checks. Every test logs the agent in first, because the answer, hold and idle events act
 * on an agent that is already logged on. For a queue of N agents, the logged-out counter reads N-1
 * while this agent is logged on and N once it logs out.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	[TestFixture]
	public partial class TestAgentStateChanges : StatisticTesterBase
	{
		/// <summary>
		/// Agent group found by PostInit; TestAgentLoginLogout checks its totals' dirty flag.
		/// </summary>
		StatisticsAgentGrp agentGroup;
		/// <summary>
		/// Runs after the base setup and looks up the agent group with keys "1" and "101". The "as"
		/// cast yields null if the group is not a StatisticsAgentGrp, so the assert stops the tests
		/// early instead of failing later on a null reference.
		/// </summary>
		public override void PostInit()
		{
			agentGroup = m_stats.GetAgentGrp("1", "101") as StatisticsAgentGrp;
			Assert.IsNotNull(agentGroup);
		}
		private void TMSTestSetup()
		{
			TestSMSettings testSM1 = new TestSMSettings();
			testSM1.SetCreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue(true);
			StatisticGlobal.TestReplace(testSM1);
		}
		[Test]
		public void TestAgentLoginLogout()
		{
			// Both dirty flags are cleared first, so the asserts after the login prove that the
			// login set them again.
			queue.QueueNow.Dirty = false;
			agentGroup.AgentGroupTotals.Dirty = false;

			// A fixed 08:00 today is used instead of DateTime.Now so that EventStartedAt can be
			// compared for exact equality.
			DateTime dt = DateTime.Today.AddHours(8);
			InjectRecord("1", sim.CreateACDLogin(dt, extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.LoggedOn, agent.GetOverridingState());
			Assert.AreEqual(dt, agent.AgentNow.EventStartedAt);
			Assert.IsNotNull(agent.AssocExtn);
			Assert.AreEqual(extn.ID, agent.AssocExtn.ID);
			Assert.IsTrue(queue.QueueNow.Dirty, "Failed to set QueueNow dirty");
			Assert.IsTrue(agentGroup.AgentGroupTotals.Dirty, "Failed to set agent group dirty");
			// After login the agent counts as an available device and as idle, and it appears in
			// none of the call-state counters.
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			// With N agents on the queue, only this one is logged on, so N-1 remain logged out.
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
			// Logout reuses the login timestamp, and every counter returns to its starting value.
			InjectRecord("1", sim.CreateACDLogout(dt, extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.LoggedOut, agent.GetOverridingState());
			Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			// All N agents are logged out again.
			Assert.AreEqual(queue.Agents.Count, queue.QueueNow.LoggedOut.Count);
		}
		[Test]
		public void TestAnswerACD()
		{
			// Login and answer use DateTime.Now because this test never checks timestamps.
			InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
			// Answering an ACD call moves the agent from idle into the ACD counter while it stays
			// an available device.
			Assert.AreEqual(AgentStates.OnACD, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			//Put ACD on hold
			InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));
			// On hold the overriding state becomes OnHold, but the queue still counts the agent
			// under ACD and not under idle.
			Assert.AreEqual(AgentStates.OnHold, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			//Take ACD off hold
			InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));
			// Retrieving the held call gives back OnACD with the same counters, so the hold round
			// trip leaves the queue totals unchanged.
			Assert.AreEqual(AgentStates.OnACD, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			//End ACD
			InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.ActionWork));
			Assert.AreEqual(AgentStates.LoggedOn, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
		}
		[Test]
		public void TestAnswerACDMultipleHolds()
		{
			// Same flow as TestAnswerACD, with two hold and retrieve cycles on one call, to show
			// that repeated holds do not change the counts.
			InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.OnACD, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			//Put ACD on hold
			InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.OnHold, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
			// The agent's group, found here under the key "001101", reports one ACD call while
			// that call is on hold.
			Assert.AreEqual(1, (agent.AgentGrps["001101"] as StatisticsAgentGrp).AgentGroupTotals.ACDCount);

			//Take ACD off hold
			InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.OnACD, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
			
			//Put ACD on hold again
			InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.OnHold, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
			// After the second hold the ACD count is still 1, so holding the same call twice does
			// not count it as a new ACD call.
			Assert.AreEqual(1, (agent.AgentGrps["001101"] as StatisticsAgentGrp).AgentGroupTotals.ACDCount);

			//Take ACD off hold again
			InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));
			// The second retrieve returns the agent to OnACD with the same counters as after the
			// first.
			Assert.AreEqual(AgentStates.OnACD, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			//End ACD
			InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.ActionWork));
			// Ending the call after two holds leaves the same idle state as a call with a single
			// hold.
			Assert.AreEqual(AgentStates.LoggedOn, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);
		}
	}
}
