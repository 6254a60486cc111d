/*
 * Manages interval data that pairs an account code with a multimedia queue. The constructor checks
 * both device types, and the factory builds the matching interval objects.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    using System;

    internal class MCCAccountCodeByQueueDataMgr : DeviceByDeviceIntervalMgr
    {
        public override DataTypes Type
        {
            get { return DataTypes.MCCDeviceByDevice; }
        }

        public MCCAccountCodeByQueueDataMgr(Device accCode, Device queue)
            : base(accCode, queue)
        {
            // The base constructor has already run before these checks, and each failure throws a
            // plain Exception.
            if ((DeviceTypes.Queue != queue.Type))
            {
                throw new Exception("Queue Device passed in is not a Queue");
            }

            MCCQueue mccQueue = queue as MCCQueue;
            if (mccQueue == null)
            {
                throw new Exception("Cast to MCCQueue Device Failed");
            }

            if ((DeviceTypes.AccountCode != accCode.Type))
            {
                throw new Exception("AccountCode Device passed in is not an AccountCode");
            }
        }

        protected override IDeviceByDeviceIntervalData CreateIntervalData(System.DateTime data)
        {
            // Each new interval gets this manager's Device and ParentDevice, and its own
            // constructor checks their types again.
            return new MCCAccountCodeByQueueIntervalData(data, this.Device, this.ParentDevice);
        }
    }
}
