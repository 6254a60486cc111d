/*
 * Serves configuration data to the rest of the service and pushes configuration-change notices to
 * connected clients. Reads mostly go to the observable entity cache: agents, agent groups, queues,
 * extensions, employees and sites. Area/city codes are rebuilt from the database into two
 * dictionaries and swapped in under a shared lock. Security-role authorization data is cached per
 * role and kept current by cache subscriptions. Save and delete calls run business-object
 * Save/Delete on the thread pool. Alarm and alarm-status deletions go into a buffer, and a
 * dedicated thread wakes on an AutoResetEvent, drains the buffer and sends each event to every
 * EmployeeHub client.
 */
using IZenvafenDataContext = Elderix.DralelioConfig.Models.EntityFramework.IZenvafenDataContext;
using NodeTypes = jaltaRen.Lookup.NodeTypes;
using SMTPServer = jaltaRen.Configuration.BusinessObjects.SMTPServer;
using Csla;
using Elderix.RenvoVik.Hubs;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Models.EntityFramework;
using jaltaRen.BAL;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.UserAlarm;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using Collections.Pooled;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Holds subscriptions to static collection events and a running worker thread, so Dispose must
    /// be called to unsubscribe and stop the thread.
    /// </summary>
    public class ConfigurationService : IConfiguration, IDisposable
    {
        /// <summary>
        /// Static, so one lock is shared by every instance; it guards both reading and swapping the
        /// two area/city code dictionaries below.
        /// </summary>
        private static object concurrentDictionaryCacheLock = new object();
        /// <summary>
        /// Maps a name to every user-defined code carrying that name; PopulateAreaCityCodeCache
        /// replaces the whole dictionary instead of editing it, which is why the field is not
        /// readonly.
        /// </summary>
        private ConcurrentDictionary<string, IEnumerable<AreaCityCode>> mAreaCityCodeCacheByName = new ConcurrentDictionary<string, IEnumerable<AreaCityCode>>();
        /// <summary>
        /// Maps a primary key to its code; it is replaced together with the by-name dictionary.
        /// </summary>
        private ConcurrentDictionary<Guid, AreaCityCode> mAreaCityCodeCacheById = new ConcurrentDictionary<Guid, AreaCityCode>();
        /// <summary>
        /// Role ID to authorization data, filled on first request by GetSecurityRoleAuthData,
        /// refreshed or dropped by the role subscriptions in LoadAllSecurityRoles.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, DSAuthorization> mSecurityRoleData = new ConcurrentDictionary<Guid, DSAuthorization>();
        /// <summary>
        /// Subscriptions created in LoadAllSecurityRoles; Dispose disposes each of them.
        /// </summary>
        private readonly IList<IDisposable> mDisposables = new List<IDisposable>();
        /// <summary>
        /// Pending change events written by the collection event handlers; every access holds
        /// mSignalREventsLocker.
        /// </summary>
        private readonly PooledList<ConfigItemChangedModel> mSignalREventBuffer = new PooledList<ConfigItemChangedModel>(ClearMode.Always);
        /// <summary>
        /// The worker thread copies the buffer into this list under the lock and then sends from it
        /// without holding the lock.
        /// </summary>
        private PooledList<ConfigItemChangedModel> mSignalREventsToSend = new PooledList<ConfigItemChangedModel>(100, ClearMode.Always, true);
        private readonly object mSignalREventsLocker = new object();

        /// <summary>
        /// Created on first read of MediaServers and disposed in Dispose.
        /// </summary>
        private IObservableCollection<MediaServerBase> mMediaServers;
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Set by SetEnterpriseMultimediaStoragePath; once it is non-empty, StoragePath returns it
        /// without reading settings again.
        /// </summary>
        private string mStoragePath;
        private readonly IZenvafenDataContext mDb;
        private readonly ISignalRGroupService mSignalRGroupService;

        private Thread mSendConfigUpdatesThread = null;
        /// <summary>
        /// Read by the worker loop as its continue condition; StopSendConfigUpdatesThread clears it
        /// before waking the thread.
        /// </summary>
        private bool mConfigUpdatesThreadIsRunning = false;
        /// <summary>
        /// Auto-reset: several Set calls made before the worker wakes lead to a single wake, which
        /// is enough because one pass drains the whole buffer.
        /// </summary>
        private AutoResetEvent mSendConfigUpdatesEventNotify = new AutoResetEvent(false);

        /// <summary>
        /// Order matters: LoadAllSecurityRoles uses only mEntityCache, so it can run before mDb is
        /// assigned, but PopulateAreaCityCodeCache reads mDb and must come after. The worker thread
        /// starts before the event handlers are attached, so the first signalled change already has
        /// a consumer.
        /// </summary>
        public ConfigurationService(IObservableEntityCache cache, IZenvafenDataContext db, ISignalRGroupService signalRGroupService)
        {
            mEntityCache = cache;
            LoadAllSecurityRoles();
            mDb = db;
            mSignalRGroupService = signalRGroupService;
            PopulateAreaCityCodeCache();

            StartSendConfigUpdatesThread();

            // These events are static; without the matching unsubscribe in Dispose they would keep
            // this instance reachable and keep calling it.
            AreaCityCodeCollection.EntityDataChanged += AreaCityCodeCollection_EntityDataChanged;
            AlarmStatusCollection.EntityDataChanged += AlarmStatusCollection_EntityDataChanged;
            AlarmCollection.EntityDataChanged += AlarmCollection_EntityDataChanged;
        }

        private void AreaCityCodeCollection_EntityDataChanged(object sender, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangedEventArgs e)
        {
            // Any change, whatever its type or count, rebuilds the whole cache from the database
            // instead of patching single entries.
            PopulateAreaCityCodeCache();
        }

        private void AlarmStatusCollection_EntityDataChanged(object sender, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangedEventArgs e)
        {
            // Only deletions are forwarded; inserts and updates in the same change list are
            // ignored here.
            e.ChangeList.ForEach(item =>
            {
                if (item.ChangeType == jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Delete)
                {
                    AddConfigChangedEvent(item.ID, ConfigurationElement.AlarmStatus, ConfigChangeType.Delete);
                }
            });
            // Called once after the loop, so a batch of deletions wakes the sender a single time.
            CheckConfigEventBuffer();
        }

        private void AlarmCollection_EntityDataChanged(object sender, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangedEventArgs e)
        {
            // Same as the alarm-status handler: only deletions become notifications, each tagged
            // as an Alarm element.
            e.ChangeList.ForEach(item =>
            {
                if (item.ChangeType == jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Delete)
                {
                    AddConfigChangedEvent(item.ID, ConfigurationElement.Alarm, ConfigChangeType.Delete);
                }
            });
            CheckConfigEventBuffer();
        }

        public IObservableCollection<MediaServerBase> MediaServers
        {
            get
            {
                // Built on first access from the media server collection with historical entries
                // filtered out, then kept as a live observable until Dispose releases it.
                return mMediaServers ?? (mMediaServers = new MediaServerCollection().WhereIsNotHistorical().ToLiveObservable(null));
            }
        }

        /// <summary>
        /// Returns null when the name is unknown, because TryGetValue leaves the out value at its
        /// default; the lock keeps the read from overlapping a swap of the dictionary.
        /// </summary>
        public IEnumerable<AreaCityCode> GetAreaCityCodeCacheByName(string name)
        {
            IEnumerable<AreaCityCode> areaCityCode;
            lock (concurrentDictionaryCacheLock)
            {
                mAreaCityCodeCacheByName.TryGetValue(name, out areaCityCode);
            }
            return areaCityCode;
        }
        /// <summary>
        /// Returns null when no user-defined code has this key.
        /// </summary>
        public AreaCityCode GetAreaCityCodeCacheById(Guid id)
        {
            AreaCityCode areaCityCode;
            lock (concurrentDictionaryCacheLock)
            {
                mAreaCityCodeCacheById.TryGetValue(id, out areaCityCode);
            }
            return areaCityCode;
        }

        /// <summary>
        /// Builds fresh dictionaries without the lock and swaps them in at the end. Only rows with
        /// UserDefined set are loaded. For example, rows A (Name "North", code "214") and B (Name
        /// "North", code "972") give byId {A.Pkey: A, B.Pkey: B} and byName {"North": [A, B]}.
        /// </summary>
        private void PopulateAreaCityCodeCache()
        {
            var areaCityCodesByName = new ConcurrentDictionary<string, IEnumerable<AreaCityCode>>();
            var areaCityCodesById = new ConcurrentDictionary<Guid, AreaCityCode>();
            var areaCityCodes = new List<AreaCityCode>();

            // AsNoTracking keeps Entity Framework from tracking the rows, since they are only
            // copied into new AreaCityCode objects.
            foreach (var record in mDb.tblConfig_AreaCityCode.Where(x => x.UserDefined).AsNoTracking())
            {
                if (record != null)
                {
                    var areaCityCode = AreaCityCode.New(record.Pkey);
                    areaCityCode.Name = record.Name;
                    areaCityCode.Code = record.AreaCityCode;
                    // TryAdd keeps the first entry if two rows share a Pkey.
                    areaCityCodesById.TryAdd(record.Pkey, areaCityCode);
                    areaCityCodes.Add(areaCityCode);
                }
            }

            foreach (var areaCityCode in areaCityCodes)
            {
                // A repeated name copies the existing list, appends the new code and stores the
                // copy, so a list already placed in the dictionary is never changed in place.
                if (areaCityCodesByName.ContainsKey(areaCityCode.Name))
                {
                    IEnumerable<AreaCityCode> existing;
                    if (areaCityCodesByName.TryGetValue(areaCityCode.Name, out existing) && existing != null)
                    {
                        var updated = existing.ToList();
                        updated.Add(areaCityCode);
                        // TryUpdate replaces the value only while it is still the same reference
                        // as existing; nothing else writes to this local dictionary, so the check
                        // passes.
                        areaCityCodesByName.TryUpdate(areaCityCode.Name, updated, existing);
                    }
                }
                else
                {
                    areaCityCodesByName.TryAdd(areaCityCode.Name, new List<AreaCityCode> { areaCityCode });
                }
            }

            // Both assignments happen inside one lock, so a reader never sees the new by-name
            // dictionary paired with the old by-id one.
            lock (concurrentDictionaryCacheLock)
            {
                mAreaCityCodeCacheByName.Clear();
                mAreaCityCodeCacheById.Clear();
                mAreaCityCodeCacheByName = areaCityCodesByName;
                mAreaCityCodeCacheById = areaCityCodesById;
            }
        }

        /// <summary>
        /// Resolves the path on first use; if settings cannot be read, the exception is logged and
        /// an empty string is returned, and the next access tries again unless a path was already
        /// stored.
        /// </summary>
        public string StoragePath
        {
            get
            {
                if (!string.IsNullOrEmpty(mStoragePath))
                {
                    return mStoragePath;
                }
                try
                {
                    SetEnterpriseMultimediaStoragePath();
                    return mStoragePath;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, string.Format("Exception caught while attempting to read the Multimedia Storage Path from the registry: {0}", ex));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// A missing configured path falls back to DataDirectory\SearchStorage under the install
        /// directory. A failure to create the folder is logged, not thrown, so the path is stored
        /// and returned even when the folder does not exist.
        /// </summary>
        private void SetEnterpriseMultimediaStoragePath()
        {
            mStoragePath = jaltaRen.BAL.Settings.Common.MultimediaStoragePath;
            if (string.IsNullOrEmpty(mStoragePath))
            {
                mStoragePath = Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir, @"DataDirectory\SearchStorage");
                Logger.Log(Level.Warning, "Multimedia Storage Path is Empty or Null in the registry, setting default storage path to {0}", mStoragePath);
            }

            try
            {
                if (!Directory.Exists(mStoragePath))
                {
                    try
                    {
                        Directory.GetCreationTime(mStoragePath);
                        Directory.CreateDirectory(mStoragePath);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "Error trying to access folder {0}: {1}", mStoragePath, ex.Message);
                    }
                }
            }
            catch (IOException ex)
            {
                Logger.Log(this, ex);
            }
        }

        public LicenseInformation LicenseInfo
        {
            get
            {
                // Not cached here; each read asks the license tracker again.
                return LicenseTracker.Get().GetLicenseInformation();
            }
        }

        /// <summary>
        /// The save and delete wrappers in this class follow one pattern: the synchronous
        /// business-object call runs on the thread pool through Task.Factory.StartNew, and any
        /// exception it throws faults the returned task instead of reaching the caller directly.
        /// The task result is whatever Save returns.
        /// </summary>
        public Task<Enterprise> SaveEnterprise(Enterprise item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task<Contact> SaveContact(Contact item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task DeleteContact(Contact item)
        {
            // Deletes go through a new, empty collection instance rather than one of the cached
            // collections.
            return Task.Factory.StartNew(() => new ContactCollection().Delete(item));
        }


        #region Agent Group Retrieval

        /// <summary>
        /// Goes from employee to that employee's agents, then to every agent group that has at
        /// least one of those agents as a member.
        /// </summary>
        public IEnumerable<AgentGroupModel> GetAgentGroupsForEmployee(Guid employeeId)
        {
            var agents = mEntityCache.GetAgentsByEmployeeId(employeeId);

            return GetAgentGroupsForAgents(agents);
        }

        private IEnumerable<AgentGroupModel> GetAgentGroupsForAgents(IEnumerable<Agent> agents)
        {
            // The IDs are put in a list once, so the group predicate does not enumerate the agent
            // sequence again for every group.
            var agentIds = agents.Select(agent => agent.ID).ToList();

            // The result is materialized, so ToModel runs once per group, when this method is
            // called.
            return mEntityCache.GetDevices<AgentGroup>(
                ag => ag.MemberIds.Any(agentIds.Contains))
                .Select(ag => ag.ToModel())
                .ToList();
        }
        #endregion

        #region Queue Retrieval
        /// <summary>
        /// Chain: employee to queue IDs (GetQueueIdsForEmployee), to queue-group members pointing
        /// at those queues, to distinct group IDs, to the groups flagged unified or virtual. For
        /// example, members (Q1, G1) and (Q2, G1) give the set {G1}, and G1 is returned only if
        /// IsUnified or IsVirtual is set.
        /// </summary>
        public IEnumerable<QueueGroupModel> GetVirtualAndUnifiedQueueGroupsForEmployee(Guid employeeId)
        {
            var queueIds = GetQueueIdsForEmployee(employeeId);

            var queueGroupMembers = mEntityCache.GetDevices<QueueGroupMember>(m => queueIds.Contains(m.QueueRefId));

            HashSet<Guid> qroupGroupIDHashSet = new HashSet<Guid>();
            foreach (var member in queueGroupMembers)
            {
                qroupGroupIDHashSet.Add(member.QueueGroupRefId);
            }

            // Not materialized: ToModel runs again each time the caller enumerates the result.
            return mEntityCache.GetDevices<QueueGroup>(q => qroupGroupIDHashSet.Contains(q.ID) && (q.IsUnified || q.IsVirtual)).Select(item => item.ToModel(mEntityCache));
        }

        public IEnumerable<QueueModel> GetQueueModelsForEmployee(Guid employeeId)
        {
            var queueIds = GetQueueIdsForEmployee(employeeId);

            // Deferred like the queue-group query, so callers that enumerate twice build the
            // models twice.
            return mEntityCache.GetDevices<QueueBase>(queue => queueIds.Contains(queue.ID))
                .Select(item => item.ToModel(mEntityCache));
        }

        public IEnumerable<QueueBase> GetQueuesForEmployee(Guid employeeId)
        {           
            var queueIds = GetQueueIdsForEmployee(employeeId);

            // Returns the cached business objects themselves, not models.
            return mEntityCache.GetDevices<QueueBase>(queue => queueIds.Contains(queue.ID));
        }
        #endregion

        #region Extension Retrieval
        public IEnumerable<ExtensionModel> GetExtensionsForEmployee(Guid employeeId)
        {
            // Extension IDs come from the cache's employee lookup; matching extensions are turned
            // into models lazily.
            var extensionIds = GetExtensionIdsForEmployee(employeeId);

            return mEntityCache.GetDevices<Extension>(ext => extensionIds.Contains(ext.ID))
               .Select(item => item.ToModel());
        }
        #endregion

        #region Queue ID Retrieval
        /// <summary>
        /// A queue is returned if one of its members is an agent group containing any of the
        /// employee's agents, or if IsQueueUnaffected is true for the media types of those agents.
        /// For example, voice agent A1 in group G1 and queue Q1 with members [G1] gives Q1.
        /// Distinct removes queues that match through more than one path.
        /// </summary>
        public IEnumerable<Guid> GetQueueIdsForEmployee(Guid employeeId)
        {
            var agents = mEntityCache.GetAgentsByEmployeeId(employeeId);
            var agentIds = agents.Select(agent => agent.ID).ToList();
            var agentGroupIds = mEntityCache.GetDevices<AgentGroup>(
                    ag => ag.MemberIds.Any(agentIds.Contains))

                .Select(ag => ag.ID);

            // Each media type appears once in the list passed to IsQueueUnaffected.
            var agentsNodeTypes = agents.Select(agent =>
                    agent.MediaServerType).Distinct()
                .ToList();

            return mEntityCache.GetDevices<QueueBase>(queue =>
                        queue.MemberIds.Any(agentGroupIds.Contains) ||
                        queue.IsQueueUnaffected(agentsNodeTypes))
                    .Select(queue => queue.ID)
                    .Distinct();
        }
        #endregion

        #region Extension ID Retrieval

        public IEnumerable<Guid> GetExtensionIdsForEmployee(Guid employeeId)
        {           
            // Extension resolution is left entirely to the entity cache.
            return mEntityCache.GeExtensionsIdsByEmployeeId(employeeId);
        }
        #endregion  

        #region Agent Retrieval
        public IEnumerable<AgentModel> GetAgentsForEmployee(Guid employeeId)
        {
            // Materialized, so the models are built once, here.
            return mEntityCache.GetAgentsByEmployeeId(employeeId)
                .Select(agent => agent.ToModel())
                .ToList();
        }

        /// <summary>
        /// An empty GUID throws. The workflow system employee ID is never looked up: it gets a new,
        /// unsaved employee. Any other ID is matched through IsFuzzyIdentifierMatch against its
        /// string form and throws DeviceNotFoundException when nothing matches.
        /// </summary>
        public Employee GetEmployee(Guid employeeGuid, MessageConversation originalConversation = null)
        {
            if (employeeGuid == Guid.Empty)
            {
                throw new DeviceNotFoundException("Employee is null (empty employee guid)");
            }

            Employee employee;
            if (employeeGuid == Elderix.Routing.Workflow.Common.Variable.SystemVariableConstants.WorkflowEmployeeId)
            {
                // create a dummy employee with some fields copied from the MessageConversation instance
                employee = Employee.New(employeeGuid);
                if (originalConversation != null)
                {
                    // Guid.Parse throws if the conversation's site property is missing or not a
                    // GUID, and that exception reaches the caller of GetEmployee.
                    employee.SiteRefId = Guid.Parse(originalConversation.LoadProperty(PropertyName.SiteKey));
                }
            }
            else
            {
                employee = mEntityCache.GetDevice<Employee>(e => e.IsFuzzyIdentifierMatch(employeeGuid.ToString()));
                if (employee == null)
                {
                    throw new DeviceNotFoundException(string.Format("Employee is null for employee id {0}!", employeeGuid));
                }
            }

            return employee;
        }
        /// <summary>
        /// Never throws for lookup failures: the workflow system employee, an invalid ID, a missing
        /// agent and any other exception all give null, after logging in the error cases.
        /// DeviceNotFoundException from GetEmployee lands in the general catch.
        /// </summary>
        public Agent GetAgentFromEmployeeIdByMedia(Guid employeeId, NodeTypes mediaType, ActionType actionType = ActionType.None)
        {
            if (!employeeId.Equals(Elderix.Routing.Workflow.Common.Variable.SystemVariableConstants.WorkflowEmployeeId))
            {
                try
                {
                    Guid agentId = GetAgentIdFromEmployeeIdByMedia(employeeId, mediaType);
                    // For a supervisor without an agent, agentId is Guid.Empty, and this lookup
                    // runs with that value.
                    return mEntityCache.GetDevice<Agent>(a => a.ID == agentId);
                }
                catch (InvalidOperationException)
                {
                    // The action type is appended to the message only when it is not None, for
                    // example " ActionType: X".
                    Logger.Log(this, Level.Error, "GetAgentFromEmployeeId: Invalid employee id [{0}].{1}", employeeId, actionType != ActionType.None ? " ActionType: " + actionType.ToString() : string.Empty);
                }
                catch (MissingAgentException mae)
                {
                    Logger.Log(this, Level.Error, "GetAgentFromEmployeeId: Could not find an {0} agent associated with the employee [{1}].", mediaType.ToString(), mae.EmployeeId);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }
            return null;
        }

        public Agent GetAgentById(Guid agentId)
        {
            return mEntityCache.GetDevice<Agent>(a => a.ID == agentId);
        }

        public List<Agent> GetVoiceAgents()
        {
            // Voice means either of the two Cisco SIP media server types; Distinct drops repeated
            // references from the cache.
            return mEntityCache.GetDevices<Agent>(a => a.MediaServerType == NodeTypes.CiscoUCCESipMediaServer || a.MediaServerType == NodeTypes.CIUCCENGSip).Distinct().ToList();
        }

        public List<Extension> GetExtensions()
        {
            // Returns every extension in the cache, with duplicates removed.
            return mEntityCache.GetDevices<Extension>().Distinct().ToList();
        }

        public Employee GetEmployeeById(Guid employeeId)
        {
            return mEntityCache.GetDevice<Employee>(a => a.ID == employeeId);
        }

        public Guid GetAgentIdFromEmployeeIdByMedia(Guid employeeId, NodeTypes mediaType)
        {
            // Matches both the employee and the exact media type, so an employee with only an
            // email agent has no voice agent here.
            var agent = mEntityCache.GetDevice<Agent>(a => a.EmployeeRefId == employeeId && a.MediaServerType == mediaType);

            if (agent == null)
            {
                // With no agent, the employee's supervisor license decides: None throws
                // MissingAgentException, and any other license returns Guid.Empty instead.
                // GetEmployee can itself throw DeviceNotFoundException for an unknown employee.
                if (((IConfiguration)this).GetEmployee(employeeId).SupervisorLicense == EmployeeSupervisorLicenseType.None)
                {
                    throw new MissingAgentException(string.Format("Could not find an agent for employee Id {0}", employeeId), employeeId);
                }
                return Guid.Empty;
            }

            return agent.ID;
        }

        #endregion

        #region Queue Retrieval

        public List<QueueBase> GetVoiceQueues()
        {
            // Same media types as GetVoiceAgents, applied to queues.
            return mEntityCache.GetDevices<QueueBase>(q => q.MediaServerType == NodeTypes.CiscoUCCESipMediaServer || q.MediaServerType == NodeTypes.CIUCCENGSip).Distinct().ToList();
        }

        public List<QueueBase> GetEmailQueues()
        {
            // Returns every queue on an email server, whatever its members.
            return mEntityCache.GetDevices<QueueBase>(q => q.MediaServerType == NodeTypes.EmailServer).Distinct().ToList();
        }

        #endregion

        #region Employee Retrieval

        public List<Employee> GetEmployees()
        {
            // Returns every employee in the cache, with duplicates removed.
            return mEntityCache.GetDevices<Employee>().Distinct().ToList();
        }

        #endregion

        #region Media Specific Queue Retrieval

        public List<QueueBase> GetEmailQueuesForAgent(Agent agent)
        {
            // First finds the groups that contain this agent; the list is materialized once, not
            // re-run for each queue.
            var agentGroupIds = mEntityCache.GetDevices<AgentGroup>(ag => ag.MemberIds.Contains(agent.ID)).Select(ag => ag.ID).Distinct().ToList();
            // A queue qualifies when it is on an email server and at least one of its members is
            // one of those groups. For example, the agent in G2 and an email queue with members
            // [G1, G2] gives that queue.
            return mEntityCache.GetDevices<QueueBase>(q => q.MediaServerType == NodeTypes.EmailServer && q.MemberIds.Any(qmid => agentGroupIds.Contains(qmid))).Distinct().ToList();
        }

        public List<QueueBase> GetSmsQueuesForAgent(Agent agent)
        {
            var agentGroupIds = mEntityCache.GetDevices<AgentGroup>(ag => ag.MemberIds.Contains(agent.ID)).Select(ag => ag.ID).Distinct().ToList();
            // Same as GetEmailQueuesForAgent but for OpenMedia queues.
            return mEntityCache.GetDevices<QueueBase>(q => q.MediaServerType == NodeTypes.OpenMedia && q.MemberIds.Any(qmid => agentGroupIds.Contains(qmid))).Distinct().ToList();
        }

        public QueueBase GetQueueForMedia(Guid queueId, NodeTypes type)
        {
            // Returns null if the queue exists but on a different media type.
            return mEntityCache.GetDevice<QueueBase>(q => q.ID.Equals(queueId) && q.MediaServerType == type);
        }

        public QueueBase GetMultimediaQueue(Guid queueId)
        {
            // Restricts the lookup to media types listed in MediaServerCollection.MCCNodeTypes, so
            // a queue of another type gives null.
            return mEntityCache.GetDevice<QueueBase>(q => MediaServerCollection.MCCNodeTypes.Contains(q.MediaServerType) && q.ID.Equals(queueId));
        }

        public QueueBase GetQueue(Guid queueId)
        {
            // Returns the queue with this ID whatever its media type, or null.
            return mEntityCache.GetDevice<QueueBase>(q => q.ID.Equals(queueId));
        }

        public Sites GetSite(Guid siteKey)
        {
            // Looks up the site by ID in the entity cache.
            return mEntityCache.GetDevice<Sites>(s => s.ID.Equals(siteKey));
        }


        #endregion

        #region Save/Delete Business Objects

        public Task<Sites> SaveSite(Sites item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task DeleteSite(Sites item)
        {
            return Task.Factory.StartNew(() => new SiteCollection().Delete(item));
        }

        public Task<Employee> SaveEmployee(Employee item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task DeleteEmployee(Employee item)
        {
            return Task.Factory.StartNew(() => new EmployeeCollection().Delete(item));
        }

        public Task DeleteAgent(Agent item)
        {
            return Task.Factory.StartNew(() => new AgentCollection().Delete(item));
        }

        public Task DeleteAgentGroup(AgentGroup item)
        {
            return Task.Factory.StartNew(() => new AgentGroupCollection().Delete(item));
        }

        public Task DeleteQueue(QueueBase item)
        {
            return Task.Factory.StartNew(() => new QueueCollection().Delete(item));
        }

        public Task DeleteQueueGroup(QueueGroup item)
        {
            return Task.Factory.StartNew(() => new QueueGroupCollection().Delete(item));
        }

        public Task DeleteMakeBusyReason(MakeBusyReason item)
        {
            return Task.Factory.StartNew(() => new MakeBusyReasonCollection().Delete(item));
        }

        public Task DeleteWorkflow(IWorkflowEntity item)
        {
            // The cast accepts only Callflow; any other IWorkflowEntity, such as a Subroutine,
            // faults the task with an invalid-cast error, and subroutines use DeleteSubroutine.
            return Task.Factory.StartNew(() => new CallflowCollection().Delete((Callflow)item));
        }

        public Task DeleteSubroutine(Subroutine item)
        {
            return Task.Factory.StartNew(() => new SubroutineCollection().Delete(item));
        }

        public Task DeleteDndReasonCode(DNDReasonCode item)
        {
            // Uses the fully qualified collection type, as in SaveAccountCode below.
            return Task.Factory.StartNew(() => new jaltaRen.Configuration.BusinessObjects.DNDReasonCodeCollection().Delete(item));
        }

        public Task DeleteAccountCode(AccountCode item)
        {
            // Delete account code
            return Task.Factory.StartNew(() => new jaltaRen.Configuration.BusinessObjects.AccountCodeCollection().Delete(item));
        }

        public Task DeleteMediaServer(MediaServerBase item)
        {
            return Task.Factory.StartNew(() => new MediaServerCollection().Delete(item));
        }

        public Task DeleteMailServer(SMTPServer item)
        {
            return Task.Factory.StartNew(() => new SMTPServerCollection().Delete(item));
        }

        public Task DeleteServer(Computer item)
        {
            // Deletes the server through a new ComputerCollection, like the other delete wrappers.
            return Task.Factory.StartNew(() => new ComputerCollection().Delete(item));
        }

        public Task<SecurityRole> SaveSecurityRole(SecurityRole item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task DeleteSecurityRole(SecurityRole item)
        {
            return Task.Factory.StartNew(() => new SecurityRoleCollection().Delete(item));
        }

        public Task<PreAnnounce> SaveAgentGreeting(PreAnnounce item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task DeleteAgentGreeting(PreAnnounce item)
        {
            return Task.Factory.StartNew(() => new PreAnnounceCollection().Delete(item));
        }

        public Task Sync(VoiceMediaServerBase item)
        {
            // ExecuteSync runs on the thread pool; the task completes when it returns and faults
            // if it throws.
            return Task.Factory.StartNew(item.ExecuteSync);
        }

        public Task<Agent> SaveAgent(Agent item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task<AgentGroup> SaveAgentGroup(AgentGroup item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task<QueueBase> SaveQueue(QueueBase item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task<QueueGroup> SaveQueueGroup(QueueGroup item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task<MakeBusyReason> SaveMakeBusyReason(MakeBusyReason item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task<IWorkflowEntity> SaveWorkflowEntity(IWorkflowEntity item)
        {
            // Dispatches on the runtime type, because Callflow and Subroutine each have their own
            // Save; any other implementation faults the task with ArgumentException.
            return Task.Factory.StartNew<IWorkflowEntity>(() =>
            {
                if (item is Callflow)
                {
                    return ((Callflow)item).Save();
                }

                if (item is Subroutine)
                {
                    return ((Subroutine)item).Save();
                }
                throw new ArgumentException(string.Format("Unknown workflow enity encountered {0}", item.GetType()), nameof(item));
            });
        }

        public Task<Subroutine> SaveSubroutine(Subroutine item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task<DNDReasonCode> SaveDndReasonCode(DNDReasonCode item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task<jaltaRen.Configuration.BusinessObjects.AccountCode> SaveAccountCode(jaltaRen.Configuration.BusinessObjects.AccountCode item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task<MediaServerBase> SaveMediaServer(MediaServerBase item)
        {
            // Saves any media server subtype through the base class.
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task<SMTPServer> SaveMailServer(SMTPServer item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task<Computer> SaveServer(Computer item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        #endregion

        #region Misc

        /// <summary>
        /// Returns a new, unsaved Callflow; nothing is persisted until it is saved. WorkflowData is
        /// replaced only when a template exists and has content, so types without a template keep
        /// the default that Callflow.New gives.
        /// </summary>
        public Callflow CreateDefaultWorkflow(string name, WorkflowType workflowtype)
        {
            Callflow callflow = Callflow.New();
            callflow.Name = name;
            callflow.Type = workflowtype;

            // update callflow for workflow template file if found
            string fileContentData = LoadDefaultWorkflowData(workflowtype);
            if (!string.IsNullOrEmpty(fileContentData))
            {
                callflow.WorkflowData = fileContentData;
            }

            return callflow;
        }

        /// <summary>
        /// Loads the workflow template file for the specified type
        /// </summary>
        /// <param name="workflowtype"></param>
        /// <returns>The file content data, or empty string if the type has no template</returns>
        private static string LoadDefaultWorkflowData(WorkflowType workflowtype)
        {
            // map array of filename for each workflow type
            Dictionary<WorkflowType, string> workflowNameFileMap = new Dictionary<WorkflowType, string>()
            {
                { WorkflowType.ChatInbound, "DefaultInboundChat" },
                { WorkflowType.EmailInbound, "DefaultInboundEmail" },
                { WorkflowType.OpenMediaInbound, "DefaultInboundOpenMedia" },
                { WorkflowType.SMSInbound, "DefaultInboundSMS" },
                { WorkflowType.ChatInqueue, "DefaultInqueueChat" },
                { WorkflowType.EmailInqueue, "DefaultInqueueEmail" },
                { WorkflowType.OpenMediaInqueue, "DefaultInqueueOpenMedia" },
                { WorkflowType.SMSInqueue, "DefaultInqueueSMS" },
                { WorkflowType.ChatResponse, "DefaultResponseChat" },
            };

            // Only the nine mapped types have templates; any other type returns an empty string,
            // and CreateDefaultWorkflow leaves WorkflowData unchanged.
            if (!workflowNameFileMap.ContainsKey(workflowtype))
            {
                return String.Empty;
            }

            // Get the workflow file
            var workflowFile = Path.Combine(
                Path.Combine(Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir, @"Applications\YSE\Resources\DefaultWorkflows"), "en"),
                workflowNameFileMap[workflowtype] + ".en.xaml");

            // A mapped type whose file is missing makes ReadAllText throw, and the exception
            // passes through CreateDefaultWorkflow to its caller.
            return File.ReadAllText(workflowFile);
        }

        #endregion

        #region SecurityAuth 

        /// <summary>
        /// Only removals and changes of the OldLastModified property are watched. Added roles are
        /// not loaded here; they are loaded the first time GetSecurityRoleAuthData asks for them.
        /// </summary>
        private void LoadAllSecurityRoles()
        {
            var roles = mEntityCache.GetObservable<SecurityRole>();

            // Each removed role's cached entry is dropped, so the next request loads it again.
            mDisposables.Add(roles.AsCollectionObservable()
                .Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                .SelectMany(args => args.OldItems)
                .Subscribe(RemoveAuthData));

            // A change to OldLastModified on a role triggers a reload of that role's data.
            mDisposables.Add(roles.AsChildPropertyObservable()
                .Where(args => args.PropertyName.Equals(SecurityRole.Properties.OldLastModified.Name))
                .Select(args => args.ChildElement)
                .Subscribe(UpdateAuthData));
        }

        private void RemoveAuthData(SecurityRole securityRole)
        {
            Logger.Log(this, Level.Debug, "Clear security data for role [{0}]-[{1}]", securityRole.Name, securityRole.ID);

            // Removing an ID that was never cached does nothing.
            mSecurityRoleData.TryRemove(securityRole.ID, out _);
        }

        private void UpdateAuthData(SecurityRole securityRole)
        {
            Logger.Log(this, Level.Debug, "Updating security data for role [{0}]-[{1}]", securityRole.Name, securityRole.ID);

            // The returned task is not awaited; the cache entry is replaced when the load
            // finishes.
            LoadSecurityRoleAuthData(securityRole.ID);
        }

        /// <summary>
        /// Loads the role from the entity cache, normalizes each operation name in place and caches
        /// the result. Unknown roles return null and nothing is cached.
        /// </summary>
        private Task<DSAuthorization> LoadSecurityRoleAuthData(Guid securityRoleId)
        {
            return Task.Factory.StartNew(() =>
            {
                DSAuthorization retVal = null;
                var securityRole = mEntityCache.GetDevice<SecurityRole>(securityRoleId);
                if (securityRole != null)
                {
                    retVal = securityRole.GetAuthorizationData();
                    foreach (DSAuthorization.tblSecurityOperationsRow tblSecurityOperationsRow in retVal.tblSecurityOperations)
                    {
                        string name = tblSecurityOperationsRow.Name;
                        Match match = Regex.Match(name, "uuid:\\/\\/\\w*\\/(\\d*\\/).*");
                        if (match.Success)
                        {
                            string value = match.Groups[1].Value;
                            string name2 = name.Replace(value, "");
                            tblSecurityOperationsRow.Name = name2;
                        }
                        tblSecurityOperationsRow.Name = tblSecurityOperationsRow.Name.ToLowerInvariant();
                    }
                    // Replaces any existing entry with the freshly loaded data.
                    mSecurityRoleData.AddOrUpdate(securityRoleId, retVal, (i, d) => retVal);
                }
                return retVal;
            });
        }

        /// <summary>
        /// A cache hit returns at once. A miss blocks the caller on .Result, so load errors arrive
        /// wrapped in an AggregateException. An unknown role returns null and is retried on every
        /// call, because null is never cached.
        /// </summary>
        public DSAuthorization GetSecurityRoleAuthData(Guid securityRoleId)
        {
            if (!mSecurityRoleData.TryGetValue(securityRoleId, out var value))
            {
                value = LoadSecurityRoleAuthData(securityRoleId).Result;
            }
            return value;
        }

        #endregion

        /// <summary>
        /// Static events are detached first so no new change events arrive, then the worker thread
        /// is stopped and joined, then the role subscriptions and the media server collection are
        /// released.
        /// </summary>
        public void Dispose()
        {
            AreaCityCodeCollection.EntityDataChanged -= AreaCityCodeCollection_EntityDataChanged;
            AlarmStatusCollection.EntityDataChanged -= AlarmStatusCollection_EntityDataChanged;
            AlarmCollection.EntityDataChanged -= AlarmCollection_EntityDataChanged;

            StopSendConfigUpdatesThread();

            mDisposables.ForEach(disposable =>
            {
                disposable.Dispose();
            });

            if (mMediaServers != null)
            {
                mMediaServers.Dispose();
                mMediaServers = null;
            }
        }

        public void SetCulture(Employee employee)
        {
            // A null employee falls back to en-US; an unknown language code makes the CultureInfo
            // constructor throw.
            string languageCode = employee != null ? employee.Language.GetLanguageCode() : "en-US";

            // Only the calling thread's cultures change; other threads are unaffected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(languageCode);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageCode);
        }

        public static string GetNotificationString(string value)
        {
            // For example, "Queue" gives "Notification:Queue".
            return string.Format("{0}:{1}", "Notification", value);
        }

        #region CommonUCSDK

        public Task<CallVariable> SaveVariable(CallVariable item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task DeleteVariable(CallVariable item)
        {
            return Task.Factory.StartNew(() => new CallVariableCollection().Delete(item));
        }

        #endregion

        #region DataProviders

        public Task<DNIS> SaveDnis(DNIS item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task DeleteDnis(DNIS item)
        {
            return Task.Factory.StartNew(() => new DNISCollection().Delete(item));
        }

        public Task<DatabaseProvider> SaveDataProvider(DatabaseProvider item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task DeleteDataProvider(DatabaseProvider item)
        {
            return Task.Factory.StartNew(() => new DatabaseCollection().Delete(item));
        }

        #endregion

        #region Prompts

        public Task<Prompt> SavePrompt(Prompt item)
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        public Task DeletePrompt(Prompt item)
        {
            return Task.Factory.StartNew(() => new PromptCollection().Delete(item));
        }

        #endregion

        #region Config Changed Events

        /// <summary>
        /// Enum values are stored as ints in the model, so clients receive numbers, not names.
        /// </summary>
        private void AddConfigChangedEvent(Guid id, ConfigurationElement itemType, ConfigChangeType changeType)
        {
            lock (mSignalREventsLocker)
            {
                mSignalREventBuffer.Add(new ConfigItemChangedModel
                {
                    Id = id,
                    ConfigItemType = (int)itemType,
                    ConfigChangeType = (int)changeType,
                });
            }
        }

        /// <summary>
        /// Signals the worker only when something is buffered, and checks under the same lock the
        /// handlers use to add, so the check does not overlap an add.
        /// </summary>
        private void CheckConfigEventBuffer()
        {
            lock (mSignalREventsLocker)
            {
                if (mSignalREventBuffer.Count > 0)
                {
                    mSendConfigUpdatesEventNotify.Set();
                }
            }
        }

        /// <summary>
        /// Does nothing if a thread already exists. A new Thread is a foreground thread by default,
        /// and this loop ends only through StopSendConfigUpdatesThread.
        /// </summary>
        private void StartSendConfigUpdatesThread()
        {
            if (mSendConfigUpdatesThread == null)
            {
                mConfigUpdatesThreadIsRunning = true;
                mSendConfigUpdatesThread = new Thread(new ThreadStart(SendConfigUpdates));
                mSendConfigUpdatesThread.Start();
            }
        }

        /// <summary>
        /// The flag is cleared before Set, so the woken worker finds it false and exits without
        /// sending. Join is skipped when the worker thread itself calls this method, because a
        /// thread cannot wait for itself to end.
        /// </summary>
        private void StopSendConfigUpdatesThread()
        {
            mConfigUpdatesThreadIsRunning = false;
            if (mSendConfigUpdatesThread != null)
            {
                mSendConfigUpdatesEventNotify.Set();
                if (Thread.CurrentThread.ManagedThreadId != mSendConfigUpdatesThread.ManagedThreadId)
                {
                    mSendConfigUpdatesThread.Join();
                }
                mSendConfigUpdatesThread = null;
            }
        }

        /// <summary>
        /// Each wake drains everything buffered so far. The flag is checked again after WaitOne so
        /// the wake from StopSendConfigUpdatesThread ends the loop without sending.
        /// </summary>
        private void SendConfigUpdates()
        {
            while (mConfigUpdatesThreadIsRunning)
            {
                mSendConfigUpdatesEventNotify.WaitOne();

                if (mConfigUpdatesThreadIsRunning)
                {
                    
                    using (mSignalREventsToSend)
                    {
                        // The copy and the buffer's disposal both happen inside the lock, so
                        // handlers can add to the buffer again only after the copy is done.
                        lock (mSignalREventsLocker)
                        {
                            using (mSignalREventBuffer)
                            {
                                // Null entries are filtered out during the copy; the send loop
                                // checks for null again as well.
                                mSignalREventsToSend.AddAll(mSignalREventBuffer.Where(item => item != null));
                            }
                        }
                        // Sending happens outside the lock, so event handlers are not blocked
                        // while SignalR calls are in progress.
                        mSignalREventsToSend.ForEach(item =>
                        {
                            if (item != null)
                            {
                                Logger.Log(Level.Debug, $"Sending config notification: ChangeType: {item.ConfigChangeType}, ItemType: {item.ConfigItemType}, Id: {item.Id}");
                                // Each event is a separate configItemChanged call to every
                                // EmployeeHub client; a batch of three deletions sends three
                                // messages.
                                mSignalRGroupService.SendToAllClients<EmployeeHub>(group =>
                                {
                                    group.configItemChanged(item);
                                });
                            }
                        });
                    }
                }
            }
        }

        #endregion
    }
}
