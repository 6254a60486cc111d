#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_CA_RateDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public global::System.Data.DataColumn CostBoundarySecondsColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.columnCostBoundarySeconds;
                }
            }
            
            public global::System.Data.DataColumn CostBoundaryPercentSurchargeColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.columnCostBoundaryPercentSurcharge;
                }
            }
            
            public global::System.Data.DataColumn CostBoundaryCostSurchargeColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.columnCostBoundaryCostSurcharge;
                }
            }
            
            public global::System.Data.DataColumn CreatedOnColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.columnCreatedOn;
                }
            }
            
            public global::System.Data.DataColumn CreatedByColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.columnCreatedBy;
                }
            }
            
            public global::System.Data.DataColumn ModifiedOnColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.columnModifiedOn;
                }
            }
            
            public global::System.Data.DataColumn ModifiedByColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.columnModifiedBy;
                }
            }
            
            public global::System.Data.DataColumn RoundToCostIntervalColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.columnRoundToCostInterval;
                }
            }
            
            public global::System.Data.DataColumn CreatedByClientIdColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.columnCreatedByClientId;
                }
            }
            
            public global::System.Data.DataColumn ModifiedByClientIdColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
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
            public tblConfig_CA_RateRow this[int index] {
                get {
                    return ((tblConfig_CA_RateRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_CA_RateRowChangeEventHandler tblConfig_CA_RateRowChanging {
                add {
                    this.atv += value;
                }
                remove {
                    this.atv -= value;
                }
            }
            
            public event tblConfig_CA_RateRowChangeEventHandler tblConfig_CA_RateRowChanged {
                add {
                    this.atw += value;
                }
                remove {
                    this.atw -= value;
                }
            }
            
            public event tblConfig_CA_RateRowChangeEventHandler tblConfig_CA_RateRowDeleting {
                add {
                    this.atx += value;
                }
                remove {
                    this.atx -= value;
                }
            }
            
            public event tblConfig_CA_RateRowChangeEventHandler tblConfig_CA_RateRowDeleted {
                add {
                    this.aty += value;
                }
                remove {
                    this.aty -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddtblConfig_CA_RateRow(tblConfig_CA_RateRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_CA_RateRow AddtblConfig_CA_RateRow(System.Guid Pkey, string Name, decimal SurchargePerCall, int CostBoundarySeconds, decimal CostBoundaryPercentSurcharge, decimal CostBoundaryCostSurcharge, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, bool RoundToCostInterval, System.Guid CreatedByClientId, System.Guid ModifiedByClientId) {
                tblConfig_CA_RateRow rowtblConfig_CA_RateRow = ((tblConfig_CA_RateRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Name,
                        SurchargePerCall,
                        CostBoundarySeconds,
                        CostBoundaryPercentSurcharge,
                        CostBoundaryCostSurcharge,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        RoundToCostInterval,
                        CreatedByClientId,
                        ModifiedByClientId};
                rowtblConfig_CA_RateRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_CA_RateRow);
                return rowtblConfig_CA_RateRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_CA_RateRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_CA_RateRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_CA_RateDataTable cln = ((tblConfig_CA_RateDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_CA_RateDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnName = base.Columns["Name"];
                this.columnSurchargePerCall = base.Columns["SurchargePerCall"];
                this.columnCostBoundarySeconds = base.Columns["CostBoundarySeconds"];
                this.columnCostBoundaryPercentSurcharge = base.Columns["CostBoundaryPercentSurcharge"];
                this.columnCostBoundaryCostSurcharge = base.Columns["CostBoundaryCostSurcharge"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnRoundToCostInterval = base.Columns["RoundToCostInterval"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnSurchargePerCall = new global::System.Data.DataColumn("SurchargePerCall", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSurchargePerCall);
                this.columnCostBoundarySeconds = new global::System.Data.DataColumn("CostBoundarySeconds", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCostBoundarySeconds);
                this.columnCostBoundaryPercentSurcharge = new global::System.Data.DataColumn("CostBoundaryPercentSurcharge", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCostBoundaryPercentSurcharge);
                this.columnCostBoundaryCostSurcharge = new global::System.Data.DataColumn("CostBoundaryCostSurcharge", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCostBoundaryCostSurcharge);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnRoundToCostInterval = new global::System.Data.DataColumn("RoundToCostInterval", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRoundToCostInterval);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_CA_Rate_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = ((string)("\'\'"));
                this.columnSurchargePerCall.AllowDBNull = false;
                this.columnCostBoundarySeconds.AllowDBNull = false;
                this.columnCostBoundarySeconds.DefaultValue = ((int)(0));
                this.columnCostBoundaryPercentSurcharge.AllowDBNull = false;
                this.columnCostBoundaryPercentSurcharge.DefaultValue = ((decimal)(0M));
                this.columnCostBoundaryCostSurcharge.AllowDBNull = false;
                this.columnCostBoundaryCostSurcharge.DefaultValue = ((decimal)(0M));
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnRoundToCostInterval.AllowDBNull = false;
                this.columnRoundToCostInterval.DefaultValue = true;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_CA_RateRow NewtblConfig_CA_RateRow() {
                return ((tblConfig_CA_RateRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblConfig_CA_RateRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_CA_RateRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.atw != null)) {
                    this.atw(this, new tblConfig_CA_RateRowChangeEvent(((tblConfig_CA_RateRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.atv != null)) {
                    this.atv(this, new tblConfig_CA_RateRowChangeEvent(((tblConfig_CA_RateRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.aty != null)) {
                    this.aty(this, new tblConfig_CA_RateRowChangeEvent(((tblConfig_CA_RateRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.atx != null)) {
                    this.atx(this, new tblConfig_CA_RateRowChangeEvent(((tblConfig_CA_RateRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemovetblConfig_CA_RateRow(tblConfig_CA_RateRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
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
                attribute2.FixedValue = "tblConfig_CA_RateDataTable";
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
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_ChargeBandDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnPkey;

            private global::System.Data.DataColumn columnFKTimeSlot;

            private global::System.Data.DataColumn columnFKRate;

            private global::System.Data.DataColumn columnFirstCost;

            private global::System.Data.DataColumn columnFirstCostIntervalSeconds;

            private global::System.Data.DataColumn columnSubsequentCost;

            private global::System.Data.DataColumn columnSubsequentCostIntervalSeconds;

            private global::System.Data.DataColumn columnCreatedOn;

            private global::System.Data.DataColumn columnCreatedBy;

            private global::System.Data.DataColumn columnModifiedOn;

            private global::System.Data.DataColumn columnModifiedBy;

            private global::System.Data.DataColumn columnCreatedByClientId;

            private global::System.Data.DataColumn columnModifiedByClientId;

            private tblConfig_CA_ChargeBandRowChangeEventHandler atz;

            private tblConfig_CA_ChargeBandRowChangeEventHandler aua;

            private tblConfig_CA_ChargeBandRowChangeEventHandler aub;

            private tblConfig_CA_ChargeBandRowChangeEventHandler auc;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_CA_ChargeBandDataTable() {
                this.TableName = "tblConfig_CA_ChargeBand";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal tblConfig_CA_ChargeBandDataTable(global::System.Data.DataTable table) {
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
            protected tblConfig_CA_ChargeBandDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn FKTimeSlotColumn {
                get {
                    return this.columnFKTimeSlot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FKRateColumn {
                get {
                    return this.columnFKRate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FirstCostColumn {
                get {
                    return this.columnFirstCost;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FirstCostIntervalSecondsColumn {
                get {
                    return this.columnFirstCostIntervalSeconds;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn SubsequentCostColumn {
                get {
                    return this.columnSubsequentCost;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn SubsequentCostIntervalSecondsColumn {
                get {
                    return this.columnSubsequentCostIntervalSeconds;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CreatedOnColumn {
                get {
                    return this.columnCreatedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CreatedByColumn {
                get {
                    return this.columnCreatedBy;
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
            public tblConfig_CA_ChargeBandRow this[int index] {
                get {
                    return ((tblConfig_CA_ChargeBandRow)(this.Rows[index]));
                }
            }

            public event tblConfig_CA_ChargeBandRowChangeEventHandler tblConfig_CA_ChargeBandRowChanging {
                add {
                    this.atz += value;
                }
                remove {
                    this.atz -= value;
                }
            }

            public event tblConfig_CA_ChargeBandRowChangeEventHandler tblConfig_CA_ChargeBandRowChanged {
                add {
                    this.aua += value;
                }
                remove {
                    this.aua -= value;
                }
            }

            public event tblConfig_CA_ChargeBandRowChangeEventHandler tblConfig_CA_ChargeBandRowDeleting {
                add {
                    this.aub += value;
                }
                remove {
                    this.aub -= value;
                }
            }
        }
    }
}

#pragma warning restore 1591
