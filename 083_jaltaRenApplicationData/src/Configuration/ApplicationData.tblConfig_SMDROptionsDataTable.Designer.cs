namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblConfig_SMDROptionsDataTable : global::System.Data.TypedTableBase<tblConfig_SMDROptionsRow> {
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
            public global::System.Data.DataColumn ExternalHotDeskUserReportingColumn {
                get {
                    return this.columnExternalHotDeskUserReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LocationInformationReportingColumn {
                get {
                    return this.columnLocationInformationReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TwoBChannelTransferReportingColumn {
                get {
                    return this.columnTwoBChannelTransferReporting;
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
            public tblConfig_SMDROptionsRow AddtblConfig_SMDROptionsRow(System.Guid Pkey, bool ExtendedDigitLength, string McdReportTransfers, bool NetworkFormat, bool ReportAccountCodes, bool ReportIncomingCalls, bool ReportInternalCalls, bool ReportMeterPulses, bool ReportOutgoingCalls, bool SmdrRecordTransfer, int SystemIdentification, bool TimeChangeReporting, bool TwentyFourHourTimeReporting, bool NumberDeliveryReporting, bool OliNodeIdFormatForIncomingTrunkCalls, bool ExtendedTimeToAnswer, bool StandardizedNetworkOli, bool StandardizedCallIdFormat, bool SuiteServicesReporting, bool ReportInternalUnansweredCalls, bool SmdrExtendedReportingLevel1, bool SmdrExtendedReportingLevel2, bool ReportAttendantName, bool AccountCodeReportingForInternalCalls, bool PathReportingForInternalAcd2Calls, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, bool SmdrMeterUnitPerStation, bool ExternalHotDeskUserReporting, bool LocationInformationReporting, bool TwoBChannelTransferReporting) {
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
                        SmdrMeterUnitPerStation,
                        ExternalHotDeskUserReporting,
                        LocationInformationReporting,
                        TwoBChannelTransferReporting};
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
                this.columnExternalHotDeskUserReporting = base.Columns["ExternalHotDeskUserReporting"];
                this.columnLocationInformationReporting = base.Columns["LocationInformationReporting"];
                this.columnTwoBChannelTransferReporting = base.Columns["TwoBChannelTransferReporting"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnExtendedDigitLength = new global::System.Data.DataColumn("ExtendedDigitLength", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExtendedDigitLength);
                this.columnMcdReportTransfers = new global::System.Data.DataColumn("McdReportTransfers", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMcdReportTransfers);
                this.columnNetworkFormat = new global::System.Data.DataColumn("NetworkFormat", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetworkFormat);
                this.columnReportAccountCodes = new global::System.Data.DataColumn("ReportAccountCodes", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportAccountCodes);
                this.columnReportIncomingCalls = new global::System.Data.DataColumn("ReportIncomingCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportIncomingCalls);
                this.columnReportInternalCalls = new global::System.Data.DataColumn("ReportInternalCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportInternalCalls);
                this.columnReportMeterPulses = new global::System.Data.DataColumn("ReportMeterPulses", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportMeterPulses);
                this.columnReportOutgoingCalls = new global::System.Data.DataColumn("ReportOutgoingCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportOutgoingCalls);
                this.columnSmdrRecordTransfer = new global::System.Data.DataColumn("SmdrRecordTransfer", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSmdrRecordTransfer);
                this.columnSystemIdentification = new global::System.Data.DataColumn("SystemIdentification", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSystemIdentification);
                this.columnTimeChangeReporting = new global::System.Data.DataColumn("TimeChangeReporting", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeChangeReporting);
                this.columnTwentyFourHourTimeReporting = new global::System.Data.DataColumn("TwentyFourHourTimeReporting", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTwentyFourHourTimeReporting);
                this.columnNumberDeliveryReporting = new global::System.Data.DataColumn("NumberDeliveryReporting", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberDeliveryReporting);
                this.columnOliNodeIdFormatForIncomingTrunkCalls = new global::System.Data.DataColumn("OliNodeIdFormatForIncomingTrunkCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOliNodeIdFormatForIncomingTrunkCalls);
                this.columnExtendedTimeToAnswer = new global::System.Data.DataColumn("ExtendedTimeToAnswer", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExtendedTimeToAnswer);
                this.columnStandardizedNetworkOli = new global::System.Data.DataColumn("StandardizedNetworkOli", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStandardizedNetworkOli);
                this.columnStandardizedCallIdFormat = new global::System.Data.DataColumn("StandardizedCallIdFormat", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStandardizedCallIdFormat);
                this.columnSuiteServicesReporting = new global::System.Data.DataColumn("SuiteServicesReporting", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuiteServicesReporting);
                this.columnReportInternalUnansweredCalls = new global::System.Data.DataColumn("ReportInternalUnansweredCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportInternalUnansweredCalls);
                this.columnSmdrExtendedReportingLevel1 = new global::System.Data.DataColumn("SmdrExtendedReportingLevel1", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSmdrExtendedReportingLevel1);
                this.columnSmdrExtendedReportingLevel2 = new global::System.Data.DataColumn("SmdrExtendedReportingLevel2", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSmdrExtendedReportingLevel2);
                this.columnReportAttendantName = new global::System.Data.DataColumn("ReportAttendantName", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportAttendantName);
                this.columnAccountCodeReportingForInternalCalls = new global::System.Data.DataColumn("AccountCodeReportingForInternalCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccountCodeReportingForInternalCalls);
                this.columnPathReportingForInternalAcd2Calls = new global::System.Data.DataColumn("PathReportingForInternalAcd2Calls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPathReportingForInternalAcd2Calls);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.columnSmdrMeterUnitPerStation = new global::System.Data.DataColumn("SmdrMeterUnitPerStation", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSmdrMeterUnitPerStation);
                this.columnExternalHotDeskUserReporting = new global::System.Data.DataColumn("ExternalHotDeskUserReporting", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalHotDeskUserReporting);
                this.columnLocationInformationReporting = new global::System.Data.DataColumn("LocationInformationReporting", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocationInformationReporting);
                this.columnTwoBChannelTransferReporting = new global::System.Data.DataColumn("TwoBChannelTransferReporting", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTwoBChannelTransferReporting);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_SMDROptions_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnExtendedDigitLength.AllowDBNull = false;
                this.columnMcdReportTransfers.AllowDBNull = false;
                this.columnMcdReportTransfers.DefaultValue = "";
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
                this.columnExternalHotDeskUserReporting.AllowDBNull = false;
                this.columnExternalHotDeskUserReporting.DefaultValue = ((object)(false));
                this.columnLocationInformationReporting.AllowDBNull = false;
                this.columnLocationInformationReporting.DefaultValue = ((object)(false));
                this.columnTwoBChannelTransferReporting.AllowDBNull = false;
                this.columnTwoBChannelTransferReporting.DefaultValue = ((object)(false));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SMDROptionsRow NewtblConfig_SMDROptionsRow() {
                return ((tblConfig_SMDROptionsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblConfig_SMDROptionsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_SMDROptionsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_SMDROptionsRowChanged != null)) {
                    this.tblConfig_SMDROptionsRowChanged(this, new tblConfig_SMDROptionsRowChangeEvent(((tblConfig_SMDROptionsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_SMDROptionsRowChanging != null)) {
                    this.tblConfig_SMDROptionsRowChanging(this, new tblConfig_SMDROptionsRowChangeEvent(((tblConfig_SMDROptionsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_SMDROptionsRowDeleted != null)) {
                    this.tblConfig_SMDROptionsRowDeleted(this, new tblConfig_SMDROptionsRowChangeEvent(((tblConfig_SMDROptionsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblConfig_DeleteTrackingDataTable : global::System.Data.TypedTableBase<tblConfig_DeleteTrackingRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnTablename;
            
            private global::System.Data.DataColumn columnDeletedRecordId1;
            
            private global::System.Data.DataColumn columnDeletedRecordId2;
            
            private global::System.Data.DataColumn columnDeletedRecordId3;
            
            private global::System.Data.DataColumn columnDeletedRecordIdTypeInt1;
            
            private global::System.Data.DataColumn columnDeletedRecordIdTypeInt2;
            
            private global::System.Data.DataColumn columnDeletedRecordIdTypeInt3;
            
            private global::System.Data.DataColumn columnDeletedOn;
            
            private global::System.Data.DataColumn columnDeletedByClientId;
            
            private global::System.Data.DataColumn columnCreatedOn;
            
            private global::System.Data.DataColumn columnCreatedBy;
            
            private global::System.Data.DataColumn columnModifiedOn;
            
            private global::System.Data.DataColumn columnModifiedBy;
            
            private global::System.Data.DataColumn columnCreatedByClientId;
            
            private global::System.Data.DataColumn columnModifiedByClientId;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DeleteTrackingDataTable() {
                this.TableName = "tblConfig_DeleteTracking";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_DeleteTrackingDataTable(global::System.Data.DataTable table) {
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
            protected tblConfig_DeleteTrackingDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn TablenameColumn {
                get {
                    return this.columnTablename;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeletedRecordId1Column {
                get {
                    return this.columnDeletedRecordId1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeletedRecordId2Column {
                get {
                    return this.columnDeletedRecordId2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeletedRecordId3Column {
                get {
                    return this.columnDeletedRecordId3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeletedRecordIdTypeInt1Column {
                get {
                    return this.columnDeletedRecordIdTypeInt1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeletedRecordIdTypeInt2Column {
                get {
                    return this.columnDeletedRecordIdTypeInt2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeletedRecordIdTypeInt3Column {
                get {
                    return this.columnDeletedRecordIdTypeInt3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeletedOnColumn {
                get {
                    return this.columnDeletedOn;
                }
            }
        }
    }
}
#pragma warning restore 1591
