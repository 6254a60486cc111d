/*
 * Gives routing code one place to read configuration. Most entity lists come straight from the
 * entity cache by type. Media server and queue lists are narrowed by node type, and prompt and
 * SMTP lists are built by factories; each of these passes its own backing field by reference so
 * the helper can keep what it builds there. License properties read LicenseInformation and fall
 * back to permissive values while it is null. The constructor ties login to a remote
 * license-changed subscription that calls RefreshLicenseInformation.
 */
namespace Elderix.Routing.Common.Configuration
{
    using System;
    using System.Activities;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Threading;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.CCS;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Configuration.BusinessObjects.OCS;
    using jaltaRen.Configuration.BusinessObjects.SIP;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Lookup;
    using EventArgs = System.EventArgs;
    using SMTPServer = jaltaRen.Configuration.BusinessObjects.SMTPServer;

    public partial class ConfigProvider : IConfigProvider
    {
        private readonly object mLock = new object();
        /// <summary>
        /// Context handed in by the caller and used only by the prompt recording and prompt text
        /// factories when they build live observables; EmailMediaSmtpServers passes a null context
        /// instead of this one.
        /// </summary>
        private readonly SynchronizationContext mContext;
        /// <summary>
        /// Backing fields start null and are passed by ref to the GetCreate helpers below, which
        /// receive the field itself rather than a copy of its value.
        /// </summary>
        private IObservableCollection<MediaServerBase> mChatMediaServers;
        private IObservableCollection<MediaServerBase> mSmsMediaServers;
        private IObservableCollection<MediaServerBase> mOpenMediaMediaServers;
        private IObservableCollection<QueueBase> mVoiceQueues;
        private IObservableCollection<MediaServerBase> mElderixMediaServers;

        /// <summary>
        /// Concurrent map from prompt member to queue, per the inline comments, so several threads
        /// can add and read entries without mLock. PromptMembersPlayedMap hands out this same
        /// instance, so callers change the shared map directly.
        /// </summary>
        private readonly ConcurrentDictionary<string /* Prompt Member */, string /* Queue */> mPromptMembersPlayedMap = new ConcurrentDictionary<string, string>();

        private IObservableCollection<QueueBase> mChatQueues;
        private IObservableCollection<QueueBase> mSmsQueues;
        private IObservableCollection<QueueBase> mEmailQueues;
        private IObservableCollection<QueueBase> mOpenMediaQueues;
        private IObservableCollection<MediaServerBase> mSipMediaServers;
        private IObservableCollection<MediaServerBase> mLyncMediaServers;
        private IObservableCollection<MediaServerBase> mEmailMediaServers;
        private IObservableCollection<PromptRecording> mPromptRecordings;
        private IObservableCollection<PromptRecording> mPromptTexts;
        private IObservableCollection<SMTPServer> mEmailMediaServerSmtpServers;

        public event EventHandler<ExtensionEventArg> StartPortEvent;
        public event EventHandler<ExtensionEventArg> StopPortEvent;
        public event EventHandler<VoiceQueueEventArg> StartQueueEvent;
        public event EventHandler<VoiceQueueEventArg> StopQueueEvent;
        public event EventHandler<ContinuouslyExecuteWorkflowEventArg> ContinuouslyExecuteWorkflowEvent;

        /// <summary>
        /// Only stores the cache and context and hooks the login event; no collection is built
        /// here. Each property builds or fetches its collection when first read.
        /// </summary>
        public ConfigProvider(IObservableEntityCache entityCache, SynchronizationContext context)
        {
            this.mContext = context;

            this.EntityCache = entityCache;
            // The lambda is attached to the shared Authentication.Instance and captures this
            // provider, so the singleton keeps a reference to it while the handler stays attached.
            Authentication.Instance.LoggedIn += (sender, arg) =>
                {
                    // Remote events are subscribed only when the current login is registered for
                    // remote messages; otherwise the handler returns and license data is not
                    // refreshed on remote changes.
                    if (!Authentication.Instance.IsRegisteredForRemoteMessages)
                    {
                        return;
                    }
                    
                    // Each license-changed remote event makes the provider reload its license
                    // data, so the IsLicensed and Total properties below reflect the new license
                    // on their next read.
                    RemoteEvent.SubscribeTo("http://www.jaltaren.com/events/licensechanged.evt",
                        (s, a) => RefreshLicenseInformation());
                };
        }

