/*
 * Seeds and normalizes default records in a configuration DataSet: default workflows, reason
 * codes, playlists, alarm thresholds, screen-pop variables and language or storage settings. The
 * workflow helpers form a layered path: the enum-based overload resolves a localized name and
 * makes sure the default XAML file sits in the compiled workflow folder, then hands off to the
 * string-based overload, which inserts or refreshes the row. The private helpers each check that
 * their table exists, find rows by a fixed key, name or Reporting code, and rename, reflag or
 * create them. Several switch the thread culture to English and restore it in a finally block, so
 * resource strings resolve in English. Most helpers log and swallow exceptions, but
 * CreateDefaultWorkflow, UpdateDefaultMusicOnHoldPlaylist and
 * OverrideRouterTransferInvalidDestination let them escape.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using BackupRestorer.Properties;
using ICSharpCode.SharpZipLib.Zip;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using SettingsWrapper = jaltaRen.BAL.Settings.Common;
using jaltaRen.BAL.Settings;



using jaltaRen.Configuration.BusinessObjects;
using System.Workflow.ComponentModel;

namespace BackupRestorer.Transformations
{
	/// <summary>
	/// A <see cref="IDataTransformer"/> implementation that chains a collection of 
	/// <see cref="IDataTransformer"/>'s and runs them in the order they are added.
	/// </summary>
	public partial class TransformerChain : IDataTransformer
	{
        #region Default Workflows
        /// <summary>
        /// Inserts a workflow row keyed by workflowId, or refreshes the existing one, in the table
        /// named tableName. The two optional flags are applied only in narrow cases:
        /// continuouslyExecute only on the workflow table, and forceEnableValidationRule only on
        /// newly created multimedia rows.
        /// </summary>
        public static void CreateDefaultWorkflow(DataSet aTransformedData, Guid workflowId, 
            String workflowName, WorkflowType wfType, String tableName,
            bool? continuouslyExecute=null, bool? forceEnableValidationRule=null)
        {
            // A DataSet without the target table is left untouched and nothing is logged, so
            // callers can pass any table name without checking first.
            if(!aTransformedData.Tables.Contains(tableName))
            {
                return;
            }
            try
            {
                // Finds an existing row by primary key using a DataTable filter expression; the
                // Guid is formatted into a quoted literal, e.g. "<pkey> = '0fad...'". Only the
                // first match is used.
                DataRow theRow = aTransformedData.Tables[tableName].Select(String.Format("{0} = '{1}'", mPkey, workflowId)).FirstOrDefault();
                Logger.Log(Level.Low, "Creating default workflow: {0}", workflowName);
                bool hasNewRow = false;
                // A missing row is created with NewRow but is not attached to the table until the
                // end, so a failure while filling columns leaves the table unchanged.
                if (theRow == null)
                {
                    theRow = aTransformedData.Tables[tableName].NewRow();
                    hasNewRow = true;
                }
                else
                {
                    Logger.Log(Level.Low, "Workflow {0} entry already exists. " +
                                           "No need to create.", workflowName);
                }

                // Left as is when the argument is null, so an existing row keeps its stored value;
                // other tables are skipped because they are not assumed to have this column.
                if(continuouslyExecute != null && tableName == TransformerChain.mWorkflowTable)
                {
                    theRow["ContinuouslyExecute"] = continuouslyExecute;
                }
                theRow[mPkey] = workflowId;
                // An existing row keeps its current name, so a workflow renamed earlier is not
                // reset to the default name.
                theRow[mName] = hasNewRow ? workflowName : theRow[mName];
                theRow["Type"] = (int)wfType;
                theRow["ReadOnly"] = false;
                // The audit and flag columns are written on both new and existing rows, so a
                // refresh also resets ReadOnly to false and re-stamps CreatedOn and CreatedBy.
                theRow["CreatedOn"] = DateTime.UtcNow;
                theRow["CreatedBy"] = "Configuration Wizard";
                theRow["ModifiedOn"] = DateTime.UtcNow;
                theRow["ModifiedBy"] = "Configuration Wizard";

                // Validation-rule defaults and the Rows.Add call apply only to new rows; an
                // existing row has already been updated in place above.
                if(hasNewRow)
                {   
                    // Non-multimedia workflow types never have EnableValidationRule set here; for
                    // multimedia types it is true only when the caller passes true explicitly, and
                    // false for null or false.
                    if(WorkflowTypeHelper.IsMultimediaType(wfType))
                    {
                        if (forceEnableValidationRule != null && forceEnableValidationRule.Value == true)
                        {
                            Logger.Log(Level.Low, "Enable Validation Rule set to True for Workflow {0}.", workflowName);
                            theRow["EnableValidationRule"] = true;
                        }
                        else
                        {
                            theRow["EnableValidationRule"] = false;
                        }
                    }

                    aTransformedData.Tables[tableName].Rows.Add(theRow);
                    Logger.Log(Level.Low, "Workflow {0} has been successfully created.", workflowName);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the workflow name and rethrown, so the calling step
                // sees the failure.
                Logger.Log(Level.High, "An error occurred while creating default workflow {1}. Error message: {0}", ex, workflowName);
                throw;
            }
        }
        /// <summary>
        /// The form the 3300 ICP default-node step calls: the default workflow customerWF, registered
        /// under the key mediaServerKey with the directory type directoryStructureType.
        /// </summary>
        public static void CreateDefaultWorkflow(DataSet dataSet, Guid mediaServerKey,
            DefaultWorkflowProvider.DefaultWorkflow customerWF, WorkflowType directoryStructureType, String tableName)
        {
            // The enum argument selects the DefaultWorkflow overload below, with
            // continuouslyExecute null and an empty workflowName, so the localized resource name
            // is used.
            CreateDefaultWorkflow(dataSet, mediaServerKey, customerWF, directoryStructureType, tableName, null);
        }

        /// <summary>
        /// Resolves the default workflow's XAML file and localized display name, makes sure the
        /// file is present in the compiled workflow folder, then delegates to the string-based
        /// overload to write the row.
        /// </summary>
        public static void CreateDefaultWorkflow(DataSet aTransformedData, Guid workflowId, 
            DefaultWorkflowProvider.DefaultWorkflow defaultWorkflowType, WorkflowType wfType, 
            String tableName, bool? continuouslyExecute = null, String workflowName="")
        {
            //copy default workflow file if needed
            var defaultWorkflowPath = DefaultWorkflowProvider.GetXamlPath(defaultWorkflowType);
            // The English name is used only to look up a legacy id; the display name written to
            // the row comes from the resource lookup below.
            var workflowNameEnglish = DefaultWorkflowProvider.GetWorkflowName(defaultWorkflowType);
            // When the English name appears as a value in Legacy_DefaultWorkflowIDs, the matching
            // key names the compiled folder instead of workflowId. The row itself is still keyed
            // by workflowId.
            var newId = Legacy_DefaultWorkflowIDs.ContainsValue(workflowNameEnglish)
                ? Legacy_DefaultWorkflowIDs.Keys.FirstOrDefault(v => Legacy_DefaultWorkflowIDs[v] == workflowNameEnglish)
                : workflowId;
            // The compiled folder is <compiled dir>\<id>; for example an id of 1234... gives a
            // subfolder named by that Guid string.
            var compiledWorkflowDir = Path.Combine(SettingsWrapper.GetWorkflowCompiledDirr(), newId.ToString());
            // The file is copied when the folder is missing or holds at most one .xaml file. A
            // folder that already has two or more .xaml files is assumed complete and is left
            // alone.
            if (!Directory.Exists(compiledWorkflowDir)
                || Directory.GetFiles(compiledWorkflowDir, "*.xaml").Length <= 1)
            {
                if (!Directory.Exists(compiledWorkflowDir))
                {
                    Directory.CreateDirectory(compiledWorkflowDir);
                }
                // The destination keeps the source file name; an existing file of that name is not
                // overwritten, so a folder holding exactly that one file gets no copy.
                var file2 = Path.Combine(compiledWorkflowDir, new FileInfo(defaultWorkflowPath).Name);
                if (!File.Exists(file2))
                {
                    CopyWorkflowFile(defaultWorkflowPath, file2);
                }
            }
            // The resource key is the enum member name, looked up under the current UI culture.
            var localizedwfName = jaltaRen.Configuration.Properties.Resources.ResourceManager.GetString(defaultWorkflowType.ToString());
            // A missing or blank resource throws before any row is written, although the XAML copy
            // above has already happened.
            if (string.IsNullOrWhiteSpace(localizedwfName))
            {
                throw new ArgumentNullException("defaultWorkflowType", 
                    string.Format("Could not find localized workflow name for default type {0} and english name {1}",
                    defaultWorkflowType, workflowNameEnglish));
            }
            // An explicit workflowName wins over the localized name; the last argument forces the
            // validation rule on only for Multimedia_DefaultWorkflow, and only takes effect if the
            // row is new.
            CreateDefaultWorkflow(aTransformedData,
                    workflowId,
                    (!string.IsNullOrEmpty(workflowName) ? workflowName : localizedwfName),
                    wfType,
                    tableName,
                    continuouslyExecute,
                    //eng-50689 - need to turn default multimedia workflow validation rule = on after upgrades   
                    (defaultWorkflowType == DefaultWorkflowProvider.DefaultWorkflow.Multimedia_DefaultWorkflow)
                );
        }
        /// <summary>
        /// Copies a workflow file and falls back to moving it if the copy throws. Neither failure
        /// is rethrown; both are only logged, so callers cannot tell from here whether the file
        /// arrived.
        /// </summary>
        public static void CopyWorkflowFile(string sourceWorkflowFullPath, string destWorkflowFilePath)
        {
            try
            {
                File.Copy(sourceWorkflowFullPath, destWorkflowFilePath);
            }
            catch (Exception)
            {
                Logger.Log(Level.Normal, "Could not copy file from {0} to {1}, going to try to use the move method",
                           sourceWorkflowFullPath, destWorkflowFilePath);
                try
                {
                    // A successful move removes the source file, so a later call with the same
                    // source path will find nothing to copy.
                    File.Move(sourceWorkflowFullPath, destWorkflowFilePath);
                }
                catch (Exception)
                {
                    Logger.Log(Level.Normal, "Could not move file from {0} to {1}", sourceWorkflowFullPath, destWorkflowFilePath);
                }
            }
        }

        #endregion
        #region Methods

        /// <summary>
		/// Chains with <paramref name="aTransformer"/> adding this <see cref="IDataTransformer"/>
		/// to the collection of transformers to run.
		/// </summary>
		/// <param name="aTransformer">The <see cref="IDataTransformer"/> to chain</param>
		public void AddToChain(IDataTransformer aTransformer)
		{
			Transformers.Add(aTransformer);
		}

        /// <summary>
        /// Fills in the enterprise language on every row where Language is null or an empty string,
        /// taking the code from the settings layer; rows with a value are kept.
        /// </summary>
        private static void SetEnterpriseLanguage(DataSet aTransformedData)
        {
            // Set the default Language on the Enterprise Table
            try
            {
                // Both the table and the Language column are checked, so older backups without the
                // column are skipped rather than failing.
                if (aTransformedData.Tables.Contains(EnterpriseTable))
                {
                    if(aTransformedData.Tables[EnterpriseTable].Columns.Contains("Language"))
                    {
                        aTransformedData.Tables[EnterpriseTable].Rows.Cast<DataRow>().ForEach(enterpriseRow =>
                        {
                            // DBNull and an empty string are both treated as unset;
                            // whitespace-only text counts as set and is kept.
                            if(enterpriseRow.IsNull("Language") || enterpriseRow["Language"] is string && String.IsNullOrEmpty(enterpriseRow["Language"] as string))
                            {
                                enterpriseRow["Language"] = SettingsWrapper.GetEnterpriseLanguageCode();
                            }
                        });
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged at Normal level and swallowed, so a language problem does
                // not stop the rest of the restore.
                Logger.Log(Level.Normal, "Unable to set default language on Enterprise. Exception caught: {0}", e);
            }
        }

        /// <summary>
        /// Renames the outbound database connection with the fixed id to the localized resource
        /// name. This happens only while it still holds the literal English default name, so a
        /// connection the user renamed keeps its name.
        /// </summary>
        private void SetDefaultOutboundDatabaseProvider(DataSet aTransformedData)
        {
            var id = new Guid("0FAD6F0A-2D98-46C6-B223-81A061FBC4C0");
            if(aTransformedData.Tables.Contains("tblConfig_Vwm_DBConnection"))
            {
                try
                {
                    // Only the first row matching the fixed Guid is considered; if none exists
                    // nothing is created.
                    var theRow = aTransformedData.Tables["tblConfig_Vwm_DBConnection"].Select(String.Format("{0} = '{1}'", mPkey, id)).FirstOrDefault();
                    if (theRow != null && theRow[mName] as string == "Default Outbound Provider")
                    {
                        theRow[mName] = Properties.Resources.DefaultOutboundProvider;
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the static helpers, this one logs the chain instance itself as
                    // context; the error is not rethrown.
                    Logger.Log(Level.High, "[{0}] - Error setting default Outbound Database Provider: {1}", this, ex.ToString());
                }
            }
        }

        private static void OverrideRouterTransferInvalidDestination(DataSet aTransformedData)
        {
            // A backup without tblConfig_Alarm is skipped. A key that does not parse as a Guid
            // throws out of this method, because nothing here catches.
            if (!aTransformedData.Tables.Contains("tblConfig_Alarm"))
            {
                return;
            }
            // Every row's key is parsed into a Guid and compared with the alarm identifier; the
            // first match is updated.
            var theRow = aTransformedData.Tables["tblConfig_Alarm"].Rows.Cast<DataRow>().FirstOrDefault(row => 
                new Guid(row[mPkey].ToString()) == AlarmIdentifiers.RouterTransferInvalidDestination);
            if (theRow != null)
            {
                // Resets the alarm so only the major threshold is active: a Count threshold of 1
                // with a zero interval, while the minor and critical levels are Disabled with zero
                // values.
                theRow["MinorThresholdValue"] = 0d;
                theRow["MinorThresholdValueIntervalSeconds"] = 0d;
                theRow["MinorThresholdType"] = ThresholdType.Disabled;
                theRow["MajorThresholdValue"] = 1d;
                theRow["MajorThresholdValueIntervalSeconds"] = 0d;
                theRow["MajorThresholdType"] = ThresholdType.Count;
                theRow["CriticalThresholdValue"] = 0d;
                theRow["CriticalThresholdValueIntervalSeconds"] = 0d;
                theRow["CriticalThresholdType"] = ThresholdType.Disabled;
                theRow["ModifiedOn"] = DateTime.UtcNow;
                theRow["ModifiedBy"] = BackupRestorer.Properties.Resources.System;
            }

        }
        /// <summary>
        /// Makes sure the DND reason code with Reporting "1" exists and carries the English
        /// resource name, creating it if missing. The thread culture is forced to English for the
        /// lookup and restored afterwards.
        /// </summary>
        private static void SetDefaultDndReasonCodeNames(DataSet aDataSet)
        {
            // Set the default DND reason code name to the English language so it can be set on the machine properly.
            var currentCulture = Thread.CurrentThread.CurrentCulture;
            var currentUiCulture = Thread.CurrentThread.CurrentUICulture;
            // The UI culture is switched once before the try and again inside it; the values saved
            // above are restored in finally either way.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en");
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
                if (aDataSet.Tables.Contains("tblConfig_DNDReasonCode"))
                {
                    var table = aDataSet.Tables["tblConfig_DNDReasonCode"];
                    // Reporting is compared as text, so stored values of 1 or "1" both match; only
                    // the first such row is renamed.
                    var row = table.Rows.Cast<DataRow>().FirstOrDefault(dataRow => String.Equals(dataRow["Reporting"].ToString(), "1", StringComparison.InvariantCultureIgnoreCase));
                    if (row != null)
                    {
                        row[mName] = Properties.Resources.NoDNDReasonCode;
                        row["ModifiedBy"] = "BackupRestorer";
                    }
                    else
                    {
                        // No row with Reporting "1" exists, so one is created with a new Guid key
                        // and full audit columns.
                        row = table.NewRow();
                        row[mPkey] = Guid.NewGuid();
                        row[mName] = Properties.Resources.NoDNDReasonCode;
                        row["Reporting"] = "1";
                        row["Last_Modified"] = DateTime.UtcNow;
                        row["CreatedOn"] = DateTime.UtcNow;
                        row["ModifiedOn"] = DateTime.UtcNow;
                        row["ModifiedBy"] = "BackupRestorer";
                        row["CreatedBy"] = "BackupRestorer";
                        table.Rows.Add(row);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed; the finally block still puts back the caller's
                // culture.
                Logger.Log(Level.High,
                    "An error occurred while attempting to set the name of the dnd code: {0}", e);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
                Thread.CurrentThread.CurrentUICulture = currentUiCulture;
            }
        }

        //Bug 45243
        private static void UpdateDefaultMusicOnHoldPlaylist(DataSet aTransformedData)
        {
            // Renames the Music On Hold playlist still called "Default" to the localized default
            // name and description. No culture switch is made here, so the resource strings follow
            // the thread's current UI culture.
            if(!aTransformedData.Tables.Contains("tblConfig_Playlist"))
            {
                return;
            }
            var defaultRows = DataSetUtil.SelectByColumn(aTransformedData.Tables["tblConfig_Playlist"],
                                                  mName, "Default");
            // The rename happens only when exactly one row is named "Default"; zero or several
            // matches leave the table unchanged.
            if (defaultRows.Length == 1)
            {
                try
                {
                    Logger.Log(Level.Low, "Updating Default Music On Hold Playlist");
                    defaultRows[0][mName] = Properties.Resources.Default;
                    defaultRows[0]["Description"] = Properties.Resources.DefaultPlan;
                    defaultRows[0]["ModifiedOn"] = DateTime.UtcNow;
                    defaultRows[0]["ModifiedBy"] = Properties.Resources.System;
                }
                catch (Exception e)
                {
                    Logger.Log(Level.High, "An error occurred while updating default Music on Hold Playlist {0}", e);
                    // Unlike the other helpers, a failure here is rethrown after logging.
                    throw;
                }
            }
        }

        /// <summary>
        /// Turns screen-pop sending on for a fixed list of call variables and off for
        /// &lt;&lt;CallID&gt;&gt;, matching rows by exact, case-sensitive name. Missing variables
        /// are logged and not created.
        /// </summary>
        private static void SetSendScreenPopCallVariables(DataSet aDataSet)
        {
            try
            {

                if (aDataSet.Tables.Contains("tblConfig_VWM_Variables"))
                {
                    var variablesTable = aDataSet.Tables["tblConfig_VWM_Variables"];
                    var variableNames = new List<string>
                        { "<<CallerName>>", "<<DNIS>>", "<<ANI>>", "<<TicketId>>", "<<GlobalCallId>>", "<<PortDN>>", "<<HuntGroup>>", "<<Redirect>>",
                            "<<ScreenPopOnRinging>>", "<<PrimaryGlobalCallId>>", "<<SecondaryGlobalCallId>>", "<<CallbackPreferredDateTime>>", "<<CallbackTimeReceived>>", "<<OutboundCallType>>"};

                    var varNamesToDissable = new List<string>();
                    varNamesToDissable.Add("<<CallID>>");


                    // The enable list is applied before the disable list; because <<CallID>> is
                    // not in the enable list, the two passes never touch the same row.
                    variableNames.ForEach(var =>
                                           {
                                               var row = variablesTable.Rows.Cast<DataRow>().FirstOrDefault(r => r[mName].ToString() == var);

                                               if (row != null)
                                               {
                                                   row["SendToScreenPop"] = true;
                                                   // The display name is the variable name with its
                                                   // angle brackets removed, e.g. "<<CallerName>>"
                                                   // becomes "CallerName".
                                                   row["ScreenPopDisplayName"] = @var.Replace("<<", "").Replace(">>", "");

                                                   Logger.Log(Level.Low, "Setting Variable Name {0} to be enabled for ScreenPop by default", var);
                                               }
                                               else
                                               {
                                                   Logger.Log(Level.High, "Could not find  Variable Name {0} ", var);
                                               }
                                           });

                    varNamesToDissable.ForEach(var =>
                    {
                        var row = variablesTable.Rows.Cast<DataRow>().FirstOrDefault(r => r[mName].ToString() == var);

                        if (row != null)
                        {
                            row["SendToScreenPop"] = false;

                            Logger.Log(Level.Low, "Setting Variable Name {0} to be disabled for ScreenPop by default", var);
                        }
                        else
                        {
                            Logger.Log(Level.High, "Could not find  Variable Name {0} ", var);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.High, "An error occurred while attempting to set the name of the Non Compliant account code: {0}", e);
            }
        }


        /// <summary>
        /// Makes sure the four system make-busy codes exist, keyed by Reporting values -3, -2, -1
        /// and 0, and carry English resource names. Each code is renamed if found or created if
        /// missing.
        /// </summary>
        private static void SetDefaultMakeBusyReasonCodeNames(DataSet aDataSet)
        {
            var currentCulture = Thread.CurrentThread.CurrentCulture;
            var currentUiCulture = Thread.CurrentThread.CurrentUICulture;

            Logger.Log(Level.Low, "Setting default make busy reason codes");
            
            try
            {
                // The culture is forced to English inside the try so the finally block always
                // restores the values saved above.
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en");
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");

                if (aDataSet.Tables.Contains("tblConfig_MakeBusyReasonCode"))
                {
                    var table = aDataSet.Tables["tblConfig_MakeBusyReasonCode"];
                    
                    // All four lookups run before any row is added, so a row created for one code
                    // cannot be picked up as the match for another.
                    var workTimerRow = table.Rows.Cast<DataRow>()
                        .FirstOrDefault(dataRow => String.Equals(dataRow["Reporting"].ToString(), "-3", StringComparison.InvariantCultureIgnoreCase));

                    var reseizeRow = table.Rows.Cast<DataRow>()
                        .FirstOrDefault(dataRow => String.Equals(dataRow["Reporting"].ToString(), "-2", StringComparison.InvariantCultureIgnoreCase));
                    
                    var makeBusyRow = table.Rows.Cast<DataRow>()
                        .FirstOrDefault(dataRow => String.Equals(dataRow["Reporting"].ToString(), "-1", StringComparison.InvariantCultureIgnoreCase));
                    
                    var noMakeBusyRow = table.Rows.Cast<DataRow>()
                        .FirstOrDefault(dataRow => String.Equals(dataRow["Reporting"].ToString(), "0", StringComparison.InvariantCultureIgnoreCase));


                    // A found row gets only its name and ModifiedBy changed; ModifiedOn and
                    // Auto_Programmed keep their stored values.
                    if (workTimerRow != null)
                    {
                        Logger.Log(Level.Low, "Renaming Contact Center Worktimer");
                        workTimerRow[mName] = Properties.Resources.MakeBusyContactCenterWorkTimer;
                        workTimerRow["ModifiedBy"] = "BackupRestorer";
                    }
                    else
                    {
                        Logger.Log(Level.Low, "Creating Contact Center Worktimer");

                        // New rows get a fresh Guid key, the Reporting code as text,
                        // Auto_Programmed 0 and all audit columns set to now and "BackupRestorer".
                        // The same pattern repeats for the other three codes.
                        workTimerRow = table.NewRow();
                        workTimerRow[mPkey] = Guid.NewGuid();
                        workTimerRow[mName] = Properties.Resources.MakeBusyContactCenterWorkTimer;
                        workTimerRow["Reporting"] = "-3";
                        workTimerRow["Auto_Programmed"] = 0;
                        workTimerRow["Last_Modified"] = DateTime.UtcNow;
                        workTimerRow["CreatedOn"] = DateTime.UtcNow;
                        workTimerRow["ModifiedOn"] = DateTime.UtcNow;
                        workTimerRow["ModifiedBy"] = "BackupRestorer";
                        workTimerRow["CreatedBy"] = "BackupRestorer";
                        table.Rows.Add(workTimerRow);
                    }

                    if (reseizeRow != null)
                    {
                        Logger.Log(Level.Low, "Renaming Reseize Timer");
                        reseizeRow[mName] = Properties.Resources.MakeBusyReseizeTimer;
                        reseizeRow["ModifiedBy"] = "BackupRestorer";
                    }
                    else
                    {
                        Logger.Log(Level.Low, "Creating Reseize Timer");

                        reseizeRow = table.NewRow();
                        reseizeRow[mPkey] = Guid.NewGuid();
                        reseizeRow[mName] = Properties.Resources.MakeBusyReseizeTimer;
                        reseizeRow["Reporting"] = "-2";
                        reseizeRow["Auto_Programmed"] = 0;
                        reseizeRow["Last_Modified"] = DateTime.UtcNow;
                        reseizeRow["CreatedOn"] = DateTime.UtcNow;
                        reseizeRow["ModifiedOn"] = DateTime.UtcNow;
                        reseizeRow["ModifiedBy"] = "BackupRestorer";
                        reseizeRow["CreatedBy"] = "BackupRestorer";
                        table.Rows.Add(reseizeRow);
                    }

                    if (makeBusyRow != null)
                    {
                        Logger.Log(Level.Low, "Renaming Make Busy Code");
                        makeBusyRow[mName] = Properties.Resources.MakeBusySystemMakeBusyCode;
                        makeBusyRow["ModifiedBy"] = "BackupRestorer";
                    }
                    else
                    {
                        Logger.Log(Level.Low, "Creating Make Busy Code");
                        
                        makeBusyRow = table.NewRow();
                        makeBusyRow[mPkey] = Guid.NewGuid();
                        makeBusyRow[mName] = Properties.Resources.MakeBusySystemMakeBusyCode;
                        makeBusyRow["Reporting"] = "-1";
                        makeBusyRow["Auto_Programmed"] = 0;
                        makeBusyRow["Last_Modified"] = DateTime.UtcNow;
                        makeBusyRow["CreatedOn"] = DateTime.UtcNow;
                        makeBusyRow["ModifiedOn"] = DateTime.UtcNow;
                        makeBusyRow["ModifiedBy"] = "BackupRestorer";
                        makeBusyRow["CreatedBy"] = "BackupRestorer";
                        table.Rows.Add(makeBusyRow);
                    }

                    if (noMakeBusyRow != null)
                    {
                        Logger.Log(Level.Low, "Renaming No Make Busy Code");
                        noMakeBusyRow[mName] = Properties.Resources.MakeBusyNoMakeBusyCode;
                        noMakeBusyRow["ModifiedBy"] = "BackupRestorer";
                    }
                    else
                    {
                        Logger.Log(Level.Low, "Creating No Make Busy Code");

                        noMakeBusyRow = table.NewRow();
                        noMakeBusyRow[mPkey] = Guid.NewGuid();
                        noMakeBusyRow[mName] = Properties.Resources.MakeBusyNoMakeBusyCode;
                        noMakeBusyRow["Reporting"] = "0";
                        noMakeBusyRow["Auto_Programmed"] = 0;
                        noMakeBusyRow["Last_Modified"] = DateTime.UtcNow;
                        noMakeBusyRow["CreatedOn"] = DateTime.UtcNow;
                        noMakeBusyRow["ModifiedOn"] = DateTime.UtcNow;
                        noMakeBusyRow["ModifiedBy"] = "BackupRestorer";
                        noMakeBusyRow["CreatedBy"] = "BackupRestorer";
                        table.Rows.Add(noMakeBusyRow);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including one partway through the four codes, is logged and
                // swallowed; rows already renamed or added stay in the table.
                Logger.Log(Level.High, "An error occurred while attempting to set the name of the Non Compliant account code: {0}", e);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
                Thread.CurrentThread.CurrentUICulture = currentUiCulture;
            }
        }

        /// <summary>
        /// Renames the account code with Reporting "-1" to the English non-compliant resource name
        /// under a temporary English culture. If no such row exists, nothing is created.
        /// </summary>
        private static void SetDefaultAccountCodeName(DataSet aDataSet)
        {
            var currentCulture = Thread.CurrentThread.CurrentCulture;
            var currentUiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en");
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");

                if (aDataSet.Tables.Contains("tblConfig_AccountCode"))
                {
                    var tableAccountCode = aDataSet.Tables["tblConfig_AccountCode"];
                    var rows = tableAccountCode.Rows;
                    var enumerable = rows.Cast<DataRow>();
                    var row = enumerable.FirstOrDefault(dataRow => 
                        String.Equals(dataRow["Reporting"].ToString(), "-1", StringComparison.InvariantCultureIgnoreCase));
                    if (row != null)
                    {
                        // Only the name changes; the audit columns are left as they were.
                        row[mName] = Properties.Resources.NonCompliant;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.High, "An error occurred while attempting to set the name of the Non Compliant account code: {0}", e);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
                Thread.CurrentThread.CurrentUICulture = currentUiCulture;
            }
        }

        /// <summary>
        /// Sets the multimedia storage path setting to a SearchStorage folder under the data
        /// directory, but only when it is empty; only the setting is assigned, and the folder
        /// itself is not created here.
        /// </summary>
        private static void CreateDefaultMultimediaStoragePath()
        {
            try
            {
                if (string.IsNullOrEmpty(SettingsCommonWrapper.MultimediaStoragePath))
                {
                    // Path.Combine keeps the trailing backslash, e.g. a data directory of C:\Data
                    // gives C:\Data\SearchStorage\.
                    SettingsCommonWrapper.MultimediaStoragePath = Path.Combine(SettingsCommonWrapper.DataDir, "SearchStorage\\");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Runs the prompt setup steps in a fixed order: create callback, system, UPIQ and
        /// management prompts, then delete unused prompts and remove the listed prompt members.
        /// </summary>
        private static void CreateDefaultPrompts(DataSet aDataSet)
        {
            try
            {
                Logger.Log(Level.Low, "Creating default prompts...");

                // The steps share one try block, so an exception in any step skips all the steps
                // after it. For example, a failure in CreateSystemPrompts means the UPIQ,
                // management, delete and removal steps never run.
                CreateDefaultCallbackPrompts(aDataSet);
                CreateSystemPrompts(aDataSet);
                CreateDefaultUpiqPrompts(aDataSet);
                CreateManagementPrompts(aDataSet);
                DeleteUnusedPrompts(aDataSet);
                RemovePromptMembersPortugesePortual(aDataSet);

                Logger.Log(Level.Low, "Completed creating default prompts");
            }
            catch (Exception ex)
            {
                // The failure is logged with its message and stack trace and not rethrown, so the
                // caller continues as if prompts had been created.
                Logger.Log(Level.High, "Generating Default Prompts - ERROR: {0} {1}", ex.Message, ex.StackTrace);
            }
        }
        #endregion
    }
}
