/*
 * Cache of chat interaction state. Per-interaction data is keyed by interaction Guid:
 * participants, keep-alive times, tags, transcripts, customer messages, conversations, last
 * message times and observable subscriptions. Users and model clients are keyed by string id.
 * Concurrent collections are exposed directly so other services can track and queue work. Several
 * come in pairs, a ConcurrentDictionary of ids with time values and a ConcurrentQueue of models,
 * covering startup, the router queue, deletion and transcript distribution.
 */
using JalreNo.Admin.Generated.Model;
using JalreNo.Chat.Generated.Model;
using Tag = JalreNo.Chat.Generated.Model.Tag;
using CloudLinkProxy.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface ICachedInteractionService
    {

        void DeleteInteractions();
        void DeleteInteraction(Guid interactionId);
        List<Guid> GetInteractionIds();
        bool CloudlinkParticipantExists(Guid interactionId, string aParticipantId);
        void AddCloudlinkParticipant(Guid interactionId, CloudlinkParticipant aParticipant);
        void RemoveCloudlinkParticipant(Guid interactionId, string aParticipantId);
        CloudlinkParticipant GetCloudlinkParticipant(Guid interactionId, string aParticipantId);
        /// <summary>
        /// Overload that finds the participant by device Guid instead of by participant id string.
        /// </summary>
        CloudlinkParticipant GetCloudlinkParticipant(Guid interactionId, Guid deviceId);
        List<CloudlinkParticipant> GetCurrentCloudlinkParticipants(Guid interactionId);
        List<CloudlinkParticipant> GetAllParticipants(Guid interactionId);
        List<CloudlinkParticipant> GetAllParticipatingAgents(Guid interactionId);
        /// <summary>
        /// Returns participants for every cached interaction, keyed by interaction Guid.
        /// </summary>
        Dictionary<Guid, List<CloudlinkParticipant>> GetAllParticipants();
        /// <summary>
        /// Records a participant's latest keep-alive time; GetInteractionKeepAliveTimes reads these
        /// back keyed by participant id.
        /// </summary>
        void InteractionKeepAliveUpdated(Guid interactionId, string participantId, DateTime timeOfUpdate);
        Dictionary<string, DateTime> GetInteractionKeepAliveTimes(Guid interactionId);
        Dictionary<Guid, Dictionary<string, DateTime>> GetInteractionKeepAliveTimes();
        void AddTag(Guid interactionId, Tag aTag);
        List<Tag> GetTags(Guid interactionId);
        Tag GetTagById(Guid interactionId, string tagId);
        Dictionary<Guid, List<Tag>> GetAllTags();
        void AddChatMessagesToTranscript(Guid interactionId, List<CloudLinkProxy.Models.ChatMessage> chatMessages);
        ChatTranscript GetChatTranscript(Guid interactionId);
        /// <summary>
        /// Takes a device Guid alongside the interaction, unlike GetChatTranscript.
        /// </summary>
        DralelioFriendlyChatTranscript GetDralelioFriendlyChatTranscript(Guid interactionId, Guid deviceId);
        void PurgeStaleEphemeralChatTranscripts();
        /// <summary>
        /// Purges one interaction's transcript and returns a Task, unlike the synchronous stale
        /// purge above.
        /// </summary>
        System.Threading.Tasks.Task PurgeChatTranscript(Guid interactionId);
        bool IsChatTranscriptReady(Guid interactionId);

        ConcurrentDictionary<Guid, CloudlinkInteractionModel> RouterSnapshot { get; }
        ConcurrentDictionary<Guid, CloudlinkInteractionModel> ChatSnapshot { get; }

        /// <summary>
        /// Pairing an id dictionary with a queue lets callers test membership by id, which a
        /// ConcurrentQueue cannot do by key.
        /// </summary>
        ConcurrentDictionary<Guid, DateTime> StartedInteractionIdsObservedDuringStartup { get; }
        ConcurrentQueue<CloudlinkInteractionModel> StartedInteractionsObservedDuringStartup { get; }
        ConcurrentDictionary<Guid, CloudlinkInteractionModel> StartedInteractions { get; }
        ConcurrentDictionary<Guid, DateTime> RouterInteractionIdsObservedDuringStartup { get; }
        ConcurrentQueue<CloudlinkInteractionModel> RouterInteractionsObservedDuringStartup { get; }
        ConcurrentDictionary<Guid, CloudlinkInteractionModel> RouterInteractions { get; }
        ConcurrentDictionary<Guid, CloudlinkInteractionModel> PremiseInteractions { get; }

        /// <summary>
        /// Interactions waiting for the Dralelio router, in the same id dictionary plus queue
        /// pattern.
        /// </summary>
        ConcurrentDictionary<Guid, DateTime> DraleLioRouterQueueInteractionIds { get; }
        ConcurrentQueue<CloudlinkInteractionModel> DraleLioRouterQueue { get; }

        /// <summary>
        /// This dictionary and those for deletion and transcript processing have setters, so the
        /// whole instance can be replaced.
        /// </summary>
        ConcurrentDictionary<Guid, DateTime> TranscriptDistributionRequestIdsSubmittedDuringStartup { get; set; }
        ConcurrentQueue<TranscriptDistributionRequest> TranscriptDistributionRequestsSubmittedDuringStartup { get; }
        ConcurrentDictionary<Guid, TranscriptDistributionRequest> TranscriptDistributionRequests { get; }

        ConcurrentDictionary<Guid, DateTime> InteractionsForDeletion { get; set; }
        /// <summary>
        /// Deletion requests queue here, while InteractionsForDeletion holds their ids with a
        /// DateTime.
        /// </summary>
        ConcurrentQueue<DeleteInteractionRequest> InteractionsDeletionQueue { get; }

        /// <summary>
        /// Nullable DateTime values let an id be present with no time attached.
        /// </summary>
        ConcurrentDictionary<Guid, DateTime?> InteractionsForTranscriptProcessing { get; set; }
        ConcurrentDictionary<Guid, DateTime?> InteractionsForDeletionPreProcess { get; set; }

        /// <summary>
        /// Keeps the IDisposable from a message subscription per interaction so the matching Delete
        /// call can remove it.
        /// </summary>
        void AddCustomerMessagesObservableSubscription(Guid interactionId, IDisposable subscription);
        void DeleteCustomerMessagesObservableSubscription(Guid interactionId);
        void AddAllMessagesObservableSubscription(Guid interactionId, IDisposable subscription);
        void DeleteAllMessagesObservableSubscription(Guid interactionId);

        /// <summary>
        /// Customer message text is kept as strings per interaction and read back as an IList.
        /// </summary>
        void AddCustomerMessage(Guid interactionId, string customerMessage);
        IList<string> GetCustomerMessages(Guid interactionId);
        bool DoCustomerMessagesExist(Guid interactionId);
        void DeleteCustomerMessages(Guid interactionId);

        /// <summary>
        /// Inserts or replaces the Conversation cached for an interaction.
        /// </summary>
        void UpsertInteraction(Guid interactionId, Conversation conversation);
        Conversation GetInteraction(Guid interactionId);
        bool InteractionExists(Guid interactionId);
        /// <summary>
        /// Whether the cached interaction changed recently; the interface fixes no time window.
        /// </summary>
        bool WasCachedInteractionRecentlyModified(Guid interactionId);

        /// <summary>
        /// Users and model clients are keyed by string id, not by interaction Guid.
        /// </summary>
        void AddUser(User user);
        User GetUser(string userId);
        bool UserExists(string userId);

        void AddModelClient(ModelClient modelClient);
        ModelClient GetModelClient(string modelClientId);
        bool ModelClientExists(string modelClientId);

        /// <summary>
        /// Accepts a nullable time, but getLastMessage returns a non-nullable DateTime.
        /// </summary>
        void AddLastMessage(Guid interactionId, DateTime? dateTime);
        DateTime getLastMessage(Guid interactionId);
    }
}
