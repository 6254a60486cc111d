/*
 * Declares the performance counters for the callback service as an enum whose members carry
 * counter attributes, so code can name a counter by enum value. The category is single-instance,
 * so every writer updates one shared set of values.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System.Diagnostics;

namespace Elderix.Routing.Common
{
    [PerformanceCounterCategory("ZENVAFEN VWM Callbacks", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the VWM Callback Service.")]
    public enum CallbackCounters
    {
        [PerformanceCounter("Processed Count", "A running total of all callbacks processed", PerformanceCounterType.NumberOfItems32)]
        ProcessedCount,
        /// <summary>
        /// A rate counter reports the change between two samples divided by the elapsed seconds: if
        /// the raw value goes from 100 to 130 over 10 seconds, it shows 3 per second.
        /// </summary>
        [PerformanceCounter("Processed Rate", "A running rate of callbacks processed", PerformanceCounterType.RateOfCountsPerSecond32)]
        ProcessedRate,
        [PerformanceCounter("Processed Per Hour Count", "The number of callbacks processed per hour.", PerformanceCounterType.NumberOfItems32)]
        ProcessedPerHourCount,
        [PerformanceCounter("Failed Count", "A running total of all callbacks that have failed", PerformanceCounterType.NumberOfItems32)]
        FailedCount,
        [PerformanceCounter("Requeued Count", "A running total of all callbacks that have been requeued", PerformanceCounterType.NumberOfItems32)]
        RequeuedCount,
        [PerformanceCounter("Failed Destination Count", "A running total of all callbacks that have failed to call the customer due to the destination being invalid", PerformanceCounterType.NumberOfItems32)]
        FailedDestinationCount,
        [PerformanceCounter("Failed Make Call Count", "A running total of all callbacks that have failed to call agent/extension/queue due to invalid DN", PerformanceCounterType.NumberOfItems32)]
        FailedMakeCallCount,
        [PerformanceCounter("Transferred Count", "A running total of all callbacks that have been transferred succcessfully to a DN", PerformanceCounterType.NumberOfItems32)]
        TransferredCount,
        /// <summary>
        /// Members take implicit values starting at 0, so this last one is 8, and inserting or
        /// reordering members shifts every later value.
        /// </summary>
        [PerformanceCounter("InSufficient Outbound Port Count", "A running total of how many times the callback request was unable to request a port", PerformanceCounterType.NumberOfItems32)]
        InsufficientOutboundPortCount
    }
}
