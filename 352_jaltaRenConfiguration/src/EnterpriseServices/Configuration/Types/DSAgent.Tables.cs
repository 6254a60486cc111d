// The typed tables, rows and row events of DSAgent that none of its pieces holds, and the DataSet members they lack:
// each table's columns and types are those its rows and relations read (else the database table's, as the data adapters of 006 name them).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;

    public partial class DSAgent {
        public partial class tblConfig_AgentDataTable : DSYourSite.DSYourSiteTable<tblConfig_AgentRow> {
            public tblConfig_AgentDataTable() : base("tblConfig_Agent", "FKSite", typeof(System.Guid), "FKEmployee", typeof(System.Guid), "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "FKFailOver", typeof(System.Guid), "FKMasterAgent", typeof(System.Guid), "FirstName", typeof(string), "LastName", typeof(string), "Last_Modified", typeof(System.DateTime), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "ExistsOnPBX", typeof(bool), "LastModifiedIdentity", typeof(string), "isActive", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "IsRealTime", typeof(bool), "IsEnabledForMitai", typeof(bool), "IsHotDesking", typeof(bool), "FKCOS", typeof(System.Guid), "FKCOR", typeof(System.Guid), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsExternalHotDeskUserEnabled", typeof(bool), "HotDeskUserExternalDialingPrefix", typeof(string), "HotDeskUserExternalNumber", typeof(string), "IsOffboardVoice", typeof(bool), "IntegratedSoftphonePassword", typeof(string), "FKGatewayMediaServer", typeof(System.Guid)) { }
            internal tblConfig_AgentDataTable(DataTable table) : base(table) { }
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKFailOverColumn => Columns["FKFailOver"];
            public DataColumn FKMasterAgentColumn => Columns["FKMasterAgent"];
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
            internal tblConfig_AgentDataTable(bool initExpressions) : this() { }
            public tblConfig_AgentRow FindByPkey(System.Guid Pkey) => (tblConfig_AgentRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_AgentRow : DataRow {
            private tblConfig_AgentDataTable tabletblConfig_Agent;
            internal tblConfig_AgentRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Agent = (tblConfig_AgentDataTable)this.Table; }
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_Agent.FKSiteColumn]; set => this[this.tabletblConfig_Agent.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_Agent.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_Agent.FKSiteColumn] = Convert.DBNull;
            public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblConfig_Agent.FKEmployeeColumn]; set => this[this.tabletblConfig_Agent.FKEmployeeColumn] = value; }
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblConfig_Agent.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblConfig_Agent.FKEmployeeColumn] = Convert.DBNull;
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblConfig_Agent.FKNodeColumn]; set => this[this.tabletblConfig_Agent.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblConfig_Agent.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblConfig_Agent.FKNodeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Agent.PkeyColumn]; set => this[this.tabletblConfig_Agent.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Agent.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Agent.PkeyColumn] = Convert.DBNull;
            public System.Guid FKFailOver { get => (System.Guid)this[this.tabletblConfig_Agent.FKFailOverColumn]; set => this[this.tabletblConfig_Agent.FKFailOverColumn] = value; }
            public bool IsFKFailOverNull() => this.IsNull(this.tabletblConfig_Agent.FKFailOverColumn);
            public void SetFKFailOverNull() => this[this.tabletblConfig_Agent.FKFailOverColumn] = Convert.DBNull;
            public System.Guid FKMasterAgent { get => (System.Guid)this[this.tabletblConfig_Agent.FKMasterAgentColumn]; set => this[this.tabletblConfig_Agent.FKMasterAgentColumn] = value; }
            public bool IsFKMasterAgentNull() => this.IsNull(this.tabletblConfig_Agent.FKMasterAgentColumn);
            public void SetFKMasterAgentNull() => this[this.tabletblConfig_Agent.FKMasterAgentColumn] = Convert.DBNull;
            public string FirstName { get => (string)this[this.tabletblConfig_Agent.FirstNameColumn]; set => this[this.tabletblConfig_Agent.FirstNameColumn] = value; }
            public bool IsFirstNameNull() => this.IsNull(this.tabletblConfig_Agent.FirstNameColumn);
            public void SetFirstNameNull() => this[this.tabletblConfig_Agent.FirstNameColumn] = Convert.DBNull;
            public string LastName { get => (string)this[this.tabletblConfig_Agent.LastNameColumn]; set => this[this.tabletblConfig_Agent.LastNameColumn] = value; }
            public bool IsLastNameNull() => this.IsNull(this.tabletblConfig_Agent.LastNameColumn);
            public void SetLastNameNull() => this[this.tabletblConfig_Agent.LastNameColumn] = Convert.DBNull;
            public System.DateTime Last_Modified { get => (System.DateTime)this[this.tabletblConfig_Agent.Last_ModifiedColumn]; set => this[this.tabletblConfig_Agent.Last_ModifiedColumn] = value; }
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_Agent.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_Agent.Last_ModifiedColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_Agent.ReportingColumn]; set => this[this.tabletblConfig_Agent.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_Agent.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_Agent.ReportingColumn] = Convert.DBNull;
            public bool Auto_Programmed { get => (bool)this[this.tabletblConfig_Agent.Auto_ProgrammedColumn]; set => this[this.tabletblConfig_Agent.Auto_ProgrammedColumn] = value; }
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_Agent.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_Agent.Auto_ProgrammedColumn] = Convert.DBNull;
            public bool ExistsOnPBX { get => (bool)this[this.tabletblConfig_Agent.ExistsOnPBXColumn]; set => this[this.tabletblConfig_Agent.ExistsOnPBXColumn] = value; }
            public bool IsExistsOnPBXNull() => this.IsNull(this.tabletblConfig_Agent.ExistsOnPBXColumn);
            public void SetExistsOnPBXNull() => this[this.tabletblConfig_Agent.ExistsOnPBXColumn] = Convert.DBNull;
            public string LastModifiedIdentity { get => (string)this[this.tabletblConfig_Agent.LastModifiedIdentityColumn]; set => this[this.tabletblConfig_Agent.LastModifiedIdentityColumn] = value; }
            public bool IsLastModifiedIdentityNull() => this.IsNull(this.tabletblConfig_Agent.LastModifiedIdentityColumn);
            public void SetLastModifiedIdentityNull() => this[this.tabletblConfig_Agent.LastModifiedIdentityColumn] = Convert.DBNull;
            public bool isActive { get => (bool)this[this.tabletblConfig_Agent.isActiveColumn]; set => this[this.tabletblConfig_Agent.isActiveColumn] = value; }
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
            public tblConfig_AgentGroupMembersRow[] GettblConfig_AgentGroupMembersRows() => (tblConfig_AgentGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"]);
            public tblStateRow[] GettblStateRows() => (tblStateRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_AgenttblState"]);
            public tblAgentShiftRow[] GettblAgentShiftRows() => (tblAgentShiftRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_AgenttblAgentShift"]);
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow { get => (tblEnterpriseConfig_SiteRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"]); }
            public tblConfig_EmployeeRow tblConfig_EmployeeRow { get => (tblConfig_EmployeeRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"]); }
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"]); }
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Agent { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent"]); }
        }
        public partial class tblConfig_AgentGroupDataTable : DSYourSite.DSYourSiteTable<tblConfig_AgentGroupRow> {
            public tblConfig_AgentGroupDataTable() : base("tblConfig_AgentGroup", "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "FKFailOver", typeof(System.Guid), "Name", typeof(string), "Dialable", typeof(string), "Last_Modified", typeof(System.DateTime), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "RealTimeEventsEnabled", typeof(bool), "QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn", typeof(bool), "ExistsOnPBX", typeof(bool), "LastModifiedIdentity", typeof(string), "GroupUsesSkills", typeof(bool), "isActive", typeof(bool), "IsRealTime", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsEnabledForVoice", typeof(bool), "IsEnabledForChat", typeof(bool), "IsEnabledForOpenMedia", typeof(bool), "IsEnabledForEmail", typeof(bool), "IsEnabledForSMS", typeof(bool), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_AgentGroupDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKFailOverColumn => Columns["FKFailOver"];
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
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_AgentGroup.PkeyColumn]; set => this[this.tabletblConfig_AgentGroup.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_AgentGroup.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_AgentGroup.PkeyColumn] = Convert.DBNull;
            public System.Guid FKFailOver { get => (System.Guid)this[this.tabletblConfig_AgentGroup.FKFailOverColumn]; set => this[this.tabletblConfig_AgentGroup.FKFailOverColumn] = value; }
            public bool IsFKFailOverNull() => this.IsNull(this.tabletblConfig_AgentGroup.FKFailOverColumn);
            public void SetFKFailOverNull() => this[this.tabletblConfig_AgentGroup.FKFailOverColumn] = Convert.DBNull;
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
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() => (tblConfig_QueueAgentGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers"]);
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"]); }
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup"]); }
        }
        public partial class tblConfig_AgentGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_AgentGroupMembersRow> {
            public tblConfig_AgentGroupMembersDataTable() : base("tblConfig_AgentGroupMembers", "FKAgentGroup", typeof(System.Guid), "FKAgent", typeof(System.Guid), "Pkey", typeof(System.Guid), "SkillLevel", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "Presence", typeof(int)) { }
            internal tblConfig_AgentGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKAgentGroupColumn => Columns["FKAgentGroup"];
            public DataColumn FKAgentColumn => Columns["FKAgent"];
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
            public System.Guid FKAgentGroup { get => (System.Guid)this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn]; set => this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn] = value; }
            public bool IsFKAgentGroupNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn);
            public void SetFKAgentGroupNull() => this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn] = Convert.DBNull;
            public System.Guid FKAgent { get => (System.Guid)this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn]; set => this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn] = value; }
            public bool IsFKAgentNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers.FKAgentColumn);
            public void SetFKAgentNull() => this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn] = Convert.DBNull;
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
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow { get => (tblConfig_AgentGroupRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"]); }
            public tblConfig_AgentRow tblConfig_AgentRow { get => (tblConfig_AgentRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"]); }
        }
        public partial class tblConfig_AgentGroupMembers_SkillLevelDataTable : DSYourSite.DSYourSiteTable<tblConfig_AgentGroupMembers_SkillLevelRow> {
            public tblConfig_AgentGroupMembers_SkillLevelDataTable() : base("tblConfig_AgentGroupMembers_SkillLevel", "FKAgentGroupMembers", typeof(System.Guid), "SkillLevel", typeof(int)) { }
            internal tblConfig_AgentGroupMembers_SkillLevelDataTable(DataTable table) : base(table) { }
            public DataColumn FKAgentGroupMembersColumn => Columns["FKAgentGroupMembers"];
            public DataColumn SkillLevelColumn => Columns["SkillLevel"];
            public tblConfig_AgentGroupMembers_SkillLevelRow NewtblConfig_AgentGroupMembers_SkillLevelRow() => (tblConfig_AgentGroupMembers_SkillLevelRow)NewRow();
            public void AddtblConfig_AgentGroupMembers_SkillLevelRow(tblConfig_AgentGroupMembers_SkillLevelRow row) => Rows.Add(row);
            public void RemovetblConfig_AgentGroupMembers_SkillLevelRow(tblConfig_AgentGroupMembers_SkillLevelRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_AgentGroupMembers_SkillLevelRow : DataRow {
            private tblConfig_AgentGroupMembers_SkillLevelDataTable tabletblConfig_AgentGroupMembers_SkillLevel;
            internal tblConfig_AgentGroupMembers_SkillLevelRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_AgentGroupMembers_SkillLevel = (tblConfig_AgentGroupMembers_SkillLevelDataTable)this.Table; }
            public System.Guid FKAgentGroupMembers { get => (System.Guid)this[this.tabletblConfig_AgentGroupMembers_SkillLevel.FKAgentGroupMembersColumn]; set => this[this.tabletblConfig_AgentGroupMembers_SkillLevel.FKAgentGroupMembersColumn] = value; }
            public bool IsFKAgentGroupMembersNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers_SkillLevel.FKAgentGroupMembersColumn);
            public void SetFKAgentGroupMembersNull() => this[this.tabletblConfig_AgentGroupMembers_SkillLevel.FKAgentGroupMembersColumn] = Convert.DBNull;
            public int SkillLevel { get => (int)this[this.tabletblConfig_AgentGroupMembers_SkillLevel.SkillLevelColumn]; set => this[this.tabletblConfig_AgentGroupMembers_SkillLevel.SkillLevelColumn] = value; }
            public bool IsSkillLevelNull() => this.IsNull(this.tabletblConfig_AgentGroupMembers_SkillLevel.SkillLevelColumn);
            public void SetSkillLevelNull() => this[this.tabletblConfig_AgentGroupMembers_SkillLevel.SkillLevelColumn] = Convert.DBNull;
        }
        public partial class tblConfig_EmployeeDataTable : DSYourSite.DSYourSiteTable<tblConfig_EmployeeRow> {
            public tblConfig_EmployeeDataTable() : base("tblConfig_Employee", "Pkey", typeof(System.Guid), "FirstName", typeof(string), "LastName", typeof(string), "MiddleName", typeof(string), "Suffix", typeof(string), "Reporting", typeof(string), "Active_Date", typeof(System.DateTime), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "EmailAddress", typeof(string), "IsScheduled", typeof(bool), "IsSupervisor", typeof(bool), "SubscriberPlanID", typeof(System.Guid), "NickName", typeof(string), "SupervisorID", typeof(System.Guid), "IsActive", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "Phone", typeof(string), "StreetAddress", typeof(string), "ZipPostal", typeof(string), "Pager", typeof(string), "StateProvince", typeof(string), "City", typeof(string), "Country", typeof(System.Guid), "BirthDate", typeof(System.DateTime), "Fax", typeof(string), "BusinessPhone", typeof(string), "ECName", typeof(string), "ECRelationship", typeof(string), "ECPhone", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "AssociatedIdentity", typeof(string), "ExistsInAD", typeof(bool), "TelephonyEndPointType", typeof(int), "SupervisorLicenseType", typeof(int), "FKWorkLoad", typeof(System.Guid), "HasLicenseForMCC", typeof(bool), "HasLicenseForVoice", typeof(bool), "HasLicenseForScreenPop", typeof(bool), "PhotoUrl", typeof(string), "SipAddress", typeof(string), "LineURI", typeof(string), "CloudlinkId", typeof(string), "IsMaySeeAllQueuesEnabled", typeof(bool), "CloudLinkChatEnabled", typeof(bool)) { }
            internal tblConfig_EmployeeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FirstNameColumn => Columns["FirstName"];
            public DataColumn LastNameColumn => Columns["LastName"];
            public DataColumn MiddleNameColumn => Columns["MiddleName"];
            public DataColumn SuffixColumn => Columns["Suffix"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Active_DateColumn => Columns["Active_Date"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn EmailAddressColumn => Columns["EmailAddress"];
            public DataColumn IsScheduledColumn => Columns["IsScheduled"];
            public DataColumn IsSupervisorColumn => Columns["IsSupervisor"];
            public DataColumn SubscriberPlanIDColumn => Columns["SubscriberPlanID"];
            public DataColumn NickNameColumn => Columns["NickName"];
            public DataColumn SupervisorIDColumn => Columns["SupervisorID"];
            public DataColumn IsActiveColumn => Columns["IsActive"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn PhoneColumn => Columns["Phone"];
            public DataColumn StreetAddressColumn => Columns["StreetAddress"];
            public DataColumn ZipPostalColumn => Columns["ZipPostal"];
            public DataColumn PagerColumn => Columns["Pager"];
            public DataColumn StateProvinceColumn => Columns["StateProvince"];
            public DataColumn CityColumn => Columns["City"];
            public DataColumn CountryColumn => Columns["Country"];
            public DataColumn BirthDateColumn => Columns["BirthDate"];
            public DataColumn FaxColumn => Columns["Fax"];
            public DataColumn BusinessPhoneColumn => Columns["BusinessPhone"];
            public DataColumn ECNameColumn => Columns["ECName"];
            public DataColumn ECRelationshipColumn => Columns["ECRelationship"];
            public DataColumn ECPhoneColumn => Columns["ECPhone"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn AssociatedIdentityColumn => Columns["AssociatedIdentity"];
            public DataColumn ExistsInADColumn => Columns["ExistsInAD"];
            public DataColumn TelephonyEndPointTypeColumn => Columns["TelephonyEndPointType"];
            public DataColumn SupervisorLicenseTypeColumn => Columns["SupervisorLicenseType"];
            public DataColumn FKWorkLoadColumn => Columns["FKWorkLoad"];
            public DataColumn HasLicenseForMCCColumn => Columns["HasLicenseForMCC"];
            public DataColumn HasLicenseForVoiceColumn => Columns["HasLicenseForVoice"];
            public DataColumn HasLicenseForScreenPopColumn => Columns["HasLicenseForScreenPop"];
            public DataColumn PhotoUrlColumn => Columns["PhotoUrl"];
            public DataColumn SipAddressColumn => Columns["SipAddress"];
            public DataColumn LineURIColumn => Columns["LineURI"];
            public DataColumn CloudlinkIdColumn => Columns["CloudlinkId"];
            public DataColumn IsMaySeeAllQueuesEnabledColumn => Columns["IsMaySeeAllQueuesEnabled"];
            public DataColumn CloudLinkChatEnabledColumn => Columns["CloudLinkChatEnabled"];
            public tblConfig_EmployeeRow NewtblConfig_EmployeeRow() => (tblConfig_EmployeeRow)NewRow();
            public void AddtblConfig_EmployeeRow(tblConfig_EmployeeRow row) => Rows.Add(row);
            public void RemovetblConfig_EmployeeRow(tblConfig_EmployeeRow row) => Rows.Remove(row);
            public tblConfig_EmployeeRow FindByPkey(System.Guid Pkey) => (tblConfig_EmployeeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_EmployeeRow {
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Employee.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Employee.PkeyColumn] = Convert.DBNull;
            public bool IsFirstNameNull() => this.IsNull(this.tabletblConfig_Employee.FirstNameColumn);
            public void SetFirstNameNull() => this[this.tabletblConfig_Employee.FirstNameColumn] = Convert.DBNull;
            public bool IsLastNameNull() => this.IsNull(this.tabletblConfig_Employee.LastNameColumn);
            public void SetLastNameNull() => this[this.tabletblConfig_Employee.LastNameColumn] = Convert.DBNull;
            public string MiddleName { get => (string)this[this.tabletblConfig_Employee.MiddleNameColumn]; set => this[this.tabletblConfig_Employee.MiddleNameColumn] = value; }
            public bool IsMiddleNameNull() => this.IsNull(this.tabletblConfig_Employee.MiddleNameColumn);
            public void SetMiddleNameNull() => this[this.tabletblConfig_Employee.MiddleNameColumn] = Convert.DBNull;
            public string Suffix { get => (string)this[this.tabletblConfig_Employee.SuffixColumn]; set => this[this.tabletblConfig_Employee.SuffixColumn] = value; }
            public bool IsSuffixNull() => this.IsNull(this.tabletblConfig_Employee.SuffixColumn);
            public void SetSuffixNull() => this[this.tabletblConfig_Employee.SuffixColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_Employee.ReportingColumn]; set => this[this.tabletblConfig_Employee.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_Employee.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_Employee.ReportingColumn] = Convert.DBNull;
            public System.DateTime Active_Date { get => (System.DateTime)this[this.tabletblConfig_Employee.Active_DateColumn]; set => this[this.tabletblConfig_Employee.Active_DateColumn] = value; }
            public bool IsActive_DateNull() => this.IsNull(this.tabletblConfig_Employee.Active_DateColumn);
            public void SetActive_DateNull() => this[this.tabletblConfig_Employee.Active_DateColumn] = Convert.DBNull;
            public bool Auto_Programmed { get => (bool)this[this.tabletblConfig_Employee.Auto_ProgrammedColumn]; set => this[this.tabletblConfig_Employee.Auto_ProgrammedColumn] = value; }
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_Employee.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_Employee.Auto_ProgrammedColumn] = Convert.DBNull;
            public System.DateTime Last_Modified { get => (System.DateTime)this[this.tabletblConfig_Employee.Last_ModifiedColumn]; set => this[this.tabletblConfig_Employee.Last_ModifiedColumn] = value; }
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_Employee.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_Employee.Last_ModifiedColumn] = Convert.DBNull;
            public string EmailAddress { get => (string)this[this.tabletblConfig_Employee.EmailAddressColumn]; set => this[this.tabletblConfig_Employee.EmailAddressColumn] = value; }
            public bool IsEmailAddressNull() => this.IsNull(this.tabletblConfig_Employee.EmailAddressColumn);
            public void SetEmailAddressNull() => this[this.tabletblConfig_Employee.EmailAddressColumn] = Convert.DBNull;
            public bool IsScheduled { get => (bool)this[this.tabletblConfig_Employee.IsScheduledColumn]; set => this[this.tabletblConfig_Employee.IsScheduledColumn] = value; }
            public bool IsIsScheduledNull() => this.IsNull(this.tabletblConfig_Employee.IsScheduledColumn);
            public void SetIsScheduledNull() => this[this.tabletblConfig_Employee.IsScheduledColumn] = Convert.DBNull;
            public bool IsSupervisor { get => (bool)this[this.tabletblConfig_Employee.IsSupervisorColumn]; set => this[this.tabletblConfig_Employee.IsSupervisorColumn] = value; }
            public bool IsIsSupervisorNull() => this.IsNull(this.tabletblConfig_Employee.IsSupervisorColumn);
            public void SetIsSupervisorNull() => this[this.tabletblConfig_Employee.IsSupervisorColumn] = Convert.DBNull;
            public System.Guid SubscriberPlanID { get => (System.Guid)this[this.tabletblConfig_Employee.SubscriberPlanIDColumn]; set => this[this.tabletblConfig_Employee.SubscriberPlanIDColumn] = value; }
            public bool IsSubscriberPlanIDNull() => this.IsNull(this.tabletblConfig_Employee.SubscriberPlanIDColumn);
            public void SetSubscriberPlanIDNull() => this[this.tabletblConfig_Employee.SubscriberPlanIDColumn] = Convert.DBNull;
            public string NickName { get => (string)this[this.tabletblConfig_Employee.NickNameColumn]; set => this[this.tabletblConfig_Employee.NickNameColumn] = value; }
            public bool IsNickNameNull() => this.IsNull(this.tabletblConfig_Employee.NickNameColumn);
            public void SetNickNameNull() => this[this.tabletblConfig_Employee.NickNameColumn] = Convert.DBNull;
            public System.Guid SupervisorID { get => (System.Guid)this[this.tabletblConfig_Employee.SupervisorIDColumn]; set => this[this.tabletblConfig_Employee.SupervisorIDColumn] = value; }
            public bool IsSupervisorIDNull() => this.IsNull(this.tabletblConfig_Employee.SupervisorIDColumn);
            public void SetSupervisorIDNull() => this[this.tabletblConfig_Employee.SupervisorIDColumn] = Convert.DBNull;
            public bool IsActive { get => (bool)this[this.tabletblConfig_Employee.IsActiveColumn]; set => this[this.tabletblConfig_Employee.IsActiveColumn] = value; }
            public bool IsIsActiveNull() => this.IsNull(this.tabletblConfig_Employee.IsActiveColumn);
            public void SetIsActiveNull() => this[this.tabletblConfig_Employee.IsActiveColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Employee.CreatedOnColumn]; set => this[this.tabletblConfig_Employee.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Employee.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Employee.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Employee.CreatedByColumn]; set => this[this.tabletblConfig_Employee.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Employee.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Employee.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Employee.ModifiedOnColumn]; set => this[this.tabletblConfig_Employee.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Employee.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Employee.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Employee.ModifiedByColumn]; set => this[this.tabletblConfig_Employee.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Employee.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Employee.ModifiedByColumn] = Convert.DBNull;
            public string Phone { get => (string)this[this.tabletblConfig_Employee.PhoneColumn]; set => this[this.tabletblConfig_Employee.PhoneColumn] = value; }
            public bool IsPhoneNull() => this.IsNull(this.tabletblConfig_Employee.PhoneColumn);
            public void SetPhoneNull() => this[this.tabletblConfig_Employee.PhoneColumn] = Convert.DBNull;
            public string StreetAddress { get => (string)this[this.tabletblConfig_Employee.StreetAddressColumn]; set => this[this.tabletblConfig_Employee.StreetAddressColumn] = value; }
            public bool IsStreetAddressNull() => this.IsNull(this.tabletblConfig_Employee.StreetAddressColumn);
            public void SetStreetAddressNull() => this[this.tabletblConfig_Employee.StreetAddressColumn] = Convert.DBNull;
            public string ZipPostal { get => (string)this[this.tabletblConfig_Employee.ZipPostalColumn]; set => this[this.tabletblConfig_Employee.ZipPostalColumn] = value; }
            public bool IsZipPostalNull() => this.IsNull(this.tabletblConfig_Employee.ZipPostalColumn);
            public void SetZipPostalNull() => this[this.tabletblConfig_Employee.ZipPostalColumn] = Convert.DBNull;
            public string Pager { get => (string)this[this.tabletblConfig_Employee.PagerColumn]; set => this[this.tabletblConfig_Employee.PagerColumn] = value; }
            public bool IsPagerNull() => this.IsNull(this.tabletblConfig_Employee.PagerColumn);
            public void SetPagerNull() => this[this.tabletblConfig_Employee.PagerColumn] = Convert.DBNull;
            public string StateProvince { get => (string)this[this.tabletblConfig_Employee.StateProvinceColumn]; set => this[this.tabletblConfig_Employee.StateProvinceColumn] = value; }
            public bool IsStateProvinceNull() => this.IsNull(this.tabletblConfig_Employee.StateProvinceColumn);
            public void SetStateProvinceNull() => this[this.tabletblConfig_Employee.StateProvinceColumn] = Convert.DBNull;
            public string City { get => (string)this[this.tabletblConfig_Employee.CityColumn]; set => this[this.tabletblConfig_Employee.CityColumn] = value; }
            public bool IsCityNull() => this.IsNull(this.tabletblConfig_Employee.CityColumn);
            public void SetCityNull() => this[this.tabletblConfig_Employee.CityColumn] = Convert.DBNull;
            public System.Guid Country { get => (System.Guid)this[this.tabletblConfig_Employee.CountryColumn]; set => this[this.tabletblConfig_Employee.CountryColumn] = value; }
            public bool IsCountryNull() => this.IsNull(this.tabletblConfig_Employee.CountryColumn);
            public void SetCountryNull() => this[this.tabletblConfig_Employee.CountryColumn] = Convert.DBNull;
            public System.DateTime BirthDate { get => (System.DateTime)this[this.tabletblConfig_Employee.BirthDateColumn]; set => this[this.tabletblConfig_Employee.BirthDateColumn] = value; }
            public bool IsBirthDateNull() => this.IsNull(this.tabletblConfig_Employee.BirthDateColumn);
            public void SetBirthDateNull() => this[this.tabletblConfig_Employee.BirthDateColumn] = Convert.DBNull;
            public string Fax { get => (string)this[this.tabletblConfig_Employee.FaxColumn]; set => this[this.tabletblConfig_Employee.FaxColumn] = value; }
            public bool IsFaxNull() => this.IsNull(this.tabletblConfig_Employee.FaxColumn);
            public void SetFaxNull() => this[this.tabletblConfig_Employee.FaxColumn] = Convert.DBNull;
            public string BusinessPhone { get => (string)this[this.tabletblConfig_Employee.BusinessPhoneColumn]; set => this[this.tabletblConfig_Employee.BusinessPhoneColumn] = value; }
            public bool IsBusinessPhoneNull() => this.IsNull(this.tabletblConfig_Employee.BusinessPhoneColumn);
            public void SetBusinessPhoneNull() => this[this.tabletblConfig_Employee.BusinessPhoneColumn] = Convert.DBNull;
            public string ECName { get => (string)this[this.tabletblConfig_Employee.ECNameColumn]; set => this[this.tabletblConfig_Employee.ECNameColumn] = value; }
            public bool IsECNameNull() => this.IsNull(this.tabletblConfig_Employee.ECNameColumn);
            public void SetECNameNull() => this[this.tabletblConfig_Employee.ECNameColumn] = Convert.DBNull;
            public string ECRelationship { get => (string)this[this.tabletblConfig_Employee.ECRelationshipColumn]; set => this[this.tabletblConfig_Employee.ECRelationshipColumn] = value; }
            public bool IsECRelationshipNull() => this.IsNull(this.tabletblConfig_Employee.ECRelationshipColumn);
            public void SetECRelationshipNull() => this[this.tabletblConfig_Employee.ECRelationshipColumn] = Convert.DBNull;
            public string ECPhone { get => (string)this[this.tabletblConfig_Employee.ECPhoneColumn]; set => this[this.tabletblConfig_Employee.ECPhoneColumn] = value; }
            public bool IsECPhoneNull() => this.IsNull(this.tabletblConfig_Employee.ECPhoneColumn);
            public void SetECPhoneNull() => this[this.tabletblConfig_Employee.ECPhoneColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Employee.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Employee.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Employee.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Employee.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Employee.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Employee.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Employee.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Employee.ModifiedByClientIdColumn] = Convert.DBNull;
            public string AssociatedIdentity { get => (string)this[this.tabletblConfig_Employee.AssociatedIdentityColumn]; set => this[this.tabletblConfig_Employee.AssociatedIdentityColumn] = value; }
            public bool IsAssociatedIdentityNull() => this.IsNull(this.tabletblConfig_Employee.AssociatedIdentityColumn);
            public void SetAssociatedIdentityNull() => this[this.tabletblConfig_Employee.AssociatedIdentityColumn] = Convert.DBNull;
            public bool ExistsInAD { get => (bool)this[this.tabletblConfig_Employee.ExistsInADColumn]; set => this[this.tabletblConfig_Employee.ExistsInADColumn] = value; }
            public bool IsExistsInADNull() => this.IsNull(this.tabletblConfig_Employee.ExistsInADColumn);
            public void SetExistsInADNull() => this[this.tabletblConfig_Employee.ExistsInADColumn] = Convert.DBNull;
            public int TelephonyEndPointType { get => (int)this[this.tabletblConfig_Employee.TelephonyEndPointTypeColumn]; set => this[this.tabletblConfig_Employee.TelephonyEndPointTypeColumn] = value; }
            public bool IsTelephonyEndPointTypeNull() => this.IsNull(this.tabletblConfig_Employee.TelephonyEndPointTypeColumn);
            public void SetTelephonyEndPointTypeNull() => this[this.tabletblConfig_Employee.TelephonyEndPointTypeColumn] = Convert.DBNull;
            public int SupervisorLicenseType { get => (int)this[this.tabletblConfig_Employee.SupervisorLicenseTypeColumn]; set => this[this.tabletblConfig_Employee.SupervisorLicenseTypeColumn] = value; }
            public bool IsSupervisorLicenseTypeNull() => this.IsNull(this.tabletblConfig_Employee.SupervisorLicenseTypeColumn);
            public void SetSupervisorLicenseTypeNull() => this[this.tabletblConfig_Employee.SupervisorLicenseTypeColumn] = Convert.DBNull;
            public System.Guid FKWorkLoad { get => (System.Guid)this[this.tabletblConfig_Employee.FKWorkLoadColumn]; set => this[this.tabletblConfig_Employee.FKWorkLoadColumn] = value; }
            public bool IsFKWorkLoadNull() => this.IsNull(this.tabletblConfig_Employee.FKWorkLoadColumn);
            public void SetFKWorkLoadNull() => this[this.tabletblConfig_Employee.FKWorkLoadColumn] = Convert.DBNull;
            public bool HasLicenseForMCC { get => (bool)this[this.tabletblConfig_Employee.HasLicenseForMCCColumn]; set => this[this.tabletblConfig_Employee.HasLicenseForMCCColumn] = value; }
            public bool IsHasLicenseForMCCNull() => this.IsNull(this.tabletblConfig_Employee.HasLicenseForMCCColumn);
            public void SetHasLicenseForMCCNull() => this[this.tabletblConfig_Employee.HasLicenseForMCCColumn] = Convert.DBNull;
            public bool HasLicenseForVoice { get => (bool)this[this.tabletblConfig_Employee.HasLicenseForVoiceColumn]; set => this[this.tabletblConfig_Employee.HasLicenseForVoiceColumn] = value; }
            public bool IsHasLicenseForVoiceNull() => this.IsNull(this.tabletblConfig_Employee.HasLicenseForVoiceColumn);
            public void SetHasLicenseForVoiceNull() => this[this.tabletblConfig_Employee.HasLicenseForVoiceColumn] = Convert.DBNull;
            public bool HasLicenseForScreenPop { get => (bool)this[this.tabletblConfig_Employee.HasLicenseForScreenPopColumn]; set => this[this.tabletblConfig_Employee.HasLicenseForScreenPopColumn] = value; }
            public bool IsHasLicenseForScreenPopNull() => this.IsNull(this.tabletblConfig_Employee.HasLicenseForScreenPopColumn);
            public void SetHasLicenseForScreenPopNull() => this[this.tabletblConfig_Employee.HasLicenseForScreenPopColumn] = Convert.DBNull;
            public string PhotoUrl { get => (string)this[this.tabletblConfig_Employee.PhotoUrlColumn]; set => this[this.tabletblConfig_Employee.PhotoUrlColumn] = value; }
            public bool IsPhotoUrlNull() => this.IsNull(this.tabletblConfig_Employee.PhotoUrlColumn);
            public void SetPhotoUrlNull() => this[this.tabletblConfig_Employee.PhotoUrlColumn] = Convert.DBNull;
            public string SipAddress { get => (string)this[this.tabletblConfig_Employee.SipAddressColumn]; set => this[this.tabletblConfig_Employee.SipAddressColumn] = value; }
            public bool IsSipAddressNull() => this.IsNull(this.tabletblConfig_Employee.SipAddressColumn);
            public void SetSipAddressNull() => this[this.tabletblConfig_Employee.SipAddressColumn] = Convert.DBNull;
            public string LineURI { get => (string)this[this.tabletblConfig_Employee.LineURIColumn]; set => this[this.tabletblConfig_Employee.LineURIColumn] = value; }
            public bool IsLineURINull() => this.IsNull(this.tabletblConfig_Employee.LineURIColumn);
            public void SetLineURINull() => this[this.tabletblConfig_Employee.LineURIColumn] = Convert.DBNull;
            public string CloudlinkId { get => (string)this[this.tabletblConfig_Employee.CloudlinkIdColumn]; set => this[this.tabletblConfig_Employee.CloudlinkIdColumn] = value; }
            public bool IsCloudlinkIdNull() => this.IsNull(this.tabletblConfig_Employee.CloudlinkIdColumn);
            public void SetCloudlinkIdNull() => this[this.tabletblConfig_Employee.CloudlinkIdColumn] = Convert.DBNull;
            public bool IsMaySeeAllQueuesEnabled { get => (bool)this[this.tabletblConfig_Employee.IsMaySeeAllQueuesEnabledColumn]; set => this[this.tabletblConfig_Employee.IsMaySeeAllQueuesEnabledColumn] = value; }
            public bool IsIsMaySeeAllQueuesEnabledNull() => this.IsNull(this.tabletblConfig_Employee.IsMaySeeAllQueuesEnabledColumn);
            public void SetIsMaySeeAllQueuesEnabledNull() => this[this.tabletblConfig_Employee.IsMaySeeAllQueuesEnabledColumn] = Convert.DBNull;
            public bool CloudLinkChatEnabled { get => (bool)this[this.tabletblConfig_Employee.CloudLinkChatEnabledColumn]; set => this[this.tabletblConfig_Employee.CloudLinkChatEnabledColumn] = value; }
            public bool IsCloudLinkChatEnabledNull() => this.IsNull(this.tabletblConfig_Employee.CloudLinkChatEnabledColumn);
            public void SetCloudLinkChatEnabledNull() => this[this.tabletblConfig_Employee.CloudLinkChatEnabledColumn] = Convert.DBNull;
            public tblConfig_AgentRow[] GettblConfig_AgentRows() => (tblConfig_AgentRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"]);
            public tblMultimediaStateRow[] GettblMultimediaStateRows() => (tblMultimediaStateRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_EmployeetblMultimediaState"]);
        }
        public partial class tblEnterpriseConfig_EnterpriseDataTable {
            public DataColumn PkeyColumn => this.columnPkey;
            public DataColumn NameColumn => this.columnName;
            public DataColumn LastModifiedColumn => this.columnLastModified;
            public DataColumn LicenseSerialNumberColumn => this.columnLicenseSerialNumber;
            public DataColumn LicenseMaxVoiceColumn => this.columnLicenseMaxVoice;
            public DataColumn LicenseMaxVoiceMiTAIColumn => this.columnLicenseMaxVoiceMiTAI;
            public DataColumn LicenseMaxiQueueColumn => this.columnLicenseMaxiQueue;
            public DataColumn LicenseMaxEmailColumn => this.columnLicenseMaxEmail;
            public DataColumn LicenseMaxOpenMediaColumn => this.columnLicenseMaxOpenMedia;
            public DataColumn LicenseMaxMultiMediaAgentsColumn => this.columnLicenseMaxMultiMediaAgents;
            public DataColumn LicenseMaxKnowledgeBaseColumn => this.columnLicenseMaxKnowledgeBase;
            public DataColumn LicenseMaxChatColumn => this.columnLicenseMaxChat;
            public DataColumn LicenseMaxWebCollaborationColumn => this.columnLicenseMaxWebCollaboration;
            public DataColumn LicenseMaintenanceExpiresColumn => this.columnLicenseMaintenanceExpires;
            public DataColumn ServerIPAddressColumn => this.columnServerIPAddress;
            public DataColumn ServerAlternateHTTPPortColumn => this.columnServerAlternateHTTPPort;
            public DataColumn ServerIsUsingSSLColumn => this.columnServerIsUsingSSL;
            public DataColumn Maintenace_StartStopSQLColumn => this.columnMaintenace_StartStopSQL;
            public DataColumn Maintenance_StartStopIISColumn => this.columnMaintenance_StartStopIIS;
            public DataColumn SuperAdvisorPortColumn => this.columnSuperAdvisorPort;
            public DataColumn SuperAuditorPortColumn => this.columnSuperAuditorPort;
            public DataColumn VersionColumn => this.columnVersion;
            public DataColumn ZipFilesOlderThanXDaysColumn => this.columnZipFilesOlderThanXDays;
            public DataColumn PurgeReportsOlderThanXDaysColumn => this.columnPurgeReportsOlderThanXDays;
            public DataColumn DeleteConfigBackupFilesOlderThanXDaysColumn => this.columnDeleteConfigBackupFilesOlderThanXDays;
            public DataColumn MaintMinutesColumn => this.columnMaintMinutes;
            public DataColumn IsDemoColumn => this.columnIsDemo;
            public DataColumn DemoExpiresColumn => this.columnDemoExpires;
            public DataColumn SiteKeyColumn => this.columnSiteKey;
            public DataColumn IsLicensedColumn => this.columnIsLicensed;
            public DataColumn LicenseMax6120EmployeesColumn => this.columnLicenseMax6120Employees;
            public DataColumn LicenseMaxCostAllocationEmployeesColumn => this.columnLicenseMaxCostAllocationEmployees;
            public DataColumn LicenseMaxCostAllocationMediaServersColumn => this.columnLicenseMaxCostAllocationMediaServers;
            public DataColumn CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn => this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud;
            public DataColumn IsLicensedFor6125Column => this.columnIsLicensedFor6125;
            public DataColumn PurgeThresholdColumn => this.columnPurgeThreshold;
            public DataColumn WarnThresholdColumn => this.columnWarnThreshold;
            public DataColumn PurgeBackThresholdMBColumn => this.columnPurgeBackThresholdMB;
            public DataColumn PurgingEnabledColumn => this.columnPurgingEnabled;
            public DataColumn ReclaimSQLMemoryAfterPurgeColumn => this.columnReclaimSQLMemoryAfterPurge;
            public DataColumn IsLicensedForTrafficReportingColumn => this.columnIsLicensedForTrafficReporting;
            public DataColumn IsLicensedForSubscriberModuleColumn => this.columnIsLicensedForSubscriberModule;
            public DataColumn AdminEmailAddressColumn => this.columnAdminEmailAddress;
            public DataColumn CorporateLogoURLColumn => this.columnCorporateLogoURL;
            public DataColumn PingPongProtectionMinutesColumn => this.columnPingPongProtectionMinutes;
            public DataColumn ExchangeRouterOutboundPortColumn => this.columnExchangeRouterOutboundPort;
            public DataColumn ShowWarrantyExpiredSystemMessageColumn => this.columnShowWarrantyExpiredSystemMessage;
            public DataColumn IsCollectedDigitDisplayOnColumn => this.columnIsCollectedDigitDisplayOn;
            public DataColumn IsScreenPopOnColumn => this.columnIsScreenPopOn;
            public DataColumn ScreenPopTypeColumn => this.columnScreenPopType;
            public DataColumn CommandLineValueColumn => this.columnCommandLineValue;
            public DataColumn IsAgentAssociatedWithAgentGroupsColumn => this.columnIsAgentAssociatedWithAgentGroups;
            public DataColumn IsAgentGroupAssociatedWithQueuesColumn => this.columnIsAgentGroupAssociatedWithQueues;
            public DataColumn IsEmployeeIDAssociatedWithNewAgentsColumn => this.columnIsEmployeeIDAssociatedWithNewAgents;
            public DataColumn AssociateAgentsWithMatchingIDColumn => this.columnAssociateAgentsWithMatchingID;
            public DataColumn IsEmployeeIDAssociatedWithExtensionsColumn => this.columnIsEmployeeIDAssociatedWithExtensions;
            public DataColumn AssociateExtensionsWithMatchingIDColumn => this.columnAssociateExtensionsWithMatchingID;
            public DataColumn IsRemoveAgentToEmployeeColumn => this.columnIsRemoveAgentToEmployee;
            public DataColumn IsRemoveAgentToAgentGroupsColumn => this.columnIsRemoveAgentToAgentGroups;
            public DataColumn IsRemoveAgentGroupToQueueColumn => this.columnIsRemoveAgentGroupToQueue;
            public DataColumn IsInformAgentsNoAgentGroupColumn => this.columnIsInformAgentsNoAgentGroup;
            public DataColumn IsInformAgentGroupsNoQueuesColumn => this.columnIsInformAgentGroupsNoQueues;
            public DataColumn IsInformAgentsNoEmployeesColumn => this.columnIsInformAgentsNoEmployees;
            public DataColumn IsInformExtentsionsNoEmployeesColumn => this.columnIsInformExtentsionsNoEmployees;
            public DataColumn IsValidationRunNightlyColumn => this.columnIsValidationRunNightly;
            private DataColumn columnValuesArray;
            public DataColumn ValuesArrayColumn => this.columnValuesArray;
            public tblEnterpriseConfig_EnterpriseDataTable() { this.TableName = "tblEnterpriseConfig_Enterprise"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblEnterpriseConfig_EnterpriseDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
        }
        public partial class tblEnterpriseConfig_EnterpriseRow : DataRow {
            private tblEnterpriseConfig_EnterpriseDataTable tabletblEnterpriseConfig_Enterprise;
            internal tblEnterpriseConfig_EnterpriseRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Enterprise = (tblEnterpriseConfig_EnterpriseDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Enterprise.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Enterprise.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.NameColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.NameColumn);
            public void SetNameNull() => this[this.tabletblEnterpriseConfig_Enterprise.NameColumn] = Convert.DBNull;
            public System.DateTime LastModified { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn] = value; }
            public bool IsLastModifiedNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn);
            public void SetLastModifiedNull() => this[this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn] = Convert.DBNull;
            public string LicenseSerialNumber { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn] = value; }
            public bool IsLicenseSerialNumberNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn);
            public void SetLicenseSerialNumberNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn] = Convert.DBNull;
            public int LicenseMaxVoice { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn] = value; }
            public bool IsLicenseMaxVoiceNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn);
            public void SetLicenseMaxVoiceNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn] = Convert.DBNull;
            public int LicenseMaxVoiceMiTAI { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn] = value; }
            public bool IsLicenseMaxVoiceMiTAINull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn);
            public void SetLicenseMaxVoiceMiTAINull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn] = Convert.DBNull;
            public int LicenseMaxiQueue { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn] = value; }
            public bool IsLicenseMaxiQueueNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn);
            public void SetLicenseMaxiQueueNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn] = Convert.DBNull;
            public int LicenseMaxEmail { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn] = value; }
            public bool IsLicenseMaxEmailNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn);
            public void SetLicenseMaxEmailNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn] = Convert.DBNull;
            public int LicenseMaxOpenMedia { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxOpenMediaColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxOpenMediaColumn] = value; }
            public bool IsLicenseMaxOpenMediaNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxOpenMediaColumn);
            public void SetLicenseMaxOpenMediaNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxOpenMediaColumn] = Convert.DBNull;
            public int LicenseMaxMultiMediaAgents { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn] = value; }
            public bool IsLicenseMaxMultiMediaAgentsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn);
            public void SetLicenseMaxMultiMediaAgentsNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn] = Convert.DBNull;
            public int LicenseMaxKnowledgeBase { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn] = value; }
            public bool IsLicenseMaxKnowledgeBaseNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn);
            public void SetLicenseMaxKnowledgeBaseNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn] = Convert.DBNull;
            public int LicenseMaxChat { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn] = value; }
            public bool IsLicenseMaxChatNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn);
            public void SetLicenseMaxChatNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn] = Convert.DBNull;
            public int LicenseMaxWebCollaboration { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn] = value; }
            public bool IsLicenseMaxWebCollaborationNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn);
            public void SetLicenseMaxWebCollaborationNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn] = Convert.DBNull;
            public System.DateTime LicenseMaintenanceExpires { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn] = value; }
            public bool IsLicenseMaintenanceExpiresNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn);
            public void SetLicenseMaintenanceExpiresNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn] = Convert.DBNull;
            public string ServerIPAddress { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn] = value; }
            public bool IsServerIPAddressNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn);
            public void SetServerIPAddressNull() => this[this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn] = Convert.DBNull;
            public int ServerAlternateHTTPPort { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn] = value; }
            public bool IsServerAlternateHTTPPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn);
            public void SetServerAlternateHTTPPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn] = Convert.DBNull;
            public bool ServerIsUsingSSL { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn] = value; }
            public bool IsServerIsUsingSSLNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn);
            public void SetServerIsUsingSSLNull() => this[this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn] = Convert.DBNull;
            public bool Maintenace_StartStopSQL { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn] = value; }
            public bool IsMaintenace_StartStopSQLNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn);
            public void SetMaintenace_StartStopSQLNull() => this[this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn] = Convert.DBNull;
            public bool Maintenance_StartStopIIS { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn] = value; }
            public bool IsMaintenance_StartStopIISNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn);
            public void SetMaintenance_StartStopIISNull() => this[this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn] = Convert.DBNull;
            public int SuperAdvisorPort { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn] = value; }
            public bool IsSuperAdvisorPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn);
            public void SetSuperAdvisorPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn] = Convert.DBNull;
            public int SuperAuditorPort { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn] = value; }
            public bool IsSuperAuditorPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn);
            public void SetSuperAuditorPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn] = Convert.DBNull;
            public string Version { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn] = value; }
            public bool IsVersionNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.VersionColumn);
            public void SetVersionNull() => this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn] = Convert.DBNull;
            public int ZipFilesOlderThanXDays { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn] = value; }
            public bool IsZipFilesOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn);
            public void SetZipFilesOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn] = Convert.DBNull;
            public int PurgeReportsOlderThanXDays { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn] = value; }
            public bool IsPurgeReportsOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn);
            public void SetPurgeReportsOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn] = Convert.DBNull;
            public int DeleteConfigBackupFilesOlderThanXDays { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn] = value; }
            public bool IsDeleteConfigBackupFilesOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn);
            public void SetDeleteConfigBackupFilesOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn] = Convert.DBNull;
            public int MaintMinutes { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn] = value; }
            public bool IsMaintMinutesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn);
            public void SetMaintMinutesNull() => this[this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn] = Convert.DBNull;
            public int IsDemo { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn] = value; }
            public bool IsIsDemoNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn);
            public void SetIsDemoNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn] = Convert.DBNull;
            public System.DateTime DemoExpires { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn] = value; }
            public bool IsDemoExpiresNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn);
            public void SetDemoExpiresNull() => this[this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn] = Convert.DBNull;
            public string SiteKey { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn] = value; }
            public bool IsSiteKeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn);
            public void SetSiteKeyNull() => this[this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn] = Convert.DBNull;
            public int IsLicensed { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn] = value; }
            public bool IsIsLicensedNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn);
            public void SetIsLicensedNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn] = Convert.DBNull;
            public int LicenseMax6120Employees { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn] = value; }
            public bool IsLicenseMax6120EmployeesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn);
            public void SetLicenseMax6120EmployeesNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn] = Convert.DBNull;
            public int LicenseMaxCostAllocationEmployees { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn] = value; }
            public bool IsLicenseMaxCostAllocationEmployeesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn);
            public void SetLicenseMaxCostAllocationEmployeesNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn] = Convert.DBNull;
            public int LicenseMaxCostAllocationMediaServers { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn] = value; }
            public bool IsLicenseMaxCostAllocationMediaServersNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn);
            public void SetLicenseMaxCostAllocationMediaServersNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn] = Convert.DBNull;
            public decimal CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud { get => (decimal)this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn] = value; }
            public bool IsCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn);
            public void SetCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudNull() => this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn] = Convert.DBNull;
            public bool IsLicensedFor6125 { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column] = value; }
            public bool IsIsLicensedFor6125Null() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column);
            public void SetIsLicensedFor6125Null() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column] = Convert.DBNull;
            public int PurgeThreshold { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn] = value; }
            public bool IsPurgeThresholdNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn);
            public void SetPurgeThresholdNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn] = Convert.DBNull;
            public int WarnThreshold { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn] = value; }
            public bool IsWarnThresholdNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn);
            public void SetWarnThresholdNull() => this[this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn] = Convert.DBNull;
            public int PurgeBackThresholdMB { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn] = value; }
            public bool IsPurgeBackThresholdMBNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn);
            public void SetPurgeBackThresholdMBNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn] = Convert.DBNull;
            public bool PurgingEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn] = value; }
            public bool IsPurgingEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn);
            public void SetPurgingEnabledNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn] = Convert.DBNull;
            public bool ReclaimSQLMemoryAfterPurge { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn] = value; }
            public bool IsReclaimSQLMemoryAfterPurgeNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn);
            public void SetReclaimSQLMemoryAfterPurgeNull() => this[this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn] = Convert.DBNull;
            public bool IsLicensedForTrafficReporting { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn] = value; }
            public bool IsIsLicensedForTrafficReportingNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn);
            public void SetIsLicensedForTrafficReportingNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn] = Convert.DBNull;
            public bool IsLicensedForSubscriberModule { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn] = value; }
            public bool IsIsLicensedForSubscriberModuleNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn);
            public void SetIsLicensedForSubscriberModuleNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn] = Convert.DBNull;
            public string AdminEmailAddress { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn] = value; }
            public bool IsAdminEmailAddressNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn);
            public void SetAdminEmailAddressNull() => this[this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn] = Convert.DBNull;
            public string CorporateLogoURL { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn] = value; }
            public bool IsCorporateLogoURLNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn);
            public void SetCorporateLogoURLNull() => this[this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn] = Convert.DBNull;
            public int PingPongProtectionMinutes { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn] = value; }
            public bool IsPingPongProtectionMinutesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn);
            public void SetPingPongProtectionMinutesNull() => this[this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn] = Convert.DBNull;
            public int ExchangeRouterOutboundPort { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn] = value; }
            public bool IsExchangeRouterOutboundPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn);
            public void SetExchangeRouterOutboundPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn] = Convert.DBNull;
            public bool ShowWarrantyExpiredSystemMessage { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn] = value; }
            public bool IsShowWarrantyExpiredSystemMessageNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn);
            public void SetShowWarrantyExpiredSystemMessageNull() => this[this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn] = Convert.DBNull;
            public bool IsCollectedDigitDisplayOn { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn] = value; }
            public bool IsIsCollectedDigitDisplayOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn);
            public void SetIsCollectedDigitDisplayOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn] = Convert.DBNull;
            public bool IsScreenPopOn { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn] = value; }
            public bool IsIsScreenPopOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn);
            public void SetIsScreenPopOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn] = Convert.DBNull;
            public int ScreenPopType { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn] = value; }
            public bool IsScreenPopTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn);
            public void SetScreenPopTypeNull() => this[this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn] = Convert.DBNull;
            public string CommandLineValue { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn] = value; }
            public bool IsCommandLineValueNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn);
            public void SetCommandLineValueNull() => this[this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn] = Convert.DBNull;
            public bool IsAgentAssociatedWithAgentGroups { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsAgentAssociatedWithAgentGroupsColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsAgentAssociatedWithAgentGroupsColumn] = value; }
            public bool IsIsAgentAssociatedWithAgentGroupsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsAgentAssociatedWithAgentGroupsColumn);
            public void SetIsAgentAssociatedWithAgentGroupsNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsAgentAssociatedWithAgentGroupsColumn] = Convert.DBNull;
            public bool IsAgentGroupAssociatedWithQueues { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsAgentGroupAssociatedWithQueuesColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsAgentGroupAssociatedWithQueuesColumn] = value; }
            public bool IsIsAgentGroupAssociatedWithQueuesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsAgentGroupAssociatedWithQueuesColumn);
            public void SetIsAgentGroupAssociatedWithQueuesNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsAgentGroupAssociatedWithQueuesColumn] = Convert.DBNull;
            public bool IsEmployeeIDAssociatedWithNewAgents { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn] = value; }
            public bool IsIsEmployeeIDAssociatedWithNewAgentsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn);
            public void SetIsEmployeeIDAssociatedWithNewAgentsNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn] = Convert.DBNull;
            public string AssociateAgentsWithMatchingID { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn] = value; }
            public bool IsAssociateAgentsWithMatchingIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn);
            public void SetAssociateAgentsWithMatchingIDNull() => this[this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn] = Convert.DBNull;
            public bool IsEmployeeIDAssociatedWithExtensions { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn] = value; }
            public bool IsIsEmployeeIDAssociatedWithExtensionsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn);
            public void SetIsEmployeeIDAssociatedWithExtensionsNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn] = Convert.DBNull;
            public string AssociateExtensionsWithMatchingID { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn] = value; }
            public bool IsAssociateExtensionsWithMatchingIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn);
            public void SetAssociateExtensionsWithMatchingIDNull() => this[this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn] = Convert.DBNull;
            public bool IsRemoveAgentToEmployee { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToEmployeeColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToEmployeeColumn] = value; }
            public bool IsIsRemoveAgentToEmployeeNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToEmployeeColumn);
            public void SetIsRemoveAgentToEmployeeNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToEmployeeColumn] = Convert.DBNull;
            public bool IsRemoveAgentToAgentGroups { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToAgentGroupsColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToAgentGroupsColumn] = value; }
            public bool IsIsRemoveAgentToAgentGroupsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToAgentGroupsColumn);
            public void SetIsRemoveAgentToAgentGroupsNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentToAgentGroupsColumn] = Convert.DBNull;
            public bool IsRemoveAgentGroupToQueue { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentGroupToQueueColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentGroupToQueueColumn] = value; }
            public bool IsIsRemoveAgentGroupToQueueNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentGroupToQueueColumn);
            public void SetIsRemoveAgentGroupToQueueNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsRemoveAgentGroupToQueueColumn] = Convert.DBNull;
            public bool IsInformAgentsNoAgentGroup { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoAgentGroupColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoAgentGroupColumn] = value; }
            public bool IsIsInformAgentsNoAgentGroupNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoAgentGroupColumn);
            public void SetIsInformAgentsNoAgentGroupNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoAgentGroupColumn] = Convert.DBNull;
            public bool IsInformAgentGroupsNoQueues { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentGroupsNoQueuesColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentGroupsNoQueuesColumn] = value; }
            public bool IsIsInformAgentGroupsNoQueuesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsInformAgentGroupsNoQueuesColumn);
            public void SetIsInformAgentGroupsNoQueuesNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentGroupsNoQueuesColumn] = Convert.DBNull;
            public bool IsInformAgentsNoEmployees { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoEmployeesColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoEmployeesColumn] = value; }
            public bool IsIsInformAgentsNoEmployeesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoEmployeesColumn);
            public void SetIsInformAgentsNoEmployeesNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsInformAgentsNoEmployeesColumn] = Convert.DBNull;
            public bool IsInformExtentsionsNoEmployees { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsInformExtentsionsNoEmployeesColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsInformExtentsionsNoEmployeesColumn] = value; }
            public bool IsIsInformExtentsionsNoEmployeesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsInformExtentsionsNoEmployeesColumn);
            public void SetIsInformExtentsionsNoEmployeesNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsInformExtentsionsNoEmployeesColumn] = Convert.DBNull;
            public bool IsValidationRunNightly { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn] = value; }
            public bool IsIsValidationRunNightlyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn);
            public void SetIsValidationRunNightlyNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn] = Convert.DBNull;
            public string ValuesArray { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.ValuesArrayColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ValuesArrayColumn] = value; }
            public bool IsValuesArrayNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ValuesArrayColumn);
            public void SetValuesArrayNull() => this[this.tabletblEnterpriseConfig_Enterprise.ValuesArrayColumn] = Convert.DBNull;
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() => (tblEnterpriseConfig_SiteRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"]);
        }
        public class tblEnterpriseConfig_EnterpriseRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_EnterpriseRowChangeEvent(tblEnterpriseConfig_EnterpriseRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_EnterpriseRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_EnterpriseRowChangeEventHandler(object sender, tblEnterpriseConfig_EnterpriseRowChangeEvent e);
        public partial class tblEnterpriseConfig_NodeDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_NodeRow> {
            public tblEnterpriseConfig_NodeDataTable() : base("tblEnterpriseConfig_Node", "Pkey", typeof(System.Guid), "FKSite", typeof(System.Guid), "FKClusterName", typeof(System.Guid), "NodeID", typeof(int), "Name", typeof(string), "LastModified", typeof(System.DateTime), "IPAddress", typeof(string), "IPPort", typeof(int), "FKAuditHoldingCallsAfterXXSecs", typeof(int), "FKAuditPrimeLineCallsAfterXXSecs", typeof(int), "FKAuditSecondaryLineCallsAfterXXSecs", typeof(int), "IgnoreAllAgentSecondaryLines", typeof(bool), "FKNodeType", typeof(int), "FKComputerName", typeof(System.Guid), "DateAssigned", typeof(System.DateTime), "CallCosting_DefaultCarrierPlanID", typeof(System.Guid), "BindToThisIPOnly", typeof(bool), "FKFailOver", typeof(System.Guid), "MediaServerController", typeof(int), "UserName", typeof(string), "Password", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "DefaultCOR", typeof(int), "PrefixDigits", typeof(string), "PostfixDigits", typeof(string), "FkCountry", typeof(System.Guid), "FkAreaCode", typeof(System.Guid), "MinimumDigits", typeof(int), "MaximumDigits", typeof(int), "IsLicensedForVoice", typeof(bool), "IsLicensedForCallAccounting", typeof(bool), "CallRecorderType", typeof(string), "AgentRingingStateTime", typeof(int), "OutboundDialingPrefix", typeof(string), "CallRecorderConnectionInfo", typeof(string), "SilentMonitor", typeof(string), "IsHistorical", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "MisyncSkipSync", typeof(bool), "MisyncLastSyncTime", typeof(System.DateTime), "EnabledForAlarms", typeof(bool), "AllowAgentPreview", typeof(bool), "ReplyTemplateLocation", typeof(string), "DataAlarmTimeOutMinutes", typeof(int), "FKSchedule", typeof(System.Guid), "IsTraceReportingEnabled", typeof(bool), "Is24HourEnabled", typeof(bool), "MkbDndStartOnlyAfterCallIsOver", typeof(bool), "DoCreditNonAnsOutboundCalls", typeof(bool), "RingtoneAudioFile", typeof(string), "FKInboundRoutingWorkflow", typeof(System.Guid), "FKOutboundRoutingWorkflow", typeof(System.Guid), "SubnetMask", typeof(string), "FKAgentGreetingWorkflow", typeof(System.Guid), "MediaState", typeof(int), "FKMusicOnHoldPlaylist", typeof(System.Guid), "FKResponseRoutingWorkflow", typeof(System.Guid), "CloudlinkEnabled", typeof(bool), "EnableManualSummary", typeof(bool), "EnableMaintenanceSummary", typeof(bool)) { }
            internal tblEnterpriseConfig_NodeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn FKClusterNameColumn => Columns["FKClusterName"];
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
            public DataColumn FKComputerNameColumn => Columns["FKComputerName"];
            public DataColumn DateAssignedColumn => Columns["DateAssigned"];
            public DataColumn CallCosting_DefaultCarrierPlanIDColumn => Columns["CallCosting_DefaultCarrierPlanID"];
            public DataColumn BindToThisIPOnlyColumn => Columns["BindToThisIPOnly"];
            public DataColumn FKFailOverColumn => Columns["FKFailOver"];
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
        public partial class tblEnterpriseConfig_NodeRow : DataRow {
            private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
            internal tblEnterpriseConfig_NodeRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node = (tblEnterpriseConfig_NodeDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Node.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node.PkeyColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKSiteColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = Convert.DBNull;
            public System.Guid FKClusterName { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn] = value; }
            public bool IsFKClusterNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKClusterNameColumn);
            public void SetFKClusterNameNull() => this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn] = Convert.DBNull;
            public int NodeID { get => (int)this[this.tabletblEnterpriseConfig_Node.NodeIDColumn]; set => this[this.tabletblEnterpriseConfig_Node.NodeIDColumn] = value; }
            public bool IsNodeIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.NodeIDColumn);
            public void SetNodeIDNull() => this[this.tabletblEnterpriseConfig_Node.NodeIDColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblEnterpriseConfig_Node.NameColumn]; set => this[this.tabletblEnterpriseConfig_Node.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.NameColumn);
            public void SetNameNull() => this[this.tabletblEnterpriseConfig_Node.NameColumn] = Convert.DBNull;
            public System.DateTime LastModified { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node.LastModifiedColumn]; set => this[this.tabletblEnterpriseConfig_Node.LastModifiedColumn] = value; }
            public bool IsLastModifiedNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.LastModifiedColumn);
            public void SetLastModifiedNull() => this[this.tabletblEnterpriseConfig_Node.LastModifiedColumn] = Convert.DBNull;
            public string IPAddress { get => (string)this[this.tabletblEnterpriseConfig_Node.IPAddressColumn]; set => this[this.tabletblEnterpriseConfig_Node.IPAddressColumn] = value; }
            public bool IsIPAddressNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IPAddressColumn);
            public void SetIPAddressNull() => this[this.tabletblEnterpriseConfig_Node.IPAddressColumn] = Convert.DBNull;
            public int IPPort { get => (int)this[this.tabletblEnterpriseConfig_Node.IPPortColumn]; set => this[this.tabletblEnterpriseConfig_Node.IPPortColumn] = value; }
            public bool IsIPPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IPPortColumn);
            public void SetIPPortNull() => this[this.tabletblEnterpriseConfig_Node.IPPortColumn] = Convert.DBNull;
            public int FKAuditHoldingCallsAfterXXSecs { get => (int)this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn] = value; }
            public bool IsFKAuditHoldingCallsAfterXXSecsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn);
            public void SetFKAuditHoldingCallsAfterXXSecsNull() => this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn] = Convert.DBNull;
            public int FKAuditPrimeLineCallsAfterXXSecs { get => (int)this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn] = value; }
            public bool IsFKAuditPrimeLineCallsAfterXXSecsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn);
            public void SetFKAuditPrimeLineCallsAfterXXSecsNull() => this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn] = Convert.DBNull;
            public int FKAuditSecondaryLineCallsAfterXXSecs { get => (int)this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn] = value; }
            public bool IsFKAuditSecondaryLineCallsAfterXXSecsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn);
            public void SetFKAuditSecondaryLineCallsAfterXXSecsNull() => this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn] = Convert.DBNull;
            public bool IgnoreAllAgentSecondaryLines { get => (bool)this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn]; set => this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn] = value; }
            public bool IsIgnoreAllAgentSecondaryLinesNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn);
            public void SetIgnoreAllAgentSecondaryLinesNull() => this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn] = Convert.DBNull;
            public int FKNodeType { get => (int)this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn] = value; }
            public bool IsFKNodeTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn);
            public void SetFKNodeTypeNull() => this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn] = Convert.DBNull;
            public System.Guid FKComputerName { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn] = value; }
            public bool IsFKComputerNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKComputerNameColumn);
            public void SetFKComputerNameNull() => this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn] = Convert.DBNull;
            public System.DateTime DateAssigned { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn]; set => this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn] = value; }
            public bool IsDateAssignedNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.DateAssignedColumn);
            public void SetDateAssignedNull() => this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn] = Convert.DBNull;
            public System.Guid CallCosting_DefaultCarrierPlanID { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn]; set => this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn] = value; }
            public bool IsCallCosting_DefaultCarrierPlanIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn);
            public void SetCallCosting_DefaultCarrierPlanIDNull() => this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn] = Convert.DBNull;
            public bool BindToThisIPOnly { get => (bool)this[this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn]; set => this[this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn] = value; }
            public bool IsBindToThisIPOnlyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn);
            public void SetBindToThisIPOnlyNull() => this[this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn] = Convert.DBNull;
            public System.Guid FKFailOver { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn] = value; }
            public bool IsFKFailOverNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKFailOverColumn);
            public void SetFKFailOverNull() => this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn] = Convert.DBNull;
            public int MediaServerController { get => (int)this[this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn]; set => this[this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn] = value; }
            public bool IsMediaServerControllerNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn);
            public void SetMediaServerControllerNull() => this[this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn] = Convert.DBNull;
            public string UserName { get => (string)this[this.tabletblEnterpriseConfig_Node.UserNameColumn]; set => this[this.tabletblEnterpriseConfig_Node.UserNameColumn] = value; }
            public bool IsUserNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.UserNameColumn);
            public void SetUserNameNull() => this[this.tabletblEnterpriseConfig_Node.UserNameColumn] = Convert.DBNull;
            public string Password { get => (string)this[this.tabletblEnterpriseConfig_Node.PasswordColumn]; set => this[this.tabletblEnterpriseConfig_Node.PasswordColumn] = value; }
            public bool IsPasswordNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PasswordColumn);
            public void SetPasswordNull() => this[this.tabletblEnterpriseConfig_Node.PasswordColumn] = Convert.DBNull;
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
            public tblConfig_AgentRow[] GettblConfig_AgentRowsBytblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint() => (tblConfig_AgentRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"]);
            public tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRowsBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint() => (tblConfig_AgentGroupRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"]);
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() => (tblEnterpriseConfig_SiteRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"]);
            public tblConfig_AgentRow[] GettblConfig_AgentRowsBytblEnterpriseConfig_Node_tblConfig_Agent() => (tblConfig_AgentRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent"]);
            public tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRowsBytblEnterpriseConfig_Node_tblConfig_AgentGroup() => (tblConfig_AgentGroupRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup"]);
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow { get => (tblEnterpriseConfig_SiteRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"]); }
            public tblEnterprise_ClusterNameRow tblEnterprise_ClusterNameRow { get => (tblEnterprise_ClusterNameRow)this.GetParentRow(this.Table.ParentRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node"]); }
        }
        public partial class tblEnterpriseConfig_SiteDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_SiteRow> {
            public tblEnterpriseConfig_SiteDataTable() : base("tblEnterpriseConfig_Site", "Pkey", typeof(System.Guid), "FKNodeToClockAgainst", typeof(System.Guid), "FKEnterprise", typeof(System.Guid), "Name", typeof(string), "IsSmartAlgorithmsEnabled", typeof(bool), "FKTimeZone", typeof(int), "MailServer", typeof(string), "FKLanguage", typeof(int), "FKSmtpServer", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "EnableCCCChat", typeof(bool), "FKCallbackSettings", typeof(System.Guid), "FKDefaultServer", typeof(System.Guid), "VWMDefaultDestination", typeof(string), "VWMDefaultDestinationType", typeof(int), "IsAgentGreetingEnabled", typeof(bool), "SetReasonCodeInCollaboration", typeof(bool), "VWMLicense", typeof(int), "DaysBeforeResolvingCasesWaitingForCustomerInput", typeof(int), "DaysBeforeClosingResolvedCases", typeof(int), "MaxDaysToSearchBackForReusableOpenCase", typeof(int)) { }
            internal tblEnterpriseConfig_SiteDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKNodeToClockAgainstColumn => Columns["FKNodeToClockAgainst"];
            public DataColumn FKEnterpriseColumn => Columns["FKEnterprise"];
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
            public System.Guid FKNodeToClockAgainst { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn] = value; }
            public bool IsFKNodeToClockAgainstNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn);
            public void SetFKNodeToClockAgainstNull() => this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn] = Convert.DBNull;
            public System.Guid FKEnterprise { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn] = value; }
            public bool IsFKEnterpriseNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn);
            public void SetFKEnterpriseNull() => this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn] = Convert.DBNull;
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
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"]); }
            public tblEnterpriseConfig_EnterpriseRow tblEnterpriseConfig_EnterpriseRow { get => (tblEnterpriseConfig_EnterpriseRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"]); }
        }
        public partial class tblStateDataTable : DSYourSite.DSYourSiteTable<tblStateRow> {
            public tblStateDataTable() : base("tblState", "Pkey", typeof(System.Guid)) { }
            internal tblStateDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblStateRow NewtblStateRow() => (tblStateRow)NewRow();
            public void AddtblStateRow(tblStateRow row) => Rows.Add(row);
            public void RemovetblStateRow(tblStateRow row) => Rows.Remove(row);
            public tblStateRow FindByPkey(System.Guid Pkey) => (tblStateRow)Rows.Find(Pkey);
        }
        public partial class tblStateRow : DataRow {
            private tblStateDataTable tabletblState;
            internal tblStateRow(DataRowBuilder rb) : base(rb) { this.tabletblState = (tblStateDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblState.PkeyColumn]; set => this[this.tabletblState.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblState.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblState.PkeyColumn] = Convert.DBNull;
            public tblVoiceDataRow[] GettblVoiceDataRows() => (tblVoiceDataRow[])this.GetChildRows(this.Table.ChildRelations["tblStateVoiceData"]);
            public tblEmailDataRow[] GettblEmailDataRows() => (tblEmailDataRow[])this.GetChildRows(this.Table.ChildRelations["tblStateEmailData"]);
            public tblChatDataRow[] GettblChatDataRows() => (tblChatDataRow[])this.GetChildRows(this.Table.ChildRelations["tblStateChatData"]);
            public tblFaxDataRow[] GettblFaxDataRows() => (tblFaxDataRow[])this.GetChildRows(this.Table.ChildRelations["tblStateFaxData"]);
            public tblConfig_AgentRow tblConfig_AgentRow { get => (tblConfig_AgentRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_AgenttblState"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgenttblState"]); }
        }
        public partial class tblAgentShiftDataTable : DSYourSite.DSYourSiteTable<tblAgentShiftRow> {
            public tblAgentShiftDataTable() : base("tblAgentShift", "Pkey", typeof(System.Guid)) { }
            internal tblAgentShiftDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblAgentShiftRow NewtblAgentShiftRow() => (tblAgentShiftRow)NewRow();
            public void AddtblAgentShiftRow(tblAgentShiftRow row) => Rows.Add(row);
            public void RemovetblAgentShiftRow(tblAgentShiftRow row) => Rows.Remove(row);
            public tblAgentShiftRow FindByPkey(System.Guid Pkey) => (tblAgentShiftRow)Rows.Find(Pkey);
        }
        public partial class tblAgentShiftRow : DataRow {
            private tblAgentShiftDataTable tabletblAgentShift;
            internal tblAgentShiftRow(DataRowBuilder rb) : base(rb) { this.tabletblAgentShift = (tblAgentShiftDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblAgentShift.PkeyColumn]; set => this[this.tabletblAgentShift.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblAgentShift.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblAgentShift.PkeyColumn] = Convert.DBNull;
            public tblConfig_AgentRow tblConfig_AgentRow { get => (tblConfig_AgentRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_AgenttblAgentShift"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgenttblAgentShift"]); }
        }
        public partial class tblVoiceDataDataTable : DSYourSite.DSYourSiteTable<tblVoiceDataRow> {
            public tblVoiceDataDataTable() : base("tblVoiceData", "FKEmployee", typeof(System.Guid), "FKAgentState", typeof(System.Guid)) { }
            internal tblVoiceDataDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKAgentStateColumn => Columns["FKAgentState"];
            public tblVoiceDataRow NewtblVoiceDataRow() => (tblVoiceDataRow)NewRow();
            public void AddtblVoiceDataRow(tblVoiceDataRow row) => Rows.Add(row);
            public void RemovetblVoiceDataRow(tblVoiceDataRow row) => Rows.Remove(row);
        }
        public partial class tblVoiceDataRow : DataRow {
            private tblVoiceDataDataTable tabletblVoiceData;
            internal tblVoiceDataRow(DataRowBuilder rb) : base(rb) { this.tabletblVoiceData = (tblVoiceDataDataTable)this.Table; }
            public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblVoiceData.FKEmployeeColumn]; set => this[this.tabletblVoiceData.FKEmployeeColumn] = value; }
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblVoiceData.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblVoiceData.FKEmployeeColumn] = Convert.DBNull;
            public System.Guid FKAgentState { get => (System.Guid)this[this.tabletblVoiceData.FKAgentStateColumn]; set => this[this.tabletblVoiceData.FKAgentStateColumn] = value; }
            public bool IsFKAgentStateNull() => this.IsNull(this.tabletblVoiceData.FKAgentStateColumn);
            public void SetFKAgentStateNull() => this[this.tabletblVoiceData.FKAgentStateColumn] = Convert.DBNull;
            public tblMultimediaStateRow tblMultimediaStateRow { get => (tblMultimediaStateRow)this.GetParentRow(this.Table.ParentRelations["tblMultimediaStatetblVoiceData"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblMultimediaStatetblVoiceData"]); }
            public tblStateRow tblStateRow { get => (tblStateRow)this.GetParentRow(this.Table.ParentRelations["tblStateVoiceData"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblStateVoiceData"]); }
        }
        public partial class tblEmailDataDataTable : DSYourSite.DSYourSiteTable<tblEmailDataRow> {
            public tblEmailDataDataTable() : base("tblEmailData", "FKEmployee", typeof(System.Guid), "FKAgentState", typeof(System.Guid)) { }
            internal tblEmailDataDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKAgentStateColumn => Columns["FKAgentState"];
            public tblEmailDataRow NewtblEmailDataRow() => (tblEmailDataRow)NewRow();
            public void AddtblEmailDataRow(tblEmailDataRow row) => Rows.Add(row);
            public void RemovetblEmailDataRow(tblEmailDataRow row) => Rows.Remove(row);
        }
        public partial class tblEmailDataRow : DataRow {
            private tblEmailDataDataTable tabletblEmailData;
            internal tblEmailDataRow(DataRowBuilder rb) : base(rb) { this.tabletblEmailData = (tblEmailDataDataTable)this.Table; }
            public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblEmailData.FKEmployeeColumn]; set => this[this.tabletblEmailData.FKEmployeeColumn] = value; }
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblEmailData.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblEmailData.FKEmployeeColumn] = Convert.DBNull;
            public System.Guid FKAgentState { get => (System.Guid)this[this.tabletblEmailData.FKAgentStateColumn]; set => this[this.tabletblEmailData.FKAgentStateColumn] = value; }
            public bool IsFKAgentStateNull() => this.IsNull(this.tabletblEmailData.FKAgentStateColumn);
            public void SetFKAgentStateNull() => this[this.tabletblEmailData.FKAgentStateColumn] = Convert.DBNull;
            public tblMultimediaStateRow tblMultimediaStateRow { get => (tblMultimediaStateRow)this.GetParentRow(this.Table.ParentRelations["tblMultimediaStatetblEmailData"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblMultimediaStatetblEmailData"]); }
            public tblStateRow tblStateRow { get => (tblStateRow)this.GetParentRow(this.Table.ParentRelations["tblStateEmailData"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblStateEmailData"]); }
        }
        public partial class tblChatDataDataTable : DSYourSite.DSYourSiteTable<tblChatDataRow> {
            public tblChatDataDataTable() : base("tblChatData", "FKEmployee", typeof(System.Guid), "FKAgentState", typeof(System.Guid)) { }
            internal tblChatDataDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKAgentStateColumn => Columns["FKAgentState"];
            public tblChatDataRow NewtblChatDataRow() => (tblChatDataRow)NewRow();
            public void AddtblChatDataRow(tblChatDataRow row) => Rows.Add(row);
            public void RemovetblChatDataRow(tblChatDataRow row) => Rows.Remove(row);
        }
        public partial class tblChatDataRow : DataRow {
            private tblChatDataDataTable tabletblChatData;
            internal tblChatDataRow(DataRowBuilder rb) : base(rb) { this.tabletblChatData = (tblChatDataDataTable)this.Table; }
            public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblChatData.FKEmployeeColumn]; set => this[this.tabletblChatData.FKEmployeeColumn] = value; }
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblChatData.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblChatData.FKEmployeeColumn] = Convert.DBNull;
            public System.Guid FKAgentState { get => (System.Guid)this[this.tabletblChatData.FKAgentStateColumn]; set => this[this.tabletblChatData.FKAgentStateColumn] = value; }
            public bool IsFKAgentStateNull() => this.IsNull(this.tabletblChatData.FKAgentStateColumn);
            public void SetFKAgentStateNull() => this[this.tabletblChatData.FKAgentStateColumn] = Convert.DBNull;
            public tblMultimediaStateRow tblMultimediaStateRow { get => (tblMultimediaStateRow)this.GetParentRow(this.Table.ParentRelations["tblMultimediaStatetblChatData"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblMultimediaStatetblChatData"]); }
            public tblStateRow tblStateRow { get => (tblStateRow)this.GetParentRow(this.Table.ParentRelations["tblStateChatData"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblStateChatData"]); }
        }
        public partial class tblFaxDataDataTable : DSYourSite.DSYourSiteTable<tblFaxDataRow> {
            public tblFaxDataDataTable() : base("tblFaxData", "FKEmployee", typeof(System.Guid), "FKAgentState", typeof(System.Guid)) { }
            internal tblFaxDataDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKAgentStateColumn => Columns["FKAgentState"];
            public tblFaxDataRow NewtblFaxDataRow() => (tblFaxDataRow)NewRow();
            public void AddtblFaxDataRow(tblFaxDataRow row) => Rows.Add(row);
            public void RemovetblFaxDataRow(tblFaxDataRow row) => Rows.Remove(row);
        }
        public partial class tblFaxDataRow : DataRow {
            private tblFaxDataDataTable tabletblFaxData;
            internal tblFaxDataRow(DataRowBuilder rb) : base(rb) { this.tabletblFaxData = (tblFaxDataDataTable)this.Table; }
            public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblFaxData.FKEmployeeColumn]; set => this[this.tabletblFaxData.FKEmployeeColumn] = value; }
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblFaxData.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblFaxData.FKEmployeeColumn] = Convert.DBNull;
            public System.Guid FKAgentState { get => (System.Guid)this[this.tabletblFaxData.FKAgentStateColumn]; set => this[this.tabletblFaxData.FKAgentStateColumn] = value; }
            public bool IsFKAgentStateNull() => this.IsNull(this.tabletblFaxData.FKAgentStateColumn);
            public void SetFKAgentStateNull() => this[this.tabletblFaxData.FKAgentStateColumn] = Convert.DBNull;
            public tblMultimediaStateRow tblMultimediaStateRow { get => (tblMultimediaStateRow)this.GetParentRow(this.Table.ParentRelations["tblMultimediaStatetblFaxData"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblMultimediaStatetblFaxData"]); }
            public tblStateRow tblStateRow { get => (tblStateRow)this.GetParentRow(this.Table.ParentRelations["tblStateFaxData"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblStateFaxData"]); }
        }
        public partial class tblMultimediaStateDataTable : DSYourSite.DSYourSiteTable<tblMultimediaStateRow> {
            public tblMultimediaStateDataTable() : base("tblMultimediaState", "Pkey", typeof(System.Guid)) { }
            internal tblMultimediaStateDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblMultimediaStateRow NewtblMultimediaStateRow() => (tblMultimediaStateRow)NewRow();
            public void AddtblMultimediaStateRow(tblMultimediaStateRow row) => Rows.Add(row);
            public void RemovetblMultimediaStateRow(tblMultimediaStateRow row) => Rows.Remove(row);
            public tblMultimediaStateRow FindByPkey(System.Guid Pkey) => (tblMultimediaStateRow)Rows.Find(Pkey);
        }
        public partial class tblMultimediaStateRow : DataRow {
            private tblMultimediaStateDataTable tabletblMultimediaState;
            internal tblMultimediaStateRow(DataRowBuilder rb) : base(rb) { this.tabletblMultimediaState = (tblMultimediaStateDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblMultimediaState.PkeyColumn]; set => this[this.tabletblMultimediaState.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblMultimediaState.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblMultimediaState.PkeyColumn] = Convert.DBNull;
            public tblVoiceDataRow[] GettblVoiceDataRows() => (tblVoiceDataRow[])this.GetChildRows(this.Table.ChildRelations["tblMultimediaStatetblVoiceData"]);
            public tblEmailDataRow[] GettblEmailDataRows() => (tblEmailDataRow[])this.GetChildRows(this.Table.ChildRelations["tblMultimediaStatetblEmailData"]);
            public tblChatDataRow[] GettblChatDataRows() => (tblChatDataRow[])this.GetChildRows(this.Table.ChildRelations["tblMultimediaStatetblChatData"]);
            public tblFaxDataRow[] GettblFaxDataRows() => (tblFaxDataRow[])this.GetChildRows(this.Table.ChildRelations["tblMultimediaStatetblFaxData"]);
            public tblConfig_EmployeeRow tblConfig_EmployeeRow { get => (tblConfig_EmployeeRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_EmployeetblMultimediaState"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_EmployeetblMultimediaState"]); }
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
        public partial class tblEnterprise_ClusterNameRow : DataRow {
            private tblEnterprise_ClusterNameDataTable tabletblEnterprise_ClusterName;
            internal tblEnterprise_ClusterNameRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterprise_ClusterName = (tblEnterprise_ClusterNameDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterprise_ClusterName.PkeyColumn]; set => this[this.tabletblEnterprise_ClusterName.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterprise_ClusterName.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterprise_ClusterName.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblEnterprise_ClusterName.NameColumn]; set => this[this.tabletblEnterprise_ClusterName.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblEnterprise_ClusterName.NameColumn);
            public void SetNameNull() => this[this.tabletblEnterprise_ClusterName.NameColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterprise_ClusterName.CreatedOnColumn]; set => this[this.tabletblEnterprise_ClusterName.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterprise_ClusterName.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterprise_ClusterName.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterprise_ClusterName.CreatedByColumn]; set => this[this.tabletblEnterprise_ClusterName.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterprise_ClusterName.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterprise_ClusterName.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterprise_ClusterName.ModifiedOnColumn]; set => this[this.tabletblEnterprise_ClusterName.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterprise_ClusterName.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterprise_ClusterName.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterprise_ClusterName.ModifiedByColumn]; set => this[this.tabletblEnterprise_ClusterName.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterprise_ClusterName.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterprise_ClusterName.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn]; set => this[this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn]; set => this[this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn] = Convert.DBNull;
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() => (tblEnterpriseConfig_NodeRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node"]);
        }
        public partial class tblConfig_QueueDataTable : DSYourSite.DSYourSiteTable<tblConfig_QueueRow> {
            public tblConfig_QueueDataTable() : base("tblConfig_Queue", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Last_Modified", typeof(System.DateTime), "Short_Abd", typeof(int), "Short_Talk", typeof(int), "Service_Level", typeof(int), "Dialable", typeof(string), "Auto_Programmed", typeof(bool), "ServiceLevelGoalPercentage", typeof(short), "FKNode", typeof(System.Guid), "FKBusinessHourProfileForRealTimeAndReporting", typeof(System.Guid), "GenerateRealTimeStatsDuringBusHoursOnly", typeof(bool), "Priority", typeof(int), "Interflow", typeof(bool), "InterflowTimeSeconds", typeof(int), "InterflowDirectoryNumber", typeof(string), "AllowOverflowToInterflowBeforeTimeOut", typeof(bool), "UnavailableAnswerPointDirectoryNumber", typeof(string), "RealTimeEventsEnabled", typeof(bool), "ExistsOnPBX", typeof(bool), "LastModifiedIdentity", typeof(string), "InterflowEnabled", typeof(bool), "isActive", typeof(bool), "IsRealTime", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "IsEnabledForMitai", typeof(bool), "IncludeWorkTimer", typeof(bool), "IsClassificationCodeMandatory", typeof(bool), "WrapUpTimerValue", typeof(int), "IsWrapUpTimeEnabled", typeof(bool), "ClassificationCodeCancelsWorkTimer", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKQueueDestinationAbandon", typeof(System.Guid), "FKCallbackQueueCondition", typeof(System.Guid), "EnableQueueForWebCallbacks", typeof(bool), "CallbackQueueConditionData", typeof(string), "FKOutboundCallbackWorkflowAbandon", typeof(System.Guid), "FKInQueueRoutingWorkflow", typeof(System.Guid), "EnableQueueControl", typeof(bool), "FKQueueControlPlan", typeof(System.Guid), "FKQueueControlSchedule", typeof(System.Guid), "QueueType", typeof(int), "IsReseizeTimeEnabled", typeof(bool), "ReseizeTimerValue", typeof(int), "FKAgentWorkflow", typeof(System.Guid), "FKMusicOnHoldPlaylist", typeof(System.Guid), "FKMediaWorkflow", typeof(System.Guid), "IsAgentAutoAnswerEnabled", typeof(bool), "FKHPiQWorkflow", typeof(System.Guid)) { }
            internal tblConfig_QueueDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn Short_AbdColumn => Columns["Short_Abd"];
            public DataColumn Short_TalkColumn => Columns["Short_Talk"];
            public DataColumn Service_LevelColumn => Columns["Service_Level"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn ServiceLevelGoalPercentageColumn => Columns["ServiceLevelGoalPercentage"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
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
        public partial class tblConfig_QueueRow : DataRow {
            private tblConfig_QueueDataTable tabletblConfig_Queue;
            internal tblConfig_QueueRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Queue = (tblConfig_QueueDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Queue.PkeyColumn]; set => this[this.tabletblConfig_Queue.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Queue.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Queue.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_Queue.NameColumn]; set => this[this.tabletblConfig_Queue.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_Queue.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_Queue.NameColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_Queue.ReportingColumn]; set => this[this.tabletblConfig_Queue.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_Queue.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_Queue.ReportingColumn] = Convert.DBNull;
            public System.DateTime Last_Modified { get => (System.DateTime)this[this.tabletblConfig_Queue.Last_ModifiedColumn]; set => this[this.tabletblConfig_Queue.Last_ModifiedColumn] = value; }
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_Queue.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_Queue.Last_ModifiedColumn] = Convert.DBNull;
            public int Short_Abd { get => (int)this[this.tabletblConfig_Queue.Short_AbdColumn]; set => this[this.tabletblConfig_Queue.Short_AbdColumn] = value; }
            public bool IsShort_AbdNull() => this.IsNull(this.tabletblConfig_Queue.Short_AbdColumn);
            public void SetShort_AbdNull() => this[this.tabletblConfig_Queue.Short_AbdColumn] = Convert.DBNull;
            public int Short_Talk { get => (int)this[this.tabletblConfig_Queue.Short_TalkColumn]; set => this[this.tabletblConfig_Queue.Short_TalkColumn] = value; }
            public bool IsShort_TalkNull() => this.IsNull(this.tabletblConfig_Queue.Short_TalkColumn);
            public void SetShort_TalkNull() => this[this.tabletblConfig_Queue.Short_TalkColumn] = Convert.DBNull;
            public int Service_Level { get => (int)this[this.tabletblConfig_Queue.Service_LevelColumn]; set => this[this.tabletblConfig_Queue.Service_LevelColumn] = value; }
            public bool IsService_LevelNull() => this.IsNull(this.tabletblConfig_Queue.Service_LevelColumn);
            public void SetService_LevelNull() => this[this.tabletblConfig_Queue.Service_LevelColumn] = Convert.DBNull;
            public string Dialable { get => (string)this[this.tabletblConfig_Queue.DialableColumn]; set => this[this.tabletblConfig_Queue.DialableColumn] = value; }
            public bool IsDialableNull() => this.IsNull(this.tabletblConfig_Queue.DialableColumn);
            public void SetDialableNull() => this[this.tabletblConfig_Queue.DialableColumn] = Convert.DBNull;
            public bool Auto_Programmed { get => (bool)this[this.tabletblConfig_Queue.Auto_ProgrammedColumn]; set => this[this.tabletblConfig_Queue.Auto_ProgrammedColumn] = value; }
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_Queue.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_Queue.Auto_ProgrammedColumn] = Convert.DBNull;
            public short ServiceLevelGoalPercentage { get => (short)this[this.tabletblConfig_Queue.ServiceLevelGoalPercentageColumn]; set => this[this.tabletblConfig_Queue.ServiceLevelGoalPercentageColumn] = value; }
            public bool IsServiceLevelGoalPercentageNull() => this.IsNull(this.tabletblConfig_Queue.ServiceLevelGoalPercentageColumn);
            public void SetServiceLevelGoalPercentageNull() => this[this.tabletblConfig_Queue.ServiceLevelGoalPercentageColumn] = Convert.DBNull;
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblConfig_Queue.FKNodeColumn]; set => this[this.tabletblConfig_Queue.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblConfig_Queue.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblConfig_Queue.FKNodeColumn] = Convert.DBNull;
            public System.Guid FKBusinessHourProfileForRealTimeAndReporting { get => (System.Guid)this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn]; set => this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn] = value; }
            public bool IsFKBusinessHourProfileForRealTimeAndReportingNull() => this.IsNull(this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn);
            public void SetFKBusinessHourProfileForRealTimeAndReportingNull() => this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn] = Convert.DBNull;
            public bool GenerateRealTimeStatsDuringBusHoursOnly { get => (bool)this[this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn]; set => this[this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn] = value; }
            public bool IsGenerateRealTimeStatsDuringBusHoursOnlyNull() => this.IsNull(this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn);
            public void SetGenerateRealTimeStatsDuringBusHoursOnlyNull() => this[this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn] = Convert.DBNull;
            public int Priority { get => (int)this[this.tabletblConfig_Queue.PriorityColumn]; set => this[this.tabletblConfig_Queue.PriorityColumn] = value; }
            public bool IsPriorityNull() => this.IsNull(this.tabletblConfig_Queue.PriorityColumn);
            public void SetPriorityNull() => this[this.tabletblConfig_Queue.PriorityColumn] = Convert.DBNull;
            public bool Interflow { get => (bool)this[this.tabletblConfig_Queue.InterflowColumn]; set => this[this.tabletblConfig_Queue.InterflowColumn] = value; }
            public bool IsInterflowNull() => this.IsNull(this.tabletblConfig_Queue.InterflowColumn);
            public void SetInterflowNull() => this[this.tabletblConfig_Queue.InterflowColumn] = Convert.DBNull;
            public int InterflowTimeSeconds { get => (int)this[this.tabletblConfig_Queue.InterflowTimeSecondsColumn]; set => this[this.tabletblConfig_Queue.InterflowTimeSecondsColumn] = value; }
            public bool IsInterflowTimeSecondsNull() => this.IsNull(this.tabletblConfig_Queue.InterflowTimeSecondsColumn);
            public void SetInterflowTimeSecondsNull() => this[this.tabletblConfig_Queue.InterflowTimeSecondsColumn] = Convert.DBNull;
            public string InterflowDirectoryNumber { get => (string)this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn]; set => this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn] = value; }
            public bool IsInterflowDirectoryNumberNull() => this.IsNull(this.tabletblConfig_Queue.InterflowDirectoryNumberColumn);
            public void SetInterflowDirectoryNumberNull() => this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn] = Convert.DBNull;
            public bool AllowOverflowToInterflowBeforeTimeOut { get => (bool)this[this.tabletblConfig_Queue.AllowOverflowToInterflowBeforeTimeOutColumn]; set => this[this.tabletblConfig_Queue.AllowOverflowToInterflowBeforeTimeOutColumn] = value; }
            public bool IsAllowOverflowToInterflowBeforeTimeOutNull() => this.IsNull(this.tabletblConfig_Queue.AllowOverflowToInterflowBeforeTimeOutColumn);
            public void SetAllowOverflowToInterflowBeforeTimeOutNull() => this[this.tabletblConfig_Queue.AllowOverflowToInterflowBeforeTimeOutColumn] = Convert.DBNull;
            public string UnavailableAnswerPointDirectoryNumber { get => (string)this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn]; set => this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn] = value; }
            public bool IsUnavailableAnswerPointDirectoryNumberNull() => this.IsNull(this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn);
            public void SetUnavailableAnswerPointDirectoryNumberNull() => this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn] = Convert.DBNull;
            public bool RealTimeEventsEnabled { get => (bool)this[this.tabletblConfig_Queue.RealTimeEventsEnabledColumn]; set => this[this.tabletblConfig_Queue.RealTimeEventsEnabledColumn] = value; }
            public bool IsRealTimeEventsEnabledNull() => this.IsNull(this.tabletblConfig_Queue.RealTimeEventsEnabledColumn);
            public void SetRealTimeEventsEnabledNull() => this[this.tabletblConfig_Queue.RealTimeEventsEnabledColumn] = Convert.DBNull;
            public bool ExistsOnPBX { get => (bool)this[this.tabletblConfig_Queue.ExistsOnPBXColumn]; set => this[this.tabletblConfig_Queue.ExistsOnPBXColumn] = value; }
            public bool IsExistsOnPBXNull() => this.IsNull(this.tabletblConfig_Queue.ExistsOnPBXColumn);
            public void SetExistsOnPBXNull() => this[this.tabletblConfig_Queue.ExistsOnPBXColumn] = Convert.DBNull;
            public string LastModifiedIdentity { get => (string)this[this.tabletblConfig_Queue.LastModifiedIdentityColumn]; set => this[this.tabletblConfig_Queue.LastModifiedIdentityColumn] = value; }
            public bool IsLastModifiedIdentityNull() => this.IsNull(this.tabletblConfig_Queue.LastModifiedIdentityColumn);
            public void SetLastModifiedIdentityNull() => this[this.tabletblConfig_Queue.LastModifiedIdentityColumn] = Convert.DBNull;
            public bool InterflowEnabled { get => (bool)this[this.tabletblConfig_Queue.InterflowEnabledColumn]; set => this[this.tabletblConfig_Queue.InterflowEnabledColumn] = value; }
            public bool IsInterflowEnabledNull() => this.IsNull(this.tabletblConfig_Queue.InterflowEnabledColumn);
            public void SetInterflowEnabledNull() => this[this.tabletblConfig_Queue.InterflowEnabledColumn] = Convert.DBNull;
            public bool isActive { get => (bool)this[this.tabletblConfig_Queue.isActiveColumn]; set => this[this.tabletblConfig_Queue.isActiveColumn] = value; }
            public bool IsisActiveNull() => this.IsNull(this.tabletblConfig_Queue.isActiveColumn);
            public void SetisActiveNull() => this[this.tabletblConfig_Queue.isActiveColumn] = Convert.DBNull;
            public bool IsRealTime { get => (bool)this[this.tabletblConfig_Queue.IsRealTimeColumn]; set => this[this.tabletblConfig_Queue.IsRealTimeColumn] = value; }
            public bool IsIsRealTimeNull() => this.IsNull(this.tabletblConfig_Queue.IsRealTimeColumn);
            public void SetIsRealTimeNull() => this[this.tabletblConfig_Queue.IsRealTimeColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Queue.CreatedOnColumn]; set => this[this.tabletblConfig_Queue.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Queue.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Queue.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Queue.CreatedByColumn]; set => this[this.tabletblConfig_Queue.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Queue.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Queue.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Queue.ModifiedOnColumn]; set => this[this.tabletblConfig_Queue.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Queue.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Queue.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Queue.ModifiedByColumn]; set => this[this.tabletblConfig_Queue.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Queue.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Queue.ModifiedByColumn] = Convert.DBNull;
            public bool IsEnabledForMitai { get => (bool)this[this.tabletblConfig_Queue.IsEnabledForMitaiColumn]; set => this[this.tabletblConfig_Queue.IsEnabledForMitaiColumn] = value; }
            public bool IsIsEnabledForMitaiNull() => this.IsNull(this.tabletblConfig_Queue.IsEnabledForMitaiColumn);
            public void SetIsEnabledForMitaiNull() => this[this.tabletblConfig_Queue.IsEnabledForMitaiColumn] = Convert.DBNull;
            public bool IncludeWorkTimer { get => (bool)this[this.tabletblConfig_Queue.IncludeWorkTimerColumn]; set => this[this.tabletblConfig_Queue.IncludeWorkTimerColumn] = value; }
            public bool IsIncludeWorkTimerNull() => this.IsNull(this.tabletblConfig_Queue.IncludeWorkTimerColumn);
            public void SetIncludeWorkTimerNull() => this[this.tabletblConfig_Queue.IncludeWorkTimerColumn] = Convert.DBNull;
            public bool IsClassificationCodeMandatory { get => (bool)this[this.tabletblConfig_Queue.IsClassificationCodeMandatoryColumn]; set => this[this.tabletblConfig_Queue.IsClassificationCodeMandatoryColumn] = value; }
            public bool IsIsClassificationCodeMandatoryNull() => this.IsNull(this.tabletblConfig_Queue.IsClassificationCodeMandatoryColumn);
            public void SetIsClassificationCodeMandatoryNull() => this[this.tabletblConfig_Queue.IsClassificationCodeMandatoryColumn] = Convert.DBNull;
            public int WrapUpTimerValue { get => (int)this[this.tabletblConfig_Queue.WrapUpTimerValueColumn]; set => this[this.tabletblConfig_Queue.WrapUpTimerValueColumn] = value; }
            public bool IsWrapUpTimerValueNull() => this.IsNull(this.tabletblConfig_Queue.WrapUpTimerValueColumn);
            public void SetWrapUpTimerValueNull() => this[this.tabletblConfig_Queue.WrapUpTimerValueColumn] = Convert.DBNull;
            public bool IsWrapUpTimeEnabled { get => (bool)this[this.tabletblConfig_Queue.IsWrapUpTimeEnabledColumn]; set => this[this.tabletblConfig_Queue.IsWrapUpTimeEnabledColumn] = value; }
            public bool IsIsWrapUpTimeEnabledNull() => this.IsNull(this.tabletblConfig_Queue.IsWrapUpTimeEnabledColumn);
            public void SetIsWrapUpTimeEnabledNull() => this[this.tabletblConfig_Queue.IsWrapUpTimeEnabledColumn] = Convert.DBNull;
            public bool ClassificationCodeCancelsWorkTimer { get => (bool)this[this.tabletblConfig_Queue.ClassificationCodeCancelsWorkTimerColumn]; set => this[this.tabletblConfig_Queue.ClassificationCodeCancelsWorkTimerColumn] = value; }
            public bool IsClassificationCodeCancelsWorkTimerNull() => this.IsNull(this.tabletblConfig_Queue.ClassificationCodeCancelsWorkTimerColumn);
            public void SetClassificationCodeCancelsWorkTimerNull() => this[this.tabletblConfig_Queue.ClassificationCodeCancelsWorkTimerColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Queue.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Queue.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Queue.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Queue.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Queue.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Queue.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Queue.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Queue.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKQueueDestinationAbandon { get => (System.Guid)this[this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn]; set => this[this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn] = value; }
            public bool IsFKQueueDestinationAbandonNull() => this.IsNull(this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn);
            public void SetFKQueueDestinationAbandonNull() => this[this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn] = Convert.DBNull;
            public System.Guid FKCallbackQueueCondition { get => (System.Guid)this[this.tabletblConfig_Queue.FKCallbackQueueConditionColumn]; set => this[this.tabletblConfig_Queue.FKCallbackQueueConditionColumn] = value; }
            public bool IsFKCallbackQueueConditionNull() => this.IsNull(this.tabletblConfig_Queue.FKCallbackQueueConditionColumn);
            public void SetFKCallbackQueueConditionNull() => this[this.tabletblConfig_Queue.FKCallbackQueueConditionColumn] = Convert.DBNull;
            public bool EnableQueueForWebCallbacks { get => (bool)this[this.tabletblConfig_Queue.EnableQueueForWebCallbacksColumn]; set => this[this.tabletblConfig_Queue.EnableQueueForWebCallbacksColumn] = value; }
            public bool IsEnableQueueForWebCallbacksNull() => this.IsNull(this.tabletblConfig_Queue.EnableQueueForWebCallbacksColumn);
            public void SetEnableQueueForWebCallbacksNull() => this[this.tabletblConfig_Queue.EnableQueueForWebCallbacksColumn] = Convert.DBNull;
            public string CallbackQueueConditionData { get => (string)this[this.tabletblConfig_Queue.CallbackQueueConditionDataColumn]; set => this[this.tabletblConfig_Queue.CallbackQueueConditionDataColumn] = value; }
            public bool IsCallbackQueueConditionDataNull() => this.IsNull(this.tabletblConfig_Queue.CallbackQueueConditionDataColumn);
            public void SetCallbackQueueConditionDataNull() => this[this.tabletblConfig_Queue.CallbackQueueConditionDataColumn] = Convert.DBNull;
            public System.Guid FKOutboundCallbackWorkflowAbandon { get => (System.Guid)this[this.tabletblConfig_Queue.FKOutboundCallbackWorkflowAbandonColumn]; set => this[this.tabletblConfig_Queue.FKOutboundCallbackWorkflowAbandonColumn] = value; }
            public bool IsFKOutboundCallbackWorkflowAbandonNull() => this.IsNull(this.tabletblConfig_Queue.FKOutboundCallbackWorkflowAbandonColumn);
            public void SetFKOutboundCallbackWorkflowAbandonNull() => this[this.tabletblConfig_Queue.FKOutboundCallbackWorkflowAbandonColumn] = Convert.DBNull;
            public System.Guid FKInQueueRoutingWorkflow { get => (System.Guid)this[this.tabletblConfig_Queue.FKInQueueRoutingWorkflowColumn]; set => this[this.tabletblConfig_Queue.FKInQueueRoutingWorkflowColumn] = value; }
            public bool IsFKInQueueRoutingWorkflowNull() => this.IsNull(this.tabletblConfig_Queue.FKInQueueRoutingWorkflowColumn);
            public void SetFKInQueueRoutingWorkflowNull() => this[this.tabletblConfig_Queue.FKInQueueRoutingWorkflowColumn] = Convert.DBNull;
            public bool EnableQueueControl { get => (bool)this[this.tabletblConfig_Queue.EnableQueueControlColumn]; set => this[this.tabletblConfig_Queue.EnableQueueControlColumn] = value; }
            public bool IsEnableQueueControlNull() => this.IsNull(this.tabletblConfig_Queue.EnableQueueControlColumn);
            public void SetEnableQueueControlNull() => this[this.tabletblConfig_Queue.EnableQueueControlColumn] = Convert.DBNull;
            public System.Guid FKQueueControlPlan { get => (System.Guid)this[this.tabletblConfig_Queue.FKQueueControlPlanColumn]; set => this[this.tabletblConfig_Queue.FKQueueControlPlanColumn] = value; }
            public bool IsFKQueueControlPlanNull() => this.IsNull(this.tabletblConfig_Queue.FKQueueControlPlanColumn);
            public void SetFKQueueControlPlanNull() => this[this.tabletblConfig_Queue.FKQueueControlPlanColumn] = Convert.DBNull;
            public System.Guid FKQueueControlSchedule { get => (System.Guid)this[this.tabletblConfig_Queue.FKQueueControlScheduleColumn]; set => this[this.tabletblConfig_Queue.FKQueueControlScheduleColumn] = value; }
            public bool IsFKQueueControlScheduleNull() => this.IsNull(this.tabletblConfig_Queue.FKQueueControlScheduleColumn);
            public void SetFKQueueControlScheduleNull() => this[this.tabletblConfig_Queue.FKQueueControlScheduleColumn] = Convert.DBNull;
            public int QueueType { get => (int)this[this.tabletblConfig_Queue.QueueTypeColumn]; set => this[this.tabletblConfig_Queue.QueueTypeColumn] = value; }
            public bool IsQueueTypeNull() => this.IsNull(this.tabletblConfig_Queue.QueueTypeColumn);
            public void SetQueueTypeNull() => this[this.tabletblConfig_Queue.QueueTypeColumn] = Convert.DBNull;
            public bool IsReseizeTimeEnabled { get => (bool)this[this.tabletblConfig_Queue.IsReseizeTimeEnabledColumn]; set => this[this.tabletblConfig_Queue.IsReseizeTimeEnabledColumn] = value; }
            public bool IsIsReseizeTimeEnabledNull() => this.IsNull(this.tabletblConfig_Queue.IsReseizeTimeEnabledColumn);
            public void SetIsReseizeTimeEnabledNull() => this[this.tabletblConfig_Queue.IsReseizeTimeEnabledColumn] = Convert.DBNull;
            public int ReseizeTimerValue { get => (int)this[this.tabletblConfig_Queue.ReseizeTimerValueColumn]; set => this[this.tabletblConfig_Queue.ReseizeTimerValueColumn] = value; }
            public bool IsReseizeTimerValueNull() => this.IsNull(this.tabletblConfig_Queue.ReseizeTimerValueColumn);
            public void SetReseizeTimerValueNull() => this[this.tabletblConfig_Queue.ReseizeTimerValueColumn] = Convert.DBNull;
            public System.Guid FKAgentWorkflow { get => (System.Guid)this[this.tabletblConfig_Queue.FKAgentWorkflowColumn]; set => this[this.tabletblConfig_Queue.FKAgentWorkflowColumn] = value; }
            public bool IsFKAgentWorkflowNull() => this.IsNull(this.tabletblConfig_Queue.FKAgentWorkflowColumn);
            public void SetFKAgentWorkflowNull() => this[this.tabletblConfig_Queue.FKAgentWorkflowColumn] = Convert.DBNull;
            public System.Guid FKMusicOnHoldPlaylist { get => (System.Guid)this[this.tabletblConfig_Queue.FKMusicOnHoldPlaylistColumn]; set => this[this.tabletblConfig_Queue.FKMusicOnHoldPlaylistColumn] = value; }
            public bool IsFKMusicOnHoldPlaylistNull() => this.IsNull(this.tabletblConfig_Queue.FKMusicOnHoldPlaylistColumn);
            public void SetFKMusicOnHoldPlaylistNull() => this[this.tabletblConfig_Queue.FKMusicOnHoldPlaylistColumn] = Convert.DBNull;
            public System.Guid FKMediaWorkflow { get => (System.Guid)this[this.tabletblConfig_Queue.FKMediaWorkflowColumn]; set => this[this.tabletblConfig_Queue.FKMediaWorkflowColumn] = value; }
            public bool IsFKMediaWorkflowNull() => this.IsNull(this.tabletblConfig_Queue.FKMediaWorkflowColumn);
            public void SetFKMediaWorkflowNull() => this[this.tabletblConfig_Queue.FKMediaWorkflowColumn] = Convert.DBNull;
            public bool IsAgentAutoAnswerEnabled { get => (bool)this[this.tabletblConfig_Queue.IsAgentAutoAnswerEnabledColumn]; set => this[this.tabletblConfig_Queue.IsAgentAutoAnswerEnabledColumn] = value; }
            public bool IsIsAgentAutoAnswerEnabledNull() => this.IsNull(this.tabletblConfig_Queue.IsAgentAutoAnswerEnabledColumn);
            public void SetIsAgentAutoAnswerEnabledNull() => this[this.tabletblConfig_Queue.IsAgentAutoAnswerEnabledColumn] = Convert.DBNull;
            public System.Guid FKHPiQWorkflow { get => (System.Guid)this[this.tabletblConfig_Queue.FKHPiQWorkflowColumn]; set => this[this.tabletblConfig_Queue.FKHPiQWorkflowColumn] = value; }
            public bool IsFKHPiQWorkflowNull() => this.IsNull(this.tabletblConfig_Queue.FKHPiQWorkflowColumn);
            public void SetFKHPiQWorkflowNull() => this[this.tabletblConfig_Queue.FKHPiQWorkflowColumn] = Convert.DBNull;
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() => (tblConfig_QueueAgentGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblConfig_QueueAgentGroupMembers_tblConfig_Queue"]);
        }
        public partial class tblConfig_QueueAgentGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_QueueAgentGroupMembersRow> {
            public tblConfig_QueueAgentGroupMembersDataTable() : base("tblConfig_QueueAgentGroupMembers", "FKQueue", typeof(System.Guid), "FKAgentGroup", typeof(System.Guid), "Pkey", typeof(System.Guid), "AnswerByPosition", typeof(int), "OverflowTimeSeconds", typeof(int), "PredictiveOverflowAverageCallSeconds", typeof(int), "SkillPriority", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "ExistsOnMediaServer", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKExtension", typeof(System.Guid)) { }
            internal tblConfig_QueueAgentGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn FKAgentGroupColumn => Columns["FKAgentGroup"];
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
        public partial class tblConfig_QueueAgentGroupMembersRow : DataRow {
            private tblConfig_QueueAgentGroupMembersDataTable tabletblConfig_QueueAgentGroupMembers;
            internal tblConfig_QueueAgentGroupMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_QueueAgentGroupMembers = (tblConfig_QueueAgentGroupMembersDataTable)this.Table; }
            public System.Guid FKQueue { get => (System.Guid)this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn] = value; }
            public bool IsFKQueueNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn);
            public void SetFKQueueNull() => this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn] = Convert.DBNull;
            public System.Guid FKAgentGroup { get => (System.Guid)this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn] = value; }
            public bool IsFKAgentGroupNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn);
            public void SetFKAgentGroupNull() => this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn] = Convert.DBNull;
            public int AnswerByPosition { get => (int)this[this.tabletblConfig_QueueAgentGroupMembers.AnswerByPositionColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.AnswerByPositionColumn] = value; }
            public bool IsAnswerByPositionNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.AnswerByPositionColumn);
            public void SetAnswerByPositionNull() => this[this.tabletblConfig_QueueAgentGroupMembers.AnswerByPositionColumn] = Convert.DBNull;
            public int OverflowTimeSeconds { get => (int)this[this.tabletblConfig_QueueAgentGroupMembers.OverflowTimeSecondsColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.OverflowTimeSecondsColumn] = value; }
            public bool IsOverflowTimeSecondsNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.OverflowTimeSecondsColumn);
            public void SetOverflowTimeSecondsNull() => this[this.tabletblConfig_QueueAgentGroupMembers.OverflowTimeSecondsColumn] = Convert.DBNull;
            public int PredictiveOverflowAverageCallSeconds { get => (int)this[this.tabletblConfig_QueueAgentGroupMembers.PredictiveOverflowAverageCallSecondsColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.PredictiveOverflowAverageCallSecondsColumn] = value; }
            public bool IsPredictiveOverflowAverageCallSecondsNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.PredictiveOverflowAverageCallSecondsColumn);
            public void SetPredictiveOverflowAverageCallSecondsNull() => this[this.tabletblConfig_QueueAgentGroupMembers.PredictiveOverflowAverageCallSecondsColumn] = Convert.DBNull;
            public int SkillPriority { get => (int)this[this.tabletblConfig_QueueAgentGroupMembers.SkillPriorityColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.SkillPriorityColumn] = value; }
            public bool IsSkillPriorityNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.SkillPriorityColumn);
            public void SetSkillPriorityNull() => this[this.tabletblConfig_QueueAgentGroupMembers.SkillPriorityColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_QueueAgentGroupMembers.CreatedOnColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_QueueAgentGroupMembers.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedOnColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn] = Convert.DBNull;
            public bool ExistsOnMediaServer { get => (bool)this[this.tabletblConfig_QueueAgentGroupMembers.ExistsOnMediaServerColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.ExistsOnMediaServerColumn] = value; }
            public bool IsExistsOnMediaServerNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.ExistsOnMediaServerColumn);
            public void SetExistsOnMediaServerNull() => this[this.tabletblConfig_QueueAgentGroupMembers.ExistsOnMediaServerColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKExtension { get => (System.Guid)this[this.tabletblConfig_QueueAgentGroupMembers.FKExtensionColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.FKExtensionColumn] = value; }
            public bool IsFKExtensionNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.FKExtensionColumn);
            public void SetFKExtensionNull() => this[this.tabletblConfig_QueueAgentGroupMembers.FKExtensionColumn] = Convert.DBNull;
            public tblConfig_QueueRow tblConfig_QueueRow { get => (tblConfig_QueueRow)this.GetParentRow(this.Table.ParentRelations["FK_tblConfig_QueueAgentGroupMembers_tblConfig_Queue"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblConfig_QueueAgentGroupMembers_tblConfig_Queue"]); }
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow { get => (tblConfig_AgentGroupRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers"]); }
        }
        public partial class tblConfig_CA_RateDataTable : DSYourSite.DSYourSiteTable<tblConfig_CA_RateRow> {
            public tblConfig_CA_RateDataTable() : base("tblConfig_CA_Rate", "Pkey", typeof(System.Guid), "Name", typeof(string), "SurchargePerCall", typeof(decimal), "CostBoundarySeconds", typeof(int), "CostBoundaryPercentSurcharge", typeof(decimal), "CostBoundaryCostSurcharge", typeof(decimal), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "RoundToCostInterval", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_RateDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn SurchargePerCallColumn => Columns["SurchargePerCall"];
            public DataColumn CostBoundarySecondsColumn => Columns["CostBoundarySeconds"];
            public DataColumn CostBoundaryPercentSurchargeColumn => Columns["CostBoundaryPercentSurcharge"];
            public DataColumn CostBoundaryCostSurchargeColumn => Columns["CostBoundaryCostSurcharge"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn RoundToCostIntervalColumn => Columns["RoundToCostInterval"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_RateRow NewtblConfig_CA_RateRow() => (tblConfig_CA_RateRow)NewRow();
            public void AddtblConfig_CA_RateRow(tblConfig_CA_RateRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_RateRow(tblConfig_CA_RateRow row) => Rows.Remove(row);
            public tblConfig_CA_RateRow FindByPkey(System.Guid Pkey) => (tblConfig_CA_RateRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_CA_RateRow : DataRow {
            private tblConfig_CA_RateDataTable tabletblConfig_CA_Rate;
            internal tblConfig_CA_RateRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_CA_Rate = (tblConfig_CA_RateDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_CA_Rate.PkeyColumn]; set => this[this.tabletblConfig_CA_Rate.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_CA_Rate.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_CA_Rate.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_CA_Rate.NameColumn]; set => this[this.tabletblConfig_CA_Rate.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_CA_Rate.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_CA_Rate.NameColumn] = Convert.DBNull;
            public decimal SurchargePerCall { get => (decimal)this[this.tabletblConfig_CA_Rate.SurchargePerCallColumn]; set => this[this.tabletblConfig_CA_Rate.SurchargePerCallColumn] = value; }
            public bool IsSurchargePerCallNull() => this.IsNull(this.tabletblConfig_CA_Rate.SurchargePerCallColumn);
            public void SetSurchargePerCallNull() => this[this.tabletblConfig_CA_Rate.SurchargePerCallColumn] = Convert.DBNull;
            public int CostBoundarySeconds { get => (int)this[this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn]; set => this[this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn] = value; }
            public bool IsCostBoundarySecondsNull() => this.IsNull(this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn);
            public void SetCostBoundarySecondsNull() => this[this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn] = Convert.DBNull;
            public decimal CostBoundaryPercentSurcharge { get => (decimal)this[this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn]; set => this[this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn] = value; }
            public bool IsCostBoundaryPercentSurchargeNull() => this.IsNull(this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn);
            public void SetCostBoundaryPercentSurchargeNull() => this[this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn] = Convert.DBNull;
            public decimal CostBoundaryCostSurcharge { get => (decimal)this[this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn]; set => this[this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn] = value; }
            public bool IsCostBoundaryCostSurchargeNull() => this.IsNull(this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn);
            public void SetCostBoundaryCostSurchargeNull() => this[this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_CA_Rate.CreatedOnColumn]; set => this[this.tabletblConfig_CA_Rate.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_CA_Rate.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_CA_Rate.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_CA_Rate.CreatedByColumn]; set => this[this.tabletblConfig_CA_Rate.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_CA_Rate.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_CA_Rate.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_CA_Rate.ModifiedOnColumn]; set => this[this.tabletblConfig_CA_Rate.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_CA_Rate.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_CA_Rate.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_CA_Rate.ModifiedByColumn]; set => this[this.tabletblConfig_CA_Rate.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_CA_Rate.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_CA_Rate.ModifiedByColumn] = Convert.DBNull;
            public bool RoundToCostInterval { get => (bool)this[this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn]; set => this[this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn] = value; }
            public bool IsRoundToCostIntervalNull() => this.IsNull(this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn);
            public void SetRoundToCostIntervalNull() => this[this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn]; set => this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_CA_Rate.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblConfig_CA_ChargeBandDataTable : DSYourSite.DSYourSiteTable<tblConfig_CA_ChargeBandRow> {
            public tblConfig_CA_ChargeBandDataTable() : base("tblConfig_CA_ChargeBand", "FKTimeSlot", typeof(System.Guid), "FKRate", typeof(System.Guid), "Pkey", typeof(System.Guid), "FirstCost", typeof(decimal), "FirstCostIntervalSeconds", typeof(int), "SubsequentCost", typeof(decimal), "SubsequentCostIntervalSeconds", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_ChargeBandDataTable(DataTable table) : base(table) { }
            public DataColumn FKTimeSlotColumn => Columns["FKTimeSlot"];
            public DataColumn FKRateColumn => Columns["FKRate"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FirstCostColumn => Columns["FirstCost"];
            public DataColumn FirstCostIntervalSecondsColumn => Columns["FirstCostIntervalSeconds"];
            public DataColumn SubsequentCostColumn => Columns["SubsequentCost"];
            public DataColumn SubsequentCostIntervalSecondsColumn => Columns["SubsequentCostIntervalSeconds"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_ChargeBandRow NewtblConfig_CA_ChargeBandRow() => (tblConfig_CA_ChargeBandRow)NewRow();
            public void AddtblConfig_CA_ChargeBandRow(tblConfig_CA_ChargeBandRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_ChargeBandRow(tblConfig_CA_ChargeBandRow row) => Rows.Remove(row);
            public tblConfig_CA_ChargeBandRow FindByPkey(System.Guid Pkey) => (tblConfig_CA_ChargeBandRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_CA_ChargeBandRow : DataRow {
            private tblConfig_CA_ChargeBandDataTable tabletblConfig_CA_ChargeBand;
            internal tblConfig_CA_ChargeBandRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_CA_ChargeBand = (tblConfig_CA_ChargeBandDataTable)this.Table; }
            public System.Guid FKTimeSlot { get => (System.Guid)this[this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn]; set => this[this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn] = value; }
            public bool IsFKTimeSlotNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn);
            public void SetFKTimeSlotNull() => this[this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn] = Convert.DBNull;
            public System.Guid FKRate { get => (System.Guid)this[this.tabletblConfig_CA_ChargeBand.FKRateColumn]; set => this[this.tabletblConfig_CA_ChargeBand.FKRateColumn] = value; }
            public bool IsFKRateNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.FKRateColumn);
            public void SetFKRateNull() => this[this.tabletblConfig_CA_ChargeBand.FKRateColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_CA_ChargeBand.PkeyColumn]; set => this[this.tabletblConfig_CA_ChargeBand.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_CA_ChargeBand.PkeyColumn] = Convert.DBNull;
            public decimal FirstCost { get => (decimal)this[this.tabletblConfig_CA_ChargeBand.FirstCostColumn]; set => this[this.tabletblConfig_CA_ChargeBand.FirstCostColumn] = value; }
            public bool IsFirstCostNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.FirstCostColumn);
            public void SetFirstCostNull() => this[this.tabletblConfig_CA_ChargeBand.FirstCostColumn] = Convert.DBNull;
            public int FirstCostIntervalSeconds { get => (int)this[this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn]; set => this[this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn] = value; }
            public bool IsFirstCostIntervalSecondsNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn);
            public void SetFirstCostIntervalSecondsNull() => this[this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn] = Convert.DBNull;
            public decimal SubsequentCost { get => (decimal)this[this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn]; set => this[this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn] = value; }
            public bool IsSubsequentCostNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn);
            public void SetSubsequentCostNull() => this[this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn] = Convert.DBNull;
            public int SubsequentCostIntervalSeconds { get => (int)this[this.tabletblConfig_CA_ChargeBand.SubsequentCostIntervalSecondsColumn]; set => this[this.tabletblConfig_CA_ChargeBand.SubsequentCostIntervalSecondsColumn] = value; }
            public bool IsSubsequentCostIntervalSecondsNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.SubsequentCostIntervalSecondsColumn);
            public void SetSubsequentCostIntervalSecondsNull() => this[this.tabletblConfig_CA_ChargeBand.SubsequentCostIntervalSecondsColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_CA_ChargeBand.CreatedOnColumn]; set => this[this.tabletblConfig_CA_ChargeBand.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_CA_ChargeBand.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_CA_ChargeBand.CreatedByColumn]; set => this[this.tabletblConfig_CA_ChargeBand.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_CA_ChargeBand.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_CA_ChargeBand.ModifiedOnColumn]; set => this[this.tabletblConfig_CA_ChargeBand.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_CA_ChargeBand.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_CA_ChargeBand.ModifiedByColumn]; set => this[this.tabletblConfig_CA_ChargeBand.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_CA_ChargeBand.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn]; set => this[this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblCCS_RecurrenceDataTable : DSYourSite.DSYourSiteTable<tblCCS_RecurrenceRow> {
            public tblCCS_RecurrenceDataTable() : base("tblCCS_Recurrence", "RecurrenceID", typeof(System.Guid), "StartDate", typeof(System.DateTime), "StartTime", typeof(long), "EndChoice", typeof(int), "MaxOccurrences", typeof(int), "EndDate", typeof(System.DateTime), "RecurrenceChoice", typeof(int), "DailyChoice", typeof(int), "DailyEveryNthDay", typeof(int), "WeeklyEveryNthWeek", typeof(int), "DaysOfWeek", typeof(byte), "MonthlyChoice", typeof(int), "MonthlyEveryNthMonth", typeof(int), "MonthlyDay", typeof(int), "MonthlyNthOccurrence", typeof(int), "MonthlyDayOfWeek", typeof(int), "MonthlyDayOccurrence", typeof(int), "MonthlyWeekDayType", typeof(int), "YearlyChoice", typeof(int), "YearlyEveryNthYear", typeof(int), "YearlyDayMonth", typeof(int), "YearlyDay", typeof(int), "YearlyDayOfWeekMonth", typeof(int), "YearlyNthOccurrence", typeof(int), "YearlyDayOfWeek", typeof(int), "YearlyDayOccurrence", typeof(int), "YearlyWeekDayMonth", typeof(int), "YearlyWeekDayType", typeof(int), "Duration", typeof(long), "Name", typeof(string), "CreatedBy", typeof(string), "ModifiedBy", typeof(string), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime), "UseAsDefault", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblCCS_RecurrenceDataTable(DataTable table) : base(table) { }
            public DataColumn RecurrenceIDColumn => Columns["RecurrenceID"];
            public DataColumn StartDateColumn => Columns["StartDate"];
            public DataColumn StartTimeColumn => Columns["StartTime"];
            public DataColumn EndChoiceColumn => Columns["EndChoice"];
            public DataColumn MaxOccurrencesColumn => Columns["MaxOccurrences"];
            public DataColumn EndDateColumn => Columns["EndDate"];
            public DataColumn RecurrenceChoiceColumn => Columns["RecurrenceChoice"];
            public DataColumn DailyChoiceColumn => Columns["DailyChoice"];
            public DataColumn DailyEveryNthDayColumn => Columns["DailyEveryNthDay"];
            public DataColumn WeeklyEveryNthWeekColumn => Columns["WeeklyEveryNthWeek"];
            public DataColumn DaysOfWeekColumn => Columns["DaysOfWeek"];
            public DataColumn MonthlyChoiceColumn => Columns["MonthlyChoice"];
            public DataColumn MonthlyEveryNthMonthColumn => Columns["MonthlyEveryNthMonth"];
            public DataColumn MonthlyDayColumn => Columns["MonthlyDay"];
            public DataColumn MonthlyNthOccurrenceColumn => Columns["MonthlyNthOccurrence"];
            public DataColumn MonthlyDayOfWeekColumn => Columns["MonthlyDayOfWeek"];
            public DataColumn MonthlyDayOccurrenceColumn => Columns["MonthlyDayOccurrence"];
            public DataColumn MonthlyWeekDayTypeColumn => Columns["MonthlyWeekDayType"];
            public DataColumn YearlyChoiceColumn => Columns["YearlyChoice"];
            public DataColumn YearlyEveryNthYearColumn => Columns["YearlyEveryNthYear"];
            public DataColumn YearlyDayMonthColumn => Columns["YearlyDayMonth"];
            public DataColumn YearlyDayColumn => Columns["YearlyDay"];
            public DataColumn YearlyDayOfWeekMonthColumn => Columns["YearlyDayOfWeekMonth"];
            public DataColumn YearlyNthOccurrenceColumn => Columns["YearlyNthOccurrence"];
            public DataColumn YearlyDayOfWeekColumn => Columns["YearlyDayOfWeek"];
            public DataColumn YearlyDayOccurrenceColumn => Columns["YearlyDayOccurrence"];
            public DataColumn YearlyWeekDayMonthColumn => Columns["YearlyWeekDayMonth"];
            public DataColumn YearlyWeekDayTypeColumn => Columns["YearlyWeekDayType"];
            public DataColumn DurationColumn => Columns["Duration"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn UseAsDefaultColumn => Columns["UseAsDefault"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblCCS_RecurrenceRow NewtblCCS_RecurrenceRow() => (tblCCS_RecurrenceRow)NewRow();
            public void AddtblCCS_RecurrenceRow(tblCCS_RecurrenceRow row) => Rows.Add(row);
            public void RemovetblCCS_RecurrenceRow(tblCCS_RecurrenceRow row) => Rows.Remove(row);
        }
        public partial class tblCCS_RecurrenceRow : DataRow {
            private tblCCS_RecurrenceDataTable tabletblCCS_Recurrence;
            internal tblCCS_RecurrenceRow(DataRowBuilder rb) : base(rb) { this.tabletblCCS_Recurrence = (tblCCS_RecurrenceDataTable)this.Table; }
            public System.Guid RecurrenceID { get => (System.Guid)this[this.tabletblCCS_Recurrence.RecurrenceIDColumn]; set => this[this.tabletblCCS_Recurrence.RecurrenceIDColumn] = value; }
            public bool IsRecurrenceIDNull() => this.IsNull(this.tabletblCCS_Recurrence.RecurrenceIDColumn);
            public void SetRecurrenceIDNull() => this[this.tabletblCCS_Recurrence.RecurrenceIDColumn] = Convert.DBNull;
            public System.DateTime StartDate { get => (System.DateTime)this[this.tabletblCCS_Recurrence.StartDateColumn]; set => this[this.tabletblCCS_Recurrence.StartDateColumn] = value; }
            public bool IsStartDateNull() => this.IsNull(this.tabletblCCS_Recurrence.StartDateColumn);
            public void SetStartDateNull() => this[this.tabletblCCS_Recurrence.StartDateColumn] = Convert.DBNull;
            public long StartTime { get => (long)this[this.tabletblCCS_Recurrence.StartTimeColumn]; set => this[this.tabletblCCS_Recurrence.StartTimeColumn] = value; }
            public bool IsStartTimeNull() => this.IsNull(this.tabletblCCS_Recurrence.StartTimeColumn);
            public void SetStartTimeNull() => this[this.tabletblCCS_Recurrence.StartTimeColumn] = Convert.DBNull;
            public int EndChoice { get => (int)this[this.tabletblCCS_Recurrence.EndChoiceColumn]; set => this[this.tabletblCCS_Recurrence.EndChoiceColumn] = value; }
            public bool IsEndChoiceNull() => this.IsNull(this.tabletblCCS_Recurrence.EndChoiceColumn);
            public void SetEndChoiceNull() => this[this.tabletblCCS_Recurrence.EndChoiceColumn] = Convert.DBNull;
            public int MaxOccurrences { get => (int)this[this.tabletblCCS_Recurrence.MaxOccurrencesColumn]; set => this[this.tabletblCCS_Recurrence.MaxOccurrencesColumn] = value; }
            public bool IsMaxOccurrencesNull() => this.IsNull(this.tabletblCCS_Recurrence.MaxOccurrencesColumn);
            public void SetMaxOccurrencesNull() => this[this.tabletblCCS_Recurrence.MaxOccurrencesColumn] = Convert.DBNull;
            public System.DateTime EndDate { get => (System.DateTime)this[this.tabletblCCS_Recurrence.EndDateColumn]; set => this[this.tabletblCCS_Recurrence.EndDateColumn] = value; }
            public bool IsEndDateNull() => this.IsNull(this.tabletblCCS_Recurrence.EndDateColumn);
            public void SetEndDateNull() => this[this.tabletblCCS_Recurrence.EndDateColumn] = Convert.DBNull;
            public int RecurrenceChoice { get => (int)this[this.tabletblCCS_Recurrence.RecurrenceChoiceColumn]; set => this[this.tabletblCCS_Recurrence.RecurrenceChoiceColumn] = value; }
            public bool IsRecurrenceChoiceNull() => this.IsNull(this.tabletblCCS_Recurrence.RecurrenceChoiceColumn);
            public void SetRecurrenceChoiceNull() => this[this.tabletblCCS_Recurrence.RecurrenceChoiceColumn] = Convert.DBNull;
            public int DailyChoice { get => (int)this[this.tabletblCCS_Recurrence.DailyChoiceColumn]; set => this[this.tabletblCCS_Recurrence.DailyChoiceColumn] = value; }
            public bool IsDailyChoiceNull() => this.IsNull(this.tabletblCCS_Recurrence.DailyChoiceColumn);
            public void SetDailyChoiceNull() => this[this.tabletblCCS_Recurrence.DailyChoiceColumn] = Convert.DBNull;
            public int DailyEveryNthDay { get => (int)this[this.tabletblCCS_Recurrence.DailyEveryNthDayColumn]; set => this[this.tabletblCCS_Recurrence.DailyEveryNthDayColumn] = value; }
            public bool IsDailyEveryNthDayNull() => this.IsNull(this.tabletblCCS_Recurrence.DailyEveryNthDayColumn);
            public void SetDailyEveryNthDayNull() => this[this.tabletblCCS_Recurrence.DailyEveryNthDayColumn] = Convert.DBNull;
            public int WeeklyEveryNthWeek { get => (int)this[this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn]; set => this[this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn] = value; }
            public bool IsWeeklyEveryNthWeekNull() => this.IsNull(this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn);
            public void SetWeeklyEveryNthWeekNull() => this[this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn] = Convert.DBNull;
            public byte DaysOfWeek { get => (byte)this[this.tabletblCCS_Recurrence.DaysOfWeekColumn]; set => this[this.tabletblCCS_Recurrence.DaysOfWeekColumn] = value; }
            public bool IsDaysOfWeekNull() => this.IsNull(this.tabletblCCS_Recurrence.DaysOfWeekColumn);
            public void SetDaysOfWeekNull() => this[this.tabletblCCS_Recurrence.DaysOfWeekColumn] = Convert.DBNull;
            public int MonthlyChoice { get => (int)this[this.tabletblCCS_Recurrence.MonthlyChoiceColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyChoiceColumn] = value; }
            public bool IsMonthlyChoiceNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyChoiceColumn);
            public void SetMonthlyChoiceNull() => this[this.tabletblCCS_Recurrence.MonthlyChoiceColumn] = Convert.DBNull;
            public int MonthlyEveryNthMonth { get => (int)this[this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn] = value; }
            public bool IsMonthlyEveryNthMonthNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn);
            public void SetMonthlyEveryNthMonthNull() => this[this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn] = Convert.DBNull;
            public int MonthlyDay { get => (int)this[this.tabletblCCS_Recurrence.MonthlyDayColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyDayColumn] = value; }
            public bool IsMonthlyDayNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyDayColumn);
            public void SetMonthlyDayNull() => this[this.tabletblCCS_Recurrence.MonthlyDayColumn] = Convert.DBNull;
            public int MonthlyNthOccurrence { get => (int)this[this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn] = value; }
            public bool IsMonthlyNthOccurrenceNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn);
            public void SetMonthlyNthOccurrenceNull() => this[this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn] = Convert.DBNull;
            public int MonthlyDayOfWeek { get => (int)this[this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn] = value; }
            public bool IsMonthlyDayOfWeekNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn);
            public void SetMonthlyDayOfWeekNull() => this[this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn] = Convert.DBNull;
            public int MonthlyDayOccurrence { get => (int)this[this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn] = value; }
            public bool IsMonthlyDayOccurrenceNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn);
            public void SetMonthlyDayOccurrenceNull() => this[this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn] = Convert.DBNull;
            public int MonthlyWeekDayType { get => (int)this[this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn] = value; }
            public bool IsMonthlyWeekDayTypeNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn);
            public void SetMonthlyWeekDayTypeNull() => this[this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn] = Convert.DBNull;
            public int YearlyChoice { get => (int)this[this.tabletblCCS_Recurrence.YearlyChoiceColumn]; set => this[this.tabletblCCS_Recurrence.YearlyChoiceColumn] = value; }
            public bool IsYearlyChoiceNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyChoiceColumn);
            public void SetYearlyChoiceNull() => this[this.tabletblCCS_Recurrence.YearlyChoiceColumn] = Convert.DBNull;
            public int YearlyEveryNthYear { get => (int)this[this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn]; set => this[this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn] = value; }
            public bool IsYearlyEveryNthYearNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn);
            public void SetYearlyEveryNthYearNull() => this[this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn] = Convert.DBNull;
            public int YearlyDayMonth { get => (int)this[this.tabletblCCS_Recurrence.YearlyDayMonthColumn]; set => this[this.tabletblCCS_Recurrence.YearlyDayMonthColumn] = value; }
            public bool IsYearlyDayMonthNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyDayMonthColumn);
            public void SetYearlyDayMonthNull() => this[this.tabletblCCS_Recurrence.YearlyDayMonthColumn] = Convert.DBNull;
            public int YearlyDay { get => (int)this[this.tabletblCCS_Recurrence.YearlyDayColumn]; set => this[this.tabletblCCS_Recurrence.YearlyDayColumn] = value; }
            public bool IsYearlyDayNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyDayColumn);
            public void SetYearlyDayNull() => this[this.tabletblCCS_Recurrence.YearlyDayColumn] = Convert.DBNull;
            public int YearlyDayOfWeekMonth { get => (int)this[this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn]; set => this[this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn] = value; }
            public bool IsYearlyDayOfWeekMonthNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn);
            public void SetYearlyDayOfWeekMonthNull() => this[this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn] = Convert.DBNull;
            public int YearlyNthOccurrence { get => (int)this[this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn]; set => this[this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn] = value; }
            public bool IsYearlyNthOccurrenceNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn);
            public void SetYearlyNthOccurrenceNull() => this[this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn] = Convert.DBNull;
            public int YearlyDayOfWeek { get => (int)this[this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn]; set => this[this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn] = value; }
            public bool IsYearlyDayOfWeekNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn);
            public void SetYearlyDayOfWeekNull() => this[this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn] = Convert.DBNull;
            public int YearlyDayOccurrence { get => (int)this[this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn]; set => this[this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn] = value; }
            public bool IsYearlyDayOccurrenceNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn);
            public void SetYearlyDayOccurrenceNull() => this[this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn] = Convert.DBNull;
            public int YearlyWeekDayMonth { get => (int)this[this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn]; set => this[this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn] = value; }
            public bool IsYearlyWeekDayMonthNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn);
            public void SetYearlyWeekDayMonthNull() => this[this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn] = Convert.DBNull;
            public int YearlyWeekDayType { get => (int)this[this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn]; set => this[this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn] = value; }
            public bool IsYearlyWeekDayTypeNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn);
            public void SetYearlyWeekDayTypeNull() => this[this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn] = Convert.DBNull;
            public long Duration { get => (long)this[this.tabletblCCS_Recurrence.DurationColumn]; set => this[this.tabletblCCS_Recurrence.DurationColumn] = value; }
            public bool IsDurationNull() => this.IsNull(this.tabletblCCS_Recurrence.DurationColumn);
            public void SetDurationNull() => this[this.tabletblCCS_Recurrence.DurationColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblCCS_Recurrence.NameColumn]; set => this[this.tabletblCCS_Recurrence.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblCCS_Recurrence.NameColumn);
            public void SetNameNull() => this[this.tabletblCCS_Recurrence.NameColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblCCS_Recurrence.CreatedByColumn]; set => this[this.tabletblCCS_Recurrence.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblCCS_Recurrence.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblCCS_Recurrence.CreatedByColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblCCS_Recurrence.ModifiedByColumn]; set => this[this.tabletblCCS_Recurrence.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblCCS_Recurrence.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblCCS_Recurrence.ModifiedByColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblCCS_Recurrence.CreatedOnColumn]; set => this[this.tabletblCCS_Recurrence.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblCCS_Recurrence.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblCCS_Recurrence.CreatedOnColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblCCS_Recurrence.ModifiedOnColumn]; set => this[this.tabletblCCS_Recurrence.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblCCS_Recurrence.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblCCS_Recurrence.ModifiedOnColumn] = Convert.DBNull;
            public bool UseAsDefault { get => (bool)this[this.tabletblCCS_Recurrence.UseAsDefaultColumn]; set => this[this.tabletblCCS_Recurrence.UseAsDefaultColumn] = value; }
            public bool IsUseAsDefaultNull() => this.IsNull(this.tabletblCCS_Recurrence.UseAsDefaultColumn);
            public void SetUseAsDefaultNull() => this[this.tabletblCCS_Recurrence.UseAsDefaultColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblCCS_Recurrence.CreatedByClientIdColumn]; set => this[this.tabletblCCS_Recurrence.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblCCS_Recurrence.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblCCS_Recurrence.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblCCS_Recurrence.ModifiedByClientIdColumn]; set => this[this.tabletblCCS_Recurrence.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblCCS_Recurrence.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblCCS_Recurrence.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        private tblConfig_AgentDataTable tabletblConfig_Agent;
        public tblConfig_AgentDataTable tblConfig_Agent => this.tabletblConfig_Agent;
        private tblConfig_AgentGroupDataTable tabletblConfig_AgentGroup;
        public tblConfig_AgentGroupDataTable tblConfig_AgentGroup => this.tabletblConfig_AgentGroup;
        private tblConfig_AgentGroupMembersDataTable tabletblConfig_AgentGroupMembers;
        public tblConfig_AgentGroupMembersDataTable tblConfig_AgentGroupMembers => this.tabletblConfig_AgentGroupMembers;
        private tblConfig_AgentGroupMembers_SkillLevelDataTable tabletblConfig_AgentGroupMembers_SkillLevel;
        public tblConfig_AgentGroupMembers_SkillLevelDataTable tblConfig_AgentGroupMembers_SkillLevel => this.tabletblConfig_AgentGroupMembers_SkillLevel;
        private tblConfig_EmployeeDataTable tabletblConfig_Employee;
        public tblConfig_EmployeeDataTable tblConfig_Employee => this.tabletblConfig_Employee;
        private tblEnterpriseConfig_EnterpriseDataTable tabletblEnterpriseConfig_Enterprise;
        public tblEnterpriseConfig_EnterpriseDataTable tblEnterpriseConfig_Enterprise => this.tabletblEnterpriseConfig_Enterprise;
        private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
        public tblEnterpriseConfig_NodeDataTable tblEnterpriseConfig_Node => this.tabletblEnterpriseConfig_Node;
        private tblEnterpriseConfig_SiteDataTable tabletblEnterpriseConfig_Site;
        public tblEnterpriseConfig_SiteDataTable tblEnterpriseConfig_Site => this.tabletblEnterpriseConfig_Site;
        private tblStateDataTable tabletblState;
        public tblStateDataTable tblState => this.tabletblState;
        private tblAgentShiftDataTable tabletblAgentShift;
        public tblAgentShiftDataTable tblAgentShift => this.tabletblAgentShift;
        private tblVoiceDataDataTable tabletblVoiceData;
        public tblVoiceDataDataTable tblVoiceData => this.tabletblVoiceData;
        private tblEmailDataDataTable tabletblEmailData;
        public tblEmailDataDataTable tblEmailData => this.tabletblEmailData;
        private tblChatDataDataTable tabletblChatData;
        public tblChatDataDataTable tblChatData => this.tabletblChatData;
        private tblFaxDataDataTable tabletblFaxData;
        public tblFaxDataDataTable tblFaxData => this.tabletblFaxData;
        private tblMultimediaStateDataTable tabletblMultimediaState;
        public tblMultimediaStateDataTable tblMultimediaState => this.tabletblMultimediaState;
        private tblEnterprise_ClusterNameDataTable tabletblEnterprise_ClusterName;
        public tblEnterprise_ClusterNameDataTable tblEnterprise_ClusterName => this.tabletblEnterprise_ClusterName;
        private tblConfig_QueueDataTable tabletblConfig_Queue;
        public tblConfig_QueueDataTable tblConfig_Queue => this.tabletblConfig_Queue;
        private tblConfig_QueueAgentGroupMembersDataTable tabletblConfig_QueueAgentGroupMembers;
        public tblConfig_QueueAgentGroupMembersDataTable tblConfig_QueueAgentGroupMembers => this.tabletblConfig_QueueAgentGroupMembers;
        private tblConfig_CA_RateDataTable tabletblConfig_CA_Rate;
        public tblConfig_CA_RateDataTable tblConfig_CA_Rate => this.tabletblConfig_CA_Rate;
        private tblConfig_CA_ChargeBandDataTable tabletblConfig_CA_ChargeBand;
        public tblConfig_CA_ChargeBandDataTable tblConfig_CA_ChargeBand => this.tabletblConfig_CA_ChargeBand;
        private tblCCS_RecurrenceDataTable tabletblCCS_Recurrence;
        public tblCCS_RecurrenceDataTable tblCCS_Recurrence => this.tabletblCCS_Recurrence;
        private DataRelation relationFK_tblConfig_QueueAgentGroupMembers_tblConfig_Queue;
        private DataRelation relationtblConfig_AgentGroupMembers_tblConfig_AgentGroupMembers_SkillLevel_fk_constraint;
        private DataRelation relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers;
        private DataRelation relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_AgenttblAgentShift;
        private DataRelation relationtblConfig_AgenttblState;
        private DataRelation relationtblConfig_Employee_tblConfig_Agent_fk_constraint;
        private DataRelation relationtblConfig_EmployeetblMultimediaState;
        private DataRelation relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_Agent;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_AgentGroup;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint;
        private DataRelation relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node;
        private DataRelation relationtblMultimediaStatetblChatData;
        private DataRelation relationtblMultimediaStatetblEmailData;
        private DataRelation relationtblMultimediaStatetblFaxData;
        private DataRelation relationtblMultimediaStatetblVoiceData;
        private DataRelation relationtblStateChatData;
        private DataRelation relationtblStateEmailData;
        private DataRelation relationtblStateFaxData;
        private DataRelation relationtblStateVoiceData;
        public DSAgent() { this.BeginInit(); this.InitClass(); this.EndInit(); }
        /// <summary>An employee's licence kind as the realtime filter reads it; the database's tblConfig_Employee carries no such column, so every employee reads as Realtime.</summary>
        public enum LicenseTypes { Realtime, Wallboards }
        public partial class tblConfig_EmployeeRow {
            public LicenseTypes LicenseType => this.Table.Columns.Contains("LicenseType") && !this.IsNull("LicenseType") ? (LicenseTypes)Convert.ToInt32(this["LicenseType"]) : LicenseTypes.Realtime;
        }
    }
}
