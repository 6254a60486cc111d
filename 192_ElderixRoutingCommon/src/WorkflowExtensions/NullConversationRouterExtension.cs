/*
 * Stands in for the conversation router when no routing is wanted. Subscription, teardown, offer
 * and push calls do nothing, and lookups return null. Checks return false, and the task-returning
 * operations hand back a task that has already completed. The only state held is in
 * auto-properties, so the calls need no set order.
 */
using System;
using System.Activities.Hosting;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Monitoring.Client;
using jaltaRen.Server.Messaging;
using Elderix.PlatformGateway;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Common.WorkflowExtensions
{
	/// <summary>
	/// Keeps no conversations, so every query answers as if the router were empty.
	/// </summary>
	public class NullConversationRouterExtension : IConversationRouterExtension
	{
		public void SubscribeToAcdRouterConversationEvents( string conversationId)
		{
		}

        public void SubscribeToAcdRouterConversationEvents(Guid workflowInstanceId)
        {
            
        }

        public bool RemoveEvent(ConversationManagerEvent routerEvent)
		{
			return false;
		}

		public void TearDownAllSubscribers()
		{
		}

        /// <summary>
        /// No event collection is kept, so RoutingEvents is null rather than an empty collection.
        /// </summary>
        public AcdRouterEventCollection RoutingEvents => null;
        /// <summary>
        /// Each read builds a new Subject that nothing else holds and that never emits, so two
        /// reads give two different observables and no subscriber ever receives an event.
        /// </summary>
        public IObservable<ConversationManagerEvent> ConversationStateChanged => new Subject<ConversationManagerEvent>();
	    /// <summary>
	    /// As with ConversationStateChanged, each read gives a fresh Subject that never emits a
	    /// manager state.
	    /// </summary>
	    public IObservable<ConversationManagerState> ConversationManagerStateChanged => new Subject<ConversationManagerState>();

	    public bool ProcessingConversations => false;
	    /// <summary>
	    /// Both call variables start as null and are get-only, so they stay null for the life of
	    /// the object and callers must check before use.
	    /// </summary>
	    public LittleCallVariable ContinuingConversationVariable { get; } = null;
	    public LittleCallVariable ResyncConversationVariable { get; } = null;

	    public bool DoesExist(string conversationId)
	    {
	        throw new NotImplementedException();
	    }

	    /// <summary>
	    /// Returns null whatever call, actions or record it is given, and isAcd is ignored; no
	    /// conversation is created or stored.
	    /// </summary>
	    public IAcdConversation CreateConversation( IAudioVideoCallSession call, IVoiceActions voiceActions, IMediaRecord mediaRecord, bool isAcd = true)
        {
			return null;
		}

	    public void AddConversation( IAcdConversation conversation )
	    {
	        throw new NotImplementedException();
	    }


        public List<IAcdConversation> GetAllConversationValuesSafe()
        {
            throw new NotImplementedException();
        }

	    public Dictionary<string, IAcdConversation> GetAllConversationsSafe()
	    {
	        throw new NotImplementedException();
	    }

	    /// <summary>
	    /// Returns null for every id, which callers see as "not found".
	    /// </summary>
	    public IAcdConversation GetConversation( string conversationId)
        {
			return null;
		}

	    public IAcdConversation RemoveConversation( string conversationId)
	    {
	        throw new NotImplementedException();
	    }

        public IAcdConversation GetAgentConversation( string customerCallLeg)
        {
            return null;
        }

	    /// <summary>
	    /// Returns null rather than an empty sequence, so callers must check for null before they
	    /// enumerate it.
	    /// </summary>
	    public IEnumerable<IAcdConversation> GetAgentsOtherConversations( string agentCallLeg, string currentCallLeg )
	    {
	        return null;
	    }

	    /// <summary>
	    /// Like the id lookup, this returns null for every call session.
	    /// </summary>
	    public IAcdConversation GetConversation( IAudioVideoCallSession callSession)
        {
			return null;
		}

        public IAcdConversation GetConversation( ServiceBusMessage message, Guid agent)
        {
            throw new NotImplementedException();
        }

        public IAcdConversation GetConversation( IMediaRecord mediaRecord )
        {
            throw new NotImplementedException();
        }

        public int ConversationCount { get; private set; }
        /// <summary>
        /// Always zero, because no voice conversations are kept.
        /// </summary>
        public int ConversationVoiceCount => 0;

	    /// <summary>
	    /// Returns false to report that nothing was queued; the record is not read.
	    /// </summary>
	    public bool QueueConversation(Guid workflowId, IMediaRecord mediaRecord)
	    {
	        return false;
	    }

	    /// <summary>
	    /// Discards the whole offer, including the overflow settings; no agent is contacted and no
	    /// event is raised.
	    /// </summary>
	    public void OfferToAgentGroup(Guid workflowId, string activityId, IMediaRecord mediaRecord, Guid queueId, Guid answeringAgentGroupansBy, bool pushMediaToAgents, bool overflowItemWhenAgentsLoggedOut, TimeSpan overflowTime, bool doNotOverflow, bool onlyOfferToAgentsAnsweringForThisQueue)
        {
		}

        public Task OfferToAgent(Guid workflowId, string activityId, IMediaRecord mediaRecord, TimeSpan requeueTime)
	    {	        
	        // Task.FromResult with a null object gives a task that has already completed, so a
	        // caller that awaits it continues at once without error.
	        return Task.FromResult<object>(null);                	
		}

        /// <summary>
        /// The default cause Interflown and state Interflowed are never read; the call only returns
        /// a completed task.
        /// </summary>
        public Task InterflowItem( IMediaRecord mediaRecord, string destination, bool maintainPriority, OutQueueEventCause cause = OutQueueEventCause.Interflown, AcdConversationState state = AcdConversationState.Interflowed )
	    {
	        return Task.FromResult<object>(null);	       
		}

        public void OverflowItem(string activityId, string conversationId)
        {
        }

        /// <summary>
        /// Reports every conversation as not queued, for any queue.
        /// </summary>
        public bool IsConversationQueued( string conversationId, Guid queue)
        {
            return false;
        }

        public Task RemoveConversation( string conversationId, OutQueueEventCause cause)
        {
            return Task.FromResult<object>(null);
		}

	    /// <summary>
	    /// The optional strings default to empty and are ignored like the other arguments; the
	    /// returned task has already completed.
	    /// </summary>
	    public Task RemoveConversation(string conversationId, Guid agentId, WorkItemCompletedReason reason, jaltaRen.Lookup.NodeTypes nodeType, string mediaSpecificInfo = "", string publisher = "", string publisherFQDN = "")
	    {
	        return Task.FromResult<object>(null);	      
        }

        /// <summary>
        /// Pushed events are dropped, so nothing reaches ConversationStateChanged subscribers.
        /// </summary>
        public void PushConversationEvent( ConversationManagerEvent conversation )
        {

        }

        /// <summary>
        /// Returns false whether or not syncing is requested, which reports that no router was set
        /// up.
        /// </summary>
        public bool SetupRouter( bool syncConversationsWithEnterpriseServer )
	    {
	        return false;
	    }

        /// <summary>
        /// Returns null, so this extension adds no further extensions to the workflow.
        /// </summary>
        public IEnumerable<object> GetAdditionalExtensions()
        {
            return null;
        }

        /// <summary>
        /// The proxy is not stored, since nothing here resumes a workflow.
        /// </summary>
        public void SetInstance(WorkflowInstanceProxy instance)
        {
        }

        public void Dispose()
        {
        }

	    public void SetActionPerformByConversationOwner( Guid pkey, IAcdConversation conversation, bool isEmployee = true, bool updateActionPerformedOwner = true )
	    {
	    }

	    /// <summary>
	    /// Declines are not recorded or published; the returned task has already completed.
	    /// </summary>
	    public Task DeclineConversation( string conversationId, Guid queueId, Guid agentId, AgentDeclinedReason reason)
	    {
	        return Task.FromResult<object>( null );	       
	    }

		/// <summary>
		/// The transfer is not carried out; mediaSpecificInfo defaults to empty and is ignored.
		/// </summary>
		public Task Transfer( string conversationId, Guid toDeviceId, TransferDestination destination, Guid fromDeviceId, TransferReason reason, string mediaSpecificInfo = "" )
	    {
	        return Task.FromResult<object>(null);	       
	    }

	    /// <summary>
	    /// The item is not requeued, and setUnavailable has no effect.
	    /// </summary>
	    public void RequeueItem( Guid agentId, IAcdConversation conversation, InQueueEventCause cause, bool setUnavailable = true )
	    {
		}

	    /// <summary>
	    /// No in-queue workflow is started by either overload; both return a task that has already
	    /// completed.
	    /// </summary>
	    public Task RunInqueueWorkflow( string conversationId, InQueueEventCause inQueueEventCause)
	    {
	        return Task.FromResult<object>(null);		
	    }

        public Task RunInqueueWorkflow( string conversationId, InQueueEventCause inQueueEventCause, IMediaRecord mediaRecord, Guid queueId)
        {
            return Task.FromResult<object>(null);
        }

        public Task RemoveConversation(string conversationId, OutQueueEventCause cause, Guid agentId)
        {
            throw new NotImplementedException();
        }

	    public Task RemoveConversation(IAcdConversation conversation, Guid guid, WorkItemCompletedReason workItemCompletedReason, jaltaRen.Lookup.NodeTypes nodeTypes, string p1, string p2, string p3)
	    {
	        throw new NotImplementedException();
	    }

	    public void PublishAgentDeclined( string conversationId, Guid convAgentPkey, Guid agentPkey, Guid queueId, AgentDeclinedReason agentDeclinedReason )
	    {            
	    }

	    public void RemoveConversationFromZenvafenRouting( string conversationId )
	    {
	    }

	    public void SetPlatformConnections(ConcurrentDictionary<string, IPlatformConnection> connections)
	    {
	        throw new NotImplementedException();
	    }
	}
}
