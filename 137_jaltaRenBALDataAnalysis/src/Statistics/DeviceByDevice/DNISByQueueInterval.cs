/*
 * Holds one interval of per-DNIS, per-queue call statistics and fills it from two sources: single
 * SMDR records through Credit, and linked conversations through the CreditACD, CreditAbandoned,
 * CreditRequeued and CreditInterflowed overrides. Each path sorts a call into answered, requeued,
 * abandoned or interflowed. It then updates counts, duration and time totals, maxima, and
 * ServiceCount, using the ServiceLevel and ShortAbdn thresholds of the StatsDNIS captured in the
 * constructor. Flush hands the finished totals to the DNIS device's statistics stream.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class DNISByQueueInterval : DeviceByDeviceIntervalData, IDeviceByQueueData
    {
        #region MemberVariables

        int m_iACDCount;
        public int ACDCount
        {
            get
            {
                return m_iACDCount;
            }
            set
            {
                m_iACDCount = value;
                // Every counter setter below marks the interval dirty in the same way, so the +=
                // and ++ updates in the credit paths all flag it for saving.
                Dirty = true;
            }
        }

        int m_iServiceCount;
        public int ServiceCount
        {
            get
            {
                return m_iServiceCount;
            }
            set
            {
                m_iServiceCount = value;
                Dirty = true;
            }
        }

        int m_iACDDuration;
        public int ACDDuration
        {
            get
            {
                return m_iACDDuration;
            }
            set
            {
                m_iACDDuration = value;
                Dirty = true;
            }
        }

        int m_iACDTotalTimeToAns;
        public int ACDTotalTimeToAns
        {
            get
            {
                return m_iACDTotalTimeToAns;
            }
            set
            {
                m_iACDTotalTimeToAns = value;
                Dirty = true;
            }
        }

        int m_iACDMaxTimeToAns;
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

        int m_iRequeueCount;
        public int RequeueCount
        {
            get
            {
                return m_iRequeueCount;
            }
            set
            {
                m_iRequeueCount = value;
                Dirty = true;
            }
        }

        int m_iLongAbndCount;
        public int LongAbndCount
        {
            get
            {
                return m_iLongAbndCount;
            }
            set
            {
                m_iLongAbndCount = value;
                Dirty = true;
            }
        }


        int m_iShortAbndCount;
        public int ShortAbndCount
        {
            get
            {
                return m_iShortAbndCount;
            }
            set
            {
                m_iShortAbndCount = value;
                Dirty = true;
            }
        }

        int m_iTotalTimeToLongAbnd;
        public int TotalTimeToLongAbnd
        {
            get
            {
                return m_iTotalTimeToLongAbnd;
            }
            set
            {
                m_iTotalTimeToLongAbnd = value;
                Dirty = true;
            }
        }

        int m_iMaxTimeToAbnd;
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

        int m_iInterflowCount;
        public int InterflowCount
        {
            get
            {
                return m_iInterflowCount;
            }
            set
            {
                m_iInterflowCount = value;
                Dirty = true;
            }
        }

        int m_iTotalTimeToInterflow;
        public int TotalTimeToInterflow
        {
            get
            {
                return m_iTotalTimeToInterflow;
            }
            set
            {
                m_iTotalTimeToInterflow = value;
                Dirty = true;
            }
        }

        int m_iMaxTimeToInterflow;
        public int MaxTimeToInterflow
        {
            get
            {
                return m_iMaxTimeToInterflow;
            }
            set
            {
                m_iMaxTimeToInterflow = value;
                Dirty = true;
            }
        }

        private StatsDNIS m_DNIS;

        #endregion

        public override DataTypes Type
        {
            get { return DataTypes.DNISByQueue; }
        }

        /// <summary>
        /// Short abandons are left out of Offered; for example ACDCount 5, LongAbndCount 2,
        /// InterflowCount 1 and ShortAbndCount 3 give Offered 8.
        /// </summary>
        public int Offered
        {
            get
            {
                return m_iACDCount + m_iLongAbndCount + m_iInterflowCount;
            }
        }

        public DNISByQueueInterval(DateTime intervalTime, Device dnis, Device queue)
            : base(intervalTime,dnis, queue)
        {
            if (DeviceTypes.DNIS != dnis.Type)
            {
                throw new Exception("DNIS Device passed in is not a DNIS");
            }
            // The thresholds used by every credit path come from this StatsDNIS, so a DNIS device
            // of another class makes construction throw.
            m_DNIS = dnis as StatsDNIS;
            if (m_DNIS == null)
            {
                throw new Exception("Cast to DNIS Device Failed");
            }
        }

       
        /// <summary>
        /// For an SMDR record the result of the base credit is replaced by the SMDR outcome; for
        /// any other record the base result is returned unchanged.
        /// </summary>
        public override bool Credit(IRecord record)
        {
            bool bRet = base.Credit(record);

            if (RecordHelper.IsSMDR(record))
            {
                bRet = CreditSMDR(record);
            }
            return bRet;
        }

        /// <summary>
        /// The stream update runs only when the base flush returns true; the dirty flag is cleared
        /// beforehand in every case.
        /// </summary>
        public override bool Flush(DateTime time)
        {
            Dirty = false;

            return base.Flush(time) &&
                Device.StatisticManager.VoiceDeviceStatStream.UpdateDeviceByQueue(this);
        }


        /// <summary>
        /// Returns true only when one of the four outcome branches credited something. The branches
        /// are tested in order (answer, requeue, abandon, interflow), and the first one whose
        /// Credit call succeeds is the only one applied.
        /// </summary>
        private bool CreditSMDR(IRecord record)
        {
            if (Device == null)
            {
                return false;
            }

            // Calls whose parent queue is a ring group are not credited to DNIS-by-queue
            // statistics through SMDR.
            if ((ParentDevice != null && ((ParentDevice as Queue).IsRingGroup)))
                return false;

            ISMDRRecord SMDRRecord = RecordHelper.SMDRCast(record);
            if (SMDRRecord == null)
            {
                return false;
            }

            int durationAdjust = 0;
            int ttaAdjust = 0;
            bool pegCount = false;
            bool bRet = false;


            // duplicate fields enabled
            if (SMDRRecord.CreditAnswerACD(Device, ParentDevice, ref pegCount, ref durationAdjust, ref ttaAdjust))
            {
                // With duplicate removal on, answered calls go through CreditAnsweredACDForDNIS,
                // which can drop the peg and then skips all answer totals.
                if (StatisticGlobal.Settings.RemoveDuplicateDNISfields)
                {
                    bRet = CreditAnsweredACDForDNIS(SMDRRecord, pegCount, durationAdjust, ttaAdjust);
                }
                else
                {
                    if (pegCount)
                    {
                        ACDCount++;
                        if (SMDRRecord.ReorderBufferCall != null)
                            SMDRRecord.ReorderBufferCall.SetDnisPegCounted(Device, ParentDevice, false, false);
                    }

                    // Duration is added only when positive, but time to answer is added even when
                    // the call was not pegged.
                    if (durationAdjust > 0)
                    {
                        ACDDuration += durationAdjust;
                    }
                    ACDTotalTimeToAns += ttaAdjust;
                    if (ttaAdjust > ACDMaxTimeToAns)
                    {
                        ACDMaxTimeToAns = ttaAdjust;
                    }
                    // The service test is the half-open range 0 to ServiceLevel; with ServiceLevel
                    // 20, a time to answer of 12 counts and 20 does not.
                    if (pegCount && (0 <= ttaAdjust) && (ttaAdjust < m_DNIS.ServiceLevel))
                    {
                        ServiceCount++;
                    }

                    bRet = true;

                }
            }
            else if (SMDRRecord.CreditRequeued(Device, ref pegCount))
            {
                // A requeue that is matched but not pegged leaves the counters alone and returns
                // false.
                if (pegCount)
                {
                    RequeueCount++;
                    bRet = true;
                }
            }
            else if (SMDRRecord.CreditAbandonned(Device, ref pegCount, ref durationAdjust))
            {

                /***** remove duplicate fields for abandon to dnis-other device call **/
                if (StatisticGlobal.Settings.RemoveDuplicateDNISfields && SMDRRecord.CalledParty == null)
                {
                    // When there is no called party, the abandon is pegged only if a digits-dialed
                    // queue exists and sits on the same media server as the record.
                    if (SMDRRecord.DigitsDialedQueue == null || SMDRRecord.DigitsDialedQueue.MediaServer != SMDRRecord.Media)
                    {
                        pegCount = false;
                    }
                }

                if (pegCount)
                {
                    // With ShortAbdn 5 and ServiceLevel 20, an abandon of 3 is short, 12 is long
                    // and within service, and 30 is long only.
                    if ((durationAdjust < m_DNIS.ShortAbdn))
                    {
                        ShortAbndCount++;
                    }
                    else
                    {
                        LongAbndCount++;
                        TotalTimeToLongAbnd += durationAdjust;
                        if (durationAdjust < m_DNIS.ServiceLevel)
                        {
                            ServiceCount++;
                        }
                        if (durationAdjust > MaxTimeToAbnd)
                        {
                            MaxTimeToAbnd = durationAdjust;
                        }
                    }
                }
                // A matched abandon returns true even when the peg was dropped and no counter
                // moved.
                bRet = true;
            }
            else if (SMDRRecord.CreditInterflowed(Device, ref pegCount, ref durationAdjust))
            {
                // Interflows are counted whatever pegCount holds.
                InterflowCount++;
                int Time = 0;

                // we have to split the time to answer here for both cases, otherwise the stats don't match.
                if (SMDRRecord.IsExternalRingGroupOverflowCall)
                    Time = SMDRRecord.Parser.TimeToAnswerSecs;
                else if (SMDRRecord.IsInternalRingGroupOverflowCall || !(SMDRRecord.IsRingGroupOverflowCall))
                    Time = durationAdjust;

                TotalTimeToInterflow += Time;
                if (Time < m_DNIS.ServiceLevel)
                {
                    ServiceCount++;
                }
                if (Time > MaxTimeToInterflow)
                {
                    MaxTimeToInterflow = Time;
                }
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// remove duplicate fields for dnis answer to other device and not inbound call
        /// </summary>
        private bool CreditAnsweredACDForDNIS(jaltaRen.BAL.DataAnalysis.Interfaces.ISMDRRecord SMDRRecord, bool PegCount, int Duration, int TimeToAnswer)
        {
            // The peg is dropped when the called agent or the called party is on a different media
            // than the digits-dialed queue; without a digits-dialed queue the peg is kept.
            if ((SMDRRecord.CalledAgent != null && (SMDRRecord.DigitsDialedQueue != null && SMDRRecord.DigitsDialedQueue.GetMediaID() != SMDRRecord.CalledAgent.GetMediaID())) ||
                (SMDRRecord.CalledParty != null && (SMDRRecord.DigitsDialedQueue != null && SMDRRecord.DigitsDialedQueue.GetMediaID() != SMDRRecord.CalledParty.GetMediaID())))
                PegCount = false;

            if (PegCount)
            {
                ACDCount++;
                if (SMDRRecord.ReorderBufferCall != null)
                    SMDRRecord.ReorderBufferCall.SetDnisPegCounted(Device, ParentDevice, false, false);

                if (Duration > 0)
                {
                    ACDDuration += Duration;
                }
                ACDTotalTimeToAns += TimeToAnswer;
                if (TimeToAnswer > ACDMaxTimeToAns)
                {
                    ACDMaxTimeToAns = TimeToAnswer;
                }
                if (PegCount && (0 <= TimeToAnswer) && (TimeToAnswer < m_DNIS.ServiceLevel))
                {
                    ServiceCount++;
                }

                return true;
            }

            // An unpegged answer credits nothing at all, including duration and time to answer.
            return false;

        }

        
        protected override bool CreditACD(ConvMetadata call)
        {
            bool bRet = false;

            List<CallSegmentInfo> segments;
            // The base Device cast only selects the overload; the segments returned are those of
            // this parent queue.
            if (call.IsACDConvForDevice((jaltaRen.BAL.DataAnalysis.Devices.Device)(ParentDevice as Queue), out segments))
            {
                foreach (CallSegmentInfo segment in segments)
                {
                    if (segment.isAcd)
                    {
                        // Segments with zero ACD time are counted only when the queue's media
                        // server is not a CIM node.
                        if ((segment.acdTime > 0 || (ParentDevice as jaltaRen.BAL.DataAnalysis.Devices.Queue).MediaServer.NodeType != jaltaRen.BAL.NodeTypes.CIM))
                        {
                            ACDCount++;
                            ACDDuration += segment.acdTime;
                            // A negative time to answer still counts the call and its duration but
                            // leaves the answer time totals, the maximum and the service count
                            // untouched.
                            if (segment.timeToAnswer >= 0)
                            {
                                ACDTotalTimeToAns += segment.timeToAnswer;
                                if (segment.timeToAnswer > ACDMaxTimeToAns)
                                {
                                    ACDMaxTimeToAns = segment.timeToAnswer;
                                }
                                if (segment.timeToAnswer < m_DNIS.ServiceLevel)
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
            bool bRet = false;
            List<ConvMetadata.DequeuedUnansweredData> vQueDevData;
            // Without a parent queue nothing is looked up; each dequeued-unanswered entry is then
            // sorted by its queued time using the same short and long thresholds as the SMDR
            // abandon path.
            if (ParentDevice != null &&
                call.IsAbandonedForQueue(call.GetQueueForDevice(ParentDevice), out vQueDevData)
                && vQueDevData != null)
            {
                foreach (ConvMetadata.DequeuedUnansweredData data in vQueDevData)
                {
                    if (data.mTimeQueued < m_DNIS.ShortAbdn)
                    {
                        ShortAbndCount++;                        
                    }
                    else
                    {
                        LongAbndCount++;
                        TotalTimeToLongAbnd += data.mTimeQueued;
                        if (data.mTimeQueued < m_DNIS.ServiceLevel)
                        {
                            ServiceCount++;
                        }
                        if (data.mTimeQueued > MaxTimeToAbnd)
                        {
                            MaxTimeToAbnd = data.mTimeQueued;
                        }
                    }
                    bRet = true;
                }


            }
            return bRet;
        }

        protected override bool CreditRequeued(ConvMetadata call)
        {
            bool bRet = false;
            int iCount;
            // iCount may exceed one, so a single conversation can add several requeues.
            if (call.IsRequeuedDevice(ParentDevice, out iCount))
            {
                RequeueCount += iCount;
                bRet = true;
            }

            return bRet;
        }

        protected override bool CreditInterflowed(ConvMetadata call)
        {
            bool bRet = false;
            List<ConvMetadata.DequeuedUnansweredData> vQueDevData;
            if (call.IsInterflowForQueue(call.GetQueueForDevice(ParentDevice), out vQueDevData)
                && vQueDevData != null)
            {
                // Each interflow entry adds its queued time to the total and counts toward
                // ServiceCount when under ServiceLevel.
                foreach (ConvMetadata.DequeuedUnansweredData data in vQueDevData)
                {
                    InterflowCount++;
                    TotalTimeToInterflow += data.mTimeQueued;
                    if (data.mTimeQueued < m_DNIS.ServiceLevel)
                    {
                        ServiceCount++;
                    }                    
                    bRet = true;
                }              
            }
            return bRet;
        }
    }
}
