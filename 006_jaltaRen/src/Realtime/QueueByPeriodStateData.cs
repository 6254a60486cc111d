using System;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// One queue's totals for one interval of the day. RealtimeMessageSerializer writes and reads
    /// these properties in its own field order.
    /// </summary>
    public class QueueByPeriodStateData : BaseStateData
    {
        public QueueByPeriodStateData(Guid pKey)
            : this(pKey, DateTime.MinValue, DateTime.MinValue)
        {
        }

        /// <summary>The interval bounds are not kept: IntervalTime and Interval say which interval the totals are for.</summary>
        public QueueByPeriodStateData(Guid pKey, DateTime intStart, DateTime intEnd)
            : base(pKey, StateDataType.QueueByPeriod)
        {
        }

        public sbyte AnswerPercentage { get; set; }
        public short AnswerCount { get; set; }
        public TimeSpan AvgTTAbandon { get; set; }
        public TimeSpan AvgTTAnswer { get; set; }
        public TimeSpan AvgTTInterflow { get; set; }
        public short InterflowCount { get; set; }
        public sbyte Interval { get; set; }
        public short RequeueCount { get; set; }
        public short ServiceCount { get; set; }
        public short ShortAbandonCount { get; set; }
        public short AbandonCount { get; set; }
        public TimeSpan TotalTalk { get; set; }
        public short AnswerBy1Count { get; set; }
        public short AnswerBy2Count { get; set; }
        public short AnswerBy3Count { get; set; }
        public short AnswerBy4Count { get; set; }
        public TimeSpan AverageTalkTime { get; set; }
        public TimeSpan TotalWorktimer { get; set; }
        public TimeSpan TotalMakeBusy { get; set; }
        public TimeSpan TotalOccupancy { get; set; }
        public short AnswerBy1Percent { get; set; }
        public short AnswerBy2Percent { get; set; }
        public short AnswerBy3Percent { get; set; }
        public short AnswerBy4Percent { get; set; }
        public short InternalACDCount { get; set; }
        public short ExternalACDCount { get; set; }
        public int InternalACDDuration { get; set; }
        public int ExternalACDDuration { get; set; }
        public TimeSpan TotalTTAbd { get; set; }
        public TimeSpan TotalTTAns { get; set; }
        public TimeSpan TotalTTInt { get; set; }
        public DateTime IntervalTime { get; set; }

        /// <summary>True once the period has counted a call or a duration (071's backup writes only such periods).</summary>
        public bool HasData()
        {
            return AnswerCount != 0 || AbandonCount != 0 || ShortAbandonCount != 0 || InterflowCount != 0 || RequeueCount != 0
                || ServiceCount != 0 || InternalACDCount != 0 || ExternalACDCount != 0 || TotalTalk != TimeSpan.Zero
                || TotalWorktimer != TimeSpan.Zero || TotalMakeBusy != TimeSpan.Zero || TotalOccupancy != TimeSpan.Zero;
        }
    }
}
