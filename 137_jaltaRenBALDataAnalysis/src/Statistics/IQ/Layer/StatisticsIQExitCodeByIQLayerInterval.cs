/*
 * Holds one interval's peg count and total call seconds for an exit code within a menu layer.
 * Credit adds each IQ SMDR record once to PegCount and adds its total call seconds to Duration,
 * and Flush writes the pair through the voice statistics stream.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer
{
    using System;

    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Sequencer;
    using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;

    public class StatisticsIQExitCodeByIQLayerInterval : DeviceByDeviceIntervalData
    {
        private int m_PegCount = 0;
        private int m_Duration = 0;

        public int PegCount
        {
            get { return m_PegCount; }
            set { m_PegCount = value; this.Dirty = true; }
        }

        public int Duration
        {
            get { return m_Duration; }
            set { m_Duration = value; this.Dirty = true; }
        }

        public override DataTypes Type
        {
            get { return DataTypes.IQExitCodeByIQLayer; }
        }

        /// <summary>
        /// Dirty is cleared before the write, whatever the outcome; UpdateIQExitCodeByIQLayer runs
        /// only when base.Flush returns true.
        /// </summary>
        public override bool Flush(DateTime time)
        {
            this.Dirty = false;
            return (base.Flush(time) && Device.StatisticManager.VoiceDeviceStatStream.UpdateIQExitCodeByIQLayer(this));
        }

        /// <summary>
        /// Non-IQ records and records that are not IQSMDRRecord instances return false and leave
        /// the totals unchanged. Example: two records of 30 and 45 seconds give PegCount 2 and
        /// Duration 75.
        /// </summary>
        public override bool Credit(IRecord record)
        {
            if (false == record.IsIQSMDR()) return false;

            IQSMDRRecord iqsmdrRecord = record as IQSMDRRecord;
            if (null == iqsmdrRecord) return false;

            PegCount++;
            Duration += iqsmdrRecord.Parser.CallDurationTotalSecs;

            return true;
        }


        /// <summary>
        /// Throws ArgumentException when exitCode is not an iQueueMenuExitCode or layer is not an
        /// iQueueMenuNode.
        /// </summary>
        public StatisticsIQExitCodeByIQLayerInterval(DateTime intervalTime, Device exitCode, Device layer)
            : base(intervalTime, exitCode, layer)
        {
            if (exitCode.Type != DeviceTypes.iQueueMenuExitCode) throw new ArgumentException("exit Code must be of type iQueueMenuExitCode", "exitCode");
            if (layer.Type != DeviceTypes.iQueueMenuNode) throw new ArgumentException("layer must be of type iQueueMenuNode", "layer");
        }

    }
}
