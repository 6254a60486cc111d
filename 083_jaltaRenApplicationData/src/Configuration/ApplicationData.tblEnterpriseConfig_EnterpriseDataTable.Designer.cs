#pragma warning disable 1591

namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_NodeRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_Attributes_Callator5000Row[] GettblEnterpriseConfig_Node_Attributes_Callator5000Rows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_Callator5000Row[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_Callator5000Row[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_Attributes_SX200RTRow[] GettblEnterpriseConfig_Node_Attributes_SX200RTRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX200RTRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX200RTRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[] GettblEnterpriseConfig_Node_Attributes_SX2000UCDRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[] GettblEnterpriseConfig_Node_Attributes_SX2000MiTAIRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[] GettblEnterpriseConfig_Node_Attributes_SX2000ACDRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_Attributes_SX200Row[] GettblEnterpriseConfig_Node_Attributes_SX200Rows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX200Row[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX200Row[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow[] GettblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow[] GettblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow[] GettblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow[] GettblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_Attributes_ExchangeRow[] GettblEnterpriseConfig_Node_Attributes_ExchangeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_ExchangeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_ExchangeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_TrunkGroupRow[] GettblConfig_TrunkGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint"] == null)) {
                    return new tblConfig_TrunkGroupRow[0];
                }
                else {
                    return ((tblConfig_TrunkGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_TrunkRow[] GettblConfig_TrunkRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint"] == null)) {
                    return new tblConfig_TrunkRow[0];
                }
                else {
                    return ((tblConfig_TrunkRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_QueueRow[] GettblConfig_QueueRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"] == null)) {
                    return new tblConfig_QueueRow[0];
                }
                else {
                    return ((tblConfig_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_IQueueWebCallbackQueueRow[] GettblConfig_IQueueWebCallbackQueueRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint"] == null)) {
                    return new tblConfig_IQueueWebCallbackQueueRow[0];
                }
                else {
                    return ((tblConfig_IQueueWebCallbackQueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_IQueueVoiceCallbackQueueRow[] GettblConfig_IQueueVoiceCallbackQueueRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint"] == null)) {
                    return new tblConfig_IQueueVoiceCallbackQueueRow[0];
                }
                else {
                    return ((tblConfig_IQueueVoiceCallbackQueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_IQueueExitReasonRow[] GettblConfig_IQueueExitReasonRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"] == null)) {
                    return new tblConfig_IQueueExitReasonRow[0];
                }
                else {
                    return ((tblConfig_IQueueExitReasonRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_IQueueActionRow[] GettblConfig_IQueueActionRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint"] == null)) {
                    return new tblConfig_IQueueActionRow[0];
                }
                else {
                    return ((tblConfig_IQueueActionRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_ExtensionRow[] GettblConfig_ExtensionRowsBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionRow[0];
                }
                else {
                    return ((tblConfig_ExtensionRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_ExtensionRow[] GettblConfig_ExtensionRowsBytblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionRow[0];
                }
                else {
                    return ((tblConfig_ExtensionRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRowsBytblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"] == null)) {
                    return new tblConfig_AgentGroupRow[0];
                }
                else {
                    return ((tblConfig_AgentGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRowsBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"] == null)) {
                    return new tblConfig_AgentGroupRow[0];
                }
                else {
                    return ((tblConfig_AgentGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AgentRow[] GettblConfig_AgentRowsBytblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AgentRow[] GettblConfig_AgentRowsBytblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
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
            
            private global::System.Data.DataColumn columnNumberOfTrafficTSpans;
            
            private global::System.Data.DataColumn columnNumberOfSubscriberExtns;
            
            private global::System.Data.DataColumn columnMiTAIProxyServerPort;
            
            private global::System.Data.DataColumn columnSMTPServerAssociated;
            
            private global::System.Data.DataColumn columnEmailNotificationInterval;
            
            private global::System.Data.DataColumn columnEnableCrticalAlaram;
            
            private global::System.Data.DataColumn columnEmployeePkey;
            
            private global::System.Data.DataColumn columnIsCollectedDigitDisplayOn;
            
            private global::System.Data.DataColumn columnIsScreenPopOn;
            
            private global::System.Data.DataColumn columnScreenPopType;

	    private global::System.Data.DataColumn columnCommandLineValue;
            
            private global::System.Data.DataColumn columnIsEmployeeIDAssociatedWithNewAgents;
            
            private global::System.Data.DataColumn columnIsEmployeeIDAssociatedWithExtensions;
            
            private global::System.Data.DataColumn columnIsValidationRunNightly;
            
            private global::System.Data.DataColumn columnIsLifeCycleReportsOn;
            
            private global::System.Data.DataColumn columnCreatedOn;
            
            private global::System.Data.DataColumn columnCreatedBy;
            
            private global::System.Data.DataColumn columnModifiedOn;
            
            private global::System.Data.DataColumn columnModifiedBy;
            
            private global::System.Data.DataColumn columnPurgeLifeCycleReportsOlderThanXDays;
            
            private global::System.Data.DataColumn columnAutoUpdateClientApps;
            
            private global::System.Data.DataColumn columnScreenpopOnNonACDCalls;
            
            private global::System.Data.DataColumn columnCreatedByClientId;
            
            private global::System.Data.DataColumn columnModifiedByClientId;
            
            private global::System.Data.DataColumn columnSyncStamp;

            private global::System.Data.DataColumn columnMisyncUpdateDeviceNames;
            
            private global::System.Data.DataColumn columnMisyncIsWriteEnabled;
            
            private global::System.Data.DataColumn columnDeleteTrackingCleanupInDays;
            
            private global::System.Data.DataColumn columnMisyncWriteDeviceNames;
            
            private global::System.Data.DataColumn columnActiveDirectorySyncPaths;
            
            private global::System.Data.DataColumn columnScheduleSyncFrequency;
            
            private global::System.Data.DataColumn columnMisyncFKDefaultSite;
            
            private global::System.Data.DataColumn columnMisyncFKDefaultSecurityRole;
            
            private global::System.Data.DataColumn columnUPiQEnabled;
            
            private global::System.Data.DataColumn columnVWMDefaultDestination;
            
            private global::System.Data.DataColumn columnVWMDefaultDestinationType;
            
            private global::System.Data.DataColumn columnMisyncFKDefaultSchedule;
            
            private global::System.Data.DataColumn columnDisplayAccountCodesInCategories;
            
            private global::System.Data.DataColumn columnMediaDirectory;
            
            private global::System.Data.DataColumn columnForcedLogin;
            
            private global::System.Data.DataColumn columnEnableQueueResiliency;
            
            private global::System.Data.DataColumn columnLimitAgentScope;
            
            private global::System.Data.DataColumn columnGlobalResilientDN;
            
            private global::System.Data.DataColumn columnFailureAttemptsToActivateQueueResiliency;
            
            private global::System.Data.DataColumn columnLanguage;
            
            private global::System.Data.DataColumn columnUseSiteBasedSecurity;
            
            private global::System.Data.DataColumn columnPurgeCDRDataOlderThanXDays;
            
            private global::System.Data.DataColumn columnExternalIP;
            
            private global::System.Data.DataColumn columnPurgeIVRDataOlderThanXDays;
            
            private global::System.Data.DataColumn columnDisableLdapSearching;
            
            private global::System.Data.DataColumn columnIsSmartSuggestionsEnabled;
            
            private global::System.Data.DataColumn columnAuthenticationType;
            
            private global::System.Data.DataColumn columnMaxAlarmsPerSupervisor;
            
            private global::System.Data.DataColumn columnMaxAlarmsPerSystem;
            
            private global::System.Data.DataColumn columnEnableDataAnalytics;
            
            private global::System.Data.DataColumn columnEnableDataAnalyticsManualSummary;
            
            private global::System.Data.DataColumn columnEnableDataAnalyticsNightlySummary;
            
            private global::System.Data.DataColumn columnEnableDataAnalyticsKeepCallEvents;
            
            private global::System.Data.DataColumn columnPurgeConsolidatedReportingFactsData;
            
            private global::System.Data.DataColumn columnPurgeConsolidatedReportingTraceData;
            
            private global::System.Data.DataColumn columnEnableSmsSupportForVoiceContacts;
            
            private global::System.Data.DataColumn columnNotifyAgentsWhenSilentMonitored;
            public decimal GetTollFraudThreshold() 
            {
                var enterprise = global::System.Linq.Enumerable.FirstOrDefault(this);
                return enterprise?.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud ?? 0;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseDataTable() {
                this.TableName = "tblEnterpriseConfig_Enterprise";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_EnterpriseDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected tblEnterpriseConfig_EnterpriseDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastModifiedColumn {
                get {
                    return this.columnLastModified;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseSerialNumberColumn {
                get {
                    return this.columnLicenseSerialNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaxVoiceColumn {
                get {
                    return this.columnLicenseMaxVoice;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaxVoiceMiTAIColumn {
                get {
                    return this.columnLicenseMaxVoiceMiTAI;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaxiQueueColumn {
                get {
                    return this.columnLicenseMaxiQueue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaxEmailColumn {
                get {
                    return this.columnLicenseMaxEmail;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaxOpenMediaColumn {
                get {
                    return this.columnLicenseMaxOpenMedia;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaxMultiMediaAgentsColumn {
                get {
                    return this.columnLicenseMaxMultiMediaAgents;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaxKnowledgeBaseColumn {
                get {
                    return this.columnLicenseMaxKnowledgeBase;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaxChatColumn {
                get {
                    return this.columnLicenseMaxChat;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaxWebCollaborationColumn {
                get {
                    return this.columnLicenseMaxWebCollaboration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaintenanceExpiresColumn {
                get {
                    return this.columnLicenseMaintenanceExpires;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ServerIPAddressColumn {
                get {
                    return this.columnServerIPAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ServerAlternateHTTPPortColumn {
                get {
                    return this.columnServerAlternateHTTPPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ServerIsUsingSSLColumn {
                get {
                    return this.columnServerIsUsingSSL;
                }
            }
        }
    }
}

#pragma warning restore 1591
