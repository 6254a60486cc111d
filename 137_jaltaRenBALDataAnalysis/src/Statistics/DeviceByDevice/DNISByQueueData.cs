/*
 * Manages the interval records for one DNIS and one queue. It checks on construction that the
 * primary device is a DNIS of the StatsDNIS kind, and it overrides the interval factory so that
 * each interval bucket the base manager creates is a DNISByQueueInterval for the same DNIS and
 * queue pair.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class DNISByQueueData : DeviceByDeviceIntervalMgr
    {
        private StatsDNIS m_DNIS;

        public override DataTypes Type
        {
            get { return DataTypes.DNISByQueue; }

        }

        public DNISByQueueData(Device dnis, Device queue)
            : base(dnis, queue)
        {
            if (DeviceTypes.DNIS != dnis.Type)
            {
                throw new Exception("DNIS Device passed in is not a DNIS");
            }
            m_DNIS = dnis as StatsDNIS;
            if (m_DNIS == null)
            {
                throw new Exception("Cast to DNIS Device Failed");
            }
        }
        protected override IDeviceByDeviceIntervalData CreateIntervalData(DateTime data)
        {
            // The DNIS is passed as the primary device and the queue as the parent, matching the
            // order the interval constructor validates.
            return new DNISByQueueInterval(data, Device, ParentDevice);
        }

    }
}
