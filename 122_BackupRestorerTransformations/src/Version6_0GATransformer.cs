/*
 * Upgrades a restored configuration DataSet by running a fixed series of in-place edits on
 * aTransformedData. Some steps also read aRawData to learn which columns the backup's schema had.
 * Transform is the single entry point, and each step looks up its tables by name in the shared
 * DataSet, so later steps see the rows earlier steps changed. Several steps catch and log their
 * own exceptions so the rest still run. The default playlist and local computer steps log and
 * rethrow, and steps with no handler let an exception end the whole run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Lookup;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Server = jaltaRen.BAL.Settings.Server;
using Variable = Elderix.Routing.Workflow.Common.Variable;

namespace BackupRestorer.Transformations
{
    using BackupRestorer.Properties;
    /// <summary>
    ///   This class is responsible for converting v9.3 db to the latest schema
    /// </summary>
    internal class Version6_0GATransformer : TransformerBase
    {
        #region  Constants
        /// <summary>
        /// Table and column names used as keys into the DataSet's table and column indexers;
        /// DataSet.Tables[name] returns null for a name it does not hold, which is why several
        /// steps test for null or call Contains first.
        /// </summary>
        private const string cMusicOnHoldTable = "tblConfig_Playlist";
        private const string cPkey = "Pkey";
        private const string cName = "Name";
        private const string cReporting = "Reporting";
        private const string cLastModified = "Last_Modified";
        private const string cMakeBusyReasonCodeTable = "tblConfig_MakeBusyReasonCode";
        private const string cSubroutineTable = "tblConfig_VWM_Subroutine";
        private const string cComputerTable = "tblEnterprise_Computer";
        private const string cDefaultManagementPlanName = "Default Management Subroutine";
        private readonly Guid cDefaultAbandonCallbackId = new Guid("BDA83257-7AA0-4d0c-B72C-0AE9F7E52A23");
        /// <summary>
        /// Shared static key; the playlist, reason code and computer steps below instead generate
        /// fresh keys with Guid.NewGuid for each row they add.
        /// </summary>
        private static readonly Guid cDefaultManagementPlanSubroutineId = new Guid("C8CF82FD-5827-4B2B-8E2C-88BF36162F70");
        private const string cSubroutineType = "Type";
        private const string cReadOnly = "ReadOnly";
        private const string cCallbackRequestTable = "tblAction_VWM_CallbackRequest";
        private const string cCallbackPlanTable = "tblConfig_VWM_CallbackPlan";
        private const string cCallflowTable = "tblConfig_VWM_Callflow";
        private const string cPromptTable = "tblConfig_VWM_Prompts";
        private const string cPromptMemberTable = "tblConfig_VWM_PromptMembers";
        private const string cExtensionTable = "tblConfig_Extension";
        private const string cEnterpriseTable = "tblEnterpriseConfig_Enterprise";

        // Default Music On Hold Playlist names and description
        private const string cDefaultPlanName = "Default";
        private const string cDefaultPlanDescription = "Default Plan";
        private const string cColumnDescription = "Description";
        private const string cReportBaseTable = "tblReport_Base";
        private const string cHuntGroupTable = "tblConfig_HuntGroup";
        private const string cRdlReportId = "FKRDLReport";
        private const string cMediaServerTable = "tblEnterpriseConfig_Node";
        private const string cFKExtensionType = "FKExtensionType";
        private const string cCallbackGlobalPropertiesTable = "tblConfig_VWM_CallbackGlobalProperties";

        #endregion

        /// <summary>
        /// Order matters in places: extension reporting numbers are filled before the uniqueness
        /// check on type-3 extensions, SX2000 devices lose real-time before the license count, and
        /// the forced port disable runs last so it overrides the license trimming.
        /// </summary>
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            CreateDefaultMusicOnHoldPlaylist(aTransformedData);
            // Fills blank Reporting values from Dialable first, so AlignIQExtensionWithDialable's
            // duplicate check already sees those numbers as taken.
            AlignExtensionReportingDialable(aRawData, aTransformedData);
            AlignIQExtensionWithDialable(aRawData, aTransformedData);
            CreateSystemCallVariables(aRawData, aTransformedData);
            CreateMakeBusyReasonCode(aTransformedData);
            FixAccountCodeNames(aTransformedData);
            UpdateDefaultClassOfService(aRawData, aTransformedData);
            SetDefaultCCSScheduleAnnualStartDate(aTransformedData);
            ClearOldAlarmData(aRawData, aTransformedData);
            FixHuntGroupCosRefs(aRawData, aTransformedData);
            // Clears IsRealTime on devices of SX2000 nodes before
            // SetOverLicensedPortsAsDisabledForRealTime counts real-time ports, so those ports do
            // not use up licensed slots.
            MakeChangesToSX2000MediaServers(aTransformedData);
            UpdateSmtp(aTransformedData);
            FixCallflowSubroutineMembers(aTransformedData);
            RemoveRetiredVWMReport(aTransformedData);
            SetOverLicensedPortsAsDisabledForRealTime(aTransformedData);
            // Runs after the license trimming; when the setting is on, every VWM port ends up not
            // real-time whatever the license allowed.
            SetPortsToDisabledIfFlagged(aTransformedData);
            CreateEntryForLocalComputer(aTransformedData);
            FixScreenPopType(aTransformedData);
            SetVWMSecurityFullControlToReadWrite(aTransformedData);
            CorrectHuntGroupType(aTransformedData);
            RemoveVerintRecorder(aTransformedData);
            RemoveWebCallbacks(aTransformedData);
            RemoveRetired4SightReports(aTransformedData);
            Fix_Enterprise_ZipFileDays(aTransformedData);
        }

        /// <summary>
        /// The authentication flag step must run before the FromName step: both act only on rows
        /// with a blank FromName, and once FromName is filled the flag step would no longer select
        /// those rows.
        /// </summary>
        private static void UpdateSmtp(DataSet aTransformedData)
        {
            FillSMTPServerAuthenticationRequired(aTransformedData);
            FillSMTPServerFromName(aTransformedData);
            ConfigureSMTPSettings(aTransformedData);
        }

        /// <summary>
        /// Walks every hunt group row whose Type is 7 and rewrites it; running this twice changes
        /// nothing more, since no row still holds 7.
        /// </summary>
        private static void CorrectHuntGroupType(DataSet aTransformedData)
        {
            //---- Fix the type for type HuntGroup : value= 7 with the enum= 8 
            //---- as one of the types has been retired         
            aTransformedData.Tables[cHuntGroupTable].SelectByColumn(cSubroutineType, 7).ForEach(aRow =>
                                                                {
                                                                    aRow.SetField(cSubroutineType, 8);
                                                                });
        }

        /// <summary>
        /// Lowers each of three VWM permission columns from level 3 to level 2 in every security
        /// role, leaving values other than 3 as they were.
        /// </summary>
        private static void SetVWMSecurityFullControlToReadWrite(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Set VWM Security Role Full Control to Read/Write");

            try
            {
                // A backup without the role table skips the whole step silently.
                if (aTransformedData.Tables.Contains("tblSecurity_Role"))
                {
                    // Equals(3) on the boxed cell is true only when the cell holds an Int32 of 3;
                    // ToList takes a snapshot of the matching rows before any of them is changed.
                    foreach (DataRow row in aTransformedData.Tables["tblSecurity_Role"].AsEnumerable().Where(aRow => (
                        aRow["MayManageVWMPromptDeviceConfiguration"].Equals(3) ||
                        aRow["ManageVWMCallflowPortDeviceConfiguration"].Equals(3) ||
                        aRow["ManageVWMDeviceConfiguration"].Equals(3)
                        )).ToList())
                    {
                        // Each column is tested on its own, so a role with 3 in one column and 1
                        // in another becomes 2 and 1.
                        row["MayManageVWMPromptDeviceConfiguration"] = row["MayManageVWMPromptDeviceConfiguration"].Equals(3) ? 2 : row["MayManageVWMPromptDeviceConfiguration"];
                        row["ManageVWMCallflowPortDeviceConfiguration"] = row["ManageVWMCallflowPortDeviceConfiguration"].Equals(3) ? 2 : row["ManageVWMCallflowPortDeviceConfiguration"];
                        row["ManageVWMDeviceConfiguration"] =
                            row["ManageVWMDeviceConfiguration"].Equals(3) ? 2 : row["ManageVWMDeviceConfiguration"];
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged; Transform continues with the next step and keeps
                // whatever rows were already changed.
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// RDL report key looked up in the FKRDLReport column of both report tables.
        /// </summary>
        private static readonly Guid cVwmMenuByCallflowReport = new Guid("BC18AD1A-8E00-4394-84FD-5593D909899A");

        /// <summary>
        /// Deletes from tblReport_Base and tblReport_SubmitRDLReport every row whose FKRDLReport
        /// equals cVwmMenuByCallflowReport, using DataRowCollection.Remove so the rows leave the
        /// tables outright instead of being marked deleted.
        /// </summary>
        private static void RemoveRetiredVWMReport(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Remove retired VWM Menu by Callflow report");
            try
            {
                if (aTransformedData.Tables.Contains(cReportBaseTable))
                {
                    var reportBaseTable = aTransformedData.Tables[cReportBaseTable];
                    var submitreportTable = aTransformedData.Tables["tblReport_SubmitRDLReport"];
                    var missingReports = reportBaseTable.SelectByColumn(cRdlReportId, cVwmMenuByCallflowReport);
                    foreach (var report in missingReports)
                    {
                        reportBaseTable.Rows.Remove(report);
                        // The submit table lookup uses the RDL key, not the removed base row, so
                        // the first pass removes all matching submit rows and later passes find
                        // none.
                        var submitMissingReports = submitreportTable.SelectByColumn(cRdlReportId, cVwmMenuByCallflowReport);
                        foreach (var submitReport in submitMissingReports)
                        {
                            submitreportTable.Rows.Remove(submitReport);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes base reports whose FKReport is 22, 58 or 509, along with every
        /// tblReport_Standard row whose FKBaseReport points at one of those base rows.
        /// </summary>
        private static void RemoveRetired4SightReports(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Remove retired 4 sight reports");
            try
            {
                if (aTransformedData.Tables.Contains(cReportBaseTable))
                {
                    var reportBaseTable = aTransformedData.Tables[cReportBaseTable];
                    var standardReportTable = aTransformedData.Tables["tblReport_Standard"];
                    
                    //22,58,509 - Lead Fulfilment Report, Numeric Ratio by Hours, Lead Status Base both are not runable/not visible
                    List<int> missingReports = new List<int>(){22,58,509};
                    
                    var missingBaseReports =
                        reportBaseTable.SelectIn("FKReport", missingReports);

                    foreach (var report in missingBaseReports)
                    {
                        // The key is read before Remove because a row removed from its table no
                        // longer exposes its data; Pkey must be Guid or Guid text for the
                        // constructor.
                        Guid pkey = new Guid(report[cPkey].ToString());
                        reportBaseTable.Rows.Remove(report);

                        // Child rows are matched per removed parent, unlike
                        // RemoveRetiredVWMReport, because each base row has its own Pkey.
                        var missingReportSrings = standardReportTable.SelectByColumn("FKBaseReport", pkey);
                        foreach (var missingReportSrting in missingReportSrings)
                        {
                            standardReportTable.Rows.Remove(missingReportSrting);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Controlled only by the DisablePortsAfterRestore application setting; when it is false
        /// the method does nothing.
        /// </summary>
        private static void SetPortsToDisabledIfFlagged(DataSet aTransformedData)
        {
            if (Settings.Default.DisablePortsAfterRestore)
            {
                Logger.Log(Level.Info, "Setting all vwm ports to be disabled for real-time");

                // There is no handler here, so a missing extension table or an ExtType value that
                // cannot be unboxed to ExtensionType ends the run.
                foreach (var extensionRow in (from rows in aTransformedData.Tables[cExtensionTable].AsEnumerable()
                                              where Extension.IsVWMExtensionType((ExtensionType)rows[Extension.Properties.ExtType.FieldName])
                                              select rows))
                {
                    extensionRow[Extension.Properties.IsRealTime.FieldName] = false;
                }
            }
        }

        /// <summary>
        /// Keeps real-time on as many VWM ports as the license allows, taken in table order, and
        /// switches off the rest.
        /// </summary>
        private static void SetOverLicensedPortsAsDisabledForRealTime(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Setting over licensed ports to disabled for realtime");
            try
            {
                if (aTransformedData.Tables.Contains(cExtensionTable))
                {
                    // Deferred query: it is evaluated again by Any, by each Count and by the loop,
                    // so the counts in the log come from before any row is changed.
                    var allRealtimePorts =
                        from rows in aTransformedData.Tables[cExtensionTable].AsEnumerable()
                        where
                            Convert.ToBoolean(rows[Extension.Properties.IsRealTime.FieldName]) &&
                            Extension.IsVWMExtensionType((ExtensionType)rows[Extension.Properties.ExtType.FieldName])
                        select rows;

                    var licensedPorts = TransformUtil.GetLicenseInformation().TotalIVRPorts;
                    // Example: 10 real-time VWM rows with TotalIVRPorts of 8 leaves rows 9 and 10
                    // in disabledPorts; a license of 0 disables all 10, and 10 or more licensed
                    // leaves nothing to do.
                    var disabledPorts = allRealtimePorts.Skip(licensedPorts);

                    if (disabledPorts.Any())
                    {
                        Logger.Log(Level.Info,
                                   $"Setting {allRealtimePorts.Count() - licensedPorts} ports to be disabled for realtime, Licensed for {licensedPorts} Restoring db contains {allRealtimePorts.Count()} ports marked as realtime and VWM ");
                        // Clearing IsRealTime on a row that was already yielded does not change
                        // which rows Skip passed over, so exactly the rows after the first
                        // licensedPorts are switched off.
                        foreach (var extensionRow in disabledPorts)
                        {
                            extensionRow[Extension.Properties.IsRealTime.FieldName] = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Only runs when the raw extension table still has a Dialable column, which is what marks
        /// a backup from the old schema.
        /// </summary>
        private static void AlignExtensionReportingDialable(DataSet aRawData, DataSet aTransformedData)
        {
            var extensionTable = aRawData.Tables[cExtensionTable];
            if (extensionTable != null && extensionTable.Columns.Contains("Dialable"))
            {
                // Picks raw rows whose Reporting is null or empty (DBNull.ToString returns an
                // empty string) so Dialable can stand in for them.
                var missingReportingNumbers = from rows in extensionTable.AsEnumerable()
                                              where
                                                  rows["Dialable"] != rows[cReporting] &&
                                                  string.IsNullOrEmpty(rows[cReporting].ToString())
                                              select rows;

                foreach (var row in missingReportingNumbers)
                {
                    // The transformed row is found by the raw row's Pkey, so this relies on the
                    // raw and transformed extension tables sharing keys.
                    aTransformedData.Tables[cExtensionTable].FindByPkey(row[cPkey])[cReporting] = row["Dialable"];
                }
            }
        }

        /// <summary>
        /// For raw extensions of type 3, copies Dialable into the transformed Reporting column
        /// unless some transformed row already uses that number.
        /// </summary>
        private static void AlignIQExtensionWithDialable(DataSet aRawData, DataSet aTransformedData)
        {
            var extensionTable = aRawData.Tables[cExtensionTable];
            if (extensionTable != null && extensionTable.Columns.Contains(cReporting) && extensionTable.Columns.Contains("Dialable"))
            {
                // Convert.ToInt32 runs while the loop enumerates, outside the per-row try, so a
                // DBNull FKExtensionType throws out of the method.
                var iqExtensions = from rows in extensionTable.AsEnumerable()
                                   where Convert.ToInt32(rows[cFKExtensionType]) == 3
                                   select rows;
                foreach (var row in iqExtensions)
                {
                    var pkey = new Guid(row[cPkey].ToString());
                    // The per-row try lets one failing extension be logged while the loop
                    // continues with the others.
                    try
                    {
                        // Example: two type-3 rows both dialable as 2001; the first gets Reporting
                        // 2001, the second finds one match and is skipped with a warning. A row
                        // whose own Reporting already equals its Dialable is also counted as a
                        // match and skipped.
                        if (aTransformedData.Tables[cExtensionTable].SelectByColumn(
                                aTransformedData.Tables[cExtensionTable].Columns[cReporting], row["Dialable"])
                                            .ToList().Count == 0)
                        {
                            aTransformedData.Tables[cExtensionTable].FindByPkey(pkey)[cReporting] = row["Dialable"];
                        }
                        else
                        {
                            Logger.Log(Level.Warning, "Reporting {0} already exists in table.  Skipping this row", row["Dialable"]);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a single default playlist only when the playlist table exists and is empty, so a
        /// backup with its own playlists keeps them unchanged.
        /// </summary>
        private static void CreateDefaultMusicOnHoldPlaylist(DataSet aTransformedData)
        {
            if (!aTransformedData.Tables.Contains(cMusicOnHoldTable))
            {
                return;
            }
            if (aTransformedData.Tables[cMusicOnHoldTable].Rows.Count > 0)
            {
                return;
            }
            try
            {
                // this means that there are no playlist defined so default playlist will be created.
                Logger.Log(Level.Info, "Creating Default Music On Hold Playlist");
                // Only Pkey, Name and Description are set; other columns take the table's default
                // values.
                var playlist = aTransformedData.Tables[cMusicOnHoldTable].NewRow();
                playlist[cPkey] = Guid.NewGuid();
                playlist[cName] = cDefaultPlanName;
                playlist[cColumnDescription] = cDefaultPlanDescription;
                aTransformedData.Tables[cMusicOnHoldTable].Rows.Add(playlist);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "An error occurred while creating default Music on Hold Playlist {0}", ex);
                // Rethrows after logging, so a failure here stops the whole transform instead of
                // continuing.
                throw;
            }
        }

        /// <summary>
        /// Replaces the read-only call variables with the twelve built-in ones below;
        /// TransformUtil.CreateSystemVariable does the row creation.
        /// </summary>
        private static void CreateSystemCallVariables(DataSet aRawData, DataSet aTransformedData)
        {
            // clear out the previous variables.
            ClearVariables(aRawData, aTransformedData);

            #region Create required System Variables 5 for calling

            TransformUtil.CreateSystemVariable(aTransformedData, "<<ANI>>", Variable.VariableType.Single, "AniDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<DNIS>>", Variable.VariableType.Single, "DnisDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<Redirect>>", Variable.VariableType.Single, "RedirectVariable", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<CallerName>>", Variable.VariableType.String, "CallerNameDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<LastCollectedDigits>>", Variable.VariableType.String, "LastCollectedDigitsDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<LastQueryResult>>", Variable.VariableType.String,
                                               "LastQueryResultDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<LastRecordingFilename>>",
                                               Variable.VariableType.Digits, "LastRecordedFilename", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<Language>>", Variable.VariableType.String, "LanguageDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<HuntGroup>>", Variable.VariableType.Single, "HuntGroupDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<LastMenuCollectedDigits>>",
                                               Variable.VariableType.String,
                                               "LastMenuCollectedDigitsDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<ManagementCollectedDigits>>", Variable.VariableType.Single, "ManagementCollectedDigitsDescription", true);
            TransformUtil.CreateSystemVariable(aTransformedData, "<<CallbackPreferredDateTime>>", Variable.VariableType.DateTime, "DateTimeCallbackPreferredDescription", true);
            #endregion
        }


        /// <summary>
        /// Runs only if the backup had a variables table; rows whose IsReadOnly is true are marked
        /// deleted, and a DBNull IsReadOnly makes the bool cast throw.
        /// </summary>
        private static void ClearVariables(DataSet aRawData, DataSet aTransformedData)
        {
            // ToList takes a snapshot first, because Delete on a row in the Added state takes it
            // out of the collection at once and would disturb a live enumeration.
            if (aRawData.Tables["tblConfig_Vwm_Variables"] != null)
            {
                // clearing read only variables existing in the previous version
                aTransformedData.Tables["tblConfig_Vwm_Variables"].Rows.Cast<DataRow>().Where(aRow => (bool)aRow["IsReadOnly"]).ToList().ForEach(aRow => aRow.Delete());
            }
        }

        /// <summary>
        /// Ensures a make-busy reason code with Reporting "-2" exists; if any row already carries
        /// "-2", nothing is added, so repeated runs never duplicate it.
        /// </summary>
        private static void CreateMakeBusyReasonCode(DataSet aTransformedData)
        {
            if (!aTransformedData.Tables[cMakeBusyReasonCodeTable].SelectByColumn(cReporting, "-2").Any())
            {
                // We need to create the reason code for reseize timer
                // Otherwise the apps that are waiting for reseize timer expire try to make node make busy and possibly deadlock.
                var reasonCode = aTransformedData.Tables[cMakeBusyReasonCodeTable].NewRow();
                // The display name comes from the project's resources and the timestamp is in UTC.
                reasonCode[cPkey] = Guid.NewGuid();
                reasonCode[cName] = Properties.Resources.MakeBusyReseizeTimer;
                reasonCode[cReporting] = "-2";
                reasonCode[cLastModified] = DateTime.UtcNow;
                aTransformedData.Tables[cMakeBusyReasonCodeTable].Rows.Add(reasonCode);
            }
        }

        /// <summary>
        /// For Alcatel and Siemens Surgarhill, Account codes were already converted to the new style (using / instead of \)
        /// However, for IQ v7 backups, the new Transformer would end up converting forward slashes to back stashes.
        /// This caused issues because the index of the Account Code was out of date.
        /// </summary>
        /// <param name="aTransformedData">The transformed data.</param>
        private static void FixAccountCodeNames(DataSet aTransformedData)
        {
            // Example: a name stored as Sales\East becomes Sales/East.
            aTransformedData.ForEachRowInTable("tblConfig_AccountCode", aRow =>
                                            {
                                                var originalName = (string)aRow[cName];
                                                // Every backslash becomes a forward slash, and names
                                                // without one are untouched. A DBNull name makes the
                                                // string cast throw.
                                                if (originalName.Contains('\\'))
                                                {
                                                    aRow[cName] = originalName.Replace('\\', '/');
                                                }
                                            }
                );
        }

        /// <summary>
        /// To make sure that Sx2000 nodes with multiple COS will have one single default COS instead of multiple default COS.
        /// There will be a single COS per COS name.
        /// </summary>
        /// <param name="aTransformedData">The transformed data.</param>
        private static void UpdateDefaultClassOfService(DataSet aRawData, DataSet aTransformedData)
        {
            // For each raw node that had a DefaultCOS name, marks the matching transformed class
            // of service as the default type.
            aRawData.ForEachRowInTable(cMediaServerTable, aMediaServerRow =>
                                       {
                                           // The column check repeats for every row but gives the
                                           // same answer each time; old-schema backups without
                                           // DefaultCOS skip the whole step.
                                           var defaultCOSNameColmun = aMediaServerRow.Table.Columns["DefaultCOS"];
                                           if (defaultCOSNameColmun != null)
                                           {
                                               // Single quotes are doubled for the DataTable.Select
                                               // filter syntax; a COS named O'Brien is searched as
                                               // 'O''Brien'.
                                               var cosRow =
                                               aTransformedData.Tables["tblConfig_COS"].Select(string.Format("FKNode = '{0}' AND Name = '{1}'", aMediaServerRow[cPkey].ToString().Replace("'", "''"),
                                                                 aMediaServerRow[defaultCOSNameColmun].ToString().Replace("'", "''")));
                                               // Only an exact single match is updated; zero or
                                               // several matches leave every COS row as it was, and
                                               // other rows' DefaultType is never reset here.
                                               if (cosRow.Length == 1)
                                               {
                                                   // making only one Cos Default type
                                                   cosRow[0]["DefaultType"] = 1;
                                               }
                                           }
                                       });
        }

        private static void SetDefaultCCSScheduleAnnualStartDate(DataSet aTransformedData)
        {
            // New ccs Column AnnualStartDate can be null in database
            // Assign a value (taken from C# AnnualStartDate Column Default Value) to be used in the UI
            // Used when a OutOfDate condition is detected
            aTransformedData.ForEachRowInTable("tblCCS_Schedule", aRow =>
                                                                  {
                                                                      // Example: a schedule with a DBNull start date gets
                                                                      // 1 January 1970, and any existing date is kept.
                                                                      if (aRow["AnnualStartDate"]== DBNull.Value)
                                                                      {
                                                                          aRow["AnnualStartDate"] = new DateTime(1970, 01, 01);
                                                                      }
                                                                  });
        }

        /// <summary>
        /// Empties the transformed alarm table when the raw one still has the EmailServer column;
        /// DataTable.Clear removes the rows outright instead of marking them deleted.
        /// </summary>
        private static void ClearOldAlarmData(DataSet aRawData, DataSet aTransformedData)
        {
            var rawAlarmTable = aRawData.Tables["tblConfig_Alarm"];
            if (rawAlarmTable != null && rawAlarmTable.Columns.Contains("EmailServer"))
            {
                //Alarm data had emailServer as string and automation ids as csv.
                //In version7.0 Email service is a reference to email server table
                //automation id refs are in different table tblConfig_AlarmAutomationsMap
                aTransformedData.Tables["tblConfig_Alarm"].Clear();
            }
        }

        /// <summary>
        /// Instance method because it logs with this; it refreshes the IP address of this machine's
        /// row, or adds a row for it when none exists.
        /// </summary>
        private void CreateEntryForLocalComputer(DataSet aTransformedData)
        {
            if (aTransformedData.Tables.Contains(cComputerTable))
            {
                try
                {
                    var computerName = Environment.MachineName;

                    // Matching is by the local machine name, so a restore on another machine adds
                    // a new row and leaves the backup's rows untouched.
                    var existingComputerRow =
                        aTransformedData.Tables[cComputerTable].SelectSingle("ComputerName", computerName);
                    if (existingComputerRow != null)
                    {
                        // update the ip address
                        existingComputerRow["ComputerIP"] = Common.EnterpriseIPAddress;
                    }
                    else
                    {
                        // A new row gets a fresh key, UTC creation and change times, and a fixed
                        // creator label.
                        Logger.Log(this, Level.Info, "Creating entry for local computer");
                        var newComputer = aTransformedData.Tables[cComputerTable].NewRow();
                        newComputer["Pkey"] = Guid.NewGuid();
                        newComputer["ComputerName"] = computerName;
                        newComputer["ComputerIP"] = Common.EnterpriseIPAddress;
                        newComputer["CreatedOn"] = DateTime.UtcNow;
                        newComputer["CreatedBy"] = "Configuration Wizard";
                        newComputer["ModifiedOn"] = DateTime.UtcNow;
                        newComputer["ModifiedBy"] = "Configuration Wizard";
                        aTransformedData.Tables[cComputerTable].Rows.Add(newComputer);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error,
                               "An error occurred while creating entry for local computer {0}",
                               ex);
                    // Rethrows after logging, so failing to record the local computer stops the
                    // transform.
                    throw;
                }
            }
        }

        /// <summary>
        /// Changes ScreenPopType 3 to 1 in every enterprise row; Int32.Equals(object) matches only
        /// a boxed Int32, so a value stored as another numeric type is left alone.
        /// </summary>
        private static void FixScreenPopType(DataSet aTransformedData)
        {
            aTransformedData.ForEachRowInTable(cEnterpriseTable, (aRow) =>
                                                            {
                                                                if (3.Equals(aRow["ScreenPopType"]))
                                                                {
                                                                    aRow["ScreenPopType"] = 1;
                                                                }
                                                            });
        }

        private static void RemoveVerintRecorder(DataSet aTransformedData)
        {
            aTransformedData.ForEachRowInTable(cMediaServerTable, (aRow) =>
            {
                // The match ignores case and works on any substring; a DBNull recorder type
                // becomes an empty string and is not matched.
                if (aRow["CallRecorderType"].ToString().ToLower().Contains("verint"))
                {
                    // Both columns are nulled together so that no connection details remain for a
                    // recorder type that has been removed.
                    aRow["CallRecorderType"] = System.DBNull.Value;
                    aRow["CallRecorderConnectionInfo"] = System.DBNull.Value;
                }
            });
        }

        /// <summary>
        /// Marks deleted every callback request with a non-empty IPAddressWeb; Field&lt;string&gt;
        /// returns null for DBNull, so those rows stay.
        /// </summary>
        private static void RemoveWebCallbacks(DataSet aTransformedData)
        {
          var webcalls = aTransformedData.Tables[cCallbackRequestTable].AsEnumerable().Where(t =>!string.IsNullOrEmpty(t.Field<string>("IPAddressWeb")));
          if (webcalls.Any())
          {
            // ToList takes a snapshot first, because deleting rows in the Added state removes them
            // from the table during the loop.
            foreach (System.Data.DataRow webcall in webcalls.ToList())
            {
              webcall.Delete();
            }
          }
        }

        /// <summary>
        /// When the raw hunt group table still has FKCOS_Day, copies it into FKCOS of the
        /// transformed row with the same Pkey.
        /// </summary>
        private static void FixHuntGroupCosRefs(DataSet aRawData, DataSet aTransformedData)
        {
            var rawHunTable = aRawData.Tables[cHuntGroupTable];
            if (rawHunTable != null && rawHunTable.Columns.Contains("FKCOS_Day"))
            {
                var newHuntGroupTable = aTransformedData.Tables[cHuntGroupTable];

                // SelectSingle must find the transformed row for every raw Pkey; the result is
                // indexed directly without a null check.
                aRawData.ForEachRowInTable(cHuntGroupTable, aRawHuntGroupRow =>
                                                                newHuntGroupTable.SelectSingle(cPkey,
                                                                                    aRawHuntGroupRow[cPkey])[
                                                                                        "FKCOS"] = aRawHuntGroupRow["FKCOS_Day"]);
                                           
            }
        }

        /// <summary>
        /// For every row in the three SX2000 attribute tables, marks the referenced node as
        /// historical and takes its devices out of real-time.
        /// </summary>
        private static void MakeChangesToSX2000MediaServers(DataSet aTransformedData)
        {
            string[] sx2000SwitchTables = { "tblEnterpriseConfig_Node_Attributes_SX2000ACD", "tblEnterpriseConfig_Node_Attributes_SX2000MiTAI", "tblEnterpriseConfig_Node_Attributes_SX2000UCD" };

            foreach (var sx2000SwitchTable in sx2000SwitchTables)
            {
                var table = aTransformedData.Tables[sx2000SwitchTable];

                if (table != null && table.Columns.Contains("FKNode"))
                {
                    aTransformedData.ForEachRowInTable(sx2000SwitchTable, aRowSX2000Table =>
                                                      {
                                                          // Each attribute row's FKNode is matched against
                                                          // every node, so the work grows with attribute rows
                                                          // times nodes.
                                                          object nodeKey = aRowSX2000Table["FKNode"];

                                                          var allNodeTable = aTransformedData.Tables[cMediaServerTable];

                                                          if (allNodeTable != null && allNodeTable.Columns.Contains(cPkey) && allNodeTable.Columns.Contains("IsHistorical"))
                                                          {
                                                              aTransformedData.ForEachRowInTable(cMediaServerTable,
                                                              aRowAllNodeTable =>
                                                              {
                                                                  // Keys are compared as lower-case text, so a Guid
                                                                  // cell and a string cell holding the same key still
                                                                  // match.
                                                                  if (aRowAllNodeTable[cPkey].ToString().ToLower()
                                                                      .Equals(nodeKey.ToString().ToLower()))
                                                                  {
                                                                      aRowAllNodeTable["IsHistorical"] = true;
                                                                  }
                                                              });
                                                          }
                                                          // Called even when the node table lacks the needed
                                                          // columns, so devices are still taken out of
                                                          // real-time.
                                                          MakeChangesToSX2000Devices(aTransformedData, nodeKey.ToString());
                                                      });
                }
            }
        }

        /// <summary>
        /// Sets IsRealTime false on rows of four device tables whose FKNode equals nodeKey,
        /// skipping any table that is missing or lacks either column.
        /// </summary>
        private static void MakeChangesToSX2000Devices(DataSet aTransformedData, string nodeKey)
        {
            string[] devicesTables = { cExtensionTable, "tblConfig_AgentGroup", "tblConfig_Agent", "tblConfig_Queue" };

            foreach (var table in devicesTables)
            {
                var devicesDataTable = aTransformedData.Tables[table];

                if (devicesDataTable != null && devicesDataTable.Columns.Contains("FKNode") && devicesDataTable.Columns.Contains("IsRealTime"))
                {
                    aTransformedData.ForEachRowInTable(table, aRowSX2000DeviceTable =>
                                                       {
                                                           // nodeKey is already a string; both sides are
                                                           // lower-cased so differences in Guid letter case do
                                                           // not block a match.
                                                           if (aRowSX2000DeviceTable["FKNode"].ToString().ToLower()
                                                               .Equals(nodeKey.ToString().ToLower()))
                                                           {
                                                               aRowSX2000DeviceTable["IsRealTime"] = false;
                                                           }
                                                       });
                }
            }
        }

        /// <summary>
        /// Turns the authentication flag on for servers with a blank FromName and a username; it
        /// never turns the flag off.
        /// </summary>
        private static void FillSMTPServerAuthenticationRequired(DataSet aTransformedData)
        {
            aTransformedData.ForEachRowInTable("tblSmtpServers", aRow =>
                                                                 {
                                                                     if (aRow["FromName"] == DBNull.Value || string.IsNullOrEmpty(aRow["FromName"].ToString()))
                                                                     {
                                                                         if (aRow["Username"] != DBNull.Value && !string.IsNullOrEmpty(aRow["Username"].ToString()))
                                                                         {
                                                                             aRow["IsSMTPAutheticationRequired"] = true;
                                                                         }
                                                                     }
                                                                 });

        }

        /// <summary>
        /// Uses the sender address as the display name when FromName is DBNull or empty; if
        /// FromEmailAddress is also DBNull, FromName stays DBNull.
        /// </summary>
        private static void FillSMTPServerFromName(DataSet aTransformedData)
        {
            aTransformedData.ForEachRowInTable("tblSmtpServers", aRow =>
                                                                 {
                                                                     if (aRow["FromName"] == DBNull.Value || string.IsNullOrEmpty(aRow["FromName"].ToString()))
                                                                     {
                                                                         aRow["FromName"] = aRow["FromEmailAddress"];
                                                                     }
                                                                 });

        }

        /// <summary>
        /// Makes sure the enterprise points at an SMTP server and that exactly the associated
        /// server is flagged as default.
        /// </summary>
        private static void ConfigureSMTPSettings(DataSet aTransformedData)
        {
            try
            {
                // Needs both tables with at least one row; only the first enterprise row is used.
                if (aTransformedData.Tables.Contains(cEnterpriseTable) &&
                    aTransformedData.Tables.Contains("tblSmtpServers") &&
                    aTransformedData.Tables[cEnterpriseTable].Rows.Count > 0 &&
                    (aTransformedData.Tables["tblSmtpServers"].Rows.Count > 0))
                {
                    var enterpriseRow = aTransformedData.Tables[cEnterpriseTable].Rows[0];
                    {
                        var assosiatedSMTPPkey = enterpriseRow["SMTPServerAssociated"];
                        // Example: servers A and B, association DBNull, so the enterprise gets A's
                        // key, and below A becomes default and B does not.
                        if ((assosiatedSMTPPkey == DBNull.Value) ||
                            ((assosiatedSMTPPkey is Guid) && ((Guid) assosiatedSMTPPkey == Guid.Empty)))
                        {
                            var smtpServer = aTransformedData.Tables["tblSmtpServers"].Rows[0];
                            // The chained assignment stores the same key in the row and in the
                            // local that the IsDefault pass compares against.
                            assosiatedSMTPPkey = enterpriseRow["SMTPServerAssociated"] = (Guid) smtpServer[cPkey];
                            Logger.Log(Level.Info,
                                       "Associating the smtp server with the enterprise :" +
                                       ((Guid) enterpriseRow["SMTPServerAssociated"]).ToString());
                            //setting defualt admin email addrees.
                            if ((enterpriseRow["AdminEmailAddress"] == DBNull.Value) ||
                                (enterpriseRow["AdminEmailAddress"].ToString() == string.Empty))
                            {
                                // The admin address is filled only when the association was just
                                // set here, not when an existing association is kept.
                                enterpriseRow["AdminEmailAddress"] = Server.AdminEmailAddress;
                                Logger.Log(Level.Info,
                                           "tblEnterpriseConfig_Enterprise:AdminEmailAddress == " + enterpriseRow["AdminEmailAddress"]);
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Info,
                                       "An SMTP Server with pkey " + assosiatedSMTPPkey + "is assosiated with the enterprise");
                        }
                        // Runs in both branches; an association value that is neither DBNull nor a
                        // Guid makes the cast throw, and the catch only logs it.
                        aTransformedData.ForEachRowInTable("tblSmtpServers",
                                                           aRow => aRow["IsDefault"] = ((Guid) aRow["PKey"] ==
                                                                                        ((Guid) assosiatedSMTPPkey)));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,
                           string.Format("Couldn't configure SMTP Configuration {0}", ex));
            }
        }

        /// <summary>
        /// Gives a fresh key to callflow subroutine member rows that have no PKey.
        /// </summary>
        private static void FixCallflowSubroutineMembers(DataSet aTransformedData)
        {
            aTransformedData.ForEachRowInTable("tblConfig_Vwm_CallflowSubroutineMembers", aRow =>
                                                                                    {
                                                                                        if (aRow["PKey"] == DBNull.Value)
                                                                                        {
                                                                                            aRow["PKey"] = Guid.NewGuid();
                                                                                        }
                                                                                    });
        }
        /// <summary>
        /// Reset the zip file days to 7 when the stored value is not a valid option
        /// </summary>
        /// <param name="aTransformedData"></param>
        private static void Fix_Enterprise_ZipFileDays(DataSet aTransformedData)
        {
            try
            {
                if (aTransformedData.Tables.Contains(cEnterpriseTable) &&
                    aTransformedData.Tables[cEnterpriseTable].Rows.Count > 0)
                {
                    var row = aTransformedData.Tables[cEnterpriseTable].Rows[0];
                    // The unboxing cast needs an Int32 cell; a DBNull value throws and the catch
                    // logs it.
                    int zipFileDays = (int)row["ZipFilesOlderThanXDays"];
                    // All is true only when no ZipFileDays member equals the stored number; for
                    // example 5 becomes 7 if no member has the value 5, and a value that matches a
                    // member is kept.
                    if (Enum.GetValues(typeof(ZipFileDays)).Cast<int>().All(enumValue => (zipFileDays != enumValue)))
                    {
                        row["ZipFilesOlderThanXDays"] = 7;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; Transform has already finished every earlier step.
                Logger.Log(Level.Error, $"Error occured while fixing Enterprise zip file days {ex}");
            }
        }
    }
}
