/*
 * Looks up queue statistics by queue object, by primary key, or by DN or name.
 */
using System;

namespace jaltaRen.Ivr.Common
{
    public interface IQueueStatsProvider
    {
        IQueueStats GetQueueStats(IQueue queue);
        IQueueStats GetQueueStats(Guid pkeyQueue);
        IQueueStats GetQueueStats(String queueDNorName);
    }
}
