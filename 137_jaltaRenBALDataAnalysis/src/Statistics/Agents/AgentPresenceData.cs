/*
 * Tracks which agent groups one agent is currently present in, and spreads each change to the
 * agent's queues, to queue groups, and to the agent and employee real-time objects. Presence
 * changes come from several sources: group presence call-control events passed to Credit, explicit
 * join and leave requests, SetPresentIn, and configuration diffs read from the agent group
 * membership table in Global.YoursiteDS. Every change also adds an Add or Remove item to the Delta
 * record. A consumer reads Delta, then calls ResetDelta to empty it and Flush to clear Dirty. The
 * current membership lives in m_groupsPresentIn, keyed by AgentGrp.MakeKey(). The membership
 * snapshot from configuration lives in m_groupsAllowedToJoin, taken at construction and replaced
 * on each config update.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public class AgentPresenceData: IData
    {
        protected Agent m_agent;
        /// <summary>
        /// Builds up one item per presence change until ResetDelta runs. Its Action is Full only
        /// after a Refresh event has rebuilt the whole presence set; otherwise it is Refresh.
        /// </summary>
        protected PresenceData m_delta;
        protected bool m_IsDirty;

        /// <summary>
        /// Uses the same dirty-count scheme as the group totals. Each set to true advances
        /// rtDirtyCount, which starts at -1 and wraps back to 0 after long.MaxValue.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return this.m_IsDirty;
            }
            set
            {
                this.m_IsDirty = value;
                if (value)
                {
                    if (long.MaxValue == this.rtDirtyCount)
                        this.m_rtDirtyCount = -1L;
                    System.Threading.Interlocked.Increment(ref this.m_rtDirtyCount);
                }
            }
        }

        public bool Valid => true;
        public long rtDirtyCount => this.m_rtDirtyCount;

        public PresenceData Delta => this.m_delta;

        public DataTypes Type => DataTypes.AgentByGroupPresence;

        /// <summary>
        /// Builds a new list on every call, with one Add item per group the agent is present in.
        /// Changing the returned list does not change the agent's presence.
        /// </summary>
        public IList<PresenceDataItem> GroupListPresentIn
        {
            get
            {
                List<PresenceDataItem> presenceDataItemList = new List<PresenceDataItem>(this.m_groupsPresentIn.Count);
                foreach (AgentGrp agentGrp in this.m_groupsPresentIn.Values)
                    presenceDataItemList.Add(new PresenceDataItem(agentGrp.PKey, PresenceItemActionTypes.Add));
                return (IList<PresenceDataItem>)presenceDataItemList;
            }
        }

        /// <summary>
        /// Stays true until a join or leave request or a relevant presence event has been credited.
        /// SetPresentIn and config-driven updates do not clear it.
        /// </summary>
        public bool IsDefault => !this.HasReceivedPresenceData;

        public bool HasReceivedPresenceData { get; private set; }

        /// <summary>
        /// Set to true once a Refresh presence event has been handled. Nothing in this class sets
        /// it back to false after construction.
        /// </summary>
        public bool IsGroupPresenceRefreshFeatureEvent { get; set; }

        protected Dictionary<string, AgentGrp> m_groupsPresentIn = new Dictionary<string, AgentGrp>();
        /// <summary>
        /// The agent's group memberships as last read from configuration.
        /// UpdateGroupPresenceBasedOnConfigChange compares against this list to find groups that
        /// were added or removed.
        /// </summary>
        protected List<Guid> m_groupsAllowedToJoin = new List<Guid>();
        protected long m_rtDirtyCount = -1L;

        /// <summary>
        /// The device must be of type Agent, or an ArgumentException is thrown. Passing null fails
        /// on the Type access. The config membership snapshot is taken here, so later config
        /// changes are measured against it.
        /// </summary>
        public AgentPresenceData(Agent agent)
        {
            if (agent.Type != DeviceTypes.Agent)
                throw new ArgumentException("AgentPresenceData() - device passed in must be an agent");
            this.IsGroupPresenceRefreshFeatureEvent = false;
            this.m_agent = agent;
            this.m_delta = new PresenceData(this.m_agent.PKey, PresenceActionTypes.Refresh, (IList<PresenceDataItem>)new List<PresenceDataItem>());
            this.m_groupsAllowedToJoin = this.GetGroupsAllowedToJoinFromYoursite();
        }

        /// <summary>
        /// Returns the primary keys, as strings, of the configured groups whose membership row has
        /// Presence equal to 1 and whose key resolves to an AgentGrp. It queries the config table
        /// once for the full list and once more per group, and it changes no state.
        /// </summary>
        public List<string> GetGroupsPresentInByDefault()
        {
            List<string> stringList = new List<string>();
            foreach (Guid groupPkey in this.GetGroupsAllowedToJoinFromYoursite())
            {
                if (this.IsDefaultPresenceConfigured(groupPkey))
                {
                    Device deviceByPkey = this.m_agent.DeviceManager.GetDeviceByPkey(groupPkey);
                    if (deviceByPkey is AgentGrp)
                        stringList.Add(((AgentGrp)deviceByPkey).PKey.ToString());
                }
            }
            return stringList;
        }

        /// <summary>
        /// Compares the current configured memberships with the stored snapshot. It joins groups
        /// that were newly added with default presence, and leaves groups that are no longer
        /// configured. Both only happen for a logged-in agent whose group can be resolved.
        /// </summary>
        public void UpdateGroupPresenceBasedOnConfigChange()
        {
            List<Guid> groupsAllowedToJoinFromYoursite = this.GetGroupsAllowedToJoinFromYoursite();
            try
            {
                if (groupsAllowedToJoinFromYoursite == null)
                {
                    Logger.Log(Level.Error, "newGroupsAllowedToJoin list is null");
                    return;
                }

                bool retry = false;
                foreach (Guid guid in groupsAllowedToJoinFromYoursite)
                {
                    // A group triggers a join only if it is new to the configuration and its
                    // membership row has Presence equal to 1. A new group without default presence
                    // is recorded in the snapshot but never joined.
                    if (!m_groupsAllowedToJoin.Contains(guid) && IsDefaultPresenceConfigured(guid))
                    {

                        AgentGrp agentGrpByPkey = m_agent.DeviceManager.GetAgentGrpByPkey(guid);
                        // If a group cannot be found, agent groups are reloaded from the device
                        // manager at most once per call. After that, any other group that cannot
                        // be found is skipped.
                        if (agentGrpByPkey == null && !retry)
                        {
                            this.m_agent.DeviceManager.LoadAgentGrps();
                            agentGrpByPkey = m_agent.DeviceManager.GetAgentGrpByPkey(guid);
                            retry = true;
                        }
                        // A logged-out agent joins nothing. The snapshot is still replaced
                        // afterwards, so the same config change will not cause a join after a
                        // later login.
                        if (this.m_agent.LoggedIn)
                        {
                            if (agentGrpByPkey != null)
                            {
                                this.JoinOrLeaveGroup(new string[1]
                                {
                            agentGrpByPkey.ID
                                }, true);
                                Logger.Log(Level.Debug, "Setting presence for agent {0} to agent group {1} to TRUE, because of config change", (object)this.m_agent.ID, (object)agentGrpByPkey.ID);
                            }
                        }
                    }
                }
                // Groups dropped from configuration are left whatever their Presence setting was.
                foreach (Guid guid in this.m_groupsAllowedToJoin)
                {
                    if (!groupsAllowedToJoinFromYoursite.Contains(guid))
                    {
                        AgentGrp agentGrpByPkey = this.m_agent.DeviceManager.GetAgentGrpByPkey(guid);
                        if (this.m_agent.LoggedIn)
                        {
                            if (agentGrpByPkey != null)
                            {
                                this.JoinOrLeaveGroup(new string[1]
                                {
                            agentGrpByPkey.ID
                                }, false);
                                Logger.Log(Level.Debug, "Setting presence for agent {0} to agent group {1} to FALSE, because of config change", (object)this.m_agent.ID, (object)agentGrpByPkey.ID);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0}", (object)ex.ToString());
            }
            finally
            {
                // This runs after an exception too, so the next call compares against the new list
                // whether or not every join and leave completed.
                this.m_groupsAllowedToJoin = groupsAllowedToJoinFromYoursite;
            }
        }

        /// <summary>
        /// A null event returns false. Every other event returns true, but only
        /// GroupPresenceFeatureEvent changes presence.
        /// </summary>
        public bool Credit(jaltaRen.CallControl.Events.BaseCallControlEvent callControlEvent)
        {
            if (callControlEvent == null)
                return false;
            if (callControlEvent.EventType == jaltaRen.CallControl.Events.EventType.GroupPresenceFeatureEvent)
                this.CreditPresence(callControlEvent as jaltaRen.CallControl.Events.GroupPresenceFeatureEvent);
            return true;
        }

        /// <summary>
        /// Empties the delta and sets its action back to Refresh. Call this after the delta has
        /// been consumed, or items will keep piling up across reads.
        /// </summary>
        public void ResetDelta()
        {
            this.m_delta.Action = PresenceActionTypes.Refresh;
            this.m_delta.Items.Clear();
        }

        /// <summary>
        /// Clears the flag only. rtDirtyCount is not changed.
        /// </summary>
        public bool Flush()
        {
            this.Dirty = false;
            return true;
        }

        public bool IsPresentIn(AgentGrp agentGrp)
        {
            return this.m_groupsPresentIn.ContainsKey(agentGrp.MakeKey());
        }

        /// <summary>
        /// Unlike JoinOrLeaveGroup, this adds a delta item even when presence did not actually
        /// change. It does not set HasReceivedPresenceData.
        /// </summary>
        public void SetPresentIn(AgentGrp agentGrp, bool present)
        {
            this.SetPresence(agentGrp, present);
            this.m_delta.Items.Add(new PresenceDataItem(agentGrp.PKey, present ? PresenceItemActionTypes.Add : PresenceItemActionTypes.Remove));
            this.m_delta.Action = PresenceActionTypes.Refresh;
            this.Dirty = true;
            if (this.m_agent.AgentNow != null)
                this.m_agent.AgentNow.Dirty = true;
            Employee employee = this.m_agent.Employee;
            if (employee == null || employee.EmployeeNow == null)
                return;
            employee.EmployeeNow.Dirty = true;
        }

        /// <summary>
        /// True when any group the agent is present in lists this queue under the queue's
        /// MakeKey(). A null queue returns false.
        /// </summary>
        public bool ContainsQueue(Device queue)
        {
            if (queue == null)
                return false;
            string key = queue.MakeKey();
            foreach (AgentGrp agentGrp in this.m_groupsPresentIn.Values)
            {
                if (agentGrp.Queues.ContainsKey(key))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A null or empty group list means join every ACD group the agent belongs to.
        /// </summary>
        public void CreditJoinGroupPresence(string[] groups)
        {
            this.HasReceivedPresenceData = true;
            if (groups == null || groups.Length == 0)
                this.JoinAllAcdGroups();
            else
                this.JoinOrLeaveGroup(groups, true);
            this.UpdatePresentNotLoggedInTime();
        }

        /// <summary>
        /// A null or empty group list means leave every group the agent is present in.
        /// </summary>
        public void CreditLeaveGroupPresence(string[] groups)
        {
            this.HasReceivedPresenceData = true;
            if (groups == null || groups.Length == 0)
                this.LeaveAllAcdGroups();
            else
                this.JoinOrLeaveGroup(groups, false);
            this.UpdatePresentNotLoggedInTime();
        }

        /// <summary>
        /// flag records whether the membership map actually changed. Queue presence is still pushed
        /// when nothing changed if any of the group's queues is new. For example, re-joining a
        /// group the agent is already in updates queues only when one of them has IsNew set.
        /// </summary>
        protected void SetPresence(AgentGrp agentGrp, bool present)
        {
            string key = agentGrp.MakeKey();
            bool flag = false;
            if (present && !this.m_groupsPresentIn.ContainsKey(key))
            {
                this.m_groupsPresentIn.Add(key, agentGrp);
                flag = true;
            }
            else if (!present && this.m_groupsPresentIn.ContainsKey(key))
            {
                this.m_groupsPresentIn.Remove(key);
                flag = true;
            }
            if (!flag && !agentGrp.Queues.Values.Any(q => q.IsNew))
                return;
            this.SetPresenceOnQueue(agentGrp, present);
        }

        /// <summary>
        /// Each queue is updated only when its media node type matches the agent's. Queue groups
        /// are gathered from all of the group's queues, whatever their node type, and de-duplicated
        /// by key. So two queues that share one queue group update it once.
        /// </summary>
        private void SetPresenceOnQueue(AgentGrp agentGrp, bool present)
        {
            Agent agent = this.m_agent;
            if (agent == null)
            {
                Logger.Log(Level.Error, "Agent is null in AgentPresenceData when trying to set presence");
            }
            else
            {
                Dictionary<string, QueueGrp> dictionary = new Dictionary<string, QueueGrp>();
                foreach (Queue queue in agentGrp.Queues.Values)
                {
                    if (agent.MediaServer.NodeType == queue.MediaServer.NodeType)
                        queue.QueueNow.SetPresence(agent, agentGrp, present);
                    foreach (QueueGrp qGrp in queue.QGrps.Values)
                    {
                        string key = qGrp.MakeKey();
                        if (!dictionary.ContainsKey(key))
                            dictionary.Add(key, qGrp);
                    }
                }
                foreach (QueueGrp queueGrp in dictionary.Values)
                    queueGrp.QueueNow.SetPresence(agent, agentGrp, present);
            }
        }

        /// <summary>
        /// The not-present-time flag is true only when the agent is not logged in and is present in
        /// no group. Otherwise it is false.
        /// </summary>
        private void UpdatePresentNotLoggedInTime()
        {
            Agent agent = this.m_agent;
            if (agent == null)
                return;
            if (agent.GetOverridingState() == AgentStates.NotLoggedIn && this.GroupListPresentIn.Count == 0)
            {
                agent.SetLoggedInNotPresentTime(agent.ACDTimeByMediaUsingAssocExtn, true);
            }
            else
            {
                agent.SetLoggedInNotPresentTime(agent.ACDTimeByMediaUsingAssocExtn, false);
            }
        }

        /// <summary>
        /// Events whose DN does not match the agent are ignored. After a handled event, a
        /// VoiceAgent's not-present time is updated under the same rule as
        /// UpdatePresentNotLoggedInTime.
        /// </summary>
        private void CreditPresence(jaltaRen.CallControl.Events.GroupPresenceFeatureEvent evt)
        {
            if (evt == null || !this.IsRelevantToAgent((jaltaRen.CallControl.Events.BaseCallControlEvent)evt))
                return;
            this.HasReceivedPresenceData = true;
            switch (evt.FeatureType)
            {
                case jaltaRen.CallControl.Events.GroupPresenceFeatureType.Join:
                    this.JoinOrLeaveGroup(evt.Groups, true);
                    break;
                case jaltaRen.CallControl.Events.GroupPresenceFeatureType.Leave:
                    this.JoinOrLeaveGroup(evt.Groups, false);
                    break;
                case jaltaRen.CallControl.Events.GroupPresenceFeatureType.JoinAll:
                    this.JoinAllAcdGroups();
                    break;
                case jaltaRen.CallControl.Events.GroupPresenceFeatureType.LeaveAll:
                    this.LeaveAllAcdGroups();
                    break;
                case jaltaRen.CallControl.Events.GroupPresenceFeatureType.Refresh:
                    this.RefreshPresence(evt);
                    this.IsGroupPresenceRefreshFeatureEvent = true;
                    break;
            }
            if (!(this.m_agent is VoiceAgent m_agent))
                return;
            if (m_agent.GetOverridingState() == AgentStates.NotLoggedIn && this.GroupListPresentIn.Count == 0)
            {
                m_agent.SetLoggedInNotPresentTime(m_agent.ACDTimeByMediaUsingAssocExtn, true);
            }
            else
            {
                m_agent.SetLoggedInNotPresentTime(m_agent.ACDTimeByMediaUsingAssocExtn, false);
            }
        }

        /// <summary>
        /// Matches the event DN against the agent's own ID or its associated extension's ID. Agents
        /// that are not VoiceAgent never match.
        /// </summary>
        private bool IsRelevantToAgent(jaltaRen.CallControl.Events.BaseCallControlEvent evt)
        {
            return this.m_agent is VoiceAgent m_agent && (m_agent.ID == evt.DN || m_agent.AssocExtn != null && m_agent.AssocExtn.ID == evt.DN);
        }

        /// <summary>
        /// Each entry is parsed as a GUID and looked up by primary key. An entry that does not
        /// parse is looked up by ID on the agent's media server. Entries that cannot be resolved
        /// are skipped without a delta item, but the delta action and the dirty flags are still
        /// set.
        /// </summary>
        private void JoinOrLeaveGroup(string[] groups, bool join)
        {
            foreach (string groupId in groups)
            {
                AgentGrp agentGrp = null;
                Guid result;
                if (Guid.TryParse(groupId, out result))
                    agentGrp = this.m_agent.DeviceManager.GetAgentGrpByPkey(result);
                else
                    agentGrp = this.m_agent.DeviceManager.GetAgentGrpAnyMediaServer(this.m_agent.MediaServer.ID, groupId, this.m_agent);
                if (agentGrp != null)
                {
                    this.SetPresence(agentGrp, join);
                    this.m_delta.Items.Add(new PresenceDataItem(agentGrp.PKey, join ? PresenceItemActionTypes.Add : PresenceItemActionTypes.Remove));
                }
            }
            this.m_delta.Action = PresenceActionTypes.Refresh;
            this.Dirty = true;
            if (this.m_agent.AgentNow != null)
                this.m_agent.AgentNow.Dirty = true;
            Agent agent = this.m_agent;
            if (agent == null)
                return;
            Employee employee = agent.Employee;
            if (employee == null || employee.EmployeeNow == null)
                return;
            employee.EmployeeNow.Dirty = true;
        }

        /// <summary>
        /// A Refresh that reports groups but has a blank first entry is logged and ignored. Agents
        /// on secondary media ignore Refresh.
        /// </summary>
        private void RefreshPresence(jaltaRen.CallControl.Events.GroupPresenceFeatureEvent evt)
        {
            if (evt.NumberGroupsPresent > 0 && evt.Groups[0] == string.Empty)
            {
                Logger.Log(Level.Error, "Received an invalid Refresh Event with blank groups at {0} for agent {1}", (object)evt.EventTime, (object)this.m_agent.ID);
            }
            else
            {
                if (this.m_agent.IsOnSecondaryMedia)
                    return;
                // The delta is cleared before the rebuild so that it holds exactly the new full
                // set. Presence is cleared first, so every resolved group counts as a real change
                // in SetPresence and pushes presence to its queues.
                this.m_delta.Items.Clear();
                this.ClearPresence();
                foreach (string groupPkey in evt.Groups)
                {
                    // Only groups that resolve to StatisticsAgentGrp on the agent's own media
                    // server are added.
                    if (this.m_agent.MediaServer.DeviceManager.GetAgentGrp(this.m_agent.MediaServer.ID, groupPkey) is StatisticsAgentGrp agentGrp)
                    {
                        this.SetPresence(agentGrp, true);
                        this.m_delta.Items.Add(new PresenceDataItem(agentGrp.PKey, PresenceItemActionTypes.Add));
                    }
                }
                // Full tells consumers that the delta lists every group the agent is present in,
                // not just incremental changes.
                this.m_delta.Action = PresenceActionTypes.Full;
                this.Dirty = true;
            }
        }

        /// <summary>
        /// Joins each group the agent is configured in. On exchange or offboard media, a membership
        /// row whose Presence is not 1 sends the group to SetLoggedInNotPresent instead. With no
        /// row, the agent still joins.
        /// </summary>
        private void JoinAllAcdGroups()
        {
            Agent agent = this.m_agent;
            if (agent == null)
                return;
            foreach (AgentGrp agentGrp in agent.AgentGrps.Values)
            {
                bool flag = true;
                if (MediaTypeHelper.IsExchangeMedia(agent.MediaServer.NodeType) || MediaTypeHelper.IsOffboardMedia(agent.MediaServer.NodeType))
                {
                    var rowsForGroup = Global.YoursiteDS.tblConfig_AgentGroupMembers.Select($"FKAgent = '{agent.PKey}' and FKAgentGroup = '{agentGrp.PKey}'") as
                    jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentGroupMembersRow[];
                    if (rowsForGroup != null && 0 < rowsForGroup.Length && rowsForGroup[0].Presence != 1)
                        flag = false;
                }
                if (flag)
                {
                    SetPresence(agentGrp, true);
                    this.m_delta.Items.Add(new PresenceDataItem(agentGrp.PKey, PresenceItemActionTypes.Add));
                }
                else
                    this.SetLoggedInNotPresent(agentGrp);
            }
            this.m_delta.Action = PresenceActionTypes.Refresh;
            this.Dirty = true;
        }

        /// <summary>
        /// The present groups are copied into an array first, because ClearPresence empties the
        /// dictionary. The copy is used to write one Remove item per group.
        /// </summary>
        private void LeaveAllAcdGroups()
        {
            AgentGrp[] agentGrpArray = new AgentGrp[this.m_groupsPresentIn.Count];
            this.m_groupsPresentIn.Values.CopyTo(agentGrpArray, 0);
            foreach (AgentGrp agentGrp in agentGrpArray)
                this.m_delta.Items.Add(new PresenceDataItem(agentGrp.PKey, PresenceItemActionTypes.Remove));
            this.m_delta.Action = PresenceActionTypes.Refresh;
            this.Dirty = true;
            this.ClearPresence();
        }

        /// <summary>
        /// Empties the membership map directly, without going through SetPresence. It then clears
        /// the agent's presence on every non-historical queue and every queue group that has a
        /// QueueGroupNow object. With a null agent the map is left unchanged.
        /// </summary>
        protected void ClearPresence()
        {
            Agent agent = this.m_agent;
            if (agent == null)
                return;
            this.m_groupsPresentIn.Clear();
            foreach (Queue queue in agent.Queues.Values)
            {
                if (!queue.IsHistorical)
                    queue.QueueNow.SetPresence((Device)agent, false);
            }
            foreach (QueueGrp queueGroup in agent.QueueGroups.Values)
            {
                if (queueGroup.QueueGroupNow != null)
                    queueGroup.QueueGroupNow.SetPresence((Device)agent, false);
            }
        }

        /// <summary>
        /// Groups with no queue on the agent's media node type are left untouched and add no delta
        /// item. This method does not set this object's Dirty flag; JoinAllAcdGroups sets it after
        /// its loop.
        /// </summary>
        private void SetLoggedInNotPresent(AgentGrp group)
        {
            bool removed = false;
            foreach (Queue queue in group.Queues.Values)
            {
                // SetPresence and the delta Remove item run once for the group, on the first
                // matching queue.
                if (this.m_agent.MediaServer.NodeType == queue.MediaServer.NodeType && queue != null)
                {
                    if (!removed)
                    {
                        SetPresence(group, false);
                        this.m_delta.Items.Add(new PresenceDataItem(group.PKey, PresenceItemActionTypes.Remove));
                        removed = true;
                    }
                    queue.QueueNow.SetLoggedInNotPresent(this.m_agent);
                }
            }
            if (this.m_agent.AgentNow != null)
                this.m_agent.AgentNow.Dirty = true;
            Employee employee = this.m_agent.Employee;
            if (employee == null || employee.EmployeeNow == null)
                return;
            employee.EmployeeNow.Dirty = true;
        }

        /// <summary>
        /// Returns one group key per membership row for this agent, so duplicate rows would give
        /// duplicate entries. It returns an empty list when the agent has no rows.
        /// </summary>
        private List<Guid> GetGroupsAllowedToJoinFromYoursite()
        {
            List<Guid> groupsAllowedToJoin = new List<Guid>();
            foreach (jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentGroupMembersRow row in Global.YoursiteDS.tblConfig_AgentGroupMembers.Select($"FKAgent = '{m_agent.PKey}'"))
                groupsAllowedToJoin.Add(row.FKAgentGroup);
            return groupsAllowedToJoin;
        }

        /// <summary>
        /// True only when a membership row exists and its first match has Presence equal to 1. With
        /// no row it returns false.
        /// </summary>
        private bool IsDefaultPresenceConfigured(Guid agentGroupPkey)
        {
            jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentGroupMembersRow[] membershipRow = (jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentGroupMembersRow[])
                Global.YoursiteDS.tblConfig_AgentGroupMembers.Select($"FKAgent = '{m_agent.PKey}' and FKAgentGroup ='{agentGroupPkey}'");
            return 0 < membershipRow.Length && membershipRow[0].Presence == 1;
        }

    }
}
