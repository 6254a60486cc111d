/*
 * Defines the single-instance Windows performance counter category for email inqueue workflows.
 * Attributes give each member its counter name, help text and type. There are six members, 0 to 5,
 * with no routed or abandoned counter.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System;
using System.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory(
"ZENVAFEN Router Total Email Inqueue Workflow Counters",
PerformanceCounterCategoryType.SingleInstance,
"Counters to measure performance of the email inqueue workflows running in the ZENVAFEN router."
)]
    public enum WorkflowEmailInqueuePerformanceCounters
    {
        [PerformanceCounterAttribute(
            "Email Inqueue Workflow Run Count",
            "A running total of all workflow instances that have been run.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailInqueueRunCount = 0,

        /// <summary>
        /// Windows displays this NumberOfItems64 as the raw stored number, with no time-based
        /// calculation.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Inqueue Workflow Run Rate",
            "A running rate of all workflow instances that have been run in the last hour.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailInqueueRunRate = 1,

        [PerformanceCounterAttribute(
            "Email Inqueue Workflow Completed Count",
            "A running total of all workflow instances that have completed normally.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailInqueueCompletedCount = 2,

        [PerformanceCounterAttribute(
           "Email Inqueue Workflow Aborted Count",
           "A running total of all workflow instances that have aborted.",
           PerformanceCounterType.NumberOfItems64
           )]
        EmailInqueueAbortedCount = 3,

        /// <summary>
        /// AverageTimer32 reads as the tick delta divided by the base-count delta between samples.
        /// For example, 2,000,000 ticks for 10 runs at 1,000,000 ticks per second is 0.2 seconds.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Inqueue Workflow Average Duration",
            "Average run time of all workflow instances.",
            PerformanceCounterType.AverageTimer32
            )]
        EmailInqueueAverageDuration = 4,

        /// <summary>
        /// Value 5 closes this enum; the email inbound, outbound and total enums use 5 for the
        /// routed count.
        /// </summary>
        [PerformanceCounterAttribute(
            "Email Inqueue Unhandled Exception Count",
            "A running total of all unhandled exception errors encountered within the workflows.",
            PerformanceCounterType.NumberOfItems64
            )]
        EmailInqueueUnhandledExceptionCount = 5
        
    }
}
