/*
 * Chat operations on top of the IService lifecycle. Callers add and remove participants by device,
 * post agent and system messages, observe message publications, and end, delete, fetch or dequeue
 * interactions. Message streams are IObservable of Publication for one interaction. Their
 * subscriptions yield IDisposable handles of the kind ICachedInteractionService stores.
 */
using JalreNo.Chat.Generated.Model;
using JalreNo.Notifications;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using System;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IChatService : IService
    {
        
        Task<bool> AddParticipant(Guid interactionId, Guid deviceId, bool isSilentParticipant);
        CloudlinkParticipant GetCloudlinkParticipant(Guid interactionId, Guid deviceId);
        Task RemoveParticipant(Guid interactionId, Guid deviceId);
        
        /// <summary>
        /// Removes the participating agents other than the one whose device Guid is passed.
        /// </summary>
        Task RemoveOtherParticipatingAgents(Guid interactionId, Guid employeeDeviceIdToKeep);

        Task<Message> AddMessage(Guid interactionId, Guid deviceId, ChatMessageModel chatMessage);
        
        Task AddSystemUnavailableSystemMessage(Guid interactionId);
        Task AddSessionCompleteSystemMessage(Guid interactionId);
        Task AddSessionTimeoutSystemMessage(Guid interactionId);
        Task AddParticipantSystemMessage(Guid interactionId, Guid deviceId, bool deviceJustJoined);
        Task AddHiddenParticipantMessage(Guid interactionId, Guid deviceId, string messageSuffix);

        /// <summary>
        /// Streams publications for one interaction that satisfy the isDesiredMessage predicate.
        /// </summary>
        IObservable<Publication> NextMessageObservable(Guid interactionId, Func<Publication, bool> isDesiredMessage);
        IObservable<Publication> CustomerMessagesObservable(Guid interactionId);

        IObservable<Publication> AllMessagesObservable(Guid interactionId);

        Task TerminateInteraction(Guid interactionId, TerminationReason terminationReason);
        Task DeleteInteraction(Guid interactionId);
        Task<Conversation> GetInteraction(Guid interactionId);
        Task DequeueInteraction(Guid interactionId);

        Task ProcessTranscript(Guid interactionId);
        /// <summary>
        /// Looks up the interaction's tag matching the given critical chat tag name.
        /// </summary>
        Task<Tag> GetCriticalChatTag(Guid interactionId, string criticalChatTagName);
    }
}
