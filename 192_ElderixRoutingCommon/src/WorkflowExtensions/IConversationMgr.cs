namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Collections.Generic;
    using global::System.Threading.Tasks;

    using global::Elderix.PlatformGateway;
    using global::Elderix.Routing.Workflow.Common.Media;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Server.Messaging;

    /// <summary>
    /// Provides a conversation manager interface to allow standard interaction with
    /// multiple types of conversation.
    /// </summary>
    public interface IConversationMgr
    {
        /// <summary>
        /// Gets the all conversations.
        /// </summary>
        /// <value>
        /// The get all conversations.
        /// </value>
        ConcurrentDictionary<string, IAcdConversation> GetAllConversations { get; }
        /// <summary>
        /// Counts all conversations, voice included.
        /// </summary>
        int ConversationCount { get; }
        /// <summary>
        /// Counts the voice subset only.
        /// </summary>
        int ConversationVoiceCount { get; }

        /// <summary>
        /// Returns true if a conversation with a given conversation id exists.
        /// </summary>
        /// <param name="conversationId">The conversation id.</param>
        /// <returns></returns>
        bool DoesExist(string conversationId);

        /// <summary>
        /// Creates a conversation to be used when a media goes through InQueue.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="voiceActions">The voice actions.</param>
        /// <param name="mediaRecord">The media record.</param>
        /// <returns></returns>
        IAcdConversation CreateConversation(IAudioVideoCallSession call, IVoiceActions voiceActions, IMediaRecord mediaRecord, bool isAcd = true);
        /// <summary>
        /// Creates a conversation for the router recovery with out calls.
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        /// <returns></returns>
        IAcdConversation CreateConversation(Guid workflowId, string caseId, string conversationId, Guid queueId, AcdConversationState eState, DateTimeOffset dtTimeCreated, DateTimeOffset dtTimeOfLastStateChange, IMediaRecord mediaRecord);

        /// <summary>
        /// Adds the conversation.
        /// This intentionally does not lock conversation because the conversation has not reach an aquireable state.
        /// The conversation should be aquired later via GetConversation with lockConversation set to true.
        /// </summary>
        /// <param name="conversation">The conversation.</param>
        void AddConversation(IAcdConversation conversation);

        /// <summary>
        /// Gets all conversation values in a thread-safe manner.
        /// </summary>
        /// <returns></returns>
        List<IAcdConversation> GetAllConversationValuesSafe();

        /// <summary>
        /// Returns a copy keyed by conversation id, so it does not reflect later changes to the
        /// live dictionary.
        /// </summary>
        Dictionary<string, IAcdConversation> GetAllConversationsSafe();

        /// <summary>
        /// Gets any type of conversation based on a conversation id.
        /// </summary>
        /// <param name="conversationId">The conversation id.</param>
        /// <returns></returns>
        IAcdConversation GetConversation(string conversationId, bool lockConversation = false);

        /// <summary>
        /// Gets a conversation based on the call id contained within the call session.
        /// </summary>
        /// <param name="callSession">The call session.</param>
        /// <returns></returns>
        IAcdConversation GetConversation(IAudioVideoCallSession callSession);

        /// <summary>
        /// Gets a conversation based on the provided conversation id which is extracted
        /// from the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        IAcdConversation GetConversation(ServiceBusMessage message, Guid agent, bool lockConversation = false);
        /// <summary>
        /// lockConversation defaults to false, matching the other GetConversation lookups.
        /// </summary>
        IAcdConversation GetConversation(IMediaRecord mediaRecord, bool lockConversation = false);

        /// <summary>
        /// Looks up by agent pkey.
        /// </summary>
        IEnumerable<IAcdConversation> GetAgentConversations(Guid agendtId);

        /// <summary>
        /// Finds a single conversation by an agent's call leg id; it can lock it like the other
        /// lookups.
        /// </summary>
        IAcdConversation GetAgentConversation(string callLegID, bool lockConversation = false);

        /// <summary>
        /// Returns every conversation on that call leg, not just one.
        /// </summary>
        IEnumerable<IAcdConversation> GetAllAgentConversations(string callLegID);

        /// <summary>
        /// Excludes the conversation on currentCallLeg.
        /// </summary>
        IEnumerable<IAcdConversation> GetAgentsOtherConversations(string agentCallLeg, string currentCallLeg);
        /// <summary>
        /// An alternative to GetAgentsOtherConversations with the same parameters.
        /// </summary>
        IEnumerable<IAcdConversation> GetAgentsOtherConversationsEx(string agentCallLeg, string currentCallLeg);

        /// <summary>
        /// Reads the media record of an existing conversation id.
        /// </summary>
        IMediaRecord GetMediaRecord(string conversationId);
        /// <summary>
        /// Creates a new media record for the given conversation id.
        /// </summary>
        IMediaRecord CreateMediaRecord(string conversationId);

        /// <summary>
        /// Resolves the conference member's call id from the agent's leg call id.
        /// </summary>
        string GetConferenceMemberCallId(string conversationId, string agentLegCallId);

        /// <summary>
        /// If there is no media record on the session, the media record would get created.
        /// </summary>
        void SyncMediaRecordCallId(IAudioVideoCallSession audioVideoCallSession, IMediaRecord mediaRecord);

        /// <summary>
        /// Matches by both from URI and call id.
        /// </summary>
        IAcdConversation GetCustomerLegBasedOnFromUri(string fromURI, string callId);

        /// <summary>
        /// Gets the orignal conversation calling special dn.
        /// </summary>
        /// <param name="fromUri">From URI.</param>
        /// <returns></returns>
        IAcdConversation GetOrignalConversationCallingSpecialDN(string fromUri);
    }
}
