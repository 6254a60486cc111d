#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSVA : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterprise_ComputerRow : global::System.Data.DataRow {
            /// <summary>
            /// DebuggerNonUserCode makes the debugger treat the member as non-user code, so
            /// stepping passes over it when Just My Code is enabled. Every member of both row
            /// classes carries this attribute.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetAlternateDomainRootNull() {
                // Convert.DBNull is DBNull.Value, so this stores a database null in the
                // AlternateDomainRoot cell. On an attached Unchanged row the write moves RowState
                // to Modified and raises the table's ColumnChanging and ColumnChanged events. If
                // the column disallows nulls, the write throws NoNullAllowedException.
                this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests the cell for DBNull without casting it. This is how callers avoid the
            /// InvalidCastException that casting a DBNull cell to string would raise.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsMiXMLUsernameNull() {
                return this.IsNull(this.tabletblEnterprise_Computer.MiXMLUsernameColumn);
            }
            
            /// <summary>
            /// Pairs with IsMiXMLUsernameNull: after this call that check returns true until a
            /// non-null value is written to the same column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetMiXMLUsernameNull() {
                this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Applies the same null test as the username check, here to the MiXMLPassword column.
            /// It only reads the cell, so calling it leaves RowState as it was.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsMiXMLPasswordNull() {
                return this.IsNull(this.tabletblEnterprise_Computer.MiXMLPasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetMiXMLPasswordNull() {
                // Replaces the password with DBNull in the Current version of the row. For a row
                // whose changes were already accepted, the earlier value stays in the Original
                // version until AcceptChanges runs, and RejectChanges would bring it back.
                this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_EnterpriseRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds a typed reference to the owning table, set by the constructor. Each accessor
            /// uses it to reach its DataColumn (PkeyColumn, NameColumn and so on) without casting
            /// Table again on every read or write.
            /// </summary>
            private tblEnterpriseConfig_EnterpriseDataTable tabletblEnterpriseConfig_Enterprise;
            
            /// <summary>
            /// The constructor is internal, so rows come from the table's own creation path, where
            /// DataTable.NewRow supplies the DataRowBuilder, rather than from callers. base(rb)
            /// binds the row to that table, which is why Table is already set when the body runs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal tblEnterpriseConfig_EnterpriseRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Downcasts the base Table once. If the builder belonged to a table of another
                // type, this cast throws InvalidCastException and construction fails.
                this.tabletblEnterpriseConfig_Enterprise = ((tblEnterpriseConfig_EnterpriseDataTable)(this.Table));
            }
            
            /// <summary>
            /// Pkey is a Guid, so reading it unboxes the stored object. A cell still holding DBNull
            /// throws InvalidCastException here; a new row holds DBNull for any column without a
            /// DefaultValue.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.PkeyColumn]));
                }
                set {
                    // Boxes the Guid into the cell. If the table has a unique constraint or
                    // primary key on this column and constraints are enabled, writing a Guid that
                    // another row already uses throws ConstraintException.
                    this[this.tabletblEnterpriseConfig_Enterprise.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// The string cast passes a stored string through and throws InvalidCastException when
            /// the cell holds DBNull. Unlike AdminEmailAddress further down, this getter does not
            /// wrap that exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.NameColumn]));
                }
                set {
                    // If the column defines a MaxLength, a longer string makes this assignment
                    // throw ArgumentException. Otherwise the text is stored exactly as given.
                    this[this.tabletblEnterpriseConfig_Enterprise.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// DateTime is a value type, so a DBNull cell cannot be unboxed and the getter throws
            /// InvalidCastException. None of the other setters in this class write this column, so
            /// changing other properties leaves the stamp as it was.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime LastModified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn] = value;
                }
            }
            
            /// <summary>
            /// This getter is a plain string read with no format test, so whatever text was stored
            /// comes back unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string LicenseSerialNumber {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn] = value;
                }
            }
            
            /// <summary>
            /// The int getter unboxes the stored object, which works only for a boxed Int32.
            /// Example: after LicenseMaxVoice = 25 the getter returns 25. The setter applies no
            /// range check, so 0 or -1 are stored just as readily.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMaxVoice {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn] = value;
                }
            }
            
            /// <summary>
            /// Follows the same unboxing rule as LicenseMaxVoice. A DBNull cell throws
            /// InvalidCastException; it is never read as 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMaxVoiceMiTAI {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn] = value;
                }
            }
            
            /// <summary>
            /// Another int limit with the same behaviour: the getter unboxes and the setter stores
            /// any int.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMaxiQueue {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn] = value;
                }
            }
            
            /// <summary>
            /// Int limit read by unboxing. A missing value surfaces as an exception, not as a
            /// default number.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMaxEmail {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn] = value;
                }
            }
            
            /// <summary>
            /// Int limit; writing 3 stores a boxed 3 that reads back as 3, with no cap applied
            /// here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMaxFax {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxFaxColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxFaxColumn] = value;
                }
            }
            
            /// <summary>
            /// Int limit following the same unbox-or-throw rule as the other LicenseMax properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMaxMultiMediaAgents {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn] = value;
                }
            }
            
            /// <summary>
            /// Int limit; a DBNull cell makes this getter throw InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMaxKnowledgeBase {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn] = value;
                }
            }
            
            /// <summary>
            /// Int limit read and written directly through the indexer, with no range check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMaxChat {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn] = value;
                }
            }
            
            /// <summary>
            /// Int limit; as with the others, reading a DBNull cell throws instead of returning a
            /// default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMaxWebCollaboration {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn] = value;
                }
            }
            
            /// <summary>
            /// The accessor only moves the DateTime in and out of the cell. It compares the date
            /// with no clock, so a past date reads back like any other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime LicenseMaintenanceExpires {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn] = value;
                }
            }
            
            /// <summary>
            /// Held as a string, so the setter neither parses nor validates it. Any text, well
            /// formed or not, is stored alike.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ServerIPAddress {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn] = value;
                }
            }
            
            /// <summary>
            /// An int with no range check in the setter, so any int value is accepted and read back
            /// unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int ServerAlternateHTTPPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool unboxes only from a stored Boolean. A DBNull cell throws InvalidCastException
            /// rather than reading as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool ServerIsUsingSSL {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn] = value;
                }
            }
            
            /// <summary>
            /// The property and the column reference it uses must keep matching names. Renaming one
            /// without the other breaks this accessor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Maintenace_StartStopSQL {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag read by unboxing. A missing value throws; it does not default to false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Maintenance_StartStopIIS {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn] = value;
                }
            }
            
            /// <summary>
            /// An int port value stored and returned as given, with no range check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int SuperAdvisorPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn] = value;
                }
            }
            
            /// <summary>
            /// An int port value like SuperAdvisorPort. The two are independent cells, and this
            /// code does not stop them from holding the same number.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int SuperAuditorPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn] = value;
                }
            }
            
            /// <summary>
            /// Stored as a string, so comparing versions needs parsing by the caller. A raw string
            /// comparison orders "10" before "9".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Version {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn] = value;
                }
            }
            
            /// <summary>
            /// A day count held as an int. The accessor does no date arithmetic, so 30 reads back
            /// as 30, and turning it into a cutoff date is up to the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int ZipFilesOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn] = value;
                }
            }
            
            /// <summary>
            /// Another day count with the same int unboxing rule. A DBNull cell throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int PurgeReportsOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn] = value;
                }
            }
            
            /// <summary>
            /// A day count stored as given; 0 and negative numbers pass the setter unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int DeleteMaintenanceLogsOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.DeleteMaintenanceLogsOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.DeleteMaintenanceLogsOlderThanXDaysColumn] = value;
                }
            }
            
            /// <summary>
            /// A day count that is independent of the other retention counts above; no cross-check
            /// ties them together here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int DeleteConfigBackupFilesOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn] = value;
                }
            }
            
            /// <summary>
            /// An int minute count, stored and read without conversion to a TimeSpan.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int MaintMinutes {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn] = value;
                }
            }
            
            /// <summary>
            /// Despite the Is prefix this is an int, so callers compare it with numbers rather than
            /// true or false. Assigning a bool to this property does not compile.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int IsDemo {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn] = value;
                }
            }
            
            /// <summary>
            /// A DateTime read by unboxing; a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime DemoExpires {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn] = value;
                }
            }
            
            /// <summary>
            /// A string stored exactly as written; the accessor neither checks nor transforms its
            /// content.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SiteKey {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Also an int rather than a bool, like IsDemo. Any int value can be stored, not just 0
            /// or 1.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int IsLicensed {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn] = value;
                }
            }
            
            /// <summary>
            /// An int limit following the same unbox-or-throw rule as the other LicenseMax
            /// properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMax6120Employees {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn] = value;
                }
            }
            
            /// <summary>
            /// An int limit; the setter accepts any int without a check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMaxCostAllocationEmployees {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn] = value;
                }
            }
            
            /// <summary>
            /// An int limit read by unboxing; a missing value throws rather than reading as 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseMaxCostAllocationMediaServers {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag; reading it unboxes a stored Boolean and throws InvalidCastException on
            /// DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool CallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraudColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraudColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag with the same unbox rule, independent of the flag above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool CallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraudColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraudColumn] = value;
                }
            }
            
            /// <summary>
            /// Decimal unboxes only from a stored Decimal. Example: writing 12.50m and reading it
            /// back yields 12.50m; nothing here rounds the value to any precision.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public decimal CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud {
                get {
                    return ((decimal)(this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn] = value;
                }
            }
            
            /// <summary>
            /// This is a bool, unlike IsLicensed, which is an int. Callers must use the matching
            /// type for each.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsLicensedFor6125 {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column] = value;
                }
            }
            
            /// <summary>
            /// PurgeThreshold and WarnThreshold are separate int cells, and this code does not
            /// check how one relates to the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int PurgeThreshold {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn] = value;
                }
            }
            
            /// <summary>
            /// An int threshold read by unboxing; a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int WarnThreshold {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn] = value;
                }
            }
            
            /// <summary>
            /// An int threshold stored as given; the accessor does no unit conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int PurgeBackThresholdMB {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag that unboxes from a stored Boolean and throws on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool PurgingEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag; writing it only changes this cell and has no effect on the other purge
            /// settings.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool ReclaimSQLMemoryAfterPurge {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag read by unboxing, independent of the int-typed IsLicensed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsLicensedForTrafficReporting {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag with the same unbox-or-throw read as the other IsLicensedFor flags.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsLicensedForSubscriberModule {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn] = value;
                }
            }
            
            /// <summary>
            /// Unlike the plain getters above, this one catches the InvalidCastException that a
            /// DBNull cell causes and throws a StrongTypingException that names the column and
            /// table, with the original as InnerException. Example: when the cell is DBNull the
            /// caller gets "The value for column 'AdminEmailAddress' in table
            /// 'tblEnterpriseConfig_Enterprise' is DBNull.".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string AdminEmailAddress {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AdminEmailAddress\' in table \'tblEnterpriseConfig_Enterprise\' is DBN" +
                                "ull.", e);
                    }
                }
                // Writing stores the text without validation. To make the cell null again, assign
                // DBNull.Value through the row indexer with AdminEmailAddressColumn.
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn] = value;
                }
            }
            
            /// <summary>
            /// Uses the same wrapping as AdminEmailAddress. Only InvalidCastException is caught, so
            /// any other exception from the indexer reaches the caller unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CorporateLogoURL {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message is built by concatenating two literals, so it reads as one
                        // sentence naming CorporateLogoURL and tblEnterpriseConfig_Enterprise.
                        throw new global::System.Data.StrongTypingException("The value for column \'CorporateLogoURL\' in table \'tblEnterpriseConfig_Enterprise\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn] = value;
                }
            }
            
            /// <summary>
            /// An int minute count that is not wrapped: a DBNull cell throws a bare
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int PingPongProtectionMinutes {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn] = value;
                }
            }
            
            /// <summary>
            /// An int port stored and returned as given, with no range check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int ExchangeRouterOutboundPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag; reading a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool ShowWarrantyExpiredSystemMessage {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn] = value;
                }
            }
            
            /// <summary>
            /// An int count read by unboxing; a missing value throws rather than reading as 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int NumberOfTrafficTSpans {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn] = value;
                }
            }
            
            /// <summary>
            /// An int count; the setter stores any int, including negatives.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int NumberOfSubscriberExtns {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn] = value;
                }
            }
            
            /// <summary>
            /// An int port; nothing here ties it to ExchangeRouterOutboundPort or the other port
            /// cells.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int MiTAIProxyServerPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn] = value;
                }
            }
            
            /// <summary>
            /// A Guid reference read inside the same wrapper as AdminEmailAddress. An unset
            /// association therefore shows up as StrongTypingException, and the getter supplies no
            /// default Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid SMTPServerAssociated {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SMTPServerAssociated\' in table \'tblEnterpriseConfig_Enterprise\'" +
                                " is DBNull.", e);
                    }
                }
                // Boxes the Guid into the cell; the setter does not check it against any other
                // table.
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn] = value;
                }
            }
            
            /// <summary>
            /// An int that is wrapped like the string getters, so a DBNull cell raises
            /// StrongTypingException instead of a bare InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int EmailNotificationInterval {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The catch keeps the unboxing failure as InnerException, so the original
                        // cast error stays visible to the caller.
                        throw new global::System.Data.StrongTypingException("The value for column \'EmailNotificationInterval\' in table \'tblEnterpriseConfig_Enter" +
                                "prise\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag with no wrapper: a DBNull cell throws InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool EnableCrticalAlaram {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn] = value;
                }
            }
            
            /// <summary>
            /// A Guid reference with the wrapped DBNull failure, matching SMTPServerAssociated.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid EmployeePkey {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeePkey\' in table \'tblEnterpriseConfig_Enterprise\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag; it reads by unboxing and throws on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsCollectedDigitDisplayOn {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag read independently of ScreenPopType below; this code does not keep the
            /// two consistent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsScreenPopOn {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn] = value;
                }
            }
            
            /// <summary>
            /// An int with the StrongTypingException wrapper, so a DBNull cell reports the column
            /// and table by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int ScreenPopType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScreenPopType\' in table \'tblEnterpriseConfig_Enterprise\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Wrapped like the other nullable strings. The text is returned as stored; the
            /// accessor neither splits nor quotes it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CommandLineValue {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CommandLineValue\' in table \'tblEnterpriseConfig_Enterprise\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag read by unboxing; a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsAgentAssociatedWithAgentGroups {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsAgentAssociatedWithAgentGroupsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsAgentAssociatedWithAgentGroupsColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag set and read on its own; writing it changes no other cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsAgentGroupAssociatedWithQueues {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsAgentGroupAssociatedWithQueuesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsAgentGroupAssociatedWithQueuesColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag with the same unbox rule; it is not wrapped.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsEmployeeIDAssociatedWithNewAgents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn] = value;
                }
            }
            
            /// <summary>
            /// This is an int, not a bool, so any int value can be stored and is read back by
            /// unboxing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int AssociateAgentsWithMatchingID {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag that stands alongside the int AssociateExtensionsWithMatchingID below;
            /// the two cells are written separately.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsEmployeeIDAssociatedWithExtensions {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn] = value;
                }
            }
            
            /// <summary>
            /// An int read by unboxing; a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int AssociateExtensionsWithMatchingID {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag; writing it moves an attached Unchanged row to Modified, like every
            /// setter here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsRemoveAgentToEmployee {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToEmployeeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToEmployeeColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag read by unboxing and not wrapped.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsRemoveAgentToAgentGroups {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToAgentGroupsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToAgentGroupsColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag; a missing value throws rather than reading as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsRemoveAgentGroupToQueue {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentGroupToQueueColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentGroupToQueueColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag stored and read directly through the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsInformAgentsNoAgentGroup {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoAgentGroupColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoAgentGroupColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag with the same unbox-or-throw read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsInformAgentGroupsNoQueues {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentGroupsNoQueuesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentGroupsNoQueuesColumn] = value;
                }
            }
            
            /// <summary>
            /// A bool flag; writing true stores a boxed true that reads back as true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsInformAgentsNoEmployees {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoEmployeesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoEmployeesColumn] = value;
                }
            }
            
            /// <summary>
            /// The last bool flag; as with the others, only the property name and its column
            /// reference need to stay in step.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsInformExtentsionsNoEmployees {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsInformExtentsionsNoEmployeesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsInformExtentsionsNoEmployeesColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
