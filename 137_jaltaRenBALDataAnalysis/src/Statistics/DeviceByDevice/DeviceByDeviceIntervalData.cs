/*
 * Fixes device-by-device stats to a 15-minute interval of the day, keeping its index and start
 * time.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using System;
namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class DeviceByDeviceIntervalData : DeviceByDeviceData, IDeviceByDeviceIntervalData
    {
        private int m_Interval;

        public int Interval { get { return m_Interval; } }

        private DateTime m_IntervalTime;

        public DateTime IntervalTime { get { return m_IntervalTime; } }

        public DeviceByDeviceIntervalData(DateTime time, Device device, Device parent) : base(device, parent)
        {
            // For 10:37:20, 38240 seconds divided by 900 gives interval 42, and the start time is
            // 10:30:00.
            m_Interval = ((int)time.TimeOfDay.TotalSeconds) / 900;
            m_IntervalTime = new DateTime(time.Year, time.Month, time.Day,
                time.Hour, time.Minute - (time.Minute % 15), 0);
        }
    }
}
