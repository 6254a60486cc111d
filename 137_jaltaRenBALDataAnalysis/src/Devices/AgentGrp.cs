/*
 * Models an agent group whose settings and membership come from the configuration dataset. Load
 * reads the group's row for its queue-callers flag and dialable string, then rebuilds the member
 * table by resolving each configured member through the statistic manager and registering this
 * group back on each agent. Queues and queue groups are not read by Load; they arrive only through
 * AddQueue and AddQueueGrp, which Load empties, so those calls must follow a reload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Devices;

public class AgentGrp : Device {
    /// <summary>
    /// Both tables are keyed by each device's MakeKey value, so adding the same queue or queue
    /// group twice keeps the first instance.
    /// </summary>
    private Dictionary<string, Queue> m_Queues = new();
    private Dictionary<string, QueueGrp> m_QueueGrps = new();
    private Dictionary<string, Agent> m_Agents;
    private bool m_QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn;
    private string m_Dialable;

    // Raised when the queue callers setting is changed.
    public event EventHandler SetQueueCallersToGroupWhenNoLocalAgentsAreLoggedInEvent;

    #region Public Properties
    public string Dialable {
        get { return m_Dialable; }
    }

    public Dictionary<string, Agent> Agents {
        get { return m_Agents; }
    }

    public Dictionary<string, Queue> Queues {
        get { return m_Queues; }
    }

    public Dictionary<string, QueueGrp> QueueGrps {
        get { return m_QueueGrps; }
    }

    public bool QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn {
        get { return m_QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn; }
        // Every assignment raises the change event, even when the value is unchanged.
        private set {
            m_QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn = value;
            OnSetQueueCallersToGroupWhenNoLocalAgentsAreLoggedInEvent(EventArgs.Empty);
        }
    }

    protected virtual void OnSetQueueCallersToGroupWhenNoLocalAgentsAreLoggedInEvent(EventArgs e) {
        EventHandler handler = SetQueueCallersToGroupWhenNoLocalAgentsAreLoggedInEvent;
        if (handler != null) {
            handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Stops at the first event-based agent; a group with no agents returns false.
    /// </summary>
    public override bool IsCredittingEventBased {
        get {
            if (Agents != null) {
                foreach (Agent agent in Agents.Values) {
                    if (agent.IsCredittingEventBased) {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    #endregion

    #region Construction / Fetch
    public AgentGrp(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr) : base(DeviceTypes.AgentGroup, pKey, mediaServer, iD, name, deviceMgr) {
        m_Agents = new();
        m_Dialable = string.Empty;
    }
    #endregion

    public override bool Load() {
        try {
            DSYourSite.tblConfig_AgentGroupRow group = Global.YoursiteDS.tblConfig_AgentGroup.FindByPkey(PKey);
            if (group != null) {
                // Only when the row exists; otherwise the flag and dialable keep their previous
                // values and no event is raised.
                QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn = group.QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn;
                m_Dialable = group.Dialable;
            }

            // All three tables are emptied before members are read, so a reload replaces rather
            // than accumulates, and queues added earlier through AddQueue or AddQueueGrp are
            // dropped.
            m_Queues.Clear();
            m_QueueGrps.Clear();
            m_Agents.Clear();

            // Load all agents
            DSYourSite.tblConfig_AgentGroupMembersRow[] members = (DSYourSite.tblConfig_AgentGroupMembersRow[])Global.YoursiteDS.tblConfig_AgentGroupMembers.Select(string.Format("'{0}' = FKAgentGroup", PKey));
            foreach (DSYourSite.tblConfig_AgentGroupMembersRow member in members) {
                DSYourSite.tblConfig_AgentRow agent = member.tblConfig_AgentRow;

                // Members are resolved by the agent's node ID and reporting number; a member with
                // no matching agent is skipped.
                Agent a = DeviceManager.GetAgentByReportingDN(agent.tblEnterpriseConfig_NodeRow.NodeID.ToString(), agent.Reporting);
                if (a != null) {
                    string key = a.MakeKey();
                    // The key check also keeps AddAgentGrp from being called twice for an agent
                    // listed more than once.
                    if (!m_Agents.ContainsKey(key)) {
                        m_Agents.Add(key, a);

                        // Add this group to the agents so it can find its queues.
                        a.AddAgentGrp(this);
                    }
                }
            }
        } catch (Exception ex) {
            Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
        }

        // Returns false on every path, including success and after a logged exception.
        return false;
    }

    public void AddQueue(Queue queue) {
        string key = queue.MakeKey();
        if (!m_Queues.ContainsKey(key)) {
            m_Queues.Add(key, queue);
        }
    }

    public void AddQueueGrp(QueueGrp queueGrp) {
        string key = queueGrp.MakeKey();
        if (!m_QueueGrps.ContainsKey(key)) {
            m_QueueGrps.Add(key, queueGrp);
        }
    }
}
