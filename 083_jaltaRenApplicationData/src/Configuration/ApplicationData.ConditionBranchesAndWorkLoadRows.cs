/*
 * Defines typed row classes for a configuration data set: the tail of the application-settings
 * row, plus rows for condition branches, callflow–subroutine membership and workloads. Each row
 * class works the same way. It is built from a DataRowBuilder and caches its owning typed table,
 * then reaches every value through that table's column objects via the DataRow indexer. Columns
 * that allow DBNull wrap their cast so a null read fails with StrongTypingException, and they come
 * with paired Is…Null / Set…Null helpers. Parent-row properties follow named foreign-key relations
 * in the table's ParentRelations collection to reach site, subroutine and callflow rows.
 */
namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class ApplicationConfigurationSettingsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Guid of the client that created the settings row; the column can hold DBNull, so
            /// call IsCreatedByClientIdNull before reading if the value may be absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    // Unboxing DBNull.Value to Guid throws InvalidCastException, so the cast is
                    // guarded here and the failure is turned into a clearer exception below.
                    try {
                        return ((global::System.Guid)(this[this.tableApplicationConfigurationSettings.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Rethrows as StrongTypingException and keeps the original cast failure as
                        // the inner exception. Any InvalidCastException is reported as DBNull,
                        // even though a value of another boxed type would fail the same way.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'ApplicationConfigurationSettings\' is DBNull.", e);
                    }
                }
                // Writes through the DataRow indexer, so the column's type check, constraints and
                // row change tracking all apply; an attached unchanged row becomes Modified.
                set {
                    this[this.tableApplicationConfigurationSettings.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Same pattern as CreatedByClientId: a nullable Guid column whose getter throws
            /// StrongTypingException when the stored value is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        // Direct unbox of the stored object; reaches the catch below whenever the
                        // cell holds DBNull.
                        return ((global::System.Guid)(this[this.tableApplicationConfigurationSettings.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'ApplicationConfigurationSettings\' is DBNull.", e);
                    }
                }
                // Assigning a Guid here stores a real value; to clear it use
                // SetModifiedByClientIdNull, because a Guid property cannot carry null.
                set {
                    this[this.tableApplicationConfigurationSettings.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when the Application cell holds DBNull; DataRow.IsNull checks the
            /// current value of the given column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApplicationNull() {
                return this.IsNull(this.tableApplicationConfigurationSettings.ApplicationColumn);
            }
            
            /// <summary>
            /// Clears Application by storing Convert.DBNull, the same object as DBNull.Value, so
            /// IsApplicationNull reports true afterwards.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApplicationNull() {
                this[this.tableApplicationConfigurationSettings.ApplicationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SectionGroup, read through the same cached table reference as every
            /// other accessor in this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSectionGroupNull() {
                return this.IsNull(this.tableApplicationConfigurationSettings.SectionGroupColumn);
            }
            
            /// <summary>
            /// Puts DBNull into SectionGroup; any getter that casts this column would then throw
            /// until a value is written back.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSectionGroupNull() {
                this[this.tableApplicationConfigurationSettings.SectionGroupColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for Name; check it before reading a typed Name value that may be unset.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableApplicationConfigurationSettings.NameColumn);
            }
            
            /// <summary>
            /// Resets Name to DBNull through the indexer, so change tracking records the edit like
            /// any other assignment.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableApplicationConfigurationSettings.NameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableApplicationConfigurationSettings.ValueColumn);
            }
            
            /// <summary>
            /// Stores DBNull into Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableApplicationConfigurationSettings.ValueColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for Description.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableApplicationConfigurationSettings.DescriptionColumn);
            }
            
            /// <summary>
            /// Stores DBNull into Description.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableApplicationConfigurationSettings.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tableApplicationConfigurationSettings.CreatedByColumn);
            }
            
            /// <summary>
            /// Stores DBNull into CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tableApplicationConfigurationSettings.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tableApplicationConfigurationSettings.ModifiedByColumn);
            }
            
            /// <summary>
            /// Stores DBNull into ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tableApplicationConfigurationSettings.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the CreatedByClientId getter: when this returns true, reading the property
            /// throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tableApplicationConfigurationSettings.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// The only way to blank CreatedByClientId, since the property setter accepts only a
            /// non-null Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tableApplicationConfigurationSettings.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the ModifiedByClientId getter above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tableApplicationConfigurationSettings.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Blanks ModifiedByClientId; for example, a row with a stored Guid followed by this
            /// call makes IsModifiedByClientIdNull return true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tableApplicationConfigurationSettings.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_VWM_ConditionBranchesRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed view of this.Table, cached once so each accessor can reach its DataColumn
            /// objects without casting the table again.
            /// </summary>
            private tblConfig_VWM_ConditionBranchesDataTable tabletblConfig_VWM_ConditionBranches;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_ConditionBranchesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The builder is supplied by the owning table when it creates rows, so this cast
                // holds as long as rows come from a tblConfig_VWM_ConditionBranchesDataTable; rows
                // are obtained from that table rather than built directly.
                this.tabletblConfig_VWM_ConditionBranches = ((tblConfig_VWM_ConditionBranchesDataTable)(this.Table));
            }
            
            /// <summary>
            /// Primary key of the branch. There is no try/catch, so a DBNull here would surface as
            /// a raw InvalidCastException instead of StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_ConditionBranches.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Read without a DBNull guard, unlike BranchSystemName; a DBNull cell makes the string
            /// cast throw InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConditionFriendlyName {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_ConditionBranches.ConditionFriendlyNameColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.ConditionFriendlyNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Same unguarded string read as ConditionFriendlyName, with no Is/Set null helpers for
            /// this column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BranchFriendlyName {
                get {
                    return ((string)(this[this.tabletblConfig_VWM_ConditionBranches.BranchFriendlyNameColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.BranchFriendlyNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable text column: read it only after IsBranchSystemNameNull returns false, or
            /// catch StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BranchSystemName {
                get {
                    try {
                        // Casting DBNull.Value to string throws InvalidCastException, which the
                        // catch below converts.
                        return ((string)(this[this.tabletblConfig_VWM_ConditionBranches.BranchSystemNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BranchSystemName\' in table \'tblConfig_VWM_ConditionBranches\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.BranchSystemNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Foreign-key value toward a callflow. Because it may be DBNull, the parent lookup
            /// through tblConfig_VWM_CallflowRow is the form that tolerates an unset key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ConditionBranches.FKCallflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Example: for a branch attached only to a subroutine, FKCallflow holds
                        // DBNull and this getter throws, while IsFKCallflowNull returns true.
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCallflow\' in table \'tblConfig_VWM_ConditionBranches\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.FKCallflowColumn] = value;
                }
            }
            
            /// <summary>
            /// Foreign-key value toward a subroutine, nullable in the same way as FKCallflow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSubroutine {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ConditionBranches.FKSubroutineColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Same conversion of a failed unbox into StrongTypingException, naming
                        // this column and table in the message.
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSubroutine\' in table \'tblConfig_VWM_ConditionBranches\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.FKSubroutineColumn] = value;
                }
            }
            
            /// <summary>
            /// Creation timestamp, cast directly; a DBNull cell throws InvalidCastException, since
            /// this column has no null helpers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_ConditionBranches.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Creator name; nullable, so pair reads with IsCreatedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_ConditionBranches.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message names the column and table to help locate which cell was
                        // DBNull.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_ConditionBranches\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Last-modified timestamp, read with a direct unchecked cast like CreatedOn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_ConditionBranches.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Name of the last modifier; nullable, guarded by IsModifiedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_ConditionBranches.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_ConditionBranches\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable Guid of the creating client, handled the same way as the matching property
            /// on the settings row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ConditionBranches.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_ConditionBranch" +
                                "es\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable Guid of the modifying client; assigning clears any earlier DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ConditionBranches.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_ConditionBranch" +
                                "es\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Integer condition kind, unboxed directly to int. Only a boxed Int32 unboxes here, so
            /// a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ConditionType {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_ConditionBranches.ConditionTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.ConditionTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable system name of the condition; check IsConditionSystemNameNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConditionSystemName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_ConditionBranches.ConditionSystemNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConditionSystemName\' in table \'tblConfig_VWM_ConditionBran" +
                                "ches\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.ConditionSystemNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Foreign-key value toward a site row; nullable, and it backs the
            /// tblEnterpriseConfig_SiteRow navigation below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_ConditionBranches.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_VWM_ConditionBranches\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_ConditionBranches.FKSiteColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates to the site row through the relation named in the indexer; the string must
            /// match the relation's name exactly, or the lookup finds nothing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    // GetParentRow matches this row's foreign-key values against the parent table
                    // and returns null when no parent row matches, for example when FKSite is
                    // DBNull.
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_VWM_ConditionBranches_fk_constraint"])));
                }
                set {
                    // SetParentRow copies the parent's key values into this row's foreign-key
                    // columns, so assigning a site row updates FKSite.
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_VWM_ConditionBranches_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Subroutine parent through its named relation; tied to the FKSubroutine column in the
            /// same way the site property is tied to FKSite.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_SubroutineRow tblConfig_VWM_SubroutineRow {
                get {
                    // Returns null when FKSubroutine matches no subroutine row in the data set.
                    return ((tblConfig_VWM_SubroutineRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_ConditionBranches_fk_constraint"])));
                }
                set {
                    // Setting this rewrites this row's subroutine key columns from the given
                    // parent row.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_ConditionBranches_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Callflow parent through its named relation, paired with the FKCallflow column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallflowRow tblConfig_VWM_CallflowRow {
                get {
                    // Returns null when no callflow row in the related table carries this row's
                    // key.
                    return ((tblConfig_VWM_CallflowRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_VWM_ConditionBranches_fk_constraint"])));
                }
                set {
                    // Assigning a callflow row stores its key into this row through the relation's
                    // child columns.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_VWM_ConditionBranches_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Returns true when BranchSystemName is DBNull, the case in which the property getter
            /// would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBranchSystemNameNull() {
                return this.IsNull(this.tabletblConfig_VWM_ConditionBranches.BranchSystemNameColumn);
            }
            
            /// <summary>
            /// Clears BranchSystemName to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBranchSystemNameNull() {
                this[this.tabletblConfig_VWM_ConditionBranches.BranchSystemNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when no callflow key is set, in which case tblConfig_VWM_CallflowRow
            /// also yields no parent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCallflowNull() {
                return this.IsNull(this.tabletblConfig_VWM_ConditionBranches.FKCallflowColumn);
            }
            
            /// <summary>
            /// Clears the callflow key, which detaches this branch from any callflow row reached
            /// through the relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCallflowNull() {
                this[this.tabletblConfig_VWM_ConditionBranches.FKCallflowColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the subroutine key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSubroutineNull() {
                return this.IsNull(this.tabletblConfig_VWM_ConditionBranches.FKSubroutineColumn);
            }
            
            /// <summary>
            /// Clears the subroutine key to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSubroutineNull() {
                this[this.tabletblConfig_VWM_ConditionBranches.FKSubroutineColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for CreatedBy on the branch row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_ConditionBranches.CreatedByColumn);
            }
            
            /// <summary>
            /// Stores DBNull into CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_ConditionBranches.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_ConditionBranches.ModifiedByColumn);
            }
            
            /// <summary>
            /// Stores DBNull into ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_ConditionBranches.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test guarding the CreatedByClientId getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_ConditionBranches.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull into CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_ConditionBranches.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test guarding the ModifiedByClientId getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_ConditionBranches.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull into ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_ConditionBranches.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test guarding the ConditionSystemName getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConditionSystemNameNull() {
                return this.IsNull(this.tabletblConfig_VWM_ConditionBranches.ConditionSystemNameColumn);
            }
            
            /// <summary>
            /// Stores DBNull into ConditionSystemName.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConditionSystemNameNull() {
                this[this.tabletblConfig_VWM_ConditionBranches.ConditionSystemNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when the row has no site key; the site navigation property then gives
            /// no parent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_VWM_ConditionBranches.FKSiteColumn);
            }
            
            /// <summary>
            /// Clears the site key, detaching the branch from its site row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_VWM_ConditionBranches.FKSiteColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_VWM_CallflowSubroutineMembersRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed view of the owning membership table, set once in the constructor and used by
            /// every accessor.
            /// </summary>
            private tblConfig_VWM_CallflowSubroutineMembersDataTable tabletblConfig_VWM_CallflowSubroutineMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_CallflowSubroutineMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast relies on rows being created by a
                // tblConfig_VWM_CallflowSubroutineMembersDataTable, which supplies the builder.
                this.tabletblConfig_VWM_CallflowSubroutineMembers = ((tblConfig_VWM_CallflowSubroutineMembersDataTable)(this.Table));
            }
            
            /// <summary>
            /// Callflow side of the membership link. Unlike the branch row, this key is read with
            /// an unguarded cast and has no null helpers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallflow {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallflowSubroutineMembers.FKCallflowColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallflowSubroutineMembers.FKCallflowColumn] = value;
                }
            }
            
            /// <summary>
            /// Subroutine side of the membership link, also read without a DBNull guard, so each
            /// membership row is expected to name both ends.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSubroutine {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallflowSubroutineMembers.FKSubroutineColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallflowSubroutineMembers.FKSubroutineColumn] = value;
                }
            }
            
            /// <summary>
            /// Row's own key, distinct from the two foreign keys; a direct cast, so DBNull throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallflowSubroutineMembers.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallflowSubroutineMembers.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Creation timestamp, cast directly with no null handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_CallflowSubroutineMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallflowSubroutineMembers.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable creator name; IsCreatedByNull tells whether this getter would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_CallflowSubroutineMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Failed string cast reported as StrongTypingException that names this
                        // table.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_CallflowSubroutineMembers\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallflowSubroutineMembers.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Last-modified timestamp, cast directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_CallflowSubroutineMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallflowSubroutineMembers.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable modifier name, guarded by IsModifiedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_CallflowSubroutineMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_CallflowSubroutineMember" +
                                "s\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallflowSubroutineMembers.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable Guid of the creating client, converting DBNull reads into
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallflowSubroutineMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_CallflowSubrout" +
                                "ineMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallflowSubroutineMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable Guid of the modifying client, handled the same way.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallflowSubroutineMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_CallflowSubrout" +
                                "ineMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallflowSubroutineMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Resolves FKSubroutine to its subroutine row through the named relation, or returns
            /// null if no such row is loaded.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_SubroutineRow tblConfig_VWM_SubroutineRow {
                get {
                    // The relation is looked up by name on every access, so renaming the relation
                    // in the data set schema requires changing this string too.
                    return ((tblConfig_VWM_SubroutineRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"])));
                }
                set {
                    // Assigning a subroutine row overwrites FKSubroutine with that row's key
                    // through the relation.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Resolves FKCallflow to its callflow row; together with the subroutine property this
            /// lets one membership row reach both ends of the link.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallflowRow tblConfig_VWM_CallflowRow {
                get {
                    // Returns null when the callflow row with this key is not present in the
                    // parent table.
                    return ((tblConfig_VWM_CallflowRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"])));
                }
                set {
                    // Assigning a callflow row overwrites FKCallflow with that row's key.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Null test for CreatedBy on the membership row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_CallflowSubroutineMembers.CreatedByColumn);
            }
            
            /// <summary>
            /// Stores DBNull into CreatedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_CallflowSubroutineMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_CallflowSubroutineMembers.ModifiedByColumn);
            }
            
            /// <summary>
            /// Stores DBNull into ModifiedBy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_CallflowSubroutineMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test guarding the CreatedByClientId getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_CallflowSubroutineMembers.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull into CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_CallflowSubroutineMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test guarding the ModifiedByClientId getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_CallflowSubroutineMembers.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull into ModifiedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_CallflowSubroutineMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_WorkLoadRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed view of the owning workload table, cached for the column lookups below.
            /// </summary>
            private tblConfig_WorkLoadDataTable tabletblConfig_WorkLoad;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_WorkLoadRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Valid only for rows created by a tblConfig_WorkLoadDataTable, which supplies the
                // builder.
                this.tabletblConfig_WorkLoad = ((tblConfig_WorkLoadDataTable)(this.Table));
            }
            
            /// <summary>
            /// Workload key, cast directly with no DBNull guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_WorkLoad.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoad.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Workload name, read with an unguarded string cast, so a DBNull cell throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_WorkLoad.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoad.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable flag. Reading it while the cell is DBNull throws StrongTypingException
            /// rather than returning false, so a missing value is never silently read as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ApplyRuleToOutgoingVoiceCall {
                get {
                    try {
                        // Unboxing DBNull.Value to bool fails here and is converted by the catch
                        // below.
                        return ((bool)(this[this.tabletblConfig_WorkLoad.ApplyRuleToOutgoingVoiceCallColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ApplyRuleToOutgoingVoiceCall\' in table \'tblConfig_WorkLoad\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WorkLoad.ApplyRuleToOutgoingVoiceCallColumn] = value;
                }
            }
            
            /// <summary>
            /// Creation timestamp, cast directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_WorkLoad.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoad.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Creator name, wrapped so a DBNull read throws StrongTypingException. This class
            /// offers no IsCreatedByNull, so callers can test with IsNull on the column instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_WorkLoad.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_WorkLoad\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WorkLoad.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Last-modified timestamp, cast directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_WorkLoad.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoad.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Modifier name, read with the same DBNull-to-StrongTypingException conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_WorkLoad.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_WorkLoad\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WorkLoad.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Guid of the creating client; a DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_WorkLoad.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_WorkLoad\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WorkLoad.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Guid of the modifying client, handled like CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_WorkLoad.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_WorkLoad\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WorkLoad.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Default-workload flag, unboxed directly to bool, so only a stored bool reads cleanly
            /// and DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefault {
                get {
                    return ((bool)(this[this.tabletblConfig_WorkLoad.IsDefaultColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoad.IsDefaultColumn] = value;
                }
            }
        }
    }
}
