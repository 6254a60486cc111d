/*
 * Holds one extension's call statistics for a single interval: counts and durations for ACD,
 * non-ACD and outbound calls, each also split into internal and external totals, plus abandon,
 * transfer and conference counts. The overridden credit methods query a linked ConvMetadata for
 * this Device and add to the counters, while CreditWorktimer adds durations directly. Every
 * property setter marks the object Dirty. Flush writes dirty data to the device's voice statistic
 * stream and clears Dirty only when that write reports success.
 */
using System;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    /// <summary>
    /// This type relates to the in memory data that we is captured and broken
    /// up into custom intervals. Depending on how the data was received
    /// </summary>
    public class ExtnInterval : IntervalData
    {
        /// <summary>
        /// Totals across all segments. The Internal* and External* fields below hold the same
        /// figures split by domain, so one segment adds to both its split field and the matching
        /// total.
        /// </summary>
        int m_ACDCount;
        int m_ACDDuration;
        int m_ACDTimeToAns;
        int m_NonACDCount;
        int m_NonACDDuration;
        int m_NonACDTimeToAns; 
        
        int m_OutCount;
        int m_OutDuration;
        int m_AbandonCount;
        

        /// <summary>
        /// Sum of the time to abandon for each call counted by CreditAbandoned.
        /// </summary>
        int m_TotalTTAbd;
        int m_TransInCount;
        int m_TransOutCount;
        int m_ConfCount;

        int m_InboundAccountCodesCount;
        int m_OutboundAccountCodesCount;

        int m_InternalACDCount;
        int m_InternalACDDuration;

        int m_ExternalACDCount;
        int m_ExternalACDDuration;


        int m_InternalNonACDCount;
        int m_InternalNonACDDuration;

        int m_ExternalNonACDCount;
        int m_ExternalNonACDDuration;


        int m_InternalOutCount;
        int m_InternalOutDuration;

        int m_ExternalOutCount;
        int m_ExternalOutDuration;


        public override DataTypes Type
        {
            get { return DataTypes.ExtnByPeriodInterval; }
        }

        /// <summary>
        /// Every setter, including the one-line ones, sets Dirty. A += on a property goes through
        /// the setter, so the credit methods mark the interval dirty as a side effect.
        /// </summary>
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
        public int InternalNonACDCount
        {
            get { return m_InternalNonACDCount; }
            set
            {
                m_InternalNonACDCount = value;
                Dirty = true;
            }
        }

        public int ExternalOutDuration
        {
            get { return m_ExternalOutDuration; }
            set
            {
                m_ExternalOutDuration = value;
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

        public int InternalOutDuration
        {
            get { return m_InternalOutDuration; }
            set
            {
                m_InternalOutDuration = value;
                Dirty = true;
            }
        }

        public int OutboundAccountCodesCount
        {
            get { return m_OutboundAccountCodesCount; }
            set
            {
                m_OutboundAccountCodesCount = value;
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

        public int ConfCount
        {
            get { return m_ConfCount; }
            set { m_ConfCount = value; Dirty = true; }
        }

        public int InboundAccountCodesCount
        {
            get { return m_InboundAccountCodesCount; }
            set { m_InboundAccountCodesCount = value; Dirty = true; }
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

        public int ExternalOutCount
        {
            get { return m_ExternalOutCount; }
            set { m_ExternalOutCount = value; Dirty = true; }
        }

        public int ExternalACDCount
        {
            get { return m_ExternalACDCount; }
            set { m_ExternalACDCount = value; Dirty = true; }
        }        

        public int InternalACDCount
        {
            get { return m_InternalACDCount; }
            set { m_InternalACDCount = value; Dirty = true; }
        }
        
        public int TotalTTAbd
        {
            get { return m_TotalTTAbd; }
            set
            {
                m_TotalTTAbd = value;
                Dirty = true;
            }
        }

        public int TransInCount
        {
            get { return m_TransInCount; }
            set
            {
                m_TransInCount = value;
                Dirty = true;
            }
        }

        public int ExternalACDDuration
        {
            get { return m_ExternalACDDuration; }
            set { m_ExternalACDDuration = value; Dirty = true; }
        }

        public int InternalOutCount
        {
            get { return m_InternalOutCount; }
            set { m_InternalOutCount = value; Dirty = true; }
        }

        public int ExternalNonACDCount
        {
            get { return m_ExternalNonACDCount; }
            set { m_ExternalNonACDCount = value; Dirty = true; }
        }
        
        public int InternalACDDuration
        {
            get { return m_InternalACDDuration; }
            set { m_InternalACDDuration = value; Dirty = true; }
        }

        public int TransOutCount
        {
            get { return m_TransOutCount; }
            set
            {
                m_TransOutCount = value;
                Dirty = true;
            }
        }

        public int InternalNonACDDuration
        {
            get { return m_InternalNonACDDuration; }
            set { m_InternalNonACDDuration = value; Dirty = true; }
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

        public int ExternalNonACDDuration
        {
            get { return m_ExternalNonACDDuration; }
            set { m_ExternalNonACDDuration = value; Dirty = true; }
        }
        #region Construction

        /// <summary>
        /// Protected, so only derived types create instances; time and device go to the
        /// IntervalData constructor.
        /// </summary>
        protected ExtnInterval(DateTime time, Device device)
            : base(time, device)
        {
        }

        #endregion Construction

        #region IStatistic overrides

        /// <summary>
        /// Returns false only when the base flush fails, and then writes nothing. Otherwise it
        /// returns true even when the stream update fails; Dirty then stays set, so the next Flush
        /// sends the data again.
        /// </summary>
        public override bool Flush()
        {
            bool result = base.Flush();
            if (!result)
            {
                return false;
            }

            if (Dirty && Device.StatisticManager.VoiceDeviceStatStream.UpdateExtnByPeriodStats(this))
            {
                Dirty = false;
            }
            return true;
        }

        #endregion IStatistic overrides

        #region IRecHandler

        /// <summary>
        /// Adds duration to the total for callType and to its internal or external split. A
        /// callDomain other than Internal or External changes only the total, and an unmatched
        /// callType changes nothing. No count changes: Outbound, External, 30 adds 30 to
        /// OutDuration and ExternalOutDuration only. Always returns true.
        /// </summary>
        public bool CreditWorktimer(int duration, CallDomain callDomain, AcdCallType callType)
        {
            switch (callType)
            {
                case AcdCallType.Acd:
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
                    break;

                case AcdCallType.NonAcd:
                    NonACDDuration += duration;
                    switch (callDomain)
                    {
                        case CallDomain.Internal:
                            InternalNonACDDuration += duration;
                            break;
                        case CallDomain.External:
                            ExternalNonACDDuration += duration;
                            break;
                    }
                    break;


                case AcdCallType.Outbound:
                    OutDuration += duration;
                    switch (callDomain)
                    {
                        case CallDomain.Internal:
                            InternalOutDuration += duration;
                            break;
                        case CallDomain.External:
                            ExternalOutDuration += duration;
                            break;
                    }
                    break;

            }
            return true;
        }

        /// <summary>
        /// Counts each qualifying ACD segment as one call and adds its acdTime and timeToAnswer. A
        /// conversation with two ACD segments therefore adds 2 to ACDCount. Returns true only if at
        /// least one segment was counted.
        /// </summary>
        protected override bool CreditACD(ConvMetadata call)
        {
            bool wasUpdated = false;
            System.Collections.Generic.List<CallSegmentInfo> segments;
            if (call.IsACDConvForDevice(Device, out segments))
            {
                foreach (CallSegmentInfo segment in segments)
                {
                    // On Legacy media-server nodes a segment needs acdTime > 0 to count; on other
                    // node types zero-length ACD segments count as well.
                    if (segment.isAcd == true && (segment.acdTime > 0 || Device.MediaServer.NodeType != NodeTypes.Legacy))
                    {
                        // A segment whose domain is neither External nor Internal still reaches
                        // the totals below.
                        if (segment.domain == DeviceDomain.External)
                        {
                            ExternalACDCount++;
                            ExternalACDDuration += segment.acdTime;
                        }
                        else if (segment.domain == DeviceDomain.Internal)
                        {
                            InternalACDCount++;
                            InternalACDDuration += segment.acdTime;
                        }
                        ACDCount++;
                        ACDDuration += segment.acdTime;
                        ACDTimeToAns += segment.timeToAnswer;
                        wasUpdated = true;
                        
                    }
                }
            }
            return wasUpdated;
        }

        /// <summary>
        /// Works like CreditACD for non-ACD segments, but only segments with positive nonAcdTime
        /// are counted. The result is true whenever the conversation is non-ACD for this device,
        /// even if no segment qualified.
        /// </summary>
        protected override bool CreditNonACD(ConvMetadata call)
        {
            bool wasUpdated = false;
            System.Collections.Generic.List<CallSegmentInfo> segments;
            if (call.IsNonACDConvForDevice(Device, out segments))
            {
                foreach (CallSegmentInfo segment in segments)
                {
                    if (segment.nonAcdTime > 0)
                    {
                        NonACDCount++; // Presuming all Non ACD segments contribute call counts
                        if (segment.domain == DeviceDomain.External)
                        {
                            ExternalNonACDCount++;
                            ExternalNonACDDuration += segment.nonAcdTime;
                        }
                        else if (segment.domain == DeviceDomain.Internal)
                        {
                            InternalNonACDCount++;
                            InternalNonACDDuration += segment.nonAcdTime;
                        }
                        NonACDTimeToAns += segment.timeToAnswer;
                        NonACDDuration += segment.nonAcdTime;                        
                    }
                }
                wasUpdated = true;
            }
            return wasUpdated;
        }

        /// <summary>
        /// Credits one outbound call with the duration and domain that IsOutboundCallForDevice
        /// reports. Any other domain updates only OutCount and OutDuration.
        /// </summary>
        protected override bool CreditAnswerOutbound(ConvMetadata call)
        {
            bool wasUpdated = false;
            DeviceDomain domain;
            int duration;
            if (call.IsOutboundCallForDevice(Device, out duration, out domain))
            {
                if (domain == DeviceDomain.External)
                {
                    ExternalOutCount++;
                    ExternalOutDuration += duration;
                }
                else if (domain == DeviceDomain.Internal)
                {
                    InternalOutCount++;
                    InternalOutDuration += duration;
                }
                OutCount++;
                OutDuration += duration;
                wasUpdated = true;
            }
            return wasUpdated;
        }

        /// <summary>
        /// Counts an abandon only for a non-ACD call that was abandoned at this device and not
        /// diverted from it. The time to abandon is the device's ringing time plus its
        /// monitoring/barging time: 12 and 3 add 15 to TotalTTAbd.
        /// </summary>
        protected override bool CreditAbandoned(ConvMetadata call)
        {
            bool wasUpdated = false;
            if (!call.IsACD && 
                call.IsAbandonedForDevice(Device) && !call.IsDivertedForDevice(Device))
            {
                AbandonCount++;
                int timeToAbandoned = call.GetStateDuration(Device, AgentStates.Ringing) + call.GetStateDuration(Device, AgentStates.MonitoringOrBarging);

                TotalTTAbd += timeToAbandoned;
                wasUpdated = true;
            }
            return wasUpdated;
        }

        /// <summary>
        /// Skips a transferred-in call only for an extension tied to a priority ring group, when
        /// the call was not an ACD conversation for this extension. Every other call that
        /// IsTransferredIn reports adds one to TransInCount.
        /// </summary>
        protected override bool CreditTransferredIn(ConvMetadata call)
        {
            bool wasUpdated = false;
           
            bool applyTransInRecord = true;
            var extn = Device as VoiceExtn;
            if (extn != null && extn.AssocQueue != null && extn.AssocQueue.IsRingGroup)
            {
                // A ring group could be >= 0 but if this call was in CQ ring group we may not want to count this call as an extn In Trans 
                // because extn didn't receive the call
                var queue = call.GetQueueForDevice(extn.AssocQueue) as RingGroup;
                if (queue != null && queue.RingingAlgorithm == RingAlgorithm.Priority && call.IsACDConvForDevice(Device) == false)
                {
                    applyTransInRecord = false;
                }
            }
            if (call.IsTransferredIn(Device) == true && applyTransInRecord == true)
            {
                TransInCount++;
                wasUpdated = true;
            }
            return wasUpdated;
        }

        /// <summary>
        /// Adds one per conversation that reports this device as transferring it out, and returns
        /// false otherwise.
        /// </summary>
        protected override bool CreditTransferredOut(ConvMetadata call)
        {
            bool wasUpdated = false;
            if (call.IsTransferredOut(Device) == true)
            {
                TransOutCount++;
                wasUpdated = true;
            }
            return wasUpdated;
        }

        /// <summary>
        /// Adds one per conversation that reports this device as conferenced.
        /// </summary>
        protected override bool CreditConferenced(ConvMetadata call)
        {
            bool wasUpdated = false;
            if (call.IsConferenced(Device) == true)
            {
                ConfCount++;
                wasUpdated = true;
            }
            return wasUpdated;
        }

        #endregion IRecHandler
    }
}
