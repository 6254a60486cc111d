/*
 * Gives typed, in-memory access to part of the DSVA configuration data set. It covers a link table
 * of employee/extension GUID pairs, plus row classes for agent groups, agent-group memberships,
 * queue attributes and employees. The table keeps references to its two columns in fields, set by
 * InitClass when the schema is built and by InitVars when it is restored or cloned. Its add, find
 * and remove helpers go through Rows, and it wraps the base row events in typed ones. Each row
 * class caches its owning typed table and uses that table's column properties to read and write
 * cells. Row classes also follow parent and child relations, looked up by fixed relation names in
 * the table's relation collections.
 */
using System;
using System.Data;
using System.Xml.Schema;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace jaltaRen.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSVA : DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_EmployeeExtensionMembersDataTable : DataTable, System.Collections.IEnumerable {

			/// <summary>
			/// Copies table-level settings from an existing DataTable into this one. It reads
			/// table.DataSet, so the source table must belong to a data set. CaseSensitive, Locale
			/// and Namespace are copied only when they differ from that data set's values;
			/// otherwise this table keeps its own. Locales are compared by their ToString names, so
			/// two culture objects with the same name count as equal. This constructor adds no
			/// columns and does not bind the column fields.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			internal tblConfig_EmployeeExtensionMembersDataTable(DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}

			/// <summary>
			/// Rebuilds the table from serialized state. The base constructor restores the columns
			/// and rows, then InitVars points the column fields at the restored columns by name.
			/// Without that step, FKEmployeeColumn, FKExtensionColumn and every typed row accessor
			/// would see unset fields.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected tblConfig_EmployeeExtensionMembersDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the column held in columnFKEmployee, as bound by InitClass or InitVars. Row
            /// code uses this to index cells without looking the column up by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FKEmployeeColumn {
                get {
                    return this.columnFKEmployee;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FKExtensionColumn {
                get {
                    return this.columnFKExtension;
                }
            }
            
            /// <summary>
            /// Returns Rows.Count, so it includes rows marked deleted but not yet accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the untyped row at the given index. Rows throws for an index outside 0 to
            /// Count - 1.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeExtensionMembersRow this[int index] {
                get {
                    return ((tblConfig_EmployeeExtensionMembersRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// Stores subscribers in zo. OnRowChanging invokes them after the base handling, so
            /// they see the row before the change is committed.
            /// </summary>
            public event tblConfig_EmployeeExtensionMembersRowChangeEventHandler tblConfig_EmployeeExtensionMembersRowChanging {
                add {
                    this.zo += value;
                }
                remove {
                    this.zo -= value;
                }
            }

            /// <summary>
            /// Stores subscribers in zp. OnRowChanged invokes them once the base change
            /// notification has run.
            /// </summary>
            public event tblConfig_EmployeeExtensionMembersRowChangeEventHandler tblConfig_EmployeeExtensionMembersRowChanged {
                add {
                    this.zp += value;
                }
                remove {
                    this.zp -= value;
                }
            }

            /// <summary>
            /// Stores subscribers in zq. OnRowDeleting invokes them before the row is marked
            /// deleted.
            /// </summary>
            public event tblConfig_EmployeeExtensionMembersRowChangeEventHandler tblConfig_EmployeeExtensionMembersRowDeleting {
                add {
                    this.zq += value;
                }
                remove {
                    this.zq -= value;
                }
            }

            /// <summary>
            /// Stores subscribers in zr. OnRowDeleted invokes them after the row is marked deleted.
            /// </summary>
            public event tblConfig_EmployeeExtensionMembersRowChangeEventHandler tblConfig_EmployeeExtensionMembersRowDeleted {
                add {
                    this.zr += value;
                }
                remove {
                    this.zr -= value;
                }
            }
            
            /// <summary>
            /// Adds a row that already exists but is detached. Rows.Add throws if the row belongs
            /// to another table or is already in this one. It also throws if the row's
            /// FKEmployee/FKExtension pair is already present, because of the primary-key
            /// constraint set up in InitClass.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_EmployeeExtensionMembersRow(tblConfig_EmployeeExtensionMembersRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds and adds a link row from two parent rows. Each key is taken from index 0 of
            /// its parent row, meaning the parent table's first column. The two values are placed
            /// in column order: employee value first, extension value second. Both parents must be
            /// non-null, because each is indexed. Adding the same employee/extension pair twice
            /// violates the composite primary key, and Rows.Add throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeExtensionMembersRow AddtblConfig_EmployeeExtensionMembersRow(tblConfig_EmployeeRow parenttblConfig_EmployeeRowByFK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers, tblConfig_ExtensionRow parenttblConfig_ExtensionRowByFK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers) {
                // NewRow creates a row through NewRowFromBuilder, so the cast to the typed row
                // always succeeds here.
                tblConfig_EmployeeExtensionMembersRow rowtblConfig_EmployeeExtensionMembersRow = ((tblConfig_EmployeeExtensionMembersRow)(this.NewRow()));
                rowtblConfig_EmployeeExtensionMembersRow.ItemArray = new object[] {
                        parenttblConfig_EmployeeRowByFK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers[0],
                        parenttblConfig_ExtensionRowByFK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers[0]};
                this.Rows.Add(rowtblConfig_EmployeeExtensionMembersRow);
                return rowtblConfig_EmployeeExtensionMembersRow;
            }
            
            /// <summary>
            /// Looks up a row by the composite primary key that InitClass declares. The values must
            /// be given in key order, employee then extension. Rows.Find returns null when no row
            /// matches, so callers must check the result.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeExtensionMembersRow FindByFKEmployeeFKExtension(System.Guid FKEmployee, System.Guid FKExtension) {
                return ((tblConfig_EmployeeExtensionMembersRow)(this.Rows.Find(new object[] {
                            FKEmployee,
                            FKExtension})));
            }
            
            /// <summary>
            /// Enumerates Rows directly, so foreach over the table yields its DataRow objects,
            /// deleted ones included.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The base Clone copies the schema into a new instance made by CreateInstance, with no
            /// rows. InitVars then binds the clone's column fields, which would otherwise stay
            /// unset, to the copied columns by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                tblConfig_EmployeeExtensionMembersDataTable cln = ((tblConfig_EmployeeExtensionMembersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// DataTable calls this when it needs a fresh table of the same kind, as Clone and Copy
            /// do. Returning the typed class keeps copies typed, so the casts in Clone work.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new tblConfig_EmployeeExtensionMembersDataTable();
            }
            
            /// <summary>
            /// Re-binds the column fields by name after the columns already exist, on
            /// deserialization or cloning. If a column named FKEmployee or FKExtension is missing,
            /// the field becomes null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnFKEmployee = base.Columns["FKEmployee"];
                this.columnFKExtension = base.Columns["FKExtension"];
            }
            
            /// <summary>
            /// Defines the schema: two GUID columns, added in the order that the ItemArray in the
            /// two-parent add relies on. A unique constraint named Constraint1 covers both columns.
            /// Its third argument, true, makes it the table's primary key, which is the key that
            /// Rows.Find uses. Neither column accepts DBNull, so every row needs both keys set
            /// before it can be added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnFKEmployee = new DataColumn("FKEmployee", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKEmployee);
                this.columnFKExtension = new DataColumn("FKExtension", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKExtension);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.columnFKEmployee,
                                this.columnFKExtension}, true));
                this.columnFKEmployee.AllowDBNull = false;
                this.columnFKExtension.AllowDBNull = false;
            }
            
            /// <summary>
            /// Creates a detached typed row with the columns' default values. It is not in Rows
            /// until passed to AddtblConfig_EmployeeExtensionMembersRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeExtensionMembersRow NewtblConfig_EmployeeExtensionMembersRow() {
                return ((tblConfig_EmployeeExtensionMembersRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable calls this for every new row, including rows created while loading or
            /// merging. It makes every row in this table a tblConfig_EmployeeExtensionMembersRow,
            /// so the casts in the indexer and event wrappers hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tblConfig_EmployeeExtensionMembersRow(builder);
            }
            
            /// <summary>
            /// Tells DataTable which row type to use when it builds row arrays. That lets arrays
            /// returned for this table, such as child-row arrays, be cast to the typed row array.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_EmployeeExtensionMembersRow);
            }
            
            /// <summary>
            /// Runs the base notification first, then raises the typed Changed event with the row
            /// cast and the original action passed through. With no subscribers in zp, only the
            /// base event fires.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.zp != null)) {
                    this.zp(this, new tblConfig_EmployeeExtensionMembersRowChangeEvent(((tblConfig_EmployeeExtensionMembersRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Typed counterpart of RowChanging. An exception thrown by a subscriber propagates out
            /// of the change that caused it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.zo != null)) {
                    this.zo(this, new tblConfig_EmployeeExtensionMembersRowChangeEvent(((tblConfig_EmployeeExtensionMembersRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after deletion. For a row that was already in the table, the row is marked
            /// Deleted, so reading its current values then throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.zr != null)) {
                    this.zr(this, new tblConfig_EmployeeExtensionMembersRowChangeEvent(((tblConfig_EmployeeExtensionMembersRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before deletion, while the row's values can still be read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.zq != null)) {
                    this.zq(this, new tblConfig_EmployeeExtensionMembersRowChangeEvent(((tblConfig_EmployeeExtensionMembersRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and then accepts that change immediately, so it detaches
            /// the row at once. Unlike Delete, this leaves no deleted row to send back to a data
            /// source.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblConfig_EmployeeExtensionMembersRow(tblConfig_EmployeeExtensionMembersRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds the XML schema type that describes this table when it is serialized on its
            /// own. The type has an optional, unbounded run of XML Schema elements followed by one
            /// required diffgram element. It also has two fixed attributes: the data set namespace
            /// and this table's type name. The whole data set schema is added to xs as a side
            /// effect.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                // A throwaway DSVA instance supplies the serializable schema and the namespace
                // used as the fixed value of the namespace attribute.
                DSVA ds = new DSVA();
                xs.Add(ds.GetSchemaSerializable());
                XmlSchemaAny any = new XmlSchemaAny();
                any.Namespace = "http://www.w3.org/2001/XMLSchema";
                any.MinOccurs = new decimal(0);
                // decimal.MaxValue here stands for an unbounded maximum occurrence count.
                any.MaxOccurs = decimal.MaxValue;
                any.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any);
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // A minimum of 1 means the diffgram element must appear once, carrying the row
                // data after the schema elements.
                any1.MinOccurs = new decimal(1);
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                XmlSchemaAttribute attribute = new XmlSchemaAttribute();
                attribute.Name = "namespace";
                attribute.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "tableTypeName";
                attribute1.FixedValue = "tblConfig_EmployeeExtensionMembersDataTable";
                type.Attributes.Add(attribute1);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_AgentGroupRow : DataRow {
            
            /// <summary>
            /// Holds the owning table, cast once in the constructor, so every accessor can reach
            /// its typed column properties without casting again.
            /// </summary>
            private tblConfig_AgentGroupDataTable tabletblConfig_AgentGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AgentGroupRow(DataRowBuilder rb) : 
                    base(rb) {
                // The row comes from that table's builder, so the cast succeeds as long as rows
                // are created through that table.
                this.tabletblConfig_AgentGroup = ((tblConfig_AgentGroupDataTable)(this.Table));
            }
            
            /// <summary>
            /// Columns read with a plain cast, such as this one, have no DBNull handling. If the
            /// cell holds DBNull, the getter throws InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_AgentGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_AgentGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Dialable {
                get {
                    return ((string)(this[this.tabletblConfig_AgentGroup.DialableColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.DialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_AgentGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_AgentGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.Auto_ProgrammedColumn] = value;
                }
            }
            
            /// <summary>
            /// A DBNull in FKNode makes the cast fail, and the resulting InvalidCastException is
            /// rethrown as StrongTypingException with the cast error inside. Check IsFKNodeNull
            /// first to read safely.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_AgentGroup.FKNodeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKNode\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.FKNodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Same rule as FKNode. Test IsFKFailOverNull before reading, or a DBNull cell throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKFailOver {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_AgentGroup.FKFailOverColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKFailOver\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.FKFailOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RealTimeEventsEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.RealTimeEventsEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.RealTimeEventsEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnPBX {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.ExistsOnPBXColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ExistsOnPBXColumn] = value;
                }
            }
            
            /// <summary>
            /// Reading a DBNull cell throws StrongTypingException rather than returning null. Use
            /// IsLastModifiedIdentityNull to test for an absent value. Writing null from C# is a
            /// different value from DBNull, so clear the cell with SetLastModifiedIdentityNull
            /// instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastModifiedIdentity {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'LastModifiedIdentity\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool GroupUsesSkills {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.GroupUsesSkillsColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.GroupUsesSkillsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.isActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.isActiveColumn] = value;
                }
            }
            
            /// <summary>
            /// Gets or sets the parent node row through the relation with exactly this name. The
            /// getter returns null when this row has no matching parent. Setting it copies the
            /// parent's key values into this row's child columns for that relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// A second relation to the same node table, picked by a different relation name. Each
            /// of the two properties follows only its own relation, so they can return different
            /// node rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// DataRow.IsNull returns true only for DBNull cells. Use it before the FKNode getter
            /// to avoid its exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.FKNodeColumn);
            }
            
            /// <summary>
            /// Stores DBNull, which the typed setter can't express because the property type is a
            /// non-nullable Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeNull() {
                this[this.tabletblConfig_AgentGroup.FKNodeColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKFailOverNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.FKFailOverColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKFailOverNull() {
                this[this.tabletblConfig_AgentGroup.FKFailOverColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastModifiedIdentityNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastModifiedIdentityNull() {
                this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn] = System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the rows in the queue-member child table whose foreign key matches this
            /// group under the named relation. The array is empty, not null, when there are none.
            /// The cast to the typed array relies on the child table's own GetRowType.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() {
                return ((tblConfig_QueueAgentGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
            }
            
            /// <summary>
            /// Returns the agent-group membership rows under the named relation, following the same
            /// rules as the queue-member lookup above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersRow[] GettblConfig_AgentGroupMembersRows() {
                return ((tblConfig_AgentGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_AgentGroupMembersRow : DataRow {
            
            /// <summary>
            /// Cached typed owning table, as in the agent group row. All accessors below index
            /// cells through its column properties.
            /// </summary>
            private tblConfig_AgentGroupMembersDataTable tabletblConfig_AgentGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AgentGroupMembersRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AgentGroupMembers = ((tblConfig_AgentGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_AgentGroupMembers.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Has no DBNull handling, so reading a row whose FKAgent is DBNull throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgent {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgentGroup {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent agent row, found through the named relation. The getter returns null if no
            /// agent matches FKAgent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow tblConfig_AgentRow {
                get {
                    return ((tblConfig_AgentRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Parent agent group. From that group, GettblConfig_AgentGroupMembersRows finds this
            /// row again through the same relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow {
                get {
                    return ((tblConfig_AgentGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"]);
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_Attributes_Mitai_QueueRow : DataRow {
            
            /// <summary>
            /// Cached typed owning table, used by every column accessor in this row.
            /// </summary>
            private tblConfig_Attributes_Mitai_QueueDataTable tabletblConfig_Attributes_Mitai_Queue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_Mitai_QueueRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_Mitai_Queue = ((tblConfig_Attributes_Mitai_QueueDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QueueUnavailableOutsideScheduleHours {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableQueueSyncronization {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn] = value;
                }
            }
            
            /// <summary>
            /// FKQueue has no DBNull wrapping, unlike FKSchedule and the two queue-control keys,
            /// which have Is...Null and Set...Null helpers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueue {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn] = value;
                }
            }
            
            /// <summary>
            /// Throws StrongTypingException when the cell is DBNull. Call IsFKScheduleNull first,
            /// or use SetFKScheduleNull to clear the value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSchedule {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKSchedule\' in table \'tblConfig_Attributes_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RealTimeStatsDuringBusinessHoursOnly {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableQueueControl {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueControlColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueControlColumn] = value;
                }
            }
            
            /// <summary>
            /// Same DBNull rule as FKSchedule. IsFKQueueControlPlanNull tests it and
            /// SetFKQueueControlPlanNull clears it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueControlPlan {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKQueueControlPlan\' in table \'tblConfig_Attributes_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn] = value;
                }
            }
            
            /// <summary>
            /// Same DBNull rule. Pair reads with IsFKQueueControlScheduleNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueControlSchedule {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKQueueControlSchedule\' in table \'tblConfig_Attributes_Mitai_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent queue row found through the named relation. The getter returns null when no
            /// queue row matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKScheduleNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKScheduleNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueControlPlanNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueControlPlanNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueControlScheduleNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueControlScheduleNull() {
                this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_EmployeeRow : DataRow {
            
            /// <summary>
            /// Cached typed owning table. The Pkey accessor indexes through its PkeyColumn.
            /// </summary>
            private tblConfig_EmployeeDataTable tabletblConfig_Employee;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_EmployeeRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Employee = ((tblConfig_EmployeeDataTable)(this.Table));
            }
            
            /// <summary>
            /// A plain Guid cast, so a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Employee.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.PkeyColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
