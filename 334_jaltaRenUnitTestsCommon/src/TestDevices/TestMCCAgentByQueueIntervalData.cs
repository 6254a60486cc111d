/*
 * Plain property bag of one agent's interval totals within a queue. It holds offered, handled and
 * completed counts, time-to-answer totals and durations. It has no logic, so each value is only
 * what the caller assigns.
 */
namespace jaltaRen.UnitTests.Common.TestDevices
{
    public class TestMCCAgentByQueueIntervalData
    {
        public int Offered { get; set; }
        public int Handled { get; set; }
        public int TimeToAnswerTotalDurationSecs { get; set; }
        /// <summary>
        /// Unlike its neighbours, this property has no Secs or Count suffix, so the name alone does
        /// not say whether it holds a count or a duration.
        /// </summary>
        public int TimeToAnswerBeforeServiceThresholdTime { get; set; }
        public int HandledTotalDurationSecs { get; set; }
        public int ShortDurationCount { get; set; }
        public int Requeued { get; set; }
        public int Completed { get; set; }
        public int CompletedDurationSecs { get; set; }
        public int HoldDurationSecs { get; set; }
        public int Junk { get; set; }
        public int NoReplyNeeded { get; set; }
        public int RepliedCount { get; set; }
        public int Hold { get; set; }
        public int AccountCodes { get; set; }
        public int TimeToAnswerSpam { get; set; }
        public int TimeToAnswerSpamBeforeServiceThresholdTime { get; set; }
    }
}
