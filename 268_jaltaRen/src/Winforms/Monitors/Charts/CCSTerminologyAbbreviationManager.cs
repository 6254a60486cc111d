/*
 * Chart x-axis interval kinds, and a chart state holding the chosen kind, hours, interval count
 * and fixed start time.
 */
namespace jaltaRen.WinForms.Monitors.Charts
{
	public enum eXAxisIntervalType
	{
		VariableTime = 0,
		FixedTime = 1,
		Interval = 2
	}

	public interface IByPeriodChartMonitorState
	{
		eXAxisIntervalType IntervalType { get; set; }
		int HoursToChart { get; set; }

		int IntervalsToChart { get; set; }
		System.DateTime FixedStartTime { get; set; }
	}
}
