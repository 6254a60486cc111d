namespace jaltaRen.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSPhoneNumbers")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSPhoneNumbers : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblEnterpriseConfig_EnterpriseDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnLastModified = new global::System.Data.DataColumn("LastModified", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastModified);
                this.columnLicenseSerialNumber = new global::System.Data.DataColumn("LicenseSerialNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseSerialNumber);
                this.columnLicenseMaxVoice = new global::System.Data.DataColumn("LicenseMaxVoice", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxVoice);
                this.columnLicenseMaxVoiceMiTAI = new global::System.Data.DataColumn("LicenseMaxVoiceMiTAI", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxVoiceMiTAI);
                this.columnLicenseMaxiQueue = new global::System.Data.DataColumn("LicenseMaxiQueue", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxiQueue);
                this.columnLicenseMaxEmail = new global::System.Data.DataColumn("LicenseMaxEmail", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxEmail);
                this.columnLicenseMaxFax = new global::System.Data.DataColumn("LicenseMaxFax", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxFax);
                this.columnLicenseMaxMultiMediaAgents = new global::System.Data.DataColumn("LicenseMaxMultiMediaAgents", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxMultiMediaAgents);
                this.columnLicenseMaxKnowledgeBase = new global::System.Data.DataColumn("LicenseMaxKnowledgeBase", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxKnowledgeBase);
                this.columnLicenseMaxChat = new global::System.Data.DataColumn("LicenseMaxChat", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxChat);
                this.columnLicenseMaxWebCollaboration = new global::System.Data.DataColumn("LicenseMaxWebCollaboration", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxWebCollaboration);
                this.columnLicenseMaintenanceExpires = new global::System.Data.DataColumn("LicenseMaintenanceExpires", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaintenanceExpires);
                this.columnServerIPAddress = new global::System.Data.DataColumn("ServerIPAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerIPAddress);
                this.columnServerAlternateHTTPPort = new global::System.Data.DataColumn("ServerAlternateHTTPPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerAlternateHTTPPort);
                this.columnServerIsUsingSSL = new global::System.Data.DataColumn("ServerIsUsingSSL", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerIsUsingSSL);
                this.columnMaintenace_StartStopSQL = new global::System.Data.DataColumn("Maintenace_StartStopSQL", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaintenace_StartStopSQL);
                this.columnMaintenance_StartStopIIS = new global::System.Data.DataColumn("Maintenance_StartStopIIS", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaintenance_StartStopIIS);
                this.columnSuperAdvisorPort = new global::System.Data.DataColumn("SuperAdvisorPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperAdvisorPort);
                this.columnSuperAuditorPort = new global::System.Data.DataColumn("SuperAuditorPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperAuditorPort);
                this.columnVersion = new global::System.Data.DataColumn("Version", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                this.columnZipFilesOlderThanXDays = new global::System.Data.DataColumn("ZipFilesOlderThanXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZipFilesOlderThanXDays);
                this.columnPurgeReportsOlderThanXDays = new global::System.Data.DataColumn("PurgeReportsOlderThanXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeReportsOlderThanXDays);
                this.columnDeleteMaintenanceLogsOlderThanXDays = new global::System.Data.DataColumn("DeleteMaintenanceLogsOlderThanXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeleteMaintenanceLogsOlderThanXDays);
                this.columnDeleteConfigBackupFilesOlderThanXDays = new global::System.Data.DataColumn("DeleteConfigBackupFilesOlderThanXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeleteConfigBackupFilesOlderThanXDays);
                this.columnMaintMinutes = new global::System.Data.DataColumn("MaintMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaintMinutes);
                this.columnIsDemo = new global::System.Data.DataColumn("IsDemo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsDemo);
                this.columnDemoExpires = new global::System.Data.DataColumn("DemoExpires", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDemoExpires);
                this.columnSiteKey = new global::System.Data.DataColumn("SiteKey", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSiteKey);
                this.columnIsLicensed = new global::System.Data.DataColumn("IsLicensed", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensed);
                this.columnLicenseMax6120Employees = new global::System.Data.DataColumn("LicenseMax6120Employees", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMax6120Employees);
                this.columnLicenseMaxCostAllocationEmployees = new global::System.Data.DataColumn("LicenseMaxCostAllocationEmployees", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxCostAllocationEmployees);
                this.columnLicenseMaxCostAllocationMediaServers = new global::System.Data.DataColumn("LicenseMaxCostAllocationMediaServers", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxCostAllocationMediaServers);
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = new global::System.Data.DataColumn("CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud);
                this.columnIsLicensedFor6125 = new global::System.Data.DataColumn("IsLicensedFor6125", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensedFor6125);
                this.columnPurgeThreshold = new global::System.Data.DataColumn("PurgeThreshold", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeThreshold);
                this.columnWarnThreshold = new global::System.Data.DataColumn("WarnThreshold", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWarnThreshold);
                this.columnPurgeBackThresholdMB = new global::System.Data.DataColumn("PurgeBackThresholdMB", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeBackThresholdMB);
                this.columnPurgingEnabled = new global::System.Data.DataColumn("PurgingEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgingEnabled);
                this.columnReclaimSQLMemoryAfterPurge = new global::System.Data.DataColumn("ReclaimSQLMemoryAfterPurge", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReclaimSQLMemoryAfterPurge);
                this.columnIsLicensedForTrafficReporting = new global::System.Data.DataColumn("IsLicensedForTrafficReporting", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensedForTrafficReporting);
                this.columnIsLicensedForSubscriberModule = new global::System.Data.DataColumn("IsLicensedForSubscriberModule", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensedForSubscriberModule);
                this.columnAdminEmailAddress = new global::System.Data.DataColumn("AdminEmailAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAdminEmailAddress);
                this.columnCorporateLogoURL = new global::System.Data.DataColumn("CorporateLogoURL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCorporateLogoURL);
                this.columnPingPongProtectionMinutes = new global::System.Data.DataColumn("PingPongProtectionMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPingPongProtectionMinutes);
                this.columnExchangeRouterOutboundPort = new global::System.Data.DataColumn("ExchangeRouterOutboundPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExchangeRouterOutboundPort);
                this.columnShowWarrantyExpiredSystemMessage = new global::System.Data.DataColumn("ShowWarrantyExpiredSystemMessage", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShowWarrantyExpiredSystemMessage);
                this.columnNumberOfTrafficTSpans = new global::System.Data.DataColumn("NumberOfTrafficTSpans", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfTrafficTSpans);
                this.columnNumberOfSubscriberExtns = new global::System.Data.DataColumn("NumberOfSubscriberExtns", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfSubscriberExtns);
                this.columnMiTAIProxyServerPort = new global::System.Data.DataColumn("MiTAIProxyServerPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMiTAIProxyServerPort);
                this.columnSMTPServerAssociated = new global::System.Data.DataColumn("SMTPServerAssociated", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSMTPServerAssociated);
                this.columnEmailNotificationInterval = new global::System.Data.DataColumn("EmailNotificationInterval", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmailNotificationInterval);
                this.columnEnableCrticalAlaram = new global::System.Data.DataColumn("EnableCrticalAlaram", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableCrticalAlaram);
                this.columnEmployeePkey = new global::System.Data.DataColumn("EmployeePkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeePkey);
                this.columnIsCollectedDigitDisplayOn = new global::System.Data.DataColumn("IsCollectedDigitDisplayOn", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsCollectedDigitDisplayOn);
                this.columnIsScreenPopOn = new global::System.Data.DataColumn("IsScreenPopOn", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsScreenPopOn);
                this.columnScreenPopType = new global::System.Data.DataColumn("ScreenPopType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScreenPopType);
                this.columnCommandLineValue = new global::System.Data.DataColumn("CommandLineValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCommandLineValue);
                this.columnIsEmployeeIDAssociatedWithNewAgents = new global::System.Data.DataColumn("IsEmployeeIDAssociatedWithNewAgents", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEmployeeIDAssociatedWithNewAgents);
                this.columnIsEmployeeIDAssociatedWithExtensions = new global::System.Data.DataColumn("IsEmployeeIDAssociatedWithExtensions", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEmployeeIDAssociatedWithExtensions);
                this.columnIsValidationRunNightly = new global::System.Data.DataColumn("IsValidationRunNightly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsValidationRunNightly);
                this.columnIsLifeCycleReportsOn = new global::System.Data.DataColumn("IsLifeCycleReportsOn", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLifeCycleReportsOn);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnPurgeLifeCycleReportsOlderThanXDays = new global::System.Data.DataColumn("PurgeLifeCycleReportsOlderThanXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeLifeCycleReportsOlderThanXDays);
                this.columnAutoUpdateClientApps = new global::System.Data.DataColumn("AutoUpdateClientApps", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoUpdateClientApps);
                this.columnScreenpopOnNonACDCalls = new global::System.Data.DataColumn("ScreenpopOnNonACDCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScreenpopOnNonACDCalls);
                this.columnLoginWithAssociatedIdentity = new global::System.Data.DataColumn("LoginWithAssociatedIdentity", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoginWithAssociatedIdentity);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.columnSyncStamp = new global::System.Data.DataColumn("SyncStamp", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyncStamp);
                this.columnMisyncUpdateDeviceNames = new global::System.Data.DataColumn("MisyncUpdateDeviceNames", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncUpdateDeviceNames);
                this.columnMisyncIsWriteEnabled = new global::System.Data.DataColumn("MisyncIsWriteEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncIsWriteEnabled);
                this.columnDeleteTrackingCleanupInDays = new global::System.Data.DataColumn("DeleteTrackingCleanupInDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeleteTrackingCleanupInDays);
                this.columnMisyncWriteDeviceNames = new global::System.Data.DataColumn("MisyncWriteDeviceNames", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncWriteDeviceNames);
                this.columnActiveDirectorySyncPaths = new global::System.Data.DataColumn("ActiveDirectorySyncPaths", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveDirectorySyncPaths);
                this.columnScheduleSyncFrequency = new global::System.Data.DataColumn("ScheduleSyncFrequency", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScheduleSyncFrequency);
                this.columnMisyncFKDefaultSite = new global::System.Data.DataColumn("MisyncFKDefaultSite", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncFKDefaultSite);
                this.columnMisyncFKDefaultSecurityRole = new global::System.Data.DataColumn("MisyncFKDefaultSecurityRole", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncFKDefaultSecurityRole);
                this.columnFKCallbackGlobalSettings = new global::System.Data.DataColumn("FKCallbackGlobalSettings", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKCallbackGlobalSettings);
                this.columnUPiQEnabled = new global::System.Data.DataColumn("UPiQEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPiQEnabled);
                this.columnVWMDefaultDestination = new global::System.Data.DataColumn("VWMDefaultDestination", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVWMDefaultDestination);
                this.columnVWMDefaultDestinationType = new global::System.Data.DataColumn("VWMDefaultDestinationType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVWMDefaultDestinationType);
                this.columnDefaultEmployeeLicenseType = new global::System.Data.DataColumn("DefaultEmployeeLicenseType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDefaultEmployeeLicenseType);
                this.columnMisyncFKDefaultSchedule = new global::System.Data.DataColumn("MisyncFKDefaultSchedule", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncFKDefaultSchedule);
                this.columnDisplayAccountCodesInCategories = new global::System.Data.DataColumn("DisplayAccountCodesInCategories", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisplayAccountCodesInCategories);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Enterprise_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = ((string)("\'\'"));
                this.columnLastModified.AllowDBNull = false;
                this.columnLicenseSerialNumber.AllowDBNull = false;
                this.columnLicenseSerialNumber.DefaultValue = ((string)("\'xxxxxxxxxxxx\'"));
                this.columnLicenseMaxVoice.AllowDBNull = false;
                this.columnLicenseMaxVoice.DefaultValue = ((int)(0));
                this.columnLicenseMaxVoiceMiTAI.AllowDBNull = false;
                this.columnLicenseMaxVoiceMiTAI.DefaultValue = ((int)(0));
                this.columnLicenseMaxiQueue.AllowDBNull = false;
                this.columnLicenseMaxiQueue.DefaultValue = ((int)(0));
                this.columnLicenseMaxEmail.AllowDBNull = false;
                this.columnLicenseMaxEmail.DefaultValue = ((int)(0));
                this.columnLicenseMaxFax.AllowDBNull = false;
                this.columnLicenseMaxFax.DefaultValue = ((int)(0));
                this.columnLicenseMaxMultiMediaAgents.AllowDBNull = false;
                this.columnLicenseMaxMultiMediaAgents.DefaultValue = ((int)(0));
                this.columnLicenseMaxKnowledgeBase.AllowDBNull = false;
                this.columnLicenseMaxKnowledgeBase.DefaultValue = ((int)(0));
                this.columnLicenseMaxChat.AllowDBNull = false;
                this.columnLicenseMaxChat.DefaultValue = ((int)(0));
                this.columnLicenseMaxWebCollaboration.AllowDBNull = false;
                this.columnLicenseMaxWebCollaboration.DefaultValue = ((int)(0));
                this.columnLicenseMaintenanceExpires.AllowDBNull = false;
                this.columnServerIPAddress.AllowDBNull = false;
                this.columnServerIPAddress.DefaultValue = ((string)("\'\'"));
                this.columnServerAlternateHTTPPort.AllowDBNull = false;
                this.columnServerAlternateHTTPPort.DefaultValue = ((int)(0));
                this.columnServerIsUsingSSL.AllowDBNull = false;
                this.columnServerIsUsingSSL.DefaultValue = ((bool)(false));
                this.columnMaintenace_StartStopSQL.AllowDBNull = false;
                this.columnMaintenace_StartStopSQL.DefaultValue = ((bool)(false));
                this.columnMaintenance_StartStopIIS.AllowDBNull = false;
                this.columnMaintenance_StartStopIIS.DefaultValue = ((bool)(false));
                this.columnSuperAdvisorPort.AllowDBNull = false;
                this.columnSuperAdvisorPort.DefaultValue = ((int)(5024));
                this.columnSuperAuditorPort.AllowDBNull = false;
                this.columnSuperAuditorPort.DefaultValue = ((int)(5025));
                this.columnVersion.DefaultValue = ((string)("\'0.0.0.0\'"));
                this.columnZipFilesOlderThanXDays.AllowDBNull = false;
                this.columnZipFilesOlderThanXDays.DefaultValue = ((int)(2));
                this.columnPurgeReportsOlderThanXDays.AllowDBNull = false;
                this.columnPurgeReportsOlderThanXDays.DefaultValue = ((int)(30));
                this.columnDeleteMaintenanceLogsOlderThanXDays.AllowDBNull = false;
                this.columnDeleteMaintenanceLogsOlderThanXDays.DefaultValue = ((int)(30));
                this.columnDeleteConfigBackupFilesOlderThanXDays.AllowDBNull = false;
                this.columnDeleteConfigBackupFilesOlderThanXDays.DefaultValue = ((int)(30));
                this.columnMaintMinutes.AllowDBNull = false;
                this.columnMaintMinutes.DefaultValue = ((int)(2));
                this.columnIsDemo.AllowDBNull = false;
                this.columnIsDemo.DefaultValue = ((int)(0));
                this.columnDemoExpires.AllowDBNull = false;
                this.columnSiteKey.AllowDBNull = false;
                this.columnSiteKey.DefaultValue = ((string)("\'sitekey\'"));
                this.columnIsLicensed.AllowDBNull = false;
                this.columnIsLicensed.DefaultValue = ((int)(1));
                this.columnLicenseMax6120Employees.AllowDBNull = false;
                this.columnLicenseMax6120Employees.DefaultValue = ((int)(0));
                this.columnLicenseMaxCostAllocationEmployees.AllowDBNull = false;
                this.columnLicenseMaxCostAllocationEmployees.DefaultValue = ((int)(0));
                this.columnLicenseMaxCostAllocationMediaServers.AllowDBNull = false;
                this.columnLicenseMaxCostAllocationMediaServers.DefaultValue = ((int)(0));
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud.AllowDBNull = false;
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud.DefaultValue = ((decimal)(0m));
                this.columnIsLicensedFor6125.AllowDBNull = false;
                this.columnIsLicensedFor6125.DefaultValue = ((bool)(false));
                this.columnPurgeThreshold.AllowDBNull = false;
                this.columnPurgeThreshold.DefaultValue = ((int)(250));
                this.columnWarnThreshold.AllowDBNull = false;
                this.columnWarnThreshold.DefaultValue = ((int)(300));
                this.columnPurgeBackThresholdMB.AllowDBNull = false;
                this.columnPurgeBackThresholdMB.DefaultValue = ((int)(500));
                this.columnPurgingEnabled.AllowDBNull = false;
                this.columnPurgingEnabled.DefaultValue = ((bool)(true));
                this.columnReclaimSQLMemoryAfterPurge.AllowDBNull = false;
                this.columnReclaimSQLMemoryAfterPurge.DefaultValue = ((bool)(true));
                this.columnIsLicensedForTrafficReporting.AllowDBNull = false;
                this.columnIsLicensedForTrafficReporting.DefaultValue = ((bool)(false));
                this.columnIsLicensedForSubscriberModule.AllowDBNull = false;
                this.columnIsLicensedForSubscriberModule.DefaultValue = ((bool)(false));
                this.columnPingPongProtectionMinutes.AllowDBNull = false;
                this.columnPingPongProtectionMinutes.DefaultValue = ((int)(2));
                this.columnExchangeRouterOutboundPort.AllowDBNull = false;
                this.columnExchangeRouterOutboundPort.DefaultValue = ((int)(5050));
                this.columnShowWarrantyExpiredSystemMessage.AllowDBNull = false;
                this.columnShowWarrantyExpiredSystemMessage.DefaultValue = ((bool)(true));
                this.columnNumberOfTrafficTSpans.AllowDBNull = false;
                this.columnNumberOfTrafficTSpans.DefaultValue = ((int)(0));
                this.columnNumberOfSubscriberExtns.AllowDBNull = false;
                this.columnNumberOfSubscriberExtns.DefaultValue = ((int)(0));
                this.columnMiTAIProxyServerPort.AllowDBNull = false;
                this.columnMiTAIProxyServerPort.DefaultValue = ((int)(5026));
                this.columnEmailNotificationInterval.AllowDBNull = false;
                this.columnEmailNotificationInterval.DefaultValue = ((int)(15));
                this.columnEnableCrticalAlaram.AllowDBNull = false;
                this.columnEnableCrticalAlaram.DefaultValue = ((bool)(true));
                this.columnIsCollectedDigitDisplayOn.AllowDBNull = false;
                this.columnIsCollectedDigitDisplayOn.DefaultValue = ((bool)(false));
                this.columnIsScreenPopOn.AllowDBNull = false;
                this.columnIsScreenPopOn.DefaultValue = ((bool)(false));
                this.columnScreenPopType.AllowDBNull = false;
                this.columnScreenPopType.DefaultValue = ((int)(0));
                this.columnIsEmployeeIDAssociatedWithNewAgents.AllowDBNull = false;
                this.columnIsEmployeeIDAssociatedWithNewAgents.DefaultValue = ((bool)(true));
                this.columnIsEmployeeIDAssociatedWithExtensions.AllowDBNull = false;
                this.columnIsEmployeeIDAssociatedWithExtensions.DefaultValue = ((bool)(true));
                this.columnIsValidationRunNightly.AllowDBNull = false;
                this.columnIsValidationRunNightly.DefaultValue = ((bool)(true));
                this.columnIsLifeCycleReportsOn.AllowDBNull = false;
                this.columnIsLifeCycleReportsOn.DefaultValue = ((bool)(true));
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnPurgeLifeCycleReportsOlderThanXDays.AllowDBNull = false;
                this.columnPurgeLifeCycleReportsOlderThanXDays.DefaultValue = ((int)(-1));
                this.columnAutoUpdateClientApps.AllowDBNull = false;
                this.columnAutoUpdateClientApps.DefaultValue = ((bool)(true));
                this.columnScreenpopOnNonACDCalls.AllowDBNull = false;
                this.columnScreenpopOnNonACDCalls.DefaultValue = ((bool)(false));
                this.columnLoginWithAssociatedIdentity.AllowDBNull = false;
                this.columnLoginWithAssociatedIdentity.DefaultValue = ((bool)(false));
                this.columnSyncStamp.AllowDBNull = false;
                this.columnMisyncUpdateDeviceNames.AllowDBNull = false;
                this.columnMisyncUpdateDeviceNames.DefaultValue = ((bool)(false));
                this.columnMisyncIsWriteEnabled.AllowDBNull = false;
                this.columnMisyncIsWriteEnabled.DefaultValue = ((bool)(false));
                this.columnDeleteTrackingCleanupInDays.AllowDBNull = false;
                this.columnDeleteTrackingCleanupInDays.DefaultValue = ((int)(30));
                this.columnMisyncWriteDeviceNames.AllowDBNull = false;
                this.columnMisyncWriteDeviceNames.DefaultValue = ((bool)(true));
                this.columnScheduleSyncFrequency.AllowDBNull = false;
                this.columnScheduleSyncFrequency.DefaultValue = ((string)("\'00:00:00\'"));
                this.columnUPiQEnabled.AllowDBNull = false;
                this.columnUPiQEnabled.DefaultValue = ((bool)(true));
                this.columnVWMDefaultDestinationType.AllowDBNull = false;
                this.columnVWMDefaultDestinationType.DefaultValue = ((int)(3));
                this.columnDefaultEmployeeLicenseType.AllowDBNull = false;
                this.columnDefaultEmployeeLicenseType.DefaultValue = ((int)(1));
                this.columnDisplayAccountCodesInCategories.AllowDBNull = false;
                this.columnDisplayAccountCodesInCategories.DefaultValue = ((bool)(false));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow NewtblEnterpriseConfig_EnterpriseRow() {
                return ((tblEnterpriseConfig_EnterpriseRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_EnterpriseRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_EnterpriseRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowChanged != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowChanged(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowChanging != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowChanging(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
        }
    }
}
