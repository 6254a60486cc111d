/*
 * Interval totals per DND code and agent: DND count and combined duration.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IDNDCodeByAgentInterval : IDeviceByDeviceIntervalData
	{
		int DNDCount { get; set; }
		int DNDDuration { get; set; }		
	}
}
