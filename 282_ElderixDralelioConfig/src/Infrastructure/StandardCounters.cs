/*
 * Declares a single-instance performance counter category with one counter, which the attributes
 * define as a per-second rate of HTTP requests.
 */
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.DralelioConfig.Infrastructure
{
    [PerformanceCounterCategory("ZENVAFEN WebSDK", System.Diagnostics.PerformanceCounterCategoryType.SingleInstance,
            "Counters to measure performance")]
    internal enum StandardCounters
    {
        [PerformanceCounter("RequestsPerSecond", "The number of http requests per second.",
             System.Diagnostics.PerformanceCounterType.RateOfCountsPerSecond64)]
        RequestsPerSecond
    };
}
