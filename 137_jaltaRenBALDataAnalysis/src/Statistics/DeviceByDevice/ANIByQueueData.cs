/*
 * Ties an ANI device to a queue and supplies per-interval statistics for the pair: the interval
 * manager base calls CreateIntervalData, which builds an ANIByQueueInterval for the given time
 * from both devices.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.DataAccess;
using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class ANIByQueueData : DeviceByDeviceIntervalMgr
    {
        
        public override DataTypes Type => DataTypes.ANIByQueue;

        public ANIByQueueData(Device ani, Device queue) : base(ani, queue)
        {
            if (DeviceTypes.ANI != ani.Type)
            {
                throw new Exception("ANI Device passed in is not a ANI");
            }
        }

        protected override IDeviceByDeviceIntervalData CreateIntervalData(DateTime data)
        {
            return new ANIByQueueInterval(data, Device, ParentDevice);
        }
    }
}
