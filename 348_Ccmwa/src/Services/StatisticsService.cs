/*
 * Tracks live queue statistics and queued conversations and pushes each change to connected
 * SignalR clients. Each of the two collections is created on first request through a Lazy factory.
 * The factory subscribes to the collection's add, remove and property-change notifications, groups
 * them by queue or conversation id and throttles each group. Each throttled change then goes to a
 * handler that sends a DTO to the hub group for that queue. The Monitor methods ask the monitor
 * manager to start feeding data for a queue, and they log failures instead of throwing.
 */
namespace Ccmwa.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Linq;

    using Ccmwa.Hubs;
    using Ccmwa.Infrastructure;
    using Ccmwa.Models;

    using Microsoft.AspNet.SignalR;

    using jaltaRen.Application.Data;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using jaltaRen.Ccmwa.Models;
    using jaltaRen.Configuration;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Framework.Common.Logging;

    public class StatisticsService : IStatisticsService
    {
        #region Fields

        private readonly IProviderManager mProviderManager;

        /// <summary>
        /// Built on the first GetQueueStatistics call. Lazy's default mode runs the factory once
        /// even when several threads ask at the same time, so the change subscriptions are wired
        /// only once.
        /// </summary>
        private readonly Lazy<jaltaRen.Framework.Common.Collections.IObservableCollection<QueueState>>
            mQueueState;

        private readonly Lazy<jaltaRen.Framework.Common.Collections.IObservableCollection<QueuedConversation>>
            mQueueConversations;

        /// <summary>
        /// Used both when building the collections, to pick which queue ids to watch, and later by
        /// each change handler to look up queues and business schedules.
        /// </summary>
        private IDeviceConfiguration mConfigProvider;

        /// <summary>
        /// Lets only one thread at a time evaluate a schedule's open state, because throttled
        /// callbacks for different queues can fire at the same time on timer threads.
        /// </summary>
        private readonly object mQueueNowStatsLock = new object();

        #endregion

        #region Constructors

        public StatisticsService(IProviderManager providerManager, IDeviceConfiguration configProvider)
        {
            mProviderManager = providerManager;
            mConfigProvider = configProvider;
            mQueueState =
                new Lazy<jaltaRen.Framework.Common.Collections.IObservableCollection<QueueState>>(
                    () =>
                        {
                            // Queue states are requested for both the queues from
                            // GetMccAndVoiceQueues and the voice queues. The conversation
                            // collection below uses only GetMccQueues.
                            var queueStates =
                                mProviderManager.GetRealTimeStateProvider()
                                    .QueueStatesFor(
                                        mConfigProvider.GetMccAndVoiceQueues().ToSafeList().Select(
                                            queue => queue.ID));
                            // Turns each Add notification into one Add event per new item. A
                            // single notification that carries several items becomes several
                            // events.
                            var addedQueues =
                                queueStates.AsCollectionObservable().Where(e => e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                                    .SelectMany(e => e.NewItems)
                                    .Select(
                                        e =>
                                            new ItemChangedEventArgs<QueueState>
                                                {
                                                    ChangeType = ChangeType.Add,
                                                    Item = e
                                                });
                            var deletedQueues =
                                queueStates.AsCollectionObservable().Where(
                                    e => e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                                    .SelectMany(e => e.OldItems)
                                    .Select(
                                        e =>
                                            new ItemChangedEventArgs<QueueState>
                                                {
                                                    ChangeType = ChangeType.Delete,
                                                    Item = e
                                                });
                            // Catches property edits on items already in the collection, so a
                            // changed statistic is pushed to clients even when nothing is added or
                            // removed.
                            var qChanges =
                                queueStates.AsChildPropertyObservable()
                                    .Select(
                                        e =>
                                            new ItemChangedEventArgs<QueueState>
                                                {
                                                    ChangeType = ChangeType.Edit,
                                                    Item = e.ChildElement
                                                });
                            var eventChanges = Observable.Merge(addedQueues, deletedQueues, qChanges);
                            // Each QueueId gets its own group, and a Delete for that id closes the
                            // group, so a queue that is removed and later re-added starts a fresh
                            // group. Throttle inside each group sends only the latest change once
                            // a queue has been quiet for one second. For example, edits to queue A
                            // at 0.0s, 0.4s and 0.8s produce a single push at about 1.8s carrying
                            // the 0.8s state. Queues are throttled independently, so a busy queue
                            // does not delay the others.
                            eventChanges.GroupByUntil(
                                qState => qState.Item.QueueId, 
                                group => group.Where(item => item.ChangeType == ChangeType.Delete))
                                .Subscribe(
                                    changes => changes.Throttle(TimeSpan.FromSeconds(1)).Subscribe(change =>
                                        {
                                            OnQueueNowStateChanged(change.Item);
                                        }));
                            // Returns the collection itself. The subscriptions above stay alive
                            // with it and are never disposed.
                            return queueStates;
                        });
            mQueueConversations =
                new Lazy<jaltaRen.Framework.Common.Collections.IObservableCollection<QueuedConversation>>(
                    () =>
                        {
                            var queuedConversations =
                                mProviderManager.GetRealTimeStateProvider()
                                    .QueuedConversationsFor(
                                        mConfigProvider.GetMccQueues().ToSafeList().Select(
                                            queue => queue.ID));
                            var added =
                                queuedConversations.AsCollectionObservable().Where(
                                    e => e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                                    .SelectMany(e => e.NewItems)
                                    .Select(
                                        e =>
                                            new ItemChangedEventArgs<QueuedConversation>
                                                {
                                                    ChangeType = ChangeType.Add,
                                                    Item = e
                                                });
                            var deleted =
                                queuedConversations.AsCollectionObservable().Where(
                                    e => e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                                    .SelectMany(e => e.OldItems)
                                    .Select(
                                        e =>
                                            new ItemChangedEventArgs<QueuedConversation>
                                                {
                                                    ChangeType = ChangeType.Delete,
                                                    Item = e
                                                });
                            var qChanges =
                                queuedConversations.AsChildPropertyObservable()
                                    .Select(
                                        e =>
                                            new ItemChangedEventArgs<QueuedConversation>
                                                {
                                                    ChangeType = ChangeType.Edit,
                                                    Item = e.ChildElement
                                                });
                            var eventChanges = Observable.Merge(added, deleted, qChanges);
                            // Uses the same grouping and throttling as the queue states, but keyed
                            // by ConversationId, so rapid updates to one conversation are
                            // coalesced without holding back other conversations in the same
                            // queue.
                            eventChanges.GroupByUntil(
                                qState => qState.Item.ConversationId, 
                                group => group.Where(item => item.ChangeType == ChangeType.Delete))
                                .Subscribe(
                                    changes => changes.Throttle(TimeSpan.FromSeconds(1)).Subscribe(change =>
                                        {
                                            OnQueueConversationChanged(change.Item);
                                        }));
                            return queuedConversations;
                        });
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gives every caller the same instance. The first call also starts the change
        /// notifications to clients.
        /// </summary>
        public jaltaRen.Framework.Common.Collections.IObservableCollection<QueueState> GetQueueStatistics()
        {
            return mQueueState.Value;
        }

        public jaltaRen.Framework.Common.Collections.IObservableCollection<QueuedConversation>
            GetQueueConversations()
        {
            return mQueueConversations.Value;
        }

        /// <summary>
        /// Runs on a throttle callback. It works out whether the queue's business schedule is open
        /// right now and sends that flag with the queue data to the hub group for this queue.
        /// </summary>
        private void OnQueueNowStateChanged(QueueState data)
        {
            var groupName = QueueStatistics.GetQueueStateGroupName(data.QueueId);
            var context = GlobalHost.ConnectionManager.GetHubContext<QueueStatistics>();
            // Stays empty when the queue is missing from configuration. The schedule lookup below
            // then decides the open flag.
            var bizHoursGuid = Guid.Empty;
            var queue =
                mConfigProvider.GetMccAndVoiceQueues()
                    .Query<QueueBase>(queues => queues.FirstOrDefault(q => q.ID == data.QueueId));
            if (queue != null)
            {
                bizHoursGuid = queue.BusinessHoursRefId;
            }

            // Defaults to closed, so a queue with no matching business schedule is reported as
            // closed.
            var queueOpen = false;
            var bizHours =
                mConfigProvider.GetBusinessSchedules()
                    .Query<BusinessSchedule>(schedules => schedules.FirstOrDefault(s => s.ID == bizHoursGuid));
            if (bizHours != null)
            {
                lock (mQueueNowStatsLock)
                {
                    // Checks the schedule against local server time (DateTime.Now), not UTC.
                    queueOpen = bizHours.IsOpenForBusiness(DateTime.Now);
                }
            }

            var dto = data.ToQueueNowData();
            dto.QueueOpen = queueOpen;
            // Sends only to clients in this queue's group. Clients that have not joined that group
            // never get the update.
            context.Clients.Group(groupName).onQueueNowDataUpdate(dto);
        }

        /// <summary>
        /// Needs no instance state, so it is static. It sends the conversation DTO to the
        /// conversation group of the conversation's queue, not to a group per conversation.
        /// </summary>
        private static void OnQueueConversationChanged(QueuedConversation data)
        {
            var groupName = QueueStatistics.GetQueueConversationGroupName(data.QueueId);
            var context = GlobalHost.ConnectionManager.GetHubContext<QueueStatistics>();
            context.Clients.Group(groupName).onQueueConversationUpdate(data.ToConversationDto());
        }

        /// <summary>
        /// Any exception from the monitor manager is logged and swallowed, so callers cannot tell
        /// whether monitoring actually started.
        /// </summary>
        public void MonitorQueueState(Guid queueId)
        {
            try
            {
                mProviderManager.GetMonitorManager().AddQueueNowMonitor(queueId);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// Handles failures the same way as MonitorQueueState. A failure here leaves the queue's
        /// conversations unmonitored, with only a log entry to show it.
        /// </summary>
        public void MonitorQueueConversations(Guid queueId)
        {
            try
            {
                mProviderManager.GetMonitorManager().AddAcdConversationMontior(queueId);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        #endregion
    }
}
