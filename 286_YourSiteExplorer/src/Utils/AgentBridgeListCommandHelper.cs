/*
 * Builds one AgentEmployeeBridge for each employee in a collection, all tied to the same agent
 * group. A single lookup of every known agent, keyed by ID, is built once and passed to every
 * bridge, so the agent list is read only once per call.
 */
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace YourSiteExplorer.Utils
{
    public static class AgentBridgeListCommandHelper
    {
        #region Internal GetAgentEmployeeBridgeListCommand

        internal static List<AgentEmployeeBridge> GetAgentEmployeeBridgeListCommand(EmployeeCollection empCollection,
            AgentGroup agtGroup)
        {
            var agentEmployeeBridges = new List<AgentEmployeeBridge>();
            // ToDictionary throws if two agents share an ID, and the Cast throws if any lookup
            // entry is not an Agent; an empty employee collection still builds this lookup and
            // returns an empty list.
            var allAgents = LookUpManager.AgentsAll.Cast<Agent>().ToDictionary(agent => agent.ID);
            foreach (var empEntity in empCollection)
            {
                var emp = (Employee)empEntity;
                agentEmployeeBridges.Add(new AgentEmployeeBridge(emp, agtGroup, allAgents));
            }
            return agentEmployeeBridges;
        }

        #endregion
    }
}
