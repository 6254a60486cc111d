using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;
using Elderix.RenvoVik.Models;
using jaltaRen.Application.Data.RealTime.Statistics;

namespace Elderix.RenvoVik.Services
{
/// <summary>
/// Live agent, employee, extension, queue and conversation state, plus publishing of conversation
/// changes to clients.
/// </summary>
public interface IStatistics
{
    //AGENT STATES

    /// <summary>
    /// Retrieves the state for the specified agent.
    /// </summary>
    /// <param name="agentId">The agent in question.</param>
    /// <returns>Null if not found otherwise the <see cref="AgentState"/></returns>
    AgentState GetAgentState(Guid agentId);

    /// <summary>
    /// Retrieves the state for a voice agent identified by dialable.
    /// </summary>
    /// <param name="dialable">The agent's dialable.</param>
    /// <returns>Null if not found otherwise the <see cref="AgentState"/></returns>
    AgentState GetVoiceAgentState(string dialable);

    /// <summary>
    /// Retrieves the states for the specified agents.
    /// </summary>
    /// <param name="agentIds">The agents in question.</param>
    /// <returns>An enumerable of <see cref="AgentState"/> objects or an empty set.</returns>
    IEnumerable<AgentState> GetAgentStates(IEnumerable<Guid> agentIds);

    //EMPLOYEE STATES

    /// <summary>
    /// Retrieves the state for the specified employee.
    /// </summary>
    /// <param name="employeeId">The employee in question.</param>
    /// <returns>Null if not found otherwise the <see cref="EmployeeState"/></returns> 
    EmployeeState GetEmployeeState(Guid employeeId);

    /// <summary>
    /// Retrieves the states of the specified employees.
    /// </summary>
    /// <param name="employeeIds">The employees in question</param>
    /// <returns>An enumerable of <see cref="EmployeeState"/> objects or an empty set.</returns>
    IEnumerable<EmployeeState> GetEmployeeStates(IEnumerable<Guid> employeeIds);

    /// <summary>
    /// Monitors Employee State.
    /// </summary>
    /// <param name="employeeId">The employee id to observe.</param>
    /// <returns>An observable of <see cref="EmployeeState"/></returns>
    IObservable<EmployeeState> ObserveEmployeeState(Guid employeeId);

    //EXTENSION STATES

    /// <summary>
    /// Retrieves the state for the specified dialable.
    /// </summary>
    /// <param name="dialable">The dialable associated with the extension.</param>
    /// <returns>Null if not found..</returns>
    ExtensionState GetExtensionState(string dialable);

    /// <summary>
    /// Retrieves the state for the specified extension by its identifier
    /// </summary>
    /// <param name="extensionId">The extension in question.</param>
    /// <returns>Null if not found otherwise the <see cref="ExtensionState"/></returns> 
    ExtensionState GetExtensionState(Guid extensionId);

    /// <summary>
    /// Retrieves the states of the specified extensions.
    /// </summary>
    /// <param name="extensionIds">The extension in question.</param>
    /// <returns>An enumerable of <see cref="ExtensionState"/> objects or an empty set.</returns>
    IEnumerable<ExtensionState> GetExtensionStates(IEnumerable<Guid> extensionIds);

    //QUEUE GROUP STATES

    /// <summary>
    /// Retrieves the state for the specified queue group.
    /// </summary>
    /// <param name="queueGroupId">The queue group in question.</param>
    /// <returns>Null if not found otherwise the <see cref="QueueGroupState"/></returns>
    QueueGroupState GetQueueGroupState(Guid queueGroupId);

    /// <summary>
    /// Retrieves the states for the specified queue groups.
    /// </summary>
    /// <param name="queueGroupIds">The queue groups in question.</param>
    /// <returns>An enumerable of <see cref="QueueGroupState"/> objects or an empty set.</returns>
    IEnumerable<QueueGroupState> GetQueueGroupStates(IEnumerable<Guid> queueGroupIds);

    //QUEUE STATES

