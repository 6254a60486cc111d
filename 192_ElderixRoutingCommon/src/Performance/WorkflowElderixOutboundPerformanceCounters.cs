/*
 * Lists the counters for outbound Elderix workflows in the same attributed-enum form. No member
 * has an explicit value, so values run from 0 to 7 in declaration order. Inserting or reordering
 * members changes the number behind each name.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory("ZENVAFEN Router Total Elderix Outbound Workflow Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the Elderix outbound workflows running in the ZENVAFEN router.")]
    public enum WorkflowElderixOutboundPerformanceCounters
    {
        [PerformanceCounter("Elderix Outbound Workflow Run Count", "A running total of all workflow instances that have been run.", PerformanceCounterType.NumberOfItems64)]
        ElderixOutboundRunCount,
        [PerformanceCounter("Elderix Outbound Workflow Run Rate", "A running rate of all workflow instances that have been run in the last hour.", PerformanceCounterType.NumberOfItems64)]
        ElderixOutboundRunRate,
        [PerformanceCounter("Elderix Outbound Workflow Completed Count", "A running total of all workflow instances that have completed normally.", PerformanceCounterType.NumberOfItems64)]
        ElderixOutboundCompletedCount,
        [PerformanceCounter("Elderix Outbound Workflow Aborted Count", "A running total of all workflow instances that have aborted.", PerformanceCounterType.NumberOfItems64)]
        ElderixOutboundAbortedCount,
        /// <summary>
        /// AverageTimer32 reports elapsed time per operation: the change in raw ticks, divided by
        /// the tick frequency, over the change in a base count. If two samples show 3 seconds of
        /// added ticks and the base rose by 6, the counter shows 0.5 seconds.
        /// </summary>
        [PerformanceCounter("Elderix Outbound Workflow Average Duration", "Average run time of all workflow instances.", PerformanceCounterType.AverageTimer32)]
        ElderixOutboundAverageDuration,
        [PerformanceCounter("Elderix Outbound Workflow Routed Count", "A running total of all workflow instances that have been routed to a Unified Queue Group.", PerformanceCounterType.NumberOfItems64)]
        ElderixOutboundRoutedCount,
        [PerformanceCounter("Elderix Outbound Unhandled Exception Count", "A running total of all unhandled exception errors encountered within the workflows.", PerformanceCounterType.NumberOfItems64)]
        ElderixOutboundUnhandledExceptionCount,
        [PerformanceCounter("Elderix Outbound Customer Abandoned Count", "A running rate of all workflow instances that have terminated because of a customer abandonned error.", PerformanceCounterType.NumberOfItems64)]
        ElderixOutboundCustomerAbandonedCount
    }
}