        public IObservableEntityCache EntityCache { get; private set; }
        /// <summary>
        /// Media servers whose node type is in MediaServerCollection.ChatNodeTypes. The helper gets
        /// mChatMediaServers by ref so it can store the filtered collection in that field.
        /// </summary>
        public IObservableCollection<MediaServerBase> ChatMediaServers => this.GetCreateMediaServerFilteredObservable(ref mChatMediaServers, MediaServerCollection.ChatNodeTypes);
        public IObservableCollection<MediaServerBase> SmsMediaServers => this.GetCreateMediaServerFilteredObservable(ref mSmsMediaServers, MediaServerCollection.SMSNodeTypes);
        public IObservableCollection<SmsProvider> SmsProviders => this.EntityCache.GetObservable<SmsProvider>();
        /// <summary>
        /// Shares mOpenMediaMediaServers and OpenMediaNodeTypes with OpenMediaServers, so both
        /// properties return whatever that one field holds.
        /// </summary>
        public IObservableCollection<MediaServerBase> OpenMediaMediaServers => this.GetCreateMediaServerFilteredObservable(ref mOpenMediaMediaServers, MediaServerCollection.OpenMediaNodeTypes);
        public IObservableCollection<MediaServerBase> ElderixMediaServers =>  this.GetCreateMediaServerFilteredObservable(ref mElderixMediaServers, MediaServerCollection.ElderixNodeTypes);
        /// <summary>
        /// Queues narrowed by node type in the same way as the media server lists, each stored in
        /// its own field; VoiceQueues uses VoiceNodeTypes.
        /// </summary>
        public IObservableCollection<QueueBase> VoiceQueues => this.GetCreateQueueFilteredObservable(ref mVoiceQueues, MediaServerCollection.VoiceNodeTypes); 
        public IObservableCollection<QueueBase> ChatQueues => this.GetCreateQueueFilteredObservable(ref mChatQueues, MediaServerCollection.ChatNodeTypes);
        public IObservableCollection<QueueBase> SmsQueues => this.GetCreateQueueFilteredObservable(ref mSmsQueues, MediaServerCollection.SMSNodeTypes);
        public IObservableCollection<QueueBase> EmailQueues => this.GetCreateQueueFilteredObservable(ref mEmailQueues, MediaServerCollection.EmailNodeTypes);
        public IObservableCollection<QueueBase> OpenMediaQueues => this.GetCreateQueueFilteredObservable(ref mOpenMediaQueues, MediaServerCollection.OpenMediaNodeTypes);
        /// <summary>
        /// Unfiltered: every QueueBase the cache holds, with no node type filter and no backing
        /// field.
        /// </summary>
        public IObservableCollection<QueueBase> Queues => this.EntityCache.GetObservable<QueueBase>();

        public IObservableCollection<Employee> Employees => this.EntityCache.GetObservable<Employee>();
        public IObservableCollection<Agent> Agents => this.EntityCache.GetObservable<Agent>();
        public IObservableCollection<MediaServerBase> SIPMediaServers => this.GetCreateMediaServerFilteredObservable(ref mSipMediaServers, MediaServerCollection.SIPNodeTypes);
        public IObservableCollection<MediaServerBase> LyncMediaServers => this.GetCreateMediaServerFilteredObservable(ref mLyncMediaServers, MediaServerCollection.LyncNodeTypes);
        public IObservableCollection<MediaServerBase> EmailMediaServers => this.GetCreateMediaServerFilteredObservable(ref mEmailMediaServers, MediaServerCollection.EmailNodeTypes);
        /// <summary>
        /// Same field and node types as OpenMediaMediaServers, so this is the same collection under
        /// a second name.
        /// </summary>
        public IObservableCollection<MediaServerBase> OpenMediaServers => this.GetCreateMediaServerFilteredObservable(ref mOpenMediaMediaServers, MediaServerCollection.OpenMediaNodeTypes);
        public IObservableCollection<MediaServerBase> MediaServers => this.EntityCache.GetObservable<MediaServerBase>();
        public IObservableCollection<COS> Cos => this.EntityCache.GetObservable<COS>();
        public IObservableCollection<Enterprise> Enterprise => this.EntityCache.GetObservable<Enterprise>();

        public IObservableCollection<QueueGroup> QueueGroups => this.EntityCache.GetObservable<QueueGroup>();

        public IObservableCollection<AgentGroup> AgentGroups => this.EntityCache.GetObservable<AgentGroup>();

        public IObservableCollection<Callflow> Workflows =>  this.EntityCache.GetObservable<Callflow>();

        public IObservableCollection<Rules> Rules => this.EntityCache.GetObservable<Rules>();

        public IObservableCollection<Subroutine> Subroutines => this.EntityCache.GetObservable<Subroutine>();

