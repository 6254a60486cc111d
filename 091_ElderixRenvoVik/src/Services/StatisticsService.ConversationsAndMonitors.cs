using Microsoft.AspNet.SignalR.Hubs;
using Elderix.RenvoVik.Hubs;

using jaltaRen.Monitoring.Client;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;

using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;

using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using jaltaRen.Configuration.BusinessObjects.Notifications;

namespace Elderix.RenvoVik.Services
{
    public partial class StatisticsService : IStatistics, IDisposable
    {
        /// <summary> Gets queued conversations by queue. </summary>
        /// <param name="queueId"> Identifier for the queue. </param>
        /// <returns>
        /// A list of conversation queued for the specified queue.
        /// </returns>
        public IEnumerable<QueuedConversation> GetQueuedConversations(Guid queueId)
        {
            return mQueuedConversationsObservable.Query(states => states
                .Where(state => state.QueueId == queueId)
                .ToList());
        }

        /// <summary> Gets queued conversations. </summary>
        /// <param name="queueIds"> List of identifiers for the queues. </param>
        /// <returns>
        /// A list of conversations queued for the specified queues.
        /// </returns>
        public IEnumerable<QueuedConversation> GetQueuedConversations(IEnumerable<Guid> queueIds)
        {
            var ret = new List<QueuedConversation>();

            // Each queue id runs its own query, so a queue id listed twice adds its conversations
            // twice.
            foreach (var queueId in queueIds)
            {
                ret.AddRange(
                    mQueuedConversationsObservable.Query(states => states
                        .Where(state => state.QueueId == queueId)
                        .ToList()));
            }

            return ret;
        }

        /// <summary> Gets all ACD conversations. </summary>
        /// <returns> All ACD conversations. </returns>
        public IEnumerable<AcdConversation> GetAcdConversations()
        {
            return mAcdConversationsObservable.ToSafeList();
        }

        /// <summary> Get a specific ACD conversation. </summary>
        /// <param name="conversationId"> Identifier for the conversation. </param>
        /// <param name="employeeId"> Identifier for the employee. </param>
        /// <returns> ACD conversation. </returns>
        public AcdConversation GetAcdConversation(string conversationId, Guid employeeId)
        {
            // The conversation is returned only if it belongs to one of the employee's agents, so
            // a matching id held by another agent yields null.
            var agentIds = GetAgentIds(employeeId);
            return GetAcdConversations(new[] { conversationId })
                .FirstOrDefault(conversation => agentIds.Contains(conversation.AgentId));
        }

        /// <summary> Get conversations by identifiers. </summary>
        /// <param name="conversationIds"> List of identifiers for the conversations. </param>
        /// <returns> List of conversations. </returns>
        public IEnumerable<AcdConversation> GetAcdConversations(IEnumerable<string> conversationIds)
        {
            // Contains is evaluated against conversationIds once per state, so a lazily built
            // sequence is enumerated again each time.
            return mAcdConversationsObservable.Query(states => states
                    .Where(state => conversationIds.Contains(state.ConversationId))
                    .ToList());
        }

        /// <summary> Get ACD conversations for an employee. </summary>
        /// <param name="employeeId"> The employee. </param>
        /// <returns> A list of ACD conversations. </returns>
        public IEnumerable<AcdConversation> GetEmployeeAcdConversations(Guid employeeId)
        {
            var agentIds = GetAgentIds(employeeId);
            return mAcdConversationsObservable.Query(states => states
                .Where(state => agentIds.Contains(state.AgentId))
                .ToList());
        }

        /// <summary> Gets agent states for an employee. </summary>
        /// <param name="employeeId"> Identifier for the employee. </param>
        /// <returns> List of agent states. </returns>
        public IEnumerable<AgentState> GetAgentStatesForEmployee(Guid employeeId)
        {
            return GetAgentStates(GetAgentIds(employeeId));
        }

        /// <summary> Gets queued conversations. </summary>
        /// <param name="conversationIds"> List of identifiers for the conversations. </param>
        /// <returns> List of conversations. </returns>
        public IEnumerable<QueuedConversation> GetQueuedConversations(IEnumerable<string> conversationIds)
        {
            // This is lazy. Every enumeration queries again, and ids with no match yield null
            // entries.
            return conversationIds.Select(GetQueuedConversation);
        }

