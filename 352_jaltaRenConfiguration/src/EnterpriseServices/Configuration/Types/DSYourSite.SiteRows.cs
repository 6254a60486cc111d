/*
 * Provides typed access to rows of the site configuration table and its priority child table
 * within the DSYourSite dataset, as partial row classes whose other members are declared
 * elsewhere. Each property reads or writes one column through the row's cached table field, so a
 * value goes from the caller through the DataRow indexer and back, unboxed to the column's type.
 * Parent properties and child getters each look up a relation by its exact name in the table's
 * relation collections and hand it to GetParentRow, SetParentRow or GetChildRows. Paired Is…Null
 * and Set…Null methods test for and store DBNull in nullable columns. All row state lives in the
 * DataRow and its table, so the relation names here must match the names the dataset schema gives
 * its relations.
 */
#region us using cultures standard stuff

using System;
using System.Data;
using us = System.Globalization.CultureInfo;
using cs = System.Linq;
#endregion

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    #region DataBasesDataSetSchema
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : DataSet {
        public partial class tblEnterpriseConfig_SiteRow : DataRow {
            
            /// <summary>
            /// Reads the column by unboxing the stored object straight to int; if the cell holds
            /// DBNull the cast throws a plain InvalidCastException, not the StrongTypingException
            /// the priority row's guarded getters raise, so callers must not rely on a friendly
            /// message here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DaysBeforeResolvingCasesWaitingForCustomerInput {
                get {
                    // The column object comes from the row's typed table field rather than a name
                    // lookup, so the index resolves in one step; a stored 3 comes back as the int
                    // 3.
                    return ((int)(this[this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn]));
                }
                // Assigning through the DataRow indexer boxes the int and raises the table's
                // column-change events, and it throws if the column is read-only or the new value
                // breaks a constraint of the table.
                set {
                    this[this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn] = value;
                }
            }
            
            /// <summary>
            /// Same unguarded int pattern as the property above: a DBNull cell makes the getter
            /// throw InvalidCastException.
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
            /// Another unguarded int column; a stored value such as 30 comes back as 30, and DBNull
            /// throws on the cast.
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
            /// Navigates from this site row to its parent row through the relation whose name is
            /// given as a string literal; a typo in that name would make the lookup miss the
            /// relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow tblEnterpriseConfig_EnterpriseRow {
                get {
                    // GetParentRow returns null when no parent row has a key matching this row's
                    // foreign-key value, and casting that null to the typed row class leaves it
                    // null, so callers must check the result before use.
                    return ((tblEnterpriseConfig_EnterpriseRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"])));
                }
                set {
                    // SetParentRow copies the given parent's key values into this row's
                    // foreign-key columns, which is how the link is stored; the parent must belong
                    // to the same dataset as this row.
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Same parent-navigation pattern over the node relation; the result is null when no
            /// node row matches this row's key.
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
            /// Parent navigation over the callback-settings relation, following the same
            /// null-when-unmatched rule as the other parent properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallbackGlobalPropertiesRow tblConfig_VWM_CallbackGlobalPropertiesRow {
                get {
                    // The relation name is split over two string literals joined with +; the
                    // compiler joins them into one constant, so the lookup uses the full unbroken
                    // name.
                    return ((tblConfig_VWM_CallbackGlobalPropertiesRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constr" +
                            "aint"])));
                }
                set {
                    // The setter must use the same joined name as the getter, or the two would
                    // address different relations.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constr" +
                            "aint"]);
                }
            }
            
            /// <summary>
            /// Parent navigation to the computer row; as with the other parent properties, a
            /// missing match yields null rather than an exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_ComputerRow tblEnterprise_ComputerRow {
                get {
                    return ((tblEnterprise_ComputerRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Reports whether the column holds DBNull in the row's current version; call it before
            /// reading the column's typed value, because unboxing DBNull to a value type fails.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeToClockAgainstNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the column, which is how a nullable value is cleared, since a C#
            /// null cannot be assigned through a value-typed property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeToClockAgainstNull() {
                // Convert.DBNull is the DBNull.Value singleton, so this has the same effect as
                // assigning DBNull.Value directly.
                this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the language column, the first half of an Is/Set pair that works like
            /// the pair above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKLanguageNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKLanguageColumn);
            }
            
            /// <summary>
            /// Clears the language column to DBNull; a later IsFKLanguageNull call then returns
            /// true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKLanguageNull() {
                this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the SMTP server column, using the same IsNull check on the typed
            /// column object.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSmtpServerNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn);
            }
            
            /// <summary>
            /// Clears the SMTP server column; the table's events fire just as for any other
            /// assignment.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSmtpServerNull() {
                this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the creator column; any code reading the creator as a string should
            /// check this first to avoid a cast error.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedByColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the creator column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Site.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the modifier column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedByColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the modifier column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the creator client id column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the creator client id column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the modifier client id column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the modifier client id column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the callback settings foreign key; when it returns true, the callback
            /// parent property above yields null, because no parent key can match DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCallbackSettingsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn);
            }
            
            /// <summary>
            /// Clearing this foreign key detaches the row from its callback parent without touching
            /// the parent row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCallbackSettingsNull() {
                this[this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the default server column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKDefaultServerNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the default server column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKDefaultServerNull() {
                this[this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the default destination column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVWMDefaultDestinationNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the default destination column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVWMDefaultDestinationNull() {
                this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the child rows linked to this site through the named relation; every child
            /// getter below follows this shape and never returns null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AccountCodeRow[] GettblConfig_AccountCodeRows() {
                // The relation collection's string indexer gives null for an unknown name, so this
                // check turns a missing relation into an empty result instead of passing null to
                // GetChildRows.
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint"] == null)) {
                    // An empty array rather than null lets callers loop over the result without a
                    // null check; zero children and a missing relation look the same to them.
                    return new tblConfig_AccountCodeRow[0];
                }
                else {
                    // GetChildRows returns the rows whose foreign-key values equal this row's key;
                    // the cast to the typed array works only if the child table builds arrays of
                    // its own row type, and otherwise it throws InvalidCastException.
                    return ((tblConfig_AccountCodeRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the agent table linked to this site, or an empty array when the
            /// relation is absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the agent group table, found through the relation named in the literal
            /// below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint"] == null)) {
                    return new tblConfig_AgentGroupRow[0];
                }
                else {
                    return ((tblConfig_AgentGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the ANI table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ANIRow[] GettblConfig_ANIRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ANI_fk_constraint"] == null)) {
                    return new tblConfig_ANIRow[0];
                }
                else {
                    return ((tblConfig_ANIRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ANI_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the DNIS group table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DNISGroupRow[] GettblConfig_DNISGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_DNISGroup_fk_constraint"] == null)) {
                    return new tblConfig_DNISGroupRow[0];
                }
                else {
                    return ((tblConfig_DNISGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_DNISGroup_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the employee group table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeGroupRow[] GettblConfig_EmployeeGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_EmployeeGroup_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeGroupRow[0];
                }
                else {
                    return ((tblConfig_EmployeeGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_EmployeeGroup_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the extension group table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionGroupRow[] GettblConfig_ExtensionGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ExtensionGroup_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionGroupRow[0];
                }
                else {
                    return ((tblConfig_ExtensionGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ExtensionGroup_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the make-busy reason code table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_MakeBusyReasonCodeRow[] GettblConfig_MakeBusyReasonCodeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint"] == null)) {
                    return new tblConfig_MakeBusyReasonCodeRow[0];
                }
                else {
                    return ((tblConfig_MakeBusyReasonCodeRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the queue control plan table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlanRow[] GettblConfig_QueueControlPlanRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_QueueControlPlan_fk_constraint"] == null)) {
                    return new tblConfig_QueueControlPlanRow[0];
                }
                else {
                    return ((tblConfig_QueueControlPlanRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_QueueControlPlan_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the queue group table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueGroupRow[] GettblConfig_QueueGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_QueueGroup_fk_constraint"] == null)) {
                    return new tblConfig_QueueGroupRow[0];
                }
                else {
                    return ((tblConfig_QueueGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_QueueGroup_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the schedule table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ScheduleRow[] GettblConfig_ScheduleRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Schedule_fk_constraint"] == null)) {
                    return new tblConfig_ScheduleRow[0];
                }
                else {
                    return ((tblConfig_ScheduleRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Schedule_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the team table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TeamRow[] GettblConfig_TeamRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Team_fk_constraint"] == null)) {
                    return new tblConfig_TeamRow[0];
                }
                else {
                    return ((tblConfig_TeamRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Team_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the trunk table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkRow[] GettblConfig_TrunkRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Trunk_fk_constraint"] == null)) {
                    return new tblConfig_TrunkRow[0];
                }
                else {
                    return ((tblConfig_TrunkRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Trunk_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the trunk group table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupRow[] GettblConfig_TrunkGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_TrunkGroup_fk_constraint"] == null)) {
                    return new tblConfig_TrunkGroupRow[0];
                }
                else {
                    return ((tblConfig_TrunkGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_TrunkGroup_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the DND reason code table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DNDReasonCodeRow[] GettblConfig_DNDReasonCodeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint"] == null)) {
                    return new tblConfig_DNDReasonCodeRow[0];
                }
                else {
                    return ((tblConfig_DNDReasonCodeRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Here the site is the parent of enterprise rows through a relation distinct from the
            /// one the enterprise parent property uses, so the two directions name different
            /// relations and stay independent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow[] GettblEnterpriseConfig_EnterpriseRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_EnterpriseRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_EnterpriseRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Same reverse direction for node rows: this relation is separate from the node parent
            /// relation used by the parent property, so a node can be both parent and child of
            /// sites.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Returns the priority rows of the class declared below; their FKSite column holds the
            /// key that matches this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Site_PriorityRow[] GettblEnterpriseConfig_Site_PriorityRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Site_PriorityRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Site_PriorityRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the site speech table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Site_SpeechRow[] GettblEnterpriseConfig_Site_SpeechRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Speech_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Site_SpeechRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Site_SpeechRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Speech_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Child rows of the site text-to-speech voice table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Site_TTSVoiceRow[] GettblEnterpriseConfig_Site_TTSVoiceRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_TTSVoice_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Site_TTSVoiceRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Site_TTSVoiceRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_TTSVoice_fk_constraint"])));
                }
            }

            /// <summary>
            /// Child rows of the account code group table, following the same null-relation guard
            /// as the getters above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AccountCodeGroupRow[] GettblConfig_AccountCodeGroupRows()
            {
                // A relation name that does not match the schema leads here, so callers silently
                // get no rows rather than an error.
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AccountCodeGroup_fk_constraint"] == null))
                {
                    return new tblConfig_AccountCodeGroupRow[0];
                }
                else
                {
                    return ((tblConfig_AccountCodeGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AccountCodeGroup_fk_constraint"])));
                }
            }

            /// <summary>
            /// Child rows of the contact group table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ContactGroupRow[] GettblConfig_ContactGroupRows()
            {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint"] == null))
                {
                    return new tblConfig_ContactGroupRow[0];
                }
                else
                {
                    return ((tblConfig_ContactGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint"])));
                }
            }

            /// <summary>
            /// Child rows of the prompts table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_PromptsRow[] GettblConfig_VWM_PromptsRows()
            {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint"] == null))
                {
                    return new tblConfig_VWM_PromptsRow[0];
                }
                else
                {
                    return ((tblConfig_VWM_PromptsRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint"])));
                }
            }

            /// <summary>
            /// Child rows of the rules table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_RulesRow[] GettblConfig_VWM_RulesRows()
            {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_fk_constraint"] == null))
                {
                    return new tblConfig_VWM_RulesRow[0];
                }
                else
                {
                    return ((tblConfig_VWM_RulesRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_fk_constraint"])));
                }
            }

            /// <summary>
            /// Child rows of the rule variables table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_Rules_VariablesRow[] GettblConfig_VWM_Rules_VariablesRows()
            {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_Variables_fk_constraint"] == null))
                {
                    return new tblConfig_VWM_Rules_VariablesRow[0];
                }
                else
                {
                    return ((tblConfig_VWM_Rules_VariablesRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_Variables_fk_constraint"])));
                }
            }

            /// <summary>
            /// Child rows of the variables table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_VariablesRow[] GettblConfig_VWM_VariablesRows()
            {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Variables_fk_constraint"] == null))
                {
                    return new tblConfig_VWM_VariablesRow[0];
                }
                else
                {
                    return ((tblConfig_VWM_VariablesRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Variables_fk_constraint"])));
                }
            }

            /// <summary>
            /// Child rows of the play list table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListRow[] GettblConfig_PlayListRows()
            {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_PlayList_fk_constraint"] == null))
                {
                    return new tblConfig_PlayListRow[0];
                }
                else
                {
                    return ((tblConfig_PlayListRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_PlayList_fk_constraint"])));
                }
            }

            /// <summary>
            /// Child rows of the song table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SongRow[] GettblConfig_SongRows()
            {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Song_fk_constraint"] == null))
                {
                    return new tblConfig_SongRow[0];
                }
                else
                {
                    return ((tblConfig_SongRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Song_fk_constraint"])));
                }
            }

            /// <summary>
            /// Child rows of the holiday table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_HolidayRow[] GettblCCS_HolidayRows()
            {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblCCS_Holiday_fk_constraint"] == null))
                {
                    return new tblCCS_HolidayRow[0];
                }
                else
                {
                    return ((tblCCS_HolidayRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblCCS_Holiday_fk_constraint"])));
                }
            }

            /// <summary>
            /// Child rows of the condition branches table for this site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_ConditionBranchesRow[] GettblConfig_VWM_ConditionBranchesRows()
            {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_ConditionBranches_fk_constraint"] == null))
                {
                    return new tblConfig_VWM_ConditionBranchesRow[0];
                }
                else
                {
                    return ((tblConfig_VWM_ConditionBranchesRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_VWM_ConditionBranches_fk_constraint"])));
                }
            }

            /// <summary>
            /// Child rows of the workload table for this site, the last child getter of the site
            /// row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_WorkLoadRow[] GettblConfig_WorkLoadRows()
            {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_WorkLoad_fk_constraint"] == null))
                {
                    return new tblConfig_WorkLoadRow[0];
                }
                else
                {
                    return ((tblConfig_WorkLoadRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_WorkLoad_fk_constraint"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Site_PriorityRow : DataRow {
            
            /// <summary>
            /// Typed reference to the owning table, set once in the constructor so each property
            /// can reach its column objects without a name lookup.
            /// </summary>
            private tblEnterpriseConfig_Site_PriorityDataTable tabletblEnterpriseConfig_Site_Priority;
            
            /// <summary>
            /// Internal because a DataRowBuilder is only supplied by the table when it creates a
            /// row, so callers get rows from the table rather than constructing them here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Site_PriorityRow(DataRowBuilder rb) : 
                    base(rb) {
                // Caches this.Table cast to the typed table; the cast throws InvalidCastException
                // if the builder came from a table of another type, so each such row belongs to
                // this priority table.
                this.tabletblEnterpriseConfig_Site_Priority = ((tblEnterpriseConfig_Site_PriorityDataTable)(this.Table));
            }
            
            /// <summary>
            /// The foreign key to the site; the getter has no guard, so a DBNull value here throws
            /// InvalidCastException on the unboxing cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    return ((System.Guid)(this[this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn] = value;
                }
            }
            
            /// <summary>
            /// A nullable int column whose getter turns a failed cast into a StrongTypingException
            /// naming the column and table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority1MediaType {
                get {
                    // Unboxing DBNull to int throws InvalidCastException, which the catch below
                    // intercepts; a stored 2 simply comes back as 2.
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The original exception is passed as the inner exception, so its stack
                        // stays available while the message names the DBNull column.
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority1MediaType\' in table \'tblEnterpriseConfig_Site_Priori" +
                                "ty\' is DBNull.", e);
                    }
                }
                // The setter needs no guard; DBNull is stored only through the indexer directly.
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded getter as Priority1MediaType, for the second priority slot.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority2MediaType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority2MediaType\' in table \'tblEnterpriseConfig_Site_Priori" +
                                "ty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded getter for the third priority slot.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority3MediaType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority3MediaType\' in table \'tblEnterpriseConfig_Site_Priori" +
                                "ty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded getter for the fourth priority slot.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority4MediaType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority4MediaType\' in table \'tblEnterpriseConfig_Site_Priori" +
                                "ty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime column: a DBNull cell makes the getter throw InvalidCastException
            /// without the column-naming message.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblEnterpriseConfig_Site_Priority.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// A string getter wrapped like the int columns: casting DBNull to string throws
            /// InvalidCastException, which becomes a StrongTypingException naming the column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Site_Priority\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime column like CreatedOn; a DBNull value makes the unboxing cast
            /// throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedOnColumn] = value;
                }
            }
        }
    }
    #endregion
}