    /// <summary>
    /// Retrieves the state for the specified queue.
    /// </summary>
    /// <param name="queueId">The queue in question.</param>
    /// <returns>Null if not found otherwise the <see cref="QueueState"/></returns>
    QueueState GetQueueState(Guid queueId);

    /// <summary>
    /// Retrieves the states for the specified queues.
    /// </summary>
    /// <param name="queueIds">The queues in question.</param>
    /// <returns>An enumerable of <see cref="QueueState"/> objects or an empty set.</returns>
    IEnumerable<QueueState> GetQueueStates(IEnumerable<Guid> queueIds);

    /// <summary>
    /// Retrieves the states for all queues.
    /// </summary>
    /// <returns>An enumerable of <see cref="QueueState"/> objects or an empty set.</returns>
    IEnumerable<QueueState> GetAllQueueStates();

    /// <summary>
    /// Retrieves the states for all ivrEndpoints.
    /// </summary>
    /// <returns>An enumerable of <see cref="IvrEndpointState"/> objects or an empty set.</returns>
    IEnumerable<IvrEndpointState> GetIvrConversations();

    /// <summary>
    /// Gets the specified <see cref="QueuedConversation" /> by its <paramref name="conversationId" /> if queued, otherwise null.
    /// </summary>
    /// <param name="conversationId">The conversation identifier</param>
    /// <returns>The specified <see cref="QueuedConversation" /> or null</returns>
    QueuedConversation GetQueuedConversation(string conversationId);

    /// <summary>
    /// Retrieves the states for the specified conversations.
    /// </summary>
    /// <param name="conversationIds">The conversations in question.</param>
    /// <returns>An enumerable of <see cref="QueuedConversation"/> objects or an empty set.</returns>
    IEnumerable<QueuedConversation> GetQueuedConversations(IEnumerable<string> conversationIds);

    /// <summary>
    /// Gets the specified <see cref="QueuedConversation" />s by its <paramref name="queueId" /> if queued, otherwise an empty enumerable.
    /// </summary>
    /// <param name="queueId">The queue identifier</param>
    /// <returns>The specified <see cref="QueuedConversation" />s or an empty enumerable</returns>
    IEnumerable<QueuedConversation> GetQueuedConversations(Guid queueId);

    /// <summary>
    /// Gets the specified <see cref="QueuedConversation" />s by its <paramref name="queueIds" /> if queued, otherwise an empty enumerable.
    /// </summary>
    /// <param name="queueIds">The queue identifiers</param>
    /// <returns>The specified <see cref="QueuedConversation" />s or an empty enumerable</returns>
    IEnumerable<QueuedConversation> GetQueuedConversations(IEnumerable<Guid> queueIds);

    /// <summary>
    /// Gets all queued conversations.
    /// </summary>
    /// <returns>All queued conversations or an empty enumerable</returns>
    IEnumerable<QueuedConversation> GetQueuedConversations();

    /// <summary>
    /// Gets the specified <see cref="AcdConversation" /> by its <paramref name="conversationId" /> and <paramref name="employeeId" />
    /// </summary>
    /// <param name="conversationId">The conversation identifier.</param>
    /// <param name="employeeId">The employee identifier.</param>
    /// <returns>The specified <see cref="AcdConversation"/> or null.</returns>
    AcdConversation GetAcdConversation(string conversationId, Guid employeeId);

    /// <summary>
    /// Gets all the acd conversations.
    /// </summary>
    /// <returns>An enumerable of <see cref="AcdConversation">AcdConversations</see> or an empty enumerable</returns>
    IEnumerable<AcdConversation> GetAcdConversations();
    
    /// <summary>
    /// Gets all the specified <see cref="AcdConversation" /> by their <paramref name="conversationIds"/>.
    /// </summary>
    /// <param name="conversationIds">The conversation identifiers</param>
    /// <returns>An enumerable of <see cref="AcdConversation">AcdConversations</see> or an empty enumerable</returns>
    IEnumerable<AcdConversation> GetAcdConversations(IEnumerable<string> conversationIds);

