using jaltaRen.Common;
using System;
using jaltaRen.Ivr.Common;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// This interface defines basic query members for getting statistics
    /// on a device that represents a queue.
    /// </summary>
    public interface IQueueStats : IQueue
    {
        /// <summary>
        /// Number of agents logged into this queue
        /// </summary>
        Int32 AgentsLoggedIn { get; }

        /// <summary>
        /// Number of agnets in avaialable state
        /// </summary>
        Int32 AgentsAvailable { get; }

        /// <summary>
        /// Number of agents in unavailable state
        /// </summary>
        Int32 AgentsUnavailable { get; }

        /// <summary>
        /// Number of agents in idle state
        /// </summary>
        Int32 AgentsIdle { get; }

        /// <summary>
        /// Average talk time in this queue
        /// </summary>
        Int32 AvgTalkTime { get; }

        /// <summary>
        /// Average time to abandon in this queue
        /// </summary>
        Int32 AvgTimeToAbandon { get; }

        /// <summary>
        /// Average time to answer in this queue
        /// </summary>
        Int32 AvgTimeToAnswer { get; }

        /// <summary>
        /// Call load on this queue
        /// </summary>
        Int32 CallLoad { get; }

        /// <summary>
        /// Number of calls in this queue
        /// </summary>
        Int32 CallsWaiting { get; }

        /// <summary>
        /// Expected wait time for a caller to this queue
        /// </summary>
        Int32 ExpectedWaitTime { get; }

        /// <summary>
        /// Longest Wait for a caller for this queue
        /// </summary>
        Int32 LongestWaiting { get; }

        /// <summary>
        /// PathDND
        /// </summary>
        Boolean PathDND { get; }

        /// <summary>
        /// Service Level defined for this queue
        /// </summary>
        Int32 ServiceLevel { get; }

        /// <summary>
        /// Status of the queue within NEShared
        /// </summary>
        Boolean IsQueueOnline { get; }

        /// <summary>
        /// gets the queue stat based on the type requested
        /// </summary>
        Int32 GetStat( eQueueStatType statType );

        /// <summary>
        /// gets the queue stat based on the type requested
        /// </summary>
        Int32 GetStat( eQueueStatType statType, Int32 position );

        /// <summary>
        /// Outputs a simple string containing only the statitistical information
        /// </summary>
        /// <returns></returns>
        String StatsToString();

        /// <summary>
        /// The To string array provides a concatenated string containing formatted
        /// statistics for this object that can be written to a logging mechanism.
        /// </summary>
        /// <returns>string object containing all of the statistical information
        /// concatenated and formatted for placement into a log file or report.</returns>
        String ToStringFormatted();

        /// <summary>
        /// Make a copy of this object instance in order to pass a copy instead of a reference
        /// of this IQueueStats object to a function or chart generatinor.
        /// </summary>
        IQueueStats Clone();
    }
}
