// The typed DataSet dsDevices (no piece of it survived): the devices a quick-configuration import reads from the PBX's
// forms, with the columns the form readers write and CDBCommit sends to the database.
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration {
    using System;
    using System.Data;

    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("dsDevices")]
    public partial class dsDevices : DataSet {
        public partial class ExtensionDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<ExtensionRow> {
            public ExtensionDataTable() : base("Extension", "Pkey", typeof(System.Guid), "FKDeviceType", typeof(int), "CommitStatus", typeof(int), "Dialable", typeof(string), "Name", typeof(string), "Reporting", typeof(string), "FKMediaServer", typeof(System.Guid)) { }
            internal ExtensionDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKDeviceTypeColumn => Columns["FKDeviceType"];
            public DataColumn CommitStatusColumn => Columns["CommitStatus"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public ExtensionRow NewExtensionRow() => (ExtensionRow)NewRow();
            public void AddExtensionRow(ExtensionRow row) => Rows.Add(row);
            public void RemoveExtensionRow(ExtensionRow row) => Rows.Remove(row);
            public ExtensionRow FindByPkey(System.Guid Pkey) => (ExtensionRow)Rows.Find(Pkey);
        }
        public partial class ExtensionRow : DataRow {
            private ExtensionDataTable tableExtension;
            internal ExtensionRow(DataRowBuilder rb) : base(rb) { this.tableExtension = (ExtensionDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tableExtension.PkeyColumn]; set => this[this.tableExtension.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tableExtension.PkeyColumn);
            public void SetPkeyNull() => this[this.tableExtension.PkeyColumn] = Convert.DBNull;
            public int FKDeviceType { get => (int)this[this.tableExtension.FKDeviceTypeColumn]; set => this[this.tableExtension.FKDeviceTypeColumn] = value; }
            public bool IsFKDeviceTypeNull() => this.IsNull(this.tableExtension.FKDeviceTypeColumn);
            public void SetFKDeviceTypeNull() => this[this.tableExtension.FKDeviceTypeColumn] = Convert.DBNull;
            public int CommitStatus { get => (int)this[this.tableExtension.CommitStatusColumn]; set => this[this.tableExtension.CommitStatusColumn] = value; }
            public bool IsCommitStatusNull() => this.IsNull(this.tableExtension.CommitStatusColumn);
            public void SetCommitStatusNull() => this[this.tableExtension.CommitStatusColumn] = Convert.DBNull;
            public string Dialable { get => (string)this[this.tableExtension.DialableColumn]; set => this[this.tableExtension.DialableColumn] = value; }
            public bool IsDialableNull() => this.IsNull(this.tableExtension.DialableColumn);
            public void SetDialableNull() => this[this.tableExtension.DialableColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tableExtension.NameColumn]; set => this[this.tableExtension.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tableExtension.NameColumn);
            public void SetNameNull() => this[this.tableExtension.NameColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tableExtension.ReportingColumn]; set => this[this.tableExtension.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tableExtension.ReportingColumn);
            public void SetReportingNull() => this[this.tableExtension.ReportingColumn] = Convert.DBNull;
            public System.Guid FKMediaServer { get => (System.Guid)this[this.tableExtension.FKMediaServerColumn]; set => this[this.tableExtension.FKMediaServerColumn] = value; }
            public bool IsFKMediaServerNull() => this.IsNull(this.tableExtension.FKMediaServerColumn);
            public void SetFKMediaServerNull() => this[this.tableExtension.FKMediaServerColumn] = Convert.DBNull;
        }
        public partial class TrunkDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<TrunkRow> {
            public TrunkDataTable() : base("Trunk", "Pkey", typeof(System.Guid), "FKDeviceType", typeof(int), "CommitStatus", typeof(int), "Dialable", typeof(string), "Name", typeof(string), "FKMediaServer", typeof(System.Guid)) { }
            internal TrunkDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKDeviceTypeColumn => Columns["FKDeviceType"];
            public DataColumn CommitStatusColumn => Columns["CommitStatus"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public TrunkRow NewTrunkRow() => (TrunkRow)NewRow();
            public void AddTrunkRow(TrunkRow row) => Rows.Add(row);
            public void RemoveTrunkRow(TrunkRow row) => Rows.Remove(row);
            public TrunkRow FindByPkey(System.Guid Pkey) => (TrunkRow)Rows.Find(Pkey);
        }
        public partial class TrunkRow : DataRow {
            private TrunkDataTable tableTrunk;
            internal TrunkRow(DataRowBuilder rb) : base(rb) { this.tableTrunk = (TrunkDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tableTrunk.PkeyColumn]; set => this[this.tableTrunk.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tableTrunk.PkeyColumn);
            public void SetPkeyNull() => this[this.tableTrunk.PkeyColumn] = Convert.DBNull;
            public int FKDeviceType { get => (int)this[this.tableTrunk.FKDeviceTypeColumn]; set => this[this.tableTrunk.FKDeviceTypeColumn] = value; }
            public bool IsFKDeviceTypeNull() => this.IsNull(this.tableTrunk.FKDeviceTypeColumn);
            public void SetFKDeviceTypeNull() => this[this.tableTrunk.FKDeviceTypeColumn] = Convert.DBNull;
            public int CommitStatus { get => (int)this[this.tableTrunk.CommitStatusColumn]; set => this[this.tableTrunk.CommitStatusColumn] = value; }
            public bool IsCommitStatusNull() => this.IsNull(this.tableTrunk.CommitStatusColumn);
            public void SetCommitStatusNull() => this[this.tableTrunk.CommitStatusColumn] = Convert.DBNull;
            public string Dialable { get => (string)this[this.tableTrunk.DialableColumn]; set => this[this.tableTrunk.DialableColumn] = value; }
            public bool IsDialableNull() => this.IsNull(this.tableTrunk.DialableColumn);
            public void SetDialableNull() => this[this.tableTrunk.DialableColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tableTrunk.NameColumn]; set => this[this.tableTrunk.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tableTrunk.NameColumn);
            public void SetNameNull() => this[this.tableTrunk.NameColumn] = Convert.DBNull;
            public System.Guid FKMediaServer { get => (System.Guid)this[this.tableTrunk.FKMediaServerColumn]; set => this[this.tableTrunk.FKMediaServerColumn] = value; }
            public bool IsFKMediaServerNull() => this.IsNull(this.tableTrunk.FKMediaServerColumn);
            public void SetFKMediaServerNull() => this[this.tableTrunk.FKMediaServerColumn] = Convert.DBNull;
        }
        public partial class TrunkGroupDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<TrunkGroupRow> {
            public TrunkGroupDataTable() : base("TrunkGroup", "Pkey", typeof(System.Guid), "FKDeviceType", typeof(int), "CommitStatus", typeof(int), "Dialable", typeof(string), "Name", typeof(string), "FKMediaServer", typeof(System.Guid)) { }
            internal TrunkGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKDeviceTypeColumn => Columns["FKDeviceType"];
            public DataColumn CommitStatusColumn => Columns["CommitStatus"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public TrunkGroupRow NewTrunkGroupRow() => (TrunkGroupRow)NewRow();
            public void AddTrunkGroupRow(TrunkGroupRow row) => Rows.Add(row);
            public void RemoveTrunkGroupRow(TrunkGroupRow row) => Rows.Remove(row);
            public TrunkGroupRow FindByPkey(System.Guid Pkey) => (TrunkGroupRow)Rows.Find(Pkey);
        }
        public partial class TrunkGroupRow : DataRow {
            private TrunkGroupDataTable tableTrunkGroup;
            internal TrunkGroupRow(DataRowBuilder rb) : base(rb) { this.tableTrunkGroup = (TrunkGroupDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tableTrunkGroup.PkeyColumn]; set => this[this.tableTrunkGroup.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tableTrunkGroup.PkeyColumn);
            public void SetPkeyNull() => this[this.tableTrunkGroup.PkeyColumn] = Convert.DBNull;
            public int FKDeviceType { get => (int)this[this.tableTrunkGroup.FKDeviceTypeColumn]; set => this[this.tableTrunkGroup.FKDeviceTypeColumn] = value; }
            public bool IsFKDeviceTypeNull() => this.IsNull(this.tableTrunkGroup.FKDeviceTypeColumn);
            public void SetFKDeviceTypeNull() => this[this.tableTrunkGroup.FKDeviceTypeColumn] = Convert.DBNull;
            public int CommitStatus { get => (int)this[this.tableTrunkGroup.CommitStatusColumn]; set => this[this.tableTrunkGroup.CommitStatusColumn] = value; }
            public bool IsCommitStatusNull() => this.IsNull(this.tableTrunkGroup.CommitStatusColumn);
            public void SetCommitStatusNull() => this[this.tableTrunkGroup.CommitStatusColumn] = Convert.DBNull;
            public string Dialable { get => (string)this[this.tableTrunkGroup.DialableColumn]; set => this[this.tableTrunkGroup.DialableColumn] = value; }
            public bool IsDialableNull() => this.IsNull(this.tableTrunkGroup.DialableColumn);
            public void SetDialableNull() => this[this.tableTrunkGroup.DialableColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tableTrunkGroup.NameColumn]; set => this[this.tableTrunkGroup.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tableTrunkGroup.NameColumn);
            public void SetNameNull() => this[this.tableTrunkGroup.NameColumn] = Convert.DBNull;
            public System.Guid FKMediaServer { get => (System.Guid)this[this.tableTrunkGroup.FKMediaServerColumn]; set => this[this.tableTrunkGroup.FKMediaServerColumn] = value; }
            public bool IsFKMediaServerNull() => this.IsNull(this.tableTrunkGroup.FKMediaServerColumn);
            public void SetFKMediaServerNull() => this[this.tableTrunkGroup.FKMediaServerColumn] = Convert.DBNull;
        }
        public partial class TrunkGroupMembersDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<TrunkGroupMembersRow> {
            public TrunkGroupMembersDataTable() : base("TrunkGroupMembers", "FKTrunk", typeof(System.Guid), "FKGroup", typeof(System.Guid)) { }
            internal TrunkGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKTrunkColumn => Columns["FKTrunk"];
            public DataColumn FKGroupColumn => Columns["FKGroup"];
            public TrunkGroupMembersRow NewTrunkGroupMembersRow() => (TrunkGroupMembersRow)NewRow();
            public void AddTrunkGroupMembersRow(TrunkGroupMembersRow row) => Rows.Add(row);
            public void RemoveTrunkGroupMembersRow(TrunkGroupMembersRow row) => Rows.Remove(row);
        }
        public partial class TrunkGroupMembersRow : DataRow {
            private TrunkGroupMembersDataTable tableTrunkGroupMembers;
            internal TrunkGroupMembersRow(DataRowBuilder rb) : base(rb) { this.tableTrunkGroupMembers = (TrunkGroupMembersDataTable)this.Table; }
            public System.Guid FKTrunk { get => (System.Guid)this[this.tableTrunkGroupMembers.FKTrunkColumn]; set => this[this.tableTrunkGroupMembers.FKTrunkColumn] = value; }
            public bool IsFKTrunkNull() => this.IsNull(this.tableTrunkGroupMembers.FKTrunkColumn);
            public void SetFKTrunkNull() => this[this.tableTrunkGroupMembers.FKTrunkColumn] = Convert.DBNull;
            public System.Guid FKGroup { get => (System.Guid)this[this.tableTrunkGroupMembers.FKGroupColumn]; set => this[this.tableTrunkGroupMembers.FKGroupColumn] = value; }
            public bool IsFKGroupNull() => this.IsNull(this.tableTrunkGroupMembers.FKGroupColumn);
            public void SetFKGroupNull() => this[this.tableTrunkGroupMembers.FKGroupColumn] = Convert.DBNull;
        }
        public partial class QueueDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<QueueRow> {
            public QueueDataTable() : base("Queue", "Pkey", typeof(System.Guid), "FKDeviceType", typeof(int), "CommitStatus", typeof(int), "Dialable", typeof(string), "Name", typeof(string), "Reporting", typeof(string), "FKMediaServer", typeof(System.Guid)) { }
            internal QueueDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKDeviceTypeColumn => Columns["FKDeviceType"];
            public DataColumn CommitStatusColumn => Columns["CommitStatus"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public QueueRow NewQueueRow() => (QueueRow)NewRow();
            public void AddQueueRow(QueueRow row) => Rows.Add(row);
            public void RemoveQueueRow(QueueRow row) => Rows.Remove(row);
            public QueueRow FindByPkey(System.Guid Pkey) => (QueueRow)Rows.Find(Pkey);
        }
        public partial class QueueRow : DataRow {
            private QueueDataTable tableQueue;
            internal QueueRow(DataRowBuilder rb) : base(rb) { this.tableQueue = (QueueDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tableQueue.PkeyColumn]; set => this[this.tableQueue.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tableQueue.PkeyColumn);
            public void SetPkeyNull() => this[this.tableQueue.PkeyColumn] = Convert.DBNull;
            public int FKDeviceType { get => (int)this[this.tableQueue.FKDeviceTypeColumn]; set => this[this.tableQueue.FKDeviceTypeColumn] = value; }
            public bool IsFKDeviceTypeNull() => this.IsNull(this.tableQueue.FKDeviceTypeColumn);
            public void SetFKDeviceTypeNull() => this[this.tableQueue.FKDeviceTypeColumn] = Convert.DBNull;
            public int CommitStatus { get => (int)this[this.tableQueue.CommitStatusColumn]; set => this[this.tableQueue.CommitStatusColumn] = value; }
            public bool IsCommitStatusNull() => this.IsNull(this.tableQueue.CommitStatusColumn);
            public void SetCommitStatusNull() => this[this.tableQueue.CommitStatusColumn] = Convert.DBNull;
            public string Dialable { get => (string)this[this.tableQueue.DialableColumn]; set => this[this.tableQueue.DialableColumn] = value; }
            public bool IsDialableNull() => this.IsNull(this.tableQueue.DialableColumn);
            public void SetDialableNull() => this[this.tableQueue.DialableColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tableQueue.NameColumn]; set => this[this.tableQueue.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tableQueue.NameColumn);
            public void SetNameNull() => this[this.tableQueue.NameColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tableQueue.ReportingColumn]; set => this[this.tableQueue.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tableQueue.ReportingColumn);
            public void SetReportingNull() => this[this.tableQueue.ReportingColumn] = Convert.DBNull;
            public System.Guid FKMediaServer { get => (System.Guid)this[this.tableQueue.FKMediaServerColumn]; set => this[this.tableQueue.FKMediaServerColumn] = value; }
            public bool IsFKMediaServerNull() => this.IsNull(this.tableQueue.FKMediaServerColumn);
            public void SetFKMediaServerNull() => this[this.tableQueue.FKMediaServerColumn] = Convert.DBNull;
        }
        public partial class QueueAgrpMembersDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<QueueAgrpMembersRow> {
            public QueueAgrpMembersDataTable() : base("QueueAgrpMembers", "FKQueue", typeof(System.Guid), "FKAgentGroup", typeof(System.Guid), "AnsBy", typeof(int)) { }
            internal QueueAgrpMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn FKAgentGroupColumn => Columns["FKAgentGroup"];
            public DataColumn AnsByColumn => Columns["AnsBy"];
            public QueueAgrpMembersRow NewQueueAgrpMembersRow() => (QueueAgrpMembersRow)NewRow();
            public void AddQueueAgrpMembersRow(QueueAgrpMembersRow row) => Rows.Add(row);
            public void RemoveQueueAgrpMembersRow(QueueAgrpMembersRow row) => Rows.Remove(row);
        }
        public partial class QueueAgrpMembersRow : DataRow {
            private QueueAgrpMembersDataTable tableQueueAgrpMembers;
            internal QueueAgrpMembersRow(DataRowBuilder rb) : base(rb) { this.tableQueueAgrpMembers = (QueueAgrpMembersDataTable)this.Table; }
            public System.Guid FKQueue { get => (System.Guid)this[this.tableQueueAgrpMembers.FKQueueColumn]; set => this[this.tableQueueAgrpMembers.FKQueueColumn] = value; }
            public bool IsFKQueueNull() => this.IsNull(this.tableQueueAgrpMembers.FKQueueColumn);
            public void SetFKQueueNull() => this[this.tableQueueAgrpMembers.FKQueueColumn] = Convert.DBNull;
            public System.Guid FKAgentGroup { get => (System.Guid)this[this.tableQueueAgrpMembers.FKAgentGroupColumn]; set => this[this.tableQueueAgrpMembers.FKAgentGroupColumn] = value; }
            public bool IsFKAgentGroupNull() => this.IsNull(this.tableQueueAgrpMembers.FKAgentGroupColumn);
            public void SetFKAgentGroupNull() => this[this.tableQueueAgrpMembers.FKAgentGroupColumn] = Convert.DBNull;
            public int AnsBy { get => (int)this[this.tableQueueAgrpMembers.AnsByColumn]; set => this[this.tableQueueAgrpMembers.AnsByColumn] = value; }
            public bool IsAnsByNull() => this.IsNull(this.tableQueueAgrpMembers.AnsByColumn);
            public void SetAnsByNull() => this[this.tableQueueAgrpMembers.AnsByColumn] = Convert.DBNull;
        }
        public partial class AgentDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<AgentRow> {
            public AgentDataTable() : base("Agent", "Pkey", typeof(System.Guid), "FKDeviceType", typeof(int), "CommitStatus", typeof(int), "FirstName", typeof(string), "LastName", typeof(string), "Dialable", typeof(string), "FKMediaServer", typeof(System.Guid)) { }
            internal AgentDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKDeviceTypeColumn => Columns["FKDeviceType"];
            public DataColumn CommitStatusColumn => Columns["CommitStatus"];
            public DataColumn FirstNameColumn => Columns["FirstName"];
            public DataColumn LastNameColumn => Columns["LastName"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public AgentRow NewAgentRow() => (AgentRow)NewRow();
            public void AddAgentRow(AgentRow row) => Rows.Add(row);
            public void RemoveAgentRow(AgentRow row) => Rows.Remove(row);
            public AgentRow FindByPkey(System.Guid Pkey) => (AgentRow)Rows.Find(Pkey);
        }
        public partial class AgentRow : DataRow {
            private AgentDataTable tableAgent;
            internal AgentRow(DataRowBuilder rb) : base(rb) { this.tableAgent = (AgentDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tableAgent.PkeyColumn]; set => this[this.tableAgent.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tableAgent.PkeyColumn);
            public void SetPkeyNull() => this[this.tableAgent.PkeyColumn] = Convert.DBNull;
            public int FKDeviceType { get => (int)this[this.tableAgent.FKDeviceTypeColumn]; set => this[this.tableAgent.FKDeviceTypeColumn] = value; }
            public bool IsFKDeviceTypeNull() => this.IsNull(this.tableAgent.FKDeviceTypeColumn);
            public void SetFKDeviceTypeNull() => this[this.tableAgent.FKDeviceTypeColumn] = Convert.DBNull;
            public int CommitStatus { get => (int)this[this.tableAgent.CommitStatusColumn]; set => this[this.tableAgent.CommitStatusColumn] = value; }
            public bool IsCommitStatusNull() => this.IsNull(this.tableAgent.CommitStatusColumn);
            public void SetCommitStatusNull() => this[this.tableAgent.CommitStatusColumn] = Convert.DBNull;
            public string FirstName { get => (string)this[this.tableAgent.FirstNameColumn]; set => this[this.tableAgent.FirstNameColumn] = value; }
            public bool IsFirstNameNull() => this.IsNull(this.tableAgent.FirstNameColumn);
            public void SetFirstNameNull() => this[this.tableAgent.FirstNameColumn] = Convert.DBNull;
            public string LastName { get => (string)this[this.tableAgent.LastNameColumn]; set => this[this.tableAgent.LastNameColumn] = value; }
            public bool IsLastNameNull() => this.IsNull(this.tableAgent.LastNameColumn);
            public void SetLastNameNull() => this[this.tableAgent.LastNameColumn] = Convert.DBNull;
            public string Dialable { get => (string)this[this.tableAgent.DialableColumn]; set => this[this.tableAgent.DialableColumn] = value; }
            public bool IsDialableNull() => this.IsNull(this.tableAgent.DialableColumn);
            public void SetDialableNull() => this[this.tableAgent.DialableColumn] = Convert.DBNull;
            public System.Guid FKMediaServer { get => (System.Guid)this[this.tableAgent.FKMediaServerColumn]; set => this[this.tableAgent.FKMediaServerColumn] = value; }
            public bool IsFKMediaServerNull() => this.IsNull(this.tableAgent.FKMediaServerColumn);
            public void SetFKMediaServerNull() => this[this.tableAgent.FKMediaServerColumn] = Convert.DBNull;
        }
        public partial class AgentGroupDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<AgentGroupRow> {
            public AgentGroupDataTable() : base("AgentGroup", "Pkey", typeof(System.Guid), "FKDeviceType", typeof(int), "CommitStatus", typeof(int), "Name", typeof(string), "Reporting", typeof(string), "Dialable", typeof(string), "FKMediaServer", typeof(System.Guid)) { }
            internal AgentGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKDeviceTypeColumn => Columns["FKDeviceType"];
            public DataColumn CommitStatusColumn => Columns["CommitStatus"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public AgentGroupRow NewAgentGroupRow() => (AgentGroupRow)NewRow();
            public void AddAgentGroupRow(AgentGroupRow row) => Rows.Add(row);
            public void RemoveAgentGroupRow(AgentGroupRow row) => Rows.Remove(row);
            public AgentGroupRow FindByPkey(System.Guid Pkey) => (AgentGroupRow)Rows.Find(Pkey);
        }
        public partial class AgentGroupRow : DataRow {
            private AgentGroupDataTable tableAgentGroup;
            internal AgentGroupRow(DataRowBuilder rb) : base(rb) { this.tableAgentGroup = (AgentGroupDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tableAgentGroup.PkeyColumn]; set => this[this.tableAgentGroup.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tableAgentGroup.PkeyColumn);
            public void SetPkeyNull() => this[this.tableAgentGroup.PkeyColumn] = Convert.DBNull;
            public int FKDeviceType { get => (int)this[this.tableAgentGroup.FKDeviceTypeColumn]; set => this[this.tableAgentGroup.FKDeviceTypeColumn] = value; }
            public bool IsFKDeviceTypeNull() => this.IsNull(this.tableAgentGroup.FKDeviceTypeColumn);
            public void SetFKDeviceTypeNull() => this[this.tableAgentGroup.FKDeviceTypeColumn] = Convert.DBNull;
            public int CommitStatus { get => (int)this[this.tableAgentGroup.CommitStatusColumn]; set => this[this.tableAgentGroup.CommitStatusColumn] = value; }
            public bool IsCommitStatusNull() => this.IsNull(this.tableAgentGroup.CommitStatusColumn);
            public void SetCommitStatusNull() => this[this.tableAgentGroup.CommitStatusColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tableAgentGroup.NameColumn]; set => this[this.tableAgentGroup.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tableAgentGroup.NameColumn);
            public void SetNameNull() => this[this.tableAgentGroup.NameColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tableAgentGroup.ReportingColumn]; set => this[this.tableAgentGroup.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tableAgentGroup.ReportingColumn);
            public void SetReportingNull() => this[this.tableAgentGroup.ReportingColumn] = Convert.DBNull;
            public string Dialable { get => (string)this[this.tableAgentGroup.DialableColumn]; set => this[this.tableAgentGroup.DialableColumn] = value; }
            public bool IsDialableNull() => this.IsNull(this.tableAgentGroup.DialableColumn);
            public void SetDialableNull() => this[this.tableAgentGroup.DialableColumn] = Convert.DBNull;
            public System.Guid FKMediaServer { get => (System.Guid)this[this.tableAgentGroup.FKMediaServerColumn]; set => this[this.tableAgentGroup.FKMediaServerColumn] = value; }
            public bool IsFKMediaServerNull() => this.IsNull(this.tableAgentGroup.FKMediaServerColumn);
            public void SetFKMediaServerNull() => this[this.tableAgentGroup.FKMediaServerColumn] = Convert.DBNull;
        }
        public partial class AgentGroupMembersDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<AgentGroupMembersRow> {
            public AgentGroupMembersDataTable() : base("AgentGroupMembers", "FKAgent", typeof(System.Guid), "FKAgentGroup", typeof(System.Guid)) { }
            internal AgentGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            public DataColumn FKAgentGroupColumn => Columns["FKAgentGroup"];
            public AgentGroupMembersRow NewAgentGroupMembersRow() => (AgentGroupMembersRow)NewRow();
            public void AddAgentGroupMembersRow(AgentGroupMembersRow row) => Rows.Add(row);
            public void RemoveAgentGroupMembersRow(AgentGroupMembersRow row) => Rows.Remove(row);
        }
        public partial class AgentGroupMembersRow : DataRow {
            private AgentGroupMembersDataTable tableAgentGroupMembers;
            internal AgentGroupMembersRow(DataRowBuilder rb) : base(rb) { this.tableAgentGroupMembers = (AgentGroupMembersDataTable)this.Table; }
            public System.Guid FKAgent { get => (System.Guid)this[this.tableAgentGroupMembers.FKAgentColumn]; set => this[this.tableAgentGroupMembers.FKAgentColumn] = value; }
            public bool IsFKAgentNull() => this.IsNull(this.tableAgentGroupMembers.FKAgentColumn);
            public void SetFKAgentNull() => this[this.tableAgentGroupMembers.FKAgentColumn] = Convert.DBNull;
            public System.Guid FKAgentGroup { get => (System.Guid)this[this.tableAgentGroupMembers.FKAgentGroupColumn]; set => this[this.tableAgentGroupMembers.FKAgentGroupColumn] = value; }
            public bool IsFKAgentGroupNull() => this.IsNull(this.tableAgentGroupMembers.FKAgentGroupColumn);
            public void SetFKAgentGroupNull() => this[this.tableAgentGroupMembers.FKAgentGroupColumn] = Convert.DBNull;
        }
        public partial class TelDirDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<TelDirRow> {
            public TelDirDataTable() : base("TelDir", "Name", typeof(string), "Dialable", typeof(string), "MediaServer", typeof(string)) { }
            internal TelDirDataTable(DataTable table) : base(table) { }
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn MediaServerColumn => Columns["MediaServer"];
            public TelDirRow NewTelDirRow() => (TelDirRow)NewRow();
            public void AddTelDirRow(TelDirRow row) => Rows.Add(row);
            public void RemoveTelDirRow(TelDirRow row) => Rows.Remove(row);
        }
        public partial class TelDirRow : DataRow {
            private TelDirDataTable tableTelDir;
            internal TelDirRow(DataRowBuilder rb) : base(rb) { this.tableTelDir = (TelDirDataTable)this.Table; }
            public string Name { get => (string)this[this.tableTelDir.NameColumn]; set => this[this.tableTelDir.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tableTelDir.NameColumn);
            public void SetNameNull() => this[this.tableTelDir.NameColumn] = Convert.DBNull;
            public string Dialable { get => (string)this[this.tableTelDir.DialableColumn]; set => this[this.tableTelDir.DialableColumn] = value; }
            public bool IsDialableNull() => this.IsNull(this.tableTelDir.DialableColumn);
            public void SetDialableNull() => this[this.tableTelDir.DialableColumn] = Convert.DBNull;
            public string MediaServer { get => (string)this[this.tableTelDir.MediaServerColumn]; set => this[this.tableTelDir.MediaServerColumn] = value; }
            public bool IsMediaServerNull() => this.IsNull(this.tableTelDir.MediaServerColumn);
            public void SetMediaServerNull() => this[this.tableTelDir.MediaServerColumn] = Convert.DBNull;
        }
        public partial class LookupCommitStatusDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<LookupCommitStatusRow> {
            public LookupCommitStatusDataTable() : base("LookupCommitStatus", "Pkey", typeof(int)) { }
            internal LookupCommitStatusDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public LookupCommitStatusRow NewLookupCommitStatusRow() => (LookupCommitStatusRow)NewRow();
            public void AddLookupCommitStatusRow(LookupCommitStatusRow row) => Rows.Add(row);
            public void RemoveLookupCommitStatusRow(LookupCommitStatusRow row) => Rows.Remove(row);
            public LookupCommitStatusRow FindByPkey(int Pkey) => (LookupCommitStatusRow)Rows.Find(Pkey);
        }
        public partial class LookupCommitStatusRow : DataRow {
            private LookupCommitStatusDataTable tableLookupCommitStatus;
            internal LookupCommitStatusRow(DataRowBuilder rb) : base(rb) { this.tableLookupCommitStatus = (LookupCommitStatusDataTable)this.Table; }
            public int Pkey { get => (int)this[this.tableLookupCommitStatus.PkeyColumn]; set => this[this.tableLookupCommitStatus.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tableLookupCommitStatus.PkeyColumn);
            public void SetPkeyNull() => this[this.tableLookupCommitStatus.PkeyColumn] = Convert.DBNull;
        }
        public partial class DevicesDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<DevicesRow> {
            public DevicesDataTable() : base("Devices", "Pkey", typeof(int), "Name", typeof(string)) { }
            internal DevicesDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DevicesRow NewDevicesRow() => (DevicesRow)NewRow();
            public void AddDevicesRow(DevicesRow row) => Rows.Add(row);
        }
        public partial class DevicesRow : DataRow {
            private DevicesDataTable tableDevices;
            internal DevicesRow(DataRowBuilder rb) : base(rb) { this.tableDevices = (DevicesDataTable)this.Table; }
            public int PKey { get => (int)this[this.tableDevices.PKeyColumn]; set => this[this.tableDevices.PKeyColumn] = value; }
            public string Name { get => (string)this[this.tableDevices.NameColumn]; set => this[this.tableDevices.NameColumn] = value; }
        }
        private ExtensionDataTable tableExtension;
        public ExtensionDataTable Extension => this.tableExtension;
        private TrunkDataTable tableTrunk;
        public TrunkDataTable Trunk => this.tableTrunk;
        private TrunkGroupDataTable tableTrunkGroup;
        public TrunkGroupDataTable TrunkGroup => this.tableTrunkGroup;
        private TrunkGroupMembersDataTable tableTrunkGroupMembers;
        public TrunkGroupMembersDataTable TrunkGroupMembers => this.tableTrunkGroupMembers;
        private QueueDataTable tableQueue;
        public QueueDataTable Queue => this.tableQueue;
        private QueueAgrpMembersDataTable tableQueueAgrpMembers;
        public QueueAgrpMembersDataTable QueueAgrpMembers => this.tableQueueAgrpMembers;
        private AgentDataTable tableAgent;
        public AgentDataTable Agent => this.tableAgent;
        private AgentGroupDataTable tableAgentGroup;
        public AgentGroupDataTable AgentGroup => this.tableAgentGroup;
        private AgentGroupMembersDataTable tableAgentGroupMembers;
        public AgentGroupMembersDataTable AgentGroupMembers => this.tableAgentGroupMembers;
        private TelDirDataTable tableTelDir;
        public TelDirDataTable TelDir => this.tableTelDir;
        private LookupCommitStatusDataTable tableLookupCommitStatus;
        public LookupCommitStatusDataTable LookupCommitStatus => this.tableLookupCommitStatus;
        private DevicesDataTable tableDevices;
        public DevicesDataTable Devices => this.tableDevices;
        private void InitClass() {
            this.DataSetName = "dsDevices"; this.Namespace = "http://tempuri.org/dsDevices.xsd"; this.EnforceConstraints = false;
            base.Tables.Add(this.tableExtension = new ExtensionDataTable());
            base.Tables.Add(this.tableTrunk = new TrunkDataTable());
            base.Tables.Add(this.tableTrunkGroup = new TrunkGroupDataTable());
            base.Tables.Add(this.tableTrunkGroupMembers = new TrunkGroupMembersDataTable());
            base.Tables.Add(this.tableQueue = new QueueDataTable());
            base.Tables.Add(this.tableQueueAgrpMembers = new QueueAgrpMembersDataTable());
            base.Tables.Add(this.tableAgent = new AgentDataTable());
            base.Tables.Add(this.tableAgentGroup = new AgentGroupDataTable());
            base.Tables.Add(this.tableAgentGroupMembers = new AgentGroupMembersDataTable());
            base.Tables.Add(this.tableTelDir = new TelDirDataTable());
            base.Tables.Add(this.tableLookupCommitStatus = new LookupCommitStatusDataTable());
            base.Tables.Add(this.tableDevices = new DevicesDataTable());
        }
        internal void InitVars() {
            this.tableExtension = (ExtensionDataTable)base.Tables["Extension"];
            this.tableTrunk = (TrunkDataTable)base.Tables["Trunk"];
            this.tableTrunkGroup = (TrunkGroupDataTable)base.Tables["TrunkGroup"];
            this.tableTrunkGroupMembers = (TrunkGroupMembersDataTable)base.Tables["TrunkGroupMembers"];
            this.tableQueue = (QueueDataTable)base.Tables["Queue"];
            this.tableQueueAgrpMembers = (QueueAgrpMembersDataTable)base.Tables["QueueAgrpMembers"];
            this.tableAgent = (AgentDataTable)base.Tables["Agent"];
            this.tableAgentGroup = (AgentGroupDataTable)base.Tables["AgentGroup"];
            this.tableAgentGroupMembers = (AgentGroupMembersDataTable)base.Tables["AgentGroupMembers"];
            this.tableTelDir = (TelDirDataTable)base.Tables["TelDir"];
            this.tableLookupCommitStatus = (LookupCommitStatusDataTable)base.Tables["LookupCommitStatus"];
            this.tableDevices = (DevicesDataTable)base.Tables["Devices"];
        }
        public dsDevices() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
