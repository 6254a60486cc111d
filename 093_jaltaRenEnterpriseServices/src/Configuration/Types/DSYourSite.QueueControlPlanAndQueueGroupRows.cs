/*
 * Gives typed access to the rows of several related configuration tables: agent-group membership,
 * queue control plans, their decision-tree conditions, and queue groups. Each row class keeps a
 * reference to its owning typed table, and every property reads or writes one cell of the
 * underlying DataRow through that table's column object, casting the boxed cell to a .NET type.
 * Nullable columns catch the cast failure and rethrow it as a StrongTypingException, and each
 * comes with an Is...Null and Set...Null pair so callers can test for DBNull before reading.
 * Properties and methods named after foreign-key constraints look up a DataRelation by name on the
 * table, then follow it to a parent row or collect child rows. Those lookups let a control plan
 * reach its queues and its decision-tree rows, and let a membership row reach its queue and agent
 * group.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_QueueAgentGroupMembersRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The debugger attribute, repeated on every member here, makes the debugger step over
            /// these accessors. The getter unboxes the cell straight to int with no DBNull guard,
            /// so a DBNull cell surfaces as a plain InvalidCastException rather than a
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SkillPriority {
                get {
                    return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.SkillPriorityColumn]));
                }
                set {
                    // Assigning through the DataRow indexer stores the value as the row's current
                    // data, and outside an edit block it marks an Unchanged row as Modified, which
                    // GetChanges and RejectChanges then see.
                    this[this.tabletblConfig_QueueAgentGroupMembers.SkillPriorityColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxed directly to DateTime; a DBNull cell throws InvalidCastException from the
            /// cast itself, since this column has no null-check method on this row type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueAgentGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    // The catch treats any cast failure as a DBNull cell, which is why its message
                    // names DBNull specifically.
                    try {
                        return ((string)(this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The InvalidCastException is kept as the inner exception. The message
                        // names both the column and the table, so a stack trace shows which
                        // nullable field was read without first calling IsCreatedByNull().
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueAgentGroupMembers\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    // Assigning null from C# stores a null reference rather than DBNull; use
                    // SetCreatedByNull() to clear the cell in the form IsCreatedByNull()
                    // recognises.
                    this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    // Same pattern as CreatedBy: read the cell and cast, and convert a cast
                    // failure into a StrongTypingException.
                    try {
                        return ((string)(this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueAgentGroupMembers\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnMediaServer {
                get {
                    // Unboxed to bool with no DBNull handling, so this column is expected to hold
                    // a value on every row that is read.
                    return ((bool)(this[this.tabletblConfig_QueueAgentGroupMembers.ExistsOnMediaServerColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.ExistsOnMediaServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        // Guid is a value type and cannot carry DBNull, so the getter throws
                        // instead of returning a default. Call IsCreatedByClientIdNull() first,
                        // for example: if it returns true, skip the read.
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Wrapped the same way as the string columns, with the column and table
                        // named in the message.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueAgentGroupMember" +
                                "s\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        // Identical handling to CreatedByClientId, applied to the modifying
                        // client's Guid column.
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueAgentGroupMem" +
                                "bers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow {
                get {
                    // The relation is found by its exact name in the table's ParentRelations.
                    // GetParentRow then returns the agent-group row whose key matches this row's
                    // foreign-key values, or null when no parent with those values is loaded.
                    return ((tblConfig_AgentGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
                set {
                    // SetParentRow copies the parent's key values into this row's foreign-key
                    // columns; passing null clears those columns to DBNull.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    // Follows a different named relation from the one above to the owning queue
                    // row; it returns null when no matching queue row is present in the DataSet.
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
                set {
                    // Changing the queue here rewrites only the foreign-key columns of this
                    // relation; the agent-group link stays as it was.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                // DataRow.IsNull is true when the cell holds DBNull. Check it before reading
                // CreatedBy so the getter does not throw.
                return this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                // Convert.DBNull is DBNull.Value. After this call IsCreatedByNull() returns true,
                // and the CreatedBy getter throws until a string is assigned again.
                this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                // Guard for the ModifiedBy getter, which otherwise throws StrongTypingException on
                // a DBNull cell.
                return this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                // Clears ModifiedBy to DBNull; a later ModifiedBy assignment makes
                // IsModifiedByNull() false again.
                this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                // Since the CreatedByClientId getter cannot return an empty Guid for DBNull, this
                // is the only non-throwing way to tell the value is absent.
                return this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                // Stores DBNull in the creating client column; reading CreatedByClientId
                // afterwards throws StrongTypingException.
                this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                // Test for DBNull in the modifying client column before calling the
                // ModifiedByClientId getter.
                return this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                // Stores DBNull in the modifying client column, the counterpart of the test above.
                this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_QueueControlPlanRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Cached once in the constructor so every accessor reaches its DataColumn objects
            /// directly through the typed table instead of looking columns up by name.
            /// </summary>
            private tblConfig_QueueControlPlanDataTable tabletblConfig_QueueControlPlan;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueControlPlanRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // DataRowBuilder comes from the DataTable's row-creation path, so rows are
                // obtained through the table rather than with new. The cast fails if the builder's
                // table is not a tblConfig_QueueControlPlanDataTable.
                this.tabletblConfig_QueueControlPlan = ((tblConfig_QueueControlPlanDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    // Unboxed to Guid without a DBNull guard; every plan row read here is expected
                    // to carry a key.
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueToMonitor {
                get {
                    try {
                        // Nullable foreign key to the monitored queue. A DBNull cell makes the
                        // Guid cast fail, and the catch turns that into a StrongTypingException.
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Check IsFKQueueToMonitorNull() before reading to avoid this exception on
                        // plans without a monitored queue.
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueToMonitor\' in table \'tblConfig_QueueControlPlan\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueToAffect {
                get {
                    try {
                        // Same nullable-Guid handling as FKQueueToMonitor, applied to the affected
                        // queue column.
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueToAffect\' in table \'tblConfig_QueueControlPlan\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DNToAffect {
                get {
                    try {
                        // Nullable string column, read with the same cast-and-wrap pattern;
                        // IsDNToAffectNull() tells whether it is set.
                        return ((string)(this[this.tabletblConfig_QueueControlPlan.DNToAffectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DNToAffect\' in table \'tblConfig_QueueControlPlan\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.DNToAffectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int XXSecToDelayOpen {
                get {
                    // Unboxed to int with no DBNull guard; a DBNull cell throws
                    // InvalidCastException directly.
                    return ((int)(this[this.tabletblConfig_QueueControlPlan.XXSecToDelayOpenColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.XXSecToDelayOpenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string XXSecToDelayClose {
                get {
                    // Returned as a string, and unlike the nullable string accessors it has no
                    // try/catch, so a DBNull cell yields a raw InvalidCastException.
                    return ((string)(this[this.tabletblConfig_QueueControlPlan.XXSecToDelayCloseColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.XXSecToDelayCloseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    // Plain string cast with no DBNull wrapping; the plan's name is read as a
                    // required value.
                    return ((string)(this[this.tabletblConfig_QueueControlPlan.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    // Unboxed to DateTime without a guard, like the other creation timestamps in
                    // this file.
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueControlPlan.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        // Nullable audit column. A DBNull cell throws StrongTypingException naming
                        // tblConfig_QueueControlPlan; test IsCreatedByNull() first.
                        return ((string)(this[this.tabletblConfig_QueueControlPlan.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueControlPlan\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    // Required timestamp; a DBNull cell throws InvalidCastException from the
                    // unboxing cast.
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueControlPlan.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        // Nullable string read with the same wrap as CreatedBy; IsModifiedByNull()
                        // guards it.
                        return ((string)(this[this.tabletblConfig_QueueControlPlan.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueControlPlan\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        // A Guid cannot represent DBNull, so an unset creating-client column
                        // throws here rather than returning a default value.
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueControlPla" +
                                "n\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        // Mirrors CreatedByClientId for the modifying client; guard the read with
                        // IsModifiedByClientIdNull().
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueControlPla" +
                                "n\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRowBytblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint {
                get {
                    // This and the next property both return a tblConfig_QueueRow, but each
                    // follows its own named relation. The same plan row can therefore reach two
                    // different queue rows, and each lookup returns null when its key values match
                    // no loaded queue.
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"])));
                }
                set {
                    // Setting the parent through this relation writes only the foreign-key columns
                    // bound to this constraint; the queue reached by the other relation is left
                    // unchanged.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRowBytblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint {
                get {
                    // Second queue parent, reached through the relation whose name carries the
                    // suffix 1; its key columns are independent of the relation above.
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueToMonitorNull() {
                // True when the monitored-queue key is DBNull, meaning the plan has no parent
                // through that column.
                return this.IsNull(this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueToMonitorNull() {
                // Clearing this key to DBNull also detaches the row from whichever queue relation
                // uses this column, because DBNull key values match no parent.
                this[this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueToAffectNull() {
                // Guard for the FKQueueToAffect getter, which throws on DBNull.
                return this.IsNull(this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueToAffectNull() {
                // Example: after SetFKQueueToAffectNull(), IsFKQueueToAffectNull() returns true
                // and reading FKQueueToAffect throws StrongTypingException until a Guid is
                // assigned.
                this[this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDNToAffectNull() {
                // Test for DBNull in DNToAffect before reading it.
                return this.IsNull(this.tabletblConfig_QueueControlPlan.DNToAffectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDNToAffectNull() {
                // Stores DBNull; assigning a string to DNToAffect afterwards makes
                // IsDNToAffectNull() false again.
                this[this.tabletblConfig_QueueControlPlan.DNToAffectColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                // Null test for the plan's CreatedBy audit column.
                return this.IsNull(this.tabletblConfig_QueueControlPlan.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                // Clears the plan's CreatedBy audit column to DBNull.
                this[this.tabletblConfig_QueueControlPlan.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                // Null test for the plan's ModifiedBy audit column.
                return this.IsNull(this.tabletblConfig_QueueControlPlan.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                // Clears the plan's ModifiedBy audit column to DBNull.
                this[this.tabletblConfig_QueueControlPlan.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                // Null test for the creating client Guid, the only way to read its absence without
                // an exception.
                return this.IsNull(this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                // Clears the creating client Guid to DBNull.
                this[this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                // Null test for the modifying client Guid.
                return this.IsNull(this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                // Clears the modifying client Guid to DBNull.
                this[this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow[] GettblConfig_Attributes_Mitai_QueueRows() {
                // The relation is looked up by name on every call. If the DataSet holds no
                // relation with this name, the method returns an empty array instead of null, so
                // callers can loop over the result without a check.
                if ((this.Table.ChildRelations["tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Mitai_QueueRow[0];
                }
                else {
                    // GetChildRows returns the child rows whose foreign-key values equal this
                    // plan's key, and the DataRow[] is cast to the typed array. A plan with no
                    // matching children gives a zero-length array.
                    return ((tblConfig_Attributes_Mitai_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlan_DecisionTreeRow[] GettblConfig_QueueControlPlan_DecisionTreeRows() {
                // Same name lookup and empty-array fallback as the attribute rows, applied to the
                // plan's decision-tree conditions.
                if ((this.Table.ChildRelations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint"] == null)) {
                    return new tblConfig_QueueControlPlan_DecisionTreeRow[0];
                }
                else {
                    // Returns every loaded decision-tree row linked to this plan through the named
                    // constraint. The order is whatever GetChildRows yields, not ConditionNumber
                    // order, so sort by ConditionNumber if order matters.
                    return ((tblConfig_QueueControlPlan_DecisionTreeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_QueueControlPlan_DecisionTreeRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed table reference, set once in the constructor and used by every column accessor
            /// below.
            /// </summary>
            private tblConfig_QueueControlPlan_DecisionTreeDataTable tabletblConfig_QueueControlPlan_DecisionTree;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueControlPlan_DecisionTreeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Rows come from the table's DataRowBuilder; the cast fails if that table is not a
                // tblConfig_QueueControlPlan_DecisionTreeDataTable.
                this.tabletblConfig_QueueControlPlan_DecisionTree = ((tblConfig_QueueControlPlan_DecisionTreeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPlan {
                get {
                    // Required Guid read without a DBNull guard; it holds the plan identifier for
                    // this condition row.
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKPlanColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKPlanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKVariableToEvaluate {
                get {
                    // Required int with no DBNull guard; a DBNull cell throws
                    // InvalidCastException.
                    return ((int)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKVariableToEvaluateColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKVariableToEvaluateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKOperator {
                get {
                    // Required int read the same way as FKVariableToEvaluate.
                    return ((int)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKOperatorColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKOperatorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ValueToEvaluate {
                get {
                    // Required int compared in the condition; it has no DBNull guard.
                    return ((int)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.ValueToEvaluateColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.ValueToEvaluateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DecisionTreeLogical {
                get {
                    try {
                        // The only nullable int on this row. DBNull makes the unboxing fail, and
                        // the catch rethrows it as StrongTypingException; check
                        // IsDecisionTreeLogicalNull() first.
                        return ((int)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DecisionTreeLogical\' in table \'tblConfig_QueueControlPla" +
                                "n_DecisionTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ConditionNumber {
                get {
                    // Required int with no DBNull guard; it is stored per row and nothing here
                    // enforces uniqueness or ordering.
                    return ((int)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.ConditionNumberColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.ConditionNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    // Required timestamp, unboxed directly.
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        // Nullable audit string; a DBNull cell throws StrongTypingException naming
                        // the decision-tree table.
                        return ((string)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueControlPlan_Decisio" +
                                "nTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    // Required timestamp, unboxed directly.
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        // Nullable audit string, guarded by IsModifiedByNull().
                        return ((string)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueControlPlan_Decisio" +
                                "nTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        // A Guid cannot hold DBNull, so a missing creating client throws; test
                        // IsCreatedByClientIdNull() first.
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueControlPl" +
                                "an_DecisionTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        // Same as above for the modifying client Guid.
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueControlPl" +
                                "an_DecisionTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlanRow tblConfig_QueueControlPlanRow {
                get {
                    // Returns the plan row this condition belongs to through the named constraint,
                    // or null when no loaded plan has a matching key. The relation name is split
                    // across two literals and joined before the lookup.
                    return ((tblConfig_QueueControlPlanRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree" +
                                "_fk_constraint"])));
                }
                set {
                    // Setting a plan copies that plan's key into this row's foreign-key columns;
                    // null clears them to DBNull.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree" +
                                "_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDecisionTreeLogicalNull() {
                // True when no logical value is stored for this condition; the DecisionTreeLogical
                // getter would throw in that case.
                return this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDecisionTreeLogicalNull() {
                // Stores DBNull in DecisionTreeLogical; assigning an int afterwards restores a
                // readable value.
                this[this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                // Null test for this row's CreatedBy column.
                return this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                // Clears this row's CreatedBy column to DBNull.
                this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                // Null test for this row's ModifiedBy column.
                return this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                // Clears this row's ModifiedBy column to DBNull.
                this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                // Null test for the creating client Guid.
                return this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                // Clears the creating client Guid to DBNull.
                this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                // Null test for the modifying client Guid.
                return this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                // Clears the modifying client Guid to DBNull.
                this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_QueueGroupRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed table reference, cast once in the constructor so the column accessors below
            /// can reach their columns directly.
            /// </summary>
            private tblConfig_QueueGroupDataTable tabletblConfig_QueueGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast fails if the builder's table is not a tblConfig_QueueGroupDataTable.
                this.tabletblConfig_QueueGroup = ((tblConfig_QueueGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    // Required Guid key, unboxed with no DBNull guard.
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    // String cast with no try/catch, so a DBNull cell throws InvalidCastException
                    // instead of StrongTypingException.
                    return ((string)(this[this.tabletblConfig_QueueGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    // Read like Name: a direct string cast with no DBNull wrapping.
                    return ((string)(this[this.tabletblConfig_QueueGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    // Unboxed to bool; a DBNull cell throws InvalidCastException.
                    return ((bool)(this[this.tabletblConfig_QueueGroup.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    // A separate column from ModifiedOn below; the two are read and written
                    // independently, and setting one does not update the other.
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    // Required timestamp, unboxed directly.
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        // The only column on this row with DBNull wrapping; a cast failure becomes
                        // a StrongTypingException naming tblConfig_QueueGroup.
                        return ((string)(this[this.tabletblConfig_QueueGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // This row type has no IsCreatedByNull method, so catching this exception
                        // or checking the cell with DataRow.IsNull are the ways to detect an unset
                        // value.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueGroup\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    // Assigning a C# null stores a null reference in the cell; to store DBNull,
                    // assign DBNull.Value through the DataRow indexer.
                    this[this.tabletblConfig_QueueGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    // Required timestamp with no DBNull guard; reading it on a row whose cell is
                    // DBNull throws InvalidCastException.
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueGroup.ModifiedOnColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