        /// <summary> Get queued conversation. </summary>
        /// <param name="conversationId"> Identifier for the conversation. </param>
        /// <returns> The queued conversation. </returns>
        public QueuedConversation GetQueuedConversation(string conversationId)
        {
            var entity = mQueuedConversationsObservable.Query((IEnumerable<QueuedConversation> qcs) => qcs.FirstOrDefault(qc => qc.ConversationId == conversationId));
            // When the direct lookup misses, the id is matched against the call ids kept in each
            // conversation's supplemental details. Ids of 8 characters or fewer skip this second
            // scan and return null. The AllCallIDs entry is compared only up to its first "|", or
            // whole when it has no "|".
            if (entity == null && conversationId.Length > 8)
            {
                //Sometimes the device id of a call can come after jtapi has been taken over by another CCF i.e. it is transferred. 
                //It is possible to lose the relationship from the callID (none-canonical) to this transferred cannonical deviceid
                entity = mQueuedConversationsObservable.Query(qcs => qcs.FirstOrDefault(fqc => (fqc.SupplementalDetails.ContainsKey(SecondaryGlobalCallId) && fqc.SupplementalDetails[SecondaryGlobalCallId].Second == conversationId)
                   || (fqc.SupplementalDetails.ContainsKey(OldestGlobalCallId) && fqc.SupplementalDetails[OldestGlobalCallId].Second == conversationId)
                   || (fqc.SupplementalDetails.ContainsKey(GlobalCallId) && fqc.SupplementalDetails[GlobalCallId].Second == conversationId)
                   || (fqc.SupplementalDetails.ContainsKey(GlobalCallIDs) && fqc.SupplementalDetails[GlobalCallIDs].Second.Contains(conversationId))
                   || (fqc.SupplementalDetails.ContainsKey(AllCallIDs) && fqc.SupplementalDetails[AllCallIDs].Second.Split('|')[0] == conversationId)));
            }
            return entity;
        }

        /// <summary> Adds a monitor for statistics. </summary>
        /// <typeparam name="TStreamType"> Type of the stream type. </typeparam>
        /// <typeparam name="THubType"> Type of the hub type. </typeparam>
        /// <param name="user"> The user. </param>
        /// <param name="connectionId"> Identifier for the connection. </param>
        /// <param name="deviceId"> Identifier for the device. </param>
        /// <returns> A Task. </returns>
        public Task AddMonitor<TStreamType, THubType>(ClaimsIdentity user, String connectionId, Guid deviceId)
            where THubType : IHub
        {
            // The device Guid string is used as the group name. RemoveMonitor must pass the same
            // stream, hub and device to leave that group.
            return mSignalRGroupService.AddGroupMember<TStreamType, THubType>(user, connectionId, deviceId.ToString());
        }

        /// <summary> Removes the monitor for statistics. </summary>
        /// <typeparam name="TStreamType"> Type of the stream type. </typeparam>
        /// <typeparam name="THubType"> Type of the hub type. </typeparam>
        /// <param name="user"> The user. </param>
        /// <param name="connectionId"> Identifier for the connection. </param>
        /// <param name="deviceId"> Identifier for the device. </param>
        /// <returns> A Task. </returns>
        public Task RemoveMonitor<TStreamType, THubType>(ClaimsIdentity user, String connectionId, Guid deviceId)
            where THubType : IHub
        {
            return mSignalRGroupService.RemoveGroupMember<TStreamType, THubType>(user, connectionId, deviceId.ToString());
        }

        /// <summary> Publishes conversation updates. </summary>
        /// <param name="conversations"> The conversations. </param>
        /// <param name="employeeId"> Identifier for the employee. </param>
        public void PublishConversationUpdates(IEnumerable<ConversationModel> conversations, string employeeId = null)
        {
            // The target group comes from the first conversation's agent, so every item is assumed
            // to belong to one agent. An empty sequence makes First throw.
            var agentId = conversations.First().AgentId.ToString();
            // A missing or empty-Guid agent falls back to the employee id. With no employee id,
            // the send still goes to the empty-Guid group.
            if (string.IsNullOrEmpty(agentId) || agentId == Guid.Empty.ToString())
            {
                if (employeeId != null)
                {
                    agentId = employeeId;
                }
            }

            // Clients in the agent's group receive the whole batch in one
            // employeeConversationChanged call.
            mSignalRGroupService.SendToClients<AcdConversation, EmployeeHub>(group => group.employeeConversationChanged(conversations), agentId);
        }

