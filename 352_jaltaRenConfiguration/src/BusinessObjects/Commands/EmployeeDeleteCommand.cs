using System;
using System.Collections.Generic;
using Csla;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    internal class EmployeeDeleteCommand : DeleteCommand<EmployeeCollection, Employee>
    {
        /// <summary>
        ///   Creates a deletion object.
        /// </summary>
        /// <param name="aCriterias"> The criterias to use. </param>
        /// <param name="aEntities"> The current entities in the delete list. </param>
        /// <param name="aWhereInfos"> Any attached WhereInfos </param>
        internal EmployeeDeleteCommand(IEnumerable<Entity<Employee>.EntityCriteria> aCriterias, IEnumerable<Employee> aEntities, IEnumerable<WhereInfo> aWhereInfos)
            : base(aCriterias, aEntities, aWhereInfos)
        {
        }

        /// <summary>
        /// Runs once per entity before the delete, clearing settings so the employee no longer
        /// holds agents, a scheduled flag or licences when removed.
        /// </summary>
        protected override void OnBeforeDelete()
        {
            foreach (Employee employee in Entities)
            {
                // Each employee is handled in its own try block, so one failing save is logged and
                // the loop goes on; the delete still proceeds for every entity.
                try
                {
                    // Unnasign Agents
                    employee.UnassignAgents(employee.AssignedAgents.ToArray());
                    employee.TelephonyEndPoint = TelephonyEndPointType.DeskPhone;
                    // clean up employee settings
                    employee.IsScheduled = false;
                    employee.HasLicenseForScreenPop = false;
                    employee.SupervisorLicense = EmployeeSupervisorLicenseType.None;
                    // Save writes the cleared settings before the base class deletes the record.
                    employee.Save();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Failed to unnasign agents on employee deletion - Employee: [{0}], {1}", employee, ex);
                }
            }

        }
    }
}
