namespace jaltaRen.Application.Data.Configuration {
    using System.Data;
    using System.ComponentModel;
    using System.Diagnostics;
    using System;
    using System.Xml.Schema;
    using System.Runtime.Serialization;
    using System.IO;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;

    public partial class ApplicationData : DataSet {
        public partial class tblConfig_AlarmConfigDataTable : TypedTableBase<tblConfig_AlarmConfigRow> {
            
            [DebuggerNonUserCode()]
            private void InitClass() {
                this.columnPkey = new DataColumn("Pkey", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnFKEmployeeID = new DataColumn("FKEmployeeID", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKEmployeeID);
                this.columnExpression = new DataColumn("Expression", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnExpression);
                this.columnIsSoundEnabled = new DataColumn("IsSoundEnabled", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSoundEnabled);
                this.columnIsToasterEnabled = new DataColumn("IsToasterEnabled", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsToasterEnabled);
                this.columnNotifyHttpURL = new DataColumn("NotifyHttpURL", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnNotifyHttpURL);
                this.columnName = new DataColumn("Name", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnIsEnabled = new DataColumn("IsEnabled", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEnabled);
                this.columnIsAlarmingPerInteractionEnabled = new DataColumn("IsAlarmingPerInteractionEnabled", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsAlarmingPerInteractionEnabled);
                this.columnIsBusinessHoursEnabled = new DataColumn("IsBusinessHoursEnabled", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsBusinessHoursEnabled);
                this.columnThreshold = new DataColumn("Threshold", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnThreshold);
                this.columnMediaServerIds = new DataColumn("MediaServerIds", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMediaServerIds);
                this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.Constraints.Add(new UniqueConstraint("tblConfig_AlarmConfig_pk_constraint", new DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnFKEmployeeID.AllowDBNull = false;
                this.columnExpression.AllowDBNull = false;
                this.columnExpression.DefaultValue = "";
                this.columnIsSoundEnabled.AllowDBNull = false;
                this.columnIsSoundEnabled.DefaultValue = System.Convert.ToBoolean(0);
                this.columnIsToasterEnabled.AllowDBNull = false;
                this.columnIsToasterEnabled.DefaultValue = System.Convert.ToBoolean(0);
                this.columnNotifyHttpURL.AllowDBNull = false;
                this.columnNotifyHttpURL.DefaultValue = "";
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = "";
                this.columnIsEnabled.AllowDBNull = false;
                this.columnIsEnabled.DefaultValue = System.Convert.ToBoolean(1);
                this.columnIsAlarmingPerInteractionEnabled.AllowDBNull = false;
                this.columnIsAlarmingPerInteractionEnabled.DefaultValue = System.Convert.ToBoolean(0);
                this.columnIsBusinessHoursEnabled.AllowDBNull = false;
                this.columnIsBusinessHoursEnabled.DefaultValue = System.Convert.ToBoolean(1);
                this.columnThreshold.AllowDBNull = false;
                this.columnThreshold.DefaultValue = System.Convert.ToInt32(10);
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnModifiedBy.AllowDBNull = false;
                this.columnModifiedBy.DefaultValue = "";
            }
            
            [DebuggerNonUserCode()]
            public tblConfig_AlarmConfigRow NewtblConfig_AlarmConfigRow() {
                return ((tblConfig_AlarmConfigRow)(this.NewRow()));
            }

            [DebuggerNonUserCode()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tblConfig_AlarmConfigRow(builder);
            }
            
            [DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_AlarmConfigRow);
            }
            
            [DebuggerNonUserCode()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_AlarmConfigRowChanged != null)) {
                    this.tblConfig_AlarmConfigRowChanged(this, new tblConfig_AlarmConfigRowChangeEvent(((tblConfig_AlarmConfigRow)(e.Row)), e.Action));
                }
            }
            
            [DebuggerNonUserCode()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_AlarmConfigRowChanging != null)) {
                    this.tblConfig_AlarmConfigRowChanging(this, new tblConfig_AlarmConfigRowChangeEvent(((tblConfig_AlarmConfigRow)(e.Row)), e.Action));
                }
            }
            
