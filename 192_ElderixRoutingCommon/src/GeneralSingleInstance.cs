/*
 * Declares the routing service's single-instance counters: running totals, a per-second rate and
 * two averages, mostly 64-bit.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System.Diagnostics;

namespace Elderix.Routing.Common
{
    [PerformanceCounterCategory("ZENVAFEN VWM General Single Instance", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the Routing Service .")]
    public enum GeneralSingleInstance
    {
        [PerformanceCounter("Out of Service Events Count", "A running total of all Out of Service events", PerformanceCounterType.NumberOfItems32)]
        OutOfServiceCount,
        /// <summary>
        /// NumberOfItems64 holds the raw value in 64 bits, so a total does not wrap at the 32-bit
        /// limit of 2,147,483,647.
        /// </summary>
        [PerformanceCounter("Elderix Inbound Calls Processed Count", "A running total of all Elderix inbound calls taken", PerformanceCounterType.NumberOfItems64)]
        CallsProcessedCount,
        [PerformanceCounter("Elderix Inbound Calls Processed Rate", "Rate of Elderix inbound calls being taken", PerformanceCounterType.RateOfCountsPerSecond32)]
        CallsProcessedRate,
        [PerformanceCounter("Elderix Inbound Calls Processed Last Hour", "A running total of all Elderix inbound calls taken in the last hour.", PerformanceCounterType.NumberOfItems64)]
        CallsProcessedLastHourCount,
        /// <summary>
        /// AverageCount64 shows the change in this value over the change in a paired base count
        /// between samples: 40 more seconds over 4 more calls gives 10 seconds each.
        /// </summary>
        [PerformanceCounter("Elderix Inbound Average Time to Answer", "Average time to answer a Elderix inbound call", PerformanceCounterType.AverageCount64)]
        AverageTimeToAnswer,
        [PerformanceCounter("Elderix Inbound Average Call Duration", "Average Elderix inbound time to answer call", PerformanceCounterType.AverageCount64)]
        AverageCallDuration,
        [PerformanceCounter("Elderix Inbound Calls Transferred Count", "A running total of all Elderix inbound calls transferred", PerformanceCounterType.NumberOfItems64)]
        CallsTransferredCount,
        [PerformanceCounter("Elderix Inbound Calls Transferred Failed Count", "A running total of all Elderix inbound calls where the transfer has failed", PerformanceCounterType.NumberOfItems64)]
        CallsTranferredFailedCount,
        [PerformanceCounter("Elderix Inbound Calls Transferred Abandoned Count", "A running total of all Elderix inbound calls where the caller abandoned during a transfer", PerformanceCounterType.NumberOfItems64)]
        CallsTranferredAbandonedCount,
        /// <summary>
        /// This member has no counter attribute; its explicit 9 equals the value it would get
        /// implicitly, since the members above run from 0 to 8.
        /// </summary>
        Elderix = 9,
    }
}
