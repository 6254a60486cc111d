/*
 * Exposes rows of several in-memory configuration tables as typed objects, each wrapping a
 * System.Data.DataRow so column reads and writes become typed properties. Every accessor uses the
 * row's own typed DataTable to pick the DataColumn, then reads or writes through the DataRow
 * indexer and casts the boxed value to the property type. Columns that may hold DBNull come with
 * an IsXNull check and a SetXNull writer, and their getters turn a failed cast into a
 * StrongTypingException naming the column and table. Callers should check IsXNull before reading
 * such a column. Two row types also reach their parent node row through a relation looked up by
 * name in the table's ParentRelations.
 */
namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow : global::System.Data.DataRow {

            /// <summary>
            /// Stores DBNull in the ModifiedByClientId column through the DataRow indexer, so it
            /// counts as an ordinary edit of the row and raises the usual column change events; if
            /// that column disallows nulls, the DataTable rejects the write with an exception
            /// instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Asks DataRow.IsNull whether SmsProvider currently holds DBNull; callers should use
            /// this before reading that column, because casting DBNull to a typed value fails.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSmsProviderNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.SmsProviderColumn);
            }

            /// <summary>
            /// Writes DBNull into SmsProvider, after which IsSmsProviderNull returns true until a
            /// real value is stored again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSmsProviderNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.SmsProviderColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed table this row belongs to, cast once in the constructor so every accessor
            /// below can reach its column objects (PkeyColumn, CreatedByColumn and so on) without
            /// recasting Table each time.
            /// </summary>
            private tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerDataTable tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer;

            /// <summary>
            /// Takes a DataRowBuilder, which application code cannot construct itself, so instances
            /// come from the owning table when it creates or loads rows rather than from a direct
            /// new.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast relies on the row being built for the matching typed table; any other
                // DataTable would make it throw InvalidCastException here, before any accessor can
                // be used.
                this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer = ((tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerDataTable)(this.Table));
            }

            /// <summary>
            /// Primary key column read as a Guid; the unboxing has no try block, so a row whose
            /// Pkey is DBNull throws a plain InvalidCastException rather than a
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    // Reads the default row version through the indexer, which is the proposed
                    // value while an edit is open and the current value otherwise.
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.PkeyColumn] = value;
                }
            }

            /// <summary>
            /// Boolean flag with no IsNull helper in this class, so callers cannot test for DBNull
            /// through the typed API; reading it while it holds DBNull throws InvalidCastException
            /// from the unboxing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PreferredMakeBusyAgents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.PreferredMakeBusyAgentsColumn]));
                }
                set {
                    // Assigning through the indexer marks an Unchanged row as Modified, so a later
                    // table update sends this change along with any others.
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.PreferredMakeBusyAgentsColumn] = value;
                }
            }

            /// <summary>
            /// Creation timestamp stored and returned exactly as given; no time zone or kind
            /// conversion happens in this accessor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.CreatedOnColumn] = value;
                }
            }

            /// <summary>
            /// Nullable string column: the cast is wrapped so DBNull surfaces as a
            /// StrongTypingException carrying the original InvalidCastException as its inner
            /// exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // For example, a row loaded with CreatedBy = DBNull throws here on read,
                        // while IsCreatedByNull on the same row returns true and avoids the
                        // exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_MCCMediaServe" +
                                "r_OpenMediaMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.CreatedByColumn] = value;
                }
            }

            /// <summary>
            /// Modification timestamp; like CreatedOn it has no DBNull guard or helper in this
            /// class, so it must hold a DateTime before it is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.ModifiedOnColumn] = value;
                }
            }

            /// <summary>
            /// Same guarded pattern as CreatedBy: pair reads with IsModifiedByNull, and clear the
            /// value with SetModifiedByNull rather than by writing DBNull directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_MCCMediaServe" +
                                "r_OpenMediaMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.ModifiedByColumn] = value;
                }
            }

            /// <summary>
            /// Guid that may be DBNull; the try block only affects reads, and setting a Guid value
            /// always stores it as a boxed Guid in the column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_MCCMed" +
                                "iaServer_OpenMediaMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.CreatedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// Mirror of CreatedByClientId for the last modifier; reading it on a row where it was
            /// never set throws StrongTypingException unless IsModifiedByClientIdNull is checked
            /// first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_MCCM" +
                                "ediaServer_OpenMediaMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.ModifiedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// Navigates to the owning node row through a DataRelation fetched by name from this
            /// table's ParentRelations; the name string must match the relation's name exactly,
            /// since the lookup is by that string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    // GetParentRow returns null when no node row in the parent table has the key
                    // this row points at, so callers must handle a missing parent.
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_OpenM" +
                            "ediaMediaServer_fk_constraint"])));
                }
                set {
                    // SetParentRow copies the given node row's key values into this row's foreign
                    // key columns, linking the two rows without the caller touching the key column
                    // directly.
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaSe" +
                            "rver_fk_constraint"]);
                }
            }

            /// <summary>
            /// True when CreatedBy holds DBNull; this is the test that keeps the CreatedBy getter
            /// from throwing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.CreatedByColumn);
            }

            /// <summary>
            /// Clears CreatedBy by storing DBNull, which is the only way this class offers to mark
            /// the value as absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.CreatedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// True when ModifiedBy holds DBNull, checked through DataRow.IsNull on the cached
            /// table's column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.ModifiedByColumn);
            }

            /// <summary>
            /// Clears ModifiedBy; afterwards the ModifiedBy getter throws StrongTypingException
            /// until a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Reports whether CreatedByClientId is DBNull, so callers can branch before unboxing
            /// the Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.CreatedByClientIdColumn);
            }

            /// <summary>
            /// Writes DBNull into CreatedByClientId, giving an explicit absent value distinct from
            /// any Guid, including an all-zero one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Reports whether ModifiedByClientId is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.ModifiedByClientIdColumn);
            }

            /// <summary>
            /// Clears ModifiedByClientId; IsModifiedByClientIdNull then returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed chat table for this row, set once by the constructor and used by every
            /// accessor to find its columns.
            /// </summary>
            private tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerDataTable tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer;

            /// <summary>
            /// Internal constructor fed by the owning table's DataRowBuilder, so chat rows are
            /// created by that table rather than by callers directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Fails with InvalidCastException if the builder belongs to a table that is not
                // the chat table type, so each accessor can rely on the field being the right
                // type.
                this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer = ((tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerDataTable)(this.Table));
            }

            /// <summary>
            /// Primary key Guid with no DBNull guard; a DBNull value makes the read throw
            /// InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.PkeyColumn] = value;
                }
            }

            /// <summary>
            /// Port number stored as an int; this accessor applies no range check, so any int the
            /// caller assigns is accepted here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Port {
                get {
                    // Unboxes the stored value to int; a DBNull or a value of another boxed type
                    // would make this cast throw InvalidCastException.
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.PortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.PortColumn] = value;
                }
            }

            /// <summary>
            /// Integer timer setting stored as given; the accessor neither converts units nor
            /// validates the value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SessionIdleTimer {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.SessionIdleTimerColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.SessionIdleTimerColumn] = value;
                }
            }

            /// <summary>
            /// Despite its Is prefix this is a stored boolean column, not a DBNull check; it has no
            /// matching null helper in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecurePort {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.IsSecurePortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.IsSecurePortColumn] = value;
                }
            }

            /// <summary>
            /// Boolean flag read by unboxing; like IsSecurePort it must be set before reading,
            /// since there is no typed way to test it for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseAgentNickname {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.UseAgentNicknameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.UseAgentNicknameColumn] = value;
                }
            }

            /// <summary>
            /// Creation timestamp for the chat row, passed through unchanged in both directions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.CreatedOnColumn] = value;
                }
            }

            /// <summary>
            /// Nullable string: reads are guarded, turning a DBNull cast failure into a
            /// StrongTypingException that names this column and table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_MCCMediaServe" +
                                "r_ChatMediaServer\' is DBNull.", e);
                    }
                }
                // Assigning a string replaces any DBNull set earlier by SetCreatedByNull.
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.CreatedByColumn] = value;
                }
            }

            /// <summary>
            /// Modification timestamp without a null guard or helper, so it must hold a DateTime
            /// before it is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.ModifiedOnColumn] = value;
                }
            }

            /// <summary>
            /// Guarded like CreatedBy; check IsModifiedByNull before reading on rows that may never
            /// have been stamped.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_MCCMediaServe" +
                                "r_ChatMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.ModifiedByColumn] = value;
                }
            }

            /// <summary>
            /// Guid read inside a try block, so DBNull yields StrongTypingException;
            /// IsCreatedByClientIdNull is the non-throwing test.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_MCCMed" +
                                "iaServer_ChatMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.CreatedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// Last modifier's Guid; same guard and helper pairing as CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_MCCM" +
                                "ediaServer_ChatMediaServer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.ModifiedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// Parent node row for this chat row, resolved through its own named relation, which
            /// differs from the one used by the open media row type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    // Returns null when the foreign key matches no node row, for example when the
                    // parent has not been loaded into the DataSet.
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_ChatMe" +
                            "diaServer_fk_constraint"])));
                }
                set {
                    // Links this row to the given node row by copying the parent key into this
                    // row's foreign key columns.
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServe" +
                            "r_fk_constraint"]);
                }
            }

            /// <summary>
            /// True when CreatedBy is DBNull on this chat row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.CreatedByColumn);
            }

            /// <summary>
            /// Stores DBNull in CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.CreatedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// True when ModifiedBy is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.ModifiedByColumn);
            }

            /// <summary>
            /// Stores DBNull in ModifiedBy, so its guarded getter throws until a value is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// True when CreatedByClientId is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.CreatedByClientIdColumn);
            }

            /// <summary>
            /// Stores DBNull in CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// True when ModifiedByClientId is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.ModifiedByClientIdColumn);
            }

            /// <summary>
            /// Stores DBNull in ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_SmsProviderRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed provider table this row belongs to, cached by the constructor for column
            /// lookup in every accessor.
            /// </summary>
            private tblConfig_SmsProviderDataTable tabletblConfig_SmsProvider;

            /// <summary>
            /// Built only from a DataRowBuilder supplied by the provider table, as with the other
            /// row types here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_SmsProviderRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casting Table once keeps the accessors simple; a mismatched table type would
                // fail here rather than later in an accessor.
                this.tabletblConfig_SmsProvider = ((tblConfig_SmsProviderDataTable)(this.Table));
            }

            /// <summary>
            /// Provider primary key; DBNull makes the unboxing throw InvalidCastException without a
            /// StrongTypingException wrapper.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_SmsProvider.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_SmsProvider.PkeyColumn] = value;
                }
            }

            /// <summary>
            /// Provider name read by a direct string cast with no try block and no null helper in
            /// this class, so a DBNull name throws a plain InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_SmsProvider.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_SmsProvider.NameColumn] = value;
                }
            }

            /// <summary>
            /// Optional provider text: reads are guarded, and IsProviderInfoNull and
            /// SetProviderInfoNull handle the absent case.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProviderInfo {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_SmsProvider.ProviderInfoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProviderInfo\' in table \'tblConfig_SmsProvider\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SmsProvider.ProviderInfoColumn] = value;
                }
            }

            /// <summary>
            /// Creation timestamp passed through as a DateTime.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_SmsProvider.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_SmsProvider.CreatedOnColumn] = value;
                }
            }

            /// <summary>
            /// Guarded string read; DBNull becomes a StrongTypingException naming CreatedBy and the
            /// provider table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_SmsProvider.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_SmsProvider\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SmsProvider.CreatedByColumn] = value;
                }
            }

            /// <summary>
            /// Modification timestamp with no DBNull guard or helper.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_SmsProvider.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_SmsProvider.ModifiedOnColumn] = value;
                }
            }

            /// <summary>
            /// Guarded string read paired with IsModifiedByNull and SetModifiedByNull below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_SmsProvider.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_SmsProvider\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SmsProvider.ModifiedByColumn] = value;
                }
            }

            /// <summary>
            /// Optional Guid; check IsCreatedByClientIdNull before reading to avoid
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_SmsProvider.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_SmsProvider\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SmsProvider.CreatedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// Optional Guid; check IsModifiedByClientIdNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_SmsProvider.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_SmsProvider\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SmsProvider.ModifiedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// Optional Guid key exposed only as a raw value: this class has no relation accessor
            /// for it, so any linked row must be found by the caller using this Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSIte {
                get {
                    try {
                        // When the column holds DBNull this unboxing fails and the catch below
                        // turns it into a StrongTypingException.
                        return ((global::System.Guid)(this[this.tabletblConfig_SmsProvider.FKSIteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSIte\' in table \'tblConfig_SmsProvider\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SmsProvider.FKSIteColumn] = value;
                }
            }

            /// <summary>
            /// True when ProviderInfo is DBNull, the non-throwing way to find an absent value
            /// before reading ProviderInfo.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProviderInfoNull() {
                return this.IsNull(this.tabletblConfig_SmsProvider.ProviderInfoColumn);
            }

            /// <summary>
            /// Stores DBNull in ProviderInfo, marking it absent rather than empty; an empty string
            /// would be a present value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProviderInfoNull() {
                this[this.tabletblConfig_SmsProvider.ProviderInfoColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// True when CreatedBy is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_SmsProvider.CreatedByColumn);
            }

            /// <summary>
            /// Stores DBNull in CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_SmsProvider.CreatedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// True when ModifiedBy is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_SmsProvider.ModifiedByColumn);
            }

            /// <summary>
            /// Stores DBNull in ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_SmsProvider.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// True when CreatedByClientId is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_SmsProvider.CreatedByClientIdColumn);
            }

            /// <summary>
            /// Stores DBNull in CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_SmsProvider.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// True when ModifiedByClientId is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_SmsProvider.ModifiedByClientIdColumn);
            }

            /// <summary>
            /// Stores DBNull in ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_SmsProvider.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when FKSIte is DBNull, meaning this provider row carries no value in that key
            /// column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSIteNull() {
                return this.IsNull(this.tabletblConfig_SmsProvider.FKSIteColumn);
            }
            
            /// <summary>
            /// Clears FKSIte by storing DBNull; the FKSIte getter then throws StrongTypingException
            /// until a Guid is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSIteNull() {
                this[this.tabletblConfig_SmsProvider.FKSIteColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed attribute table for this row, cached by the constructor and used by each
            /// accessor to find its columns.
            /// </summary>
            private tblEnterpriseConfig_Node_Attributes_SX200DataTable tabletblEnterpriseConfig_Node_Attributes_SX200;

            /// <summary>
            /// Built from the owning attribute table's DataRowBuilder, like the other row types
            /// here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_SX200Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casts Table once so every accessor below uses the typed column properties.
                this.tabletblEnterpriseConfig_Node_Attributes_SX200 = ((tblEnterpriseConfig_Node_Attributes_SX200DataTable)(this.Table));
            }

            /// <summary>
            /// Primary key Guid read without a guard; DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.PkeyColumn] = value;
                }
            }

            /// <summary>
            /// Stored boolean, not a DBNull test despite its Is prefix; unboxing fails if the
            /// column holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMDREnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.IsMDREnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.IsMDREnabledColumn] = value;
                }
            }

            /// <summary>
            /// String setting read by a direct cast with no try block, so DBNull surfaces as a raw
            /// InvalidCastException rather than a StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SMDRComportSettings {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.SMDRComportSettingsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.SMDRComportSettingsColumn] = value;
                }
            }

            /// <summary>
            /// Raw Guid column exposed as a plain value; this class navigates no relation through
            /// it, so callers compare it against node keys themselves.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.FKNodeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.FKNodeColumn] = value;
                }
            }

            /// <summary>
            /// Integer stored and returned unchanged; the accessor applies no bounds, so zero or
            /// negative values pass through as assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationForThisManyPBXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationForThisManyPBXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationForThisManyPBXDaysColumn] = value;
                }
            }

            /// <summary>
            /// Integer stored and returned unchanged; no validation happens here, so any scaling or
            /// range rules belong to the code that reads this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationSpeedAtThisMultiplier {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationSpeedAtThisMultiplierColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationSpeedAtThisMultiplierColumn] = value;
                }
            }

            /// <summary>
            /// Integer stored as given with no conversion in either direction.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationStartTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationStartTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationStartTimeColumn] = value;
                }
            }

            /// <summary>
            /// Integer stored as given; nothing here checks it against RunSimulationStartTime, so
            /// the two values may be in any order.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationEndTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationEndTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationEndTimeColumn] = value;
                }
            }

            /// <summary>
            /// Boolean switch read by unboxing; it must hold a value before being read, since
            /// DBNull makes the cast throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RunInSimulationMode {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunInSimulationModeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunInSimulationModeColumn] = value;
                }
            }

            /// <summary>
            /// Boolean flag read by unboxing, with the same DBNull caveat as the other unguarded
            /// columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CalcRingState {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CalcRingStateColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CalcRingStateColumn] = value;
                }
            }

            /// <summary>
            /// Optional string whose reads are guarded, so a DBNull value raises
            /// StrongTypingException naming this column and the attribute table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrafficComportSettings {
                get {
                    try {
                        // The cast to string is the only step that can fail here, and only when
                        // the column holds something other than a string, such as DBNull.
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.TrafficComportSettingsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrafficComportSettings\' in table \'tblEnterpriseConfig_No" +
                                "de_Attributes_SX200\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.TrafficComportSettingsColumn] = value;
                }
            }
        }
    }
}
