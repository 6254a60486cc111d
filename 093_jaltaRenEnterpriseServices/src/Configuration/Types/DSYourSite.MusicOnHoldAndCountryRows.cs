/*
 * Wraps rows of five configuration tables (music on hold, queue-condition decision trees, user
 * attribute preferences, countries and country prefixes) in typed DataRow classes nested in the
 * DSYourSite DataSet. Each row class stores its owning typed table in its constructor, and every
 * property reads or writes the base DataRow indexer through that table's column objects, casting
 * the stored object to the column's CLR type. Columns that may hold DBNull have getters that turn
 * the failed cast into a StrongTypingException, paired with Is...Null and Set...Null methods for
 * testing and clearing them. Links between tables go through relations looked up by name in the
 * table's ParentRelations and ChildRelations collections.
 */
using System;
using System.Configuration;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_MusicOnHoldRow : global::System.Data.DataRow {

            /// <summary>
            /// Moves from a music-on-hold row to its parent OCS front-end attribute row through the
            /// relation registered under the fk_constraint name; the getter and setter both depend
            /// on that exact string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DSYourSite.tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow {
                get {
                    // GetParentRow matches this row's child key columns against the parent table's
                    // key and returns null when no parent row matches, so callers must test the
                    // result before using it.
                    return ((DSYourSite.tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblConfig_MusicOnHold_fk_constraint"])));
                }
                set {
                    // SetParentRow copies the given parent row's key values into this row's
                    // foreign-key columns, so assigning a different front-end row moves this
                    // music-on-hold row under it.
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblConfig_MusicOnHold_fk_constraint"]);
                }
            }

            /// <summary>
            /// CreatedOn on this table can hold DBNull, so callers test it here before reading the
            /// value as a DateTime, which would otherwise fail on the cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedOnNull() {
                // DataRow.IsNull looks at the current value of the column and returns true only
                // when that value is DBNull; unlike the typed getters, it never needs a cast.
                return this.IsNull(this.tabletblConfig_MusicOnHold.CreatedOnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedOnNull() {
                // Writes Convert.DBNull rather than C# null so the cell holds a database null.
                // Every Set...Null method in these row classes uses this same assignment.
                this[this.tabletblConfig_MusicOnHold.CreatedOnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_MusicOnHold.CreatedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_MusicOnHold.CreatedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Works the same way as the CreatedOn pair above but on ModifiedOn, so a row may be
            /// created with a timestamp and no modification timestamp, or the reverse.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedOnNull() {
                return this.IsNull(this.tabletblConfig_MusicOnHold.ModifiedOnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedOnNull() {
                this[this.tabletblConfig_MusicOnHold.ModifiedOnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_MusicOnHold.ModifiedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_MusicOnHold.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// The client-id audit columns hold Guid values, and for them DBNull stands for no
            /// client at all. Test with this method before reading the Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_MusicOnHold.CreatedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_MusicOnHold.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_MusicOnHold.ModifiedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_MusicOnHold.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        /// Typed row for one condition entry in a queue-condition decision tree. It has three
        /// foreign-key columns, a value to compare, a logical-combination flag and an ordering
        /// number, plus audit columns.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_QueueCondition_DecisionTreeRow : global::System.Data.DataRow {

            /// <summary>
            /// Holds the typed owning table, so each property can reach its DataColumn objects
            /// without casting this.Table on every access.
            /// </summary>
            private tblConfig_QueueCondition_DecisionTreeDataTable tabletblConfig_QueueCondition_DecisionTree;

            /// <summary>
            /// Only a DataTable can supply a DataRowBuilder, so rows of this class come from the
            /// table's own row-creation path and never from direct construction elsewhere.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueCondition_DecisionTreeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws InvalidCastException if this row ever belongs to a table that is
                // not a tblConfig_QueueCondition_DecisionTreeDataTable, which keeps every later
                // column lookup valid.
                this.tabletblConfig_QueueCondition_DecisionTree = ((tblConfig_QueueCondition_DecisionTreeDataTable)(this.Table));
            }

            /// <summary>
            /// The getter has no DBNull guard: if the cell holds DBNull, unboxing to Guid throws a
            /// bare InvalidCastException instead of a StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueCondition {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_QueueCondition_DecisionTree.FKQueueConditionColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.FKQueueConditionColumn] = value;
                }
            }

            /// <summary>
            /// Holds an int key for the variable that the condition tests. Like FKOperator it has
            /// no null guard, so the column is expected to always carry a value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKVariableToEvaluate {
                get {
                    return ((int)(this[this.tabletblConfig_QueueCondition_DecisionTree.FKVariableToEvaluateColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.FKVariableToEvaluateColumn] = value;
                }
            }

            /// <summary>
            /// Holds an int key for the comparison operator applied between the variable and
            /// ValueToEvaluate. A DBNull here surfaces as InvalidCastException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKOperator {
                get {
                    return ((int)(this[this.tabletblConfig_QueueCondition_DecisionTree.FKOperatorColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.FKOperatorColumn] = value;
                }
            }

            /// <summary>
            /// Holds the comparison operand as a string, and may hold DBNull. Call
            /// IsValueToEvaluateNull before reading it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ValueToEvaluate {
                get {
                    // Example: when the cell holds DBNull.Value, the (string) cast throws
                    // InvalidCastException. The catch below rethrows it as a StrongTypingException
                    // with the original exception as its inner exception.
                    try {
                        return ((string)(this[this.tabletblConfig_QueueCondition_DecisionTree.ValueToEvaluateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message names both the column and the table, so the error locates
                        // the null cell without a stack walk.
                        throw new global::System.Data.StrongTypingException("The value for column \'ValueToEvaluate\' in table \'tblConfig_QueueCondition_DecisionTree\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.ValueToEvaluateColumn] = value;
                }
            }

            /// <summary>
            /// An int that may be DBNull, read with the same catch-and-wrap pattern as
            /// ValueToEvaluate; IsDecisionTreeLogicalNull tells callers whether a value is present.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DecisionTreeLogical {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_QueueCondition_DecisionTree.DecisionTreeLogicalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DecisionTreeLogical\' in table \'tblConfig_QueueCondition_DecisionT" +
                                "ree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.DecisionTreeLogicalColumn] = value;
                }
            }

            /// <summary>
            /// Holds the condition's number as an int without a null guard; a DBNull in this column
            /// fails the unboxing cast directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ConditionNumber {
                get {
                    return ((int)(this[this.tabletblConfig_QueueCondition_DecisionTree.ConditionNumberColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.ConditionNumberColumn] = value;
                }
            }

            /// <summary>
            /// On this table CreatedOn has no null guard. A DBNull stored here throws
            /// InvalidCastException on read, and the row class offers no matching null test for it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedOnColumn] = value;
                }
            }

            /// <summary>
            /// Holds the creator's name as a string that may be DBNull; reading a null value raises
            /// StrongTypingException, so test first with IsCreatedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueCondition_DecisionTree\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByColumn] = value;
                }
            }

            /// <summary>
            /// ModifiedOn behaves like CreatedOn: it is read by a straight unboxing cast, so the
            /// column must always carry a DateTime for this getter to succeed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueCondition_DecisionTree\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByColumn] = value;
                }
            }

            /// <summary>
            /// The Guid is unboxed inside the try block, so a DBNull cell becomes a
            /// StrongTypingException; IsCreatedByClientIdNull avoids the exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueCondition_Decisi" +
                                "onTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// Same pattern as CreatedByClientId, but for the client that last changed the row; it
            /// pairs with IsModifiedByClientIdNull and SetModifiedByClientIdNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueCondition_Decisi" +
                                "onTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// Returns true when the operand cell holds DBNull, which is the one case in which the
            /// ValueToEvaluate getter throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueToEvaluateNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.ValueToEvaluateColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueToEvaluateNull() {
                this[this.tabletblConfig_QueueCondition_DecisionTree.ValueToEvaluateColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Tests the nullable logical flag; when it returns false, reading DecisionTreeLogical
            /// will unbox an int without raising StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDecisionTreeLogicalNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.DecisionTreeLogicalColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDecisionTreeLogicalNull() {
                // After this call IsDecisionTreeLogicalNull returns true, and reading
                // DecisionTreeLogical throws until a new int is assigned.
                this[this.tabletblConfig_QueueCondition_DecisionTree.DecisionTreeLogicalColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.CreatedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.CreatedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        /// Typed row for a user's preferences. It has a Guid key, the user it belongs to, a
        /// language key, a list size and a boolean flag, plus audit columns and a link to a parent
        /// employee attribute row.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_Attributes_User_PreferencesRow : global::System.Data.DataRow {

            /// <summary>
            /// Holds the typed owning table, which every property below uses to find its column.
            /// </summary>
            private tblConfig_Attributes_User_PreferencesDataTable tabletblConfig_Attributes_User_Preferences;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_User_PreferencesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Binds the row to its typed table once at construction; the cast fails if the row
                // was built for a table of any other type.
                this.tabletblConfig_Attributes_User_Preferences = ((tblConfig_Attributes_User_PreferencesDataTable)(this.Table));
            }

            /// <summary>
            /// The Guid key is read with no null guard, so a row whose Pkey has not been set yet
            /// fails the cast when read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Attributes_User_Preferences.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.PkeyColumn] = value;
                }
            }

            /// <summary>
            /// Holds the owning user's Guid. This is a plain column value read with no null guard,
            /// and it is separate from the employee relation property further down.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKUser {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Attributes_User_Preferences.FKUserColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.FKUserColumn] = value;
                }
            }

            /// <summary>
            /// Holds an int language key. A DBNull in this column surfaces as InvalidCastException
            /// on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKLanguage {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_User_Preferences.FKLanguageColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.FKLanguageColumn] = value;
                }
            }

            /// <summary>
            /// Holds an int count read with no null guard. The row places no range check on it, so
            /// zero or negative values are stored as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ItemsToList {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_User_Preferences.ItemsToListColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.ItemsToListColumn] = value;
                }
            }

            /// <summary>
            /// Holds a non-nullable bool; unboxing DBNull to bool throws InvalidCastException, so
            /// the column must be filled before it is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HammerEmployeeAssociation {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_User_Preferences.HammerEmployeeAssociationColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.HammerEmployeeAssociationColumn] = value;
                }
            }

            /// <summary>
            /// CreatedOn is a DateTime without a null guard on this table. Set it before the row is
            /// read back, or the unboxing cast fails.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Attributes_User_Preferences.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.CreatedOnColumn] = value;
                }
            }

            /// <summary>
            /// CreatedBy may be DBNull; the catch turns the failed string cast into a
            /// StrongTypingException that names this column and table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_User_Preferences\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Attributes_User_Preferences.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.ModifiedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_User_Preferences" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByColumn] = value;
                }
            }

            /// <summary>
            /// CreatedByClientId holds a Guid that may be DBNull; a null cell is reported as
            /// StrongTypingException rather than returned as Guid.Empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_User_Prefe" +
                                "rences\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_User_Pref" +
                                "erences\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// Moves to the parent employee attribute row through the named employee-to-preferences
            /// relation, with the same null-when-unmatched behaviour as other parent-row lookups.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DSYourSite.tblConfig_Attributes_User_EmployeeRow tblConfig_Attributes_User_EmployeeRow {
                get {
                    // The relation name is split across two string literals that are joined into a
                    // single key, so an edit to either half changes the lookup and the relation
                    // will no longer be found.
                    return ((DSYourSite.tblConfig_Attributes_User_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_con" +
                                "straint"])));
                }
                set {
                    // SetParentRow writes the employee row's key values into this row's
                    // foreign-key columns; the same joined relation name must be used here as in
                    // the getter.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_con" +
                                "straint"]);
                }
            }

            /// <summary>
            /// Returns true when CreatedBy holds DBNull, the only case in which the CreatedBy
            /// getter throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Preferences.ModifiedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Lets callers check the client-id audit Guid before reading it, instead of catching
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        /// Typed row for a country. It has a Guid key, an optional name, a country code, an
        /// optional region reference and audit columns, and it exposes its prefix child rows
        /// through a named relation.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CountryRow : global::System.Data.DataRow {

            /// <summary>
            /// Holds the typed country table; every column lookup in this class goes through it.
            /// </summary>
            private tblConfig_CountryDataTable tabletblConfig_Country;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CountryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Binds the row to its typed table; the cast throws if the builder came from a
                // table of another type.
                this.tabletblConfig_Country = ((tblConfig_CountryDataTable)(this.Table));
            }

            /// <summary>
            /// Holds the country's Guid key. The key is read with no null guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Country.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Country.PkeyColumn] = value;
                }
            }

            /// <summary>
            /// Name may be DBNull. Test with IsNameNull, because reading a null name throws
            /// StrongTypingException instead of returning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Country.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.NameColumn] = value;
                }
            }

            /// <summary>
            /// CountryCode is read with no try block, so a DBNull cell throws a bare
            /// InvalidCastException; the column is expected to always hold a string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CountryCode {
                get {
                    return ((string)(this[this.tabletblConfig_Country.CountryCodeColumn]));
                }
                set {
                    this[this.tabletblConfig_Country.CountryCodeColumn] = value;
                }
            }

            /// <summary>
            /// FKRegion is a nullable Guid reference. A country with no region holds DBNull, and
            /// reading it throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRegion {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Country.FKRegionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRegion\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.FKRegionColumn] = value;
                }
            }

            /// <summary>
            /// Audit timestamp read by a direct unboxing cast; a DBNull here fails with
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Country.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Country.CreatedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Country.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.CreatedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Country.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Country.ModifiedOnColumn] = value;
                }
            }

            /// <summary>
            /// ModifiedBy follows the same DBNull-to-StrongTypingException pattern as CreatedBy,
            /// with IsModifiedByNull and SetModifiedByNull as its companions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Country.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.ModifiedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Country.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.CreatedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Country.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.ModifiedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// Returns true when the Name cell is DBNull, which is when the Name getter would
            /// throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblConfig_Country.NameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblConfig_Country.NameColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Lets callers tell a country without a region apart from one that has a region,
            /// before touching the FKRegion getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRegionNull() {
                return this.IsNull(this.tabletblConfig_Country.FKRegionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRegionNull() {
                // Removes the region reference by storing DBNull; FKRegion then throws on read
                // until a Guid is assigned again.
                this[this.tabletblConfig_Country.FKRegionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Country.CreatedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Country.CreatedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Country.ModifiedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Country.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Country.CreatedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Country.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Country.ModifiedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Country.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Returns the prefix rows that point to this country through the country-to-prefix
            /// relation, or an empty array when the relation is absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DSYourSite.tblConfig_CountryPrefixRow[] GettblConfig_CountryPrefixRows() {
                // Looking up a missing relation name in ChildRelations yields null, and this check
                // turns that case into an empty result instead of passing null to GetChildRows.
                if ((this.Table.ChildRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"] == null)) {
                    // Example: if the table has no relation under that name, the caller gets a
                    // zero-length array and can loop over it without a null check.
                    return new DSYourSite.tblConfig_CountryPrefixRow[0];
                }
                else {
                    // GetChildRows returns every child row whose foreign-key values match this
                    // country's key; with three matching prefix rows the result has length three.
                    // The array cast succeeds only when the returned array's runtime type is
                    // tblConfig_CountryPrefixRow[].
                    return ((DSYourSite.tblConfig_CountryPrefixRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CountryPrefixRow : global::System.Data.DataRow {

            /// <summary>
            /// Holds the typed owning table for a country-prefix row, which has an int key unlike
            /// the Guid keys of the other rows here.
            /// </summary>
            private tblConfig_CountryPrefixDataTable tabletblConfig_CountryPrefix;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CountryPrefixRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Binds the row to its typed prefix table once; the cast fails for a row built by
                // a table of any other type.
                this.tabletblConfig_CountryPrefix = ((tblConfig_CountryPrefixDataTable)(this.Table));
            }

            /// <summary>
            /// Holds the int key with no null guard, so a DBNull in this column throws
            /// InvalidCastException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Pkey {
                get {
                    return ((int)(this[this.tabletblConfig_CountryPrefix.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.PkeyColumn] = value;
                }
            }

            /// <summary>
            /// FKCountry may be DBNull, so a prefix can exist without a country. Reading it in that
            /// state throws StrongTypingException rather than returning Guid.Empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCountry {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_CountryPrefix.FKCountryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCountry\' in table \'tblConfig_CountryPrefix\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.FKCountryColumn] = value;
                }
            }

            /// <summary>
            /// Prefix is read with no null guard, so the column is expected to always hold a
            /// string, and a DBNull fails the cast directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Prefix {
                get {
                    return ((string)(this[this.tabletblConfig_CountryPrefix.PrefixColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.PrefixColumn] = value;
                }
            }

            /// <summary>
            /// Holds a non-nullable bool flag. Unboxing DBNull to bool throws, so the value must be
            /// set before the row is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNational {
                get {
                    return ((bool)(this[this.tabletblConfig_CountryPrefix.IsNationalColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.IsNationalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_CountryPrefix.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.CreatedOnColumn] = value;
                }
            }

            /// <summary>
            /// CreatedBy may be DBNull. This class offers no typed null test for it, so callers can
            /// pass the table's CreatedByColumn to the row's IsNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CountryPrefix.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CountryPrefix\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.CreatedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_CountryPrefix.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.ModifiedOnColumn] = value;
                }
            }

            /// <summary>
            /// ModifiedBy may be DBNull; as with CreatedBy, check it through IsNull on the column,
            /// since a null cell makes this getter throw StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CountryPrefix.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CountryPrefix\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.ModifiedByColumn] = value;
                }
            }
        }
    }
}
