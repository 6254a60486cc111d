/*
 * Typed row wrappers for several tables in the ApplicationData data set, each reading and writing
 * columns of its underlying DataRow through the column objects of its owning typed table. Each row
 * class casts its Table once in the constructor and keeps the result in a field, so later
 * accessors reach their columns without casting again. Getters cast the stored object to the
 * property's type. Getters that catch InvalidCastException rethrow it as StrongTypingException, so
 * callers should test the matching Is...Null method before reading. Relations are looked up by
 * name in the table's relation collections, linking subscriber-rate member rows to their rate and
 * subscriber plan parents, and rate rows to their charge band children.
 */
namespace jaltaRen.Application.Data.Configuration {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_DNDReasonCodeRow : global::System.Data.DataRow {
            /// <summary>
            /// Returns true when the stored value is DBNull; test this before reading the column as
            /// a Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_DNDReasonCode.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull.Value, which is what Convert.DBNull holds, through the row indexer.
            /// Like any indexer assignment made outside an edit, it turns an Unchanged row into
            /// Modified, and the indexer throws if the column does not allow nulls.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_DNDReasonCode.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when FKSite holds DBNull, which also covers a row whose FKSite was cleared by
            /// SetFKSiteNull below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_DNDReasonCode.FKSiteColumn);
            }
            
            /// <summary>
            /// Clears FKSite by writing DBNull.Value. If a relation uses this column, that
            /// assignment is subject to the relation's constraints like any other write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_DNDReasonCode.FKSiteColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed owner table, cast once in the constructor. Every accessor below resolves its
            /// column through this field rather than casting Table on each call.
            /// </summary>
            private tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable tabletblConfig_CA_DigitPatterns_SubscriberRate_Members;
            
