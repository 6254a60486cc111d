/*
 * Creates a batch of employees, one for each number from Info.Start to Info.End, and can create a
 * matching extension, agent and account code for each employee. Run builds all four collections in
 * one pass. SavePostOp then finds each collection by its type, links the item at index i of each
 * non-empty collection to employee i, and saves the employees. Each Generate method first looks
 * for an existing entity with the same Reporting value and reuses it. It creates and validates a
 * new entity only when no match is found.
 */
namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects.DataProviders;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.QuickSetup;
    using System;
    using System.Linq;
    using Csla;

    [Serializable]
    internal class QuickSetupEmployeeCommand : QuickSetUpCommand<QuickSetupInfoEmployee, EmployeeCollection, Employee>
    {
        internal QuickSetupEmployeeCommand(QuickSetupInfoEmployee aInfo) : base(aInfo) { }

        /// <summary>
        /// Left empty because Run builds and fills every entity itself.
        /// </summary>
        protected override void PopulateEntity(int aEntityNumber, Employee aEntity) { }

        protected override void SavePostOp(System.Collections.Generic.List<IEntityCollection> aEntityCollections)
        {
            // Each collection is found by its runtime type, not by its position. Run adds each of
            // the four types once, so every lookup finds exactly one collection.
            EmployeeCollection lEmployees = (EmployeeCollection)aEntityCollections.Find(lCollection => lCollection is EmployeeCollection);
            ExtensionCollection lExtensions = (ExtensionCollection)aEntityCollections.Find(lCollection => lCollection is ExtensionCollection);
            AgentCollection lAgents = (AgentCollection)aEntityCollections.Find(lCollection => lCollection is AgentCollection);
            AccountCodeCollection lAccountCodes = (AccountCodeCollection)aEntityCollections.Find(lCollection => lCollection is AccountCodeCollection);
            
            // Indexing by lIndex depends on how Run builds the collections. A non-empty extension,
            // agent or account-code collection holds one item per employee, in the same order as
            // the employees.
            for (int lIndex = 0; lIndex < lEmployees.Count; lIndex++)
            {
                if (lExtensions.Any())
                {
                    lEmployees[lIndex].AssignExtensions(lExtensions[lIndex]);
                }
                if (lAgents.Any())
                {
                    // The agent is flagged as managed by the employee before it is assigned.
                    // Account codes get the same treatment below.
                    lAgents[lIndex].IsManagedByEmployee = true;
                    lEmployees[lIndex].AssignAgents(lAgents[lIndex]);
                }
                if (lAccountCodes.Any())
                {
                    lAccountCodes[lIndex].IsManagedByEmployee = true;
                    lEmployees[lIndex].AssignAccountCodes(lAccountCodes[lIndex]);
                }
            }
            // Only the employee collection is saved here.
            lEmployees.Save();
        }

        protected override System.Collections.Generic.List<IEntityCollection> Run()
        {
            // Initialize empty collections
            EmployeeCollection lEmployees = new EmployeeCollection();
            ExtensionCollection lExtensions = new ExtensionCollection();
            AgentCollection lAgents = new AgentCollection();
            AccountCodeCollection lAccountCodes = new AccountCodeCollection();

            // Always create employees
            int lCreationNumber = 0;
            for (dynamic lIndex = Info.Start; lIndex <= Info.End; lIndex++)
            {
                dynamic lEmployee = GenerateEmployee(lIndex);
                if (Info.CreateExtensions) { lExtensions.Add(GenerateExtension(lCreationNumber)); }
                if (Info.CreateAgents) { lAgents.Add(GenerateAgent(lCreationNumber)); }
                if (Info.CreateAccountCodes) { lAccountCodes.Add(GenerateAccountCode(lCreationNumber)); }
                lEmployees.Add(lEmployee);
                lCreationNumber++;
            }
            // SavePostOp finds these collections by type. Collections whose Create flag is off are
            // still returned, but they are empty.
            return new System.Collections.Generic.List<IEntityCollection>
            {
                lEmployees, lExtensions, lAgents ,lAccountCodes
            };
        }

        private AccountCode GenerateAccountCode(int lCreationNumber)
        {
            // For example, AccountCodeStartNumber 5000, increment 10 and creation number 2 give
            // Reporting "5020". The name is then PrefixName + "5020" + PostfixName.
            string lReporting = Convert.ToString(Info.AccountCodeStartNumber + (lCreationNumber * Info.AccountCodeIncrementNumber));
            return FindCreateEntity<AccountCode, AccountCodeCollection>(AccountCode.Properties.Reporting, lReporting, () =>
            {
                AccountCode lAccountCode = AccountCode.New();
                lAccountCode.Name = Info.PrefixName + lReporting + Info.PostfixName;
                lAccountCode.Reporting = lReporting;
                lAccountCode.Validate();
                return lAccountCode;
            });
        }

        private Agent GenerateAgent(int aIndex)
        {
            string lReporting = Convert.ToString(Info.AgentStartNumber + (aIndex * Info.AgentIncrementNumber));
            return FindCreateEntity<Agent, AgentCollection>(Agent.Properties.Reporting, lReporting, () =>
            {
                Agent lAgent = Agent.New();
                // This recomputes the same number that is held in lReporting, so the agent's name
                // matches its Reporting value.
                string lName = Info.PrefixName + (Info.AgentStartNumber + (aIndex * Info.AgentIncrementNumber)) + Info.PostfixName;
                lAgent.FirstName = lName;
                lAgent.LastName = lName;
                lAgent.Reporting = lReporting;
                lAgent.SetMediaServer(Info.AgentMediaServer);
                lAgent.SetFailOverMediaServer(Info.AgentFailover);
                // The new agent is set as its own master agent.
                lAgent.SetMasterAgent(lAgent);
                lAgent.Validate();
                return lAgent;
            });
        }

        private Extension GenerateExtension(int aIndex)
        {
            string lReporting = Convert.ToString(Info.ExtensionStartNumber + (aIndex * Info.ExtensionIncrementNumber));
            return FindCreateEntity<Extension, ExtensionCollection>(Extension.Properties.Reporting, lReporting, () =>
            {
                Extension lExtension = Extension.New();
                lExtension.Name = Info.PrefixName + lReporting + Info.PostfixName;
                lExtension.SetMediaServer(Info.ExtensionMediaServer);
                lExtension.SetFailOverMediaServer(Info.ExtensionFailoverServer);
                lExtension.Reporting = lReporting;
                lExtension.IsCosted = Info.ExtensionIsCosted;
                lExtension.Validate();
                return lExtension;
            });
        }

        private Employee GenerateEmployee(int aIndex)
        {
            // For example, index 7 with DigitLength 4 gives "0007". PadLeft never truncates, so
            // longer numbers keep all their digits. The name below uses the unpadded "7".
            string lReporting = Convert.ToString(aIndex).PadLeft(Info.DigitLength,'0');
            return FindCreateEntity<Employee, EmployeeCollection>(Employee.Properties.Reporting, lReporting, () =>
            {
                Employee lEmployee = Employee.New();
                string lName = Info.PrefixName + aIndex + Info.PostfixName;
                lEmployee.FirstName = lName;
                lEmployee.LastName = lName;
                lEmployee.SupervisorLicense = Info.SupervisorLicense;
                lEmployee.TelephonyEndPoint = Info.TelephonyEndPoint;
                lEmployee.Reporting = lReporting;
                lEmployee.ActiveDate = DateTime.Now;
                lEmployee.IsScheduled = Info.Schedulable;
                lEmployee.EmailAddress = lName + "@email.com";
                // Every minimum and maximum work-time field is set to TimeSpan.MinValue.
                lEmployee.MinimumDailyWorkTime = TimeSpan.MinValue;
                lEmployee.MinimumMonthlyWorkTime = TimeSpan.MinValue;
                lEmployee.MinimumTimeBetweenShifts = TimeSpan.MinValue;
                lEmployee.MinimumWeeklyWorkTime = TimeSpan.MinValue;
                lEmployee.MinimumYearlyWorkTime = TimeSpan.MinValue;
                lEmployee.MaximumDailyWorkTime = TimeSpan.MinValue;
                lEmployee.MaximumMonthlyWorkTime = TimeSpan.MinValue;
                lEmployee.MaximumWeeklyWorkTime = TimeSpan.MinValue;
                lEmployee.MaximumYearlyWorkTime = TimeSpan.MinValue;
                lEmployee.HasLicenseForScreenPop = Info.LicenseForScreenPop;
                // A default workload is assigned only when Employee.CheckIfWorkloadIsMandatory
                // says the employee needs one.
                if (Employee.CheckIfWorkloadIsMandatory(lEmployee))
                {
                    lEmployee.AssignDefaultWorkload();
                }
                return lEmployee;
            });
        }

        /// <summary>
        /// Each call runs one filtered Load, matching the single property against aReporting. If
        /// anything matches, the first match is cast to T and returned, and aCreator is never
        /// invoked. A newly created entity is not added to any collection here; the caller adds it.
        /// </summary>
        private static T FindCreateEntity<T,C>(Csla.Core.IPropertyInfo aPropertyInfo, string aReporting, Func<T> aCreator) where T : IEntity where C: IEntityCollection, new()
        {
            IEntityCollection lEntities = new C().Where(aPropertyInfo, aReporting, CriteriaOperator.Equals, CombinationOperator.Or)
                                                    .Load();
            
            if (lEntities.Count > 0) { return (T)lEntities.FirstOrDefault(); }
            return aCreator();
        }
    
    }
}
