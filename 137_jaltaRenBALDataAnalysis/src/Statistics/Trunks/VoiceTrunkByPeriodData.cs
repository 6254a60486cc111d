/*
 * Holds one trunk's statistics for a single interval: counts, seconds and time to answer for ACD,
 * non-ACD and outbound calls, abandon figures, and a busy-minute bit mask. Every setter marks the
 * interval dirty, including the += updates VoiceTrunkIntervalDataMgr uses to accumulate. Flush
 * writes a dirty interval through the statistic manager's voice device stat stream. It clears the
 * dirty flag only when that write reports success, so an unwritten interval stays dirty for the
 * next flush.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Trunks
{
    public class VoiceTrunkByPeriodData : IntervalData
    {
        private int m_ACDCount;
        /// <summary>
        /// Seconds summed by VoiceTrunkIntervalDataMgr from the time each credited ACD record
        /// reports.
        /// </summary>
        private int m_ACDDuration;
        /// <summary>
        /// Includes seconds carried over from earlier requeued, interflowed or unavailable records
        /// on the same trunk, not only this record's own wait.
        /// </summary>
        private int m_ACDTimeToAns;

        private int m_NonACDCount;
        private int m_NonACDDuration;
        private int m_NonACDTimeToAns;

        private int m_OutCount;
        private int m_OutDuration;

        private int m_AbandonCount;
        /// <summary>
        /// Seconds to abandon, likewise including time carried over from earlier requeue, interflow
        /// or unavailable records.
        /// </summary>
        private int m_TimeToAbd;

        /// <summary>
        /// Bit mask of busy minutes in the period. VoiceTrunkIntervalDataMgr ORs in one bit per
        /// minute bin, from 1 for bin 0 to 16384 for bin 14, so a value of 7 means bins 0 to 2 saw
        /// traffic.
        /// </summary>
        private int m_BusyPeak1;

        public override DataTypes Type
        {
            get { return DataTypes.TrunkByPeriodInterval; }
        }

        public int ACDCount
        {
            get { return m_ACDCount; }
            set
            {
                m_ACDCount = value;
                Dirty = true;
            }
        }

        public int ACDDuration
        {
            get { return m_ACDDuration; }
            set
            {
                m_ACDDuration = value;
                Dirty = true;
            }
        }

        public int ACDTimeToAns
        {
            get { return m_ACDTimeToAns; }
            set
            {
                m_ACDTimeToAns = value;
                Dirty = true;
            }
        }

        public int NonACDCount
        {
            get { return m_NonACDCount; }
            set
            {
                m_NonACDCount = value;
                Dirty = true;
            }
        }

        public int NonACDDuration
        {
            get { return m_NonACDDuration; }
            set
            {
                m_NonACDDuration = value;
                Dirty = true;
            }
        }

        public int NonACDTimeToAns
        {
            get { return m_NonACDTimeToAns; }
            set
            {
                m_NonACDTimeToAns = value;
                Dirty = true;
            }
        }

        public int OutCount
        {
            get { return m_OutCount; }
            set
            {
                m_OutCount = value;
                Dirty = true;
            }
        }

        public int OutDuration
        {
            get { return m_OutDuration; }
            set
            {
                m_OutDuration = value;
                Dirty = true;
            }
        }

        public int AbandonCount
        {
            get { return m_AbandonCount; }
            set
            {
                m_AbandonCount = value;
                Dirty = true;
            }
        }

        public int TimeToAbd
        {
            get { return m_TimeToAbd; }
            set
            {
                m_TimeToAbd = value;
                Dirty = true;
            }
        }

        public int BusyPeak1
        {
            get { return m_BusyPeak1; }
            set
            {
                m_BusyPeak1 = value;
                Dirty = true;
            }
        }

        public VoiceTrunkByPeriodData(Trunk trunk, DateTime time)
            :base(time,trunk)
        {
                            
        }

        public override bool Flush()
        {
            if (base.Flush() == false) return false;
            if (Dirty)
            {
                // With no stream the interval stays dirty and Flush still returns true.
                if (this.Device.StatisticManager.VoiceDeviceStatStream != null)
                {
                    if (this.Device.StatisticManager.VoiceDeviceStatStream.UpdateTrunkByPeriodStats(this))
                    {
                        this.Dirty = false;
                    }
                }
            }
            return true;
        }
    }
}
