/*
 * Provides static lookups over an ApplicationData dataset that the caller passes in, and keeps no
 * state of its own. One lookup decides whether a user counts as offline from the IM state in three
 * state tables. The other reads an employee's SIP address, falls back to the e-mail address when
 * the SIP address is empty, and normalises the result.
 */
using System;
using System.Linq;

using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms
{
    public class DataSetHelper
    {
        // Instant messaging state meaning the user is offline.
        private const int OfflineIMState = 18000;

        public DataSetHelper()
        {
        }

        /// <summary>
        /// A user counts as offline if any of the extension, employee or agent state rows for pkey
        /// has IMState 18000. A missing row never makes the user offline, so a pkey with no rows
        /// returns false. For example, an extension row with state 0 and an agent row with 18000
        /// gives true.
        /// </summary>
        public static bool IsUserOffline(Guid pkey, ApplicationData cccData)
        {
            var extensionState = cccData.ExtensionState.FindByPkey(pkey);
            bool isOffline = extensionState != null && extensionState.IMState == OfflineIMState;

            var employeeState = cccData.EmployeeState.FindByPkey(pkey);
            if (employeeState != null && employeeState.IMState == OfflineIMState)
            {
                isOffline = true;
            }

            var agentState = cccData.AgentState.FindByPkey(pkey);
            if (agentState != null && agentState.IMState == OfflineIMState)
            {
                isOffline = true;
            }

            return isOffline;
        }

        /// <summary>
        /// Returns an empty string when no employee row matches, when SipAddress is DBNull, or when
        /// an exception is caught and logged.
        /// </summary>
        public static string GetCommunicatorSipAddress(Guid employeePkey, ApplicationData cccData)
        {
            string sipAddress = string.Empty;
            var employee = (ApplicationData.tblConfig_EmployeeRow)DataSetUtil.SelectByColumn(
                cccData.tblConfig_Employee,
                cccData.tblConfig_Employee.PkeyColumn.ColumnName,
                employeePkey).FirstOrDefault();

            if (employee != null)
            {
                try
                {
                    if (!employee.IsSipAddressNull() && employee.SipAddress != null)
                    {
                        sipAddress = employee.SipAddress;
                        // The e-mail fallback runs only when the SIP column is not null but holds
                        // an empty string.
                        if (string.IsNullOrEmpty(sipAddress))
                        {
                            sipAddress = cccData.tblConfig_Employee.FindByPkey(employeePkey).EmailAddress;
                        }
                        // Removes every "sip:" occurrence, and ToLower then lowercases the whole
                        // value, so "sip:Ab" becomes "ab". String.Replace is case-sensitive, so a
                        // "SIP:" prefix is kept.
                        sipAddress = sipAddress.Replace("sip:", string.Empty);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Error occurred getting communicator address:  {0}", ex);
                }
            }

            return sipAddress.ToLower();
        }
    }
}
