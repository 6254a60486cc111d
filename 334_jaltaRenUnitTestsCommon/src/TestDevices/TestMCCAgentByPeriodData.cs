/*
 * Plain property bag of per-period totals for one agent. It covers log-ins and log-outs, handled,
 * transfer, busy, ringing, completion and hold figures. It has no logic, so each value is only
 * what the caller assigns.
 */
namespace jaltaRen.UnitTests.Common.TestDevices
{
    public class TestMCCAgentByPeriodData
    {
        public int LogInsThisInterval { get; set; }
        public int LogOutsThisInterval { get; set; }
        /// <summary>
        /// Shift is a plain int like the counts around it, and nothing here limits its range.
        /// </summary>
        public int Shift { get; set; }
        public int HandledCount { get; set; }
        public int HandledTotalDurationSecs { get; set; }
        public int RequeuedCount { get; set; }
        public int TransferredToThisAgentCount { get; set; }
        public int TransferredToAnotherAgentCount { get; set; }
        public int TransferredToAnotherQueueCount { get; set; }
        public int ValidAccountCodeCount { get; set; }
        /// <summary>
        /// ValidMkBusytCodeCount and MakeBusyCount are separate properties, so setting one leaves
        /// the other at 0.
        /// </summary>
        public int ValidMkBusytCodeCount { get; set; }
        public int MakeBusyCount { get; set; }
        public int MakeBusyDurationSecs { get; set; }
        public int DNDCount { get; set; }
        public int DNDDurationSecs { get; set; }
        public int IdleDurationSecs { get; set; }
        public int SystemMakeBusyCount { get; set; }
        public int SystemMakeBusyDurationSecs { get; set; }
        public int ShortHandledCount { get; set; }
        public int RingingCount { get; set; }
        /// <summary>
        /// RingingDuration, like HoldTotalDuration below, has no Secs suffix, so its name does not
        /// state a unit the way the other durations do.
        /// </summary>
        public int RingingDuration { get; set; }
        public int CompletedCount { get; set; }
        public int CompletedTotalDurationSecs { get; set; }
        public int RepliedCount { get; set; }
        public int NoReplyNeeded { get; set; }
        public int HoldRecall { get; set; }
        public int HoldCount { get; set; }
        public int HoldTotalDuration { get; set; }
        public int Junk { get; set; }
    }
}
