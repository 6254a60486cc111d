/*
 * Holds one time period's statistics for a queue group, crediting a record only when the queue it
 * names is a member of the group. Records are sorted into ACD, SMDR and MCC kinds; ACD records go
 * through the inherited ACD crediting using the queue's now-data, MCC records are counted here by
 * outcome, and agent extension states add to occupancy.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    using jaltaRen.Framework.Common.Logging;
    public class StatisticsQueueGroupByPeriodData : QueueByPeriodData
    {
        private readonly QueueGrp m_QueueGrp;

        public override DataTypes Type
        {
            get
            {
                return DataTypes.QueueGroupInterval;
            }
        }

        public StatisticsQueueGroupByPeriodData(QueueGrp queueGrp, DateTime date)
            : base(queueGrp, date)
        {
            m_QueueGrp = queueGrp;
        }

        public override bool Flush()
        {
            return true;
        }

        /// <summary>
        /// Group membership is tested by the queue's MakeKey value; a record for a queue outside
        /// the group, or of any other kind, leaves the period unchanged and returns false.
        /// </summary>
        public override bool CreditInterval(IRecord record)
        {
            var bCredited = false;
            if (RecordHelper.IsACD(record))
            {
                var acdRecord = (IACDRecord)record;
                var queue = acdRecord.Queue;
                if (queue != null && m_QueueGrp.Queues.ContainsKey(acdRecord.Queue.MakeKey()))
                {
                    var statsQueueNowData = (StatsQueueNowData)queue.QueueNow;
                    // A null QueueNow is logged and the record is not credited.
                    if (statsQueueNowData == null)
                    {
                        Logger.Log(Level.ERROR, "QueueNow in queue should not be null");
                        return bCredited;
                    }
                    bCredited = CreditIntervalACD(statsQueueNowData, record as IACDRecord);
                }
            }
            else if (RecordHelper.IsSMDR(record))
            {
                var smdrRecord = RecordHelper.SMDRCast(record);
                if (smdrRecord.DigitsDialedQueue != null && m_QueueGrp.Queues.ContainsKey(smdrRecord.DigitsDialedQueue.MakeKey()))
                {
                    bCredited = CreditIntervalSMDR(smdrRecord.DigitsDialedQueue, record);
                }
            }
            else if (RecordHelper.IsMCC(record))
            {
                var mccRecord = record as ALVOTORecord;
                if (mccRecord != null && mccRecord.Queue != null && m_QueueGrp.Queues.ContainsKey(mccRecord.Queue.MakeKey()))
                {
                    bCredited = CreditIntervalMCC(mccRecord);
                }
            }
            return bCredited;
        }

        public bool CreditIntervalMCC(ALVOTORecord mccRecord)
        {
            if (mccRecord == null)
            {
                return false;
            }

            // Outcomes are checked in this order and at most one counter moves per record; e.g.
            // with ShortAbdn 5, an abandon after 3 seconds is a short abandon and one after 5
            // seconds a normal abandon. An abandon with no queue counts as a normal abandon.
            if (mccRecord.IsAbandonedCall)
            {
                if (mccRecord.Queue != null && mccRecord.Parser.MessageDurationTotalSecs < mccRecord.Queue.ShortAbdn)
                {
                    ShortAbandonCount = ShortAbandonCount + 1;
                }
                else
                {
                    AbandonCount = AbandonCount + 1;
                }
            }
            else if (mccRecord.IsCompleted)
            {
                ExternalACDCount = ExternalACDCount + 1;
            }
            else if (mccRecord.IsInterflowed)
            {
                InterflowCount = InterflowCount + 1;
            }
            else if (mccRecord.Parser.IsAgentRequeueEvent)
            {
                RequeueCount = RequeueCount + 1;
            }
            // Returns true for any non-null record, including one that matched none of the
            // outcomes.
            return true;
        }

        public void CreditExtensionState(AgentStates state, int duration)
        {
            // Only states that AgentStateHelper treats as queue occupancy add their seconds to
            // Occupancy; other states are ignored.
            if (AgentStateHelper.IsQueueOccupancyState(state))
            {
                Occupancy += duration;
            }
        }
    }
}
