/*
 * Declares one single-instance counter, a raw 32-bit running total of tap calls delayed for lack
 * of a free port; its enum value is 0.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System.Diagnostics;

namespace Elderix.Routing.Common
{
    [PerformanceCounterCategory("ZENVAFEN VWM Upiq", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the VWM Upiq Service.")]
    public enum UpiqCounters
    {
        [PerformanceCounter("Tap calls delayed", "A running total of all tap calls that were delayed because no port was available", PerformanceCounterType.NumberOfItems32)]
        TapCallsDelayed
    }
}
