using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_ContactGroupDataTable : TypedTableBase<tblConfig_ContactGroupRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ContactGroupRow this[int index] {
                get {
                    return ((tblConfig_ContactGroupRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_ContactGroupRowChangeEventHandler tblConfig_ContactGroupRowChanging;
            
            public event tblConfig_ContactGroupRowChangeEventHandler tblConfig_ContactGroupRowChanged;
            
            public event tblConfig_ContactGroupRowChangeEventHandler tblConfig_ContactGroupRowDeleting;
            
            public event tblConfig_ContactGroupRowChangeEventHandler tblConfig_ContactGroupRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_ContactGroupRow(tblConfig_ContactGroupRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ContactGroupRow AddtblConfig_ContactGroupRow(System.Guid Pkey, string Name, string Description, System.Guid FKUser, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, tblEnterpriseConfig_SiteRow parenttblEnterpriseConfig_SiteRowBytblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint) {
                tblConfig_ContactGroupRow rowtblConfig_ContactGroupRow = ((tblConfig_ContactGroupRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Name,
                        Description,
                        FKUser,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId,
                        null};
                if ((parenttblEnterpriseConfig_SiteRowBytblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint != null)) {
                    columnValuesArray[10] = parenttblEnterpriseConfig_SiteRowBytblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint[0];
                }
                rowtblConfig_ContactGroupRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_ContactGroupRow);
                return rowtblConfig_ContactGroupRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ContactGroupRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_ContactGroupRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                tblConfig_ContactGroupDataTable cln = ((tblConfig_ContactGroupDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new tblConfig_ContactGroupDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnFKUser = base.Columns["FKUser"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                this.columnFKSite = base.Columns["FKSite"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnFKUser = new global::System.Data.DataColumn("FKUser", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKUser);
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
                this.columnFKSite = new global::System.Data.DataColumn("FKSite", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKSite);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_ContactGroup_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = "";
                this.columnDescription.AllowDBNull = false;
                this.columnDescription.DefaultValue = "";
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ContactGroupRow NewtblConfig_ContactGroupRow() {
                return ((tblConfig_ContactGroupRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tblConfig_ContactGroupRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_ContactGroupRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_ContactGroupRowChanged != null)) {
                    this.tblConfig_ContactGroupRowChanged(this, new tblConfig_ContactGroupRowChangeEvent(((tblConfig_ContactGroupRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_ContactGroupRowChanging != null)) {
                    this.tblConfig_ContactGroupRowChanging(this, new tblConfig_ContactGroupRowChangeEvent(((tblConfig_ContactGroupRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_ContactGroupRowDeleted != null)) {
                    this.tblConfig_ContactGroupRowDeleted(this, new tblConfig_ContactGroupRowChangeEvent(((tblConfig_ContactGroupRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_ContactGroupRowDeleting != null)) {
                    this.tblConfig_ContactGroupRowDeleting(this, new tblConfig_ContactGroupRowChangeEvent(((tblConfig_ContactGroupRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblConfig_ContactGroupRow(tblConfig_ContactGroupRow row) {
                this.Rows.Remove(row);
            }
            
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
                attribute2.FixedValue = "tblConfig_ContactGroupDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            global::System.Xml.Schema.XmlSchema schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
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
        public partial class tblConfig_COSDataTable : TypedTableBase<tblConfig_COSRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnComment;
            
            private global::System.Data.DataColumn columnFKNode;
            
            private global::System.Data.DataColumn columnHCI_CTI_TAPI_Call_Control_Allowed;
            
            private global::System.Data.DataColumn columnHCI_CTI_TAPI_Monitor_Allowed;
            
            private global::System.Data.DataColumn columnSMDRExternal;
            
            private global::System.Data.DataColumn columnSMDRInternal;
            
            private global::System.Data.DataColumn columnCreatedOn;
            
            private global::System.Data.DataColumn columnCreatedBy;
            
            private global::System.Data.DataColumn columnModifiedOn;
            
            private global::System.Data.DataColumn columnModifiedBy;
            
            private global::System.Data.DataColumn columnCreatedByClientId;
            
            private global::System.Data.DataColumn columnModifiedByClientId;
            
            private global::System.Data.DataColumn columnSinglePresenceControl;
            
            private global::System.Data.DataColumn columnThirdPartyPresenceControl;
            
            private global::System.Data.DataColumn columnNoPresenceControl;
            
            private global::System.Data.DataColumn columnCallForwardDelaySeconds;
            
            private global::System.Data.DataColumn columnCallForwardNoAnswerTimerSeconds;
            
            private global::System.Data.DataColumn columnMessageWaiting;
            
            private global::System.Data.DataColumn columnMessageWaitingAudibleToneNotification;
            
            private global::System.Data.DataColumn columnDoNotDisbturb;
            
            private global::System.Data.DataColumn columnDoNotDisbturbPermanent;
            
            private global::System.Data.DataColumn columnPublicNetworkAccessViaDpnss;
            
            private global::System.Data.DataColumn columnSuppressSimulatedCallConnectMessageAfterIsdnProgress;
            
            private global::System.Data.DataColumn columnRecordedAnnouncementDevice;
            
            private global::System.Data.DataColumn columnDefaultType;
            
            private global::System.Data.DataColumn columnAcceptHotDeskLogin;
            
            private global::System.Data.DataColumn columnVoiceMailPort;
            
            private global::System.Data.DataColumn columnMessageLengthTimerSeconds;
            
            private global::System.Data.DataColumn columnExpectedOffHookTimerSeconds;
            
            private global::System.Data.DataColumn columnExternalHotDeskUserAnswerConfirmation;
            
            private global::System.Data.DataColumn columnWorkTimerSeconds;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_COSDataTable() {
                this.TableName = "tblConfig_COS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_COSDataTable(global::System.Data.DataTable table) {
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
            protected tblConfig_COSDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CommentColumn {
                get {
                    return this.columnComment;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKNodeColumn {
                get {
                    return this.columnFKNode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HCI_CTI_TAPI_Call_Control_AllowedColumn {
                get {
                    return this.columnHCI_CTI_TAPI_Call_Control_Allowed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HCI_CTI_TAPI_Monitor_AllowedColumn {
                get {
                    return this.columnHCI_CTI_TAPI_Monitor_Allowed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SMDRExternalColumn {
                get {
                    return this.columnSMDRExternal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SMDRInternalColumn {
                get {
                    return this.columnSMDRInternal;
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
            public global::System.Data.DataColumn SinglePresenceControlColumn {
                get {
                    return this.columnSinglePresenceControl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ThirdPartyPresenceControlColumn {
                get {
                    return this.columnThirdPartyPresenceControl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NoPresenceControlColumn {
                get {
                    return this.columnNoPresenceControl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CallForwardDelaySecondsColumn {
                get {
                    return this.columnCallForwardDelaySeconds;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CallForwardNoAnswerTimerSecondsColumn {
                get {
                    return this.columnCallForwardNoAnswerTimerSeconds;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MessageWaitingColumn {
                get {
                    return this.columnMessageWaiting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MessageWaitingAudibleToneNotificationColumn {
                get {
                    return this.columnMessageWaitingAudibleToneNotification;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DoNotDisbturbColumn {
                get {
                    return this.columnDoNotDisbturb;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DoNotDisbturbPermanentColumn {
                get {
                    return this.columnDoNotDisbturbPermanent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PublicNetworkAccessViaDpnssColumn {
                get {
                    return this.columnPublicNetworkAccessViaDpnss;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuppressSimulatedCallConnectMessageAfterIsdnProgressColumn {
                get {
                    return this.columnSuppressSimulatedCallConnectMessageAfterIsdnProgress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RecordedAnnouncementDeviceColumn {
                get {
                    return this.columnRecordedAnnouncementDevice;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DefaultTypeColumn {
                get {
                    return this.columnDefaultType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AcceptHotDeskLoginColumn {
                get {
                    return this.columnAcceptHotDeskLogin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VoiceMailPortColumn {
                get {
                    return this.columnVoiceMailPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MessageLengthTimerSecondsColumn {
                get {
                    return this.columnMessageLengthTimerSeconds;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExpectedOffHookTimerSecondsColumn {
                get {
                    return this.columnExpectedOffHookTimerSeconds;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExternalHotDeskUserAnswerConfirmationColumn {
                get {
                    return this.columnExternalHotDeskUserAnswerConfirmation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WorkTimerSecondsColumn {
                get {
                    return this.columnWorkTimerSeconds;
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
            public tblConfig_COSRow this[int index] {
                get {
                    return ((tblConfig_COSRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_COSRowChangeEventHandler tblConfig_COSRowChanging;
            
            public event tblConfig_COSRowChangeEventHandler tblConfig_COSRowChanged;
            
            public event tblConfig_COSRowChangeEventHandler tblConfig_COSRowDeleting;
            
            public event tblConfig_COSRowChangeEventHandler tblConfig_COSRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_COSRow(tblConfig_COSRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_COSRow AddtblConfig_COSRow(System.Guid Pkey, string Name, string Comment, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_COS_fk_constraint, bool HCI_CTI_TAPI_Call_Control_Allowed, bool HCI_CTI_TAPI_Monitor_Allowed, bool SMDRExternal, bool SMDRInternal, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, bool SinglePresenceControl, bool ThirdPartyPresenceControl, bool NoPresenceControl, int CallForwardDelaySeconds, int CallForwardNoAnswerTimerSeconds, bool MessageWaiting, bool MessageWaitingAudibleToneNotification, bool DoNotDisbturb, bool DoNotDisbturbPermanent, bool PublicNetworkAccessViaDpnss, bool SuppressSimulatedCallConnectMessageAfterIsdnProgress, bool RecordedAnnouncementDevice, int DefaultType, bool AcceptHotDeskLogin, bool VoiceMailPort, int MessageLengthTimerSeconds, int ExpectedOffHookTimerSeconds, bool ExternalHotDeskUserAnswerConfirmation, int WorkTimerSeconds) {
                tblConfig_COSRow rowtblConfig_COSRow = ((tblConfig_COSRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Name,
                        Comment,
                        null,
                        HCI_CTI_TAPI_Call_Control_Allowed,
                        HCI_CTI_TAPI_Monitor_Allowed,
                        SMDRExternal,
                        SMDRInternal,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId,
                        SinglePresenceControl,
                        ThirdPartyPresenceControl,
                        NoPresenceControl,
                        CallForwardDelaySeconds,
                        CallForwardNoAnswerTimerSeconds,
                        MessageWaiting,
                        MessageWaitingAudibleToneNotification,
                        DoNotDisbturb,
                        DoNotDisbturbPermanent,
                        PublicNetworkAccessViaDpnss,
                        SuppressSimulatedCallConnectMessageAfterIsdnProgress,
                        RecordedAnnouncementDevice,
                        DefaultType,
                        AcceptHotDeskLogin,
                        VoiceMailPort,
                        MessageLengthTimerSeconds,
                        ExpectedOffHookTimerSeconds,
                        ExternalHotDeskUserAnswerConfirmation,
                        WorkTimerSeconds};
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_COS_fk_constraint != null)) {
                    columnValuesArray[3] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_COS_fk_constraint[0];
                }
                rowtblConfig_COSRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_COSRow);
                return rowtblConfig_COSRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_COSRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_COSRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                tblConfig_COSDataTable cln = ((tblConfig_COSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new tblConfig_COSDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnName = base.Columns["Name"];
                this.columnComment = base.Columns["Comment"];
                this.columnFKNode = base.Columns["FKNode"];
                this.columnHCI_CTI_TAPI_Call_Control_Allowed = base.Columns["HCI_CTI_TAPI_Call_Control_Allowed"];
                this.columnHCI_CTI_TAPI_Monitor_Allowed = base.Columns["HCI_CTI_TAPI_Monitor_Allowed"];
                this.columnSMDRExternal = base.Columns["SMDRExternal"];
                this.columnSMDRInternal = base.Columns["SMDRInternal"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                this.columnSinglePresenceControl = base.Columns["SinglePresenceControl"];
                this.columnThirdPartyPresenceControl = base.Columns["ThirdPartyPresenceControl"];
                this.columnNoPresenceControl = base.Columns["NoPresenceControl"];
                this.columnCallForwardDelaySeconds = base.Columns["CallForwardDelaySeconds"];
                this.columnCallForwardNoAnswerTimerSeconds = base.Columns["CallForwardNoAnswerTimerSeconds"];
                this.columnMessageWaiting = base.Columns["MessageWaiting"];
                this.columnMessageWaitingAudibleToneNotification = base.Columns["MessageWaitingAudibleToneNotification"];
                this.columnDoNotDisbturb = base.Columns["DoNotDisbturb"];
                this.columnDoNotDisbturbPermanent = base.Columns["DoNotDisbturbPermanent"];
                this.columnPublicNetworkAccessViaDpnss = base.Columns["PublicNetworkAccessViaDpnss"];
                this.columnSuppressSimulatedCallConnectMessageAfterIsdnProgress = base.Columns["SuppressSimulatedCallConnectMessageAfterIsdnProgress"];
                this.columnRecordedAnnouncementDevice = base.Columns["RecordedAnnouncementDevice"];
                this.columnDefaultType = base.Columns["DefaultType"];
                this.columnAcceptHotDeskLogin = base.Columns["AcceptHotDeskLogin"];
                this.columnVoiceMailPort = base.Columns["VoiceMailPort"];
                this.columnMessageLengthTimerSeconds = base.Columns["MessageLengthTimerSeconds"];
                this.columnExpectedOffHookTimerSeconds = base.Columns["ExpectedOffHookTimerSeconds"];
                this.columnExternalHotDeskUserAnswerConfirmation = base.Columns["ExternalHotDeskUserAnswerConfirmation"];
                this.columnWorkTimerSeconds = base.Columns["WorkTimerSeconds"];
            }
        }
    }
}
