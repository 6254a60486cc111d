/*
 * Extends the queue by-period property bag with more per-period queue totals, so an instance
 * carries every TestQueueByPeriodData property as well as these. Like its base class it has no
 * logic, so each value is only what the caller assigns.
 */
namespace jaltaRen.UnitTests.Common.TestDevices
{
    /// <summary>
    /// Because it inherits, code that takes a TestQueueByPeriodData also accepts this type, but
    /// through that reference it sees only the base properties.
    /// </summary>
    public class TestMccQueueByPeriodData : TestQueueByPeriodData
    {
        public int Handled { get; set; }
        public int HandledTotalDurationSecs { get; set; }
        public int ShortDurationCount { get; set; }
        /// <summary>
        /// The four numbered agent-group buckets and HandledByNotAnAgentAssocToThisQueue are
        /// independent ints. Nothing here forces their sum to equal Handled.
        /// </summary>
        public int HandledByFirstOrUnKnownAgentGroup { get; set; }
        public int HandledBySecondAgentGroup { get; set; }
        public int HandledByThirdAgentGroup { get; set; }
        public int HandledByFourthAgentGroup { get; set; }
        public int HandledByNotAnAgentAssocToThisQueue { get; set; }
        public int InterflowedTotalDurationSecs { get; set; }
        /// <summary>
        /// ReQueued is a different property from the inherited RequeueCount, so setting one does
        /// not set the other.
        /// </summary>
        public int ReQueued { get; set; }
        public int TransferredToThisQueue { get; set; }
        public int TransferredToAnotherQueue { get; set; }
        public int TransferredToAnotherAgent { get; set; }
        public int TransferredToNotAnAgentOrQueue { get; set; }
        public int MaxWaiting { get; set; }
        public int MaxWaitingTimeInSecs { get; set; }
        public int MaxAgentsActive { get; set; }
        public int MaxAgentsMkBusy { get; set; }
        public int MaxAgentsIdle { get; set; }
        public int AgentsTotalAvailableMannedTimeSecs { get; set; }
        public int Completed { get; set; }
        public int CompletedDurationSecs { get; set; }
        public int DeliveredToQueue { get; set; }
        public int MinAgentsLoggedIn { get; set; }
        public int MaxAgentsLoggedIn { get; set; }
        public int MaxAgentsSystemMkBusy { get; set; }
        public int HoldDurationSecs { get; set; }
        public int RepliedToCount { get; set; }
        public int NoReply { get; set; }
        public int ContinuingFromAnExistingCase { get; set; }
        public int Junk { get; set; }
        public int ReadingTimeToAnswerSecs { get; set; }
    }
}
