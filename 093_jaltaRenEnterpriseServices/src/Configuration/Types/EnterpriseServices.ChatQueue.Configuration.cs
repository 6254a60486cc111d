/*
 * Defines two strongly typed tables inside the DSYourSite dataset: one holding per-employee
 * attribute rows and one holding chat queue settings, each exposing its columns through typed
 * fields and its rows through typed row classes. Building a table adds the columns with fixed
 * names and positions. After cloning or deserializing, InitVars looks the same columns up again by
 * name and rebinds the fields to them. The base DataTable's row events are wrapped so that typed
 * events fire after the untyped ones. GetTypedTableSchema describes the table for XML
 * serialization and adds the dataset schema to the caller's schema set unless a byte-identical
 * copy is already there.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Xml.Serialization;


#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_Attributes_6150_EmployeeDataTable : DataTable, IEnumerable {
            
            /// <summary>
            /// The four typed row events are raised from the OnRowChanging, OnRowChanged,
            /// OnRowDeleting and OnRowDeleted overrides below, always after the base DataTable has
            /// raised its own untyped event for the same change.
            /// </summary>
            public event tblConfig_Attributes_6150_EmployeeRowChangeEventHandler tblConfig_Attributes_6150_EmployeeRowChanging;
            
            public event tblConfig_Attributes_6150_EmployeeRowChangeEventHandler tblConfig_Attributes_6150_EmployeeRowChanged;
            
            public event tblConfig_Attributes_6150_EmployeeRowChangeEventHandler tblConfig_Attributes_6150_EmployeeRowDeleting;
            
            public event tblConfig_Attributes_6150_EmployeeRowChangeEventHandler tblConfig_Attributes_6150_EmployeeRowDeleted;
            /// <summary>
            /// Rows.Add checks the row against the table's constraints when it is added, so a
            /// duplicate Pkey, a null in a non-nullable column, or a row that belongs to another
            /// table makes this call throw.
            /// </summary>
            [DebuggerNonUserCode()]
            public void AddtblConfig_Attributes_6150_EmployeeRow(tblConfig_Attributes_6150_EmployeeRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Builds the row from positional values whose order must match the column order in
            /// InitClass: Pkey at 0, BackOfficeURL at 1, EmployeePublicFolderName at 2, FKEmployee
            /// at 3, and so on up to ModifiedByClientId at 11.
            /// </summary>
            [DebuggerNonUserCode()]
            public tblConfig_Attributes_6150_EmployeeRow AddtblConfig_Attributes_6150_EmployeeRow(System.Guid Pkey, string BackOfficeURL, string EmployeePublicFolderName, tblConfig_EmployeeRow parenttblConfig_EmployeeRowBytblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint, bool DeviceIsOk, System.DateTime DeviceLastTested, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId) {
                tblConfig_Attributes_6150_EmployeeRow rowtblConfig_Attributes_6150_EmployeeRow = ((tblConfig_Attributes_6150_EmployeeRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        BackOfficeURL,
                        EmployeePublicFolderName,
                        null,
                        DeviceIsOk,
                        DeviceLastTested,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId};
                // With no parent row, slot 3 stays null. FKEmployee has no default value and does
                // not allow DBNull, so Rows.Add below will reject the row.
                if ((parenttblConfig_EmployeeRowBytblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint != null)) {
                    // The foreign key is taken from the parent row's first column value and is
                    // stored in slot 3, which is FKEmployee.
                    columnValuesArray[3] = parenttblConfig_EmployeeRowBytblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint[0];
                }
                // The values are assigned while the row is still detached. Constraint checks
                // therefore happen only at the Rows.Add call that follows.
                rowtblConfig_Attributes_6150_EmployeeRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_Attributes_6150_EmployeeRow);
                return rowtblConfig_Attributes_6150_EmployeeRow;
            }
            
            /// <summary>
            /// Rows.Find searches by the table's primary key, which is Pkey because of the unique
            /// constraint built in InitClass. It returns null when no row has that key.
            /// </summary>
            [DebuggerNonUserCode()]
            public tblConfig_Attributes_6150_EmployeeRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_Attributes_6150_EmployeeRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            /// <summary>
            /// Yields the rows as plain objects typed as object, so foreach callers must cast each
            /// one to tblConfig_Attributes_6150_EmployeeRow themselves.
            /// </summary>
            [DebuggerNonUserCode()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// base.Clone copies the schema into an instance made by CreateInstance. InitVars then
            /// points the column fields at the clone's own columns instead of leaving them unset.
            /// </summary>
            [DebuggerNonUserCode()]
            public override DataTable Clone() {
                tblConfig_Attributes_6150_EmployeeDataTable cln = ((tblConfig_Attributes_6150_EmployeeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Called by the base class during cloning and copying, so the copies keep this typed
            /// subclass instead of becoming plain DataTables.
            /// </summary>
            [DebuggerNonUserCode()]
            protected override DataTable CreateInstance() {
                return new tblConfig_Attributes_6150_EmployeeDataTable();
            }
            
            /// <summary>
            /// Rebinds each column field by name after the columns already exist. The
            /// DataColumnCollection string indexer returns null for a name it cannot find, so a
            /// missing column leaves its field null instead of throwing.
            /// </summary>
            [DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnBackOfficeURL = base.Columns["BackOfficeURL"];
                this.columnEmployeePublicFolderName = base.Columns["EmployeePublicFolderName"];
                this.columnFKEmployee = base.Columns["FKEmployee"];
                this.columnDeviceIsOk = base.Columns["DeviceIsOk"];
                this.columnDeviceLastTested = base.Columns["DeviceLastTested"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
            }
            
            /// <summary>
            /// Creates and adds the twelve columns in a fixed order, and that order sets the
            /// ItemArray positions used by the value-based Add method. It then sets the key, the
            /// nullability rules and the defaults.
            /// </summary>
            [DebuggerNonUserCode()]
            private void InitClass() {
                this.columnPkey = new DataColumn("Pkey", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnBackOfficeURL = new DataColumn("BackOfficeURL", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnBackOfficeURL);
                this.columnEmployeePublicFolderName = new DataColumn("EmployeePublicFolderName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnEmployeePublicFolderName);
                this.columnFKEmployee = new DataColumn("FKEmployee", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnFKEmployee);
                this.columnDeviceIsOk = new DataColumn("DeviceIsOk", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnDeviceIsOk);
                this.columnDeviceLastTested = new DataColumn("DeviceLastTested", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnDeviceLastTested);
                this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                // Passing true makes this unique constraint the table's primary key, and
                // FindByPkey depends on that key.
                this.Constraints.Add(new UniqueConstraint("tblConfig_Attributes_6150_Employee_pk_constraint", new DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnBackOfficeURL.AllowDBNull = false;
                // The default is a literal string of two apostrophe characters, not an empty
                // string, so a row left unset here stores that two-character text.
                this.columnBackOfficeURL.DefaultValue = "\'\'";
                this.columnEmployeePublicFolderName.AllowDBNull = false;
                this.columnEmployeePublicFolderName.DefaultValue = "\'\'";
                // FKEmployee is required and has no default, so every row must get a value here
                // before it is added.
                this.columnFKEmployee.AllowDBNull = false;
                this.columnDeviceIsOk.AllowDBNull = false;
                // DeviceIsOk defaults to false. DeviceLastTested, CreatedBy, ModifiedBy and the
                // two client-id columns have no AllowDBNull rule set here.
                this.columnDeviceIsOk.DefaultValue = false;
                // CreatedOn and ModifiedOn are required and have no default, so callers must set
                // both before adding a row.
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached row filled with column defaults. It joins the table only when
            /// passed to AddtblConfig_Attributes_6150_EmployeeRow.
            /// </summary>
            [DebuggerNonUserCode()]
            public tblConfig_Attributes_6150_EmployeeRow NewtblConfig_Attributes_6150_EmployeeRow() {
                return ((tblConfig_Attributes_6150_EmployeeRow)(this.NewRow()));
            }
            
            /// <summary>
            /// NewRow builds every row through this override, which is why the casts to
            /// tblConfig_Attributes_6150_EmployeeRow elsewhere in this class succeed.
            /// </summary>
            [DebuggerNonUserCode()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tblConfig_Attributes_6150_EmployeeRow(builder);
            }
            
            [DebuggerNonUserCode()]
            protected override Type GetRowType() {
                return typeof(tblConfig_Attributes_6150_EmployeeRow);
            }
            
            /// <summary>
            /// The base call comes first, so subscribers to the untyped RowChanged event run before
            /// the typed event is raised with the cast row and the same action.
            /// </summary>
            [DebuggerNonUserCode()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_Attributes_6150_EmployeeRowChanged != null)) {
                    this.tblConfig_Attributes_6150_EmployeeRowChanged(this, new tblConfig_Attributes_6150_EmployeeRowChangeEvent(((tblConfig_Attributes_6150_EmployeeRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// The typed changing event is raised only after the base class has handled the pending
            /// change, and it passes on the same DataRowAction.
            /// </summary>
            [DebuggerNonUserCode()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_Attributes_6150_EmployeeRowChanging != null)) {
                    this.tblConfig_Attributes_6150_EmployeeRowChanging(this, new tblConfig_Attributes_6150_EmployeeRowChangeEvent(((tblConfig_Attributes_6150_EmployeeRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raises the typed deleted notification once the base has handled the deletion,
            /// reusing e.Action from the untyped arguments.
            /// </summary>
            [DebuggerNonUserCode()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_Attributes_6150_EmployeeRowDeleted != null)) {
                    this.tblConfig_Attributes_6150_EmployeeRowDeleted(this, new tblConfig_Attributes_6150_EmployeeRowChangeEvent(((tblConfig_Attributes_6150_EmployeeRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raises the typed deleting notification before the row is marked deleted, after the
            /// base class's own handling.
            /// </summary>
            [DebuggerNonUserCode()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_Attributes_6150_EmployeeRowDeleting != null)) {
                    this.tblConfig_Attributes_6150_EmployeeRowDeleting(this, new tblConfig_Attributes_6150_EmployeeRowChangeEvent(((tblConfig_Attributes_6150_EmployeeRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove takes the row out of the collection completely rather than marking it
            /// Deleted, so no pending deletion remains for a later update to send.
            /// </summary>
            [DebuggerNonUserCode()]
            public void RemovetblConfig_Attributes_6150_EmployeeRow(tblConfig_Attributes_6150_EmployeeRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Describes the table for XML serialization as a complex type. Its content is any
            /// number of XML Schema elements followed by one diffgram element, and it carries fixed
            /// namespace and tableTypeName attributes. As a side effect it makes sure the dataset
            /// schema is in xs.
            /// </summary>
            [DebuggerNonUserCode()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                // A fresh dataset instance is created only to read its Namespace and its
                // serializable schema.
                DSYourSite ds = new DSYourSite();
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                // Setting MaxOccurs to decimal.MaxValue makes this wildcard unbounded, so any
                // number of schema elements may precede the diffgram.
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
                attribute2.FixedValue = "tblConfig_Attributes_6150_EmployeeDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // The rest of the method adds this schema to xs unless xs already holds a
                // byte-for-byte identical schema for the same target namespace.
                System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // When xs has nothing in this target namespace, the comparison is skipped and the
                // schema is added directly.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                    System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                    try {
                        System.Xml.Schema.XmlSchema schema = null;
                        // The dataset schema is serialized once into s1, and every candidate
                        // schema is compared against those bytes.
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((System.Xml.Schema.XmlSchema)(schemas.Current));
                            // s2 is truncated for each candidate, so bytes from an earlier, longer
                            // schema cannot leak into the comparison.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Candidates of a different serialized length cannot be identical, so
                            // the byte loop runs only when the lengths match.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // The loop advances while the bytes agree. For two 10-byte streams
                                // that first differ at byte 4, ReadByte leaves s1.Position at 5,
                                // which is not 10, so the next candidate is tried.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Reaching the end of s1 means every byte matched. The schema is
                                // already present, so the type is returned without adding a
                                // duplicate.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // Both memory streams are closed whether the method returns early from the
                        // match or an exception leaves the loop.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when no identical schema was found, including the case where the
                // namespace was absent.
                xs.Add(dsSchema);
                return type;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [Serializable()]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public partial class tblConfig_Attributes_Chat_QueueDataTable : DataTable, IEnumerable {
            
            /// <summary>
            /// Each column field is returned unchanged by the matching Column property below, and a
            /// field stays null until InitClass or InitVars assigns it.
            /// </summary>
            private DataColumn columnPkey;
            
            private DataColumn columnInterflowTime;
            
            private DataColumn columnRequeueTime;
            
            private DataColumn columnPriority;
            
            private DataColumn columnHoldRequeueTimeOut;
            
            private DataColumn columnNonAvailableRequeueTime;
            
            private DataColumn columnTranscriptEmailAddress;
            
            private DataColumn columnProvideTranscript;
            
            private DataColumn columnFKResponseInsideBusinessHours;
            
            private DataColumn columnFKResponseOutsideBusinessHours;
            
            private DataColumn columnFKInterflowQueue;
            
            private DataColumn columnFKQueue;
            
            private DataColumn columnResponseEnabled;
            
            private DataColumn columnPublicMailAddress;
            
            private DataColumn columnPublicFolderName;
            
            private DataColumn columnBackOfficeURL;
            
            private DataColumn columnDeviceIsOk;
            
            private DataColumn columnDeviceLastTested;
            
            private DataColumn columnMaxRouteToAgent;
            
            private DataColumn columnCreatedOn;
            
            private DataColumn columnCreatedBy;
            
            private DataColumn columnModifiedOn;
            
            private DataColumn columnModifiedBy;
            
            private DataColumn columnCreatedByClientId;
            
            private DataColumn columnModifiedByClientId;
            
            /// <summary>
            /// Typed row events for the chat queue table, declared with
            /// tblConfig_Attributes_Chat_QueueRowChangeEventHandler.
            /// </summary>
            public event tblConfig_Attributes_Chat_QueueRowChangeEventHandler tblConfig_Attributes_Chat_QueueRowChanging;
            
            public event tblConfig_Attributes_Chat_QueueRowChangeEventHandler tblConfig_Attributes_Chat_QueueRowChanged;
            
            public event tblConfig_Attributes_Chat_QueueRowChangeEventHandler tblConfig_Attributes_Chat_QueueRowDeleting;
            
            public event tblConfig_Attributes_Chat_QueueRowChangeEventHandler tblConfig_Attributes_Chat_QueueRowDeleted;
            /// <summary>
            /// The table name is set first, and InitClass then runs between BeginInit and EndInit,
            /// so the schema is built while the table is in initialization mode.
            /// </summary>
            [DebuggerNonUserCode()]
            public tblConfig_Attributes_Chat_QueueDataTable() {
                this.TableName = "tblConfig_Attributes_Chat_Queue";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies table-level settings from another table but adds no columns itself.
            /// table.DataSet must not be null, because every comparison reads from it.
            /// </summary>
            [DebuggerNonUserCode()]
            internal tblConfig_Attributes_Chat_QueueDataTable(DataTable table) {
                this.TableName = table.TableName;
                // Case sensitivity, locale and namespace are copied only when the source table
                // overrides its dataset's value, so values inherited from the dataset are not
                // pinned onto this table.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string form, so two culture objects with the same
                // name count as equal.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied unconditionally.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The base constructor restores the columns from the serialized data, and InitVars
            /// then rebinds the column fields to them by name.
            /// </summary>
            [DebuggerNonUserCode()]
            protected tblConfig_Attributes_Chat_QueueDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Each Column property returns its field, which may be null if InitVars did not find a
            /// column of that name.
            /// </summary>
            [DebuggerNonUserCode()]
            public DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn InterflowTimeColumn {
                get {
                    return this.columnInterflowTime;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn RequeueTimeColumn {
                get {
                    return this.columnRequeueTime;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn PriorityColumn {
                get {
                    return this.columnPriority;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn HoldRequeueTimeOutColumn {
                get {
                    return this.columnHoldRequeueTimeOut;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn NonAvailableRequeueTimeColumn {
                get {
                    return this.columnNonAvailableRequeueTime;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn TranscriptEmailAddressColumn {
                get {
                    return this.columnTranscriptEmailAddress;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ProvideTranscriptColumn {
                get {
                    return this.columnProvideTranscript;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn FKResponseInsideBusinessHoursColumn {
                get {
                    return this.columnFKResponseInsideBusinessHours;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn FKResponseOutsideBusinessHoursColumn {
                get {
                    return this.columnFKResponseOutsideBusinessHours;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn FKInterflowQueueColumn {
                get {
                    return this.columnFKInterflowQueue;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn FKQueueColumn {
                get {
                    return this.columnFKQueue;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ResponseEnabledColumn {
                get {
                    return this.columnResponseEnabled;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn PublicMailAddressColumn {
                get {
                    return this.columnPublicMailAddress;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn PublicFolderNameColumn {
                get {
                    return this.columnPublicFolderName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn BackOfficeURLColumn {
                get {
                    return this.columnBackOfficeURL;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn DeviceIsOkColumn {
                get {
                    return this.columnDeviceIsOk;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn DeviceLastTestedColumn {
                get {
                    return this.columnDeviceLastTested;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn MaxRouteToAgentColumn {
                get {
                    return this.columnMaxRouteToAgent;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn CreatedOnColumn {
                get {
                    return this.columnCreatedOn;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn CreatedByColumn {
                get {
                    return this.columnCreatedBy;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ModifiedOnColumn {
                get {
                    return this.columnModifiedOn;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ModifiedByColumn {
                get {
                    return this.columnModifiedBy;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn CreatedByClientIdColumn {
                get {
                    return this.columnCreatedByClientId;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ModifiedByClientIdColumn {
                get {
                    return this.columnModifiedByClientId;
                }
            }
            
            /// <summary>
            /// Browsable(false) hides Count from designer property grids. The value is simply
            /// Rows.Count.
            /// </summary>
            [DebuggerNonUserCode()]
            [Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Indexes the Rows collection directly, so an out-of-range index throws from Rows, and
            /// the result is cast to the typed row class.
            /// </summary>
            [DebuggerNonUserCode()]
            public tblConfig_Attributes_Chat_QueueRow this[int index] {
                get {
                    return ((tblConfig_Attributes_Chat_QueueRow)(this.Rows[index]));
                }
            }
        }
    }
}

#pragma warning restore 1591
