/*
 * Accumulates per-interval counts and times for one ANI device under a parent queue: answered ACD
 * calls, requeues, abandons and interflows. Figures arrive by two routes. Conversation metadata
 * comes through the inherited CreditConversation hooks overridden here. SMDR records come through
 * Credit, which CreditSMDR ignores when the parent credits event-based. Every property setter
 * marks the data dirty. Flush clears that flag and passes the whole object to the voice stat
 * stream's UpdateDeviceByQueue.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    /// <summary>
    /// Each counter setter sets Dirty, so every ++ or += below is one dirtying and raises the
    /// inherited rtDirtyCount by exactly one.
    /// </summary>
    public class ANIByQueueInterval : DeviceByDeviceIntervalData, IDeviceByQueueData
    {
        private int m_iACDCount = 0;
        private int m_iServiceCount = 0;
        private int m_iACDDuration = 0;
        private int m_iACDTotalTimeToAns = 0;
        private int m_iACDMaxTimeToAns = 0;
        private int m_iRequeueCount = 0;
        private int m_iLongAbndCount = 0;
        private int m_iShortAbndCount = 0;
        private int m_iTotalTimeToLongAbnd = 0;
        private int m_iMaxTimeToAbnd = 0;
        private int m_iInterflowCount = 0;
        private int m_iTotalTimeToInterflow = 0;
        private int m_iMaxTimeToInterflow = 0;

        public int ACDCount { get { return m_iACDCount; } set { m_iACDCount = value; Dirty = true; } }
        public int ServiceCount { get { return m_iServiceCount; } set { m_iServiceCount = value; Dirty = true; } }
        public int ACDDuration { get { return m_iACDDuration; } set { m_iACDDuration = value; Dirty = true; } }
        public int ACDTotalTimeToAns { get { return m_iACDTotalTimeToAns; } set { m_iACDTotalTimeToAns = value; Dirty = true; } }
        public int ACDMaxTimeToAns { get { return m_iACDMaxTimeToAns; } set { m_iACDMaxTimeToAns = value; Dirty = true; } }
        public int RequeueCount { get { return m_iRequeueCount; } set { m_iRequeueCount = value; Dirty = true; } }
        public int LongAbndCount { get { return m_iLongAbndCount; } set { m_iLongAbndCount = value; Dirty = true; } }
        public int ShortAbndCount { get { return m_iShortAbndCount; } set { m_iShortAbndCount = value; Dirty = true; } }
        public int TotalTimeToLongAbnd { get { return m_iTotalTimeToLongAbnd; } set { m_iTotalTimeToLongAbnd = value; Dirty = true; } }
        public int MaxTimeToAbnd { get { return m_iMaxTimeToAbnd; } set { m_iMaxTimeToAbnd = value; Dirty = true; } }
        public int InterflowCount { get { return m_iInterflowCount; } set { m_iInterflowCount = value; Dirty = true; } }
        public int TotalTimeToInterflow { get { return m_iTotalTimeToInterflow; } set { m_iTotalTimeToInterflow = value; Dirty = true; } }
        public int MaxTimeToInterflow { get { return m_iMaxTimeToInterflow; } set { m_iMaxTimeToInterflow = value; Dirty = true; } }

        public override DataTypes Type
        {
            get
            {
                return DataTypes.ANIByQueue;
            }
        }

        /// <summary>
        /// Answered, long-abandoned and interflowed calls only. Requeues and short abandons are
        /// left out. For example, 5 ACD, 2 long abandons and 1 interflow give 8 offered.
        /// </summary>
        public int Offered
        {
            get
            {
                return ACDCount + LongAbndCount + InterflowCount;
            }
        }

        public ANIByQueueInterval(DateTime intervalTime, Device ani, Device queue)
            : base(intervalTime, ani, queue)
        {
            // The base constructor, which computes the 15-minute interval, has already run by the
            // time this check throws for a non-ANI device.
            if( DeviceTypes.ANI != ani.Type )
            {
                throw new Exception("ANI Device passed in is not a ANI");
            }
        }

        public override bool Credit(IRecord record)
        {
            // The base call only stamps MidnightStartDate and returns false. For SMDR records the
            // result comes from CreditSMDR. Any other record type is stamped but not counted.
            bool fRet = base.Credit(record);

            if( RecordHelper.IsSMDR(record) )
            {
                fRet = CreditSMDR(record);
            }

            return fRet;
        }

        public override bool Flush( DateTime time )
        {
            // The flag is cleared before the write, whether or not the write succeeds. Because of
            // the &&, UpdateDeviceByQueue is reached only when the base check finds a non-empty
            // PKey and an existing stat stream.
            Dirty = false;
            return base.Flush( time ) && Device.StatisticManager.VoiceDeviceStatStream.UpdateDeviceByQueue( this );
        }

        protected override bool CreditACD( ConvMetadata call )
        {
            bool fRet = false;

            List<CallSegmentInfo> lstLegs = null;
            // ACD legs are counted only in event-based mode, and only when the call reports ACD
            // legs for this parent queue. The other conversation hooks below do not check the
            // event-based flag.
            if (ParentDevice.IsCredittingEventBased
                && call.IsACDConvForDevice(ParentDevice as Queue, out lstLegs))
            {
                foreach( CallSegmentInfo c in lstLegs )
                {
                    if (c.isAcd)
                    {
                        // A leg with zero ACD time still counts unless the queue's media server is
                        // a UC node. For example, on UC a leg with acdTime 0 is skipped, while on
                        // another node type it adds one call and 0 seconds.
                        if (c.acdTime > 0 || ((Queue)ParentDevice).MediaServer.NodeType != NodeTypes.UC)
                        {
                            ++ACDCount;
                            // Note, now calculated in call->seg->acd hierarchy.
                            ACDDuration += c.acdTime;
                            ACDTotalTimeToAns += c.timeToAnswer;

                            // Keeps the longest single time to answer seen across all legs
                            // credited to this interval.
                            if (c.timeToAnswer > ACDMaxTimeToAns)
                            {
                                ACDMaxTimeToAns = c.timeToAnswer;
                            }

                            fRet = true;
                        }
                    }
                }
            }

            return fRet;
        }

        protected override bool CreditRequeued( ConvMetadata call )
        {
            bool fRet = false;

            int iNum = 0;

            if( call.IsRequeuedDevice( ParentDevice, out iNum ) )
            {
                // Adds the requeue count the call reports for this device, not one per call. The
                // method returns true even when that count is 0.
                RequeueCount += iNum;

                fRet = true;
            }

            return fRet;

        }

        protected override bool CreditAbandoned( ConvMetadata call )
        {
            bool fRet = false;

            List<ConvMetadata.DequeuedUnansweredData> lstDequeuedUnanswered = null;

            // Each dequeued-unanswered entry adds one long abandon, and its queued time goes into
            // the total and the maximum. A null list credits nothing.
            if( call.IsAbandonedForQueue( ParentDevice as Queue, out lstDequeuedUnanswered ) && null != lstDequeuedUnanswered )
            {
                foreach( ConvMetadata.DequeuedUnansweredData data in lstDequeuedUnanswered )
                {
                    LongAbndCount++;
                    TotalTimeToLongAbnd += data.mTimeQueued;
                    if( data.mTimeQueued > MaxTimeToAbnd )
                    {
                        MaxTimeToAbnd = data.mTimeQueued;
                    }

                    fRet = true;
                }
            }

            return fRet;
        }

        protected override bool CreditInterflowed( ConvMetadata call )
        {
            bool fRet = false;

            List<ConvMetadata.DequeuedUnansweredData> lstDequeuedUnanswered = null;

            // Same shape as the abandon hook, but it fills the interflow counters from the
            // interflow check.
            if( call.IsInterflowForQueue( ParentDevice as Queue, out lstDequeuedUnanswered ) && null != lstDequeuedUnanswered )
            {
                foreach( ConvMetadata.DequeuedUnansweredData data in lstDequeuedUnanswered )
                {
                    InterflowCount++;
                    TotalTimeToInterflow += data.mTimeQueued;
                    if( data.mTimeQueued > MaxTimeToInterflow )
                    {
                        MaxTimeToInterflow = data.mTimeQueued;
                    }

                    fRet = true;
                }
            }

            return fRet;
        }

        private bool CreditSMDR(IRecord record)
        {
            bool fRet = false;

            // No SMDR crediting without a device.
            if (null == Device)
            {
                return false;
            }

            // No SMDR crediting when the parent credits event-based. This keeps the two routes
            // from counting the same calls twice.
            if (ParentDevice.IsCredittingEventBased)
            {
                return false;
            }

            ISMDRRecord rec = RecordHelper.SMDRCast(record);
            if (null == rec)
            {
                return false;
            }

            int ttip = 0;
            int oldttip = 0;
            bool fAsExpected = false;

            // The else-if chain credits each record to at most one category: answer, requeue,
            // abandon or interflow, tried in that order.
            if( rec.CreditAnswerACD( Device, ref fAsExpected, ref ttip, ref oldttip ) )
            {
                // The answer count rises only when the record reports the expected case. The
                // duration and time-to-answer totals below are added either way.
                if( fAsExpected )
                {
                    ACDCount++;
                }

                // Only positive durations are added. The time to answer (oldttip) is added even
                // when it is 0.
                if( ttip > 0 )
                {
                    ACDDuration += ttip;
                }
                ACDTotalTimeToAns += oldttip;

                if( oldttip > ACDMaxTimeToAns )
                {
                    ACDMaxTimeToAns = oldttip;
                }

                fRet = true;
            }
            else if( rec.CreditRequeued( Device, ref fAsExpected ) )
            {
                // A matched requeue that is not as expected adds nothing, yet still returns true.
                if( fAsExpected )
                {
                    RequeueCount++;
                }

                fRet = true;
            }
            else if( rec.CreditAbandonned( Device, ref fAsExpected, ref ttip ) )
            {
                // Count, total and maximum are all skipped when the abandon is not as expected,
                // though the method still returns true.
                if( fAsExpected )
                {
                    LongAbndCount++;

                    TotalTimeToLongAbnd += ttip;
                    if( ttip > MaxTimeToAbnd )
                    {
                        MaxTimeToAbnd = ttip;
                    }
                }

                fRet = true;
            }
            else if( rec.CreditInterflowed( Device, ref fAsExpected, ref ttip ) )
            {
                // Interflows are counted without checking fAsExpected.
                InterflowCount++;

                int iTALooked = 0;
                // External ring group overflow takes the parser's time to answer. Internal
                // overflow, or a call that is not a ring group overflow, takes ttip. Any other
                // ring group overflow leaves the time at 0 but still counts the call.
                if( rec.IsExternalRingGroupOverflowCall )
                {
                    // need by Q time for external rg overflow.
                    iTALooked = rec.Parser.TimeToAnswerSecs;
                }
                else if( rec.IsInternalRingGroupOverflowCall || false == rec.IsRingGroupOverflowCall )
                {
                    iTALooked = ttip;
                }

                TotalTimeToInterflow += iTALooked;
                if( iTALooked > MaxTimeToInterflow )
                {
                    MaxTimeToInterflow = iTALooked;
                }

                fRet = true;
            }

            return fRet;
        }
    }
}
