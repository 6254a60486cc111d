#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSEnterprise : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblEnterpriseConfig_EnterpriseDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_EnterpriseRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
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
                this.columnLicenseMaxOpenMedia = new global::System.Data.DataColumn("LicenseMaxOpenMedia", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxOpenMedia);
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
                this.columnEmailNotificationInterval = new global::System.Data.DataColumn("EmailNotificationInterval", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmailNotificationInterval);
                this.columnEnableCrticalAlaram = new global::System.Data.DataColumn("EnableCrticalAlaram", typeof(global::System.SByte), null, global::System.Data.MappingType.Element);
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
                this.columnAssociateExtensionsWithMatchingID = new global::System.Data.DataColumn("AssociateExtensionsWithMatchingID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssociateExtensionsWithMatchingID);
                this.columnIsEmployeeIDAssociatedWithExtensions = new global::System.Data.DataColumn("IsEmployeeIDAssociatedWithExtensions", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEmployeeIDAssociatedWithExtensions);
                this.columnAssociateAgentsWithMatchingID = new global::System.Data.DataColumn("AssociateAgentsWithMatchingID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssociateAgentsWithMatchingID);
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
                this.columnIsInformExtentsionsNoEmployees.Caption = "IsAgentAssociatedWithAgentGroups";
                base.Columns.Add(this.columnIsInformExtentsionsNoEmployees);
                this.columnIsValidationRunNightly = new global::System.Data.DataColumn("IsValidationRunNightly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsValidationRunNightly);
                this.columnPurgeLifeCycleReportsOlderThanXDays = new global::System.Data.DataColumn("PurgeLifeCycleReportsOlderThanXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeLifeCycleReportsOlderThanXDays);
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
                this.columnScreenpopOnNonACDCalls = new global::System.Data.DataColumn("ScreenpopOnNonACDCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScreenpopOnNonACDCalls);
                this.columnDisplayAccountCodesInCategories = new global::System.Data.DataColumn("DisplayAccountCodesInCategories", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisplayAccountCodesInCategories);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Enterprise_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnName.AllowDBNull = false;
                this.columnLastModified.AllowDBNull = false;
                this.columnLicenseSerialNumber.AllowDBNull = false;
                this.columnLicenseMaxVoice.AllowDBNull = false;
                this.columnLicenseMaxVoiceMiTAI.AllowDBNull = false;
                this.columnLicenseMaxiQueue.AllowDBNull = false;
                this.columnLicenseMaxEmail.AllowDBNull = false;
                this.columnLicenseMaxOpenMedia.AllowDBNull = false;
                this.columnLicenseMaxMultiMediaAgents.AllowDBNull = false;
                this.columnLicenseMaxKnowledgeBase.AllowDBNull = false;
                this.columnLicenseMaxChat.AllowDBNull = false;
                this.columnLicenseMaxWebCollaboration.AllowDBNull = false;
                this.columnLicenseMaintenanceExpires.AllowDBNull = false;
                this.columnServerIPAddress.AllowDBNull = false;
                this.columnServerAlternateHTTPPort.AllowDBNull = false;
                this.columnServerIsUsingSSL.AllowDBNull = false;
                this.columnMaintenace_StartStopSQL.AllowDBNull = false;
                this.columnMaintenance_StartStopIIS.AllowDBNull = false;
                this.columnSuperAdvisorPort.AllowDBNull = false;
                this.columnSuperAuditorPort.AllowDBNull = false;
                this.columnVersion.AllowDBNull = false;
                this.columnZipFilesOlderThanXDays.AllowDBNull = false;
                this.columnPurgeReportsOlderThanXDays.AllowDBNull = false;
                this.columnDeleteConfigBackupFilesOlderThanXDays.AllowDBNull = false;
                this.columnMaintMinutes.AllowDBNull = false;
                this.columnIsDemo.AllowDBNull = false;
                this.columnDemoExpires.AllowDBNull = false;
                this.columnSiteKey.AllowDBNull = false;
                this.columnIsLicensed.AllowDBNull = false;
                this.columnLicenseMax6120Employees.AllowDBNull = false;
                this.columnLicenseMaxCostAllocationEmployees.AllowDBNull = false;
                this.columnLicenseMaxCostAllocationMediaServers.AllowDBNull = false;
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud.AllowDBNull = false;
                this.columnIsLicensedFor6125.AllowDBNull = false;
                this.columnPurgeThreshold.AllowDBNull = false;
                this.columnWarnThreshold.AllowDBNull = false;
                this.columnPurgeBackThresholdMB.AllowDBNull = false;
                this.columnPurgingEnabled.AllowDBNull = false;
                this.columnReclaimSQLMemoryAfterPurge.AllowDBNull = false;
                this.columnIsLicensedForTrafficReporting.AllowDBNull = false;
                this.columnIsLicensedForSubscriberModule.AllowDBNull = false;
                this.columnPingPongProtectionMinutes.AllowDBNull = false;
                this.columnExchangeRouterOutboundPort.AllowDBNull = false;
                this.columnShowWarrantyExpiredSystemMessage.AllowDBNull = false;
                this.columnNumberOfTrafficTSpans.AllowDBNull = false;
                this.columnNumberOfTrafficTSpans.DefaultValue = ((int)(0));
                this.columnNumberOfSubscriberExtns.AllowDBNull = false;
                this.columnNumberOfSubscriberExtns.DefaultValue = ((int)(0));
                this.columnMiTAIProxyServerPort.AllowDBNull = false;
                this.columnMiTAIProxyServerPort.DefaultValue = ((int)(5026));
                this.columnEnableCrticalAlaram.AllowDBNull = false;
                this.columnIsCollectedDigitDisplayOn.AllowDBNull = false;
                this.columnIsCollectedDigitDisplayOn.DefaultValue = false;
                this.columnIsScreenPopOn.AllowDBNull = false;
                this.columnIsScreenPopOn.DefaultValue = false;
                this.columnIsAgentAssociatedWithAgentGroups.AllowDBNull = false;
                this.columnIsAgentAssociatedWithAgentGroups.DefaultValue = false;
                this.columnIsAgentGroupAssociatedWithQueues.AllowDBNull = false;
                this.columnIsAgentGroupAssociatedWithQueues.DefaultValue = false;
                this.columnIsEmployeeIDAssociatedWithNewAgents.AllowDBNull = false;
                this.columnIsEmployeeIDAssociatedWithNewAgents.DefaultValue = false;
                this.columnAssociateExtensionsWithMatchingID.AllowDBNull = false;
                this.columnAssociateExtensionsWithMatchingID.DefaultValue = ((int)(0));
                this.columnIsEmployeeIDAssociatedWithExtensions.AllowDBNull = false;
                this.columnIsEmployeeIDAssociatedWithExtensions.DefaultValue = false;
                this.columnAssociateAgentsWithMatchingID.AllowDBNull = false;
                this.columnAssociateAgentsWithMatchingID.DefaultValue = ((int)(0));
                this.columnIsRemoveAgentToEmployee.AllowDBNull = false;
                this.columnIsRemoveAgentToEmployee.DefaultValue = false;
                this.columnIsRemoveAgentToAgentGroups.AllowDBNull = false;
                this.columnIsRemoveAgentToAgentGroups.DefaultValue = true;
                this.columnIsRemoveAgentGroupToQueue.AllowDBNull = false;
                this.columnIsRemoveAgentGroupToQueue.DefaultValue = true;
                this.columnIsInformAgentsNoAgentGroup.AllowDBNull = false;
                this.columnIsInformAgentsNoAgentGroup.DefaultValue = false;
                this.columnIsInformAgentGroupsNoQueues.AllowDBNull = false;
                this.columnIsInformAgentGroupsNoQueues.DefaultValue = false;
                this.columnIsInformAgentsNoEmployees.AllowDBNull = false;
                this.columnIsInformAgentsNoEmployees.DefaultValue = false;
                this.columnIsInformExtentsionsNoEmployees.AllowDBNull = false;
                this.columnIsInformExtentsionsNoEmployees.DefaultValue = false;
                this.columnIsValidationRunNightly.AllowDBNull = false;
                this.columnIsValidationRunNightly.DefaultValue = false;
                this.columnPurgeLifeCycleReportsOlderThanXDays.AllowDBNull = false;
                this.columnPurgeLifeCycleReportsOlderThanXDays.DefaultValue = ((int)(-1));
                this.columnIsLifeCycleReportsOn.AllowDBNull = false;
                this.columnIsLifeCycleReportsOn.DefaultValue = true;
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnScreenpopOnNonACDCalls.AllowDBNull = false;
                this.columnScreenpopOnNonACDCalls.DefaultValue = false;
                this.columnDisplayAccountCodesInCategories.AllowDBNull = false;
                this.columnDisplayAccountCodesInCategories.DefaultValue = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblEnterpriseConfig_EnterpriseRow NewtblEnterpriseConfig_EnterpriseRow() {
                return ((tblEnterpriseConfig_EnterpriseRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_EnterpriseRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_EnterpriseRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowChanged != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowChanged(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowChanging != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowChanging(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowDeleted != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowDeleted(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowDeleting != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowDeleting(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemovetblEnterpriseConfig_EnterpriseRow(tblEnterpriseConfig_EnterpriseRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
