/*
 * Extends the queue contract with read-only statistics such as agent counts, call load, waiting
 * calls and timing figures. It also adds a lookup of any statistic by eQueueStatType and two
 * string renderings.
 */
using System.ServiceModel;

using jaltaRen.IQInterfaces;
using jaltaRen.Common;


namespace jaltaRen.Framework.Telephony
{
    public interface IQueueStats : IQueue
    {
        int AgentsAvailable { get; }

        int AgentsIdle { get; }

        int AvgTalkTime { get; }

        int AvgTimeToAnswer { get; }

        int CallLoad { get; }

        int CallsWaiting { get; }

        int ExpectedWaitTime { get; }

        int LongestWaiting { get; }

        bool PathDND { get; }

        int GetStat(eQueueStatType statType);

        /// <summary>
        /// Overload that takes a position index along with the statistic type.
        /// </summary>
        int GetStat(eQueueStatType statType, int position);

        string StatsToString();

        string ToStringFormatted();
    }
}
