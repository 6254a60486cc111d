/*
 * Declares the counter set for OpenMedia workflows as a whole, beside separate inbound and
 * outbound categories with the same eight members. Each enum member maps one to one to a counter
 * through its attribute, and the category attribute marks the set as single-instance.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory("ZENVAFEN Router Total OpenMedia Workflow Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the OpenMedia workflows running in the ZENVAFEN router.")]
    public enum WorkflowOpenMediaPerformanceCounters
    {
        [PerformanceCounter("OpenMedia Workflow Run Count", "A running total of all workflow instances that have been run.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaRunCount,
        /// <summary>
        /// Although named a rate, this is a plain item count: the stored value is shown unchanged
        /// and never divided by time.
        /// </summary>
        [PerformanceCounter("OpenMedia Workflow Run Rate", "A running rate of all workflow instances that have been run in the last hour.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaRunRate,
        [PerformanceCounter("OpenMedia Workflow Completed Count", "A running total of all workflow instances that have completed normally.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaCompletedCount,
        [PerformanceCounter("OpenMedia Workflow Aborted Count", "A running total of all workflow instances that have aborted.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaAbortedCount,
        /// <summary>
        /// An AverageTimer32 reading needs two samples; the first read after creation has no
        /// earlier sample and yields zero.
        /// </summary>
        [PerformanceCounter("OpenMedia Workflow Average Duration", "Average run time of all workflow instances.", PerformanceCounterType.AverageTimer32)]
        OpenMediaAverageDuration,
        [PerformanceCounter("OpenMedia Workflow Routed Count", "A running total of all workflow instances that have been routed to a Unified Queue Group.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaRoutedCount,
        [PerformanceCounter("OpenMedia Unhandled Exception Count", "A running total of all unhandled exception errors encountered within the workflows.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaUnhandledExceptionCount,
        [PerformanceCounter("OpenMedia Customer Abandoned Count", "A running rate of all workflow instances that have terminated because of a customer abandonned error.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaCustomerAbandonedCount
    }
}
