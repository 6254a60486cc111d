/*
 * Three NUnit tests each log one agent in, feed it a series of simulated ACD records through
 * InjectRecord on media server "1", and check the agent's overriding state and the per-state
 * counters in queue.QueueNow after each record. Every step asserts the whole counter set, so a
 * transition that counts the agent in two states, or in none, fails. LoggedOut is expected to stay
 * at the queue's agent count minus one throughout, because only this agent logs in. Only the first
 * test calls TMSTestSetup and turns off ringing calculation before injecting records.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using NUnit.Mocks;
using Rhino.Mocks.Constraints;
using NUnit.Framework.Constraints;
using jaltaRen.BAL.DataAnalysis;
using Rhino.Mocks;
using jaltaRen.Configuration;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	public partial class TestAgentStateChanges:StatisticTesterBase
	{
		/// <summary>
		/// Walks ringing, an ACD answer on the queue, a second ACD answer with no queue, worktimer,
		/// and worktimer removal, checking counters after each step.
		/// </summary>
		[Test]
		public void TestAnswerACDWithRingingAndWorkTimerWIthSecondAnswerACDNoQueue()
		{
			TMSTestSetup();

			// The as cast yields null when media "1" is not a VoiceMediaServer, so the IsNotNull
			// assert stops the test before setting CalcRinging would throw.
			VoiceMediaServer mediaServer = m_stats.Media["1"] as VoiceMediaServer;
			Assert.IsNotNull(mediaServer);
			// With ringing calculation off, the asserts after the ringing record expect the agent
			// still Idle, with an Idle count of 1 and nothing else counted.
			mediaServer.CalcRinging = false;
			// Logging the agent in on extn first moves it out of LoggedOut, which is why every
			// LoggedOut check is Agents.Count - 1.
			InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID,agent.ID,0));
			InjectRecord("1",sim.CreateACDRinging(DateTime.Now,queue.ID,agent.ID, 0));

			Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			// For example, a queue with 3 agents expects 2 logged out, since only this agent
			// logged in.
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);

			// The ACD answer moves the agent from Idle to ACD. DevicesAvailable stays 1, so an
			// agent on an ACD call still counts as available.
			InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID, agent.ID,0));

			Assert.AreEqual(AgentStates.ACD, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);

			// This second ACD answer names extn.ID instead of queue.ID. The counters must not
			// change, so ACD stays at 1 rather than counting the agent twice.
			InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, extn.ID, agent.ID, 0));

			Assert.AreEqual(AgentStates.ACD, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(1, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);

			// After the answer with no queue, the agent must still be tied to the queue from the
			// first answer.
			Assert.AreEqual(queue.ID,agent.AssocQueue.ID);

			// Worktimer is the only state in this file that drops DevicesAvailable to 0. The agent
			// moves into the Worktimer count and UnavailableCount becomes 1.
			InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID, agent.ID,0));

			Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState());
			Assert.AreEqual(0, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual(1, queue.QueueNow.Worktimer.Count);
			// The cast makes AreEqual compare two ints instead of an int and UnavailableCount's
			// own type.
			Assert.AreEqual(1,(int) queue.QueueNow.UnavailableCount);
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);

			// Removing the worktimer returns the agent to Idle and restores both DevicesAvailable
			// and Idle to 1.
			InjectRecord("1", sim.CreateACDRemoveWorktimer(DateTime.Now, extn.ID, agent.ID,0));

			Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual((queue.Agents.Count-1), queue.QueueNow.LoggedOut.Count);
			
		}

		#region tests
		/// <summary>
		/// Follows the agent through a NonACD call, hold, retrieve and idle without calling
		/// TMSTestSetup.
		/// </summary>
		[Test]
		[Description("Test the agent and queue states when an agent goes on NonACD")]
		public void TestAnswerNonACD()
		{
			InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID,agent.ID,0));
			// Although this record names queue.ID, the expected counters put the agent under
			// NonACD only, with ACD at 0.
			InjectRecord("1", sim.CreateACDAnswerNonACD(DateTime.Now, queue.ID, agent.ID,0));

			Assert.AreEqual(AgentStates.NonACD, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(1, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);
			
			// Hold changes the agent's state to HoldOnNonACD, but the queue still counts it under
			// NonACD and as available.
			InjectRecord("1",sim.CreateACDHold(DateTime.Now,extn.ID,agent.ID, 0));

			Assert.AreEqual(AgentStates.HoldOnNonACD, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(1, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);


			// Retrieving the held call returns the agent to plain NonACD with the same counters.
			InjectRecord("1",sim.CreateACDRetrieveHold(DateTime.Now,extn.ID,agent.ID, 0));

			Assert.AreEqual(AgentStates.NonACD, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(1, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);

			// An idle record with the AfterACD modifier is also expected to clear a NonACD call,
			// leaving the agent Idle and counted in Idle only.
			InjectRecord("1",sim.CreateACDIdle(DateTime.Now,extn.ID,agent.ID, 0, IdleAgentModifier.AfterACD));

			Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);
		}

		/// <summary>
		/// Follows the same hold, retrieve and idle sequence as the NonACD test, but starting from
		/// an outbound call.
		/// </summary>
		[Test]
		[Description("Test agent and queue counter states for when an agent goes on an outbound call")]
		public void TestOutbound()
		{
			InjectRecord("1",sim.CreateACDLogin(DateTime.Now,extn.ID,agent.ID,0));
			// The outbound call names extn.ID, and the agent is counted under Outbound while
			// DevicesAvailable stays 1.
			InjectRecord("1",sim.CreateACDMakeOutbound(DateTime.Now,extn.ID,agent.ID,0));

			// do outbound stuff
			Assert.AreEqual(AgentStates.Outbound, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(1, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);
			
			// Hold on an outbound call gives HoldOnOutbound, while the Outbound count stays 1.
			InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID, agent.ID, 0));
			
			Assert.AreEqual(AgentStates.HoldOnOutbound, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(1, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);

			// Retrieve restores the Outbound state with the counters unchanged.
			InjectRecord("1",sim.CreateACDRetrieveHold(DateTime.Now,extn.ID,agent.ID,0));

			Assert.AreEqual(AgentStates.Outbound, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(1, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);

			// The same AfterACD idle record used after the NonACD call returns the agent to Idle
			// here too.
			InjectRecord("1",sim.CreateACDIdle(DateTime.Now,extn.ID,agent.ID,0,IdleAgentModifier.AfterACD));

			Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());
			Assert.AreEqual(1, queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1, queue.QueueNow.Idle.Count);
			Assert.AreEqual(0, queue.QueueNow.ACD.Count);
			Assert.AreEqual(0, queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0, queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0, queue.QueueNow.DND.Count);
			Assert.AreEqual(0, queue.QueueNow.MKB.Count);
			Assert.AreEqual((queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count);
		}
		#endregion
	}
}
