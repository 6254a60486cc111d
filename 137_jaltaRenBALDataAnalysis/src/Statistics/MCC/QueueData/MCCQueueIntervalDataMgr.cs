/*
 * Sends each record, and each agent shift change, for one queue to the matching per-interval
 * MCCQueueByPeriodData and to a single queue-wide totals object. The constructor chooses the
 * totals class from the queue media server's node type, and CreateIntervalData chooses the
 * interval class the same way. CreditInterval keys the interval by answered time for
 * queue-answered events and by record time otherwise. Every record, credited or not, is also
 * passed to QueueTotals.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.MCC.QueueData;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    public class MCCQueueIntervalDataMgr : StatsQueueIntervalDataMgr
    {
        /// <summary>
        /// The typed queue handed to the media-specific interval constructors.
        /// </summary>
        protected readonly MCCQueue mQueue;

        #region Constructors
        public MCCQueueIntervalDataMgr(MCCQueue queue)
            : base(queue)
        {
            mQueue = queue;
            // A null queue, a null media server or any other node type leaves QueueTotals
            // unassigned here.
            if (queue != null)
            {
                IMedia media = queue.MediaServer;
                if (media != null)
                {
                    switch (media.NodeType)
                    {
                        case NodeTypes.MCCEmail:
                            QueueTotals = new MCCQueueTotalsData(queue, DateTime.MinValue);
                            break;
                        case NodeTypes.MCCOpenMedia:
                            QueueTotals = new MCCOpenMediaQueueTotalsData(queue, DateTime.MinValue);
                            break;
                        case NodeTypes.MCCWebChat:
                            QueueTotals = new MCCChatQueueTotalsData(queue, DateTime.MinValue);
                            break;
                        case NodeTypes.MCCSms:
                            QueueTotals = new MCCSMSQueueTotalsData(queue, DateTime.MinValue);
                            break;
                    }
                }
            }
        }
        #endregion

        #region Overriden Methods
        /// <summary>
        /// Totals are credited first. Completed-state time is then added to the interval's
        /// completed and handled durations and to the totals' internal ACD duration, but only when
        /// the queue includes the work timer. An interval time of DateTime.MinValue means no
        /// interval is updated.
        /// </summary>
        public override void CreditAgentShift(AgentShiftIntervalChangedEventArgs intervalArgs)
        {
            QueueTotals.CreditAgentShift(intervalArgs);

            MCCQueueByPeriodData intrData = intervalArgs.Interval.IntervalTime == DateTime.MinValue ?
                null : GetCreateInterval(intervalArgs.Interval.IntervalTime, false) as MCCQueueByPeriodData;

            if (intervalArgs.StateCredited == AgentStates.Completed && Device is MCCQueue && (Device as MCCQueue).IncludeWorkTimer)
            {
                if (intrData != null)
                {
                    intrData.CompletedDurationSecs += intervalArgs.StateDuration;
                    intrData.HandledTotalDurationSecs += intervalArgs.StateDuration;
                }
                if (QueueTotals != null)
                    QueueTotals.InternalACDDuration += intervalArgs.StateDuration;
            }
        }

        public override IntervalData CreditInterval(IRecord record)
        {
            bool bRecCredited = false;
            IntervalData intrData = null;

            if (RecordHelper.IsMCC(record))
            {
                ALVOTORecord MCCRecord = record as ALVOTORecord;

                if (MCCRecord != null)
                {
                    // Queue-answered events are placed by their answered time; all other events by
                    // their record time.
                    intrData = GetCreateInterval(MCCRecord.Parser.IsQueueAnsweredEvent ? MCCRecord.Parser.AnsweredTime : MCCRecord.Parser.RecordTime, false);
                    if (intrData != null)
                        bRecCredited = intrData.CreditInterval(record);
                }
            }
            // Runs for every record, even non-MCC records and records the interval did not credit.
            QueueTotals.CreditInterval(record);
            // Returns null when nothing was credited in the interval, even if the totals were
            // updated.
            if (!bRecCredited)
                return null;
            return intrData;
        }

        /// <summary>
        /// The base result is kept when there is no device, no media server, or a node type outside
        /// the four handled here.
        /// </summary>
        protected override IntervalData CreateIntervalData(DateTime date)
        {
            IntervalData newIntrData = base.CreateIntervalData(date);
            IMedia media = null;
            if (Device != null)
            {
                media = Device.MediaServer;
            }
            if (media != null)
            {
                switch (media.NodeType)
                {
                    case NodeTypes.MCCEmail:
                        newIntrData = new MCCEmailQueueByPeriodData(mQueue, date);
                        break;
                    case NodeTypes.MCCOpenMedia:
                        newIntrData = new MCCOpenMediaQueueByPeriodData(mQueue, date);
                        break;
                    case NodeTypes.MCCWebChat:
                        newIntrData = new MCCChatQueueByPeriodData(mQueue, date);
                        break;
                    case NodeTypes.MCCSms:
                        newIntrData = new MCCSMSQueueByPeriodData(mQueue, date);
                        break;
                }
            }
            return newIntrData;
        }
        #endregion
    }
}
