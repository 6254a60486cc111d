/*
 * Typed row classes sit over System.Data tables for team agent group memberships, trunks, trunk
 * groups and trunk group memberships, and they are nested in the ApplicationData data set. Each
 * property reads or writes one cell of its row through a column object held by the row's typed
 * table, then casts the stored object to the property's type, so call sites never use column names
 * or ordinals. Columns that may hold DBNull get a getter that turns the failed cast into
 * StrongTypingException, and most of them also get IsXNull and SetXNull methods; callers are
 * expected to test IsXNull before reading. Parent and child navigation looks relations up by name
 * in the table's relation collections on every call, so the results depend on those relations
 * being registered in the data set.
 */
namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_TeamAgentGroupMembersRow : global::System.Data.DataRow {

            /// <summary>
            /// The getter casts the cell's object to Guid with no DBNull guard, so an empty cell
            /// raises a bare InvalidCastException and not StrongTypingException. The setter goes
            /// through the DataRow indexer, which checks the value against the column's type,
            /// raises the table's column-change events and throws on any constraint the data set
            /// enforces. DebuggerNonUserCode on this and every other accessor makes the debugger
            /// step over it, so such exceptions appear at the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKAgentGroup {
                get {
                    // The indexer returns the cell as object, and the explicit Guid cast is an
                    // unboxing step; it succeeds only when the cell really holds a Guid.
                    return ((global::System.Guid)(this[this.tabletblConfig_TeamAgentGroupMembers.FKAgentGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_TeamAgentGroupMembers.FKAgentGroupColumn] = value;
                }
            }

            /// <summary>
            /// This is an unguarded timestamp like FKAgentGroup, so the row is assumed to carry a
            /// creation time; a DBNull cell fails inside the cast, and no catch wraps it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_TeamAgentGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_TeamAgentGroupMembers.CreatedOnColumn] = value;
                }
            }

            /// <summary>
            /// Casting DBNull to string throws InvalidCastException, which the catch rethrows as
            /// StrongTypingException with the original kept as the inner exception. Worked case:
            /// after SetCreatedByNull(), IsCreatedByNull() returns true and this getter throws, so
            /// test that method first whenever the value may be absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_TeamAgentGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Only InvalidCastException is translated, and the message always blames
                        // DBNull. Any other failure of the indexer, such as a detached or deleted
                        // row, passes through unchanged.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_TeamAgentGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TeamAgentGroupMembers.CreatedByColumn] = value;
                }
            }

            /// <summary>
            /// This follows the same unguarded pattern as CreatedOn. No code in this row updates it
            /// on its own, so whoever edits the row must write it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_TeamAgentGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_TeamAgentGroupMembers.ModifiedOnColumn] = value;
                }
            }

            /// <summary>
            /// This mirrors CreatedBy: a DBNull cell surfaces as StrongTypingException, and
            /// IsModifiedByNull is the guard to call beforehand.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_TeamAgentGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_TeamAgentGroupMembers\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TeamAgentGroupMembers.ModifiedByColumn] = value;
                }
            }

            /// <summary>
            /// Unboxing DBNull to Guid fails the same way a string cast does. There is no
            /// Guid.Empty fallback, so a caller that wants a default must check
            /// IsCreatedByClientIdNull and choose the default itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_TeamAgentGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_TeamAgentGroupMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TeamAgentGroupMembers.CreatedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// This is the modification counterpart of CreatedByClientId, with the same translation
            /// to StrongTypingException and the same need to call IsModifiedByClientIdNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_TeamAgentGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_TeamAgentGroupMembe" +
                                "rs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TeamAgentGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// GetParentRow searches the team table for the row whose key values match this row's
            /// values under the named relation, and it returns null when none matches. The relation
            /// is looked up by its string name on every access, so renaming it in the schema breaks
            /// this property at run time, not at compile time.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TeamRow tblConfig_TeamRow {
                get {
                    return ((tblConfig_TeamRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint"])));
                }
                set {
                    // SetParentRow copies the given parent's key values into this row's child
                    // columns for that relation; passing null clears those columns to DBNull
                    // instead.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint"]);
                }
            }

            /// <summary>
            /// The parent is found by matching key values, not by a stored reference. Writing the
            /// relation's child columns directly therefore changes which agent group comes back,
            /// and assigning this property rewrites those same columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow {
                get {
                    return ((tblConfig_AgentGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint"]);
                }
            }

            /// <summary>
            /// This reads the cell through DataRow.IsNull, so it never throws on DBNull the way the
            /// CreatedBy getter does; it is the intended guard before that read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_TeamAgentGroupMembers.CreatedByColumn);
            }

            /// <summary>
            /// Convert.DBNull is the DBNull.Value singleton. Writing it uses the same indexer path
            /// as every setter, so it raises column-change events and fails if the column disallows
            /// nulls.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_TeamAgentGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This is the guard for ModifiedBy and returns true exactly when the getter would
            /// throw StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_TeamAgentGroupMembers.ModifiedByColumn);
            }

            /// <summary>
            /// This clears ModifiedBy to DBNull, and afterwards the ModifiedBy getter throws until
            /// a string is written again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_TeamAgentGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Test this before reading CreatedByClientId, because that getter has no default for
            /// an empty cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_TeamAgentGroupMembers.CreatedByClientIdColumn);
            }

            /// <summary>
            /// This stores DBNull in CreatedByClientId through the normal indexer, with the same
            /// events and column checks as the setter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_TeamAgentGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This returns true when ModifiedByClientId holds DBNull; it pairs with the getter's
            /// StrongTypingException path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_TeamAgentGroupMembers.ModifiedByClientIdColumn);
            }

            /// <summary>
            /// This writes DBNull to ModifiedByClientId; assigning a Guid through the property
            /// afterwards restores a readable value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_TeamAgentGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_TrunkRow : global::System.Data.DataRow {
            /// <summary>
            /// This holds the typed table that owns the row, and the constructor sets it once.
            /// Every accessor reaches its column object through it instead of looking a column up
            /// by name, so all of them depend on it being set.
            /// </summary>
            private tblConfig_TrunkDataTable tabletblConfig_Trunk;

            /// <summary>
            /// The constructor is internal and takes a DataRowBuilder, so rows come from the
            /// table's row factory rather than from callers. Casting this.Table throws
            /// InvalidCastException if the builder belongs to a table of another type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_TrunkRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Trunk = ((tblConfig_TrunkDataTable)(this.Table));
            }

            /// <summary>
            /// The key is read without a DBNull guard, so a row whose Pkey cell is empty throws
            /// InvalidCastException here. The setter goes through the indexer, and any key or
            /// uniqueness constraint on the table is enforced there.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Trunk.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.PkeyColumn] = value;
                }
            }

            /// <summary>
            /// The string cast has no catch, so DBNull raises InvalidCastException, while an empty
            /// string passes through unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_Trunk.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.NameColumn] = value;
                }
            }

            /// <summary>
            /// Reporting is unguarded like Name; there is no IsReportingNull companion in this
            /// class, so the cell must hold a string before it is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_Trunk.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.ReportingColumn] = value;
                }
            }

            /// <summary>
            /// Last_Modified is a separate column from ModifiedOn. Writing one does not touch the
            /// other, and nothing in this row keeps them in step.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Trunk.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.Last_ModifiedColumn] = value;
                }
            }

            /// <summary>
            /// This unboxes the cell to bool without a default, so a DBNull cell throws
            /// InvalidCastException instead of reading as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_Trunk.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.Auto_ProgrammedColumn] = value;
                }
            }

            /// <summary>
            /// In this row the node key has no DBNull guard or IsFKNodeNull method, so every trunk
            /// is expected to carry a node key. This differs from FKSite here and from FKNode on
            /// the trunk group row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Trunk.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.FKNodeColumn] = value;
                }
            }

            /// <summary>
            /// isActive is a plain bool flag read by the same unguarded unboxing as
            /// Auto_Programmed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive {
                get {
                    return ((bool)(this[this.tabletblConfig_Trunk.isActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.isActiveColumn] = value;
                }
            }

            /// <summary>
            /// The creation timestamp is unguarded, so a DBNull cell throws from inside the cast
            /// and is not wrapped.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Trunk.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.CreatedOnColumn] = value;
                }
            }

            /// <summary>
            /// A DBNull creator name surfaces as StrongTypingException; call IsCreatedByNull first
            /// if the value may be missing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Trunk.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Trunk\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Trunk.CreatedByColumn] = value;
                }
            }

            /// <summary>
            /// The modification timestamp is unguarded and is independent of Last_Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Trunk.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.ModifiedOnColumn] = value;
                }
            }

            /// <summary>
            /// This has the same StrongTypingException translation as CreatedBy, and
            /// IsModifiedByNull is its guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Trunk.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Trunk\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Trunk.ModifiedByColumn] = value;
                }
            }

            /// <summary>
            /// IsEnabledForMitai is a bool flag read by unguarded unboxing, so DBNull in this
            /// column throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledForMitai {
                get {
                    return ((bool)(this[this.tabletblConfig_Trunk.IsEnabledForMitaiColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.IsEnabledForMitaiColumn] = value;
                }
            }

            /// <summary>
            /// The client id is nullable; unboxing DBNull is caught and rethrown as
            /// StrongTypingException, with IsCreatedByClientIdNull as the guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Trunk.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Trunk\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Trunk.CreatedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// This matches CreatedByClientId for the modifying client, with
            /// IsModifiedByClientIdNull as the guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Trunk.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Trunk\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Trunk.ModifiedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// The site key is optional for a trunk: it has a StrongTypingException getter and the
            /// IsFKSiteNull and SetFKSiteNull pair. Callers that read it unconditionally fail on
            /// trunks saved without a site.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Trunk.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_Trunk\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Trunk.FKSiteColumn] = value;
                }
            }

            /// <summary>
            /// This returns the site row matching this row's values under the named site relation,
            /// or null when no site row matches. The setter copies the site's key values into this
            /// row, or clears them when given null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_Trunk_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_Trunk_fk_constraint"]);
                }
            }

            /// <summary>
            /// Node navigation works the same way as site navigation but goes through the node
            /// relation's name. Because matching is by value, assigning the relation's child
            /// columns directly also changes the result.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint"]);
                }
            }

            /// <summary>
            /// This returns true when CreatedBy holds DBNull, and it never throws for an empty
            /// cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Trunk.CreatedByColumn);
            }

            /// <summary>
            /// This stores DBNull in CreatedBy, raising the usual column-change events, and fails
            /// if the column disallows nulls.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Trunk.CreatedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This is the guard for the ModifiedBy getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Trunk.ModifiedByColumn);
            }

            /// <summary>
            /// After this call IsModifiedByNull returns true and the ModifiedBy getter throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Trunk.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Test this before reading CreatedByClientId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Trunk.CreatedByClientIdColumn);
            }

            /// <summary>
            /// This clears CreatedByClientId to DBNull through the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Trunk.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This returns true when ModifiedByClientId is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Trunk.ModifiedByClientIdColumn);
            }

            /// <summary>
            /// This clears ModifiedByClientId to DBNull through the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Trunk.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Check this before FKSite, because a trunk without a site makes that getter throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_Trunk.FKSiteColumn);
            }

            /// <summary>
            /// This writes DBNull to the site key. Until a Guid is assigned again, the FKSite
            /// getter throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_Trunk.FKSiteColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This returns the membership rows linked to this trunk through the named child
            /// relation. When the data set has no relation by that name, the collection indexer
            /// yields null and the method returns an empty array instead of throwing. Worked case:
            /// a trunk referenced by two membership rows gets an array of length 2, and a trunk
            /// with none gets length 0. That is the same result as a missing relation, so a length
            /// of 0 does not tell the two cases apart.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupMembersRow[] GettblConfig_TrunkGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_TrunkGroupMembersRow[0];
                }
                else {
                    // GetChildRows returns DataRow[], and the explicit cast to the typed array
                    // relies on the child table producing rows of tblConfig_TrunkGroupMembersRow.
                    // Each call performs a fresh lookup and allocates a new array, so callers
                    // should keep the result if they need it more than once.
                    return ((tblConfig_TrunkGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_TrunkGroupRow : global::System.Data.DataRow {
            /// <summary>
            /// This is the owning typed table for the trunk group row. It is set once by the
            /// constructor, and every column accessor below reads through it.
            /// </summary>
            private tblConfig_TrunkGroupDataTable tabletblConfig_TrunkGroup;

            /// <summary>
            /// Rows are built only by the table's factory from a DataRowBuilder; casting this.Table
            /// fails if the row belongs to a table of another type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_TrunkGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_TrunkGroup = ((tblConfig_TrunkGroupDataTable)(this.Table));
            }

            /// <summary>
            /// The trunk group key is read without a DBNull guard, and writes pass through the
            /// indexer's type and constraint checks.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.PkeyColumn] = value;
                }
            }

            /// <summary>
            /// The group name is an unguarded string cast, so DBNull throws InvalidCastException
            /// rather than returning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_TrunkGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.NameColumn] = value;
                }
            }

            /// <summary>
            /// Reporting is unguarded, exactly as on the trunk row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_TrunkGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.ReportingColumn] = value;
                }
            }

            /// <summary>
            /// This is an unguarded bool flag with no default, so an empty cell throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_TrunkGroup.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.Auto_ProgrammedColumn] = value;
                }
            }

            /// <summary>
            /// Last_Modified is stored independently of ModifiedOn, and no code in this row ties
            /// the two together.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_TrunkGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.Last_ModifiedColumn] = value;
                }
            }

            /// <summary>
            /// This is a call-costing flag read by unguarded unboxing; DBNull here throws instead
            /// of reading as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CallCosting_DoNotCostCalls {
                get {
                    return ((bool)(this[this.tabletblConfig_TrunkGroup.CallCosting_DoNotCostCallsColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.CallCosting_DoNotCostCallsColumn] = value;
                }
            }

            /// <summary>
            /// This is a second call-costing flag with the same unguarded bool unboxing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CallCosting_IsIntraSwitch {
                get {
                    return ((bool)(this[this.tabletblConfig_TrunkGroup.CallCosting_IsIntraSwitchColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.CallCosting_IsIntraSwitchColumn] = value;
                }
            }

            /// <summary>
            /// The outbound carrier plan is optional: a DBNull cell surfaces as
            /// StrongTypingException, and IsCallCosting_OutboundCarrierPlanNull is the guard. The
            /// row separately exposes a carrier plan parent through a named relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CallCosting_OutboundCarrierPlan {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroup.CallCosting_OutboundCarrierPlanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallCosting_OutboundCarrierPlan\' in table \'tblConfig_Trunk" +
                                "Group\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.CallCosting_OutboundCarrierPlanColumn] = value;
                }
            }

            /// <summary>
            /// Here the node key is nullable and guarded, unlike FKNode on the trunk row, so code
            /// shared between trunks and trunk groups should not assume both carry a node.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroup.FKNodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNode\' in table \'tblConfig_TrunkGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.FKNodeColumn] = value;
                }
            }

            /// <summary>
            /// The creation timestamp is unguarded, so DBNull throws from the cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_TrunkGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.CreatedOnColumn] = value;
                }
            }

            /// <summary>
            /// A DBNull creator surfaces as StrongTypingException, with IsCreatedByNull as its
            /// guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_TrunkGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_TrunkGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.CreatedByColumn] = value;
                }
            }

            /// <summary>
            /// The modification timestamp is unguarded.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_TrunkGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.ModifiedOnColumn] = value;
                }
            }

            /// <summary>
            /// A DBNull modifier surfaces as StrongTypingException, with IsModifiedByNull as its
            /// guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_TrunkGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_TrunkGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.ModifiedByColumn] = value;
                }
            }

            /// <summary>
            /// This client id is nullable, and the cast failure is wrapped as
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_TrunkGroup\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.CreatedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// This client id is also nullable, with IsModifiedByClientIdNull as its guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_TrunkGroup\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.ModifiedByClientIdColumn] = value;
                }
            }

            /// <summary>
            /// The site key is optional here as it is on the trunk row, so call IsFKSiteNull before
            /// reading it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroup.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_TrunkGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.FKSiteColumn] = value;
                }
            }

            /// <summary>
            /// This returns the matching site row under the trunk group's own site relation name,
            /// which differs from the trunk's relation name even though both lead to the same site
            /// table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_TrunkGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_TrunkGroup_fk_constraint"]);
                }
            }

            /// <summary>
            /// This returns the matching node row, or null when no node matches; setting it
            /// rewrites this row's child columns for that relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint"]);
                }
            }

            /// <summary>
            /// This returns the carrier plan row that matches under the named relation. Setting
            /// null clears that relation's child columns to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_CarrierPlanRow tblConfig_CA_CarrierPlanRow {
                get {
                    return ((tblConfig_CA_CarrierPlanRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_CarrierPlan_tblConfig_TrunkGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_CarrierPlan_tblConfig_TrunkGroup_fk_constraint"]);
                }
            }

            /// <summary>
            /// This returns true when the carrier plan cell is DBNull, and it never throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallCosting_OutboundCarrierPlanNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroup.CallCosting_OutboundCarrierPlanColumn);
            }

            /// <summary>
            /// This clears the carrier plan cell; the CallCosting_OutboundCarrierPlan getter then
            /// throws until a Guid is stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallCosting_OutboundCarrierPlanNull() {
                this[this.tabletblConfig_TrunkGroup.CallCosting_OutboundCarrierPlanColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This is the guard for the trunk group's nullable node key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroup.FKNodeColumn);
            }

            /// <summary>
            /// This writes DBNull to FKNode, which the getter then reports as
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeNull() {
                this[this.tabletblConfig_TrunkGroup.FKNodeColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This returns true when CreatedBy holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroup.CreatedByColumn);
            }

            /// <summary>
            /// This clears CreatedBy through the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_TrunkGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This returns true when ModifiedBy holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroup.ModifiedByColumn);
            }

            /// <summary>
            /// This clears ModifiedBy through the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_TrunkGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This returns true when CreatedByClientId holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroup.CreatedByClientIdColumn);
            }

            /// <summary>
            /// This clears CreatedByClientId through the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_TrunkGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This returns true when ModifiedByClientId holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroup.ModifiedByClientIdColumn);
            }

            /// <summary>
            /// This clears ModifiedByClientId through the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_TrunkGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This is the guard for the trunk group's optional site key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroup.FKSiteColumn);
            }

            /// <summary>
            /// This writes DBNull to FKSite, and reading FKSite then throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_TrunkGroup.FKSiteColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This reads the same membership table as the trunk row's method of the same name, but
            /// through the trunk group relation. Each method therefore filters membership rows by
            /// its own relation. A missing relation yields an empty array here too, not an
            /// exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupMembersRow[] GettblConfig_TrunkGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_TrunkGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_TrunkGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_TrunkGroupMembersRow : global::System.Data.DataRow {
            /// <summary>
            /// This is the owning typed table of the membership row, cached by the constructor for
            /// the column accessors below.
            /// </summary>
            private tblConfig_TrunkGroupMembersDataTable tabletblConfig_TrunkGroupMembers;

            /// <summary>
            /// The constructor is internal and built by the table's row factory; the cast of
            /// this.Table ties the row to the membership table type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_TrunkGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_TrunkGroupMembers = ((tblConfig_TrunkGroupMembersDataTable)(this.Table));
            }

            /// <summary>
            /// A membership row pairs one trunk key with one trunk group key. This one is read
            /// without a DBNull guard, so an empty cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKTrunk {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroupMembers.FKTrunkColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroupMembers.FKTrunkColumn] = value;
                }
            }

            /// <summary>
            /// The group key is unguarded in the same way as FKTrunk. Both keys must hold Guids
            /// before they are read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKTrunkGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroupMembers.FKTrunkGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroupMembers.FKTrunkGroupColumn] = value;
                }
            }

            /// <summary>
            /// The membership creation timestamp is unguarded, like the other CreatedOn properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_TrunkGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroupMembers.CreatedOnColumn] = value;
                }
            }

            /// <summary>
            /// A DBNull creator is reported as StrongTypingException. To test first, DataRow.IsNull
            /// with the table's CreatedByColumn gives the same check that the other rows wrap in
            /// IsCreatedByNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_TrunkGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_TrunkGroupMembers\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroupMembers.CreatedByColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
