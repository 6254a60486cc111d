namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AcdConversationDataTable : global::System.Data.TypedTableBase<AcdConversationRow> {

            private static global::System.DateTime columnTimeOfLastAgentResponse_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");

            private static global::System.DateTime columnTimeOfferedToAgent_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");

            private static global::System.TimeSpan columnDurationInQueue_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.DateTime columnTimeOfferedToQueue_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");

            private static global::System.DateTime columnTimeOfferedToSystem_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");

            private static global::System.TimeSpan columnTargetDurationForServiceLevel_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.DateTime columnTimeOfLastCustomerResponse_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");

            private static global::System.DateTime columnTimeOfLastTransition_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class AgentGroupNowDataTable : global::System.Data.TypedTableBase<AgentGroupNowRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnShiftDuration;
            
            private global::System.Data.DataColumn columnDNDDuration;
            
            private global::System.Data.DataColumn columnMakeBusyDuration;
            
            private global::System.Data.DataColumn columnWorkTimerDuration;
            
            private global::System.Data.DataColumn columnACDDuration;
            
            private global::System.Data.DataColumn columnHoldACDDuration;
            
            private global::System.Data.DataColumn columnNonACDDuration;
            
            private global::System.Data.DataColumn columnHoldNonACDDuration;
            
            private global::System.Data.DataColumn columnOutDuration;
            
            private global::System.Data.DataColumn columnHoldOutDuration;
            
            private global::System.Data.DataColumn columnDNDCount;
            
            private global::System.Data.DataColumn columnMKBCount;
            
            private global::System.Data.DataColumn columnACDCount;
            
            private global::System.Data.DataColumn columnShortACDCount;
            
            private global::System.Data.DataColumn columnHoldACDCount;
            
            private global::System.Data.DataColumn columnNonACDCount;
            
            private global::System.Data.DataColumn columnHoldNonACDCount;
            
            private global::System.Data.DataColumn columnOutCount;
            
            private global::System.Data.DataColumn columnHoldOutCount;
            
            private global::System.Data.DataColumn columnOccupancy;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnReporting;
            
            private global::System.Data.DataColumn columnFKNode;

            private global::System.Data.DataColumn columnAvgHandled;

            private static global::System.TimeSpan columnShiftDuration_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.TimeSpan columnDNDDuration_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.TimeSpan columnMakeBusyDuration_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.TimeSpan columnWorkTimerDuration_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.TimeSpan columnACDDuration_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.TimeSpan columnHoldACDDuration_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.TimeSpan columnNonACDDuration_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.TimeSpan columnHoldNonACDDuration_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.TimeSpan columnOutDuration_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.TimeSpan columnHoldOutDuration_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.TimeSpan columnOccupancy_defaultValue = global::System.TimeSpan.Parse("00:00:00");

            private static global::System.TimeSpan columnAvgHandled_defaultValue = global::System.TimeSpan.Parse("00:00:00");
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AgentGroupNowDataTable() {
                this.TableName = "AgentGroupNow";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AgentGroupNowDataTable(global::System.Data.DataTable table) {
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
            protected AgentGroupNowDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShiftDurationColumn {
                get {
                    return this.columnShiftDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DNDDurationColumn {
                get {
                    return this.columnDNDDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MakeBusyDurationColumn {
                get {
                    return this.columnMakeBusyDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WorkTimerDurationColumn {
                get {
                    return this.columnWorkTimerDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ACDDurationColumn {
                get {
                    return this.columnACDDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldACDDurationColumn {
                get {
                    return this.columnHoldACDDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NonACDDurationColumn {
                get {
                    return this.columnNonACDDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldNonACDDurationColumn {
                get {
                    return this.columnHoldNonACDDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutDurationColumn {
                get {
                    return this.columnOutDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldOutDurationColumn {
                get {
                    return this.columnHoldOutDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DNDCountColumn {
                get {
                    return this.columnDNDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MKBCountColumn {
                get {
                    return this.columnMKBCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ACDCountColumn {
                get {
                    return this.columnACDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShortACDCountColumn {
                get {
                    return this.columnShortACDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldACDCountColumn {
                get {
                    return this.columnHoldACDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NonACDCountColumn {
                get {
                    return this.columnNonACDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldNonACDCountColumn {
                get {
                    return this.columnHoldNonACDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutCountColumn {
                get {
                    return this.columnOutCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldOutCountColumn {
                get {
                    return this.columnHoldOutCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OccupancyColumn {
                get {
                    return this.columnOccupancy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportingColumn {
                get {
                    return this.columnReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKNodeColumn {
                get {
                    return this.columnFKNode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AvgHandledColumn {
                get {
                    return this.columnAvgHandled;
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
            public AgentGroupNowRow this[int index] {
                get {
                    return ((AgentGroupNowRow)(this.Rows[index]));
                }
            }
            
            public event AgentGroupNowRowChangeEventHandler AgentGroupNowRowChanging;
            
            public event AgentGroupNowRowChangeEventHandler AgentGroupNowRowChanged;
            
            public event AgentGroupNowRowChangeEventHandler AgentGroupNowRowDeleting;
            
            public event AgentGroupNowRowChangeEventHandler AgentGroupNowRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddAgentGroupNowRow(AgentGroupNowRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AgentGroupNowRow AddAgentGroupNowRow(System.Guid Pkey, System.TimeSpan ShiftDuration, System.TimeSpan DNDDuration, System.TimeSpan MakeBusyDuration, System.TimeSpan WorkTimerDuration, System.TimeSpan ACDDuration, System.TimeSpan HoldACDDuration, System.TimeSpan NonACDDuration, System.TimeSpan HoldNonACDDuration, System.TimeSpan OutDuration, System.TimeSpan HoldOutDuration, int DNDCount, int MKBCount, int ACDCount, int ShortACDCount, int HoldACDCount, int NonACDCount, int HoldNonACDCount, int OutCount, int HoldOutCount, System.TimeSpan Occupancy, string Name, string Reporting, System.Guid FKNode, System.TimeSpan AvgHandled) {
                AgentGroupNowRow rowAgentGroupNowRow = ((AgentGroupNowRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        ShiftDuration,
                        DNDDuration,
                        MakeBusyDuration,
                        WorkTimerDuration,
                        ACDDuration,
                        HoldACDDuration,
                        NonACDDuration,
                        HoldNonACDDuration,
                        OutDuration,
                        HoldOutDuration,
                        DNDCount,
                        MKBCount,
                        ACDCount,
                        ShortACDCount,
                        HoldACDCount,
                        NonACDCount,
                        HoldNonACDCount,
                        OutCount,
                        HoldOutCount,
                        Occupancy,
                        Name,
                        Reporting,
                        FKNode,
                        AvgHandled};
                rowAgentGroupNowRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAgentGroupNowRow);
                return rowAgentGroupNowRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AgentGroupNowRow FindByPkey(System.Guid Pkey) {
                return ((AgentGroupNowRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                AgentGroupNowDataTable cln = ((AgentGroupNowDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AgentGroupNowDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnShiftDuration = base.Columns["ShiftDuration"];
                this.columnDNDDuration = base.Columns["DNDDuration"];
                this.columnMakeBusyDuration = base.Columns["MakeBusyDuration"];
                this.columnWorkTimerDuration = base.Columns["WorkTimerDuration"];
                this.columnACDDuration = base.Columns["ACDDuration"];
                this.columnHoldACDDuration = base.Columns["HoldACDDuration"];
                this.columnNonACDDuration = base.Columns["NonACDDuration"];
                this.columnHoldNonACDDuration = base.Columns["HoldNonACDDuration"];
                this.columnOutDuration = base.Columns["OutDuration"];
                this.columnHoldOutDuration = base.Columns["HoldOutDuration"];
                this.columnDNDCount = base.Columns["DNDCount"];
                this.columnMKBCount = base.Columns["MKBCount"];
                this.columnACDCount = base.Columns["ACDCount"];
                this.columnShortACDCount = base.Columns["ShortACDCount"];
                this.columnHoldACDCount = base.Columns["HoldACDCount"];
                this.columnNonACDCount = base.Columns["NonACDCount"];
                this.columnHoldNonACDCount = base.Columns["HoldNonACDCount"];
                this.columnOutCount = base.Columns["OutCount"];
                this.columnHoldOutCount = base.Columns["HoldOutCount"];
                this.columnOccupancy = base.Columns["Occupancy"];
                this.columnName = base.Columns["Name"];
                this.columnReporting = base.Columns["Reporting"];
                this.columnFKNode = base.Columns["FKNode"];
                this.columnAvgHandled = base.Columns["AvgHandled"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnShiftDuration = new global::System.Data.DataColumn("ShiftDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShiftDuration);
                this.columnDNDDuration = new global::System.Data.DataColumn("DNDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNDDuration);
                this.columnMakeBusyDuration = new global::System.Data.DataColumn("MakeBusyDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMakeBusyDuration);
                this.columnWorkTimerDuration = new global::System.Data.DataColumn("WorkTimerDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkTimerDuration);
                this.columnACDDuration = new global::System.Data.DataColumn("ACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACDDuration);
                this.columnHoldACDDuration = new global::System.Data.DataColumn("HoldACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldACDDuration);
                this.columnNonACDDuration = new global::System.Data.DataColumn("NonACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACDDuration);
                this.columnHoldNonACDDuration = new global::System.Data.DataColumn("HoldNonACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldNonACDDuration);
                this.columnOutDuration = new global::System.Data.DataColumn("OutDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutDuration);
                this.columnHoldOutDuration = new global::System.Data.DataColumn("HoldOutDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldOutDuration);
                this.columnDNDCount = new global::System.Data.DataColumn("DNDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNDCount);
                this.columnMKBCount = new global::System.Data.DataColumn("MKBCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMKBCount);
                this.columnACDCount = new global::System.Data.DataColumn("ACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACDCount);
                this.columnShortACDCount = new global::System.Data.DataColumn("ShortACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortACDCount);
                this.columnHoldACDCount = new global::System.Data.DataColumn("HoldACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldACDCount);
                this.columnNonACDCount = new global::System.Data.DataColumn("NonACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACDCount);
                this.columnHoldNonACDCount = new global::System.Data.DataColumn("HoldNonACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldNonACDCount);
                this.columnOutCount = new global::System.Data.DataColumn("OutCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutCount);
                this.columnHoldOutCount = new global::System.Data.DataColumn("HoldOutCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldOutCount);
                this.columnOccupancy = new global::System.Data.DataColumn("Occupancy", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOccupancy);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnReporting = new global::System.Data.DataColumn("Reporting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReporting);
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnAvgHandled = new global::System.Data.DataColumn("AvgHandled", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvgHandled);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnShiftDuration.AllowDBNull = false;
                this.columnShiftDuration.DefaultValue = ((object)(columnShiftDuration_defaultValue));
                this.columnDNDDuration.AllowDBNull = false;
                this.columnDNDDuration.DefaultValue = ((object)(columnDNDDuration_defaultValue));
                this.columnMakeBusyDuration.AllowDBNull = false;
                this.columnMakeBusyDuration.DefaultValue = ((object)(columnMakeBusyDuration_defaultValue));
                this.columnWorkTimerDuration.AllowDBNull = false;
                this.columnWorkTimerDuration.DefaultValue = ((object)(columnWorkTimerDuration_defaultValue));
                this.columnACDDuration.AllowDBNull = false;
                this.columnACDDuration.DefaultValue = ((object)(columnACDDuration_defaultValue));
                this.columnHoldACDDuration.AllowDBNull = false;
                this.columnHoldACDDuration.DefaultValue = ((object)(columnHoldACDDuration_defaultValue));
                this.columnNonACDDuration.AllowDBNull = false;
                this.columnNonACDDuration.DefaultValue = ((object)(columnNonACDDuration_defaultValue));
                this.columnHoldNonACDDuration.AllowDBNull = false;
                this.columnHoldNonACDDuration.DefaultValue = ((object)(columnHoldNonACDDuration_defaultValue));
                this.columnOutDuration.AllowDBNull = false;
                this.columnOutDuration.DefaultValue = ((object)(columnOutDuration_defaultValue));
                this.columnHoldOutDuration.AllowDBNull = false;
                this.columnHoldOutDuration.DefaultValue = ((object)(columnHoldOutDuration_defaultValue));
                this.columnDNDCount.AllowDBNull = false;
                this.columnDNDCount.DefaultValue = ((object)(-1));
                this.columnMKBCount.AllowDBNull = false;
                this.columnMKBCount.DefaultValue = ((object)(-1));
                this.columnACDCount.AllowDBNull = false;
                this.columnACDCount.DefaultValue = ((object)(-1));
                this.columnShortACDCount.AllowDBNull = false;
                this.columnShortACDCount.DefaultValue = ((object)(-1));
                this.columnHoldACDCount.AllowDBNull = false;
                this.columnHoldACDCount.DefaultValue = ((object)(-1));
                this.columnNonACDCount.AllowDBNull = false;
                this.columnNonACDCount.DefaultValue = ((object)(-1));
                this.columnHoldNonACDCount.AllowDBNull = false;
                this.columnHoldNonACDCount.DefaultValue = ((object)(-1));
                this.columnOutCount.AllowDBNull = false;
                this.columnOutCount.DefaultValue = ((object)(-1));
                this.columnHoldOutCount.AllowDBNull = false;
                this.columnHoldOutCount.DefaultValue = ((object)(-1));
                this.columnOccupancy.AllowDBNull = false;
                this.columnOccupancy.DefaultValue = ((object)(columnOccupancy_defaultValue));
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = ((object)(""));
                this.columnReporting.AllowDBNull = false;
                this.columnReporting.DefaultValue = ((object)(""));
                this.columnAvgHandled.AllowDBNull = false;
                this.columnAvgHandled.DefaultValue = ((object)(columnAvgHandled_defaultValue));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AgentGroupNowRow NewAgentGroupNowRow() {
                return ((AgentGroupNowRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AgentGroupNowRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(AgentGroupNowRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AgentGroupNowRowChanged != null)) {
                    this.AgentGroupNowRowChanged(this, new AgentGroupNowRowChangeEvent(((AgentGroupNowRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AgentGroupNowRowChanging != null)) {
                    this.AgentGroupNowRowChanging(this, new AgentGroupNowRowChangeEvent(((AgentGroupNowRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AgentGroupNowRowDeleted != null)) {
                    this.AgentGroupNowRowDeleted(this, new AgentGroupNowRowChangeEvent(((AgentGroupNowRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AgentGroupNowRowDeleting != null)) {
                    this.AgentGroupNowRowDeleting(this, new AgentGroupNowRowChangeEvent(((AgentGroupNowRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveAgentGroupNowRow(AgentGroupNowRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                attribute2.FixedValue = "AgentGroupNowDataTable";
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ExtensionNowDataTable : global::System.Data.TypedTableBase<ExtensionNowRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnExtensionName;
            
            private global::System.Data.DataColumn columnReporting;
            
            private global::System.Data.DataColumn columnFKMediaServer;
            
            private global::System.Data.DataColumn columnState;
            
            private global::System.Data.DataColumn columnDNDDuration;
            
            private global::System.Data.DataColumn columnIsSecondary;
            
            private global::System.Data.DataColumn columnDNDCount;
            
            private global::System.Data.DataColumn columnOutDuration;
            
            private global::System.Data.DataColumn columnHoldOutDuration;
            
            private global::System.Data.DataColumn columnLastEventReceived;
            
            private global::System.Data.DataColumn columnPresentInQueues;
            
            private global::System.Data.DataColumn columnAvgHandle;
            
            private global::System.Data.DataColumn columnACDDuration;
            
            private global::System.Data.DataColumn columnHoldACDDuration;
            
            private global::System.Data.DataColumn columnNonACDDuration;
            
            private global::System.Data.DataColumn columnHoldNonACDDuration;
            
            private global::System.Data.DataColumn columnACDCount;
            
            private global::System.Data.DataColumn columnShortACDCount;
            
            private global::System.Data.DataColumn columnNonACDCount;
            
            private global::System.Data.DataColumn columnHoldACDCount;
            
            private global::System.Data.DataColumn columnHoldNonACDCount;
            
            private global::System.Data.DataColumn columnOutCount;
            
            private global::System.Data.DataColumn columnHoldOutCount;
            
            private global::System.Data.DataColumn columnCallsPerHour;
            
            private global::System.Data.DataColumn columnLoggedInNotPresentDuration;
            
            private global::System.Data.DataColumn columnOccupancy;
            
            private global::System.Data.DataColumn columnUnavailablePercent;
            
            private global::System.Data.DataColumn columnOnFailover;

            private global::System.Data.DataColumn columnBaseExtension;

            private global::System.Data.DataColumn columnExternalOutboundCount;

            private global::System.Data.DataColumn columnExternalInboundCount;

            private global::System.Data.DataColumn columnExternalHandleDuration;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ExtensionNowDataTable() {
                this.TableName = "ExtensionNow";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ExtensionNowDataTable(global::System.Data.DataTable table) {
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

        }
    }
}

#pragma warning restore 1591
