/*
 * Adds an interval number and an interval timestamp to per-device data, for time-bucketed
 * statistics.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Devices;


namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IDeviceByDeviceIntervalData : IDeviceByDeviceData
	{
		int Interval { get; }
		DateTime IntervalTime { get;  }
	}
}
