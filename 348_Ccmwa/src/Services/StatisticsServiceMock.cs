/*
 * Produces fake live queue statistics: the constructor starts a background loop that, every half
 * second, builds a state for each configured queue, stores it by queue ID and pushes it to SignalR
 * clients. Readers get the latest state per queue from the shared dictionary the loop keeps
 * overwriting.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using Microsoft.AspNet.SignalR;
using Ccmwa.Hubs;
using Ccmwa.Models;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;

namespace Ccmwa.Services
{
    public class StatisticsServiceMock : IStatisticsService
    {
        private readonly IDeviceConfiguration _Configuration;
        /// <summary>
        /// Written by the background loop and read by callers on other threads, hence a concurrent
        /// dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, QueueState> _StatsStorage;

        public StatisticsServiceMock(IDeviceConfiguration configurationRepository)
        {
            _Configuration = configurationRepository;
            _StatsStorage = new ConcurrentDictionary<Guid, QueueState>();
            // Starts the endless generator without awaiting it, so construction returns at once.
            Task.Factory.StartNew(GenerateQueueNowData);
        }

        private void GenerateQueueNowData()
        {
            // Read once, so queues configured later are never generated.
            var queues = _Configuration.GetMccAndVoiceQueues().ToSafeList();

            var i = 0;

            while (true)
            {
                foreach (var queue in queues)
                {
                    // Every counter gets the tick count, so on the third pass (i = 2) each reads
                    // 2.
                    var stat = new QueueState
                    {
                        QueueId = queue.ID,
                        QueueReporting = queue.Reporting,
                        QueueName = queue.Name,
                        AbandonedConversationsToday = i,
                        AgentsOnAcdConversations = i,
                        AgentsUnavailable = i
                    };

                    // Replaces any earlier state for the queue.
                    _StatsStorage.AddOrUpdate(queue.ID, stat, (id, original) => stat);

                    Notify(queue.ID.ToString(), stat);                    

                }

                Thread.Sleep(500);
                i++;
            }
        }

        private static void Notify(string group, QueueState data)
        {
            var hubContext = GlobalHost.ConnectionManager.GetHubContext<QueueStatistics>();

            // Only clients in the group named after the queue ID string receive this queue's
            // updates.
            hubContext.Clients.Group(group).onQueueNowDataUpdate(data.ToQueueNowData());
        }


        public IObservableCollection<jaltaRen.Application.Data.RealTime.Statistics.QueueState> GetQueueStatistics()
        {
            return _StatsStorage.Values.ToObservableCollection();
        }

        public void MonitorQueueState(Guid queueId) 
        {
        }

        public void MonitorQueueConversations(Guid queueId)
        {
        }

        public IObservableCollection<jaltaRen.Application.Data.RealTime.Statistics.QueuedConversation> GetQueueConversations()
        {
            throw new NotImplementedException();
        }
    }
}
