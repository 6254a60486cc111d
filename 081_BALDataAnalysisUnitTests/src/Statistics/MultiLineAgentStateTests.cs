using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
	[TestFixture]
	public class MultiLineAgentStateTests : StatisticTesterBase
	{
		#region Public Methods
		/// <summary>
		/// If an agent puts a call on hold and calls someone else, and that third party hangs up the call, in some cases
		/// the agent gets an extra Idle. This test verifies that the agent's primary line doesn't clear
		/// </summary>
		[Test]
		[Description("If an agent puts a call on hold and calls someone else, and that third party hangs up the call, in some cases " +
							"the agent gets an extra Idle. This test verifies that the agent's primary line doesn't clear")]
		public void ExtraIdleOnConsultationCallDoesntClearPrimaryLine()
		{
			InjectRecord("1", sim.CreateRefreshRecord(baseTime));

			InjectRecord("1", sim.CreateACDLogin(baseTime, extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDRinging(baseTime, queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDAnswerACD(baseTime.AddSeconds(1), queue.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDHold(baseTime.AddSeconds(10), extn.ID, agent.ID, 0));
			// The consultation call uses line 2, while the held ACD call stays on line 0.
			InjectRecord("1", sim.CreateACDMakeOutbound(baseTime.AddSeconds(11), extn.ID, agent.ID, 2));
			InjectRecord("1", sim.CreateACDIdle(baseTime.AddSeconds(20), extn.ID, agent.ID, 2, IdleAgentModifier.Terminal));
			// The second terminal idle on line 2 is the extra one; it must not clear the held call
			// on line 0.
			InjectRecord("1", sim.CreateACDIdle(baseTime.AddSeconds(21), extn.ID, agent.ID, 2, IdleAgentModifier.Terminal));

			Assert.AreEqual(AgentStates.ACDHold, agent.GetOverridingState());
		}

		#endregion

		#region Implementation
		public override void PostInit()
		{
			// A fixed 08:00 on the current day keeps every event offset within a single day, well
			// away from midnight.
			baseTime = DateTime.Now.Date.AddHours(8);
		}
		DateTime baseTime;
		#endregion
	}
}