            /// <summary>
            /// Internal, so code outside this assembly cannot build a row directly; rows come from
            /// a table passing its DataRowBuilder. The cast of Table throws InvalidCastException if
            /// the builder belongs to any other table type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members = ((tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable)(this.Table));
            }
            
            /// <summary>
            /// The getter unboxes with no DBNull guard, so a null in this column surfaces as a
            /// plain InvalidCastException rather than a StrongTypingException. This class offers no
            /// IsFKPatternNull to test first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPattern {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.FKPatternColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.FKPatternColumn] = value;
                }
            }
            
            /// <summary>
            /// Same unguarded Guid unbox as FKPattern: reading it while the column is DBNull throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRate {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.FKRateColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.FKRateColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded Guid unbox with no null helper; the setter writes through the row indexer,
            /// which checks the value against the column's type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSubscriber {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.FKSubscriberColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.FKSubscriberColumn] = value;
                }
            }
            
            /// <summary>
            /// DateTime is a value type, so unboxing DBNull throws InvalidCastException; no null
            /// helper exists for this column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// A DBNull value makes the string cast throw InvalidCastException, which is rethrown
            /// as StrongTypingException naming the column and table, with the original kept as the
            /// inner exception. Example: after SetCreatedByNull, IsCreatedByNull returns true and
            /// reading CreatedBy throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Only InvalidCastException is translated here; any other exception from
                        // the indexer propagates unchanged.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_DigitPatterns_SubscriberRate" +
                                "_Members\' is DBNull.", e);
                    }
                }
                // Writes through the row indexer. To clear the column, use SetCreatedByNull, which
                // stores DBNull explicitly.
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime unbox, like CreatedOn; DBNull here throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Same pattern as CreatedBy: DBNull becomes a StrongTypingException, so check
            /// IsModifiedByNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message is built from two string literals joined with +, so it reads
                        // as one continuous table name.
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_DigitPatterns_SubscriberRate" +
                                "_Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Guid audit column that may be null. Unboxing DBNull to Guid throws
            /// InvalidCastException, and the catch below turns that into a StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_DigitPatterns_Subscr" +
                                "iberRate_Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable Guid column handled like CreatedByClientId. Pair reads with
            /// IsModifiedByClientIdNull and clears with SetModifiedByClientIdNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_DigitPatterns_Subsc" +
                                "riberRate_Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Resolves the parent rate row through the named relation. GetParentRow returns null
            /// when no rate row holds matching key values, so callers must handle null. The setter
            /// copies the given rate row's key values into this row's columns in that relation, so
            /// assigning a parent is another way of writing those key values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_RateRow tblConfig_CA_RateRow {
                get {
                    // The relation is looked up by name on every access, and the string must match
                    // the relation's registered name exactly.
                    return ((tblConfig_CA_RateRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_" +
                            "constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_" +
                            "constraint"]);
                }
            }
            
            /// <summary>
            /// Parent subscriber plan row through a second named relation. The getter returns null
            /// when no plan row matches this row's key values. The setter rewrites this row's key
            /// columns for that relation from the given plan row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberPlanRow tblConfig_CA_SubscriberPlanRow {
                get {
                    // The two string pieces join into a single relation name; splitting the
                    // literal does not change the lookup.
                    return ((tblConfig_CA_SubscriberPlanRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_SubscriberRat" +
                            "e_Members_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_SubscriberRat" +
                            "e_Members_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// The Is/Set pairs below let callers test or clear each nullable audit column. Read
            /// the typed property only when the Is method returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByColumn);
            }
            
            /// <summary>
            /// Writes DBNull.Value. Afterwards IsCreatedByNull returns true and the CreatedBy
            /// getter throws StrongTypingException until a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DataRow.IsNull compares the stored value with DBNull; it does not read the typed
            /// property, so it never throws on a null column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByColumn);
            }
            
            /// <summary>
            /// Clears ModifiedBy the same way SetCreatedByNull clears CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CreatedByClientId holds DBNull, the case in which its getter would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Writes DBNull.Value; assigning Guid.Empty would instead store a real value, and
            /// IsCreatedByClientIdNull would then return false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Test this before reading ModifiedByClientId to avoid the StrongTypingException its
            /// getter throws on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Clears the column through the indexer, so an Unchanged row becomes Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CA_PhoneNumberGroupRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed owner table, filled once by the constructor and used by every accessor in this
            /// row class.
            /// </summary>
            private tblConfig_CA_PhoneNumberGroupDataTable tabletblConfig_CA_PhoneNumberGroup;
            
            /// <summary>
            /// Internal constructor driven by the owning table's DataRowBuilder; the cast fails
            /// with InvalidCastException for any other table type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_PhoneNumberGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_PhoneNumberGroup = ((tblConfig_CA_PhoneNumberGroupDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unguarded Guid unbox with no null helper, so reading it while DBNull throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Unlike Name below, this string getter has no try/catch and there is no
            /// IsReportingNull, so DBNull here surfaces as a bare InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.ReportingColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable here, with IsNameNull and SetNameNull; tblConfig_CA_RateRow.Name, by
            /// contrast, has neither and casts without a guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroup.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblConfig_CA_PhoneNumberGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime unbox; DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Throws StrongTypingException on DBNull; test IsCreatedByNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_PhoneNumberGroup\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// DateTime without a null helper, read the same way as CreatedOn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Throws StrongTypingException on DBNull; test IsModifiedByNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_PhoneNumberGroup\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Guid that may be null; unboxing DBNull is caught and rethrown as
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_PhoneNumberGroup" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable Guid handled like CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_PhoneNumberGrou" +
                                "p\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when Name holds DBNull, which is the only case in which the Name getter
            /// throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroup.NameColumn);
            }
            
            /// <summary>
            /// Stores DBNull.Value through the indexer; the Name getter then throws until a new
            /// string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroup.NameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CreatedBy; it never throws, unlike the typed getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroup.CreatedByColumn);
            }
            
            /// <summary>
            /// Clears CreatedBy by writing DBNull.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for ModifiedBy, used to guard reads of the typed property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByColumn);
            }
            
            /// <summary>
            /// Clears ModifiedBy by writing DBNull.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroup.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Clears CreatedByClientId; Guid.Empty would be a stored value, not a null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Clears ModifiedByClientId by writing DBNull.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CA_PhoneNumberGroupMembersRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed owner table, cast once by the constructor below.
            /// </summary>
            private tblConfig_CA_PhoneNumberGroupMembersDataTable tabletblConfig_CA_PhoneNumberGroupMembers;
            
            /// <summary>
            /// Internal, so rows come from the owning table's DataRowBuilder; the cast throws for
            /// any other table type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_PhoneNumberGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_PhoneNumberGroupMembers = ((tblConfig_CA_PhoneNumberGroupMembersDataTable)(this.Table));
            }
            
            /// <summary>
            /// Guid unboxed directly with no null guard. This class declares no parent-row accessor
            /// for it, so the related group row must be looked up separately.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPhoneNumberGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.FKPhoneNumberGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.FKPhoneNumberGroupColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded Guid unbox, like FKPhoneNumberGroup, with no related-row accessor in this
            /// class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPhoneNumber {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.FKPhoneNumberColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.FKPhoneNumberColumn] = value;
                }
            }
            
            /// <summary>
            /// DateTime unbox; DBNull throws InvalidCastException, and there is no null helper.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// DBNull is reported as StrongTypingException; guard with IsCreatedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_PhoneNumberGroupMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime, read like CreatedOn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// DBNull is reported as StrongTypingException; guard with IsModifiedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_PhoneNumberGroupMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable Guid; unboxing DBNull is wrapped in StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_PhoneNumberGrou" +
                                "pMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable Guid handled like CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_PhoneNumberGro" +
                                "upMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Null test that reads the stored value directly, so it is the safe way to check
            /// before using CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByColumn);
            }
            
            /// <summary>
            /// Writes DBNull.Value through the indexer, which also turns an Unchanged row into
            /// Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByColumn);
            }
            
            /// <summary>
            /// Clears ModifiedBy by writing DBNull.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Clears CreatedByClientId by writing DBNull.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Clears ModifiedByClientId by writing DBNull.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_RateRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed owner table, set once in the constructor and used by every column accessor and
            /// by the child lookup below.
            /// </summary>
            private tblConfig_CA_RateDataTable tabletblConfig_CA_Rate;
            
            /// <summary>
            /// Internal constructor fed by the owning table's DataRowBuilder; the cast throws
            /// InvalidCastException for a builder from another table type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_RateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_Rate = ((tblConfig_CA_RateDataTable)(this.Table));
            }
            
            /// <summary>
            /// Key value read by direct Guid unbox; DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_Rate.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// No try/catch and no IsNameNull here, so a DBNull name throws a bare
            /// InvalidCastException rather than a StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_CA_Rate.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// The decimal unbox has no null guard; the column must hold a value whenever this is
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SurchargePerCall {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_Rate.SurchargePerCallColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.SurchargePerCallColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxed straight to int, with no null helper; DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CostBoundarySeconds {
                get {
                    return ((int)(this[this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn] = value;
                }
            }
            
            /// <summary>
            /// Decimal read without a null guard, like SurchargePerCall.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CostBoundaryPercentSurcharge {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn] = value;
                }
            }
            
            /// <summary>
            /// Decimal read without a null guard, like SurchargePerCall.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CostBoundaryCostSurcharge {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn] = value;
                }
            }
            
            /// <summary>
            /// DateTime unbox with no null helper.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_Rate.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// DBNull is reported as StrongTypingException; guard with IsCreatedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_Rate.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_Rate\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// DateTime unbox with no null helper, like CreatedOn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_Rate.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// DBNull is reported as StrongTypingException; guard with IsModifiedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_Rate.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_Rate\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Rate.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxed straight to bool, so DBNull throws InvalidCastException; there is no null
            /// helper to test first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RoundToCostInterval {
                get {
                    return ((bool)(this[this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable Guid; a DBNull value is rethrown as StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_Rate\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable Guid handled like CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_Rate\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Null test for CreatedBy, safe to call on any row of this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_Rate.CreatedByColumn);
            }
            
            /// <summary>
            /// Clears CreatedBy by writing DBNull.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_Rate.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_Rate.ModifiedByColumn);
            }
            
            /// <summary>
            /// Clears ModifiedBy by writing DBNull.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_Rate.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_Rate.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Clears CreatedByClientId by writing DBNull.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Clears ModifiedByClientId by writing DBNull.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the charge band rows linked to this rate through the named child relation.
            /// If the relation is not registered on this table, an empty array comes back, so an
            /// empty result can mean either that there are no bands or that there is no relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_ChargeBandRow[] GettblConfig_CA_ChargeBandRows() {
                // The collection's string indexer returns null for an unknown relation name, and
                // this check turns that case into an empty array.
                if ((this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint"] == null)) {
                    // A new zero-length array on each call, so callers can iterate the result
                    // without a null check.
                    return new tblConfig_CA_ChargeBandRow[0];
                }
                else {
                    // GetChildRows is declared to return DataRow[]; the cast to
                    // tblConfig_CA_ChargeBandRow[] succeeds only if the returned array was created
                    // with that element type, and otherwise throws InvalidCastException.
                    return ((tblConfig_CA_ChargeBandRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint"])));
                }
            }
        }
    }
}
