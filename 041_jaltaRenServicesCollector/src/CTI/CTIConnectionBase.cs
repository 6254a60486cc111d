/*
 * Keeps two lookup tables of SIP nodes for derived CTI connections: one keyed by node Id, and one
 * keyed by DN. The DN table covers each agent ID, queue ID and endpoint string a node declares.
 * LoadNode fills both tables. GetNode resolves a DN to its node, and GetEmployeePkey goes on from
 * that node to the agent's employee key.
 */
using System.Collections.Generic;

namespace jaltaRen.Services.Collector.CTI {
    public abstract class CTIConnectionBase {
        /// <summary>
        /// If a node is loaded again with the same Id, the first instance stays here, even when
        /// updateNode is true. Only the DN table is reassigned.
        /// </summary>
        protected Dictionary<int, SIPNode> mNodes = new Dictionary<int, SIPNode>();
        /// <summary>
        /// A mapping of DN's to nodes for quick lookup
        /// </summary>
        protected Dictionary<string, SIPNode> mNodesByDN = new Dictionary<string, SIPNode>();

        /// <summary>
        /// Agents, queues and endpoints share one DN table, so the same string used by two of them
        /// maps to a single node. When a DN is already present, updateNode decides whether this
        /// node takes it over. For example, if node 1 registers "2001" and node 2 is then loaded
        /// with updateNode false, "2001" stays with node 1.
        /// </summary>
        public virtual void LoadNode(SIPNode sipNode, bool updateNode) {
            try {
                if (!mNodes.ContainsKey(sipNode.Id)) {
                    mNodes.Add(sipNode.Id, sipNode);
                }
                foreach (CollectorDevice agent in sipNode.Agents.Values) {
                    if (!mNodesByDN.ContainsKey(agent.ID)) {
                        mNodesByDN.Add(agent.ID, sipNode);
                    } else if (updateNode)
                        mNodesByDN[agent.ID] = sipNode;
                }
                foreach (CollectorQueue queue in sipNode.Queues.Values) {
                    if (!mNodesByDN.ContainsKey(queue.ID)) {
                        mNodesByDN.Add(queue.ID, sipNode);
                    } else if (updateNode) {
                        mNodesByDN[queue.ID] = sipNode;
                    }
                }
                foreach (string endpoint in sipNode.Endpoints) {
                    if (!mNodesByDN.ContainsKey(endpoint)) {
                        mNodesByDN.Add(endpoint, sipNode);
                    } else if (updateNode) {
                        mNodesByDN[endpoint] = sipNode;
                    }
                }
            } catch (System.Exception e) {
                // An exception part way through is logged. Any DNs added before it remain
                // registered and are not rolled back.
                jaltaRen.Framework.Common.Logging.Logger.Log(e);
            }
        }

        /// <summary>
        /// Returns Guid.Empty when no node maps the DN, when that node has no agent for it, or when
        /// the lookup throws. This covers a null deviceID, which makes the dictionary lookup raise
        /// ArgumentNullException.
        /// </summary>
        protected virtual System.Guid GetEmployeePkey(string deviceID) {
            try {
                SIPNode node = GetNode(deviceID);
                if (node != null) {
                    CollectorDevice agent = node.GetAgent(deviceID);
                    if (agent != null) {
                        return agent.FKEmployee;
                    }
                }
            } catch (System.Exception e) {
                jaltaRen.Framework.Common.Logging.Logger.Log(e);
            }
            return System.Guid.Empty;
        }

        /// <summary>
        /// Get the node that matches the DN
        /// </summary>
        protected virtual SIPNode GetNode(string DN) {
            SIPNode node = null;
            // TryGetValue sets node to null on a miss, so callers get null rather than an
            // exception for an unknown DN.
            mNodesByDN.TryGetValue(DN, out node);
            return node;
        }

    }
}