        /// <summary> Publishes conversation removed. </summary>
        /// <param name="agentId"> Identifier for the agent. </param>
        /// <param name="conversationIds"> List of identifiers for the conversations. </param>
        /// <param name="employeeId"> Identifier for the employee. </param>
        public void PublishConversationRemoved(string agentId, IEnumerable<string> conversationIds, string employeeId = null)
        {
            // This falls back to the employee id only when agentId is null or empty. An all-zero
            // Guid string is sent as is, unlike PublishConversationUpdates.
            if (String.IsNullOrEmpty(agentId))
            {
                agentId = employeeId;
            }
            mSignalRGroupService.SendToClients<AcdConversation, EmployeeHub>(group => group.employeeConversationRemoved(conversationIds), agentId);
        }

        /// <summary> Publishes case follow up removed. </summary>
        /// <param name="agentId"> Identifier for the agent. </param>
        /// <param name="conversationIds"> List of identifiers for the cases. </param>
        /// <param name="employeeId"> Identifier for the employee. </param>
        public void PublishCaseFollowUpRemoved(string agentId, IEnumerable<string> conversationIds, string employeeId = null)
        {
            if (String.IsNullOrEmpty(agentId))
            {
                agentId = employeeId;
            }
            mSignalRGroupService.SendToClients<AcdConversation, EmployeeHub>(group => group.employeeCaseFollowUpRemoved(conversationIds), agentId);
        }

        /// <summary> Gets media server times. </summary>
        /// <returns> The media server times. </returns>
        public IDictionary<Guid, DateTime> GetMediaServerTimes()
        {
            var ret = new Dictionary<Guid, DateTime>();
            // Dictionary.Add throws if two media servers share an ID. Each time comes from the
            // provider at call time.
            mEntityCache.GetDevices<MediaServerBase>().Select(m => m.ID).ForEach(id => ret.Add(id, mMediaServerTimeProvider.GetTimeFor(id)));
            return ret;
        }

        /// <summary> Gets media server times for given Site Id. </summary>
        /// <returns> The media server times. </returns>
        public IDictionary<Guid, DateTime> GetMediaServerTimes(Guid siteRefId)
        {
            var ret = new Dictionary<Guid, DateTime>();
            // Cloud media servers are left out of the per-site result, while the overload without
            // a site includes them.
            mEntityCache.GetDevices<MediaServerBase>()
                .Where(ms => ms.MediaServerType != jaltaRen.Lookup.NodeTypes.Cloud && ms.SiteRefId == siteRefId)
                .Select(m => m.ID)
                .ForEach(id => ret.Add(id, mMediaServerTimeProvider.GetTimeFor(id)));
            return ret;
        }

        /// <summary> Gets the concurrent agent state. </summary>
        /// <returns> The concurrent agent state. </returns>
        public ConcurrentAgentState GetConcurrentAgentState()
        {
            // Each value is read separately from the provider, so the snapshot is not atomic and
            // counts can come from different moments.
            var result = new ConcurrentAgentState
            {
                ActiveVoiceAgents = mConcurrentAgentsProvider.ActiveVoiceAgentLogins(),
                MaximumVoiceAgents = mConcurrentAgentsProvider.MaximumVoiceAgentLogins(),
                ActiveMultimediaAgents = mConcurrentAgentsProvider.ActiveMultimediaAgentLogins(),
                MaximumMultimediaAgents = mConcurrentAgentsProvider.MaximumMultimediaAgentLogins(),
                BlockedVoiceAgents = mConcurrentAgentsProvider.BlockedVoiceAgents(),
                BlockedMultimediaAgents = mConcurrentAgentsProvider.BlockedMultimediaAgents(),
                BlockedEmployeeCount = mConcurrentAgentsProvider.BlockedEmployeeCount(),
                IsVoiceLicenseAvailable = mConcurrentAgentsProvider.IsVoiceLicenseAvailable(),
                IsMultimediaLicenseAvailable = mConcurrentAgentsProvider.IsMultimediaLicenseAvailable(),
                InVoiceAlarmState = mConcurrentAgentsProvider.InVoiceAlarmState(),
                InMultimediaAlarmState = mConcurrentAgentsProvider.InMultimediaAlarmState(),
                LastAlarmUpdate = mConcurrentAgentsProvider.LastAlarmUpdate()
            };
            return result;
        }

        /// <summary> Query if concurrent agent Voice license is available. </summary>
        /// <returns> True if Voice license available, false if not. </returns>
        public bool IsVoiceLicenseAvailable()
        {
            return mConcurrentAgentsProvider.IsVoiceLicenseAvailable();
        }

