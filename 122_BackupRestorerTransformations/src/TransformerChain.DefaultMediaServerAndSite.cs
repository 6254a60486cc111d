/*
 * Fills in and repairs default configuration rows in a restored backup DataSet, working on its
 * DataTables in memory. CreateDefaultBusinessObjects calls the default creators in a fixed order.
 * The creators shown here each add a row only when their table is present and still empty, so data
 * that came with the backup is kept. Several of them read the first site and first computer rows,
 * so those rows must exist before the media server and wallboarder defaults are built. Other
 * helpers patch existing rows: they point media servers at a computer, fill the enterprise's
 * default security role and site, and refresh the area-code lookup table. The creators log
 * failures at Fatal and rethrow, so the exception still reaches the caller.
 */
using jaltaRen.Application.Data;
using jaltaRen.BAL;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.EnterpriseServices.Applications;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using NodeTypes = jaltaRen.BAL.NodeTypes;
using BackupRestorer.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace BackupRestorer.Transformations
{
    public partial class TransformerChain : IDataTransformer
    {
        /// <summary>
        /// Overwrites FKComputerName on each media server row that ForEachRowInTable visits,
        /// whatever value it held before. AssignMediaServerToComputerIfNotAny, by contrast, fills
        /// only blank references.
        /// </summary>
        private void AssignAllMediaServersToComputer(DataSet dataSet, Guid computerId)
        {
            Logger.Log(this, Level.Info, "Assigning all media servers to pacified computer");
            dataSet.ForEachRowInTable(mMediaServerTable, mediaServerRow =>
            {
                mediaServerRow["FKComputerName"] = computerId;
            });
        }

        /// <summary>
        /// Returns the primary key of the computer row whose ComputerIP equals
        /// Common.EnterpriseIPAddress. The loop has no break, so if several rows match, the last
        /// one visited wins. When nothing matches, Guid.Empty is returned and only an Info message
        /// is logged, so callers must check for Guid.Empty themselves.
        /// </summary>
        private Guid GetEnterpriseComputerId(DataSet dataSet)
        {
            Guid computerId = Guid.Empty;
            dataSet.ForEachRowInTable(mComputerTable, row =>
            {
                if ((string)row["ComputerIP"] == Common.EnterpriseIPAddress)
                {
                    computerId = (Guid)row[mPkey];
                }
            });
            if (computerId == Guid.Empty)
            {
                Logger.Log(this, Level.Info, "GetEnterpriseComputerId() - Backup doesn't contain computer with the same IP as Enterprise.");
            }
            return computerId;
        }

        /// <summary>
        /// Sets FKComputerName to the given id only on media server rows with no computer yet, and
        /// logs each row it assigns. A row that already points at another computer is left alone.
        /// </summary>
        private void AssignMediaServerToComputerIfNotAny(DataSet dataSet, Guid computerId)
        {
            dataSet.ForEachRowInTable(mMediaServerTable, row =>
            {
                // ToString turns a DBNull column into an empty string, so a null reference reaches
                // the IsNullOrEmpty check as empty text rather than failing the check.
                if (row["FKComputerName"].ToString().IsNullOrEmpty())
                {
                    row["FKComputerName"] = computerId;
                    Logger.Log(this, Level.Info, "Assigning media server {0} to computer {1}.", row[mPkey], computerId);
                }
            });
        }

        /// <summary>
        /// Becasue the area codes in Ontario and Quebec and British Columbia just changed, we need to update default data.
        /// </summary>
        /// <param name="dataSet"></param>
        private static void UpdateNewANIInformation(DataSet dataSet)
        {
            // Maps three-digit area-code text to the region name that is written into the mName
            // column of matching ANI rows.
            Dictionary<string, string> updatedLocation = new Dictionary<string, string>
                {
                    {"226", "Southwestern Ontario"},
                    {"236", "British Columbia (Vancouver/Fraser Valley)"},
                    {"249", "Northeastern and Central Ontario"},
                    {"343", "Eastern Ontario"},
                    {"365", "Ontario (GTA)"},
                    {"437","Toronto, Ontario"},
                    {"438","Quebec (Montreal Island)"},
                    {"431","Manitoba"},
                    {"548", "Southeastern Ontario"},
                    {"579", "Quebec (off-island Montreal)"},
                    {"581", "Eastern Quebec"},
                    {"639","Saskatchewan"},
                    {"873", "Central and Western Quebec"}
                };

            // When the backup has no tblConfig_ANI table, the method does nothing.
            if (dataSet.Tables.Contains("tblConfig_ANI"))
            {
                DataTable source = dataSet.Tables["tblConfig_ANI"];
                // First pass: renames existing rows whose ANI text is one of the keys. Deleted
                // rows are filtered out because reading a field of a deleted DataRow throws
                // DeletedRowInaccessibleException. For example, a row with ANI "226" gets its name
                // replaced by the mapped region, and a row whose ANI is not a key keeps its name.
                source.AsEnumerable().Where(r => r.RowState != DataRowState.Deleted).ForEach(row =>
                {
                    if (updatedLocation.Keys.Contains(row[AddressInformation.Properties.ANI.FieldName].ToString()))
                    {
                        row[mName] = updatedLocation[row[AddressInformation.Properties.ANI.FieldName].ToString()];
                    }
                });

                // Second pass: picks the entries for which no live row has an ANI column equal to
                // either the entry's key or its region name. ToList completes all the All checks
                // over the table before any row is added. Without it, the table's rows would
                // change while they are still being enumerated. For example, an existing row with
                // ANI "226" causes that entry to be skipped, while a code with no row is added.
                foreach (KeyValuePair<string, string> keyValuePair in updatedLocation.Where(keyValuePair => source.AsEnumerable().Where(row => row.RowState != DataRowState.Deleted).All(row =>
                {
                    if (keyValuePair.Key == row[AddressInformation.Properties.ANI.FieldName].ToString() ||
                        keyValuePair.Value == row[AddressInformation.Properties.ANI.FieldName].ToString())
                    {
                        return false;
                    }
                    return true;
                })).ToList())
                {
                    // Each added row gets a new Guid key, the area code, the region name and a
                    // local-time Last_Modified from DateTime.Now.
                    DataRow draftRow = dataSet.Tables["tblConfig_ANI"].NewRow();
                    draftRow[mPkey] = Guid.NewGuid();
                    draftRow["ANI"] = keyValuePair.Key;
                    draftRow[mName] = keyValuePair.Value;
                    draftRow["Last_Modified"] = DateTime.Now;
                    dataSet.Tables["tblConfig_ANI"].Rows.Add(draftRow);
                }
            }
        }

        /// <summary>
        /// For each enterprise row whose MisyncFKDefaultSecurityRole is null, stores the first key
        /// value of the security role row with RoleType EnterpriseAdmin. Rows that already have a
        /// role are not changed. When no such role row exists, the column stays null. The lookup is
        /// repeated for every enterprise row.
        /// </summary>
        private static void SetDefaultSecurityRole(DataSet dataSet)
        {
            dataSet.ForEachRowInTable(EnterpriseTable, row =>
            {
                DataRow securityRoleRow = dataSet.Tables[mSecurityRoleTable].SelectSingle("RoleType", (int)SecurityRoleType.EnterpriseAdmin);
                if (row.IsNull("MisyncFKDefaultSecurityRole") && securityRoleRow != null)
                {
                    row["MisyncFKDefaultSecurityRole"] = securityRoleRow.GetPrimaryKey().Cast<object>().First();
                }
            });
        }

        /// <summary>
        /// Same pattern as SetDefaultSecurityRole, using the first row of the site table. An empty
        /// site table gives null from FirstOrDefault, so the column stays null. If this runs before
        /// any site row exists, nothing is filled.
        /// </summary>
        private static void SetDefaultSite(DataSet dataSet)
        {
            dataSet.ForEachRowInTable(EnterpriseTable, row =>
            {
                DataRow siteRow = dataSet.Tables[mSiteTable].Rows.Cast<DataRow>().FirstOrDefault();
                if (row.IsNull("MisyncFKDefaultSite") && siteRow != null)
                {
                    row["MisyncFKDefaultSite"] = siteRow.GetPrimaryKey().Cast<object>().First();
                }
            });
        }

        /// <summary>
        /// The order matters. CreateDefaultSite reads the first enterprise row and the first
        /// computer row. The media server and wallboarder creators read the first site and computer
        /// rows. So the enterprise and local computer entries come before the site, and the site
        /// comes before those two creators.
        /// </summary>
        private void CreateDefaultBusinessObjects(DataSet aTransformedData)
        {
            CreateDefaultEnterprise(aTransformedData);
            CreateEntryForLocalComputer(aTransformedData);
            CreateDefaultSite(aTransformedData);
            CreateGlobalCallbackProperties(aTransformedData);
            CreateDefaultMediaServer(aTransformedData);
            CreateIvrMediaSeverIfNeededSetDefaults(aTransformedData);
            CreateDefaultWallboarderService(aTransformedData);
        }

        private static void CreateDefaultWallboarderService(DataSet aTransformedData)
        {
            // Five independent sections: service, sign group, message, sign and plan. Each is
            // guarded by its table being present and empty. Sign and plan read the first sign
            // group row, and plan reads the first message row, so those tables are filled earlier
            // in the method.
            try
            {
                //Create service
                if (aTransformedData.Tables.Contains(mWallboarderServiceTable))
                {
                    DataTable tblWallboarder_Service = aTransformedData.Tables[mWallboarderServiceTable];
                    DataRow tblWallboarder_ServiceRow = tblWallboarder_Service.Rows.Cast<DataRow>().FirstOrDefault();

                    // Runs only when the service table has no rows. Any existing row, whatever its
                    // content, is left as it is.
                    if (tblWallboarder_ServiceRow == null)
                    {
                        tblWallboarder_ServiceRow = tblWallboarder_Service.NewRow();

                        // FirstOrDefault on an empty site or computer table returns null, and
                        // indexing it throws NullReferenceException. The catch below logs that at
                        // Fatal and rethrows, so a site row and a computer row must already exist.
                        tblWallboarder_ServiceRow["FKSite"] = aTransformedData.Tables[mSiteTable].Rows.Cast<DataRow>().FirstOrDefault()[Sites.Properties.ID.FieldName];
                        tblWallboarder_ServiceRow["FKComputerName"] = aTransformedData.Tables[mComputerTable].Rows.Cast<DataRow>().FirstOrDefault()[Computer.Properties.ID.FieldName];
                        tblWallboarder_ServiceRow["DateAssigned"] = DateTime.UtcNow;
                        tblWallboarder_ServiceRow["PriorityMessageActive"] = (int)PriorityMessageStatus.Off;
                        tblWallboarder_ServiceRow["FKPriorityMessage"] = DBNull.Value;
                        tblWallboarder_ServiceRow["PriorityMessageBeep"] = (int)PriorityMessageBeepStatus.None;
                        tblWallboarder_ServiceRow["CountDown"] = 300;
                        tblWallboarder_Service.Rows.Add(tblWallboarder_ServiceRow);
                    }
                }

                //Create Sign Group
                if (aTransformedData.Tables.Contains(mWallboarderSignGroupTable))
                {
                    DataTable tblWallboarder_SignGroup = aTransformedData.Tables[mWallboarderSignGroupTable];
                    DataRow tblWallboarder_signGroupRow = tblWallboarder_SignGroup.Rows.Cast<DataRow>().FirstOrDefault();

                    if (tblWallboarder_signGroupRow == null)
                    {
                        tblWallboarder_signGroupRow = tblWallboarder_SignGroup.NewRow();

                        // The generated key of the sign group row is what the sign and plan rows
                        // later pick up through First()[mPkey].
                        tblWallboarder_signGroupRow[mPkey] = Guid.NewGuid();
                        tblWallboarder_signGroupRow[mName] = Properties.Resources.DefaultSignGroupName;
                        tblWallboarder_signGroupRow["SecondsToUpdateWallsigns"] = 0;
                        tblWallboarder_signGroupRow["FKSite"] = aTransformedData.Tables[mSiteTable].Rows.Cast<DataRow>().FirstOrDefault()[Sites.Properties.ID.FieldName];

                        tblWallboarder_signGroupRow["FullRefreshAllWallSigns"] = 300;
                        tblWallboarder_signGroupRow["FullRefreshAllACDVariables"] = 60;
                        tblWallboarder_signGroupRow["AllTransSingleSign"] = 0;
                        tblWallboarder_signGroupRow["VariableUpdatesToSingleSign"] = 0;
                        tblWallboarder_signGroupRow["MinQuietTimeBetweenAnyUpdateToWallboarder"] = 0;
                        tblWallboarder_signGroupRow["MinDisplayTimeForAMessage"] = 0;
                        tblWallboarder_signGroupRow["MinQuietTimeAfterBeepIsSent"] = 3;

                        tblWallboarder_SignGroup.Rows.Add(tblWallboarder_signGroupRow);
                    }
                }

                //Create Message
                if (aTransformedData.Tables.Contains(mWallboarderMessageTable))
                {
                    DataTable tblWallboarder_Message = aTransformedData.Tables[mWallboarderMessageTable];
                    DataRow tblWallboarder_MessageRow = tblWallboarder_Message.Rows.Cast<DataRow>().FirstOrDefault();

                    if (tblWallboarder_MessageRow == null)
                    {
                        tblWallboarder_MessageRow = tblWallboarder_Message.NewRow();
                        // The message row's generated key becomes the plan's FKElseMessage further
                        // down.
                        tblWallboarder_MessageRow[mPkey] = Guid.NewGuid();
                        tblWallboarder_MessageRow[mName] = Properties.Resources.DefaultMessage;
                        tblWallboarder_MessageRow["FKSite"] = aTransformedData.Tables[mSiteTable].Rows.Cast<DataRow>().FirstOrDefault()[Sites.Properties.ID.FieldName];
                        tblWallboarder_MessageRow["MessageContents"] = Properties.Resources.DefaultMessageContents;
                        tblWallboarder_Message.Rows.Add(tblWallboarder_MessageRow);
                    }
                }

                //Create Sign
                if (aTransformedData.Tables.Contains(mWallboarderSignTable))
                {
                    DataTable tblWallboarder_Sign = aTransformedData.Tables[mWallboarderSignTable];
                    DataRow tblWallboarder_SignRow = tblWallboarder_Sign.Rows.Cast<DataRow>().FirstOrDefault();

                    if (tblWallboarder_SignRow == null)
                    {
                        tblWallboarder_SignRow = tblWallboarder_Sign.NewRow();
                        tblWallboarder_SignRow[mPkey] = Guid.NewGuid();
                        tblWallboarder_SignRow[mName] = Properties.Resources.DefaultSign;
                        tblWallboarder_SignRow["Address"] = 0;
                        tblWallboarder_SignRow["Connectivity"] = "COM;1;9600;8;N;1;";
                        tblWallboarder_SignRow["FKSignMemory"] = (int)SignMemoryType.EPROM;
                        // First rather than FirstOrDefault fits because, with the sign group table
                        // present, the sign group section above has made sure it holds at least
                        // one row.
                        tblWallboarder_SignRow["FKSignGroup"] = aTransformedData.Tables[mWallboarderSignGroupTable].Rows.Cast<DataRow>().First()[mPkey];
                        tblWallboarder_SignRow["ComportsOK"] = 1;
                        tblWallboarder_SignRow["ComportString"] = "COM;1;9600;8;N;1;";
                        tblWallboarder_SignRow["ResetSignNoRespondMidnight"] = 0;
                        tblWallboarder_Sign.Rows.Add(tblWallboarder_SignRow);
                    }
                }

                //Create Plan
                if (aTransformedData.Tables.Contains(mWallboarderPlanTable))
                {
                    DataTable tblWallboarder_Plan = aTransformedData.Tables[mWallboarderPlanTable];
                    DataRow tblWallboarder_PlanRow = tblWallboarder_Plan.Rows.Cast<DataRow>().FirstOrDefault();

                    if (tblWallboarder_PlanRow == null)
                    {
                        tblWallboarder_PlanRow = tblWallboarder_Plan.NewRow();
                        tblWallboarder_PlanRow[mPkey] = Guid.NewGuid();
                        tblWallboarder_PlanRow[mName] = Properties.Resources.DefaultSignPlan;

                        tblWallboarder_PlanRow["Decision1Active"] = 0;
                        tblWallboarder_PlanRow["Decision1Threshold"] = 0;
                        tblWallboarder_PlanRow["Decision1Beep"] = 0;

                        tblWallboarder_PlanRow["Decision2Active"] = 0;
                        tblWallboarder_PlanRow["Decision2Threshold"] = 0;
                        tblWallboarder_PlanRow["Decision2Beep"] = 0;

                        tblWallboarder_PlanRow["Decision3Active"] = 0;
                        tblWallboarder_PlanRow["Decision3Threshold"] = 0;
                        tblWallboarder_PlanRow["Decision3Beep"] = 0;

                        tblWallboarder_PlanRow["Decision4Active"] = 0;
                        tblWallboarder_PlanRow["Decision4Threshold"] = 0;
                        tblWallboarder_PlanRow["Decision4Beep"] = 0;

                        // Links the plan to the first message row, either the backup's own message
                        // or the default created above.
                        tblWallboarder_PlanRow["FKElseMessage"] = aTransformedData.Tables[mWallboarderMessageTable].Rows.Cast<DataRow>().First()[mPkey];
                        tblWallboarder_PlanRow["ElseMessageBeep"] = 0;
                        tblWallboarder_PlanRow["FKSite"] = aTransformedData.Tables[mSiteTable].Rows.Cast<DataRow>().FirstOrDefault()[Sites.Properties.ID.FieldName];
                        // Business hours point at a fixed schedule id constant from
                        // Version7_0Transformer, not at a row created in this method.
                        tblWallboarder_PlanRow["FKBusinessHours"] = Version7_0Transformer.cDefaultSchedule247Id;
                        tblWallboarder_PlanRow["FKSignGroup"] = aTransformedData.Tables[mWallboarderSignGroupTable].Rows.Cast<DataRow>().First()[mPkey];
                        tblWallboarder_PlanRow["ScheduledMessage1Active"] = 0;
                        tblWallboarder_PlanRow["ScheduledMessage2Active"] = 0;
                        tblWallboarder_PlanRow["ScheduledMessage3Active"] = 0;
                        tblWallboarder_Plan.Rows.Add(tblWallboarder_PlanRow);
                    }
                }
            }
            catch (Exception eX)
            {
                // A bare throw rethrows with the original stack trace after the Fatal log entry.
                Logger.Log(Level.Fatal, "Exception caught while attempting to create default wallboarder service: {0}", eX);
                throw;
            }
        }

        /// <summary>
        /// Creates one default voice media server, and its related rows, only when the licenses
        /// allow it and the media server table is present and empty. It returns early, creating
        /// nothing, when any SIP media server license exists or when the license is MCC-only or
        /// IVR-only.
        /// </summary>
        private static void CreateDefaultMediaServer(DataSet aTransformedData)
        {
            try
            {
                LicenseInformation licenseInformation = TransformUtil.GetLicenseInformation();

                if (licenseInformation.TotalSIPMediaServerLicenses > 0)
                {
                    Logger.Log(Level.Info, "An offboard ACD license has been detected.  No default ICP3300 shall be created.");
                    return;
                }

                if (licenseInformation.IsMccOnly)
                {
                    Logger.Log(Level.Info, "A stand alone Multimedia Contact Center license has been detected.  No default ICP3300 shall be created.");
                    return;
                }

                if (licenseInformation.IsIvrOnly)
                {
                    Logger.Log(Level.Info, "A stand alone IVR Contact Center license has been detected.  No default ICP3300 shall be created.");
                    return;
                }

                // Both ids are made before any row exists so the rows can refer to each other.
                // NICPNodeID is the node's key and the attribute row's FKNode. IncomingCallWF is
                // stored as text in AgentGreetingWorkflowRefID and passed to CreateDefaultWorkflow
                // as mediaServerKey.
                Guid NICPNodeID = Guid.NewGuid();
                Guid IncomingCallWF = Guid.NewGuid();

                if (aTransformedData.Tables.Contains(mMediaServerTable))
                {
                    DataTable tblEnterpriseConfig_Node = aTransformedData.Tables[mMediaServerTable];
                    DataRow tblEnterpriseConfig_NodeRow = tblEnterpriseConfig_Node.Rows.Cast<DataRow>().FirstOrDefault();
                    if (tblEnterpriseConfig_NodeRow == null)
                    {
                        tblEnterpriseConfig_NodeRow = tblEnterpriseConfig_Node.NewRow();
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.ID.FieldName] = NICPNodeID;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.Name.FieldName] = "3300 ICP";
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.MediaServerType.FieldName] = NodeTypes.ICP3300;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.MediaServerFunctionType.FieldName] = MediaServerFunction.Agents;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.DataAlarmTimeOutMinutes.FieldName] = 5;
                        // The license count decides the flag. For example, 0 call accounting
                        // licenses gives false, and 2 gives true.
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.IsLicensedForCallAccounting.FieldName] = TransformUtil.GetLicenseInformation().TotalCallAccountingMediaServerLicenses>0;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.IsLicensedForVoice.FieldName] = true;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.AuditHoldingCalls.FieldName] = AuditTimeType.Min5;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.AuditPrimeLineCalls.FieldName] = AuditTimeType.Minutes7;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.AuditSecondaryCalls.FieldName] = AuditTimeType.Min5;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.NodeID.FieldName] = 1;
                        tblEnterpriseConfig_NodeRow["FKNodeType"] = (int)NodeTypes.ICP3300;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.IPPort.FieldName] = 0;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.SiteRefId.FieldName] = aTransformedData.Tables[mSiteTable].Rows.Cast<DataRow>().FirstOrDefault()[Sites.Properties.ID.FieldName];
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.ComputerRefID.FieldName] = aTransformedData.Tables[mComputerTable].Rows.Cast<DataRow>().FirstOrDefault()[Computer.Properties.ID.FieldName];
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.IPAddress.FieldName] = "0.0.0.0";
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.Created.FieldName] = DateTime.UtcNow;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.LastModified.FieldName] = DateTime.UtcNow;
                        tblEnterpriseConfig_NodeRow["LastModified"] = DateTime.UtcNow;
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.LastModifiedBy.FieldName] = "BackupRestorer";
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.CreatedBy.FieldName] = "BackupRestorer";
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.AgentGreetingWorkflowRefID.FieldName] = IncomingCallWF.ToString();
                        tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.IgnoreAllAgentSecondaryLines.FieldName] = true;

                        // The country reference is set only when the phone number data has a
                        // country table and a row whose name equals Server.Country. Otherwise
                        // CountryRefID keeps the column's default.
                        if (TransformUtil.GetPhoneNumbers().Tables.Contains(mCountryTable))
                        {
                            DataRow row = TransformUtil.GetPhoneNumbers().Tables[mCountryTable].SelectSingle(mName, Server.Country);
                            if (row != null)
                            {
                                tblEnterpriseConfig_NodeRow[VoiceMediaServerBase.Properties.CountryRefID.FieldName] = row[mPkey];
                            }
                        }
                            
                        // The node row is added before the workflow and attribute rows are built,
                        // so they can refer to its keys.
                        tblEnterpriseConfig_Node.Rows.Add(tblEnterpriseConfig_NodeRow);

                        // Create a default workflow;
                        if (aTransformedData.Tables.Contains(mWorkflowTable))
                        {
                            // Builds the default incoming-call workflow under the IncomingCallWF
                            // id already stored on the node row. It is skipped when the backup has
                            // no workflow table.
                            CreateDefaultWorkflow(
                                dataSet: aTransformedData,
                                mediaServerKey: IncomingCallWF,
                                customerWF: DefaultWorkflowProvider.DefaultWorkflow.CallingPlan,
                                directoryStructureType: WorkflowType.IncomingCall,
                                tableName: mWorkflowTable);
                        }

                        // This is nested inside the new-node branch, so a media server that came
                        // with the backup never gets an attribute row from here. An existing
                        // attribute row also blocks creating a new one.
                        if (aTransformedData.Tables.Contains(mIcp3300MitaiAttributes))
                        {
                            DataTable tblEnterpriseConfig_Node_Attributes = aTransformedData.Tables[mIcp3300MitaiAttributes];
                            DataRow tblEnterpriseConfig_NodeRow_Attribute = tblEnterpriseConfig_Node_Attributes.Rows.Cast<DataRow>().FirstOrDefault();
                            if (tblEnterpriseConfig_NodeRow_Attribute == null)
                            {
                                tblEnterpriseConfig_NodeRow_Attribute = tblEnterpriseConfig_Node_Attributes.NewRow();
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.ID.FieldName] = Guid.NewGuid();
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.MiTAIRunTimeVersion.FieldName] = (int)MiTAIRunTimeVersion.Mitai5dotX;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.MaxMessagePerSecond.FieldName] = 10;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.RunSimulationForThisManyPBXDays.FieldName] = 5;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.RunSimulationSpeedAtThisMultiplier.FieldName] = 3;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.RunSimulationStartTime.FieldName] = 32;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.RunSimulationEndTime.FieldName] = 64;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.MiTAIPort.FieldName] = "8000";
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.SecondsToDelayOpen.FieldName] = 0;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.MonitorAgentRingingState.FieldName] = true;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.AutoSyncMinutes.FieldName] = 8;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.IPAddress_SCR1.FieldName] = string.Empty;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.IPAddress_SCR2.FieldName] = string.Empty;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.ClusterID.FieldName] = string.Empty;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.SMDRConnectionString.FieldName] = "TCP;0.0.0.0:1752";
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.ACDConnectionString.FieldName] = "TCP;0.0.0.0:15373";
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.TrafficComportSettings.FieldName] = "TCP;0.0.0.0:1754";

                                // FKNode ties this attribute row to the node row created above
                                // through NICPNodeID.
                                tblEnterpriseConfig_NodeRow_Attribute["FKNode"] = NICPNodeID;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.MaxMitaiMonitors.FieldName] = 800;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.Created.FieldName] = DateTime.UtcNow;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.LastModified.FieldName] = DateTime.UtcNow;
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.LastModifiedBy.FieldName] = "BackupRestorer";
                                tblEnterpriseConfig_NodeRow_Attribute[ICP3300MediaServer.Properties.CreatedBy.FieldName] = "BackupRestorer";

                                tblEnterpriseConfig_Node_Attributes.Rows.Add(tblEnterpriseConfig_NodeRow_Attribute);
                            }
                        }
                    }
                }
            }
            catch (Exception eX)
            {
                Logger.Log(Level.Fatal, "Exception caught while attempting to create default media server: {0}", eX);
                throw;
            }
        }

        /// <summary>
        /// Creates a default site when the site table is empty and sets the static IsNewInstall
        /// flag to true. The default server repair that follows also applies to a site that came
        /// with the backup.
        /// </summary>
        private static void CreateDefaultSite(DataSet aTransformedData)
        {
            try
            {
                if (aTransformedData.Tables.Contains(mSiteTable))
                {
                    DataTable tblSiteConfig_Site = aTransformedData.Tables[mSiteTable];
                    DataRow tblSiteConfig_SiteRow = tblSiteConfig_Site.Rows.Cast<DataRow>().FirstOrDefault();
                    if (tblSiteConfig_SiteRow == null)
                    {
                        IsNewInstall = true;
                        Guid siteId = Guid.NewGuid();
                        tblSiteConfig_SiteRow = tblSiteConfig_Site.NewRow();
                        tblSiteConfig_SiteRow[Sites.Properties.ID.FieldName] = siteId;
                        tblSiteConfig_SiteRow[Sites.Properties.Name.FieldName] = Properties.Resources.DefaultSite;
                        tblSiteConfig_SiteRow[Sites.Properties.IsSmartAlgorithmsEnabled.FieldName] = false;
                        tblSiteConfig_SiteRow[Sites.Properties.TimeZoneRefId.FieldName] = GetTimeZone();
                        tblSiteConfig_SiteRow[Sites.Properties.MailServer.FieldName] = string.Empty;
                        tblSiteConfig_SiteRow[Sites.Properties.LanguageRefId.FieldName] = Common.Language;
                        // Takes the first enterprise row's id. An empty enterprise table makes
                        // this throw, and the catch below logs it at Fatal and rethrows.
                        tblSiteConfig_SiteRow[Sites.Properties.EnterpriseRefId.FieldName] = aTransformedData.Tables[EnterpriseTable].Rows.Cast<DataRow>().FirstOrDefault()[Enterprise.Properties.ID.FieldName];
                        tblSiteConfig_SiteRow[Sites.Properties.Created.FieldName] = DateTime.UtcNow;
                        tblSiteConfig_SiteRow[Sites.Properties.LastModified.FieldName] = DateTime.UtcNow;
                        tblSiteConfig_SiteRow[Sites.Properties.LastModifiedBy.FieldName] = "BackupRestorer";
                        tblSiteConfig_SiteRow[Sites.Properties.CreatedBy.FieldName] = "BackupRestorer";
                        // VwmLicense is set to 0 only when site-based security is on. Otherwise
                        // the column keeps its default.
                        if (SettingsWrapper.GetSiteBasedSecurity())
                        {
                            tblSiteConfig_SiteRow[Sites.Properties.VwmLicense.FieldName] = 0;
                        }

                        tblSiteConfig_Site.Rows.Add(tblSiteConfig_SiteRow);
                    }

                    // Correct default server for site.
                    if (tblSiteConfig_SiteRow.IsNull(Sites.Properties.DefaultServerRefId.FieldName) ||
                        (Guid)tblSiteConfig_SiteRow[Sites.Properties.DefaultServerRefId.FieldName] == Guid.Empty)
                    {
                        // A missing or empty default server is pointed at the first computer row.
                        tblSiteConfig_SiteRow[Sites.Properties.DefaultServerRefId.FieldName] = aTransformedData.Tables[mComputerTable].Rows.Cast<DataRow>().FirstOrDefault()[Computer.Properties.ID.FieldName];
                    }
                }
            }
            catch (Exception eX)
            {
                Logger.Log(Level.Fatal, "Exception caught while attempting to create default site: {0}", eX);
                throw;
            }
        }

        /// <summary>
        /// Turns the server's TimeZone setting into a TimeZoneRegionFromDB value, falling back to
        /// Eastern. A null or empty setting keeps Eastern without a warning. A name or number
        /// string that Enum.TryParse accepts is used; for example, "3" parses even if no member has
        /// that value.
        /// </summary>
        private static TimeZoneRegionFromDB GetTimeZone()
        {
            string timeZone = SettingsServerWrapper.TimeZone;
            TimeZoneRegionFromDB timeZoneRegion = TimeZoneRegionFromDB.Eastern;
            // A failed TryParse leaves timeZoneRegion at the enum's default value rather than
            // Eastern, and only the warning is logged.
            if (!string.IsNullOrEmpty(timeZone) && !Enum.TryParse(timeZone, out timeZoneRegion))
            {
                Logger.Log(Level.Warning, "Unable to parse timezone: {0}", timeZone);
            }

            // Unknown is never returned: it is replaced by Eastern.
            return timeZoneRegion != TimeZoneRegionFromDB.Unknown ? timeZoneRegion : TimeZoneRegionFromDB.Eastern;
        }
    }
}
