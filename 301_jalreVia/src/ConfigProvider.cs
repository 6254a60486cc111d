/*
 * Exposes contact-centre configuration data (agents, agent groups, queues, queue groups,
 * employees, reason codes, media servers, sites, schedules) as observable collections bound to the
 * SynchronizationContext given at construction. Whole-table getters build their collection on
 * first call, keep it in a field and hand back that same instance afterwards, and Dispose releases
 * every such cached field. Per-employee and per-input methods build a fresh filtered query on each
 * call and do not keep what they return. Load or query failures are logged and replaced by an
 * empty collection or null, while bad arguments raise ArgumentNullException outside any catch so
 * the caller sees them.
 */
using Csla;
using Csla.Core;
using Ignite.Extensibility.Enterprise;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace jalreVia
{
    /// <summary>
    /// Specifies the contract when creating configuration providers.
    /// </summary>
    public class ConfigProvider : IConfigProvider, IDisposable
    {
        #region Constructors

        /// <summary>
        /// Create a new instance of the <see cref="ConfigProvider"/> using the provided <see cref="Context"/>.
        /// </summary>
        /// <param name="context">
        /// The synchronization context user by this provider so that the caller
        /// can be notified if a particular entity has changed.
        /// </param>
        public ConfigProvider(SynchronizationContext context)
        {
            // A null context is refused here so that every later ToLiveObservable and
            // To*Observable call in this class always receives a non-null Context.
            if(context == null)
            {
                throw new ArgumentNullException("context", "Must provide a valid synchronization context for the config provider");
            }

            // Context is set only here and has a private setter, so every observable this instance
            // creates shares the same synchronization context for its lifetime.
            Context = context;
        }

        #endregion

        #region Observables

        /// <summary>
        /// Builds an agent observable from a one-employee query made by CreateEmployeesFor. The
        /// result is not cached in a field, so each call yields a new collection that Dispose never
        /// reaches and the caller must release.
        /// </summary>
        public IObservableCollection<Agent> CreateAgentObservableFor(Employee employee)
        {
            // Both a null employee and one whose ID is Guid.Empty take the else branch and raise
            // ArgumentNullException, which is thrown outside the try so it is not logged or
            // swallowed.
            if (employee != null && employee.ID != Guid.Empty)
            {
                try
                {
                    return CreateEmployeesFor(employee.ID).ToAgentObservable(Context);
                }
                catch (Exception error)
                {
                    // The error is logged at Emergency level and an empty, non-live collection is
                    // returned, so callers get an empty result rather than an exception when
                    // loading fails.
                    Logger.Log(this, Level.Emergency, "Cannot load agents for the given employee {0}: {1}", employee.ID, error.Message);
                    Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                    return new List<Agent>().ToObservableCollection();
                }
            }
            else
            {
                throw new ArgumentNullException("employee", "Cannot create agent observable for an unknown employee");
            }
        }

        /// <summary>
        /// Same pattern as CreateAgentObservableFor: validate the employee, query by its ID,
        /// convert with Context, and fall back to an empty collection on failure.
        /// </summary>
        public IObservableCollection<AgentGroup> CreateAgentGroupObservableFor(Employee employee)
        {
            if (employee != null && employee.ID != Guid.Empty)
            {
                try
                {
                    return CreateEmployeesFor(employee.ID).ToAgentGroupObservable(Context);
                }
                catch (Exception error)
                {
                    Logger.Log(this, Level.Emergency, "Cannot load agent groups for the given employee {0}: {1}", employee.ID, error.Message);
                    Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                    return new List<AgentGroup>().ToObservableCollection();
                }
            }
            else
            {
                throw new ArgumentNullException("employee", "Cannot create agent group observable for an unknown employee");
            }
        }

        /// <summary>
        /// Derives agent groups directly from an existing agent observable instead of an employee
        /// query, so it can be chained after CreateAgentObservableFor or GetAgents.
        /// </summary>
        public IObservableCollection<AgentGroup> CreateAgentGroupObservableFor(IObservableCollection<Agent> agents)
        {
            if (agents != null)
            {
                try
                {
                    // Unlike the employee-based overloads, this catch logs the whole exception
                    // object rather than only its Message.
                    return agents.ToAgentGroupObservable(Context);
                }
                catch (Exception error)
                {
                    Logger.Log(this, Level.Emergency, "Cannot load agent groups for the given agents:  {0}", error);
                    Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                    return new List<AgentGroup>().ToObservableCollection();
                }
            }
            else
            {
                throw new ArgumentNullException("agents", "Cannot create agent group observable for an unknown agents");
            }
        }

        /// <summary>
        /// Follows the same validate, query, convert and fall back sequence as the agent overloads,
        /// producing pre-announce entries for the employee's one-row query.
        /// </summary>
        public IObservableCollection<PreAnnounce> CreatePreAnnounceObservableFor(Employee employee)
        {
            if (employee != null && employee.ID != Guid.Empty)
            {
                try
                {
                    return CreateEmployeesFor(employee.ID).ToPreAnnounceObservable(Context);
                }
                catch (Exception error)
                {
                    Logger.Log(this, Level.Emergency, "Cannot load pre announce for the given employee {0}: {1}", employee.ID, error.Message);
                    Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                    return new List<PreAnnounce>().ToObservableCollection();
                }
            }
            else
            {
                throw new ArgumentNullException("employee", "Cannot create agent observable for an unknown employee");
            }
        }

        #endregion

        /// <summary>
        /// Builds the employee's queues from the same one-employee query used by the agent and
        /// agent-group methods; the error text names the employee ID.
        /// </summary>
        public IObservableCollection<QueueBase> CreateQueueObservableFor(Employee employee)
        {
            if (employee != null && employee.ID != Guid.Empty)
            {

                try
                {
                    return CreateEmployeesFor(employee.ID).ToQueueObservable(Context);
                }
                catch (Exception error)
                {
                    Logger.Log(this, Level.Emergency, "Cannot load queues for the given employee {0}: {1}", employee.ID, error.Message);
                    Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                    return new List<QueueBase>().ToObservableCollection();
                }
            }
            else
            {
                throw new ArgumentNullException("employee", "Cannot create queue observable for an unknown employee");
            }
        }

        /// <summary>
        /// Takes agent groups, for example from CreateAgentGroupObservableFor, so the chain
        /// employee, agents, agent groups, queues can be built step by step.
        /// </summary>
        public IObservableCollection<QueueBase> CreateQueueObservableFor(IObservableCollection<AgentGroup> agentGroups)
        {
            if (agentGroups != null)
            {
                try
                {
                    // The WhereInfo restricts the result to queues whose QueueType is in a
                    // one-item list holding QueueType.Agent; other queue types from the same
                    // groups are left out.
                    return agentGroups.ToQueueObservable(Context, new WhereInfo(QueueBase.Properties.QueueType, new List<object>{ QueueType.Agent }));
                }
                catch (Exception error)
                {
                    Logger.Log(this, Level.Emergency, "Cannot load queues for the given agent groups:  {0}", error);
                    Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                    return new List<QueueBase>().ToObservableCollection();
                }
            }
            else
            {
                throw new ArgumentNullException("agentGroups", "Cannot create queue observable for an unknown agent groups");
            }
        }

        /// <summary>
        /// Returns only queue groups whose IsUnified property equals true;
        /// CreateNonUnifiedQueueGroupObservableFor returns the complementary set minus virtual
        /// groups.
        /// </summary>
        public IObservableCollection<QueueGroup> CreateUnifiedQueueGroupObservableFor(IObservableCollection<QueueBase> queues)
        {
            if (queues != null)
            {
                try
                {
                    // A single condition is passed here, so unified groups are returned whether
                    // IsVirtual is true or false.
                    return queues.ToQueueGroupObservable(Context, new WhereInfo(QueueGroup.Properties.IsUnified, true));
                }
                catch (Exception error)
                {
                    Logger.Log(this, Level.Emergency, "Cannot load queue groups for the given queues:  {0}", error);
                    Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                    return new List<QueueGroup>().ToObservableCollection();
                }
            }
            else
            {
                throw new ArgumentNullException("queues", "Cannot create unified queue observable for an unknown employee");
            }
        }

        /// <summary>
        /// Two WhereInfo conditions are passed, so a queue group must have IsUnified false and
        /// IsVirtual false; a virtual non-unified group is excluded.
        /// </summary>
        public IObservableCollection<QueueGroup> CreateNonUnifiedQueueGroupObservableFor(IObservableCollection<QueueBase> queues)
        {
            if (queues != null)
            {
                try
                {
                    return queues.ToQueueGroupObservable
                    (
                        Context,
                        new WhereInfo(QueueGroup.Properties.IsUnified,
                        false),
                        new WhereInfo(QueueGroup.Properties.IsVirtual,
                        false)
                    );
                }
                catch (Exception error)
                {
                    Logger.Log(this, Level.Emergency, "Cannot load queue groups for the given queues:  {0}", error);
                    Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                    return new List<QueueGroup>().ToObservableCollection();
                }
            }
            else
            {
                throw new ArgumentNullException("queues", "Cannot create queue group observable for an unknown employee");
            }
        }

        /// <summary>
        /// Determines all the unique agent guids from the given agent groups and returns
        /// a set of ids that correspond to the currently live set of agents.
        /// </summary>
        /// <param name="fromAgentGroups">
        /// The agent group that contains the set of guids.
        /// </param>
        /// <param name="fromAgents">
        /// The set of live agents that correspond to which the guids should be filtered on.
        /// </param>
        /// <param name="isValidAgentCallback">
        /// The callback used to determine whether a particular agent is valid or not.  This ensures
        /// that only actual agents are returned by this method.
        /// </param>
        /// <returns>
        /// The unique set of <see cref="Agent.ID"/>'s that belong to the given <see cref="AgentGroup"/>.
        /// </returns>
        public IEnumerable<Guid> LoadAgentGuidsFromGroups(IObservableCollection<AgentGroup> fromAgentGroups, IObservableCollection<Agent> fromAgents, Func<Agent, bool> isValidAgentCallback)
        {
            // The argument check sits inside the try, but when it fails control falls out of the
            // try to the throws below, so a bad argument surfaces as ArgumentNullException while
            // query failures are logged and give an empty list.
            try
            {
                if(fromAgentGroups != null && fromAgents != null && isValidAgentCallback != null)
                {
                    // Example: agents A, B and C where the callback accepts A and B give the ID
                    // list [A, B]; if the only group has MemberIds {B, D}, the Where keeps B and
                    // the method returns [B]. Distinct runs before the group filter, so a repeated
                    // agent ID is kept once.
                    return fromAgents.Query
                    (
                        agents => agents.Where(isValidAgentCallback)  // Select only agent's that match the given predicate
                                        .Select(agent => agent.ID)    // Select the guids of the matching agent's
                                        .Distinct()                   // Extract only the unique set of agent guids
                                        .ToList()                     // Materialize the list of guids
                    ).
                    Where
                    (
                        // Further refine the list of guids to return only those
                        // agents that are made up of the groups passed in to this method
                        agentId => fromAgentGroups.Query
                        (
                            groups => groups.Any
                            (
                                group => group.MemberIds.Contains(agentId)
                            )
                        )
                    ).
                    ToList();
                }
            }
            catch(Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load default agents from agent groups: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");
                
                // The empty list tells the caller nothing could be loaded, indistinguishable from
                // groups that simply have no valid members.
                return new List<Guid>();                    
            }

            // Throw any necessary arguments that would cause us to never get into the first if-statement

            if(fromAgentGroups == null)
            {
                // Checks follow the same order as the guard above, so when several arguments are
                // null the exception names fromAgentGroups first, then fromAgents, then the
                // callback.
                throw new ArgumentNullException("fromAgentGroups", "Cannot obtain agent guilds when no valid agent groups are provided");
            }
            else if(fromAgents == null)
            {
                throw new ArgumentNullException("fromAgents", "Cannot obtain agent guilds when no valid agents are provided");
            }
            else
            {
                throw new ArgumentNullException("isValidAgentCallback", "Cannot evaluate validity of an agent in a group when no callback is provided");
            }
        }

        /// <summary>
        /// Unlike LoadAgentGuidsFromGroups, which matches IDs in memory against MemberIds, this
        /// builds a member query filtered by presence, group ID and agent ID, loads it, and returns
        /// the AgentRefID of each loaded row; no Distinct is applied here.
        /// </summary>
        public IEnumerable<Guid> LoadDefaultAgentGuidsFromGroups(IObservableCollection<AgentGroup> fromAgentGroups, IObservableCollection<Agent> fromAgents, Func<Agent, bool> isValidAgentCallback)
        {
            try
            {
                if (fromAgentGroups != null && fromAgents != null && isValidAgentCallback != null)
                {
                    // Members whose Presence is OutOfService or OnBreak are excluded, so only
                    // members in any other presence state can be counted as default agents.
                    var agentGroupMemberCollection = new AgentGroupMemberCollection().WhereNotIn(AgentGroupMember.Properties.Presence,
                            new List<EnumAgentPresence> {EnumAgentPresence.OutOfService, EnumAgentPresence.OnBreak}); 

                    // The group ID list and the list of IDs accepted by the callback become two
                    // WhereIn filters; a member row passes only if both its AgentGroupRefID and
                    // its AgentRefID appear in those lists.
                    return agentGroupMemberCollection.
                        WhereIn(AgentGroupMember.Properties.AgentGroupRefID,
                            fromAgentGroups.Query(groups => groups.Select(group => group.ID).ToList())). // Select the guids of the matching agent
                        WhereIn(AgentGroupMember.Properties.AgentRefID, fromAgents.Query
                        (
                            agents => agents.Where(isValidAgentCallback)  // Select only agent's that match the given predicate
                                .Select(agent => agent.ID)    // Select the guids of the matching agent's
                                .ToList()                      // Materialize the list of guids
                        )).Load().ToList().Select(item=>item.AgentRefID);
                }
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load default agents from agent groups: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new List<Guid>();
            }

            // Throw any necessary arguments that would cause us to never get into the first if-statement

            if (fromAgentGroups == null)
            {
                // Reached only when the guard inside the try failed, since every path through the
                // try either returns or is caught.
                throw new ArgumentNullException("fromAgentGroups", "Cannot obtain agent guilds when no valid agent groups are provided");
            }
            else if (fromAgents == null)
            {
                throw new ArgumentNullException("fromAgents", "Cannot obtain agent guilds when no valid agents are provided");
            }
            else
            {
                throw new ArgumentNullException("isValidAgentCallback", "Cannot evaluate validity of an agent in a group when no callback is provided");
            }
        }

        /// <summary>
        /// Not cached in a field: each call creates a new live observable ordered by the Reporting
        /// property, and Dispose does not release it.
        /// </summary>
        public IObservableCollection<AccountCode> GetAccountCodes()
        {
            try
            {
                return new AccountCodeCollection().
                    OrderBy(AccountCode.Properties.Reporting).
                    ToLiveObservable(Context);
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load acount codes: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new List<AccountCode>().ToObservableCollection();
            }

        }

        /// <summary>
        /// Lazily creates and caches the reason-code observable; repeated calls return the same
        /// instance.
        /// </summary>
        public IObservableCollection<MakeBusyReason> GetMakeBusyCodes()
        {
            try
            {
                // The field is assigned only after ToLiveObservable returns, so if creation throws
                // it stays null and the next call tries again; the empty fallback below is never
                // cached.
                if (mMakeBusyObservable == null)
                {
                    mMakeBusyObservable = new MakeBusyReasonCollection().ToLiveObservable(Context);
                }

                return mMakeBusyObservable;
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load make busy reason codes: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new List<MakeBusyReason>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Same lazy-cache pattern as GetMakeBusyCodes, stored in mDoNotDisturbObservable and
        /// released by Dispose.
        /// </summary>
        public IObservableCollection<DNDReasonCode> GetDoNotDisturbCodes()
        {
            try
            {
                if (mDoNotDisturbObservable == null)
                {
                    mDoNotDisturbObservable = new DNDReasonCodeCollection().ToLiveObservable(Context);
                }

                return mDoNotDisturbObservable;
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load DND reason codes: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new List<DNDReasonCode>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Returns the cached live agent collection, building it on first use; GetSipAddress relies
        /// on this shared instance.
        /// </summary>
        public IObservableCollection<Agent> GetAgents()
        {
            try
            {
                if (mAgents == null)
                {
                    mAgents = new AgentCollection().ToLiveObservable(Context);
                }

                return mAgents;
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load agents: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new List<Agent>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Lazily builds and caches all agent groups, independent of any employee filter applied by
        /// the Create* methods.
        /// </summary>
        public IObservableCollection<AgentGroup> GetAgentGroups()
        {
            try
            {
                if (mAgentGroups == null)
                {
                    mAgentGroups = new AgentGroupCollection().ToLiveObservable(Context);
                }

                return mAgentGroups;
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load agent groups: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new List<AgentGroup>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Same lazy-cache pattern, stored in mQueues and released by Dispose.
        /// </summary>
        public IObservableCollection<QueueBase> GetQueues()
        {
            try
            {
                if (mQueues == null)
                {
                    mQueues = new QueueCollection().ToLiveObservable(Context);
                }

                return mQueues;
            }
            catch (Exception error)
            {
                // This getter reports failures through Extension.LogError instead of Logger.Log,
                // as do GetSites and GetCOS.
                Extension.LogError("Cannot load queues: {0}", error.Message);
                Extension.LogError("Please verify YSE configuration and restart Ignite.");

                return new List<QueueBase>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Same lazy-cache pattern, stored in mQueueGroups.
        /// </summary>
        public IObservableCollection<QueueGroup> GetQueueGroups()
        {
            try
            {
                if (mQueueGroups == null)
                {
                    mQueueGroups = new QueueGroupCollection().ToLiveObservable(Context);
                }

                return mQueueGroups;
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load queue groups: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new List<QueueGroup>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Caches the full employee collection; GetEmployee searches this shared instance rather
        /// than issuing a new query.
        /// </summary>
        public IObservableCollection<Employee> GetEmployees()
        {
            try
            {
                if (mEmployees == null)
                {
                    mEmployees = new EmployeeCollection().ToLiveObservable(Context);
                }

                return mEmployees;
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load employees: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new List<Employee>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Same lazy-cache pattern, stored in mAccountCodeGroups and released by Dispose.
        /// </summary>
        public IObservableCollection<AccountCodeGroup> GetAccountCodeGroups()
        {
            try
            {
                if (mAccountCodeGroups == null)
                {
                    mAccountCodeGroups = new AccountCodeGroupCollection().ToLiveObservable(Context);
                }

                return mAccountCodeGroups;
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load account code groups: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new List<AccountCodeGroup>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Takes an ID rather than an Employee and returns the live one-employee query itself, not
        /// a derived collection; the result is not cached.
        /// </summary>
        public IObservableCollection<Employee> CreateEmployeeObservableFor(Guid employeeId)
        {
            if (employeeId != Guid.Empty)
            {
                try
                {
                    // CreateEmployeesFor filters by Employee.Properties.ID, so the collection
                    // holds at most the employees with exactly this ID.
                    return CreateEmployeesFor(employeeId).ToLiveObservable(Context);
                                            
                }
                catch (Exception error)
                {
                    Logger.Log(this, Level.Emergency, "Cannot load employees for the employee with identifier {1}: {0}", error.Message, employeeId);
                    Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                    return new List<Employee>().ToObservableCollection();
                }
            }
            else
            {
                // An empty Guid raises ArgumentNullException even though the argument is a value
                // type.
                throw new ArgumentNullException("employee", "Cannot create agent observable for an unknown employee");
            }
        }

        /// <summary>
        /// Returns a plainly loaded collection rather than a live observable, built anew on each
        /// call and not kept by this instance.
        /// </summary>
        public MediaServerCollection GetMediaServersSnapshot()
        {
            try
            {
                return new MediaServerCollection().Load();
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load media servers snapshot: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                // On failure an empty, unloaded MediaServerCollection is returned, so callers can
                // enumerate it without a null check.
                return new MediaServerCollection();
            }
        }

        /// <summary>
        /// Lazily caches the live media-server observable; GetMediaServer searches this cached
        /// collection.
        /// </summary>
        public IObservableCollection<MediaServerBase> GetMediaServers()
        {
            try
            {
                if (mMediaServers == null)
                {
                    mMediaServers = new MediaServerCollection().ToLiveObservable(Context);
                }

                return mMediaServers;
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load media servers: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new List<MediaServerBase>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Looks the server up in the cached GetMediaServers collection rather than querying by ID,
        /// and is also passed as a delegate from GetSipAddress.
        /// </summary>
        public MediaServerBase GetMediaServer(Guid mediaServerId)
        {
            try
            {
                // Guid.Empty skips the lookup and falls through to the ArgumentNullException
                // below, which is outside the try and so not caught.
                if (mediaServerId != Guid.Empty)
                {
                    // FirstOrDefault returns null when no server has the ID, so null can mean
                    // either not found or a failed load.
                    return GetMediaServers().Query(mediaServers => mediaServers.FirstOrDefault(mediaServer => mediaServer.ID == mediaServerId));
                }
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load media server with ID {1}: {0}", error.Message, mediaServerId);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return null;
            }

            throw new ArgumentNullException("mediaServerId", "Could not obtain media server for unknown server identifier");
        }

        /// <summary>
        /// Like GetMediaServersSnapshot, this loads a fresh non-live collection each call and
        /// returns an empty one on failure.
        /// </summary>
        public EndpointCollection GetMediaServersEndPoints()
        {
            try
            {
                return new EndpointCollection().Load();
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load media servers endpoints: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new EndpointCollection();
            }
        }

        /// <summary>
        /// Same lazy-cache pattern, stored in mBusinessSchedules and released by Dispose.
        /// </summary>
        public IObservableCollection<BusinessSchedule> GetBusinessSchedules()
        {
            try
            {
                if (mBusinessSchedules == null)
                {
                    mBusinessSchedules = new BusinessScheduleCollection().ToLiveObservable(Context);
                }

                return mBusinessSchedules;
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load business schedule collections: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return new List<BusinessSchedule>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Fetches the role by the employee's SecurityRoleRefId with a direct ID lookup instead of
        /// through a cached collection.
        /// </summary>
        public SecurityRole GetSecurityRoleFor(Employee employee)
        {
            try
            {
                // A null employee or a Guid.Empty role reference falls through to the exception
                // below; only errors from the lookup itself produce the logged null result.
                if (employee != null && employee.SecurityRoleRefId != Guid.Empty)
                {
                    // The lookup runs only after the guard, so employee is non-null whenever the
                    // catch below reads employee.ID.
                    return Entity<SecurityRole>.GetByID(employee.SecurityRoleRefId);
                }
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load security role for employee with ID {1}: {0}", error.Message, employee.ID);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return null;
            }

            // Thrown outside the try, so it reaches the caller instead of being logged.
            throw new ArgumentNullException("employee", "Cannot get security role for unknown employee");
        }

        /// <summary>
        /// Keeps the whole enterprise collection as a live cached observable but returns only its
        /// first item.
        /// </summary>
        public Enterprise GetEnterprise()
        {
            try
            {
                if (mEnterprises == null)
                {
                    mEnterprises = new EnterpriseCollection().ToLiveObservable(Context);
                }

                // First throws when the collection is empty; that is caught below, so an empty
                // enterprise table yields null rather than an exception.
                return mEnterprises.Query(enterprises => enterprises.First());
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load enteprise: {0}", error.Message);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return null;
            }
        }

        /// <summary>
        /// Releases each lazily cached observable. Collections returned by the Create* methods,
        /// GetAccountCodes and the snapshot methods are not stored in fields, so they are not
        /// released here.
        /// </summary>
        public void Dispose()
        {
            // Any cache whose getter was never called, or whose creation failed, is still null and
            // is skipped by SmartDispose.
            SmartDispose(mMakeBusyObservable);
            SmartDispose(mDoNotDisturbObservable);
            SmartDispose(mAgents);
            SmartDispose(mAgentGroups);
            SmartDispose(mQueues);
            SmartDispose(mQueueGroups);
            SmartDispose(mAccountCodeGroups);
            SmartDispose(mMediaServers);
            SmartDispose(mEmployees);
            SmartDispose(mSites);
            SmartDispose(mCOS);
            SmartDispose(mEnterprises);
            SmartDispose(mBusinessSchedules);
        }

        /// <summary>
        /// Null-tolerant wrapper so Dispose can list every cache field without checking which ones
        /// were built.
        /// </summary>
        private static void SmartDispose(IDisposable disposable)
        {
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Builds an unloaded employee query filtered to the given ID; it is static, holds no
        /// state, and is shared by the per-employee Create* methods and
        /// CreateEmployeeObservableFor.
        /// </summary>
        private static EmployeeCollection CreateEmployeesFor(Guid employeeId)
        {
            return new EmployeeCollection()
                        .Where(Employee.Properties.ID, employeeId);
        }

        /// <summary>
        /// Finds the employee's site in the cached GetSites collection by comparing each site's
        /// SiteRefId with the employee's SiteRefId.
        /// </summary>
        public Sites GetSiteFor(Employee employee)
        {
            try
            {
                // Without braces only the return is conditional; a null employee or Guid.Empty
                // SiteRefId falls through to the throw below, and a missing match yields null from
                // FirstOrDefault.
                if (employee != null && employee.SiteRefId != Guid.Empty)
                    return GetSites().Query(q => q.FirstOrDefault(s => s.SiteRefId == employee.SiteRefId));
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Emergency, "Cannot load site for employee with ID {1}: {0}", error.Message, employee.ID);
                Logger.Log(this, Level.Emergency, "Please verify YSE configuration and restart Ignite.");

                return null;
            }

            // Thrown outside the try, so argument errors reach the caller while lookup failures
            // return null.
            throw new ArgumentNullException("employee", "Cannot get site for unknown employee");
        }  

        /// <summary>
        /// Same lazy-cache pattern, stored in mSites; GetSiteFor depends on it.
        /// </summary>
        public IObservableCollection<Sites> GetSites()
        {
            try
            {
                if (mSites == null)
                {
                    mSites = new SiteCollection().ToLiveObservable(Context);
                }

                return mSites;
            }
            catch (Exception error)
            {
                Extension.LogError("Cannot load sites: {0}", error.Message);
                Extension.LogError("Please verify YSE configuration and restart Ignite.");

                return new List<Sites>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Same lazy-cache pattern, stored in mCOS and released by Dispose.
        /// </summary>
        public IObservableCollection<COS> GetCOS()
        {
            try
            {
                if (mCOS == null)
                {
                    mCOS = new COSCollection().ToLiveObservable(Context);
                }

                return mCOS;
            }
            catch (Exception error)
            {
	            Extension.LogError("Cannot load COS: {0}", error.Message);
	            Extension.LogError("Please verify YSE configuration and restart Ignite.");

                return new List<COS>().ToObservableCollection();
            }
        }

        /// <summary>
        /// Resolves the agent's employee first, then passes GetSipAddress a function yielding all
        /// cached agents with the same EmployeeRefId, plus GetMediaServer for resolving server IDs.
        /// </summary>
        public string GetSipAddress(Agent agent)
        {
            // GetEmployee may return null when no cached employee has the agent's EmployeeRefId;
            // the extension call then receives that null.
            return GetEmployee(agent).GetSipAddress(predicate => GetAgents()
                                                                    .Query(agents => agents.Where(agent1 => agent1.EmployeeRefId == agent.EmployeeRefId)
                                                                                           .ToList()), GetMediaServer);
        }

        /// <summary>
        /// Searches the cached GetEmployees collection by the agent's EmployeeRefId; with no match
        /// FirstOrDefault returns null.
        /// </summary>
        public Employee GetEmployee(Agent agent)
        {
            return GetEmployees().Query(employees => employees.FirstOrDefault(employee => employee.ID == agent.EmployeeRefId));
        }

        #region Member Variables

        /// <summary>
        /// Each field below caches one lazily built live observable; it stays null until its getter
        /// first succeeds and is released in Dispose.
        /// </summary>
        IObservableCollection<MakeBusyReason> mMakeBusyObservable;

        IObservableCollection<DNDReasonCode> mDoNotDisturbObservable;

        IObservableCollection<Agent> mAgents;

        IObservableCollection<AgentGroup> mAgentGroups;

        IObservableCollection<QueueBase> mQueues;

        IObservableCollection<QueueGroup> mQueueGroups;

        IObservableCollection<Employee> mEmployees;

        IObservableCollection<AccountCodeGroup> mAccountCodeGroups;

        IObservableCollection<MediaServerBase> mMediaServers;

        IObservableCollection<Enterprise> mEnterprises;
        
        IObservableCollection<Sites> mSites;

        IObservableCollection<COS> mCOS;

        IObservableCollection<BusinessSchedule> mBusinessSchedules;

        #endregion

        #region Properties

        /// <summary>
        /// The synchronization context passed to every observable this provider builds; set once by
        /// the constructor.
        /// </summary>
        public SynchronizationContext Context
        {
            get;
            private set;
        }

        #endregion
    }
}
