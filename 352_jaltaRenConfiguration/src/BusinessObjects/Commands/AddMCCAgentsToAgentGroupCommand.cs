/*
 * Collects into AgentIds the IDs of agents of one media type that are assigned to the employees
 * behind an agent group's members. Execution first calls LoadAllNonMembers on the group. It then
 * loads the Agent records whose IDs match the members' AgentRefID values, visits each distinct
 * employee once, and appends that employee's matching assigned agents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class AddMCCAgentsToAgentGroupCommand: CommandBase
    {
        private readonly AgentGroup mAgentGroup;
        private readonly NodeTypes mMediaType;
        private List<Guid> magentIds;
        public List<Guid> AgentIds
        {
            get { return magentIds; }
            set { magentIds = value; }
        }

        public AddMCCAgentsToAgentGroupCommand(AgentGroup agentGroup,NodeTypes mediaType)
        {
            mAgentGroup = agentGroup;
            mMediaType = mediaType;
            magentIds = new List<Guid>();
        }

        protected override void DataPortal_Execute()
        {
            mAgentGroup.LoadAllNonMembers();
            var agentCollection = new AgentCollection().WhereIn(Agent.Properties.ID,
                mAgentGroup.Members.Select(o => o.AgentRefID)).Load();
            // Empty employee references are skipped, and Distinct keeps an employee shared by
            // several member agents from being loaded twice.
            foreach (var employeeId in agentCollection.Select(o => o.EmployeeRefId).Distinct().Where(employeeId => employeeId != Guid.Empty))
            {
                var employee = Employee.GetByID(employeeId);
                // The two enum values are compared as integers. Nothing clears or deduplicates the
                // list, so executing the same instance again adds to the earlier IDs.
                magentIds.AddRange(employee.LoadAssignedAgents().Where(agt=>Convert.ToInt32(mMediaType)==Convert.ToInt32( agt.MediaServerType)).Select(o => o.ID).ToList());
            }
        }

      
    }
}
