namespace jaltaRen.Application.Data.Configuration {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class EndpointConversationDataTable : global::System.Data.TypedTableBase<EndpointConversationRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EndpointConversationRow AddEndpointConversationRow(string ConversationId, string CollectedInfo, string FromAddress, string FromName, string Subject, string ToAddress, string ToName, System.DateTime TimeOfferedToSystem, int Direction, object SupplementalDetails, int TransferCount, System.Guid FKMediaServer) {
                EndpointConversationRow rowEndpointConversationRow = ((EndpointConversationRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ConversationId,
                        CollectedInfo,
                        FromAddress,
                        FromName,
                        Subject,
                        ToAddress,
                        ToName,
                        TimeOfferedToSystem,
                        Direction,
                        SupplementalDetails,
                        TransferCount,
                        FKMediaServer};
                rowEndpointConversationRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowEndpointConversationRow);
                return rowEndpointConversationRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EndpointConversationRow FindByConversationId(string ConversationId) {
                return ((EndpointConversationRow)(this.Rows.Find(new object[] {
                            ConversationId})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                EndpointConversationDataTable cln = ((EndpointConversationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EndpointConversationDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnConversationId = base.Columns["ConversationId"];
                this.columnCollectedInfo = base.Columns["CollectedInfo"];
                this.columnFromAddress = base.Columns["FromAddress"];
                this.columnFromName = base.Columns["FromName"];
                this.columnSubject = base.Columns["Subject"];
                this.columnToAddress = base.Columns["ToAddress"];
                this.columnToName = base.Columns["ToName"];
                this.columnTimeOfferedToSystem = base.Columns["TimeOfferedToSystem"];
                this.columnDirection = base.Columns["Direction"];
                this.columnSupplementalDetails = base.Columns["SupplementalDetails"];
                this.columnTransferCount = base.Columns["TransferCount"];
                this.columnFKMediaServer = base.Columns["FKMediaServer"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnConversationId = new global::System.Data.DataColumn("ConversationId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConversationId);
                this.columnCollectedInfo = new global::System.Data.DataColumn("CollectedInfo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCollectedInfo);
                this.columnFromAddress = new global::System.Data.DataColumn("FromAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFromAddress);
                this.columnFromName = new global::System.Data.DataColumn("FromName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFromName);
                this.columnSubject = new global::System.Data.DataColumn("Subject", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubject);
                this.columnToAddress = new global::System.Data.DataColumn("ToAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnToAddress);
                this.columnToName = new global::System.Data.DataColumn("ToName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnToName);
                this.columnTimeOfferedToSystem = new global::System.Data.DataColumn("TimeOfferedToSystem", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeOfferedToSystem);
                this.columnDirection = new global::System.Data.DataColumn("Direction", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDirection);
                this.columnSupplementalDetails = new global::System.Data.DataColumn("SupplementalDetails", typeof(object), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplementalDetails);
                this.columnTransferCount = new global::System.Data.DataColumn("TransferCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransferCount);
                this.columnFKMediaServer = new global::System.Data.DataColumn("FKMediaServer", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKMediaServer);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnConversationId}, true));
                this.columnConversationId.AllowDBNull = false;
                this.columnConversationId.Unique = true;
                this.columnConversationId.DefaultValue = ((object)(""));
                this.columnCollectedInfo.AllowDBNull = false;
                this.columnCollectedInfo.DefaultValue = ((object)(""));
                this.columnFromAddress.AllowDBNull = false;
                this.columnFromAddress.DefaultValue = ((object)(""));
                this.columnFromName.AllowDBNull = false;
                this.columnFromName.DefaultValue = ((object)(""));
                this.columnSubject.AllowDBNull = false;
                this.columnSubject.DefaultValue = ((object)(""));
                this.columnToAddress.AllowDBNull = false;
                this.columnToAddress.DefaultValue = ((object)(""));
                this.columnToName.AllowDBNull = false;
                this.columnToName.DefaultValue = ((object)(""));
                this.columnTimeOfferedToSystem.AllowDBNull = false;
                this.columnDirection.AllowDBNull = false;
                this.columnDirection.DefaultValue = ((object)(0));
                this.columnSupplementalDetails.AllowDBNull = false;
                this.columnTransferCount.AllowDBNull = false;
                this.columnTransferCount.DefaultValue = ((object)(0));
                this.columnFKMediaServer.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EndpointConversationRow NewEndpointConversationRow() {
                return ((EndpointConversationRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EndpointConversationRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(EndpointConversationRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.EndpointConversationRowChanged != null)) {
                    this.EndpointConversationRowChanged(this, new EndpointConversationRowChangeEvent(((EndpointConversationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.EndpointConversationRowChanging != null)) {
                    this.EndpointConversationRowChanging(this, new EndpointConversationRowChangeEvent(((EndpointConversationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.EndpointConversationRowDeleted != null)) {
                    this.EndpointConversationRowDeleted(this, new EndpointConversationRowChangeEvent(((EndpointConversationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.EndpointConversationRowDeleting != null)) {
                    this.EndpointConversationRowDeleting(this, new EndpointConversationRowChangeEvent(((EndpointConversationRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveEndpointConversationRow(EndpointConversationRow row) {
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
                attribute2.FixedValue = "EndpointConversationDataTable";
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
        public class tblConfig_AccountCodeRow : global::System.Data.DataRow {
            
            private tblConfig_AccountCodeDataTable tabletblConfig_AccountCode;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AccountCodeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AccountCode = ((tblConfig_AccountCodeDataTable)(this.Table));
            }
                        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AccountCode.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCode.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_AccountCode.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCode.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_AccountCode.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCode.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_AccountCode.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCode.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AccountCode.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCode.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmployee {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AccountCode.FKEmployeeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKEmployee\' in table \'tblConfig_AccountCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCode.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AccountCode.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCode.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AccountCode.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_AccountCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCode.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AccountCode.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCode.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AccountCode.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_AccountCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCode.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassificationCodeEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AccountCode.IsClassificationCodeEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCode.IsClassificationCodeEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AccountCode.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_AccountCode\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCode.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AccountCode.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_AccountCode\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCode.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CategoryPath {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AccountCode.CategoryPathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CategoryPath\' in table \'tblConfig_AccountCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCode.CategoryPathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AccountCode.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_AccountCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCode.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKEmployeeNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.FKEmployeeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKEmployeeNull() {
                this[this.tabletblConfig_AccountCode.FKEmployeeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AccountCode.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_AccountCode.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AccountCode.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AccountCode.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCategoryPathNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.CategoryPathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCategoryPathNull() {
                this[this.tabletblConfig_AccountCode.CategoryPathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_AccountCode.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AccountCodeGroupMembersRow[] GettblConfig_AccountCodeGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_AccountCodeGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_AccountCodeGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberAccountCodeMembersRow[] GettblConfig_CA_SubscriberAccountCodeMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberAccountCodeMembersRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberAccountCodeMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_AgentGroupRow : global::System.Data.DataRow {
            
            private tblConfig_AgentGroupDataTable tabletblConfig_AgentGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AgentGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AgentGroup = ((tblConfig_AgentGroupDataTable)(this.Table));
            }
                        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AgentGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_AgentGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Dialable {
                get {
                    return ((string)(this[this.tabletblConfig_AgentGroup.DialableColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.DialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AgentGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_AgentGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroup.FKNodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNode\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKFailOver {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroup.FKFailOverColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.FKFailOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RealTimeEventsEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.RealTimeEventsEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.RealTimeEventsEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnPBX {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.ExistsOnPBXColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ExistsOnPBXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastModifiedIdentity {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModifiedIdentity\' in table \'tblConfig_AgentGroup\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool GroupUsesSkills {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.GroupUsesSkillsColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.GroupUsesSkillsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.isActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.isActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRealTime {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.IsRealTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.IsRealTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AgentGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AgentGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AgentGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AgentGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ModifiedByColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
