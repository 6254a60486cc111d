/*
 * Exposes the enterprise configuration objects through IConfiguration: it resolves employees to
 * their agents, agent groups, queues and extensions, saves and deletes entities on background
 * tasks, builds default workflows from resource files, and reports backup and restore progress.
 * Security role authorization data is cached per role and per employee. Entries are dropped when
 * enterprise change events report a role as edited or deleted, or when the role collection loaded
 * at construction reports a removal or a child property change. Backup and restore state lives in
 * static fields that the enterprise config service's events update. Dispose ends the role
 * subscriptions and detaches the enterprise change handler.
 */
using Csla;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;

namespace Elderix.DralelioConfig.Services
{
    public class ConfigurationService : IConfiguration, IDisposable
    {
        /// <summary>
        /// Maps a workflow type to the base name of its default workflow file;
        /// LoadDefaultWorkflowData appends ".en.xaml". A type missing from this map gets no default
        /// data, so CreateDefaultWorkflow leaves that workflow's data as Callflow.New created it.
        /// </summary>
        private static readonly Dictionary<WorkflowType, string> mWorkflowNameFileMap = new Dictionary<WorkflowType, string>
        {
            {WorkflowType.ChatInbound, "DefaultInboundChat"},
            {WorkflowType.EmailInbound, "DefaultInboundEmail"},
            {WorkflowType.OpenMediaInbound,"DefaultInboundOpenMedia"},
            {WorkflowType.SMSInbound, "DefaultInboundSMS"},
            {WorkflowType.ChatInqueue, "DefaultInqueueChat"},
            {WorkflowType.EmailInqueue,"DefaultInqueueEmail"},
            {WorkflowType.OpenMediaInqueue, "DefaultInqueueOpenMedia"},
            {WorkflowType.SMSInqueue, "DefaultInqueueSMS"},
            {WorkflowType.ChatResponse, "DefaultResponseChat"}
        };

        /// <summary>
        /// Outer key is the security role id and inner key is the employee id.
        /// LoadSecurityRoleAuthData writes it, GetSecurityRoleAuthData reads it, and RemoveAuthData
        /// drops a role's whole inner dictionary at once. Concurrent dictionaries are used because
        /// loads run on task threads while event handlers remove entries.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, ConcurrentDictionary<Guid, DSAuthorization>> mSecurityRoleData = new ConcurrentDictionary<Guid, ConcurrentDictionary<Guid, DSAuthorization>>();
        /// <summary>
        /// Holds the role collection subscriptions made in LoadAllSecurityRoles so that Dispose can
        /// end them.
        /// </summary>
        private readonly IList<IDisposable> mDisposables = new List<IDisposable>();
        /// <summary>
        /// Its BackupStarted, BackupComplete, RestoreStarted and RestoreComplete events are the
        /// only inputs to the static status fields below.
        /// </summary>
        private readonly EnterpriseConfigService mEnterpriseConfigService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
        /// <summary>
        /// Built lazily by MediaServers. Dispose disposes it and sets it back to null, so a later
        /// read builds a new collection.
        /// </summary>
        private IObservableCollection<MediaServerBase> mMediaServers;
        /// <summary>
        /// Filled by SetEnterpriseMultimediaStoragePath; StoragePath returns it directly once it is
        /// non-empty.
        /// </summary>
        private string mStoragePath;
        /// <summary>
        /// These fields are static. Only the first constructor sets their initial values, and every
        /// constructor subscribes its own service's events, so all instances share the backup and
        /// restore state.
        /// </summary>
        private static string mBackupStatus;
        private static BackupResponse mBackupResponse;
        private static string mRestoreStatus;
        private static RestoreResponse mRestoreResponse;
        private static string mLastRestoreDate;

        /// <summary>
        /// Roles are loaded and their subscriptions made before any handler is attached, so a role
        /// change arriving during construction finds the subscriptions already in place.
        /// </summary>
        public ConfigurationService()
        {
            LoadAllSecurityRoles();
            Enterprise.EntityDataChanged += Enterprise_EntityDataChanged;
            mEnterpriseConfigService.BackupStarted += EnterpriseConfig_BackupStarted;
            mEnterpriseConfigService.BackupComplete += EnterpriseConfig_BackupComplete;
            mEnterpriseConfigService.RestoreStarted += EnterpriseConfig_RestoreStarted;
            mEnterpriseConfigService.RestoreComplete += EnterpriseConfig_RestoreComplete;
            if (mBackupStatus == null)
            {
                mBackupResponse = new BackupResponse();
                mBackupStatus = "Not Started";
                mRestoreResponse = new RestoreResponse();
                mRestoreStatus = "Not Started";
                // LastRestoreDate starts as DateTime.MinValue formatted in the constructing
                // thread's current culture, not as an empty string.
                mLastRestoreDate = DateTime.MinValue.ToString();
            }
        }

