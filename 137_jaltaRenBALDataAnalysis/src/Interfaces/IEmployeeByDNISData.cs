/*
 * Per-employee counters for a DNIS: ACD and non-ACD calls with durations and total time to answer.
 * Offered alone is read-only.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IEmployeeByDNISData : IDeviceByDeviceData
	{
		int ACDCount {get;set;}
		int ACDDuration {get;set;}	
		int NonACDCount {get;set;}
		int NonACDDuration {get;set;}
		int Offered {get;}
		int ACDTotalTimeToAnswer {get;set;}
		int NonACDTotalTimeToAnswer {get;set;}
		
	}
}
