using System;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using MassTransit.RequestResponse.Configurators;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Server.Messaging.Configuration;

namespace Elderix.Routing.Diagnostics.Commands
{
    /// <summary>
    ///     Coordinates request/response message handling for the service bus.
    /// </summary>
    public class ServiceBusDiagnosticRequestController
    {
        #region Private Constants

        private const string Endpoint = "msmq://localhost/diagnostics";

        #endregion

        #region Initialize

        /// <summary>
        /// Initialize the controller.
        /// </summary>
        public static void Initialize(IServiceBus serviceBus = null)
        {
            // Without a supplied bus the controller builds its own on the fixed local endpoint; a
            // supplied bus is used as given and the endpoint constant is ignored.
            if (serviceBus == null)
            {
                // The startup delay comes from app settings in milliseconds and falls back to 1000
                // when the key is absent; a non-numeric value makes Int32.Parse throw after the
                // bus has already been created.
                string serviceBusStartupDelay = ConfigurationManager.AppSettings["IServiceBusStartupDelay"];
                if (serviceBusStartupDelay == null)
                {
                    serviceBusStartupDelay = "1000";
                }

                // The new bus is assigned to the shared static field, so calling Initialize again
                // replaces the bus every request method uses.
                mServiceBus = ServiceBusFactory.New(configurator => configurator.Setup(Endpoint));
                // Blocks the calling thread for the configured delay before any handler is
                // subscribed, so Initialize takes at least that long whenever it creates the bus.
                Thread.Sleep(Int32.Parse(serviceBusStartupDelay));
            }
            else
            {
                mServiceBus = serviceBus;
            }

            // response messages are handled directly by the controller
            mServiceBus.SubscribeHandler<AgentStateResponse>(
                delegate(AgentStateResponse m) { });
            // Each response type gets an empty subscription so the bus accepts these messages on
            // this endpoint; the request tasks, not these handlers, deliver the reply content.
            mServiceBus.SubscribeHandler<QueueStateResponse>(
                delegate(QueueStateResponse m) { });
            mServiceBus.SubscribeHandler<ConversationStateResponse>(
                delegate(ConversationStateResponse m) { });
            mServiceBus.SubscribeHandler<QueueListResponse>(
                delegate(QueueListResponse m) { });
            mServiceBus.SubscribeHandler<AgentGroupStateResponse>(
                delegate(AgentGroupStateResponse m) { });
            mServiceBus.SubscribeHandler<MassTransitStateResponse>(
                delegate(MassTransitStateResponse m) { });
            mServiceBus.SubscribeHandler<AuditConversationResponse>(
                delegate(AuditConversationResponse m) { });
            mServiceBus.SubscribeHandler<CloseConversationResponse>(
                delegate(CloseConversationResponse m) { });
            mServiceBus.SubscribeHandler<ConversationCountResponse>(
                delegate(ConversationCountResponse m) { });
            mServiceBus.SubscribeHandler<AllConversationsResponse>(
                delegate(AllConversationsResponse m) { });
            mServiceBus.SubscribeHandler<ClearAgentStateResponse>(
                delegate(ClearAgentStateResponse m) { });
            mServiceBus.SubscribeHandler<LinkedCallsResponse>(
                delegate(LinkedCallsResponse m) { });
            mServiceBus.SubscribeHandler<AgentStatResponse>(
                delegate(AgentStatResponse m) { });
            mServiceBus.SubscribeHandler<QueueStatResponse>(
                delegate(QueueStatResponse m) { });
            mServiceBus.SubscribeHandler<ClearAgentIntervalResponse>(
                delegate(ClearAgentIntervalResponse m) { });
            mServiceBus.SubscribeHandler<ClearQueueIntervalResponse>(
                delegate(ClearQueueIntervalResponse m) { });
        }

        #endregion

        #region Methods
        /// <summary>
        /// Get agent conversation state on all routing nodes.
        /// </summary>
        /// <param name="agentId">Agent identifier.</param>
        /// <param name="nodeId">Routing node identifier.</param>
        /// <returns>The agent conversation state.</returns>
        public static Task<AgentStateResponse> SendAgentStateRequestAsync(string agentId, int nodeId)
        {
            // The node id goes into the request message and the reply comes back as the task
            // result.
            return SendRequestAsync<AgentStateRequest, AgentStateResponse>(new AgentStateRequest(agentId, nodeId));
        }

