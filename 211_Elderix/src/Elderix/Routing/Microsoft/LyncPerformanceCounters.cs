using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Microsoft
{
    /// <summary>
    /// The Lync messaging counters that LyncPerformanceService adds to the workflow statistics; the
    /// calls-processed count is the hourly one it resets.
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN Router Lync Messaging Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure the Lync messaging of the ZENVAFEN router.")]
    public enum LyncPerformanceCounters
    {
        [PerformanceCounter("Lync Calls Processed Last Hour", "The calls processed in the last hour.", PerformanceCounterType.NumberOfItems64)]
        CallsProcessedLastHourCount
    }
}
