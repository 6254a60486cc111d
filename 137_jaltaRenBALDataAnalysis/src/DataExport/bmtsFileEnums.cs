/*
 * Filing-type and masking-style enums; MSMQFilingType names every value 0–7, defaulting to
 * ByPeriod.
 */
namespace jaltaRen.BAL.DataAnalysis.DataExport
{
	public enum MSMQFilingType
	{
		ByPeriod,
		Trace,
		LifeCycle,
		BusinessReporterTrace = 3,
		LifeCycleTrace = 4,
		RealTime = 5,
		RealTimeFiling = 6,
		TraceFiling = 7,
	}

	public enum MaskingType
	{
		Zeros,
		Xes,
		Zeros_sameLength,
		Xes_sameLength
	}
}
