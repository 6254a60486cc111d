/*
 * Builds one AgentEmployeeBridge for each employee in the supplied collection, all tied to one
 * agent group. The constructor reads the client's associated site. DataPortal_Execute switches to
 * that site while it loads all agents into a dictionary keyed by ID, which every bridge receives.
 * Callers read AgentEmployeeBridgeList after execution.
 */
using System;
using System.Collections.Generic;
using Csla;
using System.Data.SqlClient;
using System.Data;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration
{
    [Serializable]
    public class GetAgentEmployeeBridgeListCommand : CommandBase
    {
        private readonly AgentGroup mAgentGroup;
        private readonly EmployeeCollection mEmployeeCollection;

        #region Command Constructor

        public GetAgentEmployeeBridgeListCommand(EmployeeCollection empCollection, AgentGroup agtGroup)
        {
            mEmployeeCollection = empCollection;
            mAgentGroup = agtGroup;
            AgentEmployeeBridgeList = new List<AgentEmployeeBridge>();
            // Read at construction and restored around the loading in Execute by
            // AssociatedSiteSwap.
            AssociatedSite = jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite;
        }

        #endregion

        #region Command Execute method - Main

        protected override void DataPortal_Execute()
        {
            using (new AssociatedSiteSwap(AssociatedSite))
            {
                // Agents are loaded once and shared by every bridge; ToDictionary throws if two
                // agents share an ID.
                var lAgentDictionary = new AgentCollection().Load().Cast<Agent>().ToDictionary(agent => agent.ID);
                
                foreach (var lEmployee in mEmployeeCollection.Cast<jaltaRen.Configuration.BusinessObjects.Employee>())
                {
                    // Results are appended, so executing twice would add a second set of bridges.
                    AgentEmployeeBridgeList.Add(new AgentEmployeeBridge(lEmployee, this.mAgentGroup, lAgentDictionary));
                }
            }
        }
        #endregion

        #region Properties

        public Guid AssociatedSite { get; set; }

        public List<AgentEmployeeBridge> AgentEmployeeBridgeList { get; set; }
        #endregion
    }
}
