/*
 * Declares the source of live contact-center state: agent, queue and ACD conversation collections,
 * queued-conversation changes, an entity cache and lookups over them. Start and Stop bound its
 * lifetime, and Started with OnRealtimeProviderStarted report whether it is running.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Common;
#endregion

namespace Elderix.Routing.Workflow.Common.Realtime
{
    public interface IRealtimeProvider
    {
        /// <summary>
        /// Indicates if RT provider has been started.
        /// </summary>
        bool Started { get; }

        event EventHandler OnRealtimeProviderStarted;

        IProviderManager ProviderManager { get; }
        ICommandController CommandController { get; }
        IObservableCollection<AgentState> AgentStates { get; }
        IObservableCollection<QueueState> QueueStates { get; }
        IObservableCollection<AcdConversation> AcdConversations { get; }
        IObservable<QueuedConversation> OnQueuedConversationChange { get; }
        IObservableEntityCache EntityCache { get; }

        void Start();
        void Stop();

        /// <summary>
        /// Ringing ACD conversations are found by agent Guid here, or singly by conversation id
        /// string further down.
        /// </summary>
        IList<AcdConversation> GetRingingAcdConversations(Guid agent);
        IList<QueuedConversation> GetQueuedConversations();
        /// <summary>
        /// This overload takes a queue id, while the parameterless one takes no filter.
        /// </summary>
        IList<QueuedConversation> GetQueuedConversations(Guid queue);
        bool DoesConversationExist(string conversationId);
        AcdConversation GetRingingAcdConversation(string conversationId);
        /// <summary>
        /// retryIfNotFound defaults to false, so callers that omit it get the non-retrying lookup.
        /// </summary>
        QueuedConversation GetQueuedConversationStats(string ticketId, bool retryIfNotFound = false);
        QueueState GetQueueState(Guid id);
        QueueGroupState GetQueueGroupState(Guid id);
        /// <summary>
        /// virtualQInfo is optional and defaults to null, while the queue group id and device node
        /// id are required.
        /// </summary>
        VoiceQueue GetLeastBusiestQueue(Guid queueGroupId, int deviceNodeId, VirtualQInfo virtualQInfo = null);
        DateTime GetMediaServerTime(Guid id);
        /// <summary>
        /// Keys the update by the same ticket id string that GetQueuedConversationStats takes.
        /// </summary>
        void UpdateMediaRecordConversationStats(string ticketId, IMediaRecord mediaRecord);
        void RemoveAllAcdConversationMonitors();
    }
}
