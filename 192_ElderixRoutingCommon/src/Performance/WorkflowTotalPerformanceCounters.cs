/*
 * Defines the counter set for all workflows in the router as an attributed enum with the same
 * eight counters, in the same order and types, as the per-media categories. The category attribute
 * marks it single-instance, so each counter is one value with no per-instance split.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory("ZENVAFEN Router Total Workflow Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of all the workflows running in the ZENVAFEN router.")]
    public enum WorkflowTotalPerformanceCounters
    {
        /// <summary>
        /// Member values are implicit, from 0 here to 7 for customer abandoned; code that stores
        /// these as integers breaks if members are inserted or moved.
        /// </summary>
        [PerformanceCounter("Total Workflow Run Count", "A running total of all workflow instances that have been run.", PerformanceCounterType.NumberOfItems64)]
        TotalRunCount,
        [PerformanceCounter("Total Workflow Run Rate", "A running rate of all workflow instances that have been run in the last hour.", PerformanceCounterType.NumberOfItems64)]
        TotalRunRate,
        [PerformanceCounter("Total Workflow Completed Count", "A running total of all workflow instances that have completed normally.", PerformanceCounterType.NumberOfItems64)]
        TotalCompletedCount,
        [PerformanceCounter("Total Workflow Aborted Count", "A running total of all workflow instances that have aborted.", PerformanceCounterType.NumberOfItems64)]
        TotalAbortedCount,
        /// <summary>
        /// As an AverageTimer32 example, between two samples, 9 seconds of added ticks and a base
        /// rise of 3 show as 3 seconds.
        /// </summary>
        [PerformanceCounter("Total Workflow Average Duration", "Average run time of all workflow instances.", PerformanceCounterType.AverageTimer32)]
        TotalAverageDuration,
        [PerformanceCounter("Total Workflow Routed Count", "A running total of all workflow instances that have been routed to a Unified Queue Group.", PerformanceCounterType.NumberOfItems64)]
        TotalRoutedCount,
        [PerformanceCounter("Total Unhandled Exception Count", "A running total of all unhandled exception errors encountered within the workflows.", PerformanceCounterType.NumberOfItems64)]
        TotalUnhandledExceptionCount,
        [PerformanceCounter("Total Customer Abandoned Count", "A running rate of all workflow instances that have terminated because of a customer abandonned error.", PerformanceCounterType.NumberOfItems64)]
        TotalCustomerAbandonedCount
    }
}
