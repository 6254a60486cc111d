namespace jaltaRen.Application.Data.Configuration {
#pragma warning disable CA1724 
    public partial class ApplicationData : global::System.Data.DataSet {       
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_AlarmSharingDataTable : global::System.Data.TypedTableBase<tblConfig_AlarmSharingRow> {

            /// <summary>
            ///Gets the strongly typed <see cref="System.Data.DataColumn"/> object named "ModifiedOn".
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ModifiedOnColumn {
                get {
                    return this.columnModifiedOn;
                }
            }

            /// <summary>
            ///Gets the strongly typed <see cref="System.Data.DataColumn"/> object named "ModifiedBy".
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ModifiedByColumn {
                get {
                    return this.columnModifiedBy;
                }
            }
            
            /// <summary>
            ///Gets the strongly typed <see cref="System.Data.DataColumn"/> object named "CreatedByClientId".
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CreatedByClientIdColumn {
                get {
                    return this.columnCreatedByClientId;
                }
            }
            
            /// <summary>
            ///Gets the strongly typed <see cref="System.Data.DataColumn"/> object named "ModifiedByClientId".
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ModifiedByClientIdColumn {
                get {
                    return this.columnModifiedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AlarmSharingRow this[int index] {
                get {
                    return ((tblConfig_AlarmSharingRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_AlarmSharingRowChangeEventHandler tblConfig_AlarmSharingRowChanging;
            
            public event tblConfig_AlarmSharingRowChangeEventHandler tblConfig_AlarmSharingRowChanged;
            
            public event tblConfig_AlarmSharingRowChangeEventHandler tblConfig_AlarmSharingRowDeleting;
            
            public event tblConfig_AlarmSharingRowChangeEventHandler tblConfig_AlarmSharingRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddtblConfig_AlarmSharingRow(tblConfig_AlarmSharingRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AlarmSharingRow AddtblConfig_AlarmSharingRow(global::System.Guid Pkey, tblConfig_AlarmConfigRow parenttblConfig_AlarmConfigRowBytblConfig_AlarmConfig_tblConfig_AlarmSharing_fk_constraint, tblConfig_EmployeeRow parenttblConfig_EmployeeRowBytblConfig_Employee_tblConfig_AlarmSharing_fk_constraint, bool IsRead, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId) {
                tblConfig_AlarmSharingRow rowtblConfig_AlarmSharingRow = ((tblConfig_AlarmSharingRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        null,
                        null,
                        IsRead,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId};
                if ((parenttblConfig_AlarmConfigRowBytblConfig_AlarmConfig_tblConfig_AlarmSharing_fk_constraint != null)) {
                    columnValuesArray[1] = parenttblConfig_AlarmConfigRowBytblConfig_AlarmConfig_tblConfig_AlarmSharing_fk_constraint[0];
                }
                if ((parenttblConfig_EmployeeRowBytblConfig_Employee_tblConfig_AlarmSharing_fk_constraint != null)) {
                    columnValuesArray[2] = parenttblConfig_EmployeeRowBytblConfig_Employee_tblConfig_AlarmSharing_fk_constraint[0];
                }
                rowtblConfig_AlarmSharingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_AlarmSharingRow);
                return rowtblConfig_AlarmSharingRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AlarmSharingRow FindByPkey(global::System.Guid Pkey) {
                return ((tblConfig_AlarmSharingRow)(this.Rows.Find(new object[] {
                        Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_AlarmSharingDataTable cln = ((tblConfig_AlarmSharingDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_AlarmSharingDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnFKAlarmID = base.Columns["FKAlarmID"];
                this.columnFKEmployeeID = base.Columns["FKEmployeeID"];
                this.columnIsRead = base.Columns["IsRead"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnFKAlarmID = new global::System.Data.DataColumn("FKAlarmID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAlarmID);
                this.columnFKEmployeeID = new global::System.Data.DataColumn("FKEmployeeID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKEmployeeID);
                this.columnIsRead = new global::System.Data.DataColumn("IsRead", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRead);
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
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_AlarmSharing_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnFKAlarmID.AllowDBNull = false;
                this.columnFKEmployeeID.AllowDBNull = false;
                this.columnIsRead.AllowDBNull = false;
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AlarmSharingRow NewtblConfig_AlarmSharingRow() {
                return ((tblConfig_AlarmSharingRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblConfig_AlarmSharingRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_AlarmSharingRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_AlarmSharingRowChanged != null)) {
                    this.tblConfig_AlarmSharingRowChanged(this, new tblConfig_AlarmSharingRowChangeEvent(((tblConfig_AlarmSharingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_AlarmSharingRowChanging != null)) {
                    this.tblConfig_AlarmSharingRowChanging(this, new tblConfig_AlarmSharingRowChangeEvent(((tblConfig_AlarmSharingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_AlarmSharingRowDeleted != null)) {
                    this.tblConfig_AlarmSharingRowDeleted(this, new tblConfig_AlarmSharingRowChangeEvent(((tblConfig_AlarmSharingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_AlarmSharingRowDeleting != null)) {
                    this.tblConfig_AlarmSharingRowDeleting(this, new tblConfig_AlarmSharingRowChangeEvent(((tblConfig_AlarmSharingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemovetblConfig_AlarmSharingRow(tblConfig_AlarmSharingRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                ApplicationData ds = new ApplicationData();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tblConfig_AlarmSharingDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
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
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblConfig_AlarmStatusDataTable : global::System.Data.TypedTableBase<tblConfig_AlarmStatusRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnFKAlarmID;
            
            private global::System.Data.DataColumn columnFKEmployeeID;
            
            private global::System.Data.DataColumn columnIsAlarming;

            private global::System.Data.DataColumn columnLastTimeAlarmTriggered;

            private global::System.Data.DataColumn columnLastTimeClearTriggered;

            private global::System.Data.DataColumn columnAlarmedConfigItems;

            private global::System.Data.DataColumn columnCreatedBy;

            private global::System.Data.DataColumn columnCreatedOn;

            private global::System.Data.DataColumn columnModifiedOn;

            private global::System.Data.DataColumn columnModifiedBy;

            private global::System.Data.DataColumn columnCreatedByClientId;

            private global::System.Data.DataColumn columnModifiedByClientId;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AlarmStatusDataTable() {
                this.TableName = "tblConfig_AlarmStatus";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal tblConfig_AlarmStatusDataTable(global::System.Data.DataTable table) {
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
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected tblConfig_AlarmStatusDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FKAlarmIDColumn {
                get {
                    return this.columnFKAlarmID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FKEmployeeIDColumn {
                get {
                    return this.columnFKEmployeeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IsAlarmingColumn {
                get {
                    return this.columnIsAlarming;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn LastTimeAlarmTriggeredColumn {
                get {
                    return this.columnLastTimeAlarmTriggered;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn LastTimeClearTriggeredColumn {
                get {
                    return this.columnLastTimeClearTriggered;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn AlarmedConfigItemsColumn {
                get {
                    return this.columnAlarmedConfigItems;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CreatedByColumn {
                get {
                    return this.columnCreatedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CreatedOnColumn {
                get {
                    return this.columnCreatedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ModifiedOnColumn {
                get {
                    return this.columnModifiedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ModifiedByColumn {
                get {
                    return this.columnModifiedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CreatedByClientIdColumn {
                get {
                    return this.columnCreatedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ModifiedByClientIdColumn {
                get {
                    return this.columnModifiedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AlarmStatusRow this[int index] {
                get {
                    return ((tblConfig_AlarmStatusRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_AlarmStatusRowChangeEventHandler tblConfig_AlarmStatusRowChanging;
            
            public event tblConfig_AlarmStatusRowChangeEventHandler tblConfig_AlarmStatusRowChanged;
            
            public event tblConfig_AlarmStatusRowChangeEventHandler tblConfig_AlarmStatusRowDeleting;
            
            public event tblConfig_AlarmStatusRowChangeEventHandler tblConfig_AlarmStatusRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddtblConfig_AlarmStatusRow(tblConfig_AlarmStatusRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AlarmStatusRow AddtblConfig_AlarmStatusRow(global::System.Guid Pkey, tblConfig_AlarmConfigRow parenttblConfig_AlarmConfigRowBytblConfig_AlarmConfig_tblConfig_AlarmStatus_fk_constraint, tblConfig_EmployeeRow parenttblConfig_EmployeeRowBytblConfig_Employee_tblConfig_AlarmStatus_fk_constraint, bool IsAlarming, System.DateTime LastTimeAlarmTriggered, System.DateTime LastTimeClearTriggered, string AlarmedConfigItems, string CreatedBy, System.DateTime CreatedOn, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId) {
                tblConfig_AlarmStatusRow rowtblConfig_AlarmStatusRow = ((tblConfig_AlarmStatusRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        null,
                        null,
                        IsAlarming,
                        LastTimeAlarmTriggered,
                        LastTimeClearTriggered,
                        AlarmedConfigItems,
                        CreatedBy,
                        CreatedOn,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId};
                if ((parenttblConfig_AlarmConfigRowBytblConfig_AlarmConfig_tblConfig_AlarmStatus_fk_constraint != null)) {
                    columnValuesArray[1] = parenttblConfig_AlarmConfigRowBytblConfig_AlarmConfig_tblConfig_AlarmStatus_fk_constraint[0];
                }
                if ((parenttblConfig_EmployeeRowBytblConfig_Employee_tblConfig_AlarmStatus_fk_constraint != null)) {
                    columnValuesArray[2] = parenttblConfig_EmployeeRowBytblConfig_Employee_tblConfig_AlarmStatus_fk_constraint[0];
                }
                rowtblConfig_AlarmStatusRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_AlarmStatusRow);
                return rowtblConfig_AlarmStatusRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AlarmStatusRow FindByPkey(global::System.Guid Pkey) {
                return ((tblConfig_AlarmStatusRow)(this.Rows.Find(new object[] {
                        Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_AlarmStatusDataTable cln = ((tblConfig_AlarmStatusDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_AlarmStatusDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnFKAlarmID = base.Columns["FKAlarmID"];
                this.columnFKEmployeeID = base.Columns["FKEmployeeID"];
                this.columnIsAlarming = base.Columns["IsAlarming"];
                this.columnLastTimeAlarmTriggered = base.Columns["LastTimeAlarmTriggered"];
                this.columnLastTimeClearTriggered = base.Columns["LastTimeClearTriggered"];
                this.columnAlarmedConfigItems = base.Columns["AlarmedConfigItems"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnFKAlarmID = new global::System.Data.DataColumn("FKAlarmID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAlarmID);
                this.columnFKEmployeeID = new global::System.Data.DataColumn("FKEmployeeID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKEmployeeID);
                this.columnIsAlarming = new global::System.Data.DataColumn("IsAlarming", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsAlarming);
                this.columnLastTimeAlarmTriggered = new global::System.Data.DataColumn("LastTimeAlarmTriggered", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastTimeAlarmTriggered);
                this.columnLastTimeClearTriggered = new global::System.Data.DataColumn("LastTimeClearTriggered", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastTimeClearTriggered);
                this.columnAlarmedConfigItems = new global::System.Data.DataColumn("AlarmedConfigItems", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlarmedConfigItems);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_AlarmStatus_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnFKAlarmID.AllowDBNull = false;
                this.columnFKEmployeeID.AllowDBNull = false;
                this.columnIsAlarming.AllowDBNull = false;
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AlarmStatusRow NewtblConfig_AlarmStatusRow() {
                return ((tblConfig_AlarmStatusRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblConfig_AlarmStatusRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_AlarmStatusRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_AlarmStatusRowChanged != null)) {
                    this.tblConfig_AlarmStatusRowChanged(this, new tblConfig_AlarmStatusRowChangeEvent(((tblConfig_AlarmStatusRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_AlarmStatusRowChanging != null)) {
                    this.tblConfig_AlarmStatusRowChanging(this, new tblConfig_AlarmStatusRowChangeEvent(((tblConfig_AlarmStatusRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_AlarmStatusRowDeleted != null)) {
                    this.tblConfig_AlarmStatusRowDeleted(this, new tblConfig_AlarmStatusRowChangeEvent(((tblConfig_AlarmStatusRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_AlarmStatusRowDeleting != null)) {
                    this.tblConfig_AlarmStatusRowDeleting(this, new tblConfig_AlarmStatusRowChangeEvent(((tblConfig_AlarmStatusRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemovetblConfig_AlarmStatusRow(tblConfig_AlarmStatusRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
#pragma warning restore 1591
