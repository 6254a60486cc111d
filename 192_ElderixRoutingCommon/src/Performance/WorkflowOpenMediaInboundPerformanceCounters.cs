/*
 * Declares the counter set for inbound OpenMedia workflows as an enum carrying category and
 * per-counter attributes. Only the name prefixes differ from the sibling categories. A change to
 * one counter's type or help text stays consistent across the categories only if the same member
 * is changed in each of them.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    /// <summary>
    /// Single-instance category for inbound open-media workflows; members mirror the Elderix and
    /// SMS categories one for one.
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN Router Total OpenMedia Inbound Workflow Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the OpenMedia inbound workflows running in the ZENVAFEN router.")]
    public enum WorkflowOpenMediaInboundPerformanceCounters
    {
        /// <summary>
        /// Run count is value 0, and the members continue in order to customer abandoned at 7,
        /// since none is numbered explicitly.
        /// </summary>
        [PerformanceCounter("OpenMedia Inbound Workflow Run Count", "A running total of all workflow instances that have been run.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaInboundRunCount,
        [PerformanceCounter("OpenMedia Inbound Workflow Run Rate", "A running rate of all workflow instances that have been run in the last hour.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaInboundRunRate,
        [PerformanceCounter("OpenMedia Inbound Workflow Completed Count", "A running total of all workflow instances that have completed normally.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaInboundCompletedCount,
        [PerformanceCounter("OpenMedia Inbound Workflow Aborted Count", "A running total of all workflow instances that have aborted.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaInboundAbortedCount,
        /// <summary>
        /// The average duration counter's displayed seconds are tick deltas over a base-count
        /// delta. For example, 12 seconds of added ticks across a base increase of 4 reads as 3
        /// seconds.
        /// </summary>
        [PerformanceCounter("OpenMedia Inbound Workflow Average Duration", "Average run time of all workflow instances.", PerformanceCounterType.AverageTimer32)]
        OpenMediaInboundAverageDuration,
        [PerformanceCounter("OpenMedia Inbound Workflow Routed Count", "A running total of all workflow instances that have been routed to a Unified Queue Group.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaInboundRoutedCount,
        [PerformanceCounter("OpenMedia Inbound Unhandled Exception Count", "A running total of all unhandled exception errors encountered within the workflows.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaInboundUnhandledExceptionCount,
        [PerformanceCounter("OpenMedia Inbound Customer Abandoned Count", "A running rate of all workflow instances that have terminated because of a customer abandonned error.", PerformanceCounterType.NumberOfItems64)]
        OpenMediaInboundCustomerAbandonedCount
    }
}
