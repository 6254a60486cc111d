/*
 * Defines the single-instance Windows performance counter category for all chat workflows
 * together. Attributes name each counter, give its help text and set its Windows type. Members run
 * 0 to 7 in the same layout as the chat inbound and outbound enums.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory(
"ZENVAFEN Router Total Chat Workflow Counters",
PerformanceCounterCategoryType.SingleInstance,
"Counters to measure performance of the Chat workflows running in the ZENVAFEN router."
)]
    public enum WorkflowChatPerformanceCounters
    {
        [PerformanceCounterAttribute(
            "Chat Workflow Run Count",
            "A running total of all workflow instances that have been run.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatRunCount = 0,

        /// <summary>
        /// Windows displays this NumberOfItems64 value as written and computes no hourly rate for
        /// it.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Workflow Run Rate",
            "A running rate of all workflow instances that have been run in the last hour.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatRunRate = 1,

        [PerformanceCounterAttribute(
            "Chat Workflow Completed Count",
            "A running total of all workflow instances that have completed normally.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatCompletedCount = 2,

        [PerformanceCounterAttribute(
           "Chat Workflow Aborted Count",
           "A running total of all workflow instances that have aborted.",
           PerformanceCounterType.NumberOfItems64
           )]
        ChatAbortedCount = 3,

        /// <summary>
        /// An AverageTimer32 reads as elapsed ticks over completed runs between samples. For
        /// example, 1,500,000 ticks over 3 runs at 1,000,000 ticks per second shows 0.5 seconds.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Workflow Average Duration",
            "Average run time of all workflow instances.",
            PerformanceCounterType.AverageTimer32
            )]
        ChatAverageDuration = 4,

        /// <summary>
        /// Number 5 means routed here, but in the inqueue enums it means unhandled exceptions.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Workflow Routed Count",
            "A running total of all workflow instances that have been routed to a Unified Queue Group.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatRoutedCount = 5,

        [PerformanceCounterAttribute(
            "Chat Unhandled Exception Count",
            "A running total of all unhandled exception errors encountered within the workflows.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatUnhandledExceptionCount = 6,

        /// <summary>
        /// Another raw 64-bit total; value 7 ends the enum.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Customer Abandoned Count",
            "A running rate of all workflow instances that have terminated because of a customer abandonned error.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatCustomerAbandonedCount = 7
    }
}
