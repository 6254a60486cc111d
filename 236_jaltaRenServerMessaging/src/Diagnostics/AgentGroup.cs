/*
 * Serializable snapshot of an agent group for diagnostic messages. The constructor sets the
 * identity fields and starts IdleAgents as an empty list, while the flag and the count keep their
 * defaults.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AgentGroup
    {
        public AgentGroup(string name, string reporting, string nodeName, int nodeId)
        {
            Name = name;
            Reporting = reporting;
            NodeName = nodeName;
            NodeId = nodeId;
            IdleAgents = new List<Agent>();
        }

        public string Name { get; set; }
        public string Reporting { get; set; }
        public string NodeName { get; set; }
        public int NodeId { get; set; }
        public string NodeType { get; set; }

        public bool AreAgentsPresentInGroup { get; set; }
        /// <summary>
        /// This count is set independently of IdleAgents; nothing here keeps the two in step.
        /// </summary>
        public int NumberOfIdleAgents { get; set; }
        public List<Agent> IdleAgents { get; set; }
    }
}
