/*
 * Checks that an extension's current state, once an ACD idle record puts it in Idle, stays Idle in
 * both its available and event state after a refresh record is injected.
 */
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using System;

namespace BAL.DataAnalysis.UnitTests.Statistics.Extension
{
	[TestFixture]
	internal class VoiceExtnNowTests : StatisticTesterBase
	{
		[Test]
		public void ExtensionStateNotChangedAfterMidnight()
		{
			DateTime time;
			time = DateTime.Now.Date.AddHours(8);

			String str1 = sim.CreateACDIdle(time.AddSeconds(5), extn.ID, agent.ID, 0, IdleAgentModifier.Default);
			base.InjectRecord("1",str1);
									
			// The refresh is stamped a full day after the idle record at 08:00:05, so it falls
			// past midnight.
			String str2 = sim.CreateRefreshRecord(time.AddDays(1));
			base.InjectRecord("1",str2);

			Assert.AreEqual(AgentAvailableState.Idle, extn.ExtensionNow.AvailableState);
			Assert.AreEqual(AgentStates.Idle, extn.ExtensionNow.EventState);
		}
	}
}
