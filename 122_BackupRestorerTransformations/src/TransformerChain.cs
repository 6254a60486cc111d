using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Net.Mail;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.ProviderInfo;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// The transformer chain is the brain of the system.  Its the first transformer that Restorer calls into and is responsible for everything
    /// that happens to the backup data before its restored.  Things like clearing out old data and creating default data happen here
    /// </summary>
    public partial class TransformerChain : IDataTransformer
    {
        private const string mTimeSlotTableName = "tblCCS_Recurrence";
        private const string mIcp3300MitaiAttributes = "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI";
        private const string mMediaServerTable = "tblEnterpriseConfig_Node";
        private const string mPkey = "Pkey";
        private const string mName = "Name";
        private const string mPromptTable = "tblConfig_VWM_Prompts";
        private const string mWallboarderServiceTable = "tblWallboarder_Service";
        private const string mWallboarderSignGroupTable = "tblWallboarder_SignGroup";
        private const string mWallboarderMessageTable = "tblWallboarder_Message";
        private const string mWallboarderSignTable = "tblWallboarder_Sign";
        private const string mWallboarderPlanTable = "tblWallboarder_Plan";
        private const string mComputerTable = "tblEnterprise_Computer";
        private const string mSiteTable = "tblEnterpriseConfig_Site";
        private const string mCallTypeNational = "National";
        private const string mCallTypeInternational = "International";
        private const string mCallTypeInternal = "Internal";
        private const string mCallTypeLocalOutbound = "LocalOutbound";
        private const string mCallTypeLocalInbound = "LocalInbound";
        private const string mWorkflowTable = "tblConfig_VWM_Callflow";
        private const string mSubroutineTable = "tblConfig_VWM_Subroutine";
        private const string mSecurityRoleTable = "tblSecurity_Role";
        private const string mCountryTable = "tblConfig_Country";
        private const string mCallbackGlobalPropertiesTable = "tblConfig_VWM_CallbackGlobalProperties";
        internal IList<IDataTransformer> Transformers { get; private set; }

        /// <summary>
        /// Set when the backup is flagged as a new install.  From that point
        /// on other components need to know that so they can do thing differently
        /// </summary>
        public static bool IsNewInstall = false;

        public const string EnterpriseTable = "tblEnterpriseConfig_Enterprise";

        public TransformerChain()
        {
            Transformers = new List<IDataTransformer>();
        }

        public string SchemaFilePath
        {
            get
            {
                // The chain uses no schema file. Reads always return null and writes are ignored.
                return null;
            }

            set
            {
                // Nothing to do here
            }
        }

        public string[] Warnings
        {
            get
            {
                var list = new List<string>();
                foreach (var transformer in Transformers)
                {
                    // Warnings are gathered fresh on every read, in chain order.
                    list.AddRange(transformer.Warnings);
                }

                return list.ToArray();
            }
        }

        public string TransformConfigFileLocation
        {
            get
            {
                // Only the first transformer's value is reported. The setter pushes the same value
                // to all of them, so they normally agree.
                var location = this.Transformers
                    .Select(lTransformer => lTransformer.TransformConfigFileLocation)
                    .FirstOrDefault();
                return location;
            }
            set
            {
                foreach (var transformer in this.Transformers)
                {
                    transformer.TransformConfigFileLocation = value;
                }
            }
        }

        public DataSet Backup { get; set; }

        public Version RestoreVersion { get; set; }

        public bool PacifyDatabase { get; set; }
        
        public bool IsRepair { get; set; }

        /// <summary>
        /// runs all the transformations.
        /// </summary>
        public DataSet Transform()
        {
            if (Backup == null)
            {
                throw new InvalidOperationException("No data to transform because Backup is null.");
            }

            // An empty chain is an error rather than a pass-through.
            if (this.Transformers.Count == 0)
            {
                throw new InvalidOperationException("Unable to transform when there are no attached transformers");
            }

            DataSet ds = Backup;

            // Give each transformer a chance to preprocess the whole
            // data set before doing any transformations.

            PreTransform(ds);

            // Order matters: each transformer gets the data set the previous one returned, so
            // later transformers see earlier changes.
            foreach (var transformer in this.Transformers)
            {
                Logger.Log(this, Level.Debug, "Running {0}", transformer.GetType());

                // Each transformer should assume its the start of the chain and works with the data set at hand
                transformer.Backup = ds;
                transformer.PreTransform(ds);
                ds = transformer.Transform();
                transformer.PostTransform(ds);
            }
            // The chain's own PostTransform runs once, after every attached transformer, and works
            // on the final data set.
            PostTransform(ds);
            return ds;
        }

        /// <summary>
        /// Gets called before all of the other transformations get ran.  Confirms that the data set is valid, removes dup records, etc...
        /// </summary>
        public void PreTransform(DataSet aDataSet)
        {
            // Validation runs first so that the clean-up steps that follow work on a data set that
            // has already been checked.
            AssertValid(aDataSet);
            FlagIfIsNewInstall(aDataSet);
            PreserveRdlContent(aDataSet);
            RemoveDuplicateForecastRows(aDataSet);
            ProtectAgainstDateTimeError(aDataSet);
        }

        /// <summary>
        /// Gets called after all of the other transformations get ran.  This method is where any customization of the dataset
        /// for all product releases happen.
        /// </summary>
        public void PostTransform(DataSet dataSet)
        {
            //it's time to pacify the user before we return control to the business layer for restore
            System.Globalization.CultureInfo backupCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Globalization.CultureInfo backupCurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            try
            {
                // Schedule to create 
                //      Business Unit Work Hour as well as 
                //      QueueSpectrum
                //      Default Schedule
                if (!string.IsNullOrEmpty(jaltaRen.BAL.Settings.Server.LanguageCode))
                {
                    // try to change the cilture so that the log messages are in the right language
                    try
                    {
                        // Always set the thread culture to the intended language since its the default
                        // language for this installation.
                        SetThreadCultureBasedOnIntallationLanguage();
                    }
                    catch (Exception ex)
                    {
                        // error in case of there is no language file...
                        Logger.Log(this, Level.Error, "Error swapping cultures. This error is handled and the default culture for setup will be used. {0}", ex);
                    }
                }
                // The schedules are created first because CreateDefaultAlarms later uses the first
                // schedule id.
                Pair<Guid, Guid> defaultSchedules = CreateDefaultSchedules(dataSet);

                // Create Missing business objects which includes
                //      SiteCode Mapping is created if its a single site i.e. site code is set to 0.
                //      Alarm Threshold Mapping
                CreateDefaultBusinessObjects(dataSet);

                // Updates and sets the provider to the default NpgsqlClient provider even when the setup
                // server defines SqlClient to be the default provider.
                SetDefaultOutboundDatabaseProvider( dataSet );

                //  Translate Canned Prompts to Default User Prompts
                CreateDefaultPrompts(dataSet);

                //  Updates and sets the default music on hold playlist if any canned prompt were added 
                //  or modified as a result of restoring from a backup taken in setup.
                UpdateDefaultMusicOnHoldPlaylist(dataSet);

                //  Creation of Offline Attendant
                //  Creation of Carrier Account
                //  Creation of Carrier Trunk 
                //      Assigns the default company business profile to the business object
                CreateCallAccountingDefaults(dataSet);

                this.AddDefaultDndReasonCode(dataSet);
                    //this is coming by default after MAX-584 because local admin is a system role and always going to be empty saves space if not included and
                    //avoids reloading of the security XML for every admin role if all roles are included. MAX-642(Local admin insertion is removed, xml provided with the security manager bundle instead, to handle upgrade scenarios)
                InsertLocalAdminRole(dataSet);
                    //this is coming by default after MAX-455 because Enterprise admin is a system role and always going to be empty saves space if not included and
                    //avoids reloading of the security XML for every admin role if all roles are included
                InsertEnterpriseAdminRole(dataSet);

                //Requirement for script inserting Agent roles if it doesn't already exist.
                InsertDefaultAgentRole(dataSet);

                TransformUtil.CheckFlexLocation(dataSet);

                // Add FeatureLicense Data:
                //      If needed, adds elderix attribute for EMA license.
                //      If needed, adds Canadian Bilingual feature license to the db.
                CheckFor3300Attributes(dataSet);

                // MAX-47 remove the carrier plan association with the media serer. the carrier plan is associated with the ms via the company and not the other way arround
                // MAX-44 something is wrong with the way that we run the carrier plan evaluator forcing me to have to remove the carrier plans from the 
                //        media servers completly in the 3.0.1 upgrade path..
                RemoveOldCarrierPlanToMediaServerAssociation(dataSet);

                // There are too many places that the agent and supervisor last login can get set to a bad datetime thats
                // causing SQL underflow exceptions.  i cant maintain every consumer of the ccagent and ccsupervsior tables
                // so i have to put this bandaid in the transformers
                ProtectAgainstSqlUnderflow(dataSet);

                CreateDefaultAlarms(dataSet, defaultSchedules.First);

                // MAX-135 transfer to queue always returns busy
                OverrideRouterTransferInvalidDestination(dataSet);

                SortPriorityOnPromptMembers(dataSet);

                SetDefaultAccrualMethodInTimeoffTypes( dataSet ); //MAX-703 - force update existing timeoff types

                // MAX-370
                // Must be called after settings refresh due to what the bugfix changes. Otherwise the settings refresh will override the values set here
                CreateDefaultMultimediaStoragePath();                

                SetDefaultAccountCodeName(dataSet);

                SetDefaultMakeBusyReasonCodeNames(dataSet);
                SetDefaultDndReasonCodeNames(dataSet);

                SetSendScreenPopCallVariables(dataSet);

                SetEnterpriseLanguage(dataSet);

                // MAX-7775. this must be done before pacifying and before disable because an alarm can get autoamtically disabled after 5 fails and we count on this method re-enabling them on the next restore
                RemoveRetiredAlarms( dataSet );

                // MAX-3482 - this needs to be done after remove retired alarms so we dont disable an alarm that would have been removed
                DisableAlarms(dataSet);

                // MAX-4140 update alarm thresholds will need to be credited to someone. Im doing because we deployed capex settings that
                //      require certain values for music on hold alarms. This was deployed to the cloud and needs to be deployed
                //      to the DSD XMLs in V4 of Max
                UpdateAlarmThresholds(dataSet);

                // For v3.5
                CreateSystemVariables(dataSet);
                SetDefaultSite(dataSet);
                SetDefaultSecurityRole(dataSet);
                //MAX-3577
                UpdateNewANIInformation(dataSet);
                //MAX-3582
                RenameDefinedVariables(dataSet);
                //MAX-3722
                CreateDefaultQueueSpectrums(dataSet);

                UpdateGlobalAppplicationSettings( dataSet );
                //MAX-4401/MAX-4469
                TransformOfferToAgentGroupActivities(dataSet);

                if (this.PacifyDatabase)
                {
                    Logger.Log(this, Level.Warn, "Pacifying database.");

                    RemoveMailSettings( dataSet );

                    // MAX-581 dont restore this because it would be wrong for a different server
                    SettingsCommonWrapper.MultimediaStoragePath = string.Empty;

                    // a generated backup doesnt have passwords for media servers so dont remove them
                    // if its not a generated backup because that overrrides the password and breaks 
                    // the media server
                    RemoveMediaServerPasswords(dataSet);

                    // Before clearing the media servers, get the PK of the computer the media servers 
                    // were referencing and assign the media servers and ports to that that computer 
                    // in an attempt to keep the db integrity.
                    Guid computerId = GetPacifiedComputerId(dataSet);
                    // Both media servers and ports are pointed at one computer id, so the
                    // references between the tables stay consistent after pacifying.
                    AssignAllMediaServersToComputer(dataSet, computerId);
                    AssignAllPortsToComputer(dataSet, computerId);

                    // 5.0.0 remove ftp enabled setting from report schedulers
                    this.PacifyReportSchedules(dataSet);
                    this.PacifySmsProvider(dataSet);

                    this.PacifyServer(dataSet);
                    this.PacifyEmployeeEmailAddresses(dataSet);

                    this.PacifyIntegratedSoftphoneData(dataSet);
                }
                else
                {
                    //Problem case: When it is not backup generation we need to make sure "tblEnterpriseConfig_VxmlGateway" has it computerId set
                    //since the EnterpriseConfig will not run media server discovery and it may be left null from backup generator setting
                    Guid enterpriseComputerId = GetEnterpriseComputerId(dataSet);
                    // Guid.Empty means no enterprise computer was found, so no assignment is
                    // attempted.
                    if (enterpriseComputerId != Guid.Empty)
                    {
                        AssignMediaServerToComputerIfNotAny(dataSet, enterpriseComputerId);
                    }
                }

                // Repair rewrites the enterprise address and SSL setting from this server's
                // current settings.
                if (IsRepair)
                {
                    //MAX-5854
                    UpdateEnterpriseIpAddress(dataSet);
                }
            }
            finally
            {
                // required to culture original culture since restorer later on restarts services
                // which relies on settings refresh that loads the setup installed culture again.
                RevertThreadCultures( backupCurrentCulture, backupCurrentUICulture );
            }
        }

        private static void UpdateGlobalAppplicationSettings(DataSet dataSet)
        {
            //MAX-4962
            MigrateDesktopIgniteSettings(dataSet);

            //MAX-5220
            MigrateLdapSearchSetting(dataSet);
        }

        private static void MigrateDesktopIgniteSettings(DataSet dataSet)
        {
            Logger.Log(Level.Debug, "Migrating Desktop Ignite Settings");

            // Maps each old desktop font setting name, found under "appSettings", to its new name
            // under the Elderix.RenvoVik section.
            var fontSettings = new Dictionary<string, string>()
            {
                { "FontSize", "EmailClientFontSize" },
                { "FontType", "EmailClientFontType" },
                { "FontZoom", "EmailClientFontZoom" }
            };
            if (dataSet.Tables.Contains("ApplicationConfigurationSettings"))
            {
                var globalAppSettings = dataSet.Tables["ApplicationConfigurationSettings"];

                // ToList takes a copy before rows are added below, so the new rows never show up
                // in this loop.
                var desktopSettings = globalAppSettings.AsEnumerable()
                    .Where(s => s["SectionGroup"].ToString() == "appSettings" && fontSettings.ContainsKey(s[mName].ToString())).ToList();

                if (desktopSettings.Any())
                {
                    Logger.Log(Level.Debug, "Backup contains Desktop Ignite Global Application Settings. Migrating settings to WebIgnite ");

                    desktopSettings.ForEach(setting =>
                    {
                        var sectionGroup = "Elderix.RenvoVik.Properties.Settings";
                        var desktopName = setting[mName].ToString();
                        var webignitename = fontSettings[desktopName];

                        // A DataRow indexer returns DBNull, not null, for an empty cell, so these
                        // fallbacks only apply if the value really is null. DBNull is copied over
                        // unchanged.
                        object value = setting["Value"] ?? string.Empty;
                        object description = setting["Description"] ?? string.Empty;

                        // The match is by name only, not by section group. A same-named setting in
                        // any section stops the migration for that font setting.
                        var existingSetting = globalAppSettings.SelectByColumn(mName, webignitename);
                        if (!existingSetting.Any())
                        {
                            // The log shows the old desktop name, while the row below is stored
                            // under the new WebIgnite name.
                            Logger.Log(Level.Debug, "Adding GlobalAppSetting: SectionGroup: [{0}] Name [{1}] Value [{2}] Description [{3}].", sectionGroup, desktopName, value, description);

                            var globalAppSetting = globalAppSettings.NewRow();
                            globalAppSetting[mPkey] = Guid.NewGuid();
                            globalAppSetting["Application"] = string.Empty;
                            globalAppSetting["SectionGroup"] = sectionGroup;
                            globalAppSetting[mName] = webignitename;
                            globalAppSetting["Value"] = value;
                            globalAppSetting["Description"] = description;
                            globalAppSetting["CreatedOn"] = DateTime.UtcNow;
                            globalAppSetting["CreatedBy"] = "Backup Restorer";
                            globalAppSetting["ModifiedOn"] = DateTime.UtcNow;
                            globalAppSetting["ModifiedBy"] = "Backup Restorer";
                            globalAppSetting["CreatedByClientId"] = Guid.Empty;
                            globalAppSetting["ModifiedByClientId"] = Guid.Empty;
                            globalAppSettings.Rows.Add(globalAppSetting);
                        }
                        else
                        {
                            Logger.Log(Level.Debug, "Backup contains Global Application Setting for [{0}]. Desktop Setting [{1}] will not be migrated.", webignitename, desktopName);
                        }
                    });
                }
                else
                {
                    Logger.Log(Level.Debug, "Backup does not contain Desktop Ignite Global Application Settings");
                }
            }
            else
            {
                Logger.Log(Level.Debug, "Backup does not contain Application Settings");
            }
        }

        private static void MigrateLdapSearchSetting(DataSet dataSet)
        {
            Logger.Log(Level.Debug, "Migrating Ldap Search Setting");

            if (dataSet.Tables.Contains(TransformerChain.EnterpriseTable))
            {
                DataTable enterpriseTable = dataSet.Tables[EnterpriseTable];
                // Only the first enterprise row is used; any further rows are left alone.
                DataRow enterprise = enterpriseTable.Rows.Cast<DataRow>().FirstOrDefault();

                if (enterprise != null)
                {
                    if (enterpriseTable.Columns.Contains("DisableLdapSearching"))
                    {
                        if (dataSet.Tables.Contains("ApplicationConfigurationSettings"))
                        {
                            var globalAppSettings = dataSet.Tables["ApplicationConfigurationSettings"];

                            var disablingLdapSetting = globalAppSettings.AsEnumerable()
                                .FirstOrDefault(s => s["SectionGroup"].ToString() == "Elderix.RenvoVik.Properties.Settings" && s[mName].ToString() == "DisableLdapSearching");

                            var enableActiveDirectorySearchSetting = globalAppSettings.AsEnumerable()
                                .FirstOrDefault(s => s["SectionGroup"].ToString() == "Elderix.Routing.Common.Properties.Settings" && s[mName].ToString() == "EnableActiveDirectorySearch");

                            // Start from "searching allowed" and OR in each source. Either old
                            // setting can turn searching off, and neither can turn it back on.
                            bool disableLdapSearching = false;

                            //we need to combine the two settings into one because they had different meanings:
                            // DisableLdapSearching = if true then every search will return no matches
                            // EnableActiveDirectorySearch = if false then very search will return no matches
                            if (disablingLdapSetting != null)
                            {
                                Logger.Log(Level.Debug, "DisableLdapSearching setting found. Parsing value...");
                                var value = disablingLdapSetting["Value"] != null ? disablingLdapSetting["Value"].ToString() : string.Empty;
                                bool disable = false;
                                bool.TryParse(value, out disable);
                                // TryParse leaves disable false for an empty or unparsable value,
                                // so a missing or bad value never disables searching.
                                disableLdapSearching = disableLdapSearching || disable;
                                disablingLdapSetting.Delete();
                            }
                            else
                            {
                                Logger.Log(Level.Debug, "Backup does not contain DisableLdapSearching Setting");
                            }
                            if (enableActiveDirectorySearchSetting != null)
                            {
                                if (!disableLdapSearching)
                                {
                                    Logger.Log(Level.Debug, "EnableActiveDirectorySearch setting found. Parsing value...");
                                    var value = enableActiveDirectorySearchSetting["Value"] != null ? enableActiveDirectorySearchSetting["Value"].ToString() : string.Empty;
                                    // TryParse writes false into its out argument when parsing
                                    // fails, so an empty or unparsable value is set back to
                                    // enableLdap = true, keeping searching enabled.
                                    bool enableLdap = true; //save has to be true if the setting wasn't found
                                    if (!bool.TryParse(value, out enableLdap)) enableLdap = true;
                                    disableLdapSearching = disableLdapSearching || !enableLdap;
                                }
                                else
                                {
                                    Logger.Log(Level.Debug, "Skipping the evaluation of the EnableActiveDirectorySearch setting because we are already disabling ldap searching based on the value of DisableLdapSearching setting.");
                                }
                                // The setting is deleted even when its evaluation was skipped.
                                // This way both old settings are always gone once either one has
                                // been folded into the enterprise row.
                                enableActiveDirectorySearchSetting.Delete();
                            }
                            else
                            {
                                Logger.Log(Level.Debug, "Backup does not contain EnableActiveDirectorySearch Setting");
                            }
                            // The enterprise row is written only if at least one old setting
                            // existed. This keeps an enterprise value already in the backup when
                            // there is nothing to migrate.
                            if (disablingLdapSetting != null || enableActiveDirectorySearchSetting != null)
                            {
                                Logger.Log(Level.Debug, "Moving Ldap Search Setting to Enterprise with a value of DisableLdapSearching = {0}", disableLdapSearching);
                                // Stored as 1 or 0, not as a bool, to fit the column type in the
                                // backup.
                                enterprise["DisableLdapSearching"] = disableLdapSearching ? 1 : 0;
                                enterprise["LastModified"] = DateTime.UtcNow;
                                enterprise["ModifiedOn"] = DateTime.UtcNow;
                                enterprise["ModifiedBy"] = "Backup Restorer";
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Debug, "Backup does not contain Application Settings");
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Debug, "Backup does not contain Enterprise DisableLdapSearching column");
                    }
                }
                else
                {
                    Logger.Log(Level.Debug, "Backup does not contain Enterprise.");

                }
            }
            else
            {
                Logger.Log(Level.Debug, "Backup does not contain Enterprise Table");
            }
        }

        private static void UpdateEnterpriseIpAddress(DataSet dataSet)
        {
            if (dataSet.Tables.Contains(TransformerChain.EnterpriseTable))
            {
                DataTable table = dataSet.Tables[EnterpriseTable];

                //assume 1 enterprise
                DataRow enterprise = table.Rows.Cast<DataRow>().FirstOrDefault();

                if (enterprise != null)
                {
                    bool changeUrlIP = false;
                    bool ipChanged = false;
                    // The cast assumes the column holds a non-null bool. A DBNull value here
                    // throws, and the exception leaves PostTransform through its finally block.
                    if ((bool)enterprise[Enterprise.Properties.ServerIsUsingSSL.FieldName] != SettingsCommonWrapper.SSL)
                    {
                        Logger.Log(Level.Debug, "Updating Enterprise SSL setting: SSL [{0}].", SettingsCommonWrapper.SSL);
                        enterprise[Enterprise.Properties.ServerIsUsingSSL.FieldName] = SettingsCommonWrapper.SSL;
                        ipChanged = true;
                    }

                    string oldIP = enterprise[Enterprise.Properties.ServerIPAddress.FieldName].ToString();

                    // Only a changed address sets changeUrlIP; a changed SSL flag alone sets
                    // ipChanged. Either one is enough to rewrite the screen-pop command below.
                    if (oldIP != SettingsCommonWrapper.EnterpriseIPAddress)
                    {
                        Logger.Log(Level.Debug, "Updating Enterprise Ip Address: Address [{0}]", SettingsCommonWrapper.EnterpriseIPAddress);
                        enterprise[Enterprise.Properties.ServerIPAddress.FieldName] = SettingsCommonWrapper.EnterpriseIPAddress;
                        changeUrlIP = true;
                    }

                    string commandLine = enterprise[Enterprise.Properties.CommandLineValue.FieldName].ToString();

                    if (commandLine.Contains("ZENVAFENWeb/Webforms/Reporting/ElderixSPWebTraceReport.aspx") && (changeUrlIP || ipChanged))
                    {
                        commandLine = string.IsNullOrEmpty(oldIP) ? commandLine : commandLine.Replace(oldIP, SettingsCommonWrapper.EnterpriseIPAddress);
                        commandLine = SettingsCommonWrapper.SSL ? commandLine.Replace("http://", "https://") : commandLine.Replace("https://", "http://");
                        Logger.Log(Level.Debug, "Updating Enterprise Screenpop command : [{0}].", commandLine);
                        enterprise[Enterprise.Properties.CommandLineValue.FieldName] = commandLine;
                    }

                }
            }
        }

        //MAX-3722
        private static void CreateDefaultQueueSpectrums(DataSet dataSet)
        {
            try
            {
                if (dataSet.Tables.Contains("tblConfig_Queue") && dataSet.Tables.Contains("tblConfig_QueueSpectrums"))
                {
                    DataTable spectrumTable = dataSet.Tables["tblConfig_QueueSpectrums"];
                    DataSetUtil.ForEachRowInTable(dataSet, "tblConfig_Queue", (row) =>
                                                            {
                                                                // A queue that already has any spectrum row keeps
                                                                // what it has. The defaults go only to queues with
                                                                // none, so a restore run twice adds no duplicates.
                                                                var queueRecords = spectrumTable.SelectByColumn(QueueSpectrum.Properties.QueueRefID.FieldName, new Guid(row["pkey"].ToString())).ToList();
                                                                if (!queueRecords.Any())

                                                                {
                                                                    Logger.Log(Level.Debug, "Creating default Queue Spectrums for Queue {0} - {1}", row["Reporting"], row[TransformerChain.mName]);
                                                                    // One row is created for every value of the enum, so
                                                                    // adding an enum member adds a default spectrum row
                                                                    // of that type to each such queue.
                                                                    foreach (SpectrumTypeFromDB spectrumType in (SpectrumTypeFromDB[])Enum.GetValues(typeof(SpectrumTypeFromDB)))
                                                                    {
                                                                        DataRow spectrumRow = spectrumTable.NewRow();
                                                                        spectrumRow[QueueSpectrum.Properties.QueueRefID.FieldName] = row["pkey"];
                                                                        spectrumRow[QueueSpectrum.Properties.SpectrumTypeRefID.FieldName] = (int)spectrumType;
                                                                        spectrumRow[QueueSpectrum.Properties.CreatedBy.FieldName] = "Backup Restorer";

                                                                        TransformerChain.SetDefaultSpectrumValues(spectrumRow);

                                                                        spectrumTable.Rows.Add(spectrumRow);
                                                                    }
                                                                }
                                                            });
                }
            }
            catch (Exception e)
            {
                
                // Failures are logged and swallowed, so the restore goes on, possibly with only
                // some of the queues given spectrums.
                Logger.Log(Level.Error, "Generating Queue Spectrums - ERROR: {0} {1}",e.Message,e.StackTrace);
            }
        }

        private static void SetDefaultSpectrumValues(DataRow spectrum)
        {
            // The row was just given an int, and unboxing it straight to the enum works because
            // the enum's underlying type is int.
            switch ((SpectrumTypeFromDB)spectrum[QueueSpectrum.Properties.SpectrumTypeRefID.FieldName])
            {
                case SpectrumTypeFromDB.Abandon:
                    spectrum[QueueSpectrum.Properties.ThreshHold1.FieldName] = 10;
                    spectrum[QueueSpectrum.Properties.ThreshHold2.FieldName] = 60;
                    spectrum[QueueSpectrum.Properties.ThreshHold3.FieldName] = 180;
                    spectrum[QueueSpectrum.Properties.ThreshHold4.FieldName] = 240;
                    spectrum[QueueSpectrum.Properties.ThreshHold5.FieldName] = 300;
                    spectrum[QueueSpectrum.Properties.ThreshHold6.FieldName] = 360;
                    spectrum[QueueSpectrum.Properties.ThreshHold7.FieldName] = 420;
                    spectrum[QueueSpectrum.Properties.ThreshHold8.FieldName] = 480;
                    spectrum[QueueSpectrum.Properties.ThreshHold9.FieldName] = 540;
                    break;
                case SpectrumTypeFromDB.ServiceLevel:
                    spectrum[QueueSpectrum.Properties.ThreshHold1.FieldName] = 1;
                    spectrum[QueueSpectrum.Properties.ThreshHold2.FieldName] = 3;
                    spectrum[QueueSpectrum.Properties.ThreshHold3.FieldName] = 5;
                    spectrum[QueueSpectrum.Properties.ThreshHold4.FieldName] = 8;
                    spectrum[QueueSpectrum.Properties.ThreshHold5.FieldName] = 10;
                    spectrum[QueueSpectrum.Properties.ThreshHold6.FieldName] = 12;
                    spectrum[QueueSpectrum.Properties.ThreshHold7.FieldName] = 15;
                    spectrum[QueueSpectrum.Properties.ThreshHold8.FieldName] = 18;
                    spectrum[QueueSpectrum.Properties.ThreshHold9.FieldName] = 20;
                    break;
                default:
                    // Types other than Wait and Frequency all share this generic ladder of nine
                    // ascending thresholds.
                    spectrum[QueueSpectrum.Properties.ThreshHold1.FieldName] = 5;
                    spectrum[QueueSpectrum.Properties.ThreshHold2.FieldName] = 10;
                    spectrum[QueueSpectrum.Properties.ThreshHold3.FieldName] = 15;
                    spectrum[QueueSpectrum.Properties.ThreshHold4.FieldName] = 20;
                    spectrum[QueueSpectrum.Properties.ThreshHold5.FieldName] = 30;
                    spectrum[QueueSpectrum.Properties.ThreshHold6.FieldName] = 40;
                    spectrum[QueueSpectrum.Properties.ThreshHold7.FieldName] = 60;
                    spectrum[QueueSpectrum.Properties.ThreshHold8.FieldName] = 80;
                    spectrum[QueueSpectrum.Properties.ThreshHold9.FieldName] = 120;
                    break;
            }
        }

        /// <summary>
        /// When licensed for SIP, the server row should have its ip address set to
        /// the Enterprise IP. Reasoning is that in SIP, the TIGE Comm process is
        /// colocated with the SIPGateway process.
        /// </summary>
        private void PacifyServer(DataSet dataSet)
        {
            var licenseInformation = TransformUtil.GetLicenseInformation();
            if (licenseInformation.IsLicensedForSIPCC)
            {
                //in SIP systems, the TIGE comm needs to be resolvable at the
                //EnterpriseIP value. So, this block sets the ip of the Server 
                //to the Enterprise IP, but only if the ip 
                //of the server is not 0.0.0.0 (this would be the
                //case in 3.0.0 and 3.0.1 where no IP details were past
                //along in the Server PO. 
                //So, in the case of 3.0.0 and 3.0.1, we just leave a lot of the 
                //server details default.

                Logger.Log(this, Level.Debug, "Updating Server IP to be the Enterprise IP as its licensed for SIP");
                dataSet.Tables[mComputerTable].AsEnumerable().ForEach(row =>
                {
                    if (row["ComputerIP"].ToString() != "0.0.0.0")
                    {
                        Logger.Log(this, Level.Debug, "Updating Server IP modifying IP address from [{0}] to [{1}]", row["ComputerIP"], jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
                        row["ComputerIP"] = jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
                    }
                });
            }
        }

        //MAX-6232
        private void PacifyEmployeeEmailAddresses(DataSet dataSet)
        {
            Logger.Log(this, Level.Debug, "Pacifying Employee Email Addresses");

            if (dataSet.Tables.Contains("tblConfig_Employee"))
            {
                foreach (DataRow dr in dataSet.Tables["tblConfig_Employee"].Rows)
                {
                    string email = dr["EmailAddress"] != DBNull.Value ? dr["EmailAddress"].ToString() : string.Empty;

                    if (!string.IsNullOrEmpty(email))
                    {
                        try
                        {
                            var address = new MailAddress(email);
                            if (address != null && !string.IsNullOrEmpty(address.Host))
                            {
                                dr["EmailAddress"] = email.Replace(address.Host, "pacified-mail.example");
                            }
                        }
                        catch
                        {
                            // MailAddress throws on text it can't parse. Such an address is
                            // cleared rather than kept, so no real address survives pacifying.
                            if (Logger.ShouldLog(Level.Warn))
                            {
                                Logger.Log(Level.Warn, "Invalid Email address found for Employee: [{0} {1}] Reporting: [{2}] Invalid Email: [{3}], Clearing Email field.",
                                    dr["FirstName"], dr["LastName"], dr["Reporting"], dr["EmailAddress"]);
                            }

                            dr["EmailAddress"] = string.Empty;
                        }
                    }
                }
            }
        }

        private void PacifySmsProvider(DataSet dataSet)
        {
            Logger.Log(this, Level.Debug, "Pacifying SMS providers");

            // The table is indexed straight away. If it is missing from the backup this throws,
            // unlike the employee step, which checks first.
            dataSet.Tables["tblConfig_SmsProvider"].AsEnumerable().ForEach(row =>
            {
                var providerInfoTable = ProviderInfoUtil.Deserialize(row["ProviderInfo"].ToString());
                // The provider info is serialized back only when a value was overwritten, so rows
                // that were not touched keep their original text.
                var pacified = false;  // think of this as dirty flag
                if (providerInfoTable != null)
                {
                    
                    // Only the Twilio credentials and the HttpGeneric webhook are overwritten.
                    // Other provider types pass through unchanged.
                    if (providerInfoTable.TableName.EqualsIgnoreCase("Twilio"))
                    {
                        foreach (DataRow providerInfoRow in providerInfoTable.Rows)
                        {
                            if (providerInfoRow["Key"].ToString().EqualsIgnoreCase("AccountSid") ||
                                providerInfoRow["Key"].ToString().EqualsIgnoreCase("AuthToken"))
                            {
                                providerInfoRow["Value"] = "pacify";

                                pacified = true;
                            }
                        }
                    }
                    else if (providerInfoTable.TableName.EqualsIgnoreCase("HttpGeneric"))
                    {
                        foreach (DataRow providerInfoRow in providerInfoTable.Rows)
                        {
                            if (providerInfoRow["Key"].ToString().EqualsIgnoreCase("WebhookUrl"))
                            {
                                providerInfoRow["Value"] = "pacify";

                                pacified = true;
                            }
                        }
                    }
                }

                if (pacified)
                {
                    row["ProviderInfo"] = DataSetUtil.ToString(providerInfoTable);
                }
            });

        }
    }
}
