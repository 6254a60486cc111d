/*
 * Manages the per-interval statistics for one queue, ANI and DNIS combination. The queue and DNIS
 * go to the base manager, the ANI is kept here, and each new interval gets a
 * QueueByANIByDNISIntervalData built from all three.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Interfaces;

    public class QueueByANIByDNISData : DeviceByDeviceIntervalMgr
    {
        protected Device m_ANI;

        public QueueByANIByDNISData(Device queue, Device ANI, Device DNIS)
            : base(queue, DNIS)
        {
            m_ANI = ANI;
        }

        /// <summary>
        /// Creates interval data for from the produced device by device information.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns></returns>
        protected override IDeviceByDeviceIntervalData CreateIntervalData(DateTime time)
        {
            // If Device is not a Queue, the as-cast yields null and the interval data constructor
            // throws ArgumentNullException.
            IDeviceByDeviceIntervalData idata = new QueueByANIByDNISIntervalData(time, Device as Queue, m_ANI, ParentDevice);
            return idata;
        }

        public override DataTypes Type
        {
            get { return DataTypes.QueueByANIByDNIS; }
        }
    }

}
