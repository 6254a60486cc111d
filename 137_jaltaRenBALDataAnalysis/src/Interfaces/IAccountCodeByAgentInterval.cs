/*
 * Interval totals per account code and agent: ACD call count and combined duration.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IAccountCodeByAgentInterval : IDeviceByDeviceIntervalData
	{
		int ACDCount { get; set; }
		int ACDDuration { get; set; }
	}
}
