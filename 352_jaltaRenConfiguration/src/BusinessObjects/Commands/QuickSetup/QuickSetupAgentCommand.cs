/*
 * Builds a numbered batch of quick-setup agents, one for each value from Info.Start to Info.End
 * inclusive, and can pair each agent with an employee. Run first reads hot-desking support, the
 * default agent class of service and the default class of restriction from the media server. It
 * then stamps these on every agent. It returns the employee collection followed by the agent
 * collection. The employee collection stays empty when HasEmployee is false.
 */
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    /// <summary>
    /// Command class to perform a QuickSetup action.
    /// </summary>
    [System.Serializable]
    internal class QuickSetupAgentCommand : QuickSetUpCommand<QuickSetupInfoAgent, AgentCollection, Agent>
    {
        #region Constructor
        internal QuickSetupAgentCommand(QuickSetupInfoAgent aInfo)
            : base(aInfo)
        { }
        #endregion

        #region Methods
        /// <summary>
        /// Populates an entity object.
        /// </summary>
        /// <param name="aEntityNumber">index number</param>
        /// <param name="aEntity">Entity object to populate</param>
        protected override void PopulateEntity(int aEntityNumber, Agent aEntity) { }

        /// <summary>
        /// Creates agent and employee objects.
        /// </summary>
        /// <returns>List of IEntityCollection to handle.</returns>
        protected override List<IEntityCollection> Run()
        {
            AgentCollection lAgentCollection = new AgentCollection();
            EmployeeCollection lEmployeeCollection = new EmployeeCollection();
            // The as-cast gives null for any other server type, which leaves hot desking false and
            // both IDs at Guid.Empty.
            ICP3300MediaServer lMediaServer = Info.MediaServer as ICP3300MediaServer;
            bool lHasHotDesking = false;
            System.Guid lCosID = System.Guid.Empty;
            System.Guid lCorID = System.Guid.Empty;

            if (lMediaServer != null)
            {
                lHasHotDesking = lMediaServer.HasACDHotDesking;
                COS lCos = lMediaServer.GetCosOptionsCollection().FindDefaultForType(CosDefaultType.Agent);
                lCosID = lCos != null ? lCos.ID : lCosID;
                CORCollection lCORCollection = lMediaServer.GetCorOptionsCollection();
                int lDefaultCOR = lMediaServer.DefaultCOR;
                // The COR is looked up by the decimal text of DefaultCOR, so 5 searches for "5";
                // if nothing matches, the ID stays Empty.
                COR lCOR = lCORCollection.Find(lDefaultCOR.ToString());
                lCorID = lCOR != null ? lCOR.ID : lCorID;
            }

            // The bounds are inclusive, so Start 1 and End 3 make three agents, and Start greater
            // than End makes none.
            for (dynamic lcount = Info.Start; lcount <= Info.End; lcount++)
            {
                Agent lAgent = Entity<Agent>.New();
                // For example, prefix "Ag", count 7 and postfix "X" give the name "Ag7X", the
                // first name "Ag7" and the last name "7X".
                lAgent.Name = Info.PrefixName + lcount + Info.PostfixName;
                lAgent.FirstName = Info.PrefixName + lcount;
                lAgent.LastName = lcount + Info.PostfixName;
                lAgent.IsManagedByEmployee = Info.IsManagedByEmployee;
                // The count is zero-padded to DigitLength, so 7 with length 3 gives "007".
                lAgent.Reporting = System.Convert.ToString(lcount).PadLeft(Info.DigitLength, '0');
                lAgent.SetMediaServer(Info.MediaServer);
                lAgent.IsHotDesking = lHasHotDesking;
                lAgent.CosRefID = lCosID;
                lAgent.CorRefID = lCorID;
                if (Info.HasReporting)
                {
                    // This replaces the plain padded value with the report prefix and postfix
                    // wrapped around it.
                    lAgent.Reporting = Info.ReportPrefixName + System.Convert.ToString(lcount).PadLeft(Info.DigitLength, '0') + Info.ReportPostfixName;
                }

                if (Info.HasEmployee)
                {
                    Employee lEmployee = Entity<Employee>.New();
                    lEmployee.Name = lAgent.Name;
                    lEmployee.FirstName = lAgent.FirstName;
                    lEmployee.LastName = lAgent.LastName;
                    // The employee always gets the bare padded number, even when the agent has
                    // report prefixes.
                    lEmployee.Reporting = System.Convert.ToString(lcount).PadLeft(Info.DigitLength, '0');
                    lAgent.SetEmployee(lEmployee);
                    // Each agent with an employee is set as its own master agent.
                    lAgent.SetMasterAgent(lAgent);
                    lEmployeeCollection.Add(lEmployee);
                }
                // The chained assignment gives both flags the same IsRealTime value.
                lAgent.IsRealTime = lAgent.IsMitaiEnabled = Info.IsRealTime;
                lAgentCollection.Add(lAgent);
            }

            return new List<IEntityCollection>() { lEmployeeCollection, lAgentCollection };
        }
        #endregion
    }
}
