namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PbxConfig : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class UnlinkedAgentGroupMemberDataTable : global::System.Data.TypedTableBase<UnlinkedAgentGroupMemberRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentGroupDialableColumn {
                get {
                    return this.columnAgentGroupDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentGroupMediaServerIpColumn {
                get {
                    return this.columnAgentGroupMediaServerIp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentDialableColumn {
                get {
                    return this.columnAgentDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentMediaServerIpColumn {
                get {
                    return this.columnAgentMediaServerIp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SkillColumn {
                get {
                    return this.columnSkill;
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
            public UnlinkedAgentGroupMemberRow this[int index] {
                get {
                    return ((UnlinkedAgentGroupMemberRow)(this.Rows[index]));
                }
            }
            
            public event UnlinkedAgentGroupMemberRowChangeEventHandler UnlinkedAgentGroupMemberRowChanging;
            
            public event UnlinkedAgentGroupMemberRowChangeEventHandler UnlinkedAgentGroupMemberRowChanged;
            
            public event UnlinkedAgentGroupMemberRowChangeEventHandler UnlinkedAgentGroupMemberRowDeleting;
            
            public event UnlinkedAgentGroupMemberRowChangeEventHandler UnlinkedAgentGroupMemberRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddUnlinkedAgentGroupMemberRow(UnlinkedAgentGroupMemberRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public UnlinkedAgentGroupMemberRow AddUnlinkedAgentGroupMemberRow(string AgentGroupDialable, string AgentGroupMediaServerIp, string AgentDialable, string AgentMediaServerIp, int Skill) {
                UnlinkedAgentGroupMemberRow rowUnlinkedAgentGroupMemberRow = ((UnlinkedAgentGroupMemberRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        AgentGroupDialable,
                        AgentGroupMediaServerIp,
                        AgentDialable,
                        AgentMediaServerIp,
                        Skill};
                rowUnlinkedAgentGroupMemberRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowUnlinkedAgentGroupMemberRow);
                return rowUnlinkedAgentGroupMemberRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                UnlinkedAgentGroupMemberDataTable cln = ((UnlinkedAgentGroupMemberDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new UnlinkedAgentGroupMemberDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnAgentGroupDialable = base.Columns["AgentGroupDialable"];
                this.columnAgentGroupMediaServerIp = base.Columns["AgentGroupMediaServerIp"];
                this.columnAgentDialable = base.Columns["AgentDialable"];
                this.columnAgentMediaServerIp = base.Columns["AgentMediaServerIp"];
                this.columnSkill = base.Columns["Skill"];
                this.columnIsPresent = base.Columns["IsPresent"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnAgentGroupDialable = new global::System.Data.DataColumn("AgentGroupDialable", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentGroupDialable);
                this.columnAgentGroupMediaServerIp = new global::System.Data.DataColumn("AgentGroupMediaServerIp", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentGroupMediaServerIp);
                this.columnAgentDialable = new global::System.Data.DataColumn("AgentDialable", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentDialable);
                this.columnAgentMediaServerIp = new global::System.Data.DataColumn("AgentMediaServerIp", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentMediaServerIp);
                this.columnSkill = new global::System.Data.DataColumn("Skill", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSkill);
                this.columnIsPresent = new global::System.Data.DataColumn("IsPresent", typeof(bool), null, global::System.Data.MappingType.Element);
                this.columnIsPresent.DefaultValue = false;
                base.Columns.Add(this.columnIsPresent);
                this.columnAgentGroupDialable.AllowDBNull = false;
                this.columnAgentGroupMediaServerIp.AllowDBNull = false;
                this.columnAgentDialable.AllowDBNull = false;
                this.columnAgentMediaServerIp.AllowDBNull = false;
                this.columnSkill.AllowDBNull = false;
                this.columnSkill.DefaultValue = ((object)(0));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public UnlinkedAgentGroupMemberRow NewUnlinkedAgentGroupMemberRow() {
                return ((UnlinkedAgentGroupMemberRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new UnlinkedAgentGroupMemberRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(UnlinkedAgentGroupMemberRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.UnlinkedAgentGroupMemberRowChanged != null)) {
                    this.UnlinkedAgentGroupMemberRowChanged(this, new UnlinkedAgentGroupMemberRowChangeEvent(((UnlinkedAgentGroupMemberRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.UnlinkedAgentGroupMemberRowChanging != null)) {
                    this.UnlinkedAgentGroupMemberRowChanging(this, new UnlinkedAgentGroupMemberRowChangeEvent(((UnlinkedAgentGroupMemberRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.UnlinkedAgentGroupMemberRowDeleted != null)) {
                    this.UnlinkedAgentGroupMemberRowDeleted(this, new UnlinkedAgentGroupMemberRowChangeEvent(((UnlinkedAgentGroupMemberRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.UnlinkedAgentGroupMemberRowDeleting != null)) {
                    this.UnlinkedAgentGroupMemberRowDeleting(this, new UnlinkedAgentGroupMemberRowChangeEvent(((UnlinkedAgentGroupMemberRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveUnlinkedAgentGroupMemberRow(UnlinkedAgentGroupMemberRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                PbxConfig ds = new PbxConfig();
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
                attribute2.FixedValue = "UnlinkedAgentGroupMemberDataTable";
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
        public class UnlinkedAgentGroupMemberRow : global::System.Data.DataRow {

            private UnlinkedAgentGroupMemberDataTable tableUnlinkedAgentGroupMember;

            /// <summary>
            ///Finds the AgentMediaServer by AgentMediaServerIp.
            ///</summary>
            /// <returns>MediaServerRow</returns>
            public MediaServerRow AgentMediaServer {
                get {
                    return ((PbxConfig)(this.Table.DataSet)).MediaServer.FindByIpAddress(this.AgentMediaServerIp);
                }
            }

            /// <summary>
            ///Finds the AgentGroupMediaServer by AgentGroupMediaServerIp.
            ///</summary>
            /// <returns>MediaServerRow</returns>
            public MediaServerRow AgentGroupMediaServer {
                get {
                    return ((PbxConfig)(this.Table.DataSet)).MediaServer.FindByIpAddress(this.AgentGroupMediaServerIp);
                }
            }

            /// <summary>
            ///Returns the first AgentGroup that has the same AgentGroupMediaServer and AgentGroupDialable 
            ///</summary>
            /// <returns>AgentGroupRow</returns>
            public AgentGroupRow FindAgentGroup() {
                return ((PbxConfig)(this.Table.DataSet)).AgentGroup.FindBy(this);
            }

            /// <summary>
            ///Returns the first Agent that has the same AgentMediaServer and AgentDialable 
            ///</summary>
            /// <returns>AgentRow</returns>
            public AgentRow FindAgent() {
                return ((PbxConfig)(this.Table.DataSet)).Agent.FindBy(this);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UnlinkedAgentGroupMemberRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUnlinkedAgentGroupMember = ((UnlinkedAgentGroupMemberDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AgentGroupDialable {
                get {
                    return ((string)(this[this.tableUnlinkedAgentGroupMember.AgentGroupDialableColumn]));
                }
                set {
                    this[this.tableUnlinkedAgentGroupMember.AgentGroupDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AgentGroupMediaServerIp {
                get {
                    return ((string)(this[this.tableUnlinkedAgentGroupMember.AgentGroupMediaServerIpColumn]));
                }
                set {
                    this[this.tableUnlinkedAgentGroupMember.AgentGroupMediaServerIpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AgentDialable {
                get {
                    return ((string)(this[this.tableUnlinkedAgentGroupMember.AgentDialableColumn]));
                }
                set {
                    this[this.tableUnlinkedAgentGroupMember.AgentDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AgentMediaServerIp {
                get {
                    return ((string)(this[this.tableUnlinkedAgentGroupMember.AgentMediaServerIpColumn]));
                }
                set {
                    this[this.tableUnlinkedAgentGroupMember.AgentMediaServerIpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Skill {
                get {
                    return ((int)(this[this.tableUnlinkedAgentGroupMember.SkillColumn]));
                }
                set {
                    this[this.tableUnlinkedAgentGroupMember.SkillColumn] = value;
                }
            }

            public bool IsPresent {
                get { return (bool)this["IsPresent"]; }
                set { this["IsPresent"] = value; }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UnlinkedQueueMemberRow : global::System.Data.DataRow {

            private UnlinkedQueueMemberDataTable tableUnlinkedQueueMember;

            /// <summary>
            ///Finds the QueueMediaServer by QueueMediaServerIp.
            ///</summary>
            /// <returns>MediaServerRow</returns>
            public MediaServerRow QueueMediaServer {
                get {
                    return ((PbxConfig)(this.Table.DataSet)).MediaServer.FindByIpAddress(this.QueueMediaServerIp);
                }
            }

            /// <summary>
            ///Finds the AgentGroupMediaServer by AgentGroupMediaServerIp.
            ///</summary>
            /// <returns>MediaServerRow</returns>
            public MediaServerRow AgentGroupMediaServer {
                get {
                    return ((PbxConfig)(this.Table.DataSet)).MediaServer.FindByIpAddress(this.AgentGroupMediaServerIp);
                }
            }

            /// <summary>
            ///Returns the first AgentGroup that has the same AgentGroupMediaServer and AgentGroupDialable 
            ///</summary>
            /// <returns>AgentGroupRow</returns>
            public AgentGroupRow FindAgentGroup() {
                return ((PbxConfig)(this.Table.DataSet)).AgentGroup.FindBy(this);
            }

            /// <summary>
            ///Returns the first Queue that has the same QueueMediaServer and QueueDialable 
            ///</summary>
            /// <returns>QueueRow</returns>
            public QueueRow FindQueue() {
                return ((PbxConfig)(this.Table.DataSet)).Queue.FindBy(this);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UnlinkedQueueMemberRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUnlinkedQueueMember = ((UnlinkedQueueMemberDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QueueDialable {
                get {
                    return ((string)(this[this.tableUnlinkedQueueMember.QueueDialableColumn]));
                }
                set {
                    this[this.tableUnlinkedQueueMember.QueueDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QueueMediaServerIp {
                get {
                    return ((string)(this[this.tableUnlinkedQueueMember.QueueMediaServerIpColumn]));
                }
                set {
                    this[this.tableUnlinkedQueueMember.QueueMediaServerIpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AgentGroupDialable {
                get {
                    return ((string)(this[this.tableUnlinkedQueueMember.AgentGroupDialableColumn]));
                }
                set {
                    this[this.tableUnlinkedQueueMember.AgentGroupDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AgentGroupMediaServerIp {
                get {
                    return ((string)(this[this.tableUnlinkedQueueMember.AgentGroupMediaServerIpColumn]));
                }
                set {
                    this[this.tableUnlinkedQueueMember.AgentGroupMediaServerIpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AnswerByPosition {
                get {
                    return ((int)(this[this.tableUnlinkedQueueMember.AnswerByPositionColumn]));
                }
                set {
                    this[this.tableUnlinkedQueueMember.AnswerByPositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.TimeSpan OverflowTime {
                get {
                    return ((global::System.TimeSpan)(this[this.tableUnlinkedQueueMember.OverflowTimeColumn]));
                }
                set {
                    this[this.tableUnlinkedQueueMember.OverflowTimeColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UnlinkedHuntGroupMemberRow : global::System.Data.DataRow {

            private UnlinkedHuntGroupMemberDataTable tableUnlinkedHuntGroupMember;

            /// <summary>
            ///Finds the HuntGroupMediaServer by HuntGroupMediaServerIp.
            ///</summary>
            /// <returns>MediaServerRow</returns>
            public MediaServerRow HuntGroupMediaServer {
                get {
                    return ((PbxConfig)(this.Table.DataSet)).MediaServer.FindByIpAddress(this.HuntGroupMediaServerIp);
                }
            }

            /// <summary>
            ///Finds the ExtensionMediaServer by ExtensionMediaServerIp.
            ///</summary>
            /// <returns>MediaServerRow</returns>
            public MediaServerRow ExtensionMediaServer {
                get {
                    return ((PbxConfig)(this.Table.DataSet)).MediaServer.FindByIpAddress(this.ExtensionMediaServerIp);
                }
            }

            /// <summary>
            ///Returns the first Extension that has the same ExtensionMediaServer and ExtensionDialable 
            ///</summary>
            /// <returns>ExtensionRow</returns>
            public ExtensionRow FindExtension() {
                return ((PbxConfig)(this.Table.DataSet)).Extension.FindBy(this);
            }

            /// <summary>
            ///Returns the first HuntGroup that has the same HuntGroupMediaServer and HuntGroupDialable 
            ///</summary>
            /// <returns>HuntGroupRow</returns>
            public HuntGroupRow FindHuntGroup() {
                return ((PbxConfig)(this.Table.DataSet)).HuntGroup.FindBy(this);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UnlinkedHuntGroupMemberRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUnlinkedHuntGroupMember = ((UnlinkedHuntGroupMemberDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HuntGroupDialable {
                get {
                    return ((string)(this[this.tableUnlinkedHuntGroupMember.HuntGroupDialableColumn]));
                }
                set {
                    this[this.tableUnlinkedHuntGroupMember.HuntGroupDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HuntGroupMediaServerIp {
                get {
                    return ((string)(this[this.tableUnlinkedHuntGroupMember.HuntGroupMediaServerIpColumn]));
                }
                set {
                    this[this.tableUnlinkedHuntGroupMember.HuntGroupMediaServerIpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExtensionDialable {
                get {
                    return ((string)(this[this.tableUnlinkedHuntGroupMember.ExtensionDialableColumn]));
                }
                set {
                    this[this.tableUnlinkedHuntGroupMember.ExtensionDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExtensionMediaServerIp {
                get {
                    return ((string)(this[this.tableUnlinkedHuntGroupMember.ExtensionMediaServerIpColumn]));
                }
                set {
                    this[this.tableUnlinkedHuntGroupMember.ExtensionMediaServerIpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    return ((int)(this[this.tableUnlinkedHuntGroupMember.PriorityColumn]));
                }
                set {
                    this[this.tableUnlinkedHuntGroupMember.PriorityColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UnlinkedTrunkGroupMemberRow : global::System.Data.DataRow {

            private UnlinkedTrunkGroupMemberDataTable tableUnlinkedTrunkGroupMember;

            /// <summary>
            ///Returns the first TrunkGroup that has the same TrunkGroupMediaServer and TrunkGroupDialable 
            ///</summary>
            /// <returns>TrunkGroupRow</returns>
            public TrunkGroupRow FindTrunkGroup() {
                return ((PbxConfig)(this.Table.DataSet)).TrunkGroup.FindBy(this);
            }

            /// <summary>
            ///Returns the first Trunk that has the same TrunkMediaServer and TrunkDialable 
            ///</summary>
            /// <returns>TrunkRow</returns>
            public TrunkRow FindTrunk() {
                return ((PbxConfig)(this.Table.DataSet)).Trunk.FindBy(this);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UnlinkedTrunkGroupMemberRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUnlinkedTrunkGroupMember = ((UnlinkedTrunkGroupMemberDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrunkGroupDialable {
                get {
                    return ((string)(this[this.tableUnlinkedTrunkGroupMember.TrunkGroupDialableColumn]));
                }
                set {
                    this[this.tableUnlinkedTrunkGroupMember.TrunkGroupDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrunkDialable {
                get {
                    return ((string)(this[this.tableUnlinkedTrunkGroupMember.TrunkDialableColumn]));
                }
                set {
                    this[this.tableUnlinkedTrunkGroupMember.TrunkDialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FkMediaServer {
                get {
                    return ((global::System.Guid)(this[this.tableUnlinkedTrunkGroupMember.FkMediaServerColumn]));
                }
                set {
                    this[this.tableUnlinkedTrunkGroupMember.FkMediaServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MediaServerRow MediaServerRow {
                get {
                    return ((MediaServerRow)(this.GetParentRow(this.Table.ParentRelations["MediaServer_Id_Fk_UnlinkedTrunkGroupMembers_FkMediaServer"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["MediaServer_Id_Fk_UnlinkedTrunkGroupMembers_FkMediaServer"]);
                }
            }
        }
    }
}

#pragma warning restore 1591
