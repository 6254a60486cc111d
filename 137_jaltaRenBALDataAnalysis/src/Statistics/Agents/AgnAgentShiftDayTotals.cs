/*
 * Per-day totals for one agent that count only external traffic: external ACD segments, external
 * non-ACD segments and external outbound calls. CreditConversation runs these three checks for
 * every conversation, and each check that counts something sets Dirty. Unlike the interval class,
 * each qualifying segment adds one to the count here, rather than once per call. The constructor
 * chooses a real or a no-op transfer/conference calculator from a global setting.
 */
using System.Collections.Generic;

using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public class AgnAgentShiftDayTotals : AgentShiftDayTotals
    {
		#region Members

        private readonly AgnAgentShifts m_AgentShifts;

		#endregion Members

		#region Properties

        public AgnAgentShifts Shifts{get { return m_AgentShifts; }}
        public ConvAgent AssocAgent { get { return m_AgentShifts.Agent; } }
        public override jaltaRen.BAL.DataAnalysis.Devices.Agent Agent { get { return m_AgentShifts.Agent; } }
        public override Device GetDevice() { return AssocAgent; }
        #endregion Properties

        #region Constructor

        public AgnAgentShiftDayTotals(System.DateTime time, AgnAgentShifts agentShifts)
            : base(time, agentShifts)
		{
            m_AgentShifts = agentShifts;
            // The calculator is chosen once, at construction, so changing the setting later does
            // not affect existing totals objects.
            transConfExtendedCalculations = StatisticGlobal.Settings.IsTransConfExtendedCalculations ? (ITransConfExtendedCalculations)
                (new TransConfExtendedCalculations(AssocAgent)) : (ITransConfExtendedCalculations)
                (new NullTransConfExtendedCalculations());
		}

        #endregion Constructor

		#region Methods
        
        /// <summary>
        /// Locks on this object so a reset does not interleave with other code that locks on it.
        /// While the agent is still logged in as of its ACD time, login, logout and extension
        /// survive the reset so an ongoing shift keeps its start. It always returns true.
        /// </summary>
        public override bool ResetStats()
        {
            lock (this)
            {
                if (!m_AgentShifts.IsLoggedIn(Agent.ACDTimeByMediaUsingAssocExtn))
                {
                    m_Login = System.DateTime.MinValue;
                    m_Logout = System.DateTime.MinValue;
                    m_Extn = null;
                }

                base.ResetStats();
            }
            return true;
        }

        public void CreditConversation(ConvMetadata convMetadata)
        {
            {
                CreditACD(convMetadata);
                CreditNonACD(convMetadata);
                CreditOutbound(convMetadata);
            }

        }

        private void CreditACD(ConvMetadata call)
        {			
            List<CallSegmentInfo> segInfo;
            if (call.IsACDConvForDevice(m_AgentShifts.Agent, out segInfo))
            {
                foreach (CallSegmentInfo segment in segInfo)
                {
                    // Example: a call with two external ACD segments of 20 and 40 adds 2 to
                    // ExternalACDCount and 60 to ExternalACDDuration.
                    if (segment.isAcd && segment.acdTime > 0)
                    {
                        if (segment.domain == DeviceDomain.External)
                        {
                            ++ExternalACDCount;
                            ExternalACDDuration += segment.acdTime;
                            Dirty = true;

                        }
                    }
                }
            }
        }
		
        private void CreditNonACD(ConvMetadata call)
        {
            List<CallSegmentInfo> segInfo;
            if (call.IsNonACDConvForDevice(m_AgentShifts.Agent, out segInfo))
            {
                foreach (CallSegmentInfo segment in segInfo)
                {
                    // Here nonAcdTime alone decides whether a segment qualifies and is the amount
                    // credited, unlike the interval class, which uses nonACDOnly.
                    if (segment.nonAcdTime > 0)
                    {
                        if (segment.domain == DeviceDomain.External)
                        {
                            ++ExternalNonACDCount;
                            ExternalNonACDDuration += segment.nonAcdTime;
                            Dirty = true;
                        }
                    }
                }
            }
        }
		
        private void CreditOutbound(ConvMetadata convMetadata)
        {
            int outboundCallDuration;

            // Unlike the interval outbound credit, there is no established-call gate here;
            // IsExternalOutbound alone decides.
            if (convMetadata.IsExternalOutbound(m_AgentShifts.Agent, out outboundCallDuration))
            {
                ExternalOutboundCount++;
                ExternalOutboundDuration += outboundCallDuration;
                Dirty = true;
            }
        }

		#endregion Methods
    }
}
