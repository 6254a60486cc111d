/*
 * Defines typed DataTable classes nested in the DSYourSite DataSet: one for MiTAI node attributes
 * and one for UCD node attributes. Each is keyed by a Guid Pkey and holds flag, integer, text and
 * audit columns. The MiTAI table's InitClass builds its columns, primary-key constraint, null
 * rules and defaults. Its row methods create typed rows through NewRowFromBuilder and re-raise the
 * DataTable row events as typed events, while GetTypedTableSchema supplies the XML schema type and
 * adds the DataSet schema to the caller's set unless a byte comparison finds a matching copy. The
 * UCD table pairs private column fields with typed accessors, and its events store handlers in
 * private delegate fields.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : System.Data.DataSet {
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Builds the table's schema. Each DataColumn is created and added at once, so the
            /// order of the Add calls fixes the column ordinals, with Pkey at 0 and
            /// ModifiedByClientId last. Constraints, null rules and defaults are set only after
            /// every column exists. Columns left out of the AllowDBNull list below accept DBNull:
            /// ClusterID, RedundantIP, TrafficComportSettings, VT100Connection, CreatedBy,
            /// ModifiedBy and both client-id columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Pkey is a Guid column; MappingType.Element makes it serialize as a child element
                // rather than an XML attribute, and every column here uses the same mapping.
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnIsSMDRTraceEnabled = new global::System.Data.DataColumn("IsSMDRTraceEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSMDRTraceEnabled);
                this.columnIs24HourEnabled = new global::System.Data.DataColumn("Is24HourEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIs24HourEnabled);
                this.columnIsMDREnabled = new global::System.Data.DataColumn("IsMDREnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsMDREnabled);
                this.columnDoCreditNonAnsOutboundCalls = new global::System.Data.DataColumn("DoCreditNonAnsOutboundCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDoCreditNonAnsOutboundCalls);
                this.columnSecondsToDelayOpen = new global::System.Data.DataColumn("SecondsToDelayOpen", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSecondsToDelayOpen);
                this.columnMaxMessagePerSecond = new global::System.Data.DataColumn("MaxMessagePerSecond", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxMessagePerSecond);
                // FKAutoSyncMinutes and FKMiTAIRunTimeVersion are plain int columns; this method
                // creates no relation or foreign-key constraint, so nothing checks their values
                // against another table.
                this.columnFKAutoSyncMinutes = new global::System.Data.DataColumn("FKAutoSyncMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAutoSyncMinutes);
                this.columnFKMiTAIRunTimeVersion = new global::System.Data.DataColumn("FKMiTAIRunTimeVersion", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKMiTAIRunTimeVersion);
                // The comport-setting columns and the other string columns here get no MaxLength,
                // so text of any length is accepted in memory.
                this.columnSMDRComportSettings = new global::System.Data.DataColumn("SMDRComportSettings", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSMDRComportSettings);
                this.columnACDComportSettings = new global::System.Data.DataColumn("ACDComportSettings", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACDComportSettings);
                this.columnClusterID = new global::System.Data.DataColumn("ClusterID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClusterID);
                this.columnFileAllACDStreamRedundantEvents = new global::System.Data.DataColumn("FileAllACDStreamRedundantEvents", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileAllACDStreamRedundantEvents);
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors = new global::System.Data.DataColumn("IgnoreACDRTSeqErrorsAsRecordErrors", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIgnoreACDRTSeqErrorsAsRecordErrors);
                // FKNode is a second Guid column besides Pkey but has no unique constraint, so
                // several rows may share one FKNode value.
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnRunSimulationMiTAIIsConnected = new global::System.Data.DataColumn("RunSimulationMiTAIIsConnected", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationMiTAIIsConnected);
                this.columnRunSimulationForThisManyPBXDays = new global::System.Data.DataColumn("RunSimulationForThisManyPBXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationForThisManyPBXDays);
                this.columnRunSimulationSpeedAtThisMultiplier = new global::System.Data.DataColumn("RunSimulationSpeedAtThisMultiplier", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationSpeedAtThisMultiplier);
                // RunSimulationStartTime and RunSimulationEndTime are stored as int, not DateTime;
                // their defaults below are 32 and 64, and nothing here checks that the start is
                // below the end.
                this.columnRunSimulationStartTime = new global::System.Data.DataColumn("RunSimulationStartTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationStartTime);
                this.columnRunSimulationEndTime = new global::System.Data.DataColumn("RunSimulationEndTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationEndTime);
                this.columnRunInSimulationMode = new global::System.Data.DataColumn("RunInSimulationMode", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunInSimulationMode);
                // IsRedundencyEnabled is a flag column with RedundantIP kept as a separate
                // nullable string; no rule here ties one to the other.
                this.columnIsRedundencyEnabled = new global::System.Data.DataColumn("IsRedundencyEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRedundencyEnabled);
                this.columnRedundantIP = new global::System.Data.DataColumn("RedundantIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRedundantIP);
                this.columnCalcRingState = new global::System.Data.DataColumn("CalcRingState", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalcRingState);
                this.columnMiTAIPort = new global::System.Data.DataColumn("MiTAIPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMiTAIPort);
                this.columnMiTAIIP = new global::System.Data.DataColumn("MiTAIIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMiTAIIP);
                this.columnTrafficComportSettings = new global::System.Data.DataColumn("TrafficComportSettings", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrafficComportSettings);
                this.columnVT100Connection = new global::System.Data.DataColumn("VT100Connection", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVT100Connection);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                // The two client-id columns are Guid columns that stay nullable, so a row may
                // leave either as DBNull.
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                // Adds a UniqueConstraint over Pkey with isPrimaryKey true, which also makes Pkey
                // the table's PrimaryKey, so Rows.Find works by Guid and adding a second row with
                // an existing Pkey throws ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                // Pkey must be non-null and unique; since it has no default, a new row holds
                // DBNull here and cannot be added until a Guid is assigned.
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnIsSMDRTraceEnabled.AllowDBNull = false;
                // Each Convert.ChangeType call converts a literal to the type it already has, so
                // the default is simply the boxed value; NewRow copies these defaults into every
                // new row, e.g. a new row reads false here until changed.
                this.columnIsSMDRTraceEnabled.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnIs24HourEnabled.AllowDBNull = false;
                this.columnIs24HourEnabled.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnIsMDREnabled.AllowDBNull = false;
                this.columnIsMDREnabled.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnDoCreditNonAnsOutboundCalls.AllowDBNull = false;
                this.columnDoCreditNonAnsOutboundCalls.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnSecondsToDelayOpen.AllowDBNull = false;
                this.columnSecondsToDelayOpen.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnMaxMessagePerSecond.AllowDBNull = false;
                // MaxMessagePerSecond defaults to 10, FKAutoSyncMinutes to 8 and
                // FKMiTAIRunTimeVersion to 3; defaults apply only to rows created here, so rows
                // loaded with values keep their stored values.
                this.columnMaxMessagePerSecond.DefaultValue = ((object)(global::System.Convert.ChangeType(10, typeof(int))));
                this.columnFKAutoSyncMinutes.AllowDBNull = false;
                this.columnFKAutoSyncMinutes.DefaultValue = ((object)(global::System.Convert.ChangeType(8, typeof(int))));
                this.columnFKMiTAIRunTimeVersion.AllowDBNull = false;
                this.columnFKMiTAIRunTimeVersion.DefaultValue = ((object)(global::System.Convert.ChangeType(3, typeof(int))));
                this.columnSMDRComportSettings.AllowDBNull = false;
                // The default text is two apostrophe characters, length 2, which a new row holds
                // in this column until it is set.
                this.columnSMDRComportSettings.DefaultValue = ((string)(global::System.Convert.ChangeType("\'\'", typeof(string))));
                this.columnACDComportSettings.AllowDBNull = false;
                this.columnACDComportSettings.DefaultValue = ((string)(global::System.Convert.ChangeType("\'\'", typeof(string))));
                this.columnFileAllACDStreamRedundantEvents.AllowDBNull = false;
                this.columnFileAllACDStreamRedundantEvents.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors.AllowDBNull = false;
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                // FKNode is required but has no default, so a new row holds DBNull here and
                // Rows.Add throws NoNullAllowedException unless the caller sets it first.
                this.columnFKNode.AllowDBNull = false;
                this.columnRunSimulationMiTAIIsConnected.AllowDBNull = false;
                this.columnRunSimulationMiTAIIsConnected.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnRunSimulationForThisManyPBXDays.AllowDBNull = false;
                // The four simulation integers default to 5, 3, 32 and 64 in the order set here,
                // and RunInSimulationMode defaults to 0.
                this.columnRunSimulationForThisManyPBXDays.DefaultValue = ((object)(global::System.Convert.ChangeType(5, typeof(int))));
                this.columnRunSimulationSpeedAtThisMultiplier.AllowDBNull = false;
                this.columnRunSimulationSpeedAtThisMultiplier.DefaultValue = ((object)(global::System.Convert.ChangeType(3, typeof(int))));
                this.columnRunSimulationStartTime.AllowDBNull = false;
                this.columnRunSimulationStartTime.DefaultValue = ((object)(global::System.Convert.ChangeType(32, typeof(int))));
                this.columnRunSimulationEndTime.AllowDBNull = false;
                this.columnRunSimulationEndTime.DefaultValue = ((object)(global::System.Convert.ChangeType(64, typeof(int))));
                this.columnRunInSimulationMode.AllowDBNull = false;
                this.columnRunInSimulationMode.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnIsRedundencyEnabled.AllowDBNull = false;
                this.columnIsRedundencyEnabled.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnCalcRingState.AllowDBNull = false;
                this.columnCalcRingState.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnMiTAIPort.AllowDBNull = false;
                // MiTAIPort defaults to 8000 and may not be null; nothing in this table limits it
                // to a range.
                this.columnMiTAIPort.DefaultValue = ((object)(global::System.Convert.ChangeType(8000, typeof(int))));
                // MiTAIIP gets the same two-apostrophe default as the comport columns but keeps
                // AllowDBNull true, so unlike them it may also be set to DBNull.
                this.columnMiTAIIP.DefaultValue = ((string)(global::System.Convert.ChangeType("\'\'", typeof(string))));
                // CreatedOn and ModifiedOn are required with no default: a caller must stamp both
                // before adding the row, or the add fails with NoNullAllowedException.
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached row: NewRow fills in the column defaults and gets the object from
            /// NewRowFromBuilder, which is why the cast to the typed row succeeds. The row is not
            /// in Rows until it is added, and Pkey, FKNode, CreatedOn and ModifiedOn must be set
            /// first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow NewtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow() {
                return ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable calls this for each row it creates, including rows loaded or merged in, so
            /// rows held by this table are instances of the typed row class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(builder);
            }
            
            /// <summary>
            /// Tells DataTable which row class this table holds; it has to agree with the type
            /// NewRowFromBuilder returns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow);
            }
            
            /// <summary>
            /// The base call runs first, so handlers of the plain RowChanged event see the change
            /// before the typed event is raised with the cast row and the same DataRowAction; with
            /// no typed subscriber, only the base event fires.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanged != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanged(this, new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a change is committed; a handler of either the base or the typed event
            /// can cancel the change by throwing, since the exception propagates out of the call
            /// that made the change.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanging != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanging(this, new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after a row is deleted; the row passed on is in the Deleted state, so reading
            /// its current values throws DeletedRowInaccessibleException and only original values
            /// can be read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleted != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleted(this, new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a deletion, while the row's current values can still be read; as with
            /// the other handlers, the base event fires before the typed one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleting != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleting(this, new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and accepts that deletion at once, so the row becomes
            /// Detached and no pending delete is left for a later data-adapter update; calling
            /// Delete on the row keeps one instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Named by the XmlSchemaProvider attribute, this gives serializers the schema type for
            /// the table. It builds a complex type whose content is a sequence of XML Schema
            /// elements followed by one diffgram element, with fixed attributes naming the DataSet
            /// namespace and this table type. It also makes sure xs holds the DataSet's own schema
            /// before returning.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh DSYourSite is built only to read its Namespace and its serializable
                // schema; no rows from any existing DataSet are involved.
                DSYourSite ds = new DSYourSite();
                // The first wildcard accepts zero or more elements from the XML Schema namespace;
                // Lax processing validates them only where a matching declaration is known.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // The second wildcard has MinOccurs 1 and keeps the default MaxOccurs of 1, so
                // exactly one element from the diffgram namespace is expected after the schema
                // elements.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // These fixed attributes carry the DataSet's namespace and the table type name, so
                // the schema type records which typed table the XML belongs to.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // Before adding, the DataSet schema is compared with each schema xs already holds
                // for the same target namespace, so a matching copy found there is not added a
                // second time.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // s1 receives the serialized DataSet schema once; s2 is cleared with
                        // SetLength(0) and refilled for each candidate so that the two can be
                        // compared byte by byte.
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Candidates whose serialized length differs are skipped without
                            // reading; for equal lengths both streams are rewound to position 0
                            // and read in step.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // The loop body is empty: the condition itself reads one byte from
                                // each stream and stops at the first unequal pair or when s1
                                // reaches its end. For two 100-byte streams that differ at byte
                                // 40, s1 stops at position 41, the check below fails, and the next
                                // schema is tried.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // When s1 was read through to its end the candidate counts as a
                                // match, and the type is returned without adding dsSchema; the
                                // finally block still runs and closes both streams.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // Both streams are closed on every exit path, including the early return
                        // above and any exception thrown while a schema is written.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when xs holds no schema for the namespace or no candidate matched; the
                // DataSet schema is added and the same complex type is returned as in the matched
                // case.
                xs.Add(dsSchema);
                return type;
            }
        }

        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Column fields for the UCD table; each is handed out unchanged by the matching Column
            /// property and holds null until it is assigned when the table's columns are set up.
            /// </summary>
            private global::System.Data.DataColumn columnPkey;

            private global::System.Data.DataColumn columnIsSMDRTraceEnabled;

            private global::System.Data.DataColumn columnIsMDREnabled;

            private global::System.Data.DataColumn columnIs24HourEnabled;

            private global::System.Data.DataColumn columnDoCreditNonAnsOutboundCalls;

            private global::System.Data.DataColumn columnSMDRComportSettings;

            private global::System.Data.DataColumn columnClusterID;

            private global::System.Data.DataColumn columnFKNode;

            private global::System.Data.DataColumn columnRunInSimulationMode;

            private global::System.Data.DataColumn columnRunSimulationStartTime;

            private global::System.Data.DataColumn columnRunSimulationEndTime;

            private global::System.Data.DataColumn columnRunSimulationForThisManyPBXDays;

            private global::System.Data.DataColumn columnRunSimulationSpeedAtThisMultiplier;

            private global::System.Data.DataColumn columnIsRedundencyEnabled;

            private global::System.Data.DataColumn columnRedundantIP;

            private global::System.Data.DataColumn columnCalcRingState;

            private global::System.Data.DataColumn columnTrafficComportSettings;

            private global::System.Data.DataColumn columnVT100Connection;

            private global::System.Data.DataColumn columnCreatedOn;

            private global::System.Data.DataColumn columnCreatedBy;

            private global::System.Data.DataColumn columnModifiedOn;

            private global::System.Data.DataColumn columnModifiedBy;

            private global::System.Data.DataColumn columnCreatedByClientId;

            private global::System.Data.DataColumn columnModifiedByClientId;

            /// <summary>
            /// Backing delegates for the four typed row events; each is null while it has no
            /// handler, and only the add and remove accessors below change them.
            /// </summary>
            private tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangingEvent;

            private tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangedEvent;

            private tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000UCDRowDeletingEvent;

            private tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000UCDRowDeletedEvent;

            /// <summary>
            /// Sets the table name first, then runs InitClass between BeginInit and EndInit, so
            /// column and constraint setup is handled as one initialization that completes when
            /// EndInit runs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable() {
                this.TableName = "tblEnterpriseConfig_Node_Attributes_SX2000UCD";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies naming and settings from an existing table but none of its columns or rows.
            /// Case sensitivity, locale and namespace are copied only where the source overrides
            /// its DataSet's value, so otherwise this table inherits from whatever DataSet it
            /// joins. The source must belong to a DataSet; with table.DataSet null, the first
            /// comparison throws NullReferenceException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their culture names, e.g. en-US against en-US counts as
                // equal, so the locale is left to be inherited.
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
            /// Used when a serialized table is read back: the base constructor restores schema and
            /// data from info, and InitVars then runs in place of the BeginInit, InitClass and
            /// EndInit sequence of the public constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Each Column property returns its stored DataColumn field as is, so callers share the
            /// table's own column objects; changing one, such as its DefaultValue, changes it for
            /// the whole table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsSMDRTraceEnabledColumn {
                get {
                    return this.columnIsSMDRTraceEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsMDREnabledColumn {
                get {
                    return this.columnIsMDREnabled;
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
            public global::System.Data.DataColumn SMDRComportSettingsColumn {
                get {
                    return this.columnSMDRComportSettings;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClusterIDColumn {
                get {
                    return this.columnClusterID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKNodeColumn {
                get {
                    return this.columnFKNode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunInSimulationModeColumn {
                get {
                    return this.columnRunInSimulationMode;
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
            public global::System.Data.DataColumn IsRedundencyEnabledColumn {
                get {
                    return this.columnIsRedundencyEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RedundantIPColumn {
                get {
                    return this.columnRedundantIP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalcRingStateColumn {
                get {
                    return this.columnCalcRingState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TrafficComportSettingsColumn {
                get {
                    return this.columnTrafficComportSettings;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VT100ConnectionColumn {
                get {
                    return this.columnVT100Connection;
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
            /// Count is Rows.Count, which includes rows marked Deleted but not yet accepted, so it
            /// can exceed the number of rows a default DataView shows; Browsable(false) hides it
            /// from designer property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Looks up Rows by position and casts to the typed row; an index outside 0 to Count
            /// minus 1 throws from the Rows indexer, and a row marked Deleted is still returned at
            /// its position.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDRow this[int index] {
                get {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000UCDRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// Delegate.Combine appends the handler, so handlers run in subscription order.
            /// Delegate.Remove drops the last matching occurrence, leaves the field unchanged when
            /// the handler is not subscribed, and sets it to null once the last handler is gone.
            /// </summary>
            public event tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChanging {
                add {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangingEvent = ((tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler)(global::System.Delegate.Combine(this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangingEvent, value)));
                }
                remove {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangingEvent = ((tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler)(global::System.Delegate.Remove(this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangingEvent, value)));
                }
            }
            
            /// <summary>
            /// Same add and remove pattern for the Changed event, kept in its own field so Changing
            /// and Changed handlers never mix.
            /// </summary>
            public event tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChanged {
                add {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangedEvent = ((tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler)(global::System.Delegate.Combine(this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangedEvent, value)));
                }
                remove {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangedEvent = ((tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler)(global::System.Delegate.Remove(this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangedEvent, value)));
                }
            }

            /// <summary>
            /// Deleting handlers are kept in a separate field as well, so adding or removing one
            /// here has no effect on the other three events.
            /// </summary>
            public event tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000UCDRowDeleting {
                add {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowDeletingEvent = ((tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler)(global::System.Delegate.Combine(this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowDeletingEvent, value)));
                }
                remove {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowDeletingEvent = ((tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler)(global::System.Delegate.Remove(this.tblEnterpriseConfig_Node_Attributes_SX2000UCDRowDeletingEvent, value)));
                }
            }
        }
    }
}
#pragma warning restore 1591
