/*
 * Binds a set of cached column fields on a typed configuration table to the DataColumn objects
 * that the table's own column collection already holds. The single method, InitVars, looks up each
 * column by its string name and stores the result in the field of matching name. Later typed
 * access through those fields then reaches the same column instances the table owns. The method
 * only reads the collection and adds, removes or changes no column. It sees only the columns
 * present at the time of the call, so it has to run after they are in the table, or the fields
 * stay unset.
 */
namespace jaltaRen.EnterpriseServices.Configuration.Types {
    using System.Data;
    
    
    public partial class DSVA : DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblEnterpriseConfig_EnterpriseDataTable : DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// The attribute marks the method as non-user code, so the debugger steps over it when
            /// only user code is being debugged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                // Each assignment reads the DataColumnCollection string indexer. If no column with
                // that name exists, the indexer returns null and the field becomes null without an
                // exception. A renamed or missing column therefore shows up only later, when code
                // uses the field. The lookups are independent of one another, so their order has
                // no effect on the result.
                this.columnPkey = base.Columns["Pkey"];
                this.columnName = base.Columns["Name"];
                this.columnLastModified = base.Columns["LastModified"];
                this.columnLicenseSerialNumber = base.Columns["LicenseSerialNumber"];
                this.columnLicenseMaxVoice = base.Columns["LicenseMaxVoice"];
                this.columnLicenseMaxVoiceMiTAI = base.Columns["LicenseMaxVoiceMiTAI"];
                this.columnLicenseMaxiQueue = base.Columns["LicenseMaxiQueue"];
                this.columnLicenseMaxEmail = base.Columns["LicenseMaxEmail"];
                this.columnLicenseMaxFax = base.Columns["LicenseMaxFax"];
                this.columnLicenseMaxMultiMediaAgents = base.Columns["LicenseMaxMultiMediaAgents"];
                this.columnLicenseMaxKnowledgeBase = base.Columns["LicenseMaxKnowledgeBase"];
                this.columnLicenseMaxChat = base.Columns["LicenseMaxChat"];
                this.columnLicenseMaxWebCollaboration = base.Columns["LicenseMaxWebCollaboration"];
                this.columnLicenseMaintenanceExpires = base.Columns["LicenseMaintenanceExpires"];
                this.columnServerIPAddress = base.Columns["ServerIPAddress"];
                this.columnServerAlternateHTTPPort = base.Columns["ServerAlternateHTTPPort"];
                this.columnServerIsUsingSSL = base.Columns["ServerIsUsingSSL"];
                // Keys are matched as written, not derived from the field names. If a key is
                // edited without the same change to the column name, or the other way round, its
                // field is left null.
                this.columnMaintenace_StartStopSQL = base.Columns["Maintenace_StartStopSQL"];
                this.columnMaintenance_StartStopIIS = base.Columns["Maintenance_StartStopIIS"];
                this.columnSuperAdvisorPort = base.Columns["SuperAdvisorPort"];
                this.columnSuperAuditorPort = base.Columns["SuperAuditorPort"];
                this.columnVersion = base.Columns["Version"];
                this.columnZipFilesOlderThanXDays = base.Columns["ZipFilesOlderThanXDays"];
                this.columnPurgeReportsOlderThanXDays = base.Columns["PurgeReportsOlderThanXDays"];
                this.columnDeleteMaintenanceLogsOlderThanXDays = base.Columns["DeleteMaintenanceLogsOlderThanXDays"];
                this.columnDeleteConfigBackupFilesOlderThanXDays = base.Columns["DeleteConfigBackupFilesOlderThanXDays"];
                this.columnMaintMinutes = base.Columns["MaintMinutes"];
                // A column in the table that no line here names is left in place untouched and
                // simply gets no cached field. A name listed here but absent from the table gives
                // a null field.
                this.columnIsDemo = base.Columns["IsDemo"];
                this.columnDemoExpires = base.Columns["DemoExpires"];
                this.columnSiteKey = base.Columns["SiteKey"];
                this.columnIsLicensed = base.Columns["IsLicensed"];
                this.columnLicenseMax6120Employees = base.Columns["LicenseMax6120Employees"];
                this.columnLicenseMaxCostAllocationEmployees = base.Columns["LicenseMaxCostAllocationEmployees"];
                this.columnLicenseMaxCostAllocationMediaServers = base.Columns["LicenseMaxCostAllocationMediaServers"];
                // Each key is used verbatim however long it is. These call-costing names must
                // match their columns character for character, just like the short ones.
                this.columnCallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud = base.Columns["CallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud"];
                this.columnCallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud = base.Columns["CallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud"];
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
                this.columnNumberOfTrafficTSpans = base.Columns["NumberOfTrafficTSpans"];
                this.columnNumberOfSubscriberExtns = base.Columns["NumberOfSubscriberExtns"];
                this.columnMiTAIProxyServerPort = base.Columns["MiTAIProxyServerPort"];
                this.columnSMTPServerAssociated = base.Columns["SMTPServerAssociated"];
                this.columnEmailNotificationInterval = base.Columns["EmailNotificationInterval"];
                this.columnEnableCrticalAlaram = base.Columns["EnableCrticalAlaram"];
                // This lookup is by name only, like every other. Nothing here checks a column's
                // type, so the field holds whatever column carries this name.
                this.columnEmployeePkey = base.Columns["EmployeePkey"];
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
                // This is the last lookup. A column added to the table later is not bound by this
                // method until it gets its own field and its own assignment here.
                this.columnIsValidationRunNightly = base.Columns["IsValidationRunNightly"];
            }
        }
    }
}
