/*
 * Interval totals per make busy code and agent: count and combined duration.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IMakeBusyCodeByAgentInterval : IDeviceByDeviceIntervalData
	{
		int MkBCount { get; set; }
		int MkBDuration { get; set; }
	}
}
