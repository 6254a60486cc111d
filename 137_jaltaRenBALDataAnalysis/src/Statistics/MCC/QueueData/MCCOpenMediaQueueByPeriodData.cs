/*
 * Per-period statistics for an open-media queue combine two parts. The first is the email-style
 * completed crediting, with delivery outcome counts and optional junk subtraction. The second is
 * chat-style abandon tracking with short and long abandons, total time to abandon and abandons
 * before the service level. CreditInterval classifies an abandon by park time against the queue's
 * ShortAbdn and ServiceLevel and then always passes the record to the base CreditInterval. Offered
 * adds long abandons to the base figure.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;


namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    public class MCCOpenMediaQueueByPeriodData:MCCQueueByPeriodData
    {
        /// <summary>
        /// These four counters back the abandon properties below; each setter raises Dirty.
        /// </summary>
        private int m_OpenMediaShortAbandons = 0;
        private int m_OpenMediaLongAbandons = 0;
        private int m_OpenMeidaLongAbandonsTimeToAbandonTotalSecs = 0;
        private int m_OpenMediaAbandonedBeforeServiceThresholdTime = 0;
        public MCCOpenMediaQueueByPeriodData(Queue queue, DateTime date)
            : base(queue,date)
        { 
            // m_Queue is assigned here only for a non-null queue; CreditInterval reads its
            // thresholds.
            if(queue!=null)
            {
                m_Queue = queue;
            }
        }
        public override int  Offered
        {
	        get 
	        { 
		        // Short abandons stay out of Offered; only long abandons are added to the base
		        // count.
		        return base.Offered+LongAbandons; 
	        }
        }

        public int ShortAbandons
        {
	        get 
	        { 
		        return m_OpenMediaShortAbandons;
	        }
	        set 
	        { 
                // Raising Dirty in the setter means increments such as ShortAbandons++ also mark
                // the object as changed.
                Dirty = true;
		        m_OpenMediaShortAbandons = value;
	        }
        }
        public int LongAbandons
        {
	        get 
	        { 
		        return m_OpenMediaLongAbandons;
	        }
	        set 
	        { 
                Dirty = true;
		        m_OpenMediaLongAbandons = value;
	        }
        }

        public int TotalTimeToAbandon
        {
	        get 
	        { 
		        return m_OpenMeidaLongAbandonsTimeToAbandonTotalSecs;
	        }
	        set 
	        { 
                Dirty = true;
		        m_OpenMeidaLongAbandonsTimeToAbandonTotalSecs = value;
	        }
        }

        public int AbandonedBeforeServiceThresholdTime
        {
	        get 
	        { 
		        return m_OpenMediaAbandonedBeforeServiceThresholdTime;
	        }
	        set 
	        { 
                Dirty = true;
		        m_OpenMediaAbandonedBeforeServiceThresholdTime = value;
	        }
        }
        /// <summary>
        /// Each pegged case counts as replied, no reply or junk from CaseHandledStatus. A junk case
        /// under the subtract setting decrements Handled and skips the base call, so it never
        /// reaches completed statistics.
        /// </summary>
        protected override bool CreditCompleted(ALVOTORecord MCCRecord, bool PegCount, int Duration, int TimeToAns)
        {
            bool bPegged = false;
            bool bSubtractJunk = GlobalStats.StatisticGlobal.Settings.SubtractJunkEmailStatsFromCompletedStats;
            bool bSkipBasePegging = false;
            if (PegCount)
            {
                // Track delivery statistics 
                if (MCCHandledStatus.Answered_With_Reply == MCCRecord.Parser.CaseHandledStatus)
                {
                    RepliedToCount++;
                    bPegged = true;
                }
                else if (MCCHandledStatus.Reject_No_Reply == MCCRecord.Parser.CaseHandledStatus)
                {
                    NoReply++;
                    bPegged = true;
                }
                else if (MCCHandledStatus.Answered_No_Reply_Spam == MCCRecord.Parser.CaseHandledStatus)
                {
                    Junk++;
                    bPegged = true;

                    if (bSubtractJunk)
                    {
                        bSkipBasePegging = true;
                        // Handled is reduced by one here, and the base crediting is skipped for
                        // this record.
                        Handled--;
                    }
                }
            }

            // Since these classes are BusEnts, we need to make sure to save this information when committed
            if (!bSkipBasePegging)
            {
                if (base.CreditCompleted(MCCRecord, PegCount, Duration, TimeToAns))
                {
                    bPegged = true;
                }
            }


            return bPegged;
        }
        /// <summary>
        /// Unlike the chat by-period class, there is no message ID check, so every credited abandon
        /// record for the same message is pegged again.
        /// </summary>
        public override bool  CreditInterval(IRecord record)
        {
            // Handle interval records
 	        if(!record.IsMCC())
            {
                return false;
            }
            ALVOTORecord MCCRecord = record as ALVOTORecord;
            if (MCCRecord == null)
            {
                return false;
            }

            int parkTime = 0;
            bool PegCount = false;

            if (MCCRecord.CreditAbandonned(Device, ref PegCount, ref parkTime))
            {
                if (PegCount)
                {
                    // With ShortAbdn 10 and ServiceLevel 60, a park time of 45 adds one each to
                    // LongAbandons, AbandonedBeforeServiceThresholdTime, ServiceCount and
                    // AbandonCount. A park time of 70 adds only to LongAbandons and AbandonCount.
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

                        // AbandonCount covers long abandons only.
                        AbandonCount++;
                    }
                }

                // But always account for TT
                TotalTimeToAbandon += parkTime;
            }


            // The base crediting runs for every record, abandon or not, and its result is what the
            // method returns.
            return base.CreditInterval(record);
        }
    }
}
