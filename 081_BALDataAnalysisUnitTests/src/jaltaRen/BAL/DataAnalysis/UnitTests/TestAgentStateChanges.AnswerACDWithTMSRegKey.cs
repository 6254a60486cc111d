/*
 * Drives one logged-in agent through two answer, hold, retrieve and idle cycles by injecting
 * simulated records on stream "1". After each record it checks the agent's overriding state and
 * the per-state counters of the queue's current snapshot. The first cycle answers on the tested
 * queue's own ID, so the queue counts the agent under ACD. The second answers on "P200", and the
 * same ACD agent state is counted under NonACD instead. The records refer to extn, agent and
 * queue, which are used only after TMSTestSetup runs.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	public partial class TestAgentStateChanges :
		StatisticTesterBase
	{
		[Test]
		public void TestAnswerACDWithTMSRegKey()
		{
			TMSTestSetup();

			// Logging in makes this agent the queue's one available device. Every other agent
			// stays logged out.
			base.InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID, agent.ID, 0));
			base.InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID, 0));

			Assert.AreEqual(AgentStates.ACD, agent.GetOverridingState());

			// The same block of counters is checked after every record, so a change in any counter
			// shows which state bucket the record moved the agent into.
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			// Only this agent logs in, so LoggedOut is the queue's agent count minus one. For
			// example, with three agents on the queue it stays at two throughout.
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			// Hold changes the agent's overriding state to ACDHold, but the queue still counts the
			// agent under ACD rather than in a separate bucket.
			base.InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.ACDHold, agent.GetOverridingState());

			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			// Retrieving the call returns the state to ACD, and the counters are unchanged.
			base.InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.ACD, agent.GetOverridingState());

			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			// Idle with the AfterManualACD modifier gives Idle_ACD. The agent moves from the ACD
			// bucket to Idle while DevicesAvailable stays at one.
			base.InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.AfterManualACD));
			Assert.AreEqual(AgentStates.Idle_ACD, agent.GetOverridingState());

			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			// "P200" differs from queue.ID, so this answer is counted as NonACD for the tested
			// queue, even though the agent's own state is still ACD.
			base.InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, "P200", agent.ID, 0));

			Assert.AreEqual(AgentStates.ACD, agent.GetOverridingState());

			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(1, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			// Hold and retrieve on the second call keep the agent in NonACD. The bucket follows
			// the queue the call was answered on, not the hold state.
			base.InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.ACDHold, agent.GetOverridingState());

			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(1, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			base.InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID, agent.ID, 0));
			Assert.AreEqual(AgentStates.ACD, agent.GetOverridingState());

			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(1, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count - 1, queue.QueueNow.LoggedOut.Count);

			// The second idle returns every counter to the values seen after the first idle.
			base.InjectRecord("1", sim.CreateACDIdle(DateTime.Now, extn.ID, agent.ID, 0, IdleAgentModifier.AfterManualACD));
			Assert.AreEqual(AgentStates.Idle_ACD, agent.GetOverridingState());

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
