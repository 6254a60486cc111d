/*
 * Defines the typed DataTable that holds the Callator5000 attribute rows of the DSYourSite data
 * set, one row per configuration record keyed by the Guid in Pkey and linked to a parent node row
 * through FKNode. InitClass builds the columns, their defaults and the primary-key constraint on a
 * fresh table, while InitVars only re-reads those columns by name into the cached column fields,
 * as Clone needs. Rows are made through NewRow, which reaches NewRowFromBuilder, so every row in
 * the table is of the typed row class and the casts in the indexer, the Add overload and the event
 * overrides hold. The four OnRow overrides first run the base DataTable handling and then raise
 * the matching typed event from its backing delegate field. GetTypedTableSchema is static and
 * describes the table for XML schema export, adding the data set's schema to the given set unless
 * a matching copy is already there.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblEnterpriseConfig_Node_Attributes_Callator5000DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column property returns the DataColumn field cached by InitClass or InitVars,
            /// so it costs no name lookup; the field is null if InitVars found no column of that
            /// name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsTraceEnabledColumn {
                get {
                    return this.columnIsTraceEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Is24HourEnabledColumn {
                get {
                    return this.columnIs24HourEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DoCreditNonAnsOutboundCallsColumn {
                get {
                    return this.columnDoCreditNonAnsOutboundCalls;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConnectionStringColumn {
                get {
                    return this.columnConnectionString;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GatewayIDColumn {
                get {
                    return this.columnGatewayID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FileAllACDStreamRedundantEventsColumn {
                get {
                    return this.columnFileAllACDStreamRedundantEvents;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IgnoreStreamSequenceNumberErrorsColumn {
                get {
                    return this.columnIgnoreStreamSequenceNumberErrors;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKNodeColumn {
                get {
                    return this.columnFKNode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunSimulationForThisManyPBXDaysColumn {
                get {
                    return this.columnRunSimulationForThisManyPBXDays;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunSimulationSpeedAtThisMultiplierColumn {
                get {
                    return this.columnRunSimulationSpeedAtThisMultiplier;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunSimulationStartTimeColumn {
                get {
                    return this.columnRunSimulationStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunSimulationEndTimeColumn {
                get {
                    return this.columnRunSimulationEndTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunInSimulationModeColumn {
                get {
                    return this.columnRunInSimulationMode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalcRingStateColumn {
                get {
                    return this.columnCalcRingState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MkbDndStartOnlyAfterCallIsOverColumn {
                get {
                    return this.columnMkbDndStartOnlyAfterCallIsOver;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedOnColumn {
                get {
                    return this.columnCreatedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedByColumn {
                get {
                    return this.columnCreatedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedOnColumn {
                get {
                    return this.columnModifiedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedByColumn {
                get {
                    return this.columnModifiedBy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedByClientIdColumn {
                get {
                    return this.columnCreatedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedByClientIdColumn {
                get {
                    return this.columnModifiedByClientId;
                }
            }
            
            /// <summary>
            /// Counts rows in the Rows collection, including rows marked Deleted that have not yet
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
            /// The cast always succeeds because every row in this table comes from
            /// NewRowFromBuilder; an index outside 0..Count-1 throws from the Rows collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_Callator5000Row this[int index] {
                get {
                    return ((tblEnterpriseConfig_Node_Attributes_Callator5000Row)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Adding or removing a handler only combines it into the awh delegate, which
            /// OnRowChanging invokes after the base RowChanging event.
            /// </summary>
            public event tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEventHandler tblEnterpriseConfig_Node_Attributes_Callator5000RowChanging {
                add {
                    this.awh += value;
                }
                remove {
                    this.awh -= value;
                }
            }
            
            /// <summary>
            /// Handlers collect in awi, which OnRowChanged invokes after the base RowChanged event.
            /// </summary>
            public event tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEventHandler tblEnterpriseConfig_Node_Attributes_Callator5000RowChanged {
                add {
                    this.awi += value;
                }
                remove {
                    this.awi -= value;
                }
            }
            
            /// <summary>
            /// Handlers collect in awj, which OnRowDeleting invokes before the row is marked
            /// deleted.
            /// </summary>
            public event tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEventHandler tblEnterpriseConfig_Node_Attributes_Callator5000RowDeleting {
                add {
                    this.awj += value;
                }
                remove {
                    this.awj -= value;
                }
            }
            
            /// <summary>
            /// Handlers collect in awk, which OnRowDeleted invokes once the deletion has been
            /// applied.
            /// </summary>
            public event tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEventHandler tblEnterpriseConfig_Node_Attributes_Callator5000RowDeleted {
                add {
                    this.awk += value;
                }
                remove {
                    this.awk -= value;
                }
            }
            
            /// <summary>
            /// The row must be detached and made by this table's NewRow; adding it enforces the
            /// non-null and unique rules set in InitClass, so a duplicate Pkey or a missing FKNode,
            /// CreatedOn or ModifiedOn makes the add throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblEnterpriseConfig_Node_Attributes_Callator5000Row(tblEnterpriseConfig_Node_Attributes_Callator5000Row row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Builds and adds a row in one call; parameters follow column order, except that the
            /// parent node row takes the place of the FKNode value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_Callator5000Row AddtblEnterpriseConfig_Node_Attributes_Callator5000Row(global::System.Guid Pkey, bool IsTraceEnabled, bool Is24HourEnabled, bool DoCreditNonAnsOutboundCalls, string ConnectionString, string GatewayID, bool FileAllACDStreamRedundantEvents, bool IgnoreStreamSequenceNumberErrors, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint, int RunSimulationForThisManyPBXDays, int RunSimulationSpeedAtThisMultiplier, int RunSimulationStartTime, int RunSimulationEndTime, bool RunInSimulationMode, bool CalcRingState, bool MkbDndStartOnlyAfterCallIsOver, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, global::System.Guid CreatedByClientId, global::System.Guid ModifiedByClientId) {
                // NewRow yields a typed row already filled with the column defaults from
                // InitClass.
                tblEnterpriseConfig_Node_Attributes_Callator5000Row rowtblEnterpriseConfig_Node_Attributes_Callator5000Row = ((tblEnterpriseConfig_Node_Attributes_Callator5000Row)(this.NewRow()));
                // Slot 8 is left null here and filled from the parent row below; the remaining
                // slots line up with the column positions set in InitClass.
                object[] columnValuesArray = new object[] {
                        Pkey,
                        IsTraceEnabled,
                        Is24HourEnabled,
                        DoCreditNonAnsOutboundCalls,
                        ConnectionString,
                        GatewayID,
                        FileAllACDStreamRedundantEvents,
                        IgnoreStreamSequenceNumberErrors,
                        null,
                        RunSimulationForThisManyPBXDays,
                        RunSimulationSpeedAtThisMultiplier,
                        RunSimulationStartTime,
                        RunSimulationEndTime,
                        RunInSimulationMode,
                        CalcRingState,
                        MkbDndStartOnlyAfterCallIsOver,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId};
                // The parent row's first column value is copied as the foreign key; for a parent
                // whose first column holds Guid G, slot 8 becomes G and the new row's FKNode is G.
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint != null)) {
                    columnValuesArray[8] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint[0];
                }
                // ItemArray writes each non-null slot into the column at the same position and
                // skips null slots, so a null ConnectionString keeps its column default while a
                // null GatewayID stays DBNull; with a null parent FKNode stays DBNull, which its
                // non-null rule rejects when the row is added.
                rowtblEnterpriseConfig_Node_Attributes_Callator5000Row.ItemArray = columnValuesArray;
                // Adding runs the constraint checks, so a duplicate Pkey throws here and the row
                // is not kept in the table.
                this.Rows.Add(rowtblEnterpriseConfig_Node_Attributes_Callator5000Row);
                return rowtblEnterpriseConfig_Node_Attributes_Callator5000Row;
            }
            
            /// <summary>
            /// Works because the unique constraint built in InitClass makes Pkey the primary key;
            /// returns null when no row has that Guid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_Callator5000Row FindByPkey(global::System.Guid Pkey) {
                return ((tblEnterpriseConfig_Node_Attributes_Callator5000Row)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            /// <summary>
            /// Enumerates the raw Rows collection, so items come back typed as DataRow and the
            /// caller casts them to the typed row class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The base clone copies the schema into a new instance made by CreateInstance;
            /// InitVars then points the cached column fields at the clone's own columns so its
            /// column properties do not return null or another table's columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblEnterpriseConfig_Node_Attributes_Callator5000DataTable cln = ((tblEnterpriseConfig_Node_Attributes_Callator5000DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Returning this typed class is what lets the cast in Clone succeed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_Node_Attributes_Callator5000DataTable();
            }
            
            /// <summary>
            /// Reattaches the cached fields to columns that already exist by looking each one up by
            /// name; a name absent from the collection leaves that field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnIsTraceEnabled = base.Columns["IsTraceEnabled"];
                this.columnIs24HourEnabled = base.Columns["Is24HourEnabled"];
                this.columnDoCreditNonAnsOutboundCalls = base.Columns["DoCreditNonAnsOutboundCalls"];
                this.columnConnectionString = base.Columns["ConnectionString"];
                this.columnGatewayID = base.Columns["GatewayID"];
                this.columnFileAllACDStreamRedundantEvents = base.Columns["FileAllACDStreamRedundantEvents"];
                this.columnIgnoreStreamSequenceNumberErrors = base.Columns["IgnoreStreamSequenceNumberErrors"];
                this.columnFKNode = base.Columns["FKNode"];
                this.columnRunSimulationForThisManyPBXDays = base.Columns["RunSimulationForThisManyPBXDays"];
                this.columnRunSimulationSpeedAtThisMultiplier = base.Columns["RunSimulationSpeedAtThisMultiplier"];
                this.columnRunSimulationStartTime = base.Columns["RunSimulationStartTime"];
                this.columnRunSimulationEndTime = base.Columns["RunSimulationEndTime"];
                this.columnRunInSimulationMode = base.Columns["RunInSimulationMode"];
                this.columnCalcRingState = base.Columns["CalcRingState"];
                this.columnMkbDndStartOnlyAfterCallIsOver = base.Columns["MkbDndStartOnlyAfterCallIsOver"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
            }
            
            /// <summary>
            /// Creates all columns, defaults and the primary-key constraint on an empty table;
            /// calling it on a table that already has these columns would fail on the duplicate
            /// names.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Columns are added in this exact order, and that order fixes the positions used
                // by ItemArray in the row-building overload of
                // AddtblEnterpriseConfig_Node_Attributes_Callator5000Row. Reordering or inserting
                // a column shifts every later index, including the hard-coded index 8 for FKNode.
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnIsTraceEnabled = new global::System.Data.DataColumn("IsTraceEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsTraceEnabled);
                this.columnIs24HourEnabled = new global::System.Data.DataColumn("Is24HourEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIs24HourEnabled);
                this.columnDoCreditNonAnsOutboundCalls = new global::System.Data.DataColumn("DoCreditNonAnsOutboundCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDoCreditNonAnsOutboundCalls);
                this.columnConnectionString = new global::System.Data.DataColumn("ConnectionString", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConnectionString);
                this.columnGatewayID = new global::System.Data.DataColumn("GatewayID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGatewayID);
                this.columnFileAllACDStreamRedundantEvents = new global::System.Data.DataColumn("FileAllACDStreamRedundantEvents", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileAllACDStreamRedundantEvents);
                this.columnIgnoreStreamSequenceNumberErrors = new global::System.Data.DataColumn("IgnoreStreamSequenceNumberErrors", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIgnoreStreamSequenceNumberErrors);
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnRunSimulationForThisManyPBXDays = new global::System.Data.DataColumn("RunSimulationForThisManyPBXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationForThisManyPBXDays);
                this.columnRunSimulationSpeedAtThisMultiplier = new global::System.Data.DataColumn("RunSimulationSpeedAtThisMultiplier", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationSpeedAtThisMultiplier);
                this.columnRunSimulationStartTime = new global::System.Data.DataColumn("RunSimulationStartTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationStartTime);
                this.columnRunSimulationEndTime = new global::System.Data.DataColumn("RunSimulationEndTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationEndTime);
                this.columnRunInSimulationMode = new global::System.Data.DataColumn("RunInSimulationMode", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunInSimulationMode);
                this.columnCalcRingState = new global::System.Data.DataColumn("CalcRingState", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalcRingState);
                this.columnMkbDndStartOnlyAfterCallIsOver = new global::System.Data.DataColumn("MkbDndStartOnlyAfterCallIsOver", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMkbDndStartOnlyAfterCallIsOver);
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
                // The final true marks Pkey as the table's primary key, which FindByPkey relies
                // on; a second row with the same Pkey is refused when added.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Node_Attributes_Callator5000_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnIsTraceEnabled.AllowDBNull = false;
                // Defaults apply to rows from NewRow and stay in place wherever the Add overload
                // passes a null slot; bool parameters are never null, so that overload always
                // overwrites them.
                this.columnIsTraceEnabled.DefaultValue = ((object)(false));
                this.columnIs24HourEnabled.AllowDBNull = false;
                this.columnIs24HourEnabled.DefaultValue = ((object)(false));
                this.columnDoCreditNonAnsOutboundCalls.AllowDBNull = false;
                this.columnDoCreditNonAnsOutboundCalls.DefaultValue = ((object)(false));
                this.columnConnectionString.AllowDBNull = false;
                // The default is the two-character text made of two single quotes, which a row
                // keeps when ConnectionString is given as null.
                this.columnConnectionString.DefaultValue = ((object)("\'\'"));
                this.columnFileAllACDStreamRedundantEvents.AllowDBNull = false;
                this.columnFileAllACDStreamRedundantEvents.DefaultValue = ((object)(false));
                this.columnIgnoreStreamSequenceNumberErrors.AllowDBNull = false;
                this.columnIgnoreStreamSequenceNumberErrors.DefaultValue = ((object)(false));
                // FKNode is required and has no default, so a row must get its value from a parent
                // row or by direct assignment before it is added.
                this.columnFKNode.AllowDBNull = false;
                this.columnRunSimulationForThisManyPBXDays.AllowDBNull = false;
                // The four int columns are required and start at 5, 3, 32 and 64 for rows made by
                // NewRow.
                this.columnRunSimulationForThisManyPBXDays.DefaultValue = ((object)(5));
                this.columnRunSimulationSpeedAtThisMultiplier.AllowDBNull = false;
                this.columnRunSimulationSpeedAtThisMultiplier.DefaultValue = ((object)(3));
                this.columnRunSimulationStartTime.AllowDBNull = false;
                this.columnRunSimulationStartTime.DefaultValue = ((object)(32));
                this.columnRunSimulationEndTime.AllowDBNull = false;
                this.columnRunSimulationEndTime.DefaultValue = ((object)(64));
                this.columnRunInSimulationMode.AllowDBNull = false;
                this.columnRunInSimulationMode.DefaultValue = ((object)(false));
                this.columnCalcRingState.AllowDBNull = false;
                // CalcRingState is the one bool column whose default is true.
                this.columnCalcRingState.DefaultValue = ((object)(true));
                this.columnMkbDndStartOnlyAfterCallIsOver.AllowDBNull = false;
                this.columnMkbDndStartOnlyAfterCallIsOver.DefaultValue = ((object)(false));
                // CreatedOn and ModifiedOn are required with no default, so rows made by NewRow
                // must have both set before adding; the Add overload always supplies them since
                // DateTime cannot be null.
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached row with defaults applied; it is not in the table until passed to
            /// the Add overload that takes a row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_Callator5000Row NewtblEnterpriseConfig_Node_Attributes_Callator5000Row() {
                return ((tblEnterpriseConfig_Node_Attributes_Callator5000Row)(this.NewRow()));
            }
            
            /// <summary>
            /// NewRow calls this through the DataTable base, which is why every row in the table is
            /// of the typed row class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_Node_Attributes_Callator5000Row(builder);
            }
            
            /// <summary>
            /// Tells the DataTable base which row class this table produces, matching
            /// NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_Node_Attributes_Callator5000Row);
            }
            
            /// <summary>
            /// The base call raises the untyped RowChanged event first; the typed handlers then get
            /// the same row and action wrapped in the typed event object.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.awi != null)) {
                    this.awi(this, new tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEvent(((tblEnterpriseConfig_Node_Attributes_Callator5000Row)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before the change is committed; the typed handlers see the row and the proposed
            /// action after the base RowChanging event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.awh != null)) {
                    this.awh(this, new tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEvent(((tblEnterpriseConfig_Node_Attributes_Callator5000Row)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after a row has been marked deleted; the typed handlers get the same action
            /// value as the base event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.awk != null)) {
                    this.awk(this, new tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEvent(((tblEnterpriseConfig_Node_Attributes_Callator5000Row)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the deletion is applied, so typed handlers can still read the row's
            /// current values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.awj != null)) {
                    this.awj(this, new tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEvent(((tblEnterpriseConfig_Node_Attributes_Callator5000Row)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes the row from the collection outright rather than marking it Deleted, so no
            /// deletion remains to be sent back to a data source.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_Node_Attributes_Callator5000Row(tblEnterpriseConfig_Node_Attributes_Callator5000Row row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds a complex type with two open content parts and two fixed attributes, and
            /// makes sure the data set's own schema is in the set xs once.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A new DSYourSite is made only to read its Namespace and to obtain its schema.
                DSYourSite ds = new DSYourSite();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                // A MaxOccurs of decimal.MaxValue is written as unbounded, so any number of XML
                // Schema elements may appear, including none.
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // The diffgram part must appear at least once, and MaxOccurs keeps its default of
                // 1.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                // The fixed namespace attribute ties this type to the data set's namespace, while
                // the fixed tableTypeName names this table class.
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tblEnterpriseConfig_Node_Attributes_Callator5000DataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // The schema of the fresh data set is the one compared with and possibly added to
                // the set.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // A comparison is needed only when the set already holds a schema for the same
                // target namespace; otherwise the schema is added straight away below.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // The data set schema is written once into s1, which every candidate is
                        // then compared against.
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // s2 is cleared before each candidate so an earlier candidate's bytes
                            // cannot stay in it.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Candidates whose written length differs are skipped with no byte
                            // comparison.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // The empty loop body is intended; each pass of the condition
                                // reads one byte from both streams and the loop stops at the end
                                // of s1 or at the first pair of bytes that differ.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Reaching the end of s1 is taken as a match, so the method
                                // returns without adding the schema again.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both streams on the early return and if writing
                        // or reading throws.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when the namespace was absent or no candidate was taken as a match, so
                // the data set schema is added to the set before the type is returned.
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}
