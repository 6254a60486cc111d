/*
 * Declares part of a typed ADO.NET DataSet, DSYourSite, with two strongly typed configuration
 * tables whose rows are keyed by a Guid Pkey and hold reporting, naming, audit and foreign-key
 * columns. Each table caches its DataColumn objects in fields: InitClass creates the columns, and
 * InitVars re-reads them by name after Clone or deserialization, so a table stays consistent only
 * if one of the two has run. New rows come from NewRow, which the base DataTable routes through
 * NewRowFromBuilder, so every row is of the typed row class and the casts in the Add, Find and
 * indexer members succeed. The overridden On* hooks first let DataTable raise its untyped row
 * events and then forward the same change to typed handlers kept in delegate fields.
 * GetTypedTableSchema gives XML serialization a schema type for the first table and adds the
 * DataSet's schema to the caller's schema set unless a matching one is already there.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;
    
    
    public partial class DSYourSite : DataSet {
        public partial class tblConfig_IQueueExitReasonDataTable : DataTable, System.Collections.IEnumerable {
            
            /// <summary>
            /// Lock-free add accessor: it reads the handler list in anw, builds a combined delegate
            /// and publishes it with CompareExchange only if anw still holds the value that was
            /// read. If another thread changed anw in between, CompareExchange returns that newer
            /// value, so current differs from previous and the loop retries on top of it. For
            /// example, two threads subscribing at once both keep their handler, because the losing
            /// thread recombines with the winner's list. OnRowDeleting invokes whatever list anw
            /// holds.
            /// </summary>
            public event tblConfig_IQueueExitReasonRowChangeEventHandler tblConfig_IQueueExitReasonRowDeleting {
                add {
                    tblConfig_IQueueExitReasonRowChangeEventHandler current = this.anw;
                    tblConfig_IQueueExitReasonRowChangeEventHandler previous;
                    do {
                        previous = current;
                        tblConfig_IQueueExitReasonRowChangeEventHandler combined = ((tblConfig_IQueueExitReasonRowChangeEventHandler)(System.Delegate.Combine(previous, value)));
                        current = System.Threading.Interlocked.CompareExchange(ref this.anw, combined, previous);
                    } while ((current != previous));
                }
                // Same compare-and-swap retry as add, but with Delegate.Remove. Removing a handler
                // that was never added leaves the list unchanged, and removing the last handler
                // leaves anw null, which OnRowDeleting treats as having no subscribers.
                remove {
                    tblConfig_IQueueExitReasonRowChangeEventHandler current = this.anw;
                    tblConfig_IQueueExitReasonRowChangeEventHandler previous;
                    do {
                        previous = current;
                        tblConfig_IQueueExitReasonRowChangeEventHandler reduced = ((tblConfig_IQueueExitReasonRowChangeEventHandler)(System.Delegate.Remove(previous, value)));
                        current = System.Threading.Interlocked.CompareExchange(ref this.anw, reduced, previous);
                    } while ((current != previous));
                }
            }
            
            /// <summary>
            /// Identical lock-free pattern to the Deleting event, but on the anx field, which
            /// OnRowDeleted invokes after a row has been deleted.
            /// </summary>
            public event tblConfig_IQueueExitReasonRowChangeEventHandler tblConfig_IQueueExitReasonRowDeleted {
                add {
                    tblConfig_IQueueExitReasonRowChangeEventHandler current = this.anx;
                    tblConfig_IQueueExitReasonRowChangeEventHandler previous;
                    do {
                        previous = current;
                        tblConfig_IQueueExitReasonRowChangeEventHandler combined = ((tblConfig_IQueueExitReasonRowChangeEventHandler)(System.Delegate.Combine(previous, value)));
                        current = System.Threading.Interlocked.CompareExchange(ref this.anx, combined, previous);
                    } while ((current != previous));
                }
                remove {
                    tblConfig_IQueueExitReasonRowChangeEventHandler current = this.anx;
                    tblConfig_IQueueExitReasonRowChangeEventHandler previous;
                    do {
                        previous = current;
                        tblConfig_IQueueExitReasonRowChangeEventHandler reduced = ((tblConfig_IQueueExitReasonRowChangeEventHandler)(System.Delegate.Remove(previous, value)));
                        current = System.Threading.Interlocked.CompareExchange(ref this.anx, reduced, previous);
                    } while ((current != previous));
                }
            }
            
            /// <summary>
            /// Adds a row that was already built, normally by NewtblConfig_IQueueExitReasonRow.
            /// Rows.Add checks the table's constraints, so a duplicate or missing Pkey throws there
            /// and the row is not added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_IQueueExitReasonRow(tblConfig_IQueueExitReasonRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueExitReasonRow AddtblConfig_IQueueExitReasonRow(System.Guid Pkey, string Reporting, string Name, bool AutoProgrammed, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint) {
                tblConfig_IQueueExitReasonRow rowtblConfig_IQueueExitReasonRow = ((tblConfig_IQueueExitReasonRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Reporting,
                        Name,
                        AutoProgrammed,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId,
                        null};
                // With a parent row, FKNode takes the value in that row's first column. For
                // example, if the parent's first column holds Guid G, FKNode becomes G. With a
                // null parent, the slot stays null.
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint != null)) {
                    columnValuesArray[10] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint[0];
                }
                // The ItemArray is assigned before Rows.Add so that the row is checked against the
                // primary-key and non-null rules with its final values. The row is returned so the
                // caller can keep using the typed instance.
                rowtblConfig_IQueueExitReasonRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_IQueueExitReasonRow);
                return rowtblConfig_IQueueExitReasonRow;
            }
            
            /// <summary>
            /// Rows.Find searches the primary key that InitClass declares through the
            /// UniqueConstraint on Pkey. It returns null when no row has that key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueExitReasonRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_IQueueExitReasonRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            /// <summary>
            /// Enumerates the Rows collection, so foreach over the table yields its DataRow
            /// objects, which are the typed row class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the schema into a new instance made by CreateInstance. InitVars
            /// then points the cached column fields at the clone's own columns. Without it, typed
            /// accessors on the clone would read columns that belong to the original table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                tblConfig_IQueueExitReasonDataTable cln = ((tblConfig_IQueueExitReasonDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// DataTable calls this when cloning or copying the schema, so the copy is this typed
            /// class rather than a plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new tblConfig_IQueueExitReasonDataTable();
            }
            
            /// <summary>
            /// Binds each cached field to an existing column by name, after Clone or
            /// deserialization has created the columns. If a name is absent, the collection's
            /// string indexer returns null, so that field becomes null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnReporting = base.Columns["Reporting"];
                this.columnName = base.Columns["Name"];
                this.columnAutoProgrammed = base.Columns["AutoProgrammed"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                this.columnFKNode = base.Columns["FKNode"];
            }
            
            /// <summary>
            /// Column order here sets the positions used by the ItemArray in
            /// AddtblConfig_IQueueExitReasonRow. FKNode is added last, which is why it sits at
            /// index 10.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new DataColumn("Pkey", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnReporting = new DataColumn("Reporting", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnReporting);
                this.columnName = new DataColumn("Name", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnAutoProgrammed = new DataColumn("AutoProgrammed", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoProgrammed);
                this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.columnFKNode = new DataColumn("FKNode", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                // The final true makes this UniqueConstraint the table's primary key, which
                // Rows.Find in FindByPkey requires.
                this.Constraints.Add(new UniqueConstraint("tblConfig_IQueueExitReason_pk_constraint", new DataColumn[] {
                                this.columnPkey}, true));
                // Only Pkey, Reporting, Name, AutoProgrammed, CreatedOn and ModifiedOn reject
                // DBNull. The CreatedBy, ModifiedBy, the two client-id columns and FKNode may stay
                // empty.
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnReporting.AllowDBNull = false;
                // The default for Reporting, and for Name below, is the two-character string of
                // single quotes, not an empty string. A row from NewRow that is never assigned
                // these columns therefore holds that text.
                this.columnReporting.DefaultValue = "\'\'";
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = "\'\'";
                this.columnAutoProgrammed.AllowDBNull = false;
                this.columnAutoProgrammed.DefaultValue = false;
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
            }
            
            /// <summary>
            /// NewRow goes through NewRowFromBuilder, so the cast always succeeds. The row is
            /// detached until it is passed to AddtblConfig_IQueueExitReasonRow or Rows.Add.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueExitReasonRow NewtblConfig_IQueueExitReasonRow() {
                return ((tblConfig_IQueueExitReasonRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable calls this for every new row, including rows built while loading or
            /// merging. This is what makes all rows in the table the typed row class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tblConfig_IQueueExitReasonRow(builder);
            }
            
            /// <summary>
            /// Tells DataTable which row type to use when it creates row arrays, so arrays it
            /// builds for this table hold the typed rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(tblConfig_IQueueExitReasonRow);
            }
            
            /// <summary>
            /// The base call raises the untyped RowChanged event first. The typed handlers in anv
            /// then get the same row, cast to the typed class, and the same action. When no typed
            /// handler is attached, the field is null and the forwarding is skipped.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.anv != null)) {
                    this.anv(this, new tblConfig_IQueueExitReasonRowChangeEvent(((tblConfig_IQueueExitReasonRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Same forwarding before a change is committed: base RowChanging runs first, then the
            /// handlers in anu. An exception thrown by either one propagates out of the change.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.anu != null)) {
                    this.anu(this, new tblConfig_IQueueExitReasonRowChangeEvent(((tblConfig_IQueueExitReasonRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs after a deletion. Base RowDeleted is raised first, then the handlers stored by
            /// the Deleted event's accessors in anx.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.anx != null)) {
                    this.anx(this, new tblConfig_IQueueExitReasonRowChangeEvent(((tblConfig_IQueueExitReasonRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a deletion. Base RowDeleting is raised first, then the handlers stored
            /// by the Deleting event's accessors in anw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.anw != null)) {
                    this.anw(this, new tblConfig_IQueueExitReasonRowChangeEvent(((tblConfig_IQueueExitReasonRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove detaches the row outright rather than marking it Deleted, so no pending
            /// delete is kept for a later update.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblConfig_IQueueExitReasonRow(tblConfig_IQueueExitReasonRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds the XML schema type used to serialize this table. It is a sequence of any XSD
            /// content plus one required diffgram element, with fixed attributes for the DataSet
            /// namespace and the table type name. The DataSet's full schema is added to the
            /// caller's schema set unless a comparison below finds it is already present.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                DSYourSite ds = new DSYourSite();
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                // MinOccurs 0 and MaxOccurs decimal.MaxValue let any number of XSD elements
                // appear, including none. The diffgram element below keeps MinOccurs 1.
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tblConfig_IQueueExitReasonDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // GetSchemaSerializable is called on a fresh DSYourSite, so the schema reflects
                // the DataSet's declared structure, not data held by any other instance.
                System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // The byte comparison runs only when the set already has schemas in the same
                // target namespace. Otherwise the DataSet schema is added straight away.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                    System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                    try {
                        System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        // Each candidate schema in the namespace is written into s2, which is
                        // cleared first, and compared with s1. Schemas of different serialized
                        // length are skipped without reading any bytes.
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Reads both streams one byte at a time until the end of s1 or the
                                // first unequal pair. Reaching s1's end means the type is returned
                                // without adding dsSchema again, which keeps the set from holding
                                // two copies.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // Both streams are closed whether the method returns early from the loop,
                        // falls through, or throws while writing a schema.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when no candidate ended the comparison at the end of s1, or when the
                // namespace was absent, so the DataSet schema joins the caller's set before the
                // type is returned.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        [Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblConfig_IQueueVoiceCallbackQueueDataTable : DataTable, System.Collections.IEnumerable {
            
            /// <summary>
            /// Each cached column field is filled by InitClass on normal construction, or by
            /// InitVars after Clone or deserialization. The typed column properties return these
            /// fields as they are.
            /// </summary>
            private DataColumn columnPkey;
            
            private DataColumn columnReporting;
            
            private DataColumn columnName;
            
            private DataColumn columnAutoProgrammed;
            
            private DataColumn columnFKMediaServerID;
            
            private DataColumn columnCreatedOn;
            
            private DataColumn columnCreatedBy;
            
            private DataColumn columnModifiedOn;
            
            private DataColumn columnModifiedBy;
            
            private DataColumn columnCreatedByClientId;
            
            private DataColumn columnModifiedByClientId;

            /// <summary>
            /// The table name is set before the schema is built. BeginInit and EndInit bracket
            /// InitClass so the columns and constraints are set up as one initialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueVoiceCallbackQueueDataTable() {
                this.TableName = "tblConfig_IQueueVoiceCallbackQueue";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies only table-level settings from an existing table, not its columns or rows. It
            /// reads table.DataSet, so the source table must belong to a DataSet or this throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueVoiceCallbackQueueDataTable(DataTable table) {
                this.TableName = table.TableName;
                // CaseSensitive, Locale and Namespace are copied only when they differ from the
                // DataSet's values, so values that match the DataSet are not set explicitly on
                // this table. Locale is compared by culture name through ToString.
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
            /// The base constructor restores columns and rows from serialized data. InitVars then
            /// binds the cached fields, because InitClass does not run on this path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected tblConfig_IQueueVoiceCallbackQueueDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            /// <summary>
            /// These column properties return the cached fields directly, so on a table where
            /// neither InitClass nor InitVars has run they return null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ReportingColumn {
                get {
                    return this.columnReporting;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn AutoProgrammedColumn {
                get {
                    return this.columnAutoProgrammed;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FKMediaServerIDColumn {
                get {
                    return this.columnFKMediaServerID;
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
            
            /// <summary>
            /// Count reflects every entry in Rows, including rows marked Deleted that have not yet
            /// been accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Indexes Rows by position and casts to the typed row. An index outside 0 to Count
            /// minus 1 throws from the Rows collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueVoiceCallbackQueueRow this[int index] {
                get {
                    return ((tblConfig_IQueueVoiceCallbackQueueRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// Unlike the first table's events, these four are field-like events with no custom
            /// accessors declared here.
            /// </summary>
            public event tblConfig_IQueueVoiceCallbackQueueRowChangeEventHandler tblConfig_IQueueVoiceCallbackQueueRowChanging;

            public event tblConfig_IQueueVoiceCallbackQueueRowChangeEventHandler tblConfig_IQueueVoiceCallbackQueueRowChanged;
            
            public event tblConfig_IQueueVoiceCallbackQueueRowChangeEventHandler tblConfig_IQueueVoiceCallbackQueueRowDeleting;
            
            public event tblConfig_IQueueVoiceCallbackQueueRowChangeEventHandler tblConfig_IQueueVoiceCallbackQueueRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_IQueueVoiceCallbackQueueRow(tblConfig_IQueueVoiceCallbackQueueRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The parent row parameter sits fifth because FKMediaServerID is the fifth column. Its
            /// value goes to index 4 of the array, matching the order InitVars reads the columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueVoiceCallbackQueueRow AddtblConfig_IQueueVoiceCallbackQueueRow(System.Guid Pkey, string Reporting, string Name, bool AutoProgrammed, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId) {
                tblConfig_IQueueVoiceCallbackQueueRow rowtblConfig_IQueueVoiceCallbackQueueRow = ((tblConfig_IQueueVoiceCallbackQueueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Reporting,
                        Name,
                        AutoProgrammed,
                        null,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId};
                // With a parent row, FKMediaServerID takes the value in that row's first column.
                // For example, if the parent's first column holds Guid G, index 4 becomes G. With
                // no parent, it stays null.
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint != null)) {
                    columnValuesArray[4] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint[0];
                }
                // The values are assigned by position before the row is added, so the primary-key
                // and non-null checks in Rows.Add see the complete row.
                rowtblConfig_IQueueVoiceCallbackQueueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_IQueueVoiceCallbackQueueRow);
                return rowtblConfig_IQueueVoiceCallbackQueueRow;
            }

            /// <summary>
            /// Relies on the table having a primary key on Pkey, as with the first table. It
            /// returns null when no row matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueVoiceCallbackQueueRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_IQueueVoiceCallbackQueueRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Same clone sequence as the first table: base.Clone creates a copy through
            /// CreateInstance, then InitVars rebinds the copy's cached columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                tblConfig_IQueueVoiceCallbackQueueDataTable cln = ((tblConfig_IQueueVoiceCallbackQueueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new tblConfig_IQueueVoiceCallbackQueueDataTable();
            }
            
            /// <summary>
            /// Looks up the eleven columns by name, in the same order the ItemArray uses. A renamed
            /// or missing column leaves its field null instead of throwing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnReporting = base.Columns["Reporting"];
                this.columnName = base.Columns["Name"];
                this.columnAutoProgrammed = base.Columns["AutoProgrammed"];
                this.columnFKMediaServerID = base.Columns["FKMediaServerID"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
            }
        }
    }
}
