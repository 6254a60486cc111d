/*
 * Defines the counter set for inbound Elderix workflows as an enum: the category attribute
 * describes the group, and each member attribute gives one counter's name, help text and type. Its
 * eight members use the same order and counter types as the outbound, combined, OpenMedia, SMS and
 * Total categories; only the name prefix differs.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    /// <summary>
    /// SingleInstance means the category has one unnamed instance, so each counter holds a single
    /// value for the whole category with no per-instance breakdown.
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN Router Total Elderix Inbound Workflow Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the Elderix inbound workflows running in the ZENVAFEN router.")]
    public enum WorkflowElderixInboundPerformanceCounters
    {
        [PerformanceCounter("Elderix Inbound Workflow Run Count", "A running total of all workflow instances that have been run.", PerformanceCounterType.NumberOfItems64)]
        ElderixInboundRunCount,
        /// <summary>
        /// NumberOfItems64 shows the last raw value as written and never divides it by elapsed
        /// time, so any hourly rate here has to be computed before it is set.
        /// </summary>
        [PerformanceCounter("Elderix Inbound Workflow Run Rate", "A running rate of all workflow instances that have been run in the last hour.", PerformanceCounterType.NumberOfItems64)]
        ElderixInboundRunRate,
        [PerformanceCounter("Elderix Inbound Workflow Completed Count", "A running total of all workflow instances that have completed normally.", PerformanceCounterType.NumberOfItems64)]
        ElderixInboundCompletedCount,
        [PerformanceCounter("Elderix Inbound Workflow Aborted Count", "A running total of all workflow instances that have aborted.", PerformanceCounterType.NumberOfItems64)]
        ElderixInboundAbortedCount,
        [PerformanceCounter("Elderix Inbound Workflow Average Duration", "Average run time of all workflow instances.", PerformanceCounterType.AverageTimer32)]
        ElderixInboundAverageDuration,
        [PerformanceCounter("Elderix Inbound Workflow Routed Count", "A running total of all workflow instances that have been routed to a Unified Queue Group.", PerformanceCounterType.NumberOfItems64)]
        ElderixInboundRoutedCount,
        [PerformanceCounter("Elderix Inbound Unhandled Exception Count", "A running total of all unhandled exception errors encountered within the workflows.", PerformanceCounterType.NumberOfItems64)]
        ElderixInboundUnhandledExceptionCount,
        [PerformanceCounter("Elderix Inbound Customer Abandoned Count", "A running rate of all workflow instances that have terminated because of a customer abandonned error.", PerformanceCounterType.NumberOfItems64)]
        ElderixInboundCustomerAbandonedCount
    }
}
