// The typed DataSet of a queue's or queue group's ACD setup as the CCS client reads it (queues,
// queue groups, agent groups, agents and their employees, and the membership tables between them),
// filled by RemoteDataAccessManager's LoadQueue(Group)ACDConfigurationData: the tables, keys and
// relations its callers use. Columns the procedures return beyond these are added by Load.
namespace jaltaRen.CCS.Data
{
    using System;
    using System.Data;

    public partial class ACDConfigurationData : DataSet {
        public ACDConfigurationData() {
            this.DataSetName = "ACDConfigurationData";
            this.Tables.Add(new tblQueueDataTable());
            this.Tables.Add(new tblQueueGroupDataTable());
            this.Tables.Add(new tblQueueGroupMembersDataTable());
            this.Tables.Add(new tblAgentGroupDataTable());
            this.Tables.Add(new tblQueueAgentGroupMembersDataTable());
            this.Tables.Add(new tblEmployeeDataTable());
            this.Tables.Add(new tblAgentDataTable());
            this.Tables.Add(new tblAgentGroupMembersDataTable());
            this.Relations.Add(new DataRelation("tblQueueGroup_tblQueueGroupMembers", this.Tables["tblQueueGroup"].Columns["Pkey"], this.Tables["tblQueueGroupMembers"].Columns["FKQueueGroup"], false));
            this.Relations.Add(new DataRelation("tblQueue_tblQueueGroupMembers", this.Tables["tblQueue"].Columns["Pkey"], this.Tables["tblQueueGroupMembers"].Columns["FKQueue"], false));
            this.Relations.Add(new DataRelation("tblQueue_tblQueueAgentGroupMembers", this.Tables["tblQueue"].Columns["Pkey"], this.Tables["tblQueueAgentGroupMembers"].Columns["FKQueue"], false));
            this.Relations.Add(new DataRelation("tblAgentGroup_tblQueueAgentGroupMembers", this.Tables["tblAgentGroup"].Columns["Pkey"], this.Tables["tblQueueAgentGroupMembers"].Columns["FKAgentGroup"], false));
            this.Relations.Add(new DataRelation("tblAgentGroup_tblAgentGroupMembers", this.Tables["tblAgentGroup"].Columns["Pkey"], this.Tables["tblAgentGroupMembers"].Columns["FKAgentGroup"], false));
            this.Relations.Add(new DataRelation("tblAgent_tblAgentGroupMembers", this.Tables["tblAgent"].Columns["Pkey"], this.Tables["tblAgentGroupMembers"].Columns["FKAgent"], false));
            this.Relations.Add(new DataRelation("tblEmployee_tblAgent", this.Tables["tblEmployee"].Columns["Pkey"], this.Tables["tblAgent"].Columns["FKEmployee"], false));
        }
        public tblQueueDataTable tblQueue => (tblQueueDataTable)this.Tables["tblQueue"];
        public tblQueueGroupDataTable tblQueueGroup => (tblQueueGroupDataTable)this.Tables["tblQueueGroup"];
        public tblQueueGroupMembersDataTable tblQueueGroupMembers => (tblQueueGroupMembersDataTable)this.Tables["tblQueueGroupMembers"];
        public tblAgentGroupDataTable tblAgentGroup => (tblAgentGroupDataTable)this.Tables["tblAgentGroup"];
        public tblQueueAgentGroupMembersDataTable tblQueueAgentGroupMembers => (tblQueueAgentGroupMembersDataTable)this.Tables["tblQueueAgentGroupMembers"];
        public tblEmployeeDataTable tblEmployee => (tblEmployeeDataTable)this.Tables["tblEmployee"];
        public tblAgentDataTable tblAgent => (tblAgentDataTable)this.Tables["tblAgent"];
        public tblAgentGroupMembersDataTable tblAgentGroupMembers => (tblAgentGroupMembersDataTable)this.Tables["tblAgentGroupMembers"];
        public partial class tblQueueDataTable : CCSDataTable<tblQueueRow> {
            public tblQueueDataTable() : base("tblQueue", "Pkey", "Pkey", typeof(Guid), "Name", typeof(string)) { }
            public tblQueueRow FindByPkey(Guid Pkey) => (tblQueueRow)this.Rows.Find(new object[] { Pkey });
        }
        public partial class tblQueueRow : DataRow {
            internal tblQueueRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public tblQueueAgentGroupMembersRow[] GettblQueueAgentGroupMembersRows() => Array.ConvertAll(this.GetChildRows("tblQueue_tblQueueAgentGroupMembers"), r => (tblQueueAgentGroupMembersRow)r);
        }
        public partial class tblQueueGroupDataTable : CCSDataTable<tblQueueGroupRow> {
            public tblQueueGroupDataTable() : base("tblQueueGroup", "Pkey", "Pkey", typeof(Guid), "Name", typeof(string)) { }
            public tblQueueGroupRow FindByPkey(Guid Pkey) => (tblQueueGroupRow)this.Rows.Find(new object[] { Pkey });
        }
        public partial class tblQueueGroupRow : DataRow {
            internal tblQueueGroupRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public tblQueueGroupMembersRow[] GettblQueueGroupMembersRows() => Array.ConvertAll(this.GetChildRows("tblQueueGroup_tblQueueGroupMembers"), r => (tblQueueGroupMembersRow)r);
        }
        public partial class tblQueueGroupMembersDataTable : CCSDataTable<tblQueueGroupMembersRow> {
            public tblQueueGroupMembersDataTable() : base("tblQueueGroupMembers", "FKQueueGroup FKQueue", "FKQueueGroup", typeof(Guid), "FKQueue", typeof(Guid)) { }
            public tblQueueGroupMembersRow FindByFKQueueGroupFKQueue(Guid FKQueueGroup, Guid FKQueue) => (tblQueueGroupMembersRow)this.Rows.Find(new object[] { FKQueueGroup, FKQueue });
        }
        public partial class tblQueueGroupMembersRow : DataRow {
            internal tblQueueGroupMembersRow(DataRowBuilder rb) : base(rb) { }
            public Guid FKQueueGroup { get => (Guid)this["FKQueueGroup"]; set => this["FKQueueGroup"] = value; }
            public Guid FKQueue { get => (Guid)this["FKQueue"]; set => this["FKQueue"] = value; }
            public tblQueueRow tblQueueRow => (tblQueueRow)this.GetParentRow("tblQueue_tblQueueGroupMembers");
        }
        public partial class tblAgentGroupDataTable : CCSDataTable<tblAgentGroupRow> {
            public tblAgentGroupDataTable() : base("tblAgentGroup", "Pkey", "Pkey", typeof(Guid), "Name", typeof(string)) { }
            public tblAgentGroupRow FindByPkey(Guid Pkey) => (tblAgentGroupRow)this.Rows.Find(new object[] { Pkey });
        }
        public partial class tblAgentGroupRow : DataRow {
            internal tblAgentGroupRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public tblAgentGroupMembersRow[] GettblAgentGroupMembersRows() => Array.ConvertAll(this.GetChildRows("tblAgentGroup_tblAgentGroupMembers"), r => (tblAgentGroupMembersRow)r);
        }
        public partial class tblQueueAgentGroupMembersDataTable : CCSDataTable<tblQueueAgentGroupMembersRow> {
            public tblQueueAgentGroupMembersDataTable() : base("tblQueueAgentGroupMembers", "FKQueue FKAgentGroup", "FKQueue", typeof(Guid), "FKAgentGroup", typeof(Guid)) { }
            public tblQueueAgentGroupMembersRow FindByFKQueueFKAgentGroup(Guid FKQueue, Guid FKAgentGroup) => (tblQueueAgentGroupMembersRow)this.Rows.Find(new object[] { FKQueue, FKAgentGroup });
        }
        public partial class tblQueueAgentGroupMembersRow : DataRow {
            internal tblQueueAgentGroupMembersRow(DataRowBuilder rb) : base(rb) { }
            public Guid FKQueue { get => (Guid)this["FKQueue"]; set => this["FKQueue"] = value; }
            public Guid FKAgentGroup { get => (Guid)this["FKAgentGroup"]; set => this["FKAgentGroup"] = value; }
            public tblAgentGroupRow tblConfig_AgentGroupRow => (tblAgentGroupRow)this.GetParentRow("tblAgentGroup_tblQueueAgentGroupMembers");
        }
        public partial class tblEmployeeDataTable : CCSDataTable<tblEmployeeRow> {
            public tblEmployeeDataTable() : base("tblEmployee", "Pkey", "Pkey", typeof(Guid), "FullName", typeof(string)) { }
            public tblEmployeeRow FindByPkey(Guid Pkey) => (tblEmployeeRow)this.Rows.Find(new object[] { Pkey });
        }
        public partial class tblEmployeeRow : DataRow {
            internal tblEmployeeRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public string FullName { get => (string)this["FullName"]; set => this["FullName"] = value; }
        }
        public partial class tblAgentDataTable : CCSDataTable<tblAgentRow> {
            public tblAgentDataTable() : base("tblAgent", "Pkey", "Pkey", typeof(Guid), "FKEmployee", typeof(Guid)) { }
            public tblAgentRow FindByPkey(Guid Pkey) => (tblAgentRow)this.Rows.Find(new object[] { Pkey });
        }
        public partial class tblAgentRow : DataRow {
            internal tblAgentRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public Guid FKEmployee { get => (Guid)this["FKEmployee"]; set => this["FKEmployee"] = value; }
            public tblEmployeeRow tblEmployeeRow => (tblEmployeeRow)this.GetParentRow("tblEmployee_tblAgent");
        }
        public partial class tblAgentGroupMembersDataTable : CCSDataTable<tblAgentGroupMembersRow> {
            public tblAgentGroupMembersDataTable() : base("tblAgentGroupMembers", "FKAgentGroup FKAgent", "FKAgentGroup", typeof(Guid), "FKAgent", typeof(Guid)) { }
            public tblAgentGroupMembersRow FindByFKAgentGroupFKAgent(Guid FKAgentGroup, Guid FKAgent) => (tblAgentGroupMembersRow)this.Rows.Find(new object[] { FKAgentGroup, FKAgent });
        }
        public partial class tblAgentGroupMembersRow : DataRow {
            internal tblAgentGroupMembersRow(DataRowBuilder rb) : base(rb) { }
            public Guid FKAgentGroup { get => (Guid)this["FKAgentGroup"]; set => this["FKAgentGroup"] = value; }
            public Guid FKAgent { get => (Guid)this["FKAgent"]; set => this["FKAgent"] = value; }
            public tblAgentRow tblConfig_AgentRow => (tblAgentRow)this.GetParentRow("tblAgent_tblAgentGroupMembers");
        }
    }
}
