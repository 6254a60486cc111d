namespace jaltaRen.Application.Data.Configuration {
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class tblEnterpriseConfig_NodeDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_NodeRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnNodeID = new global::System.Data.DataColumn("NodeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNodeID);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnLastModified = new global::System.Data.DataColumn("LastModified", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastModified);
                this.columnIPAddress = new global::System.Data.DataColumn("IPAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPAddress);
                this.columnIPPort = new global::System.Data.DataColumn("IPPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPPort);
                this.columnFKAuditHoldingCallsAfterXXSecs = new global::System.Data.DataColumn("FKAuditHoldingCallsAfterXXSecs", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAuditHoldingCallsAfterXXSecs);
                this.columnFKAuditPrimeLineCallsAfterXXSecs = new global::System.Data.DataColumn("FKAuditPrimeLineCallsAfterXXSecs", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAuditPrimeLineCallsAfterXXSecs);
                this.columnFKAuditSecondaryLineCallsAfterXXSecs = new global::System.Data.DataColumn("FKAuditSecondaryLineCallsAfterXXSecs", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAuditSecondaryLineCallsAfterXXSecs);
                this.columnIgnoreAllAgentSecondaryLines = new global::System.Data.DataColumn("IgnoreAllAgentSecondaryLines", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIgnoreAllAgentSecondaryLines);
                this.columnFKNodeType = new global::System.Data.DataColumn("FKNodeType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNodeType);
                this.columnFKSite = new global::System.Data.DataColumn("FKSite", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKSite);
                this.columnFKComputerName = new global::System.Data.DataColumn("FKComputerName", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKComputerName);
                this.columnDateAssigned = new global::System.Data.DataColumn("DateAssigned", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateAssigned);
                this.columnCallCosting_DefaultCarrierPlanID = new global::System.Data.DataColumn("CallCosting_DefaultCarrierPlanID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallCosting_DefaultCarrierPlanID);
                this.columnBindToThisIPOnly = new global::System.Data.DataColumn("BindToThisIPOnly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBindToThisIPOnly);
                this.columnFKClusterName = new global::System.Data.DataColumn("FKClusterName", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKClusterName);
                this.columnFKFailOver = new global::System.Data.DataColumn("FKFailOver", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKFailOver);
                this.columnMediaServerController = new global::System.Data.DataColumn("MediaServerController", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMediaServerController);
                this.columnUserName = new global::System.Data.DataColumn("UserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserName);
                this.columnPassword = new global::System.Data.DataColumn("Password", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPassword);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnDefaultCOR = new global::System.Data.DataColumn("DefaultCOR", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDefaultCOR);
                this.columnPrefixDigits = new global::System.Data.DataColumn("PrefixDigits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrefixDigits);
                this.columnPostfixDigits = new global::System.Data.DataColumn("PostfixDigits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPostfixDigits);
                this.columnFkCountry = new global::System.Data.DataColumn("FkCountry", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFkCountry);
                this.columnFkAreaCode = new global::System.Data.DataColumn("FkAreaCode", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFkAreaCode);
                this.columnMinimumDigits = new global::System.Data.DataColumn("MinimumDigits", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumDigits);
                this.columnMaximumDigits = new global::System.Data.DataColumn("MaximumDigits", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumDigits);
                this.columnIsLicensedForVoice = new global::System.Data.DataColumn("IsLicensedForVoice", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensedForVoice);
                this.columnIsLicensedForCallAccounting = new global::System.Data.DataColumn("IsLicensedForCallAccounting", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsLicensedForCallAccounting);
                this.columnCallRecorderType = new global::System.Data.DataColumn("CallRecorderType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallRecorderType);
                this.columnAgentRingingStateTime = new global::System.Data.DataColumn("AgentRingingStateTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentRingingStateTime);
                this.columnOutboundDialingPrefix = new global::System.Data.DataColumn("OutboundDialingPrefix", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutboundDialingPrefix);
                this.columnCallRecorderConnectionInfo = new global::System.Data.DataColumn("CallRecorderConnectionInfo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallRecorderConnectionInfo);
                this.columnSilentMonitor = new global::System.Data.DataColumn("SilentMonitor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSilentMonitor);
                this.columnIsHistorical = new global::System.Data.DataColumn("IsHistorical", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsHistorical);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.columnMisyncSkipSync = new global::System.Data.DataColumn("MisyncSkipSync", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncSkipSync);
                this.columnMisyncLastSyncTime = new global::System.Data.DataColumn("MisyncLastSyncTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMisyncLastSyncTime);
                this.columnEnabledForAlarms = new global::System.Data.DataColumn("EnabledForAlarms", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnabledForAlarms);
                this.columnAllowAgentPreview = new global::System.Data.DataColumn("AllowAgentPreview", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAllowAgentPreview);
                this.columnReplyTemplateLocation = new global::System.Data.DataColumn("ReplyTemplateLocation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReplyTemplateLocation);
                this.columnDataAlarmTimeOutMinutes = new global::System.Data.DataColumn("DataAlarmTimeOutMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataAlarmTimeOutMinutes);
                this.columnFKSchedule = new global::System.Data.DataColumn("FKSchedule", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKSchedule);
                this.columnIsTraceReportingEnabled = new global::System.Data.DataColumn("IsTraceReportingEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsTraceReportingEnabled);
                this.columnIs24HourEnabled = new global::System.Data.DataColumn("Is24HourEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIs24HourEnabled);
                this.columnMkbDndStartOnlyAfterCallIsOver = new global::System.Data.DataColumn("MkbDndStartOnlyAfterCallIsOver", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMkbDndStartOnlyAfterCallIsOver);
                this.columnDoCreditNonAnsOutboundCalls = new global::System.Data.DataColumn("DoCreditNonAnsOutboundCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDoCreditNonAnsOutboundCalls);
                this.columnRingtoneAudioFile = new global::System.Data.DataColumn("RingtoneAudioFile", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRingtoneAudioFile);
                this.columnFKInboundRoutingWorkflow = new global::System.Data.DataColumn("FKInboundRoutingWorkflow", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKInboundRoutingWorkflow);
                this.columnFKOutboundRoutingWorkflow = new global::System.Data.DataColumn("FKOutboundRoutingWorkflow", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKOutboundRoutingWorkflow);
                this.columnSubnetMask = new global::System.Data.DataColumn("SubnetMask", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubnetMask);
                this.columnFKAgentGreetingWorkflow = new global::System.Data.DataColumn("FKAgentGreetingWorkflow", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAgentGreetingWorkflow);
                this.columnMediaState = new global::System.Data.DataColumn("MediaState", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMediaState);
                this.columnFKMusicOnHoldPlaylist = new global::System.Data.DataColumn("FKMusicOnHoldPlaylist", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKMusicOnHoldPlaylist);
                this.columnFKResponseRoutingWorkflow = new global::System.Data.DataColumn("FKResponseRoutingWorkflow", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKResponseRoutingWorkflow);
                this.columnCloudlinkEnabled = new global::System.Data.DataColumn("CloudlinkEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCloudlinkEnabled);
                this.columnEnableManualSummary = new global::System.Data.DataColumn("EnableManualSummary", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableManualSummary);
                this.columnEnableMaintenanceSummary = new global::System.Data.DataColumn("EnableMaintenanceSummary", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableMaintenanceSummary);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Node_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnNodeID.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = global::System.Convert.ChangeType("", typeof(string));
                this.columnLastModified.AllowDBNull = false;
                this.columnIPPort.AllowDBNull = false;
                this.columnIgnoreAllAgentSecondaryLines.AllowDBNull = false;
                this.columnIgnoreAllAgentSecondaryLines.DefaultValue = global::System.Convert.ChangeType(false, typeof(bool));
                this.columnFKNodeType.AllowDBNull = false;
                this.columnFKSite.AllowDBNull = false;
                this.columnBindToThisIPOnly.AllowDBNull = false;
                this.columnBindToThisIPOnly.DefaultValue = global::System.Convert.ChangeType(false, typeof(bool));
                this.columnMediaServerController.AllowDBNull = false;
                this.columnMediaServerController.DefaultValue = global::System.Convert.ChangeType(2, typeof(int));
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnIsLicensedForVoice.DefaultValue = global::System.Convert.ChangeType(true, typeof(bool));
                this.columnIsLicensedForCallAccounting.DefaultValue = global::System.Convert.ChangeType(true, typeof(bool));
                this.columnAgentRingingStateTime.AllowDBNull = false;
                this.columnAgentRingingStateTime.DefaultValue = global::System.Convert.ChangeType(60, typeof(int));
                this.columnIsHistorical.AllowDBNull = false;
                this.columnIsHistorical.DefaultValue = global::System.Convert.ChangeType(false, typeof(bool));
                this.columnMisyncSkipSync.AllowDBNull = false;
                this.columnMisyncSkipSync.DefaultValue = global::System.Convert.ChangeType(false, typeof(bool));
                this.columnEnabledForAlarms.AllowDBNull = false;
                this.columnEnabledForAlarms.DefaultValue = global::System.Convert.ChangeType(true, typeof(bool));
                this.columnAllowAgentPreview.AllowDBNull = false;
                this.columnAllowAgentPreview.DefaultValue = global::System.Convert.ChangeType(true, typeof(bool));
                this.columnDataAlarmTimeOutMinutes.AllowDBNull = false;
                this.columnDataAlarmTimeOutMinutes.DefaultValue = global::System.Convert.ChangeType(-1, typeof(int));
                this.columnIsTraceReportingEnabled.AllowDBNull = false;
                this.columnIsTraceReportingEnabled.DefaultValue = global::System.Convert.ChangeType(true, typeof(bool));
                this.columnIs24HourEnabled.AllowDBNull = false;
                this.columnIs24HourEnabled.DefaultValue = global::System.Convert.ChangeType(false, typeof(bool));
                this.columnMkbDndStartOnlyAfterCallIsOver.AllowDBNull = false;
                this.columnMkbDndStartOnlyAfterCallIsOver.DefaultValue = global::System.Convert.ChangeType(false, typeof(bool));
                this.columnDoCreditNonAnsOutboundCalls.AllowDBNull = false;
                this.columnDoCreditNonAnsOutboundCalls.DefaultValue = global::System.Convert.ChangeType(false, typeof(bool));
                this.columnMediaState.AllowDBNull = false;
                this.columnMediaState.DefaultValue = global::System.Convert.ChangeType(0, typeof(int));
                this.columnCloudlinkEnabled.AllowDBNull = false;
                this.columnCloudlinkEnabled.DefaultValue = global::System.Convert.ChangeType(false, typeof(bool));
                this.columnEnableManualSummary.AllowDBNull = false;
                this.columnEnableManualSummary.DefaultValue = global::System.Convert.ChangeType(true, typeof(bool));
                this.columnEnableMaintenanceSummary.AllowDBNull = false;
                this.columnEnableMaintenanceSummary.DefaultValue = global::System.Convert.ChangeType(true, typeof(bool));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow NewtblEnterpriseConfig_NodeRow() {
                return ((tblEnterpriseConfig_NodeRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_NodeRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_NodeRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblEnterpriseConfig_NodeRowChanged != null)) {
                    this.tblEnterpriseConfig_NodeRowChanged(this, new tblEnterpriseConfig_NodeRowChangeEvent(((tblEnterpriseConfig_NodeRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_NodeRowChanging != null)) {
                    this.tblEnterpriseConfig_NodeRowChanging(this, new tblEnterpriseConfig_NodeRowChangeEvent(((tblEnterpriseConfig_NodeRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblEnterpriseConfig_NodeRowDeleted != null)) {
                    this.tblEnterpriseConfig_NodeRowDeleted(this, new tblEnterpriseConfig_NodeRowChangeEvent(((tblEnterpriseConfig_NodeRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblEnterpriseConfig_NodeRowDeleting != null)) {
                    this.tblEnterpriseConfig_NodeRowDeleting(this, new tblEnterpriseConfig_NodeRowChangeEvent(((tblEnterpriseConfig_NodeRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_NodeRow(tblEnterpriseConfig_NodeRow row) {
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
                attribute2.FixedValue = "tblEnterpriseConfig_NodeDataTable";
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
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnIsMDREnabled;
            
            private global::System.Data.DataColumn columnSecondsToDelayOpen;
            
            private global::System.Data.DataColumn columnMaxMessagePerSecond;
            
            private global::System.Data.DataColumn columnFKAutoSyncMinutes;
            
            private global::System.Data.DataColumn columnFKMiTAIRunTimeVersion;
            
            private global::System.Data.DataColumn columnSMDRComportSettings;
            
            private global::System.Data.DataColumn columnACDComportSettings;
            
            private global::System.Data.DataColumn columnClusterID;
            
            private global::System.Data.DataColumn columnFileAllACDStreamRedundantEvents;
            
            private global::System.Data.DataColumn columnIgnoreACDRTSeqErrorsAsRecordErrors;
            
            private global::System.Data.DataColumn columnFKNode;
            
            private global::System.Data.DataColumn columnRunSimulationMiTAIIsConnected;
            
            private global::System.Data.DataColumn columnRunSimulationForThisManyPBXDays;
            
            private global::System.Data.DataColumn columnRunSimulationSpeedAtThisMultiplier;
            
            private global::System.Data.DataColumn columnRunSimulationStartTime;
            
            private global::System.Data.DataColumn columnRunSimulationEndTime;
            
            private global::System.Data.DataColumn columnRunInSimulationMode;
            
            private global::System.Data.DataColumn columnCalcRingState;
            
            private global::System.Data.DataColumn columnMiTAIPort;
            
            private global::System.Data.DataColumn columnTrafficComportSettings;
            
            private global::System.Data.DataColumn columnHasACDHotDesking;
            
            private global::System.Data.DataColumn columnIPAddress_SCR1;

            private global::System.Data.DataColumn columnIPAddress_SCR2;

            private global::System.Data.DataColumn columnMaxMitaiMonitors;

            private global::System.Data.DataColumn columnClusterIdDigits;

            private global::System.Data.DataColumn columnCreatedOn;

            private global::System.Data.DataColumn columnCreatedBy;

            private global::System.Data.DataColumn columnModifiedOn;

            private global::System.Data.DataColumn columnModifiedBy;

            private global::System.Data.DataColumn columnCreatedByClientId;

            private global::System.Data.DataColumn columnModifiedByClientId;

            private global::System.Data.DataColumn columnIsInGdmMode;

            private global::System.Data.DataColumn columnPbxVersion;

            private global::System.Data.DataColumn columnMaxWorkTimerSeconds;

            private global::System.Data.DataColumn columnPrimaryNodeId;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable() {
                this.TableName = "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable(global::System.Data.DataTable table) {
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
            protected tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn IsMDREnabledColumn {
                get {
                    return this.columnIsMDREnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SecondsToDelayOpenColumn {
                get {
                    return this.columnSecondsToDelayOpen;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaxMessagePerSecondColumn {
                get {
                    return this.columnMaxMessagePerSecond;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKAutoSyncMinutesColumn {
                get {
                    return this.columnFKAutoSyncMinutes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKMiTAIRunTimeVersionColumn {
                get {
                    return this.columnFKMiTAIRunTimeVersion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SMDRComportSettingsColumn {
                get {
                    return this.columnSMDRComportSettings;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ACDComportSettingsColumn {
                get {
                    return this.columnACDComportSettings;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClusterIDColumn {
                get {
                    return this.columnClusterID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FileAllACDStreamRedundantEventsColumn {
                get {
                    return this.columnFileAllACDStreamRedundantEvents;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IgnoreACDRTSeqErrorsAsRecordErrorsColumn {
                get {
                    return this.columnIgnoreACDRTSeqErrorsAsRecordErrors;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKNodeColumn {
                get {
                    return this.columnFKNode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunSimulationMiTAIIsConnectedColumn {
                get {
                    return this.columnRunSimulationMiTAIIsConnected;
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
            public global::System.Data.DataColumn MiTAIPortColumn {
                get {
                    return this.columnMiTAIPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TrafficComportSettingsColumn {
                get {
                    return this.columnTrafficComportSettings;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HasACDHotDeskingColumn {
                get {
                    return this.columnHasACDHotDesking;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPAddress_SCR1Column {
                get {
                    return this.columnIPAddress_SCR1;
                }
            }
        }
    }
}

#pragma warning restore 1591