        /// <summary>
        /// For each change batch the license is refreshed and lookups are synced before any role
        /// entries are removed. Only SecurityRole changes of type Edit or Delete touch the cache;
        /// Add changes and other device types are skipped.
        /// </summary>
        private void Enterprise_EntityDataChanged(object sender, EntityDataChangedEventArgs e)
        {
            if (e is null) return;
            LicenseTracker.Get().RefreshLicense();
            LookUpManager.SyncChanges(e.ChangeList);
            foreach (EntityDataChange change in e.ChangeList)
            {
                if (change.DeviceType != "SecurityRole") continue;
                if (change.ChangeType == EntityDataChangeType.Edit || change.ChangeType == EntityDataChangeType.Delete)
                {
                    // The role is fetched by id before its entry is removed. For a deleted role
                    // that fetch may return nothing, and the entry is then removed by id alone.
                    RemoveAuthData(change.ID);
                }
            }
        }

        private void EnterpriseConfig_BackupStarted(object sender, BackupStartedEventArgs e)
        {
            if (e is null) return;
            // Clearing the response when a backup starts keeps readers from seeing the previous
            // run's result while the new one is in progress.
            mBackupStatus = "Started";
            mBackupResponse = new BackupResponse();
        }

        private void EnterpriseConfig_BackupComplete(object sender, BackupCompleteEventArgs e)
        {
            if (e is null) return;
            // The event's response replaces the stored one, and its HasErrors flag alone decides
            // between "Failed" and "Complete".
            mBackupResponse = e.Response;
            if (e.Response.HasErrors)
                mBackupStatus = "Failed";
            else
                mBackupStatus = "Complete";
        }

        private void EnterpriseConfig_RestoreStarted(object sender, RestoreStartedEventArgs e)
        {
            if (e is null) return;
            mRestoreStatus = "Started";
            mRestoreResponse = new RestoreResponse();
        }

        private void EnterpriseConfig_RestoreComplete(object sender, RestoreCompleteEventArgs e)
        {
            if (e is null) return;
            // Only a restore without errors updates LastRestoreDate, using local time formatted in
            // the current culture. A failed restore keeps the date of the last successful one.
            mRestoreResponse = e.Response;
            if (e.Response.HasErrors)
                mRestoreStatus = "Failed";
            else
            {
                mRestoreStatus = "Complete";
                mLastRestoreDate = DateTime.Now.ToString();
            }
        }

        /// <summary>
        /// Built on first read from the non-historical media servers as a live observable
        /// collection. Each later read returns that same instance until Dispose clears it.
        /// </summary>
        public IObservableCollection<MediaServerBase> MediaServers =>
            mMediaServers ?? (mMediaServers = new MediaServerCollection().WhereIsNotHistorical().ToLiveObservable());

