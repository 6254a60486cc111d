/*
 * Defines the outcome codes, the command kinds and the contract for issuing agent and conversation
 * commands. Most commands are asynchronous and report a CommandResult, while some return the
 * HttpResponse itself for the caller to read. Synchronous helpers check whether an operation is
 * supported for a conversation, validate external transfer destinations, and build command URIs
 * from a media server node type, a CommandType, a conversation id and an employee id.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using jaltaRen.Lookup;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.Common.HttpClient;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Application.Data.RealTime.Statistics;

namespace jaltaRen.Application.Data.RealTime.Commands
{
    /// <summary>
    /// Members take implicit values from zero, so default(CommandResult) is Unknown and Success is
    /// 2. A nonzero result is not by itself a success, and inserting a member shifts the value of
    /// every member after it.
    /// </summary>
    public enum CommandResult
    {
        Unknown,
        Fail,
        Success,
        Timeout,
        InvalidTransferDestination,
        InvalidExternalDestination,
        InvalidParameters,
        ServerRejection,
    }

    /// <summary>
    /// Values are implicit from Login = 0 in declaration order, so Logout is 1 and RetryEmail, the
    /// last member, is 52. Adding a member anywhere but the end renumbers the members after it.
    /// </summary>
    public enum CommandType
    {
        Login,
        Logout,
        RequestAgentGreeting,
        DownloadPrompt,
        Originate,
        PreviewTemplate,
        ReplyTemplate,
        WorkTimerPreviewTemplate,
        SupervisorPreviewTemplate,
        Accept,
        JunkAcd,
        JunkQueued,
        NoReplyAcd,
        NoReplyQueued,
        Decline,
        Hold,
        RemoveHold,
        Pick,
        End,
        TransferAcd,
        TransferQueued,
        TransferInbound,
        EnterAccountCode,
        EnterClassificationCode,
        NoReplyOrJunkMutlipleQueued,
        ConferenceAction,
        Invite,
        Dtmf,
        Cancel,
        ConsultationCall,
        SwapHold,
        TagCategory,
        ChangeProperty,
        CreateDraft,
        NewDraft,
        InboxDraft,
        ForwardDraft,
        DiscardDraft,
        DiscardForwardDraft,
        Forward,
        Retry,
        CreateOutbound,
        JunkInbound,
        NoReplyInbound,
        Disconnect,
        DisplayRecord,
        ReplyLater,
        RetrieveHeld,
        LoadDraftEditor,
        LoadForwardDraftEditor,
        LoadInboxDraftEditor,
        LoadPreview,
        RetryEmail,
    }

    public interface ICommandController
    {
        /// <summary>
        /// Takes the base Conversation, so ACD and queued conversations can both be checked, and it
        /// returns at once because it is synchronous.
        /// </summary>
        bool IsSupportedOperation(CommandType commandType, Conversation conversation);

        /// <summary>
        /// One of eight members, with AcceptRetry, Invite, LoginCommand, Originate,
        /// CreateOutboundSMS, GetServerTimeZone and Cancel, that return the HttpResponse rather
        /// than a CommandResult.
        /// </summary>
        Task<HttpResponse> CreateDraft(Guid employeeId);
        /// <summary>
        /// The conversation is named here by its start time, media id, dialable extension and
        /// conversation id rather than by a Conversation object.
        /// IDeviceControlHandler.AddConversationDetails takes the same values plus a separate
        /// global call id.
        /// </summary>
        Task<CommandResult> AddConversationDetails
            (DateTime startedTime, Guid mediaId, string extensionDialable, string conversationId, string variableName, string variableValue);
        /// <summary>
        /// emailAcceptType defaults to an empty string here, but AcceptRetry has no default, so its
        /// callers must pass the type.
        /// </summary>
        Task<CommandResult> Accept(AcdConversation conversation, Guid employeeId, string emailAcceptType = "");
        Task<HttpResponse> AcceptRetry(AcdConversation conversation, Guid employeeId, string emailAcceptType);
        Task<CommandResult> Decline(AcdConversation conversation, Guid employeeId);
        Task<CommandResult> EndConversation(AcdConversation conversation, Guid employeeId);
        Task<HttpResponse> Invite(AcdConversation conversation, Guid employeeId, List<string> invitees);
        Task<CommandResult> Dtmf(AcdConversation conversation, Guid employeeId, string dtmfDigit, DateTime lastTimeDigitPressed);
        Task<CommandResult> EnterAccountCode(AcdConversation conversation, Guid accountCodeId, Guid employeeId);
        Task<CommandResult> JoinAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups);
        Task<CommandResult> JunkConversation(Conversation conversation, Guid employeeId);
        Task<CommandResult> DiscardDraftConversation(Conversation conversation, Guid employeeId);
        Task<CommandResult> DiscardForwardDraftConversation(Conversation conversation, Guid employeeId);
        Task<CommandResult> LeaveAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups);
        /// <summary>
        /// Login and Logout take an agent id, while LoginCommand and LogoutCommand take an employee
        /// id. Extension and pin default to null here, as they do in
        /// IDeviceControlHandler.LoginAgent.
        /// </summary>
        Task<CommandResult> Login(Guid agentId, string extension = null, string pin = null);
        Task<CommandResult> LoginExternalAgent(Guid agentId);
        Task<HttpResponse> LoginCommand(Guid employeeId);
        Task<CommandResult> Logout(Guid agentId);
        Task<CommandResult> LogoutCommand(Guid employeeId);
        Task<CommandResult> NoReplyNeededFor(Conversation conversation, Guid employeeId);
        Task<CommandResult> PickConversation(QueuedConversation conversation, Guid employeeId);
        Task<CommandResult> PickConversation(QueuedConversation conversation, Guid employeeId, Guid agentId);
        /// <summary>
        /// caller defaults to null on this member and on the other make-busy and do-not-disturb
        /// members, and dndNotes also defaults to null on SetAgentDoNotDisturb.
        /// </summary>
        Task<CommandResult> RemoveAgentDoNotDisturb(Guid agentId, string caller = null);
        Task<CommandResult> RemoveAgentMakeBusy(Guid agentId, string caller = null);
        Task<CommandResult> RemoveHold(AcdConversation conversation, Guid employeeId);
        Task<CommandResult> TagCategory(Conversation conversation, Guid employeeId, string category);
        Task<CommandResult> ChangeMediaProperty(Conversation conversation, Guid employeeId, string propertyName, string propertyValue, string actionType);
        Task<CommandResult> SetAgentDoNotDisturb(Guid agentId, Guid dndId, string dndNotes = null, string caller = null);
        Task<CommandResult> SetAgentMakeBusy(Guid agentId, Guid makeBusyId, string caller = null);
        /// <summary>
        /// destination is typed object, so what it must hold depends on destinationType.
        /// IsExternalDestinationValid takes the same pair together with a node type, and
        /// impersonateId and loginRequest may be left null.
        /// </summary>
        Task<CommandResult> TransferConversation(Conversation conversation, Guid employeeId, TransferDestinationType destinationType, 
                                                 object destination, string impersonateId = null, LoginRequest loginRequest = null);
        Task<CommandResult> EnterClassificationCode(AcdConversation conversation, Guid employeeId, Guid classificationCodeId);
        Task<CommandResult> CancelWorkTimer(Guid employeeId);
        Task<CommandResult> Hold(AcdConversation conversation, Guid employeeId);
        Task<CommandResult> RequestAgentGreeting(Guid employeeId, string recordingName, bool isDefaultRecording);
        Task<HttpResponse> Originate(ConversationRequestType type, string to, string from, string subject, string relatedConversationId = null);
        Task<HttpResponse> CreateOutboundSMS(Guid employeeId, string to, string from, string message);
        Task<HttpResponse> GetServerTimeZone();

        bool IsExternalDestinationValid(NodeTypes nodeType, TransferDestinationType destinationType, object destination);
        /// <summary>
        /// monthDateReceived defaults to an empty string here and on the first GetPreviewUriFor and
        /// GetWorkTimerPreviewUriFor.
        /// </summary>
        Uri CreateUri(NodeTypes mediaServerType, CommandType command, string conversationId, Guid employeeId,
                      string monthDateReceived = "");
        Uri GetAcceptUriFor(AcdConversation conversation, Guid employeeId);
        Uri GetPreviewUriFor(Conversation conversation, Guid employeeId, string monthDateReceived = "");
        /// <summary>
        /// A call with only a conversation and an employee id binds to the string overload above
        /// and uses its empty default. Passing a Guid as the third argument selects this overload
        /// instead.
        /// </summary>
        Uri GetPreviewUriFor(Conversation conversation, Guid employeeId, Guid agentId);
        Uri GetWorkTimerPreviewUriFor(Conversation conversation, Guid employeeId, string monthDateReceived = "");

        Task<HttpResponse> Cancel(AcdConversation conversation, Guid employeeId);
        Task<CommandResult> ConsultationCall(AcdConversation conversation, Guid employeeId, Guid destination);
        Uri GetDownloadPromptUri();
        Task<CommandResult> NoReplyForMultipleQueuedConversations(List<QueuedConversation> conversations, Guid employeeId);
        Task<CommandResult> JunkForMultipleQueuedConversations(List<QueuedConversation> conversations, Guid employeeId);
    }
}
