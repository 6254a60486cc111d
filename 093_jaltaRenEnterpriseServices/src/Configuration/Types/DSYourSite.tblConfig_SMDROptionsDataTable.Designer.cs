#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_SystemOptionsDataTable : global::System.Data.TypedTableBase<tblConfig_SystemOptionsRow> {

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
                attribute2.FixedValue = "tblConfig_SystemOptionsDataTable";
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
        public partial class tblConfig_SMDROptionsDataTable : global::System.Data.TypedTableBase<tblConfig_SMDROptionsRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnExtendedDigitLength;
            
            private global::System.Data.DataColumn columnMcdReportTransfers;
            
            private global::System.Data.DataColumn columnNetworkFormat;
            
            private global::System.Data.DataColumn columnReportAccountCodes;
            
            private global::System.Data.DataColumn columnReportIncomingCalls;
            
            private global::System.Data.DataColumn columnReportInternalCalls;
            
            private global::System.Data.DataColumn columnReportMeterPulses;
            
            private global::System.Data.DataColumn columnReportOutgoingCalls;
            
            private global::System.Data.DataColumn columnSmdrRecordTransfer;
            
            private global::System.Data.DataColumn columnSystemIdentification;
            
            private global::System.Data.DataColumn columnTimeChangeReporting;
            
            private global::System.Data.DataColumn columnTwentyFourHourTimeReporting;
            
            private global::System.Data.DataColumn columnNumberDeliveryReporting;
            
            private global::System.Data.DataColumn columnOliNodeIdFormatForIncomingTrunkCalls;
            
            private global::System.Data.DataColumn columnExtendedTimeToAnswer;
            
            private global::System.Data.DataColumn columnStandardizedNetworkOli;
            
            private global::System.Data.DataColumn columnStandardizedCallIdFormat;
            
            private global::System.Data.DataColumn columnSuiteServicesReporting;
            
            private global::System.Data.DataColumn columnReportInternalUnansweredCalls;
            
            private global::System.Data.DataColumn columnSmdrExtendedReportingLevel1;
            
            private global::System.Data.DataColumn columnSmdrExtendedReportingLevel2;
            
            private global::System.Data.DataColumn columnReportAttendantName;
            
            private global::System.Data.DataColumn columnAccountCodeReportingForInternalCalls;
            
            private global::System.Data.DataColumn columnPathReportingForInternalAcd2Calls;
            
            private global::System.Data.DataColumn columnCreatedOn;
            
            private global::System.Data.DataColumn columnCreatedBy;
            
            private global::System.Data.DataColumn columnModifiedOn;
            
            private global::System.Data.DataColumn columnModifiedBy;
            
            private global::System.Data.DataColumn columnFKNode;
            
            private global::System.Data.DataColumn columnCreatedByClientId;
            
            private global::System.Data.DataColumn columnModifiedByClientId;
            
            private global::System.Data.DataColumn columnSmdrMeterUnitPerStation;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SMDROptionsDataTable() {
                this.TableName = "tblConfig_SMDROptions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_SMDROptionsDataTable(global::System.Data.DataTable table) {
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
            protected tblConfig_SMDROptionsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn ExtendedDigitLengthColumn {
                get {
                    return this.columnExtendedDigitLength;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn McdReportTransfersColumn {
                get {
                    return this.columnMcdReportTransfers;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NetworkFormatColumn {
                get {
                    return this.columnNetworkFormat;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportAccountCodesColumn {
                get {
                    return this.columnReportAccountCodes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportIncomingCallsColumn {
                get {
                    return this.columnReportIncomingCalls;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportInternalCallsColumn {
                get {
                    return this.columnReportInternalCalls;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportMeterPulsesColumn {
                get {
                    return this.columnReportMeterPulses;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportOutgoingCallsColumn {
                get {
                    return this.columnReportOutgoingCalls;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SmdrRecordTransferColumn {
                get {
                    return this.columnSmdrRecordTransfer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SystemIdentificationColumn {
                get {
                    return this.columnSystemIdentification;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeChangeReportingColumn {
                get {
                    return this.columnTimeChangeReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TwentyFourHourTimeReportingColumn {
                get {
                    return this.columnTwentyFourHourTimeReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumberDeliveryReportingColumn {
                get {
                    return this.columnNumberDeliveryReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OliNodeIdFormatForIncomingTrunkCallsColumn {
                get {
                    return this.columnOliNodeIdFormatForIncomingTrunkCalls;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExtendedTimeToAnswerColumn {
                get {
                    return this.columnExtendedTimeToAnswer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StandardizedNetworkOliColumn {
                get {
                    return this.columnStandardizedNetworkOli;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StandardizedCallIdFormatColumn {
                get {
                    return this.columnStandardizedCallIdFormat;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuiteServicesReportingColumn {
                get {
                    return this.columnSuiteServicesReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportInternalUnansweredCallsColumn {
                get {
                    return this.columnReportInternalUnansweredCalls;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SmdrExtendedReportingLevel1Column {
                get {
                    return this.columnSmdrExtendedReportingLevel1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SmdrExtendedReportingLevel2Column {
                get {
                    return this.columnSmdrExtendedReportingLevel2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportAttendantNameColumn {
                get {
                    return this.columnReportAttendantName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccountCodeReportingForInternalCallsColumn {
                get {
                    return this.columnAccountCodeReportingForInternalCalls;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PathReportingForInternalAcd2CallsColumn {
                get {
                    return this.columnPathReportingForInternalAcd2Calls;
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
            public global::System.Data.DataColumn FKNodeColumn {
                get {
                    return this.columnFKNode;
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
            public global::System.Data.DataColumn SmdrMeterUnitPerStationColumn {
                get {
                    return this.columnSmdrMeterUnitPerStation;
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
            public tblConfig_SMDROptionsRow this[int index] {
                get {
                    return ((tblConfig_SMDROptionsRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_SMDROptionsRowChangeEventHandler tblConfig_SMDROptionsRowChanging;
            
            public event tblConfig_SMDROptionsRowChangeEventHandler tblConfig_SMDROptionsRowChanged;
            
            public event tblConfig_SMDROptionsRowChangeEventHandler tblConfig_SMDROptionsRowDeleting;
            
            public event tblConfig_SMDROptionsRowChangeEventHandler tblConfig_SMDROptionsRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_SMDROptionsRow(tblConfig_SMDROptionsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SMDROptionsRow AddtblConfig_SMDROptionsRow(System.Guid Pkey, bool ExtendedDigitLength, string McdReportTransfers, bool NetworkFormat, bool ReportAccountCodes, bool ReportIncomingCalls, bool ReportInternalCalls, bool ReportMeterPulses, bool ReportOutgoingCalls, bool SmdrRecordTransfer, int SystemIdentification, bool TimeChangeReporting, bool TwentyFourHourTimeReporting, bool NumberDeliveryReporting, bool OliNodeIdFormatForIncomingTrunkCalls, bool ExtendedTimeToAnswer, bool StandardizedNetworkOli, bool StandardizedCallIdFormat, bool SuiteServicesReporting, bool ReportInternalUnansweredCalls, bool SmdrExtendedReportingLevel1, bool SmdrExtendedReportingLevel2, bool ReportAttendantName, bool AccountCodeReportingForInternalCalls, bool PathReportingForInternalAcd2Calls, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, bool SmdrMeterUnitPerStation) {
                tblConfig_SMDROptionsRow rowtblConfig_SMDROptionsRow = ((tblConfig_SMDROptionsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        ExtendedDigitLength,
                        McdReportTransfers,
                        NetworkFormat,
                        ReportAccountCodes,
                        ReportIncomingCalls,
                        ReportInternalCalls,
                        ReportMeterPulses,
                        ReportOutgoingCalls,
                        SmdrRecordTransfer,
                        SystemIdentification,
                        TimeChangeReporting,
                        TwentyFourHourTimeReporting,
                        NumberDeliveryReporting,
                        OliNodeIdFormatForIncomingTrunkCalls,
                        ExtendedTimeToAnswer,
                        StandardizedNetworkOli,
                        StandardizedCallIdFormat,
                        SuiteServicesReporting,
                        ReportInternalUnansweredCalls,
                        SmdrExtendedReportingLevel1,
                        SmdrExtendedReportingLevel2,
                        ReportAttendantName,
                        AccountCodeReportingForInternalCalls,
                        PathReportingForInternalAcd2Calls,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        null,
                        CreatedByClientId,
                        ModifiedByClientId,
                        SmdrMeterUnitPerStation};
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint != null)) {
                    columnValuesArray[29] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint[0];
                }
                rowtblConfig_SMDROptionsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_SMDROptionsRow);
                return rowtblConfig_SMDROptionsRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SMDROptionsRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_SMDROptionsRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_SMDROptionsDataTable cln = ((tblConfig_SMDROptionsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_SMDROptionsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnExtendedDigitLength = base.Columns["ExtendedDigitLength"];
                this.columnMcdReportTransfers = base.Columns["McdReportTransfers"];
                this.columnNetworkFormat = base.Columns["NetworkFormat"];
                this.columnReportAccountCodes = base.Columns["ReportAccountCodes"];
                this.columnReportIncomingCalls = base.Columns["ReportIncomingCalls"];
                this.columnReportInternalCalls = base.Columns["ReportInternalCalls"];
                this.columnReportMeterPulses = base.Columns["ReportMeterPulses"];
                this.columnReportOutgoingCalls = base.Columns["ReportOutgoingCalls"];
                this.columnSmdrRecordTransfer = base.Columns["SmdrRecordTransfer"];
                this.columnSystemIdentification = base.Columns["SystemIdentification"];
                this.columnTimeChangeReporting = base.Columns["TimeChangeReporting"];
                this.columnTwentyFourHourTimeReporting = base.Columns["TwentyFourHourTimeReporting"];
                this.columnNumberDeliveryReporting = base.Columns["NumberDeliveryReporting"];
                this.columnOliNodeIdFormatForIncomingTrunkCalls = base.Columns["OliNodeIdFormatForIncomingTrunkCalls"];
                this.columnExtendedTimeToAnswer = base.Columns["ExtendedTimeToAnswer"];
                this.columnStandardizedNetworkOli = base.Columns["StandardizedNetworkOli"];
                this.columnStandardizedCallIdFormat = base.Columns["StandardizedCallIdFormat"];
                this.columnSuiteServicesReporting = base.Columns["SuiteServicesReporting"];
                this.columnReportInternalUnansweredCalls = base.Columns["ReportInternalUnansweredCalls"];
                this.columnSmdrExtendedReportingLevel1 = base.Columns["SmdrExtendedReportingLevel1"];
                this.columnSmdrExtendedReportingLevel2 = base.Columns["SmdrExtendedReportingLevel2"];
                this.columnReportAttendantName = base.Columns["ReportAttendantName"];
                this.columnAccountCodeReportingForInternalCalls = base.Columns["AccountCodeReportingForInternalCalls"];
                this.columnPathReportingForInternalAcd2Calls = base.Columns["PathReportingForInternalAcd2Calls"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnFKNode = base.Columns["FKNode"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                this.columnSmdrMeterUnitPerStation = base.Columns["SmdrMeterUnitPerStation"];
            }
        }
    }
}

#pragma warning restore 1591
