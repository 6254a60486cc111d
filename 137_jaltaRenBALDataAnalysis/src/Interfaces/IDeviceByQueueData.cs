/*
 * Interval counters for a device against a queue. They cover ACD calls with duration and total and
 * maximum time to answer, requeues, short and long abandons, and interflows with their times.
 * Offered is read-only; every other counter here is settable.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IDeviceByQueueData: IDeviceByDeviceIntervalData
	{
        int ACDCount { get; set; }
        int ServiceCount { get; set; }
		int ACDDuration { get; set; }		
		int ACDTotalTimeToAns { get; set; }
		int ACDMaxTimeToAns { get; set; }

		int RequeueCount { get; set; }
		int LongAbndCount { get; set; }
		int ShortAbndCount { get; set; }

		int TotalTimeToLongAbnd { get; set; }		
		int MaxTimeToAbnd { get; set; }

		int InterflowCount { get; set; }		
		int TotalTimeToInterflow { get; set; }
		int MaxTimeToInterflow { get; set; }
		int Offered { get; }
	}
}
