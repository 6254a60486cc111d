/*
 * Declares a single-instance performance counter category holding one counter, a 64-bit rate of
 * HTTP requests per second, described through attributes.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace CloudLinkProxy.Infrastructure
{
    [PerformanceCounterCategory("ZENVAFEN WebSDK", 
      PerformanceCounterCategoryType.SingleInstance, 
      "Counters to measure performance")]
    internal enum StandardCounters
    {
        [PerformanceCounter("RequestsPerSecond",
          "The number of http requests per second.",
          PerformanceCounterType.RateOfCountsPerSecond64)]
        RequestsPerSecond
    }
}
