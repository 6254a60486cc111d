/*
 * Accumulates queue call statistics for one queue and DNIS pair from two sources. Single SMDR
 * records arrive through Credit, and linked conversations arrive through the protected CreditACD,
 * CreditAbandoned, CreditRequeued, CreditInterflowed and CreditUnavailable overrides. Both paths
 * fill the same counters and also keep the largest answer, abandon and interflow waits. ACD
 * records are accepted without counting anything. Every setter marks the object Dirty, and Flush
 * clears Dirty and hands the object to the voice device stat stream only when the base flush
 * succeeds and something changed.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    using System;
    using System.Collections.Generic;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.Framework.Common.Logging;

    public class QueueByDNISData: DeviceByDeviceData
    {
        private int m_ACDCount;     // same as Accepted
        private int m_ACDDuration;  // time on line before call was handled, or disconnected

        private int m_AbandonCount;
        private int m_ShortAbandonCount;
        private int m_InterflowCount;
        private int m_RequeueCount;   // same as Requeued
        private int m_TotalTTAns;     // same as TimeOnQueue

        private int m_TotalTTAbd;     // same as TimeOnAbandoned
        private int m_TotalTTInt;     // same as TimeOnInterflown
        private int m_UnavailableCount;
        private int m_ServiceCount;

        /// <summary>
        /// Supplies the ServiceLevel, ShortAbdn and MediaServer values that the credit methods
        /// compare against.
        /// </summary>
        readonly private Queue m_Queue;

        /// <summary>
        /// Largest abandon wait seen so far. Only abandons at or above ShortAbdn can raise it.
        /// </summary>
        private int m_iMaxTimeToAbnd;
        /// <summary>
        /// Largest answer wait seen so far. It starts at 0, so a negative wait never replaces it.
        /// </summary>
        private int m_iACDMaxTimeToAns;

        /// <summary>
        /// Largest interflow wait seen so far, exposed as MaxTimeToInterflow.
        /// </summary>
        private int m_maxTotalTTInt;        // as m_TotalTTInt
        public override DataTypes Type
        {
            get { return DataTypes.QueueByDNIS; }
        }
        public int ACDCount
        {
            get
            {
                return m_ACDCount;
            }

            set
            {
                m_ACDCount = value;
                Dirty = true;
            }
        }

        public int ACDDuration
        {
            get
            {
                return m_ACDDuration;
            }

            set
            {
                m_ACDDuration = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// Short abandons, requeues and unavailables are left out. For example, 10 accepted, 3
        /// abandoned and 2 interflowed give 15.
        /// </summary>
        public int Offered
        {
            get { return ACDCount + AbandonCount + InterflowCount; }
        }

        public int AbandonCount
        {
            get
            {
                return m_AbandonCount;
            }

            set
            {
                m_AbandonCount = value;
                Dirty = true;
            }
        }

        public int ShortAbandonCount
        {
            get
            {
                return m_ShortAbandonCount;
            }

            set
            {
                m_ShortAbandonCount = value;
                Dirty = true;
            }
        }

        public int InterflowCount
        {
            get
            {
                return m_InterflowCount;
            }

            set
            {
                m_InterflowCount = value;
                Dirty = true;
            }
        }

        public int RequeueCount
        {
            get
            {
                return m_RequeueCount;
            }

            set
            {
                m_RequeueCount = value;
                Dirty = true;
            }
        }

        public int TotalTTAns
        {
            get
            {
                return m_TotalTTAns;
            }

            set
            {
                m_TotalTTAns = value;
                Dirty = true;
            }
        }

		public int ACDMaxTimeToAns
		{
			get
			{
				return m_iACDMaxTimeToAns;
            }

            set
            {
                m_iACDMaxTimeToAns = value;
                Dirty = true;
            }
		}

        public int TotalTTAbd
        {
            get
            {
                return m_TotalTTAbd;
            }

            set
            {
                m_TotalTTAbd = value;
                Dirty = true;
            }
        }

		public int MaxTimeToAbnd
		{
			get
			{
				return m_iMaxTimeToAbnd;
			}

			set
			{
				m_iMaxTimeToAbnd = value;
                Dirty = true;
            }
		}

        public int TotalTTInt
        {
            get
            {
                return m_TotalTTInt;
            }

            set
            {
                m_TotalTTInt = value;
                Dirty = true;
            }
        }

		/// <summary>
		/// Gets or sets the maximum wait for interflow time to eventually answer
		/// </summary>
		/// <value>The maximum time the to interflow.</value>
		public int MaxTimeToInterflow
		{
			get
			{
				return m_maxTotalTTInt;
			}

			set
			{
				m_maxTotalTTInt = value;
                Dirty = true;
            }
		}

		public int UnavailableCount
        {
            get
            {
                return m_UnavailableCount;
            }

            set
            {
                m_UnavailableCount = value;
                Dirty = true;
            }
        }

        public int ServiceCount
        {
            get
            {
                return m_ServiceCount;
            }

            set
            {
                m_ServiceCount = value;
                Dirty = true;
            }
        }

        public QueueByDNISData(Queue queue, Device dnis)
            : base( queue, dnis )
        {
            // Only the queue is checked here, and only after the base constructor has already
            // received it; a null dnis is passed through unchecked.
            if (queue == null ) throw new System.Exception( "Queue can not be null" );
            m_Queue = queue;
        }

        public override bool Credit(IRecord record)
        {
            bool credited = base.Credit(record);
            // ACD records go to CreditACD(IACDRecord), which reports true without touching any
            // counter. The base result is kept only for records that are neither ACD nor SMDR.
            if (RecordHelper.IsACD(record))
            {
                credited = CreditACD(record as IACDRecord);
            }
            else if (RecordHelper.IsSMDR(record))
            {
                credited = CreditSMDR(record);
            }
            return credited;
        }

        public override bool Flush(DateTime time)
        {
            if (base.Flush(time))
            {
                if (Dirty)
                {
                    // Dirty is cleared before the update, so Flush returns the update's own result
                    // and the data stays clean even when that update reports false.
                    Dirty = false;
                    return Device.StatisticManager.VoiceDeviceStatStream.UpdateQueueByDNISData(this);
                }
            }
            return false;
        }

        private bool CreditACD(IACDRecord record)
        {
            // Returning true marks the ACD record as credited although no counter changes.
            return true; // don't use ACD records
        }

        private bool CreditSMDR(IRecord record)
        {
            if (Device == null) { return false; }

            var SMDRRecord = RecordHelper.SMDRCast(record);

            if (SMDRRecord == null) { return false; }

            int nDuration = 0;
            int nWait = 0;
            bool bCompleted = false;
            bool credited = false; // did we find the correct record for credit

            // credit ACD records
            if (SMDRRecord.CreditAnswerACD(Device, ref bCompleted, ref nDuration, ref nWait))
            {
                // With RemoveDuplicateDNISfields on, an answer that did not complete is skipped
                // entirely and the record stays uncredited. With the setting off, the answer's
                // duration and wait are still added, but ACDCount and ServiceCount are not raised.
                if (StatisticGlobal.Settings.RemoveDuplicateDNISfields)
                {
                    if (bCompleted)
                    {
                        ACDCount++;

                        if (0 <= nWait && nWait < m_Queue.ServiceLevel)
                        {
                            ServiceCount++;
                        }

                        // When this queue reports no positive duration, CreditAnswerACD runs again
                        // against ParentDevice. That call can also overwrite bCompleted and nWait
                        // through ref, and the wait totals below then use the new nWait. A
                        // duration is added only if that second call succeeds.
                        if (nDuration > 0 || (nDuration <= 0 && SMDRRecord.CreditAnswerACD(ParentDevice, ref bCompleted, ref nDuration, ref nWait)))
                        {
                            ACDDuration += nDuration;
                        }

                        // Only positive waits add to TotalTTAns, while the service test above also
                        // accepts zero.
                        if (0 < nWait)
                        {
                            TotalTTAns += nWait;  // Add call queue time (TimeToAnswer) to total counter
                        }

                        // Keeps a running maximum. Waits of 12, 30 and 7 in turn leave 30.
                        if (nWait > ACDMaxTimeToAns)
                        {
                            ACDMaxTimeToAns = nWait;
                        }

                        credited = true;
                    }
                }

                else
                {
                    if (bCompleted)
                    {
                        ACDCount++;

                        if (0 <= nWait && nWait < m_Queue.ServiceLevel)
                        {
                            ServiceCount++;
                        }
                    }

                    // Uses the same ParentDevice duration fallback as above, here applied whether
                    // or not the call completed.
                    if (nDuration > 0 || (nDuration <= 0 && SMDRRecord.CreditAnswerACD(ParentDevice, ref bCompleted, ref nDuration, ref nWait)))
                    {
                        ACDDuration += nDuration;
                    }

                    if (0 < nWait)
                    {
                        TotalTTAns += nWait;  // Add call queue time (TimeToAnswer) to total counter
                    }

                    if (nWait > ACDMaxTimeToAns)
                    {
                        ACDMaxTimeToAns = nWait;
                    }

                    credited = true;
                }
            }


            // credit abandoned records
            else if (SMDRRecord.CreditACDAbandonned(Device, ref bCompleted, ref nWait))
            {
                // With ShortAbdn 5 and ServiceLevel 20, a 3 second abandon is only counted as
                // short. A 12 second abandon adds 1 to AbandonCount and 12 to TotalTTAbd, raises
                // ServiceCount and may raise MaxTimeToAbnd.
                if (nWait < m_Queue.ShortAbdn)
                {
                    ShortAbandonCount++;
                }
                else
                {
                    AbandonCount++;
                    TotalTTAbd += nWait;        // Add call queue time (AbandonTime) to total counter

                    if (nWait < m_Queue.ServiceLevel)
                    {
                        ServiceCount++;
                    }

                    if (nWait > MaxTimeToAbnd)
                    {
                        MaxTimeToAbnd = nWait;
                    }
                }
                credited = true;
            }

            else if (SMDRRecord.CreditRequeued(Device, ref bCompleted))
            {
                // A requeue counts only when completed, and otherwise the record stays uncredited.
                // In the per-interval ANI class every matching requeue counts.
                if (bCompleted)
                {
                    RequeueCount++;

                    credited = true;
                }
            }

            else if (SMDRRecord.CreditInterflowed(Device, ref bCompleted, ref nWait))
            {
                InterflowCount++;
                int calculatedWait = 0;
                // External ring group overflows use the parser's TimeToAnswerSecs, and internal
                // overflows and non-overflow calls use nWait. Any other case keeps 0, which counts
                // toward service whenever ServiceLevel is positive and never raises the maximum.
                if (SMDRRecord.IsExternalRingGroupOverflowCall)
                {
                    calculatedWait = SMDRRecord.Parser.TimeToAnswerSecs;
                }
                else if (SMDRRecord.IsInternalRingGroupOverflowCall || !SMDRRecord.IsRingGroupOverflowCall)
                {
                    calculatedWait = nWait;
                }

                TotalTTInt += calculatedWait; // Add interflow wait to counter

                if (calculatedWait < m_Queue.ServiceLevel)
                {
                    ServiceCount++;
                }

                if (calculatedWait > MaxTimeToInterflow)
                {
                    MaxTimeToInterflow = calculatedWait;
                }

                credited = true;
            }

            else if (SMDRRecord.CreditUnavailable(Device, ref bCompleted, ref nWait))
            {
                UnavailableCount++;
                // Don't count wait(queue) time on 'unavailables' since they are not answered. 
                // Caution: this would affect averge wait time

                credited = true;
            }
            return credited;
        }

        #region Conversation Credit Methods
        protected override bool CreditACD(ConvMetadata call)
        {
            bool bRet = false;
            List<CallSegmentInfo> lsSegs; 
            // IsACDConvForDevice yields this queue's segments of the conversation. Each qualifying
            // ACD segment adds one answer, so a single conversation can raise ACDCount several
            // times.
            if (call.IsACDConvForDevice(m_Queue, out lsSegs))
            {
                foreach (CallSegmentInfo seg in lsSegs)
                {
                    if (seg.isAcd)
                    {
                        //
                        // in the latest admin MCC we get records for outbound dialouts with zero durations
                        // the server sets this to -1 for outbound calls
                        //
                        if (seg.acdTime > 0 || !(m_Queue.MediaServer.NodeType == NodeTypes.MCC))
                        {
                            // On an MCC media server only segments with a positive acdTime count.
                            // Other node types count every ACD segment and add its acdTime even
                            // when it is zero or negative.
                            ACDCount++;
                            ACDDuration += seg.acdTime;

                            // A negative timeToAnswer still counts the answer and its duration but
                            // is kept out of TotalTTAns, the maximum and ServiceCount; zero is
                            // included in all three.
                            if (seg.timeToAnswer >= 0)
                            {
                                TotalTTAns += seg.timeToAnswer;  // Add call queue time (TimeToAnswer) to counter

                                if (seg.timeToAnswer > ACDMaxTimeToAns)
                                {
                                    ACDMaxTimeToAns = seg.timeToAnswer;
                                }

                                if (seg.timeToAnswer < m_Queue.ServiceLevel)
                                {
                                    ServiceCount++;
                                }
                            }


                            bRet = true;
                        }
                    }
                }
            }
            return bRet;
        }
        protected override bool CreditAbandoned(ConvMetadata call)
        {
            bool bRez = false;
            List<ConvMetadata.DequeuedUnansweredData> unAnsweredData;
            // The queue is looked up through the conversation from Device rather than taken from
            // m_Queue. Each unanswered entry is classified by mTimeQueued: with ShortAbdn 5 and
            // ServiceLevel 20, entries of 3 and 12 seconds give one short abandon, one abandon, 12
            // added to TotalTTAbd and one ServiceCount.
            if (call.IsAbandonedForQueue(call.GetQueueForDevice(Device), out unAnsweredData))
            {
                if (unAnsweredData != null)
                {

                    foreach (var item in unAnsweredData)
                    {
                        if (item.mTimeQueued < m_Queue.ShortAbdn)
                        {
                            ShortAbandonCount++;
                        }
                        else
                        {
                            AbandonCount++;
                            TotalTTAbd += item.mTimeQueued;        // Add call queue time (AbandonTime) to total counter

                            if (item.mTimeQueued < m_Queue.ServiceLevel)
                            {
                                ServiceCount++;
                            }

                            if (item.mTimeQueued > MaxTimeToAbnd)
                            {
                                MaxTimeToAbnd = item.mTimeQueued;
                            }
                        }
                        // Any entry, short or not, makes the method report true, while a null or
                        // empty list reports false.
                        bRez = true;
                    }
                }
            }
            return bRez;
        }
        protected override bool CreditRequeued(ConvMetadata call)
        {
            // requeued calls are counted on the requeued queue only; their time is not added to the queue's ACD or answer times
            bool bRez = false;

            int countRequeued = 0;
            // The whole count from IsRequeuedDevice is added at once, so one conversation can add
            // several requeues. No time counter changes here.
            if (call.IsRequeuedDevice(m_Queue, out countRequeued))
            {
                RequeueCount += countRequeued;
                bRez = true;
            }
            return bRez;
        }
        protected override bool CreditInterflowed(ConvMetadata call)
        {
            bool bRez = false;
            List<ConvMetadata.DequeuedUnansweredData> unAnsweredData;
            // Unlike the SMDR path, each entry's mTimeQueued is used directly, with no ring group
            // distinction. Each entry adds one interflow, its wait, a possible ServiceCount and a
            // possible new maximum.
            if (call.IsInterflowForQueue(m_Queue, out unAnsweredData))
            {
                if (unAnsweredData != null)
                {
                    foreach (var item in unAnsweredData)
                    {
                        InterflowCount++;

                        TotalTTInt += item.mTimeQueued; // Add interflow wait to counter

                        if (item.mTimeQueued < m_Queue.ServiceLevel)
                        {
                            ServiceCount++;
                        }

                        if (item.mTimeQueued > MaxTimeToInterflow)
                        {
                            MaxTimeToInterflow = item.mTimeQueued;
                        }

                        bRez = true;
                    }
                }
            }
            return bRez;
        }
        protected override bool CreditUnavailable(ConvMetadata call)
        {
            bool bRet = false;
            List<ConvMetadata.DequeuedUnansweredData> unAnsweredData;
            if (call.IsUnavailbleForQueue(m_Queue, out unAnsweredData))
            {
                // The list size is added in one step and no wait, service or maximum counter
                // changes. An empty or null list leaves the conversation uncredited.
                if (unAnsweredData != null && unAnsweredData.Count > 0)
                {
                    if (Logger.ShouldLog(Level.Debug))
                        Logger.Log(Level.Debug, "Crediting unavailable.");
                    //
                    // for unavailable/spc/overflow for queues - probably shouldn't count as 'ring time' since they don't answer the call
                    // this was an older method overloading the abandon bucket, now its in its own bucket and shouldnt count towards any service level etc....
                    UnavailableCount+= unAnsweredData.Count;
                    bRet = true;
                }
            }
            return bRet;
        }
        #endregion
    }
    
}
