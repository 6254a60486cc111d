/*
 * Defines the single-instance Windows performance counter category for chat inqueue workflows.
 * Attributes give each member its display name, help text and counter type. There are six members,
 * 0 to 5, with no routed or abandoned counter.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System;
using System.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory(
"ZENVAFEN Router Total Chat Inqueue Workflow Counters",
PerformanceCounterCategoryType.SingleInstance,
"Counters to measure performance of the chat inqueue workflows running in the ZENVAFEN router."
)]
    public enum WorkflowChatInqueuePerformanceCounters
    {
        [PerformanceCounterAttribute(
            "Chat Inqueue Workflow Run Count",
            "A running total of all workflow instances that have been run.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatInqueueRunCount = 0,

        /// <summary>
        /// Displayed as a stored NumberOfItems64 value; Windows does no per-hour averaging for this
        /// type.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Inqueue Workflow Run Rate",
            "A running rate of all workflow instances that have been run in the last hour.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatInqueueRunRate = 1,

        [PerformanceCounterAttribute(
            "Chat Inqueue Workflow Completed Count",
            "A running total of all workflow instances that have completed normally.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatInqueueCompletedCount = 2,

        [PerformanceCounterAttribute(
           "Chat Inqueue Workflow Aborted Count",
           "A running total of all workflow instances that have aborted.",
           PerformanceCounterType.NumberOfItems64
           )]
        ChatInqueueAbortedCount = 3,

        /// <summary>
        /// For AverageTimer32, Windows divides the tick delta by the base-count delta between
        /// samples. For example, 4,000,000 ticks across 8 runs at 1,000,000 ticks per second reads
        /// as 0.5 seconds.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Inqueue Workflow Average Duration",
            "Average run time of all workflow instances.",
            PerformanceCounterType.AverageTimer32
            )]
        ChatInqueueAverageDuration = 4,

        /// <summary>
        /// Value 5 ends this enum. In the inbound, outbound and total enums the same number is the
        /// routed count.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Inqueue Unhandled Exception Count",
            "A running total of all unhandled exception errors encountered within the workflows.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatInqueueUnhandledExceptionCount = 5
    }
}