        public IObservableCollection<Prompt> Prompts => this.EntityCache.GetObservable<Prompt>();

        public IObservableCollection<PromptMember> PromptMembers => this.EntityCache.GetObservable<PromptMember>();

        /// <summary>
        /// The factory lambda creates a custom recording collection and wraps it as a live
        /// observable bound to mContext. GetCreateObservable receives mPromptRecordings by ref to
        /// keep the result.
        /// </summary>
        public IObservableCollection<PromptRecording> PromptRecordings => this.GetCreateObservable(ref mPromptRecordings, () => new PromptCustomRecordingCollection().ToLiveObservable(this.mContext));

        /// <summary>
        /// Prompt text collection built the same way as the recordings, but kept in mPromptTexts.
        /// </summary>
        public IObservableCollection<PromptRecording> PromptTTS => this.GetCreateObservable(ref mPromptTexts, () => new PromptTextCollection().ToLiveObservable(this.mContext));

        public IObservableCollection<PreAnnounce> PreAnnounceRecordings => this.EntityCache.GetObservable<PreAnnounce>();

        public IObservableCollection<Holiday> Holidays => this.EntityCache.GetObservable<Holiday>();

        public IObservableCollection<BusinessSchedule> BusinessSchedules => this.EntityCache.GetObservable<BusinessSchedule>();

        public IObservableCollection<CallVariable> CallVariables => this.EntityCache.GetObservable<CallVariable>();

        public IObservableCollection<SMTPServer> SmtpServers => this.EntityCache.GetObservable<SMTPServer>();

        /// <summary>
        /// Media servers are narrowed to email-only ones and turned into an observable of their
        /// SMTP servers. The cast on null selects the SynchronizationContext overload of
        /// ToSmtpServerObservable.
        /// </summary>
        public IObservableCollection<SMTPServer> EmailMediaSmtpServers => this.GetCreateObservable(
                ref mEmailMediaServerSmtpServers,
                () => new MediaServerCollection().WhereIsEmailOnly().ToSmtpServerObservable((SynchronizationContext)null));
        
        public IObservableCollection<Computer> Computers => this.EntityCache.GetObservable<Computer>();

        public IObservableCollection<Sites> Sites => this.EntityCache.GetObservable<Sites>();
        public IObservableCollection<jaltaRen.Configuration.BusinessObjects.OCS.Endpoint> EndPoints => this.EntityCache.GetObservable<jaltaRen.Configuration.BusinessObjects.OCS.Endpoint>();
        public IObservableCollection<SIPMediaServerMember> SIPMediaServerMembers => this.EntityCache.GetObservable<SIPMediaServerMember>();
        public IObservableCollection<Playlist> Playlists => this.EntityCache.GetObservable<Playlist>();
        public IObservableCollection<Song> Songs => this.EntityCache.GetObservable<Song>();
        public IObservableCollection<PlaylistMember> PlaylistMembers => this.EntityCache.GetObservable<PlaylistMember>();
        public IObservableCollection<MakeBusyReason> MakeBusyReasons => this.EntityCache.GetObservable<MakeBusyReason>();
        public IObservableCollection<DNDReasonCode> DNDReasons => this.EntityCache.GetObservable<DNDReasonCode>();
        public IObservableCollection<Extension> Extensions => this.EntityCache.GetObservable<Extension>();
        public IObservableCollection<HuntGroup> HuntGroups => this.EntityCache.GetObservable<HuntGroup>();
        public IObservableCollection<HuntGroupMember> HuntGroupMembers => this.EntityCache.GetObservable<HuntGroupMember>();

        /// <summary>
        /// Returns the field itself, not a copy, so entries added through this property are seen by
        /// every other user of the provider.
        /// </summary>
        public ConcurrentDictionary<string, string> PromptMembersPlayedMap => mPromptMembersPlayedMap;

