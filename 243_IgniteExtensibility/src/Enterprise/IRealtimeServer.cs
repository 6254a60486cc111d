using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.HttpClient;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;

namespace Ignite.Extensibility.Enterprise
{
    /// <summary>
    /// Real-time command and monitoring surface for agents, queues and conversations; it also
    /// carries connection lifecycle through IServerConnection and must be disposed by its owner.
    /// </summary>
    public interface IRealtimeServer : IServerConnection, IDisposable
    {
        /// <summary>
        /// The agent and group IDs are passed as given; an empty group list leaves nothing to join
        /// or leave.
        /// </summary>
        Task<CommandResult> JoinAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups);
        Task<CommandResult> LeaveAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups);
        Task<CommandResult> SetAgentMakeBusy(Guid agentId, Guid makeBusyId);
        Task<CommandResult> RemoveAgentMakeBusy(Guid agentId);
        Task<CommandResult> SetAgentDoNotDisturb(Guid agentId, Guid dndReasonId);
        Task<CommandResult> RemoveAgentDoNotDisturb(Guid agentId);
        /// <summary>
        /// Login and Logout take an agent ID, while LoginCommand and LogoutCommand take an employee
        /// ID; the two are different keys and must not be swapped.
        /// </summary>
        Task<CommandResult> Login(Guid agentId);

        /// <summary>
        /// Unlike Login, this returns the raw HttpResponse, so the caller must read the status
        /// itself.
        /// </summary>
        Task<HttpResponse> LoginCommand(Guid employeeId);
        Task<CommandResult> Logout(Guid agentId);
        Task<CommandResult> LogoutCommand(Guid employeeId);

        /// <summary>
        /// The returned collection is observable, so callers bind to it and see state changes as
        /// they arrive rather than polling.
        /// </summary>
        IObservableCollection<EmployeeState> MonitorEmployees(IEnumerable<Guid> employeeIds);

        /// <summary>
        /// Monitors the given agent IDs for AcdConversations.
        /// </summary>
        /// <param name="agentIds"></param>
        /// <returns></returns>
        IObservableCollection<AcdConversation> MonitorAcdConversations(IEnumerable<Guid> agentIds);

        /// <summary>
        /// Gets the Realtime API Uri for the given NodeType and Command parameters
        /// </summary>
        /// <param name="mediaType"></param>
        /// <param name="command"></param>
        /// <param name="itemId"></param>
        /// <param name="monthDate"></param>
        /// <returns></returns>
        Uri GetUri(NodeTypes mediaType, CommandType command, string itemId, string monthDate = "");
        /// <summary>
        /// Preview, accept and work-timer URIs are built per conversation; accept needs the ACD
        /// form of the conversation.
        /// </summary>
        Uri GetPreviewUriFor(Conversation conversation);
        Uri GetAcceptUriFor(AcdConversation conversation);
        Uri GetWorkTimerPreviewUriFor(Conversation conversation);

        /// <summary>
        /// Creates a Draft email conversation. Returns the ConversationId on successful creation of the draft conversation
        /// </summary>
        /// <returns></returns>
        Task<HttpResponse> CreateDraft();

        /// <summary>
        /// The caller supplies both the from and to numbers; nothing here picks a default sender.
        /// </summary>
        Task<HttpResponse> SendSms(string from, string to, string message);

        /// <summary>
        /// Performs an outbound call from the agent to some 3id
        /// </summary>
        /// <param name="to"></param>
        /// <param name="relatedConversationId"></param>
        /// <returns></returns>
        Task<HttpResponse> AgentOutboundCall(string to, string relatedConversationId);

        /// <summary>
        /// The emailAcceptType string is passed through, the same as the optional argument on
        /// Accept.
        /// </summary>
        Task<HttpResponse> AcceptRetry(Conversation conversation, string emailAcceptType);
        /// <summary>
        /// The digits string is sent for an ACD conversation only.
        /// </summary>
        Task<CommandResult> Dtmf(AcdConversation conversation, string digits);

        /// <summary>
        /// Requests the prompts to play the recording for the agent
        /// </summary>
        /// <param name="recordingName"></param>
        /// <param name="isDefaultRecording"></param>
        void RequestAgentGreeting(string recordingName, bool isDefaultRecording);

        /// <summary>
        /// Returns the utility URI for downloading the prompt
        /// </summary>
        /// <returns></returns>
        Uri GetDownloadPromptUri();

        /// <summary>
        /// Returns a CommandResult indicating the fate of the send
        /// </summary>
        /// <param name="conversation"></param>
        /// <param name="emailAcceptType"></param>
        /// <returns></returns>
        Task<CommandResult> Accept(Conversation conversation, string emailAcceptType = "");

        /// <summary>
        /// Each conversation command below returns a CommandResult; callers must check it, because
        /// a failed command does not throw by contract.
        /// </summary>
        Task<CommandResult> JunkConversation(Conversation conversation);

        Task<CommandResult> DiscardDraftConversation(Conversation conversation);

        Task<CommandResult> DiscardForwardDraftConversation(Conversation conversation);

        Task<CommandResult> DeclineConversation(Conversation conversation);

        Task<CommandResult> NoReplyNeededFor(Conversation conversation);

        Task<CommandResult> TagCategoryConversation(Conversation conversation, string category);

        /// <summary>
        /// Property name, value and action type are free strings, so a misspelt name is not caught
        /// at compile time.
        /// </summary>
        Task<CommandResult> ChangeMediaProperty(Conversation conversation, string propertyToChange, string propertyValue, string actionType);

        /// <summary>
        /// Pick works on a queued conversation, before it is assigned, unlike Accept, which takes
        /// an offered one.
        /// </summary>
        Task<CommandResult> PickConversation(QueuedConversation conversation);

        Task<CommandResult> HoldConversation(Conversation conversation);

        Task<CommandResult> RemoveHoldConversation(Conversation conversation);

        Task<CommandResult> EnterAccountCode(AcdConversation conversation, Guid accountCodeId);

        Task<CommandResult> EnterClassificationCode(AcdConversation conversation, Guid classificationCodeId);

        Task<CommandResult> CancelWorkTimer();

        /// <summary>
        /// The destination is typed object; its expected shape depends on destinationType.
        /// </summary>
        Task<CommandResult> TransferConversation(Conversation conversation, TransferDestinationType destinationType, object destination);

        Task<CommandResult> EndConversation(AcdConversation conversation);
        /// <summary>
        /// Invite, CancelInvite and CreateOutboundSMS return raw HttpResponse rather than
        /// CommandResult.
        /// </summary>
        Task<HttpResponse> Invite(AcdConversation conversation, List<string> invitees);
        Task<HttpResponse> CancelInvite(AcdConversation conversation);
        Task<HttpResponse> CreateOutboundSMS(string from, string to, string message);

        /// <summary>
        /// Check this before offering a command for a conversation, so unsupported media do not
        /// show that action.
        /// </summary>
        bool IsSupportedMediaOperation(CommandType command, Conversation conversation);

        /// <summary>
        /// Performs an outbound agent consultation call from the agent to another agent
        /// </summary>
        /// <param name="conversation"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        Task<CommandResult> AgentConsultationCall(AcdConversation conversation, Guid to);

        /// <summary>
        /// Returns a flag, not a task, so it is expected to be answered from local state.
        /// </summary>
        bool GetOnDemandIVQSetting();

        /// <summary>
        /// Add, Remove and Release are separate steps; a monitor that is removed but never released
        /// may keep its resources.
        /// </summary>
        void AddMonitor(IRealtimeDeviceMonitor monitor);

        void RemoveMonitor(IRealtimeDeviceMonitor monitor);

        void ReleaseMonitor(IRealtimeDeviceMonitor monitor);

        /// <summary>
        /// Each Monitor call returns a live collection for the given IDs; the Add/Remove methods
        /// below adjust single IDs.
        /// </summary>
        IObservableCollection<AgentState> MonitorAgents(IEnumerable<Guid> ids);

        IObservableCollection<AgentGroupState> MonitorAgentGroups(IEnumerable<Guid> ids);

        IObservableCollection<QueueState> MonitorQueues(IEnumerable<Guid> ids);

        IObservableCollection<QueueGroupState> MonitorQueueGroups(IEnumerable<Guid> ids);
        /// <summary>
        /// Add and remove by single ID; pair every Add with a Remove so monitoring stops.
        /// </summary>
        void AddEmployeeMonitor(Guid id);

        void RemoveEmployeeMonitor(Guid id);

        void AddAgentMonitor(Guid id);

        void RemoveAgentMonitor(Guid id);

        void AddAgentGroupMonitor(Guid id);

        void RemoveAgentGroupMonitor(Guid id);

        void AddQueueMonitor(Guid id);

        void RemoveQueueMonitor(Guid id);

        void AddQueueGroupMonitor(Guid id);

        void RemoveQueueGroupMonitor(Guid id);

        void AddAcdConversationMonitor(Guid id);

        void RemoveAcdConversationMonitor(Guid id);

        /// <summary>
        /// The related conversation ID is a string here, not a Guid like most other IDs in this
        /// interface.
        /// </summary>
        Task<HttpResponse> RequestHelp(string supervisorDn, string relatedConversationID);

        /// <summary>
        /// Converts server times for display; StoreServerTimeZoneId is expected to have run first
        /// so the server zone is known.
        /// </summary>
        DateTime ConvertToClientTime(DateTime dateTime);

        /// <summary>
        /// Retrieves current time zone id of the server and stores it
        /// </summary>
        void StoreServerTimeZoneId();
    }
}
