using System;
using System.Collections.Generic;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// One employee's state on each of the media the employee is logged in to, one agent state each.
    /// </summary>
    public class EmployeeMultiMediaStateData : BaseStateData
    {
        public EmployeeMultiMediaStateData(Guid pKey)
            : base(pKey, StateDataType.EmployeeMultiMediaState)
        {
            AgentStates = new List<AgentStateData>();
        }

        public List<AgentStateData> AgentStates { get; set; }
    }
}
