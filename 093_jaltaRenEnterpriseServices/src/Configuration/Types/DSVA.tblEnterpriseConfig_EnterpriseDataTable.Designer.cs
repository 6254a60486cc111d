namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSVA : global::System.Data.DataSet {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public partial class tblEnterpriseConfig_EnterpriseDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(System.Guid), null, global::System.Data.MappingType.Element);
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
                this.columnCallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud = new global::System.Data.DataColumn("CallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud);
                this.columnCallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud = new global::System.Data.DataColumn("CallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud);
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
                this.columnIsAgentAssociatedWithAgentGroups = new global::System.Data.DataColumn("IsAgentAssociatedWithAgentGroups", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsAgentAssociatedWithAgentGroups);
                this.columnIsAgentGroupAssociatedWithQueues = new global::System.Data.DataColumn("IsAgentGroupAssociatedWithQueues", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsAgentGroupAssociatedWithQueues);
                this.columnIsEmployeeIDAssociatedWithNewAgents = new global::System.Data.DataColumn("IsEmployeeIDAssociatedWithNewAgents", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEmployeeIDAssociatedWithNewAgents);
                this.columnAssociateAgentsWithMatchingID = new global::System.Data.DataColumn("AssociateAgentsWithMatchingID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssociateAgentsWithMatchingID);
                this.columnIsEmployeeIDAssociatedWithExtensions = new global::System.Data.DataColumn("IsEmployeeIDAssociatedWithExtensions", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEmployeeIDAssociatedWithExtensions);
                this.columnAssociateExtensionsWithMatchingID = new global::System.Data.DataColumn("AssociateExtensionsWithMatchingID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssociateExtensionsWithMatchingID);
                this.columnIsRemoveAgentToEmployee = new global::System.Data.DataColumn("IsRemoveAgentToEmployee", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRemoveAgentToEmployee);
                this.columnIsRemoveAgentToAgentGroups = new global::System.Data.DataColumn("IsRemoveAgentToAgentGroups", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRemoveAgentToAgentGroups);
                this.columnIsRemoveAgentGroupToQueue = new global::System.Data.DataColumn("IsRemoveAgentGroupToQueue", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRemoveAgentGroupToQueue);
                this.columnIsInformAgentsNoAgentGroup = new global::System.Data.DataColumn("IsInformAgentsNoAgentGroup", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsInformAgentsNoAgentGroup);
                this.columnIsInformAgentGroupsNoQueues = new global::System.Data.DataColumn("IsInformAgentGroupsNoQueues", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsInformAgentGroupsNoQueues);
                this.columnIsInformAgentsNoEmployees = new global::System.Data.DataColumn("IsInformAgentsNoEmployees", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsInformAgentsNoEmployees);
                this.columnIsInformExtentsionsNoEmployees = new global::System.Data.DataColumn("IsInformExtentsionsNoEmployees", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsInformExtentsionsNoEmployees);
                this.columnIsValidationRunNightly = new global::System.Data.DataColumn("IsValidationRunNightly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsValidationRunNightly);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Enterprise_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnName.AllowDBNull = false;
                this.columnLastModified.AllowDBNull = false;
                this.columnLicenseSerialNumber.AllowDBNull = false;
                this.columnLicenseSerialNumber.DefaultValue = "\'xxxxxxxxxxxx\'";
                this.columnLicenseMaxVoice.AllowDBNull = false;
                this.columnLicenseMaxVoice.DefaultValue = 0;
                this.columnLicenseMaxVoiceMiTAI.AllowDBNull = false;
                this.columnLicenseMaxVoiceMiTAI.DefaultValue = 0;
                this.columnLicenseMaxiQueue.AllowDBNull = false;
                this.columnLicenseMaxiQueue.DefaultValue = 0;
                this.columnLicenseMaxEmail.AllowDBNull = false;
                this.columnLicenseMaxEmail.DefaultValue = 0;
                this.columnLicenseMaxFax.AllowDBNull = false;
                this.columnLicenseMaxFax.DefaultValue = 0;
                this.columnLicenseMaxMultiMediaAgents.AllowDBNull = false;
                this.columnLicenseMaxMultiMediaAgents.DefaultValue = 0;
                this.columnLicenseMaxKnowledgeBase.AllowDBNull = false;
                this.columnLicenseMaxKnowledgeBase.DefaultValue = 0;
                this.columnLicenseMaxChat.AllowDBNull = false;
                this.columnLicenseMaxChat.DefaultValue = 0;
                this.columnLicenseMaxWebCollaboration.AllowDBNull = false;
                this.columnLicenseMaxWebCollaboration.DefaultValue = 0;
                this.columnLicenseMaintenanceExpires.AllowDBNull = false;
                this.columnServerIPAddress.AllowDBNull = false;
                this.columnServerIPAddress.DefaultValue = "\'\'";
                this.columnServerAlternateHTTPPort.AllowDBNull = false;
                this.columnServerAlternateHTTPPort.DefaultValue = 0;
                this.columnServerIsUsingSSL.AllowDBNull = false;
                this.columnServerIsUsingSSL.DefaultValue = false;
                this.columnMaintenace_StartStopSQL.AllowDBNull = false;
                this.columnMaintenace_StartStopSQL.DefaultValue = false;
                this.columnMaintenance_StartStopIIS.AllowDBNull = false;
                this.columnMaintenance_StartStopIIS.DefaultValue = false;
                this.columnSuperAdvisorPort.AllowDBNull = false;
                this.columnSuperAdvisorPort.DefaultValue = 5024;
                this.columnSuperAuditorPort.AllowDBNull = false;
                this.columnSuperAuditorPort.DefaultValue = 5025;
                this.columnVersion.AllowDBNull = false;
                this.columnVersion.DefaultValue = "\'0.0.0.0\'";
                this.columnZipFilesOlderThanXDays.AllowDBNull = false;
                this.columnZipFilesOlderThanXDays.DefaultValue = 2;
                this.columnPurgeReportsOlderThanXDays.AllowDBNull = false;
                this.columnPurgeReportsOlderThanXDays.DefaultValue = 30;
                this.columnDeleteMaintenanceLogsOlderThanXDays.AllowDBNull = false;
                this.columnDeleteMaintenanceLogsOlderThanXDays.DefaultValue = 30;
                this.columnDeleteConfigBackupFilesOlderThanXDays.AllowDBNull = false;
                this.columnDeleteConfigBackupFilesOlderThanXDays.DefaultValue = 30;
                this.columnMaintMinutes.AllowDBNull = false;
                this.columnMaintMinutes.DefaultValue = 2;
                this.columnIsDemo.AllowDBNull = false;
                this.columnIsDemo.DefaultValue = 0;
                this.columnDemoExpires.AllowDBNull = false;
                this.columnSiteKey.AllowDBNull = false;
                this.columnSiteKey.DefaultValue = "\'sitekey\'";
                this.columnIsLicensed.AllowDBNull = false;
                this.columnIsLicensed.DefaultValue = 1;
                this.columnLicenseMax6120Employees.AllowDBNull = false;
                this.columnLicenseMax6120Employees.DefaultValue = 0;
                this.columnLicenseMaxCostAllocationEmployees.AllowDBNull = false;
                this.columnLicenseMaxCostAllocationEmployees.DefaultValue = 0;
                this.columnLicenseMaxCostAllocationMediaServers.AllowDBNull = false;
                this.columnLicenseMaxCostAllocationMediaServers.DefaultValue = 0;
                this.columnCallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud.AllowDBNull = false;
                this.columnCallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud.DefaultValue = false;
                this.columnCallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud.AllowDBNull = false;
                this.columnCallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud.DefaultValue = false;
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud.AllowDBNull = false;
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud.DefaultValue = 0m;
                this.columnIsLicensedFor6125.AllowDBNull = false;
                this.columnIsLicensedFor6125.DefaultValue = false;
                this.columnPurgeThreshold.AllowDBNull = false;
                this.columnPurgeThreshold.DefaultValue = 250;
                this.columnWarnThreshold.AllowDBNull = false;
                this.columnWarnThreshold.DefaultValue = 300;
                this.columnPurgeBackThresholdMB.AllowDBNull = false;
                this.columnPurgeBackThresholdMB.DefaultValue = 500;
                this.columnPurgingEnabled.AllowDBNull = false;
                this.columnPurgingEnabled.DefaultValue = true;
                this.columnReclaimSQLMemoryAfterPurge.AllowDBNull = false;
                this.columnReclaimSQLMemoryAfterPurge.DefaultValue = true;
                this.columnIsLicensedForTrafficReporting.AllowDBNull = false;
                this.columnIsLicensedForTrafficReporting.DefaultValue = false;
                this.columnIsLicensedForSubscriberModule.AllowDBNull = false;
                this.columnIsLicensedForSubscriberModule.DefaultValue = false;
                this.columnPingPongProtectionMinutes.AllowDBNull = false;
                this.columnPingPongProtectionMinutes.DefaultValue = 2;
                this.columnExchangeRouterOutboundPort.AllowDBNull = false;
                this.columnExchangeRouterOutboundPort.DefaultValue = 8080;
                this.columnShowWarrantyExpiredSystemMessage.AllowDBNull = false;
                this.columnShowWarrantyExpiredSystemMessage.DefaultValue = true;
                this.columnNumberOfTrafficTSpans.AllowDBNull = false;
                this.columnNumberOfTrafficTSpans.DefaultValue = 0;
                this.columnNumberOfSubscriberExtns.AllowDBNull = false;
                this.columnNumberOfSubscriberExtns.DefaultValue = 0;
                this.columnMiTAIProxyServerPort.AllowDBNull = false;
                this.columnMiTAIProxyServerPort.DefaultValue = 5026;
                this.columnEnableCrticalAlaram.AllowDBNull = false;
                this.columnEnableCrticalAlaram.DefaultValue = true;
                this.columnIsCollectedDigitDisplayOn.AllowDBNull = false;
                this.columnIsScreenPopOn.AllowDBNull = false;
                this.columnIsAgentAssociatedWithAgentGroups.AllowDBNull = false;
                this.columnIsAgentGroupAssociatedWithQueues.AllowDBNull = false;
                this.columnIsEmployeeIDAssociatedWithNewAgents.AllowDBNull = false;
                this.columnAssociateAgentsWithMatchingID.AllowDBNull = false;
                this.columnIsEmployeeIDAssociatedWithExtensions.AllowDBNull = false;
                this.columnAssociateExtensionsWithMatchingID.AllowDBNull = false;
                this.columnIsRemoveAgentToEmployee.AllowDBNull = false;
                this.columnIsRemoveAgentToAgentGroups.AllowDBNull = false;
                this.columnIsRemoveAgentToAgentGroups.DefaultValue = true;
                this.columnIsRemoveAgentGroupToQueue.AllowDBNull = false;
                this.columnIsRemoveAgentGroupToQueue.DefaultValue = true;
                this.columnIsInformAgentsNoAgentGroup.AllowDBNull = false;
                this.columnIsInformAgentGroupsNoQueues.AllowDBNull = false;
                this.columnIsInformAgentsNoEmployees.AllowDBNull = false;
                this.columnIsInformExtentsionsNoEmployees.AllowDBNull = false;
                this.columnIsValidationRunNightly.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DSVA.tblEnterpriseConfig_EnterpriseRow NewtblEnterpriseConfig_EnterpriseRow() {
                return ((DSVA.tblEnterpriseConfig_EnterpriseRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DSVA.tblEnterpriseConfig_EnterpriseRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DSVA.tblEnterpriseConfig_EnterpriseRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowChanged != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowChanged(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((DSVA.tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowChanging != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowChanging(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((DSVA.tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowDeleted != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowDeleted(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((DSVA.tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowDeleting != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowDeleting(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((DSVA.tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_EnterpriseRow(DSVA.tblEnterpriseConfig_EnterpriseRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSVA ds = new DSVA();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tblEnterpriseConfig_EnterpriseDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
    }
}
#pragma warning restore 1591
