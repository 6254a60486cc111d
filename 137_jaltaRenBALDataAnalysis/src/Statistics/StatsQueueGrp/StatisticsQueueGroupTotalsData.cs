/*
 * Running totals for a queue group, kept alongside 15- and 60-minute rolling windows. Load
 * rebuilds the counts by summing the totals of every member queue that has them, while live
 * crediting handles SMDR and MCC records for member queues only. The Mkb, occupancy and worktimer
 * totals are not read from a stored value: each read adds them up from the member queues.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

    public class StatisticsQueueGroupTotalsData : MCCChatQueueTotalsData
    {
        readonly QueueGrp m_QueueGrp;

        public StatisticsQueueGroupTotalsData(QueueGrp queueGrp, DateTime date)
            : base(queueGrp, date)
        {
            m_QueueGrp = queueGrp;
            // Replaces the rolling windows set by the base constructor with group versions sized
            // 15 and 60.
            Last15Mins = new StatisticsQueueGroupLastXMinuteData(m_QueueGrp, 15);
            Last60Mins = new StatisticsQueueGroupLastXMinuteData(m_QueueGrp, 60);
        }

        public override bool Flush()
        {
            return true;
        }

        /// <summary>
        /// ACD records fall through with no queue and return false here. A record is credited only
        /// if its queue is a group member and passes that queue's crediting conditions, e.g. an
        /// SMDR record whose dialed queue is outside the group is ignored.
        /// </summary>
        public override bool CreditInterval(IRecord record)
        {
            var bCredited = false;
            Queue queue = null;
            if (RecordHelper.IsSMDR(record))
            {
                queue = RecordHelper.SMDRCast(record).DigitsDialedQueue;
            }
            else if (RecordHelper.IsMCC(record))
            {
                var mccRecord = record as ALVOTORecord;
               if (mccRecord != null)
                {
                    queue = mccRecord.Queue;
                }
            }

            if (queue != null && m_QueueGrp.Queues.ContainsKey(queue.MakeKey()) && queue.PassesCredittingConditions(record))
            {
                bCredited = CreditInterval(queue, record);
            }
            return bCredited;
        }

        public override void Load()
        {
            // Stats are reset first so repeated loads do not double count; with no member queues,
            // or none having totals, the group stays at zero.
            ResetStats();
            foreach (Queue queue in m_QueueGrp.Queues.Values)
            {
                var queueTotals = queue.QueueTotals;
                if (queueTotals != null)
                {
                    AbandonedCount += queueTotals.AbandonedCount;
                    Ans1Count += queueTotals.Ans1Count;
                    Ans2Count += queueTotals.Ans2Count;
                    Ans3Count += queueTotals.Ans3Count;
                    Ans4Count += queueTotals.Ans4Count;
                    CurrentUnavailable += queueTotals.CurrentUnavailable;
                    ExternalACDCount += queueTotals.ExternalACDCount;
                    InterflowCount += queueTotals.InterflowCount;
                    InternalACDCount += queueTotals.InternalACDCount;
                    RequeueCount += queueTotals.RequeueCount;
                    ServiceCount += queueTotals.ServiceCount;
                    ShortAbandonedCount += queueTotals.ShortAbandonedCount;
                    ShortTalkCount += queueTotals.ShortTalkCount;
                    ExternalACDDuration += queueTotals.ExternalACDDuration;
                    InternalACDDuration += queueTotals.InternalACDDuration;
                    TotalTTAbd += queueTotals.TotalTTAbd;
                    TotalTTAns += queueTotals.TotalTTAns;
                    TotalUnavailable += queueTotals.TotalUnavailable;
                    TotalMkb += queueTotals.TotalMkb;
                    TotalOccupancy += queueTotals.TotalOccupancy;
                    TotalWorktimer += queueTotals.TotalWorktimer;

                    // Each member's rolling windows are merged into the group's windows as well.
                    Last15Mins.Add(queueTotals.Last15Mins);
                    Last60Mins.Add(queueTotals.Last60Mins);
                }
            }
        }

        /// <summary>
        /// Computed on every read from the member queues rather than from a stored field, so it
        /// reflects their current values; members without totals add nothing.
        /// </summary>
        public override int TotalMkb
        {
            get
            {
                var result = 0;
                foreach (Queue queue in m_QueueGrp.Queues.Values)
                {
                    var queueTotals = queue.QueueTotals;
                    if (queueTotals != null)
                    {
                        result += queueTotals.TotalMkb;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Summed live from member queues, like TotalMkb.
        /// </summary>
        public override int TotalOccupancy
        {
            get
            {
                var result = 0;
                foreach (Queue queue in m_QueueGrp.Queues.Values)
                {
                    var queueTotals = queue.QueueTotals;
                    if (queueTotals != null)
                    {
                        result += queueTotals.TotalOccupancy;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Summed live from member queues, like TotalMkb.
        /// </summary>
        public override int TotalWorktimer
        {
            get
            {
                var result = 0;
                foreach (Queue queue in m_QueueGrp.Queues.Values)
                {
                    var queueTotals = queue.QueueTotals;
                    if (queueTotals != null)
                    {
                        result += queueTotals.TotalWorktimer;
                    }
                }
                return result;
            }
        }
    }
}
