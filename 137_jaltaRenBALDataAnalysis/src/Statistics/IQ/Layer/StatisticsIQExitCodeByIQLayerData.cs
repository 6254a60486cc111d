/*
 * Manages per-interval statistics for one exit-code device within one menu-layer device, and
 * creates a StatisticsIQExitCodeByIQLayerInterval whenever the base manager needs a new interval.
 */
using System;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer
{
    public class StatisticsIQExitCodeByIQLayerData : DeviceByDeviceIntervalMgr
    {
        public override DataTypes Type
        {
            get { return DataTypes.IQExitCodeByIQLayer; }
        }

        /// <summary>
        /// Rejects any pair that is not an exit code and a menu node; the base constructor has
        /// already run by the time these checks throw.
        /// </summary>
        public StatisticsIQExitCodeByIQLayerData(Device exitCode, Device layer)
            : base(exitCode, layer)
        {
            if (exitCode.Type != DeviceTypes.iQueueMenuExitCode) throw new ArgumentException("exit Code must be of type iQueueMenuExitCode", "exitCode");
            if (layer.Type != DeviceTypes.iQueueMenuNode) throw new ArgumentException("layer must be of type iQueueMenuNode", "layer");
        }

        /// <summary>
        /// The interval's constructor repeats the type checks, so Device must be the exit code and
        /// ParentDevice the layer.
        /// </summary>
        protected override IDeviceByDeviceIntervalData CreateIntervalData(DateTime data)
        {
            return new StatisticsIQExitCodeByIQLayerInterval(data, this.Device, this.ParentDevice);
        }
    }
}
