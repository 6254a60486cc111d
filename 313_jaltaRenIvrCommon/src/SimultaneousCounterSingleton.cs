/*
 * Shares one process-wide ThresholdCounter, capped at 20 simultaneous audit executions and created
 * by the static field initializer.
 */
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Utils;
namespace jaltaRen.Ivr.Common
{
	internal class SimultaneousCounterSingleton
	{
		private const int cMaxSimultaneousAuditExecutions = 20;
		static private ThresholdCounter m_instance = new ThresholdCounter(cMaxSimultaneousAuditExecutions);

		static internal ThresholdCounter Instance
		{
			get { return m_instance; }
		}
	}
}