    /// <summary>
    /// Gets all the acd conversations for an <paramref name="employeeId"/>.
    /// </summary>
    /// <param name="employeeId">The employee identifiers</param>
    /// <returns>All the <see cref="AcdConversation"> for this employee</see> or an empty enumerable</returns>
    IEnumerable<AcdConversation> GetEmployeeAcdConversations(Guid employeeId);

    /// <summary>
    /// Gets all the agent state for an <paramref name="employeeId"/>
    /// </summary>
    /// <param name="employeeId">The employee identifiers</param>
    /// <returns>All the <see cref="AgentState">agent states for this employee</see> or an empty enumerable</returns>
    IEnumerable<AgentState> GetAgentStatesForEmployee(Guid employeeId);

    /// <summary>
    /// Publishes to a specific agents conversation channel.
    /// </summary>
    /// <param name="conversations">The conversations to publish.</param>
    /// <param name="employeeId">Employee Identifier.</param>
    void PublishConversationUpdates(IEnumerable<ConversationModel> conversations, string employeeId = null);

    /// <summary>
    /// Publishes a conversation removed from a specific agents conversation and from the acd and queued conversations.
    /// Also publishes a conversation status removed.
    /// </summary>
    /// <param name="agentId">The agent id.</param>
    /// <param name="conversationIds">The conversation ids.</param>
    /// <param name="employeeId">Employee Identifier.</param>
    void PublishConversationRemoved(string agentId, IEnumerable<string> conversationIds, string employeeId = null);

    /// <summary>
    /// Tells the agent's clients that the listed case follow-dalsalor are gone; employeeId is optional,
    /// as in the other publish calls.
    /// </summary>
    void PublishCaseFollowUpRemoved(string agentId, IEnumerable<string> caseIds, string employeeId = null);

    //MEDIA SERVER

    /// <summary>
    /// Retrieves the most recent time each media server reported a response.
    /// </summary>
    /// <returns>A dictionary entry for each media server site and its associated server time.
    /// NOTE: This time is in UTC</returns>
    IDictionary<Guid, DateTime> GetMediaServerTimes();

    /// <summary>
    /// Retrieves the most recent time a specific media server reported a response.
    /// </summary>
    /// <returns>A dictionary containing the specified media server site and its associated server time.
    /// NOTE: This time is in UTC</returns>
    IDictionary<Guid, DateTime> GetMediaServerTimes(Guid siteRefId);

    /// <summary>
    /// Retrieves the reserved and available contact counts.
    /// </summary>
    /// <returns>The current counts for agent reservation.</returns>
    ConcurrentAgentState GetConcurrentAgentState();

    /// <summary>
    /// Reports whether a voice license is available; the next member does the same for multimedia.
    /// </summary>
    bool IsVoiceLicenseAvailable();

    bool IsMultimediaLicenseAvailable();

    //PRESENCE STATE
    Presentity GetPresenceForEmployee(Guid employeeId);
    /// <summary>
    /// Presence is looked up by entity id, and the result type is shared by employees, queues and
    /// extensions.
    /// </summary>
    Presentity GetPresenceForQueue(Guid queueId);
    /// <summary>
    /// Presence for an extension, looked up by its Guid rather than by dialable.
    /// </summary>
    Presentity GetPresenceForExtension(Guid extensionId);
    /// <summary>
    /// Subscribes a SignalR connection to live updates for one device; it should be paired with
    /// RemoveMonitor for the same connection and device.
    /// </summary>
    Task AddMonitor<TStreamType, THubType>(ClaimsIdentity user, string connectionId, Guid deviceId) where THubType : IHub;
    /// <summary>
    /// Unsubscribes the connection from that device's stream.
    /// </summary>
    Task RemoveMonitor<TStreamType, THubType>(ClaimsIdentity user, string connectionId, Guid deviceId) where THubType : IHub;
    /// <summary>
    /// Releases the subscriptions this service holds.
    /// </summary>
    void Dispose();
}
}
