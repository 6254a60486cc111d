/*
 * Accumulates queue call counts and times for one interval of a queue, ANI and DNIS combination.
 * Credit passes each record to the base first. ACD records are then reported as credited without
 * counting anything, while SMDR records go to CreditSMDR. CreditSMDR tries the answered,
 * abandoned, requeued, interflowed and unavailable outcomes in that order and credits at most one
 * of them. Every counter setter marks the object Dirty, and Flush writes it through the voice
 * device stat stream only when the base flush succeeds and something changed.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

    public class QueueByANIByDNISIntervalData : DeviceByDeviceIntervalData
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
        /// <summary>
        /// Counts calls settled within the queue's ServiceLevel: completed answers, abandons that
        /// are not short, and interflows whose wait is under it.
        /// </summary>
        private int m_ServiceCount;

        readonly private Queue m_Queue;
        /// <summary>
        /// Null when no ANI device was given, or when the device given is not an ANIDigits.
        /// </summary>
        readonly private ANIDigits m_ANI;
        public ANIDigits ANI
        {
            get
            {
                return m_ANI;
            }
        }
        /// <summary>
        /// Reports QueueByANIByDNIS as its type.
        /// </summary>
        public override DataTypes Type
        {
            get { return DataTypes.QueueByANIByDNIS; }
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

        public QueueByANIByDNISIntervalData(DateTime time, Queue queue, Device ANI, Device DNIS)
            : base(time, queue, DNIS)
        {
            // These checks run after the base constructor has already received queue and DNIS. The
            // ANI is optional, but if one is given its Type must be ANI.
            if (queue == null || DNIS == null) throw new ArgumentNullException("queue|DNIS", "Queue or DNIS is null");
            if (ANI != null && ANI.Type != DeviceTypes.ANI)
            {
                throw new ArgumentException("ani device must be of type ani, was type of: " + ANI.Type.ToString(), "ani");
            }

            m_Queue = queue;
            m_ANI = ANI as ANIDigits;
        }   

        public override bool Credit(IRecord record)
        {
            // The base result is kept only for records that are neither ACD nor SMDR; otherwise it
            // is overwritten.
            bool credited = base.Credit(record);
            if (RecordHelper.IsACD(record))
            {   // ACD records don't use ANI so ignore them
                credited = true;
            }
            else if (RecordHelper.IsSMDR(record))
                credited = CreditSMDR(record);

            return credited;
        }

        private bool CreditSMDR(IRecord record)
        {
            if (Device == null) { return false; }

            var SMDRRecord = RecordHelper.SMDRCast(record);

            if (SMDRRecord == null) { return false; }

            // nDuration, nWait and bCompleted are filled through ref by whichever Credit test
            // matches. Because of the if/else chain, at most one outcome is credited per record.
            int nDuration = 0;
            int nWait = 0;
            bool bCompleted = false;
            bool credited = false; // did we find the correct record for credit

            // credit ACD records
            if (SMDRRecord.CreditAnswerACD(Device, ref bCompleted, ref nDuration, ref nWait))
            {
                if (bCompleted)
                {
                    ACDCount++;
                }

                // Add call duration to total counter
                ACDDuration += nDuration;

                // Only positive waits add to TotalTTAns, while the service test below also accepts
                // a wait of zero.
                if (0 < nWait)
                {
                    TotalTTAns += nWait;  // Add call queue time (TimeToAnswer) to total counter
                }

                // With a ServiceLevel of 20, a completed call that waited 15 seconds counts toward
                // service. One that waited 20 does not, and neither does any answer that did not
                // complete.
                if (bCompleted && 0 <= nWait && nWait < m_Queue.ServiceLevel)
                {
                    ServiceCount++;
                }

                credited = true;
            }

 
            // credit abandoned records
            else if (SMDRRecord.CreditACDAbandonned(Device, ref bCompleted, ref nWait))
            {
                // Abandons shorter than ShortAbdn only raise ShortAbandonCount and never count
                // toward service. With ShortAbdn 5, a 3 second wait is short, while an 8 second
                // wait adds 1 to AbandonCount and 8 to TotalTTAbd.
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
                }
                credited = true;
            }

            else if (SMDRRecord.CreditRequeued(Device, ref bCompleted))
            {
                RequeueCount++;
                credited = true;
            }

            else if (SMDRRecord.CreditInterflowed(Device, ref bCompleted, ref nWait))
            {
                InterflowCount++;
                int calculatedWait = 0;
                // External ring group overflows take the wait from the parser's TimeToAnswerSecs,
                // and internal overflows and non-overflow calls use nWait. Any other case leaves
                // calculatedWait at 0, which adds nothing to TotalTTInt but still counts toward
                // service whenever ServiceLevel is positive.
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

                credited = true;
            }

            else if (SMDRRecord.CreditUnavailable(Device, ref bCompleted, ref nWait) )
            {
                // Don't count queue time on 'unavailables' since they may be diverted immediately.
                UnavailableCount++;

                credited = true;
            }
            return credited;
        }
        public override bool Flush(DateTime time)
        {
            if (base.Flush(time))
            {
                if (Dirty)
                {
                    Dirty = false;
                    // Dirty is cleared before the update call, so the update's result is what
                    // Flush returns and the data stays clean even when that update reports false.
                    // False is also returned when the base flush fails or nothing changed.
                    return Device.StatisticManager.VoiceDeviceStatStream.UpdateQueueByANIByDNISData(this);
                }
            }
            return false;
        }

    }
}