        /// <summary> Query if concurrent agent Multimedia license available. </summary>
        /// <returns> True if Multimedia license available, false if not. </returns>
        public bool IsMultimediaLicenseAvailable()
        {
            return mConcurrentAgentsProvider.IsMultimediaLicenseAvailable();
        }

        /// <summary> Releases the resources used by this service. </summary>
        public void Dispose()
        {
            // The SignalR event processor is disposed first, and the collections after it.
            mSignalREventProcessor.Dispose();
            mDisposables.ForEach(disposable => disposable.Dispose());
            if (mStatisticsTimer != null)
            {
                mStatisticsTimer.Dispose();
                // Nulling the timer keeps a second Dispose from disposing it again. The event
                // unsubscriptions below can safely repeat.
                mStatisticsTimer = null;
            }
            mMediaServerTimeProvider.MediaServerTimeChangeDelta -= OnMediaServerTimeChangeDelta;
            mConcurrentAgentsProvider.ConcurrentAgentsChangedArgs -= OnConcurrentAgentsChanged;
        }

        #region Private Methods
        private IObservableCollection<T> CreateObservable<T>(Func<IRealTimeStateProvider, IObservableCollection<T>> createObservable) where T : System.ComponentModel.INotifyPropertyChanged
        {
            // Every collection created here is tracked so Dispose releases it together with the
            // other subscriptions.
            var observable = createObservable(mProviderManager.GetRealTimeStateProvider());
            mDisposables.Add(observable);

            return observable;
        }

        private void MonitorDevices<TEntity, TGroupId, TConfigEntity>(
            IObservableCollection<TEntity> observable, Func<TEntity, TGroupId> distributionGrouping,
            Action<IEnumerable<ItemChangedEventArgs<TEntity>>> changeAction,
            Func<IEnumerable<ItemChangedEventArgs<TEntity>>, IEnumerable<ItemChangedEventArgs<TEntity>>> changeFilter,
            IObservableCollection<TConfigEntity> configObservable, Action<TConfigEntity> addMonitorAction, Action<TConfigEntity> removeMonitorAction)
            where TEntity : System.ComponentModel.INotifyPropertyChanged
            where TConfigEntity : System.ComponentModel.INotifyPropertyChanged
        {
            // Subscribe to all of the changes to the ObservableCollection
            this.SetupHubDistribution(observable, conversation => distributionGrouping(conversation.Item), changeAction, changeFilter);

            // Loop through all of the agents, adding each agent to the hub distribution
            // It's possible that by the time we loop through all of the employees, we might have some changes queued for the SignalR hub
            // For now, we're going to handle that by queueing the adds before the changes, which would allow the changes to no-op on employees that don't exist yet
            configObservable.ToSafeList().ForEach(addMonitorAction);

            // Continue to add agents to the hub distribution as they get added
            this.mDisposables.Add(
                configObservable.AsCollectionObservable()
                            .Where(action => action.Action == NotifyCollectionChangedAction.Add)
                            .SelectMany(action => action.NewItems)
                            .Subscribe((obj) =>
                            {
                                /* Temporary patch to resolve conflict when monitoring some agent.
                                 There was an issue where the agent monitor add was called before the ACD service gets the agents.
                                 In order to combat this will introduce a delay before the monitor has added.*/
                                if (observable is IObservableCollection<AgentState>)
                                {
                                    // Adding agent-state monitors is delayed on a thread-pool task
                                    // so the ACD service has the agent before the monitor is
                                    // added. Other entity types are added at once. Exceptions from
                                    // the delayed add stay on the unobserved task.
                                    Task.Run(() =>
                                    {
                                        // The delay blocks a pool thread for the whole wait. Each
                                        // added agent takes one thread while it waits.
                                        Thread.Sleep(Settings.Default.AgentMonitorDelay);
                                        if (configObservable.ToSafeList().Any(item => Equals(item, obj)))
                                        {
                                            addMonitorAction(obj);
                                        }
                                    });
                                }
                                else
                                {
                                    addMonitorAction(obj);
                                }
                            }));

            // Removals use their own subscription, and only Add events go through the delay. A
            // delayed add is skipped when its agent was removed during the delay.
            this.mDisposables.Add(
                configObservable.AsCollectionObservable()
                            .Where(action => action.Action == NotifyCollectionChangedAction.Remove)
                            .SelectMany(action => action.OldItems)
                            .Subscribe(removeMonitorAction));
        }
        #endregion Private Methods
    }
}
