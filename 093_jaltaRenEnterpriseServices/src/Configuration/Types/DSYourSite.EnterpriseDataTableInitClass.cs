/*
 * Builds the schema of a typed configuration table nested in a typed DataSet, and makes the table
 * create and report rows through its own typed row class. InitClass creates each column with a
 * fixed name and CLR type and adds it to the table in a set order. It then makes Pkey the primary
 * key, marks most columns as non-null and gives many of them default values, so a fresh row
 * already holds usable values for those columns. NewtblEnterpriseConfig_EnterpriseRow,
 * NewRowFromBuilder and GetRowType work together so that the rows the table builds are instances
 * of the typed row class. The two event overrides let the base table act first, then raise each
 * row change again as a typed event carrying the same action.
 */
namespace jaltaRen.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSYourSite")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class tblEnterpriseConfig_EnterpriseDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Builds the whole column layout in three phases that must stay in this order: create
            /// and add every column, add the primary key constraint, then set nullability and
            /// defaults. The constraint can only name a column that already belongs to this table.
            /// The AllowDBNull and DefaultValue settings act on the column objects stored in the
            /// fields assigned here. The order of the Add calls fixes each column's ordinal, and so
            /// also the order of values in a row's ItemArray and the order of elements in XML
            /// output. Inserting a column in the middle shifts the ordinal of every column after
            /// it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Pkey holds a Guid and becomes the primary key further down. MappingType.Element,
                // used for every column here, makes each value serialize as a child XML element of
                // the row rather than as an attribute.
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                // Name is a string that later gets a non-null rule and a default value. Each
                // column object is stored in a field before it is added, so the constraint and
                // settings code below can refer to it directly.
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                // LastModified is a DateTime column that is made non-null below but has no default
                // value. A new row therefore starts with DBNull here and must be given a date
                // before the row is added to the table.
                this.columnLastModified = new global::System.Data.DataColumn("LastModified", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastModified);
                // The serial number is text. Its default, set below, is a quoted literal and not a
                // generated value.
                this.columnLicenseSerialNumber = new global::System.Data.DataColumn("LicenseSerialNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseSerialNumber);
                // This starts a run of integer licence limits, the LicenseMax columns. Each of
                // them is made non-null below and defaults to 0.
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
                // The maintenance expiry date, like LastModified, is required but has no default,
                // so callers must set it on every new row.
                this.columnLicenseMaintenanceExpires = new global::System.Data.DataColumn("LicenseMaintenanceExpires", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaintenanceExpires);
                // The server address is kept as plain text with no format check at the column
                // level. Any string is accepted.
                this.columnServerIPAddress = new global::System.Data.DataColumn("ServerIPAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerIPAddress);
                // The alternate port is an int that defaults to 0. No range is enforced, so a
                // value outside the valid TCP port range is stored as given.
                this.columnServerAlternateHTTPPort = new global::System.Data.DataColumn("ServerAlternateHTTPPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerAlternateHTTPPort);
                // This is the first of many bool flags. Each flag below is made non-null and gets
                // an explicit true or false default, so a new row never holds DBNull in them.
                this.columnServerIsUsingSSL = new global::System.Data.DataColumn("ServerIsUsingSSL", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerIsUsingSSL);
                // The column name is spelled Maintenace_StartStopSQL, while the next column is
                // spelled Maintenance_StartStopIIS. Both the field and the column name must be
                // used exactly as spelled here, because lookups by column name must match these
                // strings.
                this.columnMaintenace_StartStopSQL = new global::System.Data.DataColumn("Maintenace_StartStopSQL", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaintenace_StartStopSQL);
                this.columnMaintenance_StartStopIIS = new global::System.Data.DataColumn("Maintenance_StartStopIIS", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaintenance_StartStopIIS);
                // The two port columns SuperAdvisorPort and SuperAuditorPort get the fixed integer
                // defaults 5024 and 5025 below.
                this.columnSuperAdvisorPort = new global::System.Data.DataColumn("SuperAdvisorPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperAdvisorPort);
                this.columnSuperAuditorPort = new global::System.Data.DataColumn("SuperAuditorPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperAuditorPort);
                // Version is one of the few columns left nullable: it gets a default below but
                // never has AllowDBNull set to false.
                this.columnVersion = new global::System.Data.DataColumn("Version", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                // The XDays retention columns are required ints. Their defaults below are 2 for
                // ZipFilesOlderThanXDays and 30 for the purge and delete columns that follow.
                this.columnZipFilesOlderThanXDays = new global::System.Data.DataColumn("ZipFilesOlderThanXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZipFilesOlderThanXDays);
                this.columnPurgeReportsOlderThanXDays = new global::System.Data.DataColumn("PurgeReportsOlderThanXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeReportsOlderThanXDays);
                this.columnDeleteMaintenanceLogsOlderThanXDays = new global::System.Data.DataColumn("DeleteMaintenanceLogsOlderThanXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeleteMaintenanceLogsOlderThanXDays);
                this.columnDeleteConfigBackupFilesOlderThanXDays = new global::System.Data.DataColumn("DeleteConfigBackupFilesOlderThanXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeleteConfigBackupFilesOlderThanXDays);
                // MaintMinutes is a required int that defaults to 2.
                this.columnMaintMinutes = new global::System.Data.DataColumn("MaintMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaintMinutes);
                // IsDemo is stored as an int rather than a bool and defaults to 0. The column
                // itself accepts any integer, not only 0 and 1.
                this.columnIsDemo = new global::System.Data.DataColumn("IsDemo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsDemo);
                // DemoExpires is required and has no default, so it must be set explicitly before
                // the row is added, just like LastModified.
                this.columnDemoExpires = new global::System.Data.DataColumn("DemoExpires", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDemoExpires);
                // SiteKey is required text. Its default below is a quoted literal.
                this.columnSiteKey = new global::System.Data.DataColumn("SiteKey", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSiteKey);
                // IsLicensed is also an int flag, not a bool, and it defaults to 1.
                this.columnIsLicensed = new global::System.Data.DataColumn("IsLicensed", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensed);
                // The three columns that follow are additional integer licence limits, each
                // defaulting to 0.
                this.columnLicenseMax6120Employees = new global::System.Data.DataColumn("LicenseMax6120Employees", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMax6120Employees);
                this.columnLicenseMaxCostAllocationEmployees = new global::System.Data.DataColumn("LicenseMaxCostAllocationEmployees", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxCostAllocationEmployees);
                this.columnLicenseMaxCostAllocationMediaServers = new global::System.Data.DataColumn("LicenseMaxCostAllocationMediaServers", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxCostAllocationMediaServers);
                // This is the only decimal column in the table. Its default is set through
                // Convert.ChangeType with typeof(decimal), so the integer literal 0 becomes a
                // boxed decimal 0 that matches the column type.
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = new global::System.Data.DataColumn("CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud);
                // These are bool licence flags for optional modules. Each one defaults to false
                // below.
                this.columnIsLicensedFor6125 = new global::System.Data.DataColumn("IsLicensedFor6125", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensedFor6125);
                // PurgeThreshold, WarnThreshold and PurgeBackThresholdMB are required ints with
                // defaults of 250, 300 and 500. The table does not enforce any relation between
                // them, such as one being smaller than another.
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
                // AdminEmailAddress and CorporateLogoURL are nullable strings with no default. A
                // new row holds DBNull in both until a caller assigns a value.
                this.columnAdminEmailAddress = new global::System.Data.DataColumn("AdminEmailAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAdminEmailAddress);
                this.columnCorporateLogoURL = new global::System.Data.DataColumn("CorporateLogoURL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCorporateLogoURL);
                // PingPongProtectionMinutes is a required int that defaults to 2.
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
                // MiTAIProxyServerPort is a required int with a default of 5026.
                // SMTPServerAssociated, on the next line, is a nullable Guid with no default.
                this.columnMiTAIProxyServerPort = new global::System.Data.DataColumn("MiTAIProxyServerPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMiTAIProxyServerPort);
                // Like the other Guid columns after it, except SyncStamp, this value may be left
                // as DBNull.
                this.columnSMTPServerAssociated = new global::System.Data.DataColumn("SMTPServerAssociated", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSMTPServerAssociated);
                this.columnEmailNotificationInterval = new global::System.Data.DataColumn("EmailNotificationInterval", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmailNotificationInterval);
                // The column name is spelled EnableCrticalAlaram, and it must be referenced by
                // that exact spelling. It is a required bool that defaults to true.
                this.columnEnableCrticalAlaram = new global::System.Data.DataColumn("EnableCrticalAlaram", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableCrticalAlaram);
                // EmployeePkey is a nullable Guid. The table itself declares no relation or
                // foreign key constraint on it.
                this.columnEmployeePkey = new global::System.Data.DataColumn("EmployeePkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeePkey);
                this.columnIsCollectedDigitDisplayOn = new global::System.Data.DataColumn("IsCollectedDigitDisplayOn", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsCollectedDigitDisplayOn);
                this.columnIsScreenPopOn = new global::System.Data.DataColumn("IsScreenPopOn", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsScreenPopOn);
                // ScreenPopType is a required int that defaults to 0. CommandLineValue, which
                // follows it, is a nullable string.
                this.columnScreenPopType = new global::System.Data.DataColumn("ScreenPopType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScreenPopType);
                // CommandLineValue is text with no length limit and no default.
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
                // The audit columns CreatedOn and ModifiedOn are required DateTimes with no
                // default. CreatedBy and ModifiedBy are nullable strings.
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
                // CreatedByClientId and ModifiedByClientId are nullable Guids with no default.
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                // SyncStamp is a Guid that is made non-null below but gets no default. Every new
                // row therefore needs a Guid assigned here before it is added.
                this.columnSyncStamp = new global::System.Data.DataColumn("SyncStamp", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyncStamp);
                this.columnMisyncUpdateDeviceNames = new global::System.Data.DataColumn("MisyncUpdateDeviceNames", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncUpdateDeviceNames);
                this.columnMisyncIsWriteEnabled = new global::System.Data.DataColumn("MisyncIsWriteEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncIsWriteEnabled);
                // DeleteTrackingCleanupInDays is a required int that defaults to 30.
                this.columnDeleteTrackingCleanupInDays = new global::System.Data.DataColumn("DeleteTrackingCleanupInDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeleteTrackingCleanupInDays);
                this.columnMisyncWriteDeviceNames = new global::System.Data.DataColumn("MisyncWriteDeviceNames", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncWriteDeviceNames);
                // ActiveDirectorySyncPaths is a nullable string. ScheduleSyncFrequency, which
                // follows it, is required text with a quoted default.
                this.columnActiveDirectorySyncPaths = new global::System.Data.DataColumn("ActiveDirectorySyncPaths", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveDirectorySyncPaths);
                this.columnScheduleSyncFrequency = new global::System.Data.DataColumn("ScheduleSyncFrequency", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScheduleSyncFrequency);
                // The Misync FK columns and FKCallbackGlobalSettings are nullable Guids with no
                // default, and the table declares no relation for any of them.
                this.columnMisyncFKDefaultSite = new global::System.Data.DataColumn("MisyncFKDefaultSite", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncFKDefaultSite);
                this.columnMisyncFKDefaultSecurityRole = new global::System.Data.DataColumn("MisyncFKDefaultSecurityRole", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncFKDefaultSecurityRole);
                this.columnFKCallbackGlobalSettings = new global::System.Data.DataColumn("FKCallbackGlobalSettings", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKCallbackGlobalSettings);
                // UPiQEnabled is a required bool that defaults to true. The VWM destination string
                // after it is nullable, and its type column is a required int.
                this.columnUPiQEnabled = new global::System.Data.DataColumn("UPiQEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPiQEnabled);
                this.columnVWMDefaultDestination = new global::System.Data.DataColumn("VWMDefaultDestination", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVWMDefaultDestination);
                this.columnVWMDefaultDestinationType = new global::System.Data.DataColumn("VWMDefaultDestinationType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVWMDefaultDestinationType);
                // DefaultEmployeeLicenseType is a required int that defaults to 1.
                this.columnDefaultEmployeeLicenseType = new global::System.Data.DataColumn("DefaultEmployeeLicenseType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDefaultEmployeeLicenseType);
                this.columnMisyncFKDefaultSchedule = new global::System.Data.DataColumn("MisyncFKDefaultSchedule", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncFKDefaultSchedule);
                // This is the last column added, so it has the highest ordinal. A column appended
                // after it would keep the ordinals of all existing columns unchanged.
                this.columnDisplayAccountCodesInCategories = new global::System.Data.DataColumn("DisplayAccountCodesInCategories", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisplayAccountCodesInCategories);
                // The final argument, true, makes this constraint the table's primary key. Adding
                // a row whose Pkey matches an existing row then throws ConstraintException while
                // constraints are enforced. The constraint has to come after columnPkey has been
                // added to this table's Columns.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Enterprise_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                // A primary key column may not hold nulls. Pkey also has no default, so every row
                // needs its Guid set before it is added.
                this.columnPkey.AllowDBNull = false;
                // This matches the single-column unique constraint added just above.
                this.columnPkey.Unique = true;
                // From here on, each column marked non-null without a DefaultValue starts as
                // DBNull on a new row. Adding that row to the table fails with
                // NoNullAllowedException until the column is set.
                this.columnName.AllowDBNull = false;
                // Convert.ChangeType is used to give each default a boxed value of exactly the
                // column's type. The string literal here contains the apostrophe characters
                // themselves, so a new row's Name is the two-character text made of two
                // apostrophes.
                this.columnName.DefaultValue = ((object)(global::System.Convert.ChangeType("\'\'", typeof(string))));
                // LastModified has no DefaultValue line, so it must be set explicitly before the
                // row is added.
                this.columnLastModified.AllowDBNull = false;
                this.columnLicenseSerialNumber.AllowDBNull = false;
                // This default also keeps its surrounding apostrophes as part of the stored text.
                this.columnLicenseSerialNumber.DefaultValue = ((object)(global::System.Convert.ChangeType("\'xxxxxxxxxxxx\'", typeof(string))));
                // The pattern that follows repeats for each licence limit: the column is non-null
                // and defaults to the int 0.
                this.columnLicenseMaxVoice.AllowDBNull = false;
                this.columnLicenseMaxVoice.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnLicenseMaxVoiceMiTAI.AllowDBNull = false;
                this.columnLicenseMaxVoiceMiTAI.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnLicenseMaxiQueue.AllowDBNull = false;
                this.columnLicenseMaxiQueue.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnLicenseMaxEmail.AllowDBNull = false;
                this.columnLicenseMaxEmail.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnLicenseMaxFax.AllowDBNull = false;
                this.columnLicenseMaxFax.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnLicenseMaxMultiMediaAgents.AllowDBNull = false;
                this.columnLicenseMaxMultiMediaAgents.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnLicenseMaxKnowledgeBase.AllowDBNull = false;
                this.columnLicenseMaxKnowledgeBase.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnLicenseMaxChat.AllowDBNull = false;
                this.columnLicenseMaxChat.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnLicenseMaxWebCollaboration.AllowDBNull = false;
                this.columnLicenseMaxWebCollaboration.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                // There is no default here, so this date must be supplied by the caller.
                this.columnLicenseMaintenanceExpires.AllowDBNull = false;
                this.columnServerIPAddress.AllowDBNull = false;
                // As with Name, the default text for the server address includes the two
                // apostrophe characters.
                this.columnServerIPAddress.DefaultValue = ((object)(global::System.Convert.ChangeType("\'\'", typeof(string))));
                // The port defaults to 0, and the SSL and maintenance flags after it default to
                // false.
                this.columnServerAlternateHTTPPort.AllowDBNull = false;
                this.columnServerAlternateHTTPPort.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnServerIsUsingSSL.AllowDBNull = false;
                this.columnServerIsUsingSSL.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnMaintenace_StartStopSQL.AllowDBNull = false;
                this.columnMaintenace_StartStopSQL.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnMaintenance_StartStopIIS.AllowDBNull = false;
                this.columnMaintenance_StartStopIIS.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnSuperAdvisorPort.AllowDBNull = false;
                // The default value 5024 is used here, and 5025 is used on the auditor port line
                // below.
                this.columnSuperAdvisorPort.DefaultValue = ((object)(global::System.Convert.ChangeType(5024, typeof(int))));
                this.columnSuperAuditorPort.AllowDBNull = false;
                this.columnSuperAuditorPort.DefaultValue = ((object)(global::System.Convert.ChangeType(5025, typeof(int))));
                this.columnVersion.DefaultValue = ((object)(global::System.Convert.ChangeType("\'0.0.0.0\'", typeof(string))));
                this.columnZipFilesOlderThanXDays.AllowDBNull = false;
                // The retention defaults are 2 for zip files and 30 for reports, maintenance logs
                // and config backups.
                this.columnZipFilesOlderThanXDays.DefaultValue = ((object)(global::System.Convert.ChangeType(2, typeof(int))));
                this.columnPurgeReportsOlderThanXDays.AllowDBNull = false;
                this.columnPurgeReportsOlderThanXDays.DefaultValue = ((object)(global::System.Convert.ChangeType(30, typeof(int))));
                this.columnDeleteMaintenanceLogsOlderThanXDays.AllowDBNull = false;
                this.columnDeleteMaintenanceLogsOlderThanXDays.DefaultValue = ((object)(global::System.Convert.ChangeType(30, typeof(int))));
                this.columnDeleteConfigBackupFilesOlderThanXDays.AllowDBNull = false;
                this.columnDeleteConfigBackupFilesOlderThanXDays.DefaultValue = ((object)(global::System.Convert.ChangeType(30, typeof(int))));
                this.columnMaintMinutes.AllowDBNull = false;
                this.columnMaintMinutes.DefaultValue = ((object)(global::System.Convert.ChangeType(2, typeof(int))));
                // IsDemo defaults to the int 0. Like IsLicensed, it is not limited to the values 0
                // and 1 by the column.
                this.columnIsDemo.AllowDBNull = false;
                this.columnIsDemo.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                // DemoExpires gets no default value, so it must be set before the row is added.
                this.columnDemoExpires.AllowDBNull = false;
                this.columnSiteKey.AllowDBNull = false;
                // The SiteKey default is the literal text sitekey with apostrophes around it.
                this.columnSiteKey.DefaultValue = ((object)(global::System.Convert.ChangeType("\'sitekey\'", typeof(string))));
                this.columnIsLicensed.AllowDBNull = false;
                // IsLicensed defaults to the int 1, unlike the licence limit columns, which
                // default to 0.
                this.columnIsLicensed.DefaultValue = ((object)(global::System.Convert.ChangeType(1, typeof(int))));
                this.columnLicenseMax6120Employees.AllowDBNull = false;
                this.columnLicenseMax6120Employees.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnLicenseMaxCostAllocationEmployees.AllowDBNull = false;
                this.columnLicenseMaxCostAllocationEmployees.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnLicenseMaxCostAllocationMediaServers.AllowDBNull = false;
                this.columnLicenseMaxCostAllocationMediaServers.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud.AllowDBNull = false;
                // ChangeType with typeof(decimal) turns the int literal 0 into a decimal, so the
                // boxed default matches the decimal column type.
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(decimal))));
                this.columnIsLicensedFor6125.AllowDBNull = false;
                this.columnIsLicensedFor6125.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnPurgeThreshold.AllowDBNull = false;
                // The defaults are PurgeThreshold 250, WarnThreshold 300 and PurgeBackThresholdMB
                // 500, with purging and SQL memory reclaim both on by default.
                this.columnPurgeThreshold.DefaultValue = ((object)(global::System.Convert.ChangeType(250, typeof(int))));
                this.columnWarnThreshold.AllowDBNull = false;
                this.columnWarnThreshold.DefaultValue = ((object)(global::System.Convert.ChangeType(300, typeof(int))));
                this.columnPurgeBackThresholdMB.AllowDBNull = false;
                this.columnPurgeBackThresholdMB.DefaultValue = ((object)(global::System.Convert.ChangeType(500, typeof(int))));
                this.columnPurgingEnabled.AllowDBNull = false;
                // PurgingEnabled and ReclaimSQLMemoryAfterPurge both default to true.
                this.columnPurgingEnabled.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                this.columnReclaimSQLMemoryAfterPurge.AllowDBNull = false;
                this.columnReclaimSQLMemoryAfterPurge.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                this.columnIsLicensedForTrafficReporting.AllowDBNull = false;
                this.columnIsLicensedForTrafficReporting.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnIsLicensedForSubscriberModule.AllowDBNull = false;
                this.columnIsLicensedForSubscriberModule.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnPingPongProtectionMinutes.AllowDBNull = false;
                this.columnPingPongProtectionMinutes.DefaultValue = ((object)(global::System.Convert.ChangeType(2, typeof(int))));
                this.columnExchangeRouterOutboundPort.AllowDBNull = false;
                // ExchangeRouterOutboundPort defaults to 5050, and the warranty message flag after
                // it defaults to true.
                this.columnExchangeRouterOutboundPort.DefaultValue = ((object)(global::System.Convert.ChangeType(5050, typeof(int))));
                this.columnShowWarrantyExpiredSystemMessage.AllowDBNull = false;
                this.columnShowWarrantyExpiredSystemMessage.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                this.columnNumberOfTrafficTSpans.AllowDBNull = false;
                this.columnNumberOfTrafficTSpans.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnNumberOfSubscriberExtns.AllowDBNull = false;
                this.columnNumberOfSubscriberExtns.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnMiTAIProxyServerPort.AllowDBNull = false;
                // MiTAIProxyServerPort defaults to 5026. EmailNotificationInterval, next, defaults
                // to 15.
                this.columnMiTAIProxyServerPort.DefaultValue = ((object)(global::System.Convert.ChangeType(5026, typeof(int))));
                this.columnEmailNotificationInterval.AllowDBNull = false;
                // The interval is stored as a bare int. The table holds no unit for it.
                this.columnEmailNotificationInterval.DefaultValue = ((object)(global::System.Convert.ChangeType(15, typeof(int))));
                this.columnEnableCrticalAlaram.AllowDBNull = false;
                this.columnEnableCrticalAlaram.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                this.columnIsCollectedDigitDisplayOn.AllowDBNull = false;
                this.columnIsCollectedDigitDisplayOn.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnIsScreenPopOn.AllowDBNull = false;
                this.columnIsScreenPopOn.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnScreenPopType.AllowDBNull = false;
                this.columnScreenPopType.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnIsEmployeeIDAssociatedWithNewAgents.AllowDBNull = false;
                this.columnIsEmployeeIDAssociatedWithNewAgents.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                this.columnIsEmployeeIDAssociatedWithExtensions.AllowDBNull = false;
                this.columnIsEmployeeIDAssociatedWithExtensions.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                this.columnIsValidationRunNightly.AllowDBNull = false;
                this.columnIsValidationRunNightly.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                this.columnIsLifeCycleReportsOn.AllowDBNull = false;
                this.columnIsLifeCycleReportsOn.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                // CreatedOn and ModifiedOn are required but have no default, so a caller must set
                // both before adding a row.
                this.columnCreatedOn.AllowDBNull = false;
                // CreatedBy and ModifiedBy get no settings here and stay nullable.
                this.columnModifiedOn.AllowDBNull = false;
                this.columnPurgeLifeCycleReportsOlderThanXDays.AllowDBNull = false;
                // This retention column is the only one that defaults to a negative number, -1.
                // The column accepts it like any other int.
                this.columnPurgeLifeCycleReportsOlderThanXDays.DefaultValue = ((object)(global::System.Convert.ChangeType(-1, typeof(int))));
                this.columnAutoUpdateClientApps.AllowDBNull = false;
                this.columnAutoUpdateClientApps.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                this.columnScreenpopOnNonACDCalls.AllowDBNull = false;
                this.columnScreenpopOnNonACDCalls.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnLoginWithAssociatedIdentity.AllowDBNull = false;
                this.columnLoginWithAssociatedIdentity.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                // SyncStamp is required and has no default, so a new row needs a Guid assigned
                // here before it is added.
                this.columnSyncStamp.AllowDBNull = false;
                this.columnMisyncUpdateDeviceNames.AllowDBNull = false;
                this.columnMisyncUpdateDeviceNames.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnMisyncIsWriteEnabled.AllowDBNull = false;
                this.columnMisyncIsWriteEnabled.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnDeleteTrackingCleanupInDays.AllowDBNull = false;
                this.columnDeleteTrackingCleanupInDays.DefaultValue = ((object)(global::System.Convert.ChangeType(30, typeof(int))));
                this.columnMisyncWriteDeviceNames.AllowDBNull = false;
                this.columnMisyncWriteDeviceNames.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                // ScheduleSyncFrequency is stored as text, not as a TimeSpan, so the table applies
                // no time-format parsing or checking to it.
                this.columnScheduleSyncFrequency.AllowDBNull = false;
                // The default is the quoted text 00:00:00, with its apostrophes included in the
                // stored value.
                this.columnScheduleSyncFrequency.DefaultValue = ((object)(global::System.Convert.ChangeType("\'00:00:00\'", typeof(string))));
                this.columnUPiQEnabled.AllowDBNull = false;
                this.columnUPiQEnabled.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                this.columnVWMDefaultDestinationType.AllowDBNull = false;
                // VWMDefaultDestinationType defaults to 3, and DefaultEmployeeLicenseType on the
                // next lines defaults to 1.
                this.columnVWMDefaultDestinationType.DefaultValue = ((object)(global::System.Convert.ChangeType(3, typeof(int))));
                this.columnDefaultEmployeeLicenseType.AllowDBNull = false;
                this.columnDefaultEmployeeLicenseType.DefaultValue = ((object)(global::System.Convert.ChangeType(1, typeof(int))));
                // This is the last default set. The FK Guids, the VWM destination string and the
                // audit name columns stay nullable because no lines here change them.
                this.columnDisplayAccountCodesInCategories.AllowDBNull = false;
                this.columnDisplayAccountCodesInCategories.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
            }

            /// <summary>
            /// This gives callers a typed factory for new rows. The returned row is detached: it
            /// already holds the defaults set in InitClass, but it belongs to the table only after
            /// it is passed to Rows.Add.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DSYourSite.tblEnterpriseConfig_EnterpriseRow NewtblEnterpriseConfig_EnterpriseRow() {
                // NewRow builds the row through the NewRowFromBuilder override below, which is why
                // this cast to the typed row succeeds.
                return ((DSYourSite.tblEnterpriseConfig_EnterpriseRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base DataTable calls this whenever it creates a row, for example through NewRow
            /// or when loading data. Returning the typed row here makes the table's rows instances
            /// of tblEnterpriseConfig_EnterpriseRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // The builder supplied by the base table links the new row to this table's
                // columns.
                return new DSYourSite.tblEnterpriseConfig_EnterpriseRow(builder);
            }
            
            /// <summary>
            /// The base DataTable uses this when it needs the row's type, for example when it
            /// builds arrays of rows. It must name the same class that NewRowFromBuilder creates.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DSYourSite.tblEnterpriseConfig_EnterpriseRow);
            }
            
            /// <summary>
            /// This runs after a row has been added, changed, deleted or committed. It lets the
            /// base handlers run first and then raises the typed RowChanged event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // Calling the base first keeps the standard RowChanged event firing before the
                // typed one.
                base.OnRowChanged(e);
                // The null check skips the typed event when no handler is attached.
                if ((this.tblEnterpriseConfig_EnterpriseRowChanged != null)) {
                    // The cast is sound because NewRowFromBuilder creates every row as the typed
                    // row class. The original action, such as Add or Change, is passed on
                    // unchanged.
                    this.tblEnterpriseConfig_EnterpriseRowChanged(this, new DSYourSite.tblEnterpriseConfig_EnterpriseRowChangeEvent(((DSYourSite.tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// This is the typed counterpart raised before a change is applied. An exception thrown
            /// from a handler here stops the change from taking effect.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // The base RowChanging event is raised before the typed one, which mirrors the
                // order used in OnRowChanged.
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowChanging != null)) {
                    // The typed event receives the same row and action that the base event did.
                    this.tblEnterpriseConfig_EnterpriseRowChanging(this, new DSYourSite.tblEnterpriseConfig_EnterpriseRowChangeEvent(((DSYourSite.tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
        }
    }
}
