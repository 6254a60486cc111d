/*
 * Holds in-memory, filtered live collections of contact-center configuration and answers lookups
 * over them: queues by media, agents, agent groups, employees, sites, the enterprise, and media
 * and SMTP servers. The constructor first makes sure the provider manager is connected to real
 * time, and only then builds the queue, agent, group, employee, site and enterprise collections.
 * The media and SMTP server collections are instead built on first read and cached. Lookup methods
 * combine these collections, and the conversation lookups subscribe to real-time observables and
 * wait briefly for additions before querying. Reload disposes and nulls the cached collections so
 * they are rebuilt, either at once or on the next read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.MCC.Server.Common.Models
{
    public class ConfigProvider : IConfigProvider
    {
        #region Fields

        /// <summary>
        /// Set only when this constructor performed the connection itself; it stays null when the
        /// provider manager was already connected or when initialization failed.
        /// </summary>
        private readonly Func<Task> mLogoutFunc;

        /// <summary>
        /// The queue, agent, group, employee and site lists are built in the constructor and
        /// rebuilt in Reload. They stay null if the constructor returns early after a cancelled or
        /// failed connection, so the matching getters then return null.
        /// </summary>
        private IObservableCollection<QueueBase> mQueueList;
        private IObservableCollection<QueueBase> mEmailQueueList;
        private IObservableCollection<QueueBase> mChatQueueList;
        private IObservableCollection<QueueBase> mOpenMediaQueueList;
        private IObservableCollection<QueueBase> mMccQueueList;
        private IObservableCollection<Agent> mAgentList;
        private IObservableCollection<AgentGroup> mAgentGroupList;
        private IObservableCollection<Employee> mEmployeeList;
        /// <summary>
        /// The media server and SMTP server lists are built lazily by their properties and reset to
        /// null by Reload, which makes the next read rebuild them.
        /// </summary>
        private IObservableCollection<MediaServerBase> mOpenMediaMediaServers;
        private IObservableCollection<MediaServerBase> mEmailMediaServers;
        private IObservableCollection<MediaServerBase> mChatMediaServers;
        private IObservableCollection<MediaServerBase> mMultimediaMediaServers;
        private IObservableCollection<MediaServerBase> mVoiceServers;
        private IObservableCollection<SMTPServer> mSmtpServers;
        private IObservableCollection<SMTPServer> mEmailMediaServerSmtpServers;
        private IObservableCollection<Sites> mSiteList;
        /// <summary>
        /// Built in the constructor and also lazily by the Enterprise property, but Reload neither
        /// disposes nor replaces it, so it keeps its first instance across reloads.
        /// </summary>
        private IObservableCollection<jaltaRen.Configuration.BusinessObjects.Enterprise> mEnterprise;
        /// <summary>
        /// Cache for StoragePath; it is filled by SetEnterpriseMultimediaStoragePath with either
        /// the configured setting or the default under the install directory.
        /// </summary>
        private string mStoragePath;

        #endregion

        #region Constructor

        public ConfigProvider(IHelper helper, IServiceBus serviceBus, IProviderManager providerManager, CancellationToken cancelToken)
        {
            // Assigned before the try so that IsConnected can be checked, and so the property is
            // set even when the connection later fails.
            ProviderManager = providerManager;

            try
            {
                if (!ProviderManager.IsConnected)
                {
                    var result = ProviderManager.InitializeForService(SynchronizationContext.Current);
                    // Wait with the token throws OperationCanceledException if cancellation is
                    // requested while waiting, and the first catch turns that into a logged early
                    // return.
                    result.Wait(cancelToken);

                    // The initialization task completes with another task, so Unwrap followed by
                    // Result blocks until that inner task finishes and yields the token whose
                    // Logout is kept for LogoutFunc.
                    var token = result.Unwrap().Result;
                    mLogoutFunc = token.Logout;

                    Logger.Log(this, Level.Info, "Provider Manager connected to realtime");
                }
                else
                {
                    Logger.Log(this, Level.Trace, "Provider Manager already connected to realtime");
                }

                // Covers cancellation requested after a successful or skipped connection, so the
                // collections are not loaded for a cancelled start.
                cancelToken.ThrowIfCancellationRequested();
            }
            catch (OperationCanceledException)
            {
                Logger.Log(this, Level.Warn, "Provider Manager initialization cancelled");
                // Returning here skips the second block entirely, so Helper, ServiceBus and every
                // eagerly built collection stay unset.
                return;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Provider Manager initialization error: {0}", ex.Message);
                // Same early return as on cancellation; only ProviderManager has been set at this
                // point.
                return;
            }

            try
            {
                Logger.Log(this, Level.Info, "Config Provider loading config data in memory");

                Helper = helper;
                ServiceBus = serviceBus;
                // Each queue list starts from the full queue collection, narrows it by media kind
                // where one is given, then keeps only active real-time queues. Employees are
                // filtered only on being active, and sites and the enterprise are not filtered.
                mQueueList = new QueueCollection().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mEmailQueueList = new QueueCollection().WhereEmailQueuesOnly().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mChatQueueList = new QueueCollection().WhereChatQueuesOnly().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mOpenMediaQueueList = new QueueCollection().WhereOpenMediaQueuesOnly().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mMccQueueList = new QueueCollection().WhereAllMccQueuesOnly().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mAgentList = new AgentCollection().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mAgentGroupList = new AgentGroupCollection().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mEmployeeList = new EmployeeCollection().WhereIsActive().ToLiveObservable();
                mSiteList = new SiteCollection().ToLiveObservable();
                mEnterprise = new EnterpriseCollection().ToLiveObservable();

                Logger.Log(this, Level.Info, "Config Provider finished loading config data in memory");
            }
            catch (Exception ex)
            {
                // An exception here is logged and swallowed, so collections assigned before the
                // failing line are kept and the later ones stay null.
                Logger.Log(this, Level.Error, "Config Provider initialization error: {0}", ex.Message);
            }
        }

        #endregion Constructor

        #region IConfigProvider Members

        /// <summary>
        /// Null unless the constructor connected the provider manager itself.
        /// </summary>
        public Func<Task> LogoutFunc
        {
            get { return mLogoutFunc; }
        }

        public string StoragePath
        {
            get
            {
                // A cached non-empty path is returned without reading the settings again.
                if (!String.IsNullOrEmpty(mStoragePath))
                    return mStoragePath;

                try
                {
                    // If this throws, the cache is left empty and the next read tries again.
                    SetEnterpriseMultimediaStoragePath();
                    return mStoragePath;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Exception caught while attempting to read the Multimedia Storage Path from the registry: {0}", ex);
                }

                // An empty string means neither the setting nor the default path could be
                // resolved.
                return String.Empty;
            }
        }

        public IServiceBus ServiceBus { get; set; }

        public IHelper Helper { get; private set; }

        public IProviderManager ProviderManager { get; private set; }

        public IObservableCollection<QueueBase> GetQueues()
        {
            return mQueueList;
        }

        public IObservableCollection<QueueBase> GetEmailQueues()
        {
            return mEmailQueueList;
        }

        public IObservableCollection<QueueBase> GetChatQueues()
        {
            return mChatQueueList;
        }

        public IObservableCollection<QueueBase> GetMccQueues()
        {
            return mMccQueueList;
        }

        public IObservableCollection<Agent> GetAgents()
        {
            return mAgentList;
        }

        public IObservableCollection<Sites> GetSites()
        {
            return mSiteList;
        }

        public jaltaRen.Configuration.BusinessObjects.Enterprise GetEnterprise()
        {
            // Uses the field rather than the Enterprise property, so it does not build the
            // collection lazily. First inside the query throws when no enterprise is loaded.
            return mEnterprise.Query(enterprises => enterprises.First());
        }

        public List<QueueBase> GetEmailQueuesForAgent(Agent agent)
        {
            // Two-step lookup: first the IDs of the active real-time agent groups whose members
            // include the agent, then the email queues whose members include any of those group
            // IDs. For example, an agent in groups G1 and G2 gets queue Q with members {G2, X} but
            // not queue R with members {G3}. Membership is resolved only through groups, and an
            // agent in no group gets an empty list.
            var agentGroupIds = mAgentGroupList.Query(ags =>
                ags
                    .Where(ag => ag.MemberIds.Contains(agent.ID))
                    .Select(ag => ag.ID)
                    .Distinct()
                    .ToList());
            
            // agentGroupIds is already a materialized list, so the group query runs once rather
            // than again for every queue.
            return mEmailQueueList.Query(qs =>
                qs
                    .Where(q => q.MemberIds.Any(qmid => agentGroupIds.Contains(qmid)))
                    .Distinct()
                    .ToList());
        }

        public IObservableCollection<Employee> GetEmployees()
        {
            return mEmployeeList;
        }

        public IObservableCollection<MediaServerBase> OpenMediaMediaServers
        {
            get
            {
                // Built on first read from the media servers that are open media and not
                // historical, then cached until Reload sets the field back to null. The email,
                // chat, multimedia and voice properties below follow the same pattern with their
                // own media filter.
                return mOpenMediaMediaServers ?? (mOpenMediaMediaServers = new MediaServerCollection().WhereIsOpenMediaOnly().WhereIsNotHistorical().ToLiveObservable());
            }
        }

        public IObservableCollection<MediaServerBase> EmailMediaServers
        {
            get
            {
                return mEmailMediaServers ?? (mEmailMediaServers = new MediaServerCollection().WhereIsEmailOnly().WhereIsNotHistorical().ToLiveObservable());
            }
        }

        public IObservableCollection<MediaServerBase> ChatMediaServers
        {
            get
            {
                return mChatMediaServers ?? (mChatMediaServers = new MediaServerCollection().WhereIsChatOnly().WhereIsNotHistorical().ToLiveObservable());
            }
        }

        public IObservableCollection<MediaServerBase> MultimediaMediaServers
        {
            get
            {
                return mMultimediaMediaServers ?? (mMultimediaMediaServers = new MediaServerCollection().WhereIsMultiMediaOnly().WhereIsNotHistorical().ToLiveObservable());
            }
        }

        public IObservableCollection<MediaServerBase> VoiceServers
        {
            get
            {
                return mVoiceServers ?? (mVoiceServers = new MediaServerCollection().WhereIsVoiceOnly().WhereIsNotHistorical().ToLiveObservable());
            }
        }

        public IObservableCollection<SMTPServer> SmtpServers
        {
            get
            {
                return mSmtpServers ?? (mSmtpServers = new SMTPServerCollection().ToLiveObservable());
            }
        }

        public IObservableCollection<SMTPServer> EmailMediaServerSmtpServers
        {
            get
            {
                // Unlike SmtpServers, these come from the email media servers projected into SMTP
                // servers, and no historical filter is applied.
                return mEmailMediaServerSmtpServers ?? (mEmailMediaServerSmtpServers = new MediaServerCollection().WhereIsEmailOnly().ToSmtpServerObservable());
            }
        }

        public IObservableCollection<QueuedConversation> QueuedConversations
        {
            get
            {
                // Asks the real-time state provider on every read, because nothing is cached here;
                // AgentStates below does the same.
                return ProviderManager.GetRealTimeStateProvider().QueuedConversationsFor();
            }
        }

        public IObservableCollection<AgentState> AgentStates
        {
            get
            {
                return ProviderManager.GetRealTimeStateProvider().AgentStatesFor();
            }
        }

        public IObservableCollection<jaltaRen.Configuration.BusinessObjects.Enterprise> Enterprise
        {
            get
            {
                return mEnterprise ?? (mEnterprise = new EnterpriseCollection().ToLiveObservable());
            }
        }

        public EmailMediaServer GetEmailMediaServer(Guid siteKey)
        {
            // With site-based security the email media server must belong to the given site;
            // otherwise the site key is ignored and the first email media server is used. Either
            // branch returns null when nothing matches, and Cast requires every entry in the list
            // to be an EmailMediaServer.
            if (GetEnterprise().UseSiteBasedSecurity)
            {
                return EmailMediaServers.Query(mediaServers => mediaServers.Cast<EmailMediaServer>().FirstOrDefault(e => e.SiteRefId == siteKey));
            }
            
            return EmailMediaServers.Query(mediaServers => mediaServers.Cast<EmailMediaServer>().FirstOrDefault());
        }

        public bool GetSubjectPrefixes(MediaType mediaType, Guid smtpServerId, out string casePrefix, out string ticketPrefix)
        {
            casePrefix = "";
            ticketPrefix = "";

            // Only Email is handled, so the method either returns true or throws; it never returns
            // false.
            switch (mediaType)
            {
                case MediaType.Email:

                    // A server matches when its ActiveMailServers contains the SMTP server ID in
                    // its default ToString form, the lowercase hyphenated GUID text.
                    var emailMediaServer = EmailMediaServers.Query(mediaServers => mediaServers.Cast<EmailMediaServer>().FirstOrDefault(e => e.ActiveMailServers.Contains(smtpServerId.ToString())));

                    if (emailMediaServer == null)
                    {
                        Logger.Log(Level.Error, "There was no Email Media Server associated with the SMTP Server with ID '{0}', cannot get subject prefixes", smtpServerId);
                        // Both a missing server and an unsupported media type raise
                        // NullReferenceException, so callers must catch it rather than test a
                        // false result.
                        throw new NullReferenceException("Email Media Server does not exist");
                    }

                    casePrefix = emailMediaServer.CaseNumberPrefix;
                    ticketPrefix = emailMediaServer.TicketNumberPrefix;

                    return true;

                default:
                    Logger.Log(Level.Error, "Unsupported media type in GetSubjectPrefixes: {0}. Cannot get subject prefixes", mediaType.ToString());
                    throw new NullReferenceException("Unsupported media type in GetSubjectPrefixes");
            }
        }

        public bool GetEmailSubjectPrefixes(Guid siteKey, out string casePrefix, out string ticketPrefix)
        {
            casePrefix = "";
            ticketPrefix = "";

            // Site selection follows GetEmailMediaServer, so without site-based security the site
            // key has no effect. Unlike GetSubjectPrefixes, a missing server gives false instead
            // of an exception.
            var emailMediaServer = GetEmailMediaServer(siteKey);

            if (emailMediaServer == null)
            {
                Logger.Log(Level.Error, "Email media server does not exist, cannot get subject prefixes");
                return false;
            }

            casePrefix = emailMediaServer.CaseNumberPrefix;
            ticketPrefix = emailMediaServer.TicketNumberPrefix;

            return true;

        }

        public Guid GetAgentIdFromEmployeeIdByMedia(Guid employeeId, NodeTypes mediaType)
        {
            // The agent must match both the employee and the media server type, so an employee
            // with agents on several media resolves to the one for the requested type.
            var agent = GetAgents().Query(agents => agents.FirstOrDefault(current => current.EmployeeRefId == employeeId && current.MediaServerType == mediaType));

            if (agent == null)
            {
                var employee = GetEmployees().Query(employees => employees.FirstOrDefault(current => current.ID == employeeId));

                // When no agent exists, an employee without a supervisor license raises
                // MissingAgentException. An employee with any supervisor license, or an employee
                // ID that is not found, yields Guid.Empty instead.
                if (employee != null && employee.SupervisorLicense == EmployeeSupervisorLicenseType.None)
                    throw new MissingAgentException(string.Format("Could not find an agent for employee Id {0}", employeeId), employeeId);

                return Guid.Empty;
            }

            return agent.ID;
        }

        public Guid GetAgentIdFromEmployeeIdByMedia(string employeeId, NodeTypes mediaType)
        {
            // A string that fails to parse leaves employeeGuid as Guid.Empty, which is then looked
            // up like any other ID.
            Guid.TryParse(employeeId, out var employeeGuid);

            return GetAgentIdFromEmployeeIdByMedia(employeeGuid, mediaType);
        }

        public VoiceMediaServerBase GetVoiceItemByConversationId(Guid conversationId)
        {
            // Matches a voice server whose own ID equals the given value, and the cast requires
            // every voice server entry to be a VoiceMediaServerBase.
            return VoiceServers.Query(voiceServers => voiceServers.Cast<VoiceMediaServerBase>().FirstOrDefault(mediaServer => mediaServer.ID == conversationId));
        }

        public AcdConversation GetConversationFor(string conversationId, Guid agentId)
        {
            // The observable is scoped to this agent's ACD conversations and disposed when the
            // method returns, so the result is a single read rather than a live view.
            using (var observable = ProviderManager.GetRealTimeStateProvider().AcdConversationsFor(agentId))
            {
                using (var changeEvent = new ManualResetEvent(false))
                {
                    // Only Add actions release the wait; removals, replacements and resets are
                    // ignored.
                    NotifyCollectionChangedEventHandler handler = (sender, args) =>
                    {
                        if (args.Action == NotifyCollectionChangedAction.Add)
                        {
                            changeEvent.Set();
                        }
                    };
                    observable.CollectionChanged += handler;

                    // This blocks the calling thread for up to 15 seconds. The handler is
                    // detached before the event is disposed at the end of the using block.
                    changeEvent.WaitOne(TimeSpan.FromSeconds(15));
                    observable.CollectionChanged -= handler;
                }

                // The lookup runs after the wait whether it ended by an Add or by the timeout, and
                // it returns null when no conversation with that ID is present. An Add for any
                // other conversation also ends the wait early.
                return observable.Query(acdConversation => acdConversation.FirstOrDefault(conversation => conversation.ConversationId == conversationId));
            }
        }

        public QueuedConversation GetQueuedConversationFor(string conversationId, Guid queueId)
        {
            // Same wait-then-query pattern as GetConversationFor, but scoped to the queued
            // conversations of this one queue.
            using (var observableQueued  = ProviderManager.GetRealTimeStateProvider().QueuedConversationsFor(new List<Guid> { queueId }))
            {
                using (var changeEvent = new ManualResetEvent(false))
                {
                    NotifyCollectionChangedEventHandler handler = (sender, args) =>
                        {
                            if (args.Action == NotifyCollectionChangedAction.Add)
                            {
                                changeEvent.Set();
                            }
                        };
                    observableQueued.CollectionChanged += handler;

                        // Returns early on any addition to this queue's list, whichever
                        // conversation was added.
                        changeEvent.WaitOne(TimeSpan.FromSeconds(15));
                        observableQueued.CollectionChanged -= handler;
                }

                return observableQueued.Query(acdConversation => acdConversation.FirstOrDefault(conversation => conversation.ConversationId == conversationId));
            }
        }

        /// <summary>
        /// Each cached collection is disposed before its field is cleared, so the old instances are
        /// released before replacements are created. Any exception is logged and swallowed, and a
        /// failure partway leaves later eager fields null until the next successful reload.
        /// </summary>
        public void Reload()
        {
            try
            {
                Logger.Log(this, Level.Info, "Starting reload of ConfigProvider...");

                if (mQueueList != null)
                {
                    mQueueList.Dispose();
                    mQueueList = null;
                }

                if (mEmailQueueList != null)
                {
                    mEmailQueueList.Dispose();
                    mEmailQueueList = null;
                }

                if (mChatQueueList != null)
                {
                    mChatQueueList.Dispose();
                    mChatQueueList = null;
                }

                if (mOpenMediaQueueList != null)
                {
                    mOpenMediaQueueList.Dispose();
                    mOpenMediaQueueList = null;
                }

                if (mMccQueueList != null)
                {
                    mMccQueueList.Dispose();
                    mMccQueueList = null;
                }

                if (mAgentList != null)
                {
                    mAgentList.Dispose();
                    mAgentList = null;
                }

                if (mAgentGroupList != null)
                {
                    mAgentGroupList.Dispose();
                    mAgentGroupList = null;
                }

                if (mEmployeeList != null)
                {
                    mEmployeeList.Dispose();
                    mEmployeeList = null;
                }

                // Media server and SMTP lists are only nulled here, not rebuilt; their properties
                // recreate them on the next read.
                if (mOpenMediaMediaServers != null)
                {
                    mOpenMediaMediaServers.Dispose();
                    mOpenMediaMediaServers = null;
                }

                if (mEmailMediaServers != null)
                {
                    mEmailMediaServers.Dispose();
                    mEmailMediaServers = null;
                }

                if (mChatMediaServers != null)
                {
                    mChatMediaServers.Dispose();
                    mChatMediaServers = null;
                }

                if (mMultimediaMediaServers != null)
                {
                    mMultimediaMediaServers.Dispose();
                    mMultimediaMediaServers = null;
                }

                if (mVoiceServers != null)
                {
                    mVoiceServers.Dispose();
                    mVoiceServers = null;
                }

                if (mSmtpServers != null)
                {
                    mSmtpServers.Dispose();
                    mSmtpServers = null;
                }

                if (mEmailMediaServerSmtpServers != null)
                {
                    mEmailMediaServerSmtpServers.Dispose();
                    mEmailMediaServerSmtpServers = null;
                }

                // mEnterprise is not among the disposed fields, so GetEnterprise and Enterprise
                // keep the instance created at startup.
                if (mSiteList != null)
                {
                    mSiteList.Dispose();
                    mSiteList = null;
                }

                // Uses the same filters as the constructor, so the eager lists have the same shape
                // before and after a reload.
                mQueueList = new QueueCollection().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mEmailQueueList = new QueueCollection().WhereEmailQueuesOnly().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mChatQueueList = new QueueCollection().WhereChatQueuesOnly().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mOpenMediaQueueList = new QueueCollection().WhereOpenMediaQueuesOnly().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mMccQueueList = new QueueCollection().WhereAllMccQueuesOnly().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mAgentList = new AgentCollection().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mAgentGroupList = new AgentGroupCollection().WhereIsActive().WhereIsRealTime().ToLiveObservable();
                mEmployeeList = new EmployeeCollection().WhereIsActive().ToLiveObservable();
                mSiteList = new SiteCollection().ToLiveObservable();

                Logger.Log(this, Level.Info, "Done reload of ConfigProvider.");
            }
            catch (Exception ex)
            {
                // Logged without rethrowing, so callers of Reload cannot tell whether it
                // succeeded.
                Logger.Log(this, ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the configured path, falls back to a default under the install directory when it
        /// is empty, and tries to create the folder if it is missing. Folder errors are logged but
        /// not rethrown, so mStoragePath stays set even when the folder could not be created.
        /// </summary>
        private void SetEnterpriseMultimediaStoragePath()
        {
            //Read the Enterprise Storage path from the Registry. Config provider needs that information in order to read files to be indexed.
            mStoragePath = jaltaRen.BAL.Settings.Common.MultimediaStoragePath ?? "";

            if (String.IsNullOrEmpty(mStoragePath))
            {
                // Example: with an install directory of C:\App the default becomes
                // C:\App\DataDirectory\SearchStorage.
                mStoragePath = Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir, "DataDirectory\\SearchStorage");
                Logger.Log(Level.Warn, "Multimedia Storage Path is Empty or Null in the registry, setting default storage path to {0}", mStoragePath);
            }

            try
            {
                if (!Directory.Exists(mStoragePath))
                {
                    try
                    {
                        // Just accessing it temporarily to see if it exists.
                        Directory.GetCreationTime(mStoragePath);

                        // Any exception from the probe above or from this creation is caught just
                        // below and logged with the path, and StoragePath still returns that path.
                        Directory.CreateDirectory(mStoragePath);
                    }
                    catch (Exception e)
                    {
                        Logger.Log(this, Level.Error, "Error trying to access folder {0}: {1}", mStoragePath, e.Message);
                    }
                }
            }
            catch (IOException ex)
            {
                Logger.Log(this, ex);
            }
        }

        #endregion
    }
}
