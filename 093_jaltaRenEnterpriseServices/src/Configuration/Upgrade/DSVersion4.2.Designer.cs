namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Upgrade {
    
    
    public partial class DSVersion4 : global::System.Data.DataSet {
        
        public partial class tblData_ExtensionPerformanceByPeriodDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event tblData_ExtensionPerformanceByPeriodRowChangeEventHandler tblData_ExtensionPerformanceByPeriodRowChanging {
                add {
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler handler = this.bpc;
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler previous;
                    do {
                        previous = handler;
                        tblData_ExtensionPerformanceByPeriodRowChangeEventHandler combined = ((tblData_ExtensionPerformanceByPeriodRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        handler = global::System.Threading.Interlocked.CompareExchange(ref this.bpc, combined, previous);
                    }
                    while ((object.ReferenceEquals(handler, previous) == false));
                }
                remove {
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler handler = this.bpc;
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler previous;
                    do {
                        previous = handler;
                        tblData_ExtensionPerformanceByPeriodRowChangeEventHandler combined = ((tblData_ExtensionPerformanceByPeriodRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        handler = global::System.Threading.Interlocked.CompareExchange(ref this.bpc, combined, previous);
                    }
                    while ((object.ReferenceEquals(handler, previous) == false));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event tblData_ExtensionPerformanceByPeriodRowChangeEventHandler tblData_ExtensionPerformanceByPeriodRowChanged {
                add {
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler handler = this.bpd;
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler previous;
                    do {
                        previous = handler;
                        tblData_ExtensionPerformanceByPeriodRowChangeEventHandler combined = ((tblData_ExtensionPerformanceByPeriodRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        handler = global::System.Threading.Interlocked.CompareExchange(ref this.bpd, combined, previous);
                    }
                    while ((object.ReferenceEquals(handler, previous) == false));
                }
                remove {
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler handler = this.bpd;
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler previous;
                    do {
                        previous = handler;
                        tblData_ExtensionPerformanceByPeriodRowChangeEventHandler combined = ((tblData_ExtensionPerformanceByPeriodRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        handler = global::System.Threading.Interlocked.CompareExchange(ref this.bpd, combined, previous);
                    }
                    while ((object.ReferenceEquals(handler, previous) == false));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event tblData_ExtensionPerformanceByPeriodRowChangeEventHandler tblData_ExtensionPerformanceByPeriodRowDeleting {
                add {
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler handler = this.bpe;
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler previous;
                    do {
                        previous = handler;
                        tblData_ExtensionPerformanceByPeriodRowChangeEventHandler combined = ((tblData_ExtensionPerformanceByPeriodRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        handler = global::System.Threading.Interlocked.CompareExchange(ref this.bpe, combined, previous);
                    }
                    while ((object.ReferenceEquals(handler, previous) == false));
                }
                remove {
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler handler = this.bpe;
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler previous;
                    do {
                        previous = handler;
                        tblData_ExtensionPerformanceByPeriodRowChangeEventHandler combined = ((tblData_ExtensionPerformanceByPeriodRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        handler = global::System.Threading.Interlocked.CompareExchange(ref this.bpe, combined, previous);
                    }
                    while ((object.ReferenceEquals(handler, previous) == false));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event tblData_ExtensionPerformanceByPeriodRowChangeEventHandler tblData_ExtensionPerformanceByPeriodRowDeleted {
                add {
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler handler = this.bpf;
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler previous;
                    do {
                        previous = handler;
                        tblData_ExtensionPerformanceByPeriodRowChangeEventHandler combined = ((tblData_ExtensionPerformanceByPeriodRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        handler = global::System.Threading.Interlocked.CompareExchange(ref this.bpf, combined, previous);
                    }
                    while ((object.ReferenceEquals(handler, previous) == false));
                }
                remove {
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler handler = this.bpf;
                    tblData_ExtensionPerformanceByPeriodRowChangeEventHandler previous;
                    do {
                        previous = handler;
                        tblData_ExtensionPerformanceByPeriodRowChangeEventHandler combined = ((tblData_ExtensionPerformanceByPeriodRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        handler = global::System.Threading.Interlocked.CompareExchange(ref this.bpf, combined, previous);
                    }
                    while ((object.ReferenceEquals(handler, previous) == false));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddtblData_ExtensionPerformanceByPeriodRow(tblData_ExtensionPerformanceByPeriodRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public tblData_ExtensionPerformanceByPeriodRow AddtblData_ExtensionPerformanceByPeriodRow(System.DateTime MidnightStartDate, int FKDayOfWeek, int FKTimeInterval, System.Guid FKExtension, string Position, int ShortACD, int ACDCount, int ACDDuration, int ACDTTAns, int ShortNonACD, int NonACDCount, int NonACDDuration, int NonACDTTAns, int ShortOut, int OutCount, int OutDuration, int AbandonCount, int TTAbandon, int RequeueCount, int TransferIn, int TransferOut, int Conference, int AccountCodes, int OutAccountCodes, int InternalACDCount, int InternalACDDuration, int ExternalACDCount, int ExternalACDDuration, int InternalNonACDCount, int InternalNonACDDuration, int ExternalNonACDCount, int ExternalNonACDDuration, int InternalOutCount, int InternalOutDuration, int ExternalOutCount, int ExternalOutDuration) {
                tblData_ExtensionPerformanceByPeriodRow rowtblData_ExtensionPerformanceByPeriodRow = ((tblData_ExtensionPerformanceByPeriodRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        MidnightStartDate,
                        FKDayOfWeek,
                        FKTimeInterval,
                        FKExtension,
                        Position,
                        ShortACD,
                        ACDCount,
                        ACDDuration,
                        ACDTTAns,
                        ShortNonACD,
                        NonACDCount,
                        NonACDDuration,
                        NonACDTTAns,
                        ShortOut,
                        OutCount,
                        OutDuration,
                        AbandonCount,
                        TTAbandon,
                        RequeueCount,
                        TransferIn,
                        TransferOut,
                        Conference,
                        AccountCodes,
                        OutAccountCodes,
                        InternalACDCount,
                        InternalACDDuration,
                        ExternalACDCount,
                        ExternalACDDuration,
                        InternalNonACDCount,
                        InternalNonACDDuration,
                        ExternalNonACDCount,
                        ExternalNonACDDuration,
                        InternalOutCount,
                        InternalOutDuration,
                        ExternalOutCount,
                        ExternalOutDuration};
                rowtblData_ExtensionPerformanceByPeriodRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblData_ExtensionPerformanceByPeriodRow);
                return rowtblData_ExtensionPerformanceByPeriodRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public tblData_ExtensionPerformanceByPeriodRow FindByPkey(int Pkey) {
                return ((tblData_ExtensionPerformanceByPeriodRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                tblData_ExtensionPerformanceByPeriodDataTable cln = ((tblData_ExtensionPerformanceByPeriodDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblData_ExtensionPerformanceByPeriodDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnMidnightStartDate = base.Columns["MidnightStartDate"];
                this.columnFKDayOfWeek = base.Columns["FKDayOfWeek"];
                this.columnFKTimeInterval = base.Columns["FKTimeInterval"];
                this.columnFKExtension = base.Columns["FKExtension"];
                this.columnPosition = base.Columns["Position"];
                this.columnShortACD = base.Columns["ShortACD"];
                this.columnACDCount = base.Columns["ACDCount"];
                this.columnACDDuration = base.Columns["ACDDuration"];
                this.columnACDTTAns = base.Columns["ACDTTAns"];
                this.columnShortNonACD = base.Columns["ShortNonACD"];
                this.columnNonACDCount = base.Columns["NonACDCount"];
                this.columnNonACDDuration = base.Columns["NonACDDuration"];
                this.columnNonACDTTAns = base.Columns["NonACDTTAns"];
                this.columnShortOut = base.Columns["ShortOut"];
                this.columnOutCount = base.Columns["OutCount"];
                this.columnOutDuration = base.Columns["OutDuration"];
                this.columnAbandonCount = base.Columns["AbandonCount"];
                this.columnTTAbandon = base.Columns["TTAbandon"];
                this.columnRequeueCount = base.Columns["RequeueCount"];
                this.columnTransferIn = base.Columns["TransferIn"];
                this.columnTransferOut = base.Columns["TransferOut"];
                this.columnConference = base.Columns["Conference"];
                this.columnAccountCodes = base.Columns["AccountCodes"];
                this.columnOutAccountCodes = base.Columns["OutAccountCodes"];
                this.columnInternalACDCount = base.Columns["InternalACDCount"];
                this.columnInternalACDDuration = base.Columns["InternalACDDuration"];
                this.columnExternalACDCount = base.Columns["ExternalACDCount"];
                this.columnExternalACDDuration = base.Columns["ExternalACDDuration"];
                this.columnInternalNonACDCount = base.Columns["InternalNonACDCount"];
                this.columnInternalNonACDDuration = base.Columns["InternalNonACDDuration"];
                this.columnExternalNonACDCount = base.Columns["ExternalNonACDCount"];
                this.columnExternalNonACDDuration = base.Columns["ExternalNonACDDuration"];
                this.columnInternalOutCount = base.Columns["InternalOutCount"];
                this.columnInternalOutDuration = base.Columns["InternalOutDuration"];
                this.columnExternalOutCount = base.Columns["ExternalOutCount"];
                this.columnExternalOutDuration = base.Columns["ExternalOutDuration"];
            }  
              
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnMidnightStartDate = new global::System.Data.DataColumn("MidnightStartDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMidnightStartDate);
                this.columnFKDayOfWeek = new global::System.Data.DataColumn("FKDayOfWeek", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKDayOfWeek);
                this.columnFKTimeInterval = new global::System.Data.DataColumn("FKTimeInterval", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKTimeInterval);
                this.columnFKExtension = new global::System.Data.DataColumn("FKExtension", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKExtension);
                this.columnPosition = new global::System.Data.DataColumn("Position", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPosition);
                this.columnShortACD = new global::System.Data.DataColumn("ShortACD", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortACD);
                this.columnACDCount = new global::System.Data.DataColumn("ACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACDCount);
                this.columnACDDuration = new global::System.Data.DataColumn("ACDDuration", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACDDuration);
                this.columnACDTTAns = new global::System.Data.DataColumn("ACDTTAns", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACDTTAns);
                this.columnShortNonACD = new global::System.Data.DataColumn("ShortNonACD", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortNonACD);
                this.columnNonACDCount = new global::System.Data.DataColumn("NonACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACDCount);
                this.columnNonACDDuration = new global::System.Data.DataColumn("NonACDDuration", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACDDuration);
                this.columnNonACDTTAns = new global::System.Data.DataColumn("NonACDTTAns", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACDTTAns);
                this.columnShortOut = new global::System.Data.DataColumn("ShortOut", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortOut);
                this.columnOutCount = new global::System.Data.DataColumn("OutCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutCount);
                this.columnOutDuration = new global::System.Data.DataColumn("OutDuration", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutDuration);
                this.columnAbandonCount = new global::System.Data.DataColumn("AbandonCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbandonCount);
                this.columnTTAbandon = new global::System.Data.DataColumn("TTAbandon", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTTAbandon);
                this.columnRequeueCount = new global::System.Data.DataColumn("RequeueCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRequeueCount);
                this.columnTransferIn = new global::System.Data.DataColumn("TransferIn", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransferIn);
                this.columnTransferOut = new global::System.Data.DataColumn("TransferOut", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransferOut);
                this.columnConference = new global::System.Data.DataColumn("Conference", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConference);
                this.columnAccountCodes = new global::System.Data.DataColumn("AccountCodes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccountCodes);
                this.columnOutAccountCodes = new global::System.Data.DataColumn("OutAccountCodes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutAccountCodes);
                this.columnInternalACDCount = new global::System.Data.DataColumn("InternalACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalACDCount);
                this.columnInternalACDDuration = new global::System.Data.DataColumn("InternalACDDuration", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalACDDuration);
                this.columnExternalACDCount = new global::System.Data.DataColumn("ExternalACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalACDCount);
                this.columnExternalACDDuration = new global::System.Data.DataColumn("ExternalACDDuration", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalACDDuration);
                this.columnInternalNonACDCount = new global::System.Data.DataColumn("InternalNonACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalNonACDCount);
                this.columnInternalNonACDDuration = new global::System.Data.DataColumn("InternalNonACDDuration", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalNonACDDuration);
                this.columnExternalNonACDCount = new global::System.Data.DataColumn("ExternalNonACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalNonACDCount);
                this.columnExternalNonACDDuration = new global::System.Data.DataColumn("ExternalNonACDDuration", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalNonACDDuration);
                this.columnInternalOutCount = new global::System.Data.DataColumn("InternalOutCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalOutCount);
                this.columnInternalOutDuration = new global::System.Data.DataColumn("InternalOutDuration", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalOutDuration);
                this.columnExternalOutCount = new global::System.Data.DataColumn("ExternalOutCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalOutCount);
                this.columnExternalOutDuration = new global::System.Data.DataColumn("ExternalOutDuration", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalOutDuration);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AutoIncrement = true;
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.ReadOnly = true;
                this.columnPkey.Unique = true;
                this.columnMidnightStartDate.AllowDBNull = false;
                this.columnFKDayOfWeek.AllowDBNull = false;
                this.columnFKTimeInterval.AllowDBNull = false;
                this.columnFKExtension.AllowDBNull = false;
                this.columnPosition.AllowDBNull = false;
                this.columnPosition.MaxLength = 15;
                this.columnShortACD.AllowDBNull = false;
                this.columnACDCount.AllowDBNull = false;
                this.columnACDDuration.AllowDBNull = false;
                this.columnACDTTAns.AllowDBNull = false;
                this.columnShortNonACD.AllowDBNull = false;
                this.columnNonACDCount.AllowDBNull = false;
                this.columnNonACDDuration.AllowDBNull = false;
                this.columnNonACDTTAns.AllowDBNull = false;
                this.columnShortOut.AllowDBNull = false;
                this.columnOutCount.AllowDBNull = false;
                this.columnOutDuration.AllowDBNull = false;
                this.columnAbandonCount.AllowDBNull = false;
                this.columnTTAbandon.AllowDBNull = false;
                this.columnRequeueCount.AllowDBNull = false;
                this.columnTransferIn.AllowDBNull = false;
                this.columnTransferOut.AllowDBNull = false;
                this.columnConference.AllowDBNull = false;
                this.columnAccountCodes.AllowDBNull = false;
                this.columnOutAccountCodes.AllowDBNull = false;
                this.columnInternalACDCount.AllowDBNull = false;
                this.columnInternalACDDuration.AllowDBNull = false;
                this.columnExternalACDCount.AllowDBNull = false;
                this.columnExternalACDDuration.AllowDBNull = false;
                this.columnInternalNonACDCount.AllowDBNull = false;
                this.columnInternalNonACDDuration.AllowDBNull = false;
                this.columnExternalNonACDCount.AllowDBNull = false;
                this.columnExternalNonACDDuration.AllowDBNull = false;
                this.columnInternalOutCount.AllowDBNull = false;
                this.columnInternalOutDuration.AllowDBNull = false;
                this.columnExternalOutCount.AllowDBNull = false;
                this.columnExternalOutDuration.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public tblData_ExtensionPerformanceByPeriodRow NewtblData_ExtensionPerformanceByPeriodRow() {
                return ((tblData_ExtensionPerformanceByPeriodRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblData_ExtensionPerformanceByPeriodRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(tblData_ExtensionPerformanceByPeriodRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.bpd != null)) {
                    this.bpd(this, new tblData_ExtensionPerformanceByPeriodRowChangeEvent(((tblData_ExtensionPerformanceByPeriodRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.bpc != null)) {
                    this.bpc(this, new tblData_ExtensionPerformanceByPeriodRowChangeEvent(((tblData_ExtensionPerformanceByPeriodRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.bpf != null)) {
                    this.bpf(this, new tblData_ExtensionPerformanceByPeriodRowChangeEvent(((tblData_ExtensionPerformanceByPeriodRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.bpe != null)) {
                    this.bpe(this, new tblData_ExtensionPerformanceByPeriodRowChangeEvent(((tblData_ExtensionPerformanceByPeriodRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemovetblData_ExtensionPerformanceByPeriodRow(tblData_ExtensionPerformanceByPeriodRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSVersion4 ds = new DSVersion4();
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
                attribute2.FixedValue = "tblData_ExtensionPerformanceByPeriodDataTable";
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
    }
}

#pragma warning restore 1591
