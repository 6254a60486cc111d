using System;
using NUnit.Framework;
using NUnit.Framework.Constraints;
using Rhino.Mocks;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	/// <summary>
	/// UnitTests for testing VisualCallManagement statistects
	/// </summary>
	public partial class TestAgentStateChanges : StatisticTesterBase
	{
		/// <summary>
		/// Tests removing the workimer without ever starting the worktimer
		/// </summary>
		[Test]
		public void TestRemoveWorktimerButNoStartWithTMS()
		{
			TMSTestSetup();

			VoiceMediaServer vpilmedia = (m_stats.Media[ "1" ] as VoiceMediaServer);
			Assert.IsNotNull( vpilmedia );
			vpilmedia.CalcRinging = false;

			InjectRecord( "1", sim.CreateACDLogin( DateTime.Now, extn.ID, agent.ID, 0 ) );
			InjectRecord( "1", sim.CreateACDRinging( DateTime.Now, queue.ID, agent.ID, 0 ) );
			
			Assert.AreEqual( AgentStates.Alerting, agent.GetOverridingState() );
			Assert.AreEqual( 1, queue.QueueNow.DevicesAvailable.Count );
			Assert.AreEqual( 1, queue.QueueNow.Idle.Count );
			Assert.AreEqual( 0, queue.QueueNow.ACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.NonACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.Outbound.Count );
			Assert.AreEqual( 0, queue.QueueNow.DND.Count );
			Assert.AreEqual( 0, queue.QueueNow.MKB.Count );
			Assert.AreEqual( (queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count );

			InjectRecord( "1", sim.CreateACDAnswerACD( DateTime.Now, queue.ID, agent.ID, 0 ) );

			Assert.AreEqual( AgentStates.ACD, agent.GetOverridingState() );
			Assert.AreEqual( 1, queue.QueueNow.DevicesAvailable.Count );
			Assert.AreEqual( 0, queue.QueueNow.Idle.Count );
			Assert.AreEqual( 1, queue.QueueNow.ACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.NonACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.Outbound.Count );
			Assert.AreEqual( 0, queue.QueueNow.DND.Count );
			Assert.AreEqual( 0, queue.QueueNow.MKB.Count );
			Assert.AreEqual( (queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count );

			InjectRecord( "1", sim.CreateACDRemoveWorktimer( DateTime.Now, extn.ID, agent.ID, 0 ) );

			Assert.AreEqual( AgentStates.ACD, agent.GetOverridingState() );
			Assert.AreEqual( 1, queue.QueueNow.DevicesAvailable.Count );
			Assert.AreEqual( 0, queue.QueueNow.Idle.Count );
			Assert.AreEqual( 1, queue.QueueNow.ACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.NonACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.Outbound.Count );
			Assert.AreEqual( 0, queue.QueueNow.DND.Count );
			Assert.AreEqual( 0, queue.QueueNow.MKB.Count );
			Assert.AreEqual( (queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count );

			InjectRecord( "1", sim.CreateACDWorktimer( DateTime.Now, extn.ID, agent.ID, 0 ) );
			InjectRecord( "1", sim.CreateACDRemoveWorktimer( DateTime.Now, extn.ID, agent.ID, 0 ) );
			InjectRecord( "1", sim.CreateACDRinging( DateTime.Now, "P200", agent.ID, 0 ) );

			Assert.AreEqual( AgentStates.Alerting, agent.GetOverridingState() );
			Assert.AreEqual( 1, queue.QueueNow.DevicesAvailable.Count );
			Assert.AreEqual( 1, queue.QueueNow.Idle.Count );
			Assert.AreEqual( 0, queue.QueueNow.ACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.NonACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.Outbound.Count );
			Assert.AreEqual( 0, queue.QueueNow.DND.Count );
			Assert.AreEqual( 0, queue.QueueNow.MKB.Count );
			Assert.AreEqual( (queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count );

			InjectRecord( "1", sim.CreateACDAnswerACD( DateTime.Now, "P200", agent.ID, 0 ) );

			Assert.AreEqual( AgentStates.ACD, agent.GetOverridingState() );
			Assert.AreEqual( 1, queue.QueueNow.DevicesAvailable.Count );
			Assert.AreEqual( 0, queue.QueueNow.Idle.Count );
			Assert.AreEqual( 0, queue.QueueNow.ACD.Count );
			Assert.AreEqual( 1, queue.QueueNow.NonACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.Outbound.Count );
			Assert.AreEqual( 0, queue.QueueNow.DND.Count );
			Assert.AreEqual( 0, queue.QueueNow.MKB.Count );
			Assert.AreEqual( (queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count );
		}


		/// <summary>
		/// Tests for the agent having two shift times
		///		The morning Avaya items happen to be out of order so this test should ensure that nothing gets screwed up.
		/// </summary>
		[Test]
		public void TestTwoShiftAnswerACD()
		{
			//	call through the answer call state.
			TestAnswerACD();

			//	establish the agent is logged out
			InjectRecord( "1", sim.CreateACDLogout( DateTime.Now, extn.ID, agent.ID, 0 ) );

			//	login again
			InjectRecord( "1", sim.CreateACDLogin( DateTime.Now, "1500", agent.ID, 0 ) );

			//	answer the 2nd ACD call
			InjectRecord( "1", sim.CreateACDAnswerACD( DateTime.Now, queue.ID, agent.ID, 0 ) );
			
			//	check the states
			Assert.AreEqual( AgentStates.ACD, agent.GetOverridingState() );
			Assert.AreEqual( 1, queue.QueueNow.DevicesAvailable.Count );
			Assert.AreEqual( 0, queue.QueueNow.Idle.Count );
			Assert.AreEqual( 1, queue.QueueNow.ACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.NonACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.Outbound.Count );
			Assert.AreEqual( 0, queue.QueueNow.DND.Count );
			Assert.AreEqual( 0, queue.QueueNow.MKB.Count );
			Assert.AreEqual( (queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count );

			//	send the hold from the morning shift finally
			InjectRecord( "1", sim.CreateACDHold( DateTime.Now, "1500", agent.ID, 0 ) );

			//	check the agent is still on hold
			Assert.AreEqual( AgentStates.Hold, agent.GetOverridingState() );
			Assert.AreEqual( 1, queue.QueueNow.DevicesAvailable.Count );
			Assert.AreEqual( 0, queue.QueueNow.Idle.Count );
			Assert.AreEqual( 1, queue.QueueNow.ACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.NonACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.Outbound.Count );
			Assert.AreEqual( 0, queue.QueueNow.DND.Count );
			Assert.AreEqual( 0, queue.QueueNow.MKB.Count );
			Assert.AreEqual( (queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count );

			//	retrieve the call from hold
			InjectRecord( "1", sim.CreateACDRetrieveHold( DateTime.Now, "1500", agent.ID, 0 ) );

			//	check the agent states
			Assert.AreEqual( AgentStates.ACD, agent.GetOverridingState() );
			Assert.AreEqual( 1, queue.QueueNow.DevicesAvailable.Count );
			Assert.AreEqual( 0, queue.QueueNow.Idle.Count );
			Assert.AreEqual( 1, queue.QueueNow.ACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.NonACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.Outbound.Count );
			Assert.AreEqual( 0, queue.QueueNow.DND.Count );
			Assert.AreEqual( 0, queue.QueueNow.MKB.Count );
			Assert.AreEqual( (queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count );

			//	send the remainder of the original shift time
			InjectRecord( "1", sim.CreateACDIdle( DateTime.Now, "1500", agent.ID, 0, IdleAgentModifier.Other ) );

			//	check the agent states
			Assert.AreEqual( AgentStates.Alerting, agent.GetOverridingState() );
			Assert.AreEqual( 1, queue.QueueNow.DevicesAvailable.Count );
			Assert.AreEqual( 1, queue.QueueNow.Idle.Count );
			Assert.AreEqual( 0, queue.QueueNow.ACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.NonACD.Count );
			Assert.AreEqual( 0, queue.QueueNow.Outbound.Count );
			Assert.AreEqual( 0, queue.QueueNow.DND.Count );
			Assert.AreEqual( 0, queue.QueueNow.MKB.Count );
			Assert.AreEqual( (queue.Agents.Count - 1), queue.QueueNow.LoggedOut.Count );
		}
	}
}
