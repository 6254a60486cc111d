/*
 * Defines a multi-instance Windows performance counter category for IVR workflows, so each counter
 * exists per named instance rather than once per machine. It holds started, terminated and
 * completed totals, average creation and execution times, and a per-second rate for each total.
 * Members run 0 to 7.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System.Diagnostics;

namespace Elderix.Routing.Common.Performance
{
    [PerformanceCounterCategory(
"ZENVAFEN Ivr Workflow",
PerformanceCounterCategoryType.MultiInstance,
"Counters to measure performance of the Ivr Workflow Performance."
)]
    public enum WorkflowCounters
    {
        /// <summary>
        /// Started, terminated and completed each appear as a raw total here and again as
        /// per-second rates at values 5 to 7.
        /// </summary>
        [PerformanceCounterAttribute(
            "Instance Started Count",
            "A running total of all workflow instances that have been started.",
            PerformanceCounterType.NumberOfItems64
            )]
        InstanceStartedCount = 0,

        [PerformanceCounterAttribute(
            "Instance Terminated Count",
            "A running total of all workflow instances that have been terminated.",
            PerformanceCounterType.NumberOfItems64
            )]
        InstanceTerminatedCount = 1,

        [PerformanceCounterAttribute(
            "Instance Completed Count",
            "A running total of all workflow instances that have been completed.",
            PerformanceCounterType.NumberOfItems64
            )]
        InstanceCompletedCount = 2,

        /// <summary>
        /// For AverageTimer32, Windows divides the tick delta by the base-count delta between
        /// samples. For example, 500,000 ticks over 5 creations at 1,000,000 ticks per second reads
        /// as 0.1 seconds.
        /// </summary>
        [PerformanceCounterAttribute(
            "Average Instance Creation Time",
            "A running average of the average duration of the creation of a workflow instance.",
            PerformanceCounterType.AverageTimer32
            )]
        AverageInstanceCreationTime = 3,

        [PerformanceCounterAttribute(
            "Average Instance Execution Time",
            "A running average of the average duration of the exectuion of a workflow instance.",
            PerformanceCounterType.AverageTimer32
            )]
        AverageInstanceExecutionTime = 4,

        /// <summary>
        /// For RateOfCountsPerSecond32, Windows divides the change in the count by the seconds
        /// between two samples. For example, a count rising from 100 to 160 over 30 seconds reads
        /// as 2 per second.
        /// </summary>
        [PerformanceCounterAttribute(
            "Instance Started Rate",
            "A running rate of all workflow instances that are started.",
            PerformanceCounterType.RateOfCountsPerSecond32
            )]
        InstanceStartedRate = 5,

        [PerformanceCounterAttribute(
            "Instance Completed Rate",
            "A running rate of all workflow instances that are completed.",
            PerformanceCounterType.RateOfCountsPerSecond32
            )]
        InstanceCompletedRate = 6,

        [PerformanceCounterAttribute(
            "Instance Terminated Rate",
            "A running rate of all workflow instances that are terminated.",
            PerformanceCounterType.RateOfCountsPerSecond32
            )]
        InstanceTerminatedRate = 7
    }
}
