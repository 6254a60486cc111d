/*
 * Defines two tables of the DSYourSite DataSet: the rest of the agent group table, whose column
 * set, key and default values are built here, and the full agent group membership table. The
 * membership table makes its columns once in InitClass for a new table. InitVars looks the same
 * column names up again after cloning or deserialization, so both methods must list the same
 * names. Each table turns new rows into its typed row class through NewRowFromBuilder. Each row
 * change or delete notice goes to the DataTable base first and is then raised to the typed
 * handler, if one is attached. Membership rows refer to an agent and a group by Guid, and Pkey is
 * the primary key that FindByPkey searches.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_AgentGroupDataTable : DataTable, System.Collections.IEnumerable {

            /// <summary>
            /// Creates the agent group columns in a fixed order, which is also the index order of
            /// any ItemArray built for this table, then sets the key, null rules and defaults. It
            /// must run on a table that has no columns yet, because adding a column whose name is
            /// already in the collection throws DuplicateNameException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // The typed column fields set here are what the table's column properties return;
                // Pkey becomes the primary key through the constraint added below.
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDialable = new global::System.Data.DataColumn("Dialable", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDialable);
                this.columnLast_Modified = new global::System.Data.DataColumn("Last_Modified", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast_Modified);
                this.columnReporting = new global::System.Data.DataColumn("Reporting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReporting);
                this.columnAuto_Programmed = new global::System.Data.DataColumn("Auto_Programmed", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuto_Programmed);
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnFKFailOver = new global::System.Data.DataColumn("FKFailOver", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKFailOver);
                this.columnRealTimeEventsEnabled = new global::System.Data.DataColumn("RealTimeEventsEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRealTimeEventsEnabled);
                this.columnQueueCallersToGroupWhenNoLocalAgentsAreLoggedIn = new global::System.Data.DataColumn("QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQueueCallersToGroupWhenNoLocalAgentsAreLoggedIn);
                this.columnExistsOnPBX = new global::System.Data.DataColumn("ExistsOnPBX", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExistsOnPBX);
                this.columnLastModifiedIdentity = new global::System.Data.DataColumn("LastModifiedIdentity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastModifiedIdentity);
                this.columnGroupUsesSkills = new global::System.Data.DataColumn("GroupUsesSkills", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupUsesSkills);
                this.columnisActive = new global::System.Data.DataColumn("isActive", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisActive);
                this.columnIsRealTime = new global::System.Data.DataColumn("IsRealTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRealTime);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                // the site and voice flags 152's DeviceSyncEngine sets on the groups it reads from the switch
                base.Columns.Add(new global::System.Data.DataColumn("FKSite", typeof(global::System.Guid), null, global::System.Data.MappingType.Element));
                // FKSite and IsEnabledForVoice get no column field, so code reaches them by name
                // through Columns; they allow DBNull and have no default, so a new row holds
                // DBNull in both until they are set.
                base.Columns.Add(new global::System.Data.DataColumn("IsEnabledForVoice", typeof(bool), null, global::System.Data.MappingType.Element));
                // Passing true makes this constraint the table's primary key, which Rows.Find on
                // this table needs; without a primary key Find throws MissingPrimaryKeyException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_AgentGroup_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                // Pkey must be present and distinct in every row; adding a row with a Guid already
                // in the table makes Rows.Add throw ConstraintException.
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnName.AllowDBNull = false;
                // The default is the literal two-character text of two apostrophes, not an empty
                // string, so a row added without a Name stores that text and passes the non-null
                // rule.
                this.columnName.DefaultValue = ((object)("\'\'"));
                this.columnDialable.AllowDBNull = false;
                this.columnDialable.DefaultValue = ((object)("\'\'"));
                // Last_Modified has no default and may not be null, so it must be set before the
                // row is added, or Rows.Add throws NoNullAllowedException.
                this.columnLast_Modified.AllowDBNull = false;
                this.columnReporting.AllowDBNull = false;
                this.columnReporting.DefaultValue = ((object)("\'\'"));
                this.columnAuto_Programmed.AllowDBNull = false;
                this.columnAuto_Programmed.DefaultValue = ((object)(false));
                this.columnRealTimeEventsEnabled.AllowDBNull = false;
                // RealTimeEventsEnabled, isActive and IsRealTime default to true, while the other
                // required flags default to false, so a row from NewRow starts with just these
                // three set.
                this.columnRealTimeEventsEnabled.DefaultValue = ((object)(true));
                this.columnQueueCallersToGroupWhenNoLocalAgentsAreLoggedIn.AllowDBNull = false;
                this.columnQueueCallersToGroupWhenNoLocalAgentsAreLoggedIn.DefaultValue = ((object)(false));
                this.columnExistsOnPBX.AllowDBNull = false;
                this.columnExistsOnPBX.DefaultValue = ((object)(false));
                this.columnGroupUsesSkills.AllowDBNull = false;
                this.columnGroupUsesSkills.DefaultValue = ((object)(false));
                this.columnisActive.AllowDBNull = false;
                this.columnisActive.DefaultValue = ((object)(true));
                this.columnIsRealTime.AllowDBNull = false;
                this.columnIsRealTime.DefaultValue = ((object)(true));
                // CreatedOn and ModifiedOn, like Last_Modified, have no default and must be filled
                // in before the row is added.
                this.columnCreatedOn.AllowDBNull = false;
                // Columns with no rule here, such as FKNode, FKFailOver, LastModifiedIdentity and
                // the two client id columns, accept DBNull.
                this.columnModifiedOn.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow NewtblConfig_AgentGroupRow() {
#pragma warning disable 612, 618
                return ((tblConfig_AgentGroupRow)(this.NewRow()));
#pragma warning restore 612, 618
            }

            /// <summary>
            /// DataTable.NewRow gets its row from this override, which is why the casts in the
            /// New...Row methods hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tblConfig_AgentGroupRow(builder);
            }


            /// <summary>
            /// Tells the DataTable base which row class this table makes, for use when it builds
            /// typed row arrays.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(tblConfig_AgentGroupRow);
            }

            /// <summary>
            /// The base runs first, so subscribers to DataTable's own RowChanged are told before
            /// the handler in ajy, which gets the same action and the row cast to the typed class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ajy != null)) {
                    this.ajy(this, new tblConfig_AgentGroupRowChangeEvent(((tblConfig_AgentGroupRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Same order as for changed rows: the base notice first, then ajx if a handler is
            /// attached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ajx != null)) {
                    this.ajx(this, new tblConfig_AgentGroupRowChangeEvent(((tblConfig_AgentGroupRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Raised once the delete has happened; the base notice goes first, then aka if set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.aka != null)) {
                    this.aka(this, new tblConfig_AgentGroupRowChangeEvent(((tblConfig_AgentGroupRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Raised before the delete takes place; the base runs first, then ajz if set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ajz != null)) {
                    this.ajz(this, new tblConfig_AgentGroupRowChangeEvent(((tblConfig_AgentGroupRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Rows.Remove takes the row out of the collection at once instead of marking it
            /// Deleted as DataRow.Delete does, so no deleted row stays behind for a later update to
            /// act on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblConfig_AgentGroupRow(tblConfig_AgentGroupRow row) {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Gives XML serialization a complex type for this table: a sequence of an inline
            /// schema and a diffgram, plus two fixed attributes naming the dataset namespace and
            /// the table type. As a side effect it registers the dataset schema in xs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                DSYourSite ds = new DSYourSite();
                // The first wildcard admits zero up to unbounded elements from the XML Schema
                // namespace, which is where an inline schema is written.
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // The second wildcard needs one diffgram element; MaxOccurs keeps its default of
                // 1, so exactly one is allowed.
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Fixed attribute values let a reader check which dataset namespace and which
                // table type the content was written for.
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tblConfig_AgentGroupDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // The dataset schema is added to xs unless a schema that writes the same bytes is
                // already registered under its target namespace, so calls for several tables of
                // this dataset do not add it more than once.
                System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    // Both schemas are written to memory streams for a byte comparison: s1 holds
                    // this dataset's schema once, and s2 is emptied with SetLength(0) and refilled
                    // for each candidate.
                    System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                    System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                    try {
                        System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Streams of different lengths cannot match, so no bytes are read for
                            // that candidate.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Both streams advance together and the loop stops at the end of
                                // s1 or at the first pair of bytes that differ.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Reaching the end of s1 counts as a match, so the type returns
                                // and xs is left unchanged.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both streams on every way out, including the
                        // early return inside the loop.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when no registered schema matched, including when xs had nothing for
                // that namespace.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblConfig_AgentGroupMembersDataTable : global::System.Data.TypedTableBase<tblConfig_AgentGroupMembersRow> {

            /// <summary>
            /// Column fields for typed access: InitClass creates them for a new table, and InitVars
            /// looks them up again by name for a clone or a deserialized table.
            /// </summary>
            private DataColumn columnPkey;

            private DataColumn columnFKAgent;

            private DataColumn columnFKAgentGroup;

            private DataColumn columnSkillLevel;

            private DataColumn columnCreatedOn;

            private DataColumn columnCreatedBy;

            private DataColumn columnModifiedOn;

            private DataColumn columnModifiedBy;

            private DataColumn columnCreatedByClientId;

            private DataColumn columnModifiedByClientId;

            private DataColumn columnIsDefault;

            /// <summary>
            /// BeginInit and EndInit bracket InitClass, so the columns and the key constraint are
            /// set up as one initialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersDataTable() {
                this.TableName = "tblConfig_AgentGroupMembers";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies table-level settings from another table. The compared properties are copied
            /// only where they differ from that table's DataSet; table must belong to a DataSet,
            /// since table.DataSet is read with no null check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AgentGroupMembersDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their names as strings.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // This constructor copies no columns or rows, and the column fields keep their
                // null default.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            /// <summary>
            /// The base rebuilds columns and rows from the serialized data, and InitVars then binds
            /// the column fields to them by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected tblConfig_AgentGroupMembersDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            /// <summary>
            /// Each column property returns its cached field, which is null if the column was not
            /// found when the fields were bound.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FKAgentColumn {
                get {
                    return this.columnFKAgent;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FKAgentGroupColumn {
                get {
                    return this.columnFKAgentGroup;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SkillLevelColumn {
                get {
                    return this.columnSkillLevel;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CreatedOnColumn {
                get {
                    return this.columnCreatedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CreatedByColumn {
                get {
                    return this.columnCreatedBy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ModifiedOnColumn {
                get {
                    return this.columnModifiedOn;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ModifiedByColumn {
                get {
                    return this.columnModifiedBy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CreatedByClientIdColumn {
                get {
                    return this.columnCreatedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ModifiedByClientIdColumn {
                get {
                    return this.columnModifiedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IsDefaultColumn {
                get {
                    return this.columnIsDefault;
                }
            }
            
            /// <summary>
            /// Equals Rows.Count, which includes rows marked Deleted but not yet accepted;
            /// Browsable(false) hides it from designers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Valid indexes run from 0 to Count - 1; any other value makes Rows throw
            /// IndexOutOfRangeException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersRow this[int index] {
                get {
                    return ((tblConfig_AgentGroupMembersRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// These four events are raised by the On... overrides below, each after the DataTable
            /// base has handled the notice.
            /// </summary>
            public event tblConfig_AgentGroupMembersRowChangeEventHandler tblConfig_AgentGroupMembersRowChanging;
            
            public event tblConfig_AgentGroupMembersRowChangeEventHandler tblConfig_AgentGroupMembersRowChanged;
            
            public event tblConfig_AgentGroupMembersRowChangeEventHandler tblConfig_AgentGroupMembersRowDeleting;
            
            public event tblConfig_AgentGroupMembersRowChangeEventHandler tblConfig_AgentGroupMembersRowDeleted;
            
            /// <summary>
            /// The row must come from this table's NewRow; a row that already belongs to a table
            /// makes Rows.Add throw ArgumentException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_AgentGroupMembersRow(tblConfig_AgentGroupMembersRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds, fills and adds a row in one call, taking each foreign key from the first
            /// column of its parent row (Pkey, for an agent group row).
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersRow AddtblConfig_AgentGroupMembersRow(System.Guid Pkey, tblConfig_AgentRow parenttblConfig_AgentRowBytblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint, tblConfig_AgentGroupRow parenttblConfig_AgentGroupRowBytblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint, int SkillLevel, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, bool IsDefault) {
                tblConfig_AgentGroupMembersRow rowtblConfig_AgentGroupMembersRow = ((tblConfig_AgentGroupMembersRow)(this.NewRow()));
                // Positions follow the InitClass column order: 0 Pkey, 1 FKAgent, 2 FKAgentGroup,
                // 3 SkillLevel and so on up to 10 IsDefault, with the foreign keys left null until
                // a parent is given.
                object[] columnValuesArray = new object[] {
                        Pkey,
                        null,
                        null,
                        SkillLevel,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId,
                        IsDefault};
                // A null parent leaves the foreign key unset, and because FKAgent and FKAgentGroup
                // do not allow DBNull, the Rows.Add below then throws NoNullAllowedException.
                if ((parenttblConfig_AgentRowBytblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint != null)) {
                    columnValuesArray[1] = parenttblConfig_AgentRowBytblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint[0];
                }
                if ((parenttblConfig_AgentGroupRowBytblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint != null)) {
                    columnValuesArray[2] = parenttblConfig_AgentGroupRowBytblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint[0];
                }
                // ItemArray fills columns 0 to 10; Presence is not in the array. SkillLevel always
                // gets the argument here, so its default of 1 applies only to rows made with
                // NewRow where it was left unset.
                rowtblConfig_AgentGroupMembersRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_AgentGroupMembersRow);
                return rowtblConfig_AgentGroupMembersRow;
            }
            
            /// <summary>
            /// Searches the primary key made by the Pkey constraint and returns null when no row
            /// has that Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_AgentGroupMembersRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            /// <summary>
            /// Gives an untyped enumerator over Rows, so each item must be cast to the typed row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the schema into a new instance made by CreateInstance; InitVars
            /// then binds the column fields to the clone's own columns by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                tblConfig_AgentGroupMembersDataTable cln = ((tblConfig_AgentGroupMembersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Used by the base Clone and copy logic to get an instance of this typed table rather
            /// than a plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new tblConfig_AgentGroupMembersDataTable();
            }

            /// <summary>
            /// Names here must match those in InitClass; a name not found leaves its field null.
            /// Presence gets no field and is reached by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnFKAgent = base.Columns["FKAgent"];
                this.columnFKAgentGroup = base.Columns["FKAgentGroup"];
                this.columnSkillLevel = base.Columns["SkillLevel"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                this.columnIsDefault = base.Columns["IsDefault"];
            }
            
            /// <summary>
            /// Same pattern as the agent group table: the columns in ItemArray order, then the key
            /// constraint and the null and default rules.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnFKAgent = new global::System.Data.DataColumn("FKAgent", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAgent);
                this.columnFKAgentGroup = new global::System.Data.DataColumn("FKAgentGroup", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAgentGroup);
                this.columnSkillLevel = new global::System.Data.DataColumn("SkillLevel", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSkillLevel);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.columnIsDefault = new global::System.Data.DataColumn("IsDefault", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsDefault);
                // the member's presence, which 152's DeviceSyncEngine sets on the memberships it makes (as DSAgent's member table holds it)
                base.Columns.Add(new global::System.Data.DataColumn("Presence", typeof(int), null, global::System.Data.MappingType.Element));
                // Passing true makes Pkey the primary key, which FindByPkey depends on.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_AgentGroupMembers_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                // Both foreign key Guids are required on every membership row.
                this.columnFKAgent.AllowDBNull = false;
                this.columnFKAgentGroup.AllowDBNull = false;
                // SkillLevel has a default of 1 but still accepts DBNull, since it sets no
                // AllowDBNull rule.
                this.columnSkillLevel.DefaultValue = ((object)(1));
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                // IsDefault must be set and starts as false.
                this.columnIsDefault.AllowDBNull = false;
                this.columnIsDefault.DefaultValue = ((object)(false));
            }
            
            /// <summary>
            /// Returns a detached membership row holding the defaults (SkillLevel 1, IsDefault
            /// false); it still needs Pkey, both foreign keys and the two timestamps before it can
            /// be added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersRow NewtblConfig_AgentGroupMembersRow() {
#pragma warning disable 612, 618
                return ((tblConfig_AgentGroupMembersRow)(this.NewRow()));
#pragma warning restore 612, 618
            }
            
            /// <summary>
            /// DataTable.NewRow creates its row through this override, so each row of this table is
            /// a tblConfig_AgentGroupMembersRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tblConfig_AgentGroupMembersRow(builder);
            }
            
            /// <summary>
            /// Reports the typed row class to the DataTable base.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(tblConfig_AgentGroupMembersRow);
            }
            
            /// <summary>
            /// The base notice first, then the typed RowChanged event with the same action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_AgentGroupMembersRowChanged != null)) {
                    this.tblConfig_AgentGroupMembersRowChanged(this, new tblConfig_AgentGroupMembersRowChangeEvent(((tblConfig_AgentGroupMembersRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// The base notice first, then the typed RowChanging event for the row about to change.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_AgentGroupMembersRowChanging != null)) {
                    this.tblConfig_AgentGroupMembersRowChanging(this, new tblConfig_AgentGroupMembersRowChangeEvent(((tblConfig_AgentGroupMembersRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after a delete: the base notice first, then the typed RowDeleted event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_AgentGroupMembersRowDeleted != null)) {
                    this.tblConfig_AgentGroupMembersRowDeleted(this, new tblConfig_AgentGroupMembersRowChangeEvent(((tblConfig_AgentGroupMembersRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a delete: the base notice first, then the typed RowDeleting event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_AgentGroupMembersRowDeleting != null)) {
                    this.tblConfig_AgentGroupMembersRowDeleting(this, new tblConfig_AgentGroupMembersRowChangeEvent(((tblConfig_AgentGroupMembersRow)(e.Row)), e.Action));
                }
            }
        }
    }
}
