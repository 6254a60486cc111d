namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    public partial class DSYourSite : DataSet {        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>       
        public partial class tblConfig_SMDROptionsDataTable : global::System.Data.TypedTableBase<tblConfig_SMDROptionsRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new DataColumn("Pkey", typeof(global::System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnExtendedDigitLength = new DataColumn("ExtendedDigitLength", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnExtendedDigitLength);
                this.columnMcdReportTransfers = new DataColumn("McdReportTransfers", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMcdReportTransfers);
                this.columnNetworkFormat = new DataColumn("NetworkFormat", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetworkFormat);
                this.columnReportAccountCodes = new DataColumn("ReportAccountCodes", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportAccountCodes);
                this.columnReportIncomingCalls = new DataColumn("ReportIncomingCalls", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportIncomingCalls);
                this.columnReportInternalCalls = new DataColumn("ReportInternalCalls", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportInternalCalls);
                this.columnReportMeterPulses = new DataColumn("ReportMeterPulses", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportMeterPulses);
                this.columnReportOutgoingCalls = new DataColumn("ReportOutgoingCalls", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportOutgoingCalls);
                this.columnSmdrRecordTransfer = new DataColumn("SmdrRecordTransfer", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSmdrRecordTransfer);
                this.columnSystemIdentification = new DataColumn("SystemIdentification", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSystemIdentification);
                this.columnTimeChangeReporting = new DataColumn("TimeChangeReporting", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeChangeReporting);
                this.columnTwentyFourHourTimeReporting = new DataColumn("TwentyFourHourTimeReporting", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnTwentyFourHourTimeReporting);
                this.columnNumberDeliveryReporting = new DataColumn("NumberDeliveryReporting", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberDeliveryReporting);
                this.columnOliNodeIdFormatForIncomingTrunkCalls = new DataColumn("OliNodeIdFormatForIncomingTrunkCalls", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnOliNodeIdFormatForIncomingTrunkCalls);
                this.columnExtendedTimeToAnswer = new DataColumn("ExtendedTimeToAnswer", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnExtendedTimeToAnswer);
                this.columnStandardizedNetworkOli = new DataColumn("StandardizedNetworkOli", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnStandardizedNetworkOli);
                this.columnStandardizedCallIdFormat = new DataColumn("StandardizedCallIdFormat", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnStandardizedCallIdFormat);
                this.columnSuiteServicesReporting = new DataColumn("SuiteServicesReporting", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuiteServicesReporting);
                this.columnReportInternalUnansweredCalls = new DataColumn("ReportInternalUnansweredCalls", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportInternalUnansweredCalls);
                this.columnSmdrExtendedReportingLevel1 = new DataColumn("SmdrExtendedReportingLevel1", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSmdrExtendedReportingLevel1);
                this.columnSmdrExtendedReportingLevel2 = new DataColumn("SmdrExtendedReportingLevel2", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSmdrExtendedReportingLevel2);
                this.columnReportAttendantName = new DataColumn("ReportAttendantName", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportAttendantName);
                this.columnAccountCodeReportingForInternalCalls = new DataColumn("AccountCodeReportingForInternalCalls", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccountCodeReportingForInternalCalls);
                this.columnPathReportingForInternalAcd2Calls = new DataColumn("PathReportingForInternalAcd2Calls", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPathReportingForInternalAcd2Calls);
                this.columnCreatedOn = new DataColumn("CreatedOn", typeof(global::System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(global::System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnFKNode = new DataColumn("FKNode", typeof(global::System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(global::System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.columnSmdrMeterUnitPerStation = new DataColumn("SmdrMeterUnitPerStation", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSmdrMeterUnitPerStation);
                base.Columns.Add(new DataColumn("ExternalHotDeskUserReporting", typeof(bool), null, System.Data.MappingType.Element) { DefaultValue = false });
                base.Columns.Add(new DataColumn("LocationInformationReporting", typeof(bool), null, System.Data.MappingType.Element) { DefaultValue = false });
                base.Columns.Add(new DataColumn("TwoBChannelTransferReporting", typeof(bool), null, System.Data.MappingType.Element) { DefaultValue = false });
                this.Constraints.Add(new UniqueConstraint("tblConfig_SMDROptions_pk_constraint", new DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnExtendedDigitLength.AllowDBNull = false;
                this.columnMcdReportTransfers.AllowDBNull = false;
                this.columnMcdReportTransfers.DefaultValue = ((object)("\'\'"));
                this.columnNetworkFormat.AllowDBNull = false;
                this.columnReportAccountCodes.AllowDBNull = false;
                this.columnReportIncomingCalls.AllowDBNull = false;
                this.columnReportInternalCalls.AllowDBNull = false;
                this.columnReportMeterPulses.AllowDBNull = false;
                this.columnReportOutgoingCalls.AllowDBNull = false;
                this.columnSmdrRecordTransfer.AllowDBNull = false;
                this.columnSystemIdentification.AllowDBNull = false;
                this.columnTimeChangeReporting.AllowDBNull = false;
                this.columnTwentyFourHourTimeReporting.AllowDBNull = false;
                this.columnNumberDeliveryReporting.AllowDBNull = false;
                this.columnOliNodeIdFormatForIncomingTrunkCalls.AllowDBNull = false;
                this.columnExtendedTimeToAnswer.AllowDBNull = false;
                this.columnStandardizedNetworkOli.AllowDBNull = false;
                this.columnStandardizedCallIdFormat.AllowDBNull = false;
                this.columnSuiteServicesReporting.AllowDBNull = false;
                this.columnReportInternalUnansweredCalls.AllowDBNull = false;
                this.columnSmdrExtendedReportingLevel1.AllowDBNull = false;
                this.columnSmdrExtendedReportingLevel2.AllowDBNull = false;
                this.columnReportAttendantName.AllowDBNull = false;
                this.columnAccountCodeReportingForInternalCalls.AllowDBNull = false;
                this.columnPathReportingForInternalAcd2Calls.AllowDBNull = false;
                this.columnCreatedOn.AllowDBNull = false;
                this.columnSmdrMeterUnitPerStation.AllowDBNull = false;
                this.columnSmdrMeterUnitPerStation.DefaultValue = ((object)(false));
            }
    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SMDROptionsRow NewtblConfig_SMDROptionsRow() {
                return ((tblConfig_SMDROptionsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tblConfig_SMDROptionsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_SMDROptionsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_SMDROptionsRowChanged != null)) {
                    this.tblConfig_SMDROptionsRowChanged(this, new tblConfig_SMDROptionsRowChangeEvent(((tblConfig_SMDROptionsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_SMDROptionsRowChanging != null)) {
                    this.tblConfig_SMDROptionsRowChanging(this, new tblConfig_SMDROptionsRowChangeEvent(((tblConfig_SMDROptionsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_SMDROptionsRowDeleted != null)) {
                    this.tblConfig_SMDROptionsRowDeleted(this, new tblConfig_SMDROptionsRowChangeEvent(((tblConfig_SMDROptionsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_SMDROptionsRowDeleting != null)) {
                    this.tblConfig_SMDROptionsRowDeleting(this, new tblConfig_SMDROptionsRowChangeEvent(((tblConfig_SMDROptionsRow)(e.Row)), e.Action));
                }
            }
    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblConfig_SMDROptionsRow(tblConfig_SMDROptionsRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSYourSite ds = new DSYourSite();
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
                attribute2.FixedValue = "tblConfig_SMDROptionsDataTable";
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
        [Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public partial class tblConfig_DeleteTrackingDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnPkey;
            
            private DataColumn columnTablename;
            
            private DataColumn columnDeletedRecordId1;
            
            private DataColumn columnDeletedRecordId2;
            
            private DataColumn columnDeletedRecordId3;
            
            private DataColumn columnDeletedRecordIdTypeInt1;
            
            private DataColumn columnDeletedRecordIdTypeInt2;
            
            private DataColumn columnDeletedRecordIdTypeInt3;
            
            private DataColumn columnDeletedOn;
            
            private DataColumn columnDeletedByClientId;
            
            private DataColumn columnCreatedOn;
            
            private DataColumn columnCreatedBy;
            
            private DataColumn columnModifiedOn;
            
            private DataColumn columnModifiedBy;
            
            private DataColumn columnCreatedByClientId;
            
            private DataColumn columnModifiedByClientId;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DeleteTrackingDataTable() {
                this.TableName = "tblConfig_DeleteTracking";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_DeleteTrackingDataTable(DataTable table) {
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected tblConfig_DeleteTrackingDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TablenameColumn {
                get {
                    return this.columnTablename;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DeletedRecordId1Column {
                get {
                    return this.columnDeletedRecordId1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DeletedRecordId2Column {
                get {
                    return this.columnDeletedRecordId2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DeletedRecordId3Column {
                get {
                    return this.columnDeletedRecordId3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DeletedRecordIdTypeInt1Column {
                get {
                    return this.columnDeletedRecordIdTypeInt1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DeletedRecordIdTypeInt2Column {
                get {
                    return this.columnDeletedRecordIdTypeInt2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DeletedRecordIdTypeInt3Column {
                get {
                    return this.columnDeletedRecordIdTypeInt3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DeletedOnColumn {
                get {
                    return this.columnDeletedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DeletedByClientIdColumn {
                get {
                    return this.columnDeletedByClientId;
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
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DeleteTrackingRow this[int index] {
                get {
                    return ((tblConfig_DeleteTrackingRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_DeleteTrackingRowChangeEventHandler tblConfig_DeleteTrackingRowChanging;

            public event tblConfig_DeleteTrackingRowChangeEventHandler tblConfig_DeleteTrackingRowChanged;

            public event tblConfig_DeleteTrackingRowChangeEventHandler tblConfig_DeleteTrackingRowDeleting;

            public event tblConfig_DeleteTrackingRowChangeEventHandler tblConfig_DeleteTrackingRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_DeleteTrackingRow(tblConfig_DeleteTrackingRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DeleteTrackingRow AddtblConfig_DeleteTrackingRow(System.Guid Pkey, string Tablename, System.Guid DeletedRecordId1, System.Guid DeletedRecordId2, System.Guid DeletedRecordId3, int DeletedRecordIdTypeInt1, int DeletedRecordIdTypeInt2, int DeletedRecordIdTypeInt3, System.DateTime DeletedOn, System.Guid DeletedByClientId, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId) {
                tblConfig_DeleteTrackingRow rowtblConfig_DeleteTrackingRow = ((tblConfig_DeleteTrackingRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Tablename,
                        DeletedRecordId1,
                        DeletedRecordId2,
                        DeletedRecordId3,
                        DeletedRecordIdTypeInt1,
                        DeletedRecordIdTypeInt2,
                        DeletedRecordIdTypeInt3,
                        DeletedOn,
                        DeletedByClientId,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId};
                rowtblConfig_DeleteTrackingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_DeleteTrackingRow);
                return rowtblConfig_DeleteTrackingRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DeleteTrackingRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_DeleteTrackingRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                tblConfig_DeleteTrackingDataTable cln = ((tblConfig_DeleteTrackingDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new tblConfig_DeleteTrackingDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnTablename = base.Columns["Tablename"];
                this.columnDeletedRecordId1 = base.Columns["DeletedRecordId1"];
                this.columnDeletedRecordId2 = base.Columns["DeletedRecordId2"];
                this.columnDeletedRecordId3 = base.Columns["DeletedRecordId3"];
                this.columnDeletedRecordIdTypeInt1 = base.Columns["DeletedRecordIdTypeInt1"];
                this.columnDeletedRecordIdTypeInt2 = base.Columns["DeletedRecordIdTypeInt2"];
                this.columnDeletedRecordIdTypeInt3 = base.Columns["DeletedRecordIdTypeInt3"];
                this.columnDeletedOn = base.Columns["DeletedOn"];
                this.columnDeletedByClientId = base.Columns["DeletedByClientId"];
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
