/*
 * Exposes call-center queue status to SignalR clients and adds connections to per-queue broadcast
 * groups. Each hub method first matches the caller's name-or-id string against the configured MCC
 * and voice queues. An unmatched string makes the get and start methods throw ArgumentException,
 * while the stop methods return null. A start method asks the statistics service to track the
 * queue and adds the connection to a group named by a one-letter prefix plus the queue Guid. It
 * also pushes the current snapshot to the caller when one is available.
 */
namespace Ccmwa.Hubs
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNet.SignalR;
    using Microsoft.AspNet.SignalR.Hubs;
    using jaltaRen.Application.Data;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using Ccmwa.Models;
    using jaltaRen.Ccmwa.Models;
    using Ccmwa.Services;
    using Ccmwa.Properties;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;

    /// <summary>
    /// Provides remote access to call center queue status data.
    /// </summary>
    [HubName("queueStatistics")]
    public class QueueStatistics : Hub
    {
        private readonly IStatisticsService _Statistics;
        private readonly IDeviceConfiguration _Configuration;
        /// <summary>
        /// These prefixes keep a queue's state group and conversation group apart: for one Guid g
        /// the names are "S"+g and "C"+g.
        /// </summary>
        internal const string QueueStateGroupName = "S";
        internal const string QueueConversationsGroupName = "C";

        public QueueStatistics(IStatisticsService statistics, IDeviceConfiguration configuration)
        {
            _Statistics = statistics;
            _Configuration = configuration;
        }

        /// <summary>
        /// Sends the current snapshot to the caller only; it neither starts monitoring nor joins a
        /// group.
        /// </summary>
        public Task GetQueueStatsAlreadyMonitored(string nameOrId)
        {
            var queues = _Configuration.GetMccAndVoiceQueues();
            // FirstOrDefault keeps the first fuzzy match, so a string matching several queues
            // picks whichever comes first in the configured collection.
            var queue = queues.Query(q => q.FirstOrDefault(q1 => q1.IsFuzzyIdNameOrReportingMatch(nameOrId)));
            if (queue is null)
            {
                throw new ArgumentException(string.Format(Resources.TheSpecifiedQueueNameOrIdIsInvalidAndNoResultWasFoundPleaseCheckThisIDX, nameOrId));
            }

            // When no statistics entry has this QueueId, state is null and is passed to
            // ToQueueNowData as is.
            var state = _Statistics.GetQueueStatistics().Query(s => s.FirstOrDefault(data => data.QueueId == queue.ID));
            return this.Clients.Caller.onQueueNowDataUpdate(state.ToQueueNowData());
        }

        public Task StartQueueStateMonitor(string nameOrId)
        {
            var queues = _Configuration.GetMccAndVoiceQueues();
            var queue = queues.Query(q => q.FirstOrDefault(q1 => q1.IsFuzzyIdNameOrReportingMatch(nameOrId)));
            if (queue is null)
            {
                throw new ArgumentException(string.Format(Resources.TheSpecifiedQueueNameOrIdIsInvalidAndNoResultWasFoundPleaseCheckThisIDX, nameOrId));
            }
            _Statistics.MonitorQueueState(queue.ID);
            var state = _Statistics.GetQueueStatistics().Query(s => s.FirstOrDefault(data => data.QueueId == queue.ID));
            var groupName = GetQueueStateGroupName(queue.ID);
            // A snapshot is sent only when its status is neither empty nor Strings.NA; otherwise
            // the caller just joins the group.
            if (state is not null
                && !string.IsNullOrEmpty(state.QueueStatus) && !state.QueueStatus.Equals(Strings.NA))
            {
                // Wait blocks until the join finishes, so the connection is already in the group
                // when the snapshot task is returned.
                Groups.Add(Context.ConnectionId, groupName).Wait();
                return this.Clients.Caller.onQueueNowDataUpdate(state.ToQueueNowData());
            }

            return Groups.Add(Context.ConnectionId, groupName);
        }

        /// <summary>
        /// Only group membership is removed here; the tracking requested from the statistics
        /// service in StartQueueStateMonitor is left as is.
        /// </summary>
        public Task? StopQueueStateMonitor(string nameOrId)
        {
            var queues = _Configuration.GetMccAndVoiceQueues();
            var queue = queues.Query(q => q.FirstOrDefault(q1 => q1.IsFuzzyIdNameOrReportingMatch(nameOrId)));
            if (queue is not null)
            {
                var groupName = GetQueueStateGroupName(queue.ID);
                return Groups.Remove(Context.ConnectionId, groupName);
            }
            return null;
        }

        public Task StartQueueConversationMonitor(string nameOrId)
        {
            var queues = _Configuration.GetMccAndVoiceQueues();
            var queue = queues.Query(q => q.FirstOrDefault(q1 => q1.IsFuzzyIdNameOrReportingMatch(nameOrId)));
            if (queue is null)
            {
                throw new ArgumentException(string.Format(Resources.TheSpecifiedQueueNameOrIdIsInvalidAndNoResultWasFoundPleaseCheckThisIDX, nameOrId));
            }
            _Statistics.MonitorQueueConversations(queue.ID);
            // Unlike the state path, any conversation entry that is found gets sent, with no
            // status check. It goes through the same onQueueNowDataUpdate callback, as a
            // conversation DTO.
            var conversation = _Statistics.GetQueueConversations().Query(cs => cs.FirstOrDefault(data => data.QueueId == queue.ID));
            var groupName = GetQueueConversationGroupName(queue.ID);
            if (conversation is not null)
            {
                Groups.Add(Context.ConnectionId, groupName).Wait();
                return this.Clients.Caller.onQueueNowDataUpdate(conversation.ToConversationDto());
            }

            return Groups.Add(Context.ConnectionId, groupName);
        }

        /// <summary>
        /// This mirrors StopQueueStateMonitor: an unmatched name returns null, and only the
        /// conversation group membership is removed.
        /// </summary>
        public Task? StopQueueConversationMonitor(string nameOrId)
        {
            var queues = _Configuration.GetMccAndVoiceQueues();
            var queue = queues.Query(q => q.FirstOrDefault(q1 => q1.IsFuzzyIdNameOrReportingMatch(nameOrId)));
            if (queue is not null)
            {
                var groupName = GetQueueConversationGroupName(queue.ID);
                return Groups.Remove(Context.ConnectionId, groupName);
            }
            return null;
        }

        /// <summary>
        /// Invoked when a client is disconnected. 
        /// </summary>
        public override Task OnDisconnected(bool stopCalled = true)
        {
            // Each lifecycle override first calls a matching callback on the caller, then defers
            // to the base hub.
            Clients.Caller.disconnected();
            return base.OnDisconnected(stopCalled);
        }

        /// <summary>
        /// Invoked when a new client connects.
        /// </summary>
        public override Task OnConnected()
        {
            Clients.Caller.connected();
            return base.OnConnected();
        }

        /// <summary>
        /// Invoked when a client reconnects.
        /// </summary>
        public override Task OnReconnected()
        {
            Clients.Caller.reconnected();
            return base.OnReconnected();
        }

        /// <summary>
        /// Uses the full id, so each queue has its own state group.
        /// </summary>
        public static string GetQueueStateGroupName(Guid id) => QueueStateGroupName + id.ToString();
        /// <summary>
        /// Uses the "C" prefix with the full id, so conversation groups never share a name with
        /// state groups.
        /// </summary>
        public static string GetQueueConversationGroupName(Guid id) => QueueConversationsGroupName + id.ToString();
    }
}
