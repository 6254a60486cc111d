/*
 * Extends the menu-layer device with statistics. IQ SMDR records credited to it update the
 * per-period layer totals and, when the record names an exit code, the exit-code-by-layer totals.
 * Flush writes both sets of totals for the current ACD time of the layer's media.
 */
using System;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Sequencer;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer
{
    public class StatisticsIQLayer : IQLayer
    {
        /// <summary>
        /// Per-period layer counts, keyed by record time.
        /// </summary>
        private StatisticsIQLayerDataMgr m_IntervalData;
        /// <summary>
        /// Per exit-code totals for this layer, credited under the record's ExitCode device.
        /// </summary>
        private DeviceByDeviceDataMgr m_DeviceByDevice;

        public StatisticsIQLayer(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            m_IntervalData = new StatisticsIQLayerDataMgr(this);
            m_DeviceByDevice = new DeviceByDeviceDataMgr(this);
        }

        /// <summary>
        /// Returns false only when the base device rejects the record; otherwise it returns true,
        /// even for non-IQ records or a failed interval credit.
        /// </summary>
        public override bool CreditDevice(IRecord record)
        {
            if (false == base.CreditDevice(record)) return false;

            if (record.IsIQSMDR())
            {
                m_IntervalData.CreditInterval(record);

                IQSMDRRecord iqsmdrRecord = record as IQSMDRRecord;
                if ((iqsmdrRecord != null) && (iqsmdrRecord.ExitCode != null))
                {
                    m_DeviceByDevice.Credit(iqsmdrRecord.ExitCode, record);
                }
            }

            return true;
        }


        public override bool Flush()
        {
            if (false == base.Flush()) return false;

            // Both managers flush against the same interval time, which the statistic manager
            // gives for this device's media ID.
            DateTime intervalTime = this.StatisticManager.GetACDTimeByMedia(GetMediaID());

            if (m_DeviceByDevice != null)
            {
                m_DeviceByDevice.Flush(intervalTime);
            }

            if (m_IntervalData != null)
            {
                m_IntervalData.Flush(intervalTime);
            }

            return true;
        }

    }
}
