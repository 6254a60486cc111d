namespace Elderix.Routing.Acd.DeviceMgr
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using global::Elderix.Routing.Common;

    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Lookup;

    /// <summary>
    /// Contains statistics regarding an agent group.
    /// </summary>
    public class ELRARIOAgentGrpDevice : ELRARIODevice
    {
        #region variables

        protected Guid mMediaID;
        /// <summary>
        /// Keyed by the agent's GetKey(). Membership here is what SetIdle and RemoveFromIdleList
        /// check before they do anything.
        /// </summary>
        protected readonly Dictionary<string, ELRARIOAgentGrpMember> mAgents;               /// <summary> Collection of agents who belong to this group </summary>
        /// <summary>
        /// Non-generic SortedList keyed by int skill level. Each value is a ELRARIODeviceCollection,
        /// and keys are enumerated in ascending order.
        /// </summary>
        protected SortedList mAvailableAgentsBySkillLevel;                              /// <summary> Skill level iterated list of idle agents in this group </summary>
        protected HashSet<ELRARIOAgentDevice> mPresentAgents;                               /// <summary> HashSet of devices that are in the "present in group" collection from the OpenEdge client </summary>
        protected object mSync = new object();

        #endregion variables

        #region Constructions and Destruction

        /// <summary> Initializes a new instance of the <see cref="ELRARIOAgentGrpDevice"/> class.</summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="node">      The node.</param>
        /// <param name="mediaID">   Media ID.</param>
        /// <param name="PKey">      The PKey.</param>
        /// <param name="reporting"> The reporting.</param>
        /// <param name="name">      The name.</param>
        public ELRARIOAgentGrpDevice(ELRARIONode node, Guid mediaID, Guid PKey, string reporting, string name) : base(node, PKey, reporting, name)
        {
            mAgents = new Dictionary<string, ELRARIOAgentGrpMember>();
            mAvailableAgentsBySkillLevel = new SortedList();
            mPresentAgents = new HashSet<ELRARIOAgentDevice>();
            mMediaID = mediaID;
            this.Type = PFDeviceType.AgentGrp;
        }

        #endregion Constructions and Destruction

        #region Agent Stats

        /// <summary> Gets a value indicating whether areAgentsPresentInGroup. </summary>
        /// <value> <c>true</c> if areAgentsPresentInGroup; otherwise, <c>false</c>.</value>
        public virtual bool AreAgentsPresentInGroup
        {
            get
            {
                lock (mSync)
                {
                    return mPresentAgents.Count > 0;
                }
            }
        }
        #endregion Agent Stats

        #region Associations

        /// <summary> Returns a unique key for this object which is this objects primary key. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="siteId">    Identifier for the site.</param>
        /// <param name="nodeType">  Type of the node.</param>
        /// <param name="pkey">      The PKey.</param>
        /// <returns> The key.</returns>
        public static string GetKey(Guid siteId, NodeTypes nodeType, Guid pkey)
        {
            // Example: site, node type and pkey are joined with hyphens, so the same group PKey on
            // another site or node type gives a different key.
            return string.Format("{0}-{1}-{2}", siteId, nodeType, pkey);
        }

        /// <summary> Gets the group key value. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <returns> The group key value.</returns>
        public KeyValuePair<Int32, string> GetGroupKeyValue()
        {
            return new KeyValuePair<Int32, string>(Node.Id, this.Reporting);
        }


        /// <summary> Association to an agent for this device. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="agent">      The agent.</param>
        /// <param name="skillLevel"> The skill level.</param>
        public void SetAssocAgent(ELRARIOAgentDevice agent, int skillLevel)
        {
            lock (mSync)
            {
                // An existing membership keeps its original skill level. A second call with
                // another level does not move the agent.
                String key = agent.GetKey();
                if (mAgents.ContainsKey(key))
                {
                    // Already exists - so it must be logged in
                    return;
                }
                var agentGrpMember = new ELRARIOAgentGrpMember(agent, skillLevel);
                mAgents.Add(key, agentGrpMember);
            }

            // NB: Calling SetState() directly will only add the agent to the idle lists if this and the agent are both available
            // This happens here because the agent statistics may be received AFTER the agent has logged in and the agent group association has been received
            // Hence we need to make sure that yto check on the agent is associated here and if they are part of the idle lists
            if (agent.Available && agent.IsPresentInGroup(PKey))
            {
                bool bAddAgentAvailable = true;
                lock (mSync)
                {
                    // Only the bucket for the given skill level is checked.
                    if (mAvailableAgentsBySkillLevel.ContainsKey(skillLevel))
                    {
                        var deviceCollection = mAvailableAgentsBySkillLevel[skillLevel] as ELRARIODeviceCollection;
                        if ((deviceCollection != null) && deviceCollection.Contains(agent))
                        {
                            // Found - so dont need to add to collection, as the collection already contains it
                            bAddAgentAvailable = false;
                        }
                    }
                    if (bAddAgentAvailable)
                    {
                        Logger.Log(this, Level.Warning, "Agent: {0} is available to Agent Group: {1} but is not in the agent IDLE list. Adding agent to list.", agent, this);
                        // The remove-then-add pair first clears the agent from every bucket and
                        // then places it in its member skill bucket. These nested calls take mSync
                        // again, which works because Monitor locks are reentrant.
                        SetState(agent, false);
                        SetState(agent, true);
                    }
                }
            }
            else
            {
                // A member that is not available or not present is taken out of every bucket.
                // RemoveFromIdleList throws if the agent is not a member, but the add above makes
                // sure it is.
                SetState(agent, false);
            }
        }

        /// <summary> Removes an agent from this device. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        public virtual void RemoveAssocAgents()
        {
            lock (mSync)
            {
                mAgents.Clear();
            }
        }

        /// <summary> Removes all associations for this agent group. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        public override void RemoveAssocs()
        {
            RemoveAssocAgents();
        }

        #region Agent Idle List Updates

        /// <summary> Sets an agent to idle. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="agent"> The agent.</param>
        private void SetIdle(ELRARIOAgentDevice agent)
        {
            lock (mSync)
            {
                String key = agent.GetKey();
                // Agents that are not members are silently ignored, unlike RemoveFromIdleList,
                // which throws.
                if (!mAgents.ContainsKey(key))
                {
                    return;
                }
                int skillLevel = mAgents[key].SkillLevel;

                ELRARIODeviceCollection colAgents;
                if (mAvailableAgentsBySkillLevel.ContainsKey(skillLevel))
                {
                    colAgents = (ELRARIODeviceCollection)mAvailableAgentsBySkillLevel[skillLevel];
                }
                else
                {
                    colAgents = new ELRARIODeviceCollection();
                    // Buckets are created on demand and are never removed when they empty, so
                    // Count > 0 does not mean any agent is idle.
                    mAvailableAgentsBySkillLevel.Add(skillLevel, colAgents);
                }

                // Adding the same agent again leaves it at its existing position, so repeated
                // updates cannot move an agent forward in the list.
                if (!colAgents.Contains(agent))
                {
                    Logger.Log(this, Level.Info, "ADDING agent: [{0}] to idle list for agent group: [{1}]", agent, this);
                    colAgents.Add(agent);
                }
                Logger.Log(this, Level.Debug, "ADDED agent into the Group:[{0}] SkillLevel[{1}]. New members:[{2}]", this, skillLevel, colAgents.Print());
            }
        }

        /// <summary> Removes the agent from idle list. </summary>
        /// <remarks> Me - 24/10/2007.</remarks>
        /// <param name="agent"> The agent.</param>
        private void RemoveFromIdleList(ELRARIOAgentDevice agent)
        {
            lock (mSync)
            {
                String key = agent.GetKey();
                if (!mAgents.ContainsKey(key))
                {
                    // Removing an agent that is not a member throws a plain Exception, so callers
                    // must make sure the agent is associated first.
                    throw new Exception(string.Format("ELRARIOAgentGrpDevice::RemoveFromIdleList() - Agent {0} does not belong to agent group {1}", agent.Reporting, Reporting));
                }

                if (agent.IsNonAcd)
                {
                    // This only logs. The removal below still happens for non-ACD agents.
                    Logger.Log(this, Level.Info, "NOT REMOVING agent: [{0}] from idle list for agent group: [{1}] becuase the agent is in a non acd state", agent, this);
                }

                // Every bucket is searched, so removal works even if the agent's skill level has
                // changed since it was added.
                foreach (ELRARIODeviceCollection colAgents in mAvailableAgentsBySkillLevel.Values)
                {
                    if (colAgents.Contains(agent))
                    {
                        Logger.Log(this, Level.Info, "REMOVING agent: [{0}] from idle list for agent group: [{1}]", agent, this);
                        colAgents.Remove(agent);
                    }
                    Logger.Log(this, Level.Debug, "REMOVED agent from the Group:[{0}]. New members:[{1}]", this, colAgents.Print());
                }
            }
        }

        /// <summary> Sets an agent to idle or to busy. </summary>
        /// <remarks> Me - 24/10/2007.</remarks>
        /// <param name="agent">              The agent.</param>
        /// <param name="availableForRouting">True if available</param>
        public void SetState(ELRARIOAgentDevice agent, bool availableForRouting)
        {
            if (availableForRouting)
            {
                SetIdle(agent);
            }
            else
            {
                RemoveFromIdleList(agent);
            }
        }

        /// <summary> Method: Set Agent Present within Group (Function) </summary>
        /// <remarks> 9 Jun 2008 / / Me </remarks>
        /// <param name="agent">    The agent.</param>
        /// <param name="isPresent">True if agent is present, false if not.</param>
        public virtual void SetPresence(ELRARIOAgentDevice agent, bool isPresent)
        {
            lock (mSync)
            {
                if (isPresent)
                {
                    mPresentAgents.Add(agent);
                }
                else
                {
                    mPresentAgents.Remove(agent);
                }
            }
        }

        /// <summary> Query if an agent is available for routing.
        /// NB: This function assumes that all agents at the highest skill level will be idle before dropping down to a lower level. </summary>
        /// <remarks> Me - 24/10/2007.</remarks>
        /// <param name="conversation">The call to be routed to the agent.</param>
        /// <returns> ELRARIOAgentDevice that is the longest idle agent in the group;otherwise null.</returns>
        public virtual ELRARIOAgentDevice GetLongestAvailableAndMostlySkilledAgent(AcdConversation conversation)
        {
            lock (mSync)
            {
                if (mAvailableAgentsBySkillLevel.Count == 0)
                {
                    return null;
                }

                // Buckets are tried in ascending skill key. Inside a bucket, the first agent that
                // is idle with no pending items wins. Failing that, the agent with the fewest
                // conversations wins, e.g. counts 3,1,1 pick the first agent with 1. Failing that,
                // any agent with no pending items.
                foreach (ELRARIODeviceCollection colAgents in mAvailableAgentsBySkillLevel.Values)
                {
                    foreach (ELRARIOAgentDevice agent in colAgents)
                    {
                        if (agent.IsIdle && !agent.HasPendingItems)
                        {
                            return agent;
                        }
                    }

                    var maxConversations = Int32.MaxValue;
                    foreach (ELRARIOAgentDevice agent in colAgents)
                    {
                        if (!agent.HasPendingItems && agent.ConversationCount < maxConversations)
                        {
                            maxConversations = agent.ConversationCount;
                        }
                    }

                    foreach (ELRARIOAgentDevice agent in colAgents)
                    {
                        if (!agent.HasPendingItems && agent.ConversationCount <= maxConversations)
                        {
                            return agent;
                        }
                    }

                    // This loop only runs when every agent in the bucket has pending items, so it
                    // always falls through to the next skill level.
                    foreach (ELRARIOAgentDevice agent in colAgents)
                    {
                        if (!agent.HasPendingItems)
                        {
                            return agent;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary> Query if an agent is available for routing. </summary>
        /// <remarks> Me - 24/10/2007.</remarks>
        /// <returns> ELRARIOAgentDevice that is the longest idle agent in the group;otherwise null.</returns>
        public ELRARIOAgentDevice GetLongestAvailableAndMostlySkilledAgent()
        {
            // With a null conversation the preferred-group override skips its queue checks and
            // returns whatever the base class picked.
            return GetLongestAvailableAndMostlySkilledAgent(null);
        }

        /// <summary> Query if this object is agent present in group. </summary>
        /// <remarks> Me - 9/06/2008.</remarks>
        /// <param name="agent"> The agent.</param>
        /// <returns> true if agent present in group, false if not.</returns>
        public bool IsAgentPresentInGroup(ELRARIOAgentDevice agent)
        {
            lock (mSync)
            {
                return mPresentAgents.Contains(agent);
            }
        }

        /// <summary> Adjust the idle list, if neccessary. </summary>
        /// <remarks> Me - 16 Jun 2008. </remarks>
        public void AdjustIdleList()
        {
            lock (mSync)
            {
                if (mAvailableAgentsBySkillLevel.Count > 0)
                {
                    List<Tuple<ELRARIOAgentDevice, int>> idleAgentsToRemove = null;

                    foreach (int iSkillLevel in mAvailableAgentsBySkillLevel.Keys)
                    {
                        foreach (ELRARIOAgentDevice agent in mAvailableAgentsBySkillLevel[iSkillLevel] as ELRARIODeviceCollection)
                        {
                            // An entry on the idle list whose agent is no longer a member is
                            // collected first and removed after the loop, because changing a
                            // collection while enumerating it would throw.
                            if (!mAgents.ContainsKey(agent.GetKey()))
                            {
                                if (idleAgentsToRemove == null)
                                {
                                    idleAgentsToRemove = new List<Tuple<ELRARIOAgentDevice, int>>();
                                }

                                idleAgentsToRemove.Add(new Tuple<ELRARIOAgentDevice, int>(agent, iSkillLevel));
                            }
                        }
                    }

                    if ((idleAgentsToRemove != null) && (idleAgentsToRemove.Count > 0))
                    {
                        foreach (var idleAgentToRemove in idleAgentsToRemove)
                        {
                            ((mAvailableAgentsBySkillLevel[idleAgentToRemove.Item2]) as ELRARIODeviceCollection).Remove(idleAgentToRemove.Item1);
                            // A stale agent is also dropped from the presence set, so it no longer
                            // counts toward AreAgentsPresentInGroup.
                            mPresentAgents.Remove(idleAgentToRemove.Item1);
                        }
                    }
                }
            }
        }

        /// <summary> Return the agents contained in this group. </summary>
        /// <remarks> Me - 11/06/2009.</remarks>
        /// <returns> Enumerator of agents.</returns>
        public IEnumerable<ELRARIOAgentDevice> GetAgents()
        {
            lock (mSync)
            {
                // The agents are copied while the lock is held, so the caller iterates a snapshot.
                return mAgents.Values.Select(m => m.Agent).ToList();
            }
        }

        /// <summary> Returns the agents contained in this group, sorted by skill level. </summary>
        /// <value> The sorted agents.</value>
        public SortedList SortedAgents
        {
            get
            {
                lock (mSync)
                {
                    // The copy is shallow, so the bucket collections are still the live ones that
                    // change under mSync.
                    return new SortedList(mAvailableAgentsBySkillLevel);
                }
            }
        }

        /// <summary> Gets the available agents. </summary>
        /// <value> The available agents.</value>
        public int AvailableAgents
        {
            get
            {
                int iResult = 0;
                lock (mSync)
                {
                    if (mAvailableAgentsBySkillLevel != null)
                    {
                        foreach (ELRARIODeviceCollection colAgents in mAvailableAgentsBySkillLevel.Values)
                        {
                            iResult += colAgents.Count;
                        }
                    }
                }
                return iResult;
            }
        }
        #endregion Agent Idle List Updates

        #region Overrides

        /// <summary> Gets the agent group key. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <returns> The key.</returns>
        public override string GetKey()
        {
            return GetKey(this.Node.Site, this.Node.Type, this.PKey);
        }

        /// <summary> Returns the device as a string. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <returns> The type of the object as a string.</returns>
        protected override string GetTypeAsString()
        {
            return "Agent Grp";
        }

        #endregion Overrides

        #endregion Associations
    }
}