        /// <summary>
        /// Returns the cached path when it is set. Otherwise it resolves the path through
        /// SetEnterpriseMultimediaStoragePath. If that throws, the warning is logged and an empty
        /// string is returned; the empty value is not cached, so the next read tries again.
        /// </summary>
        public string StoragePath
        {
            get
            {
                if (!string.IsNullOrEmpty(mStoragePath))
                    return mStoragePath;

                try
                {
                    SetEnterpriseMultimediaStoragePath();
                    return mStoragePath;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning, "Exception caught while attempting to read the Multimedia Storage Path from the registry: {0}", ex);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Queries the license tracker on every read; nothing is cached here.
        /// </summary>
        public LicenseInformation LicenseInfo => LicenseTracker.Get().GetLicenseInformation();

        public string BackupStatus { get => ConfigurationService.mBackupStatus; private set => ConfigurationService.mBackupStatus = value; }
        public BackupResponse BackupResponse { get => ConfigurationService.mBackupResponse; private set => ConfigurationService.mBackupResponse = value; }
        public string RestoreStatus { get => ConfigurationService.mRestoreStatus; private set => ConfigurationService.mRestoreStatus = value; }
        public RestoreResponse RestoreResponse { get => ConfigurationService.mRestoreResponse; private set => ConfigurationService.mRestoreResponse = value; }
        public string LastRestoreDate { get => ConfigurationService.mLastRestoreDate; private set => ConfigurationService.mLastRestoreDate = value; }

        /// <summary>
        /// Save runs on a task started with Task.Factory.StartNew. The task's result is the object
        /// that Save returns, and any exception from Save faults the task rather than being thrown
        /// to the caller.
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
            return Task.Factory.StartNew(() =>
            {
                // Deletion goes through a new ContactCollection instance rather than through the
                // contact itself.
                new ContactCollection().Delete(item);
            });
        }

        /// <summary>
        /// The agent groups are copied into a list inside the using block. The observable is
        /// therefore disposed before the models are mapped, and the mapped result is a materialized
        /// list.
        /// </summary>
        public IEnumerable<AgentGroupModel> GetAgentGroupsForEmployee(Employee employee)
        {
            IList<AgentGroup> agentGroups;
            using (var observableAgentGroups = ObservableEntityCollectionFactory.ToAgentGroupObservable(employee))
            {
                agentGroups = observableAgentGroups.ToSafeList();
            }

            return agentGroups.Select(ag => ag.ToModel()).ToList();
        }

        /// <summary>
        /// The projection is deferred, but the queues it reads were already loaded and filtered in
        /// memory by the private overload.
        /// </summary>
        public IEnumerable<QueueModel> GetQueuesForEmployee(Guid employeeId)
        {
            GetQueuesForEmployee(employeeId, out IQueryable<QueueBase> queues);
            return queues.Select(item => item.ToModel());
        }

        public IEnumerable<ExtensionModel> GetExtensionsForEmployee(Guid employeeId)
        {
            // Goes through GetEmployeeById, so an empty or unknown id throws
            // DeviceNotFoundException.
            return ((IQueryable<Extension>)GetEmployeeById(employeeId).LoadAssignedExtensions()).Select(item => item.ToModel());
        }

        public IEnumerable<Guid> GetQueueIdsForEmployee(Guid employeeId)
        {
            // Distinct removes repeated ids from the filtered queue list.
            GetQueuesForEmployee(employeeId, out var queues);
            return queues.Select(q => q.ID).Distinct();
        }

        /// <summary>
        /// Keeps a queue only if its media server type matches one of the employee's agents and at
        /// least one of its member ids is one of the employee's agent groups. Example: agents on
        /// Chat and Email and group ids {G1}. A Chat queue with members {G1, G2} is kept, an SMS
        /// queue with {G1} is dropped, and an Email queue with {G3} is dropped. The employee is
        /// loaded directly, so the workflow employee id gets no special handling here.
        /// </summary>
        private void GetQueuesForEmployee(Guid employeeId, out IQueryable<QueueBase> queues)
        {
            var employee = Entity<Employee>.GetByID(employeeId);
            if (employee == null)
            {
                throw new DeviceNotFoundException("No such employee with the given ID");
            }

            var agents = employee.LoadAssignedAgents();
            var agentGroupIds = GetAgentGroupsForEmployee(employee).Select(ag => ag.Id).ToList();
            var agentsNodeTypes = agents.Select(agent => agent.MediaServerType).Distinct().ToList();
            var qc = new QueueCollection();

            // All queues are loaded and copied into a list before filtering, so the filter runs in
            // memory. AsQueryable only wraps that list.
            queues = qc.Load()
                .OfType<QueueBase>()
                .ToList()
                .Where(
                    queue =>
                        agentsNodeTypes.Contains(queue.MediaServerType) &&
                        queue.MemberIds.Any(agentGroupIds.Contains)
                ).AsQueryable();
        }

        /// <summary>
        /// OfType keeps only the assigned items that are Agent instances. The Guid overloads below
        /// do the same after resolving the employee through GetEmployeeById, which throws for an
        /// empty or unknown id.
        /// </summary>
        public IEnumerable<AgentModel> GetAgentsForEmployee(Employee employee)
        {
            return employee.LoadAssignedAgents().OfType<Agent>().Select(a => a.ToModel());
        }

        public IEnumerable<Agent> GetAgentsByEmployee(Employee employee)
        {
            return employee.LoadAssignedAgents().OfType<Agent>();
        }

        public IEnumerable<AgentModel> GetAgentsForEmployee(Guid employeeId)
        {
            return GetEmployeeById(employeeId).LoadAssignedAgents().OfType<Agent>().Select(a => a.ToModel());
        }

        public IEnumerable<Agent> GetAgentsByEmployee(Guid employeeId)
        {
            return GetEmployeeById(employeeId).LoadAssignedAgents().OfType<Agent>();
        }

        /// <summary>
        /// An empty guid throws. The workflow employee id gets a new Employee built by Employee.New
        /// rather than a loaded one; its SiteRefId comes from the conversation's SiteKey property
        /// when a conversation is given, and Guid.Parse throws if that property is not a guid. Any
        /// other id is loaded, and a missing employee throws DeviceNotFoundException.
        /// </summary>
        public Employee GetEmployee(Guid employeeGuid, MessageConversation originalConversation = null)
        {
            if (employeeGuid == Guid.Empty)
            {
                throw new DeviceNotFoundException("Employee is null (empty employee guid)");
            }

            Employee employee;

            if (employeeGuid == SystemVariableConstants.WorkflowEmployeeId)
            {
                employee = Employee.New(employeeGuid);
                if (originalConversation is object)
                {
                    employee.SiteRefId = Guid.Parse(originalConversation.LoadProperty(PropertyName.SiteKey));
                }
            }
            else
            {
                employee = Employee.GetByID(employeeGuid);
                if (employee == null)
                {
                    throw new DeviceNotFoundException($"Employee is null for employee id {employeeGuid}!");
                }
            }

            return employee;
        }

        public List<Employee> GetEmployees()
        {
            // Distinct removes duplicates according to Employee's equality.
            return new EmployeeCollection().Load().Cast<Employee>().Distinct().ToList();
        }

        /// <summary>
        /// Returns null for the workflow employee id without a lookup. It also returns null, after
        /// logging, when InvalidOperationException, MissingAgentException or any other exception is
        /// thrown, and returns null without logging when the employee has no agent of that media
        /// type. The action type appears only in the log message.
        /// </summary>
        public Agent GetAgentFromEmployeeIdByMedia(Guid employeeId, NodeTypes mediaType, ActionType actionType = ActionType.None)
        {
            if (employeeId != SystemVariableConstants.WorkflowEmployeeId)
            {
                try
                {
                    return GetEmployeeById(employeeId).LoadAssignedAgents().FirstOrDefault(a => a.MediaServerType == mediaType);
                }
                catch (InvalidOperationException)
                {
                    Logger.Log(this, Level.Warning, "GetAgentFromEmployeeId: Invalid employee id [{0}].{1}", employeeId, actionType != ActionType.None ? " ActionType: " + actionType.ToString() : string.Empty);
                }
                catch (MissingAgentException ex)
                {
                    Logger.Log(this, Level.Warning, "GetAgentFromEmployeeId: Could not find an {0} agent associated with the employee [{1}].", mediaType.ToString(), ex.EmployeeId);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }

            return null;
        }

        public Employee GetEmployeeById(Guid employeeId)
        {
            return GetEmployee(employeeId);
        }

        /// <summary>
        /// Unlike GetAgentFromEmployeeIdByMedia, this method throws instead of returning null. When
        /// no agent matches the media type, an employee whose SupervisorLicense is None causes
        /// MissingAgentException. An employee with any supervisor license gets Guid.Empty, so
        /// supervisors without an agent on that media are not treated as errors.
        /// </summary>
        public Guid GetAgentIdFromEmployeeIdByMedia(Guid employeeId, NodeTypes mediaType)
        {
            var employee = GetEmployeeById(employeeId);

            var agent = employee.LoadAssignedAgents().FirstOrDefault(a => a.MediaServerType == mediaType);
            if (agent is null)
            {
                if (employee.SupervisorLicense == EmployeeSupervisorLicenseType.None)
                    throw new MissingAgentException($"Could not find an agent for employee Id {employeeId}", employeeId);

                return Guid.Empty;
            }

            return agent.ID;
        }

        public Task<T> SaveEntity<T>(T item) where T : Entity<T>
        {
            return Task.Factory.StartNew(() => item.Save());
        }

        /// <summary>
        /// The whole collection is saved through SaveCollection on a background task; the returned
        /// task carries no result.
        /// </summary>
        public Task SaveCollection<T, C>(T item)
            where T : EntityCollection<T, C>, IEntityCollection, new()
            where C : Entity<C>
        {
            return Task.Factory.StartNew(() => item.SaveCollection());
        }

        public Task DeleteEntity<T, C>(C item)
            where T : EntityCollection<T, C>, new()
            where C : Entity<C>
        {
            return Task.Factory.StartNew(() =>
            {
                // A new collection of type T performs the delete, which is why T needs a
                // parameterless constructor.
                new T().Delete(item);
            });
        }

        /// <summary>
        /// Only Callflow and Subroutine are saved; any other implementation faults the returned
        /// task with an ArgumentException. The task's result is the object returned by that type's
        /// Save.
        /// </summary>
        public Task<IWorkflowEntity> SaveWorkflowEntity(IWorkflowEntity item)
        {
            return Task.Factory.StartNew<IWorkflowEntity>(() =>
            {
                if (item is Callflow callflow)
                {
                    return callflow.Save();
                }
                if (item is Subroutine subroutine)
                {
                    return subroutine.Save();
                }
                throw new ArgumentException($"Unknown workflow enity encountered {item.GetType().ToString()}", nameof(item));
            });
        }

        /// <summary>
        /// Returns an unsaved workflow; the caller persists it, for example through
        /// SaveWorkflowEntity. A missing default file throws from File.ReadAllText here.
        /// </summary>
        public Callflow CreateDefaultWorkflow(string name, WorkflowType workflowtype)
        {
            var workflow = Callflow.New();
            workflow.Name = name;
            workflow.Type = workflowtype;
            var workflowData = LoadDefaultWorkflowData(workflowtype);
            if (!String.IsNullOrEmpty(workflowData))
                workflow.WorkflowData = workflowData;
            return workflow;
        }

        public DSAuthorization GetSecurityRoleAuthData(Guid securityRoleId, Guid employeeId)
        {
            // The cache is keyed by role, then by employee, as the data loaded for a role depends
            // on the employee. A role's entries stay until the role is edited or deleted and its
            // entries are removed.
            DSAuthorization authData = null;
            // Both lookups must succeed for a cache hit. When the role entry exists but this
            // employee's entry does not, the data is loaded and added next to the role's other
            // entries.
            if (!mSecurityRoleData.TryGetValue(securityRoleId, out var employeeAuthData) || !employeeAuthData.TryGetValue(employeeId, out authData))
            {
                // Synchronously block until we get the result because there's nothing much we can do if the auth data fails to load... Essentially, if this fails there's something seriously wrong...
                authData = LoadSecurityRoleAuthData(securityRoleId, employeeId).Result;
            }
            // When the role id is unknown, the load returns null and caches nothing, so every
            // later call for that role loads again. An exception inside the load reaches the
            // caller through Result as an AggregateException.
            return authData;
        }

        private static string LoadDefaultWorkflowData(WorkflowType workflowtype)
        {
            if (!mWorkflowNameFileMap.ContainsKey(workflowtype))
            {
                return string.Empty;
            }

            // For ChatInbound this builds
            // InstallDir\Applications\YSE\Resources\DefaultWorkflows\en\DefaultInboundChat.en.xaml.
            // The language folder and the file suffix are always "en", whatever the thread
            // culture.
            string workflowFileName = $"{mWorkflowNameFileMap[workflowtype]}.en.xaml";

            string fromFile = Path.Combine(
                Path.Combine(
                    Path.Combine(Server.InstallDir, @"Applications\YSE\Resources\DefaultWorkflows"),
                    "en"),
                workflowFileName);

            return File.ReadAllText(fromFile);
        }
        /// <summary>
        /// The roles are loaded once into an observable collection. A removal from the collection
        /// drops the cache entry of each removed role, and a property change on any role drops that
        /// role's entry. Both subscriptions go into mDisposables.
        /// </summary>
        private void LoadAllSecurityRoles()
        {
            var securityRoleCollection = new SecurityRoleCollection().Load().OfType<SecurityRole>().ToObservableCollection();

            mDisposables.Add(
                securityRoleCollection.AsCollectionObservable()
                    .Where(args => args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                    .SelectMany(args => args.OldItems)
                    .Subscribe(RemoveAuthData)
            );

            mDisposables.Add(
                securityRoleCollection.AsChildPropertyObservable()
                    .Select(args => args.ChildElement)
                    .Subscribe(RemoveAuthData)
            );
        }
        /// <summary>
        /// Removes the role's entry for all employees at once; TryRemove does nothing when the role
        /// has nothing cached.
        /// </summary>
        private void RemoveAuthData(SecurityRole securityRole)
        {
            Logger.Log(this, Level.Debug, "Clear security data for role [{0}]-[{1}]", securityRole.Name, securityRole.ID);
            mSecurityRoleData.TryRemove(securityRole.ID, out var data);
        }

        /// <summary>
        /// Looks the role up by id so that the other overload can log its name. When the lookup
        /// returns null, as it may for a deleted role, the entry is removed by id without logging.
        /// </summary>
        private void RemoveAuthData(Guid securityRoleRefId)
        {
            SecurityRole securityRole = SecurityRole.GetByID(securityRoleRefId);
            if (securityRole == null)
            {
                mSecurityRoleData.TryRemove(securityRoleRefId, out _);
                return;
            }
            RemoveAuthData(securityRole);
        }

        /// <summary>
        /// Runs on a background task. A non-empty employee id is set on the role before
        /// GetAuthorizationData, so the data loaded depends on that employee. Guid.Empty leaves the
        /// role's EmployeeId unchanged, and the result is still cached under Guid.Empty.
        /// </summary>
        private Task<DSAuthorization> LoadSecurityRoleAuthData(Guid securityRoleId, Guid employeeId)
        {
            return Task.Factory.StartNew(() =>
            {
                DSAuthorization retVal = null;
                var securityRole = SecurityRole.GetByID(securityRoleId);
                if (null != securityRole)
                {
                    if (employeeId != Guid.Empty)
                    {
                        securityRole.EmployeeId = employeeId;
                    }

                    retVal = securityRole.GetAuthorizationData();
                    foreach (var row in retVal.tblSecurityOperations)
                    {
                        var operation = row.Name;
                        Match regResult = Regex.Match(operation, @"uuid:\/\/\w*\/(\d*\/).*");
                        if (regResult.Success)
                        {
                            string id = regResult.Groups[1].Value;
                            string resultString = operation.Replace(id, "");

                            row.Name = resultString;
                        }
                        row.Name = row.Name.ToLowerInvariant();
                    }
                    // The freshly loaded data replaces an older entry for the same role and employee,
                    // or one written by a concurrent load, rather than being dropped.
                    mSecurityRoleData.GetOrAdd(securityRoleId, i => new ConcurrentDictionary<Guid, DSAuthorization>())[employeeId] = retVal;
                }

                return retVal;
            });
        }

        /// <summary>
        /// Takes the configured multimedia path or, when it is empty, a SearchStorage folder under
        /// the install directory. It then creates the folder if it is missing. Failures while
        /// creating the folder are only logged, so mStoragePath stays set even when the folder
        /// cannot be created.
        /// </summary>
        private void SetEnterpriseMultimediaStoragePath()
        {
            mStoragePath = Common.MultimediaStoragePath;

            if (string.IsNullOrEmpty(mStoragePath))
            {
                //default to the "data" directory in the DraleLio install dir
                mStoragePath = Path.Combine(Server.InstallDir, @"DataDirectory\SearchStorage");
                Logger.Log(Level.Info, "Multimedia Storage Path is Empty or Null in the registry, setting default storage path to {0}", mStoragePath);
            }

            try
            {
                //temp code for creating this part of the directory tree
                if (!Directory.Exists(mStoragePath))
                {
                    try
                    {
                        Directory.GetCreationTime(mStoragePath);
                        Directory.CreateDirectory(mStoragePath);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Warning, "Error trying to access folder {0}: {1}", mStoragePath, ex.Message);
                    }
                }
            }
            catch (IOException ex)
            {
                Logger.Log(this, ex);
            }
        }

        public void Dispose()
        {
            // Disposes the role subscriptions and the media server collection and detaches the
            // enterprise change handler. The enterprise config service handlers stay attached.
            Enterprise.EntityDataChanged -= Enterprise_EntityDataChanged;
            // Only the subscriptions are disposed; the list itself is not cleared.
            mDisposables.ForEach(disposable => disposable.Dispose());
            if (mMediaServers != null)
            {
                mMediaServers.Dispose();
                mMediaServers = null;
            }
        }

        /// <summary>
        /// Changes both the culture and the UI culture of the calling thread only. A null employee
        /// gives "en-US", and a code that CultureInfo does not recognize makes its constructor
        /// throw.
        /// </summary>
        public void SetCulture(Employee employee)
        {
            var languageCode = employee != null ? employee.Language.GetLanguageCode() : "en-US";
            Thread.CurrentThread.CurrentCulture = new CultureInfo(languageCode);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageCode);
        }

        /// <summary>
        /// Prefixes the value, so "Saved" becomes "Notification:Saved"; a null value gives
        /// "Notification:".
        /// </summary>
        public static string GetNotificationString(string value)
        {
            return $"Notification:{value}";
        }
    }
}
