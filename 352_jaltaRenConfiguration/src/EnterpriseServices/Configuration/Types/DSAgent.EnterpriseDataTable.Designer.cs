namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSAgent : global::System.Data.DataSet {
        public partial class tblEnterpriseConfig_EnterpriseDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_EnterpriseRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnLastModified;
            
            private global::System.Data.DataColumn columnLicenseSerialNumber;
            
            private global::System.Data.DataColumn columnLicenseMaxVoice;
            
            private global::System.Data.DataColumn columnLicenseMaxVoiceMiTAI;
            
            private global::System.Data.DataColumn columnLicenseMaxiQueue;
            
            private global::System.Data.DataColumn columnLicenseMaxEmail;
            
            private global::System.Data.DataColumn columnLicenseMaxOpenMedia;
            
            private global::System.Data.DataColumn columnLicenseMaxMultiMediaAgents;
            
            private global::System.Data.DataColumn columnLicenseMaxKnowledgeBase;
            
            private global::System.Data.DataColumn columnLicenseMaxChat;
            
            private global::System.Data.DataColumn columnLicenseMaxWebCollaboration;
            
            private global::System.Data.DataColumn columnLicenseMaintenanceExpires;
            
            private global::System.Data.DataColumn columnServerIPAddress;
            
            private global::System.Data.DataColumn columnServerAlternateHTTPPort;
            
            private global::System.Data.DataColumn columnServerIsUsingSSL;
            
            private global::System.Data.DataColumn columnMaintenace_StartStopSQL;
            
            private global::System.Data.DataColumn columnMaintenance_StartStopIIS;
            
            private global::System.Data.DataColumn columnSuperAdvisorPort;
            
            private global::System.Data.DataColumn columnSuperAuditorPort;
            
            private global::System.Data.DataColumn columnVersion;
            
            private global::System.Data.DataColumn columnZipFilesOlderThanXDays;
            
            private global::System.Data.DataColumn columnPurgeReportsOlderThanXDays;
            
            private global::System.Data.DataColumn columnDeleteConfigBackupFilesOlderThanXDays;
            
            private global::System.Data.DataColumn columnMaintMinutes;
            
            private global::System.Data.DataColumn columnIsDemo;
            
            private global::System.Data.DataColumn columnDemoExpires;
            
            private global::System.Data.DataColumn columnSiteKey;
            
            private global::System.Data.DataColumn columnIsLicensed;
            
            private global::System.Data.DataColumn columnLicenseMax6120Employees;
            
            private global::System.Data.DataColumn columnLicenseMaxCostAllocationEmployees;
            
            private global::System.Data.DataColumn columnLicenseMaxCostAllocationMediaServers;
            
            private global::System.Data.DataColumn columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud;
            
            private global::System.Data.DataColumn columnIsLicensedFor6125;
            
            private global::System.Data.DataColumn columnPurgeThreshold;
            
            private global::System.Data.DataColumn columnWarnThreshold;
            
            private global::System.Data.DataColumn columnPurgeBackThresholdMB;
            
            private global::System.Data.DataColumn columnPurgingEnabled;
            
            private global::System.Data.DataColumn columnReclaimSQLMemoryAfterPurge;
            
            private global::System.Data.DataColumn columnIsLicensedForTrafficReporting;
            
            private global::System.Data.DataColumn columnIsLicensedForSubscriberModule;
            
            private global::System.Data.DataColumn columnAdminEmailAddress;
            
            private global::System.Data.DataColumn columnCorporateLogoURL;
            
            private global::System.Data.DataColumn columnPingPongProtectionMinutes;
            
            private global::System.Data.DataColumn columnExchangeRouterOutboundPort;
            
            private global::System.Data.DataColumn columnShowWarrantyExpiredSystemMessage;
            
            private global::System.Data.DataColumn columnIsCollectedDigitDisplayOn;
            
            private global::System.Data.DataColumn columnIsScreenPopOn;
            
            private global::System.Data.DataColumn columnScreenPopType;
            
            private global::System.Data.DataColumn columnCommandLineValue;
            
            private global::System.Data.DataColumn columnIsAgentAssociatedWithAgentGroups;
            
            private global::System.Data.DataColumn columnIsAgentGroupAssociatedWithQueues;
            
            private global::System.Data.DataColumn columnIsEmployeeIDAssociatedWithNewAgents;
            
            private global::System.Data.DataColumn columnAssociateAgentsWithMatchingID;
            
            private global::System.Data.DataColumn columnIsEmployeeIDAssociatedWithExtensions;
            
            private global::System.Data.DataColumn columnAssociateExtensionsWithMatchingID;
            
            private global::System.Data.DataColumn columnIsRemoveAgentToEmployee;
            
            private global::System.Data.DataColumn columnIsRemoveAgentToAgentGroups;
            
            private global::System.Data.DataColumn columnIsRemoveAgentGroupToQueue;
            
            private global::System.Data.DataColumn columnIsInformAgentsNoAgentGroup;
            
            private global::System.Data.DataColumn columnIsInformAgentGroupsNoQueues;
            
            private global::System.Data.DataColumn columnIsInformAgentsNoEmployees;
            
            private global::System.Data.DataColumn columnIsInformExtentsionsNoEmployees;
            
            private global::System.Data.DataColumn columnIsValidationRunNightly;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblEnterpriseConfig_EnterpriseRow this[int index] {
                get {
                    return ((tblEnterpriseConfig_EnterpriseRow)(this.Rows[index]));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddtblEnterpriseConfig_EnterpriseRow(tblEnterpriseConfig_EnterpriseRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblEnterpriseConfig_EnterpriseRow AddtblEnterpriseConfig_EnterpriseRow(System.Guid Pkey, string Name, System.DateTime LastModified, string LicenseSerialNumber, int LicenseMaxVoice, int LicenseMaxVoiceMiTAI, int LicenseMaxiQueue, int LicenseMaxEmail, int LicenseMaxOpenMedia, int LicenseMaxMultiMediaAgents, int LicenseMaxKnowledgeBase, int LicenseMaxChat, int LicenseMaxWebCollaboration, System.DateTime LicenseMaintenanceExpires, string ServerIPAddress, int ServerAlternateHTTPPort, bool ServerIsUsingSSL, bool Maintenace_StartStopSQL, bool Maintenance_StartStopIIS, int SuperAdvisorPort, int SuperAuditorPort, string Version, int ZipFilesOlderThanXDays, int PurgeReportsOlderThanXDays, int DeleteConfigBackupFilesOlderThanXDays, int MaintMinutes, int IsDemo, System.DateTime DemoExpires, string SiteKey, int IsLicensed, int LicenseMax6120Employees, int LicenseMaxCostAllocationEmployees, int LicenseMaxCostAllocationMediaServers, decimal CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud, bool IsLicensedFor6125, int PurgeThreshold, int WarnThreshold, int PurgeBackThresholdMB, bool PurgingEnabled, bool ReclaimSQLMemoryAfterPurge, bool IsLicensedForTrafficReporting, bool IsLicensedForSubscriberModule, string AdminEmailAddress, string CorporateLogoURL, int PingPongProtectionMinutes, int ExchangeRouterOutboundPort, bool ShowWarrantyExpiredSystemMessage, bool IsCollectedDigitDisplayOn, bool IsScreenPopOn, string ScreenPopType, string CommandLineValue, bool IsAgentAssociatedWithAgentGroups, bool IsAgentGroupAssociatedWithQueues, bool IsEmployeeIDAssociatedWithNewAgents, int AssociateAgentsWithMatchingID, bool IsEmployeeIDAssociatedWithExtensions, int AssociateExtensionsWithMatchingID, bool IsRemoveAgentToEmployee, bool IsRemoveAgentToAgentGroups, bool IsRemoveAgentGroupToQueue, bool IsInformAgentsNoAgentGroup, bool IsInformAgentGroupsNoQueues, bool IsInformAgentsNoEmployees, bool IsInformExtentsionsNoEmployees, bool IsValidationRunNightly) {
                tblEnterpriseConfig_EnterpriseRow rowtblEnterpriseConfig_EnterpriseRow = ((tblEnterpriseConfig_EnterpriseRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Name,
                        LastModified,
                        LicenseSerialNumber,
                        LicenseMaxVoice,
                        LicenseMaxVoiceMiTAI,
                        LicenseMaxiQueue,
                        LicenseMaxEmail,
                        LicenseMaxOpenMedia,
                        LicenseMaxMultiMediaAgents,
                        LicenseMaxKnowledgeBase,
                        LicenseMaxChat,
                        LicenseMaxWebCollaboration,
                        LicenseMaintenanceExpires,
                        ServerIPAddress,
                        ServerAlternateHTTPPort,
                        ServerIsUsingSSL,
                        Maintenace_StartStopSQL,
                        Maintenance_StartStopIIS,
                        SuperAdvisorPort,
                        SuperAuditorPort,
                        Version,
                        ZipFilesOlderThanXDays,
                        PurgeReportsOlderThanXDays,
                        DeleteConfigBackupFilesOlderThanXDays,
                        MaintMinutes,
                        IsDemo,
                        DemoExpires,
                        SiteKey,
                        IsLicensed,
                        LicenseMax6120Employees,
                        LicenseMaxCostAllocationEmployees,
                        LicenseMaxCostAllocationMediaServers,
                        CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud,
                        IsLicensedFor6125,
                        PurgeThreshold,
                        WarnThreshold,
                        PurgeBackThresholdMB,
                        PurgingEnabled,
                        ReclaimSQLMemoryAfterPurge,
                        IsLicensedForTrafficReporting,
                        IsLicensedForSubscriberModule,
                        AdminEmailAddress,
                        CorporateLogoURL,
                        PingPongProtectionMinutes,
                        ExchangeRouterOutboundPort,
                        ShowWarrantyExpiredSystemMessage,
                        IsCollectedDigitDisplayOn,
                        IsScreenPopOn,
                        ScreenPopType,
                        CommandLineValue,
                        IsAgentAssociatedWithAgentGroups,
                        IsAgentGroupAssociatedWithQueues,
                        IsEmployeeIDAssociatedWithNewAgents,
                        AssociateAgentsWithMatchingID,
                        IsEmployeeIDAssociatedWithExtensions,
                        AssociateExtensionsWithMatchingID,
                        IsRemoveAgentToEmployee,
                        IsRemoveAgentToAgentGroups,
                        IsRemoveAgentGroupToQueue,
                        IsInformAgentsNoAgentGroup,
                        IsInformAgentGroupsNoQueues,
                        IsInformAgentsNoEmployees,
                        IsInformExtentsionsNoEmployees,
                        IsValidationRunNightly};
                rowtblEnterpriseConfig_EnterpriseRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblEnterpriseConfig_EnterpriseRow);
                return rowtblEnterpriseConfig_EnterpriseRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblEnterpriseConfig_EnterpriseRow FindByPkey(System.Guid Pkey) {
                return ((tblEnterpriseConfig_EnterpriseRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                tblEnterpriseConfig_EnterpriseDataTable cln = ((tblEnterpriseConfig_EnterpriseDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_EnterpriseDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnName = base.Columns["Name"];
                this.columnLastModified = base.Columns["LastModified"];
                this.columnLicenseSerialNumber = base.Columns["LicenseSerialNumber"];
                this.columnLicenseMaxVoice = base.Columns["LicenseMaxVoice"];
                this.columnLicenseMaxVoiceMiTAI = base.Columns["LicenseMaxVoiceMiTAI"];
                this.columnLicenseMaxiQueue = base.Columns["LicenseMaxiQueue"];
                this.columnLicenseMaxEmail = base.Columns["LicenseMaxEmail"];
                this.columnLicenseMaxOpenMedia = base.Columns["LicenseMaxOpenMedia"];
                this.columnLicenseMaxMultiMediaAgents = base.Columns["LicenseMaxMultiMediaAgents"];
                this.columnLicenseMaxKnowledgeBase = base.Columns["LicenseMaxKnowledgeBase"];
                this.columnLicenseMaxChat = base.Columns["LicenseMaxChat"];
                this.columnLicenseMaxWebCollaboration = base.Columns["LicenseMaxWebCollaboration"];
                this.columnLicenseMaintenanceExpires = base.Columns["LicenseMaintenanceExpires"];
                this.columnServerIPAddress = base.Columns["ServerIPAddress"];
                this.columnServerAlternateHTTPPort = base.Columns["ServerAlternateHTTPPort"];
                this.columnServerIsUsingSSL = base.Columns["ServerIsUsingSSL"];
                this.columnMaintenace_StartStopSQL = base.Columns["Maintenace_StartStopSQL"];
                this.columnMaintenance_StartStopIIS = base.Columns["Maintenance_StartStopIIS"];
                this.columnSuperAdvisorPort = base.Columns["SuperAdvisorPort"];
                this.columnSuperAuditorPort = base.Columns["SuperAuditorPort"];
                this.columnVersion = base.Columns["Version"];
                this.columnZipFilesOlderThanXDays = base.Columns["ZipFilesOlderThanXDays"];
                this.columnPurgeReportsOlderThanXDays = base.Columns["PurgeReportsOlderThanXDays"];
                this.columnDeleteConfigBackupFilesOlderThanXDays = base.Columns["DeleteConfigBackupFilesOlderThanXDays"];
                this.columnMaintMinutes = base.Columns["MaintMinutes"];
                this.columnIsDemo = base.Columns["IsDemo"];
                this.columnDemoExpires = base.Columns["DemoExpires"];
                this.columnSiteKey = base.Columns["SiteKey"];
                this.columnIsLicensed = base.Columns["IsLicensed"];
                this.columnLicenseMax6120Employees = base.Columns["LicenseMax6120Employees"];
                this.columnLicenseMaxCostAllocationEmployees = base.Columns["LicenseMaxCostAllocationEmployees"];
                this.columnLicenseMaxCostAllocationMediaServers = base.Columns["LicenseMaxCostAllocationMediaServers"];
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = base.Columns["CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud"];
                this.columnIsLicensedFor6125 = base.Columns["IsLicensedFor6125"];
                this.columnPurgeThreshold = base.Columns["PurgeThreshold"];
                this.columnWarnThreshold = base.Columns["WarnThreshold"];
                this.columnPurgeBackThresholdMB = base.Columns["PurgeBackThresholdMB"];
                this.columnPurgingEnabled = base.Columns["PurgingEnabled"];
                this.columnReclaimSQLMemoryAfterPurge = base.Columns["ReclaimSQLMemoryAfterPurge"];
                this.columnIsLicensedForTrafficReporting = base.Columns["IsLicensedForTrafficReporting"];
                this.columnIsLicensedForSubscriberModule = base.Columns["IsLicensedForSubscriberModule"];
                this.columnAdminEmailAddress = base.Columns["AdminEmailAddress"];
                this.columnCorporateLogoURL = base.Columns["CorporateLogoURL"];
                this.columnPingPongProtectionMinutes = base.Columns["PingPongProtectionMinutes"];
                this.columnExchangeRouterOutboundPort = base.Columns["ExchangeRouterOutboundPort"];
                this.columnShowWarrantyExpiredSystemMessage = base.Columns["ShowWarrantyExpiredSystemMessage"];
                this.columnIsCollectedDigitDisplayOn = base.Columns["IsCollectedDigitDisplayOn"];
                this.columnIsScreenPopOn = base.Columns["IsScreenPopOn"];
                this.columnScreenPopType = base.Columns["ScreenPopType"];
                this.columnCommandLineValue = base.Columns["CommandLineValue"];
                this.columnIsAgentAssociatedWithAgentGroups = base.Columns["IsAgentAssociatedWithAgentGroups"];
                this.columnIsAgentGroupAssociatedWithQueues = base.Columns["IsAgentGroupAssociatedWithQueues"];
                this.columnIsEmployeeIDAssociatedWithNewAgents = base.Columns["IsEmployeeIDAssociatedWithNewAgents"];
                this.columnAssociateAgentsWithMatchingID = base.Columns["AssociateAgentsWithMatchingID"];
                this.columnIsEmployeeIDAssociatedWithExtensions = base.Columns["IsEmployeeIDAssociatedWithExtensions"];
                this.columnAssociateExtensionsWithMatchingID = base.Columns["AssociateExtensionsWithMatchingID"];
                this.columnIsRemoveAgentToEmployee = base.Columns["IsRemoveAgentToEmployee"];
                this.columnIsRemoveAgentToAgentGroups = base.Columns["IsRemoveAgentToAgentGroups"];
                this.columnIsRemoveAgentGroupToQueue = base.Columns["IsRemoveAgentGroupToQueue"];
                this.columnIsInformAgentsNoAgentGroup = base.Columns["IsInformAgentsNoAgentGroup"];
                this.columnIsInformAgentGroupsNoQueues = base.Columns["IsInformAgentGroupsNoQueues"];
                this.columnIsInformAgentsNoEmployees = base.Columns["IsInformAgentsNoEmployees"];
                this.columnIsInformExtentsionsNoEmployees = base.Columns["IsInformExtentsionsNoEmployees"];
                this.columnIsValidationRunNightly = base.Columns["IsValidationRunNightly"];
            }
        }
    }
}
