/*
 * Serializable snapshot of an agent carried in diagnostic messages. The constructor sets only the
 * identity fields: name, reporting value, node name and node id. The status fields keep their
 * defaults until whoever builds the message fills them.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class Agent
    {
        public Agent(string name, string reporting, string nodeName, int nodeId)
        {
            Name = name;
            Reporting = reporting;
            NodeName = nodeName;
            NodeId = nodeId;
        }

        public string Name { get; set; }
        public string Reporting { get; set; }
        public string NodeName { get; set; }
        public int NodeId { get; set; }
        public string NodeType { get; set; }
        public int SkillLevel { get; set; }
        public TimeSpan IdleTime { get; set; }
        public bool Available { get; set; }
        public bool IsLoggedIn { get; set; }
        /// <summary>
        /// The constructor does not set this or ConversationsPending, so both start as null.
        /// </summary>
        public List<AgentGroup> PresentInGroups { get; set; }
        public Dictionary<string, string> ConversationsPending { get; set; }
    }
}
