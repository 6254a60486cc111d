/*
 * Keeps per-period chat queue counts of short and long abandons, total time to abandon, and
 * abandons that fell inside the service level, on top of the base by-period statistics.
 * CreditInterval asks each MCC record whether it is an abandon for this device. It splits the
 * abandon by park time against the queue's ShortAbdn and ServiceLevel thresholds. It remembers the
 * message ID it last pegged, so back-to-back records for one message are counted once. Every
 * record is then also passed to the base CreditInterval, and Offered adds long abandons to the
 * base figure.
 */
using System;
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;



namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    public class MCCChatQueueByPeriodData : MCCQueueByPeriodData
    {
        private int m_ChatSessionsShortAbandons = 0;
        private int m_ChatSessionsLongAbandons = 0;
        private int m_ChatSessionsLongAbandonsTimeToAbandonTotalSecs = 0;
        private int m_ChatSessionsAbandonedBeforeServiceThresholdTime = 0;

        public override int Offered
        {
            get
            {
                // Short abandons are left out of Offered, so only sessions that waited at least
                // ShortAbdn count as offered.
                return base.Offered + LongAbandons;
            }
        }

        public int ShortAbandons
        {
            get
            {
                return m_ChatSessionsShortAbandons;
            }
            set
            {
                // Each setter raises Dirty before storing, so an increment through the property
                // also marks the object as changed.
                Dirty = true;
                m_ChatSessionsShortAbandons = value;
            }
        }

        public int LongAbandons
        {
            get
            {
                return m_ChatSessionsLongAbandons;
            }
            set
            {
                Dirty = true;
                m_ChatSessionsLongAbandons = value;
            }
        }

        public int TotalTimeToAbandon
        {
            get
            {
                return m_ChatSessionsLongAbandonsTimeToAbandonTotalSecs;
            }
            set
            {
                Dirty = true;
                m_ChatSessionsLongAbandonsTimeToAbandonTotalSecs = value;
            }
        }

        public int AbandonedBeforeServiceThresholdTime
        {
            get
            {
                return m_ChatSessionsAbandonedBeforeServiceThresholdTime;
            }
            set
            {
                Dirty = true;
                m_ChatSessionsAbandonedBeforeServiceThresholdTime = value;
            }
        }

        public MCCChatQueueByPeriodData(Device queue, DateTime date) : base(queue, date)
        {
            // m_Queue is assigned here only when the device is a Queue; CreditInterval reads its
            // ShortAbdn and ServiceLevel.
            if (queue is Queue)
            {
                m_Queue = queue as Queue;
            }
        }

        public override bool CreditInterval(IRecord record)
        {
            if (!record.IsMCC()) return false;
            ALVOTORecord MCCRecord = record as ALVOTORecord;
            if (MCCRecord == null) return false;

            int parkTime = 0;
            bool PegCount = false;

            // CreditAbandonned fills PegCount and parkTime through ref; nothing below runs unless
            // it reports an abandon for this device.
            if (MCCRecord.CreditAbandonned(Device, ref PegCount, ref parkTime))
            {
                // Account correctly for multiple parks of the same message
                if (MessageIDofLastAbandonPegged == null || (MessageIDofLastAbandonPegged != MCCRecord.Parser.MessageID))
                {
                    // Only pegs as an abandon once.
                    if (PegCount)
                    {
                        // With ShortAbdn 10 and ServiceLevel 60, a park time of 5 is a short
                        // abandon. A park time of 30 is a long abandon that also counts toward
                        // both the before-threshold count and ServiceCount. A park time of 90 is
                        // only a long abandon.
                        if (parkTime < m_Queue.ShortAbdn)
                        {
                            ShortAbandons++;
                        }
                        else
                        {
                            LongAbandons++;
                            if (parkTime < m_Queue.ServiceLevel)
                            {
                                AbandonedBeforeServiceThresholdTime++;

                                // Dang, don't forget to count it as serviced...
                                ServiceCount++;
                            }

                            // AbandonCount grows only for long abandons, never for short ones.
                            AbandonCount++;
                        }
                    }

                    // But always account for TT
                    TotalTimeToAbandon += parkTime;
                    // Storing the ID makes the check above skip further records for the same
                    // message until a record for another message is pegged.
                    MessageIDofLastAbandonPegged = MCCRecord.Parser.MessageID;
                }

                // Now reset if we have a different message id
                if (MessageIDofLastAbandonPegged != null && MessageIDofLastAbandonPegged != MCCRecord.Parser.MessageID)
                {
                    MessageIDofLastAbandonPegged = null;
                }
            }

            // The base crediting runs for every record, whether or not it was an abandon.
            return base.CreditInterval(record);
        }
    }
}
