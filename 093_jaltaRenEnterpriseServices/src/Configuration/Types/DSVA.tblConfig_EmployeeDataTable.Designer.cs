namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSVA")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class DSVA : global::System.Data.DataSet
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_Agent()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_AgentGroup()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_AgentGroupMembers()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_Attributes_Mitai_Queue()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_Employee()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_Queue()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_QueueAgentGroupMembers()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblEnterprise_ClusterName()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblEnterprise_Computer()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblEnterpriseConfig_Enterprise()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblEnterpriseConfig_Node()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_3300ICPMiTAI()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_ICP3300()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_SX2000ACD()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_SX2000MiTAI()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblEnterpriseConfig_Site()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_Extension()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_ExtensionGroup()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_ExtensionGroupMembers()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_Trunk()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_TrunkGroup()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_TrunkGroupMembers()
        {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializetblConfig_EmployeeExtensionMembers()
        {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e)
        {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove))
            {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs)
        {
            DSVA ds = new DSVA();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class tblConfig_EmployeeDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnFirstName;
            
            private global::System.Data.DataColumn columnLastName;
            
            private global::System.Data.DataColumn columnMiddleName;
            
            private global::System.Data.DataColumn columnSuffix;
            
            private global::System.Data.DataColumn columnReporting;
            
            private global::System.Data.DataColumn columnisRealTime;
            
            private global::System.Data.DataColumn columnActive_Date;
            
            private global::System.Data.DataColumn columnAuto_Programmed;
            
            private global::System.Data.DataColumn columnLast_Modified;
            
            private global::System.Data.DataColumn columnEmailAddress;
            
            private global::System.Data.DataColumn columnIsScheduled;
            
            private global::System.Data.DataColumn columnIsSupervisor;
            
            private global::System.Data.DataColumn columnSubscriberPlanID;
            
            private global::System.Data.DataColumn columnNickName;

            private global::System.Data.DataColumn columnIsResiliant;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_EmployeeDataTable() {
                this.TableName = "tblConfig_Employee";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal tblConfig_EmployeeDataTable(global::System.Data.DataTable table) {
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
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected tblConfig_EmployeeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FirstNameColumn {
                get {
                    return this.columnFirstName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn LastNameColumn {
                get {
                    return this.columnLastName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn MiddleNameColumn {
                get {
                    return this.columnMiddleName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn SuffixColumn {
                get {
                    return this.columnSuffix;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ReportingColumn {
                get {
                    return this.columnReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn isRealTimeColumn {
                get {
                    return this.columnisRealTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Active_DateColumn {
                get {
                    return this.columnActive_Date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Auto_ProgrammedColumn {
                get {
                    return this.columnAuto_Programmed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Last_ModifiedColumn {
                get {
                    return this.columnLast_Modified;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn EmailAddressColumn {
                get {
                    return this.columnEmailAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IsScheduledColumn {
                get {
                    return this.columnIsScheduled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IsSupervisorColumn {
                get {
                    return this.columnIsSupervisor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn SubscriberPlanIDColumn {
                get {
                    return this.columnSubscriberPlanID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn NickNameColumn {
                get {
                    return this.columnNickName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IsResiliantColumn {
                get {
                    return this.columnIsResiliant;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_EmployeeRow this[int index] {
                get {
                    return ((tblConfig_EmployeeRow)(this.Rows[index]));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event tblConfig_EmployeeRowChangeEventHandler tblConfig_EmployeeRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event tblConfig_EmployeeRowChangeEventHandler tblConfig_EmployeeRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event tblConfig_EmployeeRowChangeEventHandler tblConfig_EmployeeRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event tblConfig_EmployeeRowChangeEventHandler tblConfig_EmployeeRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddtblConfig_EmployeeRow(tblConfig_EmployeeRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_EmployeeRow AddtblConfig_EmployeeRow(System.Guid Pkey, string FirstName, string LastName, string MiddleName, string Suffix, string Reporting, bool isRealTime, System.DateTime Active_Date, bool Auto_Programmed, System.DateTime Last_Modified, string EmailAddress, bool IsScheduled, bool IsSupervisor, System.Guid SubscriberPlanID, string NickName, bool IsResiliant) {
                tblConfig_EmployeeRow rowtblConfig_EmployeeRow = ((tblConfig_EmployeeRow)(this.NewRow()));
                rowtblConfig_EmployeeRow.ItemArray = new object[] {
                        Pkey,
                        FirstName,
                        LastName,
                        MiddleName,
                        Suffix,
                        Reporting,
                        isRealTime,
                        Active_Date,
                        Auto_Programmed,
                        Last_Modified,
                        EmailAddress,
                        IsScheduled,
                        IsSupervisor,
                        SubscriberPlanID,
                        NickName,
                        IsResiliant};
                this.Rows.Add(rowtblConfig_EmployeeRow);
                return rowtblConfig_EmployeeRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_EmployeeRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_EmployeeRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_EmployeeDataTable cln = ((tblConfig_EmployeeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_EmployeeDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnFirstName = base.Columns["FirstName"];
                this.columnLastName = base.Columns["LastName"];
                this.columnMiddleName = base.Columns["MiddleName"];
                this.columnSuffix = base.Columns["Suffix"];
                this.columnReporting = base.Columns["Reporting"];
                this.columnisRealTime = base.Columns["isRealTime"];
                this.columnActive_Date = base.Columns["Active_Date"];
                this.columnAuto_Programmed = base.Columns["Auto_Programmed"];
                this.columnLast_Modified = base.Columns["Last_Modified"];
                this.columnEmailAddress = base.Columns["EmailAddress"];
                this.columnIsScheduled = base.Columns["IsScheduled"];
                this.columnIsSupervisor = base.Columns["IsSupervisor"];
                this.columnSubscriberPlanID = base.Columns["SubscriberPlanID"];
                this.columnNickName = base.Columns["NickName"];
                this.columnIsResiliant = base.Columns["IsResiliant"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnFirstName = new global::System.Data.DataColumn("FirstName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFirstName);
                this.columnLastName = new global::System.Data.DataColumn("LastName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastName);
                this.columnMiddleName = new global::System.Data.DataColumn("MiddleName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMiddleName);
                this.columnSuffix = new global::System.Data.DataColumn("Suffix", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuffix);
                this.columnReporting = new global::System.Data.DataColumn("Reporting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReporting);
                this.columnisRealTime = new global::System.Data.DataColumn("isRealTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisRealTime);
                this.columnActive_Date = new global::System.Data.DataColumn("Active_Date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActive_Date);
                this.columnAuto_Programmed = new global::System.Data.DataColumn("Auto_Programmed", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuto_Programmed);
                this.columnLast_Modified = new global::System.Data.DataColumn("Last_Modified", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast_Modified);
                this.columnEmailAddress = new global::System.Data.DataColumn("EmailAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmailAddress);
                this.columnIsScheduled = new global::System.Data.DataColumn("IsScheduled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsScheduled);
                this.columnIsSupervisor = new global::System.Data.DataColumn("IsSupervisor", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSupervisor);
                this.columnSubscriberPlanID = new global::System.Data.DataColumn("SubscriberPlanID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubscriberPlanID);
                this.columnNickName = new global::System.Data.DataColumn("NickName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNickName);
                this.columnIsResiliant = new global::System.Data.DataColumn("IsResiliant", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsResiliant);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_Employee_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnFirstName.AllowDBNull = false;
                this.columnFirstName.DefaultValue = ((object)(""));
                this.columnLastName.AllowDBNull = false;
                this.columnLastName.DefaultValue = ((object)(""));
                this.columnReporting.AllowDBNull = false;
                this.columnReporting.DefaultValue = ((object)(""));
                this.columnisRealTime.AllowDBNull = false;
                this.columnActive_Date.AllowDBNull = false;
                this.columnAuto_Programmed.AllowDBNull = false;
                this.columnAuto_Programmed.DefaultValue = ((object)(false));
                this.columnLast_Modified.AllowDBNull = false;
                this.columnEmailAddress.AllowDBNull = false;
                this.columnEmailAddress.DefaultValue = ((object)("\'\'"));
                this.columnIsScheduled.AllowDBNull = false;
                this.columnIsScheduled.DefaultValue = ((object)(false));
                this.columnIsSupervisor.AllowDBNull = false;
                this.columnIsSupervisor.DefaultValue = ((object)(false));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_EmployeeRow NewtblConfig_EmployeeRow() {
                return ((tblConfig_EmployeeRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblConfig_EmployeeRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_EmployeeRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_EmployeeRowChanged != null)) {
                    this.tblConfig_EmployeeRowChanged(this, new tblConfig_EmployeeRowChangeEvent(((tblConfig_EmployeeRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_EmployeeRowChanging != null)) {
                    this.tblConfig_EmployeeRowChanging(this, new tblConfig_EmployeeRowChangeEvent(((tblConfig_EmployeeRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_EmployeeRowDeleted != null)) {
                    this.tblConfig_EmployeeRowDeleted(this, new tblConfig_EmployeeRowChangeEvent(((tblConfig_EmployeeRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_EmployeeRowDeleting != null)) {
                    this.tblConfig_EmployeeRowDeleting(this, new tblConfig_EmployeeRowChangeEvent(((tblConfig_EmployeeRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemovetblConfig_EmployeeRow(tblConfig_EmployeeRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSVA ds = new DSVA();
                xs.Add(ds.GetSchemaSerializable());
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
                attribute2.FixedValue = "tblConfig_EmployeeDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_AgentRow : global::System.Data.DataRow {
            
            private tblConfig_AgentDataTable tabletblConfig_Agent;
            public bool IsFKNodeNull() {
                return false;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal tblConfig_AgentRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Agent = ((tblConfig_AgentDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Agent.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKMasterAgent {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Agent.FKMasterAgentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKMasterAgent\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.FKMasterAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string FirstName {
                get {
                    return ((string)(this[this.tabletblConfig_Agent.FirstNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.FirstNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string LastName {
                get {
                    return ((string)(this[this.tabletblConfig_Agent.LastNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.LastNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Agent.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_Agent.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_Agent.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKEmployee {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Agent.FKEmployeeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKEmployee\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Agent.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Agent.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKFailOver {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Agent.FKFailOverColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.FKFailOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool ExistsOnPBX {
                get {
                    return ((bool)(this[this.tabletblConfig_Agent.ExistsOnPBXColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.ExistsOnPBXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string LastModifiedIdentity {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Agent.LastModifiedIdentityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModifiedIdentity\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.LastModifiedIdentityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool isActive {
                get {
                    return ((bool)(this[this.tabletblConfig_Agent.isActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.isActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AgentRow tblConfig_AgentRowParent {
                get {
                    return ((tblConfig_AgentRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"]);
                }
            }
        }
    }
}

#pragma warning restore 1591
