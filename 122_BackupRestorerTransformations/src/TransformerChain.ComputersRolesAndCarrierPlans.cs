/*
 * Patches a restored backup DataSet in place so that it holds the rows a working system expects.
 * It adds missing default rows: callback settings for each site, the local computer, the 'IVR
 * Data' media server, attribute rows for some media servers, the security roles, and a default
 * carrier plan with its dialing prefixes. It also fills empty columns, clears carrier-plan
 * references that point at nothing, and writes stored report content out to disk. Each method
 * reads and edits tables by name through table-name fields shared across the partial class. Order
 * matters in places: the media server looks up the computer row for this machine, and the
 * call-accounting defaults are built as a chain. Failures are handled differently: some methods
 * log and carry on, one logs and rethrows, and the rest let exceptions pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Framework.Common.Logging;
using DataSetUtil = jaltaRen.Framework.Common.Data.DataSetUtil;
using DSPhoneNumbers = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSPhoneNumbers;
using jaltaRen.Lookup;

namespace BackupRestorer.Transformations
{
    using BackupRestorer.Properties;
    public partial class TransformerChain : IDataTransformer
    {
        /// <summary>
        /// Gives every site row whose FKCallbackSettings is null its own new global callback
        /// settings row and points the site at it. Sites that already reference settings are left
        /// untouched. So with three sites, two of them null, two settings rows are added.
        /// </summary>
        private void CreateGlobalCallbackProperties(DataSet aTransformedData)
        {
            Logger.Log(Level.Debug, "Creating callback settings...");

            // Any exception is logged and swallowed here, so a failure leaves the restore running
            // with whatever rows were added before it.
            try
            {
                // The DataTableCollection indexer returns null for a missing table name, which is
                // why the table's presence is tested before the callback table is used.
                var lSiteTable = aTransformedData.Tables[mSiteTable];
                var lGlobalCallbackTable = aTransformedData.Tables[mCallbackGlobalPropertiesTable];

                // add callback global settings if backup file does not have it at all
                if (aTransformedData.Tables.Contains(mCallbackGlobalPropertiesTable) && lSiteTable.Columns.Contains("FKCallbackSettings"))
                {
                    // The loop runs only when the callback table exists and the site table has the
                    // FKCallbackSettings column, since the site needs that column to hold the
                    // reference.
                    foreach (DataRow lSiteRow in lSiteTable.Rows)
                    {
                        var lSitePkey = lSiteRow[mPkey];
                        // check whether site callback settings are filled to backup data but doesnt exist in table ref.
                        if (lSiteRow["FKCallbackSettings"] is DBNull)
                        {
                            Logger.Log(Level.Debug, "Creating callback settings for site [{0}]", lSitePkey);

                            // create callback settings
                            var lNewGlobalSettingsRow = lGlobalCallbackTable.NewRow();
                            // A fresh GUID per site means no two sites share a settings row, even
                            // though every new row gets the same default values.
                            lNewGlobalSettingsRow[mPkey] = Guid.NewGuid();
                            lNewGlobalSettingsRow["CallbacksAllowedPerHourIPAddress"] = 3;
                            lNewGlobalSettingsRow["AllowCallbackRequestOnAbandon"] = false;
                            lNewGlobalSettingsRow["AllowCallbackRequestOnShortAbandon"] = false;
                            lNewGlobalSettingsRow["CreatedOn"] = DateTime.UtcNow;
                            lNewGlobalSettingsRow["CreatedBy"] = "Configuration Wizard";
                            lNewGlobalSettingsRow["ModifiedOn"] = DateTime.UtcNow;
                            lNewGlobalSettingsRow["ModifiedBy"] = "Configuration Wizard";
                            // The settings row is added before the site's FK is set, so the key
                            // the site points at already exists in the table.
                            lGlobalCallbackTable.Rows.Add(lNewGlobalSettingsRow);

                            // update FK of site to global callback setting reference
                            lSiteRow["FKCallbackSettings"] = lNewGlobalSettingsRow[mPkey];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Sets FixedAnnualAmountAccrualMethod to 2 on every time-off type where it is null and
        /// keeps any value already set. Nothing happens when tblCCS_TimeOffType is absent.
        /// </summary>
        private static void SetDefaultAccrualMethodInTimeoffTypes(DataSet aDataSet)
        {
            if (aDataSet.Tables.Contains("tblCCS_TimeOffType"))
            {
                foreach (DataRow lTimeOffType in aDataSet.Tables["tblCCS_TimeOffType"].Rows)
                {
                    if (lTimeOffType["FixedAnnualAmountAccrualMethod"] == DBNull.Value)
                    {
                        lTimeOffType["FixedAnnualAmountAccrualMethod"] = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Check computer table in enterprise restored defaults to the current computer if its no present or empty.
        /// </summary>
        /// <param name="aTransformedData">the data set transformed by <see cref="TransformerChain"/></param>
        private void CreateEntryForLocalComputer(DataSet aTransformedData)
        {
            // Only runs when the computer table exists. Otherwise the data set is returned
            // unchanged.
            if (aTransformedData.Tables.Contains(mComputerTable))
            {
                try
                {
                    // The machine name and the NIC address are read once and reused by every
                    // branch below.
                    var lMachineName = Environment.MachineName;
                    // find active network adapter with the lowest metric (so should be preferred)
                    var lNetworkAdapterIp = TransformUtil.GetLocalIpAddressByNicMetric() ??
                        TransformUtil.GetIPAddress(lMachineName);

                    // FirstOrDefault() is null only when the table has no rows, so this branch is
                    // the empty-table case.
                    if (aTransformedData.Tables[mComputerTable].Rows.Cast<DataRow>().FirstOrDefault() == null)
                    {
                        Logger.Log(this, Level.Debug, "Creating entry for local computer");
                        var lRow = aTransformedData.Tables[mComputerTable].NewRow();
                        lRow[mPkey] = Guid.NewGuid();
                        lRow["ComputerName"] = lMachineName;
                        // ComputerIP always takes the enterprise IP. MitaiBindingIP takes the NIC
                        // address only when SSL is on. For example, with SSL on, enterprise IP X
                        // and NIC IP Y, the row gets ComputerIP X and MitaiBindingIP Y; with SSL
                        // off, both are X.
                        lRow["ComputerIP"] = SettingsCommonWrapper.EnterpriseIPAddress;

                        lRow["MitaiBindingIP"] = SettingsCommonWrapper.SSL ? lNetworkAdapterIp : SettingsCommonWrapper.EnterpriseIPAddress;

                        lRow["AppTypeValue"] = 0;
                        lRow["CreatedOn"] = DateTime.UtcNow;
                        lRow["CreatedBy"] = "Configuration Wizard";
                        lRow["ModifiedOn"] = DateTime.UtcNow;
                        lRow["ModifiedBy"] = "Configuration Wizard";

                        aTransformedData.Tables[mComputerTable].Rows.Add(lRow);
                    }
                    else
                    {
                        // When the table is not empty, rows are tried in order: same ComputerName,
                        // then ComputerIP equal to the enterprise IP, then ComputerIP equal to the
                        // NIC IP, then AppTypeValue 0. The first match is updated. A null result
                        // from SelectSingle moves on to the next rule.
                        var lExistingRow = DataSetUtil.SelectSingle(aTransformedData.Tables[mComputerTable], "ComputerName", lMachineName);

                        if (lExistingRow != null)
                        {
                            // A name match keeps the row's identity and refreshes only its
                            // addresses.
                            lExistingRow["ComputerIP"] = SettingsCommonWrapper.EnterpriseIPAddress;
                            lExistingRow["MitaiBindingIP"] = SettingsCommonWrapper.SSL ? lNetworkAdapterIp : SettingsCommonWrapper.EnterpriseIPAddress;
                        }
                        else
                        {
                            // An address match renames the row to this machine. ComputerIP is left
                            // as it was, because it already equals the address that was searched
                            // for.
                            lExistingRow = DataSetUtil.SelectSingle(aTransformedData.Tables[mComputerTable], "ComputerIP", SettingsCommonWrapper.EnterpriseIPAddress);

                            if (lExistingRow != null)
                            {
                                lExistingRow["ComputerName"] = lMachineName;
                                lExistingRow["MitaiBindingIP"] = SettingsCommonWrapper.SSL ? lNetworkAdapterIp : SettingsCommonWrapper.EnterpriseIPAddress;
                            }
                            else
                            {
                                lExistingRow = DataSetUtil.SelectSingle(aTransformedData.Tables[mComputerTable], "ComputerIP", lNetworkAdapterIp);

                                if (lExistingRow != null)
                                {
                                    lExistingRow["ComputerName"] = lMachineName;
                                    lExistingRow["MitaiBindingIP"] = SettingsCommonWrapper.SSL ? lNetworkAdapterIp : SettingsCommonWrapper.EnterpriseIPAddress;
                                }
                                else
                                {
                                    // A row with AppTypeValue 0 is only taken over when
                                    // PacifyDatabase is false. With PacifyDatabase set, a new row
                                    // is added instead and the existing one is kept.
                                    lExistingRow = DataSetUtil.SelectSingle(aTransformedData.Tables[mComputerTable],
                                        "AppTypeValue", 0);

                                    if (lExistingRow != null && !PacifyDatabase)
                                    {
                                        lExistingRow["ComputerName"] = lMachineName;
                                        lExistingRow["ComputerIP"] = SettingsCommonWrapper.EnterpriseIPAddress;
                                        lExistingRow["MitaiBindingIP"] = SettingsCommonWrapper.SSL ? lNetworkAdapterIp : SettingsCommonWrapper.EnterpriseIPAddress;
                                    }
                                    else
                                    {
                                        // Last resort: a new row with the same fields as the
                                        // empty-table case, so the local machine always ends up
                                        // with a row.
                                        Logger.Log(this, Level.Debug, "Creating entry for local computer");
                                        lExistingRow = aTransformedData.Tables[mComputerTable].NewRow();
                                        lExistingRow[mPkey] = Guid.NewGuid();
                                        lExistingRow["ComputerName"] = lMachineName;
                                        lExistingRow["ComputerIP"] =
                                            SettingsCommonWrapper.EnterpriseIPAddress;
                                        lExistingRow["MitaiBindingIP"] = SettingsCommonWrapper.SSL ? lNetworkAdapterIp : SettingsCommonWrapper.EnterpriseIPAddress;
                                        lExistingRow["CreatedOn"] = DateTime.UtcNow;
                                        lExistingRow["CreatedBy"] = "Configuration Wizard";
                                        lExistingRow["ModifiedOn"] = DateTime.UtcNow;
                                        lExistingRow["ModifiedBy"] = "Configuration Wizard";

                                        lExistingRow["AppTypeValue"] = 0;

                                        aTransformedData.Tables[mComputerTable].Rows.Add(lExistingRow);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the callback method, this logs and rethrows, so a failure here stops
                    // the caller.
                    Logger.Log(Level.Error, "An error occurred while creating entry for local computer {0}", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Makes sure a media server row with a fixed ID exists, creating it with defaults when
        /// missing. Then it forces EnabledForAlarms to false on that row whether it was found or
        /// created. Errors are logged and not rethrown.
        /// </summary>
        private void CreateIvrMediaSeverIfNeededSetDefaults(DataSet aTransformedData)
        {
            try
            {
                var lMediaServerId = new Guid("31930290-B22D-44E6-BA78-D36062B4FA19");
                // With no site rows there is no site to attach the server to, so the method
                // returns before touching the media server table.
                if (aTransformedData.Tables[mSiteTable].Rows.Count == 0)
                {
                    Logger.Log(Level.Debug, "[{0}] - There is no site configured.  Skipping creation of IVR Media Server.  This will be completed by the Create Defaults routine.");
                    return;
                }

                var lMediaServerTable = aTransformedData.Tables[mMediaServerTable];
                // Rows.Find searches by primary key, so the table needs one defined on the ID
                // column for the fixed ID to be found.
                var lMediaServerRow = lMediaServerTable.Rows.Find(lMediaServerId);
                Logger.Log(Level.Debug, "[{0}] - Check to see if there is an  'IVR Data' media server", this);

                if (lMediaServerRow == null)
                {
                    Logger.Log(Level.Debug, "[{0}] - No 'IVR Data' media server found, creating one", this);
                    lMediaServerRow = lMediaServerTable.NewRow();
                    lMediaServerRow[MediaServerBase.Properties.ID.FieldName] = lMediaServerId;
                    // To prefill this along with the associated Computer Pkey Guid, we have to look in the data set's computer table to find the
                    // row that matches the Pkey we locate.
                    var lComputerRow = DataSetUtil.SelectSingle(aTransformedData.Tables[mComputerTable], "ComputerName ='" + System.Environment.MachineName + "'");
                    lMediaServerRow[MediaServerBase.Properties.Name.FieldName] = "IVR Data";
                    lMediaServerRow[MediaServerBase.Properties.IPAddress.FieldName] = Common.EnterpriseIPAddress;
                    lMediaServerRow[MediaServerBase.Properties.IPPort.FieldName] = 0;  //set to 0 by default
                    lMediaServerRow[MediaServerBase.Properties.EnabledForAlarms.FieldName] = false;
                    lMediaServerRow[MediaServerBase.Properties.IgnoreAllAgentSecondaryLines.FieldName] = true;
                    lMediaServerRow[MediaServerBase.Properties.MediaServerType.FieldName] = NodeTypes.IVRData;
                    // The server is attached to the first site row, whichever that is in table
                    // order.
                    lMediaServerRow[MediaServerBase.Properties.SiteRefId.FieldName] = aTransformedData.Tables[mSiteTable].Rows[0][mPkey]; // find the guid of the site of the current site wizard.
                    lMediaServerRow[MediaServerBase.Properties.MediaServerFunctionType.FieldName] = MediaServerFunction.Backend;
                    lMediaServerRow[MediaServerBase.Properties.ComputerRefID.FieldName] = (lComputerRow == null ? System.Guid.Empty : lComputerRow["pkey"]);

                    // set change tracking properties
                    lMediaServerRow[MediaServerBase.Properties.CreatedBy.FieldName] = "Backup Restore ";
                    lMediaServerRow[MediaServerBase.Properties.Created.FieldName] = DateTime.UtcNow;
                    lMediaServerRow[MediaServerBase.Properties.AgentRingingStateTime.FieldName] = 0;
                    lMediaServerRow[MediaServerBase.Properties.LastModifiedBy.FieldName] = "Backup Restore";
                    lMediaServerRow[MediaServerBase.Properties.LastModified.FieldName] = DateTime.UtcNow;
                    lMediaServerRow["LastModified"] = DateTime.UtcNow;

                    // The Select filter picks the row or rows holding the largest NodeID. The new
                    // server gets that value plus one, or 1 when the table is empty. For example,
                    // if the highest NodeID is 7, the new server gets 8.
                    var lNodeRecord = lMediaServerTable.Select("NodeID=max(NodeID)").FirstOrDefault();
                    lMediaServerRow[MediaServerBase.Properties.NodeID.FieldName] = (lNodeRecord == null ? 1 : Convert.ToInt32(lNodeRecord["NodeID"]) + 1);

                    lMediaServerTable.Rows.Add(lMediaServerRow);
                }
                Logger.Log(Level.Debug, "[{0}] - Disable EnableForAlarms on Default Enterprise Node 'IVR Data'", this);
                // This runs for existing rows too, so a restored 'IVR Data' server always ends
                // with alarms disabled.
                lMediaServerRow["EnabledForAlarms"] = false;
                Logger.Log(Level.Debug, "[{0}] - Completed Disabling EnableForAlarms on Default Enterprise Node 'IVR Data'", this);

            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, "[{0}] - Error Disabling EnableForAlarms on Default Enterprise Node 'IVR Data': {1}", this, ex.ToString());
            }
        }

        /// <summary>
        /// For each media server row with FKNodeType 15 or 16 that has no matching attributes row
        /// (matched on FKNode equal to the node's key), adds a row with default comport settings
        /// and logs a warning naming the node. It does nothing when the attributes table is absent.
        /// There is no try/catch, so errors reach the caller.
        /// </summary>
        private void CheckFor3300Attributes(DataSet aDataSet)
        {
            var r3300Nodes = aDataSet.Tables[mMediaServerTable].Select("FKNodeType = 15 or FKNodeType = 16");
            foreach (var lNodeRow in r3300Nodes)
            {
                // The Contains test is inside the loop, so without the attributes table every node
                // is skipped.
                if (aDataSet.Tables.Contains(mIcp3300MitaiAttributes)
                    && aDataSet.Tables[mIcp3300MitaiAttributes].Select(string.Format("FKNode = '{0}'", lNodeRow[mPkey])).Length == 0)
                {
                    //create default attribute row
                    var lAttrRow = aDataSet.Tables[mIcp3300MitaiAttributes].NewRow();
                    lAttrRow[mPkey] = Guid.NewGuid();
                    lAttrRow["SMDRComportSettings"] = "TCP;127.0.0.1:1752;"; // default
                    lAttrRow["ACDComportSettings"] = "TCP;127.0.0.1:15373;";
                    lAttrRow["FKNode"] = lNodeRow[mPkey]; // relates to a node being missing its attributes
                    // Guid.Empty marks the row as not modified by any client.
                    lAttrRow["ModifiedByClientId"] = Guid.Empty;

                    aDataSet.Tables[mIcp3300MitaiAttributes].Rows.Add(lAttrRow);

                    Logger.Log(this, Level.Warning, "Warning: Found 3300 media server with Name: {0} and NodeID: {1} pkey: {2} that was missing an entry in tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.  An entry was added with default values.  This media server's configuration should be reviewed.", lNodeRow[mName], lNodeRow["NodeID"], lNodeRow[mPkey]);
                }
            }
        }

        /// <summary>
        /// Always go ahead and put a base administration role in the database.
        /// Restored from backup and prior Configuration Wizard runs are both
        /// overwritten by these default settings.
        /// </summary>
        /// <param name="aTransformedData">transformed data</param>
        private static void InsertLocalAdminRole(DataSet aTransformedData)
        {
            // Three cases. If a role with RoleType 2 exists, only its VWM and delete-contacts
            // permissions are refreshed. Otherwise, if a system role exists, the first one may be
            // converted. If neither exists, a full role is created with a fixed key.
            if (aTransformedData.Tables.Contains(mSecurityRoleTable))
            {
                DataRow[] lRows = aTransformedData.Tables[mSecurityRoleTable].Select(@"RoleType = 2");

                if (lRows.Length == 0)
                {
                    // Only the first IsSystem role is used, even if the Select returns several.
                    lRows = aTransformedData.Tables[mSecurityRoleTable].Select(@"IsSystem = 1");

                    if (lRows.Length == 0)
                    {
                        var lRow = aTransformedData.Tables[mSecurityRoleTable].NewRow();

                        // The fixed key lets later runs recognise the same row rather than adding
                        // another.
                        lRow[mPkey] = new Guid("B88569E5-6115-4079-A68B-07DF99B3DF83");
                        lRow["RoleName"] = Properties.Resources.LocalAdminTitle;
                        lRow["RoleDescription"] = Properties.Resources.LocalAdminDescription;
                        lRow["Created"] = DateTime.Now;
                        lRow["LastModified"] = DateTime.Now;
                        // The admin roles created in this file share this AccessMask value. The
                        // default agent role uses a different one.
                        lRow["AccessMask"] = 0x7FFFBF7E;
                        lRow["AccessMask2"] = 0x0;
                        lRow["FKReportList"] = DBNull.Value;
                        lRow["FKReportDeviceList"] = DBNull.Value;
                        lRow["FKRealTimeGlobalProfileList"] = DBNull.Value;
                        lRow["FKRealTimeMonitorList"] = DBNull.Value;
                        lRow["FKSiteList"] = DBNull.Value;
                        lRow["MaxActivity"] = 3;
                        lRow["FKRealTimeUserChatList"] = DBNull.Value;
                        lRow["FKRealTimeInteractiveDeviceList"] = DBNull.Value;
                        lRow["FKRealTimeDeviceList"] = DBNull.Value;
                        lRow["IsSystem"] = 1;
                        lRow["MayUseSoftPhone"] = 1;
                        lRow["MayUseManagementConsole"] = 1;
                        lRow["MayManageGlobalCardDesigner"] = 1;
                        lRow["FKCardDesignList"] = DBNull.Value;
                        lRow["MayManageLocalCardDesigner"] = 1;
                        lRow["MayAccessLifeCycleReports"] = 1;
                        lRow["MayManageEnterpriseConfig"] = SecurityPermission.FullControl;
                        lRow["MayManageDeviceConfig"] = SecurityPermission.FullControl;
                        lRow["RoleType"] = SecurityRoleType.LocalAdmin;
                        // The VWM fields are set by the helper so that all three branches give
                        // admin roles the same values.
                        UpdateAdminRoleVwmConfiuration(lRow);
                        aTransformedData.Tables[mSecurityRoleTable].Rows.Add(lRow);
                    }
                    else
                    {
                        // RoleType is compared as strings: the column's value turned into a string
                        // against the enum member's name. When they differ, the role is renamed,
                        // given full enterprise and device control, and retyped.
                        if (lRows[0]["RoleType"].ToString() != SecurityRoleType.LocalAdmin.ToString())
                        {
                            lRows[0]["RoleName"] = Properties.Resources.LocalAdminTitle;
                            lRows[0]["RoleDescription"] = Properties.Resources.LocalAdminDescription;
                            lRows[0]["LastModified"] = DateTime.Now;
                            lRows[0]["MayManageEnterpriseConfig"] = SecurityPermission.FullControl;
                            lRows[0]["MayManageDeviceConfig"] = SecurityPermission.FullControl;
                            lRows[0]["RoleType"] = SecurityRoleType.LocalAdmin;
                            UpdateAdminRoleVwmConfiuration(lRows[0]);
                        }
                    }
                }
                else
                {
                    UpdateAdminRoleVwmConfiuration(lRows[0]);
                }
            }
        }

        /// <summary>
        /// Sets the three VWM configuration permissions to 2 and MayDeleteContacts to 1.
        /// InsertEnterpriseAdminRole writes the same four values inline, so a change to one should
        /// be matched in the other.
        /// </summary>
        private static void UpdateAdminRoleVwmConfiuration(DataRow aRole)
        {
            aRole["ManageVWMDeviceConfiguration"] = 2;
            aRole["ManageVWMCallflowPortDeviceConfiguration"] = 2;
            aRole["MayManageVWMPromptDeviceConfiguration"] = 2;
            aRole["MayDeleteContacts"] = 1;
        }

        /// <summary>
        /// Looks the role up by a fixed key. When it is missing, a full enterprise admin row is
        /// built. When it exists, only the three VWM permissions and MayDeleteContacts are
        /// refreshed, and its other settings are kept.
        /// </summary>
        private static void InsertEnterpriseAdminRole(DataSet aTransformedData)
        {
            if (aTransformedData.Tables.Contains(mSecurityRoleTable))
            {
                DataRow lRow = DataSetUtil.FindByPkey(aTransformedData.Tables[mSecurityRoleTable], new Guid("A555AA3B-71DB-4BEE-93BD-871A45322D36"));
                if (lRow == null)
                {
                    lRow = aTransformedData.Tables[mSecurityRoleTable].NewRow();

                    lRow[mPkey] = new Guid("A555AA3B-71DB-4BEE-93BD-871A45322D36");
                    lRow["RoleName"] = Properties.Resources.EnterpriseAdminTitle;
                    lRow["RoleDescription"] = Properties.Resources.EnterpriseAdminDescription;
                    lRow["Created"] = DateTime.Now;
                    lRow["LastModified"] = DateTime.Now;
                    lRow["AccessMask"] = 0x7FFFBF7E;
                    lRow["AccessMask2"] = 0x0;
                    lRow["FKReportList"] = DBNull.Value;
                    lRow["FKReportDeviceList"] = DBNull.Value;
                    lRow["FKRealTimeGlobalProfileList"] = DBNull.Value;
                    lRow["FKRealTimeMonitorList"] = DBNull.Value;
                    lRow["FKSiteList"] = DBNull.Value;
                    lRow["MaxActivity"] = 3;
                    lRow["FKRealTimeUserChatList"] = DBNull.Value;
                    lRow["FKRealTimeInteractiveDeviceList"] = DBNull.Value;
                    lRow["FKRealTimeDeviceList"] = DBNull.Value;
                    lRow["IsSystem"] = 1;
                    lRow["MayUseSoftPhone"] = 1;
                    lRow["MayUseManagementConsole"] = 1;
                    lRow["MayManageGlobalCardDesigner"] = 1;
                    lRow["FKCardDesignList"] = DBNull.Value;
                    lRow["MayManageLocalCardDesigner"] = 1;
                    lRow["MayAccessLifeCycleReports"] = 1;
                    lRow["MayManageEnterpriseConfig"] = SecurityPermission.FullControl;
                    lRow["MayManageDeviceConfig"] = SecurityPermission.FullControl;
                    lRow["RoleType"] = SecurityRoleType.EnterpriseAdmin;
                    // These four values match UpdateAdminRoleVwmConfiuration.
                    lRow["ManageVWMDeviceConfiguration"] = 2;
                    lRow["ManageVWMCallflowPortDeviceConfiguration"] = 2;
                    lRow["MayManageVWMPromptDeviceConfiguration"] = 2;
                    lRow["MayDeleteContacts"] = 1;

                    aTransformedData.Tables[mSecurityRoleTable].Rows.Add(lRow);
                }
                else
                {
                    lRow["ManageVWMDeviceConfiguration"] = 2;
                    lRow["ManageVWMCallflowPortDeviceConfiguration"] = 2;
                    lRow["MayManageVWMPromptDeviceConfiguration"] = 2;
                    lRow["MayDeleteContacts"] = 1;
                }
            }
        }

        /// <summary>
        /// Adds the default agent role under a fixed key only when no row has that key. An existing
        /// row is left exactly as restored, since there is no update branch.
        /// </summary>
        private static void InsertDefaultAgentRole(DataSet aTransformedData)
        {
            if (aTransformedData.Tables.Contains(mSecurityRoleTable))
            {
                var lDefaultAgentRoleGuid = new Guid("F4E315B0-0896-40F9-9A7F-EB3F71CAE737");

                DataRow lRow = DataSetUtil.FindByPkey(aTransformedData.Tables[mSecurityRoleTable],
                    lDefaultAgentRoleGuid);
                if (lRow == null)
                {
                    lRow = aTransformedData.Tables[mSecurityRoleTable].NewRow();

                    lRow[mPkey] = lDefaultAgentRoleGuid;
                    lRow["RoleName"] = Properties.Resources.DefaultAgentRole;
                    lRow["RoleDescription"] = Properties.Resources.DefaultAgentRoleDescription;
                    lRow["Created"] = DateTime.Now;
                    lRow["LastModified"] = DateTime.Now;
                    // The AccessMask differs from the admin roles, and management, enterprise and
                    // device permissions are off.
                    lRow["AccessMask"] = 0x6D858000;
                    lRow["AccessMask2"] = 0x0;
                    lRow["FKReportList"] = DBNull.Value;
                    lRow["FKReportDeviceList"] = DBNull.Value;
                    lRow["FKRealTimeGlobalProfileList"] = DBNull.Value;
                    lRow["FKRealTimeMonitorList"] = DBNull.Value;
                    lRow["FKSiteList"] = DBNull.Value;
                    lRow["MaxActivity"] = 3;
                    lRow["FKRealTimeUserChatList"] = DBNull.Value;
                    lRow["FKRealTimeInteractiveDeviceList"] = DBNull.Value;
                    lRow["FKRealTimeDeviceList"] = DBNull.Value;
                    // IsSystem 0 keeps this role out of the IsSystem = 1 search in
                    // InsertLocalAdminRole, so it can't be converted into the local admin.
                    lRow["IsSystem"] = 0;
                    lRow["MayUseSoftPhone"] = 1;
                    lRow["MayUseManagementConsole"] = 0;
                    lRow["MayManageGlobalCardDesigner"] = 0;
                    lRow["FKCardDesignList"] = DBNull.Value;
                    lRow["MayManageLocalCardDesigner"] = 1;
                    lRow["MayAccessLifeCycleReports"] = 0;
                    lRow["MayManageEnterpriseConfig"] = SecurityPermission.None;
                    lRow["MayManageDeviceConfig"] = SecurityPermission.None;
                    lRow["RoleType"] = SecurityRoleType.ContactCenterAgent;
                    lRow["MayChangePresenceOfOtherAgents"] = 0;
                    lRow["MayChangePresenceOfOwnAgent"] = 1;
                    lRow["ManageVWMDeviceConfiguration"] = 0;
                    lRow["ManageVWMCallflowPortDeviceConfiguration"] = 0;
                    lRow["MayManageVWMPromptDeviceConfiguration"] = 0;
                    lRow["MayAccessEmployeePortal"] = 1;
                    lRow["MayViewOtherEmployeesOfSchedule"] = 1;
                    lRow["MayTradeShifts"] = 1;
                    lRow["MayRequestAvailabilityChanges"] = 1;
                    lRow["MayRequestTimeOff"] = 1;
                    lRow["MayPickAndReplyContacts"] = 1;
                    lRow["MayTransferContacts"] = 1;
                    lRow["MayJunkContacts"] = 1;
                    lRow["MayDeleteContacts"] = 0;
                    lRow["MayAccessCDRReports"] = 0;
                    aTransformedData.Tables[mSecurityRoleTable].Rows.Add(lRow);
                }
            }
        }

        /// <summary>
        /// Call this for tables where FK constraints to other tables exist.
        /// Typically, these helper methods are not already called elsewhere as they generally require either specific configuration 
        /// in the destination Exp DB or require updated table data inserted in a certain way.
        /// </summary>
        /// <param name="aTransformedData"></param>
        private static void RemoveOldCarrierPlanToMediaServerAssociation(DataSet aTransformedData)
        {
            // Clears CallCosting_DefaultCarrierPlanID on each media server whose value names no
            // row in tblConfig_CA_CarrierPlan. When that table is missing, no reference is
            // cleared.
            if (aTransformedData.Tables.Contains(mMediaServerTable))
            {
                foreach (DataRow lRow in aTransformedData.Tables[mMediaServerTable].Select("CallCosting_DefaultCarrierPlanID is NOT NULL"))
                {
                    // The cast assumes the column holds a Guid. The Select above has already
                    // removed null values.
                    Guid lGuid = (Guid)lRow["CallCosting_DefaultCarrierPlanID"];
                    if (aTransformedData.Tables.Contains("tblConfig_CA_CarrierPlan"))
                    {
                        string lFindExpression = string.Format("Pkey = '{0}'", lGuid);
                        // An empty result means the referenced plan is not in the data set, so the
                        // link is set to null rather than left pointing at nothing.
                        if (aTransformedData.Tables["tblConfig_CA_CarrierPlan"].Select(lFindExpression).Length == 0)
                        {
                            lRow["CallCosting_DefaultCarrierPlanID"] = DBNull.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// RDLContent column introduced with change to store RDL data in the DB instead of in the File System.
        /// This method copies content from RDLContent field in the backup db into the corresponding file on disk.
        /// </summary>
        /// <param name="aDataSet"></param>
        private static void PreserveRdlContent(DataSet aDataSet)
        {
            // Returns quietly when the table or the RDLContent column is missing. A backup without
            // that column simply writes no files.
            if (!aDataSet.Tables.Contains("tblFlexibleReports"))
            {
                return;
            }

            if (!aDataSet.Tables["tblFlexibleReports"].Columns.Contains("RDLContent"))
            {
                return;
            }

            DataSetUtil.ForEachRowInTable(aDataSet, "tblFlexibleReports", aFlexRow =>
            {
                // The path is plain concatenation of the configured location, the row's key and
                // ".rdl", so the location must already end in a directory separator. For example,
                // Reports\ plus key K gives Reports\K.rdl.
                var lRdlFilename = string.Format("{0}{1}.rdl", SettingsManager.Instance.GetSettings().ESReportingSettings.RDLFileLocation, aFlexRow[mPkey].ToString());

                // Existing files are never overwritten. Only reports with no file on disk get one.
                if (!File.Exists(lRdlFilename))
                {
                    using (var lRdlFile = new StreamWriter(lRdlFilename))
                    {
                        // A null RDLContent gives DBNull, whose ToString is empty, so an empty
                        // file is written.
                        lRdlFile.Write(aFlexRow["RDLContent"].ToString());
                    }
                }
            });
        }

        /// <summary>
        /// Builds call accounting in dependency order: rates and call types first, then the carrier
        /// plan that needs both, then the dialing prefixes that hang off the plan's outbound
        /// pattern root. An empty ID at any step makes the later steps skip.
        /// </summary>
        private void CreateCallAccountingDefaults(DataSet aDataSet)
        {
            var lDefaultRateId = CreateDefaultTimeSlotAndRates(aDataSet); // the ids of rates created
            var defaultCallTypes = CreateDefaultCallTypes(aDataSet);
            var outboundPatternRootId = CreateDefaultCarrierPlan(aDataSet, lDefaultRateId, defaultCallTypes);
            CreateDialingPrefixes(aDataSet, outboundPatternRootId, lDefaultRateId, defaultCallTypes);
        }

        /// <summary>
        /// Adds one outbound digit pattern per country prefix for Server.CountryId. Each pattern
        /// hangs under the outbound root, with the call type chosen by the IsNational flag.
        /// </summary>
        private void CreateDialingPrefixes(DataSet aDataSet, Guid aOutboundPatternRootId, Guid aRateId, IDictionary<string, Guid> aCallTypeMap)
        {
            // Create the dialing prefixes and digit patterns - only if we created the outbound carrier plan!
            if (aOutboundPatternRootId != Guid.Empty)
            {
                // A Guid.Empty root means no carrier plan was created in this run, so existing
                // plans don't get extra prefixes.
                LogWrapCreateDefault("dialing prefixes",
                    () =>
                    {
                        // Create the dialing prefixes and digit patterns for the country.
                        var lCountryRow = DataSetUtil.AsEnumerable<DSPhoneNumbers.tblConfig_CountryPrefixRow>(TransformUtil.GetPhoneNumbers().Tables["tblConfig_CountryPrefix"])
                            .Where(lCountryPrefixRow => lCountryPrefixRow.FKCountry == Server.CountryId)
                            .Select(lCountryPrefixRow => new { lCountryPrefixRow.Prefix, lCountryPrefixRow.IsNational });
                        foreach (var lCountryRowRecord in lCountryRow)
                        {
                            // Prefixes marked national get the national call type and all others
                            // get the international one. Both keys must be present in
                            // aCallTypeMap.
                            TransformerChain.CreateDigitPattern(aDataSet, aOutboundPatternRootId,
                              lCountryRowRecord.Prefix, aRateId,
                              aCallTypeMap[
                                  (lCountryRowRecord.IsNational ? TransformerChain.mCallTypeNational : TransformerChain.mCallTypeInternational)]);
                        }
                    });
            }
        }

        /// <summary>
        /// Creates a carrier plan named Default only when the table has no rows, a rate ID exists
        /// and call types were given. It returns the outbound pattern root ID, which is Guid.Empty
        /// whenever no plan was built.
        /// </summary>
        private Guid CreateDefaultCarrierPlan(DataSet aDataSet, Guid aRateId, IDictionary<string, Guid> aDefaultCallTypes)
        {
            // Create the "Default" carrier plan.
            var lOutboundPatternRootId = Guid.Empty;
            // Each of the three pattern roots uses the same rate and takes its call type from the
            // map under a different key.
            if (!HasRows(aDataSet, "tblConfig_CA_CarrierPlan") && aRateId != Guid.Empty && aDefaultCallTypes != null)
            {
                LogWrapCreateDefault("carrier plan",
                                     () =>
                                     {
                                         // carrier plan has a foreign key to rates, so we need both to exist first
                                         DataTable lCarrierPlanTable = aDataSet.Tables["tblConfig_CA_CarrierPlan"];
                                         DataRow lCarrierPlanRow = lCarrierPlanTable.NewRow();
                                         lCarrierPlanRow.SetField(mPkey, Guid.NewGuid());
                                         lCarrierPlanRow.SetField(mName, Properties.Resources.Default);
                                         lCarrierPlanRow.SetField("FKInboundPatternRoot", CreateDigitPattern(aDataSet, aRateId, aDefaultCallTypes[mCallTypeLocalInbound]));
                                         lCarrierPlanRow.SetField("FKInternalPatternRoot", CreateDigitPattern(aDataSet, aRateId, aDefaultCallTypes[mCallTypeInternal]));
                                         // The outbound root is kept in a captured local so it can
                                         // be returned. It stays Guid.Empty unless the delegate
                                         // reaches this assignment.
                                         lOutboundPatternRootId = CreateDigitPattern(aDataSet, aRateId, aDefaultCallTypes[mCallTypeLocalOutbound]);
                                         lCarrierPlanRow.SetField("FKOutboundPatternRoot", lOutboundPatternRootId);
                                         lCarrierPlanTable.Rows.Add(lCarrierPlanRow);
                                     });
            }
            return lOutboundPatternRootId;
        }

        /// <summary>
        /// Calls the five-argument overload with an empty parent ID and no prefix. The result is
        /// used as a carrier plan's pattern root.
        /// </summary>
        private static Guid CreateDigitPattern(DataSet aDataSet, Guid aRateId, Guid aCallTypeId)
        {
            return TransformerChain.CreateDigitPattern(aDataSet, Guid.Empty, null, aRateId, aCallTypeId);
        }
    }
}
