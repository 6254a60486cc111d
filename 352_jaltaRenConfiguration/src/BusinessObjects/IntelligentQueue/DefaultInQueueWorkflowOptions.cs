/*
 * Carries settings for a default in-queue workflow: agent IDs, overflow time strings and an SMTP
 * server choice. The constructors fill different subsets, and the list setters keep both lists
 * non-null.
 */
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    public class DefaultInQueueWorkflowOptions
    {
        /// <summary>
        /// A null assignment is ignored and the current list is kept (empty by default). A non-null
        /// list is stored by reference, so later changes by the caller show up here.
        /// </summary>
        public List<Guid> AgentIds { get { return mAgentIds; } set { if (value != null) { mAgentIds = value; } } }
        private List<Guid> mAgentIds = new List<Guid>();

        public List<String> OverflowTimes { get { return mOverflowTimes; } set { if (value != null) { mOverflowTimes = value; } } }
        private List<String> mOverflowTimes = new List<string>();

        public Guid SmtpServer { get; set; }
        public Boolean AutoDetectSmtpServer { get; set; }

        public DefaultInQueueWorkflowOptions(List<Guid> agentIds, List<String> overflowTimes, Guid smtpServerId)
        {
            AgentIds = agentIds;
            OverflowTimes = overflowTimes;
            SmtpServer = smtpServerId;
        }
        public DefaultInQueueWorkflowOptions(List<Guid> agentIds)
        {
            AgentIds = agentIds;
        }

        public DefaultInQueueWorkflowOptions(IEnumerable<AgentGroup> agentGroup)
        {
            // Each group adds its ID, in order. Select throws if the sequence is null.
            AgentIds = agentGroup.Select(lAgentGroup => lAgentGroup.ID).ToList();
        }
    }
    
}
