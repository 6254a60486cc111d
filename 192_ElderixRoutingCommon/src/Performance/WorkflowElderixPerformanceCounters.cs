/*
 * Declares the counter set for Elderix workflows as an enum whose category and member attributes
 * define eight counters. Seven members are 64-bit item counts, and one, the average duration, is a
 * timer average.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    /// <summary>
    /// Category covering Elderix workflows regardless of direction, alongside the separate inbound
    /// and outbound categories.
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN Router Total Elderix Workflow Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the Elderix workflows running in the ZENVAFEN router.")]
    public enum WorkflowElderixPerformanceCounters
    {
        /// <summary>
        /// A NumberOfItems64 counter holds a signed 64-bit raw value, which leaves room far beyond
        /// the 32-bit limit before a running total could overflow.
        /// </summary>
        [PerformanceCounter("Elderix Workflow Run Count", "A running total of all workflow instances that have been run.", PerformanceCounterType.NumberOfItems64)]
        ElderixRunCount,
        [PerformanceCounter("Elderix Workflow Run Rate", "A running rate of all workflow instances that have been run in the last hour.", PerformanceCounterType.NumberOfItems64)]
        ElderixRunRate,
        [PerformanceCounter("Elderix Workflow Completed Count", "A running total of all workflow instances that have completed normally.", PerformanceCounterType.NumberOfItems64)]
        ElderixCompletedCount,
        [PerformanceCounter("Elderix Workflow Aborted Count", "A running total of all workflow instances that have aborted.", PerformanceCounterType.NumberOfItems64)]
        ElderixAbortedCount,
        /// <summary>
        /// The average duration is the only timer-based member. Unlike the item counts, its
        /// displayed value depends on two successive samples, so the first reading after creation
        /// has nothing to average against.
        /// </summary>
        [PerformanceCounter("Elderix Workflow Average Duration", "Average run time of all workflow instances.", PerformanceCounterType.AverageTimer32)]
        ElderixAverageDuration,
        [PerformanceCounter("Elderix Workflow Routed Count", "A running total of all workflow instances that have been routed to a Unified Queue Group.", PerformanceCounterType.NumberOfItems64)]
        ElderixRoutedCount,
        [PerformanceCounter("Elderix Unhandled Exception Count", "A running total of all unhandled exception errors encountered within the workflows.", PerformanceCounterType.NumberOfItems64)]
        ElderixUnhandledExceptionCount,
        /// <summary>
        /// Customer abandoned is the last member, value 7; appending new counters after it leaves
        /// the earlier values unchanged.
        /// </summary>
        [PerformanceCounter("Elderix Customer Abandoned Count", "A running rate of all workflow instances that have terminated because of a customer abandonned error.", PerformanceCounterType.NumberOfItems64)]
        ElderixCustomerAbandonedCount
    }
}
