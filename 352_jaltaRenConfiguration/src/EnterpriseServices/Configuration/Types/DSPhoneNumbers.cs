/*
 * Defines the column schema of one table in a typed DataSet that holds enterprise-wide
 * configuration values. InitClass creates each DataColumn with its .NET type and adds it to the
 * table in a fixed order. It then declares Pkey as the primary key through a unique constraint,
 * and sets which columns reject DBNull and what value a newly created row starts with. Rows built
 * with NewRow pick up those defaults. The seven non-nullable columns that get no default must be
 * assigned before the row is added, or the DataTable refuses it. Twenty columns are never marked
 * non-nullable and may hold DBNull.
 */
#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSPhoneNumbers")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSPhoneNumbers : global::System.Data.DataSet {
        /// <summary>
        ///Represents an instance of the table that holds the enterprise configuration items
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblEnterpriseConfig_EnterpriseDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_EnterpriseRow> {
            /// <summary>
            /// Builds the table's whole schema in three ordered phases: create and add every
            /// column, register the primary-key constraint, then apply nullability and default
            /// values. The constraint and the column settings refer to the column fields, so they
            /// come only after every column exists and belongs to this table. DebuggerNonUserCode
            /// makes the debugger step over this body by default. The method adds columns by fixed
            /// name, so running it a second time on the same table would fail on the first
            /// duplicate name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
				// Each column is built the same way: its name, its CLR type, a null expression so
				// the value is stored and not computed, and MappingType.Element so XML
				// serialization writes the value as a child element rather than an attribute. Pkey
				// is typed as Guid, so values must be Guid instances or convertible to one.
				this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), 
						null, 
						global::System.Data.MappingType.Element);
                // Adding a column to base.Columns attaches it to this table and fixes its Ordinal.
                // Pkey gets ordinal 0, and each later Add takes the next index, so positional
                // access such as ItemArray follows the order of this method. Adding a second
                // column with a name already present throws, so each name here must stay distinct.
                base.Columns.Add(this.columnPkey);
                // Name is the first string column. It is later made non-nullable with a default,
                // so a new row always has a string value here unless the caller stores DBNull
                // explicitly, which the table rejects.
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                // LastModified is a DateTime column that is later made non-nullable without a
                // default. Every row therefore needs an explicit timestamp before it can be added.
                this.columnLastModified = new global::System.Data.DataColumn("LastModified", typeof(global::System.DateTime), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastModified);
                // LicenseSerialNumber is stored as a string, not a number, so values are kept
                // exactly as written, including any leading zeros or letters.
                this.columnLicenseSerialNumber = new global::System.Data.DataColumn("LicenseSerialNumber", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseSerialNumber);
                // This is the first of a run of int license-limit columns. All of them are made
                // non-nullable and default to 0, so a row that never sets them reads as a limit of
                // zero rather than DBNull.
                this.columnLicenseMaxVoice = new global::System.Data.DataColumn("LicenseMaxVoice", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxVoice);
                this.columnLicenseMaxVoiceMiTAI = new global::System.Data.DataColumn("LicenseMaxVoiceMiTAI", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxVoiceMiTAI);
                this.columnLicenseMaxiQueue = new global::System.Data.DataColumn("LicenseMaxiQueue", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxiQueue);
                this.columnLicenseMaxEmail = new global::System.Data.DataColumn("LicenseMaxEmail", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxEmail);
                this.columnLicenseMaxOpenMedia = new global::System.Data.DataColumn("LicenseMaxOpenMedia", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxOpenMedia);
                this.columnLicenseMaxMultiMediaAgents = new global::System.Data.DataColumn("LicenseMaxMultiMediaAgents", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxMultiMediaAgents);
                this.columnLicenseMaxKnowledgeBase = new global::System.Data.DataColumn("LicenseMaxKnowledgeBase", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxKnowledgeBase);
                this.columnLicenseMaxChat = new global::System.Data.DataColumn("LicenseMaxChat", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxChat);
                this.columnLicenseMaxWebCollaboration = new global::System.Data.DataColumn("LicenseMaxWebCollaboration", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxWebCollaboration);
                // LicenseMaintenanceExpires is a DateTime column that is later made non-nullable
                // with no default. Callers must set it explicitly, like LastModified.
                this.columnLicenseMaintenanceExpires = new global::System.Data.DataColumn("LicenseMaintenanceExpires", typeof(global::System.DateTime), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaintenanceExpires);
                // ServerIPAddress is held as plain text. Nothing in this schema checks its format;
                // the column only requires that the value is not DBNull.
                this.columnServerIPAddress = new global::System.Data.DataColumn("ServerIPAddress", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerIPAddress);
                // The port columns here and below, such as SuperAdvisorPort and
                // ExchangeRouterOutboundPort, are plain int columns. The schema sets no range, so
                // any Int32 value, including negatives, is accepted.
                this.columnServerAlternateHTTPPort = new global::System.Data.DataColumn("ServerAlternateHTTPPort", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerAlternateHTTPPort);
                // The bool columns in this table are non-nullable with an explicit default, except
                // for UPiQEnabled and UseSiteBasedSecurity. Those two get a default but are never
                // marked non-nullable.
                this.columnServerIsUsingSSL = new global::System.Data.DataColumn("ServerIsUsingSSL", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerIsUsingSSL);
                // The name is spelled Maintenace_StartStopSQL, while the next column uses
                // Maintenance_. Lookups by string name, and the XML element names produced through
                // MappingType.Element, must match each spelling exactly.
                this.columnMaintenace_StartStopSQL = new global::System.Data.DataColumn("Maintenace_StartStopSQL", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaintenace_StartStopSQL);
                this.columnMaintenance_StartStopIIS = new global::System.Data.DataColumn("Maintenance_StartStopIIS", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaintenance_StartStopIIS);
                this.columnSuperAdvisorPort = new global::System.Data.DataColumn("SuperAdvisorPort", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperAdvisorPort);
                this.columnSuperAuditorPort = new global::System.Data.DataColumn("SuperAuditorPort", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperAuditorPort);
                // Version is a string column rather than a System.Version, so the value is
                // compared and stored as text.
                this.columnVersion = new global::System.Data.DataColumn("Version", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                // The three "OlderThanXDays" int columns here default to 2, 30 and 30 further
                // down. The unit implied by each name is not enforced by the schema; any int fits.
                this.columnZipFilesOlderThanXDays = new global::System.Data.DataColumn("ZipFilesOlderThanXDays", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZipFilesOlderThanXDays);
                this.columnPurgeReportsOlderThanXDays = new global::System.Data.DataColumn("PurgeReportsOlderThanXDays", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeReportsOlderThanXDays);
                this.columnDeleteConfigBackupFilesOlderThanXDays = new global::System.Data.DataColumn("DeleteConfigBackupFilesOlderThanXDays", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeleteConfigBackupFilesOlderThanXDays);
                this.columnMaintMinutes = new global::System.Data.DataColumn("MaintMinutes", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaintMinutes);
                // IsDemo is typed int, not bool. Code that reads it must unbox an Int32; casting
                // the stored object straight to bool throws InvalidCastException. It defaults to
                // 0.
                this.columnIsDemo = new global::System.Data.DataColumn("IsDemo", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsDemo);
                // DemoExpires is a non-nullable DateTime with no default. A row cannot be added
                // until it is set, even when IsDemo stays 0.
                this.columnDemoExpires = new global::System.Data.DataColumn("DemoExpires", typeof(global::System.DateTime), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDemoExpires);
                this.columnSiteKey = new global::System.Data.DataColumn("SiteKey", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSiteKey);
                // IsLicensed, like IsDemo, is an int flag rather than a bool. It defaults to 1, so
                // a row built from defaults has IsLicensed = 1 and IsDemo = 0.
                this.columnIsLicensed = new global::System.Data.DataColumn("IsLicensed", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensed);
                this.columnLicenseMax6120Employees = new global::System.Data.DataColumn("LicenseMax6120Employees", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMax6120Employees);
                this.columnLicenseMaxCostAllocationEmployees = new global::System.Data.DataColumn("LicenseMaxCostAllocationEmployees", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxCostAllocationEmployees);
                this.columnLicenseMaxCostAllocationMediaServers = new global::System.Data.DataColumn("LicenseMaxCostAllocationMediaServers", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseMaxCostAllocationMediaServers);
                // This is the only decimal column in the table. Using decimal keeps amounts exact
                // instead of rounding them as double would. It defaults to Decimal.Zero.
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = new global::System.Data.DataColumn("CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud", typeof(decimal), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud);
                this.columnIsLicensedFor6125 = new global::System.Data.DataColumn("IsLicensedFor6125", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensedFor6125);
                // PurgeThreshold, WarnThreshold and PurgeBackThresholdMB are independent int
                // columns. The schema sets no relation between them, so their defaults of 250, 300
                // and 500 are not checked against one another when a caller changes one.
                this.columnPurgeThreshold = new global::System.Data.DataColumn("PurgeThreshold", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeThreshold);
                this.columnWarnThreshold = new global::System.Data.DataColumn("WarnThreshold", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWarnThreshold);
                this.columnPurgeBackThresholdMB = new global::System.Data.DataColumn("PurgeBackThresholdMB", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeBackThresholdMB);
                this.columnPurgingEnabled = new global::System.Data.DataColumn("PurgingEnabled", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgingEnabled);
                this.columnReclaimSQLMemoryAfterPurge = new global::System.Data.DataColumn("ReclaimSQLMemoryAfterPurge", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReclaimSQLMemoryAfterPurge);
                this.columnIsLicensedForTrafficReporting = new global::System.Data.DataColumn("IsLicensedForTrafficReporting", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensedForTrafficReporting);
                this.columnIsLicensedForSubscriberModule = new global::System.Data.DataColumn("IsLicensedForSubscriberModule", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensedForSubscriberModule);
                // AdminEmailAddress and CorporateLogoURL are never marked non-nullable and get no
                // default, so a new row holds DBNull in both until assigned.
                this.columnAdminEmailAddress = new global::System.Data.DataColumn("AdminEmailAddress", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAdminEmailAddress);
                this.columnCorporateLogoURL = new global::System.Data.DataColumn("CorporateLogoURL", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCorporateLogoURL);
                this.columnPingPongProtectionMinutes = new global::System.Data.DataColumn("PingPongProtectionMinutes", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPingPongProtectionMinutes);
                this.columnExchangeRouterOutboundPort = new global::System.Data.DataColumn("ExchangeRouterOutboundPort", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExchangeRouterOutboundPort);
                this.columnShowWarrantyExpiredSystemMessage = new global::System.Data.DataColumn("ShowWarrantyExpiredSystemMessage", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShowWarrantyExpiredSystemMessage);
                this.columnNumberOfTrafficTSpans = new global::System.Data.DataColumn("NumberOfTrafficTSpans", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfTrafficTSpans);
                this.columnNumberOfSubscriberExtns = new global::System.Data.DataColumn("NumberOfSubscriberExtns", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfSubscriberExtns);
                this.columnMiTAIProxyServerPort = new global::System.Data.DataColumn("MiTAIProxyServerPort", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMiTAIProxyServerPort);
                // SMTPServerAssociated is a Guid column left nullable with no default, so a new
                // row carries DBNull here and readers must test for DBNull before unboxing to
                // Guid.
                this.columnSMTPServerAssociated = new global::System.Data.DataColumn("SMTPServerAssociated", typeof(global::System.Guid), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSMTPServerAssociated);
                this.columnEmailNotificationInterval = new global::System.Data.DataColumn("EmailNotificationInterval", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmailNotificationInterval);
                this.columnEnableCrticalAlaram = new global::System.Data.DataColumn("EnableCrticalAlaram", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableCrticalAlaram);
                // EmployeePkey is another nullable Guid. Unlike Pkey, it has no uniqueness rule,
                // so any number of rows may share a value or hold DBNull.
                this.columnEmployeePkey = new global::System.Data.DataColumn("EmployeePkey", typeof(global::System.Guid), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeePkey);
                this.columnIsCollectedDigitDisplayOn = new global::System.Data.DataColumn("IsCollectedDigitDisplayOn", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsCollectedDigitDisplayOn);
                this.columnIsScreenPopOn = new global::System.Data.DataColumn("IsScreenPopOn", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsScreenPopOn);
                this.columnScreenPopType = new global::System.Data.DataColumn("ScreenPopType", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScreenPopType);
                // CommandLineValue is a free-text string that stays nullable without a default.
                this.columnCommandLineValue = new global::System.Data.DataColumn("CommandLineValue", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCommandLineValue);
                this.columnIsEmployeeIDAssociatedWithNewAgents = new global::System.Data.DataColumn("IsEmployeeIDAssociatedWithNewAgents", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEmployeeIDAssociatedWithNewAgents);
                this.columnIsEmployeeIDAssociatedWithExtensions = new global::System.Data.DataColumn("IsEmployeeIDAssociatedWithExtensions", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEmployeeIDAssociatedWithExtensions);
                this.columnIsValidationRunNightly = new global::System.Data.DataColumn("IsValidationRunNightly", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsValidationRunNightly);
                this.columnIsLifeCycleReportsOn = new global::System.Data.DataColumn("IsLifeCycleReportsOn", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLifeCycleReportsOn);
                // CreatedOn and ModifiedOn are later made non-nullable with no default, while
                // CreatedBy and ModifiedBy stay nullable. A row therefore needs both dates set but
                // may leave the two names as DBNull.
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnPurgeLifeCycleReportsOlderThanXDays = new global::System.Data.DataColumn("PurgeLifeCycleReportsOlderThanXDays", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeLifeCycleReportsOlderThanXDays);
                this.columnAutoUpdateClientApps = new global::System.Data.DataColumn("AutoUpdateClientApps", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoUpdateClientApps);
                this.columnScreenpopOnNonACDCalls = new global::System.Data.DataColumn("ScreenpopOnNonACDCalls", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScreenpopOnNonACDCalls);
                // CreatedByClientId and ModifiedByClientId are nullable Guids with no default,
                // unlike the non-nullable SyncStamp that follows.
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                // SyncStamp is a Guid column that is later made non-nullable without a default.
                // Together with Pkey, it is one of the two Guid values a caller must supply for
                // every row.
                this.columnSyncStamp = new global::System.Data.DataColumn("SyncStamp", typeof(global::System.Guid), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyncStamp);
                this.columnMisyncUpdateDeviceNames = new global::System.Data.DataColumn("MisyncUpdateDeviceNames", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncUpdateDeviceNames);
                this.columnMisyncIsWriteEnabled = new global::System.Data.DataColumn("MisyncIsWriteEnabled", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncIsWriteEnabled);
                this.columnDeleteTrackingCleanupInDays = new global::System.Data.DataColumn("DeleteTrackingCleanupInDays", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeleteTrackingCleanupInDays);
                this.columnMisyncWriteDeviceNames = new global::System.Data.DataColumn("MisyncWriteDeviceNames", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncWriteDeviceNames);
                this.columnActiveDirectorySyncPaths = new global::System.Data.DataColumn("ActiveDirectorySyncPaths", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveDirectorySyncPaths);
                // ScheduleSyncFrequency stores a time-like value as a string, not a TimeSpan. Its
                // default is the text "00:00:00", and any parsing is left to whoever reads it.
                this.columnScheduleSyncFrequency = new global::System.Data.DataColumn("ScheduleSyncFrequency", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScheduleSyncFrequency);
                // MisyncFKDefaultSite, MisyncFKDefaultSecurityRole and MisyncFKDefaultSchedule are
                // nullable Guid columns. No ForeignKeyConstraint is declared in this method, so
                // their values are not checked against any other table here.
                this.columnMisyncFKDefaultSite = new global::System.Data.DataColumn("MisyncFKDefaultSite", typeof(global::System.Guid), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncFKDefaultSite);
                this.columnMisyncFKDefaultSecurityRole = new global::System.Data.DataColumn("MisyncFKDefaultSecurityRole", typeof(global::System.Guid), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncFKDefaultSecurityRole);
                // UPiQEnabled gets a default of true but keeps AllowDBNull at its true default. A
                // new row reads true, yet DBNull may still be stored in it later.
                this.columnUPiQEnabled = new global::System.Data.DataColumn("UPiQEnabled", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPiQEnabled);
                // VWMDefaultDestination is nullable text, while its companion
                // VWMDefaultDestinationType is a non-nullable int defaulting to 3.
                this.columnVWMDefaultDestination = new global::System.Data.DataColumn("VWMDefaultDestination", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVWMDefaultDestination);
                this.columnVWMDefaultDestinationType = new global::System.Data.DataColumn("VWMDefaultDestinationType", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVWMDefaultDestinationType);
                this.columnMisyncFKDefaultSchedule = new global::System.Data.DataColumn("MisyncFKDefaultSchedule", typeof(global::System.Guid), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncFKDefaultSchedule);
                this.columnDisplayAccountCodesInCategories = new global::System.Data.DataColumn("DisplayAccountCodesInCategories", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisplayAccountCodesInCategories);
                this.columnMediaDirectory = new global::System.Data.DataColumn("MediaDirectory", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMediaDirectory);
                this.columnForcedLogin = new global::System.Data.DataColumn("ForcedLogin", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnForcedLogin);
                this.columnEnableQueueResiliency = new global::System.Data.DataColumn("EnableQueueResiliency", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableQueueResiliency);
                this.columnLimitAgentScope = new global::System.Data.DataColumn("LimitAgentScope", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLimitAgentScope);
                // GlobalResilientDN and Language stay nullable with no default, so both hold
                // DBNull on a new row.
                this.columnGlobalResilientDN = new global::System.Data.DataColumn("GlobalResilientDN", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGlobalResilientDN);
                this.columnFailureAttemptsToActivateQueueResiliency = new global::System.Data.DataColumn("FailureAttemptsToActivateQueueResiliency", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFailureAttemptsToActivateQueueResiliency);
                this.columnLanguage = new global::System.Data.DataColumn("Language", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLanguage);
                // UseSiteBasedSecurity, like UPiQEnabled, has a default of false but may still be
                // set to DBNull, because AllowDBNull is never changed for it.
                this.columnUseSiteBasedSecurity = new global::System.Data.DataColumn("UseSiteBasedSecurity", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseSiteBasedSecurity);
                this.columnPurgeCDRDataOlderThanXDays = new global::System.Data.DataColumn("PurgeCDRDataOlderThanXDays", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeCDRDataOlderThanXDays);
                // ExternalIP is nullable, unlike ServerIPAddress, which must always hold a string.
                this.columnExternalIP = new global::System.Data.DataColumn("ExternalIP", typeof(string), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalIP);
                this.columnPurgeIVRDataOlderThanXDays = new global::System.Data.DataColumn("PurgeIVRDataOlderThanXDays", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeIVRDataOlderThanXDays);
                this.columnDisableLdapSearching = new global::System.Data.DataColumn("DisableLdapSearching", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisableLdapSearching);
                this.columnIsSmartSuggestionsEnabled = new global::System.Data.DataColumn("IsSmartSuggestionsEnabled", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSmartSuggestionsEnabled);
                // AuthenticationType is an int rather than an enum. The schema accepts any Int32,
                // and the default written later is 1.
                this.columnAuthenticationType = new global::System.Data.DataColumn("AuthenticationType", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuthenticationType);
                this.columnMaxAlarmsPerSupervisor = new global::System.Data.DataColumn("MaxAlarmsPerSupervisor", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxAlarmsPerSupervisor);
                this.columnMaxAlarmsPerSystem = new global::System.Data.DataColumn("MaxAlarmsPerSystem", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxAlarmsPerSystem);
                this.columnEnableDataAnalytics = new global::System.Data.DataColumn("EnableDataAnalytics", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableDataAnalytics);
                this.columnEnableDataAnalyticsManualSummary = new global::System.Data.DataColumn("EnableDataAnalyticsManualSummary", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableDataAnalyticsManualSummary);
                this.columnEnableDataAnalyticsNightlySummary = new global::System.Data.DataColumn("EnableDataAnalyticsNightlySummary", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableDataAnalyticsNightlySummary);
                this.columnEnableDataAnalyticsKeepCallEvents = new global::System.Data.DataColumn("EnableDataAnalyticsKeepCallEvents", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableDataAnalyticsKeepCallEvents);
                this.columnPurgeConsolidatedReportingFactsData = new global::System.Data.DataColumn("PurgeConsolidatedReportingFactsData", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeConsolidatedReportingFactsData);
                this.columnPurgeConsolidatedReportingTraceData = new global::System.Data.DataColumn("PurgeConsolidatedReportingTraceData", typeof(int), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurgeConsolidatedReportingTraceData);
                this.columnEnableSmsSupportForVoiceContacts = new global::System.Data.DataColumn("EnableSmsSupportForVoiceContacts", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableSmsSupportForVoiceContacts);
                this.columnNotifyAgentsWhenSilentMonitored = new global::System.Data.DataColumn("NotifyAgentsWhenSilentMonitored", typeof(bool), 
						null, 
						global::System.Data.MappingType.Element);
                // This is the last column added. From here on, the column set and its ordinals are
                // complete, and the constraint and per-column settings below can refer to any
                // column field.
                base.Columns.Add(this.columnNotifyAgentsWhenSilentMonitored);
				
				// Adding a UniqueConstraint with isPrimaryKey set to true makes Pkey the table's
				// primary key. Rows.Find can then look up by Pkey, and adding or changing a row so
				// that two rows share a Pkey throws ConstraintException. The constraint name is
				// the string given here.
				this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Enterprise_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                // A primary-key column cannot hold DBNull. With no DefaultValue set for Pkey, each
                // new row must be given a Guid before Rows.Add, or NoNullAllowedException is
                // thrown.
                this.columnPkey.AllowDBNull = false;
                // This restates on the column the single-column uniqueness that the primary-key
                // constraint above already requires.
                this.columnPkey.Unique = true;
                this.columnName.AllowDBNull = false;
                // DefaultValue is applied when a row is created, not retroactively. Rows that
                // already existed before this assignment keep whatever they held. The empty-string
                // default keeps Name non-null on new rows.
                this.columnName.DefaultValue = ((object)(""));
                // LastModified is non-nullable with no default, so the caller must assign it, as
                // with Pkey.
                this.columnLastModified.AllowDBNull = false;
                this.columnLicenseSerialNumber.AllowDBNull = false;
                // The serial number defaults to a fixed literal string, so a row built from
                // defaults always carries that same placeholder text until it is overwritten.
                this.columnLicenseSerialNumber.DefaultValue = ((string)("xxxxxxxxxxxx"));
                this.columnLicenseMaxVoice.AllowDBNull = false;
                // Each DefaultValue is cast to the column's own type. An int column gets an Int32,
                // and a bool column gets a Boolean. Setting a value that cannot convert to the
                // column's DataType throws an exception at this point.
                this.columnLicenseMaxVoice.DefaultValue = ((int)(0));
                this.columnLicenseMaxVoiceMiTAI.AllowDBNull = false;
                this.columnLicenseMaxVoiceMiTAI.DefaultValue = ((int)(0));
                this.columnLicenseMaxiQueue.AllowDBNull = false;
                this.columnLicenseMaxiQueue.DefaultValue = ((int)(0));
                this.columnLicenseMaxEmail.AllowDBNull = false;
                this.columnLicenseMaxEmail.DefaultValue = ((int)(0));
                this.columnLicenseMaxOpenMedia.AllowDBNull = false;
                this.columnLicenseMaxOpenMedia.DefaultValue = ((int)(0));
                this.columnLicenseMaxMultiMediaAgents.AllowDBNull = false;
                this.columnLicenseMaxMultiMediaAgents.DefaultValue = ((int)(0));
                this.columnLicenseMaxKnowledgeBase.AllowDBNull = false;
                this.columnLicenseMaxKnowledgeBase.DefaultValue = ((int)(0));
                this.columnLicenseMaxChat.AllowDBNull = false;
                this.columnLicenseMaxChat.DefaultValue = ((int)(0));
                this.columnLicenseMaxWebCollaboration.AllowDBNull = false;
                this.columnLicenseMaxWebCollaboration.DefaultValue = ((int)(0));
                // LicenseMaintenanceExpires is made non-nullable without a default, so it is one
                // of the seven values a caller must always supply.
                this.columnLicenseMaintenanceExpires.AllowDBNull = false;
                this.columnServerIPAddress.AllowDBNull = false;
                // ServerIPAddress must never be DBNull, and a new row starts with an empty string
                // here.
                this.columnServerIPAddress.DefaultValue = ((object)(""));
                this.columnServerAlternateHTTPPort.AllowDBNull = false;
                this.columnServerAlternateHTTPPort.DefaultValue = ((int)(0));
                this.columnServerIsUsingSSL.AllowDBNull = false;
                this.columnServerIsUsingSSL.DefaultValue = ((bool)(false));
                this.columnMaintenace_StartStopSQL.AllowDBNull = false;
                this.columnMaintenace_StartStopSQL.DefaultValue = ((bool)(false));
                this.columnMaintenance_StartStopIIS.AllowDBNull = false;
                this.columnMaintenance_StartStopIIS.DefaultValue = ((bool)(false));
                this.columnSuperAdvisorPort.AllowDBNull = false;
                // SuperAdvisorPort and SuperAuditorPort default to 5024 and 5025.
                // MiTAIProxyServerPort defaults to 5026 and ExchangeRouterOutboundPort to 5050
                // further down. The schema does not prevent two of them from being set to the same
                // number.
                this.columnSuperAdvisorPort.DefaultValue = ((int)(5024));
                this.columnSuperAuditorPort.AllowDBNull = false;
                this.columnSuperAuditorPort.DefaultValue = ((int)(5025));
                this.columnVersion.AllowDBNull = false;
                this.columnVersion.DefaultValue = ((string)("0.0.0.0"));
                this.columnZipFilesOlderThanXDays.AllowDBNull = false;
                // ZipFilesOlderThanXDays and MaintMinutes both default to 2, while the report and
                // config-backup retention columns below default to 30.
                this.columnZipFilesOlderThanXDays.DefaultValue = ((int)(2));
                this.columnPurgeReportsOlderThanXDays.AllowDBNull = false;
                this.columnPurgeReportsOlderThanXDays.DefaultValue = ((int)(30));
                this.columnDeleteConfigBackupFilesOlderThanXDays.AllowDBNull = false;
                this.columnDeleteConfigBackupFilesOlderThanXDays.DefaultValue = ((int)(30));
                this.columnMaintMinutes.AllowDBNull = false;
                this.columnMaintMinutes.DefaultValue = ((int)(2));
                this.columnIsDemo.AllowDBNull = false;
                this.columnIsDemo.DefaultValue = ((int)(0));
                // DemoExpires is non-nullable with no default, so a row needs a date here even
                // when IsDemo keeps its default of 0.
                this.columnDemoExpires.AllowDBNull = false;
                this.columnSiteKey.AllowDBNull = false;
                // SiteKey defaults to the literal "sitekey" and cannot be DBNull.
                this.columnSiteKey.DefaultValue = ((string)("sitekey"));
                this.columnIsLicensed.AllowDBNull = false;
                // The int flag IsLicensed starts at 1 on a new row, while IsDemo starts at 0.
                this.columnIsLicensed.DefaultValue = ((int)(1));
                this.columnLicenseMax6120Employees.AllowDBNull = false;
                this.columnLicenseMax6120Employees.DefaultValue = ((int)(0));
                this.columnLicenseMaxCostAllocationEmployees.AllowDBNull = false;
                this.columnLicenseMaxCostAllocationEmployees.DefaultValue = ((int)(0));
                this.columnLicenseMaxCostAllocationMediaServers.AllowDBNull = false;
                this.columnLicenseMaxCostAllocationMediaServers.DefaultValue = ((int)(0));
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud.AllowDBNull = false;
                // Decimal.Zero is cast to decimal to match the column type, so the default reads
                // back as 0m.
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud.DefaultValue = ((decimal)(global::System.Decimal.Zero));
                this.columnIsLicensedFor6125.AllowDBNull = false;
                this.columnIsLicensedFor6125.DefaultValue = ((bool)(false));
                this.columnPurgeThreshold.AllowDBNull = false;
                // New rows get PurgeThreshold 250, WarnThreshold 300 and PurgeBackThresholdMB 500,
                // each stored as a separate int with no cross-check.
                this.columnPurgeThreshold.DefaultValue = ((int)(250));
                this.columnWarnThreshold.AllowDBNull = false;
                this.columnWarnThreshold.DefaultValue = ((int)(300));
                this.columnPurgeBackThresholdMB.AllowDBNull = false;
                this.columnPurgeBackThresholdMB.DefaultValue = ((int)(500));
                this.columnPurgingEnabled.AllowDBNull = false;
                // PurgingEnabled and ReclaimSQLMemoryAfterPurge both default to true, so a row
                // built from defaults has both switched on.
                this.columnPurgingEnabled.DefaultValue = ((bool)(true));
                this.columnReclaimSQLMemoryAfterPurge.AllowDBNull = false;
                this.columnReclaimSQLMemoryAfterPurge.DefaultValue = ((bool)(true));
                this.columnIsLicensedForTrafficReporting.AllowDBNull = false;
                this.columnIsLicensedForTrafficReporting.DefaultValue = ((bool)(false));
                this.columnIsLicensedForSubscriberModule.AllowDBNull = false;
                this.columnIsLicensedForSubscriberModule.DefaultValue = ((bool)(false));
                this.columnPingPongProtectionMinutes.AllowDBNull = false;
                // PingPongProtectionMinutes defaults to 2, the same number as MaintMinutes, but
                // the two columns are independent.
                this.columnPingPongProtectionMinutes.DefaultValue = ((int)(2));
                this.columnExchangeRouterOutboundPort.AllowDBNull = false;
                this.columnExchangeRouterOutboundPort.DefaultValue = ((int)(5050));
                this.columnShowWarrantyExpiredSystemMessage.AllowDBNull = false;
                // ShowWarrantyExpiredSystemMessage defaults to true, unlike the two IsLicensedFor
                // bool columns just above, which default to false.
                this.columnShowWarrantyExpiredSystemMessage.DefaultValue = ((bool)(true));
                this.columnNumberOfTrafficTSpans.AllowDBNull = false;
                this.columnNumberOfTrafficTSpans.DefaultValue = ((int)(0));
                this.columnNumberOfSubscriberExtns.AllowDBNull = false;
                this.columnNumberOfSubscriberExtns.DefaultValue = ((int)(0));
                this.columnMiTAIProxyServerPort.AllowDBNull = false;
                this.columnMiTAIProxyServerPort.DefaultValue = ((int)(5026));
                this.columnEmailNotificationInterval.AllowDBNull = false;
                // EmailNotificationInterval defaults to 15. The column has no unit in its type; it
                // is a plain int.
                this.columnEmailNotificationInterval.DefaultValue = ((int)(15));
                this.columnEnableCrticalAlaram.AllowDBNull = false;
                this.columnEnableCrticalAlaram.DefaultValue = ((bool)(true));
                this.columnIsCollectedDigitDisplayOn.AllowDBNull = false;
                this.columnIsCollectedDigitDisplayOn.DefaultValue = ((bool)(false));
                this.columnIsScreenPopOn.AllowDBNull = false;
                this.columnIsScreenPopOn.DefaultValue = ((bool)(false));
                this.columnScreenPopType.AllowDBNull = false;
                // ScreenPopType is an int that defaults to 0, paired with the bool IsScreenPopOn,
                // which defaults to false.
                this.columnScreenPopType.DefaultValue = ((int)(0));
                this.columnIsEmployeeIDAssociatedWithNewAgents.AllowDBNull = false;
                // Both IsEmployeeIDAssociatedWith columns default to true, as do
                // IsValidationRunNightly and IsLifeCycleReportsOn below.
                this.columnIsEmployeeIDAssociatedWithNewAgents.DefaultValue = ((bool)(true));
                this.columnIsEmployeeIDAssociatedWithExtensions.AllowDBNull = false;
                this.columnIsEmployeeIDAssociatedWithExtensions.DefaultValue = ((bool)(true));
                this.columnIsValidationRunNightly.AllowDBNull = false;
                this.columnIsValidationRunNightly.DefaultValue = ((bool)(true));
                this.columnIsLifeCycleReportsOn.AllowDBNull = false;
                this.columnIsLifeCycleReportsOn.DefaultValue = ((bool)(true));
                // CreatedOn and ModifiedOn are made non-nullable here without defaults, so both
                // dates must be supplied. CreatedBy and ModifiedBy get no such line and stay
                // nullable.
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnPurgeLifeCycleReportsOlderThanXDays.AllowDBNull = false;
                // PurgeLifeCycleReportsOlderThanXDays defaults to -1, unlike the 30-day defaults
                // of the CDR and IVR purge columns. A row built from defaults therefore reads a
                // negative number here.
                this.columnPurgeLifeCycleReportsOlderThanXDays.DefaultValue = ((int)(-1));
                this.columnAutoUpdateClientApps.AllowDBNull = false;
                this.columnAutoUpdateClientApps.DefaultValue = ((bool)(true));
                this.columnScreenpopOnNonACDCalls.AllowDBNull = false;
                this.columnScreenpopOnNonACDCalls.DefaultValue = ((bool)(false));
                // SyncStamp is non-nullable with no default, the last of the seven columns a
                // caller must always fill.
                this.columnSyncStamp.AllowDBNull = false;
                this.columnMisyncUpdateDeviceNames.AllowDBNull = false;
                this.columnMisyncUpdateDeviceNames.DefaultValue = ((bool)(false));
                this.columnMisyncIsWriteEnabled.AllowDBNull = false;
                this.columnMisyncIsWriteEnabled.DefaultValue = ((bool)(false));
                this.columnDeleteTrackingCleanupInDays.AllowDBNull = false;
                // DeleteTrackingCleanupInDays defaults to 30, matching the report and backup
                // retention defaults.
                this.columnDeleteTrackingCleanupInDays.DefaultValue = ((int)(30));
                this.columnMisyncWriteDeviceNames.AllowDBNull = false;
                // MisyncWriteDeviceNames defaults to true, while MisyncUpdateDeviceNames and
                // MisyncIsWriteEnabled above default to false.
                this.columnMisyncWriteDeviceNames.DefaultValue = ((bool)(true));
                this.columnScheduleSyncFrequency.AllowDBNull = false;
                // The default is the string "00:00:00", stored as text because the column type is
                // string.
                this.columnScheduleSyncFrequency.DefaultValue = ((string)("00:00:00"));
                // Only a default is set here. AllowDBNull keeps its default of true, so
                // UPiQEnabled may later be set to DBNull even though a new row starts as true.
                this.columnUPiQEnabled.DefaultValue = ((bool)(true));
                this.columnVWMDefaultDestinationType.AllowDBNull = false;
                // VWMDefaultDestinationType must hold an int and starts at 3, while
                // VWMDefaultDestination, its text partner, stays nullable.
                this.columnVWMDefaultDestinationType.DefaultValue = ((int)(3));
                this.columnDisplayAccountCodesInCategories.AllowDBNull = false;
                this.columnDisplayAccountCodesInCategories.DefaultValue = ((bool)(false));
                this.columnForcedLogin.AllowDBNull = false;
                this.columnForcedLogin.DefaultValue = ((bool)(false));
                this.columnEnableQueueResiliency.AllowDBNull = false;
                this.columnEnableQueueResiliency.DefaultValue = ((bool)(false));
                this.columnLimitAgentScope.AllowDBNull = false;
                this.columnLimitAgentScope.DefaultValue = ((bool)(false));
                this.columnFailureAttemptsToActivateQueueResiliency.AllowDBNull = false;
                // FailureAttemptsToActivateQueueResiliency defaults to 0, and
                // EnableQueueResiliency above defaults to false.
                this.columnFailureAttemptsToActivateQueueResiliency.DefaultValue = ((int)(0));
                // As with UPiQEnabled, only a default is given. UseSiteBasedSecurity starts as
                // false on new rows but accepts DBNull.
                this.columnUseSiteBasedSecurity.DefaultValue = ((bool)(false));
                this.columnPurgeCDRDataOlderThanXDays.AllowDBNull = false;
                // PurgeCDRDataOlderThanXDays and PurgeIVRDataOlderThanXDays both default to 30.
                this.columnPurgeCDRDataOlderThanXDays.DefaultValue = ((int)(30));
                this.columnPurgeIVRDataOlderThanXDays.AllowDBNull = false;
                this.columnPurgeIVRDataOlderThanXDays.DefaultValue = ((int)(30));
                this.columnDisableLdapSearching.AllowDBNull = false;
                this.columnDisableLdapSearching.DefaultValue = ((bool)(false));
                this.columnIsSmartSuggestionsEnabled.AllowDBNull = false;
                // IsSmartSuggestionsEnabled defaults to true, while DisableLdapSearching above
                // defaults to false.
                this.columnIsSmartSuggestionsEnabled.DefaultValue = ((bool)(true));
                this.columnAuthenticationType.AllowDBNull = false;
                // A new row starts with AuthenticationType 1. The schema does not restrict which
                // int values are allowed.
                this.columnAuthenticationType.DefaultValue = ((int)(1));
                this.columnMaxAlarmsPerSupervisor.AllowDBNull = false;
                this.columnMaxAlarmsPerSupervisor.DefaultValue = ((int)(250));
                this.columnMaxAlarmsPerSystem.AllowDBNull = false;
                // New rows start with MaxAlarmsPerSupervisor 250 and MaxAlarmsPerSystem 5000. The
                // schema does not require the per-supervisor limit to stay below the system limit.
                this.columnMaxAlarmsPerSystem.DefaultValue = ((int)(5000));
                this.columnEnableDataAnalytics.AllowDBNull = false;
                // All four EnableDataAnalytics bool columns default to false and reject DBNull.
                this.columnEnableDataAnalytics.DefaultValue = ((bool)(false));
                this.columnEnableDataAnalyticsManualSummary.AllowDBNull = false;
                this.columnEnableDataAnalyticsManualSummary.DefaultValue = ((bool)(false));
                this.columnEnableDataAnalyticsNightlySummary.AllowDBNull = false;
                this.columnEnableDataAnalyticsNightlySummary.DefaultValue = ((bool)(false));
                this.columnEnableDataAnalyticsKeepCallEvents.AllowDBNull = false;
                this.columnEnableDataAnalyticsKeepCallEvents.DefaultValue = ((bool)(false));
                this.columnPurgeConsolidatedReportingFactsData.AllowDBNull = false;
                // Both PurgeConsolidatedReporting columns default to -1, like
                // PurgeLifeCycleReportsOlderThanXDays, and unlike the other purge-day columns.
                this.columnPurgeConsolidatedReportingFactsData.DefaultValue = ((int)(-1));
                this.columnPurgeConsolidatedReportingTraceData.AllowDBNull = false;
                this.columnPurgeConsolidatedReportingTraceData.DefaultValue = ((int)(-1));
                this.columnEnableSmsSupportForVoiceContacts.AllowDBNull = false;
                this.columnEnableSmsSupportForVoiceContacts.DefaultValue = ((bool)(false));
                this.columnNotifyAgentsWhenSilentMonitored.AllowDBNull = false;
                // This is the final column setting. Once the method returns, the table's schema,
                // primary key and per-column defaults are all in place for rows created
                // afterwards.
                this.columnNotifyAgentsWhenSilentMonitored.DefaultValue = ((bool)(false));
            }
        }
    }
}

#pragma warning restore 1591
