/*
 * Exposes configuration to the routing services: observable collections of agents, employees,
 * queues, media servers, prompts, schedules and other entities, license and capacity flags, and
 * lookups. The lookups resolve agents, employees, extensions, queues, workflows and sites from
 * identifiers, dialable strings, SIP addresses or reporting numbers. Callers read the collections,
 * call the lookups, and subscribe to its events, whose argument types carry extension, voice queue
 * or workflow data.
 */
using Elderix.Routing.Common.Providers;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Elderix.Routing.Common.Configuration
{
    public interface IConfigProvider
    {
        IObservableEntityCache EntityCache { get; }
        /// <summary>
        /// Several collections share an element type, such as the many MediaServerBase and
        /// QueueBase lists, PromptRecordings with PromptTTS, and SmtpServers with
        /// EmailMediaSmtpServers, so the type alone does not tell which set a caller gets; choose
        /// by property.
        /// </summary>
        IObservableCollection<Agent> Agents { get; }
        IObservableCollection<Employee> Employees { get; }
        IObservableCollection<MediaServerBase> ChatMediaServers { get; }
        IObservableCollection<MediaServerBase> MediaServers { get; }
        IObservableCollection<MediaServerBase> SmsMediaServers { get; }
        IObservableCollection<SmsProvider> SmsProviders { get; }
        IObservableCollection<MediaServerBase> OpenMediaMediaServers { get; }
        IObservableCollection<QueueBase> ChatQueues { get; }
        IObservableCollection<QueueBase> SmsQueues { get; }
        IObservableCollection<QueueBase> Queues { get; }
        IObservableCollection<MediaServerBase> SIPMediaServers { get; }
        IObservableCollection<MediaServerBase> LyncMediaServers { get; }
        IObservableCollection<MediaServerBase> ElderixMediaServers { get; }
        IObservableCollection<Extension> Extensions { get; }
        IObservableCollection<COS> Cos { get; }
        IObservableCollection<Enterprise> Enterprise { get; }
        IObservableCollection<QueueBase> VoiceQueues { get; }
        IObservableCollection<AgentGroup> AgentGroups { get; }
        IObservableCollection<QueueGroup> QueueGroups { get; }
        IObservableCollection<HuntGroup> HuntGroups { get; }
        IObservableCollection<HuntGroupMember> HuntGroupMembers { get; }
        IObservableCollection<Callflow> Workflows { get; }
        IObservableCollection<Rules> Rules { get; }
        IObservableCollection<Subroutine> Subroutines { get; }
        IObservableCollection<QueueBase> EmailQueues { get; }
        IObservableCollection<MediaServerBase> EmailMediaServers { get; }
        IObservableCollection<MediaServerBase> OpenMediaServers { get; }
        IObservableCollection<QueueBase> OpenMediaQueues { get; }
        IObservableCollection<Prompt> Prompts { get; }
        IObservableCollection<PromptMember> PromptMembers { get; }
        IObservableCollection<PromptRecording> PromptRecordings { get; }
        IObservableCollection<PromptRecording> PromptTTS { get; }
        IObservableCollection<PreAnnounce> PreAnnounceRecordings { get; }
        IObservableCollection<Holiday> Holidays { get; }
        IObservableCollection<BusinessSchedule> BusinessSchedules { get; }
        IObservableCollection<CallVariable> CallVariables { get; }
        IObservableCollection<Endpoint> EndPoints { get; }
        IObservableCollection<Playlist> Playlists { get; }
        IObservableCollection<Song> Songs { get; }
        IObservableCollection<PlaylistMember> PlaylistMembers { get; }
        IObservableCollection<MakeBusyReason> MakeBusyReasons { get; }
        IObservableCollection<DNDReasonCode> DNDReasons { get; }
        IObservableCollection<SMTPServer> SmtpServers { get; }
        IObservableCollection<SMTPServer> EmailMediaSmtpServers { get; }
        IObservableCollection<Sites> Sites { get; }
        /// <summary>
        /// A ConcurrentDictionary allows reads and writes from many threads at once, and its
        /// TryAdd, TryGetValue and AddOrUpdate calls avoid separate check-then-act steps that could
        /// race.
        /// </summary>
        ConcurrentDictionary<string, string> PromptMembersPlayedMap { get; }
        IObservableCollection<Computer> Computers { get; }
        IObservableCollection<SIPMediaServerMember> SIPMediaServerMembers { get; }
        /// <summary>
        /// Port and license figures are read-only ints and bools here, so callers can test limits,
        /// for example comparing ports in use with TotalIvrPortsAllowedToBeInUse, but cannot change
        /// them through this interface.
        /// </summary>
        int TotalIvrPorts { get; }
        int TotalIvrPortsAllowedToBeInUse { get; }
        bool IsIvrEnterpriseLicenseStandardOrMore { get; }
        bool IsIvrEnterpriseLicensePremiumOrMore { get; }
        int TotalIvrConcurrentCalls { get; }
        int TotalSipServerLicenses { get; }
        bool IsLicensedExpired { get; }
        bool IsLicensedForASR { get; }
        bool IsLicensedForTTS { get; }
        bool IsLicensedForMCC { get; }
        bool IsLicensedForElderix { get; }
        bool IsLicensedForSIP { get; }
        bool IsLicensedForLyncCC { get; }
        bool IsConfiguredForCloudlink { get; }

        /// <summary>
        /// With ordinary event storage, handlers attached with += stay referenced by the provider
        /// until removed with -=, so a subscriber that outlives its need should detach to be
        /// released.
        /// </summary>
        event EventHandler<ExtensionEventArg> StartPortEvent;
        event EventHandler<ExtensionEventArg> StopPortEvent;
        event EventHandler<VoiceQueueEventArg> StartQueueEvent;
        event EventHandler<VoiceQueueEventArg> StopQueueEvent;
        event EventHandler<ContinuouslyExecuteWorkflowEventArg> ContinuouslyExecuteWorkflowEvent;

        bool DoesRecordingPromptExist(Guid recordingPrompt);

        void ListenForIVRDeviceChanges(List<ExtensionType> extTypeFilter);

        void UpdateRoutingTypeOnServer(AppType appType);

        void ListenForPromptPropertiesChange();

        string GetSpeechVoiceName(Guid mediaServerId, Languages language);

        QueueBase GetQueueBasedOnDialable(string dialable, Guid originMediaServerId);

        Agent GetAgentBySipAddress(string sipAddress, Guid siteId);

        Employee GetEmployeeBySipAddressOrLineUri(string destination, Guid siteId);

        string GetEmployeeLineUriFuzzyMatch(String to, SIPMediaServer mediaServer);

        string GetSipAddressByAgent(Guid agentId);

        string GetLineUriByAgent(Guid agentId);

        Agent GetAgentByReporting(string reporting, Guid siteId, NodeTypes nodeType);

        Agent GetAgentByNodes(IEnumerable<MediaServerBase> filteredMediaServers, String reporting);

        Extension GetExtensionByNodes(IEnumerable<MediaServerBase> filteredMediaServers, String reporting);

        IEnumerable<MediaServerBase> FindNodesInClusterByNode(Guid mediaServerId);

        /// <summary>
        /// new Guid() is Guid.Empty, so omitting mediaServerId passes Guid.Empty; like other
        /// optional defaults, it is compiled into each caller.
        /// </summary>
        HuntGroup GetHuntGroup(string reporting, Guid mediaServerId = new Guid());

        Extension GetExtension(string reporting, Guid msPkey = new Guid());

        /// <summary>
        /// The params array lets callers pass no ids, several ids or an existing Guid array; with
        /// no arguments, the method receives an empty array, not null.
        /// </summary>
        IEnumerable<Extension> GetExtensionsInHuntGroup(params Guid[] IDs);

        /// <summary>
        /// Two overloads differ only in destination type: a Guid argument binds here and a string
        /// binds to the next one, so a Guid already formatted as text goes to the string overload.
        /// </summary>
        QueueBase GetQueueByDestination(Guid mediaServerId, Guid destination);

        QueueBase GetQueueByDestination(Guid mediaServerId, string destination);

        /// <summary>
        /// Unlike the single-queue lookups, email destinations return a List, so the result can
        /// hold more than one queue for a destination.
        /// </summary>
        List<QueueBase> GetEmailQueuesByDestination(Guid mediaServerId, string destination);

        QueueBase GetQueueByDialable(string mediaServerIp, string dialable);

        IWorkflowEntity GetInboundWorkflowFromMediaServer(Guid mediaId, bool returnUnvalidatedWorkflow = false);

        ExecutingWorkflow GetWorkflowFromQueue(Guid queueId);

        ExecutingWorkflow GetHPiQFromQueue(Guid queueId);

        SMTPServer GetSmtpServerByID(Guid smtpServerId);

        PreAnnounce GetAgentPreAnnounce(Guid agentID, Guid queueId);

        Employee GetEmployeeById(Guid employeeId);

        IEnumerable<Extension> GetAllActiveIvrExtensions(List<ExtensionType> extensionTypes);

        bool CheckForAnyConfiguredHPiQPortsOnPBX(Guid mediaServerRefId);

        Employee GetEmployeeAssociatedToDN(string dialable, Token logToken, Guid mediaServerId, NodeTypes nodeType);

        IEnumerable<Employee> GetEmployeesByExtension(Guid extensionId);

        string GetAgentNameFromId(Guid agentId);

        string GetAgentReportingFromId(Guid agentId);

        NodeTypes GetAgentMediaTypeFromId(Guid agentId);

        Boolean IsAgentAssociatedToMediaType(Guid agent, NodeTypes nodeType);

        string GetQueueNameFromId(Guid queueId);

        string GetQueueReportingFromId(Guid queueId);

        string GetArsDigits(Guid destinationMediaServerId, Guid portMediaServerId, Token logToken);

        /// <summary>
        /// GetSite is overloaded on int, MediaServerBase and Guid, and the compiler picks by
        /// argument type, so an int node id and a Guid site key reach different overloads, and a
        /// bare null literal can only bind to the MediaServerBase overload.
        /// </summary>
        Sites GetSite(int nodeId);

        Sites GetSite(MediaServerBase mediaServer);

        Sites GetSite(Guid siteKey);

        /// <summary>
        /// Multi-tenancy is queried by a method, while the license and configuration flags above
        /// are properties.
        /// </summary>
        bool IsMultiTenantEnabled();
    }
}
