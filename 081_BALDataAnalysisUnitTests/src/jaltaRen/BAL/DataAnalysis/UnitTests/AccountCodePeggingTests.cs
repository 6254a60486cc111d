/*
 * Fixture built on the shared statistics test base; so far it holds only a helper that reaches an
 * agent's per-interval data.
 */
using System;
using NUnit.Framework;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using GlobalStats=jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	[TestFixture]
	public class AccountCodePeggingTests : StatisticTesterBase
	{
		#region helpers

		/// <summary>
		/// Reads the private m_IntervalData field of the base fixture's agent by reflection.
		/// Returns the interval for the given start time and fails the test rather than returning
		/// null.
		/// </summary>
		private VoiceAgentInterval GetInterval(DateTime intervalStartTime)
		{
			// The as cast yields null when the value is not a VoiceAgentIntervalDataMgr, and the
			// assert turns that into a failure.
			VoiceAgentIntervalDataMgr mgr = TypeUtil.GetFieldValue(agent, "m_IntervalData") as VoiceAgentIntervalDataMgr;
			Assert.IsNotNull(mgr);

			VoiceAgentInterval ival = mgr.GetCreateAgentInterval(intervalStartTime);
			Assert.IsNotNull(ival);

			return ival;
		}

		#endregion
	}
}
