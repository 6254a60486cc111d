/*
 * Converts a backup loaded from an older release into the 9.0 schema by reading the raw backup
 * DataSet and writing into a separate transformed DataSet. Transform runs a fixed sequence of
 * steps. It adds system variables, then carries values from renamed or moved columns (fax to open
 * media, IsDefault to Presence, OCS employee fields) into the transformed rows. Next it fills
 * missing keys and adds missing reason-code rows, and derives each media server's MinimumDigits
 * from the longest dialable strings in the backup. Finally it deletes rows for unsupported node
 * types and iQueue report-list entries, and raises small SMS idle timers. Rows are matched between
 * the two sets by their Guid Pkey, so most steps only touch transformed rows whose key also exists
 * in the raw data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BackupRestorer.Properties;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Routing.Workflow;
using Elderix.Routing.Workflow.Common.Variable;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Schema transformer for the 9.0 release; its only entry point is the Transform override, and
    /// every other member is a private step that Transform calls.
    /// </summary>
    class Version9_0Transformer : TransformerBase
    {
        /// <summary>
        /// Fax table names are looked up only in rawData, and the open media names only in
        /// transformedData, because the backup holds the old schema while the target holds the new
        /// one.
        /// </summary>
        private const string cOldFaxNodeTableName = "tblEnterpriseConfig_Node_MCCMediaServer_FaxMediaServer";
        private const string cNewOpenMediaNodeTableName = "tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer";
        private const string cOldFaxQueueTableName = "tblConfig_Attributes_Fax_Queue";
        private const string cNewOpenMediaQueueTableName = "tblConfig_Attributes_OpenMedia_Queue";
        /// <summary>
        /// Tables whose rows are copied or patched by Pkey between rawData and transformedData.
        /// </summary>
        private const string cAgentGroupTableName = "tblConfig_AgentGroup";
        private const string cEnterpriseTableName = "tblEnterpriseConfig_Enterprise";
        private const string cWorkloadMediaTableName = "tblConfig_WorkLoadMediaType";
        private const string cAgentGroupMembersTableName = "tblConfig_AgentGroupMembers";
        private const string cAgentTableName = "tblConfig_Agent";
        /// <summary>
        /// Node table read from rawData for the dial-digit calculation and pruned in
        /// transformedData by RemoveDeprecatedNodes.
        /// </summary>
        private const string cMediaServerTable = "tblEnterpriseConfig_Node";
        /// <summary>
        /// SMS node table whose SessionIdleTimer column is clamped as the last step.
        /// </summary>
        private const string cSmsMediaServerNodeTable = "tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer";

        /// <summary>
        /// The steps run in a fixed order. UpdateSecurityListPkeys fills keys before
        /// RemoveiQueueFromSecurityReportLists deletes rows from one of the same tables.
        /// UpdateMinDigitsToDialLocally writes MinimumDigits into node rows before
        /// RemoveDeprecatedNodes deletes unsupported ones.
        /// </summary>
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 9.0.0.0");

            // Adds the four SystemCall variables through TransformUtil.CreateVariable before any
            // row migration runs.
            CreateSystemCallVariables(transformedData);

            // Runs before the fax rename step, which mutates rawData tables in place; this step
            // reads only the agent group member and agent tables.
            this.MigrateAgentGroupMemberIsDefaultToPresence(rawData, transformedData);

            Logger.Log(this, Level.Info, "Renaming Fax obejcts to Open Media");            
            // Removes some columns from the raw fax tables themselves, so rawData is no longer the
            // unmodified backup after this call.
            RenameFaxTablesAndColumnsToOpenMedia(rawData, transformedData);

            Logger.Log(this, Level.Info, "Setting security tables' default values");
            // Gives a new Guid to every security list member row whose Pkey is DBNull.
            UpdateSecurityListPkeys(transformedData);
            // Reads the raw variables schema but writes only transformed rows.
            UpdateShowOnAgentToaster(rawData, transformedData);

            MigrateEmployeeColumns(rawData, transformedData);
            // Make-busy codes are added before DND codes; the two steps touch different tables, so
            // their order does not change the result.
            AddMissingMakeBusyCodes(transformedData);
            AddMissingDNDReasonCodes(transformedData);

            // Computes MinimumDigits from raw employee, agent, queue and extension values, then
            // writes it to the matching transformed node row.
            UpdateMinDigitsToDialLocally(rawData, transformedData);
            CreateOpenMediaVariable(transformedData);

            // Deletes node rows whose FKNodeType is not a defined NodeTypes value.
            RemoveDeprecatedNodes(transformedData);

            // Deletes report-list membership rows that point at one of four iQueue report ids.
            RemoveiQueueFromSecurityReportLists(transformedData);

            //Fix for VELREZO 22440 - Setting the incoming SMS Session timer to a valid amount instead of defaulting to 1 second.
            this.UpdateSMSTimeoutToValidMiniumumValue(transformedData);
        }

        /// <summary>
        /// Migrate AgentGroupMember's IsDefault to Presence in case of the old agent group members table having IsDefault column and the new table having the Presence column.
        /// </summary>
        /// <param name="rawData">Dataset containging the raw backup data.</param>
        /// <param name="transformedData">Transformed backup data.</param>
        private void MigrateAgentGroupMemberIsDefaultToPresence(DataSet rawData, DataSet transformedData)
        {
            // Copies each old IsDefault flag into the new Presence column, but only when the
            // backup comes from a schema without Presence.
            Logger.Log(this, Level.Info, "Begining Migration of Agent Group Member IsDefault to Presence...");
            // May be null; in that case no membership row is updated, because the owning agent
            // cannot be checked.
            var transformedAgentTable = transformedData.Tables[cAgentTableName];
            
            DataTable rawAgentGroupMembersTable = rawData.Tables[cAgentGroupMembersTableName];
            DataTable transformAgentGroupMembersTable = transformedData.Tables[cAgentGroupMembersTableName];
            // This branch runs only when the raw member table has rows, keeps a Pkey column, and
            // lacks Presence. A backup that already has Presence skips the migration and keeps its
            // own values.
            if (rawAgentGroupMembersTable != null && transformAgentGroupMembersTable != null && rawAgentGroupMembersTable.Rows.Count > 0 && !rawAgentGroupMembersTable.Columns.Contains("Presence") && rawAgentGroupMembersTable.Columns.Contains("Pkey"))
            {
                // Walks the raw rows because IsDefault exists only in the old layout; each raw row
                // is matched to a transformed row by its Guid Pkey.
                DataSetUtil.ForEachRowInTable(rawData, cAgentGroupMembersTableName, rawRow =>
                {
                    // new Guid throws when the Pkey text is not a GUID, for example an empty
                    // string from a DBNull value.
                    var transformRow = DataSetUtil.FindByPkey(transformAgentGroupMembersTable, new Guid(rawRow["Pkey"].ToString()));
                    // Presence is checked on the transformed table because the raw table is
                    // already known not to have it.
                    if (transformRow != null && transformAgentGroupMembersTable.Columns.Contains("Presence"))
                    {
                        // only update the member when the agent that owns the membership exists.
                        if (transformedAgentTable != null)
                        {
                            // FKAgent is parsed the same way as Pkey, so a member whose agent key
                            // is not a GUID stops the loop with an exception.
                            var agent = DataSetUtil.FindByPkey(transformedAgentTable, new Guid(rawRow["FKAgent"].ToString()));
                            
                            // Members of agents missing from the transformed agent table keep
                            // whatever Presence value they were restored with.
                            if (agent != null)
                            {
                                // Presence is stored as the integer 1 or 0, not a bool;
                                // Convert.ToBoolean accepts values such as true, "True" or 1, and
                                // throws on DBNull.
                                transformRow["Presence"] = Convert.ToBoolean(rawRow["IsDefault"]) ? 1 : 0;
                            }
                        }
                    }
                });
            }
            else
            {
                // Logged when the backup already has Presence, lacks Pkey, has no member rows, or
                // either table is absent.
                Logger.Log(this, Level.Info, "Migration of Agent Group Member IsDefault to Presence not required.");
            }

            // Written in both branches, so it does not show whether any row actually changed.
            Logger.Log(this, Level.Info, "Completed Migrating Agent Group Member IsDefault to Presence.");
        }

        /// <summary>
        /// This method creates system variables used by SystemCall verb.
        /// </summary>
        /// <param name="aTransformedData">Transformed data</param>
        private static void CreateSystemCallVariables(DataSet aTransformedData)
        {
            // Create System Variable: EmployeeName            
            TransformUtil.CreateVariable(aTransformedData, "<<EmployeeName>>", VariableType.String, CategoryType.Call, "EmployeeName", "System",
                true, DateFormatType.MMDDYY, TimeFormatType.Military, true, false);

            // Create System Variable: EmployeeFirstName            
            TransformUtil.CreateVariable(aTransformedData, "<<EmployeeFirstName>>", VariableType.String, CategoryType.Call, "EmployeeFirstName", "System",
                true, DateFormatType.MMDDYY, TimeFormatType.Military, true, false);

            // Create System Variable: EmployeeLastName            
            TransformUtil.CreateVariable(aTransformedData, "<<EmployeeLastName>>", VariableType.String, CategoryType.Call, "EmployeeLastName", "System",
                true, DateFormatType.MMDDYY, TimeFormatType.Military, true, false);

            // Create System Variable: CreateNewCase            
            TransformUtil.CreateVariable(aTransformedData, "<<CreateNewCase>>", VariableType.Dictionary_String_String, CategoryType.Call, "CreateNewCaseDescription", "System",
                false, DateFormatType.MMDDYY, TimeFormatType.Military, true, false);
        }

        /// <summary>
        /// This method copies required data from Fax Media Server to Open Media Media Server
        /// </summary>
        /// <param name="rawData">Raw data</param>
        /// <param name="transformedData">Transformed data</param>
        private static void RenameFaxTablesAndColumnsToOpenMedia(DataSet rawData, DataSet transformedData)
        {
            // The fax node table is read from rawData only, so a backup without it skips the node
            // copy entirely.
            DataTable rawFaxNodeTable = rawData.Tables[cOldFaxNodeTableName];
            // An empty fax node table needs no copy, so the column removal and copy are skipped as
            // well.
            if (rawFaxNodeTable != null && rawFaxNodeTable.Rows.Count > 0)
            {

                //Remove deprecated columns from tblEnterpriseConfig_Node_MCCMediaServer_FaxMediaServer table if it exists in 
                //the tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer table in 8.0 SP4 backup, foreing key constraints 
                //will cause data deletions durinng a restore if these columns are not removed.  
                if (rawFaxNodeTable.Columns.Contains("FaxProvider"))
                {
                    // Columns are removed from the raw table itself. CopyToDataTable loads each
                    // row's ItemArray by position, so only the remaining columns line up with the
                    // open media table.
                    rawFaxNodeTable.Columns.Remove("FaxProvider");
                }

                // Each removal is guarded because older backups may lack some of these columns,
                // and Columns.Remove throws on an unknown name.
                if (rawFaxNodeTable.Columns.Contains("ActiveMailServers"))
                {
                    rawFaxNodeTable.Columns.Remove("ActiveMailServers");
                }

                // Audit client-id columns are dropped in the same way as the provider and mail
                // server columns above.
                if (rawFaxNodeTable.Columns.Contains("CreatedByClientId"))
                {
                    rawFaxNodeTable.Columns.Remove("CreatedByClientId");
                }

                // Last of the four node columns removed before the positional copy.
                if (rawFaxNodeTable.Columns.Contains("ModifiedByClientId"))
                {
                    rawFaxNodeTable.Columns.Remove("ModifiedByClientId");
                }

                // With no open media node table in the target schema, the trimmed raw table is
                // left as it is and nothing is copied.
                if (transformedData.Tables.Contains(cNewOpenMediaNodeTableName))
                {
                    //Lets copy Fax Media Server table (tblEnterpriseConfig_Node_MCCMediaServer_FaxMediaServer) to OpenMedia
                    //server table (tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer)
                    DataTable transformedOpenMediaNodeTable = transformedData.Tables[cNewOpenMediaNodeTableName];
                    // LoadOption.OverwriteChanges makes a raw row replace a transformed row with
                    // the same primary key; otherwise the row is added. For example, a fax node
                    // whose Pkey already exists in the open media table has its values
                    // overwritten.
                    rawFaxNodeTable.Select().AsEnumerable().CopyToDataTable(transformedOpenMediaNodeTable, LoadOption.OverwriteChanges);
                }

                
            }

            //Lets copy Fax Queue table to OpenMedia table 
            DataTable rawFaxQueueTable = rawData.Tables[cOldFaxQueueTableName];
            // The queue table follows the same pattern as the node table: guard on presence and
            // rows, trim columns, then copy by position.
            if (rawFaxQueueTable != null && rawFaxQueueTable.Rows.Count > 0)
            {

                //Remove deprecated columns from tblConfig_Attributes_Fax_Queue table if it exists in 
                //the tblEnterpriseConfig_Attributes_OpenMedia_Queue table in 8.0 SP4 backup, foreing key constraints 
                //will cause data deletions durinng a restore if these columns are not removed.  
                if (rawFaxQueueTable.Columns.Contains("EmailAddressForFaxReplies"))
                {
                    // Only this one column is removed before the queue copy, so the remaining raw
                    // fax queue columns must match the open media queue table's order.
                    rawFaxQueueTable.Columns.Remove("EmailAddressForFaxReplies");
                }

                // The copy happens only when the target schema defines the open media queue table.
                if (transformedData.Tables.Contains(cNewOpenMediaQueueTableName))
                {
                    //Copy data from old schema to new one.
                    DataTable transformedOpenMediaQueueTable = transformedData.Tables[cNewOpenMediaQueueTableName];
                    // Same OverwriteChanges semantics as the node copy: matching primary keys are
                    // replaced, others are appended.
                    rawFaxQueueTable.Select().AsEnumerable().CopyToDataTable(transformedOpenMediaQueueTable, LoadOption.OverwriteChanges);
                }
            }



            //Lets copy data from tblConfig_AgentGroup table
            DataTable rawAgentGroupTable = rawData.Tables[cAgentGroupTableName];
            // Looked up separately from the raw table because the value moves from IsEnabledForFax
            // in raw rows to IsEnabledForOpenMedia in transformed rows.
            DataTable transformedAgentGroupTable = transformedData.Tables[cAgentGroupTableName];
            
            // Each raw agent group whose Pkey also exists in the transformed table gets its fax
            // flag carried over. Groups that exist only on one side are left alone.
            DataSetUtil.ForEachRowInTable(rawData, cAgentGroupTableName, row =>
                                                      {
                                                          // The column check sits before the Guid parse, so
                                                          // backups without IsEnabledForFax never parse Pkeys
                                                          // in this loop.
                                                          if (row.Table.Columns.Contains("IsEnabledForFax"))
                                                          {
                                                              var rowKey = new Guid(row["Pkey"].ToString());
                                                              var transformedRow = DataSetUtil.FindByPkey(transformedAgentGroupTable, rowKey);
                                                              if (transformedRow != null && rawAgentGroupTable.Columns.Contains("IsEnabledForFax"))
                                                              {
                                                                  // The value is copied as is, including DBNull.
                                                                  transformedRow["IsEnabledForOpenMedia"] = row["IsEnabledForFax"];
                                                              }
                                                          }
                                                      });


            // The enterprise license count moves from LicenseMaxFax to LicenseMaxOpenMedia with
            // the same match-by-Pkey pattern.
            DataTable rawEnterpriseTable = rawData.Tables[cEnterpriseTableName];
            DataTable transformedEnterpriseTable = transformedData.Tables[cEnterpriseTableName];

            // Only enterprise rows present in both sets are updated.
            DataSetUtil.ForEachRowInTable(rawData, cEnterpriseTableName, row =>
                                                      {
                                                          if (row.Table.Columns.Contains("LicenseMaxFax"))
                                                          {
                                                              var rowKey = new Guid(row["Pkey"].ToString());
                                                              var transformedRow = DataSetUtil.FindByPkey(transformedEnterpriseTable, rowKey);
                                                              if (transformedRow != null && rawEnterpriseTable.Columns.Contains("LicenseMaxFax"))
                                                              {
                                                                  // A DBNull LicenseMaxFax is copied through
                                                                  // unchanged.
                                                                  transformedRow["LicenseMaxOpenMedia"] = row["LicenseMaxFax"];
                                                              }
                                                          }
                                                      });


            // Two workload media flags move from their fax names to their open media names.
            DataTable rawWorkloadMediaTable = rawData.Tables[cWorkloadMediaTableName];
            DataTable transformdWorkloadMediaTable = transformedData.Tables[cWorkloadMediaTableName];

            // Unlike the two loops above, this one parses Pkey for every row before checking the
            // columns, so a non-GUID Pkey throws even when neither fax column exists.
            DataSetUtil.ForEachRowInTable(rawData, cWorkloadMediaTableName, row =>
            {
                var rowKey = new Guid(row["Pkey"].ToString());
                var transformedRow = DataSetUtil.FindByPkey(transformdWorkloadMediaTable, rowKey);

                // Each flag is copied independently, so a backup with only one of the two fax
                // columns still migrates that one.
                if (row.Table.Columns.Contains("IsExcludedForFax") && transformedRow != null && rawWorkloadMediaTable.Columns.Contains("IsExcludedForFax"))
                {
                    transformedRow["IsExcludedForOpenMedia"] = (row as DataRow)["IsExcludedForFax"];
                }

                // The on-hold flag is carried over under the same conditions as the excluded flag.
                if (row.Table.Columns.Contains("IsOnHoldForFax") && transformedRow != null && rawWorkloadMediaTable.Columns.Contains("IsOnHoldForFax"))
                {
                    transformedRow["IsOnHoldForOpenMedia"] = (row as DataRow)["IsOnHoldForFax"];
                }
            });
        }

        /// <summary>
        /// Sets ShowOnAgentToaster from SendToScreenPop, but only for backups whose variables table
        /// lacks ShowOnAgentToaster; newer backups keep their own toaster values.
        /// </summary>
        private void UpdateShowOnAgentToaster(DataSet rawData, DataSet transformedData)
        {
            // VELREZO-26868 - Show On Agent Toaster value should equal the value in the old Screen Pop field.
            // But only if we are importing from a release that does not have these columns.

            string variablesKey = "tblConfig_VWM_Variables";
            // A backup without the variables table leaves the transformed variables untouched.
            if (rawData.Tables.Contains(variablesKey))
            {
                // Only the raw table's schema is inspected here; the rows that change are in
                // transformedData.
                var variablesTable = rawData.Tables[variablesKey];

                // This will mean we are upgrading from a release without the new ShowOnAgentToaster field.
                if (!variablesTable.Columns.Contains("ShowOnAgentToaster"))
                {
                    // Iterates transformed rows, which are expected to already have both columns
                    // in the 9.0 schema.
                    DataSetUtil.ForEachRowInTable(transformedData, variablesKey, variableRow =>
                        {
                            // A DBNull SendToScreenPop leaves ShowOnAgentToaster at whatever value
                            // the transformed row already has.
                            if (variableRow["SendToScreenPop"] != DBNull.Value)
                            {
                                variableRow["ShowOnAgentToaster"] = variableRow["SendToScreenPop"];
                            }
                        });
                }
            }
        }
        /// <summary>
        /// Guarantees a non-null Pkey in each listed security member table, since later steps and
        /// the restore look rows up by Pkey.
        /// </summary>
        private void UpdateSecurityListPkeys(DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Updating security table primary keys");
            // Tables missing from transformedData are skipped; rows that already have a Pkey keep
            // it, so running this twice changes nothing.
            CollectionUtil.ForEach(new[] 
                                          {
                                              "tblSecurity_DeviceList_AccountCodeGroup_Members",
                                              "tblSecurity_DeviceList_AgentGroup_Members",
                                              "tblSecurity_DeviceList_Division_Members",
                                              "tblSecurity_DeviceList_DNISGroup_Members",
                                              "tblSecurity_DeviceList_EmployeeGroup_Members",
                                              "tblSecurity_DeviceList_ExtensionDivision_Members",
                                              "tblSecurity_DeviceList_ExtensionGroup_Members",
                                              "tblSecurity_DeviceList_iQueueActionGroup_Members",
                                              "tblSecurity_DeviceList_iQueueVoiceCallBackQueueGroup_Members",
                                              "tblSecurity_DeviceList_iQueueWebCallbackQueueGroup_Members",
                                              "tblSecurity_DeviceList_QueueGroup_Members",
                                              "tblSecurity_DeviceList_Team_Members",
                                              "tblSecurity_DeviceList_TrunkGroup_Members",
                                              "tblSecurity_ProfileList_Members",
                                              "tblSecurity_SiteList_Members",
                                              "tblSecurity_UserList_Members",
                                              "tblSecurity_CardDesignList_Members",
                                              "tblSecurity_RealTimeMonitorList_Members",
                                              "tblSecurity_ReportList_Members",
                                          }, table =>
                                          {
                                              // Guards each name separately because a backup may
                                              // contain only some of these tables.
                                              if (transformedData.Tables.Contains(table))
                                              {
                                                  DataSetUtil.ForEachRowInTable(transformedData, table, row =>
                                                     {
                                                           // Only DBNull keys are replaced; each such row gets
                                                           // its own new Guid.
                                                           if (row["Pkey"] == DBNull.Value)
                                                               row["Pkey"] = Guid.NewGuid();
                                                     });
                                              }
                                          });
        }

        /// <summary>
        /// Moves LineURI and SipAddress from the old OCS employee table onto the matching
        /// tblConfig_Employee rows.
        /// </summary>
        private void MigrateEmployeeColumns(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Migrating Employee Columns from deprecated table");

            var colLineUri        = "LineURI";
            var colSipAddress     = "SipAddress";
            // Used without a null check, so the transformed set must contain tblConfig_Employee
            // for this step to run.
            var destinationTable = transformedData.Tables["tblConfig_Employee"];

            // A target schema lacking either column skips the migration silently, with no log
            // entry.
            if (destinationTable.Columns.Contains(colLineUri) && destinationTable.Columns.Contains(colSipAddress))
            {
                if (rawData.Tables.Contains("tblConfig_Attributes_OCS_Employee"))
                {
                    // Each OCS row points at its employee through FKEmployee, which is matched
                    // against the employee Pkey.
                    DataSetUtil.ForEachRowInTable(rawData, "tblConfig_Attributes_OCS_Employee", ocsRow =>
                        {
                            // DBNull is not null, so this check passes for empty keys and the Guid
                            // parse below then throws.
                            if (ocsRow["FKEmployee"] != null)
                            {
                                // OCS rows whose employee is absent from the transformed table are
                                // skipped without logging.
                                var employeeRow = DataSetUtil.FindByPkey(destinationTable, new Guid(ocsRow["FKEmployee"].ToString()));
                                if (employeeRow != null)
                                {
                                    // Starts empty so the log line shows an empty value when the
                                    // column is absent.
                                    var lineUri = String.Empty;
                                    //Copy "LineUri" from OCS table to employee.
                                    if (rawData.Tables["tblConfig_Attributes_OCS_Employee"].Columns.Contains(colLineUri))
                                    {
                                        // DBNull converts to an empty string here.
                                        lineUri = ocsRow[colLineUri].ToString();
                                        // Empty values never overwrite an employee's existing
                                        // LineURI.
                                        if (!String.IsNullOrEmpty(lineUri))
                                        {
                                            employeeRow[colLineUri] = lineUri;
                                        }
                                    }

                                    // Tracked separately from lineUri so each value is copied and
                                    // logged on its own.
                                    var sipAddress = String.Empty;
                                    //Copy "Sip Address" from OCS table to employee.
                                    if (rawData.Tables["tblConfig_Attributes_OCS_Employee"].Columns.Contains(colSipAddress))
                                    {
                                        // As with LineURI, DBNull becomes an empty string.
                                        sipAddress = ocsRow[colSipAddress].ToString();
                                        // An empty SipAddress leaves the employee's existing value
                                        // in place.
                                        if (!String.IsNullOrEmpty(sipAddress))
                                        {
                                            employeeRow[colSipAddress] = sipAddress;
                                        }
                                    }

                                    // Logs one line per migrated employee as "LastName,
                                    // FirstName"; the two values may be empty if nothing was
                                    // copied.
                                    Logger.Log(this, Level.Info, "Migrating Employee {0} -  Sip Address: [{1}] - Line Uri: [{2}] .",
                                                                                    string.Format("{0}, {1}", employeeRow["LastName"].ToString(), employeeRow["FirstName"].ToString()),
                                                                                    sipAddress,
                                                                                    lineUri);
                                }
                            }
                        });
                }
                else
                {
                    // Reached only when the target schema has both columns but the backup lacks
                    // the OCS table.
                    Logger.Log(this, Level.Info, "The backup does not contain the deprecated table. No columns to migrate.");
                }
            }
        }

        /// <summary>
        /// Ensures the DND reason code table has a row with Reporting "-1", adding one only when it
        /// is missing, so repeated runs never create duplicates.
        /// </summary>
        private void AddMissingDNDReasonCodes(DataSet aTransformedData)
        {
            Logger.Log(this, Level.Info, "Adding Missing DND Codes.");
            // Skipped when the target set has no DND reason code table.
            if (aTransformedData.Tables.Contains("tblConfig_DNDReasonCode"))
            {
                var DNDReasonCodeTable = aTransformedData.Tables["tblConfig_DNDReasonCode"];
                // Only presence is checked; an existing "-1" row keeps its name and other values.
                var externalDND = DataSetUtil.SelectByColumn(DNDReasonCodeTable, "Reporting", "-1").FirstOrDefault();

                if (externalDND == null)
                {
                    Logger.Log(this, Level.Info, "Adding External DND Code.");
                    // NewRow takes the table's schema and defaults, and only the fields below are
                    // set explicitly.
                    externalDND = DNDReasonCodeTable.NewRow();
                    externalDND["Pkey"] = Guid.NewGuid();
                    // The display name comes from the project's resources, not from the backup.
                    externalDND["Name"] = Properties.Resources.ExternalDND;
                    externalDND["Reporting"] = "-1";
                    // Creation and modification times use UTC and are taken from two separate
                    // clock reads.
                    externalDND["CreatedOn"] = DateTime.UtcNow;
                    externalDND["ModifiedOn"] = DateTime.UtcNow;
                    // Audit fields name the restorer as the creator of this generated row.
                    externalDND["ModifiedBy"] = "BackupRestorer";
                    externalDND["CreatedBy"] = "BackupRestorer";
                    // Rows.Add can throw if the table's constraints reject the new row, for
                    // example on a duplicate Pkey.
                    DNDReasonCodeTable.Rows.Add(externalDND);
                }
            }
        }

        /// <summary>
        /// Ensures the make-busy reason code table has rows with Reporting "-5" and "-6", adding
        /// each one independently only when it is missing.
        /// </summary>
        private void AddMissingMakeBusyCodes(DataSet aTransformedData)
        {
            Logger.Log(this, Level.Info, "Adding Missing Make Busy Codes.");
            // No Contains guard here, unlike the DND step, so the transformed set must include
            // this table.
            var makeBusyReasonCodeTable = aTransformedData.Tables["tblConfig_MakeBusyReasonCode"];
            var reportingKey = "Reporting";
            // The Reporting value is used as the lookup key for an existing code; only the first
            // match is used.
            DataRow externalBusyCode = DataSetUtil.SelectByColumn(makeBusyReasonCodeTable, reportingKey, "-5").FirstOrDefault();

            if (externalBusyCode == null)
            {
                Logger.Log(this, Level.Info, "Adding External Busy Code.");
                // The new row also sets Auto_Programmed and Last_Modified, which the DND table row
                // does not.
                externalBusyCode = makeBusyReasonCodeTable.NewRow();
                externalBusyCode["Pkey"] = Guid.NewGuid();
                externalBusyCode["Name"] = Properties.Resources.ExternalBusy;
                externalBusyCode[reportingKey] = "-5";
                // Generated codes are stored as not auto-programmed (0).
                externalBusyCode["Auto_Programmed"] = 0;
                externalBusyCode["Last_Modified"] = DateTime.UtcNow;
                externalBusyCode["CreatedOn"] = DateTime.UtcNow;
                externalBusyCode["ModifiedOn"] = DateTime.UtcNow;
                externalBusyCode["ModifiedBy"] = "BackupRestorer";
                externalBusyCode["CreatedBy"] = "BackupRestorer";
                // Added before the "-6" lookup; the two keys differ, so the new row does not
                // affect that search.
                makeBusyReasonCodeTable.Rows.Add(externalBusyCode);
            }

            // Checked on its own, so a backup that already has "-5" still gets "-6" if it is
            // missing.
            DataRow externalBusyInCallCode = DataSetUtil.SelectByColumn(makeBusyReasonCodeTable, reportingKey, "-6").FirstOrDefault();
            if (externalBusyInCallCode == null)
            {
                Logger.Log(this, Level.Info, "Adding External Busy In Call Code.");
                externalBusyInCallCode = makeBusyReasonCodeTable.NewRow();
                externalBusyInCallCode["Pkey"] = Guid.NewGuid();
                externalBusyInCallCode["Name"] = Properties.Resources.ExternalBusyInCall;
                externalBusyInCallCode[reportingKey] = "-6";
                externalBusyInCallCode["Auto_Programmed"] = 0;
                externalBusyInCallCode["Last_Modified"] = DateTime.UtcNow;
                externalBusyInCallCode["CreatedOn"] = DateTime.UtcNow;
                externalBusyInCallCode["ModifiedOn"] = DateTime.UtcNow;
                externalBusyInCallCode["ModifiedBy"] = "BackupRestorer";
                externalBusyInCallCode["CreatedBy"] = "BackupRestorer";
                makeBusyReasonCodeTable.Rows.Add(externalBusyInCallCode);
            }
        }

        /// <summary>
        /// Returns the length of the longest string in columnName across the table's rows, or 0
        /// when the table or column is absent. For example, values "1001", "25" and DBNull give 4,
        /// since DBNull converts to an empty string.
        /// </summary>
        private Int32 GetMaximumDiableDigitsFor(string tableName, string columnName, DataSet rawData, string nodeKey)
        {
            Int32 maxDialableDigits = 0;
            Logger.Log(this, Level.Info, "Getting maximum digits for {0} column for table {1}", columnName, tableName);
            // Both the table and the column must exist in rawData; otherwise the result stays 0.
            if (rawData.Tables.Contains(tableName) && rawData.Tables[tableName].Columns.Contains(columnName))
            {
                DataSetUtil.ForEachRowInTable(rawData, tableName, (row) =>
                                                      {
                                                          string rowNodeKey = "";
                                                          // Tables without FKNode leave rowNodeKey empty, so
                                                          // with a non-empty nodeKey none of their rows match
                                                          // and the result is 0.
                                                          if (rawData.Tables[tableName].Columns.Contains("FKNode"))
                                                          {
                                                              rowNodeKey = row["FKNode"].ToString();
                                                          }
                                                          // rowNodeKey is compared with nodeKey as text, so
                                                          // the node key must be formatted the same way in
                                                          // both columns.
                                                          if (CollectionUtil.IsNullOrEmpty(nodeKey) || rowNodeKey.Equals(nodeKey))
                                                          {
                                                              String DialableDigits = row[columnName].ToString();
                                                              // Only string length is measured, not numeric value;
                                                              // "0099" counts as 4 digits.
                                                              maxDialableDigits = Math.Max(DialableDigits.Length, maxDialableDigits);
                                                          }
                                                      });
            }

            return maxDialableDigits;
        }

        /// <summary>
        /// For each raw media server node of type "23" or "16", sets MinimumDigits on the matching
        /// transformed node to one more than the longest relevant dialable string in the backup.
        /// </summary>
        private void UpdateMinDigitsToDialLocally(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Updating minimum digits to dial locally for media servers");
            // Shared across iterations but reset to 0 at the start of each matching branch, so one
            // node's result never leaks into the next.
            Int32 maxDialableDigits = 0;
            DataSetUtil.ForEachRowInTable(rawData, cMediaServerTable, nodeRow =>
            {
                // The node type is compared as text, so only rows whose FKNodeType converts
                // exactly to "23" or "16" are updated.
                String NodeTypeID = nodeRow["FKNodeType"].ToString();
                // Keyed by "PKey", and the same text filters child tables by FKNode in
                // GetMaximumDiableDigitsFor.
                var nodeKey = nodeRow["PKey"].ToString();

                // Found before the type check, so non-GUID keys throw even for node types that are
                // not updated.
                var destinationNode = DataSetUtil.FindByPkey(transformedData.Tables[cMediaServerTable], new Guid(nodeKey));

                // For type "23", employee LineURI values are measured across all employees without
                // a node filter, while queue Dialable values are limited to this node.
                if (NodeTypeID.Equals("23"))
                {

                    //1. if in old DBSync dial rule structure retrieve from the highest dialable value configuration in Employees or Queues
                    maxDialableDigits = 0;
                    // Passing an empty node key makes the employee lookup count every employee row
                    // rather than only this node's.
                    maxDialableDigits = GetMaximumDiableDigitsFor("tblConfig_Employee", "LineURI", rawData, "");
                    // Math.Max keeps the larger of the employee and queue lengths.
                    maxDialableDigits = Math.Max(GetMaximumDiableDigitsFor("tblConfig_Queue", "Dialable", rawData, nodeKey), maxDialableDigits);

                    // Worked example: longest LineURI 4 characters and longest queue Dialable 5
                    // give MinimumDigits 6. With no data at all the value is 1.
                    destinationNode["MinimumDigits"] = (maxDialableDigits + 1);
                }

                //2. if in old DBSync dial rule structure retrieve from the highest dialable value configuration in Agents, Queues or Extensions
                if (NodeTypeID.Equals("16"))
                {
                    // For type "16", agent and extension Reporting values and queue Dialable
                    // values, all filtered to this node, feed the maximum.
                    maxDialableDigits = 0;
                    maxDialableDigits = Math.Max(GetMaximumDiableDigitsFor(cAgentTableName, "Reporting", rawData, nodeKey), maxDialableDigits);
                    maxDialableDigits = Math.Max(GetMaximumDiableDigitsFor("tblConfig_Queue", "Dialable", rawData, nodeKey), maxDialableDigits);
                    maxDialableDigits = Math.Max(GetMaximumDiableDigitsFor("tblConfig_Extension", "Reporting", rawData, nodeKey), maxDialableDigits);

                    // One more than the longest of the three; for example, lengths 3, 4 and 4 give
                    // 5.
                    destinationNode["MinimumDigits"] = (maxDialableDigits + 1);
                }
            });
        }

        /// <summary>
        /// Adds two open media system variables, a string property bag and a queue destination, in
        /// the OpenMedia category.
        /// </summary>
        private static void CreateOpenMediaVariable(DataSet transformedData)
        {
            // Create System Variable: OpenMediaPropertyBag
            unchecked
            {
                // Uses the same date, time and flag arguments as the SystemCall variables, but
                // with the OpenMedia category and group.
                TransformUtil.CreateVariable(transformedData, "<<OpenMediaPropertyBag>>", VariableType.String, CategoryType.OpenMedia, "OpenMediaPropertyBag", "OpenMedia",
                    true, DateFormatType.MMDDYY, TimeFormatType.Military, true, false);
            }

            // Create System Variable: OpenMediaDestinationQueue
            unchecked
            {
                // Same arguments except for VariableType.Queue.
                TransformUtil.CreateVariable(transformedData, "<<OpenMediaDestinationQueue>>", VariableType.Queue, CategoryType.OpenMedia, "OpenMediaDestinationQueue", "OpenMedia",
                    true, DateFormatType.MMDDYY, TimeFormatType.Military, true, false);
            }
        }

        /// <summary>
        /// Skipped when the node table is absent; otherwise every row whose type is not a defined
        /// NodeTypes value is deleted.
        /// </summary>
        private void RemoveDeprecatedNodes(DataSet transformedData)
        {
            if (transformedData.Tables.Contains(cMediaServerTable))
            {
                // ToList materialises the matches before any Delete, so the table is not changed
                // while it is still being enumerated.
                transformedData.Tables[cMediaServerTable].AsEnumerable().Where(NodeTypeIsDeprecated).ToList().ForEach(DeleteNodeRow);
            }
        }

        /// <summary>
        /// Removes memberships of the four iQueue reports from security report lists in the
        /// transformed data.
        /// </summary>
        private void RemoveiQueueFromSecurityReportLists(DataSet transformedData)
        {
            // The local name and the literal in the next lookup refer to the same table.
            var SecurityReportListMemberTable = "tblSecurity_ReportList_Members";
            if (transformedData.Tables.Contains(SecurityReportListMemberTable))
            {
                // Rows are collected first, then deleted, for the same reason as in
                // RemoveDeprecatedNodes.
                transformedData.Tables["tblSecurity_ReportList_Members"].AsEnumerable().Where(row => IsIQueueReport(row)).ToList().ForEach(DeleteRow);
            }
        }

        /// <summary>
        /// True only when FKReport parses as an int equal to one of the four KnownObject iQueue
        /// report ids.
        /// </summary>
        private static bool IsIQueueReport(DataRow row)
        {
            bool isIqueueReport = false;

            // The ids come from the KnownObject enum cast to int and are rebuilt for each row
            // checked.
            var iqueueReportIds = new[]
            {
                (int)KnownObject.iQueueCallActivityDetail,
                (int)KnownObject.iQueueCallActivityDetail_Template,
                (int)KnownObject.iQueueCallActivitySummary,
                (int)KnownObject.iQueueCallActivitySummary_Template
            };

            var reportId = 0;
            // A non-numeric or DBNull FKReport fails TryParse and the row is kept.
            if (int.TryParse(row["FKReport"].ToString(), out reportId) && iqueueReportIds.Contains(reportId))
            {
                    isIqueueReport = true;
            }

            return isIqueueReport;
        }

        /// <summary>
        /// Treats a node type as deprecated unless FKNodeType parses as an int that is a defined
        /// NodeTypes value, so DBNull or non-numeric types count as deprecated and are deleted.
        /// </summary>
        private static bool NodeTypeIsDeprecated(DataRow row)
        {
            bool deprecated = true;
            int nodeTypeIntValue = 0;
            // TryParse fails on an empty string from DBNull, leaving deprecated set to true.
            if (Int32.TryParse(row["FKNodeType"].ToString(), out nodeTypeIntValue))
            {
                // Enum.IsDefined checks exact membership, so any number not declared in NodeTypes
                // is treated as deprecated.
                if (Enum.IsDefined(typeof(NodeTypes), nodeTypeIntValue))
                {
                    deprecated = false;
                }
            }

            return deprecated;
        }

        private void DeleteRow(DataRow row)
        {
            // DataRow.Delete removes a newly added row at once and marks a loaded row as Deleted
            // until changes are accepted.
            row.Delete();
        }

        private void DeleteNodeRow(DataRow row)
        {
            // Name and NodeId are read before Delete, because a deleted row's current values can
            // no longer be read.
            Logger.Log(this, Level.Info, "Deleteing Media server Name: {0} ID:{1}. This type of media server is no longer supported.", row["Name"].ToString(), row["NodeId"].ToString());
            row.Delete();
        }

        /// <summary>
        /// Method to update the SMS Timeout value if it is less than the minimum value allowed in 9.0.0.
        /// </summary>
        /// <param name="aTransFormedData">DataSet having transformed data</param>
        private void UpdateSMSTimeoutToValidMiniumumValue(DataSet aTransFormedData)
        {
            // Runs only when the SMS node table exists, has the SessionIdleTimer column, and has
            // at least one row.
            if (aTransFormedData.Tables.Contains(cSmsMediaServerNodeTable) && aTransFormedData.Tables[cSmsMediaServerNodeTable].Columns.Contains("SessionIdleTimer") && aTransFormedData.Tables[cSmsMediaServerNodeTable].Rows.Count > 0)
            {
                // Fix for VELREZO 22440 - Setting the incoming SMS Session timer to a valid amount instead of defaulting to 1 second.
                aTransFormedData.Tables[cSmsMediaServerNodeTable].AsEnumerable().ToList().ForEach(row =>
                                                                                                    {
                                                                                                        // DBNull timers are left unset rather than raised.
                                                                                                        if (row["SessionIdleTimer"] != DBNull.Value)
                                                                                                        {
                                                                                                            int sessionTimeIdle = 0;
                                                                                                            // Values below 5 are raised to 5, so 1 becomes 5
                                                                                                            // while 5 and 30 stay as they are. A non-numeric
                                                                                                            // value fails TryParse and is left alone.
                                                                                                            if (Int32.TryParse(row["SessionIdleTimer"].ToString(), out sessionTimeIdle) && sessionTimeIdle < 5)
                                                                                                            {
                                                                                                                row["SessionIdleTimer"] = 5;
                                                                                                            }
                                                                                                        }
                                                                                                    });
            }
        }
    }
}
