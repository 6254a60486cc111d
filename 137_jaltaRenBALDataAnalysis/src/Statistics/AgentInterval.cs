using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    /// <summary>
    /// Agent Interval Data object
    /// simple implementations for the get/set to persist queuing data
    /// </summary>
    public class AgentInterval : IntervalData
    {
        #region Data
        /// <summary>
        /// Counts and durations are plain ints summed for one agent in one interval; repeated +=
        /// can overflow int on very large totals.
        /// </summary>
        private int m_ACDCount;
        private int m_ACDCountWithAccountCode;
        private int m_ACDDuration;
        private int m_ACDTimeToAns;
        private int m_NonACDCount;
        private int m_NonACDDuration;
        private int m_OutCount;
        private int m_ShortOutCount;  
        private int m_OutDuration;
        private int m_AbandonCount;
        private int m_TotalTTAbd;
        private int m_TransInCount;
        private int m_TransOutCount;
        private int m_ConfCount;
        private int m_RequeueCount;
        private int m_InboundAccountCodesCount;
        private int m_OutboundAccountCodesCount;

        // internal call stats
        private int m_InternalACDCount;
        private int m_InternalACDDuration;
        private int m_ExternalACDCount;
        private int m_ExternalACDDuration;
        private int m_InternalNonACDCount;
        private int m_InternalNonACDDuration;       
        private int m_ExternalNonACDCount;
        private int m_ExternalNonACDDuration;
        private int m_InternalOutCount;
        private int m_InternalOutDuration;
        private int m_ExternalOutCount;
        private int m_ExternalOutDuration;
        #endregion

        #region properties 
        /// <summary>
        /// AgentByPeriod type
        /// </summary>
        public override DataTypes Type
        {
            get { return DataTypes.AgentByPeriodInterval; }
        }
        /// <summary>
        /// number of ACD
        /// </summary>
        public Int32 ACDCount
        {
            get { return m_ACDCount; }
            set
            {
                m_ACDCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// Count of ACD calls with Account code feature.
        /// </summary>
        public Int32 ACDCountWithAccountCode
        {
            get { return m_ACDCountWithAccountCode; }
            set
            {
                m_ACDCountWithAccountCode = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// duration of ACD
        /// </summary>
        public Int32 ACDDuration
        {
            get { return m_ACDDuration; }
            set
            {
                m_ACDDuration = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// ACD time to answer
        /// </summary>
        public Int32 ACDTimeToAns
        {
            get { return m_ACDTimeToAns; }
            set
            {
                m_ACDTimeToAns = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// number of NonACD
        /// </summary>
        public Int32 NonACDCount
        {
            get { return m_NonACDCount; }
            set
            {
                m_NonACDCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// duration of non-ACD
        /// </summary>
        public Int32 NonACDDuration
        {
            get { return m_NonACDDuration; }
            set
            {
                m_NonACDDuration = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// number outbound calls 
        /// </summary>
        public Int32 OutCount
        {
            get { return m_OutCount; }
            set
            {
                m_OutCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// exlude incomplete calls from call count and duration
        /// </summary>
        public Int32 ShortOutCount
        {
            get { return m_ShortOutCount; }
            set
            {
                m_ShortOutCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// duration outbound calls 
        /// </summary>
        public Int32 OutDuration
        {
            get { return m_OutDuration; }
            set
            {
                m_OutDuration = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// number of abandoned calls
        /// </summary>
        public Int32 AbandonCount
        {
            get { return m_AbandonCount; }
            set
            {
                m_AbandonCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// total time to abandon
        /// </summary>
        public Int32 TotalTTAbd
        {
            get { return m_TotalTTAbd; }
            set
            {
                m_TotalTTAbd = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// number of calls in via transfer
        /// </summary>
        public Int32 TransInCount
        {
            get { return m_TransInCount; }
            set
            {
                m_TransInCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// number of calls out via transfer
        /// </summary>
        public Int32 TransOutCount
        {
            get { return m_TransOutCount; }
            set
            {
                m_TransOutCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// number of conferenced calls
        /// </summary>
        public Int32 ConfCount
        {
            get { return m_ConfCount; }
            set
            {
                m_ConfCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// number of time interflow was used
        /// </summary>
        public Int32 RequeueCount
        {
            get { return m_RequeueCount; }
            set
            {
                m_RequeueCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// count of inbound Account Codes
        /// </summary>
        public Int32 InboundAccountCodesCount
        {
            get { return m_InboundAccountCodesCount; }
            set
            {
                m_InboundAccountCodesCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// count of outbound Account Codes
        /// </summary>
        public Int32 OutboundAccountCodesCount
        {
            get { return m_OutboundAccountCodesCount; }
            set
            {
                m_OutboundAccountCodesCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// internal ACD
        /// </summary>
        public Int32 InternalACDCount
        {
            get { return m_InternalACDCount; }
            set
            {
                m_InternalACDCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// internal ACD duration
        /// </summary>
        public Int32 InternalACDDuration
        {
            get { return m_InternalACDDuration; }
            set
            {
                m_InternalACDDuration = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// external acd count
        /// </summary>
        public Int32 ExternalACDCount
        {
            get { return m_ExternalACDCount; }
            set
            {
                m_ExternalACDCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// external duration
        /// </summary>
        public Int32 ExternalACDDuration
        {
            get { return m_ExternalACDDuration; }
            set
            {
                m_ExternalACDDuration = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// internal non acd
        /// </summary>
        public Int32 InternalNonACDCount
        {
            get { return m_InternalNonACDCount; }
            set
            {
                m_InternalNonACDCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// internal non acd duration
        /// </summary>
        public Int32 InternalNonACDDuration
        {
            get { return m_InternalNonACDDuration; }
            set
            {
                m_InternalNonACDDuration = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// external non acd
        /// </summary>
        public Int32 ExternalNonACDCount
        {
            get { return m_ExternalNonACDCount; }
            set
            {
                m_ExternalNonACDCount = value;
                Dirty = true;
            }
        }
       /// <summary>
        /// external non acd duration
       /// </summary>
        public Int32 ExternalNonACDDuration
        {
            get { return m_ExternalNonACDDuration; }
            set
            {
                m_ExternalNonACDDuration = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// internal out count
        /// </summary>
        public Int32 InternalOutCount
        {
            get { return m_InternalOutCount; }
            set
            {
                m_InternalOutCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// internal out duration
        /// </summary>
        public Int32 InternalOutDuration
        {
            get { return m_InternalOutDuration; }
            set
            {
                m_InternalOutDuration = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// external out count 
        /// </summary>
        public Int32 ExternalOutCount
        {
            get { return m_ExternalOutCount; }
            set
            {
                m_ExternalOutCount = value;
                Dirty = true;
            }
        }
        /// <summary>
        /// external out duration
        /// </summary>
        public Int32 ExternalOutDuration
        {
            get { return m_ExternalOutDuration; }
            set
            {
                m_ExternalOutDuration = value;
                Dirty = true;
            }
        }
        #endregion

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="agent">agent device</param>
        /// <param name="time">date for this interval</param>
        public AgentInterval(Agent agent, DateTime time)
            : base(time, agent)
        {
        }



        /// <summary>
        /// Credit the worktimer
        /// </summary>
        /// <param name="duration"></param>
        public void CreditWorktimer(int duration, CallDomain callDomain, AcdCallType callType)
        {
            // Only ACD calls credit the work timer; non-ACD and outbound durations are ignored
            // here.
            if (callType == AcdCallType.Acd)
            {
                // The overall ACD duration is always credited, while the split below only covers
                // Internal and External, so any other domain adds to the total alone. Example:
                // crediting 30 internal then 20 external gives ACDDuration 50, InternalACDDuration
                // 30 and ExternalACDDuration 20.
                ACDDuration += duration;

                switch (callDomain)
                {
                    case CallDomain.Internal:
                        InternalACDDuration += duration;
                        break;
                    case CallDomain.External:
                        ExternalACDDuration += duration;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes agent data.
        /// </summary>
        /// <returns></returns>
        public override bool Flush()
        {
            // If the base flush fails, agent data is not written.
            if (!base.Flush())
                return false;

            // Dirty is cleared only when the stream reports a successful update, so a failed write
            // is retried on the next Flush; the method still returns true.
            if (Dirty && Device.StatisticManager.VoiceDeviceStatStream.UpdateAgentByPeriodStats(this))
                Dirty = false;

            return true;
        }
    }
}
