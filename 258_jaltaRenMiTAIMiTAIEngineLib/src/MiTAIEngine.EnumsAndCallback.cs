/*
 * Declares the indexes that MiTAI event threads react to, the multi-instance performance counters
 * the adapter publishes, and the callback type that hands an event string to a listener.
 */
using System;
using System.Diagnostics;
using System.Threading;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    // events sent to MiTAI event manager Threads
    public enum EVENT_INDEX
    {
        NEW_DATA = 0,
        COMM_ERROR = 1,
        EXIT_EVENT = 2,
        INTERVAL_CHECK = 258
    }

    /// <summary>
    /// Enum to hold the indexes into the Performance Counters
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN MiTAI Adapter", PerformanceCounterCategoryType.MultiInstance, "jaltaRen MiTAI Adapter performance counters")]
    enum MitaiCounters
    {
        /// <summary>
        /// Members take implicit values 0 to 4 in declaration order, and these serve as the counter
        /// indexes, so inserting a member shifts every index after it.
        /// </summary>
        [PerformanceCounter("Monitor Count", "Count of the number of active MiTAI monitors", PerformanceCounterType.NumberOfItems32)]
        MonitorCount,
        [PerformanceCounter("Thread Count", "The number of active threads", PerformanceCounterType.NumberOfItems32)]
        ThreadCount,
        [PerformanceCounter("Pending Command Count", "The number of pending MiTAI commands", PerformanceCounterType.NumberOfItems32)]
        PendingCommandCount,
        /// <summary>
        /// The two per-second counters use RateOfCountsPerSecond32, which reports the rate of
        /// increments over each sample. The first three use NumberOfItems32, which shows a current
        /// count.
        /// </summary>
        [PerformanceCounter("Commands Queued/sec", "The number of MiTAI commands queued per second", PerformanceCounterType.RateOfCountsPerSecond32)]
        CommandsQueuedPerSecond,
        [PerformanceCounter("Commands Executed/sec", "The number of MiTAI commands executed per second", PerformanceCounterType.RateOfCountsPerSecond32)]
        CommandsExecutedPerSecond
    }

    public delegate void MiTAIEventCallback(string mitaiEvent);
}
