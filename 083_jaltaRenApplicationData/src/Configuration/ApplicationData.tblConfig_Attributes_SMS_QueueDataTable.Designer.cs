namespace jaltaRen.Application.Data.Configuration {
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class tblConfig_Attributes_SMS_QueueDataTable : global::System.Data.TypedTableBase<tblConfig_Attributes_SMS_QueueRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_SMS_QueueRow this[int index] {
                get {
                    return ((tblConfig_Attributes_SMS_QueueRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_Attributes_SMS_QueueRowChangeEventHandler tblConfig_Attributes_SMS_QueueRowChanging;
            
            public event tblConfig_Attributes_SMS_QueueRowChangeEventHandler tblConfig_Attributes_SMS_QueueRowChanged;
            
            public event tblConfig_Attributes_SMS_QueueRowChangeEventHandler tblConfig_Attributes_SMS_QueueRowDeleting;
            
            public event tblConfig_Attributes_SMS_QueueRowChangeEventHandler tblConfig_Attributes_SMS_QueueRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_Attributes_SMS_QueueRow(tblConfig_Attributes_SMS_QueueRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_SMS_QueueRow AddtblConfig_Attributes_SMS_QueueRow(System.Guid Pkey, string PublicMailAddress, string PublicFolderName, string BackOfficeURL, int InterflowTime, int RequeueTime, int HoldRequeueTimeOut, int NonAvailableRequeueTime, bool IsInterflowExternal, string ExternalInterflowPoint, bool ResponseEnabled, System.Guid FKInterflowQueue, tblConfig_Exchange_ResponseRow parenttblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue_fk_constraint, tblConfig_Exchange_ResponseRow parenttblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue1_fk_constraint, tblConfig_QueueRow parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint, bool DeviceIsOk, System.DateTime DeviceLastTested, int MaxRouteToAgent, string ModemCOMPort, string ModemPhoneNumber, string SMSFinderServer, string SMSUsername, string SMSPassword, string SMSRemotePort, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId) {
                tblConfig_Attributes_SMS_QueueRow rowtblConfig_Attributes_SMS_QueueRow = ((tblConfig_Attributes_SMS_QueueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        PublicMailAddress,
                        PublicFolderName,
                        BackOfficeURL,
                        InterflowTime,
                        RequeueTime,
                        HoldRequeueTimeOut,
                        NonAvailableRequeueTime,
                        IsInterflowExternal,
                        ExternalInterflowPoint,
                        ResponseEnabled,
                        FKInterflowQueue,
                        null,
                        null,
                        null,
                        DeviceIsOk,
                        DeviceLastTested,
                        MaxRouteToAgent,
                        ModemCOMPort,
                        ModemPhoneNumber,
                        SMSFinderServer,
                        SMSUsername,
                        SMSPassword,
                        SMSRemotePort,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId};
                if ((parenttblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue_fk_constraint != null)) {
                    columnValuesArray[12] = parenttblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue_fk_constraint[0];
                }
                if ((parenttblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue1_fk_constraint != null)) {
                    columnValuesArray[13] = parenttblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue1_fk_constraint[0];
                }
                if ((parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint != null)) {
                    columnValuesArray[14] = parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint[0];
                }
                rowtblConfig_Attributes_SMS_QueueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_Attributes_SMS_QueueRow);
                return rowtblConfig_Attributes_SMS_QueueRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_SMS_QueueRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_Attributes_SMS_QueueRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_Attributes_SMS_QueueDataTable cln = ((tblConfig_Attributes_SMS_QueueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_Attributes_SMS_QueueDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnPublicMailAddress = base.Columns["PublicMailAddress"];
                this.columnPublicFolderName = base.Columns["PublicFolderName"];
                this.columnBackOfficeURL = base.Columns["BackOfficeURL"];
                this.columnInterflowTime = base.Columns["InterflowTime"];
                this.columnRequeueTime = base.Columns["RequeueTime"];
                this.columnHoldRequeueTimeOut = base.Columns["HoldRequeueTimeOut"];
                this.columnNonAvailableRequeueTime = base.Columns["NonAvailableRequeueTime"];
                this.columnIsInterflowExternal = base.Columns["IsInterflowExternal"];
                this.columnExternalInterflowPoint = base.Columns["ExternalInterflowPoint"];
                this.columnResponseEnabled = base.Columns["ResponseEnabled"];
                this.columnFKInterflowQueue = base.Columns["FKInterflowQueue"];
                this.columnFKResponse = base.Columns["FKResponse"];
                this.columnFKResponseOutsideHours = base.Columns["FKResponseOutsideHours"];
                this.columnFKQueue = base.Columns["FKQueue"];
                this.columnDeviceIsOk = base.Columns["DeviceIsOk"];
                this.columnDeviceLastTested = base.Columns["DeviceLastTested"];
                this.columnMaxRouteToAgent = base.Columns["MaxRouteToAgent"];
                this.columnModemCOMPort = base.Columns["ModemCOMPort"];
                this.columnModemPhoneNumber = base.Columns["ModemPhoneNumber"];
                this.columnSMSFinderServer = base.Columns["SMSFinderServer"];
                this.columnSMSUsername = base.Columns["SMSUsername"];
                this.columnSMSPassword = base.Columns["SMSPassword"];
                this.columnSMSRemotePort = base.Columns["SMSRemotePort"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnPublicMailAddress = new global::System.Data.DataColumn("PublicMailAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPublicMailAddress);
                this.columnPublicFolderName = new global::System.Data.DataColumn("PublicFolderName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPublicFolderName);
                this.columnBackOfficeURL = new global::System.Data.DataColumn("BackOfficeURL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBackOfficeURL);
                this.columnInterflowTime = new global::System.Data.DataColumn("InterflowTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterflowTime);
                this.columnRequeueTime = new global::System.Data.DataColumn("RequeueTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRequeueTime);
                this.columnHoldRequeueTimeOut = new global::System.Data.DataColumn("HoldRequeueTimeOut", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldRequeueTimeOut);
                this.columnNonAvailableRequeueTime = new global::System.Data.DataColumn("NonAvailableRequeueTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonAvailableRequeueTime);
                this.columnIsInterflowExternal = new global::System.Data.DataColumn("IsInterflowExternal", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsInterflowExternal);
                this.columnExternalInterflowPoint = new global::System.Data.DataColumn("ExternalInterflowPoint", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalInterflowPoint);
                this.columnResponseEnabled = new global::System.Data.DataColumn("ResponseEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResponseEnabled);
                this.columnFKInterflowQueue = new global::System.Data.DataColumn("FKInterflowQueue", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKInterflowQueue);
                this.columnFKResponse = new global::System.Data.DataColumn("FKResponse", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKResponse);
                this.columnFKResponseOutsideHours = new global::System.Data.DataColumn("FKResponseOutsideHours", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKResponseOutsideHours);
                this.columnFKQueue = new global::System.Data.DataColumn("FKQueue", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKQueue);
                this.columnDeviceIsOk = new global::System.Data.DataColumn("DeviceIsOk", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeviceIsOk);
                this.columnDeviceLastTested = new global::System.Data.DataColumn("DeviceLastTested", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeviceLastTested);
                this.columnMaxRouteToAgent = new global::System.Data.DataColumn("MaxRouteToAgent", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxRouteToAgent);
                this.columnModemCOMPort = new global::System.Data.DataColumn("ModemCOMPort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModemCOMPort);
                this.columnModemPhoneNumber = new global::System.Data.DataColumn("ModemPhoneNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModemPhoneNumber);
                this.columnSMSFinderServer = new global::System.Data.DataColumn("SMSFinderServer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSMSFinderServer);
                this.columnSMSUsername = new global::System.Data.DataColumn("SMSUsername", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSMSUsername);
                this.columnSMSPassword = new global::System.Data.DataColumn("SMSPassword", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSMSPassword);
                this.columnSMSRemotePort = new global::System.Data.DataColumn("SMSRemotePort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSMSRemotePort);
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
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_Attributes_SMS_Queue_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnPublicMailAddress.AllowDBNull = false;
                this.columnPublicMailAddress.DefaultValue = "";
                this.columnBackOfficeURL.AllowDBNull = false;
                this.columnBackOfficeURL.DefaultValue = "";
                this.columnInterflowTime.AllowDBNull = false;
                this.columnRequeueTime.AllowDBNull = false;
                this.columnHoldRequeueTimeOut.AllowDBNull = false;
                this.columnNonAvailableRequeueTime.AllowDBNull = false;
                this.columnIsInterflowExternal.AllowDBNull = false;
                this.columnExternalInterflowPoint.AllowDBNull = false;
                this.columnExternalInterflowPoint.DefaultValue = "";
                this.columnResponseEnabled.AllowDBNull = false;
                this.columnResponseEnabled.DefaultValue = true;
                this.columnFKQueue.AllowDBNull = false;
                this.columnDeviceIsOk.AllowDBNull = false;
                this.columnDeviceIsOk.DefaultValue = false;
                this.columnMaxRouteToAgent.AllowDBNull = false;
                this.columnMaxRouteToAgent.DefaultValue = 1;
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_SMS_QueueRow NewtblConfig_Attributes_SMS_QueueRow() {
                return ((tblConfig_Attributes_SMS_QueueRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblConfig_Attributes_SMS_QueueRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_Attributes_SMS_QueueRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_Attributes_SMS_QueueRowChanged != null)) {
                    this.tblConfig_Attributes_SMS_QueueRowChanged(this, new tblConfig_Attributes_SMS_QueueRowChangeEvent(((tblConfig_Attributes_SMS_QueueRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_Attributes_SMS_QueueRowChanging != null)) {
                    this.tblConfig_Attributes_SMS_QueueRowChanging(this, new tblConfig_Attributes_SMS_QueueRowChangeEvent(((tblConfig_Attributes_SMS_QueueRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_Attributes_SMS_QueueRowDeleted != null)) {
                    this.tblConfig_Attributes_SMS_QueueRowDeleted(this, new tblConfig_Attributes_SMS_QueueRowChangeEvent(((tblConfig_Attributes_SMS_QueueRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_Attributes_SMS_QueueRowDeleting != null)) {
                    this.tblConfig_Attributes_SMS_QueueRowDeleting(this, new tblConfig_Attributes_SMS_QueueRowChangeEvent(((tblConfig_Attributes_SMS_QueueRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblConfig_Attributes_SMS_QueueRow(tblConfig_Attributes_SMS_QueueRow row) {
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
                attribute2.FixedValue = "tblConfig_Attributes_SMS_QueueDataTable";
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
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblConfig_Attributes_Mitai_QueueDataTable : global::System.Data.TypedTableBase<tblConfig_Attributes_Mitai_QueueRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnQueueUnavailableOutsideScheduleHours;
            
            private global::System.Data.DataColumn columnEnableQueueSyncronization;
            
            private global::System.Data.DataColumn columnFKQueue;
            
            private global::System.Data.DataColumn columnFKSchedule;
            
            private global::System.Data.DataColumn columnRealTimeStatsDuringBusinessHoursOnly;
            
            private global::System.Data.DataColumn columnEnableQueueControl;
            
            private global::System.Data.DataColumn columnFKQueueControlPlan;
            
            private global::System.Data.DataColumn columnFKQueueControlSchedule;
            
            private global::System.Data.DataColumn columnCreatedOn;
            
            private global::System.Data.DataColumn columnCreatedBy;
            
            private global::System.Data.DataColumn columnModifiedOn;
            
            private global::System.Data.DataColumn columnModifiedBy;
            
            private global::System.Data.DataColumn columnCreatedByClientId;
            
            private global::System.Data.DataColumn columnModifiedByClientId;
            
            private global::System.Data.DataColumn columnRedirectDestination;
            
            private global::System.Data.DataColumn columnRecording1DelayStartTime;
            
            private global::System.Data.DataColumn columnRecording1DialableNumber;
            
            private global::System.Data.DataColumn columnRecording1InterflowDialingList;
            
            private global::System.Data.DataColumn columnRecording1ReleaseDigitReceiverAfterRecording;
            
            private global::System.Data.DataColumn columnRecording1EmbeddedMusicSource;
            
            private global::System.Data.DataColumn columnRecording1AlternativeDialable;
            
            private global::System.Data.DataColumn columnRecording2DelayStartTime;
            
            private global::System.Data.DataColumn columnRecording2DialableNumber;
            
            private global::System.Data.DataColumn columnRecording2InterflowDialingList;
            
            private global::System.Data.DataColumn columnRecording2ReleaseDigitReceiverAfterRecording;
            
            private global::System.Data.DataColumn columnRecording2EmbeddedMusicSource;
            
            private global::System.Data.DataColumn columnRecording2AlternativeDialable;
            
            private global::System.Data.DataColumn columnRecording3DelayStartTime;
            
            private global::System.Data.DataColumn columnRecording3DialableNumber;
            
            private global::System.Data.DataColumn columnRecording3InterflowDialingList;
            
            private global::System.Data.DataColumn columnRecording3ReleaseDigitReceiverAfterRecording;
            
            private global::System.Data.DataColumn columnRecording3EmbeddedMusicSource;
            
            private global::System.Data.DataColumn columnRecording3AlternativeDialable;
            
            private global::System.Data.DataColumn columnRecording4DelayStartTime;
            
            private global::System.Data.DataColumn columnRecording4DialableNumber;
            
            private global::System.Data.DataColumn columnRecording4InterflowDialingList;
            
            private global::System.Data.DataColumn columnRecording4ReleaseDigitReceiverAfterRecording;
            
            private global::System.Data.DataColumn columnRecording4EmbeddedMusicSource;
            
            private global::System.Data.DataColumn columnRecording4AlternativeDialable;
            
            private global::System.Data.DataColumn columnRepeatRecordingEnabled;
            
            private global::System.Data.DataColumn columnRepeatRecordingInterval;
            
            private global::System.Data.DataColumn columnDtmfReceiverUnavailableAction;
            
            private global::System.Data.DataColumn columnDtmfReceiverUnavailableAnswerPointDialable;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueDataTable() {
                this.TableName = "tblConfig_Attributes_Mitai_Queue";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_Mitai_QueueDataTable(global::System.Data.DataTable table) {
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
            protected tblConfig_Attributes_Mitai_QueueDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn QueueUnavailableOutsideScheduleHoursColumn {
                get {
                    return this.columnQueueUnavailableOutsideScheduleHours;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnableQueueSyncronizationColumn {
                get {
                    return this.columnEnableQueueSyncronization;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKQueueColumn {
                get {
                    return this.columnFKQueue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKScheduleColumn {
                get {
                    return this.columnFKSchedule;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RealTimeStatsDuringBusinessHoursOnlyColumn {
                get {
                    return this.columnRealTimeStatsDuringBusinessHoursOnly;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnableQueueControlColumn {
                get {
                    return this.columnEnableQueueControl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKQueueControlPlanColumn {
                get {
                    return this.columnFKQueueControlPlan;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKQueueControlScheduleColumn {
                get {
                    return this.columnFKQueueControlSchedule;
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
            public global::System.Data.DataColumn RedirectDestinationColumn {
                get {
                    return this.columnRedirectDestination;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1DelayStartTimeColumn {
                get {
                    return this.columnRecording1DelayStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1DialableNumberColumn {
                get {
                    return this.columnRecording1DialableNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1InterflowDialingListColumn {
                get {
                    return this.columnRecording1InterflowDialingList;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1ReleaseDigitReceiverAfterRecordingColumn {
                get {
                    return this.columnRecording1ReleaseDigitReceiverAfterRecording;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording1EmbeddedMusicSource;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1AlternativeDialableColumn {
                get {
                    return this.columnRecording1AlternativeDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2DelayStartTimeColumn {
                get {
                    return this.columnRecording2DelayStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2DialableNumberColumn {
                get {
                    return this.columnRecording2DialableNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2InterflowDialingListColumn {
                get {
                    return this.columnRecording2InterflowDialingList;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2ReleaseDigitReceiverAfterRecordingColumn {
                get {
                    return this.columnRecording2ReleaseDigitReceiverAfterRecording;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording2EmbeddedMusicSource;
                }
            }
        }
    }
}