        /// <summary>
        /// Get queue conversation state on all routing nodes.
        /// </summary>
        /// <param name="agentId">Agent identifier.</param>
        /// <param name="nodeId">Routing node identifier.</param>
        /// <param name="includeConversations">Flag indicating whether conversations should be returned.</param>
        /// <returns>The queue conversation state.</returns>
        public static Task<QueueStateResponse> SendQueueStateRequestAsync(string agentId, int nodeId, bool includeConversations)
        {
            // The agentId argument is passed to QueueStateRequest in the position of a queue
            // identifier.
            return SendRequestAsync<QueueStateRequest, QueueStateResponse>(new QueueStateRequest(agentId, nodeId, includeConversations));
        }

        /// <summary>
        /// Get conversation state for a specift conversation.
        /// </summary>
        /// <param name="conversationId">Conversation identifier.</param>
        /// <returns>The conversation state.</returns>
        public static Task<ConversationStateResponse> SendConversationStateRequestAsync(string conversationId)
        {
            return SendRequestAsync<ConversationStateRequest, ConversationStateResponse>(new ConversationStateRequest(conversationId));
        }

        /// <summary>
        /// Get the list of all queues on all routing nodes.
        /// </summary>
        /// <returns>The queue list.</returns>
        public static Task<QueueListResponse> SendQueueListRequestAsync()
        {
            return SendRequestAsync<QueueListRequest, QueueListResponse>(new QueueListRequest());
        }

        /// <summary>
        /// Get agent groups on all routing nodes.
        /// </summary>
        /// <param name="agentId">Agent identifier.</param>
        /// <returns>The agent group state.</returns>
        public static Task<AgentGroupStateResponse> SendAgentGroupStateRequestAsync(string agentId)
        {
            return SendRequestAsync<AgentGroupStateRequest, AgentGroupStateResponse>(new AgentGroupStateRequest(agentId));
        }

        /// <summary>
        /// Get routing node state on all routing nodes.
        /// </summary>
        /// <returns>The state of MassTransit on all nodes.</returns>
        public static Task<MassTransitStateResponse> SendMassTransitStateRequestAsync()
        {
            return SendRequestAsync<MassTransitStateRequest, MassTransitStateResponse>(new MassTransitStateRequest());
        }

        /// <summary>
        /// Post an Agent Inbox Request
        /// </summary>
        /// <param name="agentId">The agent ID</param>
        /// <param name="nodeId">The node id</param>
        /// <param name="state">The state to filter on</param>
        public static Task<AgentInboxResponse> SendGetAgentInboxRequestAsync(string agentId, int nodeId, AgentInboxState state)
        {
            // AgentInboxResponse has no subscription in Initialize, unlike most other response
            // types.
            return SendRequestAsync<AgentInboxRequest, AgentInboxResponse>(new AgentInboxRequest(agentId, nodeId, state));
        }

        /// <summary>
        /// Clear agent state on routing nodes.
        /// </summary>
        /// <param name="agentId">Agent identifier.</param>
        /// <param name="nodeId">Routing node identifier.</param>
        /// <param name="forceClear">Flag indicating whether the clear should be forced.</param>
        /// <returns>The clear agent state response.</returns>
        public static Task<ClearAgentStateResponse> SendClearAgentStateRequestAsync(string agentId, int nodeId, bool forceClear)
        {
            // forceClear is passed through unchanged; what it changes is decided by whoever
            // handles the request.
            return SendRequestAsync<ClearAgentStateRequest, ClearAgentStateResponse>(new ClearAgentStateRequest(agentId, nodeId, forceClear));
        }


        /// <summary>
        /// intervalTime selects the statistics interval for the agent on the given node.
        /// </summary>
        public static Task<AgentStatResponse> SendAgentStatRequestAsync(string agentId, int nodeId, DateTime intervalTime)
        {
            return SendRequestAsync<AgentStatRequest, AgentStatResponse>(new AgentStatRequest(agentId, nodeId, intervalTime));
        }


