// The typed DataSet DSIQ (no piece of it survived): the intelligent-queue tables the configuration service fills and
// updates by table name (GetIQData/UpdateIQData); their columns as 006's data adapters name them.
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;

    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("DSIQ")]
    public partial class DSIQ : DataSet {
        public partial class tblConfig_IQueueActionDataTable : DSYourSite.DSYourSiteTable<tblConfig_IQueueActionRow> {
            public tblConfig_IQueueActionDataTable() : base("tblConfig_IQueueAction", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "AutoProgrammed", typeof(bool), "FKMediaServerID", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueActionDataTable(DataTable table) : base(table) { }
            public tblConfig_IQueueActionRow NewtblConfig_IQueueActionRow() => (tblConfig_IQueueActionRow)NewRow();
            public void AddtblConfig_IQueueActionRow(tblConfig_IQueueActionRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueActionRow(tblConfig_IQueueActionRow row) => Rows.Remove(row);
            public tblConfig_IQueueActionRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueActionRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_IQueueActionRow : DataRow {
            private tblConfig_IQueueActionDataTable tabletblConfig_IQueueAction;
            internal tblConfig_IQueueActionRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_IQueueAction = (tblConfig_IQueueActionDataTable)this.Table; }
        }
        public partial class tblConfig_IQueueActionGroupDataTable : DSYourSite.DSYourSiteTable<tblConfig_IQueueActionGroupRow> {
            public tblConfig_IQueueActionGroupDataTable() : base("tblConfig_IQueueActionGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "AutoProgrammed", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueActionGroupDataTable(DataTable table) : base(table) { }
            public tblConfig_IQueueActionGroupRow NewtblConfig_IQueueActionGroupRow() => (tblConfig_IQueueActionGroupRow)NewRow();
            public void AddtblConfig_IQueueActionGroupRow(tblConfig_IQueueActionGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueActionGroupRow(tblConfig_IQueueActionGroupRow row) => Rows.Remove(row);
            public tblConfig_IQueueActionGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueActionGroupRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_IQueueActionGroupRow : DataRow {
            private tblConfig_IQueueActionGroupDataTable tabletblConfig_IQueueActionGroup;
            internal tblConfig_IQueueActionGroupRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_IQueueActionGroup = (tblConfig_IQueueActionGroupDataTable)this.Table; }
        }
        public partial class tblConfig_IQueueActionGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_IQueueActionGroupMembersRow> {
            public tblConfig_IQueueActionGroupMembersDataTable() : base("tblConfig_IQueueActionGroupMembers", "FKIQueueVoiceMenu", typeof(System.Guid), "FKIQueueVoiceMenuGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueActionGroupMembersDataTable(DataTable table) : base(table) { }
            public tblConfig_IQueueActionGroupMembersRow NewtblConfig_IQueueActionGroupMembersRow() => (tblConfig_IQueueActionGroupMembersRow)NewRow();
            public void AddtblConfig_IQueueActionGroupMembersRow(tblConfig_IQueueActionGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueActionGroupMembersRow(tblConfig_IQueueActionGroupMembersRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_IQueueActionGroupMembersRow : DataRow {
            private tblConfig_IQueueActionGroupMembersDataTable tabletblConfig_IQueueActionGroupMembers;
            internal tblConfig_IQueueActionGroupMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_IQueueActionGroupMembers = (tblConfig_IQueueActionGroupMembersDataTable)this.Table; }
        }
        public partial class tblConfig_IQueueExitReasonDataTable : DSYourSite.DSYourSiteTable<tblConfig_IQueueExitReasonRow> {
            public tblConfig_IQueueExitReasonDataTable() : base("tblConfig_IQueueExitReason", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "AutoProgrammed", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKNode", typeof(System.Guid)) { }
            internal tblConfig_IQueueExitReasonDataTable(DataTable table) : base(table) { }
            public tblConfig_IQueueExitReasonRow NewtblConfig_IQueueExitReasonRow() => (tblConfig_IQueueExitReasonRow)NewRow();
            public void AddtblConfig_IQueueExitReasonRow(tblConfig_IQueueExitReasonRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueExitReasonRow(tblConfig_IQueueExitReasonRow row) => Rows.Remove(row);
            public tblConfig_IQueueExitReasonRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueExitReasonRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_IQueueExitReasonRow : DataRow {
            private tblConfig_IQueueExitReasonDataTable tabletblConfig_IQueueExitReason;
            internal tblConfig_IQueueExitReasonRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_IQueueExitReason = (tblConfig_IQueueExitReasonDataTable)this.Table; }
        }
        public partial class tblConfig_IQueueVoiceCallbackQueueDataTable : DSYourSite.DSYourSiteTable<tblConfig_IQueueVoiceCallbackQueueRow> {
            public tblConfig_IQueueVoiceCallbackQueueDataTable() : base("tblConfig_IQueueVoiceCallbackQueue", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "AutoProgrammed", typeof(bool), "FKMediaServerID", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueVoiceCallbackQueueDataTable(DataTable table) : base(table) { }
            public tblConfig_IQueueVoiceCallbackQueueRow NewtblConfig_IQueueVoiceCallbackQueueRow() => (tblConfig_IQueueVoiceCallbackQueueRow)NewRow();
            public void AddtblConfig_IQueueVoiceCallbackQueueRow(tblConfig_IQueueVoiceCallbackQueueRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueVoiceCallbackQueueRow(tblConfig_IQueueVoiceCallbackQueueRow row) => Rows.Remove(row);
            public tblConfig_IQueueVoiceCallbackQueueRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueVoiceCallbackQueueRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_IQueueVoiceCallbackQueueRow : DataRow {
            private tblConfig_IQueueVoiceCallbackQueueDataTable tabletblConfig_IQueueVoiceCallbackQueue;
            internal tblConfig_IQueueVoiceCallbackQueueRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_IQueueVoiceCallbackQueue = (tblConfig_IQueueVoiceCallbackQueueDataTable)this.Table; }
        }
        public partial class tblConfig_IQueueVoiceCallbackQueueGroupDataTable : DSYourSite.DSYourSiteTable<tblConfig_IQueueVoiceCallbackQueueGroupRow> {
            public tblConfig_IQueueVoiceCallbackQueueGroupDataTable() : base("tblConfig_IQueueVoiceCallbackQueueGroup", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "Last_Modified", typeof(System.DateTime), "AutoProgrammer", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueVoiceCallbackQueueGroupDataTable(DataTable table) : base(table) { }
            public tblConfig_IQueueVoiceCallbackQueueGroupRow NewtblConfig_IQueueVoiceCallbackQueueGroupRow() => (tblConfig_IQueueVoiceCallbackQueueGroupRow)NewRow();
            public void AddtblConfig_IQueueVoiceCallbackQueueGroupRow(tblConfig_IQueueVoiceCallbackQueueGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueVoiceCallbackQueueGroupRow(tblConfig_IQueueVoiceCallbackQueueGroupRow row) => Rows.Remove(row);
            public tblConfig_IQueueVoiceCallbackQueueGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueVoiceCallbackQueueGroupRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_IQueueVoiceCallbackQueueGroupRow : DataRow {
            private tblConfig_IQueueVoiceCallbackQueueGroupDataTable tabletblConfig_IQueueVoiceCallbackQueueGroup;
            internal tblConfig_IQueueVoiceCallbackQueueGroupRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_IQueueVoiceCallbackQueueGroup = (tblConfig_IQueueVoiceCallbackQueueGroupDataTable)this.Table; }
        }
        public partial class tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_IQueueVoiceCallbackQueueGroupMembersRow> {
            public tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable() : base("tblConfig_IQueueVoiceCallbackQueueGroupMembers", "FKIQueueVoiceCallbackQueue", typeof(System.Guid), "FKIQueueVoiceCallbackQueueGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable(DataTable table) : base(table) { }
            public tblConfig_IQueueVoiceCallbackQueueGroupMembersRow NewtblConfig_IQueueVoiceCallbackQueueGroupMembersRow() => (tblConfig_IQueueVoiceCallbackQueueGroupMembersRow)NewRow();
            public void AddtblConfig_IQueueVoiceCallbackQueueGroupMembersRow(tblConfig_IQueueVoiceCallbackQueueGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueVoiceCallbackQueueGroupMembersRow(tblConfig_IQueueVoiceCallbackQueueGroupMembersRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_IQueueVoiceCallbackQueueGroupMembersRow : DataRow {
            private tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable tabletblConfig_IQueueVoiceCallbackQueueGroupMembers;
            internal tblConfig_IQueueVoiceCallbackQueueGroupMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers = (tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable)this.Table; }
        }
        public partial class tblConfig_IQueueWebCallbackQueueDataTable : DSYourSite.DSYourSiteTable<tblConfig_IQueueWebCallbackQueueRow> {
            public tblConfig_IQueueWebCallbackQueueDataTable() : base("tblConfig_IQueueWebCallbackQueue", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "AutoProgrammed", typeof(bool), "FKMediaServerID", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueWebCallbackQueueDataTable(DataTable table) : base(table) { }
            public tblConfig_IQueueWebCallbackQueueRow NewtblConfig_IQueueWebCallbackQueueRow() => (tblConfig_IQueueWebCallbackQueueRow)NewRow();
            public void AddtblConfig_IQueueWebCallbackQueueRow(tblConfig_IQueueWebCallbackQueueRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueWebCallbackQueueRow(tblConfig_IQueueWebCallbackQueueRow row) => Rows.Remove(row);
            public tblConfig_IQueueWebCallbackQueueRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueWebCallbackQueueRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_IQueueWebCallbackQueueRow : DataRow {
            private tblConfig_IQueueWebCallbackQueueDataTable tabletblConfig_IQueueWebCallbackQueue;
            internal tblConfig_IQueueWebCallbackQueueRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_IQueueWebCallbackQueue = (tblConfig_IQueueWebCallbackQueueDataTable)this.Table; }
        }
        public partial class tblConfig_IQueueWebCallbackQueueGroupDataTable : DSYourSite.DSYourSiteTable<tblConfig_IQueueWebCallbackQueueGroupRow> {
            public tblConfig_IQueueWebCallbackQueueGroupDataTable() : base("tblConfig_IQueueWebCallbackQueueGroup", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "AutoProgrammed", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblConfig_IQueueWebCallbackQueueGroupDataTable(DataTable table) : base(table) { }
            public tblConfig_IQueueWebCallbackQueueGroupRow NewtblConfig_IQueueWebCallbackQueueGroupRow() => (tblConfig_IQueueWebCallbackQueueGroupRow)NewRow();
            public void AddtblConfig_IQueueWebCallbackQueueGroupRow(tblConfig_IQueueWebCallbackQueueGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueWebCallbackQueueGroupRow(tblConfig_IQueueWebCallbackQueueGroupRow row) => Rows.Remove(row);
            public tblConfig_IQueueWebCallbackQueueGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueWebCallbackQueueGroupRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_IQueueWebCallbackQueueGroupRow : DataRow {
            private tblConfig_IQueueWebCallbackQueueGroupDataTable tabletblConfig_IQueueWebCallbackQueueGroup;
            internal tblConfig_IQueueWebCallbackQueueGroupRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_IQueueWebCallbackQueueGroup = (tblConfig_IQueueWebCallbackQueueGroupDataTable)this.Table; }
        }
        public partial class tblConfig_IQueueWebCallbackQueueGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_IQueueWebCallbackQueueGroupMembersRow> {
            public tblConfig_IQueueWebCallbackQueueGroupMembersDataTable() : base("tblConfig_IQueueWebCallbackQueueGroupMembers", "FKIQueueWebCallbackQueue", typeof(System.Guid), "FKIQueueWebCallbackQueueGroup", typeof(System.Guid), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueWebCallbackQueueGroupMembersDataTable(DataTable table) : base(table) { }
            public tblConfig_IQueueWebCallbackQueueGroupMembersRow NewtblConfig_IQueueWebCallbackQueueGroupMembersRow() => (tblConfig_IQueueWebCallbackQueueGroupMembersRow)NewRow();
            public void AddtblConfig_IQueueWebCallbackQueueGroupMembersRow(tblConfig_IQueueWebCallbackQueueGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueWebCallbackQueueGroupMembersRow(tblConfig_IQueueWebCallbackQueueGroupMembersRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_IQueueWebCallbackQueueGroupMembersRow : DataRow {
            private tblConfig_IQueueWebCallbackQueueGroupMembersDataTable tabletblConfig_IQueueWebCallbackQueueGroupMembers;
            internal tblConfig_IQueueWebCallbackQueueGroupMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_IQueueWebCallbackQueueGroupMembers = (tblConfig_IQueueWebCallbackQueueGroupMembersDataTable)this.Table; }
        }
        private tblConfig_IQueueActionDataTable tabletblConfig_IQueueAction;
        public tblConfig_IQueueActionDataTable tblConfig_IQueueAction => this.tabletblConfig_IQueueAction;
        private tblConfig_IQueueActionGroupDataTable tabletblConfig_IQueueActionGroup;
        public tblConfig_IQueueActionGroupDataTable tblConfig_IQueueActionGroup => this.tabletblConfig_IQueueActionGroup;
        private tblConfig_IQueueActionGroupMembersDataTable tabletblConfig_IQueueActionGroupMembers;
        public tblConfig_IQueueActionGroupMembersDataTable tblConfig_IQueueActionGroupMembers => this.tabletblConfig_IQueueActionGroupMembers;
        private tblConfig_IQueueExitReasonDataTable tabletblConfig_IQueueExitReason;
        public tblConfig_IQueueExitReasonDataTable tblConfig_IQueueExitReason => this.tabletblConfig_IQueueExitReason;
        private tblConfig_IQueueVoiceCallbackQueueDataTable tabletblConfig_IQueueVoiceCallbackQueue;
        public tblConfig_IQueueVoiceCallbackQueueDataTable tblConfig_IQueueVoiceCallbackQueue => this.tabletblConfig_IQueueVoiceCallbackQueue;
        private tblConfig_IQueueVoiceCallbackQueueGroupDataTable tabletblConfig_IQueueVoiceCallbackQueueGroup;
        public tblConfig_IQueueVoiceCallbackQueueGroupDataTable tblConfig_IQueueVoiceCallbackQueueGroup => this.tabletblConfig_IQueueVoiceCallbackQueueGroup;
        private tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable tabletblConfig_IQueueVoiceCallbackQueueGroupMembers;
        public tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable tblConfig_IQueueVoiceCallbackQueueGroupMembers => this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers;
        private tblConfig_IQueueWebCallbackQueueDataTable tabletblConfig_IQueueWebCallbackQueue;
        public tblConfig_IQueueWebCallbackQueueDataTable tblConfig_IQueueWebCallbackQueue => this.tabletblConfig_IQueueWebCallbackQueue;
        private tblConfig_IQueueWebCallbackQueueGroupDataTable tabletblConfig_IQueueWebCallbackQueueGroup;
        public tblConfig_IQueueWebCallbackQueueGroupDataTable tblConfig_IQueueWebCallbackQueueGroup => this.tabletblConfig_IQueueWebCallbackQueueGroup;
        private tblConfig_IQueueWebCallbackQueueGroupMembersDataTable tabletblConfig_IQueueWebCallbackQueueGroupMembers;
        public tblConfig_IQueueWebCallbackQueueGroupMembersDataTable tblConfig_IQueueWebCallbackQueueGroupMembers => this.tabletblConfig_IQueueWebCallbackQueueGroupMembers;
        private void InitClass() {
            this.DataSetName = "DSIQ"; this.Namespace = "http://tempuri.org/DSIQ.xsd"; this.EnforceConstraints = false;
            base.Tables.Add(this.tabletblConfig_IQueueAction = new tblConfig_IQueueActionDataTable());
            base.Tables.Add(this.tabletblConfig_IQueueActionGroup = new tblConfig_IQueueActionGroupDataTable());
            base.Tables.Add(this.tabletblConfig_IQueueActionGroupMembers = new tblConfig_IQueueActionGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_IQueueExitReason = new tblConfig_IQueueExitReasonDataTable());
            base.Tables.Add(this.tabletblConfig_IQueueVoiceCallbackQueue = new tblConfig_IQueueVoiceCallbackQueueDataTable());
            base.Tables.Add(this.tabletblConfig_IQueueVoiceCallbackQueueGroup = new tblConfig_IQueueVoiceCallbackQueueGroupDataTable());
            base.Tables.Add(this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers = new tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_IQueueWebCallbackQueue = new tblConfig_IQueueWebCallbackQueueDataTable());
            base.Tables.Add(this.tabletblConfig_IQueueWebCallbackQueueGroup = new tblConfig_IQueueWebCallbackQueueGroupDataTable());
            base.Tables.Add(this.tabletblConfig_IQueueWebCallbackQueueGroupMembers = new tblConfig_IQueueWebCallbackQueueGroupMembersDataTable());
        }
        internal void InitVars() {
            this.tabletblConfig_IQueueAction = (tblConfig_IQueueActionDataTable)base.Tables["tblConfig_IQueueAction"];
            this.tabletblConfig_IQueueActionGroup = (tblConfig_IQueueActionGroupDataTable)base.Tables["tblConfig_IQueueActionGroup"];
            this.tabletblConfig_IQueueActionGroupMembers = (tblConfig_IQueueActionGroupMembersDataTable)base.Tables["tblConfig_IQueueActionGroupMembers"];
            this.tabletblConfig_IQueueExitReason = (tblConfig_IQueueExitReasonDataTable)base.Tables["tblConfig_IQueueExitReason"];
            this.tabletblConfig_IQueueVoiceCallbackQueue = (tblConfig_IQueueVoiceCallbackQueueDataTable)base.Tables["tblConfig_IQueueVoiceCallbackQueue"];
            this.tabletblConfig_IQueueVoiceCallbackQueueGroup = (tblConfig_IQueueVoiceCallbackQueueGroupDataTable)base.Tables["tblConfig_IQueueVoiceCallbackQueueGroup"];
            this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers = (tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable)base.Tables["tblConfig_IQueueVoiceCallbackQueueGroupMembers"];
            this.tabletblConfig_IQueueWebCallbackQueue = (tblConfig_IQueueWebCallbackQueueDataTable)base.Tables["tblConfig_IQueueWebCallbackQueue"];
            this.tabletblConfig_IQueueWebCallbackQueueGroup = (tblConfig_IQueueWebCallbackQueueGroupDataTable)base.Tables["tblConfig_IQueueWebCallbackQueueGroup"];
            this.tabletblConfig_IQueueWebCallbackQueueGroupMembers = (tblConfig_IQueueWebCallbackQueueGroupMembersDataTable)base.Tables["tblConfig_IQueueWebCallbackQueueGroupMembers"];
        }
        public DSIQ() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
