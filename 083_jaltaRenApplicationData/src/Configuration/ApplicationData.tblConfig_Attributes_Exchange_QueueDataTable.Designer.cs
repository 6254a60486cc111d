namespace jaltaRen.Application.Data.Configuration {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_Attributes_Exchange_AgentGroupDataTable : global::System.Data.TypedTableBase<tblConfig_Attributes_Exchange_AgentGroupRow> {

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
                attribute2.FixedValue = "tblConfig_Attributes_Exchange_AgentGroupDataTable";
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
        public partial class tblConfig_Attributes_Exchange_QueueDataTable : global::System.Data.TypedTableBase<tblConfig_Attributes_Exchange_QueueRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnPublicMailAddress;

            private global::System.Data.DataColumn columnPublicFolderName;

            private global::System.Data.DataColumn columnBackOfficeURL;

            private global::System.Data.DataColumn columnInterflowTime;

            private global::System.Data.DataColumn columnRequeueTime;

            private global::System.Data.DataColumn columnHoldRequeueTimeOut;

            private global::System.Data.DataColumn columnNonAvailableRequeueTime;

            private global::System.Data.DataColumn columnIsInterflowExternal;

            private global::System.Data.DataColumn columnExternalInterflowPoint;

            private global::System.Data.DataColumn columnResponseEnabled;

            private global::System.Data.DataColumn columnFKInterflowQueue;

            private global::System.Data.DataColumn columnFKQueue;
            
            private global::System.Data.DataColumn columnDeviceIsOk;

            private global::System.Data.DataColumn columnDeviceLastTested;

            private global::System.Data.DataColumn columnMaxRouteToAgent;

            private global::System.Data.DataColumn columnModemCOMPort;

            private global::System.Data.DataColumn columnModemPhoneNumber;

            private global::System.Data.DataColumn columnIsSMSQueue;

            private global::System.Data.DataColumn columnSMSFinderServer;

            private global::System.Data.DataColumn columnSMSUsername;

            private global::System.Data.DataColumn columnSMSPassword;

            private global::System.Data.DataColumn columnSMSRemotePort;
            
            private global::System.Data.DataColumn columnCreatedOn;
            
            private global::System.Data.DataColumn columnCreatedBy;
            
            private global::System.Data.DataColumn columnModifiedOn;
            
            private global::System.Data.DataColumn columnModifiedBy;
            
            private global::System.Data.DataColumn columnCreatedByClientId;
            
            private global::System.Data.DataColumn columnModifiedByClientId;
            
            private global::System.Data.DataColumn columnIsEmailSignEnabled;
            
            private global::System.Data.DataColumn columnEmailSignFilePath;
            
            private global::System.Data.DataColumn columnRequeueOnLogout;
            
            private global::System.Data.DataColumn columnAllowPickFromAddress;
            
            private global::System.Data.DataColumn columnUseMailServerFromAddressWhenQueueAddressIsNotDefined;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_QueueDataTable() {
                this.TableName = "tblConfig_Attributes_Exchange_Queue";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_Exchange_QueueDataTable(global::System.Data.DataTable table) {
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
            protected tblConfig_Attributes_Exchange_QueueDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn PublicMailAddressColumn {
                get {
                    return this.columnPublicMailAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PublicFolderNameColumn {
                get {
                    return this.columnPublicFolderName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BackOfficeURLColumn {
                get {
                    return this.columnBackOfficeURL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InterflowTimeColumn {
                get {
                    return this.columnInterflowTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RequeueTimeColumn {
                get {
                    return this.columnRequeueTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldRequeueTimeOutColumn {
                get {
                    return this.columnHoldRequeueTimeOut;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NonAvailableRequeueTimeColumn {
                get {
                    return this.columnNonAvailableRequeueTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsInterflowExternalColumn {
                get {
                    return this.columnIsInterflowExternal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExternalInterflowPointColumn {
                get {
                    return this.columnExternalInterflowPoint;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ResponseEnabledColumn {
                get {
                    return this.columnResponseEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKInterflowQueueColumn {
                get {
                    return this.columnFKInterflowQueue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKQueueColumn {
                get {
                    return this.columnFKQueue;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeviceIsOkColumn {
                get {
                    return this.columnDeviceIsOk;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeviceLastTestedColumn {
                get {
                    return this.columnDeviceLastTested;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaxRouteToAgentColumn {
                get {
                    return this.columnMaxRouteToAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModemCOMPortColumn {
                get {
                    return this.columnModemCOMPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModemPhoneNumberColumn {
                get {
                    return this.columnModemPhoneNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsSMSQueueColumn {
                get {
                    return this.columnIsSMSQueue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SMSFinderServerColumn {
                get {
                    return this.columnSMSFinderServer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SMSUsernameColumn {
                get {
                    return this.columnSMSUsername;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SMSPasswordColumn {
                get {
                    return this.columnSMSPassword;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SMSRemotePortColumn {
                get {
                    return this.columnSMSRemotePort;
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
            public global::System.Data.DataColumn IsEmailSignEnabledColumn {
                get {
                    return this.columnIsEmailSignEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EmailSignFilePathColumn {
                get {
                    return this.columnEmailSignFilePath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RequeueOnLogoutColumn {
                get {
                    return this.columnRequeueOnLogout;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AllowPickFromAddressColumn {
                get {
                    return this.columnAllowPickFromAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseMailServerFromAddressWhenQueueAddressIsNotDefinedColumn {
                get {
                    return this.columnUseMailServerFromAddressWhenQueueAddressIsNotDefined;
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
            public tblConfig_Attributes_Exchange_QueueRow this[int index] {
                get {
                    return ((tblConfig_Attributes_Exchange_QueueRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_Attributes_Exchange_QueueRowChangeEventHandler tblConfig_Attributes_Exchange_QueueRowChanging;
            
            public event tblConfig_Attributes_Exchange_QueueRowChangeEventHandler tblConfig_Attributes_Exchange_QueueRowChanged;
            
            public event tblConfig_Attributes_Exchange_QueueRowChangeEventHandler tblConfig_Attributes_Exchange_QueueRowDeleting;
            
            public event tblConfig_Attributes_Exchange_QueueRowChangeEventHandler tblConfig_Attributes_Exchange_QueueRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_Attributes_Exchange_QueueRow(tblConfig_Attributes_Exchange_QueueRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_QueueRow AddtblConfig_Attributes_Exchange_QueueRow(System.Guid Pkey, string PublicMailAddress, string PublicFolderName, string BackOfficeURL, int InterflowTime, int RequeueTime, int HoldRequeueTimeOut, int NonAvailableRequeueTime, bool IsInterflowExternal, string ExternalInterflowPoint, bool ResponseEnabled, System.Guid FKInterflowQueue, tblConfig_QueueRow parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint, bool DeviceIsOk, System.DateTime DeviceLastTested, int MaxRouteToAgent, string ModemCOMPort, string ModemPhoneNumber, bool IsSMSQueue, string SMSFinderServer, string SMSUsername, string SMSPassword, string SMSRemotePort, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, bool IsEmailSignEnabled, string EmailSignFilePath, bool RequeueOnLogout, bool AllowPickFromAddress, bool UseMailServerFromAddressWhenQueueAddressIsNotDefined) {
                tblConfig_Attributes_Exchange_QueueRow rowtblConfig_Attributes_Exchange_QueueRow = ((tblConfig_Attributes_Exchange_QueueRow)(this.NewRow()));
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
                        DeviceIsOk,
                        DeviceLastTested,
                        MaxRouteToAgent,
                        ModemCOMPort,
                        ModemPhoneNumber,
                        IsSMSQueue,
                        SMSFinderServer,
                        SMSUsername,
                        SMSPassword,
                        SMSRemotePort,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId,
                        IsEmailSignEnabled,
                        EmailSignFilePath,
                        RequeueOnLogout,
                        AllowPickFromAddress,
                        UseMailServerFromAddressWhenQueueAddressIsNotDefined};
                if ((parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint != null)) {
                    columnValuesArray[12] = parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint[0];
                }
                rowtblConfig_Attributes_Exchange_QueueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_Attributes_Exchange_QueueRow);
                return rowtblConfig_Attributes_Exchange_QueueRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_QueueRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_Attributes_Exchange_QueueRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_Attributes_Exchange_QueueDataTable cln = ((tblConfig_Attributes_Exchange_QueueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_Attributes_Exchange_QueueDataTable();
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
                this.columnFKQueue = base.Columns["FKQueue"];
                this.columnDeviceIsOk = base.Columns["DeviceIsOk"];
                this.columnDeviceLastTested = base.Columns["DeviceLastTested"];
                this.columnMaxRouteToAgent = base.Columns["MaxRouteToAgent"];
                this.columnModemCOMPort = base.Columns["ModemCOMPort"];
                this.columnModemPhoneNumber = base.Columns["ModemPhoneNumber"];
                this.columnIsSMSQueue = base.Columns["IsSMSQueue"];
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
                this.columnIsEmailSignEnabled = base.Columns["IsEmailSignEnabled"];
                this.columnEmailSignFilePath = base.Columns["EmailSignFilePath"];
                this.columnRequeueOnLogout = base.Columns["RequeueOnLogout"];
                this.columnAllowPickFromAddress = base.Columns["AllowPickFromAddress"];
                this.columnUseMailServerFromAddressWhenQueueAddressIsNotDefined = base.Columns["UseMailServerFromAddressWhenQueueAddressIsNotDefined"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(System.Guid), null, global::System.Data.MappingType.Element);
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
                this.columnFKInterflowQueue = new global::System.Data.DataColumn("FKInterflowQueue", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKInterflowQueue);
                this.columnFKQueue = new global::System.Data.DataColumn("FKQueue", typeof(System.Guid), null, global::System.Data.MappingType.Element);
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
                this.columnIsSMSQueue = new global::System.Data.DataColumn("IsSMSQueue", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSMSQueue);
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
                this.columnIsEmailSignEnabled = new global::System.Data.DataColumn("IsEmailSignEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEmailSignEnabled);
                this.columnEmailSignFilePath = new global::System.Data.DataColumn("EmailSignFilePath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmailSignFilePath);
                this.columnRequeueOnLogout = new global::System.Data.DataColumn("RequeueOnLogout", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRequeueOnLogout);
                this.columnAllowPickFromAddress = new global::System.Data.DataColumn("AllowPickFromAddress", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAllowPickFromAddress);
                this.columnUseMailServerFromAddressWhenQueueAddressIsNotDefined = new global::System.Data.DataColumn("UseMailServerFromAddressWhenQueueAddressIsNotDefined", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseMailServerFromAddressWhenQueueAddressIsNotDefined);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_Attributes_Exchange_Queue_pk_constraint", new global::System.Data.DataColumn[] {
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
                this.columnIsSMSQueue.DefaultValue = false;
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnIsEmailSignEnabled.AllowDBNull = false;
                this.columnIsEmailSignEnabled.DefaultValue = false;
                this.columnRequeueOnLogout.AllowDBNull = false;
                this.columnRequeueOnLogout.DefaultValue = true;
                this.columnUseMailServerFromAddressWhenQueueAddressIsNotDefined.AllowDBNull = false;
                this.columnUseMailServerFromAddressWhenQueueAddressIsNotDefined.DefaultValue = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_QueueRow NewtblConfig_Attributes_Exchange_QueueRow() {
                return ((tblConfig_Attributes_Exchange_QueueRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblConfig_Attributes_Exchange_QueueRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_Attributes_Exchange_QueueRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_Attributes_Exchange_QueueRowChanged != null)) {
                    this.tblConfig_Attributes_Exchange_QueueRowChanged(this, new tblConfig_Attributes_Exchange_QueueRowChangeEvent(((tblConfig_Attributes_Exchange_QueueRow)(e.Row)), e.Action));
                }
            }
        }
    }
}

#pragma warning restore 1591
