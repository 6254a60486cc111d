/*
 * Pairs an agent group with an agent. The constructor sets only RefAgent and RefAgentGroup.
 * ServerObject, ID and ReportingID keep their default values, because their private setters are
 * never called here.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace AgentControlExtension.Models
{
    class MediaGroup
    {
        public object ServerObject { get; private set; }
        public string Name { get { return ""; } }
        public Guid ID { get; private set; }
        public string ReportingID { get; private set; }
        public AgentGroup RefAgentGroup { get; private set; }
        public Agent RefAgent { get; private set; }

        public MediaGroup(AgentGroup group, Agent agent)
        {
            RefAgent = agent;
            RefAgentGroup = group;
        }

        public void Load(object data)
        {
            
        }

        public void Modify(object data)
        {
            
        }
    }
}
