#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using MassTransit;
using MassTransit.Logging;
using MassTransit.Serialization;
using Elderix.Routing.Common;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Common.Configuration;
using jaltaRen;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using Elderix.Routing.Acd.Properties;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System.Collections;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
#endregion

namespace Elderix.Routing.Acd.DeviceMgr
{
    /// <summary>
    /// This class handles the creation, maintenance, and tear down of the "devices"
    /// </summary>
    public class ELRARIODeviceMgr: IPFDeviceMgr
    {
        private readonly object mLock = new object();
        private readonly Dictionary<int, ELRARIONode> mMediaServersByNodeId = new Dictionary<int, ELRARIONode>();
        private readonly Dictionary<Guid, ELRARIONode> mMediaServers = new Dictionary<Guid, ELRARIONode>();
        private readonly Hashtable mAllDevices = new Hashtable();

        private readonly IObservableEntityCache mEntityCache;
        private readonly IRealtimeProvider mRealtimeProvider;

        public ELRARIODeviceMgr (IObservableEntityCache entityCache, IServiceBus serviceBus, IRealtimeProvider realtimeProvider)
        {
            mEntityCache = entityCache;
            ServiceBus = serviceBus;
            mRealtimeProvider = realtimeProvider;
            ConfigChangeBuffer = AcdRouterSettings.Default.BufferConfigChanges;
        }

        public TimeSpan ConfigChangeBuffer { get; set; }

        public IServiceBus ServiceBus { get; private set; }

        #region adding and removing devices

        /// <summary>
        /// Adding is first-wins: a device whose key is already present is left as it is, not
        /// replaced.
        /// </summary>
        public void AddDeviceToGlobalList(ELRARIODevice device)
        {
            var key = device.GetKey();
            if (mAllDevices.ContainsKey(key))
            {
                // device in the list and does nothing 
                return;
            }
            Logger.Log(this, Level.Debug, "Adding device type [{0}]. Name [{1}] Reporting [{2}] Guid [{3}]",
                device.Type.ToString(),
                device.Name,
                device.Reporting,
                device.PKey
                );
            mAllDevices.Add(key, device);
        }

        /// <summary>
        /// Convenience method that removes this device from media and from global list
        /// </summary>
        /// <param name="device"></param>
        private void RemoveDevice(ELRARIODevice device)
        {
            // Conversations still held by a queue being removed are moved to the Failed folder, so
            // they are not left without an owner.
            if (device.Type == PFDeviceType.Queue && device is ELRARIOQueueDevice)
            {
                var queue = device as ELRARIOQueueDevice;
                var conversations = queue.Conversations;
                foreach (var conversation in conversations)
                {
                    FailedHelper.SetFolder(ServiceBus, conversation.MediaRecord, jaltaRen.Storage.Common.Models.FolderNames.FailedRoute);
                }
            }
            // Detaching from the node comes before the global list removal. Employees are created
            // with no node, so they skip this step.
            if (device.Node != null)
                RemoveDeviceByMedia(device);

            RemoveDeviceFromGlobalList(device);
        }

        private static void RemoveDeviceByMedia(ELRARIODevice device)
        {
            if (device.Node != null)
                device.Node.RemoveDevice(device);
        }

        private void RemoveDeviceFromGlobalList(ELRARIODevice device)
        {
            var key = device.GetKey();
            // Removing a key that is absent is a no-op and logs nothing.
            if (!mAllDevices.ContainsKey(key))
            {
                // this is kind of a serious issue
                return;
            }
            mAllDevices.Remove(key);
            Logger.Log(this, Level.Information, "Removing device from Acd router: {0}", device);
        }
        #endregion

        #region Add Media servers

        /// <summary>
        /// Add a media server.
        /// </summary>
        /// <param name="site"></param>
        /// <param name="id">The media id, as read from the config file</param>
        /// <param name="PKey">The primary key guid</param>
        /// <param name="name">The name of the media.  ToString() uses this name</param>
        /// <param name="type">A string that denotes the type of the media (CC, UC, Leg, NuPoint, etc...)</param>
        void AddMedia(Guid site, Guid PKey, int id, string name, NodeTypes type)
        {
            var media = new ELRARIONode(mEntityCache, this, mRealtimeProvider, PKey, id, name, type)
            {
                Site = site
            };
            ELRARIONode oldMedia;
            ELRARIONode mappedMedia;
            if (mMediaServersByNodeId.TryGetValue(id, out oldMedia) && mMediaServers.TryGetValue(oldMedia.PKey, out mappedMedia) && mappedMedia == oldMedia)
                mMediaServers.Remove(oldMedia.PKey);
            mMediaServersByNodeId[id] = media;
            mMediaServers[PKey] = media;
        }

