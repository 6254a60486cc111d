using System;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.Server.Messaging
{
    #region SaveTranscript
    /// <summary>
    /// The request for SaveTranscript.
    /// </summary>
    [Serializable]
    public class SaveTranscript : ServiceBusMessageRequest
    {
        /// <summary>
        /// Constructor for SaveTranscript.
        /// </summary>
        /// <param name="messageID">Unique ID for the transcript.</param>
        /// <param name="roomName">Name of the room.</param>
        /// <param name="mediaType">media type of the message.</param>
        /// <param name="transcript">transcript content.</param>
        /// <param name="folder">Folder where we need to save the transcript file.</param>
        public SaveTranscript(string messageID, string roomName, MediaType mediaType, 
            string transcript, FolderNames folder)
            : base(messageID, DateTimeOffset.Now)
        {
            // Sent with the local clock as event time; HandlingAgent, Topic and FailedRouteReason
            // are left unset and must be assigned afterwards if needed.
            RoomName = roomName;
            MediaType = mediaType;
            Transcript = transcript;
            // Confirmation is always requested by default; clear it after construction if no reply
            // is wanted.
            SendConfirmation = true;
            Folder = folder;
        }

        /// <summary>
        /// Name of the room.
        /// </summary>
        public string RoomName { get; set; }

        /// <summary>
        /// Type of media.
        /// </summary>
        public MediaType MediaType { get; set; }

        /// <summary>
        /// Content of the transcript.
        /// </summary>
        public string Transcript { get; set; }

        /// <summary>
        /// ID for the agent handling the conversation.
        /// </summary>
        public Guid? HandlingAgent { get; set; }

        /// <summary>
        /// Topic of the conversation.
        /// </summary>
        public string Topic { get; set; }

        /// <summary>
        /// Set to true to send confirmation after saving the transcript.
        /// </summary>
        public bool SendConfirmation { get; set; }

        /// <summary>
        /// Folder where a transcript is supposed to be saved.
        /// </summary>
        public FolderNames Folder { get; set; }

        /// <summary>
        /// Failed route reason code
        /// </summary>
        public FailedRouteReason? FailedRouteReason { get; set; }
    }
    #endregion

    #region SaveTranscript Response
    /// <summary>
    /// The response returned by SaveTranscriptResponse.
    /// </summary>
    [Serializable]
    public class SaveTranscriptResponse : ServiceBusMessageResponse
    {
        /// <summary>
        /// Constructor for SaveTranscriptResponse.
        /// </summary>
        public SaveTranscriptResponse()
            : base(Guid.NewGuid(), string.Empty, DateTimeOffset.Now)
        {
        }

        /// <summary>
        /// Constructor for SaveTranscriptResponse.
        /// </summary>
        /// <param name="correlationId">Corelation ID.</param>
        /// <param name="messageId">Message ID.</param>
        public SaveTranscriptResponse(Guid correlationId, string messageId)
            : base(correlationId, messageId, DateTimeOffset.Now)
        {
        }
    }
    #endregion

    #region DuplicateEmailMessage
    /// <summary>
    /// The request for DuplicateEmailMessage.
    /// </summary>
    [Serializable]
    public class DuplicateEmailMessageRequest : ServiceBusMessageRequest
    {
        /// <summary>
        /// Constructor for DuplicateEmailMessage.
        /// </summary>
        /// <param name="messageID">Unique message ID.</param>
        /// <param name="queueIdList">List of queue Ids.</param>
        public DuplicateEmailMessageRequest(string messageID,
            System.Collections.Generic.List<Guid> queueIdList)
            : base(messageID, DateTimeOffset.Now)
        {
            // The list is stored as given, without copying or a null check.
            QueueIdList = queueIdList;
        }

        /// <summary>
        /// Id's of the email queues.
        /// </summary>
        public System.Collections.Generic.List<Guid> QueueIdList { get; set; }
    }
    #endregion

    #region DuplicateEmailMessageResponse
    /// <summary>
    /// The response for DuplicateEmailMessage.
    /// </summary>
    [Serializable]
    public class DuplicateEmailMessageResponse : ServiceBusMessageResponse
    {

        /// <summary>
        /// Constructor for DuplicateEmailMessageResponse.
        /// </summary>
        public DuplicateEmailMessageResponse()
            : base(Guid.NewGuid(), string.Empty, DateTimeOffset.Now)
        {
        }

        /// <summary>
        /// Constructor for DuplicateEmailMessageResponse.
        /// </summary>
        /// <param name="correlationId">Corelation ID.</param>
        /// <param name="messageId">Message ID.</param>
        /// <param name="conversationList">List of converation ids.</param>
        public DuplicateEmailMessageResponse(Guid correlationId, string messageId, 
            System.Collections.Generic.Dictionary<string, Guid> conversationList)
            : base(correlationId, messageId, DateTimeOffset.Now)
        {
            // Keyed by string and mapping to conversation IDs; stored as given, so it may be null
            // when the caller passes null.
            ConversationList = conversationList;
        }

        /// <summary>
        /// List of conversation Ids.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, Guid> ConversationList { get; set; }
    }
    #endregion

    #region GetLastChatQueue
    /// <summary>
    /// The request for GetLastChatQueue.
    /// </summary>
    [Serializable]
    public class LastChatQueueRequest : ServiceBusMessageRequest
    {
        /// <summary>
        /// Constructor for LastChatQueue.
        /// </summary>
        /// <param name="messageID">Unique message ID.</param>
        /// <param name="mediaType">Type of media.</param>
        public LastChatQueueRequest(string messageID, MediaType mediaType)
            : base(messageID, DateTimeOffset.Now)
        {
            // The event time is always the local clock at construction.
            MediaType = mediaType;
        }

        /// <summary>
        /// Type of media.
        /// </summary>
        public MediaType MediaType { get; set; }
    }
    #endregion

    #region LastChatQueue Response
    /// <summary>
    /// The response returned by LastChatQueue.
    /// </summary>
    [Serializable]
    public class LastChatQueueResponse : ServiceBusMessageResponse
    {
        /// <summary>
        /// Constructor for LastChatQueueResponse.
        /// </summary>
        public LastChatQueueResponse()
            : base(Guid.NewGuid(), string.Empty, DateTimeOffset.Now)
        {
        }

        /// <summary>
        /// Constructor for LastChatQueueResponse.
        /// </summary>
        /// <param name="correlationId">Corelation ID.</param>
        /// <param name="messageId">Message ID.</param>
        /// <param name="lastQueueId">last queue id.</param>
        public LastChatQueueResponse(Guid correlationId, string messageId,
            Guid lastQueueId)
            : base(correlationId, messageId, DateTimeOffset.Now)
        {
            // LastQueueId is left as Guid.Empty when the parameterless constructor is used.
            LastQueueId = lastQueueId;
        }

        /// <summary>
        /// Id of the last queue for the chat.
        /// </summary>
        public Guid LastQueueId { get; set; }
    }
    #endregion

    #region ValidateEmailConversation
    /// <summary>
    /// The request for ValidateEmailConversation.
    /// </summary>
    [Serializable]
    public class ValidateEmailConversationRequest : ServiceBusMessageRequest
    {
        /// <summary>
        /// Constructor for ValidateEmailConversation.
        /// </summary>
        /// <param name="messageId">Unique ID for the transcript.</param>
        /// <param name="eventTime">Timestamp</param>
        /// <param name="validateState"></param>
        public ValidateEmailConversationRequest(string messageId, bool validateState, DateTimeOffset eventTime)
            : base(messageId, eventTime)
        { 
            // The two-argument overload passes false here.
            ValidateState = validateState;
        }

        /// <summary>
        /// Constructor for ValidateEmailConversation.
        /// </summary>
        /// <param name="messageId">Unique ID for the transcript.</param>
        /// <param name="eventTime">Timestamp</param>
        public ValidateEmailConversationRequest(string messageId, DateTimeOffset eventTime)
            : this(messageId, false, eventTime)
        {
        }

        /// <summary>
        /// Defaults to false when the shorter constructor is used.
        /// </summary>
        public bool ValidateState { get; set; }
    }
    #endregion

    #region  ValidateEmailConversation Resposne
    /// <summary>
    /// The response for ValidateEmailConversation.
    /// </summary>
    [Serializable]
    public class ValidateEmailConversationResponse : ServiceBusMessageResponse
    {
        /// <summary>
        /// Constructor for ValidateEmailConversationResponse.
        /// </summary>
        public ValidateEmailConversationResponse()
            : base(Guid.NewGuid(), string.Empty, DateTimeOffset.Now)
        {
        }

        /// <summary>
        /// Constructor for ValidateEmailConversationResponse.
        /// </summary>
        /// <param name="correlationId">Corelation ID.</param>
        /// <param name="messageId">Message ID.</param>
        public ValidateEmailConversationResponse(Guid correlationId, string messageId)
            : base(correlationId, messageId, DateTimeOffset.Now)
        {
        }
    }
    #endregion

    #region StoreChat
    /// <summary>
    /// The request for StoreChat.
    /// </summary>
    [Serializable]
    public class StoreChatRequest : ServiceBusMessageRequest
    {
        /// <summary>
        /// Constructor for StoreChat.
        /// </summary>
        /// <param name="messageID">Unique ID for the transcript.</param>
        /// <param name="roomName">Name of the room.</param>
        /// <param name="mediaType">media type of the message.</param>
        /// <param name="queueId">Queue ID for the conversation.</param>
        /// <param name="topic">Topic line for the email conversation.</param>
        /// <param name="fromName">Name of the sender.</param>
        /// <param name="customerEmail">Email address of the customer</param>
        /// <param name="toName">Name of the receiver.</param>
        public StoreChatRequest(string messageID, string roomName, 
            MediaType mediaType, Guid queueId, string topic, string fromName,
            string customerEmail, string toName)
            : base(messageID, DateTimeOffset.Now)
        {
            // FolderName, FailedRouteReason and Body are not set here and must be assigned after
            // construction.
            RoomName = roomName;
            MediaType = mediaType;
            QueueId = queueId;
            Topic = topic;
            FromName = fromName;
            CustomerEmail = customerEmail;
            ToName = toName;
        }

        /// <summary>
        /// Name of the room.
        /// </summary>
        public string RoomName { get; set; }

        /// <summary>
        /// Media type of the message.
        /// </summary>
        public MediaType MediaType { get; set; }

        /// <summary>
        /// Queue ID for the conversation.
        /// </summary>
        public Guid QueueId { get; set; }

        /// <summary>
        /// Topic for the email conversation.
        /// </summary>
        public string Topic { get; set; }

        /// <summary>
        /// Name of the sender for the transcript.
        /// </summary>
        public string FromName { get; set; }

        /// <summary>
        /// Email of the customer.
        /// </summary>
        public string CustomerEmail { get; set; }

        /// <summary>
        /// Name of the receiver of the transcript.
        /// </summary>
        public string ToName { get; set; }

        /// <summary>
        /// Folder, where the conversation needs to be saved.
        /// </summary>
        public FolderNames FolderName { get; set; }

        /// <summary>
        /// Failed route reason code
        /// </summary>
        public FailedRouteReason? FailedRouteReason { get; set; }

        /// <summary>
        /// Body of the conversation
        /// </summary>
        public string Body
        {
            get;
            set;
        }
    }
    #endregion

    #region StoreChat Response
    /// <summary>
    /// The response returned by StoreChat.
    /// </summary>
    [Serializable]
    public class StoreChatResponse : ServiceBusMessageResponse
    {
        /// <summary>
        /// Constructor for StoreChatResponse.
        /// </summary>
        public StoreChatResponse()
            : base(Guid.NewGuid(), string.Empty, DateTimeOffset.Now)
        {
        }

        /// <summary>
        /// Constructor for StoreChatResponse.
        /// </summary>
        /// <param name="correlationId">Corelation ID.</param>
        /// <param name="messageId">Message ID.</param>
        public StoreChatResponse(Guid correlationId, string messageId)
            : base(correlationId, messageId, DateTimeOffset.Now)
        {
        }
    }
    #endregion

    #region SearchStorageSetFolder
    /// <summary>
    /// The message to set folder for searching transcript file.
    /// </summary>
    [Serializable]
    public class SearchStorageSetFolder : ServiceBusMessage
    {
        /// <summary>
        /// Constructor for SearchStorageSetFolder.
        /// </summary>
        /// <param name="messageID">Unique ID for the transcript.</param>
        /// <param name="folderName">Name of the folder were we have to search for the transcript.</param>
        public SearchStorageSetFolder(
            string messageID, FolderNames folderName)
            :this(messageID, folderName, FailedRouteReason.None)
        {
        }

        /// <summary>
        /// Constructor for SearchStorageSetFolder.
        /// </summary>
        /// <param name="messageID">Unique ID for the transcript.</param>
        /// <param name="folderName">Name of the folder were we have to search for the transcript.</param>
        /// <param name="failedRouteReason">Indicates the reason of search transcript in failed route folder.</param>
        public SearchStorageSetFolder(
            string messageID, FolderNames folderName, FailedRouteReason failedRouteReason)
            : base(messageID, DateTimeOffset.Now)
        {
            // The shorter constructor passes FailedRouteReason.None, so this property
            // always holds a value, unlike the nullable one on SaveTranscript.
            FolderName = folderName;
            FailedRouteReason = failedRouteReason;
        }

        /// <summary>
        /// Name of the folder.
        /// </summary>
        public FolderNames FolderName { get; set; }

        /// <summary>
        /// Failed route reason code
        /// </summary>
        public FailedRouteReason FailedRouteReason { get; set; }
    }

    #endregion

    #region ActiveChatConversations
    /// <summary>
    /// List of active chat conversations
    /// </summary>
    [Serializable]
    public class ActiveChatConversations : ServiceBusMessage
    {
        /// <summary>
        /// Cotr
        /// </summary>
        /// <param name="messageID">messageID</param>
        /// <param name="activeConversations">activeConversations</param>
        public ActiveChatConversations(string messageID, System.Collections.Generic.IEnumerable<string> activeConversations)
            : base(messageID, DateTimeOffset.Now)
        {
            // The sequence is stored as given and may be enumerated lazily by readers, so a
            // deferred query would be evaluated at that later point.
            ActiveConversations = activeConversations;
        }

        /// <summary>
        /// List of RoommName for the current chat sessions
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> ActiveConversations { get; set; }
    }
    #endregion

    #region AllChatConversations
    /// <summary>
    /// List of all chat conversations
    /// </summary>
    [Serializable]
    public class AllChatConversations : ActiveChatConversations
    {
        /// <summary>
        /// Cotr
        /// </summary>
        /// <param name="messageID">messageID</param>
        /// <param name="allConversations">allConversations</param>
        public AllChatConversations(string messageID, System.Collections.Generic.IEnumerable<string> allConversations)
            : base(messageID, allConversations)
        {
        }
    }
    #endregion

    #region SetAccountCode
    /// <summary>
    /// Sets an account code for an employee's interaction.
    /// </summary>
    [Serializable]
    public class SetAccountCode : ServiceBusMessage
    {
        /// <summary>
        /// Account code to apply.
        /// </summary>
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// Employee the code applies to.
        /// </summary>
        public Guid EmployeePkey
        {
            get;
            set;
        }

        /// <summary>
        /// The event time is supplied by the caller.
        /// </summary>
        public SetAccountCode(string messageID, DateTimeOffset eventTime, string mediaSpecificInfo, string code, Guid employeePkey) : base(messageID, eventTime)
        {
            MediaSpecificInfo = mediaSpecificInfo;
            Code = code;
            EmployeePkey = employeePkey;

        }
    }
    #endregion

    #region AuditEmailConversations
    /// <summary>
    /// Message indicating that there are conversations which are not present
    /// </summary>
    [Serializable]
    public class AuditEmailConversations : ServiceBusMessage
    {
        /// <summary>
        /// A fresh GUID string is used as the message ID, so every instance has a different ID.
        /// </summary>
        public AuditEmailConversations(System.Collections.Generic.List<string> knownConversations)
            : base(Guid.NewGuid().ToString(), DateTimeOffset.Now)
        {
            KnownConversations = knownConversations;
        }

        /// <summary>
        /// The list is stored as given, without copying or a null check.
        /// </summary>
        public System.Collections.Generic.List<string> KnownConversations
        {
            get;
            set;
        }
    }
    #endregion

    #region AuditOpenMediaConversation
    /// <summary>
    /// Message indicating that there are conversations which are not present
    /// </summary>
    [Serializable]
    public class AuditOpenMediaConversations : ServiceBusMessage
    {
        /// <summary>
        /// A fresh GUID string is used as the message ID, so every instance has a different ID.
        /// </summary>
        public AuditOpenMediaConversations(System.Collections.Generic.List<string> knownConversations)
            : base(Guid.NewGuid().ToString(), DateTimeOffset.Now)
        {
            KnownConversations = knownConversations;
        }

        /// <summary>
        /// The list is stored as given, without copying or a null check.
        /// </summary>
        public System.Collections.Generic.List<string> KnownConversations
        {
            get;
            set;
        }
    }
    #endregion


    #region OutboundSmsMessage
    /// <summary>
    /// Used for sending an SMS to a customer
    /// </summary>
    [Serializable]
    public class OutboundSmsMessage : ServiceBusMessage
    {
        /// <summary>
        /// A fresh GUID string is used as the message ID and the local clock as event time; the
        /// numbers are not checked here.
        /// </summary>
        public OutboundSmsMessage(string from, string to, string content)
            : base(Guid.NewGuid().ToString(), DateTimeOffset.Now)
        {
            From = from;
            To = to;
            Content = content;
        }

        /// <summary>
        /// Sending Number
        /// </summary>
        public string From
        {
            get;
            set;
        }

        /// <summary>
        /// Receiving Number (to check validity call IsValidLocalNumber)
        /// </summary>
        public string To
        {
            get;
            set;
        }

        /// <summary>
        /// Content of the message
        /// </summary>
        public string Content
        {
            get;
            set;
        }
    }
    #endregion
}
