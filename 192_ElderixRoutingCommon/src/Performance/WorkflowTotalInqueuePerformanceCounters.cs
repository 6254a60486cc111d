/*
 * Declares the counter set for inqueue workflows as an attributed enum. It has six members, not
 * eight, because there is no routed or customer abandoned counter. Integer values match the other
 * categories through average duration at 4, but the unhandled exception count is 5 here instead of
 * 6.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory("ZENVAFEN Router Total Inqueue Workflow Counters", PerformanceCounterCategoryType.SingleInstance, "Counters to measure performance of the inqueue workflows running in the ZENVAFEN router.")]
    public enum WorkflowTotalInqueuePerformanceCounters
    {
        [PerformanceCounter("Total Inqueue Workflow Run Count", "A running total of all workflow instances that have been run.", PerformanceCounterType.NumberOfItems64)]
        TotalInqueueRunCount,
        [PerformanceCounter("Total Inqueue Workflow Run Rate", "A running rate of all workflow instances that have been run in the last hour.", PerformanceCounterType.NumberOfItems64)]
        TotalInqueueRunRate,
        [PerformanceCounter("Total Inqueue Workflow Completed Count", "A running total of all workflow instances that have completed normally.", PerformanceCounterType.NumberOfItems64)]
        TotalInqueueCompletedCount,
        [PerformanceCounter("Total Inqueue Workflow Aborted Count", "A running total of all workflow instances that have aborted.", PerformanceCounterType.NumberOfItems64)]
        TotalInqueueAbortedCount,
        /// <summary>
        /// This is the only timer average in this category; its reading comes from the tick and
        /// base-count changes between two samples.
        /// </summary>
        [PerformanceCounter("Total Inqueue Workflow Average Duration", "Average run time of all workflow instances.", PerformanceCounterType.AverageTimer32)]
        TotalInqueueAverageDuration,
        [PerformanceCounter("Total Inqueue Unhandled Exception Count", "A running total of all unhandled exception errors encountered within the workflows.", PerformanceCounterType.NumberOfItems64)]
        TotalInqueueUnhandledExceptionCount
    }
}