        public void RemoveNode(ELRARIONode node)
        {
            mMediaServersByNodeId.Remove(node.Id);
            mMediaServers.Remove(node.PKey);
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Return the collection of series of media node providers.  A node is composed
        /// of a node id number and a series of devices.  In the case of M3
        /// for instance, a node id would represent the M3's node id number (internal
        /// only) and the devices would represent the lines coming off of the M3.  In an ACD
        /// Workflow Add-In situation, the node is the media and the devices are the phones.
        /// </summary>
        public IEnumerable<ELRARIONode> Nodes
        {
            get
            {
                return mMediaServersByNodeId.Values;
            }
        }



        /// <summary>
        /// Return a media server based on it's Id.
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        public ELRARIONode GetMedia(int nodeId)
        {
            ELRARIONode node = null;
            if (mMediaServersByNodeId.ContainsKey(nodeId))
            {
                node = mMediaServersByNodeId[nodeId];
            }
            return node;
        }

        /// <summary>
        /// Return a media server based on it's id.
        /// </summary>
        /// <param name="mediaId"></param>
        /// <returns></returns>
        public ELRARIONode GetMedia(Guid mediaId)
        {
            ELRARIONode node = null;
            if (mMediaServers.ContainsKey(mediaId))
            {
                node = mMediaServers[mediaId];
            }       
            return node;
        }

        /// <summary>
        /// Find a device in the global list based on the key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public ELRARIODevice GetDeviceByPKey(string key)
        {
            // Monitor locks are re-entrant, so the typed lookups below can call this while already
            // holding mLock.
            lock (mLock)
            {
                return mAllDevices.ContainsKey(key) ? mAllDevices[key] as ELRARIODevice : null;
            }
        }

        /// <summary>
        /// Find an employee in the global list based on the employee's guid.
        /// </summary>
        /// <param name="PKey"></param>
        /// <returns></returns>
        public ELRARIOEmployeeDevice GetEmployeeByPKey(Guid PKey)
        {
            lock (mLock)
            {
                // Employees, agents and queues are keyed by their guid string. The cast returns
                // null when the key belongs to another device type.
                return GetDeviceByPKey(PKey.ToString()) as ELRARIOEmployeeDevice;
            }
        }

        /// <summary>
        /// Find an agent in the global list based on the guid
        /// </summary>
        /// <param name="PKey"></param>
        /// <returns></returns>
        public ELRARIOAgentDevice GetAgentByPKey(Guid PKey)
        {
            lock (mLock)
            {
                return GetDeviceByPKey(PKey.ToString()) as ELRARIOAgentDevice;
            }
        }

        /// <summary>
        /// Find an agent group in the global list based on the guid
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="type"></param>
        /// <param name="pkey"></param>
        /// <returns></returns>
        public ELRARIOAgentGrpDevice GetAgentGrpByPKey(Guid siteId, NodeTypes type, Guid pkey)
        {
            lock (mLock)
            {
                // Agent groups use a composite key, so a plain guid lookup would not find them.
                return GetDeviceByPKey(ELRARIOAgentGrpDevice.GetKey(siteId, type, pkey)) as ELRARIOAgentGrpDevice;
            }
        }

        /// <summary>
        /// Agent group keys include the site id, so when a node changes site the stored entry must
        /// be moved to the new key. Without that, GetAgentGrpByPKey would miss it. Nothing happens
        /// if the old key is absent.
        /// </summary>
        public void UpdateAgentGrpSiteId(ELRARIOAgentGrpDevice agentGrp, Guid oldSiteId, Guid newSiteId)
        {
            lock (mLock)
            {
                Logger.Log(this, Level.Information, "Site id of node [{0}] changed from [{1}] to [{2}], updating the agent group [{3}] in the dictionary",
                    agentGrp.Node.PKey, oldSiteId, newSiteId, agentGrp.PKey);
                var agentGroupKey = ELRARIOAgentGrpDevice.GetKey(oldSiteId, agentGrp.Node.Type, agentGrp.PKey);
                var newAgentGroupKey = ELRARIOAgentGrpDevice.GetKey(newSiteId, agentGrp.Node.Type, agentGrp.PKey);
                if (mAllDevices.Contains(agentGroupKey))
                {
                    mAllDevices[newAgentGroupKey] = mAllDevices[agentGroupKey];
                    mAllDevices.Remove(agentGroupKey);
                }
            }
        }

        /// <summary>
        /// Find a queue in the global list based on the guid
        /// </summary>
        /// <param name="PKey"></param>
        /// <returns></returns>
        public ELRARIOQueueDevice GetQueueByPKey(Guid PKey)
        {
            lock (mLock)
            {
                return GetDeviceByPKey(PKey.ToString()) as ELRARIOQueueDevice;
            }
            }

        /// <summary>
        /// Return the number of queues for this media based on the 
        /// unique media id.  This is the media id and not the media
        /// guid.
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        public int GetNumberOfQueues(int nodeId)
        {
            var node = GetMedia(nodeId);
            // An unknown node id counts as zero queues rather than raising an error.
            return node != null ? node.NumberOfQueues : 0;
        }

        /// <summary>
        /// Return the number of agents for this media based on the 
        /// unique media id.  This is the media id and not the media
        /// guid.
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        public int GetNumberOfAgents(int nodeId)
        {
            var node = GetMedia(nodeId);
            // An unknown node id counts as zero agents.
            return node != null ? node.NumberOfAgents : 0;
        }

        #endregion

        #region Load Related

        /// <summary>
        /// Load queues, agents, auto attendants.
        /// </summary>
        public void Load()
        {
            // I don't believe we should add this to the entire lock, I believe only the entity cache
            // should be locked. It may have adverse results, such as being slow
            lock (mLock)
            {
                using (new DebugStopWatch("Load DeviceMgr", Level.Information))
                {
                    // Validate the entire dataset before attempting to reload the router.
                    bool valid = true;
                    // When validation is on and fails, the registry is left exactly as it was,
                    // with no sweep.
                    if (Settings.Default.ValidateConfigBeforeLoad)
                    {
                        // we're still using a lock on the entity cache to ensure data is valid when we take the snapshot
                        // This should only be configured for debugging as we really don't want to validate
                        // entities at production stage for obvious reasons
                        valid = mEntityCache.ValidateData();
                    }
                    if (valid)
                    {
                        try
                        {
                            Logger.Log(this, Level.Information, "Begin loading devices into the router ...");
                            // let's perform the load operation up to 3 times
                            for (var cnt = 0; cnt < 3; cnt++)
                            {
                                try
                                {
                                    LoadMediaServers();
                                    LoadDevices();
                                    // The reset runs after LoadDevices has had the chance to see
                                    // PreviousSite, because LoadMediaServer only sets it when a
                                    // node's site changes. Clearing it here means a site change is
                                    // reported only by the load that detected it.
                                    mMediaServersByNodeId.Values.ToList().ForEach(m => m.PreviousSite = Guid.Empty);
                                    LoadMemberships();
                                    break;
                                }
                                catch (Exception e)
                                {
                                    Logger.Log(this, e);
                                    Logger.Log(this, Level.Warning, "We had an unhandled exception while loading config for the router. We will attempt to load it a total of 3 times before giving up.");
                                    if (cnt == 2)
                                        throw;
                                    System.Threading.Thread.Sleep(500);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // We're here caught an unhandled Exception.  Log the exception
                            // and re-throw and exception.
                            Logger.Log(this, Level.Error, "{0} {1}",
                                ex.Message, ex.StackTrace);
                            throw;
                        }
                        finally
                        {
                            // remove any invalid devices
                            RemoveNonValidMedia();
                            RemoveNonValidDevices();
                            Logger.Log(this, Level.Information, "Finished loading devices into the router ...");
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.Warning, "The config provider has failed data validation, the router will ignore this configuration change request and wait for another!");
                    }
                }
            }
        }

        /// <summary>
        /// This returns true only when a QueueMember both names this agent group and refers to a
        /// queue currently loaded in the router. Memberships pointing at queues that were not
        /// loaded do not count.
        /// </summary>
        public bool IsAgentGroupHasAssosiatedQueues(Guid AgentGroup)
        {
            var queueMembers = mEntityCache.GetDevices<QueueMember>(null);
            foreach ( var queuemem in queueMembers )
            { 
                if (queuemem.ID == AgentGroup)
                {
                    var queue = GetQueueByPKey(queuemem.QueueRefId);
                    if (queue != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public int GetTotalNumberOfAgentsInAgentGroup(Guid pKey)
        {
            // The count comes from the configuration cache, not from the agents linked in the
            // router. It can therefore include agents that were dropped here.
            return (int)mEntityCache.GetDevicesByMembership<Agent, AgentGroup>(pKey).Count();
        }

        /// <summary>
        /// Load the media servers that are defined as nodes in the media database
        /// </summary>
        private void LoadMediaServers()
        {
            try
            {
                // Same mark-and-sweep for media. Nodes absent from the cache stay invalid and are
                // removed by the sweep after a successful load; a failed load leaves them for the retry.
                SetAllMediaAsNonValid();
                var mediaServers = mEntityCache.GetDevices<MediaServerBase>(null).FilterByInQueueMedia();
                foreach (var mediaServerBase in mediaServers)
                {
                    LoadMediaServer(mediaServerBase);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                throw;
            }
            RemoveNonValidMedia();
        }

        private void LoadMediaServer(MediaServerBase mediaServerBase)
        {
            var type = mediaServerBase.MediaServerType;
            var site = mediaServerBase.SiteRefId;
            var pKey = mediaServerBase.ID;
            var nodeId = mediaServerBase.NodeID;
            var name = mediaServerBase.Name;
            // An entry is updated in place only when both the node id and the guid match. If a
            // node id now carries a different guid, AddMedia builds a fresh ELRARIONode under that id
            // instead.
            if (mMediaServersByNodeId.ContainsKey(nodeId) && mMediaServersByNodeId[nodeId].PKey == pKey)
            {
                // media in the list and needs to be updated.
                var node = mMediaServersByNodeId[nodeId];
                node.Name = name;
                node.Type = type;
                // PreviousSite keeps the old site so that later steps in this load can see that
                // the node moved.
                if (node.Site != site)
                {
                    node.PreviousSite = node.Site;
                }
                node.Site = site;
                // This clears the mark set by SetAllMediaAsNonValid. Nodes never reached here stay
                // invalid and are removed by the sweep after the load.
                node.IsValid = true;
            }
            else
            {
                AddMedia(site, pKey, nodeId, name, type);
            }
        }

        void LoadDevices()
        {
            try
            {
                Logger.Log(this, Level.Debug, "Starting LoadDevices...");
                // Mark-and-sweep: every device starts invalid, and loaders set IsValid back to
                // true for each one they still find in the cache. The sweep after a successful
                // load removes the rest.
                SetAllDevicesAsNonValid();
                /////  load employees first...
                LoadEmployees();
                /////  next, load all devices per media server.  They will handle devices, agent, aa, queues, queuegrps, legs/lines, and ccuclinks
                foreach (var media in mMediaServersByNodeId.Values)
                {
                    media.LoadDevices();
                }
            }
            catch (Exception ex)
            {
                // We're here caught an unhandled Exception.  Log the exception
                // and re-throw and exception.
                Logger.Log(this, Level.Error, "{0} {1}",
                    ex.Message, ex.StackTrace);
                throw;
            }
            RemoveNonValidDevices();
            Logger.Log(this, Level.Debug, "Finished LoadDevices.");
        }

        // Determine the members that make up the various deviceMgr collections...
        void LoadMemberships()
        {
            foreach (ELRARIODevice device in mAllDevices.Values)
            {
                device.RemoveAssocs();
            }
            /////  first, assoc the agent(s) with each employee, and vice-versa....
            LoadEmployeeMembership();
            /////  next, assoc the agent(s) with each agentgrp, and vice-versa....
            LoadAgentGrpMembership();
            // Queues go after agent groups because the queue SetAssocs copies the agents already
            // linked to each group. If this ran first, queues would get no agents.
            LoadQueueMembership();
        }

        private void LoadEmployees()
        {
            var employees = mEntityCache.GetDevices<Employee>(null);
            foreach (var employee in employees)
            {
                var pKey = employee.ID;
                var reporting = employee.Reporting;
                var name = string.Format("{0} {1}", employee.FirstName, employee.LastName);
                var nickName = string.Empty;
                // A missing nickname is stored as empty rather than null, because GetDisplayName
                // calls Trim on it.
                if (employee.NickName != null)
                {
                    nickName = employee.NickName;
                }
                // An existing employee is updated in place, so that references held by its agents
                // stay valid across reloads.
                var existingEmp = GetEmployeeByPKey(pKey);
                if (existingEmp != null)
                {
                    // device in the list and needs to be updated.
                    existingEmp.Reporting = reporting;
                    existingEmp.Name = name;
                    existingEmp.NickName = nickName;
                    existingEmp.SipAddress = mEntityCache.GetSipAddress(employee);
                    existingEmp.IsValid = true;
                    continue;
                }
                var emp = new ELRARIOEmployeeDevice(pKey, reporting, name, nickName)
                {
                    SipAddress = mEntityCache.GetSipAddress(employee)
                };
                AddDeviceToGlobalList(emp);
            }
        }

        /// <summary>
        /// Use the assocs table to set the agents that belong to
        /// this employee. 
        /// </summary>
        private void LoadEmployeeMembership()
        {
            // First go through each of the 'AgentRefIdAssocList' entities and, for each entity...
            // find the corresponding employee  AND
            // find the corresponding agent.  Assoc the two together if they exist.
            var allAgents = mEntityCache.GetDevices<Agent>(null).FilterByInQueueMedia();
            foreach (var agent in allAgents)
            {
                // An agent with an empty employee reference is skipped here. The second loop then
                // marks it invalid.
                if (agent.EmployeeRefId != Guid.Empty)
                {
                    var emp = GetEmployeeByPKey(agent.EmployeeRefId);
                    var agt = GetAgentByPKey(agent.ID);
                    if (emp != null && agt != null)
                    {
                        SetAssocs(emp, agt);
                    }
                }
            }
            // Next, iterate the agents and ensure that each one has an employee... this 'completes' the check.
            foreach (var jaltaRenMedia in mMediaServersByNodeId.Values)
            {
                var agents = jaltaRenMedia.Agents;
                while(agents.MoveNext())
                {
                    var agt = agents.Current as ELRARIOAgentDevice;
                    // This covers agents that were loaded on a node but matched no employee. They
                    // are flagged here and removed by the sweep in Load.
                    if (agt != null && agt.GetAssocEmployee() == null)
                    {
                        Logger.Log(this, Level.Warning, "{0} agent {1} has no associated employee?", jaltaRenMedia.Type, agt.Reporting);
                        agt.IsValid = false;
                    }
                }
            }
        }

        /// <summary>
        /// Determine the devices that are assigned to any given agent group.
        /// </summary>
        private void LoadAgentGrpMembership()
        {
            var agentGrpMembers = mEntityCache.GetDevices<AgentGroupMember>(null);
            foreach (var agentgroupMem in agentGrpMembers)
            {
                var agt = GetAgentByPKey(agentgroupMem.AgentRefID);
                if (agt != null)
                {
                    // The group is looked up on the agent's own node site and type. An agent-group
                    // membership only links when both sides sit on the same site and media type.
                    var agtgrp = GetAgentGrpByPKey(agt.Node.Site, agt.Node.Type, agentgroupMem.AgentGroupRefID);
                    if (agtgrp != null)
                    {
                        SetAssocs(agtgrp, agt, agentgroupMem.SkillLevel);
                    }
                }
            }
            foreach (var node in mMediaServersByNodeId.Values)
            {
                foreach (ELRARIOAgentGrpDevice agtgrp in node.AgentGrps)
                {
                    // This runs after every membership has been added, so each group adjusts its
                    // idle list against its complete agent set.
                    agtgrp.AdjustIdleList();
                }
            }
        }

        /// <summary>
        /// Determine the agent groups that are assigned to any given queue.
        /// </summary>
        private void LoadQueueMembership()
        {
            var queues = mEntityCache.GetDevices<QueueMember>(null);
            foreach (var queue in queues)
            {
                var que = GetQueueByPKey(queue.QueueRefId);
                if (que != null)
                {
                    var agentgrp = GetAgentGrpByPKey(que.Node.Site, que.Node.Type, queue.ID);
                    if (agentgrp != null)
                    {
                        SetAssocs(que, agentgrp, queue.AnswerByPosition, queue.OverflowTimerSeconds);
                    }
                }
            }
        }

        /// <summary>
        /// Set all media servers as non valid.
        /// </summary>
        private void SetAllMediaAsNonValid()
        {
            foreach (ELRARIONode media in mMediaServersByNodeId.Values)
            {
                media.IsValid = false;
            }
        }

        /// <summary>
        /// Remove all non valid media servers from Acd router.
        /// </summary>
        private void RemoveNonValidMedia()
        {
            // The invalid nodes are gathered into a separate list before removal, because a
            // Dictionary cannot be changed while its Values are being enumerated.
            var nodes = new ArrayList();
            foreach (var node in mMediaServersByNodeId.Values)
            {
                if (!node.IsValid)
                {
                    nodes.Add(node);
                }
            }
            foreach (ELRARIONode node in nodes)
            {
                RemoveNode(node);
            }
        }

        /// <summary>
        /// Set all device as non valid.
        /// </summary>
        private void SetAllDevicesAsNonValid()
        {
            foreach (ELRARIODevice device in mAllDevices.Values)
            {
                device.IsValid = false;
            }
        }

        /// <summary>
        /// Remove non valid devices from Acd router.
        /// </summary>
        private void RemoveNonValidDevices()
        {
            // Gathered first for the same reason: RemoveDevice changes mAllDevices, which is the
            // collection being enumerated.
            var devices = new ArrayList();
            foreach (ELRARIODevice device in mAllDevices.Values)
            {
                if (!device.IsValid)
                {
                    devices.Add(device);
                }
            }
            foreach (ELRARIODevice device in devices)
            {
                RemoveDevice(device);
            }
        }

        /// <summary>
        /// This empties all three maps without detaching devices from nodes or clearing
        /// associations.
        /// </summary>
        public void ClearAll()
        {
            mMediaServersByNodeId.Clear();
            mMediaServers.Clear();
            mAllDevices.Clear();
        }
        #endregion

        #region Establishing Associations

        private static void SetAssocs(ELRARIOEmployeeDevice employee, ELRARIOAgentDevice agent)
        {
            employee.SetAssocAgent(agent);
            agent.SetAssocEmployee(employee);
        }

        private static void SetAssocs(ELRARIOAgentGrpDevice agentGrp, ELRARIOAgentDevice agent, int skillLevel)
        {
            agentGrp.SetAssocAgent(agent, skillLevel);
            agent.SetAssocAgentGrp(agentGrp);
        }

        /// <summary>
        /// The queue receives a snapshot of the group's current agents. Agents added to the group
        /// afterwards only reach the queue on the next LoadMemberships.
        /// </summary>
        private static void SetAssocs(ELRARIOQueueDevice queue, ELRARIOAgentGrpDevice agentGrp, int ansByPos, int overflowTime)
        {
            queue.SetAssocAgentGrp(agentGrp, ansByPos, overflowTime);
            var agents = agentGrp.GetAgents();
            foreach (ELRARIOAgentDevice agent in agents)
            {
                queue.SetAssocAgent(agent);
                agent.SetAssocQueue(queue);
            }
        }
        #endregion

        /// <summary>
        /// The result is a new list, so callers may enumerate it without holding mLock.
        /// </summary>
        private IList<ELRARIODevice> GetAllDevices(PFDeviceType deviceType)
        {
            lock (mLock)
            {
                var devices = new List<ELRARIODevice>();
                foreach (var node in mMediaServersByNodeId.Values)
                {
                    devices.AddRange(node.GetDevices(deviceType).Cast<ELRARIODevice>());
                }
                return devices;
            }
        }

        public IList<ELRARIODevice> GetAllAgents()
        {
            return GetAllDevices(PFDeviceType.Agent);
        }

        public IList<ELRARIODevice> GetAllQueues()
        {
            return GetAllDevices(PFDeviceType.Queue);
        }

        public IList<ELRARIODevice> GetAllAgentGroups()
        {
            return GetAllDevices(PFDeviceType.AgentGrp);
        }

        private int GetTotalNumberOfDevices(PFDeviceType deviceType)
        {
            // The sum is across every node currently registered. With no nodes it is zero.
            return mMediaServersByNodeId.Values.Sum(node => node.GetNumberOfDevices(deviceType));
        }

        public int GetTotalNumberOfAgents()
        {
            return GetTotalNumberOfDevices(PFDeviceType.Agent);
        }

        public int GetTotalNumberOfQueues()
        {
            return GetTotalNumberOfDevices(PFDeviceType.Queue);
        }
    }

    /// <summary>
    /// A ELRARIOEmployeeDevice is really nothing more than to relate 1 to n number of agents.
    /// </summary>
    public class ELRARIOEmployeeDevice: ELRARIODevice
    {
        #region data members
        protected Hashtable _Agents;
        #endregion

        public ELRARIOEmployeeDevice(Guid PKey, string reporting, string name, string nickName)
            : base(null, PKey, reporting, name)
        {
            _Agents = new Hashtable();
            NickName = nickName;
            Type = PFDeviceType.Employee;
        }

        #region General

        public string SipAddress { get; set; }

        /// <summary>
        /// True as soon as any linked agent has pending items. An employee with no agents reports
        /// false.
        /// </summary>
        public virtual bool HasPendingItems
        {
            get
            {
                var rtn = false;
                foreach (ELRARIOAgentDevice agent in _Agents.Values)
                {
                    if (agent.HasPendingItems)
                    {
                        rtn = true;
                        break;
                    }
                }
                return rtn;
            }
        }

        /// <summary>
        /// Return the type of device as a string.
        /// </summary>
        /// <returns></returns>
        protected override string GetTypeAsString()
        {
            return "Employee";
        }
        #endregion

        #region Assocs
        /// <summary>
        /// Set the agent association.
        /// </summary>
        /// <param name="agent"></param>
        public void SetAssocAgent(ELRARIOAgentDevice agent)
        {
            _Agents.Add(agent.GetKey(), agent);
        }

        /// <summary>
        /// Remove the assoc to the agent
        /// </summary>
        /// <param name="agent"></param>
        public void RemoveAssocAgent(ELRARIOAgentDevice agent)
        {
            _Agents.Remove(agent.GetKey());
        }

        /// <summary>
        /// Each agent's back-link is cleared before the table is emptied, so no agent is left
        /// pointing at this employee.
        /// </summary>
        public void RemoveAssocAgents()
        {
            foreach (DictionaryEntry entry in _Agents)
            {
                var agt = entry.Value as ELRARIOAgentDevice;
                agt.RemoveAssocEmployee();
            }
            _Agents.Clear();
        }

        public override void RemoveAssocs()
        {
            RemoveAssocAgents();
        }

        public IEnumerator Agents
        {
            get
            {
                return _Agents.Values.GetEnumerator();
            }
        }

        public int AssocAgentCount
        {
            get
            {
                return _Agents.Count;
            }
        }
        #endregion

        #region Nickname

        public string NickName { get; set; }

        /// <summary>
        /// The nickname is used only when requested and not blank; otherwise the full name built
        /// from first and last name is returned.
        /// </summary>
        public string GetDisplayName(bool bUseNick)
        {
            if ((bUseNick) && (NickName.Trim() != string.Empty))
            {
                return NickName;
            }
            return Name;
        }
        #endregion

        public virtual List<AcdConversation> GetPendingConversations()
        {
            var conversations = new List<AcdConversation>();
            foreach (ELRARIOAgentDevice agt in _Agents.Values)
            {
                conversations.AddRange(agt.GetConversationsSafe());
            }
            return conversations;
        }

        public List<AcdConversation> GetReservedOfferedConversations()
        {
            var convs = new List<AcdConversation>();

            foreach (ELRARIOAgentDevice agent in _Agents.Values)
            {

                var convList = agent.GetReservedOfferedConversations();
                if (convList != null)
                {
                    convs.AddRange(convList);
                }
            }

            return convs;
        }
    }

    public class ELRARIOEmptyDeviceCollectionException: Exception
    {
        public ELRARIOEmptyDeviceCollectionException()        
        {
        }
    }

    public class ELRARIODeviceCollectionInternalErrorException: Exception
    {
        public ELRARIODeviceCollectionInternalErrorException()        
        {
        }
    }
}
