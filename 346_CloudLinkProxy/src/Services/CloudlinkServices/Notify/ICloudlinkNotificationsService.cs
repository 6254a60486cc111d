/*
 * Declares the proxy's layer over CloudLink notifications. Most topics come in pairs: an async
 * Create member that returns a ProxySubscription and a synchronous Get member returning one, keyed
 * by nothing, a conversation Guid, a skillgroup id, a user id or a client id. Event delivery is
 * separate from these pairs and arrives through the IObservable members at the end.
 * ConfigureService and the three state checks cover connection setup, while listing,
 * DeleteSubscription and Resubscribe act on existing registrations.
 */
using CloudLinkProxy.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Publication = JalreNo.Notifications.Publication;
using PublicationPostResponse = JalreNo.Notifications.Generated.Model.PublicationPostResponse;

namespace CloudLinkProxy.Services.CloudlinkServices.Notify
{
    public interface ICloudlinkNotificationsService
    {
        /// <summary>
        /// Unlike the three synchronous state checks, IsAvailable returns a Task&lt;bool&gt; and
        /// has to be awaited.
        /// </summary>
        bool IsConfigured();
        bool IsConnected();
        bool IsConnecting();

        Task<bool> IsAvailable();

        void ConfigureService();

        /// <summary>
        /// Publish takes topics, subject, content, method and subscription filter as plain strings;
        /// the wrapper's CreatePublication also needs an account id and a principal id.
        /// </summary>
        Task<PublicationPostResponse> Publish(string topics, string subject, string content, string method, string subscriptionFilter);
        /// <summary>
        /// PublishDralelioPing returns the same PublicationPostResponse as Publish but takes only a
        /// skillgroup id.
        /// </summary>
        Task<PublicationPostResponse> PublishDralelioPing(string skillgroupId);

        Task<ProxySubscription> CreatePingSubscription(string skillgroupId);
        /// <summary>
        /// Get members are synchronous and take the same key as their Create counterpart.
        /// </summary>
        ProxySubscription GetPingSubscription(string skillgroupId);

        Task<ProxySubscription> CreateRouterQueuePostSubscription(string aSkillgroupId);
        ProxySubscription GetRouterQueuePostSubscription(string aSkillgroupId);

        /// <summary>
        /// This subscription gets all conversations on the instance.
        /// </summary>
        Task<ProxySubscription> CreateConversationMessageSubscription();
        ProxySubscription GetConversationMessageSubscription();
        /// <summary>
        /// GetConversationMessageObservable is the only member returning a stream for a single
        /// conversation Guid; the three streams at the end take no arguments.
        /// </summary>
        IObservable<Publication> GetConversationMessageObservable(Guid conversationId);
        
        // Conversation Messages
        Task<ProxySubscription> CreateConversationMessageSubscription(Guid aConversationId);
        ProxySubscription GetConversationMessageSubscription(Guid aConversationId);

        /// <summary>
        /// Participant updated and participant deleted subscriptions exist both per conversation
        /// here and for all conversations further down.
        /// </summary>
        Task<ProxySubscription> CreateConversationParticipantUpdatedSubscription(Guid aConversationId);
        ProxySubscription GetConversationParticipantUpdatedSubscription(Guid aConversationId);

        Task<ProxySubscription> CreateConversationParticipantDeletedSubscription(Guid aConversationId);
        ProxySubscription GetConversationParticipantDeletedSubscription(Guid aConversationId);

        Task<ProxySubscription> CreateAllConversationTagSubscription();
        ProxySubscription GetAllConversationTagSubscription();

        Task<ProxySubscription> CreateAllConversationParticipantSubscription();
        ProxySubscription GetAllConversationParticipantSubscription();

        Task<ProxySubscription> CreateAllConversationParticipantDeletedSubscription();
        ProxySubscription GetAllConversationParticipantDeletedSubscription();

        Task<ProxySubscription> CreateConversationDeletedSubscription(Guid aConversationId);
        ProxySubscription GetConversationDeletedSubscription(Guid aConversationId);

        /// <summary>
        /// Bot conversation ended, chat overlay keep-alive, user, client and new conversation
        /// subscriptions each have a parameterless form and a keyed form.
        /// </summary>
        Task<ProxySubscription> CreateBotConversationEndedSubscription();
        ProxySubscription GetBotConversationEndedSubscription();

