/*
 * Typed wrappers over ADO.NET DataRow, nested inside the ApplicationData DataSet, for
 * decision-tree conditions, user preferences, countries, country prefixes and callflows. Each
 * typed property reads or writes one cell by indexing the row with a column object from the row's
 * typed table, then casts the boxed value to the property's CLR type. Four of the row classes cast
 * their owning table once in the constructor and keep it in a field that every accessor uses.
 * Columns that may hold DBNull pair a throwing getter with IsXNull/SetXNull helpers. Parent and
 * child navigation looks up DataRelations by constraint name on the row's own table.
 */
namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("ApplicationData")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_QueueCondition_DecisionTreeRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Stores DBNull in DecisionTreeLogical rather than a CLR null, because DataRow marks
            /// an absent value with DBNull. After this call, no cast of the cell to a typed value
            /// can succeed until a real value is written again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDecisionTreeLogicalNull() {
                // Writing through the column indexer raises the table's column-change events and
                // checks the column's constraints, the same as any other cell assignment.
                this[this.tabletblConfig_QueueCondition_DecisionTree.DecisionTreeLogicalColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CreatedBy holds DBNull. Call this first, because casting DBNull to string
            /// throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.CreatedByColumn);
            }
            
            /// <summary>
            /// Clears CreatedBy to DBNull so that IsCreatedByNull returns true afterwards.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when ModifiedBy holds DBNull. Use this as the guard before any typed string
            /// read of that cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByColumn);
            }
            
            /// <summary>
            /// Sets ModifiedBy to DBNull, which is the only way shown here to empty it without
            /// writing a string value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CreatedByClientId is DBNull. A Guid cannot represent a missing value, so
            /// this check is the only safe test before unboxing the cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Resets CreatedByClientId to DBNull. A later unboxing read of the cell as Guid throws
            /// until a Guid is assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null check for ModifiedByClientId, the counterpart of IsCreatedByClientIdNull above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Writes DBNull to ModifiedByClientId, undoing any Guid previously stored in that
            /// cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_Attributes_User_PreferencesRow : global::System.Data.DataRow {
            /// <summary>
            /// The owning table, cast once in the constructor and never reassigned in this class.
            /// Every property and null helper below reaches its column objects through this field
            /// instead of recasting Table each time.
            /// </summary>
            private global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_Attributes_User_PreferencesDataTable tabletblConfig_Attributes_User_Preferences;
            
            /// <summary>
            /// Internal, because rows are built through a DataRowBuilder handed in by the table
            /// rather than by callers. The cast in the body throws InvalidCastException if the
            /// row's table is not a tblConfig_Attributes_User_PreferencesDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_User_PreferencesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_User_Preferences = ((global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_Attributes_User_PreferencesDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unboxed straight to Guid with no try/catch. A DBNull cell therefore surfaces as a
            /// plain InvalidCastException, not as the StrongTypingException used by the guarded
            /// columns below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Preferences.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxed directly to Guid. This class has null helpers only for the CreatedBy,
            /// ModifiedBy and two client-id columns, so callers cannot test FKUser for DBNull
            /// through it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKUser {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Preferences.FKUserColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.FKUserColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxing requires the cell to hold a boxed Int32. A DBNull cell throws
            /// InvalidCastException here.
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
            /// Same int unboxing as FKLanguage. The value is returned exactly as stored, with no
            /// range check in this getter or setter.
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
            /// Unboxes a bool. A DBNull cell throws InvalidCastException rather than reading as
            /// false.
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
            /// Unguarded DateTime unboxing. This row offers no IsCreatedOnNull helper, so a DBNull
            /// cell throws on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_User_Preferences.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Casting DBNull to string throws InvalidCastException. The catch turns that into a
            /// StrongTypingException naming the column and table, so check IsCreatedByNull before
            /// reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The original InvalidCastException is passed as the inner exception, so
                        // the failing cast stays visible to whoever handles the
                        // StrongTypingException.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_User_Preferences\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime read, the same as CreatedOn. Any DBNull cell throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_User_Preferences.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded like CreatedBy. DBNull becomes a StrongTypingException, and IsModifiedByNull
            /// is the matching test.
            /// </summary>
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
            /// Unboxing DBNull to Guid throws InvalidCastException, which the catch rewraps as
            /// StrongTypingException. Use IsCreatedByClientIdNull to tell an absent id from a
            /// stored one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_User_Preferenc" +
                                "es\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded Guid read as CreatedByClientId, paired with IsModifiedByClientIdNull
            /// and SetModifiedByClientIdNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_User_Prefer" +
                                "ences\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Finds the relation by constraint name on every access. GetParentRow returns null
            /// when no employee row matches this row's key values, so callers must expect null. The
            /// setter calls SetParentRow, which copies the parent's key values into this row's
            /// columns of that relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_Attributes_User_EmployeeRow tblConfig_Attributes_User_EmployeeRow {
                get {
                    return ((global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_Attributes_User_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// True when CreatedBy holds DBNull. This is the guard for the CreatedBy getter, which
            /// otherwise throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn);
            }
            
            /// <summary>
            /// Writes DBNull to CreatedBy. The string setter cannot be used for this because it
            /// stores whatever string it is given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the ModifiedBy getter. It returns true exactly when that getter would
            /// throw on a DBNull cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Preferences.ModifiedByColumn);
            }
            
            /// <summary>
            /// Empties ModifiedBy by storing DBNull in the cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for CreatedByClientId. Call it before reading, since Guid has no null value
            /// for the getter to return.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull in CreatedByClientId, so the typed getter will throw until a Guid is
            /// set again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for ModifiedByClientId, mirroring IsCreatedByClientIdNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Resets ModifiedByClientId to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CountryRow : global::System.Data.DataRow {
            /// <summary>
            /// The owning country table, cast once in the constructor. Every column lookup in this
            /// row goes through this field.
            /// </summary>
            private global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_CountryDataTable tabletblConfig_Country;
            
            /// <summary>
            /// Built only through a DataRowBuilder. The cast of Table throws InvalidCastException
            /// if the row belongs to any other table type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CountryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Country = ((global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_CountryDataTable)(this.Table));
            }
            
            /// <summary>
            /// Guid key read with a bare unboxing cast. A DBNull here throws InvalidCastException,
            /// with no StrongTypingException wrapping.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Country.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Country.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Name may be DBNull. Reading it then throws StrongTypingException, so test IsNameNull
            /// first or clear it with SetNameNull.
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
            /// CountryCode is read without a try/catch, and this class has no IsCountryCodeNull
            /// helper. A DBNull cell therefore throws a plain InvalidCastException.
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
            /// FKRegion is nullable at the cell level. Reading a DBNull throws
            /// StrongTypingException, so check IsFKRegionNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRegion {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Country.FKRegionColumn]));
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
            /// Unguarded DateTime read. DBNull is not handled and throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Country.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Country.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// A DBNull CreatedBy turns the InvalidCastException into a StrongTypingException
            /// carrying the table and column names.
            /// </summary>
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
            
            /// <summary>
            /// Unguarded DateTime read, the same as CreatedOn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Country.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Country.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. It throws StrongTypingException when IsModifiedByNull would
            /// return true.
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
            
            /// <summary>
            /// Guarded Guid read. A DBNull cell throws StrongTypingException instead of returning
            /// an empty Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Country.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded Guid read, paired with IsModifiedByClientIdNull and
            /// SetModifiedByClientIdNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Country.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Country\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// True when Name holds DBNull, which is the case in which the Name getter throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblConfig_Country.NameColumn);
            }
            
            /// <summary>
            /// Clears Name to DBNull so the country has no name value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblConfig_Country.NameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when the country has no FKRegion value, that is, when the cell holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRegionNull() {
                return this.IsNull(this.tabletblConfig_Country.FKRegionColumn);
            }
            
            /// <summary>
            /// Sets FKRegion to DBNull, the only way shown here to detach the region id without
            /// supplying another Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRegionNull() {
                this[this.tabletblConfig_Country.FKRegionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the country's CreatedBy getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Country.CreatedByColumn);
            }
            
            /// <summary>
            /// Writes DBNull to CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Country.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the country's ModifiedBy getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Country.ModifiedByColumn);
            }
            
            /// <summary>
            /// Writes DBNull to ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Country.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for CreatedByClientId. A true result means a typed read would throw
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Country.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull in CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Country.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Country.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull in ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Country.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Walks down the same named relation that
            /// tblConfig_CountryPrefixRow.tblConfig_CountryRow walks up. For example, a country
            /// with three prefix rows under it yields an array of length 3, and one with none
            /// yields length 0. The result is never null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CountryPrefixRow[] GettblConfig_CountryPrefixRows() {
                // The DataRelationCollection string indexer returns null when no relation has that
                // name. Returning an empty array then spares callers a null check.
                if ((this.Table.ChildRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"] == null)) {
                    return new tblConfig_CountryPrefixRow[0];
                }
                else {
                    // The relation is looked up by name a second time here. The cast assumes
                    // GetChildRows returns an array whose element type is
                    // tblConfig_CountryPrefixRow, and it throws InvalidCastException otherwise.
                    return ((tblConfig_CountryPrefixRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CountryPrefixRow : global::System.Data.DataRow {
            /// <summary>
            /// The owning prefix table, cast once in the constructor and used by every accessor
            /// below.
            /// </summary>
            private global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_CountryPrefixDataTable tabletblConfig_CountryPrefix;
            
            /// <summary>
            /// Internal constructor fed by a DataRowBuilder. A row attached to any other table type
            /// fails the cast in the body.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CountryPrefixRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CountryPrefix = ((global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_CountryPrefixDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unlike the Guid Pkey of the other rows in this file, this key is an int. Unboxing a
            /// DBNull or a non-Int32 cell throws InvalidCastException.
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
            /// FKCountry may be DBNull, in which case reading throws StrongTypingException. Test
            /// IsFKCountryNull before relying on the country id.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCountry {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CountryPrefix.FKCountryColumn]));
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
            /// Prefix has no try/catch and no null helper in this class. A DBNull value therefore
            /// escapes as a plain InvalidCastException.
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
            /// Unboxes a bool. DBNull throws rather than being read as false.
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
            
            /// <summary>
            /// Unguarded DateTime read. DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CountryPrefix.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. DBNull becomes StrongTypingException, and IsCreatedByNull is
            /// the matching test.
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
            
            /// <summary>
            /// Unguarded DateTime read, the same as CreatedOn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CountryPrefix.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read, matched by IsModifiedByNull and SetModifiedByNull.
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
            
            /// <summary>
            /// Guarded Guid read. DBNull is rewrapped as StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CountryPrefix\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded Guid read, matched by IsModifiedByClientIdNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CountryPrefix\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent country through the same relation name used by
            /// GettblConfig_CountryPrefixRows. The getter yields null when no country row matches
            /// this row's key values. The setter copies the chosen country's key values into this
            /// row's child columns of the relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CountryRow tblConfig_CountryRow {
                get {
                    return ((tblConfig_CountryRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// True when FKCountry is DBNull. Use it before reading FKCountry, whose getter throws
            /// in that case.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCountryNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.FKCountryColumn);
            }
            
            /// <summary>
            /// Stores DBNull in FKCountry, leaving the prefix without a country id.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCountryNull() {
                this[this.tabletblConfig_CountryPrefix.FKCountryColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.CreatedByColumn);
            }
            
            /// <summary>
            /// Writes DBNull to CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CountryPrefix.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.ModifiedByColumn);
            }
            
            /// <summary>
            /// Writes DBNull to ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CountryPrefix.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Writes DBNull to CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Writes DBNull to ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_VWM_CallflowRow : global::System.Data.DataRow {
            /// <summary>
            /// The owning callflow table, cast in the constructor and used for every column lookup
            /// in this partial class.
            /// </summary>
            private global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_VWM_CallflowDataTable tabletblConfig_VWM_Callflow;
            
            /// <summary>
            /// Built from a DataRowBuilder. The cast of Table fails with InvalidCastException for a
            /// table of another type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_CallflowRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_Callflow = ((global::jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_VWM_CallflowDataTable)(this.Table));
            }
            
            /// <summary>
            /// Guid key unboxed without a guard. DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_Callflow.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. A DBNull Name throws StrongTypingException naming
            /// tblConfig_VWM_Callflow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Callflow.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblConfig_VWM_Callflow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes a bool with no guard. A DBNull Publish throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Publish {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Callflow.PublishColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.PublishColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Callflow.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. DBNull becomes StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Callflow.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_Callflow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime read, the same as CreatedOn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_Callflow.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read, the same as CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_Callflow.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_Callflow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Visible is guarded, so a DBNull cell throws StrongTypingException instead of reading
            /// as false. The getter can return only true or false, so an absent value can never be
            /// returned as a third state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Visible {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_VWM_Callflow.VisibleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Visible\' in table \'tblConfig_VWM_Callflow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.VisibleColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded Guid read. DBNull is rewrapped as StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Callflow.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_Callflow\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded Guid read, matching CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_Callflow.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_Callflow\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded bool read. DBNull in ExistsOnDisk throws StrongTypingException, and this
            /// getter never touches the file system.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnDisk {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_VWM_Callflow.ExistsOnDiskColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExistsOnDisk\' in table \'tblConfig_VWM_Callflow\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.ExistsOnDiskColumn] = value;
                }
            }
            
            /// <summary>
            /// Type is stored as a plain int and returned unchanged, with no mapping or range
            /// check. A DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Type {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_Callflow.TypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.TypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded bool read. DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableValidationRule {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Callflow.EnableValidationRuleColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.EnableValidationRuleColumn] = value;
                }
            }
            
            /// <summary>
            /// ReadOnly is just a bool cell value. Setting it only writes that cell and does not
            /// make the row or its columns read-only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReadOnly {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Callflow.ReadOnlyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Callflow.ReadOnlyColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
