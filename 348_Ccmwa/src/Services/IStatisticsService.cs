/*
 * Starts monitoring a queue's state or conversations by id and exposes the collected queue states
 * and queued conversations observably.
 */
using System;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Application.Data.RealTime.Statistics;

namespace Ccmwa.Services {
    public interface IStatisticsService {
        void MonitorQueueState(Guid queueId);
        void MonitorQueueConversations(Guid queueId);
        IObservableCollection<QueueState> GetQueueStatistics();
        IObservableCollection<QueuedConversation> GetQueueConversations();
    }
}
