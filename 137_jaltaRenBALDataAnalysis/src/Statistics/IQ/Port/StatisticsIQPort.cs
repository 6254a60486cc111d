/*
 * Extends the queue port device with per-interval statistics: IQ SMDR records that the base device
 * accepts are credited to its interval manager, and Flush writes pending intervals for the current
 * ACD time of its media.
 */
using System;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IQ.Port
{
    public class StatisticsIQPort : IQPort
    {
        private StatisticsIQPortDataMgr m_IntervalMgr;
        private string m_LastCallID;

        public string LastCallID
        {
            get { return m_LastCallID; }
            set { m_LastCallID = value; }
        }

        public StatisticsIQPort(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            m_IntervalMgr = new StatisticsIQPortDataMgr(this);
        }

        /// <summary>
        /// Returns false only when the base device rejects the record; a failed interval credit is
        /// not reported.
        /// </summary>
        public override bool CreditDevice(IRecord record)
        {
            if (false == base.CreditDevice(record)) return false;

            if (record.IsIQSMDR())
            {
                m_IntervalMgr.CreditInterval(record);
            }

            return true;
        }

        public override bool Flush()
        {
            if (false == base.Flush()) return false;

            // The flush time comes from the statistic manager, looked up by this port's media ID.
            DateTime intervalTime = this.StatisticManager.GetACDTimeByMedia(GetMediaID());

            if (m_IntervalMgr != null)
            {
                m_IntervalMgr.Flush(intervalTime);
            }

            return true;
        }

    }
}
