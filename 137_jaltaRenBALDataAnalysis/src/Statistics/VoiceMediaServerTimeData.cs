/*
 * Holds a media server's latest ACD and SMDR record times for the statistic manager and counts how
 * often they change. Setting SMDRTime always marks the data dirty. ACDTime does so only when the
 * manager's call tracking exists and is in realtime mode. Each dirty mark increments rtDirtyCount;
 * Flush always returns false and Valid is always true.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public class VoiceMediaServerTimeData : IData
    {
        protected bool m_IsDirty;
        protected DateTime m_ACDTime;
        protected DateTime m_SMDRTime;
        /// <summary>
        /// Starts at -1, so the first dirty mark brings it to 0.
        /// </summary>
        protected long m_rtDirtyCount = -1;
        private StatisticMgr m_statisticMgr;

        public DateTime ACDTime
        {
            get
            {
                return m_ACDTime;
            }
            set
            {
                m_ACDTime = value;
                if (m_statisticMgr.CallTracking != null && m_statisticMgr.CallTracking.Realtime)
                {
                    Dirty = true;
                }
            }
        }

        public DateTime SMDRTime
        {
            get
            {
                return m_SMDRTime;
            }
            set
            {
                m_SMDRTime = value;
                Dirty = true;
            }
        }

        public bool Dirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                // Clearing the flag leaves rtDirtyCount unchanged; only setting it to true
                // increments the count.
                m_IsDirty = value;
                //Per client-side bug Q01532749 we need to set rtDirtyCount=-1 if rtDirtyCount=MAXVALUE
                if (value)
                {
                    // At long.MaxValue the count restarts from -1, so the increment below yields 0
                    // instead of wrapping to long.MinValue.
                    if (long.MaxValue == rtDirtyCount)
                    {
                        m_rtDirtyCount = -1;
                    }
                    System.Threading.Interlocked.Increment(ref m_rtDirtyCount);
                }
            }
        }

        public long rtDirtyCount
        {
            get { return m_rtDirtyCount; }
        }

        public bool Valid
        {
            get { return true; }
            set { /*Nothing To Do*/}
        }

        public VoiceMediaServerTimeData(StatisticMgr statisticMgr)
        {
            m_ACDTime = DateTime.MinValue;
            m_SMDRTime = DateTime.MinValue;
            m_statisticMgr = statisticMgr;
        }

        public DataTypes Type
        {
            get { return DataTypes.Unknown; }
        }

        public bool Flush()
        {
            return false;
        }
    }
}