            [DebuggerNonUserCode()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_AlarmConfigRowDeleted != null)) {
                    this.tblConfig_AlarmConfigRowDeleted(this, new tblConfig_AlarmConfigRowChangeEvent(((tblConfig_AlarmConfigRow)(e.Row)), e.Action));
                }
            }
            
            [DebuggerNonUserCode()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_AlarmConfigRowDeleting != null)) {
                    this.tblConfig_AlarmConfigRowDeleting(this, new tblConfig_AlarmConfigRowChangeEvent(((tblConfig_AlarmConfigRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public void RemovetblConfig_AlarmConfigRow(tblConfig_AlarmConfigRow row) {
                this.Rows.Remove(row);
            }
            
            [DebuggerNonUserCode()]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                ApplicationData ds = new ApplicationData();
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tblConfig_AlarmConfigDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    MemoryStream s1 = new MemoryStream();
                    MemoryStream s2 = new MemoryStream();
                    try {
                        XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((XmlSchema)(schemas.Current));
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
        
        [Serializable()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public class tblConfig_AlarmConfigItemsDataTable : TypedTableBase<tblConfig_AlarmConfigItemsRow> {
            
            private DataColumn columnPkey;

            private DataColumn columnFKAlarmID;

            private DataColumn columnDeviceType;

            private DataColumn columnDeviceID;

            private DataColumn columnCreatedOn;

            private DataColumn columnCreatedBy;

            private DataColumn columnModifiedOn;

            private DataColumn columnModifiedBy;

            private DataColumn columnCreatedByClientId;

            private DataColumn columnModifiedByClientId;

            [DebuggerNonUserCode()]
            public tblConfig_AlarmConfigItemsDataTable() {
                this.TableName = "tblConfig_AlarmConfigItems";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode()]
            internal tblConfig_AlarmConfigItemsDataTable(DataTable table) {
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

            [DebuggerNonUserCode()]
            protected tblConfig_AlarmConfigItemsDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [DebuggerNonUserCode()]
            public DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }

            [DebuggerNonUserCode()]
            public DataColumn FKAlarmIDColumn {
                get {
                    return this.columnFKAlarmID;
                }
            }

            [DebuggerNonUserCode()]
            public DataColumn DeviceTypeColumn {
                get {
                    return this.columnDeviceType;
                }
            }

            [DebuggerNonUserCode()]
            public DataColumn DeviceIDColumn {
                get {
                    return this.columnDeviceID;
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

            [DebuggerNonUserCode()]
            [Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [DebuggerNonUserCode()]
            public tblConfig_AlarmConfigItemsRow this[int index] {
                get {
                    return ((tblConfig_AlarmConfigItemsRow)(this.Rows[index]));
                }
            }

            public event tblConfig_AlarmConfigItemsRowChangeEventHandler tblConfig_AlarmConfigItemsRowChanging;

            public event tblConfig_AlarmConfigItemsRowChangeEventHandler tblConfig_AlarmConfigItemsRowChanged;

            public event tblConfig_AlarmConfigItemsRowChangeEventHandler tblConfig_AlarmConfigItemsRowDeleting;

            public event tblConfig_AlarmConfigItemsRowChangeEventHandler tblConfig_AlarmConfigItemsRowDeleted;

            [DebuggerNonUserCode()]
            public void AddtblConfig_AlarmConfigItemsRow(tblConfig_AlarmConfigItemsRow row) {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode()]
            public tblConfig_AlarmConfigItemsRow AddtblConfig_AlarmConfigItemsRow(System.Guid Pkey, tblConfig_AlarmConfigRow parenttblConfig_AlarmConfigRowBytblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint, int DeviceType, System.Guid DeviceID, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId) {
                tblConfig_AlarmConfigItemsRow rowtblConfig_AlarmConfigItemsRow = ((tblConfig_AlarmConfigItemsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        null,
                        DeviceType,
                        DeviceID,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId};
                if ((parenttblConfig_AlarmConfigRowBytblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint != null)) {
                    columnValuesArray[1] = parenttblConfig_AlarmConfigRowBytblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint[0];
                }
                rowtblConfig_AlarmConfigItemsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_AlarmConfigItemsRow);
                return rowtblConfig_AlarmConfigItemsRow;
            }

            [DebuggerNonUserCode()]
            public tblConfig_AlarmConfigItemsRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_AlarmConfigItemsRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }

            [DebuggerNonUserCode()]
            public override DataTable Clone() {
                tblConfig_AlarmConfigItemsDataTable cln = ((tblConfig_AlarmConfigItemsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [DebuggerNonUserCode()]
            protected override DataTable CreateInstance() {
                return new tblConfig_AlarmConfigItemsDataTable();
            }
            
            [DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnFKAlarmID = base.Columns["FKAlarmID"];
                this.columnDeviceType = base.Columns["DeviceType"];
                this.columnDeviceID = base.Columns["DeviceID"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
            }
            
            [DebuggerNonUserCode()]
            private void InitClass() {
                this.columnPkey = new DataColumn("Pkey", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnFKAlarmID = new DataColumn("FKAlarmID", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAlarmID);
                this.columnDeviceType = new DataColumn("DeviceType", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeviceType);
                this.columnDeviceID = new DataColumn("DeviceID", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeviceID);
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
                this.Constraints.Add(new UniqueConstraint("tblConfig_AlarmConfigItems_pk_constraint", new DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnFKAlarmID.AllowDBNull = false;
                this.columnDeviceType.AllowDBNull = false;
                this.columnDeviceID.AllowDBNull = false;
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
            }
            
            [DebuggerNonUserCode()]
            public tblConfig_AlarmConfigItemsRow NewtblConfig_AlarmConfigItemsRow() {
                return ((tblConfig_AlarmConfigItemsRow)(this.NewRow()));
            }

            [DebuggerNonUserCode()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tblConfig_AlarmConfigItemsRow(builder);
            }
            
            [DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_AlarmConfigItemsRow);
            }
            
            [DebuggerNonUserCode()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_AlarmConfigItemsRowChanged != null)) {
                    this.tblConfig_AlarmConfigItemsRowChanged(this, new tblConfig_AlarmConfigItemsRowChangeEvent(((tblConfig_AlarmConfigItemsRow)(e.Row)), e.Action));
                }
            }
            
            [DebuggerNonUserCode()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_AlarmConfigItemsRowChanging != null)) {
                    this.tblConfig_AlarmConfigItemsRowChanging(this, new tblConfig_AlarmConfigItemsRowChangeEvent(((tblConfig_AlarmConfigItemsRow)(e.Row)), e.Action));
                }
            }
            
            [DebuggerNonUserCode()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_AlarmConfigItemsRowDeleted != null)) {
                    this.tblConfig_AlarmConfigItemsRowDeleted(this, new tblConfig_AlarmConfigItemsRowChangeEvent(((tblConfig_AlarmConfigItemsRow)(e.Row)), e.Action));
                }
            }
            
            [DebuggerNonUserCode()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_AlarmConfigItemsRowDeleting != null)) {
                    this.tblConfig_AlarmConfigItemsRowDeleting(this, new tblConfig_AlarmConfigItemsRowChangeEvent(((tblConfig_AlarmConfigItemsRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public void RemovetblConfig_AlarmConfigItemsRow(tblConfig_AlarmConfigItemsRow row) {
                this.Rows.Remove(row);
            }
            
            [DebuggerNonUserCode()]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                ApplicationData ds = new ApplicationData();
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tblConfig_AlarmConfigItemsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    MemoryStream s1 = new MemoryStream();
                    MemoryStream s2 = new MemoryStream();
                    try {
                        XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((XmlSchema)(schemas.Current));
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
        
        [Serializable()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public partial class tblConfig_AlarmSharingDataTable : TypedTableBase<tblConfig_AlarmSharingRow> {
            
            private DataColumn columnPkey;

            private DataColumn columnFKAlarmID;

            private DataColumn columnFKEmployeeID;

            private DataColumn columnIsRead;

            private DataColumn columnCreatedOn;

            private DataColumn columnCreatedBy;

            private DataColumn columnModifiedOn;

            private DataColumn columnModifiedBy;

            private DataColumn columnCreatedByClientId;

            private DataColumn columnModifiedByClientId;

            [DebuggerNonUserCode()]
            public tblConfig_AlarmSharingDataTable() {
                this.TableName = "tblConfig_AlarmSharing";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [DebuggerNonUserCode()]
            internal tblConfig_AlarmSharingDataTable(DataTable table) {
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
            
            [DebuggerNonUserCode()]
            protected tblConfig_AlarmSharingDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [DebuggerNonUserCode()]
            public DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn FKAlarmIDColumn {
                get {
                    return this.columnFKAlarmID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn FKEmployeeIDColumn {
                get {
                    return this.columnFKEmployeeID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn IsReadColumn {
                get {
                    return this.columnIsRead;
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
        }
    }
}
#pragma warning restore 1591
