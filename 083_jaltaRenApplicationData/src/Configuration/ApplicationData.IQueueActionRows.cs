/*
 * Nested row classes give typed, named access to the columns of several queue configuration tables
 * in the ApplicationData DataSet: action, action group, action group member, exit reason and voice
 * callback queue. Each property reads or writes the underlying DataRow through its indexer. The
 * indexer is keyed by a DataColumn object taken from the row's own typed table, and the boxed
 * value is cast to the property's type. Columns that come with Is...Null and Set...Null pairs
 * should be checked before they are read, because reading DBNull through a typed property throws.
 * Relation accessors use named DataRelations to reach a parent row or, for action groups, their
 * member rows.
 */
namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        public partial class tblConfig_IQueueActionRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The getter unboxes the stored value straight to DateTime with no try/catch, so a
            /// DBNull in this column surfaces as a plain InvalidCastException rather than a
            /// StrongTypingException. The setter goes through the DataRow indexer, which converts
            /// the value to the column's DataType and raises the table's column-change events.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueAction.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Call IsModifiedByNull before reading this property. When the column holds DBNull,
            /// the string cast fails with InvalidCastException, and the catch rethrows it as
            /// StrongTypingException. The new exception names the column and the table and keeps
            /// the cast error as its inner exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueAction.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message names the column and the table so that a failing read can be
                        // traced to its source. The original InvalidCastException is passed as the
                        // inner exception, so its stack trace is kept.
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueAction\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueAction.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Guid is a value type, so a boxed DBNull cannot be unboxed to it, and the catch turns
            /// that failure into a StrongTypingException. For example, after
            /// SetCreatedByClientIdNull is called, IsCreatedByClientIdNull returns true and this
            /// getter throws; it does not return Guid.Empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueAction.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueAction\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueAction.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Works the same way as CreatedByClientId, but reads and writes the modifying-client
            /// column. Use it with IsModifiedByClientIdNull and SetModifiedByClientIdNull further
            /// down in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueAction.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueAction\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueAction.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Each access looks up the parent relation by its string name in this table's
            /// ParentRelations, so the relation name in the schema and the literal here must stay
            /// identical. The getter returns the node row whose key matches this row's foreign-key
            /// values, or null when no such row is loaded. The setter copies the given node row's
            /// key values into this row's foreign-key columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Uses DataRow.IsNull, which returns true only when the column holds DBNull. Checking
            /// it first is what lets a caller read the guarded string property without the
            /// StrongTypingException path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueAction.CreatedByColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is the same object as DBNull.Value. Writing it through the indexer
            /// raises the same column-change events as any other assignment, and afterwards
            /// IsCreatedByNull returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueAction.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the ModifiedBy getter above: when this returns true, reading ModifiedBy
            /// throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueAction.ModifiedByColumn);
            }
            
            /// <summary>
            /// Clears ModifiedBy by storing DBNull. A later read of the ModifiedBy property then
            /// throws until a string is assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueAction.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when the column holds DBNull. A false result means the
            /// CreatedByClientId getter can unbox the stored value to Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueAction.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the creating-client column. This is how to record "no value" here,
            /// because the typed Guid setter cannot express a missing value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueAction.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for ModifiedByClientId. Check it before reading that property, so the unboxing
            /// failure that becomes a StrongTypingException never happens.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueAction.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the modifying-client column. IsModifiedByClientIdNull then reports
            /// true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueAction.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_IQueueActionGroupRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning table cast to its typed class, set once in the constructor. Every
            /// property uses it to reach its DataColumn objects without casting this.Table on each
            /// access.
            /// </summary>
            private tblConfig_IQueueActionGroupDataTable tabletblConfig_IQueueActionGroup;
            
            /// <summary>
            /// DataRowBuilder has no public constructor, so rows of this class are created through
            /// a DataTable and never directly. The cast of this.Table throws InvalidCastException
            /// if the builder belongs to a table of any other class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueActionGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueActionGroup = ((tblConfig_IQueueActionGroupDataTable)(this.Table));
            }
            
            /// <summary>
            /// The getter unboxes without a try/catch, and this column has no Is...Null pair in
            /// this class. If it ever holds DBNull, reading it raises InvalidCastException
            /// directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Plain string cast with no guard. A DBNull here surfaces as InvalidCastException;
            /// unlike CreatedBy below, it is not rewrapped as StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueActionGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Read and written like Name, with the same unguarded cast. The class offers no helper
            /// to test this column for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueActionGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.ReportingColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes the stored object to bool. The getter therefore expects a stored true or
            /// false, and DBNull would raise InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoProgrammed {
                get {
                    return ((bool)(this[this.tabletblConfig_IQueueActionGroup.AutoProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.AutoProgrammedColumn] = value;
                }
            }
            
            /// <summary>
            /// CreatedOn is unguarded, while CreatedBy next to it is guarded. This DateTime read
            /// therefore fails with a bare InvalidCastException if the column is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueActionGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read: the DBNull case turns into a StrongTypingException that names
            /// this table. Test it with IsCreatedByNull, and clear it with SetCreatedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueActionGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueActionGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Same unguarded DateTime unboxing as CreatedOn. The setter stores the value as given,
            /// and the indexer converts it to the column's type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueActionGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded like CreatedBy. A DBNull in the column surfaces as StrongTypingException
            /// with the cast error kept as the inner exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueActionGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueActionGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxing DBNull to Guid is not possible, so the catch reports it as a
            /// StrongTypingException. IsCreatedByClientIdNull tells beforehand whether this getter
            /// will succeed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueActionGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded Guid pattern for the modifying-client column of the action group table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueActionGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// The four Is/Set null pairs in this class cover exactly the four guarded columns
            /// above: CreatedBy, ModifiedBy, CreatedByClientId and ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                // Stores DBNull.Value through Convert.DBNull, so the indexer raises the usual
                // column-change events.
                this[this.tabletblConfig_IQueueActionGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueActionGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when CreatedByClientId holds DBNull; in that case reading the property
            /// would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueActionGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroup.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Clears the modifying-client column by storing DBNull. The typed Guid setter has no
            /// value that would mean "absent".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueActionGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the member rows linked to this group through the named child relation. When
            /// that name is not in ChildRelations, the string indexer yields null and an empty
            /// array is returned, so the result is never null. For example, a group with three
            /// linked member rows gives an array of length 3, and a group with no members gives
            /// length 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueActionGroupMembersRow[] GettblConfig_IQueueActionGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_IQueueActionGroupMembersRow[0];
                }
                else {
                    // GetChildRows builds a DataRow[] whose runtime element type comes from the
                    // child table. The direct array cast succeeds only when that table creates
                    // arrays of tblConfig_IQueueActionGroupMembersRow.
                    return ((tblConfig_IQueueActionGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_IQueueActionGroupMembersRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the members table cast to its typed class, assigned once in the constructor
            /// and read by every column property.
            /// </summary>
            private tblConfig_IQueueActionGroupMembersDataTable tabletblConfig_IQueueActionGroupMembers;
            
            /// <summary>
            /// Only a DataTable can supply the DataRowBuilder. The cast of this.Table ties the row
            /// to tblConfig_IQueueActionGroupMembersDataTable and throws for any other table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueActionGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueActionGroupMembers = ((tblConfig_IQueueActionGroupMembersDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unguarded Guid read. This column has no Is...Null pair, so the getter expects a
            /// value on every row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKIQueueVoiceMenu {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroupMembers.FKIQueueVoiceMenuColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.FKIQueueVoiceMenuColumn] = value;
                }
            }
            
            /// <summary>
            /// Also read without a guard or a null pair. DBNull here would raise
            /// InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKIQueueVoiceMenuGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroupMembers.FKIQueueVoiceMenuGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.FKIQueueVoiceMenuGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueActionGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read for the members table: DBNull becomes a StrongTypingException
            /// that names tblConfig_IQueueActionGroupMembers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueActionGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueActionGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Check IsCreatedByClientIdNull before reading; otherwise a missing value ends in
            /// StrongTypingException rather than a default Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueActionGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueActionGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// Looks up, from the child side, the same relation name that the group row's
            /// GettblConfig_IQueueActionGroupMembersRows uses. The getter returns the owning group
            /// row, or null when no matching group row is loaded. The setter copies that group's
            /// key values into this row's foreign-key columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueActionGroupRow tblConfig_IQueueActionGroupRow {
                get {
                    return ((tblConfig_IQueueActionGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Each Is...Null check here pairs with one guarded property above, and each Set...Null
            /// stores DBNull in the same column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_IQueueExitReasonRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the exit reason table cast to its typed class. Every property uses it to find
            /// its DataColumn.
            /// </summary>
            private tblConfig_IQueueExitReasonDataTable tabletblConfig_IQueueExitReason;
            
            /// <summary>
            /// The cast of this.Table fixes this row class to tblConfig_IQueueExitReasonDataTable,
            /// and the constructor can run only for a row that such a table builds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueExitReasonRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueExitReason = ((tblConfig_IQueueExitReasonDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unguarded reads: Pkey, Reporting, Name, AutoProgrammed, CreatedOn and ModifiedOn
            /// have no null pair in this class. A DBNull in any of them raises
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueExitReason.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueExitReason.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueExitReason.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoProgrammed {
                get {
                    return ((bool)(this[this.tabletblConfig_IQueueExitReason.AutoProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.AutoProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueExitReason.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded: the InvalidCastException from casting DBNull is rethrown as
            /// StrongTypingException naming CreatedBy and tblConfig_IQueueExitReason.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueExitReason.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueExitReason\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueExitReason.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueExitReason.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueExitReason\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueExitReason.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueExitReason\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueExitReason.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueExitReason\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// This foreign-key column is guarded and has IsFKNodeNull and SetFKNodeNull, so an
            /// exit reason row may exist without a value here. Reading it then throws
            /// StrongTypingException instead of yielding a Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueExitReason.FKNodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNode\' in table \'tblConfig_IQueueExitReason\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.FKNodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Follows the named node relation for exit reasons. The getter returns null when no
            /// node row with a matching key is loaded, for example while FKNode holds DBNull. The
            /// setter copies the node's key values into this row's foreign-key columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueExitReason.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueExitReason.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueExitReason.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueExitReason.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueExitReason.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueExitReason.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueExitReason.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueExitReason.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Test this before reading FKNode or relying on tblEnterpriseConfig_NodeRow; a true
            /// result means the row has no value in FKNode.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeNull() {
                return this.IsNull(this.tabletblConfig_IQueueExitReason.FKNodeColumn);
            }
            
            /// <summary>
            /// Stores DBNull in FKNode. After this, IsFKNodeNull returns true and the FKNode getter
            /// throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeNull() {
                this[this.tabletblConfig_IQueueExitReason.FKNodeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_IQueueVoiceCallbackQueueRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the callback queue table cast to its typed class, assigned in the constructor
            /// below.
            /// </summary>
            private tblConfig_IQueueVoiceCallbackQueueDataTable tabletblConfig_IQueueVoiceCallbackQueue;
            
            /// <summary>
            /// Like the other row classes, this one is created only through its table, which
            /// supplies the DataRowBuilder. The cast pins the row to
            /// tblConfig_IQueueVoiceCallbackQueueDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueVoiceCallbackQueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueVoiceCallbackQueue = ((tblConfig_IQueueVoiceCallbackQueueDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoProgrammed {
                get {
                    return ((bool)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.AutoProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.AutoProgrammedColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded Guid unboxing; the getter expects this column to hold a value on every
            /// callback queue row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKMediaServerID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.FKMediaServerIDColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.FKMediaServerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read: a DBNull value is reported as StrongTypingException naming
            /// tblConfig_IQueueVoiceCallbackQueue.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueVoiceCallbackQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueVoiceCallbackQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded Guid read for the creating client. The DBNull case becomes a
            /// StrongTypingException, with the cast error kept as the inner exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueVoiceCallbackQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByClientIdColumn] = value;
                }
            }
        }
    }
}
