/*
 * Defines two strongly typed tables nested in the ApplicationData dataset.
 * tblConfig_AgentPreannounceDataTable supplies typed row creation, typed row events, row removal
 * and an XML schema provider. tblEnterpriseConfig_Node_Attributes_SIPDataTable declares
 * twenty-five columns with their key, null rules and defaults. In the SIP table, the public
 * constructor builds columns through InitClass, while deserialization and Clone rebind the cached
 * column fields by name through InitVars, so those fields and the column order must stay in step.
 * Rows come from NewRow via NewRowFromBuilder, and each row-event override calls the base
 * DataTable handler before raising its typed event.
 */
namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_AgentPreannounceDataTable : global::System.Data.TypedTableBase<tblConfig_AgentPreannounceRow> {
            /// <summary>
            /// DataTable.NewRow calls this factory, so rows it creates for this table are
            /// tblConfig_AgentPreannounceRow instances, and the casts in the event overrides below
            /// rely on that.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblConfig_AgentPreannounceRow(builder);
            }
            
            /// <summary>
            /// Reports the typed row class to the DataTable base, which uses it when it needs an
            /// array of this table's rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_AgentPreannounceRow);
            }
            
            /// <summary>
            /// The base handler runs first, so plain RowChanged subscribers hear the change before
            /// typed ones. The typed event is raised only when someone has subscribed, and it
            /// carries the row cast to the typed class along with the same DataRowAction.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_AgentPreannounceRowChanged != null)) {
                    this.tblConfig_AgentPreannounceRowChanged(this, new tblConfig_AgentPreannounceRowChangeEvent(((tblConfig_AgentPreannounceRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Changing fires before the change is committed, so an exception thrown by a typed
            /// subscriber propagates out of the base change and aborts the edit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_AgentPreannounceRowChanging != null)) {
                    this.tblConfig_AgentPreannounceRowChanging(this, new tblConfig_AgentPreannounceRowChangeEvent(((tblConfig_AgentPreannounceRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after the row is marked Deleted; reading its current column values from a
            /// handler then throws DeletedRowInaccessibleException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_AgentPreannounceRowDeleted != null)) {
                    this.tblConfig_AgentPreannounceRowDeleted(this, new tblConfig_AgentPreannounceRowChangeEvent(((tblConfig_AgentPreannounceRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Same order as the other overrides: base first, then the typed Deleting event while
            /// the row's values can still be read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_AgentPreannounceRowDeleting != null)) {
                    this.tblConfig_AgentPreannounceRowDeleting(this, new tblConfig_AgentPreannounceRowChangeEvent(((tblConfig_AgentPreannounceRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove detaches the row at once instead of marking it Deleted, so no pending
            /// delete remains to be picked up later; calling Delete on the row is the tracked
            /// alternative. The row must belong to this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblConfig_AgentPreannounceRow(tblConfig_AgentPreannounceRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Acts as the XML schema provider for the table type. It returns a complex type whose
            /// content accepts an inline XML Schema followed by a diffgram. It also adds the
            /// dataset's own schema to xs unless a matching copy is found there.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A throwaway ApplicationData instance supplies the namespace for the fixed
                // attribute and the serializable schema compared below.
                ApplicationData ds = new ApplicationData();
                // First wildcard: zero to unbounded elements from the XML Schema namespace, where
                // decimal.MaxValue is how MaxOccurs expresses unbounded. Lax processing validates
                // those elements only where a declaration is available.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // Second wildcard: at least one element from the diffgram namespace, which carries
                // the row data. MaxOccurs is left at its default of one.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // The two fixed attributes pin the dataset namespace and the table type name, so a
                // consumer can map the XML back to this typed table.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tblConfig_AgentPreannounceDataTable";
                type.Attributes.Add(attribute2);
                // The wildcard sequence becomes the type's content model alongside the two
                // attributes.
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // A duplicate check is needed only when xs already holds schemas for the dataset's
                // target namespace; otherwise execution goes straight to the Add below.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // The dataset schema is serialized once into s1, and each candidate is
                        // serialized into s2 so the two byte streams can be compared.
                        dsSchema.Write(s1);
                        // Each schema registered under the target namespace is a candidate, and
                        // the first one that matches ends the method.
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // s2 is truncated for each candidate so that bytes from a longer
                            // earlier schema cannot remain past the new one's end.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Lengths are compared first as a cheap filter. For example, a
                            // 4,000-byte candidate against a 4,100-byte s1 is skipped without
                            // reading any bytes.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // This empty-bodied loop advances both streams one byte at a time
                                // and stops at the end of s1 or at the first byte pair that
                                // differs.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Reaching the end of s1 counts as a match, so the method returns
                                // without adding the schema and xs does not get a second copy.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // Both streams are closed on every exit path, including the early return
                        // inside the loop.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when the namespace was absent or no candidate matched; the dataset
                // schema is registered and the same type is returned.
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
        public partial class tblEnterpriseConfig_Node_Attributes_SIPDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_Node_Attributes_SIPRow> {
            
            /// <summary>
            /// Cached column references, one per column. InitClass creates them for a new table,
            /// InitVars rebinds them by name after deserialization or Clone, and the matching
            /// Column properties return them.
            /// </summary>
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnFKNode;
            
            private global::System.Data.DataColumn columnIsProtocolUDP;
            
            private global::System.Data.DataColumn columnIsTLS_Supported;
            
            private global::System.Data.DataColumn columnSRTP_Cert_Pass;
            
            private global::System.Data.DataColumn columnUse_SIP_Port_Range;
            
            private global::System.Data.DataColumn columnSIP_Port_Range_Min;
            
            private global::System.Data.DataColumn columnSIP_Port_Range_Max;
            
            private global::System.Data.DataColumn columnUse_RTP_Port_Ranges;
            
            private global::System.Data.DataColumn columnRTP_Audio_Port_Range_Min;
            
            private global::System.Data.DataColumn columnRTP_Audio_Port_Range_Max;
            
            private global::System.Data.DataColumn columnIsDirectMediaEnabled;
            
            private global::System.Data.DataColumn columnCreatedOn;
            
            private global::System.Data.DataColumn columnCreatedBy;
            
            private global::System.Data.DataColumn columnModifiedOn;
            
            private global::System.Data.DataColumn columnModifiedBy;
            
            private global::System.Data.DataColumn columnCreatedByClientId;
            
            private global::System.Data.DataColumn columnModifiedByClientId;
            
            private global::System.Data.DataColumn columnFKGateway;
            
            private global::System.Data.DataColumn columnAudioCodecsSupported;
            
            private global::System.Data.DataColumn columnServerType;
            
            private global::System.Data.DataColumn columnCTIServer;
            
            private global::System.Data.DataColumn columnPresenceServer;
            
            private global::System.Data.DataColumn columnConferenceDN;
            
            private global::System.Data.DataColumn columnLocalOfficeNumber;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SIPDataTable() {
                this.TableName = "tblEnterpriseConfig_Node_Attributes_SIP";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_SIPDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // CaseSensitive, Locale and Namespace are carried over only when they differ from
                // the dataset's values, so only explicitly different settings are copied.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string form, so two CultureInfo objects for the
                // same culture count as equal.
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
            protected tblEnterpriseConfig_Node_Attributes_SIPDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn FKNodeColumn {
                get {
                    return this.columnFKNode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsProtocolUDPColumn {
                get {
                    return this.columnIsProtocolUDP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsTLS_SupportedColumn {
                get {
                    return this.columnIsTLS_Supported;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SRTP_Cert_PassColumn {
                get {
                    return this.columnSRTP_Cert_Pass;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Use_SIP_Port_RangeColumn {
                get {
                    return this.columnUse_SIP_Port_Range;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SIP_Port_Range_MinColumn {
                get {
                    return this.columnSIP_Port_Range_Min;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SIP_Port_Range_MaxColumn {
                get {
                    return this.columnSIP_Port_Range_Max;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Use_RTP_Port_RangesColumn {
                get {
                    return this.columnUse_RTP_Port_Ranges;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RTP_Audio_Port_Range_MinColumn {
                get {
                    return this.columnRTP_Audio_Port_Range_Min;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RTP_Audio_Port_Range_MaxColumn {
                get {
                    return this.columnRTP_Audio_Port_Range_Max;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsDirectMediaEnabledColumn {
                get {
                    return this.columnIsDirectMediaEnabled;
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKGatewayColumn {
                get {
                    return this.columnFKGateway;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AudioCodecsSupportedColumn {
                get {
                    return this.columnAudioCodecsSupported;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ServerTypeColumn {
                get {
                    return this.columnServerType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CTIServerColumn {
                get {
                    return this.columnCTIServer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PresenceServerColumn {
                get {
                    return this.columnPresenceServer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConferenceDNColumn {
                get {
                    return this.columnConferenceDN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LocalOfficeNumberColumn {
                get {
                    return this.columnLocalOfficeNumber;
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
            public tblEnterpriseConfig_Node_Attributes_SIPRow this[int index] {
                get {
                    return ((tblEnterpriseConfig_Node_Attributes_SIPRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Typed row events raised by the On overrides below, after the base events; handlers
            /// receive the row already cast.
            /// </summary>
            public event tblEnterpriseConfig_Node_Attributes_SIPRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SIPRowChanging;
            
            public event tblEnterpriseConfig_Node_Attributes_SIPRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SIPRowChanged;
            
            public event tblEnterpriseConfig_Node_Attributes_SIPRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SIPRowDeleting;
            
            public event tblEnterpriseConfig_Node_Attributes_SIPRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SIPRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblEnterpriseConfig_Node_Attributes_SIPRow(tblEnterpriseConfig_Node_Attributes_SIPRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SIPRow AddtblEnterpriseConfig_Node_Attributes_SIPRow(System.Guid Pkey, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint, bool IsProtocolUDP, bool IsTLS_Supported, string SRTP_Cert_Pass, bool Use_SIP_Port_Range, int SIP_Port_Range_Min, int SIP_Port_Range_Max, bool Use_RTP_Port_Ranges, int RTP_Audio_Port_Range_Min, int RTP_Audio_Port_Range_Max, bool IsDirectMediaEnabled, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, tblEnterprise_GatewayRow parenttblEnterprise_GatewayRowBytblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint, string AudioCodecsSupported, int ServerType, string CTIServer, string PresenceServer, string ConferenceDN, string LocalOfficeNumber) {
                // NewRow fills each column with its default first, so the null entries in the
                // array below fall back to those defaults.
                tblEnterpriseConfig_Node_Attributes_SIPRow rowtblEnterpriseConfig_Node_Attributes_SIPRow = ((tblEnterpriseConfig_Node_Attributes_SIPRow)(this.NewRow()));
                // Positions must follow the column order created by InitClass: index 1 is FKNode
                // and index 18 is FKGateway, and both stay null until a parent is supplied. Adding
                // or reordering columns means updating this array and both indices.
                object[] columnValuesArray = new object[] {
                        Pkey,
                        null,
                        IsProtocolUDP,
                        IsTLS_Supported,
                        SRTP_Cert_Pass,
                        Use_SIP_Port_Range,
                        SIP_Port_Range_Min,
                        SIP_Port_Range_Max,
                        Use_RTP_Port_Ranges,
                        RTP_Audio_Port_Range_Min,
                        RTP_Audio_Port_Range_Max,
                        IsDirectMediaEnabled,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId,
                        null,
                        AudioCodecsSupported,
                        ServerType,
                        CTIServer,
                        PresenceServer,
                        ConferenceDN,
                        LocalOfficeNumber};
                // When the node parent is null, FKNode gets no value. Because FKNode disallows
                // DBNull, the Rows.Add below then throws, so a node parent is in effect required.
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint != null)) {
                    columnValuesArray[1] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint[0];
                }
                // A null gateway parent leaves FKGateway as DBNull, which that column allows.
                if ((parenttblEnterprise_GatewayRowBytblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint != null)) {
                    columnValuesArray[18] = parenttblEnterprise_GatewayRowBytblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint[0];
                }
                // Assigning ItemArray sets all columns at once. A null entry means no value was
                // given, so that column keeps what the new row held: its default, or DBNull when
                // it has none (this includes null strings passed in).
                rowtblEnterpriseConfig_Node_Attributes_SIPRow.ItemArray = columnValuesArray;
                // The row is added only after all values are set, so constraint checks run once on
                // the complete row. If they fail, the row stays detached and the table is
                // unchanged.
                this.Rows.Add(rowtblEnterpriseConfig_Node_Attributes_SIPRow);
                return rowtblEnterpriseConfig_Node_Attributes_SIPRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SIPRow FindByPkey(System.Guid Pkey) {
                return ((tblEnterpriseConfig_Node_Attributes_SIPRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblEnterpriseConfig_Node_Attributes_SIPDataTable cln = ((tblEnterpriseConfig_Node_Attributes_SIPDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_Node_Attributes_SIPDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnFKNode = base.Columns["FKNode"];
                this.columnIsProtocolUDP = base.Columns["IsProtocolUDP"];
                this.columnIsTLS_Supported = base.Columns["IsTLS_Supported"];
                this.columnSRTP_Cert_Pass = base.Columns["SRTP_Cert_Pass"];
                this.columnUse_SIP_Port_Range = base.Columns["Use_SIP_Port_Range"];
                this.columnSIP_Port_Range_Min = base.Columns["SIP_Port_Range_Min"];
                this.columnSIP_Port_Range_Max = base.Columns["SIP_Port_Range_Max"];
                this.columnUse_RTP_Port_Ranges = base.Columns["Use_RTP_Port_Ranges"];
                this.columnRTP_Audio_Port_Range_Min = base.Columns["RTP_Audio_Port_Range_Min"];
                this.columnRTP_Audio_Port_Range_Max = base.Columns["RTP_Audio_Port_Range_Max"];
                this.columnIsDirectMediaEnabled = base.Columns["IsDirectMediaEnabled"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                this.columnFKGateway = base.Columns["FKGateway"];
                this.columnAudioCodecsSupported = base.Columns["AudioCodecsSupported"];
                this.columnServerType = base.Columns["ServerType"];
                this.columnCTIServer = base.Columns["CTIServer"];
                this.columnPresenceServer = base.Columns["PresenceServer"];
                this.columnConferenceDN = base.Columns["ConferenceDN"];
                this.columnLocalOfficeNumber = base.Columns["LocalOfficeNumber"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Every column maps to an XML element and has no expression.
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnIsProtocolUDP = new global::System.Data.DataColumn("IsProtocolUDP", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsProtocolUDP);
                this.columnIsTLS_Supported = new global::System.Data.DataColumn("IsTLS_Supported", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsTLS_Supported);
                this.columnSRTP_Cert_Pass = new global::System.Data.DataColumn("SRTP_Cert_Pass", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSRTP_Cert_Pass);
                this.columnUse_SIP_Port_Range = new global::System.Data.DataColumn("Use_SIP_Port_Range", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUse_SIP_Port_Range);
                this.columnSIP_Port_Range_Min = new global::System.Data.DataColumn("SIP_Port_Range_Min", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSIP_Port_Range_Min);
                this.columnSIP_Port_Range_Max = new global::System.Data.DataColumn("SIP_Port_Range_Max", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSIP_Port_Range_Max);
                this.columnUse_RTP_Port_Ranges = new global::System.Data.DataColumn("Use_RTP_Port_Ranges", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUse_RTP_Port_Ranges);
                this.columnRTP_Audio_Port_Range_Min = new global::System.Data.DataColumn("RTP_Audio_Port_Range_Min", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRTP_Audio_Port_Range_Min);
                this.columnRTP_Audio_Port_Range_Max = new global::System.Data.DataColumn("RTP_Audio_Port_Range_Max", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRTP_Audio_Port_Range_Max);
                this.columnIsDirectMediaEnabled = new global::System.Data.DataColumn("IsDirectMediaEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsDirectMediaEnabled);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.columnFKGateway = new global::System.Data.DataColumn("FKGateway", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKGateway);
                this.columnAudioCodecsSupported = new global::System.Data.DataColumn("AudioCodecsSupported", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAudioCodecsSupported);
                this.columnServerType = new global::System.Data.DataColumn("ServerType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerType);
                this.columnCTIServer = new global::System.Data.DataColumn("CTIServer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCTIServer);
                this.columnPresenceServer = new global::System.Data.DataColumn("PresenceServer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPresenceServer);
                this.columnConferenceDN = new global::System.Data.DataColumn("ConferenceDN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConferenceDN);
                this.columnLocalOfficeNumber = new global::System.Data.DataColumn("LocalOfficeNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocalOfficeNumber);
                // The true argument makes this unique constraint the table's primary key, which
                // FindByPkey depends on; the Unique setting below is then already satisfied.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Node_Attributes_SIP_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                // Columns not mentioned below accept DBNull and have no default: the string
                // columns, CreatedByClientId, ModifiedByClientId and FKGateway.
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnFKNode.AllowDBNull = false;
                this.columnIsProtocolUDP.AllowDBNull = false;
                // Defaults apply to rows from NewRow, so a fresh row reads false for the flags, 0
                // for the port bounds and ServerType, and true for IsDirectMediaEnabled.
                // Convert.ChangeType simply yields a boxed value of the column type.
                this.columnIsProtocolUDP.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnIsTLS_Supported.AllowDBNull = false;
                this.columnIsTLS_Supported.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnUse_SIP_Port_Range.AllowDBNull = false;
                this.columnUse_SIP_Port_Range.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnSIP_Port_Range_Min.AllowDBNull = false;
                this.columnSIP_Port_Range_Min.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnSIP_Port_Range_Max.AllowDBNull = false;
                this.columnSIP_Port_Range_Max.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnUse_RTP_Port_Ranges.AllowDBNull = false;
                this.columnUse_RTP_Port_Ranges.DefaultValue = ((object)(global::System.Convert.ChangeType(false, typeof(bool))));
                this.columnRTP_Audio_Port_Range_Min.AllowDBNull = false;
                this.columnRTP_Audio_Port_Range_Min.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnRTP_Audio_Port_Range_Max.AllowDBNull = false;
                this.columnRTP_Audio_Port_Range_Max.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
                this.columnIsDirectMediaEnabled.DefaultValue = ((object)(global::System.Convert.ChangeType(true, typeof(bool))));
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                // ServerType is the only int column besides the port bounds; it disallows DBNull
                // and defaults to 0.
                this.columnServerType.AllowDBNull = false;
                this.columnServerType.DefaultValue = ((object)(global::System.Convert.ChangeType(0, typeof(int))));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SIPRow NewtblEnterpriseConfig_Node_Attributes_SIPRow() {
                return ((tblEnterpriseConfig_Node_Attributes_SIPRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_Node_Attributes_SIPRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_Node_Attributes_SIPRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SIPRowChanged != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SIPRowChanged(this, new tblEnterpriseConfig_Node_Attributes_SIPRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SIPRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SIPRowChanging != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SIPRowChanging(this, new tblEnterpriseConfig_Node_Attributes_SIPRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SIPRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SIPRowDeleted != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SIPRowDeleted(this, new tblEnterpriseConfig_Node_Attributes_SIPRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SIPRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SIPRowDeleting != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SIPRowDeleting(this, new tblEnterpriseConfig_Node_Attributes_SIPRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SIPRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_Node_Attributes_SIPRow(tblEnterpriseConfig_Node_Attributes_SIPRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
