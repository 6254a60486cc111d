/*
 * Adds an interval data manager and a device-by-device data manager to the DNIS digits device; the
 * constructor builds both for this instance.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DNIS
{
    public class StatsDNIS : DNISDigits
    {
        private DnisIntervalDataMgr m_IntervalData;
        private DeviceByDeviceDataMgr m_DeviceByDevice;

        public StatsDNIS(Guid pKey, MediaServer mediaID, string iD, string name, StatisticMgr deviceMgr) : base(pKey, mediaID, iD, name, deviceMgr)
        {
            IntervalData = new DnisIntervalDataMgr(this);
            DeviceByDevice = new DeviceByDeviceDataMgr(this);
        }

        /// <summary>
        /// Settable, so a manager can be replaced after construction; AgnDNIS null-checks it before
        /// resetting.
        /// </summary>
        public DnisIntervalDataMgr IntervalData
        {
            get { return m_IntervalData; }
            set { m_IntervalData = value; }
        }

        public DeviceByDeviceDataMgr DeviceByDevice
        {
            get { return m_DeviceByDevice; }
            set { m_DeviceByDevice = value; }
        }
    }
}