        Task<ProxySubscription> CreateBotConversationEndedSubscription(string skillgroupId);
        ProxySubscription GetBotConversationEndedSubscription(string skillgroupId);

        Task<ProxySubscription> CreateChatOverlayKeepAliveSubscription();
        ProxySubscription GetChatOverlayKeepAliveSubscription();

        Task<ProxySubscription> CreateChatOverlayKeepAliveSubscription(Guid aConversationId);
        ProxySubscription GetChatOverlayKeepAliveSubscription(Guid aConversationId);
        /// <summary>
        /// Keep-alive subscriptions have three levels: global, per conversation, and per
        /// conversation and participant.
        /// </summary>
        Task<ProxySubscription> CreateChatOverlayKeepAliveSubscription(Guid aConversationId, string participantId);
        ProxySubscription GetChatOverlayKeepAliveSubscription(Guid aConversationId, string participantId);

        Task<ProxySubscription> CreateUserSubscription();
        ProxySubscription GetUserSubscription();

        Task<ProxySubscription> CreateUserSubscription(string userId);
        ProxySubscription GetUserSubscription(string userId);

        Task<ProxySubscription> CreateClientSubscription();
        ProxySubscription GetClientSubscription();

        /// <summary>
        /// The users-and-client subscription takes a client id and has no parameterless form.
        /// </summary>
        Task<ProxySubscription> CreateUsersAndClientSubscription(string clientId);
        ProxySubscription GetUsersAndClientSubscription(string clientId);

        Task<ProxySubscription> CreateClientSubscription(string clientId);
        ProxySubscription GetClientSubscription(string clientId);

        Task<ProxySubscription> CreateNewConversationSubscription();
        ProxySubscription GetNewConversationSubscription();

        Task<ProxySubscription> CreateNewConversationSubscription(string skillgroupId);
        ProxySubscription GetNewConversationSubscription(string skillgroupId);

        Task<ProxySubscription> CreateChatOverlayConversationSubscription(string skillgroupId);
        ProxySubscription GetChatOverlayConversationSubscription(string skillgroupId);

        /// <summary>
        /// PublishChatOverlayPingResponse takes a skillgroup id and a guest principal id and
        /// returns a publication response, alongside the chat overlay ping Create and Get pair.
        /// </summary>
        Task<PublicationPostResponse> PublishChatOverlayPingResponse(string skillgroupId, string guestPrincipalId);
        Task<ProxySubscription> CreateChatOverlayPingSubscription(string skillgroupId);
        ProxySubscription GetChatOverlayPingSubscription(string skillgroupId);

        Task<ProxySubscription> CreateWorkflowSubscription();
        ProxySubscription GetWorkflowSubscription();

        /// <summary>
        /// GetCloudlinkUserSubscriptions is async and returns a sequence of ProxySubscription
        /// models, while DeleteSubscription works by subscription id alone.
        /// </summary>
        Task<IEnumerable<ProxySubscription>> GetCloudlinkUserSubscriptions();
        Task DeleteSubscription(string subscriptionId);

        /// <summary>
        /// Resubscribe takes an existing ProxySubscription and returns a ProxySubscription, which
        /// callers can hold in place of the one passed in.
        /// </summary>
        Task<ProxySubscription> Resubscribe(ProxySubscription aSubscription);

        // These are the actual Observables that can be subscribed to in order to get CloudLink events
        // They're part of the CloudLink implementation of the notifications service. Proxy provides the
        // user with a wrapper around the notifications service, allowing for easy registration and management
        // of subscriptions. The user still needs to subscribe to the actual notifications observables below.
        IObservable<Publication> NotificationsObservable();
        IObservable<JalreNo.Notifications.NotificationsService.DiagnosticEvent> DiagnosticsObservable();

        /// <summary>
        /// MqttSocketConnectivityObservable emits the same DiagnosticEvent type as
        /// DiagnosticsObservable and has no counterpart on ICloudlinkNotificationsWrapper.
        /// </summary>
        IObservable<JalreNo.Notifications.NotificationsService.DiagnosticEvent> MqttSocketConnectivityObservable();
    }
}
