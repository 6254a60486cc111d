/*
 * Holds the employees that belong to one employee group. Load rebuilds the Employees map from the
 * global configuration dataset's group-membership rows, resolving each member through
 * DeviceManager and pointing the employee back at this group.
 */
using System;
using System.Collections.Generic;
using System.Data;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class EmployeeGrp : Device
    {
        /// <summary>
        /// Keyed by each employee's ID. Load clears and refills it.
        /// </summary>
        private Dictionary<string, Employee> m_Employees;

        public Dictionary<string, Employee> Employees
        {
            get { return m_Employees; }
        }

        public EmployeeGrp(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr) : base( DeviceTypes.EmployeeGroup, pKey, mediaServer, iD, name, deviceMgr)
        {
            m_Employees = new Dictionary<string, Employee>();
        }

        /// <summary>
        /// Returns false if any step throws. The exception is logged, and the map may already be
        /// partly refilled.
        /// </summary>
        public override bool Load()
        {
            bool result = false;
            try
            {
                m_Employees.Clear();

                // Picks the membership rows whose FKEmployeeGroup equals this group's PKey.
                tblConfig_EmployeeGroupMembersRow[] members = (tblConfig_EmployeeGroupMembersRow[])Global.YoursiteDS.tblConfig_EmployeeGroupMembers.Select(string.Format("'{0}' = FKEmployeeGroup", this.PKey));
                foreach (tblConfig_EmployeeGroupMembersRow memberRow in members)
                {
                    tblConfig_EmployeeRow employeeRow = memberRow.tblConfig_EmployeeRow;
                    Employee emp = DeviceManager.GetEmployee(employeeRow.Pkey);
                    // Members that DeviceManager cannot resolve are skipped.
                    if (emp != null)
                    {
                        emp.EmployeeGrp = this;
                        // Dictionary.Add throws on a duplicate ID, which ends the load with a
                        // false result.
                        m_Employees.Add(emp.ID, emp);
                    }
                }
                result = true;
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Warning, "{0} {1}", exception.Message, exception.StackTrace);
            }

            return result;

        }

    }

}
