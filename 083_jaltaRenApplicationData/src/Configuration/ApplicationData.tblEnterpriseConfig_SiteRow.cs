/*
 * Exposes one row of the tblEnterpriseConfig_Site table through typed members built on
 * System.Data.DataRow, so callers can read and write columns and walk related rows without string
 * keys or casts. Column properties and the Is...Null/Set...Null pairs all go through the DataRow
 * indexer or IsNull. They use DataColumn objects taken from the row's table object
 * tabletblEnterpriseConfig_Site. Parent and child rows are reached through DataRelation objects
 * looked up by name in the table's ParentRelations and ChildRelations collections. For nullable
 * columns, test Is...Null before reading the typed property, because several getters throw on
 * DBNull.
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
        public partial class tblEnterpriseConfig_SiteRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Returns CreatedBy as a string. A DBNull in the column cannot be cast to string, so
            /// the getter turns the resulting InvalidCastException into a StrongTypingException
            /// that names the column and the table. Test IsCreatedByNull first, and clear the value
            /// with SetCreatedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        // The indexer yields the Default version: the proposed value while an edit
                        // is open, otherwise the current one. On a deleted row it throws
                        // DeletedRowInaccessibleException, which this catch does not handle.
                        return ((string)(this[this.tabletblEnterpriseConfig_Site.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Every InvalidCastException from the cast lands here and is reported as
                        // DBNull, whatever its cause; the original exception is kept as the inner
                        // exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Site\' is DBNull.", e);
                    }
                }
                set {
                    // Outside BeginEdit/EndEdit the assignment takes effect at once and raises the
                    // table's column- and row-change events. Inside an edit it stays a proposed
                    // value until EndEdit, when constraints are checked.
                    this[this.tabletblEnterpriseConfig_Site.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Unlike the string and Guid properties, this getter has no try/catch. A DBNull in
            /// ModifiedOn therefore surfaces as a plain InvalidCastException from the unboxing
            /// cast, not as a StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    // Unboxing needs the stored object to be exactly a boxed DateTime; any other
                    // stored type also fails with InvalidCastException.
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Site.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Follows the same pattern as CreatedBy, for the ModifiedBy column. IsModifiedByNull
            /// and SetModifiedByNull cover the DBNull case that this getter rejects with
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Site\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Guid is a value type, so an empty column cannot come back as null. For example, on a
            /// row whose CreatedByClientId holds DBNull, IsCreatedByClientIdNull() returns true,
            /// while reading this property throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The two literals are joined at compile time into a single message.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Site\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Mirrors CreatedByClientId for the ModifiedByClientId column. Check
            /// IsModifiedByClientIdNull before reading when the column may hold DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Site\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads the bool by direct unboxing with no DBNull handling, so a DBNull or a non-bool
            /// stored value reaches the caller as InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableCCCChat {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn] = value;
                }
            }
            
            /// <summary>
            /// Holds a Guid value, and an unset value is stored as DBNull, which makes this getter
            /// throw StrongTypingException. Guard reads with IsFKCallbackSettingsNull and clear the
            /// value with SetFKCallbackSettingsNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallbackSettings {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCallbackSettings\' in table \'tblEnterpriseConfig_Site\' is DBN" +
                                "ull.", e);
                    }
                }
                // Stores the Guid directly in the column. Any constraint defined on the column is
                // checked when the change is committed, not by this setter.
                set {
                    this[this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn] = value;
                }
            }
            
            /// <summary>
            /// Uses the same Guid pattern for FKDefaultServer: DBNull is reported as
            /// StrongTypingException, and IsFKDefaultServerNull is the test that does not throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKDefaultServer {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKDefaultServer\' in table \'tblEnterpriseConfig_Site\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn] = value;
                }
            }
            
            /// <summary>
            /// Only DBNull is told apart from a stored value. Any string held in
            /// VWMDefaultDestination is returned unchanged, whatever its length.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string VWMDefaultDestination {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VWMDefaultDestination\' in table \'tblEnterpriseConfig_Site\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads the value as int by unboxing, so the stored object must be a boxed Int32.
            /// DBNull throws InvalidCastException directly, without the StrongTypingException
            /// wrapping used by the Guid and string properties, and no range check is made.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int VWMDefaultDestinationType {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationTypeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Like EnableCCCChat, reads the bool by unboxing and lets an InvalidCastException
            /// escape when the column holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAgentGreetingEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Site.IsAgentGreetingEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.IsAgentGreetingEnabledColumn] = value;
                }
            }
            
            /// <summary>
            /// Despite its Set prefix, this is a bool property over a column, not one of the
            /// Set...Null methods. It reads and writes the same way as EnableCCCChat.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SetReasonCodeInCollaboration {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Site.SetReasonCodeInCollaborationColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.SetReasonCodeInCollaborationColumn] = value;
                }
            }
            
            /// <summary>
            /// A plain int round trip: assigning 5 stores a boxed 5, and reading then returns 5.
            /// Nothing here limits the value, so zero and negative numbers pass through.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int VWMLicense {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Site.VWMLicenseColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.VWMLicenseColumn] = value;
                }
            }
            
            /// <summary>
            /// Another unchecked int column whose value is stored and returned unchanged. Any limit
            /// on it must be enforced by callers or by a constraint on the column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DaysBeforeResolvingCasesWaitingForCustomerInput {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn] = value;
                }
            }
            
            /// <summary>
            /// Same unchecked int pattern; reading a DBNull value throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DaysBeforeClosingResolvedCases {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Site.DaysBeforeClosingResolvedCasesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.DaysBeforeClosingResolvedCasesColumn] = value;
                }
            }
            
            /// <summary>
            /// Same int pattern: a stored 0 reads back as 0, with no special handling of zero or of
            /// negative values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxDaysToSearchBackForReusableOpenCase {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Site.MaxDaysToSearchBackForReusableOpenCaseColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.MaxDaysToSearchBackForReusableOpenCaseColumn] = value;
                }
            }
            
            /// <summary>
            /// GetParentRow follows the named relation from this row's key columns to the matching
            /// row of the parent table, returns null when none matches, and the result is cast to
            /// the typed row class. The setter calls SetParentRow, which copies the parent's key
            /// values into this row's foreign key columns; a null argument sets those columns to
            /// DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_ComputerRow tblEnterprise_ComputerRow {
                get {
                    // The relation is looked up by name on every access, and unlike in the
                    // Get...Rows methods, the result of the lookup is not checked for null before
                    // use.
                    return ((tblEnterprise_ComputerRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint"])));
                }
                set {
                    // SetParentRow throws if the row passed in does not belong to the relation's
                    // parent table.
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// The relation name is split into two literals that join at compile time into one key;
            /// the getter and the setter must keep the same joined name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallbackGlobalPropertiesRow tblConfig_VWM_CallbackGlobalPropertiesRow {
                get {
                    return ((tblConfig_VWM_CallbackGlobalPropertiesRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constrai" +
                            "nt"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constrai" +
                            "nt"]);
                }
            }
            
            /// <summary>
            /// tblEnterpriseConfig_Node appears on both sides of the link. This property follows
            /// the Node-to-Site relation to one parent Node row, while
            /// GettblEnterpriseConfig_NodeRows follows the separately named Site-to-Node relation
            /// to child Node rows, so the two can return unrelated rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// tblEnterpriseConfig_Enterprise is linked both ways too: this property uses the
            /// Enterprise-to-Site relation, while GettblEnterpriseConfig_EnterpriseRows uses the
            /// Site-to-Enterprise relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow tblEnterpriseConfig_EnterpriseRow {
                get {
                    return ((tblEnterpriseConfig_EnterpriseRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// DataRow.IsNull tests the Default version of the column against DBNull. It returns
            /// true only for DBNull and false for any stored value, and on a deleted row it throws,
            /// as the indexer does.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeToClockAgainstNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeToClockAgainstNull() {
                // Convert.DBNull is DBNull.Value. The assignment goes through the indexer, so it
                // raises the usual change events and is rejected if the column does not allow
                // DBNull.
                this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks and clears FKLanguage in the same way as the FKNodeToClockAgainst pair above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKLanguageNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKLanguageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKLanguageNull() {
                this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Works the same way for FKSmtpServer: IsNull for the test, DBNull through the indexer
            /// to clear.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSmtpServerNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSmtpServerNull() {
                this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the CreatedBy getter: whenever this returns true, reading CreatedBy throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedByColumn);
            }
            
            /// <summary>
            /// Clears CreatedBy to DBNull, leaving the state that IsCreatedByNull reports as true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Site.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard-and-clear pair for ModifiedBy, matching the CreatedBy pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// For a Guid column, this pair is the only way to express "no value", since the typed
            /// property can neither return nor accept null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Same guard-and-clear pair for ModifiedByClientId, protecting the getter that throws
            /// StrongTypingException on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards FKCallbackSettings: after SetFKCallbackSettingsNull it returns true until a
            /// Guid is assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCallbackSettingsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCallbackSettingsNull() {
                this[this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Same guard-and-clear pair for FKDefaultServer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKDefaultServerNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKDefaultServerNull() {
                this[this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard-and-clear pair for VWMDefaultDestination. A cleared value reads as DBNull,
            /// which is different from any stored string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVWMDefaultDestinationNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVWMDefaultDestinationNull() {
                this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Looks up the named child relation on this row's table and returns a new empty array
            /// when it is not there. Otherwise GetChildRows collects the child table's rows whose
            /// foreign key values match this row's key, using the Default row version.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_WorkLoadRow[] GettblConfig_WorkLoadRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_WorkLoad_fk_constraint"] == null)) {
                    return new tblConfig_WorkLoadRow[0];
                }
                else {
                    // The cast succeeds only if the array built by GetChildRows has element type
                    // tblConfig_WorkLoadRow at run time; an array of plain DataRow would throw
                    // InvalidCastException.
                    return ((tblConfig_WorkLoadRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_WorkLoad_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// The same lookup-then-collect pattern. Because the relation comes from this row's own
            /// ChildRelations, its parent table is this row's table, which GetChildRows requires.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_ConditionBranchesRow[] GettblConfig_VWM_ConditionBranchesRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_ConditionBranches_fk_constraint"] == null)) {
                    return new tblConfig_VWM_ConditionBranchesRow[0];
                }
                else {
                    return ((tblConfig_VWM_ConditionBranchesRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_ConditionBranches_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// A site with no matching holiday rows gets a zero-length array from GetChildRows, so
            /// in both branches callers can loop without a null check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_HolidayRow[] GettblCCS_HolidayRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblCCS_Holiday_fk_constraint"] == null)) {
                    return new tblCCS_HolidayRow[0];
                }
                else {
                    return ((tblCCS_HolidayRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblCCS_Holiday_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Each call builds a new array. Adding or removing elements in it does not change the
            /// table, but the elements are the live rows, so editing one of them edits the table
            /// data.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SongRow[] GettblConfig_SongRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Song_fk_constraint"] == null)) {
                    return new tblConfig_SongRow[0];
                }
                else {
                    return ((tblConfig_SongRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Song_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// The relation name is looked up twice per call, once for the null test and once for
            /// GetChildRows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListRow[] GettblConfig_PlayListRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_PlayList_fk_constraint"] == null)) {
                    return new tblConfig_PlayListRow[0];
                }
                else {
                    return ((tblConfig_PlayListRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_PlayList_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Returns the tblConfig_VWM_Variables child rows of this row, or an empty array when
            /// the relation is not defined on the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_VariablesRow[] GettblConfig_VWM_VariablesRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Variables_fk_constraint"] == null)) {
                    return new tblConfig_VWM_VariablesRow[0];
                }
                else {
                    return ((tblConfig_VWM_VariablesRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Variables_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Same pattern for tblConfig_VWM_Rules_Variables. Its relation name differs from the
            /// previous one only in the table part, so the two strings must not be swapped.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_Rules_VariablesRow[] GettblConfig_VWM_Rules_VariablesRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_Variables_fk_constraint"] == null)) {
                    return new tblConfig_VWM_Rules_VariablesRow[0];
                }
                else {
                    return ((tblConfig_VWM_Rules_VariablesRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_Variables_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Returns the tblConfig_VWM_Rules child rows; the empty case allocates a fresh
            /// zero-length array on each call.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_RulesRow[] GettblConfig_VWM_RulesRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_fk_constraint"] == null)) {
                    return new tblConfig_VWM_RulesRow[0];
                }
                else {
                    return ((tblConfig_VWM_RulesRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Same lookup-then-collect pattern for tblConfig_VWM_Prompts rows, cast to the typed
            /// array.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow[] GettblConfig_VWM_PromptsRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint"] == null)) {
                    return new tblConfig_VWM_PromptsRow[0];
                }
                else {
                    return ((tblConfig_VWM_PromptsRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Returns the tblConfig_ContactGroup rows whose foreign key matches this row, or an
            /// empty array when the relation is absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ContactGroupRow[] GettblConfig_ContactGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint"] == null)) {
                    return new tblConfig_ContactGroupRow[0];
                }
                else {
                    return ((tblConfig_ContactGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AccountCodeGroupRow[] GettblConfig_AccountCodeGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AccountCodeGroup_fk_constraint"] == null)) {
                    return new tblConfig_AccountCodeGroupRow[0];
                }
                else {
                    return ((tblConfig_AccountCodeGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AccountCodeGroup_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// The child table's name also starts with tblEnterpriseConfig_Site, but it is a
            /// separate table reached through its own named relation, not this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Site_TTSVoiceRow[] GettblEnterpriseConfig_Site_TTSVoiceRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_TTSVoice_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Site_TTSVoiceRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Site_TTSVoiceRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_TTSVoice_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Same pattern for the tblEnterpriseConfig_Site_Speech child table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Site_SpeechRow[] GettblEnterpriseConfig_Site_SpeechRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Speech_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Site_SpeechRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Site_SpeechRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Speech_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Same pattern for the tblEnterpriseConfig_Site_Priority child table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Site_PriorityRow[] GettblEnterpriseConfig_Site_PriorityRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Site_PriorityRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Site_PriorityRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// The child direction of the Site-Node link. It uses the
            /// tblEnterpriseConfig_Site_tblEnterpriseConfig_Node relation, not the relation behind
            /// the tblEnterpriseConfig_NodeRow property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// The child direction of the Site-Enterprise link, separate from the relation behind
            /// the tblEnterpriseConfig_EnterpriseRow property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow[] GettblEnterpriseConfig_EnterpriseRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_EnterpriseRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_EnterpriseRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Returns the tblConfig_DNDReasonCode child rows, or an empty array when the relation
            /// is absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DNDReasonCodeRow[] GettblConfig_DNDReasonCodeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint"] == null)) {
                    return new tblConfig_DNDReasonCodeRow[0];
                }
                else {
                    return ((tblConfig_DNDReasonCodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupRow[] GettblConfig_TrunkGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_TrunkGroup_fk_constraint"] == null)) {
                    return new tblConfig_TrunkGroupRow[0];
                }
                else {
                    return ((tblConfig_TrunkGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_TrunkGroup_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// tblConfig_Trunk and tblConfig_TrunkGroup each have their own relation to this table,
            /// so each accessor returns only rows linked directly to this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkRow[] GettblConfig_TrunkRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Trunk_fk_constraint"] == null)) {
                    return new tblConfig_TrunkRow[0];
                }
                else {
                    return ((tblConfig_TrunkRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Trunk_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TeamRow[] GettblConfig_TeamRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Team_fk_constraint"] == null)) {
                    return new tblConfig_TeamRow[0];
                }
                else {
                    return ((tblConfig_TeamRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Team_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Same pattern for tblConfig_Schedule rows; no ordering is applied to the returned
            /// array.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ScheduleRow[] GettblConfig_ScheduleRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Schedule_fk_constraint"] == null)) {
                    return new tblConfig_ScheduleRow[0];
                }
                else {
                    return ((tblConfig_ScheduleRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Schedule_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueGroupRow[] GettblConfig_QueueGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_QueueGroup_fk_constraint"] == null)) {
                    return new tblConfig_QueueGroupRow[0];
                }
                else {
                    return ((tblConfig_QueueGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_QueueGroup_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Same lookup-then-collect pattern for tblConfig_QueueControlPlan rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlanRow[] GettblConfig_QueueControlPlanRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_QueueControlPlan_fk_constraint"] == null)) {
                    return new tblConfig_QueueControlPlanRow[0];
                }
                else {
                    return ((tblConfig_QueueControlPlanRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_QueueControlPlan_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_MakeBusyReasonCodeRow[] GettblConfig_MakeBusyReasonCodeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint"] == null)) {
                    return new tblConfig_MakeBusyReasonCodeRow[0];
                }
                else {
                    return ((tblConfig_MakeBusyReasonCodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Same pattern for tblConfig_ExtensionGroup rows, with the same empty-array fallback.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionGroupRow[] GettblConfig_ExtensionGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ExtensionGroup_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionGroupRow[0];
                }
                else {
                    return ((tblConfig_ExtensionGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ExtensionGroup_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeGroupRow[] GettblConfig_EmployeeGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_EmployeeGroup_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeGroupRow[0];
                }
                else {
                    return ((tblConfig_EmployeeGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_EmployeeGroup_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DNISGroupRow[] GettblConfig_DNISGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_DNISGroup_fk_constraint"] == null)) {
                    return new tblConfig_DNISGroupRow[0];
                }
                else {
                    return ((tblConfig_DNISGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_DNISGroup_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// The last child accessor follows the same rule: an empty array when the relation is
            /// absent, otherwise the matching tblConfig_ANI rows cast to the typed array.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ANIRow[] GettblConfig_ANIRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ANI_fk_constraint"] == null)) {
                    return new tblConfig_ANIRow[0];
                }
                else {
                    return ((tblConfig_ANIRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ANI_fk_constraint"])));
                }
            }
        }
    }
}

#pragma warning restore 1591
