namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblEnterpriseConfig_EnterpriseDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_EnterpriseRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow NewtblEnterpriseConfig_EnterpriseRow() {
                return ((tblEnterpriseConfig_EnterpriseRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_EnterpriseRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_EnterpriseRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowChanged != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowChanged(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowChanging != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowChanging(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowDeleted != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowDeleted(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowDeleting != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowDeleting(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_EnterpriseRow(tblEnterpriseConfig_EnterpriseRow row) {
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
                attribute2.FixedValue = "tblEnterpriseConfig_EnterpriseDataTable";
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
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EmployeeStateRow : global::System.Data.DataRow {
            
            private EmployeeStateDataTable tableEmployeeState;
            public tblConfig_EmployeeRow GetConfigRow() {
                return ((ApplicationData)Table.DataSet).tblConfig_Employee.FindByPkey(Pkey);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EmployeeStateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEmployeeState = ((EmployeeStateDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableEmployeeState.PkeyColumn]));
                }
                set {
                    this[this.tableEmployeeState.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte AvailableState {
                get {
                    return ((sbyte)(this[this.tableEmployeeState.AvailableStateColumn]));
                }
                set {
                    this[this.tableEmployeeState.AvailableStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte EventState {
                get {
                    return ((sbyte)(this[this.tableEmployeeState.EventStateColumn]));
                }
                set {
                    this[this.tableEmployeeState.EventStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EventStartedAt {
                get {
                    return ((global::System.DateTime)(this[this.tableEmployeeState.EventStartedAtColumn]));
                }
                set {
                    this[this.tableEmployeeState.EventStartedAtColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Extension {
                get {
                    return ((string)(this[this.tableEmployeeState.ExtensionColumn]));
                }
                set {
                    this[this.tableEmployeeState.ExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Path {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableEmployeeState.PathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Path\' in table \'EmployeeState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeState.PathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte MakeBusyCode {
                get {
                    return ((sbyte)(this[this.tableEmployeeState.MakeBusyCodeColumn]));
                }
                set {
                    this[this.tableEmployeeState.MakeBusyCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid AgentID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableEmployeeState.AgentIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AgentID\' in table \'EmployeeState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeState.AgentIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TimeInState {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableEmployeeState.TimeInStateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeInState\' in table \'EmployeeState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeState.TimeInStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecondary {
                get {
                    return ((bool)(this[this.tableEmployeeState.IsSecondaryColumn]));
                }
                set {
                    this[this.tableEmployeeState.IsSecondaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IMState {
                get {
                    return ((int)(this[this.tableEmployeeState.IMStateColumn]));
                }
                set {
                    this[this.tableEmployeeState.IMStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallerName {
                get {
                    return ((string)(this[this.tableEmployeeState.CallerNameColumn]));
                }
                set {
                    this[this.tableEmployeeState.CallerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallerPhoneNumber {
                get {
                    return ((string)(this[this.tableEmployeeState.CallerPhoneNumberColumn]));
                }
                set {
                    this[this.tableEmployeeState.CallerPhoneNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DNIS {
                get {
                    return ((string)(this[this.tableEmployeeState.DNISColumn]));
                }
                set {
                    this[this.tableEmployeeState.DNISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CollectedDigits {
                get {
                    return ((string)(this[this.tableEmployeeState.CollectedDigitsColumn]));
                }
                set {
                    this[this.tableEmployeeState.CollectedDigitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTollFraud {
                get {
                    return ((bool)(this[this.tableEmployeeState.IsTollFraudColumn]));
                }
                set {
                    this[this.tableEmployeeState.IsTollFraudColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CallCost {
                get {
                    return ((decimal)(this[this.tableEmployeeState.CallCostColumn]));
                }
                set {
                    this[this.tableEmployeeState.CallCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CallEstablishedOn {
                get {
                    return ((global::System.DateTime)(this[this.tableEmployeeState.CallEstablishedOnColumn]));
                }
                set {
                    this[this.tableEmployeeState.CallEstablishedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte DNDCode {
                get {
                    return ((sbyte)(this[this.tableEmployeeState.DNDCodeColumn]));
                }
                set {
                    this[this.tableEmployeeState.DNDCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DNDNotes {
                get {
                    return ((string)(this[this.tableEmployeeState.DNDNotesColumn]));
                }
                set {
                    this[this.tableEmployeeState.DNDNotesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TollFraudThreshold {
                get {
                    return ((decimal)(this[this.tableEmployeeState.TollFraudThresholdColumn]));
                }
                set {
                    this[this.tableEmployeeState.TollFraudThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeState.FullNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullName\' in table \'EmployeeState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeState.FullNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeState.ReportingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Reporting\' in table \'EmployeeState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeState.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirstName {
                get {
                    return ((string)(this[this.tableEmployeeState.FirstNameColumn]));
                }
                set {
                    this[this.tableEmployeeState.FirstNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastName {
                get {
                    return ((string)(this[this.tableEmployeeState.LastNameColumn]));
                }
                set {
                    this[this.tableEmployeeState.LastNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullNameReverse {
                get {
                    return ((string)(this[this.tableEmployeeState.FullNameReverseColumn]));
                }
                set {
                    this[this.tableEmployeeState.FullNameReverseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IMStateText {
                get {
                    return ((string)(this[this.tableEmployeeState.IMStateTextColumn]));
                }
                set {
                    this[this.tableEmployeeState.IMStateTextColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NickName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeState.NickNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NickName\' in table \'EmployeeState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeState.NickNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CurrentState {
                get {
                    return ((int)(this[this.tableEmployeeState.CurrentStateColumn]));
                }
                set {
                    this[this.tableEmployeeState.CurrentStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime FirstAgentLoginTimeToday {
                get {
                    return ((global::System.DateTime)(this[this.tableEmployeeState.FirstAgentLoginTimeTodayColumn]));
                }
                set {
                    this[this.tableEmployeeState.FirstAgentLoginTimeTodayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastAgentLogoutTimeToday {
                get {
                    return ((global::System.DateTime)(this[this.tableEmployeeState.LastAgentLogoutTimeTodayColumn]));
                }
                set {
                    this[this.tableEmployeeState.LastAgentLogoutTimeTodayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AcdChatConversationsToday {
                get {
                    return ((int)(this[this.tableEmployeeState.AcdChatConversationsTodayColumn]));
                }
                set {
                    this[this.tableEmployeeState.AcdChatConversationsTodayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AcdOpenMediaConversationsToday {
                get {
                    return ((int)(this[this.tableEmployeeState.AcdOpenMediaConversationsTodayColumn]));
                }
                set {
                    this[this.tableEmployeeState.AcdOpenMediaConversationsTodayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AcdSmsConversationsToday {
                get {
                    return ((int)(this[this.tableEmployeeState.AcdSmsConversationsTodayColumn]));
                }
                set {
                    this[this.tableEmployeeState.AcdSmsConversationsTodayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AcdEmailConversationsToday {
                get {
                    return ((int)(this[this.tableEmployeeState.AcdEmailConversationsTodayColumn]));
                }
                set {
                    this[this.tableEmployeeState.AcdEmailConversationsTodayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AcdVoiceConversationsToday {
                get {
                    return ((int)(this[this.tableEmployeeState.AcdVoiceConversationsTodayColumn]));
                }
                set {
                    this[this.tableEmployeeState.AcdVoiceConversationsTodayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid MakeBusyId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableEmployeeState.MakeBusyIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MakeBusyId\' in table \'EmployeeState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeState.MakeBusyIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DoNotDisturbId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableEmployeeState.DoNotDisturbIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DoNotDisturbId\' in table \'EmployeeState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeState.DoNotDisturbIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid AgentMediaServerId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableEmployeeState.AgentMediaServerIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AgentMediaServerId\' in table \'EmployeeState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeState.AgentMediaServerIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPathNull() {
                return this.IsNull(this.tableEmployeeState.PathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPathNull() {
                this[this.tableEmployeeState.PathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAgentIDNull() {
                return this.IsNull(this.tableEmployeeState.AgentIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAgentIDNull() {
                this[this.tableEmployeeState.AgentIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeInStateNull() {
                return this.IsNull(this.tableEmployeeState.TimeInStateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeInStateNull() {
                this[this.tableEmployeeState.TimeInStateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullNameNull() {
                return this.IsNull(this.tableEmployeeState.FullNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullNameNull() {
                this[this.tableEmployeeState.FullNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReportingNull() {
                return this.IsNull(this.tableEmployeeState.ReportingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReportingNull() {
                this[this.tableEmployeeState.ReportingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNickNameNull() {
                return this.IsNull(this.tableEmployeeState.NickNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNickNameNull() {
                this[this.tableEmployeeState.NickNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMakeBusyIdNull() {
                return this.IsNull(this.tableEmployeeState.MakeBusyIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMakeBusyIdNull() {
                this[this.tableEmployeeState.MakeBusyIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDoNotDisturbIdNull() {
                return this.IsNull(this.tableEmployeeState.DoNotDisturbIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDoNotDisturbIdNull() {
                this[this.tableEmployeeState.DoNotDisturbIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAgentMediaServerIdNull() {
                return this.IsNull(this.tableEmployeeState.AgentMediaServerIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAgentMediaServerIdNull() {
                this[this.tableEmployeeState.AgentMediaServerIdColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EmployeeAdherenceRow[] GetEmployeeAdherenceRows() {
                if ((this.Table.ChildRelations["FK_EmployeeState_EmployeeAdherence"] == null)) {
                    return new EmployeeAdherenceRow[0];
                }
                else {
                    return ((EmployeeAdherenceRow[])(base.GetChildRows(this.Table.ChildRelations["FK_EmployeeState_EmployeeAdherence"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_EmployeeRow : global::System.Data.DataRow {
            
            private tblConfig_EmployeeDataTable tabletblConfig_Employee;
            
            public EmployeeStateRow GetStateRow() {
                return ((ApplicationData)Table.DataSet).EmployeeState.FindByPkey(Pkey);
            }
            
            public string GetSipAddress() {
                if (!this.IsSipAddressNull()) {
                    return this.SipAddress;
                }
                else {
                    return null;
                }
            }
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_EmployeeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Employee = ((tblConfig_EmployeeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Employee.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirstName {
                get {
                    return ((string)(this[this.tabletblConfig_Employee.FirstNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.FirstNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastName {
                get {
                    return ((string)(this[this.tabletblConfig_Employee.LastNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.LastNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MiddleName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.MiddleNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MiddleName\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.MiddleNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Suffix {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.SuffixColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Suffix\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.SuffixColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_Employee.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Active_Date {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Employee.Active_DateColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.Active_DateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Employee.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmailAddress {
                get {
                    return ((string)(this[this.tabletblConfig_Employee.EmailAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.EmailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScheduled {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.IsScheduledColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.IsScheduledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupervisor {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.IsSupervisorColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.IsSupervisorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SubscriberPlanID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Employee.SubscriberPlanIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubscriberPlanID\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.SubscriberPlanIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NickName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.NickNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NickName\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.NickNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SupervisorID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Employee.SupervisorIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SupervisorID\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.SupervisorIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActive {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.IsActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.IsActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Employee.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.CreatedByColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
