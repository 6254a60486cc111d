// The typed tables, rows and row events of DSVA that none of its pieces holds, and the DataSet members they lack:
// each table's columns and types are those its rows and relations read (else the database table's, as the data adapters of 006 name them).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;

    public partial class DSVA {
        public partial class tblConfig_AgentDataTable : DSYourSite.DSYourSiteTable<tblConfig_AgentRow> {
            public tblConfig_AgentDataTable() : base("tblConfig_Agent", "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "FKMasterAgent", typeof(System.Guid), "FKEmployee", typeof(System.Guid), "FKSite", typeof(System.Guid), "FKFailOver", typeof(System.Guid), "FirstName", typeof(string), "LastName", typeof(string), "Last_Modified", typeof(System.DateTime), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "ExistsOnPBX", typeof(bool), "LastModifiedIdentity", typeof(string), "isActive", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "IsRealTime", typeof(bool), "IsEnabledForMitai", typeof(bool), "IsHotDesking", typeof(bool), "FKCOS", typeof(System.Guid), "FKCOR", typeof(System.Guid), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsExternalHotDeskUserEnabled", typeof(bool), "HotDeskUserExternalDialingPrefix", typeof(string), "HotDeskUserExternalNumber", typeof(string), "IsOffboardVoice", typeof(bool), "IntegratedSoftphonePassword", typeof(string), "FKGatewayMediaServer", typeof(System.Guid)) { }
            internal tblConfig_AgentDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKMasterAgentColumn => Columns["FKMasterAgent"];
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn FKFailOverColumn => Columns["FKFailOver"];
            public DataColumn FirstNameColumn => Columns["FirstName"];
            public DataColumn LastNameColumn => Columns["LastName"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn ExistsOnPBXColumn => Columns["ExistsOnPBX"];
            public DataColumn LastModifiedIdentityColumn => Columns["LastModifiedIdentity"];
            public DataColumn isActiveColumn => Columns["isActive"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn IsRealTimeColumn => Columns["IsRealTime"];
            public DataColumn IsEnabledForMitaiColumn => Columns["IsEnabledForMitai"];
            public DataColumn IsHotDeskingColumn => Columns["IsHotDesking"];
            public DataColumn FKCOSColumn => Columns["FKCOS"];
            public DataColumn FKCORColumn => Columns["FKCOR"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn IsExternalHotDeskUserEnabledColumn => Columns["IsExternalHotDeskUserEnabled"];
            public DataColumn HotDeskUserExternalDialingPrefixColumn => Columns["HotDeskUserExternalDialingPrefix"];
            public DataColumn HotDeskUserExternalNumberColumn => Columns["HotDeskUserExternalNumber"];
            public DataColumn IsOffboardVoiceColumn => Columns["IsOffboardVoice"];
            public DataColumn IntegratedSoftphonePasswordColumn => Columns["IntegratedSoftphonePassword"];
            public DataColumn FKGatewayMediaServerColumn => Columns["FKGatewayMediaServer"];
            public tblConfig_AgentRow NewtblConfig_AgentRow() => (tblConfig_AgentRow)NewRow();
            public void AddtblConfig_AgentRow(tblConfig_AgentRow row) => Rows.Add(row);
            public void RemovetblConfig_AgentRow(tblConfig_AgentRow row) => Rows.Remove(row);
            public tblConfig_AgentRow FindByPkey(System.Guid Pkey) => (tblConfig_AgentRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_AgentRow {
            public void SetFKNodeNull() => this[this.tabletblConfig_Agent.FKNodeColumn] = Convert.DBNull;
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Agent.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Agent.PkeyColumn] = Convert.DBNull;
            public bool IsFKMasterAgentNull() => this.IsNull(this.tabletblConfig_Agent.FKMasterAgentColumn);
            public void SetFKMasterAgentNull() => this[this.tabletblConfig_Agent.FKMasterAgentColumn] = Convert.DBNull;
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblConfig_Agent.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblConfig_Agent.FKEmployeeColumn] = Convert.DBNull;
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_Agent.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_Agent.FKSiteColumn] = Convert.DBNull;
            public bool IsFKFailOverNull() => this.IsNull(this.tabletblConfig_Agent.FKFailOverColumn);
            public void SetFKFailOverNull() => this[this.tabletblConfig_Agent.FKFailOverColumn] = Convert.DBNull;
            public bool IsFirstNameNull() => this.IsNull(this.tabletblConfig_Agent.FirstNameColumn);
            public void SetFirstNameNull() => this[this.tabletblConfig_Agent.FirstNameColumn] = Convert.DBNull;
            public bool IsLastNameNull() => this.IsNull(this.tabletblConfig_Agent.LastNameColumn);
            public void SetLastNameNull() => this[this.tabletblConfig_Agent.LastNameColumn] = Convert.DBNull;
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_Agent.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_Agent.Last_ModifiedColumn] = Convert.DBNull;
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_Agent.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_Agent.ReportingColumn] = Convert.DBNull;
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_Agent.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_Agent.Auto_ProgrammedColumn] = Convert.DBNull;
            public bool IsExistsOnPBXNull() => this.IsNull(this.tabletblConfig_Agent.ExistsOnPBXColumn);
            public void SetExistsOnPBXNull() => this[this.tabletblConfig_Agent.ExistsOnPBXColumn] = Convert.DBNull;
            public bool IsLastModifiedIdentityNull() => this.IsNull(this.tabletblConfig_Agent.LastModifiedIdentityColumn);
            public void SetLastModifiedIdentityNull() => this[this.tabletblConfig_Agent.LastModifiedIdentityColumn] = Convert.DBNull;
            public bool IsisActiveNull() => this.IsNull(this.tabletblConfig_Agent.isActiveColumn);
            public void SetisActiveNull() => this[this.tabletblConfig_Agent.isActiveColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Agent.CreatedOnColumn]; set => this[this.tabletblConfig_Agent.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Agent.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Agent.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Agent.CreatedByColumn]; set => this[this.tabletblConfig_Agent.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Agent.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Agent.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Agent.ModifiedOnColumn]; set => this[this.tabletblConfig_Agent.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Agent.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Agent.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Agent.ModifiedByColumn]; set => this[this.tabletblConfig_Agent.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Agent.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Agent.ModifiedByColumn] = Convert.DBNull;
            public bool IsRealTime { get => (bool)this[this.tabletblConfig_Agent.IsRealTimeColumn]; set => this[this.tabletblConfig_Agent.IsRealTimeColumn] = value; }
            public bool IsIsRealTimeNull() => this.IsNull(this.tabletblConfig_Agent.IsRealTimeColumn);
            public void SetIsRealTimeNull() => this[this.tabletblConfig_Agent.IsRealTimeColumn] = Convert.DBNull;
            public bool IsEnabledForMitai { get => (bool)this[this.tabletblConfig_Agent.IsEnabledForMitaiColumn]; set => this[this.tabletblConfig_Agent.IsEnabledForMitaiColumn] = value; }
            public bool IsIsEnabledForMitaiNull() => this.IsNull(this.tabletblConfig_Agent.IsEnabledForMitaiColumn);
            public void SetIsEnabledForMitaiNull() => this[this.tabletblConfig_Agent.IsEnabledForMitaiColumn] = Convert.DBNull;
            public bool IsHotDesking { get => (bool)this[this.tabletblConfig_Agent.IsHotDeskingColumn]; set => this[this.tabletblConfig_Agent.IsHotDeskingColumn] = value; }
            public bool IsIsHotDeskingNull() => this.IsNull(this.tabletblConfig_Agent.IsHotDeskingColumn);
            public void SetIsHotDeskingNull() => this[this.tabletblConfig_Agent.IsHotDeskingColumn] = Convert.DBNull;
            public System.Guid FKCOS { get => (System.Guid)this[this.tabletblConfig_Agent.FKCOSColumn]; set => this[this.tabletblConfig_Agent.FKCOSColumn] = value; }
            public bool IsFKCOSNull() => this.IsNull(this.tabletblConfig_Agent.FKCOSColumn);
            public void SetFKCOSNull() => this[this.tabletblConfig_Agent.FKCOSColumn] = Convert.DBNull;
            public System.Guid FKCOR { get => (System.Guid)this[this.tabletblConfig_Agent.FKCORColumn]; set => this[this.tabletblConfig_Agent.FKCORColumn] = value; }
            public bool IsFKCORNull() => this.IsNull(this.tabletblConfig_Agent.FKCORColumn);
            public void SetFKCORNull() => this[this.tabletblConfig_Agent.FKCORColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Agent.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Agent.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Agent.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Agent.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Agent.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Agent.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Agent.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Agent.ModifiedByClientIdColumn] = Convert.DBNull;
            public bool IsExternalHotDeskUserEnabled { get => (bool)this[this.tabletblConfig_Agent.IsExternalHotDeskUserEnabledColumn]; set => this[this.tabletblConfig_Agent.IsExternalHotDeskUserEnabledColumn] = value; }
            public bool IsIsExternalHotDeskUserEnabledNull() => this.IsNull(this.tabletblConfig_Agent.IsExternalHotDeskUserEnabledColumn);
            public void SetIsExternalHotDeskUserEnabledNull() => this[this.tabletblConfig_Agent.IsExternalHotDeskUserEnabledColumn] = Convert.DBNull;
            public string HotDeskUserExternalDialingPrefix { get => (string)this[this.tabletblConfig_Agent.HotDeskUserExternalDialingPrefixColumn]; set => this[this.tabletblConfig_Agent.HotDeskUserExternalDialingPrefixColumn] = value; }
            public bool IsHotDeskUserExternalDialingPrefixNull() => this.IsNull(this.tabletblConfig_Agent.HotDeskUserExternalDialingPrefixColumn);
            public void SetHotDeskUserExternalDialingPrefixNull() => this[this.tabletblConfig_Agent.HotDeskUserExternalDialingPrefixColumn] = Convert.DBNull;
            public string HotDeskUserExternalNumber { get => (string)this[this.tabletblConfig_Agent.HotDeskUserExternalNumberColumn]; set => this[this.tabletblConfig_Agent.HotDeskUserExternalNumberColumn] = value; }
            public bool IsHotDeskUserExternalNumberNull() => this.IsNull(this.tabletblConfig_Agent.HotDeskUserExternalNumberColumn);
            public void SetHotDeskUserExternalNumberNull() => this[this.tabletblConfig_Agent.HotDeskUserExternalNumberColumn] = Convert.DBNull;
            public bool IsOffboardVoice { get => (bool)this[this.tabletblConfig_Agent.IsOffboardVoiceColumn]; set => this[this.tabletblConfig_Agent.IsOffboardVoiceColumn] = value; }
            public bool IsIsOffboardVoiceNull() => this.IsNull(this.tabletblConfig_Agent.IsOffboardVoiceColumn);
            public void SetIsOffboardVoiceNull() => this[this.tabletblConfig_Agent.IsOffboardVoiceColumn] = Convert.DBNull;
            public string IntegratedSoftphonePassword { get => (string)this[this.tabletblConfig_Agent.IntegratedSoftphonePasswordColumn]; set => this[this.tabletblConfig_Agent.IntegratedSoftphonePasswordColumn] = value; }
            public bool IsIntegratedSoftphonePasswordNull() => this.IsNull(this.tabletblConfig_Agent.IntegratedSoftphonePasswordColumn);
            public void SetIntegratedSoftphonePasswordNull() => this[this.tabletblConfig_Agent.IntegratedSoftphonePasswordColumn] = Convert.DBNull;
            public System.Guid FKGatewayMediaServer { get => (System.Guid)this[this.tabletblConfig_Agent.FKGatewayMediaServerColumn]; set => this[this.tabletblConfig_Agent.FKGatewayMediaServerColumn] = value; }
            public bool IsFKGatewayMediaServerNull() => this.IsNull(this.tabletblConfig_Agent.FKGatewayMediaServerColumn);
            public void SetFKGatewayMediaServerNull() => this[this.tabletblConfig_Agent.FKGatewayMediaServerColumn] = Convert.DBNull;
            public tblConfig_AgentRow[] GettblConfig_AgentRows() => (tblConfig_AgentRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"]);
            public tblConfig_AgentGroupMembersRow[] GettblConfig_AgentGroupMembersRows() => (tblConfig_AgentGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"]);
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"]); }
        }
        public delegate void tblConfig_AgentRowChangeEventHandler(object sender, tblConfig_AgentRowChangeEvent e);
        public partial class tblConfig_AgentGroupDataTable : DSYourSite.DSYourSiteTable<tblConfig_AgentGroupRow> {
            public tblConfig_AgentGroupDataTable() : base("tblConfig_AgentGroup", "FKNode", typeof(System.Guid), "FKFailOver", typeof(System.Guid), "Pkey", typeof(System.Guid), "Name", typeof(string), "Dialable", typeof(string), "Last_Modified", typeof(System.DateTime), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "RealTimeEventsEnabled", typeof(bool), "QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn", typeof(bool), "ExistsOnPBX", typeof(bool), "LastModifiedIdentity", typeof(string), "GroupUsesSkills", typeof(bool), "isActive", typeof(bool), "IsRealTime", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsEnabledForVoice", typeof(bool), "IsEnabledForChat", typeof(bool), "IsEnabledForOpenMedia", typeof(bool), "IsEnabledForEmail", typeof(bool), "IsEnabledForSMS", typeof(bool), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_AgentGroupDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn FKFailOverColumn => Columns["FKFailOver"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn RealTimeEventsEnabledColumn => Columns["RealTimeEventsEnabled"];
            public DataColumn QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn => Columns["QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn"];
            public DataColumn ExistsOnPBXColumn => Columns["ExistsOnPBX"];
            public DataColumn LastModifiedIdentityColumn => Columns["LastModifiedIdentity"];
            public DataColumn GroupUsesSkillsColumn => Columns["GroupUsesSkills"];
            public DataColumn isActiveColumn => Columns["isActive"];
            public DataColumn IsRealTimeColumn => Columns["IsRealTime"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn IsEnabledForVoiceColumn => Columns["IsEnabledForVoice"];
            public DataColumn IsEnabledForChatColumn => Columns["IsEnabledForChat"];
            public DataColumn IsEnabledForOpenMediaColumn => Columns["IsEnabledForOpenMedia"];
            public DataColumn IsEnabledForEmailColumn => Columns["IsEnabledForEmail"];
            public DataColumn IsEnabledForSMSColumn => Columns["IsEnabledForSMS"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_AgentGroupRow NewtblConfig_AgentGroupRow() => (tblConfig_AgentGroupRow)NewRow();
            public void AddtblConfig_AgentGroupRow(tblConfig_AgentGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_AgentGroupRow(tblConfig_AgentGroupRow row) => Rows.Remove(row);
            public tblConfig_AgentGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_AgentGroupRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_AgentGroupRow : DataRow {
            private tblConfig_AgentGroupDataTable tabletblConfig_AgentGroup;
            internal tblConfig_AgentGroupRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_AgentGroup = (tblConfig_AgentGroupDataTable)this.Table; }
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblConfig_AgentGroup.FKNodeColumn]; set => this[this.tabletblConfig_AgentGroup.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblConfig_AgentGroup.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblConfig_AgentGroup.FKNodeColumn] = Convert.DBNull;
            public System.Guid FKFailOver { get => (System.Guid)this[this.tabletblConfig_AgentGroup.FKFailOverColumn]; set => this[this.tabletblConfig_AgentGroup.FKFailOverColumn] = value; }
            public bool IsFKFailOverNull() => this.IsNull(this.tabletblConfig_AgentGroup.FKFailOverColumn);
            public void SetFKFailOverNull() => this[this.tabletblConfig_AgentGroup.FKFailOverColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_AgentGroup.PkeyColumn]; set => this[this.tabletblConfig_AgentGroup.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_AgentGroup.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_AgentGroup.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_AgentGroup.NameColumn]; set => this[this.tabletblConfig_AgentGroup.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_AgentGroup.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_AgentGroup.NameColumn] = Convert.DBNull;
            public string Dialable { get => (string)this[this.tabletblConfig_AgentGroup.DialableColumn]; set => this[this.tabletblConfig_AgentGroup.DialableColumn] = value; }
            public bool IsDialableNull() => this.IsNull(this.tabletblConfig_AgentGroup.DialableColumn);
            public void SetDialableNull() => this[this.tabletblConfig_AgentGroup.DialableColumn] = Convert.DBNull;
            public System.DateTime Last_Modified { get => (System.DateTime)this[this.tabletblConfig_AgentGroup.Last_ModifiedColumn]; set => this[this.tabletblConfig_AgentGroup.Last_ModifiedColumn] = value; }
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_AgentGroup.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_AgentGroup.Last_ModifiedColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_AgentGroup.ReportingColumn]; set => this[this.tabletblConfig_AgentGroup.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_AgentGroup.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_AgentGroup.ReportingColumn] = Convert.DBNull;
            public bool Auto_Programmed { get => (bool)this[this.tabletblConfig_AgentGroup.Auto_ProgrammedColumn]; set => this[this.tabletblConfig_AgentGroup.Auto_ProgrammedColumn] = value; }
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_AgentGroup.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_AgentGroup.Auto_ProgrammedColumn] = Convert.DBNull;
            public bool RealTimeEventsEnabled { get => (bool)this[this.tabletblConfig_AgentGroup.RealTimeEventsEnabledColumn]; set => this[this.tabletblConfig_AgentGroup.RealTimeEventsEnabledColumn] = value; }
            public bool IsRealTimeEventsEnabledNull() => this.IsNull(this.tabletblConfig_AgentGroup.RealTimeEventsEnabledColumn);
            public void SetRealTimeEventsEnabledNull() => this[this.tabletblConfig_AgentGroup.RealTimeEventsEnabledColumn] = Convert.DBNull;
            public bool QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn { get => (bool)this[this.tabletblConfig_AgentGroup.QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn]; set => this[this.tabletblConfig_AgentGroup.QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn] = value; }
            public bool IsQueueCallersToGroupWhenNoLocalAgentsAreLoggedInNull() => this.IsNull(this.tabletblConfig_AgentGroup.QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn);
            public void SetQueueCallersToGroupWhenNoLocalAgentsAreLoggedInNull() => this[this.tabletblConfig_AgentGroup.QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn] = Convert.DBNull;
            public bool ExistsOnPBX { get => (bool)this[this.tabletblConfig_AgentGroup.ExistsOnPBXColumn]; set => this[this.tabletblConfig_AgentGroup.ExistsOnPBXColumn] = value; }
            public bool IsExistsOnPBXNull() => this.IsNull(this.tabletblConfig_AgentGroup.ExistsOnPBXColumn);
            public void SetExistsOnPBXNull() => this[this.tabletblConfig_AgentGroup.ExistsOnPBXColumn] = Convert.DBNull;
            public string LastModifiedIdentity { get => (string)this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn]; set => this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn] = value; }
            public bool IsLastModifiedIdentityNull() => this.IsNull(this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn);
            public void SetLastModifiedIdentityNull() => this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn] = Convert.DBNull;
            public bool GroupUsesSkills { get => (bool)this[this.tabletblConfig_AgentGroup.GroupUsesSkillsColumn]; set => this[this.tabletblConfig_AgentGroup.GroupUsesSkillsColumn] = value; }
            public bool IsGroupUsesSkillsNull() => this.IsNull(this.tabletblConfig_AgentGroup.GroupUsesSkillsColumn);
            public void SetGroupUsesSkillsNull() => this[this.tabletblConfig_AgentGroup.GroupUsesSkillsColumn] = Convert.DBNull;
            public bool isActive { get => (bool)this[this.tabletblConfig_AgentGroup.isActiveColumn]; set => this[this.tabletblConfig_AgentGroup.isActiveColumn] = value; }
            public bool IsisActiveNull() => this.IsNull(this.tabletblConfig_AgentGroup.isActiveColumn);
            public void SetisActiveNull() => this[this.tabletblConfig_AgentGroup.isActiveColumn] = Convert.DBNull;
            public bool IsRealTime { get => (bool)this[this.tabletblConfig_AgentGroup.IsRealTimeColumn]; set => this[this.tabletblConfig_AgentGroup.IsRealTimeColumn] = value; }
            public bool IsIsRealTimeNull() => this.IsNull(this.tabletblConfig_AgentGroup.IsRealTimeColumn);
            public void SetIsRealTimeNull() => this[this.tabletblConfig_AgentGroup.IsRealTimeColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_AgentGroup.CreatedOnColumn]; set => this[this.tabletblConfig_AgentGroup.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_AgentGroup.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_AgentGroup.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_AgentGroup.CreatedByColumn]; set => this[this.tabletblConfig_AgentGroup.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_AgentGroup.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_AgentGroup.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_AgentGroup.ModifiedOnColumn]; set => this[this.tabletblConfig_AgentGroup.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_AgentGroup.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_AgentGroup.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_AgentGroup.ModifiedByColumn]; set => this[this.tabletblConfig_AgentGroup.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_AgentGroup.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_AgentGroup.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_AgentGroup.CreatedByClientIdColumn]; set => this[this.tabletblConfig_AgentGroup.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_AgentGroup.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_AgentGroup.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn] = Convert.DBNull;
            public bool IsEnabledForVoice { get => (bool)this[this.tabletblConfig_AgentGroup.IsEnabledForVoiceColumn]; set => this[this.tabletblConfig_AgentGroup.IsEnabledForVoiceColumn] = value; }
            public bool IsIsEnabledForVoiceNull() => this.IsNull(this.tabletblConfig_AgentGroup.IsEnabledForVoiceColumn);
            public void SetIsEnabledForVoiceNull() => this[this.tabletblConfig_AgentGroup.IsEnabledForVoiceColumn] = Convert.DBNull;
            public bool IsEnabledForChat { get => (bool)this[this.tabletblConfig_AgentGroup.IsEnabledForChatColumn]; set => this[this.tabletblConfig_AgentGroup.IsEnabledForChatColumn] = value; }
            public bool IsIsEnabledForChatNull() => this.IsNull(this.tabletblConfig_AgentGroup.IsEnabledForChatColumn);
            public void SetIsEnabledForChatNull() => this[this.tabletblConfig_AgentGroup.IsEnabledForChatColumn] = Convert.DBNull;
            public bool IsEnabledForOpenMedia { get => (bool)this[this.tabletblConfig_AgentGroup.IsEnabledForOpenMediaColumn]; set => this[this.tabletblConfig_AgentGroup.IsEnabledForOpenMediaColumn] = value; }
            public bool IsIsEnabledForOpenMediaNull() => this.IsNull(this.tabletblConfig_AgentGroup.IsEnabledForOpenMediaColumn);
            public void SetIsEnabledForOpenMediaNull() => this[this.tabletblConfig_AgentGroup.IsEnabledForOpenMediaColumn] = Convert.DBNull;
            public bool IsEnabledForEmail { get => (bool)this[this.tabletblConfig_AgentGroup.IsEnabledForEmailColumn]; set => this[this.tabletblConfig_AgentGroup.IsEnabledForEmailColumn] = value; }
            public bool IsIsEnabledForEmailNull() => this.IsNull(this.tabletblConfig_AgentGroup.IsEnabledForEmailColumn);
            public void SetIsEnabledForEmailNull() => this[this.tabletblConfig_AgentGroup.IsEnabledForEmailColumn] = Convert.DBNull;
            public bool IsEnabledForSMS { get => (bool)this[this.tabletblConfig_AgentGroup.IsEnabledForSMSColumn]; set => this[this.tabletblConfig_AgentGroup.IsEnabledForSMSColumn] = value; }
            public bool IsIsEnabledForSMSNull() => this.IsNull(this.tabletblConfig_AgentGroup.IsEnabledForSMSColumn);
            public void SetIsEnabledForSMSNull() => this[this.tabletblConfig_AgentGroup.IsEnabledForSMSColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_AgentGroup.FKSiteColumn]; set => this[this.tabletblConfig_AgentGroup.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_AgentGroup.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_AgentGroup.FKSiteColumn] = Convert.DBNull;
            public tblConfig_AgentGroupMembersRow[] GettblConfig_AgentGroupMembersRows() => (tblConfig_AgentGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"]);
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() => (tblConfig_QueueAgentGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"]);
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"]); }
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"]); }
        }
        public delegate void tblConfig_AgentGroupRowChangeEventHandler(object sender, tblConfig_AgentGroupRowChangeEvent e);
        public partial class tblConfig_AgentGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_AgentGroupMembersRow> {
            public tblConfig_AgentGroupMembersDataTable() : base("tblConfig_AgentGroupMembers", "FKAgent", typeof(System.Guid), "FKAgentGroup", typeof(System.Guid), "Pkey", typeof(System.Guid), "SkillLevel", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "Presence", typeof(int)) { }
            internal tblConfig_AgentGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            public DataColumn FKAgentGroupColumn => Columns["FKAgentGroup"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn SkillLevelColumn => Columns["SkillLevel"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn PresenceColumn => Columns["Presence"];
            public tblConfig_AgentGroupMembersRow NewtblConfig_AgentGroupMembersRow() => (tblConfig_AgentGroupMembersRow)NewRow();
            public void AddtblConfig_AgentGroupMembersRow(tblConfig_AgentGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_AgentGroupMembersRow(tblConfig_AgentGroupMembersRow row) => Rows.Remove(row);
            public tblConfig_AgentGroupMembersRow FindByPkey(System.Guid Pkey) => (tblConfig_AgentGroupMembersRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_AgentGroupMembersRow : DataRow {
            private tblConfig_AgentGroupMembersDataTable tabletblConfig_AgentGroupMembers;
            internal tblConfig_AgentGroupMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_AgentGroupMembers = (tblConfig_AgentGroupMembersDataTable)this.Table; }
            public System.Guid FKAgent { get => (System.Guid)this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn]; set => this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn] = value; }
            public bool IsFKAgentNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.FKAgentColumn);
            public void SetFKAgentNull() => this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn] = Convert.DBNull;
            public System.Guid FKAgentGroup { get => (System.Guid)this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn]; set => this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn] = value; }
            public bool IsFKAgentGroupNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn);
            public void SetFKAgentGroupNull() => this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_AgentGroupMembers.PkeyColumn]; set => this[this.tabletblConfig_AgentGroupMembers.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_AgentGroupMembers.PkeyColumn] = Convert.DBNull;
            public int SkillLevel { get => (int)this[this.tabletblConfig_AgentGroupMembers.SkillLevelColumn]; set => this[this.tabletblConfig_AgentGroupMembers.SkillLevelColumn] = value; }
            public bool IsSkillLevelNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.SkillLevelColumn);
            public void SetSkillLevelNull() => this[this.tabletblConfig_AgentGroupMembers.SkillLevelColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_AgentGroupMembers.CreatedOnColumn]; set => this[this.tabletblConfig_AgentGroupMembers.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_AgentGroupMembers.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_AgentGroupMembers.CreatedByColumn]; set => this[this.tabletblConfig_AgentGroupMembers.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_AgentGroupMembers.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_AgentGroupMembers.ModifiedOnColumn]; set => this[this.tabletblConfig_AgentGroupMembers.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_AgentGroupMembers.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_AgentGroupMembers.ModifiedByColumn]; set => this[this.tabletblConfig_AgentGroupMembers.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_AgentGroupMembers.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn]; set => this[this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn] = Convert.DBNull;
            public int Presence { get => (int)this[this.tabletblConfig_AgentGroupMembers.PresenceColumn]; set => this[this.tabletblConfig_AgentGroupMembers.PresenceColumn] = value; }
            public bool IsPresenceNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.PresenceColumn);
            public void SetPresenceNull() => this[this.tabletblConfig_AgentGroupMembers.PresenceColumn] = Convert.DBNull;
            public tblConfig_AgentRow tblConfig_AgentRow { get => (tblConfig_AgentRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"]); }
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow { get => (tblConfig_AgentGroupRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"]); }
        }
        public delegate void tblConfig_AgentGroupMembersRowChangeEventHandler(object sender, tblConfig_AgentGroupMembersRowChangeEvent e);
        public partial class tblConfig_Attributes_Mitai_QueueDataTable : DSYourSite.DSYourSiteTable<tblConfig_Attributes_Mitai_QueueRow> {
            public tblConfig_Attributes_Mitai_QueueDataTable() : base("tblConfig_Attributes_Mitai_Queue", "FKQueue", typeof(System.Guid), "Pkey", typeof(System.Guid), "QueueUnavailableOutsideScheduleHours", typeof(bool), "EnableQueueSyncronization", typeof(bool), "FKSchedule", typeof(System.Guid), "RealTimeStatsDuringBusinessHoursOnly", typeof(bool), "EnableQueueControl", typeof(bool), "FKQueueControlPlan", typeof(System.Guid), "FKQueueControlSchedule", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "RedirectDestination", typeof(string), "Recording1DelayStartTime", typeof(string), "Recording1DialableNumber", typeof(string), "Recording1InterflowDialingList", typeof(int), "Recording1ReleaseDigitReceiverAfterRecording", typeof(bool), "Recording1EmbeddedMusicSource", typeof(int), "Recording1AlternativeDialable", typeof(string), "Recording2DelayStartTime", typeof(string), "Recording2DialableNumber", typeof(string), "Recording2InterflowDialingList", typeof(int), "Recording2ReleaseDigitReceiverAfterRecording", typeof(bool), "Recording2EmbeddedMusicSource", typeof(int), "Recording2AlternativeDialable", typeof(string), "Recording3DelayStartTime", typeof(string), "Recording3DialableNumber", typeof(string), "Recording3InterflowDialingList", typeof(int), "Recording3ReleaseDigitReceiverAfterRecording", typeof(bool), "Recording3EmbeddedMusicSource", typeof(int), "Recording3AlternativeDialable", typeof(string), "Recording4DelayStartTime", typeof(string), "Recording4DialableNumber", typeof(string), "Recording4InterflowDialingList", typeof(int), "Recording4ReleaseDigitReceiverAfterRecording", typeof(bool), "Recording4EmbeddedMusicSource", typeof(int), "Recording4AlternativeDialable", typeof(string), "RepeatRecordingEnabled", typeof(bool), "RepeatRecordingInterval", typeof(string), "DtmfReceiverUnavailableAction", typeof(int), "DtmfReceiverUnavailableAnswerPointDialable", typeof(string)) { }
            internal tblConfig_Attributes_Mitai_QueueDataTable(DataTable table) : base(table) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn QueueUnavailableOutsideScheduleHoursColumn => Columns["QueueUnavailableOutsideScheduleHours"];
            public DataColumn EnableQueueSyncronizationColumn => Columns["EnableQueueSyncronization"];
            public DataColumn FKScheduleColumn => Columns["FKSchedule"];
            public DataColumn RealTimeStatsDuringBusinessHoursOnlyColumn => Columns["RealTimeStatsDuringBusinessHoursOnly"];
            public DataColumn EnableQueueControlColumn => Columns["EnableQueueControl"];
            public DataColumn FKQueueControlPlanColumn => Columns["FKQueueControlPlan"];
            public DataColumn FKQueueControlScheduleColumn => Columns["FKQueueControlSchedule"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn RedirectDestinationColumn => Columns["RedirectDestination"];
            public DataColumn Recording1DelayStartTimeColumn => Columns["Recording1DelayStartTime"];
            public DataColumn Recording1DialableNumberColumn => Columns["Recording1DialableNumber"];
            public DataColumn Recording1InterflowDialingListColumn => Columns["Recording1InterflowDialingList"];
            public DataColumn Recording1ReleaseDigitReceiverAfterRecordingColumn => Columns["Recording1ReleaseDigitReceiverAfterRecording"];
            public DataColumn Recording1EmbeddedMusicSourceColumn => Columns["Recording1EmbeddedMusicSource"];
            public DataColumn Recording1AlternativeDialableColumn => Columns["Recording1AlternativeDialable"];
            public DataColumn Recording2DelayStartTimeColumn => Columns["Recording2DelayStartTime"];
            public DataColumn Recording2DialableNumberColumn => Columns["Recording2DialableNumber"];
            public DataColumn Recording2InterflowDialingListColumn => Columns["Recording2InterflowDialingList"];
            public DataColumn Recording2ReleaseDigitReceiverAfterRecordingColumn => Columns["Recording2ReleaseDigitReceiverAfterRecording"];
            public DataColumn Recording2EmbeddedMusicSourceColumn => Columns["Recording2EmbeddedMusicSource"];
            public DataColumn Recording2AlternativeDialableColumn => Columns["Recording2AlternativeDialable"];
            public DataColumn Recording3DelayStartTimeColumn => Columns["Recording3DelayStartTime"];
            public DataColumn Recording3DialableNumberColumn => Columns["Recording3DialableNumber"];
            public DataColumn Recording3InterflowDialingListColumn => Columns["Recording3InterflowDialingList"];
            public DataColumn Recording3ReleaseDigitReceiverAfterRecordingColumn => Columns["Recording3ReleaseDigitReceiverAfterRecording"];
            public DataColumn Recording3EmbeddedMusicSourceColumn => Columns["Recording3EmbeddedMusicSource"];
            public DataColumn Recording3AlternativeDialableColumn => Columns["Recording3AlternativeDialable"];
            public DataColumn Recording4DelayStartTimeColumn => Columns["Recording4DelayStartTime"];
            public DataColumn Recording4DialableNumberColumn => Columns["Recording4DialableNumber"];
            public DataColumn Recording4InterflowDialingListColumn => Columns["Recording4InterflowDialingList"];
            public DataColumn Recording4ReleaseDigitReceiverAfterRecordingColumn => Columns["Recording4ReleaseDigitReceiverAfterRecording"];
            public DataColumn Recording4EmbeddedMusicSourceColumn => Columns["Recording4EmbeddedMusicSource"];
            public DataColumn Recording4AlternativeDialableColumn => Columns["Recording4AlternativeDialable"];
            public DataColumn RepeatRecordingEnabledColumn => Columns["RepeatRecordingEnabled"];
            public DataColumn RepeatRecordingIntervalColumn => Columns["RepeatRecordingInterval"];
            public DataColumn DtmfReceiverUnavailableActionColumn => Columns["DtmfReceiverUnavailableAction"];
            public DataColumn DtmfReceiverUnavailableAnswerPointDialableColumn => Columns["DtmfReceiverUnavailableAnswerPointDialable"];
            public tblConfig_Attributes_Mitai_QueueRow NewtblConfig_Attributes_Mitai_QueueRow() => (tblConfig_Attributes_Mitai_QueueRow)NewRow();
            public void AddtblConfig_Attributes_Mitai_QueueRow(tblConfig_Attributes_Mitai_QueueRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_Mitai_QueueRow(tblConfig_Attributes_Mitai_QueueRow row) => Rows.Remove(row);
            public tblConfig_Attributes_Mitai_QueueRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_Mitai_QueueRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_Attributes_Mitai_QueueRow : DataRow {
            private tblConfig_Attributes_Mitai_QueueDataTable tabletblConfig_Attributes_Mitai_Queue;
            internal tblConfig_Attributes_Mitai_QueueRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Attributes_Mitai_Queue = (tblConfig_Attributes_Mitai_QueueDataTable)this.Table; }
            public System.Guid FKQueue { get => (System.Guid)this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn] = value; }
            public bool IsFKQueueNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn);
            public void SetFKQueueNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn] = Convert.DBNull;
            public bool QueueUnavailableOutsideScheduleHours { get => (bool)this[this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn] = value; }
            public bool IsQueueUnavailableOutsideScheduleHoursNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn);
            public void SetQueueUnavailableOutsideScheduleHoursNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn] = Convert.DBNull;
            public bool EnableQueueSyncronization { get => (bool)this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn] = value; }
            public bool IsEnableQueueSyncronizationNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn);
            public void SetEnableQueueSyncronizationNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn] = Convert.DBNull;
            public System.Guid FKSchedule { get => (System.Guid)this[this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn] = value; }
            public bool IsFKScheduleNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn);
            public void SetFKScheduleNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.FKScheduleColumn] = Convert.DBNull;
            public bool RealTimeStatsDuringBusinessHoursOnly { get => (bool)this[this.tabletblConfig_Attributes_Mitai_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn] = value; }
            public bool IsRealTimeStatsDuringBusinessHoursOnlyNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn);
            public void SetRealTimeStatsDuringBusinessHoursOnlyNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn] = Convert.DBNull;
            public bool EnableQueueControl { get => (bool)this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueControlColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueControlColumn] = value; }
            public bool IsEnableQueueControlNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueControlColumn);
            public void SetEnableQueueControlNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueControlColumn] = Convert.DBNull;
            public System.Guid FKQueueControlPlan { get => (System.Guid)this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn] = value; }
            public bool IsFKQueueControlPlanNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn);
            public void SetFKQueueControlPlanNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlPlanColumn] = Convert.DBNull;
            public System.Guid FKQueueControlSchedule { get => (System.Guid)this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn] = value; }
            public bool IsFKQueueControlScheduleNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn);
            public void SetFKQueueControlScheduleNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueControlScheduleColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedOnColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedOnColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.ModifiedByClientIdColumn] = Convert.DBNull;
            public string RedirectDestination { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.RedirectDestinationColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.RedirectDestinationColumn] = value; }
            public bool IsRedirectDestinationNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.RedirectDestinationColumn);
            public void SetRedirectDestinationNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.RedirectDestinationColumn] = Convert.DBNull;
            public string Recording1DelayStartTime { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DelayStartTimeColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DelayStartTimeColumn] = value; }
            public bool IsRecording1DelayStartTimeNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1DelayStartTimeColumn);
            public void SetRecording1DelayStartTimeNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DelayStartTimeColumn] = Convert.DBNull;
            public string Recording1DialableNumber { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DialableNumberColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DialableNumberColumn] = value; }
            public bool IsRecording1DialableNumberNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1DialableNumberColumn);
            public void SetRecording1DialableNumberNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1DialableNumberColumn] = Convert.DBNull;
            public int Recording1InterflowDialingList { get => (int)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1InterflowDialingListColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1InterflowDialingListColumn] = value; }
            public bool IsRecording1InterflowDialingListNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1InterflowDialingListColumn);
            public void SetRecording1InterflowDialingListNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1InterflowDialingListColumn] = Convert.DBNull;
            public bool Recording1ReleaseDigitReceiverAfterRecording { get => (bool)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1ReleaseDigitReceiverAfterRecordingColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1ReleaseDigitReceiverAfterRecordingColumn] = value; }
            public bool IsRecording1ReleaseDigitReceiverAfterRecordingNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1ReleaseDigitReceiverAfterRecordingColumn);
            public void SetRecording1ReleaseDigitReceiverAfterRecordingNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1ReleaseDigitReceiverAfterRecordingColumn] = Convert.DBNull;
            public int Recording1EmbeddedMusicSource { get => (int)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1EmbeddedMusicSourceColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1EmbeddedMusicSourceColumn] = value; }
            public bool IsRecording1EmbeddedMusicSourceNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1EmbeddedMusicSourceColumn);
            public void SetRecording1EmbeddedMusicSourceNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1EmbeddedMusicSourceColumn] = Convert.DBNull;
            public string Recording1AlternativeDialable { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1AlternativeDialableColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1AlternativeDialableColumn] = value; }
            public bool IsRecording1AlternativeDialableNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording1AlternativeDialableColumn);
            public void SetRecording1AlternativeDialableNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording1AlternativeDialableColumn] = Convert.DBNull;
            public string Recording2DelayStartTime { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DelayStartTimeColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DelayStartTimeColumn] = value; }
            public bool IsRecording2DelayStartTimeNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2DelayStartTimeColumn);
            public void SetRecording2DelayStartTimeNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DelayStartTimeColumn] = Convert.DBNull;
            public string Recording2DialableNumber { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn] = value; }
            public bool IsRecording2DialableNumberNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn);
            public void SetRecording2DialableNumberNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2DialableNumberColumn] = Convert.DBNull;
            public int Recording2InterflowDialingList { get => (int)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2InterflowDialingListColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2InterflowDialingListColumn] = value; }
            public bool IsRecording2InterflowDialingListNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2InterflowDialingListColumn);
            public void SetRecording2InterflowDialingListNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2InterflowDialingListColumn] = Convert.DBNull;
            public bool Recording2ReleaseDigitReceiverAfterRecording { get => (bool)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2ReleaseDigitReceiverAfterRecordingColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2ReleaseDigitReceiverAfterRecordingColumn] = value; }
            public bool IsRecording2ReleaseDigitReceiverAfterRecordingNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2ReleaseDigitReceiverAfterRecordingColumn);
            public void SetRecording2ReleaseDigitReceiverAfterRecordingNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2ReleaseDigitReceiverAfterRecordingColumn] = Convert.DBNull;
            public int Recording2EmbeddedMusicSource { get => (int)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2EmbeddedMusicSourceColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2EmbeddedMusicSourceColumn] = value; }
            public bool IsRecording2EmbeddedMusicSourceNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2EmbeddedMusicSourceColumn);
            public void SetRecording2EmbeddedMusicSourceNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2EmbeddedMusicSourceColumn] = Convert.DBNull;
            public string Recording2AlternativeDialable { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn] = value; }
            public bool IsRecording2AlternativeDialableNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn);
            public void SetRecording2AlternativeDialableNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording2AlternativeDialableColumn] = Convert.DBNull;
            public string Recording3DelayStartTime { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn] = value; }
            public bool IsRecording3DelayStartTimeNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn);
            public void SetRecording3DelayStartTimeNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DelayStartTimeColumn] = Convert.DBNull;
            public string Recording3DialableNumber { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn] = value; }
            public bool IsRecording3DialableNumberNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn);
            public void SetRecording3DialableNumberNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3DialableNumberColumn] = Convert.DBNull;
            public int Recording3InterflowDialingList { get => (int)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3InterflowDialingListColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3InterflowDialingListColumn] = value; }
            public bool IsRecording3InterflowDialingListNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3InterflowDialingListColumn);
            public void SetRecording3InterflowDialingListNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3InterflowDialingListColumn] = Convert.DBNull;
            public bool Recording3ReleaseDigitReceiverAfterRecording { get => (bool)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3ReleaseDigitReceiverAfterRecordingColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3ReleaseDigitReceiverAfterRecordingColumn] = value; }
            public bool IsRecording3ReleaseDigitReceiverAfterRecordingNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3ReleaseDigitReceiverAfterRecordingColumn);
            public void SetRecording3ReleaseDigitReceiverAfterRecordingNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3ReleaseDigitReceiverAfterRecordingColumn] = Convert.DBNull;
            public int Recording3EmbeddedMusicSource { get => (int)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3EmbeddedMusicSourceColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3EmbeddedMusicSourceColumn] = value; }
            public bool IsRecording3EmbeddedMusicSourceNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3EmbeddedMusicSourceColumn);
            public void SetRecording3EmbeddedMusicSourceNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3EmbeddedMusicSourceColumn] = Convert.DBNull;
            public string Recording3AlternativeDialable { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn] = value; }
            public bool IsRecording3AlternativeDialableNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn);
            public void SetRecording3AlternativeDialableNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording3AlternativeDialableColumn] = Convert.DBNull;
            public string Recording4DelayStartTime { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn] = value; }
            public bool IsRecording4DelayStartTimeNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn);
            public void SetRecording4DelayStartTimeNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DelayStartTimeColumn] = Convert.DBNull;
            public string Recording4DialableNumber { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn] = value; }
            public bool IsRecording4DialableNumberNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn);
            public void SetRecording4DialableNumberNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4DialableNumberColumn] = Convert.DBNull;
            public int Recording4InterflowDialingList { get => (int)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4InterflowDialingListColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4InterflowDialingListColumn] = value; }
            public bool IsRecording4InterflowDialingListNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4InterflowDialingListColumn);
            public void SetRecording4InterflowDialingListNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4InterflowDialingListColumn] = Convert.DBNull;
            public bool Recording4ReleaseDigitReceiverAfterRecording { get => (bool)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4ReleaseDigitReceiverAfterRecordingColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4ReleaseDigitReceiverAfterRecordingColumn] = value; }
            public bool IsRecording4ReleaseDigitReceiverAfterRecordingNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4ReleaseDigitReceiverAfterRecordingColumn);
            public void SetRecording4ReleaseDigitReceiverAfterRecordingNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4ReleaseDigitReceiverAfterRecordingColumn] = Convert.DBNull;
            public int Recording4EmbeddedMusicSource { get => (int)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4EmbeddedMusicSourceColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4EmbeddedMusicSourceColumn] = value; }
            public bool IsRecording4EmbeddedMusicSourceNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4EmbeddedMusicSourceColumn);
            public void SetRecording4EmbeddedMusicSourceNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4EmbeddedMusicSourceColumn] = Convert.DBNull;
            public string Recording4AlternativeDialable { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn] = value; }
            public bool IsRecording4AlternativeDialableNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn);
            public void SetRecording4AlternativeDialableNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.Recording4AlternativeDialableColumn] = Convert.DBNull;
            public bool RepeatRecordingEnabled { get => (bool)this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingEnabledColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingEnabledColumn] = value; }
            public bool IsRepeatRecordingEnabledNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingEnabledColumn);
            public void SetRepeatRecordingEnabledNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingEnabledColumn] = Convert.DBNull;
            public string RepeatRecordingInterval { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn] = value; }
            public bool IsRepeatRecordingIntervalNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn);
            public void SetRepeatRecordingIntervalNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.RepeatRecordingIntervalColumn] = Convert.DBNull;
            public int DtmfReceiverUnavailableAction { get => (int)this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableActionColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableActionColumn] = value; }
            public bool IsDtmfReceiverUnavailableActionNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableActionColumn);
            public void SetDtmfReceiverUnavailableActionNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableActionColumn] = Convert.DBNull;
            public string DtmfReceiverUnavailableAnswerPointDialable { get => (string)this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn] = value; }
            public bool IsDtmfReceiverUnavailableAnswerPointDialableNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn);
            public void SetDtmfReceiverUnavailableAnswerPointDialableNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.DtmfReceiverUnavailableAnswerPointDialableColumn] = Convert.DBNull;
            public tblConfig_QueueRow tblConfig_QueueRow { get => (tblConfig_QueueRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"]); }
        }
        public delegate void tblConfig_Attributes_Mitai_QueueRowChangeEventHandler(object sender, tblConfig_Attributes_Mitai_QueueRowChangeEvent e);
        public partial class tblConfig_EmployeeRow {
            private tblConfig_EmployeeDataTable tabletblConfig_Employee;
            internal tblConfig_EmployeeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Employee = (tblConfig_EmployeeDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Employee.PkeyColumn]; set => this[this.tabletblConfig_Employee.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Employee.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Employee.PkeyColumn] = Convert.DBNull;
            public bool IsFirstNameNull() => this.IsNull(this.tabletblConfig_Employee.FirstNameColumn);
            public void SetFirstNameNull() => this[this.tabletblConfig_Employee.FirstNameColumn] = Convert.DBNull;
            public bool IsLastNameNull() => this.IsNull(this.tabletblConfig_Employee.LastNameColumn);
            public void SetLastNameNull() => this[this.tabletblConfig_Employee.LastNameColumn] = Convert.DBNull;
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_Employee.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_Employee.ReportingColumn] = Convert.DBNull;
            public bool IsisRealTimeNull() => this.IsNull(this.tabletblConfig_Employee.isRealTimeColumn);
            public void SetisRealTimeNull() => this[this.tabletblConfig_Employee.isRealTimeColumn] = Convert.DBNull;
            public bool IsActive_DateNull() => this.IsNull(this.tabletblConfig_Employee.Active_DateColumn);
            public void SetActive_DateNull() => this[this.tabletblConfig_Employee.Active_DateColumn] = Convert.DBNull;
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_Employee.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_Employee.Auto_ProgrammedColumn] = Convert.DBNull;
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_Employee.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_Employee.Last_ModifiedColumn] = Convert.DBNull;
            public bool IsEmailAddressNull() => this.IsNull(this.tabletblConfig_Employee.EmailAddressColumn);
            public void SetEmailAddressNull() => this[this.tabletblConfig_Employee.EmailAddressColumn] = Convert.DBNull;
            public bool IsIsScheduledNull() => this.IsNull(this.tabletblConfig_Employee.IsScheduledColumn);
            public void SetIsScheduledNull() => this[this.tabletblConfig_Employee.IsScheduledColumn] = Convert.DBNull;
            public bool IsIsSupervisorNull() => this.IsNull(this.tabletblConfig_Employee.IsSupervisorColumn);
            public void SetIsSupervisorNull() => this[this.tabletblConfig_Employee.IsSupervisorColumn] = Convert.DBNull;
        }
        public class tblConfig_EmployeeRowChangeEvent : EventArgs {
            public tblConfig_EmployeeRowChangeEvent(tblConfig_EmployeeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_EmployeeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_EmployeeRowChangeEventHandler(object sender, tblConfig_EmployeeRowChangeEvent e);
        public partial class tblConfig_QueueDataTable : DSYourSite.DSYourSiteTable<tblConfig_QueueRow> {
            public tblConfig_QueueDataTable() : base("tblConfig_Queue", "Pkey", typeof(System.Guid), "FKNode", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Last_Modified", typeof(System.DateTime), "Short_Abd", typeof(int), "Short_Talk", typeof(int), "Service_Level", typeof(int), "Dialable", typeof(string), "Auto_Programmed", typeof(bool), "ServiceLevelGoalPercentage", typeof(short), "FKBusinessHourProfileForRealTimeAndReporting", typeof(System.Guid), "GenerateRealTimeStatsDuringBusHoursOnly", typeof(bool), "Priority", typeof(int), "Interflow", typeof(bool), "InterflowTimeSeconds", typeof(int), "InterflowDirectoryNumber", typeof(string), "AllowOverflowToInterflowBeforeTimeOut", typeof(bool), "UnavailableAnswerPointDirectoryNumber", typeof(string), "RealTimeEventsEnabled", typeof(bool), "ExistsOnPBX", typeof(bool), "LastModifiedIdentity", typeof(string), "InterflowEnabled", typeof(bool), "isActive", typeof(bool), "IsRealTime", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "IsEnabledForMitai", typeof(bool), "IncludeWorkTimer", typeof(bool), "IsClassificationCodeMandatory", typeof(bool), "WrapUpTimerValue", typeof(int), "IsWrapUpTimeEnabled", typeof(bool), "ClassificationCodeCancelsWorkTimer", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKQueueDestinationAbandon", typeof(System.Guid), "FKCallbackQueueCondition", typeof(System.Guid), "EnableQueueForWebCallbacks", typeof(bool), "CallbackQueueConditionData", typeof(string), "FKOutboundCallbackWorkflowAbandon", typeof(System.Guid), "FKInQueueRoutingWorkflow", typeof(System.Guid), "EnableQueueControl", typeof(bool), "FKQueueControlPlan", typeof(System.Guid), "FKQueueControlSchedule", typeof(System.Guid), "QueueType", typeof(int), "IsReseizeTimeEnabled", typeof(bool), "ReseizeTimerValue", typeof(int), "FKAgentWorkflow", typeof(System.Guid), "FKMusicOnHoldPlaylist", typeof(System.Guid), "FKMediaWorkflow", typeof(System.Guid), "IsAgentAutoAnswerEnabled", typeof(bool), "FKHPiQWorkflow", typeof(System.Guid)) { }
            internal tblConfig_QueueDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn Short_AbdColumn => Columns["Short_Abd"];
            public DataColumn Short_TalkColumn => Columns["Short_Talk"];
            public DataColumn Service_LevelColumn => Columns["Service_Level"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn ServiceLevelGoalPercentageColumn => Columns["ServiceLevelGoalPercentage"];
            public DataColumn FKBusinessHourProfileForRealTimeAndReportingColumn => Columns["FKBusinessHourProfileForRealTimeAndReporting"];
            public DataColumn GenerateRealTimeStatsDuringBusHoursOnlyColumn => Columns["GenerateRealTimeStatsDuringBusHoursOnly"];
            public DataColumn PriorityColumn => Columns["Priority"];
            public DataColumn InterflowColumn => Columns["Interflow"];
            public DataColumn InterflowTimeSecondsColumn => Columns["InterflowTimeSeconds"];
            public DataColumn InterflowDirectoryNumberColumn => Columns["InterflowDirectoryNumber"];
            public DataColumn AllowOverflowToInterflowBeforeTimeOutColumn => Columns["AllowOverflowToInterflowBeforeTimeOut"];
            public DataColumn UnavailableAnswerPointDirectoryNumberColumn => Columns["UnavailableAnswerPointDirectoryNumber"];
            public DataColumn RealTimeEventsEnabledColumn => Columns["RealTimeEventsEnabled"];
            public DataColumn ExistsOnPBXColumn => Columns["ExistsOnPBX"];
            public DataColumn LastModifiedIdentityColumn => Columns["LastModifiedIdentity"];
            public DataColumn InterflowEnabledColumn => Columns["InterflowEnabled"];
            public DataColumn isActiveColumn => Columns["isActive"];
            public DataColumn IsRealTimeColumn => Columns["IsRealTime"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn IsEnabledForMitaiColumn => Columns["IsEnabledForMitai"];
            public DataColumn IncludeWorkTimerColumn => Columns["IncludeWorkTimer"];
            public DataColumn IsClassificationCodeMandatoryColumn => Columns["IsClassificationCodeMandatory"];
            public DataColumn WrapUpTimerValueColumn => Columns["WrapUpTimerValue"];
            public DataColumn IsWrapUpTimeEnabledColumn => Columns["IsWrapUpTimeEnabled"];
            public DataColumn ClassificationCodeCancelsWorkTimerColumn => Columns["ClassificationCodeCancelsWorkTimer"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKQueueDestinationAbandonColumn => Columns["FKQueueDestinationAbandon"];
            public DataColumn FKCallbackQueueConditionColumn => Columns["FKCallbackQueueCondition"];
            public DataColumn EnableQueueForWebCallbacksColumn => Columns["EnableQueueForWebCallbacks"];
            public DataColumn CallbackQueueConditionDataColumn => Columns["CallbackQueueConditionData"];
            public DataColumn FKOutboundCallbackWorkflowAbandonColumn => Columns["FKOutboundCallbackWorkflowAbandon"];
            public DataColumn FKInQueueRoutingWorkflowColumn => Columns["FKInQueueRoutingWorkflow"];
            public DataColumn EnableQueueControlColumn => Columns["EnableQueueControl"];
            public DataColumn FKQueueControlPlanColumn => Columns["FKQueueControlPlan"];
            public DataColumn FKQueueControlScheduleColumn => Columns["FKQueueControlSchedule"];
            public DataColumn QueueTypeColumn => Columns["QueueType"];
            public DataColumn IsReseizeTimeEnabledColumn => Columns["IsReseizeTimeEnabled"];
            public DataColumn ReseizeTimerValueColumn => Columns["ReseizeTimerValue"];
            public DataColumn FKAgentWorkflowColumn => Columns["FKAgentWorkflow"];
            public DataColumn FKMusicOnHoldPlaylistColumn => Columns["FKMusicOnHoldPlaylist"];
            public DataColumn FKMediaWorkflowColumn => Columns["FKMediaWorkflow"];
            public DataColumn IsAgentAutoAnswerEnabledColumn => Columns["IsAgentAutoAnswerEnabled"];
            public DataColumn FKHPiQWorkflowColumn => Columns["FKHPiQWorkflow"];
            public tblConfig_QueueRow NewtblConfig_QueueRow() => (tblConfig_QueueRow)NewRow();
            public void AddtblConfig_QueueRow(tblConfig_QueueRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueRow(tblConfig_QueueRow row) => Rows.Remove(row);
            public tblConfig_QueueRow FindByPkey(System.Guid Pkey) => (tblConfig_QueueRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_QueueAgentGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_QueueAgentGroupMembersRow> {
            public tblConfig_QueueAgentGroupMembersDataTable() : base("tblConfig_QueueAgentGroupMembers", "FKAgentGroup", typeof(System.Guid), "FKQueue", typeof(System.Guid), "Pkey", typeof(System.Guid), "AnswerByPosition", typeof(int), "OverflowTimeSeconds", typeof(int), "PredictiveOverflowAverageCallSeconds", typeof(int), "SkillPriority", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "ExistsOnMediaServer", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKExtension", typeof(System.Guid)) { }
            internal tblConfig_QueueAgentGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKAgentGroupColumn => Columns["FKAgentGroup"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn AnswerByPositionColumn => Columns["AnswerByPosition"];
            public DataColumn OverflowTimeSecondsColumn => Columns["OverflowTimeSeconds"];
            public DataColumn PredictiveOverflowAverageCallSecondsColumn => Columns["PredictiveOverflowAverageCallSeconds"];
            public DataColumn SkillPriorityColumn => Columns["SkillPriority"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn ExistsOnMediaServerColumn => Columns["ExistsOnMediaServer"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKExtensionColumn => Columns["FKExtension"];
            public tblConfig_QueueAgentGroupMembersRow NewtblConfig_QueueAgentGroupMembersRow() => (tblConfig_QueueAgentGroupMembersRow)NewRow();
            public void AddtblConfig_QueueAgentGroupMembersRow(tblConfig_QueueAgentGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueAgentGroupMembersRow(tblConfig_QueueAgentGroupMembersRow row) => Rows.Remove(row);
            public tblConfig_QueueAgentGroupMembersRow FindByPkey(System.Guid Pkey) => (tblConfig_QueueAgentGroupMembersRow)Rows.Find(Pkey);
        }
        public partial class tblEnterprise_ClusterNameDataTable : DSYourSite.DSYourSiteTable<tblEnterprise_ClusterNameRow> {
            public tblEnterprise_ClusterNameDataTable() : base("tblEnterprise_ClusterName", "Pkey", typeof(System.Guid), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterprise_ClusterNameDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblEnterprise_ClusterNameRow NewtblEnterprise_ClusterNameRow() => (tblEnterprise_ClusterNameRow)NewRow();
            public void AddtblEnterprise_ClusterNameRow(tblEnterprise_ClusterNameRow row) => Rows.Add(row);
            public void RemovetblEnterprise_ClusterNameRow(tblEnterprise_ClusterNameRow row) => Rows.Remove(row);
            public tblEnterprise_ClusterNameRow FindByPkey(System.Guid Pkey) => (tblEnterprise_ClusterNameRow)Rows.Find(Pkey);
        }
        public partial class tblEnterprise_ComputerDataTable : DSYourSite.DSYourSiteTable<tblEnterprise_ComputerRow> {
            public tblEnterprise_ComputerDataTable() : base("tblEnterprise_Computer", "Pkey", typeof(System.Guid), "ComputerName", typeof(string), "ComputerIP", typeof(string), "ExchangeRouterInboundPort", typeof(int), "CallsWaitingIntervalSeconds", typeof(int), "PollingDelayMilliseconds", typeof(int), "AlternateDomainRoot", typeof(string), "DiagnosticsIntervalMinutes", typeof(int), "MiXMLUsername", typeof(string), "MiXMLPassword", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "AppTypeValue", typeof(int), "Domain", typeof(string), "MitaiBindingIP", typeof(string), "MaxAllowedConcurrentUpdateDownloaders", typeof(int)) { }
            internal tblEnterprise_ComputerDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ComputerNameColumn => Columns["ComputerName"];
            public DataColumn ComputerIPColumn => Columns["ComputerIP"];
            public DataColumn ExchangeRouterInboundPortColumn => Columns["ExchangeRouterInboundPort"];
            public DataColumn CallsWaitingIntervalSecondsColumn => Columns["CallsWaitingIntervalSeconds"];
            public DataColumn PollingDelayMillisecondsColumn => Columns["PollingDelayMilliseconds"];
            public DataColumn AlternateDomainRootColumn => Columns["AlternateDomainRoot"];
            public DataColumn DiagnosticsIntervalMinutesColumn => Columns["DiagnosticsIntervalMinutes"];
            public DataColumn MiXMLUsernameColumn => Columns["MiXMLUsername"];
            public DataColumn MiXMLPasswordColumn => Columns["MiXMLPassword"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn AppTypeValueColumn => Columns["AppTypeValue"];
            public DataColumn DomainColumn => Columns["Domain"];
            public DataColumn MitaiBindingIPColumn => Columns["MitaiBindingIP"];
            public DataColumn MaxAllowedConcurrentUpdateDownloadersColumn => Columns["MaxAllowedConcurrentUpdateDownloaders"];
            public tblEnterprise_ComputerRow NewtblEnterprise_ComputerRow() => (tblEnterprise_ComputerRow)NewRow();
            public void AddtblEnterprise_ComputerRow(tblEnterprise_ComputerRow row) => Rows.Add(row);
            public void RemovetblEnterprise_ComputerRow(tblEnterprise_ComputerRow row) => Rows.Remove(row);
            public tblEnterprise_ComputerRow FindByPkey(System.Guid Pkey) => (tblEnterprise_ComputerRow)Rows.Find(Pkey);
        }
        public partial class tblEnterprise_ComputerRow {
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterprise_Computer.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterprise_Computer.PkeyColumn] = Convert.DBNull;
            public bool IsComputerNameNull() => this.IsNull(this.tabletblEnterprise_Computer.ComputerNameColumn);
            public void SetComputerNameNull() => this[this.tabletblEnterprise_Computer.ComputerNameColumn] = Convert.DBNull;
            public bool IsComputerIPNull() => this.IsNull(this.tabletblEnterprise_Computer.ComputerIPColumn);
            public void SetComputerIPNull() => this[this.tabletblEnterprise_Computer.ComputerIPColumn] = Convert.DBNull;
            public bool IsExchangeRouterInboundPortNull() => this.IsNull(this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn);
            public void SetExchangeRouterInboundPortNull() => this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn] = Convert.DBNull;
            public bool IsCallsWaitingIntervalSecondsNull() => this.IsNull(this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn);
            public void SetCallsWaitingIntervalSecondsNull() => this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn] = Convert.DBNull;
            public bool IsPollingDelayMillisecondsNull() => this.IsNull(this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn);
            public void SetPollingDelayMillisecondsNull() => this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn] = Convert.DBNull;
            public bool IsDiagnosticsIntervalMinutesNull() => this.IsNull(this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn);
            public void SetDiagnosticsIntervalMinutesNull() => this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterprise_Computer.CreatedOnColumn]; set => this[this.tabletblEnterprise_Computer.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterprise_Computer.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterprise_Computer.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterprise_Computer.CreatedByColumn]; set => this[this.tabletblEnterprise_Computer.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterprise_Computer.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterprise_Computer.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterprise_Computer.ModifiedOnColumn]; set => this[this.tabletblEnterprise_Computer.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterprise_Computer.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterprise_Computer.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterprise_Computer.ModifiedByColumn]; set => this[this.tabletblEnterprise_Computer.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterprise_Computer.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterprise_Computer.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn]; set => this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterprise_Computer.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn]; set => this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterprise_Computer.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn] = Convert.DBNull;
            public int AppTypeValue { get => (int)this[this.tabletblEnterprise_Computer.AppTypeValueColumn]; set => this[this.tabletblEnterprise_Computer.AppTypeValueColumn] = value; }
            public bool IsAppTypeValueNull() => this.IsNull(this.tabletblEnterprise_Computer.AppTypeValueColumn);
            public void SetAppTypeValueNull() => this[this.tabletblEnterprise_Computer.AppTypeValueColumn] = Convert.DBNull;
            public string Domain { get => (string)this[this.tabletblEnterprise_Computer.DomainColumn]; set => this[this.tabletblEnterprise_Computer.DomainColumn] = value; }
            public bool IsDomainNull() => this.IsNull(this.tabletblEnterprise_Computer.DomainColumn);
            public void SetDomainNull() => this[this.tabletblEnterprise_Computer.DomainColumn] = Convert.DBNull;
            public string MitaiBindingIP { get => (string)this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn]; set => this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn] = value; }
            public bool IsMitaiBindingIPNull() => this.IsNull(this.tabletblEnterprise_Computer.MitaiBindingIPColumn);
            public void SetMitaiBindingIPNull() => this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn] = Convert.DBNull;
            public int MaxAllowedConcurrentUpdateDownloaders { get => (int)this[this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn]; set => this[this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn] = value; }
            public bool IsMaxAllowedConcurrentUpdateDownloadersNull() => this.IsNull(this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn);
            public void SetMaxAllowedConcurrentUpdateDownloadersNull() => this[this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn] = Convert.DBNull;
        }
        public partial class tblEnterpriseConfig_EnterpriseDataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnName;
            public DataColumn NameColumn => this.columnName;
            private DataColumn columnLastModified;
            public DataColumn LastModifiedColumn => this.columnLastModified;
            private DataColumn columnLicenseSerialNumber;
            public DataColumn LicenseSerialNumberColumn => this.columnLicenseSerialNumber;
            private DataColumn columnLicenseMaxVoice;
            public DataColumn LicenseMaxVoiceColumn => this.columnLicenseMaxVoice;
            private DataColumn columnLicenseMaxVoiceMiTAI;
            public DataColumn LicenseMaxVoiceMiTAIColumn => this.columnLicenseMaxVoiceMiTAI;
            private DataColumn columnLicenseMaxiQueue;
            public DataColumn LicenseMaxiQueueColumn => this.columnLicenseMaxiQueue;
            private DataColumn columnLicenseMaxEmail;
            public DataColumn LicenseMaxEmailColumn => this.columnLicenseMaxEmail;
            private DataColumn columnLicenseMaxFax;
            public DataColumn LicenseMaxFaxColumn => this.columnLicenseMaxFax;
            private DataColumn columnLicenseMaxMultiMediaAgents;
            public DataColumn LicenseMaxMultiMediaAgentsColumn => this.columnLicenseMaxMultiMediaAgents;
            private DataColumn columnLicenseMaxKnowledgeBase;
            public DataColumn LicenseMaxKnowledgeBaseColumn => this.columnLicenseMaxKnowledgeBase;
            private DataColumn columnLicenseMaxChat;
            public DataColumn LicenseMaxChatColumn => this.columnLicenseMaxChat;
            private DataColumn columnLicenseMaxWebCollaboration;
            public DataColumn LicenseMaxWebCollaborationColumn => this.columnLicenseMaxWebCollaboration;
            private DataColumn columnLicenseMaintenanceExpires;
            public DataColumn LicenseMaintenanceExpiresColumn => this.columnLicenseMaintenanceExpires;
            private DataColumn columnServerIPAddress;
            public DataColumn ServerIPAddressColumn => this.columnServerIPAddress;
            private DataColumn columnServerAlternateHTTPPort;
            public DataColumn ServerAlternateHTTPPortColumn => this.columnServerAlternateHTTPPort;
            private DataColumn columnServerIsUsingSSL;
            public DataColumn ServerIsUsingSSLColumn => this.columnServerIsUsingSSL;
            private DataColumn columnMaintenace_StartStopSQL;
            public DataColumn Maintenace_StartStopSQLColumn => this.columnMaintenace_StartStopSQL;
            private DataColumn columnMaintenance_StartStopIIS;
            public DataColumn Maintenance_StartStopIISColumn => this.columnMaintenance_StartStopIIS;
            private DataColumn columnSuperAdvisorPort;
            public DataColumn SuperAdvisorPortColumn => this.columnSuperAdvisorPort;
            private DataColumn columnSuperAuditorPort;
            public DataColumn SuperAuditorPortColumn => this.columnSuperAuditorPort;
            private DataColumn columnVersion;
            public DataColumn VersionColumn => this.columnVersion;
            private DataColumn columnZipFilesOlderThanXDays;
            public DataColumn ZipFilesOlderThanXDaysColumn => this.columnZipFilesOlderThanXDays;
            private DataColumn columnPurgeReportsOlderThanXDays;
            public DataColumn PurgeReportsOlderThanXDaysColumn => this.columnPurgeReportsOlderThanXDays;
            private DataColumn columnDeleteMaintenanceLogsOlderThanXDays;
            public DataColumn DeleteMaintenanceLogsOlderThanXDaysColumn => this.columnDeleteMaintenanceLogsOlderThanXDays;
            private DataColumn columnDeleteConfigBackupFilesOlderThanXDays;
            public DataColumn DeleteConfigBackupFilesOlderThanXDaysColumn => this.columnDeleteConfigBackupFilesOlderThanXDays;
            private DataColumn columnMaintMinutes;
            public DataColumn MaintMinutesColumn => this.columnMaintMinutes;
            private DataColumn columnIsDemo;
            public DataColumn IsDemoColumn => this.columnIsDemo;
            private DataColumn columnDemoExpires;
            public DataColumn DemoExpiresColumn => this.columnDemoExpires;
            private DataColumn columnSiteKey;
            public DataColumn SiteKeyColumn => this.columnSiteKey;
            private DataColumn columnIsLicensed;
            public DataColumn IsLicensedColumn => this.columnIsLicensed;
            private DataColumn columnLicenseMax6120Employees;
            public DataColumn LicenseMax6120EmployeesColumn => this.columnLicenseMax6120Employees;
            private DataColumn columnLicenseMaxCostAllocationEmployees;
            public DataColumn LicenseMaxCostAllocationEmployeesColumn => this.columnLicenseMaxCostAllocationEmployees;
            private DataColumn columnLicenseMaxCostAllocationMediaServers;
            public DataColumn LicenseMaxCostAllocationMediaServersColumn => this.columnLicenseMaxCostAllocationMediaServers;
            private DataColumn columnCallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud;
            public DataColumn CallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraudColumn => this.columnCallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud;
            private DataColumn columnCallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud;
            public DataColumn CallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraudColumn => this.columnCallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud;
            private DataColumn columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud;
            public DataColumn CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn => this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud;
            private DataColumn columnIsLicensedFor6125;
            public DataColumn IsLicensedFor6125Column => this.columnIsLicensedFor6125;
            private DataColumn columnPurgeThreshold;
            public DataColumn PurgeThresholdColumn => this.columnPurgeThreshold;
            private DataColumn columnWarnThreshold;
            public DataColumn WarnThresholdColumn => this.columnWarnThreshold;
            private DataColumn columnPurgeBackThresholdMB;
            public DataColumn PurgeBackThresholdMBColumn => this.columnPurgeBackThresholdMB;
            private DataColumn columnPurgingEnabled;
            public DataColumn PurgingEnabledColumn => this.columnPurgingEnabled;
            private DataColumn columnReclaimSQLMemoryAfterPurge;
            public DataColumn ReclaimSQLMemoryAfterPurgeColumn => this.columnReclaimSQLMemoryAfterPurge;
            private DataColumn columnIsLicensedForTrafficReporting;
            public DataColumn IsLicensedForTrafficReportingColumn => this.columnIsLicensedForTrafficReporting;
            private DataColumn columnIsLicensedForSubscriberModule;
            public DataColumn IsLicensedForSubscriberModuleColumn => this.columnIsLicensedForSubscriberModule;
            private DataColumn columnAdminEmailAddress;
            public DataColumn AdminEmailAddressColumn => this.columnAdminEmailAddress;
            private DataColumn columnCorporateLogoURL;
            public DataColumn CorporateLogoURLColumn => this.columnCorporateLogoURL;
            private DataColumn columnPingPongProtectionMinutes;
            public DataColumn PingPongProtectionMinutesColumn => this.columnPingPongProtectionMinutes;
            private DataColumn columnExchangeRouterOutboundPort;
            public DataColumn ExchangeRouterOutboundPortColumn => this.columnExchangeRouterOutboundPort;
            private DataColumn columnShowWarrantyExpiredSystemMessage;
            public DataColumn ShowWarrantyExpiredSystemMessageColumn => this.columnShowWarrantyExpiredSystemMessage;
            private DataColumn columnNumberOfTrafficTSpans;
            public DataColumn NumberOfTrafficTSpansColumn => this.columnNumberOfTrafficTSpans;
            private DataColumn columnNumberOfSubscriberExtns;
            public DataColumn NumberOfSubscriberExtnsColumn => this.columnNumberOfSubscriberExtns;
            private DataColumn columnMiTAIProxyServerPort;
            public DataColumn MiTAIProxyServerPortColumn => this.columnMiTAIProxyServerPort;
            private DataColumn columnSMTPServerAssociated;
            public DataColumn SMTPServerAssociatedColumn => this.columnSMTPServerAssociated;
            private DataColumn columnEmailNotificationInterval;
            public DataColumn EmailNotificationIntervalColumn => this.columnEmailNotificationInterval;
            private DataColumn columnEnableCrticalAlaram;
            public DataColumn EnableCrticalAlaramColumn => this.columnEnableCrticalAlaram;
            private DataColumn columnEmployeePkey;
            public DataColumn EmployeePkeyColumn => this.columnEmployeePkey;
            private DataColumn columnIsCollectedDigitDisplayOn;
            public DataColumn IsCollectedDigitDisplayOnColumn => this.columnIsCollectedDigitDisplayOn;
            private DataColumn columnIsScreenPopOn;
            public DataColumn IsScreenPopOnColumn => this.columnIsScreenPopOn;
            private DataColumn columnScreenPopType;
            public DataColumn ScreenPopTypeColumn => this.columnScreenPopType;
            private DataColumn columnCommandLineValue;
            public DataColumn CommandLineValueColumn => this.columnCommandLineValue;
            private DataColumn columnIsAgentAssociatedWithAgentGroups;
            public DataColumn IsAgentAssociatedWithAgentGroupsColumn => this.columnIsAgentAssociatedWithAgentGroups;
            private DataColumn columnIsAgentGroupAssociatedWithQueues;
            public DataColumn IsAgentGroupAssociatedWithQueuesColumn => this.columnIsAgentGroupAssociatedWithQueues;
            private DataColumn columnIsEmployeeIDAssociatedWithNewAgents;
            public DataColumn IsEmployeeIDAssociatedWithNewAgentsColumn => this.columnIsEmployeeIDAssociatedWithNewAgents;
            private DataColumn columnAssociateAgentsWithMatchingID;
            public DataColumn AssociateAgentsWithMatchingIDColumn => this.columnAssociateAgentsWithMatchingID;
            private DataColumn columnIsEmployeeIDAssociatedWithExtensions;
            public DataColumn IsEmployeeIDAssociatedWithExtensionsColumn => this.columnIsEmployeeIDAssociatedWithExtensions;
            private DataColumn columnAssociateExtensionsWithMatchingID;
            public DataColumn AssociateExtensionsWithMatchingIDColumn => this.columnAssociateExtensionsWithMatchingID;
            private DataColumn columnIsRemoveAgentToEmployee;
            public DataColumn IsRemoveAgentToEmployeeColumn => this.columnIsRemoveAgentToEmployee;
            private DataColumn columnIsRemoveAgentToAgentGroups;
            public DataColumn IsRemoveAgentToAgentGroupsColumn => this.columnIsRemoveAgentToAgentGroups;
            private DataColumn columnIsRemoveAgentGroupToQueue;
            public DataColumn IsRemoveAgentGroupToQueueColumn => this.columnIsRemoveAgentGroupToQueue;
            private DataColumn columnIsInformAgentsNoAgentGroup;
            public DataColumn IsInformAgentsNoAgentGroupColumn => this.columnIsInformAgentsNoAgentGroup;
            private DataColumn columnIsInformAgentGroupsNoQueues;
            public DataColumn IsInformAgentGroupsNoQueuesColumn => this.columnIsInformAgentGroupsNoQueues;
            private DataColumn columnIsInformAgentsNoEmployees;
            public DataColumn IsInformAgentsNoEmployeesColumn => this.columnIsInformAgentsNoEmployees;
            private DataColumn columnIsInformExtentsionsNoEmployees;
            public DataColumn IsInformExtentsionsNoEmployeesColumn => this.columnIsInformExtentsionsNoEmployees;
            private DataColumn columnIsValidationRunNightly;
            public DataColumn IsValidationRunNightlyColumn => this.columnIsValidationRunNightly;
            public tblEnterpriseConfig_EnterpriseDataTable() { this.TableName = "tblEnterpriseConfig_Enterprise"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblEnterpriseConfig_EnterpriseDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnName = base.Columns["Name"]; this.columnLastModified = base.Columns["LastModified"]; this.columnLicenseSerialNumber = base.Columns["LicenseSerialNumber"]; this.columnLicenseMaxVoice = base.Columns["LicenseMaxVoice"]; this.columnLicenseMaxVoiceMiTAI = base.Columns["LicenseMaxVoiceMiTAI"]; this.columnLicenseMaxiQueue = base.Columns["LicenseMaxiQueue"]; this.columnLicenseMaxEmail = base.Columns["LicenseMaxEmail"]; this.columnLicenseMaxFax = base.Columns["LicenseMaxFax"]; this.columnLicenseMaxMultiMediaAgents = base.Columns["LicenseMaxMultiMediaAgents"]; this.columnLicenseMaxKnowledgeBase = base.Columns["LicenseMaxKnowledgeBase"]; this.columnLicenseMaxChat = base.Columns["LicenseMaxChat"]; this.columnLicenseMaxWebCollaboration = base.Columns["LicenseMaxWebCollaboration"]; this.columnLicenseMaintenanceExpires = base.Columns["LicenseMaintenanceExpires"]; this.columnServerIPAddress = base.Columns["ServerIPAddress"]; this.columnServerAlternateHTTPPort = base.Columns["ServerAlternateHTTPPort"]; this.columnServerIsUsingSSL = base.Columns["ServerIsUsingSSL"]; this.columnMaintenace_StartStopSQL = base.Columns["Maintenace_StartStopSQL"]; this.columnMaintenance_StartStopIIS = base.Columns["Maintenance_StartStopIIS"]; this.columnSuperAdvisorPort = base.Columns["SuperAdvisorPort"]; this.columnSuperAuditorPort = base.Columns["SuperAuditorPort"]; this.columnVersion = base.Columns["Version"]; this.columnZipFilesOlderThanXDays = base.Columns["ZipFilesOlderThanXDays"]; this.columnPurgeReportsOlderThanXDays = base.Columns["PurgeReportsOlderThanXDays"]; this.columnDeleteMaintenanceLogsOlderThanXDays = base.Columns["DeleteMaintenanceLogsOlderThanXDays"]; this.columnDeleteConfigBackupFilesOlderThanXDays = base.Columns["DeleteConfigBackupFilesOlderThanXDays"]; this.columnMaintMinutes = base.Columns["MaintMinutes"]; this.columnIsDemo = base.Columns["IsDemo"]; this.columnDemoExpires = base.Columns["DemoExpires"]; this.columnSiteKey = base.Columns["SiteKey"]; this.columnIsLicensed = base.Columns["IsLicensed"]; this.columnLicenseMax6120Employees = base.Columns["LicenseMax6120Employees"]; this.columnLicenseMaxCostAllocationEmployees = base.Columns["LicenseMaxCostAllocationEmployees"]; this.columnLicenseMaxCostAllocationMediaServers = base.Columns["LicenseMaxCostAllocationMediaServers"]; this.columnCallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud = base.Columns["CallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud"]; this.columnCallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud = base.Columns["CallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraud"]; this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = base.Columns["CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud"]; this.columnIsLicensedFor6125 = base.Columns["IsLicensedFor6125"]; this.columnPurgeThreshold = base.Columns["PurgeThreshold"]; this.columnWarnThreshold = base.Columns["WarnThreshold"]; this.columnPurgeBackThresholdMB = base.Columns["PurgeBackThresholdMB"]; this.columnPurgingEnabled = base.Columns["PurgingEnabled"]; this.columnReclaimSQLMemoryAfterPurge = base.Columns["ReclaimSQLMemoryAfterPurge"]; this.columnIsLicensedForTrafficReporting = base.Columns["IsLicensedForTrafficReporting"]; this.columnIsLicensedForSubscriberModule = base.Columns["IsLicensedForSubscriberModule"]; this.columnAdminEmailAddress = base.Columns["AdminEmailAddress"]; this.columnCorporateLogoURL = base.Columns["CorporateLogoURL"]; this.columnPingPongProtectionMinutes = base.Columns["PingPongProtectionMinutes"]; this.columnExchangeRouterOutboundPort = base.Columns["ExchangeRouterOutboundPort"]; this.columnShowWarrantyExpiredSystemMessage = base.Columns["ShowWarrantyExpiredSystemMessage"]; this.columnNumberOfTrafficTSpans = base.Columns["NumberOfTrafficTSpans"]; this.columnNumberOfSubscriberExtns = base.Columns["NumberOfSubscriberExtns"]; this.columnMiTAIProxyServerPort = base.Columns["MiTAIProxyServerPort"]; this.columnSMTPServerAssociated = base.Columns["SMTPServerAssociated"]; this.columnEmailNotificationInterval = base.Columns["EmailNotificationInterval"]; this.columnEnableCrticalAlaram = base.Columns["EnableCrticalAlaram"]; this.columnEmployeePkey = base.Columns["EmployeePkey"]; this.columnIsCollectedDigitDisplayOn = base.Columns["IsCollectedDigitDisplayOn"]; this.columnIsScreenPopOn = base.Columns["IsScreenPopOn"]; this.columnScreenPopType = base.Columns["ScreenPopType"]; this.columnCommandLineValue = base.Columns["CommandLineValue"]; this.columnIsAgentAssociatedWithAgentGroups = base.Columns["IsAgentAssociatedWithAgentGroups"]; this.columnIsAgentGroupAssociatedWithQueues = base.Columns["IsAgentGroupAssociatedWithQueues"]; this.columnIsEmployeeIDAssociatedWithNewAgents = base.Columns["IsEmployeeIDAssociatedWithNewAgents"]; this.columnAssociateAgentsWithMatchingID = base.Columns["AssociateAgentsWithMatchingID"]; this.columnIsEmployeeIDAssociatedWithExtensions = base.Columns["IsEmployeeIDAssociatedWithExtensions"]; this.columnAssociateExtensionsWithMatchingID = base.Columns["AssociateExtensionsWithMatchingID"]; this.columnIsRemoveAgentToEmployee = base.Columns["IsRemoveAgentToEmployee"]; this.columnIsRemoveAgentToAgentGroups = base.Columns["IsRemoveAgentToAgentGroups"]; this.columnIsRemoveAgentGroupToQueue = base.Columns["IsRemoveAgentGroupToQueue"]; this.columnIsInformAgentsNoAgentGroup = base.Columns["IsInformAgentsNoAgentGroup"]; this.columnIsInformAgentGroupsNoQueues = base.Columns["IsInformAgentGroupsNoQueues"]; this.columnIsInformAgentsNoEmployees = base.Columns["IsInformAgentsNoEmployees"]; this.columnIsInformExtentsionsNoEmployees = base.Columns["IsInformExtentsionsNoEmployees"]; this.columnIsValidationRunNightly = base.Columns["IsValidationRunNightly"]; }
            public System.Collections.IEnumerator GetEnumerator() => this.Rows.GetEnumerator();
            public int Count => this.Rows.Count;
            public tblEnterpriseConfig_EnterpriseRow this[int index] => (tblEnterpriseConfig_EnterpriseRow)this.Rows[index];
            public void AddtblEnterpriseConfig_EnterpriseRow(tblEnterpriseConfig_EnterpriseRow row) { this.Rows.Add(row); }
            public tblEnterpriseConfig_EnterpriseRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_EnterpriseRow)this.Rows.Find(Pkey);
            protected override DataTable CreateInstance() => new tblEnterpriseConfig_EnterpriseDataTable();
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowChanging;
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowChanged;
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowDeleting;
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowDeleted;
        }
        public partial class tblEnterpriseConfig_EnterpriseRow {
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Enterprise.PkeyColumn] = Convert.DBNull;
            public bool IsNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.NameColumn);
            public void SetNameNull() => this[this.tabletblEnterpriseConfig_Enterprise.NameColumn] = Convert.DBNull;
            public bool IsLastModifiedNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn);
            public void SetLastModifiedNull() => this[this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn] = Convert.DBNull;
            public bool IsLicenseSerialNumberNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn);
            public void SetLicenseSerialNumberNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn] = Convert.DBNull;
            public bool IsLicenseMaxVoiceNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn);
            public void SetLicenseMaxVoiceNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn] = Convert.DBNull;
            public bool IsLicenseMaxVoiceMiTAINull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn);
            public void SetLicenseMaxVoiceMiTAINull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn] = Convert.DBNull;
            public bool IsLicenseMaxiQueueNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn);
            public void SetLicenseMaxiQueueNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn] = Convert.DBNull;
            public bool IsLicenseMaxEmailNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn);
            public void SetLicenseMaxEmailNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn] = Convert.DBNull;
            public bool IsLicenseMaxFaxNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxFaxColumn);
            public void SetLicenseMaxFaxNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxFaxColumn] = Convert.DBNull;
            public bool IsLicenseMaxMultiMediaAgentsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn);
            public void SetLicenseMaxMultiMediaAgentsNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn] = Convert.DBNull;
            public bool IsLicenseMaxKnowledgeBaseNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn);
            public void SetLicenseMaxKnowledgeBaseNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn] = Convert.DBNull;
            public bool IsLicenseMaxChatNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn);
            public void SetLicenseMaxChatNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn] = Convert.DBNull;
            public bool IsLicenseMaxWebCollaborationNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn);
            public void SetLicenseMaxWebCollaborationNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn] = Convert.DBNull;
            public bool IsLicenseMaintenanceExpiresNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn);
            public void SetLicenseMaintenanceExpiresNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn] = Convert.DBNull;
            public bool IsServerIPAddressNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn);
            public void SetServerIPAddressNull() => this[this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn] = Convert.DBNull;
            public bool IsServerAlternateHTTPPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn);
            public void SetServerAlternateHTTPPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn] = Convert.DBNull;
            public bool IsServerIsUsingSSLNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn);
            public void SetServerIsUsingSSLNull() => this[this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn] = Convert.DBNull;
            public bool IsMaintenace_StartStopSQLNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn);
            public void SetMaintenace_StartStopSQLNull() => this[this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn] = Convert.DBNull;
            public bool IsMaintenance_StartStopIISNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn);
            public void SetMaintenance_StartStopIISNull() => this[this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn] = Convert.DBNull;
            public bool IsSuperAdvisorPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn);
            public void SetSuperAdvisorPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn] = Convert.DBNull;
            public bool IsSuperAuditorPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn);
            public void SetSuperAuditorPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn] = Convert.DBNull;
            public bool IsVersionNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.VersionColumn);
            public void SetVersionNull() => this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn] = Convert.DBNull;
            public bool IsZipFilesOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn);
            public void SetZipFilesOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn] = Convert.DBNull;
            public bool IsPurgeReportsOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn);
            public void SetPurgeReportsOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn] = Convert.DBNull;
            public bool IsDeleteMaintenanceLogsOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.DeleteMaintenanceLogsOlderThanXDaysColumn);
            public void SetDeleteMaintenanceLogsOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.DeleteMaintenanceLogsOlderThanXDaysColumn] = Convert.DBNull;
            public bool IsDeleteConfigBackupFilesOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn);
            public void SetDeleteConfigBackupFilesOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn] = Convert.DBNull;
            public bool IsMaintMinutesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn);
            public void SetMaintMinutesNull() => this[this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn] = Convert.DBNull;
            public bool IsIsDemoNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn);
            public void SetIsDemoNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn] = Convert.DBNull;
            public bool IsDemoExpiresNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn);
            public void SetDemoExpiresNull() => this[this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn] = Convert.DBNull;
            public bool IsSiteKeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn);
            public void SetSiteKeyNull() => this[this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn] = Convert.DBNull;
            public bool IsIsLicensedNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn);
            public void SetIsLicensedNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn] = Convert.DBNull;
            public bool IsLicenseMax6120EmployeesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn);
            public void SetLicenseMax6120EmployeesNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn] = Convert.DBNull;
            public bool IsLicenseMaxCostAllocationEmployeesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn);
            public void SetLicenseMaxCostAllocationEmployeesNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn] = Convert.DBNull;
            public bool IsLicenseMaxCostAllocationMediaServersNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn);
            public void SetLicenseMaxCostAllocationMediaServersNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn] = Convert.DBNull;
            public bool IsCallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraudNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraudColumn);
            public void SetCallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraudNull() => this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraudColumn] = Convert.DBNull;
            public bool IsCallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraudNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraudColumn);
            public void SetCallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraudNull() => this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifySMDRDataCollectionTimeoutAsTollFraudColumn] = Convert.DBNull;
            public bool IsCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn);
            public void SetCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudNull() => this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn] = Convert.DBNull;
            public bool IsIsLicensedFor6125Null() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column);
            public void SetIsLicensedFor6125Null() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column] = Convert.DBNull;
            public bool IsPurgeThresholdNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn);
            public void SetPurgeThresholdNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn] = Convert.DBNull;
            public bool IsWarnThresholdNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn);
            public void SetWarnThresholdNull() => this[this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn] = Convert.DBNull;
            public bool IsPurgeBackThresholdMBNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn);
            public void SetPurgeBackThresholdMBNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn] = Convert.DBNull;
            public bool IsPurgingEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn);
            public void SetPurgingEnabledNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn] = Convert.DBNull;
            public bool IsReclaimSQLMemoryAfterPurgeNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn);
            public void SetReclaimSQLMemoryAfterPurgeNull() => this[this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn] = Convert.DBNull;
            public bool IsIsLicensedForTrafficReportingNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn);
            public void SetIsLicensedForTrafficReportingNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn] = Convert.DBNull;
            public bool IsIsLicensedForSubscriberModuleNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn);
            public void SetIsLicensedForSubscriberModuleNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn] = Convert.DBNull;
            public bool IsPingPongProtectionMinutesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn);
            public void SetPingPongProtectionMinutesNull() => this[this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn] = Convert.DBNull;
            public bool IsExchangeRouterOutboundPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn);
            public void SetExchangeRouterOutboundPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn] = Convert.DBNull;
            public bool IsShowWarrantyExpiredSystemMessageNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn);
            public void SetShowWarrantyExpiredSystemMessageNull() => this[this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn] = Convert.DBNull;
            public bool IsNumberOfTrafficTSpansNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn);
            public void SetNumberOfTrafficTSpansNull() => this[this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn] = Convert.DBNull;
            public bool IsNumberOfSubscriberExtnsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn);
            public void SetNumberOfSubscriberExtnsNull() => this[this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn] = Convert.DBNull;
            public bool IsMiTAIProxyServerPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn);
            public void SetMiTAIProxyServerPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn] = Convert.DBNull;
            public bool IsEnableCrticalAlaramNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn);
            public void SetEnableCrticalAlaramNull() => this[this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn] = Convert.DBNull;
            public bool IsIsCollectedDigitDisplayOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn);
            public void SetIsCollectedDigitDisplayOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn] = Convert.DBNull;
            public bool IsIsScreenPopOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn);
            public void SetIsScreenPopOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn] = Convert.DBNull;
            public bool IsIsAgentAssociatedWithAgentGroupsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsAgentAssociatedWithAgentGroupsColumn);
            public void SetIsAgentAssociatedWithAgentGroupsNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsAgentAssociatedWithAgentGroupsColumn] = Convert.DBNull;
            public bool IsIsAgentGroupAssociatedWithQueuesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsAgentGroupAssociatedWithQueuesColumn);
            public void SetIsAgentGroupAssociatedWithQueuesNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsAgentGroupAssociatedWithQueuesColumn] = Convert.DBNull;
            public bool IsIsEmployeeIDAssociatedWithNewAgentsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn);
            public void SetIsEmployeeIDAssociatedWithNewAgentsNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn] = Convert.DBNull;
            public bool IsAssociateAgentsWithMatchingIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn);
            public void SetAssociateAgentsWithMatchingIDNull() => this[this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn] = Convert.DBNull;
            public bool IsIsEmployeeIDAssociatedWithExtensionsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn);
            public void SetIsEmployeeIDAssociatedWithExtensionsNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn] = Convert.DBNull;
            public bool IsAssociateExtensionsWithMatchingIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn);
            public void SetAssociateExtensionsWithMatchingIDNull() => this[this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn] = Convert.DBNull;
            public bool IsIsRemoveAgentToEmployeeNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToEmployeeColumn);
            public void SetIsRemoveAgentToEmployeeNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToEmployeeColumn] = Convert.DBNull;
            public bool IsIsRemoveAgentToAgentGroupsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToAgentGroupsColumn);
            public void SetIsRemoveAgentToAgentGroupsNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToAgentGroupsColumn] = Convert.DBNull;
            public bool IsIsRemoveAgentGroupToQueueNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentGroupToQueueColumn);
            public void SetIsRemoveAgentGroupToQueueNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentGroupToQueueColumn] = Convert.DBNull;
            public bool IsIsInformAgentsNoAgentGroupNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoAgentGroupColumn);
            public void SetIsInformAgentsNoAgentGroupNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoAgentGroupColumn] = Convert.DBNull;
            public bool IsIsInformAgentGroupsNoQueuesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsInformAgentGroupsNoQueuesColumn);
            public void SetIsInformAgentGroupsNoQueuesNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentGroupsNoQueuesColumn] = Convert.DBNull;
            public bool IsIsInformAgentsNoEmployeesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoEmployeesColumn);
            public void SetIsInformAgentsNoEmployeesNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoEmployeesColumn] = Convert.DBNull;
            public bool IsIsInformExtentsionsNoEmployeesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsInformExtentsionsNoEmployeesColumn);
            public void SetIsInformExtentsionsNoEmployeesNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsInformExtentsionsNoEmployeesColumn] = Convert.DBNull;
            public bool IsIsValidationRunNightlyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn);
            public void SetIsValidationRunNightlyNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn] = Convert.DBNull;
        }
        public class tblEnterpriseConfig_EnterpriseRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_EnterpriseRowChangeEvent(tblEnterpriseConfig_EnterpriseRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_EnterpriseRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_EnterpriseRowChangeEventHandler(object sender, tblEnterpriseConfig_EnterpriseRowChangeEvent e);
        public partial class tblEnterpriseConfig_NodeDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_NodeRow> {
            public tblEnterpriseConfig_NodeDataTable() : base("tblEnterpriseConfig_Node", "Pkey", typeof(System.Guid), "FKClusterName", typeof(System.Guid), "FKFailOver", typeof(System.Guid), "FKSite", typeof(System.Guid), "NodeID", typeof(int), "Name", typeof(string), "LastModified", typeof(System.DateTime), "IPAddress", typeof(string), "IPPort", typeof(int), "FKAuditHoldingCallsAfterXXSecs", typeof(int), "FKAuditPrimeLineCallsAfterXXSecs", typeof(int), "FKAuditSecondaryLineCallsAfterXXSecs", typeof(int), "IgnoreAllAgentSecondaryLines", typeof(bool), "FKNodeType", typeof(int), "FKAlarmRule", typeof(System.Guid), "FKComputerName", typeof(System.Guid), "DateAssigned", typeof(System.DateTime), "CallCostingNPA", typeof(string), "CallCostingNXX", typeof(string), "CallCosting_DefaultCarrierPlanID", typeof(System.Guid), "BindToThisIPOnly", typeof(bool), "MediaServerController", typeof(int), "UserName", typeof(string), "Password", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "DefaultCOR", typeof(int), "PrefixDigits", typeof(string), "PostfixDigits", typeof(string), "FkCountry", typeof(System.Guid), "FkAreaCode", typeof(System.Guid), "MinimumDigits", typeof(int), "MaximumDigits", typeof(int), "IsLicensedForVoice", typeof(bool), "IsLicensedForCallAccounting", typeof(bool), "CallRecorderType", typeof(string), "AgentRingingStateTime", typeof(int), "OutboundDialingPrefix", typeof(string), "CallRecorderConnectionInfo", typeof(string), "SilentMonitor", typeof(string), "IsHistorical", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "MisyncSkipSync", typeof(bool), "MisyncLastSyncTime", typeof(System.DateTime), "EnabledForAlarms", typeof(bool), "AllowAgentPreview", typeof(bool), "ReplyTemplateLocation", typeof(string), "DataAlarmTimeOutMinutes", typeof(int), "FKSchedule", typeof(System.Guid), "IsTraceReportingEnabled", typeof(bool), "Is24HourEnabled", typeof(bool), "MkbDndStartOnlyAfterCallIsOver", typeof(bool), "DoCreditNonAnsOutboundCalls", typeof(bool), "RingtoneAudioFile", typeof(string), "FKInboundRoutingWorkflow", typeof(System.Guid), "FKOutboundRoutingWorkflow", typeof(System.Guid), "SubnetMask", typeof(string), "FKAgentGreetingWorkflow", typeof(System.Guid), "MediaState", typeof(int), "FKMusicOnHoldPlaylist", typeof(System.Guid), "FKResponseRoutingWorkflow", typeof(System.Guid), "CloudlinkEnabled", typeof(bool), "EnableManualSummary", typeof(bool), "EnableMaintenanceSummary", typeof(bool)) { }
            internal tblEnterpriseConfig_NodeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKClusterNameColumn => Columns["FKClusterName"];
            public DataColumn FKFailOverColumn => Columns["FKFailOver"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn NodeIDColumn => Columns["NodeID"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn LastModifiedColumn => Columns["LastModified"];
            public DataColumn IPAddressColumn => Columns["IPAddress"];
            public DataColumn IPPortColumn => Columns["IPPort"];
            public DataColumn FKAuditHoldingCallsAfterXXSecsColumn => Columns["FKAuditHoldingCallsAfterXXSecs"];
            public DataColumn FKAuditPrimeLineCallsAfterXXSecsColumn => Columns["FKAuditPrimeLineCallsAfterXXSecs"];
            public DataColumn FKAuditSecondaryLineCallsAfterXXSecsColumn => Columns["FKAuditSecondaryLineCallsAfterXXSecs"];
            public DataColumn IgnoreAllAgentSecondaryLinesColumn => Columns["IgnoreAllAgentSecondaryLines"];
            public DataColumn FKNodeTypeColumn => Columns["FKNodeType"];
            public DataColumn FKAlarmRuleColumn => Columns["FKAlarmRule"];
            public DataColumn FKComputerNameColumn => Columns["FKComputerName"];
            public DataColumn DateAssignedColumn => Columns["DateAssigned"];
            public DataColumn CallCostingNPAColumn => Columns["CallCostingNPA"];
            public DataColumn CallCostingNXXColumn => Columns["CallCostingNXX"];
            public DataColumn CallCosting_DefaultCarrierPlanIDColumn => Columns["CallCosting_DefaultCarrierPlanID"];
            public DataColumn BindToThisIPOnlyColumn => Columns["BindToThisIPOnly"];
            public DataColumn MediaServerControllerColumn => Columns["MediaServerController"];
            public DataColumn UserNameColumn => Columns["UserName"];
            public DataColumn PasswordColumn => Columns["Password"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn DefaultCORColumn => Columns["DefaultCOR"];
            public DataColumn PrefixDigitsColumn => Columns["PrefixDigits"];
            public DataColumn PostfixDigitsColumn => Columns["PostfixDigits"];
            public DataColumn FkCountryColumn => Columns["FkCountry"];
            public DataColumn FkAreaCodeColumn => Columns["FkAreaCode"];
            public DataColumn MinimumDigitsColumn => Columns["MinimumDigits"];
            public DataColumn MaximumDigitsColumn => Columns["MaximumDigits"];
            public DataColumn IsLicensedForVoiceColumn => Columns["IsLicensedForVoice"];
            public DataColumn IsLicensedForCallAccountingColumn => Columns["IsLicensedForCallAccounting"];
            public DataColumn CallRecorderTypeColumn => Columns["CallRecorderType"];
            public DataColumn AgentRingingStateTimeColumn => Columns["AgentRingingStateTime"];
            public DataColumn OutboundDialingPrefixColumn => Columns["OutboundDialingPrefix"];
            public DataColumn CallRecorderConnectionInfoColumn => Columns["CallRecorderConnectionInfo"];
            public DataColumn SilentMonitorColumn => Columns["SilentMonitor"];
            public DataColumn IsHistoricalColumn => Columns["IsHistorical"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn MisyncSkipSyncColumn => Columns["MisyncSkipSync"];
            public DataColumn MisyncLastSyncTimeColumn => Columns["MisyncLastSyncTime"];
            public DataColumn EnabledForAlarmsColumn => Columns["EnabledForAlarms"];
            public DataColumn AllowAgentPreviewColumn => Columns["AllowAgentPreview"];
            public DataColumn ReplyTemplateLocationColumn => Columns["ReplyTemplateLocation"];
            public DataColumn DataAlarmTimeOutMinutesColumn => Columns["DataAlarmTimeOutMinutes"];
            public DataColumn FKScheduleColumn => Columns["FKSchedule"];
            public DataColumn IsTraceReportingEnabledColumn => Columns["IsTraceReportingEnabled"];
            public DataColumn Is24HourEnabledColumn => Columns["Is24HourEnabled"];
            public DataColumn MkbDndStartOnlyAfterCallIsOverColumn => Columns["MkbDndStartOnlyAfterCallIsOver"];
            public DataColumn DoCreditNonAnsOutboundCallsColumn => Columns["DoCreditNonAnsOutboundCalls"];
            public DataColumn RingtoneAudioFileColumn => Columns["RingtoneAudioFile"];
            public DataColumn FKInboundRoutingWorkflowColumn => Columns["FKInboundRoutingWorkflow"];
            public DataColumn FKOutboundRoutingWorkflowColumn => Columns["FKOutboundRoutingWorkflow"];
            public DataColumn SubnetMaskColumn => Columns["SubnetMask"];
            public DataColumn FKAgentGreetingWorkflowColumn => Columns["FKAgentGreetingWorkflow"];
            public DataColumn MediaStateColumn => Columns["MediaState"];
            public DataColumn FKMusicOnHoldPlaylistColumn => Columns["FKMusicOnHoldPlaylist"];
            public DataColumn FKResponseRoutingWorkflowColumn => Columns["FKResponseRoutingWorkflow"];
            public DataColumn CloudlinkEnabledColumn => Columns["CloudlinkEnabled"];
            public DataColumn EnableManualSummaryColumn => Columns["EnableManualSummary"];
            public DataColumn EnableMaintenanceSummaryColumn => Columns["EnableMaintenanceSummary"];
            public tblEnterpriseConfig_NodeRow NewtblEnterpriseConfig_NodeRow() => (tblEnterpriseConfig_NodeRow)NewRow();
            public void AddtblEnterpriseConfig_NodeRow(tblEnterpriseConfig_NodeRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_NodeRow(tblEnterpriseConfig_NodeRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_NodeRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_NodeRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_NodeRow {
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node.PkeyColumn] = Convert.DBNull;
            public bool IsFKSiteNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = Convert.DBNull;
            public bool IsNodeIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.NodeIDColumn);
            public void SetNodeIDNull() => this[this.tabletblEnterpriseConfig_Node.NodeIDColumn] = Convert.DBNull;
            public bool IsNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.NameColumn);
            public void SetNameNull() => this[this.tabletblEnterpriseConfig_Node.NameColumn] = Convert.DBNull;
            public bool IsLastModifiedNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.LastModifiedColumn);
            public void SetLastModifiedNull() => this[this.tabletblEnterpriseConfig_Node.LastModifiedColumn] = Convert.DBNull;
            public bool IsIPAddressNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IPAddressColumn);
            public void SetIPAddressNull() => this[this.tabletblEnterpriseConfig_Node.IPAddressColumn] = Convert.DBNull;
            public bool IsIPPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IPPortColumn);
            public void SetIPPortNull() => this[this.tabletblEnterpriseConfig_Node.IPPortColumn] = Convert.DBNull;
            public bool IsIgnoreAllAgentSecondaryLinesNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn);
            public void SetIgnoreAllAgentSecondaryLinesNull() => this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn] = Convert.DBNull;
            public bool IsFKNodeTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn);
            public void SetFKNodeTypeNull() => this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn] = Convert.DBNull;
            public bool IsBindToThisIPOnlyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn);
            public void SetBindToThisIPOnlyNull() => this[this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn] = Convert.DBNull;
            public bool IsMediaServerControllerNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn);
            public void SetMediaServerControllerNull() => this[this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Node.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Node.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Node.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Node.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Node.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Node.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Node.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Node.ModifiedByColumn] = Convert.DBNull;
            public int DefaultCOR { get => (int)this[this.tabletblEnterpriseConfig_Node.DefaultCORColumn]; set => this[this.tabletblEnterpriseConfig_Node.DefaultCORColumn] = value; }
            public bool IsDefaultCORNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.DefaultCORColumn);
            public void SetDefaultCORNull() => this[this.tabletblEnterpriseConfig_Node.DefaultCORColumn] = Convert.DBNull;
            public string PrefixDigits { get => (string)this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn] = value; }
            public bool IsPrefixDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn);
            public void SetPrefixDigitsNull() => this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn] = Convert.DBNull;
            public string PostfixDigits { get => (string)this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn] = value; }
            public bool IsPostfixDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn);
            public void SetPostfixDigitsNull() => this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn] = Convert.DBNull;
            public System.Guid FkCountry { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FkCountryColumn]; set => this[this.tabletblEnterpriseConfig_Node.FkCountryColumn] = value; }
            public bool IsFkCountryNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FkCountryColumn);
            public void SetFkCountryNull() => this[this.tabletblEnterpriseConfig_Node.FkCountryColumn] = Convert.DBNull;
            public System.Guid FkAreaCode { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn]; set => this[this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn] = value; }
            public bool IsFkAreaCodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn);
            public void SetFkAreaCodeNull() => this[this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn] = Convert.DBNull;
            public int MinimumDigits { get => (int)this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn] = value; }
            public bool IsMinimumDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn);
            public void SetMinimumDigitsNull() => this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn] = Convert.DBNull;
            public int MaximumDigits { get => (int)this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn] = value; }
            public bool IsMaximumDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn);
            public void SetMaximumDigitsNull() => this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn] = Convert.DBNull;
            public bool IsLicensedForVoice { get => (bool)this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn]; set => this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn] = value; }
            public bool IsIsLicensedForVoiceNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn);
            public void SetIsLicensedForVoiceNull() => this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn] = Convert.DBNull;
            public bool IsLicensedForCallAccounting { get => (bool)this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn]; set => this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn] = value; }
            public bool IsIsLicensedForCallAccountingNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn);
            public void SetIsLicensedForCallAccountingNull() => this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn] = Convert.DBNull;
            public string CallRecorderType { get => (string)this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn]; set => this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn] = value; }
            public bool IsCallRecorderTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn);
            public void SetCallRecorderTypeNull() => this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn] = Convert.DBNull;
            public int AgentRingingStateTime { get => (int)this[this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn] = value; }
            public bool IsAgentRingingStateTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn);
            public void SetAgentRingingStateTimeNull() => this[this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn] = Convert.DBNull;
            public string OutboundDialingPrefix { get => (string)this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn]; set => this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn] = value; }
            public bool IsOutboundDialingPrefixNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn);
            public void SetOutboundDialingPrefixNull() => this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn] = Convert.DBNull;
            public string CallRecorderConnectionInfo { get => (string)this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn]; set => this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn] = value; }
            public bool IsCallRecorderConnectionInfoNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn);
            public void SetCallRecorderConnectionInfoNull() => this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn] = Convert.DBNull;
            public string SilentMonitor { get => (string)this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn]; set => this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn] = value; }
            public bool IsSilentMonitorNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.SilentMonitorColumn);
            public void SetSilentMonitorNull() => this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn] = Convert.DBNull;
            public bool IsHistorical { get => (bool)this[this.tabletblEnterpriseConfig_Node.IsHistoricalColumn]; set => this[this.tabletblEnterpriseConfig_Node.IsHistoricalColumn] = value; }
            public bool IsIsHistoricalNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IsHistoricalColumn);
            public void SetIsHistoricalNull() => this[this.tabletblEnterpriseConfig_Node.IsHistoricalColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn] = Convert.DBNull;
            public bool MisyncSkipSync { get => (bool)this[this.tabletblEnterpriseConfig_Node.MisyncSkipSyncColumn]; set => this[this.tabletblEnterpriseConfig_Node.MisyncSkipSyncColumn] = value; }
            public bool IsMisyncSkipSyncNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MisyncSkipSyncColumn);
            public void SetMisyncSkipSyncNull() => this[this.tabletblEnterpriseConfig_Node.MisyncSkipSyncColumn] = Convert.DBNull;
            public System.DateTime MisyncLastSyncTime { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn] = value; }
            public bool IsMisyncLastSyncTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn);
            public void SetMisyncLastSyncTimeNull() => this[this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn] = Convert.DBNull;
            public bool EnabledForAlarms { get => (bool)this[this.tabletblEnterpriseConfig_Node.EnabledForAlarmsColumn]; set => this[this.tabletblEnterpriseConfig_Node.EnabledForAlarmsColumn] = value; }
            public bool IsEnabledForAlarmsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.EnabledForAlarmsColumn);
            public void SetEnabledForAlarmsNull() => this[this.tabletblEnterpriseConfig_Node.EnabledForAlarmsColumn] = Convert.DBNull;
            public bool AllowAgentPreview { get => (bool)this[this.tabletblEnterpriseConfig_Node.AllowAgentPreviewColumn]; set => this[this.tabletblEnterpriseConfig_Node.AllowAgentPreviewColumn] = value; }
            public bool IsAllowAgentPreviewNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.AllowAgentPreviewColumn);
            public void SetAllowAgentPreviewNull() => this[this.tabletblEnterpriseConfig_Node.AllowAgentPreviewColumn] = Convert.DBNull;
            public string ReplyTemplateLocation { get => (string)this[this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn]; set => this[this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn] = value; }
            public bool IsReplyTemplateLocationNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn);
            public void SetReplyTemplateLocationNull() => this[this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn] = Convert.DBNull;
            public int DataAlarmTimeOutMinutes { get => (int)this[this.tabletblEnterpriseConfig_Node.DataAlarmTimeOutMinutesColumn]; set => this[this.tabletblEnterpriseConfig_Node.DataAlarmTimeOutMinutesColumn] = value; }
            public bool IsDataAlarmTimeOutMinutesNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.DataAlarmTimeOutMinutesColumn);
            public void SetDataAlarmTimeOutMinutesNull() => this[this.tabletblEnterpriseConfig_Node.DataAlarmTimeOutMinutesColumn] = Convert.DBNull;
            public System.Guid FKSchedule { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKScheduleColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKScheduleColumn] = value; }
            public bool IsFKScheduleNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKScheduleColumn);
            public void SetFKScheduleNull() => this[this.tabletblEnterpriseConfig_Node.FKScheduleColumn] = Convert.DBNull;
            public bool IsTraceReportingEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn] = value; }
            public bool IsIsTraceReportingEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn);
            public void SetIsTraceReportingEnabledNull() => this[this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn] = Convert.DBNull;
            public bool Is24HourEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn] = value; }
            public bool IsIs24HourEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn);
            public void SetIs24HourEnabledNull() => this[this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn] = Convert.DBNull;
            public bool MkbDndStartOnlyAfterCallIsOver { get => (bool)this[this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn]; set => this[this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn] = value; }
            public bool IsMkbDndStartOnlyAfterCallIsOverNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn);
            public void SetMkbDndStartOnlyAfterCallIsOverNull() => this[this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn] = Convert.DBNull;
            public bool DoCreditNonAnsOutboundCalls { get => (bool)this[this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn]; set => this[this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn] = value; }
            public bool IsDoCreditNonAnsOutboundCallsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn);
            public void SetDoCreditNonAnsOutboundCallsNull() => this[this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn] = Convert.DBNull;
            public string RingtoneAudioFile { get => (string)this[this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn]; set => this[this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn] = value; }
            public bool IsRingtoneAudioFileNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn);
            public void SetRingtoneAudioFileNull() => this[this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn] = Convert.DBNull;
            public System.Guid FKInboundRoutingWorkflow { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn] = value; }
            public bool IsFKInboundRoutingWorkflowNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn);
            public void SetFKInboundRoutingWorkflowNull() => this[this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn] = Convert.DBNull;
            public System.Guid FKOutboundRoutingWorkflow { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn] = value; }
            public bool IsFKOutboundRoutingWorkflowNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn);
            public void SetFKOutboundRoutingWorkflowNull() => this[this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn] = Convert.DBNull;
            public string SubnetMask { get => (string)this[this.tabletblEnterpriseConfig_Node.SubnetMaskColumn]; set => this[this.tabletblEnterpriseConfig_Node.SubnetMaskColumn] = value; }
            public bool IsSubnetMaskNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.SubnetMaskColumn);
            public void SetSubnetMaskNull() => this[this.tabletblEnterpriseConfig_Node.SubnetMaskColumn] = Convert.DBNull;
            public System.Guid FKAgentGreetingWorkflow { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn] = value; }
            public bool IsFKAgentGreetingWorkflowNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn);
            public void SetFKAgentGreetingWorkflowNull() => this[this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn] = Convert.DBNull;
            public int MediaState { get => (int)this[this.tabletblEnterpriseConfig_Node.MediaStateColumn]; set => this[this.tabletblEnterpriseConfig_Node.MediaStateColumn] = value; }
            public bool IsMediaStateNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MediaStateColumn);
            public void SetMediaStateNull() => this[this.tabletblEnterpriseConfig_Node.MediaStateColumn] = Convert.DBNull;
            public System.Guid FKMusicOnHoldPlaylist { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn] = value; }
            public bool IsFKMusicOnHoldPlaylistNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn);
            public void SetFKMusicOnHoldPlaylistNull() => this[this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn] = Convert.DBNull;
            public System.Guid FKResponseRoutingWorkflow { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn] = value; }
            public bool IsFKResponseRoutingWorkflowNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn);
            public void SetFKResponseRoutingWorkflowNull() => this[this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn] = Convert.DBNull;
            public bool CloudlinkEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn] = value; }
            public bool IsCloudlinkEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn);
            public void SetCloudlinkEnabledNull() => this[this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn] = Convert.DBNull;
            public bool EnableManualSummary { get => (bool)this[this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn]; set => this[this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn] = value; }
            public bool IsEnableManualSummaryNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn);
            public void SetEnableManualSummaryNull() => this[this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn] = Convert.DBNull;
            public bool EnableMaintenanceSummary { get => (bool)this[this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn]; set => this[this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn] = value; }
            public bool IsEnableMaintenanceSummaryNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn);
            public void SetEnableMaintenanceSummaryNull() => this[this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn] = Convert.DBNull;
        }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable {
            private DataColumn columnACDComportSettings;
            private DataColumn columnClusterID;
            private DataColumn columnFileAllACDStreamRedundantEvents;
            private DataColumn columnIgnoreACDRTSeqErrorsAsRecordErrors;
            private DataColumn columnFKNode;
            private DataColumn columnRunSimulationMiTAIIsConnected;
            private DataColumn columnRunSimulationForThisManyPBXDays;
            private DataColumn columnRunSimulationSpeedAtThisMultiplier;
            private DataColumn columnRunSimulationStartTime;
            private DataColumn columnRunSimulationEndTime;
            private DataColumn columnRunInSimulationMode;
            private DataColumn columnCalcRingState;
            private DataColumn columnMiTAIPort;
            private DataColumn columnTrafficComportSettings;
            private DataColumn columnValuesArray;
            public DataColumn ValuesArrayColumn => this.columnValuesArray;
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnIsSMDRTraceEnabled;
            public DataColumn IsSMDRTraceEnabledColumn => this.columnIsSMDRTraceEnabled;
            private DataColumn columnIs24HourEnabled;
            public DataColumn Is24HourEnabledColumn => this.columnIs24HourEnabled;
            private DataColumn columnIsMDREnabled;
            public DataColumn IsMDREnabledColumn => this.columnIsMDREnabled;
            private DataColumn columnDoCreditNonAnsOutboundCalls;
            public DataColumn DoCreditNonAnsOutboundCallsColumn => this.columnDoCreditNonAnsOutboundCalls;
            private DataColumn columnSecondsToDelayOpen;
            public DataColumn SecondsToDelayOpenColumn => this.columnSecondsToDelayOpen;
            private DataColumn columnMaxMessagePerSecond;
            public DataColumn MaxMessagePerSecondColumn => this.columnMaxMessagePerSecond;
            private DataColumn columnFKAutoSyncMinutes;
            public DataColumn FKAutoSyncMinutesColumn => this.columnFKAutoSyncMinutes;
            private DataColumn columnFKMiTAIRunTimeVersion;
            public DataColumn FKMiTAIRunTimeVersionColumn => this.columnFKMiTAIRunTimeVersion;
            private DataColumn columnSMDRComportSettings;
            public DataColumn SMDRComportSettingsColumn => this.columnSMDRComportSettings;
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable() { this.TableName = "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
        }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow {
            public bool IsACDComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ACDComportSettingsColumn);
            public void SetACDComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ACDComportSettingsColumn] = Convert.DBNull;
            public bool IsFileAllACDStreamRedundantEventsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FileAllACDStreamRedundantEventsColumn);
            public void SetFileAllACDStreamRedundantEventsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FileAllACDStreamRedundantEventsColumn] = Convert.DBNull;
            public bool IsIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn);
            public void SetIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = Convert.DBNull;
            public bool IsFKNodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn] = Convert.DBNull;
            public bool IsRunSimulationMiTAIIsConnectedNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationMiTAIIsConnectedColumn);
            public void SetRunSimulationMiTAIIsConnectedNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationMiTAIIsConnectedColumn] = Convert.DBNull;
            public bool IsRunSimulationForThisManyPBXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationForThisManyPBXDaysColumn);
            public void SetRunSimulationForThisManyPBXDaysNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationForThisManyPBXDaysColumn] = Convert.DBNull;
            public bool IsRunSimulationSpeedAtThisMultiplierNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationSpeedAtThisMultiplierColumn);
            public void SetRunSimulationSpeedAtThisMultiplierNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationSpeedAtThisMultiplierColumn] = Convert.DBNull;
            public bool IsRunSimulationStartTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationStartTimeColumn);
            public void SetRunSimulationStartTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationStartTimeColumn] = Convert.DBNull;
            public bool IsRunSimulationEndTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationEndTimeColumn);
            public void SetRunSimulationEndTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationEndTimeColumn] = Convert.DBNull;
            public bool IsRunInSimulationModeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunInSimulationModeColumn);
            public void SetRunInSimulationModeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunInSimulationModeColumn] = Convert.DBNull;
            public bool IsCalcRingStateNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CalcRingStateColumn);
            public void SetCalcRingStateNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CalcRingStateColumn] = Convert.DBNull;
            public bool IsMiTAIPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MiTAIPortColumn);
            public void SetMiTAIPortNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MiTAIPortColumn] = Convert.DBNull;
            public string ValuesArray { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ValuesArrayColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ValuesArrayColumn] = value; }
            public bool IsValuesArrayNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ValuesArrayColumn);
            public void SetValuesArrayNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ValuesArrayColumn] = Convert.DBNull;
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn] = Convert.DBNull;
            public bool IsIsSMDRTraceEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsSMDRTraceEnabledColumn);
            public void SetIsSMDRTraceEnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsSMDRTraceEnabledColumn] = Convert.DBNull;
            public bool IsIs24HourEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Is24HourEnabledColumn);
            public void SetIs24HourEnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Is24HourEnabledColumn] = Convert.DBNull;
            public bool IsIsMDREnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsMDREnabledColumn);
            public void SetIsMDREnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsMDREnabledColumn] = Convert.DBNull;
            public bool IsDoCreditNonAnsOutboundCallsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.DoCreditNonAnsOutboundCallsColumn);
            public void SetDoCreditNonAnsOutboundCallsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.DoCreditNonAnsOutboundCallsColumn] = Convert.DBNull;
            public bool IsSecondsToDelayOpenNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SecondsToDelayOpenColumn);
            public void SetSecondsToDelayOpenNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SecondsToDelayOpenColumn] = Convert.DBNull;
            public bool IsMaxMessagePerSecondNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMessagePerSecondColumn);
            public void SetMaxMessagePerSecondNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMessagePerSecondColumn] = Convert.DBNull;
            public bool IsFKAutoSyncMinutesNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKAutoSyncMinutesColumn);
            public void SetFKAutoSyncMinutesNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKAutoSyncMinutesColumn] = Convert.DBNull;
            public bool IsFKMiTAIRunTimeVersionNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKMiTAIRunTimeVersionColumn);
            public void SetFKMiTAIRunTimeVersionNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKMiTAIRunTimeVersionColumn] = Convert.DBNull;
            public bool IsSMDRComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SMDRComportSettingsColumn);
            public void SetSMDRComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SMDRComportSettingsColumn] = Convert.DBNull;
        }
        public class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEvent(tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEvent e);
        public partial class tblEnterpriseConfig_Node_Attributes_ICP3300DataTable {
            private tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler ya;
            private tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler yb;
            private tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler yc;
            private tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler yd;
        }
        public class tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEvent : EventArgs {
            public tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEvent(tblEnterpriseConfig_Node_Attributes_ICP3300Row row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_Node_Attributes_ICP3300Row Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEvent e);
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable {
            private tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler yf;
            private tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler ye;
            private tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler yh;
            private tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler yg;
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000ACDRow {
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.PkeyColumn] = Convert.DBNull;
            public bool IsIsSMDRTraceEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsSMDRTraceEnabledColumn);
            public void SetIsSMDRTraceEnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsSMDRTraceEnabledColumn] = Convert.DBNull;
            public bool IsIsMDREnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsMDREnabledColumn);
            public void SetIsMDREnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsMDREnabledColumn] = Convert.DBNull;
            public bool IsIs24HourEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.Is24HourEnabledColumn);
            public void SetIs24HourEnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.Is24HourEnabledColumn] = Convert.DBNull;
            public bool IsDoCreditNonAnsOutboundCallsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.DoCreditNonAnsOutboundCallsColumn);
            public void SetDoCreditNonAnsOutboundCallsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.DoCreditNonAnsOutboundCallsColumn] = Convert.DBNull;
            public bool IsSMDRComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.SMDRComportSettingsColumn);
            public void SetSMDRComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.SMDRComportSettingsColumn] = Convert.DBNull;
            public bool IsACDComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ACDComportSettingsColumn);
            public void SetACDComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ACDComportSettingsColumn] = Convert.DBNull;
            public bool IsClusterIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ClusterIDColumn);
            public void SetClusterIDNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ClusterIDColumn] = Convert.DBNull;
            public bool IsFileAllACDStreamRedundantEventsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FileAllACDStreamRedundantEventsColumn);
            public void SetFileAllACDStreamRedundantEventsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FileAllACDStreamRedundantEventsColumn] = Convert.DBNull;
            public bool IsIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IgnoreACDRTSeqErrorsAsRecordErrorsColumn);
            public void SetIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = Convert.DBNull;
            public bool IsFKNodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn] = Convert.DBNull;
            public bool IsRunSimulationForThisManyPBXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationForThisManyPBXDaysColumn);
            public void SetRunSimulationForThisManyPBXDaysNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationForThisManyPBXDaysColumn] = Convert.DBNull;
            public bool IsRunSimulationSpeedAtThisMultiplierNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationSpeedAtThisMultiplierColumn);
            public void SetRunSimulationSpeedAtThisMultiplierNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationSpeedAtThisMultiplierColumn] = Convert.DBNull;
            public bool IsRunSimulationStartTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationStartTimeColumn);
            public void SetRunSimulationStartTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationStartTimeColumn] = Convert.DBNull;
            public bool IsRunSimulationEndTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationEndTimeColumn);
            public void SetRunSimulationEndTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationEndTimeColumn] = Convert.DBNull;
            public bool IsRunInSimulationModeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunInSimulationModeColumn);
            public void SetRunInSimulationModeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunInSimulationModeColumn] = Convert.DBNull;
            public bool IsIsRedundencyEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsRedundencyEnabledColumn);
            public void SetIsRedundencyEnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsRedundencyEnabledColumn] = Convert.DBNull;
            public bool IsRedundantIPNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RedundantIPColumn);
            public void SetRedundantIPNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RedundantIPColumn] = Convert.DBNull;
            public bool IsCalcRingStateNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CalcRingStateColumn);
            public void SetCalcRingStateNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CalcRingStateColumn] = Convert.DBNull;
            public bool IsTrafficComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.TrafficComportSettingsColumn);
            public void SetTrafficComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.TrafficComportSettingsColumn] = Convert.DBNull;
            public string VT100Connection { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn] = value; }
            public bool IsVT100ConnectionNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn);
            public void SetVT100ConnectionNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn] = Convert.DBNull;
        }
        public class tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEvent(tblEnterpriseConfig_Node_Attributes_SX2000ACDRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEvent e);
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable {
            private DataColumn columnValuesArray;
            public DataColumn ValuesArrayColumn => this.columnValuesArray;
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnIsSMDRTraceEnabled = base.Columns["IsSMDRTraceEnabled"]; this.columnIs24HourEnabled = base.Columns["Is24HourEnabled"]; this.columnIsMDREnabled = base.Columns["IsMDREnabled"]; this.columnDoCreditNonAnsOutboundCalls = base.Columns["DoCreditNonAnsOutboundCalls"]; this.columnSecondsToDelayOpen = base.Columns["SecondsToDelayOpen"]; this.columnMaxMessagePerSecond = base.Columns["MaxMessagePerSecond"]; this.columnFKAutoSyncMinutes = base.Columns["FKAutoSyncMinutes"]; this.columnFKMiTAIRunTimeVersion = base.Columns["FKMiTAIRunTimeVersion"]; this.columnSMDRComportSettings = base.Columns["SMDRComportSettings"]; this.columnACDComportSettings = base.Columns["ACDComportSettings"]; this.columnClusterID = base.Columns["ClusterID"]; this.columnFileAllACDStreamRedundantEvents = base.Columns["FileAllACDStreamRedundantEvents"]; this.columnIgnoreACDRTSeqErrorsAsRecordErrors = base.Columns["IgnoreACDRTSeqErrorsAsRecordErrors"]; this.columnFKNode = base.Columns["FKNode"]; this.columnRunSimulationMiTAIIsConnected = base.Columns["RunSimulationMiTAIIsConnected"]; this.columnRunSimulationForThisManyPBXDays = base.Columns["RunSimulationForThisManyPBXDays"]; this.columnRunSimulationSpeedAtThisMultiplier = base.Columns["RunSimulationSpeedAtThisMultiplier"]; this.columnRunSimulationStartTime = base.Columns["RunSimulationStartTime"]; this.columnRunSimulationEndTime = base.Columns["RunSimulationEndTime"]; this.columnRunInSimulationMode = base.Columns["RunInSimulationMode"]; this.columnIsRedundencyEnabled = base.Columns["IsRedundencyEnabled"]; this.columnRedundantIP = base.Columns["RedundantIP"]; this.columnCalcRingState = base.Columns["CalcRingState"]; this.columnMiTAIPort = base.Columns["MiTAIPort"]; this.columnMiTAIIP = base.Columns["MiTAIIP"]; this.columnTrafficComportSettings = base.Columns["TrafficComportSettings"]; this.columnVT100Connection = base.Columns["VT100Connection"]; this.columnValuesArray = base.Columns["ValuesArray"]; }
            private void InitClass() { base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnIsSMDRTraceEnabled = new DataColumn("IsSMDRTraceEnabled", typeof(bool))); base.Columns.Add(this.columnIs24HourEnabled = new DataColumn("Is24HourEnabled", typeof(bool))); base.Columns.Add(this.columnIsMDREnabled = new DataColumn("IsMDREnabled", typeof(bool))); base.Columns.Add(this.columnDoCreditNonAnsOutboundCalls = new DataColumn("DoCreditNonAnsOutboundCalls", typeof(string))); base.Columns.Add(this.columnSecondsToDelayOpen = new DataColumn("SecondsToDelayOpen", typeof(int))); base.Columns.Add(this.columnMaxMessagePerSecond = new DataColumn("MaxMessagePerSecond", typeof(int))); base.Columns.Add(this.columnFKAutoSyncMinutes = new DataColumn("FKAutoSyncMinutes", typeof(int))); base.Columns.Add(this.columnFKMiTAIRunTimeVersion = new DataColumn("FKMiTAIRunTimeVersion", typeof(int))); base.Columns.Add(this.columnSMDRComportSettings = new DataColumn("SMDRComportSettings", typeof(string))); base.Columns.Add(this.columnACDComportSettings = new DataColumn("ACDComportSettings", typeof(string))); base.Columns.Add(this.columnClusterID = new DataColumn("ClusterID", typeof(string))); base.Columns.Add(this.columnFileAllACDStreamRedundantEvents = new DataColumn("FileAllACDStreamRedundantEvents", typeof(bool))); base.Columns.Add(this.columnIgnoreACDRTSeqErrorsAsRecordErrors = new DataColumn("IgnoreACDRTSeqErrorsAsRecordErrors", typeof(bool))); base.Columns.Add(this.columnFKNode = new DataColumn("FKNode", typeof(System.Guid))); base.Columns.Add(this.columnRunSimulationMiTAIIsConnected = new DataColumn("RunSimulationMiTAIIsConnected", typeof(bool))); base.Columns.Add(this.columnRunSimulationForThisManyPBXDays = new DataColumn("RunSimulationForThisManyPBXDays", typeof(int))); base.Columns.Add(this.columnRunSimulationSpeedAtThisMultiplier = new DataColumn("RunSimulationSpeedAtThisMultiplier", typeof(int))); base.Columns.Add(this.columnRunSimulationStartTime = new DataColumn("RunSimulationStartTime", typeof(int))); base.Columns.Add(this.columnRunSimulationEndTime = new DataColumn("RunSimulationEndTime", typeof(int))); base.Columns.Add(this.columnRunInSimulationMode = new DataColumn("RunInSimulationMode", typeof(int))); base.Columns.Add(this.columnIsRedundencyEnabled = new DataColumn("IsRedundencyEnabled", typeof(bool))); base.Columns.Add(this.columnRedundantIP = new DataColumn("RedundantIP", typeof(string))); base.Columns.Add(this.columnCalcRingState = new DataColumn("CalcRingState", typeof(bool))); base.Columns.Add(this.columnMiTAIPort = new DataColumn("MiTAIPort", typeof(int))); base.Columns.Add(this.columnMiTAIIP = new DataColumn("MiTAIIP", typeof(string))); base.Columns.Add(this.columnTrafficComportSettings = new DataColumn("TrafficComportSettings", typeof(string))); base.Columns.Add(this.columnVT100Connection = new DataColumn("VT100Connection", typeof(string))); base.Columns.Add(this.columnValuesArray = new DataColumn("ValuesArray", typeof(string))); this.PrimaryKey = new[] { this.columnPkey }; }
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow NewtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow() => (tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)this.NewRow();
            public void RemovetblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow row) { this.Rows.Remove(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(builder);
            protected override Type GetRowType() => typeof(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow : DataRow {
            private tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI;
            internal tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI = (tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.PkeyColumn] = Convert.DBNull;
            public bool IsSMDRTraceEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsSMDRTraceEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsSMDRTraceEnabledColumn] = value; }
            public bool IsIsSMDRTraceEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsSMDRTraceEnabledColumn);
            public void SetIsSMDRTraceEnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsSMDRTraceEnabledColumn] = Convert.DBNull;
            public bool Is24HourEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Is24HourEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Is24HourEnabledColumn] = value; }
            public bool IsIs24HourEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Is24HourEnabledColumn);
            public void SetIs24HourEnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Is24HourEnabledColumn] = Convert.DBNull;
            public bool IsMDREnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsMDREnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsMDREnabledColumn] = value; }
            public bool IsIsMDREnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsMDREnabledColumn);
            public void SetIsMDREnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsMDREnabledColumn] = Convert.DBNull;
            public string DoCreditNonAnsOutboundCalls { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.DoCreditNonAnsOutboundCallsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.DoCreditNonAnsOutboundCallsColumn] = value; }
            public bool IsDoCreditNonAnsOutboundCallsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.DoCreditNonAnsOutboundCallsColumn);
            public void SetDoCreditNonAnsOutboundCallsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.DoCreditNonAnsOutboundCallsColumn] = Convert.DBNull;
            public int SecondsToDelayOpen { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SecondsToDelayOpenColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SecondsToDelayOpenColumn] = value; }
            public bool IsSecondsToDelayOpenNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SecondsToDelayOpenColumn);
            public void SetSecondsToDelayOpenNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SecondsToDelayOpenColumn] = Convert.DBNull;
            public int MaxMessagePerSecond { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MaxMessagePerSecondColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MaxMessagePerSecondColumn] = value; }
            public bool IsMaxMessagePerSecondNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MaxMessagePerSecondColumn);
            public void SetMaxMessagePerSecondNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MaxMessagePerSecondColumn] = Convert.DBNull;
            public int FKAutoSyncMinutes { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKAutoSyncMinutesColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKAutoSyncMinutesColumn] = value; }
            public bool IsFKAutoSyncMinutesNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKAutoSyncMinutesColumn);
            public void SetFKAutoSyncMinutesNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKAutoSyncMinutesColumn] = Convert.DBNull;
            public int FKMiTAIRunTimeVersion { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKMiTAIRunTimeVersionColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKMiTAIRunTimeVersionColumn] = value; }
            public bool IsFKMiTAIRunTimeVersionNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKMiTAIRunTimeVersionColumn);
            public void SetFKMiTAIRunTimeVersionNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKMiTAIRunTimeVersionColumn] = Convert.DBNull;
            public string SMDRComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SMDRComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SMDRComportSettingsColumn] = value; }
            public bool IsSMDRComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SMDRComportSettingsColumn);
            public void SetSMDRComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SMDRComportSettingsColumn] = Convert.DBNull;
            public string ACDComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ACDComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ACDComportSettingsColumn] = value; }
            public bool IsACDComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ACDComportSettingsColumn);
            public void SetACDComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ACDComportSettingsColumn] = Convert.DBNull;
            public string ClusterID { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ClusterIDColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ClusterIDColumn] = value; }
            public bool IsClusterIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ClusterIDColumn);
            public void SetClusterIDNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ClusterIDColumn] = Convert.DBNull;
            public bool FileAllACDStreamRedundantEvents { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FileAllACDStreamRedundantEventsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FileAllACDStreamRedundantEventsColumn] = value; }
            public bool IsFileAllACDStreamRedundantEventsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FileAllACDStreamRedundantEventsColumn);
            public void SetFileAllACDStreamRedundantEventsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FileAllACDStreamRedundantEventsColumn] = Convert.DBNull;
            public bool IgnoreACDRTSeqErrorsAsRecordErrors { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = value; }
            public bool IsIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn);
            public void SetIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = Convert.DBNull;
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn] = Convert.DBNull;
            public bool RunSimulationMiTAIIsConnected { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationMiTAIIsConnectedColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationMiTAIIsConnectedColumn] = value; }
            public bool IsRunSimulationMiTAIIsConnectedNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationMiTAIIsConnectedColumn);
            public void SetRunSimulationMiTAIIsConnectedNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationMiTAIIsConnectedColumn] = Convert.DBNull;
            public int RunSimulationForThisManyPBXDays { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationForThisManyPBXDaysColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationForThisManyPBXDaysColumn] = value; }
            public bool IsRunSimulationForThisManyPBXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationForThisManyPBXDaysColumn);
            public void SetRunSimulationForThisManyPBXDaysNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationForThisManyPBXDaysColumn] = Convert.DBNull;
            public int RunSimulationSpeedAtThisMultiplier { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationSpeedAtThisMultiplierColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationSpeedAtThisMultiplierColumn] = value; }
            public bool IsRunSimulationSpeedAtThisMultiplierNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationSpeedAtThisMultiplierColumn);
            public void SetRunSimulationSpeedAtThisMultiplierNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationSpeedAtThisMultiplierColumn] = Convert.DBNull;
            public int RunSimulationStartTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationStartTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationStartTimeColumn] = value; }
            public bool IsRunSimulationStartTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationStartTimeColumn);
            public void SetRunSimulationStartTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationStartTimeColumn] = Convert.DBNull;
            public int RunSimulationEndTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationEndTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationEndTimeColumn] = value; }
            public bool IsRunSimulationEndTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationEndTimeColumn);
            public void SetRunSimulationEndTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationEndTimeColumn] = Convert.DBNull;
            public int RunInSimulationMode { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunInSimulationModeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunInSimulationModeColumn] = value; }
            public bool IsRunInSimulationModeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunInSimulationModeColumn);
            public void SetRunInSimulationModeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunInSimulationModeColumn] = Convert.DBNull;
            public bool IsRedundencyEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsRedundencyEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsRedundencyEnabledColumn] = value; }
            public bool IsIsRedundencyEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsRedundencyEnabledColumn);
            public void SetIsRedundencyEnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsRedundencyEnabledColumn] = Convert.DBNull;
            public string RedundantIP { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RedundantIPColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RedundantIPColumn] = value; }
            public bool IsRedundantIPNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RedundantIPColumn);
            public void SetRedundantIPNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RedundantIPColumn] = Convert.DBNull;
            public bool CalcRingState { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CalcRingStateColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CalcRingStateColumn] = value; }
            public bool IsCalcRingStateNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CalcRingStateColumn);
            public void SetCalcRingStateNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CalcRingStateColumn] = Convert.DBNull;
            public int MiTAIPort { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIPortColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIPortColumn] = value; }
            public bool IsMiTAIPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIPortColumn);
            public void SetMiTAIPortNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIPortColumn] = Convert.DBNull;
            public string MiTAIIP { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIIPColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIIPColumn] = value; }
            public bool IsMiTAIIPNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIIPColumn);
            public void SetMiTAIIPNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIIPColumn] = Convert.DBNull;
            public string TrafficComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.TrafficComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.TrafficComportSettingsColumn] = value; }
            public bool IsTrafficComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.TrafficComportSettingsColumn);
            public void SetTrafficComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.TrafficComportSettingsColumn] = Convert.DBNull;
            public string VT100Connection { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.VT100ConnectionColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.VT100ConnectionColumn] = value; }
            public bool IsVT100ConnectionNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.VT100ConnectionColumn);
            public void SetVT100ConnectionNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.VT100ConnectionColumn] = Convert.DBNull;
            public string ValuesArray { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ValuesArrayColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ValuesArrayColumn] = value; }
            public bool IsValuesArrayNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ValuesArrayColumn);
            public void SetValuesArrayNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ValuesArrayColumn] = Convert.DBNull;
        }
        public class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent e);
        public partial class tblEnterpriseConfig_SiteDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_SiteRow> {
            public tblEnterpriseConfig_SiteDataTable() : base("tblEnterpriseConfig_Site", "Pkey", typeof(System.Guid), "FKEnterprise", typeof(System.Guid), "FKNodeToClockAgainst", typeof(System.Guid), "Name", typeof(string), "IsSmartAlgorithmsEnabled", typeof(bool), "FKTimeZone", typeof(int), "MailServer", typeof(string), "FKLanguage", typeof(int), "FKSmtpServer", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "EnableCCCChat", typeof(bool), "FKCallbackSettings", typeof(System.Guid), "FKDefaultServer", typeof(System.Guid), "VWMDefaultDestination", typeof(string), "VWMDefaultDestinationType", typeof(int), "IsAgentGreetingEnabled", typeof(bool), "SetReasonCodeInCollaboration", typeof(bool), "VWMLicense", typeof(int), "DaysBeforeResolvingCasesWaitingForCustomerInput", typeof(int), "DaysBeforeClosingResolvedCases", typeof(int), "MaxDaysToSearchBackForReusableOpenCase", typeof(int)) { }
            internal tblEnterpriseConfig_SiteDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKEnterpriseColumn => Columns["FKEnterprise"];
            public DataColumn FKNodeToClockAgainstColumn => Columns["FKNodeToClockAgainst"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn IsSmartAlgorithmsEnabledColumn => Columns["IsSmartAlgorithmsEnabled"];
            public DataColumn FKTimeZoneColumn => Columns["FKTimeZone"];
            public DataColumn MailServerColumn => Columns["MailServer"];
            public DataColumn FKLanguageColumn => Columns["FKLanguage"];
            public DataColumn FKSmtpServerColumn => Columns["FKSmtpServer"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn EnableCCCChatColumn => Columns["EnableCCCChat"];
            public DataColumn FKCallbackSettingsColumn => Columns["FKCallbackSettings"];
            public DataColumn FKDefaultServerColumn => Columns["FKDefaultServer"];
            public DataColumn VWMDefaultDestinationColumn => Columns["VWMDefaultDestination"];
            public DataColumn VWMDefaultDestinationTypeColumn => Columns["VWMDefaultDestinationType"];
            public DataColumn IsAgentGreetingEnabledColumn => Columns["IsAgentGreetingEnabled"];
            public DataColumn SetReasonCodeInCollaborationColumn => Columns["SetReasonCodeInCollaboration"];
            public DataColumn VWMLicenseColumn => Columns["VWMLicense"];
            public DataColumn DaysBeforeResolvingCasesWaitingForCustomerInputColumn => Columns["DaysBeforeResolvingCasesWaitingForCustomerInput"];
            public DataColumn DaysBeforeClosingResolvedCasesColumn => Columns["DaysBeforeClosingResolvedCases"];
            public DataColumn MaxDaysToSearchBackForReusableOpenCaseColumn => Columns["MaxDaysToSearchBackForReusableOpenCase"];
            public tblEnterpriseConfig_SiteRow NewtblEnterpriseConfig_SiteRow() => (tblEnterpriseConfig_SiteRow)NewRow();
            public void AddtblEnterpriseConfig_SiteRow(tblEnterpriseConfig_SiteRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_SiteRow(tblEnterpriseConfig_SiteRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_SiteRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_SiteRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_SiteRow : DataRow {
            private tblEnterpriseConfig_SiteDataTable tabletblEnterpriseConfig_Site;
            internal tblEnterpriseConfig_SiteRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Site = (tblEnterpriseConfig_SiteDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Site.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Site.PkeyColumn] = Convert.DBNull;
            public System.Guid FKEnterprise { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn] = value; }
            public bool IsFKEnterpriseNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn);
            public void SetFKEnterpriseNull() => this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn] = Convert.DBNull;
            public System.Guid FKNodeToClockAgainst { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn] = value; }
            public bool IsFKNodeToClockAgainstNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn);
            public void SetFKNodeToClockAgainstNull() => this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblEnterpriseConfig_Site.NameColumn]; set => this[this.tabletblEnterpriseConfig_Site.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.NameColumn);
            public void SetNameNull() => this[this.tabletblEnterpriseConfig_Site.NameColumn] = Convert.DBNull;
            public bool IsSmartAlgorithmsEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Site.IsSmartAlgorithmsEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Site.IsSmartAlgorithmsEnabledColumn] = value; }
            public bool IsIsSmartAlgorithmsEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.IsSmartAlgorithmsEnabledColumn);
            public void SetIsSmartAlgorithmsEnabledNull() => this[this.tabletblEnterpriseConfig_Site.IsSmartAlgorithmsEnabledColumn] = Convert.DBNull;
            public int FKTimeZone { get => (int)this[this.tabletblEnterpriseConfig_Site.FKTimeZoneColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKTimeZoneColumn] = value; }
            public bool IsFKTimeZoneNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKTimeZoneColumn);
            public void SetFKTimeZoneNull() => this[this.tabletblEnterpriseConfig_Site.FKTimeZoneColumn] = Convert.DBNull;
            public string MailServer { get => (string)this[this.tabletblEnterpriseConfig_Site.MailServerColumn]; set => this[this.tabletblEnterpriseConfig_Site.MailServerColumn] = value; }
            public bool IsMailServerNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.MailServerColumn);
            public void SetMailServerNull() => this[this.tabletblEnterpriseConfig_Site.MailServerColumn] = Convert.DBNull;
            public int FKLanguage { get => (int)this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn] = value; }
            public bool IsFKLanguageNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKLanguageColumn);
            public void SetFKLanguageNull() => this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn] = Convert.DBNull;
            public System.Guid FKSmtpServer { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn] = value; }
            public bool IsFKSmtpServerNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn);
            public void SetFKSmtpServerNull() => this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Site.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Site.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Site.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Site.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Site.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Site.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Site.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Site.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Site.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn] = Convert.DBNull;
            public bool EnableCCCChat { get => (bool)this[this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn]; set => this[this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn] = value; }
            public bool IsEnableCCCChatNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn);
            public void SetEnableCCCChatNull() => this[this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn] = Convert.DBNull;
            public System.Guid FKCallbackSettings { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn] = value; }
            public bool IsFKCallbackSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn);
            public void SetFKCallbackSettingsNull() => this[this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn] = Convert.DBNull;
            public System.Guid FKDefaultServer { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn] = value; }
            public bool IsFKDefaultServerNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn);
            public void SetFKDefaultServerNull() => this[this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn] = Convert.DBNull;
            public string VWMDefaultDestination { get => (string)this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn]; set => this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn] = value; }
            public bool IsVWMDefaultDestinationNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn);
            public void SetVWMDefaultDestinationNull() => this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn] = Convert.DBNull;
            public int VWMDefaultDestinationType { get => (int)this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationTypeColumn]; set => this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationTypeColumn] = value; }
            public bool IsVWMDefaultDestinationTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationTypeColumn);
            public void SetVWMDefaultDestinationTypeNull() => this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationTypeColumn] = Convert.DBNull;
            public bool IsAgentGreetingEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Site.IsAgentGreetingEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Site.IsAgentGreetingEnabledColumn] = value; }
            public bool IsIsAgentGreetingEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.IsAgentGreetingEnabledColumn);
            public void SetIsAgentGreetingEnabledNull() => this[this.tabletblEnterpriseConfig_Site.IsAgentGreetingEnabledColumn] = Convert.DBNull;
            public bool SetReasonCodeInCollaboration { get => (bool)this[this.tabletblEnterpriseConfig_Site.SetReasonCodeInCollaborationColumn]; set => this[this.tabletblEnterpriseConfig_Site.SetReasonCodeInCollaborationColumn] = value; }
            public bool IsSetReasonCodeInCollaborationNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.SetReasonCodeInCollaborationColumn);
            public void SetSetReasonCodeInCollaborationNull() => this[this.tabletblEnterpriseConfig_Site.SetReasonCodeInCollaborationColumn] = Convert.DBNull;
            public int VWMLicense { get => (int)this[this.tabletblEnterpriseConfig_Site.VWMLicenseColumn]; set => this[this.tabletblEnterpriseConfig_Site.VWMLicenseColumn] = value; }
            public bool IsVWMLicenseNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.VWMLicenseColumn);
            public void SetVWMLicenseNull() => this[this.tabletblEnterpriseConfig_Site.VWMLicenseColumn] = Convert.DBNull;
            public int DaysBeforeResolvingCasesWaitingForCustomerInput { get => (int)this[this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn]; set => this[this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn] = value; }
            public bool IsDaysBeforeResolvingCasesWaitingForCustomerInputNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn);
            public void SetDaysBeforeResolvingCasesWaitingForCustomerInputNull() => this[this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn] = Convert.DBNull;
            public int DaysBeforeClosingResolvedCases { get => (int)this[this.tabletblEnterpriseConfig_Site.DaysBeforeClosingResolvedCasesColumn]; set => this[this.tabletblEnterpriseConfig_Site.DaysBeforeClosingResolvedCasesColumn] = value; }
            public bool IsDaysBeforeClosingResolvedCasesNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.DaysBeforeClosingResolvedCasesColumn);
            public void SetDaysBeforeClosingResolvedCasesNull() => this[this.tabletblEnterpriseConfig_Site.DaysBeforeClosingResolvedCasesColumn] = Convert.DBNull;
            public int MaxDaysToSearchBackForReusableOpenCase { get => (int)this[this.tabletblEnterpriseConfig_Site.MaxDaysToSearchBackForReusableOpenCaseColumn]; set => this[this.tabletblEnterpriseConfig_Site.MaxDaysToSearchBackForReusableOpenCaseColumn] = value; }
            public bool IsMaxDaysToSearchBackForReusableOpenCaseNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.MaxDaysToSearchBackForReusableOpenCaseColumn);
            public void SetMaxDaysToSearchBackForReusableOpenCaseNull() => this[this.tabletblEnterpriseConfig_Site.MaxDaysToSearchBackForReusableOpenCaseColumn] = Convert.DBNull;
            public tblConfig_AgentRow[] GettblConfig_AgentRows() => (tblConfig_AgentRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"]);
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() => (tblEnterpriseConfig_NodeRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"]);
            public tblEnterpriseConfig_EnterpriseRow tblEnterpriseConfig_EnterpriseRow { get => (tblEnterpriseConfig_EnterpriseRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"]); }
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"]); }
        }
        public partial class tblConfig_ExtensionDataTable : DSYourSite.DSYourSiteTable<tblConfig_ExtensionRow> {
            public tblConfig_ExtensionDataTable() : base("tblConfig_Extension", "FKExtensionType", typeof(int), "FKDefaultEmployee", typeof(System.Guid), "IsCosted", typeof(bool), "IsResiliant", typeof(bool), "FKFailOver", typeof(System.Guid), "IQPortID", typeof(int), "isActive", typeof(bool), "FKVoiceNode", typeof(System.Guid), "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Last_Modified", typeof(System.DateTime), "Auto_Programmed", typeof(bool), "IsRealTime", typeof(bool), "IsEnabledForMitai", typeof(bool), "ExistsOnPBX", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "PreviousOwner", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKComputer", typeof(System.Guid), "PortState", typeof(int), "FKCallflow", typeof(System.Guid), "IPAddress", typeof(string), "FkCos", typeof(System.Guid), "IsExternalHotDeskUserEnabled", typeof(bool), "HotDeskUserExternalDialingPrefix", typeof(string), "HotDeskUserExternalNumber", typeof(string), "ServiceLevel", typeof(int), "AcdEnabled", typeof(bool)) { }
            internal tblConfig_ExtensionDataTable(DataTable table) : base(table) { }
            public DataColumn FKExtensionTypeColumn => Columns["FKExtensionType"];
            public DataColumn FKDefaultEmployeeColumn => Columns["FKDefaultEmployee"];
            public DataColumn IsCostedColumn => Columns["IsCosted"];
            public DataColumn IsResiliantColumn => Columns["IsResiliant"];
            public DataColumn FKFailOverColumn => Columns["FKFailOver"];
            public DataColumn IQPortIDColumn => Columns["IQPortID"];
            public DataColumn isActiveColumn => Columns["isActive"];
            public DataColumn FKVoiceNodeColumn => Columns["FKVoiceNode"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn IsRealTimeColumn => Columns["IsRealTime"];
            public DataColumn IsEnabledForMitaiColumn => Columns["IsEnabledForMitai"];
            public DataColumn ExistsOnPBXColumn => Columns["ExistsOnPBX"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn PreviousOwnerColumn => Columns["PreviousOwner"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKComputerColumn => Columns["FKComputer"];
            public DataColumn PortStateColumn => Columns["PortState"];
            public DataColumn FKCallflowColumn => Columns["FKCallflow"];
            public DataColumn IPAddressColumn => Columns["IPAddress"];
            public DataColumn FkCosColumn => Columns["FkCos"];
            public DataColumn IsExternalHotDeskUserEnabledColumn => Columns["IsExternalHotDeskUserEnabled"];
            public DataColumn HotDeskUserExternalDialingPrefixColumn => Columns["HotDeskUserExternalDialingPrefix"];
            public DataColumn HotDeskUserExternalNumberColumn => Columns["HotDeskUserExternalNumber"];
            public DataColumn ServiceLevelColumn => Columns["ServiceLevel"];
            public DataColumn AcdEnabledColumn => Columns["AcdEnabled"];
            public tblConfig_ExtensionRow NewtblConfig_ExtensionRow() => (tblConfig_ExtensionRow)NewRow();
            public void AddtblConfig_ExtensionRow(tblConfig_ExtensionRow row) => Rows.Add(row);
            public void RemovetblConfig_ExtensionRow(tblConfig_ExtensionRow row) => Rows.Remove(row);
            public tblConfig_ExtensionRow FindByPkey(System.Guid Pkey) => (tblConfig_ExtensionRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_ExtensionRow {
            private tblConfig_ExtensionDataTable tabletblConfig_Extension;
            internal tblConfig_ExtensionRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Extension = (tblConfig_ExtensionDataTable)this.Table; }
            public bool IsFKExtensionTypeNull() => this.IsNull(this.tabletblConfig_Extension.FKExtensionTypeColumn);
            public void SetFKExtensionTypeNull() => this[this.tabletblConfig_Extension.FKExtensionTypeColumn] = Convert.DBNull;
            public bool IsIsCostedNull() => this.IsNull(this.tabletblConfig_Extension.IsCostedColumn);
            public void SetIsCostedNull() => this[this.tabletblConfig_Extension.IsCostedColumn] = Convert.DBNull;
            public bool IsisActiveNull() => this.IsNull(this.tabletblConfig_Extension.isActiveColumn);
            public void SetisActiveNull() => this[this.tabletblConfig_Extension.isActiveColumn] = Convert.DBNull;
            public System.Guid FKVoiceNode { get => (System.Guid)this[this.tabletblConfig_Extension.FKVoiceNodeColumn]; set => this[this.tabletblConfig_Extension.FKVoiceNodeColumn] = value; }
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblConfig_Extension.FKNodeColumn]; set => this[this.tabletblConfig_Extension.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblConfig_Extension.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblConfig_Extension.FKNodeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Extension.PkeyColumn]; set => this[this.tabletblConfig_Extension.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Extension.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Extension.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_Extension.NameColumn]; set => this[this.tabletblConfig_Extension.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_Extension.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_Extension.NameColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_Extension.ReportingColumn]; set => this[this.tabletblConfig_Extension.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_Extension.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_Extension.ReportingColumn] = Convert.DBNull;
            public System.DateTime Last_Modified { get => (System.DateTime)this[this.tabletblConfig_Extension.Last_ModifiedColumn]; set => this[this.tabletblConfig_Extension.Last_ModifiedColumn] = value; }
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_Extension.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_Extension.Last_ModifiedColumn] = Convert.DBNull;
            public bool Auto_Programmed { get => (bool)this[this.tabletblConfig_Extension.Auto_ProgrammedColumn]; set => this[this.tabletblConfig_Extension.Auto_ProgrammedColumn] = value; }
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_Extension.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_Extension.Auto_ProgrammedColumn] = Convert.DBNull;
            public bool IsRealTime { get => (bool)this[this.tabletblConfig_Extension.IsRealTimeColumn]; set => this[this.tabletblConfig_Extension.IsRealTimeColumn] = value; }
            public bool IsIsRealTimeNull() => this.IsNull(this.tabletblConfig_Extension.IsRealTimeColumn);
            public void SetIsRealTimeNull() => this[this.tabletblConfig_Extension.IsRealTimeColumn] = Convert.DBNull;
            public bool IsEnabledForMitai { get => (bool)this[this.tabletblConfig_Extension.IsEnabledForMitaiColumn]; set => this[this.tabletblConfig_Extension.IsEnabledForMitaiColumn] = value; }
            public bool IsIsEnabledForMitaiNull() => this.IsNull(this.tabletblConfig_Extension.IsEnabledForMitaiColumn);
            public void SetIsEnabledForMitaiNull() => this[this.tabletblConfig_Extension.IsEnabledForMitaiColumn] = Convert.DBNull;
            public bool ExistsOnPBX { get => (bool)this[this.tabletblConfig_Extension.ExistsOnPBXColumn]; set => this[this.tabletblConfig_Extension.ExistsOnPBXColumn] = value; }
            public bool IsExistsOnPBXNull() => this.IsNull(this.tabletblConfig_Extension.ExistsOnPBXColumn);
            public void SetExistsOnPBXNull() => this[this.tabletblConfig_Extension.ExistsOnPBXColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Extension.CreatedOnColumn]; set => this[this.tabletblConfig_Extension.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Extension.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Extension.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Extension.CreatedByColumn]; set => this[this.tabletblConfig_Extension.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Extension.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Extension.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Extension.ModifiedOnColumn]; set => this[this.tabletblConfig_Extension.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Extension.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Extension.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Extension.ModifiedByColumn]; set => this[this.tabletblConfig_Extension.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Extension.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Extension.ModifiedByColumn] = Convert.DBNull;
            public string PreviousOwner { get => (string)this[this.tabletblConfig_Extension.PreviousOwnerColumn]; set => this[this.tabletblConfig_Extension.PreviousOwnerColumn] = value; }
            public bool IsPreviousOwnerNull() => this.IsNull(this.tabletblConfig_Extension.PreviousOwnerColumn);
            public void SetPreviousOwnerNull() => this[this.tabletblConfig_Extension.PreviousOwnerColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Extension.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Extension.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Extension.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Extension.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Extension.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Extension.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Extension.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Extension.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKComputer { get => (System.Guid)this[this.tabletblConfig_Extension.FKComputerColumn]; set => this[this.tabletblConfig_Extension.FKComputerColumn] = value; }
            public bool IsFKComputerNull() => this.IsNull(this.tabletblConfig_Extension.FKComputerColumn);
            public void SetFKComputerNull() => this[this.tabletblConfig_Extension.FKComputerColumn] = Convert.DBNull;
            public int PortState { get => (int)this[this.tabletblConfig_Extension.PortStateColumn]; set => this[this.tabletblConfig_Extension.PortStateColumn] = value; }
            public bool IsPortStateNull() => this.IsNull(this.tabletblConfig_Extension.PortStateColumn);
            public void SetPortStateNull() => this[this.tabletblConfig_Extension.PortStateColumn] = Convert.DBNull;
            public System.Guid FKCallflow { get => (System.Guid)this[this.tabletblConfig_Extension.FKCallflowColumn]; set => this[this.tabletblConfig_Extension.FKCallflowColumn] = value; }
            public bool IsFKCallflowNull() => this.IsNull(this.tabletblConfig_Extension.FKCallflowColumn);
            public void SetFKCallflowNull() => this[this.tabletblConfig_Extension.FKCallflowColumn] = Convert.DBNull;
            public string IPAddress { get => (string)this[this.tabletblConfig_Extension.IPAddressColumn]; set => this[this.tabletblConfig_Extension.IPAddressColumn] = value; }
            public bool IsIPAddressNull() => this.IsNull(this.tabletblConfig_Extension.IPAddressColumn);
            public void SetIPAddressNull() => this[this.tabletblConfig_Extension.IPAddressColumn] = Convert.DBNull;
            public System.Guid FkCos { get => (System.Guid)this[this.tabletblConfig_Extension.FkCosColumn]; set => this[this.tabletblConfig_Extension.FkCosColumn] = value; }
            public bool IsFkCosNull() => this.IsNull(this.tabletblConfig_Extension.FkCosColumn);
            public void SetFkCosNull() => this[this.tabletblConfig_Extension.FkCosColumn] = Convert.DBNull;
            public bool IsExternalHotDeskUserEnabled { get => (bool)this[this.tabletblConfig_Extension.IsExternalHotDeskUserEnabledColumn]; set => this[this.tabletblConfig_Extension.IsExternalHotDeskUserEnabledColumn] = value; }
            public bool IsIsExternalHotDeskUserEnabledNull() => this.IsNull(this.tabletblConfig_Extension.IsExternalHotDeskUserEnabledColumn);
            public void SetIsExternalHotDeskUserEnabledNull() => this[this.tabletblConfig_Extension.IsExternalHotDeskUserEnabledColumn] = Convert.DBNull;
            public string HotDeskUserExternalDialingPrefix { get => (string)this[this.tabletblConfig_Extension.HotDeskUserExternalDialingPrefixColumn]; set => this[this.tabletblConfig_Extension.HotDeskUserExternalDialingPrefixColumn] = value; }
            public bool IsHotDeskUserExternalDialingPrefixNull() => this.IsNull(this.tabletblConfig_Extension.HotDeskUserExternalDialingPrefixColumn);
            public void SetHotDeskUserExternalDialingPrefixNull() => this[this.tabletblConfig_Extension.HotDeskUserExternalDialingPrefixColumn] = Convert.DBNull;
            public string HotDeskUserExternalNumber { get => (string)this[this.tabletblConfig_Extension.HotDeskUserExternalNumberColumn]; set => this[this.tabletblConfig_Extension.HotDeskUserExternalNumberColumn] = value; }
            public bool IsHotDeskUserExternalNumberNull() => this.IsNull(this.tabletblConfig_Extension.HotDeskUserExternalNumberColumn);
            public void SetHotDeskUserExternalNumberNull() => this[this.tabletblConfig_Extension.HotDeskUserExternalNumberColumn] = Convert.DBNull;
            public int ServiceLevel { get => (int)this[this.tabletblConfig_Extension.ServiceLevelColumn]; set => this[this.tabletblConfig_Extension.ServiceLevelColumn] = value; }
            public bool IsServiceLevelNull() => this.IsNull(this.tabletblConfig_Extension.ServiceLevelColumn);
            public void SetServiceLevelNull() => this[this.tabletblConfig_Extension.ServiceLevelColumn] = Convert.DBNull;
            public bool AcdEnabled { get => (bool)this[this.tabletblConfig_Extension.AcdEnabledColumn]; set => this[this.tabletblConfig_Extension.AcdEnabledColumn] = value; }
            public bool IsAcdEnabledNull() => this.IsNull(this.tabletblConfig_Extension.AcdEnabledColumn);
            public void SetAcdEnabledNull() => this[this.tabletblConfig_Extension.AcdEnabledColumn] = Convert.DBNull;
        }
        public partial class tblConfig_ExtensionGroupDataTable : DSYourSite.DSYourSiteTable<tblConfig_ExtensionGroupRow> {
            public tblConfig_ExtensionGroupDataTable() : base("tblConfig_ExtensionGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Last_Modified", typeof(System.DateTime), "Auto_Programmed", typeof(bool), "Reporting", typeof(string), "FKExtensionType", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_ExtensionGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn FKExtensionTypeColumn => Columns["FKExtensionType"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_ExtensionGroupRow NewtblConfig_ExtensionGroupRow() => (tblConfig_ExtensionGroupRow)NewRow();
            public void AddtblConfig_ExtensionGroupRow(tblConfig_ExtensionGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_ExtensionGroupRow(tblConfig_ExtensionGroupRow row) => Rows.Remove(row);
            public tblConfig_ExtensionGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_ExtensionGroupRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_ExtensionGroupRow {
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_ExtensionGroup.PkeyColumn] = Convert.DBNull;
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_ExtensionGroup.NameColumn] = Convert.DBNull;
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_ExtensionGroup.Last_ModifiedColumn] = Convert.DBNull;
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_ExtensionGroup.Auto_ProgrammedColumn] = Convert.DBNull;
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_ExtensionGroup.ReportingColumn] = Convert.DBNull;
            public bool IsFKExtensionTypeNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.FKExtensionTypeColumn);
            public void SetFKExtensionTypeNull() => this[this.tabletblConfig_ExtensionGroup.FKExtensionTypeColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_ExtensionGroup.CreatedOnColumn]; set => this[this.tabletblConfig_ExtensionGroup.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_ExtensionGroup.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_ExtensionGroup.CreatedByColumn]; set => this[this.tabletblConfig_ExtensionGroup.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_ExtensionGroup.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_ExtensionGroup.ModifiedOnColumn]; set => this[this.tabletblConfig_ExtensionGroup.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_ExtensionGroup.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_ExtensionGroup.ModifiedByColumn]; set => this[this.tabletblConfig_ExtensionGroup.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_ExtensionGroup.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn]; set => this[this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_ExtensionGroup.FKSiteColumn]; set => this[this.tabletblConfig_ExtensionGroup.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_ExtensionGroup.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_ExtensionGroup.FKSiteColumn] = Convert.DBNull;
        }
        public partial class tblConfig_ExtensionGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_ExtensionGroupMembersRow> {
            public tblConfig_ExtensionGroupMembersDataTable() : base("tblConfig_ExtensionGroupMembers", "FKExtension", typeof(System.Guid), "FKExtensionGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_ExtensionGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKExtensionColumn => Columns["FKExtension"];
            public DataColumn FKExtensionGroupColumn => Columns["FKExtensionGroup"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_ExtensionGroupMembersRow NewtblConfig_ExtensionGroupMembersRow() => (tblConfig_ExtensionGroupMembersRow)NewRow();
            public void AddtblConfig_ExtensionGroupMembersRow(tblConfig_ExtensionGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_ExtensionGroupMembersRow(tblConfig_ExtensionGroupMembersRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_ExtensionGroupMembersRow {
            public bool IsFKExtensionNull() => this.IsNull(this.tabletblConfig_ExtensionGroupMembers.FKExtensionColumn);
            public void SetFKExtensionNull() => this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionColumn] = Convert.DBNull;
            public bool IsFKExtensionGroupNull() => this.IsNull(this.tabletblConfig_ExtensionGroupMembers.FKExtensionGroupColumn);
            public void SetFKExtensionGroupNull() => this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionGroupColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_ExtensionGroupMembers.CreatedOnColumn]; set => this[this.tabletblConfig_ExtensionGroupMembers.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_ExtensionGroupMembers.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_ExtensionGroupMembers.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn]; set => this[this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_ExtensionGroupMembers.ModifiedOnColumn]; set => this[this.tabletblConfig_ExtensionGroupMembers.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_ExtensionGroupMembers.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_ExtensionGroupMembers.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn]; set => this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn]; set => this[this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblConfig_TrunkDataTable : DSYourSite.DSYourSiteTable<tblConfig_TrunkRow> {
            public tblConfig_TrunkDataTable() : base("tblConfig_Trunk", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Last_Modified", typeof(System.DateTime), "Auto_Programmed", typeof(bool), "FKNode", typeof(System.Guid), "isActive", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "IsEnabledForMitai", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_TrunkDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn isActiveColumn => Columns["isActive"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn IsEnabledForMitaiColumn => Columns["IsEnabledForMitai"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_TrunkRow NewtblConfig_TrunkRow() => (tblConfig_TrunkRow)NewRow();
            public void AddtblConfig_TrunkRow(tblConfig_TrunkRow row) => Rows.Add(row);
            public void RemovetblConfig_TrunkRow(tblConfig_TrunkRow row) => Rows.Remove(row);
            public tblConfig_TrunkRow FindByPkey(System.Guid Pkey) => (tblConfig_TrunkRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_TrunkRow {
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Trunk.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Trunk.PkeyColumn] = Convert.DBNull;
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_Trunk.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_Trunk.NameColumn] = Convert.DBNull;
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_Trunk.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_Trunk.ReportingColumn] = Convert.DBNull;
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_Trunk.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_Trunk.Last_ModifiedColumn] = Convert.DBNull;
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_Trunk.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_Trunk.Auto_ProgrammedColumn] = Convert.DBNull;
            public bool IsFKNodeNull() => this.IsNull(this.tabletblConfig_Trunk.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblConfig_Trunk.FKNodeColumn] = Convert.DBNull;
            public bool IsisActiveNull() => this.IsNull(this.tabletblConfig_Trunk.isActiveColumn);
            public void SetisActiveNull() => this[this.tabletblConfig_Trunk.isActiveColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Trunk.CreatedOnColumn]; set => this[this.tabletblConfig_Trunk.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Trunk.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Trunk.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Trunk.CreatedByColumn]; set => this[this.tabletblConfig_Trunk.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Trunk.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Trunk.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Trunk.ModifiedOnColumn]; set => this[this.tabletblConfig_Trunk.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Trunk.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Trunk.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Trunk.ModifiedByColumn]; set => this[this.tabletblConfig_Trunk.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Trunk.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Trunk.ModifiedByColumn] = Convert.DBNull;
            public bool IsEnabledForMitai { get => (bool)this[this.tabletblConfig_Trunk.IsEnabledForMitaiColumn]; set => this[this.tabletblConfig_Trunk.IsEnabledForMitaiColumn] = value; }
            public bool IsIsEnabledForMitaiNull() => this.IsNull(this.tabletblConfig_Trunk.IsEnabledForMitaiColumn);
            public void SetIsEnabledForMitaiNull() => this[this.tabletblConfig_Trunk.IsEnabledForMitaiColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Trunk.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Trunk.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Trunk.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Trunk.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Trunk.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Trunk.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Trunk.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Trunk.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_Trunk.FKSiteColumn]; set => this[this.tabletblConfig_Trunk.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_Trunk.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_Trunk.FKSiteColumn] = Convert.DBNull;
        }
        public partial class tblConfig_TrunkGroupDataTable : DSYourSite.DSYourSiteTable<tblConfig_TrunkGroupRow> {
            public tblConfig_TrunkGroupDataTable() : base("tblConfig_TrunkGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "CallCosting_DoNotCostCalls", typeof(bool), "CallCosting_IsIntraSwitch", typeof(bool), "CallCosting_InboundCarrierPlan", typeof(System.Guid), "CallCosting_OutboundCarrierPlan", typeof(System.Guid), "CallCosting_CCMICarrierID", typeof(string), "FKNode", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_TrunkGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn CallCosting_DoNotCostCallsColumn => Columns["CallCosting_DoNotCostCalls"];
            public DataColumn CallCosting_IsIntraSwitchColumn => Columns["CallCosting_IsIntraSwitch"];
            public DataColumn CallCosting_InboundCarrierPlanColumn => Columns["CallCosting_InboundCarrierPlan"];
            public DataColumn CallCosting_OutboundCarrierPlanColumn => Columns["CallCosting_OutboundCarrierPlan"];
            public DataColumn CallCosting_CCMICarrierIDColumn => Columns["CallCosting_CCMICarrierID"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_TrunkGroupRow NewtblConfig_TrunkGroupRow() => (tblConfig_TrunkGroupRow)NewRow();
            public void AddtblConfig_TrunkGroupRow(tblConfig_TrunkGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_TrunkGroupRow(tblConfig_TrunkGroupRow row) => Rows.Remove(row);
            public tblConfig_TrunkGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_TrunkGroupRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_TrunkGroupRow {
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_TrunkGroup.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_TrunkGroup.PkeyColumn] = Convert.DBNull;
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_TrunkGroup.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_TrunkGroup.NameColumn] = Convert.DBNull;
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_TrunkGroup.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_TrunkGroup.ReportingColumn] = Convert.DBNull;
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_TrunkGroup.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_TrunkGroup.Auto_ProgrammedColumn] = Convert.DBNull;
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_TrunkGroup.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_TrunkGroup.Last_ModifiedColumn] = Convert.DBNull;
            public bool IsCallCosting_DoNotCostCallsNull() => this.IsNull(this.tabletblConfig_TrunkGroup.CallCosting_DoNotCostCallsColumn);
            public void SetCallCosting_DoNotCostCallsNull() => this[this.tabletblConfig_TrunkGroup.CallCosting_DoNotCostCallsColumn] = Convert.DBNull;
            public bool IsCallCosting_IsIntraSwitchNull() => this.IsNull(this.tabletblConfig_TrunkGroup.CallCosting_IsIntraSwitchColumn);
            public void SetCallCosting_IsIntraSwitchNull() => this[this.tabletblConfig_TrunkGroup.CallCosting_IsIntraSwitchColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_TrunkGroup.CreatedOnColumn]; set => this[this.tabletblConfig_TrunkGroup.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_TrunkGroup.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_TrunkGroup.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_TrunkGroup.CreatedByColumn]; set => this[this.tabletblConfig_TrunkGroup.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_TrunkGroup.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_TrunkGroup.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_TrunkGroup.ModifiedOnColumn]; set => this[this.tabletblConfig_TrunkGroup.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_TrunkGroup.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_TrunkGroup.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_TrunkGroup.ModifiedByColumn]; set => this[this.tabletblConfig_TrunkGroup.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_TrunkGroup.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_TrunkGroup.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_TrunkGroup.CreatedByClientIdColumn]; set => this[this.tabletblConfig_TrunkGroup.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_TrunkGroup.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_TrunkGroup.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_TrunkGroup.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_TrunkGroup.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_TrunkGroup.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_TrunkGroup.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_TrunkGroup.FKSiteColumn]; set => this[this.tabletblConfig_TrunkGroup.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_TrunkGroup.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_TrunkGroup.FKSiteColumn] = Convert.DBNull;
        }
        public partial class tblConfig_TrunkGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_TrunkGroupMembersRow> {
            public tblConfig_TrunkGroupMembersDataTable() : base("tblConfig_TrunkGroupMembers", "FKTrunk", typeof(System.Guid), "FKTrunkGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_TrunkGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKTrunkColumn => Columns["FKTrunk"];
            public DataColumn FKTrunkGroupColumn => Columns["FKTrunkGroup"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_TrunkGroupMembersRow NewtblConfig_TrunkGroupMembersRow() => (tblConfig_TrunkGroupMembersRow)NewRow();
            public void AddtblConfig_TrunkGroupMembersRow(tblConfig_TrunkGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_TrunkGroupMembersRow(tblConfig_TrunkGroupMembersRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_TrunkGroupMembersRow {
            public bool IsFKTrunkNull() => this.IsNull(this.tabletblConfig_TrunkGroupMembers.FKTrunkColumn);
            public void SetFKTrunkNull() => this[this.tabletblConfig_TrunkGroupMembers.FKTrunkColumn] = Convert.DBNull;
            public bool IsFKTrunkGroupNull() => this.IsNull(this.tabletblConfig_TrunkGroupMembers.FKTrunkGroupColumn);
            public void SetFKTrunkGroupNull() => this[this.tabletblConfig_TrunkGroupMembers.FKTrunkGroupColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_TrunkGroupMembers.CreatedOnColumn]; set => this[this.tabletblConfig_TrunkGroupMembers.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_TrunkGroupMembers.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_TrunkGroupMembers.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_TrunkGroupMembers.CreatedByColumn]; set => this[this.tabletblConfig_TrunkGroupMembers.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_TrunkGroupMembers.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_TrunkGroupMembers.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_TrunkGroupMembers.ModifiedOnColumn]; set => this[this.tabletblConfig_TrunkGroupMembers.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_TrunkGroupMembers.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_TrunkGroupMembers.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_TrunkGroupMembers.ModifiedByColumn]; set => this[this.tabletblConfig_TrunkGroupMembers.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_TrunkGroupMembers.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_TrunkGroupMembers.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_TrunkGroupMembers.CreatedByClientIdColumn]; set => this[this.tabletblConfig_TrunkGroupMembers.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_TrunkGroupMembers.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_TrunkGroupMembers.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_TrunkGroupMembers.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_TrunkGroupMembers.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_TrunkGroupMembers.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_TrunkGroupMembers.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblConfig_EmployeeExtensionMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_EmployeeExtensionMembersRow> {
            public tblConfig_EmployeeExtensionMembersDataTable() : base("tblConfig_EmployeeExtensionMembers", "FKEmployee", typeof(System.Guid), "FKExtension", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_EmployeeExtensionMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKExtensionColumn => Columns["FKExtension"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_EmployeeExtensionMembersRow NewtblConfig_EmployeeExtensionMembersRow() => (tblConfig_EmployeeExtensionMembersRow)NewRow();
            public void AddtblConfig_EmployeeExtensionMembersRow(tblConfig_EmployeeExtensionMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_EmployeeExtensionMembersRow(tblConfig_EmployeeExtensionMembersRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_EmployeeExtensionMembersRow {
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn] = Convert.DBNull;
            public bool IsFKExtensionNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn);
            public void SetFKExtensionNull() => this[this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_EmployeeExtensionMembers.CreatedOnColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedOnColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        private tblConfig_AgentDataTable tabletblConfig_Agent;
        public tblConfig_AgentDataTable tblConfig_Agent => this.tabletblConfig_Agent;
        private tblConfig_AgentGroupDataTable tabletblConfig_AgentGroup;
        public tblConfig_AgentGroupDataTable tblConfig_AgentGroup => this.tabletblConfig_AgentGroup;
        private tblConfig_AgentGroupMembersDataTable tabletblConfig_AgentGroupMembers;
        public tblConfig_AgentGroupMembersDataTable tblConfig_AgentGroupMembers => this.tabletblConfig_AgentGroupMembers;
        private tblConfig_Attributes_Mitai_QueueDataTable tabletblConfig_Attributes_Mitai_Queue;
        public tblConfig_Attributes_Mitai_QueueDataTable tblConfig_Attributes_Mitai_Queue => this.tabletblConfig_Attributes_Mitai_Queue;
        private tblConfig_EmployeeDataTable tabletblConfig_Employee;
        public tblConfig_EmployeeDataTable tblConfig_Employee => this.tabletblConfig_Employee;
        private tblConfig_QueueDataTable tabletblConfig_Queue;
        public tblConfig_QueueDataTable tblConfig_Queue => this.tabletblConfig_Queue;
        private tblConfig_QueueAgentGroupMembersDataTable tabletblConfig_QueueAgentGroupMembers;
        public tblConfig_QueueAgentGroupMembersDataTable tblConfig_QueueAgentGroupMembers => this.tabletblConfig_QueueAgentGroupMembers;
        private tblEnterprise_ClusterNameDataTable tabletblEnterprise_ClusterName;
        public tblEnterprise_ClusterNameDataTable tblEnterprise_ClusterName => this.tabletblEnterprise_ClusterName;
        private tblEnterprise_ComputerDataTable tabletblEnterprise_Computer;
        public tblEnterprise_ComputerDataTable tblEnterprise_Computer => this.tabletblEnterprise_Computer;
        private tblEnterpriseConfig_EnterpriseDataTable tabletblEnterpriseConfig_Enterprise;
        public tblEnterpriseConfig_EnterpriseDataTable tblEnterpriseConfig_Enterprise => this.tabletblEnterpriseConfig_Enterprise;
        private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
        public tblEnterpriseConfig_NodeDataTable tblEnterpriseConfig_Node => this.tabletblEnterpriseConfig_Node;
        private tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;
        public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI => this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;
        private tblEnterpriseConfig_Node_Attributes_ICP3300DataTable tabletblEnterpriseConfig_Node_Attributes_ICP3300;
        public tblEnterpriseConfig_Node_Attributes_ICP3300DataTable tblEnterpriseConfig_Node_Attributes_ICP3300 => this.tabletblEnterpriseConfig_Node_Attributes_ICP3300;
        private tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000ACD;
        public tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable tblEnterpriseConfig_Node_Attributes_SX2000ACD => this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD;
        private tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI;
        public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable tblEnterpriseConfig_Node_Attributes_SX2000MiTAI => this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI;
        private tblEnterpriseConfig_SiteDataTable tabletblEnterpriseConfig_Site;
        public tblEnterpriseConfig_SiteDataTable tblEnterpriseConfig_Site => this.tabletblEnterpriseConfig_Site;
        private tblConfig_ExtensionDataTable tabletblConfig_Extension;
        public tblConfig_ExtensionDataTable tblConfig_Extension => this.tabletblConfig_Extension;
        private tblConfig_ExtensionGroupDataTable tabletblConfig_ExtensionGroup;
        public tblConfig_ExtensionGroupDataTable tblConfig_ExtensionGroup => this.tabletblConfig_ExtensionGroup;
        private tblConfig_ExtensionGroupMembersDataTable tabletblConfig_ExtensionGroupMembers;
        public tblConfig_ExtensionGroupMembersDataTable tblConfig_ExtensionGroupMembers => this.tabletblConfig_ExtensionGroupMembers;
        private tblConfig_TrunkDataTable tabletblConfig_Trunk;
        public tblConfig_TrunkDataTable tblConfig_Trunk => this.tabletblConfig_Trunk;
        private tblConfig_TrunkGroupDataTable tabletblConfig_TrunkGroup;
        public tblConfig_TrunkGroupDataTable tblConfig_TrunkGroup => this.tabletblConfig_TrunkGroup;
        private tblConfig_TrunkGroupMembersDataTable tabletblConfig_TrunkGroupMembers;
        public tblConfig_TrunkGroupMembersDataTable tblConfig_TrunkGroupMembers => this.tabletblConfig_TrunkGroupMembers;
        private tblConfig_EmployeeExtensionMembersDataTable tabletblConfig_EmployeeExtensionMembers;
        public tblConfig_EmployeeExtensionMembersDataTable tblConfig_EmployeeExtensionMembers => this.tabletblConfig_EmployeeExtensionMembers;
        private DataRelation relationFK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers;
        private DataRelation relationFK_tblConfig_ExtensionGroupMembers_tblConfig_Extension;
        private DataRelation relationFK_tblConfig_ExtensionGroupMembers_tblConfig_ExtensionGroup;
        private DataRelation relationFK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers;
        private DataRelation relationFK_tblConfig_TrunkGroupMembers_tblConfig_Trunk;
        private DataRelation relationFK_tblConfig_TrunkGroupMembers_tblConfig_TrunkGroup;
        private DataRelation relationFK_tblEnterpriseConfig_Node_tblConfig_Extension;
        private DataRelation relationFK_tblEnterpriseConfig_Node_tblConfig_Trunk;
        private DataRelation relationFK_tblEnterpriseConfig_Node_tblConfig_TrunkGroup;
        private DataRelation relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_Agent_tblConfig_Agent_fk_constraint;
        private DataRelation relationtblConfig_Employee_tblConfig_Agent_fk_constraint;
        private DataRelation relationtblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint;
        private DataRelation relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint;
        private DataRelation relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint;
        public DSVA() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
