/*
 * Represents one media server node and holds its agents, agent groups and queues in three
 * hashtables keyed by each device's GetKey string. LoadDevices reads the media server from the
 * entity cache, then loads its queues, then for each queue the agent groups that are members of
 * it, and finally the node's agents. For each configured entity it first asks the device manager
 * for an existing device: if found, it refreshes it in place and marks it valid, otherwise it
 * creates one and passes it to AddDevice, which stores it locally and registers it in the
 * manager's global list. Only Agent, AgentGrp and Queue devices are stored; for any other type,
 * add, remove, count and get do nothing or return an empty result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.Application.Data.RealTime.Statistics;

namespace Elderix.Routing.Acd.DeviceMgr
{
    #region Node Device Class
    public class ELRARIONode
    {
        /// <summary>
        /// Source of configuration entities: the media server, its queues and agents, and queue
        /// memberships.
        /// </summary>
        protected IObservableEntityCache mEntityCache;
        protected IPFDeviceMgr DeviceMgr;
        protected IRealtimeProvider mRealtimeProvider;

        protected Guid m_PKey;
        protected int m_iId;
        protected string m_strName;
        protected NodeTypes m_eType;
        protected bool m_bIsValid;
        protected int m_priority;

        /// <summary>
        /// Each table maps a device's GetKey string to the device; a key appears at most once per
        /// table.
        /// </summary>
        protected Hashtable m_agents;
        protected Hashtable m_agentGrps;
        protected Hashtable m_queues;

        public ELRARIONode(IObservableEntityCache entityCache, IPFDeviceMgr deviceMgr, IRealtimeProvider realtimeProvider, Guid PKey, int id, string name, NodeTypes type)
        {
            mEntityCache = entityCache;
            DeviceMgr = deviceMgr;
            mRealtimeProvider = realtimeProvider;

            m_PKey = PKey;
            m_iId = id;
            m_strName = name;
            m_eType = type;
            m_bIsValid = true;
            m_agents = new Hashtable();
            m_agentGrps = new Hashtable();
            m_queues = new Hashtable();
            m_priority = 0;
        }

        #region Props

        public int Id
        {
            get
            {
                return m_iId;
            }
        }
        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }
        public NodeTypes Type
        {
            get
            {
                return m_eType;
            }
            set
            {
                m_eType = value;
            }
        }
        public bool IsValid
        {
            get
            {
                return m_bIsValid;
            }
            set
            {
                m_bIsValid = value;
            }
        }
        public Guid PKey
        {
            get
            {
                return m_PKey;
            }
        }

        public Guid Site { get; set; }

        public Guid PreviousSite { get; set; }

        #endregion Props

        #region Device Management Functions

        /// <summary>
        /// Maps a device type to its table and returns null for every type other than Agent,
        /// AgentGrp and Queue; callers treat null as an untracked type.
        /// </summary>
        private Hashtable GetDeviceCollection(PFDeviceType type)
        {
            Hashtable deviceCollection = null;

            switch (type)
            {
                case PFDeviceType.Agent:
                    deviceCollection = m_agents;
                    break;
                case PFDeviceType.AgentGrp:
                    deviceCollection = m_agentGrps;
                    break;
                case PFDeviceType.Queue:
                    deviceCollection = m_queues;
                    break;
            }

            return deviceCollection;
        }
        /// <summary>
        /// Visits every queue configured on the media server and loads the agent groups that are
        /// members of each one.
        /// </summary>
        private void LoadQueues(MediaServerBase mediaServerBase)
        {
            var queues = mEntityCache.GetDevicesByMediaServerId<QueueBase>(mediaServerBase.ID);
            foreach (var queue in queues)
            {
                Guid queueId = queue.ID;
                var reporting = queue.Reporting;
                var name = queue.Name;
                // The lookup goes through the manager's global list, not this node's table, and an
                // existing queue is only updated, never passed to AddDevice here.
                var queueDevice = DeviceMgr.GetQueueByPKey(queueId);
                if (queueDevice != null)
                {
                    queueDevice.Reporting = reporting;
                    queueDevice.Name = name;
                    queueDevice.Diablable = queue.Dialable;
                    queueDevice.IsValid = true;
                }
                else
                {
                    queueDevice = new ELRARIOQueueDevice(mEntityCache, DeviceMgr, this, queueId, reporting, name)
                    {
                        Diablable = queue.Dialable
                    };

                    AddDevice(queueDevice);
                }

                // Load runs for both new and existing queues, so each reload refreshes the queue's
                // priority from the cache.
                queueDevice.Load();

                // A group that is a member of several queues is visited once per queue; the visits
                // after the first normally find it through the manager and update it.
                LoadAgentGroups(mEntityCache.GetDevicesByMembership<AgentGroup,QueueBase>(queueId));
            }
        }

        private void LoadAgentGroups(IEnumerable<AgentGroup> agentGroups)
        {
            foreach (AgentGroup agentGrpWrapper in agentGroups)
            {
                Guid agentGroupPKey = agentGrpWrapper.ID;
                var reporting = agentGrpWrapper.Reporting;
                var name = agentGrpWrapper.Name;
                // When PreviousSite is set, this first result is replaced by the lookup under
                // PreviousSite, whether or not that lookup finds a group.
                var agentGrpDevice = DeviceMgr.GetAgentGrpByPKey(Site, Type, agentGroupPKey);
                if (PreviousSite != Guid.Empty)
                {
                    agentGrpDevice = DeviceMgr.GetAgentGrpByPKey(PreviousSite, Type, agentGroupPKey);
                    if (agentGrpDevice != null)
                    {
                        DeviceMgr.UpdateAgentGrpSiteId(agentGrpDevice, PreviousSite, Site);
                    }
                }

                if (agentGrpDevice != null)
                {
                    agentGrpDevice.Reporting = reporting;
                    agentGrpDevice.Name = name;
                    agentGrpDevice.IsValid = true;

                    if (PreviousSite != Guid.Empty)
                    {
                        // Re-keys the local entry: the group is stored under its current key, then
                        // the entry under the key built from PreviousSite, node type and pkey is
                        // removed.
                        m_agentGrps[agentGrpDevice.GetKey()] = agentGrpDevice;
                        m_agentGrps.Remove(ELRARIOAgentGrpDevice.GetKey(PreviousSite, agentGrpDevice.Node.Type, agentGrpDevice.PKey));
                    }
                }
                else
                {
                    // The new group is bound to this node and to this node's PKey; AddDevice
                    // ignores it if its key is already in the table.
                    agentGrpDevice = new ELRARIOAgentGrpDevice(this, m_PKey, agentGroupPKey, reporting, name);
                    AddDevice(agentGrpDevice);
                }
            }
        }
        private void LoadAgents(IEnumerable<Agent> agents)
        {
            // A null agent sequence loads nothing and leaves existing agents as they are.
            if (agents == null)
            {
                return;
            }

            foreach (var agentWrapper in agents)
            {
                Guid agentPKey = agentWrapper.ID;
                var reporting = agentWrapper.Reporting;
                // The display name is built from the two name parts with one space, so "Ann" and
                // "Lee" give "Ann Lee".
                var name = agentWrapper.FirstName + " " + agentWrapper.LastName;
                var agentDevice = DeviceMgr.GetAgentByPKey(agentPKey);
                if (agentDevice != null)
                {
                    agentDevice.Reporting = reporting;
                    agentDevice.Name = name;
                    agentDevice.IsValid = true;
                }
                else
                {
                    agentDevice = new ELRARIOAgentDevice(DeviceMgr, this, agentPKey, reporting, name);
                    // Only newly created agents are seeded with the provider's current state,
                    // taking the first state with a matching AgentId; existing agents keep the
                    // state they already have.
                    if (mRealtimeProvider != null)
                    {
                        var agentState = mRealtimeProvider.AgentStates.Query(states => states.FirstOrDefault(state => state.AgentId == agentPKey));
                        if (agentState != null)
                        {
                            agentDevice.SetAvailable(agentState);
                        }
                    }
                    AddDevice(agentDevice);
                }
            }
        }
        /// <summary>
        /// Queues and their agent groups load before agents. If the cache has no media server for
        /// this node's key, nothing is loaded and an exception is thrown.
        /// </summary>
        public void LoadDevices()
        {
            var mediaServerBase = mEntityCache.GetDevice<MediaServerBase>(m_PKey);
            if (mediaServerBase != null)
            {
                LoadQueues(mediaServerBase);
                LoadAgents(mEntityCache.GetDevicesByMediaServerId<Agent>(PKey));
            }
            else
            {
                throw new Exception("Failed to load devices.");
            }
        }
        /// <summary>
        /// Untracked types are ignored. A key already present is not added again and is not
        /// re-registered globally, so each key reaches AddDeviceToGlobalList once per node.
        /// </summary>
        public void AddDevice(ELRARIODevice device)
        {
            Hashtable deviceCollection = GetDeviceCollection(device.Type);
            if (deviceCollection == null)
            {
                return;
            }

            string key = device.GetKey();
            if (!deviceCollection.ContainsKey(key))
            {
                deviceCollection.Add(key, device);
                DeviceMgr.AddDeviceToGlobalList(device);
            }
        }
        /// <summary>
        /// Agents and queues go to their own removal paths, which also clear their conversations or
        /// waiting calls; agent groups are only dropped from the table. Nothing here touches the
        /// manager's global list.
        /// </summary>
        public void RemoveDevice(ELRARIODevice device)
        {
            if (device.Type == PFDeviceType.Agent)
            {
                // The cast relies on Type matching the runtime class; for example, the queue
                // constructor sets Type to Queue.
                RemoveAgent((ELRARIOAgentDevice)device);
                return;
            }
            if (device.Type == PFDeviceType.Queue)
            {
                RemoveQueue((ELRARIOQueueDevice)device);
                return;
            }

            Hashtable deviceCollection = GetDeviceCollection(device.Type);
            if (deviceCollection == null)
            {
                return;
            }

            string key = device.GetKey();
            deviceCollection.Remove(key);
        }

        private void RemoveAgent(ELRARIOAgentDevice agent)
        {
            m_agents.Remove(agent.GetKey());
            agent.RemoveConversations();
        }

        private void RemoveQueue(ELRARIOQueueDevice queue)
        {
            m_queues.Remove(queue.GetKey());
            queue.ResetCalls();
        }

        /// <summary>
        /// Empties only the local tables: devices stay in the manager's global list, and their
        /// calls and conversations are not reset.
        /// </summary>
        public void ClearAll()
        {
            m_agents.Clear();
            m_agentGrps.Clear();
            m_queues.Clear();
        }

        public int GetNumberOfDevices(PFDeviceType deviceType)
        {
            Hashtable deviceCollection = GetDeviceCollection(deviceType);
            if (deviceCollection != null)
            {
                return deviceCollection.Count;
            }

            return 0;
        }

        /// <summary>
        /// Returns the table's live Values view, which reflects later adds and removes, or null for
        /// untracked types, so callers must check for null.
        /// </summary>
        public ICollection GetDevices(PFDeviceType deviceType)
        {
            Hashtable deviceCollection = GetDeviceCollection(deviceType);
            if (deviceCollection != null)
            {
                return deviceCollection.Values;
            }

            return null;
        }

        #endregion Device Management Functions

        #region Agent Props

        /// <summary>
        /// An enumerator over the live table; adding or removing an agent while it is in use makes
        /// the next MoveNext throw InvalidOperationException.
        /// </summary>
        public IEnumerator Agents
        {
            get
            {
                return m_agents.Values.GetEnumerator();
            }
        }

        public int NumberOfAgents
        {
            get
            {
                return m_agents.Count;
            }
        }

        #endregion Agent Props

        #region Agent Group Props

        public ICollection AgentGrps
        {
            get
            {
                return m_agentGrps.Values;
            }
        }

        public int NumberOfAgentGrps
        {
            get
            {
                return m_agentGrps.Count;
            }
        }

        #endregion Agent Group Props

        #region Queue Props

        public ICollection Queues
        {
            get
            {
                return m_queues.Values;
            }
        }

        public int NumberOfQueues
        {
            get
            {
                return m_queues.Count;
            }
        }

        #endregion Queue Props
    }


    #endregion Node Device Class
}
