using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace jaltaRen.Ivr.Common.Performance
{
    /// <summary>
    /// The IVR's call counters: the seconds callers waited before a port answered, and the
    /// transfers it completed; one process-wide set.
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN VWM IVR Messaging", PerformanceCounterCategoryType.SingleInstance, "Counters of the IVR's answered and transferred calls.")]
    public enum MessagingCounters
    {
        [PerformanceCounter("Cumulative Call Waiting Time", "A running total of the seconds callers waited before a port answered", PerformanceCounterType.NumberOfItems64)]
        CumulativeCallWaitingTime,
        [PerformanceCounter("Call Transfers Completed", "A running total of the transfers the IVR completed", PerformanceCounterType.NumberOfItems32)]
        CallTransfersCompleted,
    }
}
