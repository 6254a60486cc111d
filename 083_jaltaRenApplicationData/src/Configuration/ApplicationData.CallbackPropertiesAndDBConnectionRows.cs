/*
 * Nested row classes of the ApplicationData DataSet give typed property access to three tables:
 * callback global properties, database connections and application configuration settings. Each
 * property reads or writes the row's indexer using a column object held by the owning typed table.
 * Values are unboxed straight to the CLR type. For columns that may hold DBNull, the resulting
 * InvalidCastException is rethrown as StrongTypingException, so callers test the matching Is…Null
 * method before reading and call Set…Null to store DBNull. Callback property rows also follow
 * named relations up to a queue row and down to site rows.
 */
namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_VWM_CallbackGlobalPropertiesRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Navigates the relation named below from this row's table to its parent. The getter
            /// returns the queue row whose key matches this row's foreign-key values, or null when
            /// no such parent row is present. The setter copies the given parent's key values into
            /// this row's foreign-key columns. The relation is looked up by its string name on
            /// every access, so this string must match the name registered in the table's
            /// ParentRelations.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    // GetParentRow returns a plain DataRow, and the cast needs the relation's
                    // parent table to produce tblConfig_QueueRow instances. A null result passes
                    // through the cast unchanged, so callers must handle a missing parent.
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"])));
                }
                set {
                    // SetParentRow writes the parent's key into this row's child columns. It is an
                    // ordinary column write, so it raises column-change events and moves an
                    // Unchanged row to Modified.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Tests the FKQueueForCallbackAbandon column for DBNull in the row's current version.
            /// It uses the column object kept by the typed table rather than a name lookup, so no
            /// string matching happens here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueForCallbackAbandonNull() {
                return this.IsNull(this.tabletblConfig_VWM_CallbackGlobalProperties.FKQueueForCallbackAbandonColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is the same value as DBNull.Value. The DataTable rejects the write if
            /// the column disallows nulls, and inside BeginEdit the change stays in the proposed
            /// version until EndEdit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueForCallbackAbandonNull() {
                this[this.tabletblConfig_VWM_CallbackGlobalProperties.FKQueueForCallbackAbandonColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CreatedBy holds DBNull. Check this before reading the column through a
            /// typed accessor so an absent value can be handled without catching an exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_CallbackGlobalProperties.CreatedByColumn);
            }
            
            /// <summary>
            /// Clears CreatedBy by storing DBNull rather than an empty string. The two states stay
            /// distinct: IsCreatedByNull reports true only after this call or when DBNull was
            /// loaded.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_CallbackGlobalProperties.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Same DBNull test as for CreatedBy, applied to the ModifiedBy audit column of this
            /// table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_CallbackGlobalProperties.ModifiedByColumn);
            }
            
            /// <summary>
            /// Stores DBNull in ModifiedBy. Like any column write, this marks an Unchanged row as
            /// Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_CallbackGlobalProperties.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests CreatedByClientId for DBNull. For a Guid column this is the only way to tell
            /// "no value" apart from a stored Guid.Empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_CallbackGlobalProperties.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Clears CreatedByClientId to DBNull. Assigning Guid.Empty instead would store a real
            /// value and leave IsCreatedByClientIdNull false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_CallbackGlobalProperties.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for ModifiedByClientId, read from the current row version.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_CallbackGlobalProperties.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull in ModifiedByClientId. Constraint checks on the column, such as
            /// AllowDBNull, are applied by the DataTable at write time.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_CallbackGlobalProperties.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests the FKOutboundCallbackWorkflowAbandon foreign-key column for DBNull. A true
            /// result means this row references no record through that column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKOutboundCallbackWorkflowAbandonNull() {
                return this.IsNull(this.tabletblConfig_VWM_CallbackGlobalProperties.FKOutboundCallbackWorkflowAbandonColumn);
            }
            
            /// <summary>
            /// Clears the FKOutboundCallbackWorkflowAbandon reference by writing DBNull. Any
            /// relation constraint involving this column sees the new value on the write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKOutboundCallbackWorkflowAbandonNull() {
                this[this.tabletblConfig_VWM_CallbackGlobalProperties.FKOutboundCallbackWorkflowAbandonColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the site rows that point at this row through the child relation named below.
            /// If the table has no relation under that name, the lookup yields null and an empty
            /// array is returned instead of failing. For example, with two site rows whose foreign
            /// key equals this row's key the result has length 2; with none it has length 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_SiteRow[0];
                }
                else {
                    // base.GetChildRows finds child rows that match this row's current key values.
                    // The cast to tblEnterpriseConfig_SiteRow[] works only if the child table
                    // returns arrays with that element type. The relation name is looked up a
                    // second time here, after the null check.
                    return ((tblEnterpriseConfig_SiteRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_VWM_DBConnectionRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The typed table that owns this row, cached once in the constructor. Every property
            /// reaches its DataColumn through it without casting Table again.
            /// </summary>
            private tblConfig_VWM_DBConnectionDataTable tabletblConfig_VWM_DBConnection;
            
            /// <summary>
            /// The DataTable supplies the DataRowBuilder when it creates a row, and the constructor
            /// is internal, so rows come from the table's NewRow path rather than from outside
            /// code. The cast of Table throws InvalidCastException unless the row is built by a
            /// tblConfig_VWM_DBConnectionDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_DBConnectionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_DBConnection = ((tblConfig_VWM_DBConnectionDataTable)(this.Table));
            }
            
            /// <summary>
            /// Reads the primary-key Guid with a plain unboxing cast and no DBNull guard. A Pkey
            /// holding DBNull therefore throws a raw InvalidCastException here. Changing the key
            /// through the setter is checked against the table's key constraint on write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_DBConnection.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Name has no try/catch and no IsNameNull method here. Reading a DBNull Name surfaces
            /// as InvalidCastException rather than StrongTypingException, so code reading Name
            /// needs it filled.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_DBConnection.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// This shows the guarded pattern. When the column holds DBNull, (string)DBNull.Value
            /// throws InvalidCastException. The catch rethrows it as StrongTypingException with the
            /// original as InnerException. Calling IsUsernameNull first avoids the exception path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Username {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.UsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Only InvalidCastException is translated. Other failures pass through
                        // unchanged, such as DeletedRowInaccessibleException when reading the
                        // current version of a deleted row.
                        throw new global::System.Data.StrongTypingException("The value for column \'Username\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.UsernameColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the column's string as stored, with no conversion in this property. A DBNull
            /// value takes the same StrongTypingException path as Username, and IsPasswordNull and
            /// SetPasswordNull cover the absent case.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.PasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.PasswordColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded read as the other optional strings. Pair it with IsHashKeyNull before
            /// reading and SetHashKeyNull to clear.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HashKey {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.HashKeyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HashKey\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.HashKeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Integer column read with a direct unboxing cast and no Is…Null pair. A DBNull value
            /// escapes as InvalidCastException, so rows read through this property need DriverType
            /// filled.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DriverType {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_DBConnection.DriverTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.DriverTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Like ModifiedOn, this timestamp is read without a DBNull guard. Code reading either
            /// property needs it filled on the row. The setter stores the DateTime as given, and
            /// this code applies no time-zone adjustment.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_DBConnection.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional audit string. Test IsCreatedByNull before reading, and call
            /// SetCreatedByNull to clear it back to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime read. A DBNull ModifiedOn throws InvalidCastException directly,
            /// unlike the wrapped audit strings next to it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_DBConnection.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional audit string with the same StrongTypingException behaviour as CreatedBy.
            /// Its null helpers are IsModifiedByNull and SetModifiedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// This Guid column is guarded like the strings: unboxing DBNull to Guid throws
            /// InvalidCastException, which the catch turns into StrongTypingException. Assigning
            /// Guid.Empty stores a real value, so use SetCreatedByClientIdNull to clear it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_DBConnection.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded Guid read as CreatedByClientId. IsModifiedByClientIdNull distinguishes
            /// DBNull from any stored Guid, including Guid.Empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_DBConnection.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional server string, read with the DBNull guard. A row may carry this value, a
            /// Url, or both; this code enforces no combination.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ServerName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.ServerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ServerName\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.ServerNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional database name, guarded the same way. IsDatabaseNameNull and
            /// SetDatabaseNameNull cover the absent case.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DatabaseName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.DatabaseNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DatabaseName\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.DatabaseNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Boolean read without a try/catch and with no Is…Null pair, so DBNull throws
            /// InvalidCastException here. By contrast, IsTenantIDRequired is wrapped and has null
            /// helpers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWindowsAuthentication {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_DBConnection.IsWindowsAuthenticationColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.IsWindowsAuthenticationColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string with the guarded read. The value is returned exactly as stored in
            /// the column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SecurityToken {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.SecurityTokenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SecurityToken\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.SecurityTokenColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string. DBNull raises StrongTypingException, and IsUrlNull lets callers
            /// branch first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Url {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.UrlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Url\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.UrlColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional Guid foreign key. A DBNull value means no site is referenced, and reading
            /// it then throws StrongTypingException, so check IsFKSiteNull before use.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_DBConnection.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.FKSiteColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string, guarded like Url. SetCallbackUrlNull stores DBNull rather than an
            /// empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallbackUrl {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.CallbackUrlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallbackUrl\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.CallbackUrlColumn] = value;
                }
            }
            
            /// <summary>
            /// ClientId is a string column here, unlike the Guid-typed CreatedByClientId and
            /// ModifiedByClientId. Assigning a Guid to it would rely on the DataColumn's own
            /// conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientId {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.ClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientId\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.ClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string returned as stored. DBNull follows the StrongTypingException path,
            /// and IsClientSecretNull tests for it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientSecret {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.ClientSecretColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientSecret\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.ClientSecretColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string with the guarded read. This class does no parsing or comparison of
            /// the value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CrmVersion {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.CrmVersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CrmVersion\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.CrmVersionColumn] = value;
                }
            }
            
            /// <summary>
            /// Integer column read with a plain unboxing cast. As with DriverType, there are no
            /// null helpers, and a DBNull value throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AuthType {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_DBConnection.AuthTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.AuthTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string with the guarded read. Pair it with IsAccessTokenIdNull when the
            /// value may be absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AccessTokenId {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.AccessTokenIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccessTokenId\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.AccessTokenIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string returned as stored. SetAccessTokenSecretNull clears it to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AccessTokenSecret {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.AccessTokenSecretColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccessTokenSecret\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.AccessTokenSecretColumn] = value;
                }
            }
            
            /// <summary>
            /// Optional string with the guarded read. Whether it must be filled is not checked
            /// here; IsTenantIDRequired is a separate column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TenantId {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_DBConnection.TenantIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TenantId\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.TenantIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable boolean. Unboxing DBNull to bool throws InvalidCastException, which becomes
            /// StrongTypingException. The column therefore has three states: true, false and
            /// DBNull, and IsIsTenantIDRequiredNull detects the third.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTenantIDRequired {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_VWM_DBConnection.IsTenantIDRequiredColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsTenantIDRequired\' in table \'tblConfig_VWM_DBConnection\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_DBConnection.IsTenantIDRequiredColumn] = value;
                }
            }
            
            /// <summary>
            /// The Is…Null helpers below all call DataRow.IsNull with the cached column object.
            /// They read the current version, so the result reflects any value assigned since the
            /// last AcceptChanges.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsernameNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.UsernameColumn);
            }
            
            /// <summary>
            /// Writes DBNull to Username. After this call, reading Username throws
            /// StrongTypingException until a string is assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsernameNull() {
                this[this.tabletblConfig_VWM_DBConnection.UsernameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests Password for DBNull without reading or casting the value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPasswordNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.PasswordColumn);
            }
            
            /// <summary>
            /// Clears Password by storing DBNull. The DataTable rejects this if the column
            /// disallows nulls.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPasswordNull() {
                this[this.tabletblConfig_VWM_DBConnection.PasswordColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests HashKey for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHashKeyNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.HashKeyColumn);
            }
            
            /// <summary>
            /// Stores DBNull in HashKey. Like every setter here, it raises the table's
            /// ColumnChanging and ColumnChanged events.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHashKeyNull() {
                this[this.tabletblConfig_VWM_DBConnection.HashKeyColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for this table's CreatedBy column. It is separate from the same-named
            /// method on the callback properties row because each uses its own table's column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.CreatedByColumn);
            }
            
            /// <summary>
            /// Clears CreatedBy to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_DBConnection.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.ModifiedByColumn);
            }
            
            /// <summary>
            /// Clears ModifiedBy to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_DBConnection.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True only when CreatedByClientId holds DBNull. A stored Guid.Empty returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Clears CreatedByClientId to DBNull so the guarded getter throws
            /// StrongTypingException until a Guid is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_DBConnection.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Clears ModifiedByClientId to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_DBConnection.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for ServerName.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsServerNameNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.ServerNameColumn);
            }
            
            /// <summary>
            /// Clears ServerName to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetServerNameNull() {
                this[this.tabletblConfig_VWM_DBConnection.ServerNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for DatabaseName.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDatabaseNameNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.DatabaseNameColumn);
            }
            
            /// <summary>
            /// Clears DatabaseName to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDatabaseNameNull() {
                this[this.tabletblConfig_VWM_DBConnection.DatabaseNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for SecurityToken.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecurityTokenNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.SecurityTokenColumn);
            }
            
            /// <summary>
            /// Clears SecurityToken to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSecurityTokenNull() {
                this[this.tabletblConfig_VWM_DBConnection.SecurityTokenColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for Url.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUrlNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.UrlColumn);
            }
            
            /// <summary>
            /// Clears Url to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUrlNull() {
                this[this.tabletblConfig_VWM_DBConnection.UrlColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for the FKSite foreign key. True means the row references no site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.FKSiteColumn);
            }
            
            /// <summary>
            /// Clears the site reference by writing DBNull. Any relation constraint on FKSite
            /// evaluates the new value on the write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_VWM_DBConnection.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for CallbackUrl.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallbackUrlNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.CallbackUrlColumn);
            }
            
            /// <summary>
            /// Clears CallbackUrl to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallbackUrlNull() {
                this[this.tabletblConfig_VWM_DBConnection.CallbackUrlColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for the string ClientId column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.ClientIdColumn);
            }
            
            /// <summary>
            /// Clears ClientId to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientIdNull() {
                this[this.tabletblConfig_VWM_DBConnection.ClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for ClientSecret.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientSecretNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.ClientSecretColumn);
            }
            
            /// <summary>
            /// Clears ClientSecret to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientSecretNull() {
                this[this.tabletblConfig_VWM_DBConnection.ClientSecretColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for CrmVersion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCrmVersionNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.CrmVersionColumn);
            }
            
            /// <summary>
            /// Clears CrmVersion to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCrmVersionNull() {
                this[this.tabletblConfig_VWM_DBConnection.CrmVersionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for AccessTokenId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccessTokenIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.AccessTokenIdColumn);
            }
            
            /// <summary>
            /// Clears AccessTokenId to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccessTokenIdNull() {
                this[this.tabletblConfig_VWM_DBConnection.AccessTokenIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for AccessTokenSecret.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccessTokenSecretNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.AccessTokenSecretColumn);
            }
            
            /// <summary>
            /// Clears AccessTokenSecret to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccessTokenSecretNull() {
                this[this.tabletblConfig_VWM_DBConnection.AccessTokenSecretColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for TenantId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTenantIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.TenantIdColumn);
            }
            
            /// <summary>
            /// Clears TenantId to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTenantIdNull() {
                this[this.tabletblConfig_VWM_DBConnection.TenantIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests whether the IsTenantIDRequired column holds DBNull, not whether the flag is
            /// set. A stored false returns false here, and only an absent value returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsTenantIDRequiredNull() {
                return this.IsNull(this.tabletblConfig_VWM_DBConnection.IsTenantIDRequiredColumn);
            }
            
            /// <summary>
            /// Stores DBNull in IsTenantIDRequired, moving it to the third state in which the
            /// boolean getter throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsTenantIDRequiredNull() {
                this[this.tabletblConfig_VWM_DBConnection.IsTenantIDRequiredColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ApplicationConfigurationSettingsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning typed table, cached by the constructor so the properties below reach its
            /// column objects directly.
            /// </summary>
            private ApplicationConfigurationSettingsDataTable tableApplicationConfigurationSettings;
            
            /// <summary>
            /// Built through the table's DataRowBuilder. The cast of Table throws
            /// InvalidCastException unless the row belongs to an
            /// ApplicationConfigurationSettingsDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ApplicationConfigurationSettingsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableApplicationConfigurationSettings = ((ApplicationConfigurationSettingsDataTable)(this.Table));
            }
            
            /// <summary>
            /// Primary-key Guid read without a DBNull guard. A DBNull key surfaces as
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableApplicationConfigurationSettings.PkeyColumn]));
                }
                set {
                    this[this.tableApplicationConfigurationSettings.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. DBNull becomes StrongTypingException with the cast failure as
            /// InnerException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Application {
                get {
                    try {
                        return ((string)(this[this.tableApplicationConfigurationSettings.ApplicationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Application\' in table \'ApplicationConfigurationSettings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplicationConfigurationSettings.ApplicationColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. The error message is split over two literals, and the text
            /// matches the other DBNull messages.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SectionGroup {
                get {
                    try {
                        return ((string)(this[this.tableApplicationConfigurationSettings.SectionGroupColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SectionGroup\' in table \'ApplicationConfigurationSettings\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableApplicationConfigurationSettings.SectionGroupColumn] = value;
                }
            }
            
            /// <summary>
            /// Name is guarded here, unlike Name on the connection row, so a DBNull value raises
            /// StrongTypingException rather than a raw InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableApplicationConfigurationSettings.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'ApplicationConfigurationSettings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplicationConfigurationSettings.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the setting's text exactly as stored. No parsing or type conversion happens
            /// in this property, and DBNull raises StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableApplicationConfigurationSettings.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'ApplicationConfigurationSettings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplicationConfigurationSettings.ValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read for the optional description.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableApplicationConfigurationSettings.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'ApplicationConfigurationSettings\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableApplicationConfigurationSettings.DescriptionColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime read. CreatedOn must be filled for this getter to succeed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tableApplicationConfigurationSettings.CreatedOnColumn]));
                }
                set {
                    this[this.tableApplicationConfigurationSettings.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded audit string. DBNull raises StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tableApplicationConfigurationSettings.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'ApplicationConfigurationSettings\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableApplicationConfigurationSettings.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime read, like CreatedOn. DBNull throws InvalidCastException
            /// directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tableApplicationConfigurationSettings.ModifiedOnColumn]));
                }
                set {
                    this[this.tableApplicationConfigurationSettings.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded audit string. Writes go through the row indexer, so they raise the table's
            /// column-change events and mark the row Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tableApplicationConfigurationSettings.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'ApplicationConfigurationSettings\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableApplicationConfigurationSettings.ModifiedByColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
