/*
 * Serializable snapshot of a queue for diagnostics. The constructor sets the identity fields and
 * creates empty lists of available agents, conversations and agent groups. The configuration
 * values and counts are plain ints left at zero until filled.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class Queue
    {
        public Queue(string name, string reporting, string nodeName, int nodeId)
        {
            Name = name;
            Reporting = reporting;
            NodeName = nodeName;
            NodeId = nodeId;

            AvailableAgents = new List<Agent>();
            Conversations = new List<Conversation>();
            AgentGroups = new List<AgentGroup>();
        }

        public string Name { get; set; }
        public string Reporting { get; set; }
        public string NodeName { get; set; }
        public int NodeId { get; set; }
        public string NodeType { get; set; }

        public int Priority { get; set; }
        public int InterflowTime { get; set; }
        public int HoldRecallTime { get; set; }
        public string EmailAddress { get; set; }
        public int PreferredAgentNotAvailableRequeueTime { get; set; }

        /// <summary>
        /// These counts are set independently of the lists below. For example, NumberOfIdleAgents
        /// is not derived from AvailableAgents.Count, so the two can disagree.
        /// </summary>
        public int NumberOfAgentGrps { get; set; }
        public int NumberOfAgents { get; set; }
        public int NumberOfIdleAgents { get; set; }
        public int NumberOfWaitingCalls { get; set; }

        public List<Agent> AvailableAgents { get; set; }
        public List<Conversation> Conversations { get; set; }
        public List<AgentGroup> AgentGroups { get; set; }

    }
}
