/*
 * Finds and updates employee records in a shared configuration dataset (ZenvafenDataset) when
 * device and directory data are synchronized. An employee counts as belonging to a site through
 * its user logins, or through the nodes reached by its extensions and its agents. The same dataset
 * is read by the association checks and written by the synchronization methods, and those writes
 * go through UpdateFields, UpdateCreated and UpdateModified. The class also resolves a PBX address
 * from node attributes, looks up agent ids, and seeds default queue spectrum rows.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;

namespace jaltaRen.DataSynchronizationEngine
{
    public partial class DeviceSyncEngine
    {
        /// <summary>
        /// Returns a match only when exactly one candidate is left after filtering; zero or several
        /// give null. With Guid.Empty no site filter is applied, so three candidates and an empty
        /// site return null.
        /// </summary>
        private tblConfig_EmployeeRow SelectEmployeeFrom(tblConfig_EmployeeRow[] aEmployees, Guid aSiteId)
        {
            if (aEmployees.Length > 0)
            {
                // The Guid.Empty test comes first, so EmployeeIsAssociatedToSite is not called
                // when there is no site.
                aEmployees = aEmployees.Where(aRow => aSiteId == Guid.Empty || EmployeeIsAssociatedToSite(aRow, aSiteId)).ToArray();

                if (aEmployees.Length == 1)
                    return aEmployees[0];
            }

            return null;
        }
        /// <summary>
        /// Escapes a name for a DataTable filter expression: a single quote is doubled, and * and %
        /// are wrapped in brackets so they match literally. For example, O'Ne*l becomes O''Ne[*]l.
        /// </summary>
        private static string FormatNameForSearch(string aName)
        {
            return aName.Replace("'", "''").Replace("*", "[*]").Replace("%", "[%]");
        }
        /// <summary>
        /// Login association is enough on its own. Otherwise, both the extension check and the
        /// agent check must hold.
        /// </summary>
        private bool EmployeeIsAssociatedToSite(tblConfig_EmployeeRow aEmployeeRow, Guid aSiteId)
        {
            if (aSiteId == Guid.Empty)
                return false;

            // All() over zero rows is true, so an employee with no login rows passes this check
            // for any non-empty site.
            if (IsUserLoginAssociatedToSite(aEmployeeRow, aSiteId))
                return true;

            return (IsAssociatedFromExtensionToSite(aEmployeeRow, aSiteId) && IsAssociatedFromAgentToSite(aEmployeeRow, aSiteId));
        }
        /// <summary>
        /// Joins agents to nodes through FKNode and keeps agents owned by this employee. It is true
        /// when every such node is in the site, and also true when the employee has no agents.
        /// </summary>
        private bool IsAssociatedFromAgentToSite(tblConfig_EmployeeRow aEmployeeRow, Guid aSiteId)
        {
            return ZenvafenDataset.tblConfig_Agent
                .AsEnumerable()
                .Join(ZenvafenDataset.tblEnterpriseConfig_Node.AsEnumerable(), lAgentRow => lAgentRow.FKNode, lMediaServerRow => lMediaServerRow.Pkey, (lAgentRow, lMediaServerRow) => new { lAgentRow, lMediaServerRow })
                .Where(e => e.lAgentRow.IsFKEmployeeNull() == false && e.lAgentRow.FKEmployee == aEmployeeRow.Pkey)
                .Select(e => e.lMediaServerRow)
                .All(lMediaServer => lMediaServer.FKSite == aSiteId);
        }
        /// <summary>
        /// Goes from membership rows to extensions, and from extensions to nodes. Every node
        /// reached by this employee's extensions must be in the site; no memberships gives true.
        /// </summary>
        private bool IsAssociatedFromExtensionToSite(tblConfig_EmployeeRow aEmployeeRow, Guid aSiteId)
        {
            return ZenvafenDataset.tblConfig_EmployeeExtensionMembers
                .AsEnumerable()
                .Join(ZenvafenDataset.tblConfig_Extension.AsEnumerable(), lMemberRow => lMemberRow.FKExtension, lExtensionRow => lExtensionRow.Pkey, (lMemberRow, lExtensionRow) => new { lMemberRow, lExtensionRow })
                .Join(ZenvafenDataset.tblEnterpriseConfig_Node.AsEnumerable(), lExtensionRow => lExtensionRow.lExtensionRow.FKNode, lMediaServerRow => lMediaServerRow.Pkey, (e, lMediaServerRow) => new { e, lMediaServerRow })
                .Where(e => e.e.lMemberRow.FKEmployee == aEmployeeRow.Pkey)
                .Select(e => e.lMediaServerRow)
                .All(lMediaServer => lMediaServer.FKSite == aSiteId);
        }
        /// <summary>
        /// Searches the agent table by its reporting column, scoped to the given PBX media server,
        /// through the shared FindDeviceIdIn lookup.
        /// </summary>
        private Guid FindAgentIdFor(MediaServerRow aPbxMediaServer, string aAgentReportingNumber)
        {
            tblConfig_AgentDataTable lAgents = ZenvafenDataset.tblConfig_Agent;

            return FindDeviceIdIn(lAgents.TableName, aPbxMediaServer, lAgents.ReportingColumn.ColumnName, aAgentReportingNumber, Lookup.DeviceTypes.Agent);
        }
        private bool IsUserLoginAssociatedToSite(tblConfig_EmployeeRow aEmployeeRow, Guid aSiteId)
        {
            tblConfig_Attributes_User_EmployeeDataTable lUserLogins = ZenvafenDataset.tblConfig_Attributes_User_Employee;

            // Every login of the employee must report the requested site from GetSiteId.
            return ((tblConfig_Attributes_User_EmployeeRow[]) lUserLogins.SelectByColumn(lUserLogins.FKEmployeeColumn.ColumnName, aEmployeeRow.Pkey)).All(lUserLogin => lUserLogin.GetSiteId() == aSiteId);
        }
        /// <summary>
        /// Gives "Not defined" when the node is missing, when its FKNodeType is not 16, or when
        /// there is no attributes row or no ';' in its SMDR settings.
        /// </summary>
        private string GetPbxIP(Guid aFkFailover)
        {
            string ip = "Not defined";

            // The Guid is quoted inside the filter expression, so it is matched as a string
            // literal.
            var lFailoverCandidates = (tblEnterpriseConfig_NodeRow[])ZenvafenDataset.tblEnterpriseConfig_Node.Select(string.Format("[Pkey] = '{0}' ", aFkFailover));
            if (lFailoverCandidates.Length > 0)
            {
                if (lFailoverCandidates[0].FKNodeType == 16)
                {
                    var lSmdrCandidates = (tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[])ZenvafenDataset.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select(string.Format("[FKNode] = '{0}' ", aFkFailover));
                    if (lSmdrCandidates.Length != 0 && lSmdrCandidates[0].SMDRComportSettings.Contains(";"))
                        ip = lSmdrCandidates[0].SMDRComportSettings.Split(';')[1].Split(':')[0];
                }
                return ip;
            }
            return "Not defined";
        }
        /// <summary>
        /// Seeds default spectrum rows for a queue only when it has none, so calling it again for
        /// the same queue adds nothing. The first call adds five rows, with spectrum types 1 to 5.
        /// </summary>
        private void CreateQueueSpectrums(Guid aFKqueue)
        {
            tblConfig_QueueSpectrumsRow[] rows = (tblConfig_QueueSpectrumsRow[])ZenvafenDataset.tblConfig_QueueSpectrums.Select(string.Format("[FKQueue] = '{0}'", aFKqueue));
            if (rows.Length == 0)
            {
                // Types 1, 2 and 3 share the same nine thresholds, from 5 up to 120.
                for (int i = 1; i <= 3; i++)
                {
                    var lQueueTimeSpectrumsRow = (tblConfig_QueueSpectrumsRow)ZenvafenDataset.tblConfig_QueueSpectrums.NewRow();

                    lQueueTimeSpectrumsRow.FKQueue = aFKqueue;
                    lQueueTimeSpectrumsRow.FKSpectrumType = i;
                    lQueueTimeSpectrumsRow.ThreshHold1 = 5;
                    lQueueTimeSpectrumsRow.ThreshHold2 = 10;
                    lQueueTimeSpectrumsRow.ThreshHold3 = 15;
                    lQueueTimeSpectrumsRow.ThreshHold4 = 20;
                    lQueueTimeSpectrumsRow.ThreshHold5 = 30;
                    lQueueTimeSpectrumsRow.ThreshHold6 = 40;
                    lQueueTimeSpectrumsRow.ThreshHold7 = 60;
                    lQueueTimeSpectrumsRow.ThreshHold8 = 80;
                    lQueueTimeSpectrumsRow.ThreshHold9 = 120;
                    // Each new row passes through UpdateCreated before it is added to the table.
                    UpdateCreated(lQueueTimeSpectrumsRow);
                    ZenvafenDataset.tblConfig_QueueSpectrums.AddtblConfig_QueueSpectrumsRow(lQueueTimeSpectrumsRow);
                }

                // Type 4 uses a wider scale, with thresholds from 10 up to 540.
                var lQueuetimerow = (tblConfig_QueueSpectrumsRow)ZenvafenDataset.tblConfig_QueueSpectrums.NewRow();
                lQueuetimerow.FKQueue = aFKqueue;
                lQueuetimerow.FKSpectrumType = 4;
                lQueuetimerow.ThreshHold1 = 10;
                lQueuetimerow.ThreshHold2 = 60;
                lQueuetimerow.ThreshHold3 = 180;
                lQueuetimerow.ThreshHold4 = 240;
                lQueuetimerow.ThreshHold5 = 300;
                lQueuetimerow.ThreshHold6 = 360;
                lQueuetimerow.ThreshHold7 = 420;
                lQueuetimerow.ThreshHold8 = 480;
                lQueuetimerow.ThreshHold9 = 540;
                UpdateCreated(lQueuetimerow);
                ZenvafenDataset.tblConfig_QueueSpectrums.AddtblConfig_QueueSpectrumsRow(lQueuetimerow);

                // Type 5 uses a smaller scale, with thresholds from 1 up to 20.
                var lQueueCallsWaiting = (tblConfig_QueueSpectrumsRow)ZenvafenDataset.tblConfig_QueueSpectrums.NewRow();
                lQueueCallsWaiting.FKQueue = aFKqueue;
                lQueueCallsWaiting.FKSpectrumType = 5;
                lQueueCallsWaiting.ThreshHold1 = 1;
                lQueueCallsWaiting.ThreshHold2 = 3;
                lQueueCallsWaiting.ThreshHold3 = 5;
                lQueueCallsWaiting.ThreshHold4 = 8;
                lQueueCallsWaiting.ThreshHold5 = 10;
                lQueueCallsWaiting.ThreshHold6 = 12;
                lQueueCallsWaiting.ThreshHold7 = 15;
                lQueueCallsWaiting.ThreshHold8 = 18;
                lQueueCallsWaiting.ThreshHold9 = 20;
                UpdateCreated(lQueueCallsWaiting);
                ZenvafenDataset.tblConfig_QueueSpectrums.AddtblConfig_QueueSpectrumsRow(lQueueCallsWaiting);
            }
        }
        /// <summary>
        /// Writes the PBX reporting number and name into the employee row, and marks it
        /// auto-programmed. Active_Date takes the local time of this call.
        /// </summary>
        private void SynchronizeEmployeeInfo(tblConfig_EmployeeRow aEmployeeRow, String aReportingNumber, PbxDeviceName aPbxName)
        {
            tblConfig_EmployeeDataTable lEmployees = ZenvafenDataset.tblConfig_Employee;
            var lValues = new Dictionary<System.Data.DataColumn, Object>();

            lValues.Add(lEmployees.ReportingColumn, aReportingNumber);
            lValues.Add(lEmployees.FirstNameColumn, aPbxName.FirstName);
            lValues.Add(lEmployees.LastNameColumn, aPbxName.LastName);
            lValues.Add(lEmployees.Auto_ProgrammedColumn, true);
            lValues.Add(lEmployees.Active_DateColumn, DateTime.Now);
            UpdateFields(aEmployeeRow, lValues);
        }
        /// <summary>
        /// Copies the directory group's common name onto the employee group and marks the group
        /// auto-programmed.
        /// </summary>
        private void SynchronizeEmployeeGroup(tblConfig_EmployeeGroupRow aEmployeeGroupRow, ActiveDirectoryGroupRow aGroupRow)
        {
            tblConfig_EmployeeGroupDataTable lEmployeeGroups = ZenvafenDataset.tblConfig_EmployeeGroup;
            var lValues = new Dictionary<System.Data.DataColumn, Object>();

            lValues.Add(lEmployeeGroups.NameColumn, aGroupRow.CommonName);
            lValues.Add(lEmployeeGroups.Auto_ProgrammedColumn, true);
            UpdateFields(aEmployeeGroupRow, lValues);
        }
        /// <summary>
        /// Copies directory user data into the employee row and adds SIP fields when licensed. It
        /// then keeps the matching login row in step and, when the setting is enabled, cascades
        /// name changes.
        /// </summary>
        private void SynchronizeEmployee(tblConfig_EmployeeRow employeeRow, ActiveDirectoryUserRow userRow)
        {
            PbxDeviceName name = GetNameFrom(userRow);
            // A missing email address is stored as an empty string rather than null.
            String email = (userRow.GetEmailAddress() ?? String.Empty);
   
            tblConfig_EmployeeDataTable lEmployees = ZenvafenDataset.tblConfig_Employee;

            var valuesToUpdate = new Dictionary<DataColumn, object>
            {
                { lEmployees.FirstNameColumn, name.FirstName },
                { lEmployees.LastNameColumn, name.LastName },
                { lEmployees.EmailAddressColumn, email },
                { lEmployees.AssociatedIdentityColumn, userRow.SecurityIdentifier },
                { lEmployees.Auto_ProgrammedColumn, true },
                { lEmployees.ExistsInADColumn, true }
            };
            bool isLicensedToUseSIPCC = mLicenseInformation.IsLicensedForSIPCC;

            if (isLicensedToUseSIPCC)
            {
                // SIP fields are added only when present on the user, so a null directory value
                // never clears what is already stored.
                if (!userRow.IsSipAddressNull())
                {
                    valuesToUpdate.Add(lEmployees.SipAddressColumn, userRow.SipAddress);
                }
                if (!userRow.IsLineUriNull())
                {
                    // Every occurrence of "tel:" is removed, so tel:+15551234 is stored as
                    // +15551234.
                    valuesToUpdate.Add(lEmployees.LineURIColumn, userRow.LineUri.Replace("tel:", string.Empty));
                }
            }
            // This is computed before UpdateFields runs, so the comparison uses the names the row
            // held on entry. The comparison ignores case, so a change from smith to Smith does not
            // cascade.
            bool cascadeName = (Properties.Settings.Default.CascadeAdUserNameChanges && (!StringUtil.EqualsIgnoreCase(employeeRow.FirstName, name.FirstName) || !StringUtil.EqualsIgnoreCase(employeeRow.LastName, name.LastName)));

            UpdateFields(employeeRow, valuesToUpdate);

            // The reporting value is re-synced only when a line URI was part of this update.
            if (isLicensedToUseSIPCC && valuesToUpdate.ContainsKey(lEmployees.LineURIColumn))
            {
                SyncReportingWithLineURI(employeeRow);
            }

            bool hasChangesToLogin = false;
            // A null result skips all login work, and the employee row then never gets
            // UpdateModified from this path.
            tblConfig_Attributes_User_EmployeeRow loginRowToSync = FindCreateLoginRowFor(employeeRow, userRow);

            if (loginRowToSync != null)
            {
                String loginUserName = LoginUserNameFrom(userRow);
                tblConfig_Attributes_User_EmployeeDataTable lLogins = ZenvafenDataset.tblConfig_Attributes_User_Employee;
                var lValuesToUpdate = new Dictionary<DataColumn, Object>
                {
                    { lLogins.LoginUserNameColumn, loginUserName },
                    { lLogins.PasswordColumn, Employee.CreateHash(employeeRow.Pkey, userRow.UserName) },
                };

                hasChangesToLogin = UpdateFields(loginRowToSync, lValuesToUpdate);
                // A realtime site is filled in only when none is set; an existing site is kept.
                if (loginRowToSync.IsFKRealtimeSiteNull())
                {
                    loginRowToSync.FKRealtimeSite = GetDefaultSiteFor(employeeRow);
                    UpdateModified(loginRowToSync);
                }
            }
            if (cascadeName)
            {
                CascadeEmployeeName(employeeRow);
            }
            // The employee row is marked modified when its login changed, even if the employee's
            // own fields did not.
            if (hasChangesToLogin)
            {
                UpdateModified(employeeRow);
            }
        }
    }
}