        /// <summary>
        /// While no license is loaded, these flags read true. For example, with LicenseInformation
        /// null, IsLicensedForMCC is true; once a license loads, it follows IsLicensedForMCC from
        /// that license.
        /// </summary>
        public bool IsLicensedForMCC => this.LicenseInformation == null || this.LicenseInformation.IsLicensedForMCC;
        public bool IsLicensedForElderix => this.LicenseInformation == null || this.LicenseInformation.IsLicensedForElderixCC;
        /// <summary>
        /// SIP counts as licensed when at least one SIP media server license exists: 0 gives false
        /// and 1 gives true. With no license loaded it reads true.
        /// </summary>
        public bool IsLicensedForSIP => this.LicenseInformation == null || this.LicenseInformation.TotalSIPMediaServerLicenses > 0;
        /// <summary>
        /// Lync contact center only when the licence loaded says so: with no licence loaded this
        /// reads false.
        /// </summary>
        public bool IsLicensedForLyncCC => this.LicenseInformation != null && this.LicenseInformation.IsLicensedForLyncCC;
        /// <summary>
        /// Counts fall back to int.MaxValue when no license is loaded. For example, TotalIvrPorts
        /// reads 2147483647 while LicenseInformation is null, so a comparison such as ports in use
        /// &lt; TotalIvrPorts holds for any real count.
        /// </summary>
        public int TotalIvrPortsAllowedToBeInUse => LicenseInformation?.TotalIVRPortsAllowedToBeInUse ?? int.MaxValue;
        public int TotalIvrPorts => LicenseInformation?.TotalIVRPorts ?? int.MaxValue;
        public bool IsIvrEnterpriseLicenseStandardOrMore => this.LicenseInformation == null || this.LicenseInformation.HasIvrLicense;
        public bool IsIvrEnterpriseLicensePremiumOrMore => this.LicenseInformation == null || this.LicenseInformation.HasPremiumIvrLicense;
        public int TotalIvrConcurrentCalls => this.LicenseInformation?.TotalIVRConcurrentCalls ?? int.MaxValue;
        public int TotalSipServerLicenses => this.LicenseInformation?.TotalSIPMediaServerLicenses ?? int.MaxValue;
        /// <summary>
        /// Inverse default to the flags above: with no license loaded the license is not treated as
        /// expired, and it reads true only when the loaded license reports its demo as expired.
        /// </summary>
        public bool IsLicensedExpired => this.LicenseInformation != null && this.LicenseInformation.IsDemoExpired;
        public bool IsLicensedForASR =>this.LicenseInformation == null || this.LicenseInformation.IsLicensedForASR;
        public bool IsLicensedForTTS=>this.LicenseInformation == null || this.LicenseInformation.IsLicensedForTTS;
        /// <summary>
        /// The full type name is needed because the Enterprise property on this class hides the
        /// Enterprise type inside it.
        /// </summary>
        public bool IsConfiguredForCloudlink => jaltaRen.Configuration.BusinessObjects.Enterprise.CloudlinkConfigured();


        /// <summary>
        /// Devices are looked up by reporting value, optionally within one media server; when
        /// mediaServerId is omitted it is Guid.Empty.
        /// </summary>
        public HuntGroup GetHuntGroup(string reporting, Guid mediaServerId = default) => this.EntityCache.GetDeviceByReporting<HuntGroup>(reporting, mediaServerId);
        public Extension GetExtension(string reporting, Guid mediaServerId = default) => this.EntityCache.GetDeviceByReporting<Extension>(reporting, mediaServerId);

        public SMTPServer GetSmtpServerByID(Guid smtpServerId) => this.EntityCache.GetDevice<SMTPServer>(smtpServerId);
        public Employee GetEmployeeById(Guid employeeId) => this.EntityCache.GetDevice<Employee>(employeeId);

        /// <summary>
        /// Name, reporting value and media type lookups by id all go through the entity cache's
        /// per-type helpers, with Agent or QueueBase as the device type.
        /// </summary>
        public string GetAgentNameFromId(Guid agentId) => this.EntityCache.GetDeviceName<Agent>(agentId);
        public string GetAgentReportingFromId(Guid agentId) => this.EntityCache.GetDeviceReporting<Agent>(agentId);
        public NodeTypes GetAgentMediaTypeFromId(Guid agentId) => EntityCache.GetDeviceMediaServerType<Agent>(agentId);
        /// <summary>
        /// Compares the agent's media type to nodeType with plain equality, so the agent matches
        /// only when GetAgentMediaTypeFromId returns exactly that NodeTypes value.
        /// </summary>
        public bool IsAgentAssociatedToMediaType(Guid agent, NodeTypes nodeType) => this.GetAgentMediaTypeFromId(agent) == nodeType;

        public string GetQueueNameFromId(Guid queueId) => this.EntityCache.GetDeviceName<QueueBase>(queueId);
        public string GetQueueReportingFromId(Guid queueId) => this.EntityCache.GetDeviceReporting<QueueBase>(queueId);

        /// <summary>
        /// Runs an IVR handler (ports, queues, workflows, prompts) for each configuration change that
        /// the source reports.
        /// </summary>
        private IDisposable SubscribeToIvrEvent<T>(IObservable<T> source, Action<T> onNext) => source.Subscribe(onNext);
    }
}