        public static Task<QueueStatResponse> SendQueueStatRequestAsync(string queueId, int nodeId, DateTime intervalTime)
        {
            return SendRequestAsync<QueueStatRequest, QueueStatResponse>(new QueueStatRequest(queueId, nodeId, intervalTime));
        }

        /// <summary>
        /// Clears the agent's statistics for the interval given by intervalTime.
        /// </summary>
        public static Task<ClearAgentIntervalResponse> SendClearAgentIntervalRequestAsync(string agentId, int nodeId, DateTime intervalTime)
        {
            return SendRequestAsync<ClearAgentIntervalRequest, ClearAgentIntervalResponse>(new ClearAgentIntervalRequest(agentId, nodeId, intervalTime));
        }

        public static Task<ClearQueueIntervalResponse> SendClearQueueIntervalRequestAsync(string queueId, int nodeId, DateTime intervalTime)
        {
            return SendRequestAsync<ClearQueueIntervalRequest, ClearQueueIntervalResponse>(new ClearQueueIntervalRequest(queueId, nodeId, intervalTime));
        }

        /// <summary>
        /// Returns a list of call identifier for linked calls.
        /// </summary>
        public static Task<LinkedCallsResponse> SendLinkedCallsRequestAsync()
        {
            return SendRequestAsync<LinkedCallsRequest, LinkedCallsResponse>(new LinkedCallsRequest());
        }

        public static Task<AuditConversationResponse> SendAuditConversationRequestAsync(string conversationId)
        {
            // create request message
            return SendRequestAsync<AuditConversationRequest, AuditConversationResponse>(new AuditConversationRequest(conversationId));
        }

        public static Task<CloseConversationResponse> SendCloseConversationRequestAsync(string mediaType, string conversationId)
        {
            // create request message
            return SendRequestAsync<CloseConversationRequest, CloseConversationResponse>(new CloseConversationRequest(mediaType, conversationId));
        }

        /// <summary>
        /// Takes no arguments, so the request is not limited to one node or conversation.
        /// </summary>
        public static Task<ReringSystemInboxConversationsResponse> SendReringSysemInboxConversationsRequestAsync()
        {
            // ReringSystemInboxConversationsResponse has no subscription in Initialize either.
            return SendRequestAsync<ReringSystemInboxConversationsRequest, ReringSystemInboxConversationsResponse>(new ReringSystemInboxConversationsRequest());
        }

        public static Task<AllConversationsResponse> SendAllConversationsRequestAsync()
        {
            // create request message
            return SendRequestAsync<AllConversationsRequest, AllConversationsResponse>(new AllConversationsRequest());
        }

        /// <summary>
        /// voiceOnly is carried in the request to limit the count to voice conversations.
        /// </summary>
        public static Task<ConversationCountResponse> SendConversationCountRequestAsync(bool voiceOnly)
        {
            // create request message
            return SendRequestAsync<ConversationCountRequest, ConversationCountResponse>(new ConversationCountRequest(voiceOnly));
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Every request method goes through here, so Initialize must run first; otherwise
        /// mServiceBus is null and the call throws.
        /// </summary>
        private static Task<U> SendRequestAsync<T, U>(T request)
            where T : RequestMessage
            where U : ResponseMessage
        {
            // declared here for visibility in message handler
            Task<U> task = null;

            // The configurator callback runs inside PublishRequestAsync, which is what assigns
            // task before it is returned; if the callback did not run, the method would return
            // null.
            mServiceBus.PublishRequestAsync(request, delegate(TaskRequestConfigurator<T> configurator)
            {
                // The task returned by Handle completes with the first reply of type U; the
                // handler body itself does nothing.
                task = configurator.Handle<U>(delegate(U response) { });
                // Every request waits at most 30 seconds for a reply, whatever its type; this
                // value is not read from configuration.
                configurator.SetTimeout(TimeSpan.FromSeconds(30));
            });

            // handler attaching in callback so task has value
            return task;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Shared by all callers in the process; it is set only by Initialize.
        /// </summary>
        private static IServiceBus mServiceBus;

        #endregion
    }
}
