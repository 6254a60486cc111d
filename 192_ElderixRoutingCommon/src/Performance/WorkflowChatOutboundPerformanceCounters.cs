/*
 * Defines the single-instance Windows performance counter category for chat outbound workflows.
 * Each enum member is one counter, and attributes give its display name, help text and Windows
 * counter type. Members run 0 to 7, mirroring the chat inbound layout.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory(
"ZENVAFEN Router Total Chat Outbound Workflow Counters",
PerformanceCounterCategoryType.SingleInstance,
"Counters to measure performance of the Chat outbound workflows running in the ZENVAFEN router."
)]
    public enum WorkflowChatOutboundPerformanceCounters
    {
        /// <summary>
        /// A NumberOfItems64 counter is shown as its raw stored value, with no sampling math.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Outbound Workflow Run Count",
            "A running total of all workflow instances that have been run.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatOutboundRunCount = 0,

        /// <summary>
        /// Despite the per-hour description, Windows shows this NumberOfItems64 value unchanged, so
        /// the writer alone sets what it holds.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Outbound Workflow Run Rate",
            "A running rate of all workflow instances that have been run in the last hour.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatOutboundRunRate = 1,

        [PerformanceCounterAttribute(
            "Chat Outbound Workflow Completed Count",
            "A running total of all workflow instances that have completed normally.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatOutboundCompletedCount = 2,

        [PerformanceCounterAttribute(
           "Chat Outbound Workflow Aborted Count",
           "A running total of all workflow instances that have aborted.",
           PerformanceCounterType.NumberOfItems64
           )]
        ChatOutboundAbortedCount = 3,

        /// <summary>
        /// Windows shows AverageTimer32 as ticks elapsed divided by operations completed between
        /// two samples. For example, 2,000,000 ticks over 4 runs at 1,000,000 ticks per second
        /// shows 0.5 seconds.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Outbound Workflow Average Duration",
            "Average run time of all workflow instances.",
            PerformanceCounterType.AverageTimer32
            )]
        ChatOutboundAverageDuration = 4,

        /// <summary>
        /// Value 5 is the routed count here but the unhandled exception count in the inqueue enums.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Outbound Workflow Routed Count",
            "A running total of all workflow instances that have been routed to a Unified Queue Group.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatOutboundRoutedCount = 5,

        [PerformanceCounterAttribute(
            "Chat Outbound Unhandled Exception Count",
            "A running total of all unhandled exception errors encountered within the workflows.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatOutboundUnhandledExceptionCount = 6,

        /// <summary>
        /// A raw 64-bit total despite its help text; value 7 is the last member.
        /// </summary>
        [PerformanceCounterAttribute(
            "Chat Outbound Customer Abandoned Count",
            "A running rate of all workflow instances that have terminated because of a customer abandonned error.",
            PerformanceCounterType.NumberOfItems64
            )]
        ChatOutboundCustomerAbandonedCount = 7
    }
}
