using JalreNo.Admin.Generated.Model;
using JalreNo.Chat.Generated.Model;
using Tag = JalreNo.Chat.Generated.Model.Tag;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Holds data that is cached from cloudlink
    /// </summary>
    public class CachedInteractionService : ICachedInteractionService
    {
		//conversation
        private readonly ConcurrentDictionary<Guid, InteractionParticipantCollection> mInteractionCloudlinkParticipants;
		private readonly ConcurrentDictionary<Guid, InteractionTagCollection> mInteractionTags;

        private readonly ConcurrentDictionary<Guid, ChatTranscript> mInteractionChatTranscript;
        private readonly ConcurrentDictionary<Guid, DateTime> mInteractionEphemeralChatTranscriptExpirationDate;
        private readonly ConcurrentDictionary<Guid, ChatTranscript> mInteractionEphemeralChatTranscript;
        private readonly ConcurrentDictionary<Guid, ConcurrentDictionary<string, DateTime>> mInteractionLastKeepAlive;

        private readonly ConcurrentDictionary<Guid, Conversation> mInteractions;
		
		//message
		private readonly ConcurrentDictionary<Guid, IDisposable> mCustomerMessagesObservableSubscriptions;
		private readonly ConcurrentDictionary<Guid, IDisposable> mAllMessagesObservableSubscriptions;
		private readonly ConcurrentDictionary<Guid, IList<string>> mCustomerMessages;

        private readonly ConcurrentDictionary<string, User> mUsers;
        private readonly ConcurrentDictionary<string, ModelClient> mModelClients;
        private readonly IApplicationSettingsService mSettingsService;
        private readonly ConcurrentDictionary<Guid, DateTime?> mInteractionLastMessageModifiedOn;

        /// <summary>
        /// Every collection starts empty. The settings service is read on each call, so changes to
        /// durations apply without rebuilding the cache.
        /// </summary>
        public CachedInteractionService(IApplicationSettingsService settingsService)
        {
            mInteractionCloudlinkParticipants = new ConcurrentDictionary<Guid, InteractionParticipantCollection>();
			mInteractionTags = new ConcurrentDictionary<Guid, InteractionTagCollection>();
            mInteractionChatTranscript = new ConcurrentDictionary<Guid, ChatTranscript>();
            mInteractionEphemeralChatTranscriptExpirationDate = new ConcurrentDictionary<Guid, DateTime>();
            mInteractionEphemeralChatTranscript = new ConcurrentDictionary<Guid, ChatTranscript>();
            TranscriptDistributionRequestIdsSubmittedDuringStartup = new ConcurrentDictionary<Guid, DateTime>();
            TranscriptDistributionRequestsSubmittedDuringStartup = new ConcurrentQueue<TranscriptDistributionRequest>();
            TranscriptDistributionRequests = new ConcurrentDictionary<Guid, TranscriptDistributionRequest>();
            mInteractionLastKeepAlive = new ConcurrentDictionary<Guid, ConcurrentDictionary<string, DateTime>>();
            mInteractions = new ConcurrentDictionary<Guid, Conversation>();
			
            mCustomerMessagesObservableSubscriptions = new ConcurrentDictionary<Guid, IDisposable>();
			mAllMessagesObservableSubscriptions = new ConcurrentDictionary<Guid, IDisposable>();
            mCustomerMessages = new ConcurrentDictionary<Guid, IList<string>>();
            
            mUsers = new ConcurrentDictionary<string, User>();
            mModelClients = new ConcurrentDictionary<string, ModelClient>();
            mSettingsService = settingsService;
            RouterSnapshot = new ConcurrentDictionary<Guid, CloudlinkInteractionModel>();
            ChatSnapshot = new ConcurrentDictionary<Guid, CloudlinkInteractionModel>();
            StartedInteractionIdsObservedDuringStartup = new ConcurrentDictionary<Guid, DateTime>();
            StartedInteractionsObservedDuringStartup = new ConcurrentQueue<CloudlinkInteractionModel>();
            StartedInteractions = new ConcurrentDictionary<Guid, CloudlinkInteractionModel>();
            RouterInteractionIdsObservedDuringStartup = new ConcurrentDictionary<Guid, DateTime>();
            RouterInteractionsObservedDuringStartup = new ConcurrentQueue<CloudlinkInteractionModel>();
            RouterInteractions = new ConcurrentDictionary<Guid, CloudlinkInteractionModel>();
            PremiseInteractions = new ConcurrentDictionary<Guid, CloudlinkInteractionModel>();
            DraleLioRouterQueueInteractionIds = new ConcurrentDictionary<Guid, DateTime>();
            DraleLioRouterQueue = new ConcurrentQueue<CloudlinkInteractionModel>();
            InteractionsForDeletion = new ConcurrentDictionary<Guid, DateTime>();
            InteractionsDeletionQueue = new ConcurrentQueue<DeleteInteractionRequest>();
            InteractionsForTranscriptProcessing = new ConcurrentDictionary<Guid, DateTime?>();
            InteractionsForDeletionPreProcess = new ConcurrentDictionary<Guid, DateTime?>();
			mInteractionLastMessageModifiedOn = new ConcurrentDictionary<Guid, DateTime?>();
        }

		/// <summary>
        /// Adds a new interaction to cache, should interaction already exist update the interaction
        /// </summary>
        /// <param name="interactionId"></param>
        /// <param name="conversation"></param>
        public void UpsertInteraction(Guid interactionId, Conversation conversation)
        {
            // Last write wins: an existing conversation is replaced whole, not merged.
            mInteractions.AddOrUpdate(interactionId, conversation, (id, conv) => { return conversation; });
        }

        /// <summary>
        /// Returns an interaction given an interaction Id. If the interaction is not found, null will be returned
        /// </summary>
        /// <param name="interactionId"></param>
        /// <returns></returns>
        public Conversation GetInteraction(Guid interactionId)
        {
            return mInteractions.TryGetValue(interactionId, out var conversation) ? conversation : null;
        }
		
		/// <summary>
		/// Returns a snapshot, so callers can iterate while interactions are added or removed.
		/// </summary>
		public List<Guid> GetInteractionIds()
        {
            return mInteractions.Keys.ToList();
        }

        /// <summary>
        /// Checks if an interaction exists in cache
        /// </summary>
        /// <param name="interactionId"></param>
        /// <returns>true if the interaction exists</returns>
        public bool InteractionExists(Guid interactionId)
        {
            return mInteractions.ContainsKey(interactionId);
        }

        /// <summary>
        /// Deletes all lists, should only be used when datastreams need to reconnect
        /// </summary>
        public void DeleteInteractions()
        {
            // Customer subscriptions are disposed before their dictionary is cleared, so no live
            // subscription is left without an owner.
            mInteractionCloudlinkParticipants.Clear();
			mInteractionTags.Clear();
            mInteractionChatTranscript.Clear();
            mInteractionEphemeralChatTranscriptExpirationDate.Clear();
            mInteractionEphemeralChatTranscript.Clear();
            mInteractionLastKeepAlive.Clear();
            mInteractions.Clear();
            foreach (var customerObs in mCustomerMessagesObservableSubscriptions)
            {
                customerObs.Value.Dispose();
            }
            mCustomerMessagesObservableSubscriptions.Clear();
            foreach (var allObs in mAllMessagesObservableSubscriptions)
            {
                allObs.Value.Dispose();
            }
            mAllMessagesObservableSubscriptions.Clear();
            mCustomerMessages.Clear();
            mUsers.Clear();
            mModelClients.Clear();
            RouterSnapshot.Clear();
            ChatSnapshot.Clear();
            StartedInteractionIdsObservedDuringStartup.Clear();
            // ConcurrentQueue has no Clear on .NET Framework 4.8, so each queue is replaced with a
            // new instance. Anyone holding the old queue reference keeps the old items.
            StartedInteractionsObservedDuringStartup = new ConcurrentQueue<CloudlinkInteractionModel>();
            StartedInteractions.Clear();
            RouterInteractionIdsObservedDuringStartup.Clear();
            RouterInteractionsObservedDuringStartup = new ConcurrentQueue<CloudlinkInteractionModel>();
            RouterInteractions.Clear();
            PremiseInteractions.Clear();
            DraleLioRouterQueueInteractionIds.Clear();
            DraleLioRouterQueue = new ConcurrentQueue<CloudlinkInteractionModel>();
            TranscriptDistributionRequestIdsSubmittedDuringStartup.Clear();
            TranscriptDistributionRequestsSubmittedDuringStartup = new ConcurrentQueue<TranscriptDistributionRequest>();
            TranscriptDistributionRequests.Clear();
            InteractionsDeletionQueue = new ConcurrentQueue<DeleteInteractionRequest>();
            InteractionsForDeletion.Clear();
        }
		
		/// <summary>
        /// Maintaining this to handle any lagging interactions that may be deleted from the tool set
        /// </summary>
        /// <param name="interactionId"></param>
        public void DeleteInteraction(Guid interactionId)
        {
            // The transcript is copied into the ephemeral store before the live entry is removed.
            // This keeps it readable through IsChatTranscriptReady and
            // GetDralelioFriendlyChatTranscript until it expires.
            mInteractionCloudlinkParticipants.TryRemove(interactionId, out _);
			mInteractionTags.TryRemove(interactionId, out _);
            var chatTranscript = mInteractionChatTranscript.TryGetValue(interactionId, out var value) ? value : null;
            // TryAdd keeps the first copy, so a repeated delete does not replace the ephemeral
            // transcript.
            if (chatTranscript != null)
            {
                mInteractionEphemeralChatTranscript.TryAdd(interactionId, chatTranscript);
            }
            // The expiry is local time, matching the DateTime.Now check in
            // PurgeStaleEphemeralChatTranscripts. For example, with a 10 minute duration, a delete
            // at 12:00 is purged by the first sweep after 12:10. TryAdd means a repeated delete
            // does not extend it.
            mInteractionEphemeralChatTranscriptExpirationDate.TryAdd(interactionId, DateTime.Now.Add(mSettingsService.GetSettings().EphemeralChatTranscriptDuration));
            mInteractionChatTranscript.TryRemove(interactionId, out _);
            mInteractions.TryRemove(interactionId, out _);
            DeleteCustomerMessagesObservableSubscription(interactionId);
			DeleteAllMessagesObservableSubscription(interactionId);
            mInteractionLastKeepAlive.TryRemove(interactionId, out _);
            RouterSnapshot.TryRemove(interactionId, out _);
            ChatSnapshot.TryRemove(interactionId, out _);
            StartedInteractionIdsObservedDuringStartup.TryRemove(interactionId, out _);
            StartedInteractions.TryRemove(interactionId, out _);
            RouterInteractionIdsObservedDuringStartup.TryRemove(interactionId, out _);
            RouterInteractions.TryRemove(interactionId, out _);
            PremiseInteractions.TryRemove(interactionId, out _);
            DraleLioRouterQueueInteractionIds.TryRemove(interactionId, out _);
            InteractionsForDeletion.TryRemove(interactionId, out _);
            // Stamps the transcript-processing entry only if it is present and still unstamped.
            MarkInteractionForTranscriptProcessingForDeletion(interactionId);
        }
		/// <summary>
        /// Returns a boolean indicating whether the cached interaction was recently modified. "Recently Modified" is dictated by the CachedInteractionFreshnessDuration setting.
        /// </summary>
        /// <param name="interactionId"></param>
        /// <returns>true, if the interaction was modified CachedInteractionFreshnessDuration ago; otherwise, false.</returns>
        public bool WasCachedInteractionRecentlyModified(Guid interactionId)
        {
            var interaction = GetInteraction(interactionId);
            // A missing interaction or a null ModifiedOn counts as not recent.
            if (interaction?.ModifiedOn != null)
            {
                // Compared against UtcNow, so ModifiedOn is treated as UTC. For example, with a 30
                // second freshness setting, a change 20 seconds ago returns true and one 31
                // seconds ago returns false. A ModifiedOn in the future gives a negative
                // difference and also returns true.
                var diff = DateTime.UtcNow - interaction.ModifiedOn;
                var secondsDiff = mSettingsService.GetSettings().CachedInteractionFreshnessDuration;
                return diff <= secondsDiff;
            }

            return false;
        }
		
		/// <summary>
        /// Adds a new participant to a given interaction
        /// </summary>
        /// <param name="interactionId"></param>
        /// <param name="cloudlinkParticipant"></param>
        public void AddCloudlinkParticipant(Guid interactionId, CloudlinkParticipant cloudlinkParticipant)
        {
            // The new collection is built on every call, even when the interaction already exists
            // and the participant is merged into the existing collection.
            mInteractionCloudlinkParticipants.AddOrUpdate(interactionId, new InteractionParticipantCollection(interactionId, cloudlinkParticipant), (k, v) =>
            {
                v.Update(cloudlinkParticipant);
                return v;
            });
        }

        /// <summary>
        /// Removes a given participant from an interaction
        /// </summary>
        /// <param name="interactionId"></param>
        /// <param name="participantId"></param>
        public void RemoveCloudlinkParticipant(Guid interactionId, string participantId)
        {
            // This is a soft removal. The participant is flagged and upserted back, so
            // GetAllParticipants still returns it while GetCurrentCloudlinkParticipants leaves it
            // out.
            if (mInteractionCloudlinkParticipants.ContainsKey(interactionId) && mInteractionCloudlinkParticipants[interactionId].Participants.TryGetValue(participantId, out var participant))
            {
                participant.RemovedFromInteraction = true;
                AddCloudlinkParticipant(interactionId, participant);
            }
        }

        /// <summary>
        /// Checks if the interaction contains the given participant
        /// </summary>
        /// <param name="interactionId"></param>
        /// <param name="participantId"></param>
        /// <returns></returns>
        public bool CloudlinkParticipantExists(Guid interactionId, string participantId)
        {
            return GetCloudlinkParticipant(interactionId, participantId) != null;
        }

        /// <summary>
        /// Gets a participant from an interaction. If either the interaction or participant are not found, null will be returned.
        /// </summary>
        /// <param name="interactionId"></param>
        /// <param name="participantId"></param>
        /// <returns></returns>
        public CloudlinkParticipant GetCloudlinkParticipant(Guid interactionId, string participantId)
        {
            return mInteractionCloudlinkParticipants.TryGetValue(interactionId, out var interactionGrouping) && interactionGrouping.Participants.TryGetValue(participantId, out var participant) ? participant : null;
        }

        /// <summary>
        /// Gets a participant from an interaction. If either the interaction or participant are not found, null will be returned.
        /// </summary>
        /// <param name="interactionId"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public CloudlinkParticipant GetCloudlinkParticipant(Guid interactionId, Guid deviceId)
        {
            if (!mInteractionCloudlinkParticipants.TryGetValue(interactionId, out var interactionGrouping))
            {
                return null;
            }

            // Takes a snapshot before searching. If several participants share the device, the
            // first one found wins.
            return interactionGrouping.Participants.Values.ToList().FirstOrDefault(p => p.IsDralelioDevice && p.DralelioDeviceId == deviceId);
        }
		
		/// <summary>
        /// Returns a list of participants that have not been removed from an interaction; if participants are not found, null will be returned.
        /// </summary>
        /// <param name="interactionId"></param>
        public List<CloudlinkParticipant> GetCurrentCloudlinkParticipants(Guid interactionId)
        {
            if (!mInteractionCloudlinkParticipants.ContainsKey(interactionId))
            {
                return null;
            }

            return mInteractionCloudlinkParticipants[interactionId].Participants.Values.Where(p => !p.RemovedFromInteraction).ToList();
        }

        /// <summary>
        /// Returns a list of all participants from an interaction
        /// </summary>
        /// <param name="interactionId"></param>
        /// <returns></returns>
        public List<CloudlinkParticipant> GetAllParticipants(Guid interactionId)
        {
            // Returns null, not an empty list, when the interaction is unknown.
            return !mInteractionCloudlinkParticipants.ContainsKey(interactionId) ? null : mInteractionCloudlinkParticipants[interactionId].Participants.Values.ToList();
        }

        /// <summary>
        /// Returns a list of all participating agents from an interaction
        /// </summary>
        /// <param name="interactionId"></param>
        /// <returns></returns>
        public List<CloudlinkParticipant> GetAllParticipatingAgents(Guid interactionId)
        {
            return !mInteractionCloudlinkParticipants.ContainsKey(interactionId) ? null : mInteractionCloudlinkParticipants[interactionId].Participants.Values.Where(p => p.IsDralelioAgent()).ToList();
        }

        /// <summary>
        /// Returns a dictionary of all interactions and their lists of participants
        /// </summary>
        /// <returns></returns>
        public Dictionary<Guid, List<CloudlinkParticipant>> GetAllParticipants()
        {
            return mInteractionCloudlinkParticipants.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Participants.Values.ToList());
        }

        /// <summary>
        /// Updates the datetime when the interaction was last seen by cloudlink
        /// </summary>
        /// <param name="interactionId"></param>
        /// <param name="participantId"></param>
        /// <param name="timeOfUpdate"></param>
        public void InteractionKeepAliveUpdated(Guid interactionId, string participantId, DateTime timeOfUpdate)
        {
            // Keeps the later of the stored and incoming times per participant. For example, a
            // stored 10:05 followed by an out-of-order 10:03 stays 10:05.
            mInteractionLastKeepAlive.AddOrUpdate(interactionId, new ConcurrentDictionary<string, DateTime>(new List<KeyValuePair<string, DateTime>>() { new KeyValuePair<string, DateTime>(participantId, timeOfUpdate) }), (k, v) =>
            {
                v.AddOrUpdate(participantId, timeOfUpdate, (s, time) => time > timeOfUpdate ? time : timeOfUpdate);
                return v;
            });
        }

        /// <summary>
        /// Returns a dictionary of participant keys and datetimes that the participant was last seen. Will return empty dictionary if the interaction does not exist.
        /// </summary>
        /// <param name="interactionId"></param>
        /// <returns></returns>
        public Dictionary<string, DateTime> GetInteractionKeepAliveTimes(Guid interactionId)
        {
            // Returns a copy, so callers cannot change the cached keep-alive times.
            return mInteractionLastKeepAlive.TryGetValue(interactionId, out var list) ? list.ToDictionary(pair => pair.Key, pair => pair.Value) : new Dictionary<string, DateTime>();
        }

        /// <summary>
        /// Returns a dictionary of all interaction and keep alive times dictionaries
        /// </summary>
        /// <returns></returns>
        public Dictionary<Guid, Dictionary<string, DateTime>> GetInteractionKeepAliveTimes()
        {
            // Both the outer and inner dictionaries are copies.
            return mInteractionLastKeepAlive.ToDictionary(pair => pair.Key, pair => pair.Value.ToDictionary(valuePair => valuePair.Key, valuePair => valuePair.Value));
        }

        /// <summary>
        /// Adds a new user to cache, should user already exist the user will be updated
        /// </summary>
        /// <param name="user"></param>
        public void AddUser(User user)
        {
            // The user is keyed by UserId, and an existing entry is replaced whole.
            mUsers.AddOrUpdate(user.UserId, user, (id, us) => { return user; });
        }

        /// <summary>
        /// Returns a user given a user Id. If the user is not found, null will be returned
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public User GetUser(string userId)
        {
            return mUsers.TryGetValue(userId, out var user) ? user : null;
        }

        /// <summary>
        /// Returns a boolean indicating whether a user with this id exists.
        /// </summary>
        /// <param name="userId">The id of the user.</param>
        /// <returns></returns>
        public bool UserExists(string userId)
        {
            return mUsers.ContainsKey(userId);
        }

        /// <summary>
        /// Adds a new model client to cache, should model client already exist it will be updated
        /// </summary>
        /// <param name="modelClient"></param>
        public void AddModelClient(ModelClient modelClient)
        {
            // The client is keyed by ClientId, and an existing entry is replaced whole.
            mModelClients.AddOrUpdate(modelClient.ClientId, modelClient, (id, mc) => { return modelClient; });
        }

        /// <summary>
        /// Returns a model client given a model client Id. If the model client is not found, null will be returned
        /// </summary>
        /// <param name="modelClientId"></param>
        /// <returns></returns>
        public ModelClient GetModelClient(string modelClientId)
        {
            return mModelClients.TryGetValue(modelClientId, out var modelClient) ? modelClient : null;
        }

        /// <summary>
        /// Returns a boolean indicating whether a model client with this id exists
        /// </summary>
        /// <param name="modelClientId"></param>
        /// <returns></returns>
        public bool ModelClientExists(string modelClientId)
        {
            return mModelClients.ContainsKey(modelClientId);
        }

        /// <summary>
        /// Adds a tag if it does not exist, otherwise it is updated
        /// </summary>
        /// <param name="interactionId">The interaction id</param>
        /// <param name="tag">The tag to add or update</param>
        public void AddTag(Guid interactionId, Tag tag)
        {
			// A new tag collection is created for an unknown interaction. Otherwise the tag is
			// merged into the existing collection by its Update method.
			mInteractionTags.AddOrUpdate(interactionId, new InteractionTagCollection(interactionId, tag), (k, v) =>
			{
				v.Update(tag);
				return v;		
			});
        }

        /// <summary>
        /// Gets tags if the interaction exists
        /// </summary>
        /// <param name="interactionId">the interaction id</param>
        /// <returns>All tags for the interaction. If the interaction doesn't exist null is returned</returns>
        public List<Tag> GetTags(Guid interactionId)
        {
            return mInteractionTags.TryGetValue(interactionId, out var tags) ? tags.Tags.Values.ToList() : null;
        }
		
		/// <summary>
        /// Gets tag
        /// </summary>
        /// <param name="interactionId">The interaction id</param>
        /// <param name="tagId">The tag id</param>
        /// <returns>The tag for the given interaction id and tag id</returns>
        public Tag GetTagById(Guid interactionId, string tagId)
        {
            if (!mInteractionTags.TryGetValue(interactionId, out var tags))
            {
                return null;
            }

            return tags.Tags.ContainsKey(tagId) ? tags.Tags[tagId] : null;
        }

		/// <summary>
        /// Gets all interaction ids and their tags
        /// </summary>
        /// <returns>Dictionary of interaction ids and a list of tags for that interaction</returns>
        public Dictionary<Guid, List<Tag>> GetAllTags()
        {
            return mInteractionTags.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Tags.Values.ToList());
        }

        public void AddChatMessagesToTranscript(Guid interactionId, List<ChatMessage> chatMessages)
        {
            // The first batch creates the transcript. Later batches are merged into the same
            // instance through Update.
            mInteractionChatTranscript.AddOrUpdate(interactionId, new ChatTranscript(interactionId, chatMessages), (id, transcript) => {
                transcript.Update(chatMessages);
                return transcript;
            });
        }

        public ChatTranscript GetChatTranscript(Guid interactionId)
        {
            return mInteractionChatTranscript.TryGetValue(interactionId, out var transcript) ? transcript : null;
        }

        /// <summary>
        /// A deleted interaction still counts as ready while its ephemeral copy has not expired.
        /// </summary>
        public bool IsChatTranscriptReady(Guid interactionId)
        {
            return mInteractionChatTranscript.ContainsKey(interactionId) || mInteractionEphemeralChatTranscript.ContainsKey(interactionId);
        }

        /// <summary>
        /// Builds a view of the transcript for one agent device, based on hidden "{deviceId} just
        /// joined" and "{deviceId} just left" marker messages. Returns null when there is no
        /// transcript, no visible message, or no join marker for the device.
        /// </summary>
        public DralelioFriendlyChatTranscript GetDralelioFriendlyChatTranscript(Guid interactionId, Guid deviceId)
        {
            var isReady = IsChatTranscriptReady(interactionId);
            if (!isReady)
            {
                return null;
            }
            // The live transcript takes precedence. The ephemeral copy is used only after the
            // interaction has been deleted.
            var transcriptFound = mInteractionChatTranscript.TryGetValue(interactionId, out var transcript);
            if (!transcriptFound && !mInteractionEphemeralChatTranscript.TryGetValue(interactionId, out transcript))
            {
                return null;
            }
            var hasNonHiddenMessages = transcript.HasNonHiddenMessages;
            if (!hasNonHiddenMessages)
            {
                return null;
            }
            var deviceIdJustJoined = $"{deviceId} just joined";
            // Only the latest join counts, so a device that rejoined is judged by its most recent
            // session.
            var lastDeviceIdJustJoinedMessage = transcript.ChatMessages.Values
                .Where(m => m.IsHidden && m.Message.Body == deviceIdJustJoined)
                .OrderBy(m => m.Message.CreatedOn)
                .LastOrDefault();
            if (lastDeviceIdJustJoinedMessage == null)
            {
                return null;
            }

            var deviceIdJustLeft = $"{deviceId} just left";
            // Only a leave after that latest join counts. For example, joined 10:00, left 10:05,
            // rejoined 10:10 gives no qualifying leave, so the full transcript is returned.
            // Without the rejoin, the view is cut at 10:05.
            var lastDeviceIdJustLeftMessage = transcript.ChatMessages.Values
                .Where(m => m.IsHidden
                            && m.Message.Body == deviceIdJustLeft
                            && m.Message.CreatedOn > lastDeviceIdJustJoinedMessage.Message.CreatedOn)
                .OrderBy(m => m.Message.CreatedOn)
                .LastOrDefault();
            if (lastDeviceIdJustLeftMessage == null)
            {
                return new DralelioFriendlyChatTranscript(transcript);
            }

            // The leave time is passed as the cutoff for the device's view.
            return new DralelioFriendlyChatTranscript(transcript, (DateTime)lastDeviceIdJustLeftMessage.Message.CreatedOn);
        }

        public void PurgeStaleEphemeralChatTranscripts()
        {
            // The expired ids are collected into a list first, so the dictionary is not changed
            // while it is being enumerated.
            var staleTranscriptIds = mInteractionEphemeralChatTranscriptExpirationDate.Where(kvp => DateTime.Now > kvp.Value).Select(kvp => kvp.Key).ToList();
            foreach (var transcriptId in staleTranscriptIds)
            {
                PurgeEphemeralChatTranscript(transcriptId);
            }
        }

        /// <summary>
        /// Runs on the thread pool. It removes both the live transcript and any ephemeral copy with
        /// its expiry.
        /// </summary>
        public Task PurgeChatTranscript(Guid interactionId)
        {
            return Task.Run(() =>
            {
                mInteractionChatTranscript.TryRemove(interactionId, out _);
                PurgeEphemeralChatTranscript(interactionId);
            });
        }

        /// <summary>
        /// The transcript and its expiry are removed together, so no expiry is left pointing at a
        /// missing transcript.
        /// </summary>
        private void PurgeEphemeralChatTranscript(Guid interactionId)
        {
            mInteractionEphemeralChatTranscript.TryRemove(interactionId, out _);
            mInteractionEphemeralChatTranscriptExpirationDate.TryRemove(interactionId, out _);
        }
		
		public ConcurrentDictionary<Guid, DateTime> TranscriptDistributionRequestIdsSubmittedDuringStartup { get; set; }
        public ConcurrentQueue<TranscriptDistributionRequest> TranscriptDistributionRequestsSubmittedDuringStartup { get; private set; }
        public ConcurrentDictionary<Guid, TranscriptDistributionRequest> TranscriptDistributionRequests { get; private set; }

		public void AddCustomerMessagesObservableSubscription(Guid interactionId, IDisposable subscription)
		{
			// A replaced subscription is disposed, so only one stays active per interaction.
			mCustomerMessagesObservableSubscriptions.AddOrUpdate(interactionId, subscription, (id, existingSubscription) =>
			{
				existingSubscription.Dispose();
				return subscription;
			});
		}
		
		public void AddAllMessagesObservableSubscription(Guid interactionId, IDisposable subscription)
		{
			mAllMessagesObservableSubscriptions.AddOrUpdate(interactionId, subscription, (id, existingSubscription) =>
			{
				existingSubscription.Dispose();
				return subscription;
			});
		}

		public void DeleteCustomerMessagesObservableSubscription(Guid interactionId)
		{
			// Removal and disposal together stop the stream. Unknown ids are ignored.
			mCustomerMessagesObservableSubscriptions.TryRemove(interactionId, out var subscription);
			subscription?.Dispose();
		}

		public void DeleteAllMessagesObservableSubscription(Guid interactionId)
		{
			mAllMessagesObservableSubscriptions.TryRemove(interactionId, out var subscription);
			subscription?.Dispose();
		}

		public void AddCustomerMessage(Guid interactionId, string customerMessage)
		{
			// The first message creates the list, and later messages are appended to the same list
			// instance.
			mCustomerMessages.AddOrUpdate(interactionId, new List<string>() { customerMessage }, (id, existingList) =>
			{
				existingList.Add(customerMessage);
				return existingList;
			});
		}

		public IList<string> GetCustomerMessages(Guid interactionId)
		{
			// Returns the cached list itself, not a copy.
			return mCustomerMessages.TryGetValue(interactionId, out var customerMessages) ? customerMessages : null;
		}

		public bool DoCustomerMessagesExist(Guid interactionId)
		{
			return mCustomerMessages.ContainsKey(interactionId);
		}

		public void DeleteCustomerMessages(Guid interactionId)
		{
			mCustomerMessages.TryRemove(interactionId, out _);
		}

        public void AddLastMessage(Guid interactionId, DateTime? dateTime)
        {
            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(this, Level.Debug, "AddLastMessage() - Updating mInteractionLastMessageModifiedOn dictionary. interactionId: [{0}], dateTime: [{1}]", interactionId, dateTime);

            // Looked up only so the debug log can say whether the entry was added or updated.
            var wasFoundInDictionary = mInteractionLastMessageModifiedOn.TryGetValue(interactionId, out var _);
            mInteractionLastMessageModifiedOn.AddOrUpdate(interactionId, dateTime, (id, dateModified) => { return dateTime; });
            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(this, Level.Debug, "AddLastMessage() - Successfully {0} mInteractionLastMessageModifiedOn dictionary with interactionId: [{1}], dataTime: [{2}]", wasFoundInDictionary ? "updated" : "added", interactionId, dateTime);
        }
        public DateTime getLastMessage(Guid interactionId)
        {
            mInteractionLastMessageModifiedOn.TryGetValue(interactionId, out var lastMessageTime);
            // A missing entry and a stored null both give DateTime.MinValue.
            return lastMessageTime ?? DateTime.MinValue;
        }
		
		public ConcurrentDictionary<Guid, CloudlinkInteractionModel> RouterSnapshot { get; private set; }
        public ConcurrentDictionary<Guid, CloudlinkInteractionModel> ChatSnapshot { get; private set; }
        public ConcurrentDictionary<Guid, DateTime> StartedInteractionIdsObservedDuringStartup { get; private set; }
        public ConcurrentQueue<CloudlinkInteractionModel> StartedInteractionsObservedDuringStartup { get; private set; }
        public ConcurrentDictionary<Guid, CloudlinkInteractionModel> StartedInteractions { get; private set; }
        public ConcurrentDictionary<Guid, DateTime> RouterInteractionIdsObservedDuringStartup { get; private set; }
        public ConcurrentQueue<CloudlinkInteractionModel> RouterInteractionsObservedDuringStartup { get; private set; }
        public ConcurrentDictionary<Guid, CloudlinkInteractionModel> RouterInteractions { get; private set; }
        public ConcurrentDictionary<Guid, CloudlinkInteractionModel> PremiseInteractions { get; private set; }
        public ConcurrentQueue<CloudlinkInteractionModel> DraleLioRouterQueue { get; private set; }
        public ConcurrentDictionary<Guid, DateTime> DraleLioRouterQueueInteractionIds { get; private set; }
        /// <summary>
        /// Unlike most of the other collections, this one has a public setter, so it can be
        /// replaced from outside.
        /// </summary>
        public ConcurrentDictionary<Guid, DateTime> InteractionsForDeletion { get; set; }
        public ConcurrentQueue<DeleteInteractionRequest> InteractionsDeletionQueue { get; set; }

        public ConcurrentDictionary<Guid, DateTime?> InteractionsForTranscriptProcessing { get; set; }
        public ConcurrentDictionary<Guid, DateTime?> InteractionsForDeletionPreProcess { get; set; }

        /* Phase 2 Deletion - Handle Interactions that passed expiration but haven't been marked for transcript Processing */
        private bool MarkInteractionForTranscriptProcessingForDeletion(Guid interactionID) /* Phase 2 Deletion Handling */
        {
            // Only entries already tracked with no timestamp are stamped. Returns true only when a
            // stamp was written.
            if (InteractionsForTranscriptProcessing.ContainsKey(interactionID) && !InteractionsForTranscriptProcessing[interactionID].HasValue)
            {
                InteractionsForTranscriptProcessing[interactionID] = DateTime.Now;
                Logger.Log(this, Level.Info, "MarkInteractionForTranscriptProcessingForDeletion - Successfully marked InteractionID in InteractionsForTranscriptProcessing tracking list for removing. InteractionID: {0}", interactionID);
                return true;
            }
            return false;
        }
    }
}
