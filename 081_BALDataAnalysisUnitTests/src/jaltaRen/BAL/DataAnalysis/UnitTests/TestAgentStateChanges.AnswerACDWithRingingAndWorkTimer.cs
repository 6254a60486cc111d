/*
 * Drives one agent through login, ringing, answer, hold, retrieve, work timer and work-timer
 * removal by feeding simulated records into media server "1". After each record it checks the
 * agent's overriding state and how the queue's current snapshot spreads devices over the Idle,
 * ACD, NonACD, Outbound, DND, MKB and LoggedOut buckets. The sequence runs twice, first with
 * ringing calculation off and then on, so the only expected differences sit in the ringing step.
 * The records reuse the shared sim, extn, agent and queue fields, so they must be injected in this
 * order for each expected state to hold.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	[TestFixture]
	public partial class TestAgentStateChanges : StatisticTesterBase
	{
		/// <summary>
		/// Checks that a ringing ACD call changes the agent's state only when the voice media
		/// server calculates ringing, and that the rest of the call cycle matches in both modes.
		/// </summary>
		[Test]
		public void TestAnswerACDWithRingingAndWorkTimer()
		{
			// The as cast yields null if media server "1" is not a VoiceMediaServer, so the
			// assertion below stops the test before CalcRinging is set on a null reference.
			Statistics.VoiceMediaServer v = ((DeviceMgr) this.m_stats).Media[ "1" ] as Statistics.VoiceMediaServer;
			Assert.IsNotNull(v);
			// With ringing calculation off, the ringing record below is expected to leave the
			// agent Idle.
			v.CalcRinging = false;
			// Login uses the extension ID while ringing and answer use the queue ID; both records
			// target media server "1", the same one whose flag was just set.
			InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID , agent.ID , 0));
			InjectRecord("1", sim.CreateACDRinging(DateTime.Now, queue.ID , agent.ID , 0));
		
			
			// Ringing is ignored here, so the agent counts once in Idle and once in
			// DevicesAvailable, with ACD still empty.
			Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());
			Assert.AreEqual(1,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1,queue.QueueNow.Idle.Count);
			Assert.AreEqual(0,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			// Only this agent is logged in, so every other queue agent stays logged out; with 3
			// agents in the queue, LoggedOut must hold 2.
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);
			
			// Answering moves the agent from the Idle bucket to the ACD bucket while
			// DevicesAvailable stays at 1.
			InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID , agent.ID , 0));

			Assert.AreEqual(AgentStates.Busy, agent.GetOverridingState());
			Assert.AreEqual(1,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0,queue.QueueNow.Idle.Count);
			Assert.AreEqual(1,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);

			// Hold reports the Hold state but keeps the agent counted under ACD, so every queue
			// count stays as it was after answering.
			InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID , agent.ID , 0));

			Assert.AreEqual(AgentStates.Hold, agent.GetOverridingState());
			Assert.AreEqual(1,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0,queue.QueueNow.Idle.Count);
			Assert.AreEqual(1,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);

			InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID , agent.ID , 0));

			Assert.AreEqual(AgentStates.Busy, agent.GetOverridingState());
			Assert.AreEqual(1,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0,queue.QueueNow.Idle.Count);
			Assert.AreEqual(1,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);

			// Once the work timer starts, the agent leaves every listed bucket, including
			// DevicesAvailable, but is still not counted as logged out.
			InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID , agent.ID , 0));

			Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState());
			Assert.AreEqual(0,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0,queue.QueueNow.Idle.Count);
			Assert.AreEqual(0,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);

			// Removing the work timer returns the agent to Idle, restoring the counts seen right
			// after the first login.
			InjectRecord("1", sim.CreateACDRemoveWorktimer(DateTime.Now, extn.ID , agent.ID , 0));

			Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());
			Assert.AreEqual(1,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1,queue.QueueNow.Idle.Count);
			Assert.AreEqual(0,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);

			// The second pass repeats the same records with ringing calculation switched on.
			v.CalcRinging = true;
			// The agent is already Idle from the first pass, and the counts checked after ringing
			// show that this repeated login adds no second available device.
			InjectRecord("1", sim.CreateACDLogin(DateTime.Now, extn.ID , agent.ID , 0));
			InjectRecord("1", sim.CreateACDRinging(DateTime.Now, queue.ID , agent.ID , 0));

			// With ringing calculated, the agent now reports Ringing instead of Idle.
			Assert.AreEqual(AgentStates.Ringing, agent.GetOverridingState());
			Assert.AreEqual(1,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0,queue.QueueNow.Idle.Count);
			// A ringing agent counts under ACD, not Idle, so the Idle and ACD counts swap compared
			// with the first pass.
			Assert.AreEqual(1,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);
			
			InjectRecord("1", sim.CreateACDAnswerACD(DateTime.Now, queue.ID , agent.ID , 0));

			Assert.AreEqual(AgentStates.Busy, agent.GetOverridingState());
			Assert.AreEqual(1,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0,queue.QueueNow.Idle.Count);
			Assert.AreEqual(1,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);

			InjectRecord("1", sim.CreateACDHold(DateTime.Now, extn.ID , agent.ID , 0));

			Assert.AreEqual(AgentStates.Hold, agent.GetOverridingState());
			Assert.AreEqual(1,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0,queue.QueueNow.Idle.Count);
			Assert.AreEqual(1,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);

			InjectRecord("1", sim.CreateACDRetrieveHold(DateTime.Now, extn.ID , agent.ID , 0));

			Assert.AreEqual(AgentStates.Busy, agent.GetOverridingState());
			Assert.AreEqual(1,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0,queue.QueueNow.Idle.Count);
			Assert.AreEqual(1,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);

			// From answer onward the expected states and counts match the first pass exactly, so
			// ringing calculation only changes the pre-answer step.
			InjectRecord("1", sim.CreateACDWorktimer(DateTime.Now, extn.ID , agent.ID , 0));

			Assert.AreEqual(AgentStates.Worktimer, agent.GetOverridingState());
			Assert.AreEqual(0,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(0,queue.QueueNow.Idle.Count);
			Assert.AreEqual(0,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);

			InjectRecord("1", sim.CreateACDRemoveWorktimer(DateTime.Now, extn.ID , agent.ID , 0));

			// The cycle ends back in Idle with one available device, the same end state as the
			// first pass.
			Assert.AreEqual(AgentStates.Idle, agent.GetOverridingState());
			Assert.AreEqual(1,queue.QueueNow.DevicesAvailable.Count);
			Assert.AreEqual(1,queue.QueueNow.Idle.Count);
			Assert.AreEqual(0,queue.QueueNow.ACD.Count);
			Assert.AreEqual(0,queue.QueueNow.NonACD.Count);
			Assert.AreEqual(0,queue.QueueNow.Outbound.Count);
			Assert.AreEqual(0,queue.QueueNow.DND.Count);
			Assert.AreEqual(0,queue.QueueNow.MKB.Count);
			Assert.AreEqual(queue.Agents.Count-1 ,queue.QueueNow.LoggedOut.Count);
		
		}
	}
}
